/*
 * Decrements a signed 16-bit countdown held in a structure reached through the word at 0x203B418,
 * and advances a stage byte in that structure as the count falls past set thresholds. Every step
 * works on an emulated register context: it updates registers, N/Z/C/V flags, the emulated stack
 * and Scheduler.Cycles step by step. The routine first gets an entity from GetLeader, and only
 * continues when EntityIsValid returns a nonzero low byte. It then updates the counter, dispatches
 * on the stage byte, and on a threshold hit runs a fixed chain of calls on the entity before
 * writing the next stage. Every call puts a Thumb return address in R14 and checks
 * Recomp.IsUnwinding afterwards. The epilogue restores the saved registers and either ends
 * normally or jumps through the saved return word.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes everything from ctx: R14 is the return address and R13 the stack pointer on
            /// entry. All effects land in ctx, the emulated memory and the scheduler. No C# value
            /// is returned.
            /// </summary>
            public static void UpdateWindTurns(RecompContext ctx) {
                // Bit 0 of LR only marks Thumb state, so it is cleared here. The epilogue masks
                // the popped target the same way before comparing it with this value.
                uint returnAddress = ctx.R14 & 0xFFFFFFFEU;
                // Charges the fetch of the entry instruction. When the running total reaches
                // Scheduler.NextEvent, pending events are handled before any register is saved.
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // push { r4, r5, r6, r7, lr }
                uint oldSp = ctx.R13;
                // Room for five words below the old stack pointer. R4 goes at the lowest address
                // and R14 at newSp+16; the epilogue reads them back in that order.
                uint newSp = oldSp - 0x14U;
                Memory.Write32(newSp + 0U, ctx.R4);
                Memory.Write32(newSp + 4U, ctx.R5);
                Memory.Write32(newSp + 8U, ctx.R6);
                Memory.Write32(newSp + 12U, ctx.R7);
                Memory.Write32(newSp + 16U, ctx.R14);
                // The five stores count as one sequential burst. The saving that SequentialSaving
                // reports for five words at newSp is therefore taken back off the cycle total.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(newSp, 5);
                // R13 drops by 0x14 (20 bytes), matching the five saved words. The epilogue raises
                // it by 16 and then by 4, which restores the entry value.
                ctx.R13 = oldSp - 0x14U;
                // Scratch values for flag updates. Each arithmetic step computes result from lhs
                // and rhs, then sets N, Z, C and V the way a Thumb ADD or SUB with those operands
                // would.
                uint lhs, rhs, result;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address is the next instruction with bit 0 set for Thumb. TryResumeAt
                // later receives the same address with bit 0 clear.
                ctx.R14 = 0x807E37FU;
                Funcs.GetLeader(ctx);
                // If Recomp.IsUnwinding is set after the call and TryResumeAt refuses the address,
                // the method returns at once. The epilogue is skipped, so the five saved words
                // stay on the emulated stack and R13 stays lowered.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E37EU)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Adding zero copies GetLeader's R0 result into R4 with flags set. C and V always
                // come out clear, because adding 0 cannot carry or overflow. R4 keeps this entity
                // for the rest of the routine and is copied back into R0 before each later call
                // that uses it.
                lhs = ctx.R0;
                rhs = 0x0U;
                result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0x0U;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R4 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807E385U;
                // EntityIsValid receives the entity that GetLeader left in R0.
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E384U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result, so a return of 0x100
                // counts as zero. The following subtraction of zero only sets flags, and Z alone
                // decides whether the body runs.
                ctx.R0 = ctx.R0 << 24;
                lhs = ctx.R0;
                rhs = 0x0U;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0x0U;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                // Low byte zero: only the branch cost is charged and control falls through to the
                // epilogue.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Charges the block that loads the structure pointer and reads the counter.
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 2, 3, 2, 3);
                    // 0x203B418 is a fixed address; the word stored there is the base pointer that
                    // every field offset below is added to. R6 keeps the address itself so the
                    // pointer can be reloaded after calls.
                    ctx.R0 = 0x203B418U;
                    ctx.R1 = Loads.Word(ctx.R0, 415897802U);
                    ctx.R3 = 0x666U;
                    ctx.R2 = ctx.R1 + ctx.R3;
                    // The counter at base+0x666 is read twice. The zero-extended copy in R3 feeds
                    // the decrement, and the sign-extended copy in R1 feeds the sign test.
                    ctx.R3 = Loads.Halfword(ctx.R2, 1599168337U);
                    ctx.R5 = 0x0U;
                    // R5 is zero here, so the address is the same base+0x666 read just above.
                    ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R5, 687876352U);
                    ctx.R6 = ctx.R0;
                    lhs = ctx.R1;
                    rhs = 0x0U;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0x0U;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    // Becomes true only when the counter was positive and stays positive after one
                    // decrement. It decides whether the stage byte is forced to 3.
                    bool counterStillRunning = false;
                    // After subtracting zero, Z set or N unequal to V means the counter is zero or
                    // negative as a signed halfword. It is then left unchanged, and
                    // counterStillRunning stays false.
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                        // Decrements the counter and stores its low 16 bits back at base+0x666.
                        ctx.R0 = ctx.R3 - 0x1U;
                        Memory.Write16(ctx.R2, (ushort)ctx.R0);
                        // Shifting left by 16 makes the sign test act on the new value as a signed
                        // halfword. Example: 1 becomes 0, Z is set and the counter stops running;
                        // 5 becomes 4, which is positive, so it keeps running.
                        ctx.R0 = ctx.R0 << 16;
                        lhs = ctx.R0;
                        rhs = 0x0U;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0x0U;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            counterStillRunning = true;
                        }
                    }
                    // Reached when the counter was already zero or negative, or has just reached
                    // zero. The base pointer is reloaded through R6 and the byte at base+0x67A is
                    // set to 3, so the dispatch below takes the last-stage branch.
                    if (!counterStillRunning) {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 1, 1);
                        ctx.R0 = Loads.Word(ctx.R6, 406853696U);
                        ctx.R1 = 0x67AU;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R1 = 0x3U;
                        Memory.Write8(ctx.R0, (byte)ctx.R1);
                    }
                    // R5 becomes the address 0x203B418 and R7 the offset 0x67A; stages 0 to 2 use
                    // both across their calls. R1 keeps the base pointer only until the first
                    // call.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                    ctx.R5 = ctx.R6;
                    ctx.R1 = Loads.Word(ctx.R5, 432544200U);
                    ctx.R7 = 0x67AU;
                    ctx.R0 = ctx.R1 + ctx.R7;
                    // The stage byte at base+0x67A picks the branch: 0, 1, 2, or any other value
                    // for the last stage.
                    ctx.R0 = Memory.Read8(ctx.R0, 3510161720U);
                    // Only Z is updated, as a compare of the byte with zero would do.
                    ctx.Z = ctx.R0 == 0x0U;
                    if (ctx.Z) {
                        // stage 0
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                        ctx.R2 = 0x666U;
                        ctx.R0 = ctx.R1 + ctx.R2;
                        ctx.R3 = 0x0U;
                        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 3707821312U);
                        lhs = ctx.R0;
                        // The limit is 0xF9 (249), and the signed test passes when the counter is
                        // at or below it. Example: a counter decremented from 250 to 249 passes,
                        // while 250 does not.
                        rhs = 0xF9U;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0x0U;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // At this call R0 still holds the counter and R1 the base pointer; no
                            // other register is set up for sub_805E804 here.
                            ctx.R14 = 0x807E3D5U;
                            Funcs.sub_805E804(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E3D4U)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // Copies the entity from R4 into R0 and puts 1 in R1 before
                            // TryPointCameraToMonster. N and Z end up describing the 1, while C
                            // and V come from the add of zero.
                            lhs = ctx.R4;
                            rhs = 0x0U;
                            result = lhs + rhs;
                            ctx.C = result < lhs;
                            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                            ctx.R0 = result;
                            result = 0x1U;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0x0U;
                            ctx.R1 = result;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x807E3DDU;
                            Funcs.TryPointCameraToMonster(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E3DCU)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Copies the entity back into R0 for DisplayActions_Async, since the
                            // earlier calls may have changed R0.
                            lhs = ctx.R4;
                            rhs = 0x0U;
                            result = lhs + rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0x0U;
                            ctx.C = result < lhs;
                            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                            ctx.R0 = result;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x807E3E3U;
                            Funcs.DisplayActions_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E3E2U)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x807E3E7U;
                            // IsFloorOver gets no argument set up in the shown code. Only the low
                            // byte of its result is used below.
                            Funcs.IsFloorOver(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E3E6U)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            lhs = ctx.R0;
                            rhs = 0x0U;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0x0U;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            // A zero low byte lets the message, the table call and the stage
                            // advance run. A nonzero low byte ends this branch for the call.
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                                // R1 takes the word at 0x80F9C4C and R0 the entity for
                                // LogMessageByIdWithPopupCheckUser_Async. Each stage reads its own
                                // word: 0x80F9C4C, 0x80F9C70, 0x80F9C8C and 0x80F9CBC.
                                ctx.R0 = 0x80F9C4CU;
                                ctx.R1 = Loads.Word(ctx.R0, 4157863891U);
                                lhs = ctx.R4;
                                rhs = 0x0U;
                                result = lhs + rhs;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0x0U;
                                ctx.C = result < lhs;
                                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                ctx.R0 = result;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x807E3F9U;
                                Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E3F8U)) {
                                    return;
                                }
                                // Charges the block that reloads the base pointer and indexes the
                                // word table.
                                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 2, 3, 2, 3);
                                ctx.R1 = 0x80F5FACU;
                                ctx.R0 = Loads.Word(ctx.R5, 411048064U);
                                ctx.R2 = 0x3A0EU;
                                ctx.R0 = ctx.R0 + ctx.R2;
                                ctx.R3 = 0x0U;
                                // The signed halfword at base+0x3A0E is the index. Adding R3 = 0
                                // leaves the address unchanged.
                                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 406853696U);
                                // Times 4 selects a word in the table starting at 0x80F5FAC.
                                // Example: index 3 gives 12 and reads 0x80F5FB8; index -1 wraps to
                                // 0x80F5FA8.
                                ctx.R0 = ctx.R0 << 2;
                                lhs = ctx.R0;
                                rhs = ctx.R1;
                                result = lhs + rhs;
                                ctx.C = result < lhs;
                                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                ctx.R0 = result;
                                ctx.R0 = Loads.Word(ctx.R0, 4156880836U);
                                // R1 = 0 goes to sub_80426C8 alongside the table word in R0.
                                // Stages 1, 2 and the last stage pass 1, 2 and 3 instead.
                                result = 0x0U;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0x0U;
                                ctx.R1 = result;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x807E411U;
                                Funcs.sub_80426C8(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E410U)) {
                                    return;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                                // The base pointer is read again through R5, because the calls
                                // above may have changed memory but not R5 or R7.
                                ctx.R0 = Loads.Word(ctx.R5, 553722113U);
                                lhs = ctx.R0;
                                rhs = ctx.R7;
                                result = lhs + rhs;
                                ctx.C = result < lhs;
                                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                ctx.R0 = result;
                                result = 0x1U;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0x0U;
                                ctx.R1 = result;
                                // Writes 1 to base+0x67A, so the next call dispatches to the stage
                                // 1 branch.
                                Memory.Write8(ctx.R0, (byte)ctx.R1);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                // Nonzero low byte from IsFloorOver: the stage byte is left at 0.
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        else {
                            // Counter still above 249: only the skipped path is charged.
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    else {
                        // Not stage 0: charges the failed branch and the next compare.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Only Z is set, from comparing the stage byte with 1.
                        ctx.Z = ctx.R0 - 0x1U == 0x0U;
                        if (ctx.Z) {
                            // stage 1
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                            ctx.R2 = 0x666U;
                            ctx.R0 = ctx.R1 + ctx.R2;
                            ctx.R3 = 0x0U;
                            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 3707821312U);
                            lhs = ctx.R0;
                            // The limit here is 0x95 (149), with the same signed at-or-below test
                            // as stage 0. Example: 150 falls through, while 149 or less runs the
                            // chain.
                            rhs = 0x95U;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0x0U;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.Z || ctx.N != ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x807E44BU;
                                // As in stage 0, R0 holds the counter and R1 the base pointer when
                                // sub_805E804 is called.
                                Funcs.sub_805E804(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E44AU)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                // Entity into R0 and 1 into R1 for TryPointCameraToMonster.
                                lhs = ctx.R4;
                                rhs = 0x0U;
                                result = lhs + rhs;
                                ctx.C = result < lhs;
                                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                ctx.R0 = result;
                                result = 0x1U;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0x0U;
                                ctx.R1 = result;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x807E453U;
                                Funcs.TryPointCameraToMonster(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E452U)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // Entity into R0 again for DisplayActions_Async.
                                lhs = ctx.R4;
                                rhs = 0x0U;
                                result = lhs + rhs;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0x0U;
                                ctx.C = result < lhs;
                                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                ctx.R0 = result;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x807E459U;
                                Funcs.DisplayActions_Async(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E458U)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x807E45DU;
                                // Only the low byte of IsFloorOver's result is tested next.
                                Funcs.IsFloorOver(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E45CU)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                lhs = ctx.R0;
                                rhs = 0x0U;
                                result = lhs - rhs;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0x0U;
                                ctx.C = lhs >= rhs;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                // Zero low byte continues with the message and stage advance;
                                // nonzero ends the branch.
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                                    // Stage 1's message word comes from 0x80F9C70; R0 is the
                                    // entity.
                                    ctx.R0 = 0x80F9C70U;
                                    ctx.R1 = Loads.Word(ctx.R0, 4157863891U);
                                    lhs = ctx.R4;
                                    rhs = 0x0U;
                                    result = lhs + rhs;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0x0U;
                                    ctx.C = result < lhs;
                                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                    ctx.R0 = result;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x807E46FU;
                                    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E46EU)) {
                                        return;
                                    }
                                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 2, 3, 2, 3);
                                    ctx.R1 = 0x80F5FACU;
                                    ctx.R0 = Loads.Word(ctx.R5, 411048064U);
                                    ctx.R2 = 0x3A0EU;
                                    ctx.R0 = ctx.R0 + ctx.R2;
                                    ctx.R3 = 0x0U;
                                    // Same index arithmetic as stage 0: the signed halfword at
                                    // base+0x3A0E, times 4, added to 0x80F5FAC.
                                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 406853696U);
                                    ctx.R0 = ctx.R0 << 2;
                                    lhs = ctx.R0;
                                    rhs = ctx.R1;
                                    result = lhs + rhs;
                                    ctx.C = result < lhs;
                                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                    ctx.R0 = result;
                                    ctx.R0 = Loads.Word(ctx.R0, 4156880836U);
                                    // R1 = 1 is passed to sub_80426C8 in this stage.
                                    result = 0x1U;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0x0U;
                                    ctx.R1 = result;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x807E487U;
                                    Funcs.sub_80426C8(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E486U)) {
                                        return;
                                    }
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                                    ctx.R0 = Loads.Word(ctx.R5, 553787650U);
                                    lhs = ctx.R0;
                                    rhs = ctx.R7;
                                    result = lhs + rhs;
                                    ctx.C = result < lhs;
                                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                    ctx.R0 = result;
                                    result = 0x2U;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0x0U;
                                    ctx.R1 = result;
                                    // Writes 2 to the stage byte, so the next call takes the stage
                                    // 2 branch.
                                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    // IsFloorOver's low byte was nonzero, so the stage byte stays
                                    // 1.
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                            else {
                                // Counter still above 149: nothing more this call.
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        else {
                            // Neither 0 nor 1: charges the failed branch and the compare with 2.
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // Any value other than 2 takes the last-stage branch, including 3 and
                            // the 4 that branch writes.
                            ctx.Z = ctx.R0 - 0x2U == 0x0U;
                            if (ctx.Z) {
                                // stage 2
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                                ctx.R2 = 0x666U;
                                ctx.R0 = ctx.R1 + ctx.R2;
                                ctx.R3 = 0x0U;
                                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 3696876633U);
                                lhs = ctx.R0;
                                // The limit is 0x31 (49). The test is written the other way round:
                                // strictly greater than 49 skips the chain, so 49 or less runs it,
                                // as in the earlier stages.
                                rhs = 0x31U;
                                result = lhs - rhs;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0x0U;
                                ctx.C = lhs >= rhs;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x807E4B5U;
                                    // R0 holds the counter and R1 the base pointer at this call.
                                    Funcs.sub_805E804(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E4B4U)) {
                                        return;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    // Entity into R0 and 1 into R1 for TryPointCameraToMonster.
                                    lhs = ctx.R4;
                                    rhs = 0x0U;
                                    result = lhs + rhs;
                                    ctx.C = result < lhs;
                                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                    ctx.R0 = result;
                                    result = 0x1U;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0x0U;
                                    ctx.R1 = result;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x807E4BDU;
                                    Funcs.TryPointCameraToMonster(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E4BCU)) {
                                        return;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    // Entity back into R0 for DisplayActions_Async.
                                    lhs = ctx.R4;
                                    rhs = 0x0U;
                                    result = lhs + rhs;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0x0U;
                                    ctx.C = result < lhs;
                                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                    ctx.R0 = result;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x807E4C3U;
                                    Funcs.DisplayActions_Async(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E4C2U)) {
                                        return;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x807E4C7U;
                                    // The low byte of this result decides whether the stage
                                    // advances.
                                    Funcs.IsFloorOver(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E4C6U)) {
                                        return;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 24;
                                    lhs = ctx.R0;
                                    rhs = 0x0U;
                                    result = lhs - rhs;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0x0U;
                                    ctx.C = lhs >= rhs;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                    // Inverted form of the earlier check: a nonzero low byte only
                                    // charges the branch, and a zero low byte runs the message
                                    // block.
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else {
                                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                                        // Stage 2's message word comes from 0x80F9C8C.
                                        ctx.R0 = 0x80F9C8CU;
                                        ctx.R1 = Loads.Word(ctx.R0, 4157863891U);
                                        lhs = ctx.R4;
                                        rhs = 0x0U;
                                        result = lhs + rhs;
                                        ctx.N = (int)result < 0;
                                        ctx.Z = result == 0x0U;
                                        ctx.C = result < lhs;
                                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                        ctx.R0 = result;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x807E4D7U;
                                        Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E4D6U)) {
                                            return;
                                        }
                                        Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 2, 3, 2, 3);
                                        ctx.R1 = 0x80F5FACU;
                                        ctx.R0 = Loads.Word(ctx.R5, 411048064U);
                                        ctx.R2 = 0x3A0EU;
                                        ctx.R0 = ctx.R0 + ctx.R2;
                                        ctx.R3 = 0x0U;
                                        // Table index read from base+0x3A0E, scaled by 4 and added
                                        // to 0x80F5FAC.
                                        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 406853696U);
                                        ctx.R0 = ctx.R0 << 2;
                                        lhs = ctx.R0;
                                        rhs = ctx.R1;
                                        result = lhs + rhs;
                                        ctx.C = result < lhs;
                                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                        ctx.R0 = result;
                                        ctx.R0 = Loads.Word(ctx.R0, 4156880836U);
                                        // R1 = 2 is passed to sub_80426C8 in this stage.
                                        result = 0x2U;
                                        ctx.N = (int)result < 0;
                                        ctx.Z = result == 0x0U;
                                        ctx.R1 = result;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x807E4EFU;
                                        Funcs.sub_80426C8(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E4EEU)) {
                                            return;
                                        }
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                                        ctx.R0 = Loads.Word(ctx.R5, 553853187U);
                                        lhs = ctx.R0;
                                        rhs = ctx.R7;
                                        result = lhs + rhs;
                                        ctx.C = result < lhs;
                                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                        ctx.R0 = result;
                                        result = 0x3U;
                                        ctx.N = (int)result < 0;
                                        ctx.Z = result == 0x0U;
                                        ctx.R1 = result;
                                        // Writes 3 to the stage byte, so later calls use the
                                        // last-stage branch.
                                        Memory.Write8(ctx.R0, (byte)ctx.R1);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                }
                            }
                            else {
                                // last stage
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                                // R5 is overwritten with 0x666 here, so this branch reloads the
                                // base pointer through R6 instead. R1 becomes 0 and is added to
                                // the address.
                                ctx.R5 = 0x666U;
                                ctx.R0 = ctx.R1 + ctx.R5;
                                ctx.R1 = 0x0U;
                                // Reads the counter as a signed halfword after any decrement this
                                // call.
                                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3693599783U);
                                lhs = ctx.R0;
                                rhs = 0x0U;
                                result = lhs - rhs;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0x0U;
                                ctx.C = lhs >= rhs;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                // Runs the chain only when the counter is zero or negative. That
                                // is the same state that forces the stage byte to 3 above, so a
                                // counter reaching zero always ends up here.
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x807E519U;
                                    // When sub_805E804 is called, R0 holds the counter and R1
                                    // holds 0, not the base pointer.
                                    Funcs.sub_805E804(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E518U)) {
                                        return;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    // Entity into R0 and 1 into R1 for TryPointCameraToMonster.
                                    lhs = ctx.R4;
                                    rhs = 0x0U;
                                    result = lhs + rhs;
                                    ctx.C = result < lhs;
                                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                    ctx.R0 = result;
                                    result = 0x1U;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0x0U;
                                    ctx.R1 = result;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x807E521U;
                                    Funcs.TryPointCameraToMonster(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E520U)) {
                                        return;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    // Entity into R0 for DisplayActions_Async.
                                    lhs = ctx.R4;
                                    rhs = 0x0U;
                                    result = lhs + rhs;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0x0U;
                                    ctx.C = result < lhs;
                                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                    ctx.R0 = result;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x807E527U;
                                    Funcs.DisplayActions_Async(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E526U)) {
                                        return;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x807E52BU;
                                    // As in the other stages, only the low byte of the result is
                                    // tested.
                                    Funcs.IsFloorOver(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E52AU)) {
                                        return;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 24;
                                    lhs = ctx.R0;
                                    rhs = 0x0U;
                                    result = lhs - rhs;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0x0U;
                                    ctx.C = lhs >= rhs;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                    // A nonzero low byte skips the message block, and
                                    // HandleFaint_Async is not called.
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else {
                                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                                        // The last stage's message word comes from 0x80F9CBC.
                                        ctx.R0 = 0x80F9CBCU;
                                        ctx.R1 = Loads.Word(ctx.R0, 4157863891U);
                                        lhs = ctx.R4;
                                        rhs = 0x0U;
                                        result = lhs + rhs;
                                        ctx.N = (int)result < 0;
                                        ctx.Z = result == 0x0U;
                                        ctx.C = result < lhs;
                                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                        ctx.R0 = result;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x807E53BU;
                                        Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E53AU)) {
                                            return;
                                        }
                                        Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 2, 3, 2, 3);
                                        ctx.R1 = 0x80F5FACU;
                                        // The base pointer is read through R6, because R5 no
                                        // longer holds the address in this branch.
                                        ctx.R0 = Loads.Word(ctx.R6, 411048064U);
                                        ctx.R2 = 0x3A0EU;
                                        ctx.R0 = ctx.R0 + ctx.R2;
                                        ctx.R3 = 0x0U;
                                        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 406853696U);
                                        ctx.R0 = ctx.R0 << 2;
                                        lhs = ctx.R0;
                                        rhs = ctx.R1;
                                        result = lhs + rhs;
                                        ctx.C = result < lhs;
                                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                        ctx.R0 = result;
                                        ctx.R0 = Loads.Word(ctx.R0, 4156880836U);
                                        // R1 = 3 is passed to sub_80426C8 in this stage.
                                        result = 0x3U;
                                        ctx.N = (int)result < 0;
                                        ctx.Z = result == 0x0U;
                                        ctx.R1 = result;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x807E553U;
                                        Funcs.sub_80426C8(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E552U)) {
                                            return;
                                        }
                                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
                                        // Writes 4 to the stage byte. Since 4 is not 0, 1 or 2,
                                        // later calls dispatch to this same branch again.
                                        ctx.R0 = Loads.Word(ctx.R6, 553918724U);
                                        ctx.R0 = ctx.R0 + ctx.R7;
                                        ctx.R1 = 0x4U;
                                        Memory.Write8(ctx.R0, (byte)ctx.R1);
                                        // Sets up HandleFaint_Async with the entity in both R0 and
                                        // R2 and 0x21E in R1.
                                        ctx.R1 = 0x21EU;
                                        ctx.R0 = ctx.R4;
                                        lhs = ctx.R4;
                                        rhs = 0x0U;
                                        result = lhs + rhs;
                                        ctx.N = (int)result < 0;
                                        ctx.Z = result == 0x0U;
                                        ctx.C = result < lhs;
                                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                        ctx.R2 = result;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x807E565U;
                                        // This is the last call. After it the routine goes
                                        // straight to the epilogue, unless unwinding stops it
                                        // first.
                                        Funcs.HandleFaint_Async(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E564U)) {
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // pop { r4, r5, r6, r7, pc }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Epilogue, reached by every path that does not return during unwinding. R4–R7
                // come back from the four lowest saved words.
                uint stackPointer = ctx.R13;
                uint address = stackPointer;
                ctx.R4 = Memory.Read32(address, 1191200512U);
                ctx.R5 = Memory.Read32(address + 4U, 1191200512U);
                ctx.R6 = Memory.Read32(address + 8U, 1191200512U);
                ctx.R7 = Memory.Read32(address + 12U, 1191200512U);
                // The four loads are charged as one sequential burst, like the stores on entry.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 4);
                // Moves R13 past the four restored words, leaving it at the saved return word.
                ctx.R13 = stackPointer + 0x10U;
                stackPointer = ctx.R13;
                address = stackPointer;
                // The saved return word is loaded into R0 and used as the jump target. R13 then
                // moves past it and is back at its entry value.
                ctx.R0 = Memory.Read32(address, 0U);
                ctx.R13 = stackPointer + 4U;
                uint target = ctx.R0;
                // Bit 0 of the target tells JumpCycles whether the jump lands in Thumb state.
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 0x1U) != 0x0U);
                // A target equal to the entry return address, ignoring bit 0, is a normal return:
                // the method simply ends.
                if ((target & 0xFFFFFFFEU) != returnAddress) {
                    // A target between 0x807E37A and 0x807E57F is not jumped to. It raises
                    // Recomp.JumpError with this routine's name, 0x807E568 and the target.
                    if ((target & 0xFFFFFFFEU) >= 0x807E37AU && (target & 0xFFFFFFFEU) < 0x807E580U) {
                        throw Recomp.JumpError("UpdateWindTurns", 0x807E568U, target);
                    }
                    // Any other target goes to Recomp.IndirectJump with bit 0 intact.
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
