/*
 * Scans a grid of 32-byte records and, for some records, walks inward from a randomly chosen
 * corner along its edges, changing at most one tile per walk. The arguments arrive in ctx.R0
 * (record base), ctx.R1 (outer count) and ctx.R2 (inner count). They are kept in a 68-byte stack
 * frame with the loop counters, because the calls to DungeonRandInt, GetTile and GetTileMut reuse
 * almost every register. A record is processed only when several of its byte flags match and
 * DungeonRandInt(100) returns more than 59. It then gets a number of passes derived from its
 * extents; each pass picks a side with DungeonRandInt(4) and makes two walks. Each walk step reads
 * a tile with GetTile and checks its surroundings against the 8-entry offset table at 0x080F4448
 * and the per-side byte pattern at 0x080F6DD5; on a full match it clears the tile's low two bits
 * through GetTileMut.
 */
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// All inputs and outputs go through the ARM register file in ctx. On exit, R4–R10 and
            /// SP are restored from the stack, and R0 holds the popped return target rather than a
            /// result.
            /// </summary>
            public static void GenerateRoomImperfections(RecompContext ctx) {
                // PC is the caller's return address with the Thumb bit cleared. The epilogue
                // compares the popped return target against it to decide whether a plain C# return
                // is enough or whether IndirectJump is needed.
                var PC = ctx.R14 & ~1u;
                // The entry fetch cost is charged to the scheduler before any work, and pending
                // scheduler events run before the frame is built.
                AGBModern.Scheduler.Cycles += ROMFetch(3, 4, 4, 2, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { HandleEvents(ctx); }
                // Saves R4–R7 and the return address R14 as a 5-word block below SP. The epilogue
                // pops them at matching offsets, so the order here and there must stay in step.
                uint _sp = ctx.R13;
                Write32(_sp-20, ctx.R4);
                Write32(_sp-16, ctx.R5);
                Write32(_sp-12, ctx.R6);
                Write32(_sp-8, ctx.R7);
                Write32(_sp-4, ctx.R14);
                // SequentialSaving is subtracted once for the whole block, so the five stores are
                // charged as one sequential burst rather than as separate accesses.
                AGBModern.Scheduler.Cycles -= SequentialSaving(_sp-20,5);
                ctx.R13 = ctx.R13-20;
                // R8, R9 and R10 are copied into R5–R7 and saved in a second 3-word block. The
                // walk below uses R8 as y, R9 as a step counter or neighbour y, and R10 as a bound
                // or neighbour x. The epilogue moves them back through R3–R5.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                // The second block goes directly below the first, at SP-12 after SP has already
                // dropped by 20, so the two blocks form one contiguous 32-byte save area.
                uint _sp2 = ctx.R13;
                Write32(_sp2-12, ctx.R5);
                Write32(_sp2-8, ctx.R6);
                Write32(_sp2-4, ctx.R7);
                AGBModern.Scheduler.Cycles -= SequentialSaving(_sp2-12,3);
                ctx.R13 = ctx.R13-12;
                // Reserves 68 bytes of locals. Slot layout: +0 base, +4 outer limit, +8 inner
                // limit, +12 i, +16 pass count, +20 and +64 16*i, +24 column base, +28 side, +32
                // record pointer, +36 walk counter, +40 i+1, +44 j+1, +48 k+1, +52 32*j, +56 and
                // +60 spill slots.
                ctx.R13 = ctx.R13-68;
                // The three arguments go to the frame because every call below overwrites R0–R2.
                // The loops reload them from these slots each time they are needed.
                Write32(ctx.R13, ctx.R0);
                Write32(ctx.R13+4, ctx.R1);
                Write32(ctx.R13+8, ctx.R2);
                // i starts at 0. The comparison that follows tests signed 0 < R1, so an outer
                // limit of zero or a negative value jumps straight to Epilogue without touching
                // any record.
                ctx.R0 = 0x0u;
                Write32(ctx.R13+12, ctx.R0);
                {
                    // Blocks like this one recompute the ARM N, Z, C and V flags exactly as a CMP
                    // would. The branch after them tests the flags, and N != V means a signed
                    // less-than result.
                    uint _lhs = ctx.R0;
                    uint _rhs = ctx.R1;
                    uint _res = _lhs - _rhs;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0;
                    ctx.C = _lhs >= _rhs;
                    ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                }
                // Taken and not-taken branches charge different fetch costs. Here the taken path
                // adds ROMFetch(1,0,...) and then ROMFetch(1,1,...), while falling through adds
                // only one ROMFetch(1,1,...).
                if (ctx.N != ctx.V) {
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto Epilogue;
                }
                // Outer loop over i. It keeps going while i+1 stays below the outer limit, which
                // NextColumn checks, so a limit of 3 visits i = 0, 1 and 2.
                while (true) {
                    AGBModern.Scheduler.Cycles += 2;
                    AGBModern.Scheduler.Cycles += ROMFetch(2, 1, 2, 1, 1);
                    // Pending events are serviced at each loop head, so long scans still let the
                    // scheduler run between iterations.
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { HandleEvents(ctx); }
                    // R2 is the inner index j. It is set to 0 only here; NextRoom then carries j+1
                    // back to the inner loop head in R2.
                    ctx.R2 = 0x0u;
                    // i+1 is saved at +40 up front because R1 is reused long before NextColumn
                    // reads it back as the next i.
                    ctx.R1 = Word(ctx.R13+12, 0x910A910Au);
                    ctx.R1 = ctx.R1 + 0x1u;
                    Write32(ctx.R13+40, ctx.R1);
                    // This is a signed 0 < inner-limit test. A limit of zero or less skips the
                    // whole column and goes to NextColumn.
                    ctx.R3 = Word(ctx.R13+8, 0xDB00DB00u);
                    {
                        uint _lhs = ctx.R2;
                        uint _rhs = ctx.R3;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    if (ctx.N != ctx.V) {
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto NextColumn;
                    }
                    AGBModern.Scheduler.Cycles += 3;
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 2, 3, 1, 2);
                    // Column base = base + (16*i - i)*32 = base + 480*i, so each column holds 15
                    // records of 32 bytes. For i = 2 this gives 30 << 5 = 960.
                    ctx.R4 = Word(ctx.R13+12, 0x94059405u);
                    ctx.R4 = ctx.R4 << 4;
                    // 16*i is kept at +20 because the walk later rebuilds the record pointer from
                    // it, from i at +12 and from the base at +0, instead of holding the pointer in
                    // a register across calls.
                    Write32(ctx.R13+20, ctx.R4);
                    ctx.R6 = Word(ctx.R13+12, 0x01400140u);
                    ctx.R0 = ctx.R4 - ctx.R6;
                    ctx.R0 = ctx.R0 << 5;
                    ctx.R1 = Word(ctx.R13, 0x90069006u);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Write32(ctx.R13+24, ctx.R0);
                    // Inner loop over j. R4 becomes the record pointer, column base + 32*j; for i
                    // = 2 and j = 3 that is base + 960 + 96.
                    while (true) {
                        AGBModern.Scheduler.Cycles += 2;
                        AGBModern.Scheduler.Cycles += ROMFetch(2, 1, 3, 1, 2);
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { HandleEvents(ctx); }
                        ctx.R0 = ctx.R2 << 5;
                        ctx.R3 = Word(ctx.R13+24, 0x7A217A21u);
                        ctx.R4 = ctx.R0 + ctx.R3;
                        ctx.R1 = Read8(ctx.R4 + 8, 0x32013201u);
                        // 32*j and j+1 are saved because the flag reads and the calls clobber R0
                        // and R2. NextRoom reads j+1 back, and the walk rebuilds the record
                        // pointer from +52.
                        Write32(ctx.R13+52, ctx.R0);
                        ctx.R2 = ctx.R2 + 0x1u;
                        Write32(ctx.R13+44, ctx.R2);
                        {
                            // Gate on the record's byte flags. Bytes +8, +17, +18, +9 and +16 must
                            // be zero, and bytes +11, +10 and +28 must be nonzero. The first
                            // failing test goes to NextRoom, so no random number is drawn for a
                            // rejected record.
                            uint _operand = ctx.R1;
                            ctx.Z = _operand == 0;
                        }
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto NextRoom;
                        }
                        AGBModern.Scheduler.Cycles += 1;
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Read8(ctx.R4 + 17, 0xD000D000u);
                        {
                            uint _operand = ctx.R0;
                            ctx.Z = _operand == 0;
                        }
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto NextRoom;
                        }
                        AGBModern.Scheduler.Cycles += 1;
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Read8(ctx.R4 + 18, 0xD000D000u);
                        {
                            uint _operand = ctx.R0;
                            ctx.Z = _operand == 0;
                        }
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto NextRoom;
                        }
                        AGBModern.Scheduler.Cycles += 1;
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 1, 0, 1);
                        // From here the sense flips: a zero byte at +11 rejects the record.
                        ctx.R0 = Read8(ctx.R4 + 11, 0xD100D100u);
                        {
                            uint _operand = ctx.R0;
                            ctx.Z = _operand == 0;
                        }
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto NextRoom;
                        }
                        AGBModern.Scheduler.Cycles += 1;
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 1, 0, 1);
                        // Byte +10 must likewise be nonzero.
                        ctx.R0 = Read8(ctx.R4 + 10, 0xD100D100u);
                        {
                            uint _operand = ctx.R0;
                            ctx.Z = _operand == 0;
                        }
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto NextRoom;
                        }
                        AGBModern.Scheduler.Cycles += 1;
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 1, 0, 1);
                        // Bytes +9 and +16 return to the must-be-zero rule.
                        ctx.R0 = Read8(ctx.R4 + 9, 0xD000D000u);
                        {
                            uint _operand = ctx.R0;
                            ctx.Z = _operand == 0;
                        }
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto NextRoom;
                        }
                        AGBModern.Scheduler.Cycles += 1;
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Read8(ctx.R4 + 16, 0xD000D000u);
                        {
                            uint _operand = ctx.R0;
                            ctx.Z = _operand == 0;
                        }
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto NextRoom;
                        }
                        AGBModern.Scheduler.Cycles += 1;
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 1, 0, 1);
                        // The last gate byte, +28, is tested with a full compare against 0 rather
                        // than a plain zero test, but the outcome is the same: zero skips the
                        // record.
                        ctx.R0 = Read8(ctx.R4 + 28, 0xD100D100u);
                        {
                            uint _lhs = ctx.R0;
                            uint _rhs = 0x0u;
                            uint _res = _lhs - _rhs;
                            ctx.Z = _res == 0;
                            ctx.C = _lhs >= _rhs;
                            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                        }
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto NextRoom;
                        }
                        // R0 = 100 is the argument to DungeonRandInt, and the result comes back in
                        // R0. The N and Z flags set here are recomputed before anything tests
                        // them.
                        AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 100;
                        {
                            uint _operand = ctx.R0;
                            ctx.N = (int)_operand < 0;
                            ctx.Z = _operand == 0;
                        }
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // R14 gets a return address inside this method with the Thumb bit set.
                        // After the call, if the context is unwinding and TryResumeAt cannot
                        // resume at that address, the method returns immediately without running
                        // its epilogue.
                        ctx.R14 = 0x0804E0CDu;
                        Funcs.DungeonRandInt(ctx);
                        if (IsUnwinding && !TryResumeAt(0x0804E0CCu)) { return; }
                        AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        {
                            // Only results strictly greater than 59, compared as signed values,
                            // continue. A result of 60 proceeds and 59 goes to NextRoom.
                            uint _lhs = ctx.R0;
                            uint _rhs = 59;
                            uint _res = _lhs - _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                        }
                        if (!ctx.Z && ctx.N == ctx.V) {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto NextRoom;
                        }
                        // Pass count from the record's signed halfwords: (h[+4] - h[+0]) + (h[+6]
                        // - h[+2]), then divided by 4. For example, halfwords 2, 3, 10 and 8 give
                        // 8 + 5 = 13, and 13 >> 2 = 3 passes.
                        AGBModern.Scheduler.Cycles += 4;
                        AGBModern.Scheduler.Cycles += ROMFetch(5, 1, 5, 0, 4);
                        ctx.R6 = 0x4u;
                        ctx.R2 = SignedHalfword(ctx.R4 + ctx.R6, 0x5E605E60u);
                        ctx.R1 = 0x0u;
                        ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 0x23062306u);
                        ctx.R2 = ctx.R2 - ctx.R0;
                        ctx.R3 = 0x6u;
                        ctx.R0 = SignedHalfword(ctx.R4 + ctx.R3, 0x5FA15FA1u);
                        ctx.R6 = 0x2u;
                        ctx.R1 = SignedHalfword(ctx.R4 + ctx.R6, 0x18121812u);
                        ctx.R0 = ctx.R0 - ctx.R1;
                        ctx.R2 = ctx.R2 + ctx.R0;
                        // The raw sum is stored at +16 first and then overwritten by the quotient
                        // a few steps later; only the quotient is read afterwards.
                        Write32(ctx.R13+16, ctx.R2);
                        ctx.R0 = ctx.R2;
                        {
                            uint _lhs = ctx.R2;
                            uint _rhs = 0x0u;
                            uint _res = _lhs - _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                        }
                        // For a negative sum, 3 is added before the arithmetic shift so the
                        // division rounds toward zero. For example, -6 becomes -3 >> 2 = -1
                        // instead of -6 >> 2 = -2.
                        if (ctx.N == ctx.V) {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 + 0x3u;
                        }
                        AGBModern.Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0);
                        ctx.R0 = (uint)((int)ctx.R0 >> 2);
                        Write32(ctx.R13+16, ctx.R0);
                        {
                            uint _operand = ctx.R0;
                            ctx.Z = _operand == 0;
                        }
                        // A quotient of zero is raised to 1, so a sum from -3 to 3 still gives one
                        // pass. A negative quotient, from a sum of -4 or less, stays negative and
                        // fails the next test.
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R0 = 0x1u;
                            Write32(ctx.R13+16, ctx.R0);
                        }
                        AGBModern.Scheduler.Cycles += 1;
                        AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 1, 0, 1);
                        // R1 is the pass counter k, starting at 0. A non-positive pass count sends
                        // the record to NextRoom.
                        ctx.R1 = 0x0u;
                        ctx.R2 = Word(ctx.R13+16, 0xDB00DB00u);
                        {
                            uint _lhs = ctx.R1;
                            uint _rhs = ctx.R2;
                            uint _res = _lhs - _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                        }
                        if (ctx.N != ctx.V) {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto NextRoom;
                        }
                        AGBModern.Scheduler.Cycles += 4;
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 3, 1, 3);
                        // Rebuilds the record pointer as base + 480*i + 32*j and stores it at +32.
                        // The side handlers read the starting corner coordinates through this
                        // slot.
                        ctx.R3 = Word(ctx.R13+20, 0x1B181B18u);
                        ctx.R4 = Word(ctx.R13+12, 0x01400140u);
                        ctx.R0 = ctx.R3 - ctx.R4;
                        ctx.R0 = ctx.R0 << 5;
                        ctx.R6 = Word(ctx.R13, 0x9A0D9A0Du);
                        ctx.R0 = ctx.R0 + ctx.R6;
                        ctx.R2 = Word(ctx.R13+52, 0x90089008u);
                        ctx.R0 = ctx.R2 + ctx.R0;
                        Write32(ctx.R13+32, ctx.R0);
                        // Pass loop. R4 = 0 resets the walk counter for the two walks of this
                        // pass. R1 is incremented with flags as ADDS would, but only the k+1
                        // stored at +48 is read later.
                        while (true) {
                            AGBModern.Scheduler.Cycles += ROMFetch(2, 1, 0, 0, 0);
                            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { HandleEvents(ctx); }
                            ctx.R4 = 0x0u;
                            {
                                uint _lhs = ctx.R1;
                                uint _rhs = 0x1u;
                                uint _res = _lhs + _rhs;
                                ctx.C = _res < _lhs;
                                ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                                ctx.R1 = _res;
                            }
                            Write32(ctx.R13+48, ctx.R1);
                            // Walk loop, run twice per pass. R4 is 0 on the first walk and 1 on
                            // the second (reloaded at NextAttempt), and the side handlers use it
                            // to pick one of the two edge directions.
                            while (true) {
                                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { HandleEvents(ctx); }
                                // DungeonRandInt(4) picks the side. The result is stored at +28
                                // because the pattern check later indexes the byte table with it.
                                ctx.R0 = 0x4u;
                                {
                                    uint _operand = ctx.R0;
                                    ctx.N = (int)_operand < 0;
                                    ctx.Z = _operand == 0;
                                }
                                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0804E127u;
                                Funcs.DungeonRandInt(ctx);
                                if (IsUnwinding && !TryResumeAt(0x0804E126u)) { return; }
                                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 1, 0, 0);
                                Write32(ctx.R13+28, ctx.R0);
                                {
                                    // Dispatch on the side value. A value of 1 skips to the
                                    // handler after this block, and 2 and 3 jump to StartSide2 and
                                    // StartSide3. Any other value (0, a negative value, or 4 and
                                    // above) uses the handler just below.
                                    uint _operand = ctx.R0 - 0x1u;
                                    ctx.Z = _operand == 0;
                                }
                                if (ctx.Z) {
                                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                                    {
                                        uint _lhs = ctx.R0;
                                        uint _rhs = 0x1u;
                                        uint _res = _lhs - _rhs;
                                        ctx.N = (int)_res < 0;
                                        ctx.Z = _res == 0;
                                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                                    }
                                    if (ctx.Z || ctx.N != ctx.V) {
                                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                                        {
                                            uint _operand = ctx.R0 - 0x2u;
                                            ctx.Z = _operand == 0;
                                        }
                                        if (ctx.Z) {
                                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                            goto StartSide2;
                                        }
                                        AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                                        {
                                            uint _operand = ctx.R0 - 0x3u;
                                            ctx.Z = _operand == 0;
                                        }
                                        if (ctx.Z) {
                                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                            goto StartSide3;
                                        }
                                    }
                                    // Side 0 starts at (h[+0], h[+2]). The first walk goes to
                                    // StepSouth (dy = +1) and the second to StepEast (dx = +1). R7
                                    // holds x and R8 holds y for the whole walk.
                                    AGBModern.Scheduler.Cycles += 3;
                                    AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 3, 0, 3);
                                    ctx.R3 = Word(ctx.R13+32, 0x5F9F5F9Fu);
                                    ctx.R6 = 0x0u;
                                    ctx.R7 = SignedHalfword(ctx.R3 + ctx.R6, 0x5E585E58u);
                                    ctx.R1 = 0x2u;
                                    ctx.R0 = SignedHalfword(ctx.R3 + ctx.R1, 0x2C002C00u);
                                    ctx.R8 = ctx.R0;
                                    {
                                        uint _operand = ctx.R4;
                                        ctx.Z = _operand == 0;
                                    }
                                    if (!ctx.Z) {
                                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        goto StepEast;
                                    }
                                    AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    goto StepSouth;
                                }
                                // Side 1 starts at (h[+4] - 1, h[+2]). The first walk uses
                                // StepWest (dx = -1), and the second falls into StepSouth (dy =
                                // +1).
                                AGBModern.Scheduler.Cycles += 3;
                                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 3, 0, 3);
                                ctx.R2 = Word(ctx.R13+32, 0x5ED05ED0u);
                                ctx.R3 = 0x4u;
                                ctx.R0 = SignedHalfword(ctx.R2 + ctx.R3, 0x20022002u);
                                ctx.R7 = ctx.R0 - 0x1u;
                                ctx.R0 = 0x2u;
                                ctx.R6 = SignedHalfword(ctx.R2 + ctx.R0, 0x2C002C00u);
                                ctx.R8 = ctx.R6;
                                {
                                    uint _operand = ctx.R4;
                                    ctx.Z = _operand == 0;
                                }
                                if (ctx.Z) {
                                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    goto StepWest;
                                }
                                // Each step label sets the per-step delta, with R3 as dx and R2 as
                                // dy. StepSouth gives (0, +1) and then jumps past the other
                                // handlers to WalkStart.
                                StepSouth: ;
                                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                                ctx.R3 = 0x0u;
                                ctx.R2 = 0x1u;
                                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                goto WalkStart;
                                // StepWest gives (-1, 0). It jumps to ClearStepY so that the
                                // shared tail zeroes dy.
                                StepWest: ;
                                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                                ctx.R3 = 0x1u;
                                ctx.R3 = 0x0u - ctx.R3;
                                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                goto ClearStepY;
                                // Side 2 starts at (h[+4] - 1, h[+6] - 1). The first walk uses
                                // StepNorth (dy = -1), and the second moves with dx = -1 through
                                // ClearStepY.
                                StartSide2: ;
                                AGBModern.Scheduler.Cycles += 3;
                                AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 3, 0, 3);
                                ctx.R1 = Word(ctx.R13+32, 0x5E885E88u);
                                ctx.R2 = 0x4u;
                                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 0x23062306u);
                                // The far bounds h[+4] and h[+6] are reduced by 1 because the
                                // range checks below treat them as exclusive: the walk requires x
                                // < h[+4] and y < h[+6].
                                ctx.R7 = ctx.R0 - 0x1u;
                                ctx.R3 = 0x6u;
                                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R3, 0x46804680u);
                                ctx.R0 = ctx.R0 - 0x1u;
                                ctx.R8 = ctx.R0;
                                {
                                    uint _operand = ctx.R4;
                                    ctx.Z = _operand == 0;
                                }
                                if (ctx.Z) {
                                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    goto StepNorth;
                                }
                                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                                ctx.R3 = 0x1u;
                                ctx.R3 = 0x0u - ctx.R3;
                                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                goto ClearStepY;
                                // Side 3 starts at (h[+0], h[+6] - 1). The first walk uses
                                // StepEast (dx = +1), and the second falls into StepNorth (dy =
                                // -1).
                                StartSide3: ;
                                AGBModern.Scheduler.Cycles += 3;
                                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 3, 0, 3);
                                ctx.R6 = Word(ctx.R13+32, 0x5E375E37u);
                                ctx.R0 = 0x0u;
                                ctx.R7 = SignedHalfword(ctx.R6 + ctx.R0, 0x5E705E70u);
                                ctx.R1 = 0x6u;
                                ctx.R0 = SignedHalfword(ctx.R6 + ctx.R1, 0x46804680u);
                                ctx.R0 = ctx.R0 - 0x1u;
                                ctx.R8 = ctx.R0;
                                {
                                    uint _operand = ctx.R4;
                                    ctx.Z = _operand == 0;
                                }
                                if (ctx.Z) {
                                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    goto StepEast;
                                }
                                // StepNorth gives (0, -1) and goes straight to WalkStart, since it
                                // sets both deltas itself.
                                StepNorth: ;
                                AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                                ctx.R3 = 0x0u;
                                ctx.R2 = 0x1u;
                                ctx.R2 = 0x0u - ctx.R2;
                                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                goto WalkStart;
                                // StepEast sets dx = 1 and falls into ClearStepY, which zeroes dy.
                                // WalkStart is the common entry for all four deltas.
                                StepEast: ;
                                AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                ctx.R3 = 0x1u;
                                ClearStepY: ;
                                AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                ctx.R2 = 0x0u;
                                WalkStart: ;
                                // R9 counts steps from 0 and R5 holds 32*j. 16*i is copied to +64
                                // for the step loop.
                                AGBModern.Scheduler.Cycles += 4;
                                AGBModern.Scheduler.Cycles += ROMFetch(5, 1, 3, 3, 2);
                                ctx.R6 = 0x0u;
                                ctx.R9 = ctx.R6;
                                ctx.R5 = Word(ctx.R13+52, 0x90109010u);
                                ctx.R0 = Word(ctx.R13+20, 0x9E069E06u);
                                Write32(ctx.R13+64, ctx.R0);
                                // R1 is the record pointer rebuilt from +24 and +52. R10 holds
                                // h[+0] only for the start check that follows.
                                ctx.R6 = Word(ctx.R13+24, 0x26002600u);
                                ctx.R1 = ctx.R5 + ctx.R6;
                                ctx.R6 = 0x0u;
                                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R6, 0x34013401u);
                                ctx.R10 = ctx.R0;
                                // The walk counter is incremented and saved at +36 before the
                                // bounds test. A walk that starts out of range therefore still
                                // counts as one of the two walks in this pass.
                                ctx.R4 = ctx.R4 + 0x1u;
                                Write32(ctx.R13+36, ctx.R4);
                                {
                                    // The start x must satisfy h[+0] <= x < h[+4] as signed
                                    // values. Otherwise the walk is abandoned at NextAttempt
                                    // before any tile is read.
                                    uint _lhs = ctx.R7;
                                    uint _rhs = ctx.R10;
                                    uint _res = _lhs - _rhs;
                                    ctx.N = (int)_res < 0;
                                    ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                                }
                                if (ctx.N == ctx.V) {
                                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    goto NextAttempt;
                                }
                                AGBModern.Scheduler.Cycles += 1;
                                AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 1, 0, 1);
                                ctx.R4 = 0x4u;
                                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R4, 0xDB00DB00u);
                                {
                                    uint _lhs = ctx.R7;
                                    uint _rhs = ctx.R0;
                                    uint _res = _lhs - _rhs;
                                    ctx.N = (int)_res < 0;
                                    ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                                }
                                if (ctx.N != ctx.V) {
                                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    goto NextAttempt;
                                }
                                // Step loop. At each step the record pointer is rebuilt into R4,
                                // and y is checked against h[+2] <= y < h[+6]; leaving that range
                                // ends the walk.
                                while (true) {
                                    AGBModern.Scheduler.Cycles += 4;
                                    AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 3, 1, 3);
                                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { HandleEvents(ctx); }
                                    ctx.R6 = Word(ctx.R13+64, 0x1A701A70u);
                                    ctx.R1 = Word(ctx.R13+12, 0x01400140u);
                                    ctx.R0 = ctx.R6 - ctx.R1;
                                    ctx.R0 = ctx.R0 << 5;
                                    ctx.R4 = Word(ctx.R13, 0x182C182Cu);
                                    ctx.R0 = ctx.R0 + ctx.R4;
                                    ctx.R4 = ctx.R5 + ctx.R0;
                                    ctx.R6 = 0x2u;
                                    ctx.R0 = SignedHalfword(ctx.R4 + ctx.R6, 0xDA00DA00u);
                                    {
                                        uint _lhs = ctx.R8;
                                        uint _rhs = ctx.R0;
                                        uint _res = _lhs - _rhs;
                                        ctx.N = (int)_res < 0;
                                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                                    }
                                    if (ctx.N == ctx.V) {
                                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        break;
                                    }
                                    AGBModern.Scheduler.Cycles += 1;
                                    AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 1, 0, 1);
                                    ctx.R1 = 0x6u;
                                    ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 0xDB00DB00u);
                                    {
                                        uint _lhs = ctx.R8;
                                        uint _rhs = ctx.R0;
                                        uint _res = _lhs - _rhs;
                                        ctx.N = (int)_res < 0;
                                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                                    }
                                    if (ctx.N != ctx.V) {
                                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        break;
                                    }
                                    // x and y are passed to GetTile in R0 and R1. dy and dx are
                                    // spilled to +56 and +60 around the call because the ARM
                                    // calling convention does not preserve R2 and R3 across calls.
                                    AGBModern.Scheduler.Cycles += ROMFetch(2, 1, 2, 1, 0);
                                    {
                                        uint _lhs = ctx.R7;
                                        uint _rhs = 0x0u;
                                        uint _res = _lhs + _rhs;
                                        ctx.N = (int)_res < 0;
                                        ctx.Z = _res == 0;
                                        ctx.C = _res < _lhs;
                                        ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                                        ctx.R0 = _res;
                                    }
                                    ctx.R1 = ctx.R8;
                                    Write32(ctx.R13+56, ctx.R2);
                                    Write32(ctx.R13+60, ctx.R3);
                                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x0804E1F7u;
                                    Funcs.GetTile(ctx);
                                    if (IsUnwinding && !TryResumeAt(0x0804E1F6u)) { return; }
                                    AGBModern.Scheduler.Cycles += 3;
                                    AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 2, 1, 2);
                                    // The low two bits of the tile's first halfword act as a type
                                    // field. A value of 1 leads to the neighbour checks, and any
                                    // other value advances the walk by one step.
                                    ctx.R1 = Halfword(ctx.R0, 0x40084008u);
                                    ctx.R0 = 0x3u;
                                    ctx.R0 = ctx.R0 & ctx.R1;
                                    ctx.R2 = Word(ctx.R13+56, 0x28012801u);
                                    ctx.R3 = Word(ctx.R13+60, 0xD165D165u);
                                    {
                                        uint _operand = ctx.R0 - 0x1u;
                                        ctx.Z = _operand == 0;
                                    }
                                    if (!ctx.Z) {
                                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                        // Neighbour scan. For each of the 8 four-byte entries at
                                        // 0x080F4448 (signed halfwords dx, dy), it searches the
                                        // 3x3 block around (x + dx, y + dy). R10 and R9 hold that
                                        // centre, so R9 stops counting steps; every path out of
                                        // this branch ends the walk, so the count is not needed
                                        // again.
                                        ctx.R6 = 0x0u;
                                        while (true) {
                                            AGBModern.Scheduler.Cycles += 3;
                                            AGBModern.Scheduler.Cycles += ROMFetch(9, 1, 3, 0, 3);
                                            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { HandleEvents(ctx); }
                                            ctx.R1 = 0x080F4448u;
                                            ctx.R0 = ctx.R6 << 2;
                                            ctx.R0 = ctx.R0 + ctx.R1;
                                            ctx.R2 = 0x0u;
                                            ctx.R1 = SignedHalfword(ctx.R0 + ctx.R2, 0x468A468Au);
                                            ctx.R1 = ctx.R1 + ctx.R7;
                                            ctx.R10 = ctx.R1;
                                            ctx.R3 = 0x2u;
                                            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R3, 0x46814681u);
                                            ctx.R0 = ctx.R0 + ctx.R8;
                                            ctx.R9 = ctx.R0;
                                            // R3 is the found flag and R5 is the row offset,
                                            // running from -1 to 1. R4 runs the column offset from
                                            // -1 to 1 through CheckOffsetX and NextOffsetX.
                                            ctx.R3 = 0x0u;
                                            ctx.R5 = 0x1u;
                                            ctx.R5 = 0x0u - ctx.R5;
                                            while (true) {
                                                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                                                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { HandleEvents(ctx); }
                                                // The column offset restarts at -1 for every row.
                                                // The jump enters the loop at its test, so -1 is
                                                // checked without being incremented first.
                                                ctx.R4 = 0x1u;
                                                ctx.R4 = 0x0u - ctx.R4;
                                                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                                goto CheckOffsetX;
                                                NextOffsetX: ;
                                                AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { HandleEvents(ctx); }
                                                ctx.R4 = ctx.R4 + 0x1u;
                                                CheckOffsetX: ;
                                                AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                                                {
                                                    uint _lhs = ctx.R4;
                                                    uint _rhs = 0x1u;
                                                    uint _res = _lhs - _rhs;
                                                    ctx.N = (int)_res < 0;
                                                    ctx.Z = _res == 0;
                                                    ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                                                }
                                                // Once the column offset passes 1 the row is
                                                // finished. Control goes to the flag test and, if
                                                // the flag is still clear, to the next row.
                                                if (!ctx.Z && ctx.N == ctx.V) {
                                                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                                } else {
                                                    AGBModern.Scheduler.Cycles += ROMFetch(4, 1, 2, 0, 0);
                                                    // Reads the tile at (centre x + column offset,
                                                    // centre y + row offset). The flag is spilled to +60
                                                    // around the call and reloaded afterwards.
                                                    ctx.R1 = ctx.R10;
                                                    ctx.R0 = ctx.R1 + ctx.R4;
                                                    ctx.R2 = ctx.R9;
                                                    {
                                                        uint _lhs = ctx.R2;
                                                        uint _rhs = ctx.R5;
                                                        uint _res = _lhs + _rhs;
                                                        ctx.N = (int)_res < 0;
                                                        ctx.Z = _res == 0;
                                                        ctx.C = _res < _lhs;
                                                        ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                                                        ctx.R1 = _res;
                                                    }
                                                    Write32(ctx.R13+60, ctx.R3);
                                                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                                    ctx.R14 = 0x0804E241u;
                                                    Funcs.GetTile(ctx);
                                                    if (IsUnwinding && !TryResumeAt(0x0804E240u)) { return; }
                                                    AGBModern.Scheduler.Cycles += 2;
                                                    AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 2, 0, 2);
                                                    ctx.R2 = ctx.R0;
                                                    ctx.R1 = Halfword(ctx.R2, 0x40084008u);
                                                    ctx.R0 = 0x3u;
                                                    ctx.R0 = ctx.R0 & ctx.R1;
                                                    ctx.R3 = Word(ctx.R13+60, 0xD1EED1EEu);
                                                    {
                                                        uint _operand = ctx.R0 - 0x1u;
                                                        ctx.Z = _operand == 0;
                                                    }
                                                    // A neighbour counts only if its type bits are 1 and
                                                    // its byte +9 equals 0xFF. A neighbour of another
                                                    // type goes straight to the next column.
                                                    if (!ctx.Z) {
                                                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                                        goto NextOffsetX;
                                                    }
                                                    AGBModern.Scheduler.Cycles += 1;
                                                    AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 1, 0, 1);
                                                    ctx.R0 = Read8(ctx.R2 + 9, 0xD100D100u);
                                                    {
                                                        uint _operand = ctx.R0 - 0xFFu;
                                                        ctx.Z = _operand == 0;
                                                    }
                                                    if (!ctx.Z) {
                                                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                                    } else {
                                                        AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                                        // Setting R3 makes the following zero test fall
                                                        // through, which leaves the column loop with the
                                                        // flag set.
                                                        ctx.R3 = 0x1u;
                                                    }
                                                    AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                                                    {
                                                        uint _operand = ctx.R3;
                                                        ctx.Z = _operand == 0;
                                                    }
                                                    if (ctx.Z) {
                                                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                                        goto NextOffsetX;
                                                    }
                                                }
                                                // A set flag jumps to CheckNeighbourCount with R6
                                                // still below 8. Otherwise the row offset advances,
                                                // and the column loop restarts until the row offset
                                                // passes 1.
                                                AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                                                {
                                                    uint _operand = ctx.R3;
                                                    ctx.Z = _operand == 0;
                                                }
                                                if (!ctx.Z) {
                                                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                                    goto CheckNeighbourCount;
                                                }
                                                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                                                ctx.R5 = ctx.R5 + 0x1u;
                                                {
                                                    uint _lhs = ctx.R5;
                                                    uint _rhs = 0x1u;
                                                    uint _res = _lhs - _rhs;
                                                    ctx.N = (int)_res < 0;
                                                    ctx.Z = _res == 0;
                                                    ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                                                }
                                                if (!ctx.Z && ctx.N == ctx.V) {
                                                    break;
                                                }
                                                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            // Moves to the next table entry. After the eighth
                                            // entry R6 is 8 and the loop exits.
                                            AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                                            ctx.R6 = ctx.R6 + 0x1u;
                                            {
                                                uint _lhs = ctx.R6;
                                                uint _rhs = 0x7u;
                                                uint _res = _lhs - _rhs;
                                                ctx.N = (int)_res < 0;
                                                ctx.Z = _res == 0;
                                                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                                            }
                                            if (!ctx.Z && ctx.N == ctx.V) {
                                                break;
                                            }
                                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        // R6 == 8 means none of the 8 blocks held a matching tile.
                                        // A smaller value means one did, and the break ends this
                                        // walk unchanged and goes to NextAttempt.
                                        CheckNeighbourCount: ;
                                        AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                                        {
                                            uint _operand = ctx.R6 - 0x8u;
                                            ctx.Z = _operand == 0;
                                        }
                                        if (!ctx.Z) {
                                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                            break;
                                        }
                                        AGBModern.Scheduler.Cycles += 2;
                                        AGBModern.Scheduler.Cycles += ROMFetch(2, 1, 2, 0, 2);
                                        // Pattern check. Table entries 0, 2, 4 and 6 each give 1
                                        // if the tile at (x + dx, y + dy) has type 1 and 0
                                        // otherwise. Each result is compared with the byte at
                                        // 0x080F6DD5 + side*8 + 0, 2, 4 or 6; for side 2 the bytes
                                        // start at 0x080F6DE5.
                                        ctx.R6 = 0x0u;
                                        ctx.R3 = Word(ctx.R13+28, 0x48134813u);
                                        ctx.R1 = ctx.R3 << 3;
                                        ctx.R0 = 0x080F6DD5u;
                                        ctx.R4 = ctx.R1 + ctx.R0;
                                        while (true) {
                                            AGBModern.Scheduler.Cycles += 3;
                                            AGBModern.Scheduler.Cycles += ROMFetch(6, 1, 3, 0, 3);
                                            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { HandleEvents(ctx); }
                                            ctx.R0 = 0x080F4448u;
                                            ctx.R1 = ctx.R6 << 2;
                                            ctx.R1 = ctx.R1 + ctx.R0;
                                            ctx.R2 = 0x0u;
                                            ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 0x5EC95EC9u);
                                            ctx.R3 = 0x2u;
                                            ctx.R1 = SignedHalfword(ctx.R1 + ctx.R3, 0x44414441u);
                                            {
                                                uint _lhs = ctx.R7;
                                                uint _rhs = ctx.R0;
                                                uint _res = _lhs + _rhs;
                                                ctx.N = (int)_res < 0;
                                                ctx.Z = _res == 0;
                                                ctx.C = _res < _lhs;
                                                ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                                                ctx.R0 = _res;
                                            }
                                            ctx.R1 = ctx.R1 + ctx.R8;
                                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x0804E28Fu;
                                            Funcs.GetTile(ctx);
                                            if (IsUnwinding && !TryResumeAt(0x0804E28Eu)) { return; }
                                            AGBModern.Scheduler.Cycles += 1;
                                            AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 1, 0, 1);
                                            // R1 is set to the expected 0/1 value derived from
                                            // this tile's type bits before it is compared with the
                                            // pattern byte.
                                            ctx.R1 = Halfword(ctx.R0, 0x40084008u);
                                            ctx.R0 = 0x3u;
                                            ctx.R0 = ctx.R0 & ctx.R1;
                                            ctx.R1 = 0x0u;
                                            {
                                                uint _operand = ctx.R0 - 0x1u;
                                                ctx.Z = _operand == 0;
                                            }
                                            if (!ctx.Z) {
                                                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                            } else {
                                                AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                                ctx.R1 = 0x1u;
                                            }
                                            AGBModern.Scheduler.Cycles += 1;
                                            AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 1, 0, 1);
                                            ctx.R0 = Read8(ctx.R4, 0xD103D103u);
                                            {
                                                uint _operand = ctx.R0 - ctx.R1;
                                                ctx.Z = _operand == 0;
                                            }
                                            // The first mismatch leaves the loop with R6 below 8.
                                            // If all four match, R6 steps from 6 to 8.
                                            if (!ctx.Z) {
                                                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                                break;
                                            }
                                            AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                                            ctx.R4 = ctx.R4 + 0x2u;
                                            ctx.R6 = ctx.R6 + 0x2u;
                                            {
                                                uint _lhs = ctx.R6;
                                                uint _rhs = 0x7u;
                                                uint _res = _lhs - _rhs;
                                                ctx.N = (int)_res < 0;
                                                ctx.Z = _res == 0;
                                                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                                            }
                                            if (!ctx.Z && ctx.N == ctx.V) {
                                                break;
                                            }
                                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        // Only a full match reaches GetTileMut; a mismatch ends
                                        // the walk without changing anything.
                                        AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                                        {
                                            uint _operand = ctx.R6 - 0x8u;
                                            ctx.Z = _operand == 0;
                                        }
                                        if (!ctx.Z) {
                                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                            break;
                                        }
                                        AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                                        {
                                            uint _lhs = ctx.R7;
                                            uint _rhs = 0x0u;
                                            uint _res = _lhs + _rhs;
                                            ctx.N = (int)_res < 0;
                                            ctx.Z = _res == 0;
                                            ctx.C = _res < _lhs;
                                            ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                                            ctx.R0 = _res;
                                        }
                                        // GetTileMut takes the current walk position (x, y), not a
                                        // neighbour, so the change applies to the tile the walk
                                        // stopped on.
                                        ctx.R1 = ctx.R8;
                                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x0804E2B7u;
                                        Funcs.GetTileMut(ctx);
                                        if (IsUnwinding && !TryResumeAt(0x0804E2B6u)) { return; }
                                        AGBModern.Scheduler.Cycles += 2;
                                        AGBModern.Scheduler.Cycles += ROMFetch(2, 2, 2, 1, 1);
                                        // Clears the two type bits of that tile with the mask
                                        // 0xFFFC and writes the halfword back, so a type 1 becomes
                                        // type 0. The break then ends the walk, so each walk
                                        // changes at most one tile.
                                        ctx.R2 = Halfword(ctx.R0, 0x1C211C21u);
                                        ctx.R4 = 0xFFFCu;
                                        ctx.R1 = ctx.R4;
                                        ctx.R2 = ctx.R2 & ctx.R1;
                                        Write16(ctx.R0, (ushort)ctx.R2);
                                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        break;
                                    }
                                    // Reached only when the current tile is not type 1. x and y
                                    // move by (dx, dy) and the step count rises. After the tenth
                                    // tile R9 is 10 and the walk ends, so at most 10 tiles are
                                    // visited.
                                    AGBModern.Scheduler.Cycles += ROMFetch(7, 0, 0, 0, 0);
                                    ctx.R7 = ctx.R7 + ctx.R3;
                                    ctx.R8 = ctx.R8 + ctx.R2;
                                    ctx.R6 = 0x1u;
                                    ctx.R9 = ctx.R9 + ctx.R6;
                                    ctx.R0 = ctx.R9;
                                    {
                                        uint _lhs = ctx.R0;
                                        uint _rhs = 0x9u;
                                        uint _res = _lhs - _rhs;
                                        ctx.N = (int)_res < 0;
                                        ctx.Z = _res == 0;
                                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                                    }
                                    if (!ctx.Z && ctx.N == ctx.V) {
                                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        break;
                                    }
                                    AGBModern.Scheduler.Cycles += 1;
                                    AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 1, 0, 1);
                                    ctx.R1 = 0x0u;
                                    // The new x must still satisfy h[+0] <= x < h[+4]. These reads
                                    // go through R4, which holds the record pointer because R4 is
                                    // preserved across GetTile under the ARM calling convention; y
                                    // is checked again at the loop head.
                                    ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 0xDB04DB04u);
                                    {
                                        uint _lhs = ctx.R7;
                                        uint _rhs = ctx.R0;
                                        uint _res = _lhs - _rhs;
                                        ctx.N = (int)_res < 0;
                                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                                    }
                                    if (ctx.N != ctx.V) {
                                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        break;
                                    }
                                    AGBModern.Scheduler.Cycles += 1;
                                    AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 1, 0, 1);
                                    ctx.R6 = 0x4u;
                                    ctx.R0 = SignedHalfword(ctx.R4 + ctx.R6, 0xDA00DA00u);
                                    {
                                        uint _lhs = ctx.R7;
                                        uint _rhs = ctx.R0;
                                        uint _res = _lhs - _rhs;
                                        ctx.N = (int)_res < 0;
                                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                                    }
                                    if (ctx.N == ctx.V) {
                                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        break;
                                    }
                                    AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                // Reloads the walk counter saved at WalkStart. Once it exceeds 1,
                                // both walks for this pass are done.
                                NextAttempt: ;
                                AGBModern.Scheduler.Cycles += 1;
                                AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 1, 0, 1);
                                ctx.R4 = Word(ctx.R13+36, 0xDC00DC00u);
                                {
                                    uint _lhs = ctx.R4;
                                    uint _rhs = 0x1u;
                                    uint _res = _lhs - _rhs;
                                    ctx.N = (int)_res < 0;
                                    ctx.Z = _res == 0;
                                    ctx.C = _lhs >= _rhs;
                                    ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                                }
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            // Pass loop exit. It continues while k+1 stays below the pass count at
                            // +16, so a count of 3 gives 3 passes and 6 walks.
                            AGBModern.Scheduler.Cycles += 2;
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 1, 1, 1);
                            ctx.R1 = Word(ctx.R13+48, 0x42814281u);
                            ctx.R0 = Word(ctx.R13+16, 0xDA00DA00u);
                            {
                                uint _lhs = ctx.R1;
                                uint _rhs = ctx.R0;
                                uint _res = _lhs - _rhs;
                                ctx.N = (int)_res < 0;
                                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                            }
                            if (ctx.N == ctx.V) {
                                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        // NextRoom is reached after processing and from every failed gate. It
                        // stops once j+1 reaches the inner limit at +8; otherwise R2 carries j+1
                        // back to the loop head as the new j.
                        NextRoom: ;
                        AGBModern.Scheduler.Cycles += 2;
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 1, 1, 1);
                        ctx.R2 = Word(ctx.R13+44, 0x428A428Au);
                        ctx.R1 = Word(ctx.R13+8, 0xDA00DA00u);
                        {
                            uint _lhs = ctx.R2;
                            uint _rhs = ctx.R1;
                            uint _res = _lhs - _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                        }
                        if (ctx.N == ctx.V) {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    // NextColumn stores i+1 as the new i at +12 and stops once it reaches the
                    // outer limit at +4.
                    NextColumn: ;
                    AGBModern.Scheduler.Cycles += 2;
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 1, 2, 1);
                    ctx.R2 = Word(ctx.R13+40, 0x9B019B01u);
                    Write32(ctx.R13+12, ctx.R2);
                    ctx.R3 = Word(ctx.R13+4, 0xDA00DA00u);
                    {
                        uint _lhs = ctx.R2;
                        uint _rhs = ctx.R3;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    if (ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                // Epilogue. It drops the 68 bytes of locals and pops in the reverse order of the
                // prologue: three words into R8–R10 through R3–R5, then R4–R7, then the saved
                // return address into R0.
                Epilogue: ;
                AGBModern.Scheduler.Cycles += 3;
                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 2, 1, 2);
                ctx.R13 = ctx.R13+68;
                uint _sp3 = ctx.R13;
                ctx.R3 = Read32(_sp3, 0x46A146A1u);
                ctx.R4 = Read32(_sp3+4, 0x46A146A1u);
                ctx.R5 = Read32(_sp3+8, 0x46A146A1u);
                // Each pop block is charged as one sequential burst, matching how the prologue
                // charged its store blocks.
                AGBModern.Scheduler.Cycles -= SequentialSaving(_sp3,3);
                ctx.R13 = _sp3+12;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint _sp4 = ctx.R13;
                ctx.R4 = Read32(_sp4, 0x47004700u);
                ctx.R5 = Read32(_sp4+4, 0x47004700u);
                ctx.R6 = Read32(_sp4+8, 0x47004700u);
                ctx.R7 = Read32(_sp4+12, 0x47004700u);
                AGBModern.Scheduler.Cycles -= SequentialSaving(_sp4,4);
                ctx.R13 = _sp4+16;
                uint _sp5 = ctx.R13;
                ctx.R0 = Read32(_sp5, 0xB5F0B5F0u);
                ctx.R13 = _sp5+4;
                // If the popped return address equals the entry return address, the method simply
                // returns to its C# caller. A different target inside the 746 bytes from
                // 0x0804E03E raises JumpError, and any other target is dispatched through
                // IndirectJump.
                uint target = ctx.R0;
                AGBModern.Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != PC) {
                    if ((target & ~1u) - 0x0804E03Eu < 746u) {
                        throw JumpError("GenerateRoomImperfections", 0x0804E326u, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
        }
    }
}
