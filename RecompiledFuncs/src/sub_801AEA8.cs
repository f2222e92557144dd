/*
 * Count, read, write and reorder word slots reached through pointers stored at 0x203B224 and
 * 0x203B460, with every step run against the shared register context ctx: arguments come in R0 and
 * R1, results leave in R0, R13 is the stack pointer and R14 the return address. SortInventoryItems
 * swaps entries of the 0x203B460 table and the matching slots 4 bytes past the 0x203B224 pointer
 * together, so both stay index-aligned. sub_801AFA4 fills an allocated block from one table entry.
 * Each method charges Scheduler.Cycles, runs Recomp.HandleEvents once NextEvent is reached, and
 * ends by checking its return target against the R14 it was entered with.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
// ReSharper disable All

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Counts the non-zero words among the 20 slots that start 4 bytes past the pointer stored
        /// at 0x203B224 (slot addresses base+4 through base+80) and returns the count in R0. R14 is
        /// pushed on entry, and the return target is later popped into R1 rather than read from
        /// R14.
        /// </summary>
        public static void sub_801AEA8(RecompContext ctx) {
            // Entry return address with the low bit cleared; the exit compares against it to
            // choose between a plain C# return and a redirected jump.
            uint address = ctx.R14 & ~1u;
            // Each block first adds its fetch and execution cost, then services pending scheduler
            // events before touching registers, so events fire at block granularity.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint ptr = ctx.R13;
            // Pushes the return address; the matching pop at the end loads it into R1.
            Memory.Write32(ptr - 4, ctx.R14);
            ctx.R13 = ptr - 4;
            // R3 counts non-zero slots, R1 walks the slots and R2 counts the remaining passes.
            ctx.R3 = 0;
            ctx.R0 = 0x203B224;
            ctx.R0 = Loads.Word(ctx.R0, 0x22132213);
            ctx.R1 = ctx.R0 + 0x4;
            // Starting at 0x13 (19), and leaving only once the counter goes negative, gives 20
            // passes: after pass k the counter is 19-k, which first reaches -1 when k is 20.
            ctx.R2 = 0x13;
            uint num;
            uint res;
            while (true) {
                // Cost is charged per pass, so scheduler events can run between passes.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = Loads.Word(ctx.R1, 0xD000D000);
                num = ctx.R0;
                ctx.Z = num == 0;
                // Zero slots cost the taken-branch fetch and leave R3 unchanged; non-zero slots
                // fall through to the increment.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R3 = ctx.R3 + 1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = ctx.R1 + 4;
                ctx.R2 = ctx.R2 - 1;
                // Flags are set as a signed compare of the decremented counter with 0; N != V
                // means it is now below zero, which ends the loop.
                res = ctx.R2 - 0x0;
                ctx.N = (int)res < 0;
                ctx.V = ((ctx.R2 ^ 0) & (ctx.R2 ^ res)) >> 31 != 0;
                if (ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Adding 0 copies the count into R0 while setting N and Z from it; C and V always come
            // out clear.
            uint count = ctx.R3;
            uint count2 = 0 + count;
            ctx.N = (int)count2 < 0;
            ctx.Z = count2 == 0;
            ctx.C = count2 < count;
            ctx.V = ((count ^ count2) & (count2)) >> 31 != 0;
            ctx.R0 = count2;
            uint ptr2 = ctx.R13;
            uint ptr3 = ptr2 + 0 * 4;
            // Pops the pushed return address into R1 and releases the 4 stack bytes.
            ctx.R1 = Memory.Read32(ptr3, 0x0);
            ctx.R13 = ptr2 + 4;
            uint res2 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(res2, (res2 & 1) != 0);
            // Returning to the address saved at entry is a normal C# return. Other targets are
            // tested against the unsigned range 0x801AEAA up to 38 bytes beyond: lower addresses
            // wrap to huge values and skip the throw, so only targets inside this method's own
            // body raise JumpError, and the rest go through IndirectJump.
            if ((res2 & ~1u) != address) {
                if ((res2 & ~1u) - 0x801AEAA < 38) {
                    throw Recomp.JumpError(nameof(sub_801AEA8), 0x801AEC8, res2);
                }
                Recomp.IndirectJump(ctx, res2);
            }
        }
        
        /// <summary>
        /// Returns in R0 the word in slot R0 of the array 4 bytes past the pointer at 0x203B224;
        /// for index 2 the address is base+4+8 = base+12. Nothing is pushed, so R14 itself is the
        /// return target. The index is used as given.
        /// </summary>
        public static void sub_801AED0(RecompContext ctx) {
            uint address = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R1 = 0x203B224;
            ctx.R1 = Loads.Word(ctx.R1, 0x31043104);
            // Index scaled to a byte offset, since slots are 4 bytes wide.
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = ctx.R1 + 0x4;
            uint value = ctx.R1;
            uint value2 = ctx.R0;
            uint value3 = value + value2;
            ctx.N = (int)value3 < 0;
            ctx.Z = value3 == 0;
            ctx.C = value3 < value;
            ctx.V = ((value ^ value3) & (value2 ^ value3)) >> 31 != 0;
            ctx.R1 = value3;
            ctx.R0 = Loads.Word(ctx.R1, 0x0);
            uint res = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(res, (res & 1) != 0);
            if ((res & ~1u) != address) {
                // The range 0x801AED2 up to 18 bytes beyond covers this method's body; a return
                // target there raises JumpError.
                if ((res & ~1u) - 0x801AED2 < 18) {
                    throw Recomp.JumpError(nameof(sub_801AED0), 0x801AEDC, res);
                }
                Recomp.IndirectJump(ctx, res);
            }
        }
        
        /// <summary>
        /// Stores R1 into slot R0 of the same array that sub_801AED0 reads. On return R2 holds the
        /// slot address and R0 the byte offset index*4.
        /// </summary>
        public static void sub_801AEE4(RecompContext ctx) {
            uint address = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R2 = 0x203B224;
            ctx.R2 = Loads.Word(ctx.R2, 0x32043204);
            ctx.R0 = ctx.R0 << 2;
            ctx.R2 = ctx.R2 + 0x4;
            uint value = ctx.R2;
            uint value2 = ctx.R0;
            uint value3 = value + value2;
            ctx.N = (int)value3 < 0;
            ctx.Z = value3 == 0;
            ctx.C = value3 < value;
            ctx.V = ((value ^ value3) & (value2 ^ value3)) >> 31 != 0;
            ctx.R2 = value3;
            Memory.Write32(ctx.R2, ctx.R1);
            uint res = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(res, (res & 1) != 0);
            if ((res & ~1u) != address) {
                if ((res & ~1u) - 0x801AEE6 < 18) {
                    throw Recomp.JumpError(nameof(sub_801AEE4), 0x801AEF0, res);
                }
                Recomp.IndirectJump(ctx, res);
            }
        }
        
        /// <summary>
        /// Sorts the 4-byte entries of the table whose pointer is at 0x203B460 with an exchange
        /// sort. For each i from 0 while i &lt; n-1, and each j from i+1 while j &lt; n, entries i
        /// and j are swapped when out of order. Here n comes from GetNumberOfFilledInventorySlots,
        /// called again at every loop test. Each swap also exchanges slots i and j of the array 4
        /// bytes past the pointer at 0x203B224, keeping the two aligned by index.
        /// </summary>
        public static void SortInventoryItems(RecompContext ctx) {
            uint address = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint ptr = ctx.R13;
            uint ptr2 = ptr - 20;
            // Saves R4 to R7 and the return address in one 20-byte block, lowest register at the
            // lowest address.
            Memory.Write32(ptr2, ctx.R4);
            Memory.Write32(ptr2 + 4, ctx.R5);
            Memory.Write32(ptr2 + 8, ctx.R6);
            Memory.Write32(ptr2 + 12, ctx.R7);
            Memory.Write32(ptr2 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr2, 5);
            ctx.R13 = ptr - 20;
            // R8 and R9 are saved through R6 and R7 and restored at exit by popping into R3 and
            // R4. During the sort R9 holds i and R8 holds i+1.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            uint ptr3 = ctx.R13;
            uint ptr4 = ptr3 - 8;
            Memory.Write32(ptr4, ctx.R6);
            Memory.Write32(ptr4 + 4, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr4, 2);
            ctx.R13 = ptr3 - 8;
            // Reserves a 4-byte scratch slot at R13 that keeps 0x203B460 across the GetItemOrder
            // calls.
            ctx.R13 = ctx.R13 - 4;
            uint value = 0;
            ctx.N = (int)value < 0;
            ctx.Z = value == 0;
            ctx.R0 = value;
            ctx.R9 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Loop tests sit at the bottom, and control jumps straight to the outer test. With n =
            // 0 the bound n-1 is -1 as a signed value, so an empty or one-entry table makes no
            // comparisons.
            goto checkOuterLoop;
            outerLoopBody:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint value2 = 1;
            ctx.N = (int)value2 < 0;
            ctx.Z = value2 == 0;
            ctx.R1 = value2;
            // j starts at i+1, and R8 keeps i+1 so the outer step can advance i without
            // recomputing it.
            ctx.R1 = ctx.R1 + ctx.R9;
            ctx.R8 = ctx.R1;
            ctx.R7 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto checkInnerLoop;
            innerLoopBody:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 3, 2, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R2 = 0x203B460;
            // R0 becomes the table base; entry i is at base+i*4, and R6 keeps i*4 for the later
            // swap.
            ctx.R0 = Loads.Word(ctx.R2, 0x8E008E);
            ctx.R1 = ctx.R9;
            ctx.R6 = ctx.R1 << 2;
            uint value3 = ctx.R0;
            uint value4 = ctx.R6;
            uint value5 = value3 + value4;
            ctx.N = (int)value5 < 0;
            ctx.Z = value5 == 0;
            ctx.C = value5 < value3;
            ctx.V = ((value3 ^ value5) & (value4 ^ value5)) >> 31 != 0;
            ctx.R0 = value5;
            // The byte at offset 2 of entry i is the argument to GetItemOrder.
            ctx.R0 = Memory.Read8(ctx.R0 + 2, 0xF075F075);
            // R2 is parked in the scratch slot because the call may change it; it is reloaded
            // after the call.
            Memory.Write32(ctx.R13, ctx.R2);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Callees receive this as their return address; the low bit is set here and masked off
            // in their exit checks.
            ctx.R14 = 0x801AF25;
            Funcs.GetItemOrder(ctx);
            // When Recomp reports an unwind, execution continues past the call only if TryResumeAt
            // accepts this call's return point; otherwise the method returns at once and the
            // unwind carries on upward.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801AF24)) {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 3, 1, 2);
            ctx.R4 = ctx.R0;
            // Restores 0x203B460 from the scratch slot before indexing entry j; R5 keeps j*4 for
            // the swap.
            ctx.R2 = Loads.Word(ctx.R13, 0xBD00BD);
            ctx.R0 = Loads.Word(ctx.R2, 0x19401940);
            ctx.R5 = ctx.R7 << 2;
            uint value6 = ctx.R0;
            uint value7 = ctx.R5;
            uint value8 = value6 + value7;
            ctx.N = (int)value8 < 0;
            ctx.Z = value8 == 0;
            ctx.C = value8 < value6;
            ctx.V = ((value6 ^ value8) & (value7 ^ value8)) >> 31 != 0;
            ctx.R0 = value8;
            ctx.R0 = Memory.Read8(ctx.R0 + 2, 0xFF08FF08);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801AF35;
            Funcs.GetItemOrder(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801AF34)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R2 = Loads.Word(ctx.R13, 0xDC08DC08);
            // R4 holds the order of entry i and R0 that of entry j. If i's order is greater
            // (signed: Z clear and N equal to V), the entries swap; if it is smaller they stay; if
            // equal, the byte at offset 1 decides.
            uint value9 = ctx.R4;
            uint value10 = ctx.R0;
            uint value11 = value9 - value10;
            ctx.N = (int)value11 < 0;
            ctx.Z = value11 == 0;
            ctx.V = ((value9 ^ value10) & (value9 ^ value11)) >> 31 != 0;
            uint res;
            uint res2;
            uint res3;
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                res = ctx.R4 - ctx.R0;
                ctx.Z = res == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto nextInner;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                ctx.R0 = Loads.Word(ctx.R2, 0x19401940);
                ctx.R1 = ctx.R0 + ctx.R6;
                ctx.R0 = ctx.R0 + ctx.R5;
                ctx.R1 = Memory.Read8(ctx.R1 + 1, 0x42814281);
                ctx.R0 = Memory.Read8(ctx.R0 + 1, 0xD20FD20F);
                res2 = ctx.R1;
                res3 = ctx.R0;
                // Unsigned tie-break: the entries stay when i's offset-1 byte is greater than or
                // equal to j's, so equal orders end with the larger byte first. For bytes 3 and 7,
                // 3 >= 7 fails and the entries swap.
                ctx.C = res2 >= res3;
                if (ctx.C) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto nextInner;
                }
            }
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(2, 1, 4, 6, 5);
            // Swaps entries i and j of the 0x203B460 table, loading both words before storing
            // either.
            ctx.R0 = Loads.Word(ctx.R2, 0x68136813);
            ctx.R2 = ctx.R0 + ctx.R6;
            ctx.R3 = Loads.Word(ctx.R2, 0x68016801);
            ctx.R0 = ctx.R0 + ctx.R5;
            ctx.R1 = Loads.Word(ctx.R0, 0x60036003);
            Memory.Write32(ctx.R2, ctx.R1);
            Memory.Write32(ctx.R0, ctx.R3);
            // Repeats the same swap on the array 4 bytes past the pointer at 0x203B224, so each
            // slot there follows its table entry.
            ctx.R0 = 0x203B224;
            ctx.R0 = Loads.Word(ctx.R0, 0x19821982);
            ctx.R0 = ctx.R0 + 0x4;
            ctx.R2 = ctx.R0 + ctx.R6;
            ctx.R3 = Loads.Word(ctx.R2, 0x68016801);
            ctx.R0 = ctx.R0 + ctx.R5;
            ctx.R1 = Loads.Word(ctx.R0, 0x60036003);
            Memory.Write32(ctx.R2, ctx.R1);
            Memory.Write32(ctx.R0, ctx.R3);
            nextInner:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint value12 = ctx.R7;
            uint value13 = 1;
            uint value14 = value12 + value13;
            ctx.N = (int)value14 < 0;
            ctx.Z = value14 == 0;
            ctx.C = value14 < value12;
            ctx.V = ((value12 ^ value14) & (value13 ^ value14)) >> 31 != 0;
            ctx.R7 = value14;
            checkInnerLoop:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801AF73;
            // The bound is fetched anew on each test, so the limit is whatever
            // GetNumberOfFilledInventorySlots returns at that moment.
            Funcs.GetNumberOfFilledInventorySlots(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801AF72)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint value15 = ctx.R7;
            uint value16 = ctx.R0;
            uint value17 = value15 - value16;
            ctx.N = (int)value17 < 0;
            ctx.Z = value17 == 0;
            ctx.C = value15 >= value16;
            ctx.V = ((value15 ^ value16) & (value15 ^ value17)) >> 31 != 0;
            // A signed j < n continues the inner loop.
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto innerLoopBody;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Advances i to i+1, the value held in R8 since the outer body began.
            ctx.R9 = ctx.R8;
            checkOuterLoop:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801AF7D;
            Funcs.GetNumberOfFilledInventorySlots(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801AF7C)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Outer bound n-1: with n = 3, i runs 0 and 1, with j covering 1 and 2, then 2.
            ctx.R0 = ctx.R0 - 1;
            uint value18 = ctx.R9;
            uint value19 = ctx.R0;
            uint value20 = value18 - value19;
            ctx.N = (int)value20 < 0;
            ctx.Z = value20 == 0;
            ctx.C = value18 >= value19;
            ctx.V = ((value18 ^ value19) & (value18 ^ value20)) >> 31 != 0;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto outerLoopBody;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // Drops the scratch slot, pops the saved R8 and R9 through R3 and R4, then R4 to R7,
            // then the return address into R0.
            ctx.R13 = ctx.R13 + 4;
            uint ptr5 = ctx.R13;
            uint ptr6 = ptr5 + 0 * 4;
            ctx.R3 = Memory.Read32(ptr6, 0x46A146A1);
            ctx.R4 = Memory.Read32(ptr6 + 4, 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr6, 2);
            ctx.R13 = ptr5 + 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint ptr7 = ctx.R13;
            uint ptr8 = ptr7 + 0 * 4;
            ctx.R4 = Memory.Read32(ptr8, 0x47004700);
            ctx.R5 = Memory.Read32(ptr8 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(ptr8 + 8, 0x47004700);
            ctx.R7 = Memory.Read32(ptr8 + 12, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr8, 4);
            ctx.R13 = ptr7 + 16;
            uint ptr9 = ctx.R13;
            uint ptr10 = ptr9 + 0 * 4;
            ctx.R0 = Memory.Read32(ptr10, 0xB460B460);
            ctx.R13 = ptr9 + 4;
            uint res4 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(res4, (res4 & 1) != 0);
            if ((res4 & ~1u) != address) {
                // Only return targets from 0x801AEFA up to 158 bytes beyond raise JumpError;
                // others go to IndirectJump.
                if ((res4 & ~1u) - 0x801AEFA < 158) {
                    throw Recomp.JumpError(nameof(SortInventoryItems), 0x801AF8E, res4);
                }
                Recomp.IndirectJump(ctx, res4);
            }
        }
        
        /// <summary>
        /// Returns in R0 the pointer stored at 0x203B224, the base that the slot routines above
        /// offset by 4.
        /// </summary>
        public static void sub_801AF98(RecompContext ctx) {
            uint address = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = 0x203B224;
            ctx.R0 = Loads.Word(ctx.R0, 0x0);
            uint res = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(res, (res & 1) != 0);
            if ((res & ~1u) != address) {
                if ((res & ~1u) - 0x801AF9A < 10) {
                    throw Recomp.JumpError(nameof(sub_801AF98), 0x801AF9C, res);
                }
                Recomp.IndirectJump(ctx, res);
            }
        }
        
        /// <summary>
        /// Takes a table index in R0 and allocates a block whose pointer is kept at 0x203B22C. It
        /// stores the index at block+4, the offset-2 byte of table entry R0 at block+8, and the
        /// GetItemMoveID result for that byte at block+10. It then calls sub_8092C84, sub_8099690
        /// and GetNumMonsAbleToLearnItemMove, follows with sub_801B064, and returns 1 in R0.
        /// </summary>
        public static void sub_801AFA4(RecompContext ctx) {
            uint address = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint ptr = ctx.R13;
            uint ptr2 = ptr - 12;
            Memory.Write32(ptr2, ctx.R4);
            Memory.Write32(ptr2 + 4, ctx.R5);
            Memory.Write32(ptr2 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr2, 3);
            ctx.R13 = ptr - 12;
            // Adding 0 copies the index into R4, which is preserved across the calls below; C and
            // V come out clear.
            uint value = ctx.R0;
            uint value2 = 0;
            uint value3 = value + value2;
            ctx.C = value3 < value;
            ctx.V = ((value ^ value3) & (value2 ^ value3)) >> 31 != 0;
            ctx.R4 = value3;
            ctx.R5 = 0x203B22C;
            // MemoryAlloc receives 0xA4 in R0 and 8 in R1 and returns the block pointer in R0.
            ctx.R0 = 0xA4;
            uint value4 = 8;
            ctx.N = (int)value4 < 0;
            ctx.Z = value4 == 0;
            ctx.R1 = value4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801AFB3;
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801AFB2)) {
                return;
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 2, 3, 6, 1);
            // The block pointer is stored at 0x203B22C, and later steps reload it from there
            // because R0 to R3 change across calls.
            Memory.Write32(ctx.R5, ctx.R0);
            Memory.Write32(ctx.R0 + 4, ctx.R4);
            ctx.R1 = 0x203B460;
            ctx.R1 = Loads.Word(ctx.R1, 0x19091909);
            // Index becomes a byte offset into the 4-byte entries of the 0x203B460 table, the same
            // layout SortInventoryItems sorts.
            ctx.R4 = ctx.R4 << 2;
            uint value5 = ctx.R1;
            uint value6 = ctx.R4;
            uint value7 = value5 + value6;
            ctx.N = (int)value7 < 0;
            ctx.Z = value7 == 0;
            ctx.C = value7 < value5;
            ctx.V = ((value5 ^ value7) & (value6 ^ value7)) >> 31 != 0;
            ctx.R1 = value7;
            ctx.R1 = Memory.Read8(ctx.R1 + 2, 0x68286828);
            Memory.Write8(ctx.R0 + 8, (byte)ctx.R1);
            // Reloads the byte just stored, through the saved pointer, as the argument to
            // GetItemMoveID.
            ctx.R0 = Loads.Word(ctx.R5, 0xF076F076);
            ctx.R0 = Memory.Read8(ctx.R0 + 8, 0xFA01FA01);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801AFCB;
            Funcs.GetItemMoveID(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801AFCA)) {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 3, 1);
            ctx.R1 = Loads.Word(ctx.R5, 0x48094809);
            // The 16-bit result goes to block+10 and is read back as the second argument to
            // sub_8092C84, with 0x202E1C8 as the first.
            Memory.Write16(ctx.R1 + 10, (ushort)ctx.R0);
            ctx.R0 = 0x202E1C8;
            ctx.R1 = Loads.Halfword(ctx.R1 + 10, 0xFE57FE57);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801AFD7;
            Funcs.sub_8092C84(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801AFD6)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint value8 = 0;
            ctx.N = (int)value8 < 0;
            ctx.Z = value8 == 0;
            ctx.R0 = value8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801AFDD;
            Funcs.sub_8099690(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801AFDC)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801AFE1;
            Funcs.GetNumMonsAbleToLearnItemMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801AFE0)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint value9 = ctx.R0;
            uint value10 = 0;
            uint value11 = value9 - value10;
            ctx.Z = value11 == 0;
            ctx.C = value9 >= value10;
            ctx.V = ((value9 ^ value10) & (value9 ^ value11)) >> 31 != 0;
            uint value12;
            // A non-zero count writes 4 at block+96 and calls sub_801B064 with 0. A zero count
            // calls sub_801B064 with 3 and leaves block+96 untouched.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                ctx.R1 = Loads.Word(ctx.R5, 0x66086608);
                ctx.R0 = 4;
                Memory.Write32(ctx.R1 + 96, ctx.R0);
                uint value14 = 0;
                ctx.N = (int)value14 < 0;
                ctx.Z = value14 == 0;
                ctx.R0 = value14;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801B005;
                Funcs.sub_801B064(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801B004)) {
                    return;
                }
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                value12 = 3;
                ctx.N = (int)value12 < 0;
                ctx.Z = value12 == 0;
                ctx.R0 = value12;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801AFEB;
                Funcs.sub_801B064(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801AFEA)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Both paths return 1 in R0.
            uint value13 = 1;
            ctx.N = (int)value13 < 0;
            ctx.Z = value13 == 0;
            ctx.R0 = value13;
            uint ptr3 = ctx.R13;
            uint ptr4 = ptr3 + 0 * 4;
            ctx.R4 = Memory.Read32(ptr4, 0x47084708);
            ctx.R5 = Memory.Read32(ptr4 + 4, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr4, 2);
            ctx.R13 = ptr3 + 8;
            uint ptr5 = ctx.R13;
            uint ptr6 = ptr5 + 0 * 4;
            // Return address popped into R1; only targets within 102 bytes from 0x801AFA6 raise
            // JumpError, and the rest go through IndirectJump.
            ctx.R1 = Memory.Read32(ptr6, 0xB500B500);
            ctx.R13 = ptr5 + 4;
            uint res2 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(res2, (res2 & 1) != 0);
            if ((res2 & ~1u) != address) {
                if ((res2 & ~1u) - 0x801AFA6 < 102) {
                    throw Recomp.JumpError(nameof(sub_801AFA4), 0x801B00A, res2);
                }
                Recomp.IndirectJump(ctx, res2);
            }
        }
    }
}
