/*
 * Runs three Thumb routines against the emulated register file in RecompContext. The first is a
 * per-frame routine that calls a fixed sequence of routines. The second builds two three-entry
 * tables on the stack, opens one entry from each by a RandInt-derived slot, and decompresses one
 * file into a scratch buffer. It then copies parts of that buffer into two fixed areas and through
 * CpuCopy. The third reads one word. Each method charges fetch and jump costs to Scheduler.Cycles
 * and calls HandleEvents once the count reaches Scheduler.NextEvent, and each ends by comparing
 * its return target with the R14 it was entered with.
 */
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

#nullable disable

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Saves the caller's R14 on the emulated stack and calls fifteen routines in a fixed
        /// order. It then pops the saved word into R0 and uses it as the return target.
        /// </summary>
        public static void MainLoops_RunFrameActions(RecompContext ctx) {
            // ret is the entry return address with the Thumb bit cleared; the final jump compares
            // against it, so a normal return falls out of the C# method instead of being
            // dispatched.
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // Pushes the link register: R13 moves down one word first, so the saved R14 sits at
            // the new stack top and is the word popped at the end.
            ctx.R13 -= 4;
            Write32(ctx.R13, ctx.R14);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the return address 0x080005E6 with bit 0 set for Thumb state; the resume
            // check below uses the even address.
            ctx.R14 = 0x080005E7; Funcs.DrawDialogueBoxString_Async(ctx); 
            // If the callee is unwinding, execution continues here only when TryResumeAt accepts
            // this resume point; otherwise the method returns without running the remaining calls.
            if (IsUnwinding && !TryResumeAt(0x080005E6)) return; // failed to resume
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R0 = 0 and R1 = 0 are the two arguments for CopyWindowBgBuffer; only the R1 move
            // sets flags, leaving Z true and N false.
            ctx.R0 = 0;
            uint a1 = 0;
            ctx.N = (int)a1 < 0;
            ctx.Z = a1 == 0;
            ctx.R1 = a1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080005EF; Funcs.CopyWindowBgBuffer(ctx); 
            if (IsUnwinding && !TryResumeAt(0x080005EE)) return; // failed to resume
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
            // Two-step load: the word at 0x0203B46C is read as a pointer, and the byte at offset
            // 10 from it becomes R0, the argument passed to nullsub_8.
            ctx.R0 = 0x0203B46C;
            ctx.R0 = Word(ctx.R0, 0xF005F005);
            ctx.R0 = Read8(ctx.R0 + 10, 0xF8D6F8D6);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080005F9; Funcs.nullsub_8(ctx); 
            if (IsUnwinding && !TryResumeAt(0x080005F8)) return; // failed to resume
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080005FD; Funcs.sub_8005180(ctx); 
            if (IsUnwinding && !TryResumeAt(0x080005FC)) return; // failed to resume
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08000601; Funcs.ToggleWindowBgBuffer(ctx); 
            if (IsUnwinding && !TryResumeAt(0x08000600)) return; // failed to resume
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08000605; Funcs.UpdateSoundEffectCounters(ctx); 
            if (IsUnwinding && !TryResumeAt(0x08000604)) return; // failed to resume
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08000609; Funcs.WaitForNextFrameAndAdvanceRNG(ctx); 
            if (IsUnwinding && !TryResumeAt(0x08000608)) return; // failed to resume
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800060D; Funcs.LoadBufferedInputs(ctx); 
            if (IsUnwinding && !TryResumeAt(0x0800060C)) return; // failed to resume
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08000611; Funcs.CopySpritesToOam(ctx); 
            if (IsUnwinding && !TryResumeAt(0x08000610)) return; // failed to resume
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08000615; Funcs.sub_8005304(ctx); 
            if (IsUnwinding && !TryResumeAt(0x08000614)) return; // failed to resume
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08000619; Funcs.TransferBGPaletteBuffer(ctx); 
            if (IsUnwinding && !TryResumeAt(0x08000618)) return; // failed to resume
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800061D; Funcs.xxx_call_update_bg_vram(ctx); 
            if (IsUnwinding && !TryResumeAt(0x0800061C)) return; // failed to resume
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08000621; Funcs.DoScheduledMemCopies(ctx); 
            if (IsUnwinding && !TryResumeAt(0x08000620)) return; // failed to resume
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08000625; Funcs.xxx_call_update_bg_sound_input(ctx); 
            if (IsUnwinding && !TryResumeAt(0x08000624)) return; // failed to resume
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R0 = 0 is the argument for ResetSprites, set by a flag-setting move that leaves Z
            // set and N clear.
            uint a2 = 0;
            ctx.N = (int)a2 < 0;
            ctx.Z = a2 == 0;
            ctx.R0 = a2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800062B; Funcs.ResetSprites(ctx); 
            if (IsUnwinding && !TryResumeAt(0x0800062A)) return; // failed to resume
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // Pops the word pushed at entry into R0 and restores R13 to its entry value; this
            // word, not the live R14, decides where control goes.
            uint r13_pop = ctx.R13;
            ctx.R0 = Read32(r13_pop, 0);
            ctx.R13 = r13_pop + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            // A target equal to ret falls through and returns. Otherwise, a target inside this
            // routine's own span (0x080005E2 up to 82 bytes on) throws JumpError; the unsigned
            // subtraction wraps lower addresses to large values, so they fail the test. Any other
            // target is dispatched by IndirectJump.
            if ((target & ~1u) != ret) {
                if (((target & ~1u) - 0x080005E2) < 82) {
                    throw JumpError("MainLoops_RunFrameActions", 0x0800062C, target);
                }
                IndirectJump(ctx, target);
                return;
            }
        }

        /// <summary>
        /// Gets a 0x5B20-byte buffer from MemoryAlloc and passes the second opened file's pointer
        /// with it to DecompressATFile. It copies pieces of that buffer out, then closes that file
        /// and frees the buffer before restoring R4 to R9 and returning.
        /// </summary>
        public static void LoadTitleScreen(RecompContext ctx) {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(8, 5, 4, 5, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // Pushes R4 to R7 and R14 as five words from R13-20 upward, then lowers R13 by 20.
            uint r14 = ctx.R14, r7 = ctx.R7, r6 = ctx.R6, r5 = ctx.R5, r4 = ctx.R4; uint r13_ = ctx.R13; Write32(r13_ - 20, r4); Write32(r13_ - 16, r5); Write32(r13_ - 12, r6); Write32(r13_ - 8, r7); Write32(r13_ - 4, r14); Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_ - 20, 5); ctx.R13 -= 20;
            // Thumb can push only low registers and LR, so R8 and R9 go through R6 and R7, whose
            // old values are already saved.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            uint r6_a3 = ctx.R6, r7_a3 = ctx.R7; uint r13_a3 = ctx.R13; Write32(r13_a3 - 8, r6_a3); Write32(r13_a3 - 4, r7_a3); Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_a3 - 8, 2); ctx.R13 -= 8;
            // Adding 0xFFFFFFE8 subtracts 24 with unsigned wraparound, reserving room for two
            // three-word tables.
            ctx.R13 += 0xFFFFFFE8;
            ctx.R1 = ctx.R13;
            ctx.R0 = 0x080B69F8;
            // Copies three words from 0x080B69F8 to R13..R13+11; this first table is later indexed
            // by R4.
            uint a1 = ctx.R0; ctx.R2 = Read32(a1, 0xAD03AD03); ctx.R3 = Read32(a1 + 4, 0xAD03AD03); ctx.R4 = Read32(a1 + 8, 0xAD03AD03); Scheduler.Cycles -= CPUTiming.SequentialSaving(a1, 3); ctx.R0 = a1 + 0x0000000C;
            uint a2 = ctx.R1; Write32(a2, ctx.R2); Write32(a2 + 4, ctx.R3); Write32(a2 + 8, ctx.R4); Scheduler.Cycles -= CPUTiming.SequentialSaving(a2, 3); ctx.R1 = a2 + 0x0000000C;
            // R5 points at the second table at R13+12. Adding 0 only moves R5 into R1, and C and V
            // both come out false because x+0 neither carries nor overflows.
            ctx.R5 = ctx.R13 + 0x0000000C;
            uint r5_17 = ctx.R5;
            uint r11_18 = 0;
            uint r12_19 = (r5_17 + r11_18);
            ctx.C = r12_19 < r5_17;
            ctx.V = (int)((r5_17 ^ r12_19) & (r11_18 ^ r12_19)) < 0;
            ctx.R1 = r12_19;
            ctx.R0 = 0x080B6A28;
            // Copies three words from 0x080B6A28 into R13+12..R13+23, filling the rest of the
            // 24-byte reservation.
            uint a3 = ctx.R0; ctx.R2 = Read32(a3, 0x482F482F); ctx.R3 = Read32(a3 + 4, 0x482F482F); ctx.R4 = Read32(a3 + 8, 0x482F482F); Scheduler.Cycles -= CPUTiming.SequentialSaving(a3, 3); ctx.R0 = a3 + 0x0000000C;
            uint a4 = ctx.R1; Write32(a4, ctx.R2); Write32(a4 + 4, ctx.R3); Write32(a4 + 8, ctx.R4); Scheduler.Cycles -= CPUTiming.SequentialSaving(a4, 3); ctx.R1 = a4 + 0x0000000C;
            // Arguments for MemoryAlloc are R0 = 0x5B20 and R1 = 0; the returned pointer stays in
            // R7 for the whole routine.
            ctx.R0 = 0x00005B20;
            uint r0_20 = 0;
            ctx.N = (int)r0_20 < 0;
            ctx.Z = r0_20 == 0;
            ctx.R1 = r0_20;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08000659; Funcs.MemoryAlloc(ctx); 
            if (IsUnwinding && !TryResumeAt(0x08000658)) return; // failed to resume
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint r0_24 = ctx.R0;
            uint r12_25 = 0;
            uint r11_26 = (r0_24 + r12_25);
            ctx.C = r11_26 < r0_24;
            ctx.V = (int)((r0_24 ^ r11_26) & (r12_25 ^ r11_26)) < 0;
            ctx.R7 = r11_26;
            // RandInt is called with R0 = 3, and its result becomes a byte offset. For example, a
            // result of 2 gives R4 = 8, so R5 becomes R13+20, the third word of the second table.
            uint r0_27 = 0x00000003;
            ctx.N = (int)r0_27 < 0;
            ctx.Z = r0_27 == 0;
            ctx.R0 = r0_27;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08000661; Funcs.RandInt(ctx); 
            if (IsUnwinding && !TryResumeAt(0x08000660)) return; // failed to resume
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
            ctx.R4 = ctx.R0;
            ctx.R4 <<= 2;
            ctx.R5 += ctx.R4;
            ctx.R0 = Word(ctx.R5, 0x1C291C29);
            // R1 = 0x08380000 is the second argument to both OpenFileAndGetFileDataPtr calls; R5
            // keeps that value for reuse.
            ctx.R5 = 0x08380000;
            uint r13_31 = ctx.R5;
            uint r30_32 = 0;
            uint r31_33 = (r13_31 + r30_32);
            ctx.N = (int)r31_33 < 0;
            ctx.Z = r31_33 == 0;
            ctx.C = r31_33 < r13_31;
            ctx.V = (int)((r13_31 ^ r31_33) & (r30_32 ^ r31_33)) < 0;
            ctx.R1 = r31_33;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08000671; Funcs.OpenFileAndGetFileDataPtr(ctx); 
            if (IsUnwinding && !TryResumeAt(0x08000670)) return; // failed to resume
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
            // The first opened file's pointer is stored to 0x0203B038 and is not read again in
            // this routine.
            ctx.R1 = 0x0203B038;
            Write32(ctx.R1, ctx.R0);
            // The same offset R4 now indexes the first table at R13, so both opened entries come
            // from the same slot.
            ctx.R1 = ctx.R13;
            ctx.R0 = ctx.R1 + ctx.R4;
            ctx.R0 = Word(ctx.R0, 0xF00AF00A);
            uint r1_37 = ctx.R5;
            uint r4_38 = 0;
            uint r5_39 = (r1_37 + r4_38);
            ctx.N = (int)r5_39 < 0;
            ctx.Z = r5_39 == 0;
            ctx.C = r5_39 < r1_37;
            ctx.V = (int)((r1_37 ^ r5_39) & (r4_38 ^ r5_39)) < 0;
            ctx.R1 = r5_39;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08000681; Funcs.OpenFileAndGetFileDataPtr(ctx); 
            if (IsUnwinding && !TryResumeAt(0x08000680)) return; // failed to resume
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // The second file pointer is kept in R8 so it survives DecompressATFile and can be
            // passed to CloseFile later.
            ctx.R8 = ctx.R0;
            // DecompressATFile receives R0 = the allocated buffer, R1 = 0 and R2 = the second file
            // pointer.
            uint r1_41 = ctx.R7;
            uint r0_42 = 0;
            uint r11_43 = (r1_41 + r0_42);
            ctx.C = r11_43 < r1_41;
            ctx.V = (int)((r1_41 ^ r11_43) & (r0_42 ^ r11_43)) < 0;
            ctx.R0 = r11_43;
            uint a_46 = 0;
            ctx.N = (int)a_46 < 0;
            ctx.Z = a_46 == 0;
            ctx.R1 = a_46;
            ctx.R2 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800068D; Funcs.DecompressATFile(ctx); 
            if (IsUnwinding && !TryResumeAt(0x0800068C)) return; // failed to resume
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 1, 1, 0, 1);
            // R2 is the row index, starting at 0. R9 = 0x0202B038 + (0xC0 << 5) = 0x0202C838 and
            // R12 = 0x0202B038 + (0x80 << 5) = 0x0202C038 are the two destination bases.
            ctx.R2 = 0;
            ctx.R0 = 0x0202B038;
            ctx.R3 = 0x000000C0;
            ctx.R3 <<= 5;
            ctx.R3 += ctx.R0;
            ctx.R9 = ctx.R3;
            ctx.R4 = 0x00000080;
            ctx.R4 <<= 5;
            ctx.R4 += ctx.R0;
            ctx.R12 = ctx.R4;

            // Outer loop over rows of 64 bytes: for row r, R1 = r*64, so row 1 starts 0x40 bytes
            // into each area. Sources are R7 + r*64 and R7 + 0x800 + r*64; destinations are R12 +
            // r*64 and R9 + r*64. R6 holds r+1 because R2 is reused as a source pointer.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(12, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                ctx.R5 = 0;
                ctx.R1 = ctx.R2 << 6;
                ctx.R6 = ctx.R2 + 1;
                ctx.R0 = ctx.R9;
                ctx.R4 = ctx.R1 + ctx.R0;
                ctx.R2 = ctx.R12;
                ctx.R3 = ctx.R1 + ctx.R2;
                ctx.R2 = 0x00000080;
                ctx.R2 <<= 4;
                ctx.R0 = ctx.R7 + ctx.R2;
                ctx.R2 = ctx.R1 + ctx.R0;
                ctx.R1 += ctx.R7;

                // Each pass copies one halfword from each source to its destination and advances
                // all four pointers by 2.
                while (true) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 0, 1, 3, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                    ctx.R0 = Loads.Halfword(ctx.R1, 0x88108810);
                    Write16(ctx.R3, (ushort)ctx.R0);
                    ctx.R0 = Loads.Halfword(ctx.R2, 0x34023402);
                    Write16(ctx.R4, (ushort)ctx.R0);
                    ctx.R4 += 0x00000002;
                    ctx.R3 += 0x00000002;
                    ctx.R2 += 0x00000002;
                    ctx.R1 += 0x00000002;
                    ctx.R5 += 0x00000001;
                    uint r5_54 = ctx.R5;
                    uint r11_55 = 0x0000001F;
                    uint r12_56 = (r5_54 - r11_55);
                    ctx.N = (int)r12_56 < 0;
                    ctx.Z = r12_56 == 0;
                    ctx.V = (int)((r5_54 ^ r11_55) & (r5_54 ^ r12_56)) < 0;
                    // This is a signed greater-than test on R5 - 31, so the loop exits once R5
                    // reaches 32. For example, R5 = 32 gives 1 with N, Z and V clear; exactly 32
                    // halfwords per row are copied.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R2 = ctx.R6;
                uint r2_59 = ctx.R2;
                uint r11_60 = 0x0000001F;
                uint r12_61 = (r2_59 - r11_60);
                ctx.N = (int)r12_61 < 0;
                ctx.Z = r12_61 == 0;
                ctx.C = r2_59 >= r11_60;
                ctx.V = (int)((r2_59 ^ r11_60) & (r2_59 ^ r12_61)) < 0;
                // The same test on the row counter exits when R2 = 32, so rows 0 to 31 run and
                // each source block of 32 * 64 = 0x800 bytes is read in full.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // ScheduleBgTilemapCopy is called first with R0 = 2, then with R0 = 3.
            uint r0_64 = 0x00000002;
            ctx.N = (int)r0_64 < 0;
            ctx.Z = r0_64 == 0;
            ctx.R0 = r0_64;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080006DB; Funcs.ScheduleBgTilemapCopy(ctx); 
            if (IsUnwinding && !TryResumeAt(0x080006DA)) return; // failed to resume
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint r0_69 = 0x00000003;
            ctx.N = (int)r0_69 < 0;
            ctx.Z = r0_69 == 0;
            ctx.R0 = r0_69;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080006E1; Funcs.ScheduleBgTilemapCopy(ctx); 
            if (IsUnwinding && !TryResumeAt(0x080006E0)) return; // failed to resume
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 0, 2);
            // CpuCopy receives R0 = 0x06008000, R1 = buffer + (0x80 << 5) = buffer + 0x1000, and
            // R2 = 0x4B20; 0x1000 + 0x4B20 equals the 0x5B20 allocated.
            ctx.R0 = 0x06008000;
            ctx.R3 = 0x00000080;
            ctx.R3 <<= 5;
            uint r7_76 = ctx.R7;
            uint r3_77 = ctx.R3;
            uint r1_78 = (r7_76 + r3_77);
            ctx.N = (int)r1_78 < 0;
            ctx.Z = r1_78 == 0;
            ctx.C = r1_78 < r7_76;
            ctx.V = (int)((r7_76 ^ r1_78) & (r3_77 ^ r1_78)) < 0;
            ctx.R1 = r1_78;
            ctx.R2 = 0x00004B20;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080006EF; Funcs.CpuCopy(ctx); 
            if (IsUnwinding && !TryResumeAt(0x080006EE)) return; // failed to resume
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the second file, held in R8, is passed to CloseFile.
            ctx.R0 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080006F5; Funcs.CloseFile(ctx); 
            if (IsUnwinding && !TryResumeAt(0x080006F4)) return; // failed to resume
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // MemoryFree receives the MemoryAlloc pointer from R7; nothing after this reads the
            // buffer.
            uint r1_85 = ctx.R7;
            uint r0_86 = 0;
            uint r11_87 = (r1_85 + r0_86);
            ctx.N = (int)r11_87 < 0;
            ctx.Z = r11_87 == 0;
            ctx.C = r11_87 < r1_85;
            ctx.V = (int)((r1_85 ^ r11_87) & (r0_86 ^ r11_87)) < 0;
            ctx.R0 = r11_87;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080006FB; Funcs.MemoryFree(ctx); 
            if (IsUnwinding && !TryResumeAt(0x080006FA)) return; // failed to resume
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // The epilogue runs in reverse push order: drop the 24 bytes of tables, pop two words
            // through R3 and R4 into R8 and R9, pop R4 to R7, then pop the saved return address
            // into R0.
            ctx.R13 += 0x00000018;
            var r13_91 = ctx.R13;
            var a_92 = r13_91;
            ctx.R3 = Read32(a_92, 0x46A146A1); ctx.R4 = Read32(a_92 + 4, 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(a_92, 2);
            ctx.R13 += 0x00000008;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            var r13_97 = ctx.R13;
            var a_98 = r13_97;
            ctx.R4 = Read32(a_98, 0x47004700); ctx.R5 = Read32(a_98 + 4, 0x47004700); ctx.R6 = Read32(a_98 + 8, 0x47004700); ctx.R7 = Read32(a_98 + 12, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(a_98, 4);
            ctx.R13 += 0x00000010;
            var r13_103 = ctx.R13;
            var a_104 = r13_103;
            ctx.R0 = Read32(a_104, 0x69F869F8);
            ctx.R13 += 0x00000004;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            // Same return check as the frame routine, using this routine's span of 0x08000636 up
            // to 242 bytes on.
            if ((target & ~1u) != ret) {
                if (((target & ~1u) - 0x08000636) < 242) {
                    throw JumpError("LoadTitleScreen", 0x08000706, target);
                }
                IndirectJump(ctx, target);
                return;
            }
        }

        /// <summary>
        /// Leaf routine: loads the word at 0x0203B03C into R0 and branches on R14 without touching
        /// the stack.
        /// </summary>
        public static void GetMainLoopsUnk(RecompContext ctx) {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            ctx.R0 = 0x0203B03C;
            ctx.R0 = Word(ctx.R0, 0);
            // Returns through the live R14; the span checked against is 0x0800072A up to 10 bytes
            // on.
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != ret) {
                if (((target & ~1u) - 0x0800072A) < 10) {
                    throw JumpError("GetMainLoopsUnk", 0x0800072C, target);
                }
                IndirectJump(ctx, target);
                return;
            }
        }
    }
}
