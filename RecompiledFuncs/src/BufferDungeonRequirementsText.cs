/*
 * Builds a text report into the buffer passed in R2, listing which checks fail for the
 * dungeon-table entry selected by the low byte of R0, and returns a status code in R0. It works
 * directly on the emulated register context, stack and cycle scheduler. The prologue saves
 * registers and reserves a 248-byte frame; fixed offsets in that frame hold the arguments,
 * counters and scratch buffers that all later steps share. Team-array loops and the dungeon entry
 * feed a chain of checks, and each failure is written through ReportRequirement or FormatMessage
 * plus AppendLine and sets R8. The routine returns 1 if any check failed; otherwise it appends
 * extra lines under a one-time header and returns 2, or writes a fixed string and returns 0 when
 * no line was added. Any false result from Call makes the routine return at once without running
 * Epilogue.
 */
using System;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void BufferDungeonRequirementsText(RecompContext ctx) {
                // DungeonTable entries are 16 bytes each, indexed by the narrowed R0 argument; the
                // code reads the bytes at offsets 4, 5, 6, 7, 10 and 11. TeamPointer holds a
                // pointer to an array of 88-byte team entries.
                const uint DungeonTable = 135306544u;
                const uint FormatValues = 33742384u;
                const uint TeamPointer = 33797212u;
                // The team loops run the index from 0 through LastTeamSlot inclusive, so they
                // cover 413 entries. NoTeamSlot is the value an index holds after a loop finishes
                // without a break, and it doubles as a "not found" sentinel.
                const uint LastTeamSlot = 412u;
                const uint NoTeamSlot = 413u;
                const uint ListHeaderText = 135355860u;

                // The link register with bit 0 cleared. Epilogue compares the popped return target
                // against this value to decide whether falling back to the caller is enough or an
                // indirect jump is needed.
                uint returnAddress = ctx.R14 & 4294967294u;

                // Hands control to the scheduler once the accumulated cycle count reaches the next
                // pending event. It runs at entry and at the top of every loop iteration, so long
                // team scans still let events fire.
                void PollEvents() {
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                }

                // Charges the call's fetch cost and sets R14 to resumeAddress with bit 0 set,
                // matching the masked comparison in Epilogue, then runs the target. It returns
                // true unless an unwind is in progress and TryResumeAt(resumeAddress) reports
                // false. Every caller returns immediately on false, so each resume address must be
                // unique to its call site.
                bool Call(Action<RecompContext> target, uint resumeAddress) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = resumeAddress + 1u;
                    target(ctx);
                    return !LibRecomp.Recomp.IsUnwinding || LibRecomp.Recomp.TryResumeAt(resumeAddress);
                }

                // Passes a value through while setting N and Z from it and clearing C and V. Some
                // later tests read ctx.Z directly, so the flag state after a move can matter.
                uint MoveWithFlags(uint value) {
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    ctx.C = false;
                    ctx.V = false;
                    return value;
                }

                // Sets Z, C and V as a subtraction left minus right would, and leaves N unchanged.
                // For example, left 2 and right 1 give difference 1, so Z is false, C is true and
                // V is false. Callers mostly branch on ctx.Z afterwards.
                void SetCompareFlags(uint left, uint right) {
                    uint difference = left - right;
                    ctx.Z = difference == 0u;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                }

                // A signed greater-than test that also updates N, Z and V; it is true when the
                // difference is nonzero and N equals V. IsGreater(413, 412) gives difference 1, so
                // N, Z and V are all false and the result is true. IsGreater(0xFFFFFFFF, 3) gives
                // -4, so N is true and the result is false.
                bool IsGreater(uint left, uint right) {
                    uint difference = left - right;
                    ctx.N = (int)difference < 0;
                    ctx.Z = difference == 0u;
                    ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                    return !ctx.Z && ctx.N == ctx.V;
                }

                // messagePointer is the address of a word that holds the message text's address.
                // The message is formatted into the 200-byte scratch area at the frame base, with
                // R2 pointing at the newline string at frame offset 200 and R3 set to 0.
                bool FormatMessage(uint messagePointer, uint resumeAddress) {
                    ctx.R0 = Loads.Word(messagePointer, 2855447090u);
                    ctx.R1 = ctx.R13;
                    ctx.R2 = ctx.R13 + 200u;
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R3 = 0u;
                    return Call(Funcs.FormatString, resumeAddress);
                }

                // Appends the scratch text at the frame base to the output buffer held in R7 by
                // calling AppendWithNewLines.
                bool AppendLine(uint resumeAddress) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = MoveWithFlags(ctx.R7);
                    ctx.R1 = ctx.R13;
                    return Call(Funcs.AppendWithNewLines, resumeAddress);
                }

                // Chooses firstMessage while R8 is still 0 and laterMessage once an earlier check
                // has already failed, so only the first reported failure uses the first wording.
                // The cycle charges differ between the two branches. The formatted text is then
                // appended, and a false result from either call is passed back.
                bool ReportRequirement(uint firstMessage, uint laterMessage, uint formatResume, uint appendResume) {
                    SetCompareFlags(ctx.R8, 0u);
                    uint message;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                        message = laterMessage;
                    } else {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        message = firstMessage;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    return FormatMessage(message, formatResume) && AppendLine(appendResume);
                }

                // Loads the text address stored at textPointer and applies copy (strcpy to replace
                // the buffer, strcat to extend it) to the output buffer in R7. It then appends the
                // newline string at frame offset 200, so every line this adds ends in a line
                // break.
                bool AppendText(Action<RecompContext> copy, uint textPointer, uint copyResume, uint newlineResume) {
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    ctx.R1 = Loads.Word(textPointer, 4028821538u);
                    ctx.R0 = MoveWithFlags(ctx.R7);
                    if (!Call(copy, copyResume)) return false;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = MoveWithFlags(ctx.R7);
                    ctx.R1 = ctx.R13 + 200u;
                    return Call(Funcs.strcat, newlineResume);
                }

                // Undoes the prologue in reverse order. It frees the 248-byte frame, restores R8
                // to R10 by way of R3 to R5, restores R4 to R7, and pops the saved R14 into R1 as
                // the return target. R0 is not touched, so the status the caller set survives.
                void Epilogue() {
                    AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                    ctx.R13 = ctx.R13 + 248u;
                    uint top = ctx.R13;
                    ctx.R3 = AGBModern.Memory.Read32(top, 1184974497u);
                    ctx.R4 = AGBModern.Memory.Read32(top + 4u, 1184974497u);
                    ctx.R5 = AGBModern.Memory.Read32(top + 8u, 1184974497u);
                    AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(top, 3);
                    ctx.R13 = top + 12u;
                    ctx.R8 = ctx.R3;
                    ctx.R9 = ctx.R4;
                    ctx.R10 = ctx.R5;
                    top = ctx.R13;
                    ctx.R4 = AGBModern.Memory.Read32(top, 1191724808u);
                    ctx.R5 = AGBModern.Memory.Read32(top + 4u, 1191724808u);
                    ctx.R6 = AGBModern.Memory.Read32(top + 8u, 1191724808u);
                    ctx.R7 = AGBModern.Memory.Read32(top + 12u, 1191724808u);
                    AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(top, 4);
                    ctx.R13 = top + 16u;
                    top = ctx.R13;
                    ctx.R1 = AGBModern.Memory.Read32(top, 0u);
                    ctx.R13 = top + 4u;
                    uint target = ctx.R1;
                    AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                    // A return to the address saved at entry needs no action. A target inside
                    // 134808398 to 134809629, the range that holds this routine's resume
                    // addresses, raises JumpError; any other target goes through IndirectJump.
                    if ((target & 4294967294u) != returnAddress) {
                        if ((target & 4294967294u) - 134808398u < 1232u) {
                            throw LibRecomp.Recomp.JumpError("BufferDungeonRequirementsText", 134809628u, target);
                        }
                        LibRecomp.Recomp.IndirectJump(ctx, target);
                    }
                }

                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 5, 7, 0, 1);
                PollEvents();
                // Pushes R4 to R7 and the link register as five consecutive words, then credits
                // back the sequential-access savings for the burst.
                uint frame = ctx.R13 - 20u;
                AGBModern.Memory.Write32(frame, ctx.R4);
                AGBModern.Memory.Write32(frame + 4u, ctx.R5);
                AGBModern.Memory.Write32(frame + 8u, ctx.R6);
                AGBModern.Memory.Write32(frame + 12u, ctx.R7);
                AGBModern.Memory.Write32(frame + 16u, ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
                ctx.R13 = frame;
                // R8 to R10 are copied into R5 to R7 and pushed as a second three-word block,
                // which Epilogue pops back into the high registers.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                frame = ctx.R13 - 12u;
                AGBModern.Memory.Write32(frame, ctx.R5);
                AGBModern.Memory.Write32(frame + 4u, ctx.R6);
                AGBModern.Memory.Write32(frame + 8u, ctx.R7);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
                // Reserves the 248-byte frame. The pushes took 20 and 12 bytes, so R13 ends 280
                // below its value at entry, and R13 + 280 reads the first argument the caller
                // passed on the stack.
                ctx.R13 = frame - 248u;
                ctx.V = false;
                ctx.R7 = ctx.R2;
                ctx.R2 = Loads.Word(ctx.R13 + 280u, 234884608u);
                // R0 is cut to its low byte (unsigned) and kept in R9 as the dungeon index. R1 is
                // sign-extended from 16 bits and stored at frame offset 224, the id used by the
                // body-size and type checks. R3's low byte goes to offset 228, which gates the
                // size cap and the move check. The stack argument's low byte goes to offset 232.
                ctx.R0 = (ctx.R0 << 24) >> 24;
                ctx.R9 = ctx.R0;
                ctx.R1 = (uint)((int)(ctx.R1 << 16) >> 16);
                AGBModern.Memory.Write32(ctx.R13 + 224u, ctx.R1);
                ctx.R3 = (ctx.R3 << 24) >> 24;
                AGBModern.Memory.Write32(ctx.R13 + 228u, ctx.R3);
                ctx.R2 = (ctx.R2 << 24) >> 24;
                ctx.N = false;
                ctx.Z = ctx.R2 == 0u;
                ctx.C = false;
                AGBModern.Memory.Write32(ctx.R13 + 232u, ctx.R2);
                // The result in R0 is saved at frame offset 236 and later compared with the
                // dungeon's byte at offset 4.
                if (!Call(Funcs.GetNumberOfFilledInventorySlots, 134808440u)) return;

                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 4, 4, 2, 1);
                AGBModern.Memory.Write32(ctx.R13 + 236u, ctx.R0);
                // R5 will count qualifying team entries. Offset 244 is the flag for "header
                // written" and starts at 0. R8 is the failure flag that every report sets to 1.
                ctx.R5 = 0u;
                ctx.R0 = 0u;
                AGBModern.Memory.Write32(ctx.R13 + 244u, ctx.R0);
                ctx.R8 = ctx.R0;
                ctx.R4 = ctx.R13 + 200u;
                ctx.R0 = 10u;
                // Builds a two-byte string at offset 200: byte 10 followed by the byte just read
                // from offset 244, which is 0 because it was stored the line before. This is the
                // newline string used by FormatMessage and AppendText.
                AGBModern.Memory.Write8(ctx.R4, (byte)ctx.R0);
                ctx.R1 = AGBModern.Memory.Read8(ctx.R13 + 244u, 1226787103u);
                AGBModern.Memory.Write8(ctx.R4 + 1u, (byte)ctx.R1);
                ctx.R1 = 135302976u;
                ctx.R0 = MoveWithFlags(ctx.R7);
                // The output buffer is started with the fixed string at 135302976. Every later
                // append builds on it unless a header strcpy replaces it.
                if (!Call(Funcs.strcpy, 134808470u)) return;

                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
                ctx.R2 = 0u;
                // Offset 240 counts qualifying team entries whose byte at offset 40 is nonzero;
                // the final list step adds it to the inventory count.
                AGBModern.Memory.Write32(ctx.R13 + 240u, ctx.R2);
                ctx.R3 = 0u;
                ctx.R0 = TeamPointer;
                ctx.R6 = Loads.Word(ctx.R0, 542646360u);
                ctx.R4 = 1u;
                // Scans team entries from 0 upward. An entry qualifies only when bits 0 and 1 of
                // its first halfword are both set. R3 is the index, R6 the array base and R4 the
                // constant mask 1.
                while (true) {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                    PollEvents();
                    ctx.R0 = 88u;
                    AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                    ctx.R0 = ctx.R3 * ctx.R0;
                    ctx.R2 = ctx.R6 + ctx.R0;
                    ctx.R1 = Loads.Halfword(ctx.R2, 1074282504u);
                    ctx.R0 = ctx.R4 & ctx.R1;
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = (ctx.R1 >> 1) & ctx.R4;
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 40u, 3489845250u);
                            ctx.Z = ctx.R0 == 0u;
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                                ctx.R0 = Loads.Word(ctx.R13 + 240u, 2419888188u) + 1u;
                                AGBModern.Memory.Write32(ctx.R13 + 240u, ctx.R0);
                            }
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Counting stops at 4, so R5 ends as the smaller of 4 and the number
                            // of qualifying entries. The last IsGreater exits after index 412.
                            ctx.R5 = ctx.R5 + 1u;
                            ctx.Z = ctx.R5 == 4u;
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                        }
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R3 = ctx.R3 + 1u;
                    ctx.R0 = LastTeamSlot;
                    if (IsGreater(ctx.R3, ctx.R0)) {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 0, 3);
                ctx.R2 = ctx.R9;
                // The dungeon index times 16 gives the entry offset, which is kept in R9; index 5,
                // for example, gives 80. Byte 5 of the entry is the allowed team size.
                ctx.R1 = ctx.R2 << 4;
                ctx.R0 = AGBModern.Memory.Read8(ctx.R1 + DungeonTable + 5u, 2570688825u);
                ctx.R9 = ctx.R1;
                // When the argument stored at offset 228 is zero, an allowed size above 3 is
                // capped at 3. For example, 4 becomes 3, while 2 stays 2.
                ctx.R1 = Loads.Word(ctx.R13 + 228u, 3506622722u);
                ctx.Z = ctx.R1 == 0u;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (!IsGreater(ctx.R0, 3u)) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = 3u;
                    }
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // A failure is reported only when the counted members exceed the allowed size. An
                // allowed size of exactly 1 uses its own message with no count.
                if (!IsGreater(ctx.R5, ctx.R0)) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    SetCompareFlags(ctx.R0, 1u);
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                        if (!FormatMessage(135354924u, 134808584u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 3, 2, 2, 1);
                        ctx.R1 = FormatValues;
                        uint members = ctx.R5;
                        uint allowed = ctx.R0;
                        // Stores the excess, members minus allowed, at FormatValues before the
                        // message is formatted. For example, 4 members with 2 allowed stores 2.
                        ctx.R0 = members - allowed;
                        ctx.C = members >= allowed;
                        ctx.V = (int)((members ^ allowed) & (members ^ ctx.R0)) < 0;
                        AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                        if (!FormatMessage(135354844u, 134808624u)) return;
                    }
                    if (!AppendLine(134808632u)) return;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R8 = 1 records that a failure has been written, which switches later
                    // ReportRequirement calls to their second message.
                    ctx.R2 = 1u;
                    ctx.R8 = ctx.R2;
                }

                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                ctx.R0 = DungeonTable;
                ctx.R2 = ctx.R9;
                ctx.R1 = ctx.R2 + ctx.R0;
                // Byte 4 of the entry is an inventory limit, and 0 skips the check. Otherwise the
                // check reports when the limit is signed-less than the filled-slot count at offset
                // 236 (N differs from V). For example, limit 10 with 12 filled stores 10 and 2 in
                // the two FormatValues words.
                ctx.R0 = AGBModern.Memory.Read8(ctx.R1 + 4u, 3491942434u);
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R1 = Loads.Word(ctx.R13 + 236u, 3659520543u);
                    uint spareDifference = ctx.R0 - ctx.R1;
                    ctx.N = (int)spareDifference < 0;
                    ctx.V = (int)((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ spareDifference)) < 0;
                    if (ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
                        ctx.R1 = FormatValues;
                        AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                        ctx.R2 = Loads.Word(ctx.R13 + 236u, 1615355976u);
                        ctx.R0 = ctx.R2 - ctx.R0;
                        AGBModern.Memory.Write32(ctx.R1 + 4u, ctx.R0);
                        ctx.R0 = ctx.R8;
                        if (!ReportRequirement(135355008u, 135355100u, 134808706u, 134808714u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R1 = 1u;
                        ctx.R8 = ctx.R1;
                    }
                }

                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // This whole block runs only when the id at offset 224 is nonzero.
                // CopyCyanMonsterNametoBuffer receives the fixed address 33742744 and the id.
                ctx.R2 = Loads.Word(ctx.R13 + 224u, 3495743580u);
                ctx.Z = ctx.R2 == 0u;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    ctx.R0 = 33742744u;
                    ctx.R1 = MoveWithFlags(ctx.R2);
                    if (!Call(Funcs.CopyCyanMonsterNametoBuffer, 134808732u)) return;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    SetCompareFlags(ctx.R5, 3u);
                    // R5 is at most 4, so "greater than 3" means four qualifying members were
                    // counted. That case produces another report.
                    if (!IsGreater(ctx.R5, 3u)) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R8;
                        if (!ReportRequirement(135355196u, 135355300u, 134808774u, 134808782u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R1 = 1u;
                        ctx.R8 = ctx.R1;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 224u, 4210752250u);
                    // The body-size total starts from the id's own GetBodySize, taken as its low
                    // byte. The loop then adds the low byte of GetBodySize for the signed halfword
                    // at offset 8 of each qualifying team entry.
                    if (!Call(Funcs.GetBodySize, 134808792u)) return;
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R5 = ctx.R0 >> 24;
                    ctx.R4 = 0u;
                    ctx.R2 = TeamPointer;
                    ctx.R10 = ctx.R2;
                    ctx.R6 = 1u;
                    while (true) {
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 3, 0, 3);
                        PollEvents();
                        ctx.R0 = 88u;
                        ctx.R1 = ctx.R4;
                        AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                        ctx.R1 = ctx.R0 * ctx.R1;
                        ctx.R2 = ctx.R10;
                        ctx.R0 = Loads.Word(ctx.R2, 2282850321u);
                        ctx.R2 = ctx.R0 + ctx.R1;
                        ctx.R1 = Loads.Halfword(ctx.R2, 1074282504u);
                        ctx.R0 = ctx.R6 & ctx.R1;
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = (ctx.R1 >> 1) & ctx.R6;
                            SetCompareFlags(ctx.R0, 0u);
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                                ctx.N = false;
                                ctx.Z = false;
                                ctx.R1 = 8u;
                                ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 4209113825u);
                                if (!Call(Funcs.GetBodySize, 134808842u)) return;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = (ctx.R0 << 24) >> 24;
                                ctx.R5 = ctx.R5 + ctx.R0;
                            }
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R4 = ctx.R4 + 1u;
                        ctx.R0 = LastTeamSlot;
                        if (IsGreater(ctx.R4, ctx.R0)) {
                            break;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // The summed total is compared signed against 6. For example, sizes 2, 2 and 3
                    // give 7, which exceeds 6 and is reported.
                    if (!IsGreater(ctx.R5, 6u)) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R2 = ctx.R8;
                        if (!ReportRequirement(135355380u, 135355468u, 134808898u, 134808906u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 1u;
                        ctx.R8 = ctx.R0;
                    }
                }

                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // This block runs only when the argument at offset 228 is nonzero. The copies
                // place four halfwords from 135302978 at offset 204 and four bytes from 135302986
                // at offset 212, paired by position.
                ctx.R1 = Loads.Word(ctx.R13 + 228u, 3495350358u);
                ctx.Z = ctx.R1 == 0u;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                    ctx.R5 = ctx.R13 + 204u;
                    ctx.R1 = 135302978u;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R0 = ctx.R5;
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R2 = 8u;
                    if (!Call(Funcs.memcpy, 134808928u)) return;
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                    ctx.R4 = ctx.R13 + 212u;
                    ctx.R1 = 135302986u;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R0 = ctx.R4;
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R2 = 4u;
                    if (!Call(Funcs.memcpy, 134808940u)) return;
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                    ctx.R6 = 0u;
                    ctx.R10 = ctx.R4;
                    ctx.R0 = DungeonTable + ctx.R9;
                    // Bits 0 to 3 of byte 11 of the dungeon entry choose which of the four
                    // halfword/byte pairs are checked. R4 walks the halfwords at offset 204 in
                    // steps of 2.
                    ctx.R5 = AGBModern.Memory.Read8(ctx.R0 + 11u, 472390696u);
                    ctx.R4 = ctx.R13 + 204u;
                    while (true) {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        PollEvents();
                        ctx.C = false;
                        ctx.R0 = ctx.R5;
                        // Tests bit R6 of the mask. With a mask of 5, bits 0 and 2 are checked,
                        // and positions 1 and 3 are skipped.
                        ctx.R0 = Shifter.ASR(ctx.R0, ctx.R6 & 255u);
                        ctx.R1 = 1u;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.N = (int)ctx.R0 < 0;
                        SetCompareFlags(ctx.R0, 0u);
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                            ctx.R0 = Loads.Halfword(ctx.R4, 4182505803u);
                            // A position passes when TeamMonWithMove returns a nonzero low byte
                            // for its halfword. Failing that, it passes when
                            // GetItemPossessionCount for the paired byte at offset 212 + R6 is
                            // nonzero. If both are zero the loop breaks with R6 still pointing at
                            // that position.
                            if (!Call(Funcs.TeamMonWithMove, 134808970u)) return;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.Z = ctx.R0 == 0u;
                            if (!ctx.Z) {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                                ctx.R2 = ctx.R10;
                                uint itemAddress = ctx.R2 + ctx.R6;
                                ctx.N = (int)itemAddress < 0;
                                ctx.Z = itemAddress == 0u;
                                ctx.C = itemAddress < ctx.R2;
                                ctx.V = (int)((ctx.R2 ^ itemAddress) & (ctx.R6 ^ itemAddress)) < 0;
                                ctx.R0 = itemAddress;
                                ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 4261805573u);
                                if (!Call(Funcs.GetItemPossessionCount, 134808986u)) return;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.Z = ctx.R0 == 0u;
                                if (ctx.Z) {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                            }
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R4 = ctx.R4 + 2u;
                        ctx.R6 = ctx.R6 + 1u;
                        if (IsGreater(ctx.R6, 3u)) {
                            break;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R6 is 4 only when every position passed or was skipped, so any value from 0
                    // to 3 marks the position that failed.
                    if (IsGreater(ctx.R6, 3u)) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                        ctx.R4 = ctx.R13 + 216u;
                        // The failing position's halfword, read at offset 204 + 2 × R6,
                        // initialises the structure at offset 216. Its name is buffered at the
                        // fixed address 33742424 before the report is written.
                        ctx.R0 = (ctx.R6 << 1) + ctx.R13 + 204u;
                        ctx.R1 = Loads.Halfword(ctx.R0, 4026724354u);
                        ctx.R0 = MoveWithFlags(ctx.R4);
                        if (!Call(Funcs.InitPokemonMove, 134809018u)) return;
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                        ctx.R0 = 33742424u;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R1 = ctx.R4;
                        ctx.N = false;
                        ctx.Z = true;
                        ctx.R2 = 0u;
                        if (!Call(Funcs.BufferMoveName, 134809028u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R8;
                        if (!ReportRequirement(135355576u, 135355668u, 134809078u, 134809086u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R1 = 1u;
                        ctx.R8 = ctx.R1;
                    }
                }

                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                ctx.R0 = DungeonTable + ctx.R9;
                // Bit 4 (value 16) of byte 11 enables a check that some creature has type 3. R5
                // starts as the NoTeamSlot sentinel and is cleared when a match is found.
                ctx.R1 = AGBModern.Memory.Read8(ctx.R0 + 11u, 1074282504u);
                ctx.R0 = 16u;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    ctx.R5 = NoTeamSlot;
                    ctx.R2 = Loads.Word(ctx.R13 + 224u, 3490762768u);
                    ctx.Z = ctx.R2 == 0u;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R0 = ctx.R2;
                        ctx.N = false;
                        ctx.Z = true;
                        ctx.R1 = 0u;
                        // Both type slots, 0 and then 1, of the id at offset 224 are tested
                        // against 3. A match in either slot sets R5 to 0, and the team scan is
                        // then skipped.
                        if (!Call(Funcs.GetPokemonType, 134809120u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = (ctx.R0 << 24) >> 24;
                        SetCompareFlags(ctx.R0, 3u);
                        bool hasType;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            hasType = true;
                        } else {
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R13 + 224u, 4160616445u);
                            ctx.N = false;
                            ctx.Z = false;
                            ctx.R1 = 1u;
                            if (!Call(Funcs.GetPokemonType, 134809136u)) return;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = (ctx.R0 << 24) >> 24;
                            ctx.Z = ctx.R0 == 3u;
                            hasType = ctx.Z;
                            if (!hasType) {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        if (hasType) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R5 = 0u;
                        }
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                    ctx.R0 = NoTeamSlot;
                    ctx.Z = ctx.R5 == ctx.R0;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R5 = 0u;
                        ctx.R6 = 1u;
                        // Scans qualifying team entries and breaks as soon as either type slot of
                        // the halfword at offset 8 equals 3. If no entry matches, R5 runs to 413,
                        // which equals NoTeamSlot.
                        while (true) {
                            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 3, 1, 3);
                            PollEvents();
                            ctx.R2 = TeamPointer;
                            ctx.R0 = 88u;
                            ctx.R1 = ctx.R5;
                            AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                            ctx.R1 = ctx.R0 * ctx.R1;
                            ctx.R0 = Loads.Word(ctx.R2, 2283898913u);
                            ctx.R4 = ctx.R0 + ctx.R1;
                            ctx.R1 = Loads.Halfword(ctx.R4, 1074282504u);
                            ctx.R0 = ctx.R6 & ctx.R1;
                            ctx.Z = ctx.R0 == 0u;
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = (ctx.R1 >> 1) & ctx.R6;
                                SetCompareFlags(ctx.R0, 0u);
                                if (ctx.Z) {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                    ctx.R1 = 8u;
                                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 4160616445u);
                                    ctx.N = false;
                                    ctx.Z = true;
                                    ctx.R1 = 0u;
                                    if (!Call(Funcs.GetPokemonType, 134809196u)) return;
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    ctx.R0 = (ctx.R0 << 24) >> 24;
                                    SetCompareFlags(ctx.R0, 3u);
                                    if (ctx.Z) {
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        break;
                                    }
                                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                    ctx.R2 = 8u;
                                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4160616445u);
                                    ctx.N = false;
                                    ctx.Z = false;
                                    ctx.R1 = 1u;
                                    if (!Call(Funcs.GetPokemonType, 134809214u)) return;
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    ctx.R0 = (ctx.R0 << 24) >> 24;
                                    ctx.Z = ctx.R0 == 3u;
                                    if (ctx.Z) {
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        break;
                                    }
                                }
                            }
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            ctx.R5 = ctx.R5 + 1u;
                            ctx.R0 = LastTeamSlot;
                            if (IsGreater(ctx.R5, ctx.R0)) {
                                break;
                            }
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                        ctx.R0 = NoTeamSlot;
                        // R5 is still NoTeamSlot only when neither the id nor any qualifying team
                        // entry matched, and that is the case that gets reported.
                        ctx.Z = ctx.R5 == ctx.R0;
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R8;
                            if (!ReportRequirement(135355740u, 135355796u, 134809282u, 134809290u)) return;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R1 = 1u;
                            ctx.R8 = ctx.R1;
                        }
                    }
                }

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R2 = ctx.R8;
                // If any check above reported a failure, the routine skips the list section and
                // returns 1.
                SetCompareFlags(ctx.R2, 0u);
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R0 = 1u;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Epilogue();
                    return;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // The first extra line is added when byte 10 of the entry is zero, or when it is
                // nonzero and the stack argument at offset 232 is nonzero. It is skipped only when
                // byte 10 is set and that argument is zero.
                ctx.R0 = AGBModern.Memory.Read8(DungeonTable + ctx.R9 + 10u, 3489845250u);
                ctx.Z = ctx.R0 == 0u;
                bool listEntry = true;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 232u, 3491155990u);
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        listEntry = false;
                    }
                }
                if (listEntry) {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // Before the first extra line, strcpy replaces the buffer contents with the
                    // header and a newline, and offset 244 is set to 1. Later lines only strcat
                    // after it.
                    ctx.R1 = Loads.Word(ctx.R13 + 244u, 3507147018u);
                    ctx.Z = ctx.R1 == 0u;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        if (!AppendText(Funcs.strcpy, ListHeaderText, 134809340u, 134809348u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R2 = 1u;
                        AGBModern.Memory.Write32(ctx.R13 + 244u, ctx.R2);
                    }
                    if (!AppendText(Funcs.strcat, 135355904u, 134809362u, 134809370u)) return;
                }

                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Byte 6 of the entry being nonzero adds the second line.
                ctx.R0 = AGBModern.Memory.Read8(DungeonTable + ctx.R9 + 6u, 3491155990u);
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 244u, 3507147018u);
                    ctx.Z = ctx.R0 == 0u;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        if (!AppendText(Funcs.strcpy, ListHeaderText, 134809396u, 134809404u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R1 = 1u;
                        AGBModern.Memory.Write32(ctx.R13 + 244u, ctx.R1);
                    }
                    if (!AppendText(Funcs.strcat, 135355944u, 134809418u, 134809426u)) return;
                }

                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // The third line needs byte 4 to be zero (no inventory limit) and a nonzero sum of
                // the filled-slot count at offset 236 and the counter at offset 240.
                ctx.R0 = AGBModern.Memory.Read8(DungeonTable + ctx.R9 + 4u, 3508195610u);
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    ctx.R2 = Loads.Word(ctx.R13 + 236u, 1120027330u);
                    ctx.R0 = Loads.Word(ctx.R13 + 240u, 3491155990u);
                    ctx.Z = ctx.R2 + ctx.R0 == 0u;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R1 = Loads.Word(ctx.R13 + 244u, 3507147018u);
                        ctx.Z = ctx.R1 == 0u;
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            if (!AppendText(Funcs.strcpy, ListHeaderText, 134809460u, 134809468u)) return;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R2 = 1u;
                            AGBModern.Memory.Write32(ctx.R13 + 244u, ctx.R2);
                        }
                        if (!AppendText(Funcs.strcat, 135355988u, 134809482u, 134809490u)) return;
                    }
                }

                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                ctx.R0 = AGBModern.Memory.Read8(DungeonTable + ctx.R9 + 7u, 3508457758u);
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                    // The word at 33797216 is a pointer; the word 608 bytes (152 × 4) past it must
                    // be nonzero. Byte 7 of the entry must also be zero for the fourth line.
                    ctx.R0 = 33797216u;
                    ctx.R0 = Loads.Word(ctx.R0, 8978569u);
                    ctx.R1 = 152u << 2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = Loads.Word(ctx.R0, 3491155990u);
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R2 = Loads.Word(ctx.R13 + 244u, 3507147018u);
                        ctx.Z = ctx.R2 == 0u;
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            if (!AppendText(Funcs.strcpy, ListHeaderText, 134809532u, 134809540u)) return;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R0 = 1u;
                            AGBModern.Memory.Write32(ctx.R13 + 244u, ctx.R0);
                        }
                        if (!AppendText(Funcs.strcat, 135356032u, 134809554u, 134809562u)) return;
                    }
                }

                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // With no extra line written, the buffer is replaced by sprintfStatic with the
                // fixed string at 135302992 and the routine returns 0. Otherwise it returns 2, and
                // either way it leaves through Epilogue.
                ctx.R1 = Loads.Word(ctx.R13 + 244u, 3507867925u);
                SetCompareFlags(ctx.R1, 0u);
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    ctx.R1 = 135302992u;
                    ctx.R0 = MoveWithFlags(ctx.R7);
                    if (!Call(Funcs.sprintfStatic, 134809576u)) return;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R0 = 0u;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R0 = 2u;
                }
                Epilogue();
            }
        }
    }
}
