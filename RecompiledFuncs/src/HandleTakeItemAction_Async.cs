/*
 * Runs a Thumb routine against the shared register context and memory, adding ROM fetch costs to
 * the global cycle counter as it goes. It saves R4–R8 and gets a pointer from sub_8044DA4. If a
 * flag bit or bit 3 of a byte under that pointer is set, it only logs a message picked through a
 * table word. Otherwise it copies a word to a stack slot, clears three source bytes, adds the copy
 * to the inventory, plays a sound, logs, may call WarpTarget, and calls TriggerMonsterHouse_Async.
 * After each nested call it checks for unwinding, and it leaves through the popped return address.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void HandleTakeItemAction_Async(RecompContext ctx) {
                // Entry return address with the Thumb bit masked off; the exit compares the popped
                // target with it to tell a plain return from a redirected jump.
                uint prevLR = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
                // The scheduler is polled only here, at entry; later cycle additions in this body
                // are not checked against NextEvent until another routine polls.
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // push {r4-r7, lr}
                uint sp = ctx.R13;
                // The 20-byte frame holds R4, R5, R6, R7 and LR in ascending order, so LR ends up
                // at the highest address, matching the pop order at exit.
                uint frame = sp - 20u;
                Write32(frame, ctx.R4);
                Write32(frame + 4u, ctx.R5);
                Write32(frame + 8u, ctx.R6);
                Write32(frame + 12u, ctx.R7);
                Write32(frame + 16u, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(frame, 5);
                ctx.R13 = sp - 20u;
                // push {r8}
                ctx.R7 = ctx.R8;
                sp = ctx.R13;
                Write32(sp - 4u, ctx.R7);
                ctx.R13 = sp - 4u;
                // Reserves one scratch word at [sp]; the take path builds a word there and passes
                // its address to callees, and the exit releases it before the pops.
                ctx.R13 = ctx.R13 - 4u;
                // add r7, r0, #0
                {
                    // R7 keeps the incoming R0 for the whole body and is passed back as R0 to both
                    // log calls, WarpTarget and TriggerMonsterHouse_Async. Adding zero leaves C
                    // and V clear.
                    uint lhs = ctx.R0;
                    uint rhs = 0u;
                    uint sum = lhs + rhs;
                    ctx.C = sum < lhs;
                    ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                    ctx.R7 = sum;
                }
                // mov r1, #0
                {
                    uint value = 0u;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    ctx.R1 = value;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Each call sets R14 to an odd return address; the value given to TryResumeAt
                // afterwards is that same address with bit 0 cleared.
                ctx.R14 = 134638289u;
                Funcs.sub_8044DA4(ctx);
                // While unwinding, the body returns at once unless TryResumeAt accepts this
                // address, so the epilogue and register restores below are skipped on that path.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638288u)) {
                    return;
                }
                Cycles += 4 + CPUTiming.ROMFetch(7, 1, 3, 1, 3);
                // R6 holds the value returned by sub_8044DA4 and is reused as an argument for
                // several later calls.
                ctx.R6 = ctx.R0;
                // R2, R8 and R5 all derive from the word at R6+112: R8 keeps the raw pointer for
                // the exit-phase halfword update, and R5 points 96 bytes past it.
                ctx.R2 = Loads.Word(ctx.R6 + 112u, 471145493u);
                ctx.R8 = ctx.R2;
                ctx.R5 = ctx.R2;
                ctx.R5 = ctx.R5 + 96u;
                // Reads a byte 76 bytes past the pointer stored at this fixed address; only its
                // bit 0 decides between the log-only path and the item checks.
                ctx.R0 = 33797216u;
                ctx.R0 = Loads.Word(ctx.R0, 2013362177u);
                ctx.R0 = ctx.R0 + 76u;
                ctx.R1 = Read8(ctx.R0, 1074282504u);
                ctx.R0 = 1u;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint flagBit = ctx.R0;
                // cmp r0, #0
                ctx.Z = flagBit == 0u;
                // takeItem becomes true only when bit 0 above and bit 3 of the byte at R5 are both
                // clear.
                bool takeItem = false;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    // Bit 3 of the byte at R5 is tested. The shift left then right by 24
                    // zero-extends it, so R4 ends up as 0 or 8; for example, byte 0x0C gives R4 =
                    // 8.
                    ctx.R1 = Read8(ctx.R5, 1074282504u);
                    ctx.R0 = 8u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R4 = ctx.R0 >> 24;
                    // cmp r4, #0
                    {
                        uint lhs = ctx.R4;
                        uint rhs = 0u;
                        uint diff = lhs - rhs;
                        ctx.Z = diff == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                    }
                    // When the bit is clear R4 is zero, and the take path later stores R4's low
                    // byte into three bytes at R5.
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        takeItem = true;
                    }
                    else {
                        Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                        // When bit 3 is set, sub_8045BF8 gets a fixed address and R5 and is then
                        // followed by the log-only tail. R0 is set to a table address whose word
                        // becomes the message argument.
                        ctx.R0 = 33742424u;
                        // add r1, r5, #0
                        {
                            uint lhs = ctx.R5;
                            uint rhs = 0u;
                            uint sum = lhs + rhs;
                            ctx.N = (int)sum < 0;
                            ctx.Z = sum == 0u;
                            ctx.C = sum < lhs;
                            ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                            ctx.R1 = sum;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134638351u;
                        Funcs.sub_8045BF8(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638350u)) {
                            return;
                        }
                        Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                        ctx.R0 = 135236576u;
                    }
                }
                else {
                    Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    // Flag bit set: no call is made, only a different table address is selected
                    // for the message word.
                    ctx.R0 = 135236960u;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                // Log-only tail: R1 takes the word stored at the chosen table address and R0 takes
                // the saved R7, and then LogMessageByIdWithPopupCheckUser_Async runs.
                if (!takeItem) {
                    Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // ldr r1, [r0]
                    ctx.R1 = Loads.Word(ctx.R0, 4159436779u);
                    // add r0, r7, #0
                    {
                        uint lhs = ctx.R7;
                        uint rhs = 0u;
                        uint sum = lhs + rhs;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0u;
                        ctx.C = sum < lhs;
                        ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                        ctx.R0 = sum;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134638361u;
                    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638360u)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // Take path, reached only with R4 = 0.
                    Cycles += 4 + CPUTiming.ROMFetch(6, 3, 4, 2, 3);
                    // ldr r2, [r2, #0x60]
                    ctx.R2 = Loads.Word(ctx.R2 + 96u, 569319919u);
                    // str r2, [sp]
                    Write32(ctx.R13, ctx.R2);
                    // mov r1, #0xef
                    ctx.R1 = 239u;
                    // mov r0, sp
                    ctx.R0 = ctx.R13;
                    // ldrb r0, [r0]
                    ctx.R0 = Read8(ctx.R0, 1226918177u);
                    // and r0, r1
                    ctx.R0 = ctx.R0 & ctx.R1;
                    // Masks keep the upper three bytes and the low byte minus bit 4, e.g.
                    // 0x00123419 becomes 0x00123409 after merging 0x19 & 0xEF = 0x09.
                    ctx.R1 = 4294967040u;
                    // and r2, r1
                    ctx.R2 = ctx.R2 & ctx.R1;
                    // orr r2, r0
                    uint merged = ctx.R2 | ctx.R0;
                    ctx.N = (int)merged < 0;
                    ctx.Z = merged == 0u;
                    ctx.R2 = merged;
                    // str r2, [sp]
                    Write32(ctx.R13, ctx.R2);
                    // sub_8045BF8 receives a fixed address and a pointer to the scratch copy
                    // rather than to the bytes at R5.
                    ctx.R0 = 33742424u;
                    // mov r1, sp
                    ctx.R1 = ctx.R13;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134638401u;
                    Funcs.sub_8045BF8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638400u)) {
                        return;
                    }
                    Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    // SubstitutePlaceholderStringTags is called with a fixed address, R6 and zero.
                    ctx.R0 = 33742744u;
                    // add r1, r6, #0
                    {
                        uint lhs = ctx.R6;
                        uint rhs = 0u;
                        uint sum = lhs + rhs;
                        ctx.C = sum < lhs;
                        ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                        ctx.R1 = sum;
                    }
                    // mov r2, #0
                    {
                        uint value = 0u;
                        ctx.N = (int)value < 0;
                        ctx.Z = value == 0u;
                        ctx.R2 = value;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134638411u;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638410u)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 1, 1, 2, 0);
                    // strb r4, [r5, #2]
                    Write8(ctx.R5 + 2u, (byte)ctx.R4);
                    // strb r4, [r5, #1]
                    Write8(ctx.R5 + 1u, (byte)ctx.R4);
                    // strb r4, [r5]
                    Write8(ctx.R5, (byte)ctx.R4);
                    // mov r0, sp
                    ctx.R0 = ctx.R13;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134638423u;
                    Funcs.AddItemToInventory(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638422u)) {
                        return;
                    }
                    Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    // PlaySoundEffect receives 333 in R0.
                    ctx.R0 = 333u;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134638429u;
                    Funcs.PlaySoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638428u)) {
                        return;
                    }
                    Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    // Second log: the message word comes from a different table address than on
                    // the log-only paths, and R7 is passed again as R0.
                    ctx.R0 = 135236988u;
                    // ldr r1, [r0]
                    ctx.R1 = Loads.Word(ctx.R0, 4159436779u);
                    // add r0, r7, #0
                    {
                        uint lhs = ctx.R7;
                        uint rhs = 0u;
                        uint sum = lhs + rhs;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0u;
                        ctx.C = sum < lhs;
                        ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                        ctx.R0 = sum;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134638439u;
                    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638438u)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // add r0, r6, #0
                    {
                        uint lhs = ctx.R6;
                        uint rhs = 0u;
                        uint sum = lhs + rhs;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0u;
                        ctx.C = sum < lhs;
                        ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                        ctx.R0 = sum;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134638445u;
                    // sub_806A6E8 is given only R6.
                    Funcs.sub_806A6E8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638444u)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // add r1, r6, #4
                    ctx.R1 = ctx.R6 + 4u;
                    // add r0, r6, #0
                    {
                        uint lhs = ctx.R6;
                        uint rhs = 0u;
                        uint sum = lhs + rhs;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0u;
                        ctx.C = sum < lhs;
                        ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                        ctx.R0 = sum;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134638453u;
                    Funcs.sub_80706A4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638452u)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of the result, so e.g. 0x100
                    // tests as zero and no warp happens.
                    ctx.R0 = ctx.R0 << 24;
                    uint warpResult = ctx.R0;
                    // cmp r0, #0
                    ctx.Z = warpResult == 0u;
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        // On a nonzero byte, WarpTarget gets R7, R6 and two zero arguments.
                        ctx.R0 = ctx.R7;
                        // add r1, r6, #0
                        {
                            uint lhs = ctx.R6;
                            uint rhs = 0u;
                            uint sum = lhs + rhs;
                            ctx.C = sum < lhs;
                            ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                            ctx.R1 = sum;
                        }
                        // mov r2, #0
                        ctx.R2 = 0u;
                        // mov r3, #0
                        {
                            uint value = 0u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0u;
                            ctx.R3 = value;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134638471u;
                        Funcs.WarpTarget(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638470u)) {
                            return;
                        }
                    }
                    Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // mov r1, r8
                    ctx.R1 = ctx.R8;
                    // The byte at offset 7 of the R8 record gates the next update: when it is
                    // zero, bit 14 of the halfword at R8 is set.
                    ctx.R0 = Read8(ctx.R1 + 7u, 3506884870u);
                    uint actedFlag = ctx.R0;
                    // cmp r0, #0
                    ctx.Z = actedFlag == 0u;
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                        ctx.R1 = Loads.Halfword(ctx.R1, 30540242u);
                        ctx.R2 = 128u;
                        // 128 shifted left by 7 is 0x4000, so the OR sets only bit 14; a halfword
                        // of 0x0003 becomes 0x4003. The other bits are preserved.
                        ctx.R2 = ctx.R2 << 7;
                        ctx.R0 = ctx.R2;
                        ctx.R0 = ctx.R0 | ctx.R1;
                        ctx.R1 = ctx.R8;
                        Write16(ctx.R1, (ushort)ctx.R0);
                    }
                    Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 2, 2);
                    // R1 for TriggerMonsterHouse_Async is the byte 14856 bytes past the pointer
                    // stored at this fixed address; R0 is the saved R7.
                    ctx.R0 = 33797144u;
                    ctx.R0 = Loads.Word(ctx.R0, 411048064u);
                    ctx.R2 = 14856u;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    // ldrb r1, [r0]
                    ctx.R1 = Read8(ctx.R0, 4027838483u);
                    // add r0, r7, #0
                    {
                        uint lhs = ctx.R7;
                        uint rhs = 0u;
                        uint sum = lhs + rhs;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0u;
                        ctx.C = sum < lhs;
                        ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                        ctx.R0 = sum;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134638509u;
                    Funcs.TriggerMonsterHouse_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638508u)) {
                        return;
                    }
                }

                Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                // Frees the scratch slot so the pops read the saved registers in push order.
                ctx.R13 = ctx.R13 + 4u;
                // pop {r3}
                sp = ctx.R13;
                // Saved R8 comes back through R3, the same low-register detour the push used.
                ctx.R3 = Read32(sp, 3169893616u);
                ctx.R13 = sp + 4u;
                ctx.R8 = ctx.R3;
                // pop {r4-r7}
                sp = ctx.R13;
                // Restores R4–R7 from the first 16 bytes of the 20-byte frame; the last word, the
                // saved LR, is popped into R0 as the return target.
                ctx.R4 = Read32(sp, 1191200512u);
                ctx.R5 = Read32(sp + 4u, 1191200512u);
                ctx.R6 = Read32(sp + 8u, 1191200512u);
                ctx.R7 = Read32(sp + 12u, 1191200512u);
                Cycles -= CPUTiming.SequentialSaving(sp, 4);
                ctx.R13 = sp + 16u;
                // pop {r0}
                sp = ctx.R13;
                ctx.R0 = Read32(sp, 4278255360u);
                ctx.R13 = sp + 4u;
                // bx r0
                uint target = ctx.R0;
                // Jump cost depends on the target and on whether bit 0 selects Thumb state.
                Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // A target matching the entry LR is a normal return and needs no further action
                // here.
                if ((target & ~1u) != prevLR) {
                    // Unsigned subtraction folds both bounds into one test. A target below the
                    // base wraps to a huge value and goes to IndirectJump. A target inside the
                    // 274-byte window from the base, such as the base itself giving 0 < 274,
                    // throws a JumpError.
                    if ((target & ~1u) - 134638274u < 274u) {
                        throw Recomp.JumpError("HandleTakeItemAction_Async", 134638518u, target);
                    }
                    // Any other mismatched target is passed with the context to IndirectJump.
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
