/*
 * Three routines that act on an emulated CPU context: registers R0–R14 and the N/Z/C/V flags live
 * in ctx, memory is reached through Write32, Read32 and Loads, and a shared Cycles counter is
 * charged at each step and triggers Recomp.HandleEvents once it reaches NextEvent. sub_8007AA4 ORs
 * a masked pattern into a run of words found through a 72-byte record, and widens that record's
 * lowest and highest written addresses. sub_8007B7C shifts its arguments up one register, puts a
 * fixed value in R0 and calls sub_8007BA8. nullsub_158 only charges timing and returns.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using AGBModern;

namespace RecompiledFuncs;

using word = System.UInt32;
using sword = System.Int32;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8007AA4(RecompContext ctx) {
            // The entry return address without its Thumb bit; the exit compares the popped address
            // against it to choose between returning to the C# caller and an indirect jump.
            word pcFlag = (ctx.R14 & ~1u);
            Cycles += 9 + CPUTiming.ROMFetch(16, 5, 6, 8, 4);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            word sp = ctx.R13;
            // Pushes R4–R7 and R14 as one 20-byte block, lowest address first, so the pops at the
            // end read them back in the same order.
            Write32(sp - 20, ctx.R4);
            Write32(sp - 20 + 4, ctx.R5);
            Write32(sp - 20 + 8, ctx.R6);
            Write32(sp - 20 + 12, ctx.R7);
            Write32(sp - 20 + 16, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(sp - 20, 5);
            ctx.R13 -= 20;
            // R8 and R9 are copied to R6/R7 and pushed as a second 8-byte block; the epilogue
            // restores them through R3/R4.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            Write32(ctx.R13 - 8, ctx.R6);
            Write32(ctx.R13 - 8 + 4, ctx.R7);
            Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 8, 2);
            ctx.R13 -= 8;
            // Reserves a 32-byte local buffer at the new SP, filled below from the ROM table.
            ctx.R13 -= 32;
            ctx.R9 = ctx.R2;
            ctx.R5 = ctx.R3;
            // 60 bytes have been pushed or reserved (20+8+32), so SP+60 and SP+64 are the first
            // two stack arguments: R7 becomes the pass count and R3 selects a table entry.
            ctx.R7 = Loads.Word(ctx.R13 + 60, 13238474u);
            ctx.R3 = Loads.Word(ctx.R13 + 64, 408033362u);
            // R2 = ((R1<<3)+R1)<<3 = 72*R1, so R4 addresses the R1th 72-byte record from R0; e.g.
            // R1=2 gives R0+144.
            ctx.R2 = ctx.R1 << 3;
            ctx.R2 += ctx.R1;
            ctx.R2 = ctx.R2 << 3;
            ctx.R4 = ctx.R0 + ctx.R2;
            ctx.R1 = 0x080B853C;
            ctx.R0 = 15;
            // Only the low four bits of the second stack argument index the table, so one of 16
            // words is read; e.g. 0x23 gives 3, read at 0x080B853C+12.
            ctx.R3 &= ctx.R0;
            ctx.R3 = ctx.R3 << 2;
            ctx.R3 = ctx.R3 + ctx.R1;
            ctx.R0 = Loads.Word(ctx.R3, 403249161u);
            ctx.R1 = 0x11111111;
            ctx.R1 = ctx.R1 + ctx.R0;
            // R12 holds that entry plus 0x11111111, wrapping on overflow, and is later ANDed with
            // a mask from the local buffer.
            ctx.R12 = ctx.R1;
            ctx.R1 = ctx.R13;
            ctx.R0 = 0x080B8848;
            {
                // Copies eight words (12+12+8 bytes) from the table at 0x080B8848 into the local
                // buffer, with R0 and R1 advancing as source and destination.
                word addr = ctx.R0;
                ctx.R2 = Read32(addr, 3360475212u);
                ctx.R3 = Read32(addr + 4, 3360475212u);
                ctx.R6 = Read32(addr + 8, 3360475212u);
                Cycles -= CPUTiming.SequentialSaving(addr, 3);
                ctx.R0 = addr + 12;
            }
            {
                word addr = ctx.R1;
                Write32(addr, ctx.R2);
                Write32(addr + 4, ctx.R3);
                Write32(addr + 8, ctx.R6);
                Cycles -= CPUTiming.SequentialSaving(addr, 3);
                ctx.R1 = addr + 12;
            }
            {
                word addr = ctx.R0;
                ctx.R2 = Read32(addr, 3356280844u);
                ctx.R3 = Read32(addr + 4, 3356280844u);
                ctx.R6 = Read32(addr + 8, 3356280844u);
                Cycles -= CPUTiming.SequentialSaving(addr, 3);
                ctx.R0 = addr + 12;
            }
            {
                word addr = ctx.R1;
                Write32(addr, ctx.R2);
                Write32(addr + 4, ctx.R3);
                Write32(addr + 8, ctx.R6);
                Cycles -= CPUTiming.SequentialSaving(addr, 3);
                ctx.R1 = addr + 12;
            }
            {
                word addr = ctx.R0;
                ctx.R2 = Read32(addr, 472390696u);
                ctx.R3 = Read32(addr + 4, 472390696u);
                Cycles -= CPUTiming.SequentialSaving(addr, 2);
                ctx.R0 = addr + 8;
            }
            {
                word addr = ctx.R1;
                Write32(addr, ctx.R2);
                Write32(addr + 4, ctx.R3);
                Cycles -= CPUTiming.SequentialSaving(addr, 2);
                ctx.R1 = addr + 8;
            }
            // Adds 7 only when R5 is negative before the arithmetic shift, so R3 = R5/8 rounded
            // toward zero: R5=13 gives 1, R5=-3 gives (-3+7)>>3 = 0.
            ctx.R0 = ctx.R5;
            word v8 = ctx.R5;
            word v9 = (0);
            word v10 = v8 - v9;
            ctx.N = (sword)v10 < 0;
            ctx.V = (sword)((v8 ^ v9) & (v8 ^ v10)) < 0;
            if (ctx.N == ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R5 + 7;
            }
            Cycles += 1 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
            ctx.R3 = (word)((sword)ctx.R0 >> 3);
            ctx.R0 = 4;
            // R8 gets the signed halfword at record offset 4; it multiplies R3 here and bounds the
            // loop below.
            ctx.R6 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 1178617408u);
            ctx.R8 = ctx.R6;
            ctx.R0 = ctx.R8;
            Cycles += CPUTiming.Multiply(ctx.R0);
            // Multiply timing depends on the operand value, so it is charged before the product.
            uint r0 = ctx.R3 * ctx.R0;
            ctx.R0 = r0;
            // R2 = R9/8, using the same round-toward-zero step as R3.
            ctx.R2 = ctx.R9;
            word v2 = ctx.R2;
            word v3 = (0);
            word v4 = v2 - v3;
            ctx.N = (sword)v4 < 0;
            ctx.V = (sword)((v2 ^ v3) & (v2 ^ v4)) < 0;
            if (ctx.N == ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R2 = ctx.R2 + 7;
            }
            Cycles += 2 + CPUTiming.ROMFetch(16, 0, 2, 0, 2);
            ctx.R2 = (word)((sword)ctx.R2 >> 3);
            ctx.R0 = ctx.R0 + ctx.R2;
            // Offset (R3*R8 + R2)*32 is added to the base word at record offset 24; e.g. R3=1,
            // R8=4, R2=2 gives 6*32 = 192 bytes.
            ctx.R0 = ctx.R0 << 5;
            ctx.R1 = Loads.Word(ctx.R4 + 24, 14155992u);
            ctx.R1 = ctx.R1 + ctx.R0;
            // Adds 4 bytes for each unit of R5 minus 8*R3, the part of R5 left over after its
            // groups of eight.
            ctx.R0 = ctx.R3 << 3;
            ctx.R0 = ctx.R5 - ctx.R0;
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = ctx.R1 + ctx.R0;
            // Picks buffer word R9&7 (e.g. R9=10 reads the word at SP+8) and keeps only those bits
            // of R12.
            ctx.R0 = 7;
            ctx.R6 = ctx.R9;
            ctx.R0 = ctx.R0 & ctx.R6;
            ctx.R0 = ctx.R0 << 2;
            ctx.R0 = ctx.R0 + ctx.R13;
            ctx.R0 = Loads.Word(ctx.R0, 1074151430u);
            ctx.R6 = ctx.R12;
            ctx.R6 = ctx.R6 & ctx.R0;
            ctx.R12 = ctx.R6;
            // Signed compare: the whole loop is skipped when R2 >= R8, that is, when R9/8 is not
            // below the halfword at offset 4.
            word v11 = ctx.R2;
            word v12 = ctx.R8;
            word v13 = v11 - v12;
            ctx.N = (sword)v13 < 0;
            ctx.Z = v13 == 0;
            ctx.C = v11 >= v12;
            ctx.V = (sword)((v11 ^ v12) & (v11 ^ v13)) < 0;
            if (ctx.N == ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                while (true) {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    word v5 = ctx.R7;
                    word v6 = (0);
                    word v7 = v5 - v6;
                    ctx.N = (sword)v7 < 0;
                    ctx.Z = v7 == 0;
                    ctx.C = v5 >= v6;
                    ctx.V = (sword)((v5 ^ v6) & (v5 ^ v7)) < 0;
                    // Leaves once the remaining count R7 is zero or negative (signed <= 0).
                    if (ctx.Z || ctx.N != ctx.V) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R2 = 8;
                    // Leaves when R3 is at or past the signed halfword at record offset 8; R3 is
                    // not updated inside the loop.
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 3658275340u);
                    word v15 = ctx.R3;
                    word v16 = ctx.R0;
                    word v17 = v15 - v16;
                    ctx.N = (sword)v17 < 0;
                    ctx.Z = v17 == 0;
                    ctx.C = v15 >= v16;
                    ctx.V = (sword)((v15 ^ v16) & (v15 ^ v17)) < 0;
                    if (ctx.N == ctx.V) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 1, 1);
                    // Read-modify-write that sets the R12 bits in the target word and leaves its
                    // other bits as they were.
                    ctx.R0 = Loads.Word(ctx.R1, 1127236400u);
                    ctx.R6 = ctx.R12;
                    ctx.R0 = ctx.R0 | ctx.R6;
                    Write32(ctx.R1, ctx.R0);
                    ctx.R0 = Loads.Word(ctx.R4 + 60, 3640711424u);
                    word v18 = ctx.R0;
                    word v19 = ctx.R1;
                    word v20 = v18 - v19;
                    ctx.Z = v20 == 0;
                    ctx.C = v18 >= v19;
                    // Unsigned compare: the word at offset 60 is replaced only when it is strictly
                    // above R1, so it keeps the lowest address written.
                    if ((!ctx.C) || (ctx.Z)) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                        Write32(ctx.R4 + 60, ctx.R1);
                    }
                    Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R4 + 64, 3538211556u);
                    word v21 = ctx.R0;
                    word v22 = ctx.R1;
                    // The word at offset 64 is replaced when it is below R1 (unsigned), so it
                    // keeps the highest address written; an equal value is left alone.
                    ctx.C = v21 >= v22;
                    if (ctx.C) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                        Write32(ctx.R4 + 64, ctx.R1);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    // Services due events once per pass; otherwise a long run could carry Cycles
                    // well past NextEvent before the next check.
                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R5 = ctx.R5 + 1;
                    ctx.R1 = ctx.R1 + 4;
                    ctx.R0 = 7;
                    // Each pass steps 4 bytes; when R5 reaches a multiple of 8, the pointer also
                    // skips 4*(word at offset 32) bytes, e.g. a word of 3 adds 12.
                    ctx.R0 = ctx.R0 & ctx.R5;
                    word v14 = ctx.R0;
                    ctx.Z = v14 == 0;
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R4 + 32, 403249161u);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R1 = ctx.R1 + ctx.R0;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // Counts down the passes requested by the first stack argument.
                    ctx.R7 = ctx.R7 - 1;
                }
            }
            Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // Drops the local buffer, then pops in the reverse order of the pushes: R8/R9 through
            // R3/R4, then R4–R7, then the saved R14 into R0.
            ctx.R13 += 32;
            {
                word addr = ctx.R13;
                ctx.R3 = Read32(addr, 1184974497u);
                ctx.R4 = Read32(addr + 4, 1184974497u);
                Cycles -= CPUTiming.SequentialSaving(addr, 2);
            }
            ctx.R13 += 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            {
                word addr = ctx.R13;
                ctx.R4 = Read32(addr, 1191200512u);
                ctx.R5 = Read32(addr + 4, 1191200512u);
                ctx.R6 = Read32(addr + 8, 1191200512u);
                ctx.R7 = Read32(addr + 12, 1191200512u);
                Cycles -= CPUTiming.SequentialSaving(addr, 4);
            }
            ctx.R13 += 16;
            ctx.R0 = Read32(ctx.R13, 3044062576u);
            ctx.R13 += 4;
            {
                word pc=ctx.R0;
                Cycles += CPUTiming.JumpCycles(pc, (pc & 1) != 0);
                // A match with the entry address returns normally. A target inside this routine's
                // body (0x08007AA6 to 0x08007B7B) raises a jump error; lower addresses wrap around
                // and fail the unsigned test. Any other target is dispatched indirectly.
                if((pc & ~1u) != pcFlag) {
                    if (((pc & ~1u) - 0x08007AA6) < (0x08007B7C - 0x08007AA6)) throw Recomp.JumpError(nameof(sub_8007AA4), 0x08007B7A, pc);
                    Recomp.IndirectJump(ctx, pc);
                }
            }
        }
        /// <summary>
        /// Saves R4–R6 and R14, reserves 8 bytes for two outgoing stack arguments, and calls
        /// sub_8007BA8 with the arguments shifted one register up.
        /// </summary>
        public static void sub_8007B7C(RecompContext ctx)
        {
            word pcFlag = (ctx.R14 & ~1u);
            Cycles += 2 + CPUTiming.ROMFetch(8, 2, 2, 3, 1);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            word sp = ctx.R13;
            Write32(sp - 16, ctx.R4);
            Write32((sp - 16) + 4, ctx.R5);
            Write32((sp - 16) + 8, ctx.R6);
            Write32(sp - 16 + 12, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving((sp-16), 4);
            ctx.R13 -= 16;
            ctx.R13 -= 8;
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R6 = ctx.R2;
            // SP+24 lies past the 16 pushed and 8 reserved bytes, so it is this routine's first
            // stack argument; it and R3 become the callee's stack arguments at SP and SP+4.
            ctx.R1 = Loads.Word(ctx.R13 + 24, 2466288384u);
            ctx.R0 = 0x02027370;
            Write32(ctx.R13, ctx.R3);
            Write32((ctx.R13) + 4, ctx.R1);
            // Moves the old R0–R2 into R1–R3, after the constant 0x02027370 was placed in R0;
            // adding zero also sets N/Z/C/V from the old R2.
            ctx.R1 = ctx.R4;
            ctx.R2 = ctx.R5;
            word v22 = ctx.R6;
            word v23 = (0);
            word v24 = v22 + v23;
            ctx.N = (sword)v24 < 0;
            ctx.Z = v24 == 0;
            ctx.C = v24 < v22;
            ctx.V = (sword)((v22 ^ v24) & (v23 ^ v24)) < 0;
            ctx.R3 = v24;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return address with the Thumb bit set, so the callee's return can be matched against
            // it.
            ctx.R14 = (0x08007B98 | 1);
            Funcs.sub_8007BA8(ctx);
            // If an unwind is in progress and execution cannot resume at the return address, this
            // routine returns at once and skips its epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08007B98)) return;
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Frees the argument area, restores R4–R6 and pops the saved R14 into R0 as the return
            // target.
            ctx.R13 += 8;
            ctx.R4 = Read32(ctx.R13, 1191200512u);
            ctx.R5 = Read32(ctx.R13 + 4, 1191200512u);
            ctx.R6 = Read32(ctx.R13 + 8, 1191200512u);
            Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            ctx.R13 += 12;
            ctx.R0 = Read32(ctx.R13, 1936749424u);
            ctx.R13 += 4;
            {
                word pc = ctx.R0;
                Cycles += CPUTiming.JumpCycles(pc, (pc & 1) != 0);
                if((pc & ~1u) != pcFlag) {
                    // Same return check as sub_8007AA4, with this routine's body, 0x08007B7E to
                    // 0x08007BA3, treated as an invalid target.
                    if (((pc & ~1u) - 0x08007B7E) < (0x08007BA4 - 0x08007B7E)) throw Recomp.JumpError(nameof(sub_8007B7C), 0x08007B9E, pc);
                    Recomp.IndirectJump(ctx, pc);
                }
            }
        }
        
        /// <summary>
        /// Charges one fetch, services due events and returns through R14 without changing ctx.
        /// </summary>
        public static void nullsub_158(RecompContext ctx)
        {
            word pcFlag = (ctx.R14 & ~1u);
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            word pc = ctx.R14;
            Cycles += CPUTiming.JumpCycles(pc, (pc & 1) != 0);
            if((pc & ~1u) != pcFlag) Recomp.IndirectJump(ctx, pc);
        }
    }
}
