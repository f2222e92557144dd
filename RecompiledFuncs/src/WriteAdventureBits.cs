/*
 * Emulates two matching ARM-style routines on a RecompContext register file: one writes a series
 * of bit fields through Funcs.WriteBits and ends with WriteDungeonLocationBits, and the other
 * reads the same series through ReadBits and ReadDungeonLocationBits. Each keeps its entry R0 in
 * R5 and pushes R4–R6 and R14 onto the emulated stack. Before each call it loads a word through
 * the fixed base in R4, adds an offset to it in R1, sets R2 to a constant and stores a return
 * point in R14. Cycle costs accumulate in Scheduler.Cycles, and after each call an unwind in
 * progress either resumes here or returns. The epilogue pops the registers and jumps to the saved
 * R14, returning normally only when that matches the entry return address.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes its argument in ctx.R0, and on a normal return leaves R4–R6 and R13 as they were
        /// on entry. Unlike ReadAdventureBits, it first calls UpdateAdventureAchievements with that
        /// same argument.
        /// </summary>
        public static void WriteAdventureBits(RecompContext ctx)
        {
            // Entry return address with bit 0 cleared, kept for the epilogue's comparison; a
            // caller's R14 of 134839329 would give 134839328.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0);
            // Any event already due is handled before the routine touches a register or the stack.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint _sp = ctx.R13;
            // Four 4-byte slots below the stack pointer: R4 at offset 0, R5 at 4, R6 at 8 and R14
            // at 12. The epilogue reads them back from the same offsets.
            uint _sp_tmp = _sp - 16;
            Memory.Write32(_sp_tmp + 0, ctx.R4);
            Memory.Write32(_sp_tmp + 4, ctx.R5);
            Memory.Write32(_sp_tmp + 8, ctx.R6);
            Memory.Write32(_sp_tmp + 12, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(_sp_tmp, 4);
            ctx.R13 = _sp - 16;
            // R5 keeps the argument for the whole routine. Adding 0 leaves the value unchanged,
            // sets N and Z from it and clears C and V.
            ctx.R5 = Alu.AddNZCV(ctx, ctx.R0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the return point with bit 0 set, and the TryResumeAt value after the call
            // is the same number with bit 0 cleared (134839329 → 134839328).
            ctx.R14 = 134839329u;
            // If the callee left an unwind in progress, execution continues here only when
            // TryResumeAt accepts this return point. Otherwise the method returns at once and the
            // unwind passes to its own caller.
            Funcs.UpdateAdventureAchievements(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839328u)) return;
            Scheduler.Cycles += 2 + ROMFetch(5, 1, 1, 1, 1);
            // R4 is the fixed base for every Loads.Word below, and the epilogue restores the
            // caller's R4 from the stack.
            ctx.R4 = 33797268u;
            ctx.R1 = Loads.Word(ctx.R4, 472390696u);
            // Each call gets R1 = loaded word + offset, R0 = the saved argument and R2 = a
            // constant. Here the offset is 4 and R2 is 0x11 (17); the other calls use offsets such
            // as 8, 12, 20, 22, 24, 192, 28, 84, 140 and 16.
            ctx.R1 = ctx.R1 + 4;
            ctx.R0 = Alu.AddCV(ctx, ctx.R5, 0);
            ctx.R2 = Alu.MovNZ(ctx, 0x11);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134839343u;
            Funcs.WriteBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839342u)) return;
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 472390696u);
            ctx.R1 = ctx.R1 + 8;
            ctx.R0 = Alu.AddCV(ctx, ctx.R5, 0);
            ctx.R2 = Alu.MovNZ(ctx, 0x11);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134839355u;
            Funcs.WriteBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839354u)) return;
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 472390696u);
            ctx.R1 = ctx.R1 + 12;
            ctx.R0 = Alu.AddCV(ctx, ctx.R5, 0);
            ctx.R2 = Alu.MovNZ(ctx, 0x11);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134839367u;
            Funcs.WriteBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839366u)) return;
            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            // This call passes the loaded word with no offset added, and R2 = 0x20 (32).
            ctx.R1 = Loads.Word(ctx.R4, 572531232u);
            ctx.R0 = Alu.AddCV(ctx, ctx.R5, 0);
            ctx.R2 = Alu.MovNZ(ctx, 0x20);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134839377u;
            Funcs.WriteBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839376u)) return;
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 472390696u);
            ctx.R1 = ctx.R1 + 20;
            ctx.R0 = Alu.AddCV(ctx, ctx.R5, 0);
            ctx.R2 = Alu.MovNZ(ctx, 0xe);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134839389u;
            Funcs.WriteBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839388u)) return;
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 472390696u);
            ctx.R1 = ctx.R1 + 22;
            ctx.R0 = Alu.AddCV(ctx, ctx.R5, 0);
            ctx.R2 = Alu.MovNZ(ctx, 0xe);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134839401u;
            Funcs.WriteBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839400u)) return;
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 472390696u);
            ctx.R1 = ctx.R1 + 24;
            ctx.R0 = Alu.AddCV(ctx, ctx.R5, 0);
            ctx.R2 = Alu.MovNZ(ctx, 0x9);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134839413u;
            Funcs.WriteBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839412u)) return;
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 472390696u);
            ctx.R1 = ctx.R1 + 192;
            ctx.R0 = Alu.AddCV(ctx, ctx.R5, 0);
            ctx.R2 = Alu.MovNZ(ctx, 0x11);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134839425u;
            Funcs.WriteBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839424u)) return;
            Scheduler.Cycles += 1 + ROMFetch(6, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 652224224u);
            ctx.R1 = ctx.R1 + 28;
            // R6 = 224 << 1 = 448. R6 supplies R2 for this call and the next one, so it is set
            // only once.
            ctx.R6 = 224u;
            ctx.R6 = ctx.R6 << 1;
            ctx.R0 = ctx.R5;
            // Adding 0 copies 448 into R2, sets N and Z from it and clears C and V.
            ctx.R2 = Alu.AddNZCV(ctx, ctx.R6, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134839441u;
            Funcs.WriteBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839440u)) return;
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 472390696u);
            ctx.R1 = ctx.R1 + 84;
            ctx.R0 = ctx.R5;
            ctx.R2 = Alu.AddNZCV(ctx, ctx.R6, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134839453u;
            Funcs.WriteBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839452u)) return;
            Scheduler.Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 584065744u);
            ctx.R1 = ctx.R1 + 140;
            // R2 = 208 << 1 = 416. This value is built directly in R2 and used by this call only.
            ctx.R2 = 208u;
            ctx.R2 = ctx.R2 << 1;
            ctx.R0 = Alu.AddNZCV(ctx, ctx.R5, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134839467u;
            Funcs.WriteBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839466u)) return;
            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 472390696u);
            ctx.R1 = ctx.R1 + 16;
            // R2 is not set before this last call; only R0 and R1 are prepared.
            ctx.R0 = Alu.AddNZCV(ctx, ctx.R5, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134839477u;
            Funcs.WriteDungeonLocationBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839476u)) return;
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // Epilogue: R4, R5 and R6 are restored from offsets 0, 4 and 8, and the stack pointer
            // moves up by 12.
            uint tmp_0 = ctx.R13;
            ctx.R4 = Memory.Read32(tmp_0, 1191200512u);
            ctx.R5 = Memory.Read32(tmp_0 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(tmp_0 + 8, 1191200512u);
            Scheduler.Cycles -= SequentialSaving(tmp_0, 3);
            ctx.R13 = tmp_0 + 12;
            uint tmp_1 = ctx.R13;
            // The saved R14 slot is read into R0 and used as the jump target. After this pop, R13
            // is back to its value at entry.
            ctx.R0 = Memory.Read32(tmp_1, 0u);
            ctx.R13 = tmp_1 + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the entry return address is an ordinary return, so the C# method
            // simply ends.
            if ((target & ~1u) != returnAddress)
            {
                // Unsigned subtraction lets one comparison cover both bounds: a target below
                // 134839322 wraps to a huge value and fails the test. A target in [134839322,
                // 134839488) throws Recomp.JumpError, and any other target goes through
                // Recomp.IndirectJump.
                if ((target & ~1u) - 134839322u < 166u) throw Recomp.JumpError("WriteAdventureBits", 134839480u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Same frame, base register, offsets and R2 constants as WriteAdventureBits, but it calls
        /// ReadBits and ReadDungeonLocationBits and makes no call before the first field.
        /// </summary>
        public static void ReadAdventureBits(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + ROMFetch(4, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint _sp = ctx.R13;
            uint _sp_tmp = _sp - 16;
            Memory.Write32(_sp_tmp + 0, ctx.R4);
            Memory.Write32(_sp_tmp + 4, ctx.R5);
            Memory.Write32(_sp_tmp + 8, ctx.R6);
            Memory.Write32(_sp_tmp + 12, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(_sp_tmp, 4);
            ctx.R13 = _sp - 16;
            // Plain copy: here the argument reaches R5 without touching any flag.
            ctx.R5 = ctx.R0;
            ctx.R4 = 33797268u;
            ctx.R1 = Loads.Word(ctx.R4, 571548177u);
            // Offset 4 is added with AddCV, which sets C and V from this add; the other offsets
            // are added without changing flags.
            ctx.R1 = Alu.AddCV(ctx, ctx.R1, 4);
            ctx.R2 = Alu.MovNZ(ctx, 0x11);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134839505u;
            Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839504u)) return;
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 472390696u);
            ctx.R1 = ctx.R1 + 8;
            ctx.R0 = Alu.AddCV(ctx, ctx.R5, 0);
            ctx.R2 = Alu.MovNZ(ctx, 0x11);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134839517u;
            Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839516u)) return;
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 472390696u);
            ctx.R1 = ctx.R1 + 12;
            ctx.R0 = Alu.AddCV(ctx, ctx.R5, 0);
            ctx.R2 = Alu.MovNZ(ctx, 0x11);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134839529u;
            Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839528u)) return;
            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 572531232u);
            ctx.R0 = Alu.AddCV(ctx, ctx.R5, 0);
            ctx.R2 = Alu.MovNZ(ctx, 0x20);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134839539u;
            Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839538u)) return;
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 472390696u);
            ctx.R1 = ctx.R1 + 20;
            ctx.R0 = Alu.AddCV(ctx, ctx.R5, 0);
            ctx.R2 = Alu.MovNZ(ctx, 0xe);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134839551u;
            Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839550u)) return;
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 472390696u);
            ctx.R1 = ctx.R1 + 22;
            ctx.R0 = Alu.AddCV(ctx, ctx.R5, 0);
            ctx.R2 = Alu.MovNZ(ctx, 0xe);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134839563u;
            Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839562u)) return;
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 472390696u);
            ctx.R1 = ctx.R1 + 24;
            ctx.R0 = Alu.AddCV(ctx, ctx.R5, 0);
            ctx.R2 = Alu.MovNZ(ctx, 0x9);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134839575u;
            Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839574u)) return;
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 472390696u);
            ctx.R1 = ctx.R1 + 192;
            ctx.R0 = Alu.AddCV(ctx, ctx.R5, 0);
            ctx.R2 = Alu.MovNZ(ctx, 0x11);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134839587u;
            Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839586u)) return;
            Scheduler.Cycles += 1 + ROMFetch(6, 0, 1, 0, 1);
            // As in WriteAdventureBits, R6 = 448 serves as R2 for this call and the next.
            ctx.R1 = Loads.Word(ctx.R4, 652224224u);
            ctx.R1 = ctx.R1 + 28;
            ctx.R6 = 224u;
            ctx.R6 = ctx.R6 << 1;
            ctx.R0 = ctx.R5;
            ctx.R2 = Alu.AddNZCV(ctx, ctx.R6, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134839603u;
            Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839602u)) return;
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 472390696u);
            ctx.R1 = ctx.R1 + 84;
            ctx.R0 = ctx.R5;
            ctx.R2 = Alu.AddNZCV(ctx, ctx.R6, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134839615u;
            Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839614u)) return;
            Scheduler.Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 584065744u);
            ctx.R1 = ctx.R1 + 140;
            ctx.R2 = 208u;
            ctx.R2 = ctx.R2 << 1;
            ctx.R0 = Alu.AddNZCV(ctx, ctx.R5, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134839629u;
            Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839628u)) return;
            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 472390696u);
            ctx.R1 = ctx.R1 + 16;
            ctx.R0 = Alu.AddNZCV(ctx, ctx.R5, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134839639u;
            Funcs.ReadDungeonLocationBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839638u)) return;
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint tmp_0 = ctx.R13;
            ctx.R4 = Memory.Read32(tmp_0, 1191200512u);
            ctx.R5 = Memory.Read32(tmp_0 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(tmp_0 + 8, 1191200512u);
            Scheduler.Cycles -= SequentialSaving(tmp_0, 3);
            ctx.R13 = tmp_0 + 12;
            uint tmp_1 = ctx.R13;
            // The saved R14 slot becomes the jump target in R0, which returns R13 to its entry
            // value.
            ctx.R0 = Memory.Read32(tmp_1, 3029644436u);
            ctx.R13 = tmp_1 + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != returnAddress)
            {
                // The range this code rejects is [134839490, 134839648); the same wraparound check
                // covers both ends.
                if ((target & ~1u) - 134839490u < 158u) throw Recomp.JumpError("ReadAdventureBits", 134839642u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}

/// <summary>
/// A file-scoped class, visible only in this file. Each helper writes condition flags into ctx and
/// returns the value for the destination register.
/// </summary>
file static class Alu
{
    public static uint AddCV(RecompContext ctx, uint lhs, uint rhs)
    {
        uint result = lhs + rhs;
        // Carry is unsigned overflow: 0xFFFFFFFF + 1 wraps to 0, which is below lhs, so C becomes
        // true.
        ctx.C = result < lhs;
        // V is set only when both operands' sign bits differ from the result's, so 0x7FFFFFFF + 1
        // = 0x80000000 sets it. With rhs = 0, as most calls here pass, result equals lhs, so C and
        // V both come out false.
        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
        return result;
    }

    public static uint AddNZCV(RecompContext ctx, uint lhs, uint rhs)
    {
        // Runs AddCV first, then sets N from the sign bit and Z from a zero result. Every call in
        // this file passes rhs 0, so it acts as a move that sets N and Z and clears C and V.
        uint result = AddCV(ctx, lhs, rhs);
        ctx.N = (int)result < 0;
        ctx.Z = result == 0u;
        return result;
    }

    public static uint MovNZ(RecompContext ctx, uint value)
    {
        // Only N and Z follow the value, so 0x11 gives N false and Z false; C and V keep whatever
        // they held before.
        ctx.N = (int)value < 0;
        ctx.Z = value == 0u;
        return value;
    }
}
