// GENERATED CODE - DO NOT EDIT!

using AGBModern;
using LibRecomp;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;

namespace RecompiledFuncs;

public static unsafe partial class Funcs
{
    public static partial class Original
    {
        public static void SetActionPassTurnOrWalk(RecompContext ctx)
        {
            uint return_address = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            { uint temp_r13_4;
                ctx.R13 = ctx.R13 - 0x8;
                Memory.Write32(temp_r13_4 = ctx.R13, ctx.R4); // stmdb sp!, {r4, lr}
                Memory.Write32(temp_r13_4 + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_4, 2);
            }
            { uint tmp1 = ctx.R0; uint tmp2 = 0; uint result = tmp1 + tmp2; ctx.V = (int)((tmp1 ^ result) & (tmp2 ^ result)) < 0; ctx.R4 = result; } // adds r4, r0, #0
            ctx.R0 = ctx.R1 << 16;
            { uint result = (uint)((int)ctx.R0 >> 16); ctx.N = (int)result < 0; ctx.Z = (result == 0); ctx.C = (ctx.R0 & 0x8000) != 0; ctx.R0 = result; } // asrs r0, r0, #16
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08044CAD;
            Funcs.GetCanMoveFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08044CAC)) return; // bl GetCanMoveFlag
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            { uint cmp_left = ctx.R0; uint cmp_right = 0x00000000; uint sub = cmp_left - cmp_right; ctx.Z = (sub == 0); ctx.C = (cmp_left >= cmp_right); ctx.V = (int)((cmp_left ^ cmp_right) & (cmp_left ^ sub)) < 0; } // cmp r0, #0
            if (ctx.Z) // beq
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 1;
        L1:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 2, 2, 3, 0);
            Memory.Write16(ctx.R4, (ushort)ctx.R0); // strh r0, [r4]
            ctx.R0 = 0; // mov r0, #0
            { ctx.N = ((int)(ctx.R0) < 0); ctx.Z = ((ctx.R0) == 0); }
            Memory.Write8(ctx.R4 + 4, (byte)ctx.R0); // strb r0, [r4, #4]
            Memory.Write8(ctx.R4 + 12, (byte)ctx.R0); // strb r0, [r4, #0xC]
            { uint temp_r13_11 = ctx.R13; ctx.R4 = Memory.Read32(temp_r13_11, 1191200512u); ctx.R13 = temp_r13_11 + 0x4; } // pop r4
            { uint temp_r13_12 = ctx.R13; ctx.R0 = Memory.Read32(temp_r13_12, 0u); ctx.R13 = temp_r13_12 + 0x4; } // pop r0
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & (1u << 0)) != 0);
            {
                uint jump = target & ~1u; // bx r0
                if (jump != return_address) // stop execution when the function returns
                {
                    if (jump - 0x08044CA2 < 36) // is jump within the function?
                        throw Recomp.JumpError("SetActionPassTurnOrWalk", 0x08044CC4, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }

        public static void sub_8044CC8(RecompContext ctx)
        {
            uint return_address = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            { uint temp_r13_1 = ctx.R13; Memory.Write32(temp_r13_1 - 0x4, ctx.R14); ctx.R13 = temp_r13_1 - 0x4; } // push lr
            ctx.R3 = ctx.R0;
            ctx.R2 = ctx.R1;
            ctx.R1 = Memory.Read8(ctx.R2, 100664832u); // ldrb r1, [r2, #0]
            ctx.R0 = ctx.R1 - 1;
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            { uint cmp_left = ctx.R0; uint cmp_right = 0x00000013; uint sub = cmp_left - cmp_right; ctx.Z = (sub == 0); ctx.C = (cmp_left >= cmp_right); } // cmp r0, #0x13
            if (ctx.C && !ctx.Z) // bhi
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                ctx.R0 = 0x0203B460;
                ctx.R1 = Memory.Read8(ctx.R2, 956578052u);
                ctx.R1 = ctx.R1 << 2;
                ctx.R1 = ctx.R1 - 4;
                ctx.R0 = Loads.Word(ctx.R0, 3760578597u);
                { uint tmp1 = ctx.R0; uint tmp2 = ctx.R1; uint result = tmp1 + tmp2; ctx.N = (int)result < 0; ctx.Z = (result == 0); ctx.C = (result < tmp1); ctx.V = (int)((tmp1 ^ result) & (tmp2 ^ result)) < 0; ctx.R0 = result; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R1;
            { uint cmp_left = ctx.R0; uint cmp_right = 0x00000080; uint sub = cmp_left - cmp_right; ctx.Z = (sub == 0); ctx.C = (cmp_left >= cmp_right); ctx.V = (int)((cmp_left ^ cmp_right) & (cmp_left ^ sub)) < 0; } // cmp r0, #0x80
            if (!ctx.Z) // beq
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
                ctx.R1 = 4;
                ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 1590779601u);
                ctx.R3 = 6; // mov r3, #6
                { ctx.N = ((int)(ctx.R3) < 0); ctx.Z = ((ctx.R3) == 0); }
                ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 4230478887u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08044CFF;
                Funcs.GetTile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08044CFE)) return; // bl GetTile
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                ctx.R0 = Loads.Word(ctx.R0 + 20, 4194499074u); // ldr r0, [r0, #0x14]
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08044D05;
                Funcs.GetItemInfo(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08044D04)) return; // bl GetItemInfo
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            { uint sub = ctx.R0 - 0x00000081; ctx.Z = (sub == 0); } // cmp r0, #0x81
            if (!ctx.Z) // beq
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R3 + 112, 470293512u); // ldr r0, [r3, #0x70]
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 112;
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            { uint cmp_left = ctx.R0; uint cmp_right = 0x00000003; uint sub = cmp_left - cmp_right; ctx.Z = (sub == 0); ctx.C = (cmp_left >= cmp_right); ctx.V = (int)((cmp_left ^ cmp_right) & (cmp_left ^ sub)) < 0; } // cmp r0, #3
            if (!ctx.C || ctx.Z) // bhi
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0x00000000; // mov r0, #0
                { ctx.N = ((int)(ctx.R0) < 0); ctx.Z = ((ctx.R0) == 0); }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(4, 2, 2, 3, 3);
            ctx.R0 = 0x0203B418;
            ctx.R1 = Loads.Word(ctx.R0, 948975760u);
            ctx.R0 = Memory.Read8(ctx.R2, 8388736u);
            ctx.R0 = ctx.R0 - 144;
            ctx.R0 = ctx.R0 << 2;
            ctx.R2 = 79228;
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R0 = Loads.Word(ctx.R1, 811610208u);
            ctx.R0 = Loads.Word(ctx.R0 + 112, 3154295810u);
        L0:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            { uint tmp1 = ctx.R0; uint tmp2 = 96; uint result = tmp1 + tmp2; ctx.N = (int)result < 0; ctx.Z = (result == 0); ctx.C = (result < tmp1); ctx.V = (int)((tmp1 ^ result) & (tmp2 ^ result)) < 0; ctx.R0 = result; }
        L1:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            { uint temp_r13_287 = ctx.R13; ctx.R1 = Memory.Read32(temp_r13_287, 3021517848u); ctx.R13 = temp_r13_287 + 0x4; } // pop r1
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & (1u << 0)) != 0);
            {
                uint jump = target & ~1u; // bx r1
                if (jump != return_address) // stop execution when the function returns
                {
                    if (jump - 0x08044CCA < 118) // is jump within the function?
                        throw Recomp.JumpError("sub_8044CC8", 0x08044D36, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }

        public static void sub_8044D40(RecompContext ctx)
        {
            uint return_address = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            { uint temp_r13_1 = ctx.R13; Memory.Write32(temp_r13_1 - 0x4, ctx.R14); ctx.R13 = temp_r13_1 - 0x4; } // push lr
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R1 + 4;
            ctx.R2 = ctx.R0 + ctx.R1;
            ctx.R1 = Memory.Read8(ctx.R2, 100664832u); // ldrb r1, [r2, #0]
            ctx.R0 = ctx.R1 - 1;
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            { uint cmp_left = ctx.R0; uint cmp_right = 0x00000013; uint sub = cmp_left - cmp_right; ctx.Z = (sub == 0); ctx.C = (cmp_left >= cmp_right); } // cmp r0, #0x13
            if (ctx.C && !ctx.Z) // bhi
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 4, 3, 2);
                ctx.R1 = 0x0203B460;
                ctx.R0 = Memory.Read8(ctx.R2, 939800580u);
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 - 4;
                ctx.R1 = Loads.Word(ctx.R1, 536879104u);
                { uint tmp1 = ctx.R1; uint tmp2 = ctx.R0; uint result = tmp1 + tmp2; ctx.C = (result < tmp1); ctx.V = (int)((tmp1 ^ result) & (tmp2 ^ result)) < 0; ctx.R1 = result; }
                ctx.R0 = 0x00000000; // mov r0, #0
                { ctx.N = ((int)(ctx.R0) < 0); ctx.Z = ((ctx.R0) == 0); }
                Memory.Write8(ctx.R1 + 2, (byte)ctx.R0);
                Memory.Write8(ctx.R1 + 1, (byte)ctx.R0);
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08044D6D;
                Funcs.FillInventoryGaps(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08044D6C)) return; // bl FillInventoryGaps
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R1 << 24;
            ctx.R0 = ctx.R0 >> 24;
            { uint cmp_left = ctx.R0; uint cmp_right = 0x00000080; uint sub = cmp_left - cmp_right; ctx.Z = (sub == 0); ctx.C = (cmp_left >= cmp_right); ctx.V = (int)((cmp_left ^ cmp_right) & (cmp_left ^ sub)) < 0; } // cmp r0, #0x80
            if (ctx.Z) // beq
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0x00000000; // mov r0, #0
                { ctx.N = ((int)(ctx.R0) < 0); ctx.Z = ((ctx.R0) == 0); }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            { uint tmp1 = ctx.R2; uint tmp2 = 4; uint result = tmp1 + tmp2; ctx.C = (result < tmp1); ctx.V = (int)((tmp1 ^ result) & (tmp2 ^ result)) < 0; ctx.R0 = result; }
            ctx.R1 = 0x00000001; // mov r1, #1
            { ctx.N = ((int)(ctx.R1) < 0); ctx.Z = ((ctx.R1) == 0); }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08044D89;
            Funcs.RemoveGroundItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08044D88)) return; // bl RemoveGroundItem
        L0:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0x00000001; // mov r0, #1
            { ctx.N = ((int)(ctx.R0) < 0); ctx.Z = ((ctx.R0) == 0); }
        L2:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            { uint temp_r13_836 = ctx.R13; ctx.R1 = Memory.Read32(temp_r13_836, 0u); ctx.R13 = temp_r13_836 + 0x4; } // pop r1
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & (1u << 0)) != 0);
            {
                uint jump = target & ~1u; // bx r1
                if (jump != return_address) // stop execution when the function returns
                {
                    if (jump - 0x08044D42 < 76) // is jump within the function?
                        throw Recomp.JumpError("sub_8044D40", 0x08044D8C, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }

        public static void sub_8044D90(RecompContext ctx)
        {
            uint return_address = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            { uint temp_r13_1 = ctx.R13; Memory.Write32(temp_r13_1 - 0x4, ctx.R14); ctx.R13 = temp_r13_1 - 0x4; } // push lr
            ctx.R3 = Loads.Word(ctx.R0 + 112, 826814792u);
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R1 + 72;
            ctx.R3 = ctx.R3 + ctx.R1;
            { uint tmp1 = ctx.R3; uint tmp2 = 0; uint result = tmp1 + tmp2; ctx.N = (int)result < 0; ctx.Z = (result == 0); ctx.C = (result < tmp1); ctx.V = (int)((tmp1 ^ result) & (tmp2 ^ result)) < 0; ctx.R1 = result; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08044DA1;
            Funcs.sub_8044CC8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08044DA0)) return; // bl sub_8044CC8
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            { uint temp_r13_384 = ctx.R13; ctx.R1 = Memory.Read32(temp_r13_384, 1862299392u); ctx.R13 = temp_r13_384 + 0x4; } // pop r1
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & (1u << 0)) != 0);
            {
                uint jump = target & ~1u; // bx r1
                if (jump != return_address) // stop execution when the function returns
                {
                    if (jump - 0x08044D92 < 18) // is jump within the function?
                        throw Recomp.JumpError("sub_8044D90", 0x08044DA2, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }

        public static void sub_8044DA4(RecompContext ctx)
        {
            uint return_address = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(5, 2, 4, 2, 4);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = Loads.Word(ctx.R0 + 112, 1746036754u);
            ctx.R2 = 0x0203B418;
            ctx.R2 = Loads.Word(ctx.R2, 406853696u);
            ctx.R1 = ctx.R1 << 3;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 + 72;
            ctx.R0 = Memory.Read8(ctx.R0, 1224952067u);
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 79228;
            ctx.R2 = ctx.R2 + ctx.R1;
            { uint tmp1 = ctx.R2; uint tmp2 = ctx.R0; uint result = tmp1 + tmp2; ctx.N = (int)result < 0; ctx.Z = (result == 0); ctx.C = (result < tmp1); ctx.V = (int)((tmp1 ^ result) & (tmp2 ^ result)) < 0; ctx.R2 = result; }
            ctx.R0 = Loads.Word(ctx.R2, 0u);
            { uint target = ctx.R14; // bx r14
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & (1u << 0)) != 0);
                {
                    uint jump = target & ~1u; // bx r14
                    if (jump != return_address) // stop execution when the function returns
                    {
                        if (jump - 0x08044DA6 < 34) // is jump within the function?
                            throw Recomp.JumpError("sub_8044DA4", 0x08044DBC, target);
                        Recomp.IndirectJump(ctx, target);
                    }
                }
            }
        }

        public static void sub_8044DC8(RecompContext ctx)
        {
            uint return_address = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            { uint temp_r13_491; ctx.R13 = ctx.R13 - 0x8; Memory.Write32(temp_r13_491 = ctx.R13, ctx.R4); Memory.Write32(temp_r13_491 + 4, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_491, 2); } // stmdb sp!, {r4, lr}
            ctx.R1 = ctx.R0;
            ctx.R0 = Memory.Read8(ctx.R1 + 2, 3490369546u);
            { uint cmp_left = ctx.R0; uint cmp_right = 0x000000E9; uint sub = cmp_left - cmp_right; ctx.N = (int)sub < 0; ctx.Z = (sub == 0); ctx.C = (cmp_left >= cmp_right); ctx.V = (int)((cmp_left ^ cmp_right) & (cmp_left ^ sub)) < 0; } // cmp r0, #0xE9
            if (ctx.Z) // beq
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R4 = 0x080F6964;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08044DD9;
                Funcs.GetItemCategory(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08044DD8)) return; // bl GetItemCategory
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 23;
                { uint tmp1 = ctx.R0; uint tmp2 = ctx.R4; uint result = tmp1 + tmp2; ctx.N = (int)result < 0; ctx.Z = (result == 0); ctx.C = (result < tmp1); ctx.V = (int)((tmp1 ^ result) & (tmp2 ^ result)) < 0; ctx.R0 = result; }
                ctx.R0 = Loads.Halfword(ctx.R0, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0x00000035; // mov r0, #0x35
            { ctx.N = ((int)(ctx.R0) < 0); ctx.Z = ((ctx.R0) == 0); }
        L1:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            { uint temp_r13_687 = ctx.R13; ctx.R4 = Memory.Read32(temp_r13_687, 1191724808u); ctx.R13 = temp_r13_687 + 0x4; } // pop r4
            { uint temp_r13_691 = ctx.R13; ctx.R1 = Memory.Read32(temp_r13_691, 3037771024u); ctx.R13 = temp_r13_691 + 0x4; } // pop r1
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & (1u << 0)) != 0);
            {
                uint jump = target & ~1u; // bx r1
                if (jump != return_address) // stop execution when the function returns
                {
                    if (jump - 0x08044DCA < 38) // is jump within the function?
                        throw Recomp.JumpError("sub_8044DC8", 0x08044DEE, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }

        public static void sub_8044DF0(RecompContext ctx)
        {
            uint return_address = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            { uint temp_r13_237; ctx.R13 = ctx.R13 - 0x8; Memory.Write32(temp_r13_237 = ctx.R13, ctx.R4); Memory.Write32(temp_r13_237 + 4, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_237, 2); } // stmdb sp!, {r4, lr}
            ctx.R4 = Loads.Word(ctx.R0 + 112, 4291624908u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08044DF9;
            Funcs.sub_8044D90(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08044DF8)) return; // bl sub_8044D90
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = ctx.R0;
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 72;
            ctx.R0 = Memory.Read8(ctx.R0, 3506819333u);
            { uint cmp_left = ctx.R0; uint cmp_right = 0x00000080; uint sub = cmp_left - cmp_right; ctx.Z = (sub == 0); ctx.C = (cmp_left >= cmp_right); ctx.V = (int)((cmp_left ^ cmp_right) & (cmp_left ^ sub)) < 0; } // cmp r0, #0x80
            if (!ctx.Z) // beq
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                { uint tmp1 = ctx.R0; uint tmp2 = 76; uint result = tmp1 + tmp2; ctx.C = (result < tmp1); ctx.V = (int)((tmp1 ^ result) & (tmp2 ^ result)) < 0; ctx.R0 = result; }
                ctx.R1 = 0x00000001; // mov r1, #1
                { ctx.N = ((int)(ctx.R1) < 0); ctx.Z = ((ctx.R1) == 0); }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08044E0F;
                Funcs.RemoveGroundItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08044E0E)) return; // bl RemoveGroundItem
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 2, 0);
            ctx.R0 = 0x00000000; // mov r0, #0
            { ctx.N = ((int)(ctx.R0) < 0); ctx.Z = ((ctx.R0) == 0); }
            Memory.Write8(ctx.R1 + 2, (byte)ctx.R0);
            Memory.Write8(ctx.R1 + 1, (byte)ctx.R0);
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08044E1D;
            Funcs.FillInventoryGaps(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08044E1C)) return; // bl FillInventoryGaps
        L2:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            { uint temp_r13_258 = ctx.R13; ctx.R4 = Memory.Read32(temp_r13_258, 1191200512u); ctx.R13 = temp_r13_258 + 0x4; } // pop r4
            { uint temp_r13_262 = ctx.R13; ctx.R0 = Memory.Read32(temp_r13_262, 0u); ctx.R13 = temp_r13_262 + 0x4; } // pop r0
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & (1u << 0)) != 0);
            {
                uint jump = target & ~1u; // bx r0
                if (jump != return_address) // stop execution when the function returns
                {
                    if (jump - 0x08044DF2 < 48) // is jump within the function?
                        throw Recomp.JumpError("sub_8044DF0", 0x08044E20, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
