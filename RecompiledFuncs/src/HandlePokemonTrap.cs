/*
 * Runs an area effect around a map position in the emulated game state. If IsFloorwideFixedRoom
 * reports true, the scan is skipped and one message is logged. Otherwise the method builds a
 * rectangle: either bounds read from a 28-byte record picked by the starting tile, or a square of
 * radius R4 around the position. For each tile in that rectangle whose object is entity type 3 and
 * whose item info has bit 1 clear, it picks a monster id, validates it with sub_806AA0C, spawns it
 * with SpawnWildMon, removes the ground item and counts the spawn on success, then redraws that
 * tile with DrawMinimapTile. It finishes by logging a message chosen by whether anything was
 * spawned. It works like a Thumb routine: arguments and results pass in ctx registers, the stack
 * lives in emulated memory, cycles are charged to Scheduler, and every call return checks for
 * unwinding.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Inputs: R0 is kept at sp+20 and passed back to the final logging call. R1 points at
        /// signed halfwords: x at +0 and y at +2. R14 is the return address.
        /// </summary>
        public static void HandlePokemonTrap(RecompContext ctx)
        {
            // The entry return address with the Thumb bit cleared; the epilogue compares the
            // popped target against it to decide whether a plain C# return is enough.
            uint addr = ctx.R14 & ~1u;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 6, 6, 3, 1);
            // Pending scheduler events are serviced once the charged cycles reach NextEvent; the
            // same check runs at the head of each loop below.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4–R7 and LR as 20 bytes; the epilogue pops R4–R7 from these slots and then
            // pops the LR slot into R0.
            ctx.R13 -= 20;
            Memory.Write32(ctx.R13 + 0, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R7);
            Memory.Write32(ctx.R13 + 16, ctx.R14);
            // Takes back part of the charged cost, since the five stores count as sequential
            // accesses.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            // Thumb PUSH only takes low registers, so R8–R10 go through R5–R7 here, and the
            // epilogue reverses this through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            ctx.R13 -= 12;
            Memory.Write32(ctx.R13 + 0, ctx.R5);
            Memory.Write32(ctx.R13 + 4, ctx.R6);
            Memory.Write32(ctx.R13 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            // The 48-byte frame holds a spawn record at sp+0..16, saved R0 at +20, x start at +24,
            // y end at +28, the spawn counter at +32, the next y at +36, and spill slots for R2/R3
            // at +40/+44.
            ctx.R13 -= 48;
            Memory.Write32(ctx.R13 + 20, ctx.R0);
            ctx.R5 = ctx.R1;
            ctx.R0 = 0;
            // Zeroes the spawn counter, which decides the final message.
            Memory.Write32(ctx.R13 + 32, ctx.R0);
            ctx.R6 = 33797144;
            ctx.R0 = Loads.Word(ctx.R6, 406853696u);
            ctx.R1 = 98825;
            var add = ctx.R0 + ctx.R1;
            ctx.N = (int)add < 0; ctx.Z = add == 0; ctx.C = add < ctx.R0; ctx.V = ((int)((ctx.R0 ^ add) & (ctx.R1 ^ add)) < 0);
            ctx.R0 = add;
            // Reads the radius byte at base+98825 into R4.
            ctx.R4 = Memory.Read8(ctx.R0, 4235983995u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Each call sets R14 to an odd return address (Thumb bit set); the TryResumeAt that
            // follows uses the same address minus 1.
            ctx.R14 = 134744263;
            Funcs.IsFloorwideFixedRoom(ctx);
            // If a callee began unwinding and this return point is not where execution should
            // resume, the method returns at once and leaves the emulated stack as it is.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744262u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result counts, e.g. a return of 0x100 shifts to 0 and reads
            // as false.
            ctx.R0 = ctx.R0 << 24;
            var sub2 = ctx.R0 - (0u);
            ctx.N = (int)sub2 < 0; ctx.Z = sub2 == 0; ctx.C = ctx.R0 >= (0u); ctx.V = ((int)((ctx.R0 ^ (0u)) & (ctx.R0 ^ sub2)) < 0);
            // A zero result falls through to the scan. Any other result skips the whole scan,
            // leaves the counter alone and logs the word at address 135261448 via L2.
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 135261448;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var sub3 = ctx.R4 - (0);
            ctx.Z = sub3 == 0; ctx.C = ctx.R4 >= (0); ctx.V = ((int)((ctx.R4 ^ (0)) & (ctx.R4 ^ sub3)) < 0);
            // A radius of 0 is replaced by 2, so a zero setting still covers a 5×5 square.
            if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = 2;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
            ctx.R2 = 0;
            // Loads the signed x and y from the position and calls GetTile(x, y), which leaves a
            // tile pointer in R0.
            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 1592352489u);
            var add2 = 2u;
            ctx.N = (int)add2 < 0; ctx.Z = add2 == 0; ctx.R3 = add2;
            ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 4264558127u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134744303;
            Funcs.GetTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744302u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The byte at tile+9 chooses the bounds: 255 selects the square around the position,
            // and any other value is an index into the 28-byte records.
            ctx.R1 = Memory.Read8(ctx.R0 + 9, 3507147018u);
            var sub6 = ctx.R1 - (255);
            ctx.Z = sub6 == 0;
            if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
            else
            {
                // Square bounds: x start = x−r, stored at sp+24. y start = y−r in R2. x end = x+r
                // in R10. y end = y+r in R0. Example: x=10, y=5, r=2 gives x 8..12 and y 3..7. A
                // negative start wraps in the uint, but the later signed compares treat it as
                // negative.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 3, 0, 2);
                ctx.R0 = 0;
                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 2449904134u);
                ctx.R2 = ctx.R1 - ctx.R4;
                Memory.Write32(ctx.R13 + 24, ctx.R2);
                ctx.R3 = 2;
                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 420026633u);
                ctx.R2 = ctx.R0 - ctx.R4;
                ctx.R1 = ctx.R1 + ctx.R4;
                ctx.R10 = ctx.R1;
                ctx.R0 = ctx.R0 + ctx.R4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(8, 2, 7, 0, 6);
            // The shift, subtract and shift compute index*28: (i<<3)−i is 7i, and <<2 gives 28i.
            // For i=3 that is 84, and adding 66756 gives 66840.
            ctx.R0 = ctx.R1 << 3;
            ctx.R0 = ctx.R0 - ctx.R1;
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 66756;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = Loads.Word(ctx.R6, 570565122u);
            // The record address is the base pointer plus that offset.
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R2 = 2;
            // The halfwords at +2, +4, +6 and +8 give the bounds widened by one tile on each side.
            // Example: [+2]=4 and [+6]=9 give x 3..10.
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 2416349190u);
            ctx.R0 = ctx.R0 - 1;
            Memory.Write32(ctx.R13 + 24, ctx.R0);
            ctx.R3 = 4;
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 587604742u);
            ctx.R2 = ctx.R0 - 1;
            ctx.R3 = 6;
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 1182942850u);
            ctx.R0 = ctx.R0 + 1;
            ctx.R10 = ctx.R0;
            ctx.R3 = 8;
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 2416414727u);
            ctx.R0 = ctx.R0 + 1;
// Both bound paths meet here with y start in R2, y end in R0, x end in R10 and x start at sp+24.
L0:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            Memory.Write32(ctx.R13 + 28, ctx.R0);
            ctx.R7 = ctx.R2;
            ctx.R0 = Loads.Word(ctx.R13 + 28, 3698580595u);
            var cmp13 = ctx.R7 - ctx.R0;
            ctx.N = (int)cmp13 < 0; ctx.Z = cmp13 == 0; ctx.V = ((int)((ctx.R7 ^ ctx.R0) & (ctx.R7 ^ cmp13)) < 0);
            // This is a signed greater-than test. If y start > y end, no tile is visited, the
            // counter stays 0 and the L3 message is logged.
            if (!ctx.Z && (ctx.N == ctx.V)) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
            else
            {
                // The outer loop walks rows; R7 is the current y, and both ends of the range are
                // inclusive.
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R6 = Loads.Word(ctx.R13 + 24, 2433323273u);
                    // y+1 goes to sp+36, and the end of the row reloads it as the new R7.
                    ctx.R1 = ctx.R7 + 1u;
                    Memory.Write32(ctx.R13 + 36, ctx.R1);
                    var cmp15 = ctx.R6 - ctx.R10;
                    ctx.N = (int)cmp15 < 0; ctx.Z = cmp15 == 0; ctx.V = ((int)((ctx.R6 ^ ctx.R10) & (ctx.R6 ^ cmp15)) < 0);
                    // Same signed test for the columns: if x start > x end, the row is skipped.
                    if (!ctx.Z && (ctx.N == ctx.V)) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // From here R5 is the base of the spawn record at sp+0.
                        ctx.R5 = ctx.R13;
                        // The inner loop walks columns with R6 as the current x.
                        while (true)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R0 = ctx.R6;
                            // The add of 0 is a flag-setting copy of y into R1, giving the call
                            // GetTile(x, y).
                            var add33 = ctx.R7 + 0u;
                            ctx.N = (int)add33 < 0; ctx.Z = add33 == 0; ctx.C = add33 < ctx.R7; ctx.V = ((int)((ctx.R7 ^ add33) & (0u ^ add33)) < 0);
                            ctx.R1 = add33;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134744403;
                            Funcs.GetTile(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744402u)) return;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            ctx.R4 = ctx.R0;
                            ctx.R0 = Loads.Word(ctx.R4 + 20, 1183925905u);
                            ctx.R2 = ctx.R6 + 1u;
                            ctx.R9 = ctx.R2;
                            var cmp34 = ctx.R0 - (0);
                            ctx.N = (int)cmp34 < 0; ctx.Z = cmp34 == 0; ctx.C = ctx.R0 >= (0); ctx.V = ((int)((ctx.R0 ^ (0)) & (ctx.R0 ^ cmp34)) < 0);
                            // A zero word at tile+20 means no object, so the tile gets no spawn
                            // and no minimap redraw.
                            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134744419;
                                // GetEntityType takes the object word still in R0; only type 3
                                // continues.
                                Funcs.GetEntityType(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744418u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                var sub36 = ctx.R0 - (3);
                                ctx.N = (int)sub36 < 0; ctx.Z = sub36 == 0; ctx.C = ctx.R0 >= (3); ctx.V = ((int)((ctx.R0 ^ 3) & (ctx.R0 ^ sub36)) < 0);
                                if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                                else
                                {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                                    // The object word is reloaded because the call overwrote R0.
                                    // It is then passed to GetItemInfo, which returns a pointer.
                                    ctx.R0 = Loads.Word(ctx.R4 + 20, 4224646094u);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134744429;
                                    Funcs.GetItemInfo(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744428u)) return;
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                    ctx.R1 = Memory.Read8(ctx.R0, 1074282504u);
                                    ctx.R0 = 2;
                                    // Tests bit 1 (mask 2) of the first info byte; if it is set,
                                    // the tile is skipped.
                                    ctx.R0 = ctx.R0 & ctx.R1;
                                    ctx.Z = ctx.R0 == 0;
                                    if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                                        // 190<<1 gives 380, written as the default id at sp+0. R2
                                        // becomes the attempt counter and R4 points at the id
                                        // slot.
                                        ctx.R0 = 190u << 1;
                                        Memory.Write16(ctx.R5 + 0, (ushort)ctx.R0);
                                        ctx.R2 = 0;
                                        ctx.R4 = ctx.R13;
                                        // The retry loop tries up to 100 candidate ids until
                                        // sub_806AA0C accepts one.
                                        while (true)
                                        {
                                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                            ctx.R0 = 33797144;
                                            ctx.R0 = Loads.Word(ctx.R0, 415242432u);
                                            ctx.R3 = 1646;
                                            ctx.R0 = ctx.R0 + ctx.R3;
                                            // If the byte at base+1646 is nonzero, each attempt
                                            // uses the fixed id 380 via L1 instead of a random
                                            // pick.
                                            ctx.R0 = Memory.Read8(ctx.R0, 3490238472u);
                                            var cmp57 = ctx.R0 - (0);
                                            ctx.Z = cmp57 == 0; ctx.C = ctx.R0 >= (0); ctx.V = ((int)((ctx.R0 ^ (0)) & (ctx.R0 ^ cmp57)) < 0);
                                            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                                            else
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                ctx.R0 = 190u;
                                                var lsl58 = ctx.R0 << 1;
                                                ctx.C = (ctx.R0 & 0x80000000u) != 0;
                                                ctx.R0 = lsl58;
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                goto L1;
                                            }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 0);
                                            // The expression wraps to 0, so
                                            // GetRandomFloorMonsterId is called with R0 = 0.
                                            var cmp58 = unchecked((uint)(4294967296L - (long)0));
                                            ctx.N = (int)cmp58 < 0; ctx.Z = cmp58 == 0; ctx.R0 = cmp58;
                                            Memory.Write32(ctx.R13 + 40, ctx.R2);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 134744489;
                                            Funcs.GetRandomFloorMonsterId(ctx);
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744488u)) return;
                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 1);
                                            ctx.R0 = ctx.R0 << 16;
                                            // Sign-extends the low 16 bits, e.g. 0x0000FFFE
                                            // becomes 0xFFFFFFFE (−2).
                                            var sext = unchecked((uint)unchecked((int)ctx.R0 >> 16));
                                            ctx.C = ((ctx.R0 & (1u << (31 - 16))) != 0);
                                            ctx.R0 = sext;
                                            ctx.R2 = Loads.Word(ctx.R13 + 40, 1183336072u);
L1:
                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 4, 1, 1);
                                            ctx.R1 = 0;
                                            // R8 and R3 are set to 0 here and later supply the
                                            // zero fields of the spawn record.
                                            ctx.R8 = ctx.R1;
                                            ctx.R3 = 0;
                                            // The candidate id is stored in the record and read
                                            // back as a signed halfword to be the first argument.
                                            Memory.Write16(ctx.R4 + 0, (ushort)ctx.R0);
                                            ctx.R1 = 0;
                                            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 2450166282u);
                                            var cmp62 = unchecked((uint)(4294967296L - (long)0));
                                            ctx.N = (int)cmp62 < 0; ctx.Z = cmp62 == 0; ctx.R1 = cmp62;
                                            Memory.Write32(ctx.R13 + 40, ctx.R2);
                                            Memory.Write32(ctx.R13 + 44, ctx.R3);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 134744517;
                                            // sub_806AA0C(id, 0) is called; a nonzero low byte
                                            // accepts the id and leaves the loop with it at sp+0.
                                            Funcs.sub_806AA0C(ctx);
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744516u)) return;
                                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                                            ctx.R0 = ctx.R0 << 24;
                                            ctx.R2 = Loads.Word(ctx.R13 + 40, 671098880u);
                                            ctx.R3 = Loads.Word(ctx.R13 + 44, 3506622722u);
                                            var cmp63 = ctx.R0 - (0u);
                                            ctx.Z = cmp63 == 0; ctx.C = ctx.R0 >= (0u); ctx.V = ((int)((ctx.R0 ^ (0u)) & (ctx.R0 ^ cmp63)) < 0);
                                            if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); break; }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                            // Counts the failed attempt and exits once R2 exceeds
                                            // 99, i.e. after 100 attempts (R2 = 0..99). The last
                                            // rejected id then stays at sp+0.
                                            ctx.R2 = ctx.R2 + 1u;
                                            var cmp64 = ctx.R2 - (99);
                                            ctx.N = (int)cmp64 < 0; ctx.Z = cmp64 == 0; ctx.C = ctx.R2 >= (99); ctx.V = ((int)((ctx.R2 ^ 99) & (ctx.R2 ^ cmp64)) < 0);
                                            if (!ctx.Z && (ctx.N == ctx.V)) { break; }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 3, 0, 1);
                                        ctx.R2 = 0;
                                        // Checks the final id again because the loop also ends on
                                        // exhaustion; only an accepted id leads to a spawn.
                                        ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 2467009291u);
                                        var mov66 = 0u;
                                        ctx.N = (int)mov66 < 0; ctx.Z = mov66 == 0; ctx.R1 = mov66;
                                        Memory.Write32(ctx.R13 + 44, ctx.R3);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134744545;
                                        Funcs.sub_806AA0C(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744544u)) return;
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                        ctx.R0 = ctx.R0 << 24;
                                        // R3 is reloaded and is 0 here.
                                        ctx.R3 = Loads.Word(ctx.R13 + 44, 3490959379u);
                                        var cmp67 = ctx.R0 - (0u);
                                        ctx.Z = cmp67 == 0; ctx.C = ctx.R0 >= (0u); ctx.V = ((int)((ctx.R0 ^ (0u)) & (ctx.R0 ^ cmp67)) < 0);
                                        // A rejected id skips the spawn, but the tile is still
                                        // redrawn below.
                                        if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                                        else
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 4, 0);
                                            // Fills the rest of the record: +8 halfword 0, +2 byte
                                            // 0, +12/+14 the tile's x and y (cut to 16 bits), +4
                                            // word 0 and +16 byte 0. The id is already at +0.
                                            Memory.Write16(ctx.R5 + 8, (ushort)ctx.R3);
                                            ctx.R0 = ctx.R8;
                                            Memory.Write8(ctx.R5 + 2, (byte)ctx.R0);
                                            Memory.Write16(ctx.R5 + 12, (ushort)ctx.R6);
                                            Memory.Write16(ctx.R5 + 14, (ushort)ctx.R7);
                                            Memory.Write32(ctx.R13 + 4, ctx.R3);
                                            Memory.Write8(ctx.R5 + 16, (byte)ctx.R0);
                                            // Calls SpawnWildMon with the record's address and 1.
                                            ctx.R0 = ctx.R13;
                                            var mov68 = 1u;
                                            ctx.N = (int)mov68 < 0; ctx.Z = mov68 == 0; ctx.R1 = mov68;
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 134744575;
                                            Funcs.SpawnWildMon(ctx);
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744574u)) return;
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            var cmp68 = ctx.R0 - (0);
                                            ctx.Z = cmp68 == 0; ctx.C = ctx.R0 >= (0); ctx.V = ((int)((ctx.R0 ^ (0)) & (ctx.R0 ^ cmp68)) < 0);
                                            // A zero result means the item is not removed and the
                                            // spawn is not counted.
                                            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                                            else
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                                // RemoveGroundItem gets the x,y halfword pair at
                                                // sp+12; the wrapped expression makes R1 = 0.
                                                ctx.R0 = ctx.R13 + 12u;
                                                var cmp69 = unchecked((uint)(4294967296L - (long)0));
                                                ctx.N = (int)cmp69 < 0; ctx.Z = cmp69 == 0; ctx.R1 = cmp69;
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 134744587;
                                                Funcs.RemoveGroundItem(ctx);
                                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744586u)) return;
                                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                                                // The counter lives at sp+32, so it is read,
                                                // incremented and written back in memory.
                                                ctx.R1 = Loads.Word(ctx.R13 + 32, 2433257736u);
                                                ctx.R1 = ctx.R1 + 1u;
                                                Memory.Write32(ctx.R13 + 32, ctx.R1);
                                            }
                                        }
                                        // DrawMinimapTile(x, y) runs for every tile that passed
                                        // the bit-1 check, whether or not a monster was spawned.
                                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                        ctx.R0 = ctx.R6;
                                        ctx.R1 = ctx.R7;
                                        var add60 = ctx.R1 + 0;
                                        ctx.N = (int)add60 < 0; ctx.Z = add60 == 0; ctx.C = add60 < ctx.R1; ctx.V = ((int)((ctx.R1 ^ add60) & (0u ^ add60)) < 0);
                                        ctx.R1 = add60;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134744601;
                                        Funcs.DrawMinimapTile(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744600u)) return;
                                    }
                                }
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Moves to the saved x+1 and leaves the row once x exceeds x end
                            // (signed).
                            ctx.R6 = ctx.R9;
                            var cmp85 = ctx.R6 - ctx.R10;
                            ctx.N = (int)cmp85 < 0; ctx.Z = cmp85 == 0; ctx.V = ((int)((ctx.R6 ^ ctx.R10) & (ctx.R6 ^ cmp85)) < 0);
                            if (!ctx.Z && (ctx.N == ctx.V)) { break; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    // Loads the next y and the y end from the frame; the scan ends once y exceeds
                    // y end.
                    ctx.R7 = Loads.Word(ctx.R13 + 36, 1117209239u);
                    ctx.R2 = Loads.Word(ctx.R13 + 28, 3716930955u);
                    var cmp86 = ctx.R7 - ctx.R2;
                    ctx.N = (int)cmp86 < 0; ctx.Z = cmp86 == 0; ctx.V = ((int)((ctx.R7 ^ ctx.R2) & (ctx.R7 ^ cmp86)) < 0);
                    if (!ctx.Z && (ctx.N == ctx.V)) { break; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // A counter of zero selects the L3 message.
            ctx.R3 = Loads.Word(ctx.R13 + 32, 3490172935u);
            var cmp88 = ctx.R3 - (0);
            ctx.N = (int)cmp88 < 0; ctx.Z = cmp88 == 0; ctx.C = ctx.R3 >= (0); ctx.V = ((int)((ctx.R3 ^ (0)) & (ctx.R3 ^ cmp88)) < 0);
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L3; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            // When at least one spawn happened, R0 holds the address at 135256780 whose word is
            // the message argument.
            ctx.R0 = 135256780;
// Shared by the floor-wide branch and the spawn branch; R0 must hold the address of the message
// word on arrival.
L2:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
            ctx.R1 = Loads.Word(ctx.R0, 4157732817u);
            // The R0 saved on entry becomes the logger's first argument.
            ctx.R0 = Loads.Word(ctx.R13 + 20, 4231658553u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134744631;
            Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744630u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L4;
L3:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
            // The message used when nothing was spawned, including when the rectangle was empty.
            ctx.R0 = 135256804;
            ctx.R1 = Loads.Word(ctx.R0, 4157732817u);
            ctx.R0 = Loads.Word(ctx.R13 + 20, 4231134257u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134744647;
            Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744646u)) return;
L4:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Releases the 48-byte locals frame.
            ctx.R13 = ctx.R13 + 48u;
            {
                var sp0 = ctx.R13;
                // Pops the three words that held R8–R10; R3 ends up holding a stale value, not the
                // caller's.
                ctx.R3 = Memory.Read32(sp0 + 0, 1184974497u);
                ctx.R4 = Memory.Read32(sp0 + 4, 1184974497u);
                ctx.R5 = Memory.Read32(sp0 + 8, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp0, 3);
                ctx.R13 = sp0 + 12u;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                var sp0 = ctx.R13;
                // Pops the caller's R4–R7 from the first push.
                ctx.R4 = Memory.Read32(sp0 + 0, 1191200512u);
                ctx.R5 = Memory.Read32(sp0 + 4, 1191200512u);
                ctx.R6 = Memory.Read32(sp0 + 8, 1191200512u);
                ctx.R7 = Memory.Read32(sp0 + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp0, 4);
                ctx.R13 = sp0 + 16u;
            }
            {
                var sp1 = ctx.R13;
                // The saved LR slot is popped into R0 and used as the jump target, so R0 carries
                // no result from this method.
                ctx.R0 = Memory.Read32(sp1 + 0, 0u);
                ctx.R13 = sp1 + 4u;
                // Indirect jump to LR
                var target = ctx.R0;
                // The cost of the jump depends on the target and on its Thumb bit.
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
                // If the target equals the entry return address, control goes back with a plain C#
                // return.
                if ((target & ~1u) != addr)
                {
                    // The unsigned subtraction lets one compare test the 438-byte span from
                    // 0x080808A6. Lower targets wrap to large values and fail the test. The span
                    // includes every return address this method puts in R14, so a jump into it
                    // raises JumpError.
                    if ((target & ~1u) - 0x080808A6u < 438u)
                        throw Recomp.JumpError("HandlePokemonTrap", 0x08080A54u, target);
                    // Any other target goes to the general indirect-jump dispatcher.
                    Recomp.IndirectJump(ctx, target);
                }
                return;
            }
        }
    }
}
