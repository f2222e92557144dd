/*
 * Serialises status records through a shared RecompContext, with R0 to R14 and the N, Z, C and V
 * flags, plus an emulated stack at R13. Each method calls WriteBytes with the entry R0 and R1 and
 * with R2 set to 1. All but WriteLongTossClassStatus then read fields at fixed offsets from the
 * address that arrived in R1, passing each one in R1 to WriteBool8, WriteU8 or WriteU32 with the
 * entry R0 again. To do this they save R4 and R5 on entry, hold the two inputs in them across the
 * calls and restore them before leaving. Cycle costs build up in Scheduler.Cycles, and pending
 * events are handled only at entry. After every call an unwind check may end the method early.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void WriteCurseClassStatus(RecompContext ctx) {
            // The caller's R14 with bit 0 cleared. The popped return value is compared against it
            // at the end to choose between a plain C# return and an indirect jump.
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            // This is the only event check in the method. Later cycle charges, including those
            // from callees, are not checked again here.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4, R5 and R14 as one block, lowest address first. For example, with R13
                // = 0x1000, R4 goes to 0xFF4, R5 to 0xFF8 and R14 to 0xFFC, and R13 becomes 0xFF4.
                // The epilogue pops in the same layout.
                var _rorVal = ctx.R13;
                var _addr = _rorVal - 12;
                Write32(_addr, ctx.R4);
                Write32(_addr + 4, ctx.R5);
                Write32(_addr + 8, ctx.R14);
                // Credits back the saving that CPUTiming.SequentialSaving reports for three
                // consecutive words at _addr, so the block store costs less than three separate
                // stores.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                ctx.R13 = _rorVal - 12;
            }
            // The entry R0 is kept in R5 and the entry R1 in R4. Both are read again after the
            // calls below, and their callers' values are already saved on the stack.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.C = false;
            ctx.V = false;
            // R0 and R1 still hold the entry values here, so WriteBytes receives them unchanged
            // with R2 = 1. The flag writes around this line match a move of a small positive
            // constant.
            ctx.R2 = 1;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return marker is the resume address with bit 0 set. The check after the call
            // passes the same address with bit 0 cleared (0x080819FC).
            ctx.R14 = 0x080819FD;
            Funcs.WriteBytes(ctx);
            // If an unwind is in progress and TryResumeAt rejects this address, the method returns
            // at once. The pushed frame stays on the emulated stack and no later field is written.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080819FC)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Loads the byte at offset 1 from the R1 base. R0 is reset from R5 so WriteBool8 gets
            // the entry R0 whatever WriteBytes left in it.
            ctx.R1 = Read8(ctx.R4 + 1, 0xF001F001);
            ctx.R0 = ctx.R5;
            // Flags follow a move into R0: N is the sign bit and Z is set on zero, so R0 =
            // 0x80000000 gives N true and Z false. C and V are cleared.
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081A05;
            Funcs.WriteBool8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081A04)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Same pattern for the byte at offset 2, again passed to WriteBool8.
            ctx.R1 = Read8(ctx.R4 + 2, 0xF001F001);
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081A0D;
            Funcs.WriteBool8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081A0C)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // The bytes at offsets 3 and 4 go to WriteU8 rather than WriteBool8.
            ctx.R1 = Read8(ctx.R4 + 3, 0xF001F001);
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081A15;
            Funcs.WriteU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081A14)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = Read8(ctx.R4 + 4, 0xF001F001);
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081A1D;
            Funcs.WriteU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081A1C)) return;
            // Charges the pop sequence before the registers are reloaded.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                var _rorVal = ctx.R13;
                var _addr = _rorVal;
                // Restores the caller's R4 and R5 from the two lowest pushed words. R13 moves up
                // by 8 to point at the saved R14.
                ctx.R4 = Read32(_addr, 0x47004700);
                ctx.R5 = Read32(_addr + 4, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 2);
                ctx.R13 = _rorVal + 8;
            }
            {
                var _rorVal = ctx.R13;
                var _addr = _rorVal;
                // Pops the saved R14 into R0, which returns R13 to its entry value.
                ctx.R0 = Read32(_addr, 0);
                ctx.R13 = _rorVal + 4;
            }
            {
                var _branchTarget = ctx.R0;
                // Jump cost depends on the target and on whether its bit 0 is set.
                Scheduler.Cycles += CPUTiming.JumpCycles(_branchTarget, (_branchTarget & 1) != 0);
                // The usual case: the popped value equals the caller's R14, so the method simply
                // returns.
                if ((_branchTarget & 0xFFFFFFFE) != returnAddress) {
                    // Unsigned subtraction makes this a window test. Only targets from 0x080819F2
                    // up to 0x08081A21 throw. For example, 0x08081A00 gives 0x0E < 0x30 and
                    // throws, while any target below 0x080819F2 wraps to a huge value and goes to
                    // IndirectJump.
                    if ((_branchTarget & 0xFFFFFFFE) - 0x080819F2 < 0x30) throw Recomp.JumpError("WriteCurseClassStatus", 0x08081A20, _branchTarget);
                    // Any other target is handed to Recomp.IndirectJump, and this method returns
                    // without further work.
                    Recomp.IndirectJump(ctx, _branchTarget);
                    return;
                }
            }
        }

        /// <summary>
        /// Same frame, WriteBytes call, unwind checks and return logic as WriteCurseClassStatus,
        /// but with a different field layout.
        /// </summary>
        public static void WriteLeechSeedClassStatus(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                var _rorVal = ctx.R13;
                var _addr = _rorVal - 12;
                Write32(_addr, ctx.R4);
                Write32(_addr + 4, ctx.R5);
                Write32(_addr + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                ctx.R13 = _rorVal - 12;
            }
            // The entry R0 is kept in R5 for every call, and R4 becomes the base for the field
            // reads.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.C = false;
            ctx.V = false;
            ctx.R2 = 1;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081A31;
            Funcs.WriteBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081A30)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // The field at offset 4 is fetched through Loads.Word and passed to WriteU32. It is
            // the only value here not read with Read8.
            ctx.R1 = Loads.Word(ctx.R4 + 4, 0xF001F001);
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081A39;
            Funcs.WriteU32(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081A38)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Bytes at offsets 8, 9 and 10 follow, each sent to WriteU8 with R0 reset from R5.
            ctx.R1 = Read8(ctx.R4 + 8, 0xF001F001);
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081A41;
            Funcs.WriteU8(ctx);
            // A failed resume here skips the last field (offset 10) and the epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081A40)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = Read8(ctx.R4 + 9, 0xF001F001);
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081A49;
            Funcs.WriteU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081A48)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = Read8(ctx.R4 + 10, 0xF001F001);
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081A51;
            Funcs.WriteU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081A50)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                var _rorVal = ctx.R13;
                var _addr = _rorVal;
                // Restores R4 and R5 in the same order the prologue stored them.
                ctx.R4 = Read32(_addr, 0x47004700);
                ctx.R5 = Read32(_addr + 4, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 2);
                ctx.R13 = _rorVal + 8;
            }
            {
                var _rorVal = ctx.R13;
                var _addr = _rorVal;
                ctx.R0 = Read32(_addr, 0);
                ctx.R13 = _rorVal + 4;
            }
            {
                var _branchTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_branchTarget, (_branchTarget & 1) != 0);
                if ((_branchTarget & 0xFFFFFFFE) != returnAddress) {
                    // Window from 0x08081A26 spanning 0x30 bytes. For example, target 0x08081A50
                    // gives 0x2A and throws, while 0x08081A56 gives 0x30 and goes to IndirectJump.
                    if ((_branchTarget & 0xFFFFFFFE) - 0x08081A26 < 0x30) throw Recomp.JumpError("WriteLeechSeedClassStatus", 0x08081A54, _branchTarget);
                    Recomp.IndirectJump(ctx, _branchTarget);
                    return;
                }
            }
        }

        /// <summary>
        /// Writes the common bytes through WriteBytes, then the single byte at offset 1 of the R1
        /// base through WriteU8. It uses the same push, unwind and return pattern.
        /// </summary>
        public static void WriteSureShotClassStatus(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                var _rorVal = ctx.R13;
                var _addr = _rorVal - 12;
                Write32(_addr, ctx.R4);
                Write32(_addr + 4, ctx.R5);
                Write32(_addr + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                ctx.R13 = _rorVal - 12;
            }
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.C = false;
            ctx.V = false;
            ctx.R2 = 1;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081A65;
            Funcs.WriteBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081A64)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // R0 is reset from R5 so WriteU8 gets the entry R0 and not whatever WriteBytes
            // returned.
            ctx.R1 = Read8(ctx.R4 + 1, 0xF001F001);
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081A6D;
            Funcs.WriteU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081A6C)) return;
            // Only one field call precedes the epilogue, so this charge follows directly after
            // WriteU8.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                var _rorVal = ctx.R13;
                var _addr = _rorVal;
                ctx.R4 = Read32(_addr, 0x47004700);
                ctx.R5 = Read32(_addr + 4, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 2);
                ctx.R13 = _rorVal + 8;
            }
            {
                var _rorVal = ctx.R13;
                var _addr = _rorVal;
                ctx.R0 = Read32(_addr, 0);
                ctx.R13 = _rorVal + 4;
            }
            {
                var _branchTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_branchTarget, (_branchTarget & 1) != 0);
                if ((_branchTarget & 0xFFFFFFFE) != returnAddress) {
                    // Narrower window of 0x18 bytes from 0x08081A5A. For example, 0x08081A6C gives
                    // 0x12 and throws, while 0x08081A72 gives 0x18 and is passed to IndirectJump.
                    if ((_branchTarget & 0xFFFFFFFE) - 0x08081A5A < 0x18) throw Recomp.JumpError("WriteSureShotClassStatus", 0x08081A70, _branchTarget);
                    Recomp.IndirectJump(ctx, _branchTarget);
                    return;
                }
            }
        }

        /// <summary>
        /// Makes only the WriteBytes call, so it saves just R14 and passes the entry R0 and R1
        /// through untouched. Its entry fetch cost is smaller than the other methods' because of
        /// this.
        /// </summary>
        public static void WriteLongTossClassStatus(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // A single-word push, so no SequentialSaving credit applies. With R13 = 0x1000 the
                // return value lands at 0xFFC.
                var _rorVal = ctx.R13;
                var _addr = _rorVal - 4;
                Write32(_addr, ctx.R14);
                ctx.R13 = _rorVal - 4;
            }
            // Only R2 changes before the call. N and Z are cleared as for the move of 1, and C and
            // V keep their entry values.
            ctx.R2 = 1;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081A7D;
            Funcs.WriteBytes(ctx);
            // When the resume fails, R13 is left 4 below its entry value.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081A7C)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                var _rorVal = ctx.R13;
                var _addr = _rorVal;
                // Pops the saved R14 into R0 and restores R13. R1 to R3 keep whatever WriteBytes
                // left in them.
                ctx.R0 = Read32(_addr, 0xB530B530);
                ctx.R13 = _rorVal + 4;
            }
            {
                var _branchTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_branchTarget, (_branchTarget & 1) != 0);
                if ((_branchTarget & 0xFFFFFFFE) != returnAddress) {
                    // The window is only 0xA bytes from 0x08081A76. Target 0x08081A7E gives 8 and
                    // throws, while 0x08081A80 gives 0xA and goes to IndirectJump.
                    if ((_branchTarget & 0xFFFFFFFE) - 0x08081A76 < 0xA) throw Recomp.JumpError("WriteLongTossClassStatus", 0x08081A7E, _branchTarget);
                    Recomp.IndirectJump(ctx, _branchTarget);
                    return;
                }
            }
        }

        /// <summary>
        /// Same shape as WriteSureShotClassStatus: the common bytes, then the byte at offset 1
        /// through WriteU8.
        /// </summary>
        public static void WriteInvisibleClassStatus(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                var _rorVal = ctx.R13;
                var _addr = _rorVal - 12;
                Write32(_addr, ctx.R4);
                Write32(_addr + 4, ctx.R5);
                Write32(_addr + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                ctx.R13 = _rorVal - 12;
            }
            // The R5 and R4 copies keep the entry R0 and the base address usable after WriteBytes
            // returns.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.C = false;
            ctx.V = false;
            ctx.R2 = 1;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081A8D;
            Funcs.WriteBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081A8C)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = Read8(ctx.R4 + 1, 0xF001F001);
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081A95;
            // The resume address for this call is 0x08081A94, which is the marker set just above
            // with bit 0 cleared.
            Funcs.WriteU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081A94)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                var _rorVal = ctx.R13;
                var _addr = _rorVal;
                // Reloads the caller's R4 and R5. The caller's values cannot be seen if an unwind
                // returned earlier.
                ctx.R4 = Read32(_addr, 0x47004700);
                ctx.R5 = Read32(_addr + 4, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 2);
                ctx.R13 = _rorVal + 8;
            }
            {
                var _rorVal = ctx.R13;
                var _addr = _rorVal;
                ctx.R0 = Read32(_addr, 0);
                ctx.R13 = _rorVal + 4;
            }
            {
                var _branchTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_branchTarget, (_branchTarget & 1) != 0);
                if ((_branchTarget & 0xFFFFFFFE) != returnAddress) {
                    // Window of 0x18 bytes from 0x08081A82. Target 0x08081A98 gives 0x16 and
                    // throws.
                    if ((_branchTarget & 0xFFFFFFFE) - 0x08081A82 < 0x18) throw Recomp.JumpError("WriteInvisibleClassStatus", 0x08081A98, _branchTarget);
                    Recomp.IndirectJump(ctx, _branchTarget);
                    return;
                }
            }
        }

        /// <summary>
        /// Writes the common bytes and then the byte at offset 1 through WriteU8, using the same
        /// frame and exit handling as the methods above.
        /// </summary>
        public static void WriteBlinkerClassStatus(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                var _rorVal = ctx.R13;
                var _addr = _rorVal - 12;
                Write32(_addr, ctx.R4);
                Write32(_addr + 4, ctx.R5);
                Write32(_addr + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                ctx.R13 = _rorVal - 12;
            }
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.C = false;
            ctx.V = false;
            ctx.R2 = 1;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081AA9;
            Funcs.WriteBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081AA8)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // The only field read. Its offset of 1 is the same as in the sureshot and invisible
            // methods.
            ctx.R1 = Read8(ctx.R4 + 1, 0xF001F001);
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081AB1;
            Funcs.WriteU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081AB0)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                var _rorVal = ctx.R13;
                var _addr = _rorVal;
                // Pops R4 and R5 before the return value, matching the push order.
                ctx.R4 = Read32(_addr, 0x47004700);
                ctx.R5 = Read32(_addr + 4, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 2);
                ctx.R13 = _rorVal + 8;
            }
            {
                var _rorVal = ctx.R13;
                var _addr = _rorVal;
                ctx.R0 = Read32(_addr, 0);
                ctx.R13 = _rorVal + 4;
            }
            {
                var _branchTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_branchTarget, (_branchTarget & 1) != 0);
                if ((_branchTarget & 0xFFFFFFFE) != returnAddress) {
                    // Window of 0x18 bytes from 0x08081A9E. For example, 0x08081AB4 gives 0x16 and
                    // throws, while 0x08081AB6 gives 0x18 and passes.
                    if ((_branchTarget & 0xFFFFFFFE) - 0x08081A9E < 0x18) throw Recomp.JumpError("WriteBlinkerClassStatus", 0x08081AB4, _branchTarget);
                    Recomp.IndirectJump(ctx, _branchTarget);
                    return;
                }
            }
        }

        /// <summary>
        /// Writes the common bytes, then the byte at offset 1 of the R1 base through WriteU8. Frame
        /// handling, unwind exits and the final jump test follow the same pattern as the methods
        /// above.
        /// </summary>
        public static void WriteMuzzled(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                var _rorVal = ctx.R13;
                var _addr = _rorVal - 12;
                Write32(_addr, ctx.R4);
                Write32(_addr + 4, ctx.R5);
                Write32(_addr + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                ctx.R13 = _rorVal - 12;
            }
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.C = false;
            ctx.V = false;
            ctx.R2 = 1;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081AC5;
            Funcs.WriteBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081AC4)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // R1 takes the offset-1 byte and R0 the saved entry value. Flags follow R0 as in the
            // earlier calls.
            ctx.R1 = Read8(ctx.R4 + 1, 0xF001F001);
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081ACD;
            Funcs.WriteU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081ACC)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                var _rorVal = ctx.R13;
                var _addr = _rorVal;
                // Restores the caller's R4 and R5, then moves R13 up to the saved return value.
                ctx.R4 = Read32(_addr, 0x47004700);
                ctx.R5 = Read32(_addr + 4, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 2);
                ctx.R13 = _rorVal + 8;
            }
            {
                var _rorVal = ctx.R13;
                var _addr = _rorVal;
                ctx.R0 = Read32(_addr, 0);
                ctx.R13 = _rorVal + 4;
            }
            {
                var _branchTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_branchTarget, (_branchTarget & 1) != 0);
                if ((_branchTarget & 0xFFFFFFFE) != returnAddress) {
                    // Window of 0x18 bytes from 0x08081ABA. For example, 0x08081AC4 gives 0x0A and
                    // throws, while any target outside the window is passed to IndirectJump.
                    if ((_branchTarget & 0xFFFFFFFE) - 0x08081ABA < 0x18) throw Recomp.JumpError("WriteMuzzled", 0x08081AD0, _branchTarget);
                    Recomp.IndirectJump(ctx, _branchTarget);
                    return;
                }
            }
        }
    }
}
