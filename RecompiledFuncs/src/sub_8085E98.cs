/*
 * Five routines run guest ARM code against a shared register context. They charge instruction
 * costs to the global Cycles counter and service scheduled events whenever it reaches NextEvent.
 * Two of them store a single byte, 0 or 1, at a fixed offset from a base pointer read from memory.
 * sub_8085EC8 packs its arguments into a 40-byte stack record, runs three setup calls, and passes
 * the record to sub_800E890; when its fifth argument is nonzero it then calls sub_8085F44, which
 * keeps stepping frames until sub_800E9A8 returns a zero low byte. sub_8085F78 reads a state byte
 * and dispatches through a jump table, and every routine ends by comparing its return target with
 * the link value it was entered with.
 */
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs {
public static partial class Funcs {
public static partial class Original {
    public static void sub_8085E98(RecompContext ctx) {
        // Bit 0 of the link value marks the instruction set, so it is cleared before the return
        // target is compared at the end.
        uint lr = ctx.R14 & ~(uint)1;
        // The fetch cost for this routine is charged up front; once the running total reaches
        // NextEvent, pending events are handled before any register is touched.
        Cycles += 3 + CPUTiming.ROMFetch(3, 3, 2, 2, 1);
        if (Cycles >= NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        ctx.R0 = 33797144;
        // R0 becomes the base pointer stored at that fixed address; the flag byte lives 98837
        // bytes past it.
        ctx.R0 = Loads.Word(ctx.R0, 406853696);
        ctx.R1 = 98837;
        uint sum = unchecked(ctx.R0 + ctx.R1);
        // C is the unsigned carry of the add, and V is set only when both operands share a sign
        // that the sum lacks.
        ctx.C = sum < ctx.R0;
        ctx.V = unchecked(((ctx.R0 ^ sum) & (ctx.R1 ^ sum)) >> 31 != 0);
        ctx.R0 = sum;
        // Only N and Z follow this move, so Z ends set and N clear, while C and V keep the values
        // from the add.
        ctx.R1 = 0;
        ctx.N = unchecked((int)ctx.R1 < 0);
        ctx.Z = ctx.R1 == 0;
        // Only the low byte of R1 is stored, so the flag becomes 0.
        Write8(ctx.R0, (byte)ctx.R1);
        uint newLR = ctx.R14;
        Cycles += CPUTiming.JumpCycles(newLR, (newLR & 1) != 0);
        // When the return target equals the entry link value the caller simply continues;
        // otherwise the target is checked and followed.
        if ((newLR & ~(uint)1) != lr) {
            // The subtraction is unsigned, so a target below the window start wraps to a huge
            // value and passes; only targets within 22 bytes above the start raise JumpError.
            if ((newLR & ~(uint)1) - 134766234 < 15+7) throw Recomp.JumpError("sub_8085E98", 134766244, newLR);
            Recomp.IndirectJump(ctx, newLR);
        }
    }

    /// <summary>
    /// Matches sub_8085E98 except that it stores 1, so the two routines set and clear the same
    /// byte.
    /// </summary>
    public static void sub_8085EB0(RecompContext ctx) {
        uint lr = ctx.R14 & ~(uint)1;
        Cycles += 3 + CPUTiming.ROMFetch(3, 3, 2, 2, 1);
        if (Cycles >= NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        ctx.R0 = 33797144;
        ctx.R0 = Loads.Word(ctx.R0, 406853696);
        ctx.R1 = 98837;
        uint sum = unchecked(ctx.R0 + ctx.R1);
        ctx.C = sum < ctx.R0;
        ctx.V = unchecked(((ctx.R0 ^ sum) & (ctx.R1 ^ sum)) >> 31 != 0);
        ctx.R0 = sum;
        // Moving 1 into R1 clears N and Z, and the byte written is 1.
        ctx.R1 = 1;
        ctx.N = unchecked((int)ctx.R1 < 0);
        ctx.Z = ctx.R1 == 0;
        Write8(ctx.R0, (byte)ctx.R1);
        uint newLR = ctx.R14;
        Cycles += CPUTiming.JumpCycles(newLR, (newLR & 1) != 0);
        if ((newLR & ~(uint)1) != lr) {
            if ((newLR & ~(uint)1) - 134766258 < 15+7) throw Recomp.JumpError("sub_8085EB0", 134766268, newLR);
            Recomp.IndirectJump(ctx, newLR);
        }
    }

    /// <summary>
    /// Takes R0 as a 16-bit signed value, R1 and R2 as words kept across calls, R3 as a pointer to
    /// two halfwords, and a fifth argument on the stack; it returns sub_800E890's R0, or -1 when
    /// the low byte of the fifth argument is nonzero.
    /// </summary>
    public static void sub_8085EC8(RecompContext ctx) {
        uint lr = ctx.R14 & ~(uint)1;
        Cycles += 1 + CPUTiming.ROMFetch(11, 2, 3, 0, 1);
        if (Cycles >= NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        uint sp = ctx.R13;
        // R4, R5, R6 and the return address are stored in ascending order, so the epilogue reloads
        // R4-R6 and then the return word from the same layout.
        uint push = unchecked(sp - 16);
        Write32(push, ctx.R4);
        Write32(push + 4, ctx.R5);
        Write32(push + 8, ctx.R6);
        Write32(push + 12, ctx.R14);
        // After a multi-word store, SequentialSaving is subtracted to credit back cycles for the
        // consecutive transfers.
        Cycles -= CPUTiming.SequentialSaving(push, 4);
        ctx.R13 = unchecked(sp - 16);
        // R8 and R9 are saved by first copying them into R5 and R6, which were already preserved.
        ctx.R6 = ctx.R9;
        ctx.R5 = ctx.R8;
        uint sp2 = ctx.R13;
        uint push2 = unchecked(sp2 - 8);
        Write32(push2, ctx.R5);
        Write32(push2 + 4, ctx.R6);
        Cycles -= CPUTiming.SequentialSaving(push2, 2);
        ctx.R13 = unchecked(sp2 - 8);
        // 16 + 8 + 40 bytes now lie below the entry stack pointer, so the caller's first stack
        // argument sits at R13 + 64.
        ctx.R13 = unchecked(ctx.R13 - 40);
        ctx.R4 = ctx.R0;
        ctx.R8 = ctx.R1;
        ctx.R9 = ctx.R2;
        ctx.R6 = ctx.R3;
        ctx.R5 = Loads.Word(ctx.R13 + 64, 337908772);
        // Shifting left 16 and then arithmetically right 16 sign-extends the low halfword; for
        // example, 0x0001FFFF becomes 0xFFFFFFFF, that is, -1.
        ctx.R4 = ctx.R4 << 16;
        ctx.R4 = unchecked((uint)((int)ctx.R4 >> 16));
        // Logical shifts by 24 keep only the low byte of the fifth argument; for example, 0x1234
        // becomes 0x34.
        ctx.R5 = ctx.R5 << 24;
        ctx.R5 = ctx.R5 >> 24;
        // Adding zero copies R4 into R0 for the first call and sets N and Z from it, while C and V
        // always end clear.
        uint sum = unchecked(ctx.R4 + 0);
        ctx.N = unchecked((int)sum < 0);
        ctx.Z = sum == 0;
        ctx.C = sum < ctx.R4;
        ctx.V = unchecked(((ctx.R4 ^ sum) & (0 ^ sum)) >> 31 != 0);
        ctx.R0 = sum;
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // R14 holds the resume address plus one, which is the value TryResumeAt checks with bit 0
        // clear.
        ctx.R14 = 134766315;
        Funcs.sub_800EE5C(ctx);
        // If an unwind is in progress and cannot resume at this call site, the method returns at
        // once, leaving the rest of the body and the epilogue unrun.
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134766314)) return;
        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134766319;
        Funcs.sub_800EF64(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134766318)) return;
        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // R0 = 70 is the argument for DungeonRunFrameActions; the move updates only N and Z.
        ctx.R0 = 70;
        ctx.N = unchecked((int)ctx.R0 < 0);
        ctx.Z = ctx.R0 == 0;
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134766325;
        Funcs.DungeonRunFrameActions(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134766324)) return;
        Cycles += 5 + CPUTiming.ROMFetch(4, 7, 7, 7, 2);
        // The record passed to sub_800E890 is built at the stack pointer: offset 0 holds the
        // sign-extended first argument, and offsets 4 and 8 hold the second and third arguments.
        Write32(ctx.R13, ctx.R4);
        ctx.R0 = ctx.R8;
        Write32(ctx.R13 + 4, ctx.R0);
        ctx.R2 = ctx.R9;
        Write32(ctx.R13 + 8, ctx.R2);
        ctx.R1 = ctx.R13;
        // Offsets 12 and 14 copy the two halfwords that R3 pointed to on entry.
        ctx.R0 = Loads.Halfword(ctx.R6, 2173206920);
        ctx.R2 = 0;
        ctx.N = unchecked((int)ctx.R2 < 0);
        ctx.Z = ctx.R2 == 0;
        Write16(ctx.R1 + 12, (ushort)ctx.R0);
        ctx.R0 = Loads.Halfword(ctx.R6 + 2, 1181238888);
        Write16(ctx.R1 + 14, (ushort)ctx.R0);
        ctx.R0 = ctx.R13;
        // The halfwords at 16 and 18 are zeroed, and the word at 24 is set to 65535.
        Write16(ctx.R0 + 16, (ushort)ctx.R2);
        Write16(ctx.R0 + 18, (ushort)ctx.R2);
        ctx.R0 = 65535;
        Write32(ctx.R13 + 24, ctx.R0);
        // Twelve bytes at offset 28 are copied from a fixed source by three-word loads and stores;
        // this overwrites R2-R4, so the first argument had to be stored beforehand.
        ctx.R1 = ctx.R13 + 28;
        ctx.R0 = 135295860;
        uint ptr = ctx.R0;
        ctx.R2 = Read32(ptr + 0, 1181238888);
        ctx.R3 = Read32(ptr + 4, 1181238888);
        ctx.R4 = Read32(ptr + 8, 1181238888);
        Cycles -= CPUTiming.SequentialSaving(ptr, 3);
        ctx.R0 = ptr + 12;
        uint ptr2 = ctx.R1;
        Write32(ptr2 + 0, ctx.R2);
        Write32(ptr2 + 4, ctx.R3);
        Write32(ptr2 + 8, ctx.R4);
        Cycles -= CPUTiming.SequentialSaving(ptr2, 3);
        ctx.R1 = ptr2 + 12;
        // R0 points to the record when sub_800E890 is called.
        ctx.R0 = ctx.R13;
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134766371;
        Funcs.sub_800E890(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134766370)) return;
        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // Comparing R5 with zero sets Z only when the low byte of the fifth argument was zero; C
        // is always set, because any unsigned value is at least 0.
        uint sum2 = unchecked(ctx.R5 - 0);
        ctx.N = unchecked((int)sum2 < 0);
        ctx.Z = sum2 == 0;
        ctx.C = ctx.R5 >= 0u;
        ctx.V = unchecked(((ctx.R5 ^ 0) & (ctx.R5 ^ sum2)) >> 31 != 0);
        // With a zero byte, R0 keeps sub_800E890's result as the return value.
        if (ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134766379;
            // R0 is still sub_800E890's result here, and sub_8085F44 takes it as its argument.
            Funcs.sub_8085F44(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134766378)) return;
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 1;
            // 0 - 1 gives 0xFFFFFFFF, so this path always returns -1; C is clear because 0 is
            // below 1.
            uint sum3 = unchecked(0 - ctx.R0);
            ctx.N = unchecked((int)sum3 < 0);
            ctx.Z = sum3 == 0;
            ctx.C = 0u >= ctx.R0;
            ctx.V = unchecked((((uint)0 ^ ctx.R0) & ((uint)0 ^ sum3)) >> 31 != 0);
            ctx.R0 = sum3;
        }
        Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
        // The record is freed, then registers are popped in reverse push order: the two saved
        // words go back into R8 and R9 through R3 and R4, then R4-R6 are restored, and the return
        // address goes into R1 so R0 is left intact.
        ctx.R13 = unchecked(ctx.R13 + 40);
        uint ptr3 = ctx.R13;
        ctx.R3 = Read32(ptr3 + 0, 1184974497);
        ctx.R4 = Read32(ptr3 + 4, 1184974497);
        Cycles -= CPUTiming.SequentialSaving(ptr3, 2);
        ctx.R13 = unchecked(ptr3 + 8);
        ctx.R8 = ctx.R3;
        ctx.R9 = ctx.R4;
        uint ptr4 = ctx.R13;
        ctx.R4 = Read32(ptr4 + 0, 1191724808);
        ctx.R5 = Read32(ptr4 + 4, 1191724808);
        ctx.R6 = Read32(ptr4 + 8, 1191724808);
        Cycles -= CPUTiming.SequentialSaving(ptr4, 3);
        ctx.R13 = unchecked(ptr4 + 12);
        uint ptr5 = ctx.R13;
        ctx.R1 = Read32(ptr5, uint.MaxValue);
        ctx.R13 = unchecked(ptr5 + 4);
        uint newLR = ctx.R1;
        Cycles += CPUTiming.JumpCycles(newLR, (newLR & 1) != 0);
        if ((newLR & ~(uint)1) != lr) {
            // This is the same unsigned window check as in the flag routines, with a window of
            // 15+15+15+15+31+31 bytes.
            if ((newLR & ~(uint)1) - 134766282 < 15+15+15+15+31+31) throw Recomp.JumpError("sub_8085EC8", 134766394, newLR);
            Recomp.IndirectJump(ctx, newLR);
        }
    }

    /// <summary>
    /// Takes a value in R0, keeps it in R4 across calls, and repeats a frame step until sub_800E9A8
    /// reports a zero low byte for it.
    /// </summary>
    public static void sub_8085F44(RecompContext ctx) {
        uint lr = ctx.R14 & ~(uint)1;
        Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
        if (Cycles >= NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        uint sp = ctx.R13;
        uint push = unchecked(sp - 8);
        Write32(push, ctx.R4);
        Write32(push + 4, ctx.R14);
        Cycles -= CPUTiming.SequentialSaving(push, 2);
        ctx.R13 = unchecked(sp - 8);
        ctx.R4 = ctx.R0;
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        while (true) {
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Adding zero moves R4 into R0 for sub_800E9A8; the flags it sets are not read before
            // the call.
            uint sum1 = unchecked(ctx.R4 + 0);
            ctx.N = unchecked((int)sum1 < 0);
            ctx.Z = sum1 == 0;
            ctx.C = sum1 < ctx.R4;
            ctx.V = unchecked(((ctx.R4 ^ sum1) & (0 ^ sum1)) >> 31 != 0);
            ctx.R0 = sum1;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134766435;
            Funcs.sub_800E9A8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134766434)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left 24 places the low byte of the result in the top bits, so Z is set
            // exactly when that byte is zero; for example, 0x100 counts as zero.
            ctx.R0 = ctx.R0 << 24;
            uint sum2 = unchecked(ctx.R0 - 0);
            ctx.N = unchecked((int)sum2 < 0);
            ctx.Z = sum2 == 0;
            ctx.C = ctx.R0 >= 0u;
            ctx.V = unchecked(((ctx.R0 ^ 0) & (ctx.R0 ^ sum2)) >> 31 != 0);
            // A zero low byte ends the loop; there is no iteration limit, so the loop runs for as
            // long as sub_800E9A8 keeps returning a nonzero byte.
            if (ctx.Z) {
                break;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Cycles += 3 + CPUTiming.ROMFetch(4, 2, 1, 2, 1);
            // Events are checked once per iteration, so the scheduler still runs during a long
            // loop.
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = 33797144;
            // R0 becomes the same base pointer the flag routines use, offset by 98800, as the
            // argument for sub_800E90C.
            ctx.R0 = Loads.Word(ctx.R0, 406853696);
            ctx.R1 = 98800;
            uint sum0 = unchecked(ctx.R0 + ctx.R1);
            ctx.N = unchecked((int)sum0 < 0);
            ctx.Z = sum0 == 0;
            ctx.C = sum0 < ctx.R0;
            ctx.V = unchecked(((ctx.R0 ^ sum0) & (ctx.R1 ^ sum0)) >> 31 != 0);
            ctx.R0 = sum0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134766423;
            Funcs.sub_800E90C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134766422)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 70;
            ctx.N = unchecked((int)ctx.R0 < 0);
            ctx.Z = ctx.R0 == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134766429;
            Funcs.DungeonRunFrameActions(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134766428)) return;
        }
        Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
        uint ptr6 = ctx.R13;
        // The saved R4 is restored, and the saved return word is then read into R0 to drive the
        // final jump.
        ctx.R4 = Read32(ptr6, 1191200512);
        ctx.R13 = unchecked(ptr6 + 4);
        uint ptr7 = ctx.R13;
        ctx.R0 = Read32(ptr7, 0);
        ctx.R13 = unchecked(ptr7 + 4);
        uint newLR = ctx.R0;
        Cycles += CPUTiming.JumpCycles(newLR, (newLR & 1) != 0);
        if ((newLR & ~(uint)1) != lr) {
            // This is the same unsigned window check, here with a width of 50 bytes.
            if ((newLR & ~(uint)1) - 134766406 < 50) throw Recomp.JumpError("sub_8085F44", 134766444, newLR);
            Recomp.IndirectJump(ctx, newLR);
        }
    }

    /// <summary>
    /// Reads a state byte and, for values 0 through 60, runs the handler that its jump-table entry
    /// selects; larger values return with nothing done.
    /// </summary>
    public static void sub_8085F78(RecompContext ctx) {
        uint lr = ctx.R14 & ~(uint)1;
        Cycles += 4 + CPUTiming.ROMFetch(3, 3, 2, 3, 1);
        if (Cycles >= NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        uint sp = ctx.R13;
        // Only the return address is saved, since no callee-saved register is used.
        Write32(unchecked(sp - 4), ctx.R14);
        ctx.R13 = unchecked(sp - 4);
        ctx.R0 = 33797144;
        ctx.R0 = Loads.Word(ctx.R0, 406853696);
        ctx.R1 = 14861;
        ctx.R0 = unchecked(ctx.R0 + ctx.R1);
        // The state byte sits 14861 bytes past the same base pointer the other routines read.
        ctx.R0 = Read8(ctx.R0, 3640711424);
        uint sum0 = unchecked(ctx.R0 - 60);
        ctx.N = unchecked((int)sum0 < 0);
        ctx.Z = sum0 == 0;
        ctx.C = ctx.R0 >= 60;
        ctx.V = unchecked(((ctx.R0 ^ 60) & (ctx.R0 ^ sum0)) >> 31 != 0);
        // The compare is unsigned: C clear means below 60 and Z means equal, so values 0-60 use
        // the table, while 61 sets C and clears Z and goes straight to the return.
        if (!ctx.C || ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // The index is scaled by 4 for word entries; for example, state 3 reads the word 12
            // bytes past the table base.
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 134766496;
            uint sum1 = unchecked(ctx.R0 + ctx.R1);
            ctx.N = unchecked((int)sum1 < 0);
            ctx.Z = sum1 == 0;
            ctx.C = sum1 < ctx.R0;
            ctx.V = unchecked(((ctx.R0 ^ sum1) & (ctx.R1 ^ sum1)) >> 31 != 0);
            ctx.R0 = sum1;
            ctx.R0 = Loads.Word(ctx.R0, 3021517848);
            uint ptr0 = ctx.R0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Bit 0 of the entry is cleared before matching, so entries are compared as plain
            // addresses.
            switch (ptr0 & ~(uint)1) {
            case 134766740:
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134766745;
                Funcs.sub_8088848(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134766744)) return;
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                break;
            case 134766746:
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134766751;
                Funcs.sub_8088EE8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134766750)) return;
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                break;
            case 134766752:
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134766757;
                Funcs.sub_808A718(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134766756)) return;
                break;
            // This target is the address where the preceding case resumes, so it returns without
            // calling anything.
            case 134766756:
                break;
            default:
                // Any table entry other than the four listed targets raises SwitchError.
                throw Recomp.SwitchError("sub_8085F78", 134766482, ptr0);
            }
        } else {
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
        uint ptr1 = ctx.R13;
        ctx.R0 = Read32(ptr1, 3044062576);
        ctx.R13 = unchecked(ptr1 + 4);
        uint newLR = ctx.R0;
        Cycles += CPUTiming.JumpCycles(newLR, (newLR & 1) != 0);
        if ((newLR & ~(uint)1) != lr) {
            // This is the same unsigned window check, with a width of 302 bytes.
            if ((newLR & ~(uint)1) - 134766458 < 302) throw Recomp.JumpError("sub_8085F78", 134766758, newLR);
            Recomp.IndirectJump(ctx, newLR);
        }
    }
}
}
}
