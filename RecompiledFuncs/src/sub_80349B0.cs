/*
 * Calls sub_80144A4 with the address of a 4-byte slot on the guest stack. Only when it returns 0
 * does it read the word in that slot and map it to a friend-rescue menu state: 6 gives 0x52, 7 or
 * 8 give 1, and any other value makes no call. The tests around 7 and 8 are signed, so negative
 * words fall into the below-6 group. Only R14 is saved, and R13 is back at its entry value once
 * the slot and the return address are popped.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_80349B0(RecompContext ctx) {
            uint addr0 = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            
            {
                uint sp = ctx.R13;
                uint wrAddr = sp - 4;
                Memory.Write32(wrAddr, ctx.R14);
                ctx.R13 = sp - 4;
            }
            
            // Reserves the slot and passes its address in R0. The slot is read back at R13 after
            // the call, so R13 must not move between the call and that load.
            ctx.R13 -= 0x4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80349BB;
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80349BA)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint rn = ctx.R0;
                uint op2 = 0;
                uint res = rn - op2;
                ctx.N = (int)res < 0; ctx.Z = res == 0;
                ctx.C = rn >= op2;
                ctx.V = (int)((rn ^ op2) & (rn ^ res)) < 0;
            }
            // A non-zero result from sub_80144A4 goes straight to the exit.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Reads the word in the slot whose address was passed to sub_80144A4.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 0xD103D103);
                {
                    uint rn = ctx.R0;
                    uint op2 = 6;
                    uint res = rn - op2;
                    ctx.Z = res == 0; ctx.C = rn >= op2;
                    ctx.V = (int)((rn ^ op2) & (rn ^ res)) < 0;
                }
                // A value of exactly 6 goes to the else branch and state 0x52; other values are
                // tested again as signed numbers.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint rn2 = ctx.R0;
                        uint op22 = 6;
                        uint res = rn2 - op22;
                        ctx.N = (int)res < 0; ctx.Z = res == 0;
                        ctx.C = rn2 >= op22;
                        ctx.V = (int)((rn2 ^ op22) & (rn2 ^ res)) < 0;
                    }
                    // N != V after subtracting 6 means signed less than, so values below 6,
                    // negatives included, do nothing more.
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint rn3 = ctx.R0;
                            uint op23 = 8;
                            uint res3 = rn3 - op23;
                            ctx.N = (int)res3 < 0; ctx.Z = res3 == 0;
                            ctx.C = rn3 >= op23;
                            ctx.V = (int)((rn3 ^ op23) & (rn3 ^ res3)) < 0;
                        }
                        // Z clear with N == V means signed greater than 8, which also does
                        // nothing, leaving 7 and 8 to set the state to 1. For example, 8 − 8 sets
                        // Z, so the call is made.
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            uint val1 = 1;
                            ctx.N = (int)val1 < 0;
                            ctx.Z = val1 == 0;
                            ctx.R0 = val1;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x80349DB;
                            Funcs.SetFriendRescueMenuState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80349DA)) return;
                        }
                    }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint val = 0x52;
                    ctx.N = (int)val < 0;
                    ctx.Z = val == 0;
                    ctx.R0 = val;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80349CB;
                    Funcs.SetFriendRescueMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80349CA)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Drops the slot and pops the return address into R0, leaving R13 at its entry value.
            // A target in 0x80349B2–0x80349DF throws JumpError; others that differ from addr0 go
            // to Recomp.IndirectJump.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 += 4;
            {
                uint sp = ctx.R13;
                uint rdAddr = sp;
                ctx.R0 = Memory.Read32(rdAddr, 0xB530B530);
                ctx.R13 = sp + 4;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != addr0) {
                    if ((target & ~1u) - 0x80349B2 < 46u) throw Recomp.JumpError("sub_80349B0", (uint)0x80349DE, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
