/*
 * Four routines share one emulated register context (ctx) and add the cost of each step to
 * Scheduler.Cycles, calling Recomp.HandleEvents whenever the count reaches Scheduler.NextEvent.
 * Each one pushes R14, and also R4–R6 when it uses them, onto the emulated stack through Memory.
 * Arguments go to other routines in R0–R2, with R14 set to the resume point. After every call, a
 * routine returns at once if Recomp.IsUnwinding is set and TryResumeAt rejects the resume address.
 * On exit each routine pops the saved return address and does one of three things: returns
 * normally, throws when the address lies inside its own code range, or hands it to
 * Recomp.IndirectJump. The routines play a table-selected sound and wait for frames, poll status
 * for up to 100 frames, test one value against global state, and walk 20 entity slots to act on a
 * per-entity flag byte.
 */
namespace RecompiledFuncs;

using System;
using System.Runtime.InteropServices;
using AGBModern;
using LibRecomp;


#pragma warning disable CS0649, CS0169

public static unsafe partial class Funcs {

    public static partial class Original {

        /// <summary>
        /// Plays a sound picked from one of two halfword tables by R0 (selector) and R1 (index),
        /// and first restarts music when the index is 3. It then calls sub_8042B34, runs frames
        /// until sub_8042CC0 reports a zero low byte, and ends with three more calls. The arguments
        /// are kept in R4 and R5 and read again after calls, so the code relies on the callees
        /// leaving those registers unchanged.
        /// </summary>
        public static void sub_80426C8(RecompContext ctx) {
            // Bit 0 is masked off here, and the popped target is masked the same way at exit, so
            // the two plain addresses can be compared for a normal return.
            uint returnAddress = ctx.R14 & ~1u;
            uint r1;
            uint r2;

            {
                // Charges the entry instructions; if the cycle count has reached the next
                // scheduled event, pending events are serviced before any work.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
            }
            // push  {r4,r5,r14}
            {
                // Stores R4, R5 and R14 at ascending addresses below the old stack pointer, lowest
                // register lowest. The pop at the end reads them back from offsets 0, 4 and 8.
                var oldSP = ctx.R13;
                ctx.R13 -= 12;
                Memory.Write32(oldSP - 12, ctx.R4);
                Memory.Write32(oldSP - 8, ctx.R5);
                Memory.Write32(oldSP - 4, ctx.R14);
                // SequentialSaving is computed from the new stack pointer and the register count
                // (3), and is subtracted from the cycle total.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 0x3);
            }
            // The arguments move into R4/R5 because R0 and R1 are overwritten by the calls and
            // table loads that follow.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            r1 = 0x00000003;
            {
                // Flags as for R4 − 3. Z is set only when the index is 3, C means no unsigned
                // borrow, and V is set when the operands differ in sign and the result's sign
                // differs from R4.
                ctx.Z = ctx.R4 == r1;
                ctx.C = ctx.R4 >= r1;
                ctx.V = ((ctx.R4 ^ r1) & (ctx.R4 ^ (ctx.R4 - r1))) >> 31 != 0;
            }
            // With index 3, DungeonStartNewBGM runs with R0 = 0 before the sound plays; any other
            // index skips straight to the sound.
            if (!ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                }
                ctx.R0 = 0x00000000;
                {
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                }
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 holds the next address with bit 0 set. If an unwind is in progress and
                    // TryResumeAt cannot resume at that address with bit 0 cleared, this routine
                    // returns at once so the unwind reaches its caller.
                    ctx.R14 = 0x80426D9;
                    Funcs.DungeonStartNewBGM(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80426D8)) {
                        return;
                    }
                }
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }
            r2 = 0x00000004;
            {
                // Only Z is updated for R5 − 4, since the branch below reads no other flag.
                ctx.Z = ctx.R5 - r2 == 0;
            }
            // Selector 4 reads from the table at 0x080F67E4 and any other selector reads from
            // 0x080F67DC. The two table starts are 8 bytes apart, which is four halfword entries.
            if (!ctx.Z) {
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 3, 0, 2);
                }
                ctx.R0 = 0x080F67DC /* 135227356 */;
                // The index is doubled because entries are halfwords: index 2 gives 0x080F67DC + 4
                // = 0x080F67E0.
                ctx.R1 = ctx.R4 << (0x1 & 0x1F);
                {
                    uint Op_a = ctx.R1;
                    uint Op_b = ctx.R0;
                    uint Out = Op_a + Op_b;
                    {
                        ctx.N = (int)Out < 0;
                        ctx.Z = Out == 0;
                        ctx.C = Out < Op_a;
                        ctx.V = ((Op_a ^ Out) & (Op_b ^ Out)) >> 31 != 0;
                    }
                    ctx.R1 = Out;
                }
                // The 16-bit value read from the table becomes PlaySoundEffect's R0 argument.
                ctx.R0 = Loads.Halfword(ctx.R1, 0xFBA8FBA8 /* 4222155688 */);
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80426E9;
                    Funcs.PlaySoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80426E8)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 3, 0, 2);
                }
                ctx.R0 = 0x080F67E4 /* 135227364 */;
                // Same doubling on the other table: index 2 with selector 4 gives 0x080F67E4 + 4 =
                // 0x080F67E8.
                ctx.R1 = ctx.R4 << (0x1 & 0x1F);
                {
                    uint Op_a = ctx.R1;
                    uint Op_b = ctx.R0;
                    uint Out = Op_a + Op_b;
                    {
                        ctx.N = (int)Out < 0;
                        ctx.Z = Out == 0;
                        ctx.C = Out < Op_a;
                        ctx.V = ((Op_a ^ Out) & (Op_b ^ Out)) >> 31 != 0;
                    }
                    ctx.R1 = Out;
                }
                ctx.R0 = Loads.Halfword(ctx.R1, 0xFB9EFB9E /* 4221500318 */);
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80426FD;
                    Funcs.PlaySoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80426FC)) {
                        return;
                    }
                }
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            }
            // sub_8042B34 gets the original R0 and R1 back from R5 and R4, with 0x80 in R2. R1 is
            // set by adding zero, which updates C and V only.
            ctx.R0 = ctx.R5;
            {
                uint Op_a = ctx.R4;
                uint Op_b = 0x00000000;
                uint Out = Op_a + Op_b;
                {
                    ctx.C = Out < Op_a;
                    ctx.V = ((Op_a ^ Out) & (Op_b ^ Out)) >> 31 != 0;
                }
                ctx.R1 = Out;
            }
            r2 = 0x00000080;
            {
                ctx.N = (int)r2 < 0;
                ctx.Z = r2 == 0;
                ctx.R2 = r2;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            ctx.R14 = 0x8042707;
            Funcs.sub_8042B34(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8042706)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Jumps straight to the check, so sub_8042CC0 is consulted before any frame runs; if
            // it already reports zero, no frame runs at all.
            goto L_checkDone;
        // Each pass services due events, then runs one frame through DungeonRunFrameActions with
        // R0 = 0x46.
        L_frameLoop:
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
            }
            ctx.R0 = 0x00000046;
            {
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8042713;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8042712)) {
                    return;
                }
            }
        L_checkDone:
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            ctx.R14 = 0x8042717;
            Funcs.sub_8042CC0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8042716)) {
                return;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            }
            // Shifting left 24 leaves only the low byte of sub_8042CC0's result, so the test is on
            // that byte alone. A result of 0x100 becomes 0 and ends the wait, while 0x101 keeps
            // looping.
            ctx.R0 = (uint)ctx.R0 << (0x18 & 0x1F);
            r1 = 0x00000000;
            {
                uint Op_a = ctx.R0;
                uint Op_b = r1;
                uint Out = Op_a - Op_b;
                {
                    ctx.N = (int)Out < 0;
                    ctx.Z = Out == 0;
                    ctx.C = Op_a >= Op_b;
                    ctx.V = ((Op_a ^ Op_b) & (Op_a ^ Out)) >> 31 != 0;
                }
            }
            // A nonzero low byte runs another frame. There is no count limit on this loop.
            if (!ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_frameLoop;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Once the wait ends, sub_8042D7C, LoadDungeonMapPalette and sub_8052210 run in that
            // order; only the last gets an explicit argument, R0 = 1.
            ctx.R14 = 0x8042721;
            Funcs.sub_8042D7C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8042720)) {
                return;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            ctx.R14 = 0x8042725;
            Funcs.LoadDungeonMapPalette(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8042724)) {
                return;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            }
            ctx.R0 = 0x00000001;
            {
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            ctx.R14 = 0x804272B;
            Funcs.sub_8052210(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804272A)) {
                return;
            }
            {
                // Charges the pop sequence before the registers are reloaded.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            }
            // pop   {r4,r5,pc}
            {
                // R4 and R5 come back from the two lowest slots; the saved R14 slot is then read
                // into R0 as the jump target, so R0 carries no callee result back to the caller.
                var tmp = ctx.R13;
                ctx.R4 = Memory.Read32(tmp + 0, 0x47004700 /* 1191200512 */);
                ctx.R5 = Memory.Read32(tmp + 4, 0x47004700 /* 1191200512 */);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 0x2);
                ctx.R13 = tmp + 0x8;
            }
            ctx.R0 = Memory.Read32(ctx.R13, 0xB530B530 /* 3039868208 */);
            ctx.R13 += 0x4;
            {
                var jumpTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
                // If the popped target equals the address captured at entry, the method simply
                // returns to its C# caller. Otherwise, an unsigned difference from 0x80426CA below
                // 0x66 means a target within 0x80426CA–0x804272F, which raises JumpError.
                // Addresses below the start wrap to large values and fail that test. Every other
                // target goes to Recomp.IndirectJump.
                if ((jumpTarget & ~1u) != returnAddress) {
                    if ((jumpTarget & ~1u) - 0x80426CAu /* 134489802 */ < 0x66) {
                        throw Recomp.JumpError("sub_80426C8", 0x804272E /* 134489902 */, jumpTarget);
                    }
                    Recomp.IndirectJump(ctx, jumpTarget);
                }
            }
        }

        /// <summary>
        /// Calls sub_806CDD4 with the R0 argument and R1 = R2 = 8, then runs frames of
        /// DungeonRunFrameActions(0x51). Frames continue while the word at R0+0x40 has both low
        /// bits clear and the byte at R0+0x6B equals 8, for at most 100 frames.
        /// </summary>
        public static void sub_8042730(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            uint r0;
            uint r1;
            uint r2;

            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
            }
            // push  {r4,r5,r14}
            {
                var oldSP = ctx.R13;
                ctx.R13 -= 12;
                Memory.Write32(oldSP - 12, ctx.R4);
                Memory.Write32(oldSP - 8, ctx.R5);
                Memory.Write32(oldSP - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 0x3);
            }
            // The argument is copied into R4 by adding zero so it survives the calls; ctx.R0
            // itself is untouched and still holds it for sub_806CDD4.
            r0 = ctx.R0;
            r1 = 0x00000000;
            {
                uint Op_a = r0;
                uint Op_b = r1;
                uint Out = Op_a + Op_b;
                {
                    ctx.C = Out < Op_a;
                    ctx.V = ((Op_a ^ Out) & (Op_b ^ Out)) >> 31 != 0;
                }
                ctx.R4 = Out;
            }
            ctx.R1 = 0x00000008;
            r2 = 0x00000008;
            {
                ctx.N = (int)r2 < 0;
                ctx.Z = r2 == 0;
                ctx.R2 = r2;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            ctx.R14 = 0x804273D;
            Funcs.sub_806CDD4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804273C)) {
                return;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }
            // R5 counts frames already run; jumping to the check first means the count is tested
            // before every frame, including the first.
            ctx.R5 = 0x00000000;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_loopCheck;
        L_loopNext:
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
            }
            // The counter rises only on the path where both wait conditions still held after the
            // last frame.
            ctx.R5 = ctx.R5 + 0x00000001;
        L_loopCheck:
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }
            r1 = 0x00000063;
            {
                uint Op_a = ctx.R5;
                uint Op_b = r1;
                uint Out = Op_a - Op_b;
                {
                    ctx.N = (int)Out < 0;
                    ctx.Z = Out == 0;
                    ctx.C = Op_a >= Op_b;
                    ctx.V = ((Op_a ^ Op_b) & (Op_a ^ Out)) >> 31 != 0;
                }
            }
            // Signed greater-than (Z clear and N equal to V) exits once R5 exceeds 0x63. R5 runs 0
            // through 99 past this test, so at most 100 frames run, and R5 = 100 leaves.
            if (!ctx.Z && ctx.N == ctx.V) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                }
                r0 = 0x00000051;
                {
                    ctx.N = (int)r0 < 0;
                    ctx.Z = r0 == 0;
                    ctx.R0 = r0;
                }
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x804274D;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804274C)) {
                        return;
                    }
                }
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                }
                // The word at R4+0x40 is masked with 3; any set bit among the low two ends the
                // wait at once, without incrementing the counter.
                ctx.R0 = Loads.Word(ctx.R4 + 0x00000040, 0x40084008 /* 1074282504 */);
                ctx.R1 = 0x00000003;
                ctx.R0 = ctx.R0 & ctx.R1;
                r1 = 0x00000000;
                {
                    uint Op_a = ctx.R0;
                    uint Op_b = r1;
                    uint Out = Op_a - Op_b;
                    {
                        ctx.N = (int)Out < 0;
                        ctx.Z = Out == 0;
                        ctx.C = Op_a >= Op_b;
                        ctx.V = ((Op_a ^ Op_b) & (Op_a ^ Out)) >> 31 != 0;
                    }
                }
                if (!ctx.Z) {
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                } else {
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    }
                    ctx.R0 = ctx.R4;
                    ctx.R0 = ctx.R0 + 0x0000006b;
                    // The byte at R4+0x6B must equal 8 to keep waiting; any other value falls
                    // through to the exit.
                    ctx.R0 = Memory.Read8(ctx.R0, 0xD0EFD0EF /* 3505377519 */);
                    {
                        uint Op_a = ctx.R0;
                        uint Op_b = 0x00000008;
                        uint Out = Op_a - Op_b;
                        {
                            ctx.N = (int)Out < 0;
                            ctx.Z = Out == 0;
                            ctx.C = Op_a >= Op_b;
                            ctx.V = ((Op_a ^ Op_b) & (Op_a ^ Out)) >> 31 != 0;
                        }
                    }
                    // Back to L_loopNext, which services events and increments the counter before
                    // the next check.
                    if (ctx.Z) {
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        goto L_loopNext;
                    }
                }
            }
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            }
            // pop   {r4,r5,pc}
            {
                var tmp = ctx.R13;
                ctx.R4 = Memory.Read32(tmp + 0, 0x47004700 /* 1191200512 */);
                ctx.R5 = Memory.Read32(tmp + 4, 0x47004700 /* 1191200512 */);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 0x2);
                ctx.R13 = tmp + 0x8;
            }
            // The saved return address is popped into R0 as the jump target.
            ctx.R0 = Memory.Read32(ctx.R13, 0x00000000);
            ctx.R13 += 0x4;
            {
                var jumpTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
                if ((jumpTarget & ~1u) != returnAddress) {
                    // Same exit rule as the first routine; here the guarded range is
                    // 0x8042732–0x8042765.
                    if ((jumpTarget & ~1u) - 0x8042732u /* 134489906 */ < 0x34) {
                        throw Recomp.JumpError("sub_8042730", 0x8042764 /* 134489956 */, jumpTarget);
                    }
                    Recomp.IndirectJump(ctx, jumpTarget);
                }
            }
        }

        /// <summary>
        /// Returns a byte result in R0 for the value passed in R0. The result is 0 if the byte at
        /// R0+0x20 is zero. Otherwise a global state byte decides between a word comparison (1 on
        /// match, 0 on mismatch) and the zero-extended low byte of ShouldDisplayEntity's result.
        /// </summary>
        public static void sub_8042768(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            uint r0;
            uint r1;
            uint r2;
            uint r3;

            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
            }
            // push  {r14}
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 -= 4;
            // The argument is copied to R1 because R0 is reused for the byte load and later
            // carries the result.
            ctx.R1 = ctx.R0;
            ctx.R0 = ctx.R0 + 0x00000020;
            ctx.R0 = Memory.Read8(ctx.R0, 0xD101D101 /* 3506557185 */);
            r1 = 0x00000000;
            {
                uint Op_a = ctx.R0;
                uint Op_b = r1;
                uint Out = Op_a - Op_b;
                {
                    ctx.Z = Out == 0;
                    ctx.C = Op_a >= Op_b;
                    ctx.V = ((Op_a ^ Op_b) & (Op_a ^ Out)) >> 31 != 0;
                }
            }
            // A nonzero byte at +0x20 goes on to the global checks; a zero byte falls through into
            // L_returnFalse.
            if (!ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_checkEntity;
            }
        // Reached both by fall-through and by goto from the mismatch case; R0 = 0 is the result,
        // and control then skips to the shared return.
        L_returnFalse:
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
            }
            r0 = 0x00000000;
            {
                ctx.N = (int)r0 < 0;
                ctx.Z = r0 == 0;
                ctx.R0 = r0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_return;
        L_checkEntity:
            {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
            }
            // The word at 0x0203B418 is used as a base, and the byte at base+0x1820A chooses the
            // path.
            ctx.R0 = 0x0203B418 /* 33797144 */;
            ctx.R2 = Loads.Word(ctx.R0, 0x18D018D0 /* 416291024 */);
            ctx.R3 = 0x0001820A;
            ctx.R0 = ctx.R2 + ctx.R3;
            ctx.R0 = Memory.Read8(ctx.R0, 0xD00AD00A /* 3490369546 */);
            {
                ctx.Z = ctx.R0 == 0;
            }
            // A zero byte takes the ShouldDisplayEntity path. A nonzero byte compares the argument
            // with the word at base+0x181F8, since 0x1820A − 0x12 = 0x181F8.
            if (ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                }
                ctx.R3 = ctx.R3 - 0x00000012;
                ctx.R0 = ctx.R2 + ctx.R3;
                ctx.R0 = Loads.Word(ctx.R0, 0xD1F1D1F1 /* 3522286065 */);
                {
                    uint Op_a = ctx.R0;
                    uint Op_b = ctx.R1;
                    uint Out = Op_a - Op_b;
                    {
                        ctx.Z = Out == 0;
                        ctx.C = Op_a >= Op_b;
                        ctx.V = ((Op_a ^ Op_b) & (Op_a ^ Out)) >> 31 != 0;
                    }
                }
                // A mismatch returns 0 through L_returnFalse; a match returns 1 directly.
                if (!ctx.Z) {
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    goto L_returnFalse;
                }
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                }
                r3 = 0x00000001;
                {
                    ctx.N = (int)r3 < 0;
                    ctx.Z = r3 == 0;
                    ctx.R0 = r3;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_return;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            }
            // The argument saved in R1 is passed back in R0 to ShouldDisplayEntity.
            r0 = ctx.R1;
            r2 = 0x00000000;
            {
                uint Op_a = r0;
                uint Op_b = r2;
                uint Out = Op_a + Op_b;
                {
                    ctx.N = (int)Out < 0;
                    ctx.Z = Out == 0;
                    ctx.C = Out < Op_a;
                    ctx.V = ((Op_a ^ Out) & (Op_b ^ Out)) >> 31 != 0;
                }
                ctx.R0 = Out;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            ctx.R14 = 0x80427A3;
            Funcs.ShouldDisplayEntity(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80427A2)) {
                return;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }
            // Left 24 then logical right 24 zero-extends the low byte, so a callee result of 0x1FF
            // yields 0xFF. C takes bit 23 of the shifted value, the last bit shifted out.
            ctx.R0 = ctx.R0 << (0x18 & 0x1F);
            {
                ctx.C = (ctx.R0 & 0x800000) != 0;
                ctx.R0 = (uint)ctx.R0 >> (0x18 & 0x1F);
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
            }
        // All three outcomes meet here with the result already in R0.
        L_return:
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            }
            // pop   {r1}
            ctx.R1 = Memory.Read32(ctx.R13, 0x00000000);
            ctx.R13 += 0x4;
            {
                // The target comes from R1, which receives the popped return address, so the
                // result in R0 reaches the caller untouched.
                var jumpTarget = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
                if ((jumpTarget & ~1u) != returnAddress) {
                    // The guarded range for this routine is 0x804276A–0x80427A9.
                    if ((jumpTarget & ~1u) - 0x804276Au /* 134489962 */ < 0x40) {
                        throw Recomp.JumpError("sub_8042768", 0x80427A8 /* 134490024 */, jumpTarget);
                    }
                    Recomp.IndirectJump(ctx, jumpTarget);
                }
            }
        }

        /// <summary>
        /// Walks 20 slots holding words at base+0x135CC, where base is the word at 0x0203B418. For
        /// each entry that passes EntityIsValid and whose flag byte at (word at entry+0x70)+0xF3 is
        /// set, it clears that byte and calls sub_80429A0. When the byte at that record+6 is zero,
        /// it also substitutes string tags and displays a message for the entry.
        /// </summary>
        public static void sub_80427AC(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            uint r0;
            uint r1;
            uint r2;

            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
            }
            // push  {r4,r5,r6,r14}
            {
                var oldSP = ctx.R13;
                ctx.R13 -= 16;
                Memory.Write32(oldSP - 16, ctx.R4);
                Memory.Write32(oldSP - 12, ctx.R5);
                Memory.Write32(oldSP - 8, ctx.R6);
                Memory.Write32(oldSP - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 0x4);
            }
            // R6 is the slot index; it, R4 and R5 carry values across the calls in the loop, which
            // is why all three are saved on entry.
            ctx.R6 = 0x00000000;
            while (true) {
                {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                }
                // The base word is read again on every pass. Slot 3, for example, reads the word
                // at base + 0x135CC + 12 = base + 0x135D8.
                ctx.R0 = 0x0203B418 /* 33797144 */;
                ctx.R0 = Loads.Word(ctx.R0, 0x4A154A15 /* 1242909205 */);
                ctx.R1 = ctx.R6 << (0x2 & 0x1F);
                ctx.R2 = 0x000135CC;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R4 = Loads.Word(ctx.R0, 0xF002F002 /* 4026724354 */);
                r0 = ctx.R4;
                r1 = 0x00000000;
                {
                    uint Op_a = r0;
                    uint Op_b = r1;
                    uint Out = Op_a + Op_b;
                    {
                        ctx.N = (int)Out < 0;
                        ctx.Z = Out == 0;
                        ctx.C = Out < Op_a;
                        ctx.V = ((Op_a ^ Out) & (Op_b ^ Out)) >> 31 != 0;
                    }
                    ctx.R0 = Out;
                }
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                ctx.R14 = 0x80427C5;
                // EntityIsValid gets the entry in R0, and only the low byte of its result decides,
                // through the shift left 24 below.
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80427C4)) {
                    return;
                }
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                }
                ctx.R0 = ctx.R0 << (0x18 & 0x1F);
                {
                    ctx.Z = ctx.R0 == 0;
                }
                if (ctx.Z) {
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                } else {
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    }
                    // R5 keeps the word at entry+0x70, which is reused after sub_80429A0 for the
                    // +6 check.
                    ctx.R5 = Loads.Word(ctx.R4 + 0x00000070, 0x31F331F3 /* 838021619 */);
                    ctx.R1 = ctx.R5;
                    ctx.R1 = ctx.R1 + 0x000000f3;
                    ctx.R0 = Memory.Read8(ctx.R1, 0xD011D011 /* 3490828305 */);
                    {
                        ctx.Z = ctx.R0 == 0;
                    }
                    if (ctx.Z) {
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                        }
                        ctx.R0 = 0x00000000;
                        // The flag byte is cleared before sub_80429A0 and the message calls, so a
                        // later pass over the same slot skips it unless the byte is set again.
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                        r0 = ctx.R4;
                        r1 = 0x00000000;
                        {
                            uint Op_a = r0;
                            uint Op_b = r1;
                            uint Out = Op_a + Op_b;
                            {
                                ctx.N = (int)Out < 0;
                                ctx.Z = Out == 0;
                                ctx.C = Out < Op_a;
                                ctx.V = ((Op_a ^ Out) & (Op_b ^ Out)) >> 31 != 0;
                            }
                            ctx.R0 = Out;
                        }
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        ctx.R14 = 0x80427E1;
                        Funcs.sub_80429A0(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80427E0)) {
                            return;
                        }
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        }
                        // A zero byte at record+6 lets the message run; a nonzero byte skips it.
                        ctx.R0 = Memory.Read8(ctx.R5 + 0x00000006, 0xD109D109 /* 3507081481 */);
                        r0 = ctx.R0;
                        ctx.Z = r0 == 0;
                        if (!ctx.Z) {
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        } else {
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                            }
                            // SubstitutePlaceholderStringTags gets R0 = 0x0202DF98, R1 = the entry
                            // and R2 = 0.
                            ctx.R0 = 0x0202DF98 /* 33742744 */;
                            r0 = ctx.R4;
                            r1 = 0x00000000;
                            {
                                uint Op_a = r0;
                                uint Op_b = r1;
                                uint Out = Op_a + Op_b;
                                {
                                    ctx.C = Out < Op_a;
                                    ctx.V = ((Op_a ^ Out) & (Op_b ^ Out)) >> 31 != 0;
                                }
                                ctx.R1 = Out;
                            }
                            ctx.R2 = 0x00000000;
                            {
                                ctx.N = (int)ctx.R2 < 0;
                                ctx.Z = ctx.R2 == 0;
                            }
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            ctx.R14 = 0x80427F1;
                            Funcs.SubstitutePlaceholderStringTags(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80427F0)) {
                                return;
                            }
                            {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                            }
                            // DisplayDungeonLoggableMessageTrue_Async gets R0 = the entry and R1 =
                            // the word stored at 0x08100270.
                            ctx.R0 = 0x08100270 /* 135266928 */;
                            ctx.R1 = Loads.Word(ctx.R0, 0xF00FF00F /* 4027576335 */);
                            r0 = ctx.R4;
                            r1 = 0x00000000;
                            {
                                uint Op_a = r0;
                                uint Op_b = r1;
                                uint Out = Op_a + Op_b;
                                {
                                    ctx.N = (int)Out < 0;
                                    ctx.Z = Out == 0;
                                    ctx.C = Out < Op_a;
                                    ctx.V = ((Op_a ^ Out) & (Op_b ^ Out)) >> 31 != 0;
                                }
                                ctx.R0 = Out;
                            }
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            ctx.R14 = 0x80427FB;
                            Funcs.DisplayDungeonLoggableMessageTrue_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80427FA)) {
                                return;
                            }
                        }
                    }
                }
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                }
                // The index advances on every pass, whether or not the slot was acted on. The
                // signed greater-than test exits once R6 passes 0x13, after index 19, so exactly
                // 20 slots are visited.
                ctx.R6 = ctx.R6 + 0x00000001;
                r0 = ctx.R6;
                r1 = 0x00000013;
                {
                    uint Op_a = r0;
                    uint Op_b = r1;
                    uint Out = Op_a - Op_b;
                    {
                        ctx.N = (int)Out < 0;
                        ctx.Z = Out == 0;
                        ctx.C = Op_a >= Op_b;
                        ctx.V = ((Op_a ^ Op_b) & (Op_a ^ Out)) >> 31 != 0;
                    }
                }
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            }
            // pop   {r4,r5,r6,pc}
            {
                // R4, R5 and R6 are restored from offsets 0, 4 and 8, and the stack pointer moves
                // past those three slots.
                var tmp = ctx.R13;
                ctx.R4 = Memory.Read32(tmp + 0, 0x47004700 /* 1191200512 */);
                ctx.R5 = Memory.Read32(tmp + 4, 0x47004700 /* 1191200512 */);
                ctx.R6 = Memory.Read32(tmp + 8, 0x47004700 /* 1191200512 */);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 0x3);
                ctx.R13 = tmp + 0xc;
            }
            ctx.R0 = Memory.Read32(ctx.R13, 0x00000000);
            ctx.R13 += 0x4;
            {
                var jumpTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
                if ((jumpTarget & ~1u) != returnAddress) {
                    // Same exit rule; the guarded range here is 0x80427AE–0x8042817.
                    if ((jumpTarget & ~1u) - 0x80427AEu /* 134490030 */ < 0x6A) {
                        throw Recomp.JumpError("sub_80427AC", 0x8042804 /* 134490116 */, jumpTarget);
                    }
                    Recomp.IndirectJump(ctx, jumpTarget);
                }
            }
        }
    }
}
#pragma warning restore CS0649, CS0169
