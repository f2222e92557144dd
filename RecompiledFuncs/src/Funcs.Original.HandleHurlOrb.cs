/*
 * Moves a target entity (passed in r1) on behalf of a user entity (passed in r0), working on an
 * emulated ARM register context and memory and adding fetch and access cycles to Scheduler.Cycles
 * as it goes. An ability check or a self-target check can end it early with a message. Otherwise
 * HurlTarget picks a landing position, either from entities found in up to two passes or from
 * random tiles. ThrowTarget then animates the flight step by step and places the target, handing
 * off to LandBesideOccupant when the landing tile is occupied. All local functions share one
 * register context and a 268-byte stack frame. A false result from Call is passed straight up, so
 * the routine stops without running its epilogue.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using CPUTiming = LibRecomp.CPUTiming;
using Loads = LibRecomp.Loads;
using Memory = AGBModern.Memory;
using Recomp = LibRecomp.Recomp;
using RecompContext = LibRecomp.RecompContext;
using Scheduler = AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void HandleHurlOrb(RecompContext ctx)
        {
            // Caller's return address with the Thumb bit cleared, taken before the prologue
            // changes anything; at exit the popped address is compared with it to choose between a
            // plain C# return and an emulated jump.
            uint returnTarget = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 3, 3, 0, 0);
            // Scheduled events are handled here and at the top of every loop body, so long loops
            // check Scheduler.NextEvent on each pass.
            PollEvents();

            // push {r4-r7, lr}
            uint stack = ctx.R13 - 20u;
            // Stored lowest register first, so r4 sits at the new stack pointer and the saved lr
            // at +16, the order the epilogue reads them back in.
            Memory.Write32(stack, ctx.R4);
            Memory.Write32(stack + 4u, ctx.R5);
            Memory.Write32(stack + 8u, ctx.R6);
            Memory.Write32(stack + 12u, ctx.R7);
            Memory.Write32(stack + 16u, ctx.R14);
            // SequentialSaving is subtracted, crediting back cycles because the five word stores
            // hit consecutive addresses.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 5);
            ctx.R13 = stack;

            // push {r8-r10}
            ctx.R7 = ctx.R10;
            // Thumb push can only name low registers, so r8-r10 go out through r5-r7, whose own
            // values the previous push already saved.
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            stack = ctx.R13 - 12u;
            Memory.Write32(stack, ctx.R5);
            Memory.Write32(stack + 4u, ctx.R6);
            Memory.Write32(stack + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 3);
            ctx.R13 = stack;
            // Reserves 268 bytes of locals: sp+0..23 outgoing stack arguments, sp+24 a 40-word
            // list of candidate positions, sp+184 a record filled by sub_80833E8,
            // sp+200/204/208/224 scratch positions, sp+212 the landing position (x halfword, y at
            // 214), sp+216 a pixel position pair, sp+228 a move record, sp+236 the user, sp+240
            // pass number, sp+244/248 final pixel coordinates, sp+252 x step, sp+256 angle, sp+260
            // next slot index, sp+264 list write pointer.
            ctx.R13 -= 268u;

            // The user is parked at sp+236 because r0 is reused by every call; the target stays in
            // r8 for the whole routine.
            Memory.Write32(ctx.R13 + 236u, ctx.R0);
            ctx.R8 = ctx.R1;
            ctx.R0 = ctx.R8;
            ctx.R1 = Move(14u);
            if (!Call(Funcs.AbilityIsActive, 134739028u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the returned value counts: shifting left by 24 drops the rest,
            // so a result of 0x100 reads as zero.
            ctx.R0 <<= 24;
            Compare(ctx.R0, 0u);
            // A nonzero low byte ends the effect with a message taken from the table word at
            // 135252800, and nothing is moved.
            if (!ctx.Z)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R0 = 33742744u;
                ctx.R1 = ctx.R8;
                ctx.R2 = Move(0u);
                if (!Call(Funcs.SubstitutePlaceholderStringTags, 134739044u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 135252800u;
                // ShowMessageFromTable reads the message word through r0, so r0 must hold the
                // table address before it runs.
                Refill();
                if (!ShowMessageFromTable()) return;
            }
            else
            {
                Refill();
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 236u, 3507278092u);
                // User and target being the same entity also ends with a message and no movement;
                // r0 is set to the target, which equals the user here.
                Compare(ctx.R0, ctx.R8);
                if (ctx.Z)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    ctx.R0 = 33742744u;
                    ctx.R1 = ctx.R8;
                    ctx.R2 = Move(0u);
                    if (!Call(Funcs.SubstitutePlaceholderStringTags, 134739072u)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    ctx.R0 = 135252848u;
                    // This path loads the message word itself and calls ShowMessage directly, so
                    // r0 can be the target instead of the reloaded user.
                    ctx.R2 = Loads.Word(ctx.R0, 3775389959u);
                    ctx.R0 = ctx.R8;
                    Refill();
                    if (!ShowMessage()) return;
                }
                else
                {
                    Refill();
                    // All movement happens in HurlTarget; a false result means unwinding and skips
                    // the epilogue below.
                    if (!HurlTarget()) return;
                }
            }

            // Epilogue: pop {r8-r10}, pop {r4-r7}, pop {pc}
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Releasing the locals puts sp on the three saved high registers, then the four low
            // ones, then the saved lr, mirroring the prologue.
            ctx.R13 += 268u;
            uint frame = ctx.R13;
            ctx.R3 = Memory.Read32(frame, 1184974497u);
            ctx.R4 = Memory.Read32(frame + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(frame + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = frame + 12u;
            // Thumb pop cannot target r8-r10, so their saved values come back through r3-r5 and
            // are copied up before r4-r7 are restored over them.
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            frame = ctx.R13;
            ctx.R4 = Memory.Read32(frame, 1191200512u);
            ctx.R5 = Memory.Read32(frame + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(frame + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(frame + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
            ctx.R13 = frame + 16u;
            frame = ctx.R13;
            // The saved lr is popped into r0, so r0 holds the return address on exit rather than
            // any result.
            ctx.R0 = Memory.Read32(frame, 23265635u);
            ctx.R13 = frame + 4u;
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            uint jumpAddress = jumpTarget & 0xFFFFFFFEu;
            // When the stack slot still holds the caller's return address, the method simply
            // returns to its C# caller; only a changed slot leads to an emulated jump.
            if (jumpAddress != returnTarget)
            {
                // The unsigned subtraction makes one compare cover addresses 134739006 to
                // 134740411, the span that holds every return address this routine passes to Call;
                // a jump there throws instead of being followed.
                if (jumpAddress - 134739006u < 1406u)
                {
                    throw Recomp.JumpError("HandleHurlOrb", 134740394u, jumpTarget);
                }
                // Any other address goes to Recomp.IndirectJump with its Thumb bit still set.
                Recomp.IndirectJump(ctx, jumpTarget);
            }

            // Loads the message pointer from the table in r0 and shows it.
            bool ShowMessageFromTable()
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                ctx.R2 = Loads.Word(ctx.R0, 1178682945u);
                // r0 gets the user and ShowMessage adds the target as r1, so the display call
                // receives user, target and the message word in r2.
                ctx.R0 = Loads.Word(ctx.R13 + 236u, 4157798354u);
                return ShowMessage();
            }

            bool ShowMessage()
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = ctx.R8;
                // r0 and r2 are prepared by the caller; only r1 is set here.
                if (!Call(Funcs.TryDisplayDungeonLoggableMessage3_Async, 134739614u)) return false;
                Single();
                Refill();
                return true;
            }

            bool HurlTarget()
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
                ctx.R1 = ctx.R8;
                // sp+212 starts as a copy of the target's position word at offset 4 (x in the low
                // halfword, y in the high one).
                ctx.R0 = Loads.Word(ctx.R1 + 4u, 1611161608u);
                ctx.R1 = ctx.R13 + 212u;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R2 = 0u;
                // Pass number 0; the outer loop runs pass 0 and, only if it finds nothing, pass 1.
                Memory.Write32(ctx.R13 + 240u, ctx.R2);

                bool found = false;
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 0, 0, 0);
                    PollEvents();
                    ctx.R3 = 0u;
                    // r9 counts candidates and r7 is the entity slot index; both restart at zero
                    // each pass, so pass 1 starts with an empty list.
                    ctx.R9 = ctx.R3;
                    ctx.R7 = 0u;
                    ctx.R4 = ctx.R13;
                    ctx.R4 += 24u;
                    // sp+264 points at the next free word of the list at sp+24 and is reset with
                    // the count.
                    Memory.Write32(ctx.R13 + 264u, ctx.R4);
                    while (true)
                    {
                        if (!ConsiderEntity()) return false;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // The slot index is reloaded from sp+260 because the add helpers reuse r7
                        // as a pointer; ConsiderEntity writes index+1 there before any of its
                        // checks.
                        ctx.R7 = Loads.Word(ctx.R13 + 260u, 3691043840u);
                        Compare(ctx.R7, 19u);
                        // IsGreater after comparing with 19 is a signed r7 > 19, so slots 0 to 19
                        // are scanned, twenty in all.
                        if (IsGreater())
                        {
                            Refill();
                            break;
                        }
                        Single();
                        Refill();
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R2 = ctx.R9;
                    Compare(ctx.R2, 0u);
                    // Any candidate from this pass ends the search at once.
                    if (!ctx.Z)
                    {
                        Refill();
                        found = true;
                        break;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    ctx.R3 = Loads.Word(ctx.R13 + 240u, 2470220604u);
                    ctx.R3 += 1u;
                    Memory.Write32(ctx.R13 + 240u, ctx.R3);
                    Compare(ctx.R3, 1u);
                    // The pass number reaches 2 after the second empty pass, which ends the loop
                    // with nothing found.
                    if (IsGreater())
                    {
                        Refill();
                        break;
                    }
                    Single();
                    Refill();
                }

                if (found)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R9;
                    // DungeonRandInt gets the candidate count in r0; its result picks a list
                    // entry.
                    if (!Call(Funcs.DungeonRandInt, 134739522u)) return false;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                    ctx.R0 <<= 2;
                    ctx.R0 += ctx.R13;
                    ctx.R0 = Add(ctx.R0, 24u);
                    // The result is scaled by 4 and added to sp+24: a result of 2 reads the word
                    // at sp+32 as the landing position.
                    ctx.R0 = Loads.Word(ctx.R0, 3761037356u);
                    Memory.Write32(ctx.R13 + 212u, ctx.R0);
                    Refill();
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 236u, 2888739886u);
                    ctx.R0 += 4u;
                    ctx.R4 = ctx.R13 + 184u;
                    ctx.R1 = Add(ctx.R4, 0u);
                    // sub_80833E8 receives the user's address plus 4 and sp+184 as the record it
                    // fills; FindRandomFreeTile then draws from that record.
                    if (!Call(Funcs.sub_80833E8, 134739496u)) return false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R7 = 0u;
                    ctx.R5 = ctx.R13 + 208u;
                    // r5 and r6 both point at scratch word sp+208; r7 counts attempts from zero.
                    ctx.R6 = Add(ctx.R5, 0u);
                    Refill();
                    if (!FindRandomFreeTile()) return false;

                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Compare(ctx.R7, 100u);
                    // A success returns with r7 at most 99, so exactly 100 means every attempt
                    // failed; a message from the table word at 135259828 is shown and the target
                    // is not moved.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                        ctx.R0 = 135259828u;
                        return ShowMessageFromTable();
                    }
                    Refill();
                }

                // Reached with a landing position in sp+212 from either the candidate list or a
                // random tile.
                return ThrowTarget();
            }

            bool ConsiderEntity()
            {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                PollEvents();
                ctx.R0 = 33797144u;
                // The entity pointer for slot r7 is read from offset 79308 plus 4 times the slot
                // inside the structure whose address is stored at 33797144; slot 3 reads
                // base+79308+12.
                ctx.R0 = Loads.Word(ctx.R0, 1242974742u);
                ctx.R1 = ctx.R7 << 2;
                ctx.R2 = 79308u;
                ctx.R0 += ctx.R2;
                ctx.R0 += ctx.R1;
                ctx.R4 = Loads.Word(ctx.R0, 4156946373u);
                ctx.R0 = Add(ctx.R4, 0u);
                if (!Call(Funcs.EntityIsValid, 134739132u)) return false;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                ctx.R0 <<= 24;
                ctx.R3 = ctx.R7 + 1u;
                // index+1 is stored before any check, so a skipped slot still advances the scan.
                Memory.Write32(ctx.R13 + 260u, ctx.R3);
                ctx.Z = ctx.R0 == 0u;
                // Skip only charges branch cycles and returns true: a rejected slot is not an
                // error.
                if (ctx.Z) return Skip();
                Refill();

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 236u, 3506491648u);
                ctx.Z = ctx.R0 == ctx.R4;
                // The user itself is never a candidate.
                if (ctx.Z) return Skip();
                Refill();

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R8 == ctx.R4;
                // The target itself is never a candidate.
                if (ctx.Z) return Skip();
                Refill();

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // r0 still holds the user loaded from sp+236, so CanSeeTarget receives the user
                // and the slot entity.
                ctx.R1 = Add(ctx.R4, 0u);
                if (!Call(Funcs.CanSeeTarget, 134739164u)) return false;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) return Skip();
                Refill();

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R1 = Loads.Word(ctx.R13 + 240u, 3507540240u);
                ctx.Z = ctx.R1 == 0u;
                // Pass 0 keeps an entity only when GetTreatmentBetweenMonsters(user, entity, 0, 1)
                // returns exactly 1 in its low byte; pass 1 keeps it only when the low byte is 0.
                if (ctx.Z)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 236u, 570434048u);
                    ctx.R1 = Add(ctx.R4, 0u);
                    ctx.R2 = 0u;
                    ctx.R3 = Move(1u);
                    if (!Call(Funcs.GetTreatmentBetweenMonsters, 134739190u)) return false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    // Shifting left then right by 24 isolates the low byte so it can be compared
                    // with 1 rather than just with zero.
                    ctx.R0 >>= 24;
                    ctx.Z = ctx.R0 == 1u;
                    if (!ctx.Z) return Skip();
                    Refill();
                    Single();
                    Refill();
                }
                else
                {
                    Refill();
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 236u, 570434048u);
                    ctx.R1 = Add(ctx.R4, 0u);
                    ctx.R2 = 0u;
                    ctx.R3 = Move(1u);
                    if (!Call(Funcs.GetTreatmentBetweenMonsters, 134739224u)) return false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    ctx.Z = ctx.R0 == 0u;
                    // In pass 1 a nonzero treatment rejects the entity.
                    if (!ctx.Z)
                    {
                        Refill();
                        return true;
                    }
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R2 = Loads.Word(ctx.R13 + 240u, 3510096183u);
                ctx.Z = ctx.R2 == 0u;
                // Pass 0 records the entity's own position; pass 1 records free tiles around it.
                if (ctx.Z) return AddTargetWithFreeNeighbour();
                Refill();
                return AddFreeNeighbours();
            }

            // First pass: records the target's own position if any tile around it is free.
            bool AddTargetWithFreeNeighbour()
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 2, 0, 1);
                ctx.R5 = 0u;
                ctx.R6 = ctx.R13 + 200u;
                ctx.R3 = ctx.R7 + 1u;
                // index+1 is written again because r7 is about to be reused as a pointer to the
                // scratch word.
                Memory.Write32(ctx.R13 + 260u, ctx.R3);
                ctx.R7 = ctx.R6;
                ctx.R0 = 0xFFFF0000u;
                // r10 holds the mask that keeps the upper halfword when only x is replaced.
                ctx.R10 = ctx.R0;
                while (true)
                {
                    Scheduler.Cycles += 7 + CPUTiming.ROMFetch(12, 4, 6, 3, 4);
                    PollEvents();
                    ctx.R0 = 135218248u;
                    ctx.R3 = ctx.R5 << 2;
                    // The table at 135218248 has 4-byte entries, one per direction: direction 2
                    // reads table+8, its first halfword added to x and its second to y.
                    ctx.R3 += ctx.R0;
                    ctx.R0 = Loads.Halfword(ctx.R4 + 4u, 406853696u);
                    ctx.R1 = Loads.Halfword(ctx.R3, 67109888u);
                    ctx.R0 += ctx.R1;
                    ctx.R0 <<= 16;
                    // The shift pair truncates x+dx to 16 bits: 0xFFFF plus 1 gives 0.
                    ctx.R0 >>= 16;
                    ctx.R1 = Loads.Word(ctx.R6, 1074872337u);
                    ctx.R2 = ctx.R10;
                    ctx.R1 &= ctx.R2;
                    ctx.R1 |= ctx.R0;
                    // The low half is replaced first, keeping whatever upper half the scratch word
                    // held.
                    Memory.Write32(ctx.R7, ctx.R1);
                    ctx.R2 = Loads.Halfword(ctx.R4 + 6u, 416422098u);
                    ctx.R3 = Loads.Halfword(ctx.R3 + 2u, 68289554u);
                    ctx.R2 = Add(ctx.R2, ctx.R3);
                    ctx.R2 = ShiftLeft(ctx.R2, 16);
                    ctx.R0 = 65535u;
                    ctx.R1 &= ctx.R0;
                    ctx.R1 = Move(ctx.R1 | ctx.R2);
                    // The upper half becomes y+dy; shifting by 16 discards any bits above 16.
                    Memory.Write32(ctx.R7, ctx.R1);
                    ctx.R0 = ctx.R8;
                    ctx.R1 = ctx.R13 + 200u;
                    // sub_80703A0 is given the target and the built position; a zero low byte
                    // stops the search at this direction.
                    if (!Call(Funcs.sub_80703A0, 134739300u)) return false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z)
                    {
                        Refill();
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R5 += 1u;
                    Compare(ctx.R5, 7u);
                    // Signed r5 > 7 after the increment means all eight directions were tried.
                    if (IsGreater()) break;
                    Refill();
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // r5 ends at 8 only when no direction returned zero; then the entity is not added.
                ctx.Z = ctx.R5 == 8u;
                if (ctx.Z)
                {
                    Refill();
                    return true;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R3 = ctx.R9;
                // A count above 39 means the 40-word list from sp+24 to sp+183 is full.
                Compare(ctx.R3, 39u);
                if (IsGreater())
                {
                    Refill();
                    return true;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 3, 1);
                ctx.R0 = Loads.Word(ctx.R4 + 4u, 3288450049u);
                ctx.R4 = Loads.Word(ctx.R13 + 264u, 2487391298u);
                // The entity's whole position word is appended through the pointer at sp+264,
                // which then moves on by 4.
                Memory.Write32(ctx.R4, ctx.R0);
                ctx.R4 += 4u;
                Memory.Write32(ctx.R13 + 264u, ctx.R4);
                ctx.R0 = 1u;
                ctx.R9 += ctx.R0;
                Refill();
                return true;
            }

            // Second pass: records every free tile around the target.
            bool AddFreeNeighbours()
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
                ctx.R5 = 0u;
                ctx.R6 = ctx.R13 + 204u;
                ctx.R1 = ctx.R7 + 1u;
                Memory.Write32(ctx.R13 + 260u, ctx.R1);
                ctx.R7 = ctx.R6;
                ctx.R2 = ctx.R9;
                ctx.R0 = ctx.R2 << 2;
                ctx.R0 += ctx.R13;
                ctx.R0 += 24u;
                // The write pointer is derived from the count: r9 of 3 gives sp+36; sp+264 is
                // advanced alongside so both agree.
                ctx.R10 = ctx.R0;
                while (true)
                {
                    Scheduler.Cycles += 8 + CPUTiming.ROMFetch(12, 5, 6, 4, 4);
                    PollEvents();
                    ctx.R0 = 135218248u;
                    ctx.R3 = ctx.R5 << 2;
                    ctx.R3 += ctx.R0;
                    ctx.R0 = Loads.Halfword(ctx.R4 + 4u, 406853696u);
                    ctx.R1 = Loads.Halfword(ctx.R3, 67109888u);
                    ctx.R0 += ctx.R1;
                    ctx.R0 <<= 16;
                    ctx.R0 >>= 16;
                    ctx.R2 = 0xFFFF0000u;
                    ctx.R1 = Loads.Word(ctx.R6, 1124156161u);
                    ctx.R1 &= ctx.R2;
                    ctx.R1 |= ctx.R0;
                    Memory.Write32(ctx.R7, ctx.R1);
                    ctx.R2 = Loads.Halfword(ctx.R4 + 6u, 416422098u);
                    ctx.R3 = Loads.Halfword(ctx.R3 + 2u, 68289554u);
                    ctx.R2 = Add(ctx.R2, ctx.R3);
                    ctx.R2 = ShiftLeft(ctx.R2, 16);
                    ctx.R0 = 65535u;
                    ctx.R1 &= ctx.R0;
                    ctx.R1 = Move(ctx.R1 | ctx.R2);
                    Memory.Write32(ctx.R7, ctx.R1);
                    ctx.R0 = ctx.R8;
                    ctx.R1 = ctx.R13 + 204u;
                    if (!Call(Funcs.sub_80703A0, 134739418u)) return false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    ctx.Z = ctx.R0 == 0u;
                    // A nonzero result means this neighbour is not recorded; unlike pass 0, every
                    // direction is still tried, up to eight entries per entity.
                    if (!ctx.Z)
                    {
                        Refill();
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R2 = ctx.R9;
                        Compare(ctx.R2, 39u);
                        if (IsGreater())
                        {
                            Refill();
                        }
                        else
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 1, 1);
                            ctx.R0 = Loads.Word(ctx.R6, 855913220u);
                            ctx.R3 = ctx.R10;
                            ctx.R3 += 4u;
                            ctx.R10 = ctx.R3;
                            ctx.R3 -= 4u;
                            // The pointer is advanced first and the store goes to the old address,
                            // so each neighbour lands in the next free word.
                            Memory.Write32(ctx.R3, ctx.R0);
                            ctx.R3 += 4u;
                            ctx.R0 = Loads.Word(ctx.R13 + 264u, 2420281410u);
                            ctx.R0 += 4u;
                            Memory.Write32(ctx.R13 + 264u, ctx.R0);
                            ctx.R1 = 1u;
                            ctx.R9 += ctx.R1;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R5 += 1u;
                    Compare(ctx.R5, 7u);
                    if (IsGreater()) break;
                    Refill();
                }
                return true;
            }

            // Tries up to a hundred random tiles; r7 reaches 100 when none is free.
            bool FindRandomFreeTile()
            {
                while (true)
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                    PollEvents();
                    ctx.R0 = Loads.Word(ctx.R4, 4026855428u);
                    ctx.R1 = Loads.Word(ctx.R4 + 8u, 4250991968u);
                    // DungeonRandRange gets the words at sp+184 and sp+192 and returns x.
                    if (!Call(Funcs.DungeonRandRange, 134739548u)) return false;
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 3, 3, 1);
                    ctx.R0 <<= 16;
                    ctx.R0 = ShiftRight(ctx.R0, 16);
                    ctx.R2 = 0xFFFF0000u;
                    ctx.R1 = Loads.Word(ctx.R5, 1124156161u);
                    ctx.R1 &= ctx.R2;
                    ctx.R1 = Move(ctx.R1 | ctx.R0);
                    // x is truncated to 16 bits into the low half of sp+208 (r5 and r6 both point
                    // there).
                    Memory.Write32(ctx.R6, ctx.R1);
                    ctx.R0 = Loads.Word(ctx.R4 + 4u, 4026855428u);
                    ctx.R1 = Loads.Word(ctx.R4 + 12u, 4250271061u);
                    // DungeonRandRange gets the words at sp+188 and sp+196 and returns y.
                    if (!Call(Funcs.DungeonRandRange, 134739570u)) return false;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                    ctx.R0 = ShiftLeft(ctx.R0, 16);
                    ctx.R1 = Loads.Halfword(ctx.R6, 1613848625u);
                    // Reading back the low halfword and ORing in y shifted by 16 gives x | y<<16,
                    // dropping y's bits above 16.
                    ctx.R1 = Move(ctx.R1 | ctx.R0);
                    Memory.Write32(ctx.R6, ctx.R1);
                    ctx.R0 = ctx.R8;
                    ctx.R1 = ctx.R13 + 208u;
                    // The random position is tested with sub_80703A0 and the target; a zero low
                    // byte accepts it.
                    if (!Call(Funcs.sub_80703A0, 134739586u)) return false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z)
                    {
                        Refill();
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                        PollEvents();
                        ctx.R0 = Loads.Word(ctx.R5, 3759988764u);
                        // The accepted position becomes the landing position.
                        Memory.Write32(ctx.R13 + 212u, ctx.R0);
                        Refill();
                        return true;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R7 += 1u;
                    Compare(ctx.R7, 99u);
                    // After the hundredth failure r7 is 100 and the caller shows its message.
                    if (IsGreater()) return true;
                    Refill();
                }
            }

            bool ThrowTarget()
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R0 = 33742744u;
                ctx.R1 = ctx.R8;
                ctx.R2 = Move(0u);
                // SubstitutePlaceholderStringTags(33742744, target, 0) runs before the message is
                // displayed.
                if (!Call(Funcs.SubstitutePlaceholderStringTags, 134739634u)) return false;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
                ctx.R0 = 135259792u;
                ctx.R2 = Loads.Word(ctx.R0, 1178682945u);
                ctx.R0 = Loads.Word(ctx.R13 + 236u, 4157798354u);
                ctx.R1 = ctx.R8;
                // Shows the message word from the table at 135259792 with the user in r0 and the
                // target in r1.
                if (!Call(Funcs.TryDisplayDungeonLoggableMessage3_Async, 134739646u)) return false;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
                if (!Call(Funcs.ShouldDisplayEntity, 134739652u)) return false;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                Compare(ctx.R0, 0u);
                if (ctx.Z)
                {
                    Refill();
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    ctx.R0 = 419u;
                    // Sound 419 plays only when ShouldDisplayEntity returns a nonzero low byte.
                    if (!Call(Funcs.PlaySoundEffect, 134739664u)) return false;
                }

                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(8, 1, 7, 0, 6);
                ctx.R4 = 0u;
                // The angle accumulator at sp+256 starts at zero.
                Memory.Write32(ctx.R13 + 256u, ctx.R4);
                ctx.R1 = ctx.R8;
                ctx.R0 = Loads.Word(ctx.R1 + 112u, 2013296640u);
                ctx.R0 += 70u;
                ctx.R0 = Memory.Read8(ctx.R0, 2855643701u);
                // r9 takes the byte at offset 70 of the record the target points to at +112; it
                // advances during the flight and is written back masked to 0..7.
                ctx.R9 = ctx.R0;
                ctx.R2 = ctx.R13 + 212u;
                ctx.R3 = 0u;
                ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 587473668u);
                ctx.R4 = ctx.R8;
                ctx.R3 = 4u;
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 604120066u);
                // dx is landing x minus target x, both signed halfwords.
                ctx.R3 = ctx.R1 - ctx.R0;
                ctx.R4 = 2u;
                ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R4, 604382214u);
                ctx.R2 = ctx.R8;
                ctx.R4 = 6u;
                ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R4, 1117340313u);
                // dy is landing y minus target y.
                ctx.R1 -= ctx.R0;
                Compare(ctx.R1, ctx.R3);
                // dy is kept when dy >= dx (signed), otherwise dx is used: the larger signed
                // difference, not the larger distance; dx=3, dy=-2 gives 3.
                if (ctx.N == ctx.V)
                {
                    Refill();
                }
                else
                {
                    Single();
                    ctx.R1 = ctx.R3;
                }

                // Number of animation steps, kept between 10 and 80.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The step count is 16 times that difference: 3 gives 48.
                ctx.R6 = ctx.R1 << 4;
                Compare(ctx.R6, 80u);
                // Values up to 80 are kept, larger ones become 80: a difference of 7 gives 112 and
                // is cut to 80.
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Refill();
                }
                else
                {
                    Single();
                    ctx.R6 = 80u;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Compare(ctx.R6, 9u);
                // Values of 9 or less become 10: dx=-5, dy=-1 gives -1, then -16, then 10 steps.
                if (IsGreater())
                {
                    Refill();
                }
                else
                {
                    Single();
                    ctx.R6 = 10u;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R1 = ctx.R8;
                ctx.R1 = Add(ctx.R1, 4u);
                ctx.R0 = ctx.R13 + 212u;
                // GetDirectionTowardsPosition gets the landing position and the target's position;
                // its result indexes the same 4-byte direction table.
                if (!Call(Funcs.GetDirectionTowardsPosition, 134739734u)) return false;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(14, 1, 3, 0, 3);
                ctx.R5 = ctx.R0;
                ctx.R2 = ctx.R13 + 212u;
                ctx.R1 = 0u;
                ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 405018660u);
                ctx.R4 = ctx.R0 << 1;
                ctx.R4 += ctx.R0;
                ctx.R4 <<= 11;
                ctx.R3 = 192u;
                ctx.R3 <<= 4;
                // Final x is x*3<<11 = x*6144 plus 3072: x=10 gives 64512.
                ctx.R4 += ctx.R3;
                ctx.R0 = 135218248u;
                ctx.R5 <<= 2;
                ctx.R5 = Add(ctx.R5, ctx.R0);
                ctx.R1 = 0u;
                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 553853187u);
                ctx.R0 = ShiftLeft(ctx.R0, 8);
                ctx.R1 = Move(3u);
                // The direction's x entry times 256 is divided by 3 with signed division: 1 gives
                // 85, so x=10 stores 64597 at sp+244.
                if (!Call(Funcs.__divsi3, 134739772u)) return false;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(12, 1, 3, 0, 2);
                ctx.R4 += ctx.R0;
                Memory.Write32(ctx.R13 + 244u, ctx.R4);
                ctx.R3 = 214u;
                ctx.R3 += ctx.R13;
                ctx.R2 = 0u;
                ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R2, 405018660u);
                ctx.R4 = ctx.R0 << 1;
                ctx.R4 += ctx.R0;
                ctx.R4 <<= 11;
                ctx.R0 = 128u;
                ctx.R0 <<= 5;
                // Final y uses y*6144 plus 4096, with the same direction adjustment from the
                // entry's second halfword.
                ctx.R4 = Add(ctx.R4, ctx.R0);
                ctx.R1 = 2u;
                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 553853187u);
                ctx.R0 = ShiftLeft(ctx.R0, 8);
                ctx.R1 = Move(3u);
                if (!Call(Funcs.__divsi3, 134739808u)) return false;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 1, 1);
                ctx.R4 += ctx.R0;
                Memory.Write32(ctx.R13 + 248u, ctx.R4);
                ctx.R2 = ctx.R8;
                ctx.R5 = Loads.Word(ctx.R2 + 12u, 458759000u);
                ctx.R3 = Loads.Word(ctx.R13 + 244u, 472980529u);
                ctx.R0 = ctx.R3 - ctx.R5;
                ctx.R1 = Add(ctx.R6, 0u);
                if (!Call(Funcs.__divsi3, 134739826u)) return false;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 1, 1);
                // The x step is (final x minus the target's current pixel x at +12) divided by the
                // step count.
                Memory.Write32(ctx.R13 + 252u, ctx.R0);
                ctx.R0 = ctx.R8;
                ctx.R4 = Loads.Word(ctx.R0 + 16u, 453516040u);
                ctx.R1 = Loads.Word(ctx.R13 + 248u, 472980529u);
                ctx.R0 = ctx.R1 - ctx.R4;
                ctx.R1 = Add(ctx.R6, 0u);
                if (!Call(Funcs.__divsi3, 134739842u)) return false;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 1, 0);
                // The y step, from the target's pixel y at +16, stays in r10.
                ctx.R10 = ctx.R0;
                ctx.R0 = ctx.R13 + 216u;
                Memory.Write32(ctx.R0, ctx.R5);
                // A working copy of the current pixel position is kept at sp+216/220.
                Memory.Write32(ctx.R0 + 4u, ctx.R4);
                ctx.R7 = 0u;
                ctx.R5 = ctx.R0;
                Compare(ctx.R7, ctx.R6);
                // The step count is at least 10 after clamping, so the loop body runs.
                if (ctx.N == ctx.V)
                {
                    Refill();
                }
                else
                {
                    Single();
                    ctx.R4 = ctx.R5;
                    while (true)
                    {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 3, 2, 1);
                        PollEvents();
                        ctx.R0 = Loads.Word(ctx.R5, 403707920u);
                        ctx.R2 = Loads.Word(ctx.R13 + 252u, 1612734496u);
                        ctx.R0 = ctx.R2 + ctx.R0;
                        // Each step adds the x and y steps to the working pair, which
                        // UpdateEntityPixelPos then receives.
                        Memory.Write32(ctx.R4, ctx.R0);
                        ctx.R0 = Loads.Word(ctx.R4 + 4u, 1616928864u);
                        ctx.R0 += ctx.R10;
                        Memory.Write32(ctx.R4 + 4u, ctx.R0);
                        ctx.R0 = ctx.R8;
                        ctx.R1 = Add(ctx.R4, 0u);
                        if (!Call(Funcs.UpdateEntityPixelPos, 134739882u)) return false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R8;
                        if (!Call(Funcs.ShouldDisplayEntity, 134739888u)) return false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 <<= 24;
                        Compare(ctx.R0, 0u);
                        if (ctx.Z)
                        {
                            Refill();
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R13 + 256u, 4200659552u);
                            if (!Call(Funcs.sin_4096, 134739900u)) return false;
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                            // While the target is displayed, sine of the angle shifted left by 5
                            // is written to the target at +28 and DungeonRunFrameActions(59) runs.
                            ctx.R0 = ShiftLeft(ctx.R0, 5);
                            ctx.R3 = ctx.R8;
                            Memory.Write32(ctx.R3 + 28u, ctx.R0);
                            ctx.R0 = Move(59u);
                            if (!Call(Funcs.DungeonRunFrameActions, 134739912u)) return false;
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = 3u;
                            // Every fourth step (0, 4, 8, ...), r9 is masked to 0..7, passed with
                            // 6 to sub_806CDD4 and then incremented, so it cycles through eight
                            // values.
                            ctx.R0 &= ctx.R7;
                            Compare(ctx.R0, 0u);
                            if (!ctx.Z)
                            {
                                Refill();
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(9, 0, 0, 0, 0);
                                ctx.R0 = 7u;
                                ctx.R1 = ctx.R9;
                                ctx.R1 &= ctx.R0;
                                ctx.R9 = ctx.R1;
                                ctx.R0 = ctx.R8;
                                ctx.R1 = Move(6u);
                                ctx.R2 = ctx.R9;
                                if (!Call(Funcs.sub_806CDD4, 134739938u)) return false;
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R2 = 1u;
                                ctx.R9 += ctx.R2;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R0 = 128u;
                        ctx.R0 <<= 4;
                        ctx.R1 = Add(ctx.R6, 0u);
                        // The angle grows by 2048 divided by the step count even when not
                        // displayed: 48 steps add 42 each, reaching 2016.
                        if (!Call(Funcs.__divsi3, 134739952u)) return false;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                        ctx.R3 = Loads.Word(ctx.R13 + 256u, 2470482752u);
                        ctx.R3 += ctx.R0;
                        Memory.Write32(ctx.R13 + 256u, ctx.R3);
                        ctx.R7 += 1u;
                        Compare(ctx.R7, ctx.R6);
                        // N equal to V means step >= count (signed), which ends the loop.
                        if (ctx.N == ctx.V) break;
                        Refill();
                    }
                }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 3, 2, 2);
                ctx.R4 = Loads.Word(ctx.R13 + 244u, 2838931766u);
                // Division left remainders, so the working pair is set to the exact final
                // coordinates before the last update.
                Memory.Write32(ctx.R5, ctx.R4);
                ctx.R1 = ctx.R13 + 216u;
                ctx.R0 = Loads.Word(ctx.R13 + 248u, 536879104u);
                Memory.Write32(ctx.R1 + 4u, ctx.R0);
                ctx.R0 = Move(0u);
                ctx.R2 = ctx.R8;
                // The value at +28 is cleared, ending the sine-driven offset.
                Memory.Write32(ctx.R2 + 28u, ctx.R0);
                ctx.R0 = ctx.R8;
                if (!Call(Funcs.UpdateEntityPixelPos, 134739986u)) return false;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = Move(59u);
                if (!Call(Funcs.DungeonRunFrameActions, 134739992u)) return false;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 5, 0, 3);
                ctx.R3 = ctx.R8;
                ctx.R0 = Loads.Word(ctx.R3 + 112u, 1179403852u);
                ctx.R1 = 7u;
                ctx.R4 = ctx.R9;
                ctx.R4 &= ctx.R1;
                ctx.R0 += 70u;
                // The advanced r9, masked to 0..7, goes back into the byte it was read from.
                Memory.Write8(ctx.R0, (byte)ctx.R4);
                ctx.R2 = ctx.R13 + 212u;
                ctx.R1 = 0u;
                ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 587342594u);
                ctx.R4 = Add(ctx.R2, 0u);
                ctx.R3 = Move(2u);
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 4270587531u);
                // GetTile receives the landing x and y as signed halfwords.
                if (!Call(Funcs.GetTile, 134740022u)) return false;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // The word at offset 16 of the tile is checked as an entity; a valid one means the
                // landing tile is occupied.
                ctx.R6 = Loads.Word(ctx.R0 + 16u, 4156946373u);
                ctx.R0 = Add(ctx.R6, 0u);
                if (!Call(Funcs.EntityIsValid, 134740030u)) return false;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                Compare(ctx.R0, 0u);
                if (!ctx.Z)
                {
                    Refill();
                    return LandBesideOccupant();
                }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                ctx.R2 = ctx.R13 + 212u;
                ctx.R0 = 0u;
                ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 1591893730u);
                ctx.R3 = 2u;
                // r4 still points at sp+212, so r4+2 is the landing y.
                ctx.R2 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 587277057u);
                ctx.R0 = ctx.R8;
                ctx.R3 = Move(1u);
                // sub_80694C0(target, x, y, 1), then sub_807F9BC(target).
                if (!Call(Funcs.sub_80694C0, 134740054u)) return false;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
                if (!Call(Funcs.sub_807F9BC, 134740060u)) return false;
                Single();
                Refill();
                return true;
            }

            // The landing tile holds a monster: move the thrown one next to it, or warp it away.
            bool LandBesideOccupant()
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = 0u;
                ctx.R4 = ctx.R13 + 224u;
                // r4 and r7 both point at scratch word sp+224; r6 holds the occupant.
                ctx.R7 = ctx.R4;
                while (true)
                {
                    Scheduler.Cycles += 8 + CPUTiming.ROMFetch(13, 5, 7, 3, 5);
                    PollEvents();
                    ctx.R0 = 135218248u;
                    ctx.R3 = ctx.R5 << 2;
                    ctx.R3 += ctx.R0;
                    ctx.R1 = ctx.R13 + 212u;
                    // Neighbours are built around the landing position at sp+212 rather than
                    // around an entity.
                    ctx.R0 = Loads.Halfword(ctx.R1, 411048064u);
                    ctx.R2 = Loads.Halfword(ctx.R3, 67109888u);
                    ctx.R0 += ctx.R2;
                    ctx.R0 <<= 16;
                    ctx.R0 >>= 16;
                    ctx.R2 = 0xFFFF0000u;
                    ctx.R1 = Loads.Word(ctx.R7, 1124156161u);
                    ctx.R1 &= ctx.R2;
                    ctx.R1 |= ctx.R0;
                    Memory.Write32(ctx.R4, ctx.R1);
                    ctx.R0 = ctx.R13 + 212u;
                    ctx.R2 = Loads.Halfword(ctx.R0 + 2u, 416422098u);
                    ctx.R3 = Loads.Halfword(ctx.R3 + 2u, 68289554u);
                    ctx.R2 = Add(ctx.R2, ctx.R3);
                    ctx.R2 = ShiftLeft(ctx.R2, 16);
                    ctx.R0 = 65535u;
                    ctx.R1 &= ctx.R0;
                    ctx.R1 = Move(ctx.R1 | ctx.R2);
                    Memory.Write32(ctx.R4, ctx.R1);
                    ctx.R0 = ctx.R8;
                    ctx.R1 = ctx.R13 + 224u;
                    if (!Call(Funcs.sub_80703A0, 134740146u)) return false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z)
                    {
                        Refill();
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                        PollEvents();
                        ctx.R0 = Loads.Word(ctx.R7, 3760447523u);
                        // The first neighbour with a zero result becomes the new landing position.
                        Memory.Write32(ctx.R13 + 212u, ctx.R0);
                        Refill();
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R5 += 1u;
                    Compare(ctx.R5, 7u);
                    if (IsGreater()) break;
                    Refill();
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Compare(ctx.R5, 8u);
                // r5 below 8 means a neighbour was accepted; sub_807D068 and sub_80694C0 move the
                // target there.
                if (!ctx.Z)
                {
                    Refill();
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    ctx.R1 = ctx.R13 + 212u;
                    if (!Call(Funcs.sub_807D068, 134740196u)) return false;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 0, 2, 0, 2);
                    ctx.R0 = ctx.R13 + 212u;
                    ctx.R3 = 0u;
                    ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 1147683944u);
                    ctx.R0 = 214u;
                    ctx.R0 += ctx.R13;
                    ctx.R4 = 0u;
                    ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 587277057u);
                    ctx.R0 = ctx.R8;
                    ctx.R3 = Move(1u);
                    if (!Call(Funcs.sub_80694C0, 134740218u)) return false;
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 236u, 570434048u);
                    ctx.R1 = ctx.R8;
                    ctx.R2 = 0u;
                    ctx.R3 = Move(0u);
                    // With no neighbour accepted, WarpTarget(user, target, 0, 0) runs instead.
                    if (!Call(Funcs.WarpTarget, 134740174u)) return false;
                    Single();
                    Refill();
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = Add(ctx.R6, 0u);
                if (!Call(Funcs.GetEntityType, 134740224u)) return false;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Only an occupant whose GetEntityType result is 1 gets the extra handling below.
                Compare(ctx.R0, 1u);
                if (!ctx.Z)
                {
                    Refill();
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    ctx.R4 = ctx.R13 + 228u;
                    ctx.R1 = 355u;
                    ctx.R0 = Add(ctx.R4, 0u);
                    // InitPokemonMove fills the move record at sp+228 with 355.
                    if (!Call(Funcs.InitPokemonMove, 134740238u)) return false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R6;
                    ctx.R1 = Add(ctx.R4, 0u);
                    if (!Call(Funcs.sub_80571F0, 134740246u)) return false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    ctx.R1 = ctx.R0 >> 24;
                    ctx.Z = ctx.R1 == 0u;
                    // sub_80571F0(occupant, move record) returning a nonzero low byte skips the
                    // next call.
                    if (!ctx.Z)
                    {
                        Refill();
                    }
                    else
                    {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 2, 8, 2);
                        ctx.R0 = 135221138u;
                        ctx.R3 = 0u;
                        ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 2432798977u);
                        // r1 is zero on this path, so the six stack argument words are 0, 0, 538,
                        // 0, 0, 0.
                        Memory.Write32(ctx.R13, ctx.R1);
                        Memory.Write32(ctx.R13 + 4u, ctx.R1);
                        ctx.R0 = 538u;
                        Memory.Write32(ctx.R13 + 8u, ctx.R0);
                        Memory.Write32(ctx.R13 + 12u, ctx.R1);
                        Memory.Write32(ctx.R13 + 16u, ctx.R1);
                        Memory.Write32(ctx.R13 + 20u, ctx.R1);
                        ctx.R0 = Loads.Word(ctx.R13 + 236u, 587211520u);
                        ctx.R1 = Add(ctx.R6, 0u);
                        ctx.R3 = Move(0u);
                        // Register arguments are the user, the occupant, the signed halfword at
                        // 135221138 and 0.
                        if (!Call(Funcs.sub_806F370_Async, 134740284u)) return false;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = Add(ctx.R6, 0u);
                    // The occupant is checked again after that call; sub_806CE68 runs only if it
                    // is still valid.
                    if (!Call(Funcs.EntityIsValid, 134740290u)) return false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    Compare(ctx.R0, 0u);
                    if (ctx.Z)
                    {
                        Refill();
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        ctx.R0 = Loads.Word(ctx.R6 + 112u, 2013362177u);
                        ctx.R0 += 70u;
                        ctx.R1 = Memory.Read8(ctx.R0, 4159567853u);
                        ctx.R0 = Add(ctx.R6, 0u);
                        // sub_806CE68 receives the occupant and the byte at offset 70 of its
                        // record at +112.
                        if (!Call(Funcs.sub_806CE68, 134740308u)) return false;
                    }
                }

                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 3, 3, 7, 2);
                ctx.R0 = 135221138u;
                ctx.R4 = 0u;
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 2432733440u);
                ctx.R1 = 0u;
                Memory.Write32(ctx.R13, ctx.R1);
                Memory.Write32(ctx.R13 + 4u, ctx.R1);
                ctx.R0 = 537u;
                Memory.Write32(ctx.R13 + 8u, ctx.R0);
                Memory.Write32(ctx.R13 + 12u, ctx.R1);
                Memory.Write32(ctx.R13 + 16u, ctx.R1);
                Memory.Write32(ctx.R13 + 20u, ctx.R1);
                ctx.R0 = Loads.Word(ctx.R13 + 236u, 587211520u);
                ctx.R1 = ctx.R8;
                ctx.R3 = Move(0u);
                // Same call for the target with 537 in the third stack word; this one runs
                // whatever the occupant's type.
                if (!Call(Funcs.sub_806F370_Async, 134740340u)) return false;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
                if (!Call(Funcs.EntityIsValid, 134740346u)) return false;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                Compare(ctx.R0, 0u);
                if (ctx.Z)
                {
                    Refill();
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                    ctx.R1 = ctx.R8;
                    ctx.R0 = Loads.Word(ctx.R1 + 112u, 2013362177u);
                    ctx.R0 = Add(ctx.R0, 70u);
                    ctx.R1 = Memory.Read8(ctx.R0, 4159567853u);
                    ctx.R0 = ctx.R8;
                    // Same per-entity follow-up for the target, again only when it is still valid.
                    if (!Call(Funcs.sub_806CE68, 134740366u)) return false;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 30u;
                ctx.R1 = Move(59u);
                // DungeonWaitFrames_Async(30, 59).
                if (!Call(Funcs.DungeonWaitFrames_Async, 134740374u)) return false;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
                // Ends with sub_807F9BC(target), as the unoccupied path does.
                if (!Call(Funcs.sub_807F9BC, 134740380u)) return false;
                return true;
            }

            // Calls a routine with the given return address; false means execution stops here.
            bool Call(Action<RecompContext> function, uint returnAddress)
            {
                Refill();
                // lr gets the return address with bit 0 set, matching a Thumb call.
                ctx.R14 = returnAddress + 1u;
                function(ctx);
                // When the callee leaves Recomp unwinding, TryResumeAt decides whether execution
                // continues here; false is passed back up through every caller.
                return !Recomp.IsUnwinding || Recomp.TryResumeAt(returnAddress);
            }

            void PollEvents()
            {
                // Events run only once the cycle count reaches NextEvent.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
            }

            void Refill() => Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            void Single() => Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);

            // Charges the cycles of a taken branch and reports success.
            bool Skip()
            {
                Single();
                Refill();
                return true;
            }

            void SetNZ(uint value)
            {
                // N comes from bit 31 and Z from zero; C and V keep their values.
                ctx.N = (value & 0x80000000u) != 0u;
                ctx.Z = value == 0u;
            }

            uint Move(uint value)
            {
                SetNZ(value);
                return value;
            }

            uint Add(uint left, uint right)
            {
                uint sum = left + right;
                SetNZ(sum);
                // C is the unsigned carry: 0xFFFFFFFF + 1 gives 0, which is below left, so C is
                // set.
                ctx.C = sum < left;
                // V is set when both operands share a sign the sum lacks: 0x7FFFFFFF + 1 sets it.
                ctx.V = ((left ^ sum) & (right ^ sum) & 0x80000000u) != 0u;
                return sum;
            }

            void Compare(uint left, uint right)
            {
                uint difference = left - right;
                SetNZ(difference);
                // C means no borrow: Compare(5, 3) sets it, Compare(3, 5) clears it.
                ctx.C = left >= right;
                // V is set when the operands' signs differ and the result's sign differs from
                // left.
                ctx.V = ((left ^ right) & (left ^ difference) & 0x80000000u) != 0u;
            }

            // Signed greater-than: Compare(20, 19) leaves Z, N and V clear, so it is true;
            // Compare(19, 19) sets Z, so false.
            bool IsGreater() => !ctx.Z && ctx.N == ctx.V;

            uint ShiftLeft(uint value, int amount)
            {
                // C takes the last bit shifted out; the amounts used here are 5, 8 and 16.
                ctx.C = ((value >> (32 - amount)) & 1u) != 0u;
                return value << amount;
            }

            uint ShiftRight(uint value, int amount)
            {
                // C takes bit amount-1, the last bit shifted out; used here only with 16.
                ctx.C = ((value >> (amount - 1)) & 1u) != 0u;
                return value >> amount;
            }
        }
    }
}
