/*
 * Four guest routines work on the shared RecompContext registers and on a stack in Memory
 * addressed by R13. Each one adds its costs to Scheduler.Cycles and runs Recomp.HandleEvents once
 * the count reaches Scheduler.NextEvent. HandleConfirmNameMenu, sub_8016280 and sub_801629C each
 * reserve a four-byte stack slot, pass its address to sub_80144A4, and on a zero R0 result call
 * SetConfirmNameMenuState with a state number. HandleConfirmNameMenu first picks that number from
 * the word left in the slot. IsNameEmpty scans a byte string reached through the pointer stored at
 * 0x203b200 and returns 1 or 0 in R0. Every routine ends by popping its saved return address and
 * either returning to its C# caller or dispatching through Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static unsafe partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Maps the slot word to a menu state, but only when sub_80144A4 returns 0. Slot value 2
        /// selects state 4, values 1 and 3 select state 0, and any other value calls nothing. A
        /// nonzero return from sub_80144A4 also leaves the state alone.
        /// </summary>
        public static void HandleConfirmNameMenu(RecompContext ctx)
        {
            // The entry return address with the low bit cleared. The epilogue compares the popped
            // address against it to tell a plain return to the C# caller from a jump elsewhere.
            uint addend_0 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Entry is an event check point: once accumulated cycles reach Scheduler.NextEvent,
            // HandleEvents runs before the body does any memory access.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint ptr_60 = ctx.R13;
            uint ptr_61 = ptr_60 - 4;
            // Pushes the caller's R14 so the epilogue can pop it back as the jump target.
            Memory.Write32(ptr_61, ctx.R14);
            ctx.R13 = ptr_60 - 4;
            // A second 4-byte decrement reserves the local slot, and R0 holding its address is the
            // argument sub_80144A4 receives.
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the resume address with bit 0 set, while TryResumeAt below is given the
            // matching even address.
            ctx.R14 = 0x8016253u;
            Funcs.sub_80144A4(ctx);
            // During an unwind, execution continues here only if TryResumeAt accepts this call
            // site. Otherwise the method returns at once, skipping the epilogue, so R13 and the
            // pushed words stay as they are.
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x8016252u)) { return; } }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint a_16 = ctx.R0;
            uint b_11 = 0u;
            uint sub_0 = a_16 - b_11;
            // Flags from comparing R0 with 0. A nonzero result skips straight to the epilogue
            // without reading the slot.
            ctx.N = (int)sub_0 < 0;
            ctx.Z = sub_0 == 0;
            ctx.C = a_16 >= b_11;
            ctx.V = (int)((a_16 ^ b_11) & (a_16 ^ sub_0)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Reads the word at the reserved slot; this value alone decides which state, if
                // any, is set.
                ctx.R0 = Loads.Word(ctx.R13, 0xd007d007u);
                uint a_17 = ctx.R0;
                uint b_12 = 2u;
                uint sub_1 = a_17 - b_12;
                // This compare does not update N, which still holds the sign from the zero test;
                // only Z decides the branch.
                ctx.Z = sub_1 == 0;
                ctx.C = a_17 >= b_12;
                ctx.V = (int)((a_17 ^ b_12) & (a_17 ^ sub_1)) < 0;
                // Slot value 2 skips both nested tests and reaches the state-4 call after this
                // if/else.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint a_18 = ctx.R0;
                    uint b_13 = 2u;
                    uint sub_2 = a_18 - b_13;
                    ctx.N = (int)sub_2 < 0;
                    ctx.Z = sub_2 == 0;
                    ctx.V = (int)((a_18 ^ b_13) & (a_18 ^ sub_2)) < 0;
                    // Signed greater-than: values above 2 go on to the test against 3. Values
                    // below 2, including any word with the top bit set (read as negative), go to
                    // the test against 1.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint a_19 = ctx.R0;
                        uint b_14 = 1u;
                        uint sub_3 = a_19 - b_14;
                        ctx.N = (int)sub_3 < 0;
                        ctx.Z = sub_3 == 0;
                        ctx.C = a_19 >= b_14;
                        ctx.V = (int)((a_19 ^ b_14) & (a_19 ^ sub_3)) < 0;
                        // Value 1 shares the state-0 path with value 3.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L__label_0;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Any other value below 2, such as 0 or a negative word, ends without
                        // setting a state.
                        goto L__label_1;
                    }
                    // Reached only for signed values greater than 2.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint a_20 = ctx.R0;
                    uint b_15 = 3u;
                    uint sub_4 = a_20 - b_15;
                    ctx.N = (int)sub_4 < 0;
                    ctx.Z = sub_4 == 0;
                    ctx.C = a_20 >= b_15;
                    ctx.V = (int)((a_20 ^ b_15) & (a_20 ^ sub_4)) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L__label_0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Values above 3 end without a state change. For example, slot 3 reaches
                    // L__label_0 and sets state 0, while slot 5 arrives here.
                    goto L__label_1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint mov_1 = 4u;
                ctx.N = (int)mov_1 < 0;
                ctx.Z = mov_1 == 0;
                // State 4 for slot value 2, passed in R0 to SetConfirmNameMenuState.
                ctx.R0 = mov_1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8016273u;
                Funcs.SetConfirmNameMenuState(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x8016272u)) { return; } }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L__label_1;
            // Shared target for slot values 1 and 3; it passes state 0.
            L__label_0:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint mov_2 = 0u;
                ctx.N = (int)mov_2 < 0;
                ctx.Z = mov_2 == 0;
                ctx.R0 = mov_2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801627bu;
                Funcs.SetConfirmNameMenuState(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x801627au)) { return; } }
            }
        // Epilogue shared by every path: R13 rises past the local slot, then the saved return
        // address is popped into R0 and used as the jump target. R0 therefore holds that address,
        // not a result, when the routine returns.
        L__label_1:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            uint ptr_113 = ctx.R13;
            uint ptr_114 = ptr_113;
            ctx.R0 = Memory.Read32(ptr_114, 0xb500b500u);
            ctx.R13 = ptr_113 + 4;
            uint jump_202 = ctx.R0;
            // The jump's cycle cost depends on the target and on its low bit.
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_202, (jump_202 & 1) != 0);
            // A target equal to the entry R14, ignoring bit 0, is the normal return and is handled
            // by simply leaving this C# method.
            if ((jump_202 & ~1u) != addend_0)
            {
                // Other targets go through IndirectJump, except one whose offset from 134308426
                // (low bit cleared) is 0x35 or less, which throws JumpError naming 0x801627e.
                // Unsigned wraparound makes targets below that base fail the test.
                if ((jump_202 - 134308426 & ~1u) <= 0x35u) throw Recomp.JumpError("HandleConfirmNameMenu", 0x801627eu, jump_202);
                Recomp.IndirectJump(ctx, jump_202);
            }
        }

        /// <summary>
        /// Calls sub_80144A4 with a pointer to a 4-byte stack slot and, when R0 comes back 0, calls
        /// SetConfirmNameMenuState with 0. The slot's contents are never read here.
        /// </summary>
        public static void sub_8016280(RecompContext ctx)
        {
            uint addend_0 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint ptr_26 = ctx.R13;
            uint ptr_27 = ptr_26 - 4;
            Memory.Write32(ptr_27, ctx.R14);
            ctx.R13 = ptr_26 - 4;
            ctx.R13 = ctx.R13 - 4;
            // R0 points at the reserved slot, as in HandleConfirmNameMenu.
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801628bu;
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x801628au)) { return; } }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint a_11 = ctx.R0;
            uint b_8 = 0u;
            uint sub_6 = a_11 - b_8;
            ctx.N = (int)sub_6 < 0;
            ctx.Z = sub_6 == 0;
            ctx.C = a_11 >= b_8;
            ctx.V = (int)((a_11 ^ b_8) & (a_11 ^ sub_6)) < 0;
            // A nonzero R0 goes straight to the epilogue with no state change.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint mov_3 = 0u;
                ctx.N = (int)mov_3 < 0;
                ctx.Z = mov_3 == 0;
                // R0 = 0 is the state argument.
                ctx.R0 = mov_3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8016295u;
                Funcs.SetConfirmNameMenuState(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x8016294u)) { return; } }
            }
            // Discards the slot, then pops the saved R14 into R0 and applies the same
            // return-or-dispatch rule as HandleConfirmNameMenu.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            uint ptr_47 = ctx.R13;
            uint ptr_48 = ptr_47;
            ctx.R0 = Memory.Read32(ptr_48, 0x0u);
            ctx.R13 = ptr_47 + 4;
            uint jump_203 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_203, (jump_203 & 1) != 0);
            if ((jump_203 & ~1u) != addend_0)
            {
                // Here JumpError covers offsets 0 through 0x17 above 134308482.
                if ((jump_203 - 134308482 & ~1u) <= 0x17u) throw Recomp.JumpError("sub_8016280", 0x8016298u, jump_203);
                Recomp.IndirectJump(ctx, jump_203);
            }
        }

        /// <summary>
        /// Same steps as sub_8016280 with its own resume addresses: a zero result from sub_80144A4
        /// sets state 0, and anything else leaves the state unchanged.
        /// </summary>
        public static void sub_801629C(RecompContext ctx)
        {
            uint addend_0 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint ptr_41 = ctx.R13;
            uint ptr_42 = ptr_41 - 4;
            Memory.Write32(ptr_42, ctx.R14);
            ctx.R13 = ptr_41 - 4;
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // This routine's own call-site addresses are the ones TryResumeAt is checked against.
            ctx.R14 = 0x80162a7u;
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x80162a6u)) { return; } }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint a_14 = ctx.R0;
            uint b_11 = 0u;
            uint sub_7 = a_14 - b_11;
            ctx.N = (int)sub_7 < 0;
            ctx.Z = sub_7 == 0;
            ctx.C = a_14 >= b_11;
            ctx.V = (int)((a_14 ^ b_11) & (a_14 ^ sub_7)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint mov_3 = 0u;
                ctx.N = (int)mov_3 < 0;
                ctx.Z = mov_3 == 0;
                ctx.R0 = mov_3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80162b1u;
                Funcs.SetConfirmNameMenuState(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x80162b0u)) { return; } }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            uint ptr_57 = ctx.R13;
            uint ptr_58 = ptr_57;
            ctx.R0 = Memory.Read32(ptr_58, 0x0u);
            ctx.R13 = ptr_57 + 4;
            uint jump_204 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_204, (jump_204 & 1) != 0);
            if ((jump_204 & ~1u) != addend_0)
            {
                // The JumpError span starts at 134308510 and covers offsets up to 0x17.
                if ((jump_204 - 134308510 & ~1u) <= 0x17u) throw Recomp.JumpError("sub_801629C", 0x80162b4u, jump_204);
                Recomp.IndirectJump(ctx, jump_204);
            }
        }

        /// <summary>
        /// Returns 1 in R0 when every byte before a 0 terminator, within the first 10, equals 32.
        /// It returns 0 as soon as any other byte appears, and a first byte of 0 also gives 1.
        /// </summary>
        public static void IsNameEmpty(RecompContext ctx)
        {
            uint addend_0 = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint ptr_61 = ctx.R13;
            uint ptr_62 = ptr_61 - 4;
            Memory.Write32(ptr_62, ctx.R14);
            ctx.R13 = ptr_61 - 4;
            // R3 is the scan limit of 10 bytes and R1 the index, starting at 0.
            ctx.R3 = 10u;
            ctx.R1 = 0u;
            // The fixed address holds a pointer, and the word 8 bytes into the block it points to
            // is the string address kept in R2.
            ctx.R0 = 0x203b200u;
            ctx.R0 = Loads.Word(ctx.R0, 0x18501850u);
            ctx.R2 = Loads.Word(ctx.R0 + 8, 0x78007800u);
            // The bound is taken from R3 once, so the loop reads at most 10 bytes.
            uint loopUpperBound_6 = ctx.R3;
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // Each iteration is an event check point, so scheduled events can run partway
                // through the scan.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = ctx.R2 + ctx.R1;
                // Loads byte R2[R1], zero-extended into R0.
                ctx.R0 = Memory.Read8(ctx.R0, 0xd008d008u);
                uint a_13 = ctx.R0;
                uint b_8 = 0u;
                uint sub_4 = a_13 - b_8;
                ctx.Z = sub_4 == 0;
                ctx.C = a_13 >= b_8;
                ctx.V = (int)((a_13 ^ b_8) & (a_13 ^ sub_4)) < 0;
                // A 0 byte ends the scan with result 1.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint a_14 = ctx.R0;
                uint b_9 = 32u;
                uint sub_5 = a_14 - b_9;
                ctx.Z = sub_5 == 0;
                ctx.C = a_14 >= b_9;
                ctx.V = (int)((a_14 ^ b_9) & (a_14 ^ sub_5)) < 0;
                // Byte 32 moves on to the next index; any other value takes the else branch and
                // returns 0 at once.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint mov_1 = 0u;
                    ctx.N = (int)mov_1 < 0;
                    ctx.Z = mov_1 == 0;
                    // Result 0 for a byte that is neither 0 nor 32.
                    ctx.R0 = mov_1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__label_0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = ctx.R1 + 1;
                uint a_15 = ctx.R1;
                uint b_10 = loopUpperBound_6;
                uint sub_6 = a_15 - b_10;
                ctx.N = (int)sub_6 < 0;
                ctx.C = a_15 >= b_10;
                ctx.V = (int)((a_15 ^ b_10) & (a_15 ^ sub_6)) < 0;
                // Stops at signed R1 >= 10, so ten 32 bytes with no terminator still give 1.
                // Example: bytes 32, 32, 0 stop at index 2 with 1, while bytes 32, 65 stop at
                // index 1 with 0.
                if (ctx.N == ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint mov_2 = 1u;
            ctx.N = (int)mov_2 < 0;
            ctx.Z = mov_2 == 0;
            // Result 1 for both loop exits.
            ctx.R0 = mov_2;
        // This epilogue pops the return address into R1, so the R0 result survives the return.
        L__label_0:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint ptr_62__0 = ctx.R13;
            uint ptr_63 = ptr_62__0;
            ctx.R1 = Memory.Read32(ptr_63, 0xb570b570u);
            ctx.R13 = ptr_62__0 + 4;
            uint jump_205 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_205, (jump_205 & 1) != 0);
            if ((jump_205 & ~1u) != addend_0)
            {
                // JumpError covers offsets up to 0x29 above 134308538.
                if ((jump_205 - 134308538 & ~1u) <= 0x29u) throw Recomp.JumpError("IsNameEmpty", 0x80162e2u, jump_205);
                Recomp.IndirectJump(ctx, jump_205);
            }
        }
    }
}
