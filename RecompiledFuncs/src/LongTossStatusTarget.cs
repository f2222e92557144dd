/*
 * Two routines that run emulated Thumb code against a RecompContext, charging fetch and memory
 * cycles to Scheduler.Cycles as they go. Each one saves R4–R6 and the link register on the
 * emulated stack, formats a message through SubstitutePlaceholderStringTags, and reads a status
 * byte at offset 224 of the structure whose address is stored at R1+112. If the byte already holds
 * the routine's value (1 or 2), one message is shown; otherwise the byte is set, a helper is
 * called and a different message is shown. Both paths then call UpdateStatusIconFlags, restore the
 * registers and return through the popped address.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;

#pragma warning disable CS0164, CS0219, CS0649, CS0827, CS1717, CS1720

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes R0 and R1 as inputs; R0 is kept in R6 and R1 in R5 so that both survive the
            /// nested calls.
            /// </summary>
            public static void LongTossStatusTarget(RecompContext ctx) {
                uint var_R14 = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
                // Pending scheduler events are handled once, at entry, before any state is
                // changed.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4, R5, R6 and LR in ascending order, matching the three reads and the
                // final return-address read in the epilogue.
                uint temp_sp = ctx.R13 - 16;
                Memory.Write32(temp_sp + 0, ctx.R4);
                Memory.Write32(temp_sp + 4, ctx.R5);
                Memory.Write32(temp_sp + 8, ctx.R6);
                Memory.Write32(temp_sp + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_sp, 4);
                ctx.R13 = ctx.R13 - 16;
                ctx.R6 = ctx.R0;
                ctx.R5 = AddWithFlags(ctx, ctx.R1, 0);
                // R4 becomes the structure address loaded from offset 112 of the R1 argument; the
                // status byte is read from it later.
                ctx.R4 = Loads.Word(ctx.R5 + 112, 570434048u);
                ctx.R0 = 0x202DFE8;
                // Zeroing R2 also sets N and Z as a flag-setting move would, so the callee sees
                // the same flags.
                ctx.R2 = 0; ctx.N = false; ctx.Z = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value has the low bit set to mark Thumb state, so the resume address
                // passed to TryResumeAt is one lower, e.g. 0x8079581 gives 0x8079580.
                ctx.R14 = 0x8079581;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                // While unwinding, execution continues only if this return point is the one being
                // resumed; otherwise the routine exits at once.
                if (IsUnwinding && !TryResumeAt(0x8079580)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R4 = ctx.R4 + 224;
                ctx.R0 = Read8(ctx.R4, 3490697231u);
                // Z is true only when the byte at R4+224 equals 1, meaning this status is already
                // in place.
                ctx.Z = (ctx.R0 - 1) == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x80FD22C;
                    // The message pointer is read from a word in ROM and passed in R2, with the
                    // saved R0 and R1 arguments restored into R0 and R1.
                    ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                    ctx.R0 = ctx.R6;
                    ctx.R1 = AddWithFlags(ctx, ctx.R5, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80795B5;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80795B4)) {
                        return;
                    }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    ctx.R0 = 1;
                    // Only the low byte of R0 is stored, so the status byte becomes 1 before the
                    // helper runs.
                    Write8(ctx.R4, (byte)ctx.R0);
                    ctx.R0 = AddWithFlags(ctx, ctx.R5, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8079593;
                    Funcs.sub_8041EA4(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8079592)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x80FD20C;
                    ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                    ctx.R0 = ctx.R6;
                    ctx.R1 = AddWithFlags(ctx, ctx.R5, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x807959F;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (IsUnwinding && !TryResumeAt(0x807959E)) {
                        return;
                    }
                    // Extra fetch cost is charged only on this path, before it rejoins the shared
                    // tail.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = AddWithFlags(ctx, ctx.R5, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80795BB;
                // Both branches reach this call with R0 set to the R1 argument.
                Funcs.UpdateStatusIconFlags(ctx);
                if (IsUnwinding && !TryResumeAt(0x80795BA)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint var_R13 = ctx.R13;
                uint temp_sp_2 = var_R13;
                // Restores R4–R6 from the three lowest pushed slots, then pops the saved LR into
                // R0.
                ctx.R4 = Memory.Read32(temp_sp_2, 1191200512u);
                ctx.R5 = Memory.Read32(temp_sp_2 + 4, 1191200512u);
                ctx.R6 = Memory.Read32(temp_sp_2 + 8, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_sp_2, 3);
                ctx.R13 = var_R13 + 12;
                uint temp_sp_3 = ctx.R13;
                ctx.R0 = Memory.Read32(temp_sp_3, 3526152748u);
                ctx.R13 = temp_sp_3 + 4;
                uint jump_addr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jump_addr, (jump_addr & 0x1) != 0);
                // If the popped address matches the entry LR, ignoring the Thumb bit, the C#
                // method simply returns to its caller.
                if ((jump_addr & ~1u) != (var_R14 & ~1u)) {
                    // The unsigned subtraction wraps for addresses below 0x8079572, so only
                    // targets from 0x8079572 to 0x80795C3 inside this routine raise JumpError; any
                    // other address is dispatched through IndirectJump.
                    if ((jump_addr & ~1u) - 0x8079572 < 82) {
                        throw JumpError("LongTossStatusTarget", 0x80795BE, jump_addr);
                    }
                    IndirectJump(ctx, jump_addr);
                }
            }

            /// <summary>
            /// Same flow as LongTossStatusTarget, but it tests and stores the value 2, calls
            /// sub_8041EB4 and uses the message words at 0x80FD27C and 0x80FD254.
            /// </summary>
            public static void PierceStatusTarget(RecompContext ctx) {
                uint var_R14 = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint temp_sp = ctx.R13 - 16;
                Memory.Write32(temp_sp + 0, ctx.R4);
                Memory.Write32(temp_sp + 4, ctx.R5);
                Memory.Write32(temp_sp + 8, ctx.R6);
                Memory.Write32(temp_sp + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_sp, 4);
                ctx.R13 = ctx.R13 - 16;
                ctx.R6 = ctx.R0;
                ctx.R5 = AddWithFlags(ctx, ctx.R1, 0);
                // R4 is the structure address read from offset 112 of the R1 argument, the same
                // layout the other routine uses.
                ctx.R4 = Loads.Word(ctx.R5 + 112, 570434048u);
                ctx.R0 = 0x202DFE8;
                ctx.R2 = 0; ctx.N = false; ctx.Z = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80795D5;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (IsUnwinding && !TryResumeAt(0x80795D4)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R4 = ctx.R4 + 224;
                ctx.R0 = Read8(ctx.R4, 3490697231u);
                // Z is true only when the status byte already equals 2.
                ctx.Z = (ctx.R0 - 2) == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x80FD27C;
                    ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                    ctx.R0 = ctx.R6;
                    ctx.R1 = AddWithFlags(ctx, ctx.R5, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8079609;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8079608)) {
                        return;
                    }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    ctx.R0 = 2;
                    // Writes 2 into the status byte before sub_8041EB4 receives the R1 argument in
                    // R0.
                    Write8(ctx.R4, (byte)ctx.R0);
                    ctx.R0 = AddWithFlags(ctx, ctx.R5, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80795E7;
                    Funcs.sub_8041EB4(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80795E6)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x80FD254;
                    ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                    ctx.R0 = ctx.R6;
                    ctx.R1 = AddWithFlags(ctx, ctx.R5, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80795F3;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80795F2)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = AddWithFlags(ctx, ctx.R5, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807960F;
                Funcs.UpdateStatusIconFlags(ctx);
                // Every nested call repeats the unwind check with its own return address minus
                // one.
                if (IsUnwinding && !TryResumeAt(0x807960E)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint var_R13 = ctx.R13;
                uint temp_sp_2 = var_R13;
                ctx.R4 = Memory.Read32(temp_sp_2, 1191200512u);
                ctx.R5 = Memory.Read32(temp_sp_2 + 4, 1191200512u);
                ctx.R6 = Memory.Read32(temp_sp_2 + 8, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_sp_2, 3);
                // Stack pointer rises by 12 for the three restored registers and by 4 more after
                // the return address is read, undoing the 16-byte push.
                ctx.R13 = var_R13 + 12;
                uint temp_sp_3 = ctx.R13;
                ctx.R0 = Memory.Read32(temp_sp_3, 3531395708u);
                ctx.R13 = temp_sp_3 + 4;
                uint jump_addr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jump_addr, (jump_addr & 0x1) != 0);
                if ((jump_addr & ~1u) != (var_R14 & ~1u)) {
                    // The guarded range is 0x80795C6 to 0x8079617 (0x80795C6 + 82 = 0x8079618); a
                    // jump back into this routine is reported rather than dispatched.
                    if ((jump_addr & ~1u) - 0x80795C6 < 82) {
                        throw JumpError("PierceStatusTarget", 0x8079612, jump_addr);
                    }
                    IndirectJump(ctx, jump_addr);
                }
            }
        }
    }
}
