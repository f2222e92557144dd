/*
 * Emulates five ARM routines and one empty routine on a shared RecompContext, charging fetch
 * cycles to Scheduler and servicing events at entry once Cycles reaches NextEvent. All five read
 * the word stored at 33796608 as a pointer to a block whose field at offset 12 holds a state
 * number. SetConfirmNameMenuState writes that field from R0 and then runs sub_8016110, which
 * builds a menu or dialogue box for the state, while sub_8016080 dispatches on the same field
 * through a jump table and returns a code in R0. BuildConfirmNameMenu fills fields 16 to 36 of the
 * block, and CleanConfirmNameMenu passes the stored pointer to MemoryFree and zeroes it. Each
 * routine except nullsub_36 ends by comparing its return target with the caller's R14 and, on a
 * mismatch, either throws JumpError or hands off to IndirectJump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Runs the handler chosen by the state and then returns 3 in R0 when the table entry
            /// selects L6, or 0 otherwise; the saved return address is popped into R1 rather than
            /// R0 so this result survives the epilogue.
            /// </summary>
            public static void sub_8016080(RecompContext ctx)
            {
                // Bit 0 of R14 marks a Thumb-state return, so it is cleared before being compared
                // with the popped target at the end.
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(
                    2, 2, 1, 3, 0);
                // Cycles for the whole first block are charged before this check, and entry is the
                // only point in this method where pending events are serviced.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                sp -= 4u;
                // The link register is saved because each BL below overwrites R14.
                Memory.Write32(sp, ctx.R14);
                ctx.R13 = sp; // STR R14, [R13,#-4]!
                ctx.R0 = 33796608u; // ADR R0
                // R0 becomes the block pointer stored at 33796608; the load at offset 12 below
                // reads the state field that SetConfirmNameMenuState writes.
                ctx.R0 = Loads.Word(ctx.R0, 671361028u); // DCD
                ctx.R0 = Loads.Word(ctx.R0 + (uint)(12), 3626096673u); // LDR R0, [R0,#0xC]
                uint rd0 = ctx.R0;
                uint op4 = 4u;
                // This compare with 4 sets Z, C and V but leaves N as it was; the branch below
                // reads only C and Z.
                uint res4 = rd0 - op4;
                ctx.Z = res4 == 0u;
                ctx.C = rd0 >= op4;
                ctx.V = (int)((rd0 ^ op4) & (rd0 ^ res4)) < 0;
                // BHI is an unsigned test, so states 5 and up, and negative states such as -1 read
                // as 4294967295, all go to L7 and return 0; only 0 to 4 reach the table.
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(
                        1, 1, 0, 0, 0);
                    goto L7; // BHI
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(
                    2, 1, 2, 0, 2);
                // Scales the index to a byte offset into a table of 4-byte words at 134308000; for
                // state 3 the offset is 12 and the word at 134308012 is read.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134308000u; // ADR R1
                uint op1 = ctx.R0;
                uint op2 = ctx.R1;
                uint res1 = op2 + op1;
                ctx.N = (int)res1 < 0;
                ctx.Z = res1 == 0u;
                ctx.C = res1 < op2;
                ctx.V = (int)(((op2 ^ res1) & (op1 ^ res1))) < 0;
                ctx.R0 = res1; // ADD R0, R0, R1
                ctx.R0 = Loads.Word(ctx.R0, 0u); // LDR R0, [R0,#0]
                uint rd30 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0);
                // Bit 0 of the entry is cleared so an entry with the Thumb bit set still matches
                // the even label addresses.
                uint aligned0 = rd30 & ~1u;
                if (aligned0 == 134308020u) goto L2;
                if (aligned0 == 134308026u) goto L3;
                if (aligned0 == 134308032u) goto L4;
                if (aligned0 == 134308038u) goto L5;
                if (aligned0 == 134308044u) goto L6;
                // An entry that matches none of the five label addresses cannot be followed, so
                // SwitchError is thrown with the word that was loaded.
                throw Recomp.SwitchError("sub_8016080", 134307988u, rd30); // Switch statement failed to find a valid case.
            L2:
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0);
                // The return address after the call has bit 0 set to mark a Thumb return; the
                // callee compares its own return target against it.
                ctx.R14 = 134308025u; // ADR R14
                Funcs.sub_80161F8(ctx); // BL
                // If the callee left the runtime unwinding and TryResumeAt rejects the even resume
                // address 134308024, this method returns at once, skipping its own stack pop.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134308024u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0);
                goto L7; // BAL
            L3:
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0);
                ctx.R14 = 134308031u; // ADR R14
                Funcs.HandleConfirmNameMenu(ctx); // BL
                // Same unwinding rule as the earlier call, with 134308030 as the resume address.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134308030u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0);
                goto L7; // BAL
            L4:
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0);
                ctx.R14 = 134308037u; // ADR R14
                Funcs.sub_8016280(ctx); // BL
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134308036u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0);
                goto L7; // BAL
            L5:
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0);
                ctx.R14 = 134308043u; // ADR R14
                Funcs.sub_801629C(ctx); // BL
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134308042u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0);
                goto L7; // BAL
            L6:
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    2, 0, 0, 0, 0);
                // This is the only path with a nonzero result: R0 = 3 jumps to L8 and bypasses the
                // zeroing at L7.
                ctx.R0 = 3u; // MOVS R0, #0x3
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0);
                goto L8;
            L7:
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 0, 0, 0, 0);
                // Every other path, including states above 4, returns 0.
                ctx.R0 = 0u; // MOVS R0, #0x0
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
            L8:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(
                    0, 0, 1, 0, 1);
                uint sp0 = ctx.R13;
                uint address0 = sp0;
                // The saved R14 comes back in R1, leaving R0's result intact.
                ctx.R1 = Memory.Read32(address0, 0u);
                ctx.R13 = sp0 + (uint)4; // LDR R1, [R13],#4
                uint target0 = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target0, (target0 & 1u) != 0u);
                // When the popped target equals the caller's return address, the C# method simply
                // returns; any other target is a non-local jump.
                if ((target0 & ~1u) != returnAddress)
                {
                    // Unsigned subtraction turns this into a single range test. Targets from
                    // 134307970 through 134308053 give a difference below 84 and throw JumpError,
                    // while lower addresses wrap to huge values and go to IndirectJump.
                    if ((target0 & ~1u) - 134307970u < 84u)
                    {
                        throw Recomp.JumpError("sub_8016080", 134308052u, target0);
                    }
                    else
                        Recomp.IndirectJump(ctx, target0);
                }
            }
            /// <summary>
            /// Passes the pointer stored at 33796608 to MemoryFree and then stores 0 there, so a
            /// later call sees 0 and skips the free; R4 is pushed because it holds 33796608 across
            /// the call.
            /// </summary>
            public static void CleanConfirmNameMenu(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(
                    2, 2, 1, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                uint address0 = sp - (uint)8;
                Memory.Write32(address0, ctx.R4);
                Memory.Write32(address0 + 4, ctx.R14);
                // The two pushed words are consecutive, so CPUTiming's sequential-access saving is
                // taken off the cycle count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(address0, 2);
                ctx.R13 = sp - (uint)8; // PUSH [R4,R14]
                ctx.R4 = 33796608u; // ADR R4
                // R0 is both the value tested here and, when nonzero, the argument MemoryFree
                // receives.
                ctx.R0 = Loads.Word(ctx.R4, 3489910787u); // DCD
                uint rd0 = ctx.R0;
                uint op1 = 0u;
                uint res1 = rd0 - op1;
                ctx.N = (int)res1 < 0;
                ctx.Z = res1 == 0u;
                ctx.C = rd0 >= op1;
                ctx.V = (int)((rd0 ^ op1) & (rd0 ^ res1)) < 0;
                // A zero pointer skips both the free and the store and goes straight to the
                // epilogue.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(
                        1, 1, 0, 0, 0);
                    goto L3; // BEQ
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0);
                ctx.R14 = 134308071u; // ADR R14
                Funcs.MemoryFree(ctx); // BL
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134308070u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0);
                ctx.R0 = 0u; // MOVS R0, #0x0
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                // This relies on MemoryFree leaving R4 unchanged, as the ARM calling convention
                // requires of callees for R4, so the 0 lands at 33796608.
                Memory.Write32(ctx.R4, ctx.R0); // STR R0, [R4]
            L3:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(
                    0, 0, 1, 1, 1);
                uint sp0 = ctx.R13;
                uint address1 = sp0;
                ctx.R4 = Memory.Read32(address1, 1191200512u);
                ctx.R13 = sp0 + (uint)4; // LDR R4, [R13],#4
                uint sp1 = ctx.R13;
                uint address2 = sp1;
                // The return address is popped into R0, so R0 holds it on return rather than any
                // result.
                ctx.R0 = Memory.Read32(address2, 2986390016u);
                ctx.R13 = sp1 + (uint)4; // LDR R0, [R13],#4
                uint target0 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target0, (target0 & 1u) != 0u);
                if ((target0 & ~1u) != returnAddress)
                {
                    // A mismatching target within the 26 bytes from 134308058 throws JumpError;
                    // any other goes to IndirectJump.
                    if ((target0 & ~1u) - 134308058u < 26u)
                    {
                        throw Recomp.JumpError("CleanConfirmNameMenu", 134308078u, target0);
                    }
                    else
                        Recomp.IndirectJump(ctx, target0);
                }
            }
            /// <summary>
            /// Writes the caller's R0 into field 12 of the block, then calls nullsub_36 and
            /// sub_8016110 so the screen for the new state is set up straight away.
            /// </summary>
            public static void SetConfirmNameMenuState(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(
                    1, 2, 2, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                sp -= 4u;
                Memory.Write32(sp, ctx.R14);
                ctx.R13 = sp; // STR R14, [R13,#-4]!
                ctx.R1 = 33796608u; // ADR R1
                // R1 only locates the block; R0 is still the caller's argument and is stored as it
                // is.
                ctx.R1 = Loads.Word(ctx.R1, 4026593280u); // DCD
                uint address30 = ctx.R1 + (uint)(12);
                uint wd30 = ctx.R0;
                Memory.Write32(address30, wd30);
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0);
                ctx.R14 = 134308097u; // ADR R14
                // nullsub_36 only returns, but the call still costs cycles and goes through the
                // unwinding check.
                Funcs.nullsub_36(ctx); // BL
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134308096u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0);
                ctx.R14 = 134308101u; // ADR R14
                // sub_8016110 reads field 12 again, so it sees the value just stored.
                Funcs.sub_8016110(ctx); // BL
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134308100u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(
                    0, 0, 1, 0, 1);
                uint sp0 = ctx.R13;
                uint address3 = sp0;
                // R0 receives the popped return address, so the caller's argument is not preserved
                // in R0.
                ctx.R0 = Memory.Read32(address3, 2986390016u);
                ctx.R13 = sp0 + (uint)4; // LDR R0, [R13],#4
                uint target0 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target0, (target0 & 1u) != 0u);
                if ((target0 & ~1u) != returnAddress)
                {
                    // A mismatching target within the 22 bytes from 134308086 throws JumpError.
                    if ((target0 & ~1u) - 134308086u < 22u)
                    {
                        throw Recomp.JumpError("SetConfirmNameMenuState", 134308102u, target0);
                    }
                    else
                        Recomp.IndirectJump(ctx, target0);
                }
            }
            /// <summary>
            /// Charges one fetch, services any due event and returns through R14.
            /// </summary>
            public static void nullsub_36(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint target0 = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(target0, (target0 & 1u) != 0u);
                if ((target0 & ~1u) != returnAddress)
                {
                    Recomp.IndirectJump(ctx, target0);
                }
            }
            /// <summary>
            /// Branches on field 12 of the block. State 0 calls NamingScreen_Init with fields 4 and
            /// 8. State 1 builds the confirm menu, copies a name and opens a menu dialogue box.
            /// States 2 and 3 each open a dialogue box with a different R0, and any other value
            /// goes straight to the epilogue.
            /// </summary>
            public static void sub_8016110(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(
                    2, 2, 2, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                uint address0 = sp - (uint)8;
                Memory.Write32(address0, ctx.R4);
                Memory.Write32(address0 + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(address0, 2);
                ctx.R13 = sp - (uint)8; // PUSH [R4,R14]
                // Reserves 20 bytes below the pushed pair for the five stack words written at L0;
                // L7 adds them back before popping.
                ctx.R13 = ctx.R13 - 20u; // SUB R13, R13, #0x14
                ctx.R4 = 33796608u; // ADR R4
                // R1 is the block pointer, and R4 keeps its storage address 33796608 so the
                // pointer can be reloaded after calls.
                ctx.R1 = Loads.Word(ctx.R4, 671164417u); // DCD
                ctx.R0 = Loads.Word(ctx.R1 + (uint)(12), 3490762768u); // LDR R0, [R1,#0xC]
                uint rd0 = ctx.R0;
                uint op2 = 1u;
                uint res2 = rd0 - op2;
                ctx.N = (int)res2 < 0;
                ctx.Z = res2 == 0u;
                ctx.C = rd0 >= op2;
                ctx.V = (int)((rd0 ^ op2) & (rd0 ^ res2)) < 0;
                // State 1 goes to L3.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(
                        1, 1, 0, 0, 0);
                    goto L3; // BEQ
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    2, 0, 0, 0, 0);
                uint rd1 = ctx.R0;
                uint op3 = 1u;
                uint res3 = rd1 - op3;
                ctx.N = (int)res3 < 0;
                ctx.Z = res3 == 0u;
                ctx.V = (int)((rd1 ^ op3) & (rd1 ^ res3)) < 0;
                // BGT is signed, so once state 1 is excluded, states 2 and up go to L1 while 0 and
                // negative states fall through.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(
                        1, 1, 0, 0, 0);
                    goto L1; // BGT
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    2, 0, 0, 0, 0);
                uint rd2 = ctx.R0;
                uint op4 = 0u;
                uint res4 = rd2 - op4;
                ctx.N = (int)res4 < 0;
                ctx.Z = res4 == 0u;
                ctx.C = rd2 >= op4;
                ctx.V = (int)((rd2 ^ op4) & (rd2 ^ res4)) < 0;
                // State 0 goes to L2; negative states reach L7 with nothing done.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(
                        1, 1, 0, 0, 0);
                    goto L2; // BEQ
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0);
                goto L7; // BAL
            L1:
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    2, 0, 0, 0, 0);
                uint rd3 = ctx.R0;
                uint op5 = 2u;
                uint res5 = rd3 - op5;
                ctx.Z = res5 == 0u;
                ctx.C = rd3 >= op5;
                ctx.V = (int)((rd3 ^ op5) & (rd3 ^ res5)) < 0;
                // State 2 goes to L4, state 3 to L5, and anything larger to L7.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(
                        1, 1, 0, 0, 0);
                    goto L4; // BEQ
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    2, 0, 0, 0, 0);
                uint rd4 = ctx.R0;
                uint op6 = 3u;
                uint res6 = rd4 - op6;
                ctx.N = (int)res6 < 0;
                ctx.Z = res6 == 0u;
                ctx.C = rd4 >= op6;
                ctx.V = (int)((rd4 ^ op6) & (rd4 ^ res6)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(
                        1, 1, 0, 0, 0);
                    goto L5; // BEQ
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0);
                goto L7; // BAL
            L2:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(
                    0, 0, 2, 1, 1);
                // R1 still holds the block pointer, so fields 4 and 8 become NamingScreen_Init's
                // first two arguments; R1 is loaded last because it is the base for both loads.
                ctx.R0 = Loads.Word(ctx.R1 + (uint)(4), 4160747519u); // LDR R0, [R1,#0x4]
                ctx.R1 = Loads.Word(ctx.R1 + (uint)(8), 4165072961u); // LDR R1, [R1,#0x8]
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0);
                ctx.R14 = 134308159u; // ADR R14
                Funcs.NamingScreen_Init(ctx); // BL
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134308158u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0);
                goto L7; // BAL
            L3:
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0);
                ctx.R14 = 134308165u; // ADR R14
                Funcs.BuildConfirmNameMenu(ctx); // BL
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134308164u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(
                    1, 0, 1, 1, 1);
                // The block pointer is reloaded through R4 because a callee need not preserve R1.
                ctx.R1 = Loads.Word(ctx.R4, 671164417u); // LDR R1, [R4]
                ctx.R0 = Loads.Word(ctx.R1 + (uint)(4), 3506950407u); // LDR R0, [R1,#0x4]
                uint rd5 = ctx.R0;
                uint op8 = 1u;
                uint res8 = rd5 - op8;
                ctx.Z = res8 == 0u;
                ctx.C = rd5 >= op8;
                ctx.V = (int)((rd5 ^ op8) & (rd5 ^ res8)) < 0;
                // Field 4 equal to 1 takes the path below, and any other value takes L6; each then
                // copies a name and continues to L0.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(
                        1, 1, 0, 0, 0);
                    goto L6; // BNE
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(
                    3, 1, 1, 1, 1);
                ctx.R0 = 33742744u; // ADR R0
                // Arguments for StrncpyCustom: R0 = 33742744, R1 = the word in field 8, R2 = 10.
                ctx.R1 = Loads.Word(ctx.R1 + (uint)(8), 4034719868u); // LDR R1, [R1,#0x8]
                ctx.R2 = 10u; // MOVS R2, #0xA
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0);
                ctx.R14 = 134308183u; // ADR R14
                Funcs.StrncpyCustom(ctx); // BL
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134308182u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0);
                goto L0; // BAL
            L6:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(
                    3, 1, 1, 1, 1);
                ctx.R0 = 33742744u; // ADR R0
                ctx.R1 = Loads.Word(ctx.R1 + (uint)(8), 4034719868u); // LDR R1, [R1,#0x8]
                ctx.R2 = 10u; // MOVS R2, #0xA
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0);
                ctx.R14 = 134308199u; // ADR R14
                Funcs.StrncpyCustom(ctx); // BL
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134308198u)) return;
            L0:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(
                    6, 5, 4, 4, 1);
                // Arguments for CreateMenuDialogueBoxAndPortrait: R0 = 135116424, R1 = 0, R2 = 3
                // and R3 = block pointer + 16, the area BuildConfirmNameMenu filled, plus five
                // words on the stack.
                ctx.R0 = 135116424u; // ADR R0
                ctx.R1 = 33796608u; // ADR R1
                ctx.R3 = Loads.Word(ctx.R1, 570434048u); // DCD
                uint rd8 = ctx.R3;
                uint op15 = 16u;
                uint result6 = rd8 + op15;
                ctx.C = result6 < rd8;
                ctx.V = (int)((((rd8 ^ result6) & (op15 ^ result6)))) < 0;
                ctx.R3 = result6; // ADD R3, R3, #0x10
                ctx.R2 = 0u; // MOVS R2, #0x0
                // The stack words go into the reserved area, lowest address first: 0, 4, 0, 0, 32.
                uint sp0 = ctx.R13;
                uint address7 = sp0;
                Memory.Write32(address7, ctx.R2);
                ctx.R1 = 4u; // MOVS R1, #0x4
                uint address1 = sp0 + (uint)4;
                Memory.Write32(address1, ctx.R1);
                uint address2 = sp0 + (uint)8;
                Memory.Write32(address2, ctx.R2);
                uint address3 = sp0 + (uint)12;
                Memory.Write32(address3, ctx.R2);
                ctx.R1 = 32u; // MOVS R1, #0x20
                uint address4 = sp0 + (uint)16;
                Memory.Write32(address4, ctx.R1);
                ctx.R1 = 0u; // MOVS R1, #0x0
                ctx.R2 = 3u; // MOVS R2, #0x3
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0);
                ctx.R14 = 134308231u; // ADR R14
                Funcs.CreateMenuDialogueBoxAndPortrait(ctx); // BL
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134308230u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0);
                goto L7; // BAL
            L4:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(
                    5, 2, 1, 1, 1);
                // The paths for states 2 and 3 differ only in R0 (135116452 here, 135116476 at
                // L5); both pass R1 = 0, R2 = 0 and R3 = 289 to CreateDialogueBoxAndPortrait.
                ctx.R0 = 135116452u; // ADR R0
                ctx.R3 = 289u; // MOVS R3, #0x121
                ctx.R1 = 0u; // MOVS R1, #0x0
                ctx.R2 = 0u; // MOVS R2, #0x0
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0);
                ctx.R14 = 134308257u; // ADR R14
                Funcs.CreateDialogueBoxAndPortrait(ctx); // BL
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134308256u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0);
                goto L7; // BAL
            L5:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(
                    5, 2, 1, 1, 1);
                ctx.R0 = 135116476u; // ADR R0
                ctx.R3 = 289u; // MOVS R3, #0x121
                ctx.R1 = 0u; // MOVS R1, #0x0
                ctx.R2 = 0u; // MOVS R2, #0x0
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0);
                ctx.R14 = 134308281u; // ADR R14
                Funcs.CreateDialogueBoxAndPortrait(ctx); // BL
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134308280u)) return;
            L7:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(
                    1, 0, 1, 1, 1);
                // The 20-byte argument area is released first so the pops below read the saved R4
                // and return address.
                ctx.R13 = ctx.R13 + 20u; // ADD R13, R13, #0x14
                uint sp1 = ctx.R13;
                uint address5 = sp1;
                ctx.R4 = Memory.Read32(address5, 1191200512u);
                ctx.R13 = sp1 + (uint)4; // LDR R4, [R13],#4
                uint sp2 = ctx.R13;
                uint address6 = sp2;
                // The return address is popped into R0, so R0 holds it on return.
                ctx.R0 = Memory.Read32(address6, 3065820860u);
                ctx.R13 = sp2 + (uint)4; // LDR R0, [R13],#4
                uint target0 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target0, (target0 & 1u) != 0u);
                if ((target0 & ~1u) != returnAddress)
                {
                    // A mismatching target within the 182 bytes from 134308114 throws JumpError;
                    // any other goes to IndirectJump.
                    if ((target0 & ~1u) - 134308114u < 182u)
                    {
                        throw Recomp.JumpError("sub_8016110", 134308286u, target0);
                    }
                    else
                        Recomp.IndirectJump(ctx, target0);
                }
            }
            /// <summary>
            /// Fills six words of the block at the pointer stored at 33796608: offsets 16 and 24
            /// get the words read from 135088416 and 135088424, and offsets 20, 28, 32 and 36 get
            /// 2, 3, 0 and 1. It pushes nothing, leaves R4 untouched and returns with R1 holding
            /// the block pointer and R0 = 1.
            /// </summary>
            public static void BuildConfirmNameMenu(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(
                    3, 7, 5, 7, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = 33796608u; // ADR R0
                ctx.R1 = Loads.Word(ctx.R0, 1744857088u); // DCD
                ctx.R0 = 135088416u; // ADR R0
                ctx.R0 = Loads.Word(ctx.R0, 537010178u); // DCD
                uint address0 = ctx.R1 + (uint)(16);
                uint wd0 = ctx.R0;
                Memory.Write32(address0, wd0);
                ctx.R0 = 2u; // MOVS R0, #0x2
                uint address1 = ctx.R1 + (uint)(20);
                uint wd1 = ctx.R0;
                Memory.Write32(address1, wd1);
                ctx.R0 = 135088424u; // ADR R0
                ctx.R0 = Loads.Word(ctx.R0, 537075715u); // DCD
                uint address2 = ctx.R1 + (uint)(24);
                uint wd2 = ctx.R0;
                Memory.Write32(address2, wd2);
                ctx.R0 = 3u; // MOVS R0, #0x3
                uint address3 = ctx.R1 + (uint)(28);
                uint wd3 = ctx.R0;
                Memory.Write32(address3, wd3);
                ctx.R0 = 0u; // MOVS R0, #0x0
                uint address4 = ctx.R1 + (uint)(32);
                uint wd4 = ctx.R0;
                Memory.Write32(address4, wd4);
                ctx.R0 = 1u; // MOVS R0, #0x1
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                uint address5 = ctx.R1 + (uint)(36);
                uint wd5 = ctx.R0;
                Memory.Write32(address5, wd5);
                // This routine returns straight to R14; a mismatching target within the 46 bytes
                // from 134308298 throws JumpError.
                uint target0 = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(target0, (target0 & 1u) != 0u);
                if ((target0 & ~1u) != returnAddress)
                {
                    if ((target0 & ~1u) - 134308298u < 46u)
                    {
                        throw Recomp.JumpError("BuildConfirmNameMenu", 134308328u, target0);
                    }
                    else
                        Recomp.IndirectJump(ctx, target0);
                }
            }
        }
    }
}
