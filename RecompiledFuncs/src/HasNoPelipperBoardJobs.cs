/*
 * Two routines run guest machine code against a shared RecompContext. Register values and
 * condition flags live in ctx, guest memory is reached through Memory and Loads, and each stretch
 * of instructions is charged to Scheduler.Cycles, with Recomp.HandleEvents called once the count
 * reaches Scheduler.NextEvent. HasNoPelipperBoardJobs calls IsPelipperBoardSlotEmpty for slot
 * indexes 0 to 7 and leaves 1 in R0 only if every answer has a nonzero low byte. sub_802C4C8 calls
 * HasNoAcceptedJobs and, when that returns a zero low byte, calls MemoryAlloc, stores the returned
 * pointer at 0x203B2E8, fills that block and drives a chain of window and menu calls before
 * returning 1; otherwise it returns 0. Both save registers on the guest stack at ctx.R13 and end
 * by popping the return address and comparing it with the R14 they were entered with.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// R0 becomes 0 as soon as one call reports a zero low byte, and 1 after all eight
            /// calls report nonzero. R4 is the loop counter and is kept for the caller by the
            /// push/pop pair around the loop. For example, if index 3 returns 0, only indexes 0 to
            /// 3 are checked and R0 ends as 0; R1 is overwritten by the return sequence.
            /// </summary>
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Maintaining the original function signature")]
            public static void HasNoPelipperBoardJobs(LibRecomp.RecompContext ctx)
            {
                // This is the caller's return address with bit 0 cleared; the epilogue compares
                // the popped address with it to decide whether returning from this C# method is
                // enough.
                uint __r14_next = ctx.R14 & ~1u;
                // The cost of the entry instructions is added before they run, and pending events
                // are serviced here so that timing stays in step with execution.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                {
                    // Pushes R4 at the lower address and R14 above it, matching the two separate
                    // pops at the end; the SequentialSaving adjustment for the two-word store is
                    // subtracted after the writes.
                    uint __sp = ctx.R13;
                    uint __addr = __sp - 8;
                    Memory.Write32(__addr, ctx.R4);
                    Memory.Write32(__addr + 4, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 2);
                    ctx.R13 = __sp - 8;
                }
                {
                    // R4 counts slot indexes from 0 and survives the calls, because callees
                    // preserve R4 under the ARM calling convention.
                    ctx.R4 = 0;

                    while(true)
                    {
                        // Each pass begins with an event check, so a run of iterations cannot
                        // overrun Scheduler.NextEvent by more than one pass.
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }
                        {
                            // Shifting left 24 and then right 24 truncates the counter to its low
                            // byte before it is passed in R0; for R4 = 5 the argument is 5.
                            ctx.R0 = ctx.R4 << 24;
                            {
                                uint byteVal = ctx.R0 >> 24;
                                // N is always false here because the value is at most 255, and C
                                // takes bit 23, the last bit a logical right shift by 24 moves
                                // out.
                                ctx.N = ((int)byteVal < 0);
                                ctx.Z = (byteVal == 0);
                                ctx.C = ((ctx.R0 & 8388608) != 0);
                                ctx.R0 = byteVal;
                            }
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // R14 is set to the return address with bit 0 set, so the callee's
                        // epilogue sees this address as its expected return and comes back here.
                        ctx.R14 = 0x802c4b0 + 1;
                        Funcs.IsPelipperBoardSlotEmpty(ctx);
                        // When the callee leaves Recomp.IsUnwinding set, TryResumeAt decides
                        // whether execution may continue at this address. If it refuses, the
                        // method returns at once without popping R4 and R14, leaving them on the
                        // guest stack.
                        if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802c4b0)) return; }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Only the low byte of the callee's R0 matters: shifting it to the top
                        // makes Z true exactly when that byte is zero, so 0x100 becomes 0 and
                        // counts as zero.
                        ctx.R0 = ctx.R0 << 24;
                        // update Z, C and V flags from comparing R0 with 0x0;
                        {
                            uint result = ctx.R0;
                            uint op2 = 0;
                            var signResult = result - op2;
                            ctx.Z = (signResult) == 0;
                            ctx.C = result >= op2;
                            ctx.V = (int)(((result ^ op2) & (result ^ signResult))) < 0;
                        }
                        // A nonzero byte means this slot passes and the loop moves on to the next
                        // index; a zero byte sets R0 to 0 and leaves the loop.
                        if (ctx.Z != true)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                ctx.R0 = 0;
                                // update Z, and N flags based on R0;
                                ctx.N = (int)(ctx.R0) < 0;
                                ctx.Z = (ctx.R0) == 0;
                            }
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }

                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // R4 is advanced and then compared with 7 as a signed value.
                        ctx.R4 = ctx.R4 + (uint)1;
                        // update Z, N, C and V flags from comparing R4 with 0x7;
                        {
                            uint result = ctx.R4;
                            uint op2 = 7;
                            var signResult = result - op2;
                            ctx.N = (int)(signResult) < 0;
                            ctx.Z = (signResult) == 0;
                            ctx.C = result >= op2;
                            ctx.V = (int)(((result ^ op2) & (result ^ signResult))) < 0;
                        }
                        // Z or N != V is the signed less-or-equal test, so the loop repeats while
                        // R4 <= 7. After index 6, R4 becomes 7 and index 7 is still checked. After
                        // index 7, R4 becomes 8, and 8 - 7 = 1 clears Z with N equal to V, so
                        // control falls through to return 1.
                        if (ctx.Z || ctx.N != ctx.V)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            continue;
                        }

                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            // Reached only after all eight calls returned a nonzero low byte.
                            ctx.R0 = 1;
                            // update Z, and N flags based on R0;
                            ctx.N = (int)(ctx.R0) < 0;
                            ctx.Z = (ctx.R0) == 0;
                        }
                        break;
                    }
                }
                // The epilogue cost, including the two-cycle term, is charged once for both exit
                // paths.
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    uint __sp = ctx.R13;
                    // R4 is restored first from the lower stack word. The saved R14 is then popped
                    // into R1 rather than R14, so R1 holds the return address and its old value is
                    // lost.
                    ctx.R4 = Memory.Read32(__sp);
                    ctx.R13 = __sp + 4;
                }
                {
                    uint __sp = ctx.R13;
                    ctx.R1 = Memory.Read32(__sp);
                    ctx.R13 = __sp + 4;
                }
                {
                    uint __target = ctx.R1;
                    // JumpCycles receives the target and whether its bit 0 is set.
                    Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0u);
                    // When the popped address equals the entry R14 (ignoring bit 0), the C# method
                    // simply returns to its C# caller. Otherwise, a target inside this routine's
                    // own range 0x802C4A6 to 0x802C4C7 raises Recomp.JumpError, and any other
                    // target is dispatched through Recomp.IndirectJump.
                    if ((__target & ~1u) != __r14_next)
                    {
                        if ((__target & ~1u) - 0x802c4a6 < 34) { throw Recomp.JumpError("HasNoPelipperBoardJobs", 0x802c4c6, __target); }
                        Recomp.IndirectJump(ctx, __target);
                    }
                }
            }

            /// <summary>
            /// Arguments arrive in R0, R1 and R2 and are kept in R6, R4 and R8 across the calls. R4
            /// to R8 are restored before return, and R0 ends as 1 when the menu path runs or 0 when
            /// HasNoAcceptedJobs returned a nonzero low byte.
            /// </summary>
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Maintaining the original function signature")]
            public static void sub_802C4C8(LibRecomp.RecompContext ctx)
            {
                uint __r14_next = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                {
                    // Pushes R4 to R7 and R14, lowest register at the lowest address, 20 bytes in
                    // all.
                    uint __sp = ctx.R13;
                    uint __addr = __sp - 20;
                    Memory.Write32(__addr, ctx.R4);
                    Memory.Write32(__addr + 4, ctx.R5);
                    Memory.Write32(__addr + 8, ctx.R6);
                    Memory.Write32(__addr + 12, ctx.R7);
                    Memory.Write32(__addr + 16, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 5);
                    ctx.R13 = __sp - 20;
                }
                {
                    // R8 is saved by copying it into the already-saved R7 and pushing that
                    // separately; the epilogue pops it first into R3 and moves it back.
                    ctx.R7 = ctx.R8;
                    uint __sp = ctx.R13;
                    Memory.Write32(__sp - 4, ctx.R7);
                    ctx.R13 = __sp - 4;
                }
                {
                    // R6 keeps the first argument, R4 the second (copied with flags set as by an
                    // add of zero) and R8 the third.
                    ctx.R6 = ctx.R0;
                    {
                        uint op1 = ctx.R1;
                        uint op2 = 0x0;
                        uint result = op1 + op2;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = (result) == 0;
                        ctx.C = result < op1;
                        ctx.V = (int)(((op1 ^ result) & (op2 ^ result))) < 0;
                        ctx.R4 = result;
                    }
                    ctx.R8 = ctx.R2;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802c4d8 + 1;
                Funcs.HasNoAcceptedJobs(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802c4d8)) return; }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // This is the same low-byte test as in HasNoPelipperBoardJobs: Z is true only when
                // HasNoAcceptedJobs left a zero low byte in R0.
                ctx.R0 = ctx.R0 << 24;
                // update Z, C and V flags from comparing R0 with 0x0;
                {
                    uint result = ctx.R0;
                    uint op2 = 0;
                    var signResult = result - op2;
                    ctx.Z = (signResult) == 0;
                    ctx.C = result >= op2;
                    ctx.V = (int)(((result ^ op2) & (result ^ signResult))) < 0;
                }
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    // For the rest of this path R5 holds the address 0x203B2E8. The pointer
                    // returned by MemoryAlloc is stored there and reloaded after each call, since
                    // callees preserve R5.
                    ctx.R5 = 0x203b2e8;
                    // MemoryAlloc is called with R0 = 0xA8 and R1 = 8.
                    ctx.R0 = 0xa8;
                    ctx.R1 = 0x8;
                    // update Z, and N flags based on R1;
                    ctx.N = (int)(ctx.R1) < 0;
                    ctx.Z = (ctx.R1) == 0;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802c4ec + 1;
                    Funcs.MemoryAlloc(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802c4ec)) return; }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 1, 0);
                    // With P the returned pointer, P+0x3C receives the first argument and P+0x40
                    // receives P + 0x44 + 24 * that argument, computed as ((R6 << 1) + R6) << 3.
                    // Example: a first argument of 2 gives 2 * 3 = 6, and 6 << 3 = 48, so P+0x40
                    // holds P + 0x74.
                    Memory.Write32(ctx.R5, ctx.R0);
                    Memory.Write32(ctx.R0 + 0x3c, ctx.R6);
                    ctx.R1 = ctx.R6 << 1;
                    ctx.R1 = ctx.R1 + ctx.R6;
                    ctx.R1 = (uint)ctx.R1 << 3;
                    ctx.R1 = ctx.R1 + (uint)0x44;
                    ctx.R1 = ctx.R0 + ctx.R1;
                    Memory.Write32((ctx.R0 + 0x40), ctx.R1);
                    {
                        // R0 = P + 0x44 is the argument passed to RestoreSavedWindows.
                        uint op1 = ctx.R0;
                        uint op2 = 0x44;
                        uint result = op1 + op2;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = (result) == 0;
                        ctx.C = result < op1;
                        ctx.V = (int)(((op1 ^ result) & (op2 ^ result))) < 0;
                        ctx.R0 = result;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802c502 + 1;
                    Funcs.RestoreSavedWindows(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802c502)) return; }
                    AGBModern.Scheduler.Cycles += 7 + CPUTiming.ROMFetch(7, 2, 3, 7, 2);
                    // After the call, P and the index at P+0x3C are reloaded and the same entry
                    // address P + 0x44 + 24 * index is recomputed, because R0 to R3 are not
                    // preserved across calls.
                    ctx.R1 = Loads.Word(ctx.R5);
                    ctx.R2 = Loads.Word((ctx.R1 + 0x3c));
                    ctx.R0 = ctx.R2 << 1;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = (uint)ctx.R0 << 3;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R1 = ctx.R1 + (uint)0x44;
                    // Copies 24 bytes from 0x80DFCFC into that entry as two three-word load/store
                    // pairs. R7 is borrowed as a scratch register here, which is one reason it is
                    // saved in the prologue.
                    ctx.R0 = 0x80dfcfc;
                    {
                        uint __addr = ctx.R0;
                        ctx.R2 = Memory.Read32(__addr);
                        ctx.R3 = Memory.Read32(__addr + 4);
                        ctx.R7 = Memory.Read32(__addr + 8);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 3);
                        ctx.R0 = ctx.R0 + (uint)0xc;
                    }
                    {
                        uint __addr = ctx.R1;
                        Memory.Write32(__addr, ctx.R2);
                        Memory.Write32(__addr + 4, ctx.R3);
                        Memory.Write32(__addr + 8, ctx.R7);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 3);
                        ctx.R1 = ctx.R1 + (uint)0xc;
                    }
                    {
                        uint __addr = ctx.R0;
                        ctx.R2 = Memory.Read32(__addr);
                        ctx.R3 = Memory.Read32(__addr + 4);
                        ctx.R7 = Memory.Read32(__addr + 8);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 3);
                        ctx.R0 = ctx.R0 + (uint)0xc;
                    }
                    {
                        uint __addr = ctx.R1;
                        Memory.Write32(__addr, ctx.R2);
                        Memory.Write32(__addr + 4, ctx.R3);
                        Memory.Write32(__addr + 8, ctx.R7);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 3);
                        ctx.R1 = ctx.R1 + (uint)0xc;
                    }
                    // The entry pointer is read back from P+0x40, and the word at its offset 0x14
                    // is set to P + 0xA4.
                    ctx.R2 = Loads.Word(ctx.R5);
                    ctx.R1 = Loads.Word((ctx.R2 + 0x40));
                    ctx.R0 = ctx.R2;
                    ctx.R0 = ctx.R0 + (uint)0xa4;
                    Memory.Write32((ctx.R1 + 0x14), ctx.R0);
                    {
                        // A nonzero second argument is used as an address: the word it points to
                        // is stored at P + 0x4C + 24 * index, which is offset 8 within the same
                        // entry. With a zero second argument nothing is read or written here.
                        uint result = ctx.R4;
                        uint op1 = 0x0;
                        var signResult = result - op1;
                        ctx.N = (int)(signResult) < 0;
                        ctx.Z = (signResult) == 0;
                        ctx.C = result >= op1;
                        ctx.V = (int)(((result ^ op1) & (result ^ signResult))) < 0;
                    }
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 1, 1, 2);
                        ctx.R1 = Loads.Word((ctx.R2 + 0x3c));
                        ctx.R0 = ctx.R1 << 1;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = (uint)ctx.R0 << 3;
                        ctx.R1 = ctx.R2;
                        ctx.R1 = ctx.R1 + (uint)0x4c;
                        {
                            uint op1 = ctx.R1;
                            uint op2 = ctx.R0;
                            uint result = op1 + op2;
                            ctx.N = (int)(result) < 0;
                            ctx.Z = (result) == 0;
                            ctx.C = result < op1;
                            ctx.V = (int)(((op1 ^ result) & (op2 ^ result))) < 0;
                            ctx.R1 = result;
                        }
                        ctx.R0 = Loads.Word(ctx.R4);
                        Memory.Write32((ctx.R1), ctx.R0);
                    }
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                    // sub_8012D34 receives the entry pointer from P+0x40 in R0 and the third
                    // argument in R1.
                    ctx.R0 = Loads.Word(ctx.R5);
                    ctx.R0 = Loads.Word((ctx.R0 + 0x40));
                    ctx.R1 = ctx.R8;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802c544 + 1;
                    Funcs.sub_8012D34(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802c544)) return; }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802c548 + 1;
                    // ResetUnusedInputStruct is called with whatever registers the previous call
                    // left; no arguments are set up for it here.
                    Funcs.ResetUnusedInputStruct(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802c548)) return; }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // ShowWindows receives R0 = P + 0x44, R1 = 1 and R2 = 1.
                    ctx.R0 = Loads.Word(ctx.R5);
                    {
                        uint op1 = ctx.R0;
                        uint op2 = 0x44;
                        uint result = op1 + op2;
                        ctx.C = result < op1;
                        ctx.V = (int)(((op1 ^ result) & (op2 ^ result))) < 0;
                        ctx.R0 = result;
                    }
                    ctx.R1 = 0x1;
                    {
                        uint op1 = ctx.R1;
                        uint op2 = 0x0;
                        uint result = op1 + op2;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = (result) == 0;
                        ctx.R2 = result;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802c554 + 1;
                    Funcs.ShowWindows(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802c554)) return; }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // R4 is reused to hold P + 8 across CountAcceptedJobs, since the second
                    // argument is no longer needed at this point.
                    ctx.R4 = Loads.Word(ctx.R5);
                    {
                        uint op1 = ctx.R4;
                        uint op2 = 0x8;
                        uint result = op1 + op2;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = (result) == 0;
                        ctx.C = result < op1;
                        ctx.V = (int)(((op1 ^ result) & (op2 ^ result))) < 0;
                        ctx.R4 = result;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802c55c + 1;
                    Funcs.CountAcceptedJobs(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802c55c)) return; }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    // CreateMenuOnWindowTwoLinesEntry receives, in R0 to R3, P + 8, the count
                    // returned by CountAcceptedJobs, the third argument and the first argument.
                    ctx.R1 = ctx.R0;
                    ctx.R0 = ctx.R4;
                    ctx.R2 = ctx.R8;
                    {
                        uint op1 = ctx.R6;
                        uint op2 = 0x0;
                        uint result = op1 + op2;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = (result) == 0;
                        ctx.C = result < op1;
                        ctx.V = (int)(((op1 ^ result) & (op2 ^ result))) < 0;
                        ctx.R3 = result;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802c568 + 1;
                    Funcs.CreateMenuOnWindowTwoLinesEntry(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802c568)) return; }
                    AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 3, 1);
                    // The halfword at 0x203B2EC is copied into the 16-bit field at P+0x20, and
                    // MenuUpdatePagesData is then called with P + 8.
                    ctx.R0 = Loads.Word(ctx.R5);
                    ctx.R1 = 0x203b2ec;
                    ctx.R1 = Loads.Halfword(ctx.R1);
                    Memory.Write16((ctx.R0 + 0x20), (ushort)ctx.R1);
                    {
                        uint op1 = ctx.R0;
                        uint op2 = 0x8;
                        uint result = op1 + op2;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = (result) == 0;
                        ctx.C = result < op1;
                        ctx.V = (int)(((op1 ^ result) & (op2 ^ result))) < 0;
                        ctx.R0 = result;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802c576 + 1;
                    Funcs.MenuUpdatePagesData(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802c576)) return; }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802c57a + 1;
                    // sub_802C6DC and DrawJobListMenu are called back to back, with no argument
                    // registers set up here.
                    Funcs.sub_802C6DC(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802c57a)) return; }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802c57e + 1;
                    Funcs.DrawJobListMenu(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802c57e)) return; }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // 1 is the result of the menu path.
                    ctx.R0 = 1;
                    // update Z, and N flags based on R0;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = (ctx.R0) == 0;
                }
                else
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // Result 0: nothing is allocated and the word at 0x203B2E8 is left
                        // untouched.
                        ctx.R0 = 0;
                        // update Z, and N flags based on R0;
                        ctx.N = (int)(ctx.R0) < 0;
                        ctx.Z = (ctx.R0) == 0;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // The epilogue cost is charged once for both paths.
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
                {
                    uint __sp = ctx.R13;
                    // The R8 value pushed last comes off first and passes through R3 into R8; only
                    // then are R4 to R7 restored in one four-word pop, so R3 is overwritten on
                    // return.
                    ctx.R3 = Memory.Read32(__sp);
                    ctx.R13 = __sp + 4;
                }
                ctx.R8 = ctx.R3;
                {
                    uint __sp = ctx.R13;
                    ctx.R4 = Memory.Read32(__sp);
                    ctx.R5 = Memory.Read32(__sp + 4);
                    ctx.R6 = Memory.Read32(__sp + 8);
                    ctx.R7 = Memory.Read32(__sp + 12);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp, 4);
                    ctx.R13 = __sp + 16;
                }
                {
                    uint __sp = ctx.R13;
                    // The saved R14 is popped into R1, so R1 also holds the return address on
                    // exit.
                    ctx.R1 = Memory.Read32(__sp);
                    ctx.R13 = __sp + 4;
                }
                {
                    uint __target = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0u);
                    // This is the same return check as in HasNoPelipperBoardJobs, except that this
                    // routine's own range, 0x802C4CA to 0x802C597, triggers Recomp.JumpError.
                    if ((__target & ~1u) != __r14_next)
                    {
                        if ((__target & ~1u) - 0x802c4ca < 206) { throw Recomp.JumpError("sub_802C4C8", 0x802c588, __target); }
                        Recomp.IndirectJump(ctx, __target);
                    }
                }
            }
        }
    }
}
