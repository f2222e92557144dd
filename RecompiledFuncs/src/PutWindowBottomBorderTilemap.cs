/*
 * Fills halfwords in a grid held in guest memory, working entirely on the emulated register file
 * in ctx and charging every step to Scheduler.Cycles. On entry R0 points to a record, R1 gives a
 * row, R2 a base address and the low byte of R3 a selector. The code validates the row and a mode
 * word read from the record, then picks one of five labels through a table of addresses read from
 * memory at 0x08006C84. Each drawing label writes a start entry, a run of fill entries as long as
 * the record's signed width, and an end entry, sometimes mirrored 0x800 bytes further on. All
 * paths meet at _L7, which restores the saved registers and returns through the saved link
 * address.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Inputs arrive in ctx.R0 to R3 and the return address in R14. Nothing is left in R0
            /// as a result: the exit path overwrites R0 with the popped return address. R4 to R10
            /// and R13 hold their entry values again when it returns normally.
            /// </summary>
            public static void PutWindowBottomBorderTilemap(RecompContext ctx)
            {
                // Bit 0 is masked off, so the return target popped at the end compares equal
                // whether or not it carries that bit. A match lets the method simply return to its
                // C# caller instead of dispatching an indirect jump.
                uint expectedTailPC = ctx.R14 & 0xFFFFFFFEu;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 3, 4, 0, 1);
                
                // Pending scheduler events run before any guest memory is touched, so they see the
                // state as it was on entry.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4 to R7 and R14 as five words in ascending order: R4 at the lowest
                // address and R14 at SP-4. _L7 pops them back in this order, and R14 ends up in
                // R0.
                uint _t272 = ctx.R13;
                uint _t273 = (_t272) - (20u);
                uint _t274 = _t273;
                Memory.Write32(_t274, ctx.R4);
                Memory.Write32((_t274) + (4u), ctx.R5);
                Memory.Write32((_t274) + (8u), ctx.R6);
                Memory.Write32((_t274) + (12u), ctx.R7);
                Memory.Write32((_t274) + (16u), ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_t274, 5);
                ctx.R13 = (_t272) - (20u);
                
                // The high registers R8 to R10 can only be saved by first copying them into R5 to
                // R7. That is safe because those were stored just above. _L7 undoes this in
                // reverse by popping into R3 to R5 and copying out.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                uint _t275 = ctx.R13;
                uint _t276 = (_t275) - (12u);
                uint _t277 = _t276;
                Memory.Write32(_t277, ctx.R5);
                Memory.Write32((_t277) + (4u), ctx.R6);
                Memory.Write32((_t277) + (8u), ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_t277, 3);
                ctx.R13 = (_t275) - (12u);
                
                // Reserves one word holding the entry R2. Every case reloads it from [SP] as the
                // grid base, so SP must not move until _L7 drops this slot.
                ctx.R13 -= 4u;
                // R6 keeps the record pointer for the rest of the call, because R0 is reused at
                // once. R4 is the row index until a case body repurposes it.
                ctx.R6 = ctx.R0;
                ctx.R4 = ctx.R1;
                Memory.Write32(ctx.R13, ctx.R2);
                // The logical left and right shifts on a uint zero-extend the low byte. For
                // example 0x1FF becomes 0xFF. The result is kept in R9, and case _L0 tests it for
                // zero.
                ctx.R3 <<= 24;
                ctx.R3 >>= 24;
                ctx.R9 = ctx.R3;
                ctx.R1 = 0;
                // R3 becomes the starting column, one less than the signed halfword at offset 0 of
                // the record. A stored 5 gives column 4. A stored 0 gives 0xFFFFFFFF, and R3*2
                // later wraps to the halfword just before the row's first entry.
                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 0x2C1C2C1Cu);
                uint _t282 = ctx.R0;
                _t282--;
                ctx.R3 = _t282;
                // Signed compare of the row with 28. The else branch is taken only when the row is
                // greater than 28. For example R4 = 29 gives 29-28 = 1 with N, Z and V all clear,
                // so the code jumps straight to _L7 and writes nothing.
                uint _t284 = ctx.R4;
                uint _t285 = 28;
                uint _t286 = _t284 - _t285;
                ctx.N = (int)_t286 < 0;
                ctx.Z = _t286 == 0;
                ctx.C = _t284 >= _t285;
                ctx.V = (int)((_t284 ^ _t285) & (_t284 ^ _t286)) < 0;
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _L7;
                }
                
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Second bound: a negative row also skips to _L7. R4 = 0xFFFFFFFF passes the first
                // test, since -29 sets N with V clear, but fails here because 0-1 leaves N set and
                // V clear. So only rows 0 to 28 reach the table.
                uint _t288 = ctx.R4;
                uint _t289 = 0;
                uint _t290 = _t288 - _t289;
                ctx.N = (int)_t290 < 0;
                ctx.Z = _t290 == 0;
                ctx.C = _t288 >= _t289;
                ctx.V = (int)((_t288 ^ _t289) & (_t288 ^ _t290)) < 0;
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _L7;
                }
                
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The mode word at record offset 12 is compared unsigned, so only values 0 to 7
                // continue. A value of 8 gives C set and Z clear and exits, and 0xFFFFFFFF exits
                // the same way rather than being treated as negative.
                ctx.R0 = Loads.Word(ctx.R6 + 12u, 0xD900D900u);
                uint _t292 = ctx.R0;
                uint _t293 = 7;
                uint _t294 = _t292 - _t293;
                ctx.N = (int)_t294 < 0;
                ctx.Z = _t294 == 0;
                ctx.C = _t292 >= _t293;
                ctx.V = (int)((_t292 ^ _t293) & (_t292 ^ _t294)) < 0;
                if (!ctx.C || ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _L7;
                }
                
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Index times 4 plus 0x08006C84 addresses a word-sized table entry. Mode 3, for
                // example, reads the word at 0x08006C90. The flag updates from this add are not
                // read before they are recomputed.
                uint _t296 = ctx.R0;
                uint _t297 = _t296 << 2;
                ctx.R0 = _t297;
                ctx.R1 = 0x08006C84u;
                uint _t298 = ctx.R0;
                uint _t299 = ctx.R1;
                uint _t300 = _t298 + _t299;
                ctx.N = (int)_t300 < 0;
                ctx.Z = _t300 == 0;
                ctx.C = _t300 < _t298;
                ctx.V = (int)((_t298 ^ _t300) & (_t299 ^ _t300)) < 0;
                ctx.R0 = _t300;
                ctx.R0 = Loads.Word(ctx.R0, 0x6C846C84u);
                uint _t302 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                
                // Bit 0 of the loaded target is ignored when matching. Only five target values are
                // accepted. 0x08006E76 goes straight to the exit without writing, and any other
                // value throws with the loaded word for diagnosis.
                switch (_t302 & 0xFFFFFFFEu)
                {
                    case 0x08006CA4u: goto _L0;
                    case 0x08006D64u: goto _L2;
                    case 0x08006DE8u: goto _L3;
                    case 0x08006E34u: goto _L4;
                    case 0x08006E76u: goto _L7;
                    default:
                        throw Recomp.SwitchError("PutWindowBottomBorderTilemap", 0x08006C7Eu, _t302);
                }
                // Entry address is base + row*64 + column*2, so rows are 64 bytes (32 halfwords)
                // apart. With base B, row 2 and column 2 the first write lands at B+132.
                _L0:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 2, 3, 0, 2);
                uint _t305 = ctx.R3;
                uint _t306 = _t305 << 1;
                ctx.R1 = _t306;
                uint _t307 = ctx.R4;
                uint _t308 = _t307 << 6;
                ctx.R2 = _t308;
                // R4 is reused here, so the row index survives only as the offset row*64 copied
                // into R5 a few lines below.
                ctx.R4 = Loads.Word(ctx.R13, 0x18091809u);
                uint _t310 = ctx.R2;
                uint _t311 = ctx.R4;
                uint _t312 = (_t310) + (_t311);
                ctx.R0 = _t312;
                uint _t313 = ctx.R1;
                uint _t314 = ctx.R0;
                uint _t315 = (_t313) + (_t314);
                ctx.R1 = _t315;
                ctx.R7 = 0xFAD8;
                ctx.R0 = ctx.R7;
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                uint _t317 = ctx.R2;
                ctx.R5 = _t317;
                // The zero-extended selector from R9 decides which value goes into the second
                // copy. Both branches add 0x80<<4 = 0x800 to the address first, so the second copy
                // sits 2048 bytes past the first.
                uint _t319 = ctx.R9;
                ctx.R0 = _t319;
                uint _t320 = ctx.R0;
                ctx.Z = _t320 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                    uint _t325 = 0x80;
                    _t325 <<= 4;
                    ctx.R2 = _t325;
                    uint _t326 = ctx.R1;
                    uint _t327 = ctx.R2;
                    uint _t328 = (_t326) + (_t327);
                    ctx.R1 = _t328;
                    ctx.R4 = 0xFA93;
                    ctx.R0 = ctx.R4;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _L1;
                }
                
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                uint _t331 = 0x80;
                _t331 <<= 4;
                ctx.R7 = _t331;
                uint _t332 = ctx.R1;
                uint _t333 = ctx.R7;
                uint _t334 = (_t332) + (_t333);
                ctx.R1 = _t334;
                ctx.R2 = 0xF2DB;
                ctx.R0 = ctx.R2;
                // _L1 is the join point of both selector branches. R0 holds 0xF2DB or 0xFA93, and
                // R1 already points 0x800 past the start entry.
                _L1:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                uint _t337 = ctx.R3;
                _t337++;
                ctx.R3 = _t337;
                ctx.R4 = 0;
                ctx.R7 = 4;
                // The record's signed width at offset 4 sets the fill count. If the width is zero
                // or negative the loop below is skipped entirely and only start and end entries
                // get written.
                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R7, 0xDA1ADA1Au);
                uint _t340 = ctx.R4;
                uint _t341 = ctx.R0;
                uint _t342 = (_t340) - (_t341);
                ctx.N = (int)_t342 < 0;
                ctx.V = (int)((_t340 ^ _t341) & (_t340 ^ _t342)) < 0;
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Two cursors are built for column R3: R1 in the first copy (base + row offset
                    // + column*2) and R2 the same place plus 0x800. Each step writes R8 through R1
                    // and R12 through R2.
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 2, 4, 0, 4);
                    uint _t344 = 0xFAD9;
                    ctx.R8 = _t344;
                    uint _t345 = ctx.R3;
                    uint _t346 = _t345 << 1;
                    ctx.R0 = _t346;
                    ctx.R2 = Loads.Word(ctx.R13, 0x013F013Fu);
                    uint _t348 = 0x80;
                    _t348 <<= 4;
                    ctx.R7 = _t348;
                    uint _t349 = ctx.R2;
                    uint _t350 = ctx.R7;
                    uint _t351 = (_t349) + (_t350);
                    ctx.R1 = _t351;
                    uint _t352 = ctx.R5;
                    uint _t353 = ctx.R1;
                    uint _t354 = (_t352) + (_t353);
                    ctx.R1 = _t354;
                    uint _t355 = ctx.R0;
                    uint _t356 = ctx.R1;
                    uint _t357 = (_t355) + (_t356);
                    ctx.R2 = _t357;
                    ctx.R7 = Loads.Word(ctx.R13, 0x18411841u);
                    uint _t359 = ctx.R5;
                    uint _t360 = ctx.R7;
                    uint _t361 = (_t359) + (_t360);
                    ctx.R1 = _t361;
                    uint _t362 = ctx.R0;
                    uint _t363 = ctx.R1;
                    uint _t364 = (_t362) + (_t363);
                    ctx.R1 = _t364;
                    ctx.R0 = 0xF2DB;
                    ctx.R12 = ctx.R0;
                    // The width test sits at the bottom, but it was already checked above, so the
                    // body runs once per column. A width of 3 starting at column 3 fills columns
                    // 3, 4 and 5 and leaves R3 at 6 for the end entry.
                    while (true)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 2, 3, 0, 1);
                        
                        // Events can run in the middle of the fill, and the width is re-read from
                        // memory on every pass. A change to record offset 4 made by them changes
                        // how many columns get filled.
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R7 = ctx.R8;
                        Memory.Write16(ctx.R1, (ushort)ctx.R7);
                        ctx.R0 = ctx.R12;
                        Memory.Write16(ctx.R2, (ushort)ctx.R0);
                        uint _t368 = ctx.R2;
                        uint _t369 = _t368 + 2;
                        ctx.R2 = _t369;
                        uint _t370 = ctx.R1;
                        uint _t371 = _t370 + 2;
                        ctx.R1 = _t371;
                        uint _t372 = ctx.R3;
                        uint _t373 = _t372 + 1;
                        ctx.R3 = _t373;
                        uint _t374 = ctx.R4;
                        uint _t375 = _t374 + 1;
                        ctx.R4 = _t375;
                        ctx.R0 = 4;
                        ctx.R7 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 0x45544554u);
                        // R10 only mirrors the width for the compare. Its entry value is restored
                        // from the stack at _L7.
                        ctx.R10 = ctx.R7;
                        uint _t379 = ctx.R4;
                        uint _t380 = ctx.R10;
                        uint _t381 = (_t379) - (_t380);
                        ctx.N = (int)_t381 < 0;
                        ctx.V = (int)((_t379 ^ _t380) & (_t379 ^ _t381)) < 0;
                        if (ctx.N == ctx.V)
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                
                // The end entry goes at column R3, just past the filled run, in the first copy.
                // The row offset comes from R5 and the base is reloaded from [SP] because R1 and
                // R2 were advanced by the loop.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 3, 0, 2);
                uint _t383 = ctx.R3;
                uint _t384 = _t383 << 1;
                ctx.R0 = _t384;
                ctx.R2 = Loads.Word(ctx.R13, 0x18411841u);
                uint _t386 = ctx.R5;
                uint _t387 = ctx.R2;
                uint _t388 = (_t386) + (_t387);
                ctx.R1 = _t388;
                uint _t389 = ctx.R0;
                uint _t390 = ctx.R1;
                uint _t391 = (_t389) + (_t390);
                ctx.R1 = _t391;
                ctx.R4 = 0xFED8;
                ctx.R0 = ctx.R4;
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                // Same selector test as before the loop, so the end column's second copy matches
                // the start column's choice: 0xFE93 when R9 is nonzero, 0xF2DB when it is zero.
                ctx.R7 = ctx.R9;
                uint _t393 = ctx.R7;
                ctx.Z = _t393 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 2, 0, 1);
                    uint _t398 = 0x80;
                    _t398 <<= 4;
                    ctx.R0 = _t398;
                    uint _t399 = ctx.R1;
                    uint _t400 = ctx.R0;
                    uint _t401 = (_t399) + (_t400);
                    ctx.R1 = _t401;
                    // Adding 0 only moves the value into R0 and sets flags. No flag is read
                    // between here and the end of _L7.
                    uint _t403 = 0xFE93;
                    ctx.R2 = _t403;
                    uint _t404 = ctx.R2;
                    uint _t405 = 0;
                    uint _t406 = _t404 + _t405;
                    ctx.N = (int)_t406 < 0;
                    ctx.Z = _t406 == 0;
                    ctx.C = _t406 < _t404;
                    ctx.V = (int)((_t404 ^ _t406) & (_t405 ^ _t406)) < 0;
                    ctx.R0 = _t406;
                    Memory.Write16(ctx.R1, (ushort)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _L7;
                }
                
                // Selector-zero path: identical address step of 0x800, but the second copy
                // receives 0xF2DB. The two branches then meet at _L7.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 2, 0, 1);
                ctx.R4 = 0x80;
                ctx.R4 <<= 4;
                uint _t540 = ctx.R1;
                uint _t541 = ctx.R4;
                uint _t542 = (_t540) + (_t541);
                ctx.R1 = _t542;
                ctx.R7 = 0xF2DB;
                uint _t543 = ctx.R7;
                uint _t544 = 0;
                uint _t545 = _t543 + _t544;
                ctx.N = (int)_t545 < 0;
                ctx.Z = _t545 == 0;
                ctx.C = _t545 < _t543;
                ctx.V = (int)((_t543 ^ _t545) & (_t544 ^ _t545)) < 0;
                ctx.R0 = _t545;
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto _L7;
                
                // Second mode: same layout as _L0, but the second copy always gets 0xF2DB whatever
                // the selector byte, and R9 is overwritten with that value. R12 keeps the row's
                // base address for building the first-copy cursor later.
                _L2:
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(13, 4, 6, 0, 4);
                uint _t407 = ctx.R3;
                uint _t408 = _t407 << 1;
                ctx.R1 = _t408;
                uint _t409 = ctx.R4;
                uint _t410 = _t409 << 6;
                ctx.R2 = _t410;
                ctx.R0 = Loads.Word(ctx.R13, 0x46844684u);
                uint _t412 = ctx.R0;
                uint _t413 = ctx.R2;
                uint _t414 = (_t412) + (_t413);
                ctx.R0 = _t414;
                ctx.R12 = ctx.R0;
                uint _t415 = ctx.R1;
                uint _t416 = ctx.R12;
                uint _t417 = (_t415) + (_t416);
                ctx.R1 = _t417;
                ctx.R4 = 0xFAE8;
                ctx.R0 = ctx.R4;
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R7 = 0x80;
                ctx.R7 <<= 4;
                // R8 carries 0x800 only until the cursor setup below uses it. Inside the loop R8
                // is overwritten with the re-read width, and its entry value comes back from the
                // stack at _L7.
                ctx.R8 = ctx.R7;
                uint _t420 = ctx.R1;
                uint _t421 = ctx.R8;
                uint _t422 = (_t420) + (_t421);
                ctx.R1 = _t422;
                ctx.R0 = 0xF2DB;
                ctx.R9 = ctx.R0;
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                uint _t424 = ctx.R3;
                _t424++;
                ctx.R3 = _t424;
                ctx.R4 = 0;
                ctx.R1 = 4;
                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 0x42844284u);
                uint _t427 = ctx.R2;
                ctx.R5 = _t427;
                uint _t429 = ctx.R4;
                uint _t430 = ctx.R0;
                uint _t431 = (_t429) - (_t430);
                ctx.N = (int)_t431 < 0;
                ctx.V = (int)((_t429 ^ _t430) & (_t429 ^ _t431)) < 0;
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // R2 is the second-copy cursor (base + 0x800 + row offset + column*2) and R1
                    // the first-copy cursor (column*2 + R12). R12 is then switched to the constant
                    // 0xF2DB for the loop's second-copy writes.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 0, 2);
                    uint _t433 = 0xFAE9;
                    ctx.R10 = _t433;
                    uint _t434 = ctx.R3;
                    uint _t435 = _t434 << 1;
                    ctx.R1 = _t435;
                    ctx.R0 = Loads.Word(ctx.R13, 0x18281828u);
                    uint _t437 = ctx.R0;
                    uint _t438 = ctx.R8;
                    uint _t439 = (_t437) + (_t438);
                    ctx.R0 = _t439;
                    uint _t440 = ctx.R5;
                    uint _t441 = ctx.R0;
                    uint _t442 = (_t440) + (_t441);
                    ctx.R0 = _t442;
                    uint _t443 = ctx.R1;
                    uint _t444 = ctx.R0;
                    uint _t445 = (_t443) + (_t444);
                    ctx.R2 = _t445;
                    uint _t446 = ctx.R1;
                    uint _t447 = ctx.R12;
                    uint _t448 = (_t446) + (_t447);
                    ctx.R1 = _t448;
                    uint _t449 = ctx.R9;
                    ctx.R12 = _t449;
                    // Same do-while shape as in _L0. The width check above guarantees at least one
                    // pass, and the bound is re-read from record offset 4 each time round.
                    while (true)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 2, 3, 0, 1);
                        
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R7 = ctx.R10;
                        Memory.Write16(ctx.R1, (ushort)ctx.R7);
                        ctx.R0 = ctx.R12;
                        Memory.Write16(ctx.R2, (ushort)ctx.R0);
                        uint _t453 = ctx.R2;
                        uint _t454 = _t453 + 2;
                        ctx.R2 = _t454;
                        uint _t455 = ctx.R1;
                        uint _t456 = _t455 + 2;
                        ctx.R1 = _t456;
                        uint _t457 = ctx.R3;
                        uint _t458 = _t457 + 1;
                        ctx.R3 = _t458;
                        uint _t459 = ctx.R4;
                        uint _t460 = _t459 + 1;
                        ctx.R4 = _t460;
                        ctx.R0 = 4;
                        ctx.R7 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 0x45444544u);
                        ctx.R8 = ctx.R7;
                        uint _t464 = ctx.R4;
                        uint _t465 = ctx.R8;
                        uint _t466 = (_t464) - (_t465);
                        ctx.N = (int)_t466 < 0;
                        ctx.V = (int)((_t464 ^ _t465) & (_t464 ^ _t466)) < 0;
                        if (ctx.N == ctx.V)
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                
                // End entry for this mode: 0xFEE8 in the first copy, then R1 is set to 0xF2DB and
                // R0 moved 0x800 on. The shared write at _L6 stores it, skipping _L5's copy from
                // R7.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 3, 4, 0, 3);
                uint _t468 = ctx.R3;
                uint _t469 = _t468 << 1;
                ctx.R0 = _t469;
                ctx.R2 = Loads.Word(ctx.R13, 0x18401840u);
                uint _t471 = ctx.R5;
                uint _t472 = ctx.R2;
                uint _t473 = (_t471) + (_t472);
                ctx.R1 = _t473;
                uint _t474 = ctx.R0;
                uint _t475 = ctx.R1;
                uint _t476 = (_t474) + (_t475);
                ctx.R0 = _t476;
                ctx.R4 = 0xFEE8;
                ctx.R1 = ctx.R4;
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                ctx.R7 = 0x80;
                ctx.R7 <<= 4;
                uint _t479 = ctx.R0;
                uint _t480 = ctx.R7;
                uint _t481 = (_t479) + (_t480);
                ctx.R0 = _t481;
                ctx.R2 = 0xF2DB;
                uint _t483 = ctx.R2;
                uint _t484 = 0;
                uint _t485 = _t483 + _t484;
                ctx.N = (int)_t485 < 0;
                ctx.Z = _t485 == 0;
                ctx.C = _t485 < _t483;
                ctx.V = (int)((_t483 ^ _t485) & (_t484 ^ _t485)) < 0;
                ctx.R1 = _t485;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto _L6;
                
                // Third mode writes only the first copy, with no +0x800 mirror. The row's base
                // address is kept in R12 for the fill cursor.
                _L3:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 2, 4, 0, 3);
                uint _t487 = ctx.R3;
                uint _t488 = _t487 << 1;
                ctx.R0 = _t488;
                uint _t489 = ctx.R4;
                uint _t490 = _t489 << 6;
                ctx.R2 = _t490;
                ctx.R4 = Loads.Word(ctx.R13, 0x46A446A4u);
                uint _t492 = ctx.R4;
                uint _t493 = ctx.R2;
                uint _t494 = (_t492) + (_t493);
                ctx.R4 = _t494;
                ctx.R12 = ctx.R4;
                uint _t495 = ctx.R0;
                uint _t496 = ctx.R12;
                uint _t497 = (_t495) + (_t496);
                ctx.R0 = _t497;
                ctx.R7 = 0xFADCu;
                ctx.R1 = ctx.R7;
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                uint _t499 = ctx.R3;
                _t499++;
                ctx.R3 = _t499;
                ctx.R1 = 4;
                // Here the width is read once, and zero or negative (Z set, or N different from V)
                // skips the fill. Changes made to it by events during the loop have no effect.
                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 0x28002800u);
                uint _t501 = ctx.R2;
                ctx.R5 = _t501;
                uint _t503 = ctx.R0;
                uint _t504 = 0;
                uint _t505 = _t503 - _t504;
                ctx.N = (int)_t505 < 0;
                ctx.Z = _t505 == 0;
                ctx.V = (int)((_t503 ^ _t504) & (_t503 ^ _t505)) < 0;
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // R4 counts down from the width and the loop stops when it reaches zero.
                    // Because the width was checked to be positive, a width of 2 writes exactly
                    // two fill entries and advances R3 by 2.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    uint _t507 = 0xFADDu;
                    ctx.R2 = _t507;
                    ctx.R1 = ctx.R2;
                    ctx.R4 = ctx.R0;
                    uint _t508 = ctx.R3;
                    uint _t509 = _t508 << 1;
                    ctx.R0 = _t509;
                    uint _t510 = ctx.R0;
                    uint _t511 = ctx.R12;
                    uint _t512 = (_t510) + (_t511);
                    ctx.R0 = _t512;
                    while (true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                        
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }
                        Memory.Write16(ctx.R0, (ushort)ctx.R1);
                        ctx.R0 = ctx.R0 + 2;
                        uint _t514 = ctx.R3;
                        _t514++;
                        ctx.R3 = _t514;
                        uint _t515 = ctx.R4;
                        uint _t516 = _t515 - 1;
                        ctx.R4 = _t516;
                        uint _t517 = ctx.R4;
                        ctx.Z = _t517 == 0;
                        if (ctx.Z)
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                
                // The end entry address is rebuilt from R5 and [SP] at column R3. Its value is
                // left in R7, because the shared tail at _L5 copies R7 into R1 before writing.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                uint _t519 = ctx.R3;
                uint _t520 = _t519 << 1;
                ctx.R0 = _t520;
                ctx.R4 = Loads.Word(ctx.R13, 0x18401840u);
                uint _t522 = ctx.R5;
                uint _t523 = ctx.R4;
                uint _t524 = (_t522) + (_t523);
                ctx.R1 = _t524;
                uint _t525 = ctx.R0;
                uint _t526 = ctx.R1;
                uint _t527 = (_t525) + (_t526);
                ctx.R0 = _t527;
                ctx.R7 = 0xFEDCu;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto _L5;
                
                // Fourth mode repeats _L3's structure with different start, fill and end values,
                // and also writes only the first copy.
                _L4:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 2, 4, 0, 3);
                uint _t546 = ctx.R3;
                uint _t547 = _t546 << 1;
                ctx.R0 = _t547;
                uint _t548 = ctx.R4;
                uint _t549 = _t548 << 6;
                ctx.R2 = _t549;
                ctx.R1 = Loads.Word(ctx.R13, 0x468C468Cu);
                uint _t550 = ctx.R1;
                uint _t551 = ctx.R2;
                uint _t552 = (_t550) + (_t551);
                ctx.R1 = _t552;
                ctx.R12 = ctx.R1;
                uint _t553 = ctx.R0;
                uint _t554 = ctx.R12;
                uint _t555 = (_t553) + (_t554);
                ctx.R0 = _t555;
                ctx.R4 = 0xFA93u;
                ctx.R1 = ctx.R4;
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                uint _t556 = ctx.R3;
                _t556++;
                ctx.R3 = _t556;
                ctx.R7 = 4;
                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R7, 0x28002800u);
                uint _t557 = ctx.R2;
                ctx.R5 = _t557;
                uint _t558 = ctx.R0;
                uint _t559 = 0;
                uint _t560 = _t558 - _t559;
                ctx.N = (int)_t560 < 0;
                ctx.Z = _t560 == 0;
                ctx.V = (int)((_t558 ^ _t559) & (_t558 ^ _t560)) < 0;
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    uint _t561 = 0xFA97u;
                    ctx.R2 = _t561;
                    ctx.R1 = ctx.R2;
                    ctx.R4 = ctx.R0;
                    uint _t562 = ctx.R3;
                    uint _t563 = _t562 << 1;
                    ctx.R0 = _t563;
                    uint _t564 = ctx.R0;
                    uint _t565 = ctx.R12;
                    uint _t566 = (_t564) + (_t565);
                    ctx.R0 = _t566;
                    while (true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                        
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }
                        Memory.Write16(ctx.R0, (ushort)ctx.R1);
                        ctx.R0 = ctx.R0 + 2;
                        uint _t567 = ctx.R3;
                        _t567++;
                        ctx.R3 = _t567;
                        uint _t568 = ctx.R4;
                        uint _t569 = _t568 - 1;
                        ctx.R4 = _t569;
                        uint _t570 = ctx.R4;
                        ctx.Z = _t570 == 0;
                        if (ctx.Z)
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                
                // Sets up the end entry the same way as _L3 and falls through into _L5 without a
                // jump.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 0, 2);
                uint _t571 = ctx.R3;
                uint _t572 = _t571 << 1;
                ctx.R0 = _t572;
                ctx.R4 = Loads.Word(ctx.R13, 0x18401840u);
                uint _t573 = ctx.R5;
                uint _t574 = ctx.R4;
                uint _t575 = (_t573) + (_t574);
                ctx.R1 = _t575;
                uint _t576 = ctx.R0;
                uint _t577 = ctx.R1;
                uint _t578 = (_t576) + (_t577);
                ctx.R0 = _t578;
                ctx.R7 = 0xFE93u;
                
                // _L5 copies R7 into R1 for the shared write. The flags this add sets are not read
                // afterwards.
                _L5:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint _t528 = ctx.R7;
                uint _t529 = 0;
                uint _t530 = (_t528) + (_t529);
                ctx.N = (int)_t530 < 0;
                ctx.Z = _t530 == 0;
                ctx.C = _t530 < _t528;
                ctx.V = (int)((_t528 ^ _t530) & (_t529 ^ _t530)) < 0;
                ctx.R1 = _t530;
                // _L6 is entered from _L2 with R0 and R1 already set, and by fall-through from
                // _L5. Either way exactly one halfword is stored before the exit.
                _L6:
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                // _L7 is the single exit. Its pops must mirror the prologue's three pushes in
                // reverse, or R4 to R10 would come back with one another's values.
                _L7:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // Drops the word that held the entry R2 without reading it.
                ctx.R13 = ctx.R13 + 4;
                uint _t533 = ctx.R13;
                uint _t534 = _t533;
                // These three words were R8, R9 and R10 from the second push. They pass through R3
                // to R5 before the copy back into the high registers.
                ctx.R3 = Memory.Read32(_t534, 0x46A146A1u);
                ctx.R4 = Memory.Read32(_t534 + 4, 0x46A146A1u);
                ctx.R5 = Memory.Read32(_t534 + 8, 0x46A146A1u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_t534, 3);
                ctx.R13 = (_t533) + (12u);
                
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint _t535 = ctx.R13;
                uint _t536 = _t535;
                // Restores R4 to R7 from the first push, overwriting the R4 and R5 used as scratch
                // just above.
                ctx.R4 = Memory.Read32(_t536, 0x47004700u);
                ctx.R5 = Memory.Read32(_t536 + 4, 0x47004700u);
                ctx.R6 = Memory.Read32(_t536 + 8, 0x47004700u);
                ctx.R7 = Memory.Read32(_t536 + 12, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_t536, 4);
                ctx.R13 = (_t535) + (16u);
                
                uint _t537 = ctx.R13;
                uint _t538 = _t537;
                // The last word is the R14 saved on entry. It is popped into R0, so R0 holds the
                // return address, not any value computed by the body.
                ctx.R0 = Memory.Read32(_t538, 0);
                ctx.R13 = (_t537) + (4u);
                
                uint _t539 = ctx.R0;
                // Bit 0 of the popped address is passed separately to JumpCycles along with the
                // address.
                Scheduler.Cycles += CPUTiming.JumpCycles(_t539, (_t539 & 1) != 0);
                
                // A mismatched target is dispatched through IndirectJump unless it falls in the
                // 590 bytes from 0x08006C46, which throws instead. The unsigned subtraction also
                // rejects addresses below 0x08006C46, since they wrap to huge values: 0x08006C40
                // gives 0xFFFFFFFA.
                if ((_t539 & ~1u) != expectedTailPC)
                {
                    if ((_t539 & ~1u) - 0x08006C46u < 590u)
                    {
                        throw Recomp.JumpError("PutWindowBottomBorderTilemap", 0x08006E84u, _t539);
                    }
                    Recomp.IndirectJump(ctx, _t539);
                }
            }
        }
    }
}
