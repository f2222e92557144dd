/*
 * Three recompiled Thumb routines that each scan four 8-byte entries starting at the address in R0
 * and return 0 or 1 in R0, based on flag bits in each entry's first byte. HasDisabledMove and
 * HasLastUsedMove look for an entry with bit 0x01 and a second bit (0x20 or 0x10) set, then test
 * that second bit alone in the byte at R0+0x20. LastUsedMoveOutOfPP instead requires bits 0x01 and
 * 0x10 plus a zero byte at entry offset 4. Each routine adds to the shared Cycles counter per
 * fetched block, calls HandleEvents whenever Cycles reaches NextEvent, saves registers on the
 * guest stack in emulated memory, and ends by comparing the popped return address with the
 * caller's link register.
 */
namespace RecompiledFuncs;

using System;
using System.Runtime.Loader;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.Arm;
using System.Diagnostics.CodeAnalysis;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Returns 1 when any of the four entries has both 0x01 and 0x20 set in its first byte, or
        /// when the byte at R0+0x20 has 0x20 set; otherwise it returns 0. R4-R6 and SP come back
        /// unchanged, while R1-R3 are overwritten.
        /// </summary>
        public static void HasDisabledMove(RecompContext ctx) {
            // Bit 0 is cleared so the exit comparison with the popped return address ignores the
            // Thumb bit on this side.
            uint reg_lr = ctx.R14 & 0xFFFFFFFE;
            Cycles += ROMFetch(4, 1, 1, 0, 0);
            // Checking here lets pending scheduler events run before any guest work in the
            // routine.
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            uint reg_sp = ctx.R13;
            // Four 4-byte words are pushed below SP, R4 lowest and R14 highest, which is the order
            // the epilogue pops read them back.
            uint reg_tmpsp = reg_sp - 16;
            // push {r4, r5, r6, lr}
            Write32(reg_tmpsp + 0, ctx.R4);
            Write32(reg_tmpsp + 4, ctx.R5);
            Write32(reg_tmpsp + 8, ctx.R6);
            Write32(reg_tmpsp + 12, ctx.R14);
            // The charge is reduced by SequentialSaving's value for the four consecutive stores.
            Cycles -= SequentialSaving(reg_tmpsp, 4);
            ctx.R13 = reg_sp - 16;
            // mov r4, r0
            ctx.R4 = ctx.R0;
            // mov r3, 0x0
            ctx.R3 = 0x0;
            // movs r6, 0x1
            ctx.R6 = 0x1;
            // movs r5, 0x20
            ctx.R5 = 0x20;
            // adds r2, r4, 0
            ctx.R2 = (uint)(ctx.R4 + (int)0x0);
        // Loop head: R3 counts entries from 0, and R2 points at the current entry's first byte.
        step_addr_0805d81e:
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            // Polling at every loop head lets events fire between iterations.
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            // ldrb r1, [r2]
            ctx.R1 = Read8(ctx.R2, 0x40084008);
            // adds r0, r6, 0
            ctx.R0 = ctx.R6;
            // ands r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
            // If bit 0x01 is clear, the entry is skipped without testing 0x20.
            ctx.Z = ctx.R0 == 0;
            // beq 0x805d82e
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto step_addr_0805d82e;
            }
            // Reached only when bit 0x01 is set, so 0x20 decides whether this entry counts.
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // adds r0, r5, 0
            ctx.R0 = ctx.R5;
            // ands r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
            // cmp r0, 0x0
            ctx.Z = ctx.R0 == 0x0;
            // For an unsigned value compared with zero this is always true, the carry a cmp
            // against 0 leaves.
            ctx.C = ctx.R0 >= 0x0;
            ctx.V = false;
            // bne 0x805d848
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto step_addr_0805d848;
            }
        // Skipped and unmatched entries both land here, and R2 steps to the next 8-byte entry.
        step_addr_0805d82e:
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // adds r2, 0x8
            ctx.R2 = ctx.R2 + (uint)0x8;
            // adds r3, 0x1
            ctx.R3 = ctx.R3 + (uint)0x1;
            // cmp r3, 0x3
            uint cmp_res = ctx.R3 - 0x3;
            ctx.N = (int)cmp_res < 0;
            ctx.Z = cmp_res == 0;
            ctx.V = (int)((ctx.R3 ^ 0x3) & (ctx.R3 ^ cmp_res)) < 0;
            // ble 0x805d81e
            if (ctx.Z || ctx.N != ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto step_addr_0805d81e;
            }
            // After the loop, the byte at R4+0x20, just past the fourth entry, is tested for 0x20
            // alone, with no bit 0x01 requirement.
            Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
            // adds r0, r4, 0
            ctx.R0 = ctx.R4;
            // adds r0, 0x20
            ctx.R0 = ctx.R0 + (uint)0x20;
            // ldrb r1, [r0]
            ctx.R1 = Read8(ctx.R0, 0x40084008);
            // movs r0, 0x20
            ctx.R0 = 0x20;
            // ands r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
            // cmp r0, 0
            ctx.C = ctx.R0 >= 0x0;
            ctx.Z = ctx.R0 == 0x0;
            ctx.V = false;
            // bne 0x805d848
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto step_addr_0805d848;
            }
            // Neither test matched, so the result is 0.
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // movs r0, 0x0
            ctx.R0 = 0x0;
            ctx.N = (((int)ctx.R0) < 0);
            ctx.Z = ctx.R0 == 0;
            // b 0x805d84a
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto step_addr_0805d84a;
        // Shared landing point for result 1, reached from either bne.
        step_addr_0805d848:
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            // movs r0, 0x1
            ctx.R0 = 0x1;
            ctx.N = (((int)ctx.R0) < 0);
            ctx.Z = ctx.R0 == 0;
        // Common epilogue with the result already in R0.
        step_addr_0805d84a:
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // pop {r4, r5, r6}
            uint reg_tmpsp_2 = ctx.R13;
            // Restores the callee-saved registers from the words written by the entry push.
            ctx.R4 = Read32(reg_tmpsp_2, 0x47084708);
            ctx.R5 = Read32(reg_tmpsp_2 + 0x4, 0x47084708);
            ctx.R6 = Read32(reg_tmpsp_2 + 0x8, 0x47084708);
            Cycles -= SequentialSaving(reg_tmpsp_2, 3);
            ctx.R13 = reg_tmpsp_2 + 12;
            // pop {r1}
            uint reg_tmpsp_3 = ctx.R13;
            // The saved R14 is read into R1 as the return target, so R1 is overwritten on every
            // return.
            ctx.R1 = Read32(reg_tmpsp_3 + 0, 0xB530B530);
            ctx.R13 = reg_tmpsp_3 + 4;
            uint target = ctx.R1;
            // The branch charge depends on the target and on its Thumb bit.
            Cycles += JumpCycles(target, (target & 1) != 0);
            // A target equal to the caller's link register is an ordinary return, and the method
            // simply returns to its C# caller.
            if ((target & ~(uint)1) != reg_lr) {
                // The unsigned subtraction makes this a single range test, because targets below
                // 0x805D812 wrap to huge values. For example, 0x805D820 gives 0xE, which is under
                // 0x3E, so it throws; the rejected span is 0x805D812 to 0x805D84F, this routine's
                // own code.
                if ((target & ~(uint)1) - 0x805D812 < 0x3E) {
                    throw JumpError("HasDisabledMove", 0x805D84E, target);
                }
                // Any other target is handed to IndirectJump.
                IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Returns 1 for the first of four 8-byte entries whose first byte has 0x01 and 0x10 set
        /// and whose byte at offset 4 is zero; otherwise it returns 0. Only R4, R5 and LR are
        /// saved, and there is no check after the loop.
        /// </summary>
        public static void LastUsedMoveOutOfPP(RecompContext ctx) {
            uint reg_lr = ctx.R14 & 0xFFFFFFFE;
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            uint reg_sp = ctx.R13;
            // Three words, 12 bytes, with R14 at the highest address.
            uint reg_tmpsp = reg_sp - 12;
            // push {r4, r5, lr}
            Write32(reg_tmpsp + 0, ctx.R4);
            Write32(reg_tmpsp + 4, ctx.R5);
            Write32(reg_tmpsp + 8, ctx.R14);
            Cycles -= SequentialSaving(reg_tmpsp, 3);
            ctx.R13 = reg_sp - 12;
            // mov r3, 0x0
            ctx.R3 = 0x0;
            // movs r5, 0x1
            ctx.R5 = 0x1;
            // mov r2, r0
            ctx.R2 = ctx.R0;
            // movs r4, 0x10
            ctx.R4 = 0x10;
        // Loop head over entries R3 = 0..3.
        step_addr_0805d85c:
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            // ldrb r1, [r2]
            ctx.R1 = Read8(ctx.R2, 0x40084008);
            // adds r0, r5, 0
            ctx.R0 = ctx.R5;
            // ands r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.Z = ctx.R0 == 0;
            // beq 0x805d876
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto step_addr_0805d876;
            }
            // Bit 0x01 is set, so 0x10 is tested next; if it is clear, the entry is skipped.
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // adds r0, r4, 0
            ctx.R0 = ctx.R4;
            // ands r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
            // cmp r0, 0x0
            ctx.Z = ctx.R0 == 0x0;
            // beq 0x805d876
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto step_addr_0805d876;
            }
            // Both bits are set, and the entry's byte at offset 4 now decides the result.
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // ldrb r0, [r2, 0x4]
            ctx.R0 = Read8(ctx.R2 + 4, 0xD101D101);
            // cmp r0, 0x0
            ctx.Z = ctx.R0 == 0x0;
            ctx.C = ctx.R0 >= 0x0;
            ctx.V = false;
            // bne 0x805d876
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto step_addr_0805d876;
            }
            // A zero byte at offset 4 returns 1 at once, so the first qualifying entry wins.
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // movs r0, 0x1
            ctx.R0 = 0x1;
            ctx.N = (((int)ctx.R0) < 0);
            ctx.Z = ctx.R0 == 0;
            // b 0x805d880
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto step_addr_0805d880;
        step_addr_0805d876:
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // adds r2, 0x8
            ctx.R2 = ctx.R2 + (uint)0x8;
            // adds r3, 0x1
            ctx.R3 = ctx.R3 + (uint)0x1;
            // cmp r3, 0x3
            uint cmp_res = ctx.R3 - 0x3;
            ctx.N = (int)cmp_res < 0;
            ctx.Z = cmp_res == 0;
            // Unlike the other two loops, C is also updated here; ble reads only Z, N and V.
            ctx.C = ctx.R3 >= 0x3;
            ctx.V = (int)((ctx.R3 ^ 0x3) & (ctx.R3 ^ cmp_res)) < 0;
            // ble 0x805d85c
            if (ctx.Z || ctx.N != ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto step_addr_0805d85c;
            }
            // All four entries failed, so the result is 0.
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            // movs r0, 0
            ctx.R0 = 0x0;
            ctx.N = (((int)ctx.R0) < 0);
            ctx.Z = ctx.R0 == 0;
        step_addr_0805d880:
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // pop {r4, r5}
            uint reg_tmpsp_2 = ctx.R13;
            // Two words are restored, leaving SP at the pushed R14.
            ctx.R4 = Read32(reg_tmpsp_2, 0x47084708);
            ctx.R5 = Read32(reg_tmpsp_2 + 0x4, 0x47084708);
            Cycles -= SequentialSaving(reg_tmpsp_2, 2);
            ctx.R13 = reg_tmpsp_2 + 8;
            // pop {r1}
            uint reg_tmpsp_3 = ctx.R13;
            // Reads the R14 pushed at the original SP-4, so SP ends where it started.
            ctx.R1 = Read32(reg_tmpsp_3 + 0, 0x0);
            ctx.R13 = reg_tmpsp_3 + 4;
            uint target = ctx.R1;
            Cycles += JumpCycles(target, (target & 1) != 0);
            if ((target & ~(uint)1) != reg_lr) {
                // Rejects return targets in 0x805D852 to 0x805D885, this routine's code span.
                if ((target & ~(uint)1) - 0x805D852 < 0x34) {
                    throw JumpError("LastUsedMoveOutOfPP", 0x805D884, target);
                }
                IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Same structure as HasDisabledMove, with bit 0x10 in place of 0x20 both in the loop and
        /// in the check at R0+0x20.
        /// </summary>
        public static void HasLastUsedMove(RecompContext ctx) {
            uint reg_lr = ctx.R14 & 0xFFFFFFFE;
            Cycles += ROMFetch(4, 1, 1, 0, 0);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            uint reg_sp = ctx.R13;
            uint reg_tmpsp = reg_sp - 16;
            // push {r4, r5, r6, lr}
            Write32(reg_tmpsp + 0, ctx.R4);
            Write32(reg_tmpsp + 4, ctx.R5);
            Write32(reg_tmpsp + 8, ctx.R6);
            Write32(reg_tmpsp + 12, ctx.R14);
            Cycles -= SequentialSaving(reg_tmpsp, 4);
            ctx.R13 = reg_sp - 16;
            // mov r4, r0
            ctx.R4 = ctx.R0;
            // mov r3, 0x0
            ctx.R3 = 0x0;
            // movs r6, 0x1
            ctx.R6 = 0x1;
            // movs r5, 0x10
            ctx.R5 = 0x10;
            // adds r2, r4, 0
            ctx.R2 = (uint)(ctx.R4 + (int)0x0);
        // Loop head: R3 counts entries 0..3, and R2 points at the current one.
        step_addr_0805d896:
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            // ldrb r1, [r2]
            ctx.R1 = Read8(ctx.R2, 0x40084008);
            // adds r0, r6, 0
            ctx.R0 = ctx.R6;
            // ands r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.Z = ctx.R0 == 0;
            // beq 0x805d8a6
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto step_addr_0805d8a6;
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // adds r0, r5, 0
            ctx.R0 = ctx.R5;
            // ands r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
            // cmp r0, 0x0
            ctx.Z = ctx.R0 == 0x0;
            ctx.C = ctx.R0 >= 0x0;
            ctx.V = false;
            // bne 0x805d8c0
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto step_addr_0805d8c0;
            }
        step_addr_0805d8a6:
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // adds r2, 0x8
            ctx.R2 = ctx.R2 + (uint)0x8;
            // adds r3, 0x1
            ctx.R3 = ctx.R3 + (uint)0x1;
            // cmp r3, 0x3
            uint cmp_res = ctx.R3 - 0x3;
            ctx.N = (int)cmp_res < 0;
            ctx.Z = cmp_res == 0;
            ctx.V = (int)((ctx.R3 ^ 0x3) & (ctx.R3 ^ cmp_res)) < 0;
            // ble 0x805d896
            if (ctx.Z || ctx.N != ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto step_addr_0805d896;
            }
            // After four entries, the byte at R4+0x20 is tested for 0x10 without the bit 0x01
            // requirement.
            Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
            // adds r0, r4, 0
            ctx.R0 = ctx.R4;
            // adds r0, 0x20
            ctx.R0 = ctx.R0 + (uint)0x20;
            // ldrb r1, [r0]
            ctx.R1 = Read8(ctx.R0, 0x40084008);
            // movs r0, 0x10
            ctx.R0 = 0x10;
            // ands r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
            // cmp r0, 0
            ctx.C = ctx.R0 >= 0x0;
            ctx.Z = ctx.R0 == 0x0;
            ctx.V = false;
            // bne 0x805d8c0
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto step_addr_0805d8c0;
            }
            // No match anywhere, so the result is 0.
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // movs r0, 0x0
            ctx.R0 = 0x0;
            ctx.N = (((int)ctx.R0) < 0);
            ctx.Z = ctx.R0 == 0;
            // b 0x805d8c2
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto step_addr_0805d8c2;
        // Shared landing point for result 1.
        step_addr_0805d8c0:
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            // movs r0, 0x1
            ctx.R0 = 0x1;
            ctx.N = (((int)ctx.R0) < 0);
            ctx.Z = ctx.R0 == 0;
        step_addr_0805d8c2:
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // pop {r4, r5, r6}
            uint reg_tmpsp_2 = ctx.R13;
            ctx.R4 = Read32(reg_tmpsp_2, 0x47084708);
            ctx.R5 = Read32(reg_tmpsp_2 + 0x4, 0x47084708);
            ctx.R6 = Read32(reg_tmpsp_2 + 0x8, 0x47084708);
            Cycles -= SequentialSaving(reg_tmpsp_2, 3);
            ctx.R13 = reg_tmpsp_2 + 12;
            // pop {r1}
            uint reg_tmpsp_3 = ctx.R13;
            // The pushed R14 returns into R1 as the branch target.
            ctx.R1 = Read32(reg_tmpsp_3 + 0, 0xB5F0B5F0);
            ctx.R13 = reg_tmpsp_3 + 4;
            uint target = ctx.R1;
            Cycles += JumpCycles(target, (target & 1) != 0);
            if ((target & ~(uint)1) != reg_lr) {
                // Rejects return targets in 0x805D88A to 0x805D8C7, inside this routine.
                if ((target & ~(uint)1) - 0x805D88A < 0x3E) {
                    throw JumpError("HasLastUsedMove", 0x805D8C6, target);
                }
                IndirectJump(ctx, target);
            }
        }
    }
}
