/*
 * Runs a delayed sound kept in an object whose address comes in R0 and stays in R4. The low 16
 * bits of the word at offset 76 are the value for PlaySound, and the word at offset 80 counts down
 * by one per call while it is above zero. When offset 76 is not -1 and offset 80 has reached 0,
 * PlaySound is called unless GetMainLoopsUnk returns 2. Both words are then set to -1, so nothing
 * fires again until they are rewritten. For example, with offset 80 at 2, the first call lowers it
 * to 1, the second to 0, and the third plays and clears both.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_800DCD0(RecompContext ctx) {
            uint ret = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(3, 1, 2, 0, 1);
            if(Cycles >= NextEvent) HandleEvents(ctx);
            {
                uint address = ctx.R13;
                uint addr = address - 12;
                Write32(addr, ctx.R4);
                Write32(addr + 4, ctx.R5);
                Write32(addr + 8, ctx.R14);
                Cycles -= SequentialSaving(addr, 3);
                ctx.R13 = address - 12;
            }
            // R4 keeps the object address and R5 holds 0xFFFFFFFF for the rest of the method. An
            // offset-76 word equal to R5 skips straight to the countdown.
            ctx.R4 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R4 + 76u, 0x426D426D);
            ctx.R5 = 1;
            ctx.R5 = 0 - ctx.R5;
            {
                uint op1 = ctx.R0, op2 = ctx.R5, res = op1 - op2;
                ctx.Z = res == 0;
            }
            if(ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // A nonzero count at offset 80 is not yet due, so only the countdown below runs.
                ctx.R0 = Loads.Word(ctx.R4 + 80u, 0xD10AD10A);
                uint op0 = ctx.R0;
                uint op1_0 = 0;
                {
                    uint result = op0 - op1_0;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = op0 >= op1_0;
                    ctx.V = (int)((op0 ^ op1_0) & (op0 ^ result)) < 0;
                }
                if(!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134274281;
                    Funcs.GetMainLoopsUnk(ctx);
                    if(IsUnwinding && !TryResumeAt(134274280)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        // A result of 2 skips PlaySound, but both words are still cleared below.
                        uint op1 = ctx.R0, op2 = 2, result = op1 - op2;
                        ctx.Z = result == 0; ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                    }
                    if(ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                        // Shifting left and then right by 16 keeps only the low halfword; for
                        // example, 0x00012345 gives 0x2345. C takes bit 15 of the shifted word,
                        // the last bit shifted out.
                        ctx.R0 = Loads.Word(ctx.R4 + 76u, 0x0C000C00);
                        ctx.R0 = ctx.R0 << 16;
                        uint op = ctx.R0 >> 16;
                        ctx.N = (int)op < 0;
                        ctx.Z = op == 0;
                        ctx.C = (ctx.R0 & 32768) != 0;
                        ctx.R0 = op;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134274295;
                        Funcs.PlaySound(ctx);
                        if(IsUnwinding && !TryResumeAt(134274294)) return;
                    }
                    Cycles += ROMFetch(0, 1, 0, 1, 0);
                    // Both words become 0xFFFFFFFF through R5, so the countdown just below sees -1
                    // and leaves it alone.
                    Write32(ctx.R4 + 76u, ctx.R5);
                    Write32(ctx.R4 + 80u, ctx.R5);
                }
            }
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R4 + 80u, 0xDD01DD01);
            uint op0_9 = ctx.R0;
            uint op1_9 = 0;
            {
                uint result = op0_9 - op1_9;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = op0_9 >= op1_9;
                ctx.V = (int)((op0_9 ^ op1_9) & (op0_9 ^ result)) < 0;
            }
            // Z set, or N different from V, means the count is zero or negative as a signed value,
            // and it is left unchanged. A positive count drops by one, so 1 becomes 0 and the next
            // call can fire.
            if(ctx.Z || ctx.N != ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                {
                    uint op1 = ctx.R0;
                    uint op2 = 1;
                    uint result = op1 - op2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = op1 >= op2;
                    ctx.V = ((int)((op1 ^ op2) & (op1 ^ result)) < 0);
                    ctx.R0 = result;
                }
                Write32(ctx.R4 + 80u, ctx.R0);
            }
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            {
                uint address = ctx.R13;
                uint addr = address;
                ctx.R4 = Read32(addr, 0x47004700);
                ctx.R5 = Read32(addr + 4, 0x47004700);
                Cycles -= SequentialSaving(addr, 2);
                ctx.R13 = address + 8;
            }
            // Pop ret
            {
                uint address = ctx.R13;
                uint addr = address;
                // The return target is popped into R0. A mismatch within 56 bytes from 134274258
                // throws JumpError, and other targets go to IndirectJump.
                ctx.R0 = Read32(addr, 0);
                ctx.R13 = address + 4;
            }
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1) != 0);
            if((target & ~1u) != ret) {
                if((target & ~1u) - 134274258u < 56u) throw JumpError("sub_800DCD0", 134274312, target);
                IndirectJump(ctx, target); return;
            }
        }
    }
}
