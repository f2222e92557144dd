/*
 * These methods reproduce guest sound-control routines on a shared register context. Each one
 * charges instruction cycles to the scheduler and keeps the guest stack in memory through R13.
 * Arguments go in R0 and R1, and each method ends by jumping to the address it popped or held in
 * R14. Most are thin callers that cut an argument to 16 bits or load fixed values before calling a
 * sound routine in Funcs. They share one call protocol: set R14 before a call, check for unwinding
 * after it, then compare the popped address with the one captured on entry. The halfword counters
 * at 0x0202DE20, 0x0202DE22 and 0x0202DE24 are state shared by the reset and update methods, which
 * zero them or count them down.
 */
using AGBModern;
using LibRecomp;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Calls PlayFanfareSE with R0 = 303 and R1 = 256, keeping the return address on the guest
        /// stack across the call.
        /// </summary>
        public static void PlayCancelSoundEffect(LibRecomp.RecompContext ctx) {
            // Bit 0 of R14 only flags the instruction set, so it is cleared here; the result is
            // the address the final jump is compared against.
            var _returnAddress = ctx.R14 & ~1u;
            // This block's cycles are charged up front, and pending scheduler events run here,
            // once per entry, before any register or memory change.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 1, 1, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            { var __a = ctx.R13; Memory.Write32(__a - 4, ctx.R14); ctx.R13 = __a - 4; }
            ctx.R0 = 303u;
            // R1 starts at 128, and the logical shift left by one below makes it 256. N and Z come
            // from the result and C from the old bit 31, which is 0.
            ctx.R1 = 128u;
            { var __r1 = ctx.R1 << 1; ctx.N = (int)__r1 < 0; ctx.Z = __r1 == 0; ctx.C = (ctx.R1 & 0x80000000u) != 0; ctx.R1 = __r1; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is the resume point 0x080117F0 with bit 0 set, so the callee's masked
            // R14 matches the address that TryResumeAt checks below.
            ctx.R14 = 0x080117F1;
            Funcs.PlayFanfareSE(ctx);
            // If an unwind is in progress and cannot resume at this return point, everything after
            // it is skipped, including the stack pop, and control goes straight back to the C#
            // caller.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080117F0)) return;
            // Pops the saved R14 into R0 and jumps there. A target equal to the entry return
            // address just ends the method. A target inside the 18 bytes from 134289382
            // (0x080117E6) throws, and any other target goes through IndirectJump.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            { var __a = ctx.R13; ctx.R0 = Memory.Read32(__a, 0x012F012Fu); ctx.R13 = __a + 4; }
            { var __addr = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(__addr, (__addr & 1) != 0); if ((__addr & ~1u) != _returnAddress) { if ((__addr & ~1u) - 134289382u < 18) throw Recomp.JumpError("PlayCancelSoundEffect", 0x080117F2, __addr); Recomp.IndirectJump(ctx, __addr); } }
        }
        /// <summary>
        /// Same shape as PlayCancelSoundEffect but with 301 in R0; R1 again becomes 128 &lt;&lt; 1
        /// = 256 before PlayFanfareSE.
        /// </summary>
        public static void PlayCursorUpDownSoundEffect(LibRecomp.RecompContext ctx) {
            var _returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 1, 1, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            { var __a = ctx.R13; Memory.Write32(__a - 4, ctx.R14); ctx.R13 = __a - 4; }
            ctx.R0 = 301u;
            ctx.R1 = 128u;
            { var __r1 = ctx.R1 << 1; ctx.N = (int)__r1 < 0; ctx.Z = __r1 == 0; ctx.C = (ctx.R1 & 0x80000000u) != 0; ctx.R1 = __r1; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08011805;
            Funcs.PlayFanfareSE(ctx);
            // Resumes at 0x08011804, the link value 0x08011805 with bit 0 cleared.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08011804)) return;
            // The popped address is checked against the 18-byte span starting at 0x080117FA before
            // any indirect jump.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            { var __a = ctx.R13; ctx.R0 = Memory.Read32(__a, 0x012D012Du); ctx.R13 = __a + 4; }
            { var __addr = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(__addr, (__addr & 1) != 0); if ((__addr & ~1u) != _returnAddress) { if ((__addr & ~1u) - 134289402u < 18) throw Recomp.JumpError("PlayCursorUpDownSoundEffect", 0x08011806, __addr); Recomp.IndirectJump(ctx, __addr); } }
        }
        /// <summary>
        /// Zeros the 32-bit word at 0x0202DE1C and the three halfword counters. It pushes nothing
        /// and makes no call, so it returns through R14 directly.
        /// </summary>
        public static void ResetSoundEffectCounters(LibRecomp.RecompContext ctx) {
            var _returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 5, 2, 6, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // R1 is set to 0 with N and Z updated, and that single zero is stored to all four
            // locations.
            ctx.R0 = 0x0202DE1Cu;
            { var __r1 = 0u; ctx.N = (int)__r1 < 0; ctx.Z = __r1 == 0; ctx.R1 = __r1; }
            { var __a = ctx.R0; Memory.Write32(__a, ctx.R1); }
            ctx.R0 = 0x0202DE20u;
            { var __a = ctx.R0; Memory.Write16(__a, (ushort)ctx.R1); }
            ctx.R0 = 0x0202DE22u;
            { var __a = ctx.R0; Memory.Write16(__a, (ushort)ctx.R1); }
            // After the last store, R14 itself is the jump target; the error range is the 34 bytes
            // from 0x0801180E.
            ctx.R0 = 0x0202DE24u;
            { var __a = ctx.R0; Memory.Write16(__a, (ushort)ctx.R1); }
            { var __addr = ctx.R14; Scheduler.Cycles += CPUTiming.JumpCycles(__addr, (__addr & 1) != 0); if ((__addr & ~1u) != _returnAddress) { if ((__addr & ~1u) - 134289422u < 34) throw Recomp.JumpError("ResetSoundEffectCounters", 0x0801181E, __addr); Recomp.IndirectJump(ctx, __addr); } }
        }
        /// <summary>
        /// Runs StopBGMusicVSync first, then zeros the three halfword counters. Unlike
        /// ResetSoundEffectCounters, it leaves the word at 0x0202DE1C untouched.
        /// </summary>
        public static void StopBGMResetSoundEffectCounters(LibRecomp.RecompContext ctx) {
            var _returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            { var __a = ctx.R13; Memory.Write32(__a - 4, ctx.R14); ctx.R13 = __a - 4; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08011837;
            Funcs.StopBGMusicVSync(ctx);
            // If the unwind check returns here, the counters are not cleared.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08011836)) return;
            // Cycles for the whole store sequence and the pop are charged in one step after the
            // call.
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 4, 2, 5, 1);
            ctx.R0 = 0x0202DE20u;
            { var __r1 = 0u; ctx.N = (int)__r1 < 0; ctx.Z = __r1 == 0; ctx.R1 = __r1; }
            { var __a = ctx.R0; Memory.Write16(__a, (ushort)ctx.R1); }
            ctx.R0 = 0x0202DE22u;
            { var __a = ctx.R0; Memory.Write16(__a, (ushort)ctx.R1); }
            // After the third store, the saved return address is popped into R0 and used as the
            // jump target.
            ctx.R0 = 0x0202DE24u;
            { var __a = ctx.R0; Memory.Write16(__a, (ushort)ctx.R1); }
            { var __a = ctx.R13; ctx.R0 = Memory.Read32(__a, 0xDE20DE20u); ctx.R13 = __a + 4; }
            { var __addr = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(__addr, (__addr & 1) != 0); if ((__addr & ~1u) != _returnAddress) { if ((__addr & ~1u) - 134289458u < 34) throw Recomp.JumpError("StopBGMResetSoundEffectCounters", 0x08011846, __addr); Recomp.IndirectJump(ctx, __addr); } }
        }
        /// <summary>
        /// Wraps StartBGMusicVSync without changing any argument registers; R0 to R3 reach it as
        /// the caller set them.
        /// </summary>
        public static void StartBGMusic(LibRecomp.RecompContext ctx) {
            var _returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            { var __a = ctx.R13; Memory.Write32(__a - 4, ctx.R14); ctx.R13 = __a - 4; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801185B;
            Funcs.StartBGMusicVSync(ctx);
            // Resumes at 0x0801185A, matching the link value 0x0801185B with bit 0 cleared.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801185A)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            { var __a = ctx.R13; ctx.R0 = Memory.Read32(__a, 0u); ctx.R13 = __a + 4; }
            { var __addr = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(__addr, (__addr & 1) != 0); if ((__addr & ~1u) != _returnAddress) { if ((__addr & ~1u) - 134289494u < 8) throw Recomp.JumpError("StartBGMusic", 0x0801185C, __addr); Recomp.IndirectJump(ctx, __addr); } }
        }
        /// <summary>
        /// Counts each of the three halfword counters down by one while it is positive. For each
        /// counter, R2 gets the unsigned halfword and R0 the sign-extended one from the same
        /// address, since R3 adds an offset of 0. The compare with 0 sets N, Z and V for the
        /// branch.
        /// </summary>
        public static void UpdateSoundEffectCounters(LibRecomp.RecompContext ctx) {
            var _returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            { var __a = ctx.R13; Memory.Write32(__a - 4, ctx.R14); ctx.R13 = __a - 4; }
            ctx.R1 = 0x0202DE20u;
            ctx.R2 = Loads.Halfword(ctx.R1, 0x5EC85EC8);
            ctx.R3 = 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 0xDD01DD01);
            { var __a = ctx.R0; var __b = 0u; var __r = __a - __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0; }
            // Z set, or N differing from V, means signed less than or equal to zero. A counter of
            // 0, or one with bit 15 set such as 0x8000 (read as -32768), is left unchanged.
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The decrement uses the unsigned copy and the store keeps 16 bits. A counter of 5
                // becomes 4, and one at 1 reaches 0 and then stays there on later calls.
                ctx.R0 = ctx.R2 - 1;
                { var __a = ctx.R1; Memory.Write16(__a, (ushort)ctx.R0); }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
            // Same load, test and decrement for the second counter.
            ctx.R1 = 0x0202DE22u;
            ctx.R2 = Loads.Halfword(ctx.R1, 0x5EC85EC8);
            ctx.R3 = 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 0xDD01DD01);
            { var __a = ctx.R0; var __b = 0u; var __r = __a - __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0; }
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R0 = ctx.R2 - 1;
                { var __a = ctx.R1; Memory.Write16(__a, (ushort)ctx.R0); }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
            // Same again for the third counter, whose compare also sets C.
            ctx.R1 = 0x0202DE24u;
            ctx.R2 = Loads.Halfword(ctx.R1, 0x5EC85EC8);
            ctx.R3 = 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 0xDD01DD01);
            { var __a = ctx.R0; var __b = 0u; var __r = __a - __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0; }
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // This branch subtracts with flag updates, but the value stored is still R2 - 1.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                { var __a = ctx.R2; var __b = 1u; var __r = __a - __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0; ctx.R0 = __r; }
                { var __a = ctx.R1; Memory.Write16(__a, (ushort)ctx.R0); }
            }
            // None of the counter checks returns early, so all three run on every call before the
            // pop and jump. The error span is the 66 bytes from 0x08011862.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            { var __a = ctx.R13; ctx.R0 = Memory.Read32(__a, 0u); ctx.R13 = __a + 4; }
            { var __addr = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(__addr, (__addr & 1) != 0); if ((__addr & ~1u) != _returnAddress) { if ((__addr & ~1u) - 134289506u < 66) throw Recomp.JumpError("UpdateSoundEffectCounters", 0x08011894, __addr); Recomp.IndirectJump(ctx, __addr); } }
        }
        /// <summary>
        /// Calls Funcs.StopBGMusic, then StopSound with 998 and then 997 in R0, in that order. An
        /// unwind that cannot resume after any of the three calls skips the remaining ones.
        /// </summary>
        public static void StopAllMusic_1(LibRecomp.RecompContext ctx) {
            var _returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            { var __a = ctx.R13; Memory.Write32(__a - 4, ctx.R14); ctx.R13 = __a - 4; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080118AB;
            Funcs.StopBGMusic(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080118AA)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // Only R0 is set for StopSound; other registers carry whatever the previous call left.
            ctx.R0 = 998;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080118B1;
            Funcs.StopSound(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080118B0)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 997;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080118B7;
            Funcs.StopSound(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080118B6)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            { var __a = ctx.R13; ctx.R0 = Memory.Read32(__a, 0u); ctx.R13 = __a + 4; }
            { var __addr = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(__addr, (__addr & 1) != 0); if ((__addr & ~1u) != _returnAddress) { if ((__addr & ~1u) - 134289574u < 30) throw Recomp.JumpError("StopAllMusic_1", 0x080118B8, __addr); Recomp.IndirectJump(ctx, __addr); } }
        }
        /// <summary>
        /// Keeps the low 16 bits of R0 in R4 and passes that value to FadeOutBGM. It then passes
        /// the same value as R1 to FadeOutFanfareSE, first for 998 and then for 997. R4 is pushed
        /// with R14 on entry and popped before the return, so the caller's R4 is restored after
        /// this method uses it to carry the value across the three calls.
        /// </summary>
        public static void FadeOutAllMusic(LibRecomp.RecompContext ctx) {
            var _returnAddress = ctx.R14 & ~1u;
            // The push below writes R4 and then R14 to two consecutive words and subtracts
            // SequentialSaving's value for that pair from the cycle count.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            { var __a = ctx.R13 - 8; Memory.Write32(__a, ctx.R4); Memory.Write32(__a + 4, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(__a, 2); ctx.R13 = __a; }
            { var __r4 = ctx.R0 << 16; ctx.N = (int)__r4 < 0; ctx.Z = __r4 == 0; ctx.C = (ctx.R0 & 0x8000) != 0; ctx.R4 = __r4; }
            { var __r4 = ctx.R4 >> 16; ctx.N = (int)__r4 < 0; ctx.Z = __r4 == 0; ctx.C = (ctx.R4 & 0x8000) != 0; ctx.R4 = __r4; }
            // R4 was cut to 16 bits above by shifting left, then right, by 16, so 0x12345 becomes
            // 0x2345. The add of zero that follows only updates the flags.
            ctx.R0 = ctx.R4;
            { var _a = ctx.R0; var _b = 0u; var _r = _a + _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R0 = _r; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080118D3;
            Funcs.FadeOutBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080118D2)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // R0 selects 998, and R1 is copied from R4 so it carries the 16-bit value given on
            // entry.
            ctx.R0 = 998;
            { var _a = ctx.R4; var _b = 0u; var _r = _a + _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R1 = _r; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080118DB;
            Funcs.FadeOutFanfareSE(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080118DA)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // Second FadeOutFanfareSE call, with 997 in R0 and R1 copied from R4 again.
            ctx.R0 = 997;
            { var _a = ctx.R4; var _b = 0u; var _r = _a + _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R1 = _r; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080118E3;
            Funcs.FadeOutFanfareSE(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080118E2)) return;
            // Pops R4 first and then the return address into R0, the reverse of the push order.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            { var __a = ctx.R13; ctx.R4 = Memory.Read32(__a, 0x47004700u); ctx.R13 = __a + 4; }
            { var __a = ctx.R13; ctx.R0 = Memory.Read32(__a, 0x03E603E6u); ctx.R13 = __a + 4; }
            { var __addr = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(__addr, (__addr & 1) != 0); if ((__addr & ~1u) != _returnAddress) { if ((__addr & ~1u) - 134289606u < 42) throw Recomp.JumpError("FadeOutAllMusic", 0x080118E6, __addr); Recomp.IndirectJump(ctx, __addr); } }
        }
        /// <summary>
        /// Zero-extends R0 to 16 bits before calling StartNewBGM, so 0xFFFF0105 becomes 0x0105,
        /// then returns through the saved address.
        /// </summary>
        public static void StartNewBGM_(LibRecomp.RecompContext ctx) {
            var _returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            { var __a = ctx.R13; Memory.Write32(__a - 4, ctx.R14); ctx.R13 = __a - 4; }
            { var __r0 = ctx.R0 << 16; ctx.N = (int)__r0 < 0; ctx.Z = __r0 == 0; ctx.C = (ctx.R0 & 0x8000) != 0; ctx.R0 = __r0; }
            { var __r0 = ctx.R0 >> 16; ctx.N = (int)__r0 < 0; ctx.Z = __r0 == 0; ctx.C = (ctx.R0 & 0x8000) != 0; ctx.R0 = __r0; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080118FB;
            Funcs.StartNewBGM(ctx);
            // Resumes at 0x080118FA if an unwind passes through StartNewBGM.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080118FA)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            { var __a = ctx.R13; ctx.R0 = Memory.Read32(__a, 0u); ctx.R13 = __a + 4; }
            { var __addr = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(__addr, (__addr & 1) != 0); if ((__addr & ~1u) != _returnAddress) { if ((__addr & ~1u) - 134289650u < 12) throw Recomp.JumpError("StartNewBGM_", 0x080118FC, __addr); Recomp.IndirectJump(ctx, __addr); } }
        }
        /// <summary>
        /// Same wrapper pattern for FadeInNewBGM, with both R0 and R1 cut to their low 16 bits by a
        /// shift-left and shift-right pair.
        /// </summary>
        public static void FadeInNewBGM_(LibRecomp.RecompContext ctx) {
            var _returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            { var __a = ctx.R13; Memory.Write32(__a - 4, ctx.R14); ctx.R13 = __a - 4; }
            { var __r0 = ctx.R0 << 16; ctx.N = (int)__r0 < 0; ctx.Z = __r0 == 0; ctx.C = (ctx.R0 & 0x8000) != 0; ctx.R0 = __r0; }
            { var __r0 = ctx.R0 >> 16; ctx.N = (int)__r0 < 0; ctx.Z = __r0 == 0; ctx.C = (ctx.R0 & 0x8000) != 0; ctx.R0 = __r0; }
            { var __r1 = ctx.R1 << 16; ctx.N = (int)__r1 < 0; ctx.Z = __r1 == 0; ctx.C = (ctx.R1 & 0x8000) != 0; ctx.R1 = __r1; }
            { var __r1 = ctx.R1 >> 16; ctx.N = (int)__r1 < 0; ctx.Z = __r1 == 0; ctx.C = (ctx.R1 & 0x8000) != 0; ctx.R1 = __r1; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801190F;
            Funcs.FadeInNewBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801190E)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            { var __a = ctx.R13; ctx.R0 = Memory.Read32(__a, 0u); ctx.R13 = __a + 4; }
            { var __addr = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(__addr, (__addr & 1) != 0); if ((__addr & ~1u) != _returnAddress) { if ((__addr & ~1u) - 134289666u < 16) throw Recomp.JumpError("FadeInNewBGM_", 0x08011910, __addr); Recomp.IndirectJump(ctx, __addr); } }
        }
        /// <summary>
        /// Cuts R0 to 16 bits and calls QueueBGM, then pops and returns like the other wrappers.
        /// </summary>
        public static void QueueBGM_(LibRecomp.RecompContext ctx) {
            var _returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            { var __a = ctx.R13; Memory.Write32(__a - 4, ctx.R14); ctx.R13 = __a - 4; }
            { var __r0 = ctx.R0 << 16; ctx.N = (int)__r0 < 0; ctx.Z = __r0 == 0; ctx.C = (ctx.R0 & 0x8000) != 0; ctx.R0 = __r0; }
            { var __r0 = ctx.R0 >> 16; ctx.N = (int)__r0 < 0; ctx.Z = __r0 == 0; ctx.C = (ctx.R0 & 0x8000) != 0; ctx.R0 = __r0; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801191F;
            Funcs.QueueBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801191E)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            { var __a = ctx.R13; ctx.R0 = Memory.Read32(__a, 0u); ctx.R13 = __a + 4; }
            { var __addr = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(__addr, (__addr & 1) != 0); if ((__addr & ~1u) != _returnAddress) { if ((__addr & ~1u) - 134289686u < 12) throw Recomp.JumpError("QueueBGM_", 0x08011920, __addr); Recomp.IndirectJump(ctx, __addr); } }
        }
        /// <summary>
        /// Wraps StopBGM with no argument changes. Only R14 and the stack are touched around the
        /// call.
        /// </summary>
        public static void StopBGMusic(LibRecomp.RecompContext ctx) {
            var _returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            { var __a = ctx.R13; Memory.Write32(__a - 4, ctx.R14); ctx.R13 = __a - 4; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801192B;
            Funcs.StopBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801192A)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            { var __a = ctx.R13; ctx.R0 = Memory.Read32(__a, 0u); ctx.R13 = __a + 4; }
            { var __addr = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(__addr, (__addr & 1) != 0); if ((__addr & ~1u) != _returnAddress) { if ((__addr & ~1u) - 134289702u < 8) throw Recomp.JumpError("StopBGMusic", 0x0801192C, __addr); Recomp.IndirectJump(ctx, __addr); } }
        }
        /// <summary>
        /// Cuts R0 to 16 bits before FadeOutBGM, the same truncation FadeOutAllMusic applies before
        /// its own call.
        /// </summary>
        public static void FadeOutBGM_(LibRecomp.RecompContext ctx) {
            var _returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            { var __a = ctx.R13; Memory.Write32(__a - 4, ctx.R14); ctx.R13 = __a - 4; }
            { var __r0 = ctx.R0 << 16; ctx.N = (int)__r0 < 0; ctx.Z = __r0 == 0; ctx.C = (ctx.R0 & 0x8000) != 0; ctx.R0 = __r0; }
            { var __r0 = ctx.R0 >> 16; ctx.N = (int)__r0 < 0; ctx.Z = __r0 == 0; ctx.C = (ctx.R0 & 0x8000) != 0; ctx.R0 = __r0; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801193B;
            Funcs.FadeOutBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801193A)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            { var __a = ctx.R13; ctx.R0 = Memory.Read32(__a, 0u); ctx.R13 = __a + 4; }
            { var __addr = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(__addr, (__addr & 1) != 0); if ((__addr & ~1u) != _returnAddress) { if ((__addr & ~1u) - 134289714u < 12) throw Recomp.JumpError("FadeOutBGM_", 0x0801193C, __addr); Recomp.IndirectJump(ctx, __addr); } }
        }
    }
}
