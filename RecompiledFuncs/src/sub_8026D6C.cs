/*
 * Five routines in Funcs.Original run fixed sequences of register, flag and memory operations on a
 * shared RecompContext, and charge their cost to Scheduler.Cycles. Each one charges fetch cycles
 * on entry and services scheduler events that are due, then pushes R14 (and R4–R6 in two of them)
 * onto the R13 stack. Before each call it loads R14 with an odd return-site constant, and after
 * the call it returns early when Recomp is unwinding and cannot resume there. At the end it pops
 * the saved address, returns normally when that address matches the caller's, and otherwise throws
 * or hands it to Recomp.IndirectJump. Two routines set the party list menu state, two format text
 * and print it into a window, and one returns 0 or 1 from tests on a record's bytes and
 * CheckQuest.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Calls sub_801F890, and only when its result in R0 is 2 or 3 calls sub_801F8D0 and then
        /// SetPartyListMenuState with 23; any other result goes straight to the epilogue.
        /// </summary>
        public static void sub_8026D6C(RecompContext ctx)
        {
            // Bit 0 is cleared so the comparison at the exit ignores the mode bit, which
            // JumpCycles reads separately from the popped value.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            // Once the accumulated cycles reach the next scheduled event, pending events run
            // before any of the body executes.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint ra_13_0 = ctx.R13;
            // Pushes the caller's R14 at R13-4 and moves R13 down, so the epilogue can pop it back
            // and check it.
            Memory.Write32(ra_13_0 - 4, ctx.R14);
            ctx.R13 = ra_13_0 - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The odd constant is the address just after this call site; TryResumeAt below gets
            // the same address with bit 0 cleared.
            ctx.R14 = 0x8026d73;
            sub_801F890(ctx);
            // If the callee left Recomp unwinding and resuming at this return site fails, the
            // function exits at once and skips its epilogue, so unwinding carries on into its own
            // caller.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026d72))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint a_0_0 = ctx.R0;
            uint b_1_0 = 1;
            // Flags are computed as an R0 - 1 compare. Because !C || Z holds exactly when R0 <= 1
            // unsigned, R0 = 0 (C false) and R0 = 1 (Z true) both skip to the epilogue.
            uint result_0_0 = a_0_0 - b_1_0;
            ctx.N = (int)result_0_0 < 0;
            ctx.Z = result_0_0 == 0;
            ctx.C = a_0_0 >= b_1_0;
            ctx.V = (int)((a_0_0 ^ b_1_0) & (a_0_0 ^ result_0_0)) < 0;
            if (!ctx.C || ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint a_2_0 = ctx.R0;
                uint b_3_0 = 3;
                // Second compare, R0 - 3. C && !Z means R0 > 3 unsigned, so a result of 4 (4-3=1)
                // skips, while 2 (borrow, C false) and 3 (Z true) reach the two calls.
                uint result_2_0 = a_2_0 - b_3_0;
                ctx.N = (int)result_2_0 < 0;
                ctx.Z = result_2_0 == 0;
                ctx.C = a_2_0 >= b_3_0;
                ctx.V = (int)((a_2_0 ^ b_3_0) & (a_2_0 ^ result_2_0)) < 0;
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8026d7f;
                    sub_801F8D0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026d7e))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // 23 is the argument passed to SetPartyListMenuState in R0; it also sets N and
                    // Z as a move would.
                    uint result_4_0 = 23;
                    ctx.N = (int)result_4_0 < 0;
                    ctx.Z = result_4_0 == 0;
                    ctx.R0 = result_4_0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8026d85;
                    SetPartyListMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026d84))
                    {
                        return;
                    }
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint ra_13_6 = ctx.R13;
            uint addr_13_6 = ra_13_6;
            // The saved return address is popped into R0, so R0 on exit holds that address and not
            // any result from the calls above.
            ctx.R0 = Memory.Read32(addr_13_6, 0xb500b500);
            ctx.R13 = ra_13_6 + 4;
            uint ra_14_6 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(ra_14_6, (ra_14_6 & 1) != 0);
            // A popped address equal to the entry return address is the normal return. Any other
            // value is a jump that needs handling.
            if ((ra_14_6 & ~1u) != returnAddress)
            {
                // Unsigned subtraction wraps for targets below 0x8026d6e, so only targets
                // 0x8026d6e..0x8026d87 pass. For example, 0x8026d70 gives 2 and throws JumpError,
                // while 0x8000000 wraps to a huge value and goes to IndirectJump.
                if ((ra_14_6 & ~1u) - 0x8026d6e < 0x1a)
                {
                    throw Recomp.JumpError(nameof(sub_8026D6C), 0x8026d86, ra_14_6);
                }
                Recomp.IndirectJump(ctx, ra_14_6);
            }
        }
        /// <summary>
        /// Calls sub_80144A4 with a pointer to a 4-byte stack slot; only when it returns 0 does
        /// this pass the word at offset 4 of the structure pointed to from 0x203b2b8 to
        /// SetPartyListMenuState.
        /// </summary>
        public static void PartyListMenu_GotoFallbackState(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint ra_13_0 = ctx.R13;
            Memory.Write32(ra_13_0 - 4, ctx.R14);
            ctx.R13 = ra_13_0 - 4;
            // After R14 is pushed, 4 more bytes are reserved, and R0 gets their address as the
            // argument for sub_80144A4.
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8026d93;
            sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026d92))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint a_1_0 = ctx.R0;
            uint b_2_0 = 0;
            uint result_1_0 = a_1_0 - b_2_0;
            ctx.N = (int)result_1_0 < 0;
            ctx.Z = result_1_0 == 0;
            ctx.C = a_1_0 >= b_2_0;
            ctx.V = (int)((a_1_0 ^ b_2_0) & (a_1_0 ^ result_1_0)) < 0;
            // Compares R0 with 0; any nonzero result skips the state change.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);

                // Two chained loads: the word at 0x203b2b8 is treated as a pointer, and the word 4
                // bytes past it becomes the state argument in R0.
                ctx.R0 = 0x203b2b8;
                ctx.R0 = Loads.Word(ctx.R0, 0xf7fff7ff);
                ctx.R0 = Loads.Word(ctx.R0 + 4, 0xf96af96a);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8026da1;
                SetPartyListMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026da0))
                {
                    return;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Releases the 4-byte slot first so R13 points at the saved R14 again before the pop.
            ctx.R13 = ctx.R13 + 4;
            uint ra_13_8 = ctx.R13;
            uint addr_13_8 = ra_13_8;
            ctx.R0 = Memory.Read32(addr_13_8, 0);
            ctx.R13 = ra_13_8 + 4;
            uint ra_14_8 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(ra_14_8, (ra_14_8 & 1) != 0);
            if ((ra_14_8 & ~1u) != returnAddress)
            {
                // Targets 0x8026d8a..0x8026dab, inside this routine's own span, throw JumpError.
                // Lower targets wrap to large unsigned values and go to IndirectJump along with
                // all higher ones.
                if ((ra_14_8 & ~1u) - 0x8026d8a < 0x22)
                {
                    throw Recomp.JumpError(nameof(PartyListMenu_GotoFallbackState), 0x8026da4, ra_14_8);
                }
                Recomp.IndirectJump(ctx, ra_14_8);
            }
        }
        /// <summary>
        /// Prepares a textbox, has BulkItemToItem fill a stack buffer from the second argument,
        /// passes that buffer and a small stack block to sub_8090E14, and then prints a formatted
        /// string on the window given by the first argument.
        /// </summary>
        public static void sub_8026DAC(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint ra_13_0 = ctx.R13;
            // Pushes R4, R5, R6 and R14 as one 16-byte block, lowest register at the lowest
            // address. The cycle saving for four consecutive stores is then subtracted.
            ctx.R13 = ra_13_0 - 16;
            uint addr_13_1 = ctx.R13;
            Memory.Write32(addr_13_1, ctx.R4);
            Memory.Write32(addr_13_1 + 4, ctx.R5);
            Memory.Write32(addr_13_1 + 8, ctx.R6);
            Memory.Write32(addr_13_1 + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_13_1, 4);
            // Reserves a 20-byte frame. [SP] holds a stack argument, SP+4..SP+15 holds a block
            // built below, and SP+16 is the buffer written by BulkItemToItem.
            ctx.R13 = ctx.R13 - 20;
            uint ra_1_5 = ctx.R0;
            // R6 keeps the first argument and R5 the second (adding 0 only sets flags). R4–R6 are
            // restored at the exit, so the values survive the calls.
            ctx.R6 = ra_1_5;
            uint ra_0_5 = ctx.R1;
            uint a_0_5 = ra_0_5;
            uint b_1_5 = 0;
            uint result_0_5 = a_0_5 + b_1_5;
            ctx.N = (int)result_0_5 < 0;
            ctx.Z = result_0_5 == 0;
            ctx.C = result_0_5 < a_0_5;
            ctx.V = (int)((a_0_5 ^ result_0_5) & (b_1_5 ^ result_0_5)) < 0;
            ctx.R5 = result_0_5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8026db9;
            CallPrepareTextbox_8008C54(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026db8))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint ra_0_7 = ctx.R6;
            uint a_0_7 = ra_0_7;
            uint b_1_7 = 0;
            uint result_0_7 = a_0_7 + b_1_7;
            ctx.N = (int)result_0_7 < 0;
            ctx.Z = result_0_7 == 0;
            ctx.C = result_0_7 < a_0_7;
            ctx.V = (int)((a_0_7 ^ result_0_7) & (b_1_7 ^ result_0_7)) < 0;
            ctx.R0 = result_0_7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8026dbf;
            sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026dbe))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // R4 = SP+16 is the output buffer for BulkItemToItem, which takes the buffer in R0 and
            // the original second argument in R1.
            ctx.R4 = ctx.R13 + 16;
            ctx.R0 = ctx.R4;
            uint ra_1_12 = ctx.R5;
            ctx.R1 = ra_1_12;
            uint ra_0_12 = ctx.R1;
            uint a_0_12 = ra_0_12;
            uint b_1_12 = 0;
            uint result_0_12 = a_0_12 + b_1_12;
            ctx.N = (int)result_0_12 < 0;
            ctx.Z = result_0_12 == 0;
            ctx.C = result_0_12 < a_0_12;
            ctx.V = (int)((a_0_12 ^ result_0_12) & (b_1_12 ^ result_0_12)) < 0;
            ctx.R1 = result_0_12;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8026dc9;
            BulkItemToItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026dc8))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 4, 3, 2, 0);

            // R5 is reused as zero. The block at SP+4 gets word 0 at +4, byte 0 at +8 and byte 1
            // at +12, and the first byte of the BulkItemToItem buffer is then overwritten with 1.
            ctx.R5 = 0;
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            ctx.R0 = ctx.R13 + 4;
            Memory.Write8(ctx.R0 + 4, (byte)ctx.R5);
            ctx.R1 = ctx.R0;
            ctx.R0 = 1;
            Memory.Write8(ctx.R1 + 8, (byte)ctx.R0);
            Memory.Write8(ctx.R4, (byte)ctx.R0);
            // sub_8090E14 receives the constant 0x202de58, the SP+16 buffer in R1 and the SP+4
            // block in R2.
            ctx.R0 = 0x202de58;
            uint ra_0_21 = ctx.R4;
            uint a_0_21 = ra_0_21;
            uint b_1_21 = 0;
            uint result_0_21 = a_0_21 + b_1_21;
            ctx.N = (int)result_0_21 < 0;
            ctx.Z = result_0_21 == 0;
            ctx.C = result_0_21 < a_0_21;
            ctx.V = (int)((a_0_21 ^ result_0_21) & (b_1_21 ^ result_0_21)) < 0;
            ctx.R1 = result_0_21;
            ctx.R2 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8026de3;
            sub_8090E14(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026de2))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);

            ctx.R2 = 0x80dd6d0;
            // The zero word at [SP] is the argument passed on the stack beyond R0–R3 to
            // PrintFormattedStringOnWindow. R3 carries the window argument kept in R6.
            Memory.Write32(ctx.R13, ctx.R5);
            ctx.R0 = 4;
            ctx.R1 = 3;
            uint ra_0_35 = ctx.R6;
            uint a_0_35 = ra_0_35;
            uint b_1_35 = 0;
            uint result_0_35 = a_0_35 + b_1_35;
            ctx.N = (int)result_0_35 < 0;
            ctx.Z = result_0_35 == 0;
            ctx.C = result_0_35 < a_0_35;
            ctx.V = (int)((a_0_35 ^ result_0_35) & (b_1_35 ^ result_0_35)) < 0;
            ctx.R3 = result_0_35;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8026df1;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026df0))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint ra_0_39 = ctx.R6;
            uint a_0_39 = ra_0_39;
            uint b_1_39 = 0;
            uint result_0_39 = a_0_39 + b_1_39;
            ctx.N = (int)result_0_39 < 0;
            ctx.Z = result_0_39 == 0;
            ctx.C = result_0_39 < a_0_39;
            ctx.V = (int)((a_0_39 ^ result_0_39) & (b_1_39 ^ result_0_39)) < 0;
            ctx.R0 = result_0_39;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8026df7;
            sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026df6))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the 20-byte frame, then restores R4–R6 from the 12-byte block with the
            // sequential-load cycle saving.
            ctx.R13 = ctx.R13 + 20;
            uint ra_13_10 = ctx.R13;
            uint addr_13_10 = ra_13_10;
            ctx.R4 = Memory.Read32(addr_13_10, 0x47004700);
            ctx.R5 = Memory.Read32(addr_13_10 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(addr_13_10 + 8, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_13_10, 3);
            ctx.R13 = ra_13_10 + 12;
            uint ra_13_12 = ctx.R13;
            uint addr_13_12 = ra_13_12;
            // The saved R14 is popped into R0, overwriting it.
            ctx.R0 = Memory.Read32(addr_13_12, 0);
            ctx.R13 = ra_13_12 + 4;
            uint ra_14_12 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(ra_14_12, (ra_14_12 & 1) != 0);
            if ((ra_14_12 & ~1u) != returnAddress)
            {
                // Only targets 0x8026dae..0x8026e07 throw JumpError; wrapped lower and all higher
                // targets go to IndirectJump.
                if ((ra_14_12 & ~1u) - 0x8026dae < 0x5a)
                {
                    throw Recomp.JumpError(nameof(sub_8026DAC), 0x8026dfc, ra_14_12);
                }
                Recomp.IndirectJump(ctx, ra_14_12);
            }
        }
        /// <summary>
        /// Prepares the textbox for the window in R0, copies up to 10 bytes of a string into
        /// 0x202df98, formats it into a stack buffer, and prints it on the window at an offset
        /// derived from the measured width.
        /// </summary>
        public static void sub_8026E08(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint ra_13_0 = ctx.R13;
            ctx.R13 = ra_13_0 - 16;
            uint addr_13_1 = ctx.R13;
            Memory.Write32(addr_13_1, ctx.R4);
            Memory.Write32(addr_13_1 + 4, ctx.R5);
            Memory.Write32(addr_13_1 + 8, ctx.R6);
            Memory.Write32(addr_13_1 + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_13_1, 4);
            // 64-byte frame. [SP] is the stack argument, SP+4..SP+43 receives the sprintfStatic
            // output and SP+44 is the buffer handed to sub_808D930.
            ctx.R13 = ctx.R13 - 64;
            uint ra_0_0 = ctx.R0;
            uint a_0_0 = ra_0_0;
            uint b_1_0 = 0;
            uint result_0_0 = a_0_0 + b_1_0;
            ctx.N = (int)result_0_0 < 0;
            ctx.Z = result_0_0 == 0;
            ctx.C = result_0_0 < a_0_0;
            ctx.V = (int)((a_0_0 ^ result_0_0) & (b_1_0 ^ result_0_0)) < 0;
            // R5 holds the window argument across all the calls; it is restored at the exit.
            ctx.R5 = result_0_0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8026e13;
            CallPrepareTextbox_8008C54(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026e12))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint ra_0_2 = ctx.R5;
            uint a_0_2 = ra_0_2;
            uint b_1_2 = 0;
            uint result_0_2 = a_0_2 + b_1_2;
            ctx.N = (int)result_0_2 < 0;
            ctx.Z = result_0_2 == 0;
            ctx.C = result_0_2 < a_0_2;
            ctx.V = (int)((a_0_2 ^ result_0_2) & (b_1_2 ^ result_0_2)) < 0;
            ctx.R0 = result_0_2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8026e19;
            sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026e18))
            {
                return;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 2, 1, 3, 1);
            // R6 (destination) and R4 (pointer holder) stay fixed for the rest of the routine. The
            // source is the word at offset 24 of the structure pointed to from 0x203b2b8, plus 76.
            ctx.R6 = 0x202df98;
            ctx.R4 = 0x203b2b8;
            ctx.R0 = Loads.Word(ctx.R4, 0x314c314c);
            ctx.R1 = Loads.Word(ctx.R0 + 24, 0x1c301c30);
            ctx.R1 = ctx.R1 + 76;
            uint ra_0_13 = ctx.R6;
            uint a_0_13 = ra_0_13;
            uint b_1_13 = 0;
            uint result_0_13 = a_0_13 + b_1_13;
            ctx.C = result_0_13 < a_0_13;
            ctx.V = (int)((a_0_13 ^ result_0_13) & (b_1_13 ^ result_0_13)) < 0;
            ctx.R0 = result_0_13;
            uint result_1_13 = 10;
            ctx.N = (int)result_1_13 < 0;
            ctx.Z = result_1_13 == 0;
            ctx.R2 = result_1_13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8026e2b;
            // StrncpyCustom gets destination R0 = 0x202df98, source R1 and count R2 = 10.
            StrncpyCustom(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026e2a))
            {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 3, 1, 2);

            // Reloads the same offset-24 pointer through R4 and passes the sign-extended halfword
            // at its offset 8 to sub_808D930, with SP+44 as R0.
            ctx.R0 = ctx.R13 + 44;
            ctx.R1 = Loads.Word(ctx.R4, 0x22082208);
            ctx.R1 = Loads.Word(ctx.R1 + 24, 0x5e895e89);
            uint result_2_21 = 8;
            ctx.N = (int)result_2_21 < 0;
            ctx.Z = result_2_21 == 0;
            ctx.R2 = result_2_21;
            ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0xfd7cfd7c);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8026e39;
            sub_808D930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026e38))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // sprintfStatic writes to SP+4, with the constant 0x80dd6e0 in R1 and the copied
            // string at 0x202df98 in R2.
            ctx.R1 = 0x80dd6e0;
            ctx.R0 = ctx.R13 + 4;
            uint ra_0_28 = ctx.R6;
            uint a_0_28 = ra_0_28;
            uint b_1_28 = 0;
            uint result_0_28 = a_0_28 + b_1_28;
            ctx.N = (int)result_0_28 < 0;
            ctx.Z = result_0_28 == 0;
            ctx.C = result_0_28 < a_0_28;
            ctx.V = (int)((a_0_28 ^ result_0_28) & (b_1_28 ^ result_0_28)) < 0;
            ctx.R2 = result_0_28;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8026e43;
            sprintfStatic(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026e42))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8026e49;
            // Measures the formatted string at SP+4. The width comes back in R0.
            GetStringLineWidth(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026e48))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(11, 2, 3, 0, 2);
            // Computes (halfword at 0x80dd370+12 × 8 − width) / 2. Adding the sign bit before the
            // arithmetic shift makes the halving round toward zero: with halfword 10 and width 37
            // it gives (80−37)/2 = 21, and a gap of −5 gives −2 and not −3.
            ctx.R1 = ctx.R0;
            ctx.R0 = 0x80dd370;
            ctx.R2 = 12;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0x1a401a40);
            ctx.R0 = ctx.R0 << 3;
            ctx.R0 = ctx.R0 - ctx.R1;
            ctx.R1 = ctx.R0 >> 31;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = (uint)((int)ctx.R0 >> 1);
            ctx.R1 = 0;
            // The zero word at [SP] is the stack argument to PrintStringOnWindow. R0 is the
            // computed offset, R2 the string and R3 the window.
            Memory.Write32(ctx.R13, ctx.R1);
            ctx.R1 = 3;
            ctx.R2 = ctx.R13 + 4;
            uint ra_0_43 = ctx.R5;
            uint a_0_43 = ra_0_43;
            uint b_1_43 = 0;
            uint result_0_43 = a_0_43 + b_1_43;
            ctx.N = (int)result_0_43 < 0;
            ctx.Z = result_0_43 == 0;
            ctx.C = result_0_43 < a_0_43;
            ctx.V = (int)((a_0_43 ^ result_0_43) & (b_1_43 ^ result_0_43)) < 0;
            ctx.R3 = result_0_43;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8026e69;
            PrintStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026e68))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint ra_0_47 = ctx.R5;
            uint a_0_47 = ra_0_47;
            uint b_1_47 = 0;
            uint result_0_47 = a_0_47 + b_1_47;
            ctx.N = (int)result_0_47 < 0;
            ctx.Z = result_0_47 == 0;
            ctx.C = result_0_47 < a_0_47;
            ctx.V = (int)((a_0_47 ^ result_0_47) & (b_1_47 ^ result_0_47)) < 0;
            ctx.R0 = result_0_47;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8026e6f;
            sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026e6e))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the 64-byte frame before restoring R4–R6 and popping the return address into
            // R0.
            ctx.R13 = ctx.R13 + 64;
            uint ra_13_10 = ctx.R13;
            uint addr_13_10 = ra_13_10;
            ctx.R4 = Memory.Read32(addr_13_10, 0x47004700);
            ctx.R5 = Memory.Read32(addr_13_10 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(addr_13_10 + 8, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_13_10, 3);
            ctx.R13 = ra_13_10 + 12;
            uint ra_13_12 = ctx.R13;
            uint addr_13_12 = ra_13_12;
            ctx.R0 = Memory.Read32(addr_13_12, 0);
            ctx.R13 = ra_13_12 + 4;
            uint ra_14_12 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(ra_14_12, (ra_14_12 & 1) != 0);
            if ((ra_14_12 & ~1u) != returnAddress)
            {
                // Only targets 0x8026e0a..0x8026e87 throw JumpError; all others, including wrapped
                // lower ones, go to IndirectJump.
                if ((ra_14_12 & ~1u) - 0x8026e0a < 0x7e)
                {
                    throw Recomp.JumpError(nameof(sub_8026E08), 0x8026e74, ra_14_12);
                }
                Recomp.IndirectJump(ctx, ra_14_12);
            }
        }
        /// <summary>
        /// Returns in R0 0 when the byte at offset 2 of the record in R0 is nonzero, and 1 when
        /// that byte is 0 and the byte at offset 4 is not 65. When the byte at offset 4 is 65, it
        /// returns 1 only if CheckQuest(8) yields a nonzero low byte.
        /// </summary>
        public static void sub_8026E88(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint ra_13_0 = ctx.R13;
            Memory.Write32(ra_13_0 - 4, ctx.R14);
            ctx.R13 = ra_13_0 - 4;
            // The record pointer moves to R1 so R0 can hold loaded bytes and, at the end, the
            // result.
            ctx.R1 = ctx.R0;
            ctx.R0 = Memory.Read8(ctx.R1 + 2, 0xd10cd10c);
            uint a_0_2 = ctx.R0;
            uint b_1_2 = 0;
            uint result_0_2 = a_0_2 - b_1_2;
            ctx.Z = result_0_2 == 0;
            ctx.C = a_0_2 >= b_1_2;
            ctx.V = (int)((a_0_2 ^ b_1_2) & (a_0_2 ^ result_0_2)) < 0;
            bool returnOne = false;
            // A nonzero byte at offset 2 leaves returnOne false, giving 0.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // R2 is a 0/1 flag that becomes 1 only when the byte at offset 4 equals 65. Only Z
                // is taken from the compare.
                ctx.R2 = 0;
                ctx.R0 = Memory.Read8(ctx.R1 + 4, 0xd100d100);
                uint result_1_2 = ctx.R0 - 65;
                ctx.Z = result_1_2 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R2 = 1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint a_3_2 = ctx.R2;
                uint b_4_2 = 0;
                uint result_3_2 = a_3_2 - b_4_2;
                ctx.Z = result_3_2 == 0;
                ctx.C = a_3_2 >= b_4_2;
                ctx.V = (int)((a_3_2 ^ b_4_2) & (a_3_2 ^ result_3_2)) < 0;
                // R2 == 0 means the byte was not 65, which returns 1 without consulting
                // CheckQuest.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    returnOne = true;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint result_4_2 = 8;
                    ctx.N = (int)result_4_2 < 0;
                    ctx.Z = result_4_2 == 0;
                    ctx.R0 = result_4_2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8026ea7;
                    CheckQuest(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026ea6))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of CheckQuest's result for the
                    // zero test; for example 0x100 becomes 0 and yields 0, while 0x01 yields 1.
                    ctx.R0 = ctx.R0 << 24;
                    uint a_7_2 = ctx.R0;
                    uint b_8_2 = 0;
                    uint result_7_2 = a_7_2 - b_8_2;
                    ctx.Z = result_7_2 == 0;
                    ctx.C = a_7_2 >= b_8_2;
                    ctx.V = (int)((a_7_2 ^ b_8_2) & (a_7_2 ^ result_7_2)) < 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        returnOne = true;
                    }
                }
            }
            // Both outcomes set N and Z as a move of the constant would before the shared
            // epilogue.
            if (returnOne)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint result_13_2 = 1;
                ctx.N = (int)result_13_2 < 0;
                ctx.Z = result_13_2 == 0;
                ctx.R0 = result_13_2;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint result_11_2 = 0;
                ctx.N = (int)result_11_2 < 0;
                ctx.Z = result_11_2 == 0;
                ctx.R0 = result_11_2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint ra_13_17 = ctx.R13;
            uint addr_13_17 = ra_13_17;
            // The return address is popped into R1, not R0, so the 0/1 result survives the return.
            ctx.R1 = Memory.Read32(addr_13_17, 0);
            ctx.R13 = ra_13_17 + 4;
            uint ra_14_17 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(ra_14_17, (ra_14_17 & 1) != 0);
            if ((ra_14_17 & ~1u) != returnAddress)
            {
                // Targets 0x8026e8a..0x8026eb5 throw JumpError; every other mismatching target
                // goes to IndirectJump.
                if ((ra_14_17 & ~1u) - 0x8026e8a < 0x2c)
                {
                    throw Recomp.JumpError(nameof(sub_8026E88), 0x8026eb4, ra_14_17);
                }
                Recomp.IndirectJump(ctx, ra_14_17);
            }
        }
    }
}
