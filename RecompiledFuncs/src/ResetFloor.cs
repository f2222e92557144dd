/*
 * Calls ResetTile for every cell of a 56-column by 32-row grid (x = R6 from 0 to 55, y = R7 from 0
 * to 31), then works on two more areas reached through a word loaded from one fixed address. Guest
 * registers and memory are read and written through the RecompContext. For each cell it passes x
 * and y to GetTileMut in R0/R1 and hands whatever GetTileMut leaves in R0 to ResetTile. It then
 * tests the coordinates of neighbouring cells against the grid limits, and if any of them falls
 * outside, it calls GetTileMut again and sets bit 0x10 in the halfword at the returned address.
 * After the grid it writes 0xFFFF to two halfwords and calls ResetTile on 64 consecutive 24-byte
 * records. It then clears one halfword and stores zero through 64 pointers taken from a table.
 * Guest cycle costs accumulate in Scheduler.Cycles, due events run at loop heads, and unwinding is
 * honoured after every call.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {

    public static partial class Original {
        /// <summary>
        /// Takes no guest arguments. On entry it reads only R13, R14 and R8, restores R4 to R8
        /// before leaving, and leaves R0 to R3 and the flags changed.
        /// </summary>
        public static void ResetFloor(RecompContext ctx) {
            // Keeps the entry return address with bit 0 cleared so the final jump can be matched
            // as an ordinary return; for example, R14 = 0x08000101 gives g4 = 0x08000100.
            uint g4 = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 2, 0, 0);
            // Pending scheduler events run before the prologue, so any event due from earlier
            // cycles is handled before this method touches guest memory.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5, R6, R7 and R14 as five words below the stack pointer, lowest register
            // at the lowest address, and stores R13 only after all five writes so every offset
            // stays relative to one base.
            uint g5 = ctx.R13;
            uint g6 = g5 - (uint)20;
            Memory.Write32(g6, ctx.R4);
            Memory.Write32(g6 + 4, ctx.R5);
            Memory.Write32(g6 + 8, ctx.R6);
            Memory.Write32(g6 + 12, ctx.R7);
            Memory.Write32(g6 + 16, ctx.R14);
            // Returns the cycles saved because the five stores run sequentially; the pops at the
            // end do the same for four loads.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(g6, 5);
            ctx.R13 = g5 - 20;
            // R8 is pushed by copying it through R7 into its own stack word; at the end it comes
            // back through R3.
            ctx.R7 = ctx.R8;
            uint g7 = ctx.R13;
            Memory.Write32(g7 - 4, ctx.R7);
            ctx.R13 = g7 - 4;
            // Reserves one more word at [R13]; the second loop keeps R1 there across each
            // ResetTile call.
            ctx.R13 = ctx.R13 - 4;
            // R6 is the column index x, which the outer loop runs from 0 to 55.
            ctx.R6 = 0U;
        // Outer loop head: it is entered once per column, and it resets y and recomputes x+1.
        L_02000300:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // R4 = x+1 stays valid for the whole column, because R6 does not change inside the
            // inner loop.
            ctx.R7 = 0U;
            ctx.R4 = ctx.R6 + 1;
        // Inner loop head: it is entered once per (x, y) cell.
        L_02000308:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // x goes to GetTileMut in R0 and y in R1; the add of zero only copies R7, and the
            // flags it sets are set again before any test reads them.
            ctx.R0 = ctx.R6;
            uint g8 = ctx.R7;
            uint g9 = 0U;
            uint g10 = g8 + g9;
            ctx.N = (int)g10 < 0;
            ctx.Z = g10 == 0U;
            ctx.C = g10 < g8;
            ctx.V = (int)((g8 ^ g10) & (g9 ^ g10)) < 0;
            ctx.R1 = g10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the guest return address with bit 0 set; if the callee is unwinding,
            // TryResumeAt is asked about that address minus one, and a false result makes this
            // method return at once.
            ctx.R14 = 134544711U;
            Funcs.GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134544710U)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134544715U;
            // ResetTile gets whatever GetTileMut left in R0; the code relies on R6 and R7 still
            // holding x and y after both calls.
            Funcs.ResetTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134544714U)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R3 = y-1; when y is 0 it wraps to 0xFFFFFFFF, which the signed tests below read as
            // -1.
            ctx.R3 = ctx.R7 - 1;
            // Each test block sets R0 to 1 when a coordinate pair lies outside x 0..55 or y 0..31.
            // x<0, y<0 and x>55 each jump to the 1 case, while y<=31 jumps to the 0 case. This
            // block checks (x, y-1), so for y = 0 the second test fires.
            uint g11 = ctx.R6;
            uint g12 = 0U;
            uint g13 = g11 - g12;
            ctx.N = (int)g13 < 0;
            ctx.V = (int)((g11 ^ g12) & (g11 ^ g13)) < 0;
            // N != V after subtracting zero is a signed less-than-zero test, so it is true only
            // when R6 is negative as a signed value.
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_02000340;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g14 = ctx.R3;
            uint g15 = 0U;
            uint g16 = g14 - g15;
            ctx.N = (int)g16 < 0;
            ctx.V = (int)((g14 ^ g15) & (g14 ^ g16)) < 0;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_02000340;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g17 = ctx.R6;
            uint g18 = 55U;
            uint g19 = g17 - g18;
            ctx.N = (int)g19 < 0;
            ctx.Z = g19 == 0U;
            ctx.V = (int)((g17 ^ g18) & (g17 ^ g19)) < 0;
            // !Z && N == V is a signed greater-than test: it is true for R6 of 56 or more.
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_02000340;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g20 = ctx.R3;
            uint g21 = 31U;
            uint g22 = g20 - g21;
            ctx.N = (int)g22 < 0;
            ctx.Z = g22 == 0U;
            ctx.V = (int)((g20 ^ g21) & (g20 ^ g22)) < 0;
            // Z || N != V is a signed less-or-equal test: R3 <= 31 means the pair is in range, so
            // the 0 case is taken.
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_02000344;
            }
        L_02000340:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_02000346;
        L_02000344:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0U;
        L_02000346:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // A nonzero R0 means an out-of-range neighbour, so control skips all remaining tests
            // and goes straight to setting the flag on this cell.
            uint g23 = ctx.R0;
            ctx.Z = g23 == 0U;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_02000480;
            }
            // This block checks (x+1, y-1) through R4 and R3; at x = 55, R4 is 56, which is
            // greater than 55, so R0 becomes 1.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g24 = ctx.R4;
            uint g25 = 0U;
            uint g26 = g24 - g25;
            ctx.N = (int)g26 < 0;
            ctx.V = (int)((g24 ^ g25) & (g24 ^ g26)) < 0;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_02000374;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g27 = ctx.R3;
            uint g28 = 0U;
            uint g29 = g27 - g28;
            ctx.N = (int)g29 < 0;
            ctx.V = (int)((g27 ^ g28) & (g27 ^ g29)) < 0;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_02000374;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g30 = ctx.R4;
            uint g31 = 55U;
            uint g32 = g30 - g31;
            ctx.N = (int)g32 < 0;
            ctx.Z = g32 == 0U;
            ctx.V = (int)((g30 ^ g31) & (g30 ^ g32)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_02000374;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g33 = ctx.R3;
            uint g34 = 31U;
            uint g35 = g33 - g34;
            ctx.N = (int)g35 < 0;
            ctx.Z = g35 == 0U;
            ctx.V = (int)((g33 ^ g34) & (g33 ^ g35)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_02000378;
            }
        L_02000374:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0200037A;
        L_02000378:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0U;
        L_0200037A:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g36 = ctx.R0;
            ctx.Z = g36 == 0U;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_02000480;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g37 = ctx.R4;
            uint g38 = 0U;
            uint g39 = g37 - g38;
            ctx.N = (int)g39 < 0;
            ctx.V = (int)((g37 ^ g38) & (g37 ^ g39)) < 0;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_020003AA;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g40 = ctx.R3;
            uint g41 = 0U;
            uint g42 = g40 - g41;
            ctx.N = (int)g42 < 0;
            ctx.V = (int)((g40 ^ g41) & (g40 ^ g42)) < 0;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_020003AA;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g43 = ctx.R4;
            uint g44 = 55U;
            uint g45 = g43 - g44;
            ctx.N = (int)g45 < 0;
            ctx.Z = g45 == 0U;
            ctx.V = (int)((g43 ^ g44) & (g43 ^ g45)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_020003AA;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g46 = ctx.R3;
            uint g47 = 31U;
            uint g48 = g46 - g47;
            ctx.N = (int)g48 < 0;
            ctx.Z = g48 == 0U;
            ctx.V = (int)((g46 ^ g47) & (g46 ^ g48)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_020003B6;
            }
        L_020003AA:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_020003B8;
        L_020003B6:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0U;
        L_020003B8:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g49 = ctx.R0;
            ctx.Z = g49 == 0U;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_02000480;
            }
            // R2 = y+1. This block checks (x+1, y+1); at y = 31, R2 is 32, which fails the <= 31
            // test.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R2 = ctx.R7 + 1;
            uint g50 = ctx.R4;
            uint g51 = 0U;
            uint g52 = g50 - g51;
            ctx.N = (int)g52 < 0;
            ctx.V = (int)((g50 ^ g51) & (g50 ^ g52)) < 0;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_020003F4;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g53 = ctx.R2;
            uint g54 = 0U;
            uint g55 = g53 - g54;
            ctx.N = (int)g55 < 0;
            ctx.V = (int)((g53 ^ g54) & (g53 ^ g55)) < 0;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_020003F4;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g56 = ctx.R4;
            uint g57 = 55U;
            uint g58 = g56 - g57;
            ctx.N = (int)g58 < 0;
            ctx.Z = g58 == 0U;
            ctx.V = (int)((g56 ^ g57) & (g56 ^ g58)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_020003F4;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g59 = ctx.R2;
            uint g60 = 31U;
            uint g61 = g59 - g60;
            ctx.N = (int)g61 < 0;
            ctx.Z = g61 == 0U;
            ctx.V = (int)((g59 ^ g60) & (g59 ^ g61)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_020003F8;
            }
        L_020003F4:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_020003FA;
        L_020003F8:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0U;
        L_020003FA:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g62 = ctx.R0;
            ctx.Z = g62 == 0U;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_02000480;
            }
            // This block checks (x, y+1) through R6 and R2.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g63 = ctx.R6;
            uint g64 = 0U;
            uint g65 = g63 - g64;
            ctx.N = (int)g65 < 0;
            ctx.V = (int)((g63 ^ g64) & (g63 ^ g65)) < 0;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_02000436;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g66 = ctx.R2;
            uint g67 = 0U;
            uint g68 = g66 - g67;
            ctx.N = (int)g68 < 0;
            ctx.V = (int)((g66 ^ g67) & (g66 ^ g68)) < 0;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_02000436;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g69 = ctx.R6;
            uint g70 = 55U;
            uint g71 = g69 - g70;
            ctx.N = (int)g71 < 0;
            ctx.Z = g71 == 0U;
            ctx.V = (int)((g69 ^ g70) & (g69 ^ g71)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_02000436;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g72 = ctx.R2;
            uint g73 = 31U;
            uint g74 = g72 - g73;
            ctx.N = (int)g74 < 0;
            ctx.Z = g74 == 0U;
            ctx.V = (int)((g72 ^ g73) & (g72 ^ g74)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0200043A;
            }
        L_02000436:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0200043C;
        L_0200043A:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0U;
        L_0200043C:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g75 = ctx.R0;
            ctx.Z = g75 == 0U;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_02000480;
            }
            // R1 = x-1 and R0 = y+1. This block checks (x-1, y+1); at x = 0, R1 is 0xFFFFFFFF,
            // which is read as -1 and sets R0 to 1.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R2;
            ctx.R1 = ctx.R6 - 1;
            uint g76 = ctx.R1;
            uint g77 = 0U;
            uint g78 = g76 - g77;
            ctx.N = (int)g78 < 0;
            ctx.V = (int)((g76 ^ g77) & (g76 ^ g78)) < 0;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_02000476;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g79 = ctx.R0;
            uint g80 = 0U;
            uint g81 = g79 - g80;
            ctx.N = (int)g81 < 0;
            ctx.V = (int)((g79 ^ g80) & (g79 ^ g81)) < 0;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_02000476;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g82 = ctx.R1;
            uint g83 = 55U;
            uint g84 = g82 - g83;
            ctx.N = (int)g84 < 0;
            ctx.Z = g84 == 0U;
            ctx.V = (int)((g82 ^ g83) & (g82 ^ g84)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_02000476;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g85 = ctx.R2;
            uint g86 = 31U;
            uint g87 = g85 - g86;
            ctx.N = (int)g87 < 0;
            ctx.Z = g87 == 0U;
            ctx.V = (int)((g85 ^ g86) & (g85 ^ g87)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0200047A;
            }
        L_02000476:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0200047C;
        L_0200047A:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0U;
        L_0200047C:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g88 = ctx.R0;
            ctx.Z = g88 == 0U;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_02000480;
            }
            // This block checks (x-1, y) through R1 and R7.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g117 = ctx.R1;
            uint g118 = 0U;
            uint g119 = g117 - g118;
            ctx.N = (int)g119 < 0;
            ctx.V = (int)((g117 ^ g118) & (g117 ^ g119)) < 0;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_020004B2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g120 = ctx.R7;
            uint g121 = 0U;
            uint g122 = g120 - g121;
            ctx.N = (int)g122 < 0;
            ctx.V = (int)((g120 ^ g121) & (g120 ^ g122)) < 0;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_020004B2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g123 = ctx.R1;
            uint g124 = 55U;
            uint g125 = g123 - g124;
            ctx.N = (int)g125 < 0;
            ctx.Z = g125 == 0U;
            ctx.V = (int)((g123 ^ g124) & (g123 ^ g125)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_020004B2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g126 = ctx.R7;
            uint g127 = 31U;
            uint g128 = g126 - g127;
            ctx.N = (int)g128 < 0;
            ctx.Z = g128 == 0U;
            ctx.V = (int)((g126 ^ g127) & (g126 ^ g128)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_020004B6;
            }
        L_020004B2:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_020004B8;
        L_020004B6:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0U;
        L_020004B8:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g129 = ctx.R0;
            ctx.Z = g129 == 0U;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_02000480;
            }
            // R0 = y-1. This block checks (x-1, y-1); its final y test reads the same value from
            // R3.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R3;
            uint g130 = ctx.R1;
            uint g131 = 0U;
            uint g132 = g130 - g131;
            ctx.N = (int)g132 < 0;
            ctx.V = (int)((g130 ^ g131) & (g130 ^ g132)) < 0;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_020004EA;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g133 = ctx.R0;
            uint g134 = 0U;
            uint g135 = g133 - g134;
            ctx.N = (int)g135 < 0;
            ctx.V = (int)((g133 ^ g134) & (g133 ^ g135)) < 0;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_020004EA;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g136 = ctx.R1;
            uint g137 = 55U;
            uint g138 = g136 - g137;
            ctx.N = (int)g138 < 0;
            ctx.Z = g138 == 0U;
            ctx.V = (int)((g136 ^ g137) & (g136 ^ g138)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_020004EA;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g139 = ctx.R3;
            uint g140 = 31U;
            uint g141 = g139 - g140;
            ctx.N = (int)g141 < 0;
            ctx.Z = g141 == 0U;
            ctx.V = (int)((g139 ^ g140) & (g139 ^ g141)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_020004EE;
            }
        L_020004EA:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_020004F0;
        L_020004EE:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0U;
        L_020004F0:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint g142 = ctx.R0;
            ctx.Z = g142 == 0U;
            // Here the branch sense is reversed: R0 = 0, meaning every tested pair is in range,
            // skips the flag step, and a nonzero R0 falls through into it.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_02000524;
            }
        // The flag step calls GetTileMut again with x and y, because the tests used R0 and R1 as
        // scratch and the address from the first call is gone.
        L_02000480:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R6;
            uint g89 = ctx.R7;
            uint g90 = 0U;
            uint g91 = g89 + g90;
            ctx.N = (int)g91 < 0;
            ctx.Z = g91 == 0U;
            ctx.C = g91 < g89;
            ctx.V = (int)((g89 ^ g91) & (g90 ^ g91)) < 0;
            ctx.R1 = g91;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134544941U;
            Funcs.GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134544940U)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            // Sets bit 0x10 in the halfword at the returned address and keeps the other bits; for
            // example, 0x0003 is written back as 0x0013.
            ctx.R2 = Loads.Halfword(ctx.R0, 1125204753U);
            ctx.R1 = 16U;
            ctx.R1 = ctx.R1 | ctx.R2;
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
        // Advances y; the inner loop repeats while y <= 31, so each column gets 32 cells.
        L_02000524:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R7 = ctx.R7 + 1;
            uint g92 = ctx.R7;
            uint g93 = 31U;
            uint g94 = g92 - g93;
            ctx.N = (int)g94 < 0;
            ctx.Z = g94 == 0U;
            ctx.V = (int)((g92 ^ g93) & (g92 ^ g94)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_02000308;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Advances x; once x passes 55, all 56 columns are done and the second phase starts,
            // otherwise control goes back to the outer loop head.
            ctx.R6 = ctx.R6 + 1;
            uint g95 = ctx.R6;
            uint g96 = 55U;
            uint g97 = g95 - g96;
            ctx.N = (int)g97 < 0;
            ctx.Z = g97 == 0U;
            ctx.V = (int)((g95 ^ g96) & (g95 ^ g97)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_02000556;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_02000300;
        L_02000556:
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(8, 6, 3, 4, 3);
            // R3 holds a fixed address, and the word read from it is the base for the next stores.
            // R0 = 0 - 1 = 0xFFFFFFFF is cut to 0xFFFF when stored at base+57886, the same value
            // written at base+57884.
            ctx.R3 = 33797144U;
            ctx.R1 = Loads.Word(ctx.R3, 403314698U);
            ctx.R0 = 57884U;
            ctx.R2 = ctx.R1 + ctx.R0;
            ctx.R0 = 65535U;
            Memory.Write16(ctx.R2, (ushort)ctx.R0);
            ctx.R2 = 57886U;
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R0 = 1U;
            ctx.R0 = 0U - ctx.R0;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            // Second phase setup: R6 counts eight groups, R8 keeps the fixed address through the
            // calls, and R1 starts at offset 57980, where the first record begins.
            ctx.R6 = 0U;
            ctx.R8 = ctx.R3;
            ctx.R1 = 57980U;
        L_02000574:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // R5 holds the current group offset, R4 the byte step inside the group, and R7 counts
            // the records of the group down from 7.
            ctx.R5 = ctx.R1;
            ctx.R4 = 0U;
            ctx.R7 = 7U;
        L_0200057C:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R2 = ctx.R8;
            // The record address is the base word plus the group offset plus the step. For
            // example, group 1, record 2 gives base + 57980 + 192 + 48 = base + 58220.
            ctx.R0 = Loads.Word(ctx.R2, 419436800U);
            ctx.R0 = ctx.R0 + ctx.R5;
            uint g98 = ctx.R0;
            uint g99 = ctx.R4;
            uint g100 = g98 + g99;
            ctx.N = (int)g100 < 0;
            ctx.Z = g100 == 0U;
            ctx.C = g100 < g98;
            ctx.V = (int)((g98 ^ g100) & (g99 ^ g100)) < 0;
            ctx.R0 = g100;
            // R1 is stored to the reserved word at [R13] before the call and read back after it,
            // so the group offset survives the call.
            Memory.Write32(ctx.R13, ctx.R1);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134545011U;
            Funcs.ResetTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134545010U)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // Moves 24 bytes to the next record; the loop ends when R7 goes below zero, after 8
            // records, which cover 8 * 24 = 192 bytes.
            ctx.R4 = ctx.R4 + 24;
            ctx.R7 = ctx.R7 - 1;
            ctx.R1 = Loads.Word(ctx.R13, 3673414387U);
            uint g101 = ctx.R7;
            uint g102 = 0U;
            uint g103 = g101 - g102;
            ctx.N = (int)g103 < 0;
            ctx.V = (int)((g101 ^ g102) & (g101 ^ g103)) < 0;
            if (ctx.N != ctx.V) {
                goto L_020005BA;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0200057C;
        L_020005BA:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The next group starts 192 bytes later, so the 64 records are contiguous: the first
            // starts at base+57980 and the last at base+59492. The loop ends once R6 passes 7.
            ctx.R1 = ctx.R1 + 192;
            ctx.R6 = ctx.R6 + 1;
            uint g104 = ctx.R6;
            uint g105 = 7U;
            uint g106 = g104 - g105;
            ctx.N = (int)g106 < 0;
            ctx.Z = g106 == 0U;
            ctx.V = (int)((g104 ^ g105) & (g104 ^ g106)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                goto L_020005F0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_02000574;
        L_020005F0:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 4, 2, 2, 2);
            // Third phase: a zero halfword is stored at base+14596. R2 stays 0 and is also the
            // value the loop below writes.
            ctx.R0 = 33797144U;
            ctx.R1 = Loads.Word(ctx.R0, 411637897U);
            ctx.R2 = 14596U;
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R2 = 0U;
            Memory.Write16(ctx.R1, (ushort)ctx.R2);
            ctx.R6 = 0U;
            ctx.R4 = ctx.R0;
            ctx.R3 = 79644U;
        L_02000606:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Each pass reloads the base and reads the word at base + 79644 + 4*i, then stores a
            // 32-bit zero at the address that word holds. For example, i = 2 reads the entry at
            // base+79652.
            ctx.R0 = Loads.Word(ctx.R4, 415242432U);
            ctx.R1 = ctx.R6 << 2;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Loads.Word(ctx.R0, 906049025U);
            Memory.Write32(ctx.R0, ctx.R2);
            ctx.R6 = ctx.R6 + 1;
            uint g107 = ctx.R6;
            uint g108 = 63U;
            uint g109 = g107 - g108;
            ctx.N = (int)g109 < 0;
            ctx.Z = g109 == 0U;
            ctx.C = g107 >= g108;
            ctx.V = (int)((g107 ^ g108) & (g107 ^ g109)) < 0;
            // The loop ends after i = 63, so 64 table entries are used.
            if (!ctx.Z && ctx.N == ctx.V) {
                goto L_0200061C;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_02000606;
        L_0200061C:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // The epilogue drops the spill word, brings saved R8 back through R3, then pops R4 to
            // R7 and the saved return address into R0, in the reverse order of the prologue.
            ctx.R13 = ctx.R13 + 4;
            uint g110 = ctx.R13;
            uint g111 = g110;
            ctx.R3 = Memory.Read32(g111, 3169893616U);
            ctx.R13 = g110 + 4;
            ctx.R8 = ctx.R3;
            uint g112 = ctx.R13;
            uint g113 = g112;
            ctx.R4 = Memory.Read32(g113, 1191200512U);
            ctx.R5 = Memory.Read32(g113 + 4, 1191200512U);
            ctx.R6 = Memory.Read32(g113 + 8, 1191200512U);
            ctx.R7 = Memory.Read32(g113 + 12, 1191200512U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(g113, 4);
            ctx.R13 = g112 + 16;
            uint g114 = ctx.R13;
            uint g115 = g114;
            ctx.R0 = Memory.Read32(g115, 3021517848U);
            ctx.R13 = g114 + 4;
            uint g116 = ctx.R0;
            // A target equal to the entry return address, ignoring bit 0, ends the method with a
            // plain C# return.
            Scheduler.Cycles += CPUTiming.JumpCycles(g116, (g116 & 1U) != 0U);
            if ((g116 & ~1U) == g4) {
                goto L_02000674;
            }
            // A target inside the 414-byte range starting at 134544690 is raised as a JumpError;
            // any other target is handed to IndirectJump.
            if ((g116 & ~1U) - (uint)134544690 < (uint)414) {
                throw Recomp.JumpError("ResetFloor", 134545074U, g116);
            }
            Recomp.IndirectJump(ctx, g116);
        L_02000674:
            return;
        }
    }

}
