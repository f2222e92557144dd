/*
 * Calls DisplayDungeonYesNoMessage_Async and checks the answer it leaves in R0. If the answer is
 * 1, it runs GetLeaderActionContainer, SetMonsterActionFields, GetLeader and SetUpDungeonExitData,
 * stores the answer byte through a pointer read from 0x0203B418, and returns 0 in R0. Any other
 * answer returns 1. Registers, flags and memory live in the shared context, and each step adds its
 * cost to the scheduler's Cycles counter. Before each call, R14 is set to an odd return address.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void AskToGiveUp(RecompContext ctx) {
            // The low bit is cleared so this value can be compared with the popped return address
            // at the end, which may carry the Thumb bit.
            uint returnAddr = ctx.R14 & ~1u;
            Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 2, 0); // thumb_n1n1n_prefetch + thumb_cb1_fa + thumb_n1n1n_prefetch
            // Pending scheduler events are serviced only here on entry, before any stack writes.
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint t0 = ctx.R13;
            uint t0_2 = t0 - 12;
            // Saves R4, R5 and R14 in ascending order below the old stack pointer, matching the
            // two-word pop and the one-word return load at the end.
            Write32(t0_2, ctx.R4);
            Write32(t0_2 + 4, ctx.R5);
            Write32(t0_2 + 8, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(t0_2, 3); // push {r4, r5, lr}: 3 sequential writes
            ctx.R13 = t0 - 12;
            ctx.R0 = 0x080FDEB8;
            ctx.R1 = Word(ctx.R0, 0x22002200);
            ctx.R0 = 0;
            { uint t = 0; ctx.N = (int)t < 0; ctx.Z = t == 0; ctx.R2 = t; }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // thumb_n1n_prefetch
            ctx.R14 = 0x0806520B;
            DisplayDungeonYesNoMessage_Async(ctx); // bl: 4 cycles
            // If an unwind is in progress and cannot continue at this call's return point (the R14
            // value minus its low bit), the routine returns at once and skips its epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806520A)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // thumb_n3n
            ctx.R5 = ctx.R0;
            { uint a = ctx.R5, b = 1, t = a - b; ctx.N = (int)t < 0; ctx.Z = t == 0; ctx.C = a >= b; ctx.V = (int)((a ^ b) & (a ^ t)) < 0; }
            // Flags come from R5 - 1, so Z is set only when R5 equals 1. For example, R5 = 1 gives
            // t = 0 and takes this path, while 0 or 2 go to the else path, which returns 1.
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // thumb_cb1_taken
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // thumb_n1n_prefetch
                ctx.R14 = 0x08065215;
                GetLeaderActionContainer(ctx); // bl: 4 cycles
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08065214)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // thumb_n3n
                { uint t = 46; ctx.N = (int)t < 0; ctx.Z = t == 0; ctx.R1 = t; }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // thumb_n1n_prefetch
                ctx.R14 = 0x0806521B;
                SetMonsterActionFields(ctx); // bl: 4 cycles
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806521A)) return;
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1); // thumb_1s_prefetch + thumb_n1n_prefetch + thumb_cb1_fa
                ctx.R4 = 0x21B;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // thumb_n1n_prefetch
                ctx.R14 = 0x08065221;
                GetLeader(ctx); // bl: 4 cycles
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08065220)) return;
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0); // thumb_1n_ptr
                // GetLeader's result moves to R2, while R0 takes R4 (0x21B) and R1 is zeroed, as
                // arguments for SetUpDungeonExitData.
                ctx.R2 = ctx.R0;
                { uint a = ctx.R4, b = 0, t = a + b; ctx.C = t < a; ctx.V = (int)((a ^ t) & (b ^ t)) < 0; ctx.R0 = t; }
                { uint t = 0; ctx.N = (int)t < 0; ctx.Z = t == 0; ctx.R1 = t; }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // thumb_n1n_prefetch
                ctx.R14 = 0x0806522B;
                SetUpDungeonExitData(ctx); // bl: 4 cycles
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806522A)) return;
                Cycles += 3 + CPUTiming.ROMFetch(3, 3, 2, 2, 1); // thumb_n1n2s_ptr + thumb_n1n_prefetch + thumb_cb1_fa
                ctx.R0 = 0x0203B418;
                // Loads the pointer stored at 0x0203B418; the answer byte from R5 is then written
                // at that pointer plus 0x654.
                ctx.R0 = Word(ctx.R0, 0x18401840); // ldr
                ctx.R1 = 0x654;
                { uint a = ctx.R0, b = ctx.R1, t = a + b; ctx.C = t < a; ctx.V = (int)((a ^ t) & (b ^ t)) < 0; ctx.R0 = t; }
                Write8(ctx.R0, (byte)ctx.R5); // strb Rs,[Ra,Ro]
                { uint t = 0; ctx.N = (int)t < 0; ctx.Z = t == 0; ctx.R0 = t; }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // thumb_n1n_prefetch
            } else {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // thumb_cb1_not_taken
                { uint t = 1; ctx.N = (int)t < 0; ctx.Z = t == 0; ctx.R0 = t; }
            }
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1); // thumb_pop_prefetch: 2 jmp + 1 prefetch + 1 fa
            uint sp = ctx.R13;
            uint sp2 = sp;
            ctx.R4 = Read32(sp2, 0x47084708);
            ctx.R5 = Read32(sp2 + 4, 0x47084708);
            Cycles -= CPUTiming.SequentialSaving(sp2, 2); // pop {r4, r5}: 2 sequential reads
            ctx.R13 = sp + 8;
            uint sp3 = ctx.R13;
            uint sp4 = sp3;
            // The return address is read from the slot where R14 was pushed and goes into R1,
            // which overwrites R1's earlier value.
            ctx.R1 = Read32(sp4, 0xB5F0B5F0);
            ctx.R13 = sp3 + 4;
            uint retAddr = ctx.R1;
            Cycles += CPUTiming.JumpCycles(retAddr, (retAddr & 1) != 0);
            // A return address other than the entry R14 is still followed: if it falls inside this
            // routine's own address range, a jump error is raised; otherwise control goes through
            // IndirectJump.
            if ((retAddr & ~1u) != returnAddr) {
                if ((retAddr & ~1u) >= 0x080651FE && (retAddr & ~1u) <= 0x0806524F) throw Recomp.JumpError("AskToGiveUp", 0x0806524E, retAddr);
                else Recomp.IndirectJump(ctx, retAddr);
            }
        }
    }
}
