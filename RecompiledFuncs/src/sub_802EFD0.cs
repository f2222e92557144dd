/*
 * These routines work on a structure whose address is held in the word at 0x203B30C. sub_802EFEC
 * stores its R0 argument into the structure's first word and then runs sub_802F004 and
 * sub_802F088, which both branch on that word. sub_802EFD0 passes a nonzero pointer to MemoryFree
 * and then clears the slot. Each routine follows the same frame: it records the masked entry R14,
 * charges cycles and services due scheduler events, pushes registers on the R13 stack, and pops
 * them at the end. It then returns either plainly or through IndirectJump. After every call, an
 * unwind that cannot resume at the return point ends the routine early.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// If the word at 0x203B30C is nonzero, passes it in R0 to MemoryFree and then stores 0
        /// into that word. A second call therefore finds 0 and does nothing beyond its frame. R4
        /// and the return address stay on the stack across the call.
        /// </summary>
        public static void sub_802EFD0(RecompContext ctx)
        {
            // Caller's return address with bit 0 cleared. The exit compares the popped target
            // against it to choose between a plain C# return and IndirectJump.
            uint __jump_var_ = ctx.R14 & ~1u;
            // The entry block's cost is charged first. Once the running total reaches NextEvent,
            // pending events are serviced before any register or memory work.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R4 at the new R13 and R14 four bytes above it, matching the pop order at the
            // exit.
            ctx.R13 = ctx.R13 - 8;
            {
                uint __addr_ = ctx.R13;
                Memory.Write32(__addr_ + 0, ctx.R4);
                Memory.Write32(__addr_ + 4, ctx.R14);
                // Both stores hit consecutive words, so the sequential-access saving for two
                // accesses is taken back from the charge.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr_, 2);
            }
            ctx.R4 = 0x203B30Cu;
            // R0 becomes the pointer held in the slot, while R4 keeps the slot's own address for
            // the clearing store.
            ctx.R0 = Loads.Word(ctx.R4, 0xD003D003u);
            {
                // Compare against zero. Only Z is consumed, and a nonzero pointer takes the free
                // path.
                uint a = ctx.R0;
                uint b = 0;
                uint result = (uint)((int)a - (int)b);
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = (uint)a >= (uint)b;
                ctx.V = ((a ^ b) & (a ^ result)) >> 31 != 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0) + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 0x802EFDF carries bit 0 set. The resume point checked afterwards is that value
                // minus one, 0x802EFDE.
                ctx.R14 = 0x802EFDF;
                Funcs.MemoryFree(ctx);
                // During an unwind, execution continues only if it can resume at this call's
                // return point. Otherwise the routine returns at once and skips the epilogue
                // below.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EFDEu))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                {
                    uint result = (uint)0;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R0 = (uint)result;
                    // Stores 0 through R4. This relies on R4 still holding 0x203B30C after
                    // MemoryFree, so the slot reads zero afterwards.
                    Memory.Write32(ctx.R4, ctx.R0);
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint __addr_ = ctx.R13;
                // Pops in reverse push order: R4 first, then the saved R14 into R0, leaving R13 at
                // its entry value.
                ctx.R4 = Memory.Read32(__addr_ + 0, 0x47004700u);
                ctx.R13 += 4;
            }
            {
                uint __addr_ = ctx.R13;
                ctx.R0 = Memory.Read32(__addr_ + 0, 0xB30CB30Cu);
                ctx.R13 += 4;
            }
            uint __target_ = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(__target_, (__target_ & 1) != 0);
            // A target equal to the entry R14 is an ordinary return to the C# caller and needs no
            // jump.
            if ((__target_ & ~1u) != __jump_var_)
            {
                // Unsigned subtraction makes one range test: targets from 0x802EFD2 up to but not
                // including 0x802EFEC, this routine's body after its first instruction, raise
                // JumpError. Targets below 0x802EFD2 wrap to large values and go to IndirectJump.
                if ((__target_ & ~1u) - 0x802EFD2u < 26u)
                    throw Recomp.JumpError("sub_802EFD0", 0x802EFE6u, __target_);
                Recomp.IndirectJump(ctx, __target_);
            }
        }

        /// <summary>
        /// Stores R0 into the first word of the structure at 0x203B30C, then runs sub_802F004 and
        /// sub_802F088 in that order. Both of those read that word, so the store must come first.
        /// Only R14 is saved because no other register needs keeping.
        /// </summary>
        public static void sub_802EFEC(RecompContext ctx)
        {
            uint __jump_var_ = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            ctx.R13 = ctx.R13 - 4;
            {
                uint __addr_ = ctx.R13;
                Memory.Write32(__addr_ + 0, ctx.R14);
            }
            ctx.R1 = 0x203B30Cu;
            ctx.R1 = Loads.Word(ctx.R1, 0xF000F000u);
            // R1 is the pointer read from the slot, not the slot itself, so the argument lands at
            // offset 0 of the structure.
            Memory.Write32(ctx.R1, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Each call sets R14 to the next instruction's address with bit 0 set, and TryResumeAt
            // receives the same address with bit 0 clear.
            ctx.R14 = 0x802EFF9;
            Funcs.sub_802F004(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EFF8u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0) + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802EFFD;
            Funcs.sub_802F088(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EFFCu))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                uint __addr_ = ctx.R13;
                // The saved R14 is popped into R0 and used as the jump target.
                ctx.R0 = Memory.Read32(__addr_ + 0, 0xB30CB30Cu);
                ctx.R13 += 4;
            }
            uint __target_ = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(__target_, (__target_ & 1) != 0);
            if ((__target_ & ~1u) != __jump_var_)
            {
                // Error range is 0x802EFEE through 0x802F003, 22 bytes of this routine's own body.
                if ((__target_ & ~1u) - 0x802EFEEu < 22u)
                    throw Recomp.JumpError("sub_802EFEC", 0x802EFFEu, __target_);
                Recomp.IndirectJump(ctx, __target_);
            }
        }

        /// <summary>
        /// Calls RestoreSavedWindows on the structure's area at offset 0xF0, then branches on the
        /// structure's first word. Value 2 runs sub_802F108 and copies 24 bytes into offset 0x120;
        /// any other value fills four 24-byte records at offset 0xF0. Both paths finish with
        /// ResetUnusedInputStruct and ShowWindows. R4 to R7 and R14 are kept in a 20-byte frame.
        /// </summary>
        public static void sub_802F004(RecompContext ctx)
        {
            uint __jump_var_ = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Five words: R4, R5, R6, R7, then R14 at the top, popped later as four registers plus
            // a return address.
            ctx.R13 = ctx.R13 - 20;
            {
                uint __addr_ = ctx.R13;
                Memory.Write32(__addr_ + 0, ctx.R4);
                Memory.Write32(__addr_ + 4, ctx.R5);
                Memory.Write32(__addr_ + 8, ctx.R6);
                Memory.Write32(__addr_ + 12, ctx.R7);
                Memory.Write32(__addr_ + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr_, 5);
            }
            ctx.R4 = 0x203B30Cu;
            // R0 becomes the structure pointer; adding 0xF0 makes the argument structure+0xF0.
            ctx.R0 = Loads.Word(ctx.R4, 0xF7D7F7D7u);
            {
                uint temp0 = ctx.R0;
                uint temp1 = 0xF0;
                uint temp2 = (uint)((int)temp0 + (int)temp1);
                ctx.N = (int)temp2 < 0;
                ctx.Z = temp2 == 0;
                ctx.C = ((uint)temp2 < (uint)temp0);
                ctx.V = ((temp0 ^ temp2) & (temp1 ^ temp2)) >> 31 != 0;
                ctx.R0 = (uint)temp2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802F011;
            Funcs.RestoreSavedWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802F010u))
                return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Re-reads the structure pointer through R4, which must survive RestoreSavedWindows,
            // then loads the first word written by sub_802EFEC.
            ctx.R0 = Loads.Word(ctx.R4, 0x28022802u);
            ctx.R0 = Loads.Word(ctx.R0, 0xD115D115u);
            {
                uint a = ctx.R0;
                uint b = 2;
                uint result = (uint)((int)a - (int)b);
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = (uint)a >= (uint)b;
                ctx.V = ((a ^ b) & (a ^ result)) >> 31 != 0;
            }
            // Any value other than 2, including negative ones, skips this block and reaches the
            // loop.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0) + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F01D;
                Funcs.sub_802F108(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802F01Cu))
                    return;
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 1, 2, 5, 2);
                ctx.R2 = Loads.Word(ctx.R4, 0x00400040u);
                // 0x90 shifted left once gives 0x120. R0 keeps this offset through both copies and
                // reuses it for the sub_8012CAC argument.
                ctx.R0 = 0x90;
                ctx.R0 = ctx.R0 << 1;
                ctx.R2 = ctx.R2 + ctx.R0;
                // Copies 24 bytes from 0x80E03F4 to structure+0x120 in two 12-byte bursts. Each
                // burst advances R1 and R2 by 12, so the second reads from 0x80E0400 and writes to
                // structure+0x12C.
                ctx.R1 = 0x80E03F4u;
                {
                    uint __addr_ = ctx.R1;
                    ctx.R3 = Memory.Read32(__addr_ + 0, 0xC9A8C9A8u);
                    ctx.R5 = Memory.Read32(__addr_ + 4, 0xC9A8C9A8u);
                    ctx.R6 = Memory.Read32(__addr_ + 8, 0xC9A8C9A8u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr_, 3);
                    ctx.R1 += 12;
                }
                {
                    uint __addr_ = ctx.R2;
                    Memory.Write32(__addr_ + 0, ctx.R3);
                    Memory.Write32(__addr_ + 4, ctx.R5);
                    Memory.Write32(__addr_ + 8, ctx.R6);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr_, 3);
                    ctx.R2 += 12;
                }
                {
                    uint __addr_ = ctx.R1;
                    ctx.R3 = Memory.Read32(__addr_ + 0, 0x68216821u);
                    ctx.R5 = Memory.Read32(__addr_ + 4, 0x68216821u);
                    ctx.R7 = Memory.Read32(__addr_ + 8, 0x68216821u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr_, 3);
                    ctx.R1 += 12;
                }
                {
                    uint __addr_ = ctx.R2;
                    Memory.Write32(__addr_ + 0, ctx.R3);
                    Memory.Write32(__addr_ + 4, ctx.R5);
                    Memory.Write32(__addr_ + 8, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr_, 3);
                    ctx.R2 += 12;
                }
                ctx.R1 = Loads.Word(ctx.R4, 0x31B031B0u);
                // Arguments become R0 = structure+0x120, the copy's destination, and R1 =
                // structure+0xB0.
                ctx.R0 = ctx.R1 + ctx.R0;
                {
                    uint temp0 = ctx.R1;
                    uint temp1 = 0xB0;
                    uint temp2 = (uint)((int)temp0 + (int)temp1);
                    ctx.N = (int)temp2 < 0;
                    ctx.Z = temp2 == 0;
                    ctx.C = ((uint)temp2 < (uint)temp0);
                    ctx.V = ((temp0 ^ temp2) & (temp1 ^ temp2)) >> 31 != 0;
                    ctx.R1 = (uint)temp2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F039;
                Funcs.sub_8012CAC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802F038u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0) + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Skips the loop and joins the common tail.
                goto L_802F066;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // R12 keeps the slot address because R4 is reused below as the source pointer.
            ctx.R12 = (uint)ctx.R4;
            ctx.R4 = 0x80E03C4u;
            ctx.R2 = 0x0;
            ctx.R3 = 0x3;
            // Writes the same 24 bytes from 0x80E03C4 into four consecutive 24-byte records
            // starting at structure+0xF0. R0 restarts from R4 on each pass, so the source never
            // advances.
            while (true)
            {
                // Each pass charges its own cycles and services due events, as the routine entry
                // does.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 3, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // The structure pointer is reloaded through R12 on every pass. R6 is scratch here
                // and is overwritten by the first burst.
                ctx.R6 = ctx.R12;
                ctx.R1 = Loads.Word(ctx.R6, 0x31F031F0u);
                ctx.R1 = ctx.R1 + ctx.R2;
                ctx.R1 = ctx.R1 + 0xF0;
                ctx.R0 = ctx.R4;
                {
                    uint __addr_ = ctx.R0;
                    ctx.R5 = Memory.Read32(__addr_ + 0, 0xC8E0C8E0u);
                    ctx.R6 = Memory.Read32(__addr_ + 4, 0xC8E0C8E0u);
                    ctx.R7 = Memory.Read32(__addr_ + 8, 0xC8E0C8E0u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr_, 3);
                    ctx.R0 += 12;
                }
                {
                    uint __addr_ = ctx.R1;
                    Memory.Write32(__addr_ + 0, ctx.R5);
                    Memory.Write32(__addr_ + 4, ctx.R6);
                    Memory.Write32(__addr_ + 8, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr_, 3);
                    ctx.R1 += 12;
                }
                {
                    uint __addr_ = ctx.R0;
                    ctx.R5 = Memory.Read32(__addr_ + 0, 0x32183218u);
                    ctx.R6 = Memory.Read32(__addr_ + 4, 0x32183218u);
                    ctx.R7 = Memory.Read32(__addr_ + 8, 0x32183218u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr_, 3);
                    ctx.R0 += 12;
                }
                {
                    uint __addr_ = ctx.R1;
                    Memory.Write32(__addr_ + 0, ctx.R5);
                    Memory.Write32(__addr_ + 4, ctx.R6);
                    Memory.Write32(__addr_ + 8, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr_, 3);
                    ctx.R1 += 12;
                }
                // R2 steps by 0x18, so destinations are structure offsets 0xF0, 0x108, 0x120 and
                // 0x138.
                ctx.R2 = ctx.R2 + 0x18;
                ctx.R3 = ctx.R3 - 0x1;
                {
                    uint a = ctx.R3;
                    uint b = 0u;
                    uint result = (uint)((int)a - (int)b);
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = (uint)a >= (uint)b;
                    ctx.V = ((a ^ b) & (a ^ result)) >> 31 != 0;
                }
                // Continues while R3 is signed non-negative (N equals V after comparing with 0).
                // Starting from 3, R3 becomes 2, 1, 0 and then -1, which stops after four passes.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    continue;
                }
                break;
            }
        L_802F066:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0) + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802F06B;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802F06Au))
                return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            // Loaded as a constant because R4 no longer holds the slot address when arriving from
            // the loop.
            ctx.R0 = 0x203B30Cu;
            // ShowWindows receives R0 = structure+0xF0, the area given to RestoreSavedWindows,
            // with R1 and R2 both 1.
            ctx.R0 = Loads.Word(ctx.R0, 0x21012101u);
            {
                uint temp3 = ctx.R0;
                uint temp4 = 0xF0;
                uint temp5 = (uint)((int)temp3 + (int)temp4);
                ctx.C = ((uint)temp5 < (uint)temp3);
                ctx.V = ((temp3 ^ temp5) & (temp4 ^ temp5)) >> 31 != 0;
                ctx.R0 = (uint)temp5;
            }
            ctx.R1 = 0x1;
            {
                uint result = (uint)0x1;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R2 = (uint)result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802F079;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802F078u))
                return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint __addr_ = ctx.R13;
                // Pops R4 to R7 in push order, then the saved R14 into R0.
                ctx.R4 = Memory.Read32(__addr_ + 0, 0x47004700u);
                ctx.R5 = Memory.Read32(__addr_ + 4, 0x47004700u);
                ctx.R6 = Memory.Read32(__addr_ + 8, 0x47004700u);
                ctx.R7 = Memory.Read32(__addr_ + 12, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr_, 4);
                ctx.R13 += 16;
            }
            {
                uint __addr_ = ctx.R13;
                ctx.R0 = Memory.Read32(__addr_ + 0, 0u);
                ctx.R13 += 4;
            }
            uint __target_ = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(__target_, (__target_ & 1) != 0);
            if ((__target_ & ~1u) != __jump_var_)
            {
                // Error range is 0x802F006 through 0x802F087, 130 bytes of this routine's body.
                if ((__target_ & ~1u) - 0x802F006u < 130u)
                    throw Recomp.JumpError("sub_802F004", 0x802F07Cu, __target_);
                Recomp.IndirectJump(ctx, __target_);
            }
        }

        /// <summary>
        /// Dispatches on the structure's first word. 0 calls sub_802CDD4 with R0 = 0, and 1 calls
        /// sub_802CED8 with R0 = 1. 2 calls sub_802CFD0 then sub_8012D60, and 3 runs three calls
        /// that also write into the structure. Any other value, negative or above 3, calls nothing.
        /// R4 to R6 and R14 are saved, plus an 8-byte area for stacked values.
        /// </summary>
        public static void sub_802F088(RecompContext ctx)
        {
            uint __jump_var_ = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            ctx.R13 = ctx.R13 - 16;
            {
                uint __addr_ = ctx.R13;
                Memory.Write32(__addr_ + 0, ctx.R4);
                Memory.Write32(__addr_ + 4, ctx.R5);
                Memory.Write32(__addr_ + 8, ctx.R6);
                Memory.Write32(__addr_ + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr_, 4);
            }
            // Reserves two words below the saved registers. They are written only on the value-2
            // path and released at L_802F100.
            ctx.R13 = ctx.R13 - 0x8;
            ctx.R6 = 0x203B30Cu;
            ctx.R0 = Loads.Word(ctx.R6, 0x2D012D01u);
            // R0 keeps the structure pointer through every compare; the value-3 path reads offset
            // 4 through it.
            ctx.R5 = Loads.Word(ctx.R0, 0xD00FD00Fu);
            {
                uint a = ctx.R5;
                uint b = 1u;
                uint result = (uint)((int)a - (int)b);
                ctx.Z = result == 0;
                ctx.C = (uint)a >= (uint)b;
                ctx.V = ((a ^ b) & (a ^ result)) >> 31 != 0;
            }
            // A value of 1 leaves this if and reaches the sub_802CED8 call after the else block.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint a = ctx.R5;
                    uint b = 1;
                    uint result = (uint)((int)a - (int)b);
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = ((a ^ b) & (a ^ result)) >> 31 != 0;
                }
                // Signed greater than 1 goes on to the tests for 2 and 3. Otherwise only 0 calls
                // anything, and negative values go straight to the exit.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint a = ctx.R5;
                        uint b = 0;
                        uint result = (uint)((int)a - (int)b);
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = (uint)a >= (uint)b;
                        ctx.V = ((a ^ b) & (a ^ result)) >> 31 != 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_802F0AE;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0) + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_802F100;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint a = ctx.R5;
                    uint b = 2;
                    uint result = (uint)((int)a - (int)b);
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = (uint)a >= (uint)b;
                    ctx.V = ((a ^ b) & (a ^ result)) >> 31 != 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_802F0BE;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint a = ctx.R5;
                    uint b = 3;
                    uint result = (uint)((int)a - (int)b);
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = (uint)a >= (uint)b;
                    ctx.V = ((a ^ b) & (a ^ result)) >> 31 != 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_802F0DA;
                }
                // Values above 3 reach the exit without any call.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0) + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_802F100;
            // Value 0 case.
            L_802F0AE:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint result = (uint)0;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R0 = (uint)result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F0B5;
                Funcs.sub_802CDD4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802F0B4u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0) + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_802F100;
            }
            // Reached only for value 1, because every path inside the else block ends in a goto.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint result = (uint)0x1;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = (uint)result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802F0BD;
            Funcs.sub_802CED8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802F0BCu))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0) + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_802F100;
        L_802F0BE:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0) + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802F0C3;
            Funcs.sub_802CFD0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802F0C2u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
            // R1 is the structure pointer. Arguments become R0 = structure+0x60, R1 =
            // structure+0xB0, R2 = 0 and R3 = 0.
            ctx.R1 = Loads.Word(ctx.R6, 0x30603060u);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 0x60;
            {
                uint temp6 = ctx.R1;
                uint temp7 = 0xB0;
                uint temp8 = (uint)((int)temp6 + (int)temp7);
                ctx.C = ((uint)temp8 < (uint)temp6);
                ctx.V = ((temp6 ^ temp8) & (temp7 ^ temp8)) >> 31 != 0;
                ctx.R1 = (uint)temp8;
            }
            ctx.R2 = 0x3;
            // Fills the area reserved on entry: 3 at R13, and R5, which is 2 on this path, at
            // R13+4.
            Memory.Write32(ctx.R13 + 0, ctx.R2);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            ctx.R2 = 0x0;
            {
                uint result = (uint)0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R3 = (uint)result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802F0D9;
            Funcs.sub_8012D60(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802F0D8u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0) + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_802F100;
        L_802F0DA:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            // R0 still holds the structure pointer from the entry load, so this reads the byte at
            // structure+4, zero-extended.
            ctx.R0 = Memory.Read8(ctx.R0 + 0x4, 0xF932F932u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802F0E1;
            Funcs.sub_803B344(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802F0E0u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // R4 keeps sub_803B344's result for the offset-0x18 load after the next call. R0 keeps
            // it as sub_803B35C's first argument, with R1 = structure+8.
            ctx.R4 = (uint)ctx.R0;
            ctx.R1 = Loads.Word(ctx.R6, 0xF00CF00Cu);
            {
                uint temp9 = ctx.R1;
                uint temp10 = 0x8;
                uint temp11 = (uint)((int)temp9 + (int)temp10);
                ctx.N = (int)temp11 < 0;
                ctx.Z = temp11 == 0;
                ctx.C = ((uint)temp11 < (uint)temp9);
                ctx.V = ((temp9 ^ temp11) & (temp10 ^ temp11)) >> 31 != 0;
                ctx.R1 = (uint)temp11;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802F0EB;
            Funcs.sub_803B35C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802F0EAu))
                return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 4, 1);
            ctx.R0 = Loads.Word(ctx.R6, 0x304C304Cu);
            // Writes R5, which is 3 on this path, into structure+8, then a zero byte at
            // structure+0x4C.
            Memory.Write32(ctx.R0 + 8, ctx.R5);
            ctx.R0 = ctx.R0 + 0x4C;
            ctx.R1 = 0x0;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Loads.Word(ctx.R6, 0x65816581u);
            // Reads the word at offset 0x18 of sub_803B344's result, relying on R4 surviving
            // sub_803B35C, and stores it at structure+88.
            ctx.R1 = Loads.Word(ctx.R4 + 0x18, 0x30083008u);
            Memory.Write32(ctx.R0 + 88, ctx.R1);
            {
                uint temp12 = ctx.R0;
                uint temp13 = 0x8;
                uint temp14 = (uint)((int)temp12 + (int)temp13);
                ctx.N = (int)temp14 < 0;
                ctx.Z = temp14 == 0;
                ctx.C = ((uint)temp14 < (uint)temp12);
                ctx.V = ((temp12 ^ temp14) & (temp13 ^ temp14)) >> 31 != 0;
                // R0 = structure+8 becomes sub_802DE84's argument.
                ctx.R0 = (uint)temp14;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802F101;
            Funcs.sub_802DE84(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802F100u))
                return;
        // Every case meets here. The 8-byte area is dropped before popping R4 to R6 and the return
        // address.
        L_802F100:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 0x8;
            {
                uint __addr_ = ctx.R13;
                ctx.R4 = Memory.Read32(__addr_ + 0, 0x47004700u);
                ctx.R5 = Memory.Read32(__addr_ + 4, 0x47004700u);
                ctx.R6 = Memory.Read32(__addr_ + 8, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr_, 3);
                ctx.R13 += 12;
            }
            {
                uint __addr_ = ctx.R13;
                ctx.R0 = Memory.Read32(__addr_ + 0, 0x480C480Cu);
                ctx.R13 += 4;
            }
            uint __target_ = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(__target_, (__target_ & 1) != 0);
            if ((__target_ & ~1u) != __jump_var_)
            {
                // Error range is 0x802F08A through 0x802F107, 126 bytes of this routine's body.
                if ((__target_ & ~1u) - 0x802F08Au < 126u)
                    throw Recomp.JumpError("sub_802F088", 0x802F106u, __target_);
                Recomp.IndirectJump(ctx, __target_);
            }
        }
    }
}
