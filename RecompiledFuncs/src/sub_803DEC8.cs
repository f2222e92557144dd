/*
 * Both methods act on the register set in ctx and on emulated memory, and add the cycles each
 * instruction block costs to AGBModern.Scheduler. sub_803DEC8 takes a value in r0 and returns in
 * r0 the address of an 8-byte entry in a table whose base it reaches through the word at 33746060.
 * For values 0xF800..0xFFFE it computes the index directly; for all other values it
 * binary-searches the table on the halfword at entry offset 4, and falls back to the second entry
 * when nothing matches. sub_803DF60 opens two files and copies their data into fixed memory 32
 * bytes at a time, closes them, then opens four more and stores each returned pointer in
 * consecutive words. Each method saves registers on the emulated stack and ends by comparing the
 * popped return address with the link register it saw on entry.
 */
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Reads its input from r0 and returns the entry address in r0. It overwrites r1 to r3, and
        /// restores r4 and r5 before returning.
        /// </summary>
        public static void sub_803DEC8(RecompContext ctx) {
            // The return address with its Thumb bit cleared. At the end it is compared with the
            // address popped from the stack to choose between a plain C# return and IndirectJump.
            uint r15_before = ctx.R14 & 0xFFFFFFFEu;
            // Each block adds its cycle cost first. Once Cycles reaches NextEvent, HandleEvents
            // runs before the block's instructions, so pending events are serviced at block
            // boundaries.
            AGBModern.Scheduler.Cycles += 6u + CPUTiming.ROMFetch(4, 4, 3, 4, 2);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // push  {r4, r5, lr}
            {
                // push stores r4, r5 and lr at ascending addresses below sp and then lowers sp by
                // 12; the pops at the end read the same slots back. SequentialSaving is subtracted
                // to credit cycles for the burst.
                uint spBefore = ctx.R13;
                uint spWriteAddress = spBefore - 12u;
                Write32(spWriteAddress, ctx.R4);
                Write32(spWriteAddress + 4u, ctx.R5);
                Write32(spWriteAddress + 8u, ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(spWriteAddress, 3);
                ctx.R13 = spBefore - 12u;
            }
            // mov   r3,  r0
            ctx.R3 = ctx.R0;
            // Two dependent loads follow: the pointer at this word, then the word at that pointer
            // plus 4. The third load gives the table base, which r5 keeps for the rest of the
            // method.
            ctx.R0 = 33746060u;
            // ldr   r0,  [r0]
            ctx.R0 = Loads.Word(ctx.R0, 1745184773u);
            // ldr   r0,  [r0,  #4]
            ctx.R0 = Loads.Word(ctx.R0 + 4u, 1208633354u);
            // ldr   r5,  [r0]
            ctx.R5 = Loads.Word(ctx.R0, 404297753u);
            // 4294903808 is 0xFFFF0800, so adding it subtracts 0xF800 modulo 2^32. For example, r3
            // = 0xF941 gives r1 = 0x141 = 321.
            ctx.R0 = 4294903808u;
            // add   r1,  r3,   r0
            ctx.R1 = (uint)(ctx.R3 + ctx.R0);
            ctx.R0 = 2046u;
            // cmp   r1,  r0
            {
                // Only Z and C are computed because the branch below tests nothing but
                // unsigned-higher.
                uint lhs = (uint)(ctx.R1);
                uint rhs = ctx.R0;
                uint diff = (uint)(lhs - rhs);
                ctx.Z = diff == 0;
                ctx.C = lhs >= rhs;
            }
            // The test is true when r1 > 2046 unsigned, meaning r3 lies outside 0xF800..0xFFFE;
            // values below 0xF800 wrap to large numbers and land here too. These values take the
            // binary search. The else branch computes the index directly.
            if (ctx.C && !ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Direct index = (high byte − 248) × 224 + (low byte − 32). The 224 is built as
                // ((x << 3) − x) << 5, and the final << 3 scales by the 8-byte entry size. For
                // 0xF941: r2 = 33, r1 = 1, r0 = 224 + 33 = 257, and 257 × 8 = 2056, so r1 = r5 +
                // 2056.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(15, 0, 0, 0, 0);
                // mov   r2,  #255   @ 0xff
                ctx.R2 = 255u;
                // and   r2,  r3
                ctx.R2 = (uint)(ctx.R2 & ctx.R3);
                // mov   r1,  #255   @ 0xff
                ctx.R1 = 255u;
                // lsl   r1,  r1,   #8
                ctx.R1 = (uint)(ctx.R1 << 8);
                // and   r1,  r3
                ctx.R1 = (uint)(ctx.R1 & ctx.R3);
                // asr   r1,  r1,   #8
                ctx.R1 = (uint)((int)ctx.R1 >> 8);
                // sub   r2,  #32
                ctx.R2 = (uint)(ctx.R2 - 32u);
                // sub   r1,  #248   @ 0xf8
                ctx.R1 = (uint)(ctx.R1 - 248u);
                // lsl   r0,  r1,   #3
                ctx.R0 = (uint)(ctx.R1 << 3);
                // sub   r0,  r1
                ctx.R0 = (uint)(ctx.R0 - ctx.R1);
                // lsl   r0,  r0,   #5
                ctx.R0 = (uint)(ctx.R0 << 5);
                // add   r0,  r2
                ctx.R0 = (uint)(ctx.R0 + ctx.R2);
                // lsl   r0,  r0,   #3
                ctx.R0 = (uint)(ctx.R0 << 3);
                // add   r1,  r5,   r0
                ctx.R1 = (uint)(ctx.R5 + ctx.R0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The direct path goes straight to Done, which copies r1 into r0. The key at this
                // entry is not checked.
                goto Done;
            }
            // The search keeps the lower bound in r4, starting at 0, and the upper bound in r2,
            // starting at the word at 33746064 minus 1, so that word acts as the entry count.
            AGBModern.Scheduler.Cycles += 2u + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            // mov   r4,  #0
            ctx.R4 = 0u;
            ctx.R0 = 33746064u;
            // ldr   r0,  [r0]
            ctx.R0 = Loads.Word(ctx.R0, 1117012628u);
            // sub   r2,  r0,   #1
            ctx.R2 = (uint)(ctx.R0 - 1u);
            // cmp   r4,  r2
            {
                // N and V make this a signed compare: N == V means r4 >= r2 as signed integers.
                uint lhs = ctx.R4;
                uint rhs = ctx.R2;
                uint result = (uint)(lhs - rhs);
                ctx.N = ((int)(result) < 0);
                ctx.V = ((((lhs ^ rhs) & (lhs ^ result))) >> 31) != 0;
            }
            // With r4 = 0, this holds when the count is 1 or less; a count of 0 gives r2 = −1. The
            // search is then skipped, and CheckFound tests entry 0.
            if (ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Adding r2 >> 31 adds 1 only when r2 is negative, so the asr at SearchMid rounds
                // toward zero. Here r2 > 0, so the first midpoint is r2 / 2: a count of 10 gives
                // r2 = 9 and a midpoint of 4.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsr   r0,  r2,   #31
                ctx.R0 = ctx.R2 >> 31;
                // add   r0,  r2,   r0
                ctx.R0 = (uint)(ctx.R2 + ctx.R0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Control enters the loop at SearchMid, so the first probe happens before any
                // narrowing.
                goto SearchMid;
                // Reached after the key at midpoint r1 did not equal r3. The same halfword is read
                // again and compared signed with r3 to choose which half to keep.
                SearchStep: ;
                AGBModern.Scheduler.Cycles += 1u + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // The event check at the loop head keeps a long search from holding back scheduled
                // events.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                // lsl   r0,  r1,   #3
                ctx.R0 = (uint)(ctx.R1 << 3);
                // add   r0,  r5
                ctx.R0 = (uint)(ctx.R0 + ctx.R5);
                // ldrh  r0,  [r0,  #4]
                ctx.R0 = Loads.Halfword(ctx.R0 + 4u, 3657554433u);
                // cmp   r0,  r3
                {
                    uint lhs = ctx.R0;
                    uint rhs = (uint)(ctx.R3);
                    uint result = (uint)(lhs - rhs);
                    ctx.N = ((int)(result) < 0);
                    ctx.V = ((((lhs ^ rhs) & (lhs ^ result))) >> 31) != 0;
                }
                // Equality already left the loop, so N == V here means the key is greater than r3.
                // The upper bound then drops to the midpoint; otherwise the else branch raises the
                // lower bound to midpoint + 1.
                if (ctx.N == ctx.V) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // add   r4,  r1,   #1
                    ctx.R4 = (uint)(ctx.R1 + 1u);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto CompareBounds;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // mov   r2,  r1
                ctx.R2 = ctx.R1;
                // The loop stops when r4 >= r2 (signed). Otherwise the next midpoint is (r4 + r2)
                // / 2, rounded toward zero by the sign-bit add before the asr.
                CompareBounds: ;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp   r4,  r2
                {
                    uint lhs = (uint)(ctx.R4);
                    uint rhs = ctx.R2;
                    uint result = (uint)(lhs - rhs);
                    ctx.N = ((int)(result) < 0);
                    ctx.V = ((((lhs ^ rhs) & (lhs ^ result))) >> 31) != 0;
                }
                if (ctx.N == ctx.V) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto CheckFound;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // add   r0,  r4,   r2
                ctx.R0 = (uint)(ctx.R4 + ctx.R2);
                // lsr   r1,  r0,   #31
                ctx.R1 = ctx.R0 >> 31;
                // add   r0,  r0,   r1
                ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                // Trace with keys 10, 20, 30, 40 and r3 = 30: r2 = 3, midpoint 1 reads 20, which
                // is less, so r4 = 2; then (2 + 3) / 2 = 2 reads 30, which matches, so r4 = 2.
                // With r3 = 25 the search ends with r4 = r2 = 2 and no match.
                SearchMid: ;
                AGBModern.Scheduler.Cycles += 1u + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // asr   r1,  r0,   #1
                ctx.R1 = (uint)((int)ctx.R0 >> 1);
                // lsl   r0,  r1,   #3
                ctx.R0 = (uint)(ctx.R1 << 3);
                // add   r0,  r5
                ctx.R0 = (uint)(ctx.R0 + ctx.R5);
                // ldrh  r0,  [r0,  #4]
                ctx.R0 = Loads.Halfword(ctx.R0 + 4u, 3521958380u);
                // cmp   r0,  r3
                {
                    uint result = (uint)(ctx.R0 - ctx.R3);
                    ctx.Z = ((result) == 0);
                }
                // Only Z is computed because the branch needs only equality. A mismatch loops back
                // to SearchStep; a match stores the midpoint in r4.
                if (!(ctx.Z)) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto SearchStep;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // mov   r4,  r1
                ctx.R4 = ctx.R1;
            }
            // Entry r4 is checked again because the loop can end on the bounds test without a key
            // match. A match yields that entry's address; otherwise r1 becomes r5 + 8, the second
            // entry.
            CheckFound: ;
            AGBModern.Scheduler.Cycles += 1u + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // lsl   r0,  r4,   #3
            ctx.R0 = (uint)(ctx.R4 << 3);
            // add   r1,  r5,   r0
            ctx.R1 = (uint)(ctx.R5 + ctx.R0);
            // ldrh  r0,  [r1,  #4]
            ctx.R0 = Loads.Halfword(ctx.R1 + 4u, 3489779713u);
            // cmp   r0,  r3
            {
                uint result = (uint)(ctx.R0 - ctx.R3);
                ctx.Z = ((result) == 0);
            }
            if ((ctx.Z)) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // mov   r1,  r5
                ctx.R1 = ctx.R5;
                // add   r1,  #8
                ctx.R1 = (uint)(ctx.R1 + 8u);
            }
            // Both paths meet here with the result address in r1.
            Done: ;
            AGBModern.Scheduler.Cycles += 2u + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // add   r0,  r1,   #0
            {
                // With a zero operand the value is unchanged, so C and V always come out false,
                // and N and Z reflect the address copied into r0.
                uint lastOp2 = 0u;
                uint status = (uint)(ctx.R1 + 0u);
                ctx.N = ((int)(status) < 0);
                ctx.Z = ((status) == 0);
                ctx.C = (status < ctx.R1);
                ctx.V = ((((ctx.R1 ^ status) & (lastOp2 ^ status))) >> 31) != 0;
                ctx.R0 = status;
            }
            // pop   {r4, r5}
            {
                // Restores r4 and r5 from the slots the push wrote. The next pop reads the saved
                // lr into r1, which leaves r0 as the result.
                uint spAddress = ctx.R13;
                ctx.R4 = Read32(spAddress, 1191724808u);
                ctx.R5 = Read32(spAddress + 4u, 1191724808u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(spAddress, 2);
                ctx.R13 = spAddress + 8u;
            }
            // pop   {r1}
            {
                uint spAddress = ctx.R13;
                ctx.R1 = Read32(spAddress, 0u);
                ctx.R13 = spAddress + 4u;
            }
            // bx    r1
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // When the popped address equals the one captured on entry, the method simply returns
            // to its C# caller. A target inside the 148-byte window starting at 134471370 throws
            // JumpError; any other target is handed to IndirectJump.
            if ((target & 0xFFFFFFFEu) != r15_before) {
                if ((target & 0xFFFFFFFEu) - 134471370u < 148u) {
                    throw JumpError("sub_803DEC8", 134471516u, target);
                }
                IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// No input register is read. r0 ends holding the popped return address, not a value
        /// computed by the body.
        /// </summary>
        public static void sub_803DF60(RecompContext ctx) {
            uint r15_before = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += 2u + CPUTiming.ROMFetch(2, 3, 2, 2, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // push  {r4, r5, r6, r7, lr}
            {
                // Five registers take 20 bytes; r4 to r7 are used as working registers below and
                // are restored at the end.
                uint spBefore = ctx.R13;
                uint spWriteAddress = spBefore - 20u;
                Write32(spWriteAddress, ctx.R4);
                Write32(spWriteAddress + 4u, ctx.R5);
                Write32(spWriteAddress + 8u, ctx.R6);
                Write32(spWriteAddress + 12u, ctx.R7);
                Write32(spWriteAddress + 16u, ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(spWriteAddress, 5);
                ctx.R13 = spBefore - 20u;
            }
            // r0 and r1 are the arguments to OpenFileAndGetFileDataPtr. All six opens in this
            // method pass 138084352 in r1.
            ctx.R0 = 135225768u;
            ctx.R1 = 138084352u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl    OpenFileAndGetFileDataPtr
            ctx.R14 = 134471531u;
            OpenFileAndGetFileDataPtr(ctx);
            if (IsUnwinding && !TryResumeAt(134471530u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 4u + CPUTiming.ROMFetch(3, 1, 1, 3, 1);
            // mov   r7,  r0
            ctx.R7 = ctx.R0;
            // ldr   r0,  [r7,  #4]
            ctx.R0 = Loads.Word(ctx.R7 + 4u, 3440430352u);
            // ldr   r5,  [r0]
            ctx.R5 = Loads.Word(ctx.R0, 1310936611u);
            // ldr   r4,  [r5]
            ctx.R4 = Read32(ctx.R5, 738208768u);
            // add   r5,  #4
            ctx.R5 = (uint)(ctx.R5 + 4u);
            // r6 is the fixed target cursor and advances by 32 each block, like r5.
            ctx.R6 = 100742144u;
            // cmp   r4,  #0
            ctx.Z = ctx.R4 == 0u;
            // A zero count skips the loop entirely. The loop only tests its counter after
            // decrementing it, so without this check r4 would wrap to 0xFFFFFFFF.
            if ((ctx.Z)) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                while (true) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        HandleEvents(ctx);
                    }
                    // mov   r0,  r6
                    ctx.R0 = ctx.R6;
                    // add   r1,  r5,   #0
                    {
                        // add r1, r5, #0 leaves C and V false because it adds zero. mov r2, #32
                        // then clears N and Z, since 32 is positive and nonzero.
                        uint lastOp2 = 0u;
                        uint status = (uint)(ctx.R5 + 0u);
                        ctx.C = (status < ctx.R5);
                        ctx.V = ((((ctx.R5 ^ status) & (lastOp2 ^ status))) >> 31) != 0;
                        ctx.R1 = status;
                    }
                    // mov   r2,  #32
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R2 = 32u;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl    CpuCopy
                    ctx.R14 = 134471555u;
                    CpuCopy(ctx);
                    if (IsUnwinding && !TryResumeAt(134471554u)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // add   r6,  #32
                    ctx.R6 = (uint)(ctx.R6 + 32u);
                    // add   r5,  #32
                    ctx.R5 = (uint)(ctx.R5 + 32u);
                    // sub   r4,  #1
                    ctx.R4 = (uint)(ctx.R4 - 1u);
                    // The counter is tested after the cursors advance, so CpuCopy runs exactly
                    // once for each counted block.
                    ctx.Z = ctx.R4 == 0u;
                    if (ctx.Z) {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // add   r0,  r7,   #0
            {
                // Copies the saved pointer from r7 into r0 for CloseFile; the flags are set only
                // as a side effect.
                uint lastOp2 = 0u;
                uint status = (uint)(ctx.R7 + 0u);
                ctx.N = ((int)(status) < 0);
                ctx.Z = ((status) == 0);
                ctx.C = (status < ctx.R7);
                ctx.V = ((((ctx.R7 ^ status) & (lastOp2 ^ status))) >> 31) != 0;
                ctx.R0 = status;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl    CloseFile
            ctx.R14 = 134471571u;
            CloseFile(ctx);
            if (IsUnwinding && !TryResumeAt(134471570u)) {
                return;
            }
            // The second file follows the same pattern with two differences: the count word is
            // read from the pointer at r7 + 4 directly, one load fewer than for the first file,
            // and the target starts at 100745216, 3072 bytes above the first.
            AGBModern.Scheduler.Cycles += 2u + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
            ctx.R0 = 135225776u;
            ctx.R1 = 138084352u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl    OpenFileAndGetFileDataPtr
            ctx.R14 = 134471579u;
            OpenFileAndGetFileDataPtr(ctx);
            if (IsUnwinding && !TryResumeAt(134471578u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 3u + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
            // mov   r7,  r0
            ctx.R7 = ctx.R0;
            // ldr   r5,  [r7,  #4]
            ctx.R5 = Loads.Word(ctx.R7 + 4u, 1310281241u);
            // ldr   r4,  [r5]
            ctx.R4 = Read32(ctx.R5, 738208768u);
            // add   r5,  #4
            ctx.R5 = (uint)(ctx.R5 + 4u);
            ctx.R6 = 100745216u;
            // cmp   r4,  #0
            ctx.Z = ctx.R4 == 0u;
            if ((ctx.Z)) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                while (true) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        HandleEvents(ctx);
                    }
                    // mov   r0,  r6
                    ctx.R0 = ctx.R6;
                    // add   r1,  r5,   #0
                    {
                        uint lastOp2 = 0u;
                        uint status = (uint)(ctx.R5 + 0u);
                        ctx.C = (status < ctx.R5);
                        ctx.V = ((((ctx.R5 ^ status) & (lastOp2 ^ status))) >> 31) != 0;
                        ctx.R1 = status;
                    }
                    // mov   r2,  #32
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R2 = 32u;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl    CpuCopy
                    ctx.R14 = 134471601u;
                    CpuCopy(ctx);
                    if (IsUnwinding && !TryResumeAt(134471600u)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // add   r6,  #32
                    ctx.R6 = (uint)(ctx.R6 + 32u);
                    // add   r5,  #32
                    ctx.R5 = (uint)(ctx.R5 + 32u);
                    // sub   r4,  #1
                    ctx.R4 = (uint)(ctx.R4 - 1u);
                    ctx.Z = ctx.R4 == 0u;
                    if (ctx.Z) {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // add   r0,  r7,   #0
            {
                uint lastOp2 = 0u;
                uint status = (uint)(ctx.R7 + 0u);
                ctx.N = ((int)(status) < 0);
                ctx.Z = ((status) == 0);
                ctx.C = (status < ctx.R7);
                ctx.V = ((((ctx.R7 ^ status) & (lastOp2 ^ status))) >> 31) != 0;
                ctx.R0 = status;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl    CloseFile
            ctx.R14 = 134471617u;
            CloseFile(ctx);
            if (IsUnwinding && !TryResumeAt(134471616u)) {
                return;
            }
            // For the last four opens, r4 holds 138084352 and each call takes its r1 from r4
            // rather than loading the constant again. Their results are not closed here; they are
            // stored at 33746068, 33746072, 33746076 and 33746080.
            AGBModern.Scheduler.Cycles += 2u + CPUTiming.ROMFetch(4, 2, 1, 1, 1);
            ctx.R0 = 135225784u;
            ctx.R4 = 138084352u;
            // add   r1,  r4,   #0
            {
                uint lastOp2 = 0u;
                uint status = (uint)(ctx.R4 + 0u);
                ctx.N = ((int)(status) < 0);
                ctx.Z = ((status) == 0);
                ctx.C = (status < ctx.R4);
                ctx.V = ((((ctx.R4 ^ status) & (lastOp2 ^ status))) >> 31) != 0;
                ctx.R1 = status;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl    OpenFileAndGetFileDataPtr
            ctx.R14 = 134471627u;
            OpenFileAndGetFileDataPtr(ctx);
            if (IsUnwinding && !TryResumeAt(134471626u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 2u + CPUTiming.ROMFetch(4, 2, 1, 2, 1);
            // Stores the returned pointer at its fixed address before the next open overwrites r0.
            ctx.R1 = 33746068u;
            // str   r0,  [r1]
            AGBModern.Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = 135225796u;
            // add   r1,  r4,   #0
            {
                uint lastOp2 = 0u;
                uint status = (uint)(ctx.R4 + 0u);
                ctx.N = ((int)(status) < 0);
                ctx.Z = ((status) == 0);
                ctx.C = (status < ctx.R4);
                ctx.V = ((((ctx.R4 ^ status) & (lastOp2 ^ status))) >> 31) != 0;
                ctx.R1 = status;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl    OpenFileAndGetFileDataPtr
            ctx.R14 = 134471639u;
            OpenFileAndGetFileDataPtr(ctx);
            if (IsUnwinding && !TryResumeAt(134471638u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 2u + CPUTiming.ROMFetch(4, 2, 1, 2, 1);
            ctx.R1 = 33746072u;
            // str   r0,  [r1]
            AGBModern.Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = 135225804u;
            // add   r1,  r4,   #0
            {
                uint lastOp2 = 0u;
                uint status = (uint)(ctx.R4 + 0u);
                ctx.N = ((int)(status) < 0);
                ctx.Z = ((status) == 0);
                ctx.C = (status < ctx.R4);
                ctx.V = ((((ctx.R4 ^ status) & (lastOp2 ^ status))) >> 31) != 0;
                ctx.R1 = status;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl    OpenFileAndGetFileDataPtr
            ctx.R14 = 134471651u;
            OpenFileAndGetFileDataPtr(ctx);
            if (IsUnwinding && !TryResumeAt(134471650u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 2u + CPUTiming.ROMFetch(4, 2, 1, 2, 1);
            ctx.R1 = 33746076u;
            // str   r0,  [r1]
            AGBModern.Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = 135225812u;
            // add   r1,  r4,   #0
            {
                uint lastOp2 = 0u;
                uint status = (uint)(ctx.R4 + 0u);
                ctx.N = ((int)(status) < 0);
                ctx.Z = ((status) == 0);
                ctx.C = (status < ctx.R4);
                ctx.V = ((((ctx.R4 ^ status) & (lastOp2 ^ status))) >> 31) != 0;
                ctx.R1 = status;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl    OpenFileAndGetFileDataPtr
            ctx.R14 = 134471663u;
            OpenFileAndGetFileDataPtr(ctx);
            if (IsUnwinding && !TryResumeAt(134471662u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 3u + CPUTiming.ROMFetch(1, 1, 1, 3, 1);
            ctx.R1 = 33746080u;
            // str   r0,  [r1]
            AGBModern.Memory.Write32(ctx.R1, ctx.R0);
            // pop   {r4, r5, r6, r7}
            {
                // Restores r4 to r7, including r4, which this method overwrote for the last four
                // opens.
                uint spAddress = ctx.R13;
                ctx.R4 = Read32(spAddress, 1191200512u);
                ctx.R5 = Read32(spAddress + 4u, 1191200512u);
                ctx.R6 = Read32(spAddress + 8u, 1191200512u);
                ctx.R7 = Read32(spAddress + 12u, 1191200512u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(spAddress, 4);
                ctx.R13 = spAddress + 16u;
            }
            // pop   {r0}
            {
                // The saved lr is popped into r0, not r1, and becomes the jump target below.
                uint spAddress = ctx.R13;
                ctx.R0 = Read32(spAddress, 1638425000u);
                ctx.R13 = spAddress + 4u;
            }
            // bx    r0
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A return to the captured address ends the method normally. A target inside the
            // 202-byte window starting at 134471522 throws JumpError; any other target goes to
            // IndirectJump.
            if ((target & 0xFFFFFFFEu) != r15_before) {
                if ((target & 0xFFFFFFFEu) - 134471522u < 202u) {
                    throw JumpError("sub_803DF60", 134471670u, target);
                }
                IndirectJump(ctx, target);
            }
        }
    }
}
