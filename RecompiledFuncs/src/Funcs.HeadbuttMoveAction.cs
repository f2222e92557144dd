/*
 * Runs a move action on the emulated registers in ctx, keeping the incoming R0 and R1 in R5 and R6
 * across calls. HandleDamagingMove is called first with R3 = 0x100 and the incoming R3 as a stack
 * argument. A zero result ends the method with R0 = 0. Otherwise the result becomes 1, and
 * sub_805727C is called with R0, R1 and a signed halfword read from 0x80F4DF0. Only if the low
 * byte of its answer is nonzero does TryInflictCringeStatus run, with R2 = 0.
 */
using AGBModern;
using LibRecomp;
using System.Runtime.CompilerServices;
using static AGBModern.Memory;
using S8 = sbyte;
using S16 = short;
using S32 = int;
using S64 = long;
using U8 = byte;
using U16 = ushort;
using U32 = uint;
using U64 = ulong;
using F32 = float;
using F64 = double;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void HeadbuttMoveAction(RecompContext ctx) {
            // The caller's return address with bit 0 cleared, compared with the popped return
            // address at the end.
            uint r14 = ctx.R14 & ~1u;
            // Entry cycles are charged before pending scheduler events get a chance to run.
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4–R7 and R14 as five words. The epilogue pops R4–R7, then the R14 word
                // into R1.
                U32 sp = ctx.R13;
                U32 newSp = sp - 0x14u;
                Write32(newSp + 0u, ctx.R4);
                Write32(newSp + 4u, ctx.R5);
                Write32(newSp + 8u, ctx.R6);
                Write32(newSp + 12u, ctx.R7);
                Write32(newSp + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(newSp, 5);
                ctx.R13 = sp - 0x14u;
            }
            // One extra word holds the stack argument for HandleDamagingMove.
            ctx.R13 -= 0x4u;
            // R5 and R6 keep the incoming R0 and R1 for every later call. R7 is the result, 0
            // until the damaging move reports nonzero.
            ctx.R5 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R7 = 0x0u;
            // 0x80 << 1 = 0x100, which is passed in R3.
            ctx.R4 = 0x80u;
            ctx.R4 <<= 1;
            Write32(ctx.R13, ctx.R3);
            {
                U32 a = ctx.R4;
                U32 b = 0u;
                U32 sum = a + b;
                ctx.N = (S32)sum < 0;
                ctx.Z = sum == 0u;
                ctx.C = sum < a;
                ctx.V = (((a ^ sum) & (b ^ sum)) >> 31) != 0;
                ctx.R3 = sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return address with bit 0 set. If an unwind is underway and cannot resume at the
            // even address, the method returns without popping its frame.
            ctx.R14 = 0x805943Bu;
            HandleDamagingMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805943Au)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                U32 cmpVal = ctx.R0;
                ctx.Z = cmpVal == 0u;
            }
            // A zero result from HandleDamagingMove goes straight to the epilogue.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                // The result is 1 from here on, whatever the follow-up calls return.
                ctx.R7 = 0x1u;
                ctx.R0 = 0x80F4DF0u;
                ctx.R1 = 0x0u;
                // With R1 = 0 the halfword is read directly at 0x80F4DF0 and sign-extended into R2
                // as the third argument.
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x1C311C31u);
                ctx.R0 = ctx.R5;
                {
                    // Flag-setting copy of R6 into R1. Adding zero always clears C and V.
                    U32 a = ctx.R6;
                    U32 b = 0u;
                    U32 sum = a + b;
                    ctx.N = (S32)sum < 0;
                    ctx.Z = sum == 0u;
                    ctx.C = sum < a;
                    ctx.V = (((a ^ sum) & (b ^ sum)) >> 31) != 0;
                    ctx.R1 = sum;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805944Fu;
                sub_805727C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805944Eu)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only bits 0–7 survive the shift, so a result of 0x100 counts as zero and skips
                // TryInflictCringeStatus.
                ctx.R0 <<= 24;
                {
                    U32 cmpVal = ctx.R0;
                    ctx.Z = cmpVal == 0u;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // The arguments are again R5 and R6, this time with R2 = 0.
                    ctx.R0 = ctx.R5;
                    {
                        U32 a = ctx.R6;
                        U32 b = 0u;
                        U32 sum = a + b;
                        ctx.C = sum < a;
                        ctx.V = (((a ^ sum) & (b ^ sum)) >> 31) != 0;
                        ctx.R1 = sum;
                    }
                    {
                        U32 c = 0u;
                        ctx.N = (S32)c < 0;
                        ctx.Z = c == 0u;
                        ctx.R2 = c;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805945Fu;
                    TryInflictCringeStatus(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805945Eu)) return;
                }
            }
            // Epilogue shared by all paths. R0 is copied from R7, so the result is 0 or 1.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            {
                U32 a = ctx.R7;
                U32 b = 0u;
                U32 sum = a + b;
                ctx.N = (S32)sum < 0;
                ctx.Z = sum == 0u;
                ctx.C = sum < a;
                ctx.V = (((a ^ sum) & (b ^ sum)) >> 31) != 0;
                ctx.R0 = sum;
            }
            // Drops the argument word before popping R4–R7 and the return address.
            ctx.R13 += 0x4u;
            {
                U32 sp = ctx.R13;
                U32 addr = sp;
                ctx.R4 = Read32(addr, 0x47084708u);
                ctx.R5 = Read32(addr + 4u, 0x47084708u);
                ctx.R6 = Read32(addr + 8u, 0x47084708u);
                ctx.R7 = Read32(addr + 12u, 0x47084708u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
                ctx.R13 = sp + 16u;
            }
            {
                U32 sp = ctx.R13;
                U32 addr = sp;
                ctx.R1 = Read32(addr, 0x4DF04DF0u);
                ctx.R13 = sp + 4u;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0u);
            // A target equal to the caller's R14 means a plain return.
            if ((ctx.R1 & ~1u) != r14) {
                // The unsigned subtraction checks for [0x8059426, 0x805946C), the span containing
                // this method's resume addresses. A target there raises JumpError; any other goes
                // through IndirectJump.
                if ((ctx.R1 & ~1u) - 0x8059426u < 0x46u) { throw Recomp.JumpError("HeadbuttMoveAction", 0x8059466u, ctx.R1); }
                Recomp.IndirectJump(ctx, ctx.R1);
                return;
            }
        }
    }
}
