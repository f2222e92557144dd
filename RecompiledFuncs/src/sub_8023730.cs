/*
 * Reads the word at offset 4 of the structure whose address is stored at 0x03001b5c and dispatches
 * on it: 1 calls sub_8023758, 2 calls sub_80237E0, and any other value does nothing. It is called
 * by sub_80236A4 after that routine has filled the halfword list at offset 12 of the same
 * structure and stored the list's count at offset 8. sub_8023758 sorts that list. Only the link
 * register is saved, and R0 is overwritten by the popped return address, so no result is handed
 * back in it.
 */
namespace RecompiledFuncs;

using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

public unsafe partial class Funcs {
    public static partial class Original {
        public static void sub_8023730(RecompContext ctx) {
            // Caller's return address without the Thumb bit, used to recognise the ordinary return
            // at the end.
            ulong ret = ctx.R14 & ~(uint)1u;
            // 0x08023730: push {lr}
            Scheduler.Cycles += 3 + ROMFetch(2, 2, 1, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            Memory.Write32(ctx.R13 - 4u, ctx.R14);
            ctx.R13 -= 4u;
            // 0x08023732: ldr r0, =0x03001b5c
            ctx.R0 = 0x03001b5cu;
            // 0x08023734: ldr r0, [r0]
            ctx.R0 = Loads.Word(ctx.R0, 671164417u);
            // 0x08023736: ldr r0, [r0, #4]
            ctx.R0 = Loads.Word(ctx.R0 + 4u, 3490041861u);
            // 0x08023738: cmp r0, #1
            {
                uint a = ctx.R0;
                uint b = 1u;
                uint result = a - b;
                ctx.N = ((result & 0x80000000u) >> 31) != 0;
                ctx.Z = result == 0u;
                ctx.C = a >= b;
                ctx.V = ((((a ^ b) & (a ^ result)) & 0x80000000u) >> 31) != 0;
            }
            // 0x0802373A: beq 0x08023748
            if (ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // 0x08023748: bl sub_8023758
                ctx.R14 = 0x0802374Du;
                Funcs.sub_8023758(ctx);
                // If an unwind is in progress and execution cannot resume at 0x0802374C, the
                // function returns at once, before its stacked link register is popped.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802374Cu)) return;
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // 0x0802374C: b 0x08023752
            } else {
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                // 0x0802373C: cmp r0, #2
                {
                    uint a = ctx.R0;
                    uint b = 2u;
                    uint result = a - b;
                    ctx.N = ((result & 0x80000000u) >> 31) != 0;
                    ctx.Z = result == 0u;
                    ctx.C = a >= b;
                    ctx.V = ((((a ^ b) & (a ^ result)) & 0x80000000u) >> 31) != 0;
                }
                // 0x0802373E: beq 0x0802374e
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // 0x0802374E: bl sub_80237E0
                    ctx.R14 = 0x08023753u;
                    Funcs.sub_80237E0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08023752u)) return;
                } else {
                    // Any value other than 1 or 2, including 0, goes straight to the epilogue.
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // 0x08023740: b 0x08023752
                }
            }
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            // 0x08023752: pop {r0}
            ctx.R0 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4u;
            // 0x08023754: bx r0
            Scheduler.Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // Returns normally when the popped address matches ret; a target in
            // 0x08023732..0x08023755 raises JumpError, and any other target goes through
            // IndirectJump.
            if ((ctx.R0 & ~(uint)1u) != ret) {
                // mixed static and dynamic dispatch
                if ((ctx.R0 & ~(uint)1u) - 0x08023732u < 0x24u) throw JumpError("sub_8023730", 0x08023754u, ctx.R0);
                IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
