/*
 * Sets up a menu display for the state pointed to by 0x0203B214 and, on request, adds its cursor
 * sprite. The low byte of the argument is kept in R4 across all the calls. ResetUnusedInputStruct
 * runs first, then ShowWindows receives the state pointer plus 0x3C and two zero arguments. The
 * result of CountKecleonShopItems is stored as a halfword at offset 0x22, after which
 * MenuUpdatePagesData, sub_801A064 and sub_801A0D8 run in turn. AddMenuCursorSprite follows only
 * when the saved byte is nonzero. R4 and R5 are restored on exit, and R0 ends holding the popped
 * return address rather than a result.
 */
using System;
using AGBModern;
using LibRecomp;
using static RecompiledFuncs.Funcs;

/*
.global sub_8019FCC
.type sub_8019FCC, %function
sub_8019FCC: @ $08019FCC
	push {r4,r5,lr}
	adds r4, r0, 0
	lsls r4, 24
	lsrs r4, 24
	bl ResetUnusedInputStruct
	ldr r5, =gUnk_0203B214
	ldr r0, [r5]
	adds r0, 0x3C
	movs r1, 0
	movs r2, 0
	bl ShowWindows
	bl CountKecleonShopItems
	adds r1, r0, 0
	ldr r0, [r5]
	strh r1, [r0, 0x22]
	bl MenuUpdatePagesData
	bl sub_801A064
	bl sub_801A0D8
	cmp r4, 0
	beq _0801A006
	ldr r0, [r5]
	bl AddMenuCursorSprite
_0801A006:
	pop {r4,r5}
	pop {r0}
	bx r0
.pool
*/

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_8019FCC(RecompContext ctx) {
                // Caller's return address without the Thumb bit, kept for the exit check because
                // R14 is reused by every call below.
                uint lr = ctx.R14 & ~1u;
                // push {r4,r5,lr}
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4, R5 and R14 in ascending address order. The pop at the end relies on
                // this layout: R4 at SP+0, R5 at SP+4, and the return address at SP+8.
                uint sp = ctx.R13 - 12;
                Memory.Write32(sp + 0x00, ctx.R4);
                Memory.Write32(sp + 0x04, ctx.R5);
                Memory.Write32(sp + 0x08, ctx.R14);
                // Subtracts the sequential-access adjustment for the three consecutive stores.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
                ctx.R13 = sp;
                // adds r4, r0, 0
                uint val_01 = ctx.R0;
                // R4 gets the argument and keeps it across every call below. Only its low byte
                // remains after the shift pair, so 0x100 counts as zero and skips the cursor
                // sprite.
                uint rhs_01 = (uint)0;
                uint res_01 = val_01 + rhs_01;
                ctx.V = ((val_01 ^ res_01) & (rhs_01 ^ res_01)) >> 31 != 0;
                ctx.R4 = res_01;
                // lsls r4, 24
                ctx.R4 = (uint)((int)ctx.R4 << 24);
                // lsrs r4, 24
                uint res_02 = ctx.R4 >> 24;
                ctx.N = (int)res_02 < 0;
                ctx.Z = res_02 == 0;
                // C comes from bit 23 of the value before the right shift.
                ctx.C = (ctx.R4 & 0x00800000) != 0;
                ctx.R4 = res_02;
                // bl ResetUnusedInputStruct
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08019fd8 + 1;
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(0x08019fd8)) {
                        return;
                    }
                }
                // R5 holds the address 0x0203B214 for the rest of the routine. Each use reads the
                // pointer stored there afresh instead of caching it.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                // ldr r5, =gUnk_0203B214
                ctx.R5 = 0x0203b214;
                // ldr r0, [r5]
                ctx.R0 = Loads.Word(ctx.R5, 553656576u);
                // adds r0, 0x3C
                uint val_03 = ctx.R0;
                uint rhs_03 = (uint)0x3c;
                uint res_03 = val_03 + rhs_03;
                // Carry for the add is the unsigned wrap test: the sum is smaller than the input
                // only if it overflowed 32 bits.
                ctx.C = res_03 < val_03;
                ctx.V = ((val_03 ^ res_03) & (rhs_03 ^ res_03)) >> 31 != 0;
                ctx.R0 = res_03;
                // movs r1, 0
                ctx.R1 = 0;
                // movs r2, 0
                ctx.R2 = 0;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                // bl ShowWindows
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08019fe6 + 1;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(0x08019fe6)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // bl CountKecleonShopItems
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08019fea + 1;
                Funcs.CountKecleonShopItems(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(0x08019fea)) {
                        return;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 1, 1);
                // adds r1, r0, 0
                uint val_04 = ctx.R0;
                // Copies the count into R1. Only its low 16 bits reach memory through the halfword
                // store at offset 0x22; for example, 0x10003 stores 3.
                uint rhs_04 = (uint)0;
                uint res_04 = val_04 + rhs_04;
                ctx.N = (int)res_04 < 0;
                ctx.Z = res_04 == 0;
                ctx.C = res_04 < val_04;
                ctx.V = ((val_04 ^ res_04) & (rhs_04 ^ res_04)) >> 31 != 0;
                ctx.R1 = res_04;
                // ldr r0, [r5]
                ctx.R0 = Loads.Word(ctx.R5, 4160354297u);
                // strh r1, [r0, 0x22]
                Memory.Write16(ctx.R0 + 0x22, (ushort)ctx.R1);
                // bl MenuUpdatePagesData
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08019ff4 + 1;
                Funcs.MenuUpdatePagesData(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(0x08019ff4)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // bl sub_801A064
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08019ff8 + 1;
                Funcs.sub_801A064(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(0x08019ff8)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // bl sub_801A0D8
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08019ffc + 1;
                Funcs.sub_801A0D8(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(0x08019ffc)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r4, 0
                uint val_00 = ctx.R4;
                // Tests the saved argument byte: zero skips AddMenuCursorSprite and goes straight
                // to the epilogue.
                uint rhs_00 = (uint)0;
                uint res_00 = val_00 - rhs_00;
                ctx.N = (int)res_00 < 0;
                ctx.Z = res_00 == 0;
                ctx.C = val_00 >= rhs_00;
                ctx.V = ((val_00 ^ rhs_00) & (val_00 ^ res_00)) >> 31 != 0;
                // beq _0801A006
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Nonzero byte: the state pointer is read again through R5 and passed to
                    // AddMenuCursorSprite.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    // ldr r0, [r5]
                    ctx.R0 = Loads.Word(ctx.R5, 4174510289u);
                    // bl AddMenuCursorSprite
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0801a006 + 1;
                    Funcs.AddMenuCursorSprite(ctx);
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(0x0801a006)) {
                            return;
                        }
                    }
                }
                // Restores the caller's R4 and R5 from the frame, then pops the return address
                // into R0, overwriting whatever R0 held.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // pop {r4,r5}
                uint addr_14 = ctx.R13 + 0;
                ctx.R4 = Memory.Read32(addr_14 + 0x00, 1191200512u);
                ctx.R5 = Memory.Read32(addr_14 + 0x04, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_14 + 0, 2);
                ctx.R13 += 8;
                // pop {r0}
                uint addr_1A = ctx.R13;
                ctx.R0 = Memory.Read32(addr_1A, 2987700756u);
                ctx.R13 += 4;
                // bx r0
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                // A matching address returns normally; a different one is checked against this
                // routine's address window and then dispatched.
                if ((ctx.R0 & ~1u) != lr) {
                    const int size = 66;
                    // The uint cast makes one compare cover both ends. A target within 66 bytes
                    // above 134324174 throws JumpError, and anything else goes to IndirectJump.
                    if ((uint)((int)(ctx.R0 & ~1u) - 134324174) < size) { throw Recomp.JumpError("sub_8019FCC", 134324234, ctx.R0); }
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
        }
    }
}
