/*
 * Two guest routines run against the shared RecompContext register file: an options-menu input
 * loop and a step that may commit edited options after a yes/no prompt. Both push their
 * callee-saved registers to the guest stack through Memory and charge Scheduler.Cycles as they go.
 * Both call HandleEvents whenever the cycle count reaches Scheduler.NextEvent, and restore the
 * registers before returning through the saved link value. Each call to another Funcs routine
 * first sets R14 to a return address with bit 0 set. After a call, if Recomp.IsUnwinding is set
 * and TryResumeAt refuses the same address with bit 0 cleared, the method returns immediately.
 */
using RecompiledFuncs;
using LibRecomp;
using AGBModern;

#pragma warning disable CS1591
#pragma warning disable CS0162
#pragma warning restore CS0162

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Runs an outer loop that redraws the menu through PrintOthersOptions and an inner loop
        /// that, once per pass, updates the cursor, runs frame actions and tests input bits. R5
        /// decides whether the outer loop repeats, and R7 becomes the value returned in R0: 1 when
        /// left through the bit-2 test of the halfword at R6+2, otherwise 0.
        /// </summary>
        public static void ShowOthersOptions(RecompContext ctx)
        {
            // The caller's return address with bit 0 cleared is kept so the exit can tell a plain
            // return from a jump elsewhere.
            uint r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 4, 4, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint sp = ctx.R13;
            // Pushes R4-R7 and R14 as five words (0x14 bytes) below the current stack pointer,
            // lowest register at the lowest address. SequentialSaving refunds cycles because the
            // accesses are sequential.
            uint ea = sp - 0x14;
            Memory.Write32(ea, ctx.R4);
            Memory.Write32(ea + 4, ctx.R5);
            Memory.Write32(ea + 8, ctx.R6);
            Memory.Write32(ea + 12, ctx.R7);
            Memory.Write32(ea + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 5);
            ctx.R13 = sp - 0x14;
            // R8 is pushed by copying it through R7 into its own slot, 4 bytes below the first
            // group. The exit pops this slot first.
            ctx.R7 = ctx.R8;
            uint sp2 = ctx.R13;
            Memory.Write32(sp2 - 4, ctx.R7);
            ctx.R13 = sp2 - 4;
            // R7 starts at 0 and is the default result. The halfword at base+24 is zeroed here and
            // is read back as a signed value before the option-change calls.
            ctx.R7 = 0;
            ctx.R0 = 0x202EE10;
            Memory.Write16(ctx.R0 + 24, (ushort)ctx.R7);
            // R4 keeps the menu base 0x202EE10 for the rest of the method, and R6 keeps the base
            // whose halfwords at +2 and +4 are polled for input bits.
            ctx.R4 = ctx.R0;
            ctx.R6 = 0x20255F0;
            ctx.R0 = 42;
            uint lhs = ctx.R0;
            uint rhs = ctx.R4;
            // R8 becomes base+42, 0x202EE10 + 0x2A = 0x202EE3A. The byte at that address is
            // checked as an extra confirm condition. The carry and overflow set here are never
            // read.
            uint result = lhs + rhs;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
            ctx.R8 = ctx.R0;
            // Each pass clears R7 and R5 and redraws the menu. The loop repeats only when the
            // inner loop ends without `closing` being set, which puts 1 in R5.
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R7 = 0;
                uint value = 0;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R5 = value;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8064F6F;
                Funcs.PrintOthersOptions(ctx);
                // Same resume check as after every call: while unwinding, only a resume at this
                // exact address lets execution continue here.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064F6E)) { return; }
                bool closing = false;
                // Per-frame loop. Masks 128 and 64 of the halfword at R6+4 do not leave the loop,
                // so both cursor moves can happen in one frame. Masks 32 and 16 leave it to force
                // a redraw. Bit 1 of R6+2, or a nonzero byte at R8, confirms, and bit 2 of R6+2
                // cancels; both of these set `closing`.
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    // Adding zero is a register move that also sets N and Z; R0 receives the menu
                    // base as the argument.
                    uint spVal1 = ctx.R4;
                    uint op1 = 0;
                    uint result1 = spVal1 + op1;
                    ctx.N = (int)result1 < 0;
                    ctx.Z = result1 == 0;
                    ctx.C = result1 < spVal1;
                    ctx.V = (int)((spVal1 ^ result1) & (op1 ^ result1)) < 0;
                    ctx.R0 = result1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8064F75;
                    Funcs.AddMenuCursorSprite(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064F74)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The value 36 is passed in R0 to DungeonRunFrameActions, the same value used
                    // after the inner loop.
                    uint value1 = 36;
                    ctx.N = (int)value1 < 0;
                    ctx.Z = value1 == 0;
                    ctx.R0 = value1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8064F7B;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064F7A)) { return; }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // The halfword is reloaded after every call because called routines may change
                    // R1.
                    ctx.R1 = Loads.Halfword(ctx.R6 + 4, 1074282504u);
                    ctx.R0 = 128;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    uint op2 = ctx.R0;
                    uint result2 = op2 - 0;
                    ctx.Z = result2 == 0;
                    // A compare against zero always sets carry, since no borrow can occur. Only Z
                    // decides the branch.
                    ctx.C = op2 >= 0;
                    ctx.V = (int)((op2 ^ 0) & (op2 ^ result2)) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint value2 = 1;
                        ctx.N = (int)value2 < 0;
                        ctx.Z = value2 == 0;
                        ctx.R0 = value2;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8064F8B;
                        Funcs.PlayDungeonCursorSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064F8A)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Arguments for the wrap-around move: R0 is the menu base and R1 is 1.
                        uint spVal2 = ctx.R4;
                        uint op3 = 0;
                        uint result3 = spVal2 + op3;
                        ctx.C = result3 < spVal2;
                        ctx.V = (int)((spVal2 ^ result3) & (op3 ^ result3)) < 0;
                        ctx.R0 = result3;
                        uint value3 = 1;
                        ctx.N = (int)value3 < 0;
                        ctx.Z = value3 == 0;
                        ctx.R1 = value3;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8064F93;
                        Funcs.MoveMenuCursorDownWrapAround(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064F92)) { return; }
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = Loads.Halfword(ctx.R6 + 4, 1074282504u);
                    ctx.R0 = 64;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    uint op4 = ctx.R0;
                    uint result4 = op4 - 0;
                    ctx.Z = result4 == 0;
                    ctx.C = op4 >= 0;
                    ctx.V = (int)((op4 ^ 0) & (op4 ^ result4)) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // Cursor sound argument 1 is used for both vertical moves. The two
                        // option-change branches below pass 0 instead.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint value4 = 1;
                        ctx.N = (int)value4 < 0;
                        ctx.Z = value4 == 0;
                        ctx.R0 = value4;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8064FA3;
                        Funcs.PlayDungeonCursorSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064FA2)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        uint spVal3 = ctx.R4;
                        uint op5 = 0;
                        uint result5 = spVal3 + op5;
                        ctx.C = result5 < spVal3;
                        ctx.V = (int)((spVal3 ^ result5) & (op5 ^ result5)) < 0;
                        ctx.R0 = result5;
                        uint value5 = 1;
                        ctx.N = (int)value5 < 0;
                        ctx.Z = value5 == 0;
                        ctx.R1 = value5;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8064FAB;
                        Funcs.MoveMenuCursorUpWrapAround(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064FAA)) { return; }
                    }
                    // R1 now holds the freshly loaded halfword. The mask 16 test further down
                    // reuses it without reloading, which holds only because no call runs between
                    // the two tests when this branch is not taken.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = Loads.Halfword(ctx.R6 + 4, 1074282504u);
                    ctx.R0 = 32;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    uint op6 = ctx.R0;
                    uint result6 = op6 - 0;
                    ctx.Z = result6 == 0;
                    ctx.C = op6 >= 0;
                    ctx.V = (int)((op6 ^ 0) & (op6 ^ result6)) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint value6 = 0;
                        ctx.N = (int)value6 < 0;
                        ctx.Z = value6 == 0;
                        ctx.R0 = value6;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8064FBB;
                        Funcs.PlayDungeonCursorSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064FBA)) { return; }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = 24;
                        // R0 is the signed halfword at base+24 plus 5. For example, a stored value
                        // of 2 passes 7, and a stored -1 passes 4. After the zeroing at entry, the
                        // first value passed is 5 unless something else has written the field.
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 4026593280u);
                        uint op7 = ctx.R0;
                        uint value7 = 5;
                        uint result7 = op7 + value7;
                        ctx.N = (int)result7 < 0;
                        ctx.Z = result7 == 0;
                        ctx.C = result7 < op7;
                        ctx.V = (int)((op7 ^ result7) & (value7 ^ result7)) < 0;
                        ctx.R0 = result7;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8064FC5;
                        Funcs.ChangeGameOptionLeft(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064FC4)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Leaves the inner loop with `closing` still false, so R5 becomes 1 and
                        // the outer loop prints the menu again.
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 16;
                    // No reload happens here: R1 still holds the halfword from R6+4 loaded before
                    // the mask 32 test.
                    ctx.R0 = ctx.R0 & ctx.R1;
                    uint op8 = ctx.R0;
                    uint result8 = op8 - 0;
                    ctx.Z = result8 == 0;
                    ctx.C = op8 >= 0;
                    ctx.V = (int)((op8 ^ 0) & (op8 ^ result8)) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint value8 = 0;
                        ctx.N = (int)value8 < 0;
                        ctx.Z = value8 == 0;
                        ctx.R0 = value8;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8064FDF;
                        Funcs.PlayDungeonCursorSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064FDE)) { return; }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R2 = 24;
                        // This branch uses R2 as the offset register rather than R1, but it reads
                        // the same field at base+24. The +5 adjustment matches the left case.
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4026593280u);
                        uint op9 = ctx.R0;
                        uint value9 = 5;
                        uint result9 = op9 + value9;
                        ctx.N = (int)result9 < 0;
                        ctx.Z = result9 == 0;
                        ctx.C = result9 < op9;
                        ctx.V = (int)((op9 ^ result9) & (value9 ^ result9)) < 0;
                        ctx.R0 = result9;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8064FE9;
                        Funcs.ChangeGameOptionRight(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064FE8)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // From here on, input is read from the halfword at R6+2, not R6+4.
                    ctx.R1 = Loads.Halfword(ctx.R6 + 2, 1074282504u);
                    ctx.R0 = 1;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    uint op10 = ctx.R0;
                    uint result10 = op10 - 0;
                    ctx.N = (int)result10 < 0;
                    ctx.Z = result10 == 0;
                    ctx.C = op10 >= 0;
                    ctx.V = (int)((op10 ^ 0) & (op10 ^ result10)) < 0;
                    // Confirmation needs either bit 1 set or, failing that, a nonzero byte at R8
                    // (base+42). The byte is read only when the bit is clear.
                    bool confirmPressed = !ctx.Z;
                    if (confirmPressed)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R2 = ctx.R8;
                        // R8 was fixed at entry to base+42 and is not changed inside the loops.
                        // This copy through R2 is only used for the load.
                        ctx.R0 = Memory.Read8(ctx.R2, 3489845250u);
                        uint op11 = ctx.R0;
                        uint value10 = 0;
                        uint result11 = op11 - value10;
                        ctx.N = (int)result11 < 0;
                        ctx.Z = result11 == 0;
                        ctx.C = op11 >= value10;
                        ctx.V = (int)((op11 ^ value10) & (op11 ^ result11)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            confirmPressed = true;
                        }
                    }
                    if (confirmPressed)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8065001;
                        Funcs.PlayDungeonConfirmationSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8065000)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Setting `closing` leaves R5 at 0, so the outer loop ends after the final
                        // cursor and frame update. R7 stays 0, making the result 0.
                        closing = true;
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 2;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    uint op12 = ctx.R0;
                    uint result12 = op12 - 0;
                    ctx.N = (int)result12 < 0;
                    ctx.Z = result12 == 0;
                    ctx.C = op12 >= 0;
                    ctx.V = (int)((op12 ^ 0) & (op12 ^ result12)) < 0;
                    // Bit 2 is tested only when the confirm path was not taken, so confirm wins
                    // when both apply in the same frame.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806500F;
                        Funcs.PlayDungeonCancelSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806500E)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint value11 = 1;
                        ctx.N = (int)value11 < 0;
                        ctx.Z = value11 == 0;
                        // R7 = 1 is the only place the result becomes nonzero.
                        ctx.R7 = value11;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        closing = true;
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8065017;
                    // Reached only when no input bit was acted on this frame. Shifting R0 left by
                    // 24 keeps only its low byte. For example, a return of 0x100 counts as zero
                    // and the loop continues, while 0x01 leaves the inner loop to redraw.
                    Funcs.UnknownOthersOption(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8065016)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    uint op13 = ctx.R0;
                    uint result13 = op13 - 0;
                    ctx.Z = result13 == 0;
                    ctx.C = op13 >= 0;
                    ctx.V = (int)((op13 ^ 0) & (op13 ^ result13)) < 0;
                    if (!ctx.Z) { break; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // `closing` is false only after the mask 32/16 changes or a nonzero
                // UnknownOthersOption result. Those cases request another outer pass by setting R5
                // to 1.
                if (!closing)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint value12 = 1;
                    ctx.N = (int)value12 < 0;
                    ctx.Z = value12 == 0;
                    ctx.R5 = value12;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // R0 is reloaded with the base because the earlier calls may have overwritten it.
                // R4 still holds the same value.
                ctx.R0 = 0x202EE10;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8065025;
                Funcs.AddMenuCursorSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8065024)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint value13 = 36;
                ctx.N = (int)value13 < 0;
                ctx.Z = value13 == 0;
                ctx.R0 = value13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806502B;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806502A)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint op14 = ctx.R5;
                uint value14 = 0;
                uint result14 = op14 - value14;
                ctx.Z = result14 == 0;
                ctx.C = op14 >= value14;
                ctx.V = (int)((op14 ^ value14) & (op14 ^ result14)) < 0;
                // Zero in R5 means a confirm or cancel happened, so the menu stops. Otherwise the
                // outer loop redraws and resumes polling.
                if (ctx.Z) { break; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // The exit copies R7 into R0 as the result, pops R8 through R3, then pops R4-R7, and
            // finally pops the return address into R1.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            uint spVal4 = ctx.R7;
            uint op15 = 0;
            uint result15 = spVal4 + op15;
            ctx.N = (int)result15 < 0;
            ctx.Z = result15 == 0;
            ctx.C = result15 < spVal4;
            ctx.V = (int)((spVal4 ^ result15) & (op15 ^ result15)) < 0;
            ctx.R0 = result15;
            ctx.R3 = Memory.Read32(ctx.R13, 3169893616u);
            ctx.R13 = ctx.R13 + 4;
            ctx.R8 = ctx.R3;
            ctx.R4 = Memory.Read32(ctx.R13, 1191724808u);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191724808u);
            ctx.R6 = Memory.Read32(ctx.R13 + 8, 1191724808u);
            ctx.R7 = Memory.Read32(ctx.R13 + 12, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 = ctx.R13 + 16;
            ctx.R1 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 = ctx.R13 + 4;
            // JumpCycles charges the branch cost. Bit 0 of the popped value is passed as the mode
            // flag.
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0);
            // Matching the entry link address means a plain return. Any other target is checked
            // first, then dispatched through IndirectJump.
            if ((ctx.R1 & ~1u) != r14)
            {
                // The unsigned subtraction covers 0x8064F52 up to, but not including, 0x8064F52 +
                // 0xEE = 0x8065040 in one test. Addresses below the start wrap to large values and
                // fail it, so only targets inside this routine throw JumpError.
                if ((ctx.R1 & ~1u) - 0x8064F52 < 0xEE) { throw Recomp.JumpError("ShowOthersOptions", 0x8065038, ctx.R1); }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }

        /// <summary>
        /// Takes a flag in the low byte of R0 and decides whether to prompt before committing
        /// options. The prompt is shown when the flag is zero, or when GameOptionsNotChange returns
        /// a zero low byte. Only a yes/no answer of 1 copies 16 bytes from 0x202F2E8 to the address
        /// stored at 0x203B46C, then calls sub_803E13C and LoadDungeonMapPalette.
        /// </summary>
        public static void TrySetNewGameOptions(RecompContext ctx)
        {
            uint r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint sp = ctx.R13;
            // Pushes R4 and R14 (8 bytes) because R4 is used as a local flag and is overwritten by
            // the copy below.
            uint ea = sp - 8;
            Memory.Write32(ea, ctx.R4);
            Memory.Write32(ea + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 2);
            ctx.R13 = sp - 8;
            // The shift keeps only the low byte of the flag. For example, R0 = 0x100 shifts to 0
            // and takes the zero path.
            ctx.R0 = ctx.R0 << 24;
            ctx.R4 = 0;
            uint op = ctx.R0;
            uint value = 0;
            uint result = op - value;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = op >= value;
            ctx.V = (int)((op ^ value) & (op ^ result)) < 0;
            bool checkChanged = true;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // A zero flag sets R4 = 1. The later R4 check then passes, so the prompt is shown
                // without asking GameOptionsNotChange.
                ctx.R4 = 1;
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x202F2E8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8065051;
                // GameOptionsNotChange gets the buffer at 0x202F2E8 in R0. Its result is judged by
                // its low byte only.
                Funcs.GameOptionsNotChange(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8065050)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint op1 = ctx.R0;
                uint value1 = 0;
                uint result1 = op1 - value1;
                ctx.Z = result1 == 0;
                ctx.C = op1 >= value1;
                ctx.V = (int)((op1 ^ value1) & (op1 ^ result1)) < 0;
                // A nonzero low byte leaves `checkChanged` true with R4 still 0, so the R4 test
                // below clears `askPlayer` and the method returns without prompting.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // A zero low byte skips the R4 test entirely, so `askPlayer` stays true.
                    checkChanged = false;
                }
            }
            // Summary of the paths: flag zero leads to the prompt. Flag nonzero with a nonzero
            // check result returns without prompting. Flag nonzero with a zero check result leads
            // to the prompt.
            bool askPlayer = true;
            if (checkChanged)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint op2 = ctx.R4;
                uint value2 = 0;
                uint result2 = op2 - value2;
                ctx.N = (int)result2 < 0;
                ctx.Z = result2 == 0;
                ctx.C = op2 >= value2;
                ctx.V = (int)((op2 ^ value2) & (op2 ^ result2)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    askPlayer = false;
                }
            }
            if (askPlayer)
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // R1 receives the word stored at 0x80FEBF8, passed as the prompt argument together
                // with R0 = 0 and R2 = 1.
                ctx.R0 = 0x80FEBF8;
                ctx.R1 = Loads.Word(ctx.R0, 570499585u);
                ctx.R0 = 0;
                uint value3 = 1;
                ctx.N = (int)value3 < 0;
                ctx.Z = value3 == 0;
                ctx.R2 = value3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806506F;
                Funcs.DisplayDungeonYesNoMessage_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806506E)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint op3 = ctx.R0;
                uint value4 = 1;
                uint result3 = op3 - value4;
                ctx.N = (int)result3 < 0;
                ctx.Z = result3 == 0;
                ctx.C = op3 >= value4;
                ctx.V = (int)((op3 ^ value4) & (op3 ^ result3)) < 0;
                // Only a return value of exactly 1 commits. Any other value, including 0, skips
                // the copy and the two follow-up calls.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 2, 2, 6, 1);
                    ctx.R0 = 0x203B46C;
                    // R1 becomes the destination pointer read from 0x203B46C, not the address
                    // 0x203B46C itself.
                    ctx.R1 = Loads.Word(ctx.R0, 3357329436u);
                    ctx.R0 = 0x202F2E8;
                    uint src = ctx.R0;
                    // Copies 16 bytes: three words as a block, then the fourth word through R0 and
                    // R1, which the block copy left pointing 12 bytes past each start. R2-R4 are
                    // clobbered; R4 is restored at exit.
                    ctx.R2 = Memory.Read32(src, 1744857088u);
                    ctx.R3 = Memory.Read32(src + 4, 1744857088u);
                    ctx.R4 = Memory.Read32(src + 8, 1744857088u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(src, 3);
                    ctx.R0 = src + 12;
                    uint dst = ctx.R1;
                    Memory.Write32(dst, ctx.R2);
                    Memory.Write32(dst + 4, ctx.R3);
                    Memory.Write32(dst + 8, ctx.R4);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(dst, 3);
                    ctx.R1 = dst + 12;
                    ctx.R0 = Loads.Word(ctx.R0, 4158257113u);
                    Memory.Write32(ctx.R1, ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8065085;
                    // sub_803E13C and LoadDungeonMapPalette take no arguments set here. They run
                    // only after the copy, in this order.
                    Funcs.sub_803E13C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8065084)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8065089;
                    Funcs.LoadDungeonMapPalette(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8065088)) { return; }
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4, then loads the return address into R0. R0 therefore holds that address, not
            // a result, when the method returns.
            ctx.R4 = Memory.Read32(ctx.R13, 1191200512u);
            ctx.R13 = ctx.R13 + 4;
            ctx.R0 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            if ((ctx.R0 & ~1u) != r14)
            {
                // Same range guard as above: targets from 0x8065042 up to, but not including,
                // 0x8065042 + 0x5A = 0x806509C throw JumpError. Any other target goes to
                // IndirectJump.
                if ((ctx.R0 & ~1u) - 0x8065042 < 0x5A) { throw Recomp.JumpError("TrySetNewGameOptions", 0x806508C, ctx.R0); }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}

#pragma warning restore CS1591
