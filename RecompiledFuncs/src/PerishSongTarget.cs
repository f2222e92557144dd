/*
 * Two handlers each mirror a Thumb routine one instruction at a time on the shared RecompContext,
 * adding to the global Cycles counter and running Recomp.HandleEvents once Cycles reaches
 * Scheduler.NextEvent. Both take two pointer arguments in r0 and r1 and first pass r1 to
 * EntityIsValid and then to SafeguardIsActive. They do real work only when the first check returns
 * a nonzero low byte and the second returns a zero low byte; that work changes bytes in the block
 * found at offset 0x70 of r1 and calls message and status helpers. Before each helper call r14 is
 * set to a link value, and after the call an unwinding check can end the method early. Each
 * handler ends by popping its saved registers and then either returning to the caller's link
 * address or passing the popped target to Recomp.IndirectJump.
 */
namespace RecompiledFuncs;

using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using static AGBModern.Scheduler;
using m = AGBModern.Memory;
using c = LibRecomp.CPUTiming;
using l = LibRecomp.Loads;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Keeps the first argument in r6 and the second in r5 across the helper calls. It returns
        /// through the word pushed from r14, and r4 to r6 are restored from the stack first, so
        /// callers see them unchanged.
        /// </summary>
        public static void PerishSongTarget(RecompContext ctx) {
            // Read before any call overwrites r14, with the Thumb bit cleared, so the final bx can
            // be compared against it. A match means a plain C# return resumes the caller.
            uint returnAddress = ctx.R14 & ~(uint)0b1;
            Cycles += c.ROMFetch(4, 1, 1, 0, 0);
            // Scheduler events that are already due run on entry, before any register or memory is
            // touched.
            if (Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // push {r4, r5, r6, r14}
            Memory.Write32(ctx.R13 - 16, ctx.R4);
            Memory.Write32(ctx.R13 - 12, ctx.R5);
            Memory.Write32(ctx.R13 - 8, ctx.R6);
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            // The four stores fill the 16 bytes below the old r13 in ascending order, with r4
            // lowest, which matches the pop order at the end. r13 is lowered only after the
            // stores, so the slots are addressed from the old value.
            Cycles -= c.SequentialSaving(ctx.R13 - 16, 4);
            ctx.R13 = ctx.R13 - 16;
            // mov r6, r0
            ctx.R6 = ctx.R0;
            // mov r5, r1
            ctx.R5 = ctx.R1;
            // mov r0, r5
            ctx.R0 = ctx.R5;
            // add r0, #0x0
            ctx.N = (int)ctx.R0 < 0;
            // Adding zero leaves r0 unchanged, so only the flags change: N and Z come from r5, and
            // C and V are cleared.
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Cycles += c.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x80157e8
            ctx.R14 = 134711541;
            Funcs.EntityIsValid(ctx);
            // If an unwind is in progress and this call site cannot resume it, the method returns
            // at once, skipping the register restore and the stack pop.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134711540)) {
                return;
            }
            // The shift left by 24 keeps only the low byte of the helper's result. For example, a
            // return of 0x100 becomes 0 and counts as false, while 0x01 counts as true.
            Cycles += c.ROMFetch(3, 0, 0, 0, 0);
            // lsl r0, r0, #24
            ctx.R0 = ctx.R0 << 24;
            // cmp r0, #0
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            // A zero low byte from EntityIsValid skips all work and goes straight to the epilogue.
            if (ctx.Z) {
                Cycles += c.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += c.ROMFetch(5, 0, 0, 0, 0);
                // mov r0, r6
                ctx.R0 = ctx.R6;
                // mov r1, r5
                ctx.R1 = ctx.R5;
                // add r1, #0x0
                ctx.C = false;
                ctx.V = false;
                // mov r2, #1
                ctx.R2 = 1;
                ctx.N = false;
                ctx.Z = false;
                Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                // bl 0x8018d20
                ctx.R14 = 134711557;
                // Called with r0 = first argument, r1 = second argument and r2 = 1.
                Funcs.SafeguardIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134711556)) {
                    return;
                }
                Cycles += c.ROMFetch(3, 0, 0, 0, 0);
                // lsl r0, r0, #24
                ctx.R0 = ctx.R0 << 24;
                // cmp r0, #0
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = true;
                ctx.V = false;
                // A nonzero low byte from SafeguardIsActive ends the handler without changing
                // anything.
                if (!ctx.Z) {
                    Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += c.ROMFetch(3, 0, 0, 0, 0);
                    // mov r0, r5
                    ctx.R0 = ctx.R5;
                    // add r0, #0x0
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = false;
                    ctx.V = false;
                    Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                    // bl 0x8016f68
                    ctx.R14 = 134711569;
                    Funcs.nullsub_82(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134711568)) {
                        return;
                    }
                    // r4 takes the word at offset 0x70 of the second argument. Under the ARM
                    // calling convention r4 is callee-saved, so this pointer survives the next
                    // call and is used as a base afterwards.
                    Cycles += 2 + c.ROMFetch(4, 1, 1, 1, 1);
                    // ldr r4, [r5, #0x70]
                    ctx.R4 = l.Word(ctx.R5 + 112, 0x1C291C29);
                    // ldr r0, =0x202df98
                    ctx.R0 = 0x0202DF98;
                    // mov r1, r5
                    ctx.R1 = ctx.R5;
                    // add r1, #0x0
                    ctx.C = false;
                    ctx.V = false;
                    // mov r2, #0
                    ctx.R2 = 0;
                    ctx.N = false;
                    ctx.Z = true;
                    Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                    // bl 0x8018b20
                    ctx.R14 = 134711581;
                    // Called with r0 = 0x0202DF98, r1 = second argument and r2 = 0. Its result is
                    // not read.
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134711580)) {
                        return;
                    }
                    // Adding 253 makes r4 point at byte 253 of the block. That byte chooses
                    // between the two branches below and is written back in the zero branch.
                    Cycles += 1 + c.ROMFetch(2, 0, 1, 0, 1);
                    // add r4, #0xfd
                    ctx.R4 = ctx.R4 + 253;
                    // ldrb r0, [r4]
                    ctx.R0 = m.Read8(ctx.R4, 0xD113D113);
                    // cmp r0, #0x0
                    ctx.Z = ctx.R0 == 0;
                    // Nonzero byte: the word read from 0x080FBB28 is passed as r2 to
                    // TryDisplayDungeonLoggableMessage3_Async, with the two arguments in r0 and
                    // r1, and the byte is left unchanged.
                    if (!ctx.Z) {
                        Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                        Cycles += 2 + c.ROMFetch(4, 1, 1, 1, 1);
                        // ldr r0, =0x80fbb28
                        ctx.R0 = 0x080FBB28;
                        // ldr r2, [r0]
                        ctx.R2 = l.Word(ctx.R0, 0x1C291C29);
                        // mov r0, r6
                        ctx.R0 = ctx.R6;
                        // mov r1, r5
                        ctx.R1 = ctx.R5;
                        // add r1, #0x0
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0;
                        ctx.C = false;
                        ctx.V = false;
                        Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                        // bl 0x8016ec8
                        ctx.R14 = 134711641;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134711640)) {
                            return;
                        }
                    } else {
                        // Zero byte: CalculateStatusTurns is called with r0 = second argument, r1
                        // = 0x080F4EEC and r2 = 0.
                        Cycles += 1 + c.ROMFetch(4, 1, 1, 0, 1);
                        // ldr r1, =0x80f4eec
                        ctx.R1 = 0x080F4EEC;
                        // mov r0, r5
                        ctx.R0 = ctx.R5;
                        // add r0, #0x0
                        ctx.C = false;
                        ctx.V = false;
                        // mov r2, #0
                        ctx.R2 = 0;
                        ctx.N = false;
                        ctx.Z = true;
                        Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                        // bl 0x80179e0
                        ctx.R14 = 134711599;
                        Funcs.CalculateStatusTurns(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134711598)) {
                            return;
                        }
                        // The result plus one is stored as a byte, so only its low 8 bits are
                        // kept: a result of 3 stores 4, and 255 stores 0. The display call then
                        // takes its r2 from the word at 0x080FBB04 instead of 0x080FBB28.
                        Cycles += 2 + c.ROMFetch(5, 2, 1, 2, 0);
                        // add r0, #0x1
                        ctx.R0 = ctx.R0 + 1;
                        // strb r0, [r4]
                        m.Write8(ctx.R4, (byte)ctx.R0);
                        // ldr r0, =0x80fbb04
                        ctx.R0 = 0x080FBB04;
                        // ldr r2, [r0]
                        ctx.R2 = l.Word(ctx.R0, 0x1C291C29);
                        // mov r0, r6
                        ctx.R0 = ctx.R6;
                        // mov r1, r5
                        ctx.R1 = ctx.R5;
                        // add r1, #0x0
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0;
                        ctx.C = false;
                        ctx.V = false;
                        Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                        // bl 0x8016ec8
                        ctx.R14 = 134711615;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134711614)) {
                            return;
                        }
                        Cycles += c.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Cycles += c.ROMFetch(3, 0, 0, 0, 0);
                    // mov r0, r5
                    ctx.R0 = ctx.R5;
                    // add r0, #0x0
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = false;
                    ctx.V = false;
                    Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                    // bl 0x8017170
                    ctx.R14 = 134711647;
                    // Both branches rejoin here, so UpdateStatusIconFlags runs for the second
                    // argument after either one.
                    Funcs.UpdateStatusIconFlags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134711646)) {
                        return;
                    }
                }
            }
            Cycles += 2 + c.ROMFetch(0, 0, 1, 1, 1);
            // pop {r4, r5, r6}
            uint popAddress = ctx.R13;
            // r4 to r6 are restored from the three lowest slots pushed on entry. The fourth slot,
            // which holds the entry r14, is popped into r0 next.
            ctx.R4 = Memory.Read32(popAddress, 0x47004700);
            ctx.R5 = Memory.Read32(popAddress + 4, 0x47004700);
            ctx.R6 = Memory.Read32(popAddress + 8, 0x47004700);
            Cycles -= c.SequentialSaving(popAddress, 3);
            ctx.R13 = popAddress + 12;
            // pop {r0}
            uint returnSlot = ctx.R13;
            // r0 is overwritten with the saved link value, so the handler's final r0 is that
            // address and not any helper result.
            ctx.R0 = Memory.Read32(returnSlot, 0xBB28BB28);
            ctx.R13 = returnSlot + 4;
            // bx r0
            uint target = ctx.R0;
            Cycles += c.JumpCycles(target, (target & 1) != 0);
            // When the popped address matches the captured return address, the method simply
            // returns to its C# caller.
            if ((target & ~(uint)0b1) != returnAddress) {
                // The unsigned subtraction wraps for targets below 134711530, so the test is true
                // only from 134711530 up to 134711655. For example, 134711540 gives 10 and throws,
                // while 134711500 wraps to a huge value and goes to IndirectJump.
                if ((target & ~(uint)0b1) - 134711530u < 126u) {
                    throw Recomp.JumpError("PerishSongTarget", 134711650u, target);
                }
                // Any other target is dispatched through Recomp.IndirectJump, and the method then
                // returns.
                Recomp.IndirectJump(ctx, target);
            }
            return;
        }

        /// <summary>
        /// Works like PerishSongTarget but keeps the first argument in r6, the second in r4, and
        /// the block pointer from offset 0x70 in r5. That pointer is read before EntityIsValid
        /// runs, so the load happens even when the checks fail.
        /// </summary>
        public static void EncoreStatusTarget(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~(uint)0b1;
            Cycles += 1 + c.ROMFetch(3, 2, 3, 0, 1);
            if (Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // push {r4, r5, r6, r7, r14}
            Memory.Write32(ctx.R13 - 20, ctx.R4);
            Memory.Write32(ctx.R13 - 16, ctx.R5);
            Memory.Write32(ctx.R13 - 12, ctx.R6);
            Memory.Write32(ctx.R13 - 8, ctx.R7);
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            Cycles -= c.SequentialSaving(ctx.R13 - 20, 5);
            // Thumb push cannot take r8 directly, so r8 is copied into r7, which is already saved,
            // and pushed as a sixth word below the first five. The epilogue pops it first. r8
            // needs saving because it later holds 0x0202DF98 across calls.
            ctx.R13 = ctx.R13 - 20;
            // mov r7, r8
            ctx.R7 = ctx.R8;
            // push {r7}
            Memory.Write32(ctx.R13 - 4, ctx.R7);
            ctx.R13 = ctx.R13 - 4;
            // mov r6, r0
            ctx.R6 = ctx.R0;
            // mov r4, r1
            ctx.R4 = ctx.R1;
            // ldr r5, [r4, #0x70]
            ctx.R5 = l.Word(ctx.R4 + 112, 0xF7CCF7CC);
            // mov r0, r4
            ctx.R0 = ctx.R4;
            // add r0, #0x0
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Cycles += c.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x80157e8
            ctx.R14 = 134711675;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134711674)) {
                return;
            }
            Cycles += c.ROMFetch(3, 0, 0, 0, 0);
            // lsl r0, r0, #24
            ctx.R0 = ctx.R0 << 24;
            // cmp r0, #0
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                Cycles += c.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += c.ROMFetch(5, 0, 0, 0, 0);
                // mov r0, r6
                ctx.R0 = ctx.R6;
                // mov r1, r4
                ctx.R1 = ctx.R4;
                // add r1, #0x0
                ctx.C = false;
                ctx.V = false;
                // mov r2, #1
                ctx.R2 = 1;
                ctx.N = false;
                ctx.Z = false;
                Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                // bl 0x8018d20
                ctx.R14 = 134711691;
                Funcs.SafeguardIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134711690)) {
                    return;
                }
                Cycles += c.ROMFetch(3, 0, 0, 0, 0);
                // lsl r0, r0, #24
                ctx.R0 = ctx.R0 << 24;
                // cmp r0, #0
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = true;
                ctx.V = false;
                if (!ctx.Z) {
                    Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Loop setup: r3 counts slots from 0, r12 holds the mask 0x01, r7 the mask
                    // 0x10, and r8 the value later passed to SubstitutePlaceholderStringTags. r2
                    // starts at block offset 280 (0x8C << 1).
                    Cycles += 1 + c.ROMFetch(8, 1, 1, 0, 1);
                    // mov r3, #0
                    ctx.R3 = 0;
                    // ldr r0, =0x202df98
                    ctx.R0 = 0x0202DF98;
                    // mov r8, r0
                    ctx.R8 = ctx.R0;
                    // mov r1, #1
                    ctx.R1 = 1;
                    // mov r12, r1
                    ctx.R12 = ctx.R1;
                    // mov r0, #0x8c
                    ctx.R0 = 140;
                    // lsl r0, r0, #1
                    ctx.R0 = ctx.R0 << 1;
                    // add r2, r5, r0
                    ctx.R2 = ctx.R5 + ctx.R0;
                    // mov r7, #0x10
                    ctx.R7 = 16;
                    // Scans four 8-byte slots at offsets 280, 288, 296 and 304 and stops at the
                    // first whose byte has both 0x01 and 0x10 set. r3 then holds that slot's
                    // index, or 4 if no slot matches.
                    while (true) {
                        Cycles += 1 + c.ROMFetch(3, 0, 1, 0, 1);
                        // Checked on every pass, so pending events can run during the scan.
                        if (Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        // ldrb r1, [r2]
                        ctx.R1 = m.Read8(ctx.R2, 0x40084008);
                        // mov r0, r12
                        ctx.R0 = ctx.R12;
                        // and r0, r1
                        ctx.R0 = ctx.R0 & ctx.R1;
                        // cmp r0, #0
                        ctx.Z = ctx.R0 == 0;
                        // Bit 0x01 is clear, so this slot is skipped without testing bit 0x10.
                        if (ctx.Z) {
                            Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += c.ROMFetch(4, 0, 0, 0, 0);
                            // mov r0, r7
                            ctx.R0 = ctx.R7;
                            // and r0, r1
                            ctx.R0 = ctx.R0 & ctx.R1;
                            // cmp r0, #0
                            ctx.Z = ctx.R0 == 0;
                            if (!ctx.Z) {
                                Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                                // Both bits are set, so the loop exits with r3 equal to the
                                // matching index (0 to 3).
                                break;
                            }
                        }
                        Cycles += c.ROMFetch(4, 0, 0, 0, 0);
                        // add r2, #0x8
                        ctx.R2 = ctx.R2 + 8;
                        // add r3, #0x1
                        ctx.R3 = ctx.R3 + 1;
                        // cmp r3, #0x3
                        ctx.Z = ctx.R3 == 3;
                        // This is cmp r3,#3 followed by a signed greater-than test. r3 = 3 sets Z
                        // and the loop continues; r3 = 4 gives 4 - 3 = 1 with N and V clear, and
                        // the loop exits. C is not computed because nothing reads it.
                        ctx.V = (int)((ctx.R3 ^ 3) & (ctx.R3 ^ (ctx.R3 - 3))) < 0;
                        ctx.N = (int)(ctx.R3 - 3) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // Starts true. Only the fallback path below, where no slot matched and bit
                    // 0x10 at offset 312 is clear, sets it to false.
                    bool lastMoveFound = true;
                    Cycles += c.ROMFetch(2, 0, 0, 0, 0);
                    // cmp r3, #0x4
                    ctx.Z = ctx.R3 == 4;
                    // r3 below 4 means a slot matched in the loop, so the fallback check is
                    // skipped.
                    if (!ctx.Z) {
                        Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Fallback for r3 = 4: the byte at offset 312 (0x9C << 1), directly after
                        // the four scanned slots, is tested for bit 0x10 only.
                        Cycles += 1 + c.ROMFetch(6, 0, 1, 0, 1);
                        // mov r1, #0x9c
                        ctx.R1 = 156;
                        // lsl r1, r1, #1
                        ctx.R1 = ctx.R1 << 1;
                        // add r0, r5, r1
                        ctx.R0 = ctx.R5 + ctx.R1;
                        // ldrb r1, [r0]
                        ctx.R1 = m.Read8(ctx.R0, 0x40084008);
                        // mov r0, #0x10
                        ctx.R0 = 16;
                        // and r0, r1
                        ctx.R0 = ctx.R0 & ctx.R1;
                        // cmp r0, #0
                        ctx.Z = ctx.R0 == 0;
                        // Bit 0x10 set here also counts as a match, and lastMoveFound stays true.
                        if (!ctx.Z) {
                            Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // Nothing matched: after the tag substitution, the word read from
                            // 0x080FBBD4 is passed to the display call. The bytes at offsets 188
                            // and 189 are not changed on this path.
                            Cycles += c.ROMFetch(5, 0, 0, 0, 0);
                            // mov r0, r8
                            ctx.R0 = ctx.R8;
                            // mov r1, r4
                            ctx.R1 = ctx.R4;
                            // add r1, #0x0
                            ctx.C = false;
                            ctx.V = false;
                            // mov r2, #0
                            ctx.R2 = 0;
                            ctx.N = false;
                            ctx.Z = true;
                            Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                            // bl 0x8018b20
                            ctx.R14 = 134711771;
                            Funcs.SubstitutePlaceholderStringTags(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134711770)) {
                                return;
                            }
                            Cycles += 2 + c.ROMFetch(4, 1, 1, 1, 1);
                            // ldr r0, =0x80fbbd4
                            ctx.R0 = 0x080FBBD4;
                            // ldr r2, [r0]
                            ctx.R2 = l.Word(ctx.R0, 0x1C211C21);
                            // mov r0, r6
                            ctx.R0 = ctx.R6;
                            // mov r1, r4
                            ctx.R1 = ctx.R4;
                            // add r1, #0x0
                            ctx.N = (int)ctx.R1 < 0;
                            ctx.Z = ctx.R1 == 0;
                            ctx.C = false;
                            ctx.V = false;
                            Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                            // bl 0x8016ec8
                            ctx.R14 = 134711783;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134711782)) {
                                return;
                            }
                            Cycles += c.ROMFetch(1, 0, 0, 0, 0);
                            Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                            lastMoveFound = false;
                        }
                    }
                    // Runs for a match from the loop or from the fallback byte, and substitutes
                    // tags with the same arguments as the no-match path.
                    if (lastMoveFound) {
                        Cycles += c.ROMFetch(5, 0, 0, 0, 0);
                        // mov r0, r8
                        ctx.R0 = ctx.R8;
                        // mov r1, r4
                        ctx.R1 = ctx.R4;
                        // add r1, #0x0
                        ctx.C = false;
                        ctx.V = false;
                        // mov r2, #0
                        ctx.R2 = 0;
                        ctx.N = false;
                        ctx.Z = true;
                        Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                        // bl 0x8018b20
                        ctx.R14 = 134711803;
                        Funcs.SubstitutePlaceholderStringTags(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134711802)) {
                            return;
                        }
                        // The byte at block offset 188 is compared with 6. If it already equals 6,
                        // only the display call using the word at 0x080FBBB8 runs; otherwise the
                        // byte is set to 6 and a turn count is computed.
                        Cycles += 1 + c.ROMFetch(3, 0, 1, 0, 1);
                        // mov r1, r5
                        ctx.R1 = ctx.R5;
                        // add r1, #0xbc
                        ctx.R1 = ctx.R1 + 188;
                        // ldrb r0, [r1]
                        ctx.R0 = m.Read8(ctx.R1, 0xD019D019);
                        // cmp r0, #0x6
                        ctx.Z = ctx.R0 == 6;
                        if (ctx.Z) {
                            Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                            Cycles += 2 + c.ROMFetch(4, 1, 1, 1, 1);
                            // ldr r0, =0x80fbbb8
                            ctx.R0 = 0x080FBBB8;
                            // ldr r2, [r0]
                            ctx.R2 = l.Word(ctx.R0, 0x1C211C21);
                            // mov r0, r6
                            ctx.R0 = ctx.R6;
                            // mov r1, r4
                            ctx.R1 = ctx.R4;
                            // add r1, #0x0
                            ctx.N = (int)ctx.R1 < 0;
                            ctx.Z = ctx.R1 == 0;
                            ctx.C = false;
                            ctx.V = false;
                            Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                            // bl 0x8016ec8
                            ctx.R14 = 134711877;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134711876)) {
                                return;
                            }
                        } else {
                            // Offset 188 is set to 6 before the count is computed, so a later run
                            // with the same block takes the equal branch.
                            Cycles += 1 + c.ROMFetch(5, 2, 1, 1, 0);
                            // mov r0, #0x6
                            ctx.R0 = 6;
                            // strb r0, [r1]
                            m.Write8(ctx.R1, (byte)ctx.R0);
                            // ldr r1, =0x80f4ef4
                            ctx.R1 = 0x080F4EF4;
                            // mov r0, r4
                            ctx.R0 = ctx.R4;
                            // add r0, #0x0
                            ctx.C = false;
                            ctx.V = false;
                            // mov r2, #1
                            ctx.R2 = 1;
                            ctx.N = false;
                            ctx.Z = false;
                            Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                            // bl 0x80179e0
                            ctx.R14 = 134711827;
                            // Called with r0 = second argument, r1 = 0x080F4EF4 and r2 = 1.
                            Funcs.CalculateStatusTurns(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134711826)) {
                                return;
                            }
                            // The result plus one goes into the byte at offset 189, next to the
                            // byte just set to 6; only its low 8 bits are kept.
                            Cycles += c.ROMFetch(5, 1, 1, 0, 0);
                            // add r0, #0x1
                            ctx.R0 = ctx.R0 + 1;
                            // mov r1, r5
                            ctx.R1 = ctx.R5;
                            // add r1, #0xbd
                            ctx.R1 = ctx.R1 + 189;
                            // strb r0, [r1]
                            m.Write8(ctx.R1, (byte)ctx.R0);
                            // mov r0, r4
                            ctx.R0 = ctx.R4;
                            // add r0, #0x0
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0;
                            ctx.C = false;
                            ctx.V = false;
                            Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                            // bl 0x804ff4c
                            ctx.R14 = 134711841;
                            // Called with r0 = second argument. r0 is reloaded right after, so any
                            // result is ignored.
                            Funcs.nullsub_83(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134711840)) {
                                return;
                            }
                            Cycles += 2 + c.ROMFetch(4, 1, 1, 1, 1);
                            // ldr r0, =0x80fbb94
                            ctx.R0 = 0x080FBB94;
                            // ldr r2, [r0]
                            ctx.R2 = l.Word(ctx.R0, 0x1C211C21);
                            // mov r0, r6
                            ctx.R0 = ctx.R6;
                            // mov r1, r4
                            ctx.R1 = ctx.R4;
                            // add r1, #0x0
                            ctx.N = (int)ctx.R1 < 0;
                            ctx.Z = ctx.R1 == 0;
                            ctx.C = false;
                            ctx.V = false;
                            Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                            // bl 0x8016ec8
                            ctx.R14 = 134711853;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134711852)) {
                                return;
                            }
                            Cycles += c.ROMFetch(1, 0, 0, 0, 0);
                            Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Cycles += c.ROMFetch(3, 0, 0, 0, 0);
                        // mov r0, r4
                        ctx.R0 = ctx.R4;
                        // add r0, #0x0
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        ctx.C = false;
                        ctx.V = false;
                        Cycles += c.ROMFetch(1, 1, 0, 0, 0);
                        // bl 0x8017170
                        ctx.R14 = 134711883;
                        // Runs after both branches of the offset-188 test, but not on the path
                        // where lastMoveFound was cleared.
                        Funcs.UpdateStatusIconFlags(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134711882)) {
                            return;
                        }
                    }
                }
            }
            Cycles += 3 + c.ROMFetch(0, 0, 2, 1, 2);
            // pop {r3}
            uint savedR8Slot = ctx.R13;
            // The sixth word was pushed last, so it is popped first and moved back into r8 through
            // r3. This undoes the prologue's copy of r8 through r7.
            ctx.R3 = Memory.Read32(savedR8Slot, 0xBCEBDCF0);
            ctx.R13 = savedR8Slot + 4;
            // mov r8, r3
            ctx.R8 = ctx.R3;
            // pop {r4, r5, r6, r7}
            uint popAddress = ctx.R13;
            // r4 to r7 come back from the four lowest of the first five slots. The fifth slot
            // holds the entry r14.
            ctx.R4 = Memory.Read32(popAddress, 0x47004700);
            ctx.R5 = Memory.Read32(popAddress + 4, 0x47004700);
            ctx.R6 = Memory.Read32(popAddress + 8, 0x47004700);
            ctx.R7 = Memory.Read32(popAddress + 12, 0x47004700);
            Cycles -= c.SequentialSaving(popAddress, 4);
            ctx.R13 = popAddress + 16;
            // pop {r0}
            uint returnSlot = ctx.R13;
            // r0 becomes the saved link value, replacing any helper result.
            ctx.R0 = Memory.Read32(returnSlot, 0xBBB8BBB8);
            ctx.R13 = returnSlot + 4;
            // bx r0
            uint target = ctx.R0;
            Cycles += c.JumpCycles(target, (target & 1) != 0);
            if ((target & ~(uint)0b1) != returnAddress) {
                // Unsigned wraparound makes this a range test for 134711658 to 134711895. A target
                // in that range that is not the return address throws JumpError; any other target
                // goes to IndirectJump.
                if ((target & ~(uint)0b1) - 134711658u < 238u) {
                    throw Recomp.JumpError("EncoreStatusTarget", 134711890u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
            return;
        }
    }

}
