/*
 * Handles the use of a move given by a 16-bit id (low half of R1) for the entity whose pointer
 * arrives in R0. It saves R4–R7, R8–R10 and the return address, and reserves 20 bytes of locals.
 * It then builds a move record at SP+8 through InitPokemonMove. If the byte at R6+188 equals 1, or
 * the byte at R6+172 equals 4, it substitutes string tags and logs one message. Otherwise it calls
 * TryUseChosenMove up to the count returned by sub_8070828. While the entity stays valid it then
 * may log a message, may call sub_807FE44 with a position built from a table, and calls
 * EnemyEvolution. Every call is followed by an unwind check, and the method ends by checking where
 * the popped return address leads.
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
            // Original address: 0x8067906
            public static void UseTemporaryMove(RecompContext ctx)
            {
                // Bit 0 of the incoming link register is cleared so the final return target can be
                // compared with it regardless of that bit.
                uint returnAddress = ctx.R14 & 4294967294u;
                // The cost of each straight-line block is added to Scheduler.Cycles before the
                // block runs. Pending events are handled once the total reaches NextEvent.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(10, 4, 4, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // push {r4, r5, r6, r7, lr}
                uint pushBase = ctx.R13;
                // All five words are written below the old stack pointer in ascending order, with
                // R14 at the highest address. The pop sequence at the end reads them back in the
                // same layout.
                uint pushAddress = pushBase - 20u;
                Memory.Write32(pushAddress, ctx.R4);
                Memory.Write32(pushAddress + 4u, ctx.R5);
                Memory.Write32(pushAddress + 8u, ctx.R6);
                Memory.Write32(pushAddress + 12u, ctx.R7);
                Memory.Write32(pushAddress + 16u, ctx.R14);
                // The value from SequentialSaving for this five-word burst is taken off the cycle
                // count; the same adjustment is made for every multi-word push and pop here.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddress, 5);
                ctx.R13 = pushBase - 20u;
                // mov r7, r10
                ctx.R7 = ctx.R10;
                // mov r6, r9
                ctx.R6 = ctx.R9;
                // mov r5, r8
                ctx.R5 = ctx.R8;
                // push {r5, r6, r7}
                uint highPushBase = ctx.R13;
                // R8–R10 cannot be pushed directly, so they were copied into R5–R7 first and are
                // stored here as three more words below the first group.
                uint highPushAddress = highPushBase - 12u;
                Memory.Write32(highPushAddress, ctx.R5);
                Memory.Write32(highPushAddress + 4u, ctx.R6);
                Memory.Write32(highPushAddress + 8u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(highPushAddress, 3);
                ctx.R13 = highPushBase - 12u;
                // sub sp, #20
                ctx.R13 = ctx.R13 - 20u;

                // R5 keeps the entity pointer for the whole method. The copy also updates N, Z and
                // V as an add of zero would.
                ctx.R5 = CopyWithAddFlags(ctx, ctx.R0, false, false);
                // The shift left then right keeps only the low 16 bits, so 70000 becomes 4464. C
                // takes bit 15 of the shifted value, which the left shift has made zero.
                ctx.R1 = ctx.R1 << 16;
                uint moveId = ctx.R1 >> 16;
                ctx.C = (ctx.R1 & 32768u) != 0u;
                ctx.R1 = moveId;
                // R9 keeps the move id until the end, where it is compared against 352 (176
                // shifted left once).
                ctx.R9 = ctx.R1;
                // R6 is the word stored at entity+112 and serves as the base for all later byte
                // and halfword fields.
                ctx.R6 = Loads.Word(ctx.R5 + 112u, 536879104u);
                ctx.R1 = 33747464u;
                ctx.R0 = MoveImmediate(ctx, 0u);
                // Zero is stored at a fixed word before any call. The same word is read again
                // after the loop to decide whether a message is still needed.
                Memory.Write32(ctx.R1, ctx.R0);
                // InitPokemonMove gets R0 = SP+8, the local move record, and R1 = the move id.
                // SP+0 and SP+4 are left free for stack arguments later on.
                ctx.R0 = ctx.R13 + 8u;
                ctx.R1 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134641961u;
                Funcs.InitPokemonMove(ctx);
                // After each call, if an unwind is in progress and TryResumeAt rejects this call
                // site, the method returns at once and skips the stack restore. The resume address
                // is the R14 value with bit 0 cleared, so 134641961 becomes 134641960.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641960u))
                {
                    return;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R6;
                ctx.R0 = ctx.R0 + 188u;
                ctx.R0 = Memory.Read8(ctx.R0, 3507278092u);
                // Z is set only when the byte at R6+188 equals 1, for example a byte of 1 gives 1
                // - 1 = 0.
                ctx.Z = ctx.R0 - 1u == 0u;
                bool showsMessage;
                if (ctx.Z)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    ctx.R0 = 33742744u;
                    // R1 is the entity pointer and R2 is zero for SubstitutePlaceholderStringTags.
                    // The destination in R0 is the same fixed address in both message branches.
                    ctx.R1 = CopyWithAddFlags(ctx, ctx.R5, false, true);
                    ctx.R2 = MoveImmediate(ctx, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134641981u;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641980u))
                    {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 135237408u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    showsMessage = true;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R6;
                    ctx.R0 = ctx.R0 + 172u;
                    ctx.R0 = Memory.Read8(ctx.R0, 3507409166u);
                    // The second test passes only when the byte at R6+172 equals 4. Any other
                    // value falls through to the move-use loop.
                    ctx.Z = ctx.R0 - 4u == 0u;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        showsMessage = false;
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                        ctx.R0 = 33742744u;
                        ctx.R1 = CopyWithAddFlags(ctx, ctx.R5, false, true);
                        ctx.R2 = MoveImmediate(ctx, 0u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134642017u;
                        Funcs.SubstitutePlaceholderStringTags(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134642016u))
                        {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                        // This branch picks a different table word than the R6+188 branch, so the
                        // two cases log different messages through the same call.
                        ctx.R0 = 135237432u;
                        showsMessage = true;
                    }
                }

                // showsMessage merges the two message branches so the logging call exists only
                // once.
                if (showsMessage)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // R1 becomes the message id read from the table word that R0 points to. R0 is
                    // then set back to the entity pointer.
                    ctx.R1 = Loads.Word(ctx.R0, 4159371242u);
                    ctx.R0 = CopyWithAddFlags(ctx, ctx.R5, true, true);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134642027u;
                    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134642026u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R0 = 176u;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R1 = 0u;
                    ctx.R10 = ctx.R1;
                    ctx.Z = ctx.R9 - ctx.R0 == 0u;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R2 = 1u;
                        ctx.R10 = ctx.R2;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // R8 counts the uses made so far, R7 holds zero for the later stores, and R4
                    // points at the move record at SP+8.
                    ctx.R0 = 0u;
                    ctx.R8 = ctx.R0;
                    ctx.R7 = 0u;
                    ctx.R4 = ctx.R13 + 8u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    // Each pass asks sub_8070828(entity, 1) for the limit again, so the limit can
                    // change between uses.
                    while (true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = CopyWithAddFlags(ctx, ctx.R5, false, true);
                        ctx.R1 = MoveImmediate(ctx, 1u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134642139u;
                        Funcs.sub_8070828(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134642138u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint counter = ctx.R8;
                        uint limit = ctx.R0;
                        uint difference = counter - limit;
                        ctx.N = (int)difference < 0;
                        ctx.V = (int)((counter ^ limit) & (counter ^ difference)) < 0;
                        // This is a signed greater-or-equal test: N equals V exactly when counter
                        // >= limit. With a limit of 0 the loop ends before any use; with 2 it runs
                        // at most twice.
                        if (ctx.N == ctx.V)
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        // Pending scheduler events are checked once per pass, so a long loop still
                        // lets them run.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(12, 3, 3, 3, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R1 = 188u;
                        ctx.R1 = ctx.R1 << 1;
                        // 188 shifted left once gives 376. The halfword at R6+376 is cleared with
                        // R7 before each use.
                        ctx.R0 = ctx.R6 + ctx.R1;
                        Memory.Write16(ctx.R0, (ushort)ctx.R7);
                        ctx.R0 = Memory.Read8(ctx.R4, 1124614920u);
                        ctx.R1 = 8u;
                        ctx.R0 = ctx.R0 | ctx.R1;
                        ctx.R0 = ctx.R0 | ctx.R7;
                        ctx.R1 = 4u;
                        ctx.R0 = ctx.R0 | ctx.R1;
                        Memory.Write8(ctx.R4, (byte)ctx.R0);
                        ctx.R0 = 10u;
                        Memory.Write8(ctx.R4 + 4u, (byte)ctx.R0);
                        // These two stack words become the fifth and sixth arguments of
                        // TryUseChosenMove: zero from R7, and the pointer to the move record.
                        Memory.Write32(ctx.R13, ctx.R7);
                        Memory.Write32(ctx.R13 + 4u, ctx.R4);
                        // TryUseChosenMove gets R0 = entity, R1 = the flag from R10, and R2 = R3 =
                        // 0.
                        ctx.R0 = CopyWithAddFlags(ctx, ctx.R5, false, true);
                        ctx.R1 = ctx.R10;
                        ctx.R2 = 0u;
                        ctx.R3 = MoveImmediate(ctx, 0u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134642105u;
                        Funcs.TryUseChosenMove(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134642104u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = CopyWithAddFlags(ctx, ctx.R5, true, true);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134642111u;
                        Funcs.EntityIsValid(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134642110u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Shifting left by 24 keeps only the low byte of EntityIsValid's result,
                        // so only that byte decides whether the loop stops.
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        // A nonzero byte at R6+345 also ends the loop early. R8 is incremented
                        // only when both checks pass.
                        ctx.R2 = 345u;
                        ctx.R0 = ctx.R6 + ctx.R2;
                        ctx.R0 = Memory.Read8(ctx.R0, 3506950407u);
                        ctx.Z = ctx.R0 == 0u;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 1u;
                        ctx.R8 = ctx.R8 + ctx.R0;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Validity is checked once more after the loop. When the entity is no longer
                    // valid, every follow-up step is skipped.
                    ctx.R0 = CopyWithAddFlags(ctx, ctx.R5, true, true);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134642149u;
                    Funcs.EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134642148u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    // cmp r0, #0
                    uint validResult = ctx.R0;
                    ctx.N = (int)validResult < 0;
                    ctx.Z = validResult == 0u;
                    // This mirrors a compare with zero, which always leaves C set and V clear.
                    ctx.C = true;
                    ctx.V = false;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 176u;
                        ctx.R0 = ctx.R0 << 1;
                        ctx.Z = ctx.R9 - ctx.R0 == 0u;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                            ctx.R0 = 33747464u;
                            // The message is logged only for move id 352 and only while the word
                            // cleared at the start is still zero.
                            ctx.R0 = Loads.Word(ctx.R0, 3506753796u);
                            ctx.Z = ctx.R0 == 0u;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                                ctx.R0 = 135251600u;
                                ctx.R1 = Loads.Word(ctx.R0, 4159371242u);
                                ctx.R0 = CopyWithAddFlags(ctx, ctx.R5, true, true);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134642181u;
                                Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134642180u))
                                {
                                    return;
                                }
                            }
                        }

                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // The table step below runs only if the byte at R6+7 is nonzero and the
                        // move id is not 352.
                        ctx.R0 = Memory.Read8(ctx.R6 + 7u, 3491942434u);
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = 176u;
                            ctx.R0 = ctx.R0 << 1;
                            ctx.Z = ctx.R9 - ctx.R0 == 0u;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 10 + CPUTiming.ROMFetch(14, 5, 8, 4, 6);
                                // The byte at R6+70 indexes a table of 4-byte entries at this
                                // address. Each entry holds two halfwords: index 3 reads the entry
                                // at base+12.
                                ctx.R4 = 135218248u;
                                ctx.R3 = ctx.R6;
                                ctx.R3 = ctx.R3 + 70u;
                                ctx.R0 = Memory.Read8(ctx.R3, 419436800u);
                                ctx.R0 = ctx.R0 << 2;
                                ctx.R0 = ctx.R0 + ctx.R4;
                                ctx.R0 = Loads.Halfword(ctx.R0, 406853696u);
                                // The entry's first halfword plus the halfword at entity+4 is cut
                                // to 16 bits. For example, 1 + 10 gives 11, which replaces the low
                                // half of the word at SP+16 while its high half is kept.
                                ctx.R1 = Loads.Halfword(ctx.R5 + 4u, 67109888u);
                                ctx.R0 = ctx.R0 + ctx.R1;
                                ctx.R0 = ctx.R0 << 16;
                                ctx.R0 = ctx.R0 >> 16;
                                ctx.R2 = 4294901760u;
                                ctx.R1 = Loads.Word(ctx.R13 + 16u, 1124156161u);
                                ctx.R1 = ctx.R1 & ctx.R2;
                                ctx.R1 = ctx.R1 | ctx.R0;
                                Memory.Write32(ctx.R13 + 16u, ctx.R1);
                                ctx.R0 = Memory.Read8(ctx.R3, 419436800u);
                                ctx.R0 = ctx.R0 << 2;
                                ctx.R0 = ctx.R0 + ctx.R4;
                                // The second halfword plus the halfword at entity+6 goes into the
                                // high half of the same word. The low half just written is
                                // preserved by the 65535 mask.
                                ctx.R0 = Loads.Halfword(ctx.R0 + 2u, 411048064u);
                                ctx.R2 = Loads.Halfword(ctx.R5 + 6u, 67109888u);
                                uint offsetBase = ctx.R0;
                                uint offsetAddend = ctx.R2;
                                uint offsetSum = offsetBase + offsetAddend;
                                // V is set as for a signed 32-bit add. C receives bit 16 of the
                                // sum, the bit shifted out by the left shift of 16.
                                ctx.V = (int)((offsetBase ^ offsetSum) & (offsetAddend ^ offsetSum)) < 0;
                                ctx.R0 = offsetSum;
                                uint shiftedOffset = ctx.R0 << 16;
                                ctx.C = (ctx.R0 & 65536u) != 0u;
                                ctx.R0 = shiftedOffset;
                                ctx.R2 = 65535u;
                                ctx.R1 = ctx.R1 & ctx.R2;
                                ctx.R1 = ctx.R1 | ctx.R0;
                                Memory.Write32(ctx.R13 + 16u, ctx.R1);
                                // sub_807FE44 receives a pointer to the packed word at SP+16 and
                                // the value 1.
                                ctx.R0 = ctx.R13 + 16u;
                                ctx.R1 = MoveImmediate(ctx, 1u);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134642257u;
                                Funcs.sub_807FE44(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134642256u))
                                {
                                    return;
                                }
                            }
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = CopyWithAddFlags(ctx, ctx.R5, true, true);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134642263u;
                        // EnemyEvolution runs on every path where the entity was still valid after
                        // the loop, whether or not the earlier message or table steps ran.
                        Funcs.EnemyEvolution(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134642262u))
                        {
                            return;
                        }
                    }
                }

                // The 20 bytes of locals are released first, so the pops find the saved words in
                // the layout that the pushes wrote.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // add sp, #20
                ctx.R13 = ctx.R13 + 20u;
                // pop {r3, r4, r5}
                uint highPopAddress = ctx.R13;
                // The saved R8–R10 values come back through R3–R5 and are moved into place before
                // the low registers are restored.
                ctx.R3 = Memory.Read32(highPopAddress, 1184974497u);
                ctx.R4 = Memory.Read32(highPopAddress + 4u, 1184974497u);
                ctx.R5 = Memory.Read32(highPopAddress + 8u, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopAddress, 3);
                ctx.R13 = highPopAddress + 12u;
                // mov r8, r3
                ctx.R8 = ctx.R3;
                // mov r9, r4
                ctx.R9 = ctx.R4;
                // mov r10, r5
                ctx.R10 = ctx.R5;
                // pop {r4, r5, r6, r7}
                uint popAddress = ctx.R13;
                ctx.R4 = Memory.Read32(popAddress, 1191200512u);
                ctx.R5 = Memory.Read32(popAddress + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(popAddress + 8u, 1191200512u);
                ctx.R7 = Memory.Read32(popAddress + 12u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddress, 4);
                ctx.R13 = popAddress + 16u;
                // pop {r0}
                uint returnPopAddress = ctx.R13;
                // The saved link register is popped into R0 and used as the branch target.
                ctx.R0 = Memory.Read32(returnPopAddress, 0u);
                ctx.R13 = returnPopAddress + 4u;
                // bx r0
                uint jumpTarget = ctx.R0;
                // Bit 0 of the target is passed to JumpCycles along with the address when charging
                // the branch.
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
                // A target equal to the entry return address just falls out of the method back to
                // its caller.
                if ((jumpTarget & 4294967294u) != returnAddress)
                {
                    // The unsigned subtraction makes targets below 134641926 wrap to large values,
                    // so only targets from 134641926 up to 134642303 throw JumpError.
                    if ((jumpTarget & 4294967294u) - 134641926u < 378u)
                    {
                        throw Recomp.JumpError("UseTemporaryMove", 134642276u, jumpTarget);
                    }
                    // Any other target is handed to IndirectJump instead of returning normally.
                    Recomp.IndirectJump(ctx, jumpTarget);
                }

                // Adds zero to value, so the result always equals value. N and Z are updated only
                // when setsSignAndZero is true.
                static uint CopyWithAddFlags(RecompContext context, uint value, bool setsSignAndZero, bool setsCarry)
                {
                    uint addend = 0u;
                    uint result = value + addend;
                    if (setsSignAndZero)
                    {
                        context.N = (int)result < 0;
                        context.Z = result == 0u;
                    }
                    if (setsCarry)
                    {
                        // Because result equals value, this always clears C when setsCarry is
                        // true.
                        context.C = result < value;
                    }
                    // V is cleared on every call, since value XOR result is zero.
                    context.V = (int)((value ^ result) & (addend ^ result)) < 0;
                    return result;
                }

                // Sets N and Z from the constant and leaves C and V untouched.
                static uint MoveImmediate(RecompContext context, uint value)
                {
                    context.N = (int)value < 0;
                    context.Z = value == 0u;
                    return value;
                }
            }
        }
    }
}
