/*
 * Runs SpawnEnemies against the emulated CPU state in ctx. Each step reads and writes ctx
 * registers, flags and emulated memory, and adds its timing to Scheduler.Cycles, calling
 * Recomp.HandleEvents whenever the count reaches Scheduler.NextEvent. The routine scans a 56 by 32
 * grid through GetTile twice; each scan stores the x,y bytes of tiles that pass a set of bit tests
 * in a 7168-byte table inside its own stack frame, and skips the one position held at R10+57880
 * and R10+57882. After each scan it picks a count, reorders the table with ShuffleSpawnPositions,
 * takes a start index from DungeonRandInt, then walks the table circularly and sets bit 3 of the
 * halfword at offset 4 of each chosen tile through GetTileMut. The second pass runs only when the
 * byte at R10+14856 is nonzero, and its count is capped by a value taken from a signed halfword at
 * a fixed address or set to 3 from R1's low byte on entry, then scaled by three halves.
 */
namespace RecompiledFuncs;

using AGBModern;
using LibRecomp;

unsafe static partial class Funcs
{
    public static partial class Original
    {
        public static void SpawnEnemies(RecompContext ctx)
        {
            // Caller's return address with bit 0 cleared. On exit the popped return target is
            // compared with it to choose between a plain return and an indirect jump.
            uint targetRegister = ctx.R14 & ~1u;
            // Entry timing is charged before the first check against Scheduler.NextEvent, so an
            // event that is already due is handled before anything is pushed.
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(10, 5, 4, 3, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                // The same due-event check recurs at the top of every loop below, so the long grid
                // scans keep giving the scheduler a chance to run.
                Recomp.HandleEvents(ctx);
            }
            // 1635f4: push {r4, r5, r6, r7, lr}
            {
                // Five words below the current stack pointer receive R4-R7 and the link register
                // in ascending order. The epilogue reads them back from the same offsets after
                // releasing the frame and the second push.
                uint __addr = (uint)((ctx.R13) - 20);
                Memory.Write32(__addr, ctx.R4);
                Memory.Write32(__addr + 4, ctx.R5);
                Memory.Write32(__addr + 8, ctx.R6);
                Memory.Write32(__addr + 12, ctx.R7);
                Memory.Write32(__addr + 16, ctx.R14);
                // Subtracts the amount CPUTiming.SequentialSaving gives for five consecutive word
                // stores starting at __addr.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 5);
            }
            // The stack pointer is lowered only after the stores, so the words sit at the new SP
            // through SP+16, as a full-descending push leaves them.
            ctx.R13 = (uint)((ctx.R13) - 20);
            // 1635f6: mov r7, r10
            ctx.R7 = (uint)(ctx.R10); // 4-byte fetch +0
            // 1635f8: mov r6, r9
            ctx.R6 = (uint)(ctx.R9); // 4-byte fetch +0
            // 1635fa: mov r5, r8
            ctx.R5 = (uint)(ctx.R8); // 4-byte fetch +0
            // 1635fc: push {r5, r6, r7}
            {
                // R8, R9 and R10 were copied into R5-R7 just above because this push stores only
                // low registers. They land at SP, SP+4 and SP+8, and the epilogue pops them
                // through R3-R5 before moving them back.
                uint __addr = (uint)((ctx.R13) - 12);
                Memory.Write32(__addr, ctx.R5);
                Memory.Write32(__addr + 4, ctx.R6);
                Memory.Write32(__addr + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 3);
            }
            // SP is now 32 bytes below its entry value. The 7176-byte frame is opened next.
            ctx.R13 = (uint)((ctx.R13) - 12);
            // 1635fe: ldr r4, [pc, #0x3c0]
            ctx.R4 = (4294960120u);
            // 163600: add sp, r4
            ctx.R13 = (uint)((ctx.R13) + (ctx.R4)); // 2-byte fetch +0
            // 163602: lsl r1, r1, #0x18
            ctx.R1 = (uint)((ctx.R1) << 24); // 2-byte fetch +0
            // 163604: lsr r1, r1, #0x18
            ctx.R1 = ((ctx.R1) >> 24); // 2-byte fetch +0
            // 163606: mov r2, #0xe0
            ctx.R2 = (0xe0u); // 2-byte fetch +0
            // 163608: lsl r2, r2, #0x5
            ctx.R2 = (ushort)((ctx.R2) << 5); // 2-byte fetch +0
            // 16360a: add r2, sp
            ctx.R2 = (uint)((ctx.R2) + (ctx.R13)); // 2-byte fetch +0
            // 16360c: str r1, [r2, #0]
            Memory.Write32((uint)((ctx.R2) + 0), ctx.R1); // 2-byte fetch +2
            // 16360e: ldr r1, [pc, #0x3b4]
            ctx.R1 = (33797144u);
            // 163610: ldr r1, [r1]
            ctx.R1 = Loads.Word(ctx.R1, 2038528385u);
            // 163612: mov r10, r1
            ctx.R10 = (uint)(ctx.R1); // 2-byte fetch +0
            // 163614: ldrb r1, [r0, #6]
            ctx.R1 = Memory.Read8(ctx.R0 + 6, 3708607756u);
            {
                // Before this point, adding 4294960120 (2^32 - 7176) to SP opened the frame. The
                // shift pair cut R1 to its low byte, which was stored at SP+7168 (0xe0 << 5 =
                // 7168). R10 was loaded with the word at address 33797144 and serves as the base
                // for later offsets. Here the byte read from R0+6 is compared with zero.
                uint __a = (uint)(ctx.R1) >> 0;
                uint __b = 0u;
                uint __r = (uint)(__a - __b);
                ctx.N = (int)__r < 0;
                ctx.Z = __r == 0;
                ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
            }
            // As an unsigned byte the value can never be negative, so this branch is taken only
            // when it is zero. Control then falls to the copy of R1 (zero) into R7, and the first
            // pass marks nothing unless the later halfword check raises R7 to 1.
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                {
                    // R0 gets byte / 2, with flags set as a shift would set them, while R1 still
                    // holds the byte. DungeonRandRange is therefore called with the pair (n/2, n);
                    // for n = 7 that is 3 and 7.
                    uint __r = (ctx.R1) >> 1;
                    ctx.N = (int)__r < 0;
                    ctx.Z = __r == 0;
                    ctx.C = ((ctx.R1) & 1u) != 0;
                    ctx.R0 = __r;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                // The link value is the return point with bit 0 set. TryResumeAt receives the same
                // address with bit 0 clear.
                ctx.R14 = 134546533u;
                Funcs.DungeonRandRange(ctx); // ROM 16-bit nonsequential control
                // If Recomp is unwinding and this return point cannot be resumed, the method exits
                // at once and skips the epilogue. Neither the stack frame nor R4-R10 are restored
                // by this method on that path.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134546532)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                ctx.R7 = (uint)(ctx.R0);
                {
                    uint __a = (uint)(ctx.R7) >> 0;
                    uint __b = 0u;
                    uint __r = (uint)(__a - __b);
                    ctx.N = (int)__r < 0;
                    ctx.Z = __r == 0;
                    ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
                }
                // A positive result (signed) is kept. Zero or a negative result falls through and
                // becomes 1, so a nonzero byte always yields a count of at least 1.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                    goto L0;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                }
                ctx.R7 = (1u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                goto L0;
            }
            // Reached only from the zero-byte branch, because every path through the else block
            // ends in goto L0.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // ROM 16-bit sequential exec only
            ctx.R7 = (uint)(ctx.R1);
            L0:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // ROM 16-bit sequential exec only
            // R8 counts the table entries written so far and R6 is the x coordinate. Both start at
            // 0 for the first scan.
            ctx.R0 = (0u);
            ctx.R8 = (uint)(ctx.R0);
            ctx.R6 = (0u);
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R5 = (0u);
                // R9 keeps x + 1 so the outer loop can step x once the inner loop over y finishes.
                ctx.R1 = (uint)((ctx.R6) + (1));
                ctx.R9 = (uint)(ctx.R1);
                ctx.R2 = (uint)(ctx.R8);
                // R4 = SP + 4 * R8, the next free 4-byte slot. R4 also advances by 4 with each
                // store, so this recomputation agrees with it.
                ctx.R0 = (uint)((ctx.R2) << 2);
                ctx.R1 = (uint)(ctx.R13);
                ctx.R4 = (uint)((ctx.R0) + (ctx.R1));
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // GetTile is called with R0 = x and R1 = y; the add of zero copies R5 into R1
                    // and sets the flags. The R0 it returns is used as a pointer to the tile's
                    // data.
                    ctx.R0 = (uint)(ctx.R6);
                    {
                        uint __a = (uint)(ctx.R5);
                        uint __b = 0u;
                        uint __r = (uint)(__a + __b);
                        ctx.N = (int)__r < 0;
                        ctx.Z = __r == 0;
                        ctx.C = __r < __a;
                        ctx.V = (int)((__a ^ __r) & (__b ^ __r)) < 0;
                        ctx.R1 = __r;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                    ctx.R14 = 134546583u;
                    Funcs.GetTile(ctx); // ROM 16-bit nonsequential control
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134546582)) return;
                    // The tile pointer moves to R1 so that R0 can be reused for the bit tests. The
                    // first halfword is kept in R3 for the tests that follow.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1); // ROM 16-bit sequential control
                    // First test: the low two bits of the first halfword must equal 1, otherwise
                    // control goes to L1.
                    ctx.R1 = (uint)(ctx.R0);
                    ctx.R3 = Loads.Halfword(ctx.R1, 1075462170u);
                    ctx.R2 = (3u);
                    ctx.R2 = (uint)(ctx.R2) & (uint)(ctx.R3);
                    // Only Z is set for this compare with 1, because the branch depends only on
                    // equality.
                    ctx.Z = (uint)((ctx.R2) - (1)) == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                        goto L1;
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1); // ROM 16-bit sequential control
                    }
                    // A byte of 255 at tile+9 also rejects the tile.
                    ctx.R0 = Memory.Read8(ctx.R1 + 9, 3492204582u);
                    ctx.Z = (uint)((ctx.R0) - (255u)) == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                        goto L1;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                    }
                    // Bit 5 (0x20) of the first halfword must be clear.
                    ctx.R0 = (32u);
                    ctx.R0 = (uint)(ctx.R0) & (uint)(ctx.R3);
                    ctx.Z = (ctx.R0) == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                        goto L1;
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1); // ROM 16-bit sequential control
                    }
                    // Bit 1 of the halfword at tile+4 must be clear.
                    ctx.R1 = Loads.Halfword(ctx.R1 + 4, 1074282504u);
                    ctx.R0 = (2u);
                    ctx.R0 = (uint)(ctx.R0) & (uint)(ctx.R1);
                    ctx.Z = (ctx.R0) == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                        goto L1;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                    }
                    // R2 still holds 1 from the first test, so this checks bit 0 of the halfword
                    // at tile+4.
                    ctx.R2 = (uint)(ctx.R2) & (uint)(ctx.R1);
                    ctx.Z = (ctx.R2) == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                        goto L1;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                    }
                    // Bit 3 (value 8) of the first halfword must be clear.
                    ctx.R0 = (8u);
                    ctx.R0 = (uint)(ctx.R0) & (uint)(ctx.R3);
                    ctx.Z = (ctx.R0) == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                        goto L1;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                    }
                    // 128 << 1 = 0x100, so bit 8 of the first halfword must be clear.
                    ctx.R2 = (128u);
                    ctx.R2 = (uint)((ctx.R2) << 1);
                    ctx.R0 = (uint)(ctx.R2);
                    ctx.R0 = (uint)(ctx.R0) & (uint)(ctx.R3);
                    ctx.Z = (ctx.R0) == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                        goto L1;
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2); // ROM 16-bit sequential control
                    }
                    // Excludes one position, given by the signed halfwords at R10+57880 (x) and
                    // R10+57882 (y). Only when both x and y match does control go to L1; a match
                    // on x alone still stores the entry.
                    ctx.R0 = (57880u);
                    ctx.R0 = (uint)((ctx.R0) + (ctx.R10));
                    ctx.R1 = (0u);
                    ctx.R0 = Loads.SignedHalfword((ctx.R0) + (ctx.R1), 3506819333u);
                    ctx.Z = (uint)((ctx.R6) - (ctx.R0)) == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2); // ROM 16-bit sequential control
                        ctx.R0 = (57882u);
                        ctx.R0 = (uint)((ctx.R0) + (ctx.R10));
                        ctx.R2 = (0u);
                        ctx.R0 = Loads.SignedHalfword((ctx.R0) + (ctx.R2), 3489976324u);
                        ctx.Z = (uint)((ctx.R5) - (ctx.R0)) == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                            goto L1;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 1, 0); // ROM 16-bit sequential exec + data
                    // Stores x and y as bytes at offsets 0 and 1 of the slot, leaving bytes 2 and
                    // 3 as they were. It then moves the write pointer to the next slot and
                    // increments the count in R8.
                    Memory.Write8(ctx.R4, (byte)((ctx.R6) << 0));
                    Memory.Write8(ctx.R4 + 1, (byte)((ctx.R5) << 0));
                    ctx.R4 = (uint)((ctx.R4) + (4));
                    ctx.R0 = (1u);
                    ctx.R8 = (uint)((ctx.R8) + (ctx.R0));
                    // Every rejected tile and every store arrive here to step y.
                    L1:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                    // y runs from 0 to 31.
                    ctx.R5 = (uint)((ctx.R5) + (1));
                    {
                        uint __a = (uint)(ctx.R5) >> 0;
                        uint __b = (uint)(31u) >> 0;
                        uint __r = (uint)(__a - __b);
                        ctx.N = (int)__r < 0;
                        ctx.Z = __r == 0;
                        ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
                    }
                    // The signed greater-than test (Z clear and N equal to V) exits once R5
                    // reaches 32.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                // x runs from 0 to 55, exiting once R6 reaches 56. At most 56 * 32 = 1792
                // four-byte entries can be written, which exactly fills the 7168 bytes below
                // SP+7168.
                ctx.R6 = (uint)(ctx.R9);
                {
                    uint __a = (uint)(ctx.R6) >> 0;
                    uint __b = (uint)(55u) >> 0;
                    uint __r = (uint)(__a - __b);
                    ctx.N = (int)__r < 0;
                    ctx.Z = __r == 0;
                    ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // ROM 16-bit sequential exec only
            // If the scan found no candidates, the whole first placement is skipped.
            ctx.R1 = (uint)(ctx.R8);
            ctx.Z = (ctx.R1) == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
            }
            else
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 1, 2); // ROM 16-bit sequential control
                // Reloads the base word from address 33797144, adds 209 << 3 = 1672 and reads a
                // signed halfword. A nonzero value adds one to the count in R7; zero leaves R7
                // unchanged.
                ctx.R0 = (33797144u);
                ctx.R0 = Loads.Word(ctx.R0, 13762770u);
                ctx.R2 = (209u);
                ctx.R2 = (uint)((ctx.R2) << 3);
                ctx.R0 = (uint)((ctx.R0) + (ctx.R2));
                ctx.R1 = (0u);
                ctx.R0 = Loads.SignedHalfword((ctx.R0) + (ctx.R1), 3489714176u);
                ctx.Z = (ctx.R0) == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                    ctx.R7 = (uint)((ctx.R7) + (1));
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                {
                    // A zero count skips the shuffle and the marking.
                    uint __a = (uint)(ctx.R7) >> 0;
                    uint __b = 0u;
                    uint __r = (uint)(__a - __b);
                    ctx.N = (int)__r < 0;
                    ctx.Z = __r == 0;
                    ctx.C = __a >= __b;
                    ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                    ctx.R0 = (uint)(ctx.R13);
                    ctx.R1 = (uint)(ctx.R8);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                    ctx.R14 = 134546729u;
                    // ShuffleSpawnPositions receives the table base in R0 and the entry count in
                    // R1, so only the R8 slots filled by this scan are involved.
                    Funcs.ShuffleSpawnPositions(ctx); // ROM 16-bit nonsequential control
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134546728)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                    ctx.R0 = (uint)(ctx.R8);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                    ctx.R14 = 134546735u;
                    // DungeonRandInt is called with the entry count in R0. Its result, kept in R5,
                    // becomes the starting index into the table.
                    Funcs.DungeonRandInt(ctx); // ROM 16-bit nonsequential control
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134546734)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                    ctx.R5 = (uint)(ctx.R0);
                    {
                        uint __a = (uint)(ctx.R7) >> 0;
                        uint __b = 0u;
                        uint __r = (uint)(__a - __b);
                        ctx.N = (int)__r < 0;
                        ctx.Z = __r == 0;
                        ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
                    }
                    // The marking loop runs only for a positive count; a negative R7 (signed) is
                    // skipped just like zero.
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                        // R6 counts down the tiles still to mark, and R4 = SP + 4 * start points
                        // at the first chosen slot.
                        ctx.R6 = (uint)(ctx.R7);
                        ctx.R0 = (uint)((ctx.R5) << 2);
                        ctx.R2 = (uint)(ctx.R13);
                        {
                            uint __a = (uint)(ctx.R0);
                            uint __b = (uint)(ctx.R2);
                            uint __r = (uint)(__a + __b);
                            ctx.N = (int)__r < 0;
                            ctx.Z = __r == 0;
                            ctx.C = __r < __a;
                            ctx.V = (int)((__a ^ __r) & (__b ^ __r)) < 0;
                            ctx.R4 = __r;
                        }
                        while (true)
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1); // ROM 16-bit sequential exec + data
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            // Reads x and y back from the slot and gets a writable tile pointer
                            // from GetTileMut.
                            ctx.R0 = Memory.Read8(ctx.R4, 4160354297u);
                            ctx.R1 = Memory.Read8(ctx.R4 + 1, 4163303462u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                            ctx.R14 = 134546757u;
                            Funcs.GetTileMut(ctx); // ROM 16-bit nonsequential control
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134546756)) return;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1); // ROM 16-bit sequential exec + data
                            // Sets bit 3 (value 8) in the halfword at tile+4 by read-modify-write,
                            // so the other bits are left alone.
                            ctx.R2 = Loads.Halfword(ctx.R0 + 4, 1125204753u);
                            ctx.R1 = (8u);
                            ctx.R1 = (uint)((ctx.R1) | (ctx.R2));
                            Memory.Write16((ctx.R0) + (4), (ushort)((ctx.R1)));
                            ctx.R4 = (uint)((ctx.R4) + (4));
                            ctx.R5 = (uint)((ctx.R5) + (1));
                            // When the index reaches the entry count, it wraps to 0 and the
                            // pointer returns to SP, making the walk circular. With 5 entries,
                            // start 3 and count 4, the slots visited are 3, 4, 0 and 1. A count
                            // larger than the number of entries revisits slots, and setting the
                            // bit again changes nothing.
                            ctx.Z = (uint)((ctx.R5) - (ctx.R8)) == 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                                ctx.R4 = (uint)(ctx.R13);
                                ctx.R5 = (0u);
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                            // The loop ends when the remaining count reaches zero.
                            ctx.R6 = (uint)((ctx.R6) - (1));
                            {
                                uint __a = (uint)(ctx.R6) >> 0;
                                uint __b = 0u;
                                uint __r = (uint)(__a - __b);
                                ctx.N = (int)__r < 0;
                                ctx.Z = __r == 0;
                                ctx.C = __a >= __b;
                                ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
                            }
                            if (ctx.Z)
                            {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                        }
                    }
                }
            }
            // The byte at R10+14856 gates the second pass; if it is zero, control goes straight to
            // the epilogue.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2); // ROM 16-bit sequential control
            ctx.R0 = (14856u);
            ctx.R0 = (uint)((ctx.R0) + (ctx.R10));
            ctx.R0 = Memory.Read8(ctx.R0, 3506491648u);
            {
                uint __a = (uint)(ctx.R0) >> 0;
                uint __b = 0u;
                uint __r = (uint)(__a - __b);
                ctx.N = (int)__r < 0;
                ctx.Z = __r == 0;
                ctx.C = __a >= __b;
                ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
            }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                goto EPILOGUE;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 3, 4, 1, 3); // ROM 16-bit sequential control
            // The default cap is the signed halfword at address 135220644, stored in the frame
            // slot SP+7172.
            ctx.R0 = (135220644u);
            ctx.R2 = (0u);
            // The value is read as signed, so the cap can start out negative.
            ctx.R1 = Loads.SignedHalfword((ctx.R0) + (ctx.R2), 1147815018u);
            ctx.R2 = (7172u);
            ctx.R2 = (uint)((ctx.R2) + (ctx.R13));
            Memory.Write32(ctx.R2, ctx.R1);
            ctx.R0 = (0u);
            ctx.R8 = (uint)(ctx.R0);
            // Rereads R1's low byte saved at SP+7168 (224 << 5). If it is nonzero, R2 still points
            // at SP+7172, and the cap there is replaced by 3.
            ctx.R1 = (224u);
            ctx.R1 = (uint)((ctx.R1) << 5);
            ctx.R1 = (uint)((ctx.R1) + (ctx.R13));
            ctx.R1 = Loads.Word(ctx.R1, 3489779713u);
            ctx.Z = (ctx.R1) == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                ctx.R0 = (3u);
                Memory.Write32(ctx.R2, ctx.R0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 3, 4, 0, 3); // ROM 16-bit sequential control
            // Computes cap * 3 / 2 as signed division rounding toward zero, by adding the sign bit
            // before the arithmetic shift. For 3: 9 + 0 = 9, and 9 >> 1 = 4. For -3: -9 + 1 = -8,
            // and -8 >> 1 = -4. The result is written back to SP+7172.
            ctx.R1 = (7172u);
            ctx.R1 = (uint)((ctx.R1) + (ctx.R13));
            ctx.R1 = Loads.Word(ctx.R1, 406853696u);
            ctx.R0 = (uint)((ctx.R1) << 1);
            ctx.R0 = (uint)((ctx.R0) + (ctx.R1));
            ctx.R1 = (uint)((ctx.R0) >> 31);
            ctx.R0 = (uint)((ctx.R0) + (ctx.R1));
            ctx.R0 = (uint)((int)(ctx.R0) >> 1);
            ctx.R1 = (7172u);
            ctx.R1 = (uint)((ctx.R1) + (ctx.R13));
            Memory.Write32(ctx.R1, ctx.R0);
            // The second scan restarts with x = 0 and R8 = 0, so it overwrites the table from slot
            // 0.
            ctx.R6 = (0u);
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Same scan state as the first pass: R5 = y, R9 = x + 1, R4 = next free slot.
                ctx.R5 = (0u);
                ctx.R2 = (uint)((ctx.R6) + (1));
                ctx.R9 = (uint)(ctx.R2);
                ctx.R1 = (uint)(ctx.R8);
                ctx.R0 = (uint)((ctx.R1) << 2);
                ctx.R2 = (uint)(ctx.R13);
                ctx.R4 = (uint)((ctx.R0) + (ctx.R2));
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = (uint)(ctx.R6);
                    {
                        uint __a = (uint)(ctx.R5);
                        uint __b = 0u;
                        uint __r = (uint)(__a + __b);
                        ctx.N = (int)__r < 0;
                        ctx.Z = __r == 0;
                        ctx.C = __r < __a;
                        ctx.V = (int)((__a ^ __r) & (__b ^ __r)) < 0;
                        ctx.R1 = __r;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                    ctx.R14 = 134546873u;
                    Funcs.GetTile(ctx); // ROM 16-bit nonsequential control
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134546872)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1); // ROM 16-bit sequential control
                    ctx.R1 = (uint)(ctx.R0);
                    // The second-pass filter keeps the first halfword in R2 and requires: low two
                    // bits equal to 1, the byte at tile+9 not 255, bits 5 and 8 clear, and bit 6
                    // (value 64) set. Neither the halfword at tile+4 nor bit 3 is tested in this
                    // pass.
                    ctx.R2 = Loads.Halfword(ctx.R1, 1074806800u);
                    ctx.R0 = (3u);
                    ctx.R0 = (uint)(ctx.R0) & (uint)(ctx.R2);
                    ctx.Z = (uint)((ctx.R0) - (1)) == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                        goto L2;
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1); // ROM 16-bit sequential control
                    }
                    ctx.R0 = Memory.Read8(ctx.R1 + 9, 3491680286u);
                    ctx.Z = (uint)((ctx.R0) - (255u)) == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                        goto L2;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                    }
                    ctx.R0 = (32u);
                    ctx.R0 = (uint)(ctx.R0) & (uint)(ctx.R2);
                    ctx.Z = (ctx.R0) == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                        goto L2;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                    }
                    ctx.R1 = (128u);
                    ctx.R1 = (uint)((ctx.R1) << 1);
                    ctx.R0 = (uint)(ctx.R1);
                    ctx.R0 = (uint)(ctx.R0) & (uint)(ctx.R2);
                    ctx.Z = (ctx.R0) == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                        goto L2;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                    }
                    ctx.R0 = (64u);
                    ctx.R0 = (uint)(ctx.R0) & (uint)(ctx.R2);
                    ctx.Z = (ctx.R0) == 0;
                    // Unlike the other tests, this one rejects the tile when the bit is clear.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                        goto L2;
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2); // ROM 16-bit sequential control
                    }
                    // Same exclusion of the position at R10+57880 and R10+57882 as in the first
                    // scan.
                    ctx.R0 = (57880u);
                    ctx.R0 = (uint)((ctx.R0) + (ctx.R10));
                    ctx.R2 = (0u);
                    ctx.R0 = Loads.SignedHalfword((ctx.R0) + (ctx.R2), 3506819333u);
                    ctx.Z = (uint)((ctx.R6) - (ctx.R0)) == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2); // ROM 16-bit sequential control
                        ctx.R0 = (57882u);
                        ctx.R0 = (uint)((ctx.R0) + (ctx.R10));
                        ctx.R1 = (0u);
                        ctx.R0 = Loads.SignedHalfword((ctx.R0) + (ctx.R1), 3489976324u);
                        ctx.Z = (uint)((ctx.R5) - (ctx.R0)) == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                            goto L2;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 1, 0); // ROM 16-bit sequential exec + data
                    Memory.Write8(ctx.R4, (byte)((ctx.R6) << 0));
                    Memory.Write8(ctx.R4 + 1, (byte)((ctx.R5) << 0));
                    ctx.R4 = (uint)((ctx.R4) + (4));
                    ctx.R2 = (1u);
                    ctx.R8 = (uint)((ctx.R8) + (ctx.R2));
                    L2:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                    // Same ranges as before: y from 0 to 31 and x from 0 to 55.
                    ctx.R5 = (uint)((ctx.R5) + (1));
                    {
                        uint __a = (uint)(ctx.R5) >> 0;
                        uint __b = (uint)(31u) >> 0;
                        uint __r = (uint)(__a - __b);
                        ctx.N = (int)__r < 0;
                        ctx.Z = __r == 0;
                        ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                ctx.R6 = (uint)(ctx.R9);
                {
                    uint __a = (uint)(ctx.R6) >> 0;
                    uint __b = (uint)(55u) >> 0;
                    uint __r = (uint)(__a - __b);
                    ctx.N = (int)__r < 0;
                    ctx.Z = __r == 0;
                    ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // ROM 16-bit sequential exec only
            // If the second scan found no candidates, the routine ends.
            ctx.R0 = (uint)(ctx.R8);
            {
                uint __a = (uint)(ctx.R0) >> 0;
                uint __b = 0u;
                uint __r = (uint)(__a - __b);
                ctx.N = (int)__r < 0;
                ctx.Z = __r == 0;
                ctx.C = __a >= __b;
                ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                goto EPILOGUE;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0); // ROM 16-bit sequential exec only
            }
            // R4 = 8 * count, and the subtraction leaves R0 = 8 * count - count = 7 * count.
            ctx.R4 = (uint)((ctx.R0) << 3);
            {
                uint __a = (uint)(ctx.R4);
                uint __b = (uint)(ctx.R0);
                uint __r = (uint)(__a - __b);
                ctx.C = __a >= __b;
                ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
                ctx.R0 = __r;
            }
            ctx.R1 = (10u);
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
            ctx.R14 = 134546981u;
            // __divsi3 divides R0 by R1 (= 10) as signed integers and returns the quotient in R0,
            // which becomes the low bound in R5.
            Funcs.__divsi3(ctx); // ROM 16-bit nonsequential control
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134546980)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0); // ROM 16-bit sequential exec only
            ctx.R5 = (uint)(ctx.R0);
            {
                uint __a = (uint)(ctx.R4);
                uint __b = 0u;
                uint __r = (uint)(__a + __b);
                ctx.C = __r < __a;
                ctx.V = (int)((__a ^ __r) & (__b ^ __r)) < 0;
                ctx.R0 = __r;
            }
            // R0 is reloaded from R4 = 8 * count, because the first call replaced it. The quotient
            // becomes the high bound. For 20 entries: 140 / 10 = 14 and 160 / 10 = 16, so
            // DungeonRandRange is called with 14 and 16.
            ctx.R1 = (10u);
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
            ctx.R14 = 134546991u;
            Funcs.__divsi3(ctx); // ROM 16-bit nonsequential control
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134546990)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // ROM 16-bit sequential exec only
            // The high bound goes to R1 and the low bound from R5 to R0.
            ctx.R1 = (uint)(ctx.R0);
            {
                uint __a = (uint)(ctx.R5);
                uint __b = 0u;
                uint __r = (uint)(__a + __b);
                ctx.N = (int)__r < 0;
                ctx.Z = __r == 0;
                ctx.C = __r < __a;
                ctx.V = (int)((__a ^ __r) & (__b ^ __r)) < 0;
                ctx.R0 = __r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
            ctx.R14 = 134546999u;
            Funcs.DungeonRandRange(ctx); // ROM 16-bit nonsequential control
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134546998)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // ROM 16-bit sequential exec only
            // A zero result becomes 1. For a single entry both bounds are 0 (7 / 10 and 8 / 10).
            ctx.R7 = (uint)(ctx.R0);
            ctx.Z = (ctx.R7) == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                ctx.R7 = (1u);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2); // ROM 16-bit sequential control
            ctx.R1 = (7172u);
            ctx.R1 = (uint)((ctx.R1) + (ctx.R13));
            // Limits R7 to the cap at SP+7172: when R7 >= cap (signed), the cap is used instead. A
            // cap of zero or below leaves R7 non-positive, which skips the marking below.
            ctx.R1 = Loads.Word(ctx.R1, 3674397442u);
            {
                uint __a = (uint)(ctx.R7) >> 0;
                uint __b = (uint)(ctx.R1) >> 0;
                uint __r = (uint)(__a - __b);
                ctx.N = (int)__r < 0;
                ctx.Z = __r == 0;
                ctx.C = __a >= __b;
                ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
            }
            if (ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 0, 2); // ROM 16-bit sequential control
                ctx.R2 = (7172u);
                ctx.R2 = (uint)((ctx.R2) + (ctx.R13));
                ctx.R7 = Loads.Word(ctx.R2, 1178682945u);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // ROM 16-bit sequential exec only
            ctx.R0 = (uint)(ctx.R13);
            ctx.R1 = (uint)(ctx.R8);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
            ctx.R14 = 134547031u;
            // Shuffle and random start work as in the first pass, over this pass's entries.
            Funcs.ShuffleSpawnPositions(ctx); // ROM 16-bit nonsequential control
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134547030)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // ROM 16-bit sequential exec only
            ctx.R0 = (uint)(ctx.R8);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
            ctx.R14 = 134547037u;
            Funcs.DungeonRandInt(ctx); // ROM 16-bit nonsequential control
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134547036)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // ROM 16-bit sequential exec only
            ctx.R5 = (uint)(ctx.R0);
            {
                uint __a = (uint)(ctx.R7) >> 0;
                uint __b = 0u;
                uint __r = (uint)(__a - __b);
                ctx.N = (int)__r < 0;
                ctx.Z = __r == 0;
                ctx.C = __a >= __b;
                ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
            }
            // A non-positive count goes to the epilogue without marking anything.
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                goto EPILOGUE;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // ROM 16-bit sequential exec only
            }
            // The same circular marking as in the first pass: it sets bit 3 of the halfword at
            // tile+4 for R7 consecutive slots from the random start, wrapping at R8.
            ctx.R6 = (uint)(ctx.R7);
            ctx.R0 = (uint)((ctx.R5) << 2);
            ctx.R1 = (uint)(ctx.R13);
            {
                uint __a = (uint)(ctx.R0);
                uint __b = (uint)(ctx.R1);
                uint __r = (uint)(__a + __b);
                ctx.N = (int)__r < 0;
                ctx.Z = __r == 0;
                ctx.C = __r < __a;
                ctx.V = (int)((__a ^ __r) & (__b ^ __r)) < 0;
                ctx.R4 = __r;
            }
            while (true)
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1); // ROM 16-bit sequential exec + data
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Reads x and y from the current slot for GetTileMut.
                ctx.R0 = Memory.Read8(ctx.R4, 4160288760u);
                ctx.R1 = Memory.Read8(ctx.R4 + 1, 4287627151u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                ctx.R14 = 134547059u;
                Funcs.GetTileMut(ctx); // ROM 16-bit nonsequential control
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134547058)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1); // ROM 16-bit sequential exec + data
                ctx.R2 = Loads.Halfword(ctx.R0 + 4, 1125204753u);
                ctx.R1 = (8u);
                ctx.R1 = (uint)((ctx.R1) | (ctx.R2));
                // Read-modify-write, so other bits in the halfword survive.
                Memory.Write16((ctx.R0) + (4), (ushort)((ctx.R1)));
                ctx.R4 = (uint)((ctx.R4) + (4));
                ctx.R5 = (uint)((ctx.R5) + (1));
                ctx.Z = (uint)((ctx.R5) - (ctx.R8)) == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                    // Wraps to slot 0 after the last entry.
                    ctx.R4 = (uint)(ctx.R13);
                    ctx.R5 = (0u);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // ROM 16-bit sequential exec only
                // Counts down the tiles still to mark, exiting at zero.
                ctx.R6 = (uint)((ctx.R6) - (1));
                {
                    uint __a = (uint)(ctx.R6) >> 0;
                    uint __b = 0u;
                    uint __r = (uint)(__a - __b);
                    ctx.N = (int)__r < 0;
                    ctx.Z = __r == 0;
                    ctx.C = __a >= __b;
                    ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
                }
                if (ctx.Z)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // ROM 16-bit sequential control
            }
            // Every path that does not leave early through an unwinding return arrives here.
            EPILOGUE:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 3, 1, 3); // ROM 16-bit sequential control
            ctx.R3 = (7176u);
            // Adding 7176 releases the frame opened on entry, leaving SP at the three words of the
            // second push.
            ctx.R13 = (uint)((ctx.R13) + (ctx.R3));
            {
                uint __addr = (uint)(ctx.R13);
                // These are the R8, R9 and R10 values pushed second. They come back through R3-R5
                // because the pop writes only low registers.
                ctx.R3 = Memory.Read32(__addr + 0, 1184974497u);
                ctx.R4 = Memory.Read32(__addr + 4, 1184974497u);
                ctx.R5 = Memory.Read32(__addr + 8, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 3);
            }
            // Steps over the three high-register words.
            ctx.R13 = (uint)((ctx.R13) + (12));
            ctx.R8 = (uint)(ctx.R3);
            ctx.R9 = (uint)(ctx.R4);
            ctx.R10 = (uint)(ctx.R5);
            {
                uint __addr = (uint)(ctx.R13);
                // Restores R4-R7 from the first push.
                ctx.R4 = Memory.Read32(__addr + 0, 1191200512u);
                ctx.R5 = Memory.Read32(__addr + 4, 1191200512u);
                ctx.R6 = Memory.Read32(__addr + 8, 1191200512u);
                ctx.R7 = Memory.Read32(__addr + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 4);
            }
            // Steps over R4-R7; SP now points at the saved link register.
            ctx.R13 = (uint)((ctx.R13) + (16));
            {
                uint __addr = (uint)(ctx.R13);
                // The saved link register is popped into R0, so R0 holds the return address rather
                // than a result from this routine.
                ctx.R0 = Memory.Read32(__addr + 0, 0u);
                // After this last pop, SP is back at its entry value.
                ctx.R13 = (uint)(__addr + 4);
            }
            uint __target = ctx.R0;
            // Jump timing depends on the target address and on its bit 0.
            Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);
            // Returning to the recorded caller address simply leaves the method. Any other target
            // between 134546490 and 134547131 raises Recomp.JumpError.
            if ((__target & ~1u) != targetRegister) {
                if ((__target & ~1u) >= 134546490 && (__target & ~1u) <= 134547131) {
                    throw Recomp.JumpError("SpawnEnemies", 134547100, __target);
                }
                // All remaining targets are handed to Recomp.IndirectJump along with the context.
                Recomp.IndirectJump(ctx, __target);
            }
        }
    }
}
