/*
 * Fills one record in a table that is reached through the pointer word stored at 0x3001b64, using
 * three inputs: an index in r0, an id in r1, and a second halfword written by sub_80A7DDC. It
 * first closes any non-zero handle at offset 0x20 of the record and clears that field. A chain of
 * range and equality checks on the two halfwords then decides whether the byte flag kept in r10
 * stays 1 or drops to 0, and whether the stack word at sp+4 becomes 1. Finally the id, passed
 * through sub_80A7AE8, decides between two endings. In one the record fields are written, two
 * strings are copied, and the method returns 1. In the other ResetTextboxPortrait is called and
 * the method returns 0. Each Thumb instruction is mirrored on the shared RecompContext registers
 * and flags, cycles are charged to Scheduler along the path taken, and the exit goes through the
 * address popped from the stack.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {

            /// <summary>
            /// Takes the index in r0 and the id in r1 and leaves 1 or 0 in r0. It uses r8 to r10 as
            /// working registers after saving them. R13 must point at writable stack with room for
            /// the 40 bytes this method pushes and reserves (20 + 12 + 8).
            /// </summary>
            public static void sub_809A8B8(LibRecomp.RecompContext ctx) {
                // Bit 0 of LR only marks Thumb state, so it is cleared here. The address popped at
                // the end is compared with this value to tell a plain return from an indirect
                // jump.
                uint returnAddress = ctx.R14 & ~1u;
                // Charges the entry cost. Once the cycle count reaches the next scheduled event,
                // pending events run before any register or memory of this method is touched.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(15, 6, 6, 2, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                {// 809A8B8: push { r4, r5, r6, r7, lr}
                    // Stores r4 to r7 and LR as five words below SP in ascending register order,
                    // then lowers SP by 20. The cycle total is reduced by what SequentialSaving
                    // reports for the five consecutive stores.
                    uint oldSp = ctx.R13;
                    uint ptr = oldSp - 20;
                    Memory.Write32(ptr, ctx.R4);
                    Memory.Write32(ptr + 4, ctx.R5);
                    Memory.Write32(ptr + 8, ctx.R6);
                    Memory.Write32(ptr + 12, ctx.R7);
                    Memory.Write32(ptr + 16, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr, 5);
                    ctx.R13 = oldSp - 20;
                }
                // 809A8BA: mov r7, r10
                ctx.R7 = ctx.R10;
                // 809A8BC: mov r6, r9
                ctx.R6 = ctx.R9;
                // 809A8BE: mov r5, r8
                ctx.R5 = ctx.R8;
                {// 809A8C0: push { r5, r6, r7}
                    // r8 to r10 were copied into r5 to r7 just above, so this second push saves
                    // the high registers. The pops at the end bring them back through r3 to r5.
                    uint oldSp = ctx.R13;
                    uint ptr = oldSp - 12;
                    Memory.Write32(ptr, ctx.R5);
                    Memory.Write32(ptr + 4, ctx.R6);
                    Memory.Write32(ptr + 8, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr, 3);
                    // After this push, 8 more bytes are reserved for locals. The halfword at sp
                    // holds the id, the halfword at sp+2 is filled by sub_80A7DDC, and the word at
                    // sp+4 is a 0/1 flag.
                    ctx.R13 = oldSp - 12;
                }
                // 809A8C2: sub sp, #8
                ctx.R13 -= 8;
                // 809A8C4: lsl r0, r0, #0x10
                ctx.R0 = ctx.R0 << 16;
                // 809A8C6: asr r0, r0, #0x10
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                // 809A8C8: mov r9, r0
                ctx.R9 = ctx.R0;
                // 809A8CA: mov r0, sp
                ctx.R0 = ctx.R13;
                // 809A8CC: strh r1, [r0]
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                // 809A8CE: ldr r1, =0x3001b64
                ctx.R1 = 50338660u;
                // 809A8D0: mov r2, r9
                ctx.R2 = ctx.R9;
                // 809A8D2: lsl r0, r2, #3
                ctx.R0 = ctx.R2 << 3;
                // 809A8D4: add r0, r0, r9
                ctx.R0 = ctx.R0 + ctx.R9;
                // 809A8D6: lsl r0, r0, #2
                ctx.R0 = ctx.R0 << 2;
                // 809A8D8: ldr r2, =0x43c
                ctx.R2 = 1084u;
                // 809A8DA: add r0, r0, r2
                ctx.R0 = ctx.R0 + ctx.R2;
                // 809A8DC: ldr r1, [r1]
                ctx.R1 = Loads.Word(ctx.R1, 536944641u);
                // 809A8DE: add r7, r1, r0
                ctx.R7 = ctx.R1 + ctx.R0;
                // 809A8E0: mov r0, #1
                ctx.R0 = 1;
                // 809A8E2: mov r10, r0
                ctx.R10 = ctx.R0;
                // 809A8E4: mov r1, #0
                ctx.R1 = 0u;
                // 809A8E6: str r1, [sp, #4]
                Memory.Write32(ctx.R13 + 4, ctx.R1);
                // 809A8E8: ldr r0, [r7, #0x20]
                ctx.R0 = Loads.Word(ctx.R7 + 32, 3489910787u);
                // 809A8EA: cmp r0, #0
                {
                    // At this point r9 holds the index sign-extended from 16 bits. r7 holds (word
                    // at 0x3001b64) + r9 * 36 + 0x43c; for example, index 2 gives an offset of 72
                    // + 1084 = 1156. r10 starts at 1 and sp+4 holds 0. This compare tests the
                    // handle word at r7+0x20.
                    uint lhs = ctx.R0;
                    uint rhs = 0;
                    // Each flag block models a CMP: C means no borrow, and V is signed overflow
                    // from operands of differing sign. Every block sets at least the flags its
                    // branch reads.
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                // 809A8EC: beq
                if (ctx.Z) {
                    // A zero handle means nothing to close, so only the cost of the untaken branch
                    // is charged.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // The non-zero handle loaded from r7+0x20 is already in r0, where CloseFile
                    // takes its argument.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // 809A8EE: bl CloseFile
                    ctx.R14 = 134850803u;
                    Funcs.CloseFile(ctx);
                    // After every call, if the runtime is unwinding, execution goes on only when
                    // TryResumeAt accepts this call's return point (the LR value with bit 0
                    // cleared). Otherwise the method returns at once, skipping its epilogue.
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134850802u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                    // Reloads the zero stored at sp+4 and writes it over the handle field. The
                    // field then reads as zero, which the test above treats as nothing to close.
                    ctx.R2 = Loads.Word(ctx.R13 + 4, 1181501036u);
                    Memory.Write32(ctx.R7 + 32, ctx.R2);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // r4 keeps the address sp+2 for the rest of the method. Every later read of the
                // second halfword goes through it.
                ctx.R4 = ctx.R13;
                ctx.R4 = ctx.R4 + 2;
                ctx.R0 = ctx.R13;
                {
                    // This add of zero copies r4 into r1 as sub_80A7DDC's second argument and sets
                    // flags the way a flag-setting move does. The first argument in r0 is sp.
                    uint lhs = ctx.R4;
                    uint rhs = 0;
                    uint res = lhs + rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < lhs;
                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                    ctx.R1 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 809A8FE: bl 0x80a7ddc
                ctx.R14 = 134850819u;
                // Receives pointers to the two halfword locals. Both halfwords are read back from
                // memory afterwards, so whatever it stores there drives all the checks that
                // follow.
                Funcs.sub_80A7DDC(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134850818u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R0 = ctx.R13;
                // The id at sp is reduced by 10 and truncated to 16 bits, so one unsigned compare
                // against 19 admits only ids 10 to 29. Id 5 becomes 0xFFFB and fails; id 29
                // becomes 19 and passes.
                ctx.R0 = Loads.Halfword(ctx.R0, 67109888u);
                ctx.R0 = ctx.R0 - 10;
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16;
                {
                    uint lhs = ctx.R0;
                    uint rhs = 19;
                    uint res = lhs - rhs;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                // C set with Z clear is the unsigned higher test. Ids outside 10..29 skip every
                // check down to L2 and leave r10 as it was.
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                    ctx.R0 = ctx.R13;
                    {
                        uint res = 0u;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.R1 = res;
                    }
                    // The id, sign-extended, goes to sub_80A8D54. A zero result clears r10 and
                    // jumps to L2; any other result is kept in r5 and later used as an address.
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 4196268573u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // 809A916: bl 0x80a8d54
                    ctx.R14 = 134850843u;
                    Funcs.sub_80A8D54(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134850842u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R5 = ctx.R0;
                    {
                        uint lhs = ctx.R5;
                        uint rhs = 0;
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // sub_80A8D54 returned zero: the r10 flag is cleared before jumping to L2.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R2 = 0u;
                        ctx.R10 = ctx.R2;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L2;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // 809A930: bl GetLeaderMon2
                    ctx.R14 = 134850869u;
                    // GetLeaderMon2's result is compared with r5, which holds sub_80A8D54's result
                    // from before this call.
                    Funcs.GetLeaderMon2(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134850868u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint lhs = ctx.R5;
                        uint rhs = ctx.R0;
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                        ctx.R1 = ctx.R13;
                        ctx.R0 = 33u;
                        // Overwrites the id local with 33. The jump table at L2 and the later
                        // calls then see 33 instead of the caller's id, and the range checks are
                        // skipped.
                        Memory.Write16(ctx.R1, (ushort)ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L2;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // 809A940: bl GetPartnerMon2
                    ctx.R14 = 134850885u;
                    // Same test against GetPartnerMon2's result. On a match the id local becomes
                    // 34.
                    Funcs.GetPartnerMon2(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134850884u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // Only Z feeds this equality branch, so only Z is computed.
                        uint res = ctx.R5 - ctx.R0;
                        ctx.Z = res == 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                        ctx.R1 = ctx.R13;
                        ctx.R0 = 34u;
                        Memory.Write16(ctx.R1, (ushort)ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L2;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // The byte at r5+4 minus 67, truncated to 8 bits, is at most 3 only for bytes
                    // 67 to 70 (66 becomes 0xFF and fails). Those bytes use the first set of
                    // checks inside this block; all other bytes use the second set after it.
                    ctx.R0 = Memory.Read8(ctx.R5 + 4, 100664832u);
                    ctx.R0 = ctx.R0 - 67;
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R0 = ctx.R0 >> 24;
                    {
                        uint lhs = ctx.R0;
                        uint rhs = 3;
                        uint res = lhs - rhs;
                        ctx.Z = res == 0;
                        ctx.C = lhs >= rhs;
                    }
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                        ctx.R0 = 0u;
                        // First set: r10 stays 1 only when the signed halfword at sp+2 is 260,
                        // 307, 387, 408 or 409. Every other value reaches L0, which clears r10.
                        ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 1115767425u);
                        ctx.R0 = 387u;
                        {
                            uint res = ctx.R1 - ctx.R0;
                            ctx.Z = res == 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L2;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint lhs = ctx.R1;
                            uint rhs = ctx.R0;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        // Values less than or equal to 387 go on to the 260 and 307 tests. Larger
                        // values are tested against the 408..409 window.
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // 387 + 22 = 409, so anything above 409 goes to L0.
                            ctx.R0 = ctx.R0 + 22;
                            {
                                uint lhs = ctx.R1;
                                uint rhs = ctx.R0;
                                uint res = lhs - rhs;
                                ctx.N = (int)res < 0;
                                ctx.Z = res == 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                            }
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L0;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // 409 - 1 = 408. Anything below 408 goes to L0, so only 408 and 409
                            // fall through to L2.
                            ctx.R0 = ctx.R0 - 1;
                            {
                                uint lhs = ctx.R1;
                                uint rhs = ctx.R0;
                                uint res = lhs - rhs;
                                ctx.N = (int)res < 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                            }
                            if (ctx.N != ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L0;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L2;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // 130 << 1 = 260. The shift is needed because a Thumb immediate move holds
                        // only 0 to 255.
                        ctx.R0 = 130u;
                        ctx.R0 = ctx.R0 << 1;
                        {
                            uint res = ctx.R1 - ctx.R0;
                            ctx.Z = res == 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L2;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // 260 + 47 = 307, the last value in the first set that keeps r10.
                        ctx.R0 = ctx.R0 + 47;
                        {
                            uint res = ctx.R1 - ctx.R0;
                            ctx.Z = res == 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L2;
                        }
                        // L0 clears r10 for values rejected by the first set.
                        L0: ;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R1 = 0u;
                        ctx.R10 = ctx.R1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L2;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R2 = 0u;
                    // Second set: r10 stays 1 only for 144 to 146, 150, 268 to 270, 274, 275, 410
                    // to 414 and 423. Other values reach L1, which clears r10.
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4194368u);
                    ctx.R0 = 135u;
                    ctx.R0 = ctx.R0 << 1;
                    {
                        uint lhs = ctx.R1;
                        uint rhs = ctx.R0;
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    // Values above 270 are tested after this block. At or below 270, the values
                    // 268 to 270 go straight to L2.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // 270 - 2 = 268, the lower end of the window kept by the next branch.
                        ctx.R0 = ctx.R0 - 2;
                        {
                            uint lhs = ctx.R1;
                            uint rhs = ctx.R0;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L2;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint lhs = ctx.R1;
                            // Values below 144 go to L1. Values 144 to 146 reach L2 through the
                            // less-or-equal test with 146 that follows.
                            uint rhs = 144;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L1;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint lhs = ctx.R1;
                            uint rhs = 146;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L2;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            // Only Z matters for this test against 150. Values 147 to 149 and 151
                            // to 267 fall to L1.
                            uint res = ctx.R1 - 150u;
                            ctx.Z = res == 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L2;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L1;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // 207 << 1 = 414, again built with a shift because of the 8-bit immediate
                    // limit.
                    ctx.R0 = 207u;
                    ctx.R0 = ctx.R0 << 1;
                    {
                        uint lhs = ctx.R1;
                        uint rhs = ctx.R0;
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // 414 - 4 = 410, so the values 410 to 414 reach L2.
                        ctx.R0 = ctx.R0 - 4;
                        {
                            uint lhs = ctx.R1;
                            uint rhs = ctx.R0;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L2;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // 410 - 135 = 275, and then 274. Values 276 to 409 and 271 to 273 go to
                        // L1, which leaves 274 and 275 for L2.
                        ctx.R0 = ctx.R0 - 135;
                        {
                            uint lhs = ctx.R1;
                            uint rhs = ctx.R0;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L1;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 - 1;
                        {
                            uint lhs = ctx.R1;
                            uint rhs = ctx.R0;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L1;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L2;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                    // Above 414, only 423 keeps r10 at 1.
                    ctx.R0 = 423u;
                    {
                        uint res = ctx.R1 - ctx.R0;
                        ctx.Z = res == 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L2;
                    }
                    // L1 clears r10 for values rejected by the second set. Both sets and the
                    // earlier exits meet at L2.
                    L1: ;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0u;
                    ctx.R10 = ctx.R0;
                }
                L2: ;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R0 = ctx.R13;
                // The id at sp, possibly replaced by 33 or 34, is reduced by one and
                // sign-extended. An unsigned compare with 33 lets only ids 1 to 34 use the table.
                // Id 0 becomes -1, which wraps to 0xFFFFFFFF and skips the table, as do ids above
                // 34 and negative ids.
                ctx.R0 = Loads.Halfword(ctx.R0, 67109888u);
                ctx.R0 = ctx.R0 - 1;
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                {
                    uint lhs = ctx.R0;
                    uint rhs = 33;
                    uint res = lhs - rhs;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                }
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // Entry address = (id - 1) * 4 + 134851064. For id 33 that is 128 bytes into
                    // the table.
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = 134851064u;
                    {
                        uint lhs = ctx.R0;
                        uint rhs = ctx.R1;
                        uint res = lhs + rhs;
                        ctx.C = res < lhs;
                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        ctx.R0 = res;
                    }
                    ctx.R0 = Loads.Word(ctx.R0, 0u);
                    uint target = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Each entry is matched with bit 0 ignored and must name either L3 (the
                    // IsStarterMonster check) or L4. Any other value throws SwitchError.
                    switch (target & ~1u) {
                    case 134851200:
                        goto L3;
                    case 134851224:
                        goto L4;
                    }
                    throw LibRecomp.Recomp.SwitchError("sub_809A8B8", 134851052u, target);
                    L3: ;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                    {
                        uint res = 0u;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.R1 = res;
                    }
                    // IsStarterMonster receives the sign-extended halfword at sp+2. Only the low
                    // byte of its result counts, tested by shifting it into the top byte.
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 4180998452u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // 809AA84: bl IsStarterMonster
                    ctx.R14 = 134851209u;
                    Funcs.IsStarterMonster(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134851208u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint res = ctx.R0;
                        ctx.Z = res == 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                        ctx.R2 = 1u;
                        // A true result stores 1 in the word at sp+4, whose low byte is later
                        // written to r7+5, and leaves r10 unchanged.
                        Memory.Write32(ctx.R13 + 4, ctx.R2);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L4;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // A false result clears r10 and falls through to L4.
                    ctx.R0 = 0u;
                    ctx.R10 = ctx.R0;
                }
                L4: ;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R0 = ctx.R13;
                ctx.R2 = 0u;
                // r0 = 0 - 1 builds -1, which a Thumb immediate move cannot hold. An id equal to
                // -1 as a signed halfword goes to L6 and the method returns 0.
                ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 1111507520u);
                ctx.R0 = 1u;
                ctx.R0 = 0u - ctx.R0;
                {
                    uint lhs = ctx.R1;
                    uint rhs = ctx.R0;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                    ctx.R0 = ctx.R13;
                    {
                        uint res = 0u;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.R1 = res;
                    }
                    // sub_80A7AE8 receives the id. Its result, sign-extended from 16 bits, selects
                    // the branch: negative values fall back to the halfword at sp+2, and zero or
                    // positive values are passed to sub_80A8BFC.
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 4162648092u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // 809AAAC: bl 0x80a7ae8
                    ctx.R14 = 134851249u;
                    Funcs.sub_80A7AE8(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134851248u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R1 = (uint)((int)ctx.R0 >> 16);
                    {
                        uint lhs = ctx.R1;
                        uint rhs = 0;
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    // After a CMP with 0, N != V means the result is signed less than zero.
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                        ctx.R0 = ctx.R13;
                        // Writes the id halfword to r7+0 and zeroes r6 and r8, which supply the
                        // zero fields after L5.
                        ctx.R0 = Loads.Halfword(ctx.R0, 1183860368u);
                        ctx.R2 = 0u;
                        ctx.R8 = ctx.R2;
                        ctx.R6 = 0u;
                        Memory.Write16(ctx.R7, (ushort)ctx.R0);
                        {
                            uint lhs = ctx.R1;
                            uint rhs = 0;
                            uint res = lhs + rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0;
                            ctx.C = res < lhs;
                            ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                            ctx.R0 = res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // 809AAC6: bl 0x80a8bfc
                        ctx.R14 = 134851275u;
                        // The result of sub_80A8BFC is stored as the halfword at r7+2.
                        Funcs.sub_80A8BFC(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134851274u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                        Memory.Write16(ctx.R7 + 2, (ushort)ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L5;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    // For a negative sub_80A7AE8 result, the sp+2 halfword is both the value to
                    // store and, sign-extended, the test value. If it is zero, the method goes to
                    // L6 and returns 0.
                    ctx.R1 = Loads.Halfword(ctx.R4, 1587568288u);
                    ctx.R2 = 0u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 3492663341u);
                    {
                        uint lhs = ctx.R0;
                        uint rhs = 0;
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L6;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    ctx.R0 = ctx.R13;
                    ctx.R0 = Loads.Halfword(ctx.R0, 1183860368u);
                    ctx.R2 = 0u;
                    ctx.R8 = ctx.R2;
                    ctx.R6 = 0u;
                    Memory.Write16(ctx.R7, (ushort)ctx.R0);
                    // Stores the id at r7+0 and the sp+2 halfword at r7+2. r6 and r8 were zeroed
                    // just before.
                    Memory.Write16(ctx.R7 + 2, (ushort)ctx.R1);
                    L5: ;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 2, 2, 0, 2);
                    ctx.R0 = ctx.R9;
                    // r4 = r9 * 5 * 16 = r9 * 80. Index 1 gives 33742824 as the first destination;
                    // after adding 33743544 below, it gives 33743624 as the second.
                    ctx.R4 = ctx.R0 << 2;
                    ctx.R4 = ctx.R4 + ctx.R9;
                    ctx.R4 = ctx.R4 << 4;
                    ctx.R0 = 33742744u;
                    ctx.R0 = ctx.R4 + ctx.R0;
                    // r5 supplies the source address for both strcpy calls and is read again after
                    // the first call returns.
                    ctx.R5 = 135356780u;
                    {
                        uint lhs = ctx.R5;
                        uint rhs = 0;
                        uint res = lhs + rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = res < lhs;
                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        ctx.R1 = res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // 809AAF6: bl strcpy
                    ctx.R14 = 134851323u;
                    Funcs.strcpy(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134851322u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                    ctx.R0 = 33743544u;
                    // r4 is moved to a second address range, so the second strcpy writes the same
                    // source into a different buffer with an 80-byte stride.
                    ctx.R4 = ctx.R4 + ctx.R0;
                    ctx.R0 = ctx.R4;
                    {
                        uint lhs = ctx.R5;
                        uint rhs = 0;
                        uint res = lhs + rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = res < lhs;
                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        ctx.R1 = res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // 809AB02: bl strcpy
                    ctx.R14 = 134851335u;
                    Funcs.strcpy(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134851334u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 3, 4, 6, 1);
                    ctx.R1 = ctx.R10;
                    // Record layout written here: byte 4 is the r10 flag, byte 5 is the low byte
                    // of the sp+4 word, byte 6 is 255, bytes 7 and 28 take the r8 value, and the
                    // words at 8, 12, 16 and 20 take r6. Bytes 24 to 27 are not written.
                    Memory.Write8(ctx.R7 + 4, (byte)ctx.R1);
                    ctx.R2 = ctx.R13;
                    ctx.R2 = Memory.Read8(ctx.R2 + 4, 553591039u);
                    Memory.Write8(ctx.R7 + 5, (byte)ctx.R2);
                    ctx.R0 = 255u;
                    Memory.Write8(ctx.R7 + 6, (byte)ctx.R0);
                    ctx.R0 = ctx.R8;
                    Memory.Write8(ctx.R7 + 7, (byte)ctx.R0);
                    Memory.Write32(ctx.R7 + 8, ctx.R6);
                    Memory.Write32(ctx.R7 + 12, ctx.R6);
                    Memory.Write32(ctx.R7 + 16, ctx.R6);
                    Memory.Write32(ctx.R7 + 20, ctx.R6);
                    Memory.Write8(ctx.R7 + 28, (byte)ctx.R0);
                    {
                        // Leaves 1 in r0 as the result after the record has been filled.
                        uint res = 1u;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.R0 = res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L7;
                }
                L6: ;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The index goes to ResetTextboxPortrait in r0. The record fields are not written
                // on this path, and 0 is returned.
                ctx.R0 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 809AB36: bl ResetTextboxPortrait
                ctx.R14 = 134851387u;
                Funcs.ResetTextboxPortrait(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134851386u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                {
                    uint res = 0u;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.R0 = res;
                }
                L7: ;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // Frees the 8 bytes of locals. The pops then undo the pushes in reverse order: r8
                // to r10 through r3 to r5, then r4 to r7, then the saved LR into r1. r3 and r1 are
                // clobbered.
                ctx.R13 = ctx.R13 + 8;
                {// 809AB3E: pop { r3, r4, r5}
                    uint ptr = ctx.R13;
                    ctx.R3 = Memory.Read32(ptr, 1184974497u);
                    ctx.R4 = Memory.Read32(ptr + 4, 1184974497u);
                    ctx.R5 = Memory.Read32(ptr + 8, 1184974497u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr, 3);
                    ctx.R13 = ptr + 12;
                }
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                {// 809AB46: pop { r4, r5, r6, r7}
                    uint ptr = ctx.R13;
                    ctx.R4 = Memory.Read32(ptr, 1191724808u);
                    ctx.R5 = Memory.Read32(ptr + 4, 1191724808u);
                    ctx.R6 = Memory.Read32(ptr + 8, 1191724808u);
                    ctx.R7 = Memory.Read32(ptr + 12, 1191724808u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr, 4);
                    ctx.R13 = ptr + 16;
                }
                {// 809AB48: pop { r1}
                    uint ptr = ctx.R13;
                    ctx.R1 = Memory.Read32(ptr, 3044062576u);
                    ctx.R13 = ptr + 4;
                }
                // If the popped LR equals the entry LR, the method simply returns to its caller.
                // Otherwise the target is checked and either rejected or handed to IndirectJump.
                uint jumpTarget = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
                if ((jumpTarget & ~1u) != returnAddress) {
                    // The unsigned subtraction wraps addresses below 134850746 to large values, so
                    // one compare covers the 658 bytes starting there. A target inside that range
                    // throws JumpError.
                    if ((jumpTarget & ~1u) - 134850746u < 658) {
                        throw LibRecomp.Recomp.JumpError("sub_809A8B8", 134851402u, jumpTarget);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, jumpTarget);
                }
            }
        }
    }
}
