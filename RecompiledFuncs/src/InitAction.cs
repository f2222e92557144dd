/*
 * Sets up a record whose address arrives in R0, holding that address in R4 for the whole method.
 * It clears and seeds fields at fixed offsets and has sub_809D520 mark the halfword at offset 12.
 * It then zeroes four words at offsets 20 to 32 and runs InitScriptData on two blocks at offsets
 * 36 and 132. Each step adds to Scheduler.Cycles, and due events run through Recomp.HandleEvents
 * once the count reaches Scheduler.NextEvent. R4 and the return address sit on the stack at R13
 * for the whole body and are restored at the end.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        public static void InitAction(RecompContext ctx) {
            // The return address seen on entry, with the Thumb bit cleared. The final pop is
            // compared with it to choose between a plain C# return and an indirect jump.
            uint jumpTarget = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 4, 3, 3, 0); // push {r4,r14}
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint stackPointer = ctx.R13;
            uint pushAddress = stackPointer - 8;
            Memory.Write32(pushAddress, ctx.R4);
            Memory.Write32(pushAddress + 4, ctx.R14);
            // Two words are stored, so the sequential-access saving for the second one is taken
            // back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddress, 2);
            ctx.R13 = stackPointer - 8;
            // R4 keeps the record pointer across all three calls below, since none of the called
            // methods shown writes R4. R0 is reloaded from R4 before each call because the callees
            // overwrite it.
            ctx.R4 = ctx.R0;
            ctx.R0 = 0;
            // Zero the words at offsets 0 and 4, then store 0xFFFF as a halfword at offset 16 and
            // 0xFF as a byte at offset 18.
            Memory.Write32(ctx.R4, ctx.R0);
            Memory.Write32(ctx.R4 + 4, ctx.R0);
            ctx.R0 = 65535U;
            Memory.Write16(ctx.R4 + 16, (ushort)ctx.R0);
            ctx.R0 = 255;
            Memory.Write8(ctx.R4 + 18, (byte)ctx.R0);
            ctx.R0 = ctx.R4;
            {
                // A flag-setting add of 12, so sub_809D520 receives the address of the halfword at
                // offset 12 of the record.
                uint nx = ctx.R0 + 12;
                ctx.N = ((int)nx < 0);
                ctx.Z = (nx == 0U);
                ctx.C = (nx < ctx.R0);
                ctx.V = ((int)((ctx.R0 ^ nx) & (12 ^ nx)) < 0);
                ctx.R0 = nx;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl sub_809d520
            // R14 gets the next instruction's address with the Thumb bit set (0x809d5d3). If the
            // call ends while the runtime is unwinding, TryResumeAt is asked for the same address
            // without that bit (0x809d5d2), and a false answer abandons the rest of this method.
            ctx.R14 = 0x809d5d3;
            Funcs.sub_809D520(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809d5d2)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R2 = 0;
            ctx.R1 = 3;
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 32;
            // Stores zero at R0, then steps down 4 bytes. R1 counts 3, 2, 1, 0, and the loop ends
            // when it goes to -1, so the words at offsets 32, 28, 24 and 20 are cleared. V is
            // always false here because the compare is against zero, so N alone ends the loop.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                {
                    uint val = ctx.R2;
                    uint addr = ctx.R0;
                    Memory.Write32(addr, val);
                }
                ctx.R0 = ctx.R0 - 4;
                ctx.R1 = ctx.R1 - 1;
                {
                    uint nx = ctx.R1 - 0;
                    ctx.N = ((int)nx < 0);
                    ctx.V = ((int)((ctx.R1 ^ 0) & (ctx.R1 ^ nx)) < 0);
                    if (ctx.N != ctx.V) {
                        break;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // b script_struct_loop
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // add r0, r4, #36
            ctx.R0 = ctx.R4;
            {
                // First script block at offset 36. InitScriptData writes up to byte 95 of its
                // block, so the second block at 132 (36 + 96) starts right after it.
                uint nx = ctx.R0 + 36U;
                ctx.N = ((int)nx < 0);
                ctx.Z = (nx == 0U);
                ctx.C = (nx < ctx.R0);
                ctx.V = ((int)((ctx.R0 ^ nx) & (36 ^ nx)) < 0);
                ctx.R0 = nx;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl InitScriptData
            ctx.R14 = 0x809d5ed;
            Funcs.InitScriptData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809d5ec)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // add r0, r4, #132
            ctx.R0 = ctx.R4;
            {
                uint nx = ctx.R0 + 132U;
                ctx.N = ((int)nx < 0);
                ctx.Z = (nx == 0U);
                ctx.C = (nx < ctx.R0);
                ctx.V = ((int)((ctx.R0 ^ nx) & (132 ^ nx)) < 0);
                ctx.R0 = nx;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl InitScriptData
            ctx.R14 = 0x809d5f5;
            Funcs.InitScriptData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809d5f4)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1); // pop {r4}; pop {r0}
            uint popStackPointer = ctx.R13;
            uint popAddress = popStackPointer;
            // Restore R4, then pop the return address into R0. This method passes no result back
            // in R0.
            ctx.R4 = Memory.Read32(popAddress, 0x47004700U);
            ctx.R13 = popStackPointer + 4;
            uint returnStackPointer = ctx.R13;
            uint returnSlot = returnStackPointer;
            ctx.R0 = Memory.Read32(returnSlot, 0U);
            ctx.R13 = returnStackPointer + 4;
            {
                uint targetAddress = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1) != 0); // possible thumb switch: (targetAddress & 1) != 0
                // A mismatch means the stack held a different return address. Targets inside this
                // method's own address range raise Recomp.JumpError; any other target goes to
                // Recomp.IndirectJump.
                if ((targetAddress & ~1U) != jumpTarget) {
                    if ((targetAddress & ~1U) >= 0x809d5ba && (targetAddress & ~1U) < 0x809d600) {
                        throw Recomp.JumpError("InitAction", 0x809d5f8, targetAddress);
                    }
                    Recomp.IndirectJump(ctx, targetAddress);
                }
            }
        }
    }
}
