/*
 * Runs four routines against a RecompContext that holds registers R0–R14 and the N, Z, C, V flags,
 * and charges the cost of each step to Scheduler.Cycles. Once that count reaches
 * Scheduler.NextEvent, Recomp.HandleEvents is called. Each routine records its entry R14, pushes
 * R14 onto the stack at R13, and on exit pops that word and compares it with the entry value; a
 * different address goes to Recomp.IndirectJump, or throws Recomp.JumpError if it falls inside the
 * routine's own range. Before every outgoing call R14 is loaded with an odd return address.
 * Afterwards, if Recomp.IsUnwinding is set and Recomp.TryResumeAt rejects that address minus one,
 * the caller returns at once. sub_80381F4 loops over several calls and leaves through one of three
 * exit paths; the other three routines pass constant arguments to one or two calls.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes inputs in R0, R1 and R2 and returns its result in R0. It keeps the inputs in
            /// R5–R7 across calls, loops until the value in R4 or a counter word ends it, then runs
            /// the tail matching the exit path.
            /// </summary>
            public static void sub_80381F4(RecompContext ctx)
            {
                // Bit 0 of a return address is a mode bit (JumpCycles reads it), so it is cleared
                // here and again before the exit comparison. Only the address part is matched.
                uint origAddr = ctx.R14 & ~1U;
                // Entry cost is added before the event check, so pending events are handled at
                // routine entry.
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // Five words are reserved and filled low to high with R4, R5, R6, R7 and R14. The
                // exit pops them in this same order: four words at the restore block, then the
                // return address.
                ctx.R13 -= 5 * 4;
                {
                    uint _addr = ctx.R13;
                    Memory.Write32(_addr + 0,  ctx.R4);
                    Memory.Write32(_addr + 4,  ctx.R5);
                    Memory.Write32(_addr + 8,  ctx.R6);
                    Memory.Write32(_addr + 12, ctx.R7);
                    Memory.Write32(_addr + 16, ctx.R14);
                    // After five consecutive writes, the saving for sequential access is taken
                    // back off the charged cycles.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 5);
                }
                // One more word is reserved as a local slot at [R13]. Call results are stored
                // there and read back, and the slot is released just before the registers are
                // restored.
                ctx.R13 -= 4;
                // R5, R6 and R7 hold the three inputs for the whole routine; they are passed again
                // unchanged to sub_8037F9C in the path-0 tail.
                ctx.R5 = ctx.R0;
                ctx.R6 = ctx.R1;
                // Add with 0 copies R2 and also sets the flags: N and Z from the value, C and V
                // cleared.
                ctx.R7 = Add(ctx, ctx.R2, 0);
                // R4 starts at 0 and is stored into the word at 0x0202EC4C below, which gives the
                // loop counter its starting value.
                ctx.R4 = Move(ctx, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08038205;
                Funcs.sub_803815C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08038204))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 2, 0);
                // The result of sub_803815C goes into the local slot. Path 0 overwrites the slot
                // before its first read.
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 0x0202EC4C;
                Memory.Write32(ctx.R0, ctx.R4);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803820F;
                Funcs.sub_800D494(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803820E))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // sub_800D59C receives the address of the local slot in R0 and the constant 4 in
                // R1.
                ctx.R0 = ctx.R13;
                ctx.R1 = Move(ctx, 4);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08038217;
                Funcs.sub_800D59C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08038216))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // 0 means the loop ended because R4 was 2; 1 means R4 was 3, 4 or 5; 2 means the
                // counter at 0x0202EC4C had passed 99. Each value selects one tail below.
                int exitPath = 0;
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08038233;
                    Funcs.sub_80373C4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08038232))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08038237;
                    Funcs.sub_800D33C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08038236))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The result of sub_800D33C is copied into R4 because the next call sets R0
                    // again. R4 is restored by each routine here that pushes it, and the branch
                    // tests below read it.
                    ctx.R4 = Add(ctx, ctx.R0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0803823D;
                    Funcs.sub_800D570(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803823C))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Equality with 2 ends the loop on path 0 before the counter is touched.
                    Compare(ctx, ctx.R4, 2);
                    if (ctx.Z)
                        break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The event check runs once per iteration, so a long loop still hands control
                    // to the scheduler.
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    // The unsigned range test works by subtracting 3 and comparing with 2. R4 of
                    // 3, 4 or 5 gives 0, 1 or 2 and takes path 1. R4 of 0 or 1 wraps to 0xFFFFFFFD
                    // or 0xFFFFFFFE, fails the test and keeps looping, as does any R4 of 6 or
                    // more.
                    ctx.R0 = ctx.R4 - 3U;
                    Compare(ctx, ctx.R0, 2);
                    if (!ctx.C || ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        exitPath = 1;
                        break;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    ctx.R1 = 0x0202EC4C;
                    ctx.R0 = Loads.Word(ctx.R1, 0xDC29DC29);
                    Compare(ctx, ctx.R0, 99);
                    // Not equal and N equal to V means a signed greater-than 99. A counter of 100
                    // exits on path 2, while 99 is incremented to 100 and the loop runs again.
                    // Starting from 0, the 101st read at this point exits, unless other code
                    // changes the word in between.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        exitPath = 2;
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The counter is incremented and written back only when the loop continues. R1
                    // still holds its address from the load.
                    ctx.R0 = Add(ctx, ctx.R0, 1);
                    Memory.Write32(ctx.R1, ctx.R0);
                }

                if (exitPath == 0)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08038245;
                    Funcs.sub_800D600(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08038244))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of the result of sub_800D600.
                    // For example, 0x100 becomes 0 and counts as zero.
                    ctx.R0 = ctx.R0 << 24;
                    Compare(ctx, ctx.R0, 0);
                    // A zero low byte calls sub_800D520 and sub_800D510 and sets R0 to 5.
                    // Otherwise sub_8037DF0 is called and its R0 is kept.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08038259;
                        Funcs.sub_800D520(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08038258))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0803825D;
                        Funcs.sub_800D510(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803825C))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = 5;
                    } else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0803824F;
                        Funcs.sub_8037DF0(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803824E))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 1, 0);
                    // That R0 (5 or the result of sub_8037DF0) is saved in the local slot, then
                    // read back to set the flags for the next branch.
                    Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R0 = Loads.Word(ctx.R13, 0xD111D111);
                    Compare(ctx, ctx.R0, 0);
                    // A nonzero saved value calls sub_800D520 then sub_800D510. A zero value calls
                    // sub_8037F9C with the original three inputs.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0803828F;
                        Funcs.sub_800D520(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803828E))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08038293;
                        Funcs.sub_800D510(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08038292))
                            return;
                    } else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R0 = ctx.R5;
                        ctx.R1 = ctx.R6;
                        ctx.R2 = Add(ctx, ctx.R7, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08038271;
                        Funcs.sub_8037F9C(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08038270))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08038297;
                    // sub_800D520 runs on both branches before the result is loaded.
                    Funcs.sub_800D520(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08038296))
                        return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
                    // The return value is reloaded from the local slot, so path 0 returns the
                    // value saved before the branch, whatever the later calls leave in R0.
                    ctx.R0 = Loads.Word(ctx.R13, 0xBCF0BCF0);
                } else if (exitPath == 1)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08038277;
                    Funcs.sub_800D520(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08038276))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0803827B;
                    Funcs.sub_800D510(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803827A))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Path 1 returns 1, after the same sub_800D520 then sub_800D510 pair that path
                    // 2 uses.
                    ctx.R0 = Move(ctx, 1);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08038283;
                    Funcs.sub_800D520(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08038282))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08038287;
                    Funcs.sub_800D510(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08038286))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Path 2 returns 15.
                    ctx.R0 = Move(ctx, 15);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Releasing the local slot first leaves R13 at the four saved registers.
                ctx.R13 += 4;
                {
                    uint _addr = ctx.R13;
                    // Registers are restored in push order. R13 then moves past the four words,
                    // leaving the saved R14 on top.
                    ctx.R4  = Memory.Read32(_addr + 0, 0x47084708);
                    ctx.R5  = Memory.Read32(_addr + 4, 0x47084708);
                    ctx.R6  = Memory.Read32(_addr + 8, 0x47084708);
                    ctx.R7  = Memory.Read32(_addr + 12, 0x47084708);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 4);
                    ctx.R13 = _addr + 16;
                }
                {
                    // The return address is popped into R1, so R0 keeps the routine's result.
                    ctx.R1 = Memory.Read32(ctx.R13, 0xB500B500);
                    ctx.R13 += 4;
                    uint _val = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_val, (_val & 1U) != 0);
                    // A popped address equal to the entry R14 means an ordinary return. Any other
                    // address is followed through IndirectJump.
                    if ((_val & ~1U) != origAddr)
                    {
                        // The unsigned subtraction tests for an address inside this routine. For
                        // example, 0x08038200 − 0x080381F6 = 10 < 170 throws, while any address
                        // below 0x080381F6 wraps to a huge value and passes to IndirectJump.
                        if ((_val & ~1U) - 0x080381F6 < 170U)
                            throw Recomp.JumpError("sub_80381F4", 0x0803829E, _val);
                        Recomp.IndirectJump(ctx, _val);
                    }
                }

                // Sets the flags as subtracting right from left would. C means no borrow and V
                // means signed overflow. For example, Compare(1, 2) gives diff 0xFFFFFFFF, so N is
                // true, Z is false, C is false and V is false.
                static void Compare(RecompContext c, uint left, uint right)
                {
                    uint diff = left - right;
                    c.N = (int)diff < 0;
                    c.Z = diff == 0;
                    c.C = left >= right;
                    c.V = (int)((left ^ right) & (left ^ diff)) < 0;
                }

                // Returns left + right with flags. C is unsigned carry-out, detected by the sum
                // wrapping below left. V is set when both operands' signs differ from the sum's
                // sign. For example, 0x7FFFFFFF + 1 gives 0x80000000 with N and V set and C clear.
                static uint Add(RecompContext c, uint left, uint right)
                {
                    uint sum = left + right;
                    c.N = (int)sum < 0;
                    c.Z = sum == 0;
                    c.C = sum < left;
                    c.V = (int)((left ^ sum) & (right ^ sum)) < 0;
                    return sum;
                }

                // Only N and Z are updated; C and V keep their previous values.
                static uint Move(RecompContext c, uint value)
                {
                    c.N = (int)value < 0;
                    c.Z = value == 0;
                    return value;
                }
            }

            /// <summary>
            /// Calls CreateAdventureLogScreen with R0 = 0 and the flags set as for loading zero.
            /// The return address is popped into R0, so on exit R0 holds that address rather than
            /// the screen call's result.
            /// </summary>
            public static void CreateAdventureLogMenu(RecompContext ctx)
            {
                uint origAddr = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // R14 is written just below R13 before R13 is lowered; the result is the same as a
                // one-word push.
                Memory.Write32(ctx.R13 - 4, ctx.R14);
                ctx.R13 -= 4;
                {
                    ctx.R0 = 0;
                    ctx.N = false;
                    ctx.Z = true;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080382A9;
                    Funcs.CreateAdventureLogScreen(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080382A8))
                        return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    ctx.R0 = Memory.Read32(ctx.R13, 0xB500B500);
                    ctx.R13 += 4;
                    uint _val = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_val, (_val & 1U) != 0);
                    if ((_val & ~1U) != origAddr)
                    {
                        // Throws only for addresses from 0x080382A2 up to 0x080382AB, the range
                        // this routine covers.
                        if ((_val & ~1U) - 0x080382A2 < 10U)
                            throw Recomp.JumpError("CreateAdventureLogMenu", 0x080382AA, _val);
                        Recomp.IndirectJump(ctx, _val);
                    }
                }
            }

            /// <summary>
            /// Calls ResetUnusedInputStruct, then ShowWindows with R0 = 0, R1 = 1, R2 = 1, then
            /// returns. As in CreateAdventureLogMenu, the return address is popped into R0.
            /// </summary>
            public static void CleanAdventureLogMenu(RecompContext ctx)
            {
                uint origAddr = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                Memory.Write32(ctx.R13 - 4, ctx.R14);
                ctx.R13 -= 4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                {
                    ctx.R14 = 0x080382B3;
                    Funcs.ResetUnusedInputStruct(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080382B2))
                        return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.R1 = 1;
                ctx.R2 = 1;
                // N and Z are set as for loading the last constant, 1, which is nonzero and
                // non-negative.
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080382BD;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080382BC))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    ctx.R0 = Memory.Read32(ctx.R13, 0xB510B510);
                    ctx.R13 += 4;
                    uint _val = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_val, (_val & 1U) != 0);
                    if ((_val & ~1U) != origAddr)
                    {
                        // The unsigned test covers 0x080382AE through 0x080382BF.
                        if ((_val & ~1U) - 0x080382AE < 18U)
                            throw Recomp.JumpError("CleanAdventureLogMenu", 0x080382BE, _val);
                        Recomp.IndirectJump(ctx, _val);
                    }
                }
            }

            /// <summary>
            /// Calls HandleAdventureLogInput with 1 and returns 65500 unless that call returns 2 or
            /// 3. In that case it calls CleanAdventureLogScreen and returns 1.
            /// </summary>
            public static void UpdateAdventureLogMenu(RecompContext ctx)
            {
                uint origAddr = ctx.R14 & ~1U;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R13 -= 2 * 4;
                {
                    uint _addr = ctx.R13;
                    Memory.Write32(_addr + 0, ctx.R4);
                    Memory.Write32(_addr + 4, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 2);
                }
                // R4 holds the default return value; it is restored from the stack on exit after
                // being copied to R0.
                ctx.R4 = 65500;
                {
                    ctx.R0 = 1;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080382CB;
                    Funcs.HandleAdventureLogInput(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080382CA))
                        return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint _val = ctx.R0 - 1;
                    ctx.Z = _val == 0;
                    ctx.C = ctx.R0 >= 1;
                    // A result of 0 or 1 (no borrow failing, or equal to 1) keeps the default
                    // 65500.
                    if (!ctx.C || ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        _val = ctx.R0 - 3;
                        ctx.N = (int)_val < 0;
                        ctx.Z = _val == 0;
                        ctx.C = ctx.R0 >= 3;
                        ctx.V = (int)((ctx.R0 ^ 3) & (ctx.R0 ^ _val)) < 0;
                        // Results above 3 also keep 65500, so only 2 and 3 reach the cleanup call.
                        // For example, 2 gives 2 − 3 = 0xFFFFFFFF with C clear, so this test fails
                        // and the else branch runs.
                        if (ctx.C && !ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080382D7;
                            Funcs.CleanAdventureLogScreen(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080382D6))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R4 = 1;
                        }
                    }
                }
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    // The return value moves to R0 with N and Z set from it, and C and V are
                    // cleared.
                    ctx.R0 = ctx.R4;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R4  = Memory.Read32(ctx.R13, 0x47084708);
                    ctx.R13 += 4;
                    // The return address is popped into R1 so the result in R0 survives the exit
                    // jump.
                    ctx.R1  = Memory.Read32(ctx.R13, 0xFFDCFFDC);
                    ctx.R13 += 4;
                }
                {
                    uint _val = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_val, (_val & 1U) != 0);
                    if ((_val & ~1U) != origAddr)
                    {
                        // The unsigned test covers 0x080382C2 through 0x080382E3.
                        if ((_val & ~1U) - 0x080382C2 < 34U)
                            throw Recomp.JumpError("UpdateAdventureLogMenu", 0x080382DE, _val);
                        Recomp.IndirectJump(ctx, _val);
                    }
                }
            }
        }
    }
}
