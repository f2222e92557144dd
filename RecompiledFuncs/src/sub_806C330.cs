/*
 * Keeps a small table of 8-byte entries and uses it. The table base is the word read from a fixed
 * address plus 1404, and the entry count is the word at base+64. sub_806C330 either updates an
 * entry whose two key bytes match or appends a new one. sub_806C3C0 walks the entries and calls
 * SpawnWildMon once for each entry whose byte +3 is nonzero. sub_806C42C zeroes the count.
 * CalcSpeciesHPAtLevel is separate: it sums a GetBaseHP result with one halfword per GetLvlUpEntry
 * call. Every method works on the RecompContext registers and flags, charges cycles to Scheduler
 * as it goes, and ends by comparing its return address with the R14 it was entered with.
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
            /// Inputs are two match keys in R0 and R1, a halfword value in R2 and a byte value in
            /// R3. It scans entries below the count for one with a nonzero byte +3 whose bytes +4
            /// and +5 equal R0 and R1. On a hit it overwrites halfword +0 and byte +2 of that
            /// entry. Otherwise it appends a new entry, but only while the count is at most 7.
            /// </summary>
            public static void sub_806C330(RecompContext ctx)
            {
                // __target is the entry R14 with its low bit cleared; the exit path compares the
                // popped return address against it to choose between a plain return and an
                // indirect jump.
                var __target = ctx.R14 & ~1u;
                // Each block adds its cost to the shared Scheduler cycle count before it runs, and
                // pending events are handled as soon as the count reaches NextEvent.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(10, 3, 3, 2, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    // Pushes R4–R7 and R14 as five consecutive words below R13; the pop at the end
                    // reads R4–R7 back from the same slots and then takes the fifth word as the
                    // return address.
                    var __addr = (uint)(ctx.R13 - 20);
                    Memory.Write32(__addr, ctx.R4);
                    Memory.Write32(__addr + 4, ctx.R5);
                    Memory.Write32(__addr + 8, ctx.R6);
                    Memory.Write32(__addr + 12, ctx.R7);
                    Memory.Write32(__addr + 16, unchecked((uint)ctx.R14));
                    // The saving for a five-word sequential burst is taken back off the cycle
                    // count just charged.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 5);
                }
                ctx.R13 = unchecked((uint)(ctx.R13 - 20));
                // R4 and R5 keep the keys as full 32-bit values, and the key bytes read below are
                // zero-extended. A key can therefore only match when its register holds 0–255.
                ctx.R4 = unchecked((uint)ctx.R0);
                ctx.R5 = unchecked((uint)ctx.R1);
                // Sign-extends the low halfword of R2, so 0x0001FFFF becomes 0xFFFFFFFF. R12 keeps
                // the result because R2 is reused below as the table base.
                ctx.R2 = unchecked((uint)(((int)(((uint)ctx.R2) << 16)) >> 16));
                ctx.R12 = unchecked((uint)ctx.R2);
                // The shift pair keeps only the low byte of R3 in R7, so 0x1234 gives 0x34. That
                // frees R3 to serve as the loop index.
                ctx.R3 = unchecked((uint)(((uint)ctx.R3) << 24));
                ctx.R7 = unchecked((uint)(((uint)ctx.R3) >> 24));
                // The word at this fixed address plus 1404 forms the table base in R2. Entries
                // start at base+0 and are 8 bytes apart; the count sits at base+64.
                ctx.R0 = (33797144u);
                ctx.R0 = Loads.Word(ctx.R0, 406984770);
                ctx.R1 = unchecked(1404u);
                ctx.R2 = unchecked(((((uint)ctx.R0) + ((uint)ctx.R1))));
                ctx.R3 = unchecked(0u);
                ctx.R0 = Loads.Word(((uint)ctx.R2 + 64), 3659061784);
                // Only N and V are set because N==V is the only test that follows. It is true when
                // 0 >= count as signed, so a zero or negative count skips the scan entirely.
                var __op0 = ((uint)ctx.R3);
                var __op1 = ((uint)ctx.R0);
                var __res = unchecked(__op0 - __op1);
                ctx.N = ((int)__res < 0);
                ctx.V = (int)(((__op0 ^ __op1) & (__op0 ^ __res))) < 0;
                var __matched = false;
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // R6 takes the low 16 bits of the sign-extended value, zero-extended
                    // (0xFFFFFFFF becomes 0xFFFF), ready for the halfword store. R1 is the pointer
                    // that walks the entries.
                    ctx.R1 = unchecked((uint)ctx.R12);
                    ctx.R0 = unchecked((uint)(ctx.R1 << 0x10));
                    ctx.R6 = unchecked((uint)(ctx.R0 >> 16));
                    ctx.R1 = unchecked((uint)ctx.R2);
                    do
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        // A zero byte +3 skips the entry without comparing either key.
                        ctx.R0 = Memory.Read8(ctx.R1 + 3, 3490500620);
                        var __op0_1 = unchecked(ctx.R0);
                        var __op1_1 = 0u;
                        ctx.Z = ((__op0_1 - __op1_1) == 0);
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            // Only when byte +4 equals R4 does the entry go on to the second key
                            // test.
                            ctx.R0 = Memory.Read8(ctx.R1 + 4u, 3507081481);
                            var __op0_2 = unchecked(ctx.R0);
                            var __op1_2 = ctx.R4;
                            var __res_2 = unchecked(__op0_2 - __op1_2);
                            ctx.Z = (__res_2 == 0u);
                            if (!ctx.Z) 
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R0 = Memory.Read8(ctx.R1 + 5, 3506884870);
                                var __op0_3 = unchecked(ctx.R0);
                                var __op1_3 = ctx.R5;
                                var __res_3 = unchecked(__op0_3 - __op1_3);
                                // All four flags are set, but only Z decides the branch.
                                ctx.N = ((int)__res_3 < 0);
                                ctx.Z = (__res_3 == 0u);
                                ctx.C = (__op0_3 >= __op1_3);
                                ctx.V = (int)(((__op0_3 ^ __op1_3) & (__op0_3 ^ __res_3))) < 0;
                                if (!ctx.Z) 
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    // Both keys match. Halfword +0 and byte +2 of this entry are
                                    // overwritten, and __matched is set so the append step is
                                    // skipped. Control then leaves the loop for the epilogue.
                                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 1, 0);
                                    Memory.Write16(ctx.R1, (ushort)ctx.R6);
                                    Memory.Write8(ctx.R1 + 2, unchecked((byte)ctx.R7));
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    __matched = true;
                                    break;
                                }
                            }
                        }
                        // Moves to the next 8-byte entry and bumps the index. The count is re-read
                        // from base+64 on every pass rather than cached, and the loop ends once
                        // index >= count as signed.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = ((uint)ctx.R1 + 8);
                        ctx.R3 = ((uint)ctx.R3 + 1);
                        ctx.R0 = Loads.Word(ctx.R2 + 64u, 3689602026);
                        var __op0_4 = unchecked(ctx.R3);
                        var __op1_4 = unchecked(ctx.R0);
                        var __res_4 = unchecked(__op0_4 - __op1_4);
                        ctx.N = ((int)__res_4 < 0);
                        ctx.V = (int)(((__op0_4 ^ __op1_4) & (__op0_4 ^ __res_4))) < 0;
                        if (ctx.N == ctx.V) 
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } while (true);
                }
                // With no match, an entry is appended only when count <= 7 as signed, so this path
                // never grows the table beyond 8 entries. A count above 7 leaves memory unchanged.
                if (!__matched)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R2 + 64u, 3692551191);
                    var __op0_5 = unchecked(ctx.R0);
                    var __op1_5 = 7u;
                    var __res_5 = unchecked(__op0_5 - __op1_5);
                    ctx.N = ((int)__res_5 < 0);
                    ctx.Z = (__res_5 == 0u);
                    ctx.C = (__op0_5 >= __op1_5);
                    ctx.V = (int)(((__op0_5 ^ __op1_5) & (__op0_5 ^ __res_5))) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 5 + CPUTiming.ROMFetch(8, 6, 5, 5, 0);
                        // Each field write recomputes the slot as base + count*8 from a fresh
                        // count read; for example, count 3 gives base+24. The writes are 1 at +3,
                        // R4 at +4, R5 at +5, the halfword from R12 at +0 and the byte from R7 at
                        // +2.
                        ctx.R0 = unchecked(ctx.R0 << 3);
                        ctx.R0 = unchecked(((((uint)ctx.R2) + ((uint)ctx.R0))));
                        ctx.R1 = (1u);
                        Memory.Write8(((uint)ctx.R0 + 3), unchecked((byte)ctx.R1));
                        ctx.R0 = Loads.Word(ctx.R2 + 64u, 403707920);
                        ctx.R0 = unchecked(ctx.R0 << 3);
                        ctx.R0 = unchecked(((((uint)ctx.R2) + ((uint)ctx.R0))));
                        Memory.Write8(((uint)ctx.R0 + 4), unchecked((byte)ctx.R4));
                        ctx.R0 = Loads.Word(ctx.R2 + 64u, 403707920);
                        ctx.R0 = unchecked(ctx.R0 << 3);
                        ctx.R0 = unchecked(((((uint)ctx.R2) + ((uint)ctx.R0))));
                        Memory.Write8(((uint)ctx.R0 + 5), unchecked((byte)ctx.R5));
                        ctx.R0 = Loads.Word(ctx.R2 + 64u, 403707920);
                        ctx.R0 = unchecked(ctx.R0 << 3);
                        ctx.R0 = unchecked(((((uint)ctx.R2) + ((uint)ctx.R0))));
                        ctx.R1 = unchecked((uint)ctx.R12);
                        Memory.Write16(((uint)ctx.R0), (ushort)ctx.R1);
                        ctx.R0 = Loads.Word(ctx.R2 + 64u, 403707920);
                        ctx.R0 = unchecked(ctx.R0 << 3);
                        ctx.R0 = unchecked(((((uint)ctx.R2) + ((uint)ctx.R0))));
                        Memory.Write8(((uint)ctx.R0 + 2), unchecked((byte)ctx.R7));
                        // The count is incremented and stored back last, so the new entry falls
                        // inside the range the next scan covers. The flags set by the add are not
                        // read here.
                        ctx.R0 = Loads.Word(ctx.R2 + 64u, 1678795792);
                        var __op0_6 = unchecked(ctx.R0);
                        var __op1_6 = (1u);
                        var __res_6 = unchecked(__op0_6 + __op1_6);
                        ctx.N = ((int)__res_6 < 0);
                        ctx.Z = (__res_6 == 0);
                        ctx.C = (__res_6 < __op0_6);
                        ctx.V = (int)unchecked((__op0_6 ^ __res_6) & (__op1_6 ^ __res_6)) < 0;
                        ctx.R0 = unchecked((uint)__res_6);
                        Memory.Write32(ctx.R2 + 64u, ctx.R0);
                    }
                }
                // Restores R4–R7 from the frame saved at entry and moves R13 past those four
                // words.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    var __addr = (uint)ctx.R13;
                    ctx.R4 = Memory.Read32(__addr, 1191200512);
                    ctx.R5 = Memory.Read32(__addr + 4, 1191200512);
                    ctx.R6 = Memory.Read32(__addr + 8, 1191200512);
                    ctx.R7 = Memory.Read32(__addr + 12, 1191200512);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 4);
                    ctx.R13 = unchecked((uint)(ctx.R13 + 16));
                };
                // The saved return address is popped into R0, so R0 leaves holding that address
                // rather than any result.
                var __ret = ctx.R13;
                var __ret_addr = __ret;
                ctx.R0 = Memory.Read32(__ret_addr, 0u);
                ctx.R13 = unchecked(__ret + 4);
                var __jr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__jr, (__jr & 1) != 0);
                var __resume_location = __jr & ~1u;
                // When the popped address differs from the entry R14, a plain return is not
                // possible. An address inside the fixed range below raises JumpError; any other
                // address is handed to Recomp.IndirectJump.
                if (__resume_location != __target)
                {
                    if (__resume_location >= 134660914 && __resume_location < 134661054)
                    {
                        throw Recomp.JumpError("sub_806C330", 134661052, __jr);
                    }

                    Recomp.IndirectJump(ctx, __jr);
                }
            }

            /// <summary>
            /// Walks the same table with R6 as index and R4 as entry pointer. For each entry with a
            /// nonzero byte +3, it fills a 24-byte stack buffer from the entry and calls
            /// SpawnWildMon with R0 pointing at the buffer and R1 = 1.
            /// </summary>
            public static void sub_806C3C0(RecompContext ctx)
            {
                var __target = ctx.R14 & ~1u;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 4, 4, 2, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    var __addr = (uint)(ctx.R13 - 20);
                    Memory.Write32(__addr, ctx.R4);
                    Memory.Write32(__addr + 4, ctx.R5);
                    Memory.Write32(__addr + 8, ctx.R6);
                    Memory.Write32(__addr + 12, ctx.R7);
                    Memory.Write32(__addr + 16, unchecked((uint)ctx.R14));
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 5);
                }
                ctx.R13 = unchecked((uint)(ctx.R13 - 20));
                // R8 is pushed as a sixth word by way of R7 after the five-word frame. It is
                // popped back through R3 at the end, before R4–R7 are restored.
                ctx.R7 = unchecked((uint)ctx.R8);
                do
                {
                    var __addr = (uint)ctx.R13;
                    Memory.Write32(__addr - 4 , ctx.R7);
                    ctx.R13 = unchecked(__addr - 4);
                }while(false);
                // Reserves 24 bytes of scratch at the new R13; R5 also points at this buffer while
                // the loop runs.
                ctx.R13 = unchecked((uint)(ctx.R13 - 24));
                ctx.R0 = (33797144u);
                ctx.R0 = Loads.Word(ctx.R0, 407312455);
                ctx.R1 = unchecked(1404u);
                // Same base computation as the method above: R7 holds the table base and the count
                // is read from R7+64.
                ctx.R7 = unchecked(((((uint)ctx.R0) + ((uint)ctx.R1))));
                ctx.R6 = unchecked(0u);
                ctx.R0 = Loads.Word(((uint)ctx.R7 + 64), 3659455006);
                var __op0 = ((uint)ctx.R6);
                var __op1 = ((uint)ctx.R0);
                var __res = unchecked(__op0 - __op1);
                ctx.N = ((int)__res < 0);
                ctx.Z = (__res == 0);
                ctx.C = (__op0 >= __op1);
                ctx.V = (int)(((__op0 ^ __op1) & (__op0 ^ __res))) < 0;
                // A count of zero or less (signed) skips the loop.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // R8 and R2 are both zero and supply the zero fields written into the buffer
                    // on every call.
                    ctx.R5 = unchecked((uint)ctx.R13);
                    ctx.R0 = unchecked(0u);
                    ctx.R8 = unchecked((uint)ctx.R0);
                    ctx.R2 = unchecked(0u);
                    ctx.R4 = unchecked((uint)ctx.R7);
                    do
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R0 = Memory.Read8(ctx.R4 + 3, 3490828305);
                        var __op0_1 = ((uint)ctx.R0);
                        var __op1_1 = 0u;
                        var __res_1 = unchecked(__op0_1 - __op1_1);
                        ctx.Z = (__res_1 == 0);
                        ctx.C = (__op0_1 >= __op1_1);
                        ctx.V = (int)(((__op0_1 ^ __op1_1) & (__op0_1 ^ __res_1))) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // The buffer is built from the current entry. Halfword +0 goes to
                            // buffer +0 and byte +2 goes to buffer +2. Bytes +4 and +5 are widened
                            // to halfwords at buffer +12 and +14. Zeros go to halfword +8, word
                            // +4, byte +16 and word +20.
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 2, 4, 9, 1);
                            ctx.R0 = Loads.Halfword(ctx.R4 + 0u, 2167046442);
                            Memory.Write16(ctx.R5, (ushort)ctx.R0);
                            Memory.Write16(ctx.R5 + 8u, (ushort)ctx.R2);
                            ctx.R0 = Memory.Read8(ctx.R4 + 4u, 2036365664);
                            Memory.Write16(ctx.R5 + 12u, (ushort)ctx.R0);
                            ctx.R0 = Memory.Read8(ctx.R4 + 5, 2023782560);
                            Memory.Write16(ctx.R5 + 14u, (ushort)ctx.R0);
                            ctx.R0 = Memory.Read8(ctx.R4 + 2, 2449576449);
                            Memory.Write8(ctx.R5 + 2, unchecked((byte)ctx.R0));
                            Memory.Write32(ctx.R13 + 4u, unchecked((uint)ctx.R2));
                            ctx.R1 = unchecked((uint)ctx.R8);
                            Memory.Write8(ctx.R5 + 16, unchecked((byte)ctx.R1));
                            ctx.R0 = unchecked((uint)ctx.R13);
                            ctx.R1 = unchecked(1u);
                            ctx.N = ((int)ctx.R1 < 0);
                            ctx.Z = (ctx.R1 == 0u);
                            // R2 is parked at buffer +20 and reloaded after the call, so its value
                            // does not depend on what SpawnWildMon leaves in the register.
                            Memory.Write32(ctx.R13 + 20u, unchecked((uint)ctx.R2));
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // R14 holds the link value for the direct call, and the value passed
                            // to TryResumeAt is that link value with its low bit cleared. If an
                            // unwind is in progress and resuming fails, the method returns at once
                            // and skips its own stack restore.
                            ctx.R14 = 134661131;
                            Funcs.SpawnWildMon(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134661130))
                            {
                                return;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
                            ctx.R2 = Loads.Word(ctx.R13 + 20u, 906049025);
                        }
                        // Moves to the next 8-byte entry. The count is read from memory on every
                        // pass, so a count changed while the loop runs is honoured. The loop stops
                        // when index >= count as signed.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R4 = unchecked((uint)((uint)ctx.R4 + 8));
                        ctx.R6 = unchecked((uint)((uint)ctx.R6 + 1));
                        ctx.R0 = Loads.Word(ctx.R7 + 64u, 3689274341);
                        var __op0_2 = unchecked((uint)ctx.R6);
                        var __op1_2 = unchecked((uint)ctx.R0);
                        var __res_2 = unchecked(__op0_2 - __op1_2);
                        ctx.N = ((int)__res_2 < 0);
                        ctx.Z = (__res_2 == 0);
                        ctx.C = (__op0_2 >= __op1_2);
                        ctx.V = (int)(((__op0_2 ^ __op1_2) & (__op0_2 ^ __res_2))) < 0;
                        if (ctx.N == ctx.V) 
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } while (true);
                }
                // Drops the 24-byte buffer before popping the saved R8 and then R4–R7.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                ctx.R13 = unchecked((uint)(ctx.R13 + 24));
                do
                {
                    var __addr = (uint)ctx.R13;
                    ctx.R3 = Memory.Read32(__addr, 3169893616);
                    ctx.R13 = unchecked(__addr + 4);
                }while(false);
                ctx.R8 = unchecked(ctx.R3);
                {
                    var __addr = (uint)ctx.R13;
                    ctx.R4 = Memory.Read32(__addr, 1191200512);
                    ctx.R5 = Memory.Read32(__addr + 4, 1191200512);
                    ctx.R6 = Memory.Read32(__addr + 8, 1191200512);
                    ctx.R7 = Memory.Read32(__addr + 12, 1191200512);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 4);
                    ctx.R13 = unchecked((uint)(ctx.R13 + 16));
                };
                // The return address is popped into R0, overwriting it.
                var __ret = ctx.R13;
                var __ret_addr = __ret;
                ctx.R0 = Memory.Read32(__ret_addr, 0u);
                ctx.R13 = unchecked(__ret + 4);
                var __jr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__jr, (__jr & 1) != 0);
                var __resume_location = __jr & ~1u;
                // Same exit rule as above: a mismatch inside the fixed range throws, and any other
                // mismatch becomes an indirect jump.
                if (__resume_location != __target)
                {
                    if (__resume_location >= 134661058 && __resume_location < 134661164)
                    {
                        throw Recomp.JumpError("sub_806C3C0", 134661152, __jr);
                    }

                    Recomp.IndirectJump(ctx, __jr);
                }
            }

            /// <summary>
            /// Writes zero to the count word at base+64, which empties the table for both methods
            /// above; the 8-byte entries themselves are left untouched. There is no stack frame,
            /// and it returns straight through R14.
            /// </summary>
            public static void sub_806C42C(RecompContext ctx)
            {
                var __target = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 2, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = (33797144u);
                ctx.R0 = Loads.Word(ctx.R0, 406853696);
                ctx.R1 = unchecked(1404u);
                var __op0 = unchecked(ctx.R0);
                var __op1 = unchecked(ctx.R1);
                var __res = unchecked(__op0 + __op1);
                // The add and the zero load both set flags, and nothing in this method reads them.
                ctx.C = (__res < __op0);
                ctx.V = (int)unchecked((__op0 ^ __res) & (__op1 ^ __res)) < 0;
                ctx.R0 = unchecked((uint)__res);
                ctx.R1 = unchecked(0u);
                ctx.N = ((int)ctx.R1 < 0);
                ctx.Z = (ctx.R1 == 0u);
                Memory.Write32(ctx.R0 + 64u, ctx.R1);
                var __ret = ctx.R14;
                var __jr = __ret;
                Scheduler.Cycles += CPUTiming.JumpCycles(__jr, (__jr & 1) != 0);
                var __resume_location = __jr & ~1u;
                if (__resume_location != __target)
                {
                    if (__resume_location >= 134661166 && __resume_location < 134661188)
                    {
                        throw Recomp.JumpError("sub_806C42C", 134661176, __jr);
                    }

                    Recomp.IndirectJump(ctx, __jr);
                }
            }

            /// <summary>
            /// R0 is a value whose low halfword is sign-extended, and R1 is an inclusive upper
            /// bound. The result in R0 is the GetBaseHP result plus, for each R4 from 2 to R1, the
            /// halfword at offset 4 of the buffer that GetLvlUpEntry fills. The sum is a plain
            /// 32-bit add that wraps on overflow.
            /// </summary>
            public static void CalcSpeciesHPAtLevel(RecompContext ctx)
            {
                var __target = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    var __addr = (uint)(ctx.R13 - 20);
                    Memory.Write32(__addr, ctx.R4);
                    Memory.Write32(__addr + 4, ctx.R5);
                    Memory.Write32(__addr + 8, ctx.R6);
                    Memory.Write32(__addr + 12, ctx.R7);
                    Memory.Write32(__addr + 16, unchecked((uint)ctx.R14));
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 5);
                }
                ctx.R13 = unchecked((uint)(ctx.R13 - 20));
                ctx.R7 = unchecked((uint)ctx.R8);
                do
                {
                    var __addr = (uint)ctx.R13;
                    Memory.Write32(__addr - 4 , ctx.R7);
                    ctx.R13 = unchecked(__addr - 4);
                }while(false);
                // Reserves 12 bytes of scratch for GetLvlUpEntry to fill; R8 keeps a pointer to it
                // through the loop.
                ctx.R13 = unchecked((uint)(ctx.R13 - 12));
                ctx.R7 = unchecked((uint)ctx.R1);
                // The shift pair sign-extends the low halfword, so 0x00018001 becomes 0xFFFF8001.
                // R6 keeps that value for every later call.
                ctx.R0 = unchecked((uint)(ctx.R0 << 0x10));
                ctx.R0 = unchecked((uint)((int)ctx.R0 >> 16));
                ctx.R6 = unchecked((uint)ctx.R0);
                var __op0 = unchecked(ctx.R6);
                var __op1 = unchecked(0u);
                var __res = unchecked(__op0 + __op1);
                ctx.N = ((int)__res < 0);
                ctx.Z = (__res == 0);
                ctx.C = (__res < __op0);
                ctx.V = (int)unchecked((__op0 ^ __res) & (__op1 ^ __res)) < 0;
                ctx.R0 = unchecked((uint)__res);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // GetBaseHP receives the sign-extended value in R0, and its R0 result becomes the
                // running sum in R5.
                ctx.R14 = 134661209;
                Funcs.GetBaseHP(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134661208))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R5 = unchecked(ctx.R0);
                // R4 starts at 2. The loop runs only if 2 <= R1 as signed, so an R1 of 0 or 1
                // returns the GetBaseHP result alone.
                ctx.R4 = unchecked(2u);
                var __op0_1 = unchecked(ctx.R4);
                var __op1_1 = ctx.R7;
                var __res_1 = unchecked(__op0_1 - __op1_1);
                ctx.N = ((int)__res_1 < 0);
                ctx.Z = (__res_1 == 0);
                ctx.V = (int)(((__op0_1 ^ __op1_1) & (__op0_1 ^ __res_1))) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R8 = unchecked((uint)ctx.R13);
                    do
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        // Each call gets R0 = buffer, R1 = the sign-extended value and R2 = the
                        // current R4.
                        ctx.R0 = unchecked((uint)ctx.R13);
                        ctx.R1 = unchecked((uint)ctx.R6);
                        var __op0_2 = ((uint)ctx.R4);
                        var __op1_2 = 0u;
                        var __res_2 = unchecked(__op0_2 + __op1_2);
                        ctx.N = ((int)__res_2 < 0);
                        ctx.Z = (__res_2 == 0);
                        ctx.C = (__res_2 < __op0_2);
                        ctx.V = (int)unchecked((__op0_2 ^ __res_2) & (__op1_2 ^ __res_2)) < 0;
                        ctx.R2 = unchecked((uint)__res_2);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134661229;
                        Funcs.GetLvlUpEntry(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134661228))
                        {
                            return;
                        }

                        // Adds the halfword at buffer +4 to the sum, then stops once R4 > R1 as
                        // signed. For R1 = 4 this makes three calls, for 2, 3 and 4, on top of
                        // GetBaseHP.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        ctx.R1 = unchecked((uint)ctx.R8);
                        ctx.R0 = unchecked((uint)(Loads.Halfword(ctx.R1 + 4u, 872494081)));
                        ctx.R5 = unchecked((uint)((uint)ctx.R5 + ctx.R0));
                        ctx.R4 = unchecked((uint)((uint)ctx.R4 + 1));
                        var __op0_3 = unchecked(ctx.R4);
                        var __op1_3 = unchecked(ctx.R7);
                        var __res_3 = unchecked(__op0_3 - __op1_3);
                        ctx.N = ((int)__res_3 < 0);
                        ctx.Z = (__res_3 == 0);
                        ctx.V = (int)(((__op0_3 ^ __op1_3) & (__op0_3 ^ __res_3))) < 0;
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } while (true);
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                do
                {
                    // Moves the sum into R0 as the return value.
                    var __op0_4 = unchecked(ctx.R5);
                    var __op1_4 = 0u;
                    var __res_4 = unchecked(__op0_4 + __op1_4);
                    ctx.N = ((int)__res_4 < 0);
                    ctx.Z = (__res_4 == 0);
                    ctx.C = (__res_4 < __op0_4);
                    ctx.V = (int)unchecked((__op0_4 ^ __res_4) & (__op1_4 ^ __res_4)) < 0;
                    ctx.R0 = unchecked((uint)__res_4);
                }while(false);
                // Frees the 12-byte buffer, then restores R8 through R3.
                ctx.R13 = unchecked((uint)(ctx.R13 + 12));
                do
                {
                    var __addr = (uint)ctx.R13;
                    ctx.R3 = Memory.Read32(__addr, 3169893616);
                    ctx.R13 = unchecked(__addr + 4);
                }while(false);
                ctx.R8 = unchecked(ctx.R3);
                {
                    var __addr = (uint)ctx.R13;
                    ctx.R4 = Memory.Read32(__addr, 1191724808);
                    ctx.R5 = Memory.Read32(__addr + 4, 1191724808);
                    ctx.R6 = Memory.Read32(__addr + 8, 1191724808);
                    ctx.R7 = Memory.Read32(__addr + 12, 1191724808);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 4);
                    ctx.R13 = unchecked((uint)(ctx.R13 + 16));
                };
                // The return address is popped into R1 rather than R0, so the sum in R0 reaches
                // the caller intact.
                var __ret = ctx.R13;
                var __ret_addr = __ret;
                ctx.R1 = Memory.Read32(__ret_addr, 0u);
                ctx.R13 = unchecked(__ret + 4);
                var __jr = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(__jr, (__jr & 1) != 0);
                var __resume_location = __jr & ~1u;
                // A mismatch inside the fixed range throws JumpError; any other mismatch goes
                // through Recomp.IndirectJump.
                if (__resume_location != __target)
                {
                    if (__resume_location >= 134661190 && __resume_location < 134661254)
                    {
                        throw Recomp.JumpError("CalcSpeciesHPAtLevel", 134661252, __jr);
                    }

                    Recomp.IndirectJump(ctx, __jr);
                }
            }
        }
    }
}
