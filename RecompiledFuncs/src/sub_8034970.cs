/*
 * Calls sub_8031DCC and branches on the value it returns in R0. A 1 calls sub_8031E00. A 2 or 3
 * calls sub_8031E10 and ResetUnusedInputStruct, calls ShowWindows on a field of the structure at
 * 0x203B33C, and sets the friend-rescue menu state to 0x68. A 0 or anything above 3 unsigned does
 * nothing more. Only R14 is saved on the guest stack, so R0–R3 and the flags come back as the last
 * step left them.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8034970(RecompContext ctx) {
            // Return address with bit 0 cleared, compared with the popped address at the exit.
            uint addr0 = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            
            {
                // Pushes only R14; R13 drops by 4 here and rises by 4 at the exit.
                uint sp = ctx.R13;
                uint wrAddr = sp - 4;
                Memory.Write32(wrAddr, ctx.R14);
                ctx.R13 = sp - 4;
            }
            
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8034977;
            Funcs.sub_8031DCC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034976)) return;
            // Equality with 1 takes the sub_8031E00 path. The else branch repeats the same compare
            // to use C for unsigned tests.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint rn = ctx.R0;
                uint op2 = 1;
                uint res = rn - op2;
                ctx.N = (int)res < 0; ctx.Z = res == 0;
                ctx.C = rn >= op2;
                ctx.V = (int)((rn ^ op2) & (rn ^ res)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80349AD;
                Funcs.sub_8031E00(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80349AC)) return;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint rn = ctx.R0;
                    uint op2 = 1;
                    uint res = rn - op2;
                    ctx.N = (int)res < 0; ctx.Z = res == 0;
                    ctx.C = rn >= op2;
                    ctx.V = (int)((rn ^ op2) & (rn ^ res)) < 0;
                }
                // C clear after subtracting 1 means R0 < 1 unsigned, which can only be 0; nothing
                // else is done.
                if (!ctx.C) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint rn2 = ctx.R0;
                        uint op22 = 3;
                        uint res = rn2 - op22;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0; ctx.C = rn2 >= op22;
                        ctx.V = (int)((rn2 ^ op22) & (rn2 ^ res)) < 0;
                    }
                    // C set with Z clear against 3 means R0 > 3 unsigned, so 4 and up, including
                    // values negative as signed, skip the work. Only 2 and 3 reach the else
                    // branch, since 1 was taken earlier.
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8034987;
                        Funcs.sub_8031E10(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034986)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x803498B;
                        Funcs.ResetUnusedInputStruct(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803498A)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
                        // 0xEF << 2 = 0x3BC, so R0 becomes the word stored at 0x203B33C plus
                        // 0x3BC, with C and V set from that add.
                        ctx.R0 = 0x203B33C;
                        ctx.R0 = Loads.Word(ctx.R0, 0x890089);
                        ctx.R1 = 0xEF;
                        ctx.R1 = ctx.R1 << 2;
                        {
                            uint rn3 = ctx.R0;
                            uint op23 = ctx.R1;
                            uint res3 = rn3 + op23;
                            ctx.C = res3 < rn3;
                            ctx.V = (int)((rn3 ^ res3) & (op23 ^ res3)) < 0;
                            ctx.R0 = res3;
                        }
                        // ShowWindows receives R0 = base + 0x3BC, R1 = 1 and R2 = 1; moving 1 into
                        // R2 also sets N and Z.
                        ctx.R1 = 1;
                        {
                            uint val = 1;
                            ctx.N = (int)val < 0;
                            ctx.Z = val == 0;
                            ctx.R2 = val;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x803499D;
                        Funcs.ShowWindows(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803499C)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // The menu state is then set to 0x68 through R0.
                        uint val1 = 0x68;
                        ctx.N = (int)val1 < 0;
                        ctx.Z = val1 == 0;
                        ctx.R0 = val1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80349A3;
                        Funcs.SetFriendRescueMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80349A2)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // Pops the saved return address into R0. If it equals addr0, the method returns
            // normally; a target in 0x8034972–0x80349AF throws JumpError; anything else goes to
            // Recomp.IndirectJump.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                uint sp = ctx.R13;
                uint rdAddr = sp;
                ctx.R0 = Memory.Read32(rdAddr, 0xB500B500);
                ctx.R13 = sp + 4;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != addr0) {
                    if ((target & ~1u) - 0x8034972 < 62u) throw Recomp.JumpError("sub_8034970", 0x80349AE, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
