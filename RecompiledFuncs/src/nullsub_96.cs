/*
 * These routines run guest code against a shared RecompContext register file. Every fetch and jump
 * is charged to Scheduler.Cycles, and Recomp.HandleEvents runs whenever the count reaches
 * Scheduler.NextEvent. nullsub_96 only returns to R14. sub_806F910 walks four table words reached
 * through the word at 0x203B418, gives each one EntityIsValid accepts a running 16-bit value, and
 * marks a six-byte array at 0x202EE70. IsMonsterRecruitable turns a signed 16-bit argument in R0
 * into 0 or 1 using flag bytes, an exclusion list and helper calls. After each helper call,
 * Recomp.IsUnwinding decides whether the routine stops or resumes.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Charges one fetch, services any due events, then returns to R14 with no other work.
            /// </summary>
            public static void nullsub_96(RecompContext ctx) {
                // The low bit is cleared here and again on the target at the end, so a return
                // address differing only in that bit still counts as a plain return.
                var original_r14 = ctx.R14 & ~1u;
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                var target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
                // Only a target that differs from the entry R14 after masking is dispatched
                // through Recomp.IndirectJump; a matching one just leaves the method.
                if ((target & ~1u) != original_r14)
                    Recomp.IndirectJump(ctx, target);
            }
            
            
            // Address: 806F910
            public static void sub_806F910(RecompContext ctx) {
                // Masked return address captured before any call can overwrite R14; the exit code
                // compares the popped return address against it.
                var original_r14 = ctx.R14 & ~1u;
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                var original_r13 = ctx.R13;
                // Stores R4–R7 and R14 at ascending addresses from the new R13, so the epilogue
                // can reload them in the same order with R14's slot last.
                ctx.R13 -= 20;
                AGBModern.Memory.Write32(ctx.R13, ctx.R4);
                AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R5);
                AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R6);
                AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R7);
                AGBModern.Memory.Write32(ctx.R13 + 16, ctx.R14);
                // The five stores form one sequential burst, so CPUTiming.SequentialSaving takes
                // back cycles already charged for them individually.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
                ctx.R13 = original_r13 - 20;
                // R8 is pushed through R7 as a sixth word just below the first five; the epilogue
                // pops it first, into R3, and copies it back to R8.
                ctx.R7 = ctx.R8;
                AGBModern.Memory.Write32(ctx.R13 - 4, ctx.R7);
                ctx.R13 -= 4;
                // R5 counts slots claimed in the array at 0x202EE70 (0 to 6), R6 indexes the
                // table, and R7 is the running value that starts at 64 and grows by 16 per claimed
                // slot.
                ctx.R5 = 0;
                ctx.R6 = 0;
                ctx.R7 = 64;
                // One pass per table index R6; the exit test at the bottom makes R6 take the
                // values 0, 1, 2 and 3.
                while (true) {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    // The address read is the word at 0x203B418 plus 79228 plus R6*4; for R6 = 2
                    // the offset is 79236.
                    ctx.R0 = 0x203B418;
                    ctx.R0 = Loads.Word(ctx.R0, 0x4A234A23);
                    ctx.R1 = ctx.R6 << 2;
                    ctx.R2 = 79228;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R4 = Loads.Word(ctx.R0, 0xF7D5F7D5);
                    {
                        // Adding zero copies R4 into R0, the argument register for EntityIsValid,
                        // and sets the flags from the pointer value.
                        var tmp0 = ctx.R4;
                        var tmp1 = 0u;
                        var tmp2 = tmp0 + tmp1;
                        ctx.N = ((int)tmp2 < 0); ctx.Z = (tmp2 == 0); ctx.C = (tmp2 < tmp0); ctx.V = ((int)((tmp0 ^ tmp2) & (tmp1 ^ tmp2)) < 0); ctx.R0 = tmp2;
                    }
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 holds the return address with its low bit set; the unwinder below
                    // resumes at that address minus one.
                    ctx.R14 = 0x806F931;
                    Funcs.EntityIsValid(ctx);
                    // Call return unwinder
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806F930))
                        return;
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // Only the low byte of the helper's result is tested: shifting left by 24
                    // turns a result of 0x100 into zero, so that result is treated as rejected.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R1 = ctx.R6 + 1;
                    ctx.R8 = ctx.R1;
                    {
                        var tmp0 = ctx.R0;
                        var tmp1 = 0u;
                        var tmp2 = tmp0 - tmp1;
                        ctx.Z = (tmp2 == 0); ctx.C = (tmp0 >= tmp1); ctx.V = ((int)((tmp0 ^ tmp1) & (tmp0 ^ tmp2)) < 0);
                    }
                    // A rejected pointer skips all writes and helper calls, so it neither claims
                    // slots nor moves R7.
                    if (ctx.Z) {
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 3, 0, 2);
                        // Follows the pointer stored at R4+112 and passes the signed halfword at
                        // offset 4 of that block to GetBodySize.
                        ctx.R0 = Loads.Word(ctx.R4 + 112, 0x5E805E80);
                        ctx.R2 = 4;
                        ctx.N = ((ctx.R2 & 0x80000000) != 0); ctx.Z = (ctx.R2 == 0);
                        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0xF8C4F8C4);
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806F945;
                        Funcs.GetBodySize(ctx);
                        // Call return unwinder
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806F944))
                            return;
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 4, 3, 3, 0);
                        // R1 keeps only the low byte of GetBodySize's result, and it is used as
                        // the number of slots to claim.
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R1 = ctx.R0 >> 24;
                        ctx.R0 = ctx.R4;
                        ctx.R0 = ctx.R0 + 104;
                        // The halfword at R4+104 gets R7 before the inner loop advances it, so
                        // with sizes 1 and 2 the first accepted pointer gets 64, the second 80,
                        // and R7 ends at 112.
                        AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R7);
                        // The pointer at R4+112 is reloaded before each byte store; the table
                        // index R6 goes to offset 359 of that block and the size byte R1 to offset
                        // 360.
                        ctx.R0 = Loads.Word(ctx.R4 + 112, 0x18801880);
                        ctx.R2 = 359;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R6);
                        ctx.R0 = Loads.Word(ctx.R4 + 112, 0x18801880);
                        ctx.R2 = ctx.R2 + 1;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
                        {
                            var tmp0 = ctx.R1;
                            ctx.Z = (tmp0 == 0);
                        }
                        // A size of zero skips the claim loop; without this test the countdown
                        // would start by wrapping R1 below zero.
                        if (ctx.Z) {
                            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R3 = 0x202EE70;
                            ctx.R2 = 1;
                            // Runs exactly R1 times, counting R1 down to zero.
                            while (true) {
                                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                if (Scheduler.Cycles >= Scheduler.NextEvent)
                                    Recomp.HandleEvents(ctx);
                                {
                                    var tmp0 = ctx.R5;
                                    var tmp1 = 5u;
                                    var tmp2 = tmp0 - tmp1;
                                    ctx.N = ((int)tmp2 < 0); ctx.Z = (tmp2 == 0); ctx.V = ((int)((tmp0 ^ tmp1) & (tmp0 ^ tmp2)) < 0);
                                }
                                // The branch is taken when R5 is above 5 (signed). Once six slots
                                // are claimed, remaining iterations only count down R1 and R7
                                // stops growing. From R5 = 4 with R1 = 3, slots 4 and 5 get 1, R7
                                // rises by 32, and R5 ends at 6.
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                                    ctx.R0 = ctx.R5 + ctx.R3;
                                    AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R2);
                                    ctx.R7 = ctx.R7 + 16;
                                    ctx.R5 = ctx.R5 + 1;
                                }
                                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R1 = ctx.R1 - 1;
                                {
                                    var tmp0 = ctx.R1;
                                    ctx.Z = (tmp0 == 0);
                                }
                                if (ctx.Z) {
                                    break;
                                }
                                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            // R0 again receives the pointer from R4 as the argument for
                            // sub_806CEBC.
                            var tmp0 = ctx.R4;
                            var tmp1 = 0u;
                            var tmp2 = tmp0 + tmp1;
                            ctx.N = ((int)tmp2 < 0); ctx.Z = (tmp2 == 0); ctx.C = (tmp2 < tmp0); ctx.V = ((int)((tmp0 ^ tmp2) & (tmp1 ^ tmp2)) < 0); ctx.R0 = tmp2;
                        }
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806F97F;
                        Funcs.sub_806CEBC(ctx);
                        // Call return unwinder
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806F97E))
                            return;
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        // The low byte of sub_806CEBC's result becomes the second argument in R1,
                        // with the same pointer in R0, for sub_806CCB4.
                        ctx.R1 = ctx.R0;
                        ctx.R1 = ctx.R1 << 24;
                        ctx.R1 = ctx.R1 >> 24;
                        {
                            var tmp0 = ctx.R4;
                            var tmp1 = 0u;
                            var tmp2 = tmp0 + tmp1;
                            ctx.N = ((int)tmp2 < 0); ctx.Z = (tmp2 == 0); ctx.C = (tmp2 < tmp0); ctx.V = ((int)((tmp0 ^ tmp2) & (tmp1 ^ tmp2)) < 0); ctx.R0 = tmp2;
                        }
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806F98B;
                        Funcs.sub_806CCB4(ctx);
                        // Call return unwinder
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806F98A))
                            return;
                    }
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Reloaded from R8 because the helper calls may change R6, while R8 was set to
                    // the next index before them.
                    ctx.R6 = ctx.R8;
                    {
                        var tmp0 = ctx.R6;
                        var tmp1 = 3u;
                        var tmp2 = tmp0 - tmp1;
                        ctx.N = ((int)tmp2 < 0); ctx.Z = (tmp2 == 0); ctx.V = ((int)((tmp0 ^ tmp1) & (tmp0 ^ tmp2)) < 0);
                    }
                    // Leaves the loop once R6 is greater than 3 (signed), after indices 0 through
                    // 3 have been examined.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // If all six slots were claimed, there is nothing to clear and the fill loop
                    // is skipped.
                    var tmp0 = ctx.R5;
                    var tmp1 = 5u;
                    var tmp2 = tmp0 - tmp1;
                    ctx.N = ((int)tmp2 < 0); ctx.Z = (tmp2 == 0); ctx.C = (tmp0 >= tmp1); ctx.V = ((int)((tmp0 ^ tmp1) & (tmp0 ^ tmp2)) < 0);
                }
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R2 = 0x202EE70;
                    ctx.R1 = 0;
                    // Writes zero to every slot from R5 through 5. With R5 = 3, slots 3, 4 and 5
                    // are cleared, so each of the six bytes ends as 1 if claimed or 0 if not.
                    while (true) {
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                            Recomp.HandleEvents(ctx);
                        ctx.R0 = ctx.R5 + ctx.R2;
                        AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
                        ctx.R5 = ctx.R5 + 1;
                        {
                            var tmp0 = ctx.R5;
                            var tmp1 = 5u;
                            var tmp2 = tmp0 - tmp1;
                            ctx.N = ((int)tmp2 < 0); ctx.Z = (tmp2 == 0); ctx.C = (tmp0 >= tmp1); ctx.V = ((int)((tmp0 ^ tmp1) & (tmp0 ^ tmp2)) < 0);
                        }
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
                var original_r13_2 = ctx.R13;
                // The first pop returns the word pushed from R8, restoring R8 through R3 before
                // R4–R7 are reloaded.
                ctx.R3 = AGBModern.Memory.Read32(original_r13_2, 0xBCF0BCF0);
                ctx.R13 += 4;
                ctx.R8 = ctx.R3;
                var original_r13_3 = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(original_r13_3, 0x47004700);
                ctx.R5 = AGBModern.Memory.Read32(original_r13_3 + 4, 0x47004700);
                ctx.R6 = AGBModern.Memory.Read32(original_r13_3 + 8, 0x47004700);
                ctx.R7 = AGBModern.Memory.Read32(original_r13_3 + 12, 0x47004700);
                // As with the prologue, the four reloads count as one sequential burst and the
                // saving is subtracted.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(original_r13_3, 4);
                ctx.R13 += 16;
                var original_r13_4 = ctx.R13;
                // The saved R14 is popped into R0 and used as the jump target.
                ctx.R0 = AGBModern.Memory.Read32(original_r13_4, 0xB418B418);
                ctx.R13 += 4;
                var target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
                // A changed target inside 0x806F912 up to, but not including, 0x806F9BC raises
                // Recomp.JumpError. Unsigned subtraction makes any lower address wrap to a large
                // value that fails the test, so only addresses beyond the entry and past this
                // range reach IndirectJump.
                if ((target & ~1u) != original_r14)
                    if ((target & ~1u) - 0x806F912 < 170u) {
                        throw Recomp.JumpError("sub_806F910", 0x806F9AA, target);
                    }
                    else {
                        Recomp.IndirectJump(ctx, target);
                    }
            }
            
            // Address: 806F9BC
            public static void IsMonsterRecruitable(RecompContext ctx) {
                // Masked entry return address, compared with the popped target at the end.
                var original_r14 = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 2, 3, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                var original_r13 = ctx.R13;
                // Three words are pushed, then 12 more bytes are reserved as a local buffer at
                // R13. GetFriendAreaCapacity2 receives this buffer in R1, and its byte at offset 4
                // is read afterwards.
                ctx.R13 -= 12;
                AGBModern.Memory.Write32(ctx.R13, ctx.R4);
                AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R5);
                AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
                ctx.R13 = original_r13 - 12;
                ctx.R13 -= 12;
                // Shift left then arithmetic shift right sign-extends the low halfword; 0x0001FFFF
                // becomes 0xFFFFFFFF (-1), so only the low 16 bits of the argument matter.
                ctx.R0 = ctx.R0 << 16;
                ctx.R4 = (uint)((int)ctx.R0 >> 16);
                ctx.R5 = 0x203B418;
                ctx.R0 = Loads.Word(ctx.R5, 0xC900C9);
                ctx.R1 = 203;
                ctx.R1 = ctx.R1 << 3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 0xD033D033);
                // Starts false, and every path that never sets it produces 0.
                var returnTrue = false;
                {
                    var tmp0 = ctx.R0;
                    var tmp1 = 0u;
                    var tmp2 = tmp0 - tmp1;
                    ctx.Z = (tmp2 == 0); ctx.C = (tmp0 >= tmp1); ctx.V = ((int)((tmp0 ^ tmp1) & (tmp0 ^ tmp2)) < 0);
                }
                // A zero flag byte makes the result 0 without calling any helper.
                if (ctx.Z) {
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        var tmp0 = ctx.R4;
                        var tmp1 = 0u;
                        var tmp2 = tmp0 + tmp1;
                        ctx.N = ((int)tmp2 < 0); ctx.Z = (tmp2 == 0); ctx.C = (tmp2 < tmp0); ctx.V = ((int)((tmp0 ^ tmp2) & (tmp1 ^ tmp2)) < 0); ctx.R0 = tmp2;
                    }
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806F9DB;
                    Funcs.MonCutsceneCompleted(ctx);
                    // Call return unwinder
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806F9DA))
                        return;
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of MonCutsceneCompleted's result is tested; zero gives 0.
                    ctx.R0 = ctx.R0 << 24;
                    {
                        var tmp0 = ctx.R0;
                        var tmp1 = 0u;
                        var tmp2 = tmp0 - tmp1;
                        ctx.Z = (tmp2 == 0); ctx.C = (tmp0 >= tmp1); ctx.V = ((int)((tmp0 ^ tmp1) & (tmp0 ^ tmp2)) < 0);
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            // Only for an argument of 151 is the second flag byte consulted.
                            var tmp0 = ctx.R4 - 151;
                            ctx.Z = (tmp0 == 0);
                        }
                        var checkSpecies = true;
                        if (!ctx.Z) {
                            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                            ctx.R0 = Loads.Word(ctx.R5, 0xC900C9);
                            ctx.R1 = 207;
                            ctx.R1 = ctx.R1 << 3;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 0xD024D024);
                            {
                                var tmp0 = ctx.R0;
                                var tmp1 = 1u;
                                var tmp2 = tmp0 - tmp1;
                                ctx.Z = (tmp2 == 0); ctx.C = (tmp0 >= tmp1); ctx.V = ((int)((tmp0 ^ tmp1) & (tmp0 ^ tmp2)) < 0);
                            }
                            // For 151, a byte equal to exactly 1 at word plus 207<<3 = 1656 forces
                            // 0; any other value continues to the list checks.
                            if (ctx.Z) {
                                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                checkSpecies = false;
                            }
                        }
                        if (checkSpecies) {
                            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // 204<<1 = 408. The list 408, 409, 417, 418 (209<<1) and 419 each
                            // gives 0; values 410 through 416 are not excluded and go on to
                            // GetUnk12.
                            ctx.R0 = 204;
                            ctx.R0 = ctx.R0 << 1;
                            {
                                var tmp0 = ctx.R4;
                                var tmp1 = ctx.R0;
                                var tmp2 = tmp0 - tmp1;
                                ctx.Z = (tmp2 == 0); ctx.C = (tmp0 >= tmp1); ctx.V = ((int)((tmp0 ^ tmp1) & (tmp0 ^ tmp2)) < 0);
                            }
                            if (ctx.Z) {
                                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                                ctx.R0 = 409;
                                {
                                    var tmp0 = ctx.R4;
                                    var tmp1 = ctx.R0;
                                    var tmp2 = tmp0 - tmp1;
                                    ctx.Z = (tmp2 == 0); ctx.C = (tmp0 >= tmp1); ctx.V = ((int)((tmp0 ^ tmp1) & (tmp0 ^ tmp2)) < 0);
                                }
                                if (ctx.Z) {
                                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                                    ctx.R0 = 417;
                                    {
                                        var tmp0 = ctx.R4;
                                        var tmp1 = ctx.R0;
                                        var tmp2 = tmp0 - tmp1;
                                        ctx.Z = (tmp2 == 0); ctx.C = (tmp0 >= tmp1); ctx.V = ((int)((tmp0 ^ tmp1) & (tmp0 ^ tmp2)) < 0);
                                    }
                                    if (ctx.Z) {
                                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else {
                                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                        ctx.R0 = 209;
                                        ctx.R0 = ctx.R0 << 1;
                                        {
                                            var tmp0 = ctx.R4;
                                            var tmp1 = ctx.R0;
                                            var tmp2 = tmp0 - tmp1;
                                            ctx.Z = (tmp2 == 0); ctx.C = (tmp0 >= tmp1); ctx.V = ((int)((tmp0 ^ tmp1) & (tmp0 ^ tmp2)) < 0);
                                        }
                                        if (ctx.Z) {
                                            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else {
                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                                            ctx.R0 = 419;
                                            {
                                                var tmp0 = ctx.R4;
                                                var tmp1 = ctx.R0;
                                                var tmp2 = tmp0 - tmp1;
                                                ctx.Z = (tmp2 == 0); ctx.C = (tmp0 >= tmp1); ctx.V = ((int)((tmp0 ^ tmp1) & (tmp0 ^ tmp2)) < 0);
                                            }
                                            if (ctx.Z) {
                                                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else {
                                                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                {
                                                    var tmp0 = ctx.R4;
                                                    var tmp1 = 0u;
                                                    var tmp2 = tmp0 + tmp1;
                                                    ctx.N = ((int)tmp2 < 0); ctx.Z = (tmp2 == 0); ctx.C = (tmp2 < tmp0); ctx.V = ((int)((tmp0 ^ tmp2) & (tmp1 ^ tmp2)) < 0); ctx.R0 = tmp2;
                                                }
                                                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 0x806FA1B;
                                                Funcs.GetUnk12(ctx);
                                                // Call return unwinder
                                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806FA1A))
                                                    return;
                                                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                ctx.R0 = ctx.R0 << 24;
                                                {
                                                    var tmp0 = ctx.R0;
                                                    var tmp1 = 0u;
                                                    var tmp2 = tmp0 - tmp1;
                                                    ctx.Z = (tmp2 == 0); ctx.C = (tmp0 >= tmp1); ctx.V = ((int)((tmp0 ^ tmp1) & (tmp0 ^ tmp2)) < 0);
                                                }
                                                // A nonzero low byte from GetUnk12 gives 1 without
                                                // the friend-area calls.
                                                if (!ctx.Z) {
                                                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    returnTrue = true;
                                                }
                                                else {
                                                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                    {
                                                        var tmp0 = ctx.R4;
                                                        var tmp1 = 0u;
                                                        var tmp2 = tmp0 + tmp1;
                                                        ctx.N = ((int)tmp2 < 0); ctx.Z = (tmp2 == 0); ctx.C = (tmp2 < tmp0); ctx.V = ((int)((tmp0 ^ tmp2) & (tmp1 ^ tmp2)) < 0); ctx.R0 = tmp2;
                                                    }
                                                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    ctx.R14 = 0x806FA27;
                                                    Funcs.GetFriendArea(ctx);
                                                    // Call return unwinder
                                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806FA26))
                                                        return;
                                                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                                                    // R0 keeps the low byte of GetFriendArea's result,
                                                    // and C takes bit 23, the last bit shifted out.
                                                    ctx.R0 = ctx.R0 << 24;
                                                    ctx.R1 = ctx.R0 >> 24;
                                                    ctx.C = ((ctx.R0 & 0x00800000) != 0);
                                                    ctx.R0 = ctx.R1;
                                                    // GetFriendAreaCapacity2 receives the friend-area
                                                    // byte in R0, the local buffer in R1, and zero in R2
                                                    // and R3.
                                                    ctx.R1 = ctx.R13;
                                                    ctx.R2 = 0;
                                                    ctx.N = ((ctx.R2 & 0x80000000) != 0); ctx.Z = (ctx.R2 == 0);
                                                    ctx.R3 = ctx.R2;
                                                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    ctx.R14 = 0x806FA35;
                                                    Funcs.GetFriendAreaCapacity2(ctx);
                                                    // Call return unwinder
                                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806FA34))
                                                        return;
                                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                                    ctx.R0 = ctx.R13;
                                                    // A nonzero byte at offset 4 of the buffer gives 1;
                                                    // zero falls through to 0.
                                                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 4, 0xD109D109);
                                                    {
                                                        var tmp0 = ctx.R0;
                                                        var tmp1 = 0u;
                                                        var tmp2 = tmp0 - tmp1;
                                                        ctx.Z = (tmp2 == 0); ctx.C = (tmp0 >= tmp1); ctx.V = ((int)((tmp0 ^ tmp1) & (tmp0 ^ tmp2)) < 0);
                                                    }
                                                    if (!ctx.Z) {
                                                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        returnTrue = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The 0 or 1 result is placed in R0 with N and Z set from it.
                if (!returnTrue) {
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    ctx.N = ((ctx.R0 & 0x80000000) != 0); ctx.Z = (ctx.R0 == 0);
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 1;
                    ctx.N = ((ctx.R0 & 0x80000000) != 0); ctx.Z = (ctx.R0 == 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // The local buffer is released first so that the following reads hit the saved R4
                // and R5.
                ctx.R13 += 12;
                var original_r13_2 = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(original_r13_2, 0x47084708);
                ctx.R5 = AGBModern.Memory.Read32(original_r13_2 + 4, 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(original_r13_2, 2);
                ctx.R13 += 8;
                var original_r13_3 = ctx.R13;
                // The return address is popped into R1 rather than R0, so the 0 or 1 result in R0
                // survives the return.
                ctx.R1 = AGBModern.Memory.Read32(original_r13_3, 0);
                ctx.R13 += 4;
                var target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
                // A changed target within the 156 bytes from 0x806F9BE raises Recomp.JumpError;
                // any other changed target goes through IndirectJump.
                if ((target & ~1u) != original_r14)
                    if ((target & ~1u) - 0x806F9BE < 156u) {
                        throw Recomp.JumpError("IsMonsterRecruitable", 0x806FA58, target);
                    }
                    else {
                        Recomp.IndirectJump(ctx, target);
                    }
            }
        }
    }
}
