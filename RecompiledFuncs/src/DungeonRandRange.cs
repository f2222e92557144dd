/*
 * Emulates four Thumb routines for random rolls. Each one works on the registers and flags in
 * RecompContext and on the shared Scheduler, Memory and CPUTiming state. DungeonRandRange picks a
 * value between two bounds: it passes their difference to DungeonRandInt and adds the smaller
 * bound back. DungeonRandOutcome and DungeonRandOutcome_2 pass 100 to DungeonRandInt and return 1
 * or 0 depending on a threshold. CalculateStatusTurns calls DungeonRandRange with two signed
 * halfwords and then adjusts the count through entity checks. Every method charges fetch cycles,
 * services due events and pushes saved registers and R14; it runs its body, pops them back, and
 * either returns to the C# caller or hands off through Recomp.IndirectJump.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes two signed bounds in R0 and R1 and leaves a value in R0. When the bounds are
            /// equal, that value is the first bound. Otherwise it is the smaller bound plus
            /// whatever DungeonRandInt returns for the gap. Example: R0=3, R1=8 sends 5 to
            /// DungeonRandInt and adds 3 to its result; R0=8, R1=3 also sends 5 and adds 3. R4 and
            /// R5 are restored from the stack, while R1 receives the saved return address.
            /// </summary>
            public static void DungeonRandRange(RecompContext ctx)
            {
                // Caller's return address with the low bit cleared. At the end, the address popped
                // from the stack is compared with this to choose between a plain C# return and an
                // indirect jump.
                uint target = ctx.R14 & ~1u;
                unchecked
                {
                    // Charges the entry fetch cost, then services any scheduler event that has
                    // come due before the body runs; this is the only event check in the method.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                    uint r13_initial = ctx.R13;
                    // Pushes R4, R5 and R14 in ascending order below the stack pointer: R4 at the
                    // lowest word, R14 at offset 8. This is the layout the epilogue's two pops
                    // read back.
                    uint r13_0 = r13_initial - 12;
                    Memory.Write32(r13_0, ctx.R4);
                    Memory.Write32(r13_0 + 4, ctx.R5);
                    Memory.Write32(r13_0 + 8, ctx.R14);
                    // Reduces the cycle charge by SequentialSaving for the three consecutive
                    // stores; the epilogue does the same for its own multi-word pop.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_0, 3);
                    ctx.R13 = r13_initial - 12;
                    // R5 keeps the first bound and R4 the second for the rest of the body, because
                    // R0 is reused as both the argument and the result of DungeonRandInt.
                    ctx.R5 = ctx.R0;
                    ctx.R4 = ctx.R1;

                    // CMP R5, R4
                    {
                        uint n = ctx.R5;
                        uint m = ctx.R4;
                        uint res = n - m;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = n >= m;
                        ctx.V = ((int)((n ^ m) & (n ^ res)) < 0);
                    }
                    // Equal bounds skip all work. R0 still holds the first argument, so that value
                    // is returned unchanged and DungeonRandInt is never called.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BEQ
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // BEQ
                        {
                            // Only N and V are recomputed for the signed BGE test. The operands
                            // are the same as in the compare above, so these flags match it.
                            uint n = ctx.R5;
                            uint m = ctx.R4;
                            uint res = n - m;
                            ctx.N = (int)res < 0;
                            ctx.V = ((int)((n ^ m) & (n ^ res)) < 0);
                        }
                        // N differing from V means R5 < R4 as signed integers, so the first bound
                        // is the smaller one and becomes the base.
                        if (ctx.N != ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BGE
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // SUB
                            {
                                // The width R4 - R5 becomes the argument to DungeonRandInt.
                                uint n = ctx.R4;
                                uint m = ctx.R5;
                                uint res = n - m;
                                ctx.N = (int)res < 0;
                                ctx.Z = res == 0;
                                ctx.C = n >= m;
                                ctx.V = ((int)((n ^ m) & (n ^ res)) < 0);
                                ctx.R0 = res;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL
                            // The return address written to R14 is the same address handed to
                            // TryResumeAt below, so an unwind can re-enter right after this call.
                            ctx.R14 = (uint)(134758714u | 1);
                            Funcs.DungeonRandInt(ctx);
                            // During an unwind, the rest of this method runs only if TryResumeAt
                            // accepts the resume address. Otherwise the method returns at once and
                            // the epilogue below is skipped.
                            if (Recomp.IsUnwinding)
                            {
                                if (!Recomp.TryResumeAt(134758714u & ~1u)) return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // ADD
                            {
                                // Adds the lower bound back, moving DungeonRandInt's result up so
                                // it starts at R5.
                                uint a = ctx.R0;
                                uint b = ctx.R5;
                                uint rd = a + b;
                                ctx.N = (int)rd < 0;
                                ctx.Z = rd == 0;
                                ctx.C = rd < a;
                                ctx.V = ((int)((a ^ rd) & (b ^ rd)) < 0);
                                ctx.R0 = rd;
                            }
                        }
                        else
                        {
                            // Here R5 is greater than R4 as signed values, so the roles swap: the
                            // gap is R5 - R4, and R4 is the base added back afterwards.
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // BGE
                            {
                                uint n = ctx.R5;
                                uint m = ctx.R4;
                                uint rd = n - m;
                                ctx.N = (int)rd < 0;
                                ctx.Z = rd == 0;
                                ctx.C = n >= m;
                                ctx.V = ((int)((n ^ m) & (n ^ rd)) < 0);
                                ctx.R0 = rd;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL
                            ctx.R14 = (uint)(134758704u | 1);
                            Funcs.DungeonRandInt(ctx);
                            if (Recomp.IsUnwinding)
                            {
                                if (!Recomp.TryResumeAt(134758704u & ~1u)) return;
                            }
                            // Adds R4 back. For bounds 8 and 3, a roll r becomes r + 3.
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // ADD
                            {
                                uint a = ctx.R0;
                                uint b = ctx.R4;
                                uint rd = a + b;
                                ctx.N = (int)rd < 0;
                                ctx.Z = rd == 0;
                                ctx.C = rd < a;
                                ctx.V = ((int)((a ^ rd) & (b ^ rd)) < 0);
                                ctx.R0 = rd;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // B
                        }
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                    // Epilogue: pops R4 and R5 from the two lowest words, then the saved R14 into
                    // R1. This leaves R13 back at its entry value after 12 bytes.
                    uint R13_val_2 = ctx.R13;
                    uint a_2 = R13_val_2;
                    ctx.R4 = Memory.Read32(a_2, 1191724808u);
                    ctx.R5 = Memory.Read32(a_2 + 4, 1191724808u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(a_2, 2);
                    ctx.R13 = R13_val_2 + 8;
                    uint R13_val_3 = ctx.R13;
                    uint a_3 = R13_val_3;
                    // R1 receives the saved R14 and is used only as the jump target below.
                    ctx.R1 = Memory.Read32(a_3, 0u);
                    ctx.R13 = R13_val_3 + 4;
                    uint target_4 = ctx.R1;
                    // Jump timing depends on the target address and on whether its low bit is set.
                    Scheduler.Cycles += CPUTiming.JumpCycles(target_4, (target_4 & 1) != 0);
                    // A matching address means the routine returns where its caller expects, so
                    // the C# method simply returns.
                    if ((target_4 & ~1u) != target)
                    {
                        // A target inside this routine's own 36-byte span raises JumpError instead
                        // of jumping. Because the subtraction is unsigned, addresses below the
                        // start wrap to large values and fall outside the check.
                        if ((target_4 & ~1u) - 134758686u < 36) throw Recomp.JumpError("DungeonRandRange", 134758686u + 34, target_4);
                        // Any other target leaves through Recomp.IndirectJump, and this method
                        // does no further work.
                        Recomp.IndirectJump(ctx, target_4);
                        return;
                    }
                }
            }
            /// <summary>
            /// Returns 1 in R0 when DungeonRandInt(100) comes out below the signed threshold passed
            /// in R0, else 0. Example: threshold 30 with a roll of 29 gives 1, and a roll of 30
            /// gives 0. A threshold of 0 or less gives 0 for any non-negative roll.
            /// </summary>
            public static void DungeonRandOutcome(RecompContext ctx)
            {
                uint target = ctx.R14 & ~1u;
                unchecked
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                    uint r13_initial = ctx.R13;
                    // Pushes R4 and R14 as a two-word frame; the epilogue pops them one word at a
                    // time.
                    uint r13_0 = r13_initial - 8;
                    Memory.Write32(r13_0, ctx.R4);
                    Memory.Write32(r13_0 + 4, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_0, 2);
                    ctx.R13 = r13_initial - 8;

                    // ADD R4, R0, #0
                    {
                        // Keeps the threshold in R4 across the call. Adding zero always leaves C
                        // and V false; N and Z are set by the MOV that follows.
                        uint x = ctx.R0;
                        uint y = 0;
                        uint res = x + y;
                        ctx.C = res < x;
                        ctx.V = ((int)((x ^ res) & (y ^ res)) < 0);
                        ctx.R4 = res;
                    }

                    // MOV R0, #100
                    {
                        // 100 becomes the argument to DungeonRandInt.
                        uint rd = 100;
                        ctx.N = (int)rd < 0;
                        ctx.Z = rd == 0;
                        ctx.R0 = rd;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL
                    // Resume address for this call; it matches the TryResumeAt argument below.
                    ctx.R14 = (uint)(134758734u | 1);
                    Funcs.DungeonRandInt(ctx);
                    if (Recomp.IsUnwinding)
                    {
                        if (!Recomp.TryResumeAt(134758734u & ~1u)) return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // CMP
                    {
                        // Compares the roll against the threshold as signed values. Z is not
                        // updated because only BGE, which reads N and V, uses the result.
                        uint n = ctx.R0;
                        uint m = ctx.R4;
                        uint res = n - m;
                        ctx.N = (int)res < 0;
                        ctx.C = n >= m;
                        ctx.V = ((int)((n ^ m) & (n ^ res)) < 0);
                    }
                    // A roll below the threshold selects the success result 1.
                    if (ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BGE
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // MOV
                        // MOV R0, #1
                        {
                            uint rd = 1;
                            // N is written as false directly because the constant is positive.
                            ctx.N = false;
                            ctx.Z = rd == 0;
                            ctx.R0 = rd;
                        }
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // BGE
                        // MOV R0, #0
                        {
                            uint rd = 0;
                            ctx.N = false;
                            ctx.Z = rd == 0;
                            ctx.R0 = rd;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // B
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                    uint R13_val_5 = ctx.R13;
                    // Pops R4, then the saved R14 into R1; R13 rises by 8 back to its entry value.
                    uint a_5 = R13_val_5;
                    ctx.R4 = Memory.Read32(a_5, 1191724808u);
                    ctx.R13 = R13_val_5 + 4;
                    uint R13_val_6 = ctx.R13;
                    uint a_6 = R13_val_6;
                    ctx.R1 = Memory.Read32(a_6, 0u);
                    ctx.R13 = R13_val_6 + 4;
                    uint target_7 = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(target_7, (target_7 & 1) != 0);
                    if ((target_7 & ~1u) != target)
                    {
                        // Same self-range guard as in DungeonRandRange, here over this routine's
                        // 24-byte span.
                        if ((target_7 & ~1u) - 134758726u < 24) throw Recomp.JumpError("DungeonRandOutcome", 134758726u + 22, target_7);
                        Recomp.IndirectJump(ctx, target_7);
                        return;
                    }
                }
            }
            /// <summary>
            /// Performs the same steps as DungeonRandOutcome, with its own resume address, address
            /// span and error name. An edit to one routine's roll or comparison leaves the other
            /// unchanged.
            /// </summary>
            public static void DungeonRandOutcome_2(RecompContext ctx)
            {
                uint target = ctx.R14 & ~1u;
                unchecked
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                    uint r13_initial = ctx.R13;
                    uint r13_0 = r13_initial - 8;
                    Memory.Write32(r13_0, ctx.R4);
                    Memory.Write32(r13_0 + 4, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_0, 2);
                    ctx.R13 = r13_initial - 8;

                    // ADD R4, R0, #0
                    {
                        // The threshold is saved in R4; adding zero leaves C and V false.
                        uint x = ctx.R0;
                        uint y = 0;
                        uint res = x + y;
                        ctx.C = res < x;
                        ctx.V = ((int)((x ^ res) & (y ^ res)) < 0);
                        ctx.R4 = res;
                    }

                    // MOV R0, #100
                    {
                        uint rd = 100;
                        ctx.N = (int)rd < 0;
                        ctx.Z = rd == 0;
                        ctx.R0 = rd;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL
                    // Resume address specific to this routine; TryResumeAt below uses the same
                    // one.
                    ctx.R14 = (uint)(134758762u | 1);
                    Funcs.DungeonRandInt(ctx);
                    if (Recomp.IsUnwinding)
                    {
                        if (!Recomp.TryResumeAt(134758762u & ~1u)) return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // CMP
                    {
                        uint n = ctx.R0;
                        uint m = ctx.R4;
                        uint res = n - m;
                        ctx.N = (int)res < 0;
                        ctx.C = n >= m;
                        ctx.V = ((int)((n ^ m) & (n ^ res)) < 0);
                    }
                    // Success (R0 = 1) when the roll is below the threshold as signed values.
                    if (ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BGE
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // MOV
                        // MOV R0, #1
                        {
                            uint rd = 1;
                            ctx.N = false;
                            ctx.Z = rd == 0;
                            ctx.R0 = rd;
                        }
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // BGE
                        // MOV R0, #0
                        {
                            uint rd = 0;
                            ctx.N = false;
                            ctx.Z = rd == 0;
                            ctx.R0 = rd;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // B
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                    uint R13_val_5 = ctx.R13;
                    // Epilogue pops R4, then the return address into R1, undoing the 8-byte push.
                    uint a_5 = R13_val_5;
                    ctx.R4 = Memory.Read32(a_5, 1191724808u);
                    ctx.R13 = R13_val_5 + 4;
                    uint R13_val_6 = ctx.R13;
                    uint a_6 = R13_val_6;
                    ctx.R1 = Memory.Read32(a_6, 0u);
                    ctx.R13 = R13_val_6 + 4;
                    uint target_7 = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(target_7, (target_7 & 1) != 0);
                    if ((target_7 & ~1u) != target)
                    {
                        // Self-range guard over this routine's 24 bytes, reported under its own
                        // name.
                        if ((target_7 & ~1u) - 134758754u < 24) throw Recomp.JumpError("DungeonRandOutcome_2", 134758754u + 22, target_7);
                        Recomp.IndirectJump(ctx, target_7);
                        return;
                    }
                }
            }
            /// <summary>
            /// Rolls a turn count between two signed halfwords read from the address in R1, at
            /// offsets 0 and 2, and returns it in R0. The count is adjusted using the first
            /// argument and the low byte of R2. For a valid entity whose GetEntityType result is 1,
            /// with a nonzero R2 byte, IqSkillIsEnabled(entity, 18) halves the roll and
            /// AbilityIsActive(entity, 20) caps it at 5. A roll of 127 is exempt from both. Any
            /// result of 0 or less is then raised to 1.
            /// </summary>
            public static void CalculateStatusTurns(RecompContext ctx)
            {
                uint target = ctx.R14 & ~1u;
                unchecked
                {
                    // Entry cost covers the whole prologue, and events are checked once before the
                    // body.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 4, 0, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                    uint r13_initial = ctx.R13;
                    // Four-word frame holding R4, R5, R6 and R14, with R14 at offset 12 for the
                    // final pop.
                    uint r13_0 = r13_initial - 16;
                    Memory.Write32(r13_0, ctx.R4);
                    Memory.Write32(r13_0 + 4, ctx.R5);
                    Memory.Write32(r13_0 + 8, ctx.R6);
                    Memory.Write32(r13_0 + 12, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_0, 4);
                    ctx.R13 = r13_initial - 16;

                    // ADD R5, R0, #0
                    {
                        // R5 keeps the first argument, because each later call takes it again in
                        // R0.
                        uint x = ctx.R0;
                        uint y = 0;
                        uint res = x + y;
                        ctx.V = ((int)((x ^ res) & (y ^ res)) < 0);
                        ctx.R5 = res;
                    }

                    // LSL R2, R2, #24
                    ctx.R2 = ctx.R2 << 24;

                    // LSR R6, R2, #24
                    {
                        // Together with the shift before it, keeps only the low byte of R2 in R6,
                        // so 0x1234 becomes 0x34. C takes bit 23 of the shifted value, which is
                        // the last bit shifted out.
                        uint result = ctx.R2 >> 24;
                        ctx.C = (ctx.R2 & 0x00800000) != 0;
                        ctx.R6 = result;
                    }

                    // MOV R2, #0
                    ctx.R2 = 0;
                    // LDSH R0, [R1, R2]
                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R2, 1586060937u);
                    // MOV R2, #2
                    {
                        // Offset 2 selects the second halfword. The next load still uses the
                        // original R1 as its base, because the address is computed before R1 is
                        // overwritten.
                        uint rd = 2;
                        ctx.N = (int)rd < 0;
                        ctx.Z = rd == 0;
                        ctx.R2 = rd;
                    }
                    // LDSH R1, [R1, R2]
                    ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R2, 4291231686u);
                    // R0 and R1 now hold the two sign-extended bounds; for example, halfwords
                    // 0xFFFE and 0x0003 give -2 and 3. DungeonRandRange then returns a value
                    // between them.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL
                    ctx.R14 = (uint)(134758800u | 1);
                    Funcs.DungeonRandRange(ctx);
                    if (Recomp.IsUnwinding)
                    {
                        if (!Recomp.TryResumeAt(134758800u & ~1u)) return;
                    }
                    // R4 takes the rolled count, and R0 is reloaded with the saved first argument
                    // for EntityIsValid.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // ADD
                    // ADD R4, R0, #0
                    ctx.R4 = ctx.R0;
                    // ADD R0, R5, #0
                    {
                        uint x = ctx.R5;
                        uint y = 0;
                        uint res = x + y;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = res < x;
                        ctx.V = ((int)((x ^ res) & (y ^ res)) < 0);
                        ctx.R0 = res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL
                    ctx.R14 = (uint)(134758808u | 1);
                    Funcs.EntityIsValid(ctx);
                    if (Recomp.IsUnwinding)
                    {
                        if (!Recomp.TryResumeAt(134758808u & ~1u)) return;
                    }
                    // Only the low byte of the boolean result counts: shifting left by 24 drops
                    // the upper bits before the zero test, so 0x100 reads as false.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // LSL
                    // LSL R0, R0, #24
                    ctx.R0 = ctx.R0 << 24;
                    // CMP R0, #0
                    {
                        ctx.Z = ctx.R0 == 0;
                    }
                    // An invalid entity skips every adjustment and goes straight to the
                    // lower-bound check.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BEQ
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // BEQ
                        // ADD R0, R5, #0
                        {
                            uint x = ctx.R5;
                            uint y = 0;
                            uint res = x + y;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0;
                            ctx.C = res < x;
                            ctx.V = ((int)((x ^ res) & (y ^ res)) < 0);
                            ctx.R0 = res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL
                        ctx.R14 = (uint)(134758820u | 1);
                        Funcs.GetEntityType(ctx);
                        if (Recomp.IsUnwinding)
                        {
                            if (!Recomp.TryResumeAt(134758820u & ~1u)) return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // CMP
                        // CMP R0, #1
                        ctx.Z = ctx.R0 - 1 == 0;
                        // Unlike the boolean checks, the type is compared as the full 32-bit value
                        // against 1.
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BNE
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // BNE
                            // CMP R6, #0
                            ctx.Z = ctx.R6 == 0;
                            // A zero low byte in the third argument skips both the IQ and the
                            // ability adjustments.
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BEQ
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // BEQ
                                // ADD R0, R5, #0
                                {
                                    uint x = ctx.R5;
                                    uint y = 0;
                                    uint res = x + y;
                                    ctx.C = res < x;
                                    ctx.V = ((int)((x ^ res) & (y ^ res)) < 0);
                                    ctx.R0 = res;
                                }
                                // MOV R1, #18
                                {
                                    // R1 = 18 is IqSkillIsEnabled's second argument, with the
                                    // entity in R0.
                                    uint rd = 18;
                                    ctx.N = (int)rd < 0;
                                    ctx.Z = rd == 0;
                                    ctx.R1 = rd;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL
                                ctx.R14 = (uint)(134758836u | 1);
                                Funcs.IqSkillIsEnabled(ctx);
                                if (Recomp.IsUnwinding)
                                {
                                    if (!Recomp.TryResumeAt(134758836u & ~1u)) return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // LSL
                                // LSL R0, R0, #24
                                ctx.R0 = ctx.R0 << 24;
                                // CMP R0, #0
                                {
                                    ctx.Z = ctx.R0 == 0;
                                }
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BEQ
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // BEQ
                                    // CMP R4, #127
                                    {
                                        // A roll of exactly 127 is left untouched by the halving;
                                        // any other value goes on to be halved.
                                        ctx.Z = ctx.R4 == 127;
                                    }
                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BEQ
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // BEQ
                                        // Signed halving that rounds toward zero. Adding the sign
                                        // bit before the arithmetic shift makes 7 give 3 and -7
                                        // give -3, where a bare shift would give -4.
                                        ctx.R0 = ctx.R4 >> 31;
                                        ctx.R0 = ctx.R4 + ctx.R0;
                                        ctx.R4 = (uint)((int)ctx.R0 >> 1);
                                    }
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // ADD
                                // ADD R0, R5, #0
                                {
                                    // The ability check runs whether or not the IQ check passed,
                                    // and it sees the possibly halved R4.
                                    uint x = ctx.R5;
                                    uint y = 0;
                                    uint res = x + y;
                                    ctx.C = res < x;
                                    ctx.V = ((int)((x ^ res) & (y ^ res)) < 0);
                                    ctx.R0 = res;
                                }
                                // MOV R1, #20
                                {
                                    // R1 = 20 is AbilityIsActive's second argument.
                                    uint rd = 20;
                                    ctx.N = (int)rd < 0;
                                    ctx.Z = rd == 0;
                                    ctx.R1 = rd;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL
                                ctx.R14 = (uint)(134758860u | 1);
                                Funcs.AbilityIsActive(ctx);
                                if (Recomp.IsUnwinding)
                                {
                                    if (!Recomp.TryResumeAt(134758860u & ~1u)) return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // LSL
                                // LSL R0, R0, #24
                                ctx.R0 = ctx.R0 << 24;
                                // CMP R0, #0
                                {
                                    ctx.Z = ctx.R0 == 0;
                                }
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BEQ
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // BEQ
                                    // CMP R4, #127
                                    {
                                        // 127 is exempt again, this time from the cap.
                                        ctx.Z = ctx.R4 == 127;
                                    }
                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BEQ
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // BEQ
                                        // CMP R4, #4
                                        {
                                            uint n = ctx.R4;
                                            uint m = 4;
                                            uint res = n - m;
                                            ctx.N = (int)res < 0;
                                            ctx.Z = res == 0;
                                            ctx.V = ((int)((n ^ m) & (n ^ res)) < 0);
                                        }
                                        // Values of 4 or less, as signed numbers, are kept;
                                        // anything above 4 becomes 5. So 9 becomes 5, and 5 stays
                                        // 5.
                                        if (ctx.Z || ctx.N != ctx.V)
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BLE
                                        }
                                        else
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // BLE
                                            // MOV R4, #5
                                            ctx.R4 = 5;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // CMP
                    {
                        // Final floor applied on every path: a count of 0 or below, including a
                        // negative roll, becomes 1. For example, -3 returns 1.
                        uint n = ctx.R4;
                        uint m = 0;
                        uint res = n - m;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.V = ((int)((n ^ m) & (n ^ res)) < 0);
                    }
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BGT
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // BGT
                        // MOV R4, #1
                        ctx.R4 = 1;
                    }
                    // Epilogue cost; the count then moves to R0 as the return value before the
                    // saved registers are restored.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    // ADD R0, R4, #0
                    {
                        uint x = ctx.R4;
                        uint y = 0;
                        uint res = x + y;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = res < x;
                        ctx.V = ((int)((x ^ res) & (y ^ res)) < 0);
                        ctx.R0 = res;
                    }
                    uint R13_val_9 = ctx.R13;
                    uint a_9 = R13_val_9;
                    // Restores R4, R5 and R6 from the frame. This overwrites the count in R4 only
                    // after it has been copied to R0.
                    ctx.R4 = Memory.Read32(a_9, 1191724808u);
                    ctx.R5 = Memory.Read32(a_9 + 4, 1191724808u);
                    ctx.R6 = Memory.Read32(a_9 + 8, 1191724808u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(a_9, 3);
                    ctx.R13 = R13_val_9 + 12;
                    uint R13_val_10 = ctx.R13;
                    uint a_10 = R13_val_10;
                    // R1 takes the saved R14, so R1 is not preserved across this method.
                    ctx.R1 = Memory.Read32(a_10, 0u);
                    ctx.R13 = R13_val_10 + 4;
                    uint target_11 = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(target_11, (target_11 & 1) != 0);
                    if ((target_11 & ~1u) != target)
                    {
                        // Self-range guard over this routine's 108-byte span.
                        if ((target_11 & ~1u) - 134758782u < 108) throw Recomp.JumpError("CalculateStatusTurns", 134758782u + 106, target_11);
                        Recomp.IndirectJump(ctx, target_11);
                        return;
                    }
                }
            }
        }
    }
}
