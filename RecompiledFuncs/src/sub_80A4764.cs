/*
 * Runs a guest ARM routine against the RecompContext registers, with R0 pointing to a state block
 * whose fields are read at fixed byte offsets. The routine returns at once when the signed
 * halfword at offset 1092 is -1. Otherwise it ticks one of two countdown tables and then two
 * 40-byte records at offset 992. The first table is 16-byte entries from the block start, used
 * when the halfword at 1126 is non-zero; the second is 32 entries of 24 bytes at offset 224, used
 * when the word at 1088 is non-zero. It then walks 80-byte records from offset 1160, calling the
 * camera, tilemap and BG2/BG3 offset routines, and finally sets the byte at 1322 to 1. Cycles are
 * charged to Scheduler throughout, with HandleEvents given a chance at entry and at each loop
 * head, and R4-R10 are saved on the guest stack and restored before the return jump.
 */
namespace RecompiledFuncs;

using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using LibRecomp;
using AGBModern;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes the state block address in R0 and the return address in R14. On return, R0 and R3
        /// hold values left by the epilogue rather than a result.
        /// </summary>
        public static void sub_80A4764(RecompContext ctx)
        {
            // Bit 0 of the return address is the Thumb state bit. Clearing it lets the final pop
            // compare the popped target against this value and skip the indirect jump on a normal
            // return.
            uint lr = ctx.R14 & ~1u;
            // Charges the prologue's fetches. The event check right after lets due scheduler
            // events run before any guest memory is touched.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 3, 4, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            {
                // Pushes R4-R7 and the link register as one 20-byte block below R13, lowest
                // register at the lowest address, matching the pop order at the end.
                var __burstp = ctx.R13 - 20u;
                Write32(__burstp, ctx.R4); Write32(__burstp + 4u, ctx.R5); Write32(__burstp + 8u, ctx.R6); Write32(__burstp + 12u, ctx.R7); Write32(__burstp + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__burstp, 5);
                ctx.R13 = __burstp;
            }
            // High registers cannot be pushed directly, so R8-R10 are copied into R5-R7 and pushed
            // as a second 12-byte block. The epilogue pops them into R3-R5 and copies them back.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            {
                var __burstp = ctx.R13 - 12u;
                Write32(__burstp, ctx.R5); Write32(__burstp + 4u, ctx.R6); Write32(__burstp + 8u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__burstp, 3);
                ctx.R13 = __burstp;
            }
            // Reserves 8 bytes of locals. [R13] is the stack argument slot for sub_8003810, and
            // R13+4..7 is a 4-byte scratch used to assemble that argument.
            ctx.R13 = ctx.R13 - 8u;
            // R9 keeps the state block base for the whole routine; every field below is R9 plus a
            // fixed byte offset.
            ctx.R9 = ctx.R0;
            ctx.R0 = 1092u;
            ctx.R0 = ctx.R0 + ctx.R9;
            ctx.R2 = 0u;
            ctx.R1 = SignedHalfword(ctx.R0 + ctx.R2, 1111507520u);
            ctx.R0 = 1u;
            // 0 - 1 wraps to 0xFFFFFFFF. The compare below therefore matches when the halfword at
            // offset 1092 is 0xFFFF, which sign-extends to -1.
            ctx.R0 = 0u - ctx.R0;
            {
                uint v1 = ctx.R1, v2 = ctx.R0, r = v1 - v2;
                ctx.N = (int)r < 0;
                ctx.Z = r == 0;
                ctx.C = v1 >= v2;
                ctx.V = (((int)((v1 ^ v2) & (v1 ^ r))) < 0);
            }
            // Equal to -1: nothing is updated and control goes straight to the epilogue.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L6;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            ctx.R0 = 1126u;
            ctx.R0 = ctx.R0 + ctx.R9;
            ctx.R6 = 0u;
            // A non-zero signed halfword at offset 1126 selects the 16-byte entry table below.
            // Zero falls through to the 24-byte table at offset 224.
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R6, 3496595561u);
            {
                uint v = ctx.R0;
                ctx.Z = v == 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(9, 3, 5, 1, 5);
                // R4 walks 16-byte entries from the block start, R5 walks 4-byte records from the
                // pointer stored at offset 1132, R6 is a 16-bit value passed to sub_8003810, and
                // R7 counts entries.
                ctx.R4 = ctx.R9;
                ctx.R0 = 1132u;
                ctx.R0 = ctx.R0 + ctx.R9;
                ctx.R5 = Word(ctx.R0, 1145586760u);
                ctx.R0 = 1324u;
                ctx.R0 = ctx.R0 + ctx.R9;
                ctx.R1 = 0u;
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 201722886u);
                // Shifting left 20 then right 16 multiplies by 16 and keeps 16 bits. A halfword of
                // 0x0123 gives 0x12300000 then 0x1230, and -1 gives 0xFFF0.
                ctx.R0 = ctx.R0 << 20;
                ctx.R6 = ctx.R0 >> 16;
                ctx.R7 = 0u;
                ctx.R0 = 1124u;
                ctx.R0 = ctx.R0 + ctx.R9;
                ctx.R2 = 0u;
                // The entry count is the signed halfword at offset 1124. It is reread at the end
                // of every pass, so a change made by a callee takes effect on the next test.
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R2, 3662469708u);
                {
                    uint v1 = ctx.R7, v2 = ctx.R0, r = v1 - v2;
                    ctx.N = (int)r < 0;
                    ctx.V = (((int)((v1 ^ v2) & (v1 ^ r))) < 0);
                }
                // N equal to V after 0 - count means 0 >= count as signed values, so a zero or
                // negative count skips the loop.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Scheduler events are checked at the top of every pass, so due events run
                    // between entries.
                    while (true)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                        // An entry whose word at +4 is zero is skipped. Only the advance of R4,
                        // R5, R6 and R7 at the loop end happens for it.
                        ctx.R1 = Word(ctx.R4 + 4u, 3493646396u);
                        {
                            uint v = ctx.R1;
                            ctx.Z = v == 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // Decrements the 16-bit countdown at entry+2. The shift by 16 makes
                            // the test below treat it as signed, so 5 becoming 4 keeps counting,
                            // while 1 becoming 0, or 0 wrapping to 0xFFFF, expires it.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                            ctx.R0 = Halfword(ctx.R4 + 2u, 2153807968u);
                            ctx.R0 = ctx.R0 - 1u;
                            Write16(ctx.R4 + 2u, (ushort)ctx.R0);
                            ctx.R0 = ctx.R0 << 16;
                            {
                                uint v1 = ctx.R0, v2 = 0u, r = v1 - v2;
                                ctx.N = (int)r < 0;
                                ctx.Z = r == 0;
                                ctx.V = (((int)((v1 ^ v2) & (v1 ^ r))) < 0);
                            }
                            // Not Z and N equal to V means signed greater than zero: the countdown
                            // is still running.
                            if (!ctx.Z && ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                // When the inner countdown expires, the outer countdown at entry+0
                                // is decremented and tested the same way.
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                                ctx.R0 = Halfword(ctx.R4 + 0u, 2149613600u);
                                ctx.R0 = ctx.R0 - 1u;
                                Write16(ctx.R4 + 0u, (ushort)ctx.R0);
                                ctx.R0 = ctx.R0 << 16;
                                {
                                    uint v1 = ctx.R0, v2 = 0u, r = v1 - v2;
                                    ctx.N = (int)r < 0;
                                    ctx.Z = r == 0;
                                    ctx.V = (((int)((v1 ^ v2) & (v1 ^ r))) < 0);
                                }
                                if (!ctx.Z && ctx.N == ctx.V)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    // Both countdowns ran out. The byte at offset 1137 decides
                                    // whether the entry restarts or is cleared.
                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                                    ctx.R0 = 1137u;
                                    ctx.R0 = ctx.R0 + ctx.R9;
                                    ctx.R0 = Read8(ctx.R0, 3490893842u);
                                    {
                                        uint v = ctx.R0;
                                        ctx.Z = v == 0;
                                    }
                                    if (!ctx.Z)
                                    {
                                        // Restart: entry+2 and entry+0 reload from the first and
                                        // second halfwords of the R5 record. Entry+8 gets the word
                                        // from entry+4, still held in R1.
                                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 4, 1);
                                        ctx.R0 = Halfword(ctx.R5, 2288552040u);
                                        Write16(ctx.R4 + 2u, (ushort)ctx.R0);
                                        ctx.R0 = Halfword(ctx.R5 + 2u, 1621188769u);
                                        Write16(ctx.R4 + 0u, (ushort)ctx.R0);
                                        Write32(ctx.R4 + 8u, ctx.R1);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto L0;
                                    }
                                    // The byte was zero, so R0 is 0 here and the three stores
                                    // clear both countdowns and the word at entry+8.
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 2, 0);
                                    Write16(ctx.R4 + 0u, (ushort)ctx.R0);
                                    Write16(ctx.R4 + 2u, (ushort)ctx.R0);
                                    Write32(ctx.R4 + 8u, ctx.R0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L0;
                                }
                                // The outer countdown is still running, so only entry+2 reloads
                                // from the R5 record's first halfword before joining the common
                                // tail.
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                                ctx.R0 = Halfword(ctx.R5, 1755343008u);
                                Write16(ctx.R4 + 2u, (ushort)ctx.R0);
                                L0:
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                // A non-zero word at entry+8 triggers the two calls and is then
                                // advanced by 60. Zero skips both calls.
                                ctx.R0 = Word(ctx.R4 + 8u, 3490697231u);
                                {
                                    uint v = ctx.R0;
                                    ctx.Z = v == 0;
                                }
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    // Calls sub_8003810 with R0 = R6, R1 = 0 and a zero word in
                                    // the stack argument slot [R13].
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                                    ctx.R0 = 0u;
                                    Write32(ctx.R13, ctx.R0);
                                    {
                                        uint v1 = ctx.R6, v2 = 0u;
                                        uint r = v1 + v2;
                                        ctx.C = r < v1;
                                        ctx.V = ((((int)((v1 ^ r) & (v2 ^ r)))) < 0);
                                        ctx.R0 = r;
                                    }
                                    {
                                        uint v = 0u;
                                        ctx.N = (int)v < 0;
                                        ctx.Z = v == 0;
                                        ctx.R1 = v;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    // R14 gets the return address with bit 0 set. After the call,
                                    // if an unwind is in progress and cannot resume at that
                                    // address (bit 0 clear), the method returns at once, skipping
                                    // the epilogue; every call below follows the same pattern.
                                    ctx.R14 = 0x80a481fu;
                                    Funcs.sub_8003810(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a481eu)) return;
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                                    {
                                        uint v1 = ctx.R6, v2 = 1u;
                                        uint r = v1 + v2;
                                        ctx.V = ((((int)((v1 ^ r) & (v2 ^ r)))) < 0);
                                        ctx.R0 = r;
                                    }
                                    // R6 + 1 truncated to 16 bits, so 0xFFFF gives 0.
                                    ctx.R0 = ctx.R0 << 16;
                                    {
                                        uint v = ctx.R0 >> 16;
                                        ctx.C = (ctx.R0 & 0x8000u) != 0;
                                        ctx.R0 = v;
                                    }
                                    // Calls sub_809971C with R0 = (R6 + 1) & 0xFFFF, R1 = the word
                                    // at entry+8 and R2 = 15.
                                    ctx.R1 = Word(ctx.R4 + 8u, 4160026612u);
                                    {
                                        uint v = 15u;
                                        ctx.N = (int)v < 0;
                                        ctx.Z = v == 0;
                                        ctx.R2 = v;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x80a482du;
                                    Funcs.sub_809971C(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a482cu)) return;
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                                    ctx.R0 = Word(ctx.R4 + 8u, 1621123232u);
                                    // Each inner expiry moves this word on by 60, until a full
                                    // restart sets it back to the word at entry+4.
                                    ctx.R0 = ctx.R0 + 60u;
                                    Write32(ctx.R4 + 8u, ctx.R0);
                                }
                            }
                        }
                        // Loop tail: next 16-byte entry, next 4-byte record, and R6 steps by 16
                        // modulo 0x10000. The loop continues while R7 is below the reloaded count,
                        // signed.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(10, 1, 2, 0, 2);
                        ctx.R7 = ctx.R7 + 1u;
                        ctx.R4 = ctx.R4 + 16u;
                        ctx.R5 = ctx.R5 + 4u;
                        ctx.R0 = ctx.R6;
                        ctx.R0 = ctx.R0 + 16u;
                        ctx.R0 = ctx.R0 << 16;
                        ctx.R6 = ctx.R0 >> 16;
                        ctx.R0 = 1124u;
                        ctx.R0 = ctx.R0 + ctx.R9;
                        ctx.R1 = 0u;
                        ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 3685931954u);
                        {
                            uint v1 = ctx.R7, v2 = ctx.R0, r = v1 - v2;
                            ctx.N = (int)r < 0;
                            ctx.V = (((int)((v1 ^ v2) & (v1 ^ r))) < 0);
                        }
                        if (ctx.N == ctx.V) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
                // 142 << 3 is 1136. The byte at offset 1136 is copied into offset 1137, the flag
                // tested above, after all entries are processed.
                ctx.R0 = 142u;
                ctx.R0 = ctx.R0 << 3;
                ctx.R0 = ctx.R0 + ctx.R9;
                ctx.R1 = Read8(ctx.R0, 1145586760u);
                ctx.R0 = 1137u;
                ctx.R0 = ctx.R0 + ctx.R9;
                Write8(ctx.R0, (byte)ctx.R1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            // 136 << 3 is 1088. A zero word there skips the 24-byte table and goes straight to the
            // records at offset 992.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = 136u;
            ctx.R0 = ctx.R0 << 3;
            ctx.R0 = ctx.R0 + ctx.R9;
            ctx.R0 = Word(ctx.R0, 3493515322u);
            {
                uint v = ctx.R0;
                ctx.Z = v == 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R4 starts at offset 224 and steps by 24, and R6 runs from 160 to 191 as the R0
                // value for sub_8003810. R5 counts 31 down to 0, so the loop makes 32 passes.
                ctx.R4 = ctx.R9;
                ctx.R4 = ctx.R4 + 224u;
                ctx.R6 = 160u;
                ctx.R5 = 31u;
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                    {
                        uint v1 = ctx.R4, v2 = 0u;
                        uint r = v1 + v2;
                        ctx.C = r < v1;
                        ctx.V = ((((int)((v1 ^ r) & (v2 ^ r)))) < 0);
                        ctx.R0 = r;
                    }
                    {
                        uint v = 1u;
                        ctx.N = (int)v < 0;
                        ctx.Z = v == 0;
                        ctx.R1 = v;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80a4881u;
                    // sub_8004D14 is called with R0 = the entry address and R1 = 1. Only the low
                    // byte of its result is tested, through the shift by 24.
                    Funcs.sub_8004D14(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a4880u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint v = ctx.R0;
                        ctx.Z = v == 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        {
                            uint v1 = ctx.R4, v2 = 0u;
                            uint r = v1 + v2;
                            ctx.C = r < v1;
                            ctx.V = ((((int)((v1 ^ r) & (v2 ^ r)))) < 0);
                            ctx.R0 = r;
                        }
                        {
                            uint v = 1u;
                            ctx.N = (int)v < 0;
                            ctx.Z = v == 0;
                            ctx.R1 = v;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80a488fu;
                        // sub_8004D40 gets the same arguments; here the entry is processed only
                        // when the low byte of its result is zero.
                        Funcs.sub_8004D40(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a488eu)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        {
                            uint v = ctx.R0;
                            ctx.Z = v == 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // Decrements the countdown at entry+6 and tests the new value as
                            // signed 16-bit. Only on reaching 0 or below is it reloaded from
                            // entry+4 and the entry stepped.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                            ctx.R0 = Halfword(ctx.R4 + 6u, 2162196704u);
                            ctx.R0 = ctx.R0 - 1u;
                            Write16(ctx.R4 + 6u, (ushort)ctx.R0);
                            ctx.R0 = ctx.R0 << 16;
                            {
                                uint v1 = ctx.R0, v2 = 0u, r = v1 - v2;
                                ctx.N = (int)r < 0;
                                ctx.Z = r == 0;
                                ctx.V = (((int)((v1 ^ v2) & (v1 ^ r))) < 0);
                            }
                            if (!ctx.Z && ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 1, 3, 1);
                                ctx.R0 = Halfword(ctx.R4 + 4u, 1759602913u);
                                Write16(ctx.R4 + 6u, (ushort)ctx.R0);
                                // The word at entry+12 is a read cursor and entry+16 its end. Once
                                // the cursor has reached or passed the end (unsigned), it is reset
                                // to the start stored at entry+8.
                                ctx.R1 = Word(ctx.R4 + 12u, 1115767425u);
                                ctx.R0 = Word(ctx.R4 + 16u, 3540112129u);
                                {
                                    uint v1 = ctx.R1, v2 = ctx.R0;
                                    ctx.C = v1 >= v2;
                                }
                                if (!ctx.C)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                                    ctx.R0 = Word(ctx.R4 + 8u, 1759602913u);
                                    Write32(ctx.R4 + 12u, ctx.R0);
                                }
                                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(3, 4, 5, 9, 1);
                                // Reads the word at the cursor into entry+20 and moves the cursor
                                // on by 4. For example, a cursor equal to the end wraps to start
                                // S, the word at S is fetched, and the cursor becomes S + 4.
                                ctx.R1 = Word(ctx.R4 + 12u, 1633706336u);
                                ctx.R0 = ctx.R1;
                                ctx.R0 = Read32(ctx.R0, 1625383137u);
                                ctx.R1 = ctx.R1 + 4u;
                                Write32(ctx.R4 + 20u, ctx.R0);
                                Write32(ctx.R4 + 12u, ctx.R1);
                                // The four bytes at entry+20..23 are copied one at a time into the
                                // scratch at R13+4, then read back as a word into the stack
                                // argument slot [R13].
                                ctx.R1 = Read8(ctx.R4 + 20u, 1879142401u);
                                ctx.R0 = ctx.R13 + 4u;
                                Write8(ctx.R0, (byte)ctx.R1);
                                ctx.R1 = Read8(ctx.R4 + 21u, 1879142401u);
                                ctx.R0 = ctx.R0 + 1u;
                                Write8(ctx.R0, (byte)ctx.R1);
                                ctx.R1 = Read8(ctx.R4 + 22u, 1879142401u);
                                ctx.R0 = ctx.R0 + 1u;
                                Write8(ctx.R0, (byte)ctx.R1);
                                ctx.R1 = Read8(ctx.R4 + 23u, 1879142401u);
                                {
                                    uint v1 = ctx.R0, v2 = 1u;
                                    uint r = v1 + v2;
                                    ctx.V = ((((int)((v1 ^ r) & (v2 ^ r)))) < 0);
                                    ctx.R0 = r;
                                }
                                Write8(ctx.R0, (byte)ctx.R1);
                                ctx.R1 = Word(ctx.R13 + 4u, 70255664u);
                                Write32(ctx.R13, ctx.R1);
                                // R0 = R6 & 0xFFFF, the entry's number from 160 to 191. R1 still
                                // holds the word just assembled.
                                ctx.R0 = ctx.R6 << 16;
                                {
                                    uint v = ctx.R0 >> 16;
                                    ctx.N = (int)v < 0;
                                    ctx.Z = v == 0;
                                    ctx.C = (ctx.R0 & 0x8000u) != 0;
                                    ctx.R0 = v;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x80a48ddu;
                                Funcs.sub_8003810(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a48dcu)) return;
                            }
                        }
                    }
                    // Loop tail: next 24-byte entry. The loop ends once R5 drops below zero,
                    // signed.
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 - 1u;
                    ctx.R4 = ctx.R4 + 24u;
                    ctx.R6 = ctx.R6 + 1u;
                    {
                        uint v1 = ctx.R5, v2 = 0u, r = v1 - v2;
                        ctx.N = (int)r < 0;
                        ctx.V = (((int)((v1 ^ v2) & (v1 ^ r))) < 0);
                    }
                    if (ctx.N != ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            L1:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Ticks two 40-byte records at offsets 992 and 1032 (248 << 2 = 992). R5 is the offset
            // within the pair and R4 counts 1 down to 0.
            ctx.R5 = 0u;
            ctx.R4 = 1u;
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                ctx.R2 = 248u;
                ctx.R2 = ctx.R2 << 2;
                ctx.R0 = ctx.R5 + ctx.R2;
                ctx.R6 = ctx.R9;
                ctx.R2 = ctx.R6 + ctx.R0;
                // A zero first byte marks the record inactive.
                ctx.R0 = Read8(ctx.R2, 3492007971u);
                {
                    uint v = ctx.R0;
                    ctx.Z = v == 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                    // The test uses the value before the decrement. An old value of 1 stores 0 and
                    // keeps waiting, while an old value of 0 stores 0xFFFF and steps the record on
                    // this pass.
                    ctx.R1 = Halfword(ctx.R2 + 4u, 2156953744u);
                    ctx.R0 = ctx.R1 - 1u;
                    Write16(ctx.R2 + 4u, (ushort)ctx.R0);
                    ctx.R1 = ctx.R1 << 16;
                    {
                        uint v1 = ctx.R1, v2 = 0u, r = v1 - v2;
                        ctx.N = (int)r < 0;
                        ctx.Z = r == 0;
                        ctx.V = (((int)((v1 ^ v2) & (v1 ^ r))) < 0);
                    }
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // Stepping: the pointer at +20 advances by one word, +28 advances by the
                        // word at +36, and the step index at +2 is incremented.
                        Scheduler.Cycles += 6 + CPUTiming.ROMFetch(5, 3, 6, 3, 3);
                        ctx.R0 = Word(ctx.R2 + 20u, 1632657744u);
                        ctx.R0 = ctx.R0 + 4u;
                        Write32(ctx.R2 + 20u, ctx.R0);
                        ctx.R1 = Word(ctx.R2 + 36u, 4784201u);
                        // Shifting right then left by 1 clears bit 0, so 7 becomes 6.
                        ctx.R1 = ctx.R1 >> 1;
                        ctx.R1 = ctx.R1 << 1;
                        ctx.R0 = Word(ctx.R2 + 28u, 1641046480u);
                        ctx.R0 = ctx.R0 + ctx.R1;
                        Write32(ctx.R2 + 28u, ctx.R0);
                        ctx.R0 = Halfword(ctx.R2 + 2u, 587211520u);
                        ctx.R0 = ctx.R0 + 1u;
                        ctx.R3 = 0u;
                        Write16(ctx.R2 + 2u, (ushort)ctx.R0);
                        ctx.R1 = Word(ctx.R2 + 12u, 335549440u);
                        ctx.R0 = ctx.R0 << 16;
                        // Sign-extends the incremented index from 16 bits, so 0x8000 compares as
                        // -32768.
                        ctx.R0 = (uint)((int)ctx.R0 >> 16);
                        ctx.R6 = 2u;
                        // The limit is the signed halfword at offset 2 of the structure whose
                        // address is the word at +12. When the index reaches it, +20 and +28
                        // rewind to the words at +16 and +24 and the index returns to 0 (R3).
                        ctx.R1 = SignedHalfword(ctx.R1 + ctx.R6, 3674528516u);
                        {
                            uint v1 = ctx.R0, v2 = ctx.R1, r = v1 - v2;
                            ctx.N = (int)r < 0;
                            ctx.V = (((int)((v1 ^ v2) & (v1 ^ r))) < 0);
                        }
                        if (ctx.N != ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 0, 4, 1);
                            ctx.R0 = Word(ctx.R2 + 16u, 1771071888u);
                            Write32(ctx.R2 + 20u, ctx.R0);
                            ctx.R0 = Word(ctx.R2 + 24u, 2152955987u);
                            Write32(ctx.R2 + 28u, ctx.R0);
                            Write16(ctx.R2 + 2u, (ushort)ctx.R3);
                        }
                        // Sets the byte at +1 to 1, then reloads the countdown at +4 with the low
                        // 16 bits of the word the +20 pointer now addresses.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 0, 3, 0);
                        ctx.R0 = 1u;
                        Write8(ctx.R2 + 1u, (byte)ctx.R0);
                        ctx.R0 = Word(ctx.R2 + 20u, 2156953744u);
                        ctx.R0 = Word(ctx.R0, 891827496u);
                        Write16(ctx.R2 + 4u, (ushort)ctx.R0);
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 40u;
                ctx.R4 = ctx.R4 - 1u;
                {
                    uint v1 = ctx.R4, v2 = 0u, r = v1 - v2;
                    ctx.N = (int)r < 0;
                    ctx.V = (((int)((v1 ^ v2) & (v1 ^ r))) < 0);
                }
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(9, 0, 0, 0, 0);
            // 145 << 3 = 1160 and 143 << 3 = 1144. R4 walks 80-byte records from offset 1160, R7
            // walks 8-byte entries from 1144, and R8 counts records against the word at offset
            // 1140.
            ctx.R4 = 145u;
            ctx.R4 = ctx.R4 << 3;
            ctx.R4 = ctx.R4 + ctx.R9;
            ctx.R7 = 143u;
            ctx.R7 = ctx.R7 << 3;
            ctx.R7 = ctx.R7 + ctx.R9;
            ctx.R0 = 0u;
            ctx.R8 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Jumps to the test first, so a count of zero or less makes no calls.
            goto L5;
            L2:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Scheduler events are checked once per record.
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // UpdateMapCameraPosition gets R0 = the record and R1 = the current 8-byte entry;
            // CallMapTilemapRenderFunc then gets the record alone.
            ctx.R0 = ctx.R4;
            {
                uint v1 = ctx.R7, v2 = 0u;
                uint r = v1 + v2;
                ctx.N = (int)r < 0;
                ctx.Z = r == 0;
                ctx.C = r < v1;
                ctx.V = ((((int)((v1 ^ r) & (v2 ^ r)))) < 0);
                ctx.R1 = r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80a4965u;
            Funcs.UpdateMapCameraPosition(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a4964u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint v1 = ctx.R4, v2 = 0u;
                uint r = v1 + v2;
                ctx.N = (int)r < 0;
                ctx.Z = r == 0;
                ctx.C = r < v1;
                ctx.V = ((((int)((v1 ^ r) & (v2 ^ r)))) < 0);
                ctx.R0 = r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80a496bu;
            Funcs.CallMapTilemapRenderFunc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a496au)) return;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(12, 1, 3, 1, 3);
            ctx.R6 = 0u;
            ctx.R2 = 2u;
            // R5 is the first layer index: the signed halfword at record+2 plus the signed
            // halfword at offset 1334. R0 is the layer count at record+4.
            ctx.R1 = SignedHalfword(ctx.R4 + ctx.R2, 1145586760u);
            ctx.R0 = 1334u;
            ctx.R0 = ctx.R0 + ctx.R9;
            ctx.R2 = 0u;
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R2, 553918724u);
            ctx.R5 = ctx.R1 + ctx.R0;
            ctx.R1 = 4u;
            ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 1150305424u);
            ctx.R2 = 1u;
            // R8 counts this record before its layers run. R10 keeps the next record's address,
            // because R4 stays on the current record through the layer loop.
            ctx.R8 = ctx.R8 + ctx.R2;
            ctx.R1 = 80u;
            ctx.R1 = ctx.R1 + ctx.R4;
            ctx.R10 = ctx.R1;
            // R7 steps to the next 8-byte entry here, so each record is paired with its own entry.
            ctx.R7 = ctx.R7 + 8u;
            {
                uint v1 = ctx.R6, v2 = ctx.R0, r = v1 - v2;
                ctx.N = (int)r < 0;
                ctx.V = (((int)((v1 ^ v2) & (v1 ^ r))) < 0);
            }
            // A layer count of zero or less skips the layer loop.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                    {
                        // Layer index 0 calls SetBG2RegOffsets, 1 calls SetBG3RegOffsets, and any
                        // other index makes no call; both get the words at record+72 and
                        // record+76. For example, index -1 with count 3 visits -1, 0 and 1, so
                        // each setter is called once.
                        uint v1 = ctx.R5, v2 = 0u;
                        uint r = v1 - v2;
                        ctx.N = (int)r < 0;
                        ctx.Z = r == 0;
                        ctx.C = v1 >= v2;
                        ctx.V = (((int)((v1 ^ v2) & (v1 ^ r))) < 0);
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint v1 = ctx.R5, v2 = 1u;
                            uint r = v1 - v2;
                            ctx.N = (int)r < 0;
                            ctx.Z = r == 0;
                            ctx.C = v1 >= v2;
                            ctx.V = (((int)((v1 ^ v2) & (v1 ^ r))) < 0);
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L3;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L4;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                    ctx.R0 = Word(ctx.R4 + 72u, 4150851432u);
                    ctx.R1 = Word(ctx.R4 + 76u, 4185848190u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80a49a5u;
                    Funcs.SetBG2RegOffsets(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a49a4u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L4;
                    L3:
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                    ctx.R0 = Word(ctx.R4 + 72u, 4150851432u);
                    ctx.R1 = Word(ctx.R4 + 76u, 4185913727u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80a49afu;
                    Funcs.SetBG3RegOffsets(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a49aeu)) return;
                    L4:
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // Loop tail: next layer index. The count at record+4 is reread, and the loop
                    // runs while R6 is below it, signed.
                    ctx.R6 = ctx.R6 + 1u;
                    ctx.R5 = ctx.R5 + 1u;
                    ctx.R2 = 4u;
                    ctx.R0 = SignedHalfword(ctx.R4 + ctx.R2, 3689536489u);
                    {
                        uint v1 = ctx.R6, v2 = ctx.R0, r = v1 - v2;
                        ctx.N = (int)r < 0;
                        ctx.V = (((int)((v1 ^ v2) & (v1 ^ r))) < 0);
                    }
                    if (ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Moves to the record 80 bytes on, saved in R10.
            ctx.R4 = ctx.R10;
            L5:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // Loop test: goes back for the next record while R8 is below the word at offset 1140,
            // compared as signed 32-bit.
            ctx.R0 = 1140u;
            ctx.R0 = ctx.R0 + ctx.R9;
            ctx.R0 = Word(ctx.R0, 3687504842u);
            {
                uint v1 = ctx.R8, v2 = ctx.R0, r = v1 - v2;
                ctx.N = (int)r < 0;
                ctx.C = v1 >= v2;
                ctx.V = (((int)((v1 ^ v2) & (v1 ^ r))) < 0);
            }
            if (ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 1, 0, 1);
            // After the record walk, the byte at offset 1322 is set to 1. The -1 early exit skips
            // this store.
            ctx.R1 = 1322u;
            ctx.R1 = ctx.R1 + ctx.R9;
            {
                uint v = 1u;
                ctx.N = (int)v < 0;
                ctx.Z = v == 0;
                ctx.R0 = v;
            }
            Write8(ctx.R1, (byte)ctx.R0);
            L6:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Frees the 8 bytes of locals. It then pops the saved R8-R10 through R3-R5 and copies
            // them back, then pops R4-R7.
            ctx.R13 = ctx.R13 + 8u;
            {
                var __burstp = ctx.R13;
                ctx.R3 = Read32(__burstp, 1184974497u); ctx.R4 = Read32(__burstp + 4u, 1184974497u); ctx.R5 = Read32(__burstp + 8u, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__burstp, 3);
            }
            ctx.R13 = ctx.R13 + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                var __burstp = ctx.R13;
                ctx.R4 = Read32(__burstp, 1191200512u); ctx.R5 = Read32(__burstp + 4u, 1191200512u); ctx.R6 = Read32(__burstp + 8u, 1191200512u); ctx.R7 = Read32(__burstp + 12u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__burstp, 4);
            }
            ctx.R13 = ctx.R13 + 16u;
            {
                uint addr = ctx.R13;
                // The saved link register is popped into R0, so R0 carries no result back to the
                // caller.
                ctx.R0 = Read32(addr, 0u);
                ctx.R13 = addr + 4u;
                uint t_ = ctx.R0;
                // Charges the branch cost, passing bit 0 of the target to JumpCycles as a flag.
                Scheduler.Cycles += CPUTiming.JumpCycles(t_, (t_ & 1u) != 0);
                // A target equal to the entry return address ends the method normally. A target
                // inside this routine's own range, 0x80a4766 up to but not including 0x80a49e8,
                // throws JumpError; the unsigned subtraction wraps lower addresses to large
                // values, so they fail that test. Any other target goes through IndirectJump.
                if ((t_ & ~1u) != lr)
                {
                    if ((t_ & ~1u) - 0x80a4766u < 642u) throw Recomp.JumpError("sub_80A4764", 0x80a49dcu, t_);
                    Recomp.IndirectJump(ctx, t_);
                }
            }
        }
    }
}
