/*
 * Three routines query a table of rescue dungeon entries through GetRescueDungeonInfo, which takes
 * an entry index in R0 and returns an entry pointer in R0. Each routine runs against a shared
 * register context and charges instruction cycles to Scheduler as it goes. sub_80A28B4 answers yes
 * or no for one index. sub_80A28F0 scans indices 0 to 45 for an entry whose byte at offset 12
 * matches a given value. sub_80A293C collects the distinct offset-12 values of qualifying entries
 * into a caller's buffer. Each routine pushes its callee-saved registers on R13, sets R14 before
 * every call, stops early when an unwind cannot resume, and ends by popping the saved return
 * address and either returning or dispatching an indirect jump.
 */
using System.Diagnostics.CodeAnalysis;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Returns 1 in R0 when the entry at the sign-extended halfword index in R0 has a first
            /// halfword other than -1 and either sub_8097384 or RescueScenarioConquered gives a
            /// nonzero low byte for that index. Otherwise it returns 0, and it skips both calls
            /// when the halfword is -1. R4 is preserved for the caller through the stack frame.
            /// </summary>
            public static void sub_80A28B4(RecompContext ctx) {
                // Captured before any call overwrites R14, with the Thumb bit cleared, so the
                // final pop can tell a normal return from any other jump target.
                uint returnAddress = ctx.R14 & ~1u;
                // Charges the entry cycles, then services pending scheduler events once the
                // running count reaches the next event time.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // push { R4, R14 }
                uint stackTop = ctx.R13;
                // Two words are reserved below the current stack top: R4 at the lower address and
                // R14 above it. This is the layout the pops at the end read back.
                uint frame = stackTop - 8u;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 4u, ctx.R14);
                // Stores to consecutive words cost less than separate accesses, so the amount
                // SequentialSaving reports for the two stores is taken back off the cycle count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
                // R13 moves only after both stores, so the frame sits exactly where the pops at
                // the end expect it.
                ctx.R13 = stackTop - 8u;
                // Shifting left 16 and then arithmetically right 16 sign-extends the low halfword.
                // For example, 0x0001FFFF becomes 0xFFFF0000 and then 0xFFFFFFFF (-1), while
                // 0x00000007 stays 7.
                ctx.R0 = ctx.R0 << 16;
                ctx.R4 = (uint)((int)ctx.R0 >> 16);
                uint entryIndex = ctx.R4;
                uint entryAddend = 0u;
                // Adding zero copies R4 into R0 and sets the flags the way an adds with zero does.
                // Because the addend is zero, C and V always come out false and only N and Z
                // depend on the index.
                uint entrySum = entryIndex + entryAddend;
                ctx.N = (int)entrySum < 0;
                ctx.Z = entrySum == 0u;
                ctx.C = entrySum < entryIndex;
                ctx.V = (int)((entryIndex ^ entrySum) & (entryAddend ^ entrySum)) < 0;
                ctx.R0 = entrySum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the address just past the call, with bit 0 set to mark Thumb code. The
                // resume check after the call uses the same address with that bit cleared.
                ctx.R14 = 0x080A28C1u;
                Funcs.GetRescueDungeonInfo(ctx);
                // If the callee left an unwind in progress and it cannot resume at this call's
                // return point, the method returns at once. The remaining steps, including the
                // stack pop, are skipped.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A28C0u))
                {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R2 = 0u;
                // Reads the entry's first halfword, sign-extended, at the returned pointer plus R2
                // (zero). A stored 0xFFFF therefore reads as 0xFFFFFFFF and can equal the -1 built
                // next.
                ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 1111507520u);
                ctx.R0 = 1u;
                // Zero minus one wraps to 0xFFFFFFFF, which is -1 as a signed value.
                ctx.R0 = 0u - ctx.R0;
                // Compare the entry's first halfword with -1
                uint header = ctx.R1;
                uint invalidMarker = ctx.R0;
                // The subtraction sets Z, C and V as a compare would, but only Z decides the
                // branch below.
                uint headerDiff = header - invalidMarker;
                ctx.Z = headerDiff == 0u;
                ctx.C = header >= invalidMarker;
                ctx.V = (int)((header ^ invalidMarker) & (header ^ headerDiff)) < 0;
                bool returnsTrue = false;
                // When the header equals -1, neither helper is called and returnsTrue stays false,
                // so the method returns 0.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint firstIndex = ctx.R4;
                    uint firstAddend = 0u;
                    uint firstSum = firstIndex + firstAddend;
                    ctx.N = (int)firstSum < 0;
                    ctx.Z = firstSum == 0u;
                    ctx.C = firstSum < firstIndex;
                    ctx.V = (int)((firstIndex ^ firstSum) & (firstAddend ^ firstSum)) < 0;
                    ctx.R0 = firstSum;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080A28D3u;
                    // sub_8097384 receives the same sign-extended index in R0, copied again from
                    // R4 because the previous call overwrote R0.
                    Funcs.sub_8097384(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A28D2u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left 24 keeps only the low byte of the callee's result. A return of
                    // 0x100 becomes zero and counts as false, while 0x01 counts as true.
                    ctx.R0 = ctx.R0 << 24;
                    uint firstResult = ctx.R0;
                    uint firstZero = 0u;
                    uint firstDiff = firstResult - firstZero;
                    ctx.Z = firstDiff == 0u;
                    ctx.C = firstResult >= firstZero;
                    ctx.V = (int)((firstResult ^ firstZero) & (firstResult ^ firstDiff)) < 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        returnsTrue = true;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint secondIndex = ctx.R4;
                        uint secondAddend = 0u;
                        uint secondSum = secondIndex + secondAddend;
                        ctx.N = (int)secondSum < 0;
                        ctx.Z = secondSum == 0u;
                        ctx.C = secondSum < secondIndex;
                        ctx.V = (int)((secondIndex ^ secondSum) & (secondAddend ^ secondSum)) < 0;
                        ctx.R0 = secondSum;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080A28DFu;
                        // Reached only when sub_8097384's low byte was zero. A nonzero low byte
                        // from this call also yields 1.
                        Funcs.RescueScenarioConquered(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A28DEu))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        uint secondResult = ctx.R0;
                        uint secondZero = 0u;
                        uint secondDiff = secondResult - secondZero;
                        ctx.Z = secondDiff == 0u;
                        ctx.C = secondResult >= secondZero;
                        ctx.V = (int)((secondResult ^ secondZero) & (secondResult ^ secondDiff)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            returnsTrue = true;
                        }
                    }
                }
                // R0 receives 1 or 0, with N and Z set from it the way a movs would set them.
                if (returnsTrue)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint one = 1u;
                    ctx.N = (int)one < 0;
                    ctx.Z = one == 0u;
                    ctx.R0 = one;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint zero = 0u;
                    ctx.N = (int)zero < 0;
                    ctx.Z = zero == 0u;
                    ctx.R0 = zero;
                }
                // pop { R4 }, pop { R1 }, bx R1
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // The saved R4 is read from the lowest frame word. The saved R14 is read from the
                // next word into R1, which then serves as the jump target.
                uint popAddress = ctx.R13;
                ctx.R4 = Memory.Read32(popAddress, 1191724808u);
                ctx.R13 = popAddress + 4u;
                popAddress = ctx.R13;
                ctx.R1 = Memory.Read32(popAddress, 3044062576u);
                ctx.R13 = popAddress + 4u;
                uint jumpTarget = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
                // When the popped target, without its Thumb bit, equals the address captured at
                // entry, the method simply returns to its caller.
                if ((jumpTarget & ~1u) != returnAddress)
                {
                    // Unsigned subtraction makes addresses below the start wrap to huge values, so
                    // only targets from 0x080A28B6 up to 57 bytes past it throw. For example,
                    // 0x080A28C0 gives 10, which is below 58 and throws.
                    if ((jumpTarget & ~1u) - 0x080A28B6u < 58u)
                    {
                        throw LibRecomp.Recomp.JumpError("sub_80A28B4", 0x080A28EEu, jumpTarget);
                    }
                    // Any other target is handed to IndirectJump with the current context.
                    LibRecomp.Recomp.IndirectJump(ctx, jumpTarget);
                }
            }

            /// <summary>
            /// Scans entry indices 0 through 45 and returns 1 in R0 at the first entry that has a
            /// nonzero byte at offset 17, has a byte at offset 12 equal to the low byte of the
            /// incoming R0, and gets a nonzero low byte from sub_8097384 or
            /// RescueScenarioConquered. If no entry qualifies, it returns 0. R4, R5 and R6 are
            /// preserved through the stack frame.
            /// </summary>
            public static void sub_80A28F0(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // push { R4, R5, R6, R14 }
                uint stackTop = ctx.R13;
                // Four words are reserved: R4, R5, R6 and R14, in ascending address order.
                uint frame = stackTop - 16u;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 4u, ctx.R5);
                Memory.Write32(frame + 8u, ctx.R6);
                Memory.Write32(frame + 12u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
                ctx.R13 = stackTop - 16u;
                // A left shift by 24 followed by a logical right shift by 24 keeps the low byte,
                // zero-extended. For example, 0x1234 becomes 0x34. R6 then holds the value
                // compared with each entry's byte at offset 12.
                ctx.R0 = ctx.R0 << 24;
                ctx.R6 = ctx.R0 >> 24;
                // R5 is the loop counter and keeps its value across calls, since it is one of the
                // registers this frame saved.
                ctx.R5 = 0u;
                bool found = false;
                // Loop through the rescue dungeon table
                while (true)
                {
                    // Events are checked on every pass so that a long scan still services the
                    // scheduler.
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = ctx.R5 << 16;
                    // The counter is sign-extended as a halfword. Since R5 stays between 0 and 45,
                    // R4 always equals R5 here.
                    ctx.R4 = (uint)((int)ctx.R0 >> 16);
                    uint entryIndex = ctx.R4;
                    uint entryAddend = 0u;
                    uint entrySum = entryIndex + entryAddend;
                    ctx.N = (int)entrySum < 0;
                    ctx.Z = entrySum == 0u;
                    ctx.C = entrySum < entryIndex;
                    ctx.V = (int)((entryIndex ^ entrySum) & (entryAddend ^ entrySum)) < 0;
                    ctx.R0 = entrySum;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080A2903u;
                    Funcs.GetRescueDungeonInfo(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A2902u))
                    {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // The entry pointer is kept in R1 so that both byte fields can be read before
                    // R0 is reused.
                    ctx.R1 = ctx.R0;
                    ctx.R0 = Memory.Read8(ctx.R1 + 17u, 3490762768u);
                    uint enabledFlag = ctx.R0;
                    ctx.Z = enabledFlag == 0u;
                    // An entry whose byte at offset 17 is zero is skipped without calling either
                    // helper.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R1 + 12u, 3507343629u);
                        // Both operands are bytes from 0 to 255, so a zero difference means exact
                        // equality with the target in R6.
                        uint dungeonDiff = ctx.R0 - ctx.R6;
                        ctx.Z = dungeonDiff == 0u;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            uint firstIndex = ctx.R4;
                            uint firstAddend = 0u;
                            uint firstSum = firstIndex + firstAddend;
                            ctx.N = (int)firstSum < 0;
                            ctx.Z = firstSum == 0u;
                            ctx.C = firstSum < firstIndex;
                            ctx.V = (int)((firstIndex ^ firstSum) & (firstAddend ^ firstSum)) < 0;
                            ctx.R0 = firstSum;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080A2917u;
                            // sub_8097384 is called with the entry index, and it is only reached
                            // for entries that passed both byte checks.
                            Funcs.sub_8097384(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A2916u))
                            {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // As in sub_80A28B4, only the low byte of the callee's result is
                            // tested.
                            ctx.R0 = ctx.R0 << 24;
                            uint firstResult = ctx.R0;
                            uint firstZero = 0u;
                            uint firstDiff = firstResult - firstZero;
                            ctx.Z = firstDiff == 0u;
                            ctx.C = firstResult >= firstZero;
                            ctx.V = (int)((firstResult ^ firstZero) & (firstResult ^ firstDiff)) < 0;
                            bool isMatch;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                isMatch = true;
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                uint secondIndex = ctx.R4;
                                uint secondAddend = 0u;
                                uint secondSum = secondIndex + secondAddend;
                                ctx.N = (int)secondSum < 0;
                                ctx.Z = secondSum == 0u;
                                ctx.C = secondSum < secondIndex;
                                ctx.V = (int)((secondIndex ^ secondSum) & (secondAddend ^ secondSum)) < 0;
                                ctx.R0 = secondSum;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x080A2923u;
                                // The second helper is consulted only when the first helper's low
                                // byte is zero.
                                Funcs.RescueScenarioConquered(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A2922u))
                                {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                uint secondResult = ctx.R0;
                                uint secondZero = 0u;
                                uint secondDiff = secondResult - secondZero;
                                ctx.Z = secondDiff == 0u;
                                ctx.C = secondResult >= secondZero;
                                ctx.V = (int)((secondResult ^ secondZero) & (secondResult ^ secondDiff)) < 0;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    isMatch = false;
                                }
                                else
                                {
                                    isMatch = true;
                                }
                            }
                            // The first match sets R0 to 1 and leaves the loop, so later entries
                            // are never examined.
                            if (isMatch)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                uint one = 1u;
                                ctx.N = (int)one < 0;
                                ctx.Z = one == 0u;
                                ctx.R0 = one;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                found = true;
                                break;
                            }
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The increment happens before the compare, so the exit test sees the next
                    // index.
                    ctx.R5 = ctx.R5 + 1u;
                    uint counter = ctx.R5;
                    uint limit = 45u;
                    uint counterDiff = counter - limit;
                    ctx.N = (int)counterDiff < 0;
                    ctx.Z = counterDiff == 0u;
                    ctx.C = counter >= limit;
                    ctx.V = (int)((counter ^ limit) & (counter ^ counterDiff)) < 0;
                    // Not-zero with N equal to V means signed greater-than. After index 45, R5
                    // becomes 46 and the loop exits; after index 44, R5 becomes 45 and Z keeps it
                    // going. That gives 46 entries in total.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // The loop ran out without a match, so R0 is set to 0.
                if (!found)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint zero = 0u;
                    ctx.N = (int)zero < 0;
                    ctx.Z = zero == 0u;
                    ctx.R0 = zero;
                }
                // pop { R4, R5, R6 }, pop { R1 }, bx R1
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // R4, R5 and R6 come back from three consecutive words, and the sequential-access
                // saving for them is subtracted as on entry.
                uint popAddress = ctx.R13;
                ctx.R4 = Memory.Read32(popAddress, 1191724808u);
                ctx.R5 = Memory.Read32(popAddress + 4u, 1191724808u);
                ctx.R6 = Memory.Read32(popAddress + 8u, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddress, 3);
                ctx.R13 = popAddress + 12u;
                popAddress = ctx.R13;
                // The saved R14 sits just above the three restored registers.
                ctx.R1 = Memory.Read32(popAddress, 0u);
                ctx.R13 = popAddress + 4u;
                uint jumpTarget = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
                if ((jumpTarget & ~1u) != returnAddress)
                {
                    // Targets inside this routine's own range, from 0x080A28F2 up to 71 bytes past
                    // it, throw. Others outside the expected return go to IndirectJump.
                    if ((jumpTarget & ~1u) - 0x080A28F2u < 72u)
                    {
                        throw LibRecomp.Recomp.JumpError("sub_80A28F0", 0x080A2938u, jumpTarget);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, jumpTarget);
                }
            }

            /// <summary>
            /// Builds a byte list at the buffer whose address arrives in R0 and returns in R0 how
            /// many bytes it wrote. For each of entries 0 through 45 that has a nonzero byte at
            /// offset 17 and a nonzero low byte from sub_8097384, it flags that entry's byte at
            /// offset 12 in a 64-byte stack table. It then writes, in ascending order, every value
            /// from 0 to 62 whose flag is set.
            /// </summary>
            public static void sub_80A293C(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // push { R4, R5, R6, R7, R14 }
                uint stackTop = ctx.R13;
                // Five words are reserved: R4 through R7 and R14.
                uint frame = stackTop - 20u;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 4u, ctx.R5);
                Memory.Write32(frame + 8u, ctx.R6);
                Memory.Write32(frame + 12u, ctx.R7);
                Memory.Write32(frame + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
                ctx.R13 = stackTop - 20u;
                // R8 is saved by copying it through R7 and storing it one word below the five-word
                // frame, because the Thumb push form only takes low registers and LR.
                ctx.R7 = ctx.R8;
                uint savedR8Address = ctx.R13;
                Memory.Write32(savedR8Address - 4u, ctx.R7);
                ctx.R13 = savedR8Address - 4u;
                // 64 more bytes are reserved for the flag table, which starts at the new R13.
                ctx.R13 = ctx.R13 - 64u;
                // R8 keeps the output pointer for the whole routine, and R7 counts the bytes
                // written to it.
                ctx.R8 = ctx.R0;
                ctx.R7 = 0u;
                ctx.R1 = 0u;
                ctx.R0 = ctx.R13;
                // Clearing starts at table offset 62 and uses R1 as the zero value to store.
                ctx.R0 = ctx.R0 + 62u;
                // Clear the per-dungeon flag bytes on the stack
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // Each pass stores zero and then steps down one byte. The loop exits once R0
                    // falls below R13 by the signed test. Offsets 62 down to 0 are cleared, which
                    // is 63 bytes.
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    ctx.R0 = ctx.R0 - 1u;
                    uint clearAddress = ctx.R0;
                    uint bufferStart = ctx.R13;
                    uint clearDiff = clearAddress - bufferStart;
                    ctx.N = (int)clearDiff < 0;
                    ctx.V = (int)((clearAddress ^ bufferStart) & (clearAddress ^ clearDiff)) < 0;
                    if (ctx.N != ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R5 counts entry indices again, over the same 0 to 45 range used by sub_80A28F0.
                ctx.R5 = 0u;
                // Mark each dungeon that has a qualifying rescue entry
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = ctx.R5 << 16;
                    ctx.R4 = (uint)((int)ctx.R0 >> 16);
                    uint entryIndex = ctx.R4;
                    uint entryAddend = 0u;
                    uint entrySum = entryIndex + entryAddend;
                    ctx.N = (int)entrySum < 0;
                    ctx.Z = entrySum == 0u;
                    ctx.C = entrySum < entryIndex;
                    ctx.V = (int)((entryIndex ^ entrySum) & (entryAddend ^ entrySum)) < 0;
                    ctx.R0 = entrySum;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080A2963u;
                    Funcs.GetRescueDungeonInfo(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A2962u))
                    {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // The entry pointer is kept in R6 so the byte at offset 12 can still be read
                    // after sub_8097384 overwrites R0 and the other argument registers.
                    ctx.R6 = ctx.R0;
                    ctx.R0 = Memory.Read8(ctx.R6 + 17u, 3490369546u);
                    uint enabledFlag = ctx.R0;
                    ctx.Z = enabledFlag == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint checkIndex = ctx.R4;
                        uint checkAddend = 0u;
                        uint checkSum = checkIndex + checkAddend;
                        ctx.N = (int)checkSum < 0;
                        ctx.Z = checkSum == 0u;
                        ctx.C = checkSum < checkIndex;
                        ctx.V = (int)((checkIndex ^ checkSum) & (checkAddend ^ checkSum)) < 0;
                        ctx.R0 = checkSum;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080A2971u;
                        // Only sub_8097384 is consulted here, and RescueScenarioConquered is not
                        // called in this routine.
                        Funcs.sub_8097384(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A2970u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        uint checkResult = ctx.R0;
                        ctx.Z = checkResult == 0u;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                            // The byte at offset 12 indexes the flag table and that flag is set to
                            // 1. Several entries with the same value set the same byte, so each
                            // value is listed once.
                            ctx.R0 = Memory.Read8(ctx.R6 + 12u, 403773457u);
                            ctx.R2 = ctx.R13;
                            ctx.R1 = ctx.R2 + ctx.R0;
                            ctx.R0 = 1u;
                            Memory.Write8(ctx.R1, (byte)ctx.R0);
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 1u;
                    uint entryCounter = ctx.R5;
                    uint entryLimit = 45u;
                    uint entryDiff = entryCounter - entryLimit;
                    ctx.N = (int)entryDiff < 0;
                    ctx.Z = entryDiff == 0u;
                    ctx.V = (int)((entryCounter ^ entryLimit) & (entryCounter ^ entryDiff)) < 0;
                    // The same signed greater-than exit as before ends the loop after index 45.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R5 now walks the table offsets as candidate values, from 0 to 62.
                ctx.R5 = 0u;
                // Write the marked dungeon ids to the output buffer
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R1 = ctx.R13;
                    // The flag at R13 + R5 is read. Nonzero flags cause R5 to be stored as a byte
                    // at R8 + R7, and R7 advances.
                    ctx.R0 = ctx.R1 + ctx.R5;
                    ctx.R0 = Memory.Read8(ctx.R0, 3489910787u);
                    uint marked = ctx.R0;
                    ctx.Z = marked == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                        ctx.R2 = ctx.R8;
                        ctx.R0 = ctx.R2 + ctx.R7;
                        // For example, if entries flagged offsets 5, 3 and 5, the buffer receives
                        // 3 then 5, and R7 ends at 2.
                        Memory.Write8(ctx.R0, (byte)ctx.R5);
                        ctx.R7 = ctx.R7 + 1u;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 1u;
                    uint dungeonCounter = ctx.R5;
                    uint dungeonLimit = 62u;
                    uint dungeonDiff = dungeonCounter - dungeonLimit;
                    ctx.N = (int)dungeonDiff < 0;
                    ctx.Z = dungeonDiff == 0u;
                    ctx.V = (int)((dungeonCounter ^ dungeonLimit) & (dungeonCounter ^ dungeonDiff)) < 0;
                    // The loop exits once R5 exceeds 62, so 63 offsets are read, matching the 63
                    // bytes cleared earlier.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                uint count = ctx.R7;
                uint countAddend = 0u;
                // Adding zero moves the count into R0 as the return value, setting N and Z from
                // it, while C and V come out false.
                uint countSum = count + countAddend;
                ctx.N = (int)countSum < 0;
                ctx.Z = countSum == 0u;
                ctx.C = countSum < count;
                ctx.V = (int)((count ^ countSum) & (countAddend ^ countSum)) < 0;
                ctx.R0 = countSum;
                // The 64-byte table is released first so that R13 points at the saved R8.
                ctx.R13 = ctx.R13 + 64u;
                // pop { R3 }, mov R8, R3
                uint popAddress = ctx.R13;
                // The saved R8 is read into R3 and then copied back to R8, the reverse of how it
                // was stored.
                ctx.R3 = Memory.Read32(popAddress, 3169893616u);
                ctx.R13 = popAddress + 4u;
                ctx.R8 = ctx.R3;
                // pop { R4, R5, R6, R7 }
                popAddress = ctx.R13;
                // R4 through R7 are restored from four consecutive words, and the
                // sequential-access saving is subtracted.
                ctx.R4 = Memory.Read32(popAddress, 1191724808u);
                ctx.R5 = Memory.Read32(popAddress + 4u, 1191724808u);
                ctx.R6 = Memory.Read32(popAddress + 8u, 1191724808u);
                ctx.R7 = Memory.Read32(popAddress + 12u, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddress, 4);
                ctx.R13 = popAddress + 16u;
                // pop { R1 }, bx R1
                popAddress = ctx.R13;
                // The saved R14 is the last word of the frame and becomes the jump target in R1.
                ctx.R1 = Memory.Read32(popAddress, 0u);
                ctx.R13 = popAddress + 4u;
                uint jumpTarget = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
                if ((jumpTarget & ~1u) != returnAddress)
                {
                    // Targets from 0x080A293E up to 111 bytes past it throw, while any other
                    // target that is not the captured return address goes through IndirectJump.
                    if ((jumpTarget & ~1u) - 0x080A293Eu < 112u)
                    {
                        throw LibRecomp.Recomp.JumpError("sub_80A293C", 0x080A29ACu, jumpTarget);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, jumpTarget);
                }
            }
        }
    }
}
