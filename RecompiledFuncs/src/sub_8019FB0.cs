using System;
using AGBModern;
using LibRecomp;
using static RecompiledFuncs.Funcs;

/*
.global sub_8019FB0
.type sub_8019FB0, %function
sub_8019FB0: @ $08019FB0
	ldr r0, =gUnk_0203B214
	ldr r1, [r0]
	movs r0, 0x1E
	ldrsh r2, [r1, r0]
	movs r3, 0x1C
	ldrsh r0, [r1, r3]
	muls r0, r2, r0
	ldrb r1, [r1, 0x18]
	adds r0, r1
	lsls r0, 24
	lsrs r0, 24
	bx lr
	.pool
*/

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Returns (signed halfword at 0x1E times signed halfword at 0x1C, plus byte at 0x18)
            /// of the block gUnk_0203B214 points to, cut to 8 bits. For example, 1, 8 and 3 give
            /// 11, while 40, 7 and 20 give 300, which is returned as 44.
            /// </summary>
            public static void sub_8019FB0(RecompContext ctx) {
                uint lr = ctx.R14 & ~1u;
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 1, 3, 3, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // ldr r0, =gUnk_0203B214
                ctx.R0 = 0x0203b214;
                // ldr r1, [r0]
                ctx.R1 = Loads.Word(ctx.R0, 1577737738u);
                // movs r0, 0x1E
                ctx.R0 = 30;
                // ldrsh r2, [r1, r0]
                ctx.R2 = Loads.SignedHalfword(ctx.R1 + ctx.R0, 1590189768u);
                // movs r3, 0x1C
                ctx.R3 = 28;
                // ldrsh r0, [r1, r3]
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 2114551305u);
                // muls r0, r2, r0
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                // The Multiply timing just above reads r0, the halfword at 0x1C, before this line
                // replaces it, so that call must stay first.
                ctx.R0 = ctx.R2 * ctx.R0;
                // ldrb r1, [r1, 0x18]
                ctx.R1 = Memory.Read8(ctx.R1 + 0x18, 100664832u);
                // adds r0, r1
                uint val_00 = ctx.R0;
                uint rhs_00 = ctx.R1;
                uint res_00 = val_00 + rhs_00;
                ctx.V = ((val_00 ^ res_00) & (rhs_00 ^ res_00)) >> 31 != 0;
                ctx.R0 = res_00;
                // lsls r0, 24
                ctx.R0 = (uint)((int)ctx.R0 << 24);
                // lsrs r0, 24
                uint res_01 = ctx.R0 >> 24;
                ctx.N = (int)res_01 < 0;
                ctx.Z = res_01 == 0;
                ctx.C = (ctx.R0 & 0x00800000) != 0;
                ctx.R0 = res_01;
                // bx lr
                uint target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != lr) {
                    const int size = 26;
                    // A return target in the 26 bytes from two past this routine's entry up to
                    // sub_8019FCC throws rather than jumping.
                    if ((uint)((int)(target & ~1u) - 134324146) < size) { throw Recomp.JumpError("sub_8019FB0", 134324166, target); }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
