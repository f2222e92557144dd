/*
 * Two guest routines work on a table of 8-byte slots that starts 280 bytes into a record, testing
 * and setting flag bits in each slot's first byte. ActionLinkMoves finds the record through a
 * pointer table and names the chosen slot with BufferMoveName. It then walks forward to find a
 * qualifying next slot, marks it and names it too, and finishes with unk_FixLinkedMovesSetEnabled4
 * and PlaySoundEffect. IsMoveLinkedAndNotCharging walks forward from a given slot, asks
 * DoesMoveCharge about each slot's halfword at offset 2, and returns 1 or 0 in R0. Both routines
 * keep guest registers and flags in RecompContext and add estimated cycles to Scheduler.Cycles,
 * servicing events once the count reaches Scheduler.NextEvent.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void ActionLinkMoves(RecompContext ctx) {
            // Bit 0 is cleared so the epilogue can compare the popped target against the caller's
            // address whatever its mode bit.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 8 + CPUTiming.ROMFetch(11, 4, 3, 6, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4-R7 and R14 as five words, with R14 in the highest one; the restore at the
            // end reads them back in the same layout.
            uint sp = ctx.R13;
            sp -= 20;
            Write32(sp, ctx.R4);
            Write32(sp + 4, ctx.R5);
            Write32(sp + 8, ctx.R6);
            Write32(sp + 12, ctx.R7);
            Write32(sp + 16, ctx.R14);
            // SequentialSaving is subtracted because the five stores are charged as one sequential
            // burst rather than five separate accesses.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
            ctx.R13 = sp;
            ctx.R1 = 0x203B418;
            // R2 becomes the word stored at 0x203B418, used as the base of a word table at offset
            // 0x1357C.
            ctx.R2 = Loads.Word(ctx.R1, 8978569u);
            // The byte at R0+4 is scaled by 4 to index that table; for example, byte 2 selects the
            // word at base+0x1357C+8.
            ctx.R1 = Read8(ctx.R0 + 4, 1261259565u);
            ctx.R1 = ctx.R1 << 2;
            ctx.R3 = 0x1357C;
            ctx.R2 = ctx.R2 + ctx.R3;
            ctx.R2 = ctx.R2 + ctx.R1;
            ctx.R1 = Loads.Word(ctx.R2, 2063956741u);
            // R6, the word at offset 112 of the selected entry, is the record base that every slot
            // address below is built from.
            ctx.R6 = Loads.Word(ctx.R1 + 112, 1210796075u);
            // R5 is the slot index taken from the byte at R0+12. R4 is its byte offset (index*8),
            // and R7 becomes 280, the offset of the slot table.
            ctx.R5 = Read8(ctx.R0 + 12, 15466732u);
            ctx.R0 = 0x202DE58;
            ctx.R4 = ctx.R5 << 3;
            ctx.R7 = 140;
            ctx.R7 = ctx.R7 << 1;
            ctx.R1 = ctx.R4 + ctx.R7;
            {
                // R1 = R6 + R5*8 + 280 is the chosen slot's address, given to BufferMoveName with
                // R0 = 0x202DE58 and R2 = 0; for example, R5 = 1 gives R6+288.
                uint lhs = ctx.R6;
                uint rhs = ctx.R1;
                uint result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ result)) < 0;
                ctx.R1 = result;
            }
            {
                uint result = 0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R2 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the resume address with bit 0 set; the TryResumeAt check below uses the
            // same address with bit 0 clear.
            ctx.R14 = 134626269;
            Funcs.BufferMoveName(ctx);
            // While unwinding, execution continues only if it can resume at this call site;
            // otherwise the routine returns at once.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134626268)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 3, 0, 2);
            // Sets the value-2 bit in the byte at R6 + R5*8 + 281, the second byte of the chosen
            // slot, leaving its other bits as they were.
            ctx.R4 = ctx.R6 + ctx.R4;
            ctx.R0 = 281;
            ctx.R2 = ctx.R4 + ctx.R0;
            ctx.R1 = Read8(ctx.R2, 1124614920u);
            ctx.R0 = 2;
            ctx.R0 = ctx.R0 | ctx.R1;
            Write8(ctx.R2, (byte)ctx.R0);
            // R3 counts loop advances, and R5 moves to the slot after the chosen one.
            ctx.R3 = 0;
            ctx.R5 = ctx.R5 + 1;
            {
                uint lhs = ctx.R5;
                uint rhs = 3;
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            // This N/Z/V test is signed greater-than on R5-3. For R5 = 4 the result is 1, so Z is
            // false and N equals V, and the search is skipped because no slot follows.
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                ctx.R2 = ctx.R5 << 3;
                ctx.R0 = ctx.R2 + ctx.R6;
                ctx.R1 = ctx.R7;
                ctx.R0 = ctx.R0 + ctx.R1;
                // Bit 0 of the next slot's first byte (offset 280) gates the search; when it is
                // clear, the search is skipped and the check after it sets R5 to 4.
                ctx.R1 = Read8(ctx.R0, 1074282504u);
                ctx.R0 = 1;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R2 + ctx.R7;
                    ctx.R2 = ctx.R0 + ctx.R6;
                    ctx.R4 = 2;
                    // Steps past slots whose first byte has both bit 0 and the value-2 bit set. It
                    // exits with R5 on the first slot missing one of them, or once R3 or R5 goes
                    // above 3.
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // Events are also serviced inside the loop, not only at entry.
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R1 = Read8(ctx.R2, 1074282504u);
                        ctx.R0 = ctx.R4;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // R3 and R5 each cap the walk; with R5 starting at 1, the R5 check stops
                        // it after three advances, before R3 reaches 4.
                        ctx.R3 = ctx.R3 + 1;
                        {
                            uint lhs = ctx.R3;
                            uint rhs = 3;
                            uint result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        }
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R2 = ctx.R2 + 8;
                        ctx.R5 = ctx.R5 + 1;
                        {
                            uint lhs = ctx.R5;
                            uint rhs = 3;
                            uint result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        }
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // The next slot's bit 0 is checked here before the loop returns to test
                        // its value-2 bit.
                        ctx.R1 = Read8(ctx.R2, 1074282504u);
                        ctx.R0 = 1;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // Re-reads bit 0 of slot R5's first byte after the search. R4 is reloaded with 280
            // here and is used by the naming step and the unk_FixLinkedMovesSetEnabled4 argument
            // below.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 0, 1, 0, 1);
            ctx.R0 = ctx.R5 << 3;
            ctx.R0 = ctx.R0 + ctx.R6;
            ctx.R4 = 140;
            ctx.R4 = ctx.R4 << 1;
            ctx.R0 = ctx.R0 + ctx.R4;
            ctx.R1 = Read8(ctx.R0, 1074282504u);
            ctx.R0 = 1;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Setting R5 to 4 makes the greater-than-3 test below skip the second naming step.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = 4;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint lhs = ctx.R5;
                uint rhs = 3;
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Sets the value-2 bit in the first byte of slot R5 (R6 + R5*8 + 280), then names
                // that slot into 0x202DEA8 with R2 = 0.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 2, 2, 1, 1);
                ctx.R1 = ctx.R5 << 3;
                ctx.R1 = ctx.R1 + ctx.R4;
                {
                    uint lhs = ctx.R6;
                    uint rhs = ctx.R1;
                    uint result = lhs + rhs;
                    ctx.C = result < lhs;
                    ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ result)) < 0;
                    ctx.R1 = result;
                }
                ctx.R2 = Read8(ctx.R1, 1125139216u);
                ctx.R0 = 2;
                ctx.R0 = ctx.R0 | ctx.R2;
                Write8(ctx.R1, (byte)ctx.R0);
                ctx.R0 = 0x202DEA8;
                {
                    uint result = 0;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R2 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134626397;
                Funcs.BufferMoveName(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134626396)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                // R0 = R6 + 280, the start of the slot table, is the only argument set for
                // unk_FixLinkedMovesSetEnabled4.
                uint lhs = ctx.R6;
                uint rhs = ctx.R4;
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ result)) < 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134626403;
            Funcs.unk_FixLinkedMovesSetEnabled4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134626402)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // R0 = 307 is the argument passed to PlaySoundEffect.
            ctx.R0 = 307;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134626409;
            Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134626408)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Restores R4-R7 from the four lowest saved words, then pops the saved R14 into R0 as
            // the return target, overwriting R0.
            sp = ctx.R13;
            {
                uint addr = sp;
                ctx.R4 = Read32(addr, 1191200512u);
                ctx.R5 = Read32(addr + 4, 1191200512u);
                ctx.R6 = Read32(addr + 8, 1191200512u);
                ctx.R7 = Read32(addr + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
            }
            ctx.R13 = sp + 16;
            uint sp2 = ctx.R13;
            ctx.R0 = Read32(sp2, 0u);
            ctx.R13 = sp2 + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A target other than the caller's address is followed with IndirectJump. A target
            // inside the 210-byte window from 134626230, which holds this routine's call-return
            // addresses, raises JumpError.
            if ((target & 0xFFFFFFFEu) != returnAddress) { if ((target & 0xFFFFFFFEu) - 134626230u < 210u) { throw Recomp.JumpError("ActionLinkMoves", 134626412u, target); } Recomp.IndirectJump(ctx, target); }
        }

        /// <summary>
        /// Takes the record base in R0 and a slot index in R1. It returns 1 in R0 only when the
        /// given slot's move and every move visited after it do not charge, each visited slot has
        /// bit 0 set, and a visited slot has the value-2 bit clear before the index goes above 3.
        /// Otherwise it returns 0.
        /// </summary>
        public static void IsMoveLinkedAndNotCharging(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 1, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            sp -= 20;
            Write32(sp, ctx.R4);
            Write32(sp + 4, ctx.R5);
            Write32(sp + 8, ctx.R6);
            Write32(sp + 12, ctx.R7);
            Write32(sp + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
            ctx.R13 = sp;
            // R4 keeps the record base, R5 the slot index, and R7 the result, which starts at 0.
            ctx.R4 = ctx.R0;
            ctx.R7 = 0;
            ctx.R5 = ctx.R1;
            // The first move is the halfword at R4 + R5*8 + 282 (141<<1); for example, R1 = 2
            // reads R4+298.
            ctx.R0 = ctx.R5 << 3;
            ctx.R0 = ctx.R4 + ctx.R0;
            ctx.R1 = 141;
            ctx.R1 = ctx.R1 << 1;
            {
                uint lhs = ctx.R0;
                uint rhs = ctx.R1;
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ result)) < 0;
                ctx.R0 = result;
            }
            ctx.R0 = Loads.Halfword(ctx.R0, 4207344326u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134626465;
            Funcs.DoesMoveCharge(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134626464)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of DoesMoveCharge's result, so 0x100
            // counts as not charging.
            ctx.R0 = ctx.R0 << 24;
            {
                uint lhs = ctx.R0;
                uint rhs = 0;
                uint result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            bool isCharging;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                isCharging = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                // R5 advances to the next slot, R6 starts counting steps, and R4 points at that
                // slot's first byte; its move halfword is then at R4+2, the same offset 282.
                ctx.R5 = ctx.R5 + 1;
                ctx.R6 = 0;
                ctx.R0 = ctx.R5 << 3;
                ctx.R1 = 140;
                ctx.R1 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                {
                    uint lhs = ctx.R0;
                    uint rhs = ctx.R4;
                    uint result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ result)) < 0;
                    ctx.R4 = result;
                }
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = Loads.Halfword(ctx.R4 + 2, 4206230197u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134626499;
                    Funcs.DoesMoveCharge(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134626498)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint lhs = ctx.R0;
                        uint rhs = 0;
                        uint result = lhs - rhs;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    // Any charging move met while walking forward ends the walk with the result 0.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        isCharging = true;
                        break;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // A slot with bit 0 clear ends the walk with R7 still 0.
                    ctx.R1 = Read8(ctx.R4, 1074282504u);
                    ctx.R0 = 1;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // A slot with bit 0 set but the value-2 bit clear is the case that sets the
                    // result to 1.
                    ctx.R0 = 2;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R7 = 1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Moves to the next 8-byte slot; the walk stops once R5 or the step count R6
                    // goes above 3, leaving the result at 0.
                    ctx.R4 = ctx.R4 + 8;
                    ctx.R5 = ctx.R5 + 1;
                    {
                        uint lhs = ctx.R5;
                        uint rhs = 3;
                        uint result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R6 = ctx.R6 + 1;
                    {
                        uint lhs = ctx.R6;
                        uint rhs = 3;
                        uint result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                isCharging = true;
            }
            if (isCharging) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    // When charging was found, R0 is forced to 0 and R7 is ignored.
                    uint result = 0;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R0 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                {
                    // Adding 0 copies R7 (0 or 1) into R0 and sets the flags from it.
                    uint lhs = ctx.R7;
                    uint rhs = 0;
                    uint result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ result)) < 0;
                    ctx.R0 = result;
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            sp = ctx.R13;
            {
                uint addr = sp;
                ctx.R4 = Read32(addr, 1191724808u);
                ctx.R5 = Read32(addr + 4, 1191724808u);
                ctx.R6 = Read32(addr + 8, 1191724808u);
                ctx.R7 = Read32(addr + 12, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
            }
            ctx.R13 = sp + 16;
            uint sp2 = ctx.R13;
            // The saved R14 is popped into R1 rather than R0, so the result in R0 survives the
            // return.
            ctx.R1 = Read32(sp2, 3052451312u);
            ctx.R13 = sp2 + 4;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // Same exit check as in ActionLinkMoves, here with a 102-byte window from 134626442.
            if ((target & 0xFFFFFFFEu) != returnAddress) { if ((target & 0xFFFFFFFEu) - 134626442u < 102u) { throw Recomp.JumpError("IsMoveLinkedAndNotCharging", 134626542u, target); } Recomp.IndirectJump(ctx, target); }
        }
    }
}
