/*
 * Two emulated routines that work on a table of 24-byte entries, reached through a descriptor
 * whose word at +8 points to the entries and whose word at +12 holds their count.
 * MemorySearchFromBack walks the entries from the last index down. It skips entries with bit 0 of
 * their word at +4 set, and returns in R0 an index chosen by comparing each entry's word at +16
 * with the value passed in R2, or -1. _LocateSetFront takes an entry index and a size. When that
 * entry's word at +16 exceeds the size rounded up to 4, it shifts the later entries up one slot,
 * grows the count and splits the entry; it then fills the entry's first three words and returns
 * its address. Both advance Cycles to match the emulated timing, call Recomp.HandleEvents once
 * Cycles reaches NextEvent, and save and restore registers on the emulated stack through ctx.R13.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes the descriptor in R0, mode bits in R1 and the compared value in R2; ra is the
        /// caller's return address with bit 0 cleared, checked against the popped return value at
        /// the end.
        /// </summary>
        public static void MemorySearchFromBack(RecompContext ctx) {
            uint ra = ctx.R14 & ~1u;
            // Charges the fetch cycles and services due scheduler events before any memory access;
            // the same check sits at each loop head so long scans still let events run.
            Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            unchecked {
                // Pushes R4–R7 and R14 as five words below the stack pointer, lowest register at
                // the lowest address, then moves R13 down by 20 so the pop at L_08001026 finds
                // them in the same order.
                uint sp = ctx.R13;
                uint sp_r = sp - 20;
                Write32(sp_r, ctx.R4);
                Write32(sp_r + 4, ctx.R5);
                Write32(sp_r + 8, ctx.R6);
                Write32(sp_r + 12, ctx.R7);
                Write32(sp_r + 16, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(sp_r, 5);
                ctx.R13 = sp - 20;
            }
            // R4 keeps the descriptor and R5 the value for the whole search, because R0–R2 are
            // reused as scratch.
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R2;
            ctx.R0 = 4;
            // Bit 2 of R1 (value 4) picks the search: clear goes to the best-fit scan at
            // L_08000f84, set falls through to the first-match scan from the back.
            ctx.R0 = ctx.R0 & ctx.R1;
            {
                uint rd_1 = ctx.R0;
                ctx.Z = (int)rd_1 == 0;
            }
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08000f84;
            }
            Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
            // R3 becomes count-1, the last index, and R2 its entry address base + R3*24, built as
            // ((R3<<1)+R3)<<3; e.g. count 3 gives R3=2 and offset 48. A count of zero makes R3
            // 0xFFFFFFFF, which the signed test at L_08001016 treats as -1, returning -1 without
            // reading an entry.
            ctx.R0 = Word(ctx.R4 + 12, 0x580058);
            ctx.R3 = ctx.R0 - 1;
            ctx.R0 = ctx.R3 << 1;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R0 = ctx.R0 << 3;
            ctx.R1 = Word(ctx.R4 + 8, 0xe001e001);
            ctx.R2 = ctx.R1 + ctx.R0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_08001016;
        // Steps to the previous entry; index and pointer move together, so R2 always addresses
        // entry R3.
        L_08000f22:
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R3 = ctx.R3 - 1;
            ctx.R2 = ctx.R2 - 24;
        L_08001016:
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Subtracting zero and testing N != V is a signed R3 < 0, true once the index has
                // passed entry 0.
                uint _v1 = ctx.R3; uint _v2 = 0u; unchecked { uint _r = _v1 - _v2; ctx.N = (int)_r < 0; ctx.V = (int)((_v1 ^ _v2) & (_v1 ^ _r)) < 0; }
            }
            if (ctx.N != ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08000fa4;
            }
            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // Entries with bit 0 of the word at +4 set are skipped.
            ctx.R0 = Word(ctx.R2 + 4, 0x40084008);
            ctx.R1 = 1;
            ctx.R0 = ctx.R0 & ctx.R1;
            {
                uint rd_1 = ctx.R0;
                ctx.Z = (int)rd_1 == 0;
            }
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08000f22;
            }
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Signed compare of the entry's word at +16 with R5: at or above R5 returns this index
            // through L_08000fc6, below it continues at L_08000fec.
            ctx.R0 = Word(ctx.R2 + 16, 0xdb01db01);
            {
                uint _v1 = ctx.R0; uint _v2 = ctx.R5; unchecked { uint _r = _v1 - _v2; ctx.N = (int)_r < 0; ctx.V = (int)((_v1 ^ _v2) & (_v1 ^ _r)) < 0; }
            }
            if (ctx.N != ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08000fec;
            }
        L_08000fc6:
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            unchecked {
                // Copies R3 into R0 with flags set as an ADDS with zero would, so the caller
                // receives the matching index.
                uint _v1 = ctx.R3; uint _v2 = 0u; uint _r = _v1 + _v2; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _v1; ctx.V = (int)((_v1 ^ _r) & (_v2 ^ _r)) < 0; ctx.R0 = _r;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_08001026;
        // Re-tests the entry just rejected, finds it below R5 and steps down; the loop
        // L_08000ffe..L_0800100c then returns the highest unflagged index whose word at +16 is at
        // least R5 (signed), or -1 once the index goes negative. Example: values 5, 9, 2 at
        // indices 0..2 with R5=6 return 1.
        L_08000fec:
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint _v1 = ctx.R3; uint _v2 = 0u; unchecked { uint _r = _v1 - _v2; ctx.N = (int)_r < 0; ctx.V = (int)((_v1 ^ _v2) & (_v1 ^ _r)) < 0; }
            }
            if (ctx.N != ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08000fa4;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R1 holds the mask 1 across iterations so the flag test does not rebuild it.
            ctx.R1 = 1;
        L_08000ffe:
            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = Word(ctx.R2 + 4, 0x28002800);
            ctx.R0 = ctx.R0 & ctx.R1;
            {
                uint rd_1 = ctx.R0;
                ctx.Z = (int)rd_1 == 0;
            }
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0800100c;
            }
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Word(ctx.R2 + 16, 0xdaf3daf3);
            {
                uint _v1 = ctx.R0; uint _v2 = ctx.R5; unchecked { uint _r = _v1 - _v2; ctx.N = (int)_r < 0; ctx.V = (int)((_v1 ^ _v2) & (_v1 ^ _r)) < 0; }
            }
            if (ctx.N == ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08000fc6;
            }
        L_0800100c:
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R3 = ctx.R3 - 1;
            ctx.R2 = ctx.R2 - 24;
            {
                uint _v1 = ctx.R3; uint _v2 = 0u; unchecked { uint _r = _v1 - _v2; ctx.N = (int)_r < 0; ctx.V = (int)((_v1 ^ _v2) & (_v1 ^ _r)) < 0; }
            }
            if (ctx.N == ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08000ffe;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_08000fa4;
        // Best-fit scan: R7 holds the best index so far, starting at -1, and R6 the best value,
        // starting at 0x24001 so only values below it can be chosen.
        L_08000f84:
            Cycles += 3 + CPUTiming.ROMFetch(8, 1, 2, 1, 2);
            ctx.R7 = 1;
            unchecked { ctx.R7 = 0u - ctx.R7; }
            ctx.R6 = 0x24001;
            ctx.R0 = Word(ctx.R4 + 12, 0x580058);
            ctx.R3 = ctx.R0 - 1;
            ctx.R0 = ctx.R3 << 1;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R0 = ctx.R0 << 3;
            ctx.R1 = Word(ctx.R4 + 8, 0x2b002b00);
            ctx.R2 = ctx.R1 + ctx.R0;
            unchecked {
                // A count of zero makes R3 negative and returns -1 at once.
                uint _v1 = ctx.R3; uint _v2 = 0u; uint _r = _v1 - _v2; ctx.N = (int)_r < 0; ctx.V = (int)((_v1 ^ _v2) & (_v1 ^ _r)) < 0;
            }
            if (ctx.N != ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08001064;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R1 = 1;
        L_08001012:
            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = Word(ctx.R2 + 4, 0x28002800);
            ctx.R0 = ctx.R0 & ctx.R1;
            {
                uint rd_1 = ctx.R0;
                ctx.Z = (int)rd_1 == 0;
            }
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080010a0;
            }
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // A candidate must be unflagged, at or above R5 and strictly below R6, all by signed
            // compares; the strict test keeps the first hit from the back on ties. Example: values
            // 8, 7, 7 at indices 0..2 with R5=6 pick index 2.
            ctx.R0 = Word(ctx.R2 + 16, 0xdb03db03);
            {
                uint _v1 = ctx.R0; uint _v2 = ctx.R5; unchecked { uint _r = _v1 - _v2; ctx.N = (int)_r < 0; ctx.V = (int)((_v1 ^ _v2) & (_v1 ^ _r)) < 0; }
            }
            if (ctx.N != ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080010a0;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint _v1 = ctx.R0; uint _v2 = ctx.R6; unchecked { uint _r = _v1 - _v2; ctx.N = (int)_r < 0; ctx.V = (int)((_v1 ^ _v2) & (_v1 ^ _r)) < 0; }
            }
            if (ctx.N == ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080010a0;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Records the new best index and tightens the bound to its value.
            ctx.R7 = ctx.R3;
            ctx.R6 = ctx.R0;
        L_080010a0:
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R3 = ctx.R3 - 1;
            ctx.R2 = ctx.R2 - 24;
            unchecked {
                uint _v1 = ctx.R3; uint _v2 = 0u; uint _r = _v1 - _v2; ctx.N = (int)_r < 0; ctx.V = (int)((_v1 ^ _v2) & (_v1 ^ _r)) < 0;
            }
            if (ctx.N == ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08001012;
            }
        // Returns R7, the best index, or -1 when no entry qualified.
        L_08001064:
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            unchecked {
                uint _v1 = ctx.R7; uint _v2 = 0u; uint _r = _v1 + _v2; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _v1; ctx.V = (int)((_v1 ^ _r) & (_v2 ^ _r)) < 0; ctx.R0 = _r;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_08001026;
        // Sets R0 to 0 - 1 = 0xFFFFFFFF (-1) with flags from the subtraction, the not-found result
        // of the mode-4 scan.
        L_08000fa4:
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 1;
            unchecked {
                uint _v1 = 0u; uint _v2 = ctx.R0; uint _r = _v1 - _v2; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _v1 >= _v2; ctx.V = (int)((_v1 ^ _v2) & (_v1 ^ _r)) < 0; ctx.R0 = _r;
            }
        L_08001026:
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4–R7 from the prologue's slots, then the saved R14 into R1, leaving R13 at its
            // entry value.
            unchecked {
                uint sp = ctx.R13;
                uint sp_r = sp;
                ctx.R4 = Read32(sp_r, 0x47084708);
                ctx.R5 = Read32(sp_r + 4, 0x47084708);
                ctx.R6 = Read32(sp_r + 8, 0x47084708);
                ctx.R7 = Read32(sp_r + 12, 0x47084708);
                Cycles -= CPUTiming.SequentialSaving(sp_r, 4);
                ctx.R13 = sp + 16;
                uint lr_v = Read32(ctx.R13, 0);
                ctx.R13 += 4;
                ctx.R1 = lr_v;
            }
            Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            // A popped address other than ra is a return elsewhere: one inside the 0xa0-byte
            // window from 0x8003112 raises JumpError, any other goes through Recomp.IndirectJump.
            if ((ctx.R1 & ~1u) != ra) {
                if (unchecked((ctx.R1 & ~1u) - 0x8003112u) < 0xa0) {
                    throw Recomp.JumpError("MemorySearchFromBack", 0x80031b0u, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
            return;
        }
        /// <summary>
        /// Takes the descriptor in R0, the entry index in R1, two values in R2 and R3, and a fifth
        /// argument on the stack; returns the entry address in R0.
        /// </summary>
        public static void _LocateSetFront(RecompContext ctx) {
            uint ra = ctx.R14 & ~1u;
            Cycles += 6 + CPUTiming.ROMFetch(7, 5, 9, 5, 4);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            unchecked {
                uint sp = ctx.R13;
                uint sp_r = sp - 20;
                Write32(sp_r, ctx.R4);
                Write32(sp_r + 4, ctx.R5);
                Write32(sp_r + 8, ctx.R6);
                Write32(sp_r + 12, ctx.R7);
                Write32(sp_r + 16, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(sp_r, 5);
                ctx.R13 = sp - 20;
            }
            // R8–R10 are pushed by first copying them into R5–R7, giving twelve more bytes below
            // the five words saved above.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            unchecked {
                uint sp = ctx.R13;
                uint sp_r = sp - 12;
                Write32(sp_r, ctx.R5);
                Write32(sp_r + 4, ctx.R6);
                Write32(sp_r + 8, ctx.R7);
                Cycles -= CPUTiming.SequentialSaving(sp_r, 3);
                ctx.R13 = sp - 12;
            }
            // Reserves a 20-byte frame: [sp] = R2, [sp+4] = R3, [sp+8] descriptor, [sp+12] index,
            // [sp+16] rounded size.
            ctx.R13 = ctx.R13 - 20;
            Write32(ctx.R13 + 8, ctx.R0);
            Write32(ctx.R13 + 12, ctx.R1);
            Write32(ctx.R13, ctx.R2);
            Write32(ctx.R13 + 4, ctx.R3);
            ctx.R0 = ctx.R3;
            // Rounds R3 up to a multiple of 4 by adding 3 and masking with -4; e.g. 5 becomes 8, 8
            // stays 8, 0 stays 0.
            ctx.R0 = ctx.R0 + 3;
            Write32(ctx.R13 + 16, ctx.R0);
            ctx.R0 = 4;
            unchecked { ctx.R0 = 0u - ctx.R0; }
            ctx.R1 = Word(ctx.R13 + 16, 0x91049104);
            ctx.R1 = ctx.R1 & ctx.R0;
            Write32(ctx.R13 + 16, ctx.R1);
            ctx.R2 = Word(ctx.R13 + 12, 0x46944694);
            // R12 = index*2 is kept so the offset (index + 2*index)*8 = index*24 can be rebuilt at
            // L_080011dc.
            ctx.R2 = ctx.R2 << 1;
            ctx.R12 = ctx.R2;
            ctx.R0 = Word(ctx.R13 + 12, 0xc000c0);
            ctx.R0 = ctx.R0 + ctx.R12;
            ctx.R0 = ctx.R0 << 3;
            ctx.R5 = Word(ctx.R13 + 8, 0x18141814);
            ctx.R2 = Word(ctx.R5 + 8, 0x69206920);
            ctx.R4 = ctx.R2 + ctx.R0;
            // R4 is the target entry; when its word at +16 is not greater than the rounded size
            // (signed), no split happens and control goes straight to L_08001180.
            ctx.R0 = Word(ctx.R4 + 16, 0xdd37dd37);
            {
                uint _v1 = ctx.R0; uint _v2 = ctx.R1; unchecked { uint _r = _v1 - _v2; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _v1 >= _v2; ctx.V = (int)((_v1 ^ _v2) & (_v1 ^ _r)) < 0; }
            }
            if (ctx.Z || ctx.N != ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08001180;
            }
            Cycles += 3 + CPUTiming.ROMFetch(7, 0, 3, 0, 3);
            // R1 points one past the last entry (count*24); R9 keeps index*2, R10 the entries
            // base, R12 the count, and R8 the descriptor's word at +16, the limit checked after
            // the count grows.
            ctx.R3 = Word(ctx.R5 + 12, 0x18c018c0);
            ctx.R0 = ctx.R3 << 1;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R0 = ctx.R0 << 3;
            ctx.R1 = ctx.R2 + ctx.R0;
            ctx.R9 = ctx.R12;
            ctx.R10 = ctx.R2;
            ctx.R12 = ctx.R3;
            ctx.R6 = Word(ctx.R5 + 16, 0x9f039f03);
            ctx.R8 = ctx.R6;
            ctx.R7 = Word(ctx.R13 + 12, 0xdd0bdd0b);
            {
                uint _v1 = ctx.R12; uint _v2 = ctx.R7; unchecked { uint _r = _v1 - _v2; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.V = (int)((_v1 ^ _v2) & (_v1 ^ _r)) < 0; }
            }
            // Nothing to shift when count <= index.
            if (ctx.Z || ctx.N != ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0800113c;
            }
        L_08001100:
            Cycles += 3 + CPUTiming.ROMFetch(5, 0, 2, 3, 2);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Copies the 24-byte entry just below R1 into R1 as two 3-word load/store bursts, then
            // moves down one entry; working from the back copies each entry before it is
            // overwritten. Example: count 5, index 2 copies entry 4 to 5, 3 to 4 and 2 to 3,
            // stopping when R3 reaches 2.
            ctx.R2 = ctx.R1;
            ctx.R2 = ctx.R2 - 24;
            ctx.R0 = ctx.R2;
            unchecked {
                uint __ld = ctx.R0; ctx.R5 = Read32(__ld, 0xc8e0c8e0); ctx.R6 = Read32(__ld + 4, 0xc8e0c8e0); ctx.R7 = Read32(__ld + 8, 0xc8e0c8e0); Cycles -= CPUTiming.SequentialSaving(__ld, 3);
                ctx.R0 = __ld + 12;
            }
            unchecked {
                uint __st = ctx.R1; Write32(__st, ctx.R5); Write32(__st + 4, ctx.R6); Write32(__st + 8, ctx.R7); Cycles -= CPUTiming.SequentialSaving(__st, 3);
                ctx.R1 = __st + 12;
            }
            unchecked {
                uint __ld = ctx.R0; ctx.R5 = Read32(__ld, 0x3b013b01); ctx.R6 = Read32(__ld + 4, 0x3b013b01); ctx.R7 = Read32(__ld + 8, 0x3b013b01); Cycles -= CPUTiming.SequentialSaving(__ld, 3);
                ctx.R0 = __ld + 12;
            }
            unchecked {
                uint __st = ctx.R1; Write32(__st, ctx.R5); Write32(__st + 4, ctx.R6); Write32(__st + 8, ctx.R7); Cycles -= CPUTiming.SequentialSaving(__st, 3);
                ctx.R1 = __st + 12;
            }
            ctx.R3 = ctx.R3 - 1;
            ctx.R1 = ctx.R2;
            ctx.R0 = Word(ctx.R13 + 12, 0xdcf3dcf3);
            {
                uint _v1 = ctx.R3; uint _v2 = ctx.R0; unchecked { uint _r = _v1 - _v2; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.V = (int)((_v1 ^ _v2) & (_v1 ^ _r)) < 0; }
            }
            if (!(ctx.Z || ctx.N != ctx.V)) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08001100;
            }
        L_0800113c:
            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
            // The new count, count + 1, is written to the descriptor before it is checked against
            // R8.
            unchecked { ctx.R2 = ctx.R12 + 1; }
            ctx.R1 = Word(ctx.R13 + 8, 0x45424542);
            unchecked { Write32(ctx.R1 + 12, ctx.R2); }
            {
                uint _v1 = ctx.R2; uint _v2 = ctx.R8; unchecked { uint _r = _v1 - _v2; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _v1 >= _v2; ctx.V = (int)((_v1 ^ _v2) & (_v1 ^ _r)) < 0; }
            }
            // If the new count exceeds R8 (signed), FatalError is called with two fixed addresses
            // in R0 and R1 and the limit in R3, and this method returns right after it without
            // running its epilogue.
            if (ctx.Z || ctx.N != ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080011dc;
            }
            Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 1, 1);
            ctx.R0 = 0x80b7eb8;
            ctx.R1 = 0x80b7ec4;
            ctx.R3 = ctx.R8;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8003239; Funcs.FatalError(ctx);
            return;
        L_080011dc:
            Cycles += 5 + CPUTiming.ROMFetch(4, 2, 3, 5, 2);
            // R1 = base + index*24 + 24 is the next entry, now a copy of the target. Its word at
            // +12 grows and its word at +16 shrinks by the rounded size; the target's +16 becomes
            // that size and its +20 the raw R3 argument. Example: +12 = 0x100, +16 = 0x40, size
            // 0x10 leave the copy at 0x110 and 0x30.
            ctx.R0 = Word(ctx.R13 + 12, 0xc000c0);
            ctx.R0 = ctx.R0 + ctx.R9;
            ctx.R0 = ctx.R0 << 3;
            unchecked { ctx.R0 = ctx.R0 + 24; }
            ctx.R2 = ctx.R10;
            unchecked { ctx.R1 = ctx.R2 + ctx.R0; }
            ctx.R0 = Word(ctx.R1 + 12, 0x19401940);
            ctx.R5 = Word(ctx.R13 + 16, 0x60c860c8);
            unchecked { ctx.R0 = ctx.R0 + ctx.R5; }
            unchecked { Write32(ctx.R1 + 12, ctx.R0); }
            ctx.R0 = Word(ctx.R1 + 16, 0x61086108);
            {
                uint _v1 = ctx.R0; uint _v2 = ctx.R5; unchecked { uint _r = _v1 - _v2; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _v1 >= _v2; ctx.V = (int)((_v1 ^ _v2) & (_v1 ^ _r)) < 0; ctx.R0 = _r; }
            }
            unchecked { Write32(ctx.R1 + 16, ctx.R0); }
            unchecked { Write32(ctx.R4 + 16, ctx.R5); }
            ctx.R6 = Word(ctx.R13 + 4, 0x98009800);
            unchecked { Write32(ctx.R4 + 20, ctx.R6); }
        // Common path: the saved R2 argument goes in R0 to xxx_memory_attr_related, whose R0
        // result becomes the entry's first word.
        L_08001180:
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            ctx.R0 = Word(ctx.R13, 0xfee5fee5);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8003267; Funcs.xxx_memory_attr_related(ctx);
            // When Recomp.IsUnwinding is set and TryResumeAt for this return point fails, the
            // method returns at once, skipping the stores and the epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8003266)) {
                return;
            }
            Cycles += 5 + CPUTiming.ROMFetch(3, 1, 3, 5, 2);
            Write32(ctx.R4, ctx.R0);
            // Word +4 gets the R2 argument and word +8 the fifth argument, found at [sp+52]
            // because 20 + 12 + 20 bytes were pushed or reserved since entry.
            ctx.R7 = Word(ctx.R13, 0x980d980d);
            Write32(ctx.R4 + 4, ctx.R7);
            ctx.R0 = Word(ctx.R13 + 52, 0x1c201c20);
            Write32(ctx.R4 + 8, ctx.R0);
            unchecked {
                // Returns the entry address in R0 with flags set as ADDS R0, R4, #0 would.
                uint _v1 = ctx.R4; uint _v2 = 0u; uint _r = _v1 + _v2; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _v1; ctx.V = (int)((_v1 ^ _r) & (_v2 ^ _r)) < 0; ctx.R0 = _r;
            }
            // Drops the frame, restores R8–R10 through R3–R5 in reverse of the prologue, then
            // R4–R7, and pops the return address into R1.
            ctx.R13 = ctx.R13 + 20;
            unchecked {
                uint sp2 = ctx.R13;
                uint sp2_r = sp2;
                ctx.R3 = Read32(sp2_r, 0x46a146a1);
                ctx.R4 = Read32(sp2_r + 4, 0x46a146a1);
                ctx.R5 = Read32(sp2_r + 8, 0x46a146a1);
                Cycles -= CPUTiming.SequentialSaving(sp2_r, 3);
                ctx.R13 = sp2 + 12;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            unchecked {
                uint sp3 = ctx.R13;
                uint sp3_r = sp3;
                ctx.R4 = Read32(sp3_r, 0x47084708);
                ctx.R5 = Read32(sp3_r + 4, 0x47084708);
                ctx.R6 = Read32(sp3_r + 8, 0x47084708);
                ctx.R7 = Read32(sp3_r + 12, 0x47084708);
                Cycles -= CPUTiming.SequentialSaving(sp3_r, 4);
                ctx.R13 = sp3 + 16;
                uint sp4 = ctx.R13;
                uint sp4_r = sp4;
                ctx.R1 = Read32(sp4_r, 0);
                ctx.R13 = sp4 + 4;
            }
            Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            // Same return check as MemorySearchFromBack, with its own window starting at
            // 0x80031b6.
            if ((ctx.R1 & ~1u) != ra) {
                if (unchecked((ctx.R1 & ~1u) - 0x80031b6u) < 0xcc) {
                    throw Recomp.JumpError("_LocateSetFront", 0x8003280u, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
            return;
        }
    }
}
