/*
 * Reads or verifies flash sectors by copying a small Thumb routine from ROM onto the stack and
 * calling it there through _call_via_r3; VerifyFlashSector_Core is the byte comparison that the
 * verify paths copy and run. Each entry routine saves its callee-saved registers, reserves stack
 * scratch and forces the low two bits of the halfword at 0x4000204 to 3. When the first word of
 * the structure pointed to by the word at 0x203B020 equals 0x20000, the routine splits the sector
 * number into a bank for SwitchFlashBank and a 4-bit sector within that bank. The sector is then
 * shifted left by the byte at offset 8 of that structure and added to 0x0E000000 to form the flash
 * address handed to the copied code. Cycles accumulate in Scheduler.Cycles, and events are handled
 * once the count reaches Scheduler.NextEvent.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes R0 as the sector number and R1 as a byte offset added to the flash address. R2 and
        /// R3 pass through unchanged as the copied routine's second and third arguments. All four
        /// are parked in R4–R7 so they survive the bank switch and the copy loop.
        /// </summary>
        public static void ReadFlash(RecompContext ctx) {
            // Captured before anything runs so that the final jump can tell a normal return
            // (target equals this value) from a jump elsewhere.
            uint _lr = ctx.R14 & ~1u;
            Scheduler.Cycles +=  6 + CPUTiming.ROMFetch(13, 5, 3, 5, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Pushes R4–R7 and LR as a 20-byte block below SP, lowest register at the lowest
                // address, then lowers SP. SequentialSaving refunds cycles because the five stores
                // form one burst.
                uint _b = ctx.R13; uint _ea = _b - 20; Memory.Write32(_ea, ctx.R4); Memory.Write32(_ea + 4, ctx.R5); Memory.Write32(_ea + 8, ctx.R6); Memory.Write32(_ea + 12, ctx.R7); Memory.Write32(_ea + 16, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(_ea, 5); ctx.R13 = _b - 20;
            }
            // The 128 bytes of scratch receive the 36-byte routine copied below and are released
            // before the registers are popped.
            ctx.R13 = ctx.R13 - 128u;

            ctx.R5 = ctx.R1;
            ctx.R6 = ctx.R2;
            ctx.R7 = ctx.R3;
            // R3 keeps the sector in its upper halfword for the bank math, and R4 receives the
            // sector truncated to 16 bits: 0x10013 becomes 0x13.
            ctx.R3 = ctx.R0 << 16;
            ctx.R4 = ctx.R3 >> 16;
            ctx.R2 = 0x4000204u;
            // Read-modify-write that keeps bits 2–15 and sets bits 0–1 to 3.
            ctx.R0 = Loads.Halfword(ctx.R2, 0x40084008u);
            ctx.R1 = 0xfffcu;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R1 = 0x3u;
            ctx.R0 = ctx.R0 | ctx.R1;
            Memory.Write16(ctx.R2, (ushort)(ctx.R0));
            ctx.R0 = 0x203B020u;
            ctx.R0 = Loads.Word(ctx.R0, 0x20802080u);
            ctx.R1 = Loads.Word(ctx.R0, 0x2800280u);
            ctx.R0 = 0x80u;
            ctx.R0 = ctx.R0 << 10;
            {
                // Only Z is read by the branch; V is computed but never consumed.
                uint _g0 = ctx.R1; uint _g1 = ctx.R0; uint _gd = _g0 - _g1; ctx.Z = _gd == 0; ctx.V = ((int)((_g0 ^ _g1) & (_g0 ^ _gd)) < 0);
            }
            if (!ctx.Z) {
                Scheduler.Cycles +=  0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles +=  0 + CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // The bank is bits 4–11 of the sector. For sector 0x13, R3 is 0x00130000, and
                // shifting right by 20 gives 1. The shift left by 24 and right by 24 keeps only
                // the low byte, so SwitchFlashBank receives 1.
                ctx.R0 = ctx.R3 >> 20;
                ctx.R0 = ctx.R0 << 24;
                {
                    uint _s = ctx.R0 >> 24; ctx.N = ((int)_s < 0); ctx.Z = (_s == 0); ctx.C = ((ctx.R0 & 0x800000u) != 0); ctx.R0 = _s;
                }
                Scheduler.Cycles +=  0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address carries bit 0. If the callee left an unwind in progress,
                // TryResumeAt decides whether execution continues here, and a false result leaves
                // at once.
                ctx.R14 = 0x80B06E1u;
                SwitchFlashBank(ctx);
                if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x80B06E0u)) return;
                Scheduler.Cycles +=  0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0xfu;
                // After the switch only the sector within the bank matters: 0x13 & 0xF gives 3.
                ctx.R4 = ctx.R4 & ctx.R0;
            }
            Scheduler.Cycles +=  3 + CPUTiming.ROMFetch(7, 3, 2, 1, 2);
            // Clearing bit 0 turns the Thumb-tagged value into the halfword-aligned source
            // 0x80B0688.
            ctx.R3 = 0x80B0689u;
            ctx.R0 = 0x1u;
            ctx.R3 = ctx.R3 & ~ctx.R0;
            ctx.R2 = ctx.R13;
            // The difference 134940333 − 134940297 is 36 bytes. Shifting left by 15 places half of
            // that in the upper halfword, so R1 starts at 18 halfwords.
            ctx.R0 = 134940333u;
            ctx.R1 = 134940297u;
            ctx.R0 = ctx.R0 - ctx.R1;
            ctx.R0 = ctx.R0 << 15;
            Scheduler.Cycles +=  0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Entering at the test means a zero count copies nothing.
            goto CopyLoopTest;
        CopyLoop:
            Scheduler.Cycles +=  1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = Loads.Halfword(ctx.R3, 0x33023302u);
            Memory.Write16(ctx.R2, (ushort)(ctx.R0));
            ctx.R3 = ctx.R3 + 2u;
            ctx.R2 = ctx.R2 + 2u;
            // Decrementing and then shifting left by 16 and right by 16 keeps the counter to 16
            // bits: 18, 17, …, 1, then 0 exits.
            ctx.R0 = ctx.R1 - 1u;
            ctx.R0 = ctx.R0 << 16;
        CopyLoopTest:
            Scheduler.Cycles +=  0 + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R1 = ctx.R0 >> 16;
            {
                uint _s = ctx.R1; ctx.Z = (_s == 0);
            }
            if (!ctx.Z) {
                Scheduler.Cycles +=  0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto CopyLoop;
            }
            Scheduler.Cycles +=  4 + CPUTiming.ROMFetch(11, 1, 1, 3, 1);
            ctx.R3 = ctx.R13;
            {
                // Setting bit 0 makes the call enter the stack copy in Thumb state; the carry
                // result is not read.
                uint _a = ctx.R3; uint _b = 1u; uint _r = unchecked(_a + _b); ctx.C = (_r < _a); ctx.R3 = _r;
            }
            ctx.R0 = 0x203B020u;
            ctx.R0 = Loads.Word(ctx.R0, 0x40844084u);
            // The shift amount is the byte at offset 8 of the structure, and LSL uses only its low
            // 8 bits.
            ctx.R0 = Memory.Read8(ctx.R0 + 8, 0x1C201C20u);
            ctx.R4 = Shifter.LSL(ctx.R4, ctx.R0 & 255);
            ctx.R0 = ctx.R4;
            ctx.R2 = 0xe0u;
            ctx.R2 = ctx.R2 << 20;
            // The flash address is (sector << shift) + offset + 0x0E000000. For example, sector 3,
            // shift 12 and offset 0x10 give 0x0E003010.
            ctx.R1 = ctx.R5 + ctx.R2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = ctx.R6;
            {
                // Moves the saved R3 into R2 with flags set, making it the copied routine's third
                // argument.
                uint _a = ctx.R7; uint _b = 0u; uint _r = unchecked(_a + _b); ctx.N = ((int)_r < 0); ctx.Z = (_r == 0); ctx.C = (_r < _a); ctx.V = ((int)((_a ^ _r) & (_b ^ _r)) < 0); ctx.R2 = _r;
            }
            Scheduler.Cycles +=  0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80B073Du;
            _call_via_r3(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x80B073Cu)) return;
            Scheduler.Cycles +=  2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The scratch must be released first because the pops read from the current SP.
            ctx.R13 = ctx.R13 + 128u;
            {
                uint _ea = ctx.R13; ctx.R4 = Memory.Read32(_ea, 0x47004700u); ctx.R5 = Memory.Read32(_ea + 4, 0x47004700u); ctx.R6 = Memory.Read32(_ea + 8, 0x47004700u); ctx.R7 = Memory.Read32(_ea + 12, 0x47004700u); Scheduler.Cycles -= CPUTiming.SequentialSaving(_ea, 4); ctx.R13 = _ea + 16;
            }
            {
                // The return address is popped into R0, so after this routine returns R0 holds
                // that address, not a value from the copied routine.
                uint _ea = ctx.R13; ctx.R0 = Memory.Read32(_ea, 0xB020B020u); ctx.R13 = _ea + 4;
            }
            {
                // A target equal to _lr returns normally. A target inside the range the check
                // covers throws JumpError, and any other target is dispatched by IndirectJump.
                uint _ta = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(_ta, (_ta & 1u) != 0); if (((_ta & ~1u) != _lr)) { if (((_ta & ~1u) - 134940334u < 154u)) throw Recomp.JumpError(nameof(ReadFlash), 0x80B0742u, _ta); Recomp.IndirectJump(ctx, _ta); }
            }
        }

        /// <summary>
        /// Compares R2 bytes at R0 against R1. It returns 0 in R0 when all bytes match or the count
        /// is zero, and otherwise the address in the R1 buffer of the first differing byte. It runs
        /// as a RAM copy, hence CopiedToRAMFetch timing and CopyOffset in the jump check.
        /// </summary>
        public static void VerifyFlashSector_Core(RecompContext ctx) {
            uint _lr = ctx.R14 & ~1u;
            Scheduler.Cycles +=  0 + CPUTiming.CopiedToRAMFetch(6, 6);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint _b = ctx.R13; uint _ea = _b - 12; Memory.Write32(_ea, ctx.R4); Memory.Write32(_ea + 4, ctx.R5); Memory.Write32(_ea + 8, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(_ea, 3); ctx.R13 = _b - 12;
            }
            ctx.R5 = ctx.R0;
            ctx.R3 = ctx.R1;
            // R4 counts remaining iterations down to −1. It is computed before the zero test, so a
            // zero count wraps R4, but that path skips the loop.
            ctx.R4 = ctx.R2 - 1u;
            {
                uint _g0 = ctx.R2; uint _g1 = 0u; uint _gd = _g0 - _g1; ctx.Z = _gd == 0; ctx.C = _g0 >= _g1; ctx.V = ((int)((_g0 ^ _g1) & (_g0 ^ _gd)) < 0);
            }
            if (ctx.Z) {
                Scheduler.Cycles +=  0 + CPUTiming.CopiedToRAMFetch(2, 2);
            }
            else {
                Scheduler.Cycles +=  0 + CPUTiming.CopiedToRAMFetch(2, 2);
                ctx.R2 = 0x1u;
                // 0 − 1 gives the 0xFFFFFFFF sentinel that ends the loop.
                ctx.R2 = 0u - ctx.R2;
            CompareLoop:
                Scheduler.Cycles +=  2 + CPUTiming.CopiedToRAMFetch(6, 6);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R1 = Memory.Read8(ctx.R3, Recomp.IsCopyInEWRAM ? 0x35013501u : 0x78283501u);
                ctx.R0 = Memory.Read8(ctx.R5, Recomp.IsCopyInEWRAM ? 0x33013301u : 0x33013501u);
                ctx.R5 = ctx.R5 + 1u;
                ctx.R3 = ctx.R3 + 1u;
                {
                    uint _g0 = ctx.R1; uint _g1 = ctx.R0; uint _gd = _g0 - _g1; ctx.Z = _gd == 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles +=  0 + CPUTiming.CopiedToRAMFetch(2, 2);
                }
                else {
                    Scheduler.Cycles +=  0 + CPUTiming.CopiedToRAMFetch(2, 2);
                    {
                        // Both pointers were already advanced, so R3 − 1 addresses the mismatch.
                        // If R1 started at 0x0E001000 and the third byte differs, R3 is 0x0E001003
                        // and R0 becomes 0x0E001002.
                        uint _a = ctx.R3; uint _b = 1u; uint _r = unchecked(_a - _b); ctx.N = ((int)_r < 0); ctx.Z = (_r == 0); ctx.C = (_a >= _b); ctx.V = ((int)((_a ^ _b) & (_a ^ _r)) < 0); ctx.R0 = _r;
                    }
                    Scheduler.Cycles +=  0 + CPUTiming.CopiedToRAMFetch(2, 2);
                    goto Epilogue;
                }
                Scheduler.Cycles +=  0 + CPUTiming.CopiedToRAMFetch(3, 3);
                // With a count of 3, R4 steps 2, 1, 0, −1, so exactly three bytes are compared.
                ctx.R4 = ctx.R4 - 1u;
                {
                    uint _g0 = ctx.R4; uint _g1 = ctx.R2; uint _gd = _g0 - _g1; ctx.Z = _gd == 0; ctx.C = _g0 >= _g1; ctx.V = ((int)((_g0 ^ _g1) & (_g0 ^ _gd)) < 0);
                }
                if (!ctx.Z) {
                    Scheduler.Cycles +=  0 + CPUTiming.CopiedToRAMFetch(2, 2);
                    goto CompareLoop;
                }
            }
            Scheduler.Cycles +=  0 + CPUTiming.CopiedToRAMFetch(1, 1);
            {
                // Every byte matched, so the result is 0.
                uint _s = 0u; ctx.N = ((int)_s < 0); ctx.Z = (_s == 0); ctx.R0 = _s;
            }
        Epilogue:
            Scheduler.Cycles +=  2 + CPUTiming.CopiedToRAMFetch(3, 3);
            {
                uint _ea = ctx.R13; ctx.R4 = Memory.Read32(_ea, Recomp.IsCopyInEWRAM ? 0x47084708u : 0xBC024708u); ctx.R5 = Memory.Read32(_ea + 4, Recomp.IsCopyInEWRAM ? 0x47084708u : 0xBC024708u); Scheduler.Cycles -= CPUTiming.SequentialSaving(_ea, 2); ctx.R13 = _ea + 8;
            }
            {
                // The return address goes into R1 so that the result in R0 survives the return.
                uint _ea = ctx.R13; ctx.R1 = Memory.Read32(_ea, Recomp.IsCopyInEWRAM ? 0u : 18184u); ctx.R13 = _ea + 4;
            }
            {
                // The range is shifted by Recomp.CopyOffset because this code executes from its
                // copied location.
                uint _ta = ctx.R1; Scheduler.Cycles += CPUTiming.JumpCycles(_ta, (_ta & 1u) != 0); if (((_ta & ~1u) != _lr)) { if (((_ta & ~1u) - Recomp.CopyOffset - 0x80B074Au < 44u)) throw Recomp.JumpError(nameof(VerifyFlashSector_Core), 0x80B0774u, _ta); Recomp.IndirectJump(ctx, _ta); }
            }
        }

        /// <summary>
        /// Takes R0 as the sector and R1 as a buffer. It compares the whole sector, using the
        /// halfword size at offset 4 of the structure, and returns the copied routine's result in
        /// R0.
        /// </summary>
        public static void VerifyFlashSector(RecompContext ctx) {
            uint _lr = ctx.R14 & ~1u;
            Scheduler.Cycles +=  6 + CPUTiming.ROMFetch(11, 5, 3, 5, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint _b = ctx.R13; uint _ea = _b - 12; Memory.Write32(_ea, ctx.R4); Memory.Write32(_ea + 4, ctx.R5); Memory.Write32(_ea + 8, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(_ea, 3); ctx.R13 = _b - 12;
            }
            // The 256-byte scratch holds the 48-byte routine copied below.
            ctx.R13 = ctx.R13 - 256u;

            ctx.R5 = ctx.R1;
            ctx.R3 = ctx.R0 << 16;
            ctx.R4 = ctx.R3 >> 16;
            ctx.R2 = 0x4000204u;
            ctx.R0 = Loads.Halfword(ctx.R2, 0x40084008u);
            ctx.R1 = 0xfffcu;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R1 = 0x3u;
            ctx.R0 = ctx.R0 | ctx.R1;
            Memory.Write16(ctx.R2, (ushort)(ctx.R0));
            ctx.R0 = 0x203B020u;
            ctx.R0 = Loads.Word(ctx.R0, 0x20802080u);
            ctx.R1 = Loads.Word(ctx.R0, 0x2800280u);
            ctx.R0 = 0x80u;
            ctx.R0 = ctx.R0 << 10;
            {
                uint _g0 = ctx.R1; uint _g1 = ctx.R0; uint _gd = _g0 - _g1; ctx.Z = _gd == 0; ctx.V = ((int)((_g0 ^ _g1) & (_g0 ^ _gd)) < 0);
            }
            if (!ctx.Z) {
                Scheduler.Cycles +=  0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles +=  0 + CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R3 >> 20;
                ctx.R0 = ctx.R0 << 24;
                {
                    uint _s = ctx.R0 >> 24; ctx.N = ((int)_s < 0); ctx.Z = (_s == 0); ctx.C = ((ctx.R0 & 0x800000u) != 0); ctx.R0 = _s;
                }
                Scheduler.Cycles +=  0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80B07A9u;
                SwitchFlashBank(ctx);
                if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x80B07A8u)) return;
                Scheduler.Cycles +=  0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0xfu;
                ctx.R4 = ctx.R4 & ctx.R0;
            }
            Scheduler.Cycles +=  3 + CPUTiming.ROMFetch(7, 3, 2, 1, 2);
            // Source 0x80B0748. The length 134940537 − 134940489 is 48 bytes, which is 24
            // halfwords after the shift by 15 and the shift by 16 at the test.
            ctx.R3 = 0x80B0749u;
            ctx.R0 = 0x1u;
            ctx.R3 = ctx.R3 & ~ctx.R0;
            ctx.R2 = ctx.R13;
            ctx.R0 = 134940537u;
            ctx.R1 = 134940489u;
            ctx.R0 = ctx.R0 - ctx.R1;
            ctx.R0 = ctx.R0 << 15;
            Scheduler.Cycles +=  0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto CopyLoopTest;
        CopyLoop:
            Scheduler.Cycles +=  1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = Loads.Halfword(ctx.R3, 0x33023302u);
            Memory.Write16(ctx.R2, (ushort)(ctx.R0));
            ctx.R3 = ctx.R3 + 2u;
            ctx.R2 = ctx.R2 + 2u;
            ctx.R0 = ctx.R1 - 1u;
            ctx.R0 = ctx.R0 << 16;
        CopyLoopTest:
            Scheduler.Cycles +=  0 + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R1 = ctx.R0 >> 16;
            {
                uint _s = ctx.R1; ctx.Z = (_s == 0);
            }
            if (!ctx.Z) {
                Scheduler.Cycles +=  0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto CopyLoop;
            }
            Scheduler.Cycles +=  5 + CPUTiming.ROMFetch(8, 1, 2, 3, 2);
            ctx.R3 = ctx.R13;
            {
                uint _a = ctx.R3; uint _b = 1u; uint _r = unchecked(_a + _b); ctx.C = (_r < _a); ctx.R3 = _r;
            }
            ctx.R0 = 0x203B020u;
            ctx.R0 = Loads.Word(ctx.R0, 0x408C408Cu);
            ctx.R1 = Memory.Read8(ctx.R0 + 8, 0x1C211C21u);
            ctx.R4 = Shifter.LSL(ctx.R4, ctx.R1 & 255);
            ctx.R1 = ctx.R4;
            ctx.R2 = 0xe0u;
            ctx.R2 = ctx.R2 << 20;
            ctx.R1 = ctx.R1 + ctx.R2;
            // The byte count is the halfword at offset 4 of the structure.
            ctx.R2 = Loads.Halfword(ctx.R0 + 4, 0xF000F000u);
            {
                // The buffer becomes the first pointer and the flash address the second, so a
                // mismatch result is a flash address.
                uint _a = ctx.R5; uint _b = 0u; uint _r = unchecked(_a + _b); ctx.N = ((int)_r < 0); ctx.Z = (_r == 0); ctx.C = (_r < _a); ctx.V = ((int)((_a ^ _r) & (_b ^ _r)) < 0); ctx.R0 = _r;
            }
            Scheduler.Cycles +=  0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80B0803u;
            _call_via_r3(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x80B0802u)) return;
            Scheduler.Cycles +=  2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 256u;
            {
                uint _ea = ctx.R13; ctx.R4 = Memory.Read32(_ea, 0x47084708u); ctx.R5 = Memory.Read32(_ea + 4, 0x47084708u); Scheduler.Cycles -= CPUTiming.SequentialSaving(_ea, 2); ctx.R13 = _ea + 8;
            }
            {
                // Popping into R1 leaves the copied routine's result in R0 for the caller.
                uint _ea = ctx.R13; ctx.R1 = Memory.Read32(_ea, 0u); ctx.R13 = _ea + 4;
            }
            {
                uint _ta = ctx.R1; Scheduler.Cycles += CPUTiming.JumpCycles(_ta, (_ta & 1u) != 0); if (((_ta & ~1u) != _lr)) { if (((_ta & ~1u) - 134940538u < 150u)) throw Recomp.JumpError(nameof(VerifyFlashSector), 0x80B0808u, _ta); Recomp.IndirectJump(ctx, _ta); }
            }
        }

        /// <summary>
        /// Like VerifyFlashSector, but R2 supplies the byte count, so only that many bytes from the
        /// start of the sector are compared.
        /// </summary>
        public static void VerifyFlashSectorNBytes(RecompContext ctx) {
            uint _lr = ctx.R14 & ~1u;
            Scheduler.Cycles +=  3 + CPUTiming.ROMFetch(8, 2, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint _b = ctx.R13; uint _ea = _b - 16; Memory.Write32(_ea, ctx.R4); Memory.Write32(_ea + 4, ctx.R5); Memory.Write32(_ea + 8, ctx.R6); Memory.Write32(_ea + 12, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(_ea, 4); ctx.R13 = _b - 16;
            }
            ctx.R13 = ctx.R13 - 256u;

            ctx.R5 = ctx.R1;
            ctx.R6 = ctx.R2;
            ctx.R2 = ctx.R0 << 16;
            // Unlike the other two routines, the bank check here runs before the 0x4000204 update.
            ctx.R4 = ctx.R2 >> 16;
            ctx.R0 = 0x203B020u;
            ctx.R0 = Loads.Word(ctx.R0, 0x20802080u);
            ctx.R1 = Loads.Word(ctx.R0, 0x2800280u);
            ctx.R0 = 0x80u;
            ctx.R0 = ctx.R0 << 10;
            {
                uint _g0 = ctx.R1; uint _g1 = ctx.R0; uint _gd = _g0 - _g1; ctx.Z = _gd == 0; ctx.V = ((int)((_g0 ^ _g1) & (_g0 ^ _gd)) < 0);
            }
            if (!ctx.Z) {
                Scheduler.Cycles +=  0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles +=  0 + CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R2 >> 20;
                ctx.R0 = ctx.R0 << 24;
                {
                    uint _s = ctx.R0 >> 24; ctx.N = ((int)_s < 0); ctx.Z = (_s == 0); ctx.C = ((ctx.R0 & 0x800000u) != 0); ctx.R0 = _s;
                }
                Scheduler.Cycles +=  0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80B0835u;
                SwitchFlashBank(ctx);
                if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x80B0834u)) return;
                Scheduler.Cycles +=  0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0xfu;
                ctx.R4 = ctx.R4 & ctx.R0;
            }
            Scheduler.Cycles +=  6 + CPUTiming.ROMFetch(11, 6, 3, 4, 2);
            // The same read-modify-write as in the other routines, performed after any bank
            // switch: bits 0–1 are set to 3.
            ctx.R2 = 0x4000204u;
            ctx.R0 = Loads.Halfword(ctx.R2, 0x40084008u);
            ctx.R1 = 0xfffcu;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R1 = 0x3u;
            ctx.R0 = ctx.R0 | ctx.R1;
            Memory.Write16(ctx.R2, (ushort)(ctx.R0));
            ctx.R3 = 0x80B0749u;
            ctx.R0 = 0x1u;
            ctx.R3 = ctx.R3 & ~ctx.R0;
            ctx.R2 = ctx.R13;
            ctx.R0 = 134940537u;
            ctx.R1 = 134940489u;
            ctx.R0 = ctx.R0 - ctx.R1;
            ctx.R0 = ctx.R0 << 15;
            Scheduler.Cycles +=  0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto CopyLoopTest;
        CopyLoop:
            Scheduler.Cycles +=  1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = Loads.Halfword(ctx.R3, 0x33023302u);
            Memory.Write16(ctx.R2, (ushort)(ctx.R0));
            ctx.R3 = ctx.R3 + 2u;
            ctx.R2 = ctx.R2 + 2u;
            ctx.R0 = ctx.R1 - 1u;
            ctx.R0 = ctx.R0 << 16;
        CopyLoopTest:
            Scheduler.Cycles +=  0 + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R1 = ctx.R0 >> 16;
            {
                uint _s = ctx.R1; ctx.Z = (_s == 0);
            }
            if (!ctx.Z) {
                Scheduler.Cycles +=  0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto CopyLoop;
            }
            Scheduler.Cycles +=  4 + CPUTiming.ROMFetch(10, 1, 1, 3, 1);
            ctx.R3 = ctx.R13;
            {
                uint _a = ctx.R3; uint _b = 1u; uint _r = unchecked(_a + _b); ctx.C = (_r < _a); ctx.R3 = _r;
            }
            ctx.R0 = 0x203B020u;
            ctx.R0 = Loads.Word(ctx.R0, 0x408C408Cu);
            ctx.R1 = Memory.Read8(ctx.R0 + 8, 0x1C211C21u);
            ctx.R4 = Shifter.LSL(ctx.R4, ctx.R1 & 255);
            ctx.R1 = ctx.R4;
            ctx.R0 = 0xe0u;
            ctx.R0 = ctx.R0 << 20;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R0 = ctx.R5;
            {
                // The caller's count goes to R2 unchanged with flags set. A zero count makes the
                // copied routine return 0 without reading.
                uint _a = ctx.R6; uint _b = 0u; uint _r = unchecked(_a + _b); ctx.N = ((int)_r < 0); ctx.Z = (_r == 0); ctx.C = (_r < _a); ctx.V = ((int)((_a ^ _r) & (_b ^ _r)) < 0); ctx.R2 = _r;
            }
            Scheduler.Cycles +=  0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80B089Bu;
            _call_via_r3(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x80B089Au)) return;
            Scheduler.Cycles +=  2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 256u;
            {
                // Restores the three saved registers and refunds cycles for the burst, leaving the
                // return address next on the stack.
                uint _ea = ctx.R13; ctx.R4 = Memory.Read32(_ea, 0x47084708u); ctx.R5 = Memory.Read32(_ea + 4, 0x47084708u); ctx.R6 = Memory.Read32(_ea + 8, 0x47084708u); Scheduler.Cycles -= CPUTiming.SequentialSaving(_ea, 3); ctx.R13 = _ea + 12;
            }
            {
                uint _ea = ctx.R13; ctx.R1 = Memory.Read32(_ea, 0u); ctx.R13 = _ea + 4;
            }
            {
                uint _ta = ctx.R1; Scheduler.Cycles += CPUTiming.JumpCycles(_ta, (_ta & 1u) != 0); if (((_ta & ~1u) != _lr)) { if (((_ta & ~1u) - 134940690u < 150u)) throw Recomp.JumpError(nameof(VerifyFlashSectorNBytes), 0x80B08A0u, _ta); Recomp.IndirectJump(ctx, _ta); }
            }
        }
    }
}
