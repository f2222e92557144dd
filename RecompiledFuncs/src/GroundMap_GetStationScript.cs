/*
 * Runs a set of Thumb routines against a RecompContext register file, guest memory and the shared
 * Scheduler cycle counter. Each routine charges fetch cycles, services due scheduler events, saves
 * callee-saved registers on the guest stack, narrows its arguments by sign or zero extension, and
 * calls other Funcs routines with arguments in R0–R3 and any extra ones in stack slots.
 * GroundMap_GetStationScript fills a record at a caller-given address: a word at 0, halfwords at 4
 * and 6, and a byte at 8. GroundMap_GetFirstStationScript and GroundMap_ExecuteStation call it to
 * fill that record, and the three Execute routines hand a filled record to GroundScript_ExecutePP.
 * Every call sets R14 to a return point and checks the unwinding state afterwards, and every exit
 * pops the saved return address and either returns to the C# caller or dispatches through
 * IndirectJump.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

#pragma warning disable CA1069
#pragma warning disable CA1050

namespace RecompiledFuncs {
    public static partial class Funcs {
#region Original Function Overrides
public static partial class Original {
    /// <summary>
    /// Inputs are R0 = destination record address, R1 and R2 narrowed to signed 16-bit, and R3
    /// narrowed to signed 8-bit. It selects a script file from R1, looks up a ground script for R1,
    /// logs the inputs, walks a chain of pointers indexed by the narrowed R2 and R3, and writes the
    /// result plus those two indices into the record.
    /// </summary>
    public static void GroundMap_GetStationScript(RecompContext ctx/* r15 */) {
        #pragma warning disable CS0164
        // Keeps the caller's return address with the Thumb bit cleared. The exit path compares the
        // popped target against it to tell a plain return from a redirected one.
        var _tmp_01_216172782113783808 = ctx.R14 & ~1U;
        // Charges the fetch cost up front. If the counter has reached the next scheduled event,
        // pending events are handled before any register is touched.
        Scheduler.Cycles += CPUTiming.ROMFetch(14, 2, 2, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        { // push {r4, r5, r6, r14}
            // Stores lowest register at lowest address, matching Thumb push. SP is moved only
            // after all four writes, and the saved R14 sits at the highest slot so it is popped
            // last.
            var _tmp_02_216172782113783552 = ctx.R13;
            var _tmp_03_216172782113783296 = _tmp_02_216172782113783552 - 16U;
            Memory.Write32(_tmp_03_216172782113783296 + 0U, ctx.R4);
            Memory.Write32(_tmp_03_216172782113783296 + 4U, ctx.R5);
            Memory.Write32(_tmp_03_216172782113783296 + 8U, ctx.R6);
            Memory.Write32(_tmp_03_216172782113783296 + 12U, ctx.R14);
            // A multi-register store is cheaper than separate stores, so the amount
            // CPUTiming.SequentialSaving reports for four words is taken back off the counter.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp_03_216172782113783296, 4);
            ctx.R13 = _tmp_02_216172782113783552 - 16U;
        }
        // Thumb push accepts only low registers and R14. R8 and R9 are therefore copied into
        // R5/R6, whose values were already saved, and pushed from there.
        ctx.R6 = ctx.R9;
        ctx.R5 = ctx.R8;
        { // push {r5, r6}
            var _tmp_04_216172782113783040 = ctx.R13;
            var _tmp_05_216172782113782784 = _tmp_04_216172782113783040 - 8U;
            Memory.Write32(_tmp_05_216172782113782784 + 0U, ctx.R5);
            Memory.Write32(_tmp_05_216172782113782784 + 4U, ctx.R6);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp_05_216172782113782784, 2);
            ctx.R13 = _tmp_04_216172782113783040 - 8U;
        }
        // Reserves one word at [SP] for the fifth argument of the Log call below.
        ctx.R13 -= 4;
        // R8 is callee-saved, so it keeps the destination record address intact across the three
        // calls that follow.
        ctx.R8 = ctx.R0;
        ctx.R4 = ctx.R1;
        ctx.R6 = ctx.R2;
        ctx.R5 = ctx.R3;
        // Sign-extends the low 16 bits. For example, 0x0001FFFF becomes 0xFFFFFFFF (-1) and
        // 0x00008000 becomes 0xFFFF8000.
        ctx.R4 <<= 16; ctx.R4 = (uint)(((int)(ctx.R4)) >> 16);
        ctx.R6 <<= 16; ctx.R6 = (uint)(((int)(ctx.R6)) >> 16);
        // Sign-extends the low byte. For example, 0x180 becomes 0xFFFFFF80 (-128) and 0x7F stays
        // 0x7F.
        ctx.R5 <<= 24; ctx.R5 = (uint)(((int)(ctx.R5)) >> 24);
        {
            // Flag-setting move of R4 into R0. Adding zero can't carry or overflow, so C and V end
            // up clear, while N and Z follow the value.
            var _tmp_06_216172782113782528 = ctx.R4;
            var _tmp_07_216172782113782272 = 0U;
            var _tmp_08_216172782113782016 = _tmp_06_216172782113782528 + _tmp_07_216172782113782272;
            ctx.N = (int)(_tmp_08_216172782113782016) < 0;
            ctx.Z = (_tmp_08_216172782113782016) == 0;
            ctx.C = (_tmp_08_216172782113782016) < (_tmp_06_216172782113782528);
            ctx.V = (((_tmp_06_216172782113782528 ^ _tmp_08_216172782113782016) & (_tmp_07_216172782113782272 ^ _tmp_08_216172782113782016)) >> 31) != 0;
            ctx.R0 = _tmp_08_216172782113782016;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // The link value is the resume address plus one, the low bit marking Thumb state, so a
        // callee returning through it lands back in Thumb code.
        ctx.R14 = 134892437U;
        Funcs.ChangeScriptFile(ctx);
        // If the callee left the runtime unwinding, execution continues here only when TryResumeAt
        // accepts this call's resume point. Otherwise this method returns at once so the unwind
        // carries on to outer frames.
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134892436U)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
        // The constant in R1 is the second argument to GetGroundScript, with the narrowed R1 value
        // as the first.
        ctx.R1 = 135361888U;
        {
            var _tmp_09_216172782113781760 = ctx.R4;
            var _tmp_10_216172782113781504 = 0U;
            var _tmp_11_216172782113781248 = _tmp_09_216172782113781760 + _tmp_10_216172782113781504;
            ctx.N = (int)(_tmp_11_216172782113781248) < 0;
            ctx.Z = (_tmp_11_216172782113781248) == 0;
            ctx.C = (_tmp_11_216172782113781248) < (_tmp_09_216172782113781760);
            ctx.V = (((_tmp_09_216172782113781760 ^ _tmp_11_216172782113781248) & (_tmp_10_216172782113781504 ^ _tmp_11_216172782113781248)) >> 31) != 0;
            ctx.R0 = _tmp_11_216172782113781248;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134892445U;
        Funcs.GetGroundScript(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134892444U)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
        // The GetGroundScript result is held in callee-saved R9 as the base of the pointer walk
        // after logging.
        ctx.R9 = ctx.R0;
        ctx.R1 = 135361900U;
        // Fifth Log argument goes into the reserved stack slot. Log then receives R0=0,
        // R1=constant, R2=R4, R3=R6 and [SP]=R5.
        Memory.Write32(ctx.R13, ctx.R5);
        ctx.R0 = 0U;
        ctx.R2 = ctx.R4;
        {
            var _tmp_12_216172782113781000 = ctx.R6;
            var _tmp_13_216172782113781257 = 0U;
            var _tmp_14_216172782113781514 = _tmp_12_216172782113781000 + _tmp_13_216172782113781257;
            ctx.N = (int)(_tmp_14_216172782113781514) < 0;
            ctx.Z = (_tmp_14_216172782113781514) == 0;
            ctx.C = (_tmp_14_216172782113781514) < (_tmp_12_216172782113781000);
            ctx.V = (((_tmp_12_216172782113781000 ^ _tmp_14_216172782113781514) & (_tmp_13_216172782113781257 ^ _tmp_14_216172782113781514)) >> 31) != 0;
            ctx.R3 = _tmp_14_216172782113781514;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134892461U;
        Funcs.Log(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134892460U)) return;
        Scheduler.Cycles += 8 + CPUTiming.ROMFetch(6, 2, 7, 5, 5);
        // Scales the 16-bit index in R6 by 8. For example, R6=3 gives an offset of 24.
        ctx.R1 = ctx.R6 << 3;
        ctx.R2 = ctx.R9;
        // Reads the word at offset 4 of the GetGroundScript result. The R6 offset is added to it,
        // and the word at offset 4 of that address is loaded next.
        ctx.R0 = Loads.Word(ctx.R2 + 4U, 11075753U);
        ctx.R0 += ctx.R1;
        // Computes R5*40 in three steps: (R5<<2)+R5 is 5*R5, and <<3 multiplies by 8. For example,
        // R5=2 gives 80.
        ctx.R1 = ctx.R5 << 2;
        ctx.R1 += ctx.R5;
        ctx.R1 <<= 3;
        ctx.R0 = Loads.Word(ctx.R0 + 4U, 1782606400U);
        {
            var _tmp_15_216172782113781771 = ctx.R0;
            var _tmp_16_216172782113782028 = ctx.R1;
            var _tmp_17_216172782113782285 = _tmp_15_216172782113781771 + _tmp_16_216172782113782028;
            ctx.C = (_tmp_17_216172782113782285) < (_tmp_15_216172782113781771);
            ctx.V = (((_tmp_15_216172782113781771 ^ _tmp_17_216172782113782285) & (_tmp_16_216172782113782028 ^ _tmp_17_216172782113782285)) >> 31) != 0;
            ctx.R0 = _tmp_17_216172782113782285;
        }
        // Three dependent loads: the word at +36, then the word it points to, then the word at +8
        // of that. The last one is the value stored into the record.
        ctx.R0 = Loads.Word(ctx.R0 + 36U, 1753245824U);
        ctx.R0 = Loads.Word(ctx.R0, 1178682945U);
        ctx.R0 = Loads.Word(ctx.R0 + 8U, 1611161608U);
        ctx.R1 = ctx.R8;
        // Record word 0 receives the loaded value. R1 holds the destination taken from R8 so the
        // following stores can use small offsets.
        Memory.Write32(ctx.R1, ctx.R0);
        {
            // The constant 2 goes into the halfword at record offset 4. Callers such as
            // GroundMap_ExecuteStation may overwrite it.
            var _tmp_113_216172782113781520 = 2U;
            ctx.N = (int)(_tmp_113_216172782113781520) < 0;
            ctx.Z = (_tmp_113_216172782113781520) == 0;
            ctx.R0 = _tmp_113_216172782113781520;
        }
        Memory.Write16(ctx.R1 + 4U, (ushort)ctx.R0);
        // The narrowed indices are stored back: R6 as a halfword at +6 and R5's low byte at +8.
        Memory.Write16(ctx.R1 + 6U, (ushort)ctx.R6);
        Memory.Write8(ctx.R1 + 8U, (byte)ctx.R5);
        // Releases the argument slot so SP points at the saved R8/R9 copies again.
        ctx.R13 += 4;
        { // pop {r3, r4}
            // Reads back the pushed copies of R8 and R9 into R3/R4 and moves them to the high
            // registers, the reverse of the earlier push.
            var _tmp_18_216172782113781515 = ctx.R13;
            var _tmp_19_216172782113781516 = _tmp_18_216172782113781515;
            ctx.R3 = Memory.Read32(_tmp_19_216172782113781516 + 0U, 1184974497U);
            ctx.R4 = Memory.Read32(_tmp_19_216172782113781516 + 4U, 1184974497U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp_19_216172782113781516, 2);
            ctx.R13 = _tmp_18_216172782113781515 + 8U;
        }
        ctx.R8 = ctx.R3;
        ctx.R9 = ctx.R4;
        { // pop {r4, r5, r6}
            var _tmp_20_216172782113781518 = ctx.R13;
            var _tmp_21_216172782113781519 = _tmp_20_216172782113781518;
            // Restores the caller's R4–R6. These reads must come after the R8/R9 restore, because
            // R3/R4 were used as staging registers there.
            ctx.R4 = Memory.Read32(_tmp_21_216172782113781519 + 0U, 1191200512U);
            ctx.R5 = Memory.Read32(_tmp_21_216172782113781519 + 4U, 1191200512U);
            ctx.R6 = Memory.Read32(_tmp_21_216172782113781519 + 8U, 1191200512U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp_21_216172782113781519, 3);
            ctx.R13 = _tmp_20_216172782113781518 + 12U;
        }
        { // pop {r0}
            var _tmp_22_216172782113781521 = ctx.R13;
            var _tmp_23_216172782113781522 = _tmp_22_216172782113781521;
            // Thumb can't pop into R14, so the saved return address is popped into R0. R0
            // therefore carries no result out of this routine.
            ctx.R0 = Memory.Read32(_tmp_23_216172782113781522 + 0U, 0U);
            ctx.R13 = _tmp_22_216172782113781521 + 4U;
        }
        var _tmp_24_216172782113781524 = ctx.R0;
        // Charges the branch cost, passing whether the target keeps Thumb state (low bit set).
        Scheduler.Cycles += CPUTiming.JumpCycles(_tmp_24_216172782113781524, (_tmp_24_216172782113781524 & 1) != 0);
        // A target equal to the address captured at entry is a normal return, handled by simply
        // leaving the C# method.
        if ((_tmp_24_216172782113781524 & ~1U) != _tmp_01_216172782113783808) {
            // A target inside this routine's own address span (0x80A4B72 up to 0x80A4B72+118 =
            // 0x80A4BE8) can't be entered mid-method, so it raises JumpError. Any other target
            // goes through IndirectJump.
            if ((_tmp_24_216172782113781524 & ~1U) - 134892402U /* 0x80A4B72 */ < 118U /* 0x80A4BE8 */) { throw Recomp.JumpError("GroundMap_GetStationScript", 134892508U, _tmp_24_216172782113781524); }
            IndirectJump(ctx, _tmp_24_216172782113781524);
        }
    }
    /// <summary>
    /// Passes R0 through unchanged as the destination record, narrows R1 to signed 16-bit, and sets
    /// both extra indices to zero. GroundMap_GetStationScript then stores 0 at record offsets 6 and
    /// 8.
    /// </summary>
    public static void GroundMap_GetFirstStationScript(RecompContext ctx/* r15 */) {
        #pragma warning disable CS0164
        var _tmp_01_216172782113783809 = ctx.R14 & ~1U;
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        { // push {r14}
            var _tmp_25_216172782113784064 = ctx.R13;
            Memory.Write32(_tmp_25_216172782113784064 - 4, ctx.R14);
            ctx.R13 = _tmp_25_216172782113784064 - 4;
        }
        { // lsl r1, r1, #16; asr r1, r1, #16
            var _tmp_26_216172782113782532 = ctx.R1;
            var _tmp_27_216172782113782788 = _tmp_26_216172782113782532 << 16;
            var _tmp_28_216172782113782276 = (uint)(((int)(_tmp_27_216172782113782788)) >> 16);
            // C is always clear here: bit 15 of a value already shifted left by 16 is zero, and
            // that is the bit an arithmetic shift right by 16 would shift out last.
            ctx.C = ((_tmp_27_216172782113782788 & 0x8000U) != 0);
            ctx.R1 = _tmp_28_216172782113782276;
        }
        ctx.R2 = 0U;
        {
            // Flag-setting move of zero: Z becomes true and N false. The value serves as the 8-bit
            // index argument.
            var _tmp_29_216172782113782020 = 0U;
            var _tmp_30_216172782113783044 = _tmp_29_216172782113782020;
            ctx.N = (int)(_tmp_30_216172782113783044) < 0;
            ctx.Z = (_tmp_30_216172782113783044) == 0;
            ctx.R3 = _tmp_30_216172782113783044;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // The return point follows the call, so GroundMap_GetStationScript's exit compares against
        // this value.
        ctx.R14 = 134892535U;
        Funcs.GroundMap_GetStationScript(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134892534U)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
        { // pop {r0}
            var _tmp_31_216172782113784071 = ctx.R13;
            var _tmp_32_216172782113784072 = _tmp_31_216172782113784071;
            // The return address is popped into R0, so no value from GroundMap_GetStationScript
            // survives in R0. The result exists only in the record it wrote.
            ctx.R0 = Memory.Read32(_tmp_32_216172782113784072 + 0U, 0U);
            ctx.R13 = _tmp_31_216172782113784071 + 4U;
        }
        var _tmp_33_216172782113784074 = ctx.R0;
        Scheduler.Cycles += CPUTiming.JumpCycles(_tmp_33_216172782113784074, (_tmp_33_216172782113784074 & 1) != 0);
        if ((_tmp_33_216172782113784074 & ~1U) != _tmp_01_216172782113783809) {
            // Same exit rule as above, but the forbidden span is 0x80A4BEA to 0x80A4BFA.
            if ((_tmp_33_216172782113784074 & ~1U) - 134892522U /* 0x80A4BEA */ < 16U /* 0x80A4BFA */) { throw Recomp.JumpError("GroundMap_GetFirstStationScript", 134892536U, _tmp_33_216172782113784074); }
            IndirectJump(ctx, _tmp_33_216172782113784074);
        }
    }
    /// <summary>
    /// Takes R0 narrowed to signed 16-bit and R1 narrowed to an unsigned byte. It logs both, has
    /// GetFunctionScript fill a 12-byte local record, sets the halfword at +4 to 5 when the byte is
    /// nonzero, and runs the record through GroundScript_ExecutePP.
    /// </summary>
    public static void GroundMap_ExecuteEvent(RecompContext ctx/* r15 */) {
        #pragma warning disable CS0164
        var _tmp_01_216172782113783810 = ctx.R14 & ~1U;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(11, 2, 2, 0, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        { // push {r4, r5, r14}
            var _tmp_34_216172782113784064 = ctx.R13;
            var _tmp_35_216172782113783808 = _tmp_34_216172782113784064 - 12U;
            Memory.Write32(_tmp_35_216172782113783808 + 0U, ctx.R4);
            Memory.Write32(_tmp_35_216172782113783808 + 4U, ctx.R5);
            Memory.Write32(_tmp_35_216172782113783808 + 8U, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp_35_216172782113783808, 3);
            ctx.R13 = _tmp_34_216172782113784064 - 12U;
        }
        // Allocates the 12-byte local record at [SP]. It is released only after
        // GroundScript_ExecutePP returns, since that callee receives its address.
        ctx.R13 -= 12;
        ctx.R4 = ctx.R0;
        ctx.R5 = ctx.R1;
        { // lsl r4, r4, #16; asr r4, r4, #16
            var _tmp_36_216172782113784066 = ctx.R4;
            var _tmp_37_216172782113782534 = _tmp_36_216172782113784066 << 16;
            var _tmp_38_216172782113784067 = (uint)(((int)(_tmp_37_216172782113782534)) >> 16);
            ctx.R4 = _tmp_38_216172782113784067;
        }
        { // lsl r5, r5, #24; lsr r5, r5, #24
            // Zero-extends the low byte. For example, 0x1FF gives 0xFF and 0x100 gives 0, which
            // counts as "not set" for the test below.
            var _tmp_39_216172782113784070 = ctx.R5;
            var _tmp_40_216172782113783072 = _tmp_39_216172782113784070 << 24;
            var _tmp_41_216172782113783328 = _tmp_40_216172782113783072 >> 24;
            ctx.R5 = _tmp_41_216172782113783328;
        }
        // Log arguments are R0=0, R1=constant, R2=narrowed R0 and R3=narrowed R1, with no stack
        // argument needed.
        ctx.R1 = 135361940U;
        ctx.R0 = 0U;
        ctx.R2 = ctx.R4;
        {
            var _tmp_42_216172782113783584 = ctx.R5;
            var _tmp_43_216172782113783840 = 0U;
            var _tmp_44_216172782113784096 = _tmp_42_216172782113783584 + _tmp_43_216172782113783840;
            ctx.N = (int)(_tmp_44_216172782113784096) < 0;
            ctx.Z = (_tmp_44_216172782113784096) == 0;
            ctx.C = (_tmp_44_216172782113784096) < (_tmp_42_216172782113783584);
            ctx.V = (((_tmp_42_216172782113783584 ^ _tmp_44_216172782113784096) & (_tmp_43_216172782113783840 ^ _tmp_44_216172782113784096)) >> 31) != 0;
            ctx.R3 = _tmp_44_216172782113784096;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134892569U;
        Funcs.Log(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134892568U)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        // GetFunctionScript receives R0=0, R1 = address of the local record to fill, and R2 = the
        // 16-bit value.
        ctx.R0 = 0U;
        ctx.R1 = ctx.R13;
        {
            var _tmp_45_216172782113783586 = ctx.R4;
            var _tmp_46_216172782113783842 = 0U;
            var _tmp_47_216172782113784098 = _tmp_45_216172782113783586 + _tmp_46_216172782113783842;
            ctx.N = (int)(_tmp_47_216172782113784098) < 0;
            ctx.Z = (_tmp_47_216172782113784098) == 0;
            ctx.C = (_tmp_47_216172782113784098) < (_tmp_45_216172782113783586);
            ctx.V = (((_tmp_45_216172782113783586 ^ _tmp_47_216172782113784098) & (_tmp_46_216172782113783842 ^ _tmp_47_216172782113784098)) >> 31) != 0;
            ctx.R2 = _tmp_47_216172782113784098;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134892579U;
        Funcs.GetFunctionScript(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134892578U)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        {
            // Compares the byte against zero, so Z is set exactly when it is 0.
            var _tmp_48_216172782113784100 = ctx.R5;
            var _tmp_49_216172782113784356 = 0U;
            var _tmp_50_216172782113784612 = _tmp_48_216172782113784100 - _tmp_49_216172782113784356;
            ctx.Z = (_tmp_50_216172782113784612) == 0;
            ctx.C = (_tmp_48_216172782113784100) >= (_tmp_49_216172782113784356);
            ctx.V = (((_tmp_48_216172782113784100 ^ _tmp_49_216172782113784356) & (_tmp_48_216172782113784100 ^ _tmp_50_216172782113784612)) >> 31) != 0;
        }
        // Both branches charge different fetch costs. A zero byte leaves the halfword at +4 as
        // GetFunctionScript wrote it.
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
            ctx.R1 = ctx.R13;
            ctx.R0 = 5U;
            // A nonzero byte forces the record halfword at offset 4 to 5.
            Memory.Write16(ctx.R1 + 4U, (ushort)ctx.R0);
        }
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 1, 2, 1);
        // The first argument to GroundScript_ExecutePP is the word read from a fixed guest
        // address. R1=0, R2 = record address and R3 = constant make up the rest.
        ctx.R0 = 50338668U;
        ctx.R0 = Loads.Word(ctx.R0, 553656576U);
        ctx.R3 = 135362016U;
        {
            var _tmp_51_216172782113784099 = 0U;
            ctx.N = (int)(_tmp_51_216172782113784099) < 0;
            ctx.Z = (_tmp_51_216172782113784099) == 0;
            ctx.R1 = _tmp_51_216172782113784099;
        }
        ctx.R2 = ctx.R13;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134892603U;
        Funcs.GroundScript_ExecutePP(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134892602U)) return;
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
        // Frees the local record only now, after the callee that reads it has returned.
        ctx.R13 += 12;
        { // pop {r4, r5}
            var _tmp_52_216172782113784101 = ctx.R13;
            var _tmp_53_216172782113784102 = _tmp_52_216172782113784101;
            ctx.R4 = Memory.Read32(_tmp_53_216172782113784102 + 0U, 1191200512U);
            ctx.R5 = Memory.Read32(_tmp_53_216172782113784102 + 4U, 1191200512U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp_53_216172782113784102, 2);
            ctx.R13 = _tmp_52_216172782113784101 + 8U;
        }
        { // pop {r0}
            var _tmp_54_216172782113784104 = ctx.R13;
            var _tmp_55_216172782113784105 = _tmp_54_216172782113784104;
            ctx.R0 = Memory.Read32(_tmp_55_216172782113784105 + 0U, 0U);
            ctx.R13 = _tmp_54_216172782113784104 + 4U;
        }
        var _tmp_56_216172782113784107 = ctx.R0;
        Scheduler.Cycles += CPUTiming.JumpCycles(_tmp_56_216172782113784107, (_tmp_56_216172782113784107 & 1) != 0);
        if ((_tmp_56_216172782113784107 & ~1U) != _tmp_01_216172782113783810) {
            // Same exit rule, forbidden span 0x80A4BFE to 0x80A4C50.
            if ((_tmp_56_216172782113784107 & ~1U) - 134892542U /* 0x80A4BFE */ < 82U /* 0x80A4C50 */) { throw Recomp.JumpError("GroundMap_ExecuteEvent", 134892608U, _tmp_56_216172782113784107); }
            IndirectJump(ctx, _tmp_56_216172782113784107);
        }
    }
    /// <summary>
    /// Takes R0 and R1 narrowed to signed 16-bit, R2 narrowed to signed 8-bit and R3 narrowed to an
    /// unsigned byte. It logs all four, has GroundMap_GetStationScript fill a record from the first
    /// three, replaces the record's halfword at +4 with 5 when the byte is nonzero, and passes the
    /// record to GroundScript_ExecutePP.
    /// </summary>
    public static void GroundMap_ExecuteStation(RecompContext ctx/* r15 */) {
        #pragma warning disable CS0164
        var _tmp_01_216172782113783811 = ctx.R14 & ~1U;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(19, 3, 3, 2, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        { // push {r4, r5, r6, r14}
            var _tmp_57_216172782113784064 = ctx.R13;
            var _tmp_58_216172782113783808 = _tmp_57_216172782113784064 - 16U;
            Memory.Write32(_tmp_58_216172782113783808 + 0U, ctx.R4);
            Memory.Write32(_tmp_58_216172782113783808 + 4U, ctx.R5);
            Memory.Write32(_tmp_58_216172782113783808 + 8U, ctx.R6);
            Memory.Write32(_tmp_58_216172782113783808 + 12U, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp_58_216172782113783808, 4);
            ctx.R13 = _tmp_57_216172782113784064 - 16U;
        }
        // R8 is staged through R6, which was already saved, because Thumb push takes only low
        // registers.
        ctx.R6 = ctx.R8;
        { // push {r6}
            var _tmp_59_216172782113784071 = ctx.R13;
            Memory.Write32(_tmp_59_216172782113784071 - 4, ctx.R6);
            ctx.R13 = _tmp_59_216172782113784071 - 4;
        }
        // 20-byte frame: [SP] and [SP+4] hold Log's fifth and sixth arguments, and [SP+8] onward
        // is the record filled by GroundMap_GetStationScript.
        ctx.R13 -= 20;
        ctx.R4 = ctx.R0;
        ctx.R5 = ctx.R1;
        ctx.R6 = ctx.R2;
        ctx.R8 = ctx.R3;
        { // lsl r4, r4, #16; asr r4, r4, #16
            var _tmp_60_216172782113784073 = ctx.R4;
            var _tmp_61_216172782113783329 = _tmp_60_216172782113784073 << 16;
            var _tmp_62_216172782113783585 = (uint)(((int)(_tmp_61_216172782113783329)) >> 16);
            ctx.R4 = _tmp_62_216172782113783585;
        }
        { // lsl r5, r5, #16; asr r5, r5, #16
            var _tmp_63_216172782113783841 = ctx.R5;
            var _tmp_64_216172782113784097 = _tmp_63_216172782113783841 << 16;
            var _tmp_65_216172782113784353 = (uint)(((int)(_tmp_64_216172782113784097)) >> 16);
            ctx.R5 = _tmp_65_216172782113784353;
        }
        { // lsl r6, r6, #24; asr r6, r6, #24
            var _tmp_66_216172782113784609 = ctx.R6;
            var _tmp_67_216172782113784865 = _tmp_66_216172782113784609 << 24;
            var _tmp_68_216172782113785121 = (uint)(((int)(_tmp_67_216172782113784865)) >> 24);
            ctx.R6 = _tmp_68_216172782113785121;
        }
        // Zero-extends the fourth argument's low byte. The result is kept in callee-saved R8 for
        // the flag test and stored as Log's sixth argument.
        ctx.R0 = ctx.R8;
        { // lsl r0, r0, #24; lsr r0, r0, #24
            var _tmp_69_216172782113785377 = ctx.R0;
            var _tmp_70_216172782113785633 = _tmp_69_216172782113785377 << 24;
            var _tmp_71_216172782113785889 = _tmp_70_216172782113785633 >> 24;
            ctx.R0 = _tmp_71_216172782113785889;
        }
        ctx.R8 = ctx.R0;
        ctx.R1 = 135362028U;
        // Stack arguments for Log: the signed byte at [SP] and the unsigned byte at [SP+4].
        // Register arguments are R0=0, R1=constant, R2=R4 and R3=R5.
        Memory.Write32(ctx.R13, ctx.R6);
        Memory.Write32(ctx.R13 + 4U, ctx.R0);
        ctx.R0 = 0U;
        ctx.R2 = ctx.R4;
        {
            var _tmp_72_216172782113785635 = ctx.R5;
            var _tmp_73_216172782113785891 = 0U;
            var _tmp_74_216172782113786147 = _tmp_72_216172782113785635 + _tmp_73_216172782113785891;
            ctx.N = (int)(_tmp_74_216172782113786147) < 0;
            ctx.Z = (_tmp_74_216172782113786147) == 0;
            ctx.C = (_tmp_74_216172782113786147) < (_tmp_72_216172782113785635);
            ctx.V = (((_tmp_72_216172782113785635 ^ _tmp_74_216172782113786147) & (_tmp_73_216172782113785891 ^ _tmp_74_216172782113786147)) >> 31) != 0;
            ctx.R3 = _tmp_74_216172782113786147;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134892677U;
        Funcs.Log(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134892676U)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
        // The destination record starts at SP+8, past the two Log argument slots, so the record
        // doesn't overlap them.
        ctx.R0 = ctx.R13 + 8;
        ctx.R1 = ctx.R4;
        ctx.R2 = ctx.R5;
        {
            var _tmp_110_216172782113786148 = ctx.R6;
            var _tmp_111_216172782113786404 = 0U;
            var _tmp_112_216172782113786660 = _tmp_110_216172782113786148 + _tmp_111_216172782113786404;
            ctx.N = (int)(_tmp_112_216172782113786660) < 0;
            ctx.Z = (_tmp_112_216172782113786660) == 0;
            ctx.C = (_tmp_112_216172782113786660) < (_tmp_110_216172782113786148);
            ctx.V = (((_tmp_110_216172782113786148 ^ _tmp_112_216172782113786660) & (_tmp_111_216172782113786404 ^ _tmp_112_216172782113786660)) >> 31) != 0;
            ctx.R3 = _tmp_112_216172782113786660;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134892689U;
        // GroundMap_GetStationScript stores 2 at record offset 4. The flag test below may replace
        // it.
        Funcs.GroundMap_GetStationScript(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134892688U)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // Z is set exactly when the zero-extended byte saved in R8 is 0.
        ctx.R0 = ctx.R8;
        {
            var _tmp_75_216172782113786149 = ctx.R0;
            var _tmp_76_216172782113786405 = 0U;
            var _tmp_77_216172782113786661 = _tmp_75_216172782113786149 - _tmp_76_216172782113786405;
            ctx.Z = (_tmp_77_216172782113786661) == 0;
            ctx.C = (_tmp_75_216172782113786149) >= (_tmp_76_216172782113786405);
            ctx.V = (((_tmp_75_216172782113786149 ^ _tmp_76_216172782113786405) & (_tmp_75_216172782113786149 ^ _tmp_77_216172782113786661)) >> 31) != 0;
        }
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
            ctx.R1 = ctx.R13 + 8U;
            ctx.R0 = 5U;
            // A nonzero byte changes record offset 4 (SP+12) from 2 to 5.
            Memory.Write16(ctx.R1 + 4U, (ushort)ctx.R0);
        }
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 1, 2, 1);
        ctx.R0 = 50338668U;
        ctx.R0 = Loads.Word(ctx.R0, 553656576U);
        ctx.R3 = 135362116U;
        {
            var _tmp_78_216172782113786150 = 0U;
            ctx.N = (int)(_tmp_78_216172782113786150) < 0;
            ctx.Z = (_tmp_78_216172782113786150) == 0;
            ctx.R1 = _tmp_78_216172782113786150;
        }
        // GroundScript_ExecutePP receives the fixed-address word, R1=0, the record at SP+8 and a
        // constant in R3.
        ctx.R2 = ctx.R13 + 8U;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134892715U;
        Funcs.GroundScript_ExecutePP(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134892714U)) return;
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
        // Drops the 20-byte frame so the next slot is the pushed copy of the caller's R8.
        ctx.R13 += 20;
        { // pop {r3}
            var _tmp_79_216172782113786151 = ctx.R13;
            var _tmp_80_216172782113786152 = _tmp_79_216172782113786151;
            // R8 was pushed alone, so it is restored alone through R3 before the low registers.
            ctx.R3 = Memory.Read32(_tmp_80_216172782113786152 + 0U, 3161504880U);
            ctx.R13 = _tmp_79_216172782113786151 + 4U;
        }
        ctx.R8 = ctx.R3;
        { // pop {r4, r5, r6}
            var _tmp_81_216172782113786154 = ctx.R13;
            var _tmp_82_216172782113786155 = _tmp_81_216172782113786154;
            ctx.R4 = Memory.Read32(_tmp_82_216172782113786155 + 0U, 1191200512U);
            ctx.R5 = Memory.Read32(_tmp_82_216172782113786155 + 4U, 1191200512U);
            ctx.R6 = Memory.Read32(_tmp_82_216172782113786155 + 8U, 1191200512U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp_82_216172782113786155, 3);
            ctx.R13 = _tmp_81_216172782113786154 + 12U;
        }
        { // pop {r0}
            var _tmp_83_216172782113786157 = ctx.R13;
            var _tmp_84_216172782113786158 = _tmp_83_216172782113786157;
            ctx.R0 = Memory.Read32(_tmp_84_216172782113786158 + 0U, 0U);
            ctx.R13 = _tmp_83_216172782113786157 + 4U;
        }
        var _tmp_85_216172782113786160 = ctx.R0;
        Scheduler.Cycles += CPUTiming.JumpCycles(_tmp_85_216172782113786160, (_tmp_85_216172782113786160 & 1) != 0);
        if ((_tmp_85_216172782113786160 & ~1U) != _tmp_01_216172782113783811) {
            // Same exit rule, forbidden span 0x80A4C52 to 0x80A4CC4.
            if ((_tmp_85_216172782113786160 & ~1U) - 134892626U /* 0x80A4C52 */ < 114U /* 0x80A4CC4 */) { throw Recomp.JumpError("GroundMap_ExecuteStation", 134892724U, _tmp_85_216172782113786160); }
            IndirectJump(ctx, _tmp_85_216172782113786160);
        }
    }
    /// <summary>
    /// Takes R0 narrowed to signed 16-bit, logs it, has GroundMap_GetFirstStationScript fill a
    /// 12-byte local record, writes 2, 0 and 0 into offsets 4, 6 and 8, and passes the record to
    /// GroundScript_ExecutePP.
    /// </summary>
    public static void GroundMap_ExecuteEnter(RecompContext ctx/* r15 */) {
        #pragma warning disable CS0164
        var _tmp_01_216172782113783812 = ctx.R14 & ~1U;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 2, 2, 0, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        { // push {r4, r14}
            var _tmp_86_216172782113784064 = ctx.R13;
            var _tmp_87_216172782113783808 = _tmp_86_216172782113784064 - 8U;
            Memory.Write32(_tmp_87_216172782113783808 + 0U, ctx.R4);
            Memory.Write32(_tmp_87_216172782113783808 + 4U, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp_87_216172782113783808, 2);
            ctx.R13 = _tmp_86_216172782113784064 - 8U;
        }
        // Allocates the 12-byte local record at [SP]. It stays reserved until
        // GroundScript_ExecutePP returns.
        ctx.R13 -= 12;
        ctx.R4 = ctx.R0;
        { // lsl r4, r4, #16; asr r4, r4, #16
            var _tmp_88_216172782113784066 = ctx.R4;
            var _tmp_89_216172782113783074 = _tmp_88_216172782113784066 << 16;
            var _tmp_90_216172782113783330 = (uint)(((int)(_tmp_89_216172782113783074)) >> 16);
            ctx.R4 = _tmp_90_216172782113783330;
        }
        // Log arguments are R0=0, R1=constant and R2=the narrowed value.
        ctx.R1 = 135362128U;
        ctx.R0 = 0U;
        {
            var _tmp_91_216172782113783586 = ctx.R4;
            var _tmp_92_216172782113783842 = 0U;
            var _tmp_93_216172782113784098 = _tmp_91_216172782113783586 + _tmp_92_216172782113783842;
            ctx.N = (int)(_tmp_93_216172782113784098) < 0;
            ctx.Z = (_tmp_93_216172782113784098) == 0;
            ctx.C = (_tmp_93_216172782113784098) < (_tmp_91_216172782113783586);
            ctx.V = (((_tmp_91_216172782113783586 ^ _tmp_93_216172782113784098) & (_tmp_92_216172782113783842 ^ _tmp_93_216172782113784098)) >> 31) != 0;
            ctx.R2 = _tmp_93_216172782113784098;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134892761U;
        Funcs.Log(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134892760U)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        // The record address goes in R0 as the destination argument, and the narrowed value goes
        // in R1.
        ctx.R0 = ctx.R13;
        {
            var _tmp_94_216172782113784100 = ctx.R4;
            var _tmp_95_216172782113784356 = 0U;
            var _tmp_96_216172782113784612 = _tmp_94_216172782113784100 + _tmp_95_216172782113784356;
            ctx.N = (int)(_tmp_96_216172782113784612) < 0;
            ctx.Z = (_tmp_96_216172782113784612) == 0;
            ctx.C = (_tmp_96_216172782113784612) < (_tmp_94_216172782113784100);
            ctx.V = (((_tmp_94_216172782113784100 ^ _tmp_96_216172782113784612) & (_tmp_95_216172782113784356 ^ _tmp_96_216172782113784612)) >> 31) != 0;
            ctx.R1 = _tmp_96_216172782113784612;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134892769U;
        Funcs.GroundMap_GetFirstStationScript(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134892768U)) return;
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 4, 2, 4, 0);
        // Rewrites the record's trailing fields: halfword 2 at +4, halfword 0 at +6 and byte 0 at
        // +8. R2 and R3 are zeroed first to supply those stored values.
        ctx.R1 = ctx.R13;
        ctx.R3 = 0U;
        ctx.R2 = 0U;
        ctx.R0 = 2U;
        Memory.Write16(ctx.R1 + 4U, (ushort)ctx.R0);
        ctx.R0 = ctx.R13;
        Memory.Write16(ctx.R0 + 6U, (ushort)ctx.R2);
        Memory.Write8(ctx.R0 + 8U, (byte)ctx.R3);
        // GroundScript_ExecutePP receives the fixed-address word, R1=0, the record at SP and a
        // constant in R3.
        ctx.R0 = 50338668U;
        ctx.R0 = Loads.Word(ctx.R0, 553656576U);
        ctx.R3 = 135362200U;
        {
            var _tmp_97_216172782113784101 = 0U;
            ctx.N = (int)(_tmp_97_216172782113784101) < 0;
            ctx.Z = (_tmp_97_216172782113784101) == 0;
            ctx.R1 = _tmp_97_216172782113784101;
        }
        ctx.R2 = ctx.R13;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134892799U;
        Funcs.GroundScript_ExecutePP(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134892798U)) return;
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
        ctx.R13 += 12;
        { // pop {r4}
            var _tmp_98_216172782113784103 = ctx.R13;
            var _tmp_99_216172782113784104 = _tmp_98_216172782113784103;
            ctx.R4 = Memory.Read32(_tmp_99_216172782113784104 + 0U, 1191200512U);
            ctx.R13 = _tmp_98_216172782113784103 + 4U;
        }
        { // pop {r0}
            var _tmp_100_216172782113784106 = ctx.R13;
            var _tmp_101_216172782113784107 = _tmp_100_216172782113784106;
            ctx.R0 = Memory.Read32(_tmp_101_216172782113784107 + 0U, 0U);
            ctx.R13 = _tmp_100_216172782113784106 + 4U;
        }
        var _tmp_102_216172782113784109 = ctx.R0;
        Scheduler.Cycles += CPUTiming.JumpCycles(_tmp_102_216172782113784109, (_tmp_102_216172782113784109 & 1) != 0);
        if ((_tmp_102_216172782113784109 & ~1U) != _tmp_01_216172782113783812) {
            // Same exit rule, forbidden span 0x80A4CC6 to 0x80A4D14.
            if ((_tmp_102_216172782113784109 & ~1U) - 134892742U /* 0x80A4CC6 */ < 78U /* 0x80A4D14 */) { throw Recomp.JumpError("GroundMap_ExecuteEnter", 134892804U, _tmp_102_216172782113784109); }
            IndirectJump(ctx, _tmp_102_216172782113784109);
        }
    }
    /// <summary>
    /// Reads the word at a fixed guest address, passes it to Action_SavedStateIsNot0, and returns
    /// the low byte of that call's R0 result in R0.
    /// </summary>
    public static void sub_80A4D14(RecompContext ctx/* r15 */) {
        #pragma warning disable CS0164
        var _tmp_01_216172782113783813 = ctx.R14 & ~1U;
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 2, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        { // push {r14}
            var _tmp_103_216172782113784350 = ctx.R13;
            Memory.Write32(_tmp_103_216172782113784350 - 4, ctx.R14);
            ctx.R13 = _tmp_103_216172782113784350 - 4;
        }
        ctx.R0 = 50338668U;
        // The loaded word becomes the only argument, in R0.
        ctx.R0 = Loads.Word(ctx.R0, 4239260845U);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134892831U;
        Funcs.Action_SavedStateIsNot0(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134892830U)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
        { // lsl r0, r0, #24; lsr r0, r0, #24
            // Keeps only the low byte, so 0x101 becomes 0x01. Z reflects that byte. C always ends
            // up clear because bit 23 of a value shifted left by 24 is zero.
            var _tmp_104_216172782113783075 = ctx.R0;
            var _tmp_105_216172782113783331 = _tmp_104_216172782113783075 << 24;
            var _tmp_106_216172782113783587 = _tmp_105_216172782113783331 >> 24;
            ctx.N = (int)(_tmp_106_216172782113783587) < 0;
            ctx.Z = (_tmp_106_216172782113783587) == 0;
            ctx.C = ((_tmp_105_216172782113783331 & 0x800000U) != 0);
            ctx.R0 = _tmp_106_216172782113783587;
        }
        { // pop {r1}
            var _tmp_107_216172782113783589 = ctx.R13;
            var _tmp_108_216172782113783590 = _tmp_107_216172782113783589;
            // The return address is popped into R1 rather than R0, so the byte result in R0
            // reaches the caller.
            ctx.R1 = Memory.Read32(_tmp_108_216172782113783590 + 0U, 0U);
            ctx.R13 = _tmp_107_216172782113783589 + 4U;
        }
        var _tmp_109_216172782113783593 = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(_tmp_109_216172782113783593, (_tmp_109_216172782113783593 & 1) != 0);
        if ((_tmp_109_216172782113783593 & ~1U) != _tmp_01_216172782113783813) {
            // Same exit rule as the other routines, forbidden span 0x80A4D16 to 0x80A4D2C.
            if ((_tmp_109_216172782113783593 & ~1U) - 134892822U /* 0x80A4D16 */ < 22U /* 0x80A4D2C */) { throw Recomp.JumpError("sub_80A4D14", 134892836U, _tmp_109_216172782113783593); }
            IndirectJump(ctx, _tmp_109_216172782113783593);
        }
    }
}
#endregion

    }
}
