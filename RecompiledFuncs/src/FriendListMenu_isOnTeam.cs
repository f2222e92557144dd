/*
 * Decides a yes/no answer for the record pointed to by R0 and returns it in R0 as 1 or 0. A
 * nonzero byte at offset 2 gives 0. Otherwise a byte at offset 4 other than 0x41 gives 1. When
 * that byte is 0x41, the answer comes from CheckQuest called with R0 = 8: 1 if the low byte of its
 * result is nonzero, else 0. Only the return address is pushed, so R1 and R2 serve as scratch.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void FriendListMenu_isOnTeam(LibRecomp.RecompContext ctx)
        {
            // Kept so the address popped at the end can be compared with it.
            var __return_address = ctx.R14;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, unchecked(0), unchecked(1));
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            {
                var old_sp = ctx.R13;
                Memory.Write32(unchecked((uint)(old_sp - 4)), ctx.R14);
                ctx.R13 = (uint)(old_sp - 4);
            }
            // R0 is freed for the loaded bytes, so the record pointer moves to R1; both later
            // loads read from it.
            ctx.R1 = unchecked(ctx.R0);
            ctx.R0 = Memory.Read8(unchecked(ctx.R1 + 2), 0xD10CD10C);
            {
                var tmp0 = ctx.R0;
                var tmp1 = 0u;
                var tmp2 = unchecked(tmp0 - tmp1);
                ctx.Z = tmp2 == 0;
                ctx.C = tmp0 >= tmp1;
                ctx.V = unchecked((int)((tmp0 ^ tmp1) & (tmp0 ^ tmp2))) < 0;
            }
            var returnOne = false;
            // A nonzero byte at offset 2 skips every other test and ends with R0 = 0.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, unchecked(0), unchecked(1));
                // R2 acts as a flag: 1 only when the byte at offset 4 equals 0x41 (65).
                ctx.R2 = unchecked(0);
                ctx.R0 = Memory.Read8(unchecked(ctx.R1 + 4), 0xD100D100);
                ctx.Z = unchecked(ctx.R0 - 0x41) == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    ctx.R2 = unchecked(1);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                {
                    var tmp0 = ctx.R2;
                    var tmp1 = 0u;
                    var tmp2 = unchecked(tmp0 - tmp1);
                    ctx.Z = tmp2 == 0;
                    ctx.C = tmp0 >= tmp1;
                    ctx.V = unchecked((int)((tmp0 ^ tmp1) & (tmp0 ^ tmp2))) < 0;
                }
                // The sense is inverted: a zero flag, meaning the byte at offset 4 was not 0x41,
                // yields 1 without calling CheckQuest.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    returnOne = true;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    ctx.R0 = unchecked(0x08);
                    ctx.N = unchecked((int)ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    // Calls CheckQuest with R0 = 8; if Recomp is unwinding and cannot resume at
                    // 0x08025EE2, the method returns before popping its frame.
                    ctx.R14 = 0x08025EE3;
                    Funcs.CheckQuest(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08025EE2))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    // Shifting left by 24 keeps only the low byte for the zero test: a result of
                    // 0x100 counts as zero and gives 0, while 0x01 gives 1.
                    ctx.R0 = unchecked(ctx.R0 << 24);
                    {
                        var tmp0 = ctx.R0;
                        var tmp1 = 0u;
                        var tmp2 = unchecked(tmp0 - tmp1);
                        ctx.Z = tmp2 == 0;
                        ctx.C = tmp0 >= tmp1;
                        ctx.V = unchecked((int)((tmp0 ^ tmp1) & (tmp0 ^ tmp2))) < 0;
                    }
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                        returnOne = true;
                    }
                }
            }
            // R0 carries the answer, and N and Z are set to match it.
            if (returnOne)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                ctx.R0 = unchecked(1);
                ctx.N = unchecked((int)ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                ctx.R0 = unchecked(0);
                ctx.N = unchecked((int)ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, unchecked(0), 1, unchecked(0), unchecked(1));
            {
                // Pops the saved return address into R1, overwriting the record pointer; the
                // answer stays in R0.
                var old_sp = ctx.R13;
                ctx.R1 = Memory.Read32(unchecked((uint)old_sp), 0);
                ctx.R13 = (uint)(old_sp + 4);
            }
            var target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A target differing from the entry R14 (bit 0 ignored) that lies from 0x08025EC6 up
            // to but not including 0x08025EF2 raises a JumpError; other targets go through
            // Recomp.IndirectJump.
            if ((target & ~1u) != (__return_address & ~1u))
            {
                if (unchecked((target & ~1u) - 0x08025EC6) < 44)
                {
                    throw Recomp.JumpError("FriendListMenu_isOnTeam", 0x08025EF0, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
