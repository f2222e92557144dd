/*
 * Two routines that, given a first argument in R0 and a target entity in R1, act on the target
 * only when EntityIsValid reports it valid. They fetch a record pointer from offset 0x70 of the
 * entity, call SubstitutePlaceholderStringTags, and then check the byte at offset 196 of that
 * record. If that byte already holds the routine's marker value (3 for LightScreenStatusTarget, 1
 * for ReflectStatusTarget), only a message is shown. Otherwise the marker is written, the result
 * of CalculateStatusTurns plus one is stored at offset 197, and a different message is shown;
 * UpdateStatusIconFlags runs last either way. Both methods work on the shared RecompContext
 * registers and flags, add their fetch costs to Scheduler.Cycles, and keep R4–R6 and the return
 * address on the emulated stack across their calls.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void LightScreenStatusTarget(RecompContext ctx) {
            uint @_start = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            // Events already due are serviced once here, before any register is touched; this
            // method does not test NextEvent again itself.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // push {r4, r5, r6, lr}
            {
                // Stores R4, R5, R6 and R14 at ascending addresses below the stack pointer, so R14
                // lands at the highest slot; the pops at the end read them back in the same order
                // and leave R13 where it started.
                uint _ea = ctx.R13 - 16u; Memory.Write32(_ea, ctx.R4); Memory.Write32(_ea + 4, ctx.R5);
                Memory.Write32(_ea + 8, ctx.R6); Memory.Write32(_ea + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ea, 4);
                ctx.R13 -= 16u;
            }
            // mov r6,r0
            ctx.R6 = ctx.R0;
            // mov r4,r1
            ctx.R4 = ctx.R1;
            // adds r0,r4,#0
            { uint _a = ctx.R4; uint _b = 0u; uint _r = _a + _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R0 = _r; }
            // bl EntityIsValid
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link register gets the return address with bit 0 set, the Thumb form, while
            // TryResumeAt below takes the same address with bit 0 cleared.
            ctx.R14 = 0x8079A31u;
            Funcs.EntityIsValid(ctx);
            // If an unwind is in progress and resuming here fails, the method exits at once,
            // skipping everything after it including the stack pops.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8079A30u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // lsls r0,r0,#24
            ctx.R0 = ctx.R0 << 24;
            // cmp r0,#0
            { uint _a = ctx.R0; uint _b = 0u; uint _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _a >= _b; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
            // Only the low byte of EntityIsValid's result counts, because the shift by 24 drops
            // the rest: a result of 0x100 becomes 0, is treated as false, and sends control
            // straight to the epilogue.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // R5 gets the word at offset 0x70 of the entity, the record whose bytes at offsets
                // 196 and 197 are read and written below.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // ldr r5, [r4,#0x70]
                ctx.R5 = Loads.Word(ctx.R4 + 112u, 471931937u);
                // SubstitutePlaceholderStringTags is called with R0 = this fixed address, R1 = the
                // entity and R2 = 0; the adds that follows sets only C and V because the movs
                // after it overwrites N and Z anyway.
                ctx.R0 = 0x202DF98u;
                // adds r1,r4,#0
                { uint _a = ctx.R4; uint _b = 0u; uint _r = _a + _b; ctx.C = _r < _a; ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R1 = _r; }
                // movs r2,#0
                { uint _r = 0u; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.R2 = _r; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8079A43u;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8079A42u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // R1 is left pointing at offset 196 of the record, and the else branch stores
                // through it without recomputing, so nothing before that store may change R1.
                ctx.R1 = ctx.R5;
                ctx.R1 += 196u;
                ctx.R0 = Memory.Read8(ctx.R1, 3491483675u);
                { uint _r = ctx.R0 - 3u; ctx.Z = _r == 0; }
                // Only Z is set by the compare above: when the byte already equals 3, nothing is
                // written and only the message whose pointer word is at 0x80FB160 is shown.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x80FB160u;
                    // The message routine receives R0 = the method's first argument, R1 = the
                    // entity and R2 = the word just loaded.
                    ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                    ctx.R0 = ctx.R6;
                    { uint _a = ctx.R4; uint _b = 0u; uint _r = _a + _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R1 = _r; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8079A91u;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8079A90u)) return;
                } else {
                    // First application: the byte 3 is written at offset 196 before the turn count
                    // is computed.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
                    // movs r0,#3
                    ctx.R0 = 3u;
                    // strb r0, [r1]
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    // CalculateStatusTurns receives R0 = the entity, R1 = this fixed address and
                    // R2 = 0, and its R0 result is used as a count.
                    ctx.R1 = 0x80F4E84u;
                    // adds r0,r4,#0
                    { uint _a = ctx.R4; uint _b = 0u; uint _r = _a + _b; ctx.C = _r < _a; ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R0 = _r; }
                    // movs r2,#0
                    { uint _r = 0u; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.R2 = _r; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8079A5Bu;
                    Funcs.CalculateStatusTurns(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8079A5Au)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    // The stored value is the result plus one, cut to a byte by the cast: a result
                    // of 4 stores 5, while 255 stores 0.
                    ctx.R0 += 1u;
                    ctx.R1 = ctx.R5;
                    ctx.R1 += 197u;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    { uint _a = ctx.R4; uint _b = 0u; uint _r = _a + _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R0 = _r; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8079A69u;
                    // nullsub_61 is called with R0 = the entity; whatever it leaves in R0 is
                    // unused, since R0 is reloaded right after.
                    Funcs.nullsub_61(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8079A68u)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // Same message call as in the other branch, but with the pointer word at
                    // 0x80FB130.
                    ctx.R0 = 0x80FB130u;
                    ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                    ctx.R0 = ctx.R6;
                    { uint _a = ctx.R4; uint _b = 0u; uint _r = _a + _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R1 = _r; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8079A75u;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8079A74u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Both branches rejoin here, so UpdateStatusIconFlags runs with R0 = the entity
                // whether or not the status was newly written.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // adds r0,r4,#0
                { uint _a = ctx.R4; uint _b = 0u; uint _r = _a + _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R0 = _r; }
                // bl UpdateStatusIconFlags
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8079A97u;
                Funcs.UpdateStatusIconFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8079A96u)) return;
            }
            // pop {r4, r5, r6}
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // Restores R4, R5 and R6 from the three lowest slots of the frame, undoing the
                // prologue so the caller gets its values back.
                uint _ea = ctx.R13;
                ctx.R4 = Memory.Read32(_ea, 1191200512u);
                ctx.R5 = Memory.Read32(_ea + 4, 1191200512u);
                ctx.R6 = Memory.Read32(_ea + 8, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ea, 3);
                ctx.R13 = _ea + 12u;
            }
            // pop {r0}
            {
                uint _ea = ctx.R13;
                // The fourth slot, the saved R14, is popped into R0 rather than the link register
                // and used as the branch target, so R0 carries no result out of this method.
                ctx.R0 = Memory.Read32(_ea, 2975904096u);
                ctx.R13 = _ea + 4u;
            }
            // bx r0
            uint _target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1u) != 0);
            // A target equal to @_start is the normal return to the caller, and the method simply
            // ends.
            if ((_target & ~1u) != @_start) {
                // The unsigned subtraction is a range test: it accepts 0x8079A26 through 0x8079A9F
                // (0x8079A26 + 122 = 0x8079AA0, exclusive), and any address below 0x8079A26 wraps
                // to a huge value and fails. A target inside the window throws JumpError; any
                // other goes to IndirectJump.
                if ((_target & ~1u) - 0x8079A26u < 122u) {
                    throw Recomp.JumpError("LightScreenStatusTarget", 0x8079A9Au, _target);
                }
                Recomp.IndirectJump(ctx, _target);
            }
        }
        /// <summary>
        /// Same sequence as LightScreenStatusTarget with its own constants: marker byte 1, turn
        /// argument 0x80F4E80, message pointer words at 0x80FB1A8 (already set) and 0x80FB17C
        /// (newly set), and nullsub_62 in place of nullsub_61.
        /// </summary>
        public static void ReflectStatusTarget(RecompContext ctx) {
            uint @_start = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // push {r4, r5, r6, lr}
            {
                uint _ea = ctx.R13 - 16u; Memory.Write32(_ea, ctx.R4); Memory.Write32(_ea + 4, ctx.R5);
                Memory.Write32(_ea + 8, ctx.R6); Memory.Write32(_ea + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ea, 4);
                ctx.R13 -= 16u;
            }
            // mov r6,r0
            ctx.R6 = ctx.R0;
            // mov r4,r1
            ctx.R4 = ctx.R1;
            // adds r0,r4,#0
            { uint _a = ctx.R4; uint _b = 0u; uint _r = _a + _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R0 = _r; }
            // bl EntityIsValid
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8079AADu;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8079AACu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // lsls r0,r0,#24
            ctx.R0 = ctx.R0 << 24;
            // cmp r0,#0
            { uint _a = ctx.R0; uint _b = 0u; uint _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _a >= _b; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
            // As before, only the low byte of EntityIsValid's result decides, and zero skips
            // straight to the epilogue.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // ldr r5, [r4,#0x70]
                ctx.R5 = Loads.Word(ctx.R4 + 112u, 471931937u);
                ctx.R0 = 0x202DF98u;
                // adds r1,r4,#0
                { uint _a = ctx.R4; uint _b = 0u; uint _r = _a + _b; ctx.C = _r < _a; ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R1 = _r; }
                // movs r2,#0
                { uint _r = 0u; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.R2 = _r; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8079ABFu;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8079ABEu)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = ctx.R5;
                ctx.R1 += 196u;
                ctx.R0 = Memory.Read8(ctx.R1, 3491483675u);
                { uint _r = ctx.R0 - 1u; ctx.Z = _r == 0; }
                // Here the already-applied test compares the byte at offset 196 with 1, and a
                // match shows only the message at 0x80FB1A8.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x80FB1A8u;
                    ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                    ctx.R0 = ctx.R6;
                    { uint _a = ctx.R4; uint _b = 0u; uint _r = _a + _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R1 = _r; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8079B0Du;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8079B0Cu)) return;
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
                    // movs r0,#1
                    ctx.R0 = 1u;
                    // strb r0, [r1]
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R1 = 0x80F4E80u;
                    // adds r0,r4,#0
                    { uint _a = ctx.R4; uint _b = 0u; uint _r = _a + _b; ctx.C = _r < _a; ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R0 = _r; }
                    // movs r2,#0
                    { uint _r = 0u; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.R2 = _r; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8079AD7u;
                    Funcs.CalculateStatusTurns(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8079AD6u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    // As above, the byte at offset 197 receives the turn count plus one, wrapping
                    // to 0 when the count is 255.
                    ctx.R0 += 1u;
                    ctx.R1 = ctx.R5;
                    ctx.R1 += 197u;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    { uint _a = ctx.R4; uint _b = 0u; uint _r = _a + _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R0 = _r; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8079AE5u;
                    Funcs.nullsub_62(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8079AE4u)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x80FB17Cu;
                    ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                    ctx.R0 = ctx.R6;
                    { uint _a = ctx.R4; uint _b = 0u; uint _r = _a + _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R1 = _r; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8079AF1u;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8079AF0u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // adds r0,r4,#0
                { uint _a = ctx.R4; uint _b = 0u; uint _r = _a + _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R0 = _r; }
                // bl UpdateStatusIconFlags
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8079B13u;
                // UpdateStatusIconFlags runs for the entity on both paths after the message.
                Funcs.UpdateStatusIconFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8079B12u)) return;
            }
            // pop {r4, r5, r6}
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint _ea = ctx.R13;
                ctx.R4 = Memory.Read32(_ea, 1191200512u);
                ctx.R5 = Memory.Read32(_ea + 4, 1191200512u);
                ctx.R6 = Memory.Read32(_ea + 8, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ea, 3);
                ctx.R13 = _ea + 12u;
            }
            // pop {r0}
            {
                uint _ea = ctx.R13;
                // The saved R14 comes back into R0 and becomes the bx target, just as in
                // LightScreenStatusTarget.
                ctx.R0 = Memory.Read32(_ea, 2980622760u);
                ctx.R13 = _ea + 4u;
            }
            // bx r0
            uint _target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1u) != 0);
            if ((_target & ~1u) != @_start) {
                // The window here starts at 0x8079AA2 and spans 122 bytes, up to 0x8079B1B; a
                // target inside it throws JumpError naming this method, and any other goes to
                // IndirectJump.
                if ((_target & ~1u) - 0x8079AA2u < 122u) {
                    throw Recomp.JumpError("ReflectStatusTarget", 0x8079B16u, _target);
                }
                Recomp.IndirectJump(ctx, _target);
            }
        }
    }
}
