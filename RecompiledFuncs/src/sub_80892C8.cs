/*
 * Runs a fixed chain of calls. It gets the cutscene leader into R6 and the entity for behavior 15
 * into R5, starts BGM 26, calls sub_8085374 and sub_80854D4, calls sub_8085930 with 4, and calls
 * sub_80855E4 with a constant kept in R4. It then calls SetFacingDirection on the R5 entity with 0
 * and _call_via_r4 with that entity. Next it calls sub_8085860 with two signed halfwords read
 * through the leader, and ends with CopyMonsterNameToBuffer. R4–R6 are pushed so they can carry
 * these values across the calls; the pushed R14 is popped into R0 as the jump target.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// 0x080892C8 - Thumb<br/>
        /// </summary>
        public static void sub_80892C8(RecompContext ctx)
        {
            // Save return address for indirect jump resolution
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += ROMFetch(0, 1, 2, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // R4, R5, R6 and R14 go to four consecutive words, lowest register at the lowest
            // address, which matches the order they are reloaded at the end.
            uint stackBase = ctx.R13 - 16;
            Write32(stackBase, ctx.R4);
            Write32(stackBase + 4, ctx.R5);
            Write32(stackBase + 8, ctx.R6);
            Write32(stackBase + 12, ctx.R14);
            Cycles -= SequentialSaving(stackBase, 4);
            ctx.R13 = stackBase;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080892CF;
            var __local_call_target = Funcs.CutsceneGetLeader;
            __local_call_target(ctx);
            if (IsUnwinding && !TryResumeAt(0x080892CE)) return;
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // R6 keeps the leader result. Adding 0 copies R0 and sets carry and overflow, which
            // both come out false for a zero addend.
            ctx.R6 = ctx.R0 + 0;
            ctx.C = ctx.R6 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ ctx.R6) & (0 ^ ctx.R6)) < 0;
            ctx.R0 = 15;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080892D7;
            var __local_call_target_1 = Funcs.GetEntityFromMonsterBehavior;
            __local_call_target_1(ctx);
            if (IsUnwinding && !TryResumeAt(0x080892D6)) return;
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R5 = ctx.R0 + 0;
            ctx.C = ctx.R5 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ ctx.R5) & (0 ^ ctx.R5)) < 0;
            ctx.R0 = 26;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080892DF;
            var __local_call_target_2 = Funcs.DungeonStartNewBGM;
            __local_call_target_2(ctx);
            if (IsUnwinding && !TryResumeAt(0x080892DE)) return;
            // No arguments are set here, so sub_8085374 and then sub_80854D4 receive whatever the
            // previous call left in R0 through R3.
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080892E3;
            var __local_call_target_3 = Funcs.sub_8085374;
            __local_call_target_3(ctx);
            if (IsUnwinding && !TryResumeAt(0x080892E2)) return;
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080892E7;
            var __local_call_target_4 = Funcs.sub_80854D4;
            __local_call_target_4(ctx);
            if (IsUnwinding && !TryResumeAt(0x080892E6)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 4;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080892ED;
            var __local_call_target_5 = Funcs.sub_8085930;
            __local_call_target_5(ctx);
            if (IsUnwinding && !TryResumeAt(0x080892EC)) return;
            Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
            // The constant is copied into R0 for sub_80855E4 and also kept in R4 for the later
            // _call_via_r4 call. No line in this function changes R4 between the two.
            ctx.R4 = 134769213;
            uint v194 = ctx.R4;
            uint v195 = 0;
            uint v196 = v194 + v195;
            ctx.N = (int)v196 < 0;
            ctx.Z = v196 == 0;
            ctx.C = v196 < v194;
            ctx.V = (int)((v194 ^ v196) & (v195 ^ v196)) < 0;
            ctx.R0 = v196;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080892F5;
            var __local_call_target_6 = Funcs.sub_80855E4;
            __local_call_target_6(ctx);
            if (IsUnwinding && !TryResumeAt(0x080892F4)) return;
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R5 + 0;
            ctx.C = ctx.R0 < ctx.R5;
            ctx.V = (int)((ctx.R5 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
            ctx.R1 = 0;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080892FD;
            var __local_call_target_7 = Funcs.SetFacingDirection;
            __local_call_target_7(ctx);
            if (IsUnwinding && !TryResumeAt(0x080892FC)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R5 + 0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = ctx.R0 < ctx.R5;
            ctx.V = (int)((ctx.R5 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089303;
            var __local_call_target_8 = Funcs._call_via_r4;
            __local_call_target_8(ctx);
            if (IsUnwinding && !TryResumeAt(0x08089302)) return;
            Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
            ctx.R1 = 4;
            // R0 and R1 are the sign-extended halfwords at offsets 4 and 6 of the leader pointer
            // in R6. R1 is reduced by 3 before sub_8085860, so a value of 10 at offset 6 is passed
            // as 7, and -2 is passed as -5.
            ctx.R0 = SignedHalfword(ctx.R6 + ctx.R1, 1588682417u);
            ctx.R2 = 6;
            ctx.R1 = SignedHalfword(ctx.R6 + ctx.R2, 4160550908u);
            uint v223 = ctx.R1;
            uint v224 = 3;
            uint v225 = v223 - v224;
            ctx.N = (int)v225 < 0;
            ctx.Z = v225 == 0;
            ctx.C = v223 >= v224;
            ctx.V = (int)((v223 ^ v224) & (v223 ^ v225)) < 0;
            ctx.R1 = v225;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089311;
            var __local_call_target_9 = Funcs.sub_8085860;
            __local_call_target_9(ctx);
            if (IsUnwinding && !TryResumeAt(0x08089310)) return;
            Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
            // R1 is 206 shifted left once, giving 412. The carry from this shift is the old bit
            // 31, which is 0 here.
            ctx.R0 = 33742904;
            ctx.R1 = 206;
            uint v226 = ctx.R1 << 1;
            ctx.N = (int)v226 < 0;
            ctx.Z = v226 == 0;
            ctx.C = (ctx.R1 & 2147483648u) != 0;
            ctx.R1 = v226;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808931B;
            var __local_call_target_10 = Funcs.CopyMonsterNameToBuffer;
            __local_call_target_10(ctx);
            if (IsUnwinding && !TryResumeAt(0x0808931A)) return;
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // The three saved registers are reloaded from the lowest three words. The fourth word,
            // the saved R14, is read separately into R0.
            uint popBase = ctx.R13;
            ctx.R4 = Read32(popBase, 1191200512u);
            ctx.R5 = Read32(popBase + 4, 1191200512u);
            ctx.R6 = Read32(popBase + 8, 1191200512u);
            Cycles -= SequentialSaving(popBase, 3);
            ctx.R13 = popBase + 12;
            ctx.R0 = Read32(ctx.R13, 1782409789u);
            ctx.R13 = ctx.R13 + 4;
            // Indirect jump through R0;
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) == returnAddress) return; // Function return
            // The range starts two bytes past this function's entry and ends at the next
            // function's entry, so only addresses strictly inside this body count as an internal
            // jump. Such a jump cannot be served and raises JumpError.
            if ((target & ~1u) >= 0x080892CA && (target & ~1u) < 0x08089328)
            {
                // Jump within function;
                throw JumpError("sub_80892C8", 0x0808931E, target);
            }
            // Dynamic dispatch to other function (tail call);
            IndirectJump(ctx, target);
            return;
        }
    }
}
