/*
 * Handles one input step for the menu whose state pointer is stored at 0x0203B214, and returns a
 * status code in R0. When the low byte of the incoming R0 is zero, no keys are read: sub_8013660
 * receives that pointer and the result is 0. Otherwise GetKeyPress on the same pointer picks the
 * path. A result of 2 plays sound 1 and returns 2, and 4 plays sound 4 and returns 4. A result of
 * 1 builds an item record, compares its buy price with a limit read through 0x0203B460, and
 * returns 3. Any other value goes to the cursor update, which returns 0 or 1. Every path ends at
 * ReturnResult, which frees the frame and jumps through the saved return address.
 */
using System;
using AGBModern;
using LibRecomp;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_8019EDC(RecompContext ctx) {
                // Keeps the caller's return address with the Thumb bit cleared, taken before the
                // push. The exit code compares the popped address against it to tell a plain
                // return from a redirected one.
                uint lr = ctx.R14 & ~1u;
                // push {lr}
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // Entry check: if the cycle counter has reached the next scheduled event, pending
                // events are serviced before any of the routine's work.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes the raw R14, Thumb bit included, one word below SP. ReturnResult pops
                // this slot back into R1, so it must stay intact while the frame is live.
                uint sp = ctx.R13 - 4;
                Memory.Write32(sp, ctx.R14);
                ctx.R13 = sp;
                // sub sp, 4
                ctx.R13 -= 4;
                // lsls r0, 24
                ctx.R0 = (uint)((int)ctx.R0 << 24);
                // cmp r0, 0
                uint val_0108 = ctx.R0;
                // Only the low byte of the argument survives the shift by 24, so an argument of
                // 0x100 compares equal to zero and takes the no-input path.
                uint rhs_0108 = (uint)0;
                uint res_0108 = val_0108 - rhs_0108;
                ctx.N = (int)res_0108 < 0;
                ctx.Z = res_0108 == 0;
                // Comparing against zero always sets C, because every unsigned value is at least
                // 0. V is always clear for the same reason.
                ctx.C = val_0108 >= rhs_0108;
                ctx.V = ((val_0108 ^ rhs_0108) & (val_0108 ^ res_0108)) >> 31 != 0;
                // bne
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Zero-byte path: loads the menu pointer from 0x0203B214, hands it to
                    // sub_8013660, then returns 0.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                    // ldr r0, =gUnk_0203B214
                    ctx.R0 = 0x0203b214;
                    // ldr r0, [r0]
                    ctx.R0 = Loads.Word(ctx.R0, 4223269817u);
                    // bl sub_8013660
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 gets the address after the call with bit 0 set, as a Thumb BL would, so
                    // the callee's own return check sees its expected target.
                    ctx.R14 = 0x08019eee + 1;
                    Funcs.sub_8013660(ctx);
                    // If the callee left an unwind in progress, execution continues here only when
                    // TryResumeAt accepts this return address. Otherwise the method returns at
                    // once, with SP still pointing into this frame.
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(0x08019eee)) {
                            return;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // movs r0, 0
                    ctx.R0 = 0;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    // b
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R0 is 0 here and flows unchanged into ReturnResult as the result.
                    goto ReturnResult;
                }
                // Nonzero path: the pointer at 0x0203B214 is read again and passed to GetKeyPress.
                // Its R0 result drives the compare chain below.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                // ldr r0, =gUnk_0203B214
                ctx.R0 = 0x0203b214;
                // ldr r0, [r0]
                ctx.R0 = Loads.Word(ctx.R0, 4258332112u);
                // bl GetKeyPress
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08019f00 + 1;
                Funcs.GetKeyPress(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(0x08019f00)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r0, 0x2
                uint val_01 = ctx.R0;
                uint rhs_01 = (uint)2;
                uint res_01 = val_01 - rhs_01;
                // This compare does not update N; the equality branch that follows reads only Z.
                ctx.Z = res_01 == 0;
                ctx.C = val_01 >= rhs_01;
                ctx.V = ((val_01 ^ rhs_01) & (val_01 ^ res_01)) >> 31 != 0;
                // beq
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Not 2: the value is retested so that results above 2 and results at or below
                    // 2 go to separate chains.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // cmp r0, 0x2
                    uint val_02 = ctx.R0;
                    uint rhs_02 = (uint)2;
                    uint res_02 = val_02 - rhs_02;
                    ctx.N = (int)res_02 < 0;
                    ctx.Z = res_02 == 0;
                    // The bgt below is true when Z is clear and N equals V. For R0=4 the
                    // difference is 2 with N and V clear, so control skips the else block and
                    // reaches the test against 4. For R0=0 the difference wraps to 0xFFFFFFFE with
                    // N set, so the else block tests for 1.
                    ctx.V = ((val_02 ^ rhs_02) & (val_02 ^ res_02)) >> 31 != 0;
                    // bgt
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // cmp r0, 0x1
                        uint val_03 = ctx.R0;
                        uint rhs_03 = (uint)1;
                        uint res_03 = val_03 - rhs_03;
                        ctx.N = (int)res_03 < 0;
                        ctx.Z = res_03 == 0;
                        ctx.C = val_03 >= rhs_03;
                        ctx.V = ((val_03 ^ rhs_03) & (val_03 ^ res_03)) >> 31 != 0;
                        // beq
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // A key result of exactly 1 selects the item under the cursor.
                            goto SelectItem;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // b
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Any other value at or below 2 in signed terms, such as 0 or a negative
                        // number, goes to the cursor update.
                        goto UpdateCursor;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // cmp r0, 0x4
                    uint val_04 = ctx.R0;
                    uint rhs_04 = (uint)4;
                    uint res_04 = val_04 - rhs_04;
                    ctx.Z = res_04 == 0;
                    ctx.C = val_04 >= rhs_04;
                    ctx.V = ((val_04 ^ rhs_04) & (val_04 ^ res_04)) >> 31 != 0;
                    // beq
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // A key result of 4 plays sound 4 and returns 4.
                        goto KeyFour;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // b
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Values above 2 other than 4, such as 3, also go to the cursor update.
                    goto UpdateCursor;
                }
                // Reached only when GetKeyPress returned exactly 2: plays menu sound 1, then
                // returns 2.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // movs r0, 0x1
                ctx.R0 = 1;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                // bl PlayMenuSoundEffect
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08019f20 + 1;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(0x08019f20)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // movs r0, 0x2
                ctx.R0 = 2;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                // b
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnResult;
            // Builds a 4-byte item record in the stack slot reserved by sub sp, 4, then asks
            // GetActualBuyPrice for its price.
            SelectItem:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // bl sub_8019FB0
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08019f28 + 1;
                Funcs.sub_8019FB0(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(0x08019f28)) {
                        return;
                    }
                }
                // The shift pair cuts the index from sub_8019FB0 to its low byte before
                // GetKecleonShopItem receives it; for example, 0x105 becomes 0x05.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // lsls r0, 24
                ctx.R0 = (uint)((int)ctx.R0 << 24);
                // lsrs r0, 24
                uint res_05 = ctx.R0 >> 24;
                ctx.N = (int)res_05 < 0;
                ctx.Z = res_05 == 0;
                // A right shift by 24 sets C from bit 23 of the value being shifted.
                ctx.C = (ctx.R0 & 0x00800000) != 0;
                ctx.R0 = res_05;
                // bl GetKecleonShopItem
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08019f30 + 1;
                Funcs.GetKecleonShopItem(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(0x08019f30)) {
                        return;
                    }
                }
                // GetKecleonShopItem's R0 is read as a byte pointer. Byte 0 is merged into bits
                // 16-23 of the stack word and byte 1 into bits 8-15, while bits 0-7 and 24-31 keep
                // whatever the slot already held. For example, bytes 0x12 and 0x34 written into a
                // slot holding 0xAABBCCDD give 0xAA1234DD.
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 4, 5, 2, 3);
                // ldrb r2, [r0]
                ctx.R2 = Memory.Read8(ctx.R0, 1259096844u);
                // lsls r2, 16
                ctx.R2 = ctx.R2 << 16;
                // ldr r3, =0xff00ffff
                ctx.R3 = 0xff00ffff;
                // ldr r1, [sp]
                ctx.R1 = Loads.Word(ctx.R13, 1125204753u);
                // ands r1, r3
                ctx.R1 = ctx.R1 & ctx.R3;
                // orrs r1, r2
                ctx.R1 = ctx.R1 | ctx.R2;
                // str r1, [sp]
                Memory.Write32(ctx.R13, ctx.R1);
                // ldrb r0, [r0, 0x1]
                ctx.R0 = Memory.Read8(ctx.R0 + 1, 1242188298u);
                // lsls r0, 8
                ctx.C = (ctx.R0 & 0x01000000) != 0;
                // C takes bit 24 of the value before the shift, so for a byte-sized value it ends
                // clear.
                ctx.R0 = ctx.R0 << 8;
                // ldr r2, =0xffff00ff
                ctx.R2 = 0xffff00ff;
                // ands r1, r2
                ctx.R1 = ctx.R1 & ctx.R2;
                // orrs r1, r0
                ctx.R1 = ctx.R1 | ctx.R0;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                // str r1, [sp]
                Memory.Write32(ctx.R13, ctx.R1);
                // mov r0, sp
                ctx.R0 = ctx.R13;
                // bl GetActualBuyPrice
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R0 points at the stack record itself, so GetActualBuyPrice sees the word just
                // written to the slot.
                ctx.R14 = 0x08019f50 + 1;
                Funcs.GetActualBuyPrice(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(0x08019f50)) {
                        return;
                    }
                }
                // Loads a second pointer from 0x0203B460 and reads the word at offset 0x260 from
                // it (0x98 << 2 = 608). That word is the limit compared against the price.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                // ldr r1, =gUnk_0203B460
                ctx.R1 = 0x0203b460;
                // ldr r1, [r1]
                ctx.R1 = Loads.Word(ctx.R1, 9568402u);
                // movs r2, 0x98
                ctx.R2 = 152;
                // lsls r2, 2
                ctx.R2 = ctx.R2 << 2;
                // adds r1, r2
                ctx.R1 = ctx.R1 + ctx.R2;
                // ldr r1, [r1]
                ctx.R1 = Loads.Word(ctx.R1, 3708411145u);
                // cmp r0, r1
                uint val_06 = ctx.R0;
                uint rhs_06 = ctx.R1;
                uint res_06 = val_06 - rhs_06;
                ctx.N = (int)res_06 < 0;
                ctx.Z = res_06 == 0;
                ctx.C = val_06 >= rhs_06;
                // The ble test is signed: the price is within the limit when Z is set or N differs
                // from V. For example, price 100 against a limit of 250 gives a negative
                // difference with V clear.
                ctx.V = ((val_06 ^ rhs_06) & (val_06 ^ res_06)) >> 31 != 0;
                // ble
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Price above the limit: plays sound 2 and skips the sound-0 call. Both price
                    // outcomes return 3.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // movs r0, 0x2
                    ctx.R0 = 2;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    // bl PlayMenuSoundEffect
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08019f66 + 1;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(0x08019f66)) {
                            return;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // b
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ReturnThree;
                }
                // Price within the limit: plays sound 0, then falls into ReturnThree.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // movs r0, 0
                ctx.R0 = 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                // bl PlayMenuSoundEffect
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08019f7a + 1;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(0x08019f7a)) {
                        return;
                    }
                }
            ReturnThree:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // movs r0, 0x3
                ctx.R0 = 3;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                // b
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnResult;
            KeyFour:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // movs r0, 0x4
                ctx.R0 = 4;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                // bl PlayMenuSoundEffect
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08019f84 + 1;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(0x08019f84)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // movs r0, 0x4
                ctx.R0 = 4;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                // b
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnResult;
            // Calls MenuCursorUpdate with the menu pointer and 1. A zero low byte in its result
            // returns 0 without running the two refresh calls.
            UpdateCursor:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                // ldr r0, =gUnk_0203B214
                ctx.R0 = 0x0203b214;
                // ldr r0, [r0]
                ctx.R0 = Loads.Word(ctx.R0, 4160354297u);
                // movs r1, 0x1
                ctx.R1 = 0x00000001;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                // bl MenuCursorUpdate
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08019f92 + 1;
                Funcs.MenuCursorUpdate(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(0x08019f92)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsls r0, 24
                ctx.R0 = (uint)((int)ctx.R0 << 24);
                // cmp r0, 0
                uint val_07 = ctx.R0;
                uint rhs_07 = (uint)0;
                uint res_07 = val_07 - rhs_07;
                ctx.N = (int)res_07 < 0;
                ctx.Z = res_07 == 0;
                ctx.C = val_07 >= rhs_07;
                ctx.V = ((val_07 ^ rhs_07) & (val_07 ^ res_07)) >> 31 != 0;
                // bne
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // movs r0, 0
                    ctx.R0 = 0;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    // b
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ReturnResult;
                }
                // Nonzero cursor result: runs sub_801A064 and then sub_801A0D8 before returning 1.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // bl sub_801A064
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08019fa4 + 1;
                Funcs.sub_801A064(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(0x08019fa4)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // bl sub_801A0D8
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08019fa8 + 1;
                Funcs.sub_801A0D8(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(0x08019fa8)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // movs r0, 0x1
                ctx.R0 = 1;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
            // Each path arrives with its result in R0, and the epilogue leaves R0 alone. It frees
            // the scratch slot, pops the saved return address into R1, and branches there.
            ReturnResult:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // add sp, 4
                ctx.R13 += 4;
                // pop {r1}
                uint addr_20 = ctx.R13 + 0;
                ctx.R1 = Memory.Read32(addr_20, 1208305669u);
                ctx.R13 += 4;
                // bx r1
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                // When the popped address matches the one saved at entry, the method simply
                // returns to its C# caller; otherwise the target is range-checked and dispatched.
                if ((ctx.R1 & ~1u) != lr) {
                    const int size = 210;
                    // Subtracting the base and casting to uint folds both bounds into one compare.
                    // A target below 134323934 wraps to a huge value and goes on to IndirectJump.
                    // A target within the next 210 bytes throws JumpError; for example, 134323940
                    // gives 6.
                    if ((uint)((int)(ctx.R1 & ~1u) - 134323934) < size) { throw Recomp.JumpError("sub_8019EDC", 134324142, ctx.R1); }
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
        }
    }
}
