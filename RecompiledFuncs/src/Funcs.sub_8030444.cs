/*
 * Refreshes the menu block whose pointer is kept at 0x203b31c. The low byte of R0 is kept in R4 as
 * a flag, and the result of sub_8030668 is stored as a halfword at offset 0x52 of the block.
 * MenuUpdatePagesData, sub_80304C8 and MakuhitaDojo_DrawCourseList then run in that order, and
 * AddMenuCursorSprite runs last only when the flag byte is nonzero.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8030444(RecompContext ctx) {
            // Caller's return address with the Thumb bit cleared; the final jump compares against
            // it to tell a plain return from a redirected one.
            uint _lr_thumb = ctx.R14 & ~1u;
            Cycles += ROMFetch(4, 1, 1, 0, 0);
            // Pending scheduler events run first once the cycle count reaches NextEvent.
            if (Cycles >= NextEvent) { HandleEvents(ctx); }
            // push {r4, r5, lr}
            { uint __tmp0 = ctx.R13 - 12;
            Write32(__tmp0, ctx.R4);
            Write32(__tmp0 + 4, ctx.R5);
            Write32(__tmp0 + 8, ctx.R14);
            // The three stores hit consecutive words, so the amount from SequentialSaving is taken
            // back off the count.
            Cycles -= SequentialSaving(__tmp0, 3); }
            ctx.R13 -= 12;
            // movs r4, r0
            { uint __tmp0 = ctx.R0; uint __tmp1 = __tmp0 + 0; ctx.V = (int)((__tmp0 ^ __tmp1) & (0 ^ __tmp1)) < 0; ctx.R4 = __tmp1; }
            // lsls r4, r4, #0x18
            ctx.R4 = ctx.R4 << 0x18;
            // lsrs r4, r4, #0x18
            { uint __tmp0 = ctx.R4 >> 0x18;
            // The two shifts keep only the low byte. For R0 = 0x1FF, R4 becomes 0xFF000000 and
            // then 0xFF. Carry is bit 23 of the shifted value, the last bit moved out. For R0 =
            // 0x100 the result is 0, so the cursor sprite is later skipped.
            ctx.N = (int)__tmp0 < 0;
            ctx.Z = __tmp0 == 0;
            ctx.C = (ctx.R4 & 0x800000u) != 0;
            ctx.R4 = __tmp0; }
            // bl 0x8030668
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with bit 0 set for Thumb state. If unwinding is active
            // and TryResumeAt cannot resume at that address without the bit, the method returns at
            // once.
            ctx.R14 = 0x8030451;
            Funcs.sub_8030668(ctx);
            if (IsUnwinding && !TryResumeAt(0x08030450)) { return; }
            Cycles += 2 + ROMFetch(5, 2, 2, 1, 1);
            // movs r1, r0
            ctx.R1 = ctx.R0;
            // ldr r5, =0x203b31c
            ctx.R5 = 0x203b31cu;
            // ldr r0, [r5]
            ctx.R0 = Word(ctx.R5, 0x32523252u);
            // adds r2, r0, #0x52
            ctx.R2 = ctx.R0;
            // R2 points 0x52 bytes into the block, where the low half of sub_8030668's result is
            // written.
            ctx.R2 = ctx.R2 + 0x52;
            // strh r1, [r2]
            Write16(ctx.R2, (ushort)ctx.R1);
            // adds r0, #0x30
            { uint __tmp0 = ctx.R0; uint __tmp1 = __tmp0 + 0x30;
            ctx.N = (int)__tmp1 < 0;
            ctx.Z = __tmp1 == 0;
            ctx.C = __tmp1 < __tmp0;
            ctx.V = (int)((__tmp0 ^ __tmp1) & (0x30 ^ __tmp1)) < 0;
            ctx.R0 = __tmp1; }
            // bl MenuUpdatePagesData
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8030463;
            Funcs.MenuUpdatePagesData(ctx);
            if (IsUnwinding && !TryResumeAt(0x08030462)) { return; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // bl 0x80304c8
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8030467;
            Funcs.sub_80304C8(ctx);
            if (IsUnwinding && !TryResumeAt(0x08030466)) { return; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // bl MakuhitaDojo_DrawCourseList
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803046b;
            Funcs.MakuhitaDojo_DrawCourseList(ctx);
            if (IsUnwinding && !TryResumeAt(0x0803046a)) { return; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // cmp r4, #0
            { uint __tmp0 = ctx.R4; uint __tmp1 = __tmp0 - 0;
              ctx.N = (int)__tmp1 < 0;
              ctx.Z = __tmp1 == 0;
              // A compare with zero always leaves carry set and overflow clear, so only Z decides
              // the branch below.
              ctx.C = __tmp0 >= 0;
              ctx.V = (int)((__tmp0 ^ 0) & (__tmp0 ^ __tmp1)) < 0; }
            // beq
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                // ldr r0, [r5]
                ctx.R0 = Word(ctx.R5, 0xf7e2f7e2u);
                // adds r0, #0x30
                { uint __tmp0 = ctx.R0; uint __tmp1 = __tmp0 + 0x30;
                ctx.N = (int)__tmp1 < 0;
                ctx.Z = __tmp1 == 0;
                ctx.C = __tmp1 < __tmp0;
                ctx.V = (int)((__tmp0 ^ __tmp1) & (0x30 ^ __tmp1)) < 0;
                ctx.R0 = __tmp1; }
                // bl AddMenuCursorSprite
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8030477;
                Funcs.AddMenuCursorSprite(ctx);
                if (IsUnwinding && !TryResumeAt(0x08030476)) { return; }
            }
            // pop {r4, r5, pc}
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            { uint __tmp0 = ctx.R13;
            ctx.R4 = Read32(__tmp0, 0x47004700u);
            ctx.R5 = Read32(__tmp0 + 4, 0x47004700u);
            Cycles -= SequentialSaving(__tmp0, 2);
            ctx.R13 = __tmp0 + 8; }
            { uint __tmp0 = ctx.R13;
            // The saved LR is popped into R0 as the jump target. A match with the caller's address
            // is a plain return, a target inside this method's own range throws JumpError, and
            // anything else goes through IndirectJump.
            ctx.R0 = Read32(__tmp0, 0xb31cb31cu);
            ctx.R13 = __tmp0 + 4; }
            { uint __dest = ctx.R0; Cycles += JumpCycles(__dest, (__dest & 0x1) != 0); if ((__dest & ~0x1u) != _lr_thumb) { if ((__dest & ~0x1u) >= 0x08030446 && (__dest & ~0x1u) < 0x08030480) throw JumpError("sub_8030444", 0x0803047a, __dest); IndirectJump(ctx, __dest); }}
        }
    }
}
