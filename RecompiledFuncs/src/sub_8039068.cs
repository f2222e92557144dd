/*
 * Checks a record addressed by the third argument and returns a status code in r0, chosen by a
 * selector passed in the first argument. The Thumb routine runs register by register on
 * RecompContext. First a shared series of checks calls sub_803D204, GetDungeonFloorCount and
 * IsInvalidItemReward and bounds fields of the record; any failed check returns 0x11. Next, the
 * selector value 0x1c, 0x1e or 0x20 picks a branch that tests the record's first byte and calls
 * HasMail and other helpers to choose among the branch's codes; any other selector returns -1.
 * Every step adds its cost to Scheduler.Cycles, and each call is followed by an unwind check that
 * can leave the method early.
 */
using System;
using AGBModern;         // for Memory and Scheduler
using LibRecomp;        // for RecompContext, Recomp, CPUTiming, Loads


namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void sub_8039068(RecompContext ctx)
            {
                // Saves the caller's return address with the Thumb bit cleared, so the final bx
                // can tell an ordinary return to the C# caller from a jump somewhere else.
                uint __entrypoint = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                // Pending scheduler events are handled once on entry, before any register or
                // memory changes, when the cycle count has reached the next event.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // push {r4, r5, r6, r14}
                uint __sp = ctx.R13;
                // The push stores r4, r5, r6 and r14 in ascending order at sp-16 through sp-4. The
                // pop at L16 reads them back at the same offsets.
                uint __addr = __sp - 16;
                Memory.Write32(__addr + 0, ctx.R4);
                Memory.Write32(__addr + 4, ctx.R5);
                Memory.Write32(__addr + 8, ctx.R6);
                Memory.Write32(__addr + 12, ctx.R14);
                // The four consecutive stores are credited back through
                // CPUTiming.SequentialSaving. The epilogue does the same for its three-register
                // pop.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 4);
                ctx.R13 = __sp - 16;
                // Arguments are moved into preserved registers. The selector r0 goes to r6 and is
                // read again at L1. The record pointer r2 goes to r5, which is the base for every
                // later field read. Original r1 becomes r0, the first argument to sub_803D204.
                ctx.R6 = ctx.R0;
                ctx.R0 = ctx.R1;
                ctx.R5 = ctx.R2;
                // adds r1,r5,#0
                uint __op1 = ctx.R5;
                uint __op2 = 0u;
                // Adding zero copies r5 into r1 as the second argument. C and V always come out
                // false, and all four flags are overwritten by later compares before any branch
                // reads them.
                uint __ret = unchecked(__op1 + __op2);
                ctx.N = ((int)__ret < 0);
                ctx.Z = (__ret == 0);
                ctx.C = (__ret < __op1);
                ctx.V = (int)((__op1 ^ __ret) & (__op2 ^ __ret)) < 0;
                ctx.R1 = __ret;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address carries bit 0 for Thumb state. The matching resume address
                // 0x8039076 is the same location without that bit.
                ctx.R14 = 0x8039077;
                Funcs.sub_803D204(ctx);
                // If the callee started unwinding and execution cannot resume right after the
                // call, this method stops here without running its epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039076)) return;
                // Shifting left by 24 keeps only the low byte of the returned value. The test
                // below is therefore zero exactly when that byte is zero; a return of 0x100, for
                // example, counts as zero and goes to L0 with code 0x11.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsls r0,r0,#24
                ctx.R0 = ctx.R0 << 24;
                // cmp r0,#0
                uint __lhs24 = ctx.R0;
                uint __rhs24 = 0u;
                uint __cmp24 = unchecked(__lhs24 - __rhs24);
                ctx.Z = (__cmp24 == 0);
                ctx.C = (__lhs24 >= __rhs24);
                ctx.V = (int)((__lhs24 ^ __rhs24) & (__lhs24 ^ __cmp24)) < 0;
                // beq
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The record's first byte is checked here against an upper bound of 7. Later, each
                // selector branch requires one exact value of this same byte.
                ctx.R0 = Memory.Read8(ctx.R5 + 0, 0xD814D814);
                uint __op2p4_1 = ctx.R0;
                // cmp r0,#7
                uint __lhs4 = __op2p4_1;
                uint __rhs4 = 7u;
                uint __cmp4 = unchecked(__lhs4 - __rhs4);
                ctx.N = ((int)__cmp4 < 0);
                ctx.Z = (__cmp4 == 0);
                ctx.C = (__lhs4 >= __rhs4);
                ctx.V = (int)((__lhs4 ^ __rhs4) & (__lhs4 ^ __cmp4)) < 0;
                // This is an unsigned greater-than test. Values 0 through 7 continue; 8 or more go
                // to L0.
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                // The byte at offset 5 is loaded into r4 because it is compared after the call. It
                // relies on r4 being preserved by the callee. The byte at offset 4 becomes the
                // argument in r0.
                ctx.R4 = Memory.Read8(ctx.R5 + 5, 0xF057F057);
                ctx.R0 = Memory.Read8(ctx.R5 + 4, 0xF907F907);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803908B;
                Funcs.GetDungeonFloorCount(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803908A)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r4,r0
                uint __lhs19 = ctx.R4;
                uint __rhs19 = ctx.R0;
                uint __cmp19 = unchecked(__lhs19 - __rhs19);
                ctx.N = ((int)__cmp19 < 0);
                ctx.C = (__lhs19 >= __rhs19);
                ctx.V = (int)((__lhs19 ^ __rhs19) & (__lhs19 ^ __cmp19)) < 0;
                // N equal to V is a signed greater-or-equal test. If the helper returns 10, a byte
                // of 9 continues and a byte of 10 goes to L0.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // Offset 0xc is placed in r0 to use the register-offset load form. The halfword is
                // sign-extended into r1.
                ctx.R0 = 0xc;
                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 0xD00AD00A);
                // cmp r1,#0
                uint __lhs29 = ctx.R1;
                uint __rhs29 = 0u;
                uint __cmp29 = unchecked(__lhs29 - __rhs29);
                ctx.Z = (__cmp29 == 0);
                ctx.C = (__lhs29 >= __rhs29);
                ctx.V = (int)((__lhs29 ^ __rhs29) & (__lhs29 ^ __cmp29)) < 0;
                // A zero halfword fails at once. The next compare sets the upper limit.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                // 0x1a7 is 423, the largest accepted value. A value of 423 continues, and 424 goes
                // to L0. Because the load is signed, negative halfwords also pass both tests.
                ctx.R0 = 0x1a7;
                // cmp r1,r0
                uint __lhs24_1 = ctx.R1;
                uint __rhs24_1 = ctx.R0;
                uint __cmp24_1 = unchecked(__lhs24_1 - __rhs24_1);
                ctx.N = ((int)__cmp24_1 < 0);
                ctx.Z = (__cmp24_1 == 0);
                ctx.C = (__lhs24_1 >= __rhs24_1);
                ctx.V = (int)((__lhs24_1 ^ __rhs24_1) & (__lhs24_1 ^ __cmp24_1)) < 0;
                // Not-zero together with N equal to V is a signed greater-than test against 423.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                ctx.R0 = ctx.R5;
                // adds r0,#0x22
                uint __op1s4 = ctx.R0;
                uint __op2s4 = 0x22;
                // r0 becomes the address of offset 0x22; the flags from this add are never read.
                // The byte stored there is the argument passed to IsInvalidItemReward.
                uint __result = unchecked(__op1s4 + __op2s4);
                ctx.N = ((int)__result < 0);
                ctx.Z = (__result == 0);
                ctx.C = (__result < __op1s4);
                ctx.V = (int)((__op1s4 ^ __result) & (__op2s4 ^ __result)) < 0;
                ctx.R0 = unchecked(__result);
                ctx.R0 = Memory.Read8(ctx.R0, 0xFFCDFFCD);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80390A7;
                Funcs.IsInvalidItemReward(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80390A6)) return;
                // The low byte of IsInvalidItemReward's result decides the path. Zero continues to
                // the selector dispatch at L1. Any nonzero value falls through into L0.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsls r0,r0,#24
                ctx.R0 = ctx.R0 << 24;
                // cmp r0,#0
                uint __lhs38_1 = ctx.R0;
                uint __rhs38_1 = 0u;
                uint __cmp38_1 = unchecked(__lhs38_1 - __rhs38_1);
                ctx.Z = (__cmp38_1 == 0);
                ctx.C = (__lhs38_1 >= __rhs38_1);
                ctx.V = (int)((__lhs38_1 ^ __rhs38_1) & (__lhs38_1 ^ __cmp38_1)) < 0;
                // beq
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
// This is the shared exit for every check made before the selector dispatch, and it always returns
// 0x11 (17).
L0:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // movs r0,#0x11
                uint __imm17 = 0x11;
                ctx.N = ((int)__imm17 < 0);
                ctx.Z = (__imm17 == 0);
                ctx.R0 = __imm17;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L16;
// Dispatches on the selector in r6. 0x1e goes to L8. Values unsigned-above 0x1e go to L2, which
// accepts only 0x20. 0x1c goes to L3. Every other value ends at L15 with -1; for example, 0x1f
// reaches L2 and then L15, and 0x10 goes straight to L15.
L1:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r6,#0x1e
                uint __diff46 = unchecked(ctx.R6 - 0x1e);
                ctx.Z = (__diff46 == 0);
                // beq
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L8;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r6,#0x1e
                uint _cmp56_lhs = ctx.R6;
                // The same comparison is redone to get the carry flag for the unsigned higher-than
                // branch. The check at 173 only set Z.
                uint _cmp56_rhs = 0x1e;
                uint _cmp56_diff = unchecked(_cmp56_lhs - _cmp56_rhs);
                ctx.Z = (_cmp56_diff == 0);
                ctx.C = (_cmp56_lhs >= _cmp56_rhs);
                // bhi
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r6,#0x1c
                uint _cmp47_diff = unchecked(ctx.R6 - 0x1c);
                ctx.Z = (_cmp47_diff == 0);
                // beq
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                }
                // Here the selector is below 0x1e and is not 0x1c.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L15;
L2:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r6,#0x20
                uint _cmp50_diff = unchecked(ctx.R6 - 0x20);
                ctx.Z = (_cmp50_diff == 0);
                // beq
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L11;
                }
                // Here the selector is above 0x1e but not 0x20.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L15;
// Branch for selector 0x1c: the record's first byte must be exactly 1, otherwise the result is
// 0x12.
L3:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R5 + 0, 0xD001D001);
                // cmp r0,#1
                uint __lhs46_1 = ctx.R0;
                uint __rhs46_1 = 1u;
                uint __cmp46_1 = unchecked(__lhs46_1 - __rhs46_1);
                ctx.Z = (__cmp46_1 == 0);
                ctx.C = (__lhs46_1 >= __rhs46_1);
                ctx.V = (int)((__lhs46_1 ^ __rhs46_1) & (__lhs46_1 ^ __cmp46_1)) < 0;
                // beq
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L4;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // movs r0,#0x12
                uint __imm18 = 0x12;
                ctx.N = ((int)__imm18 < 0);
                ctx.Z = (__imm18 == 0);
                ctx.R0 = __imm18;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L16;
L4:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // Three HasMail calls follow, with r0 set to 2, 4 and 6 in turn. Before each call,
                // r1 is reloaded from the word at offset 0x10 because r1 is not preserved across a
                // call. The first call whose result has a nonzero low byte sends the method to L5
                // with code 7.
                ctx.R1 = Loads.Word(ctx.R5 + 0x10, 0xF05CF05C);
                // movs r0,#2
                uint __imm2 = 2;
                ctx.N = ((int)__imm2 < 0);
                ctx.Z = (__imm2 == 0);
                ctx.R0 = __imm2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80390DB;
                Funcs.HasMail(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80390DA)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsls r0,r0,#24
                ctx.R0 = ctx.R0 << 24;
                // cmp r0,#0
                uint __lhs68 = ctx.R0;
                uint __rhs68 = 0u;
                uint __cmp68 = unchecked(__lhs68 - __rhs68);
                ctx.Z = (__cmp68 == 0);
                ctx.C = (__lhs68 >= __rhs68);
                ctx.V = (int)((__lhs68 ^ __rhs68) & (__lhs68 ^ __cmp68)) < 0;
                // bne
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L5;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = Loads.Word(ctx.R5 + 0x10, 0xF05CF05C);
                // movs r0,#4
                uint __imm4 = 4;
                ctx.N = ((int)__imm4 < 0);
                ctx.Z = (__imm4 == 0);
                ctx.R0 = __imm4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80390E9;
                Funcs.HasMail(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80390E8)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsls r0,r0,#24
                ctx.R0 = ctx.R0 << 24;
                // cmp r0,#0
                uint __lhs71 = ctx.R0;
                uint __rhs71 = 0u;
                uint __cmp71 = unchecked(__lhs71 - __rhs71);
                ctx.Z = (__cmp71 == 0);
                ctx.C = (__lhs71 >= __rhs71);
                ctx.V = (int)((__lhs71 ^ __rhs71) & (__lhs71 ^ __cmp71)) < 0;
                // bne
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L5;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = Loads.Word(ctx.R5 + 0x10, 0xF05CF05C);
                // movs r0,#6
                uint __imm6 = 6;
                ctx.N = ((int)__imm6 < 0);
                ctx.Z = (__imm6 == 0);
                ctx.R0 = __imm6;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80390F7;
                Funcs.HasMail(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80390F6)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsls r0,r0,#24
                ctx.R0 = ctx.R0 << 24;
                // cmp r0,#0
                uint __lhs74 = ctx.R0;
                uint __rhs74 = 0u;
                uint __cmp74 = unchecked(__lhs74 - __rhs74);
                ctx.N = ((int)__cmp74 < 0);
                ctx.Z = (__cmp74 == 0);
                ctx.C = (__lhs74 >= __rhs74);
                ctx.V = (int)((__lhs74 ^ __rhs74) & (__lhs74 ^ __cmp74)) < 0;
                // bne
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L5;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // After all three HasMail results were zero, the word at offset 0x10 is passed in
                // r0 to sub_8095298. A nonzero low byte falls into L5 (code 7), and zero continues
                // to L6.
                ctx.R0 = Loads.Word(ctx.R5 + 0x10, 0xF8CBF8CB);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8039103;
                Funcs.sub_8095298(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039102)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsls r0,r0,#24
                ctx.R0 = ctx.R0 << 24;
                // cmp r0,#0
                uint __lhs77 = ctx.R0;
                uint __rhs77 = 0u;
                uint __cmp77 = unchecked(__lhs77 - __rhs77);
                ctx.N = ((int)__cmp77 < 0);
                ctx.Z = (__cmp77 == 0);
                ctx.C = (__lhs77 >= __rhs77);
                ctx.V = (int)((__lhs77 ^ __rhs77) & (__lhs77 ^ __cmp77)) < 0;
                // beq
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L6;
                }
// Reached from any of the three HasMail calls or from sub_8095298; it returns 7.
L5:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // movs r0,#7
                uint __imm7 = 7;
                ctx.N = ((int)__imm7 < 0);
                ctx.Z = (__imm7 == 0);
                ctx.R0 = __imm7;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L16;
// r0 is zero when FindOpenMailSlot is called, because the branch here is taken only when the
// shifted result was zero.
L6:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8039111;
                Funcs.FindOpenMailSlot(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039110)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // movs r1,#1
                ctx.R1 = 0x1;
                // negs r1,r1
                ctx.R1 = 0u - ctx.R1;
                // cmp r0,r1
                uint __lhs30_1 = ctx.R0;
                uint __rhs30_1 = ctx.R1;
                uint __cmp30_1 = unchecked(__lhs30_1 - __rhs30_1);
                ctx.Z = (__cmp30_1 == 0);
                ctx.C = (__lhs30_1 >= __rhs30_1);
                ctx.V = (int)((__lhs30_1 ^ __rhs30_1) & (__lhs30_1 ^ __cmp30_1)) < 0;
                // bne
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L7;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // movs r0,#0xd
                uint __imm13 = 0xd;
                ctx.N = ((int)__imm13 < 0);
                ctx.Z = (__imm13 == 0);
                ctx.R0 = __imm13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L16;
L7:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // movs r0,#0x16
                uint __imm22 = 0x16;
                ctx.N = ((int)__imm22 < 0);
                ctx.Z = (__imm22 == 0);
                ctx.R0 = __imm22;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L16;
// Branch for selector 0x1e: the record's first byte must be exactly 4, otherwise the result is
// 0x13.
L8:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R5 + 0, 0xD001D001);
                // cmp r0,#4
                uint __lhs58 = ctx.R0;
                uint __rhs58 = 0x4;
                uint __cmp58 = unchecked(__lhs58 - __rhs58);
                ctx.Z = (__cmp58 == 0);
                ctx.C = (__lhs58 >= __rhs58);
                ctx.V = (int)((__lhs58 ^ __rhs58) & (__lhs58 ^ __cmp58)) < 0;
                // beq
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L9;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // movs r0,#0x13
                uint __imm19 = 0x13;
                ctx.N = ((int)__imm19 < 0);
                ctx.Z = (__imm19 == 0);
                ctx.R0 = __imm19;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L16;
L9:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // HasMail is called with r0 = 1 and r1 = the word at offset 0x10. A zero low byte
                // in the result returns 9; a nonzero one goes to L10 and returns 0x17.
                ctx.R1 = Loads.Word(ctx.R5 + 0x10, 0xF05CF05C);
                // movs r0,#1
                uint __imm1 = 1;
                ctx.N = ((int)__imm1 < 0);
                ctx.Z = (__imm1 == 0);
                ctx.R0 = __imm1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8039133;
                Funcs.HasMail(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039132)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsls r0,r0,#24
                ctx.R0 = ctx.R0 << 24;
                // cmp r0,#0
                uint __lhs88 = ctx.R0;
                uint __rhs88 = 0u;
                uint __cmp88 = unchecked(__lhs88 - __rhs88);
                ctx.Z = (__cmp88 == 0);
                ctx.C = (__lhs88 >= __rhs88);
                ctx.V = (int)((__lhs88 ^ __rhs88) & (__lhs88 ^ __cmp88)) < 0;
                // bne
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L10;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // movs r0,#9
                uint __imm9 = 0x9;
                ctx.N = ((int)__imm9 < 0);
                ctx.Z = (__imm9 == 0);
                ctx.R0 = __imm9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L16;
L10:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // movs r0,#0x17
                uint __imm23 = 0x17;
                ctx.N = ((int)__imm23 < 0);
                ctx.Z = (__imm23 == 0);
                ctx.R0 = __imm23;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L16;
// Branch for selector 0x20: the record's first byte must be exactly 5, otherwise the result is
// 0x14.
L11:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R5 + 0, 0xD001D001);
                // cmp r0,#5
                uint __lhs43_1 = ctx.R0;
                uint __rhs43_1 = 5u;
                uint __cmp43_1 = unchecked(__lhs43_1 - __rhs43_1);
                ctx.Z = (__cmp43_1 == 0);
                ctx.C = (__lhs43_1 >= __rhs43_1);
                ctx.V = (int)((__lhs43_1 ^ __rhs43_1) & (__lhs43_1 ^ __cmp43_1)) < 0;
                // beq
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L12;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // movs r0,#0x14
                uint __imm20 = 0x14;
                ctx.N = ((int)__imm20 < 0);
                ctx.Z = (__imm20 == 0);
                ctx.R0 = __imm20;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L16;
L12:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // HasMail is called with r0 = 4 and r1 = the word at offset 0x10. A zero low byte
                // goes to L13 and returns 0xb.
                ctx.R1 = Loads.Word(ctx.R5 + 0x10, 0xF05CF05C);
                // movs r0,#4
                uint __imm4_1 = 4;
                ctx.N = ((int)__imm4_1 < 0);
                ctx.Z = (__imm4_1 == 0);
                ctx.R0 = __imm4_1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8039153;
                Funcs.HasMail(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039152)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsls r0,r0,#24
                ctx.R0 = ctx.R0 << 24;
                // cmp r0,#0
                uint __lhs92 = ctx.R0;
                uint __rhs92 = 0u;
                uint __cmp92 = unchecked(__lhs92 - __rhs92);
                ctx.N = ((int)__cmp92 < 0);
                ctx.Z = (__cmp92 == 0);
                ctx.C = (__lhs92 >= __rhs92);
                ctx.V = (int)((__lhs92 ^ __rhs92) & (__lhs92 ^ __cmp92)) < 0;
                // beq
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L13;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803915D;
                // r0 still holds the shifted HasMail result; for example, a returned byte of 1
                // gives 0x01000000. r1 holds whatever HasMail left in it.
                Funcs.sub_8011C34(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803915C)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // ldr r1,[r5,#0x28]
                ctx.R1 = Loads.Word(ctx.R5 + 0x28, 0xD001D001);
                // cmp r1,r0
                uint _lhs108 = ctx.R1;
                uint _rhs108 = ctx.R0;
                uint __cmp108 = unchecked(_lhs108 - _rhs108);
                ctx.Z = (__cmp108 == 0);
                ctx.C = (_lhs108 >= _rhs108);
                ctx.V = (int)((_lhs108 ^ _rhs108) & (_lhs108 ^ __cmp108)) < 0;
                // beq
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L14;
                }
// Shared by the zero HasMail result and the failed offset-0x28 match in the 0x20 branch.
L13:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // movs r0,#0xb
                uint __imm11 = 0xb;
                ctx.N = ((int)__imm11 < 0);
                ctx.Z = (__imm11 == 0);
                ctx.R0 = __imm11;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L16;
L14:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // movs r0,#0x18
                uint __imm24 = 0x18;
                ctx.N = ((int)__imm24 < 0);
                ctx.Z = (__imm24 == 0);
                ctx.R0 = __imm24;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L16;
// Used only for selector values other than 0x1c, 0x1e and 0x20. The result is 0xFFFFFFFF, which is
// -1 as a signed value.
L15:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // movs r0,#1
                ctx.R0 = 0x1;
                // negs r0,r0
                uint __negSrc = ctx.R0;
                uint __negZero = 0u;
                uint __negRes = unchecked(__negZero - __negSrc);
                ctx.N = ((int)__negRes < 0);
                ctx.Z = (__negRes == 0);
                ctx.C = (__negZero >= __negSrc);
                ctx.V = (int)((__negZero ^ __negSrc) & (__negZero ^ __negRes)) < 0;
                ctx.R0 = __negRes;
// Every result path ends here with its code already in r0. r4 to r6 are restored from the stack,
// then the saved return address is popped into r1, leaving sp at its value on entry after 16 bytes
// are released.
L16:
                // pop {r4, r5, r6}
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                __sp = ctx.R13;
                ctx.R4 = Memory.Read32(__sp + 0, 0x47084708);
                ctx.R5 = Memory.Read32(__sp + 4, 0x47084708);
                ctx.R6 = Memory.Read32(__sp + 8, 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp, 3);
                ctx.R13 = __sp + 12;
                // pop {r1}
                __sp = ctx.R13;
                ctx.R1 = Memory.Read32(__sp + 0, 0xB510B510);
                ctx.R13 = __sp + 4;
                // bx r1
                uint __target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);
                // When the popped address equals the saved entry return address, the method simply
                // returns to its C# caller.
                if ((__target & ~1U) != __entrypoint)
                {
                    // The unsigned subtraction covers 0x803906A through 0x8039173. For example,
                    // 0x8039101 masks to 0x8039100, which is 150 past the start and throws. An
                    // address below the start wraps to a large value and goes to IndirectJump
                    // instead.
                    if ((__target & ~1U) - 0x803906Au < 266u)
                    {
                        throw Recomp.JumpError("sub_8039068", 0x8039172, __target);
                    }
                    Recomp.IndirectJump(ctx, __target);
                }
            }
        }
    }
}
