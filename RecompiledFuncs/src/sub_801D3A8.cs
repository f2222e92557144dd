/*
 * Reads a selector through a pointer stored at 33796688, namely the word 16 bytes into the
 * structure it points to. For values 0 to 12 the selector indexes a table of words at 134337484,
 * and the entry chosen picks one case; each case loads arguments into ctx registers, often from
 * that structure, and calls one routine, while a larger selector calls nothing. Guest registers
 * and NZCV flags live in ctx, memory goes through Loads and AGBModern.Memory, and each step adds
 * to AGBModern.Scheduler.Cycles. Every call sets R14 first and may end the method early through an
 * unwind check; otherwise the pushed R4–R6 and return word are popped at the end.
 */
using System;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes all input from ctx and guest memory and returns nothing to C#; results are
            /// left in ctx registers, guest memory and AGBModern.Scheduler.Cycles. R13 must point
            /// at memory with at least 24 writable bytes below it, since 16 bytes of saved
            /// registers and 8 bytes of call arguments are placed there.
            /// </summary>
            public static void sub_801D3A8(RecompContext ctx)
            {
                // Every uint add, subtract and shift here wraps modulo 2^32 instead of throwing,
                // which the carry and overflow computations below rely on.
                unchecked
                {
                    // Entry return address with bit 0 cleared (1001 becomes 1000); the epilogue
                    // compares the popped return word, also with bit 0 cleared, against this to
                    // choose between a plain C# return and an indirect jump.
                    var temp__temp_lr = ((uint)(ctx.R14)) & 4294967294U;
                    // This is the only place in the method where Cycles is compared with
                    // NextEvent, so any event that comes due later in the method is not handled
                    // here.
                    AGBModern.Scheduler.Cycles += (((int)(3)) + ((int)(ROMFetch(3, 2, 2, 2, 1))));
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    {
                        HandleEvents(ctx);
                    }

                    var temp__temp_sp = ((uint)(ctx.R13));
                    // The four saved words go from R13-16 up to R13-4, lowest address first: R4 at
                    // -16, R5 at -12, R6 at -8, R14 at -4. The epilogue reads them back in the
                    // same order.
                    var temp__addr = ((uint)((((uint)(temp__temp_sp)) - 16U)));
                    AGBModern.Memory.Write32((((uint)(temp__addr))), ((uint)(ctx.R4)));
                    AGBModern.Memory.Write32((((uint)(((uint)(temp__addr)) + 4))), ((uint)(ctx.R5)));
                    AGBModern.Memory.Write32((((uint)(((uint)(temp__addr)) + 8))), ((uint)(ctx.R6)));
                    AGBModern.Memory.Write32((((uint)(((uint)(temp__addr)) + 12))), ((uint)(ctx.R14)));
                    // Subtracts what SequentialSaving returns for four consecutive word writes
                    // starting at temp__addr, adjusting the time charged for this block of stores.
                    AGBModern.Scheduler.Cycles -= (SequentialSaving(temp__addr, 4));
                    ctx.R13 = (uint)((((uint)(temp__temp_sp)) - 16U));
                    // The extra 8 bytes leave two words at R13+0 and R13+4 that the case at
                    // 134337536U fills before calling sub_8012D60; the epilogue adds the same 8
                    // back before popping.
                    ctx.R13 -= 8; /* alloc: 8 */

                    ctx.R1 = ((uint)(33796688U)); /* 33796688 */

                    // The selector takes two loads: the word at 33796688 is a pointer, and the
                    // word 16 bytes past that pointer is the selector.
                    ctx.R0 = Loads.Word(((uint)(ctx.R1)) + 0, 470686734); 

                    ctx.R0 = Loads.Word(((uint)(((uint)(ctx.R0)) + 16)), 671885324); 

                    // R6 keeps 33796688 for the rest of the method. It was saved in the prologue
                    // and is restored in the epilogue, and the cases reload the structure pointer
                    // through it because R0 is overwritten by the table lookup and by calls.
                    ctx.R6 = ((uint)(ctx.R1)); /* 33796688 */

                    var temp__cmp_lhs = ((uint)(ctx.R0));
                    var temp__cmp_rhs = 12U;
                    // Flags as for R0 - 12: C is set when R0 >= 12 unsigned, Z when R0 == 12, and
                    // V when the operands differ in sign and the result's sign differs from R0's.
                    var temp__cmp_diff = temp__cmp_lhs - temp__cmp_rhs;
                    ctx.N = ((int)(temp__cmp_diff)) < 0;
                    ctx.Z = temp__cmp_diff == 0U;
                    ctx.C = temp__cmp_lhs >= temp__cmp_rhs;
                    ctx.V = ((int)((temp__cmp_lhs ^ temp__cmp_rhs) & (temp__cmp_lhs ^ temp__cmp_diff))) < 0;

                    // Taken when R0 < 12 (C clear) or R0 == 12 (Z set), that is for selectors 0 to
                    // 12 unsigned. A value such as 13, or any word with the top bit set, goes to
                    // the else branch and reaches the epilogue without calling anything.
                    if (!ctx.C || ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));

                        AGBModern.Scheduler.Cycles += (((int)(2)) + ((int)(ROMFetch(2, 1, 2, 0, 2))));
                        // Scales the selector to a byte offset into a table of 32-bit words at
                        // 134337484. Selector 3 gives 3 << 2 = 12, so the entry is read from
                        // 134337496; selector 12 reads 134337532, the last of 13 entries.
                        ctx.R0 <<= 2;

                        ctx.R1 = 134337484U;

                        // Adds with full flag updates: C is set on unsigned wrap past 0xFFFFFFFF,
                        // and V when both operands share a sign that the sum does not.
                        var temp__add_lhs = ((uint)(ctx.R0));
                        var temp__add_rhs = ((uint)(ctx.R1));
                        var temp__add_sum = temp__add_lhs + temp__add_rhs;
                        ctx.N = ((int)(temp__add_sum)) < 0;
                        ctx.Z = temp__add_sum == 0U;
                        ctx.C = temp__add_sum < temp__add_lhs;
                        ctx.V = ((int)((temp__add_lhs ^ temp__add_sum) & (temp__add_rhs ^ temp__add_sum))) < 0;
                        ctx.R0 = temp__add_sum;

                        ctx.R0 = Loads.Word(((uint)(ctx.R0)) + 0, 2991632976); 

                        var temp__jump_target = ((uint)(ctx.R0));
                        AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
                        // Bit 0 of the table entry is cleared before matching, so an entry with
                        // its low bit set still selects the even case label. A table value that
                        // matches no label reaches default and throws, so any new target needs its
                        // own case here.
                        switch (temp__jump_target & 4294967294U)
                        {
                            case 134337536U:
                            {
                                AGBModern.Scheduler.Cycles += (((int)(2)) + ((int)(ROMFetch(1, 0, 1, 1, 1))));
                                // R5 takes the first word of the structure; R5 was pushed in the
                                // prologue, so it can be used as scratch here, and its value picks
                                // one of the two call sequences.
                                ctx.R0 = Loads.Word(((uint)(ctx.R6)) + 0, 754986240); 

                                ctx.R5 = Loads.Word(((uint)(ctx.R0)) + 0, 3491221527); 

                                var temp__cmp_lhs_1 = ((uint)(ctx.R5));
                                var temp__cmp_rhs_1 = 0U;
                                var temp__cmp_diff_1 = temp__cmp_lhs_1 - temp__cmp_rhs_1;
                                ctx.N = ((int)(temp__cmp_diff_1)) < 0;
                                ctx.Z = temp__cmp_diff_1 == 0U;
                                ctx.C = temp__cmp_lhs_1 >= temp__cmp_rhs_1;
                                ctx.V = ((int)((temp__cmp_lhs_1 ^ temp__cmp_rhs_1) & (temp__cmp_lhs_1 ^ temp__cmp_diff_1))) < 0;

                                // Zero first word: call sub_801D894 with no argument setup, then
                                // sub_8012D60. Nonzero: pass it to PrintColoredPokeNameToBuffer,
                                // store R4 at offset 24 of the structure, then make the same
                                // sub_8012D60 call.
                                if (ctx.Z)
                                {
                                    AGBModern.Scheduler.Cycles += (ROMFetch(2, 0, 0, 0, 0));

                                    AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));

                                    // R14 is set to the return point plus 1 (134337597 against the
                                    // 134337596 given to TryResumeAt); every call in this method
                                    // pairs an odd R14 with an even resume address one lower.
                                    ctx.R14 = 134337597U;

                                    Funcs.sub_801D894(ctx);
                                    // If IsUnwinding is set after the callee and TryResumeAt for
                                    // this return point yields false, the method returns at once,
                                    // skipping the rest of the case and the epilogue, so R4–R6 and
                                    // R13 are not restored by this method.
                                    if (IsUnwinding && !TryResumeAt(134337596U))
                                        return;

                                    AGBModern.Scheduler.Cycles += (((int)(2)) + ((int)(ROMFetch(7, 0, 2, 2, 2))));
                                    // The structure pointer is re-read through R6 after the call
                                    // rather than reused, so the call's effects on the word at
                                    // 33796688 are seen.
                                    ctx.R2 = Loads.Word(((uint)(ctx.R6)) + 0, 806891544); 

                                    // sub_8012D60 gets three addresses inside the structure: R0 at
                                    // offset 24, R1 at offset 104 and R3 at offset 168.
                                    ctx.R0 = ((uint)(ctx.R2));

                                    ctx.R0 = (uint)(((uint)(ctx.R0)) + ((uint)(24U)));

                                    ctx.R1 = ((uint)(ctx.R2));

                                    ctx.R1 = (uint)(((uint)(ctx.R1)) + ((uint)(104U)));

                                    ctx.R3 = ((uint)(ctx.R2));

                                    // This add updates only C and V, leaving N and Z as they were;
                                    // C becomes set only when the pointer is 4294967128 or more,
                                    // where adding 168 wraps.
                                    var temp__rnadd_lhs_1 = ((uint)(ctx.R3));
                                    var temp__rnadd_sum_1 = ((uint)(temp__rnadd_lhs_1 + ((uint)(168))));
                                    ctx.C = temp__rnadd_sum_1 < temp__rnadd_lhs_1;
                                    ctx.V = ((int)((temp__rnadd_lhs_1 ^ temp__rnadd_sum_1) & (168U ^ temp__rnadd_sum_1))) < 0;
                                    ctx.R3 = ((uint)(temp__rnadd_sum_1));

                                    // The word at structure offset 20 goes to the slot at R13+0
                                    // and R5 to R13+4; R5 tested zero on this branch, so both
                                    // branches put 0 in the second slot.
                                    ctx.R2 = Loads.Word(((uint)(((uint)(ctx.R2)) + ((uint)(20)))), 2499908865); 

                                    AGBModern.Memory.Write32((((uint)(ctx.R13 + 0))), ((uint)(ctx.R2))); 

                                    AGBModern.Memory.Write32((((uint)(ctx.R13 + 4))), ((uint)(ctx.R5))); 

                                    // Setting R2 to 0 updates N and Z as a move of an immediate
                                    // would; C and V keep the values from the add above.
                                    ctx.R2 = ((uint)(0U)); /* 0 */

                                    ctx.N = ((int)(ctx.R2)) < 0;
                                    ctx.Z = ctx.R2 == 0U;
                                    AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));

                                    ctx.R14 = 134337623U;

                                    Funcs.sub_8012D60(ctx);
                                    if (IsUnwinding && !TryResumeAt(134337622U))
                                        return;

                                    AGBModern.Scheduler.Cycles += (ROMFetch(1, 0, 0, 0, 0));
                                    AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
                                }
                                else
                                {
                                    AGBModern.Scheduler.Cycles += (((int)(1)) + ((int)(ROMFetch(5, 1, 1, 0, 1))));
                                    // R4 holds 33742744 as the first argument and is used again
                                    // after the call for the store into the structure.
                                    ctx.R4 = 33742744U; /* 33742744 */

                                    ctx.R0 = ((uint)(ctx.R4)); /* 33742744 */

                                    // R1 = R5 is done as an add of zero, so C and V always come
                                    // out clear, and N and Z are left unchanged.
                                    var temp__mov_lhs = ((uint)(ctx.R5));
                                    var temp__mov_sum = (uint)(temp__mov_lhs + ((uint)(0U)));
                                    ctx.C = temp__mov_sum < temp__mov_lhs;
                                    ctx.V = ((int)((temp__mov_lhs ^ temp__mov_sum) & (0U ^ temp__mov_sum))) < 0;
                                    ctx.R1 = temp__mov_sum;

                                    ctx.R2 = ((uint)(7U)); /* 7 */

                                    ctx.N = ((int)(ctx.R2)) < 0;
                                    ctx.Z = ctx.R2 == 0U;
                                    AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
                                    ctx.R14 = 134337557U;

                                    Funcs.PrintColoredPokeNameToBuffer(ctx);
                                    if (IsUnwinding && !TryResumeAt(134337556U))
                                        return;

                                    AGBModern.Scheduler.Cycles += (((int)(2)) + ((int)(ROMFetch(5, 1, 4, 2, 2))));
                                    ctx.R2 = Loads.Word(((uint)(ctx.R6)) + 0, 470817808); 

                                    // Writes the value R4 holds after PrintColoredPokeNameToBuffer
                                    // returns into offset 24; R0 is then set to that same address,
                                    // so sub_8012D60 receives a pointer to the word just written.
                                    AGBModern.Memory.Write32((((uint)(((uint)(ctx.R2)) + 24))), ((uint)(ctx.R4)));

                                    ctx.R0 = ((uint)(ctx.R2));

                                    ctx.R0 = (uint)(((uint)(ctx.R0)) + ((uint)(24U)));

                                    ctx.R1 = ((uint)(ctx.R2));

                                    ctx.R1 = (uint)(((uint)(ctx.R1)) + ((uint)(104U)));

                                    ctx.R3 = ((uint)(ctx.R2));

                                    var temp__rnadd_lhs = ((uint)(ctx.R3));
                                    var temp__rnadd_sum = ((uint)(((uint)(ctx.R3)) + ((uint)(168))));
                                    ctx.C = temp__rnadd_sum < temp__rnadd_lhs;
                                    ctx.V = ((int)((temp__rnadd_lhs ^ temp__rnadd_sum) & (168U ^ temp__rnadd_sum))) < 0;
                                    ctx.R3 = ((uint)(temp__rnadd_sum));

                                    // Same slot contents as the other branch: the offset 20 word
                                    // at R13+0 and 0 at R13+4, this time taken from R2 rather than
                                    // R5; R2 stays 0 for the call.
                                    ctx.R2 = Loads.Word(((uint)(((uint)(ctx.R2)) + ((uint)(20)))), 570434048); 

                                    AGBModern.Memory.Write32((((uint)(ctx.R13 + 0))), ((uint)(ctx.R2))); 

                                    ctx.R2 = ((uint)(0U)); /* 0 */

                                    ctx.N = ((int)(ctx.R2)) < 0;
                                    ctx.Z = ctx.R2 == 0U;
                                    AGBModern.Memory.Write32((((uint)(ctx.R13 + 4))), ((uint)(ctx.R2))); 

                                    AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));

                                    ctx.R14 = 134337585U;

                                    Funcs.sub_8012D60(ctx);
                                    if (IsUnwinding && !TryResumeAt(134337584U))
                                        return;

                                    AGBModern.Scheduler.Cycles += (ROMFetch(1, 0, 0, 0, 0));
                                    AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
                                }
                                break;
                            }

                            case 134337624U:
                                AGBModern.Scheduler.Cycles += (((int)(2)) + ((int)(ROMFetch(0, 0, 2, 1, 1))));
                                // R0 becomes the first word of the structure, the same word the
                                // first case tests for zero, and is passed to sub_80227B8.
                                ctx.R0 = Loads.Word(((uint)(ctx.R6)) + 0, 4026920965); 

                                ctx.R0 = Loads.Word(((uint)(ctx.R0)) + 0, 4188862892); 

                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));

                                ctx.R14 = 134337633U;

                                Funcs.sub_80227B8(ctx);
                                if (IsUnwinding && !TryResumeAt(134337632U))
                                    return;

                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 0, 0, 0, 0));
                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
                                break;

                            case 134337634U:
                                // With no argument setup, sub_8027074 is entered with R0 still
                                // holding the table entry just loaded and R1 still 134337484 from
                                // the lookup.
                                AGBModern.Scheduler.Cycles += (ROMFetch(2, 0, 0, 0, 0));

                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));

                                ctx.R14 = 134337639U;

                                Funcs.sub_8027074(ctx);
                                if (IsUnwinding && !TryResumeAt(134337638U))
                                    return;

                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 0, 0, 0, 0));
                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
                                break;

                            case 134337640U:
                                AGBModern.Scheduler.Cycles += (((int)(2)) + ((int)(ROMFetch(0, 0, 2, 1, 1))));
                                // CreatePartyListMenu receives the structure's first word in R0,
                                // loaded the same way as for sub_80227B8.
                                ctx.R0 = Loads.Word(((uint)(ctx.R6)) + 0, 4027117576); 

                                ctx.R0 = Loads.Word(((uint)(ctx.R0)) + 0, 4249025858); 

                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
                                ctx.R14 = 134337649U;

                                Funcs.CreatePartyListMenu(ctx);
                                if (IsUnwinding && !TryResumeAt(134337648U))
                                    return;

                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 0, 0, 0, 0));
                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
                                break;

                            case 134337650U:
                                AGBModern.Scheduler.Cycles += (ROMFetch(3, 0, 0, 0, 0));
                                // CreateFriendListMenu is reached from two cases that differ only
                                // in R0: 0 here and 1 in the case at 134337658U.
                                ctx.R0 = ((uint)(0U)); /* 0 */

                                ctx.N = ((int)(ctx.R0)) < 0;
                                ctx.Z = ctx.R0 == 0U;
                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));

                                ctx.R14 = 134337657U;

                                Funcs.CreateFriendListMenu(ctx);
                                if (IsUnwinding && !TryResumeAt(134337656U))
                                    return;

                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 0, 0, 0, 0));
                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
                                break;

                            case 134337658U:
                                AGBModern.Scheduler.Cycles += (ROMFetch(3, 0, 0, 0, 0));
                                ctx.R0 = ((uint)(1U)); /* 0x00000001 */

                                ctx.N = ((int)(ctx.R0)) < 0;
                                ctx.Z = ctx.R0 == 0U;
                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));

                                ctx.R14 = 134337665U;

                                Funcs.CreateFriendListMenu(ctx);
                                if (IsUnwinding && !TryResumeAt(134337664U))
                                    return;

                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 0, 0, 0, 0));
                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
                                break;

                            case 134337666U:
                                AGBModern.Scheduler.Cycles += (((int)(2)) + ((int)(ROMFetch(2, 0, 2, 0, 2))));
                                ctx.R0 = Loads.Word(((uint)(ctx.R6)) + 0, 1581276736); 

                                ctx.R1 = 4U;
                                // Reads the 16-bit value at structure offset 4 through
                                // SignedHalfword; R1 is then replaced by 2 as the second argument
                                // to RecruitedMonSummaryMenu_Create.
                                ctx.R0 = SignedHalfword(((uint)(((uint)(ctx.R0)) + ((uint)(ctx.R1)))), 4026986502);

                                ctx.R1 = ((uint)(2U)); /* 0x00000002 */

                                ctx.N = ((int)(ctx.R1)) < 0;
                                ctx.Z = ctx.R1 == 0U;
                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));

                                ctx.R14 = 134337679U;

                                Funcs.RecruitedMonSummaryMenu_Create(ctx);
                                if (IsUnwinding && !TryResumeAt(134337678U))
                                    return;

                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 0, 0, 0, 0));
                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
                                break;

                            case 134337680U:
                                AGBModern.Scheduler.Cycles += (((int)(2)) + ((int)(ROMFetch(0, 0, 3, 0, 2))));
                                ctx.R0 = Loads.Word(((uint)(ctx.R6)) + 0, 1581276736); 

                                // Same halfword read at offset 4 as the case above, but R1 keeps
                                // the value 4 as the second argument to CreateIQSkillMenu, and N
                                // and Z reflect R1 = 4, so both are clear.
                                ctx.R1 = 4U;
                                ctx.N = ((int)(ctx.R1)) < 0;
                                ctx.Z = ctx.R1 == 0U;

                                ctx.R0 = SignedHalfword(((uint)(((uint)(ctx.R0)) + ((uint)(ctx.R1)))), 4247387433);
                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));

                                ctx.R14 = 134337691U;

                                Funcs.CreateIQSkillMenu(ctx);
                                if (IsUnwinding && !TryResumeAt(134337690U))
                                    return;

                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 0, 0, 0, 0));
                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
                                break;

                            case 134337692U:
                                AGBModern.Scheduler.Cycles += (((int)(2)) + ((int)(ROMFetch(3, 0, 1, 1, 1))));
                                ctx.R0 = Loads.Word(((uint)(ctx.R6)) + 0, 553722113); 

                                // R0 is the byte at structure offset 6, widened to a word; R1 = 1
                                // and R2 = 2 follow as the other arguments.
                                ctx.R0 = AGBModern.Memory.Read8(((uint)(((uint)(ctx.R0)) + ((uint)(6)))), 570565122);

                                ctx.R1 = ((uint)(1U)); /* 0x00000001 */

                                ctx.R2 = ((uint)(2U)); /* 0x00000002 */

                                ctx.N = ((int)(ctx.R2)) < 0;
                                ctx.Z = ctx.R2 == 0U;
                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));

                                ctx.R14 = 134337705U;

                                Funcs.CreateWigglytuffShopFriendAreaMenu(ctx);
                                if (IsUnwinding && !TryResumeAt(134337704U))
                                    return;

                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 0, 0, 0, 0));
                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
                                break;

                            case 134337706U:
                                AGBModern.Scheduler.Cycles += (ROMFetch(3, 0, 0, 0, 0));
                                // InitializeJobListMenu is called with R0 = 0 and no other
                                // argument setup.
                                ctx.R0 = ((uint)(0U)); /* 0 */

                                ctx.N = ((int)(ctx.R0)) < 0;
                                ctx.Z = ctx.R0 == 0U;
                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));

                                ctx.R14 = 134337713U;

                                Funcs.InitializeJobListMenu(ctx);
                                if (IsUnwinding && !TryResumeAt(134337712U))
                                    return;

                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 0, 0, 0, 0));
                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
                                break;

                            case 134337714U:
                                AGBModern.Scheduler.Cycles += (ROMFetch(2, 0, 0, 0, 0));

                                AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));

                                ctx.R14 = 134337719U;

                                // The resume address after sub_801DCC4 equals the next case's
                                // label, 134337718U, and neither path adds the post-call charges
                                // the other cases have, so both go straight to the epilogue.
                                Funcs.sub_801DCC4(ctx);
                                if (IsUnwinding && !TryResumeAt(134337718U))
                                    return;
                                break;

                            // A table entry matching this label calls nothing and goes directly to
                            // the epilogue.
                            case 134337718U:
                                break;

                            default:
                                // The exception carries the method name, 134337474U and the raw
                                // entry with bit 0 still set.
                                throw SwitchError("sub_801D3A8", 134337474U, temp__jump_target);
                        }
                    }
                    else
                    {
                        // A selector above 12 is only charged for the taken branch before falling
                        // into the epilogue.
                        AGBModern.Scheduler.Cycles += (ROMFetch(1, 0, 0, 0, 0));
                        AGBModern.Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
                    }

                    AGBModern.Scheduler.Cycles += (((int)(2)) + ((int)(ROMFetch(1, 0, 1, 1, 1))));
                    // Releases the 8-byte area first so R13 points back at the saved R4; this must
                    // stay in step with the 8 subtracted in the prologue.
                    ctx.R13 = (uint)((((uint)(ctx.R13)) + 8U));

                    var temp__temp_sp_1 = ((uint)(ctx.R13));
                    var temp__addr_1 = ((uint)(temp__temp_sp_1));
                    // Restores R4, R5 and R6 from three consecutive words; SequentialSaving is
                    // subtracted for three words here, against four in the prologue, because the
                    // fourth saved word is popped on its own below.
                    ctx.R4 = AGBModern.Memory.Read32((((uint)(temp__addr_1))), 1191200512);
                    ctx.R5 = AGBModern.Memory.Read32((((uint)(((uint)(temp__addr_1)) + 4))), 1191200512);
                    ctx.R6 = AGBModern.Memory.Read32((((uint)(((uint)(temp__addr_1)) + 8))), 1191200512);
                    AGBModern.Scheduler.Cycles -= (SequentialSaving(temp__addr_1, 3));

                    ctx.R13 = (uint)((((uint)(temp__temp_sp_1)) + 12U));

                    var temp__temp_sp_2 = ((uint)(ctx.R13));
                    var temp__addr_2 = ((uint)(temp__temp_sp_2));
                    // The word saved from R14 on entry is popped into R0, not R14, and R13 ends
                    // back at its entry value, 24 bytes above where the reservation left it.
                    ctx.R0 = AGBModern.Memory.Read32((((uint)(temp__addr_2))), 0);
                    ctx.R13 = (uint)((((uint)(temp__temp_sp_2)) + 4U));

                    var temp__rnindex_3 = ((uint)(ctx.R0));

                    // Charges the jump by the popped target, with its bit 0 passed to JumpCycles
                    // as a flag.
                    AGBModern.Scheduler.Cycles += (JumpCycles(temp__rnindex_3, (temp__rnindex_3 & 1) != 0));

                    // When the popped target equals the entry R14, with bit 0 ignored in both, the
                    // method simply returns to its C# caller.
                    if ((temp__rnindex_3 & 4294967294U) != temp__temp_lr)
                    {
                        // A differing target within the 276 bytes starting at 134337450 throws
                        // JumpError; the unsigned subtraction makes one test cover both ends, as a
                        // target below 134337450 wraps to a huge value and fails it. Other targets
                        // go to IndirectJump with bit 0 intact.
                        if (((temp__rnindex_3 & 4294967294U) - ((uint)(134337450U))) < ((uint)(276U)))
                            throw JumpError("sub_801D3A8", 134337724U, temp__rnindex_3);
                        IndirectJump(ctx, temp__rnindex_3);
                    }
                }

            }

        }

    }
}
