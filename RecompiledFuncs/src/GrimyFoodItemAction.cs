/*
 * Runs one of five random status effects on a target. It saves R4 to R6 and the return address,
 * then calls sub_8078B5C with the caller's R0 and R1, R2 = 30, R3 = 0 and a stacked 1. Next it
 * calls DungeonRandInt with 5. A result of 0 to 4 picks a word from a five-entry address table.
 * That word selects poisoning, immobilizing, burning, paralysis or two LowerOffensiveStat calls.
 * Each branch passes the saved R0 and R1 as its first two arguments. Any result above 4 skips
 * straight to the epilogue. The epilogue restores the saved registers and returns through the
 * popped address.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        // GrimyFoodItemAction
        public static void GrimyFoodItemAction(RecompContext ctx) {
            // Caller's return address with the mode bit cleared; the epilogue compares the popped
            // address against it to choose a plain return or an indirect jump.
            uint __target = ctx.R14 & ~1u;
            // Charges the entry cost to the scheduler. Pending events are only serviced at this
            // check; the later cycle additions never trigger one inside this function.
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4, R5, R6 and R14 in ascending order below the old stack pointer, then
                // lowers R13 by 16 once all four are written. The sequential-access discount for
                // four words is subtracted from the cycle count.
                uint temp_r13_2 = ctx.R13;
                Memory.Write32(temp_r13_2 - 16u, ctx.R4);
                Memory.Write32(temp_r13_2 - 12u, ctx.R5);
                Memory.Write32(temp_r13_2 - 8u, ctx.R6);
                Memory.Write32(temp_r13_2 - 4u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_2 - 16u, 4);
                ctx.R13 = temp_r13_2 - 16u;
            }
            // Reserves 8 bytes of locals; [R13] and [R13+4] carry the stack-passed arguments of
            // the calls below.
            ctx.R13 -= 8u;
            // R5 and R6 keep the caller's R0 and R1 across every call, because they are pushed at
            // entry and restored at exit.
            ctx.R5 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R0 = 1u;
            // The value 1 at [R13] is the stack argument seen by sub_8078B5C.
            Memory.Write32(ctx.R13 + 0u, ctx.R0);
            {
                // An add of zero acts as a flag-setting move: a+0 never compares below a, and both
                // XOR terms are zero, so C and V always end false.
                uint temp_r0_40 = ctx.R5;
                uint temp_r1_10 = 0u;
                uint temp_r0_41 = temp_r0_40 + temp_r1_10;
                ctx.C = temp_r0_41 < temp_r0_40;
                ctx.V = (int)((temp_r0_40 ^ temp_r0_41) & (temp_r1_10 ^ temp_r0_41)) < 0;
                ctx.R0 = temp_r0_41;
            }
            // R1 is not reloaded here, so sub_8078B5C still receives the caller's R1 alongside R2
            // = 30 and R3 = 0.
            ctx.R2 = 30u;
            ctx.R3 = 0u;
            ctx.N = false;
            ctx.Z = true;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to an odd return address. The resume check passes that value minus one.
            ctx.R14 = 134516251u;
            Funcs.sub_8078B5C(ctx);
            // During an unwind, this frame returns at once unless it is the resume point, so the
            // rest of the body is skipped.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134516250u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The argument 5 given to DungeonRandInt; only its result in R0 is used afterwards.
            ctx.R0 = 5u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134516257u;
            Funcs.DungeonRandInt(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134516256u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Unsigned compare of the result against 4. C with Z clear means the result is
                // above 4; for example, 7-4 = 3 gives C set and Z clear.
                uint temp_r0_42 = ctx.R0;
                uint temp_r1_11 = 4u;
                uint temp_r0_43 = temp_r0_42 - temp_r1_11;
                ctx.N = (int)(temp_r0_43) < 0;
                ctx.Z = temp_r0_43 == 0u;
                ctx.C = temp_r0_42 >= temp_r1_11;
                ctx.V = (int)((temp_r0_42 ^ temp_r1_11) & (temp_r0_42 ^ temp_r0_43)) < 0;
            }
            // Results above 4 fall through with no effect applied and go directly to the epilogue.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Scales the index by 4 and adds the table base, then loads that word. For
                // example, index 3 gives 12 and reads the word at 134516288.
                ctx.R0 <<= 2;
                ctx.R1 = 134516276u;
                ctx.R0 += ctx.R1;
                ctx.R0 = Loads.Word(ctx.R0, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Dispatches on the loaded word with bit 0 cleared. Only these five addresses are
                // accepted, and any other table value throws.
                switch (ctx.R0 & ~1u) {
                    case 134516296u:
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R0 = ctx.R5;
                        {
                            uint temp_r0_44 = ctx.R6;
                            uint temp_r1_12 = 0u;
                            uint temp_r0_45 = temp_r0_44 + temp_r1_12;
                            ctx.C = temp_r0_45 < temp_r0_44;
                            ctx.V = (int)((temp_r0_44 ^ temp_r0_45) & (temp_r1_12 ^ temp_r0_45)) < 0;
                            ctx.R1 = temp_r0_45;
                        }
                        // PoisonedStatusTarget gets the saved R0 and R1 plus R2 = 1.
                        ctx.R2 = 1u;
                        ctx.N = false;
                        ctx.Z = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134516307u;
                        Funcs.PoisonedStatusTarget(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134516306u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 134516308u:
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // ImmobilizedStatusTarget gets only the saved R0 and R1; R2 and R3 keep
                        // whatever earlier code left in them.
                        ctx.R0 = ctx.R5;
                        {
                            uint temp_r0_46 = ctx.R6;
                            uint temp_r1_13 = 0u;
                            uint temp_r0_47 = temp_r0_46 + temp_r1_13;
                            ctx.N = (int)(temp_r0_47) < 0;
                            ctx.Z = temp_r0_47 == 0u;
                            ctx.C = temp_r0_47 < temp_r0_46;
                            ctx.V = (int)((temp_r0_46 ^ temp_r0_47) & (temp_r1_13 ^ temp_r0_47)) < 0;
                            ctx.R1 = temp_r0_47;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134516317u;
                        Funcs.ImmobilizedStatusTarget(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134516316u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 134516318u:
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        ctx.R0 = ctx.R5;
                        {
                            uint temp_r0_48 = ctx.R6;
                            uint temp_r1_14 = 0u;
                            uint temp_r0_49 = temp_r0_48 + temp_r1_14;
                            ctx.C = temp_r0_49 < temp_r0_48;
                            ctx.V = (int)((temp_r0_48 ^ temp_r0_49) & (temp_r1_14 ^ temp_r0_49)) < 0;
                            ctx.R1 = temp_r0_49;
                        }
                        // BurnedStatusTarget gets the saved R0 and R1 plus R2 = 1 and R3 = 1.
                        ctx.R2 = 1u;
                        ctx.R3 = 1u;
                        ctx.N = false;
                        ctx.Z = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134516331u;
                        Funcs.BurnedStatusTarget(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134516330u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 134516332u:
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R0 = ctx.R5;
                        {
                            uint temp_r0_50 = ctx.R6;
                            uint temp_r1_15 = 0u;
                            uint temp_r0_51 = temp_r0_50 + temp_r1_15;
                            ctx.C = temp_r0_51 < temp_r0_50;
                            ctx.V = (int)((temp_r0_50 ^ temp_r0_51) & (temp_r1_15 ^ temp_r0_51)) < 0;
                            ctx.R1 = temp_r0_51;
                        }
                        // TryInflictParalysisStatus gets the saved R0 and R1 plus R2 = 1.
                        ctx.R2 = 1u;
                        ctx.N = false;
                        ctx.Z = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134516343u;
                        Funcs.TryInflictParalysisStatus(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134516342u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 134516344u:
                        // This branch makes two LowerOffensiveStat calls. Each takes R2 from a
                        // word in a table, R3 = 3, and two stacked arguments both equal to 1.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
                        ctx.R0 = 135293516u;
                        ctx.R2 = Loads.Word(ctx.R0, 2483065856u);
                        // R4 is free to use because it was pushed at entry. Its value 1 fills both
                        // stack argument slots.
                        ctx.R4 = 1u;
                        Memory.Write32(ctx.R13 + 0u, ctx.R4);
                        Memory.Write32(ctx.R13 + 4u, ctx.R4);
                        ctx.R0 = ctx.R5;
                        {
                            uint temp_r0_52 = ctx.R6;
                            uint temp_r1_16 = 0u;
                            uint temp_r0_53 = temp_r0_52 + temp_r1_16;
                            ctx.C = temp_r0_53 < temp_r0_52;
                            ctx.V = (int)((temp_r0_52 ^ temp_r0_53) & (temp_r1_16 ^ temp_r0_53)) < 0;
                            ctx.R1 = temp_r0_53;
                        }
                        ctx.R3 = 3u;
                        ctx.N = false;
                        ctx.Z = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134516365u;
                        Funcs.LowerOffensiveStat(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134516364u)) {
                            return;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 3, 1);
                        // The second call reads the word 4 bytes past the first one. It refills
                        // the stack slots from R4 without reloading it, so it relies on R4 still
                        // holding 1.
                        ctx.R0 = 135293520u;
                        ctx.R2 = Loads.Word(ctx.R0, 2483131393u);
                        Memory.Write32(ctx.R13 + 0u, ctx.R4);
                        Memory.Write32(ctx.R13 + 4u, ctx.R4);
                        ctx.R0 = ctx.R5;
                        {
                            uint temp_r0_54 = ctx.R6;
                            uint temp_r1_17 = 0u;
                            uint temp_r0_55 = temp_r0_54 + temp_r1_17;
                            ctx.C = temp_r0_55 < temp_r0_54;
                            ctx.V = (int)((temp_r0_54 ^ temp_r0_55) & (temp_r1_17 ^ temp_r0_55)) < 0;
                            ctx.R1 = temp_r0_55;
                        }
                        ctx.R3 = 3u;
                        ctx.N = false;
                        ctx.Z = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134516383u;
                        Funcs.LowerOffensiveStat(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134516382u)) {
                            return;
                        }
                        break;
                    default:
                        // A table entry that matches no case is reported with this function's
                        // name, the dispatch address and the bad value.
                        throw Recomp.SwitchError("GrimyFoodItemAction", 134516268u, ctx.R0);
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the 8-byte local area, then pops R4, R5 and R6 and subtracts the sequential
            // discount for three words.
            ctx.R13 += 8u;
            {
                uint temp_r13 = ctx.R13;
                ctx.R4 = Memory.Read32(temp_r13 + 0u, 1191200512u);
                ctx.R5 = Memory.Read32(temp_r13 + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(temp_r13 + 8u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13, 3);
                ctx.R13 = temp_r13 + 12u;
            }
            {
                // The saved return address is popped into R0, so R0 holds no result when this
                // function returns.
                uint temp_r13_1 = ctx.R13;
                ctx.R0 = Memory.Read32(temp_r13_1 + 0u, 0u);
                ctx.R13 = temp_r13_1 + 4u;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
            if ((ctx.R0 & ~1u) != __target) {
                // Unsigned range check against this function's own 170 addresses. 134516300 gives
                // 70 and throws; 134516000 wraps to a huge value and passes on to the indirect
                // jump.
                if ((ctx.R0 & ~1u) - 134516230u < 170u) {
                    throw Recomp.JumpError("GrimyFoodItemAction", 134516388u, ctx.R0);
                }
                // A return address that differs from the caller's R14 but lies outside this body
                // is followed as an indirect jump.
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
