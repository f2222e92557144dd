/*
 * Runs four game routines against the emulated ARM register and flag state held in RecompContext.
 * Each routine charges its cycle cost to Scheduler and calls Recomp.HandleEvents once the count
 * reaches Scheduler.NextEvent. Felicity_WithdrawMoney passes sub_8013BBC a pointer 100 bytes past
 * a loaded word, then branches on the result to sub_8016B48, UpdateFelicityBankState, or a
 * transfer between two global words. sub_8016B00 and sub_8016B24 test sub_80144A4's result, and
 * sub_8016B48 prints one of two strings. Each routine ends by popping a return address, then
 * either returns to the C# caller, throws, or hands off to Recomp.IndirectJump.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics.X86;
using System.Runtime.Intrinsics;
using System.Numerics;
using AGBModern;
using System.Runtime;
using System.Buffers.Binary;
using static System.Runtime.Intrinsics.X86.Sse;
using static System.Runtime.Intrinsics.X86.Sse2;
using LibRecomp;
using static LibRecomp.Recomp;
using Vec8s = System.Runtime.Intrinsics.Vector128<short>;
using Vec16b = System.Runtime.Intrinsics.Vector128<sbyte>;
using Vec16ub = System.Runtime.Intrinsics.Vector128<byte>;
using Vec4f = System.Runtime.Intrinsics.Vector128<float>;
using Vec4i = System.Runtime.Intrinsics.Vector128<int>;
using Vec2d = System.Runtime.Intrinsics.Vector128<double>;
using Vec16bI = System.Runtime.Intrinsics.Vector256<sbyte>;
using Vec8sI = System.Runtime.Intrinsics.Vector128<short>;
using Vec4iI = System.Runtime.Intrinsics.Vector128<int>;
using Vec2dI = System.Runtime.Intrinsics.Vector128<double>;
using Vec_i8 = System.Runtime.Intrinsics.Vector64<sbyte>;
using Vec_i16 = System.Runtime.Intrinsics.Vector64<short>;
using Vec_u8 = System.Runtime.Intrinsics.Vector64<byte>;
using Vec_u16 = System.Runtime.Intrinsics.Vector64<ushort>;
using Vec_i32 = System.Runtime.Intrinsics.Vector64<int>;
using Vec_u32 = System.Runtime.Intrinsics.Vector64<uint>;
using Vec_i64 = System.Runtime.Intrinsics.Vector64<long>;
using Vec_u64 = System.Runtime.Intrinsics.Vector64<ulong>;
using Vec_f32 = System.Runtime.Intrinsics.Vector64<float>;
using Vec_f64 = System.Runtime.Intrinsics.Vector64<double>;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void Felicity_WithdrawMoney(RecompContext ctx)
        {
            // Caller's return address with the Thumb bit cleared; the epilogue compares the popped
            // address against it to decide whether a plain C# return is correct.
            uint var_lr = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4 and the link register as an 8-byte frame, R4 at the lower address; the
            // epilogue pops them in the same order, with the saved link value landing in R0.
            uint var_r13_2 = ctx.R13 - 8;
            Memory.Write32(var_r13_2 + 0, ctx.R4);
            Memory.Write32(var_r13_2 + 4, ctx.R14);
            // Subtracts the cycle discount that SequentialSaving gives for the two back-to-back
            // stack writes.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13_2, 2);
            ctx.R13 = ctx.R13 - 8;
            ctx.R4 = 33796612;
            // R0 becomes the word at the address in R4; adding 100 gives the pointer argument for
            // sub_8013BBC.
            ctx.R0 = Loads.Word(ctx.R4, 4160616445);
            uint var_r0_3 = ctx.R0;
            uint var_sum_3 = var_r0_3 + 100u;
            ctx.N = (int)var_sum_3 < 0;
            ctx.Z = var_sum_3 == 0;
            // Unsigned carry of the add: the sum wraps below the original exactly when it
            // overflowed 32 bits, e.g. 0xFFFFFFF0 + 100 gives 0x54 with C set.
            ctx.C = var_sum_3 < var_r0_3;
            ctx.V = (int)((var_r0_3 ^ var_sum_3) & (100u ^ var_sum_3)) < 0;
            ctx.R0 = var_sum_3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link register is set before the call so the callee can push and pop it. The
            // resume check below uses the same value minus one, which is the address with its
            // Thumb bit cleared.
            ctx.R14 = 134310553;
            sub_8013BBC(ctx);
            // If an unwind is in progress and cannot resume at this return point, the routine
            // stops here and leaves all further work to the unwinding.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134310552)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint var_r0_4 = ctx.R0;
            // First test of sub_8013BBC's result: a result of 1 takes the branch below; every
            // other value falls to the chain of checks in the else block.
            uint var_diff_4 = var_r0_4 - 1u;
            ctx.Z = var_diff_4 == 0;
            ctx.C = var_r0_4 >= 1u;
            ctx.V = (int)((var_r0_4 ^ 1u) & (var_r0_4 ^ var_diff_4)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // For a result of 1, sub_8016B48 is called with R0 = 0, so its low byte is 0 and
                // it takes its R5 == 0 print path.
                ctx.R0 = 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134310583;
                sub_8016B48(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134310582)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint var_r0_5 = ctx.R0;
                uint var_diff_5 = var_r0_5 - 1u;
                ctx.N = (int)var_diff_5 < 0;
                ctx.Z = var_diff_5 == 0;
                ctx.C = var_r0_5 >= 1u;
                ctx.V = (int)((var_r0_5 ^ 1u) & (var_r0_5 ^ var_diff_5)) < 0;
                // C is clear only when R0 is below 1, so a result of 0 skips every remaining case
                // and goes straight to the epilogue.
                if (!ctx.C)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint var_r0_6 = ctx.R0;
                    uint var_diff_6 = var_r0_6 - 2u;
                    ctx.Z = var_diff_6 == 0;
                    ctx.C = var_r0_6 >= 2u;
                    ctx.V = (int)((var_r0_6 ^ 2u) & (var_r0_6 ^ var_diff_6)) < 0;
                    // A result of 2 calls UpdateFelicityBankState with R0 = 5.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 5;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134310651;
                        UpdateFelicityBankState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134310650)) { return; }
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint var_r0_7 = ctx.R0;
                        uint var_diff_7 = var_r0_7 - 3u;
                        ctx.N = (int)var_diff_7 < 0;
                        ctx.Z = var_diff_7 == 0;
                        ctx.C = var_r0_7 >= 3u;
                        ctx.V = (int)((var_r0_7 ^ 3u) & (var_r0_7 ^ var_diff_7)) < 0;
                        // A result of 3 runs the money transfer below. Any result of 4 or more
                        // takes the final else, which only adds cycles.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(9, 3, 5, 5, 3);
                            // R3 points at the block whose address is stored at the word R4
                            // addresses. Its word at offset 100 is copied to offset 12 and kept in
                            // R2 as the amount.
                            ctx.R3 = Loads.Word(ctx.R4, 1624924378);
                            ctx.R2 = Loads.Word(ctx.R3 + 100, 1208764428);
                            Memory.Write32(ctx.R3 + 12, ctx.R2);
                            ctx.R0 = 33797216;
                            // R12 holds a second block pointer. Offset 152 << 2 = 608 is added to
                            // and offset 153 << 2 = 612 is reduced by the same amount.
                            ctx.R0 = Loads.Word(ctx.R0, 563618200);
                            ctx.R12 = ctx.R0;
                            ctx.R1 = 152;
                            ctx.R1 = ctx.R1 << 2;
                            ctx.R1 = ctx.R1 + ctx.R12;
                            ctx.R0 = Loads.Word(ctx.R1, 1611161608);
                            ctx.R0 = ctx.R0 + ctx.R2;
                            Memory.Write32(ctx.R1, ctx.R0);
                            ctx.R2 = 153;
                            ctx.R2 = ctx.R2 << 2;
                            ctx.R2 = ctx.R2 + ctx.R12;
                            ctx.R0 = Loads.Word(ctx.R2, 440408640);
                            ctx.R1 = Loads.Word(ctx.R3 + 12, 1611685904);
                            uint var_r0_8 = ctx.R0;
                            uint var_diff_8 = var_r0_8 - ctx.R1;
                            ctx.V = (int)((var_r0_8 ^ ctx.R1) & (var_r0_8 ^ var_diff_8)) < 0;
                            ctx.R0 = var_diff_8;
                            Memory.Write32(ctx.R2, ctx.R0);
                            ctx.R0 = 166;
                            // 166 << 1 gives 332, the argument passed to PlaySound. Bit 31 of 166
                            // is clear, so C ends up false.
                            uint var_shift_9 = ctx.R0 << 1;
                            ctx.N = (int)var_shift_9 < 0;
                            ctx.Z = var_shift_9 == 0;
                            ctx.C = (ctx.R0 & 0x80000000) != 0;
                            ctx.R0 = var_shift_9;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134310631;
                            PlaySound(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134310630)) { return; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // After the sound, the transfer case finishes by calling
                            // UpdateFelicityBankState with R0 = 12.
                            ctx.R0 = 12;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134310637;
                            UpdateFelicityBankState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134310636)) { return; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
            }
            // Shared epilogue for every result value, charging the cost of the pop and return.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint var_r13_24 = ctx.R13;
            // Restores R4 from the lower slot, then pops the saved link value into R0 as the
            // return target.
            ctx.R4 = Memory.Read32(var_r13_24, 1191200512);
            ctx.R13 = ctx.R13 + 4;
            uint var_r13_25 = ctx.R13;
            ctx.R0 = Memory.Read32(var_r13_25, 3036722432);
            ctx.R13 = ctx.R13 + 4;
            // JumpCycles charges for the branch, and the low bit of the target selects Thumb or
            // ARM state.
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 0b1) != 0);
            // The normal case: the popped address matches the entry link register, so control
            // returns to the C# caller.
            if ((ctx.R0 & ~1u) == var_lr)
            {
                return;
            }
            // A target inside this routine's own address range cannot be entered mid-body from C#,
            // so Recomp.JumpError is thrown.
            if ((ctx.R0 & ~1u) >= 0x8016A8E && (ctx.R0 & ~1u) < 0x8016B00)
            {
                throw Recomp.JumpError("Felicity_WithdrawMoney", 0x8016AFE, ctx.R0);
            }
            // Any other target is dispatched through Recomp.IndirectJump.
            Recomp.IndirectJump(ctx, ctx.R0);
        }


        public static void sub_8016B00(RecompContext ctx)
        {
            uint var_lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes the link register, then reserves a further 4-byte stack slot whose address is
            // passed to sub_80144A4 in R0.
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 = ctx.R13 - 4;
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134310667;
            sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134310666)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint var_r0_4 = ctx.R0;
            // Compares the result with 0. C is always set here because every unsigned value is at
            // least 0; only Z decides the branch.
            uint var_diff_4 = var_r0_4 - 0u;
            ctx.N = (int)var_diff_4 < 0;
            ctx.Z = var_diff_4 == 0;
            ctx.C = var_r0_4 >= 0u;
            ctx.V = (int)((var_r0_4 ^ 0u) & (var_r0_4 ^ var_diff_4)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                // On a zero result, loads the word at offset 8 of the block addressed by the word
                // at 33796612 and passes it to UpdateFelicityBankState.
                ctx.R0 = 33796612;
                ctx.R0 = Loads.Word(ctx.R0, 4160747519);
                ctx.R0 = Loads.Word(ctx.R0 + 8, 4237753494);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134310681;
                UpdateFelicityBankState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134310680)) { return; }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Releases the 4-byte slot before popping the saved return address, undoing the two
            // decrements of the prologue in reverse.
            ctx.R13 = ctx.R13 + 4;
            uint var_r13_32 = ctx.R13;
            ctx.R0 = Memory.Read32(var_r13_32, 0);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 0b1) != 0);
            if ((ctx.R0 & ~1u) == var_lr)
            {
                return;
            }
            // Throws if the popped target falls inside this routine's own range, for the same
            // reason as in Felicity_WithdrawMoney.
            if ((ctx.R0 & ~1u) >= 0x8016B02 && (ctx.R0 & ~1u) < 0x8016B24)
            {
                throw Recomp.JumpError("sub_8016B00", 0x8016B1C, ctx.R0);
            }
            Recomp.IndirectJump(ctx, ctx.R0);
        }


        public static void sub_8016B24(RecompContext ctx)
        {
            uint var_lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Same frame as sub_8016B00: pushes the link register and passes the address of a
            // reserved 4-byte slot to sub_80144A4.
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 = ctx.R13 - 4;
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134310703;
            sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134310702)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint var_r0_4 = ctx.R0;
            // Unlike sub_8016B00, this routine calls UpdateFelicityBankState only when sub_80144A4
            // returns 4.
            uint var_diff_4 = var_r0_4 - 4u;
            ctx.N = (int)var_diff_4 < 0;
            ctx.Z = var_diff_4 == 0;
            ctx.C = var_r0_4 >= 4u;
            ctx.V = (int)((var_r0_4 ^ 4u) & (var_r0_4 ^ var_diff_4)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                ctx.R0 = 33796612;
                ctx.R0 = Loads.Word(ctx.R0, 4160747519);
                ctx.R0 = Loads.Word(ctx.R0 + 8, 4236573828);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134310717;
                UpdateFelicityBankState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134310716)) { return; }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Frees the slot, pops the return address into R0, and goes through the same return,
            // throw or indirect-jump checks.
            ctx.R13 = ctx.R13 + 4;
            uint var_r13_13 = ctx.R13;
            ctx.R0 = Memory.Read32(var_r13_13, 0);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 0b1) != 0);
            if ((ctx.R0 & ~1u) == var_lr)
            {
                return;
            }
            if ((ctx.R0 & ~1u) >= 0x8016B26 && (ctx.R0 & ~1u) < 0x8016B48)
            {
                throw Recomp.JumpError("sub_8016B24", 0x8016B40, ctx.R0);
            }
            Recomp.IndirectJump(ctx, ctx.R0);
        }


        public static void sub_8016B48(RecompContext ctx)
        {
            uint var_lr = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 3, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Saves R4, R5 and the link register in 12 bytes, then reserves 4 more bytes for the
            // stack-passed argument of PrintStringOnWindow.
            uint var_r13_2 = ctx.R13 - 12;
            Memory.Write32(var_r13_2 + 0, ctx.R4);
            Memory.Write32(var_r13_2 + 4, ctx.R5);
            Memory.Write32(var_r13_2 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13_2, 3);
            ctx.R13 = ctx.R13 - 12;
            ctx.R13 = ctx.R13 - 4;
            // Shifting left 24 and then right 24 keeps only the low byte of the argument in R5,
            // e.g. 0x1234 becomes 0x34.
            ctx.R0 = ctx.R0 << 24;
            uint var_r5_4 = ctx.R0 >> 24;
            ctx.N = (int)var_r5_4 < 0;
            ctx.Z = var_r5_4 == 0;
            // Bits 0 to 23 of R0 are zero after the left shift, so this C value is false.
            ctx.C = (ctx.R0 & 0x800000) != 0;
            ctx.R5 = var_r5_4;
            ctx.R4 = 33796612;
            // The word at offset 120 of the block found through R4 is passed first to
            // CallPrepareTextbox_8008C54 and then to sub_80073B8.
            ctx.R0 = Loads.Word(ctx.R4, 4159895538);
            ctx.R0 = Loads.Word(ctx.R0 + 120, 4169005181);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134310747;
            CallPrepareTextbox_8008C54(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134310746)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
            ctx.R0 = Loads.Word(ctx.R4, 4159764464);
            ctx.R0 = Loads.Word(ctx.R0 + 120, 4230741035);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134310755;
            sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134310754)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // R5 was set before these calls and is read back here, so the branch depends on the
            // argument's low byte.
            uint var_r5_5 = ctx.R5;
            uint var_diff_5 = var_r5_5 - 0u;
            ctx.Z = var_diff_5 == 0;
            ctx.C = var_r5_5 >= 0u;
            ctx.V = (int)((var_r5_5 ^ 0u) & (var_r5_5 ^ var_diff_5)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 1, 1, 4, 1);
                // Zero-byte path: R2 takes the word at 135088604 and R3 the block's word at offset
                // 120. The stack argument is R5, which is 0 on this path.
                ctx.R0 = 135088604;
                ctx.R2 = Loads.Word(ctx.R0, 1870884739);
                ctx.R0 = Loads.Word(ctx.R4, 2499843328);
                ctx.R3 = Loads.Word(ctx.R0 + 120, 537665548);
                Memory.Write32(ctx.R13, ctx.R5);
                // R0 = 12 and R1 = 0 are the first two arguments; R2, R3 and the stack slot
                // complete the call.
                ctx.R0 = 12;
                ctx.R1 = 0;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134310807;
                PrintStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134310806)) { return; }
            }
            else
            {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 3, 1);
                // Non-zero path: the same call, but R2 comes from the word at 135088588 and the
                // stack argument is written as an explicit 0.
                ctx.R0 = 135088588;
                ctx.R2 = Loads.Word(ctx.R0, 1870884739);
                ctx.R0 = Loads.Word(ctx.R4, 536879104);
                ctx.R3 = Loads.Word(ctx.R0 + 120, 2415955968);
                ctx.R0 = 0;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 12;
                ctx.R1 = 0;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134310779;
                PrintStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134310778)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // After either print, R4 is set back to 33796612, and the word at its address plus 100
            // is passed to sub_8013C68, as in Felicity_WithdrawMoney.
            ctx.R4 = 33796612;
            ctx.R0 = Loads.Word(ctx.R4, 4160616445);
            uint var_r0_9 = ctx.R0;
            uint var_sum_9 = var_r0_9 + 100u;
            ctx.N = (int)var_sum_9 < 0;
            ctx.Z = var_sum_9 == 0;
            ctx.C = var_sum_9 < var_r0_9;
            ctx.V = (int)((var_r0_9 ^ var_sum_9) & (100u ^ var_sum_9)) < 0;
            ctx.R0 = var_sum_9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134310817;
            sub_8013C68(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134310816)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
            // Finally passes the block's word at offset 120 to sub_80073E0, the same word given to
            // the earlier textbox calls.
            ctx.R0 = Loads.Word(ctx.R4, 4159764464);
            ctx.R0 = Loads.Word(ctx.R0 + 120, 4229757980);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134310825;
            sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134310824)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the argument slot, restores R4 and R5 from consecutive words with the
            // sequential-access discount, then pops the return address.
            ctx.R13 = ctx.R13 + 4;
            uint var_r13_11 = ctx.R13;
            ctx.R4 = Memory.Read32(var_r13_11, 1191200512);
            ctx.R5 = Memory.Read32(var_r13_11 + 4, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13_11, 2);
            ctx.R13 = ctx.R13 + 8;
            uint var_r13_12 = ctx.R13;
            ctx.R0 = Memory.Read32(var_r13_12, 1239173596);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 0b1) != 0);
            if ((ctx.R0 & ~1u) == var_lr)
            {
                return;
            }
            // Throws if the return target lies inside this routine's own range; otherwise the
            // target returns normally or goes through IndirectJump.
            if ((ctx.R0 & ~1u) >= 0x8016B4A && (ctx.R0 & ~1u) < 0x8016BB8)
            {
                throw Recomp.JumpError("sub_8016B48", 0x8016BAE, ctx.R0);
            }
            Recomp.IndirectJump(ctx, ctx.R0);
        }
    }

}
