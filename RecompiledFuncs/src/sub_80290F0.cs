/*
 * Two routines act on a structure reached through the pointer word stored at 0x203B2C0, modelling
 * CPU steps on ctx: registers R0 to R2 carry arguments and results, and the N, Z, C and V flags
 * are recomputed after each arithmetic step. sub_80290F0 gets a status value into a stack slot
 * through sub_8012FD8 and sub_8013114, then picks one of three window and state sequences by that
 * value. sub_80291AC acts only when sub_8030DA0 returns 2 or 3. Both push R4 and the link register
 * R14 on the R13 stack at entry, pop them at exit, and hand control back through the popped
 * address. Every call sets R14 to the resume address with bit 0 set and returns early when an
 * unwind cannot resume there, while Scheduler.Cycles accumulates the cost of each step.
 */
using System;
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Reads a status value into a one-word stack local and branches on it. Values 10 and 4 run
        /// the sequence at L_0x0000A97E. Value 11 calls sub_803084C and sets counter state 0x22.
        /// Value 12 runs the window sequence at L_0x0000A8C8. Any other value goes straight to the
        /// exit at L_0x000B0E84. The structure base is kept in R4 across the calls.
        /// </summary>
        public static void sub_80290F0(RecompContext ctx) {
            uint rlEnd;
            // Entry link address with bit 0 cleared; the exit compares the popped return address
            // against it to choose between a plain return and an indirect jump.
            uint R_R014 = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            // Pending scheduler events are serviced once on entry, before any register or memory
            // is changed.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                // Pushes R4 then R14 as a two-word block: R4 lands at SP-8 and R14 at SP-4, then
                // SP drops by 8, so the exit can pop them back in the same order.
                uint addr = ctx.R13;
                rlEnd = addr - 8;
                Write32((uint)(rlEnd), ctx.R4);
                Write32((uint)(rlEnd + 4), ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(rlEnd, 2);
                ctx.R13 = (uint)(addr - 8);
            }
            // Reserves one more word on the stack for the local; R13 then points at it, and R1 is
            // later set to this address so sub_8013114 can fill it.
            ctx.R13 = (uint)(ctx.R13 - 4);
            ctx.R0 = 1;
            {
                // Computes 0 - 1, so R0 becomes 0xFFFFFFFF and C is cleared because 0 < 1; this
                // value, -1 when read as signed, is stored as the local's default.
                uint val1 = ctx.R0;
                uint val2 = 0;
                uint res = val2 - val1;
                ctx.C = val2 >= val1;
                ctx.V = (((val2 ^ val1) & (val2 ^ res)) >> 31) != 0;
                ctx.R0 = res;
            }
            Write32(ctx.R13, ctx.R0);
            {
                // R0 = 0 is the argument passed to sub_8030768.
                uint val = 0;
                ctx.N = (val >> 31) == 1;
                ctx.Z = val == 0;
                ctx.R0 = val;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return address 0x8029101 is the next step's address 0x8029100 with bit 0 set; an
            // unwind that cannot resume at 0x8029100 ends this method at once. Every later call
            // follows the same pattern.
            ctx.R14 = 0x8029101;
            Funcs.sub_8030768(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8029100u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            // R4 = 0x203B2C0 is relied on for the rest of the method; each later
            // Loads.Word(ctx.R4, ...) reads the structure pointer held at that address.
            ctx.R4 = 0x203B2C0;
            ctx.R0 = Loads.Word(ctx.R4, 0x890089);
            // 0xC3 << 2 = 0x30C, so R0 becomes the structure pointer plus 0x30C, the argument to
            // sub_8012FD8.
            ctx.R1 = 0xC3;
            ctx.R1 <<= ((int)(0x2 & 31));
            {
                uint val1 = ctx.R0;
                uint val2 = ctx.R1;
                uint res = val1 + val2;
                ctx.N = (res >> 31) == 1;
                ctx.Z = res == 0;
                ctx.C = res < val1;
                ctx.V = (((val1 ^ res) & (val2 ^ res)) >> 31) != 0;
                ctx.R0 = res;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802910F;
            Funcs.sub_8012FD8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802910Eu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result, so Z is set exactly when
            // that byte is 0; a nonzero byte skips sub_8013114 and leaves the local untouched.
            ctx.R0 = ctx.R0 << ((int)(0x18 & 31));
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4, 0x890089);
                ctx.R1 = 0xC3;
                ctx.R1 <<= ((int)(0x2 & 31));
                {
                    uint val1 = ctx.R0;
                    uint val2 = ctx.R1;
                    uint res = val1 + val2;
                    ctx.N = (res >> 31) == 1;
                    ctx.Z = res == 0;
                    ctx.C = res < val1;
                    ctx.V = (((val1 ^ res) & (val2 ^ res)) >> 31) != 0;
                    ctx.R0 = res;
                }
                // R1 = R13 passes the address of the stack local, with R0 again the structure
                // pointer plus 0x30C.
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8029123;
                Funcs.sub_8013114(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8029122u)) return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Reloads the local. Trace for an untouched local: 0xFFFFFFFF is not 10, is -1 signed
            // and so below 10, and is not 4, so control reaches the exit with no further calls.
            ctx.R0 = Loads.Word(ctx.R13, 0xD02DD02D);
            {
                // Only Z is needed for this equality test against 10; the other branch recomputes
                // N, Z and V for the signed comparison that follows.
                uint val1 = ctx.R0;
                uint val2 = 10;
                uint res = val1 - val2;
                ctx.Z = res == 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x0000A97E;
            }
            else {
                {
                    uint val1 = ctx.R0;
                    uint val2 = 10;
                    uint res = val1 - val2;
                    ctx.N = (res >> 31) == 1;
                    ctx.Z = res == 0;
                    ctx.V = (((val1 ^ val2) & (val1 ^ res)) >> 31) != 0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Signed greater-than (Z clear and N equal to V): values above 10 go on to the
                // tests for 11 and 12, while values below 10 go to the test for 4.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint val1 = ctx.R0;
                        uint val2 = 4;
                        uint res = val1 - val2;
                        // A value equal to 4 joins the value-10 path at L_0x0000A97E; anything
                        // else below 10 goes to the exit.
                        ctx.C = val1 >= val2;
                        ctx.Z = res == 0;
                        ctx.N = (res >> 31) == 1;
                        ctx.V = (((val1 ^ val2) & (val1 ^ res)) >> 31) != 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_0x0000A97E;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0x000B0E84;
                }
                {
                    uint val1 = ctx.R0;
                    uint val2 = 11;
                    uint res = val1 - val2;
                    ctx.N = (res >> 31) == 1;
                    ctx.Z = res == 0;
                    ctx.C = val1 >= val2;
                    ctx.V = (((val1 ^ val2) & (val1 ^ res)) >> 31) != 0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Value 11 falls through to sub_803084C and SetFriendRescueCounterState; other
                // values above 10 are tested against 12.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    {
                        uint val1 = ctx.R0;
                        uint val2 = 12;
                        uint res = val1 - val2;
                        ctx.N = (res >> 31) == 1;
                        ctx.Z = res == 0;
                        ctx.C = val1 >= val2;
                        ctx.V = (((val1 ^ val2) & (val1 ^ res)) >> 31) != 0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Value 12 jumps to L_0x0000A8C8; any other value above 10 exits.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_0x0000A8C8;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0x000B0E84;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8029147;
                Funcs.sub_803084C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8029146u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // R0 = 0x22 is the state value passed to SetFriendRescueCounterState on the
                    // value-11 path.
                    uint val = 0x22;
                    ctx.N = (val >> 31) == 1;
                    ctx.Z = val == 0;
                    ctx.R0 = val;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802914D;
                Funcs.SetFriendRescueCounterState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802914Cu)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x000B0E84;
            }
        L_0x0000A8C8:;
            {
                // Value-12 path. Loads the structure pointer and stores 0x3D (61) into its first
                // word; sub_80291AC later compares that same word with 61.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4, 0x60016001);
                ctx.R1 = 0x3D;
                Write32(ctx.R0, ctx.R1);
                // 0xEF << 2 = 0x3BC, so RestoreSavedWindows receives the structure pointer plus
                // 0x3BC.
                ctx.R1 = 0xEF;
                ctx.R1 <<= ((int)(0x2 & 31));
                {
                    uint val1 = ctx.R0;
                    uint val2 = ctx.R1;
                    uint res = val1 + val2;
                    ctx.N = (res >> 31) == 1;
                    ctx.Z = res == 0;
                    ctx.C = res < val1;
                    ctx.V = (((val1 ^ res) & (val2 ^ res)) >> 31) != 0;
                    ctx.R0 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802915F;
                Funcs.RestoreSavedWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802915Eu)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8029163;
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8029162u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Arguments for ShowWindows: R0 = 0, R1 = 1, R2 = 1.
                ctx.R0 = 0;
                ctx.R1 = 1;
                {
                    uint val = 1;
                    ctx.N = (val >> 31) == 1;
                    ctx.Z = val == 0;
                    ctx.R2 = val;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802916D;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802916Cu)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                // 0x86 << 2 = 0x218; R0 becomes the byte at the structure pointer plus 0x218,
                // passed with R1 = 0 to sub_8030D40.
                ctx.R0 = Loads.Word(ctx.R4, 0x890089);
                ctx.R1 = 0x86;
                ctx.R1 <<= ((int)(0x2 & 31));
                {
                    uint val1 = ctx.R0;
                    uint val2 = ctx.R1;
                    uint res = val1 + val2;
                    ctx.C = res < val1;
                    ctx.V = (((val1 ^ res) & (val2 ^ res)) >> 31) != 0;
                    ctx.R0 = res;
                }
                ctx.R0 = Read8(ctx.R0, 0xF007F007);
                {
                    uint val = 0;
                    ctx.N = (val >> 31) == 1;
                    ctx.Z = val == 0;
                    ctx.R1 = val;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802917D;
                Funcs.sub_8030D40(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802917Cu)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // 0x21 is the state value set on the value-12 path.
                    uint val = 0x21;
                    ctx.N = (val >> 31) == 1;
                    ctx.Z = val == 0;
                    ctx.R0 = val;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8029183;
                Funcs.SetFriendRescueCounterState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8029182u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x000B0E84;
            }
        // Shared by the values 10 and 4. Reloads the pointer from 0x203B2C0 directly instead of
        // through R4; 0xD7 << 2 = 0x35C, so sub_8035CC0 gets the pointer plus 0x35C with R1 = 2.
        L_0x0000A97E:;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
            ctx.R0 = 0x203B2C0;
            ctx.R0 = Loads.Word(ctx.R0, 0x890089);
            ctx.R1 = 0xD7;
            ctx.R1 <<= ((int)(0x2 & 31));
            {
                uint val1 = ctx.R0;
                uint val2 = ctx.R1;
                uint res = val1 + val2;
                ctx.C = res < val1;
                ctx.V = (((val1 ^ res) & (val2 ^ res)) >> 31) != 0;
                ctx.R0 = res;
            }
            {
                uint val = 2;
                ctx.N = (val >> 31) == 1;
                ctx.Z = val == 0;
                ctx.R1 = val;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8029195;
            Funcs.sub_8035CC0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8029194u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                // sub_8030810 receives R0 = 1, then SetFriendRescueCounterState receives 0x1F;
                // this path falls into the exit without a jump.
                uint val = 1;
                ctx.N = (val >> 31) == 1;
                ctx.Z = val == 0;
                ctx.R0 = val;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802919B;
            Funcs.sub_8030810(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802919Au)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint val = 0x1F;
                ctx.N = (val >> 31) == 1;
                ctx.Z = val == 0;
                ctx.R0 = val;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80291A1;
            Funcs.SetFriendRescueCounterState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80291A0u)) return;
        // Common exit. Adds 4 to R13 to drop the local, then pops R4 and the saved return address
        // into R0 in the order they were pushed.
        L_0x000B0E84:;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 4;
            uint rlTemp = ctx.R13;
            ctx.R13 = (uint)(rlTemp + 4);
            ctx.R4 = Read32((uint)(rlTemp), 0x47004700);
            uint rlTemp_3 = ctx.R13;
            ctx.R13 = (uint)(rlTemp_3 + 4);
            ctx.R0 = Read32((uint)(rlTemp_3), 0xB2C0B2C0);
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // A popped address matching the entry link address just returns. Any other address is
            // taken as a jump: inside this method's own span, 0x80290F2 up to 0x80290F2 + 0xBA =
            // 0x80291AC exclusive, JumpError is thrown; otherwise IndirectJump continues there and
            // this method returns.
            if ((ctx.R0 & 0xFFFFFFFE) != R_R014) {
                if (((ctx.R0 & 0xFFFFFFFE) - 0x80290F2) < 0xBA)
                    throw Recomp.JumpError(nameof(sub_80290F0), 0x80291A6, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
                return;
            }
        }

        /// <summary>
        /// Runs only when sub_8030DA0 returns 2 or 3 (unsigned). It then calls sub_8030DE4 and
        /// ResetUnusedInputStruct, shows windows for the structure at pointer plus 0x3BC, and calls
        /// sub_803092C. Last, it checks whether the structure's first word is 61. With no stack
        /// local, R4 and R14 are the only words pushed.
        /// </summary>
        public static void sub_80291AC(RecompContext ctx) {
            uint rlEnd;
            uint R_R014 = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                // Same two-word push as sub_80290F0: R4 at SP-8, R14 at SP-4.
                uint addr = ctx.R13;
                rlEnd = addr - 8;
                Write32((uint)(rlEnd), ctx.R4);
                Write32((uint)(rlEnd + 4), ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(rlEnd, 2);
                ctx.R13 = (uint)(addr - 8);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // As in sub_80290F0, 0x80291B3 is the resume address 0x80291B2 with bit 0 set.
            ctx.R14 = 0x80291B3;
            Funcs.sub_8030DA0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80291B2u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Unsigned compare with 3: C set and Z clear means R0 > 3, which skips everything
                // and goes to the exit. Example: R0 = 5 gives 5 - 3 = 2 with C set and Z clear, so
                // the outer else runs.
                uint val1 = ctx.R0;
                uint val2 = 3;
                uint res = val1 - val2;
                ctx.N = (res >> 31) == 1;
                ctx.Z = res == 0;
                ctx.C = val1 >= val2;
                ctx.V = (((val1 ^ val2) & (val1 ^ res)) >> 31) != 0;
            }
            if (!(ctx.C && !ctx.Z)) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // With R0 at most 3, C clear here means R0 is 0 or 1, which also exits; R0 = 2
                    // or 3 sets C and continues. Example: R0 = 1 gives 1 - 2 with a borrow, so C
                    // is clear.
                    uint val1 = ctx.R0;
                    uint val2 = 2;
                    uint res = val1 - val2;
                    ctx.N = (res >> 31) == 1;
                    ctx.Z = res == 0;
                    ctx.C = val1 >= val2;
                    ctx.V = (((val1 ^ val2) & (val1 ^ res)) >> 31) != 0;
                }
                if (!ctx.C) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80291BF;
                    Funcs.sub_8030DE4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80291BEu)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80291C3;
                    Funcs.ResetUnusedInputStruct(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80291C2u)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
                    // R4 is first set here; 0xEF << 2 = 0x3BC gives ShowWindows the structure
                    // pointer plus 0x3BC, with R1 = 1 and R2 = 1.
                    ctx.R4 = 0x203B2C0;
                    ctx.R0 = Loads.Word(ctx.R4, 0x890089);
                    ctx.R1 = 0xEF;
                    ctx.R1 <<= ((int)(0x2 & 31));
                    {
                        uint val1 = ctx.R0;
                        uint val2 = ctx.R1;
                        uint res = val1 + val2;
                        ctx.C = res < val1;
                        ctx.V = (((val1 ^ res) & (val2 ^ res)) >> 31) != 0;
                        ctx.R0 = res;
                    }
                    ctx.R1 = 1;
                    {
                        uint val = 1;
                        ctx.N = (val >> 31) == 1;
                        ctx.Z = val == 0;
                        ctx.R2 = val;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80291D5;
                    Funcs.ShowWindows(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80291D4u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80291D9;
                    Funcs.sub_803092C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80291D8u)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    // Replaces R4 with the structure pointer itself, then reads its first word,
                    // the same word sub_80290F0 sets to 0x3D (61) on its value-12 path.
                    ctx.R4 = Loads.Word(ctx.R4, 0x283D283D);
                    ctx.R0 = Loads.Word(ctx.R4, 0xD10DD10D);
                    {
                        uint val1 = ctx.R0;
                        uint val2 = 61;
                        uint res = val1 - val2;
                        ctx.N = (res >> 31) == 1;
                        ctx.Z = res == 0;
                        ctx.C = val1 >= val2;
                        ctx.V = (((val1 ^ val2) & (val1 ^ res)) >> 31) != 0;
                    }
                    // When the word is not 61, R0 still holds it, so SetFriendRescueCounterState
                    // receives that word as its argument.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                        // Word equal to 61: 0x87 << 2 = 0x21C, so sub_8035CF4 gets the pointer
                        // plus 0x21C with R1 = 3 and R2 = 1, and the counter state is then set to
                        // 0x20.
                        ctx.R1 = 0x87;
                        ctx.R1 <<= ((int)(0x2 & 31));
                        {
                            uint val1 = ctx.R4;
                            uint val2 = ctx.R1;
                            uint res = val1 + val2;
                            ctx.C = res < val1;
                            ctx.V = (((val1 ^ res) & (val2 ^ res)) >> 31) != 0;
                            ctx.R0 = res;
                        }
                        ctx.R1 = 3;
                        {
                            uint val = 1;
                            ctx.N = (val >> 31) == 1;
                            ctx.Z = val == 0;
                            ctx.R2 = val;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80291EF;
                        Funcs.sub_8035CF4(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80291EEu)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint val = 0x20;
                            ctx.N = (val >> 31) == 1;
                            ctx.Z = val == 0;
                            ctx.R0 = val;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80291F5;
                        Funcs.SetFriendRescueCounterState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80291F4u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_000B1008;
                    }
                    // Reached only on the not-61 path; R0 is the word loaded from the structure,
                    // unchanged since the compare.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8029201;
                    Funcs.SetFriendRescueCounterState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8029200u)) return;
                }
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        // Common exit: pops R4 from the top of the stack, then the saved return address into R0;
        // there is no local slot to drop here.
        L_000B1008:;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint rlTemp = ctx.R13;
            ctx.R4 = Read32((uint)(rlTemp), 0x47004700);
            ctx.R13 = ctx.R13 + 4;
            uint rlTemp_1 = ctx.R13;
            ctx.R13 = (uint)(rlTemp_1 + 4);
            ctx.R0 = Read32((uint)(rlTemp_1), 0u);
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // Same return check as sub_80290F0, with this method's span running from 0x80291AE up
            // to 0x80291AE + 88 = 0x8029206 exclusive.
            if ((ctx.R0 & 0xFFFFFFFE) != R_R014) {
                if (((ctx.R0 & 0xFFFFFFFE) - 0x80291AE) < 88) {
                    throw Recomp.JumpError(nameof(sub_80291AC), 0x8029204, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
                return;
            }
        }
    }
}
