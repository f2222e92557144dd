/*
 * Runs three guest-CPU routines that share one heap block, whose address sits in a word at a fixed
 * guest address. The callback reads a state word at offset 4 of that block and uses it to index a
 * jump table of handlers. The update routine writes that state word and then calls two routines in
 * order. The delete routine closes a handle kept at offset 216, frees the block and zeroes the
 * pointer so a later call does nothing. Each method charges cycles to the scheduler, services due
 * events, saves the link register on the guest stack, and on exit either returns to its C# caller
 * or hands control to the popped address.
 */
using System.Numerics;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using RecompiledFuncs;
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Dispatches on the state word and returns a result in R0: the state value itself when
            /// it is above 28, 3 for one table target, and 0 after any handler call.
            /// </summary>
            public static void KangaskhanStorageCallback(RecompContext ctx)
            {
                // The caller's link register with the Thumb bit cleared; the epilogue compares the
                // popped return address with it to decide whether a plain C# return is enough.
                uint reentryA = ctx.R14 & 4294967294U;
                // Prologue cost is charged before any guest work, and pending scheduler events are
                // serviced once the count reaches NextEvent.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Push of the link register onto a full-descending stack: the store goes to SP-4
                // first, then SP is lowered by 4.
                uint stackPointer = ctx.R13;
                Memory.Write32(ctx.R13 - 4 + 0, ctx.R14);
                ctx.R13 = stackPointer - 4;
                // R0 first receives the address of the pointer slot, then the block pointer, then
                // the state word at offset 4 of the block, which UpdateKangaskhanStorageState
                // writes.
                ctx.R0 = 33796616u;
                ctx.R0 = Loads.Word(ctx.R0, 672933916u);
                ctx.R0 = Loads.Word(ctx.R0 + 4, 3630815337u);
                uint r0_1 = ctx.R0;
                uint r1_1 = 28u;
                {
                    // Flags of an unsigned compare with 28: C is set when no borrow occurs (R0 >=
                    // 28), and V when the signed subtraction overflows.
                    uint _res = r0_1 - r1_1;
                    ctx.N = (int)(_res) < 0;
                    ctx.Z = _res == 0;
                    ctx.C = r0_1 >= r1_1;
                    ctx.V = (int)((r0_1 ^ r1_1) & (r0_1 ^ _res)) < 0;
                }
                // C set and Z clear means R0 > 28 unsigned, so 29 skips the table while 28 still
                // uses it; values that are negative as signed ints are huge unsigned and also
                // skip, and R0 keeps the state value as the result.
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // Scales the index to a byte offset into a table of 4-byte entries; state 5
                    // gives 20, so the entry read is the one at table base + 20.
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = 134311284u;
                    uint r0_2 = ctx.R0;
                    uint r1_2 = ctx.R1;
                    {
                        // Flags reflect the addition of table base and offset; the sum is then
                        // written to R0 separately.
                        uint _res = r0_2 + r1_2;
                        ctx.N = (int)(_res) < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _res < r0_2;
                        ctx.V = (int)((r0_2 ^ _res) & (r1_2 ^ _res)) < 0;
                    }
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // The loaded entry is a code address, matched below against the known handler
                    // addresses.
                    ctx.R0 = Loads.Word(ctx.R0, 0u);
                    uint r0_3 = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Set only by the branch that puts its own result in R0, so the shared zeroing
                    // after the switch leaves that result alone.
                    bool keepReturnedValue = false;
                    // Bit 0 is the Thumb mode bit, so it is cleared before matching; an entry
                    // holding 134311401 selects the 134311400 case.
                    switch (r0_3 & 4294967294U)
                    {
                        case 134311400u:
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                // The return address is the resume point with bit 0 set (134311404
                                // | 1), while TryResumeAt below takes the even address.
                                ctx.R14 = 134311405u;
                                Funcs.HandleKangaskhanMainMenu(ctx);
                                // During an unwind the rest of this method runs only when
                                // resumption at the point after the call succeeds; otherwise the
                                // method returns without popping its stack frame.
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311404u))
                                {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }

                        case 134311406u:
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134311411u;
                                Funcs.sub_8017AF8(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311410u))
                                {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }

                        case 134311412u:
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134311417u;
                                Funcs.sub_8017C7C(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311416u))
                                {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }

                        case 134311418u:
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134311423u;
                                Funcs.sub_8017DC0(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311422u))
                                {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }

                        case 134311424u:
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134311429u;
                                Funcs.sub_80178D0(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311428u))
                                {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }

                        case 134311430u:
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134311435u;
                                Funcs.sub_80179A8(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311434u))
                                {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }

                        case 134311436u:
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134311441u;
                                Funcs.sub_8017B88(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311440u))
                                {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }

                        case 134311442u:
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134311447u;
                                Funcs.sub_8017C28(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311446u))
                                {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }

                        case 134311448u:
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134311453u;
                                Funcs.sub_8017D24(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311452u))
                                {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }

                        case 134311454u:
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134311459u;
                                Funcs.sub_8017DDC(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311458u))
                                {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }

                        case 134311460u:
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134311465u;
                                Funcs.sub_8017928(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311464u))
                                {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }

                        case 134311466u:
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134311471u;
                                Funcs.sub_8017A1C(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311470u))
                                {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }

                        case 134311472u:
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // This target calls nothing and returns 3, setting N and Z from
                                // that value the way a flag-setting move does.
                                uint r0_4 = 3u;
                                {
                                    uint _tmp = r0_4;
                                    ctx.N = (int)(_tmp) < 0;
                                    ctx.Z = _tmp == 0;
                                    ctx.R0 = r0_4;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                keepReturnedValue = true;
                                break;
                            }

                        case 134311476u:
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134311481u;
                                // Unlike the other call cases, no cycles are charged after this
                                // call returns, but R0 is still zeroed after the switch.
                                Funcs.AdvanceToKangaskhanStorageFallbackState(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311480u))
                                {
                                    return;
                                }
                                break;
                            }

                        default:
                            {
                                // A table entry matching no known target cannot be dispatched, so
                                // it is reported with the method name, the dispatch address and
                                // the entry value.
                                throw Recomp.SwitchError("KangaskhanStorageCallback", 134311272u, r0_3);
                            }
                    }
                    // Every case that called a handler returns 0, with N cleared and Z set.
                    if (!keepReturnedValue)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        uint r0_5 = 0u;
                        {
                            uint _tmp = r0_5;
                            ctx.N = (int)(_tmp) < 0;
                            ctx.Z = _tmp == 0;
                            ctx.R0 = r0_5;
                        }
                    }
                }
                // Pops the saved link register into R1, so R0 keeps the result computed above.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint popStackPointer = ctx.R13;
                ctx.R1 = Memory.Read32(ctx.R13 + 0, 0u);
                ctx.R13 = popStackPointer + 4;
                uint returnAddress = ctx.R1;
                // Bit 0 of the popped address tells JumpCycles whether the target runs in Thumb
                // state.
                Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1) != 0);
                // When the popped address is the caller's own return point, falling out of this
                // method is the return; any other address needs an explicit transfer.
                if ((returnAddress & 4294967294U) != reentryA)
                {
                    // Unsigned subtraction checks the range [134311254, 134311486); an address
                    // below the start wraps to a huge value and fails the test, so only addresses
                    // inside this routine's own code throw.
                    if ((returnAddress & 4294967294U) - 134311254U < 232U)
                    {
                        throw Recomp.JumpError("KangaskhanStorageCallback", 134311484u, returnAddress);
                    }
                    else
                    {
                        // Addresses outside this routine are handed to the indirect-jump
                        // dispatcher with the current register state.
                        Recomp.IndirectJump(ctx, returnAddress);
                    }
                }
            }

            /// <summary>
            /// Releases the shared block when its pointer is nonzero: closes the handle at offset
            /// 216, frees the block, then stores 0 to the pointer slot.
            /// </summary>
            public static void DeleteKangaskhanStorage(RecompContext ctx)
            {
                // The caller's return point with the Thumb bit cleared, checked again in the
                // epilogue.
                uint reentryA = ctx.R14 & 4294967294U;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                uint stackPointer = ctx.R13;
                // Pushes R4 and the link register as an 8-byte block with R4 at the lower address,
                // then credits back the cycle saving for the second, sequential store.
                Memory.Write32(ctx.R13 - 8 + 0, ctx.R4);
                Memory.Write32(ctx.R13 - 8 + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 8, 2);
                ctx.R13 = stackPointer - 8;
                // R4 holds the address of the pointer slot for the whole body, so the slot can be
                // reread and cleared after the calls; its old value is restored in the epilogue.
                ctx.R4 = 33796616u;
                ctx.R0 = Loads.Word(ctx.R4, 3490238472u);
                uint r0_1 = ctx.R0;
                uint r1_1 = 0u;
                {
                    // Compare with zero: Z is set only when the pointer slot is empty.
                    uint _res = r0_1 - r1_1;
                    ctx.N = (int)(_res) < 0;
                    ctx.Z = _res == 0;
                    ctx.C = r0_1 >= r1_1;
                    ctx.V = (int)((r0_1 ^ r1_1) & (r0_1 ^ _res)) < 0;
                }
                // An empty slot skips both the close and the free, so calling this method twice in
                // a row is harmless.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                    uint r0_2 = ctx.R0;
                    uint r1_2 = 216u;
                    {
                        uint _res = r0_2 + r1_2;
                        ctx.N = (int)(_res) < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _res < r0_2;
                        ctx.V = (int)((r0_2 ^ _res) & (r1_2 ^ _res)) < 0;
                    }
                    // The handle is read from offset 216 of the block and passed in R0 to
                    // CloseFile; this must happen before MemoryFree because the handle lives
                    // inside the block being freed.
                    ctx.R0 = ctx.R0 + 216;
                    ctx.R0 = Loads.Word(ctx.R0, 4259446241u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134311507u;
                    Funcs.CloseFile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311506u))
                    {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    // The block pointer is reloaded from the slot because R0 may have been changed
                    // by CloseFile.
                    ctx.R0 = Loads.Word(ctx.R4, 4207606474u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134311513u;
                    Funcs.MemoryFree(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311512u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    uint r0_3 = 0u;
                    {
                        uint _tmp = r0_3;
                        ctx.N = (int)(_tmp) < 0;
                        ctx.Z = _tmp == 0;
                        ctx.R0 = r0_3;
                    }
                    // Clearing the slot after the free makes the next call take the empty-slot
                    // path instead of freeing the same block again.
                    Memory.Write32(ctx.R4, ctx.R0);
                }
                // The epilogue pops R4 first, then the return address, matching the push order.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint popR4StackPointer = ctx.R13;
                ctx.R4 = Memory.Read32(ctx.R13, 1191200512u);
                ctx.R13 = popR4StackPointer + 4;
                uint popReturnStackPointer = ctx.R13;
                // The popped return address lands in R0, so on exit R0 holds that address rather
                // than the 0 stored above.
                ctx.R0 = Memory.Read32(ctx.R13 + 0, 0u);
                ctx.R13 = popReturnStackPointer + 4;
                uint returnAddress = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1) != 0);
                if ((returnAddress & 4294967294U) != reentryA)
                {
                    // Unsigned range test for [134311490, 134311528), the span of this routine's
                    // code; addresses outside it go to the indirect-jump dispatcher.
                    if ((returnAddress & 4294967294U) - 134311490U < 38U)
                    {
                        throw Recomp.JumpError("DeleteKangaskhanStorage", 134311520u, returnAddress);
                    }
                    else
                    {
                        Recomp.IndirectJump(ctx, returnAddress);
                    }
                }
            }

            /// <summary>
            /// Stores the incoming R0 as the new state word, then runs two follow-up routines in a
            /// fixed order.
            /// </summary>
            public static void UpdateKangaskhanStorageState(RecompContext ctx)
            {
                uint reentryA = ctx.R14 & 4294967294U;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes only the link register; no other saved registers are used in the body.
                uint stackPointer = ctx.R13;
                Memory.Write32(ctx.R13 - 4 + 0, ctx.R14);
                ctx.R13 = stackPointer - 4;
                // The value written at offset 4 of the shared block is the state that
                // KangaskhanStorageCallback later reads to pick its handler; R0 is left unchanged,
                // so sub_8016E80 also receives the new state in R0.
                ctx.R1 = 33796616u;
                ctx.R1 = Loads.Word(ctx.R1, 4026593280u);
                Memory.Write32(ctx.R1 + 4, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return points are the addresses after each call with bit 0 set, and the
                // unwinding checks resume at the even form.
                ctx.R14 = 134311541u;
                Funcs.sub_8016E80(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311540u))
                {
                    return;
                }
                // sub_8016FF8 runs only after sub_8016E80 has returned and no unwind is pending;
                // it receives whatever registers the first call left.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134311545u;
                Funcs.sub_8016FF8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311544u))
                {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint popStackPointer = ctx.R13;
                // The popped return address goes into R0, so any result in R0 from the second call
                // is replaced on exit.
                ctx.R0 = Memory.Read32(ctx.R13 + 0, 2986914312u);
                ctx.R13 = popStackPointer + 4;
                uint returnAddress = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1) != 0);
                if ((returnAddress & 4294967294U) != reentryA)
                {
                    // Covers [134311530, 134311552), the span of this routine; a return address
                    // inside that span throws, and anything else outside it is dispatched
                    // indirectly.
                    if ((returnAddress & 4294967294U) - 134311530U < 22U)
                    {
                        throw Recomp.JumpError("UpdateKangaskhanStorageState", 134311546u, returnAddress);
                    }
                    else
                    {
                        Recomp.IndirectJump(ctx, returnAddress);
                    }
                }
            }
        }
    }
}
