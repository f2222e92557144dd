/*
 * Four routines that run guest CPU code against a shared RecompContext. Registers R0 to R14 and
 * the N, Z, C and V flags live in ctx, memory goes through Memory, and every fetch is charged to
 * Scheduler.Cycles. Three of them run one call sequence: fetch the CutsceneGetLeader result and an
 * entity, call DungeonStartNewBGM, sub_80854D4 and sub_8085930, set the entity's facing, pass two
 * signed halfwords from the leader object to sub_8085860, then call CopyMonsterNameToBuffer. They
 * differ in extra calls and in a branch on HasRecruitedMon. HandleSuicuneBossFaint instead tests
 * its two byte arguments and may set a flag and a byte. Arguments and results travel in R0 to R2,
 * saved registers are pushed to and popped from the stack at R13, and each routine ends by
 * comparing the popped return address with the R14 it was entered with.
 */
using System;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Keeps the CutsceneGetLeader result in R6 and the entity for argument 20 in R5 across all
        /// the calls, since both registers are saved on entry and restored on exit.
        /// </summary>
        public static void sub_808A264(RecompContext ctx) {
            // The entry return address with its low bit cleared; the exit path compares the popped
            // address against it to choose between a plain C# return and handing control
            // elsewhere.
            uint r14 = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            // Pending scheduler events run only here at entry, once the cycle count has reached
            // NextEvent; the calls below are charged cycles but not checked again in this body.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5, R6 and R14 as four words below the stack pointer, lowest address
            // first, then lowers R13 by 16; SequentialSaving then credits back cycles for the
            // four-word run starting at addr.
            uint sp = ctx.R13;
            uint addr = sp - 16;
            Memory.Write32(addr, ctx.R4);
            Memory.Write32(addr + 4, ctx.R5);
            Memory.Write32(addr + 8, ctx.R6);
            Memory.Write32(addr + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
            ctx.R13 = sp - 16;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Each call first puts its return address in R14 with the low bit set (0x0808A26A | 1
            // = 0x0808A26B). After the call the body continues only if the runtime is not
            // unwinding or TryResumeAt accepts the even address 0x0808A26A; otherwise it returns
            // at once and skips the rest.
            ctx.R14 = 0x0808A26B;
            CutsceneGetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A26A)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Adding zero copies R0 into R6 and always leaves C and V false, since a zero addend
            // can neither carry nor overflow; N and Z come from the move that follows.
            uint tmp0 = ctx.R0;
            uint tmp1 = tmp0 + 0u;
            ctx.C = tmp1 < tmp0;
            ctx.V = ((tmp0 ^ tmp1) & (0u ^ tmp1)) >> 31 != 0u;
            ctx.R6 = tmp1;
            uint tmp2 = 20u;
            ctx.N = (int)tmp2 < 0;
            ctx.Z = tmp2 == 0u;
            // 20 goes to GetEntityFromMonsterBehavior as its R0 argument, and the result is kept
            // in R5.
            ctx.R0 = tmp2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808A273;
            GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A272)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint tmp3 = ctx.R0;
            uint tmp4 = tmp3 + 0u;
            ctx.C = tmp4 < tmp3;
            ctx.V = ((tmp3 ^ tmp4) & (0u ^ tmp4)) >> 31 != 0u;
            ctx.R5 = tmp4;
            uint tmp5 = 114u;
            ctx.N = (int)tmp5 < 0;
            ctx.Z = tmp5 == 0u;
            // 114 is passed in R0 to DungeonStartNewBGM; the value it returns is not used.
            ctx.R0 = tmp5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808A27B;
            DungeonStartNewBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A27A)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808A27F;
            sub_80854D4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A27E)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint tmp6 = 4u;
            ctx.N = (int)tmp6 < 0;
            ctx.Z = tmp6 == 0u;
            // sub_8085930 receives 4 in R0.
            ctx.R0 = tmp6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808A285;
            sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A284)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // R4 is loaded once here and not written again in this body before _call_via_r4, which
            // runs with R0 = R5 and this same value still in R4.
            ctx.R4 = 134769213u;
            uint tmp7 = ctx.R4;
            uint tmp8 = tmp7 + 0u;
            ctx.N = (int)tmp8 < 0;
            ctx.Z = tmp8 == 0u;
            ctx.C = tmp8 < tmp7;
            ctx.V = ((tmp7 ^ tmp8) & (0u ^ tmp8)) >> 31 != 0u;
            ctx.R0 = tmp8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808A28D;
            sub_80855E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A28C)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint tmp9 = ctx.R5;
            uint tmp10 = tmp9 + 0u;
            ctx.C = tmp10 < tmp9;
            ctx.V = ((tmp9 ^ tmp10) & (0u ^ tmp10)) >> 31 != 0u;
            // SetFacingDirection receives the entity from R5 in R0 and 0 in R1.
            ctx.R0 = tmp10;
            uint tmp11 = 0u;
            ctx.N = (int)tmp11 < 0;
            ctx.Z = tmp11 == 0u;
            ctx.R1 = tmp11;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808A295;
            SetFacingDirection(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A294)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint tmp12 = ctx.R5;
            uint tmp13 = tmp12 + 0u;
            ctx.N = (int)tmp13 < 0;
            ctx.Z = tmp13 == 0u;
            ctx.C = tmp13 < tmp12;
            ctx.V = ((tmp12 ^ tmp13) & (0u ^ tmp13)) >> 31 != 0u;
            ctx.R0 = tmp13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808A29B;
            _call_via_r4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A29A)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            ctx.R1 = 4u;
            // R0 and R1 become the signed 16-bit values at offsets 4 and 6 of the object returned
            // by CutsceneGetLeader.
            ctx.R0 = SignedHalfword(ctx.R6 + ctx.R1, 0x5EB15EB1);
            ctx.R2 = 6u;
            ctx.R1 = SignedHalfword(ctx.R6 + ctx.R2, 0xF7FBF7FB);
            // R1 is reduced by 3 with 32-bit wraparound, and flags are set as for a compare. A
            // halfword of 10 gives 7 with C set, while 1 gives 0xFFFFFFFE, which reads as -2
            // signed, with C clear and N set.
            uint tmp14 = ctx.R1;
            uint tmp15 = 3u;
            uint tmp16 = tmp14 - tmp15;
            ctx.N = (int)tmp16 < 0;
            ctx.Z = tmp16 == 0u;
            ctx.C = tmp14 >= tmp15;
            ctx.V = ((tmp14 ^ tmp15) & (tmp14 ^ tmp16)) >> 31 != 0u;
            ctx.R1 = tmp16;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808A2A9;
            sub_8085860(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A2A8)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // R0 gets a fixed value and R1 becomes 135 << 1 = 270; shifting 135 left moves a zero
            // out of bit 31, so C ends false.
            ctx.R0 = 33742904u;
            ctx.R1 = 135u;
            uint tmp17 = ctx.R1 << 1;
            ctx.N = (int)tmp17 < 0;
            ctx.Z = tmp17 == 0u;
            ctx.C = (ctx.R1 & (1u << 31)) != 0u;
            ctx.R1 = tmp17;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808A2B3;
            CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A2B2)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4 to R6 from the three words at R13 and raises R13 by 12, restoring the values
            // saved at entry.
            uint tmp18 = ctx.R13;
            uint tmp19 = tmp18;
            ctx.R4 = Memory.Read32(tmp19, 0x47004700);
            ctx.R5 = Memory.Read32(tmp19 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(tmp19 + 8, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp19, 3);
            ctx.R13 = tmp18 + 12;
            // The saved return address is popped into R0, not into R14, so R0 leaves holding that
            // address rather than any call result.
            uint tmp20 = ctx.R13;
            uint tmp21 = tmp20;
            ctx.R0 = Memory.Read32(tmp21, 0x6A3D6A3D);
            ctx.R13 = tmp20 + 4;
            uint tmp22 = ctx.R0;
            // The jump is charged by the popped address and by whether its low bit is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp22, (tmp22 & 1) != 0u);
            // When the popped address, low bit cleared, equals the entry R14, the method simply
            // falls off the end and returns to its C# caller.
            if ((tmp22 & 0xFFFFFFFE) != r14) {
                // The unsigned subtraction wraps anything below 0x0808A266 to a huge value, so
                // only 0x0808A266 through 0x0808A2BF throws JumpError; that span ends where
                // sub_808A2C0 begins. Any other address goes to IndirectJump and this method
                // returns.
                if ((tmp22 & 0xFFFFFFFE) - 0x0808A266 < 90) {
                    throw Recomp.JumpError("sub_808A264", 0x0808A2B6, tmp22);
                }
                Recomp.IndirectJump(ctx, tmp22);
                return;
            }
        }
        /// <summary>
        /// Same sequence as sub_808A264, with the CutsceneGetLeader result in R5 and the entity in
        /// R4. Only those two plus R14 are saved, there is no sub_80855E4 or _call_via_r4 step, and
        /// the second halfword goes to sub_8085860 without subtracting 3.
        /// </summary>
        public static void sub_808A2C0(RecompContext ctx) {
            uint r14 = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            // Only three words are pushed, so the frame is 12 bytes, and the exit pops R4 and R5
            // with an 8-byte step before reading the return address.
            uint addr = sp - 12;
            Memory.Write32(addr, ctx.R4);
            Memory.Write32(addr + 4, ctx.R5);
            Memory.Write32(addr + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
            ctx.R13 = sp - 12;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808A2C7;
            CutsceneGetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A2C6)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint tmp0 = ctx.R0;
            uint tmp1 = tmp0 + 0u;
            ctx.C = tmp1 < tmp0;
            ctx.V = ((tmp0 ^ tmp1) & (0u ^ tmp1)) >> 31 != 0u;
            ctx.R5 = tmp1;
            uint tmp2 = 20u;
            ctx.N = (int)tmp2 < 0;
            ctx.Z = tmp2 == 0u;
            ctx.R0 = tmp2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808A2CF;
            GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A2CE)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint tmp3 = ctx.R0;
            uint tmp4 = tmp3 + 0u;
            ctx.C = tmp4 < tmp3;
            ctx.V = ((tmp3 ^ tmp4) & (0u ^ tmp4)) >> 31 != 0u;
            ctx.R4 = tmp4;
            uint tmp5 = 114u;
            ctx.N = (int)tmp5 < 0;
            ctx.Z = tmp5 == 0u;
            ctx.R0 = tmp5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808A2D7;
            DungeonStartNewBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A2D6)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808A2DB;
            sub_80854D4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A2DA)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint tmp6 = 4u;
            ctx.N = (int)tmp6 < 0;
            ctx.Z = tmp6 == 0u;
            ctx.R0 = tmp6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808A2E1;
            sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A2E0)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint tmp7 = ctx.R4;
            uint tmp8 = tmp7 + 0u;
            ctx.C = tmp8 < tmp7;
            ctx.V = ((tmp7 ^ tmp8) & (0u ^ tmp8)) >> 31 != 0u;
            ctx.R0 = tmp8;
            uint tmp9 = 0u;
            ctx.N = (int)tmp9 < 0;
            ctx.Z = tmp9 == 0u;
            ctx.R1 = tmp9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808A2E9;
            SetFacingDirection(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A2E8)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
            ctx.R1 = 4u;
            // Both halfwords come from R5 here, the CutsceneGetLeader result; moving 6 into R2
            // also clears N and Z because 6 is positive and non-zero.
            ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 0x5EA95EA9);
            uint tmp10 = 6u;
            ctx.N = (int)tmp10 < 0;
            ctx.Z = tmp10 == 0u;
            ctx.R2 = tmp10;
            ctx.R1 = SignedHalfword(ctx.R5 + ctx.R2, 0xFAB6FAB6);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808A2F5;
            sub_8085860(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A2F4)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            ctx.R0 = 33742904u;
            ctx.R1 = 135u;
            uint tmp11 = ctx.R1 << 1;
            ctx.N = (int)tmp11 < 0;
            ctx.Z = tmp11 == 0u;
            ctx.C = (ctx.R1 & (1u << 31)) != 0u;
            ctx.R1 = tmp11;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808A2FF;
            CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A2FE)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint tmp12 = ctx.R13;
            uint tmp13 = tmp12;
            ctx.R4 = Memory.Read32(tmp13, 0x47004700);
            ctx.R5 = Memory.Read32(tmp13 + 4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp13, 2);
            ctx.R13 = tmp12 + 8;
            uint tmp14 = ctx.R13;
            uint tmp15 = tmp14;
            ctx.R0 = Memory.Read32(tmp15, 0xE038E038);
            ctx.R13 = tmp14 + 4;
            uint tmp16 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp16, (tmp16 & 1) != 0u);
            if ((tmp16 & 0xFFFFFFFE) != r14) {
                // Addresses from 0x0808A2C2 for 70 bytes, ending at 0x0808A308 where sub_808A308
                // starts, throw JumpError; all others are handed to IndirectJump.
                if ((tmp16 & 0xFFFFFFFE) - 0x0808A2C2 < 70) {
                    throw Recomp.JumpError("sub_808A2C0", 0x0808A302, tmp16);
                }
                Recomp.IndirectJump(ctx, tmp16);
                return;
            }
        }
        /// <summary>
        /// Matches sub_808A2C0 up to sub_8085930, then picks one of two calls on the low byte of
        /// HasRecruitedMon's result before the shared sub_8085860 and CopyMonsterNameToBuffer tail.
        /// </summary>
        public static void sub_808A308(RecompContext ctx) {
            uint r14 = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            uint addr = sp - 12;
            Memory.Write32(addr, ctx.R4);
            Memory.Write32(addr + 4, ctx.R5);
            Memory.Write32(addr + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
            ctx.R13 = sp - 12;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808A30F;
            CutsceneGetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A30E)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint tmp0 = ctx.R0;
            uint tmp1 = tmp0 + 0u;
            ctx.C = tmp1 < tmp0;
            ctx.V = ((tmp0 ^ tmp1) & (0u ^ tmp1)) >> 31 != 0u;
            ctx.R5 = tmp1;
            uint tmp2 = 20u;
            ctx.N = (int)tmp2 < 0;
            ctx.Z = tmp2 == 0u;
            ctx.R0 = tmp2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808A317;
            GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A316)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint tmp3 = ctx.R0;
            uint tmp4 = tmp3 + 0u;
            ctx.C = tmp4 < tmp3;
            ctx.V = ((tmp3 ^ tmp4) & (0u ^ tmp4)) >> 31 != 0u;
            ctx.R4 = tmp4;
            uint tmp5 = 114u;
            ctx.N = (int)tmp5 < 0;
            ctx.Z = tmp5 == 0u;
            ctx.R0 = tmp5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808A31F;
            DungeonStartNewBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A31E)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808A323;
            sub_80854D4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A322)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint tmp6 = 4u;
            ctx.N = (int)tmp6 < 0;
            ctx.Z = tmp6 == 0u;
            ctx.R0 = tmp6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808A329;
            sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A328)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // HasRecruitedMon receives 135 << 1 = 270 in R0.
            ctx.R0 = 135u;
            uint tmp7 = ctx.R0 << 1;
            ctx.N = (int)tmp7 < 0;
            ctx.Z = tmp7 == 0u;
            ctx.C = (ctx.R0 & (1u << 31)) != 0u;
            ctx.R0 = tmp7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808A331;
            HasRecruitedMon(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A330)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result, so Z is set exactly when
            // that byte is zero; for example 0x100 counts as zero and 0x01 as non-zero.
            ctx.R0 = ctx.R0 << 24;
            uint tmp8 = ctx.R0;
            ctx.Z = tmp8 == 0u;
            // For a zero byte, SetFacingDirection is called with the entity from R4 in R0 and 0 in
            // R1.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                uint tmp12 = ctx.R4;
                uint tmp13 = tmp12 + 0u;
                ctx.C = tmp13 < tmp12;
                ctx.V = ((tmp12 ^ tmp13) & (0u ^ tmp13)) >> 31 != 0u;
                ctx.R0 = tmp13;
                uint tmp14 = 0u;
                ctx.N = (int)tmp14 < 0;
                ctx.Z = tmp14 == 0u;
                ctx.R1 = tmp14;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808A34D;
                SetFacingDirection(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A34C)) { return; }
            } else {
                // For a non-zero byte, HandleFaint_Async is called with the entity from R4 in R0,
                // 135 << 2 = 540 in R1 and 0 in R2; this shift leaves the flags untouched.
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = 135u;
                ctx.R1 = ctx.R1 << 2;
                uint tmp9 = ctx.R4;
                uint tmp10 = tmp9 + 0u;
                ctx.C = tmp10 < tmp9;
                ctx.V = ((tmp9 ^ tmp10) & (0u ^ tmp10)) >> 31 != 0u;
                ctx.R0 = tmp10;
                uint tmp11 = 0u;
                ctx.N = (int)tmp11 < 0;
                ctx.Z = tmp11 == 0u;
                ctx.R2 = tmp11;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808A343;
                HandleFaint_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A342)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Both branches rejoin here for the shared tail.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
            ctx.R1 = 4u;
            ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 0x5EA95EA9);
            uint tmp15 = 6u;
            ctx.N = (int)tmp15 < 0;
            ctx.Z = tmp15 == 0u;
            ctx.R2 = tmp15;
            // The halfwords again come from offsets 4 and 6 of the object in R5, passed without
            // any adjustment.
            ctx.R1 = SignedHalfword(ctx.R5 + ctx.R2, 0xFA84FA84);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808A359;
            sub_8085860(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A358)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            ctx.R0 = 33742904u;
            ctx.R1 = 135u;
            uint tmp16 = ctx.R1 << 1;
            ctx.N = (int)tmp16 < 0;
            ctx.Z = tmp16 == 0u;
            ctx.C = (ctx.R1 & (1u << 31)) != 0u;
            ctx.R1 = tmp16;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808A363;
            CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A362)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint tmp17 = ctx.R13;
            uint tmp18 = tmp17;
            ctx.R4 = Memory.Read32(tmp18, 0x47004700);
            ctx.R5 = Memory.Read32(tmp18 + 4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp18, 2);
            ctx.R13 = tmp17 + 8;
            uint tmp19 = ctx.R13;
            uint tmp20 = tmp19;
            ctx.R0 = Memory.Read32(tmp20, 0xE038E038);
            ctx.R13 = tmp19 + 4;
            uint tmp21 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp21, (tmp21 & 1) != 0u);
            if ((tmp21 & 0xFFFFFFFE) != r14) {
                // Addresses from 0x0808A30A for 98 bytes, ending at 0x0808A36C, throw JumpError;
                // all others go to IndirectJump.
                if ((tmp21 & 0xFFFFFFFE) - 0x0808A30A < 98) {
                    throw Recomp.JumpError("sub_808A308", 0x0808A366, tmp21);
                }
                Recomp.IndirectJump(ctx, tmp21);
                return;
            }
        }
        /// <summary>
        /// Takes two arguments in R0 and R1 and uses only their low bytes; it saves only R14, since
        /// the only registers it changes besides the stack pointer are R0 to R2.
        /// </summary>
        public static void HandleSuicuneBossFaint(RecompContext ctx) {
            uint r14 = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            // Shifting left, then right, by 24 zero-extends R0 to its low byte, so 0x1234 becomes
            // 0x34.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            // R1 becomes (low byte + 218) mod 256, worked out in the top byte, where any carry out
            // of bit 31 is dropped. Since 218 = 256 - 38, this subtracts 38: bytes 38, 39 and 40
            // give 0, 1 and 2, 41 gives 3, and 37 gives 255.
            ctx.R1 = ctx.R1 << 24;
            ctx.R2 = 218u;
            ctx.R2 = ctx.R2 << 24;
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R1 = ctx.R1 >> 24;
            uint tmp0 = ctx.R1;
            uint tmp1 = 2u;
            uint tmp2 = tmp0 - tmp1;
            ctx.N = (int)tmp2 < 0;
            ctx.Z = tmp2 == 0u;
            ctx.C = tmp0 >= tmp1;
            ctx.V = ((tmp0 ^ tmp1) & (tmp0 ^ tmp2)) >> 31 != 0u;
            // C set with Z clear means the adjusted byte is above 2 unsigned, and the routine goes
            // straight to its exit; only 0, 1 or 2 reach the check on R0.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp3 = ctx.R0;
                uint tmp4 = 20u;
                uint tmp5 = tmp3 - tmp4;
                ctx.N = (int)tmp5 < 0;
                ctx.Z = tmp5 == 0u;
                ctx.C = tmp3 >= tmp4;
                ctx.V = ((tmp3 ^ tmp4) & (tmp3 ^ tmp5)) >> 31 != 0u;
                // Only when the low byte of R0 equals 20 does it call SetTempCutsceneFlag with 25
                // and then store the byte 1 at offset 2 of a word loaded from a fixed address.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint tmp6 = 25u;
                    ctx.N = (int)tmp6 < 0;
                    ctx.Z = tmp6 == 0u;
                    ctx.R0 = tmp6;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808A38B;
                    SetTempCutsceneFlag(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A38A)) { return; }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
                    ctx.R0 = 33797144u;
                    // R1 is the 32-bit word read from the fixed address, so the byte written at
                    // R1+2 depends on whatever that word holds at this moment.
                    ctx.R1 = Loads.Word(ctx.R0, 0x70887088);
                    uint tmp7 = 1u;
                    ctx.N = (int)tmp7 < 0;
                    ctx.Z = tmp7 == 0u;
                    ctx.R0 = tmp7;
                    Memory.Write8(ctx.R1 + 2, (byte)ctx.R0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint tmp8 = ctx.R13;
            uint tmp9 = tmp8;
            // Pops the return address into R0, as the other routines do.
            ctx.R0 = Memory.Read32(tmp9, 0x00000000);
            ctx.R13 = tmp8 + 4;
            uint tmp10 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp10, (tmp10 & 1) != 0u);
            if ((tmp10 & 0xFFFFFFFE) != r14) {
                // Addresses from 0x0808A36E for 46 bytes, ending at 0x0808A39C, throw JumpError;
                // any other mismatched address goes to IndirectJump.
                if ((tmp10 & 0xFFFFFFFE) - 0x0808A36E < 46) {
                    throw Recomp.JumpError("HandleSuicuneBossFaint", 0x0808A394, tmp10);
                }
                Recomp.IndirectJump(ctx, tmp10);
                return;
            }
        }
    }
}
