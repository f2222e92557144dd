/*
 * Zeroes the word ranges starting at 0x06000000 and 0x05000000, fills a range at 0x07000000 with a
 * fixed word, then opens three data files in turn. The first two files are copied with CpuCopy to
 * 0x06004f00 and 0x06017e00, InitFontPalette runs between the second and third, and the third
 * file's data is fed 16 times to SetBGPaletteBufferColorArray before TransferBGPaletteBuffer. Each
 * block carries out the Thumb instruction in the comment above it on the shared RecompContext
 * registers and flags. Cycles go to Scheduler.Cycles, and events are handled whenever the count
 * reaches Scheduler.NextEvent. Calls take arguments in R0–R2, get a return point in R14, and are
 * followed by an unwind check.
 */
using LibRecomp;
using AGBModern;
using System;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Expects R13 to have 16 bytes of stack below it. The caller's R14 is kept with bit 0
        /// cleared so the popped return address can be checked against it at the end.
        /// </summary>
        public static void InitGraphics(RecompContext ctx) {
            // Function: InitGraphics @ 0x080096e2
            // Stack size: 0x10
            uint __saved_r14 = ctx.R14 & ~1U;
            // Events are only handled at these checkpoints, so there is one at entry and one at
            // the top of every loop iteration.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 5, 3, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // push {r4, r5, r6, lr}
            ctx.R13 = ctx.R13 - 16;
            // Stores R4, R5, R6 and R14 at ascending addresses from the new R13, the layout the
            // pops at the end read back. SequentialSaving then refunds cycles for the burst.
            Write32(ctx.R13, ctx.R4);
            Write32(ctx.R13 + 4, ctx.R5);
            Write32(ctx.R13 + 8, ctx.R6);
            Write32(ctx.R13 + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            // ldr r1, =0x0203b090
            ctx.R1 = 33796240; // Load: 0x0203b090
            // movs r0, #1
            ctx.R0 = 1;
            // strb r0, [r1]
            Write8(ctx.R1, (byte)ctx.R0);
            // ldr r1, =0x06000000
            ctx.R1 = 192; // Load
            // 192 << 19 gives 0x06000000, the start of the first loop.
            ctx.R1 = ctx.R1 << 19;
            // movs r5, #0
            ctx.R5 = 0;
            // ldr r3, =0x00005fff
            ctx.R3 = 24575; // Load: 0x00005fff
            // ldr r0, =0x080b88b0
            ctx.R0 = 134973616; // Load: 0x080b88b0
            // movs r2, #0
            ctx.R2 = 0;
            // Stores a zero word, then counts; it exits when the unsigned count exceeds 0x5fff.
            // That makes 24576 passes and 98304 bytes, ending at 0x06017fff. R0 is not touched
            // here, so the file argument loaded above survives to the first open.
            while (true) {
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // str r2, [r1]
                Write32(ctx.R1, ctx.R2);
                // adds r1, #4
                ctx.R1 = ctx.R1 + 4;
                // adds r5, #1
                ctx.R5 = ctx.R5 + 1;
                // cmp r5, r3
                { uint __temp = ctx.R5 - ctx.R3; ctx.Z = __temp == 0; ctx.C = ctx.R5 >= ctx.R3; }
                // bls
                if (ctx.C && !ctx.Z) {
                    break;
                }
                // Cost of the taken backward branch, charged only when the loop repeats.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // ldr r1, =0x05000000
            ctx.R1 = 160; // Load
            // 160 << 19 gives 0x05000000.
            ctx.R1 = ctx.R1 << 19;
            // movs r5, #0
            ctx.R5 = 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // movs r2, #0
            ctx.R2 = 0;
            // Same pattern with a fixed bound: it exits once the count passes 255, so 256 zero
            // words (1024 bytes) are written.
            while (true) {
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // str r2, [r1]
                Write32(ctx.R1, ctx.R2);
                // adds r1, #4
                ctx.R1 = ctx.R1 + 4;
                // adds r5, #1
                ctx.R5 = ctx.R5 + 1;
                // cmp r5, #0xff
                { uint __temp = ctx.R5 - 255; ctx.Z = __temp == 0; ctx.C = ctx.R5 >= 255; }
                // bls
                if (ctx.C && !ctx.Z) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 0, 0, 1);
            // ldr r1, =0x07000000
            ctx.R1 = 224; // Load
            // 224 << 19 gives 0x07000000.
            ctx.R1 = ctx.R1 << 19;
            // movs r5, #0
            ctx.R5 = 0;
            // ldr r2, =0x00a000a0
            ctx.R2 = 10485920; // Load: 0x00a000a0
            // Writes 256 copies of 0x00a000a0 with the same exit test as the previous loop. R2 is
            // set once before the loop and never changed inside it.
            while (true) {
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // str r2, [r1]
                Write32(ctx.R1, ctx.R2);
                // adds r1, #4
                ctx.R1 = ctx.R1 + 4;
                // adds r5, #1
                ctx.R5 = ctx.R5 + 1;
                // cmp r5, #0xff
                { uint __temp = ctx.R5 - 255; ctx.Z = __temp == 0; ctx.C = ctx.R5 >= 255; }
                // bls
                if (ctx.C && !ctx.Z) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // ldr r4, =0x08300500
            ctx.R4 = 137364736; // Load: 0x08300500
            // adds r1, r4, #0
            ctx.R1 = ctx.R4; ctx.N = (ctx.R1 >> 31) == 1; ctx.Z = ctx.R1 == 0; ctx.C = false; ctx.V = false;
            // R4 holds 0x08300500 as the second argument for all three file opens. The third block
            // overwrites R4, so it has to come last.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl OpenFileAndGetFileDataPtr
            ctx.R14 = 134256421U;
            Funcs.OpenFileAndGetFileDataPtr(ctx);
            // R14 carries the return point with bit 0 set, and the resume check uses the same
            // address with that bit clear. If an unwind cannot resume here, the method returns at
            // once without restoring R4–R6 or R13.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134256420U))
                return;
            // R6 keeps the returned handle for CloseFile. The word at handle+4 points to a count
            // word followed by data, and R1 is moved past the count. R2 = count << 5, so a count
            // of 10 gives 320, and the shift sets C from bit 27, the last bit shifted out.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 1, 2, 1);
            // adds r6, r0, #0
            ctx.R6 = ctx.R0; ctx.V = false;
            // ldr r1, [r6, #4]
            ctx.R1 = Loads.Word(ctx.R6 + 4, 1209878557U);
            // ldr r5, [r1]
            ctx.R5 = Read32(ctx.R1, 23724394U);
            // adds r1, #4
            ctx.R1 = ctx.R1 + 4;
            // ldr r0, =0x06004f00
            ctx.R0 = 100683520; // Load
            // lsls r2, r5, #5
            ctx.R2 = ctx.R5 << 5; ctx.C = (ctx.R5 & 0x08000000U) != 0; ctx.N = (ctx.R2 >> 31) == 1; ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl CpuCopy
            ctx.R14 = 134256435U;
            // Called with R0 = 0x06004f00, R1 = the data after the count word and R2 = the shifted
            // count.
            Funcs.CpuCopy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134256434U))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // adds r0, r6, #0
            ctx.R0 = ctx.R6; ctx.N = (ctx.R0 >> 31) == 1; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl CloseFile
            ctx.R14 = 134256441U;
            // R0 was set from R6, the handle returned by the open above.
            Funcs.CloseFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134256440U))
                return;
            // Second file: the same open, count, copy and close steps, with 0x080b88b8 as first
            // argument and 0x06017e00 as destination.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // ldr r0, =0x080b88b8
            ctx.R0 = 134973624; // Load: 0x080b88b8
            // adds r1, r4, #0
            ctx.R1 = ctx.R4; ctx.N = (ctx.R1 >> 31) == 1; ctx.Z = ctx.R1 == 0; ctx.C = false; ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl OpenFileAndGetFileDataPtr
            ctx.R14 = 134256449U;
            Funcs.OpenFileAndGetFileDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134256448U))
                return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 1, 2, 1);
            // adds r6, r0, #0
            ctx.R6 = ctx.R0; ctx.V = false;
            // ldr r1, [r6, #4]
            ctx.R1 = Loads.Word(ctx.R6 + 4, 1209550872U);
            // ldr r5, [r1]
            ctx.R5 = Read32(ctx.R1, 23724394U);
            // adds r1, #4
            ctx.R1 = ctx.R1 + 4;
            // ldr r0, =0x06017e00
            ctx.R0 = 100761088; // Load
            // lsls r2, r5, #5
            ctx.R2 = ctx.R5 << 5; ctx.C = (ctx.R5 & 0x08000000U) != 0; ctx.N = (ctx.R2 >> 31) == 1; ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl CpuCopy
            ctx.R14 = 134256463U;
            Funcs.CpuCopy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134256462U))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // adds r0, r6, #0
            ctx.R0 = ctx.R6; ctx.N = (ctx.R0 >> 31) == 1; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl CloseFile
            ctx.R14 = 134256469U;
            Funcs.CloseFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134256468U))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl InitFontPalette
            ctx.R14 = 134256473U;
            Funcs.InitFontPalette(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134256472U))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // ldr r0, =0x080b88c0
            ctx.R0 = 134973632; // Load: 0x080b88c0
            // adds r1, r4, #0
            ctx.R1 = ctx.R4; ctx.N = (ctx.R1 >> 31) == 1; ctx.Z = ctx.R1 == 0; ctx.C = false; ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl OpenFileAndGetFileDataPtr
            ctx.R14 = 134256481U;
            Funcs.OpenFileAndGetFileDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134256480U))
                return;
            // For the third file, R4 takes the pointer at handle+4 itself, with no count word
            // skipped, and the loop walks it.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // mov r6, r0
            ctx.R6 = ctx.R0;
            // ldr r4, [r6, #4]
            ctx.R4 = Loads.Word(ctx.R6 + 4, 569909752U);
            // movs r5, #0
            ctx.R5 = 0;
            // Runs for R5 = 0 to 15, passing R0 = R5 + 496 (248 << 1) and R1 = R4, then moves R4
            // on by 4. The last call therefore gets index 511 and pointer data + 60.
            while (true) {
    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // movs r1, #0xf8
                ctx.R1 = 248;
                // lsls r1, #1
                ctx.R1 = ctx.R1 << 1;
                // adds r0, r5, r1
                ctx.R0 = ctx.R5 + ctx.R1;
                // adds r1, r4, #0
                ctx.R1 = ctx.R4; ctx.N = (ctx.R1 >> 31) == 1; ctx.Z = ctx.R1 == 0; ctx.C = false; ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134256499U;
                Funcs.SetBGPaletteBufferColorArray(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134256498U))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // adds r4, #4
                ctx.R4 = ctx.R4 + 4;
                // adds r5, #1
                ctx.R5 = ctx.R5 + 1;
                // cmp r5, #0xf
                { uint __temp = ctx.R5 - 15; ctx.Z = __temp == 0; ctx.N = (__temp >> 31) == 1; ctx.V = (int)((ctx.R5 ^ 15) & (ctx.R5 ^ __temp)) < 0; }
                // ble
                if (!ctx.Z && ctx.N == ctx.V) {
                    // !Z && N == V is signed greater-than, the inverse of the ble that repeats the
                    // loop, so exit happens once R5 reaches 16.
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // adds r0, r6, #0
            ctx.R0 = ctx.R6; ctx.N = (ctx.R0 >> 31) == 1; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl CloseFile
            ctx.R14 = 134256513U;
            // Closes the third handle, still held in R6 across the loop's calls.
            Funcs.CloseFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134256512U))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl TransferBGPaletteBuffer
            ctx.R14 = 134256517U;
            // Runs after all 16 SetBGPaletteBufferColorArray calls.
            Funcs.TransferBGPaletteBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134256516U))
                return;
            // End of function InitGraphics
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // pop {r4, r5, r6}
            uint __pop_addr = ctx.R13;
            // Restores R4–R6 from the slots written at entry, then releases their 12 bytes.
            ctx.R4 = Read32(__pop_addr, 1191200512U);
            ctx.R5 = Read32(__pop_addr + 4, 1191200512U);
            ctx.R6 = Read32(__pop_addr + 8, 1191200512U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__pop_addr, 3);
            ctx.R13 = ctx.R13 + 12;
            // pop {r0}
            ctx.R0 = Read32(ctx.R13, 0);
            ctx.R13 = ctx.R13 + 4;
            // The fourth slot, the R14 saved at entry, is popped into R0, so R0 holds that address
            // rather than a result when the method returns.
            uint __ret_addr = ctx.R0;
            // bx r0
            Scheduler.Cycles += CPUTiming.JumpCycles(__ret_addr, (__ret_addr & 1U) != 0U);
            // Normally the popped address matches the entry R14 and the method just returns. An
            // address inside this function's own 206 bytes from 0x080096e2 raises JumpError, and
            // unsigned subtraction puts lower addresses outside that range. Any other address goes
            // to IndirectJump.
            if ((__ret_addr & ~1U) != __saved_r14) {
                if ((__ret_addr & ~1U) - 134256354U < 206U)
                    throw Recomp.JumpError("InitGraphics", 134256520U, __ret_addr);
                Recomp.IndirectJump(ctx, __ret_addr);
            }
        }
    }
}
