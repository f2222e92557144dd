// Auto-generated. Do not edit.
using System;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void CopyDungeonMapToVram(RecompContext ctx) {
            uint func = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 3, 2, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                uint addr = ctx.R13;
                Write32(addr - 20, ctx.R4);
                Write32(addr - 16, ctx.R5);
                Write32(addr - 12, ctx.R6);
                Write32(addr - 8, ctx.R7);
                Write32(addr - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr - 20, 5);
                ctx.R13 -= 20;
            }
            ctx.R7 = ctx.R8;
            {
                uint addr = ctx.R13;
                Write32(addr - 4, ctx.R7);
                ctx.R13 -= 4;
            }
            ctx.R0 = 33797144u;
            ctx.R0 = Loads.Word(ctx.R0, 671098880u);
            ctx.R8 = ctx.R0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                ctx.R0 = 114128u;
                ctx.R0 = ctx.R0 + ctx.R8;
                ctx.R0 = Read8(ctx.R0, 3496398950u);
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134481831u;
                    sub_800EC74(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134481830u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R2 = ctx.R0 >> 24;
                    ctx.N = (int)ctx.R2 < 0;
                    ctx.Z = ctx.R2 == 0;
                    ctx.C = true;
                    ctx.V = false;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        ctx.R1 = 114129u;
                        ctx.R1 = ctx.R1 + ctx.R8;
                        ctx.R0 = Read8(ctx.R1, 3510227257u);
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 3, 1, 3, 0);
                            Write8(ctx.R1, (byte)ctx.R2);
                            ctx.R0 = 33746440u;
                            ctx.R5 = Loads.Word(ctx.R0, 1145324612u);
                            ctx.R4 = 98860u;
                            ctx.R4 = ctx.R4 + ctx.R8;
                            ctx.R6 = 0u;
                            ctx.R7 = 128u;
                            ctx.R7 = ctx.R7 << 1;
                            while (true) {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                    Recomp.HandleEvents(ctx);
                                }
                                ctx.R0 = 33746384u;
                                ctx.R0 = Loads.Word(ctx.R0, 3489779713u);
                                ctx.Z = ctx.R0 == 0;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    ctx.Z = ctx.R0 - 3 == 0;
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                }
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R5;
                                    ctx.R1 = ctx.R4 + 0u;
                                    ctx.V = false;
                                    ctx.R2 = 128u;
                                    {
                                        uint shifted = ctx.R2 << 1;
                                        ctx.N = (int)shifted < 0;
                                        ctx.Z = shifted == 0;
                                        ctx.C = (ctx.R2 & 0x80000000u) != 0;
                                        ctx.R2 = shifted;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134482005u;
                                    CpuCopy(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134482004u)) return;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                                ctx.R5 = ctx.R5 + ctx.R7;
                                ctx.R4 = ctx.R4 + ctx.R7;
                                ctx.R6 = ctx.R6 + 8;
                                ctx.R0 = 447u;
                                {
                                    uint diff = ctx.R6 - ctx.R0;
                                    ctx.N = (int)diff < 0;
                                    ctx.Z = diff == 0;
                                    ctx.C = ctx.R6 >= ctx.R0;
                                    ctx.V = (int)((ctx.R6 ^ ctx.R0) & (ctx.R6 ^ diff)) < 0;
                                }
                                if (!ctx.Z && ctx.N == ctx.V) break;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 1, 0, 1);
                            ctx.R1 = 114130u;
                            ctx.R1 = ctx.R1 + ctx.R8;
                            ctx.R0 = 1u;
                            Write8(ctx.R1, (byte)ctx.R0);
                        } else {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                            ctx.R6 = 0u;
                            ctx.R1 = 114124u;
                            ctx.R1 = ctx.R1 + ctx.R8;
                            ctx.R0 = Loads.Word(ctx.R1, 3662797393u);
                            {
                                uint diff = ctx.R6 - ctx.R0;
                                ctx.N = (int)diff < 0;
                                ctx.C = ctx.R6 >= ctx.R0;
                                ctx.V = (int)((ctx.R6 ^ ctx.R0) & (ctx.R6 ^ diff)) < 0;
                            }
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R5 = ctx.R1;
                                ctx.R4 = 0u;
                                while (true) {
                                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 2, 2, 3, 2);
                                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                        Recomp.HandleEvents(ctx);
                                    }
                                    ctx.R1 = 113644u;
                                    ctx.R0 = ctx.R4 + ctx.R1;
                                    ctx.R1 = ctx.R8;
                                    ctx.R3 = ctx.R1 + ctx.R0;
                                    ctx.R1 = Loads.Word(ctx.R3 + 4, 1209288724u);
                                    ctx.R2 = Loads.Word(ctx.R3, 1744857088u);
                                    ctx.R0 = 33746384u;
                                    ctx.R0 = Loads.Word(ctx.R0, 3489779713u);
                                    ctx.Z = ctx.R0 == 0;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        ctx.Z = ctx.R0 - 3 == 0;
                                        if (!ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                    }
                                    if (ctx.Z) {
                                        Scheduler.Cycles += 8 + CPUTiming.ROMFetch(0, 0, 0, 15, 1);
                                        ctx.R0 = Read32(ctx.R1, 3372337409u);
                                        ctx.R1 = ctx.R1 + 4;
                                        Write32(ctx.R2, ctx.R0);
                                        ctx.R2 = ctx.R2 + 4;
                                        ctx.R0 = Read32(ctx.R1, 3372337409u);
                                        ctx.R1 = ctx.R1 + 4;
                                        Write32(ctx.R2, ctx.R0);
                                        ctx.R2 = ctx.R2 + 4;
                                        ctx.R0 = Read32(ctx.R1, 3372337409u);
                                        ctx.R1 = ctx.R1 + 4;
                                        Write32(ctx.R2, ctx.R0);
                                        ctx.R2 = ctx.R2 + 4;
                                        ctx.R0 = Read32(ctx.R1, 3372337409u);
                                        ctx.R1 = ctx.R1 + 4;
                                        Write32(ctx.R2, ctx.R0);
                                        ctx.R2 = ctx.R2 + 4;
                                        ctx.R0 = Read32(ctx.R1, 3372337409u);
                                        ctx.R1 = ctx.R1 + 4;
                                        Write32(ctx.R2, ctx.R0);
                                        ctx.R2 = ctx.R2 + 4;
                                        ctx.R0 = Read32(ctx.R1, 1745381384u);
                                        ctx.R1 = ctx.R1 + 4;
                                        Write32(ctx.R2, ctx.R0);
                                        ctx.R2 = ctx.R2 + 4;
                                        ctx.R0 = Loads.Word(ctx.R1, 1754818712u);
                                        Write32(ctx.R2, ctx.R0);
                                    }
                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 3, 0, 2);
                                    ctx.R0 = Loads.Word(ctx.R3 + 8, 1879142401u);
                                    ctx.R1 = 0u;
                                    Write8(ctx.R0, (byte)ctx.R1);
                                    ctx.R4 = ctx.R4 + 12;
                                    ctx.R6 = ctx.R6 + 1;
                                    ctx.R0 = Loads.Word(ctx.R5, 3688618971u);
                                    {
                                        uint diff = ctx.R6 - ctx.R0;
                                        ctx.N = (int)diff < 0;
                                        ctx.C = ctx.R6 >= ctx.R0;
                                        ctx.V = (int)((ctx.R6 ^ ctx.R0) & (ctx.R6 ^ diff)) < 0;
                                    }
                                    if (ctx.N == ctx.V) break;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 1, 0, 1);
                        ctx.R1 = 114124u;
                        ctx.R1 = ctx.R1 + ctx.R8;
                        ctx.R0 = 0u;
                        ctx.N = false;
                        ctx.Z = true;
                        Write32(ctx.R1, ctx.R0);
                    }
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            {
                uint addr = ctx.R13;
                ctx.R3 = Read32(addr, 3169893616u);
                ctx.R13 = addr + 4;
                ctx.R8 = ctx.R3;
            }
            {
                uint addr = ctx.R13;
                ctx.R4 = Read32(addr, 1191200512u);
                ctx.R5 = Read32(addr + 4, 1191200512u);
                ctx.R6 = Read32(addr + 8, 1191200512u);
                ctx.R7 = Read32(addr + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
                ctx.R13 = addr + 16;
            }
            {
                uint addr = ctx.R13;
                ctx.R0 = Read32(addr, 0u);
                ctx.R13 = addr + 4;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != func) {
                    if ((target & ~1u) - 134481802u < 266u) {
                        throw Recomp.JumpError("CopyDungeonMapToVram", 134482040u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                    return;
                }
            }
        }
    }
}
