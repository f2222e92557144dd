/*
 * Runs one step of a friend-list input handler in emulated Thumb code. It saves r4, r5 and the
 * link register on the emulated stack, calls FriendList_HandleInput with r0 = 1, and branches on
 * the code it returns. A result of 3 stores the current friend id and picks state 9 or 39 from a
 * word in a shared structure. A result of 4 stores the id, restores and shows windows, opens the
 * recruited summary menu and sets state 40. A result of 2 frees the list, sets state 1 and writes
 * 0xFFFF where the id is kept; any other result changes nothing. Every path ends at one epilogue
 * that pops the saved registers and returns through the saved link register.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.CPUTiming;
using Loads = LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Works only through ctx: it reads r4, r5, r13 and r14 on entry and overwrites r0 before
        /// using it. On return r0 holds the popped link value, not a result of this routine.
        /// </summary>
        public static void sub_803418C(RecompContext ctx) {
            // The caller's return address with the Thumb bit cleared, for example 0x8001235
            // becomes 0x8001234. The epilogue compares the popped target against it to tell a
            // plain return from any other jump.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            // /* 3418c */	push { r4, r5, r14 }
            Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0);
            // Pending scheduler events are serviced as soon as the accumulated cycle count reaches
            // the next event's time, before any memory is touched.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint stackPointer = ctx.R13;
            // Stores r4, r5 and r14 in ascending order, 12 bytes below the old stack pointer. The
            // pops in the epilogue read them back in the same order from this base.
            uint pushBase = stackPointer - 12u;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4u, ctx.R5);
            Memory.Write32(pushBase + 8u, ctx.R14);
            // Three consecutive word stores are cheaper than three separate ones, so the
            // sequential saving is taken back off the count that was just added.
            Scheduler.Cycles -= SequentialSaving(pushBase, 3);
            ctx.R13 = stackPointer - 12u;
            // /* 3418e */	movs r0, #1
            ctx.N = false;
            ctx.Z = false;
            // r0 = 1 is the argument to FriendList_HandleInput. N and Z are cleared because movs
            // of a nonzero immediate sets them that way.
            ctx.R0 = 1u;
            // /* 34190 */	bl FriendList_HandleInput
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // The link register gets the address of the next instruction with bit 0 set to mark
            // Thumb state. The resume check after the call uses the same address with bit 0 clear,
            // and if an unwind cannot resume there this routine returns at once.
            ctx.R14 = 0x8034195u;
            Funcs.FriendList_HandleInput(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034194u)) { return; }
            // /* 34194 */	cmp r0, #3
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
                uint value = ctx.R0;
                uint imm = 3u;
                uint diff = value - imm;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0u;
                ctx.C = value >= imm;
                // Signed overflow of r0 - 3 happens only when the operands differ in sign and the
                // result's sign differs from r0's. For example, 0x80000000 - 3 gives 0x7FFFFFFD,
                // which sets V.
                ctx.V = (int)((value ^ imm) & (value ^ diff)) < 0;
            }
            // /* 34196 */	beq .L080341D0
            if (ctx.Z) {
                // The taken beq costs an extra fetch before the code at the branch target begins.
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // /* 341d0 */	bl FriendList_GetCurrId
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80341D5u;
                Funcs.FriendList_GetCurrId(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80341d4u)) { return; }
                // /* 341d4 */	ldr r1, =0x203b33c
                Scheduler.Cycles += 4 + ROMFetch(5, 3, 3, 2, 2);
                // The word at 0x203B33C is used as a base pointer. The id from
                // FriendList_GetCurrId goes into the halfword at base + (0xA7 << 3) = base + 1336
                // (0x538). The word at base + 0x524 then decides the next state.
                ctx.R1 = 33796924u;
                // /* 341d6 */	ldr r1, [r1]
                ctx.R1 = Loads.Word(ctx.R1, 14352603u);
                // /* 341d8 */	movs r3, #0xa7
                ctx.R3 = 167u;
                // /* 341da */	lsls r3, r3, #0x3
                ctx.R3 = ctx.R3 << 3;
                // /* 341dc */	adds r2, r1, r3
                ctx.R2 = ctx.R1 + ctx.R3;
                // /* 341de */	strh r0, [r2]
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                // /* 341e0 */	ldr r0, =0x524
                ctx.R0 = 1316u;
                // /* 341e2 */	adds r1, r1, r0
                ctx.R1 = ctx.R1 + ctx.R0;
                // /* 341e4 */	ldr r0, [r1]
                ctx.R0 = Loads.Word(ctx.R1, 3507015944u);
                // /* 341e6 */	cmp r0, #0xe
                {
                    uint value = ctx.R0;
                    uint imm = 14u;
                    uint diff = value - imm;
                    // Only Z, C and V are updated here and N keeps its old value; the bne that
                    // follows reads only Z.
                    ctx.Z = diff == 0u;
                    ctx.C = value >= imm;
                    ctx.V = (int)((value ^ imm) & (value ^ diff)) < 0;
                }
                // /* 341e8 */	bne .L080341FC
                if (!ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // /* 341fc */	movs r0, #0x27
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = false;
                    // Used when the word at base + 0x524 is anything but 14, so
                    // SetFriendRescueMenuState receives 39.
                    ctx.R0 = 39u;
                    // /* 341fe */	bl SetFriendRescueMenuState
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8034203u;
                    Funcs.SetFriendRescueMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034202u)) { return; }
                    // /* 34202 */	b .L08034248
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    // The unconditional branch to the epilogue adds two fetch costs. No registers
                    // or flags change on the way there.
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // /* 341ea */	movs r0, #9
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = false;
                    // Used when the word at base + 0x524 equals 14, so SetFriendRescueMenuState
                    // receives 9.
                    ctx.R0 = 9u;
                    // /* 341ec */	bl SetFriendRescueMenuState
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80341F1u;
                    Funcs.SetFriendRescueMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80341f0u)) { return; }
                    // /* 341f0 */	b .L08034248
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                // /* 34198 */	cmp r0, #3
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    uint value = ctx.R0;
                    uint imm = 3u;
                    uint diff = value - imm;
                    // Only Z and C are computed because bhi reads just C && !Z, an unsigned
                    // greater-than. Since 3 was already handled, values 4 and up go to the cmp #4
                    // path and 0 to 2 go to the cmp #2 path.
                    ctx.Z = diff == 0u;
                    ctx.C = value >= imm;
                }
                // /* 3419a */	bhi .L080341A2
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // /* 341a2 */	cmp r0, #4
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint value = ctx.R0;
                        uint imm = 4u;
                        uint diff = value - imm;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0u;
                        ctx.C = value >= imm;
                        ctx.V = (int)((value ^ imm) & (value ^ diff)) < 0;
                    }
                    // /* 341a4 */	beq .L08034204
                    if (ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // /* 34204 */	ldr r4, =0x203b33c
                        Scheduler.Cycles += 2 + ROMFetch(1, 2, 3, 1, 1);
                        // r4 keeps the fixed address across the calls below, so the base pointer
                        // is read again from it after they return. That is why r4 was pushed on
                        // entry.
                        ctx.R4 = 33796924u;
                        // /* 34206 */	ldr r1, [r4]
                        ctx.R1 = Loads.Word(ctx.R4, 1615355976u);
                        // /* 34208 */	movs r0, #0x26
                        ctx.N = false;
                        ctx.Z = false;
                        // Before the id is fetched, the value 38 is written to the word at base +
                        // 4.
                        ctx.R0 = 38u;
                        // /* 3420a */	str r0, [r1, #0x4]
                        Memory.Write32(ctx.R1 + 4u, ctx.R0);
                        // /* 3420c */	bl FriendList_GetCurrId
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8034211u;
                        Funcs.FriendList_GetCurrId(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034210u)) { return; }
                        // /* 34210 */	mov r2, r0
                        Scheduler.Cycles += 1 + ROMFetch(7, 1, 2, 0, 1);
                        // The id is moved to r2 so that r0 can carry the reloaded base pointer.
                        ctx.R2 = ctx.R0;
                        // /* 34212 */	ldr r0, [r4]
                        ctx.R0 = Loads.Word(ctx.R4, 15532269u);
                        // /* 34214 */	movs r5, #0xa7
                        ctx.R5 = 167u;
                        // /* 34216 */	lsls r5, r5, #0x3
                        ctx.R5 = ctx.R5 << 3;
                        // /* 34218 */	adds r1, r0, r5
                        ctx.R1 = ctx.R0 + ctx.R5;
                        // /* 3421a */	strh r2, [r1]
                        Memory.Write16(ctx.R1, (ushort)ctx.R2);
                        // /* 3421c */	movs r1, #0xef
                        ctx.R1 = 239u;
                        // /* 3421e */	lsls r1, r1, #0x2
                        ctx.R1 = ctx.R1 << 2;
                        // /* 34220 */	adds r0, r0, r1
                        {
                            // r0 becomes base + (0xEF << 2) = base + 956 (0x3BC), the argument
                            // passed to RestoreSavedWindows. Full add flags are set, but the next
                            // call does not read them.
                            uint left = ctx.R0;
                            uint right = ctx.R1;
                            uint sum = left + right;
                            ctx.N = (int)sum < 0;
                            ctx.Z = sum == 0u;
                            ctx.C = sum < left;
                            ctx.V = (int)((left ^ sum) & (right ^ sum)) < 0;
                            ctx.R0 = sum;
                        }
                        // /* 34222 */	bl RestoreSavedWindows
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8034227u;
                        Funcs.RestoreSavedWindows(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034226u)) { return; }
                        // /* 34226 */	bl ResetUnusedInputStruct
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x803422Bu;
                        Funcs.ResetUnusedInputStruct(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803422au)) { return; }
                        // /* 3422a */	movs r0, #0
                        Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                        // ShowWindows is called with r0 = 0, r1 = 1 and r2 = 1.
                        ctx.R0 = 0u;
                        // /* 3422c */	movs r1, #1
                        ctx.R1 = 1u;
                        // /* 3422e */	movs r2, #1
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R2 = 1u;
                        // /* 34230 */	bl ShowWindows
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8034235u;
                        Funcs.ShowWindows(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034234u)) { return; }
                        // /* 34234 */	ldr r0, [r4]
                        Scheduler.Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
                        // The base is reloaded after the three window calls rather than reused
                        // from an earlier read.
                        ctx.R0 = Loads.Word(ctx.R4, 587211520u);
                        // /* 34236 */	adds r0, r0, r5
                        {
                            // r5 still holds 1336 from before the calls, following the ARM
                            // convention that called functions preserve r4 to r11. So r0 points at
                            // the stored id again.
                            uint left = ctx.R0;
                            uint right = ctx.R5;
                            uint sum = left + right;
                            // Only C and V are written here. N and Z are set a few steps later by
                            // movs r1, #0.
                            ctx.C = sum < left;
                            ctx.V = (int)((left ^ sum) & (right ^ sum)) < 0;
                            ctx.R0 = sum;
                        }
                        // /* 34238 */	movs r3, #0
                        ctx.R3 = 0u;
                        // /* 3423a */	ldrsh r0, [r0, r3]
                        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 4159764464u);
                        // /* 3423c */	movs r1, #0
                        ctx.N = false;
                        // movs r1, #0 produces zero, so Z is set and N is cleared.
                        ctx.Z = true;
                        // r0 now holds the id read back as a sign-extended halfword, so 0xFFFF
                        // would arrive as 0xFFFFFFFF (-1). r1 = 0 is the second argument to
                        // RecruitedMonSummaryMenu_Create.
                        ctx.R1 = 0u;
                        // /* 3423e */	bl RecruitedMonSummaryMenu_Create
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8034243u;
                        Funcs.RecruitedMonSummaryMenu_Create(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034242u)) { return; }
                        // /* 34242 */	movs r0, #0x28
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = false;
                        ctx.Z = false;
                        // After the summary menu is created, SetFriendRescueMenuState receives 40.
                        ctx.R0 = 40u;
                        // /* 34244 */	bl SetFriendRescueMenuState
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8034249u;
                        Funcs.SetFriendRescueMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034248u)) { return; }
                    } else {
                        // /* 341a6 */	b .L08034248
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        // Results above 4 change nothing and go straight to the epilogue.
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                } else {
                    // /* 3419c */	cmp r0, #2
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint value = ctx.R0;
                        uint imm = 2u;
                        uint diff = value - imm;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0u;
                        ctx.C = value >= imm;
                        ctx.V = (int)((value ^ imm) & (value ^ diff)) < 0;
                    }
                    // /* 3419e */	beq .L080341A8
                    if (ctx.Z) {
                        // Result 2: the friend list is freed first, then the state is set to 1,
                        // then sub_8035D1C is called.
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // /* 341a8 */	bl FriendList_Free
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80341ADu;
                        Funcs.FriendList_Free(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80341acu)) { return; }
                        // /* 341ac */	movs r0, #1
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R0 = 1u;
                        // /* 341ae */	bl SetFriendRescueMenuState
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80341B3u;
                        Funcs.SetFriendRescueMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80341b2u)) { return; }
                        // /* 341b2 */	bl sub_8035D1C
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80341B7u;
                        Funcs.sub_8035D1C(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80341b6u)) { return; }
                        // /* 341b6 */	ldr r0, =0x203b33c
                        Scheduler.Cycles += 3 + ROMFetch(4, 2, 2, 2, 2);
                        // The base pointer is read fresh after the three calls before the id slot
                        // is written.
                        ctx.R0 = 33796924u;
                        // /* 341b8 */	ldr r0, [r0]
                        ctx.R0 = Loads.Word(ctx.R0, 13172937u);
                        // /* 341ba */	movs r1, #0xa7
                        ctx.R1 = 167u;
                        // /* 341bc */	lsls r1, r1, #0x3
                        ctx.R1 = ctx.R1 << 3;
                        // /* 341be */	adds r0, r0, r1
                        {
                            uint left = ctx.R0;
                            uint right = ctx.R1;
                            uint sum = left + right;
                            ctx.N = (int)sum < 0;
                            ctx.Z = sum == 0u;
                            ctx.C = sum < left;
                            ctx.V = (int)((left ^ sum) & (right ^ sum)) < 0;
                            // r0 = base + 1336, the same halfword slot the other branches write
                            // the current id into.
                            ctx.R0 = sum;
                        }
                        // /* 341c0 */	ldr r1, =0xffff
                        ctx.R1 = 65535u;
                        // /* 341c2 */	strh r1, [r0]
                        Memory.Write16(ctx.R0, (ushort)ctx.R1);
                        // /* 341c4 */	b .L08034248
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // /* 341a0 */	b .L08034248
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        // Results 0 and 1 change nothing and go straight to the epilogue.
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // /* 34248 */	pop { r4, r5 }
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // The stack pointer is back at the push base because nothing in between moved it. So
            // r4 and r5 come from the first two saved words.
            uint popBase = ctx.R13;
            ctx.R4 = Memory.Read32(popBase, 1191200512u);
            ctx.R5 = Memory.Read32(popBase + 4u, 1191200512u);
            // Adding 8 leaves the saved link register as the next word, which is popped into r0
            // for the return.
            Scheduler.Cycles -= SequentialSaving(popBase, 2);
            ctx.R13 = popBase + 8u;
            // /* 3424a */	pop { r0 }
            uint popPointer = ctx.R13;
            ctx.R0 = Memory.Read32(popPointer, 0u);
            ctx.R13 = popPointer + 4u;
            // /* 3424c */	bx r0
            uint target = ctx.R0;
            // The jump cost depends on the target and on its Thumb bit.
            Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the caller's return address ends the routine normally with no
            // further action.
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // The unsigned subtraction covers targets from 0x803418E to 0x8034253, inside this
                // routine's own body, which raise a JumpError. Lower targets wrap around to huge
                // values and skip this case.
                if ((target & 0xFFFFFFFEu) - 0x803418Eu < 198u) {
                    throw Recomp.JumpError("sub_803418C", 0x803424Cu, target);
                }
                // Any other target is handed to the indirect jump dispatcher.
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
