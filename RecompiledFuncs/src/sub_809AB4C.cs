/*
 * Three routines work on a shared RecompContext register set, the global Scheduler cycle counter
 * and Memory. Each one saves R4–R6 and R14 and sign-extends two 16-bit arguments. From the first
 * argument it builds a record pointer with a 36-byte stride in R6, then calls sub_809A8B8. When
 * the low byte of that result is nonzero, it fills a buffer at an 80-byte stride with
 * CopyCyanMonsterNametoBuffer, then fills a second buffer with one more call, and returns 1 in R0;
 * otherwise it returns 0. On exit it pops the saved return address and compares it with the
 * caller's R14 to choose between a plain return and an indirect jump.
 */
namespace RecompiledFuncs {

using AGBModern;
using LibRecomp;
public static partial class Funcs {
public static partial class Original {
public static void sub_809AB4C(RecompContext ctx) {
    // The caller's return address is captured at entry with bit 0 cleared. The exit path compares
    // the popped address against this value, so it must be read before R14 is overwritten for the
    // first call.
    var returnAddress = ctx.R14 & ~1u;
    // Entry cycles are charged once up front, and pending scheduler events are handled only here,
    // not after the inner calls.
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(10, 3, 4, 0, 3);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    // Pushes R4, R5, R6 and R14 as four words below the stack pointer, lowest register at the
    // lowest address. R13 is lowered only after all four writes.
    var temp_r13 = ctx.R13;
    var temp_r13_1 = temp_r13 - 16U;
    Memory.Write32(temp_r13_1, ctx.R4);
    Memory.Write32(temp_r13_1 + 4U, ctx.R5);
    Memory.Write32(temp_r13_1 + 8U, ctx.R6);
    Memory.Write32(temp_r13_1 + 12U, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_1, 4);
    ctx.R13 = temp_r13 - 16U;
    // A left shift by 16 followed by an arithmetic right shift sign-extends the low halfword. For
    // example, 0x0001FFFF becomes 0xFFFFFFFF (-1) and 0x00000005 stays 5.
    ctx.R0 = ctx.R0 << 0x10;
    ctx.R5 = (uint)((int)ctx.R0 >> 0x10);
    ctx.R1 = ctx.R1 << 0x10;
    ctx.R1 = (uint)((int)ctx.R1 >> 0x10);
    ctx.R2 = 50338660U;
    // The offset is ((R5*8)+R5)*4 + 1084, which is 36*R5 + 1084. For R5 = 3 that gives 108 + 1084
    // = 1192.
    ctx.R0 = ctx.R5 << 3;
    ctx.R0 = ctx.R0 + ctx.R5;
    ctx.R0 = ctx.R0 << 2;
    ctx.R3 = 1084U;
    ctx.R0 = ctx.R0 + ctx.R3;
    ctx.R2 = Loads.Word(ctx.R2, 472390696U);
    // R6 holds the record pointer because R6 was saved on entry, so its value survives the calls
    // below.
    ctx.R6 = ctx.R2 + ctx.R0;
    // Adding zero copies R5 into R0 and sets flags. N and Z follow the value, while C and V always
    // come out false because x+0 never wraps.
    var temp_r5 = ctx.R5;
    var temp_r0 = 0U;
    var temp_r0_1 = temp_r5 + temp_r0;
    ctx.N = (int)(temp_r0_1) < 0;
    ctx.Z = temp_r0_1 == 0U;
    ctx.C = temp_r0_1 < temp_r5;
    ctx.V = (int)((temp_r5 ^ temp_r0_1) & (temp_r0 ^ temp_r0_1)) < 0;
    ctx.R0 = temp_r0_1;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // R14 gets the address just past the call with bit 0 set. If an unwind is in progress and
    // cannot resume at that address, the routine returns at once and skips the restore and exit
    // code.
    ctx.R14 = 0x809AB6D;
    sub_809A8B8(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809AB6C)) {
        return;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // Shifting left by 24 keeps only the low byte of the result for the zero test. For example, a
    // result of 0x100 counts as zero and takes the else branch.
    ctx.R0 = ctx.R0 << 0x18;
    var temp_r0_2 = ctx.R0;
    var temp_r1 = 0U;
    var temp_r1_1 = temp_r0_2 - temp_r1;
    ctx.Z = temp_r1_1 == 0U;
    ctx.C = temp_r0_2 >= temp_r1;
    ctx.V = (int)((temp_r0_2 ^ temp_r1) & (temp_r0_2 ^ temp_r1_1)) < 0;
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        Scheduler.Cycles += (2 + CPUTiming.ROMFetch(5, 1, 3, 0, 2));
        // R4 = ((R5*4)+R5)*16, which is 80*R5. For R5 = 3 that is 240. It is used as the offset
        // into both buffers.
        ctx.R4 = ctx.R5 << 2;
        ctx.R4 = ctx.R4 + ctx.R5;
        ctx.R4 = ctx.R4 << 4;
        ctx.R0 = 33742744U;
        var temp_r4 = ctx.R4;
        var temp_r0_3 = ctx.R0;
        var temp_ip = temp_r4 + temp_r0_3;
        ctx.C = temp_ip < temp_r4;
        ctx.V = (int)((temp_r4 ^ temp_ip) & (temp_r0_3 ^ temp_ip)) < 0;
        ctx.R0 = temp_ip;
        var temp_r2 = 2U;
        ctx.N = (int)(temp_r2) < 0;
        ctx.Z = temp_r2 == 0U;
        ctx.R2 = temp_r2;
        // The signed halfword at R6+2 becomes the second argument, and R0 already holds the first
        // buffer address.
        ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 4273733307U);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x809AB93;
        CopyCyanMonsterNametoBuffer(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809AB92)) {
            return;
        }
        Scheduler.Cycles += (2 + CPUTiming.ROMFetch(4, 2, 2, 0, 2));
        ctx.R0 = 33743544U;
        // The second buffer base is 800 bytes above the first one (33743544 - 33742744), at the
        // same 80*R5 offset.
        ctx.R4 = ctx.R4 + ctx.R0;
        // R1 is set before the flag-setting move into R0, so strcpy receives this fixed address as
        // its second argument.
        ctx.R1 = 135356796U;
        var temp_r4_1 = ctx.R4;
        var temp_r0_4 = 0U;
        var temp_r0_5 = temp_r4_1 + temp_r0_4;
        ctx.N = (int)(temp_r0_5) < 0;
        ctx.Z = temp_r0_5 == 0U;
        ctx.C = temp_r0_5 < temp_r4_1;
        ctx.V = (int)((temp_r4_1 ^ temp_r0_5) & (temp_r0_4 ^ temp_r0_5)) < 0;
        ctx.R0 = temp_r0_5;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x809AB9F;
        strcpy(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809AB9E)) {
            return;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        // Returns 1 when the lookup byte was nonzero and both buffers were written.
        var temp_r0_6 = 1U;
        ctx.N = (int)(temp_r0_6) < 0;
        ctx.Z = temp_r0_6 == 0U;
        ctx.R0 = temp_r0_6;
    } else {
        // When the low byte is zero, neither buffer is touched and R0 is returned as 0.
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        var temp_r0_7 = 0U;
        ctx.N = (int)(temp_r0_7) < 0;
        ctx.Z = temp_r0_7 == 0U;
        ctx.R0 = temp_r0_7;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1));
    var temp_r13_2 = ctx.R13;
    var temp_r13_3 = temp_r13_2;
    // Restores R4–R6 from the same slots the prologue wrote and charges the sequential-access
    // discount for three reads.
    ctx.R4 = Memory.Read32(temp_r13_3, 0x47084708U);
    ctx.R5 = Memory.Read32(temp_r13_3 + 4U, 0x47084708U);
    ctx.R6 = Memory.Read32(temp_r13_3 + 8U, 0x47084708U);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_3, 3);
    ctx.R13 = temp_r13_2 + 12U;
    var temp_r13_4 = ctx.R13;
    var temp_r13_5 = temp_r13_4;
    // The saved R14 is popped into R1, not R14, so R1 is overwritten on every exit path.
    ctx.R1 = Memory.Read32(temp_r13_5, 0U);
    ctx.R13 = temp_r13_4 + 4U;
    var pc = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(pc, (pc & 1U) != 0);
    // A popped address equal to the entry return address means a normal return to the caller.
    if ((pc & ~1u) != returnAddress) {
        // The unsigned subtraction is true only for targets from 0x809AB4E up to but not including
        // 0x809ABB4 (0x809AB4E + 0x66). Addresses below the start wrap to large values and fail
        // the test, so a jump back inside this routine throws instead of dispatching.
        if ((pc & ~1u) - 0x809AB4EU < 0x66U) {
            throw Recomp.JumpError("sub_809AB4C", 0x809ABA4, pc);
        }
        // Any other target is passed to IndirectJump with the current register state.
        Recomp.IndirectJump(ctx, pc);
    }
}
/// <summary>
/// Prologue, record lookup and return values match sub_809AB4C. The difference is that the first
/// buffer address is kept in R5 so the second call can copy from it.
/// </summary>
public static void sub_809ABB4(RecompContext ctx) {
    var returnAddress = ctx.R14 & ~1u;
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(10, 3, 4, 0, 3);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    var temp_r13 = ctx.R13;
    var temp_r13_1 = temp_r13 - 16U;
    Memory.Write32(temp_r13_1, ctx.R4);
    Memory.Write32(temp_r13_1 + 4U, ctx.R5);
    Memory.Write32(temp_r13_1 + 8U, ctx.R6);
    Memory.Write32(temp_r13_1 + 12U, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_1, 4);
    ctx.R13 = temp_r13 - 16U;
    ctx.R0 = ctx.R0 << 0x10;
    ctx.R5 = (uint)((int)ctx.R0 >> 0x10);
    ctx.R1 = ctx.R1 << 0x10;
    ctx.R1 = (uint)((int)ctx.R1 >> 0x10);
    ctx.R2 = 50338660U;
    ctx.R0 = ctx.R5 << 3;
    ctx.R0 = ctx.R0 + ctx.R5;
    ctx.R0 = ctx.R0 << 2;
    ctx.R3 = 1084U;
    ctx.R0 = ctx.R0 + ctx.R3;
    ctx.R2 = Loads.Word(ctx.R2, 472390696U);
    ctx.R6 = ctx.R2 + ctx.R0;
    var temp_r5 = ctx.R5;
    var temp_r0 = 0U;
    var temp_r0_1 = temp_r5 + temp_r0;
    ctx.N = (int)(temp_r0_1) < 0;
    ctx.Z = temp_r0_1 == 0U;
    ctx.C = temp_r0_1 < temp_r5;
    ctx.V = (int)((temp_r5 ^ temp_r0_1) & (temp_r0 ^ temp_r0_1)) < 0;
    ctx.R0 = temp_r0_1;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x809ABD5;
    sub_809A8B8(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809ABD4)) {
        return;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R0 << 0x18;
    var temp_r0_2 = ctx.R0;
    var temp_r1 = 0U;
    var temp_r1_1 = temp_r0_2 - temp_r1;
    ctx.Z = temp_r1_1 == 0U;
    ctx.C = temp_r0_2 >= temp_r1;
    ctx.V = (int)((temp_r0_2 ^ temp_r1) & (temp_r0_2 ^ temp_r1_1)) < 0;
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        Scheduler.Cycles += (2 + CPUTiming.ROMFetch(7, 1, 2, 0, 2));
        ctx.R4 = ctx.R5 << 2;
        ctx.R4 = ctx.R4 + ctx.R5;
        ctx.R4 = ctx.R4 << 4;
        // R5 is reused for the first buffer address, since the sign-extended index is no longer
        // needed once R4 holds 80*R5.
        ctx.R5 = 33742744U;
        ctx.R5 = ctx.R4 + ctx.R5;
        ctx.R0 = 2U;
        // The signed halfword at R6+2 goes in R1 before R0 is set from R5, so
        // CopyCyanMonsterNametoBuffer gets the buffer in R0 and the halfword in R1.
        ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 4159895538U);
        var temp_r5_1 = ctx.R5;
        var temp_r0_3 = 0U;
        var temp_r0_4 = temp_r5_1 + temp_r0_3;
        ctx.N = (int)(temp_r0_4) < 0;
        ctx.Z = temp_r0_4 == 0U;
        ctx.C = temp_r0_4 < temp_r5_1;
        ctx.V = (int)((temp_r5_1 ^ temp_r0_4) & (temp_r0_3 ^ temp_r0_4)) < 0;
        ctx.R0 = temp_r0_4;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x809ABFD;
        CopyCyanMonsterNametoBuffer(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809ABFC)) {
            return;
        }
        Scheduler.Cycles += (1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1));
        ctx.R0 = 33743544U;
        ctx.R4 = ctx.R4 + ctx.R0;
        // Here the destination is the second buffer in R0 and the source in R1 is the first buffer
        // filled just above. The text written by the previous call is therefore duplicated into
        // the second buffer.
        ctx.R0 = ctx.R4;
        var temp_r4_1 = ctx.R5;
        var temp_r0_5 = 0U;
        var temp_r0_6 = temp_r4_1 + temp_r0_5;
        ctx.N = (int)(temp_r0_6) < 0;
        ctx.Z = temp_r0_6 == 0U;
        ctx.C = temp_r0_6 < temp_r4_1;
        ctx.V = (int)((temp_r4_1 ^ temp_r0_6) & (temp_r0_5 ^ temp_r0_6)) < 0;
        ctx.R1 = temp_r0_6;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x809AC09;
        strcpy(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809AC08)) {
            return;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        var temp_r0_7 = 1U;
        ctx.N = (int)(temp_r0_7) < 0;
        ctx.Z = temp_r0_7 == 0U;
        ctx.R0 = temp_r0_7;
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        var temp_r0_8 = 0U;
        ctx.N = (int)(temp_r0_8) < 0;
        ctx.Z = temp_r0_8 == 0U;
        ctx.R0 = temp_r0_8;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1));
    var temp_r13_2 = ctx.R13;
    var temp_r13_3 = temp_r13_2;
    ctx.R4 = Memory.Read32(temp_r13_3, 0x47084708U);
    ctx.R5 = Memory.Read32(temp_r13_3 + 4U, 0x47084708U);
    ctx.R6 = Memory.Read32(temp_r13_3 + 8U, 0x47084708U);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_3, 3);
    ctx.R13 = temp_r13_2 + 12U;
    var temp_r13_4 = ctx.R13;
    var temp_r13_5 = temp_r13_4;
    ctx.R1 = Memory.Read32(temp_r13_5, 0xDF98DF98U);
    ctx.R13 = temp_r13_4 + 4U;
    var pc = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(pc, (pc & 1U) != 0);
    if ((pc & ~1u) != returnAddress) {
        // A target counts as inside this routine from 0x809ABB6 up to but not including 0x809AC18
        // (0x809ABB6 + 0x62).
        if ((pc & ~1u) - 0x809ABB6U < 0x62U) {
            throw Recomp.JumpError("sub_809ABB4", 0x809AC0E, pc);
        }
        Recomp.IndirectJump(ctx, pc);
    }
}
/// <summary>
/// Prologue, record lookup, first buffer fill and return values match sub_809AB4C. The second
/// buffer is filled by sub_80A8EC0 instead of strcpy.
/// </summary>
public static void sub_809AC18(RecompContext ctx) {
    var returnAddress = ctx.R14 & ~1u;
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(10, 3, 4, 0, 3);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    var temp_r13 = ctx.R13;
    var temp_r13_1 = temp_r13 - 16U;
    Memory.Write32(temp_r13_1, ctx.R4);
    Memory.Write32(temp_r13_1 + 4U, ctx.R5);
    Memory.Write32(temp_r13_1 + 8U, ctx.R6);
    Memory.Write32(temp_r13_1 + 12U, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_1, 4);
    ctx.R13 = temp_r13 - 16U;
    ctx.R0 = ctx.R0 << 0x10;
    ctx.R5 = (uint)((int)ctx.R0 >> 0x10);
    ctx.R1 = ctx.R1 << 0x10;
    ctx.R1 = (uint)((int)ctx.R1 >> 0x10);
    ctx.R2 = 50338660U;
    ctx.R0 = ctx.R5 << 3;
    ctx.R0 = ctx.R0 + ctx.R5;
    ctx.R0 = ctx.R0 << 2;
    ctx.R3 = 1084U;
    ctx.R0 = ctx.R0 + ctx.R3;
    ctx.R2 = Loads.Word(ctx.R2, 472390696U);
    ctx.R6 = ctx.R2 + ctx.R0;
    var temp_r5 = ctx.R5;
    var temp_r0 = 0U;
    var temp_r0_1 = temp_r5 + temp_r0;
    ctx.N = (int)(temp_r0_1) < 0;
    ctx.Z = temp_r0_1 == 0U;
    ctx.C = temp_r0_1 < temp_r5;
    ctx.V = (int)((temp_r5 ^ temp_r0_1) & (temp_r0 ^ temp_r0_1)) < 0;
    ctx.R0 = temp_r0_1;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x809AC39;
    sub_809A8B8(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809AC38)) {
        return;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R0 << 0x18;
    var temp_r0_2 = ctx.R0;
    var temp_r1 = 0U;
    var temp_r1_1 = temp_r0_2 - temp_r1;
    ctx.Z = temp_r1_1 == 0U;
    ctx.C = temp_r0_2 >= temp_r1;
    ctx.V = (int)((temp_r0_2 ^ temp_r1) & (temp_r0_2 ^ temp_r1_1)) < 0;
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        Scheduler.Cycles += (2 + CPUTiming.ROMFetch(5, 1, 3, 0, 2));
        ctx.R4 = ctx.R5 << 2;
        ctx.R4 = ctx.R4 + ctx.R5;
        ctx.R4 = ctx.R4 << 4;
        ctx.R0 = 33742744U;
        var temp_r4 = ctx.R4;
        var temp_r0_3 = ctx.R0;
        var temp_ip = temp_r4 + temp_r0_3;
        ctx.C = temp_ip < temp_r4;
        ctx.V = (int)((temp_r4 ^ temp_ip) & (temp_r0_3 ^ temp_ip)) < 0;
        ctx.R0 = temp_ip;
        var temp_r2 = 2U;
        ctx.N = (int)(temp_r2) < 0;
        ctx.Z = temp_r2 == 0U;
        ctx.R2 = temp_r2;
        // As in the other routines, the first buffer is written with the signed halfword at R6+2
        // as its second argument.
        ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 4267048533U);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x809AC5F;
        CopyCyanMonsterNametoBuffer(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809AC5E)) {
            return;
        }
        Scheduler.Cycles += (2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2));
        ctx.R0 = 33743544U;
        ctx.R4 = ctx.R4 + ctx.R0;
        // The second call takes the signed halfword at R6+0, not R6+2, so the two buffers are
        // filled from different fields of the same 36-byte record.
        ctx.R3 = 0U;
        ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R3, 4027510798U);
        var temp_r4_1 = ctx.R4;
        var temp_r0_4 = 0U;
        var temp_r0_5 = temp_r4_1 + temp_r0_4;
        ctx.N = (int)(temp_r0_5) < 0;
        ctx.Z = temp_r0_5 == 0U;
        ctx.C = temp_r0_5 < temp_r4_1;
        ctx.V = (int)((temp_r4_1 ^ temp_r0_5) & (temp_r0_4 ^ temp_r0_5)) < 0;
        ctx.R0 = temp_r0_5;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x809AC6D;
        // R0 holds the second buffer address (80*R5 + 33743544) when sub_80A8EC0 runs.
        sub_80A8EC0(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809AC6C)) {
            return;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        var temp_r0_6 = 1U;
        ctx.N = (int)(temp_r0_6) < 0;
        ctx.Z = temp_r0_6 == 0U;
        ctx.R0 = temp_r0_6;
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        var temp_r0_7 = 0U;
        ctx.N = (int)(temp_r0_7) < 0;
        ctx.Z = temp_r0_7 == 0U;
        ctx.R0 = temp_r0_7;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1));
    var temp_r13_2 = ctx.R13;
    var temp_r13_3 = temp_r13_2;
    ctx.R4 = Memory.Read32(temp_r13_3, 0x47084708U);
    ctx.R5 = Memory.Read32(temp_r13_3 + 4U, 0x47084708U);
    ctx.R6 = Memory.Read32(temp_r13_3 + 8U, 0x47084708U);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_3, 3);
    ctx.R13 = temp_r13_2 + 12U;
    var temp_r13_4 = ctx.R13;
    var temp_r13_5 = temp_r13_4;
    ctx.R1 = Memory.Read32(temp_r13_5, 0xDF98DF98U);
    ctx.R13 = temp_r13_4 + 4U;
    var pc = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(pc, (pc & 1U) != 0);
    if ((pc & ~1u) != returnAddress) {
        // A target counts as inside this routine from 0x809AC1A up to but not including 0x809AC7C
        // (0x809AC1A + 0x62).
        if ((pc & ~1u) - 0x809AC1AU < 0x62U) {
            throw Recomp.JumpError("sub_809AC18", 0x809AC72, pc);
        }
        Recomp.IndirectJump(ctx, pc);
    }
}
}
}
}
