/*
 * Copies a 31-column by 21-row window from two halfword arrays into two 32x32 halfword maps, then
 * calls ScheduleBgTilemapCopy with 2 and then with 3. The arrays are in the structure whose
 * address is held in the word at 33796328. The starting row and column come from the fields at
 * 21210 and 21208. Source rows are 64 halfwords wide and are read without wrapping, while
 * destination rows and columns wrap modulo 32. R8 to R10 are saved through low registers, and a
 * 4-byte stack slot holds a destination address during each copy.
 */
using AGBModern;
using LibRecomp;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void UpdateBg(RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(10, 4, 4, 2, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                // Pushes R4 to R7 and the link (20 bytes). R8 to R10 are then copied into R5 to R7
                // and pushed as a second group, which the epilogue undoes in reverse.
                uint sp1 = sp -= 20;
                Memory.Write32(sp1, ctx.R4);
                Memory.Write32(sp1 + 4u, ctx.R5);
                Memory.Write32(sp1 + 8u, ctx.R6);
                Memory.Write32(sp1 + 12u, ctx.R7);
                Memory.Write32(sp1 + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp1, 5);
                ctx.R13 -= 20;
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                uint sp2 = ctx.R13;
                uint sp3 = sp2 - 12;
                Memory.Write32(sp3, ctx.R5);
                Memory.Write32(sp3 + 4u, ctx.R6);
                Memory.Write32(sp3 + 8u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp3, 3);
                ctx.R13 -= 12;
                // Reserves one word at the stack pointer as scratch space for the inner loop.
                ctx.R13 -= 4;
                ctx.R0 = 33796328;
                ctx.R1 = Loads.Word(ctx.R0, 411637897);
                ctx.R2 = 21210;
                ctx.R1 = ctx.R1 + ctx.R2;
                ctx.R1 = Loads.Halfword(ctx.R1, 349050062);
                ctx.R1 = ctx.R1 << 16;
                // Shifting left 16 and then arithmetically right 19 sign-extends the halfword and
                // divides by 8, rounding down: 100 gives 12, and 0xFFF0 (-16) gives -2. The result
                // is both the first destination row and the first source row.
                ctx.R6 = (uint) ((int) ctx.R1 >> 19);
                ctx.R2 = ctx.R6;
                ctx.R3 = 0;
                ctx.R10 = ctx.R0;
                ctx.R0 = 31;
                // R10 keeps the pointer cell and R9 the mask 31 for the whole copy, because the
                // low registers are reused inside the loops.
                ctx.R9 = ctx.R0;
                while (true) {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(11, 1, 2, 1, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R1 = ctx.R10;
                    ctx.R0 = Loads.Word(ctx.R1, 406853696);
                    ctx.R1 = 21208;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = Loads.Halfword(ctx.R0, 348394692);
                    ctx.R0 = ctx.R0 << 16;
                    // The starting column comes from the field at 21208, converted the same way as
                    // the row.
                    ctx.R4 = (uint) ((int) ctx.R0 >> 19);
                    // A source row is 128 bytes, so R5 becomes row*128 + column*2. For example,
                    // row 3 and column 5 give byte offset 394.
                    ctx.R1 = ctx.R2 << 7;
                    ctx.R2 = ctx.R2 + 1;
                    ctx.R12 = ctx.R2;
                    ctx.R3 = ctx.R3 + 1;
                    ctx.R8 = ctx.R3;
                    // The count runs from 30 down to -1, so each row copies 31 entries.
                    ctx.R7 = 0x1E;
                    ctx.R0 = ctx.R4 << 1;
                    ctx.R5 = ctx.R0 + ctx.R1;
                    while (true) {
                        Scheduler.Cycles += 8 + CPUTiming.ROMFetch(16, 5, 6, 5, 5);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R2 = ctx.R9;
                        ctx.R4 = ctx.R4 & ctx.R2;
                        // Masking wraps both positions into 0..31, so a start column of -2 writes
                        // columns 30, 31, 0, 1 and so on. The destination byte offset is column*2
                        // + row*64.
                        ctx.R6 = ctx.R6 & ctx.R2;
                        ctx.R2 = ctx.R4 << 1;
                        ctx.R0 = ctx.R6 << 6;
                        ctx.R2 = ctx.R2 + ctx.R0;
                        ctx.R3 = 33734712;
                        ctx.R3 = ctx.R2 + ctx.R3;
                        // The first destination address is kept in the scratch slot because R3 is
                        // reused for the 0x3114 offset before the store.
                        Memory.Write32(ctx.R13, ctx.R3);
                        ctx.R0 = ctx.R10;
                        ctx.R1 = Loads.Word(ctx.R0, 415766728);
                        ctx.R3 = 0x3114;
                        ctx.R0 = ctx.R1 + ctx.R3;
                        ctx.R0 = ctx.R0 + ctx.R5;
                        // Reads the entry at offset 0x3114 in the structure plus the unwrapped
                        // source offset in R5.
                        ctx.R0 = Loads.Halfword(ctx.R0, 2149089304);
                        ctx.R3 = Loads.Word(ctx.R13, 1209288724);
                        Memory.Write16(ctx.R3, (ushort) ctx.R0);
                        ctx.R0 = 33736760;
                        // The second destination base is 2048 bytes past the first, exactly one
                        // 32x32 halfword map. It takes its entry from offset 0x1114.
                        ctx.R2 = ctx.R2 + ctx.R0;
                        ctx.R3 = 0x1114;
                        ctx.R1 = ctx.R1 + ctx.R3;
                        ctx.R1 = ctx.R1 + ctx.R5;
                        ctx.R0 = Loads.Halfword(ctx.R1, 889337090);
                        Memory.Write16(ctx.R2, (ushort) ctx.R0);
                        ctx.R5 = ctx.R5 + 2;
                        ctx.R4 = ctx.R4 + 1;
                        ctx.R7 = ctx.R7 - 1;
                        uint columnFlags = ctx.R7;
                        ctx.N = (int) columnFlags < 0;
                        ctx.V = false;
                        // Exits when R7 goes negative; V is forced false, so only the sign
                        // decides.
                        if (ctx.N != ctx.V) { // Branch if GE not taken
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R2 = ctx.R12;
                    ctx.R6 = ctx.R6 + 1;
                    ctx.R3 = ctx.R8;
                    // R8 holds the number of rows done so far, and the outer loop stops once it
                    // exceeds 20, so 21 rows are copied.
                    uint rowFlags = ctx.R3 - 20;
                    ctx.N = (int) rowFlags < 0;
                    ctx.Z = rowFlags == 0;
                    ctx.C = ctx.R3 >= 20;
                    ctx.V = (int) ((ctx.R3 ^ 20) & (ctx.R3 ^ rowFlags)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) { // Branch if LE not taken
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Moves 2 into R0 for ScheduleBgTilemapCopy, setting N and Z from that value; the
                // next call repeats this with 3.
                uint bg2 = 2;
                ctx.N = (int) bg2 < 0;
                ctx.Z = bg2 == 0;
                ctx.R0 = bg2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080108E4 + 1;
                ScheduleBgTilemapCopy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080108E4)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint bg3 = 3;
                ctx.N = (int) bg3 < 0;
                ctx.Z = bg3 == 0;
                ctx.R0 = bg3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080108EA + 1;
                ScheduleBgTilemapCopy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080108EA)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // Drops the scratch slot, pops the three saved words, and moves them back into R8
                // to R10 before R4 to R7 are popped.
                ctx.R13 = ctx.R13 + 4;
                uint sp6 = ctx.R13;
                uint sp7 = sp6;
                ctx.R3 = Memory.Read32(sp7, 1184974497);
                ctx.R4 = Memory.Read32(sp7 + 4u, 1184974497);
                ctx.R5 = Memory.Read32(sp7 + 8u, 1184974497);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp7, 3);
                ctx.R13 = sp6 + 12;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint sp8 = ctx.R13;
                uint sp9 = sp8;
                ctx.R4 = Memory.Read32(sp9, 1191200512);
                ctx.R5 = Memory.Read32(sp9 + 4u, 1191200512);
                ctx.R6 = Memory.Read32(sp9 + 8u, 1191200512);
                ctx.R7 = Memory.Read32(sp9 + 12u, 1191200512);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp9, 4);
                ctx.R13 = sp8 + 16;
                uint sp10 = ctx.R13;
                uint sp11 = sp10;
                ctx.R0 = Memory.Read32(sp11, 0);
                ctx.R13 = sp10 + 4;
                uint tailCallAddr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(tailCallAddr, (tailCallAddr & 1) != 0);
                if ((tailCallAddr & ~1u) != ra) {
                    // Targets from 0x0801085A through 0x08010917 lie inside this method and raise
                    // JumpError; other targets that are not the caller go to Recomp.IndirectJump.
                    if ((tailCallAddr & ~1u) - 0x0801085Au < 190u) {
                        throw Recomp.JumpError("UpdateBg", 0x080108F8u, tailCallAddr);
                    }
                    Recomp.IndirectJump(ctx, tailCallAddr);
                }
            }
        }
    }
}
