/*
 * Drives a set of ground-map routines over a guest CPU context. Every method reads and writes the
 * guest registers and N/Z/C/V flags in ctx, charges cycles to AGBModern.Scheduler, and calls
 * HandleEvents once Cycles reaches NextEvent. AllocGroundMapAction allocates a block, keeps its
 * pointer in a fixed word, sets up an action on it and then calls GroundMap_Reset.
 * FreeGroundMapAction resets, hands that stored pointer to InitAction2 and MemoryFree, and zeroes
 * the word. GroundMap_Reset and the last two routines share a second fixed word 4 bytes further on
 * and act only when it is nonzero, while sub_80A49E8 copies pending blocks for a structure passed
 * in R0 and queues tilemap copies.
 */
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes a structure base in R0 and keeps it in R6 throughout. For each of two 40-byte
            /// entries whose flag byte is nonzero, it calls MemoryCopy32 with three words from that
            /// entry, clears the flag and sets the byte at base+1322. If that byte is then nonzero,
            /// it calls ScheduleBgTilemapCopy once for each count from 0 up to the signed halfword
            /// limit at base+1336, and then clears the byte.
            /// </summary>
            public static void sub_80A49E8(LibRecomp.RecompContext ctx) {
                // Return address with the Thumb bit cleared; the final jump compares against it to
                // tell a plain return from a jump elsewhere.
                uint ra = ctx.R14 & ~1u;
                // Entry cost; pending scheduler events run before any guest state changes once
                // Cycles reaches NextEvent.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 4, 4, 0, 2);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                {
                    // Pushes R4–R7 and LR as five words below SP, lowest register at the lowest
                    // address, matching the pop order at the end.
                    uint _addr = ctx.R13;
                    uint _sp = _addr - 20U;
                    AGBModern.Memory.Write32(_sp, ctx.R4);
                    AGBModern.Memory.Write32(_sp + 4, ctx.R5);
                    AGBModern.Memory.Write32(_sp + 8, ctx.R6);
                    AGBModern.Memory.Write32(_sp + 12, ctx.R7);
                    AGBModern.Memory.Write32(_sp + 16, ctx.R14);
                    // Takes back the cycle saving that SequentialSaving reports for the five-word
                    // run starting at _sp.
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_sp, 5);
                    ctx.R13 = _addr - 20U;
                }
                // Thumb PUSH cannot name R8, so R8 is copied into the already saved R7 and pushed
                // on its own; it comes back through R3 at the end.
                ctx.R7 = ctx.R8;
                {
                    uint _addr = ctx.R13;
                    AGBModern.Memory.Write32(_addr - 4U, ctx.R7);
                    ctx.R13 = _addr - 4U;
                }
                // R6 keeps the base for the whole method, since R0 is reused as scratch and for
                // call arguments.
                ctx.R6 = ctx.R0;
                // R5 = base + 993, the flag byte of entry 0.
                ctx.R0 = 993;
                ctx.R5 = ctx.R6 + ctx.R0;
                // 255 << 2 = 1020, so R4 = base + 1020, the three-word descriptor of entry 0.
                ctx.R1 = 255;
                ctx.R1 <<= 2;
                ctx.R4 = ctx.R6 + ctx.R1;
                // R8 = base + 1322. R8 does not change inside the loop, so both entries mark the
                // same byte.
                ctx.R0 = 1322;
                ctx.R0 += ctx.R6;
                ctx.R8 = ctx.R0;
                // R7 counts the entries; the exit test below shows why a start of 1 gives two
                // passes.
                ctx.R7 = 1;
                for (;;) {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    // Reads the entry's flag byte; zero skips the copy and its bookkeeping.
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R5, 3490304009U);
                    {
                        uint _a = ctx.R0;
                        uint _b = 0;
                        uint _result = _a - _b;
                        ctx.N = (int)(_result) < 0;
                        ctx.Z = _result == 0;
                        ctx.C = _a >= _b;
                        ctx.V = ((((_a ^ _b) & (_a ^ _result)) >> 31) & 1) != 0;
                    }
                    // Only Z from the compare is used: zero takes the short path straight to the
                    // pointer advance.
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 2, 1);
                        // MemoryCopy32 receives R0 = word at descriptor+4, R1 = word at
                        // descriptor+0, R2 = word at descriptor+8.
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 4, 1755474082U);
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 4150196062U);
                        ctx.R2 = LibRecomp.Loads.Word(ctx.R4 + 8, 4204788383U);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // R14 holds the return address with bit 0 set; TryResumeAt below is given
                        // the same address with bit 0 clear.
                        ctx.R14 = 134892051U;
                        Funcs.MemoryCopy32(ctx);
                        // If the callee left the context unwinding, this method returns at once
                        // unless TryResumeAt allows resuming just after the call.
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134892050U)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 2, 1, 0, 0);
                        // Clears the entry's flag so the same block is not copied again, then
                        // stores 1 at base+1322 for the tilemap pass below.
                        ctx.R0 = 0;
                        AGBModern.Memory.Write8(ctx.R5, (byte)ctx.R0);
                        ctx.R0 = 1;
                        ctx.R1 = ctx.R8;
                        AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // Advances both pointers by the 40-byte stride, so entry 1 has its flag at
                    // base+1033 and its descriptor at base+1060.
                    ctx.R5 = ctx.R5 + 40;
                    ctx.R4 = ctx.R4 + 40;
                    ctx.R7 -= 1;
                    {
                        uint _a = ctx.R7;
                        uint _b = 0;
                        uint _result = _a - _b;
                        ctx.N = (int)(_result) < 0;
                        ctx.V = ((((_a ^ _b) & (_a ^ _result)) >> 31) & 1) != 0;
                    }
                    // Exits once R7 is negative as a signed value. Trace: R7 goes from 1 to 0
                    // after the first pass, and 0 is not negative, so the loop runs again; after
                    // the second pass R7 = 0xFFFFFFFF, N is set and V clear, so the loop ends
                    // after exactly two entries.
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Re-reads the byte at base+1322. It may be nonzero from this call's copies or
                // from before the call.
                ctx.R1 = 1322;
                ctx.R0 = ctx.R6 + ctx.R1;
                ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3491483675U);
                {
                    uint _a = ctx.R0;
                    uint _b = 0;
                    uint _result = _a - _b;
                    ctx.N = (int)(_result) < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _a >= _b;
                    ctx.V = ((((_a ^ _b) & (_a ^ _result)) >> 31) & 1) != 0;
                }
                // A zero byte skips both the scheduling pass and the clearing store.
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(8, 0, 2, 0, 2);
                    ctx.R5 = 0;
                    // R1 still holds 1322, so 1322 + 12 = 1334: R4 = signed halfword at base+1334,
                    // the starting value for the call arguments.
                    ctx.R1 = ctx.R1 + 12;
                    ctx.R0 = ctx.R6 + ctx.R1;
                    ctx.R1 = 0;
                    ctx.R4 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 13172937U);
                    // 167 << 3 = 1336: R0 = the signed halfword limit at base+1336.
                    ctx.R1 = 167;
                    ctx.R1 <<= 3;
                    ctx.R0 = ctx.R6 + ctx.R1;
                    ctx.R1 = 0;
                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 3658209803U);
                    {
                        // 0 - limit with N == V means 0 >= limit (signed), so a limit of 0 or
                        // below skips the loop and schedules nothing.
                        uint _a = ctx.R5;
                        uint _b = ctx.R0;
                        uint _result = _a - _b;
                        ctx.N = (int)(_result) < 0;
                        ctx.V = ((((_a ^ _b) & (_a ^ _result)) >> 31) & 1) != 0;
                    }
                    if (ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 167;
                        ctx.R0 <<= 3;
                        // R7 points at the limit halfword so the limit is reread after each call,
                        // in case the callee changed that memory.
                        ctx.R7 = ctx.R6 + ctx.R0;
                        for (;;) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                                LibRecomp.Recomp.HandleEvents(ctx);
                            }
                            {
                                // ScheduleBgTilemapCopy is given R4 + 2 in R0. For example, a
                                // start of 3 with a limit of 2 gives calls with 5 and then 6.
                                uint _a = ctx.R4;
                                uint _b = 2;
                                uint _result = _a + _b;
                                ctx.N = (int)(_result) < 0;
                                ctx.Z = _result == 0;
                                ctx.C = _result < _a;
                                ctx.V = ((((~(_a ^ _b)) & (_a ^ _result)) >> 31) & 1) != 0;
                                ctx.R0 = _result;
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134892117U;
                            Funcs.ScheduleBgTilemapCopy(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134892116U)) {
                                return;
                            }
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            // R5 counts the calls from 0 and R4 steps the argument by 1.
                            ctx.R5 = ctx.R5 + 1;
                            ctx.R4 = ctx.R4 + 1;
                            ctx.R1 = 0;
                            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R7 + ctx.R1, 3690388470U);
                            {
                                uint _a = ctx.R5;
                                uint _b = ctx.R0;
                                uint _result = _a - _b;
                                ctx.N = (int)(_result) < 0;
                                ctx.V = ((((_a ^ _b) & (_a ^ _result)) >> 31) & 1) != 0;
                            }
                            // Stops once the call count R5 is at or above the reread limit,
                            // compared signed.
                            if (ctx.N == ctx.V) {
                                break;
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 2, 1, 0, 1);
                    // R0 = 1322 + base again, so the byte at base+1322 is cleared after the pass;
                    // a later call schedules again only if the byte is set anew.
                    ctx.R0 = 1322;
                    ctx.R1 = ctx.R6;
                    ctx.R0 += ctx.R1;
                    ctx.C = ctx.R0 < ctx.R1;
                    ctx.V = ((((ctx.R1 ^ ctx.R0) & (1322U ^ ctx.R0)) >> 31) & 1) != 0;
                    ctx.R1 = ctx.R0;
                    ctx.R0 = 0;
                    {
                        uint _value = 0;
                        ctx.N = (int)(_value) < 0;
                        ctx.Z = _value == 0;
                        ctx.R0 = _value;
                    }
                    // The store keeps only the low 8 bits of R0, which is 0.
                    AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                }
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 1, 2);
                {
                    // Pops the saved R8 through R3, then R4–R7, in reverse of the push order
                    // above.
                    uint _sp = ctx.R13;
                    ctx.R3 = AGBModern.Memory.Read32(_sp, 3169893616U);
                    ctx.R13 = _sp + 4;
                }
                ctx.R8 = ctx.R3;
                {
                    uint _addr = ctx.R13;
                    ctx.R4 = AGBModern.Memory.Read32(_addr, 1191200512U);
                    ctx.R5 = AGBModern.Memory.Read32(_addr + 4, 1191200512U);
                    ctx.R6 = AGBModern.Memory.Read32(_addr + 8, 1191200512U);
                    ctx.R7 = AGBModern.Memory.Read32(_addr + 12, 1191200512U);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_addr, 4);
                    ctx.R13 = _addr + 16;
                }
                {
                    uint _sp = ctx.R13;
                    // The last stacked word is the LR pushed on entry; it is popped into R0 and
                    // used as the jump target.
                    ctx.R0 = AGBModern.Memory.Read32(_sp, 0U);
                    ctx.R13 = _sp + 4;
                }
                {
                    uint _jumpTarget = ctx.R0;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_jumpTarget, (_jumpTarget & 1) != 0);
                    // A match with ra is a plain return to the caller. A target inside this
                    // method's own span 134892010–134892154 is reported through JumpError, and any
                    // other target is handed to IndirectJump, after which this method returns.
                    if ((_jumpTarget & ~1U) != ra) {
                        if ((_jumpTarget & ~1U) >= 134892010U && (_jumpTarget & ~1U) <= 134892154U) {
                            throw LibRecomp.Recomp.JumpError("sub_80A49E8", 134892144U, _jumpTarget);
                        }
                        LibRecomp.Recomp.IndirectJump(ctx, _jumpTarget);
                        return;
                    }
                }
                return;
            }
            /// <summary>
            /// Calls MemoryAlloc with R0 = 272 and R1 = 6 and keeps the returned pointer in the
            /// word at the fixed address in R4. It then sets up an action on that pointer and ends
            /// with sub_80A5E8C(0) and GroundMap_Reset.
            /// </summary>
            public static void AllocGroundMapAction(LibRecomp.RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 2, 2, 0, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                {
                    // Pushes R4 and LR; one more word is reserved right after for a stack
                    // argument.
                    uint _addr = ctx.R13;
                    uint _sp = _addr - 8U;
                    AGBModern.Memory.Write32(_sp, ctx.R4);
                    AGBModern.Memory.Write32(_sp + 4, ctx.R14);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_sp, 2);
                    ctx.R13 = _addr - 8U;
                }
                // Reserves the slot that holds the fifth argument of InitActionWithParams; it is
                // released before the pops.
                ctx.R13 -= 4U;
                ctx.R4 = 50338668U;
                ctx.R0 = 136;
                {
                    // Adds R0 to itself: 136 + 136 = 272 becomes the first MemoryAlloc argument,
                    // and C takes the old top bit.
                    uint _a = ctx.R0;
                    uint _b = _a;
                    uint _result = _a + _b;
                    ctx.C = (_a & 0x80000000U) != 0;
                    ctx.N = (int)(_result) < 0;
                    ctx.Z = _result == 0;
                    ctx.R0 = _result;
                }
                ctx.R1 = 6;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134892173U;
                Funcs.MemoryAlloc(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134892172U)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(6, 4, 3, 2, 1);
                // Stores the returned pointer first, because GroundMap_Reset later reads this same
                // word and FreeGroundMapAction frees it.
                AGBModern.Memory.Write32(ctx.R4, ctx.R0);
                ctx.R2 = ctx.R0;
                // Writes 0xFFFF as a halfword at pointer+228.
                ctx.R2 = ctx.R2 + 228;
                ctx.R1 = 65535;
                AGBModern.Memory.Write16(ctx.R2, (ushort)ctx.R1);
                ctx.R1 = 135361388U;
                // 0 - 1 = 0xFFFFFFFF (-1) goes into the reserved stack slot, which under the
                // standard ARM calling convention is where a callee finds arguments after R0–R3.
                ctx.R3 = 1U;
                {
                    uint _a = 0;
                    uint _b = ctx.R3;
                    uint _result = _a - _b;
                    ctx.C = _a >= _b;
                    ctx.V = ((((_a ^ _b) & (_a ^ _result)) >> 31) & 1) != 0;
                    ctx.R3 = _result;
                }
                AGBModern.Memory.Write32(ctx.R13, ctx.R3);
                {
                    // InitActionWithParams gets R0 = the allocated pointer, still in R0 since the
                    // stores, R1 = the constant address, R2 = 0 and -1 on the stack.
                    uint _value = 0;
                    ctx.N = (int)(_value) < 0;
                    ctx.Z = _value == 0;
                    ctx.R2 = _value;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134892197U;
                Funcs.InitActionWithParams(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134892196U)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // sub_80A5E8C is called with R0 = 0.
                    uint _value = 0;
                    ctx.N = (int)(_value) < 0;
                    ctx.Z = _value == 0;
                    ctx.R0 = _value;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134892203U;
                Funcs.sub_80A5E8C(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134892202U)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134892207U;
                // GroundMap_Reset runs last, after the pointer word is filled in, because it
                // passes that word to ActionResetScriptData.
                Funcs.GroundMap_Reset(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134892206U)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Drops the argument slot before popping R4 and the return address.
                ctx.R13 += 4U;
                {
                    uint _sp = ctx.R13;
                    ctx.R4 = AGBModern.Memory.Read32(_sp, 1191200512U);
                    ctx.R13 = _sp + 4;
                }
                {
                    uint _sp = ctx.R13;
                    ctx.R0 = AGBModern.Memory.Read32(_sp, 0U);
                    ctx.R13 = _sp + 4;
                }
                {
                    uint _jumpTarget = ctx.R0;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_jumpTarget, (_jumpTarget & 1) != 0);
                    if ((_jumpTarget & ~1U) != ra) {
                        // Same return check as in sub_80A49E8, with this method's own span
                        // 134892158–134892226.
                        if ((_jumpTarget & ~1U) >= 134892158U && (_jumpTarget & ~1U) <= 134892226U) {
                            throw LibRecomp.Recomp.JumpError("AllocGroundMapAction", 134892212U, _jumpTarget);
                        }
                        LibRecomp.Recomp.IndirectJump(ctx, _jumpTarget);
                        return;
                    }
                }
                return;
            }
            /// <summary>
            /// Undoes what AllocGroundMapAction set up. It resets the ground map, calls
            /// sub_80A5EBC, passes the stored pointer to InitAction2 and then MemoryFree, and
            /// stores 0 in the pointer word.
            /// </summary>
            public static void FreeGroundMapAction(LibRecomp.RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                {
                    uint _addr = ctx.R13;
                    uint _sp = _addr - 8U;
                    AGBModern.Memory.Write32(_sp, ctx.R4);
                    AGBModern.Memory.Write32(_sp + 4, ctx.R14);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_sp, 2);
                    ctx.R13 = _addr - 8U;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134892235U;
                // The reset comes first, while the pointer word is still set, since
                // GroundMap_Reset reads it.
                Funcs.GroundMap_Reset(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134892234U)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134892239U;
                Funcs.sub_80A5EBC(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134892238U)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                ctx.R4 = 50338668U;
                // R4 holds the pointer word's address; the ARM calling convention keeps R4 intact
                // across the calls, so it is still valid afterwards.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 4256824761U);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134892247U;
                Funcs.InitAction2(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134892246U)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // Reloads the pointer because R0 served as InitAction2's argument and may have
                // been changed by it.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 4236835976U);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134892253U;
                Funcs.MemoryFree(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134892252U)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 2, 0);
                {
                    uint _value = 0;
                    ctx.N = (int)(_value) < 0;
                    ctx.Z = _value == 0;
                    ctx.R0 = _value;
                }
                // Zeroes the stored pointer after MemoryFree so later readers of this word see no
                // block.
                AGBModern.Memory.Write32(ctx.R4, ctx.R0);
                {
                    uint _sp = ctx.R13;
                    ctx.R4 = AGBModern.Memory.Read32(_sp, 1191200512U);
                    ctx.R13 = _sp + 4;
                }
                {
                    uint _sp = ctx.R13;
                    ctx.R0 = AGBModern.Memory.Read32(_sp, 0U);
                    ctx.R13 = _sp + 4;
                }
                {
                    uint _jumpTarget = ctx.R0;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_jumpTarget, (_jumpTarget & 1) != 0);
                    if ((_jumpTarget & ~1U) != ra) {
                        // Same return check, with this method's span 134892230–134892266.
                        if ((_jumpTarget & ~1U) >= 134892230U && (_jumpTarget & ~1U) <= 134892266U) {
                            throw LibRecomp.Recomp.JumpError("FreeGroundMapAction", 134892260U, _jumpTarget);
                        }
                        LibRecomp.Recomp.IndirectJump(ctx, _jumpTarget);
                        return;
                    }
                }
                return;
            }
            /// <summary>
            /// Clears two script variable arrays and resets the action's script data. It frees the
            /// block held in the second fixed word if there is one, then calls sub_80A5EDC with 0.
            /// </summary>
            public static void GroundMap_Reset(LibRecomp.RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                {
                    uint _addr = ctx.R13;
                    uint _sp = _addr - 8U;
                    AGBModern.Memory.Write32(_sp, ctx.R4);
                    AGBModern.Memory.Write32(_sp + 4, ctx.R14);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_sp, 2);
                    ctx.R13 = _addr - 8U;
                }
                // ClearScriptVarArray is called with R0 = 0 and R1 = 55, then again with R1 = 56.
                ctx.R0 = 0;
                {
                    uint _value = 55;
                    ctx.N = (int)(_value) < 0;
                    ctx.Z = _value == 0;
                    ctx.R1 = _value;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134892279U;
                Funcs.ClearScriptVarArray(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134892278U)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0;
                {
                    uint _value = 56;
                    ctx.N = (int)(_value) < 0;
                    ctx.Z = _value == 0;
                    ctx.R1 = _value;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134892287U;
                Funcs.ClearScriptVarArray(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134892286U)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 2, 2, 2, 1);
                // ActionResetScriptData gets R0 = the word AllocGroundMapAction fills (at
                // 50338668) and R1 = a constant address.
                ctx.R0 = 50338668U;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 4160288760U);
                ctx.R1 = 135361848U;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134892297U;
                Funcs.ActionResetScriptData(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134892296U)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                // R4 = 50338672, the word 4 bytes after the action pointer; zero means there is
                // nothing to free and the block below is skipped.
                ctx.R4 = 50338672U;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 3490107398U);
                {
                    uint _a = ctx.R0;
                    uint _b = 0;
                    uint _result = _a - _b;
                    ctx.N = (int)(_result) < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _a >= _b;
                    ctx.V = ((((_a ^ _b) & (_a ^ _result)) >> 31) & 1) != 0;
                }
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134892309U;
                    // GroundBg_FreeAll gets the loaded word, still in R0.
                    Funcs.GroundBg_FreeAll(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134892308U)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    // Reloaded through R4 after the call because R0 may have been changed by it;
                    // MemoryFree then gets the same pointer.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 4234804329U);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134892315U;
                    Funcs.MemoryFree(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134892314U)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = 0;
                    // Clears the word so a second reset skips the free instead of freeing the
                    // block again.
                    AGBModern.Memory.Write32(ctx.R4, ctx.R0);
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _value = 0;
                    ctx.N = (int)(_value) < 0;
                    ctx.Z = _value == 0;
                    ctx.R0 = _value;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134892325U;
                // Runs on both paths, after the optional free.
                Funcs.sub_80A5EDC(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134892324U)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    uint _sp = ctx.R13;
                    ctx.R4 = AGBModern.Memory.Read32(_sp, 1191200512U);
                    ctx.R13 = _sp + 4;
                }
                {
                    uint _sp = ctx.R13;
                    ctx.R0 = AGBModern.Memory.Read32(_sp, 0U);
                    ctx.R13 = _sp + 4;
                }
                {
                    uint _jumpTarget = ctx.R0;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_jumpTarget, (_jumpTarget & 1) != 0);
                    if ((_jumpTarget & ~1U) != ra) {
                        // Same return check, with this method's span 134892270–134892343.
                        if ((_jumpTarget & ~1U) >= 134892270U && (_jumpTarget & ~1U) <= 134892343U) {
                            throw LibRecomp.Recomp.JumpError("GroundMap_Reset", 134892328U, _jumpTarget);
                        }
                        LibRecomp.Recomp.IndirectJump(ctx, _jumpTarget);
                        return;
                    }
                }
                return;
            }
            /// <summary>
            /// Calls nullsub_121, then calls sub_80A2D68 with R0 = the word at 50338672, but only
            /// if that word is nonzero. It saves just LR because R4–R7 are never written.
            /// </summary>
            public static void sub_80A4B38(LibRecomp.RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                {
                    uint _addr = ctx.R13;
                    AGBModern.Memory.Write32(_addr - 4U, ctx.R14);
                    ctx.R13 = _addr - 4U;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134892351U;
                Funcs.nullsub_121(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134892350U)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                ctx.R0 = 50338672U;
                // This is the word GroundMap_Reset frees and zeroes; zero skips the call.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3489779713U);
                {
                    uint _a = ctx.R0;
                    uint _b = 0;
                    uint _result = _a - _b;
                    ctx.N = (int)(_result) < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _a >= _b;
                    ctx.V = ((((_a ^ _b) & (_a ^ _result)) >> 31) & 1) != 0;
                }
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134892363U;
                    Funcs.sub_80A2D68(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134892362U)) {
                        return;
                    }
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    uint _sp = ctx.R13;
                    ctx.R0 = AGBModern.Memory.Read32(_sp, 0U);
                    ctx.R13 = _sp + 4;
                }
                {
                    uint _jumpTarget = ctx.R0;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_jumpTarget, (_jumpTarget & 1) != 0);
                    if ((_jumpTarget & ~1U) != ra) {
                        // Same return check, with this method's span 134892346–134892371.
                        if ((_jumpTarget & ~1U) >= 134892346U && (_jumpTarget & ~1U) <= 134892371U) {
                            throw LibRecomp.Recomp.JumpError("sub_80A4B38", 134892364U, _jumpTarget);
                        }
                        LibRecomp.Recomp.IndirectJump(ctx, _jumpTarget);
                        return;
                    }
                }
                return;
            }
            /// <summary>
            /// Like sub_80A4B38 with the order reversed: it calls sub_80A2D88 with the word at
            /// 50338672 when that word is nonzero, then calls nullsub_122 on both paths.
            /// </summary>
            public static void sub_80A4B54(LibRecomp.RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 2, 1, 2, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                {
                    uint _addr = ctx.R13;
                    AGBModern.Memory.Write32(_addr - 4U, ctx.R14);
                    ctx.R13 = _addr - 4U;
                }
                ctx.R0 = 50338672U;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3489779713U);
                {
                    uint _a = ctx.R0;
                    uint _b = 0;
                    uint _result = _a - _b;
                    ctx.N = (int)(_result) < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _a >= _b;
                    ctx.V = ((((_a ^ _b) & (_a ^ _result)) >> 31) & 1) != 0;
                }
                // Zero leaves the word unused and goes straight to nullsub_122.
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134892387U;
                    Funcs.sub_80A2D88(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134892386U)) {
                        return;
                    }
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134892391U;
                Funcs.nullsub_122(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134892390U)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    uint _sp = ctx.R13;
                    ctx.R0 = AGBModern.Memory.Read32(_sp, 0U);
                    ctx.R13 = _sp + 4;
                }
                {
                    uint _jumpTarget = ctx.R0;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_jumpTarget, (_jumpTarget & 1) != 0);
                    if ((_jumpTarget & ~1U) != ra) {
                        // Same return check, with this method's span 134892374–134892399.
                        if ((_jumpTarget & ~1U) >= 134892374U && (_jumpTarget & ~1U) <= 134892399U) {
                            throw LibRecomp.Recomp.JumpError("sub_80A4B54", 134892392U, _jumpTarget);
                        }
                        LibRecomp.Recomp.IndirectJump(ctx, _jumpTarget);
                        return;
                    }
                }
                return;
            }
        }
    }
}
