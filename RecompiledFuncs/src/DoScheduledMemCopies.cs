/*
 * Carries out queued memory copies, a fixed pair of copies, a fill of eight words and a
 * block-plus-palette loader, all on a register context (ctx) that uses R13 as the stack pointer
 * and R14 as the return address. Each method adds its estimated cost to Scheduler.Cycles and calls
 * HandleEvents once the count reaches Scheduler.NextEvent. It then pushes the registers it changes
 * onto the stack in Memory and does its work through Loads, Memory and calls to other Funcs,
 * before popping those registers back. After each nested call, an unwind in progress ends the
 * method early unless TryResumeAt accepts that call's return address. On exit, a popped return
 * target that differs from the entry R14 either throws JumpError, when it lies inside the method's
 * own address range, or is passed to IndirectJump.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

#pragma warning disable CS0109, CS0219, CS0162

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Works through a counted list of 12-byte entries starting at 0x202D240, passing each
        /// entry's three words to CpuCopy, then zeroes the count. Then, for each of four nonzero
        /// flag bytes at 0x202D238 to 0x202D23B, it clears the flag and copies 0x800 bytes between
        /// a fixed pair of addresses.
        /// </summary>
        public static void DoScheduledMemCopies(RecompContext ctx) {
            // ret keeps the caller's return address with bit 0 cleared; the exit code compares the
            // popped target against it to choose between a plain C# return and an indirect jump.
            uint ret = ctx.R14 & ~1u;
            // Charges the entry cost before any work, so pending scheduler events run first once
            // the running count reaches NextEvent.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }

            // Stores R4-R7 and R14 as five words, lowest address first, and only then lowers R13
            // by 0x14; the epilogue reads them back from the same offsets, so push and restore
            // layouts must match.
            uint sp = ctx.R13;
            uint frame = sp - 0x14;
            Memory.Write32(frame + 0x0, ctx.R4);
            Memory.Write32(frame + 0x4, ctx.R5);
            Memory.Write32(frame + 0x8, ctx.R6);
            Memory.Write32(frame + 0xC, ctx.R7);
            Memory.Write32(frame + 0x10, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = sp - 0x14;
            ctx.R5 = 0;
            ctx.R0 = 0x202D23C;
            // Reads the entry count; the subtract sets only N and V, and N == V means 0 >= count
            // as signed integers, so a zero or negative count skips the whole loop.
            ctx.R0 = Loads.Word(ctx.R0, 0xDA10DA10);
            uint lhs = ctx.R5;
            uint rhs = ctx.R0;
            uint diff = lhs - rhs;
            ctx.N = (int)diff < 0;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                // R4 walks the entries, R7 stays at the list base and R6 is the byte offset into
                // it, so R7 + 4 + R6 and R4 + 4 name the same word.
                ctx.R4 = 0x202D240;
                ctx.R7 = ctx.R4;
                ctx.R6 = 0;
                while (true) {
                    // Each pass charges its own cost and may run pending events before the next
                    // entry is read.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 3, 1, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        HandleEvents(ctx);
                    }
                    // CpuCopy receives R0 = entry word 0, R1 = entry word 1 (through the R7 + 4 +
                    // R6 sum, whose flags are also kept in ctx) and R2 = entry word 2.
                    ctx.R0 = Loads.Word(ctx.R4, 0x18711871);
                    ctx.R1 = ctx.R7 + 0x4;
                    uint offset = ctx.R6;
                    uint tableBase = ctx.R1;
                    uint sum = offset + tableBase;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0;
                    ctx.C = sum < offset;
                    ctx.V = (int)((offset ^ sum) & (tableBase ^ sum)) < 0;
                    ctx.R1 = sum;
                    ctx.R1 = Loads.Word(ctx.R1, 0xF003F003);
                    ctx.R2 = Loads.Word(ctx.R4 + 0x8, 0xFA5EFA5E);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 carries the resume address with bit 0 set; TryResumeAt below is given
                    // the same address with bit 0 cleared.
                    ctx.R14 = 0x8009929;
                    Funcs.CpuCopy(ctx);
                    // If an unwind is in progress and cannot resume at this call site, the method
                    // returns at once, skipping everything after the call including the epilogue.
                    if (IsUnwinding && !TryResumeAt(0x8009928)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                    ctx.R4 = ctx.R4 + 0xC;
                    ctx.R6 = ctx.R6 + 0xC;
                    ctx.R5 = ctx.R5 + 0x1;
                    ctx.R0 = 0x202D23C;
                    // The count is re-read from 0x202D23C on every pass, so the loop runs while
                    // the incremented R5 stays below whatever that word holds after each CpuCopy;
                    // with a count of 3 the entries at 0x202D240, 0x202D24C and 0x202D258 are
                    // processed.
                    ctx.R0 = Loads.Word(ctx.R0, 0xDBF1DBF1);
                    lhs = ctx.R5;
                    rhs = ctx.R0;
                    diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 2, 2, 1);
            // Clears the count after the loop, whether or not any entries ran.
            ctx.R0 = 0x202D23C;
            ctx.R5 = 0;
            Memory.Write32(ctx.R0 + 0x0, ctx.R5);
            // R4 points at the four flag bytes; each later block reads its flag through R4 again
            // after the previous CpuCopy returns.
            ctx.R4 = 0x202D238;
            ctx.R0 = Memory.Read8(ctx.R4 + 0x0, 0xD006D006);
            lhs = ctx.R0;
            rhs = 0;
            diff = lhs - rhs;
            ctx.Z = diff == 0;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            uint shifted;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 3, 1, 2, 0);
                // R5 is still 0, so this byte store clears the flag before the copy runs.
                Memory.Write8(ctx.R4 + 0x0, (byte)ctx.R5);
                ctx.R0 = 0x6006000;
                ctx.R1 = 0x202B038;
                ctx.R2 = 0x80;
                // R2 = 0x80 << 4 = 0x800; C takes bit 28 of the unshifted value, the last bit
                // shifted out, which is 0 here.
                shifted = ctx.R2 << 4;
                ctx.N = (int)shifted < 0;
                ctx.Z = shifted == 0;
                ctx.C = (ctx.R2 & 0x10000000) != 0;
                ctx.R2 = shifted;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8009953;
                Funcs.CpuCopy(ctx);
                if (IsUnwinding && !TryResumeAt(0x8009952)) {
                    return;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R4 + 0x1, 0xD006D006);
            lhs = ctx.R0;
            rhs = 0;
            diff = lhs - rhs;
            ctx.Z = diff == 0;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 3, 1, 2, 0);
                Memory.Write8(ctx.R4 + 0x1, (byte)ctx.R5);
                // Across the four blocks R0 steps through 0x6006000, 0x6006800, 0x6007000 and
                // 0x6007800 and R1 through 0x202B038, 0x202B838, 0x202C038 and 0x202C838, each
                // 0x800 apart, the same as the copy length.
                ctx.R0 = 0x6006800;
                ctx.R1 = 0x202B838;
                ctx.R2 = 0x80;
                shifted = ctx.R2 << 4;
                ctx.N = (int)shifted < 0;
                ctx.Z = shifted == 0;
                ctx.C = (ctx.R2 & 0x10000000) != 0;
                ctx.R2 = shifted;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8009967;
                Funcs.CpuCopy(ctx);
                if (IsUnwinding && !TryResumeAt(0x8009966)) {
                    return;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R4 + 0x2, 0xD006D006);
            lhs = ctx.R0;
            rhs = 0;
            diff = lhs - rhs;
            ctx.Z = diff == 0;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 3, 1, 2, 0);
                Memory.Write8(ctx.R4 + 0x2, (byte)ctx.R5);
                ctx.R0 = 0x6007000;
                ctx.R1 = 0x202C038;
                ctx.R2 = 0x80;
                shifted = ctx.R2 << 4;
                ctx.N = (int)shifted < 0;
                ctx.Z = shifted == 0;
                ctx.C = (ctx.R2 & 0x10000000) != 0;
                ctx.R2 = shifted;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x800997B;
                Funcs.CpuCopy(ctx);
                if (IsUnwinding && !TryResumeAt(0x800997A)) {
                    return;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R4 + 0x3, 0xD006D006);
            lhs = ctx.R0;
            rhs = 0;
            diff = lhs - rhs;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0;
            // Only this last compare also sets N and C; the branch still tests Z alone.
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 3, 1, 2, 0);
                Memory.Write8(ctx.R4 + 0x3, (byte)ctx.R5);
                ctx.R0 = 0x6007800;
                ctx.R1 = 0x202C838;
                ctx.R2 = 0x80;
                shifted = ctx.R2 << 4;
                ctx.N = (int)shifted < 0;
                ctx.Z = shifted == 0;
                ctx.C = (ctx.R2 & 0x10000000) != 0;
                ctx.R2 = shifted;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x800998F;
                Funcs.CpuCopy(ctx);
                if (IsUnwinding && !TryResumeAt(0x800998E)) {
                    return;
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Restores R4-R7 and raises R13 by 0x10; the return word is popped separately below,
            // for a total of 0x14, matching the push.
            uint savedFrame = ctx.R13;
            ctx.R4 = Memory.Read32(savedFrame + 0x0, 0x47004700);
            ctx.R5 = Memory.Read32(savedFrame + 0x4, 0x47004700);
            ctx.R6 = Memory.Read32(savedFrame + 0x8, 0x47004700);
            ctx.R7 = Memory.Read32(savedFrame + 0xC, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(savedFrame, 4);
            ctx.R13 = savedFrame + 0x10;
            uint returnSlot = ctx.R13;
            // The saved R14 is popped into R0, so R0 holds the return address, not a result, when
            // this method exits.
            ctx.R0 = Memory.Read32(returnSlot, 0xD23CD23C);
            ctx.R13 = returnSlot + 0x4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A target equal to ret just returns to the C# caller. Otherwise the unsigned
            // subtraction sends only targets in [0x800990A, 0x80099C0) to JumpError, since lower
            // addresses wrap to large values; every other target goes to IndirectJump.
            if ((target & ~1u) != ret) {
                if ((target & ~1u) - 0x800990A < 0xB6) {
                    throw JumpError(nameof(DoScheduledMemCopies), 0x8009992, target);
                }
                IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Makes two CpuCopy calls of 0x800 bytes each, with the same address pairs as the first
        /// two flag blocks of DoScheduledMemCopies but with no flag check.
        /// </summary>
        public static void CopyBgTilemaps0And1(RecompContext ctx) {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 3, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }

            uint sp = ctx.R13;
            uint frame = sp - 0xC;
            Memory.Write32(frame + 0x0, ctx.R4);
            Memory.Write32(frame + 0x4, ctx.R5);
            Memory.Write32(frame + 0x8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = sp - 0xC;
            ctx.R0 = 0x6006000;
            ctx.R4 = 0x202B038;
            ctx.R5 = 0x80;
            // R5 = 0x80 << 4 = 0x800; adding zero copies it to R2 and sets N, Z, C and V from it,
            // all clear for 0x800.
            ctx.R5 = ctx.R5 << 4;
            ctx.R1 = ctx.R4;
            uint size = ctx.R5;
            uint zero = 0;
            uint sum = size + zero;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < size;
            ctx.V = (int)((size ^ sum) & (zero ^ sum)) < 0;
            ctx.R2 = sum;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80099D3;
            Funcs.CpuCopy(ctx);
            if (IsUnwinding && !TryResumeAt(0x80099D2)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            ctx.R0 = 0x6006800;
            // R4 still holds 0x202B038 and R5 holds 0x800 from before the first call, so R1
            // becomes 0x202B838; the second copy depends on both registers coming back unchanged.
            ctx.R4 = ctx.R4 + ctx.R5;
            ctx.R1 = ctx.R4;
            size = ctx.R5;
            zero = 0;
            sum = size + zero;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < size;
            ctx.V = (int)((size ^ sum) & (zero ^ sum)) < 0;
            ctx.R2 = sum;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80099DF;
            Funcs.CpuCopy(ctx);
            if (IsUnwinding && !TryResumeAt(0x80099DE)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint savedFrame = ctx.R13;
            ctx.R4 = Memory.Read32(savedFrame + 0x0, 0x47004700);
            ctx.R5 = Memory.Read32(savedFrame + 0x4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(savedFrame, 2);
            // Two saved registers plus the return word: R13 rises by 8 and then by 4, matching the
            // 0xC pushed.
            ctx.R13 = savedFrame + 0x8;
            uint returnSlot = ctx.R13;
            ctx.R0 = Memory.Read32(returnSlot, 0x60006000);
            ctx.R13 = returnSlot + 0x4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != ret) {
                // Targets in [0x80099C2, 0x80099F0) throw; any other target that is not ret goes
                // to IndirectJump.
                if ((target & ~1u) - 0x80099C2 < 0x2E) {
                    throw JumpError(nameof(CopyBgTilemaps0And1), 0x80099E2, target);
                }
                IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Writes the word passed in R0 to eight addresses spaced 0x40 apart, from 0x202D1FC down
        /// to 0x202D03C.
        /// </summary>
        public static void SetFontsBaseColor(RecompContext ctx) {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            // Only R14 is pushed, as a single word; R2 takes the input value before R0 is reused
            // as the address.
            Memory.Write32(sp - 0x4, ctx.R14);
            ctx.R13 = sp - 0x4;
            ctx.R2 = ctx.R0;
            ctx.R0 = 0x202D038;
            ctx.R1 = 0x7;
            ctx.R3 = 0xE2;
            // 0xE2 << 1 = 0x1C4, so the first store goes to 0x202D038 + 0x1C4 = 0x202D1FC.
            ctx.R3 = ctx.R3 << 1;
            ctx.R0 = ctx.R0 + ctx.R3;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                Memory.Write32(ctx.R0 + 0x0, ctx.R2);
                ctx.R0 = ctx.R0 - 0x40;
                // R1 counts down from 7 and the loop exits once the decremented value is negative
                // (N != V). Stores therefore happen for R1 = 7 through 0, eight words in all, the
                // last at 0x202D1FC - 7 * 0x40 = 0x202D03C.
                ctx.R1 = ctx.R1 - 0x1;
                uint counter = ctx.R1;
                uint zero = 0;
                uint result = counter - zero;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = counter >= zero;
                ctx.V = (int)((counter ^ zero) & (counter ^ result)) < 0;
                if (ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint returnSlot = ctx.R13;
            ctx.R0 = Memory.Read32(returnSlot, 0xD038D038);
            ctx.R13 = returnSlot + 0x4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != ret) {
                if ((target & ~1u) - 0x80099F2 < 0x1E) {
                    throw JumpError(nameof(SetFontsBaseColor), 0x8009A0A, target);
                }
                IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Replaces R0 with the word at R0 + 4 and forwards to sub_8009A1C, leaving R1-R3 as passed
        /// in.
        /// </summary>
        public static void sub_8009A10(RecompContext ctx) {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            Memory.Write32(sp - 0x4, ctx.R14);
            ctx.R13 = sp - 0x4;
            ctx.R0 = Loads.Word(ctx.R0 + 0x4, 0xF802F802);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8009A19;
            Funcs.sub_8009A1C(ctx);
            if (IsUnwinding && !TryResumeAt(0x8009A18)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint returnSlot = ctx.R13;
            ctx.R0 = Memory.Read32(returnSlot, 0xB570B570);
            ctx.R13 = returnSlot + 0x4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != ret) {
                // Targets in [0x8009A12, 0x8009A1C) throw; any other target that is not ret goes
                // to IndirectJump.
                if ((target & ~1u) - 0x8009A12 < 0xA) {
                    throw JumpError(nameof(sub_8009A10), 0x8009A1A, target);
                }
                IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Takes a pointer in R0 to a structure read at offsets 8, 0xC and 0x10. It stores R3 at
        /// 0x202D2A0 and copies (word at +8) + 1 blocks of 32 bytes from the address at +0xC to R2
        /// + 0x6000000. It then calls SetBGPaletteBufferColorArray sixteen times, using R1 to
        /// choose a starting offset into the table at +0x10.
        /// </summary>
        public static void sub_8009A1C(RecompContext ctx) {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }

            uint sp = ctx.R13;
            uint frame = sp - 0x10;
            Memory.Write32(frame + 0x0, ctx.R4);
            Memory.Write32(frame + 0x4, ctx.R5);
            Memory.Write32(frame + 0x8, ctx.R6);
            Memory.Write32(frame + 0xC, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
            ctx.R13 = sp - 0x10;
            // R6 keeps the structure pointer for the whole method; R3 is saved to 0x202D2A0 before
            // it is overwritten with the source address.
            ctx.R6 = ctx.R0;
            ctx.R0 = 0x202D2A0;
            Memory.Write32(ctx.R0 + 0x0, ctx.R3);
            ctx.R3 = Loads.Word(ctx.R6 + 0xC, 0x04C004C0);
            ctx.R0 = 0xC0;
            // 0xC0 << 19 = 0x6000000, which is added to the R2 argument; with R2 = 0x20 the first
            // block goes to 0x6000020.
            ctx.R0 = ctx.R0 << 19;
            ctx.R2 = ctx.R2 + ctx.R0;
            ctx.R5 = 0x0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The limit is re-read from R6 + 8 on every pass; the exit test !Z && N == V means
                // R5 > limit (signed), so the loop runs limit + 1 times: a limit of 0 gives one
                // block and a negative limit gives none.
                ctx.R0 = Loads.Word(ctx.R6 + 0x8, 0xDDEBDDEB);
                uint count = ctx.R5;
                uint limit = ctx.R0;
                uint diff = count - limit;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0;
                ctx.V = (int)((count ^ limit) & (count ^ diff)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 8 + CPUTiming.ROMFetch(0, 0, 1, 15, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                // Copies one 32-byte block as eight words; R3 and R2 each end 0x20 further on, so
                // consecutive blocks are contiguous.
                for (int word = 0; word < 8; word++) {
                    ctx.R0 = Memory.Read32(ctx.R3, word < 7 ? 0xCB01CB01 : 0x35013501);
                    ctx.R3 = ctx.R3 + 0x4;
                    Memory.Write32(ctx.R2, ctx.R0);
                    ctx.R2 = ctx.R2 + 0x4;
                }
                ctx.R5 = ctx.R5 + 0x1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R5 = 0x0;
            // R4 = R1 << 6 is the starting byte offset into the table; R1 = 2 gives 0x80.
            ctx.R4 = ctx.R1 << 6;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                // Each call gets R0 = 0xE0 + R5 and R1 = (word at R6 + 0x10) + R4; the add's flags
                // are stored in ctx, but the call follows directly.
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 + 0xE0;
                ctx.R1 = Loads.Word(ctx.R6 + 0x10, 0xF7FAF7FA);
                uint paletteBase = ctx.R1;
                uint offset = ctx.R4;
                uint address = paletteBase + offset;
                ctx.N = (int)address < 0;
                ctx.Z = address == 0;
                ctx.C = address < paletteBase;
                ctx.V = (int)((paletteBase ^ address) & (offset ^ address)) < 0;
                ctx.R1 = address;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8009A6D;
                Funcs.SetBGPaletteBufferColorArray(ctx);
                if (IsUnwinding && !TryResumeAt(0x8009A6C)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R4 advances by 4 per call, and the loop exits once R5 exceeds 0xF. R5 therefore
                // runs from 0 to 15, giving sixteen calls with R0 from 0xE0 to 0xEF. R4, R5 and R6
                // are read again after each call returns.
                ctx.R4 = ctx.R4 + 0x4;
                ctx.R5 = ctx.R5 + 0x1;
                uint index = ctx.R5;
                uint last = 0xF;
                uint remaining = index - last;
                ctx.N = (int)remaining < 0;
                ctx.Z = remaining == 0;
                ctx.C = index >= last;
                ctx.V = (int)((index ^ last) & (index ^ remaining)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint savedFrame = ctx.R13;
            ctx.R4 = Memory.Read32(savedFrame + 0x0, 0x47004700);
            ctx.R5 = Memory.Read32(savedFrame + 0x4, 0x47004700);
            ctx.R6 = Memory.Read32(savedFrame + 0x8, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(savedFrame, 3);
            ctx.R13 = savedFrame + 0xC;
            uint returnSlot = ctx.R13;
            ctx.R0 = Memory.Read32(returnSlot, 0);
            ctx.R13 = returnSlot + 0x4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != ret) {
                // Targets in [0x8009A1E, 0x8009A7A) throw; any other target that is not ret goes
                // to IndirectJump.
                if ((target & ~1u) - 0x8009A1E < 0x5C) {
                    throw JumpError(nameof(sub_8009A1C), 0x8009A78, target);
                }
                IndirectJump(ctx, target);
            }
        }
    }
}
#pragma warning restore CS0109, CS0219, CS0162
