/*
 * Runs a routine on the shared register context. It keeps its first argument in R6 and its second
 * in R4, asks EntityIsValid about R4, and does nothing more if the low byte of the answer is zero.
 * For a valid entity it reads a pointer from R4+112 into R5, calls
 * SubstitutePlaceholderStringTags, then checks the byte at R5+220. If that byte is already 4 it
 * shows one message; otherwise it sets the byte to 4, stores CalculateStatusTurns plus one at
 * R5+221 and shows a different message. Both valid paths end with UpdateStatusIconFlags, and each
 * step adds its cost to Scheduler.Cycles.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// The entry R14 is the return address, and its low bit is cleared into _addr so the final
        /// jump can be recognised as an ordinary return.
        /// </summary>
        public static void FocusEnergyStatusTarget(LibRecomp.RecompContext ctx) {
            uint _addr = ctx.R14 & ~1u;
            // Cycle costs are charged before the work they stand for, and pending scheduler events
            // run as soon as the count reaches NextEvent.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R4, R5, R6 and R14 in a 16-byte frame; the epilogue pops the first three and
            // then R14's slot into R0, so the two layouts must stay matched.
            ctx.R13 = ctx.R13 - 16;
            Memory.Write32(ctx.R13 + 0, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R6 = ctx.R0;
            ctx.R4 = ctx.R1;
            uint _s0 = ctx.R4;
            // Adding zero copies R4 into R0 as the argument; C and V always end false because the
            // sum equals the source.
            uint _z0 = 0u;
            uint _r0 = _s0 + _z0;
            ctx.N = (int)_r0 < 0;
            ctx.Z = _r0 == 0u;
            ctx.C = _r0 < _s0;
            ctx.V = (int)((_s0 ^ _r0) & (_z0 ^ _r0)) < 0;
            ctx.R0 = _r0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Each call site sets R14 to a resume point with the low bit set. After the call, if
            // unwinding is under way and TryResumeAt rejects that point without the low bit, the
            // method returns at once and leaves its frame on the stack.
            ctx.R14 = 134710101u | 1u;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134710100u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result, so for example 0x100
            // counts as zero.
            ctx.R0 = ctx.R0 << 24;
            uint _v0 = ctx.R0;
            uint _v1 = 0;
            uint _v2 = _v0 - _v1;
            ctx.N = (int)_v2 < 0;
            ctx.Z = _v2 == 0u;
            ctx.C = _v0 >= _v1;
            ctx.V = (int)((_v0 ^ _v1) & (_v0 ^ _v2)) < 0;
            // A zero result skips straight to the epilogue with R0 still zero.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // R5 keeps this pointer for the later byte accesses at offsets 220 and 221.
                ctx.R5 = LibRecomp.Loads.Word(ctx.R4 + 112u, 471931937u);
                ctx.R0 = 33742744u;
                uint _s1 = ctx.R4;
                uint _z1 = 0u;
                uint _r1 = _s1 + _z1;
                ctx.C = _r1 < _s1;
                ctx.V = (int)((_s1 ^ _r1) & (_z1 ^ _r1)) < 0;
                ctx.R1 = _r1;
                // N and Z come from this move of zero into R2, so Z ends true on this path.
                uint _m1 = 0u;
                ctx.N = (int)_m1 < 0;
                ctx.Z = _m1 == 0u;
                ctx.R2 = _m1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134710119u | 1u;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134710118u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = ctx.R5;
                ctx.R1 = ctx.R1 + 220u;
                // R1 keeps the address R5+220, and the else branch writes 4 through that same R1.
                ctx.R0 = Memory.Read8(ctx.R1, 3491483675u);
                uint _v3 = ctx.R0 - 4u;
                ctx.Z = _v3 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 135248164u;
                    // Both message calls take R0 from R6, R1 from R4 and R2 from a word loaded at
                    // a fixed address; the two branches load from different addresses.
                    ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 471931937u);
                    ctx.R0 = ctx.R6;
                    uint _s2 = ctx.R4;
                    uint _z2 = 0u;
                    uint _r2 = _s2 + _z2;
                    ctx.N = (int)_r2 < 0;
                    ctx.Z = _r2 == 0u;
                    ctx.C = _r2 < _s2;
                    ctx.V = (int)((_s2 ^ _r2) & (_z2 ^ _r2)) < 0;
                    ctx.R1 = _r2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134710197u | 1u;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134710196u)) return;
                } else {
                    // The byte becomes 4 here, so a later call that finds it still 4 takes the
                    // message-only branch instead.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
                    ctx.R0 = 4u;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R1 = 135220936u;
                    uint _s3 = ctx.R4;
                    uint _z3 = 0u;
                    uint _r3 = _s3 + _z3;
                    ctx.C = _r3 < _s3;
                    ctx.V = (int)((_s3 ^ _r3) & (_z3 ^ _r3)) < 0;
                    ctx.R0 = _r3;
                    uint _m3 = 0u;
                    ctx.N = (int)_m3 < 0;
                    ctx.Z = _m3 == 0u;
                    ctx.R2 = _m3;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134710143u | 1u;
                    Funcs.CalculateStatusTurns(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134710142u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    // The stored value is the turn count plus one, truncated to a byte: a result
                    // of 3 stores 4, and 255 wraps to 0.
                    ctx.R0 = ctx.R0 + 1u;
                    ctx.R1 = ctx.R5;
                    ctx.R1 = ctx.R1 + 221u;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    uint _s4 = ctx.R4;
                    uint _z4 = 0u;
                    uint _r4 = _s4 + _z4;
                    ctx.N = (int)_r4 < 0;
                    ctx.Z = _r4 == 0u;
                    ctx.C = _r4 < _s4;
                    ctx.V = (int)((_s4 ^ _r4) & (_z4 ^ _r4)) < 0;
                    // R0 is set from R4 again because the increment overwrote it.
                    ctx.R0 = _r4;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134710157u | 1u;
                    Funcs.nullsub_80(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134710156u)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 135248128u;
                    ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 471931937u);
                    ctx.R0 = ctx.R6;
                    uint _s5 = ctx.R4;
                    uint _z5 = 0u;
                    uint _r5 = _s5 + _z5;
                    ctx.N = (int)_r5 < 0;
                    ctx.Z = _r5 == 0u;
                    ctx.C = _r5 < _s5;
                    ctx.V = (int)((_s5 ^ _r5) & (_z5 ^ _r5)) < 0;
                    ctx.R1 = _r5;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134710169u | 1u;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134710168u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Both branches join here to refresh the status icon flags for the entity in R4.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint _s6 = ctx.R4;
                uint _z6 = 0u;
                uint _r6 = _s6 + _z6;
                ctx.N = (int)_r6 < 0;
                ctx.Z = _r6 == 0u;
                ctx.C = _r6 < _s6;
                ctx.V = (int)((_s6 ^ _r6) & (_z6 ^ _r6)) < 0;
                ctx.R0 = _r6;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134710203u | 1u;
                Funcs.UpdateStatusIconFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134710202u)) return;
            }
            // Pops R4–R6 and then the saved R14 value into R0, releasing all 16 bytes.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint _addr4 = ctx.R13;
            ctx.R4 = Memory.Read32(_addr4, 1191200512u);
            ctx.R5 = Memory.Read32(_addr4 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(_addr4 + 8, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr4, 3);
            ctx.R13 = ctx.R13 + 12;
            uint _addr5 = ctx.R13;
            ctx.R0 = Memory.Read32(_addr5, 3106191652u);
            ctx.R13 = ctx.R13 + 4;
            uint _bt6 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_bt6, (_bt6 & 1) != 0);
            // A popped target equal to the entry return address simply returns. A target whose
            // offset from 134710090 is below 122 throws a JumpError, and any other target goes
            // through IndirectJump.
            if ((_bt6 & ~1u) != _addr) {
                if ((_bt6 & ~1u) - 134710090u < 122)
                    throw Recomp.JumpError("FocusEnergyStatusTarget", 134710206u, _bt6);
                Recomp.IndirectJump(ctx, _bt6);
            }
        }
    }
}
