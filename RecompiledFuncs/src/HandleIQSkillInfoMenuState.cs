/*
 * Runs a small menu whose state lives in a memory block reached through the pointer stored at
 * 0x0203B240. Each routine works as guest CPU code: values move through ctx registers, condition
 * flags and the emulated stack, and every step adds to Scheduler.Cycles. SetIQSkillInfoMenuState
 * writes a new state word at offset 0 of that block and calls sub_801C6E4, which redraws for state
 * 0 or 1 and does nothing for other values. HandleIQSkillInfoMenuState reads the same word, hands
 * states 0 and 1 to two helper routines and returns a code in R0, while CleanIQSkillInfoMenu frees
 * the block and zeroes the pointer. Every method pushes R14 on entry and jumps back through the
 * popped value, so callers must set R14 to a return address and R13 to valid stack.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Reads the state word and returns a code in R0. State 0 calls sub_801C7D4 and state 1
            /// calls sub_801C848, and both then return 0. State 3 returns 3. Every other value,
            /// including 2, negative values and values above 3, returns 2. The block must already
            /// be allocated, because the pointer is dereferenced without a check.
            /// </summary>
            public static void HandleIQSkillInfoMenuState(RecompContext ctx) {
                // Keeps the caller's return address with bit 0 cleared; the value popped at the
                // end is compared against it to choose between a plain return and an indirect
                // jump.
                uint sra = ctx.R14 & 0xFFFFFFFE;
                // Charges the entry cost first; pending events are serviced only here at entry,
                // not again inside the method.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                // Pushes R14 because the helper calls below overwrite it; the matching pop at L4
                // reads it back into R1.
                Memory.Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;
                ctx.R0 = 0x0203B240;
                // First load: the block pointer stored at 0x0203B240.
                ctx.R0 = Loads.Word(ctx.R0, (uint)0x28012801);
                // Second load: the state word at offset 0 of the block, the same word
                // SetIQSkillInfoMenuState writes.
                ctx.R0 = Loads.Word(ctx.R0, (uint)0xD00FD00F);
                {
                    // Compares the state with 1 as a CMP instruction would: C is set when no
                    // borrow occurs, V on signed overflow. For state 0, 0 - 1 = 0xFFFFFFFF, giving
                    // N=1, Z=0, C=0, V=0.
                    uint a = ctx.R0;
                    const uint b = 1;
                    uint result = a - b;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = a >= b;
                    ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                }
                // State 1 takes this branch, skips the whole else block and lands on the
                // sub_801C848 call after it.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // Repeats the compare with 1 so the signed greater-than test below has
                        // fresh N and V; C keeps the value the previous compare gave it.
                        uint a = ctx.R0;
                        const uint b = 1;
                        uint result = a - b;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                    }
                    // Signed greater than 1 (Z clear and N equal to V) continues after this
                    // if/else to the tests against 2 and 3. For state 5, 5 - 1 = 4 gives N=0 and
                    // V=0, so it goes there. For state -1 the result is -2 with N=1 and V=0, so it
                    // stays here.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            // Only values below 1 reach this compare with 0: zero goes to L0, and
                            // negative values go to L2 and return 2.
                            uint a = ctx.R0;
                            const uint b = 0;
                            uint result = a - b;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = a >= b;
                            ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L0;
                        } else {
                            // Charges the not-taken branch and then the unconditional branch, so
                            // the path to L2 pays for both.
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L2;
                        }
                    }
                    // Reached only by states greater than 1.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint a = ctx.R0;
                        const uint b = 2;
                        uint result = a - b;
                        ctx.Z = result == 0;
                        ctx.C = a >= b;
                        ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                    }
                    // State 2 and any state above 3 both end at L2 with result 2; only state 3
                    // goes to L1.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L2;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint a = ctx.R0;
                            const uint b = 3;
                            uint result = a - b;
                            ctx.Z = result == 0;
                            ctx.C = a >= b;
                            ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L1;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L2;
                        }
                    }
                // State 0 path: sets R14 to the return point with bit 0 set, calls sub_801C7D4,
                // then returns 0 through L3.
                L0:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)0x0801C69F;
                    Funcs.sub_801C7D4(ctx);
                    // If an unwind is in progress and TryResumeAt rejects this call's return point
                    // (R14 with bit 0 cleared), the method returns at once and skips its epilogue,
                    // so the word pushed on entry is not popped here.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x0801C69E)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                }
                // State 1 path: calls sub_801C848 with R0 still holding the state value 1, then
                // returns 0 through L3.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)0x0801C6A5;
                Funcs.sub_801C848(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x0801C6A4)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            // L1, L2 and L3 each put the result in R0 and set N and Z from it as a MOVS would,
            // leaving C and V from the last compare.
            L1:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint r5 = 3;
                ctx.N = (int)r5 < 0;
                ctx.Z = r5 == 0;
                ctx.R0 = r5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L4;
            L2:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint r4 = 2;
                ctx.N = (int)r4 < 0;
                ctx.Z = r4 == 0;
                ctx.R0 = r4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L4;
            L3:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // L3 is shared by both helper-call paths, so states 0 and 1 return 0 whatever the
                // helper left in R0.
                uint r4_0 = 0;
                ctx.N = (int)r4_0 < 0;
                ctx.Z = r4_0 == 0;
                ctx.R0 = r4_0;
            // Epilogue: pops the saved return address into R1, leaving the result in R0 untouched.
            L4:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint sp_2 = ctx.R13;
                uint r1 = Memory.Read32(sp_2, (uint)0xB510B510);
                ctx.R1 = r1;
                ctx.R13 = sp_2 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(r1, (r1 & 1) != 0);
                // A popped address equal to the entry R14 is a normal return; any other target is
                // an indirect jump. The exception is a target inside the 62-byte span starting at
                // 0x0801C676, which holds this method's own return points (for example 0x0801C69E
                // - 0x0801C676 = 40). Such a target throws the error built by Recomp.JumpError
                // instead.
                if (((r1 & 0xFFFFFFFE)) != sra) {
                    if ((((r1 & 0xFFFFFFFE) - (uint)0x0801C676)) < 62) {
                        throw Recomp.JumpError("HandleIQSkillInfoMenuState", (uint)0x0801C6B2, r1);
                    }
                    Recomp.IndirectJump(ctx, r1);
                    return;
                }
                return;
            }
            /// <summary>
            /// Frees the block whose pointer is stored at 0x0203B240 and writes 0 back to that
            /// pointer. When the pointer is already 0, MemoryFree is skipped, so calling this twice
            /// frees the block only once.
            /// </summary>
            public static void CleanIQSkillInfoMenu(RecompContext ctx) {
                uint sra = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                // Pushes R4 and R14 as one 8-byte frame with R4 at the lower address. R4 is saved
                // because it holds the pointer variable's address across the MemoryFree call.
                uint sp_2 = sp - 8;
                Memory.Write32(sp_2, ctx.R4);
                Memory.Write32(sp_2 + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_2, 2);
                ctx.R13 = sp - 8;
                // R4 is the address of the pointer variable itself, not the block, so the store
                // after MemoryFree clears the variable.
                ctx.R4 = 0x0203B240;
                ctx.R0 = Loads.Word(ctx.R4, (uint)0xD003D003);
                uint r0 = ctx.R0;
                const uint r1 = 0;
                uint r3 = r0 - r1;
                ctx.N = (int)r3 < 0;
                ctx.Z = r3 == 0;
                ctx.C = r0 >= r1;
                ctx.V = (int)((r0 ^ r1) & (r0 ^ r3)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R0 still holds the block pointer loaded above, which is what MemoryFree
                    // receives.
                    ctx.R14 = (uint)0x0801C6C3;
                    Funcs.MemoryFree(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x0801C6C2)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    uint r2 = 0;
                    ctx.N = (int)r2 < 0;
                    ctx.Z = r2 == 0;
                    ctx.R0 = r2;
                    // Zeroing the variable after the free is what sends a later call down the zero
                    // branch.
                    Memory.Write32(ctx.R4, ctx.R0);
                }
                // Pops R4, then pops the return address into R0, so R0 holds no result after this
                // method.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint sp_3 = ctx.R13;
                uint r4 = Memory.Read32(sp_3, (uint)0x47004700);
                ctx.R4 = r4;
                ctx.R13 = sp_3 + 4;
                uint sp_4 = ctx.R13;
                uint r0_3 = Memory.Read32(sp_4, (uint)0xB240B240);
                ctx.R0 = r0_3;
                ctx.R13 = sp_4 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(r0_3, (r0_3 & 1) != 0);
                if (((r0_3 & 0xFFFFFFFE)) != sra) {
                    // Same return check as above, over the 26 bytes from 0x0801C6B6, a span that
                    // contains this method's return point 0x0801C6C2.
                    if ((((r0_3 & 0xFFFFFFFE) - (uint)0x0801C6B6)) < 26) {
                        throw Recomp.JumpError("CleanIQSkillInfoMenu", (uint)0x0801C6CA, r0_3);
                    }
                    Recomp.IndirectJump(ctx, r0_3);
                    return;
                }
                return;
            }
            /// <summary>
            /// Takes the new state in R0, stores it at offset 0 of the block, then calls
            /// sub_801C6E4 to redraw for that state. The block must already be allocated, because
            /// the pointer is used without a check.
            /// </summary>
            public static void SetIQSkillInfoMenuState(RecompContext ctx) {
                uint sra = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                Memory.Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;
                ctx.R1 = 0x0203B240;
                ctx.R1 = Loads.Word(ctx.R1, (uint)0xF000F000);
                uint r1 = ctx.R1;
                // The store has to come before the call, because sub_801C6E4 reads the state back
                // from this same word to decide what to draw.
                Memory.Write32(r1, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)0x0801C6DD;
                Funcs.sub_801C6E4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x0801C6DC)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint sp_2 = ctx.R13;
                // The return address is popped into R0, overwriting the argument, so nothing is
                // returned.
                uint r0 = Memory.Read32(sp_2, (uint)0xB240B240);
                ctx.R0 = r0;
                ctx.R13 = sp_2 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(r0, (r0 & 1) != 0);
                if (((r0 & 0xFFFFFFFE)) != sra) {
                    // Same return check, over the 18 bytes from 0x0801C6D2, a span that contains
                    // the return point 0x0801C6DC.
                    if ((((r0 & 0xFFFFFFFE) - (uint)0x0801C6D2)) < 18) {
                        throw Recomp.JumpError("SetIQSkillInfoMenuState", (uint)0x0801C6DE, r0);
                    }
                    Recomp.IndirectJump(ctx, r0);
                    return;
                }
                return;
            }
            /// <summary>
            /// Redraws for the current state. State 0 prints a skill name and description, then
            /// refills the word array at offset 16 of the block. State 1 prints text from the array
            /// entry selected by the index at offset 8. Any other state only restores registers and
            /// returns. Both drawing paths begin with CallPrepareTextbox_8008C54 and sub_80073B8
            /// and later call sub_80073E0, each receiving the word at offset 36 of the block.
            /// </summary>
            public static void sub_801C6E4(RecompContext ctx) {
                uint sra = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                // Saves R4 and R5, which carry the state and the pointer variable's address
                // through the method, together with R14.
                uint sp_2 = sp - 12;
                Memory.Write32(sp_2, ctx.R4);
                Memory.Write32(sp_2 + 4, ctx.R5);
                Memory.Write32(sp_2 + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_2, 3);
                ctx.R13 = sp - 12;
                // Reserves a 4-byte slot at the stack top; each print call below takes its fifth
                // argument from this slot.
                ctx.R13 = ctx.R13 - 4;
                // R5 keeps the pointer variable's address. R0-R3 are not preserved across calls
                // under the ARM calling convention, so the block pointer is re-read through R5
                // after every call.
                ctx.R5 = 0x0203B240;
                ctx.R0 = Loads.Word(ctx.R5, (uint)0x2C012C01);
                // R4 holds the state from here on. R0 still holds the block pointer, which the
                // state 1 path uses directly because no call comes before it.
                ctx.R4 = Loads.Word(ctx.R0, (uint)0xD03CD03C);
                uint r4 = ctx.R4;
                const uint r1 = 1;
                uint r2 = r4 - r1;
                ctx.N = (int)r2 < 0;
                ctx.Z = r2 == 0;
                ctx.C = r4 >= r1;
                ctx.V = (int)((r4 ^ r1) & (r4 ^ r2)) < 0;
                // State 1 skips this block and continues at the state 1 drawing code that follows
                // it.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint r4_2 = ctx.R4;
                    const uint r1_2 = 1;
                    uint r2_2 = r4_2 - r1_2;
                    ctx.N = (int)r2_2 < 0;
                    ctx.Z = r2_2 == 0;
                    ctx.C = r4_2 >= r1_2;
                    ctx.V = (int)((r4_2 ^ r1_2) & (r4_2 ^ r2_2)) < 0;
                    // Signed greater than 1 goes straight to L0 and draws nothing. The next
                    // compare sends negative states there too, so only state 0 reaches the drawing
                    // block below.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L0;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint r4_3 = ctx.R4;
                        const uint r1_3 = 0;
                        uint r2_3 = r4_3 - r1_3;
                        ctx.N = (int)r2_3 < 0;
                        ctx.Z = r2_3 == 0;
                        ctx.C = r4_3 >= r1_3;
                        ctx.V = (int)((r4_3 ^ r1_3) & (r4_3 ^ r2_3)) < 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L0;
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                            // State 0: passes the word at offset 36 of the block to
                            // CallPrepareTextbox_8008C54.
                            uint r0_4 = Loads.Word(ctx.R0 + 36, (uint)0xFAAAFAAA);
                            ctx.R0 = r0_4;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = (uint)0x0801C701;
                            Funcs.CallPrepareTextbox_8008C54(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x0801C700)) {
                                return;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                            // Reloads the block pointer through R5 because the call may have
                            // changed R0.
                            uint r0_5 = Loads.Word(ctx.R5, (uint)0xF7EAF7EA);
                            ctx.R0 = Loads.Word(r0_5 + 36, (uint)0xFE58FE58);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = (uint)0x0801C709;
                            Funcs.sub_80073B8(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x0801C708)) {
                                return;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                            uint r0_8 = Loads.Word(ctx.R5, (uint)0xF072F072);
                            // Passes the byte at offset 4 of the block to GetIQSkillName.
                            uint r0_9 = Memory.Read8(r0_8 + 4, (uint)0xF9D0F9D0);
                            ctx.R0 = r0_9;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = (uint)0x0801C711;
                            Funcs.GetIQSkillName(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x0801C710)) {
                                return;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                            // Adding 0 moves the returned string address into R1 as the source; R0
                            // becomes the buffer at 0x0202DE58, which strcpy writes into.
                            uint r6 = ctx.R0;
                            const uint r5_10 = 0;
                            uint sum = r6 + r5_10;
                            ctx.N = (int)sum < 0;
                            ctx.Z = sum == 0;
                            ctx.C = sum < r6;
                            ctx.V = (int)((r6 ^ sum) & (r5_10 ^ sum)) < 0;
                            ctx.R1 = sum;
                            ctx.R0 = 0x0202DE58;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = (uint)0x0801C719;
                            Funcs.strcpy(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x0801C718)) {
                                return;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                            // Sets up PrintFormattedStringOnWindow with R0=16, R1=0,
                            // R2=0x080DBE2C, R3=0 and R4 in the stack slot. R4 is the state, so on
                            // this path the slot gets 0.
                            ctx.R2 = 0x080DBE2C;
                            Memory.Write32(ctx.R13, ctx.R4);
                            ctx.R0 = 16;
                            ctx.R1 = 0;
                            const uint r3_13 = 0;
                            ctx.N = (int)r3_13 < 0;
                            ctx.Z = r3_13 == 0;
                            ctx.R3 = r3_13;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = (uint)0x0801C727;
                            Funcs.PrintFormattedStringOnWindow(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x0801C726)) {
                                return;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                            uint r0_14 = Loads.Word(ctx.R5, (uint)0xF072F072);
                            // Reads the same byte at offset 4 again, this time for
                            // GetIQSkillDescription.
                            uint r0_15 = Memory.Read8(r0_14 + 4, (uint)0xF9D7F9D7);
                            ctx.R0 = r0_15;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = (uint)0x0801C72F;
                            Funcs.GetIQSkillDescription(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x0801C72E)) {
                                return;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 2, 1);
                            // The description becomes R2 and the word at offset 36 becomes R3 for
                            // PrintStringOnWindow, with R0=8, R1=16 and the 0 from R4 again in the
                            // stack slot.
                            uint r6_18 = ctx.R0;
                            const uint r5_19 = 0;
                            uint sum_2 = r6_18 + r5_19;
                            ctx.C = sum_2 < r6_18;
                            ctx.V = (int)((r6_18 ^ sum_2) & (r5_19 ^ sum_2)) < 0;
                            ctx.R2 = sum_2;
                            uint r0_21 = Loads.Word(ctx.R5, (uint)0x94009400);
                            uint r3_23 = Loads.Word(r0_21 + 36, (uint)0x20082008);
                            ctx.R3 = r3_23;
                            Memory.Write32(ctx.R13, ctx.R4);
                            ctx.R0 = 8;
                            uint r1_24 = 16;
                            ctx.N = (int)r1_24 < 0;
                            ctx.Z = r1_24 == 0;
                            ctx.R1 = r1_24;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = (uint)0x0801C73F;
                            Funcs.PrintStringOnWindow(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x0801C73E)) {
                                return;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                            uint r0_26 = Loads.Word(ctx.R5, (uint)0xF7EAF7EA);
                            uint r0_27 = Loads.Word(r0_26 + 36, (uint)0xFE4DFE4D);
                            ctx.R0 = r0_27;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = (uint)0x0801C747;
                            Funcs.sub_80073E0(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x0801C746)) {
                                return;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                            uint r0_30 = Loads.Word(ctx.R5, (uint)0xF072F072);
                            // GetIQSkillDescription is called a second time with the same byte,
                            // because R2 is not preserved across the calls in between.
                            uint r0_31 = Memory.Read8(r0_30 + 4, (uint)0xF9C7F9C7);
                            ctx.R0 = r0_31;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = (uint)0x0801C74F;
                            Funcs.GetIQSkillDescription(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x0801C74E)) {
                                return;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            // Passes the block pointer plus 16 in R1, with the description in R0.
                            // The state 1 path later reads this same word array at offset 16.
                            uint r1_34 = Loads.Word(ctx.R5, (uint)0xF07BF07B);
                            uint r6_35 = r1_34;
                            const uint r5_36 = 16;
                            uint sum_3 = r6_35 + r5_36;
                            ctx.N = (int)sum_3 < 0;
                            ctx.Z = sum_3 == 0;
                            ctx.C = sum_3 < r6_35;
                            ctx.V = (int)((r6_35 ^ sum_3) & (r5_36 ^ sum_3)) < 0;
                            ctx.R1 = sum_3;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = (uint)0x0801C757;
                            Funcs.PrepareStatusStringArrays(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x0801C756)) {
                                return;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 2, 1);
                            // Through a freshly reloaded pointer, stores the value
                            // PrepareStatusStringArrays returned at offset 12, and R4, which is 0
                            // on this path, at offset 32.
                            uint r1_38 = Loads.Word(ctx.R5, (uint)0x620C620C);
                            ctx.R1 = r1_38;
                            Memory.Write32(r1_38 + 12, ctx.R0);
                            Memory.Write32(r1_38 + 32, ctx.R4);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L0;
                        }
                    }
                }
                // State 1: R0 is still the block pointer from the first load, so offset 36 is read
                // without reloading it.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                uint r0_40 = Loads.Word(ctx.R0 + 36, (uint)0xFA71FA71);
                ctx.R0 = r0_40;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)0x0801C773;
                Funcs.CallPrepareTextbox_8008C54(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x0801C772)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                uint r0_41 = Loads.Word(ctx.R5, (uint)0xF7EAF7EA);
                ctx.R0 = Loads.Word(r0_41 + 36, (uint)0xFE1FFE1F);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)0x0801C77B;
                Funcs.sub_80073B8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x0801C77A)) {
                    return;
                }
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 1, 3, 3, 2);
                // Selects an entry from the word array at offset 16 using the word at offset 8 as
                // index. The address is pointer + 16 + index * 4, so index 2 reads pointer + 24.
                // The first word of that entry is copied by strcpy into the buffer at 0x0202DF98.
                uint r0_44 = Loads.Word(ctx.R5, (uint)0x00890089);
                uint r1_47 = Loads.Word(r0_44 + 8, (uint)0x30103010) << 2;
                uint r0_49 = r0_44 + 16;
                uint result_40 = r0_49 + r1_47;
                ctx.N = (int)result_40 < 0;
                ctx.Z = result_40 == 0;
                ctx.C = result_40 < r0_49;
                ctx.V = (int)((r0_49 ^ result_40) & (r1_47 ^ result_40)) < 0;
                uint r1_50 = Loads.Word(result_40, (uint)0x68096809);
                ctx.R0 = 0x0202DF98;
                ctx.R1 = Loads.Word(r1_50, (uint)0xF883F883);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)0x0801C78F;
                Funcs.strcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x0801C78E)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
                // Arguments: R0=16, R1=0, R2=0x080DBE30, and R3 is the word at offset 36.
                ctx.R2 = 0x080DBE30;
                uint r0_53 = Loads.Word(ctx.R5, (uint)0x24002400);
                uint r3_53 = Loads.Word(r0_53 + 36, (uint)0x94009400);
                ctx.R3 = r3_53;
                // R4 held the state 1 on this path, so it is cleared here. The 0 fills the stack
                // slot for this print and, still in R4, for the next one.
                uint r4_54 = 0;
                ctx.R4 = r4_54;
                Memory.Write32(ctx.R13, r4_54);
                ctx.R0 = 16;
                uint r1_54 = 0;
                ctx.N = (int)r1_54 < 0;
                ctx.Z = r1_54 == 0;
                ctx.R1 = r1_54;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)0x0801C7A1;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x0801C7A0)) {
                    return;
                }
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 0, 2, 4, 2);
                // Recomputes the same entry address and passes the entry's second word (offset 4)
                // as R2, with R0=4, R1=16 and R3 the word at offset 36 of the block.
                uint r0_57 = Loads.Word(ctx.R5, (uint)0x00890089);
                ctx.R3 = r0_57;
                uint r1_60 = Loads.Word(r0_57 + 8, (uint)0x1C181C18) << 2;
                ctx.R1 = r1_60;
                uint r0_62 = r0_57 + 16;
                uint result_53 = r0_62 + r1_60;
                ctx.C = result_53 < r0_62;
                ctx.V = (int)((r0_62 ^ result_53) & (r1_60 ^ result_53)) < 0;
                uint r0_65 = Loads.Word(result_53, (uint)0x6A5B6A5B);
                ctx.R0 = r0_65;
                ctx.R2 = Loads.Word(r0_65 + 4, (uint)0x94009400);
                ctx.R3 = Loads.Word(ctx.R3 + 36, (uint)0x20042004);
                Memory.Write32(ctx.R13, ctx.R4);
                ctx.R0 = 4;
                uint r1_69 = 16;
                ctx.N = (int)r1_69 < 0;
                ctx.Z = r1_69 == 0;
                ctx.R1 = r1_69;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)0x0801C7BD;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x0801C7BC)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                // Finishes the state 1 drawing with sub_80073E0 on the word at offset 36, then
                // falls into L0.
                uint r0_71 = Loads.Word(ctx.R5, (uint)0xF7EAF7EA);
                uint r0_72 = Loads.Word(r0_71 + 36, (uint)0xFE0EFE0E);
                ctx.R0 = r0_72;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)0x0801C7C5;
                Funcs.sub_80073E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x0801C7C4)) {
                    return;
                }
// Releases the 4-byte argument slot before popping R4 and R5, so the pops read the words saved at
// entry.
L0:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R13 = ctx.R13 + 4;
                uint sp_3 = ctx.R13;
                uint r4_75 = Memory.Read32(sp_3, (uint)0x47004700);
                ctx.R4 = r4_75;
                uint r5_75 = Memory.Read32(sp_3 + 4, (uint)0x47004700);
                ctx.R5 = r5_75;
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_3, 2);
                ctx.R13 = sp_3 + 8;
                uint sp_4 = ctx.R13;
                // Pops the return address into R0, so nothing is returned in R0.
                uint r0_76 = Memory.Read32(sp_4, (uint)0xDF98DF98);
                ctx.R0 = r0_76;
                ctx.R13 = sp_4 + 4;
                uint r0_77 = r0_76;
                Scheduler.Cycles += CPUTiming.JumpCycles(r0_77, (r0_77 & 1) != 0);
                if (((r0_77 & 0xFFFFFFFE)) != sra) {
                    // Same return check, over the 238 bytes from 0x0801C6E6, a span covering this
                    // method's return points up to 0x0801C7C4.
                    if ((((r0_77 & 0xFFFFFFFE) - (uint)0x0801C6E6)) < 238) {
                        throw Recomp.JumpError("sub_801C6E4", (uint)0x0801C7CA, r0_77);
                    }
                    Recomp.IndirectJump(ctx, r0_77);
                    return;
                }
                return;
            }
        }
    }
}
