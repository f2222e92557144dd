/*
 * Runs a move action on the emulated registers and flags held in ctx. The incoming R0 is kept in
 * R5, and HandleDamagingMove is called with R3 = 0x100 and the incoming R3 as a stack argument. A
 * zero result ends the method with R0 = 0. Otherwise the result becomes 1 and AbilityIsActive is
 * asked about R5 with R1 = 7. Only if the low byte of that answer is zero does RollSecondaryEffect
 * run. Only if RollSecondaryEffect's low byte is nonzero is sub_806F370_Async called with a value
 * derived from a signed halfword divided by eight.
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
        public static void DoubleEdgeMoveAction(RecompContext ctx) {
            // The caller's return address with bit 0 cleared. At the end it is compared with the
            // popped return address to choose between a plain return and an indirect jump.
            uint r14 = ctx.R14 & ~1u;
            // Entry fetch cycles are charged first, then the scheduler may run pending events
            // before the body touches memory.
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4, R5, R6 and R14 as four words, lowest register at the lowest address.
                // The epilogue pops R4–R6 in the same order and the R14 word into R1.
                U32 sp = ctx.R13;
                U32 newSp = sp - 0x10u;
                Write32(newSp + 0u, ctx.R4);
                Write32(newSp + 4u, ctx.R5);
                Write32(newSp + 8u, ctx.R6);
                Write32(newSp + 12u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(newSp, 4);
                ctx.R13 = sp - 0x10u;
            }
            // Reserves six words for outgoing stack arguments. Only [sp] is used for
            // HandleDamagingMove; all six are used for sub_806F370_Async.
            ctx.R13 -= 0x18u;
            // R5 keeps the incoming R0 across every call. R6 holds the result, which stays 0
            // unless HandleDamagingMove reports nonzero.
            ctx.R5 = ctx.R0;
            ctx.R6 = 0x0u;
            // 0x80 shifted left by one gives R4 = 0x100, which is copied into R3 below as a
            // register argument.
            ctx.R4 = 0x80u;
            ctx.R4 <<= 1;
            // The incoming R3 becomes the first stack argument of HandleDamagingMove.
            Write32(ctx.R13, ctx.R3);
            {
                // Adding zero is a flag-setting copy. C and V always come out false, and N and Z
                // follow the value.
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
            // R14 gets the return address with bit 0 set. After the call, if an unwind is in
            // progress and cannot resume at that address with bit 0 cleared, the method returns at
            // once without running its epilogue.
            ctx.R14 = 0x8059481u;
            HandleDamagingMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8059480u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Only Z is tested. A zero result skips everything and goes straight to the
                // epilogue with R6 still 0.
                U32 cmpVal = ctx.R0;
                ctx.Z = cmpVal == 0u;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // From here the method reports 1, whatever the later calls return.
                ctx.R6 = 0x1u;
                {
                    U32 a = ctx.R5;
                    U32 b = 0u;
                    U32 sum = a + b;
                    ctx.C = sum < a;
                    ctx.V = (((a ^ sum) & (b ^ sum)) >> 31) != 0;
                    ctx.R0 = sum;
                }
                {
                    U32 c = 0x7u;
                    ctx.N = (S32)c < 0;
                    ctx.Z = c == 0u;
                    ctx.R1 = c;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805948Fu;
                AbilityIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805948Eu)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Shifting left 24 and back right 24 keeps only the low byte. For example,
                // 0x00000100 gives R4 = 0 and takes the else branch.
                ctx.R0 <<= 24;
                ctx.R4 = ctx.R0 >> 24;
                {
                    U32 cmpVal = ctx.R4;
                    ctx.Z = cmpVal == 0u;
                }
                // The chain continues only when that byte is zero. R4 therefore stays 0 in the
                // nested branch and is later stored as 0 into stack slots 0, 1 and 5.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    {
                        U32 a = ctx.R5;
                        U32 b = 0u;
                        U32 sum = a + b;
                        ctx.C = sum < a;
                        ctx.V = (((a ^ sum) & (b ^ sum)) >> 31) != 0;
                        ctx.R0 = sum;
                    }
                    {
                        U32 c = 0u;
                        ctx.N = (S32)c < 0;
                        ctx.Z = c == 0u;
                        ctx.R1 = c;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805949Fu;
                    // Called with R0 = R5 and R1 = 0.
                    RollSecondaryEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805949Eu)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the result reaches the Z test. A result of 0x100
                    // becomes 0 and skips sub_806F370_Async.
                    ctx.R0 <<= 24;
                    {
                        U32 cmpVal = ctx.R0;
                        ctx.Z = cmpVal == 0u;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                        // Follows the pointer stored at R5 + 0x70 and reads the signed halfword
                        // 0x10 bytes into the block it points to.
                        ctx.R0 = Loads.Word(ctx.R5 + 0x70u, 0x5E425E42u);
                        ctx.R1 = 0x10u;
                        ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xDA00DA00u);
                        {
                            // Subtracting zero leaves V false and N equal to the sign of R2, so N
                            // != V exactly when R2 is negative.
                            U32 a = ctx.R2;
                            U32 b = 0u;
                            U32 diff = a - b;
                            ctx.N = (S32)diff < 0;
                            ctx.V = (((a ^ b) & (a ^ diff)) >> 31) != 0;
                        }
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            // Adding 7 before the arithmetic shift makes the divide by eight
                            // truncate toward zero for negatives. For example, -9 becomes -2 and
                            // then -1 rather than -2.
                            ctx.R2 = ctx.R2 + 7u;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Signed divide by eight: 100 gives 12, and 7 gives 0.
                        ctx.R2 = (U32)((S32)ctx.R2 >> 3);
                        {
                            U32 cmpVal = ctx.R2;
                            ctx.Z = cmpVal == 0u;
                        }
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            // A zero quotient is raised to 1, so for example 5 → 0 → 1. Values
                            // below -7 stay negative.
                            ctx.R2 = 0x1u;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 3, 2, 5, 0);
                        // Fills the six reserved words with 0, 0, 0x1FD, 0x14, R6 (1 on this path)
                        // and 0.
                        Write32(ctx.R13, ctx.R4);
                        Write32(ctx.R13 + 4u, ctx.R4);
                        ctx.R0 = 0x1FDu;
                        Write32(ctx.R13 + 8u, ctx.R0);
                        ctx.R0 = 0x14u;
                        Write32(ctx.R13 + 12u, ctx.R0);
                        Write32(ctx.R13 + 16u, ctx.R6);
                        Write32(ctx.R13 + 20u, ctx.R4);
                        // Register arguments: R0 and R1 are both R5, R2 is the value computed
                        // above, and R3 = 0.
                        ctx.R0 = ctx.R5;
                        {
                            U32 a = ctx.R5;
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
                            ctx.R3 = c;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80594D3u;
                        sub_806F370_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80594D2u)) return;
                    }
                }
            }
            // Common epilogue for all paths. R0 is copied from R6, so the result is 0 or 1.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            {
                U32 a = ctx.R6;
                U32 b = 0u;
                U32 sum = a + b;
                ctx.N = (S32)sum < 0;
                ctx.Z = sum == 0u;
                ctx.C = sum < a;
                ctx.V = (((a ^ sum) & (b ^ sum)) >> 31) != 0;
                ctx.R0 = sum;
            }
            // Releases the six argument words before popping the saved registers.
            ctx.R13 += 0x18u;
            {
                U32 sp = ctx.R13;
                U32 addr = sp;
                ctx.R4 = Read32(addr, 0x47084708u);
                ctx.R5 = Read32(addr + 4u, 0x47084708u);
                ctx.R6 = Read32(addr + 8u, 0x47084708u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                ctx.R13 = sp + 12u;
            }
            {
                U32 sp = ctx.R13;
                U32 addr = sp;
                ctx.R1 = Read32(addr, 0x1FD01FDu);
                ctx.R13 = sp + 4u;
            }
            // Charges the jump to the popped return target. Bit 0 of R1 is passed as the mode
            // flag.
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0u);
            // A target equal to the caller's R14 means a plain return.
            if ((ctx.R1 & ~1u) != r14) {
                // The unsigned subtraction tests whether the target lies in [0x805946E,
                // 0x80594E0), the span holding this method's resume addresses. A target there
                // raises JumpError; any other goes through IndirectJump.
                if ((ctx.R1 & ~1u) - 0x805946Eu < 0x72u) { throw Recomp.JumpError("DoubleEdgeMoveAction", 0x80594DAu, ctx.R1); }
                Recomp.IndirectJump(ctx, ctx.R1);
                return;
            }
        }
    }
}
