/*
 * Six move-action handlers and one helper share one register context (R0–R14 plus the N, Z, C, V
 * flags), the Memory bus and a global Scheduler cycle counter. Each method charges fetch cycles
 * and services pending events on entry. It then pushes R14 and any registers it needs onto the
 * stack addressed by R13, loads R0–R3 (and sometimes a stack slot) as arguments for the next
 * routine, sets R0 to its result and pops everything back. After every nested call it stops early
 * if Recomp is unwinding and cannot resume at that call's return address. On exit the popped
 * return word is compared with the R14 captured at entry: a mismatch is passed to
 * Recomp.IndirectJump, or raises a JumpError when it falls inside a fixed address range checked
 * per method.
 */
using AGBModern;
using LibRecomp;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics.X86;
namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Stores one byte at a fixed offset from a pointer loaded from 0x0203B418. It then
            /// calls sub_807EAA0 with R0 = 1 and R1 = 0. When the low byte of that result is zero,
            /// it calls TryDisplayDungeonLoggableMessage3_Async with the caller's original R0 and
            /// R1. It always returns with R0 = 1.
            /// </summary>
            public static void RainDanceMoveAction(RecompContext ctx)
            {
                // Bit 0 of a return address only marks Thumb state, so it is cleared here to allow
                // a plain comparison with the popped return word at exit.
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 5, 3, 4, 1);
                // Pending scheduler events are serviced only here at entry; later cycle charges in
                // this method accumulate without being checked against NextEvent.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                // Pushes R4, R5 and R14 as one 12-byte block with R4 at the lowest address.
                // Example: with R13 = 0x03007F00 the words land at 0x03007EF4, 0x03007EF8 and
                // 0x03007EFC, and R13 ends at 0x03007EF4.
                uint __t0 = ctx.R13; uint __t1 = __t0 - 12;
                Memory.Write32(__t1, ctx.R4);
                Memory.Write32(__t1 + 4, ctx.R5);
                Memory.Write32(__t1 + 8, ctx.R14);
                // The three stores are charged as one sequential transfer, so the SequentialSaving
                // amount is taken back off the cycles already added.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__t1, 3);
                ctx.R13 = __t0 - 12;
                }
                // The incoming arguments are parked in the pushed registers R4 and R5 so they
                // survive sub_807EAA0 and can be passed to the message call.
                ctx.R4 = ctx.R0;
                ctx.R5 = ctx.R1;
                ctx.R0 = 0x0203B418;
                ctx.R0 = Loads.Word(ctx.R0, 0x88098809U);
                ctx.R1 = 0x080F4F42;
                ctx.R1 = Loads.Halfword(ctx.R1, 0x18801880U);
                ctx.R2 = 0xE26B;
                {
                    // Pointer plus 0xE26B gives the byte address written below. This add updates
                    // only C and V; N and Z keep their earlier values.
                    uint __a = ctx.R0;
                    uint __b = ctx.R2;
                    uint __r = __a + __b;
                    ctx.C = __r < __a; ctx.V = ((int)(__a ^ __r) & (int)(__b ^ __r)) < 0;
                    ctx.R0 = __r;
                }
                // Only the low 8 bits of the loaded halfword are stored.
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = 0x00000001;
                {
                    uint __r = 0x00000000;
                    ctx.N = (int)__r < 0; ctx.Z = __r == 0;
                    ctx.R1 = __r;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the address after the call with bit 0 set for Thumb; TryResumeAt below
                // uses the same address with bit 0 cleared.
                ctx.R14 = 0x08057879;
                RecompiledFuncs.Funcs.sub_807EAA0(ctx);
                // If the callee is unwinding and execution cannot resume at this return point, the
                // method stops here. That skips the message call, the R0 = 1 result and the stack
                // restore.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08057878)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte for the zero test. Example: a result
                // of 0x100 becomes 0, sets Z and takes the message branch, while 0x01 becomes
                // 0x01000000 and skips it.
                ctx.R0 = ctx.R0 << 24;
                {
                    uint __a = ctx.R0;
                    uint __b = 0x00000000;
                    uint __r = __a - __b;
                    ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = ((int)(__a ^ __b) & (int)(__a ^ __r)) < 0;
                }
                // A nonzero low byte only pays for the taken branch; a zero low byte falls into
                // the message call.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x080FCF74;
                    // R2, the third argument, is a word read from 0x080FCF74. R0 and R1 get the
                    // original arguments back from R4 and R5, and the R1 move also sets all four
                    // flags.
                    ctx.R2 = Loads.Word(ctx.R0, 0x1C291C29U);
                    ctx.R0 = ctx.R4;
                    {
                        uint __a = ctx.R5;
                        uint __b = 0x00000000;
                        uint __r = __a + __b;
                        ctx.N = (int)__r < 0; ctx.Z = __r == 0;
                        ctx.C = __r < __a; ctx.V = ((int)(__a ^ __r) & (int)(__b ^ __r)) < 0;
                        ctx.R1 = __r;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0805788B;
                    RecompiledFuncs.Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805788A)) return;
                }
                // Both paths join here, and R0 is set to 1 whichever branch ran.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                {
                    uint __r = 0x00000001;
                    ctx.N = (int)__r < 0; ctx.Z = __r == 0;
                    ctx.R0 = __r;
                }
                {
                    // R4 and R5 are restored first (R13 + 8), then the saved R14 word is read
                    // separately (R13 + 4), undoing the full 12-byte push.
                    uint __t0 = ctx.R13;
                    uint __t1 = __t0;
                    ctx.R4 = Memory.Read32(__t1, 0x47084708U);
                    ctx.R5 = Memory.Read32(__t1 + 4, 0x47084708U);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__t1, 2);
                    ctx.R13 = __t0 + 8;
                }
                {
                    uint __t0 = ctx.R13;
                    uint __t1 = __t0;
                    // The saved return word is loaded into R1, so callers see R1 changed after
                    // this method returns.
                    ctx.R1 = Memory.Read32(__t1, 0x00000000U);
                    ctx.R13 = __t0 + 4;
                }
                {
                    uint __dest = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__dest, (__dest & 1) != 0);
                    // If the popped word equals the entry return address, the method simply
                    // returns to its C# caller; any other value is treated as a jump elsewhere.
                    if ((__dest & ~1u) != ra)
                    {
                        // A differing destination inside 0x0805785E–0x080578A4 raises a JumpError
                        // tagged with this method's name and 0x08057890. Destinations outside that
                        // range go to Recomp.IndirectJump.
                        if ((__dest & ~1u) >= 0x0805785E && (__dest & ~1u) < 0x080578A4)
                            throw Recomp.JumpError("RainDanceMoveAction", 0x08057890, __dest);
                        Recomp.IndirectJump(ctx, __dest);
                    }
                }
            }
            /// <summary>
            /// Follows the same steps as RainDanceMoveAction, with three differences. The byte goes
            /// to pointer + 0xE26C, the message call's third argument is read from 0x080FCF80, and
            /// the return points and checked jump range use this method's own addresses. It also
            /// returns R0 = 1.
            /// </summary>
            public static void HailMoveAction(RecompContext ctx)
            {
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 5, 3, 4, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                uint __t0 = ctx.R13; uint __t1 = __t0 - 12;
                Memory.Write32(__t1, ctx.R4);
                Memory.Write32(__t1 + 4, ctx.R5);
                Memory.Write32(__t1 + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__t1, 3);
                ctx.R13 = __t0 - 12;
                }
                ctx.R4 = ctx.R0;
                ctx.R5 = ctx.R1;
                ctx.R0 = 0x0203B418;
                ctx.R0 = Loads.Word(ctx.R0, 0x88098809U);
                ctx.R1 = 0x080F4F42;
                ctx.R1 = Loads.Halfword(ctx.R1, 0x18801880U);
                // The offset is one above the one RainDanceMoveAction uses, so the two handlers
                // write adjacent bytes past the same loaded pointer.
                ctx.R2 = 0xE26C;
                {
                    uint __a = ctx.R0;
                    uint __b = ctx.R2;
                    uint __r = __a + __b;
                    ctx.C = __r < __a; ctx.V = ((int)(__a ^ __r) & (int)(__b ^ __r)) < 0;
                    ctx.R0 = __r;
                }
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = 0x00000001;
                {
                    uint __r = 0x00000000;
                    ctx.N = (int)__r < 0; ctx.Z = __r == 0;
                    ctx.R1 = __r;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080578C1;
                RecompiledFuncs.Funcs.sub_807EAA0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080578C0)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Same low-byte test: only a zero low byte from sub_807EAA0 leads to the message
                // call.
                ctx.R0 = ctx.R0 << 24;
                {
                    uint __a = ctx.R0;
                    uint __b = 0x00000000;
                    uint __r = __a - __b;
                    ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = ((int)(__a ^ __b) & (int)(__a ^ __r)) < 0;
                }
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // The message call's third argument is read from 0x080FCF80 rather than the
                    // table RainDanceMoveAction uses.
                    ctx.R0 = 0x080FCF80;
                    ctx.R2 = Loads.Word(ctx.R0, 0x1C291C29U);
                    ctx.R0 = ctx.R4;
                    {
                        uint __a = ctx.R5;
                        uint __b = 0x00000000;
                        uint __r = __a + __b;
                        ctx.N = (int)__r < 0; ctx.Z = __r == 0;
                        ctx.C = __r < __a; ctx.V = ((int)(__a ^ __r) & (int)(__b ^ __r)) < 0;
                        ctx.R1 = __r;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080578D3;
                    RecompiledFuncs.Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080578D2)) return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                {
                    uint __r = 0x00000001;
                    ctx.N = (int)__r < 0; ctx.Z = __r == 0;
                    ctx.R0 = __r;
                }
                {
                    // Pops R4 and R5, then reads the return word on its own, so R13 rises by 12 in
                    // total.
                    uint __t0 = ctx.R13;
                    uint __t1 = __t0;
                    ctx.R4 = Memory.Read32(__t1, 0x47084708U);
                    ctx.R5 = Memory.Read32(__t1 + 4, 0x47084708U);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__t1, 2);
                    ctx.R13 = __t0 + 8;
                }
                {
                    uint __t0 = ctx.R13;
                    uint __t1 = __t0;
                    ctx.R1 = Memory.Read32(__t1, 0x00000000U);
                    ctx.R13 = __t0 + 4;
                }
                {
                    uint __dest = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__dest, (__dest & 1) != 0);
                    if ((__dest & ~1u) != ra)
                    {
                        // A differing destination inside 0x080578A6–0x080578EC raises a JumpError
                        // tagged with 0x080578D8; any other destination is dispatched indirectly.
                        if ((__dest & ~1u) >= 0x080578A6 && (__dest & ~1u) < 0x080578EC)
                            throw Recomp.JumpError("HailMoveAction", 0x080578D8, __dest);
                        Recomp.IndirectJump(ctx, __dest);
                    }
                }
            }
            /// <summary>
            /// Calls sub_8079F20 with the caller's R0 and R1 unchanged, plus R2 = 1 and R3 = 0. It
            /// ignores that result and returns R0 = 1. Only R14 is pushed.
            /// </summary>
            public static void sub_80578EC(RecompContext ctx)
            {
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    uint __t0 = ctx.R13; uint __t1 = __t0 - 4;
                    Memory.Write32(__t1, ctx.R14);
                    ctx.R13 = __t0 - 4;
                }
                // R2 = 1 and R3 = 0 are fixed third and fourth arguments; setting R3 this way also
                // sets Z and clears N.
                ctx.R2 = 0x00000001;
                {
                    uint __r = 0x00000000;
                    ctx.N = (int)__r < 0; ctx.Z = __r == 0;
                    ctx.R3 = __r;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080578F7;
                RecompiledFuncs.Funcs.sub_8079F20(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080578F6)) return;
                // R0 becomes 1 regardless of what sub_8079F20 returned.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                {
                    uint __r = 0x00000001;
                    ctx.N = (int)__r < 0; ctx.Z = __r == 0;
                    ctx.R0 = __r;
                }
                {
                    uint __t0 = ctx.R13;
                    uint __t1 = __t0;
                    // The single pushed word, the return address, is popped into R1, restoring R13
                    // to its entry value.
                    ctx.R1 = Memory.Read32(__t1, 0xB5F0B5F0U);
                    ctx.R13 = __t0 + 4;
                }
                {
                    uint __dest = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__dest, (__dest & 1) != 0);
                    if ((__dest & ~1u) != ra)
                    {
                        // A differing destination inside 0x080578EE–0x080578FC raises a JumpError
                        // tagged with 0x080578FA.
                        if ((__dest & ~1u) >= 0x080578EE && (__dest & ~1u) < 0x080578FC)
                            throw Recomp.JumpError("sub_80578EC", 0x080578FA, __dest);
                        Recomp.IndirectJump(ctx, __dest);
                    }
                }
            }
            /// <summary>
            /// Calls HandleDamagingMove with the caller's R0–R2, R3 = 256 and the caller's R3 in a
            /// stack slot. If that call returns nonzero, it calls sub_805727C, and if that result's
            /// low byte is nonzero, it calls LowerSpeed. The return value is 1 when
            /// HandleDamagingMove returned nonzero and 0 otherwise.
            /// </summary>
            public static void BubbleMoveAction(RecompContext ctx)
            {
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                // Pushes R4–R7 and R14 (20 bytes) because R5, R6 and R7 must hold their values
                // across up to three nested calls.
                uint __t0 = ctx.R13; uint __t1 = __t0 - 20;
                Memory.Write32(__t1, ctx.R4);
                Memory.Write32(__t1 + 4, ctx.R5);
                Memory.Write32(__t1 + 8, ctx.R6);
                Memory.Write32(__t1 + 12, ctx.R7);
                Memory.Write32(__t1 + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__t1, 5);
                ctx.R13 = __t0 - 20;
                }
                // Reserves 4 more bytes at the stack top. The caller's R3 is stored there as a
                // stack argument so R3 itself can carry a new value.
                ctx.R13 = ctx.R13 - 4;
                ctx.R5 = ctx.R0;
                ctx.R6 = ctx.R1;
                // R7 starts at 0 and becomes the return value; only the nonzero path below sets it
                // to 1.
                ctx.R7 = 0x00000000;
                ctx.R4 = 0x00000080;
                // 0x80 << 1 gives 0x100 (256), which is copied into R3 as the fourth argument.
                ctx.R4 = ctx.R4 << 1;
                Memory.Write32(ctx.R13, ctx.R3);
                {
                    uint __a = ctx.R4;
                    uint __b = 0x00000000;
                    uint __r = __a + __b;
                    ctx.N = (int)__r < 0; ctx.Z = __r == 0;
                    ctx.C = __r < __a; ctx.V = ((int)(__a ^ __r) & (int)(__b ^ __r)) < 0;
                    ctx.R3 = __r;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08057913;
                RecompiledFuncs.Funcs.HandleDamagingMove(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08057912)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // This test checks all 32 bits of R0, not just the low byte, and updates only
                    // Z.
                    uint __r = ctx.R0;
                    ctx.Z = __r == 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                    // R7 = 1 is recorded before the follow-up calls, so the method returns 1 even
                    // when LowerSpeed is skipped.
                    ctx.R7 = 0x00000001;
                    ctx.R0 = 0x080F4DB6;
                    ctx.R1 = 0x00000000;
                    // R2 is a sign-extended halfword read from 0x080F4DB6 at offset R1 = 0. For
                    // example, a stored 0xFFFF arrives as 0xFFFFFFFF.
                    ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x1C311C31U);
                    ctx.R0 = ctx.R5;
                    {
                        uint __a = ctx.R6;
                        uint __b = 0x00000000;
                        uint __r = __a + __b;
                        ctx.N = (int)__r < 0; ctx.Z = __r == 0;
                        ctx.C = __r < __a; ctx.V = ((int)(__a ^ __r) & (int)(__b ^ __r)) < 0;
                        ctx.R1 = __r;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08057927;
                    RecompiledFuncs.Funcs.sub_805727C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08057926)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Low-byte test again: a result whose low 8 bits are zero skips LowerSpeed.
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint __r = ctx.R0;
                        ctx.Z = __r == 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        // LowerSpeed receives the original R0 and R1 from R5 and R6, with R2 = 1
                        // and R3 = 0.
                        ctx.R0 = ctx.R5;
                        {
                            uint __a = ctx.R6;
                            uint __b = 0x00000000;
                            uint __r = __a + __b;
                            ctx.C = __r < __a; ctx.V = ((int)(__a ^ __r) & (int)(__b ^ __r)) < 0;
                            ctx.R1 = __r;
                        }
                        ctx.R2 = 0x00000001;
                        {
                            uint __r = 0x00000000;
                            ctx.N = (int)__r < 0; ctx.Z = __r == 0;
                            ctx.R3 = __r;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08057939;
                        RecompiledFuncs.Funcs.LowerSpeed(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08057938)) return;
                    }
                }
                // Both paths join here. R7 (0 or 1) is copied into R0, with flags set from it.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                {
                    uint __a = ctx.R7;
                    uint __b = 0x00000000;
                    uint __r = __a + __b;
                    ctx.N = (int)__r < 0; ctx.Z = __r == 0;
                    ctx.C = __r < __a; ctx.V = ((int)(__a ^ __r) & (int)(__b ^ __r)) < 0;
                    ctx.R0 = __r;
                }
                // The argument slot is released before popping, so the pop finds R4 where it was
                // pushed.
                ctx.R13 = ctx.R13 + 4;
                {
                    uint __t0 = ctx.R13;
                    uint __t1 = __t0;
                    // Four registers take 16 bytes and the return word 4 more. Together with the
                    // 4-byte slot, this undoes the 24 bytes taken on entry.
                    ctx.R4 = Memory.Read32(__t1, 0x47084708U);
                    ctx.R5 = Memory.Read32(__t1 + 4, 0x47084708U);
                    ctx.R6 = Memory.Read32(__t1 + 8, 0x47084708U);
                    ctx.R7 = Memory.Read32(__t1 + 12, 0x47084708U);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__t1, 4);
                    ctx.R13 = __t0 + 16;
                }
                {
                    uint __t0 = ctx.R13;
                    uint __t1 = __t0;
                    ctx.R1 = Memory.Read32(__t1, 0x00000000U);
                    ctx.R13 = __t0 + 4;
                }
                {
                    uint __dest = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__dest, (__dest & 1) != 0);
                    if ((__dest & ~1u) != ra)
                    {
                        // A differing destination inside 0x080578FE–0x08057948 raises a JumpError
                        // tagged with 0x08057940.
                        if ((__dest & ~1u) >= 0x080578FE && (__dest & ~1u) < 0x08057948)
                            throw Recomp.JumpError("BubbleMoveAction", 0x08057940, __dest);
                        Recomp.IndirectJump(ctx, __dest);
                    }
                }
            }
            /// <summary>
            /// Calls EncoreStatusTarget with R0–R3 exactly as received, then returns R0 = 1. Only
            /// R14 is pushed across the call.
            /// </summary>
            public static void EncoreMoveAction(RecompContext ctx)
            {
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    uint __t0 = ctx.R13; uint __t1 = __t0 - 4;
                    Memory.Write32(__t1, ctx.R14);
                    ctx.R13 = __t0 - 4;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0805794F;
                RecompiledFuncs.Funcs.EncoreStatusTarget(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805794E)) return;
                // The callee's R0 is discarded and replaced by 1.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                {
                    uint __r = 0x00000001;
                    ctx.N = (int)__r < 0; ctx.Z = __r == 0;
                    ctx.R0 = __r;
                }
                {
                    uint __t0 = ctx.R13;
                    uint __t1 = __t0;
                    // Pops the saved R14 into R1, restoring R13 to its entry value.
                    ctx.R1 = Memory.Read32(__t1, 0xB500B500U);
                    ctx.R13 = __t0 + 4;
                }
                {
                    uint __dest = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__dest, (__dest & 1) != 0);
                    if ((__dest & ~1u) != ra)
                    {
                        // A differing destination inside 0x0805794A–0x08057954 raises a JumpError
                        // tagged with 0x08057952.
                        if ((__dest & ~1u) >= 0x0805794A && (__dest & ~1u) < 0x08057954)
                            throw Recomp.JumpError("EncoreMoveAction", 0x08057952, __dest);
                        Recomp.IndirectJump(ctx, __dest);
                    }
                }
            }
            /// <summary>
            /// Calls SetChargeStatusTarget with the caller's R0 and R1, R2 = 12, R3 = the caller's
            /// R2, and a word from 0x080FAC88 in a stack slot. It then returns R0 = 1.
            /// </summary>
            public static void RageMoveAction(RecompContext ctx)
            {
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    uint __t0 = ctx.R13; uint __t1 = __t0 - 4;
                    Memory.Write32(__t1, ctx.R14);
                    ctx.R13 = __t0 - 4;
                }
                // Reserves a 4-byte stack slot below the saved R14 for the argument stored below.
                ctx.R13 = ctx.R13 - 4;
                {
                    // The caller's R2 moves to R3 before R2 is reused to load the table word.
                    uint __a = ctx.R2;
                    uint __b = 0x00000000;
                    uint __r = __a + __b;
                    ctx.C = __r < __a; ctx.V = ((int)(__a ^ __r) & (int)(__b ^ __r)) < 0;
                    ctx.R3 = __r;
                }
                ctx.R2 = 0x080FAC88;
                ctx.R2 = Loads.Word(ctx.R2, 0x220C220CU);
                // The loaded word goes into the reserved slot at the new stack top, where the
                // callee can read it as a stack argument.
                Memory.Write32(ctx.R13, ctx.R2);
                {
                    // R2 is set to 12 (0x0C) as the third argument; N and Z are set from it.
                    uint __r = 0x0000000C;
                    ctx.N = (int)__r < 0; ctx.Z = __r == 0;
                    ctx.R2 = __r;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08057967;
                RecompiledFuncs.Funcs.SetChargeStatusTarget(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08057966)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                {
                    uint __r = 0x00000001;
                    ctx.N = (int)__r < 0; ctx.Z = __r == 0;
                    ctx.R0 = __r;
                }
                // The slot is released first, so the next read returns the word pushed from R14 at
                // entry.
                ctx.R13 = ctx.R13 + 4;
                {
                    uint __t0 = ctx.R13;
                    uint __t1 = __t0;
                    ctx.R1 = Memory.Read32(__t1, 0x00000000U);
                    ctx.R13 = __t0 + 4;
                }
                {
                    uint __dest = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__dest, (__dest & 1) != 0);
                    if ((__dest & ~1u) != ra)
                    {
                        // A differing destination inside 0x08057956–0x08057974 raises a JumpError
                        // tagged with 0x0805796C.
                        if ((__dest & ~1u) >= 0x08057956 && (__dest & ~1u) < 0x08057974)
                            throw Recomp.JumpError("RageMoveAction", 0x0805796C, __dest);
                        Recomp.IndirectJump(ctx, __dest);
                    }
                }
            }
        }
    }
}
