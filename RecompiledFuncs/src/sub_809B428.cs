/*
 * Two Thumb routines run in C# on the shared register context ctx, and each instruction's cost is
 * added to the global Cycles counter. Each routine services scheduler events on entry once Cycles
 * reaches NextEvent. sub_809B428 reads the byte at R0+2 and calls one of three helpers for the
 * values 0x49, 0x4F and 0x57. It sets the byte at R2+0x21 to 1 and returns 0, or returns the
 * pointer it received in R0 when sub_8099B94 reports a nonzero low byte. sub_809B474_Async follows
 * the pointer stored at 0x03001B64 (P below), acts only when the word at P is 4, and moves a
 * sub-state word at P+0x420 from 1 toward 2 and 3 using a record whose address is at P+0x418. Both
 * routines pop the saved return address and, when it differs from R14 at entry, range-check it
 * against their own body before passing it to Recomp.IndirectJump.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using LibRecomp;
using AGBModern;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes a pointer in R0 and a second pointer in R2, and preserves R4, R5 and the return
        /// address on the guest stack. R0 comes back as 0 or as the R0 pointer, and R1 is
        /// overwritten by the popped return address.
        /// </summary>
        public static void sub_809B428(RecompContext ctx)
        {
            // The caller's return address with the Thumb bit cleared; the final bx compares
            // against it so that an ordinary return just leaves this C# method instead of
            // dispatching indirectly.
            var _ctx_reg_R14_mask_for_tailcall_check = ctx.R14 & 0xFFFFFFFE;
            // The entry cost is charged before the event check, so a routine that pushes Cycles
            // past NextEvent lets Recomp.HandleEvents run before any guest register or memory
            // changes.
            Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);

            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);

            /* Push */ {
                uint rSP = ctx.R13;
                // The three words go at SP-12, SP-8 and SP-4, lowest register at the lowest
                // address, and SP is lowered only after all stores, matching the descending full
                // stack.
                uint sp = rSP - 12;
                {
                    // CPUTiming.SequentialSaving gives the cycle adjustment for three back-to-back
                    // word stores starting at sp, and that amount is taken off Cycles.
                    Cycles -= CPUTiming.SequentialSaving(sp, 3);
                    /* 0x809B428: push {r4, r5, lr} */
                    Write32(sp, ctx.R4);
                    Write32(sp + 4, ctx.R5);
                    Write32(sp + 8, ctx.R14);
                }
                ctx.R13 = rSP - 12;
            }

            /* 0x809B42A: mov r5, r0 */
            ctx.R5 = ctx.R0;
            /* 0x809B42C: mov r4, r2 */
            ctx.R4 = ctx.R2;
            /* 0x809B42E: ldrb r0, [r5, 2] */
            ctx.R0 = Read8(ctx.R5 + 2u, 3490435083u);
            /* 0x809B430: cmp r0, 0x4F */
            {
                // Compares the byte against 0x4F. Equality goes to the 0x4F handler at L_809B44C,
                // and the else arm then splits the remaining values into above and below 0x4F.
                uint left = ctx.R0;
                uint right = 0x4Fu;
                uint result = left - right;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                // Subtraction overflow is set when the operands differ in sign and the result's
                // sign differs from left; for example 0x80000000 - 1 gives 0x7FFFFFFF and V = 1.
                // For a zero-extended byte it is always 0.
                ctx.V = ((left ^ right) & (left ^ result)) >> 31 != 0;
            }
            /* 0x809B432: beq 0x809b44c */
            if (ctx.Z)
            {
            // Taken and fall-through branches charge different fetch costs, so each arm adds its
            // own before the code it leads to.
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                /* 0x809B434: cmp r0, 0x4F */
                {
                    uint left = ctx.R0;
                    uint right = 0x4Fu;
                    uint result = left - right;
                    // The same compare is repeated and only N, Z and V are written because bgt
                    // reads only those. R0 is 0..255, so V stays 0 and the test reduces to R0 >
                    // 0x4F; for example 0x57 - 0x4F = 8 gives N = 0 and Z = 0, so the branch is
                    // taken.
                    ctx.N = (int)(result) < 0;
                    ctx.Z = result == 0;
                    ctx.V = ((left ^ right) & (left ^ result)) >> 31 != 0;
                }
                /* 0x809B436: bgt 0x809b43e */
                if (!ctx.Z && ctx.N == ctx.V)
                {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    /* 0x809B438: cmp r0, 0x49 */
                    {
                        uint left = ctx.R0;
                        uint right = 0x49u;
                        uint result = left - right;
                        // Values below 0x4F: only 0x49 reaches a handler, and every other value
                        // jumps to L_809B46A and returns 0.
                        ctx.Z = result == 0;
                        ctx.C = left >= right;
                        ctx.V = ((left ^ right) & (left ^ result)) >> 31 != 0;
                    }
                    /* 0x809B43A: beq 0x809b444 */
                    if (ctx.Z)
                    {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_809B444;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    /* 0x809B43C: b 0x809b46a */
                    goto L_809B46A;
                }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                /* 0x809B43E: cmp r0, 0x57 */
                {
                    uint left = ctx.R0;
                    uint right = 0x57u;
                    uint result = left - right;
                    ctx.N = (int)(result) < 0;
                    // Values above 0x4F: only 0x57 reaches its handler at L_809B454, and every
                    // other value returns 0.
                    ctx.Z = result == 0;
                    ctx.C = left >= right;
                    ctx.V = ((left ^ right) & (left ^ result)) >> 31 != 0;
                }
                /* 0x809B440: beq 0x809b454 */
                if (ctx.Z)
                {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_809B454;
                }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                /* 0x809B442: b 0x809b46a */
                goto L_809B46A;
            // Handler for 0x49: calls sub_8099A34 with R0 = 0x1E, then joins the shared tail that
            // sets the flag byte.
            L_809B444:
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                /* 0x809B444: mov r0, 0x1E */
                {
                    uint result = 0x1Eu;
                    ctx.N = (int)(result) < 0;
                    ctx.Z = result == 0;
                    ctx.R0 = result;
                }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                /* 0x809B446: bl 0x8099a34 */
                ctx.R14 = 0x809B44B;
                // R14 holds the return address with bit 0 set to mark Thumb state, while
                // TryResumeAt receives the same address without that bit.
                Funcs.sub_8099A34(ctx);
                // If the callee began an unwind and Recomp.TryResumeAt cannot resume here, this
                // routine returns at once without touching the stack, so the unwind passes up to
                // its own caller.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809B44A))
                    return;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                /* 0x809B44A: b 0x809b462 */
                goto L_809B462;
            }
        // Handler for 0x4F: same pattern as 0x49, but calls sub_8099A48 with R0 = 0x1E.
        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            /* 0x809B44C: mov r0, 0x1E */
            {
                uint result = 0x1Eu;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
            }
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* 0x809B44E: bl 0x8099a48 */
            ctx.R14 = 0x809B453;
            Funcs.sub_8099A48(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809B452))
                return;
        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* 0x809B452: b 0x809b462 */
            goto L_809B462;
        // Handler for 0x57: calls sub_8099B94 with R0 still holding the byte value. That call's
        // result decides between returning the input pointer and taking the flag-setting tail.
        L_809B454:
        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* 0x809B454: bl 0x8099b94 */
            ctx.R14 = 0x809B459;
            Funcs.sub_8099B94(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809B458))
                return;
        // Shifting left by 24 keeps only the low byte of the callee's result. A return of 0x100
        // becomes 0 and counts as false, while 0x01 becomes 0x01000000 and counts as true.
        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            /* 0x809B458: lsl r0, r0, 24 */
            ctx.R0 = ctx.R0 << 24;
            /* 0x809B45A: cmp r0, 0 */
            ctx.Z = ctx.R0 == 0;
            /* 0x809B45C: beq 0x809b462 */
            if (ctx.Z)
            {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
            // A nonzero low byte copies R5, the R0 received on entry, into R0 and skips both the
            // flag write and the zeroing at L_809B46A.
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                /* 0x809B45E: add r0, r5, 0 */
                {
                    uint left = ctx.R5;
                    uint right = 0u;
                    uint result = left + right;
                    ctx.N = (int)(result) < 0;
                    ctx.Z = result == 0;
                    // Adding 0 can never carry or overflow, so C and V both end up 0 here.
                    ctx.C = result < left;
                    ctx.V = (~(left ^ right) & (left ^ result)) >> 31 != 0;
                    ctx.R0 = result;
                }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                /* 0x809B460: b 0x809b46c */
                goto L_809B46C;
            }
        // Shared tail for 0x49, 0x4F and a zero result from sub_8099B94. It stores 1 in the byte
        // at R4 + 0x21, where R4 is the R2 argument saved at entry, then falls through to return
        // 0.
        L_809B462:
        Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
            /* 0x809B462: mov r1, r4 */
            ctx.R1 = ctx.R4;
            /* 0x809B464: add r1, 0x21 */
            {
                uint left = ctx.R1;
                uint right = 0x21u;
                uint result = left + right;
                ctx.C = result < left;
                ctx.V = (~(left ^ right) & (left ^ result)) >> 31 != 0;
                ctx.R1 = result;
            }
            /* 0x809B466: mov r0, 1 */
            ctx.R0 = 1;
            /* 0x809B468: strb r0, [r1] */
            Write8(ctx.R1, (byte)(ctx.R0));
        // Reached by unmatched byte values and by falling through from the flag write; in both
        // cases R0 becomes the return value 0.
        L_809B46A:
        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            /* 0x809B46A: mov r0, 0 */
            {
                uint result = 0u;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
            }
        L_809B46C:
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            /* Pop */ {
                uint rSP = ctx.R13;
                uint sp = rSP;
                {
                    Cycles -= CPUTiming.SequentialSaving(sp, 2);
                    /* 0x809B46C: pop {r4, r5} */
                    ctx.R4 = Read32(sp, 1191724808u);
                    ctx.R5 = Read32(sp + 4, 1191724808u);
                }
                // SP rises by 8 for R4 and R5; the saved return address sits in the third slot and
                // is popped separately just below.
                ctx.R13 = rSP + 8;
            }
            /* 0x809B46E: pop {r1} */
            ctx.R1 = Read32(ctx.R13, 0u);
            // The return address is popped into R1, not PC, so R0 keeps the return value across
            // the exit.
            ctx.R13 += 4;
            /* 0x809B470: bx r1 */
            {
                uint target = ctx.R1;
                Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A target equal to the entry R14 means a normal return, and the C# method simply
                // ends.
                if ((target & ~1u) != _ctx_reg_R14_mask_for_tailcall_check)
                {
                    // The unsigned subtraction wraps targets below 0x0809B42A to huge values, so
                    // only targets in 0x809B42A up to 0x809B471 throw. For example, 0x809B44B
                    // masks to 0x809B44A, and 0x809B44A - 0x809B42A = 0x20, which is below 0x48
                    // and throws.
                    if ((target & ~1u) - 0x0809B42A < 0x48u)
                        throw LibRecomp.Recomp.JumpError("sub_809B428", 0x809B470, target);
                    // Any other target is handed to Recomp.IndirectJump together with the current
                    // context.
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
        /// <summary>
        /// Saves R4, R5, R6 and the return address. R6 holds the address 0x03001B64 so the word
        /// there (P) can be read again after calls, and R5 holds the offset 0x420 on the state-4
        /// path.
        /// </summary>
        public static void sub_809B474_Async(RecompContext ctx)
        {
            var _ctx_reg_R14_mask_for_tailcall_check = ctx.R14 & 0xFFFFFFFE;
            // Entry cost, charged before the event check so that pending events run before any
            // guest state changes.
            Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 3, 0);

            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);

            /* Push */ {
                uint rSP = ctx.R13;
                uint sp = rSP - 16;
                {
                    // Four sequential word stores at SP-16 through SP-4, with the cycle adjustment
                    // computed for four words.
                    Cycles -= CPUTiming.SequentialSaving(sp, 4);
                    /* 0x809B474: push {r4-r6, lr} */
                    Write32(sp, ctx.R4);
                    Write32(sp + 4, ctx.R5);
                    Write32(sp + 8, ctx.R6);
                    Write32(sp + 12, ctx.R14);
                }
                ctx.R13 = rSP - 16;
            }
            /* 0x809B476: ldr r0, =0x03001B64 */
            ctx.R0 = 0x03001B64;
            /* 0x809B478: ldr r1, [r0] */
            ctx.R1 = Loads.Word(ctx.R0, 470162438u);
            /* 0x809B47A: ldr r2, [r1] */
            ctx.R2 = Loads.Word(ctx.R1, 704850435u);
            /* 0x809B47C: mov r6, r0 */
            ctx.R6 = ctx.R0;
            /* 0x809B47E: cmp r2, 3 */
            {
                // R2 is the first word at P. The bls below, taken when C is clear or Z is set,
                // skips to L_809B56E for 0..3; for example 2 - 3 borrows and clears C.
                uint left = ctx.R2;
                uint right = 3u;
                uint result = left - right;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = ((left ^ right) & (left ^ result)) >> 31 != 0;
            }
            /* 0x809B480: bls 0x809b56e */
            if (!ctx.C || ctx.Z)
            {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                /* 0x809B482: cmp r2, 4 */
                {
                    // Only the value 4 goes on: 5 and above fail this equality test and also skip
                    // to L_809B56E.
                    uint left = ctx.R2;
                    uint right = 4u;
                    uint result = left - right;
                    ctx.N = (int)(result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = left >= right;
                    ctx.V = ((left ^ right) & (left ^ result)) >> 31 != 0;
                }
                /* 0x809B484: bne 0x809b56e */
                if (!ctx.Z)
                {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                // R5 = 0x84 << 3 = 0x420, the offset of the sub-state word at P + 0x420. R5 is
                // preserved across calls, so it stays valid for later stores.
                Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    /* 0x809B486: mov r5, 0x84 */
                    ctx.R5 = 0x84;
                    /* 0x809B488: lsl r5, r5, 3 */
                    ctx.R5 = ctx.R5 << 3;
                    /* 0x809B48A: add r0, r1, r5 */
                    ctx.R0 = ctx.R1 + ctx.R5;
                    /* 0x809B48C: ldr r0, [r0] */
                    ctx.R0 = Loads.Word(ctx.R0, 3489976324u);
                    /* 0x809B48E: cmp r0, 1 */
                    {
                        // Sub-state 1 goes to the call at 0x809B49C, sub-state 2 to L_809B508, and
                        // any other value skips to L_809B56E.
                        uint left = ctx.R0;
                        uint right = 1u;
                        uint result = left - right;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0;
                        ctx.C = left >= right;
                        ctx.V = ((left ^ right) & (left ^ result)) >> 31 != 0;
                    }
                    /* 0x809B490: beq 0x809b49c */
                    if (ctx.Z)
                    {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        /* 0x809B492: cmp r0, 2 */
                        {
                            uint left = ctx.R0;
                            uint right = 2u;
                            uint result = left - right;
                            ctx.N = (int)(result) < 0;
                            ctx.Z = result == 0;
                            ctx.C = left >= right;
                            ctx.V = ((left ^ right) & (left ^ result)) >> 31 != 0;
                        }
                        /* 0x809B494: beq 0x809b508 */
                        if (ctx.Z)
                        {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_809B508;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        /* 0x809B496: b 0x809b56e */
                        goto L_809B56E;
                    }
                // Sub-state 1: the low byte of sub_809B648's result chooses between entering the
                // record stage at 0x809B4B0 and moving straight to sub-state 3.
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    /* 0x809B49C: bl 0x809b648 */
                    ctx.R14 = 0x809B4A1;
                    Funcs.sub_809B648(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809B4A0))
                        return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    /* 0x809B4A0: lsl r0, r0, 24 */
                    ctx.R0 = ctx.R0 << 24;
                    /* 0x809B4A2: cmp r0, 0 */
                    ctx.Z = ctx.R0 == 0;
                    /* 0x809B4A4: bne 0x809b4b0 */
                    if (!ctx.Z)
                    {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                    // Zero result: P is read again through R6, 3 is stored at P + 0x420, and the
                    // code joins the SetTextboxType call at L_809B4E8.
                    Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                        /* 0x809B4A6: ldr r0, [r6] */
                        ctx.R0 = Loads.Word(ctx.R6, 553853187u);
                        /* 0x809B4A8: add r0, r0, r5 */
                        {
                            uint left = ctx.R0;
                            uint right = ctx.R5;
                            uint result = left + right;
                            ctx.C = result < left;
                            ctx.V = (~(left ^ right) & (left ^ result)) >> 31 != 0;
                            ctx.R0 = result;
                        }
                        /* 0x809B4AA: mov r1, 3 */
                        ctx.R1 = 3;
                        /* 0x809B4AC: str r1, [r0] */
                        Write32(ctx.R0, ctx.R1);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        /* 0x809B4AE: b 0x809b4e8 */
                        goto L_809B4E8;
                    }
                // Nonzero result: R4 = word at P + (0x83 << 3) = P + 0x418, the record used below.
                // R4 is preserved across calls, so its fields can be read again after each call.
                Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                    /* 0x809B4B0: ldr r0, [r6] */
                    ctx.R0 = Loads.Word(ctx.R6, 13172937u);
                    /* 0x809B4B2: mov r1, 0x83 */
                    ctx.R1 = 0x83;
                    /* 0x809B4B4: lsl r1, r1, 3 */
                    ctx.R1 = ctx.R1 << 3;
                    /* 0x809B4B6: add r0, r0, r1 */
                    ctx.R0 = ctx.R0 + ctx.R1;
                    /* 0x809B4B8: ldr r4, [r0] */
                    ctx.R4 = Loads.Word(ctx.R0, 3491549212u);
                    /* 0x809B4BA: cmp r4, 0 */
                    ctx.Z = ctx.R4 == 0;
                    /* 0x809B4BC: beq 0x809b4f8 */
                    if (ctx.Z)
                    {
                    // With no record, the code goes straight to L_809B4F8, which sets sub-state 2.
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_809B4F8;
                    }
                // The record's word at offset 4 is a callback address; if it is 0, the code skips
                // to L_809B4F2 without calling ResetTextbox.
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    /* 0x809B4BE: ldr r0, [r4, 4] */
                    ctx.R0 = Loads.Word(ctx.R4 + 4u, 3491155990u);
                    /* 0x809B4C0: cmp r0, 0 */
                    {
                        uint left = ctx.R0;
                        uint right = 0u;
                        uint result = left - right;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0;
                        ctx.C = left >= right;
                        ctx.V = ((left ^ right) & (left ^ result)) >> 31 != 0;
                    }
                    /* 0x809B4C2: beq 0x809b4f2 */
                    if (ctx.Z)
                    {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_809B4F2;
                    }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // ResetTextbox is called before the callback, with R0 still holding the callback
                // word.
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    /* 0x809B4C4: bl ResetTextbox */
                    ctx.R14 = 0x809B4C9;
                    Funcs.ResetTextbox(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809B4C8))
                        return;
                // The word at R4 + 4 is read again because R0–R3 are not preserved across calls
                // under the ARM procedure call standard, while R4 is.
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    /* 0x809B4C8: ldr r0, [r4, 4] */
                    ctx.R0 = Loads.Word(ctx.R4 + 4u, 4225498075u);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    /* 0x809B4CA: bl _call_via_r0 */
                    ctx.R14 = 0x809B4CF;
                    // _call_via_r0 receives the loaded word in R0; the low byte of its result
                    // decides whether the halfword call at L_809B4F2 runs.
                    Funcs._call_via_r0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809B4CE))
                        return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    /* 0x809B4CE: lsl r0, r0, 24 */
                    ctx.R0 = ctx.R0 << 24;
                    /* 0x809B4D0: cmp r0, 0 */
                    {
                        uint left = ctx.R0;
                        uint right = 0u;
                        uint result = left - right;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0;
                        ctx.C = left >= right;
                        ctx.V = ((left ^ right) & (left ^ result)) >> 31 != 0;
                    }
                    /* 0x809B4D2: bne 0x809b4f2 */
                    if (!ctx.Z)
                    {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_809B4F2;
                    }
                // Zero low byte: stores 0 - 1 = 0xFFFFFFFF at P + (0x86 << 3) = P + 0x430 and 3 at
                // P + 0x420 (R5), then calls SetTextboxType.
                Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
                    /* 0x809B4D4: ldr r1, [r6] */
                    ctx.R1 = Loads.Word(ctx.R6, 14352603u);
                    /* 0x809B4D6: mov r3, 0x86 */
                    ctx.R3 = 0x86;
                    /* 0x809B4D8: lsl r3, r3, 3 */
                    ctx.R3 = ctx.R3 << 3;
                    /* 0x809B4DA: add r2, r1, r3 */
                    ctx.R2 = ctx.R1 + ctx.R3;
                    /* 0x809B4DC: mov r0, 1 */
                    ctx.R0 = 1;
                    /* 0x809B4DE: neg r0, r0 */
                    ctx.R0 = 0u - ctx.R0;
                    /* 0x809B4E0: str r0, [r2] */
                    Write32(ctx.R2, ctx.R0);
                    /* 0x809B4E2: add r1, r1, r5 */
                    {
                        uint left = ctx.R1;
                        uint right = ctx.R5;
                        uint result = left + right;
                        ctx.C = result < left;
                        ctx.V = (~(left ^ right) & (left ^ result)) >> 31 != 0;
                        ctx.R1 = result;
                    }
                    /* 0x809B4E4: mov r0, 3 */
                    ctx.R0 = 3;
                    /* 0x809B4E6: str r0, [r1] */
                    Write32(ctx.R1, ctx.R0);
                // Shared by both ways of reaching sub-state 3 from sub-state 1: SetTextboxType is
                // called with R0 = 0 and R1 = 1, then the common exit follows.
                L_809B4E8:
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    /* 0x809B4E8: mov r0, 0 */
                    ctx.R0 = 0;
                    /* 0x809B4EA: mov r1, 1 */
                    {
                        uint result = 1u;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0;
                        ctx.R1 = result;
                    }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    /* 0x809B4EC: bl SetTextboxType */
                    ctx.R14 = 0x809B4F1;
                    Funcs.SetTextboxType(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809B4F0))
                        return;
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    /* 0x809B4F0: b 0x809b56e */
                    goto L_809B56E;
                // Passes the halfword at the start of the record, zero-extended in R0, to
                // sub_809A6E4, then falls into L_809B4F8.
                L_809B4F2:
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    /* 0x809B4F2: ldrh r0, [r4] */
                    ctx.R0 = Loads.Halfword(ctx.R4, 4176935158u);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    /* 0x809B4F4: bl 0x809a6e4 */
                    ctx.R14 = 0x809B4F9;
                    Funcs.sub_809A6E4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809B4F8))
                        return;
                // P is read again through the fixed address, sub-state 2 is stored at P + 0x420,
                // and R6 is set to the same address before control falls into the sub-state-2
                // handler. A single run can therefore go from state 1 through state 2.
                L_809B4F8:
                Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
                    /* 0x809B4F8: ldr r0, =0x03001B64 */
                    ctx.R0 = 0x03001B64;
                    /* 0x809B4FA: ldr r1, [r0] */
                    ctx.R1 = Loads.Word(ctx.R0, 13762770u);
                    /* 0x809B4FC: mov r2, 0x84 */
                    ctx.R2 = 0x84;
                    /* 0x809B4FE: lsl r2, r2, 3 */
                    ctx.R2 = ctx.R2 << 3;
                    /* 0x809B500: add r1, r1, r2 */
                    ctx.R1 = ctx.R1 + ctx.R2;
                    /* 0x809B502: mov r2, 2 */
                    ctx.R2 = 2;
                    /* 0x809B504: str r2, [r1] */
                    Write32(ctx.R1, ctx.R2);
                    /* 0x809B506: mov r6, r0 */
                    ctx.R6 = ctx.R0;
                // Sub-state 2: R4 = word at P + 0x418 again. A zero record goes to the sub_809B648
                // check at 0x809B54E, and a nonzero one has its offset-12 callback called.
                L_809B508:
                Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                    /* 0x809B508: ldr r0, [r6] */
                    ctx.R0 = Loads.Word(ctx.R6, 14352603u);
                    /* 0x809B50A: mov r3, 0x83 */
                    ctx.R3 = 0x83;
                    /* 0x809B50C: lsl r3, r3, 3 */
                    ctx.R3 = ctx.R3 << 3;
                    /* 0x809B50E: add r0, r0, r3 */
                    ctx.R0 = ctx.R0 + ctx.R3;
                    /* 0x809B510: ldr r4, [r0] */
                    ctx.R4 = Loads.Word(ctx.R0, 3491483675u);
                    /* 0x809B512: cmp r4, 0 */
                    {
                        uint left = ctx.R4;
                        uint right = 0u;
                        uint result = left - right;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0;
                        ctx.C = left >= right;
                        ctx.V = ((left ^ right) & (left ^ result)) >> 31 != 0;
                    }
                    /* 0x809B514: beq 0x809b54e */
                    if (ctx.Z)
                    {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                    Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                        /* 0x809B516: ldr r0, [r4, 12] */
                        ctx.R0 = Loads.Word(ctx.R4 + 12u, 4222942132u);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        /* 0x809B518: bl _call_via_r0 */
                        ctx.R14 = 0x809B51D;
                        Funcs._call_via_r0(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809B51C))
                            return;
                    // The callback's full 32-bit result is kept in R2. bls sends 0 and 1 to the
                    // exit, and 0xFFFFFFFF counts as unsigned above 1 and goes on.
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        /* 0x809B51C: mov r2, r0 */
                        ctx.R2 = ctx.R0;
                        /* 0x809B51E: cmp r2, 1 */
                        {
                            uint left = ctx.R2;
                            uint right = 1u;
                            uint result = left - right;
                            ctx.N = (int)(result) < 0;
                            ctx.Z = result == 0;
                            ctx.C = left >= right;
                            ctx.V = ((left ^ right) & (left ^ result)) >> 31 != 0;
                        }
                        /* 0x809B520: bls 0x809b56e */
                        if (!ctx.C || ctx.Z)
                        {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_809B56E;
                        }
                    // R1 = P + 0x430, computed from a fresh read of P because the callback may
                    // clobber R0–R3.
                    Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        /* 0x809B522: ldr r0, [r6] */
                        ctx.R0 = Loads.Word(ctx.R6, 14352603u);
                        /* 0x809B524: mov r3, 0x86 */
                        ctx.R3 = 0x86;
                        /* 0x809B526: lsl r3, r3, 3 */
                        ctx.R3 = ctx.R3 << 3;
                        /* 0x809B528: add r1, r0, r3 */
                        ctx.R1 = ctx.R0 + ctx.R3;
                        /* 0x809B52A: cmp r2, 2 */
                        {
                            // Only Z is computed because the bne that follows reads nothing else.
                            uint result = ctx.R2 - 2u;
                            ctx.Z = result == 0;
                        }
                        /* 0x809B52C: bne 0x809b538 */
                        if (!ctx.Z)
                        {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                        // A result of 2 stores 0xFFFFFFFF, made as 0 - 1, at P + 0x430.
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            /* 0x809B52E: mov r0, 1 */
                            ctx.R0 = 1;
                            /* 0x809B530: neg r0, r0 */
                            ctx.R0 = 0u - ctx.R0;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            /* 0x809B532: b 0x809b53a */
                            goto L_809B53A;
                        }
                    // Any result above 2 stores 0 there; for example, 5 fails the equality test
                    // and takes this path.
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        /* 0x809B538: mov r0, 0 */
                        ctx.R0 = 0;
                    // After the store at P + 0x430, the record's word at offset 8 is called only
                    // when it is nonzero.
                    L_809B53A:
                    Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 1, 0);
                        /* 0x809B53A: str r0, [r1] */
                        Write32(ctx.R1, ctx.R0);
                        /* 0x809B53C: ldr r0, [r4, 8] */
                        ctx.R0 = Loads.Word(ctx.R4 + 8u, 3489779713u);
                        /* 0x809B53E: cmp r0, 0 */
                        {
                            uint left = ctx.R0;
                            uint right = 0u;
                            uint result = left - right;
                            ctx.N = (int)(result) < 0;
                            ctx.Z = result == 0;
                            ctx.C = left >= right;
                            ctx.V = ((left ^ right) & (left ^ result)) >> 31 != 0;
                        }
                        /* 0x809B540: beq 0x809b546 */
                        if (ctx.Z)
                        {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            /* 0x809B542: bl _call_via_r0 */
                            ctx.R14 = 0x809B547;
                            Funcs._call_via_r0(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809B546))
                                return;
                        }
                    // The record's first halfword is then passed to sub_809A6F8, and control moves
                    // to L_809B558 to set sub-state 3.
                    Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                        /* 0x809B546: ldrh r0, [r4] */
                        ctx.R0 = Loads.Halfword(ctx.R4, 4174837974u);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        /* 0x809B548: bl 0x809a6f8 */
                        ctx.R14 = 0x809B54D;
                        Funcs.sub_809A6F8(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809B54C))
                            return;
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        /* 0x809B54C: b 0x809b558 */
                        goto L_809B558;
                    }
                // Sub-state 2 without a record: a nonzero low byte from sub_809B648 leaves the
                // state at 2 and exits, and zero falls into L_809B558.
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    /* 0x809B54E: bl 0x809b648 */
                    ctx.R14 = 0x809B553;
                    Funcs.sub_809B648(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809B552))
                        return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    /* 0x809B552: lsl r0, r0, 24 */
                    ctx.R0 = ctx.R0 << 24;
                    /* 0x809B554: cmp r0, 0 */
                    {
                        uint left = ctx.R0;
                        uint right = 0u;
                        uint result = left - right;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0;
                        ctx.C = left >= right;
                        ctx.V = ((left ^ right) & (left ^ result)) >> 31 != 0;
                    }
                    /* 0x809B556: bne 0x809b56e */
                    if (!ctx.Z)
                    {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_809B56E;
                    }
                // Sets sub-state 3 at P + 0x420 through a fresh read of the fixed address and
                // calls SetTextboxType(0, 1); reached from both sub-state-2 outcomes that finish.
                L_809B558:
                Cycles += 2 + CPUTiming.ROMFetch(7, 2, 2, 1, 1);
                    /* 0x809B558: ldr r0, =0x03001B64 */
                    ctx.R0 = 0x03001B64;
                    /* 0x809B55A: ldr r0, [r0] */
                    ctx.R0 = Loads.Word(ctx.R0, 13172937u);
                    /* 0x809B55C: mov r1, 0x84 */
                    ctx.R1 = 0x84;
                    /* 0x809B55E: lsl r1, r1, 3 */
                    ctx.R1 = ctx.R1 << 3;
                    /* 0x809B560: add r0, r0, r1 */
                    {
                        uint left = ctx.R0;
                        uint right = ctx.R1;
                        uint result = left + right;
                        ctx.C = result < left;
                        ctx.V = (~(left ^ right) & (left ^ result)) >> 31 != 0;
                        ctx.R0 = result;
                    }
                    /* 0x809B562: mov r1, 3 */
                    ctx.R1 = 3;
                    /* 0x809B564: str r1, [r0] */
                    Write32(ctx.R0, ctx.R1);
                    /* 0x809B566: mov r0, 0 */
                    ctx.R0 = 0;
                    /* 0x809B568: mov r1, 1 */
                    {
                        uint result = 1u;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0;
                        ctx.R1 = result;
                    }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    /* 0x809B56A: bl SetTextboxType */
                    ctx.R14 = 0x809B56F;
                    Funcs.SetTextboxType(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809B56E))
                        return;
                }
            }
        // Every path not cut short by an unwind arrives here and calls sub_809B57C_Async before
        // the epilogue.
        L_809B56E:
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* 0x809B56E: bl 0x809b57c */
            ctx.R14 = 0x809B573;
            Funcs.sub_809B57C_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809B572))
                return;
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            /* Pop */ {
                uint rSP = ctx.R13;
                uint sp = rSP;
                {
                    // Restores R4–R6 from three sequential words, with the matching cycle
                    // adjustment.
                    Cycles -= CPUTiming.SequentialSaving(sp, 3);
                    /* 0x809B572: pop {r4-r6} */
                    ctx.R4 = Read32(sp, 1191200512u);
                    ctx.R5 = Read32(sp + 4, 1191200512u);
                    ctx.R6 = Read32(sp + 8, 1191200512u);
                }
                ctx.R13 = rSP + 12;
            }
            /* 0x809B574: pop {r0} */
            ctx.R0 = Read32(ctx.R13, 459545444u);
            // The return address is popped into R0, so on exit R0 holds that address rather than a
            // result.
            ctx.R13 += 4;
            /* 0x809B576: bx r0 */
            {
                uint target = ctx.R0;
                Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != _ctx_reg_R14_mask_for_tailcall_check)
                {
                    // Targets from 0x809B476 up to, but not including, 0x809B576 + 6 = 0x809B57C
                    // throw; for example, 0x809B4A0 - 0x809B476 = 0x2A, which is below 0x106.
                    // Lower targets wrap to large unsigned values and are passed on.
                    if ((target & ~1u) - 0x0809B476 < 0x106u)
                        throw LibRecomp.Recomp.JumpError("sub_809B474_Async", 0x809B576, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
