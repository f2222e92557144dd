using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Sets the bytes at offsets 0xcc to 0xcf of the menu block to 1, 0, 8 and 0. It then sizes
        /// the active window slot from CalcEntriesTotalHeight and shows the windows. The block
        /// pointer at 0x203b31c is read again before every access.
        /// </summary>
        public static void sub_80304C8(RecompContext ctx) {
            uint _lr_thumb = ctx.R14 & ~1u;
            Cycles += 7 + ROMFetch(7, 6, 6, 6, 1);
            if (Cycles >= NextEvent) { HandleEvents(ctx); }
            // push {r4, lr}
            { uint __tmp0 = ctx.R13 - 8;
            Write32(__tmp0, ctx.R4);
            Write32(__tmp0 + 4, ctx.R14);
            Cycles -= SequentialSaving(__tmp0, 2); }
            ctx.R13 -= 8;
            // ldr r4, =0x203b31c
            ctx.R4 = 0x203b31cu;
            // ldr r0, [r4]
            ctx.R0 = Word(ctx.R4, 0x22002200u);
            // adds r0, #0xcc
            ctx.R0 = ctx.R0 + 0xCC;
            // movs r2, #0
            ctx.R2 = 0u;
            // movs r1, #1
            ctx.R1 = 1u;
            // strb r1, [r0]
            Write8(ctx.R0, (byte)ctx.R1);
            // ldr r0, [r4]
            ctx.R0 = Word(ctx.R4, 0x70027002u);
            // adds r0, #0xcd
            ctx.R0 = ctx.R0 + 0xCD;
            // strb r2, [r0]
            Write8(ctx.R0, (byte)ctx.R2);
            // ldr r0, [r4]
            ctx.R0 = Word(ctx.R4, 0x21082108u);
            // adds r0, #0xce
            ctx.R0 = ctx.R0 + 0xCE;
            // movs r1, #8
            ctx.R1 = 8u;
            // strb r1, [r0]
            Write8(ctx.R0, (byte)ctx.R1);
            // ldr r0, [r4]
            ctx.R0 = Word(ctx.R4, 0x70027002u);
            // adds r0, #0xcf
            ctx.R0 = ctx.R0 + 0xCF;
            // strb r2, [r0]
            Write8(ctx.R0, (byte)ctx.R2);
            // ldr r0, [r4]
            ctx.R0 = Word(ctx.R4, 0x21002100u);
            // adds r0, #0x4a
            { uint __tmp0 = ctx.R0; uint __tmp1 = __tmp0 + 0x4A;
            // N and Z are not computed here because movs r1, #0xc sets them before the call.
            ctx.C = __tmp1 < __tmp0;
            ctx.V = (int)((__tmp0 ^ __tmp1) & (0x4A ^ __tmp1)) < 0;
            ctx.R0 = __tmp1; }
            // movs r1, #0
            ctx.R1 = 0u;
            // ldrsh r0, [r0, r1]
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0xf7d9f7d9u);
            // movs r1, #0xc
            ctx.R1 = 12u;
            // CalcEntriesTotalHeight receives the sign-extended halfword at offset 0x4a in r0 and
            // 12 in r1.
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            // bl CalcEntriesTotalHeight
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80304f9;
            Funcs.CalcEntriesTotalHeight(ctx);
            if (IsUnwinding && !TryResumeAt(0x080304f8)) { return; }
            // The result h plus 2, cut to 16 bits, goes to slot offset 0x0e (0x7a - 0x6c), and h
            // plus 4 goes to slot offset 0x10. The slot sits at base + 0x6c + index * 24, with the
            // index at 0x64. For h = 40 and index 1, 42 is written at base + 0x92 and 44 at base +
            // 0x94.
            Cycles += 3 + ROMFetch(13, 2, 4, 2, 1);
            // adds r0, #2
            ctx.R0 = ctx.R0 + 2;
            // lsls r0, r0, #0x10
            ctx.R0 = ctx.R0 << 0x10;
            // ldr r2, [r4]
            ctx.R2 = Word(ctx.R4, 0x00590059u);
            // ldr r3, [r2, #0x64]
            ctx.R3 = Word(ctx.R2 + 0x64, 0x18c918c9u);
            // lsls r1, r3, #1
            ctx.R1 = ctx.R3 << 1;
            // adds r1, r1, r3
            ctx.R1 = ctx.R1 + ctx.R3;
            // lsls r1, r1, #3
            ctx.R1 = ctx.R1 << 3;
            // adds r1, r2, r1
            ctx.R1 = ctx.R2 + ctx.R1;
            // adds r1, #0x7a
            ctx.R1 = ctx.R1 + 0x7A;
            // asrs r3, r0, #0x10
            ctx.R3 = (uint)((int)ctx.R0 >> 0x10);
            // lsrs r0, r0, #0x10
            ctx.R0 = ctx.R0 >> 0x10;
            // strh r0, [r1]
            Write16(ctx.R1, (ushort)ctx.R0);
            // ldr r1, [r2, #0x64]
            ctx.R1 = Word(ctx.R2 + 0x64, 0x18401840u);
            // lsls r0, r1, #1
            ctx.R0 = ctx.R1 << 1;
            // adds r0, r0, r1
            ctx.R0 = ctx.R0 + ctx.R1;
            // lsls r0, r0, #3
            ctx.R0 = ctx.R0 << 3;
            // adds r2, r2, r0
            ctx.R2 = ctx.R2 + ctx.R0;
            // adds r3, #2
            ctx.R3 = ctx.R3 + 2;
            // adds r2, #0x7c
            { uint __tmp0 = ctx.R2; uint __tmp1 = __tmp0 + 0x7C;
            ctx.N = (int)__tmp1 < 0;
            ctx.Z = __tmp1 == 0;
            ctx.C = __tmp1 < __tmp0;
            ctx.V = (int)((__tmp0 ^ __tmp1) & (0x7C ^ __tmp1)) < 0;
            ctx.R2 = __tmp1; }
            // strh r3, [r2]
            Write16(ctx.R2, (ushort)ctx.R3);
            // bl ResetUnusedInputStruct
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8030525;
            Funcs.ResetUnusedInputStruct(ctx);
            if (IsUnwinding && !TryResumeAt(0x08030524)) { return; }
            Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            // ldr r0, [r4]
            ctx.R0 = Word(ctx.R4, 0x21012101u);
            // adds r0, #0x6c
            { uint __tmp0 = ctx.R0; uint __tmp1 = __tmp0 + 0x6c;
            // The pointer is read again because ResetUnusedInputStruct may have changed r0.
            // ShowWindows then receives base + 0x6c, 1 and 1.
            ctx.C = __tmp1 < __tmp0;
            ctx.V = (int)((__tmp0 ^ __tmp1) & (0x6c ^ __tmp1)) < 0;
            ctx.R0 = __tmp1; }
            // movs r1, #1
            ctx.R1 = 1u;
            // movs r2, #1
            ctx.R2 = 1u;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            // bl ShowWindows
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8030531;
            Funcs.ShowWindows(ctx);
            if (IsUnwinding && !TryResumeAt(0x08030530)) { return; }
            // pop {r4, pc}
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            { uint __tmp0 = ctx.R13;
            ctx.R4 = Read32(__tmp0, 0x47004700u);
            ctx.R13 = __tmp0 + 4; }
            { uint __tmp0 = ctx.R13;
            ctx.R0 = Read32(__tmp0, 0u);
            ctx.R13 = __tmp0 + 4; }
            { uint __dest = ctx.R0; Cycles += JumpCycles(__dest, (__dest & 0x1) != 0); if ((__dest & ~0x1u) != _lr_thumb) { if ((__dest & ~0x1u) >= 0x080304ca && (__dest & ~0x1u) < 0x0803053c) throw JumpError("sub_80304C8", 0x08030534, __dest); IndirectJump(ctx, __dest); }}
        }
    }
}
