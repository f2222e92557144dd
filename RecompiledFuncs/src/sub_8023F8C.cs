/*
 * Builds a list of 16-bit record indices in a structure reached through the pointer word at
 * 0x03001B60, by scanning 413 records of 0x58 bytes whose base pointer is read from 0x0203B45C. Up
 * to four passes run in order, each skipped when its own flag byte in the structure (+0x15, +0x16,
 * +0x17, +0x14) is nonzero. Every pass appends at +0x1A, using the shared count word at +0x08,
 * which starts at zero. The count after pass two is copied to +0x0C and after pass three to +0x10,
 * then Funcs.SortNames is called and the final count is returned in R0 with R4–R7 restored from
 * the stack. Cycle costs accumulate in Scheduler.Cycles, and due events are handled at entry and
 * at the top of each loop iteration.
 */
using System;
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// savedRA drops bit 0 of R14 so that the address popped at the end can be compared
            /// with it to recognise an ordinary return.
            /// </summary>
            public static void sub_8023F8C(RecompContext ctx) {var savedRA = ctx.R14 & ~1u;
Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 2, 3, 0);
// Events already due are serviced before the body runs, since Cycles may have passed NextEvent
// during the entry cost.
if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
var oldSP = ctx.R13;
var sp = oldSP - 20u;
// Pushes R4–R7 and R14 into the 20 bytes below the old SP, lowest register at the lowest address,
// the same layout the epilogue reads back; SequentialSaving credits cycles for the burst.
Memory.Write32(sp + 0, ctx.R4); Memory.Write32(sp + 4, ctx.R5); Memory.Write32(sp + 8, ctx.R6); Memory.Write32(sp + 12, ctx.R7); Memory.Write32(sp + 16, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
ctx.R13 = oldSP - 0x00000014;
ctx.R2 = 0x03001B60;
// R1 is the structure pointer; R6 keeps 0x03001B60 so later passes reload the pointer from that
// word instead of keeping it in a register.
ctx.R1 = Loads.Word(ctx.R2, 0x60886088u);
ctx.R0 = 0x00000000;
// Zeroing the count at +0x08 empties the list, so later passes append after entries from earlier
// passes.
Memory.Write32(ctx.R1 + 0x08, ctx.R0);
ctx.R0 = Memory.Read8(ctx.R1 + 0x15, 0x28002800u);
ctx.R6 = ctx.R2;
var tmp0 = ctx.R0;
ctx.Z = tmp0 == 0;
// A nonzero byte at +0x15 skips pass one entirely.
if (!ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 0, 0, 1);
ctx.R4 = 0x00000000;
ctx.R2 = 0x0203B45C;
while (true)
{
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
ctx.R0 = 0x00000058;
ctx.R1 = ctx.R4;
Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
// Record offset is index times 0x58; for R4 = 3 that is 0x108 bytes past the base word read from
// 0x0203B45C.
var tmp1 = ctx.R0 * ctx.R1;
ctx.R1 = tmp1;
ctx.R0 = Loads.Word(ctx.R2, 0x78887888u);
ctx.R1 = (uint)(ctx.R0 + ctx.R1);
ctx.R0 = Memory.Read8(ctx.R1 + 0x02, 0xD012D012u);
var tmp2 = ctx.R0;
ctx.Z = tmp2 == 0;
// In pass one a record qualifies when byte +2 is nonzero and bit 0 of byte +0 is set.
if (ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
ctx.R1 = Memory.Read8(ctx.R1 + 0x00, 0x40084008u);
ctx.R0 = 0x00000001;
ctx.R0 = (uint)(ctx.R0 & ctx.R1);
var tmp3 = ctx.R0;
ctx.Z = tmp3 == 0;
if (ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 3, 1, 1);
ctx.R3 = Loads.Word(ctx.R6, 0x004A004Au);
ctx.R1 = Loads.Word(ctx.R3 + 0x08, 0x1C181C18u);
ctx.R2 = ctx.R1 << 1;
ctx.R0 = ctx.R3;
ctx.R0 = (uint)(ctx.R0 + 0x1a);
// Slot address is structure + 0x1A + count*2; with count 2 the index lands at +0x1E. Only the low
// 16 bits of R4 are stored, then the count is incremented.
ctx.R0 = (uint)(ctx.R0 + ctx.R2);
Memory.Write16(ctx.R0, (ushort)ctx.R4);
ctx.R1 = (uint)(ctx.R1 + 0x1);
Memory.Write32(ctx.R3 + 0x08, ctx.R1);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// This break leaves the while loop itself and skips the index increment below, so pass one appends
// at most one index.
break;
}
}
Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
ctx.R4 = (uint)(ctx.R4 + 0x1);
ctx.R0 = 0x000000ce;
// 0xCE << 1 = 0x19C = 412, and the exit test is signed greater-than, so R4 runs 0 through 412,
// covering 413 records.
ctx.R0 = ctx.R0 << 1;
var tmp4 = ctx.R4;
var tmp5 = ctx.R0;
var tmp6 = tmp4 - tmp5;
ctx.N = (int)tmp6 < 0;
ctx.Z = tmp6 == 0;
ctx.V = (int)((tmp4 ^ tmp5) & (tmp4 ^ tmp6)) < 0;
if (!ctx.Z && ctx.N == ctx.V)
{
break;
}
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
}

Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
ctx.R0 = Loads.Word(ctx.R6, 0x28002800u);
ctx.R0 = Memory.Read8(ctx.R0 + 0x16, 0xD12BD12Bu);
var tmp7 = ctx.R0;
ctx.Z = tmp7 == 0;
if (!ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 0, 0, 1);
ctx.R4 = 0x00000000;
ctx.R3 = 0x0203B45C;
while (true)
{
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 1, 2);
if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
ctx.R0 = 0x00000058;
ctx.R1 = ctx.R4;
Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
var tmp8 = ctx.R0 * ctx.R1;
ctx.R1 = tmp8;
ctx.R0 = Loads.Word(ctx.R3, 0x22002200u);
ctx.R1 = (uint)(ctx.R0 + ctx.R1);
ctx.R2 = 0x00000000;
ctx.R0 = Memory.Read8(ctx.R1 + 0x04, 0xD100D100u);
// R2 becomes 1 only when byte +4 equals 0x41, and that flag gates the remaining tests of pass two.
var tmp9 = ctx.R0 - 0x41;
ctx.Z = tmp9 == 0;
if (!ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
ctx.R2 = 0x00000001;
}
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
var tmp10 = ctx.R2;
ctx.Z = tmp10 == 0;
if (ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
// Pass two also requires byte +2 to be zero and both bit 1 and bit 0 of the halfword at +0 to be
// set.
ctx.R0 = Memory.Read8(ctx.R1 + 0x02, 0xD115D115u);
var tmp11 = ctx.R0;
ctx.Z = tmp11 == 0;
if (!ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
ctx.R1 = Loads.Halfword(ctx.R1, 0x22012201u);
ctx.R0 = ctx.R1 >> 1;
ctx.R2 = 0x00000001;
ctx.R0 = (uint)(ctx.R0 & ctx.R2);
var tmp12 = ctx.R0;
ctx.Z = tmp12 == 0;
if (ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
ctx.R0 = ctx.R2;
ctx.R0 = (uint)(ctx.R0 & ctx.R1);
var tmp13 = ctx.R0;
ctx.Z = tmp13 == 0;
if (ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 3, 1, 1);
ctx.R3 = Loads.Word(ctx.R6, 0x004A004Au);
ctx.R1 = Loads.Word(ctx.R3 + 0x08, 0x1C181C18u);
ctx.R2 = ctx.R1 << 1;
ctx.R0 = ctx.R3;
ctx.R0 = (uint)(ctx.R0 + 0x1a);
ctx.R0 = (uint)(ctx.R0 + ctx.R2);
Memory.Write16(ctx.R0, (ushort)ctx.R4);
ctx.R1 = (uint)(ctx.R1 + 0x1);
Memory.Write32(ctx.R3 + 0x08, ctx.R1);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// As in pass one, the break ends the scan after the first appended index.
break;
}
}
}
}
Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
ctx.R4 = (uint)(ctx.R4 + 0x1);
ctx.R0 = 0x000000ce;
ctx.R0 = ctx.R0 << 1;
var tmp14 = ctx.R4;
var tmp15 = ctx.R0;
var tmp16 = tmp14 - tmp15;
ctx.N = (int)tmp16 < 0;
ctx.Z = tmp16 == 0;
ctx.V = (int)((tmp14 ^ tmp15) & (tmp14 ^ tmp16)) < 0;
if (!ctx.Z && ctx.N == ctx.V)
{
break;
}
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
}

Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 1, 3, 1);
ctx.R0 = Loads.Word(ctx.R6, 0x60C160C1u);
ctx.R1 = Loads.Word(ctx.R0 + 0x08, 0x7DC07DC0u);
// The count after passes one and two is copied to +0x0C.
Memory.Write32(ctx.R0 + 0x0c, ctx.R1);
ctx.R0 = Memory.Read8(ctx.R0 + 0x17, 0xD12AD12Au);
var tmp17 = ctx.R0;
ctx.Z = tmp17 == 0;
if (!ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
ctx.R4 = 0x00000000;
ctx.R7 = 0x0203B45C;
ctx.R5 = 0x00000001;
while (true)
{
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 1, 2);
if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
ctx.R0 = 0x00000058;
ctx.R1 = ctx.R4;
Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
var tmp18 = ctx.R0 * ctx.R1;
ctx.R1 = tmp18;
ctx.R0 = Loads.Word(ctx.R7, 0x880A880Au);
ctx.R1 = (uint)(ctx.R0 + ctx.R1);
// Pass three needs bits 1 and 0 of the halfword at +0 set, byte +2 zero, and byte +4 not equal to
// 0x41, which leaves R2 at 0.
ctx.R2 = Loads.Halfword(ctx.R1, 0x40284028u);
ctx.R0 = ctx.R2 >> 1;
ctx.R0 = (uint)(ctx.R0 & ctx.R5);
var tmp19 = ctx.R0;
ctx.Z = tmp19 == 0;
if (ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
ctx.R0 = ctx.R5;
ctx.R0 = (uint)(ctx.R0 & ctx.R2);
var tmp20 = ctx.R0;
ctx.Z = tmp20 == 0;
if (ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
ctx.R0 = Memory.Read8(ctx.R1 + 0x02, 0xD111D111u);
var tmp21 = ctx.R0;
ctx.Z = tmp21 == 0;
if (!ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
ctx.R2 = 0x00000000;
ctx.R0 = Memory.Read8(ctx.R1 + 0x04, 0xD100D100u);
var tmp22 = ctx.R0 - 0x41;
ctx.Z = tmp22 == 0;
if (!ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
ctx.R2 = 0x00000001;
}
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
var tmp23 = ctx.R2;
ctx.Z = tmp23 == 0;
if (!ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 1, 1);
ctx.R3 = Loads.Word(ctx.R6, 0x004A004Au);
ctx.R1 = Loads.Word(ctx.R3 + 0x08, 0x1C181C18u);
ctx.R2 = ctx.R1 << 1;
ctx.R0 = ctx.R3;
ctx.R0 = (uint)(ctx.R0 + 0x1a);
ctx.R0 = (uint)(ctx.R0 + ctx.R2);
Memory.Write16(ctx.R0, (ushort)ctx.R4);
ctx.R1 = (uint)(ctx.R1 + 0x1);
Memory.Write32(ctx.R3 + 0x08, ctx.R1);
var tmp24 = ctx.R1;
var tmp25 = 0x00000003u;
var tmp26 = tmp24 - tmp25;
ctx.N = (int)tmp26 < 0;
ctx.Z = tmp26 == 0;
ctx.V = (int)((tmp24 ^ tmp25) & (tmp24 ^ tmp26)) < 0;
// Signed greater-than against 3: the scan stops once the count exceeds 3, and otherwise moves on
// to the next index. The count includes earlier passes, so with 5 entries already present the
// first append here makes 6 and ends the pass.
if (!(ctx.Z || ctx.N != ctx.V))
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
break;
}
}
}
}
}
Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
ctx.R4 = (uint)(ctx.R4 + 0x1);
ctx.R0 = 0x000000ce;
ctx.R0 = ctx.R0 << 1;
var tmp27 = ctx.R4;
var tmp28 = ctx.R0;
var tmp29 = tmp27 - tmp28;
ctx.N = (int)tmp29 < 0;
ctx.Z = tmp29 == 0;
ctx.V = (int)((tmp27 ^ tmp28) & (tmp27 ^ tmp29)) < 0;
if (!ctx.Z && ctx.N == ctx.V)
{
break;
}
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
}

Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 1, 3, 1);
ctx.R0 = Loads.Word(ctx.R6, 0x61016101u);
ctx.R1 = Loads.Word(ctx.R0 + 0x08, 0x7D007D00u);
// The count after pass three is copied to +0x10.
Memory.Write32(ctx.R0 + 0x10, ctx.R1);
ctx.R0 = Memory.Read8(ctx.R0 + 0x14, 0xD11ED11Eu);
var tmp30 = ctx.R0;
var tmp31 = 0x00000000u;
var tmp32 = tmp30 - tmp31;
ctx.N = (int)tmp32 < 0;
ctx.Z = tmp32 == 0;
ctx.C = tmp30 >= tmp31;
ctx.V = (int)((tmp30 ^ tmp31) & (tmp30 ^ tmp32)) < 0;
if (!ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
ctx.R4 = 0x00000000;
ctx.R7 = 0x0203B45C;
ctx.R5 = 0x00000001;
while (true)
{
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 1, 2);
if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
ctx.R0 = 0x00000058;
ctx.R1 = ctx.R4;
Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
var tmp33 = ctx.R0 * ctx.R1;
ctx.R1 = tmp33;
ctx.R0 = Loads.Word(ctx.R7, 0x88098809u);
ctx.R1 = (uint)(ctx.R0 + ctx.R1);
ctx.R1 = Loads.Halfword(ctx.R1, 0x40084008u);
ctx.R0 = ctx.R5;
ctx.R0 = (uint)(ctx.R0 & ctx.R1);
var tmp34 = ctx.R0;
ctx.Z = tmp34 == 0;
// Pass four appends each record whose halfword at +0 has bit 0 set and bit 1 clear; it has no
// early exit and scans all 413 records.
if (ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
ctx.R0 = ctx.R1 >> 1;
ctx.R0 = (uint)(ctx.R0 & ctx.R5);
var tmp35 = ctx.R0;
ctx.Z = tmp35 == 0;
if (!ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
ctx.R3 = Loads.Word(ctx.R6, 0x004A004Au);
ctx.R1 = Loads.Word(ctx.R3 + 0x08, 0x1C181C18u);
ctx.R2 = ctx.R1 << 1;
ctx.R0 = ctx.R3;
ctx.R0 = (uint)(ctx.R0 + 0x1a);
ctx.R0 = (uint)(ctx.R0 + ctx.R2);
Memory.Write16(ctx.R0, (ushort)ctx.R4);
ctx.R1 = (uint)(ctx.R1 + 0x1);
Memory.Write32(ctx.R3 + 0x08, ctx.R1);
}
}
Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
ctx.R4 = (uint)(ctx.R4 + 0x1);
ctx.R0 = 0x000000ce;
ctx.R0 = ctx.R0 << 1;
var tmp36 = ctx.R4;
var tmp37 = ctx.R0;
var tmp38 = tmp36 - tmp37;
ctx.N = (int)tmp38 < 0;
ctx.Z = tmp38 == 0;
ctx.C = tmp36 >= tmp37;
ctx.V = (int)((tmp36 ^ tmp37) & (tmp36 ^ tmp38)) < 0;
if (!(ctx.Z || ctx.N != ctx.V))
{
break;
}
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
}

Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// R14 holds the Thumb return address, so SortNames comes back to the instruction after the call.
ctx.R14 = 0x080240F3;
Funcs.SortNames(ctx);
// If Recomp is unwinding and cannot resume after the call, the function returns at once, skipping
// the epilogue and leaving the pushed registers on the stack.
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080240F2)) return;
Scheduler.Cycles += 5 + CPUTiming.ROMFetch(1, 1, 1, 4, 1);
ctx.R0 = 0x03001B60;
ctx.R0 = Loads.Word(ctx.R0, 0xBCF0BCF0u);
// R0 is reloaded with the final count from +0x08 after SortNames and becomes the return value.
ctx.R0 = Loads.Word(ctx.R0 + 0x08, 0xBC02BC02u);
{ var addr = ctx.R13; ctx.R4 = Memory.Read32(addr, 0x47084708u); ctx.R5 = Memory.Read32(addr + 4, 0x47084708u); ctx.R6 = Memory.Read32(addr + 8, 0x47084708u); ctx.R7 = Memory.Read32(addr + 12, 0x47084708u); Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4); ctx.R13 = (uint)(addr + 16); }
{ var addr = ctx.R13; var value = Memory.Read32(addr, 0x000u); ctx.R1 = value; ctx.R13 = (uint)(addr + 4); var pc = ctx.R1; Scheduler.Cycles += CPUTiming.JumpCycles(pc, (pc & 1) == 1);
// A popped address equal to the saved R14, ignoring bit 0, is an ordinary return.
if ((pc & ~1u) == savedRA) return;
// A target within 0x08023F8E through 0x08024107 raises JumpError; any other target is dispatched
// through IndirectJump.
if ((pc & ~1u) - 0x08023F8Eu < 0x17Au) throw Recomp.JumpError("sub_8023F8C", 0x080240FCu, pc);
Recomp.IndirectJump(ctx, pc);
}
            }
        }
    }
}
