/*
 * Tears down the menu block whose pointer is kept at 0x203b31c, and just returns when that pointer
 * is zero. Otherwise it copies 24 bytes from 0x80e07ec into the window slot picked by the index at
 * offset 0x64 and calls ResetUnusedInputStruct. It then shows the windows at offset 0x6c, frees
 * the block with MemoryFree, and finally stores zero back at 0x203b31c. Because zeroing comes
 * last, a repeated call finds a null pointer and does nothing.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8030480(RecompContext ctx) {
            // Return address without the Thumb bit, checked by the final jump to detect an
            // ordinary return.
            uint _lr_thumb = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(2, 2, 1, 2, 0);
            if (Cycles >= NextEvent) { HandleEvents(ctx); }
            // push {r4, r5, lr}
            { uint __tmp0 = ctx.R13 - 12;
            Write32(__tmp0, ctx.R4);
            Write32(__tmp0 + 4, ctx.R5);
            Write32(__tmp0 + 8, ctx.R14);
            Cycles -= SequentialSaving(__tmp0, 3); }
            ctx.R13 -= 12;
            // ldr r4, =0x203b31c
            ctx.R4 = 0x203b31cu;
            // ldr r2, [r4]
            ctx.R2 = Word(ctx.R4, 0xd017d017u);
            // cmp r2, #0
            { uint __tmp0 = ctx.R2; uint __tmp1 = __tmp0 - 0;
              ctx.N = (int)__tmp1 < 0;
              // A zero pointer sets Z and takes the empty branch, so the copy, free and clear
              // happen only for an allocated block.
              ctx.Z = __tmp1 == 0;
              ctx.C = __tmp0 >= 0;
              ctx.V = (int)((__tmp0 ^ 0) & (__tmp0 ^ __tmp1)) < 0; }
            // beq
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 4 + ROMFetch(5, 1, 3, 4, 2);
                // ldr r0, [r2, #0x64]
                ctx.R0 = Word(ctx.R2 + 0x64, 0x18091809u);
                // lsls r1, r0, #1
                ctx.R1 = ctx.R0 << 1;
                // adds r1, r1, r0
                ctx.R1 = ctx.R1 + ctx.R0;
                // lsls r1, r1, #3
                ctx.R1 = ctx.R1 << 3;
                // adds r1, r2, r1
                ctx.R1 = ctx.R2 + ctx.R1;
                // adds r1, #0x6c
                { uint __tmp0 = ctx.R1; uint __tmp1 = __tmp0 + 0x6c;
                // Slots are 24 bytes wide: index*2 + index, shifted left by 3, gives index*24. For
                // index 2 that is 6, then 48, so R1 = block + 48 + 0x6c.
                ctx.N = (int)__tmp1 < 0;
                ctx.Z = __tmp1 == 0;
                ctx.C = __tmp1 < __tmp0;
                ctx.V = (int)((__tmp0 ^ __tmp1) & (0x6c ^ __tmp1)) < 0;
                ctx.R1 = __tmp1; }
                // ldr r0, =0x80e07ec
                ctx.R0 = 0x80e07ecu;
                // ldm r0!, {r2, r3, r5}
                { uint __tmp0 = ctx.R0;
                // Two ldm/stm pairs move three words each, 24 bytes in all, filling exactly one
                // slot. The write-back leaves R0 and R1 advanced for the second pair.
                ctx.R2 = Read32(__tmp0, 0xc82cc82cu);
                ctx.R3 = Read32(__tmp0 + 4, 0xc82cc82cu);
                ctx.R5 = Read32(__tmp0 + 8, 0xc82cc82cu);
                Cycles -= SequentialSaving(__tmp0, 3);
                ctx.R0 = __tmp0 + 12; }
                // stm r1!, {r2, r3, r5}
                { uint __tmp0 = ctx.R1;
                Write32(__tmp0, ctx.R2);
                Write32(__tmp0 + 4, ctx.R3);
                Write32(__tmp0 + 8, ctx.R5);
                Cycles -= SequentialSaving(__tmp0, 3);
                ctx.R1 = __tmp0 + 12; }
                // ldm r0!, {r2, r3, r5}
                { uint __tmp0 = ctx.R0;
                ctx.R2 = Read32(__tmp0, 0xf7d4f7d4u);
                ctx.R3 = Read32(__tmp0 + 4, 0xf7d4f7d4u);
                ctx.R5 = Read32(__tmp0 + 8, 0xf7d4f7d4u);
                Cycles -= SequentialSaving(__tmp0, 3);
                ctx.R0 = __tmp0 + 12; }
                // stm r1!, {r2, r3, r5}
                { uint __tmp0 = ctx.R1;
                Write32(__tmp0, ctx.R2);
                Write32(__tmp0 + 4, ctx.R3);
                Write32(__tmp0 + 8, ctx.R5);
                Cycles -= SequentialSaving(__tmp0, 3);
                ctx.R1 = __tmp0 + 12; }
                // bl ResetUnusedInputStruct
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80304a5;
                Funcs.ResetUnusedInputStruct(ctx);
                // If unwinding is active and execution cannot resume at the return address, the
                // method exits here, before the block is freed or the pointer cleared.
                if (IsUnwinding && !TryResumeAt(0x080304a4)) { return; }
                Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                // ldr r0, [r4]
                ctx.R0 = Word(ctx.R4, 0x21012101u);
                // adds r0, #0x6c
                { uint __tmp0 = ctx.R0; uint __tmp1 = __tmp0 + 0x6c;
                ctx.C = __tmp1 < __tmp0;
                ctx.V = (int)((__tmp0 ^ __tmp1) & (0x6c ^ __tmp1)) < 0;
                ctx.R0 = __tmp1; }
                // movs r1, #1
                ctx.R1 = 1u;
                // movs r2, #1
                ctx.R2 = 1u;
                // movs sets N and Z from the value 1, so both are cleared. ShowWindows receives R0
                // = block + 0x6c, with R1 and R2 both 1.
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                // bl ShowWindows
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80304b1;
                Funcs.ShowWindows(ctx);
                if (IsUnwinding && !TryResumeAt(0x080304b0)) { return; }
                Cycles += 1 + ROMFetch(0, 0, 2, 0, 1);
                // ldr r0, [r4]
                ctx.R0 = Word(ctx.R4, 0xff9bff9bu);
                // bl MemoryFree
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80304b7;
                // MemoryFree gets the block pointer itself in R0, reloaded from 0x203b31c just
                // before. The stored pointer is cleared only after this call.
                Funcs.MemoryFree(ctx);
                if (IsUnwinding && !TryResumeAt(0x080304b6)) { return; }
                // movs r0, #0
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.N = (int)ctx.R0 < 0;
                // R0 = 0 is then written at 0x203b31c, so later readers of that pointer see no
                // block.
                ctx.Z = ctx.R0 == 0;
                // str r0, [r4]
                Write32(ctx.R4, ctx.R0);
            }
            // pop {r4, r5, pc}
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            { uint __tmp0 = ctx.R13;
            ctx.R4 = Read32(__tmp0, 0x47004700u);
            ctx.R5 = Read32(__tmp0 + 4, 0x47004700u);
            Cycles -= SequentialSaving(__tmp0, 2);
            ctx.R13 = __tmp0 + 8; }
            { uint __tmp0 = ctx.R13;
            // The popped LR in R0 is the jump target. A match with the caller's address returns
            // normally, a target inside 0x08030482 up to 0x080304c8 throws JumpError, and any
            // other target goes through IndirectJump.
            ctx.R0 = Read32(__tmp0, 0xb31cb31cu);
            ctx.R13 = __tmp0 + 4; }
            { uint __dest = ctx.R0; Cycles += JumpCycles(__dest, (__dest & 0x1) != 0); if ((__dest & ~0x1u) != _lr_thumb) { if ((__dest & ~0x1u) >= 0x08030482 && (__dest & ~0x1u) < 0x080304c8) throw JumpError("sub_8030480", 0x080304be, __dest); IndirectJump(ctx, __dest); }}
        }
    }
}
