/*
 * Runs two Thumb routines against a RecompContext register set. Each one adds ROM fetch costs to
 * Scheduler.Cycles and calls other Funcs by setting R14 to the return address and making a direct
 * C# call. Registers are saved to and restored from emulated stack memory through Memory.Write32
 * and Memory.Read32. After every call, the method checks Recomp.IsUnwinding and may stop early.
 * Each method ends by popping the saved return address into R0: it returns normally when that
 * address matches the entry R14, and otherwise jumps indirectly or throws.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Sets R4 to 407 and keeps it there for the whole body. It branches on the low byte
        /// returned by HasRecruitedMon: a nonzero byte runs the faint sequence, and zero leads to
        /// two ItemInInventoryOrHeld checks (120, then 122). Those checks choose between a short
        /// flag update and the longer sequence at label_110. Every path not cut short by unwinding
        /// ends at label_149.
        /// </summary>
        public static void sub_808ADCC(LibRecomp.RecompContext ctx) {
            // Bit 0 of R14 is the Thumb state bit. Clearing it gives the plain address that the
            // popped return value is compared with at the end, so a normal return never goes
            // through IndirectJump.
            uint return_addr = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
            // This is the only place in the method that tests Scheduler.NextEvent. Cycles added
            // later in the body are not checked again before the method returns.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint spilledRegister;
            uint newSP;
            // Emulates push {r4, lr}. R4 goes at the lower address and R14 four bytes above it,
            // which is the order the epilogue reads them back. R13 itself is lowered only after
            // both writes.
            newSP = ctx.R13;
            newSP -= 8;
            Memory.Write32(newSP, ctx.R4);
            Memory.Write32(newSP + 4, ctx.R14);
            // Subtracts the amount CPUTiming.SequentialSaving reports for the two adjacent 32-bit
            // stores starting at newSP.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(newSP, 2);
            ctx.R13 = (ctx.R13 - 8) /* (0xFFFFFFF8) */ ;
            // R4 is read again just before CopyMonsterNameToBuffer. The code relies on every call
            // in between leaving R4 at 407.
            ctx.R4 = 407;
            spilledRegister = ctx.R4;
            uint resultReg0;
            // Adding zero copies R4 into R0 while setting flags. N and Z follow the value (407
            // leaves both clear), and C and V always come out false because nothing is added.
            uint operand2_6 = 0;
            uint result_6 = spilledRegister + operand2_6;
            ctx.N = ((int)result_6) < 0;
            ctx.Z = result_6 == 0;
            ctx.C = result_6 < spilledRegister;
            ctx.V = ((int)((spilledRegister ^ result_6) & (operand2_6 ^ result_6))) < 0;
            resultReg0 = result_6;
            ctx.R0 = resultReg0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is the address after the call with bit 0 set. TryResumeAt below uses the same
            // address with bit 0 clear.
            ctx.R14 = 0x0808ADD7;
            Funcs.HasRecruitedMon(ctx);
            // If the callee is unwinding and this call site cannot be resumed, the method returns
            // at once and skips the epilogue, so R4 and R13 keep the values they had at this
            // point.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808ADD6)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 leaves only the low byte of the result, moved to the top, so the
            // zero test sees only that byte. A result of 0x100 becomes 0 and counts as false; 0x01
            // becomes 0x01000000 and counts as true.
            ctx.R0 = ctx.R0 << (24 & 0x1F);
            uint r0;
            r0 = ctx.R0;
            // Comparing with zero sets Z from that byte. C is always set, since any value is at
            // least 0, and V is always clear.
            uint operand2_7 = 0;
            uint result_7 = r0 - operand2_7;
            ctx.Z = result_7 == 0;
            ctx.C = r0 >= operand2_7;
            ctx.V = ((int)((r0 ^ operand2_7) & (r0 ^ result_7))) < 0;
            // A nonzero byte from HasRecruitedMon runs the faint sequence and then goes straight
            // to the epilogue, skipping both item checks.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint resultReg1;
                // R0 = 25 is the only argument set for GetEntityFromMonsterBehavior. Its result
                // stays in R0 and becomes the first argument of HandleFaint_Async.
                resultReg1 = (25) /* (0x19) */ ;
                ctx.N = ((int)resultReg1) < 0;
                ctx.Z = resultReg1 == 0;
                ctx.R0 = resultReg1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808ADE3;
                Funcs.GetEntityFromMonsterBehavior(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808ADE2)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // 135 shifted left by 2 gives 540 for R1. C takes bit 30 of 135, which is 0.
                ctx.R1 = 135;
                uint result_8 = ctx.R1 << 2;
                ctx.C = (ctx.R1 & 0x40000000) != 0;
                ctx.R1 = result_8;
                uint resultReg2;
                // R2 = 0 is the third argument for HandleFaint_Async.
                resultReg2 = (0) /* (0x0) */ ;
                ctx.N = ((int)resultReg2) < 0;
                ctx.Z = resultReg2 == 0;
                ctx.R2 = resultReg2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808ADED;
                Funcs.HandleFaint_Async(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808ADEC)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint resultReg3;
                resultReg3 = (34) /* (0x22) */ ;
                ctx.N = ((int)resultReg3) < 0;
                ctx.Z = resultReg3 == 0;
                ctx.R0 = resultReg3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808ADF3;
                // SetTempCutsceneFlag is called twice on this path, first with 34 and then with
                // 29. The other paths call UnsetCutsceneFlag on the same two numbers.
                Funcs.SetTempCutsceneFlag(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808ADF2)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint resultReg4;
                resultReg4 = (29) /* (0x1D) */ ;
                ctx.N = ((int)resultReg4) < 0;
                ctx.Z = resultReg4 == 0;
                ctx.R0 = resultReg4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808ADF9;
                Funcs.SetTempCutsceneFlag(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808ADF8)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint resultReg5;
                resultReg5 = (120) /* (0x78) */ ;
                ctx.N = ((int)resultReg5) < 0;
                ctx.Z = resultReg5 == 0;
                ctx.R0 = resultReg5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808ADFF;
                // sub_808B1CC with 120 is the last call on the faint path before the epilogue.
                Funcs.sub_808B1CC(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808ADFE)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_149;
            } else {
                // A zero byte from HasRecruitedMon: only the branch cost is charged before the
                // item checks.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint resultReg6;
            resultReg6 = (120) /* (0x78) */ ;
            ctx.N = ((int)resultReg6) < 0;
            ctx.Z = resultReg6 == 0;
            ctx.R0 = resultReg6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AE0B;
            // First check, ItemInInventoryOrHeld(120). A nonzero low byte skips the second check
            // and leads to the short flag update.
            Funcs.ItemInInventoryOrHeld(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808AE0A)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << (24 & 0x1F);
            uint r00;
            r00 = ctx.R0;
            uint operand2_8 = 0;
            uint result_9 = r00 - operand2_8;
            ctx.Z = result_9 == 0;
            ctx.C = r00 >= operand2_8;
            ctx.V = ((int)((r00 ^ operand2_8) & (r00 ^ result_9))) < 0;
            // The 122 check runs only when the 120 check returned zero. If it also returns zero,
            // control goes to label_110; if it is nonzero, control falls through to the short flag
            // update.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint resultReg7;
                resultReg7 = (122) /* (0x7A) */ ;
                ctx.N = ((int)resultReg7) < 0;
                ctx.Z = resultReg7 == 0;
                ctx.R0 = resultReg7;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808AE17;
                Funcs.ItemInInventoryOrHeld(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808AE16)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << (24 & 0x1F);
                uint r01;
                r01 = ctx.R0;
                uint operand2_9 = 0;
                uint result_10 = r01 - operand2_9;
                ctx.Z = result_10 == 0;
                ctx.C = r01 >= operand2_9;
                ctx.V = ((int)((r01 ^ operand2_9) & (r01 ^ result_10))) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_110;
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Reached when either item check returned a nonzero low byte. It calls
            // UnsetCutsceneFlag(34) and SetTempCutsceneFlag(29), then returns.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint resultReg8;
            resultReg8 = (34) /* (0x22) */ ;
            ctx.N = ((int)resultReg8) < 0;
            ctx.Z = resultReg8 == 0;
            ctx.R0 = resultReg8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AE23;
            Funcs.UnsetCutsceneFlag(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808AE22)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint resultReg9;
            resultReg9 = (29) /* (0x1D) */ ;
            ctx.N = ((int)resultReg9) < 0;
            ctx.Z = resultReg9 == 0;
            ctx.R0 = resultReg9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AE29;
            Funcs.SetTempCutsceneFlag(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808AE28)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_149;
        // Reached only when both item checks returned zero. It calls UnsetCutsceneFlag for 34 and
        // for 29, then sub_80855E4 with the constant 0x0808B2B1 in R0, then
        // CopyMonsterNameToBuffer, and falls through into the epilogue.
        label_110:
            ;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint resultReg10;
            resultReg10 = (34) /* (0x22) */ ;
            ctx.N = ((int)resultReg10) < 0;
            ctx.Z = resultReg10 == 0;
            ctx.R0 = resultReg10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AE31;
            Funcs.UnsetCutsceneFlag(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808AE30)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint resultReg11;
            resultReg11 = (29) /* (0x1D) */ ;
            ctx.N = ((int)resultReg11) < 0;
            ctx.Z = resultReg11 == 0;
            ctx.R0 = resultReg11;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AE37;
            Funcs.UnsetCutsceneFlag(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808AE36)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x0808B2B1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AE3D;
            Funcs.sub_80855E4(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808AE3C)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // R0 receives the fixed address 0x0202E038. R1 receives the copy of R4 made below, so
            // the second argument is 407 as long as R4 kept its entry value.
            ctx.R0 = 0x0202E038;
            uint r40;
            r40 = ctx.R4;
            uint operand2_10 = 0;
            uint result_11 = r40 + operand2_10;
            ctx.N = ((int)result_11) < 0;
            ctx.Z = result_11 == 0;
            ctx.C = result_11 < r40;
            ctx.V = ((int)((r40 ^ result_11) & (operand2_10 ^ result_11))) < 0;
            ctx.R1 = result_11;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AE45;
            Funcs.CopyMonsterNameToBuffer(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808AE44)) {
                return;
            }
        label_149:
            ;
            // Epilogue: emulates pop {r4} followed by a pop into R0. It reads the words in the
            // order the prologue wrote them and releases 8 bytes of stack in total.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            spilledRegister = ctx.R13;
            uint address = spilledRegister;
            ctx.R4 = Memory.Read32(address, 0x47004700);
            ctx.R13 = ctx.R13 + 4;
            uint address1 = ctx.R13;
            // The saved R14 is loaded into R0, so on return R0 holds that address rather than a
            // result from the calls above.
            ctx.R0 = Memory.Read32(address1, 0);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 0x1) != 0);
            // A popped address equal to the entry R14, ignoring bit 0, is an ordinary return to
            // the caller and needs nothing more.
            if ((ctx.R0 & ~1UL) != return_addr) {
                // Otherwise, a target inside this method's own code range throws JumpError. The
                // subtraction is unsigned, so an address below 0x0808ADCE wraps to a huge value
                // and goes on to IndirectJump. For example, 0x0808AE00 gives 0x32, which is below
                // 0x86, so it throws.
                if ((ctx.R0 & ~1UL) - 0x0808ADCE < 0x86) {
                    throw LibRecomp.Recomp.JumpError("sub_808ADCC", 0x0808AE48, ctx.R0);
                }
                // Any other target is handed to IndirectJump with the full value, bit 0 included.
                LibRecomp.Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Takes three arguments: the low byte of R0 (kept in R5), the low byte of R1 (kept in R4)
        /// and R2 as passed (kept in R6). It always calls CutsceneGetLeader and
        /// BufferCutsceneProtagonists. It goes further only when GetCutsceneFlag(34) gives zero,
        /// the R1 byte is 46 and the R0 byte is 23. If GetCutsceneFlag(29) is also zero after
        /// sub_808B1CC(0), it calls ItemIdToItem, GetLeader, SpawnDroppedItemWrapper,
        /// DungeonStartNewBGM and DisplayDungeonDialogue_Async in turn.
        /// </summary>
        public static void HandleRegirockBossFaint_Async(LibRecomp.RecompContext ctx) {
            // Same return-address convention as sub_808ADCC: bit 0 is cleared for the final
            // comparison.
            uint return_addr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint spilledRegister;
            uint newSP;
            // Emulates push {r4, r5, r6, lr} into 16 bytes, lowest register at the lowest address,
            // matching the order the epilogue reads them.
            newSP = ctx.R13;
            newSP -= 16;
            Memory.Write32(newSP, ctx.R4);
            Memory.Write32(newSP + 4, ctx.R5);
            Memory.Write32(newSP + 8, ctx.R6);
            Memory.Write32(newSP + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(newSP, 4);
            ctx.R13 = (ctx.R13 - 16) /* (0xFFFFFFF0) */ ;
            // Reserves 8 more bytes below the saved registers as a local area. R13 is passed as a
            // buffer to BufferCutsceneProtagonists and R13 + 4 to ItemIdToItem, and the epilogue
            // adds the 8 back before popping.
            ctx.R13 = (ctx.R13 - 8) /* (0xFFFFFFF8) */ ;
            uint resultReg0;
            uint operand2_7 = 0;
            // R2 is copied to R6, and the code relies on R6 still holding it when it is passed as
            // R1 to SpawnDroppedItemWrapper. Only V is updated here, and it is always false.
            uint result_6 = ctx.R2 + operand2_7;
            ctx.V = ((int)((ctx.R2 ^ result_6) & (operand2_7 ^ result_6))) < 0;
            resultReg0 = result_6;
            ctx.R6 = resultReg0;
            // Shifting left and then right by 24 zero-extends the low byte: R0 = 0x1234 gives R5 =
            // 0x34. R1 gets the same treatment for R4. The left-shifted R1 has bits 0 to 23 clear,
            // so C is always cleared.
            ctx.R0 = ctx.R0 << (24 & 0x1F);
            ctx.R5 = ctx.R0 >> (24 & 0x1F);
            ctx.R1 = ctx.R1 << (24 & 0x1F);
            uint result_7 = ctx.R1 >> (24 & 0x1F);
            ctx.N = ((int)result_7) < 0;
            ctx.Z = result_7 == 0;
            ctx.C = (ctx.R1 & 0x800000) != 0;
            ctx.R4 = result_7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AE67;
            Funcs.CutsceneGetLeader(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808AE66)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            uint resultReg1;
            uint r0;
            // The leader result moves to R1, and R0 becomes the stack pointer, the start of the
            // 8-byte local area. R2 = 0 completes the arguments for BufferCutsceneProtagonists.
            r0 = ctx.R0;
            uint operand2_8 = 0;
            uint result_9 = r0 + operand2_8;
            ctx.C = result_9 < r0;
            ctx.V = ((int)((r0 ^ result_9) & (operand2_8 ^ result_9))) < 0;
            resultReg1 = result_9;
            ctx.R1 = resultReg1;
            ctx.R0 = ctx.R13;
            uint resultReg2;
            resultReg2 = (0) /* (0x0) */ ;
            ctx.N = ((int)resultReg2) < 0;
            ctx.Z = resultReg2 == 0;
            ctx.R2 = resultReg2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AE71;
            Funcs.BufferCutsceneProtagonists(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808AE70)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint resultReg3;
            resultReg3 = (34) /* (0x22) */ ;
            ctx.N = ((int)resultReg3) < 0;
            ctx.Z = resultReg3 == 0;
            ctx.R0 = resultReg3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AE77;
            Funcs.GetCutsceneFlag(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808AE76)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Same low-byte test as elsewhere: any nonzero byte from GetCutsceneFlag(34) jumps to
            // label_180 without further calls.
            ctx.R0 = ctx.R0 << (24 & 0x1F);
            uint r02;
            r02 = ctx.R0;
            uint operand2_9 = 0;
            uint result_10 = r02 - operand2_9;
            ctx.N = ((int)result_10) < 0;
            ctx.Z = result_10 == 0;
            ctx.C = r02 >= operand2_9;
            ctx.V = ((int)((r02 ^ operand2_9) & (r02 ^ result_10))) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_180;
            }
            // R4 holds the low byte of the second argument; any value other than 46 exits.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint r4;
            r4 = ctx.R4;
            uint operand2_10 = (46) /* (0x2E) */ ;
            uint result_11 = r4 - operand2_10;
            ctx.N = ((int)result_11) < 0;
            ctx.Z = result_11 == 0;
            ctx.C = r4 >= operand2_10;
            ctx.V = ((int)((r4 ^ operand2_10) & (r4 ^ result_11))) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_180;
            }
            // R5 holds the low byte of the first argument; any value other than 23 exits. All
            // three tests must pass, so arguments 23 and 0x12E (low byte 46) go on, while 23 and
            // 45 do not.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint r50;
            r50 = ctx.R5;
            uint operand2_11 = (23) /* (0x17) */ ;
            uint result_12 = r50 - operand2_11;
            ctx.N = ((int)result_12) < 0;
            ctx.Z = result_12 == 0;
            ctx.C = r50 >= operand2_11;
            ctx.V = ((int)((r50 ^ operand2_11) & (r50 ^ result_12))) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_180;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint resultReg4;
            resultReg4 = (0) /* (0x0) */ ;
            ctx.N = ((int)resultReg4) < 0;
            ctx.Z = resultReg4 == 0;
            ctx.R0 = resultReg4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AE8B;
            // sub_808B1CC(0) is called before the second flag check, so it runs even when that
            // check then exits.
            Funcs.sub_808B1CC(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808AE8A)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint resultReg5;
            resultReg5 = (29) /* (0x1D) */ ;
            ctx.N = ((int)resultReg5) < 0;
            ctx.Z = resultReg5 == 0;
            ctx.R0 = resultReg5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AE91;
            Funcs.GetCutsceneFlag(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808AE90)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // A nonzero low byte from GetCutsceneFlag(29) ends the method here, after sub_808B1CC
            // has already run.
            ctx.R0 = ctx.R0 << (24 & 0x1F);
            uint r03;
            r03 = ctx.R0;
            uint operand2_12 = 0;
            uint result_13 = r03 - operand2_12;
            ctx.N = ((int)result_13) < 0;
            ctx.Z = result_13 == 0;
            ctx.C = r03 >= operand2_12;
            ctx.V = ((int)((r03 ^ operand2_12) & (r03 ^ result_13))) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_180;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // R4 now points 4 bytes into the local area. It is passed as R0 to ItemIdToItem (with
            // R1 = 121 and R2 = 0) and again as R2 to SpawnDroppedItemWrapper, so the code relies
            // on R4 staying unchanged across ItemIdToItem and GetLeader.
            ctx.R4 = ctx.R13 + 4;
            uint r41;
            r41 = ctx.R4;
            uint operand2_13 = 0;
            uint result_14 = r41 + operand2_13;
            ctx.C = result_14 < r41;
            ctx.V = ((int)((r41 ^ result_14) & (operand2_13 ^ result_14))) < 0;
            ctx.R0 = result_14;
            ctx.R1 = 121;
            uint resultReg6;
            resultReg6 = (0) /* (0x0) */ ;
            ctx.N = ((int)resultReg6) < 0;
            ctx.Z = resultReg6 == 0;
            ctx.R2 = resultReg6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AEA3;
            Funcs.ItemIdToItem(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808AEA2)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AEA7;
            // GetLeader is entered with whatever R0 ItemIdToItem left. Its own result in R0
            // becomes the first argument of SpawnDroppedItemWrapper.
            Funcs.GetLeader(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808AEA6)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Arguments for SpawnDroppedItemWrapper: R0 from GetLeader, R1 the caller's third
            // argument taken from R6, and R2 the address R13 + 4.
            ctx.R1 = ctx.R6;
            uint r42;
            r42 = ctx.R4;
            uint operand2_14 = 0;
            uint result_15 = r42 + operand2_14;
            ctx.N = ((int)result_15) < 0;
            ctx.Z = result_15 == 0;
            ctx.C = result_15 < r42;
            ctx.V = ((int)((r42 ^ result_15) & (operand2_14 ^ result_15))) < 0;
            ctx.R2 = result_15;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AEAF;
            Funcs.SpawnDroppedItemWrapper(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808AEAE)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint resultReg7;
            // DungeonStartNewBGM(114) is followed by DisplayDungeonDialogue_Async with the fixed
            // address 0x08105040 in R0. Both run only when every check above has passed.
            resultReg7 = (114) /* (0x72) */ ;
            ctx.N = ((int)resultReg7) < 0;
            ctx.Z = resultReg7 == 0;
            ctx.R0 = resultReg7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AEB5;
            Funcs.DungeonStartNewBGM(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808AEB4)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x08105040;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AEBB;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808AEBA)) {
                return;
            }
        // Every early exit and the full path meet here.
        label_180:
            ;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the 8-byte local area first, then restores R4, R5 and R6 from the three words
            // the prologue stored, in the same order.
            ctx.R13 = ctx.R13 + 8;
            spilledRegister = ctx.R13;
            uint address = spilledRegister;
            ctx.R4 = Memory.Read32(address, 0x47004700);
            ctx.R5 = Memory.Read32(address + 4, 0x47004700);
            ctx.R6 = Memory.Read32(address + 8, 0x47004700);
            // As in the prologue, subtracts the SequentialSaving amount, here for the three
            // adjacent loads.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 3);
            ctx.R13 = ctx.R13 + 12;
            uint address1 = ctx.R13;
            // The saved R14 is loaded into R0 and used as the jump target, as in sub_808ADCC, so
            // R0 holds that address on return.
            ctx.R0 = Memory.Read32(address1, 0);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 0x1) != 0);
            if ((ctx.R0 & ~1UL) != return_addr) {
                // A target that is not the entry R14 but lies from 0x0808AE56 up to 0x71 bytes
                // past it falls inside this method and throws JumpError. For example, 0x0808AE80
                // gives 0x2A and throws.
                if ((ctx.R0 & ~1UL) - 0x0808AE56 < 0x72) {
                    throw LibRecomp.Recomp.JumpError("HandleRegirockBossFaint_Async", 0x0808AEC0, ctx.R0);
                }
                LibRecomp.Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }

}
