/*
 * Clears one entry of a table of 496-byte entries. The table base is read from a fixed word
 * address, and the 16-bit index in R0 is sign-extended and scaled to reach the entry. The entry
 * address stays in R4 across three calls: Log, then sub_80A74E4 with entry+368, then InitAction2
 * with entry+56. Finally 0xFFFF is stored at entry+2. The other functions shown read that halfword
 * signed and skip any entry holding -1.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void GroundLives_Delete(RecompContext ctx)
        {
            // The Thumb bit is cleared so the popped target can be compared against this value at
            // the end.
            uint sourceReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 3, 4, 0, 3);
            // Pending scheduler events are serviced once, after the entry cost is charged. No
            // later check appears in this method.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint spPush = ctx.R13;
            uint pushBase = spPush - 8u;
            // R4 is pushed because it carries the entry address across the calls. The refund
            // reflects the two-word sequential store.
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 2);
            ctx.R13 = spPush - 8u;
            ctx.R2 = ctx.R0;
            // Shifting left then arithmetically right by 16 sign-extends the low halfword, so
            // index 0xFFFF becomes -1.
            ctx.R2 = (uint)ctx.R2 << 16;
            ctx.R2 = (uint)((int)ctx.R2 >> 16);
            ctx.R1 = 50338692u;
            // (i<<5)-i is 31i, and <<4 makes it 496i. For index 2 this gives 62, then 992 bytes
            // past the base.
            ctx.R0 = ctx.R2 << 5;
            ctx.R0 = ctx.R0 - ctx.R2;
            ctx.R0 = ctx.R0 << 4;
            ctx.R1 = Loads.Word(ctx.R1, 1225345289u);
            {
                uint lhs = ctx.R1;
                uint rhs = ctx.R0;
                uint res = lhs + rhs;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R4 = res;
            }
            // R1 and R0 are the arguments for Log. R0 = 0 also sets N and Z as a flag-setting move
            // would.
            ctx.R1 = 135365012u;
            ctx.R0 = 0u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the resume point with its low bit set. If the context is unwinding and
            // TryResumeAt fails at that address with the bit cleared, the method returns at once,
            // without restoring the stack.
            ctx.R14 = 134907553u;
            Funcs.Log(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134907552)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // 184<<1 = 368, so sub_80A74E4 receives entry+368.
            ctx.R1 = 184u;
            ctx.R1 = ctx.R1 << 1;
            {
                uint lhs = ctx.R4;
                uint rhs = ctx.R1;
                uint res = lhs + rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R0 = res;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134907563u;
            Funcs.sub_80A74E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134907562)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R4 still holds the entry, so InitAction2 receives entry+56.
            ctx.R0 = ctx.R4;
            {
                uint lhs = ctx.R0;
                uint rhs = 56u;
                uint res = lhs + rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R0 = res;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134907571u;
            Funcs.InitAction2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134907570)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 1, 3, 1);
            // 65535 is stored as a halfword at entry+2. Read back signed, it is -1, the value the
            // sibling functions test before touching an entry.
            ctx.R0 = 65535u;
            Memory.Write16(ctx.R4 + 2u, (ushort)ctx.R0);
            uint sp0 = ctx.R13;
            // The pops restore R4, then load the saved link value into R0, so R0 carries that
            // address rather than a computed result.
            ctx.R4 = Memory.Read32(sp0, 1191200512u);
            ctx.R13 = sp0 + 4u;
            uint sp1 = ctx.R13;
            ctx.R0 = Memory.Read32(sp1, 461642628u);
            ctx.R13 = sp1 + 4u;
            {
                uint targetAddress = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1u) != 0u);
                // A target equal to the caller's return address ends the method normally. The
                // unsigned subtraction folds both bounds into one test, so a target inside the
                // 66-byte window starting at 134907526 throws JumpError. Any other target is
                // dispatched through IndirectJump.
                if ((targetAddress & ~1u) != sourceReturnAddress)
                {
                    if ((targetAddress & ~1u) - 134907526u < 66u) throw Recomp.JumpError("GroundLives_Delete", 134907578u, targetAddress);
                    Recomp.IndirectJump(ctx, targetAddress);
                }
            }
        }
    }
}
