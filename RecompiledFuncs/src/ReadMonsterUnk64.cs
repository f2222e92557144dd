/*
 * Seven routines share one register context: R13 works as a downward-growing stack pointer in
 * emulated memory, and R14 carries the return address. Each routine adds to Scheduler.Cycles and
 * calls HandleEvents once the count reaches Scheduler.NextEvent. Each one ends by comparing its
 * return target with the entry R14, bit 0 cleared, and falls back to IndirectJump when they
 * differ. Two routines read one byte through ReadBytes, one copies file data into a buffer and
 * passes slices of it on, and one fills fixed memory blocks with words. The last three share one
 * contiguous block: four flag bytes at 33739320, an entry count at 33739324 and 12-byte entries
 * from 33739328; the reset clears the count and flags that the other two fill.
 */
using System.Runtime.Intrinsics;
using LibRecomp;
using static LibRecomp.Recomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Reads one byte through ReadBytes into a zeroed stack slot and returns it in R0; R0 on
        /// entry reaches ReadBytes untouched, R1 is the slot address and R2 the count of 1.
        /// </summary>
        public static void ReadMonsterUnk64(RecompContext ctx) {
            // Entry return address with bit 0 cleared; the epilogue compares the popped target
            // against it to choose between a plain C# return and IndirectJump.
            var returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
            var stackPointer = ctx.R13;
            // Pushes the caller's R14 because the call below overwrites R14; it is popped back
            // into R1 at the end.
            Memory.Write32(stackPointer - 4u, ctx.R14);
            ctx.R13 = stackPointer - 4u;
            // Reserves a second 4-byte slot; only its first byte is used as the read destination.
            ctx.R13 = ctx.R13 - 4u;
            ctx.R2 = ctx.R13;
            ctx.R1 = 0u;
            // Clears the destination byte first, so R0 comes back as 0 unless ReadBytes stores
            // into the slot.
            Memory.Write8(ctx.R2, (byte)ctx.R1);
            ctx.R1 = ctx.R13;
            var byteCount = 1u;
            // Flags mirror loading the constant 1, so N and Z both end false.
            ctx.N = (int)byteCount < 0;
            ctx.Z = byteCount == 0;
            ctx.R2 = byteCount;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 134753267 with bit 0 cleared is 134753266, the address TryResumeAt receives below,
            // so the callee's return target lines up with this resume point.
            ctx.R14 = 134753267u;
            Funcs.ReadBytes(ctx);
            // While unwinding, execution continues here only if TryResumeAt accepts this resume
            // address; otherwise the rest of the method is skipped.
            if (IsUnwinding && !TryResumeAt(134753266u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
            ctx.R0 = ctx.R13;
            // The byte read becomes the return value, zero-extended into R0.
            ctx.R0 = Memory.Read8(ctx.R0, 3154295810u);
            // Frees the byte slot before popping the saved R14, keeping pushes and pops balanced.
            ctx.R13 = ctx.R13 + 4u;
            var popAddress = ctx.R13;
            ctx.R1 = Memory.Read32(popAddress, 3036722432u);
            ctx.R13 = popAddress + 4u;
            var target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // Equal targets mean a normal return to the C# caller. A target in
            // 134753250..134753275, which holds this method's resume address 134753266, throws;
            // any other address goes through IndirectJump.
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) >= 134753250u && (target & ~1u) < 134753276u) {
                    throw JumpError("ReadMonsterUnk64", 134753274u, target);
                }
                IndirectJump(ctx, target);
            }
        } // ReadMonsterUnk64

        /// <summary>
        /// Same sequence as ReadMonsterUnk64 with its own addresses: one byte read through
        /// ReadBytes, returned in R0, 0 if nothing was stored.
        /// </summary>
        public static void ReadType(RecompContext ctx) {
            var returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
            var stackPointer = ctx.R13;
            Memory.Write32(stackPointer - 4u, ctx.R14);
            ctx.R13 = stackPointer - 4u;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R2 = ctx.R13;
            ctx.R1 = 0u;
            Memory.Write8(ctx.R2, (byte)ctx.R1);
            ctx.R1 = ctx.R13;
            var byteCount = 1u;
            ctx.N = (int)byteCount < 0;
            ctx.Z = byteCount == 0;
            ctx.R2 = byteCount;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 134753295 masks to 134753294, the resume address checked below.
            ctx.R14 = 134753295u;
            Funcs.ReadBytes(ctx);
            if (IsUnwinding && !TryResumeAt(134753294u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
            ctx.R0 = ctx.R13;
            ctx.R0 = Memory.Read8(ctx.R0, 3154295810u);
            ctx.R13 = ctx.R13 + 4u;
            var popAddress = ctx.R13;
            ctx.R1 = Memory.Read32(popAddress, 3036722432u);
            ctx.R13 = popAddress + 4u;
            var target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != returnAddress) {
                // This range contains the resume address 134753294, so a target inside it throws
                // instead of dispatching.
                if ((target & ~1u) >= 134753278u && (target & ~1u) < 134753304u) {
                    throw JumpError("ReadType", 134753302u, target);
                }
                IndirectJump(ctx, target);
            }
        } // ReadType

        /// <summary>
        /// Opens a file, copies 512 bytes from the pointer in its second word into the buffer at
        /// 33738808, picks a window at offset 0 or 64 of that buffer, and passes sixteen 4-byte
        /// steps of it to SetBGPaletteBufferColorArray before closing the file.
        /// </summary>
        public static void InitFontPalette(RecompContext ctx) {
            var returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 3, 2, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
            var stackPointer = ctx.R13;
            // Pushes R4, R5, R6 and R14 as four consecutive words, lowest register at the lowest
            // address; the pops at the end read them back in the same order.
            var pushAddress = stackPointer - 16u;
            Memory.Write32(pushAddress, ctx.R4);
            Memory.Write32(pushAddress + 4u, ctx.R5);
            Memory.Write32(pushAddress + 8u, ctx.R6);
            Memory.Write32(pushAddress + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddress, 4);
            ctx.R13 = stackPointer - 16u;
            // These two constants are the arguments to OpenFileAndGetFileDataPtr; its R0 result is
            // kept in R6 and handed to CloseFile at the end.
            ctx.R0 = 134973644u;
            ctx.R1 = 137364736u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134256571u;
            Funcs.OpenFileAndGetFileDataPtr(ctx);
            if (IsUnwinding && !TryResumeAt(134256570u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
            ctx.R6 = ctx.R0;
            ctx.R4 = 33738808u;
            // The copy source is the word at offset 4 of the returned structure.
            ctx.R1 = Loads.Word(ctx.R6 + 4u, 9568402u);
            ctx.R2 = 128u;
            // 128 << 2 = 512, passed to CpuCopy in R2, with the buffer in R0 and the source in R1.
            ctx.R2 = ctx.R2 << 2;
            var buffer = ctx.R4;
            var bufferOffset = 0u;
            // Adding 0 copies R4 into R0 while setting flags; no carry or overflow can occur, so C
            // and V end false.
            var bufferSum = buffer + bufferOffset;
            ctx.N = (int)bufferSum < 0;
            ctx.Z = bufferSum == 0;
            ctx.C = bufferSum < buffer;
            ctx.V = (int)((buffer ^ bufferSum) & (bufferOffset ^ bufferSum)) < 0;
            ctx.R0 = bufferSum;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134256587u;
            Funcs.CpuCopy(ctx);
            if (IsUnwinding && !TryResumeAt(134256586u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134256591u;
            // Its R0 result selects the color window below.
            Funcs.sub_80063B0(ctx);
            if (IsUnwinding && !TryResumeAt(134256590u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R5 = ctx.R4;
            ctx.R5 = ctx.R5 + 64u;
            // Only R0 == 1 gives zero and selects the buffer start; any other value, 0 included
            // since it wraps, keeps R5 at buffer + 64. Example: R0 = 1 gives R5 = 33738808, R0 = 2
            // gives 33738872.
            var decremented = ctx.R0 - 1u;
            ctx.Z = decremented == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = ctx.R4;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R4 = 0u;
            // Runs with R4 = 0 through 15: after the increment the loop continues while R4 <= 15
            // signed, so R4 = 16 exits after 16 calls.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
                ctx.R0 = ctx.R4;
                // The first argument is 240 + R4, so the calls receive 240 through 255.
                ctx.R0 = ctx.R0 + 240u;
                var colors = ctx.R5;
                var colorsOffset = 0u;
                var colorsSum = colors + colorsOffset;
                ctx.N = (int)colorsSum < 0;
                ctx.Z = colorsSum == 0;
                ctx.C = colorsSum < colors;
                ctx.V = (int)((colors ^ colorsSum) & (colorsOffset ^ colorsSum)) < 0;
                ctx.R1 = colorsSum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134256613u;
                Funcs.SetBGPaletteBufferColorArray(ctx);
                if (IsUnwinding && !TryResumeAt(134256612u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Each call advances the color pointer by 4 bytes, covering 64 bytes from the
                // chosen start in total.
                ctx.R5 = ctx.R5 + 4u;
                ctx.R4 = ctx.R4 + 1u;
                var index = ctx.R4;
                var limit = 15u;
                var difference = index - limit;
                ctx.N = (int)difference < 0;
                ctx.Z = difference == 0;
                ctx.V = (int)((index ^ limit) & (index ^ difference)) < 0;
                if (!(ctx.Z || (ctx.N != ctx.V))) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R6 still holds the OpenFileAndGetFileDataPtr result and is passed to CloseFile in
            // R0.
            var file = ctx.R6;
            var fileOffset = 0u;
            var fileSum = file + fileOffset;
            ctx.N = (int)fileSum < 0;
            ctx.Z = fileSum == 0;
            ctx.C = fileSum < file;
            ctx.V = (int)((file ^ fileSum) & (fileOffset ^ fileSum)) < 0;
            ctx.R0 = fileSum;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134256627u;
            Funcs.CloseFile(ctx);
            if (IsUnwinding && !TryResumeAt(134256626u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var popAddress = ctx.R13;
            // Restores R4-R6 in push order; the saved R14 is then popped into R0, so on exit R0
            // holds the return target rather than a result.
            ctx.R4 = Memory.Read32(popAddress, 1191200512u);
            ctx.R5 = Memory.Read32(popAddress + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(popAddress + 8u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddress, 3);
            ctx.R13 = popAddress + 12u;
            var returnPopAddress = ctx.R13;
            ctx.R0 = Memory.Read32(returnPopAddress, 2295105740u);
            ctx.R13 = returnPopAddress + 4u;
            var target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != returnAddress) {
                // This range contains every resume address used above, so a target inside it
                // throws.
                if ((target & ~1u) >= 134256562u && (target & ~1u) < 134256644u) {
                    throw JumpError("InitFontPalette", 134256630u, target);
                }
                IndirectJump(ctx, target);
            }
        } // InitFontPalette

        /// <summary>
        /// Fills seven memory blocks with 32-bit stores; each loop writes one word and stops once
        /// the incremented counter exceeds its limit unsigned, so a limit L writes L + 1 words.
        /// </summary>
        public static void ResetVramPalOAM(RecompContext ctx) {
            var returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
            var stackPointer = ctx.R13;
            Memory.Write32(stackPointer - 4u, ctx.R14);
            ctx.R13 = stackPointer - 4u;
            ctx.R1 = 192u;
            // 192 << 19 = 100663296; with limit 5055 the loop writes 5056 zero words, 20224 bytes,
            // ending at 100683520.
            ctx.R1 = ctx.R1 << 19;
            ctx.R0 = 0u;
            ctx.R3 = 5055u;
            ctx.R2 = 0u;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
                var dest = ctx.R1;
                Memory.Write32(dest, ctx.R2);
                ctx.R1 = dest + 4u;
                ctx.R0 = ctx.R0 + 1u;
                var index = ctx.R0;
                var limit = ctx.R3;
                var difference = index - limit;
                ctx.Z = difference == 0;
                ctx.C = index >= limit;
                // C set and Z clear means counter > limit unsigned; counter == limit still takes
                // one more store.
                if (ctx.C && !ctx.Z) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 0, 2);
            // Starts 8448 bytes past where the first fill stopped, so 100683520..100691967 is not
            // written; 1024 words, 4096 bytes, end at 100696064.
            ctx.R1 = 100691968u;
            ctx.R0 = 0u;
            ctx.R3 = 1023u;
            ctx.R2 = 0u;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
                var dest = ctx.R1;
                Memory.Write32(dest, ctx.R2);
                ctx.R1 = dest + 4u;
                ctx.R0 = ctx.R0 + 1u;
                var index = ctx.R0;
                var limit = ctx.R3;
                var difference = index - limit;
                ctx.Z = difference == 0;
                ctx.C = index >= limit;
                if (ctx.C && !ctx.Z) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 0, 2);
            // Begins exactly where the previous fill ended; 8192 words, 32768 bytes, reach
            // 100728832.
            ctx.R1 = 100696064u;
            ctx.R0 = 0u;
            ctx.R3 = 8191u;
            ctx.R2 = 0u;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
                var dest = ctx.R1;
                Memory.Write32(dest, ctx.R2);
                ctx.R1 = dest + 4u;
                ctx.R0 = ctx.R0 + 1u;
                var index = ctx.R0;
                var limit = ctx.R3;
                var difference = index - limit;
                ctx.Z = difference == 0;
                ctx.C = index >= limit;
                if (ctx.C && !ctx.Z) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 0, 2);
            // Again contiguous: 8064 words, 32256 bytes, so fills two to four together clear 69120
            // bytes from 100691968.
            ctx.R1 = 100728832u;
            ctx.R0 = 0u;
            ctx.R3 = 8063u;
            ctx.R2 = 0u;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
                var dest = ctx.R1;
                Memory.Write32(dest, ctx.R2);
                ctx.R1 = dest + 4u;
                ctx.R0 = ctx.R0 + 1u;
                var index = ctx.R0;
                var limit = ctx.R3;
                var difference = index - limit;
                ctx.Z = difference == 0;
                ctx.C = index >= limit;
                if (ctx.C && !ctx.Z) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R1 = 160u;
            // 160 << 19 = 83886080; the fixed limit 119 gives 120 words, 480 bytes.
            ctx.R1 = ctx.R1 << 19;
            ctx.R0 = 0u;
            ctx.R2 = 0u;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
                var dest = ctx.R1;
                Memory.Write32(dest, ctx.R2);
                ctx.R1 = dest + 4u;
                ctx.R0 = ctx.R0 + 1u;
                var index = ctx.R0;
                var limit = 119u;
                var difference = index - limit;
                ctx.Z = difference == 0;
                ctx.C = index >= limit;
                if (ctx.C && !ctx.Z) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            // 83886592 is 83886080 + 512 and gets another 480 bytes, so the last 32 bytes of each
            // 512-byte span from 83886080 are left as they were.
            ctx.R1 = 83886592u;
            ctx.R0 = 0u;
            ctx.R2 = 0u;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
                var dest = ctx.R1;
                Memory.Write32(dest, ctx.R2);
                ctx.R1 = dest + 4u;
                ctx.R0 = ctx.R0 + 1u;
                var index = ctx.R0;
                var limit = 119u;
                var difference = index - limit;
                ctx.Z = difference == 0;
                ctx.C = index >= limit;
                if (ctx.C && !ctx.Z) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 0, 0, 1);
            ctx.R1 = 224u;
            // 224 << 19 = 117440512; 256 words, 1024 bytes, are set to the constant in R2 rather
            // than zero.
            ctx.R1 = ctx.R1 << 19;
            ctx.R0 = 0u;
            ctx.R2 = 10485920u;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
                var dest = ctx.R1;
                Memory.Write32(dest, ctx.R2);
                ctx.R1 = dest + 4u;
                ctx.R0 = ctx.R0 + 1u;
                var index = ctx.R0;
                var limit = 255u;
                var difference = index - limit;
                // N and V are computed here but only C and Z decide the exit.
                ctx.N = (int)difference < 0;
                ctx.Z = difference == 0;
                ctx.C = index >= limit;
                ctx.V = (int)((index ^ limit) & (index ^ difference)) < 0;
                if (ctx.C && !ctx.Z) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var popAddress = ctx.R13;
            // The saved R14 pops into R0 and becomes the jump target.
            ctx.R0 = Memory.Read32(popAddress, 0u);
            ctx.R13 = popAddress + 4u;
            var target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) >= 134256646u && (target & ~1u) < 134256800u) {
                    throw JumpError("ResetVramPalOAM", 134256760u, target);
                }
                IndirectJump(ctx, target);
            }
        } // ResetVramPalOAM

        /// <summary>
        /// Zeros the count at 33739324 and the four flag bytes at 33739320..33739323 that
        /// ScheduleBgTilemapCopy sets; the 12-byte entries themselves are left in place.
        /// </summary>
        public static void ResetScheduledMemCopies(RecompContext ctx) {
            var returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 3, 2, 5, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
            ctx.R0 = 33739324u;
            var zero = 0u;
            ctx.N = (int)zero < 0;
            ctx.Z = zero == 0;
            ctx.R1 = zero;
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R0 = 33739320u;
            // The flag bytes are cleared with four byte stores, one per flag.
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            Memory.Write8(ctx.R0 + 1u, (byte)ctx.R1);
            Memory.Write8(ctx.R0 + 2u, (byte)ctx.R1);
            Memory.Write8(ctx.R0 + 3u, (byte)ctx.R1);
            // Leaf routine with no stack frame, so it returns straight through R14.
            var target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) >= 134256802u && (target & ~1u) < 134256828u) {
                    throw JumpError("ResetScheduledMemCopies", 134256816u, target);
                }
                IndirectJump(ctx, target);
            }
        } // ResetScheduledMemCopies

        /// <summary>
        /// Appends the R0, R1, R2 triple to the table at 33739328 when the count at 33739324 is at
        /// most 7, then stores count + 1; above 7 the triple is dropped and nothing records it.
        /// </summary>
        public static void ScheduleMemCopy(RecompContext ctx) {
            var returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
            var stackPointer = ctx.R13;
            var pushAddress = stackPointer - 20u;
            Memory.Write32(pushAddress, ctx.R4);
            Memory.Write32(pushAddress + 4u, ctx.R5);
            Memory.Write32(pushAddress + 8u, ctx.R6);
            Memory.Write32(pushAddress + 12u, ctx.R7);
            Memory.Write32(pushAddress + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddress, 5);
            ctx.R13 = stackPointer - 20u;
            // Arguments move into R4-R6, which were pushed above and are restored on exit.
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R6 = ctx.R2;
            ctx.R7 = 33739324u;
            ctx.R3 = Loads.Word(ctx.R7, 3691895821u);
            var count = ctx.R3;
            var maxIndex = 7u;
            var difference = count - maxIndex;
            ctx.N = (int)difference < 0;
            ctx.Z = difference == 0;
            ctx.C = count >= maxIndex;
            ctx.V = (int)((count ^ maxIndex) & (count ^ difference)) < 0;
            // Taken when count > 7 signed (Z clear and N equal to V), skipping the store; counts 0
            // to 7 fall through, so the table holds at most eight entries.
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 5, 4, 0, 1);
                ctx.R2 = 33739328u;
                // The offset is (count * 2 + count) * 4 = count * 12. Example: count 2 gives
                // offset 24 and entry 33739352, with fields at +0, +4 and +8, and the count
                // becomes 3.
                ctx.R1 = ctx.R3 << 1;
                ctx.R1 = ctx.R1 + ctx.R3;
                ctx.R1 = ctx.R1 << 2;
                ctx.R0 = ctx.R1 + ctx.R2;
                Memory.Write32(ctx.R0, ctx.R4);
                ctx.R0 = ctx.R2 + 4u;
                ctx.R0 = ctx.R1 + ctx.R0;
                Memory.Write32(ctx.R0, ctx.R5);
                ctx.R2 = ctx.R2 + 8u;
                ctx.R1 = ctx.R1 + ctx.R2;
                Memory.Write32(ctx.R1, ctx.R6);
                var oldCount = ctx.R3;
                var increment = 1u;
                var newCount = oldCount + increment;
                ctx.N = (int)newCount < 0;
                ctx.Z = newCount == 0;
                ctx.C = newCount < oldCount;
                ctx.V = (int)((oldCount ^ newCount) & (increment ^ newCount)) < 0;
                ctx.R0 = newCount;
                // The count is written only after all three fields, so the entry is complete
                // before it is counted.
                Memory.Write32(ctx.R7, ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var popAddress = ctx.R13;
            ctx.R4 = Memory.Read32(popAddress, 1191200512u);
            ctx.R5 = Memory.Read32(popAddress + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(popAddress + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(popAddress + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddress, 4);
            ctx.R13 = popAddress + 16u;
            var returnPopAddress = ctx.R13;
            // R0 receives the saved return address, so callers get no status in R0.
            ctx.R0 = Memory.Read32(returnPopAddress, 0u);
            ctx.R13 = returnPopAddress + 4u;
            var target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) >= 134256830u && (target & ~1u) < 134256888u) {
                    throw JumpError("ScheduleMemCopy", 134256876u, target);
                }
                IndirectJump(ctx, target);
            }
        } // ScheduleMemCopy

        /// <summary>
        /// Sets to 1 the flag byte at 33739320 + R0; for R0 = 2 that is 33739322. R0 is used as a
        /// byte offset as given.
        /// </summary>
        public static void ScheduleBgTilemapCopy(RecompContext ctx) {
            var returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
            ctx.R1 = 33739320u;
            var layer = ctx.R0;
            var flagsBase = ctx.R1;
            var flagAddress = layer + flagsBase;
            // C and V come from the address addition; N and Z are then overwritten by loading 1.
            ctx.C = flagAddress < layer;
            ctx.V = (int)((layer ^ flagAddress) & (flagsBase ^ flagAddress)) < 0;
            ctx.R0 = flagAddress;
            var one = 1u;
            ctx.N = (int)one < 0;
            ctx.Z = one == 0;
            ctx.R1 = one;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            var target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) >= 134256890u && (target & ~1u) < 134256904u) {
                    throw JumpError("ScheduleBgTilemapCopy", 134256896u, target);
                }
                IndirectJump(ctx, target);
            }
        } // ScheduleBgTilemapCopy
    }
}
