/*
 * Runs a move action on the emulated registers. It calls HandleDamagingMove with the incoming R0,
 * R1 and R2, plus R3 = 256. Only if that call returns nonzero does it call sub_805727C, and then
 * TryInflictCringeStatus when the low byte of that result is nonzero. R0 on return is 0 when the
 * damage call returned 0 and 1 otherwise, and R7 carries this value across the calls. R4–R7 and
 * R14 are saved on the emulated stack at entry and reloaded at the end, and every call is followed
 * by an unwinding check that can abandon the rest of the body.
 */
using AGBModern;
using LibRecomp;
namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        public static void FakeOutMoveAction(RecompContext ctx)
        {
            // Bit 0 of R14 is cleared so the popped return target can be compared whichever bit 0
            // it carries. It is captured here because R14 is overwritten before each call.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            // The entry block's cycle cost is charged first; if the count reaches the scheduler's
            // next event, pending events run before any register or memory state changes.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            // Five words are stored below SP: R4–R7, then R14 at the highest address. The
            // SequentialSaving subtraction credits back cycles for the multi-word store.
            uint addr = sp - 20u;
            Memory.Write32(addr, ctx.R4);
            Memory.Write32(addr + 4u, ctx.R5);
            Memory.Write32(addr + 8u, ctx.R6);
            Memory.Write32(addr + 12u, ctx.R7);
            Memory.Write32(addr + 16u, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
            ctx.R13 = sp - 20u;
            // A further 4-byte slot is reserved. It receives the incoming R3 before R3 is
            // replaced, and it sits at SP when HandleDamagingMove is called.
            ctx.R13 = ctx.R13 - 4u;
            // R5 and R6 keep the incoming R0 and R1 for the later calls, because R0 and R1 are
            // reused for arguments and results. R7 holds the return value, starting at 0.
            ctx.R5 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R7 = 0u;
            ctx.R4 = 128u;
            // 128 << 1 gives 256, which is then copied into R3.
            ctx.R4 = ctx.R4 << 1;
            Memory.Write32(ctx.R13, ctx.R3);
            // Adding zero acts as a flag-setting move: N and Z follow the value (256 gives N =
            // false and Z = false), and C and V always come out false.
            uint v998_262 = ctx.R4;
            var v999_266 = 0u;
            var v1000_268 = v998_262 + v999_266;
            ctx.N = (int)v1000_268 < 0;
            ctx.Z = v1000_268 == 0u;
            ctx.C = v1000_268 < v998_262;
            ctx.V = (int)((v998_262 ^ v1000_268) & (v999_266 ^ v1000_268)) < 0;
            ctx.R3 = v1000_268;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the resume address with bit 0 set. If the run is unwinding after the call
            // and TryResumeAt rejects that address with bit 0 cleared, the method returns at once
            // without reloading registers or the stack.
            ctx.R14 = 134587423u;
            Funcs.HandleDamagingMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134587422u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint v1003_291 = ctx.R0;
            ctx.Z = v1003_291 == 0u;
            // A zero result from HandleDamagingMove skips both follow-up calls, and the method
            // returns 0 through R7.
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
            // From here on the return value is 1 whatever the later calls return. R2 is a
            // sign-extended halfword read from a fixed address, and R0 and R1 are restored from R5
            // and R6.
            ctx.R7 = 1u;
            ctx.R0 = 135220722u;
            ctx.R1 = 0u;
            ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 472980529u);
            ctx.R0 = ctx.R5;
            uint v1007_303 = ctx.R6;
            var v1008_304 = 0u;
            var v1009_306 = v1007_303 + v1008_304;
            ctx.N = (int)v1009_306 < 0;
            ctx.Z = v1009_306 == 0u;
            ctx.C = v1009_306 < v1007_303;
            ctx.V = (int)((v1007_303 ^ v1009_306) & (v1008_304 ^ v1009_306)) < 0;
            ctx.R1 = v1009_306;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134587443u;
            Funcs.sub_805727C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134587442u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of sub_805727C's result. Any value with
            // a zero low byte, such as 0x100, therefore counts as zero and skips
            // TryInflictCringeStatus.
            ctx.R0 = ctx.R0 << 24;
            uint v1011_317 = ctx.R0;
            ctx.Z = v1011_317 == 0u;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R5;
            uint v1013_325 = ctx.R6;
            var v1014_326 = 0u;
            var v1015_328 = v1013_325 + v1014_326;
            ctx.C = v1015_328 < v1013_325;
            ctx.V = (int)((v1013_325 ^ v1015_328) & (v1014_326 ^ v1015_328)) < 0;
            ctx.R1 = v1015_328;
            // Setting R2 to 0 is the last flag-setting step, so N ends false and Z ends true,
            // while C and V come from the preceding R1 move.
            var v1016_333 = 0u;
            ctx.N = (int)v1016_333 < 0;
            ctx.Z = v1016_333 == 0u;
            ctx.R2 = v1016_333;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134587459u;
            Funcs.TryInflictCringeStatus(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134587458u)) return;
            L2:;
            // All paths meet here, and R7 is moved into R0 as the return value.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            var v1019_338 = ctx.R7;
            var v1021_340 = 0u;
            var v1023_341 = v1019_338 + v1021_340;
            ctx.N = (int)v1023_341 < 0;
            ctx.Z = v1023_341 == 0u;
            ctx.C = v1023_341 < v1019_338;
            ctx.V = (int)((v1019_338 ^ v1023_341) & (v1021_340 ^ v1023_341)) < 0;
            ctx.R0 = v1023_341;
            // The extra 4-byte slot is dropped before the saved R4–R7 are reloaded; the saved R14
            // is then popped into R1 as the return target.
            ctx.R13 = ctx.R13 + 4u;
            uint v1025_349 = ctx.R13;
            uint v1027_351 = v1025_349;
            ctx.R4 = Memory.Read32(v1027_351, 1191724808u);
            ctx.R5 = Memory.Read32(v1027_351 + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(v1027_351 + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(v1027_351 + 12u, 1191724808u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(v1027_351, 4);
            ctx.R13 = v1025_349 + 16u;
            uint v1030_364 = ctx.R13;
            uint v1032_366 = v1030_364;
            ctx.R1 = Memory.Read32(v1032_366, 1307725298u);
            ctx.R13 = v1030_364 + 4u;
            uint returnTarget = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1) != 0);
            // A target matching the entry link value returns normally to the C# caller. The window
            // test subtracts unsigned, so targets below 0x0805a40a wrap to large values. Only
            // targets in the 70 bytes from 0x0805a40a throw JumpError, and any other target goes
            // to IndirectJump.
            if ((returnTarget & 0xFFFFFFFEu) == returnAddress) return;
            if (((returnTarget & 0xFFFFFFFEu) - 0x0805a40au) < 70u) throw Recomp.JumpError("FakeOutMoveAction", 0x0805a44au, returnTarget);
            Recomp.IndirectJump(ctx, returnTarget); return;
        }
    }
}
