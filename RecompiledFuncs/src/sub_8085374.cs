/*
 * Scans four slots of the table reached through the word at 0x0203B418. It notes in R7 the last
 * valid entity whose +0x70 record has a nonzero byte at +7, and in R6 the last whose byte at +0x40
 * is 0x41. Only if R7 is set, R6 is not, and the byte at offset 0x65C from that word is zero does
 * it walk the packed offsets at 0x080F4598. Each offset is added to R7's halfwords at +4 and +6,
 * and the spot is tested with GetTile and sub_807034C. The first passing spot fills a 0x14-byte
 * stack block, including R8 taken from GetPartnerMon2's record, and calls SpawnWildMon.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// R4 through R9 are saved on entry and restored before the return. R0 ends up holding the
        /// popped return word, so no result is passed back in it.
        /// </summary>
        public static void sub_8085374(RecompContext ctx) {
            uint returnAddress = (ctx.R14 & ~1u);
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Frame after both pushes and the reservation: the local block is at R13, saved R8/R9
            // at R13+0x14, and saved R4–R7 and R14 at R13+0x1C.
            uint temp_r13_10 = ctx.R13;
            uint temp_r13_11 = temp_r13_10 - 0x14;
            Memory.Write32(temp_r13_11 + 0x0, ctx.R4);
            Memory.Write32(temp_r13_11 + 0x4, ctx.R5);
            Memory.Write32(temp_r13_11 + 0x8, ctx.R6);
            Memory.Write32(temp_r13_11 + 0xc, ctx.R7);
            Memory.Write32(temp_r13_11 + 0x10, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_11, 5);
            ctx.R13 = temp_r13_10 - 0x14;
            // R8 and R9 are copied into R6 and R7 so the second two-word store can save them; the
            // epilogue reloads them through R3 and R4.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            uint temp_r13_12 = ctx.R13;
            uint temp_r13_13 = temp_r13_12 - 0x8;
            Memory.Write32(temp_r13_13 + 0x0, ctx.R6);
            Memory.Write32(temp_r13_13 + 0x4, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_13, 2);
            ctx.R13 = temp_r13_12 - 0x8;
            // Reserves the 0x14-byte block that later becomes SpawnWildMon's argument.
            ctx.R13 -= 0x14;
            // R7 and R6 start at zero and receive entity pointers during the scan; zero means no
            // entity matched that test.
            ctx.R7 = 0x00000000;
            uint temp_r0_32 = 0;
            ctx.N = ((int)(temp_r0_32) < 0);
            ctx.Z = (temp_r0_32 == 0);
            ctx.R6 = temp_r0_32;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08085387;
            Funcs.GetPartnerMon2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08085386)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R2 = 0x00000008;
            // Signed halfword at offset 8 of the record GetPartnerMon2 returned in R0. It is kept
            // in R8 across the scan, then passed to sub_807034C and stored in the spawn block.
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0x25002500);
            ctx.R8 = ctx.R1;
            // R5 indexes table slots 0 through 3, using the same addressing and exit test as
            // CutsceneGetPartner.
            ctx.R5 = 0x00000000;
            uint temp_r4;
            uint temp_r5;
            uint temp_r0_33;
            uint temp_r0_34;
            uint temp_r0_35;
            uint temp_r1_36;
            uint temp_r1_37;
            uint temp_r1_38;
            uint temp_r0_36;
            uint temp_r0_37;
            uint temp_r0_38;
            uint temp_r1_39;
            uint temp_r1_40;
            uint temp_r1_41;
            uint temp_r1_42;
            uint temp_r1_43;
            uint temp_r2_4;
            uint temp_r1_44;
            uint temp_r1_45;
            uint temp_r1_46;
            uint temp_r0_39;
            uint temp_r0_40;
            uint temp_r0_41;
            uint temp_r0_42;
            uint temp_lr;
            while (true) {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = 0x0203B418;
                ctx.R0 = Loads.Word(ctx.R0, 0x4A2C4A2C);
                // Slot address = word at 0x0203B418 + 0x1357C + index*4.
                ctx.R1 = ctx.R5 << 2;
                ctx.R2 = 0x0001357C;
                ctx.R0 += ctx.R2;
                ctx.R0 += ctx.R1;
                ctx.R4 = Loads.Word(ctx.R0, 0xF7BFF7BF);
                temp_r4 = ctx.R4;
                temp_r5 = ctx.R4 + 0x0;
                ctx.N = ((int)(temp_r5) < 0);
                ctx.Z = (temp_r5 == 0);
                ctx.C = (temp_r5 < temp_r4);
                ctx.V = ((((temp_r4 ^ temp_r5) & (0x0 ^ temp_r5))) >> 31) != 0;
                ctx.R0 = temp_r5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080853A3;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080853A2)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of EntityIsValid's result decides whether this slot is
                // examined further.
                temp_r0_33 = (ctx.R0 << 24);
                ctx.R0 = temp_r0_33;
                ctx.Z = (temp_r0_33 == 0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    // R1 keeps the pointer from entity+0x70 for both byte tests below.
                    ctx.R1 = Loads.Word(ctx.R4 + 0x70, 0x28002800);
                    ctx.R0 = Memory.Read8(ctx.R1 + 0x7, 0xD000D000);
                    temp_r0_34 = ctx.R0;
                    ctx.Z = (temp_r0_34 == 0);
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // A nonzero byte at +7 stores this entity in R7; a later slot that also
                        // passes replaces it, so the last match wins.
                        ctx.R7 = ctx.R4;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R1;
                    ctx.R0 += 0x40;
                    // Runs whether or not the previous test matched: a byte at +0x40 equal to 0x41
                    // stores the entity in R6, again with the last match winning.
                    ctx.R0 = Memory.Read8(ctx.R0, 0xD100D100);
                    temp_r0_35 = ctx.R0 - 0x41;
                    ctx.Z = (temp_r0_35 == 0);
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R6 = ctx.R4;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 += 0x1;
                temp_r1_36 = ctx.R5;
                temp_r1_37 = 0x00000003;
                temp_r1_38 = temp_r1_36 - temp_r1_37;
                ctx.N = ((int)(temp_r1_38) < 0);
                ctx.Z = (temp_r1_38 == 0);
                ctx.V = ((((temp_r1_36 ^ temp_r1_37) & (temp_r1_36 ^ temp_r1_38))) >> 31) != 0;
                // Signed greater-than on the incremented index: R5 = 3 loops again and R5 = 4
                // exits, so slots 0 through 3 are checked.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            temp_r0_36 = ctx.R7;
            temp_r0_37 = 0x00000000;
            temp_r0_38 = temp_r0_36 - temp_r0_37;
            ctx.N = ((int)(temp_r0_38) < 0);
            ctx.Z = (temp_r0_38 == 0);
            ctx.C = (temp_r0_36 >= temp_r0_37);
            ctx.V = ((((temp_r0_36 ^ temp_r0_37) & (temp_r0_36 ^ temp_r0_38))) >> 31) != 0;
            // With no entity found for the +7 test, control goes straight to the epilogue and
            // nothing is spawned.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                temp_r1_39 = ctx.R6;
                temp_r1_40 = 0x00000000;
                temp_r1_41 = temp_r1_39 - temp_r1_40;
                ctx.N = ((int)(temp_r1_41) < 0);
                ctx.Z = (temp_r1_41 == 0);
                ctx.C = (temp_r1_39 >= temp_r1_40);
                ctx.V = ((((temp_r1_39 ^ temp_r1_40) & (temp_r1_39 ^ temp_r1_41))) >> 31) != 0;
                // Any entity that passed the 0x41 test also prevents the spawn.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                    // Third gate: the byte at offset 0x65C from the word at 0x0203B418 must be
                    // zero.
                    ctx.R0 = 0x0203B418;
                    ctx.R0 = Loads.Word(ctx.R0, 0x18401840);
                    ctx.R1 = 0x0000065C;
                    ctx.R0 += ctx.R1;
                    ctx.R0 = Memory.Read8(ctx.R0, 0xD149D149);
                    temp_r0_39 = ctx.R0;
                    temp_r0_40 = 0x00000000;
                    temp_r0_41 = temp_r0_39 - temp_r0_40;
                    ctx.N = ((int)(temp_r0_41) < 0);
                    ctx.Z = (temp_r0_41 == 0);
                    ctx.C = (temp_r0_39 >= temp_r0_40);
                    ctx.V = ((((temp_r0_39 ^ temp_r0_40) & (temp_r0_39 ^ temp_r0_41))) >> 31) != 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                        // R6 no longer serves as a found marker; it is reused as the index into
                        // the list at 0x080F4598, which has four bytes per entry.
                        ctx.R6 = 0x00000000;
                        ctx.R0 = 0x080F4598;
                        // Each entry is one word. Its signed low halfword is added to the halfword
                        // at R7+4 and its high halfword to the one at R7+6. A low halfword of 0x63
                        // ends the list.
                        ctx.R4 = Loads.Word(ctx.R0, 0x5E805E80);
                        ctx.R2 = 0x00000000;
                        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0xD042D042);
                        temp_r0_42 = ctx.R0;
                        temp_lr = 0x00000063;
                        temp_r1_42 = temp_r0_42 - temp_lr;
                        ctx.N = ((int)(temp_r1_42) < 0);
                        ctx.Z = (temp_r1_42 == 0);
                        ctx.C = (temp_r0_42 >= temp_lr);
                        ctx.V = ((((temp_r0_42 ^ temp_lr) & (temp_r0_42 ^ temp_r1_42))) >> 31) != 0;
                        // If the first entry is already the terminator, no spot is tried.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // R5 points at the local block that is filled before SpawnWildMon. R9
                            // is zero here and supplies that block's byte at +0x10.
                            ctx.R5 = ctx.R13;
                            ctx.R0 = 0x00000000;
                            ctx.R9 = ctx.R0;
                            while (true) {
                                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(13, 2, 4, 0, 4);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                // Example: with 10 at R7+4, 20 at R7+6 and entry 0xFFFF0002, R0 =
                                // 10 + 0xFFFF0002 truncated to 0x000C, so R4 = 0xFFFF000C. The
                                // high half sign-extends to -1, and adding 20 gives 19, so R4
                                // becomes 0x0013000C.
                                ctx.R0 = Loads.Halfword(ctx.R7 + 0x4, 0x04000400);
                                ctx.R0 += ctx.R4;
                                ctx.R0 = ctx.R0 << 16;
                                ctx.R0 = ctx.R0 >> 16;
                                ctx.R1 = 0xFFFF0000;
                                // Splices the 16-bit sum into R4's low half while keeping the
                                // entry's high half for the next step.
                                ctx.R4 &= ctx.R1;
                                ctx.R4 |= ctx.R0;
                                // The arithmetic shift keeps a negative high-half offset negative
                                // before the halfword at R7+6 is added.
                                ctx.R1 = (uint)((int)(ctx.R4) >> 16);
                                ctx.R2 = Loads.Halfword(ctx.R7 + 0x6, 0x04090409);
                                temp_r1_43 = ctx.R1;
                                temp_r2_4 = ctx.R2;
                                temp_r1_44 = temp_r1_43 + temp_r2_4;
                                ctx.V = ((((temp_r1_43 ^ temp_r1_44) & (temp_r2_4 ^ temp_r1_44))) >> 31) != 0;
                                ctx.R1 = temp_r1_44;
                                // Only the low 16 bits of the sum survive the shift into R4's high
                                // half.
                                ctx.R1 = ctx.R1 << 16;
                                ctx.R0 = 0xFFFF;
                                ctx.R4 &= ctx.R0;
                                ctx.R4 |= ctx.R1;
                                // Unpacks R4 into two sign-extended halves as GetTile's arguments;
                                // R4 keeps the packed pair for the spawn block.
                                ctx.R0 = ctx.R4 << 16;
                                ctx.R0 = (uint)((int)(ctx.R0) >> 16);
                                temp_r1_45 = (uint)((int)(ctx.R4) >> 16);
                                ctx.N = ((int)(temp_r1_45) < 0);
                                ctx.Z = (temp_r1_45 == 0);
                                ctx.C = ((ctx.R4 & 0x8000) != 0);
                                ctx.R1 = temp_r1_45;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x08085415;
                                Funcs.GetTile(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08085414)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                // GetTile's result moves to R1 as the second argument, and R8
                                // becomes the first argument to sub_807034C.
                                temp_r1_46 = ctx.R0;
                                temp_r0_36 = 0x00000000;
                                temp_r0_37 = temp_r1_46 + temp_r0_36;
                                ctx.N = ((int)(temp_r0_37) < 0);
                                ctx.Z = (temp_r0_37 == 0);
                                ctx.C = (temp_r0_37 < temp_r1_46);
                                ctx.V = ((((temp_r1_46 ^ temp_r0_37) & (temp_r0_36 ^ temp_r0_37))) >> 31) != 0;
                                ctx.R1 = temp_r0_37;
                                ctx.R0 = ctx.R8;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0808541D;
                                Funcs.sub_807034C(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808541C)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                // Only the low byte of sub_807034C's result counts: zero accepts
                                // this spot, and nonzero moves on to the next entry.
                                ctx.R0 = (ctx.R0 << 24);
                                ctx.R1 = (ctx.R0) >> 24;
                                temp_r1_38 = ctx.R1;
                                temp_r1_37 = 0x00000000;
                                temp_r1_42 = temp_r1_38 - temp_r1_37;
                                ctx.Z = (temp_r1_42 == 0);
                                ctx.C = (temp_r1_38 >= temp_r1_37);
                                ctx.V = ((((temp_r1_38 ^ temp_r1_37) & (temp_r1_38 ^ temp_r1_42))) >> 31) != 0;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 4, 4, 2, 0);
                                    ctx.R0 = ctx.R8;
                                    // Fills the block at R13, which is also R5: halfword R8 at +0,
                                    // byte 2 at +2, halfword 1 at +8 and byte 0 from R9 at +0x10.
                                    Memory.Write16((ctx.R5 + 0x0) + 0, (ushort)ctx.R0);
                                    ctx.R0 = 0x00000001;
                                    Memory.Write16((ctx.R5 + 0x8) + 0, (ushort)ctx.R0);
                                    ctx.R0 = 0x00000002;
                                    Memory.Write8((ctx.R5 + 0x2) + 0, (byte)ctx.R0);
                                    // Stores the packed position R4 at +0xC and R1 at +4; R1 is
                                    // always zero on this path, because only a zero R1 reaches it.
                                    Memory.Write32(ctx.R13 + 0xc, ctx.R4);
                                    Memory.Write32(ctx.R13 + 0x4, ctx.R1);
                                    ctx.R1 = ctx.R9;
                                    Memory.Write8((ctx.R5 + 0x10) + 0, (byte)ctx.R1);
                                    // SpawnWildMon receives the block address in R0 and 1 in R1.
                                    // The list walk ends after it returns, so each call spawns at
                                    // most once.
                                    ctx.R0 = ctx.R13;
                                    temp_r0_38 = 0x00000001;
                                    ctx.N = ((int)(temp_r0_38) < 0);
                                    ctx.Z = (temp_r0_38 == 0);
                                    ctx.R1 = temp_r0_38;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x08085441;
                                    Funcs.SpawnWildMon(ctx);
                                    // 0x08085440 is the address just past the SpawnWildMon call;
                                    // an unwind that TryResumeAt does not accept returns from
                                    // here.
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08085440)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 0, 3);
                                // Next entry address = 0x080F4598 + index*4; for example, index 3
                                // reads 0x080F45A4.
                                ctx.R6 += 0x1;
                                ctx.R0 = 0x080F4598;
                                ctx.R1 = ctx.R6 << 2;
                                ctx.R1 += ctx.R0;
                                ctx.R4 = Loads.Word(ctx.R1, 0x5E885E88);
                                ctx.R2 = 0x00000000;
                                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0xD1BFD1BF);
                                temp_r0_41 = ctx.R0;
                                temp_r1_37 = 0x00000063;
                                temp_r1_38 = temp_r0_41 - temp_r1_37;
                                ctx.N = ((int)(temp_r1_38) < 0);
                                ctx.Z = (temp_r1_38 == 0);
                                ctx.C = (temp_r0_41 >= temp_r1_37);
                                ctx.V = ((((temp_r0_41 ^ temp_r1_37) & (temp_r0_41 ^ temp_r1_38))) >> 31) != 0;
                                // Reaching the 0x63 terminator ends the walk without a spawn.
                                if (ctx.Z) {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                }
            }
            // Every path, whether a spawn happened or a gate failed, joins here.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // Releases the local block, then pops the saved R8 and R9 through R3 and R4 before
            // R4–R7 are reloaded.
            ctx.R13 += 0x14;
            uint temp_r13_14 = ctx.R13;
            uint temp_r13_15 = temp_r13_14;
            ctx.R3 = Memory.Read32(temp_r13_15 + 0x0, 0x46A146A1);
            ctx.R4 = Memory.Read32(temp_r13_15 + 0x4, 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_15, 2);
            ctx.R13 = temp_r13_14 + 0x8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint temp_r13_16 = ctx.R13;
            uint temp_r13_17 = temp_r13_16;
            // Reloads the caller's R4 through R7 after R8 and R9 have been restored from R3 and
            // R4.
            ctx.R4 = Memory.Read32(temp_r13_17 + 0x0, 0x47004700);
            ctx.R5 = Memory.Read32(temp_r13_17 + 0x4, 0x47004700);
            ctx.R6 = Memory.Read32(temp_r13_17 + 0x8, 0x47004700);
            ctx.R7 = Memory.Read32(temp_r13_17 + 0xc, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_17, 4);
            ctx.R13 = temp_r13_16 + 0x10;
            uint temp_r13_18 = ctx.R13;
            uint temp_r13_19 = temp_r13_18;
            // The return word is popped into R0, which overwrites any value a callee left there.
            ctx.R0 = Memory.Read32(temp_r13_19 + 0x0, 0x45984598);
            ctx.R13 = temp_r13_18 + 0x4;
            uint temp_r0_43 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_43, (temp_r0_43 & 0x1) != 0);
            if ((temp_r0_43 & ~1u) != returnAddress) {
                // Range check by unsigned wrap: targets 0x08085376 through 0x0808547F lie inside
                // this routine and raise JumpError; every other target is dispatched by
                // IndirectJump.
                if ((temp_r0_43 & ~1u) - 0x08085376 < 0x10A) {
                    throw Recomp.JumpError("sub_8085374", 0x0808547A, temp_r0_43);
                }
                Recomp.IndirectJump(ctx, temp_r0_43);
            }
        }
    }
}
