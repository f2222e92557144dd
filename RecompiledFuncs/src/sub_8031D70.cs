/*
 * Sets up, polls and tears down a menu block whose pointer sits at 0x0203B334, working on guest
 * registers and memory in ctx and charging cycles to the Scheduler. sub_8031D70 allocates the
 * block, stores the caller's R0 and count, prepares the entry area at offset 24 and copies a
 * 24-byte template into the slot after the last entry before drawing via sub_8031E00. sub_8031DCC
 * turns sub_8012A64's answer into a return code and a sound. sub_8031E10 copies another template
 * into that slot, shows the windows, frees the block and zeroes the pointer, so it must follow
 * sub_8031D70.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes R0 (kept at block offset 0) and R1 (a count kept at offset 16) and returns 1 in
        /// R0. The block comes from MemoryAlloc, and offset 20 gets the address block + 24*count +
        /// 24, the 24-byte slot just past count entries that start at offset 24. For example, count
        /// 3 gives 72 + 24 = 96, so offset 20 holds block + 96.
        /// </summary>
        public static void sub_8031D70(RecompContext ctx)
        {
            // This is R14 with the Thumb bit cleared. The epilogue compares the popped address
            // with it to tell a plain return from a redirected one.
            var returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
            // The entry cycle charge may reach the next scheduled event, which is then serviced
            // before any guest state changes.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // push {r4-r6, lr}
            var stackPointer = ctx.R13;
            // This mirrors push {r4-r6, lr}. Four words are stored upward from SP-16, so R4 sits
            // lowest and the return address highest, matching the pop order at the end.
            var pushAddress = stackPointer - 16u;
            Write32(pushAddress, ctx.R4);
            Write32(pushAddress + 4u, ctx.R5);
            Write32(pushAddress + 8u, ctx.R6);
            Write32(pushAddress + 12u, ctx.R14);
            // The multi-word burst is credited back with SequentialSaving, as with every
            // multi-word load or store in these methods.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddress, 4);
            ctx.R13 = stackPointer - 16u;

            // R6 and R4 are callee-saved, so the incoming R0 and the count survive the MemoryAlloc
            // call below.
            ctx.R6 = ctx.R0;
            var count = ctx.R1;
            ctx.C = false;
            ctx.V = false;
            ctx.R4 = count;
            // R5 keeps the address of the global pointer slot across all later calls.
            ctx.R5 = 0x0203B334u;
            // These are the MemoryAlloc arguments: size 124 in R0 and 8 in R1. The new block comes
            // back in R0.
            ctx.R0 = 124u;
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 8u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is the resume address 0x08031D80 with bit 0 set for Thumb. After the
            // call, if an unwind is in progress and cannot resume at that address, the method
            // returns at once without touching more state.
            ctx.R14 = 0x08031D81u;
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031D80u))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 1, 0);
            // The block pointer is published before anything else uses it, and every other method
            // reaches the block through this slot.
            Write32(ctx.R5, ctx.R0);
            var state = ctx.R0;
            // Offset 0 holds the caller's first argument. R0 then points at offset 4 for
            // ResetTouchScreenMenuInput.
            Write32(state, ctx.R6);
            ctx.R0 = state + 4u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08031D89u;
            Funcs.ResetTouchScreenMenuInput(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031D88u))
            {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
            // The block pointer is reloaded because the call clobbered R0.
            ctx.R0 = Loads.Word(ctx.R5, 6357089u);
            Write32(ctx.R0 + 16u, ctx.R4);
            // This computes 24*count + 24 with shifts and adds, since (count*2 + count) << 3
            // equals count*24.
            ctx.R1 = ctx.R4 << 1;
            ctx.R1 = ctx.R1 + ctx.R4;
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R1 + 24u;
            ctx.R1 = ctx.R0 + ctx.R1;
            Write32(ctx.R0 + 20u, ctx.R1);
            var windowsBase = ctx.R0;
            var windows = windowsBase + 24u;
            // The flags are set as an ARM adds would set them. C marks unsigned wrap (sum below
            // the base), and V marks signed overflow, when both operands share a sign the sum
            // lacks.
            ctx.N = (windows & 0x80000000u) != 0u;
            ctx.Z = windows == 0u;
            ctx.C = windows < windowsBase;
            ctx.V = ((windowsBase ^ windows) & (24u ^ windows) & 0x80000000u) != 0u;
            // R0 = block + 24, the start of the entry area passed to RestoreSavedWindows.
            ctx.R0 = windows;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08031D9Fu;
            Funcs.RestoreSavedWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031D9Eu))
            {
                return;
            }

            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 1, 3, 5, 2);
            // The slot address is recomputed from the stored count rather than read from offset
            // 20, giving the same value. For example, count 2 yields block + 48 + 24 = block + 72.
            ctx.R1 = Loads.Word(ctx.R5, 5242960u);
            ctx.R2 = Loads.Word(ctx.R1 + 16u, 411048064u);
            ctx.R0 = ctx.R2 << 1;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = ctx.R0 << 3;
            ctx.R1 = ctx.R1 + ctx.R0;
            var templateBase = ctx.R1;
            var destination = templateBase + 24u;
            ctx.N = (destination & 0x80000000u) != 0u;
            ctx.Z = destination == 0u;
            ctx.C = destination < templateBase;
            ctx.V = ((templateBase ^ destination) & (24u ^ destination) & 0x80000000u) != 0u;
            ctx.R1 = destination;
            // This is the source address of the 24-byte template for the slot.
            ctx.R0 = 0x080E1FC4u;

            // Copy the window template in two blocks of three words.
            var source = ctx.R0;
            // Each three-word load and store mirrors ldmia/stmia with writeback, so R0 and R1
            // advance by 12 per block and end 24 bytes past source and slot. R4 serves as scratch
            // here because the count is no longer needed.
            ctx.R2 = Read32(source, 3357329436u);
            ctx.R3 = Read32(source + 4u, 3357329436u);
            ctx.R4 = Read32(source + 8u, 3357329436u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
            ctx.R0 = source + 12u;
            var target = ctx.R1;
            Write32(target, ctx.R2);
            Write32(target + 4u, ctx.R3);
            Write32(target + 8u, ctx.R4);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(target, 3);
            ctx.R1 = target + 12u;
            source = ctx.R0;
            ctx.R2 = Read32(source, 4026593280u);
            ctx.R3 = Read32(source + 4u, 4026593280u);
            ctx.R4 = Read32(source + 8u, 4026593280u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
            ctx.R0 = source + 12u;
            target = ctx.R1;
            Write32(target, ctx.R2);
            Write32(target + 4u, ctx.R3);
            Write32(target + 8u, ctx.R4);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(target, 3);
            ctx.R1 = target + 12u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08031DBBu;
            // sub_8031E00 resets the input struct, shows the windows and draws the screen.
            Funcs.sub_8031E00(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031DBAu))
            {
                return;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.N = false;
            ctx.Z = false;
            ctx.R0 = 1u;

            // pop {r4-r6}
            var popAddress = ctx.R13;
            // R4-R6 are restored in the order they were pushed.
            ctx.R4 = Read32(popAddress, 1191724808u);
            ctx.R5 = Read32(popAddress + 4u, 1191724808u);
            ctx.R6 = Read32(popAddress + 8u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddress, 3);
            ctx.R13 = popAddress + 12u;

            // pop {r1}; bx r1
            popAddress = ctx.R13;
            // The return goes through R1 so that R0 keeps the result 1.
            ctx.R1 = Read32(popAddress, 0u);
            ctx.R13 = popAddress + 4u;
            var jumpTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            // If the popped address equals the one the caller passed, this is a plain return to
            // the C# caller.
            if ((jumpTarget & ~1u) != returnAddress)
            {
                // The unsigned subtraction makes this a range test. A target from 0x08031D72 to
                // 0x08031DCB raises JumpError, while addresses below that wrap to large values and
                // go to IndirectJump like any other outside target.
                if ((jumpTarget & ~1u) - 0x08031D72u < 90u)
                {
                    throw Recomp.JumpError("sub_8031D70", 0x08031DC0u, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }

        /// <summary>
        /// Passes block+4 in R0 and the count from offset 16 in R1 to sub_8012A64, then maps its
        /// result. A result of 1 plays sound 0 and returns 3, 2 plays sound 1 and returns 2, and
        /// anything else returns 0 without a sound.
        /// </summary>
        public static void sub_8031DCC(RecompContext ctx)
        {
            var returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 3, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // push {lr}
            var stackPointer = ctx.R13;
            Write32(stackPointer - 4u, ctx.R14);
            ctx.R13 = stackPointer - 4u;

            // The block pointer is read through the global slot and must already be set, as after
            // sub_8031D70.
            ctx.R0 = 0x0203B334u;
            ctx.R1 = Loads.Word(ctx.R0, 1762224393u);
            var state = ctx.R1;
            var menuInput = state + 4u;
            ctx.N = (menuInput & 0x80000000u) != 0u;
            ctx.Z = menuInput == 0u;
            ctx.C = menuInput < state;
            ctx.V = ((state ^ menuInput) & (4u ^ menuInput) & 0x80000000u) != 0u;
            ctx.R0 = menuInput;
            ctx.R1 = Loads.Word(ctx.R1 + 16u, 4265999941u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08031DDBu;
            Funcs.sub_8012A64(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031DDAu))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var selection = ctx.R0;
            // The flags are set as for cmp r0, #1: Z on equality, C when there is no borrow, V on
            // signed overflow of the subtraction.
            ctx.Z = selection == 1u;
            ctx.C = selection >= 1u;
            ctx.V = ((selection ^ 1u) & (selection ^ (selection - 1u)) & 0x80000000u) != 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                // Argument 0 is passed to PlayMenuSoundEffect.
                ctx.R0 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08031DF7u;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031DF6u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                // The result is 3 for a selection of 1.
                ctx.R0 = 3u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                selection = ctx.R0;
                ctx.Z = selection == 2u;
                ctx.C = selection >= 2u;
                ctx.V = ((selection ^ 2u) & (selection ^ (selection - 2u)) & 0x80000000u) != 0u;
                // For a selection that is neither 1 nor 2, R0 is set to 0 and no sound plays.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R0 = 0u;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = false;
                    // Argument 1 is passed to PlayMenuSoundEffect.
                    ctx.R0 = 1u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08031DE9u;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031DE8u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = false;
                    // The result is 2 for a selection of 2.
                    ctx.R0 = 2u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);

            // pop {r1}; bx r1
            var popAddress = ctx.R13;
            // Only LR was pushed, so a single pop restores it.
            ctx.R1 = Read32(popAddress, 3036722432u);
            ctx.R13 = popAddress + 4u;
            var jumpTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            if ((jumpTarget & ~1u) != returnAddress)
            {
                // This is the same range test, covering 0x08031DCE to 0x08031DFF.
                if ((jumpTarget & ~1u) - 0x08031DCEu < 50u)
                {
                    throw Recomp.JumpError("sub_8031DCC", 0x08031DFEu, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }

        /// <summary>
        /// Calls sub_8031E58 and then DrawSOSPasswordScreen, passing along whatever registers the
        /// first call leaves. Only LR is saved because no callee-saved registers are touched.
        /// </summary>
        public static void sub_8031E00(RecompContext ctx)
        {
            var returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // push {lr}
            var stackPointer = ctx.R13;
            Write32(stackPointer - 4u, ctx.R14);
            ctx.R13 = stackPointer - 4u;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08031E07u;
            Funcs.sub_8031E58(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031E06u))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08031E0Bu;
            Funcs.DrawSOSPasswordScreen(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031E0Au))
            {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);

            // pop {r0}; bx r0
            var popAddress = ctx.R13;
            // Popping into R0 overwrites it with the return address, so no value from the draw
            // call survives in R0.
            ctx.R0 = Read32(popAddress, 0u);
            ctx.R13 = popAddress + 4u;
            var jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            if ((jumpTarget & ~1u) != returnAddress)
            {
                // This range test covers 0x08031E02 to 0x08031E0D.
                if ((jumpTarget & ~1u) - 0x08031E02u < 12u)
                {
                    throw Recomp.JumpError("sub_8031E00", 0x08031E0Cu, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }

        /// <summary>
        /// If the block pointer is zero, only the stack frame is unwound. Otherwise the template at
        /// 0x080E1FA8 is copied into the slot past the last entry, the input struct is reset, the
        /// windows are shown with 1 and 1, the block is freed and the global slot is zeroed, so a
        /// second call finds zero and does nothing.
        /// </summary>
        public static void sub_8031E10(RecompContext ctx)
        {
            var returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // push {r4, r5, lr}
            var stackPointer = ctx.R13;
            var pushAddress = stackPointer - 12u;
            Write32(pushAddress, ctx.R4);
            Write32(pushAddress + 4u, ctx.R5);
            Write32(pushAddress + 8u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddress, 3);
            ctx.R13 = stackPointer - 12u;

            // R4 keeps the global slot address across the three calls below.
            ctx.R4 = 0x0203B334u;
            ctx.R2 = Loads.Word(ctx.R4, 3491221527u);
            var state = ctx.R2;
            ctx.N = (state & 0x80000000u) != 0u;
            ctx.Z = state == 0u;
            // The flags are set as for cmp r2, #0, where C is set and V is clear because
            // subtracting zero never borrows or overflows.
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z)
            {
                // With a null block, control goes straight to the epilogue.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 3, 4, 2);
                // The count comes from offset 16 and gives the same 24*count + 24 slot as the
                // setup computes.
                ctx.R0 = Loads.Word(ctx.R2 + 16u, 403249161u);
                ctx.R1 = ctx.R0 << 1;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 << 3;
                ctx.R1 = ctx.R2 + ctx.R1;
                var templateBase = ctx.R1;
                var destination = templateBase + 24u;
                ctx.N = (destination & 0x80000000u) != 0u;
                ctx.Z = destination == 0u;
                ctx.C = destination < templateBase;
                ctx.V = ((templateBase ^ destination) & (24u ^ destination) & 0x80000000u) != 0u;
                ctx.R1 = destination;
                ctx.R0 = 0x080E1FA8u;

                // Copy the window template in two blocks of three words.
                var source = ctx.R0;
                // R5 stands in for R4 as the third scratch word because R4 still holds the slot
                // address, which is why R5 is pushed.
                ctx.R2 = Read32(source, 3358378028u);
                ctx.R3 = Read32(source + 4u, 3358378028u);
                ctx.R5 = Read32(source + 8u, 3358378028u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
                ctx.R0 = source + 12u;
                var target = ctx.R1;
                Write32(target, ctx.R2);
                Write32(target + 4u, ctx.R3);
                Write32(target + 8u, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(target, 3);
                ctx.R1 = target + 12u;
                source = ctx.R0;
                ctx.R2 = Read32(source, 4157798354u);
                ctx.R3 = Read32(source + 4u, 4157798354u);
                ctx.R5 = Read32(source + 8u, 4157798354u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
                ctx.R0 = source + 12u;
                target = ctx.R1;
                Write32(target, ctx.R2);
                Write32(target + 4u, ctx.R3);
                Write32(target + 8u, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(target, 3);
                ctx.R1 = target + 12u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08031E35u;
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031E34u))
                {
                    return;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // The block pointer is reloaded after the call because R0-R3 are not preserved
                // across calls.
                ctx.R0 = Loads.Word(ctx.R4, 553722113u);
                var windowsBase = ctx.R0;
                var windows = windowsBase + 24u;
                ctx.C = windows < windowsBase;
                ctx.V = ((windowsBase ^ windows) & (24u ^ windows) & 0x80000000u) != 0u;
                ctx.R0 = windows;
                // ShowWindows gets block+24 in R0 and 1 in both R1 and R2.
                ctx.R1 = 1u;
                ctx.N = false;
                ctx.Z = false;
                ctx.R2 = 1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08031E41u;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031E40u))
                {
                    return;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // MemoryFree takes the block pointer in R0.
                ctx.R0 = Loads.Word(ctx.R4, 4208196307u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08031E47u;
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031E46u))
                {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0u;
                // The global slot is cleared only after the free, so later readers see zero.
                Write32(ctx.R4, ctx.R0);
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);

            // pop {r4, r5}
            var popAddress = ctx.R13;
            // R4 and R5 are restored before the return address is popped.
            ctx.R4 = Read32(popAddress, 1191200512u);
            ctx.R5 = Read32(popAddress + 4u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddress, 2);
            ctx.R13 = popAddress + 8u;

            // pop {r0}; bx r0
            popAddress = ctx.R13;
            ctx.R0 = Read32(popAddress, 3006575412u);
            ctx.R13 = popAddress + 4u;
            var jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            if ((jumpTarget & ~1u) != returnAddress)
            {
                // This range test covers 0x08031E12 to 0x08031E57.
                if ((jumpTarget & ~1u) - 0x08031E12u < 70u)
                {
                    throw Recomp.JumpError("sub_8031E10", 0x08031E4Eu, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }

        /// <summary>
        /// Resets the input struct and then shows the windows starting at block+24 with R1 and R2
        /// set to 1. The same sequence runs inside sub_8031E10 before the free.
        /// </summary>
        public static void sub_8031E58(RecompContext ctx)
        {
            var returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // push {lr}
            var stackPointer = ctx.R13;
            Write32(stackPointer - 4u, ctx.R14);
            ctx.R13 = stackPointer - 4u;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08031E5Fu;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031E5Eu))
            {
                return;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            ctx.R0 = 0x0203B334u;
            // The block pointer is read through the global slot and must already be set.
            ctx.R0 = Loads.Word(ctx.R0, 553722113u);
            var windowsBase = ctx.R0;
            var windows = windowsBase + 24u;
            ctx.C = windows < windowsBase;
            ctx.V = ((windowsBase ^ windows) & (24u ^ windows) & 0x80000000u) != 0u;
            ctx.R0 = windows;
            ctx.R1 = 1u;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08031E6Du;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031E6Cu))
            {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);

            // pop {r0}; bx r0
            var popAddress = ctx.R13;
            ctx.R0 = Read32(popAddress, 3006575412u);
            ctx.R13 = popAddress + 4u;
            var jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            if ((jumpTarget & ~1u) != returnAddress)
            {
                // This range test covers 0x08031E5A to 0x08031E73.
                if ((jumpTarget & ~1u) - 0x08031E5Au < 26u)
                {
                    throw Recomp.JumpError("sub_8031E58", 0x08031E6Eu, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
