/*
 * Two routines run guest code against a shared RecompContext register file, emulated Memory and a
 * cycle Scheduler. sub_803DD30 turns a nibble-level run-length stream into 288 packed bytes at a
 * caller-given address. CalcStringWidth sums per-character widths of a zero-terminated byte
 * string. Both use the same frame pattern: push the registers they change and the link register
 * onto the emulated stack at R13, add estimated cycles per block, and service pending events
 * whenever Scheduler.Cycles reaches NextEvent. Each then pops the saved return address and either
 * returns normally or hands control to Recomp.IndirectJump, with arguments taken from R0 and R1
 * and the result left in R0.
 */
using AGBModern;
using LibRecomp;
using System;
using Vector128 = System.Runtime.Intrinsics.Vector128;
using Vector256 = System.Runtime.Intrinsics.Vector256;
using Vector512 = System.Runtime.Intrinsics.Vector512;
using Vector64 = System.Runtime.Intrinsics.Vector64;

namespace RecompiledFuncs;

public static partial class Funcs
{
#pragma warning disable CS1591

    public static partial class Original
    {
        /// <summary>
        /// Decodes input at R0 into 288 bytes written upward from R1, using a 1152-byte scratch
        /// area reserved on the emulated stack. Its first 576 bytes hold the source split into
        /// nibbles, and the second 576 hold the run-length-decoded nibbles. Those are then packed
        /// eight at a time into 32-bit words. R4–R10 are restored before returning.
        /// </summary>
        public static void sub_803DD30(RecompContext ctx) {
            // Return address with bit 0 cleared; compared at exit with the popped address to
            // choose between a plain return and an indirect jump.
            uint ra = ctx.R14 & 0xFFFFFFFE;
            // Adds the entry block's cycle cost before any work, so pending scheduler events are
            // serviced before the frame is built.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(11, 4, 3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and the link register as five consecutive words below R13, lowest
            // register at the lowest address, then moves R13 down; the pops at the end read them
            // back in the same layout.
            uint v0 = ctx.R13;
            uint v1 = v0 - 20;
            Memory.Write32(v1, ctx.R4);
            Memory.Write32(v1 + 4, ctx.R5);
            Memory.Write32(v1 + 8, ctx.R6);
            Memory.Write32(v1 + 12, ctx.R7);
            Memory.Write32(v1 + 16, ctx.R14);
            // The multi-word store is counted as sequential, so the computed saving for five words
            // is taken back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v1, 5);
            ctx.R13 = v0 - 20;
            // R8–R10 are staged through R5–R7 and pushed as three more words; the epilogue pops
            // them via R3–R5 and copies them back.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint v2 = ctx.R13;
            uint v3 = v2 - 12;
            Memory.Write32(v3, ctx.R5);
            Memory.Write32(v3 + 4, ctx.R6);
            Memory.Write32(v3 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v3, 3);
            ctx.R13 = v2 - 12;
            // 0xFFFFFB80 is -1152 as a signed value, so adding it reserves a 1152-byte scratch
            // buffer at the new R13: offsets 0–575 for unpacked source nibbles and 576–1151 for
            // decoded nibbles.
            ctx.R4 = 0xFFFFFB80;
            ctx.R13 = ctx.R13 + ctx.R4;
            // R4 walks the source bytes and R10 holds the output address. R3 becomes the
            // decoded-nibble count, R5 counts unpacked nibbles against the limit 575 in R8, and R6
            // and R7 both hold the mask 15.
            ctx.R4 = ctx.R0;
            ctx.R10 = ctx.R1;
            ctx.R3 = 0;
            ctx.R5 = 0;
            ctx.R0 = 575;
            ctx.R8 = ctx.R0;
            ctx.R6 = 15;
            ctx.R7 = 15;
            ctx.R2 = ctx.R13;
            uint temp;
            // Splits each source byte into two scratch bytes, high nibble first: byte 0xAB yields
            // 0x0A then 0x0B. R5 steps 2, 4, …, 576, so the loop reads 288 bytes and fills offsets
            // 0–575.
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 3, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = Memory.Read8(ctx.R4, 0x40314031);
                ctx.R1 = ctx.R0 >> 4;
                ctx.R1 = ctx.R1 & ctx.R6;
                Memory.Write8(ctx.R2, (byte)ctx.R1);
                ctx.R1 = ctx.R7;
                ctx.R1 = ctx.R1 & ctx.R0;
                Memory.Write8(ctx.R2 + 1, (byte)ctx.R1);
                ctx.R4 += 1;
                ctx.R2 += 2;
                ctx.R5 += 2;
                temp = ctx.R5;
                uint temp2 = ctx.R8;
                uint temp3 = temp - temp2;
                // N, Z and V reproduce a compare of R5 with 575; !Z && N == V is the signed
                // greater-than test, so the loop ends once R5 reaches 576.
                ctx.N = (int)temp3 < 0;
                ctx.Z = temp3 == 0;
                ctx.V = (int)((temp ^ temp2) & (temp ^ temp3)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            // R3 is still 0 here, so the signed greater-than test against 575 cannot hold and the
            // decoding branch below always runs.
            ctx.R1 = 575;
            uint temp4 = ctx.R3;
            uint temp5 = ctx.R1;
            uint temp6 = temp4 - temp5;
            ctx.N = (int)temp6 < 0;
            ctx.Z = temp6 == 0;
            ctx.V = (int)((temp4 ^ temp5) & (temp4 ^ temp6)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                // 144 << 2 is 576. R12 points at the decoded area at scratch offset 576, R9 keeps
                // 576 for rebuilding that pointer, R8 becomes 575 (the last valid decoded index)
                // and R2 restarts at the unpacked nibbles.
                ctx.R0 = 144;
                ctx.R0 = ctx.R0 << 2;
                ctx.R2 = ctx.R13;
                ctx.R2 = ctx.R2 + ctx.R0;
                ctx.R12 = ctx.R2;
                ctx.R8 = ctx.R1;
                ctx.R2 = ctx.R13;
                ctx.R9 = ctx.R0;
                // Run-length decoder over nibbles: bit 3 of each control nibble selects the mode
                // and bits 0–2 give a count of 0–7. With bit 3 clear, the next count nibbles are
                // copied as they are; with it set, the single following nibble is written count
                // times. For example, control 0xB followed by 5 writes 5, 5, 5, and control 0x2
                // followed by 4, 9 writes 4, 9.
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // R2 advances across control, value and literal nibbles alike, so the unpacked
                    // stream is consumed strictly in order.
                    ctx.R1 = Memory.Read8(ctx.R2, 0x26072607);
                    ctx.R2 = ctx.R2 + 1;
                    ctx.R6 = 7;
                    ctx.R6 = ctx.R6 & ctx.R1;
                    ctx.R0 = 8;
                    ctx.R1 = ctx.R1 & ctx.R0;
                    uint temp15 = ctx.R1;
                    ctx.Z = temp15 == 0;
                    // Literal mode. With a count of 0–7, the signed test 0 >= count holds only for
                    // count 0, and then nothing beyond the control nibble is consumed.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R4 = 0;
                        uint temp28 = ctx.R4;
                        uint temp29 = ctx.R6;
                        uint temp30 = temp28 - temp29;
                        ctx.N = (int)temp30 < 0;
                        ctx.V = (int)((temp28 ^ temp29) & (temp28 ^ temp30)) < 0;
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            // Copies the first literal nibble to decoded index R3 before the loop,
                            // so the inner loop needs only count − 1 more passes as R4 rises from
                            // 1.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                            ctx.R1 = Memory.Read8(ctx.R2, 0x46654665);
                            ctx.R2 = ctx.R2 + 1;
                            ctx.R5 = ctx.R12;
                            ctx.R0 = ctx.R5 + ctx.R3;
                            Memory.Write8(ctx.R0, (byte)ctx.R1);
                            ctx.R3 = ctx.R3 + 1;
                            uint temp31 = ctx.R3;
                            uint temp32 = ctx.R8;
                            uint temp33 = temp31 - temp32;
                            ctx.N = (int)temp33 < 0;
                            ctx.Z = temp33 == 0;
                            ctx.V = (int)((temp31 ^ temp32) & (temp31 ^ temp33)) < 0;
                            // Stops the whole decoder as soon as 576 nibbles have been produced,
                            // even partway through a run.
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            // R5 is rebuilt as R13 + 576, the same decoded-area address held in
                            // R12.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 0, 0, 1);
                            ctx.R5 = ctx.R13;
                            ctx.R5 = ctx.R5 + ctx.R9;
                            ctx.R7 = 575;
                            // Copies the remaining literal nibbles. It ends when R4 reaches the
                            // count (signed R4 >= R6) or once index 575 has been written; in the
                            // latter case the shared check below then ends decoding.
                            while (true) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                    Recomp.HandleEvents(ctx);
                                }
                                ctx.R4 = ctx.R4 + 1;
                                uint temp34 = ctx.R4;
                                uint temp35 = ctx.R6;
                                uint temp36 = temp34 - temp35;
                                ctx.N = (int)temp36 < 0;
                                ctx.V = (int)((temp34 ^ temp35) & (temp34 ^ temp36)) < 0;
                                if (ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                                ctx.R1 = Memory.Read8(ctx.R2, 0x18E818E8);
                                ctx.R2 = ctx.R2 + 1;
                                ctx.R0 = ctx.R5 + ctx.R3;
                                Memory.Write8(ctx.R0, (byte)ctx.R1);
                                ctx.R3 = ctx.R3 + 1;
                                uint temp37 = ctx.R3;
                                uint temp38 = ctx.R7;
                                uint temp39 = temp37 - temp38;
                                ctx.N = (int)temp39 < 0;
                                ctx.Z = temp39 == 0;
                                ctx.V = (int)((temp37 ^ temp38) & (temp37 ^ temp39)) < 0;
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    break;
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                        }
                    }
                    else {
                        // Repeat mode. The value nibble is consumed even when the count is 0, in
                        // which case nothing is written.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = Memory.Read8(ctx.R2, 0x24002400);
                        ctx.R2 = ctx.R2 + 1;
                        ctx.R4 = 0;
                        uint temp16 = ctx.R4;
                        uint temp17 = ctx.R6;
                        uint temp18 = temp16 - temp17;
                        ctx.N = (int)temp18 < 0;
                        ctx.V = (int)((temp16 ^ temp17) & (temp16 ^ temp18)) < 0;
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            // Writes the first copy, then the inner loop writes count − 1 more, so
                            // control 0x9 writes one copy and 0xF writes seven.
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                            ctx.R5 = ctx.R12;
                            ctx.R0 = ctx.R5 + ctx.R3;
                            Memory.Write8(ctx.R0, (byte)ctx.R1);
                            ctx.R3 = ctx.R3 + 1;
                            uint temp19 = ctx.R3;
                            uint temp20 = ctx.R8;
                            uint temp21 = temp19 - temp20;
                            ctx.N = (int)temp21 < 0;
                            ctx.Z = temp21 == 0;
                            ctx.V = (int)((temp19 ^ temp20) & (temp19 ^ temp21)) < 0;
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 0, 0, 1);
                            ctx.R5 = ctx.R13;
                            ctx.R5 = ctx.R5 + ctx.R9;
                            ctx.R7 = 575;
                            // Same bounds as the literal inner loop, but R1 is reused on every
                            // pass instead of reading new nibbles.
                            while (true) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                    Recomp.HandleEvents(ctx);
                                }
                                ctx.R4 = ctx.R4 + 1;
                                uint temp22 = ctx.R4;
                                uint temp23 = ctx.R6;
                                uint temp24 = temp22 - temp23;
                                ctx.N = (int)temp24 < 0;
                                ctx.V = (int)((temp22 ^ temp23) & (temp22 ^ temp24)) < 0;
                                if (ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                                ctx.R0 = ctx.R5 + ctx.R3;
                                Memory.Write8(ctx.R0, (byte)ctx.R1);
                                ctx.R3 = ctx.R3 + 1;
                                uint temp25 = ctx.R3;
                                uint temp26 = ctx.R7;
                                uint temp27 = temp25 - temp26;
                                ctx.N = (int)temp27 < 0;
                                ctx.Z = temp27 == 0;
                                ctx.V = (int)((temp25 ^ temp26) & (temp25 ^ temp27)) < 0;
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                        }
                    }
                    // Shared exit test after either mode: decoding continues until decoded index
                    // R3 passes 575.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint temp40 = ctx.R3;
                    uint temp41 = ctx.R8;
                    uint temp42 = temp40 - temp41;
                    ctx.N = (int)temp42 < 0;
                    ctx.Z = temp42 == 0;
                    ctx.V = (int)((temp40 ^ temp41) & (temp40 ^ temp42)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // Packing pass: R3 walks the decoded nibbles from scratch offset 576 and R5 counts
            // them against 575.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            ctx.R5 = 0;
            ctx.R4 = 575;
            ctx.R3 = ctx.R13 + 576;
            uint temp7;
            // Packs eight decoded nibbles into one word, nibble k into bits 4k to 4k+3, so the
            // earlier nibble of each pair lands in the low half of its byte. For decoded 1, 2, 3,
            // 4, 5, 6, 7, 8 the word is 0x87654321. Each byte is masked to its low 4 bits; the top
            // one needs no mask because the shift by 28 drops the rest.
            while (true) {
                Scheduler.Cycles += 8 + CPUTiming.ROMFetch(32, 1, 9, 0, 8);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R2 = Memory.Read8(ctx.R3 + 7, 0x79987998);
                ctx.R2 = ctx.R2 << 28;
                ctx.R0 = Memory.Read8(ctx.R3 + 6, 0x21F021F0);
                ctx.R0 = ctx.R0 << 24;
                ctx.R1 = 240;
                ctx.R1 = ctx.R1 << 20;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                ctx.R0 = Memory.Read8(ctx.R3 + 5, 0x21F021F0);
                ctx.R0 = ctx.R0 << 20;
                ctx.R1 = 240;
                ctx.R1 = ctx.R1 << 16;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                ctx.R0 = Memory.Read8(ctx.R3 + 4, 0x21F021F0);
                ctx.R0 = ctx.R0 << 16;
                ctx.R1 = 240;
                ctx.R1 = ctx.R1 << 12;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                ctx.R0 = Memory.Read8(ctx.R3 + 3, 0x21F021F0);
                ctx.R0 = ctx.R0 << 12;
                ctx.R1 = 240;
                ctx.R1 = ctx.R1 << 8;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                ctx.R0 = Memory.Read8(ctx.R3 + 2, 0x21F021F0);
                ctx.R0 = ctx.R0 << 8;
                ctx.R1 = 240;
                ctx.R1 = ctx.R1 << 4;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                ctx.R0 = Memory.Read8(ctx.R3 + 1, 0x21F021F0);
                ctx.R0 = ctx.R0 << 4;
                ctx.R1 = 240;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                ctx.R1 = Memory.Read8(ctx.R3, 0x40084008);
                ctx.R0 = 15;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                // Post-increments the output pointer in R10 and stores the word at its old value.
                // R5 steps 8, 16, …, 576, so 72 words (288 bytes) are written.
                ctx.R0 = ctx.R10;
                ctx.R0 = ctx.R0 + 4;
                ctx.R10 = ctx.R0;
                ctx.R0 = ctx.R0 - 4;
                uint temp8 = ctx.R0;
                Memory.Write32(temp8, ctx.R2);
                ctx.R0 = temp8 + 4;
                ctx.R3 = ctx.R3 + 8;
                ctx.R5 = ctx.R5 + 8;
                temp7 = ctx.R5;
                uint temp9 = ctx.R4;
                uint temp10 = temp7 - temp9;
                ctx.N = (int)temp10 < 0;
                ctx.Z = temp10 == 0;
                ctx.V = (int)((temp7 ^ temp9) & (temp7 ^ temp10)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // 144 << 3 is 1152, releasing the scratch buffer; the flags set here mirror those of a
            // flag-setting shift.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 0, 2, 1, 2);
            ctx.R3 = 144;
            uint temp11 = ctx.R3 << 3;
            ctx.N = (int)temp11 < 0;
            ctx.Z = temp11 == 0;
            ctx.C = (ctx.R3 & 0x20000000) != 0;
            ctx.R3 = temp11;
            ctx.R13 = ctx.R13 + ctx.R3;
            uint temp12 = ctx.R13;
            uint v4 = temp12;
            // Pops the three staged words back into R8–R10, then R4–R7, matching the push layout.
            ctx.R3 = Memory.Read32(v4, 0x46A146A1);
            ctx.R4 = Memory.Read32(v4 + 4, 0x46A146A1);
            ctx.R5 = Memory.Read32(v4 + 8, 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v4, 3);
            ctx.R13 = temp12 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint temp13 = ctx.R13;
            uint v6 = temp13;
            ctx.R4 = Memory.Read32(v6, 0x47004700);
            ctx.R5 = Memory.Read32(v6 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(v6 + 8, 0x47004700);
            ctx.R7 = Memory.Read32(v6 + 12, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v6, 4);
            ctx.R13 = temp13 + 16;
            uint temp14 = ctx.R13;
            uint v7 = temp14;
            // The saved link register is popped into R0 and used as the return target.
            ctx.R0 = Memory.Read32(v7, 0);
            ctx.R13 = temp14 + 4;
            uint target0 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target0, ((target0 & 1) != 0));
            // A target equal to the entry return address means a plain return to the caller.
            // Otherwise, a target inside this function's own code range raises a jump error, and
            // any other target is dispatched through Recomp.IndirectJump.
            if ((target0 & 0xFFFFFFFE) != ra) {
                if ((target0 & 0xFFFFFFFE) - 0x803DD32 < 330) {
                    throw Recomp.JumpError("sub_803DD30", 0x803DE74, target0);
                }
                Recomp.IndirectJump(ctx, target0);
                return;
            }
        }

        /// <summary>
        /// Returns in R0 a width for the zero-terminated byte string at R0, accumulated in R5. Byte
        /// 35 adds 8 and byte 32 adds 12 directly. Any other byte, or a two-byte code whose first
        /// byte has bit 7 set, is passed to sub_803DEC8; when that returns nonzero, the byte at
        /// offset 6 from it is added. For bytes 32, 35, 0 the result is 20.
        /// </summary>
        public static void CalcStringWidth(RecompContext ctx) {
            uint ra = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint v2 = ctx.R13;
            uint v3 = v2 - 12;
            Memory.Write32(v3, ctx.R4);
            Memory.Write32(v3 + 4, ctx.R5);
            Memory.Write32(v3 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v3, 3);
            ctx.R13 = v2 - 12;
            // R4 is the string cursor and R5 the running total; both were pushed above and are
            // restored before returning.
            ctx.R4 = ctx.R0;
            ctx.R5 = 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Each pass peeks the byte at the cursor and stops on zero without advancing, then
            // reads the same byte again and moves past it.
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R4, 0xD1E1D1E1);
                uint temp9 = ctx.R0;
                ctx.Z = temp9 == 0;
                if (ctx.Z) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = Memory.Read8(ctx.R4, 0x29232923);
                ctx.R4 = ctx.R4 + 1;
                // Compares against 35 and then 32; either match adds a fixed amount and skips the
                // lookup.
                uint temp = ctx.R1 - 35;
                ctx.Z = temp == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    continue;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp2 = ctx.R1 - 32;
                ctx.Z = temp2 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 12;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    continue;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // A lead byte with bit 7 set combines with the following byte into a 16-bit code,
                // e.g. 0x82 then 0x41 gives 0x8241. If the following byte is zero, the lead byte
                // is used alone and the cursor is not advanced, so the terminator still ends the
                // loop on the next pass.
                ctx.R0 = 128;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint temp3 = ctx.R0;
                ctx.Z = temp3 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R4, 0xD002D002);
                    uint temp4 = ctx.R0;
                    ctx.Z = temp4 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R1 = ctx.R1 << 8;
                        ctx.R1 = ctx.R1 | ctx.R0;
                        ctx.R4 = ctx.R4 + 1;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Adding zero moves the code into R0 with flags set as an add would set them.
                uint temp5 = ctx.R1;
                uint temp6 = 0;
                uint temp7 = temp5 + temp6;
                ctx.N = (int)temp7 < 0;
                ctx.Z = temp7 == 0;
                ctx.C = temp7 < temp5;
                ctx.V = (int)((temp5 ^ temp7) & (temp6 ^ temp7)) < 0;
                ctx.R0 = temp7;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link register is set to the resume address with bit 0 set before the call.
                // If the runtime is unwinding and cannot resume at that point, this function
                // returns at once without popping its frame.
                ctx.R14 = 0x803DEB3;
                Funcs.sub_803DEC8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803DEB2)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // A zero result adds nothing; otherwise it is used as an address and the byte at
                // offset 6 is added to the total.
                uint temp8 = ctx.R0;
                ctx.Z = temp8 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R0 + 6, 0x78207820);
                    ctx.R5 = ctx.R5 + ctx.R0;
                }
            }
            // Moves the total into R0 as the return value with add-style flags, then pops R4, R5
            // and the saved return address.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            uint temp10 = ctx.R5;
            uint temp11 = 0;
            uint temp12 = temp10 + temp11;
            ctx.N = (int)temp12 < 0;
            ctx.Z = temp12 == 0;
            ctx.C = temp12 < temp10;
            ctx.V = (int)((temp10 ^ temp12) & (temp11 ^ temp12)) < 0;
            ctx.R0 = temp12;
            uint temp13 = ctx.R13;
            uint v4 = temp13;
            ctx.R4 = Memory.Read32(v4, 0x47084708);
            ctx.R5 = Memory.Read32(v4 + 4, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v4, 2);
            ctx.R13 = temp13 + 8;
            uint temp14 = ctx.R13;
            uint v5 = temp14;
            // The return address is popped into R1 so that R0 keeps the result.
            ctx.R1 = Memory.Read32(v5, 0xB530B530);
            ctx.R13 = temp14 + 4;
            uint target0 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target0, ((target0 & 1) != 0));
            // Same return check as in sub_803DD30: a plain return, a jump error for targets inside
            // this function's range, or an indirect jump.
            if ((target0 & 0xFFFFFFFE) != ra) {
                if ((target0 & 0xFFFFFFFE) - 0x803DE7E < 74) {
                    throw Recomp.JumpError("CalcStringWidth", 0x803DEC6, target0);
                }
                Recomp.IndirectJump(ctx, target0);
                return;
            }
        }
    }
#pragma warning restore CS1591
}
