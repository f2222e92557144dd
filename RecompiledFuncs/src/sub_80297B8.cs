/*
 * Two routines run against an emulated CPU context, keeping its registers, N/Z/C/V flags,
 * memory-backed stack and cycle count in step with each instruction. The first reserves a stack
 * word, passes its address to sub_80144A4, and calls SetFriendRescueCounterState with 51 when that
 * returns zero. The second calls FriendList_HandleInput and branches on the result it returns. A
 * result of 2, 3 or 4 leads to calls into the friend-list, window and summary-menu routines, to a
 * write of a halfword 1348 bytes past a pointer read from memory, and to a new state for
 * SetFriendRescueCounterState. Both save R14 on entry and charge ROM fetch cycles per step; after
 * every call they stop early if an unwind cannot resume there, and each exits by popping the saved
 * R14 and comparing it with the value it entered with.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void sub_80297B8(RecompContext ctx) {
                // ret holds the incoming return value with bit 0 cleared; the exit clears bit 0 of
                // the popped value too, so two values that differ only in bit 0 count as the same
                // return point.
                uint ret = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // Pending scheduler events are handled once at entry, before any register or
                // memory change, when the cycle count has reached the next event time.
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); };
                // The incoming R14 is stored at the new stack top; at exit it is popped into R0
                // and used as the jump target.
                Memory.Write32(ctx.R13 - 4 , ctx.R14);
                ctx.R13 = ctx.R13 - 4;
                // A second 4-byte slot is reserved below the saved R14, and its address goes to
                // sub_80144A4 in R0, so the callee gets a pointer to scratch stack space.
                ctx.R13 = ctx.R13 - 4;
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is set one above the value later passed to TryResumeAt, so its bit 0 is set
                // while the resume check uses the even value.
                ctx.R14 = 134387651; //0x080297c3
                sub_80144A4(ctx);
                // While an unwind is under way and cannot resume here, the routine returns at once
                // and skips the rest of its body, including the stack restore; the same check
                // follows every call in both routines.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134387650)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint cmp_value = ctx.R0;
                // The flags match a compare of R0 with zero: N comes from bit 31 and Z is set on
                // zero, while C is set and V cleared, as a subtract of zero always gives.
                ctx.N = (int)cmp_value < 0; ctx.Z = cmp_value == 0; ctx.C = true; ctx.V = false;
                // A nonzero result goes straight to the exit, and only a zero result loads 51 and
                // calls SetFriendRescueCounterState.
                if (ctx.R0 != 0) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // A move of an immediate sets N from its bit 31 and Z on zero; for 0x33 both
                    // come out false, and C and V keep their values.
                    ctx.N = ((0x33 >> 31) & 1) != 0; ctx.Z = 0x33 == 0; ctx.R0 = 0x33;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134387661; //0x080297cd
                    SetFriendRescueCounterState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134387660)) return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Releasing the scratch slot first means the pop that follows reads the saved R14
                // and not the scratch word.
                ctx.R13 = ctx.R13 + 4;
                {
                    uint old_r13 = ctx.R13;
                    ctx.R13 += 4;
                    uint pop0 = Memory.Read32(old_r13, 0U);
                    ctx.R0 = pop0;
                }
                // Normally the popped value equals the saved R14, so the routine just returns; any
                // other target goes either to JumpError or to IndirectJump.
                uint jump = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jump, (jump & 1) != 0);
                if ((jump & ~1U) != ret) {
                    // The unsigned subtract covers both bounds in one test: a target below the
                    // base wraps to a huge value and fails < 0x18, so only targets from the base
                    // to 0x17 above it throw.
                    if ((jump & ~1U) - 0x080297BA < 0x18) {
                        throw Recomp.JumpError("sub_80297B8", 0x080297d0, jump);
                    }
                    Recomp.IndirectJump(ctx, jump);
                    return;
                }
                return;
            }
            /// <summary>
            /// R0 = 1 goes to FriendList_HandleInput, and the result picks a branch: 3, 4 and 2
            /// each have their own, while 0, 1 and anything above 4 unsigned fall straight to the
            /// exit.
            /// </summary>
            public static void sub_80297D4(RecompContext ctx) {
                uint ret = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); };
                {
                    uint old_r13 = ctx.R13;
                    // R4, R5 and R14 are stored with the lowest register at the lowest address, 12
                    // bytes below the old stack top; the cycle count is then reduced by
                    // SequentialSaving for three consecutive words.
                    Memory.Write32(old_r13 - 12 + 0, ctx.R4);
                    Memory.Write32(old_r13 - 12 + 4, ctx.R5);
                    Memory.Write32(old_r13 - 12 + 8, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(old_r13 - 12, 3);
                    ctx.R13 -= 12;
                }
                ctx.N = ((1 >> 31) & 1) != 0; ctx.Z = 1 == 0; ctx.R0 = 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134387677; //0x080297dd
                FriendList_HandleInput(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134387676)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint cmp3_value = ctx.R0;
                uint cmp3_result = cmp3_value - 3;
                ctx.N = (int)cmp3_result < 0; ctx.Z = cmp3_result == 0; ctx.C = cmp3_value >= 3;
                ctx.V = (int)((cmp3_value ^ 3) & (cmp3_value ^ cmp3_result)) < 0;
                // Z comes from R0 - 3, so only a result of exactly 3 enters this branch.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134387737; //0x08029819
                    FriendList_GetCurrId(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134387736)) return;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 2, 2, 1);
                    ctx.R1 = 33796800;
                    // R1 becomes the word stored at 33796800 and serves as a base pointer. The
                    // FriendList_GetCurrId result, still in R0, is written as a halfword at base +
                    // 1348, which keeps only its low 16 bits (0x12345 stores 0x2345).
                    ctx.R1 = Loads.Word(ctx.R1, 411637897U);
                    ctx.R2 = 1348;
                    uint id_base = ctx.R1;
                    uint id_offset = ctx.R2;
                    uint id_address = id_base + id_offset;
                    ctx.C = id_address < id_base;
                    ctx.V = (int)((id_base ^ id_address) & (id_offset ^ id_address)) < 0;
                    ctx.R1 = id_address;
                    Memory.Write16(ctx.R1, (ushort)(ctx.R0));
                    // A result of 3 ends with state 52, while results 4 and 2 pass 53 and 1.
                    ctx.N = ((52 >> 31) & 1) != 0; ctx.Z = 52 == 0; ctx.R0 = 52;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134387753; //0x08029829
                    SetFriendRescueCounterState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134387752)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint above3_value = ctx.R0;
                    uint above3_result = above3_value - 3;
                    ctx.Z = above3_result == 0; ctx.C = above3_value >= 3;
                    // C && !Z acts as an unsigned greater-than. Results above 3 go on to the
                    // compare with 4, and results below 3 to the compare with 2; for example, 7
                    // passes here, fails the equal-4 test and does nothing.
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint cmp4_value = ctx.R0;
                        uint cmp4_result = cmp4_value - 4;
                        ctx.N = (int)cmp4_result < 0; ctx.Z = cmp4_result == 0; ctx.C = cmp4_value >= 4;
                        ctx.V = (int)((cmp4_value ^ 4) & (cmp4_value ^ cmp4_result)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 3, 1, 1);
                            // R4 holds 33796800 and R5 holds 1348 across the calls in this branch;
                            // both were saved at entry and are restored at exit.
                            ctx.R4 = 33796800;
                            ctx.R1 = Loads.Word(ctx.R4, 1611161608U);
                            ctx.N = ((51 >> 31) & 1) != 0; ctx.Z = 51 == 0; ctx.R0 = 51;
                            // The word 51 is written to the address read from 33796800, not to
                            // 33796800 itself.
                            Memory.Write32(ctx.R1, ctx.R0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134387777; //0x08029841
                            FriendList_GetCurrId(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134387776)) return;
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 2, 1, 1);
                            ctx.R2 = ctx.R0;
                            // The base pointer is read again from memory after the call, and the
                            // FriendList_GetCurrId result is stored at base + 1348 as in the
                            // result-3 branch.
                            ctx.R0 = Loads.Word(ctx.R4, 423696705U);
                            ctx.R5 = 1348;
                            ctx.R1 = ctx.R0 + ctx.R5;
                            Memory.Write16(ctx.R1, (ushort)(ctx.R2));
                            ctx.R1 = 239;
                            // 239 << 2 = 956, so RestoreSavedWindows gets base + 956 in R0, and
                            // the flags come from that add.
                            ctx.R1 = ctx.R1 << 2;
                            uint L8029854_37 = ctx.R0;
                            uint L8029854_38 = ctx.R1;
                            uint L8029854_39 = L8029854_37 + L8029854_38;
                            ctx.N = (int)L8029854_39 < 0; ctx.Z = L8029854_39 == 0;
                            ctx.C = L8029854_39 < L8029854_37;
                            ctx.V = (int)((L8029854_37 ^ L8029854_39) & (L8029854_38 ^ L8029854_39)) < 0;
                            ctx.R0 = L8029854_39;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134387797; //0x08029855
                            RestoreSavedWindows(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134387796)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134387801; //0x08029859
                            ResetUnusedInputStruct(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134387800)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            // ShowWindows is called with R0 = 0, R1 = 1 and R2 = 1.
                            ctx.R0 = 0;
                            ctx.R1 = 1;
                            ctx.N = ((1 >> 31) & 1) != 0; ctx.Z = 1 == 0; ctx.R2 = 1;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134387811; //0x08029863
                            ShowWindows(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134387810)) return;
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                            // The base pointer is read again and the halfword at base + 1348 is
                            // read back sign-extended, so a stored 0xFFFF arrives as 0xFFFFFFFF.
                            // With R1 = 0, that value is the first argument to
                            // RecruitedMonSummaryMenu_Create.
                            ctx.R0 = Loads.Word(ctx.R4, 570434048U);
                            uint L8029854_47 = ctx.R0;
                            uint L8029854_48 = ctx.R5;
                            uint L8029854_49 = L8029854_47 + L8029854_48;
                            ctx.C = L8029854_49 < L8029854_47;
                            ctx.V = (int)((L8029854_47 ^ L8029854_49) & (L8029854_48 ^ L8029854_49)) < 0;
                            ctx.R0 = L8029854_49;
                            ctx.R2 = 0;
                            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 4160419834U);
                            ctx.N = false; ctx.Z = true; ctx.R1 = 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134387825; //0x08029871
                            RecruitedMonSummaryMenu_Create(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134387824)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.N = ((53 >> 31) & 1) != 0; ctx.Z = 53 == 0; ctx.R0 = 53;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134387831; //0x08029877
                            SetFriendRescueCounterState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134387830)) return;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint cmp2_value = ctx.R0;
                        uint cmp2_result = cmp2_value - 2;
                        ctx.N = (int)cmp2_result < 0; ctx.Z = cmp2_result == 0; ctx.C = cmp2_value >= 2;
                        ctx.V = (int)((cmp2_value ^ 2) & (cmp2_value ^ cmp2_result)) < 0;
                        // Only a result of exactly 2 enters. It calls FriendList_Free, then
                        // SetFriendRescueCounterState with 1, and then writes 65535 into the
                        // halfword at base + 1348, the field that branches 3 and 4 fill with the
                        // FriendList_GetCurrId result.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134387701; //0x080297f5
                            FriendList_Free(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134387700)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.N = ((1 >> 31) & 1) != 0; ctx.Z = 1 == 0; ctx.R0 = 1;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134387707; //0x080297fb
                            SetFriendRescueCounterState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134387706)) return;
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 3, 2, 3, 2);
                            ctx.R0 = 33796800;
                            ctx.R0 = Loads.Word(ctx.R0, 406853696U);
                            ctx.R1 = 1348;
                            uint reset_base = ctx.R0;
                            uint reset_offset = ctx.R1;
                            uint reset_address = reset_base + reset_offset;
                            ctx.N = (int)reset_address < 0; ctx.Z = reset_address == 0;
                            ctx.C = reset_address < reset_base;
                            ctx.V = (int)((reset_base ^ reset_address) & (reset_offset ^ reset_address)) < 0;
                            ctx.R0 = reset_address;
                            ctx.R1 = 65535;
                            Memory.Write16(ctx.R0, (ushort)(ctx.R1));
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    uint old_r13 = ctx.R13;
                    // R4 and R5 come back from the two words at the stack top; the next pop puts
                    // the saved R14 into R0 as the jump target.
                    ctx.R4 = Memory.Read32(old_r13, 1191200512U);
                    ctx.R5 = Memory.Read32(old_r13 + 4, 1191200512U);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(old_r13, 2);
                    ctx.R13 += 8;
                }
                {
                    uint old_r13 = ctx.R13;
                    ctx.R13 += 4;
                    uint pop0 = Memory.Read32(old_r13, 2998973120U);
                    ctx.R0 = pop0;
                }
                uint jump = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jump, (jump & 1) != 0);
                if ((jump & ~1U) != ret) {
                    // The check is the same as in the first routine, but over a 0xAE-long window
                    // from its own base; a target inside it throws JumpError naming sub_80297D4.
                    if ((jump & ~1U) - 0x080297D6 < 0xAE) {
                        throw Recomp.JumpError("sub_80297D4", 0x0802987a, jump);
                    }
                    Recomp.IndirectJump(ctx, jump);
                    return;
                }
                return;
            }
        }
    }
}
