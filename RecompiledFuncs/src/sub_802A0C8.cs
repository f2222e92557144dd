/*
 * Runs two guest Thumb routines against a shared RecompContext register file, using
 * AGBModern.Memory as the address space and AGBModern.Scheduler.Cycles as the running cycle count.
 * sub_802A0C8 calls sub_8030768 with r0 = 1 and branches on its result. On 2, 3 and 4 it runs a
 * different chain of calls, each ending in SetThankYouMailMenuState with 1, 17 or 18 respectively;
 * any other value makes no calls. sub_802A158 calls sub_80144A4 with a pointer to a stack slot and
 * sets state 16 when that call returns zero. Both routines save r14 on the guest stack and check
 * after every call whether an unwind must end them. Both finish by popping the saved return
 * address and either returning to the C# caller or passing control to Recomp.IndirectJump.
 */
namespace RecompiledFuncs;

using System;
using LibRecomp;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Follows the guest calling convention by saving r4 and r5 on entry and restoring them at
        /// exit, because the r0 == 4 path keeps a pointer address in r4 and an offset in r5 alive
        /// across its calls.
        /// </summary>
        public static void sub_802A0C8(RecompContext ctx)
        {
            // Captured before any bl overwrites R14, so the exit can tell whether the popped
            // return address is the one this method was entered with; bit 0 is cleared so both
            // sides compare as plain addresses.
            uint __r14Masked = (uint)((uint)(((uint)ctx.R14)) & ~(uint)(1));
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Pending scheduler events are serviced once on entry, when the accumulated cycle
            // count has reached the next event deadline.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            /* push {r4-r5, r14} @ 0x802a0c8 */
            uint sp = (uint)(ctx.R13);
            // The stack grows downward, so r4, r5 and r14 land at sp-12, sp-8 and sp-4; the pop at
            // the end therefore finds r4 at the lowest address and the saved r14 last.
            uint addr = (uint)((sp - 12));
            AGBModern.Memory.Write32(addr, (uint)(ctx.R4));
            AGBModern.Memory.Write32((uint)(addr + 4), (uint)(ctx.R5));
            AGBModern.Memory.Write32((uint)(addr + 8), (uint)(ctx.R14));
            // The three stores are sequential, so the cost charged above is reduced by what
            // SequentialSaving returns for a run of 3 words starting at addr.
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
            ctx.R13 = (uint)((sp - 12));

            /* mov r0,#0x1 @ 0x802a0ca */
            ctx.N = (int)((int)(1)) < 0;
            // Like every immediate mov in these routines, only N and Z are written; C and V keep
            // their earlier values.
            ctx.Z = (uint)((uint)(1)) == 0;
            ctx.R0 = (uint)((uint)(1));
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl 0x8030768 @ 0x802a0cc */
            ctx.R14 = (uint)(134389969u);
            // R14 was set just above to the address after the bl with bit 0 set (0x802a0d1); the
            // callee gets r0 = 1 and leaves its result in r0 for the compares below.
            Funcs.sub_8030768(ctx);
            // During an unwind, TryResumeAt is asked about this return point with bit 0 cleared;
            // if it declines, the method returns at once, skipping the epilogue, so the unwind
            // passes to its own caller. The same check follows every call below.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)(134389968u)))
            {
                return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

            /* cmp r0,#0x3 @ 0x802a0d0 */
            {
                uint __lhs = (uint)(ctx.R0);
                uint __rhs = (uint)(3);
                uint __res = (uint)((uint)(__lhs - __rhs));
                ctx.N = (int)__res < 0;
                ctx.Z = __res == 0;
                // C is set when no unsigned borrow occurs, i.e. lhs >= rhs as unsigned values.
                ctx.C = __lhs >= __rhs;
                // Subtraction overflow needs operands of different sign and a result whose sign
                // differs from lhs; e.g. 0x80000000 - 3 = 0x7FFFFFFD sets V.
                ctx.V = unchecked((int)(((uint)(uint)(__lhs ^ __rhs)) & ((uint)(uint)(__lhs ^ __res))) < 0);
            }
            /* beq @ 0x802a0d2 */
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                /* bl 0x80307ec @ 0x802a0f0 */
                ctx.R14 = (uint)(134390005u);
                // r0 is not changed between this call and the strb at 0x802a0fe, so the byte
                // stored there is the low 8 bits of what sub_80307EC returns.
                Funcs.sub_80307EC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)(134390004u)))
                {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
                /* ldr r1,=0x203b2c4 @ 0x802a0f4 */
                ctx.R1 = unchecked((uint)(33796804u));
                /* ldr r1,[r1] @ 0x802a0f6 */
                ctx.R1 = (uint)(Loads.Word((uint)(ctx.R1), (uint)(9568402u)));
                /* mov r2,#0x86 @ 0x802a0f8 */
                ctx.R2 = (uint)(134u);
                /* lsl r2,r2,#0x2 @ 0x802a0fa */
                ctx.R2 = (uint)(ctx.R2 << 2);
                /* add r1,r1,r2 @ 0x802a0fc */
                {
                    // r1 holds the word loaded from 0x203b2c4 and r2 is 0x86 << 2 = 0x218 (536),
                    // so the byte is written 0x218 past that loaded pointer.
                    uint __lhs = (uint)(ctx.R1);
                    uint __rhs = (uint)(ctx.R2);
                    uint __res = unchecked(__lhs + __rhs);
                    // Unsigned carry-out shows as the sum wrapping below lhs; e.g. 0xFFFFFFF0 +
                    // 0x218 = 0x208, which is smaller than lhs, so C is set.
                    ctx.C = __res < __lhs;
                    // Addition overflow: both operands share a sign that the result does not have.
                    ctx.V = unchecked((int)((__lhs ^ __res) & (__rhs ^ __res))) < 0;
                    ctx.R1 = __res;
                }
                /* strb r0,[r1] @ 0x802a0fe */
                AGBModern.Memory.Write8((uint)((uint)(ctx.R1)), (byte)(ctx.R0));
                /* mov r0,#0x11 @ 0x802a100 */
                ctx.N = (int)((int)(17)) < 0;
                ctx.Z = (uint)(17) == 0;
                // 17 is the state passed to SetThankYouMailMenuState on the r0 == 3 path.
                ctx.R0 = (uint)(17u);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                /* bl 0x8030d94 @ 0x802a102 */
                ctx.R14 = (uint)(134390023u);
                Funcs.SetThankYouMailMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)(134390022u)))
                {
                    return;
                }
                /* b @ 0x802a106 */
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Charges the taken branch to the shared epilogue at 0x802a14e, which the C#
                // if/else reaches by falling through.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // r0 was not 3; the compare against 3 is evaluated again to drive the bhi.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                /* cmp r0,#0x3 */
                {
                    uint __lhs = (uint)(ctx.R0);
                    uint __rhs = (uint)(3);
                    uint __res = (uint)((uint)(__lhs - __rhs));
                    // Only Z and C are recomputed because bhi tests exactly C set and Z clear,
                    // which means r0 > 3 as an unsigned value.
                    ctx.Z = __res == 0;
                    ctx.C = __lhs >= __rhs;
                }
                /* bhi */
                if (ctx.C && !ctx.Z)
                {
                    // The test is unsigned, so a result such as 0xFFFFFFFF also arrives here and
                    // then fails the == 4 check, making no calls.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    /* cmp r0,#0x4 */
                    {
                        uint __lhs = (uint)(ctx.R0);
                        uint __rhs = (uint)(4);
                        uint __res = (uint)((uint)(__lhs - __rhs));
                        ctx.N = (int)__res < 0;
                        ctx.Z = __res == 0;
                        ctx.C = __lhs >= __rhs;
                        ctx.V = unchecked((int)(((uint)(uint)(__lhs ^ __rhs)) & ((uint)(uint)(__lhs ^ __res))) < 0);
                    }
                    /* beq */
                    if (ctx.Z)
                    {
                        // r0 == 4 path.
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 3, 1, 1);
                        /* ldr r4,=0x203b2c4 @ 0x802a10c */
                        ctx.R4 = unchecked((uint)(33796804u));
                        /* ldr r1,[r4] @ 0x802a10e */
                        ctx.R1 = (uint)(Loads.Word((uint)(ctx.R4), (uint)(1615355976u)));
                        /* mov r0,#0x10 @ 0x802a110 */
                        ctx.N = (int)((int)(16)) < 0;
                        // r1 now holds the pointer read through r4 (0x203b2c4); the word 16 is
                        // stored 4 bytes past that pointer before the call.
                        ctx.Z = (uint)(16) == 0;
                        ctx.R0 = (uint)(16u);
                        /* str r0,[r1,#0x4] @ 0x802a112 */
                        AGBModern.Memory.Write32((uint)ctx.R1 + (uint)((int)4), (uint)ctx.R0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        /* bl 0x80307ec @ 0x802a114 */
                        ctx.R14 = (uint)(134390041u);
                        // r4 still holds 0x203b2c4 after this and the later calls because callees
                        // must preserve it; the pointer is re-read through r4 after each call
                        // rather than kept in a scratch register.
                        Funcs.sub_80307EC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)(134390040u)))
                        {
                            return;
                        }

                        // After this, r5 = 0x218 also survives the following calls and is reused
                        // at 0x802a13e; the byte stored here is the low 8 bits of sub_80307EC's
                        // result.
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
                        /* ldr r1,[r4] @ 0x802a118 */
                        ctx.R1 = (uint)(Loads.Word((uint)(ctx.R4), (uint)(11337901u)));
                        /* mov r5,#0x86 @ 0x802a11a */
                        ctx.R5 = unchecked((uint)(134u));
                        /* lsl r5,r5,#0x2 @ 0x802a11c */
                        ctx.R5 = (uint)(ctx.R5 << 2);
                        /* add r1,r1,r5 @ 0x802a11e */
                        ctx.R1 = (uint)((uint)(((uint)(ctx.R1)) + ((uint)(ctx.R5))));
                        /* strb r0,[r1] @ 0x802a120 */
                        AGBModern.Memory.Write8((uint)((uint)(ctx.R1)), (byte)(ctx.R0));
                        /* ldr r0,[r4] @ 0x802a122 */
                        ctx.R0 = (uint)(Loads.Word((uint)(ctx.R4), (uint)(8978569u)));
                        /* mov r1,#0xef @ 0x802a124 */
                        ctx.R1 = 239u;
                        /* lsl r1,r1,#0x2 @ 0x802a126 */
                        ctx.R1 = (uint)(ctx.R1 << 2);
                        /* add r0,r0,r1 @ 0x802a128 */
                        {
                            // r0 becomes the loaded pointer plus 0xEF << 2 = 0x3BC (956), which is
                            // what RestoreSavedWindows receives in r0.
                            uint __lhs = (uint)(ctx.R0);
                            uint __rhs = (uint)(ctx.R1);
                            uint __res = unchecked(__lhs + __rhs);
                            ctx.N = (int)__res < 0;
                            ctx.Z = __res == 0;
                            ctx.C = __res < __lhs;
                            ctx.V = unchecked((int)((__lhs ^ __res) & (__rhs ^ __res))) < 0;
                            ctx.R0 = __res;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        /* bl 0x80122c0 @ 0x802a12a */
                        ctx.R14 = (uint)(134390063u);
                        Funcs.RestoreSavedWindows(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)(134390062u)))
                        {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        /* bl 0x803142c @ 0x802a12e */
                        ctx.R14 = (uint)(134390067u);
                        Funcs.ResetUnusedInputStruct(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)(134390066u)))
                        {
                            return;
                        }

                        // Sets up the arguments to ShowWindows as r0 = 0, r1 = 1 and r2 = 1; only
                        // the last mov's N and Z values remain.
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        /* mov r0,#0x0 @ 0x802a132 */
                        ctx.R0 = (uint)((uint)(0));
                        /* mov r1,#0x1 @ 0x802a134 */
                        ctx.R1 = (uint)((uint)(1));
                        /* mov r2,#0x1 @ 0x802a136 */
                        ctx.N = (int)((int)(1)) < 0;
                        ctx.Z = (uint)((uint)(1)) == 0;
                        ctx.R2 = (uint)((uint)(1));
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        /* bl 0x802911c @ 0x802a138 */
                        ctx.R14 = (uint)(134390077u);
                        Funcs.ShowWindows(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)(134390076u)))
                        {
                            return;
                        }

                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        /* ldr r0,[r4] @ 0x802a13c */
                        ctx.R0 = (uint)(Loads.Word((uint)(ctx.R4), (uint)(2013296640u)));
                        /* add r0,r0,r5 @ 0x802a13e */
                        {
                            // Re-reads the byte that was stored at pointer + 0x218 before the
                            // window calls, relying on r4 and r5 having been preserved by those
                            // calls.
                            uint __lhs = (uint)(ctx.R0);
                            uint __rhs = (uint)(ctx.R5);
                            uint __res = unchecked(__lhs + __rhs);
                            ctx.C = __res < __lhs;
                            ctx.V = unchecked((int)((__lhs ^ __res) & (__rhs ^ __res))) < 0;
                            ctx.R0 = __res;
                        }
                        /* ldrb r0,[r0] @ 0x802a140 */
                        ctx.R0 = (uint)(AGBModern.Memory.Read8((uint)(ctx.R0), (uint)(4026986502u)));
                        /* mov r1,#0x0 @ 0x802a142 */
                        ctx.N = (int)((int)(0)) < 0;
                        // sub_8030D40 receives that byte in r0 and 0 in r1.
                        ctx.Z = (uint)((uint)(0)) == 0;
                        ctx.R1 = (uint)((uint)(0));
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        /* bl 0x8030d40 @ 0x802a144 */
                        ctx.R14 = (uint)(134390089u);
                        Funcs.sub_8030D40(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)(134390088u)))
                        {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        /* mov r0,#0x12 @ 0x802a148 */
                        ctx.N = (int)((int)(18)) < 0;
                        ctx.Z = (uint)(18) == 0;
                        // 18 is the state passed on the r0 == 4 path.
                        ctx.R0 = (uint)(18u);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        /* bl 0x8030d94 @ 0x802a14a */
                        ctx.R14 = (uint)(134390095u);
                        Funcs.SetThankYouMailMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)(134390094u)))
                        {
                            return;
                        }
                    }
                    else
                    {
                        /* b */
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // r0 above 4: the taken branch goes straight to the epilogue with no
                        // calls.
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                else
                {
                    // r0 below 3 as an unsigned value.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    /* cmp r0,#0x2 */
                    {
                        uint __lhs = (uint)(ctx.R0);
                        uint __rhs = (uint)(2);
                        uint __res = (uint)((uint)(__lhs - __rhs));
                        ctx.N = (int)__res < 0;
                        ctx.Z = __res == 0;
                        ctx.C = __lhs >= __rhs;
                        ctx.V = unchecked((int)(((uint)(uint)(__lhs ^ __rhs)) & ((uint)(uint)(__lhs ^ __res))) < 0);
                    }
                    /* beq */
                    if (ctx.Z)
                    {
                        // r0 == 2 path: sub_803084C is called with r0 still 2, then the state is
                        // set to 1.
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        /* bl 0x803084c @ 0x802a0e4 */
                        ctx.R14 = (uint)(134389993u);
                        Funcs.sub_803084C(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)(134389992u)))
                        {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                        /* mov r0,#0x1 @ 0x802a0e8 */
                        ctx.N = (int)((int)(1)) < 0;
                        ctx.Z = (uint)((uint)(1)) == 0;
                        ctx.R0 = (uint)((uint)(1));
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        /* bl 0x8030d94 @ 0x802a0ea */
                        ctx.R14 = (uint)(134389999u);
                        Funcs.SetThankYouMailMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)(134389998u)))
                        {
                            return;
                        }
                        /* b @ 0x802a0ee */
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        /* b */
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // r0 is 0 or 1: the code branches straight to the epilogue with no calls.
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }

            {
                /* pop {r4-r5} @ 0x802a14e */
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Restores r4 and r5 from the two lowest slots of the frame pushed on entry,
                // leaving sp pointing at the saved r14.
                sp = (uint)(ctx.R13);
                addr = sp;
                ctx.R4 = (uint)(AGBModern.Memory.Read32((uint)(addr), (uint)(1191200512u)));
                ctx.R5 = (uint)(AGBModern.Memory.Read32((uint)(addr + 4), (uint)(1191200512u)));
                // The two reads are sequential, so the sequential saving for 2 words is
                // subtracted.
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                ctx.R13 = (uint)(sp + 8);
            }
            {
                /* pop {r0} @ 0x802a150 */
                sp = (uint)(ctx.R13);
                addr = sp;
                // The saved r14 is popped into r0, so r0 does not carry any earlier result past
                // this point.
                ctx.R0 = (uint)(AGBModern.Memory.Read32((uint)(addr), (uint)(2999235268u)));
                ctx.R13 = (uint)(sp + 4);
            }
            /* bx r0 @ 0x802a152 */
            uint __target = (uint)(ctx.R0);
            // Bit 0 of the target selects Thumb or ARM state when JumpCycles costs the jump.
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);
            // When the popped address matches the r14 captured on entry, the method simply returns
            // and its C# caller continues the guest code after its own call.
            if ((uint)((uint)(__target & ~(uint)(1))) != __r14Masked)
            {
                // A target inside this routine's own address span cannot be reached by a C#
                // return, so it is reported through JumpError together with the bx address
                // 0x802a152.
                if ((uint)((uint)(__target & ~(uint)(1))) >= (uint)(134389962u) && (uint)((uint)(__target & ~(uint)(1))) <= (uint)(134390103u))
                {
                    throw Recomp.JumpError("sub_802A0C8", 134390098u, __target);
                }
                // Any other target is passed to the indirect dispatcher, and this method then
                // returns.
                Recomp.IndirectJump(ctx, __target);
                return;
            }
        }


        /// <summary>
        /// Reserves one 4-byte stack slot and passes its address to sub_80144A4 in r0; the slot's
        /// contents are not read again in this method.
        /// </summary>
        public static void sub_802A158(RecompContext ctx)
        {
            // Captured before the bl changes R14 and compared with the popped return address at
            // exit.
            uint __r14Masked = (uint)((uint)(((uint)ctx.R14)) & ~(uint)(1));
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            /* push {r14} @ 0x802a158 */
            uint sp = (uint)(ctx.R13);
            // Only r14 is saved, since this routine uses no callee-saved register.
            AGBModern.Memory.Write32((uint)((uint)((sp - 4))), (uint)(ctx.R14));
            ctx.R13 = (uint)((sp - 4));

            /* sub sp,#0x4 @ 0x802a15a */
            ctx.R13 = (uint)((uint)(((uint)(ctx.R13)) - ((uint)(4))));

            /* mov r0,sp @ 0x802a15c */
            ctx.R0 = (uint)(ctx.R13);

            /* bl 0x80144a4 @ 0x802a15e */
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Sets the return address 0x802a163 with the Thumb bit set; TryResumeAt below is asked
            // about 0x802a162.
            ctx.R14 = (uint)(134390115u);
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)(134390114u)))
            {
                return;
            }

            /* cmp r0,#0x0 @ 0x802a162 */
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Comparing with 0 always leaves C set and V clear, so only Z decides the bne.
                uint __lhs = (uint)(ctx.R0);
                uint __rhs = (uint)(0);
                uint __res = (uint)((uint)(__lhs - __rhs));
                ctx.N = (int)__res < 0;
                ctx.Z = __res == 0;
                ctx.C = __lhs >= __rhs;
                ctx.V = unchecked((int)(((uint)(uint)(__lhs ^ __rhs)) & ((uint)(uint)(__lhs ^ __res))) < 0);
            }
            /* bne 0x802a16c @ 0x802a164 */
            if (!ctx.Z)
            {
                // A nonzero result skips the state change.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                /* mov r0,#0x10 @ 0x802a166 */
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = (int)((int)(16)) < 0;
                ctx.Z = (uint)(16) == 0;
                // On a zero result, state 16 is passed to SetThankYouMailMenuState.
                ctx.R0 = (uint)(16u);

                /* bl 0x8030d94 @ 0x802a168 */
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)(134390125u);
                Funcs.SetThankYouMailMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)(134390124u)))
                {
                    return;
                }
            }
            {
                /* add sp,#0x4 @ 0x802a16c */
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Releases the slot reserved before the call, so sp points at the saved r14 again.
                ctx.R13 = (uint)((uint)(((uint)(ctx.R13)) + ((uint)(4))));
            }
            {
                /* pop {r0} @ 0x802a16e */
                sp = (uint)(ctx.R13);
                uint addr = sp;
                // The saved r14 is popped into r0 for the bx, which replaces sub_80144A4's result
                // in r0.
                ctx.R0 = (uint)(AGBModern.Memory.Read32((uint)(addr), (uint)(0)));
                ctx.R13 = (uint)(sp + 4);
            }
            /* bx r0 @ 0x802a170 */
            uint __target = (uint)(ctx.R0);
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);
            // Uses the same exit rule as sub_802A0C8: a matching address returns normally, a
            // target inside 0x802a15a..0x802a171 throws JumpError with the bx address 0x802a170,
            // and anything else goes to IndirectJump.
            if ((uint)((uint)(__target & ~(uint)(1))) != __r14Masked)
            {
                if ((uint)((uint)(__target & ~(uint)(1))) >= (uint)(134390106u) && (uint)((uint)(__target & ~(uint)(1))) <= (uint)(134390129u))
                {
                    throw Recomp.JumpError("sub_802A158", 134390128u, __target);
                }
                Recomp.IndirectJump(ctx, __target);
                return;
            }
        }

    }

}
