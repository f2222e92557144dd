/*
 * Three routines run machine-level functions against an emulated ARM register context and memory,
 * charging each step's cycles to the scheduler and servicing due events at entry and at loop
 * heads. Each routine pushes the registers it uses onto the emulated stack, reserves scratch
 * space, works, then pops and returns through a popped address. That address is checked against
 * the link value captured at entry, and any mismatch is sent to IndirectJump or rejected with
 * JumpError. One routine compacts an eight-slot table. The other two fill an 8-byte stack buffer
 * through a helper and pass it to unk_PrintMoveDescription.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static AGBModern.Scheduler;
namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes R0 as the base of a table of eight 8-byte slots and R1 as a slot index. It
            /// zeroes the first byte of that slot and of each following slot whose first byte has
            /// both bits 0 and 1 set. It then moves every slot with bit 0 still set to the front,
            /// in order, through a 64-byte stack buffer, marks the rest empty, and copies all 64
            /// bytes back.
            /// </summary>
            public static void RemoveLinkSequenceFromMoves8(RecompContext ctx)
            {
                // The link value with bit 0 cleared is kept so the popped return address can be
                // compared with it at the end.
                uint targetAddress = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += ROMFetch(6, 2, 2, 0, 0);
                // Events are serviced before any memory work, so anything they change is seen by
                // this call.
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                uint stackPointer = ctx.R13;
                // Five words, R4–R7 and R14, go below the stack pointer with R4 at the lowest
                // address. This is the same layout the epilogue reads back in order.
                uint pushBase = stackPointer - 20;
                Write32(pushBase, ctx.R4);
                Write32(pushBase + 4, ctx.R5);
                Write32(pushBase + 8, ctx.R6);
                Write32(pushBase + 12, ctx.R7);
                Write32(pushBase + 16, ctx.R14);
                // Back-to-back word stores cost less than separate ones, and SequentialSaving
                // returns that difference so it is refunded.
                Scheduler.Cycles -= SequentialSaving(pushBase, 5);
                ctx.R13 = stackPointer - 20;
                // Sixty-four bytes give one 8-byte buffer slot for each of the eight table slots.
                // The buffer is used by the compaction and copy-back loops.
                ctx.R13 = ctx.R13 - 64;
                // R6 keeps the table base for the whole routine, because R0 is reused at once for
                // address arithmetic.
                ctx.R6 = ctx.R0;
                // The slot address is index times 8 plus the base. For example, R1 = 2 gives base
                // + 16, and only that slot's first byte is zeroed.
                ctx.R0 = ctx.R1 << 3;
                ctx.R0 = ctx.R0 + ctx.R6;
                ctx.R2 = 0x00000000;
                Write8(ctx.R0, (byte)ctx.R2);
                ctx.R3 = ctx.R1 + 1;
                uint startIndex = ctx.R3;
                uint startLimit = 7;
                // The N, Z and V flags emulate a signed compare with 7. The condition below is
                // true only when R3 > 7, so clearing slot 7 skips the follow-on scan.
                uint startDiff = startIndex - startLimit;
                ctx.N = (int)startDiff < 0;
                ctx.Z = startDiff == 0;
                ctx.V = (int)((startIndex ^ startLimit) & (startIndex ^ startDiff)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
                    ctx.R0 = ctx.R3 << 3;
                    ctx.R4 = ctx.R6 + ctx.R0;
                    // This reads the first byte of the slot right after the one just cleared.
                    ctx.R1 = Read8(ctx.R4, 1074282504);
                    ctx.R0 = 1;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    uint firstFlag = ctx.R0;
                    ctx.Z = firstFlag == 0;
                    // If bit 0 is clear, the chain ends before anything more is cleared.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 2;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        uint secondFlag = ctx.R0;
                        ctx.Z = secondFlag == 0;
                        // If bit 1 is clear, the chain also ends. Both bits must be set for a slot
                        // to be cleared as part of the chain.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                            // R12 holds the zero to store. R7 and R5 hold masks 1 and 2, and R2
                            // walks the slots alongside R4.
                            ctx.R12 = ctx.R2;
                            ctx.R7 = 0x00000001;
                            ctx.R2 = ctx.R4;
                            ctx.R5 = 0x00000002;
                            // Each pass clears the slot at R4, steps to the next slot and tests
                            // it. Trace: R1 = 2, slot 3 = 0x03, slot 4 = 0x03, slot 5 = 0x01.
                            // Slots 2, 3 and 4 are zeroed, and the loop stops at slot 5 because
                            // bit 1 is clear, leaving slot 5 unchanged.
                            while (true)
                            {
                                Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                                // Events are serviced on every pass, so the emulated clock stays
                                // current while the chain is long.
                                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                                ctx.R0 = ctx.R12;
                                Write8(ctx.R4, (byte)ctx.R0);
                                ctx.R2 = ctx.R2 + 8;
                                ctx.R3 = ctx.R3 + 1;
                                uint loopIndex = ctx.R3;
                                uint loopLimit = 7;
                                uint loopDiff = loopIndex - loopLimit;
                                ctx.N = (int)loopDiff < 0;
                                ctx.Z = loopDiff == 0;
                                ctx.V = (int)((loopIndex ^ loopLimit) & (loopIndex ^ loopDiff)) < 0;
                                // The loop stops after index 7, so at most the slots up to the
                                // last one are touched.
                                if (!ctx.Z && ctx.N == ctx.V)
                                {
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                                ctx.R4 = ctx.R2;
                                ctx.R1 = Read8(ctx.R2, 1074282504);
                                ctx.R0 = ctx.R7;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                uint loopFirstFlag = ctx.R0;
                                ctx.Z = loopFirstFlag == 0;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R5;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                uint loopSecondFlag = ctx.R0;
                                ctx.Z = loopSecondFlag == 0;
                                if (ctx.Z)
                                {
                                    // Unlike the other two exits, this exit adds no extra fetch
                                    // charge.
                                    break;
                                }
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                }
                Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                // R4 counts the slots kept and R5 is the next free buffer position. R3 starts at
                // 7, and the loop below leaves only when R3 becomes negative, which gives eight
                // passes.
                ctx.R4 = 0x00000000;
                ctx.R7 = 0x00000001;
                ctx.R2 = ctx.R6;
                ctx.R5 = ctx.R13;
                ctx.R3 = 0x00000007;
                while (true)
                {
                    Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    ctx.R1 = Read8(ctx.R2, 1074282504);
                    ctx.R0 = ctx.R7;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    uint keepFlag = ctx.R0;
                    ctx.Z = keepFlag == 0;
                    // Only slots with bit 0 set survive. Slots zeroed above fail this test and are
                    // dropped from the compacted order.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 2, 1);
                        // Both words of the slot are copied to the next buffer position, which
                        // keeps the surviving slots in their original order.
                        ctx.R0 = Word(ctx.R2, 3305358595);
                        ctx.R1 = Word(ctx.R2 + 4, 872494081);
                        uint destination = ctx.R5;
                        uint storeBase = destination;
                        Write32(storeBase, ctx.R0);
                        Write32(storeBase + 4, ctx.R1);
                        Scheduler.Cycles -= SequentialSaving(storeBase, 2);
                        ctx.R5 = destination + 8;
                        ctx.R4 = ctx.R4 + 1;
                    }
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R2 = ctx.R2 + 8;
                    ctx.R3 = ctx.R3 - 1;
                    uint remaining = ctx.R3;
                    uint remainingLimit = 0;
                    uint remainingDiff = remaining - remainingLimit;
                    ctx.N = (int)remainingDiff < 0;
                    ctx.V = (int)((remaining ^ remainingLimit) & (remaining ^ remainingDiff)) < 0;
                    // N != V means R3 dropped below zero in a signed sense. The values run 6, 5,
                    // …, 0, -1, so the loop exits after the eighth slot.
                    if (ctx.N != ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint keptCount = ctx.R4;
                uint keptLimit = 7;
                uint keptDiff = keptCount - keptLimit;
                ctx.N = (int)keptDiff < 0;
                ctx.Z = keptDiff == 0;
                ctx.V = (int)((keptCount ^ keptLimit) & (keptCount ^ keptDiff)) < 0;
                // If all eight slots were kept (R4 = 8), the buffer is full and there is nothing
                // to mark empty.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R1 = 0x00000000;
                    // Marking starts at the first unused buffer slot. For example, with 5 kept,
                    // the first bytes at buffer offsets 40, 48 and 56 are zeroed, so those slots
                    // read as empty under the bit-0 test.
                    ctx.R0 = ctx.R4 << 3;
                    ctx.R0 = ctx.R0 + ctx.R13;
                    while (true)
                    {
                        Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                        Write8(ctx.R0, (byte)ctx.R1);
                        ctx.R0 = ctx.R0 + 8;
                        ctx.R4 = ctx.R4 + 1;
                        uint clearIndex = ctx.R4;
                        uint clearLimit = 7;
                        uint clearDiff = clearIndex - clearLimit;
                        ctx.N = (int)clearDiff < 0;
                        ctx.Z = clearDiff == 0;
                        ctx.V = (int)((clearIndex ^ clearLimit) & (clearIndex ^ clearDiff)) < 0;
                        // The loop stops once slot 7 has been marked.
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            break;
                        }
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // The whole 64-byte buffer, kept slots followed by empty ones, is copied back over
                // the table in eight passes of two words each.
                ctx.R4 = ctx.R13;
                ctx.R2 = ctx.R6;
                ctx.R3 = 0x00000007;
                while (true)
                {
                    Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 1, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    uint source = ctx.R4;
                    uint loadBase = source;
                    ctx.R0 = Read32(loadBase, 989936385);
                    ctx.R1 = Read32(loadBase + 4, 989936385);
                    Scheduler.Cycles -= SequentialSaving(loadBase, 2);
                    ctx.R4 = source + 8;
                    uint destination = ctx.R2;
                    uint storeBase = destination;
                    Write32(storeBase, ctx.R0);
                    Write32(storeBase + 4, ctx.R1);
                    Scheduler.Cycles -= SequentialSaving(storeBase, 2);
                    ctx.R2 = destination + 8;
                    ctx.R3 = ctx.R3 - 1;
                    uint remaining = ctx.R3;
                    uint remainingLimit = 0;
                    uint remainingDiff = remaining - remainingLimit;
                    ctx.N = (int)remainingDiff < 0;
                    ctx.Z = remainingDiff == 0;
                    ctx.C = remaining >= remainingLimit;
                    ctx.V = (int)((remaining ^ remainingLimit) & (remaining ^ remainingDiff)) < 0;
                    // This uses the same countdown exit as the compaction loop: it leaves after
                    // the pass that takes R3 from 0 to -1.
                    if (ctx.N != ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                // Releasing the buffer first puts the stack pointer on the saved R4, matching the
                // push layout.
                ctx.R13 = ctx.R13 + 64;
                uint popStack = ctx.R13;
                uint popBase = popStack;
                // R4–R7 are restored in the order they were stored.
                ctx.R4 = Read32(popBase, 1191200512);
                ctx.R5 = Read32(popBase + 4, 1191200512);
                ctx.R6 = Read32(popBase + 8, 1191200512);
                ctx.R7 = Read32(popBase + 12, 1191200512);
                Scheduler.Cycles -= SequentialSaving(popBase, 4);
                ctx.R13 = popStack + 16;
                uint returnStack = ctx.R13;
                uint returnBase = returnStack;
                // The saved link word is popped into R0, so on return R0 holds that address.
                ctx.R0 = Read32(returnBase, 0);
                ctx.R13 = returnStack + 4;
                uint target = ctx.R0;
                // Bit 0 of the target is passed as the mode flag for the jump's cycle cost.
                Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);

                // The usual case, where the popped address equals the entry link value, just falls
                // through and returns to the C# caller.
                if ((target & ~1u) != targetAddress)
                {
                    // The unsigned subtraction turns addresses below the window start into huge
                    // values, so one compare tests a 160-byte range. A target inside that range is
                    // reported as a jump error.
                    if ((target & ~1u) - 134823162u < 160)
                    {
                        throw Recomp.JumpError("RemoveLinkSequenceFromMoves8", 0x08093D98, target);
                    }
                    else
                    {
                        // Any other mismatched target is dispatched dynamically.
                        LibRecomp.Recomp.IndirectJump(ctx, target);
                    }
                }
            }


            /// <summary>
            /// Reserves an 8-byte stack buffer and has InitPokemonMove fill it from a 16-bit move
            /// value in R1. It then calls unk_PrintMoveDescription with the caller's R0, the
            /// buffer, and the caller's R2 and R3.
            /// </summary>
            public static void unk_MoveIDPrintMoveDescription(RecompContext ctx)
            {
                // The link value is kept for the return check at the end, as in the other
                // routines.
                uint targetAddress = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += ROMFetch(8, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                uint stackPointer = ctx.R13;
                uint pushBase = stackPointer - 16;
                Write32(pushBase, ctx.R4);
                Write32(pushBase + 4, ctx.R5);
                Write32(pushBase + 8, ctx.R6);
                Write32(pushBase + 12, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(pushBase, 4);
                ctx.R13 = stackPointer - 16;
                // This 8-byte area is the buffer handed to both callees.
                ctx.R13 = ctx.R13 - 8;
                // The caller's R0, R2 and R3 are parked in R4–R6. These registers were saved at
                // entry, so the values can still be passed after the first call.
                ctx.R4 = ctx.R0;
                ctx.R5 = ctx.R2;
                uint addend = ctx.R3;
                uint zero = 0;
                // Adding zero copies R3 into R6. Only the overflow flag is modelled here, and it
                // is always false.
                uint sum = addend + zero;
                ctx.V = (int)((addend ^ sum) & (zero ^ sum)) < 0;
                ctx.R6 = sum;
                // Shifting left then right by 16 keeps the low half. For example, 0x12345678
                // becomes 0x00005678.
                ctx.R1 = ctx.R1 << 16;
                uint moveId = ctx.R1 >> 16;
                ctx.N = (int)moveId < 0;
                ctx.Z = moveId == 0;
                // The carry is bit 15 of the shifted value, which is the last bit moved out by the
                // right shift.
                ctx.C = (ctx.R1 & 0x8000) != 0;
                ctx.R1 = moveId;
                // The buffer address becomes InitPokemonMove's first argument, with the 16-bit
                // value as the second.
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // The odd return address is stored in R14 as a link before the call.
                ctx.R14 = 0x08093DB1;
                Funcs.InitPokemonMove(ctx);
                // If the runtime is unwinding and TryResumeAt declines this address, the routine
                // returns at once, skipping the second call and the epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08093DB0)) return;
                Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
                // The arguments are restored, with the filled buffer in R1 in place of the move
                // value.
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R13;
                ctx.R2 = ctx.R5;
                uint argument = ctx.R6;
                uint argumentZero = 0;
                uint argumentSum = argument + argumentZero;
                ctx.N = (int)argumentSum < 0;
                ctx.Z = argumentSum == 0;
                ctx.C = argumentSum < argument;
                ctx.V = (int)((argument ^ argumentSum) & (argumentZero ^ argumentSum)) < 0;
                ctx.R3 = argumentSum;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // The link value for the second call is set the same way, with its own resume
                // address below.
                ctx.R14 = 0x08093DBD;
                Funcs.unk_PrintMoveDescription(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08093DBC)) return;
                Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                // Freeing the 8-byte buffer lines the stack pointer up with the saved R4.
                ctx.R13 = ctx.R13 + 8;
                uint popStack = ctx.R13;
                uint popBase = popStack;
                ctx.R4 = Read32(popBase, 1191724808);
                ctx.R5 = Read32(popBase + 4, 1191724808);
                ctx.R6 = Read32(popBase + 8, 1191724808);
                Scheduler.Cycles -= SequentialSaving(popBase, 3);
                ctx.R13 = popStack + 12;
                uint returnStack = ctx.R13;
                uint returnBase = returnStack;
                // The return address is popped into R1, so R0 keeps whatever
                // unk_PrintMoveDescription left there.
                ctx.R1 = Read32(returnBase, 3044062576);
                ctx.R13 = returnStack + 4;
                uint target = ctx.R1;
                Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);

                if ((target & ~1u) != targetAddress)
                {
                    // The same window test as the first routine applies here, over a 38-byte
                    // range.
                    if ((target & ~1u) - 134823326u < 38)
                    {
                        throw Recomp.JumpError("unk_MoveIDPrintMoveDescription", 0x08093DC2, target);
                    }
                    else
                    {
                        LibRecomp.Recomp.IndirectJump(ctx, target);
                    }
                }
            }


            /// <summary>
            /// Follows the same pattern as unk_MoveIDPrintMoveDescription, except the buffer is
            /// filled by CopyAndResetMove. That helper gets only the buffer address in R0. R1
            /// reaches it unchanged from the caller, and no 16-bit truncation is done.
            /// </summary>
            public static void unk_MovePrintMoveDescription(RecompContext ctx)
            {
                uint targetAddress = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += ROMFetch(6, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                uint stackPointer = ctx.R13;
                uint pushBase = stackPointer - 16;
                Write32(pushBase, ctx.R4);
                Write32(pushBase + 4, ctx.R5);
                Write32(pushBase + 8, ctx.R6);
                Write32(pushBase + 12, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(pushBase, 4);
                ctx.R13 = stackPointer - 16;
                ctx.R13 = ctx.R13 - 8;
                // The caller's R0, R2 and R3 are parked in saved registers so they can be passed
                // again to unk_PrintMoveDescription.
                ctx.R4 = ctx.R0;
                ctx.R5 = ctx.R2;
                uint addend = ctx.R3;
                uint zero = 0;
                // Adding zero copies R3. Carry and overflow always come out false, and N and Z
                // follow the value.
                uint sum = addend + zero;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < addend;
                ctx.V = (int)((addend ^ sum) & (zero ^ sum)) < 0;
                ctx.R6 = sum;
                // The buffer address is the only argument set up here.
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08093DD5;
                Funcs.CopyAndResetMove(ctx);
                // On unwinding, this resume check decides whether the rest of the routine runs.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08093DD4)) return;
                Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                // The buffer is passed as the second argument, between the caller's original R0
                // and R2.
                ctx.R1 = ctx.R13;
                ctx.R2 = ctx.R5;
                uint argument = ctx.R6;
                uint argumentZero = 0;
                uint argumentSum = argument + argumentZero;
                ctx.N = (int)argumentSum < 0;
                ctx.Z = argumentSum == 0;
                ctx.C = argumentSum < argument;
                ctx.V = (int)((argument ^ argumentSum) & (argumentZero ^ argumentSum)) < 0;
                ctx.R3 = argumentSum;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08093DE1;
                Funcs.unk_PrintMoveDescription(ctx);
                // This is the same resume check, made after the print call.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08093DE0)) return;
                Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                ctx.R13 = ctx.R13 + 8;
                uint popStack = ctx.R13;
                uint popBase = popStack;
                ctx.R4 = Read32(popBase, 1191724808);
                ctx.R5 = Read32(popBase + 4, 1191724808);
                ctx.R6 = Read32(popBase + 8, 1191724808);
                Scheduler.Cycles -= SequentialSaving(popBase, 3);
                ctx.R13 = popStack + 12;
                uint returnStack = ctx.R13;
                uint returnBase = returnStack;
                // As in the previous routine, the return address goes through R1 so R0 from the
                // print call is not overwritten.
                ctx.R1 = Read32(returnBase, 3052451312);
                ctx.R13 = returnStack + 4;
                uint target = ctx.R1;
                Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);

                if ((target & ~1u) != targetAddress)
                {
                    // The jump-error window here is 34 bytes wide.
                    if ((target & ~1u) - 134823366u < 34)
                    {
                        throw Recomp.JumpError("unk_MovePrintMoveDescription", 0x08093DE6, target);
                    }
                    else
                    {
                        LibRecomp.Recomp.IndirectJump(ctx, target);
                    }
                }
            }


        }
    }
}
