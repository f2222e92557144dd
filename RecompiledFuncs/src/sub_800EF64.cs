/*
 * Runs four routines on the register context ctx, charging each step's cost to Scheduler.Cycles
 * and calling Recomp.HandleEvents whenever the total reaches Scheduler.NextEvent. sub_800F034,
 * sub_800F094 and sub_800F078 manage a 16-byte buffer whose address is kept in the word at
 * 33796308. sub_800F034 allocates the buffer if that slot is empty and then resets its two 8-byte
 * entries to 0xFFFFFFFF and 0. sub_800F094 does the same reset without allocating, and sub_800F078
 * frees the buffer and zeroes the slot. sub_800EF64 walks two 36-byte records in the block whose
 * address is kept at 33796304, calls helpers chosen by each record's state word, and clears the
 * record. Every routine saves registers on the guest stack, pops its return address into R0, and
 * compares it with the incoming R14; a call made while Recomp.IsUnwinding is set ends the routine
 * at once unless Recomp.TryResumeAt accepts its resume address.
 */
using static AGBModern.Memory;
using static LibRecomp.Loads;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Handles the records at offsets 4 and 40 of the block pointed to by the word at 33796304,
        /// choosing the work from each record's first word.
        /// </summary>
        public static void sub_800EF64(RecompContext ctx) {
            // Bit 0 of the return address is the Thumb-state bit. It is dropped here and from the
            // popped target at the end, so only the address part is compared.
            var savedReturn = ctx.R14 & ~1U;
            // Charges the entry cost first, so events that are already due are handled before any
            // guest memory is touched.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7,3,2,1,0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            /* push	{r4, r5, r6, r7, lr} */
            uint sp41 = ctx.R13;
            // The stack grows down. Five words (R4 to R7, then the return address from R14) fill
            // the 20 bytes below the incoming R13, with the lowest register at the lowest address.
            uint sp42 = sp41 - 20;
            Write32(sp42, ctx.R4);
            Write32(sp42 + 4, ctx.R5);
            Write32(sp42 + 8, ctx.R6);
            Write32(sp42 + 12, ctx.R7);
            Write32(sp42 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp42, 5);
            ctx.R13 = sp41 - 20;
            // R8 and R9 can't be stored directly, so they are copied through R6 and R7, which are
            // already saved, into a second 8-byte frame. The epilogue pops this frame first.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            uint sp43 = ctx.R13;
            uint sp44 = sp43 - 8;
            Write32(sp44, ctx.R6);
            Write32(sp44 + 4, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp44, 2);
            ctx.R13 = sp43 - 8;
            // R9 keeps the address of the slot, not the block pointer itself. The pointer is read
            // again on every pass and after the first state-3 call, so a change made by a helper
            // is picked up.
            ctx.R0 = 33796304;
            ctx.R9 = ctx.R0;
            // R8 is the byte offset of the current record (4, then 40) and R7 is that offset minus
            // 4; both advance by 36. R6 stays 0 and is the value used to clear words. R5 counts
            // the passes left.
            ctx.R1 = 4;
            ctx.R8 = ctx.R1;
            /* movs	r7, #0 */
            ctx.R7 = 0;
            /* movs	r6, #0 */
            ctx.R6 = 0;
            /* movs	r5, #1 */
            ctx.R5 = 1;
            // Runs exactly twice: R5 starts at 1, drops by one at the end of each pass, and the
            // loop exits once it goes negative.
            while (true) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3,0,2,0,2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = ctx.R9;
                // R1 is the block base, and the record's first word sits at base + 4 + R7.
                ctx.R1 = Word(ctx.R0, 432019904);
                /* adds	r0, r1, #4 */
                ctx.R0 = ctx.R1 + 4;
                /* adds	r0, r0, r7 */
                ctx.R0 = ctx.R0 + ctx.R7;
                /* ldr	r0, [r0, #0] */
                ctx.R0 = Word(ctx.R0, 3494432840);
                // A zero first word marks an unused record; it is skipped with no calls and no
                // writes.
                uint entry = ctx.R0;
                /* cmp	r0, #0 */
                ctx.Z = entry == 0U;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3,0,1,0,1);
                    ctx.R0 = ctx.R8;
                    // R4 = base + R8 is the address just read, so the same word is read again as
                    // the state. R4 stays the record pointer for the rest of the pass and must
                    // survive the calls below.
                    ctx.R4 = ctx.R1 + ctx.R0;
                    ctx.R0 = Word(ctx.R4, 3490107398);
                    uint state = ctx.R0;
                    uint stateRef = 3U;
                    uint stateDiff = state - stateRef;
                    ctx.N = (int)stateDiff < 0;
                    ctx.Z = stateDiff == 0U;
                    ctx.C = state >= stateRef;
                    // The flags follow a compare of state with 3. Z is set on equality, C when
                    // state >= 3 unsigned, and V on signed overflow; for example, 0x80000000 - 3 =
                    // 0x7FFFFFFD leaves N clear and V set.
                    ctx.V = ((state ^ stateRef) & (state ^ stateDiff)) >> 31 != 0U;
                    // Stays true for states 3 and 4, which go on to the offset-4 check below; the
                    // other paths clear it.
                    bool checkPending = true;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0,0,2,1,1);
                        // State 3: sub_8005674 receives the record's words at offsets 8 and 24 in
                        // R0 and R1.
                        ctx.R0 = Word(ctx.R4 + 8, 4160157686);
                        ctx.R1 = Word(ctx.R4 + 24, 4217830246);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        // R14 is set to the resume address plus one, the pair given to TryResumeAt
                        // below. If resumption is refused while unwinding, the method returns
                        // without running its epilogue, so the saved registers and R13 are not
                        // restored.
                        ctx.R14 = 134279081;
                        Funcs.sub_8005674(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134279080)) {
                            return;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2,0,1,1,1);
                        ctx.R1 = ctx.R9;
                        // The first word of the block selects the follow-up: 0 calls sub_8005770,
                        // 1 calls sub_809971C, and any other value calls nothing.
                        ctx.R0 = Word(ctx.R1, 671098880);
                        ctx.R0 = Word(ctx.R0, 3490435083);
                        uint flag = ctx.R0;
                        uint flagRef = 0U;
                        uint flagDiff = flag - flagRef;
                        ctx.N = (int)flagDiff < 0;
                        ctx.Z = flagDiff == 0U;
                        ctx.C = flag >= flagRef;
                        ctx.V = ((flag ^ flagRef) & (flag ^ flagDiff)) >> 31 != 0U;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(0,0,2,4,1);
                            // Arguments: R0 is record word 12; R1 is word 24 of the object whose
                            // address is at record offset 8; R2 and R3 are record words 28 and 32.
                            ctx.R0 = Word(ctx.R4 + 12, 1770613129);
                            ctx.R1 = Word(ctx.R4 + 8, 1776445922);
                            ctx.R1 = Word(ctx.R1 + 24, 1780705827);
                            ctx.R2 = Word(ctx.R4 + 28, 4160157686);
                            ctx.R3 = Word(ctx.R4 + 32, 4224515020);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            ctx.R14 = 134279129;
                            Funcs.sub_8005770(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134279128)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                            // Subtracting 1 and testing for zero matches a first word of exactly
                            // 1.
                            uint flagNext = ctx.R0 - 0x00000001U;
                            ctx.Z = flagNext == 0U;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            } else {
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5,0,1,2,1);
                                ctx.R0 = Word(ctx.R4 + 8, 1759537376);
                                // R1 is word 24 of the object at record offset 8, the same value
                                // that sub_8005770 receives in R1 on the 0 path.
                                ctx.R1 = Word(ctx.R0 + 24, 806367248);
                                ctx.R0 = Word(ctx.R4 + 12, 83887360);
                                uint offset = ctx.R0;
                                uint step = 16U;
                                uint sum = offset + step;
                                ctx.V = ((offset ^ sum) & (step ^ sum)) >> 31 != 0U;
                                ctx.R0 = sum;
                                // Shifting left by 20 and then right by 16 keeps the low 12 bits
                                // of (offset + 16) and multiplies them by 16. For offset 5: 21 <<
                                // 20 = 0x01500000, and >> 16 gives 0x150 = 336.
                                ctx.R0 = ctx.R0 << 20;
                                uint shifted = ctx.R0 >> 16;
                                // C takes bit 15 of the left-shifted value, which is the last bit
                                // pushed out by the right shift.
                                ctx.C = (ctx.R0 & 32768U) != 0U;
                                ctx.R0 = shifted;
                                uint length = 16U;
                                ctx.N = (int)length < 0;
                                ctx.Z = length == 0U;
                                // R2 = 16 is the third argument to sub_809971C.
                                ctx.R2 = length;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                ctx.R14 = 134279113;
                                Funcs.sub_809971C(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134279112)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            }
                        }
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                        // The state is known not to be 3 here, so this unsigned lower-or-same test
                        // only catches states below 3. Those skip the offset-4 check but still
                        // have their first word cleared.
                        uint kind = ctx.R0;
                        uint kindLimit = 3U;
                        uint kindDiff = kind - kindLimit;
                        ctx.Z = kindDiff == 0U;
                        ctx.C = kind >= kindLimit;
                        if (!ctx.C || ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            checkPending = false;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                            // States above 3: only 4 does any work, and larger values just clear
                            // checkPending.
                            uint mode = ctx.R0;
                            uint modeRef = 4U;
                            uint modeDiff = mode - modeRef;
                            ctx.N = (int)modeDiff < 0;
                            ctx.Z = modeDiff == 0U;
                            ctx.C = mode >= modeRef;
                            ctx.V = ((mode ^ modeRef) & (mode ^ modeDiff)) >> 31 != 0U;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                ctx.R14 = 134279135;
                                // State 4: the five-call sequence below runs only when
                                // GetMainLoopsUnk leaves exactly 1 in R0. Otherwise it is skipped
                                // and only sub_8009A1C runs.
                                Funcs.GetMainLoopsUnk(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134279134)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                                uint loops = ctx.R0;
                                uint loopsRef = 1U;
                                uint loopsDiff = loops - loopsRef;
                                ctx.N = (int)loopsDiff < 0;
                                ctx.Z = loopsDiff == 0U;
                                ctx.C = loops >= loopsRef;
                                ctx.V = ((loops ^ loopsRef) & (loops ^ loopsDiff)) >> 31 != 0U;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                                    // sub_800CD64 receives R0 = 0 and R1 = 1.
                                    ctx.R0 = 0;
                                    uint enable = 1U;
                                    ctx.N = (int)enable < 0;
                                    ctx.Z = enable == 0U;
                                    ctx.R1 = enable;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                    ctx.R14 = 134279147;
                                    Funcs.sub_800CD64(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134279146)) {
                                        return;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                                    uint firstArg = 0U;
                                    ctx.N = (int)firstArg < 0;
                                    ctx.Z = firstArg == 0U;
                                    // sub_8052210 receives R0 = 0.
                                    ctx.R0 = firstArg;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                    ctx.R14 = 134279153;
                                    Funcs.sub_8052210(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134279152)) {
                                        return;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                                    // sub_803EAF0 receives R0 = 5 and R1 = 0.
                                    ctx.R0 = 5;
                                    uint secondArg = 0U;
                                    ctx.N = (int)secondArg < 0;
                                    ctx.Z = secondArg == 0U;
                                    ctx.R1 = secondArg;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                    ctx.R14 = 134279161;
                                    Funcs.sub_803EAF0(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134279160)) {
                                        return;
                                    }
                                    // The next two calls set no argument registers, so they see
                                    // whatever the previous call left in them.
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                    ctx.R14 = 134279165;
                                    Funcs.WaitForNextFrameAndAdvanceRNG(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134279164)) {
                                        return;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                    ctx.R14 = 134279169;
                                    Funcs.xxx_call_update_bg_vram(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134279168)) {
                                        return;
                                    }
                                }
                                // Runs for every state-4 record, after the optional sequence, with
                                // record words 8, 12, 16 and 20 as arguments. It relies on R4
                                // still holding the record pointer after the calls.
                                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(0,0,2,3,1);
                                ctx.R0 = Word(ctx.R4 + 8, 1763862818);
                                ctx.R1 = Word(ctx.R4 + 12, 1768122723);
                                ctx.R2 = Word(ctx.R4 + 16, 4160419834);
                                ctx.R3 = Word(ctx.R4 + 20, 4245224712);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                ctx.R14 = 134279181;
                                Funcs.sub_8009A1C(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134279180)) {
                                    return;
                                }
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                checkPending = false;
                            }
                        }
                    }
                    // Reached only for states 3 and 4. A nonzero word at offset 4 is passed in R0
                    // to CloseEffectFile and then overwritten with R6 (zero).
                    if (checkPending) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
                        ctx.R0 = Word(ctx.R4 + 4, 3489845250);
                        uint pending = ctx.R0;
                        uint pendingRef = 0U;
                        uint pendingDiff = pending - pendingRef;
                        ctx.N = (int)pendingDiff < 0;
                        ctx.Z = pendingDiff == 0U;
                        ctx.C = pending >= pendingRef;
                        ctx.V = ((pending ^ pendingRef) & (pending ^ pendingDiff)) >> 31 != 0U;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            ctx.R14 = 134279191;
                            Funcs.CloseEffectFile(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134279190)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(0,1,0,0,0);
                            Write32(ctx.R4 + 4, ctx.R6);
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(0,1,0,0,0);
                    // Unless a call ends the routine early, every nonzero record has its first
                    // word zeroed here, whatever its state, so a later call skips it.
                    Write32(ctx.R4, ctx.R6);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6,0,0,0,0);
                ctx.R0 = 36;
                // Both offsets advance by the 36-byte record size: the first pass uses base+4 and
                // the second base+40.
                ctx.R8 = ctx.R8 + ctx.R0;
                ctx.R7 = ctx.R7 + 36;
                ctx.R5 = ctx.R5 - 1;
                uint remaining = ctx.R5;
                uint remainingRef = 0U;
                uint remainingDiff = remaining - remainingRef;
                ctx.N = (int)remainingDiff < 0;
                ctx.Z = remainingDiff == 0U;
                ctx.C = remaining >= remainingRef;
                ctx.V = ((remaining ^ remainingRef) & (remaining ^ remainingDiff)) >> 31 != 0U;
                // N != V is the signed less-than test. After the first pass R5 = 0, so the loop
                // repeats; after the second R5 = 0xFFFFFFFF sets N with V clear, and the loop
                // exits.
                if (ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1,0,2,1,2);
            uint sp45 = ctx.R13;
            uint sp46 = sp45;
            // Pops the copies of R8 and R9 through R3 and R4 and moves them back, so R3 returns
            // holding the caller's R8. The four-word pop then restores R4 to R7.
            ctx.R3 = Read32(sp46, 1184974497);
            ctx.R4 = Read32(sp46 + 4, 1184974497);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp46, 2);
            ctx.R13 = sp45 + 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint sp47 = ctx.R13;
            uint sp48 = sp47;
            ctx.R4 = Read32(sp48, 1191200512);
            ctx.R5 = Read32(sp48 + 4, 1191200512);
            ctx.R6 = Read32(sp48 + 8, 1191200512);
            ctx.R7 = Read32(sp48 + 12, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp48, 4);
            ctx.R13 = sp47 + 16;
            uint sp49 = ctx.R13;
            uint sp50 = sp49;
            // The saved return address is popped into R0, so R0 carries no result back to the
            // caller.
            ctx.R0 = Read32(sp50, 0);
            ctx.R13 = sp49 + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0U);
            // A target equal to the entry R14 is a normal return. A different address inside the
            // 204-byte window starting at 134279014 raises JumpError, and any other address is
            // dispatched through Recomp.IndirectJump.
            if ((target & 0xFFFFFFFEU) != savedReturn) {
                if ((target & 0xFFFFFFFEU) - 134279014 < 204) {
                    throw Recomp.JumpError("sub_800EF64", 134279216, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Makes sure a 16-byte buffer is stored at slot 33796308, then resets both of its 8-byte
        /// entries to (0xFFFFFFFF, 0).
        /// </summary>
        public static void sub_800F034(RecompContext ctx) {
            var savedReturn = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2,2,1,2,0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            /* push	{r4, r5, r6, lr} */
            uint sp47 = ctx.R13;
            uint sp48 = sp47 - 16;
            Write32(sp48, ctx.R4);
            Write32(sp48 + 4, ctx.R5);
            Write32(sp48 + 8, ctx.R6);
            Write32(sp48 + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp48, 4);
            ctx.R13 = sp47 - 16;
            // R4 holds the slot address, four bytes past the slot that sub_800EF64 reads.
            ctx.R4 = 33796308;
            ctx.R0 = Word(ctx.R4, 3506950407);
            uint buffer = ctx.R0;
            uint bufferRef = 0U;
            uint bufferDiff = buffer - bufferRef;
            ctx.Z = bufferDiff == 0U;
            ctx.C = buffer >= bufferRef;
            ctx.V = ((buffer ^ bufferRef) & (buffer ^ bufferDiff)) >> 31 != 0U;
            // A nonzero slot means the buffer already exists, so allocation is skipped; the reset
            // loop below runs in both cases.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                // MemoryAlloc receives 16 in R0 and 11 in R1. The pointer it leaves in R0 is
                // stored in the slot right away.
                ctx.R0 = 16;
                uint allocArg = 11U;
                ctx.N = (int)allocArg < 0;
                ctx.Z = allocArg == 0U;
                ctx.R1 = allocArg;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134279239;
                Funcs.MemoryAlloc(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134279238)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2,1,1,0,0);
                Write32(ctx.R4, ctx.R0);
                uint clearSize = 16U;
                ctx.N = (int)clearSize < 0;
                ctx.Z = clearSize == 0U;
                ctx.R1 = clearSize;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134279247;
                // Write32 is given no context, so R0 still holds the new pointer, and MemoryClear8
                // zeroes the 16 new bytes before the loop writes them again.
                Funcs.MemoryClear8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134279246)) {
                    return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5,0,0,0,0);
            ctx.R3 = 0;
            ctx.R6 = ctx.R4;
            ctx.R5 = 1;
            // 0 - 1 wraps to 0xFFFFFFFF, the value written to each entry's first word; R4 = 0 goes
            // to its second word.
            ctx.R5 = 0U - ctx.R5;
            ctx.R4 = 0;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4,2,3,0,1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Entry i covers buffer bytes 8*i to 8*i+7, and the buffer pointer is read from
                // the slot again on each pass.
                ctx.R0 = Word(ctx.R6, 411113601);
                ctx.R2 = ctx.R3 << 3;
                ctx.R1 = ctx.R0 + ctx.R2;
                Write32(ctx.R1, ctx.R5);
                ctx.R0 = ctx.R0 + 4;
                ctx.R0 = ctx.R0 + ctx.R2;
                Write32(ctx.R0, ctx.R4);
                ctx.R3 = ctx.R3 + 1;
                uint index = ctx.R3;
                uint indexLimit = 1U;
                uint indexDiff = index - indexLimit;
                ctx.N = (int)indexDiff < 0;
                ctx.Z = indexDiff == 0U;
                ctx.C = index >= indexLimit;
                ctx.V = ((index ^ indexLimit) & (index ^ indexDiff)) >> 31 != 0U;
                // Signed greater-than: the loop exits once R3 exceeds 1. Indexes 0 and 1 are
                // written, covering all 16 bytes: offsets 0 and 4 on the first pass, 8 and 12 on
                // the second.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0,0,1,1,1);
            uint sp53 = ctx.R13;
            uint sp54 = sp53;
            ctx.R4 = Read32(sp54, 1191200512);
            ctx.R5 = Read32(sp54 + 4, 1191200512);
            ctx.R6 = Read32(sp54 + 8, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp54, 3);
            ctx.R13 = sp53 + 12;
            uint sp55 = ctx.R13;
            uint sp56 = sp55;
            // The return address is popped into R0, replacing the buffer pointer that was there.
            ctx.R0 = Read32(sp56, 0);
            ctx.R13 = sp55 + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0U);
            if ((target & 0xFFFFFFFEU) != savedReturn) {
                // A return to the entry R14 passes through; other targets inside the 66-byte
                // window from 134279222 raise JumpError, and the rest go to IndirectJump.
                if ((target & 0xFFFFFFFEU) - 134279222 < 66) {
                    throw Recomp.JumpError("sub_800F034", 134279280, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Releases the buffer at slot 33796308. A nonzero pointer goes in R0 to MemoryFree and the
        /// slot is then zeroed; an empty slot is left alone, so a second call frees nothing.
        /// </summary>
        public static void sub_800F078(RecompContext ctx) {
            var savedReturn = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2,2,1,2,0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp49 = ctx.R13;
            uint sp50 = sp49 - 8;
            Write32(sp50, ctx.R4);
            Write32(sp50 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp50, 2);
            ctx.R13 = sp49 - 8;
            ctx.R4 = 33796308;
            ctx.R0 = Word(ctx.R4, 3489910787);
            uint buffer = ctx.R0;
            uint bufferRef = 0U;
            uint bufferDiff = buffer - bufferRef;
            ctx.N = (int)bufferDiff < 0;
            ctx.Z = bufferDiff == 0U;
            ctx.C = buffer >= bufferRef;
            ctx.V = ((buffer ^ bufferRef) & (buffer ^ bufferDiff)) >> 31 != 0U;
            uint cleared;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134279303;
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134279302)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                // Zero is stored only after MemoryFree returns, so a later sub_800F034 finds the
                // slot empty and allocates a new buffer.
                cleared = 0U;
                ctx.N = (int)cleared < 0;
                ctx.Z = cleared == 0U;
                ctx.R0 = cleared;
                Write32(ctx.R4, ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0,0,1,1,1);
            uint sp57 = ctx.R13;
            uint sp58 = sp57;
            ctx.R4 = Read32(sp58, 1191200512);
            ctx.R13 = sp57 + 4;
            uint sp59 = ctx.R13;
            uint sp60 = sp59;
            // Only R4 and the return address were saved, so this frame is two words, and the
            // return address ends up in R0.
            ctx.R0 = Read32(sp60, 2966728916);
            ctx.R13 = sp59 + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0U);
            if ((target & 0xFFFFFFFEU) != savedReturn) {
                // Checks the popped target against the entry R14; a mismatch inside the 26-byte
                // window from 134279290 raises JumpError, and any other mismatch is dispatched
                // indirectly.
                if ((target & 0xFFFFFFFEU) - 134279290 < 26) {
                    throw Recomp.JumpError("sub_800F078", 134279310, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Performs the same entry reset as sub_800F034 but never allocates. It uses whatever
        /// pointer the slot 33796308 holds, so a buffer must already be stored there.
        /// </summary>
        public static void sub_800F094(RecompContext ctx) {
            var savedReturn = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3,2,2,0,1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            /* push	{r4, r5, r6, lr} */
            uint sp51 = ctx.R13;
            uint sp52 = sp51 - 16;
            Write32(sp52, ctx.R4);
            Write32(sp52 + 4, ctx.R5);
            Write32(sp52 + 8, ctx.R6);
            Write32(sp52 + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp52, 4);
            ctx.R13 = sp51 - 16;
            ctx.R3 = 0;
            // R6 is the slot address; R5 becomes 0xFFFFFFFF and R4 is 0, the two values written to
            // each entry.
            ctx.R6 = 33796308;
            ctx.R5 = 1;
            ctx.R5 = 0U - ctx.R5;
            ctx.R4 = 0;
            uint index;
            uint indexLimit;
            uint indexDiff;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4,2,3,0,1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pass i writes 0xFFFFFFFF at buffer+8*i and 0 at buffer+8*i+4, for i = 0 and 1.
                ctx.R0 = Word(ctx.R6, 411113601);
                ctx.R2 = ctx.R3 << 3;
                ctx.R1 = ctx.R0 + ctx.R2;
                Write32(ctx.R1, ctx.R5);
                ctx.R0 = ctx.R0 + 4;
                ctx.R0 = ctx.R0 + ctx.R2;
                Write32(ctx.R0, ctx.R4);
                ctx.R3 = ctx.R3 + 1;
                index = ctx.R3;
                indexLimit = 1U;
                indexDiff = index - indexLimit;
                ctx.N = (int)indexDiff < 0;
                ctx.Z = indexDiff == 0U;
                ctx.C = index >= indexLimit;
                ctx.V = ((index ^ indexLimit) & (index ^ indexDiff)) >> 31 != 0U;
                // Exits when R3 is signed-greater than 1, which happens after the second pass.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0,0,1,1,1);
            uint sp61 = ctx.R13;
            uint sp62 = sp61;
            ctx.R4 = Read32(sp62, 1191200512);
            ctx.R5 = Read32(sp62 + 4, 1191200512);
            ctx.R6 = Read32(sp62 + 8, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp62, 3);
            ctx.R13 = sp61 + 12;
            uint sp63 = ctx.R13;
            uint sp64 = sp63;
            // The return address is popped into R0, so R0 no longer holds the buffer address.
            ctx.R0 = Read32(sp64, 0);
            ctx.R13 = sp63 + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0U);
            if ((target & 0xFFFFFFFEU) != savedReturn) {
                // A mismatched target inside the 42-byte window from 134279318 raises JumpError;
                // other mismatches are dispatched indirectly.
                if ((target & 0xFFFFFFFEU) - 134279318 < 42) {
                    throw Recomp.JumpError("sub_800F094", 134279352, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
