/*
 * Reports in R0 whether IsTacticSet, called with the caller's R0 and tactic 3, returns a nonzero
 * low byte while the low byte of the incoming R1 is also nonzero. It saves R4 and R14 in an 8-byte
 * frame, keeps that flag byte in R4 across the call, and sets R0 to 1 only when both checks pass
 * and to 0 on every other path. The epilogue pops the frame and returns through the saved address,
 * throwing on a jump back into its own 32-byte range and using IndirectJump for any other
 * unexpected target.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void ShouldAvoidFirstHit(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Cycles += ROMFetch(4, 1, 1, 0, 0);
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }
                uint old = ctx.R13;
                uint new_addr = old - 8;
                Write32(new_addr, ctx.R4);
                Write32(new_addr + 4, ctx.R14);
                Cycles -= SequentialSaving(new_addr, 2);
                ctx.R13 = old - 8;
                // Keeps only the low byte of R1 in R4, since R1 is replaced by the tactic number 3
                // before the call.
                ctx.R1 = (ctx.R1 << 24);
                uint result = ctx.R1 >> 24;
                ctx.C = (ctx.R1 & 0x800000u) != 0;
                ctx.R4 = result;
                uint value_2 = 3;
                ctx.N = (int)value_2 < 0;
                ctx.Z = value_2 == 0;
                ctx.R1 = value_2;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134681725; /* 0x807147d */
                Funcs.IsTacticSet(ctx);
                // An unfinished unwind that TryResumeAt rejects makes the method return without
                // popping its frame.
                if (IsUnwinding && !TryResumeAt(134681724)) {
                    return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (ctx.R0 << 24);
                uint result_3 = ctx.R0;
                uint value = 0;
                uint result_5 = result_3 - value;
                ctx.Z = result_5 == 0;
                ctx.C = result_3 >= value;
                ctx.V = (int)((result_3 ^ value) & (result_3 ^ result_5)) < 0;
                // A zero tactic result skips the R4 test and returns 0; a nonzero result with R4
                // zero reaches the same 0 result.
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint old_7 = ctx.R4;
                    uint value_8 = 0;
                    uint result_10 = old_7 - value_8;
                    ctx.Z = result_10 == 0;
                    ctx.C = old_7 >= value_8;
                    ctx.V = (int)((old_7 ^ value_8) & (old_7 ^ result_10)) < 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        uint value_11 = 1;
                        ctx.N = (int)value_11 < 0;
                        ctx.Z = value_11 == 0;
                        ctx.R0 = value_11;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto epilogue;
                    }
                }
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                uint value_14 = 0;
                ctx.N = (int)value_14 < 0;
                ctx.Z = value_14 == 0;
                ctx.R0 = value_14;
            epilogue:
                Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                uint load = ctx.R13;
                uint ea = load;
                ctx.R4 = Read32(ea, 1191724808u);
                ctx.R13 = load + 4;
                uint load_17 = ctx.R13;
                uint ea_19 = load_17;
                // The second popped word is the return address; it goes to R1 so that R0 keeps the
                // result.
                ctx.R1 = Read32(ea_19, 0u);
                ctx.R13 = load_17 + 4;
                uint new_value = ctx.R1;
                Cycles += JumpCycles(new_value, (new_value & 1) != 0);
                if ((new_value & ~1u) != returnAddress) {
                    if ((new_value & ~1u) - 134681714 < 32) {
                        throw JumpError("ShouldAvoidFirstHit", 134681744u, new_value);
                    }
                    IndirectJump(ctx, new_value);
                }
            }
        }
    }
}
