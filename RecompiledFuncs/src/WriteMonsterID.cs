/*
 * Forwards caller values to writer routines (WriteBytes, WriteU8, WriteS16, WriteU16, WriteBool8,
 * WriteTilePos) using a register context ctx, where R13 is a downward-growing stack in emulated
 * Memory and R14 holds the return address. Each method adds its cycle cost to Scheduler.Cycles and
 * calls HandleEvents on entry once NextEvent is reached. The single-field writers copy R1 into a
 * stack slot and pass that slot's address with a byte count to WriteBytes. WriteHiddenPower,
 * WriteDungeonLocation and WriteAITarget instead walk a source structure at R1 and call one writer
 * per field, keeping the first argument in R5 so each call gets the same R0. On exit the pushed
 * return address is popped into R0 and compared with the entry R14 to either simply end or hand
 * control to IndirectJump.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Passes the low 16 bits of R1 to WriteBytes as a 2-byte buffer, with R0 left as the
        /// caller gave it. The stack moves down 8 bytes and back up 8, so on a normal return R13
        /// equals its entry value.
        /// </summary>
        public static void WriteMonsterID(RecompContext ctx)
        {
            // Entry return address with bit 0 cleared. It is captured before R14 is overwritten
            // for the call below, and the exit path compares the popped address against it.
            uint temp_lr = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            // Events are serviced only here at entry. Cycles added later in this method are not
            // checked against NextEvent within it.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // Pushes the return address. At the end it is popped into R0, not back into R14.
            ctx.R13 = ctx.R13 - 4;
            Memory.Write32(ctx.R13, ctx.R14);
            // Reserves a 4-byte slot under the saved address, and only its low 2 bytes are
            // written. For example, R1 = 0x0001ABCD stores 0xABCD.
            ctx.R13 = ctx.R13 - 4;
            ctx.R2 = ctx.R13;
            Memory.Write16(ctx.R2, (ushort)ctx.R1);
            // WriteBytes receives R1 = the slot's address and R2 = 2 as the count, so the value
            // reaches it by pointer rather than in a register.
            ctx.R1 = ctx.R13;
            ctx.R2 = 2;
            // The flags match loading the count 2, which is non-negative and nonzero, so N and Z
            // are both cleared.
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address is the resume point 0x08081804 with bit 0 set.
            ctx.R14 = 0x08081805;
            Funcs.WriteBytes(ctx);
            // While IsUnwinding is set, the method continues only if TryResumeAt accepts its
            // resume point. Otherwise it returns at once without popping its frame.
            if (IsUnwinding && !TryResumeAt(0x08081804)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Discards the buffer slot so R13 points at the saved return address.
            ctx.R13 = ctx.R13 + 4;
            ctx.R0 = Memory.Read32(ctx.R13, 0);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // A match is the ordinary return, and the method simply ends.
            if ((ctx.R0 & ~1U) != temp_lr) {
                // A popped address inside this method's own range (0x080817F6 up to but not
                // including 0x0808180A) is refused with JumpError instead of being dispatched.
                if ((ctx.R0 & ~1U) >= 0x080817F6U && (ctx.R0 & ~1U) < 0x0808180AU) {
                    throw JumpError("WriteMonsterID", 0x08081808, ctx.R0);
                }
                // Any other address goes to IndirectJump, and the method returns right after.
                IndirectJump(ctx, (ctx.R0));
                return;
            }
        }

        /// <summary>
        /// Same frame and exit logic as WriteMonsterID, but only the low byte of R1 is stored and
        /// WriteBytes gets a count of 1. For example, R1 = 0x1234 hands over 0x34.
        /// </summary>
        public static void WriteType(RecompContext ctx)
        {
            uint temp_lr = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            ctx.R13 = ctx.R13 - 4;
            Memory.Write32(ctx.R13, ctx.R14);
            ctx.R13 = ctx.R13 - 4;
            ctx.R2 = ctx.R13;
            Memory.Write8(ctx.R2, (byte)ctx.R1);
            ctx.R1 = ctx.R13;
            ctx.R2 = 1;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Resume point 0x0808181C with bit 0 set; TryResumeAt below uses the even form.
            ctx.R14 = 0x0808181D;
            Funcs.WriteBytes(ctx);
            if (IsUnwinding && !TryResumeAt(0x0808181C)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            ctx.R0 = Memory.Read32(ctx.R13, 0);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1U) != temp_lr) {
                // The refused self-range here runs from 0x0808180E to 0x08081821.
                if ((ctx.R0 & ~1U) >= 0x0808180EU && (ctx.R0 & ~1U) < 0x08081822U) {
                    throw JumpError("WriteType", 0x08081820, ctx.R0);
                }
                IndirectJump(ctx, (ctx.R0));
                return;
            }
        }

        /// <summary>
        /// A one-byte writer with the same flow as WriteType, using its own resume point 0x08081834
        /// and self-range 0x08081826 to 0x08081839. R0 passes through to WriteBytes unchanged.
        /// </summary>
        public static void WriteAbility(RecompContext ctx)
        {
            uint temp_lr = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            ctx.R13 = ctx.R13 - 4;
            Memory.Write32(ctx.R13, ctx.R14);
            ctx.R13 = ctx.R13 - 4;
            ctx.R2 = ctx.R13;
            Memory.Write8(ctx.R2, (byte)ctx.R1);
            ctx.R1 = ctx.R13;
            ctx.R2 = 1;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081835;
            Funcs.WriteBytes(ctx);
            if (IsUnwinding && !TryResumeAt(0x08081834)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            ctx.R0 = Memory.Read32(ctx.R13, 0);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1U) != temp_lr) {
                if ((ctx.R0 & ~1U) >= 0x08081826U && (ctx.R0 & ~1U) < 0x0808183AU) {
                    throw JumpError("WriteAbility", 0x08081838, ctx.R0);
                }
                IndirectJump(ctx, (ctx.R0));
                return;
            }
        }

        /// <summary>
        /// A one-byte write of R1 through WriteBytes, matching WriteType's flow. Only the return
        /// address 0x0808184D and the refused range ending before 0x08081852 differ.
        /// </summary>
        public static void WriteMonsterUnkFF(RecompContext ctx)
        {
            uint temp_lr = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            ctx.R13 = ctx.R13 - 4;
            Memory.Write32(ctx.R13, ctx.R14);
            ctx.R13 = ctx.R13 - 4;
            ctx.R2 = ctx.R13;
            Memory.Write8(ctx.R2, (byte)ctx.R1);
            ctx.R1 = ctx.R13;
            ctx.R2 = 1;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808184D;
            Funcs.WriteBytes(ctx);
            if (IsUnwinding && !TryResumeAt(0x0808184C)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            ctx.R0 = Memory.Read32(ctx.R13, 0);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1U) != temp_lr) {
                if ((ctx.R0 & ~1U) >= 0x0808183EU && (ctx.R0 & ~1U) < 0x08081852U) {
                    throw JumpError("WriteMonsterUnkFF", 0x08081850, ctx.R0);
                }
                IndirectJump(ctx, (ctx.R0));
                return;
            }
        }

        /// <summary>
        /// Stores the low byte of R1 in a stack slot and hands its address to WriteBytes with a
        /// count of 1. Exit handling is identical to the other one-byte writers.
        /// </summary>
        public static void WriteDecoyAITracker(RecompContext ctx)
        {
            uint temp_lr = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            ctx.R13 = ctx.R13 - 4;
            Memory.Write32(ctx.R13, ctx.R14);
            ctx.R13 = ctx.R13 - 4;
            ctx.R2 = ctx.R13;
            // Only bits 0-7 of R1 reach the buffer; the byte store discards the higher bits.
            Memory.Write8(ctx.R2, (byte)ctx.R1);
            ctx.R1 = ctx.R13;
            ctx.R2 = 1;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081865;
            Funcs.WriteBytes(ctx);
            if (IsUnwinding && !TryResumeAt(0x08081864)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            ctx.R0 = Memory.Read32(ctx.R13, 0);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1U) != temp_lr) {
                if ((ctx.R0 & ~1U) >= 0x08081856U && (ctx.R0 & ~1U) < 0x0808186AU) {
                    throw JumpError("WriteDecoyAITracker", 0x08081868, ctx.R0);
                }
                IndirectJump(ctx, (ctx.R0));
                return;
            }
        }

        /// <summary>
        /// Sends all 32 bits of R1 to WriteBytes with a count of 4. Unlike the byte and halfword
        /// variants, R1 is stored straight at the new stack top without going through R2, and R2
        /// carries only the count.
        /// </summary>
        public static void WriteSpeedStage(RecompContext ctx)
        {
            uint temp_lr = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            ctx.R13 = ctx.R13 - 4;
            Memory.Write32(ctx.R13, ctx.R14);
            ctx.R13 = ctx.R13 - 4;
            // The whole word fills the reserved slot. For example, R1 = 0xFFFFFFFE is handed over
            // as four bytes.
            Memory.Write32(ctx.R13, ctx.R1);
            ctx.R1 = ctx.R13;
            ctx.R2 = 4;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808187B;
            Funcs.WriteBytes(ctx);
            if (IsUnwinding && !TryResumeAt(0x0808187A)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            ctx.R0 = Memory.Read32(ctx.R13, 0xB500B500);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1U) != temp_lr) {
                // The refused self-range is 0x0808186E up to but not including 0x08081880, which
                // contains the resume point 0x0808187A.
                if ((ctx.R0 & ~1U) >= 0x0808186EU && (ctx.R0 & ~1U) < 0x08081880U) {
                    throw JumpError("WriteSpeedStage", 0x0808187E, ctx.R0);
                }
                IndirectJump(ctx, (ctx.R0));
                return;
            }
        }

        /// <summary>
        /// Another one-byte writer: the low byte of R1 goes through a stack slot to WriteBytes with
        /// a count of 1. Its exit logic matches WriteMonsterID's.
        /// </summary>
        public static void WriteTactic(RecompContext ctx)
        {
            uint temp_lr = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            ctx.R13 = ctx.R13 - 4;
            Memory.Write32(ctx.R13, ctx.R14);
            ctx.R13 = ctx.R13 - 4;
            ctx.R2 = ctx.R13;
            Memory.Write8(ctx.R2, (byte)ctx.R1);
            ctx.R1 = ctx.R13;
            ctx.R2 = 1;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081891;
            Funcs.WriteBytes(ctx);
            if (IsUnwinding && !TryResumeAt(0x08081890)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            ctx.R0 = Memory.Read32(ctx.R13, 0);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1U) != temp_lr) {
                if ((ctx.R0 & ~1U) >= 0x08081882U && (ctx.R0 & ~1U) < 0x08081896U) {
                    throw JumpError("WriteTactic", 0x08081894, ctx.R0);
                }
                IndirectJump(ctx, (ctx.R0));
                return;
            }
        }

        /// <summary>
        /// Reads two fields from the structure at R1 and passes each to a writer with the same R0.
        /// The sign-extended halfword at offset 0 goes to WriteS16, then the byte at offset 2 goes
        /// to WriteType, which in turn calls WriteBytes.
        /// </summary>
        public static void WriteHiddenPower(RecompContext ctx)
        {
            uint temp_lr = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // Pushes R4, R5 and R14 as one block with R4 at the lowest address. The exit code
            // reads them back in that layout: R4 at R13, R5 at R13+4, return address at R13+8.
            uint x4 = (ctx.R13 - 12);
            Memory.Write32(x4, ctx.R4);
            Memory.Write32(x4 + 4, ctx.R5);
            Memory.Write32(x4 + 8, ctx.R14);
            // The cycle total is reduced by CPUTiming.SequentialSaving for the three consecutive
            // words stored.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(x4, 3);
            ctx.R13 = (ctx.R13 - 12);
            // R5 keeps the first argument and R4 the source pointer across both calls, because R0
            // and R1 are reloaded for each field.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            // R0 = 0 serves as the offset in the load below, so the halfword comes from R4 itself.
            // R0 is replaced by R5 before the call.
            ctx.R0 = 0;
            // Sign extension: a stored 0xFFFE becomes R1 = 0xFFFFFFFE (-2).
            ctx.R1 = Loads.SignedHalfword((ctx.R4 + ctx.R0), 0xF001F001);
            ctx.R0 = ctx.R5;
            // Flags follow R0 as copied from R5: N from bit 31, Z when zero, and C and V cleared.
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080818A9;
            Funcs.WriteS16(ctx);
            if (IsUnwinding && !TryResumeAt(0x080818A8)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // The byte at offset 2 is zero-extended, so 0x80 arrives as 128.
            ctx.R1 = Memory.Read8((ctx.R4 + 2), 0xF7FFF7FF);
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080818B1;
            // WriteType pushes its own frame below this one and, on its normal return, restores
            // R13 before control comes back here.
            Funcs.WriteType(ctx);
            if (IsUnwinding && !TryResumeAt(0x080818B0)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Restores the caller's R4 and R5 before popping the return address from the third
            // word.
            uint x13 = ctx.R13;
            ctx.R4 = Memory.Read32(x13, 0x47004700);
            ctx.R5 = Memory.Read32((x13 + 4), 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(x13, 2);
            ctx.R13 = (ctx.R13 + 8);
            uint x14 = ctx.R13;
            ctx.R0 = Memory.Read32(x14, 0);
            ctx.R13 = (ctx.R13 + 4);
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1U) != temp_lr) {
                // The self-range 0x0808189A to 0x080818B5 covers both resume points, 0x080818A8
                // and 0x080818B0.
                if ((ctx.R0 & ~1U) >= 0x0808189AU && (ctx.R0 & ~1U) < 0x080818B6U) {
                    throw JumpError("WriteHiddenPower", 0x080818B4, ctx.R0);
                }
                IndirectJump(ctx, (ctx.R0));
                return;
            }
        }

        /// <summary>
        /// Keeps only the low byte of R1 and calls WriteU8 with R0 unchanged. Only R14 is pushed,
        /// so the frame is 4 bytes.
        /// </summary>
        public static void WriteMonsterBehavior(RecompContext ctx)
        {
            uint temp_lr = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            ctx.R13 = ctx.R13 - 4;
            Memory.Write32(ctx.R13, ctx.R14);
            // Shifting left then right by 24 zero-fills the top bits. For example, R1 = 0x1234ABCD
            // becomes 0x000000CD.
            ctx.R1 = ctx.R1 << 24;
            // Carry is bit 23 of the left-shifted value. That bit is always 0 because the low 24
            // bits are zero, so C ends false.
            ctx.C = (ctx.R1 & 0x800000) != 0;
            ctx.R1 = ctx.R1 >> 24;
            // N is always false because the result is below 0x100. Z is set only when the byte is
            // 0.
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080818C3;
            Funcs.WriteU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x080818C2)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint x13 = ctx.R13;
            ctx.R0 = Memory.Read32(x13, 0);
            ctx.R13 = (ctx.R13 + 4);
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1U) != temp_lr) {
                if ((ctx.R0 & ~1U) >= 0x080818BAU && (ctx.R0 & ~1U) < 0x080818C6U) {
                    throw JumpError("WriteMonsterBehavior", 0x080818C4, ctx.R0);
                }
                IndirectJump(ctx, (ctx.R0));
                return;
            }
        }

        /// <summary>
        /// Writes two consecutive unsigned bytes, at offsets 0 and 1 of the structure at R1,
        /// through WriteU8. Each call gets the caller's R0, kept in R5.
        /// </summary>
        public static void WriteDungeonLocation(RecompContext ctx)
        {
            uint temp_lr = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            uint x4 = (ctx.R13 - 12);
            Memory.Write32(x4, ctx.R4);
            Memory.Write32(x4 + 4, ctx.R5);
            Memory.Write32(x4 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(x4, 3);
            ctx.R13 = (ctx.R13 - 12);
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            // The flags reflect the source pointer copied into R4 and are set before the first
            // load.
            ctx.N = (int)ctx.R4 < 0;
            ctx.Z = ctx.R4 == 0;
            ctx.C = false;
            ctx.V = false;
            // The first WriteU8 call runs with R0 still equal to R5 from entry, so R0 needs no
            // reload before it.
            ctx.R1 = Memory.Read8(ctx.R4, 0xFBC6FBC6);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080818D5;
            Funcs.WriteU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x080818D4)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Second field at offset 1. R0 is reset from R5 because WriteU8 received it as a
            // register the callee may use.
            ctx.R1 = Memory.Read8((ctx.R4 + 1), 0xF001F001);
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080818DD;
            Funcs.WriteU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x080818DC)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint x13 = ctx.R13;
            ctx.R4 = Memory.Read32(x13, 0x47004700);
            ctx.R5 = Memory.Read32((x13 + 4), 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(x13, 2);
            ctx.R13 = (ctx.R13 + 8);
            uint x14 = ctx.R13;
            ctx.R0 = Memory.Read32(x14, 0);
            ctx.R13 = (ctx.R13 + 4);
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1U) != temp_lr) {
                // The self-range 0x080818CA to 0x080818E1 contains both resume points of this
                // method.
                if ((ctx.R0 & ~1U) >= 0x080818CAU && (ctx.R0 & ~1U) < 0x080818E2U) {
                    throw JumpError("WriteDungeonLocation", 0x080818E0, ctx.R0);
                }
                IndirectJump(ctx, (ctx.R0));
                return;
            }
        }

        /// <summary>
        /// Writes a fixed layout from the structure at R1. Byte 0 goes via WriteBytes, bytes 1 to 3
        /// via WriteBool8, the halfword at offset 4 via WriteU16, and the data at offset 16 via
        /// WriteTilePos. Offsets 6 to 15 are not passed to any writer here.
        /// </summary>
        public static void WriteAITarget(RecompContext ctx)
        {
            uint temp_lr = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            uint x4 = (ctx.R13 - 12);
            Memory.Write32(x4, ctx.R4);
            Memory.Write32(x4 + 4, ctx.R5);
            Memory.Write32(x4 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(x4, 3);
            ctx.R13 = (ctx.R13 - 12);
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.C = false;
            ctx.V = false;
            // Unlike the one-field writers, WriteBytes gets R1 still pointing at the source
            // structure, so its first byte is written in place with a count of 1 and no stack
            // copy.
            ctx.R2 = 1;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080818F1;
            Funcs.WriteBytes(ctx);
            if (IsUnwinding && !TryResumeAt(0x080818F0)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Each flag byte is zero-extended before WriteBool8; for example, 0x02 arrives as 2.
            // R0 is reset from R5 before every call.
            ctx.R1 = Memory.Read8((ctx.R4 + 1), 0xF001F001);
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080818F9;
            Funcs.WriteBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x080818F8)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Offset 2, handled the same way as offset 1.
            ctx.R1 = Memory.Read8((ctx.R4 + 2), 0xF001F001);
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081901;
            Funcs.WriteBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x08081900)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Offset 3 is the last of the three bytes sent to WriteBool8.
            ctx.R1 = Memory.Read8((ctx.R4 + 3), 0xF001F001);
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081909;
            Funcs.WriteBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x08081908)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Loads.Halfword reads offset 4 unsigned, so 0xFFFF arrives as 65535, unlike the
            // signed load in WriteHiddenPower.
            ctx.R1 = Loads.Halfword((ctx.R4 + 4), 0xF001F001);
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081911;
            Funcs.WriteU16(ctx);
            if (IsUnwinding && !TryResumeAt(0x08081910)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // R4 is advanced to offset 16 and passed as a pointer, so WriteTilePos gets an
            // address, not loaded values. The change does not reach the caller because R4 is
            // reloaded from the stack next.
            ctx.R4 = (ctx.R4 + 16);
            ctx.R0 = ctx.R5;
            ctx.R1 = ctx.R4;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808191B;
            Funcs.WriteTilePos(ctx);
            if (IsUnwinding && !TryResumeAt(0x0808191A)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint x13 = ctx.R13;
            ctx.R4 = Memory.Read32(x13, 0x47004700);
            ctx.R5 = Memory.Read32((x13 + 4), 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(x13, 2);
            ctx.R13 = (ctx.R13 + 8);
            uint x14 = ctx.R13;
            ctx.R0 = Memory.Read32(x14, 0xB530B530);
            ctx.R13 = (ctx.R13 + 4);
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1U) != temp_lr) {
                // The refused range 0x080818E6 to 0x0808191F spans this method's addresses,
                // including all six resume points from 0x080818F0 to 0x0808191A.
                if ((ctx.R0 & ~1U) >= 0x080818E6U && (ctx.R0 & ~1U) < 0x08081920U) {
                    throw JumpError("WriteAITarget", 0x0808191E, ctx.R0);
                }
                IndirectJump(ctx, (ctx.R0));
                return;
            }
        }
    }
}
