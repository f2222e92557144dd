/*
 * Runs four routines over a shared register context (R0–R14 plus the N, Z, C and V flags), the
 * emulated memory in AGBModern.Memory and a cycle counter in Scheduler. Each routine charges
 * cycles, services pending events once the counter reaches Scheduler.NextEvent, pushes registers
 * onto the stack addressed by R13, runs its body and pops them back. It then returns plainly when
 * the popped address matches the caller's R14, and otherwise hands the address to
 * Recomp.IndirectJump. Every call out sets R14 first and afterwards checks Recomp.IsUnwinding,
 * returning at once unless TryResumeAt accepts the resume point. sub_80011CC fills a record and
 * passes it to sub_80011E8, which adds CheckQuest results, while RemoveMoneyAndRandomItems clears
 * entries in tables reached through words at 0x0203B460 and 0x0203B45C.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Leaves in R0 one byte chosen by a chain of calls, using an 8-byte local buffer on
            /// the stack whose byte at SP+4 holds the answer.
            /// </summary>
            public static void sub_8001170(RecompContext ctx) {
                // The low bit is cleared so the popped return target can be compared with it at
                // the end, whichever mode bit either value carries.
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                uint stackTop = ctx.R13;
                // The frame holds R4 at the lower word and the link value above it, and the
                // epilogue pops them in that same order.
                uint frame = stackTop - 8u;
                AGBModern.Memory.Write32(frame, ctx.R4);
                AGBModern.Memory.Write32(frame + 4u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
                ctx.R13 = stackTop - 8u;
                // Reserves 8 more bytes of locals, so SP is now stackTop-16 and the buffer spans
                // SP to SP+7.
                ctx.R13 = ctx.R13 - 8u;
                // R4 points at the result byte for the rest of the method and is preset to 99,
                // which is returned if no later branch overwrites it.
                ctx.R4 = ctx.R13 + 4u;
                ctx.R0 = 99u;
                AGBModern.Memory.Write8(ctx.R4, (byte)ctx.R0);
                // R1 = SP+2 and R0 = SP become the two buffer addresses handed to sub_80992E0; the
                // flag writes reproduce what the address addition sets.
                ctx.R1 = ctx.R13;
                uint bufferBase = ctx.R1;
                uint bufferOffset = 2u;
                uint bufferAddress = bufferBase + bufferOffset;
                ctx.N = (int)bufferAddress < 0;
                ctx.Z = bufferAddress == 0u;
                ctx.C = bufferAddress < bufferBase;
                ctx.V = (int)((bufferBase ^ bufferAddress) & (bufferOffset ^ bufferAddress)) < 0;
                ctx.R1 = bufferAddress;
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the resume address with its low bit set, and TryResumeAt below is given
                // the same address with that bit cleared.
                ctx.R14 = 134222213u;
                Funcs.sub_80992E0(ctx);
                // If an unwind is in progress and execution cannot resume here, the method returns
                // at once without running its epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134222212u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte for the zero test, so a result of
                // 0x100 counts as zero and 0x101 as nonzero.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = true;
                ctx.V = false;
                bool storeResult;
                // A zero byte starts a fallback chain of up to three calls; a nonzero byte takes
                // the conversion path further down.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = (int)ctx.R4 < 0;
                    ctx.Z = ctx.R4 == 0u;
                    ctx.C = false;
                    ctx.V = false;
                    // Each call in the chain receives R4, the address of the result byte, in R0.
                    ctx.R0 = ctx.R4;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134222237u;
                    Funcs.sub_8099328(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134222236u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    ctx.C = true;
                    ctx.V = false;
                    // A nonzero byte from sub_8099328 ends the chain without a store, so the
                    // result byte keeps its current value.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        storeResult = false;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = (int)ctx.R4 < 0;
                        ctx.Z = ctx.R4 == 0u;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R0 = ctx.R4;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134222249u;
                        // Reached only when sub_8099328 gave a zero low byte.
                        Funcs.sub_8099360(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134222248u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0u;
                        ctx.C = true;
                        ctx.V = false;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            storeResult = false;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // R0 becomes SP+5, the byte just after the result slot, as the
                            // argument for sub_8099394.
                            ctx.R0 = ctx.R13;
                            uint slotBase = ctx.R0;
                            uint slotOffset = 5u;
                            uint slotAddress = slotBase + slotOffset;
                            ctx.N = (int)slotAddress < 0;
                            ctx.Z = slotAddress == 0u;
                            ctx.C = slotAddress < slotBase;
                            ctx.V = (int)((slotBase ^ slotAddress) & (slotOffset ^ slotAddress)) < 0;
                            ctx.R0 = slotAddress;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134222263u;
                            Funcs.sub_8099394(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134222262u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0u;
                            ctx.C = true;
                            ctx.V = false;
                            // Here the sense flips: a zero byte leaves the result alone, while a
                            // nonzero byte stores 63.
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                storeResult = false;
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.N = false;
                                ctx.Z = false;
                                ctx.R0 = 63u;
                                storeResult = true;
                            }
                        }
                    }
                } else {
                    // Taken when sub_80992E0 gave a nonzero low byte.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                    ctx.R0 = ctx.R13;
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R1 = 0u;
                    // Reads the sign-extended 16-bit value at SP+0, the first buffer address given
                    // to sub_80992E0, as the argument for ScriptDungeonIdToDungeonId.
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 4208392918u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134222229u;
                    Funcs.ScriptDungeonIdToDungeonId(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134222228u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The low byte of the converted value in R0 is written to the result slot
                    // below, which relies on R4 still holding SP+4 after the call.
                    storeResult = true;
                }
                // When no store happens, the byte at SP+4 keeps 99 unless one of the callees given
                // its address wrote to it.
                if (storeResult) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    AGBModern.Memory.Write8(ctx.R4, (byte)ctx.R0);
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
                // The result byte becomes the return value in R0, so a stored 63 or converted
                // value, or the default 99, is what the caller sees.
                ctx.R0 = AGBModern.Memory.Read8(ctx.R4, 3155213328u);
                // Drops the 8-byte buffer, then pops R4 and the return target in the same order
                // the prologue pushed them.
                ctx.R13 = ctx.R13 + 8u;
                uint savedR4Address = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(savedR4Address, 1191724808u);
                ctx.R13 = savedR4Address + 4u;
                uint savedLinkAddress = ctx.R13;
                // The return target is popped into R1 because R0 already carries the result.
                ctx.R1 = AGBModern.Memory.Read32(savedLinkAddress, 0u);
                ctx.R13 = savedLinkAddress + 4u;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // A target equal to the caller's R14 (low bit ignored) ends with a plain C#
                // return; any other target is treated as a jump.
                if ((target & ~1u) != returnAddress) {
                    // The unsigned subtraction wraps addresses below the constant to huge values,
                    // so one comparison tests whether the target lies in the 88 bytes from that
                    // constant, and such a target raises a JumpError.
                    if ((target & ~1u) - 134222194u < 88u) {
                        throw Recomp.JumpError("sub_8001170", 134222280u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
            /// <summary>
            /// Initialises the record whose address arrives in R0: byte 0 takes the low byte of R1,
            /// and bytes 1, 4, 11, 12 and 13 are zeroed around a call to sub_80011E8.
            /// </summary>
            public static void sub_80011CC(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 3, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                uint stackTop = ctx.R13;
                // Pushes R4, R5 and the link value as three words, giving a 12-byte frame.
                uint frame = stackTop - 12u;
                AGBModern.Memory.Write32(frame, ctx.R4);
                AGBModern.Memory.Write32(frame + 4u, ctx.R5);
                AGBModern.Memory.Write32(frame + 8u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
                ctx.R13 = stackTop - 12u;
                ctx.C = false;
                ctx.V = false;
                // R4 keeps the record address for the whole method, and R5 = 0 supplies the zero
                // byte for every clear.
                ctx.R4 = ctx.R0;
                ctx.N = false;
                ctx.Z = true;
                ctx.R5 = 0u;
                AGBModern.Memory.Write8(ctx.R4, (byte)ctx.R1);
                AGBModern.Memory.Write8(ctx.R4 + 1u, (byte)ctx.R5);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134222299u;
                // R0 still holds the record address, so sub_80011E8 fills the same record.
                Funcs.sub_80011E8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134222298u)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 5, 0);
                // These four clears rely on R4 and R5 surviving the call; sub_80011E8 restores R4
                // from its own frame before returning.
                AGBModern.Memory.Write8(ctx.R4 + 11u, (byte)ctx.R5);
                AGBModern.Memory.Write8(ctx.R4 + 4u, (byte)ctx.R5);
                AGBModern.Memory.Write8(ctx.R4 + 12u, (byte)ctx.R5);
                AGBModern.Memory.Write8(ctx.R4 + 13u, (byte)ctx.R5);
                // Pops R4 and R5 together, then the return target from the third word.
                uint savedRegsAddress = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(savedRegsAddress, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(savedRegsAddress + 4u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(savedRegsAddress, 2);
                ctx.R13 = savedRegsAddress + 8u;
                uint savedLinkAddress = ctx.R13;
                // The return target lands in R0, so R0 holds no meaningful result when this method
                // returns.
                ctx.R0 = AGBModern.Memory.Read32(savedLinkAddress, 3037771024u);
                ctx.R13 = savedLinkAddress + 4u;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress) {
                    // Targets in the 26 bytes from the constant raise a JumpError instead of
                    // jumping.
                    if ((target & ~1u) - 134222286u < 26u) {
                        throw Recomp.JumpError("sub_80011CC", 134222310u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
            /// <summary>
            /// Fills bytes 5 to 10 of the record addressed by R0 from a series of CheckQuest calls,
            /// each taking its argument in R0.
            /// </summary>
            public static void sub_80011E8(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                uint stackTop = ctx.R13;
                uint frame = stackTop - 8u;
                AGBModern.Memory.Write32(frame, ctx.R4);
                AGBModern.Memory.Write32(frame + 4u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
                ctx.R13 = stackTop - 8u;
                ctx.C = false;
                ctx.V = false;
                // R4 keeps the record address across every CheckQuest call, because each call
                // replaces R0 with its result.
                ctx.R4 = ctx.R0;
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 8u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134222323u;
                Funcs.CheckQuest(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134222322u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                // Stores the raw low byte of the CheckQuest result, not normalized to 0 or 1, and
                // offsets 6, 8, 9 and 10 below follow the same pattern.
                AGBModern.Memory.Write8(ctx.R4 + 5u, (byte)ctx.R0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 3u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134222331u;
                Funcs.CheckQuest(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134222330u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                AGBModern.Memory.Write8(ctx.R4 + 6u, (byte)ctx.R0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 7u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134222339u;
                Funcs.CheckQuest(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134222338u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                AGBModern.Memory.Write8(ctx.R4 + 8u, (byte)ctx.R0);
                ctx.N = false;
                // Z is set here because the value being moved is 0.
                ctx.Z = true;
                ctx.R0 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134222347u;
                Funcs.CheckQuest(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134222346u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                AGBModern.Memory.Write8(ctx.R4 + 9u, (byte)ctx.R0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 5u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134222355u;
                Funcs.CheckQuest(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134222354u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                AGBModern.Memory.Write8(ctx.R4 + 10u, (byte)ctx.R0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 24u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134222363u;
                // Argument 24 starts a three-step check whose combined outcome goes to offset 7
                // instead of its own byte.
                Funcs.CheckQuest(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134222362u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Again only the low byte of the result is tested.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = true;
                ctx.V = false;
                // Becomes true only when the calls with 24, 25 and 26 all give nonzero low bytes,
                // and the first zero skips the remaining calls.
                bool allQuestsDone = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R0 = 25u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134222375u;
                    Funcs.CheckQuest(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134222374u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0u;
                    ctx.C = true;
                    ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R0 = 26u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134222387u;
                        Funcs.CheckQuest(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134222386u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0u;
                        ctx.C = true;
                        ctx.V = false;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.N = false;
                            ctx.Z = false;
                            ctx.R0 = 1u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            allQuestsDone = true;
                        }
                    }
                }
                // Any zero in the chain gives 0, so offset 7 always holds exactly 0 or 1.
                if (!allQuestsDone) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R0 = 0u;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 2, 0);
                // Offset 7 is written last, even though offsets 8 to 10 were written earlier.
                AGBModern.Memory.Write8(ctx.R4 + 7u, (byte)ctx.R0);
                uint savedR4Address = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(savedR4Address, 1191200512u);
                ctx.R13 = savedR4Address + 4u;
                uint savedLinkAddress = ctx.R13;
                // The return target is popped into R0, which replaces the last byte stored.
                ctx.R0 = AGBModern.Memory.Read32(savedLinkAddress, 0u);
                ctx.R13 = savedLinkAddress + 4u;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress) {
                    // Targets in the 92 bytes from the constant raise a JumpError.
                    if ((target & ~1u) - 134222314u < 92u) {
                        throw Recomp.JumpError("sub_80011E8", 134222404u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
            /// <summary>
            /// Takes no arguments and makes three passes over memory reached through words at fixed
            /// addresses, then returns with R0 holding the popped return target.
            /// </summary>
            public static void RemoveMoneyAndRandomItems(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                uint stackTop = ctx.R13;
                uint frame = stackTop - 12u;
                AGBModern.Memory.Write32(frame, ctx.R4);
                AGBModern.Memory.Write32(frame + 4u, ctx.R5);
                AGBModern.Memory.Write32(frame + 8u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
                ctx.R13 = stackTop - 12u;
                // R4 is the loop index and R5 stays 0 as the byte written by the first loop.
                ctx.R4 = 0u;
                ctx.R5 = 0u;
                // Runs once per slot and checks for pending events at the top of each pass.
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    ctx.N = false;
                    ctx.Z = false;
                    // RandInt is called with 100 in R0, and its result in R0 decides whether this
                    // slot is cleared.
                    ctx.R0 = 100u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134222421u;
                    Funcs.RandInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134222420u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint roll = ctx.R0;
                    uint threshold = 49u;
                    uint rollDifference = roll - threshold;
                    ctx.N = (int)rollDifference < 0;
                    ctx.Z = rollDifference == 0u;
                    ctx.V = (int)((roll ^ threshold) & (roll ^ rollDifference)) < 0;
                    // The not-Z and N == V test is a signed greater-than: a roll of 50 gives a
                    // difference of 1 and skips the slot, while 49 sets Z and clears it.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 3, 1);
                        // The slot address is the word loaded from 0x0203B460 plus index times 4,
                        // so slot 3 lies 12 bytes in; bytes 0 to 2 are zeroed and byte 3 is left
                        // as it is.
                        ctx.R0 = ctx.R4 << 2;
                        ctx.R1 = 0x0203B460u;
                        ctx.R1 = Loads.Word(ctx.R1, 1887793285u);
                        ctx.R0 = ctx.R0 + ctx.R1;
                        AGBModern.Memory.Write8(ctx.R0 + 2u, (byte)ctx.R5);
                        AGBModern.Memory.Write8(ctx.R0 + 1u, (byte)ctx.R5);
                        AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R5);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The loop exits only once the index is greater than 19, so slots 0 to 19 are
                    // visited, 20 in all.
                    ctx.R4 = ctx.R4 + 1u;
                    uint slot = ctx.R4;
                    uint lastSlot = 19u;
                    uint slotDifference = slot - lastSlot;
                    ctx.N = (int)slotDifference < 0;
                    ctx.Z = slotDifference == 0u;
                    ctx.C = slot >= lastSlot;
                    ctx.V = (int)((slot ^ lastSlot) & (slot ^ slotDifference)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134222449u;
                // Called once after all 20 slots have had their chance to be cleared.
                Funcs.FillInventoryGaps(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134222448u)) {
                    return;
                }
                // R4 restarts as the index, R5 holds the address of the table pointer, and R3 = 1
                // is the bit mask used for both tests.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R4 = 0u;
                ctx.R5 = 0x0203B45Cu;
                ctx.R3 = 1u;
                while (true) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 1, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    // The entry address is the word at 0x0203B45C plus index times 88, so entry 3
                    // starts 264 bytes in.
                    ctx.R0 = 88u;
                    ctx.R1 = ctx.R4;
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                    uint entryOffset = ctx.R0 * ctx.R1;
                    ctx.R1 = entryOffset;
                    ctx.R0 = Loads.Word(ctx.R5, 2282391562u);
                    ctx.R1 = ctx.R0 + ctx.R1;
                    // The entry's first halfword supplies the two flag bits that are tested.
                    ctx.R2 = Loads.Halfword(ctx.R1, 1074806800u);
                    ctx.R0 = ctx.R3;
                    ctx.R0 = ctx.R0 & ctx.R2;
                    ctx.Z = ctx.R0 == 0u;
                    // If bit 0 is clear the entry is skipped.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Shifting right by 1 brings bit 1 under the mask, so only entries with
                        // both low bits set go on.
                        ctx.R0 = ctx.R2 >> 1;
                        ctx.R0 = ctx.R0 & ctx.R3;
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                            // Zeroes the byte 40 bytes into the entry, so a flags halfword of
                            // 0x0003 clears it while 0x0001 or 0x0002 leaves it alone.
                            ctx.R1 = ctx.R1 + 40u;
                            ctx.R0 = 0u;
                            AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 1u;
                    // 206 shifted left once is 412, and the signed greater-than exit means indices
                    // 0 to 412 are visited, 413 entries.
                    ctx.R0 = 206u;
                    ctx.R0 = ctx.R0 << 1;
                    uint entry = ctx.R4;
                    uint entryCount = ctx.R0;
                    uint entryDifference = entry - entryCount;
                    ctx.N = (int)entryDifference < 0;
                    ctx.Z = entryDifference == 0u;
                    ctx.V = (int)((entry ^ entryCount) & (entry ^ entryDifference)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 3, 1);
                // The word at 0x0203B460 is reloaded and offset 152 shifted left by 2, that is
                // 608, is added to it.
                ctx.R0 = 0x0203B460u;
                ctx.R0 = Loads.Word(ctx.R0, 8978569u);
                ctx.R1 = 152u;
                ctx.R1 = ctx.R1 << 2;
                uint moneyBase = ctx.R0;
                uint moneyOffset = ctx.R1;
                uint moneyAddress = moneyBase + moneyOffset;
                ctx.C = moneyAddress < moneyBase;
                ctx.V = (int)((moneyBase ^ moneyAddress) & (moneyOffset ^ moneyAddress)) < 0;
                ctx.R0 = moneyAddress;
                ctx.N = false;
                ctx.Z = true;
                ctx.R1 = 0u;
                // Writes a 32-bit zero at that address, covering four bytes at once.
                AGBModern.Memory.Write32(ctx.R0, ctx.R1);
                // Pops R4 and R5, then the return target into R0.
                uint savedRegsAddress = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(savedRegsAddress, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(savedRegsAddress + 4u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(savedRegsAddress, 2);
                ctx.R13 = savedRegsAddress + 8u;
                uint savedLinkAddress = ctx.R13;
                ctx.R0 = AGBModern.Memory.Read32(savedLinkAddress, 0u);
                ctx.R13 = savedLinkAddress + 4u;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress) {
                    // Targets in the 118 bytes from the constant raise a JumpError instead of
                    // going to IndirectJump.
                    if ((target & ~1u) - 134222410u < 118u) {
                        throw Recomp.JumpError("RemoveMoneyAndRandomItems", 134222516u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
