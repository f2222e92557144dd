/*
 * Two routines work on an emulated ARM register context. They charge fetch and memory cycles to
 * Scheduler and hand off to Recomp.HandleEvents whenever Cycles reaches NextEvent. HandleLeechSeed
 * takes entities in R0 and R1 plus the low byte of R2. It gates on EntityIsValid, GetEntityType,
 * SafeguardIsActive and MonsterIsType, then either shows a message or writes status bytes and a
 * word into the block reached through the R1 entity's offset-112 pointer. sub_8078084 scans the
 * same 20-slot entity table and clears the offset-208 byte on entities whose offset-212 word
 * matches the argument's offset-152 word, the word HandleLeechSeed copies there. Both save
 * registers on the emulated stack, return by popping the saved link value, and stop at once when a
 * callee leaves Recomp unwinding at an address that cannot be resumed.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// The R0 entity is kept in R5, the R1 entity in R4, and the zero-extended R2 byte in R6
        /// and R9. Every break out of the do/while(false) block jumps to the shared epilogue that
        /// restores R4–R10 and returns.
        /// </summary>
        public static void HandleLeechSeed(RecompContext ctx)
        {
            // The caller's link value with bit 0 cleared lets the epilogue tell a normal return
            // from a redirected one.
            uint return_address = ctx.R14 & ~1u;
            // The entry fetch cost is charged first, so pending events run before the body; the
            // only other event check is at the head of the slot scan.
            Scheduler.Cycles += CPUTiming.ROMFetch(9, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4–R7 and the link register, 20 bytes, lowest address first, so the saved R14
            // sits at offset 16.
            ctx.R13 = ctx.R13 - 20;
            Memory.Write32(ctx.R13 + 0, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R7);
            Memory.Write32(ctx.R13 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            // High registers R8–R10 are staged through R5–R7 and pushed as a second 12-byte block;
            // the epilogue pops this block first, so the two pushes must keep this order.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            ctx.R13 = ctx.R13 - 12;
            Memory.Write32(ctx.R13 + 0, ctx.R5);
            Memory.Write32(ctx.R13 + 4, ctx.R6);
            Memory.Write32(ctx.R13 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            // Shifting left then right by 24 zero-extends the low byte: for R2 = 0x1234 the kept
            // value is 0x34, while R2 itself stays shifted.
            ctx.R2 = ctx.R2 << 24;
            ctx.R6 = ctx.R2 >> 24;
            ctx.R9 = ctx.R6;
            do
            {
                // Flag-setting copy of the R1 entity into R0 as the EntityIsValid argument; the
                // flags are overwritten before anything reads them.
                ctx.R0 = AddWithFlags(ctx, ctx.R4, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Each call loads R14 with the address after the call with bit 0 set, and
                // TryResumeAt gets the same address with bit 0 clear. If the callee leaves Recomp
                // unwinding and that address cannot be resumed, the method returns without running
                // the epilogue.
                ctx.R14 = 0x08077F5Bu;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08077F5Au))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result counts: shifting it to the top makes the compare
                // zero exactly when that byte is 0, so a result of 0x100 counts as false.
                ctx.R0 = ctx.R0 << 24;
                CompareWithFlags(ctx, ctx.R0, 0);
                if (ctx.Z == false)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // GetEntityType is asked about the R0 entity; any result other than 1 ends the
                // routine, and the 1 kept in R10 is later written as the offset-208 byte.
                ctx.R0 = AddWithFlags(ctx, ctx.R5, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08077F69u;
                Funcs.GetEntityType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08077F68u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R10 = ctx.R0;
                CompareWithFlags(ctx, ctx.R0, 1);
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // R7 holds the pointer at offset 112 of the R1 entity; all the status bytes and
                // the word written below are relative to it.
                ctx.R7 = Loads.Word(ctx.R4 + 112, 0xD108D108u);
                // Zero flag from R5 - R4 alone: the same entity in both arguments takes the else
                // branch near the bottom.
                ctx.Z = ctx.R5 - ctx.R4 == 0;
                if (ctx.Z == false)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.R1 = AddWithFlags(ctx, ctx.R4, 0);
                    ctx.R2 = ctx.R9;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08077F93u;
                    // SafeguardIsActive receives both entities and the R2 byte from R9; a nonzero
                    // low byte ends the routine with no message.
                    Funcs.SafeguardIsActive(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08077F92u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    CompareWithFlags(ctx, ctx.R0, 0);
                    if (ctx.Z == false)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    // R0 gets a fixed address, R1 the R1 entity and R2 zero; the two flag writes
                    // reproduce a flag-setting move of 0.
                    ctx.R0 = 0x0202DF98u;
                    ctx.R1 = AddWithFlags(ctx, ctx.R4, 0);
                    ctx.R2 = 0;
                    ctx.N = (int)ctx.R2 < 0;
                    ctx.Z = ctx.R2 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08077FA3u;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08077FA2u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = AddWithFlags(ctx, ctx.R4, 0);
                    ctx.R1 = 4;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08077FABu;
                    // MonsterIsType is called on the R1 entity with 4; its zero-extended result
                    // goes to R8, and a nonzero value skips the status writes and goes to the R9
                    // check in the else branch.
                    Funcs.MonsterIsType(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08077FAAu))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R0 = ctx.R0 >> 24;
                    ctx.R8 = ctx.R0;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Type not matched: R6 now addresses the byte at offset 208 of the R7
                        // block. A value of 1 selects the message at 0x080FAE7C and stops; any
                        // other value rewrites the block, with 2 first showing the message whose
                        // pointer is at 0x080FAA8C.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R6 = ctx.R7;
                        ctx.R6 = ctx.R6 + 208;
                        ctx.R0 = Memory.Read8(ctx.R6, 0xD024D024u);
                        ctx.Z = ctx.R0 - 1 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = ctx.R0 - 2 == 0;
                            if (ctx.Z == false)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                // Reached only when the byte was 2; the message pointer is read
                                // from the fixed word, with the R0 entity in R0 and the R1 entity
                                // in R1.
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                                ctx.R0 = 0x080FAA8Cu;
                                ctx.R2 = Loads.Word(ctx.R0, 0x1C211C21u);
                                ctx.R0 = ctx.R5;
                                ctx.R1 = AddWithFlags(ctx, ctx.R4, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x08077FE3u;
                                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08077FE2u))
                                {
                                    return;
                                }
                            }
                            // R10 is 1 here, since any other GetEntityType result exited earlier,
                            // so the byte at offset 208 becomes 1.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
                            ctx.R1 = ctx.R10;
                            Memory.Write8(ctx.R6, (byte)ctx.R1);
                            ctx.R1 = 0x080F4EB0u;
                            ctx.R0 = AddWithFlags(ctx, ctx.R4, 0);
                            ctx.R2 = 1;
                            ctx.N = (int)ctx.R2 < 0;
                            ctx.Z = ctx.R2 == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08077FF1u;
                            // CalculateStatusTurns gets the R1 entity, a fixed table address and
                            // 1.
                            Funcs.CalculateStatusTurns(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08077FF0u))
                            {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
                            // The turn count plus one is stored as a byte at offset 217 and
                            // truncates: a result of 4 stores 5, a result of 255 stores 0.
                            ctx.R0 = ctx.R0 + 1;
                            ctx.R1 = ctx.R7;
                            ctx.R1 = ctx.R1 + 217;
                            Memory.Write8(ctx.R1, (byte)ctx.R0);
                            ctx.R0 = ctx.R7;
                            ctx.R0 = ctx.R0 + 218;
                            // R8 is 0 on this path because MonsterIsType returned 0, so offset 218
                            // is cleared.
                            ctx.R6 = ctx.R8;
                            Memory.Write8(ctx.R0, (byte)ctx.R6);
                            ctx.R0 = AddWithFlags(ctx, ctx.R4, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08078007u;
                            Funcs.nullsub_78(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078006u))
                            {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                            ctx.R1 = ctx.R7;
                            ctx.R1 = ctx.R1 + 216;
                            // Offset 216 is preset to 255 and stays 255 when no slot holds the R0
                            // entity; R3 keeps this address for the scan and R2 is the slot index.
                            ctx.R0 = 255;
                            Memory.Write8(ctx.R1, (byte)ctx.R0);
                            ctx.R2 = 0;
                            ctx.R3 = ctx.R1;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            while (true)
                            {
                                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 3, 1, 3);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                // Each pass reads the table base from the pointer at 0x0203B418
                                // and indexes the word array at base + 0x135CC: slot 3 reads base
                                // + 0x135CC + 12.
                                ctx.R0 = 0x0203B418u;
                                ctx.R0 = Loads.Word(ctx.R0, 0x4E114E11u);
                                ctx.R1 = ctx.R2 << 2;
                                ctx.R6 = 0x135CCu;
                                ctx.R0 = ctx.R0 + ctx.R6;
                                ctx.R0 = ctx.R0 + ctx.R1;
                                ctx.R0 = Loads.Word(ctx.R0, 0xD106D106u);
                                ctx.Z = ctx.R5 - ctx.R0 == 0;
                                if (ctx.Z == false)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    // On a match the slot index goes to offset 216, and the word
                                    // at offset 152 of the R0 entity's offset-112 block goes to
                                    // offset 212. The scan does not stop, so the last matching
                                    // slot wins.
                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                                    Memory.Write8(ctx.R3, (byte)ctx.R2);
                                    ctx.R0 = Loads.Word(ctx.R5 + 112, 0x31D431D4u);
                                    ctx.R1 = ctx.R7;
                                    ctx.R1 = ctx.R1 + 212;
                                    ctx.R0 = ctx.R0 + 152;
                                    ctx.R0 = Loads.Word(ctx.R0, 0x32013201u);
                                    Memory.Write32(ctx.R1, ctx.R0);
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R2 = ctx.R2 + 1;
                                // Signed greater-than test on R2 - 19: for R2 = 20 the difference
                                // is 1, N and V are false and Z is false, so it exits after slots
                                // 0 through 19.
                                uint loopDifference = ctx.R2 - 19u;
                                ctx.N = (int)loopDifference < 0;
                                ctx.Z = loopDifference == 0;
                                ctx.V = (int)((ctx.R2 ^ 19u) & (ctx.R2 ^ loopDifference)) < 0;
                                if (ctx.Z == false && ctx.N == ctx.V)
                                {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            // Last message of this path, from the pointer at 0x080FAE58, followed
                            // by UpdateStatusIconFlags on the R1 entity before leaving.
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                            ctx.R0 = 0x080FAE58u;
                            ctx.R2 = Loads.Word(ctx.R0, 0x1C211C21u);
                            ctx.R0 = ctx.R5;
                            ctx.R1 = AddWithFlags(ctx, ctx.R4, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08078063u;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078062u))
                            {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = AddWithFlags(ctx, ctx.R4, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08078069u;
                            Funcs.UpdateStatusIconFlags(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078068u))
                            {
                                return;
                            }
                            break;
                        }
                        // Byte was already 1: selects the message pointer at 0x080FAE7C and falls
                        // to the shared display call.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                        ctx.R0 = 0x080FAE7Cu;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Type matched: with a zero R2 byte nothing is shown; otherwise the
                        // message pointer at 0x08100640 is used.
                        ctx.R0 = ctx.R9;
                        CompareWithFlags(ctx, ctx.R0, 0);
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 0x08100640u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // Shared tail of both different-entity message paths: R2 gets the message
                    // pointer stored at the address in R0, and R0 gets the R0 entity.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                    ctx.R2 = Loads.Word(ctx.R0, 0x1C211C21u);
                    ctx.R0 = ctx.R5;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Same entity in both arguments: nothing is shown when the R2 byte is 0;
                    // otherwise the pointer at 0x08100610 is used, with R4 in R0, which equals R5
                    // here.
                    CompareWithFlags(ctx, ctx.R6, 0);
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    ctx.R0 = 0x08100610u;
                    ctx.R2 = Loads.Word(ctx.R0, 0xE04FE04Fu);
                    ctx.R0 = ctx.R4;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R1 is always the R1 entity for the shared message call; R0 and R2 were set by
                // whichever branch reached here.
                ctx.R1 = AddWithFlags(ctx, ctx.R4, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08078029u;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078028u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            while (false);
            // Pops the high-register block into R3–R5 and moves it to R8–R10, then pops R4–R7, the
            // pushes in reverse; R3 is left holding the saved R8.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            uint popDest198742795u = ctx.R13;
            uint popAddr198742795u = popDest198742795u;
            ctx.R3 = Memory.Read32(popAddr198742795u, 0x46A146A1u);
            ctx.R4 = Memory.Read32(popAddr198742795u + 4, 0x46A146A1u);
            ctx.R5 = Memory.Read32(popAddr198742795u + 8, 0x46A146A1u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddr198742795u, 3);
            ctx.R13 = popDest198742795u + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint popDest197617136u = ctx.R13;
            uint popAddr197617136u = popDest197617136u;
            ctx.R4 = Memory.Read32(popAddr197617136u, 0x47004700u);
            ctx.R5 = Memory.Read32(popAddr197617136u + 4, 0x47004700u);
            ctx.R6 = Memory.Read32(popAddr197617136u + 8, 0x47004700u);
            ctx.R7 = Memory.Read32(popAddr197617136u + 12, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddr197617136u, 4);
            ctx.R13 = popDest197617136u + 16;
            // The saved link value is popped into R0, so R0 carries no result out of this method.
            uint popDest7843825u = ctx.R13;
            uint popAddr7843825u = popDest7843825u;
            ctx.R0 = Memory.Read32(popAddr7843825u, 0x0u);
            ctx.R13 = popDest7843825u + 4;
            uint tmpJumpVal611772306u = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmpJumpVal611772306u, (tmpJumpVal611772306u & 1) != 0);
            // A popped value equal to the entry link value just returns to the C# caller. A
            // different value inside this routine's range 0x08077F42 up to 0x08078084 raises
            // Recomp.JumpError, and any other value goes through Recomp.IndirectJump. The unsigned
            // subtraction wraps addresses below the range to large values, so they fail the range
            // test.
            if ((tmpJumpVal611772306u & ~1u) != return_address)
            {
                if ((tmpJumpVal611772306u & ~1u) - 0x08077F42u < 0x142u)
                {
                    throw Recomp.JumpError("HandleLeechSeed", 0x08078074u, tmpJumpVal611772306u);
                }
                Recomp.IndirectJump(ctx, tmpJumpVal611772306u);
            }

            // Flag-setting add: C is the unsigned carry (the sum wrapped below left), V the signed
            // overflow. Every call here passes right = 0, so C and V come out false and the call
            // acts as a flag-setting copy.
            static uint AddWithFlags(RecompContext context, uint left, uint right)
            {
                uint result = left + right;
                context.N = (int)result < 0;
                context.Z = result == 0;
                context.C = result < left;
                context.V = (int)((left ^ result) & (right ^ result)) < 0;
                return result;
            }

            // Compare: C means no borrow (left >= right unsigned), and V is set when the operands
            // differ in sign and the result's sign differs from left. Example: 0x80000000 against
            // 1 gives 0x7FFFFFFF, N false, V true.
            static void CompareWithFlags(RecompContext context, uint left, uint right)
            {
                uint result = left - right;
                context.N = (int)result < 0;
                context.Z = result == 0;
                context.C = left >= right;
                context.V = (int)((left ^ right) & (left ^ result)) < 0;
            }
        }

        /// <summary>
        /// Only the offset-112 pointer of the R0 entity is kept, in R6. For each valid slot entity
        /// whose offset-208 byte is 1 or 2 and whose offset-212 word equals the argument's
        /// offset-152 word, it clears the byte and refreshes icons.
        /// </summary>
        public static void sub_8078084(RecompContext ctx)
        {
            uint return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4–R6 and the link register, 16 bytes; no high registers are saved here.
            ctx.R13 = ctx.R13 - 16;
            Memory.Write32(ctx.R13 + 0, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R6 = Loads.Word(ctx.R0 + 112, 0x48144814u);
            ctx.R5 = 0;
            while (true)
            {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Loads slot R5 of the table into R4 with the same address arithmetic as the scan
                // in HandleLeechSeed.
                ctx.R0 = 0x0203B418u;
                ctx.R0 = Loads.Word(ctx.R0, 0x4A134A13u);
                ctx.R1 = ctx.R5 << 2;
                ctx.R2 = 0x135CCu;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R4 = Loads.Word(ctx.R0, 0xF7CDF7CDu);
                ctx.R0 = AddWithFlags(ctx, ctx.R4, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0807809Fu;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807809Eu))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // A zero low byte from EntityIsValid skips straight to the next slot.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                    ctx.R1 = Loads.Word(ctx.R4 + 112, 0x33D033D0u);
                    ctx.R3 = ctx.R1;
                    ctx.R3 = ctx.R3 + 208;
                    ctx.R0 = Memory.Read8(ctx.R3, 0x06000600u);
                    // Subtracting 1 and keeping the low byte, then testing unsigned greater-than
                    // 1, lets only stored values 1 and 2 continue: 0 becomes 255 and is skipped,
                    // and 3 becomes 2 and is skipped.
                    ctx.R0 = ctx.R0 - 1;
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R0 = ctx.R0 >> 24;
                    ctx.Z = ctx.R0 - 1 == 0;
                    ctx.C = ctx.R0 >= 1;
                    if (ctx.C && ctx.Z == false)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
                        ctx.R0 = ctx.R1;
                        ctx.R0 = ctx.R0 + 212;
                        ctx.R1 = ctx.R6;
                        ctx.R1 = ctx.R1 + 152;
                        // Compares the slot's word at offset 212 with the word at offset 152 of
                        // the argument's block; a mismatch leaves the slot alone.
                        ctx.R2 = Loads.Word(ctx.R0, 0x42824282u);
                        ctx.R0 = Loads.Word(ctx.R1, 0xD104D104u);
                        ctx.Z = ctx.R2 - ctx.R0 == 0;
                        if (ctx.Z == false)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                            // Clears the offset-208 byte, then UpdateStatusIconFlags is called on
                            // the slot entity.
                            ctx.R0 = 0;
                            Memory.Write8(ctx.R3, (byte)ctx.R0);
                            ctx.R0 = AddWithFlags(ctx, ctx.R4, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080780D1u;
                            Funcs.UpdateStatusIconFlags(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080780D0u))
                            {
                                return;
                            }
                        }
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Same signed greater-than exit as in HandleLeechSeed: slots 0 to 19, leaving once
                // R5 becomes 20.
                ctx.R5 = ctx.R5 + 1;
                CompareWithFlags(ctx, ctx.R5, 19);
                if (ctx.Z == false && ctx.N == ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Restores R4–R6, then pops the saved link value into R0 and returns through it.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint popDest7843825u = ctx.R13;
            uint popAddr7843825u = popDest7843825u;
            ctx.R4 = Memory.Read32(popAddr7843825u, 0x47004700u);
            ctx.R5 = Memory.Read32(popAddr7843825u + 4, 0x47004700u);
            ctx.R6 = Memory.Read32(popAddr7843825u + 8, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddr7843825u, 3);
            ctx.R13 = popDest7843825u + 12;
            uint popDest135047899u = ctx.R13;
            uint popAddr135047899u = popDest135047899u;
            ctx.R0 = Memory.Read32(popAddr135047899u, 0xB418B418u);
            ctx.R13 = popDest135047899u + 4;
            uint tmpJumpVal183433446u = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmpJumpVal183433446u, (tmpJumpVal183433446u & 1) != 0);
            // Return check as in HandleLeechSeed; here addresses from 0x08078086 up to 0x080780E4
            // raise Recomp.JumpError.
            if ((tmpJumpVal183433446u & ~1u) != return_address)
            {
                if ((tmpJumpVal183433446u & ~1u) - 0x08078086u < 0x5Eu)
                {
                    throw Recomp.JumpError("sub_8078084", 0x080780DAu, tmpJumpVal183433446u);
                }
                Recomp.IndirectJump(ctx, tmpJumpVal183433446u);
            }

            // Same flag-setting add as in HandleLeechSeed; each method has its own local copy.
            static uint AddWithFlags(RecompContext context, uint left, uint right)
            {
                uint result = left + right;
                context.N = (int)result < 0;
                context.Z = result == 0;
                context.C = result < left;
                context.V = (int)((left ^ result) & (right ^ result)) < 0;
                return result;
            }

            static void CompareWithFlags(RecompContext context, uint left, uint right)
            {
                uint result = left - right;
                context.N = (int)result < 0;
                context.Z = result == 0;
                context.C = left >= right;
                context.V = (int)((left ^ right) & (left ^ result)) < 0;
            }
        }
    }
}
