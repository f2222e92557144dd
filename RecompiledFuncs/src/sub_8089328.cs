/*
 * Gets the cutscene leader into R5 and the entity for behavior 15 into R4, starts BGM 26, calls
 * sub_80854D4, calls sub_8085930 with 4, and calls sub_80855E4 with a constant kept in R6. It then
 * calls sub_8086AE4 with 412 and branches on the low byte of the result. Zero leads to
 * LevelUpTarget on the R4 entity followed by _call_via_r6 with it; nonzero leads to
 * HandleFaint_Async on the same entity. Both paths then call sub_8085860 with halfwords read
 * through the leader and CopyMonsterNameToBuffer, before R14 is popped into R0 as the jump target.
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
        /// 0x08089328 - Thumb<br/>
        /// </summary>
        public static void sub_8089328(RecompContext ctx)
        {
            // Save return address for indirect jump resolution
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += ROMFetch(2, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // Besides the four pushed registers, SP drops another 4 bytes to reserve one local
            // word at the new SP. That word is released just before the registers are reloaded at
            // the end.
            uint stackBase = ctx.R13 - 16;
            Write32(stackBase, ctx.R4);
            Write32(stackBase + 4, ctx.R5);
            Write32(stackBase + 8, ctx.R6);
            Write32(stackBase + 12, ctx.R14);
            Cycles -= SequentialSaving(stackBase, 4);
            ctx.R13 = stackBase;
            ctx.R13 = ctx.R13 - 4;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089331;
            var __local_call_target = Funcs.CutsceneGetLeader;
            __local_call_target(ctx);
            if (IsUnwinding && !TryResumeAt(0x08089330)) return;
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R5 = ctx.R0 + 0;
            ctx.C = ctx.R5 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ ctx.R5) & (0 ^ ctx.R5)) < 0;
            ctx.R0 = 15;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089339;
            var __local_call_target_1 = Funcs.GetEntityFromMonsterBehavior;
            __local_call_target_1(ctx);
            if (IsUnwinding && !TryResumeAt(0x08089338)) return;
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R4 = ctx.R0 + 0;
            ctx.C = ctx.R4 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ ctx.R4) & (0 ^ ctx.R4)) < 0;
            ctx.R0 = 26;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089341;
            var __local_call_target_2 = Funcs.DungeonStartNewBGM;
            __local_call_target_2(ctx);
            if (IsUnwinding && !TryResumeAt(0x08089340)) return;
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089345;
            var __local_call_target_3 = Funcs.sub_80854D4;
            __local_call_target_3(ctx);
            if (IsUnwinding && !TryResumeAt(0x08089344)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 4;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808934B;
            var __local_call_target_4 = Funcs.sub_8085930;
            __local_call_target_4(ctx);
            if (IsUnwinding && !TryResumeAt(0x0808934A)) return;
            Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
            // The constant goes in R6 because R4 already holds the entity. It is passed to
            // sub_80855E4 now and stays in R6, untouched by this function, for the _call_via_r6
            // call on the zero path.
            ctx.R6 = 134769213;
            uint v186 = ctx.R6;
            uint v187 = 0;
            uint v188 = v186 + v187;
            ctx.N = (int)v188 < 0;
            ctx.Z = v188 == 0;
            ctx.C = v188 < v186;
            ctx.V = (int)((v186 ^ v188) & (v187 ^ v188)) < 0;
            ctx.R0 = v188;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089353;
            var __local_call_target_5 = Funcs.sub_80855E4;
            __local_call_target_5(ctx);
            if (IsUnwinding && !TryResumeAt(0x08089352)) return;
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 206;
            uint v202 = ctx.R0 << 1;
            ctx.N = (int)v202 < 0;
            ctx.Z = v202 == 0;
            ctx.C = (ctx.R0 & 2147483648u) != 0;
            ctx.R0 = v202;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808935B;
            var __local_call_target_6 = Funcs.sub_8086AE4;
            __local_call_target_6(ctx);
            if (IsUnwinding && !TryResumeAt(0x0808935A)) return;
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // Only the low byte of the result decides the branch, so a return of 0x100 truncates
            // to 0 and takes the zero path. R1 keeps that byte, so it is known to be 0 inside the
            // zero branch.
            ctx.R0 = ctx.R0 << 24;
            ctx.R1 = ctx.R0 >> 24;
            uint v222 = ctx.R1;
            ctx.Z = v222 == 0;
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                Cycles += 2 + ROMFetch(5, 1, 2, 1, 2);
                ctx.R0 = 135223242;
                ctx.R3 = 0;
                // R2 is the sign-extended halfword at a fixed address, read with a zero offset in
                // R3.
                ctx.R2 = SignedHalfword(ctx.R0 + ctx.R3, 471866400u);
                // The zero in R1 goes to the reserved word at SP, where the ARM procedure call
                // standard places a fifth argument. LevelUpTarget thus gets the R4 entity in both
                // R0 and R1, the halfword in R2, 0 in R3 and 0 on the stack.
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R4;
                uint v228 = ctx.R4;
                uint v229 = 0;
                uint v230 = v228 + v229;
                ctx.C = v230 < v228;
                ctx.V = (int)((v228 ^ v230) & (v229 ^ v230)) < 0;
                ctx.R1 = v230;
                uint v231 = 0;
                ctx.N = (int)v231 < 0;
                ctx.Z = v231 == 0;
                ctx.R3 = v231;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08089387;
                var __local_call_target_7 = Funcs.LevelUpTarget;
                __local_call_target_7(ctx);
                if (IsUnwinding && !TryResumeAt(0x08089386)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // R0 is reloaded from R4 because R0 is not preserved across LevelUpTarget under
                // the calling convention.
                ctx.R0 = ctx.R4 + 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = ctx.R0 < ctx.R4;
                ctx.V = (int)((ctx.R4 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808938D;
                var __local_call_target_8 = Funcs._call_via_r6;
                __local_call_target_8(ctx);
                if (IsUnwinding && !TryResumeAt(0x0808938C)) return;
            }
            else
            {
                Cycles += ROMFetch(6, 0, 0, 0, 0);
                // 135 shifted left by 2 puts 540 in R1. With the R4 entity in R0 and zero in R2,
                // these are the three register arguments HandleFaint_Async receives.
                ctx.R1 = 135;
                ctx.R1 = ctx.R1 << 2;
                uint v267 = ctx.R4;
                uint v268 = 0;
                uint v269 = v267 + v268;
                ctx.C = v269 < v267;
                ctx.V = (int)((v267 ^ v269) & (v268 ^ v269)) < 0;
                ctx.R0 = v269;
                uint v270 = 0;
                ctx.N = (int)v270 < 0;
                ctx.Z = v270 == 0;
                ctx.R2 = v270;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808936F;
                var __local_call_target_11 = Funcs.HandleFaint_Async;
                __local_call_target_11(ctx);
                if (IsUnwinding && !TryResumeAt(0x0808936E)) return;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            // Both branches join here. The leader pointer in R5 supplies signed halfwords at
            // offsets 4 and 6, and the second is reduced by 3, so a value of 8 at offset 6 is
            // passed as 5.
            Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
            ctx.R1 = 4;
            ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 1588158121u);
            ctx.R2 = 6;
            ctx.R1 = SignedHalfword(ctx.R5 + ctx.R2, 4160550908u);
            uint v237 = ctx.R1;
            uint v238 = 3;
            uint v239 = v237 - v238;
            ctx.N = (int)v239 < 0;
            ctx.Z = v239 == 0;
            ctx.C = v237 >= v238;
            ctx.V = (int)((v237 ^ v238) & (v237 ^ v239)) < 0;
            ctx.R1 = v239;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808939B;
            var __local_call_target_9 = Funcs.sub_8085860;
            __local_call_target_9(ctx);
            if (IsUnwinding && !TryResumeAt(0x0808939A)) return;
            Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
            // R1 again becomes 206 shifted left once, which is 412, with R0 set to a fixed value
            // before CopyMonsterNameToBuffer.
            ctx.R0 = 33742904;
            ctx.R1 = 206;
            uint v240 = ctx.R1 << 1;
            ctx.N = (int)v240 < 0;
            ctx.Z = v240 == 0;
            ctx.C = (ctx.R1 & 2147483648u) != 0;
            ctx.R1 = v240;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080893A5;
            var __local_call_target_10 = Funcs.CopyMonsterNameToBuffer;
            __local_call_target_10(ctx);
            if (IsUnwinding && !TryResumeAt(0x080893A4)) return;
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            // The local word is dropped first so popBase points at the saved R4. Reading from the
            // earlier SP would load the local slot into R4 and shift every restored register by
            // one word.
            ctx.R13 = ctx.R13 + 4;
            uint popBase = ctx.R13;
            ctx.R4 = Read32(popBase, 1191200512u);
            ctx.R5 = Read32(popBase + 4, 1191200512u);
            ctx.R6 = Read32(popBase + 8, 1191200512u);
            Cycles -= SequentialSaving(popBase, 3);
            ctx.R13 = popBase + 12;
            ctx.R0 = Read32(ctx.R13, 1472878538u);
            ctx.R13 = ctx.R13 + 4;
            // Indirect jump through R0;
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) == returnAddress) return; // Function return
            // Any popped address from two bytes past this entry up to the next function's entry at
            // 0x080893B4 counts as inside this body. It raises JumpError instead of being
            // dispatched.
            if ((target & ~1u) >= 0x0808932A && (target & ~1u) < 0x080893B4)
            {
                // Jump within function;
                throw JumpError("sub_8089328", 0x080893AA, target);
            }
            // Dynamic dispatch to other function (tail call);
            IndirectJump(ctx, target);
            return;
        }
    }
}
