/*
 * Carves blocks out of a table of 24-byte entries and passes allocate and free requests on to it,
 * working on the register and stack state held in ctx and charging Scheduler.Cycles as it goes.
 * _LocateSet decodes a packed option word and picks MemorySearchFromFront or MemorySearchFromBack
 * by bit 1 of it. It hands the index found to _LocateSetFront or _LocateSetBack, and the +12 word
 * of the entry they return becomes its result. _LocateSetBack splits an entry that is larger than
 * the request rounded up to 4 bytes, shifting the later entries up one slot first. MemoryAlloc and
 * MemoryFree only pass a fixed table address on to DoAlloc and DoFree. Each method pushes the link
 * register on entry; on its normal exit it compares the popped address with the one it was called
 * with and uses IndirectJump when they differ.
 */
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes a table pointer in R0, an entry index in R1, a value in R2, a requested size in R3
        /// and one word the caller left at its stack top. It returns in R0 a pointer to the entry
        /// it filled. R4 to R10 are restored on the normal exit; R8 to R10 serve as scratch, so
        /// they are saved too.
        /// </summary>
        public static void _LocateSetBack(LibRecomp.RecompContext ctx) {
            // Bit 0 is cleared so the popped address matches whether or not its low bit is set.
            uint return_addr = ctx.R14 & ~1u;
            // Cycles are charged before the check, so a pending scheduler event runs on entry once
            // the count reaches NextEvent.
            AGBModern.Scheduler.Cycles += ((long)6 + (long)LibRecomp.CPUTiming.ROMFetch(7, 5, 8, 6, 3));
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            // Pushes R4–R7 and the link register as one 20-byte block, lowest register at the
            // lowest address, then lowers R13 to it.
            uint pushAddr = (uint)(ctx.R13 - 20u);
            AGBModern.Memory.Write32(pushAddr, ctx.R4);
            AGBModern.Memory.Write32(pushAddr + 4u, ctx.R5);
            AGBModern.Memory.Write32(pushAddr + 8u, ctx.R6);
            AGBModern.Memory.Write32(pushAddr + 12u, ctx.R7);
            AGBModern.Memory.Write32(pushAddr + 16u, ctx.R14);
            // After a multi-word transfer, SequentialSaving for the same start address and word
            // count (here 5) is taken off Cycles.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(pushAddr, 5);
            ctx.R13 = pushAddr;
            // R8–R10 are saved by copying them into R5–R7 and pushing those as a second 12-byte
            // block; the exit sequence reverses this.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            pushAddr = (uint)(ctx.R13 - 12u);
            AGBModern.Memory.Write32(pushAddr, ctx.R5);
            AGBModern.Memory.Write32(pushAddr + 4u, ctx.R6);
            AGBModern.Memory.Write32(pushAddr + 8u, ctx.R7);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(pushAddr, 3);
            ctx.R13 = pushAddr;
            // Reserves 20 bytes of locals: +0 holds R2, +4 the unrounded size, +8 the table
            // pointer, +12 the index and +16 the rounded size. With the 32 saved bytes above them,
            // the caller's stack word sits at R13+52.
            ctx.R13 = (uint)(ctx.R13 - 20u);
            AGBModern.Memory.Write32((uint)(ctx.R13 + 8u), ctx.R0);
            AGBModern.Memory.Write32((uint)(ctx.R13 + 12u), ctx.R1);
            AGBModern.Memory.Write32((uint)(ctx.R13 + 0u), ctx.R2);
            AGBModern.Memory.Write32((uint)(ctx.R13 + 4u), ctx.R3);
            ctx.R0 = ctx.R3;
            // Rounds the size up to a multiple of 4 by adding 3 and masking with -4. For example
            // 13 becomes 16 & ~3 = 16, 16 becomes 19 & ~3 = 16, and 0 stays 0.
            ctx.R0 = (uint)(ctx.R0 + 3u);
            AGBModern.Memory.Write32((uint)(ctx.R13 + 16u), ctx.R0);
            ctx.R0 = 4u;
            ctx.R0 = (uint)(0u - ctx.R0);
            ctx.R1 = LibRecomp.Loads.Word((uint)(ctx.R13 + 16u), 2432995588u);
            ctx.R1 = (uint)(ctx.R1 & ctx.R0);
            AGBModern.Memory.Write32((uint)(ctx.R13 + 16u), ctx.R1);
            ctx.R2 = LibRecomp.Loads.Word((uint)(ctx.R13 + 12u), 411048064u);
            // Multiplies the index by 24 without a multiply: (i<<1)+i is 3i, and shifting left by
            // 3 gives 24i, so index 2 yields 48. R4 then points at entry i of the array whose base
            // is the table's +8 word.
            ctx.R0 = ctx.R2 << 1;
            ctx.R0 = (uint)(ctx.R0 + ctx.R2);
            ctx.R0 = ctx.R0 << 3;
            ctx.R5 = LibRecomp.Loads.Word((uint)(ctx.R13 + 8u), 403445772u);
            ctx.R1 = LibRecomp.Loads.Word((uint)(ctx.R5 + 8u), 1763731744u);
            ctx.R4 = (uint)(ctx.R1 + ctx.R0);
            ctx.R0 = LibRecomp.Loads.Word((uint)(ctx.R4 + 16u), 1118847664u);
            ctx.R6 = LibRecomp.Loads.Word((uint)(ctx.R13 + 16u), 3711229236u);
            uint _cmp_v1 = ctx.R0;
            uint _cmp_v2 = ctx.R6;
            uint _sub_res = (uint)_cmp_v1 - (uint)_cmp_v2;
            ctx.N = ((int)_sub_res) < 0;
            ctx.Z = (_sub_res == 0u);
            ctx.C = ((uint)_cmp_v1 >= (uint)_cmp_v2);
            ctx.V = ((int)((_cmp_v1 ^ _cmp_v2) & (_cmp_v1 ^ _sub_res)) < 0);
            // Z || N != V after the subtraction is the signed less-than-or-equal test. An entry
            // whose +16 word is no larger than the rounded size is used as it stands, with R4
            // still on it; for example 16 against 16 skips the split.
            if (ctx.Z || (ctx.N != ctx.V)) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += (4 + LibRecomp.CPUTiming.ROMFetch(8, 0, 4, 0, 4));
                // R1 becomes the address one past the last used entry (base + 24 × count, with
                // count from the table's +12 word). R12 keeps the old count, R8 the table's +16
                // limit, R9 the entry's +12 word and R10 the following slot, entry + 24.
                ctx.R3 = LibRecomp.Loads.Word((uint)(ctx.R5 + 12u), 415242432u);
                ctx.R0 = ctx.R3 << 1;
                ctx.R0 = (uint)(ctx.R0 + ctx.R3);
                ctx.R0 = ctx.R0 << 3;
                ctx.R1 = (uint)(ctx.R1 + ctx.R0);
                ctx.R12 = ctx.R3;
                ctx.R7 = LibRecomp.Loads.Word((uint)(ctx.R5 + 16u), 1759537376u);
                ctx.R8 = ctx.R7;
                ctx.R0 = LibRecomp.Loads.Word((uint)(ctx.R4 + 12u), 572006936u);
                ctx.R9 = ctx.R0;
                ctx.R2 = 24u;
                ctx.R2 = (uint)(ctx.R2 + ctx.R4);
                ctx.R10 = ctx.R2;
                ctx.R5 = LibRecomp.Loads.Word((uint)(ctx.R13 + 12u), 3708542219u);
                uint _cmp_v3 = ctx.R12;
                uint _cmp_v4 = ctx.R5;
                uint _sub_res1 = (uint)_cmp_v3 - (uint)_cmp_v4;
                ctx.N = ((int)_sub_res1) < 0;
                ctx.Z = (_sub_res1 == 0u);
                ctx.V = ((int)((_cmp_v3 ^ _cmp_v4) & (_cmp_v3 ^ _sub_res1)) < 0);
                // Entries are moved only when the count is greater than the index; otherwise
                // nothing sits after the found slot.
                if (ctx.Z || (ctx.N != ctx.V)) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Moves entries up one slot, last first, so none is overwritten before it is
                    // copied. Each pass copies the 24 bytes at R1-24 to R1 as two 12-byte reads
                    // and writes, then R3 drops by one. With count 5 and index 2 it copies entries
                    // 4, 3 and 2 into slots 5, 4 and 3, and then R3 equals the index and the loop
                    // stops.
                    while (true) {
                        AGBModern.Scheduler.Cycles += (3 + LibRecomp.CPUTiming.ROMFetch(5, 0, 2, 3, 2));
                        // The event check inside the loop lets scheduled events run during a long
                        // move.
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                        ctx.R2 = ctx.R1;
                        ctx.R2 = (uint)(ctx.R2 - 24u);
                        ctx.R0 = ctx.R2;
                        /* Load Registers */
                        uint _src = ctx.R0;
                        ctx.R5 = AGBModern.Memory.Read32(_src, 3370174688u);
                        ctx.R6 = AGBModern.Memory.Read32(_src + 4u, 3370174688u);
                        ctx.R7 = AGBModern.Memory.Read32(_src + 8u, 3370174688u);
                        AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_src, 3);
                        ctx.R0 = _src + 12u;
                        /* Store Registers */
                        uint _dst = ctx.R1;
                        AGBModern.Memory.Write32(_dst, ctx.R5);
                        AGBModern.Memory.Write32(_dst + 4u, ctx.R6);
                        AGBModern.Memory.Write32(_dst + 8u, ctx.R7);
                        AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_dst, 3);
                        ctx.R1 = _dst + 12u;
                        /* Load Registers */
                        _src = ctx.R0;
                        ctx.R5 = AGBModern.Memory.Read32(_src, 989936385u);
                        ctx.R6 = AGBModern.Memory.Read32(_src + 4u, 989936385u);
                        ctx.R7 = AGBModern.Memory.Read32(_src + 8u, 989936385u);
                        AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_src, 3);
                        ctx.R0 = _src + 12u;
                        /* Store Registers */
                        _dst = ctx.R1;
                        AGBModern.Memory.Write32(_dst, ctx.R5);
                        AGBModern.Memory.Write32(_dst + 4u, ctx.R6);
                        AGBModern.Memory.Write32(_dst + 8u, ctx.R7);
                        AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_dst, 3);
                        ctx.R1 = _dst + 12u;
                        ctx.R3 = ctx.R3 - 1u;
                        // R1 is reset to this pass's source address, which is the next pass's
                        // destination; the advanced pointers from the copies are discarded.
                        ctx.R1 = ctx.R2;
                        ctx.R6 = LibRecomp.Loads.Word((uint)(ctx.R13 + 12u), 3706969331u);
                        uint _cmp_v5 = ctx.R3;
                        uint _cmp_v6 = ctx.R6;
                        uint _sub_res2 = (uint)_cmp_v5 - (uint)_cmp_v6;
                        ctx.N = ((int)_sub_res2) < 0;
                        ctx.Z = (_sub_res2 == 0u);
                        ctx.V = ((int)((_cmp_v5 ^ _cmp_v6) & (_cmp_v5 ^ _sub_res2)) < 0);
                        if (ctx.Z || (ctx.N != ctx.V)) break;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // Writes count + 1 back to the table's +12 word, then compares it with the +16
                // limit read before the loop.
                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 1, 1));
                ctx.R2 = ctx.R12;
                ctx.R2 = (uint)(ctx.R2 + 1u);
                ctx.R7 = LibRecomp.Loads.Word((uint)(ctx.R13 + 8u), 1161971010u);
                AGBModern.Memory.Write32((uint)(ctx.R7 + 12u), ctx.R2);
                uint _cmp_v7 = ctx.R2;
                uint _cmp_v8 = ctx.R8;
                uint _sub_res3 = (uint)_cmp_v7 - (uint)_cmp_v8;
                ctx.N = ((int)_sub_res3) < 0;
                ctx.Z = (_sub_res3 == 0u);
                ctx.C = ((uint)_cmp_v7 >= (uint)_cmp_v8);
                ctx.V = ((int)((_cmp_v7 ^ _cmp_v8) & (_cmp_v7 ^ _sub_res3)) < 0);
                if (ctx.Z || (ctx.N != ctx.V)) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // A count + 1 greater than the limit calls FatalError with two fixed addresses
                    // in R0 and R1 and the limit in R3. The method returns straight after, without
                    // restoring registers or R13.
                    AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(4, 2, 1, 1, 1));
                    ctx.R0 = 134971132u;
                    ctx.R1 = 134971076u;
                    ctx.R3 = ctx.R8;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134230797u;
                    Funcs.FatalError(ctx);
                    return;
                }
                AGBModern.Scheduler.Cycles += (3 + LibRecomp.CPUTiming.ROMFetch(1, 2, 2, 4, 1));
                // Splits the entry. Its +16 word drops by the rounded size, and the new slot gets
                // +12 = old +12 + the remainder, +16 = rounded size and +20 = the unrounded
                // request. For example, +12 = 0x100, +16 = 64 and a request of 13 leave 48 bytes
                // in the old entry, and the new one starts at 0x130 with 16. The request is thus
                // carved from the end of the span.
                ctx.R0 = LibRecomp.Loads.Word((uint)(ctx.R4 + 16u), 440408640u);
                ctx.R1 = LibRecomp.Loads.Word((uint)(ctx.R13 + 16u), 1629511968u);
                uint _cmp_v9 = ctx.R0;
                uint _cmp_v10 = ctx.R1;
                uint _sub_res4 = (uint)_cmp_v9 - (uint)_cmp_v10;
                ctx.N = ((int)_sub_res4) < 0;
                ctx.Z = (_sub_res4 == 0u);
                ctx.C = ((uint)_cmp_v9 >= (uint)_cmp_v10);
                ctx.V = ((int)((_cmp_v9 ^ _cmp_v10) & (_cmp_v9 ^ _sub_res4)) < 0);
                ctx.R0 = _sub_res4;
                AGBModern.Memory.Write32((uint)(ctx.R4 + 16u), ctx.R0);
                ctx.R0 = ctx.R0 + ctx.R9;
                // From here R4 names the new slot, so the common tail fills and returns it instead
                // of the entry that was found.
                ctx.R4 = ctx.R10;
                AGBModern.Memory.Write32((uint)(ctx.R4 + 12u), ctx.R0);
                AGBModern.Memory.Write32((uint)(ctx.R4 + 16u), ctx.R1);
                ctx.R2 = LibRecomp.Loads.Word((uint)(ctx.R13 + 4u), 2550175744u);
                AGBModern.Memory.Write32((uint)(ctx.R4 + 20u), ctx.R2);
            }
            // This tail is shared by both paths, with R4 on the entry to return.
            // xxx_memory_attr_related is called with the saved R2 value, and its R0 result becomes
            // the entry's +0 word.
            AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1));
            ctx.R0 = LibRecomp.Loads.Word((uint)(ctx.R13 + 0u), 4269932161u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134230831u;
            // If IsUnwinding is set after the call and TryResumeAt does not accept this address,
            // the method exits at once and leaves its frame on the stack.
            Funcs.xxx_memory_attr_related(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134230830u)) return;
            AGBModern.Scheduler.Cycles += (5 + LibRecomp.CPUTiming.ROMFetch(3, 1, 3, 5, 2));
            AGBModern.Memory.Write32(ctx.R4, ctx.R0);
            // +4 receives the saved R2 value itself, and +8 the word at R13+52, which the caller
            // stored at its own stack top before the call.
            ctx.R5 = LibRecomp.Loads.Word((uint)(ctx.R13 + 0u), 2551027725u);
            AGBModern.Memory.Write32((uint)(ctx.R4 + 4u), ctx.R5);
            ctx.R0 = LibRecomp.Loads.Word((uint)(ctx.R13 + 52u), 471866400u);
            AGBModern.Memory.Write32((uint)(ctx.R4 + 8u), ctx.R0);
            // Adding zero copies the entry pointer into R0 as the result and sets N and Z from it.
            // C and V always end false, because adding zero can neither carry nor overflow.
            uint _arg1 = ctx.R4;
            uint _arg2 = 0u;
            uint _orig = _arg1;
            uint _res = (uint)(_arg1 + _arg2);
            ctx.N = ((int)_res) < 0;
            ctx.Z = (_res == 0u);
            ctx.C = (_res < _orig);
            ctx.V = ((int)((_orig ^ _res) & (_arg2 ^ _res)) < 0);
            ctx.R0 = _res;
            // Drops the 20 local bytes, then pops the R8–R10 copies through R3–R5 and moves them
            // back, in the reverse order of the entry pushes.
            ctx.R13 = (uint)(ctx.R13 + 20u);
            /* Load Registers */
            uint popAddr = ctx.R13;
            ctx.R3 = AGBModern.Memory.Read32(popAddr, 1184974497u);
            ctx.R4 = AGBModern.Memory.Read32(popAddr + 4u, 1184974497u);
            ctx.R5 = AGBModern.Memory.Read32(popAddr + 8u, 1184974497u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(popAddr, 3);
            ctx.R13 = popAddr + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            /* Load Registers */
            popAddr = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(popAddr, 1191724808u);
            ctx.R5 = AGBModern.Memory.Read32(popAddr + 4u, 1191724808u);
            ctx.R6 = AGBModern.Memory.Read32(popAddr + 8u, 1191724808u);
            ctx.R7 = AGBModern.Memory.Read32(popAddr + 12u, 1191724808u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(popAddr, 4);
            ctx.R13 = popAddr + 16u;
            /* Pop */ ctx.R1 = AGBModern.Memory.Read32(ctx.R13, 0u);
            ctx.R13 = (uint)(ctx.R13 + 4u);
            // JumpCycles for the popped target, with its low bit passed as a flag, is charged
            // before the target is compared.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0);
            // A matching address simply returns to the caller. Otherwise the unsigned subtraction
            // tests start ≤ address < start + 196 in one comparison, because addresses below the
            // start wrap to large values. An address in that window throws JumpError, and any
            // other address goes to IndirectJump.
            if ((ctx.R1 & ~1u) != return_addr) {
                if ((ctx.R1 & ~1u) - 134230662u < 196u) throw LibRecomp.Recomp.JumpError("_LocateSetBack", 134230856u, ctx.R1);
                LibRecomp.Recomp.IndirectJump(ctx, ctx.R1);
            }
        }

        /// <summary>
        /// Takes a table pointer in R0, a size in R1 and a packed option word in R2. It returns in
        /// R0 the +12 word of the entry that _LocateSetFront or _LocateSetBack fills.
        /// </summary>
        public static void _LocateSet(LibRecomp.RecompContext ctx) {
            uint return_addr = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            uint pushAddr = (uint)(ctx.R13 - 20u);
            AGBModern.Memory.Write32(pushAddr, ctx.R4);
            AGBModern.Memory.Write32(pushAddr + 4u, ctx.R5);
            AGBModern.Memory.Write32(pushAddr + 8u, ctx.R6);
            AGBModern.Memory.Write32(pushAddr + 12u, ctx.R7);
            AGBModern.Memory.Write32(pushAddr + 16u, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(pushAddr, 5);
            ctx.R13 = pushAddr;
            // Reserves 8 bytes: the locate callees read +0 as their extra stack argument, and the
            // error path also writes +4.
            ctx.R13 = (uint)(ctx.R13 - 8u);
            ctx.R5 = ctx.R0;
            ctx.R7 = ctx.R1;
            ctx.R6 = ctx.R2;
            // A table pointer of 0 is replaced by the same fixed table address that MemoryAlloc
            // and MemoryFree pass.
            uint _cmp_v = ctx.R5;
            ctx.Z = (_cmp_v == 0u);
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 1));
                ctx.R5 = 33558192u;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(9, 0, 0, 0, 0);
            // Splits R2 into two values. R4 is R2 arithmetically shifted right by 8 with bit 0
            // forced on, and R6 is its low 8 bits. For example 0x0302 gives R4 = 3 and R6 = 2, and
            // bit 1 of R4 selects the front search; 0x0105 gives R4 = 1, R6 = 5 and the back
            // search. A negative R2 keeps its sign bits in R4.
            ctx.R4 = (uint)((int)ctx.R6 >> 8);
            ctx.R0 = 1u;
            ctx.R4 = (uint)(ctx.R4 | ctx.R0);
            ctx.R0 = 255u;
            ctx.R6 = (uint)(ctx.R6 & ctx.R0);
            ctx.R0 = 2u;
            ctx.R0 = (uint)(ctx.R0 & ctx.R4);
            uint _cmp_v1 = ctx.R0;
            ctx.Z = (_cmp_v1 == 0u);
            // located stays false when a search returns a negative index, which sends control to
            // the FatalError path.
            bool located = false;
            // With bit 1 of R4 set, MemorySearchFromFront gets the table, R4 and the size in
            // R0–R2, and its R0 result is taken as an entry index.
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.R1 = ctx.R4;
                uint _arg1 = ctx.R7;
                uint _arg2 = 0u;
                uint _orig = _arg1;
                uint _res = (uint)(_arg1 + _arg2);
                ctx.N = ((int)_res) < 0;
                ctx.Z = (_res == 0u);
                ctx.C = (_res < _orig);
                ctx.V = ((int)((_orig ^ _res) & (_arg2 ^ _res)) < 0);
                ctx.R2 = _res;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134230905u;
                Funcs.MemorySearchFromFront(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134230904u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = ctx.R0;
                uint _cmp_v2 = ctx.R1;
                uint _cmp_v3 = 0u;
                uint _sub_res = (uint)_cmp_v2 - (uint)_cmp_v3;
                ctx.N = ((int)_sub_res) < 0;
                ctx.V = ((int)((_cmp_v2 ^ _cmp_v3) & (_cmp_v2 ^ _sub_res)) < 0);
                // N != V after comparing with 0 is the signed less-than test, so only a negative
                // result skips the locate call.
                if ((ctx.N != ctx.V)) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                    // The low byte R6 goes to the stack top, where the callee reads it past its
                    // own saved frame; R0–R3 carry the table, the index, R4 and the size.
                    AGBModern.Memory.Write32(ctx.R13, ctx.R6);
                    ctx.R0 = ctx.R5;
                    ctx.R2 = ctx.R4;
                    uint _arg11 = ctx.R7;
                    uint _arg21 = 0u;
                    uint _orig1 = _arg11;
                    uint _res1 = (uint)(_arg11 + _arg21);
                    ctx.N = ((int)_res1) < 0;
                    ctx.Z = (_res1 == 0u);
                    ctx.C = (_res1 < _orig1);
                    ctx.V = ((int)((_orig1 ^ _res1) & (_arg21 ^ _res1)) < 0);
                    ctx.R3 = _res1;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134230923u;
                    Funcs._LocateSetFront(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134230922u)) return;
                    AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1));
                    // The returned entry pointer is replaced by the entry's +12 word, which is
                    // this method's result.
                    ctx.R0 = LibRecomp.Loads.Word((uint)(ctx.R0 + 12u), 0u);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    located = true;
                }
            } else {
                // With bit 1 clear, the same sequence runs with MemorySearchFromBack and
                // _LocateSetBack.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.R1 = ctx.R4;
                uint _arg1 = ctx.R7;
                uint _arg2 = 0u;
                uint _orig2 = _arg1;
                uint _res2 = (uint)(_arg1 + _arg2);
                ctx.N = ((int)_res2) < 0;
                ctx.Z = (_res2 == 0u);
                ctx.C = (_res2 < _orig2);
                ctx.V = ((int)((_orig2 ^ _res2) & (_arg2 ^ _res2)) < 0);
                ctx.R2 = _res2;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134230943u;
                Funcs.MemorySearchFromBack(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134230942u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = ctx.R0;
                uint _cmp_v4 = ctx.R1;
                uint _cmp_v5 = 0u;
                uint _sub_res1 = (uint)_cmp_v4 - (uint)_cmp_v5;
                ctx.N = ((int)_sub_res1) < 0;
                ctx.V = ((int)((_cmp_v4 ^ _cmp_v5) & (_cmp_v4 ^ _sub_res1)) < 0);
                if ((ctx.N != ctx.V)) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                    AGBModern.Memory.Write32(ctx.R13, ctx.R6);
                    ctx.R0 = ctx.R5;
                    ctx.R2 = ctx.R4;
                    uint _arg11 = ctx.R7;
                    uint _arg21 = 0u;
                    uint _orig11 = _arg11;
                    uint _res11 = (uint)(_arg11 + _arg21);
                    ctx.N = ((int)_res11) < 0;
                    ctx.Z = (_res11 == 0u);
                    ctx.C = (_res11 < _orig11);
                    ctx.V = ((int)((_orig11 ^ _res11) & (_arg21 ^ _res11)) < 0);
                    ctx.R3 = _res11;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134230961u;
                    // _LocateSetBack reads the R6 word at its own R13+52, which is this frame's +0
                    // once its 52 bytes of saves and locals are counted.
                    Funcs._LocateSetBack(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134230960u)) return;
                    AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1));
                    ctx.R0 = LibRecomp.Loads.Word((uint)(ctx.R0 + 12u), 1208174595u);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    located = true;
                }
            }
            // With no index found, FatalError gets two fixed addresses in R0 and R1, the table in
            // R2, the size in R3, and R4 and R6 on the stack. The method returns right after it,
            // without restoring R4–R7 or R13.
            if (!located) {
                AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(5, 2, 1, 3, 1));
                ctx.R0 = 134971156u;
                ctx.R1 = 134971168u;
                AGBModern.Memory.Write32(ctx.R13, ctx.R4);
                AGBModern.Memory.Write32((uint)(ctx.R13 + 4u), ctx.R6);
                ctx.R2 = ctx.R5;
                uint _arg1 = ctx.R7;
                uint _arg2 = 0u;
                uint _orig3 = _arg1;
                uint _res3 = (uint)(_arg1 + _arg2);
                ctx.N = ((int)_res3) < 0;
                ctx.Z = (_res3 == 0u);
                ctx.C = (_res3 < _orig3);
                ctx.V = ((int)((_orig3 ^ _res3) & (_arg2 ^ _res3)) < 0);
                ctx.R3 = _res3;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134230981u;
                Funcs.FatalError(ctx);
                return;
            }
            // On the normal exit the method frees the 8 local bytes, restores R4–R7 and pops the
            // link register into R1, so R1 is not preserved. The return check works as in
            // _LocateSetBack, with a 134-byte window.
            AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1));
            ctx.R13 = (uint)(ctx.R13 + 8u);
            /* Load Registers */
            uint popAddr = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(popAddr, 1191724808u);
            ctx.R5 = AGBModern.Memory.Read32(popAddr + 4u, 1191724808u);
            ctx.R6 = AGBModern.Memory.Read32(popAddr + 8u, 1191724808u);
            ctx.R7 = AGBModern.Memory.Read32(popAddr + 12u, 1191724808u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(popAddr, 4);
            ctx.R13 = popAddr + 16u;
            /* Pop */ ctx.R1 = AGBModern.Memory.Read32(ctx.R13, 3036722432u);
            ctx.R13 = (uint)(ctx.R13 + 4u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0);
            if ((ctx.R1 & ~1u) != return_addr) {
                if ((ctx.R1 & ~1u) - 134230862u < 134u) throw LibRecomp.Recomp.JumpError("_LocateSet", 134230994u, ctx.R1);
                LibRecomp.Recomp.IndirectJump(ctx, ctx.R1);
            }
        }

        /// <summary>
        /// Forwards to DoAlloc with the fixed table in R0, this method's R0 in R1 and its R1 in R2.
        /// DoAlloc's R0 is returned unchanged, because the link register is popped into R1.
        /// </summary>
        public static void MemoryAlloc(LibRecomp.RecompContext ctx) {
            uint return_addr = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(4, 2, 2, 0, 1));
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            ctx.R13 = (uint)(ctx.R13 - 4u);
            AGBModern.Memory.Write32((uint)(ctx.R13 - 0u), ctx.R14);
            ctx.R3 = ctx.R0;
            ctx.R2 = ctx.R1;
            ctx.R0 = 33558192u;
            // The copy into R1 is a flag-setting add of zero, so C and V always come out false.
            uint _arg1 = ctx.R3;
            uint _arg2 = 0u;
            uint _orig = _arg1;
            uint _res = (uint)(_arg1 + _arg2);
            ctx.N = ((int)_res) < 0;
            ctx.Z = (_res == 0u);
            ctx.C = (_res < _orig);
            ctx.V = ((int)((_orig ^ _res) & (_arg2 ^ _res)) < 0);
            ctx.R1 = _res;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134231011u;
            // If IsUnwinding is set and TryResumeAt rejects this address, the pushed link register
            // stays on the stack.
            Funcs.DoAlloc(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134231010u)) return;
            AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1));
            /* Pop */ ctx.R1 = AGBModern.Memory.Read32(ctx.R13, 0u);
            ctx.R13 = (uint)(ctx.R13 + 4u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0);
            if ((ctx.R1 & ~1u) != return_addr) {
                // Here the window is 22 bytes; otherwise the return handling is the same as in the
                // other methods.
                if ((ctx.R1 & ~1u) - 134230998u < 22u) throw LibRecomp.Recomp.JumpError("MemoryAlloc", 134231012u, ctx.R1);
                LibRecomp.Recomp.IndirectJump(ctx, ctx.R1);
            }
        }

        /// <summary>
        /// Forwards the pointer in R0 to DoFree as R1, with the fixed table in R0. The link
        /// register is popped into R0, so on exit R0 holds that return address rather than anything
        /// DoFree left there.
        /// </summary>
        public static void MemoryFree(LibRecomp.RecompContext ctx) {
            uint return_addr = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 2, 3, 0, 1));
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            ctx.R13 = (uint)(ctx.R13 - 4u);
            AGBModern.Memory.Write32((uint)(ctx.R13 - 0u), ctx.R14);
            uint _arg1 = ctx.R0;
            uint _arg2 = 0u;
            uint _orig = _arg1;
            uint _res = (uint)(_arg1 + _arg2);
            ctx.N = ((int)_res) < 0;
            ctx.Z = (_res == 0u);
            ctx.C = (_res < _orig);
            ctx.V = ((int)((_orig ^ _res) & (_arg2 ^ _res)) < 0);
            ctx.R1 = _res;
            ctx.R0 = 33558192u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134231031u;
            // An unwind that TryResumeAt does not take ends the method here, before the saved link
            // register is popped.
            Funcs.DoFree(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134231030u)) return;
            AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1));
            /* Pop */ ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 0u);
            ctx.R13 = (uint)(ctx.R13 + 4u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            if ((ctx.R0 & ~1u) != return_addr) {
                // The window is 18 bytes; a mismatched target outside it goes to IndirectJump.
                if ((ctx.R0 & ~1u) - 134231022u < 18u) throw LibRecomp.Recomp.JumpError("MemoryFree", 134231032u, ctx.R0);
                LibRecomp.Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
