/*
 * Six routines run Thumb code against a shared RecompContext, and each follows one pattern. It
 * saves LR on the emulated stack, reserves a 4-byte local slot, passes the slot's address in R0 to
 * sub_80144A4, and does more work only when that call returns zero. The three selection handlers
 * then read the slot back and choose a state number for UpdateHelperPelipperState, sometimes first
 * storing the slot value at offset 4 of a structure whose address is the word at 0x0203B32C; the
 * three Return routines pass a fixed state (2, 4 or 6) instead. Every routine charges cycles to
 * Scheduler.Cycles and returns at once after any nested call if unwinding is active and resuming
 * fails. Each ends by popping the saved LR: a match with the entry LR is a plain C# return, an
 * address inside the routine throws, and any other address leads to an indirect jump.
 */
namespace RecompiledFuncs;

using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Memory;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// On a zero result from sub_80144A4, reads the slot; values 0..5 index a 6-entry word
        /// table. The three recognized targets pass state 0, 4 or 3 to UpdateHelperPelipperState,
        /// and two of them first store the value.
        /// </summary>
        public static void HandlePostOfficeHelpStartMenuSelection(RecompContext ctx)
        {
            // The entry LR with the Thumb bit cleared. The epilogue compares the popped address
            // with it to choose between a plain return and an indirect jump.
            uint a997a0 = ctx.R14 & 0xFFFFFFFE; // Truncate captured return address
            // Entry cost is charged before the event check, so an event that has just become due
            // runs before any of the routine's own work.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); // 3N+1S+1I
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // After these steps the entry LR sits at entry SP-4 and a 4-byte local slot at entry
            // SP-8. R0 then points at that slot, and the epilogue undoes both adjustments in
            // reverse order.
            uint a997da = ctx.R13; // push {...,lr}
            Write32(((uint)(a997da - 4)), ctx.R14);
            ctx.R13 = (uint)(a997da - 4);
            // This second decrement reserves the local slot; it is not part of the push.
            ctx.R13 -= 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
            // LR carries the return address with bit 0 set for Thumb, and TryResumeAt below gets
            // the same address with bit 0 clear (0x080317E3 becomes 0x080317E2).
            ctx.R14 = 0x080317E3; // BL target, capture return address
            // Receives the slot address in R0; its R0 result decides whether any selection work
            // happens.
            Funcs.sub_80144A4(ctx);
            // If a nested call is unwinding and resuming here fails, the routine returns
            // immediately and skips its epilogue, so the stack is left with the pushed LR and the
            // slot.
            if (IsUnwinding && !TryResumeAt(0x080317E2))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 2N
            // Comparing with 0 sets Z only for a zero result, always sets C (every unsigned value
            // is >= 0) and always clears V.
            uint a997e6 = ctx.R0; // cmp r0, #0x0
            uint a997e7 = 0x00000000;
            uint a997e8 = (uint)(a997e6 - a997e7);
            ctx.N = (int)a997e8 < 0;
            ctx.Z = a997e8 == 0;   // Z = 1 when equal  
            ctx.C = a997e6 >= a997e7;  // C = 1 when no borrow needed  
            ctx.V = (int)((a997e6 ^ a997e7) & (a997e6 ^ a997e8)) < 0;
            // A nonzero result skips all selection work and goes straight to the epilogue.
            if (!ctx.Z) // bne, forward
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
            }
            else
            {
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1)); // 1N+1S+1de; Stall(1 for LDR thru pop {pc})
                // Reads back the slot whose address was passed to sub_80144A4; the value is the
                // table index tested below.
                ctx.R2 = Loads.Word(ctx.R13, 0xD827D827);
                uint a997f8 = ctx.R2;
                uint a997fa = 0x00000005;
                uint a997fc = (uint)(a997f8 - a997fa);
                ctx.N = (int)a997fc < 0;
                ctx.Z = a997fc == 0;   // Z = 1 when equal  
                ctx.C = a997f8 >= a997fa;  // C = 1 when no borrow needed  
                ctx.V = (int)((a997f8 ^ a997fa) & (a997f8 ^ a997fc)) < 0;
                // bhi is taken when R2 > 5 unsigned, so only 0..5 index the table. A value such as
                // 0xFFFFFFFF counts as large and is skipped.
                if (ctx.C && !ctx.Z) // bhi, forward
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
                }
                else
                {
                    Scheduler.Cycles += (2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2)); // 2N+2S+2de; Stall(1 for LSL)
                    // Table entries are 4 bytes wide. For example, R2 = 3 gives R0 = 12 and entry
                    // address 0x080317FC + 12 = 0x08031808.
                    ctx.R0 = ctx.R2 << 2; // lsl r0, r2, #0x2
                    ctx.R1 = 0x080317FC;
                    uint a99804 = ctx.R0;
                    uint a99806 = ctx.R1;
                    uint a99808 = ((uint)(a99804 + a99806));
                    // Carry is set only when the add wraps past 0xFFFFFFFF; V uses the usual
                    // sign-overflow test on both operands.
                    ctx.C = a99808 < a99804;
                    ctx.V = (int)((a99804 ^ a99808) & (a99806 ^ a99808)) < 0;
                    ctx.R0 = a99808;
                    ctx.R0 = Loads.Word(ctx.R0, 0x00000000);
                    uint a9980c = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
                    // The loaded word is a code address, and bit 0 is masked off so Thumb entries
                    // match the cases. Any entry other than the three listed throws SwitchError
                    // carrying the table-jump location and the raw word.
                    switch (a9980c & 0xFFFFFFFE)
                    {
                        // This target passes state 0 and does not touch the structure.
                        case 0x08031814:
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 3N, fetch instruction thumb
                            uint b99810 = 0x00000000; // mov r0, #0x0
                            ctx.N = (int)b99810 < 0;
                            ctx.Z = b99810 == 0;   // Z = 1 when equal  
                            ctx.R0 = b99810;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
                            ctx.R14 = 0x0803181B; // BL target, capture return address
                            // The return address set just above lets TryResumeAt pick up at the
                            // instruction after this call.
                            Funcs.UpdateHelperPelipperState(ctx);
                            if (IsUnwinding && !TryResumeAt(0x0803181A))
                            {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // 1N
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
                            break;
                        // Stores the index R2 into the word at offset 4 of the structure whose
                        // address is read from 0x0203B32C, then passes state 4.
                        case 0x0803181C:
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 2, 1); // 3N+1S+1I+2de; Stall(1 for LDR)
                            ctx.R0 = 0x0203B32C;
                            ctx.R0 = Loads.Word(ctx.R0, 0x20042004);
                            Write32(((uint)(ctx.R0 + 0x00000004)), ctx.R2);
                            uint b9980e = 0x00000004; // mov r0, #0x4
                            ctx.N = (int)b9980e < 0;
                            ctx.Z = b9980e == 0;   // Z = 1 when equal  
                            ctx.R0 = b9980e;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
                            ctx.R14 = 0x08031829; // BL target, capture return address
                            Funcs.UpdateHelperPelipperState(ctx);
                            if (IsUnwinding && !TryResumeAt(0x08031828))
                            {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // 1N
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
                            break;
                        // Performs the same store of R2 as the previous case but passes state 3.
                        // Unlike the other two cases, no further cycles are charged after the
                        // call.
                        case 0x08031830:
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 2, 1); // 3N+1S+1I+2de; Stall(1 for LDR)
                            ctx.R0 = 0x0203B32C;
                            ctx.R0 = Loads.Word(ctx.R0, 0x20032003);
                            Write32(((uint)(ctx.R0 + 0x00000004)), ctx.R2);
                            uint b99818 = 0x00000003; // mov r0, #0x3
                            ctx.N = (int)b99818 < 0;
                            ctx.Z = b99818 == 0;   // Z = 1 when equal  
                            ctx.R0 = b99818;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
                            ctx.R14 = 0x0803183D; // BL target, capture return address
                            Funcs.UpdateHelperPelipperState(ctx);
                            if (IsUnwinding && !TryResumeAt(0x0803183C))
                            {
                                return;
                            }
                            break;
                        default:
                            // Reached only for table entries outside the three cases, which also
                            // stops the routine before its epilogue.
                            throw Recomp.SwitchError("HandlePostOfficeHelpStartMenuSelection", 0x080317F4, a9980c);
                    }
                }
            }

            // Epilogue shared by every path that did not return early.
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1)); // 1N+1S+1de; Stall(1 for LDR thru pop {pc})
            // Discards the local slot, so the next read takes the LR that the prologue saved and
            // places it in R0.
            ctx.R13 += 4; // pop {r0}
            uint a997f0_mem1 = ctx.R13;
            uint a997f0_addr1 = a997f0_mem1;
            ctx.R0 = Read32(a997f0_addr1, 0x00000000);
            // SP is now back at its entry value, eight bytes above where the prologue left it.
            ctx.R13 = a997f0_mem1 + 4;
            uint a997f0_pop_target = ctx.R0;
            // Bit 0 of the popped value selects Thumb or ARM jump timing.
            Scheduler.Cycles += CPUTiming.JumpCycles(a997f0_pop_target, (a997f0_pop_target & 0x1) != 0);
            uint a997f0_return_addr = a997f0_pop_target;
            // When the popped address matches the entry LR, falling out of the method returns to
            // the C# caller directly.
            if ((a997f0_return_addr & 0xFFFFFFFE) != a997a0)
            {
                // Unsigned range test: addresses from 0x080317DA through 0x08031847 (start + 0x6E
                // - 1) lie inside this routine and throw JumpError. Addresses below the start wrap
                // to large values and fall through to IndirectJump.
                if ((a997f0_return_addr & 0xFFFFFFFE) - 0x080317DA < 0x6E)
                {
                    throw Recomp.JumpError("HandlePostOfficeHelpStartMenuSelection", 0x08031840, a997f0_return_addr);
                }
                Recomp.IndirectJump(ctx, a997f0_return_addr);
            }
        }

        /// <summary>
        /// On a zero result from sub_80144A4, passes state 2 to UpdateHelperPelipperState.
        /// Otherwise only the prologue and epilogue run, and the slot is never read.
        /// </summary>
        public static void ReturnToPostOfficeStartMenu(RecompContext ctx)
        {
            uint a997f8_3 = ctx.R14 & 0xFFFFFFFE; // Truncate captured return address
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); // 3N+1S+1I
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // Same layout as the other routines: LR at entry SP-4, a local slot at entry SP-8, and
            // the slot address in R0 for the call.
            uint a997f8_3_push = ctx.R13; // push {...,lr}
            Write32(((uint)(a997f8_3_push - 4)), ctx.R14);
            ctx.R13 = (uint)(a997f8_3_push - 4);
            ctx.R13 -= 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
            ctx.R14 = 0x08031853; // BL target, capture return address
            Funcs.sub_80144A4(ctx);
            // If resuming fails here, the routine returns with the pushed LR and the slot still on
            // the stack.
            if (IsUnwinding && !TryResumeAt(0x08031852))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 2N
            uint a99854 = ctx.R0; // cmp r0, #0x0
            uint a99855 = 0x00000000;
            uint a99856 = (uint)(a99854 - a99855);
            ctx.N = (int)a99856 < 0;
            ctx.Z = a99856 == 0;   // Z = 1 when equal  
            ctx.C = a99854 >= a99855;  // C = 1 when no borrow needed  
            ctx.V = (int)((a99854 ^ a99855) & (a99854 ^ a99856)) < 0;
            // A nonzero result skips the state update.
            if (!ctx.Z) // bne, forward
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
            }
            else
            {
                Scheduler.Cycles += (CPUTiming.ROMFetch(3, 0, 0, 0, 0)); // 3N, fetch instruction thumb
                uint b9985e = 0x00000002; // mov r0, #0x2
                ctx.N = (int)b9985e < 0;
                ctx.Z = b9985e == 0;   // Z = 1 when equal  
                ctx.R0 = b9985e;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
                ctx.R14 = 0x0803185D; // BL target, capture return address
                // R0 is 2 at this call; no slot value is passed.
                Funcs.UpdateHelperPelipperState(ctx);
                if (IsUnwinding && !TryResumeAt(0x0803185C))
                {
                    return;
                }
            }

            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1)); // 1N+1S+1de; Stall(1 for LDR thru pop {pc})
            // Drops the slot before popping the saved LR into R0.
            ctx.R13 += 4; // pop {r0}
            uint a99860_mem1 = ctx.R13;
            uint a99860_addr1 = a99860_mem1;
            ctx.R0 = Read32(a99860_addr1, 0x00000000);
            ctx.R13 = a99860_mem1 + 4;
            uint a99860_pop_target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(a99860_pop_target, (a99860_pop_target & 0x1) != 0);
            uint a99860_return_addr = a99860_pop_target;
            if ((a99860_return_addr & 0xFFFFFFFE) != a997f8_3)
            {
                // The inside-routine range here is 0x0803184A through 0x08031861, 0x18 bytes; a
                // matching address there throws instead of jumping.
                if ((a99860_return_addr & 0xFFFFFFFE) - 0x0803184A < 0x18)
                {
                    throw Recomp.JumpError("ReturnToPostOfficeStartMenu", 0x08031860, a99860_return_addr);
                }
                Recomp.IndirectJump(ctx, a99860_return_addr);
            }
        }

        /// <summary>
        /// On a zero result, reads the slot into R0 and keeps a copy in R2. Values 5..9 are rebased
        /// to 0..4 to index a 5-entry table whose four recognized targets pass state 2, 6, 8 or 5.
        /// </summary>
        public static void HandlePostOfficeHelpFriendRescueMenuSelection(RecompContext ctx)
        {
            uint a99868 = ctx.R14 & 0xFFFFFFFE; // Truncate captured return address
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); // 3N+1S+1I
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            uint a99894 = ctx.R13; // push {...,lr}
            Write32(((uint)(a99894 - 4)), ctx.R14);
            ctx.R13 = (uint)(a99894 - 4);
            ctx.R13 -= 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
            ctx.R14 = 0x0803186F; // BL target, capture return address
            // Called with R0 pointing at the slot reserved two steps earlier.
            Funcs.sub_80144A4(ctx);
            if (IsUnwinding && !TryResumeAt(0x0803186E))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 2N
            uint a998b4 = ctx.R0; // cmp r0, #0x0
            uint a998b5 = 0x00000000;
            uint a998b6 = (uint)(a998b4 - a998b5);
            ctx.N = (int)a998b6 < 0;
            ctx.Z = a998b6 == 0;   // Z = 1 when equal  
            ctx.C = a998b4 >= a998b5;  // C = 1 when no borrow needed  
            ctx.V = (int)((a998b4 ^ a998b5) & (a998b4 ^ a998b6)) < 0;
            if (!ctx.Z) // bne, forward
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
            }
            else
            {
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1));
                // The slot value is read back, and R2 keeps it unadjusted for the store in the
                // 0x080318B8 case.
                ctx.R0 = Loads.Word(ctx.R13, 0x1C021C02);
                // Rebases the value to a zero-based index: 5 becomes 0 and 9 becomes 4.
                ctx.R1 = ctx.R0 - 0x00000005; // sub r1, r0, #0x5
                ctx.R2 = ctx.R0;
                uint a998c8 = ctx.R1;
                uint a998ca = 0x00000004;
                uint a998cc = (uint)(a998c8 - a998ca);
                ctx.N = (int)a998cc < 0;
                ctx.Z = a998cc == 0;   // Z = 1 when equal  
                ctx.C = a998c8 >= a998ca;  // C = 1 when no borrow needed  
                ctx.V = (int)((a998c8 ^ a998ca) & (a998c8 ^ a998cc)) < 0;
                // bhi is taken when R1 > 4 unsigned. Values below 5 wrap (3 - 5 = 0xFFFFFFFE) and
                // are skipped along with values above 9.
                if (ctx.C && !ctx.Z) // bhi, forward
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
                }
                else
                {
                    Scheduler.Cycles += (2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2)); // 2N+2S+2de; Stall(1 for LSL)
                    // For example, slot value 7 gives R1 = 2, R0 = 8, and entry address 0x0803188C
                    // + 8 = 0x08031894.
                    ctx.R0 = ctx.R1 << 2; // lsl r0, r1, #0x2
                    ctx.R1 = 0x0803188C;
                    uint a998dc = ctx.R0;
                    uint a998de = ctx.R1;
                    uint a998e0 = ((uint)(a998dc + a998de));
                    ctx.C = a998e0 < a998dc;
                    ctx.V = (int)((a998dc ^ a998e0) & (a998de ^ a998e0)) < 0;
                    ctx.R0 = a998e0;
                    ctx.R0 = Loads.Word(ctx.R0, 0x00000000);
                    uint a998e4 = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
                    // Bit 0 is masked so Thumb targets match. Only four targets are recognized,
                    // and any other entry throws SwitchError with 0x08031884 and the raw word.
                    switch (a998e4 & 0xFFFFFFFE)
                    {
                        // This target passes state 2 without writing the structure; so do the next
                        // two cases, with 6 and 8.
                        case 0x080318A0:
                            Scheduler.Cycles += (CPUTiming.ROMFetch(3, 0, 0, 0, 0)); // 3N, fetch instruction thumb
                            uint b998ec = 0x00000002; // mov r0, #0x2
                            ctx.N = (int)b998ec < 0;
                            ctx.Z = b998ec == 0;   // Z = 1 when equal  
                            ctx.R0 = b998ec;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
                            ctx.R14 = 0x080318A7; // BL target, capture return address
                            Funcs.UpdateHelperPelipperState(ctx);
                            if (IsUnwinding && !TryResumeAt(0x080318A6))
                            {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // 1N
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
                            break;
                        case 0x080318A8:
                            Scheduler.Cycles += (CPUTiming.ROMFetch(3, 0, 0, 0, 0)); // 3N, fetch instruction thumb
                            uint b998f6 = 0x00000006; // mov r0, #0x6
                            ctx.N = (int)b998f6 < 0;
                            ctx.Z = b998f6 == 0;   // Z = 1 when equal  
                            ctx.R0 = b998f6;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
                            ctx.R14 = 0x080318AF; // BL target, capture return address
                            Funcs.UpdateHelperPelipperState(ctx);
                            if (IsUnwinding && !TryResumeAt(0x080318AE))
                            {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // 1N
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
                            break;
                        case 0x080318B0:
                            Scheduler.Cycles += (CPUTiming.ROMFetch(3, 0, 0, 0, 0)); // 3N, fetch instruction thumb
                            uint b99900 = 0x00000008; // mov r0, #0x8
                            ctx.N = (int)b99900 < 0;
                            ctx.Z = b99900 == 0;   // Z = 1 when equal  
                            ctx.R0 = b99900;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
                            ctx.R14 = 0x080318B7; // BL target, capture return address
                            Funcs.UpdateHelperPelipperState(ctx);
                            if (IsUnwinding && !TryResumeAt(0x080318B6))
                            {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // 1N
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
                            break;
                        // The only case here that writes the structure. It stores the unadjusted
                        // slot value R2, not the rebased index, at offset 4 and then passes state
                        // 5.
                        case 0x080318B8:
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 2, 1); // 3N+1S+1I+2de; Stall(1 for LDR)
                            ctx.R0 = 0x0203B32C;
                            ctx.R0 = Loads.Word(ctx.R0, 0x20052005);
                            Write32(((uint)(ctx.R0 + 0x00000004)), ctx.R2);
                            uint b99910 = 0x00000005; // mov r0, #0x5
                            ctx.N = (int)b99910 < 0;
                            ctx.Z = b99910 == 0;   // Z = 1 when equal  
                            ctx.R0 = b99910;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
                            ctx.R14 = 0x080318C5; // BL target, capture return address
                            Funcs.UpdateHelperPelipperState(ctx);
                            if (IsUnwinding && !TryResumeAt(0x080318C4))
                            {
                                return;
                            }
                            break;
                        default:
                            throw Recomp.SwitchError("HandlePostOfficeHelpFriendRescueMenuSelection", 0x08031884, a998e4);
                    }
                }
            }

            // Epilogue: discards the slot, pops the saved LR and restores SP to its entry value.
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1)); // 1N+1S+1de; Stall(1 for LDR thru pop {pc})
            ctx.R13 += 4; // pop {r0}
            uint a998c0_mem1 = ctx.R13;
            uint a998c0_addr1 = a998c0_mem1;
            ctx.R0 = Read32(a998c0_addr1, 0x00000000);
            ctx.R13 = a998c0_mem1 + 4;
            uint a998c0_pop_target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(a998c0_pop_target, (a998c0_pop_target & 0x1) != 0);
            uint a998c0_return_addr = a998c0_pop_target;
            if ((a998c0_return_addr & 0xFFFFFFFE) != a99868)
            {
                // The inside-routine range is 0x08031866 through 0x080318CF; a match there throws
                // JumpError.
                if ((a998c0_return_addr & 0xFFFFFFFE) - 0x08031866 < 0x6A)
                {
                    throw Recomp.JumpError("HandlePostOfficeHelpFriendRescueMenuSelection", 0x080318C8, a998c0_return_addr);
                }
                Recomp.IndirectJump(ctx, a998c0_return_addr);
            }
        }

        /// <summary>
        /// On a zero result from sub_80144A4, passes state 4 to UpdateHelperPelipperState;
        /// otherwise it does nothing beyond the prologue and epilogue.
        /// </summary>
        public static void ReturnToFriendRescueMenu(RecompContext ctx)
        {
            uint a99918 = ctx.R14 & 0xFFFFFFFE; // Truncate captured return address
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); // 3N+1S+1I
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            uint a99918_push = ctx.R13; // push {...,lr}
            Write32(((uint)(a99918_push - 4)), ctx.R14);
            ctx.R13 = (uint)(a99918_push - 4);
            ctx.R13 -= 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
            ctx.R14 = 0x080318DB; // BL target, capture return address
            Funcs.sub_80144A4(ctx);
            // An early return here leaves the pushed LR and the slot on the stack.
            if (IsUnwinding && !TryResumeAt(0x080318DA))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 2N
            uint a99946 = ctx.R0; // cmp r0, #0x0
            uint a99947 = 0x00000000;
            uint a99948 = (uint)(a99946 - a99947);
            ctx.N = (int)a99948 < 0;
            ctx.Z = a99948 == 0;   // Z = 1 when equal  
            ctx.C = a99946 >= a99947;  // C = 1 when no borrow needed  
            ctx.V = (int)((a99946 ^ a99947) & (a99946 ^ a99948)) < 0;
            // A nonzero result skips the state update.
            if (!ctx.Z) // bne, forward
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
            }
            else
            {
                Scheduler.Cycles += (CPUTiming.ROMFetch(3, 0, 0, 0, 0)); // 3N, fetch instruction thumb
                uint b99950 = 0x00000004; // mov r0, #0x4
                ctx.N = (int)b99950 < 0;
                ctx.Z = b99950 == 0;   // Z = 1 when equal  
                ctx.R0 = b99950;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
                ctx.R14 = 0x080318E5; // BL target, capture return address
                Funcs.UpdateHelperPelipperState(ctx);
                if (IsUnwinding && !TryResumeAt(0x080318E4))
                {
                    return;
                }
            }

            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1)); // 1N+1S+1de; Stall(1 for LDR thru pop {pc})
            // Drops the slot so the following read gets the saved LR.
            ctx.R13 += 4; // pop {r0}
            uint a99952_mem1 = ctx.R13;
            uint a99952_addr1 = a99952_mem1;
            ctx.R0 = Read32(a99952_addr1, 0x00000000);
            ctx.R13 = a99952_mem1 + 4;
            uint a99952_pop_target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(a99952_pop_target, (a99952_pop_target & 0x1) != 0);
            uint a99952_return_addr = a99952_pop_target;
            if ((a99952_return_addr & 0xFFFFFFFE) != a99918)
            {
                // The inside-routine range is 0x080318D2 through 0x080318E9.
                if ((a99952_return_addr & 0xFFFFFFFE) - 0x080318D2 < 0x18)
                {
                    throw Recomp.JumpError("ReturnToFriendRescueMenu", 0x080318E8, a99952_return_addr);
                }
                Recomp.IndirectJump(ctx, a99952_return_addr);
            }
        }

        /// <summary>
        /// On a zero result, reads the slot into R1. Exactly 5 passes state 4; signed values 10..14
        /// are stored at offset 4 of the structure and pass state 7. All other values, including
        /// 6..9, negatives and anything above 14, change nothing.
        /// </summary>
        public static void HandlePostOfficeHelpGoRescueMenuSelection(RecompContext ctx)
        {
            uint a99958 = ctx.R14 & 0xFFFFFFFE; // Truncate captured return address
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); // 3N+1S+1I
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            uint a99980 = ctx.R13; // push {...,lr}
            Write32(((uint)(a99980 - 4)), ctx.R14);
            ctx.R13 = (uint)(a99980 - 4);
            ctx.R13 -= 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
            ctx.R14 = 0x080318F7; // BL target, capture return address
            // As in the other handlers, R0 points at the local slot for this call.
            Funcs.sub_80144A4(ctx);
            if (IsUnwinding && !TryResumeAt(0x080318F6))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 2N
            uint a999a6 = ctx.R0; // cmp r0, #0x0
            uint a999a7 = 0x00000000;
            uint a999a8 = (uint)(a999a6 - a999a7);
            ctx.N = (int)a999a8 < 0;
            ctx.Z = a999a8 == 0;   // Z = 1 when equal  
            ctx.C = a999a6 >= a999a7;  // C = 1 when no borrow needed  
            ctx.V = (int)((a999a6 ^ a999a7) & (a999a6 ^ a999a8)) < 0;
            if (!ctx.Z) // bne, forward
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
            }
            else
            {
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1)); // 1N+1S+1de; Stall(1 for LDR thru pop {pc})
                // R1 holds the slot value for the chain of compares below, and each compare
                // recomputes the flags it uses.
                ctx.R1 = Loads.Word(ctx.R13, 0xD103D103);
                uint a999ba = ctx.R1;
                uint a999bc = 0x00000005;
                uint a999be = (uint)(a999ba - a999bc);
                ctx.Z = a999be == 0;   // Z = 1 when equal  
                ctx.C = a999ba >= a999bc;  // C = 1 when no borrow needed  
                ctx.V = (int)((a999ba ^ a999bc) & (a999ba ^ a999be)) < 0;
                // Only an exact 5 takes the else branch, which passes state 4 with no store.
                if (!ctx.Z) // bne, forward
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S

                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 2N
                    uint a999cc = ctx.R1; // cmp r1, #0x5
                    uint a999cd = 0x00000005;
                    uint a999ce = (uint)(a999cc - a999cd);
                    ctx.N = (int)a999ce < 0;
                    ctx.Z = a999ce == 0;   // Z = 1 when equal  
                    ctx.C = a999cc >= a999cd;  // C = 1 when no borrow needed  
                    ctx.V = (int)((a999cc ^ a999cd) & (a999cc ^ a999ce)) < 0;
                    // blt is a signed test, so values below 5, including negatives such as
                    // 0xFFFFFFFF (-1), go to the epilogue.
                    if (ctx.N != ctx.V) // blt, forward
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 2N
                        uint a999d0 = ctx.R1; // cmp r1, #0xE
                        uint a999d1 = 0x0000000E;
                        uint a999d2 = (uint)(a999d0 - a999d1);
                        ctx.N = (int)a999d2 < 0;
                        ctx.Z = a999d2 == 0;   // Z = 1 when equal  
                        ctx.C = a999d0 >= a999d1;  // C = 1 when no borrow needed  
                        ctx.V = (int)((a999d0 ^ a999d1) & (a999d0 ^ a999d2)) < 0;
                        // bgt is taken for signed values above 14, which skip the update.
                        if (!ctx.Z && ctx.N == ctx.V) // bgt, forward
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 2N
                            uint a999d4 = ctx.R1; // cmp r1, #0xA
                            uint a999d5 = 0x0000000A;
                            uint a999d6 = (uint)(a999d4 - a999d5);
                            ctx.N = (int)a999d6 < 0;
                            ctx.Z = a999d6 == 0;   // Z = 1 when equal  
                            ctx.C = a999d4 >= a999d5;  // C = 1 when no borrow needed  
                            ctx.V = (int)((a999d4 ^ a999d5) & (a999d4 ^ a999d6)) < 0;
                            // Values below 10 skip here, so only 10..14 reach the store; for
                            // example, 12 is stored and state 7 follows.
                            if (ctx.N != ctx.V) // blt, forward
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
                            }
                            else
                            {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 2, 1); // 3N+1S+1I+2de; Stall(1 for LDR)
                                ctx.R0 = 0x0203B32C;
                                ctx.R0 = Loads.Word(ctx.R0, 0x20072007);
                                // Stores the slot value R1 at offset 4 of the structure whose
                                // address is the word at 0x0203B32C, the same location the other
                                // handlers write.
                                Write32(((uint)(ctx.R0 + 0x00000004)), ctx.R1);
                                uint b999d8 = 0x00000007; // mov r0, #0x7
                                ctx.N = (int)b999d8 < 0;
                                ctx.Z = b999d8 == 0;   // Z = 1 when equal  
                                ctx.R0 = b999d8;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
                                ctx.R14 = 0x08031921; // BL target, capture return address
                                Funcs.UpdateHelperPelipperState(ctx);
                                if (IsUnwinding && !TryResumeAt(0x08031920))
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The path for a value of exactly 5.
                    Scheduler.Cycles += (CPUTiming.ROMFetch(3, 0, 0, 0, 0)); // 3N, fetch instruction thumb
                    uint b999c0 = 0x00000004; // mov r0, #0x4
                    ctx.N = (int)b999c0 < 0;
                    ctx.Z = b999c0 == 0;   // Z = 1 when equal  
                    ctx.R0 = b999c0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
                    ctx.R14 = 0x08031907; // BL target, capture return address
                    Funcs.UpdateHelperPelipperState(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08031906))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // 1N
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
                }
            }

            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1)); // 1N+1S+1de; Stall(1 for LDR thru pop {pc})
            // Epilogue: the slot is dropped first and the saved LR is read next.
            ctx.R13 += 4; // pop {r0}
            uint a999be_mem1 = ctx.R13;
            uint a999be_addr1 = a999be_mem1;
            ctx.R0 = Read32(a999be_addr1, 0x00000000);
            ctx.R13 = a999be_mem1 + 4;
            uint a999be_pop_target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(a999be_pop_target, (a999be_pop_target & 0x1) != 0);
            uint a999be_return_addr = a999be_pop_target;
            if ((a999be_return_addr & 0xFFFFFFFE) != a99958)
            {
                // The inside-routine range is 0x080318EE through 0x0803192B, 0x3E bytes.
                if ((a999be_return_addr & 0xFFFFFFFE) - 0x080318EE < 0x3E)
                {
                    throw Recomp.JumpError("HandlePostOfficeHelpGoRescueMenuSelection", 0x08031924, a999be_return_addr);
                }
                Recomp.IndirectJump(ctx, a999be_return_addr);
            }
        }

        /// <summary>
        /// On a zero result from sub_80144A4, passes state 6 to UpdateHelperPelipperState;
        /// otherwise only the prologue and epilogue run.
        /// </summary>
        public static void ReturntoGoRescueMenu(RecompContext ctx)
        {
            uint a99ab8 = ctx.R14 & 0xFFFFFFFE; // Truncate captured return address
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); // 3N+1S+1I
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            uint a99ab8_push = ctx.R13; // push {...,lr}
            Write32(((uint)(a99ab8_push - 4)), ctx.R14);
            ctx.R13 = (uint)(a99ab8_push - 4);
            ctx.R13 -= 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
            ctx.R14 = 0x08031937; // BL target, capture return address
            Funcs.sub_80144A4(ctx);
            // If resuming fails, the routine returns before its epilogue, with LR and the slot
            // still pushed.
            if (IsUnwinding && !TryResumeAt(0x08031936))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 2N
            uint a99ae6 = ctx.R0; // cmp r0, #0x0
            uint a99ae7 = 0x00000000;
            uint a99ae8 = (uint)(a99ae6 - a99ae7);
            ctx.N = (int)a99ae8 < 0;
            ctx.Z = a99ae8 == 0;   // Z = 1 when equal  
            ctx.C = a99ae6 >= a99ae7;  // C = 1 when no borrow needed  
            ctx.V = (int)((a99ae6 ^ a99ae7) & (a99ae6 ^ a99ae8)) < 0;
            // A nonzero result skips the state update.
            if (!ctx.Z) // bne, forward
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
            }
            else
            {
                Scheduler.Cycles += (CPUTiming.ROMFetch(3, 0, 0, 0, 0)); // 3N, fetch instruction thumb
                uint b99af0 = 0x00000006; // mov r0, #0x6
                ctx.N = (int)b99af0 < 0;
                ctx.Z = b99af0 == 0;   // Z = 1 when equal  
                ctx.R0 = b99af0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1N+1S
                ctx.R14 = 0x08031941; // BL target, capture return address
                Funcs.UpdateHelperPelipperState(ctx);
                if (IsUnwinding && !TryResumeAt(0x08031940))
                {
                    return;
                }
            }

            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1)); // 1N+1S+1de; Stall(1 for LDR thru pop {pc})
            // Drops the slot so the next read returns the saved LR.
            ctx.R13 += 4; // pop {r0}
            uint a99af2_mem1 = ctx.R13;
            uint a99af2_addr1 = a99af2_mem1;
            ctx.R0 = Read32(a99af2_addr1, 0x00000000);
            ctx.R13 = a99af2_mem1 + 4;
            uint a99af2_pop_target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(a99af2_pop_target, (a99af2_pop_target & 0x1) != 0);
            uint a99af2_return_addr = a99af2_pop_target;
            if ((a99af2_return_addr & 0xFFFFFFFE) != a99ab8)
            {
                // The inside-routine range is 0x0803192E through 0x08031945; any other mismatching
                // address goes to IndirectJump.
                if ((a99af2_return_addr & 0xFFFFFFFE) - 0x0803192E < 0x18)
                {
                    throw Recomp.JumpError("ReturntoGoRescueMenu", 0x08031944, a99af2_return_addr);
                }
                Recomp.IndirectJump(ctx, a99af2_return_addr);
            }
        }
    }
}
