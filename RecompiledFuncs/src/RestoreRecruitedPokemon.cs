/*
 * Reads a table of 88-byte entries out of a bit stream and writes them into memory, then adds
 * flags to selected entries. It starts a bit reader on the caller's R0 and R1 and reads 413
 * entries. It then reads four more entries, each preceded by a one-bit flag, and marks seven
 * entries picked by 16-bit indices before closing the reader. InitBitReader, ReadBits,
 * ReadPoke1Bits and FinishBitSerializer all get the reader state at SP as their first argument, so
 * the frame must not move between the first and last of these calls. Cycle costs go into
 * Scheduler.Cycles throughout, and events are serviced at entry and at the top of each loop.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void RestoreRecruitedPokemon(RecompContext ctx) {
            // The caller's return address with the Thumb bit cleared; the popped target is
            // compared against it at the end to tell a plain return from an indirect jump.
            var _return = ctx.R14 & 0xfffffffe;
        Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent)
        {
            Recomp.HandleEvents(ctx);
        }
            {
                // Pushes R4–R7 and LR as one 20-byte block, lowest register at the lowest address,
                // in the layout the epilogue pops them back from; the SequentialSaving cost is
                // subtracted for the block transfer.
                var _addr_0x080E3ED0_1 = ctx.R13;
                Memory.Write32(_addr_0x080E3ED0_1 - 20, ctx.R4);
                Memory.Write32(_addr_0x080E3ED0_1 - 16, ctx.R5);
                Memory.Write32(_addr_0x080E3ED0_1 - 12, ctx.R6);
                Memory.Write32(_addr_0x080E3ED0_1 - 8, ctx.R7);
                Memory.Write32(_addr_0x080E3ED0_1 - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_0x080E3ED0_1 - 20, 5);
                ctx.R13 -= 20;
            }
            // R8 is pushed by way of R7, and the epilogue restores it the same way through R3.
            ctx.R7 = ctx.R8;
            {
                var _addr_0x080E3ED4_3 = ctx.R13;
                Memory.Write32(_addr_0x080E3ED4_3 - 4, ctx.R7);
                ctx.R13 -= 4;
            }
            // A 20-byte area at SP: the reader state starts at SP, and offsets 16 and 18 serve as
            // scratch targets for single ReadBits results below.
            ctx.R13 -= 20;
            // Sets up InitBitReader(SP, caller R0, caller R1); the caller's R0 travels through R3
            // and the flag-setting add below, which only copies it into R1.
            ctx.R3 = ctx.R0;
            ctx.R2 = ctx.R1;
            ctx.R0 = ctx.R13;
            {
                var _lhs = ctx.R3;
                var _sum = _lhs + 0u;
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _lhs;
                ctx.V = (int)((_lhs ^ _sum) & _sum) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the return address with bit 0 set, so the callee returns to the
            // instruction after the call.
            ctx.R14 = 0x0808EEB1;
                Funcs.InitBitReader(ctx);
        // When an unwind is in progress and execution cannot resume at this call's return address,
        // the method returns at once without running its epilogue.
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808EEB0)) { return; }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 0, 1);
            ctx.R5 = 0x0;
            // R7 becomes SP+16, the flag byte for the second loop, and R8 becomes SP+18, the
            // 16-bit index slot for the third loop and the final read.
            ctx.R7 = ctx.R13 + 16;
            ctx.R0 = 18;
            ctx.R0 = ctx.R0 + ctx.R13;
            ctx.R8 = ctx.R0;
            // The word at this fixed address is the table base; every loop reloads it instead of
            // keeping it in a register.
            ctx.R6 = 33797212;
            ctx.R4 = 0x0;
            // First loop: R4 is the byte offset and R5 the entry count. R5 is compared after it is
            // incremented and the loop exits once it exceeds 412, so it runs 413 times and fills
            // offsets 0 through 412*88 = 36256.
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = Loads.Word(ctx.R6, 1181238888u);
                {
                    var _lhs = ctx.R1;
                    var _rhs = ctx.R4;
                    var _sum = _lhs + _rhs;
                    ctx.N = (int)_sum < 0;
                    ctx.Z = _sum == 0;
                    ctx.C = _sum < _lhs;
                    ctx.V = (int)((_lhs ^ _sum) & (_rhs ^ _sum)) < 0;
                    ctx.R1 = _sum;
                }
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808EEC9;
                Funcs.ReadPoke1Bits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808EEC8)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 0x58;
                ctx.R5 = ctx.R5 + 0x1;
                ctx.R0 = 0xce;
                // 0xce shifted left by one is 412.
                ctx.R0 = ctx.R0 << 1;
                {
                    var _lhs = ctx.R5;
                    var _rhs = ctx.R0;
                    var _diff = _lhs - _rhs;
                    ctx.N = (int)_diff < 0;
                    ctx.Z = _diff == 0;
                    ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _diff)) < 0;
                }
                // Signed greater-than: Z clear and N equal to V.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 0, 0, 1);
            ctx.R5 = 0x0;
            // R6 now points at the flag byte at SP+16, and R7 holds the fixed address of the base
            // pointer.
            ctx.R6 = ctx.R7;
            ctx.R7 = 33797212;
            // Second loop, for R5 = 0..3: it reads one flag bit, then an entry at base + 36744 +
            // R5*88, giving offsets 36744, 36832, 36920 and 37008.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = ctx.R13;
                {
                    var _lhs = ctx.R6;
                    var _sum = _lhs + 0u;
                    ctx.C = _sum < _lhs;
                    ctx.V = (int)((_lhs ^ _sum) & _sum) < 0;
                    ctx.R1 = _sum;
                }
                ctx.N = false;
                ctx.Z = false;
                // Reads a single bit into the byte at SP+16.
                ctx.R2 = 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808EEE5;
                Funcs.ReadBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808EEE4)) { return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
                ctx.R0 = 0x58;
                ctx.R4 = ctx.R5;
                // The multiply cost depends on the operand value, so it is charged before the
                // multiply.
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R4);
                ctx.R4 = ctx.R0 * ctx.R4;
                ctx.R1 = 36744;
                ctx.R0 = ctx.R4 + ctx.R1;
                // The base is loaded again here, after the ReadBits call.
                ctx.R1 = Loads.Word(ctx.R7, 1181238888u);
                {
                    var _lhs = ctx.R1;
                    var _rhs = ctx.R0;
                    var _sum = _lhs + _rhs;
                    ctx.N = (int)_sum < 0;
                    ctx.Z = _sum == 0;
                    ctx.C = _sum < _lhs;
                    ctx.V = (int)((_lhs ^ _sum) & (_rhs ^ _sum)) < 0;
                    ctx.R1 = _sum;
                }
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808EEF9;
                Funcs.ReadPoke1Bits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808EEF8)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // Only bit 0 of the flag byte is tested.
                ctx.R0 = Memory.Read8(ctx.R6, 1073823745u);
                ctx.R1 = 1;
                ctx.R1 = ctx.R1 & ctx.R0;
                ctx.Z = ctx.R1 == 0;
                // Either way the entry's first halfword, just filled by ReadPoke1Bits, is
                // overwritten. On a clear flag R1 is already 0 from the AND, so 0 is stored; on a
                // set flag 3 is stored.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 0, 2);
                    ctx.R0 = Loads.Word(ctx.R7, 1260276510u);
                    ctx.R0 = ctx.R0 + ctx.R4;
                    ctx.R3 = 36744;
                    ctx.R0 = ctx.R0 + ctx.R3;
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                    ctx.R0 = Loads.Word(ctx.R7, 1241729539u);
                    ctx.R0 = ctx.R0 + ctx.R4;
                    ctx.R2 = 36744;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R1 = 3;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                ctx.R5 = ctx.R5 + 1;
                {
                    var _lhs = ctx.R5;
                    var _rhs = 3u;
                    var _diff = _lhs - _rhs;
                    ctx.N = (int)_diff < 0;
                    ctx.Z = _diff == 0;
                    ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _diff)) < 0;
                }
                // Exits when R5 exceeds 3, after four iterations.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Third loop: R5 counts down from 5 and the loop exits when it drops below zero, so
            // six indices are read into the halfword at SP+18.
            ctx.R4 = ctx.R8;
            ctx.R6 = 0xce;
            ctx.R6 = ctx.R6 << 1;
            ctx.R5 = 0x5;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = ctx.R13;
                {
                    var _lhs = ctx.R4;
                    var _sum = _lhs + 0u;
                    ctx.C = _sum < _lhs;
                    ctx.V = (int)((_lhs ^ _sum) & _sum) < 0;
                    ctx.R1 = _sum;
                }
                ctx.N = false;
                ctx.Z = false;
                // Reads 16 bits into the halfword at SP+18.
                ctx.R2 = 0x10;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808EF3B;
                Funcs.ReadBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808EF3A)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Halfword(ctx.R4, 3624589322u);
                {
                    var _lhs = ctx.R0;
                    var _rhs = ctx.R6;
                    var _diff = _lhs - _rhs;
                    ctx.Z = _diff == 0;
                    ctx.C = _lhs >= _rhs;
                }
                // An index that is unsigned-higher than 412 is skipped, so only 0..412 change
                // anything, the same range the first loop filled.
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 4, 1, 4);
                    ctx.R0 = 33797212;
                    ctx.R2 = Loads.Word(ctx.R0, 1579245089u);
                    ctx.R0 = 0;
                    // The same halfword is reloaded signed; for accepted values 0..412 this
                    // matches the unsigned value. Index 5, for example, gives 5*88 = 440 bytes
                    // from the base.
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 1128809288u);
                    ctx.R0 = 0x58;
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                    ctx.R0 = ctx.R1 * ctx.R0;
                    ctx.R2 = ctx.R2 + ctx.R0;
                    ctx.R1 = Loads.Halfword(ctx.R2, 1124614920u);
                    ctx.R0 = 2;
                    // Sets bit 1 of the entry's first halfword and keeps its other bits, so a
                    // repeated index leaves the same result.
                    ctx.R0 = ctx.R0 | ctx.R1;
                    Memory.Write16(ctx.R2, (ushort)ctx.R0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 - 1;
                ctx.N = (int)ctx.R5 < 0;
                ctx.C = true;
                ctx.V = false;
                // N is set only when R5 goes from 0 to -1, which ends the loop.
                if (ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
            ctx.R1 = ctx.R8;
            ctx.N = false;
            ctx.Z = false;
            // One more 16-bit index is read into SP+18 after the loop.
            ctx.R2 = 0x10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808EF67;
                Funcs.ReadBits(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808EF66)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R2 = ctx.R8;
            ctx.R1 = Loads.Halfword(ctx.R2, 4194368u);
            ctx.R0 = 206;
            ctx.R0 = ctx.R0 << 1;
            {
                var _lhs = ctx.R1;
                var _rhs = ctx.R0;
                var _diff = _lhs - _rhs;
                ctx.N = (int)_diff < 0;
                ctx.Z = _diff == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _diff)) < 0;
            }
            // The same 412 bound applies; a larger index writes nothing.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 3, 1, 3);
                ctx.R0 = 33797212;
                ctx.R1 = Loads.Word(ctx.R0, 1590845138u);
                ctx.R3 = 0;
                ctx.R2 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 1129333584u);
                ctx.R0 = 0x58;
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                ctx.R0 = ctx.R2 * ctx.R0;
                {
                    var _lhs = ctx.R1;
                    var _rhs = ctx.R0;
                    var _sum = _lhs + _rhs;
                    ctx.C = _sum < _lhs;
                    ctx.V = (int)((_lhs ^ _sum) & (_rhs ^ _sum)) < 0;
                    ctx.R1 = _sum;
                }
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 1;
                // Writes the byte 1 at offset 2 of the chosen entry; index 3, for example, writes
                // at base + 264 + 2.
                Memory.Write8(ctx.R1 + 2, (byte)ctx.R0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808EF8B;
                // The reader is closed whether or not the index checks above wrote anything.
                Funcs.FinishBitSerializer(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808EF8A)) { return; }
        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(0, 0, 3, 1, 3);
            // The return value is the word at offset 8 of the reader state. It is read before the
            // 20-byte area is released.
            ctx.R0 = Loads.Word(ctx.R13 + 8, 3154689032u);
            // Unwinds the frame in reverse: release the reader area, pop R8 through R3, pop R4–R7,
            // then pop the saved LR into R1 as the jump target.
            ctx.R13 = ctx.R13 + 20;
            {
                var _sp = ctx.R13;
                ctx.R3 = Memory.Read32(_sp, 3169893616u);
                ctx.R13 = _sp + 4;
            }
            ctx.R8 = ctx.R3;
            {
                var _sp = ctx.R13;
                ctx.R4 = Memory.Read32(_sp, 1191724808u);
                ctx.R5 = Memory.Read32(_sp + 4, 1191724808u);
                ctx.R6 = Memory.Read32(_sp + 8, 1191724808u);
                ctx.R7 = Memory.Read32(_sp + 12, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 4);
                ctx.R13 = _sp + 16;
            }
            {
                var _sp = ctx.R13;
                ctx.R1 = Memory.Read32(_sp, 2408091528u);
                ctx.R13 = _sp + 4;
            }
            var _target = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0);
        // A target that differs from the entry return address goes through IndirectJump. If it
        // lies within 0x102 bytes above 0x0808EE9E, JumpError is thrown instead.
        if ((_target & 0xfffffffe) != _return) {
            if ((_target & 0xfffffffe) - 0x0808EE9E < 0x102) {
                throw Recomp.JumpError("RestoreRecruitedPokemon", 0x0808EF96, _target);
            }
        Recomp.IndirectJump(ctx, _target);
        }
        }
    }
}
