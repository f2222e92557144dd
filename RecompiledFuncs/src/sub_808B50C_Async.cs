/*
 * Runs a fixed scripted sequence on emulated CPU state in `RecompContext`, charging cycles to the
 * shared `Scheduler` as it goes. It saves R4, R5 and the return address, fetches an entity pointer
 * into R5 and passes it to later calls. Before and between the dialogue, wait and music calls, it
 * writes flag bytes through pointers it loads from memory. After every call it checks
 * `Recomp.IsUnwinding` and returns at once unless `TryResumeAt` accepts the matching resume
 * address, so execution can stop and later continue mid-sequence. At the end it restores the saved
 * registers and leaves through the popped return address, handing off to `IndirectJump` when that
 * is not the caller's address.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using Scheduler = AGBModern.Scheduler;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_808B50C_Async(RecompContext ctx) {
                uint target; uint s;
                // Caller's return address with bit 0 cleared, so it can be compared with the
                // popped target at the end; for example, 0x808B52D becomes 0x808B52C.
                uint retAddr = ctx.R14 & unchecked((uint)(~1ul));
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                // Lets pending scheduler events run before any work once the cycle count reaches
                // the next event time.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // Pushes R4, R5 and R14 as three words below the stack pointer, lowest address
                // first, so the pops at the end read R4 then R5 then the return address.
                s = ctx.R13;
                s -= 12;
                Write32(s, (uint)(ctx.R4));
                Write32(s + 4, (uint)(ctx.R5));
                Write32(s + 8, (uint)(ctx.R14));
                Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(s, 3);
                // The stack pointer itself is moved only after all three stores, matching the 12
                // bytes written above.
                ctx.R13 = ctx.R13 - 12;
                ctx.R0 = unchecked((uint)(26));
                ctx.N = ((int)(ctx.R0) < 0);
                ctx.Z = (ctx.R0) == 0;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Each call sets R14 to the next instruction's address with bit 0 set; the address
                // passed to `TryResumeAt` after the call is the same value with bit 0 cleared
                // (0x808B515 and 0x808B514 here).
                ctx.R14 = 0x808B515u;
                Funcs.GetEntityFromMonsterBehavior(ctx);
                // If the callee is unwinding and this point cannot be resumed, the method returns
                // without touching further state.
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808B514u)) return;
                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 2, 2, 1, 1);
                {
                    // Copies the call's R0 result into R5 with flags, as an add of zero: since the
                    // sum equals the input, C and V always come out false, and N and Z describe
                    // the copied value.
                    uint _a = ctx.R0;
                    uint _b = 0u;
                    uint _r = (uint)(_a + _b);
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0;
                    ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R5 = _r;
                }
                ctx.R0 = 0x202E038u;
                ctx.R1 = 413;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B51Fu;
                Funcs.CopyMonsterNameToBuffer(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808B51Eu)) return;
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                // R4 holds an odd code address; it goes to `sub_80855E4` as R0 and is then the
                // target `_call_via_r4` uses, while R5 is passed as R0.
                ctx.R4 = 0x808BBA9u;
                {
                    uint _a = ctx.R4;
                    uint _b = 0u;
                    uint _r = (uint)(_a + _b);
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0;
                    ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R0 = _r;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B527u;
                Funcs.sub_80855E4(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808B526u)) return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _a = ctx.R5;
                    uint _b = 0u;
                    uint _r = (uint)(_a + _b);
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0;
                    ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R0 = _r;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B52Du;
                Funcs._call_via_r4(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808B52Cu)) return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = unchecked((uint)(0));
                ctx.N = ((int)(ctx.R0) < 0);
                ctx.Z = (ctx.R0) == 0;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B533u;
                Funcs.sub_8041888(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808B532u)) return;
                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(10, 2, 3, 1, 1);
                // Loads the pointer stored at R5+112 and writes 1 at offset 348 (174 << 1) from
                // it; R4 keeps this value 1 for the write near the end.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R5 + 112, 0x00490049u);
                ctx.R1 = 174;
                ctx.R1 = ctx.R1 << 1;
                ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                ctx.R1 = 0;
                ctx.R4 = 1;
                Write8(ctx.R0, (byte)(ctx.R4));
                // Reloads the same pointer rather than reusing R0, then writes 0 at offset 350
                // (175 << 1), the byte pair two bytes past the first write.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R5 + 112, 0x00520052u);
                ctx.R2 = 175;
                ctx.R2 = ctx.R2 << 1;
                ctx.R0 = (uint)(ctx.R0 + ctx.R2);
                Write8(ctx.R0, (byte)(ctx.R1));
                {
                    // Only C and V are updated here; the move into R2 just below sets N and Z.
                    uint _a = ctx.R5;
                    uint _b = 0u;
                    uint _r = (uint)(_a + _b);
                    ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R0 = _r;
                }
                // Arguments for `sub_80861B8`: the saved pointer in R0, 14 in R1, 0 in R2.
                ctx.R1 = 14;
                ctx.R2 = unchecked((uint)(0));
                ctx.N = ((int)(ctx.R2) < 0);
                ctx.Z = (ctx.R2) == 0;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B555u;
                Funcs.sub_80861B8(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808B554u)) return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = unchecked((uint)(30));
                ctx.N = ((int)(ctx.R0) < 0);
                ctx.Z = (ctx.R0) == 0;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B55Bu;
                Funcs.DungeonFadeOutBGM(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808B55Au)) return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Both waits pass 70 in R1; the first uses 0x1E in R0, the later ones 10.
                ctx.R0 = 0x1Eu;
                ctx.R1 = unchecked((uint)(70));
                ctx.N = ((int)(ctx.R1) < 0);
                ctx.Z = (ctx.R1) == 0;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B563u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808B562u)) return;
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // R0 carries the address handed to `DisplayDungeonDialogue_Async`; the three
                // dialogue calls use three different addresses.
                ctx.R0 = 0x80D554Cu;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B569u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808B568u)) return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = unchecked((uint)(121));
                ctx.N = ((int)(ctx.R0) < 0);
                ctx.Z = (ctx.R0) == 0;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B56Fu;
                Funcs.DungeonStartNewBGM(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808B56Eu)) return;
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x80D5558u;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B575u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808B574u)) return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10;
                ctx.R1 = unchecked((uint)(70));
                ctx.N = ((int)(ctx.R1) < 0);
                ctx.Z = (ctx.R1) == 0;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B57Du;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808B57Cu)) return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // The pointer saved in R5 becomes the argument to `JirachiSpinEffect`.
                    uint _a = ctx.R5;
                    uint _b = 0u;
                    uint _r = (uint)(_a + _b);
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0;
                    ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R0 = _r;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B583u;
                Funcs.JirachiSpinEffect(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808B582u)) return;
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x80D55F4u;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B589u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808B588u)) return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10;
                ctx.R1 = unchecked((uint)(70));
                ctx.N = ((int)(ctx.R1) < 0);
                ctx.Z = (ctx.R1) == 0;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B591u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808B590u)) return;
                Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 4, 1);
                // Reads a pointer from the word at 0x203B418 and stores the low byte of R4 two
                // bytes past it; R4 was last set to 1 in this method.
                ctx.R0 = 0x203B418u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0xBC30BC30u);
                Write8(ctx.R0 + 2, (byte)(ctx.R4));
                {
                    // Pops R4 and R5 from the two lowest saved words and moves the stack pointer
                    // up by 8.
                    uint _R4 = ctx.R13;
                    uint _a = _R4;
                    ctx.R4 = AGBModern.Memory.Read32(_a, 0x47004700u);
                    ctx.R5 = AGBModern.Memory.Read32(_a + 4, 0x47004700u);
                    Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_a, 2);
                    ctx.R13 = _R4 + 8;
                }
                {
                    // Pops the third saved word, the entry value of R14, into R0 as the jump
                    // target, restoring the stack pointer to its entry value.
                    uint _R13 = ctx.R13;
                    uint _a = _R13;
                    ctx.R0 = AGBModern.Memory.Read32(_a, 0xE038E038u);
                    ctx.R13 = _R13 + 4;
                    target = (uint)(ctx.R0);
                }
                // Jump cost depends on the target and on whether its bit 0 is set.
                Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A target equal to the caller's return address needs no dispatch, and the method
                // simply returns.
                if (((uint)(target & (~1ul))) != retAddr) {
                    // Unsigned subtraction checks whether the target lies inside this method's own
                    // span: 0x808B520 gives 0x12, which is below 0xAA, so it throws; a target
                    // below 0x808B50E wraps to a large value and instead goes on to
                    // `IndirectJump`.
                    if (((uint)(target & (~1ul))) - 0x808B50Eu < 0xAAu) throw LibRecomp.Recomp.JumpError("sub_808B50C_Async", 0x808B59Au, target);
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
