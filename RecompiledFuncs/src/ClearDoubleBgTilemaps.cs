/*
 * Three routines work on emulated CPU state held in a RecompContext: registers R0–R14 and flags N,
 * Z, C and V, with R13 as a stack pointer into Memory and R14 as the return address. Each routine
 * takes a structure pointer in R0 and reads pointers and values from fixed offsets of it.
 * ClearDoubleBgTilemaps zero-fills two buffers; the other two expand a grid of halfword indices
 * into 2x2 blocks copied from a table. Cycles are added to Scheduler.Cycles as the code runs, and
 * at entry and at most loop heads HandleEvents is called once the count reaches NextEvent. Each
 * routine ends by popping its saved return value, then either returns or dispatches through
 * IndirectJump.
 */
namespace RecompiledFuncs;
using Lr = LibRecomp.Recomp;
using RecompContext = LibRecomp.RecompContext;
using Timing = LibRecomp.CPUTiming;
using AGBModern;
using static LibRecomp.Loads;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Clears two buffers whose addresses come from offsets 40 and 44 of the structure at R0,
        /// storing 1024 zero halfwords (2048 bytes) into each in one interleaved loop. On exit R1
        /// is advanced by 2048, R2 and R3 are 0, and R0 holds the popped return value rather than a
        /// result.
        /// </summary>
        public static void ClearDoubleBgTilemaps(RecompContext ctx) {
            // The entry return address with bit 0 cleared; the end of the routine compares against
            // it to choose between a plain return and an indirect jump.
            uint _T9 = ctx.R14 & 0xfffffffe;
            Scheduler.Cycles += 2+Timing.ROMFetch(2,1,1,2,0);
            if(Scheduler.Cycles >= Scheduler.NextEvent) Lr.HandleEvents(ctx);
            uint _T10 = ctx.R13;
            // R14 is written one word below R13 before R13 moves, so L2 can pop the same value
            // into R0.
            Memory.Write32(_T10-4,ctx.R14);
            ctx.R13 = _T10-4;
            ctx.R1 = (Word(ctx.R0+40,587211520));
            ctx.R0 = (Word(ctx.R0+44,578822784));
            ctx.R3 = 0x0;
            ctx.R2 = 0x80;
            // 0x80 << 3 = 1024 halfword pairs. The count is never zero at entry, so the
            // decrement-then-test loop runs exactly 1024 times.
            ctx.R2 <<= 3;
    L1:
            Scheduler.Cycles += Timing.ROMFetch(3,2,2,0,0);
            if(Scheduler.Cycles >= Scheduler.NextEvent) Lr.HandleEvents(ctx);
            // The zero in R3 is stored to both buffers on each pass, and each pointer advances by
            // 2 after its store.
            Memory.Write16(ctx.R1,(ushort)ctx.R3);
            ctx.R1 += 0x2;
            Memory.Write16(ctx.R0,(ushort)ctx.R3);
            ctx.R0 += 0x2;
            ctx.R2 -= 0x1;
            uint _T0 = ctx.R2;
            uint _T1 = 0;
            uint _Tb = _T0-_T1;
            // Flags are set as a compare of the decremented count with zero; only Z is tested, to
            // leave the loop when the count reaches 0.
            ctx.N = (int)_Tb<0;
            ctx.Z = _Tb==0;
            ctx.C = _T0>=_T1;
            ctx.V = (int)((_T0^_T1)&(_T0^_Tb))<0;
            if(ctx.Z) goto L2;
            // The back-branch adds extra fetch cycles only on the path that loops.
            Scheduler.Cycles += Timing.ROMFetch(1,1,0,0,0);
            goto L1;
    L2:
            Scheduler.Cycles += 1+Timing.ROMFetch(0,0,1,0,1);
            uint _T11 = ctx.R13;
            uint _T12 = _T11;
            // Pops the value pushed at entry, overwriting R0.
            ctx.R0 = Memory.Read32(_T12,0);
            ctx.R13 = _T11+4;
            uint _T13 = ctx.R0;
            // Bit 0 of the target is passed to JumpCycles but is masked off for the comparisons
            // below.
            Scheduler.Cycles += Timing.JumpCycles(_T13,(_T13&1)!=0);
            // A target equal to the entry return address means a normal return to the C# caller.
            if((_T13&0xfffffffe) == _T9)
                return;
            // Unsigned subtraction makes targets below 134889174 wrap to large values, so a single
            // compare catches only the 28-value window starting there and raises JumpError.
            if((_T13&0xfffffffe)-134889174 < 28)
                throw Lr.JumpError("ClearDoubleBgTilemaps", 134889200, _T13);
            // Any other target goes to IndirectJump with the current context.
            Lr.IndirectJump(ctx, _T13);
        }
        /// <summary>
        /// Expands an 11-row by 16-column grid of halfword indices into 22 destination rows of 32
        /// halfwords. Each index selects an 18-byte table entry, and that entry's first four
        /// halfwords become one 2x2 block. R4–R7, R14 and R8–R10 are saved on entry and restored at
        /// L8. The 16 bytes of locals hold two row pointers (sp+0, sp+4), the address of those
        /// slots (sp+8) and the destination base (sp+12).
        /// </summary>
        public static void RenderChunksToBgTilemap_2x2(RecompContext ctx) {
            uint _T9 = ctx.R14 & 0xfffffffe;
            Scheduler.Cycles += 5+Timing.ROMFetch(6,3,6,2,4);
            if(Scheduler.Cycles >= Scheduler.NextEvent) Lr.HandleEvents(ctx);
            uint _T10 = ctx.R13;
            uint _T11 = _T10-20;
            Memory.Write32(_T11,ctx.R4);
            Memory.Write32(_T11+4,ctx.R5);
            Memory.Write32(_T11+8,ctx.R6);
            Memory.Write32(_T11+12,ctx.R7);
            Memory.Write32(_T11+16,ctx.R14);
            Scheduler.Cycles -= Timing.SequentialSaving(_T11, 5);
            ctx.R13 = _T10-20;
            // R8–R10 are moved through R5–R7 and pushed as a second group. L8 pops three words
            // into R3–R5 and moves them back, so the two sequences must stay in step.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint _T12 = ctx.R13;
            uint _T13 = _T12-12;
            Memory.Write32(_T13,ctx.R5);
            Memory.Write32(_T13+4,ctx.R6);
            Memory.Write32(_T13+8,ctx.R7);
            Scheduler.Cycles -= Timing.SequentialSaving(_T13, 3);
            ctx.R13 = _T12-12;
            ctx.R13 -= 16;
            // Start offset in bytes is (word at +68 × 64 + word at +64) × 2, an index into a grid
            // 64 entries wide; for example, 2 and 3 give (128 + 3) × 2 = 262.
            ctx.R1 = (Word(ctx.R0+68,1812098050));
            ctx.R1 <<= 6;
            ctx.R2 = (Word(ctx.R0+64,4784201));
            ctx.R1 += ctx.R2;
            ctx.R1 <<= 1;
            // The source pointer is the array at +32 advanced by that offset.
            ctx.R2 = (Word(ctx.R0+32,553656576));
            ctx.R2 += ctx.R1;
            ctx.R1 = 0x0;
            // R12 counts destination halfwords; it grows by 64 per grid row, which is two
            // 32-halfword rows.
            ctx.R12 = ctx.R1;
            ctx.R3 = (Word(ctx.R0+40,1774217664));
            Memory.Write32(ctx.R13+12,ctx.R3);
            ctx.R0 = (Word(ctx.R0+28,1181238888));
            // The table base from +28 stays in R10 for the whole loop.
            ctx.R10 = ctx.R0;
            ctx.R0 = ctx.R13;
            // sp+8 holds the address of the two row-pointer slots.
            Memory.Write32(ctx.R13+8,ctx.R0);
    L1:
            Scheduler.Cycles += 2+Timing.ROMFetch(8,0,2,0,2);
            if(Scheduler.Cycles >= Scheduler.NextEvent) Lr.HandleEvents(ctx);
            ctx.R5 = ctx.R2;
            ctx.R2 = 0x80;
            ctx.R2 += ctx.R5;
            // R9 keeps the next source row, 0x80 bytes (64 halfwords) on. Only 16 of each row's 64
            // entries are read.
            ctx.R9 = ctx.R2;
            ctx.R1 += 0x1;
            // Grid-row counter, 1-based after the increment, kept in R8 across the inner loops.
            ctx.R8 = ctx.R1;
            ctx.R1 = (Word(ctx.R13+8,5767256));
            ctx.R3 = ctx.R12;
            // The first destination row pointer is base + R12 × 2.
            ctx.R0 = ctx.R3<<1;
            ctx.R2 = (Word(ctx.R13+12,570499585));
            ctx.R0 += ctx.R2;
            // Counting down from 1 and exiting when the count goes negative (N != V) gives two
            // passes: 1 → 0 loops, 0 → -1 exits.
            ctx.R2 = 0x1;
    L2:
            Scheduler.Cycles += Timing.ROMFetch(5,1,1,0,0);
            if(Scheduler.Cycles >= Scheduler.NextEvent) Lr.HandleEvents(ctx);
            uint _T14 = ctx.R1;
            uint _T15 = _T14;
            Memory.Write32(_T15,ctx.R0);
            ctx.R1 = _T14+4;
            // The second slot gets a pointer 0x40 bytes (32 halfwords) later, which is the row
            // below. R12 gains 0x20 for each slot.
            ctx.R0 += 0x40;
            ctx.R3 = 0x20;
            ctx.R12 += ctx.R3;
            ctx.R2 -= 0x1;
            uint _T4 = ctx.R2;
            uint _T5 = 0;
            uint _T8 = _T4-_T5;
            ctx.N = (int)_T8<0;
            ctx.V = (int)((_T4^_T5)&(_T4^_T8))<0;
            if(ctx.N!=ctx.V) goto L3;
            Scheduler.Cycles += Timing.ROMFetch(1,1,0,0,0);
            goto L2;
    L3:
            Scheduler.Cycles += Timing.ROMFetch(2,0,0,0,0);
            ctx.R4 = 0x0;
            // R4 counts blocks in this row, and R7 keeps the slot base for each block.
            ctx.R7 = ctx.R13;
    L4:
            Scheduler.Cycles += 1+Timing.ROMFetch(8,0,1,0,1);
            if(Scheduler.Cycles >= Scheduler.NextEvent) Lr.HandleEvents(ctx);
            // Table entry address is base + index × 18, computed as ((i << 3) + i) << 1; for
            // example, index 5 gives 90.
            ctx.R1 = (Halfword(ctx.R5,406853696));
            ctx.R0 = ctx.R1<<3;
            ctx.R0 += ctx.R1;
            ctx.R0 <<= 1;
            ctx.R1 = ctx.R10;
            ctx.R3 = ctx.R1+ctx.R0;
            ctx.R5 += 0x2;
            // The next block count is parked in R6 so that R4 can walk the slots.
            ctx.R6 = ctx.R4+0x1;
            ctx.R4 = ctx.R7;
            ctx.R2 = 0x1;
    L5:
            Scheduler.Cycles += 3+Timing.ROMFetch(4,1,3,3,2);
            if(Scheduler.Cycles >= Scheduler.NextEvent) Lr.HandleEvents(ctx);
            // Loads the row's current pointer, copies two consecutive table halfwords there, and
            // writes the advanced pointer back so the next block lands 4 bytes on. Pass one copies
            // halfwords 0–1 to the upper row, and pass two copies 2–3 to the lower row.
            ctx.R0 = (Word(ctx.R4,2147581953));
            ctx.R1 = (Halfword(ctx.R3,855782146));
            Memory.Write16(ctx.R0,(ushort)ctx.R1);
            ctx.R3 += 0x2;
            ctx.R0 += 0x2;
            ctx.R1 = (Halfword(ctx.R3,855782146));
            Memory.Write16(ctx.R0,(ushort)ctx.R1);
            ctx.R3 += 0x2;
            ctx.R0 += 0x2;
            uint _T16 = ctx.R4;
            Memory.Write32(_T16,ctx.R0);
            ctx.R4 = _T16+4;
            ctx.R2 -= 0x1;
            uint _T6 = ctx.R2;
            uint _T7 = 0;
            uint _Tc = _T6-_T7;
            ctx.N = (int)_Tc<0;
            ctx.V = (int)((_T6^_T7)&(_T6^_Tc))<0;
            if(ctx.N!=ctx.V) goto L6;
            Scheduler.Cycles += Timing.ROMFetch(1,1,0,0,0);
            goto L5;
    L6:
            Scheduler.Cycles += Timing.ROMFetch(3,0,0,0,0);
            ctx.R4 = ctx.R6;
            uint _T26 = ctx.R4;
            uint _T27 = 0xf;
            uint _Te = _T26-_T27;
            ctx.N = (int)_Te<0;
            ctx.Z = _Te==0;
            ctx.V = (int)((_T26^_T27)&(_T26^_Te))<0;
            // The loop exits once the count exceeds 15 (signed greater-than: !Z and N == V). That
            // gives 16 blocks filling 32 halfwords per row, matching the 0x40-byte slot stride.
            if(!ctx.Z && ctx.N==ctx.V) goto L7;
            Scheduler.Cycles += Timing.ROMFetch(1,1,0,0,0);
            goto L4;
    L7:
            Scheduler.Cycles += Timing.ROMFetch(4,0,0,0,0);
            ctx.R2 = ctx.R9;
            ctx.R1 = ctx.R8;
            uint _T17 = ctx.R1;
            uint _T18 = 0xa;
            uint _Tf = _T17-_T18;
            ctx.N = (int)_Tf<0;
            ctx.Z = _Tf==0;
            ctx.C = _T17>=_T18;
            ctx.V = (int)((_T17^_T18)&(_T17^_Tf))<0;
            // Rows continue while the 1-based counter is 10 or less, giving 11 grid rows.
            if(!ctx.Z && ctx.N==ctx.V) goto L8;
            Scheduler.Cycles += Timing.ROMFetch(1,1,0,0,0);
            goto L1;
    L8:
            Scheduler.Cycles += 3+Timing.ROMFetch(3,0,2,1,2);
            // Releases the 16 bytes of locals before the saved registers are popped.
            ctx.R13 += 16;
            uint _T19 = ctx.R13;
            uint _T20 = _T19;
            ctx.R3 = Memory.Read32(_T20,1184974497);
            ctx.R4 = Memory.Read32(_T20+4,1184974497);
            ctx.R5 = Memory.Read32(_T20+8,1184974497);
            Scheduler.Cycles -= Timing.SequentialSaving(_T20, 3);
            ctx.R13 = _T19+12;
            // Restores R8–R10; R3–R5 are left holding copies until they are overwritten below.
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint _T21 = ctx.R13;
            uint _T22 = _T21;
            // Restores R4–R7 from the first group pushed at entry.
            ctx.R4 = Memory.Read32(_T22,1191200512);
            ctx.R5 = Memory.Read32(_T22+4,1191200512);
            ctx.R6 = Memory.Read32(_T22+8,1191200512);
            ctx.R7 = Memory.Read32(_T22+12,1191200512);
            Scheduler.Cycles -= Timing.SequentialSaving(_T22, 4);
            ctx.R13 = _T21+16;
            uint _T23 = ctx.R13;
            uint _T24 = _T23;
            ctx.R0 = Memory.Read32(_T24,3052451312);
            ctx.R13 = _T23+4;
            uint _T25 = ctx.R0;
            Scheduler.Cycles += Timing.JumpCycles(_T25,(_T25&1)!=0);
            if((_T25&0xfffffffe) == _T9)
                return;
            // The same return and jump check as above; the rejected window here is 158 values
            // starting at 134889206.
            if((_T25&0xfffffffe)-134889206 < 158)
                throw Lr.JumpError("RenderChunksToBgTilemap_2x2", 134889362, _T25);
            Lr.IndirectJump(ctx, _T25);
        }
        /// <summary>
        /// Performs the same 11 × 16 block expansion as RenderChunksToBgTilemap_2x2 for two layers
        /// at once, using the shared table at +28. Indices from +32 go to the destination at +40,
        /// and indices from +36 go to the destination at +44, both starting at the same offset.
        /// Per-row state lives in 52 bytes of locals. Slots for the first layer are at sp+0 and
        /// sp+4, and for the second at sp+8 and sp+12. The locals also hold pointers to those
        /// slots, the destination bases, the table, the next rows, the row counter and a shared
        /// destination offset.
        /// </summary>
        public static void RenderChunksToBgTilemaps_2x2(RecompContext ctx) {
            uint _T9 = ctx.R14 & 0xfffffffe;
            Scheduler.Cycles += 7+Timing.ROMFetch(5,5,9,5,5);
            if(Scheduler.Cycles >= Scheduler.NextEvent) Lr.HandleEvents(ctx);
            uint _T10 = ctx.R13;
            uint _T11 = _T10-20;
            Memory.Write32(_T11,ctx.R4);
            Memory.Write32(_T11+4,ctx.R5);
            Memory.Write32(_T11+8,ctx.R6);
            Memory.Write32(_T11+12,ctx.R7);
            Memory.Write32(_T11+16,ctx.R14);
            Scheduler.Cycles -= Timing.SequentialSaving(_T11, 5);
            ctx.R13 = _T10-20;
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint _T12 = ctx.R13;
            uint _T13 = _T12-12;
            Memory.Write32(_T13,ctx.R5);
            Memory.Write32(_T13+4,ctx.R6);
            Memory.Write32(_T13+8,ctx.R7);
            Scheduler.Cycles -= Timing.SequentialSaving(_T13, 3);
            ctx.R13 = _T12-12;
            ctx.R13 -= 52;
            ctx.R1 = (Word(ctx.R0+68,1812098050));
            ctx.R1 <<= 6;
            ctx.R2 = (Word(ctx.R0+64,4784201));
            ctx.R1 += ctx.R2;
            ctx.R1 <<= 1;
            ctx.R2 = (Word(ctx.R0+32,1782737474));
            // Both source pointers are advanced by the same start offset.
            ctx.R3 = ctx.R2+ctx.R1;
            ctx.R2 = (Word(ctx.R0+36,553656576));
            ctx.R2 += ctx.R1;
            ctx.R1 = 0x0;
            ctx.R4 = (Word(ctx.R0+40,1791322821));
            Memory.Write32(ctx.R13+44,ctx.R4);
            ctx.R5 = (Word(ctx.R0+44,1774217664));
            Memory.Write32(ctx.R13+24,ctx.R5);
            ctx.R0 = (Word(ctx.R0+28,1181238888));
            Memory.Write32(ctx.R13+28,ctx.R0);
            ctx.R0 = ctx.R13;
            Memory.Write32(ctx.R13+16,ctx.R0);
            ctx.R4 = ctx.R13;
            ctx.R4 += 8;
            Memory.Write32(ctx.R13+20,ctx.R4);
            ctx.R5 = 0x0;
            // sp+48 is a byte offset shared by both destinations. It grows by 0x40 per slot and by
            // 0x80 per grid row, doing the job R12 does in RenderChunksToBgTilemap_2x2.
            Memory.Write32(ctx.R13+48,ctx.R5);
    L1:
            Scheduler.Cycles += 5+Timing.ROMFetch(6,3,4,4,1);
            if(Scheduler.Cycles >= Scheduler.NextEvent) Lr.HandleEvents(ctx);
            ctx.R8 = ctx.R3;
            ctx.R12 = ctx.R2;
            ctx.R0 = ctx.R8;
            ctx.R0 += 0x80;
            // The following rows, 0x80 bytes on, are saved at sp+32 and sp+36 for L7, since R9 is
            // needed for the table.
            Memory.Write32(ctx.R13+32,ctx.R0);
            ctx.R4 = ctx.R12;
            ctx.R4 += 0x80;
            Memory.Write32(ctx.R13+36,ctx.R4);
            ctx.R1 += 0x1;
            Memory.Write32(ctx.R13+40,ctx.R1);
            // R2 and R3 walk the two slot groups. R0 and R1 are the first row pointers into the
            // +40 and +44 destinations at the current offset.
            ctx.R3 = (Word(ctx.R13+20,2634849548));
            ctx.R2 = (Word(ctx.R13+16,2550568966));
            ctx.R5 = (Word(ctx.R13+48,405346345));
            ctx.R0 = (Word(ctx.R13+24,2618006539));
            ctx.R1 = ctx.R5+ctx.R0;
            ctx.R4 = (Word(ctx.R13+44,620832001));
            ctx.R0 = ctx.R5+ctx.R4;
            ctx.R5 = 0x1;
    L2:
            Scheduler.Cycles += 1+Timing.ROMFetch(3,2,3,1,1);
            if(Scheduler.Cycles >= Scheduler.NextEvent) Lr.HandleEvents(ctx);
            uint _T14 = ctx.R2;
            uint _T15 = _T14;
            Memory.Write32(_T15,ctx.R0);
            ctx.R2 = _T14+4;
            uint _T16 = ctx.R3;
            uint _T17 = _T16;
            Memory.Write32(_T17,ctx.R1);
            ctx.R3 = _T16+4;
            ctx.R1 += 0x40;
            ctx.R0 += 0x40;
            ctx.R4 = (Word(ctx.R13+48,2483852300));
            ctx.R4 += 0x40;
            Memory.Write32(ctx.R13+48,ctx.R4);
            ctx.R5 -= 0x1;
            uint _T7 = ctx.R5;
            uint _T8 = 0;
            uint _Tb = _T7-_T8;
            ctx.N = (int)_Tb<0;
            ctx.V = (int)((_T7^_T8)&(_T7^_Tb))<0;
            if(ctx.N!=ctx.V) goto L3;
            Scheduler.Cycles += Timing.ROMFetch(1,1,0,0,0);
            goto L2;
    L3:
            Scheduler.Cycles += 1+Timing.ROMFetch(1,0,1,0,1);
            ctx.R2 = 0x0;
            ctx.R5 = (Word(ctx.R13+28,1178617408));
            ctx.R9 = ctx.R5;
    L4:
            Scheduler.Cycles += 4+Timing.ROMFetch(16,0,2,1,3);
            if(Scheduler.Cycles >= Scheduler.NextEvent) Lr.HandleEvents(ctx);
            ctx.R0 = ctx.R8;
            ctx.R1 = (Halfword(ctx.R0,406853696));
            ctx.R0 = ctx.R1<<3;
            ctx.R0 += ctx.R1;
            ctx.R0 <<= 1;
            ctx.R1 = ctx.R9;
            // Entry for the index from the +32 source, at base + index × 18.
            ctx.R4 = ctx.R1+ctx.R0;
            ctx.R5 = 0x2;
            ctx.R8 += ctx.R5;
            ctx.R0 = ctx.R12;
            ctx.R1 = (Halfword(ctx.R0,406853696));
            ctx.R0 = ctx.R1<<3;
            ctx.R0 += ctx.R1;
            ctx.R0 <<= 1;
            ctx.R1 = ctx.R9;
            // Entry for the index from the +36 source.
            ctx.R3 = ctx.R1+ctx.R0;
            ctx.R12 += ctx.R5;
            // R5 counts up here; exiting once it exceeds 1 still gives two passes (1 loops, 2
            // exits).
            ctx.R5 = 0x0;
            ctx.R2 += 0x1;
            ctx.R10 = ctx.R2;
            // R7 points at the second layer's slots (sp+8) and R6 at the first layer's slots
            // (sp+0).
            ctx.R7 = (Word(ctx.R13+20,1748068401));
            ctx.R6 = (Word(ctx.R13+16,1748658234));
    L5:
            Scheduler.Cycles += 6+Timing.ROMFetch(6,1,5,7,4);
            if(Scheduler.Cycles >= Scheduler.NextEvent) Lr.HandleEvents(ctx);
            // Each pass copies two halfwords per layer into that layer's current row and writes
            // the advanced pointers back. Pass one fills the upper rows from halfwords 0–1, and
            // pass two fills the lower rows from halfwords 2–3.
            ctx.R1 = (Word(ctx.R6,2283833376));
            ctx.R2 = (Word(ctx.R7,2148040712));
            ctx.R0 = (Halfword(ctx.R4,872559618));
            Memory.Write16(ctx.R1,(ushort)ctx.R0);
            ctx.R4 += 0x2;
            ctx.R1 += 0x2;
            ctx.R0 = (Halfword(ctx.R4,872559618));
            Memory.Write16(ctx.R1,(ushort)ctx.R0);
            ctx.R4 += 0x2;
            ctx.R1 += 0x2;
            ctx.R0 = (Halfword(ctx.R3,855782146));
            Memory.Write16(ctx.R2,(ushort)ctx.R0);
            ctx.R3 += 0x2;
            ctx.R2 += 0x2;
            ctx.R0 = (Halfword(ctx.R3,855782146));
            Memory.Write16(ctx.R2,(ushort)ctx.R0);
            ctx.R3 += 0x2;
            ctx.R2 += 0x2;
            uint _T18 = ctx.R6;
            Memory.Write32(_T18,ctx.R1);
            ctx.R6 = _T18+4;
            uint _T19 = ctx.R7;
            Memory.Write32(_T19,ctx.R2);
            ctx.R7 = _T19+4;
            ctx.R5 += 0x1;
            uint _T20 = ctx.R5;
            uint _T21 = 0x1;
            uint _T22 = _T20-_T21;
            ctx.N = (int)_T22<0;
            ctx.Z = _T22==0;
            ctx.V = (int)((_T20^_T21)&(_T20^_T22))<0;
            if(!ctx.Z && ctx.N==ctx.V) goto L6;
            Scheduler.Cycles += Timing.ROMFetch(1,1,0,0,0);
            goto L5;
    L6:
            Scheduler.Cycles += Timing.ROMFetch(3,0,0,0,0);
            ctx.R2 = ctx.R10;
            uint _T23 = ctx.R2;
            uint _T24 = 0xf;
            uint _Td = _T23-_T24;
            ctx.N = (int)_Td<0;
            ctx.Z = _Td==0;
            ctx.V = (int)((_T23^_T24)&(_T23^_Td))<0;
            // Exits after 16 blocks, as in the single-layer routine.
            if(!ctx.Z && ctx.N==ctx.V) goto L7;
            Scheduler.Cycles += Timing.ROMFetch(1,1,0,0,0);
            goto L4;
    L7:
            Scheduler.Cycles += 3+Timing.ROMFetch(1,0,1,2,1);
            ctx.R3 = (Word(ctx.R13+32,2567608586));
            ctx.R2 = (Word(ctx.R13+36,688531722));
            ctx.R1 = (Word(ctx.R13+40,3719028139));
            uint _T25 = ctx.R1;
            uint _T26 = 0xa;
            uint _Tf = _T25-_T26;
            ctx.N = (int)_Tf<0;
            ctx.Z = _Tf==0;
            ctx.C = _T25>=_T26;
            ctx.V = (int)((_T25^_T26)&(_T25^_Tf))<0;
            // Reloads the next source rows and the counter; 11 grid rows in total.
            if(!ctx.Z && ctx.N==ctx.V) goto L8;
            Scheduler.Cycles += Timing.ROMFetch(1,1,0,0,0);
            goto L1;
    L8:
            Scheduler.Cycles += 3+Timing.ROMFetch(3,0,2,1,2);
            // Releases the 52 bytes of locals.
            ctx.R13 += 52;
            uint _T27 = ctx.R13;
            uint _T28 = _T27;
            ctx.R3 = Memory.Read32(_T28,1184974497);
            ctx.R4 = Memory.Read32(_T28+4,1184974497);
            ctx.R5 = Memory.Read32(_T28+8,1184974497);
            Scheduler.Cycles -= Timing.SequentialSaving(_T28, 3);
            ctx.R13 = _T27+12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint _T29 = ctx.R13;
            uint _T30 = _T29;
            ctx.R4 = Memory.Read32(_T30,1191200512);
            ctx.R5 = Memory.Read32(_T30+4,1191200512);
            ctx.R6 = Memory.Read32(_T30+8,1191200512);
            ctx.R7 = Memory.Read32(_T30+12,1191200512);
            Scheduler.Cycles -= Timing.SequentialSaving(_T30, 4);
            ctx.R13 = _T29+16;
            uint _T31 = ctx.R13;
            uint _T32 = _T31;
            ctx.R0 = Memory.Read32(_T32,0);
            ctx.R13 = _T31+4;
            uint _T33 = ctx.R0;
            Scheduler.Cycles += Timing.JumpCycles(_T33,(_T33&1)!=0);
            if((_T33&0xfffffffe) == _T9)
                return;
            // The rejected window here is 240 values starting at 134889366; other targets go to
            // IndirectJump.
            if((_T33&0xfffffffe)-134889366 < 240)
                throw Lr.JumpError("RenderChunksToBgTilemaps_2x2", 134889604, _T33);
            Lr.IndirectJump(ctx, _T33);
        }
    }
}
