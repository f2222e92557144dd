/*
 * These routines end status conditions on an entity and report them, using a guest register set
 * held in RecompContext. Arguments arrive in R0 and R1, and saved registers and the return address
 * are pushed to emulated memory through R13. Each routine adds ROMFetch costs to Scheduler.Cycles
 * as it goes and calls Recomp.HandleEvents once, at entry. Before each nested call, R14 is set to
 * a resume address. Each routine then reads a per-entity structure whose address is the word at
 * entity+112, clears status bytes in it, and refreshes the status icons with
 * UpdateStatusIconFlags.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using System.Numerics;
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes the entity in R1. When EntityIsValid says the entity is valid, it fills string
            /// placeholders, may log one message chosen through a table indexed by byte +232 of the
            /// entity's structure, clears that byte, and updates the icons. If byte +7 is nonzero,
            /// it also runs three dungeon refresh calls.
            /// </summary>
            public static void SendEyesightEndMessage(RecompContext ctx) {
                // The caller's return address with its low bit cleared. At exit, a popped address
                // equal to this just ends the C# method, so no indirect jump is needed.
                uint _savedReturn = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // The pending-event check runs only here at entry. The cycles added later are
                // handled at the next routine's entry.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // The frame is 12 bytes: R4 at sp, R5 at sp+4 and R14 at sp+8. R13 is lowered only
                // after all three stores. The epilogue pops them in the same order.
                uint _sp = (ctx.R13 - 12u);
                AGBModern.Memory.Write32(_sp, ctx.R4);
                AGBModern.Memory.Write32((_sp + 4u), ctx.R5);
                AGBModern.Memory.Write32((_sp + 8u), ctx.R14);
                // Three consecutive stores from _sp cost less than three separate ones, so
                // SequentialSaving is taken back off the count.
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 3);
                ctx.R13 = (ctx.R13 - 12u);
                // R4 holds the entity for the rest of the routine and is copied into R0 or R1
                // before each later call.
                ctx.R4 = ctx.R1;
                ctx.R0 = ctx.R4 + 0u;
                // These are the flags of R0 = R4 + 0. N and Z follow the entity value. C tests R0
                // < R4 and V tests a sign change, and both are false here because R0 equals R4.
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = ctx.R0 < ctx.R4;
                ctx.V = (int)((ctx.R4 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The resume address is odd. After the call, TryResumeAt gets the same address
                // minus one. Every later call in these routines follows this pairing.
                ctx.R14 = 134719635u;
                Funcs.EntityIsValid(ctx);
                // If an unwind is in progress and it cannot resume here, the routine returns at
                // once without popping its frame.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134719634u)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of EntityIsValid's result survives. For example, 0x101 becomes
                // 0x01000000 and so is nonzero, while 0x100 becomes 0, which sets Z.
                ctx.R0 <<= 24;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = ctx.R0 >= 0u;
                ctx.V = (int)((ctx.R0 ^ 0u) & (ctx.R0 ^ (ctx.R0 - 0u))) < 0;
                // A zero byte means the entity is not valid. Only a fetch cost is charged, and the
                // routine goes straight to the epilogue.
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // R5 keeps the entity's structure (the word at entity+112) across the later
                    // calls. Bytes +232 and +7 are read from it.
                    ctx.R5 = Loads.Word(ctx.R4 + 112u, 471931937u);
                    // SubstitutePlaceholderStringTags is called with R0 set to this constant, R1
                    // set to the entity and R2 set to zero.
                    ctx.R0 = 33742744u;
                    ctx.R1 = ctx.R4 + 0u;
                    ctx.C = ctx.R1 < ctx.R4;
                    ctx.V = (int)((ctx.R4 ^ ctx.R1) & (0u ^ ctx.R1)) < 0;
                    ctx.R2 = 0u;
                    ctx.N = (int)ctx.R2 < 0;
                    ctx.Z = ctx.R2 == 0u;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134719653u;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134719652u)) return;
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = (uint)(ctx.R5 + 232u);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3626227747u);
                    // This compares byte +232 with 4. C set with Z clear means the value is above
                    // 4 (unsigned), and then no message is logged. Values 0 through 4 index the
                    // table.
                    ctx.Z = ((ctx.R0 - 4u) == 0u) ? true : false;
                    ctx.C = (ctx.R0 >= 4u) ? true : false;
                    if (ctx.C && !ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        // The index is the byte times four, added to the table base. For example,
                        // byte 3 gives 12, so the word at 134719692 is read. That word, with its
                        // low bit cleared, chooses the case below.
                        ctx.R0 <<= 2;
                        ctx.R1 = 134719680u;
                        ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                        ctx.R0 = Loads.Word(ctx.R0, 3751337880u);
                        uint tableTarget = ctx.R0;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        switch (tableTarget & ~1u) {
                            // These two targets share the logging tail. They differ only in the
                            // address that R0 points at, from which R1 is loaded next.
                            case 134719700u:
                            case 134719708u:
                                if ((tableTarget & ~1u) == 134719700u) {
                                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                    ctx.R0 = 135244300u;
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                                    ctx.R0 = 135244332u;
                                }
                                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                // The word loaded from the chosen address goes in R1, and the
                                // entity goes in R0, for LogMessageByIdWithPopupCheckUser_Async.
                                ctx.R1 = Loads.Word(ctx.R0, 4158126039u);
                                ctx.R0 = ctx.R4 + 0u;
                                ctx.N = (int)ctx.R0 < 0;
                                ctx.Z = ctx.R0 == 0u;
                                ctx.C = ctx.R0 < ctx.R4;
                                ctx.V = (int)((ctx.R4 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134719719u;
                                Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134719718u)) return;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            // This third target logs through the same callee, with R1 loaded from
                            // 135244360.
                            case 134719724u:
                                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                                ctx.R0 = 135244360u;
                                ctx.R1 = Loads.Word(ctx.R0, 4158126039u);
                                ctx.R0 = ctx.R4 + 0u;
                                ctx.N = (int)ctx.R0 < 0;
                                ctx.Z = ctx.R0 == 0u;
                                ctx.C = ctx.R0 < ctx.R4;
                                ctx.V = (int)((ctx.R4 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134719735u;
                                Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134719734u)) return;
                                break;
                            // This target logs nothing. Control falls through to clearing byte
                            // +232.
                            case 134719734u:
                                break;
                            // Any other table word is not a known target. SwitchError is thrown,
                            // carrying the routine name and the loaded value.
                            default:
                                throw Recomp.SwitchError("SendEyesightEndMessage", 134719670u, tableTarget);
                        }
                    }
                    // Byte +232 is cleared on every path through this branch, including values
                    // above 4 that logged nothing. UpdateStatusIconFlags then runs with the entity
                    // in R0.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    ctx.R0 = (uint)(ctx.R5 + 232u);
                    ctx.R1 = 0u;
                    AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
                    ctx.R0 = ctx.R4 + 0u;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    ctx.C = ctx.R0 < ctx.R4;
                    ctx.V = (int)((ctx.R4 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134719749u;
                    Funcs.UpdateStatusIconFlags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134719748u)) return;
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // If byte +7 of the structure is nonzero, three refresh calls run in a fixed
                    // order. DungeonRunFrameActions is called with R0 = 49, then
                    // UpdateTrapsVisibility, then UpdateMinimap.
                    ctx.R0 = AGBModern.Memory.Read8((ctx.R5 + 7u), 3490107398u);
                    ctx.N = (int)(ctx.R0 - 0u) < 0;
                    ctx.Z = (ctx.R0 - 0u) == 0u;
                    ctx.C = ctx.R0 >= 0u;
                    ctx.V = (int)((ctx.R0 ^ 0u) & (ctx.R0 ^ (ctx.R0 - 0u))) < 0;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = (int)(49u) < 0;
                        ctx.Z = 49u == 0u;
                        ctx.R0 = 49u;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134719761u;
                        Funcs.DungeonRunFrameActions(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134719760u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134719765u;
                        Funcs.UpdateTrapsVisibility(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134719764u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134719769u;
                        Funcs.UpdateMinimap(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134719768u)) return;
                    }
                }
                // The epilogue pops R4 and R5 from the frame, then the saved return address into
                // R0. R0 carries no result from this routine.
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                ctx.R4 = AGBModern.Memory.Read32(ctx.R13, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32((ctx.R13 + 4u), 1191200512u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
                ctx.R13 = (ctx.R13 + 8u);
                ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 0u);
                ctx.R13 = (ctx.R13 + 4u);
                uint jumpAddress = ctx.R0;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1u) != 0u);
                // A popped address that differs from the caller's is checked first. The unsigned
                // subtraction throws JumpError only for targets in [134719626, 134719780). A lower
                // target wraps to a huge value and passes the check, so it goes to IndirectJump.
                if ((jumpAddress & ~1u) != _savedReturn) {
                    if ((jumpAddress & ~1u) - 134719626u < 154u) throw Recomp.JumpError("SendEyesightEndMessage", 134719772u, jumpAddress);
                    Recomp.IndirectJump(ctx, jumpAddress);
                }
            }

            /// <summary>
            /// Takes the entity in R1 and keeps it in R5. When the entity is valid, it fills
            /// placeholders, logs one message if byte +236 of the entity's structure is 1, then
            /// always clears that byte and updates the icons.
            /// </summary>
            public static void SendMuzzledEndMessage(RecompContext ctx) {
                uint _savedReturn = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // The frame is 12 bytes, laid out as in SendEyesightEndMessage: R4, R5, then R14.
                uint _sp = (ctx.R13 - 12u);
                AGBModern.Memory.Write32(_sp, ctx.R4);
                AGBModern.Memory.Write32((_sp + 4u), ctx.R5);
                AGBModern.Memory.Write32((_sp + 8u), ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 3);
                ctx.R13 = (ctx.R13 - 12u);
                ctx.R5 = ctx.R1;
                ctx.R0 = ctx.R5 + 0u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = ctx.R0 < ctx.R5;
                ctx.V = (int)((ctx.R5 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134719791u;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134719790u)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // As above, only the low byte of EntityIsValid's result decides. A zero byte skips
                // to the epilogue.
                ctx.R0 <<= 24;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = ctx.R0 >= 0u;
                ctx.V = (int)((ctx.R0 ^ 0u) & (ctx.R0 ^ (ctx.R0 - 0u))) < 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // Here R4 holds the entity's structure, and R5 holds the entity.
                    ctx.R4 = Loads.Word(ctx.R5 + 112u, 472456233u);
                    ctx.R0 = 33742744u;
                    ctx.R1 = ctx.R5 + 0u;
                    ctx.C = ctx.R1 < ctx.R5;
                    ctx.V = (int)((ctx.R5 ^ ctx.R1) & (0u ^ ctx.R1)) < 0;
                    ctx.R2 = 0u;
                    ctx.N = (int)ctx.R2 < 0;
                    ctx.Z = ctx.R2 == 0u;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134719809u;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134719808u)) return;
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // R4 is advanced to point at byte +236 itself. The same address is reused for
                    // the clearing store below.
                    ctx.R4 = (uint)(ctx.R4 + 236u);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R4, 3506753796u);
                    // Only the value 1 logs a message. Any other value, including 0, skips
                    // straight to clearing.
                    ctx.Z = ((ctx.R0 - 1u) == 0u) ? true : false;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                        ctx.R0 = 135244736u;
                        // R1 is the word stored at 135244736, and R0 is the entity, for the
                        // logging call.
                        ctx.R1 = Loads.Word(ctx.R0, 4158126039u);
                        ctx.R0 = ctx.R5 + 0u;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0u;
                        ctx.C = ctx.R0 < ctx.R5;
                        ctx.V = (int)((ctx.R5 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134719827u;
                        Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134719826u)) return;
                    }
                    // The byte is zeroed whether or not a message was logged.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    ctx.R0 = 0u;
                    AGBModern.Memory.Write8(ctx.R4, (byte)ctx.R0);
                    ctx.R0 = ctx.R5 + 0u;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    ctx.C = ctx.R0 < ctx.R5;
                    ctx.V = (int)((ctx.R5 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134719837u;
                    Funcs.UpdateStatusIconFlags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134719836u)) return;
                }
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                ctx.R4 = AGBModern.Memory.Read32(ctx.R13, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32((ctx.R13 + 4u), 1191200512u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
                ctx.R13 = (ctx.R13 + 8u);
                ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 0u);
                ctx.R13 = (ctx.R13 + 4u);
                uint jumpAddress = ctx.R0;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1u) != 0u);
                if ((jumpAddress & ~1u) != _savedReturn) {
                    // JumpError covers targets in [134719782, 134719852). Any other mismatched
                    // address is passed to IndirectJump.
                    if ((jumpAddress & ~1u) - 134719782u < 70u) throw Recomp.JumpError("SendMuzzledEndMessage", 134719840u, jumpAddress);
                    Recomp.IndirectJump(ctx, jumpAddress);
                }
            }

            /// <summary>
            /// Takes a value in R0 (kept in R6) and the entity in R1 (kept in R4). It returns 1 in
            /// R0 if either the frozen check or the sleep check ended a status, and 0 if neither
            /// did.
            /// </summary>
            public static void TrySendImmobilizeSleepEndMsg(RecompContext ctx) {
                uint _savedReturn = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 3, 0, 2);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // The frame is 16 bytes: R4, R5, R6 and R14, in rising order.
                uint _sp = (ctx.R13 - 16u);
                AGBModern.Memory.Write32(_sp, ctx.R4);
                AGBModern.Memory.Write32((_sp + 4u), ctx.R5);
                AGBModern.Memory.Write32((_sp + 8u), ctx.R6);
                AGBModern.Memory.Write32((_sp + 12u), ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 4);
                ctx.R13 = (ctx.R13 - 16u);
                ctx.R6 = ctx.R0;
                ctx.R4 = ctx.R1;
                ctx.R0 = Loads.Word(ctx.R4 + 112u, 570434048u);
                ctx.R5 = ctx.R0;
                // R2 is the result flag. It starts at 0, and each status that ends sets it to 1.
                ctx.R2 = 0u;
                ctx.R0 = (uint)(ctx.R0 + 176u);
                ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3506688259u);
                // A byte value of 6 at +176 calls EndFrozenClassStatus with R0 = R6, R1 = the
                // entity (still in R1) and R2 = 0.
                ctx.Z = ((ctx.R0 - 6u) == 0u) ? true : false;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R6 + 0u;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    ctx.C = ctx.R0 < ctx.R6;
                    ctx.V = (int)((ctx.R6 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134719879u;
                    Funcs.EndFrozenClassStatus(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134719878u)) return;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // The flag is written after the call, so it does not depend on what the callee
                    // leaves in R2.
                    ctx.R2 = 1u;
                }
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = (uint)(ctx.R5 + 168u);
                // The halfword at +168 spans bytes 168 and 169, the two bytes that WakeUpPokemon
                // zeroes. It is compared with 32513, which is built in R0.
                ctx.R1 = Loads.Halfword(ctx.R0, 1115767425u);
                ctx.R0 = 32513u;
                ctx.Z = ((ctx.R1 - ctx.R0) == 0u) ? true : false;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    // EndSleepClassStatus is called with R0 = R6, R1 = the entity, R2 = 0 and R3 =
                    // 1.
                    ctx.R0 = ctx.R6;
                    ctx.R1 = ctx.R4 + 0u;
                    ctx.C = ctx.R1 < ctx.R4;
                    ctx.V = (int)((ctx.R4 ^ ctx.R1) & (0u ^ ctx.R1)) < 0;
                    ctx.R2 = 0u;
                    ctx.R3 = 1u;
                    ctx.N = (int)ctx.R3 < 0;
                    ctx.Z = ctx.R3 == 0u;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134719905u;
                    Funcs.EndSleepClassStatus(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134719904u)) return;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // The flag is never reset between the two checks. If the frozen check matched
                    // and the halfword did not, R2 is still 1 and the result is 1.
                    ctx.R2 = 1u;
                }
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // The flag is copied to R0 as the return value. The flags are set from it, and Z
                // is set when nothing ended.
                ctx.R0 = ctx.R2 + 0u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = ctx.R0 < ctx.R2;
                ctx.V = (int)((ctx.R2 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
                ctx.R4 = AGBModern.Memory.Read32(ctx.R13, 1191724808u);
                ctx.R5 = AGBModern.Memory.Read32((ctx.R13 + 4u), 1191724808u);
                ctx.R6 = AGBModern.Memory.Read32((ctx.R13 + 8u), 1191724808u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
                ctx.R13 = (ctx.R13 + 12u);
                // The return address is popped into R1 rather than R0, which keeps the result in
                // R0 intact for the caller.
                ctx.R1 = AGBModern.Memory.Read32(ctx.R13, 0u);
                ctx.R13 = (ctx.R13 + 4u);
                uint jumpAddress = ctx.R1;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1u) != 0u);
                if ((jumpAddress & ~1u) != _savedReturn) {
                    // JumpError covers targets in [134719854, 134719920). Other mismatched
                    // addresses go to IndirectJump.
                    if ((jumpAddress & ~1u) - 134719854u < 66u) throw Recomp.JumpError("TrySendImmobilizeSleepEndMsg", 134719912u, jumpAddress);
                    Recomp.IndirectJump(ctx, jumpAddress);
                }
            }

            /// <summary>
            /// Takes the entity in R0 and keeps it in R4 behind an 8-byte frame (R4, then R14). It
            /// zeroes bytes 168 and 169 of the entity's structure, calls sub_806A898 and then
            /// UpdateStatusIconFlags.
            /// </summary>
            public static void WakeUpPokemon(RecompContext ctx) {
                uint _savedReturn = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 3, 4, 0, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint _sp = (ctx.R13 - 8u);
                AGBModern.Memory.Write32(_sp, ctx.R4);
                AGBModern.Memory.Write32((_sp + 4u), ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 2);
                ctx.R13 = (ctx.R13 - 8u);
                ctx.R4 = ctx.R0;
                ctx.R0 = Loads.Word(ctx.R4 + 112u, 833106344u);
                ctx.R1 = ctx.R0;
                ctx.R1 = (uint)(ctx.R1 + 168u);
                ctx.R2 = 0u;
                // Bytes 168 and 169 are cleared with two single-byte writes. The halfword that
                // TrySendImmobilizeSleepEndMsg compares then reads as 0.
                AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R2);
                ctx.R0 = (uint)(ctx.R0 + 169u);
                AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R2);
                ctx.R0 = ctx.R4 + 0u;
                ctx.C = ctx.R0 < ctx.R4;
                ctx.V = (int)((ctx.R4 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
                // sub_806A898 is called with R0 = the entity, R1 = 1 and R2 = 1.
                ctx.R1 = 1u;
                ctx.N = ((int)(1u) < 0) ? true : false;
                ctx.Z = (1u == 0u) ? true : false;
                ctx.R2 = 1u;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134719949u;
                Funcs.sub_806A898(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134719948u)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R4 + 0u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = ctx.R0 < ctx.R4;
                ctx.V = (int)((ctx.R4 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134719955u;
                Funcs.UpdateStatusIconFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134719954u)) return;
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // R4 is popped first and the return address second. Each pop steps R13 by 4, which
                // restores the caller's stack pointer.
                ctx.R4 = AGBModern.Memory.Read32(ctx.R13, 1191200512u);
                ctx.R13 = (ctx.R13 + 4u);
                ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 3039868208u);
                ctx.R13 = (ctx.R13 + 4u);
                uint jumpAddress = ctx.R0;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1u) != 0u);
                if ((jumpAddress & ~1u) != _savedReturn) {
                    // JumpError covers targets in [134719922, 134719960). Other mismatched
                    // addresses go to IndirectJump.
                    if ((jumpAddress & ~1u) - 134719922u < 38u) throw Recomp.JumpError("WakeUpPokemon", 134719958u, jumpAddress);
                    Recomp.IndirectJump(ctx, jumpAddress);
                }
            }
        }
    }
}
