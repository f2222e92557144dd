/*
 * Keeps a table of 32-bit entries located 0x17b44 bytes past the pointer stored at 0x203b418,
 * indexed by a sign-extended 16-bit number. All work runs on an emulated register context: R0–R2
 * carry arguments and results, R13 is the stack pointer and R14 the link value. GetSpriteData
 * reads an entry. EnsureSpriteLoaded fills an empty entry by formatting a name into a stack buffer
 * with sprintf and storing what OpenFileAndGetFileDataPtr returns. LoadPokemonSprite routes an
 * index either to EnsureDeoxysLoaded, which loads the index held in a halfword field, or to
 * EnsureSpriteLoaded, followed for 0x178–0x17B by EnsureCastformLoaded. CloseAllSpriteFiles passes
 * every nonzero entry from 0 to 0x1A7 to CloseFile and zeroes it, and each method charges its
 * costs to Cycles, servicing events once Cycles reaches NextEvent.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Returns in R0 the table entry for the 16-bit index in R0 without checking whether it is
        /// zero; it overwrites R1 and R2 and never touches the stack.
        /// </summary>
        public static void GetSpriteData(RecompContext ctx) {
            // Entry link value with the low bit cleared; the epilogue performs an indirect jump
            // only when the final return target differs from it.
            uint a = ctx.R14 & ~1u;
            Cycles += 0 + 4 + CPUTiming.ROMFetch(4, 2, 3, 1, 3);
            // Pending scheduler events run before any register work once the cycle budget charged
            // for this block reaches NextEvent.
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            ctx.R0 = ctx.R0 << 16;
            ctx.R1 = 0x203b418;
            ctx.R1 = Word(ctx.R1, 0x4a034a03);
            // Shifting left 16 then arithmetic right 14 sign-extends the low halfword and
            // multiplies it by 4 in one step: 5 gives 20, and 0xFFFF gives 0xFFFFFFFC, that is -4,
            // so negative indices address words before the table.
            ctx.R0 = (uint)((int)ctx.R0 >> 14);
            ctx.R2 = 0x17b44;
            // R1 becomes the table base, the loaded pointer plus 0x17b44; the following add of the
            // scaled index also sets N, Z, C and V from the sum.
            ctx.R1 = ctx.R1 + ctx.R2;
            { uint _a = ctx.R1, _b = ctx.R0, _r = _a + _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R1 = _r; }
            // R0 receives the word at base + index*4.
            ctx.R0 = Word(ctx.R1, 0);
            Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0);
            if ((ctx.R14 & ~1u) != a) {
                // The unsigned difference below 26 tests the range 0x80687D2–0x80687EB in one
                // compare; such a target throws JumpError, any other continues through
                // IndirectJump.
                if (((ctx.R14 & ~1u) - 0x80687D2) < 26) { throw Recomp.JumpError(nameof(GetSpriteData), 0x80687E0, ctx.R14); }
                Recomp.IndirectJump(ctx, ctx.R14);
            }
        }
        /// <summary>
        /// Makes sure the entry for the 16-bit index in R0 is nonzero, opening its file on first
        /// use; on exit R0 holds the popped return address, not the entry, so callers must reload
        /// R0 before each use.
        /// </summary>
        public static void EnsureSpriteLoaded(RecompContext ctx) {
            uint a = ctx.R14 & ~1u;
            Cycles += 0 + 4 + CPUTiming.ROMFetch(6, 3, 4, 1, 3);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            // Pushes R4, R5 and the link value as three consecutive words, lowest address first.
            uint _a0 = ctx.R13 - 12;
            Write32(_a0, ctx.R4);
            Write32(_a0 + 4, ctx.R5);
            Write32(_a0 + 8, ctx.R14);
            // The sequential-access discount from SequentialSaving is subtracted after the three
            // writes.
            Cycles -= CPUTiming.SequentialSaving(_a0, 3);
            ctx.R13 = _a0;
            // A further 12 bytes are reserved; R13 now points at the name buffer handed to sprintf
            // and OpenFileAndGetFileDataPtr.
            ctx.R13 = ctx.R13 - 12;
            ctx.R0 = ctx.R0 << 16;
            // R2 keeps the sign-extended index for sprintf, while R4 keeps index*4 so the slot
            // address can be rebuilt after both calls.
            ctx.R2 = (uint)((int)ctx.R0 >> 16);
            ctx.R5 = 0x203b418;
            ctx.R0 = Word(ctx.R5, 0x490c490c);
            ctx.R4 = ctx.R2 << 2;
            ctx.R1 = 0x17b44;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 + ctx.R4;
            // R0 gets the current entry; only a zero entry takes the else branch and is filled,
            // any other value is left as is.
            ctx.R0 = Word(ctx.R0, 0xd10cd10c);
            { uint _a = ctx.R0, _b = 0u, _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _a >= _b; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                // sprintf arguments: R0 is the 12-byte stack buffer, R1 the format at 0x8106ea0,
                // and R2 still holds the index computed above.
                ctx.R1 = 0x8106ea0;
                ctx.R0 = ctx.R13;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Odd link value; after the call an unwinding context continues here only if
                // TryResumeAt accepts the address with the low bit cleared, otherwise this method
                // returns at once.
                ctx.R14 = 0x806880F;
                Funcs.sprintf(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806880E)) { return; }
                Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                ctx.R1 = 0x8510000;
                ctx.R0 = ctx.R13;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8068817;
                // R0 points at the formatted buffer again and R1 = 0x8510000; the value returned
                // in R0 is what gets stored into the slot.
                Funcs.OpenFileAndGetFileDataPtr(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8068816)) { return; }
                Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 1, 1);
                // The base is reloaded from 0x203b418 instead of reused because R1 and R2 were
                // overwritten by the calls; the slot is base + 0x17b44 + R4.
                ctx.R1 = Word(ctx.R5, 0x18891889);
                ctx.R2 = 0x17b44;
                ctx.R1 = ctx.R1 + ctx.R2;
                { uint _a = ctx.R1, _b = ctx.R4, _r = _a + _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R1 = _r; }
                Write32(ctx.R1, ctx.R0);
            }
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Frees the buffer, restores R4 and R5, then pops the saved link value into R0 and
            // returns through it.
            ctx.R13 = ctx.R13 + 12;
            uint _a1 = ctx.R13;
            ctx.R4 = Read32(_a1, 0x47004700);
            ctx.R5 = Read32(_a1 + 4, 0x47004700);
            Cycles -= CPUTiming.SequentialSaving(_a1, 2);
            ctx.R13 = _a1 + 8;
            uint _a2 = ctx.R13;
            ctx.R0 = Read32(_a2, 0xb418b418);
            ctx.R13 = _a2 + 4;
            Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1u) != a) {
                // Return targets within 0x80687EE–0x8068837 raise JumpError.
                if (((ctx.R0 & ~1u) - 0x80687EE) < 74) { throw Recomp.JumpError(nameof(EnsureSpriteLoaded), 0x8068826, ctx.R0); }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        /// <summary>
        /// Loads the 16-bit index in R0; when the low byte of R1 is zero, indices 0x19E, 0x1A1,
        /// 0x1A2 and 0x1A3 go to EnsureDeoxysLoaded instead of loading the index itself.
        /// </summary>
        public static void LoadPokemonSprite(RecompContext ctx) {
            uint a = ctx.R14 & ~1u;
            Cycles += 0 + CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            uint _a3 = ctx.R13 - 8;
            Write32(_a3, ctx.R4);
            Write32(_a3 + 4, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(_a3, 2);
            ctx.R13 = _a3;
            ctx.R0 = ctx.R0 << 16;
            ctx.R4 = (uint)((int)ctx.R0 >> 16);
            // Only the low byte of R1 matters because shifting left 24 discards the rest, so R1 =
            // 0x100 counts as zero and enters the comparison chain.
            ctx.R1 = ctx.R1 << 24;
            ctx.Z = ctx.R1 == 0;
            bool isDeoxys = false;
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // 0xcf << 1 = 0x19E; later steps add to R0, giving 0x19E, then 0x1A1 (+3), 0x1A2
                // and 0x1A3.
                ctx.R0 = 0xcf;
                ctx.R0 = ctx.R0 << 1;
                { uint _a = ctx.R4, _b = ctx.R0, _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _a >= _b; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
                // isDeoxys starts true and is cleared only when the last comparison fails, so a
                // match at any of the four values keeps it set.
                isDeoxys = true;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 + 3;
                    { uint _a = ctx.R4, _b = ctx.R0, _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _a >= _b; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 + 1;
                        { uint _a = ctx.R4, _b = ctx.R0, _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _a >= _b; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
                        if (ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 + 1;
                            { uint _a = ctx.R4, _b = ctx.R0, _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _a >= _b; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
                            if (!ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                isDeoxys = false;
                            }
                        }
                    }
                }
                // After EnsureDeoxysLoaded the index in R4 itself is not loaded, because the
                // ordinary path below is skipped.
                if (isDeoxys) {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8068863;
                    Funcs.EnsureDeoxysLoaded(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8068862)) { return; }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            if (!isDeoxys) {
                // The following add of zero copies R4 into R0 as the argument and sets flags from
                // it.
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                { uint _a = ctx.R4, _b = 0u, _r = _a + _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R0 = _r; }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806886B;
                Funcs.EnsureSpriteLoaded(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806886A)) { return; }
                Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                // 0xfffffe88 is -0x178; the low halfword of R4 - 0x178 is compared unsigned with
                // 3, so only R4 in 0x178–0x17B reaches EnsureCastformLoaded. For R4 = 0x179 the
                // value is 1; for R4 = 0x100 it is 0xFF88, above 3, and the call is skipped.
                ctx.R1 = 0xfffffe88;
                ctx.R0 = ctx.R4 + ctx.R1;
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16;
                { uint _a = ctx.R0, _b = 3, _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _a >= _b; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
                // C set with Z clear means unsigned higher than 3.
                if (ctx.C && !ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806887B;
                    Funcs.EnsureCastformLoaded(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806887A)) { return; }
                }
            }
            // Restores R4, then pops the return address into R0 with a second single-word read.
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint _a4 = ctx.R13;
            ctx.R4 = Read32(_a4, 0x47004700);
            ctx.R13 = _a4 + 4;
            uint _a5 = ctx.R13;
            ctx.R0 = Read32(_a5, 0xfe88fe88);
            ctx.R13 = _a5 + 4;
            Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1u) != a) {
                // Return targets within 0x806883A–0x8068883 raise JumpError.
                if (((ctx.R0 & ~1u) - 0x806883A) < 74) { throw Recomp.JumpError(nameof(LoadPokemonSprite), 0x806887E, ctx.R0); }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        /// <summary>
        /// Calls EnsureSpriteLoaded for 0x178 (0xbc &lt;&lt; 1), 0x179, 0x17A (0xbd &lt;&lt; 1) and
        /// 0x17B in that order; R0 is set afresh before each call since the callee leaves its
        /// popped return address in R0.
        /// </summary>
        public static void EnsureCastformLoaded(RecompContext ctx) {
            uint a = ctx.R14 & ~1u;
            Cycles += 0 + CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            // Only the link value is pushed, as no other register is needed across the calls.
            ctx.R13 = ctx.R13 - 4;
            Write32(ctx.R13, ctx.R14);
            ctx.R0 = 0xbc;
            { uint _r = ctx.R0 << 1; ctx.C = (ctx.R0 & 0x80000000) != 0; ctx.R0 = _r; }
            // N and Z follow the shifted value now in R0, and C holds the bit shifted out.
            ctx.N = (ctx.R0 & 0x80000000) != 0;
            ctx.Z = ctx.R0 == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806888F;
            Funcs.EnsureSpriteLoaded(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806888E)) { return; }
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x179;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8068895;
            Funcs.EnsureSpriteLoaded(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8068894)) { return; }
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0xbd;
            { uint _r = ctx.R0 << 1; ctx.C = (ctx.R0 & 0x80000000) != 0; ctx.R0 = _r; }
            ctx.N = (ctx.R0 & 0x80000000) != 0;
            ctx.Z = ctx.R0 == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806889D;
            Funcs.EnsureSpriteLoaded(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806889C)) { return; }
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x17b;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80688A3;
            Funcs.EnsureSpriteLoaded(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80688A2)) { return; }
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint _a6 = ctx.R13;
            ctx.R0 = Read32(_a6, 0u);
            ctx.R13 = _a6 + 4;
            Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1u) != a) {
                // Return targets within 0x8068886–0x80688AF raise JumpError.
                if (((ctx.R0 & ~1u) - 0x8068886) < 42) { throw Recomp.JumpError(nameof(EnsureCastformLoaded), 0x80688A4, ctx.R0); }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        /// <summary>
        /// Loads the index stored as a signed halfword at the loaded pointer plus 0x3800 (0xe0
        /// &lt;&lt; 6).
        /// </summary>
        public static void EnsureDeoxysLoaded(RecompContext ctx) {
            uint a = ctx.R14 & ~1u;
            Cycles += 0 + 3 + CPUTiming.ROMFetch(4, 2, 3, 2, 1);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            ctx.R13 = ctx.R13 - 4;
            Write32(ctx.R13, ctx.R14);
            ctx.R0 = 0x203b418;
            ctx.R0 = Word(ctx.R0, 0x1890189);
            ctx.R1 = 0xe0;
            ctx.R1 = ctx.R1 << 6;
            { uint _a = ctx.R0, _b = ctx.R1, _r = _a + _b; ctx.C = _r < _a; ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R0 = _r; }
            { uint _r = 0u; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.R1 = _r; }
            // R1 was zeroed just above, so the address is R0 alone; the halfword is sign-extended,
            // matching the 16-bit index EnsureSpriteLoaded expects.
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0xff94ff94);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80688C5;
            Funcs.EnsureSpriteLoaded(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80688C4)) { return; }
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint _a7 = ctx.R13;
            ctx.R0 = Read32(_a7, 0xb418b418);
            ctx.R13 = _a7 + 4;
            Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1u) != a) {
                // Return targets within 0x80688B2–0x80688CB raise JumpError.
                if (((ctx.R0 & ~1u) - 0x80688B2) < 26) { throw Recomp.JumpError(nameof(EnsureDeoxysLoaded), 0x80688C6, ctx.R0); }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        /// <summary>
        /// Walks slots 0 to 0x1A7, 424 entries, closing each nonzero entry with CloseFile and
        /// writing zero back, so a later EnsureSpriteLoaded would open it again.
        /// </summary>
        public static void CloseAllSpriteFiles(RecompContext ctx) {
            uint a = ctx.R14 & ~1u;
            Cycles += 0 + 1 + CPUTiming.ROMFetch(1, 2, 1, 0, 1);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            // Pushes R4, R5, R6 and the link value; R5 is the loop counter and R6 the address
            // 0x203b418, both read again after CloseFile.
            uint _a8 = ctx.R13 - 16;
            Write32(_a8, ctx.R4);
            Write32(_a8 + 4, ctx.R5);
            Write32(_a8 + 8, ctx.R6);
            Write32(_a8 + 12, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(_a8, 4);
            ctx.R13 = _a8;
            ctx.R5 = 0u;
            ctx.R6 = 0x203b418;
            while (true) {
                // Cycle cost and the event check are taken once per iteration, so events can run
                // between slots.
                Cycles += 3 + CPUTiming.ROMFetch(3, 1, 3, 0, 3);
                if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R0 = Word(ctx.R6, 0x490b490b);
                // R4 = counter*4, the slot offset; no sign extension is applied since the counter
                // stays within 0..0x1A7.
                ctx.R4 = ctx.R5 << 2;
                ctx.R1 = 0x17b44;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 + ctx.R4;
                ctx.R0 = Word(ctx.R0, 0xd007d007);
                { uint _a = ctx.R0, _b = 0u, _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _a >= _b; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R0 still holds the nonzero entry, which becomes CloseFile's argument.
                    ctx.R14 = 0x80688E7;
                    Funcs.CloseFile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80688E6)) { return; }
                    Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 1, 1);
                    // The base is reloaded after the call and the slot address rebuilt from R4
                    // before zero is written.
                    ctx.R0 = Word(ctx.R6, 0x18401840);
                    ctx.R1 = 0x17b44;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 + ctx.R4;
                    ctx.R1 = 0u;
                    Write32(ctx.R0, ctx.R1);
                }
                Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                ctx.R5 = ctx.R5 + 1;
                ctx.R0 = 0x1a7;
                { uint _a = ctx.R5, _b = ctx.R0, _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _a >= _b; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
                // Signed greater-than test: the loop continues while R5 <= 0x1A7, so after slot
                // 0x1A7 the counter reaches 0x1A8 and ends it.
                if (!ctx.Z && ctx.N == ctx.V) { break; }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Restores R4–R6 in one sequential read, then pops the return address into R0.
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint _a9 = ctx.R13;
            ctx.R4 = Read32(_a9, 0x47004700);
            ctx.R5 = Read32(_a9 + 4, 0x47004700);
            ctx.R6 = Read32(_a9 + 8, 0x47004700);
            Cycles -= CPUTiming.SequentialSaving(_a9, 3);
            ctx.R13 = _a9 + 12;
            uint _aa = ctx.R13;
            ctx.R0 = Read32(_aa, 0xb418b418);
            ctx.R13 = _aa + 4;
            Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1u) != a) {
                // Return targets within 0x80688CE–0x806890B raise JumpError.
                if (((ctx.R0 & ~1u) - 0x80688CE) < 62) { throw Recomp.JumpError(nameof(CloseAllSpriteFiles), 0x80688FE, ctx.R0); }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
