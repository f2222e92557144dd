/*
 * Acts on one result of NamingScreen_HandleInput: when it returns 3, NamingScreen_Free runs and a
 * string is classified into a confirm-menu state through SetConfirmNameMenuState. A nonzero low
 * byte from IsNameEmpty selects state 3. Otherwise the string is measured with GetStrWidth and
 * compared with GetMaxPokeNameWidth: wider gives state 2, and equal or narrower gives state 1. Any
 * other input result leaves the state untouched. R4 is saved on entry because it carries the
 * measured width across the GetMaxPokeNameWidth call, and it is restored before the
 * return-or-dispatch epilogue.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static unsafe partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// The string checks run after NamingScreen_Free and read through the pointer at 0x203b200,
        /// not through anything NamingScreen_HandleInput returned.
        /// </summary>
        public static void sub_80161F8(RecompContext ctx)
        {
            uint addend_0 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint frame_41 = ctx.R13;
            uint slot_16 = frame_41 - 8;
            // R4 goes at the lower address and R14 above it, matching the epilogue's pop order: R4
            // first, then the return address.
            Memory.Write32(slot_16, ctx.R4);
            Memory.Write32(slot_16 + 4, ctx.R14);
            // SequentialSaving's amount for the two consecutive stores is subtracted from the
            // cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(slot_16, 2);
            ctx.R13 = frame_41 - 8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80161ffu;
            Funcs.NamingScreen_HandleInput(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x80161feu)) { return; } }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint a_19 = ctx.R0;
            uint b_13 = 3u;
            uint sub_2 = a_19 - b_13;
            ctx.N = (int)sub_2 < 0;
            ctx.Z = sub_2 == 0;
            ctx.C = a_19 >= b_13;
            ctx.V = (int)((a_19 ^ b_13) & (a_19 ^ sub_2)) < 0;
            // Any result other than 3 skips to the epilogue with no state change.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8016207u;
                Funcs.NamingScreen_Free(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x8016206u)) { return; } }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801620bu;
                Funcs.IsNameEmpty(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x801620au)) { return; } }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The shift keeps only the low byte of the result for the zero test. For example,
                // 0x100 becomes 0 and counts as false, while 1 becomes 0x01000000 and counts as
                // true.
                ctx.R0 = ctx.R0 << 24;
                uint a_20 = ctx.R0;
                uint b_14 = 0u;
                uint sub_3 = a_20 - b_14;
                ctx.Z = sub_3 == 0;
                ctx.C = a_20 >= b_14;
                ctx.V = (int)((a_20 ^ b_14) & (a_20 ^ sub_3)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint mov_0 = 3u;
                    ctx.N = (int)mov_0 < 0;
                    ctx.Z = mov_0 == 0;
                    // State 3 when IsNameEmpty's low byte is nonzero.
                    ctx.R0 = mov_0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8016217u;
                    Funcs.SetConfirmNameMenuState(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x8016216u)) { return; } }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__label_0;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
                // The same pointer chain IsNameEmpty scans: the word at 0x203b200, then the word 8
                // bytes into that block, giving the string address in R0.
                ctx.R0 = 0x203b200u;
                ctx.R0 = Loads.Word(ctx.R0, 0x210a210au);
                ctx.R0 = Loads.Word(ctx.R0 + 8, 0xf7fff7ffu);
                uint mov_1 = 10u;
                ctx.N = (int)mov_1 < 0;
                ctx.Z = mov_1 == 0;
                // R1 = 10 is GetStrWidth's second argument, the same count IsNameEmpty uses as its
                // scan limit.
                ctx.R1 = mov_1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8016225u;
                Funcs.GetStrWidth(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x8016224u)) { return; } }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint a_21 = ctx.R0;
                uint add_0 = 0u;
                uint add_1 = a_21 + add_0;
                ctx.N = (int)add_1 < 0;
                ctx.Z = add_1 == 0;
                ctx.C = add_1 < a_21;
                ctx.V = (int)((a_21 ^ add_1) & (add_0 ^ add_1)) < 0;
                // Adding 0 copies the width into R4 and sets flags. R4 keeps the width while
                // GetMaxPokeNameWidth returns its own value in R0.
                ctx.R4 = add_1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801622bu;
                Funcs.GetMaxPokeNameWidth(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x801622au)) { return; } }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint a_22 = ctx.R4;
                uint b_15 = ctx.R0;
                uint sub_4 = a_22 - b_15;
                ctx.N = (int)sub_4 < 0;
                ctx.Z = sub_4 == 0;
                ctx.C = a_22 >= b_15;
                ctx.V = (int)((a_22 ^ b_15) & (a_22 ^ sub_4)) < 0;
                // Signed compare: a width not above the maximum, equality included, leads to state
                // 1, and a larger width to state 2. For example, width 60 against a maximum of 56
                // gives state 2, while width 56 gives state 1.
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint mov_2 = 2u;
                    ctx.N = (int)mov_2 < 0;
                    ctx.Z = mov_2 == 0;
                    ctx.R0 = mov_2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8016235u;
                    Funcs.SetConfirmNameMenuState(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x8016234u)) { return; } }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__label_0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint mov_3 = 1u;
                ctx.N = (int)mov_3 < 0;
                ctx.Z = mov_3 == 0;
                // State 1 for a width within the maximum.
                ctx.R0 = mov_3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8016243u;
                Funcs.SetConfirmNameMenuState(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x8016242u)) { return; } }
            }
        // The epilogue pops R4 back first, then the return address into R0 for the jump.
        L__label_0:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint ptr_70 = ctx.R13;
            uint ptr_71 = ptr_70;
            ctx.R4 = Memory.Read32(ptr_71, 0x47004700u);
            ctx.R13 = ptr_70 + 4;
            uint ptr_72 = ctx.R13;
            uint ptr_73 = ptr_72;
            ctx.R0 = Memory.Read32(ptr_73, 0xb500b500u);
            ctx.R13 = ptr_72 + 4;
            uint jump_201 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_201, (jump_201 & 1) != 0);
            if ((jump_201 & ~1u) != addend_0)
            {
                // Uses < 0x4e rather than <=, so offsets 0 through 0x4d above 134308346 throw
                // JumpError.
                if ((jump_201 - 134308346 & ~1u) < 0x4eu) throw Recomp.JumpError("sub_80161F8", 0x8016246u, jump_201);
                Recomp.IndirectJump(ctx, jump_201);
            }
        }
    }
}
