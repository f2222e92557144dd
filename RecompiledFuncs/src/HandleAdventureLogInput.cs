/*
 * Three routines drive a screen through a block of state reached via the word stored at
 * 0x0203B338. Each one mirrors the ARM Thumb instructions named in its comments against the shared
 * RecompContext registers, flags and emulated stack, and charges Scheduler.Cycles as it goes.
 * HandleAdventureLogInput reads input through GetKeyPress and returns a code in R0; on its last
 * branch it calls sub_8032084 and then DisplayAdventureLog. sub_8032084 fills fields of the block,
 * sizes it with CalcEntriesTotalHeight and shows windows starting at offset 0x3c.
 * CleanAdventureLogScreen resets one 24-byte slot from a ROM table, shows the windows, frees the
 * block and zeroes the global, so a later call skips all of that.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Returns in R0: 0 when the low byte of R0 on entry is zero, after calling sub_8013660
        /// with the block pointer. Returns 3 when GetKeyPress yields 1, and 2 when it yields 2.
        /// Returns 0 when MenuCursorUpdateOnlyLeftRight gives a zero low byte, and otherwise 1
        /// after sub_8032084 and DisplayAdventureLog. R4 and R13 end as they began.
        /// </summary>
        public static void HandleAdventureLogInput(RecompContext ctx)
        {
            // The caller's return address without its low bit; the closing BX compares the popped
            // target with it to decide whether a plain C# return is enough.
            uint addr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Pending scheduler events are serviced at entry, once the prologue cost has pushed
            // the counter to NextEvent, before any register or memory is changed.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
			{
				Recomp.HandleEvents(ctx);
			}
            // PUSH {r4,lr}
            {
                // R4 is written at the lower address and R14 above it, then R13 drops by 8; the
                // POP blocks at the end read them back in that same order.
                uint r13_1 = ctx.R13;
                uint addr_1 = r13_1 - 8;
                Memory.Write32(addr_1, ctx.R4);
                Memory.Write32(addr_1 + 4, ctx.R14);
                // The value SequentialSaving returns for the two back-to-back stores is taken off
                // the charge.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_1, 2);
                ctx.R13 = r13_1 - 8;
            }
            // LSL r0, r0, #24
            ctx.R0 <<= 24;
            // CMP r0,#0
            {
                // The LSL by 24 keeps only the low byte of R0, so this compare tests that byte.
                // For example, 0x100 becomes 0 and takes the zero branch, while 0x1FF becomes
                // 0xFF000000, sets N and takes the other branch.
                uint b_2 = ctx.R0;
                uint a_2 = 0;
                uint result_2 = b_2 - a_2;
                ctx.N = (result_2 >> 31) != 0;
                ctx.Z = result_2 == 0;
                ctx.C = b_2 >= a_2;
                // For a subtraction, V is set when the operands differ in sign and the result's
                // sign differs from b; with a = 0 it is always false and C is always true.
                ctx.V = ((b_2 ^ a_2) & (b_2 ^ result_2)) >> 31 != 0;
            }
            if (ctx.Z)
            {
                // On this path the block pointer is loaded from the global and passed to
                // sub_8013660 in R0.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                // LDR r0, =0x0203B338
                ctx.R0 = 33796920u;
                // LDR r0, [r0,#0x0]
                ctx.R0 = Loads.Word(ctx.R0, 4215077692u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // BL sub_8013660
                ctx.R14 = 134422505u;
                Funcs.sub_8013660(ctx);
                // R14 was set to the address after the BL with its low bit set. If an unwind is in
                // progress, TryResumeAt gets that address minus one, and a false result makes this
                // method return at once, leaving the rest of the body undone.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134422504u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // MOV r0,#0x0
                ctx.R0 = 0;
                // The Thumb MOV of an immediate updates flags: N is cleared and Z reflects the
                // zero result, while C and V keep the compare's values.
                ctx.N = false;
                ctx.Z = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // This path keeps the global's address in R4 so the block pointer can be reloaded
                // after each call; the caller's R4 was saved by the PUSH above.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                // LDR r4, =0x0203B338
                ctx.R4 = 33796920u;
                // LDR r0, [r4,#0x0]
                ctx.R0 = Loads.Word(ctx.R4, 4250205524u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // BL GetKeyPress
                ctx.R14 = 134422521u;
                // GetKeyPress receives the block pointer in R0, and the value it leaves in R0
                // picks the branch: 1, 2, or anything else.
                Funcs.GetKeyPress(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134422520u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // CMP r0,#0x1
                {
                    uint b_3 = ctx.R0;
                    uint a_3 = 1;
                    uint result_3 = b_3 - a_3;
                    // Only Z is read by the branch that follows.
                    ctx.Z = result_3 == 0;
                    ctx.C = b_3 >= a_3;
                    ctx.V = ((b_3 ^ a_3) & (b_3 ^ result_3)) >> 31 != 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // MOV r0,#0x0
                    ctx.R0 = 0;
                    ctx.N = false;
                    ctx.Z = true;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // BL PlayMenuSoundEffect
                    ctx.R14 = 134422551u;
                    // R0 = 0 is the argument to PlayMenuSoundEffect; the result 3 is written only
                    // after the call returns, so the callee cannot overwrite it.
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134422550u))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // MOV r0,#0x3
                    ctx.R0 = 3;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // CMP r0,#0x2
                    {
                        uint b_4 = ctx.R0;
                        uint a_4 = 2;
                        uint result_4 = b_4 - a_4;
                        ctx.N = (result_4 >> 31) != 0;
                        ctx.Z = result_4 == 0;
                        ctx.C = b_4 >= a_4;
                        ctx.V = ((b_4 ^ a_4) & (b_4 ^ result_4)) >> 31 != 0;
                    }
                    // A key value of 2 plays the sound effect with argument 1 and returns 2.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // MOV r0,#0x1
                        ctx.R0 = 1;
                        ctx.N = false;
                        ctx.Z = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // BL PlayMenuSoundEffect
                        ctx.R14 = 134422535u;
                        Funcs.PlayMenuSoundEffect(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134422534u))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // MOV r0,#0x2
                        ctx.R0 = 2;
                        ctx.N = false;
                        ctx.Z = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // Any other value reloads the block pointer through R4, because
                        // GetKeyPress's result has replaced the pointer in R0.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                        // LDR r0, [r4,#0x0]
                        ctx.R0 = Loads.Word(ctx.R4, 4237098124u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // BL MenuCursorUpdateOnlyLeftRight
                        ctx.R14 = 134422561u;
                        // MenuCursorUpdateOnlyLeftRight gets the block pointer, and only the low
                        // byte of its R0 result is tested below, the same way as on entry.
                        Funcs.MenuCursorUpdateOnlyLeftRight(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134422560u))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // LSL r0, r0, #24
                        ctx.R0 <<= 24;
                        // CMP r0,#0
                        {
                            uint b_5 = ctx.R0;
                            uint a_5 = 0;
                            uint result_5 = b_5 - a_5;
                            ctx.N = (result_5 >> 31) != 0;
                            ctx.Z = result_5 == 0;
                            ctx.C = b_5 >= a_5;
                            ctx.V = ((b_5 ^ a_5) & (b_5 ^ result_5)) >> 31 != 0;
                        }
                        // A zero low byte returns 0 without calling sub_8032084 or
                        // DisplayAdventureLog.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // MOV r0,#0x0
                            ctx.R0 = 0;
                            ctx.N = false;
                            ctx.Z = true;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // BL sub_8032084
                            ctx.R14 = 134422575u;
                            // sub_8032084 takes nothing from R0 here; it reloads the block pointer
                            // from 0x0203B338 itself.
                            Funcs.sub_8032084(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134422574u))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // BL DisplayAdventureLog
                            ctx.R14 = 134422579u;
                            Funcs.DisplayAdventureLog(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134422578u))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            // MOV r0,#0x1
                            ctx.R0 = 1;
                            ctx.N = false;
                            ctx.Z = false;
                        }
                    }
                }
            }
            // All paths meet here with the result already in R0.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // POP {r4}
            {
                uint r13_6 = ctx.R13;
                ctx.R4 = Memory.Read32(r13_6, 1191724808u);
                ctx.R13 = r13_6 + 4;
            }
            // POP {r1}
            {
                uint addr_7 = ctx.R13;
                // The saved return address is popped into R1, which leaves the result in R0 intact
                // for the caller.
                ctx.R1 = Memory.Read32(addr_7, 0);
                ctx.R13 = addr_7 + 4;
            }
            // BX r1
            {
                uint target_8 = ctx.R1;
                // JumpCycles is charged with the Thumb state taken from the target's low bit.
                Scheduler.Cycles += CPUTiming.JumpCycles(target_8, (target_8 & 1) != 0);
                uint addr_8 = target_8 & ~1u;
                // A target equal to the captured return address needs no jump: returning from this
                // C# method resumes the caller there.
                if (addr_8 != addr)
                {
                    // The unsigned subtraction lets one compare cover both bounds. A target below
                    // 134422490 wraps to a huge value and passes, so only targets in the 96 bytes
                    // starting there throw; for example, 134422500 gives 10 and raises JumpError.
                    if (addr_8 - 134422490u < 96u)
                        throw Recomp.JumpError("HandleAdventureLogInput", 134422584u, target_8);
                    // Any other target goes to IndirectJump with its low bit kept.
                    Recomp.IndirectJump(ctx, target_8);
                }
            }
        }

        /// <summary>
        /// Does nothing past the prologue when the word at 0x0203B338 is zero. Otherwise it copies
        /// 24 bytes from the table at 0x080E1FF0 into slot number (word at +0x34) of the block,
        /// then calls ResetUnusedInputStruct and ShowWindows(block + 0x3c, 1, 1). Finally it frees
        /// the block with MemoryFree and stores zero to the global, so a second call takes the zero
        /// branch.
        /// </summary>
        public static void CleanAdventureLogScreen(RecompContext ctx)
        {
            uint addr = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
			{
				Recomp.HandleEvents(ctx);
			}
            // PUSH {r4,r5,lr}
            {
                // R5 is pushed as well because the copy below uses it as a scratch register.
                uint r13_2 = ctx.R13;
                uint r13_3 = r13_2 - 0xC;
                Memory.Write32(r13_3, ctx.R4);
                Memory.Write32(r13_3 + 0x4, ctx.R5);
                Memory.Write32(r13_3 + 0x8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_3, 3);
                ctx.R13 = r13_2 - 0xC;
            }
            // LDR r4, =0x0203B338
            ctx.R4 = 33796920u;
            // LDR r2, [r4,#0x0]
            ctx.R2 = Loads.Word(ctx.R4, 3491221527u);
            // CMP r2,#0
            {
                // Tests the block pointer for zero.
                uint b_3 = ctx.R2;
                uint a_3 = 0;
                uint result_3 = b_3 - a_3;
                ctx.N = (result_3 >> 31) != 0;
                ctx.Z = result_3 == 0;
                ctx.C = b_3 >= a_3;
                ctx.V = ((b_3 ^ a_3) & (b_3 ^ result_3)) >> 31 != 0;
            }
            if (ctx.Z)
            {
                // With no block, only the branch fetch is charged before going straight to the
                // epilogue.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 3, 4, 2);
                // LDR r0, [r2,#0x34]
                {
                    // The word at +0x34 is the slot index used to place the copy.
                    uint addr_4 = Loads.Word(ctx.R2 + 52, 403249161u);
                    ctx.R0 = addr_4;
                }
                // LSL r1, r0, #1
                ctx.R1 = ctx.R0 << 1;
                // ADD r1, r1, r0
                ctx.R1 += ctx.R0;
                // LSL r1, r1, #3
                ctx.R1 <<= 3;
                // ADD r1, r2, r1
                ctx.R1 = ctx.R2 + ctx.R1;
                // ADD r1,#0x3c
                {
                    // The slot address is block + index*24 + 0x3c, with index*24 built above as
                    // ((index<<1)+index)<<3. For example, index 2 gives 6, then 48, so R1 = block
                    // + 108.
                    uint b_5 = ctx.R1;
                    uint a_5 = 60;
                    uint result_5 = b_5 + a_5;
                    ctx.N = (result_5 >> 31) != 0;
                    ctx.Z = result_5 == 0;
                    ctx.C = result_5 < b_5;
                    ctx.V = ((b_5 ^ result_5) & (a_5 ^ result_5)) >> 31 != 0;
                    ctx.R1 = result_5;
                }
                // LDR r0, =0x080E1FF0
                ctx.R0 = 135143408u;
                // LDMIA r0!, {r2,r3,r5}
                {
                    // LDMIA reads three words and advances R0 by 12; together with the STMIA
                    // below, two rounds copy 24 bytes, exactly one slot.
                    uint addr_6 = ctx.R0;
                    ctx.R2 = Memory.Read32(addr_6, 3358378028u);
                    ctx.R3 = Memory.Read32(addr_6 + 4, 3358378028u);
                    ctx.R5 = Memory.Read32(addr_6 + 8, 3358378028u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_6, 3);
                    ctx.R0 = addr_6 + 12;
                }
                // STMIA r1!, {r2,r3,r5}
                {
                    // STMIA writes the words in register order and advances R1, so the second
                    // round continues where the first one ended.
                    uint addr_7 = ctx.R1;
                    Memory.Write32(addr_7, ctx.R2);
                    Memory.Write32(addr_7 + 4, ctx.R3);
                    Memory.Write32(addr_7 + 8, ctx.R5);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_7, 3);
                    ctx.R1 = addr_7 + 12;
                }
                // LDMIA r0!, {r2,r3,r5}
                {
                    uint addr_8 = ctx.R0;
                    ctx.R2 = Memory.Read32(addr_8, 4157798354u);
                    ctx.R3 = Memory.Read32(addr_8 + 4, 4157798354u);
                    ctx.R5 = Memory.Read32(addr_8 + 8, 4157798354u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_8, 3);
                    ctx.R0 = addr_8 + 12;
                }
                // STMIA r1!, {r2,r3,r5}
                {
                    uint addr_9 = ctx.R1;
                    Memory.Write32(addr_9, ctx.R2);
                    Memory.Write32(addr_9 + 4, ctx.R3);
                    Memory.Write32(addr_9 + 8, ctx.R5);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_9, 3);
                    ctx.R1 = addr_9 + 12;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // BL ResetUnusedInputStruct
                ctx.R14 = 134422625u;
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134422624u))
                    return;
                // R4 still holds the global's address after the call, so the block pointer is
                // reloaded from it rather than kept in a register the callee may change.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // LDR r0, [r4,#0x0]
                ctx.R0 = Loads.Word(ctx.R4, 553722113u);
                // ADD r0,#0x3c
                {
                    // ShowWindows gets the address of slot 0 (block + 0x3c) in R0 and 1 in both R1
                    // and R2.
                    uint b_10 = ctx.R0;
                    uint a_10 = 60;
                    uint result_10 = b_10 + a_10;
                    ctx.C = result_10 < b_10;
                    ctx.V = ((b_10 ^ result_10) & (a_10 ^ result_10)) >> 31 != 0;
                    ctx.R0 = result_10;
                }
                // MOV r1,#0x1
                ctx.R1 = 1;
                // MOV r2,#0x1
                ctx.R2 = 1;
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // BL ShowWindows
                ctx.R14 = 134422637u;
                // ShowWindows is passed a pointer into the block, so it runs before MemoryFree
                // releases that block.
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134422636u))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // LDR r0, [r4,#0x0]
                ctx.R0 = Loads.Word(ctx.R4, 4189977021u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // BL MemoryFree
                ctx.R14 = 134422643u;
                // MemoryFree receives the block pointer, reloaded from the global once more.
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134422642u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // MOV r0,#0x0
                ctx.R0 = 0;
                // Zero is then stored to the global, so no freed pointer stays there and the next
                // call takes the zero branch.
                ctx.N = false;
                ctx.Z = true;
                // STR r0, [r4,#0x0]
                Memory.Write32(ctx.R4, ctx.R0);
            }
            // Both paths meet here.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // POP {r4,r5}
            {
                uint r13_11 = ctx.R13;
                // R4 and R5 are restored in the order they were pushed.
                ctx.R4 = Memory.Read32(r13_11, 1191200512u);
                ctx.R5 = Memory.Read32(r13_11 + 4, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_11, 2);
                ctx.R13 = r13_11 + 8;
            }
            // POP {r0}
            {
                uint addr_12 = ctx.R13;
                // The return address is popped into R0, so on exit R0 holds that address and not a
                // result.
                ctx.R0 = Memory.Read32(addr_12, 3006837560u);
                ctx.R13 = addr_12 + 4;
            }
            // BX r0
            {
                uint target_13 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target_13, (target_13 & 1) != 0);
                uint addr_13 = target_13 & ~1u;
                if (addr_13 != addr)
                {
                    // The same one-compare range test as in HandleAdventureLogInput, here over the
                    // 70 bytes starting at 134422590.
                    if (addr_13 - 134422590u < 70u)
                        throw Recomp.JumpError("CleanAdventureLogScreen", 134422650u, target_13);
                    Recomp.IndirectJump(ctx, target_13);
                }
            }
        }

        /// <summary>
        /// Reloads the block pointer from 0x0203B338 before each field access and never tests it
        /// for zero. It copies the low bytes of the halfwords at +0x20 and +0x1e into +0x9c and
        /// +0x9d, writes 11 to +0x9e and 0 to +0x9f. It then calls CalcEntriesTotalHeight with the
        /// signed halfword at +0x1a and 12, and stores that result plus 2 into the current slot.
        /// Last come ResetUnusedInputStruct and ShowWindows(block + 0x3c, 1, 1).
        /// </summary>
        public static void sub_8032084(RecompContext ctx)
        {
            uint addr = ctx.R14 & ~1u;
            Scheduler.Cycles += 9 + CPUTiming.ROMFetch(5, 6, 6, 8, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
			{
				Recomp.HandleEvents(ctx);
			}
            // PUSH {r4,lr}
            {
                uint r13_2 = ctx.R13;
                uint r13_3 = r13_2 - 0x8;
                Memory.Write32(r13_3, ctx.R4);
                Memory.Write32(r13_3 + 0x4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_3, 2);
                ctx.R13 = r13_2 - 0x8;
            }
            // LDR r4, =0x0203B338
            ctx.R4 = 33796920u;
            // LDR r0, [r4,#0x0]
            {
                uint addr_4 = Loads.Word(ctx.R4, 815542428u);
                ctx.R0 = addr_4;
            }
            // LDRH r1, [r0,#0x20]
            {
                // LDRH zero-extends the halfword, and the STRB below keeps only its low 8 bits, so
                // 0x0123 is stored as 0x23.
                uint addr_4 = Loads.Halfword(ctx.R0 + 32, 570434048u);
                ctx.R1 = addr_4;
            }
            // ADD r0,#0x9c
            ctx.R0 += 156;
            // MOV r2,#0x0
            ctx.R2 = 0;
            // STRB r1, [r0,#0x0]
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            // LDR r0, [r4,#0x0]
            {
                uint addr_8 = Loads.Word(ctx.R4, 815607965u);
                ctx.R0 = addr_8;
            }
            // LDRH r1, [r0,#0x1e]
            {
                uint addr_8 = Loads.Halfword(ctx.R0 + 30, 1879142401u);
                ctx.R1 = addr_8;
            }
            // ADD r0,#0x9d
            ctx.R0 += 157;
            // STRB r1, [r0,#0x0]
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            // LDR r0, [r4,#0x0]
            {
                uint addr_12 = Loads.Word(ctx.R4, 554377483u);
                ctx.R0 = addr_12;
            }
            // ADD r0,#0x9e
            ctx.R0 += 158;
            // MOV r1,#0xb
            ctx.R1 = 11;
            // STRB r1, [r0,#0x0]
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            // LDR r0, [r4,#0x0]
            {
                uint addr_14 = Loads.Word(ctx.R4, 1879207938u);
                ctx.R0 = addr_14;
            }
            // ADD r0,#0x9f
            {
                // The byte at +0x9f receives R2, which was cleared earlier, before the first
                // store.
                uint b_16 = ctx.R0;
                uint a_16 = 159;
                uint result_16 = b_16 + a_16;
                ctx.C = result_16 < b_16;
                ctx.V = ((b_16 ^ result_16) & (a_16 ^ result_16)) >> 31 != 0;
                ctx.R0 = result_16;
            }
            // STRB r2, [r0,#0x0]
            Memory.Write8(ctx.R0, (byte)ctx.R2);
            // LDR r0, [r4,#0x0]
            {
                uint addr_19 = Loads.Word(ctx.R4, 1581276736u);
                ctx.R0 = addr_19;
            }
            // LDR r1, =0x1a
            ctx.R1 = 26;
            // LDRSH r0, [r0,r1]
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 4158126039u);
            // MOV r1,#0xc
            ctx.R1 = 12;
            // CalcEntriesTotalHeight gets the sign-extended halfword at +0x1a in R0 and 12 in R1.
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // BL CalcEntriesTotalHeight
            ctx.R14 = 134422709u;
            Funcs.CalcEntriesTotalHeight(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134422708u))
				return;
            // The returned R0 plus 2 is moved to the top half by the LSL, which drops any bits
            // above 15. For example, 65534 gives 65536, which shifts to 0, so 0 and then 2 are
            // stored below.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(13, 2, 4, 2, 1);
            // ADD r0, r0, #0x2
            ctx.R0 += 2;
            // LSL r0, r0, #16
            ctx.R0 <<= 16;
            // LDR r2, [r4,#0x0]
            {
                uint addr_25 = Loads.Word(ctx.R4, 5832793u);
                ctx.R2 = addr_25;
            }
            // LDR r3, [r2, #0x34]
            {
                // The slot index is read from +0x34 to find this slot at block + index*24. The
                // stores then go to +0x4a and +0x4c, which are offsets 0x0e and 0x10 inside that
                // slot.
                uint addr_25 = Loads.Word(ctx.R2 + 52, 415832265u);
                ctx.R3 = addr_25;
            }
            // LSL r1, r3, #1
            ctx.R1 = ctx.R3 << 1;
            // ADD r1, r1, r3
            ctx.R1 += ctx.R3;
            // LSL r1, r1, #3
            ctx.R1 <<= 3;
            // ADD r1, r1, r2
            ctx.R1 += ctx.R2;
            // ADD r1,#0x4a
            ctx.R1 += 74;
            // ASR r3, r0, #16
            ctx.R3 = (uint)((int)ctx.R0 >> 16);
            // LSR r0, r0, #16
            ctx.R0 >>= 16;
            // STRH r0, [r1, #0x0]
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            // LDR r1, [r2, #0x34]
            {
                // The index is read again because R1 and R3 were reused for the stored value.
                uint addr_33 = Loads.Word(ctx.R2 + 52, 406853696u);
                ctx.R1 = addr_33;
            }
            // LSL r0, r1, #1
            ctx.R0 = ctx.R1 << 1;
            // ADD r0, r0, r1
            ctx.R0 += ctx.R1;
            // LSL r0, r0, #3
            ctx.R0 <<= 3;
            // ADD r2, r2, r0
            ctx.R2 += ctx.R0;
            // ADD r3,#0x2
            ctx.R3 += 2;
            // ADD r2,#0x4c
            {
                // R3 holds the 16-bit value sign-extended by the ASR and then plus 2, while R0
                // holds the same value zero-extended. For example, a result of 30 stores 32 at
                // +0x4a and 34 at +0x4c.
                uint b_35 = ctx.R2;
                uint a_35 = 76;
                uint result_35 = b_35 + a_35;
                ctx.N = (result_35 >> 31) != 0;
                ctx.Z = result_35 == 0;
                ctx.C = result_35 < b_35;
                ctx.V = ((b_35 ^ result_35) & (a_35 ^ result_35)) >> 31 != 0;
                ctx.R2 = result_35;
            }
            // STRH r3, [r2, #0x0]
            Memory.Write16(ctx.R2, (ushort)ctx.R3);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // BL ResetUnusedInputStruct
            ctx.R14 = 134422753u;
            // The closing sequence matches CleanAdventureLogScreen: ResetUnusedInputStruct, then
            // ShowWindows with slot 0, 1 and 1.
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134422752u))
				return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // LDR r0, [r4,#0x0]
            {
                uint addr_45 = Loads.Word(ctx.R4, 553722113u);
                ctx.R0 = addr_45;
            }
            // ADD r0,#0x3c
            {
                uint b_45 = ctx.R0;
                uint a_45 = 60;
                uint result_45 = b_45 + a_45;
                ctx.C = result_45 < b_45;
                ctx.V = ((b_45 ^ result_45) & (a_45 ^ result_45)) >> 31 != 0;
                ctx.R0 = result_45;
            }
            // MOV r1,#0x1
            ctx.R1 = 1;
            // MOV r2,#0x1
            ctx.R2 = 1;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // BL ShowWindows
            ctx.R14 = 134422765u;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134422764u))
				return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // POP {r4}
            {
                // The caller's R4 is restored, and the POP below puts the return address into R0.
                uint r13_46 = ctx.R13;
                uint addr_46 = r13_46;
                ctx.R4 = Memory.Read32(addr_46, 1191200512u);
                ctx.R13 = r13_46 + 4;
            }
            // POP {r0}
            {
                uint addr_47 = ctx.R13;
                ctx.R0 = Memory.Read32(addr_47, 0);
                ctx.R13 = addr_47 + 4;
            }
            // BX r0
            {
                uint target_48 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target_48, (target_48 & 1) != 0);
                uint addr_48 = target_48 & ~1u;
                if (addr_48 != addr)
                {
                    // Only targets inside the 114 bytes starting at 134422662 throw; others go to
                    // IndirectJump.
                    if (addr_48 - 134422662u < 114u)
                        throw Recomp.JumpError("sub_8032084", 134422768u, target_48);
                    Recomp.IndirectJump(ctx, target_48);
                }
            }
        }
    }
}
