/*
 * Checks that the entity in R1 is valid and that SafeguardIsActive reports zero for the R0/R1
 * pair. If neither side's byte at offset 176 of its data block is already 3 or 4, it marks R0's
 * side with 3 and R1's side with 4, gives R1 a turn count, links both sides by a shared counter
 * value and shows one message. Otherwise it shows a message for each side whose byte is 3 or 4.
 * Every callee runs through the local Call helper, and a false result from it stops the method at
 * once. Registers saved in the prologue are restored by PopAndReturn in reverse order.
 */
namespace RecompiledFuncs;

using System;
using System.Runtime;
using System.Numerics;
using LibRecomp;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
#pragma warning disable CS0164 // This label has not been referenced
#pragma warning disable CS8981 // The type name only contains lower-cased ascii characters. Such names may become reserved for the language.

public static partial class Funcs {
    public static partial class Original {
        public static void WrapTarget(RecompContext ctx) {
            // The low bit is cleared so this value can be compared with popped addresses whatever
            // their mode bit. PopAndReturn treats a popped address equal to this one as a plain
            // return to the caller.
            uint returnTarget = ctx.R14 & 4294967294u;

            // Flags after "adds rd, rs, #0" / "movs rd, #imm".
            void MoveFlags(uint value) {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                ctx.C = false;
                ctx.V = false;
            }

            // Flags after "cmp rd, #0".
            void CompareZeroFlags(uint value) {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                ctx.C = true;
                ctx.V = false;
            }

            // Charges one fetch, puts the odd return address in R14 and runs the callee. A false
            // result means an unwind is under way and cannot resume inside this method, so callers
            // return at once. The resume address has its low bit cleared; for example, 134703961
            // becomes 134703960.
            bool Call(Action<RecompContext> callee, uint returnAddress) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = returnAddress;
                callee(ctx);
                return !Recomp.IsUnwinding || Recomp.TryResumeAt(returnAddress - 1u);
            }

            // Fills the name placeholder with the subject and shows the message at messagePointer.
            bool Announce(uint subject, uint messagePointer, uint returnAddress) {
                Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // R0 and R2 are fixed inputs to the substitution. Only R1, the subject, differs
                // between calls.
                ctx.R0 = 33742744u;
                ctx.R1 = subject;
                ctx.R2 = 0u;
                MoveFlags(0u);
                if (!Call(Funcs.SubstitutePlaceholderStringTags, returnAddress)) {
                    return false;
                }
                Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = messagePointer;
                // The message pointer is dereferenced, so the display call gets the word stored
                // there rather than the pointer. The display call always receives R6 and R4 in R0
                // and R1, whichever entity was substituted.
                ctx.R2 = Word(ctx.R0, 471931937u);
                ctx.R0 = ctx.R6;
                ctx.R1 = ctx.R4;
                MoveFlags(ctx.R1);
                // This return address is 12 past the one used for the substitution call.
                return Call(Funcs.TryDisplayDungeonLoggableMessage3_Async, returnAddress + 12u);
            }

            void PopAndReturn() {
                Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
                // Pops in reverse of the prologue: first the word saved from R8, then R4 to R7,
                // then the saved R14 into R0.
                ctx.R3 = Read32(ctx.R13, 3169893616u);
                ctx.R13 += 4u;
                ctx.R8 = ctx.R3;
                uint frame = ctx.R13;
                ctx.R4 = Read32(frame, 1191200512u);
                ctx.R5 = Read32(frame + 4u, 1191200512u);
                ctx.R6 = Read32(frame + 8u, 1191200512u);
                ctx.R7 = Read32(frame + 12u, 1191200512u);
                Cycles -= CPUTiming.SequentialSaving(frame, 4);
                ctx.R13 = frame + 16u;
                ctx.R0 = Read32(ctx.R13, 3751337880u);
                ctx.R13 += 4u;
                uint jumpAddress = ctx.R0;
                Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1u) != 0u);
                // A popped address equal to the caller's own needs no jump, because the C# return
                // already hands control back.
                if ((jumpAddress & 4294967294u) != returnTarget) {
                    // Unsigned subtraction turns this into a single range test. It is true only
                    // for addresses from 134703946 up to 134704307, which raise a jump error.
                    // Lower addresses wrap to large values and fail the test.
                    if ((jumpAddress & 4294967294u) - 134703946u < 362u) {
                        throw Recomp.JumpError("WrapTarget", 134704294u, jumpAddress);
                    }
                    // Any other address goes to IndirectJump.
                    Recomp.IndirectJump(ctx, jumpAddress);
                }
            }

            Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            // Pending scheduler events run before the body once Cycles reaches NextEvent.
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // Reserves 20 bytes and stores R4 to R7 and R14 upward from the new stack pointer. R8
            // is then pushed below them through R7, so PopAndReturn must take it off first.
            uint stack = ctx.R13 - 20u;
            Write32(stack, ctx.R4);
            Write32(stack + 4u, ctx.R5);
            Write32(stack + 8u, ctx.R6);
            Write32(stack + 12u, ctx.R7);
            Write32(stack + 16u, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(stack, 5);
            ctx.R13 = stack;
            ctx.R7 = ctx.R8;
            Write32(ctx.R13 - 4u, ctx.R7);
            ctx.R13 -= 4u;

            // R6: attacker, R4: target
            ctx.R6 = ctx.R0;
            ctx.R4 = ctx.R1;
            // EntityIsValid receives the R1 entity. Only the low byte of its result counts, tested
            // by shifting it left 24 and comparing with zero.
            ctx.R0 = ctx.R4;
            MoveFlags(ctx.R0);
            if (!Call(Funcs.EntityIsValid, 134703961u)) {
                return;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            CompareZeroFlags(ctx.R0);
            // A zero low byte pops the saved registers and returns without touching any status.
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                PopAndReturn();
                return;
            }

            Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R6;
            ctx.R1 = ctx.R4;
            // SafeguardIsActive receives both entities and 1 in R2.
            ctx.R2 = 1u;
            MoveFlags(1u);
            if (!Call(Funcs.SafeguardIsActive, 134703979u)) {
                return;
            }
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            // R7 keeps the zero-extended low byte of the result. Execution only continues when it
            // is zero, so R7 is 0 wherever it is written below.
            ctx.R7 = ctx.R0 >> 24;
            CompareZeroFlags(ctx.R7);
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                PopAndReturn();
                return;
            }

            Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 1, 2);
            // R5 and R8 hold the pointers stored at offset 112 of the R0 and R1 entities. Offset
            // 176 of each block is the byte tested and written below.
            ctx.R5 = Word(ctx.R6 + 112u, 1182811776u);
            ctx.R0 = Word(ctx.R4 + 112u, 472456233u);
            ctx.R8 = ctx.R0;
            ctx.R1 = ctx.R5 + 176u;
            ctx.R0 = Read8(ctx.R1, 100664832u);
            // Subtracting 3 in 8 bits and comparing the result with 1 as unsigned lets !C || Z
            // catch exactly bytes 3 and 4. A byte of 3 gives 0 (C clear), 4 gives 1 (Z set), and 0
            // wraps to 253 and goes on.
            ctx.R0 = ((ctx.R0 - 3u) << 24) >> 24;
            ctx.Z = ctx.R0 == 1u;
            ctx.C = ctx.R0 >= 1u;

            bool statusApplied = false;
            if (!ctx.C || ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R2 = ctx.R8 + 176u;
                ctx.R0 = Read8(ctx.R2, 3494236229u);
                // The R1 side is skipped when its byte is 3 or 4, tested one value at a time.
                ctx.Z = ctx.R0 == 3u;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R0 == 4u;
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Attacker becomes the binder, target becomes bound.
                        Cycles += 1 + CPUTiming.ROMFetch(7, 5, 4, 1, 0);
                        // Writes 3 at R5+176, 127 at R5+184, zero from R7 at R5+185 and 4 at
                        // R8+176. R1 still points at R5+176 from the earlier read.
                        ctx.R0 = 3u;
                        Write8(ctx.R1, (byte)ctx.R0);
                        ctx.R1 += 8u;
                        ctx.R0 = 127u;
                        Write8(ctx.R1, (byte)ctx.R0);
                        ctx.R0 = ctx.R5 + 185u;
                        Write8(ctx.R0, (byte)ctx.R7);
                        ctx.R0 = 4u;
                        Write8(ctx.R2, (byte)ctx.R0);
                        ctx.R1 = 135220828u;
                        ctx.R0 = ctx.R4;
                        ctx.R2 = 1u;
                        MoveFlags(1u);
                        // CalculateStatusTurns receives the R1 entity, a fixed address and 1.
                        if (!Call(Funcs.CalculateStatusTurns, 134704055u)) {
                            return;
                        }
                        Cycles += 6 + CPUTiming.ROMFetch(11, 5, 6, 5, 3);
                        // The count plus one is stored as a byte, so 3 becomes 4 and 255 wraps to
                        // 0.
                        ctx.R0 += 1u;
                        ctx.R1 = ctx.R8 + 184u;
                        Write8(ctx.R1, (byte)ctx.R0);
                        ctx.R0 = ctx.R8 + 185u;
                        Write8(ctx.R0, (byte)ctx.R7);

                        // Both sides share the same link id, then the counter advances.
                        ctx.R2 = ctx.R5 + 156u;
                        // The counter word lies 14324 bytes past a pointer read from a fixed
                        // address. R1 keeps that location for both reads and the increment.
                        ctx.R0 = 33797144u;
                        ctx.R1 = Word(ctx.R0, 403249161u);
                        ctx.R0 = 14324u;
                        ctx.R1 += ctx.R0;
                        ctx.R0 = Word(ctx.R1, 1178748482u);
                        Write32(ctx.R2, ctx.R0);
                        ctx.R2 = ctx.R8 + 156u;
                        ctx.R0 = Word(ctx.R1, 1745381384u);
                        Write32(ctx.R2, ctx.R0);
                        ctx.R0 = Word(ctx.R1, 1611161608u);
                        ctx.R0 += 1u;
                        Write32(ctx.R1, ctx.R0);

                        ctx.R0 = ctx.R6;
                        ctx.R1 = ctx.R4;
                        MoveFlags(ctx.R1);
                        if (!Call(Funcs.nullsub_69, 134704107u)) {
                            return;
                        }
                        // The R1 entity is announced with the message pointer at 135247576.
                        if (!Announce(ctx.R4, 135247576u, 134704117u)) {
                            return;
                        }
                        Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4;
                        ctx.R1 = 8u;
                        MoveFlags(8u);
                        // sub_806CE94 is called on the R1 entity with 8 in R1.
                        if (!Call(Funcs.sub_806CE94, 134704137u)) {
                            return;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Setting the flag skips the message block and goes straight to
                        // UpdateStatusIconFlags.
                        statusApplied = true;
                    }
                }
            }

            if (!statusApplied) {
                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // R7 and R5 are reused as pointers to the R0 and R1 sides' bytes. The value-4
                // checks reread through them, which depends on both registers still holding those
                // pointers after the announcement calls.
                ctx.R7 = ctx.R5 + 176u;
                ctx.R0 = Read8(ctx.R7, 3507147018u);
                ctx.Z = ctx.R0 == 3u;
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else if (!Announce(ctx.R6, 135247612u, 134704181u)) {
                    return;
                }

                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R5 = ctx.R8 + 176u;
                ctx.R0 = Read8(ctx.R5, 3507147018u);
                ctx.Z = ctx.R0 == 3u;
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else if (!Announce(ctx.R4, 135247612u, 134704213u)) {
                    return;
                }

                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Read8(ctx.R7, 3507147018u);
                ctx.Z = ctx.R0 == 4u;
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else if (!Announce(ctx.R6, 135247640u, 134704241u)) {
                    return;
                }

                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Read8(ctx.R5, 3507147018u);
                ctx.Z = ctx.R0 == 4u;
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else if (!Announce(ctx.R4, 135247640u, 134704269u)) {
                    return;
                }
            }

            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Every path that passes both entry checks ends with UpdateStatusIconFlags on the R1
            // entity before popping the saved registers.
            ctx.R0 = ctx.R4;
            MoveFlags(ctx.R0);
            if (!Call(Funcs.UpdateStatusIconFlags, 134704287u)) {
                return;
            }
            PopAndReturn();
        }
    }
}
