/*
 * Bumps a 16-bit step counter in the record passed in R0 and rescales fields in that record and in
 * the record passed in R1, all on an emulated CPU context. Every instruction step charges cycles
 * to the Scheduler and runs pending events once the cycle count reaches NextEvent. A byte flag
 * decides whether 1 or 2 goes into a shared mode word, and that word is reloaded as the base of
 * every later divisor. The new counter value selects a branch. At 2 the fields are doubled, at 3
 * they are scaled by 3/2 or 3, at 4 by 4/3 or 4, and any other value only stores a quotient. Each
 * division calls __divsi3, and every branch ends in one epilogue that restores registers and
 * returns through the saved link value.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    using b = sbyte;
    using f = float;
    using d = double;
    using s8 = sbyte;
    using u8 = byte;
    using s16 = short;
    using u16 = ushort;
    using s32 = int;
    using u32 = uint;
    using __intcapt = int;
    using __intptr = int;
    using __jmp_buf = int;
    using __ssize_t = int;
    using __uintptr_t = uint;
    using bool8 = bool;
    using uintptr_t = uint;
    using uint32_t = uint;
    using vu16 = ushort;
    using vu32 = uint;
    using uint8_t = byte;
    using int32_t = int;
    using int8_t = sbyte;
    using int16_t = short;
    using int32x2_t = int;
    using uint16_t = ushort;
    using uint16x2_t = uint;
    using uint32x2_t = uint;

    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes a record pointer in R0 and a second record pointer in R1, and returns by
            /// jumping to the link value it pushed on entry. R0 to R3 are not preserved for the
            /// caller, while R4 to R10 and R13 are restored before exit.
            /// </summary>
            public static void sub_8075050(LibRecomp.RecompContext ctx) {
                // Bit 0 is masked off so the exit code can compare the popped return target with
                // this address regardless of its mode bit.
                var ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 3, 3, 2, 1);
                // Pending scheduler events run here, before any register or memory state is
                // changed, so a handler sees the caller's state.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4 to R7 and R14 as five words starting 20 bytes below the stack pointer,
                // lowest register at the lowest address. The epilogue pops them in the same
                // layout.
                var temp_r13 = ctx.R13;
                var temp_r13_2 = temp_r13 - 20;
                var tmp = temp_r13_2;
                Memory.Write32(tmp, ctx.R4);
                Memory.Write32(tmp + 4, ctx.R5);
                Memory.Write32(tmp + 8, ctx.R6);
                Memory.Write32(tmp + 12, ctx.R7);
                Memory.Write32(tmp + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 5);
                ctx.R13 = temp_r13 - 20;
                // R8 to R10 are copied into low registers so they can be pushed as a second
                // three-word block. This frees them as loop state in the count-4 branch.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                var temp_r13_3 = ctx.R13;
                var temp_r13_4 = temp_r13_3 - 12;
                var tmp_2 = temp_r13_4;
                Memory.Write32(tmp_2, ctx.R5);
                Memory.Write32(tmp_2 + 4, ctx.R6);
                Memory.Write32(tmp_2 + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_2, 3);
                ctx.R13 = temp_r13_3 - 12;
                // These 8 bytes are scratch space at [R13] and [R13+4]. The count-3 and count-4
                // branches keep the second record's words at +16 and +20 there across their loops.
                ctx.R13 = ctx.R13 - 8;
                // The arguments are moved into R9 and R6, which __divsi3 does not have to keep,
                // but this routine restores them itself in the epilogue.
                ctx.R9 = ctx.R0;
                ctx.R6 = ctx.R1;
                ctx.R0 = 33797228;
                // The word at the fixed address is used as a pointer, and the byte it points at is
                // the flag tested below.
                ctx.R0 = Loads.Word(ctx.R0, 671098880u);
                ctx.R0 = Memory.Read8(ctx.R0, 3490107398u);
                var cr0 = (s32)(ctx.R0);
                ctx.Z = cr0 == (s32)(0);
                // A zero flag stores 1 in the mode word at 33747832, and a nonzero flag stores 2.
                // Both paths join at block_3.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                    ctx.R1 = 33747832;
                    ctx.R0 = 2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_3;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R1 = 33747832;
                ctx.R0 = 1;
                block_3:;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 3, 0, 1);
                // Every later divisor is computed by reloading this mode word, so it must be
                // written before any branch below runs.
                Memory.Write32(ctx.R1, (u32)ctx.R0);
                // 250 << 1 gives an offset of 500. The halfword at R9+500 is incremented and
                // written back truncated to 16 bits.
                ctx.R1 = 250;
                ctx.R1 = ctx.R1 << 1;
                ctx.R1 = ctx.R1 + ctx.R9;
                ctx.R0 = Loads.Halfword(ctx.R1, 2148040712u);
                ctx.R0 = ctx.R0 + 1;
                Memory.Write16(ctx.R1, (u16)(ctx.R0 & 0xFFFF));
                // The shift pair sign-extends the new counter. A stored 0x8000 becomes -32768 and
                // 0xFFFF becomes -1, so neither matches 2, 3 or 4 and both take the default
                // branch.
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = (u32)((s32)ctx.R0 >> 16);
                var temp_r0 = ctx.R0;
                var temp_r1 = 2u;
                var temp_r0_2 = temp_r0 - temp_r1;
                ctx.Z = (u32)(temp_r0_2) == 0;
                ctx.V = (s32)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r0_2)) < 0;
                // Counter equal to 2 takes the else block. Any other value falls through to the
                // test against 3.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 33747832;
                    // __divsi3 takes the dividend in R0 and the divisor in R1, so the quotient is
                    // 24 / (mode << 1). Mode 1 gives 12 and mode 2 gives 6.
                    ctx.R1 = Loads.Word(ctx.R0, 538451992u);
                    var temp_r1_2 = ctx.R1 << 1;
                    ctx.C = (ctx.R1 & 0x80000000) != 0;
                    var temp_r2 = 24u;
                    ctx.N = (s32)(temp_r2) < 0;
                    ctx.Z = temp_r2 == 0;
                    ctx.R1 = temp_r1_2;
                    ctx.R0 = temp_r2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The link value is the resume address with bit 0 set. If the callee is
                    // unwinding and cannot resume at the even address, this routine returns at
                    // once without running its epilogue.
                    ctx.R14 = 0x807509F;
                    Funcs.__divsi3(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807509E)) {
                        return;
                    }
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 5, 7, 3, 2);
                    // 206 << 1 = 412, so the quotient is stored as the halfword at R9+412. The
                    // words at R9+404 (202 << 1) and R9+408 (204 << 1) are then each doubled with
                    // a left shift, which wraps on overflow.
                    ctx.R1 = 206;
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R1 = ctx.R1 + ctx.R9;
                    Memory.Write16(ctx.R1, (u16)(ctx.R0 & 0xFFFF));
                    ctx.R2 = 202;
                    ctx.R2 = ctx.R2 << 1;
                    ctx.R2 = ctx.R2 + ctx.R9;
                    ctx.R1 = Loads.Word(ctx.R2, 1611751441u);
                    ctx.R1 = ctx.R1 << 1;
                    Memory.Write32(ctx.R2, (u32)ctx.R1);
                    ctx.R2 = 204;
                    ctx.R2 = ctx.R2 << 1;
                    ctx.R2 = ctx.R2 + ctx.R9;
                    ctx.R1 = Loads.Word(ctx.R2, 1611751441u);
                    ctx.R1 = ctx.R1 << 1;
                    Memory.Write32(ctx.R2, (u32)ctx.R1);
                    // The second record gets the same quotient at +24, and its words at +16 and
                    // +20 are doubled the same way.
                    Memory.Write16(ctx.R6 + 24, (u16)(ctx.R0 & 0xFFFF));
                    ctx.R0 = Loads.Word(ctx.R6 + 16, 1630560560u);
                    ctx.R0 = ctx.R0 << 1;
                    Memory.Write32(ctx.R6 + 16, (u32)ctx.R0);
                    ctx.R0 = Loads.Word(ctx.R6 + 20, 1634754928u);
                    var temp_r0_3 = ctx.R0;
                    ctx.R0 = temp_r0_3 << 1;
                    var temp_r0_4 = ctx.R0;
                    ctx.N = (s32)(temp_r0_4) < 0;
                    ctx.Z = temp_r0_4 == 0;
                    ctx.C = (temp_r0_3 & 0x80000000) != 0;
                    Memory.Write32(ctx.R6 + 20, (u32)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_19;
                }
                // Counter equal to 3 takes the else block. Any other value falls through to the
                // test against 4.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var temp_r0_5 = ctx.R0;
                var temp_r1_3 = 3u;
                var temp_r0_6 = temp_r0_5 - temp_r1_3;
                ctx.Z = temp_r0_6 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 3, 1);
                    // The current +16 and +20 words are copied to the stack scratch. The loop
                    // below does not touch the second record, and the code after the loop rebuilds
                    // both words from these copies.
                    ctx.R1 = Loads.Word(ctx.R6 + 16, 1768974704u);
                    Memory.Write32(ctx.R13, (u32)ctx.R1);
                    ctx.R0 = Loads.Word(ctx.R6 + 20, 617489614u);
                    Memory.Write32(ctx.R13 + 4, (u32)ctx.R0);
                    // R4 walks the halfword slots from R9+412, R5 is the byte offset added to
                    // R9+404 and R9+408, and R7 counts down from 1. Each pass advances by 28
                    // bytes, so two entries are processed.
                    ctx.R4 = 206;
                    ctx.R4 = ctx.R4 << 1;
                    ctx.R4 = ctx.R4 + ctx.R9;
                    ctx.R5 = 0;
                    ctx.R7 = 1;
                    while (true) {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R1 = 33747832;
                        // The mode word is reloaded each pass, and mode * 3 is built as (mode <<
                        // 1) + mode. The quotient is 24 / (3 * mode), so 8 for mode 1 and 4 for
                        // mode 2.
                        ctx.R0 = Loads.Word(ctx.R1, 403249161u);
                        ctx.R1 = ctx.R0 << 1;
                        var temp_r1_4 = ctx.R1;
                        var temp_r0_7 = ctx.R0;
                        var temp_r1_5 = temp_r1_4 + temp_r0_7;
                        ctx.C = temp_r1_5 < temp_r1_4;
                        ctx.V = (s32)((temp_r1_4 ^ temp_r1_5) & (temp_r0_7 ^ temp_r1_5)) < 0;
                        ctx.R1 = temp_r1_5;
                        var temp_r2_2 = 24u;
                        ctx.N = (s32)(temp_r2_2) < 0;
                        ctx.Z = temp_r2_2 == 0;
                        ctx.R0 = temp_r2_2;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80750F9;
                        Funcs.__divsi3(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80750F8)) {
                            return;
                        }
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(16, 5, 7, 2, 2);
                        Memory.Write16(ctx.R4, (u16)(ctx.R0 & 0xFFFF));
                        ctx.R3 = 202;
                        ctx.R3 = ctx.R3 << 1;
                        ctx.R3 = ctx.R3 + ctx.R9;
                        ctx.R3 = ctx.R3 + ctx.R5;
                        // Each word is first tripled with a shift and an add. The second pass
                        // below then halves it, so the net factor is 3/2.
                        ctx.R1 = Loads.Word(ctx.R3, 406853696u);
                        ctx.R0 = ctx.R1 << 1;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        Memory.Write32(ctx.R3, (u32)ctx.R0);
                        ctx.R2 = 204;
                        ctx.R2 = ctx.R2 << 1;
                        ctx.R2 = ctx.R2 + ctx.R9;
                        ctx.R2 = ctx.R2 + ctx.R5;
                        ctx.R1 = Loads.Word(ctx.R2, 406853696u);
                        ctx.R0 = ctx.R1 << 1;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        Memory.Write32(ctx.R2, (u32)ctx.R0);
                        ctx.R0 = Loads.Word(ctx.R3, 406853696u);
                        // Adding the sign bit before the arithmetic right shift makes the halving
                        // round toward zero. For example 5 becomes 15 and then 7, while -5 becomes
                        // -15 and then (-15 + 1) >> 1 = -7.
                        ctx.R1 = ctx.R0 >> 31;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = (u32)((s32)ctx.R0 >> 1);
                        Memory.Write32(ctx.R3, (u32)ctx.R0);
                        ctx.R0 = Loads.Word(ctx.R2, 406853696u);
                        ctx.R1 = ctx.R0 >> 31;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = (u32)((s32)ctx.R0 >> 1);
                        Memory.Write32(ctx.R2, (u32)ctx.R0);
                        // The next entry is 28 bytes further on, so the halfword pointer and the
                        // word offset move together.
                        ctx.R4 = ctx.R4 + 28;
                        ctx.R5 = ctx.R5 + 28;
                        ctx.R7 = ctx.R7 - 1;
                        var temp_r1_6 = ctx.R7;
                        var temp_r2_3 = 0u;
                        var temp_r1_7 = temp_r1_6 - temp_r2_3;
                        ctx.N = (s32)(temp_r1_7) < 0;
                        ctx.V = (s32)((temp_r1_6 ^ temp_r2_3) & (temp_r1_6 ^ temp_r1_7)) < 0;
                        // N != V after comparing with 0 is a signed "less than zero" test. R7 goes
                        // 1, 0, -1, so the loop exits after its second pass.
                        if (ctx.N != ctx.V) {
                            goto block_44;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    block_44:;
                    // The quotient 24 / (3 * mode) is computed again after the loop, for the
                    // second record's halfword at +24.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                    ctx.R1 = 33747832;
                    ctx.R0 = Loads.Word(ctx.R1, 403249161u);
                    ctx.R1 = ctx.R0 << 1;
                    var temp_r1_8 = ctx.R1;
                    var temp_r0_9 = ctx.R0;
                    var temp_r1_9 = temp_r1_8 + temp_r0_9;
                    ctx.C = temp_r1_9 < temp_r1_8;
                    ctx.V = (s32)((temp_r1_8 ^ temp_r1_9) & (temp_r0_9 ^ temp_r1_9)) < 0;
                    ctx.R1 = temp_r1_9;
                    var temp_r2_4 = 24u;
                    ctx.N = (s32)(temp_r2_4) < 0;
                    ctx.Z = temp_r2_4 == 0;
                    ctx.R0 = temp_r2_4;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8075147;
                    Funcs.__divsi3(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8075146)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 3, 3, 2, 0);
                    Memory.Write16(ctx.R6 + 24, (u16)(ctx.R0 & 0xFFFF));
                    // The saved +16 and +20 words are tripled from the scratch copies and written
                    // back. Unlike the first record's words, they are not halved.
                    ctx.R1 = Loads.Word(ctx.R13, 406853696u);
                    ctx.R0 = ctx.R1 << 1;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Memory.Write32(ctx.R6 + 16, (u32)ctx.R0);
                    ctx.R1 = Loads.Word(ctx.R13 + 4, 406853696u);
                    ctx.R0 = ctx.R1 << 1;
                    var temp_r0_10 = ctx.R0;
                    var temp_r1_10 = ctx.R1;
                    var temp_r0_11 = temp_r0_10 + temp_r1_10;
                    ctx.N = (s32)(temp_r0_11) < 0;
                    ctx.Z = temp_r0_11 == 0;
                    ctx.C = temp_r0_11 < temp_r0_10;
                    ctx.V = (s32)((temp_r0_10 ^ temp_r0_11) & (temp_r1_10 ^ temp_r0_11)) < 0;
                    ctx.R0 = temp_r0_11;
                    Memory.Write32(ctx.R6 + 20, (u32)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_19;
                }
                // Counter equal to 4 takes the else block. Anything else goes to the default code
                // after it.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var temp_r0_12 = ctx.R0;
                var temp_r1_11 = 4u;
                var temp_r0_13 = temp_r0_12 - temp_r1_11;
                ctx.Z = temp_r0_13 == 0;
                ctx.C = temp_r0_12 >= temp_r1_11;
                ctx.V = (s32)((temp_r0_12 ^ temp_r1_11) & (temp_r0_12 ^ temp_r0_13)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 0, 1, 3, 1);
                    ctx.R0 = Loads.Word(ctx.R6 + 16, 1769040241u);
                    Memory.Write32(ctx.R13, (u32)ctx.R0);
                    ctx.R1 = Loads.Word(ctx.R6 + 20, 667822030u);
                    Memory.Write32(ctx.R13 + 4, (u32)ctx.R1);
                    // R7 walks the halfword slots from R9+412, and R8 is the byte offset into the
                    // word pairs. R10 counts 2, 1, 0, so three 28-byte entries are processed. R8
                    // and R10 were saved in the prologue, so using them here is safe.
                    ctx.R7 = 206;
                    ctx.R7 = ctx.R7 << 1;
                    ctx.R7 = ctx.R7 + ctx.R9;
                    ctx.R0 = 0;
                    ctx.R8 = ctx.R0;
                    ctx.R1 = 2;
                    ctx.R10 = ctx.R1;
                    while (true) {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R0 = 33747832;
                        // The divisor is mode << 2, so the quotient is 24 / (4 * mode). Mode 1
                        // gives 6 and mode 2 gives 3.
                        ctx.R1 = Loads.Word(ctx.R0, 538451992u);
                        var temp_r1_12 = ctx.R1 << 2;
                        ctx.C = (ctx.R1 & 0x40000000) != 0;
                        var temp_r2_5 = 24u;
                        ctx.N = (s32)(temp_r2_5) < 0;
                        ctx.Z = temp_r2_5 == 0;
                        ctx.R1 = temp_r1_12;
                        ctx.R0 = temp_r2_5;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8075187;
                        Funcs.__divsi3(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8075186)) {
                            return;
                        }
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 3, 5, 1, 2);
                        Memory.Write16(ctx.R7, (u16)(ctx.R0 & 0xFFFF));
                        ctx.R4 = 202;
                        ctx.R4 = ctx.R4 << 1;
                        ctx.R4 = ctx.R4 + ctx.R9;
                        ctx.R4 = ctx.R4 + ctx.R8;
                        // Each word is shifted left by 2 and then passed to __divsi3 with 3 as the
                        // divisor, for a net factor of 4/3 with signed truncation. For example 5
                        // becomes 20 and then 6, and -5 becomes -20 and then -6.
                        ctx.R0 = Loads.Word(ctx.R4, 1612734496u);
                        ctx.R0 = ctx.R0 << 2;
                        Memory.Write32(ctx.R4, (u32)ctx.R0);
                        ctx.R5 = 204;
                        ctx.R5 = ctx.R5 << 1;
                        ctx.R5 = ctx.R5 + ctx.R9;
                        ctx.R5 = ctx.R5 + ctx.R8;
                        ctx.R0 = Loads.Word(ctx.R5, 1613258792u);
                        var temp_r0_14 = ctx.R0 << 2;
                        ctx.C = (ctx.R0 & 0x40000000) != 0;
                        ctx.R0 = temp_r0_14;
                        Memory.Write32(ctx.R5, (u32)ctx.R0);
                        ctx.R0 = Loads.Word(ctx.R4, 4030459963u);
                        var temp_r1_13 = 3u;
                        ctx.N = (s32)(temp_r1_13) < 0;
                        ctx.Z = temp_r1_13 == 0;
                        ctx.R1 = temp_r1_13;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // The divide returns only in R0, so R4 and R5 still hold the word
                        // addresses when the quotients are written back.
                        ctx.R14 = 0x80751AD;
                        Funcs.__divsi3(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80751AC)) {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 1, 0);
                        Memory.Write32(ctx.R4, (u32)ctx.R0);
                        ctx.R0 = Loads.Word(ctx.R5, 4030459963u);
                        var temp_r1_14 = 3u;
                        ctx.N = (s32)(temp_r1_14) < 0;
                        ctx.Z = temp_r1_14 == 0;
                        ctx.R1 = temp_r1_14;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80751B7;
                        Funcs.__divsi3(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80751B6)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
                        Memory.Write32(ctx.R5, (u32)ctx.R0);
                        ctx.R7 = ctx.R7 + 28;
                        ctx.R1 = 28;
                        ctx.R8 = ctx.R8 + ctx.R1;
                        // R10 is decremented by adding 0 - 1, and the signed test below stops the
                        // loop once it drops to -1.
                        ctx.R0 = 1;
                        ctx.R0 = 0u - ctx.R0;
                        ctx.R10 = ctx.R10 + ctx.R0;
                        ctx.R1 = ctx.R10;
                        var temp_r1_15 = ctx.R1;
                        var temp_r2_6 = 0u;
                        var temp_r1_16 = temp_r1_15 - temp_r2_6;
                        ctx.N = (s32)(temp_r1_16) < 0;
                        ctx.V = (s32)((temp_r1_15 ^ temp_r2_6) & (temp_r1_15 ^ temp_r1_16)) < 0;
                        if (ctx.N != ctx.V) {
                            goto block_92;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    block_92:;
                    // The quotient 24 / (4 * mode) is computed again for the second record's
                    // halfword at +24.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 33747832;
                    ctx.R1 = Loads.Word(ctx.R0, 538451992u);
                    var temp_r1_17 = ctx.R1 << 2;
                    ctx.C = (ctx.R1 & 0x40000000) != 0;
                    var temp_r2_7 = 24u;
                    ctx.N = (s32)(temp_r2_7) < 0;
                    ctx.Z = temp_r2_7 == 0;
                    ctx.R1 = temp_r1_17;
                    ctx.R0 = temp_r2_7;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80751D7;
                    Funcs.__divsi3(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80751D6)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 3, 3, 2, 0);
                    Memory.Write16(ctx.R6 + 24, (u16)(ctx.R0 & 0xFFFF));
                    // The saved +16 and +20 words are multiplied by 4 and written back, with no
                    // division by 3.
                    ctx.R1 = Loads.Word(ctx.R13, 1630560560u);
                    ctx.R0 = ctx.R1 << 2;
                    Memory.Write32(ctx.R6 + 16, (u32)ctx.R0);
                    ctx.R1 = Loads.Word(ctx.R13 + 4, 1634754928u);
                    ctx.R0 = ctx.R1 << 2;
                    var temp_r0_15 = ctx.R0;
                    ctx.N = (s32)(temp_r0_15) < 0;
                    ctx.Z = temp_r0_15 == 0;
                    ctx.C = (ctx.R1 & 0x40000000) != 0;
                    ctx.R0 = temp_r0_15;
                    Memory.Write32(ctx.R6 + 20, (u32)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_19;
                }
                // Any counter value other than 2, 3 or 4 reaches here, including values wrapped
                // negative. Only the halfword at +24 of the second record is set, to 24 / mode,
                // which is 24 for mode 1 or 12 for mode 2. No fields are scaled.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                ctx.R0 = 33747832;
                ctx.R1 = Loads.Word(ctx.R0, 4030459963u);
                var temp_r2_8 = 24u;
                ctx.N = (s32)(temp_r2_8) < 0;
                ctx.Z = temp_r2_8 == 0;
                ctx.R0 = temp_r2_8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80751F7;
                Funcs.__divsi3(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80751F6)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                Memory.Write16(ctx.R6 + 24, (u16)(ctx.R0 & 0xFFFF));
                // All branches join here. The 8 scratch bytes are released first so that the
                // three-word block pushed for R8 to R10 is next on the stack.
                block_19:;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                ctx.R13 = ctx.R13 + 8;
                var temp_r13_5 = ctx.R13;
                var tmp_3 = temp_r13_5;
                ctx.R3 = Memory.Read32(tmp_3, 1184974497u);
                ctx.R4 = Memory.Read32(tmp_3 + 4, 1184974497u);
                ctx.R5 = Memory.Read32(tmp_3 + 8, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_3, 3);
                ctx.R13 = temp_r13_5 + 12;
                // The values are moved back through R3 to R5, so R8 to R10 regain the caller's
                // values while R3 is left changed.
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                var temp_r13_6 = ctx.R13;
                var tmp_4 = temp_r13_6;
                // R4 to R7 are popped next, and the pushed R14 follows them at the top of the
                // stack.
                ctx.R4 = Memory.Read32(tmp_4, 1191200512u);
                ctx.R5 = Memory.Read32(tmp_4 + 4, 1191200512u);
                ctx.R6 = Memory.Read32(tmp_4 + 8, 1191200512u);
                ctx.R7 = Memory.Read32(tmp_4 + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_4, 4);
                ctx.R13 = temp_r13_6 + 16;
                var temp_r13_7 = ctx.R13;
                var tmp_5 = temp_r13_7;
                // The saved link value is popped into R0 rather than into the program counter, so
                // R0 does not keep any computed result on return.
                ctx.R0 = Memory.Read32(tmp_5, 4084790136u);
                ctx.R13 = temp_r13_7 + 4;
                var __target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);
                // The usual case is that the target equals the caller's return address, and this
                // method simply returns.
                if ((__target & ~1u) == ra) {
                    return;
                }
                // A target inside this routine's own address range cannot be continued from here,
                // so it raises a jump error.
                if ((__target & ~1u) >= 0x8075052 && (__target & ~1u) < 0x807520C) {
                    throw Recomp.JumpError("sub_8075050", 0x80751FE, __target);
                }
                // Any other target is dispatched through the indirect-jump handler with the
                // current context.
                Recomp.IndirectJump(ctx, __target);
            }
        }
    }
}
