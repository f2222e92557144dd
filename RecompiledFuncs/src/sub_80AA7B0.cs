/*
 * Emulates the routine at 0x080AA7B0. It saves R4–R8 and LR on the emulated stack and copies two
 * words from the R3 pointer and two from the pointer passed as the first stack argument into a
 * 0x20-byte local frame. From them it derives start cells and inclusive cell counts, where a cell
 * is 2048 units found by signed division. When bit 2 of the R2 argument is set, it chains
 * GetLivesCollision_80A92A0, sub_80A8BBC, sub_80A8E9C, TransformDirection1 and sub_80A9090, and
 * returns 5 if every check on that path passes. Otherwise it stores -1 as a halfword at R1, calls
 * sub_80A595C with the start and count pairs, and returns 6 or 0 from the low byte of its result.
 * Each step adds its cost to Scheduler.Cycles, and the epilogue returns through the popped LR or
 * through an indirect jump.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// 0x080AA7B0
        /// </summary>
        /// <param name="ctx">The recompiler context.</param>
        public static void sub_80AA7B0(RecompContext ctx) {
            // Bit 0 of the caller's LR is cleared so the address popped at the end can be compared
            // with it whatever its Thumb bit.
            uint returnAddress = ctx.R14 & ~(1u);
            // The entry cost is charged first; if the count has reached the next scheduled event,
            // pending events run before any memory is touched.
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(4, 2, 3, 9, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Push of R4–R7 and LR: five words are stored upward from SP-0x14, so R4 lands lowest
            // and LR at SP-4, and SP itself is moved only after all stores.
            uint addr0 = ctx.R13;
            addr0 -= 0x14;
            Memory.Write32(addr0, ctx.R4);
            var t0 = addr0 + 0x4;
            Memory.Write32(t0, ctx.R5);
            var t1 = t0 + 0x4;
            Memory.Write32(t1, ctx.R6);
            var t2 = t1 + 0x4;
            Memory.Write32(t2, ctx.R7);
            var t3 = t2 + 0x4;
            Memory.Write32(t3, ctx.R14);
            // The five stores form one sequential burst, so the cost of the words after the first
            // is taken back.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr0, 5);
            ctx.R13 = ctx.R13 - 0x14;
            // R8 is saved through R7 because a Thumb push cannot name high registers; the epilogue
            // restores it through R3.
            ctx.R7 = ctx.R8;
            uint addr1 = ctx.R13;
            addr1 -= 0x4;
            Memory.Write32(addr1, ctx.R7);
            ctx.R13 = ctx.R13 - 0x4;
            // Local frame layout: +0/+4 the pair copied from R3, +8/+0xC the start cells,
            // +0x10/+0x14 the pair copied from the stack argument, +0x18/+0x1C the cell counts.
            ctx.R13 = ctx.R13 - 0x20;
            // Arguments move into callee-saved registers: R0 into R7 (base for a halfword and a
            // byte read later), R1 into R6 (halfword output address), R2 into R12 (flag word).
            ctx.R7 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R12 = ctx.R2;
            // SP+0x38 is the first stack argument, because 0x14 + 4 + 0x20 bytes have been pushed
            // since entry.
            ctx.R2 = Loads.Word(ctx.R13 + 0x38, 0x68596859);
            ctx.R0 = Loads.Word(ctx.R3, 0x90009000);
            ctx.R1 = Loads.Word(ctx.R3 + 0x4, 0x91019101);
            Memory.Write32(ctx.R13, ctx.R0);
            Memory.Write32(ctx.R13 + 0x4, ctx.R1);
            ctx.R0 = Loads.Word(ctx.R2, 0x90049004);
            ctx.R1 = Loads.Word(ctx.R2 + 0x4, 0x91059105);
            Memory.Write32(ctx.R13 + 0x10, ctx.R0);
            Memory.Write32(ctx.R13 + 0x14, ctx.R1);
            // Signed division by 2048 rounding toward zero: a negative value gets 0x7FF added
            // before the arithmetic shift. Example: -1 becomes 2046 and shifts to 0; -4096 becomes
            // -2049 and shifts to -2; 4096 shifts to 2. Only N and V decide the branch, so Z and C
            // are not updated.
            ctx.R0 = Loads.Word(ctx.R13, 0xDA01DA01);
            uint lhs = (uint)(ctx.R0);
            uint rhs = 0u;
            uint sub = lhs - rhs;
            ctx.N = (sub >> 31) != 0;
            ctx.V = ((lhs ^ rhs) & (lhs ^ sub)) >> 31 != 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0
                );
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(
                    1, 1, 1, 0, 1
                );
                ctx.R1 = 0x7FF;
                ctx.R0 = ctx.R0 + ctx.R1;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(
                2, 1, 1, 1, 0
            );
            ctx.R0 = (uint)((int)ctx.R0 >> 11);
            Memory.Write32(ctx.R13 + 0x8, ctx.R0);
            // The same division is applied to the second copied word, and the result is stored at
            // SP+0xC through R1 = SP+8.
            ctx.R0 = Loads.Word(ctx.R13 + 0x4, 0xDA01DA01);
            lhs = (uint)(ctx.R0);
            rhs = 0u;
            sub = lhs - rhs;
            ctx.N = (sub >> 31) != 0;
            ctx.V = ((lhs ^ rhs) & (lhs ^ sub)) >> 31 != 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0
                );
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(
                    1, 1, 1, 0, 1
                );
                ctx.R2 = 0x7FF;
                ctx.R0 = ctx.R0 + ctx.R2;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(
                5, 1, 1, 1, 0
            );
            ctx.R0 = (uint)((int)ctx.R0 >> 11);
            ctx.R1 = ctx.R13 + 0x8;
            Memory.Write32(ctx.R1 + 0x4, ctx.R0);
            // The end words are reduced by one before dividing, so they act as exclusive bounds;
            // in the negative branch, adding 0x7FE to R4 equals (R4 - 1) + 0x7FF.
            ctx.R4 = Loads.Word(ctx.R13 + 0x10, 0x46884688);
            ctx.R0 = (uint)(ctx.R4 - 1);
            // R8 keeps SP+8, the address of the two start cells, for the count step and for the
            // sub_80A595C call.
            ctx.R8 = ctx.R1;
            lhs = (uint)(ctx.R0);
            rhs = 0u;
            sub = lhs - rhs;
            ctx.N = (sub >> 31) != 0;
            ctx.V = ((lhs ^ rhs) & (lhs ^ sub)) >> 31 != 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0
                );
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(
                    1, 1, 1, 0, 1
                );
                ctx.R5 = 0x7FFu - 1;
                ctx.R0 = ctx.R4 + ctx.R5;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(
                4, 0, 1, 0, 1
            );
            ctx.R2 = (uint)((int)ctx.R0 >> 11);
            ctx.R4 = ctx.R13 + 0x10;
            ctx.R1 = Loads.Word(ctx.R4 + 0x4, 0x28002800);
            ctx.R0 = (uint)(ctx.R1 - 1);
            lhs = (uint)(ctx.R0);
            rhs = 0u;
            sub = lhs - rhs;
            ctx.N = (sub >> 31) != 0;
            ctx.V = ((lhs ^ rhs) & (lhs ^ sub)) >> 31 != 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0
                );
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(
                    1, 1, 1, 0, 1
                );
                ctx.R5 = 0x7FFu - 1;
                ctx.R0 = ctx.R1 + ctx.R5;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(
                9, 2, 4, 0, 2
            );
            ctx.R3 = (uint)((int)ctx.R0 >> 11);
            // Count = last cell − first cell + 1, inclusive of both. Example: a first word of 0
            // and an end of 4096 give (4095 >> 11) − (0 >> 11) + 1 = 2.
            ctx.R0 = Loads.Word(ctx.R13 + 0x8, 0x30013001);
            ctx.R0 = ctx.R2 - ctx.R0;
            ctx.R0 = ctx.R0 + 1;
            Memory.Write32(ctx.R13 + 0x18, ctx.R0);
            ctx.R1 = ctx.R8;
            ctx.R0 = Loads.Word(ctx.R1 + 0x4, 0x30013001);
            ctx.R0 = ctx.R3 - ctx.R0;
            ctx.R0 = ctx.R0 + 1;
            ctx.R1 = ctx.R13 + 0x18;
            Memory.Write32(ctx.R1 + 0x4, ctx.R0);
            // Only bit 2 of the R2 argument selects the lookup chain; when it is clear, control
            // goes straight to the fallback after the nested branches.
            ctx.R0 = 0x4;
            ctx.R2 = ctx.R12;
            ctx.R0 = ctx.R0 & ctx.R2;
            // R5 holds SP+0x18, the count pair, which the fallback passes to sub_80A595C.
            ctx.R5 = ctx.R1;
            lhs = (uint)(ctx.R0);
            ctx.Z = lhs == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0
                );
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(
                    5, 0, 1, 0, 1
                );
                ctx.R1 = 0x0;
                // Arguments for GetLivesCollision_80A92A0: R0 is the signed halfword at R7, R1 =
                // 0x80, R2 = SP (the R3 pair), and R3 = SP+0x10 (the stack-argument pair). The add
                // of zero copies R4 and sets flags.
                ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 0x466A466A);
                ctx.R1 = 0x80;
                ctx.R2 = ctx.R13;
                uint addLhs = (uint)(ctx.R4);
                uint addRhs = (uint)(0x0);
                uint sum = addLhs + addRhs;
                sub = sum;
                ctx.N = (sub >> 31) != 0;
                ctx.Z = sub == 0;
                ctx.C = sub < addLhs;
                ctx.V = ((addLhs ^ sub) & (addRhs ^ sub)) >> 31 != 0;
                ctx.R3 = (uint)(sum);
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0
                );
                // LR gets the address after the call with bit 0 set for Thumb. If the runtime is
                // unwinding afterward and cannot resume at 0x80AA83C, this routine returns at once
                // and skips its epilogue; each later call follows the same pattern.
                ctx.R14 = 0x80AA83D;
                Funcs.GetLivesCollision_80A92A0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AA83C)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    4, 0, 0, 0, 0
                );
                // The result is sign-extended from 16 bits and kept in R4 for every later call; a
                // negative value skips the chain and reaches the fallback.
                ctx.R0 = ctx.R0 << 16;
                ctx.R4 = (uint)((int)ctx.R0 >> 16);
                lhs = (uint)(ctx.R4);
                rhs = 0u;
                sub = lhs - rhs;
                ctx.N = (sub >> 31) != 0;
                ctx.V = ((lhs ^ rhs) & (lhs ^ sub)) >> 31 != 0;
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(
                        1, 1, 0, 0, 0
                    );
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(
                        3, 0, 0, 0, 0
                    );
                    addLhs = (uint)(ctx.R4);
                    addRhs = (uint)(0x0);
                    sum = addLhs + addRhs;
                    sub = sum;
                    ctx.N = (sub >> 31) != 0;
                    ctx.Z = sub == 0;
                    ctx.C = sub < addLhs;
                    ctx.V = ((addLhs ^ sub) & (addRhs ^ sub)) >> 31 != 0;
                    ctx.R0 = (uint)(sum);
                    Scheduler.Cycles += CPUTiming.ROMFetch(
                        1, 1, 0, 0, 0
                    );
                    ctx.R14 = 0x80AA84B;
                    Funcs.sub_80A8BBC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AA84A)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(
                        5, 1, 1, 0, 1
                    );
                    // Adding 0xFFF20000 to the value in the top half subtracts 14 from its low 16
                    // bits, and the logical shift brings it back down. The unsigned test against
                    // 15 therefore accepts only 14 through 29. Example: 14 gives 0 and 29 gives
                    // 15, both accepted; 13 gives 0xFFFF and 30 gives 16, both rejected.
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R2 = 0xFFF20000;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 >> 16;
                    lhs = (uint)(ctx.R0);
                    rhs = 0xF;
                    sub = lhs - rhs;
                    ctx.Z = sub == 0;
                    ctx.C = lhs >= rhs;
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(
                            1, 1, 0, 0, 0
                        );
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(
                            3, 0, 0, 0, 0
                        );
                        addLhs = (uint)(ctx.R4);
                        addRhs = (uint)(0x0);
                        sum = addLhs + addRhs;
                        sub = sum;
                        ctx.N = (sub >> 31) != 0;
                        ctx.Z = sub == 0;
                        ctx.C = sub < addLhs;
                        ctx.V = ((addLhs ^ sub) & (addRhs ^ sub)) >> 31 != 0;
                        ctx.R0 = (uint)(sum);
                        Scheduler.Cycles += CPUTiming.ROMFetch(
                            1, 1, 0, 0, 0
                        );
                        ctx.R14 = 0x80AA85D;
                        Funcs.sub_80A8E9C(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AA85C)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(
                            2, 0, 0, 0, 0
                        );
                        // A zero result from sub_80A8E9C also leads to the fallback.
                        addLhs = (uint)(ctx.R0);
                        ctx.Z = addLhs == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(
                                1, 1, 0, 0, 0
                            );
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(
                                6, 1, 2, 0, 1
                            );
                            // On success, the low 16 bits of R4 are written to the halfword at R6
                            // before the last two calls.
                            Memory.Write16(ctx.R6, (ushort)(ctx.R4));
                            // 0xA1 << 1 = 0x142. The byte at R7+0x142 is sign-extended and passed
                            // to TransformDirection1 with R1 = 5.
                            ctx.R5 = 0xA1;
                            ctx.R5 = ctx.R5 << 1;
                            uint baseAddr = (uint)(ctx.R7);
                            uint offset = (uint)(ctx.R5);
                            uint byteAddr = baseAddr + offset;
                            ctx.V = ((baseAddr ^ byteAddr) & (offset ^ byteAddr)) >> 31 != 0;
                            ctx.R0 = (uint)(byteAddr);
                            ctx.R0 = Memory.Read8(ctx.R0, 0x16001600);
                            ctx.R0 = ctx.R0 << 24;
                            lhs = (uint)((int)ctx.R0 >> 24);
                            ctx.C = (ctx.R0 & 0x800000) != 0;
                            ctx.R0 = lhs;
                            rhs = 0x5;
                            ctx.N = (rhs >> 31) != 0;
                            ctx.Z = rhs == 0;
                            ctx.R1 = (uint)(0x5);
                            Scheduler.Cycles += CPUTiming.ROMFetch(
                                1, 1, 0, 0, 0
                            );
                            ctx.R14 = 0x80AA875;
                            Funcs.TransformDirection1(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AA874)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(
                                6, 0, 0, 0, 0
                            );
                            // TransformDirection1's result, sign-extended from 8 bits, goes to
                            // sub_80A9090 in R1, with R4 again in R0.
                            ctx.R1 = ctx.R0;
                            ctx.R1 = ctx.R1 << 24;
                            ctx.R1 = (uint)((int)ctx.R1 >> 24);
                            addLhs = (uint)(ctx.R4);
                            addRhs = (uint)(0x0);
                            sum = addLhs + addRhs;
                            sub = sum;
                            ctx.N = (sub >> 31) != 0;
                            ctx.Z = sub == 0;
                            ctx.C = sub < addLhs;
                            ctx.V = ((addLhs ^ sub) & (addRhs ^ sub)) >> 31 != 0;
                            ctx.R0 = (uint)(sum);
                            Scheduler.Cycles += CPUTiming.ROMFetch(
                                1, 1, 0, 0, 0
                            );
                            ctx.R14 = 0x80AA881;
                            Funcs.sub_80A9090(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AA880)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(
                                2, 0, 0, 0, 0
                            );
                            // 5 is the return value of the success path; the N and Z updates match
                            // a flag-setting move.
                            ctx.R0 = (uint)(0x5);
                            ctx.N = (ctx.R0 >> 31) != 0;
                            ctx.Z = ctx.R0 == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(
                                1, 1, 0, 0, 0
                            );
                            // The success path jumps to the shared epilogue and so skips the
                            // fallback.
                            goto L0;
                        }
                    }
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(
                7, 1, 1, 0, 0
            );
            // Fallback: 0 − 1 gives 0xFFFFFFFF, so the halfword at R6 becomes 0xFFFF, which is -1.
            ctx.R1 = 0x1;
            ctx.R1 = (uint)(0 - ctx.R1);
            ctx.R0 = ctx.R1;
            Memory.Write16(ctx.R6, (ushort)(ctx.R0));
            // sub_80A595C receives R0 = 0x10, R1 = SP+8 (start cells) and R2 = SP+0x18 (cell
            // counts); the add of zero copies R5 into R2 and sets flags.
            ctx.R0 = 0x10;
            ctx.R1 = ctx.R8;
            uint moveSrc = ctx.R5;
            uint moveZero = 0x0;
            uint moved = moveSrc + moveZero;
            sub = moved;
            ctx.N = (sub >> 31) != 0;
            ctx.Z = sub == 0;
            ctx.C = sub < moveSrc;
            ctx.V = ((moveSrc ^ sub) & (moveZero ^ sub)) >> 31 != 0;
            ctx.R2 = (uint)(moved);
            Scheduler.Cycles += CPUTiming.ROMFetch(
                1, 1, 0, 0, 0
            );
            ctx.R14 = 0x80AA8A3;
            Funcs.sub_80A595C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AA8A2)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(
                3, 0, 0, 0, 0
            );
            // Shifting left by 24 keeps only the low byte of the result, so only that byte is
            // tested against zero.
            ctx.R0 = ctx.R0 << 24;
            uint shifted = (uint)(ctx.R0);
            uint cmpZero = (uint)(0x0);
            uint diff = shifted - cmpZero;
            ctx.Z = diff == 0;
            ctx.C = shifted >= cmpZero;
            ctx.V = ((shifted ^ cmpZero) & (shifted ^ diff)) >> 31 != 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0
                );
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    2, 0, 0, 0, 0
                );
                // A zero low byte gives a return value of 0.
                uint zeroResult = (uint)(0x0);
                ctx.N = (zeroResult >> 31) != 0;
                ctx.Z = zeroResult == 0;
                ctx.R0 = (uint)(0x0);
                Scheduler.Cycles += CPUTiming.ROMFetch(
                    1, 1, 0, 0, 0
                );
                goto L0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(
                1, 0, 0, 0, 0
            );
            // A nonzero low byte gives a return value of 6, which then falls into the epilogue.
            uint sixResult = (uint)(0x6);
            ctx.N = (sixResult >> 31) != 0;
            ctx.Z = sixResult == 0;
            ctx.R0 = (uint)(0x6);
            L0: 
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(
                1, 0, 2, 1, 2
            );
            // The epilogue frees the local frame and pops in reverse order: first the saved R8
            // through R3, then R4–R7, then the saved LR into R1.
            ctx.R13 = ctx.R13 + 0x20;
            uint addr2 = ctx.R13;
            uint tmp0 = addr2;
            ctx.R3 = Memory.Read32(tmp0, 0xBCF0BCF0);
            ctx.R13 = addr2 + 0x4;
            var tmp01 = ctx.R13;
            ctx.R8 = ctx.R3;
            ctx.R4 = Memory.Read32(tmp01, 0x47084708);
            ctx.R5 = Memory.Read32(tmp01 + 0x4, 0x47084708);
            ctx.R6 = Memory.Read32(tmp01 + 0x8, 0x47084708);
            ctx.R7 = Memory.Read32(tmp01 + 0xC, 0x47084708);
            // The four restored registers are one sequential burst, so part of their cost is taken
            // back.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp01, 4);
            ctx.R13 = ctx.R13 + 0x10;
            uint addr3 = ctx.R13;
            uint tmp1 = addr3;
            ctx.R1 = Memory.Read32(tmp1, 0x0);
            ctx.R13 = ctx.R13 + 0x4;
            // The jump cost depends on the target address and on whether bit 0 selects Thumb
            // state.
            uint tmp2 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(
                tmp2, (tmp2 & 1u) != 0
            );
            // A popped address equal to the caller's LR just returns to the C# caller. A target
            // inside this routine's body, 0x080AA7B2 through 0x080AA8B9 (checked with one unsigned
            // subtraction), raises JumpError. Any other target is handed to IndirectJump.
            if ((tmp2 & ~(1u)) != returnAddress) {
                if ((tmp2 & ~(1u)) - 0x080AA7B2 < 0x108) {
                    throw Recomp.JumpError("sub_80AA7B0", 0x80AA8B8, tmp2);
                } else {
                    Recomp.IndirectJump(ctx, tmp2);
                    return;
                }
            }
        }
    }
}
