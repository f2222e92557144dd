/*
 * Three routines drive a small state machine kept in a structure whose pointer is read from the
 * fixed word at 33797108. sub_803A9AC uses the first word of that structure as a state index and
 * dispatches through a jump table, so one state runs sub_803AA34 to fill a table of 8-byte entries
 * and then passes it to sub_8012D60. sub_803AAC4 turns a value returned by sub_8021274 into a
 * second jump-table index and stores a byte at offset 4 of the same structure, which sub_803AA34
 * and one sub_803A9AC state read back. Each routine adds its cost to Scheduler.Cycles and runs
 * pending events on entry. Each returns through the link register saved on the emulated stack.
 */
namespace RecompiledFuncs
{
    using System;
    using AGBModern;
    using LibRecomp;

    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// The stack layout is one pushed link word plus two reserved words for stack
            /// arguments. That is 12 bytes, and the exit path undoes them in reverse order.
            /// </summary>
            public static void sub_803A9AC(RecompContext ctx)
            {
                // The Thumb bit is masked off so that the return check near the end compares plain
                // addresses. A caller's R14 of 134457837 becomes 134457836.
                var __savedReturnAddress__ = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
                // Pending scheduler events are handled only here, at entry, once this routine's
                // first block has been charged. Later cycle additions in the same call are not
                // checked.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                var __temp_SP = ctx.R13;
                // The push is done as a write below the old R13, followed by a separate decrement.
                // The value stored is the unmasked R14, so the popped copy keeps its Thumb bit.
                Memory.Write32(__temp_SP - 4, ctx.R14);
                ctx.R13 = __temp_SP - 4;
                // These two words are the outgoing stack arguments that one case writes at R13 and
                // R13+4 before calling sub_8012D60.
                ctx.R13 = ctx.R13 - 8;
                ctx.R1 = 33797108;
                // The first load follows the fixed word at 33797108 to the state structure. The
                // second reads word 0 of that structure, which is used as the switch index. The
                // second argument of each load is passed through unchanged.
                ctx.R0 = Loads.Word(ctx.R1, 470424586);
                ctx.R0 = Loads.Word(ctx.R0, 671361028);
                ctx.R2 = ctx.R1;
                {
                    // This is an unsigned compare of the index with 4. C and not Z means the index
                    // is above 4, and such values skip the table and go straight to the exit. For
                    // example, 5 gives 1 with C set, so it skips. 4 gives Z set, so it dispatches.
                    // A value such as 0xFFFFFFFF also has C set and skips.
                    var __value = ctx.R0;
                    var __value2 = 4u;
                    var __result = __value - __value2;
                    ctx.N = (int) __result < 0;
                    ctx.Z = __result == 0;
                    ctx.C = __value >= __value2;
                    ctx.V = (int) ((__value ^ __value2) & (__value ^ __result)) < 0;
                }
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // Table entries are 4 bytes apart. Index 2 becomes 8, and adding the base
                    // 134457808 gives 134457816, the word loaded next.
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = 134457808;
                    {
                        var __value = ctx.R0;
                        var __value2 = ctx.R1;
                        var __result = __value + __value2;
                        ctx.N = (int) __result < 0;
                        ctx.Z = __result == 0;
                        ctx.C = __result < __value;
                        ctx.V = (int) ((__value ^ __result) & (__value2 ^ __result)) < 0;
                        ctx.R0 = __result;
                    }
                    ctx.R0 = Loads.Word(ctx.R0, 0U);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    {
                        // Only five targets are accepted, compared with the Thumb bit cleared.
                        // 134457900 is the exit point itself, so an entry holding it does nothing.
                        // Any other value throws.
                        var __tableTarget = ctx.R0 & ~1u;
                        if (__tableTarget == 134457828)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // R0 = 0 and R1 = 3 are the arguments passed to sub_80211AC.
                            ctx.R0 = 0;
                            ctx.R1 = 3;
                            {
                                var __value = ctx.R1;
                                ctx.N = (int) __value < 0;
                                ctx.Z = __value == 0;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // R14 gets the odd, Thumb-tagged resume address. After the call, if an
                            // unwind is in progress and cannot resume at the even address, this
                            // routine returns at once without running its exit code.
                            ctx.R14 = 134457837;
                            Funcs.sub_80211AC(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134457836)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else if (__tableTarget == 134457838)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 1;
                            {
                                var __value = ctx.R0;
                                ctx.N = (int) __value < 0;
                                ctx.Z = __value == 0;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134457845;
                            Funcs.sub_8021354(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134457844)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else if (__tableTarget == 134457846)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134457851;
                            Funcs.sub_8021494(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134457850)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134457855;
                            // sub_803AA34 rebuilds the entry table at offset 12 of the state
                            // structure and copies one word to offset 8. Both are read straight
                            // after this call.
                            Funcs.sub_803AA34(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134457854)) return;
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 2, 3, 2, 2);
                            ctx.R0 = 33797108;
                            // The structure pointer is reloaded because the calls above may have
                            // changed R2. The arguments then become R0 = pointer + 76, R1 =
                            // pointer + 12 (the entry table), R2 = 0 and R3 = 0.
                            ctx.R2 = Loads.Word(ctx.R0, 810299468);
                            ctx.R0 = ctx.R2;
                            ctx.R0 = ctx.R0 + 76;
                            ctx.R1 = ctx.R2;
                            {
                                var __value = ctx.R1;
                                var __value2 = 12u;
                                var __result = __value + __value2;
                                ctx.C = __result < __value;
                                ctx.V = (int) ((__value ^ __result) & (__value2 ^ __result)) < 0;
                                ctx.R1 = __result;
                            }
                            // The word at pointer + 8 and the constant 2 go into the two reserved
                            // stack words, as fifth and sixth arguments for sub_8012D60.
                            ctx.R2 = Loads.Word(ctx.R2 + 8U, 570565122U);
                            Memory.Write32(ctx.R13, ctx.R2);
                            ctx.R2 = 2;
                            Memory.Write32(ctx.R13 + 4U, ctx.R2);
                            ctx.R2 = 0;
                            ctx.R3 = 0;
                            {
                                var __value = ctx.R3;
                                ctx.N = (int) __value < 0;
                                ctx.Z = __value == 0;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134457883;
                            Funcs.sub_8012D60(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134457882)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else if (__tableTarget == 134457888)
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                            // R2 still holds 33797108 from before the dispatch, so this reads the
                            // state pointer. The following byte at offset 4 is the value
                            // sub_803AAC4 stores.
                            ctx.R0 = Loads.Word(ctx.R2, 553722113U);
                            ctx.R0 = Memory.Read8(ctx.R0 + 4U, 570434048U);
                            // The arguments are the byte just read, 1 and 0.
                            ctx.R1 = 1;
                            ctx.R2 = 0;
                            {
                                var __value = ctx.R2;
                                ctx.N = (int) __value < 0;
                                ctx.Z = __value == 0;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134457901;
                            Funcs.CreateWigglytuffShopFriendAreaMenu(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134457900)) return;
                        }
                        else if (__tableTarget != 134457900)
                        {
                            // The table held a target outside the five known ones. 134457796 is
                            // passed to the error as the location of the dispatch.
                            throw Recomp.SwitchError("sub_803A9AC", 134457796, ctx.R0);
                        }
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // This releases the two argument words, then pops the saved link word into R0.
                ctx.R13 = ctx.R13 + 8;
                {
                    var __address = ctx.R13;
                    ctx.R0 = Memory.Read32(__address, 0U);
                    ctx.R13 = ctx.R13 + 4;
                }
                var __target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);
                // In the normal case the popped address matches the caller's return address, and
                // the routine simply returns to its C# caller. Otherwise control goes elsewhere.
                if ((__target & ~1u) != __savedReturnAddress__)
                {
                    // Unsigned subtraction makes this a single range test. A target from 134457774
                    // up to 134457905 lands inside this routine's own code and is an error. A
                    // lower target wraps to a huge value and falls through to IndirectJump.
                    if ((__target & ~1u) - 134457774u < 132) throw Recomp.JumpError("sub_803A9AC", 134457904, __target);
                    Recomp.IndirectJump(ctx, __target);
                }
            }

            /// <summary>
            /// It fills the table of 8-byte entries at offset 12 of the state structure with three
            /// entries. The first entry depends on a byte flag and, when that flag is set, on the
            /// result of sub_803ABC8. The routine then copies the first entry's second word to
            /// offset 8. R4 and R5 are preserved for the caller.
            /// </summary>
            public static void sub_803AA34(RecompContext ctx)
            {
                var __savedReturnAddress__ = ctx.R14 & ~1u;
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(4, 3, 3, 4, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                var __temp_SP = ctx.R13;
                // R4, R5 and the link register are stored as a block of three words.
                // SequentialSaving gives back cycles for the sequential accesses, so the charge at
                // entry is reduced accordingly.
                Memory.Write32(__temp_SP - 12U, ctx.R4);
                Memory.Write32(__temp_SP - 8U, ctx.R5);
                Memory.Write32(__temp_SP - 4U, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__temp_SP - 12U, 3);
                ctx.R13 = ctx.R13 - 12;
                // R4 counts table entries. It starts at 0 and is incremented before each of the
                // two fixed entries is written.
                ctx.R4 = 0;
                ctx.R0 = 33797224;
                ctx.R1 = Loads.Word(ctx.R0, 1746102291U);
                ctx.R2 = 33797108;
                ctx.R3 = Loads.Word(ctx.R2, 403249161);
                // The byte at offset 4 of the state structure is used as an index into the byte
                // array whose pointer sits at 33797224. The byte found there chooses the branch
                // below.
                ctx.R0 = Memory.Read8(ctx.R3 + 4U, 2013820936U);
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R0 = Memory.Read8(ctx.R1, 671098880U);
                ctx.R5 = ctx.R2;
                {
                    var __value = ctx.R0;
                    var __value2 = 0u;
                    var __result = __value - __value2;
                    ctx.N = (int) __result < 0;
                    ctx.Z = __result == 0;
                    ctx.C = __value >= __value2;
                    ctx.V = (int) ((__value ^ __value2) & (__value ^ __result)) < 0;
                }
                // If the looked-up byte is zero, entry 0 becomes the pair (135167684, 2), stored
                // at pointer + 12 and pointer + 16.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
                    ctx.R0 = 135167684;
                    Memory.Write32(ctx.R3 + 12U, ctx.R0);
                    ctx.R0 = 2;
                    Memory.Write32(ctx.R3 + 16U, ctx.R0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                    // If the byte is nonzero, entry 0's first word is 135167676. Its second word
                    // depends on sub_803ABC8.
                    ctx.R0 = 135167676;
                    Memory.Write32(ctx.R3 + 12U, ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134457941;
                    Funcs.sub_803ABC8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134457940)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of the returned value. For
                    // example, 0x100 becomes 0 and takes the zero branch.
                    ctx.R0 = ctx.R0 << 24;
                    {
                        var __value = ctx.R0;
                        ctx.Z = __value == 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                        // The structure pointer is reloaded through R5, which still holds
                        // 33797108, because R3 may have changed during the call.
                        ctx.R1 = Loads.Word(ctx.R5, 1111507520U);
                        ctx.R0 = 1;
                        // 0 - 1 stores 0xFFFFFFFF as entry 0's second word when sub_803ABC8
                        // returned a zero low byte. A nonzero low byte stores 3 instead.
                        ctx.R0 = 0 - ctx.R0;
                        Memory.Write32(ctx.R1 + 16U, ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
                        ctx.R1 = Loads.Word(ctx.R5, 1627939080U);
                        ctx.R0 = 3;
                        Memory.Write32(ctx.R1 + 16U, ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(13, 4, 6, 5, 3);
                ctx.R4 = ctx.R4 + 1;
                // From here R5 and R12 hold the structure pointer itself rather than the address
                // of the word that holds it.
                ctx.R5 = Loads.Word(ctx.R5, 14745825U);
                ctx.R12 = ctx.R5;
                // With R4 = 1, the offset is 8. Entry 1 therefore sits at pointer + 20 (12 + 8),
                // with its second word at pointer + 24, which receives 4.
                ctx.R1 = ctx.R4 << 3;
                ctx.R3 = ctx.R12;
                ctx.R3 = ctx.R3 + 12;
                ctx.R2 = ctx.R3 + ctx.R1;
                ctx.R0 = 135088496;
                ctx.R0 = Loads.Word(ctx.R0, 1180845666U);
                Memory.Write32(ctx.R2, ctx.R0);
                ctx.R2 = ctx.R12;
                ctx.R2 = ctx.R2 + 16;
                ctx.R1 = ctx.R2 + ctx.R1;
                ctx.R0 = 4;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R4 = ctx.R4 + 1;
                // With R4 = 2, the offset is 16. R3 advances from pointer + 12 to pointer + 28,
                // which gets 0, and the following add moves R2 from pointer + 16 to pointer + 32,
                // which gets 1.
                ctx.R1 = ctx.R4 << 3;
                ctx.R3 = ctx.R3 + ctx.R1;
                ctx.R0 = 0;
                Memory.Write32(ctx.R3, ctx.R0);
                {
                    var __value = ctx.R2;
                    var __value2 = ctx.R1;
                    var __result = __value + __value2;
                    ctx.C = __result < __value;
                    ctx.V = (int) ((__value ^ __result) & (__value2 ^ __result)) < 0;
                    ctx.R2 = __result;
                }
                ctx.R0 = 1;
                {
                    var __value = ctx.R0;
                    ctx.N = (int) __value < 0;
                    ctx.Z = __value == 0;
                }
                Memory.Write32(ctx.R2, ctx.R0);
                ctx.R1 = ctx.R12;
                // The second word of entry 0 (the 2, 0xFFFFFFFF or 3 chosen above) is copied to
                // pointer + 8. sub_803A9AC later passes it on the stack.
                ctx.R0 = Loads.Word(ctx.R1 + 16U, 3157310512U);
                Memory.Write32(ctx.R1 + 8U, ctx.R0);
                {
                    var __address = ctx.R13;
                    // R4 and R5 are restored first, then the link word, in the reverse order of
                    // the three-word save.
                    ctx.R4 = Memory.Read32(__address, 1191200512U);
                    ctx.R5 = Memory.Read32(__address + 4U, 1191200512U);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__address, 2);
                    ctx.R13 = ctx.R13 + 8;
                }
                {
                    var __address = ctx.R13;
                    ctx.R0 = Memory.Read32(__address, 2126806724U);
                    ctx.R13 = ctx.R13 + 4;
                }
                var __target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);
                if ((__target & ~1u) != __savedReturnAddress__)
                {
                    // A popped target from 134457910 up to 134458051 lies inside this routine's
                    // own code and is an error. Any other mismatching target is followed by
                    // IndirectJump.
                    if ((__target & ~1u) - 134457910u < 142) throw Recomp.JumpError("sub_803AA34", 134458042, __target);
                    Recomp.IndirectJump(ctx, __target);
                }
            }

            /// <summary>
            /// It calls sub_8021274 with R0 = 1 and uses the result as a jump-table index. Results
            /// above 4 leave without doing anything.
            /// </summary>
            public static void sub_803AAC4(RecompContext ctx)
            {
                var __savedReturnAddress__ = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                var __temp_SP = ctx.R13;
                Memory.Write32(__temp_SP - 4, ctx.R14);
                ctx.R13 = __temp_SP - 4;
                ctx.R0 = 1;
                {
                    var __value = ctx.R0;
                    ctx.N = (int) __value < 0;
                    ctx.Z = __value == 0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134458061;
                Funcs.sub_8021274(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134458060)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    var __value = ctx.R0;
                    var __value2 = 4u;
                    var __result = __value - __value2;
                    ctx.N = (int) __result < 0;
                    ctx.Z = __result == 0;
                    ctx.C = __value >= __value2;
                    ctx.V = (int) ((__value ^ __value2) & (__value ^ __result)) < 0;
                }
                // As in sub_803A9AC, C and not Z means the result is above 4 unsigned, so the
                // table is skipped.
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // For example, a result of 3 becomes 12, and adding the base 134458080 gives
                    // 134458092, the entry that is read.
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = 134458080;
                    {
                        var __value = ctx.R0;
                        var __value2 = ctx.R1;
                        var __result = __value + __value2;
                        ctx.N = (int) __result < 0;
                        ctx.Z = __result == 0;
                        ctx.C = __result < __value;
                        ctx.V = (int) ((__value ^ __result) & (__value2 ^ __result)) < 0;
                        ctx.R0 = __result;
                    }
                    ctx.R0 = Loads.Word(ctx.R0, 0U);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    {
                        var __tableTarget = ctx.R0 & ~1u;
                        // The first two cases differ only in the argument passed to sub_803A924: 2
                        // here, 3 in the next case.
                        if (__tableTarget == 134458100)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134458105;
                            Funcs.sub_802132C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134458104)) return;
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
                            ctx.R1 = 33797108;
                            ctx.R1 = Loads.Word(ctx.R1, 537010178U);
                            // Only the low byte of sub_802132C's result is kept. It goes to offset
                            // 4 of the state structure, the byte later read by sub_803AA34 and by
                            // one state of sub_803A9AC.
                            Memory.Write8(ctx.R1 + 4U, (byte) ctx.R0);
                            ctx.R0 = 2;
                            {
                                var __value = ctx.R0;
                                ctx.N = (int) __value < 0;
                                ctx.Z = __value == 0;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134458117;
                            Funcs.sub_803A924(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134458116)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else if (__tableTarget == 134458124)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134458129;
                            Funcs.sub_802132C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134458128)) return;
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
                            ctx.R1 = 33797108;
                            ctx.R1 = Loads.Word(ctx.R1, 537075715U);
                            Memory.Write8(ctx.R1 + 4U, (byte) ctx.R0);
                            ctx.R0 = 3;
                            {
                                var __value = ctx.R0;
                                ctx.N = (int) __value < 0;
                                ctx.Z = __value == 0;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134458141;
                            Funcs.sub_803A924(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134458140)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else if (__tableTarget == 134458148)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134458153;
                            // This case does not write offset 4. It calls sub_80213A0 and then
                            // sub_803A924 with 4.
                            Funcs.sub_80213A0(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134458152)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 4;
                            {
                                var __value = ctx.R0;
                                ctx.N = (int) __value < 0;
                                ctx.Z = __value == 0;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134458159;
                            Funcs.sub_803A924(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134458158)) return;
                        }
                        else if (__tableTarget != 134458158)
                        {
                            // A table target other than the four handled ones, including the exit
                            // at 134458158, throws with 134458072 as the dispatch location.
                            throw Recomp.SwitchError("sub_803AAC4", 134458072, ctx.R0);
                        }
                    }
                }
                // Only the link word was pushed, so the exit pops one word with no stack
                // adjustment.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    var __address = ctx.R13;
                    ctx.R0 = Memory.Read32(__address, 0U);
                    ctx.R13 = ctx.R13 + 4;
                }
                var __target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);
                if ((__target & ~1u) != __savedReturnAddress__)
                {
                    // A popped target from 134458054 up to 134458161 lies inside this routine's
                    // own code and throws. Any other target differing from the caller's return
                    // address goes through IndirectJump.
                    if ((__target & ~1u) - 134458054u < 108) throw Recomp.JumpError("sub_803AAC4", 134458160, __target);
                    Recomp.IndirectJump(ctx, __target);
                }
            }
        }
    }
}
