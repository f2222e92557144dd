/*
 * Sets up and shows a window, then prints two strings and adds a highlight, by running a fixed
 * routine against the CPU state in ctx. Registers live in ctx and memory goes through Memory.
 * Every step adds its cost to Scheduler.Cycles so that due events run on time. The routine saves
 * r4-r7, lr and r8-r10, builds a 96-byte record in a 204-byte stack frame, copies it, and passes
 * the copy to DungeonShowWindows. It then resets fields at 0x0202EE10 and fetches one entry's Y
 * coordinate, which PrintFormattedStringOnWindow and AddDoubleUnderScoreHighlight use. The
 * epilogue restores registers and either returns or dispatches to another target.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void PrintOthersOptions(RecompContext ctx)
            {
                // Bit 0 is the Thumb flag, so it is masked off. The epilogue compares the popped
                // return target against this value to choose between a plain return and a
                // dispatch.
                var __savedReturnAddress = ctx.R14 & ~1u;
                // Charges the fetch cost of the entry instructions, then runs any due scheduled
                // events before memory is touched.
                Scheduler.Cycles += CPUTiming.ROMFetch(8, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Push {r4-r7,lr}
                {
                    // Stores r4-r7 and lr at ascending addresses below the old SP and only then
                    // moves SP down 20 bytes, as a full-descending stack requires.
                    uint oldSp = ctx.R13;
                    uint addr = oldSp - 20u;
                    Memory.Write32(addr, ctx.R4);
                    Memory.Write32(addr + 4u, ctx.R5);
                    Memory.Write32(addr + 8u, ctx.R6);
                    Memory.Write32(addr + 12u, ctx.R7);
                    Memory.Write32(addr + 16u, ctx.R14);
                    // Five consecutive words were written, so the cycle total is reduced by what
                    // SequentialSaving reports for that burst.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
                    ctx.R13 = oldSp - 20u;
                }
                // Thumb push takes only low registers, so r8-r10 are first copied into r5-r7 to be
                // saved. The epilogue reverses this through r3-r5.
                ctx.R7 = ctx.R10; // Mov r7,r10
                ctx.R6 = ctx.R9; // Mov r6,r9
                ctx.R5 = ctx.R8; // Mov r5,r8
                // Push {r5-r7}
                {
                    uint oldSp = ctx.R13;
                    uint tempVal = oldSp - 12u;
                    Memory.Write32(tempVal, ctx.R5);
                    Memory.Write32(tempVal + 4u, ctx.R6);
                    Memory.Write32(tempVal + 8u, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tempVal, 3);
                    ctx.R13 = oldSp - 12u;
                }
                // Reserves the 204-byte frame. sp+0 holds an outgoing stack argument, sp+4..sp+99
                // a 96-byte copy, sp+100..sp+195 the record built here, sp+196..sp+199 a four-byte
                // block, and sp+200 a Y coordinate.
                ctx.R13 = ctx.R13 - 204u;
                ctx.R0 = ctx.R13 + 100u;
                // R10 keeps the record's address (sp+100) across calls. It is the memset target
                // now and the memcpy source later.
                ctx.R10 = ctx.R0;
                ctx.R1 = 0u;
                {
                    // memset gets r0 = sp+100, r1 = 0 and r2 = 96, so the whole record is zero
                    // before individual fields are set.
                    uint val = 96u;
                    ctx.N = (int)val < 0;
                    ctx.Z = val == 0;
                    ctx.R2 = val;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // R14 gets the resume address with the Thumb bit set before each call. If an
                // unwind is in progress and cannot resume at that address, this routine returns at
                // once to pass the unwind further up.
                ctx.R14 = 0x08065960 | 1; Funcs.memset(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08065960)) return; // Bl memset
                Scheduler.Cycles += CPUTiming.ROMFetch(14, 9, 9, 1, 0);
                ctx.R0 = 6u;
                // Fields are written at offsets from sp+100: word 6 at +4, halfwords 2 at +8 and
                // +10, 18 at +12, and 16 at +14 and +16.
                Memory.Write32(ctx.R13 + 104u, ctx.R0);
                ctx.R0 = ctx.R13 + 108u;
                ctx.R4 = 0u;
                ctx.R5 = 0u;
                ctx.R1 = 2u;
                // R9 keeps 2 so it can be stored again later at offset 8 of the copy.
                ctx.R9 = ctx.R1;
                ctx.R2 = ctx.R9;
                Memory.Write16(ctx.R0, (ushort)ctx.R2);
                Memory.Write16(ctx.R0 + 2u, (ushort)ctx.R2);
                ctx.R1 = ctx.R13 + 112u;
                ctx.R0 = 18u;
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R0 = ctx.R13;
                {
                    // Forms sp+114 with an add that updates only C and V. N and Z keep their
                    // earlier values.
                    uint tempVal = ctx.R0;
                    uint addVal = 114u;
                    uint result = unchecked(tempVal + addVal);
                    ctx.C = result < tempVal;
                    ctx.V = (((tempVal ^ result) & (addVal ^ result)) >> 31) != 0;
                    ctx.R0 = result;
                }
                ctx.R6 = 16u;
                Memory.Write16(ctx.R0, (ushort)ctx.R6);
                ctx.R0 = ctx.R13 + 116u;
                Memory.Write16(ctx.R0, (ushort)ctx.R6);
                // R8 holds sp+196, the four-byte block. Its address is stored at record offset 20,
                // so the copy made next carries the same pointer.
                ctx.R3 = ctx.R13 + 196u;
                ctx.R8 = ctx.R3;
                Memory.Write32(ctx.R13 + 120u, ctx.R3);
                // The value 3 goes to record offsets 28, 52 and 76 (sp+128, sp+152 and sp+176).
                ctx.R1 = 3u;
                Memory.Write32(ctx.R13 + 128u, ctx.R1);
                ctx.R0 = ctx.R13 + 148u;
                Memory.Write32(ctx.R0 + 4u, ctx.R1);
                ctx.R0 = ctx.R13 + 172u;
                Memory.Write32(ctx.R0 + 4u, ctx.R1);
                // memcpy gets r0 = sp+4, r1 = sp+100 and r2 = 96, so the copy at sp+4 holds every
                // field set so far.
                ctx.R0 = ctx.R13 + 4u;
                ctx.R1 = ctx.R10;
                {
                    uint val = 96u;
                    ctx.N = (int)val < 0;
                    ctx.Z = val == 0;
                    ctx.R2 = val;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                ctx.R14 = 0x080659A2 | 1; Funcs.memcpy(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080659A2)) return; // Bl memcpy
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 3, 2, 15, 1);
                ctx.R1 = ctx.R10;
                // An LDM/STM pair copies twelve bytes from 0x08106CF4 over the first three words
                // of the record at sp+100. This happens after the memcpy, so the copy at sp+4
                // keeps the earlier values at those offsets.
                ctx.R0 = 0x08106CF4;
                // Ldm r0!,{r2,r3,r7}
                {
                    uint baseAddr = ctx.R0;
                    uint addr = baseAddr;
                    ctx.R2 = Memory.Read32(addr, 536944641u);
                    ctx.R3 = Memory.Read32(addr + 4u, 536944641u);
                    ctx.R7 = Memory.Read32(addr + 8u, 536944641u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                    ctx.R0 = baseAddr + 12u;
                }
                // Stm r1!,{r2,r3,r7}
                {
                    uint baseAddr = ctx.R1;
                    uint addr = baseAddr;
                    Memory.Write32(addr, ctx.R2);
                    Memory.Write32(addr + 4u, ctx.R3);
                    Memory.Write32(addr + 8u, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                    ctx.R1 = baseAddr + 12u;
                }
                ctx.R0 = 1u;
                // Through R7 = sp+196, the block gets byte 1 at +0 and R4's 0 at +1 and +3. Byte
                // +2 is set after CalcEntriesTotalHeight.
                ctx.R7 = ctx.R8;
                Memory.Write8(ctx.R7, (byte)ctx.R0);
                Memory.Write8(ctx.R7 + 1u, (byte)ctx.R4);
                Memory.Write8(ctx.R7 + 3u, (byte)ctx.R4);
                // Using R0 = 1, R5 = 0 and R6 = 16: the halfwords at 0x0202EE10 +26 and +28 become
                // 1, and +6 becomes 16. The halfwords at +30, +32, +4, +12, +14 and +20, and the
                // word at +0, become 0.
                ctx.R4 = 0x0202EE10;
                Memory.Write16(ctx.R4 + 26u, (ushort)ctx.R0);
                Memory.Write16(ctx.R4 + 28u, (ushort)ctx.R0);
                Memory.Write16(ctx.R4 + 30u, (ushort)ctx.R5);
                Memory.Write16(ctx.R4 + 32u, (ushort)ctx.R5);
                Memory.Write16(ctx.R4 + 4u, (ushort)ctx.R5);
                Memory.Write16(ctx.R4 + 6u, (ushort)ctx.R6);
                Memory.Write16(ctx.R4 + 12u, (ushort)ctx.R5);
                Memory.Write16(ctx.R4 + 14u, (ushort)ctx.R5);
                Memory.Write16(ctx.R4 + 20u, (ushort)ctx.R5);
                Memory.Write32(ctx.R4, ctx.R5);
                ctx.R0 = ctx.R4;
                {
                    // ResetTouchScreenMenuInput receives 0x0202EE10 + 40 in r0. The flag update
                    // leaves N and Z describing that address.
                    uint tempVal = ctx.R0;
                    uint addVal = 40u;
                    uint result = unchecked(tempVal + addVal);
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < tempVal;
                    ctx.V = (((tempVal ^ result) & (addVal ^ result)) >> 31) != 0;
                    ctx.R0 = result;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                ctx.R14 = 0x080659D2 | 1; Funcs.ResetTouchScreenMenuInput(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080659D2)) return; // Bl ResetTouchScreenMenuInput
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                // Halfword 24 goes to offset 12 of the copy at sp+4. CalcEntriesTotalHeight is
                // then called with r0 = 1 and r1 = 12.
                ctx.R1 = ctx.R13 + 4u;
                ctx.R0 = 24u;
                Memory.Write16(ctx.R1 + 12u, (ushort)ctx.R0);
                ctx.R0 = 1u;
                {
                    uint val = 12u;
                    ctx.N = (int)val < 0;
                    ctx.Z = val == 0;
                    ctx.R1 = val;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                ctx.R14 = 0x080659E0 | 1; Funcs.CalcEntriesTotalHeight(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080659E0)) return; // Bl CalcEntriesTotalHeight
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 3, 3, 1, 0);
                ctx.R2 = ctx.R13 + 4u;
                ctx.R1 = ctx.R2;
                // The returned value plus 2 is stored at offsets 16 and 14 of the copy. For a
                // return of 12, both halfwords become 14.
                ctx.R0 = ctx.R0 + 2u;
                Memory.Write16(ctx.R1 + 16u, (ushort)ctx.R0);
                Memory.Write16(ctx.R2 + 14u, (ushort)ctx.R0);
                ctx.R0 = 10u;
                // R7 still holds sp+196 here, so byte +2 of the block becomes 10.
                Memory.Write8(ctx.R7 + 2u, (byte)ctx.R0);
                {
                    // Adding zero copies sp+4 into R0. C and V come out false, and N and Z are
                    // left as they were.
                    uint tempVal = ctx.R1;
                    uint addVal = 0u;
                    uint result = unchecked(tempVal + addVal);
                    ctx.C = result < tempVal;
                    ctx.V = (((tempVal ^ result) & (addVal ^ result)) >> 31) != 0;
                    ctx.R0 = result;
                }
                // Stores 2 at offset 8 of the copy, the same value memcpy brought over from
                // sp+108. DungeonShowWindows then gets r0 = sp+4 and r1 = 1.
                ctx.R1 = ctx.R9;
                Memory.Write16(ctx.R0 + 8u, (ushort)ctx.R1);
                {
                    uint val = 1u;
                    ctx.N = (int)val < 0;
                    ctx.Z = val == 0;
                    ctx.R1 = val;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                ctx.R14 = 0x080659FA | 1; Funcs.DungeonShowWindows(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080659FA)) return; // Bl DungeonShowWindows
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                {
                    // R4 was set to 0x0202EE10 above and is passed on in r0, with r1 = 0, to
                    // sub_80137B0.
                    uint tempVal = ctx.R4;
                    uint addVal = 0u;
                    uint result = unchecked(tempVal + addVal);
                    ctx.C = result < tempVal;
                    ctx.V = (((tempVal ^ result) & (addVal ^ result)) >> 31) != 0;
                    ctx.R0 = result;
                }
                {
                    uint val = 0u;
                    ctx.N = (int)val < 0;
                    ctx.Z = val == 0;
                    ctx.R1 = val;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                ctx.R14 = 0x08065A02 | 1; Funcs.sub_80137B0(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08065A02)) return; // Bl sub_80137B0
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Loop setup: R4 counts from 0, and R7 = sp+100 is kept for the highlight step. R5
                // walks forward from sp+200, while R6 keeps that start address.
                ctx.R4 = 0u; // Movs r4,#0
                ctx.R7 = ctx.R10; // Mov r7,r10
                ctx.R6 = ctx.R13 + 200u;
                ctx.R5 = ctx.R6;
                // Each pass charges its cycles and runs due events. It then asks
                // GetMenuEntryYCoord for entry R4 of 0x0202EE10, stores the result at R5, and
                // advances R5 by 4.
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    ctx.R0 = 0x0202EE10;
                    {
                        uint tempVal = ctx.R4;
                        uint addVal = 0u;
                        uint result = unchecked(tempVal + addVal);
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < tempVal;
                        ctx.V = (((tempVal ^ result) & (addVal ^ result)) >> 31) != 0;
                        ctx.R1 = result;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    ctx.R14 = 0x08065A12 | 1; Funcs.GetMenuEntryYCoord(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08065A12)) return; // Bl GetMenuEntryYCoord
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    // Stm r5!,{r0}
                    {
                        uint addr = ctx.R5;
                        Memory.Write32(addr, ctx.R0);
                        ctx.R5 = addr + 4u;
                    }
                    ctx.R4 = ctx.R4 + 1u; // Add r4,r4,1
                    {
                        // Compares the incremented R4 with 0 and leaves on signed greater-than.
                        // Starting from 0, R4 becomes 1 on the first pass, which gives Z false and
                        // N equal to V, so the body runs exactly once and fills only sp+200.
                        uint cmpVal = ctx.R4;
                        uint operand = 0u;
                        uint result = cmpVal - operand;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = cmpVal >= operand;
                        ctx.V = (((cmpVal ^ operand) & (cmpVal ^ result)) >> 31) != 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint val = 0u;
                    ctx.N = (int)val < 0;
                    ctx.Z = val == 0;
                    ctx.R0 = val;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // sub_80073B8 is called with r0 = 0 before both prints. sub_80073E0 is called with
                // r0 = 0 after the highlight.
                ctx.R14 = 0x08065A20 | 1; Funcs.sub_80073B8(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08065A20)) return; // Bl sub_80073B8
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
                // First print call: r0 = 16, r1 = 0, r2 = the word loaded from 0x080FE73C, r3 = 0,
                // and the stack argument at sp+0 set to 0.
                ctx.R0 = 0x080FE73C;
                ctx.R2 = Loads.Word(ctx.R0, 2483065856u);
                ctx.R4 = 0u;
                Memory.Write32(ctx.R13, ctx.R4);
                ctx.R0 = 16u;
                ctx.R1 = 0u;
                {
                    uint val = 0u;
                    ctx.N = (int)val < 0;
                    ctx.Z = val == 0;
                    ctx.R3 = val;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                ctx.R14 = 0x08065A32 | 1; Funcs.PrintFormattedStringOnWindow(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08065A32)) return; // Bl PrintFormattedStringOnWindow
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 1, 3, 1);
                // Second print call: r1 = the Y coordinate saved at sp+200, r2 = the word from
                // 0x080FE808, r0 = 8, r3 = 0, and sp+0 = 0 again.
                ctx.R1 = Loads.Word(ctx.R6, 1744988162u);
                ctx.R0 = 0x080FE808;
                ctx.R2 = Loads.Word(ctx.R0, 537403400u);
                Memory.Write32(ctx.R13, ctx.R4);
                ctx.R0 = 8u;
                {
                    uint val = 0u;
                    ctx.N = (int)val < 0;
                    ctx.Z = val == 0;
                    ctx.R3 = val;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                ctx.R14 = 0x08065A42 | 1; Funcs.PrintFormattedStringOnWindow(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08065A42)) return; // Bl PrintFormattedStringOnWindow
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 2, 4, 1, 3);
                ctx.R0 = 0x0202F2E8;
                // From the byte b at 0x0202F2E8 + 8, R3 = 4b and R1 = ((4b + b) << 3) + 80 = 40b +
                // 80. For b = 2, this gives R3 = 8 and R1 = 160.
                ctx.R1 = Memory.Read8(ctx.R0 + 8u, 408492121u);
                ctx.R3 = ctx.R1 << 2;
                ctx.R1 = ctx.R3 + ctx.R1;
                ctx.R1 = ctx.R1 << 3;
                ctx.R1 = ctx.R1 + 80u;
                ctx.R0 = ctx.R13 + 200u;
                ctx.R2 = Loads.Word(ctx.R0, 419109115u);
                // R2 is the saved Y coordinate plus 10.
                ctx.R2 = ctx.R2 + 10u;
                {
                    // R3 becomes the word at sp+100 + 4b. When b is 0, 1 or 2, that is one of the
                    // three words copied from 0x08106CF4. sp+0 then gets 7 and r0 gets 0 before
                    // AddDoubleUnderScoreHighlight.
                    uint tempVal = ctx.R7;
                    uint addVal = ctx.R3;
                    uint result = unchecked(tempVal + addVal);
                    ctx.C = result < tempVal;
                    ctx.V = (((tempVal ^ result) & (addVal ^ result)) >> 31) != 0;
                    ctx.R3 = result;
                }
                ctx.R3 = Loads.Word(ctx.R3, 2415955968u);
                ctx.R0 = 7u;
                Memory.Write32(ctx.R13, ctx.R0);
                {
                    uint val = 0u;
                    ctx.N = (int)val < 0;
                    ctx.Z = val == 0;
                    ctx.R0 = val;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                ctx.R14 = 0x08065A62 | 1; Funcs.AddDoubleUnderScoreHighlight(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08065A62)) return; // Bl AddDoubleUnderScoreHighlight
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint val = 0u;
                    ctx.N = (int)val < 0;
                    ctx.Z = val == 0;
                    ctx.R0 = val;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                ctx.R14 = 0x08065A68 | 1; Funcs.sub_80073E0(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08065A68)) return; // Bl sub_80073E0
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // Frees the 204-byte frame. Registers r8-r10 are then restored through r3-r5, and
                // r4-r7 afterwards, in the reverse order of the pushes.
                ctx.R13 = ctx.R13 + 204u;
                // Pop {r3-r5}
                {
                    uint oldSp = ctx.R13;
                    uint addr = oldSp;
                    ctx.R3 = Memory.Read32(addr, 1184974497u);
                    ctx.R4 = Memory.Read32(addr + 4u, 1184974497u);
                    ctx.R5 = Memory.Read32(addr + 8u, 1184974497u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                    ctx.R13 = oldSp + 12u;
                }
                ctx.R8 = ctx.R3; // Mov r8,r3
                ctx.R9 = ctx.R4; // Mov r9,r4
                ctx.R10 = ctx.R5; // Mov r10,r5
                // Pop {r4-r7}
                {
                    uint oldSp = ctx.R13;
                    uint addr = oldSp;
                    ctx.R4 = Memory.Read32(addr, 1191200512u);
                    ctx.R5 = Memory.Read32(addr + 4u, 1191200512u);
                    ctx.R6 = Memory.Read32(addr + 8u, 1191200512u);
                    ctx.R7 = Memory.Read32(addr + 12u, 1191200512u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
                    ctx.R13 = oldSp + 16u;
                }
                // Pop {r0}
                {
                    uint oldSp = ctx.R13;
                    // The lr saved at entry is popped into R0 and treated as the jump target.
                    ctx.R0 = Memory.Read32(oldSp, 1827958004u);
                    ctx.R13 = oldSp + 4u;
                }
                uint __target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);
                // If the target matches the entry return address, the method simply returns.
                // Otherwise, a target in the 322 bytes from 0x0806594A, which hold this routine's
                // own call return points, raises JumpError. Addresses below that start wrap to
                // large unsigned values and go to IndirectJump, as does any other target.
                if ((__target & ~1u) != __savedReturnAddress)
                {
                    if ((__target & ~1u) - 0x0806594Au < 322u)
                        throw Recomp.JumpError("PrintOthersOptions", 0x08065A76, __target);
                    Recomp.IndirectJump(ctx, __target);
                }
            }
        }
    }
}
