/*
 * Resets an object whose address arrives in R0. The word at offset 4 becomes 0xFFFFFFFF and the
 * byte at offset 84 becomes 0. A nonzero word at offset 184 is passed to CloseEffectFile, then
 * cleared to 0. R4 and R5 carry the offset-184 address and the zero across that call; they are
 * pushed on entry and restored before the return.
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
        public static void sub_800DCA8(RecompContext ctx) {
            uint ret = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(5, 3, 4, 0, 1);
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
            // 0 - 1 gives 0xFFFFFFFF for the word at offset 4; R1 is then reused for the address
            // of offset 84.
            ctx.R1 = 1;
            ctx.R1 = 0 - ctx.R1;
            Write32(ctx.R0 + 4u, ctx.R1);
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 + 84;
            ctx.R5 = 0;
            {
                uint address = ctx.R1 + 0u;
                Write8(address, (byte)(ctx.R5));
            }
            ctx.R4 = ctx.R0;
            ctx.R4 = ctx.R4 + 184;
            // The word at offset 184 stays in R0, so when it is nonzero it becomes
            // CloseEffectFile's argument. When it is 0, the call and the clearing store are both
            // skipped.
            ctx.R0 = Loads.Word(ctx.R4, 0xD002D002);
            uint op0 = ctx.R0;
            uint op1_0 = 0;
            {
                uint result = op0 - op1_0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = op0 >= op1_0;
                ctx.V = ((int)((op0 ^ op1_0) & (op0 ^ result)) < 0);
            }
            if(ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134274247;
                Funcs.CloseEffectFile(ctx);
                if(IsUnwinding && !TryResumeAt(134274246)) return;
                Cycles += ROMFetch(0, 1, 0, 0, 0);
                // The word is cleared only after CloseEffectFile has returned, using R5, which was
                // set to 0 before the call.
                Write32(ctx.R4, ctx.R5);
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
                // The return target is popped into R0, so R0 carries no result back. A mismatched
                // target within 36 bytes from 134274218 throws JumpError; other targets go to
                // IndirectJump.
                ctx.R0 = Read32(addr, 0);
                ctx.R13 = address + 4;
            }
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1) != 0);
            if((target & ~1u) != ret) {
                if((target & ~1u) - 134274218u < 36u) throw JumpError("sub_800DCA8", 134274252, target);
                IndirectJump(ctx, target); return;
            }
        }
    }
}
