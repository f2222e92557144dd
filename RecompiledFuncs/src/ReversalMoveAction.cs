/*
 * Runs a group of ARM Thumb routines against a shared RecompContext register file, the emulated
 * Memory and a cycle Scheduler. Each method charges fetch cycles and services pending events once
 * Cycles reaches NextEvent. It saves the link register and any low registers it uses on the
 * emulated stack, then does its work through calls such as HandleDamagingMove or the stat-lowering
 * routines. After each nested call it checks for unwinding, and either resumes at the point after
 * the call or returns at once. It ends by popping the saved registers and comparing the popped
 * return address with the entry R14: a match returns normally, and a mismatch goes to IndirectJump
 * or raises JumpError.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Picks one of four words from the table at 0x080F51A4 and calls HandleDamagingMove
            /// with it. The choice compares the signed halfword at offset 14 of the object pointed
            /// to by [R0+0x70] with a quarter, a half and three quarters of the halfword at offset
            /// 0x10. The call gets the caller's R0-R2, that word in R3 and the caller's R3 as a
            /// stack argument. R0 returns 1 if the call returned nonzero, else 0.
            /// </summary>
            public static void ReversalMoveAction(RecompContext ctx)
            {
                // Entry link register with its Thumb bit cleared; the final pop compares against
                // it to choose between a plain return and an indirect jump.
                uint _returnAddr = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 3, 0, 2);
                // Pending scheduler events are serviced before the body runs, once the charged
                // cycles reach NextEvent.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint _sp = ctx.R13;
                // Equivalent to PUSH {r4-r7,r14}
                Memory.Write32(_sp - 20, ctx.R4);
                Memory.Write32(_sp - 16, ctx.R5);
                Memory.Write32(_sp - 12, ctx.R6);
                Memory.Write32(_sp - 8, ctx.R7);
                Memory.Write32(_sp - 4, ctx.R14);
                // The five stores form one block push, so the sequential-access credit for five
                // words is taken off the charged cycles.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp - 20, 5);
                ctx.R13 = _sp - 20;
                // One extra word is reserved below the saved registers; [R13+0] carries the fifth
                // argument to HandleDamagingMove.
                ctx.R13 -= 4;
                // Incoming arguments move into R4, R6, R12 and R5 so they survive the loads below
                // and can be put back into R0-R2 and the stack slot for the call.
                ctx.R4 = ctx.R0;
                ctx.R6 = ctx.R1;
                ctx.R12 = ctx.R2;
                ctx.R5 = ctx.R3;
                // R2 points to the object whose halfwords at 0x10 and 14 drive the table choice.
                ctx.R2 = Loads.Word(ctx.R4 + 0x70, 0x5E135E13);
                ctx.R0 = 0x10;
                ctx.R3 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 0x2B002B00);
                ctx.R0 = ctx.R3;
                // Signed division by 4 rounding toward zero: a negative value gets 3 added before
                // the arithmetic shift. For -5, -5+3=-2 and -2>>2=-1, matching -5/4; without the
                // bias the shift would give -2.
                ctx.N = (int)ctx.R0 < 0;
                ctx.V = false;
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R3 + 3;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R7 = 14;
                ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R7, 0x42814281);
                // R0 now holds the 0x10 halfword divided by 4.
                ctx.R0 = (uint)((int)ctx.R0 >> 2);
                uint _diff = ctx.R1 - ctx.R0;
                ctx.N = (int)_diff < 0;
                ctx.Z = _diff == 0;
                ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ _diff)) < 0;
                // Z set, or N differing from V after R1-R0, means R1 <= R0 as signed values; this
                // selects index 0 and skips the other tests.
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R3 = 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    ctx.R0 = 14;
                    // The halfword at offset 14 is read again into R1; R3 still holds the 0x10
                    // halfword.
                    ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 0x18181818);
                    // Adding the sign bit before the shift halves toward zero: for -7, -7+1=-6 and
                    // -6>>1=-3.
                    ctx.R0 = ctx.R3 >> 31;
                    ctx.R0 = ctx.R3 + ctx.R0;
                    ctx.R0 = (uint)((int)ctx.R0 >> 1);
                    _diff = ctx.R1 - ctx.R0;
                    ctx.N = (int)_diff < 0;
                    ctx.Z = _diff == 0;
                    ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ _diff)) < 0;
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R3 = 1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // R0 = R3*3; the same bias-and-shift as above then gives three quarters of
                        // the 0x10 halfword, rounded toward zero.
                        ctx.R0 = ctx.R3 << 1;
                        ctx.R0 = ctx.R0 + ctx.R3;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.V = false;
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 + 3;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = (uint)((int)ctx.R0 >> 2);
                        // Index defaults to 3 and drops to 2 unless R1 is strictly greater than
                        // the three-quarter mark. Example: with 100 at 0x10 and 60 at 14, 60
                        // exceeds 25 and 50 but not 75, so index 2.
                        ctx.R3 = 3;
                        _diff = ctx.R1 - ctx.R0;
                        ctx.N = (int)_diff < 0;
                        ctx.Z = _diff == 0;
                        ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ _diff)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R3 = 2;
                        }
                    }
                }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
                ctx.R1 = 0x080F51A4;
                // Index 0-3 times 4 selects a word from the table, passed to HandleDamagingMove in
                // R3.
                ctx.R0 = ctx.R3 << 2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R3 = Loads.Word(ctx.R0, 0x1C201C20);
                // The caller's R3 becomes the stack argument in the reserved slot.
                Memory.Write32(ctx.R13 + 0, ctx.R5);
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R6;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = false;
                ctx.V = false;
                ctx.R2 = ctx.R12;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the address after the call with bit 0 set for Thumb state; TryResumeAt
                // gets the same address with bit 0 clear.
                ctx.R14 = 0x080587D3;
                Funcs.HandleDamagingMove(ctx);
                // If the callee left the runtime unwinding, execution continues here only when
                // TryResumeAt accepts this return point; otherwise the method returns without
                // restoring its stack frame.
                if (Recomp.IsUnwinding)
                    if (!Recomp.TryResumeAt(0x080587D2))
                        return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
                ctx.R1 = ctx.R0;
                // (-x | x) has bit 31 set for every nonzero x, including 0x80000000, so shifting
                // right by 31 turns the call result into 1 if nonzero and 0 if zero; Z then marks
                // a zero result.
                ctx.R0 = 0u - ctx.R1;
                ctx.V = (int)(ctx.R1 & ctx.R0) < 0;
                ctx.R0 = ctx.R0 | ctx.R1;
                uint _sign = ctx.R0 >> 31;
                ctx.N = (int)_sign < 0;
                ctx.Z = _sign == 0;
                ctx.C = ((ctx.R0 & 0x40000000) != 0);
                ctx.R0 = _sign;
                // Drops the argument slot so R13 points at the saved R4.
                ctx.R13 += 4;
                {
                    uint _base = ctx.R13;
                    uint _ea = _base;
                    // R4-R7 are reloaded in push order; R13 then points at the saved R14.
                    ctx.R4 = Memory.Read32(_ea + 0, 0x47084708);
                    ctx.R5 = Memory.Read32(_ea + 4, 0x47084708);
                    ctx.R6 = Memory.Read32(_ea + 8, 0x47084708);
                    ctx.R7 = Memory.Read32(_ea + 12, 0x47084708);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_ea, 4);
                    ctx.R13 = _base + 16;
                }

                // POP {r1}; BX r1
                {
                    uint _target = ctx.R13;
                    // The saved R14 is popped into R1, leaving R0 as the result.
                    ctx.R1 = Memory.Read32(_target, 0u);
                    ctx.R13 = _target + 4;
                    uint _newR15 = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_newR15, (_newR15 & 1u) != 0);
                    // A popped address equal to the entry return address means a normal return to
                    // the caller.
                    if ((_newR15 & ~1u) != _returnAddr)
                    {
                        // Unsigned subtraction tests 0x08058772 to 0x080587E7 in one comparison,
                        // and a target in that range raises JumpError. Any other mismatching
                        // target goes to IndirectJump and this method returns.
                        if ((_newR15 & ~1u) - 0x08058772u < 0x76u)
                            throw Recomp.JumpError(nameof(ReversalMoveAction), 0x080587E0, _newR15);
                        Recomp.IndirectJump(ctx, _newR15);
                        return;
                    }
                }
            }

            /// <summary>
            /// Reads the byte at offset 0xAC of the object pointed to by [R1+0x70]. If it is not 4,
            /// calls HandleDamagingMove with R3 = 256; if it is 4, calls it with R3 = 512 and then
            /// calls EndBurnClassStatus with the caller's R0 and R1. In both cases the caller's R2
            /// passes through unchanged and the caller's R3 is the stack argument. R0 returns 1 if
            /// HandleDamagingMove returned nonzero, else 0.
            /// </summary>
            public static void SmellingSaltMoveAction(RecompContext ctx)
            {
                uint _returnAddr = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 3, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint _sp = ctx.R13;
                // Equivalent to PUSH {r4-r6,r14}
                Memory.Write32(_sp - 16, ctx.R4);
                Memory.Write32(_sp - 12, ctx.R5);
                Memory.Write32(_sp - 8, ctx.R6);
                Memory.Write32(_sp - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp - 16, 4);
                ctx.R13 = _sp - 16;
                // Reserves one word for the stack argument.
                ctx.R13 -= 4;
                // R6 and R5 keep the caller's R0 and R1 across calls; R1 takes the caller's R3 so
                // it can be stored as the stack argument.
                ctx.R6 = ctx.R0;
                ctx.R5 = ctx.R1;
                ctx.R1 = ctx.R3;
                ctx.R0 = Loads.Word(ctx.R5 + 0x70, 0x78007800);
                ctx.R0 = ctx.R0 + 0xAC;
                ctx.R0 = Memory.Read8(ctx.R0, 0xD10ED10E);
                // Only Z is computed from the comparison with 4, and the branch below reads
                // nothing else.
                ctx.Z = ctx.R0 - 4 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    ctx.R3 = 128;
                    // 128 << 1 = 256 is passed in R3.
                    ctx.R3 = ctx.R3 << 1;
                    Memory.Write32(ctx.R13 + 0, ctx.R1);
                    ctx.R0 = ctx.R6;
                    ctx.R1 = ctx.R5;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0;
                    ctx.C = false;
                    ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08058829;
                    Funcs.HandleDamagingMove(ctx);
                    if (Recomp.IsUnwinding)
                        if (!Recomp.TryResumeAt(0x08058828))
                            return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R1 = 0u - ctx.R0;
                    ctx.R1 = ctx.R1 | ctx.R0;
                    // R4, saved at entry, keeps 1 if the call returned nonzero, else 0.
                    ctx.R4 = ctx.R1 >> 31;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    ctx.R3 = 128;
                    // 128 << 2 = 512 is passed in R3.
                    ctx.R3 = ctx.R3 << 2;
                    Memory.Write32(ctx.R13 + 0, ctx.R1);
                    ctx.R0 = ctx.R6;
                    ctx.R1 = ctx.R5;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0;
                    ctx.C = false;
                    ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0805880B;
                    Funcs.HandleDamagingMove(ctx);
                    if (Recomp.IsUnwinding)
                        if (!Recomp.TryResumeAt(0x0805880A))
                            return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                    ctx.R1 = 0u - ctx.R0;
                    ctx.R1 = ctx.R1 | ctx.R0;
                    // The damage result is kept in R4 before EndBurnClassStatus can overwrite R0.
                    ctx.R4 = ctx.R1 >> 31;
                    // EndBurnClassStatus gets the caller's first two arguments again from R6 and
                    // R5.
                    ctx.R0 = ctx.R6;
                    ctx.R1 = ctx.R5;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0;
                    ctx.C = false;
                    ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08058819;
                    Funcs.EndBurnClassStatus(ctx);
                    if (Recomp.IsUnwinding)
                        if (!Recomp.TryResumeAt(0x08058818))
                            return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                // The saved flag becomes the return value, with N and Z set from it.
                ctx.R0 = ctx.R4;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = false;
                ctx.V = false;
                ctx.R13 += 4;
                {
                    uint _base = ctx.R13;
                    uint _ea = _base;
                    // Restores R4-R6 in push order; the next word is the saved R14.
                    ctx.R4 = Memory.Read32(_ea + 0, 0x47084708);
                    ctx.R5 = Memory.Read32(_ea + 4, 0x47084708);
                    ctx.R6 = Memory.Read32(_ea + 8, 0x47084708);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_ea, 3);
                    ctx.R13 = _base + 12;
                }

                // POP {r1}; BX r1
                {
                    uint _target = ctx.R13;
                    ctx.R1 = Memory.Read32(_target, 0xB500B500);
                    ctx.R13 = _target + 4;
                    uint _newR15 = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_newR15, (_newR15 & 1u) != 0);
                    if ((_newR15 & ~1u) != _returnAddr)
                    {
                        // Targets from 0x080587EA to 0x08058837 raise JumpError; any other
                        // mismatch goes to IndirectJump.
                        if ((_newR15 & ~1u) - 0x080587EAu < 0x4Eu)
                            throw Recomp.JumpError(nameof(SmellingSaltMoveAction), 0x08058836, _newR15);
                        Recomp.IndirectJump(ctx, _newR15);
                        return;
                    }
                }
            }

            /// <summary>
            /// Calls LowerDefensiveStat with the caller's R0 and R1, the word loaded from
            /// 0x08106A50 in R2, 3 in R3 and 1 in both stack argument slots. It then returns 1 in
            /// R0 whatever that call returned.
            /// </summary>
            public static void MetalSoundMoveAction(RecompContext ctx)
            {
                uint _returnAddr = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 3, 3, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint _sp = ctx.R13;
                // Equivalent to PUSH {r14}
                Memory.Write32(_sp - 4, ctx.R14);
                ctx.R13 = _sp - 4;
                // Two words are reserved below the saved R14 for the stack arguments at [R13+0]
                // and [R13+4].
                ctx.R13 -= 8;
                ctx.R2 = 0x08106A50;
                ctx.R2 = Loads.Word(ctx.R2, 0x93009300);
                ctx.R3 = 1;
                Memory.Write32(ctx.R13 + 0, ctx.R3);
                Memory.Write32(ctx.R13 + 4, ctx.R3);
                ctx.R3 = 3;
                ctx.N = (int)ctx.R3 < 0;
                ctx.Z = ctx.R3 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0805884D;
                Funcs.LowerDefensiveStat(ctx);
                if (Recomp.IsUnwinding)
                    if (!Recomp.TryResumeAt(0x0805884C))
                        return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = 1;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                // Releasing the two argument slots leaves R13 on the saved R14 for the pop below.
                ctx.R13 += 8;

                // POP {r1}; BX r1
                {
                    uint _target = ctx.R13;
                    ctx.R1 = Memory.Read32(_target, 0x6A506A50);
                    ctx.R13 = _target + 4;
                    uint _newR15 = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_newR15, (_newR15 & 1u) != 0);
                    if ((_newR15 & ~1u) != _returnAddr)
                    {
                        // Targets from 0x0805883A to 0x08058857 raise JumpError.
                        if ((_newR15 & ~1u) - 0x0805883Au < 0x1Eu)
                            throw Recomp.JumpError(nameof(MetalSoundMoveAction), 0x08058852, _newR15);
                        Recomp.IndirectJump(ctx, _newR15);
                        return;
                    }
                }
            }

            /// <summary>
            /// Calls LowerOffensiveStat and then LowerDefensiveStat with the same arguments. These
            /// are the caller's R0 and R1, the word at 0x08106A4C in R2, 1 in R3 and 1 in both
            /// stack slots. Returns 1 in R0 regardless of either call's result.
            /// </summary>
            public static void TickleMoveAction(RecompContext ctx)
            {
                uint _returnAddr = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 4, 4, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint _sp = ctx.R13;
                // Equivalent to PUSH {r4-r6,r14}
                Memory.Write32(_sp - 16, ctx.R4);
                Memory.Write32(_sp - 12, ctx.R5);
                Memory.Write32(_sp - 8, ctx.R6);
                Memory.Write32(_sp - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp - 16, 4);
                ctx.R13 = _sp - 16;
                // Thumb PUSH takes only low registers and LR, so R8 is copied into R6, already
                // saved above, and pushed from there.
                ctx.R6 = ctx.R8;
                // Equivalent to PUSH {r6}
                {
                    uint _base = ctx.R13;
                    Memory.Write32(_base - 4, ctx.R6);
                    ctx.R13 = _base - 4;
                }

                // Two stack argument slots sit below the saved R8.
                ctx.R13 -= 8;
                // R6, R8 and R5 hold the arguments across both calls, since a callee may change
                // R0-R3 under the ARM calling convention.
                ctx.R6 = ctx.R0;
                ctx.R8 = ctx.R1;
                ctx.R0 = 0x08106A4C;
                ctx.R5 = Loads.Word(ctx.R0, 0x94009400);
                ctx.R4 = 1;
                Memory.Write32(ctx.R13 + 0, ctx.R4);
                Memory.Write32(ctx.R13 + 4, ctx.R4);
                ctx.R0 = ctx.R6;
                ctx.R2 = ctx.R5;
                ctx.C = false;
                ctx.V = false;
                ctx.R3 = 1;
                ctx.N = (int)ctx.R3 < 0;
                ctx.Z = ctx.R3 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08058879;
                Funcs.LowerOffensiveStat(ctx);
                if (Recomp.IsUnwinding)
                    if (!Recomp.TryResumeAt(0x08058878))
                        return;
                // Both stack slots are written again from R4 before the second call, and R0-R2 are
                // rebuilt from the preserved registers.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 1, 0);
                Memory.Write32(ctx.R13 + 0, ctx.R4);
                Memory.Write32(ctx.R13 + 4, ctx.R4);
                ctx.R0 = ctx.R6;
                ctx.R1 = ctx.R8;
                ctx.R2 = ctx.R5;
                ctx.C = false;
                ctx.V = false;
                ctx.R3 = 1;
                ctx.N = (int)ctx.R3 < 0;
                ctx.Z = ctx.R3 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08058889;
                Funcs.LowerDefensiveStat(ctx);
                if (Recomp.IsUnwinding)
                    if (!Recomp.TryResumeAt(0x08058888))
                        return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                ctx.R0 = 1;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.R13 += 8;
                {
                    uint _base = ctx.R13;
                    // The saved R8 is popped into R3 and moved back to R8, the reverse of the push
                    // through R6.
                    ctx.R3 = Memory.Read32(_base, 0xBC70BC70);
                    ctx.R13 = _base + 4;
                }

                ctx.R8 = ctx.R3;
                {
                    uint _base = ctx.R13;
                    uint _ea = _base;
                    ctx.R4 = Memory.Read32(_ea + 0, 0x47084708);
                    ctx.R5 = Memory.Read32(_ea + 4, 0x47084708);
                    ctx.R6 = Memory.Read32(_ea + 8, 0x47084708);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_ea, 3);
                    ctx.R13 = _base + 12;
                }

                // POP {r1}; BX r1
                {
                    uint _target = ctx.R13;
                    ctx.R1 = Memory.Read32(_target, 0u);
                    ctx.R13 = _target + 4;
                    uint _newR15 = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_newR15, (_newR15 & 1u) != 0);
                    if ((_newR15 & ~1u) != _returnAddr)
                    {
                        // Targets from 0x0805885A to 0x0805889B raise JumpError.
                        if ((_newR15 & ~1u) - 0x0805885Au < 0x42u)
                            throw Recomp.JumpError(nameof(TickleMoveAction), 0x08058894, _newR15);
                        Recomp.IndirectJump(ctx, _newR15);
                        return;
                    }
                }
            }

            /// <summary>
            /// Passes the caller's registers unchanged to ImmobilizedStatusTarget and returns 1 in
            /// R0 whatever that call returned.
            /// </summary>
            public static void sub_805889C(RecompContext ctx)
            {
                uint _returnAddr = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint _sp = ctx.R13;
                // Equivalent to PUSH {r14}
                Memory.Write32(_sp - 4, ctx.R14);
                ctx.R13 = _sp - 4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080588A3;
                Funcs.ImmobilizedStatusTarget(ctx);
                if (Recomp.IsUnwinding)
                    if (!Recomp.TryResumeAt(0x080588A2))
                        return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = 1;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;

                // POP {r1}; BX r1
                {
                    uint _target = ctx.R13;
                    ctx.R1 = Memory.Read32(_target, 0xB500B500);
                    ctx.R13 = _target + 4;
                    uint _newR15 = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_newR15, (_newR15 & 1u) != 0);
                    if ((_newR15 & ~1u) != _returnAddr)
                    {
                        // Targets from 0x0805889E to 0x080588A7 raise JumpError.
                        if ((_newR15 & ~1u) - 0x0805889Eu < 0x0Au)
                            throw Recomp.JumpError(nameof(sub_805889C), 0x080588A6, _newR15);
                        Recomp.IndirectJump(ctx, _newR15);
                        return;
                    }
                }
            }

            /// <summary>
            /// Calls sub_8079E34 with the caller's R0 and R1 and with R2 = 1, then returns 1 in R0
            /// whatever that call returned.
            /// </summary>
            public static void HazeMoveAction(RecompContext ctx)
            {
                uint _returnAddr = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint _sp = ctx.R13;
                // Equivalent to PUSH {r14}
                Memory.Write32(_sp - 4, ctx.R14);
                ctx.R13 = _sp - 4;
                ctx.R2 = 1;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080588B1;
                Funcs.sub_8079E34(ctx);
                if (Recomp.IsUnwinding)
                    if (!Recomp.TryResumeAt(0x080588B0))
                        return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = 1;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;

                // POP {r1}; BX r1
                {
                    uint _target = ctx.R13;
                    ctx.R1 = Memory.Read32(_target, 0u);
                    ctx.R13 = _target + 4;
                    uint _newR15 = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_newR15, (_newR15 & 1u) != 0);
                    if ((_newR15 & ~1u) != _returnAddr)
                    {
                        // Targets from 0x080588AA to 0x080588B5 raise JumpError.
                        if ((_newR15 & ~1u) - 0x080588AAu < 0x0Cu)
                            throw Recomp.JumpError(nameof(HazeMoveAction), 0x080588B4, _newR15);
                        Recomp.IndirectJump(ctx, _newR15);
                        return;
                    }
                }
            }
        }
    }
}
