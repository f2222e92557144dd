using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Builds one floor in a local frame of 0x1CA0 bytes. The caller's r0 and r1 are handed
            /// on as r1 and r2 to every grid step. The caller's r2 is a pointer that is read only
            /// as bytes at offsets 1, 9, 0xD and 0x13.
            /// </summary>
            public static void GenerateStandardFloor(LibRecomp.RecompContext ctx)
            {
                // Caller return guard (pops back to the original caller).
                uint unwindTo = (ctx.R14 & 0xFFFFFFFEu);
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(13, 5, 4, 1, 2);
                // A scheduled event that is already due is handled before any guest state changes.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                // 0x804B634: push  {r4, r5, r6, lr}
                {
                    // r4 goes to the lowest address and lr to the highest, which is the order the
                    // final pops rely on.
                    uint _sp = ctx.R13, _addr = _sp - 16;
                    AGBModern.Memory.Write32(_addr + 0x0, ctx.R4);
                    AGBModern.Memory.Write32(_addr + 0x4, ctx.R5);
                    AGBModern.Memory.Write32(_addr + 0x8, ctx.R6);
                    AGBModern.Memory.Write32(_addr + 0xC, ctx.R14);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_addr, 4);
                    ctx.R13 = _sp - 16;
                }
                // 0x804B636: mov   r6, r9
                ctx.R6 = ctx.R9;
                // 0x804B638: mov   r5, r8
                ctx.R5 = ctx.R8;
                // 0x804B63A: push  {r5, r6}
                {
                    // Thumb push takes only low registers, so r8 and r9 travel through r5 and r6.
                    // r8 is stored below r9, which matches the later pop into r3 and r4.
                    uint _sp = ctx.R13, _addr = _sp - 8;
                    AGBModern.Memory.Write32(_addr + 0x0, ctx.R5);
                    AGBModern.Memory.Write32(_addr + 0x4, ctx.R6);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_addr, 2);
                    ctx.R13 = _sp - 8;
                }
                // 0x804B63C: ldr   r4, =0xFFFFE360
                ctx.R4 = 0xFFFFE360u;
                // 0x804B63E: add   sp, r4
                ctx.R13 = (ctx.R13 + ctx.R4);
                // 0x804B640: mov   r4, r0
                ctx.R4 = ctx.R0;
                // 0x804B642: mov   r5, r1
                ctx.R5 = ctx.R1;
                // 0x804B644: mov   r9, r2
                ctx.R9 = ctx.R2;
                // 0x804B646: ldr   r0, =0x1C28
                ctx.R0 = 0x1C28u;
                // 0x804B648: add   r0, sp
                ctx.R0 = (ctx.R0 + ctx.R13);
                // 0x804B64A: mov   r8, r0
                ctx.R8 = ctx.R0;
                // 0x804B64C: ldr   r6, =0x1C64
                ctx.R6 = 0x1C64u;
                // 0x804B64E: add   r6, sp
                ctx.R6 = (ctx.R6 + ctx.R13);
                // 0x804B650: mov   r1, r6
                ctx.R1 = ctx.R6;
                // 0x804B652: mov   r2, r4
                ctx.R2 = ctx.R4;
                // 0x804B654: adds  r3, r5, #0
                {
                    // Adding zero is a plain copy. Carry and overflow always come out clear, while
                    // N and Z follow the copied value.
                    uint _a = ctx.R5, _b = 0u, _r = _a + _b;
                    ctx.N = ((int)_r < 0); ctx.Z = (_r == 0); ctx.C = (_r < _a);
                    ctx.V = ((int)((_a ^ _r) & (_b ^ _r)) < 0);
                    ctx.R3 = _r;
                }
                // 0x804B656: bl GetGridPositions_thumb_start
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address is the next instruction with bit 0 set for Thumb, here
                // 0x804B65A | 1.
                ctx.R14 = 0x0804B65B;
                Funcs.GetGridPositions(ctx);
                // If an unwind is in progress and cannot resume here, this returns at once and
                // leaves sp and the saved registers as they are.
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804B65A)) return;
                // 0x804B65A: add   r0, sp, #8
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Every grid step takes the grid base sp+8 in r0.
                ctx.R0 = (ctx.R13 + 0x8);
                // 0x804B65C: mov   r1, r4
                ctx.R1 = ctx.R4;
                // 0x804B65E: adds  r2, r5, #0
                {
                    uint _a = ctx.R5, _b = 0u, _r = _a + _b;
                    ctx.N = ((int)_r < 0); ctx.Z = (_r == 0); ctx.C = (_r < _a);
                    ctx.V = ((int)((_a ^ _r) & (_b ^ _r)) < 0);
                    ctx.R2 = _r;
                }
                // 0x804B660: bl InitDungeonGrid_thumb_start
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804B665;
                Funcs.InitDungeonGrid(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804B664)) return;
                // 0x804B664: mov   r1, r9
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                ctx.R1 = ctx.R9;
                // 0x804B666: mov   r3, #1
                ctx.R3 = 1u;
                // 0x804B668: ldrsb r3, [r1, r3]
                ctx.R3 = (uint)(sbyte)AGBModern.Memory.Read8(ctx.R1 + ctx.R3, 471931937u);
                // 0x804B66A: add   r0, sp, #8
                ctx.R0 = (ctx.R13 + 0x8);
                // 0x804B66C: mov   r1, r4
                ctx.R1 = ctx.R4;
                // 0x804B66E: adds  r2, r5, #0
                {
                    uint _a = ctx.R5, _b = 0u, _r = _a + _b;
                    ctx.N = ((int)_r < 0); ctx.Z = (_r == 0); ctx.C = (_r < _a);
                    ctx.V = ((int)((_a ^ _r) & (_b ^ _r)) < 0);
                    ctx.R2 = _r;
                }
                // 0x804B670: bl AssignRooms_thumb_start
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804B675;
                Funcs.AssignRooms(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804B674)) return;
                // 0x804B674: str   r6, [sp]
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 1, 2, 1, 1);
                // The fifth argument is at [sp]: the block at sp+0x1C64.
                AGBModern.Memory.Write32(ctx.R13 + 0x0, ctx.R6);
                // 0x804B676: mov   r1, r9
                ctx.R1 = ctx.R9;
                // 0x804B678: ldrb  r0, [r1, #0xd]
                ctx.R0 = AGBModern.Memory.Read8(ctx.R1 + 0xD, 2818746370u);
                // 0x804B67A: str   r0, [sp, #4]
                AGBModern.Memory.Write32(ctx.R13 + 0x4, ctx.R0);
                // 0x804B67C: add   r0, sp, #8
                ctx.R0 = (ctx.R13 + 0x8);
                // 0x804B67E: mov   r1, r4
                ctx.R1 = ctx.R4;
                // 0x804B680: adds  r2, r5, #0
                {
                    uint _a = ctx.R5, _b = 0u, _r = _a + _b;
                    ctx.N = ((int)_r < 0); ctx.Z = (_r == 0); ctx.C = (_r < _a);
                    ctx.V = ((int)((_a ^ _r) & (_b ^ _r)) < 0);
                    ctx.R2 = _r;
                }
                // 0x804B682: mov   r3, r8
                ctx.R3 = ctx.R8;
                // 0x804B684: bl CreateRoomsAndAnchors_thumb_start
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804B689;
                Funcs.CreateRoomsAndAnchors(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804B688)) return;
                // 0x804B688: add   r0, sp, #8
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R0 = (ctx.R13 + 0x8);
                // 0x804B68A: mov   r1, r4
                ctx.R1 = ctx.R4;
                // 0x804B68C: adds  r2, r5, #0
                {
                    uint _a = ctx.R5, _b = 0u, _r = _a + _b;
                    ctx.N = ((int)_r < 0); ctx.Z = (_r == 0); ctx.C = (_r < _a);
                    ctx.V = ((int)((_a ^ _r) & (_b ^ _r)) < 0);
                    ctx.R2 = _r;
                }
                // 0x804B68E: mov   r3, r9
                ctx.R3 = ctx.R9;
                // 0x804B690: bl AssignRandomGridCellConnections_thumb_start
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804B695;
                Funcs.AssignRandomGridCellConnections(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804B694)) return;
                // 0x804B694: str   r6, [sp]
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 2, 2, 0, 0);
                // This step gets the same fifth argument and a sixth argument of 0.
                AGBModern.Memory.Write32(ctx.R13 + 0x0, ctx.R6);
                // 0x804B696: mov   r0, #0
                ctx.R0 = 0u;
                // 0x804B698: str   r0, [sp, #4]
                AGBModern.Memory.Write32(ctx.R13 + 0x4, ctx.R0);
                // 0x804B69A: add   r0, sp, #8
                ctx.R0 = (ctx.R13 + 0x8);
                // 0x804B69C: mov   r1, r4
                ctx.R1 = ctx.R4;
                // 0x804B69E: adds  r2, r5, #0
                {
                    uint _a = ctx.R5, _b = 0u, _r = _a + _b;
                    ctx.N = ((int)_r < 0); ctx.Z = (_r == 0); ctx.C = (_r < _a);
                    ctx.V = ((int)((_a ^ _r) & (_b ^ _r)) < 0);
                    ctx.R2 = _r;
                }
                // 0x804B6A0: mov   r3, r8
                ctx.R3 = ctx.R8;
                // 0x804B6A2: bl CreateGridCellConnections_thumb_start
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804B6A7;
                Funcs.CreateGridCellConnections(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804B6A6)) return;
                // 0x804B6A6: str   r6, [sp]
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                // Only [sp] is rewritten here, so [sp+4] still holds the 0 stored for the previous
                // step.
                AGBModern.Memory.Write32(ctx.R13 + 0x0, ctx.R6);
                // 0x804B6A8: add   r0, sp, #8
                ctx.R0 = (ctx.R13 + 0x8);
                // 0x804B6AA: mov   r1, r4
                ctx.R1 = ctx.R4;
                // 0x804B6AC: adds  r2, r5, #0
                {
                    uint _a = ctx.R5, _b = 0u, _r = _a + _b;
                    ctx.N = ((int)_r < 0); ctx.Z = (_r == 0); ctx.C = (_r < _a);
                    ctx.V = ((int)((_a ^ _r) & (_b ^ _r)) < 0);
                    ctx.R2 = _r;
                }
                // 0x804B6AE: mov   r3, r8
                ctx.R3 = ctx.R8;
                // 0x804B6B0: bl EnsureConnectedGrid_thumb_start
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804B6B5;
                Funcs.EnsureConnectedGrid(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804B6B4)) return;
                // 0x804B6B4: mov   r0, r9
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R0 = ctx.R9;
                // 0x804B6B6: ldrb  r3, [r0, #9]
                ctx.R3 = AGBModern.Memory.Read8(ctx.R0 + 0x9, 471931937u);
                // 0x804B6B8: add   r0, sp, #8
                ctx.R0 = (ctx.R13 + 0x8);
                // 0x804B6BA: mov   r1, r4
                ctx.R1 = ctx.R4;
                // 0x804B6BC: adds  r2, r5, #0
                {
                    uint _a = ctx.R5, _b = 0u, _r = _a + _b;
                    ctx.N = ((int)_r < 0); ctx.Z = (_r == 0); ctx.C = (_r < _a);
                    ctx.V = ((int)((_a ^ _r) & (_b ^ _r)) < 0);
                    ctx.R2 = _r;
                }
                // 0x804B6BE: bl GenerateMazeRoom_thumb_start
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804B6C3;
                Funcs.GenerateMazeRoom(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804B6C2)) return;
                // 0x804B6C2: ldr   r0, =0x0202F1B0
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                // This is a signed halfword at a fixed address, so stored values of 0x8000 and up
                // arrive negative.
                ctx.R0 = 0x0202F1B0u;
                // 0x804B6C4: mov   r1, #0
                ctx.R1 = 0u;
                // 0x804B6C6: ldrsh r3, [r0, r1]
                ctx.R3 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 471931937u);
                // 0x804B6C8: add   r0, sp, #8
                ctx.R0 = (ctx.R13 + 0x8);
                // 0x804B6CA: mov   r1, r4
                ctx.R1 = ctx.R4;
                // 0x804B6CC: adds  r2, r5, #0
                {
                    uint _a = ctx.R5, _b = 0u, _r = _a + _b;
                    ctx.N = ((int)_r < 0); ctx.Z = (_r == 0); ctx.C = (_r < _a);
                    ctx.V = ((int)((_a ^ _r) & (_b ^ _r)) < 0);
                    ctx.R2 = _r;
                }
                // 0x804B6CE: bl GenerateKecleonShop_thumb_start
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804B6D3;
                Funcs.GenerateKecleonShop(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804B6D2)) return;
                // 0x804B6D2: ldr   r0, =0x0202F1B2
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                // This is the signed halfword two bytes past the previous one, loaded in the same
                // way.
                ctx.R0 = 0x0202F1B2u;
                // 0x804B6D4: mov   r1, #0
                ctx.R1 = 0u;
                // 0x804B6D6: ldrsh r3, [r0, r1]
                ctx.R3 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 471931937u);
                // 0x804B6D8: add   r0, sp, #8
                ctx.R0 = (ctx.R13 + 0x8);
                // 0x804B6DA: mov   r1, r4
                ctx.R1 = ctx.R4;
                // 0x804B6DC: adds  r2, r5, #0
                {
                    uint _a = ctx.R5, _b = 0u, _r = _a + _b;
                    ctx.N = ((int)_r < 0); ctx.Z = (_r == 0); ctx.C = (_r < _a);
                    ctx.V = ((int)((_a ^ _r) & (_b ^ _r)) < 0);
                    ctx.R2 = _r;
                }
                // 0x804B6DE: bl GenerateMonsterHouse_thumb_start
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804B6E3;
                Funcs.GenerateMonsterHouse(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804B6E2)) return;
                // 0x804B6E2: mov   r0, r9
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R0 = ctx.R9;
                // 0x804B6E4: ldrb  r3, [r0, #0x13]
                ctx.R3 = AGBModern.Memory.Read8(ctx.R0 + 0x13, 471931937u);
                // 0x804B6E6: add   r0, sp, #8
                ctx.R0 = (ctx.R13 + 0x8);
                // 0x804B6E8: mov   r1, r4
                ctx.R1 = ctx.R4;
                // 0x804B6EA: adds  r2, r5, #0
                {
                    uint _a = ctx.R5, _b = 0u, _r = _a + _b;
                    ctx.N = ((int)_r < 0); ctx.Z = (_r == 0); ctx.C = (_r < _a);
                    ctx.V = ((int)((_a ^ _r) & (_b ^ _r)) < 0);
                    ctx.R2 = _r;
                }
                // 0x804B6EC: bl GenerateExtraHallways_thumb_start
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804B6F1;
                Funcs.GenerateExtraHallways(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804B6F0)) return;
                // 0x804B6F0: add   r0, sp, #8
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Only r0 to r2 are set for the last two steps.
                ctx.R0 = (ctx.R13 + 0x8);
                // 0x804B6F2: mov   r1, r4
                ctx.R1 = ctx.R4;
                // 0x804B6F4: adds  r2, r5, #0
                {
                    uint _a = ctx.R5, _b = 0u, _r = _a + _b;
                    ctx.N = ((int)_r < 0); ctx.Z = (_r == 0); ctx.C = (_r < _a);
                    ctx.V = ((int)((_a ^ _r) & (_b ^ _r)) < 0);
                    ctx.R2 = _r;
                }
                // 0x804B6F6: bl GenerateRoomImperfections_thumb_start
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804B6FB;
                Funcs.GenerateRoomImperfections(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804B6FA)) return;
                // 0x804B6FA: add   r0, sp, #8
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = (ctx.R13 + 0x8);
                // 0x804B6FC: mov   r1, r4
                ctx.R1 = ctx.R4;
                // 0x804B6FE: adds  r2, r5, #0
                {
                    uint _a = ctx.R5, _b = 0u, _r = _a + _b;
                    ctx.N = ((int)_r < 0); ctx.Z = (_r == 0); ctx.C = (_r < _a);
                    ctx.V = ((int)((_a ^ _r) & (_b ^ _r)) < 0);
                    ctx.R2 = _r;
                }
                // 0x804B700: bl GenerateSecondaryStructures_thumb_start
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804B705;
                Funcs.GenerateSecondaryStructures(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804B704)) return;
                // 0x804B704: mov   r3, #229
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 0, 2, 1, 2);
                // 229 << 5 = 7328 = 0x1CA0, which is exactly the frame reserved at entry. Both
                // values must change together or the pops read the wrong slots.
                ctx.R3 = 229u;
                // 0x804B706: lsl   r3, #5
                {
                    uint _v = ctx.R3, _r = _v << 5;
                    // Carry takes bit 27, the last bit shifted out by a 5-bit shift.
                    ctx.N = ((_r & 0x80000000u) != 0); ctx.Z = (_r == 0); ctx.C = ((_v & 0x08000000u) != 0);
                    ctx.R3 = _r;
                }
                // 0x804B708: add   sp, r3
                ctx.R13 = (ctx.R13 + ctx.R3);
                // 0x804B70A: pop   {r3, r4}
                {
                    // The saved r8 and r9 come back through r3 and r4, undoing the entry sequence
                    // in reverse.
                    uint _a = ctx.R13, _addr = _a;
                    ctx.R3 = AGBModern.Memory.Read32(_addr + 0x0, 1184974497u);
                    ctx.R4 = AGBModern.Memory.Read32(_addr + 0x4, 1184974497u);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_addr, 2);
                    ctx.R13 = _a + 8;
                }
                // 0x804B70C: mov   r8, r3
                ctx.R8 = ctx.R3;
                // 0x804B70E: mov   r9, r4
                ctx.R9 = ctx.R4;
                // 0x804B710: pop   {r4, r5, r6}
                {
                    uint _a = ctx.R13, _addr = _a;
                    ctx.R4 = AGBModern.Memory.Read32(_addr + 0x0, 1191200512u);
                    ctx.R5 = AGBModern.Memory.Read32(_addr + 0x4, 1191200512u);
                    ctx.R6 = AGBModern.Memory.Read32(_addr + 0x8, 1191200512u);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_addr, 3);
                    ctx.R13 = _a + 12;
                }
                // 0x804B712: pop   {r0}
                {
                    // r0 receives the saved return address, so on exit r0 holds that address
                    // rather than any result from the steps.
                    uint _addr = ctx.R13, _value = AGBModern.Memory.Read32(_addr, 0u);
                    ctx.R0 = _value;
                    ctx.R13 = _addr + 4;
                    uint _target = _value;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_target, (_target & 1) != 0);
                    // If the address matches the one this call was entered with, execution leaves
                    // the C# method normally. Any other target is dispatched instead.
                    if ((_target & 0xFFFFFFFEu) != unwindTo) {
                        // A target inside this body after the first instruction raises an error.
                        // The entry 0x804B634 lies outside the range, so a jump there goes through
                        // IndirectJump.
                        if ((_target & 0xFFFFFFFEu) >= 0x0804B636 && (_target & 0xFFFFFFFEu) < 0x0804B72C) throw LibRecomp.Recomp.JumpError("GenerateStandardFloor", 0x0804B714, _target);
                        LibRecomp.Recomp.IndirectJump(ctx, _target);
                        return;
                    }
                }
                // 0x804B714: bx    r0
            }
        }
    }
}
