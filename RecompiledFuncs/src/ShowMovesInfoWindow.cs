/*
 * Runs a menu that pages through a run of consecutive 8-byte table entries, reacting to button and
 * touch input until it is left. On entry R0 is the table base, R1 the starting index and R2 the
 * index bound. The first two are spilled to the frame at sp+116 and sp+120 and re-read for every
 * page. A prefix scan counts the entries in the run into R9. An outer loop then redraws the page
 * for the selected offset R4, and an inner loop polls input once per frame. R7 carries the outcome
 * to the loop tail, where 1 exits, 0 redraws and 2 opens a statuses menu before redrawing.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Uses the guest calling convention: R0–R2 are inputs, R4–R10 are pushed below and popped
        /// before leaving, and ctx.R14 holds the return address.
        /// </summary>
        public static void ShowMovesInfoWindow(RecompContext ctx) {
            // The Thumb bit is cleared so the final jump can compare the popped return address
            // against this value and return normally when they match.
            uint entry_R14 = ctx.R14 & ~1u;
            // Charges the prologue fetch cost and lets pending scheduler events run before any
            // guest state changes. The same check repeats at each loop head, so a menu that stays
            // open still services events.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 3, 3, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4–R7 and the link register as one 20-byte block, lowest register at the
                // lowest address, matching the pop order in the epilogue.
                uint r13 = ctx.R13;
                uint ea = r13 - 20u;
                Memory.Write32(ea, ctx.R4); Memory.Write32(ea + 4u, ctx.R5); Memory.Write32(ea + 8u, ctx.R6); Memory.Write32(ea + 12u, ctx.R7); Memory.Write32(ea + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 5);
                ctx.R13 = r13 - 20u;
            }
            // R8–R10 are copied into R5–R7 and pushed as a second 12-byte block. R5–R7 can be
            // overwritten afterwards because their own values were saved first.
            ctx.R7 = ctx.R10; ctx.R6 = ctx.R9; ctx.R5 = ctx.R8;
            {
                uint r13 = ctx.R13;
                uint ea = r13 - 12u;
                Memory.Write32(ea, ctx.R5); Memory.Write32(ea + 4u, ctx.R6); Memory.Write32(ea + 8u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 3);
                ctx.R13 = r13 - 12u;
            }
            // Reserves a 124-byte frame. sp+0 is the buffer passed to sub_80140B4 and
            // DungeonShowWindows, sp+20 holds a pointer to sp+112, sp+96 is scratch kept in R10,
            // sp+112 is a 4-byte record, sp+116 the table base and sp+120 the start index.
            ctx.R13 = ctx.R13 - 124u;
            Memory.Write32(ctx.R13 + 116u, ctx.R0); Memory.Write32(ctx.R13 + 120u, ctx.R1);
            // Copies the index bound into R4, setting flags as an add of zero would. These flags
            // are replaced before this method next branches on them.
            uint a0 = ctx.R2, v0 = 0, sum0 = (uint)(a0 + v0);
            ctx.N = (int)sum0 < 0; ctx.Z = sum0 == 0; ctx.C = sum0 < a0; ctx.V = (int)((a0 ^ sum0) & (v0 ^ sum0)) < 0;
            ctx.R4 = sum0;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // ctx.R14 gets the odd return address, as a Thumb BL would set it. The resume check
            // after the call uses the same value with bit 0 cleared: 134625357 becomes 134625356.
            ctx.R14 = 134625357u;
            sub_80140B4(ctx);
            // If the callee is unwinding the recompiled call stack and this return point is not
            // where it resumes, the method exits at once without running its epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625356u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 0, 1);
            ctx.R0 = ctx.R13 + 112u;
            // Slot sp+20 of the buffer receives the address of the record at sp+112, so the buffer
            // carries a pointer to the record the page loop fills.
            Memory.Write32(ctx.R13 + 20u, ctx.R0);
            // R9 is the run length and starts at 1 because the starting entry is always counted.
            // R1 doubles as the bit-0 mask for the first test.
            ctx.R1 = 1u; ctx.R9 = ctx.R1;
            // R3 becomes the first candidate index after the start entry; for example, start 4
            // gives 5. The scan ends once R3 reaches the bound in R4.
            ctx.R3 = Word(ctx.R13 + 120u, 2853743128u);
            ctx.R3 = ctx.R3 + 1u;
            // R10 keeps sp+96 across calls. It is the fourth argument to unk_PrintMoveDescription
            // and the second to ShowStatusesDescriptionMenu.
            ctx.R2 = ctx.R13 + 96u;
            ctx.R10 = ctx.R2;
            {
                // Signed compare of R3 with R4. N equals V exactly when R3 >= R4 as signed values,
                // so no candidate is in range and the run stays at 1.
                uint ra = ctx.R3, rb = ctx.R4, vd = (uint)(ra - rb);
                ctx.N = (int)vd < 0; ctx.V = (int)((ra ^ rb) & (ra ^ vd)) < 0;
            }
            if (ctx.N == ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
            // Entries are 8 bytes, so index*8 plus the table base addresses the candidate. Only
            // its first byte, used as a flags byte, is read.
            ctx.R0 = ctx.R3 << 3;
            ctx.R1 = Word(ctx.R13 + 116u, 2014410769u);
            ctx.R2 = ctx.R0 + ctx.R1;
            ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
            ctx.R0 = ctx.R9;
            ctx.R0 = ctx.R0 & ctx.R1;
            // The first candidate must have bit 0 set to join the run; if it lacks it, R9 stays 1.
            ctx.Z = ctx.R0 == 0; if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R6 and R5 hold the masks for bit 1 and bit 0 inside the scan loop.
                ctx.R6 = 2u; ctx.R5 = 1u;
                // Each pass counts the current entry only if its bit 1 is set, then steps to the
                // next index, which must be below the bound and have bit 0. Example: start 0,
                // bound 4, flags 0x03 at index 1 and 0x01 at index 2. Index 1 has bit 1, so R9
                // becomes 2 and R3 becomes 2. Index 2 has bit 0 but not bit 1, so the scan ends
                // with R9 = 2.
                do {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                    ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                    ctx.R0 = ctx.R6;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0; if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); break; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R0 = 1u; ctx.R9 = ctx.R9 + ctx.R0;
                    ctx.R2 = ctx.R2 + 8u;
                    ctx.R3 = ctx.R3 + 1u;
                    { uint ra = ctx.R3, rb = ctx.R4, vd = (uint)(ra - rb);
                        ctx.N = (int)vd < 0; ctx.V = (int)((ra ^ rb) & (ra ^ vd)) < 0; }
                    // Stops when the next index reaches the bound, so the run never reaches an
                    // index at or past R4.
                    if (ctx.N == ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); break; }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                    ctx.R0 = ctx.R5;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0; if (ctx.Z) { break; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
            }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 0, 0, 1);
            // R4 becomes the selected offset within the run, starting at 0. R6 becomes the base of
            // a fixed state block whose fields are rewritten for every page.
            ctx.R4 = 0u; ctx.R6 = 0x202EE10u;
            do {
            // Each pass rebuilds and redraws one page for offset R4. The loop ends only through
            // the break at the tail when R7 is 1.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(10, 8, 9, 6, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
                // R7 is the zero source for the stores below and the outcome read at L096. Paths
                // that never set it redraw the page.
                ctx.R7 = 0u;
                ctx.R1 = ctx.R9;
                ctx.R2 = ctx.R13 + 112u;
                // Fills the record at sp+112 with the run length, the selected offset, the
                // constant 12 and a zero byte. Each value is truncated to a byte.
                Memory.Write8(ctx.R2, (byte)(ctx.R1));
                ctx.R1 = ctx.R2;
                Memory.Write8(ctx.R1 + 1u, (byte)(ctx.R4));
                ctx.R0 = 12u;
                Memory.Write8(ctx.R1 + 2u, (byte)(ctx.R0));
                Memory.Write8(ctx.R1 + 3u, (byte)(ctx.R7));
                // Offsets 30 and 32 of the state block get the selected offset and the run length
                // as halfwords.
                Memory.Write16(ctx.R6 + 30u, (ushort)(ctx.R4));
                ctx.R0 = ctx.R9;
                Memory.Write16(ctx.R6 + 32u, (ushort)(ctx.R0));
                ctx.R1 = 0x2027370u;
                ctx.R2 = 0u;
                // Reads a signed halfword at 0x2027370 and stores (v+23)*8 at offset 12; for
                // example, 2 gives 25*8 = 200.
                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 12583104u);
                ctx.R0 = ctx.R0 + 23u;
                ctx.R0 = ctx.R0 << 3;
                Memory.Write16(ctx.R6 + 12u, (ushort)(ctx.R0));
                ctx.R2 = 2u;
                // The next signed halfword gives (v+1)*8-2 at offset 14; for example, 3 gives 30.
                // Results are truncated to 16 bits.
                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 12583104u);
                ctx.R0 = ctx.R0 + 1u;
                ctx.R0 = ctx.R0 << 3;
                ctx.R0 = ctx.R0 - 2u;
                Memory.Write16(ctx.R6 + 14u, (ushort)(ctx.R0));
                // Clears offsets 20 and 4, sets offset 6 to 16 and zeroes the word at offset 0,
                // all before the touch state at offset 40 is reset.
                Memory.Write16(ctx.R6 + 20u, (ushort)(ctx.R7));
                Memory.Write16(ctx.R6 + 4u, (ushort)(ctx.R7));
                ctx.R0 = 16u;
                Memory.Write16(ctx.R6 + 6u, (ushort)(ctx.R0));
                Memory.Write32(ctx.R6 + 0u, ctx.R7);
                // R0 points at offset 40 of the state block, 0x202EE38. The inner loop later
                // passes the same address to GetTouchScreenMenuInput.
                ctx.R0 = ctx.R6;
                {
                    uint a0e2 = ctx.R0, v0e2 = 40, se = (uint)(a0e2 + v0e2);
                    ctx.N = (int)se < 0; ctx.Z = se == 0; ctx.C = se < a0e2; ctx.V = (int)((a0e2 ^ se) & (v0e2 ^ se)) < 0;
                    ctx.R0 = se;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134625499u;
                ResetTouchScreenMenuInput(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625498u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 2, 0);
                // Offsets 24, 26 and 28 are zeroed after the reset call and before
                // DungeonShowWindows runs.
                Memory.Write16(ctx.R6 + 24u, (ushort)(ctx.R7));
                Memory.Write16(ctx.R6 + 26u, (ushort)(ctx.R7));
                Memory.Write16(ctx.R6 + 28u, (ushort)(ctx.R7));
                // DungeonShowWindows receives the frame buffer at sp in R0 and 1 in R1.
                ctx.R0 = ctx.R13;
                {
                    uint v1e = 1, va = (uint)(v1e);
                    ctx.N = (int)va < 0; ctx.Z = va == 0;
                    ctx.R1 = va;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134625513u;
                DungeonShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625512u)) { return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 0, 2, 0, 2);
                // Builds the selected entry's address as (start + R4) * 8 + table base; for
                // example, start 4, offset 1 and base B give B + 40. R0 = R4, R2 = 0 and R3 =
                // sp+96 complete the arguments.
                ctx.R0 = Word(ctx.R13 + 120u, 13172937u);
                ctx.R1 = ctx.R0 + ctx.R4;
                ctx.R1 = ctx.R1 << 3;
                ctx.R2 = Word(ctx.R13 + 116u, 471866400u);
                ctx.R1 = ctx.R2 + ctx.R1;
                {
                    uint a0f5 = ctx.R4, v0f5 = 0, sf = (uint)(a0f5 + v0f5);
                    ctx.C = sf < a0f5; ctx.V = (int)((a0f5 ^ sf) & (v0f5 ^ sf)) < 0;
                    ctx.R0 = sf;
                }
                {
                    uint v2f = 0x0; ctx.N = (int)v2f < 0; ctx.Z = v2f == 0;
                    ctx.R2 = v2f;
                }
                ctx.R3 = ctx.R10;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134625533u;
                unk_PrintMoveDescription(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625532u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // The returned value stays in R8 for the whole page. When it is nonzero, the arrow
                // is drawn every frame, a confirm yields outcome 2, and the value is passed to
                // ShowStatusesDescriptionMenu.
                ctx.R8 = ctx.R0;
                // Runs once per frame until an input path jumps to L096 or a next-item input
                // breaks out. With none of the checked inputs, it loops back here.
                do {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = ctx.R8;
                    { uint a0g = ctx.R0, v0g = 0, sg = (uint)(a0g - v0g);
                        ctx.N = (int)sg < 0; ctx.Z = sg == 0;
                        ctx.C = a0g >= v0g; ctx.V = (int)((a0g ^ v0g) & (a0g ^ sg)) < 0; }
                    // The arrow call is skipped when R8 is zero.
                    if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L059; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134625545u;
                    ShowStatusDescriptionMenuArrow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625544u)) { return; }
                    L059:
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    // R5 keeps the touch state address. The bytes at R5+1 to R5+4 are checked as
                    // alternatives to the button bits tested below.
                    ctx.R5 = 0x202EE38u;
                    {
                        uint ag = ctx.R5, vg = 0, sgg = (uint)(ag + vg);
                        ctx.C = sgg < ag; ctx.V = (int)((ag ^ sgg) & (vg ^ sgg)) < 0;
                        ctx.R0 = sgg;
                    }
                    {
                        uint v3g = 0x0; ctx.N = (int)v3g < 0; ctx.Z = v3g == 0;
                        ctx.R1 = v3g;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134625555u;
                    GetTouchScreenMenuInput(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625554u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint v4g = 0x1C; ctx.N = (int)v4g < 0; ctx.Z = v4g == 0;
                        ctx.R0 = v4g;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134625561u;
                    DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625560u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134625565u;
                    GetConfirmationButtons(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625564u)) { return; }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    // The buttons from GetConfirmationButtons are masked with the halfword at
                    // 0x20255F2. R1 keeps the raw halfword, which is later tested against bits 2,
                    // 0x20 and 0x10.
                    ctx.R1 = 0x20255F0u;
                    ctx.R1 = Halfword(ctx.R1 + 2u, 671098880u);
                    ctx.R0 = ctx.R0 & ctx.R1;
                    { uint agh = ctx.R0, vgh = 0, sgh = (uint)(agh - vgh);
                        ctx.N = (int)sgh < 0; ctx.Z = sgh == 0;
                        ctx.C = agh >= vgh; ctx.V = (int)((agh ^ vgh) & (agh ^ sgh)) < 0; }
                    // A confirm happens when the masked buttons are nonzero or the touch byte at
                    // R5+1 is set. Otherwise the cancel checks run at L048.
                    if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L066; }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R5 + 1u, 3490697231u);
                    { uint agi = ctx.R0, vgi = 0, sgi = (uint)(agi - vgi);
                        ctx.N = (int)sgi < 0; ctx.Z = sgi == 0;
                        ctx.C = agi >= vgi; ctx.V = (int)((agi ^ vgi) & (agi ^ sgi)) < 0; }
                    if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L048; }
                    L066:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134625585u;
                    PlayDungeonConfirmationSE(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625584u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // A confirm gives outcome 1, leaving the menu, when R8 is zero. It gives
                    // outcome 2, opening the statuses menu, when R8 is nonzero.
                    ctx.R7 = 1u;
                    ctx.R1 = ctx.R8;
                    { uint agk = ctx.R1, vgk = 0;
                        ctx.Z = agk == vgk; }
                    if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L096; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R7 = 2u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L096;
                    // Cancel is value 2 of the halfword or the touch byte at R5+2. It plays the
                    // cancel sound and always gives outcome 1.
                    L048:
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 2u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    { uint agn = ctx.R0, vgn = 0, sgn = (uint)(agn - vgn);
                        ctx.N = (int)sgn < 0; ctx.Z = sgn == 0;
                        ctx.C = agn >= vgn; ctx.V = (int)((agn ^ vgn) & (agn ^ sgn)) < 0; }
                    if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L05b; }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R5 + 2u, 3489910787u);
                    { uint agq = ctx.R0, vgq = 0, sgq = (uint)(agq - vgq);
                        ctx.N = (int)sgq < 0; ctx.Z = sgq == 0;
                        ctx.C = agq >= vgq; ctx.V = (int)((agq ^ vgq) & (agq ^ sgq)) < 0; }
                    if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L04b; }
                    L05b:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134625631u;
                    PlayDungeonCancelSE(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625630u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R7 = 1u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L096;
                    // Value 0x20 of the halfword or the touch byte at R5+4 moves the selection
                    // back by one.
                    L04b:
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0x20;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    { uint a0u = ctx.R0;
                        ctx.Z = a0u == 0; }
                    if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L064; }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R5 + 4u, 3490369546u);
                    { uint au = ctx.R0;
                        ctx.Z = au == 0; }
                    if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L057; }
                    // R0 keeps the old offset. Moving back from offset 0 wraps to the last item,
                    // because R4 is set to the run length before the decrement; with R9 = 3,
                    // offset 0 becomes 2.
                    L064:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R4;
                    { uint av = ctx.R4, vv = 0;
                        ctx.Z = av == vv; }
                    if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L047; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = ctx.R9;
                    L047:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 - 1u;
                    { uint ax = ctx.R0, ay = ctx.R4, su2 = (uint)(ax - ay);
                        ctx.Z = su2 == 0; ctx.C = ax >= ay; ctx.V = (int)((ax ^ ay) & (ax ^ su2)) < 0; }
                    // Old and new offsets match only for a one-item run, where 0 wraps to 0. No
                    // sound plays then.
                    if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L096; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint v5a = 0x0; ctx.N = (int)v5a < 0; ctx.Z = v5a == 0;
                        ctx.R0 = v5a;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134625669u;
                    // The cursor sound plays with R0 = 0. R7 is not set on this path, so L096
                    // redraws the page at the new offset.
                    PlayDungeonCursorSE(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625668u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L096;
                    // Value 0x10 of the halfword or the touch byte at R5+3 leaves the frame loop
                    // to advance the selection. With none of these inputs the loop runs another
                    // frame.
                    L057:
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 16u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    { uint a0v = ctx.R0;
                        ctx.Z = a0v == 0; }
                    if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); break; }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R5 + 3u, 3501510836u);
                    { uint av = ctx.R0, vv = 0;
                        ctx.Z = av == vv; }
                    if (!ctx.Z) { break; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
                // Advancing from the last offset (run length minus 1) wraps to 0; otherwise R4
                // grows by one. With R9 = 3, offset 2 becomes 0 and offset 1 becomes 2. R1 keeps
                // the old offset for the comparison below.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R1 = ctx.R4;
                ctx.R0 = ctx.R9;
                ctx.R0 = ctx.R0 - 1u;
                { uint av = ctx.R4, vv = ctx.R0; uint su0v = (uint)(av - vv);
                    ctx.Z = su0v == 0; }
                if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L067; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R4 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L068;
                L067:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 1u;
                L068:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                { uint av = ctx.R1, vv = ctx.R4; uint sav = (uint)(av - vv);
                    ctx.Z = sav == 0; ctx.C = av >= vv; ctx.V = (int)((av ^ vv) & (av ^ sav)) < 0; }
                // The cursor sound is skipped when the offset did not change, which happens only
                // for a one-item run.
                if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L096; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint v70 = 0x0; ctx.N = (int)v70 < 0; ctx.Z = v70 == 0;
                    ctx.R0 = v70;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134625711u;
                PlayDungeonCursorSE(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625710u)) { return; }
                // Dispatches on R7. 1 exits the page loop and 0 redraws at the current offset. Any
                // other value redraws after the statuses menu, which is skipped when R8 is zero.
                L096:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint a97 = ctx.R7, v97 = 1u, s97 = (uint)(a97 - v97);
                    ctx.Z = s97 == 0; ctx.C = a97 >= v97; ctx.V = (int)((a97 ^ v97) & (a97 ^ s97)) < 0;
                }
                if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); break; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                { uint av = ctx.R7, vv = 0;
                    ctx.Z = av == vv; }
                if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L09c; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                continue;
                L09c:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R2 = ctx.R8;
                { uint av = ctx.R2, vv = 0, sav = (uint)(av - vv);
                    ctx.N = (int)sav < 0; ctx.Z = sav == 0;
                    ctx.C = av >= vv; ctx.V = (int)((av ^ vv) & (av ^ sav)) < 0; }
                if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L0a4; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                continue;
                L0a4:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
                ctx.R1 = ctx.R10;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134625737u;
                // Passes the value kept in R8 and the sp+96 scratch. The page is then rebuilt from
                // the top of the loop.
                ShowStatusesDescriptionMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625736u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);
            // Once the page loop exits, sub_803EAF0 is called with R0 = 0 and R1 = 0 before the
            // frame is torn down.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            {
                uint v7a = 0x0; ctx.N = (int)v7a < 0; ctx.Z = v7a == 0;
                ctx.R1 = v7a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134625747u;
            sub_803EAF0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625746u)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);

            // Releases the 124-byte frame, then pops the saved R8–R10 through R3–R5, because Thumb
            // pops only reach the low registers.
            ctx.R13 = ctx.R13 + 124u;
            {
                uint sp0 = ctx.R13;
                ctx.R3 = Memory.Read32(sp0, 1184974497u); ctx.R4 = Memory.Read32(sp0 + 4u, 1184974497u); ctx.R5 = Memory.Read32(sp0 + 8u, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp0, 3);
                ctx.R13 = sp0 + 12u;
            }
            ctx.R8 = ctx.R3; ctx.R9 = ctx.R4; ctx.R10 = ctx.R5;
            {
                // Restores R4–R7 from the first block. The saved link register is then popped into
                // R0, so R0 no longer holds anything from the body.
                uint r13 = ctx.R13;
                uint ea = r13;
                ctx.R4 = Memory.Read32(ea, 1191200512u); ctx.R5 = Memory.Read32(ea + 4u, 1191200512u); ctx.R6 = Memory.Read32(ea + 8u, 1191200512u); ctx.R7 = Memory.Read32(ea + 12u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 4);
                ctx.R13 = r13 + 16u;
            }
            {
                uint r13 = ctx.R13;
                uint ea = r13;
                ctx.R0 = Memory.Read32(ea, 0u);
                ctx.R13 = r13 + 4u;
            }
            {
                // Charges the jump cost, then returns normally when the popped address equals the
                // entry link address with bit 0 cleared.
                uint _t = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_t, (_t & 1u) != 0);
                if ((_t & ~1u) != entry_R14) {
                    // Any other target inside the 428 bytes starting at 134625334 raises a jump
                    // error. A target outside that range is handed to IndirectJump.
                    if ((_t & ~1u) >= 134625334u && ((_t & ~1u) - 134625334u) < 428u) {
                        throw Recomp.JumpError("ShowMovesInfoWindow", 134625760u, _t);
                    }
                    Recomp.IndirectJump(ctx, _t);
                }
            }
        }
    }
}
