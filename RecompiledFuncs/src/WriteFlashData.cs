/*
 * Recompiled routines that work on emulated registers in ctx and on emulated memory:
 * WriteFlashData walks a byte range in 0x1000-byte chunks and hands each chunk with a running
 * index to TryProgramSector. The last partial chunk is first staged in a 4096-byte stack buffer.
 * TryProgramSector calls a routine whose address is stored at 0x0203B01C, checks the result with
 * VerifyFlashSectorNBytes, and retries. Hang loops forever on software interrupt 2. sub_800D098
 * waits on I/O halfwords, rewrites several of them around software interrupt 3, and then puts them
 * back. Every routine charges Scheduler.Cycles, runs pending events once the count reaches
 * Scheduler.NextEvent, keeps saved registers on the emulated stack at R13, and after each call
 * returns early if an unwind is in progress that cannot resume at that call's return address.
 */
using AGBModern;
namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes a starting chunk index in R0, a source address in R1 and a byte count in R2, and
        /// leaves 0 or 3 in R0. Example: count 0x2800 programs full chunks at indexes n and n+1
        /// straight from the source. The remaining 0x800 bytes are staged in the stack buffer and
        /// programmed as index n+2, and the result is 0 if every TryProgramSector result had a
        /// nonzero low byte. A count of exactly 0x1000 programs one chunk and returns 0 without
        /// staging anything.
        /// </summary>
        public static void WriteFlashData(LibRecomp.RecompContext ctx) {
            // Caller's return address with the Thumb bit cleared; the epilogue compares the popped
            // return address against it to decide between a plain C# return and an indirect jump.
            uint _ix_outer = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(0x5, 3, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            // Pushes R4, R5, R6 and LR, lowest address first; the epilogue at B382 pops R4 to R6
            // and then the return address in the same layout, so both sides must change together.
            var _b_38_173 = ctx.R13;
            var _a_38_173 = _b_38_173 - 16u;
            Memory.Write32(_a_38_173, ctx.R4);
            Memory.Write32(_a_38_173 + 4, ctx.R5);
            Memory.Write32(_a_38_173 + 8, ctx.R6);
            Memory.Write32(_a_38_173 + 12, ctx.R14);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_a_38_173, 4);
            ctx.R13 = _b_38_173 - 16u;
            // Adding 0xFFFFF000 wraps to a net subtraction of 0x1000, reserving a 4096-byte
            // scratch buffer at the new R13; B382 adds 0x1000 back before popping.
            ctx.R4 = 0xFFFFF000u;
            ctx.R13 = (uint)(ctx.R13 + ctx.R4);
            // R6 becomes the running chunk index and R5 the remaining byte count; the source
            // pointer is moved into R4 only after the flag check.
            ctx.R6 = ctx.R0;
            ctx.R5 = ctx.R2;
            // A zero byte at 0x0203B0B4 skips all work and returns 3.
            ctx.R0 = 0x0203B0B4u;
            ctx.R0 = Memory.Read8(ctx.R0, 3493122100u);
            var r15_39_350 = ctx.R0;
            var r15_40_350 = 0u;
            var r15_41_350 = r15_39_350 - r15_40_350;
            ctx.Z = r15_41_350 == 0;
            ctx.V = (int)((r15_39_350 ^ r15_40_350) & (r15_39_350 ^ r15_41_350)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto B45; } else { }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0x3, 0, 0, 0, 0);
            // R2 holds the low byte of the last TryProgramSector result; seeding it with 1 lets a
            // count of 0xFFF or less reach the tail path as if a previous chunk had succeeded.
            ctx.R2 = 1;
            ctx.R4 = ctx.R1;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto B40;
            // Reached only after a full chunk returned a nonzero low byte: index +1, source
            // +0x1000 (0x80 << 5), and remaining count -0x1000 (adding 0xFFFFF000 wraps to a
            // subtraction).
            B42:
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0x5, 1, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            ctx.R6 = (uint)(ctx.R6 + 1);
            ctx.R0 = 0x80;
            ctx.R0 = ctx.R0 << 5;
            ctx.R4 = (uint)(ctx.R4 + ctx.R0);
            ctx.R0 = 0xFFFFF000u;
            ctx.R5 = (uint)(ctx.R5 + ctx.R0);
            // Loop head. The comparison is signed, so a remaining count of 0xFFF or less, or one
            // that has gone negative, leaves for B43. For example, 0x1000 stays in the loop and
            // 0xFFF leaves it.
            B40:
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0x2, 1, 1, 0, 1);
            ctx.R0 = 0xFFF;
            var r15_65_196 = ctx.R5;
            var r15_66_196 = ctx.R0;
            var r15_67_196 = r15_65_196 - r15_66_196;
            ctx.N = (int)r15_67_196 < 0;
            ctx.Z = r15_67_196 == 0;
            ctx.V = (int)((r15_65_196 ^ r15_66_196) & (r15_65_196 ^ r15_67_196)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto B43; } else { }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0x4, 0, 0, 0, 0);
            // Full chunk: R0 gets the index and R1 the source address itself, so no copy into the
            // stack buffer is made for whole chunks.
            ctx.R0 = ctx.R6;
            var r15_70_209 = ctx.R4;
            var r15_71_209 = 0u;
            var r15_72_209 = r15_70_209 + r15_71_209;
            ctx.N = (int)r15_72_209 < 0;
            ctx.Z = r15_72_209 == 0;
            ctx.C = r15_72_209 < r15_70_209;
            ctx.V = (int)((r15_70_209 ^ r15_72_209) & (r15_71_209 ^ r15_72_209)) < 0;
            ctx.R1 = r15_72_209;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800CFFBu;
            Funcs.TryProgramSector(ctx);
            // Stops here if an unwind is running and cannot resume at this call's return point;
            // the same check follows every call below.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800CFFAu))
                return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0x4, 0, 0, 0, 0);
            // Shifting left then right by 24 keeps only the low byte of the result in R2; for
            // example, 0x100 counts as failure.
            ctx.R0 = ctx.R0 << 24;
            ctx.R2 = ctx.R0 >> 24;
            var r15_84_214 = ctx.R2;
            ctx.Z = r15_84_214 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto B42; } else { }
            // R2 is zero here only when the last full chunk failed, which gives result 3.
            B43:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0x2, 0, 0, 0, 0);
            var r15_83_223 = ctx.R2;
            var r15_86_223 = 0u;
            var r15_87_223 = r15_83_223 - r15_86_223;
            ctx.Z = r15_87_223 == 0;
            ctx.V = (int)((r15_83_223 ^ r15_86_223) & (r15_83_223 ^ r15_87_223)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto B45; } else { }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0x2, 0, 0, 0, 0);
            // Signed test of the remaining count. If it is zero or negative, nothing is left for a
            // partial chunk and the result is decided at B44; a count that is an exact multiple of
            // 0x1000 ends this way.
            var r15_90_224 = ctx.R5;
            var r15_91_224 = 0u;
            var r15_92_224 = r15_90_224 - r15_91_224;
            ctx.N = (int)r15_92_224 < 0;
            ctx.Z = r15_92_224 == 0;
            ctx.V = (int)((r15_90_224 ^ r15_91_224) & (r15_90_224 ^ r15_92_224)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto B44; } else { }
            // MemoryFill8 gets the scratch buffer in R0, 0xFF in R1 and 0x1000 in R2 (0x80 << 5).
            // This happens before the tail is copied over the start of the same buffer.
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0x6, 0, 0, 0, 0);
            ctx.R2 = 0x80;
            var r15_93_228 = ctx.R2 << 5;
            ctx.C = (ctx.R2 & 0x8000000u) != 0;
            ctx.R2 = r15_93_228;
            ctx.R0 = ctx.R13;
            var r15_95_230 = 0xFFu;
            ctx.N = (int)r15_95_230 < 0;
            ctx.Z = r15_95_230 == 0;
            ctx.R1 = r15_95_230;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800D017u;
            Funcs.MemoryFill8(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800D016u))
                return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0x5, 0, 0, 0, 0);
            // MemoryCopy8 gets the scratch buffer in R0, the current source in R1 and the
            // remaining count (below 0x1000) in R2.
            ctx.R0 = ctx.R13;
            ctx.R1 = ctx.R4;
            var r15_98_242 = ctx.R5;
            var r15_99_242 = 0u;
            var r15_100_242 = r15_98_242 + r15_99_242;
            ctx.N = (int)r15_100_242 < 0;
            ctx.Z = r15_100_242 == 0;
            ctx.C = r15_100_242 < r15_98_242;
            ctx.V = (int)((r15_98_242 ^ r15_100_242) & (r15_99_242 ^ r15_100_242)) < 0;
            ctx.R2 = r15_100_242;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800D021u;
            Funcs.MemoryCopy8(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800D020u))
                return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0x4, 0, 0, 0, 0);
            // The partial chunk is programmed from the scratch buffer at R13 rather than from the
            // source, using the next index in R6.
            var r15_103_257 = ctx.R6;
            var r15_104_257 = 0u;
            var r15_105_257 = r15_103_257 + r15_104_257;
            ctx.N = (int)r15_105_257 < 0;
            ctx.Z = r15_105_257 == 0;
            ctx.C = r15_105_257 < r15_103_257;
            ctx.V = (int)((r15_103_257 ^ r15_105_257) & (r15_104_257 ^ r15_105_257)) < 0;
            ctx.R0 = r15_105_257;
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800D029u;
            Funcs.TryProgramSector(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800D028u))
                return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0x2, 0, 0, 0, 0);
            // As after the loop call, only the low byte of the result is kept in R2 for the test
            // at B44.
            ctx.R0 = ctx.R0 << 24;
            ctx.R2 = ctx.R0 >> 24;
            // A zero low byte gives 3 through B45; otherwise R0 is set to 0.
            B44:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0x2, 0, 0, 0, 0);
            var r15_112_277 = ctx.R2;
            var r15_115_277 = 0u;
            var r15_116_277 = r15_112_277 - r15_115_277;
            ctx.Z = r15_116_277 == 0;
            ctx.V = (int)((r15_112_277 ^ r15_115_277) & (r15_112_277 ^ r15_116_277)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto B45; } else { }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0x2, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto B382;
            // Shared result for the zero flag byte and for any failed chunk.
            B45:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0x1, 0, 0, 0, 0);
            ctx.R0 = 0x3;
            // Epilogue: 0x80 << 5 = 0x1000 releases the scratch buffer, then R4 to R6 are restored
            // and the saved return address is popped into R1, leaving R0 as the result.
            B382:
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0x3, 0, 1, 1, 1);
            ctx.R3 = 0x80;
            var r15_124_304 = ctx.R3 << 5;
            ctx.N = (int)r15_124_304 < 0;
            ctx.Z = r15_124_304 == 0;
            ctx.C = (ctx.R3 & 0x8000000u) != 0;
            ctx.R3 = r15_124_304;
            ctx.R13 = (uint)(ctx.R13 + ctx.R3);
            var r15_127_308 = ctx.R13;
            var _a_127_308 = r15_127_308;
            ctx.R4 = Memory.Read32(_a_127_308, 1191724808u);
            ctx.R5 = Memory.Read32(_a_127_308 + 4, 1191724808u);
            ctx.R6 = Memory.Read32(_a_127_308 + 8, 1191724808u);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_a_127_308, 3);
            ctx.R13 = r15_127_308 + 12;
            var r15_129_315 = ctx.R13;
            var _a_129_315 = r15_129_315;
            ctx.R1 = Memory.Read32(_a_129_315, 0u);
            ctx.R13 = r15_129_315 + 4;
            var r15_131_317 = ctx.R1;
            // A return address equal to the entry LR ends with a normal C# return. An address
            // inside this routine's own range, 0x0800CFC2 up to 0x0800D049, throws JumpError; the
            // unsigned subtraction makes addresses below the base wrap high and fail the test. Any
            // other address goes through IndirectJump.
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(r15_131_317, (r15_131_317 & 1) != 0);
            if ((r15_131_317 & ~1u) != _ix_outer) {
                if ((r15_131_317 & ~1u) - 0x0800CFC2u < 0x88u) throw LibRecomp.Recomp.JumpError("WriteFlashData", 0x0800D048u, r15_131_317);
                LibRecomp.Recomp.IndirectJump(ctx, r15_131_317);
            }
        }
        /// <summary>
        /// Takes a chunk index in R0 and a source address in R1, and leaves 1 in R0 once an attempt
        /// passes both checks or 0 after four failed attempts. Each attempt calls the routine
        /// addressed at 0x0203B01C and then VerifyFlashSectorNBytes with a length of 0x1000. Either
        /// one returning a nonzero value sends control to the retry counter at B0.
        /// </summary>
        public static void TryProgramSector(LibRecomp.RecompContext ctx) {
            uint _ix_outer = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0x3, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            var _b_23_162 = ctx.R13;
            // Pushes R4 to R7 and LR as five words; B4 pops four words into R4 to R7 and then the
            // return address.
            var _a_23_162 = _b_23_162 - 20u;
            Memory.Write32(_a_23_162, ctx.R4);
            Memory.Write32(_a_23_162 + 4, ctx.R5);
            Memory.Write32(_a_23_162 + 8, ctx.R6);
            Memory.Write32(_a_23_162 + 12, ctx.R7);
            Memory.Write32(_a_23_162 + 16, ctx.R14);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_a_23_162, 5);
            ctx.R13 = _b_23_162 - 20u;
            ctx.R5 = ctx.R1;
            // Retry counter: attempts continue while the pre-decrement value is positive, so 3
            // allows three retries after the first attempt.
            ctx.R6 = 3;
            // R7 keeps the address 0x0203B01C, and the word stored there is reloaded at the start
            // of every attempt.
            ctx.R7 = 0x0203B01Cu;
            // Shifting left then right by 16 zero-extends the low 16 bits of the index, so 0x12345
            // becomes 0x2345; both callees receive this value.
            ctx.R0 = ctx.R0 << 16;
            ctx.R4 = ctx.R0 >> 16;
            B3:
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0x3, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            // R2 receives the stored routine address, which _call_via_r2 calls with R0 = index and
            // R1 = source.
            ctx.R2 = LibRecomp.Loads.Word(ctx.R7, 472456233u);
            ctx.R0 = ctx.R4;
            var r15_32_218 = ctx.R5;
            var r15_33_218 = 0u;
            var r15_34_218 = r15_32_218 + r15_33_218;
            ctx.N = (int)r15_34_218 < 0;
            ctx.Z = r15_34_218 == 0;
            ctx.C = r15_34_218 < r15_32_218;
            ctx.V = (int)((r15_32_218 ^ r15_34_218) & (r15_33_218 ^ r15_34_218)) < 0;
            ctx.R1 = r15_34_218;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800D063u;
            Funcs._call_via_r2(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800D062u))
                return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0x3, 0, 0, 0, 0);
            // Only the low 16 bits of the result are tested; any nonzero value there goes to B0
            // for a retry.
            ctx.R0 = ctx.R0 << 16;
            var r15_39_234 = ctx.R0;
            ctx.Z = r15_39_234 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto B0; } else { }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0x6, 0, 0, 0, 0);
            // VerifyFlashSectorNBytes gets the same index and source with a length of 0x1000 (0x80
            // << 5) in R2; zero means success and gives result 1.
            ctx.R0 = ctx.R4;
            var r15_41_244 = ctx.R5;
            var r15_42_244 = 0u;
            var r15_43_244 = r15_41_244 + r15_42_244;
            ctx.V = (int)((r15_41_244 ^ r15_43_244) & (r15_42_244 ^ r15_43_244)) < 0;
            ctx.R1 = r15_43_244;
            ctx.R2 = 0x80;
            var r15_46_248 = ctx.R2 << 5;
            ctx.N = (int)r15_46_248 < 0;
            ctx.Z = r15_46_248 == 0;
            ctx.C = (ctx.R2 & 0x8000000u) != 0;
            ctx.R2 = r15_46_248;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800D075u;
            Funcs.VerifyFlashSectorNBytes(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800D074u))
                return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0x2, 0, 0, 0, 0);
            var r15_52_262 = ctx.R0;
            var r15_53_262 = 0u;
            var r15_54_262 = r15_52_262 - r15_53_262;
            ctx.Z = r15_54_262 == 0;
            ctx.C = r15_52_262 >= r15_53_262;
            ctx.V = (int)((r15_52_262 ^ r15_53_262) & (r15_52_262 ^ r15_54_262)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto B0; } else { }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0x2, 0, 0, 0, 0);
            var r15_55_268 = 0x1u;
            ctx.N = (int)r15_55_268 < 0;
            ctx.Z = r15_55_268 == 0;
            ctx.R0 = r15_55_268;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto B4;
            // Decrements the counter and retries if the old value was greater than zero. Trace:
            // failures see 3, 2 and 1 and retry, and the fourth failure sees 0 and falls through.
            B0:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0x4, 0, 0, 0, 0);
            ctx.R0 = ctx.R6;
            ctx.R6 = ctx.R6 - 1u;
            var r15_58_275 = ctx.R0;
            var r15_59_275 = 0u;
            var r15_60_275 = r15_58_275 - r15_59_275;
            ctx.N = (int)r15_60_275 < 0;
            ctx.Z = r15_60_275 == 0;
            ctx.C = r15_58_275 >= r15_59_275;
            ctx.V = (int)((r15_58_275 ^ r15_59_275) & (r15_58_275 ^ r15_60_275)) < 0;
            if (!(ctx.Z || ctx.N != ctx.V)) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto B3; } else { }
            // All attempts failed: result 0.
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0x1, 0, 0, 0, 0);
            var r15_61_286 = 0u;
            ctx.N = (int)r15_61_286 < 0;
            ctx.Z = r15_61_286 == 0;
            ctx.R0 = r15_61_286;
            // Epilogue: restores R4 to R7, pops the return address into R1, and keeps the result
            // in R0.
            B4:
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0x0, 0, 1, 1, 1);
            var r15_68_292 = ctx.R13;
            var _a_68_292 = r15_68_292;
            ctx.R4 = Memory.Read32(_a_68_292, 1191724808u);
            ctx.R5 = Memory.Read32(_a_68_292 + 4, 1191724808u);
            ctx.R6 = Memory.Read32(_a_68_292 + 8, 1191724808u);
            ctx.R7 = Memory.Read32(_a_68_292 + 12, 1191724808u);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_a_68_292, 4);
            ctx.R13 = r15_68_292 + 16;
            var r15_70_299 = ctx.R13;
            var _a_70_299 = r15_70_299;
            ctx.R1 = Memory.Read32(_a_70_299, 3036722432u);
            ctx.R13 = r15_70_299 + 4;
            var r15_72_301 = ctx.R1;
            // Same return dispatch as WriteFlashData, with this routine's range being 0x0800D04E
            // up to 0x0800D08F.
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(r15_72_301, (r15_72_301 & 1) != 0);
            if ((r15_72_301 & ~1u) != _ix_outer) {
                if ((r15_72_301 & ~1u) - 0x0800D04Eu < 0x42u) throw LibRecomp.Recomp.JumpError("TryProgramSector", 0x0800D08Eu, r15_72_301);
                LibRecomp.Recomp.IndirectJump(ctx, r15_72_301);
            }
        }
        /// <summary>
        /// Saves LR on the emulated stack and then loops with no branch out. Each pass runs due
        /// events, charges two cycles and issues software interrupt 2 through LibRecomp.Recomp.SWI.
        /// Unlike the other routines, it never checks IsUnwinding.
        /// </summary>
        public static void Hang(LibRecomp.RecompContext ctx) {
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0x0, 1, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            var _b_7_315 = ctx.R13;
            var _a_7_315 = _b_7_315 - 4u;
            Memory.Write32(_a_7_315, ctx.R14);
            ctx.R13 = _b_7_315 - 4u;
            B0:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0x2, 0, 0, 0, 0);
            // The event check on every pass lets scheduled events keep running while this routine
            // spins.
            if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            Scheduler.Cycles += 2L;
            LibRecomp.Recomp.SWI(ctx, 2);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto B0;
        }
        /// <summary>
        /// Waits until the halfword at 0x04000006 exceeds 0x9F and saves and clears the halfword at
        /// 0x04000000. It then waits until 0x04000130 reads 0x3FF and rewrites 0x04000208,
        /// 0x04000200 and 0x04000132. After that it calls SoundBiasReset, software interrupt 3 and
        /// SoundBiasSet, and restores the rewritten halfwords in reverse order, repeating both
        /// waits before restoring 0x04000000.
        /// </summary>
        public static void sub_800D098(LibRecomp.RecompContext ctx) {
            uint _ix_outer = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0x3, 3, 1, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            var _b_36_251 = ctx.R13;
            var _a_36_251 = _b_36_251 - 20u;
            Memory.Write32(_a_36_251, ctx.R4);
            Memory.Write32(_a_36_251 + 4, ctx.R5);
            Memory.Write32(_a_36_251 + 8, ctx.R6);
            Memory.Write32(_a_36_251 + 12, ctx.R7);
            Memory.Write32(_a_36_251 + 16, ctx.R14);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_a_36_251, 5);
            ctx.R13 = _b_36_251 - 20u;
            // R8 to R10 are copied into R5 to R7 and pushed as three more words, so this routine
            // can use R8 to R10 as scratch; B5 pops them through R3 to R5 and moves them back.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            var _b_37_252 = ctx.R13;
            var _a_37_252 = _b_37_252 - 12u;
            Memory.Write32(_a_37_252, ctx.R5);
            Memory.Write32(_a_37_252 + 4, ctx.R6);
            Memory.Write32(_a_37_252 + 8, ctx.R7);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_a_37_252, 3);
            ctx.R13 = _b_37_252 - 12u;
            ctx.R1 = 0x04000006u;
            // Polls with an unsigned higher-than test: a value of 0x9F keeps waiting and 0xA0
            // leaves the loop.
            B0:
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0x1, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R1, 3657226748u);
            var r15_42_242 = ctx.R0;
            var r15_43_242 = 0x9Fu;
            var r15_44_242 = r15_42_242 - r15_43_242;
            ctx.Z = r15_44_242 == 0;
            ctx.C = r15_42_242 >= r15_43_242;
            if (!(ctx.C && !ctx.Z)) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
                goto B0; 
            } else { }
            Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(0x8, 5, 4, 3, 2);
            // 0x80 << 19 = 0x04000000. Its current halfword is kept in R7, which is not touched
            // again until the write at B3's exit restores it, and it is then cleared to 0.
            ctx.R1 = 0x80;
            ctx.R1 = ctx.R1 << 19;
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R1, 536879104u);
            ctx.R7 = ctx.R0;
            ctx.R0 = 0;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            // 0xA0 << 19 = 0x05000000 receives 0xEFFF; no later step in this routine restores it.
            ctx.R1 = 0xA0;
            ctx.R1 = ctx.R1 << 19;
            ctx.R2 = 0xEFFF;
            ctx.R0 = ctx.R2;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            // Exits only when the halfword at 0x04000130 equals 0x3FF exactly; if it already does,
            // the polling loop B1 is skipped.
            ctx.R2 = 0x04000130u;
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R2, 1116226184u);
            ctx.R1 = 0x3FF;
            var r15_67_332 = ctx.R0;
            var r15_68_332 = ctx.R1;
            var r15_69_332 = r15_67_332 - r15_68_332;
            ctx.Z = r15_69_332 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
                goto B2; } else { }
            B1:
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0x1, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R2, 3523006972u);
            var r15_73_347 = ctx.R0 - ctx.R1;
            ctx.Z = r15_73_347 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
                goto B1; } else { }
            B2:
            Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(0x8, 8, 7, 3, 2);
            // R8 keeps 0 and R6 keeps 0x04000208. Zero is written there before 0x04000200 and
            // 0x04000132 are changed, and 1 is written only afterwards (R9 keeps the 1).
            ctx.R6 = 0x04000208u;
            ctx.R0 = 0;
            ctx.R8 = ctx.R0;
            Memory.Write16(ctx.R6, (ushort)ctx.R0);
            ctx.R5 = 0x04000200u;
            // The old halfword at 0x04000200 is kept in R4 for the restore after SoundBiasSet, and
            // 0xC0 << 6 = 0x3000 is written in its place.
            ctx.R4 = LibRecomp.Loads.Halfword(ctx.R5, 25756041u);
            ctx.R1 = 0xC0;
            ctx.R1 = ctx.R1 << 6;
            ctx.R0 = ctx.R1;
            Memory.Write16(ctx.R5, (ushort)ctx.R0);
            // R10 keeps the address 0x04000132 so the restore can clear it; 0xC304 is written
            // there.
            ctx.R2 = 0x04000132u;
            ctx.R10 = ctx.R2;
            ctx.R1 = 0xC304;
            var r15_97_350 = ctx.R1;
            var r15_98_350 = 0u;
            var r15_99_350 = r15_97_350 + r15_98_350;
            ctx.C = r15_99_350 < r15_97_350;
            ctx.V = (int)((r15_97_350 ^ r15_99_350) & (r15_98_350 ^ r15_99_350)) < 0;
            ctx.R0 = r15_99_350;
            Memory.Write16(ctx.R2, (ushort)ctx.R0);
            var r15_101_353 = 0x1u;
            ctx.N = (int)r15_101_353 < 0;
            ctx.Z = r15_101_353 == 0;
            ctx.R2 = r15_101_353;
            ctx.R9 = ctx.R2;
            Memory.Write16(ctx.R6, (ushort)ctx.R2);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800D0F9u;
            // SoundBiasReset, software interrupt 3 and SoundBiasSet run in this order. No unwind
            // check follows the software interrupt itself, only the two calls.
            Funcs.SoundBiasReset(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800D0F8u))
                return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0x3, 0, 0, 0, 0);
            Scheduler.Cycles += 2L;
            LibRecomp.Recomp.SWI(ctx, 3);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800D0FFu;
            Funcs.SoundBiasSet(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800D0FEu))
                return;
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0x2, 4, 2, 2, 0);
            // Restores in a fixed order: 0 to 0x04000208, the saved value to 0x04000200, R0's
            // value from R8 to the address in R10, then R9's value to 0x04000208.
            ctx.R0 = ctx.R8;
            Memory.Write16(ctx.R6, (ushort)ctx.R0);
            Memory.Write16(ctx.R5, (ushort)ctx.R4);
            ctx.R1 = ctx.R10;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R2 = ctx.R9;
            Memory.Write16(ctx.R6, (ushort)ctx.R2);
            ctx.R1 = 0x04000006u;
            B3:
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0x1, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R1, 3657226748u);
            var r15_128_439 = ctx.R0;
            var r15_129_439 = 0x9Fu;
            var r15_130_439 = r15_128_439 - r15_129_439;
            ctx.Z = r15_130_439 == 0;
            ctx.C = r15_128_439 >= r15_129_439;
            if (!(ctx.C && !ctx.Z)) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
                goto B3; 
            } else { }
            Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(0x5, 3, 1, 3, 0);
            // 0x80 << 19 = 0x04000000 gets back the halfword saved in R7.
            ctx.R0 = 0x80;
            ctx.R0 = ctx.R0 << 19;
            Memory.Write16(ctx.R0, (ushort)ctx.R7);
            // Second wait for 0x04000130 to read exactly 0x3FF, skipped if it already does.
            ctx.R2 = 0x04000130u;
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R2, 1116226184u);
            ctx.R1 = 0x3FF;
            var r15_143_466 = ctx.R0;
            var r15_144_466 = ctx.R1;
            var r15_145_466 = r15_143_466 - r15_144_466;
            ctx.N = (int)r15_145_466 < 0;
            ctx.Z = r15_145_466 == 0;
            ctx.C = r15_143_466 >= r15_144_466;
            ctx.V = (int)((r15_143_466 ^ r15_144_466) & (r15_143_466 ^ r15_145_466)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
                goto B5; } else { }
            B4:
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0x1, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R2, 3523006972u);
            var r15_149_483 = ctx.R0;
            var r15_150_483 = ctx.R1;
            var r15_151_483 = r15_149_483 - r15_150_483;
            ctx.N = (int)r15_151_483 < 0;
            ctx.Z = r15_151_483 == 0;
            ctx.C = r15_149_483 >= r15_150_483;
            ctx.V = (int)((r15_149_483 ^ r15_150_483) & (r15_149_483 ^ r15_151_483)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
                goto B4; } else { }
            B5:
            Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(0x2, 0, 2, 1, 2);
            var r15_156_501 = ctx.R13;
            var _a_156_501 = r15_156_501;
            ctx.R3 = Memory.Read32(_a_156_501, 1184974497u);
            ctx.R4 = Memory.Read32(_a_156_501 + 4, 1184974497u);
            ctx.R5 = Memory.Read32(_a_156_501 + 8, 1184974497u);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_a_156_501, 3);
            ctx.R13 = r15_156_501 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            var r15_161_504 = ctx.R13;
            var _a_161_504 = r15_161_504;
            ctx.R4 = Memory.Read32(_a_161_504, 1191200512u);
            ctx.R5 = Memory.Read32(_a_161_504 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(_a_161_504 + 8, 1191200512u);
            ctx.R7 = Memory.Read32(_a_161_504 + 12, 1191200512u);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_a_161_504, 4);
            ctx.R13 = r15_161_504 + 16;
            var r15_163_506 = ctx.R13;
            var _a_163_506 = r15_163_506;
            ctx.R0 = Memory.Read32(_a_163_506, 393222u);
            ctx.R13 = r15_163_506 + 4;
            var r15_165_510 = ctx.R0;
            // Return dispatch as in the other routines, with this routine's range being 0x0800D09A
            // up to 0x0800D157.
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(r15_165_510, (r15_165_510 & 1) != 0);
            if ((r15_165_510 & ~1u) != _ix_outer) {
                if ((r15_165_510 & ~1u) - 0x0800D09Au < 0xBEu) throw LibRecomp.Recomp.JumpError("sub_800D098", 0x0800D136u, r15_165_510);
                LibRecomp.Recomp.IndirectJump(ctx, r15_165_510);
            }
        }
    }
}
