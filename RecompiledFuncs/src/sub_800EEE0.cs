/*
 * Five routines that each push the return address held in R14 onto the stack at R13, narrow the
 * value in R0 and pass it through one or two helper calls, then pop the saved address and jump to
 * it. Every step adds its cost to Scheduler.Cycles, and once that reaches Scheduler.NextEvent,
 * pending events are handled before the body runs. After each helper call a routine checks
 * Recomp.IsUnwinding and returns at once unless Recomp.TryResumeAt accepts its resume point, so an
 * unwind can leave a routine midway. All five make sub_800EE5C their last call.
 */
using AGBModern;
using LibRecomp;
using System.Runtime.Intrinsics;
namespace RecompiledFuncs {
    using Byte2 = Vector128<byte>;
    using Ubyte2 = Vector128<byte>;
    using Short2 = Vector128<short>;
    using Ushort2 = Vector128<ushort>;
    using Int2 = Vector128<int>;
    using Uint2 = Vector128<uint>;
    using Long2 = Vector128<long>;
    using Ulong2 = Vector128<ulong>;
    using Float2 = Vector128<float>;
    using Double2 = Vector128<double>;
    using Byte4 = Vector256<byte>;
    using Ubyte4 = Vector256<byte>;
    using Short4 = Vector256<short>;
    using Ushort4 = Vector256<ushort>;
    using Int4 = Vector256<int>;
    using Uint4 = Vector256<uint>;
    using Long4 = Vector256<long>;
    using Ulong4 = Vector256<ulong>;
    using Float4 = Vector256<float>;
    using Double4 = Vector256<double>;
    public static partial class Funcs {
    public static partial class Original {
    /// <summary>
    /// Keeps the low 16 bits of R0 and calls sub_800ECB8 with them. It then loads the signed
    /// halfword at offset 4 from the address that call leaves in R0 and passes it to sub_800EE5C.
    /// </summary>
    public static void sub_800EEE0(LibRecomp.RecompContext ctx) {
    // This is the return address with bit 0 cleared. The epilogue compares the popped address
    // against it to choose between a plain return and an indirect jump.
    uint ra = ctx.R14 & ~1u;
    // The entry cost is added first, and events are serviced before the body changes any register
    // or memory.
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    uint v_3 = ctx.R13;
    // Pushes R14 at R13 minus 4 and moves R13 down. The pop at the end reads from R13 as it is
    // then, so the helpers must leave R13 where this push put it.
    Memory.Write32(v_3 - 4, ctx.R14);
    ctx.R13 = v_3 - 4;
    // Shifting left and then right by 16 zero-extends the low halfword, so 0x00012345 becomes
    // 0x00002345. N can never be set afterwards.
    ctx.R0 = (ctx.R0 << 16);
    uint u_1_16 = ctx.R0 >> 16;
    ctx.N = (int)u_1_16 < 0;
    ctx.Z = u_1_16 == 0;
    ctx.C = (ctx.R0 & 0x8000) != 0;
    ctx.R0 = u_1_16;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // R14 gets an odd value marking the resume point. The TryResumeAt argument below is that value
    // minus one, which is the same value with bit 0 cleared.
    ctx.R14 = 134278891;
    Funcs.sub_800ECB8(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134278890)) {
        return;
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
    uint u_4 = 4;
    ctx.N = (int)u_4 < 0;
    ctx.Z = u_4 == 0;
    ctx.R1 = u_4;
    // After this, R1 keeps the constant 4, and N and Z describe that constant rather than the
    // loaded halfword.
    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xFFB5FFB5);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134278899;
    Funcs.sub_800EE5C(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134278898)) {
        return;
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
    uint v_4 = ctx.R13;
    uint baseAddr = v_4;
    uint addr = baseAddr + 0;
    // Pops the saved return address into R0, overwriting the value left by sub_800EE5C, and brings
    // R13 back to its entry value.
    ctx.R0 = Memory.Read32(addr, 0);
    ctx.R13 = v_4 + 4;
    uint temp_r0 = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0, (temp_r0 & 1) != 0);
    // If the popped address matches ra, the method just returns to its C# caller. Otherwise the
    // unsigned subtraction works as a range test. For 134278880, subtracting 134278882 wraps to
    // about 4.29 billion, so the code calls IndirectJump. For 134278890 the difference is 8, so it
    // throws JumpError.
    if ((temp_r0 & ~1u) != ra) {
        if ((temp_r0 & ~1u) - 134278882u < 20) {
            throw Recomp.JumpError("sub_800EEE0", 134278900, temp_r0);
        } else
        Recomp.IndirectJump(ctx, temp_r0);
    }
}

/// <summary>
/// Same shape as sub_800EEE0, except that the signed halfword is read at offset 2 from the address
/// returned by sub_800ECB8.
/// </summary>
public static void sub_800EEF8(LibRecomp.RecompContext ctx) {
    uint ra = ctx.R14 & ~1u;
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    uint v_3 = ctx.R13;
    Memory.Write32(v_3 - 4, ctx.R14);
    ctx.R13 = v_3 - 4;
    ctx.R0 = (ctx.R0 << 16);
    uint u_1_16 = ctx.R0 >> 16;
    ctx.N = (int)u_1_16 < 0;
    ctx.Z = u_1_16 == 0;
    ctx.C = (ctx.R0 & 0x8000) != 0;
    ctx.R0 = u_1_16;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134278915;
    Funcs.sub_800ECB8(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134278914)) {
        return;
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
    uint u_4 = 2;
    ctx.N = (int)u_4 < 0;
    ctx.Z = u_4 == 0;
    ctx.R1 = u_4;
    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xFFA9FFA9);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134278923;
    Funcs.sub_800EE5C(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134278922)) {
        return;
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
    uint v_4 = ctx.R13;
    uint baseAddr = v_4;
    uint addr = baseAddr + 0;
    ctx.R0 = Memory.Read32(addr, 0);
    ctx.R13 = v_4 + 4;
    uint temp_r0_2 = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_2, (temp_r0_2 & 1) != 0);
    if ((temp_r0_2 & ~1u) != ra) {
        if ((temp_r0_2 & ~1u) - 134278906u < 20) {
            // The return-address window here starts at 134278906 and is 20 wide. Every routine
            // checks against its own fixed start.
            throw Recomp.JumpError("sub_800EEF8", 134278924, temp_r0_2);
        } else
        Recomp.IndirectJump(ctx, temp_r0_2);
    }
}

/// <summary>
/// Same shape as sub_800EEE0, except that the signed halfword is read at offset 6 from the address
/// returned by sub_800ECB8.
/// </summary>
public static void sub_800EF10(LibRecomp.RecompContext ctx) {
    uint ra = ctx.R14 & ~1u;
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    uint v_3 = ctx.R13;
    Memory.Write32(v_3 - 4, ctx.R14);
    ctx.R13 = v_3 - 4;
    ctx.R0 = (ctx.R0 << 16);
    uint u_1_16 = ctx.R0 >> 16;
    ctx.N = (int)u_1_16 < 0;
    ctx.Z = u_1_16 == 0;
    ctx.C = (ctx.R0 & 0x8000) != 0;
    ctx.R0 = u_1_16;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134278939;
    Funcs.sub_800ECB8(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134278938)) {
        return;
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
    uint u_4 = 6;
    ctx.N = (int)u_4 < 0;
    ctx.Z = u_4 == 0;
    ctx.R1 = u_4;
    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xFF9DFF9D);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134278947;
    Funcs.sub_800EE5C(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134278946)) {
        return;
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
    uint v_4 = ctx.R13;
    uint baseAddr = v_4;
    uint addr = baseAddr + 0;
    ctx.R0 = Memory.Read32(addr, 0);
    ctx.R13 = v_4 + 4;
    uint temp_r0_3 = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_3, (temp_r0_3 & 1) != 0);
    if ((temp_r0_3 & ~1u) != ra) {
        if ((temp_r0_3 & ~1u) - 134278930u < 20) {
            throw Recomp.JumpError("sub_800EF10", 134278948, temp_r0_3);
        } else
        Recomp.IndirectJump(ctx, temp_r0_3);
    }
}

/// <summary>
/// Takes the low byte of R0, calls GetTrapEffect with it, sign-extends the low halfword of the
/// result and passes that to sub_800EE5C.
/// </summary>
public static void sub_800EF28(LibRecomp.RecompContext ctx) {
    uint ra = ctx.R14 & ~1u;
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    uint v_3 = ctx.R13;
    Memory.Write32(v_3 - 4, ctx.R14);
    ctx.R13 = v_3 - 4;
    // Shifting by 24 both ways keeps only bits 0 to 7, so 0x1FF becomes 0xFF before GetTrapEffect
    // sees it.
    ctx.R0 = (ctx.R0 << 24);
    uint u_1_24 = ctx.R0 >> 24;
    ctx.N = (int)u_1_24 < 0;
    ctx.Z = u_1_24 == 0;
    ctx.C = (ctx.R0 & 0x800000) != 0;
    ctx.R0 = u_1_24;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134278963;
    Funcs.GetTrapEffect(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134278962)) {
        return;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    ctx.R0 = (ctx.R0 << 16);
    // The arithmetic shift copies bit 15 upward. A result of 0x0000FFFE becomes 0xFFFFFFFE, which
    // is read as -2, while 0x00017FFF becomes 0x00007FFF.
    uint u_16_0 = (uint)((int)ctx.R0 >> 16);
    ctx.N = (int)u_16_0 < 0;
    ctx.Z = u_16_0 == 0;
    ctx.C = (ctx.R0 & 0x8000) != 0;
    ctx.R0 = u_16_0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134278971;
    Funcs.sub_800EE5C(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134278970)) {
        return;
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
    uint v_4 = ctx.R13;
    uint baseAddr = v_4;
    uint addr = baseAddr + 0;
    ctx.R0 = Memory.Read32(addr, 0);
    ctx.R13 = v_4 + 4;
    uint temp_r0_4 = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_4, (temp_r0_4 & 1) != 0);
    if ((temp_r0_4 & ~1u) != ra) {
        if ((temp_r0_4 & ~1u) - 134278954u < 20) {
            throw Recomp.JumpError("sub_800EF28", 134278972, temp_r0_4);
        } else
        Recomp.IndirectJump(ctx, temp_r0_4);
    }
}

/// <summary>
/// Chooses a helper by the low byte of R1: zero calls sub_800ED0C, and any other value calls
/// sub_800ECF8. Either helper gets the zero-extended low byte of R0, and its result is
/// sign-extended from 16 bits before going to sub_800EE5C.
/// </summary>
public static void sub_800EF40(LibRecomp.RecompContext ctx) {
    uint ra = ctx.R14 & ~1u;
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    uint v_3 = ctx.R13;
    Memory.Write32(v_3 - 4, ctx.R14);
    ctx.R13 = v_3 - 4;
    ctx.R0 = (ctx.R0 << 24);
    ctx.R0 = ctx.R0 >> 24;
    // Moving R1's low byte to the top discards bits 8 to 31, so the compare with zero tests only
    // that byte. For example, R1 = 0x100 compares as zero. R1 stays shifted afterwards, and C
    // always ends up set because any unsigned value is at least zero.
    ctx.R1 = (ctx.R1 << 24);
    uint temp_r1 = ctx.R1;
    uint temp_r0 = 0;
    uint temp_r1_2 = temp_r1 - temp_r0;
    ctx.N = (int)temp_r1_2 < 0;
    ctx.Z = temp_r1_2 == 0;
    ctx.C = temp_r1 >= temp_r0;
    ctx.V = (int)((temp_r1 ^ temp_r0) & (temp_r1 ^ temp_r1_2)) < 0;
    // Each path adds its own fetch cost. The non-zero path jumps past the sub_800ED0C call, and
    // both paths meet at L_800EF72.
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L_800EF62;
    } else
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134278993;
    Funcs.sub_800ECF8(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134278992)) {
        return;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // Skips the sub_800ED0C block so that only one of the two helpers runs.
    goto L_800EF72;
L_800EF62:    ;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134278999;
    Funcs.sub_800ED0C(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134278998)) {
        return;
    }
L_800EF72:    ;
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    // Same sign extension as in sub_800EF28, applied to whichever helper's result is in R0.
    ctx.R0 = (ctx.R0 << 16);
    uint u_16_0 = (uint)((int)ctx.R0 >> 16);
    ctx.N = (int)u_16_0 < 0;
    ctx.Z = u_16_0 == 0;
    ctx.C = (ctx.R0 & 0x8000) != 0;
    ctx.R0 = u_16_0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134279007;
    Funcs.sub_800EE5C(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134279006)) {
        return;
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
    uint v_4 = ctx.R13;
    uint baseAddr = v_4;
    uint addr = baseAddr + 0;
    ctx.R0 = Memory.Read32(addr, 0);
    ctx.R13 = v_4 + 4;
    uint temp_r0_5 = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_5, (temp_r0_5 & 1) != 0);
    if ((temp_r0_5 & ~1u) != ra) {
        // This is the same return test as the other routines, but the window is 32 wide, starting
        // at 134278978.
        if ((temp_r0_5 & ~1u) - 134278978u < 32) {
            throw Recomp.JumpError("sub_800EF40", 134279008, temp_r0_5);
        } else
        Recomp.IndirectJump(ctx, temp_r0_5);
    }
}
    }
    }
}
