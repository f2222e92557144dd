/*
 * Calls ResetUnusedInputStruct, ShowWindows and sub_8023BD8 in that order, and stores the last
 * call's result as a halfword in the structure pointed to by 0x3001B60. It then calls
 * MenuUpdatePagesData, SetUpWindowHeader and FriendList_ShowWindow. It calls AddMenuCursorSprite
 * only when the argument's low byte is nonzero. R4 and R5 are saved in the prologue so the
 * argument byte and the pointer's address survive every call, and both are restored before the
 * return through the saved link value.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

using static Funcs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8023B7C(RecompContext ctx) {
            uint ReturnPC = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0); //Uncertain
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            var tmp_0 = ctx.R13;
            var tmp_8 = tmp_0 - 12;
            // R4, R5 and the return address are pushed here. The epilogue restores R4 and R5
            // together and pops the return address last, so the two layouts must stay matched.
            Memory.Write32(tmp_8, ctx.R4);
            Memory.Write32(tmp_8 + 4, ctx.R5);
            Memory.Write32(tmp_8 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_8, 3);
            ctx.R13 = tmp_0 - 12;
            var tmp_1 = ctx.R0;
            var tmp_2 = 0u;
            var tmp_3 = tmp_1 + tmp_2;
            ctx.V = (int)((tmp_1 ^ tmp_3) & (tmp_2 ^ tmp_3)) < 0;
            ctx.R4 = tmp_3;
            // Shifting left and then right by 24 zero-extends the argument's low byte into R4,
            // which is kept across the calls. For example, 0x1FF becomes 0xFF and 0x100 becomes 0.
            ctx.R4 = ctx.R4 << 24;
            var tmp_4 = ctx.R4 >> 24;
            ctx.N = (int)(tmp_4) < 0;
            ctx.Z = tmp_4 == 0;
            ctx.C = (ctx.R4 & 0x800000) != 0;
            ctx.R4 = tmp_4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
            ctx.R14 = 0x8023B88 + 1;
            ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8023B88)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1); //Uncertain
            // R5 keeps 0x3001B60 through the calls so the structure pointer can be reloaded after
            // each callee.
            ctx.R5 = 0x3001B60;
            ctx.R0 = Word(ctx.R5, 0x890089);
            // ShowWindows receives offset 916 (229 << 2) of the structure in R0, with zero in R1
            // and R2.
            ctx.R1 = 229;
            ctx.R1 = ctx.R1 << 2;
            var tmp_5 = ctx.R0;
            var tmp_6 = ctx.R1;
            ctx.R0 = tmp_5 + tmp_6;
            ctx.C = ctx.R0 < tmp_5;
            ctx.V = (int)((tmp_5 ^ ctx.R0) & (tmp_6 ^ ctx.R0)) < 0;
            ctx.R1 = 0;
            var tmp_7 = 0u;
            ctx.N = (int)(tmp_7) < 0;
            ctx.Z = tmp_7 == 0;
            ctx.R2 = tmp_7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
            ctx.R14 = 0x8023B9A + 1;
            ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8023B9A)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); //Uncertain
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
            ctx.R14 = 0x8023B9E + 1;
            sub_8023BD8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8023B9E)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 2, 1, 1); //Uncertain
            // The result of sub_8023BD8 is written as a halfword at offset 890 of the reloaded
            // structure, so only its low 16 bits are kept.
            ctx.R2 = ctx.R0;
            ctx.R0 = Word(ctx.R5, 0x18C118C1);
            ctx.R3 = 890;
            ctx.R1 = ctx.R0 + ctx.R3;
            Memory.Write16(ctx.R1, (ushort)ctx.R2);
            // R0 becomes offset 856 for MenuUpdatePagesData. SetUpWindowHeader and
            // FriendList_ShowWindow follow with no further register setup.
            ctx.R1 = 214;
            ctx.R1 = ctx.R1 << 2;
            var tmp_20 = ctx.R0;
            var tmp_21 = ctx.R1;
            ctx.R0 = tmp_20 + tmp_21;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = ctx.R0 < tmp_20;
            ctx.V = (int)((tmp_20 ^ ctx.R0) & (tmp_21 ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
            ctx.R14 = 0x8023BB2 + 1;
            MenuUpdatePagesData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8023BB2)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); //Uncertain
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
            ctx.R14 = 0x8023BB6 + 1;
            SetUpWindowHeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8023BB6)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); //Uncertain
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
            ctx.R14 = 0x8023BBA + 1;
            FriendList_ShowWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8023BBA)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); //Uncertain
            var tmp_22 = ctx.R4;
            var tmp_23 = 0u;
            var tmp_24 = tmp_22 - tmp_23;
            ctx.N = (int)(tmp_24) < 0;
            ctx.Z = tmp_24 == 0;
            ctx.C = tmp_22 >= tmp_23;
            ctx.V = (int)((tmp_22 ^ tmp_23) & (tmp_22 ^ tmp_24)) < 0;
            // The cursor sprite is added only for a nonzero argument byte, and only after the
            // window has been shown. It uses offset 856 of the reloaded structure.
            if (!ctx.Z) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1); //Uncertain
                ctx.R0 = Word(ctx.R5, 0x9B009B);
                ctx.R3 = 214;
                ctx.R3 = ctx.R3 << 2;
                var tmp_25 = ctx.R0;
                var tmp_26 = ctx.R3;
                ctx.R0 = tmp_25 + tmp_26;
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = ctx.R0 < tmp_25;
                ctx.V = (int)((tmp_25 ^ ctx.R0) & (tmp_26 ^ ctx.R0)) < 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
                ctx.R14 = 0x8023BCA + 1;
                AddMenuCursorSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8023BCA)) return;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
            }

            // In the epilogue, R4 and R5 are restored with one two-word load, and the return
            // address is then popped into R0.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1); //Uncertain
            var tmp_27 = ctx.R13;
            var tmp_28 = tmp_27;
            ctx.R4 = Memory.Read32(tmp_28, 0x47004700);
            ctx.R5 = Memory.Read32(tmp_28 + 4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_28, 2);
            ctx.R13 = tmp_27 + 8;
            var tmp_29 = ctx.R13;
            var tmp_30 = tmp_29;
            ctx.R0 = Memory.Read32(tmp_30, 0x1B601B60);
            ctx.R13 = tmp_29 + 4;
            var tmp_31 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp_31, (tmp_31 & 1) == 1); //Uncertain, guessed
            // A target that differs from the caller's return point becomes an indirect jump. If
            // that target lies inside this routine's own range, a jump error is raised instead.
            if ((tmp_31 & ~1U) != ReturnPC) {
                if ((tmp_31 & ~1U) >= 0x8023B7E && (tmp_31 & ~1U) < 0x8023BD8) {
                    throw Recomp.JumpError(nameof(sub_8023B7C), 0x8023BCE, tmp_31);
                }
                Recomp.IndirectJump(ctx, tmp_31);
            }
        }
    }
}
