/*
 * Given a non-zero R1, the code collects up to 21 slot addresses whose first byte has bit 0 set
 * into an 88-byte buffer reserved below R13, then walks that buffer. For each entry whose byte at
 * offset 2 maps to category 3 through GetItemCategory and is not 84, it draws DungeonRandInt(100).
 * When the draw is below a signed halfword read from memory, it counts the entry in R9 and calls
 * CreateItemWithStickyChance. It then picks one of three message words, for a count of 0, 1 or
 * more, and passes it with the saved R0 and R1 to TryDisplayDungeonLoggableMessage3_Async. Cycles
 * are charged to Scheduler throughout, and pending events run at entry and at each loop head.
 * R4–R9 are saved on entry and restored before returning through the saved R14.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void HandleGrimyTrap(RecompContext ctx)
        {
            // HandleGrimyTrap:
            uint _saved_lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
            // Due scheduler events run before any register or memory changes once the entry fetch
            // cost reaches NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint _uw_sp = ctx.R13;
            uint _uw_frame = _uw_sp - 20;
            // R4–R7 and R14 are written as five words just below R13, lowest register at the
            // lowest address; the epilogue reads them back with the same offsets, so both sides
            // must stay paired.
            Memory.Write32(_uw_frame + 0, ctx.R4);
            Memory.Write32(_uw_frame + 4, ctx.R5);
            Memory.Write32(_uw_frame + 8, ctx.R6);
            Memory.Write32(_uw_frame + 12, ctx.R7);
            Memory.Write32(_uw_frame + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_uw_frame, 5);
            ctx.R13 = _uw_sp - 20;
            // R8 and R9 are saved by way of R6 and R7, which were already stored above, so
            // overwriting them here loses nothing.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            uint _uw_sp2 = ctx.R13;
            uint _uw_frame2 = _uw_sp2 - 8;
            Memory.Write32(_uw_frame2 + 0, ctx.R6);
            Memory.Write32(_uw_frame2 + 4, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_uw_frame2, 2);
            ctx.R13 = _uw_sp2 - 8;
            // Reserves 88 bytes (22 words) as the pointer buffer; at most 20 + 1 = 21 words are
            // filled below.
            ctx.R13 -= 88u;
            // R8 keeps the first argument and R6 the second for the final message call; R9 starts
            // at zero as the count of created items.
            ctx.R8 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R0 = 0u;
            ctx.R9 = ctx.R0;
            {
                // Only Z is used: a zero R1 argument skips all work and the message and goes
                // straight to the epilogue.
                uint _a = ctx.R6, _b = 0u, _r = _a - _b;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.C = _a >= _b;
                ctx.V = ((_a ^ _b) & (_a ^ _r)) >> 31 != 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08070C54;
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
            }
            // R7 is the word at R6+112; its byte at offset 7 gates the 20-slot scan, and R7+96 is
            // one extra slot checked afterwards.
            ctx.R7 = Loads.Word(ctx.R6 + 112u, 2046327288u);
            ctx.R3 = 0u;
            ctx.R0 = Memory.Read8(ctx.R7 + 7u, 3490762768u);
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08070B88;
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            }
            // Scan setup: R2 is loaded from a fixed word address and steps 4 bytes per slot, R12
            // holds the bit-0 mask, R4 is the buffer write pointer and R5 the countdown.
            ctx.R0 = 33797216u;
            ctx.R1 = 1u;
            ctx.R12 = ctx.R1;
            ctx.R2 = Loads.Word(ctx.R0, 622011667u);
            ctx.R4 = ctx.R13;
            ctx.R5 = 19u;
        L_08070B5A:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // A slot is kept when bit 0 of its first byte is set; its address, not its contents,
            // is appended to the buffer, and R3 counts the kept entries.
            ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
            ctx.R0 = ctx.R12;
            ctx.R0 &= ctx.R1;
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                Memory.Write32(ctx.R4 + 0, ctx.R2);
                ctx.R4 += 4u;
                ctx.R3 += 1u;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R2 += 4u;
            ctx.R5 -= 1u;
            {
                // With a zero operand V is always false, so N != V just tests R5 < 0. Starting at
                // 19, the body runs for R5 = 19 down to 0, twenty slots, and exits when R5 becomes
                // -1.
                uint _a = ctx.R5, _b = 0u, _r = _a - _b;
                ctx.N = (int)_r < 0;
                ctx.V = ((_a ^ _b) & (_a ^ _r)) >> 31 != 0;
                if (ctx.N != ctx.V) goto L_08070B88;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_08070B5A;
        L_08070B88:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            // The extra slot at R7+96 is tested the same way and stored at index R3. This runs
            // even when the byte at R7+7 was zero, in which case R3 is still 0.
            ctx.R2 = ctx.R7;
            ctx.R2 += 96u;
            ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
            ctx.R0 = 1u;
            ctx.R0 &= ctx.R1;
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                ctx.R0 = ctx.R3 << 2;
                ctx.R0 += ctx.R13;
                Memory.Write32(ctx.R0 + 0, ctx.R2);
                ctx.R3 += 1u;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Z or N != V means R3 <= 0 signed, so an empty buffer skips the item loop and
                // reaches message selection with R9 = 0.
                uint _a = ctx.R3, _b = 0u, _r = _a - _b;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.V = ((_a ^ _b) & (_a ^ _r)) >> 31 != 0;
            }
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08070BE2;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }
            // Second loop: R4 re-walks the buffer from its start and R5 = R3 counts down the
            // entries; the flags set here are replaced before any use.
            ctx.R4 = ctx.R13;
            {
                uint _a = ctx.R3, _b = 0u, _r = _a + _b;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.C = _r < _a;
                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                ctx.R5 = _r;
            }
        L_08070BB0:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // The byte at offset 2 of the current slot is passed to GetItemCategory.
            ctx.R0 = Loads.Word(ctx.R4 + 0u, 4027641872u);
            ctx.R0 = Memory.Read8(ctx.R0 + 2u, 4222155688u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to a return marker before each call. If the callee leaves Recomp
            // unwinding and TryResumeAt refuses that address with bit 0 cleared, this method
            // returns at once without restoring registers or R13.
            ctx.R14 = 0x08080481;
            Funcs.GetItemCategory(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08080480u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Shifting left then right by 24 keeps only the low byte, so 0x00000103 becomes 3;
            // only category 3 continues.
            ctx.R0 <<= 24;
            ctx.R0 >>= 24;
            {
                uint _a = ctx.R0, _b = 3u, _r = _a - _b;
                ctx.Z = _r == 0;
            }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08070BC2;
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            }
            // The slot's byte at offset 2 is reloaded because the call overwrote R0; the value 84
            // is excluded.
            ctx.R0 = Loads.Word(ctx.R4 + 0u, 676603988u);
            ctx.R0 = Memory.Read8(ctx.R0 + 2u, 3490631694u);
            {
                uint _a = ctx.R0, _b = 84u, _r = _a - _b;
                ctx.Z = _r == 0;
                ctx.C = _a >= _b;
                ctx.V = ((_a ^ _b) & (_a ^ _r)) >> 31 != 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08070BC2;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            }
            {
                // DungeonRandInt gets 100 in R0. Its result is compared signed with a halfword
                // read from a fixed address, and only a smaller result continues: with a threshold
                // of 30, a draw of 29 proceeds and 30 skips.
                uint _r = 0u + 100u;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.R0 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08080497;
            Funcs.DungeonRandInt(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08080496u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            ctx.R1 = 135220750u;
            ctx.R2 = 0u;
            ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3657882118u);
            {
                uint _a = ctx.R0, _b = ctx.R1, _r = _a - _b;
                ctx.N = (int)_r < 0;
                ctx.C = _a >= _b;
                ctx.V = ((_a ^ _b) & (_a ^ _r)) >> 31 != 0;
            }
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08070BC2;
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            }
            // R9 counts the slots passed to CreateItemWithStickyChance, which receives the slot
            // pointer in R0, 84 in R1 and 2 in R2.
            ctx.R0 = 1u;
            ctx.R9 = ctx.R9 + ctx.R0;
            ctx.R0 = Loads.Word(ctx.R4 + 0u, 570565122u);
            ctx.R1 = 84u;
            {
                uint _r = 2u;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.R2 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080804AF;
            Funcs.CreateItemWithStickyChance(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080804AEu)) return;
        L_08070BC2:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Moves to the next buffer word; since R5 started at R3 >= 1 and ends the loop on
            // reaching zero, the body runs exactly R3 times.
            ctx.R4 += 4u;
            ctx.R5 -= 1u;
            {
                uint _a = ctx.R5, _b = 0u, _r = _a - _b;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.C = _a >= _b;
                ctx.V = ((_a ^ _b) & (_a ^ _r)) >> 31 != 0;
                if (ctx.Z) goto L_08070BE2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_08070BB0;
        L_08070BE2:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The message is chosen by R9: exactly one uses the word at 135255944, zero uses
            // 135256020, and any other count falls to L_08070C1E with 135255980.
            ctx.R1 = ctx.R9;
            {
                uint _a = ctx.R1, _b = 1u, _r = _a - _b;
                ctx.Z = _r == 0;
            }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08070C08;
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            }
            ctx.R0 = 135255944u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_08070C14;
        L_08070C08:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R2 = ctx.R9;
            {
                uint _a = ctx.R2, _b = 0u, _r = _a - _b;
                ctx.Z = _r == 0;
            }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08070C1E;
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            }
            ctx.R0 = 135256020u;
        L_08070C14:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // The chosen message word goes in R2, with the saved first and second arguments
            // restored into R0 and R1.
            ctx.R2 = Loads.Word(ctx.R0 + 0u, 472980529u);
            ctx.R0 = ctx.R8;
            {
                uint _a = ctx.R6, _b = 0u, _r = _a + _b;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.C = _r < _a;
                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                ctx.R1 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080804DF;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080804DEu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_08070C54;
        L_08070C1E:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            // Same call as at L_08070C14, but with the word for counts other than 0 and 1.
            ctx.R0 = 135255980u;
            ctx.R2 = Loads.Word(ctx.R0 + 0u, 472980529u);
            ctx.R0 = ctx.R8;
            {
                uint _a = ctx.R6, _b = 0u, _r = _a + _b;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.C = _r < _a;
                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                ctx.R1 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080804F1;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080804F0u)) return;
        L_08070C54:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // Releases the 88-byte buffer, then reads the two words saved from R8 and R9 into R3
            // and R4 and moves them back before reloading R4–R7.
            ctx.R13 += 88u;
            uint _rd_sp = ctx.R13;
            uint _rd_frame = _rd_sp + 0;
            ctx.R3 = Memory.Read32(_rd_frame + 0, 1184974497u);
            ctx.R4 = Memory.Read32(_rd_frame + 4, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_rd_frame, 2);
            ctx.R13 = _rd_sp + 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint _rd_sp2 = ctx.R13;
            uint _rd_frame2 = _rd_sp2 + 0;
            ctx.R4 = Memory.Read32(_rd_frame2 + 0, 1191200512u);
            ctx.R5 = Memory.Read32(_rd_frame2 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(_rd_frame2 + 8, 1191200512u);
            ctx.R7 = Memory.Read32(_rd_frame2 + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_rd_frame2, 4);
            ctx.R13 = _rd_sp2 + 16;
            uint _rd_sp3 = ctx.R13;
            // The saved R14 is read into R0 as the return target, so R0 carries no result on
            // return.
            ctx.R0 = Memory.Read32(_rd_sp3, 0u);
            ctx.R13 = _rd_sp3 + 4;
            uint _target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0);
            // When the target matches the entry return address, falling out of the method is the
            // return. Otherwise control goes through IndirectJump, and a target inside the
            // 234-byte window starting at 134743066 throws JumpError instead.
            if ((_target & ~1u) != _saved_lr)
            {
                if ((_target & ~1u) - 134743066u < 234u) throw Recomp.JumpError("HandleGrimyTrap", 134743292u, _target);
                Recomp.IndirectJump(ctx, _target);
                return;
            }
        }
    }
}
