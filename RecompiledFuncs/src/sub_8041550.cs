/*
 * Two routines run against a shared emulated CPU context. Each takes arguments from R0–R3 and the
 * stack at R13, saves the registers it uses on that stack and charges cycle costs to
 * Scheduler.Cycles. It calls other Funcs routines with R14 set to a return address, then pops the
 * saved return word and either returns or jumps. sub_8041550 runs checks through EntityIsValid and
 * sub_8042768, builds a local record from positions read off its first argument and passes it to
 * sub_8041764, and may wait frames through DungeonRunFrameActions; it leaves -1 or that call's
 * result in R0. sub_80416A4 scales two signed halfwords into a two-word stack record and hands it
 * to sub_80416E0. Registers and flags on ctx are the shared state, so arguments go in before a
 * call and results come back in R0.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Arguments: R0 goes to the checks and gives the positions, R1 becomes the record's first
        /// word, and the low bytes of R2 and R3 are a wait flag and a value for sub_800569C. The
        /// stack words at entry sp+0 and sp+4 pick the sub_804178C_Async call and the offset-255
        /// check; after the 80-byte frame they are read as sp+80 and sp+84.
        /// </summary>
        public static void sub_8041550(RecompContext ctx)
        {
            // Caller's return address with the low bit cleared; at the end, a popped return word
            // equal to it means a plain return instead of an indirect jump.
            uint lr = ctx.R14 & ~1u;
            // Charges the entry cost, and lets due scheduler events run once the count has reached
            // NextEvent, before any register or memory changes.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(12, 3, 4, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R4–R7 and R14 as five words below R13; SequentialSaving then takes a discount
            // off the count for the five consecutive stores.
            uint _t27_0 = ctx.R13;
            uint _t27_1 = _t27_0 - (uint)(20);
            Memory.Write32(_t27_1, ctx.R4);
            Memory.Write32(_t27_1 + 4, ctx.R5);
            Memory.Write32(_t27_1 + 8, ctx.R6);
            Memory.Write32(_t27_1 + 12, ctx.R7);
            Memory.Write32(_t27_1 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_t27_1, 5);
            ctx.R13 = _t27_0 - (uint)(20);
            // R8–R10 are copied through R5–R7 and pushed as a second 12-byte block, so the
            // epilogue pops them back into R3–R5 and moves them up in the same order.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint _t28_0 = ctx.R13;
            uint _t28_1 = _t28_0 - (uint)(12);
            Memory.Write32(_t28_1, ctx.R5);
            Memory.Write32(_t28_1 + 4, ctx.R6);
            Memory.Write32(_t28_1 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_t28_1, 3);
            ctx.R13 = _t28_0 - (uint)(12);
            // Reserves 48 bytes of locals; with 20 + 12 bytes already pushed the frame is 80
            // bytes, so the caller's stack arguments are now at sp+80 and sp+84.
            ctx.R13 = ctx.R13 - (uint)(48);
            // The first argument stays in R7 and the second in R10 for the whole routine, since
            // the calls below may overwrite R0–R3.
            ctx.R7 = ctx.R0;
            ctx.R10 = ctx.R1;
            // Only the low byte of the stack argument at sp+84 is kept, in R6; it decides below
            // whether the byte at offset 255 is checked.
            ctx.R0 = Loads.Word(ctx.R13 + (uint)(84), 236064274u);
            // Shifting left then right by 24 keeps R2's low byte zero-extended; it is saved at
            // sp+44 and later decides whether the wait loop runs.
            ctx.R2 = ctx.R2 << 24;
            ctx.R2 = ctx.R2 >> 24;
            Memory.Write32(ctx.R13 + (uint)(44), ctx.R2);
            ctx.R3 = ctx.R3 << 24;
            ctx.R3 = ctx.R3 >> 24;
            ctx.R9 = ctx.R3;
            ctx.R0 = ctx.R0 << 24;
            ctx.R6 = ctx.R0 >> 24;
            // Adding 0 copies R7 into R0 and sets N and Z from it; C and V always come out clear,
            // since x + 0 never carries or overflows.
            uint _t32_0 = ctx.R7;
            uint _t32_1 = 0;
            uint _t32_2 = _t32_0 + _t32_1;
            ctx.N = (int)_t32_2 < 0;
            ctx.Z = _t32_2 == 0;
            ctx.C = _t32_2 < _t32_0;
            ctx.V = ((int)(_t32_0 ^ _t32_2) & (int)(_t32_1 ^ _t32_2)) < 0;
            ctx.R0 = _t32_2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the return address plus one, and TryResumeAt is given the even value,
            // 134485369 - 1 = 134485368; every call site below follows this pattern.
            ctx.R14 = 134485369;
            Funcs.EntityIsValid(ctx);
            // If the callee has left Recomp unwinding and it can't resume here, this routine
            // returns at once, skipping its epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134485368))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result counts: shifting left 24 drops the rest, so a return
            // of 0x100 tests as zero.
            ctx.R0 = ctx.R0 << 24;
            uint _t33_0 = ctx.R0;
            ctx.Z = _t33_0 == 0;
            // A zero low byte from EntityIsValid skips the further checks and reaches the block
            // that returns -1.
            if (ctx.Z)
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // The word at R7+112 is kept in R8 as a base for later reads: its byte at +255 and
                // its word at +372.
                ctx.R0 = Loads.Word(ctx.R7 + (uint)(112), 473439288u);
                ctx.R8 = ctx.R0;
                uint _t35_0 = ctx.R7;
                uint _t35_1 = 0;
                uint _t35_2 = _t35_0 + _t35_1;
                ctx.N = (int)_t35_2 < 0;
                ctx.Z = _t35_2 == 0;
                ctx.C = _t35_2 < _t35_0;
                ctx.V = ((int)(_t35_0 ^ _t35_2) & (int)(_t35_1 ^ _t35_2)) < 0;
                ctx.R0 = _t35_2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134485385;
                // sub_8042768 gets the same R7 argument; a zero low byte again ends in the -1
                // result.
                Funcs.sub_8042768(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134485384))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint _t36_0 = ctx.R0;
                ctx.Z = _t36_0 == 0;
                if (ctx.Z)
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint _t37_0 = ctx.R6;
                    ctx.Z = _t37_0 == 0;
                    // A nonzero stack byte in R6 skips the offset-255 check and goes straight to
                    // L100.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L100;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R8;
                    ctx.R0 = ctx.R0 + (uint)(255);
                    // Any byte at R8+255 other than 2 continues at L100, while 2 falls out of both
                    // blocks to the -1 result.
                    ctx.R0 = Memory.Read8(ctx.R0, 3506622722u);
                    uint _t38_0 = ctx.R0 - (uint)(2);
                    ctx.Z = _t38_0 == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L100;
                    }
                }
            }
            // Reached from the three failing checks: R0 becomes 0 - 1 = 0xFFFFFFFF (-1) through a
            // flag-setting subtract, and control jumps to the epilogue at L400.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 1;
            uint _t40_0 = ctx.R0;
            uint _t40_1 = 0;
            uint _t40_2 = _t40_1 - _t40_0;
            ctx.N = (int)_t40_2 < 0;
            ctx.Z = _t40_2 == 0;
            ctx.C = _t40_1 >= _t40_0;
            ctx.V = ((int)(_t40_1 ^ _t40_0) & (int)(_t40_1 ^ _t40_2)) < 0;
            ctx.R0 = _t40_2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L400;
        L100:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Stack argument at entry sp+0: zero skips the call; otherwise R0 is 1 when it equals
            // 2 and 0 for any other value, with R1 carrying the value itself, so 2 gives (1, 2)
            // and 5 gives (0, 5).
            ctx.R1 = Loads.Word(ctx.R13 + (uint)(80), 3490041861u);
            uint _t41_0 = ctx.R1;
            ctx.Z = _t41_0 == 0;
            if (ctx.Z)
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0;
                uint _t43_0 = ctx.R1;
                uint _t43_1 = 2;
                uint _t43_2 = _t43_0 - _t43_1;
                ctx.N = (int)_t43_2 < 0;
                ctx.Z = _t43_2 == 0;
                ctx.C = _t43_0 >= _t43_1;
                ctx.V = ((int)(_t43_0 ^ _t43_1) & (int)(_t43_0 ^ _t43_2)) < 0;
                if (!ctx.Z)
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint _t44_0 = 1;
                    ctx.N = (int)_t44_0 < 0;
                    ctx.Z = _t44_0 == 0;
                    ctx.R0 = _t44_0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134485429;
                Funcs.sub_804178C_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134485428))
                    return;
            }
            // sub_800569C is called with R0 = sp+40, a local buffer, R1 = R7+40 and R2 = the low
            // byte taken from R3; the halfwords at sp+40 and sp+42 are read after it returns.
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
            ctx.R6 = ctx.R13 + (uint)(40);
            ctx.R1 = ctx.R7;
            ctx.R1 = ctx.R1 + (uint)(40);
            uint _t45_0 = ctx.R6;
            uint _t45_1 = 0;
            uint _t45_2 = _t45_0 + _t45_1;
            ctx.N = (int)_t45_2 < 0;
            ctx.Z = _t45_2 == 0;
            ctx.C = _t45_2 < _t45_0;
            ctx.V = ((int)(_t45_0 ^ _t45_2) & (int)(_t45_1 ^ _t45_2)) < 0;
            ctx.R0 = _t45_2;
            ctx.R2 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134485443;
            Funcs.sub_800569C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134485442))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R2 = 0;
            // Either halfword equal to 99 selects the path at 226, which ignores both of them.
            ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 3490959379u);
            uint _t48_0 = ctx.R0 - (uint)(99);
            ctx.Z = _t48_0 == 0;
            if (ctx.Z)
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Halfword(ctx.R6 + (uint)(2), 3490762768u);
                uint _t49_0 = ctx.R0 - (uint)(99);
                ctx.Z = _t49_0 == 0;
                if (ctx.Z)
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                else
                {
                    // Each halfword is read signed, shifted left 8 (times 256) and added to the
                    // word at R7+12 or R7+16, so an offset of 3 on 0x1000 gives 0x1300. R4 keeps
                    // the first sum, R1 the second, and R5 is the second minus the word at R8+372
                    // (186 << 1 = 372).
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 0, 5, 0, 5);
                    ctx.R1 = 0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 1761175801u);
                    ctx.R0 = ctx.R0 << 8;
                    ctx.R1 = Loads.Word(ctx.R7 + (uint)(12), 570565122u);
                    uint _t53_0 = ctx.R1;
                    uint _t53_1 = ctx.R0;
                    uint _t53_2 = _t53_0 + _t53_1;
                    ctx.R4 = _t53_2;
                    ctx.R2 = 2;
                    ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 1765435706u);
                    ctx.R0 = ctx.R0 << 8;
                    ctx.R2 = Loads.Word(ctx.R7 + (uint)(16), 565846458u);
                    uint _t56_0 = ctx.R2;
                    uint _t56_1 = ctx.R0;
                    uint _t56_2 = _t56_0 + _t56_1;
                    ctx.R0 = _t56_2;
                    ctx.R1 = 186;
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R1 = ctx.R1 + ctx.R8;
                    ctx.R1 = Loads.Word(ctx.R1, 470883345u);
                    uint _t60_0 = ctx.R0;
                    uint _t60_1 = ctx.R1;
                    uint _t60_2 = _t60_0 - _t60_1;
                    ctx.R5 = _t60_2;
                    ctx.R1 = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L300;
                }
            }
            // With a 99 marker the offsets are dropped: R4 is the word at R7+12, R1 the word at
            // R7+16, and R5 is that word minus the word at R8+372, so both paths reach L300 with
            // R1, R4 and R5 filled.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            ctx.R4 = Loads.Word(ctx.R7 + (uint)(12), 4194368u);
            ctx.R0 = 186;
            ctx.R0 = ctx.R0 << 1;
            ctx.R0 = ctx.R0 + ctx.R8;
            ctx.R1 = Loads.Word(ctx.R7 + (uint)(16), 437066253u);
            ctx.R0 = Loads.Word(ctx.R0, 687876352u);
            uint _t65_0 = ctx.R1;
            uint _t65_1 = ctx.R0;
            uint _t65_2 = _t65_0 - _t65_1;
            ctx.R5 = _t65_2;
        L300:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Divides R1 by 256 rounding toward zero; V is always clear when subtracting 0, so N
            // == V means non-negative, and negatives get 255 added before the arithmetic shift: -1
            // gives 0 (not -1) and -257 gives -1 (not -2).
            uint _t66_0 = ctx.R1;
            uint _t66_1 = 0;
            uint _t66_2 = _t66_0 - _t66_1;
            ctx.N = (int)_t66_2 < 0;
            ctx.V = ((int)(_t66_0 ^ _t66_1) & (int)(_t66_0 ^ _t66_2)) < 0;
            if (ctx.N == ctx.V)
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = ctx.R1 + (uint)(255);
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(13, 5, 5, 2, 2);
            ctx.R1 = (uint)((int)ctx.R1 >> 8);
            // A pointer is read from a fixed address, offset by 98802, and the signed halfword
            // found there is subtracted from the scaled R1.
            ctx.R0 = 33797144;
            ctx.R0 = Loads.Word(ctx.R0, 411048064u);
            ctx.R2 = 98802;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R2 = 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 264769480u);
            uint _t72_0 = ctx.R1;
            uint _t72_1 = ctx.R0;
            uint _t72_2 = _t72_0 - _t72_1;
            ctx.R1 = _t72_2;
            // Adding the sign bit before the arithmetic shift halves toward zero, then 1 is added:
            // 7 gives 3 + 1 = 4 and -7 gives -3 + 1 = -2; the value lands at sp+24.
            ctx.R0 = (uint)(int)ctx.R1 >> 31;
            ctx.R0 = ctx.R1 + ctx.R0;
            ctx.R1 = (uint)((int)ctx.R0 >> 1);
            ctx.R1 = ctx.R1 + (uint)(1);
            // Fills the record at sp for sub_8041764: sp+0 the second argument, sp+4 zero, sp+8
            // and sp+20 -1 (0 - 1), sp+12 and sp+14 R4 and R5 over 256, sp+16 and sp+18 zero,
            // sp+24 the halved value.
            ctx.R0 = ctx.R10;
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R3 = 0;
            Memory.Write32(ctx.R13 + (uint)(4), ctx.R3);
            ctx.R6 = 1;
            ctx.R6 = 0u - ctx.R6;
            Memory.Write32(ctx.R13 + (uint)(8), ctx.R6);
            ctx.R2 = ctx.R13;
            ctx.R0 = ctx.R4;
            uint _t76_0 = ctx.R4;
            uint _t76_1 = 0;
            uint _t76_2 = _t76_0 - _t76_1;
            ctx.N = (int)_t76_2 < 0;
            ctx.V = ((int)(_t76_0 ^ _t76_1) & (int)(_t76_0 ^ _t76_2)) < 0;
            // Same toward-zero division by 256 as for R1, applied here to R4 and below to R5.
            if (ctx.N == ctx.V)
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + (uint)(255);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            ctx.R0 = (uint)((int)ctx.R0 >> 8);
            // Write16 keeps only the low 16 bits of each quotient.
            Memory.Write16(ctx.R2 + (uint)(12), (ushort)(ctx.R0));
            ctx.R2 = ctx.R13;
            ctx.R0 = ctx.R5;
            uint _t81_0 = ctx.R0;
            uint _t81_1 = 0;
            uint _t81_2 = _t81_0 - _t81_1;
            ctx.N = (int)_t81_2 < 0;
            ctx.V = ((int)(_t81_0 ^ _t81_1) & (int)(_t81_0 ^ _t81_2)) < 0;
            if (ctx.N == ctx.V)
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint _t82_0 = ctx.R0;
                uint _t82_1 = 255;
                uint _t82_2 = _t82_0 + _t82_1;
                ctx.V = ((int)(_t82_0 ^ _t82_2) & (int)(_t82_1 ^ _t82_2)) < 0;
                ctx.R0 = _t82_2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 3, 0);
            uint _t83_0 = (uint)((int)ctx.R0 >> 8);
            ctx.N = (int)_t83_0 < 0;
            ctx.Z = _t83_0 == 0;
            // C takes bit 7 of R0, the last bit shifted out by the shift of 8.
            ctx.C = (ctx.R0 & 128) != 0;
            ctx.R0 = _t83_0;
            Memory.Write16(ctx.R2 + (uint)(14), (ushort)(ctx.R0));
            Memory.Write32(ctx.R13 + (uint)(20), ctx.R6);
            ctx.R0 = ctx.R13;
            Memory.Write16(ctx.R0 + (uint)(16), (ushort)(ctx.R3));
            Memory.Write16(ctx.R0 + (uint)(18), (ushort)(ctx.R3));
            Memory.Write32(ctx.R13 + (uint)(24), ctx.R1);
            ctx.R0 = ctx.R13 + (uint)(28);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134485593;
            // sub_8004E8C gets sp+28, the locals just past the record fields written above.
            Funcs.sub_8004E8C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134485592))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
            uint _t86_0 = 0;
            ctx.N = (int)_t86_0 < 0;
            ctx.Z = _t86_0 == 0;
            ctx.R1 = _t86_0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134485601;
            // sub_8041764 gets the record at sp in R0 and 0 in R1; its R0 result is kept in R4 as
            // the value to return.
            Funcs.sub_8041764(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134485600))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R4 = ctx.R0;
            // The saved R2 byte at sp+44: zero returns R4 as it is, nonzero enters the loop with
            // R5 counting from 0.
            ctx.R1 = Loads.Word(ctx.R13 + (uint)(44), 3490959379u);
            uint _t88_0 = ctx.R1;
            ctx.Z = _t88_0 == 0;
            if (ctx.Z)
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R5 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L200;
            L500:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R0 = (uint)(66);
                uint _t94_0 = ctx.R0;
                ctx.N = (int)_t94_0 < 0;
                ctx.Z = _t94_0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134485627;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134485626))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + (uint)(1);
            L200:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint _t96_0 = ctx.R5;
                uint _t96_1 = (uint)(99);
                uint _t96_2 = _t96_0 - _t96_1;
                ctx.N = (int)_t96_2 < 0;
                ctx.Z = _t96_2 == 0;
                ctx.V = ((int)(_t96_0 ^ _t96_1) & (int)(_t96_0 ^ _t96_2)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint _t97_0 = ctx.R4;
                    uint _t97_1 = 0;
                    uint _t97_2 = _t97_0 + _t97_1;
                    ctx.N = (int)_t97_2 < 0;
                    ctx.Z = _t97_2 == 0;
                    ctx.C = _t97_2 < _t97_0;
                    ctx.V = ((int)(_t97_0 ^ _t97_2) & (int)(_t97_1 ^ _t97_2)) < 0;
                    ctx.R0 = _t97_2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134485639;
                    // sub_800E9A8 gets the sub_8041764 result; a nonzero low byte runs another
                    // frame, while zero leaves the loop.
                    Funcs.sub_800E9A8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134485638))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    uint _t98_0 = ctx.R0;
                    uint _t98_1 = 0;
                    uint _t98_2 = _t98_0 - _t98_1;
                    ctx.Z = _t98_2 == 0;
                    ctx.C = _t98_0 >= _t98_1;
                    ctx.V = ((int)(_t98_0 ^ _t98_1) & (int)(_t98_0 ^ _t98_2)) < 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L500;
                    }
                }
                // Both loop exits arrive here, so whenever the sp+44 byte is nonzero the routine
                // returns -1 instead of the sub_8041764 result.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R4 = 1;
                ctx.R4 = 0u - ctx.R4;
            }
            // Copies R4 into R0 as the return value, with flags set from it.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint _t99_0 = ctx.R4;
            uint _t99_1 = 0;
            uint _t99_2 = _t99_0 + _t99_1;
            ctx.N = (int)_t99_2 < 0;
            ctx.Z = _t99_2 == 0;
            ctx.C = _t99_2 < _t99_0;
            ctx.V = ((int)(_t99_0 ^ _t99_2) & (int)(_t99_1 ^ _t99_2)) < 0;
            ctx.R0 = _t99_2;
        L400:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + (uint)(48);
            uint _t100_0 = ctx.R13;
            uint _t100_1 = _t100_0 + (uint)(0);
            ctx.R3 = Memory.Read32(_t100_1, 1184974497u);
            ctx.R4 = Memory.Read32(_t100_1 + 4, 1184974497u);
            ctx.R5 = Memory.Read32(_t100_1 + 8, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_t100_1, 3);
            ctx.R13 = _t100_0 + (uint)(12);
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint _t101_0 = ctx.R13;
            uint _t101_1 = _t101_0 + (uint)(0);
            ctx.R4 = Memory.Read32(_t101_1, 1191724808u);
            ctx.R5 = Memory.Read32(_t101_1 + 4, 1191724808u);
            ctx.R6 = Memory.Read32(_t101_1 + 8, 1191724808u);
            ctx.R7 = Memory.Read32(_t101_1 + 12, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_t101_1, 4);
            ctx.R13 = _t101_0 + (uint)(16);
            uint _t102_0 = ctx.R13;
            uint _t102_1 = _t102_0 + (uint)(0);
            // Pops the saved R14 word into R1 and branches by it, so R1 does not hold a value from
            // this routine.
            ctx.R1 = Memory.Read32(_t102_1, 0);
            ctx.R13 = _t102_0 + (uint)(4);
            uint _t103_0 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_t103_0, (_t103_0 & 1) != 0);
            // A match with the entry return address returns normally; a target within the 336
            // bytes from 134485330 raises JumpError, and any other goes to IndirectJump with ctx
            // as it is.
            if ((_t103_0 & ~1u) == lr) return;
            if ((_t103_0 & ~1u) - 134485330 < 336u)
                throw LibRecomp.Recomp.JumpError("sub_8041550", 134485664, _t103_0);
            LibRecomp.Recomp.IndirectJump(ctx, _t103_0);
        }

        /// <summary>
        /// Reads signed halfwords at R0 and R0+2 and turns each into v * 6144 plus a fixed offset,
        /// 3072 for the first and 4096 for the second. The results are stored as words at sp and
        /// sp+4, then sub_80416E0 is called with R0 = sp, R1 unchanged and R2 cut to its low byte;
        /// halfwords 2 and -1 give 15360 and -2048.
        /// </summary>
        public static void sub_80416A4(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;
            // Charges the entry cost and lets due events run before anything is pushed.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(15, 3, 5, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Saves R4 and R14; R4 is used as scratch below and restored before the return.
            uint _t00_0 = ctx.R13;
            uint _t00_1 = _t00_0 - (uint)(8);
            Memory.Write32(_t00_1, ctx.R4);
            Memory.Write32(_t00_1 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_t00_1, 2);
            ctx.R13 = _t00_0 - (uint)(8);
            ctx.R13 = ctx.R13 - (uint)(8);
            // Only R2's low byte reaches sub_80416E0.
            ctx.R2 = ctx.R2 << 24;
            ctx.R2 = ctx.R2 >> 24;
            ctx.R3 = 0;
            ctx.R4 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 421206299u);
            // (v << 1) + v, then << 11, equals v * 6144; even at the halfword extreme, 32768 *
            // 6144 = 201326592 fits in 32 bits, so neither sum wraps.
            ctx.R3 = ctx.R4 << 1;
            ctx.R3 = ctx.R3 + ctx.R4;
            ctx.R3 = ctx.R3 << 11;
            ctx.R4 = 192;
            ctx.R4 = ctx.R4 << 4;
            ctx.R3 = ctx.R3 + ctx.R4;
            // The first value goes to the word at sp and the second to sp+4; this 8-byte area
            // exists only until the call returns.
            Memory.Write32(ctx.R13, ctx.R3);
            ctx.R4 = 2;
            ctx.R3 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 415242432u);
            ctx.R0 = ctx.R3 << 1;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R0 = ctx.R0 << 11;
            ctx.R3 = 128;
            ctx.R3 = ctx.R3 << 5;
            uint _t06_0 = ctx.R0;
            uint _t06_1 = ctx.R3;
            uint _t06_2 = _t06_0 + _t06_1;
            ctx.N = (int)_t06_2 < 0;
            ctx.Z = _t06_2 == 0;
            ctx.C = _t06_2 < _t06_0;
            ctx.V = ((int)(_t06_0 ^ _t06_2) & (int)(_t06_1 ^ _t06_2)) < 0;
            ctx.R0 = _t06_2;
            Memory.Write32(ctx.R13 + (uint)(4), ctx.R0);
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134485719;
            Funcs.sub_80416E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134485718))
                return;
            // Frees the 8-byte area, restores R4, then pops the saved return word into R1.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + (uint)(8);
            uint _t08_0 = ctx.R13;
            uint _t08_1 = _t08_0 + (uint)(0);
            ctx.R4 = Memory.Read32(_t08_1, 1191724808u);
            ctx.R13 = _t08_0 + (uint)(4);
            uint _t09_0 = ctx.R13;
            uint _t09_1 = _t09_0 + (uint)(0);
            ctx.R1 = Memory.Read32(_t09_1, 0);
            ctx.R13 = _t09_0 + (uint)(4);
            uint _t10_0 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_t10_0, (_t10_0 & 1) != 0);
            // A match with the entry return address returns; a target within the 56 bytes from
            // 134485670 raises JumpError, and any other jumps indirectly.
            if ((_t10_0 & ~1u) == lr) return;
            if ((_t10_0 & ~1u) - 134485670 < 56u)
                throw LibRecomp.Recomp.JumpError("sub_80416A4", 134485724, _t10_0);
            LibRecomp.Recomp.IndirectJump(ctx, _t10_0);
        }
    }
}
