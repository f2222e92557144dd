/*
 * Runs one guest routine against the emulated ARM state in ctx. It saves R4–R6 and the link
 * register on the guest stack, keeps the incoming R0 in R5, and passes values through a chain of
 * Funcs calls that read their arguments from ctx registers and return their result in R0. The low
 * byte of sub_8048D50's result decides whether the long branch runs; that branch holds the
 * message, wait and TriggerMonsterHouse_Async calls. Cycle costs are added to Scheduler.Cycles as
 * it goes. The epilogue restores registers and returns, throws, or jumps indirectly to the popped
 * address.
 */
using AGBModern;
using LibRecomp;
using System;
using System.Dynamic;
namespace RecompiledFuncs {
	public static partial class Funcs {
        public static partial class Original {
            public static void sub_8067110(RecompContext ctx) {
                // The caller's return address with bit 0 cleared, kept so the epilogue can tell a
                // plain return from any other jump target.
                var temp_rip = ctx.R14 & 0xFFFFFFFE;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                // Pending scheduler events are handled before the body runs once the cycle count
                // reaches the next event time.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                };
                var temp_r13 = ctx.R13;
                // Pushes R4, R5, R6 and R14 as four words just below the stack pointer, lowest
                // address first; with R13 = 0x03007F00 they land at 0x03007EF0, EF4, EF8 and EFC.
                var temp_r13_1 = temp_r13 - 16;
                AGBModern.Memory.Write32(temp_r13_1, ctx.R4);
                AGBModern.Memory.Write32(temp_r13_1 + 4, ctx.R5);
                AGBModern.Memory.Write32(temp_r13_1 + 8, ctx.R6);
                AGBModern.Memory.Write32(temp_r13_1 + 12, ctx.R14);
                // The four stores are consecutive, so SequentialSaving takes back the cycles a
                // sequential burst saves.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_1, 4);
                ctx.R13 = temp_r13 - 16;
                // Reserves 12 bytes of locals; offsets 0, 4 and 8 from the new R13 are filled
                // later in the long branch.
                var temp_r13_2 = ctx.R13-12;
                ctx.R13 = temp_r13_2;
                var temp_r0 = ctx.R0;
                var temp_r0_2 = 0u;
                // Adding zero copies R0 into R5 and sets C and V from that add; both come out
                // false because adding 0 cannot carry or overflow.
                var temp_r5_1_var_1 = temp_r0 + temp_r0_2;
                ctx.C = (uint)temp_r5_1_var_1 < (uint)temp_r0;
                ctx.V = (int)((temp_r0 ^ temp_r5_1_var_1) & (temp_r0_2 ^ temp_r5_1_var_1)) < 0;
                var temp_r5_1 = temp_r5_1_var_1;
                ctx.R5 = temp_r5_1;
                // R4 takes the word at offset 112 from the incoming R0 and survives the calls
                // until it is passed to SetMessageArgument_2.
                ctx.R4 = Loads.Word(temp_r5_1 + 112, 0x22082208);
                // Arguments for sub_8044D90 are R0 unchanged, R1 = 0 and R2 = 8.
                ctx.R1 = 0x00000000;
                var temp_r2_var_1 = 8u;
                ctx.N = (int)temp_r2_var_1 < 0;
                ctx.Z = temp_r2_var_1 == 0;
                ctx.R2 = temp_r2_var_1;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address is stored with bit 0 set, and the resume check below uses the
                // same address with bit 0 cleared; each later call repeats this pattern.
                ctx.R14 = 0x08067121;
                Funcs.sub_8044D90(ctx);
                // While an unwind is in progress, the routine stops here unless TryResumeAt
                // accepts this return point, so nothing after the call runs.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08067120)) {
                    return;
                };
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // R6 keeps sub_8044D90's result, because it is reused as an argument for later
                // calls.
                ctx.R6 = ctx.R0;
                ctx.R0 = 0x0202DE58;
                var temp_r6_1 = ctx.R6;
                var temp_r0_1_var_1 = 0u;
                // R1 = R6 + 0, so sub_8045BF8 receives the fixed address in R0 and sub_8044D90's
                // result in R1.
                var temp_r1_var_1 = temp_r6_1 + temp_r0_1_var_1;
                ctx.N = (int)temp_r1_var_1 < 0;
                ctx.Z = temp_r1_var_1 == 0;
                ctx.C = (uint)temp_r1_var_1 < (uint)temp_r6_1;
                ctx.V = (int)((temp_r6_1 ^ temp_r1_var_1) & (temp_r0_1_var_1 ^ temp_r1_var_1)) < 0;
                ctx.R1 = temp_r1_var_1;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0806712B;
                Funcs.sub_8045BF8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806712A)) {
                    return;
                };
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R0 = 0x0202DF98;
                var temp_r4_rem = ctx.R4;
                var temp_r0_1_var_rem = 0u;
                // SetMessageArgument_2 gets the fixed address in R0, the word loaded from offset
                // 112 in R1, and R2 = 0.
                var temp_r1_var_rem = temp_r4_rem + temp_r0_1_var_rem;
                ctx.C = (uint)temp_r1_var_rem < (uint)temp_r4_rem;
                ctx.V = (int)((temp_r4_rem ^ temp_r1_var_rem) & (temp_r0_1_var_rem ^ temp_r1_var_rem)) < 0;
                ctx.R1 = temp_r1_var_rem;
                var temp_r2_var_rem = 0u;
                ctx.N = (int)temp_r2_var_rem < 0;
                ctx.Z = temp_r2_var_rem == 0;
                ctx.R2 = temp_r2_var_rem;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08067135;
                Funcs.SetMessageArgument_2(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08067134)) {
                    return;
                };
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // sub_8048D50 receives the saved incoming value in R0 and sub_8044D90's result in
                // R1.
                ctx.R0 = ctx.R5;
                var temp_r6_1_var_rem = ctx.R6;
                var temp_r0_1_var_rem_1 = 0u;
                var temp_r1_var_rem_1 = temp_r6_1_var_rem + temp_r0_1_var_rem_1;
                ctx.N = (int)temp_r1_var_rem_1 < 0;
                ctx.Z = temp_r1_var_rem_1 == 0;
                ctx.C = (uint)temp_r1_var_rem_1 < (uint)temp_r6_1_var_rem;
                ctx.V = (int)((temp_r6_1_var_rem ^ temp_r1_var_rem_1) & (temp_r0_1_var_rem_1 ^ temp_r1_var_rem_1)) < 0;
                ctx.R1 = temp_r1_var_rem_1;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0806713D;
                Funcs.sub_8048D50(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806713C)) {
                    return;
                };
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result, so only that byte
                // affects the comparison. For example, 0x00000100 becomes 0 and the branch is
                // skipped, while 0x000001FF becomes 0xFF000000 and it runs.
                var temp_r0_3 = ctx.R0 << 24;
                ctx.R0 = temp_r0_3;
                var temp_r0_4 = ctx.R0;
                var temp_r0_1 = 0u;
                var temp_cmp_result = temp_r0_4 - temp_r0_1;
                ctx.N = (int)temp_cmp_result < 0;
                ctx.Z = temp_cmp_result == 0;
                ctx.C = (uint)temp_r0_4 >= (uint)temp_r0_1;
                ctx.V = (int)((temp_r0_4 ^ temp_r0_1) & (temp_r0_4 ^ temp_cmp_result)) < 0;
                bool local_8067159_cond = ctx.Z;
                // When the low byte is zero, only the fetch cost is added and control goes
                // straight to the epilogue.
                if (local_8067159_cond) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    var temp_r6_9 = ctx.R6;
                    var temp_r0_1_var_8 = 0u;
                    // sub_80464AC receives R6 as its only register argument, R0.
                    var temp_r1_var_8 = temp_r6_9 + temp_r0_1_var_8;
                    ctx.N = (int)temp_r1_var_8 < 0;
                    ctx.Z = temp_r1_var_8 == 0;
                    ctx.C = (uint)temp_r1_var_8 < (uint)temp_r6_9;
                    ctx.V = (int)((temp_r6_9 ^ temp_r1_var_8) & (temp_r0_1_var_8 ^ temp_r1_var_8)) < 0;
                    ctx.R0 = temp_r1_var_8;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08067149;
                    Funcs.sub_80464AC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08067148)) {
                        return;
                    };
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // The result of sub_80464AC becomes R1, and R5 goes back into R0 for the
                    // logging call.
                    ctx.R1 = ctx.R0;
                    var temp_r5_1_var_7 = ctx.R5;
                    var temp_r0_1_var_7 = 0u;
                    var temp_r0_7 = temp_r5_1_var_7 + temp_r0_1_var_7;
                    ctx.N = (int)temp_r0_7 < 0;
                    ctx.Z = temp_r0_7 == 0;
                    ctx.C = (uint)temp_r0_7 < (uint)temp_r5_1_var_7;
                    ctx.V = (int)((temp_r5_1_var_7 ^ temp_r0_7) & (temp_r0_1_var_7 ^ temp_r0_7)) < 0;
                    ctx.R0 = temp_r0_7;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08067151;
                    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08067150)) {
                        return;
                    };
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
                    // The word at the address in R6 is kept in the local slot at R13 + 8, whose
                    // address is passed to sub_80479B8 later.
                    var temp_r0_16 = Loads.Word(ctx.R6, 0x1C281C28);
                    ctx.R0 = temp_r0_16;
                    Memory.Write32(ctx.R13 + 8, temp_r0_16);
                    var temp_r5_1_var_16 = ctx.R5;
                    var temp_r0_1_var_16 = 0u;
                    // sub_8044DF0 receives R0 = R5, R1 = 0 and R2 = 102.
                    var temp_r0_16_var_1 = temp_r5_1_var_16 + temp_r0_1_var_16;
                    ctx.C = (uint)temp_r0_16_var_1 < (uint)temp_r5_1_var_16;
                    ctx.V = (int)((temp_r5_1_var_16 ^ temp_r0_16_var_1) & (temp_r0_1_var_16 ^ temp_r0_16_var_1)) < 0;
                    ctx.R0 = temp_r0_16_var_1;
                    var temp_r1_var_16 = 0u;
                    ctx.R1 = temp_r1_var_16;
                    var temp_r2_var_16 = 102u;
                    ctx.N = (int)temp_r2_var_16 < 0;
                    ctx.Z = temp_r2_var_16 == 0;
                    ctx.R2 = temp_r2_var_16;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0806715F;
                    Funcs.sub_8044DF0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806715E)) {
                        return;
                    };
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // DungeonWaitFrames_Async receives R0 = 30 and R1 = 17.
                    ctx.R0 = 30;
                    var temp_r1_var_17 = 17u;
                    ctx.N = (int)temp_r1_var_17 < 0;
                    ctx.Z = temp_r1_var_17 == 0;
                    ctx.R1 = temp_r1_var_17;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08067167;
                    Funcs.DungeonWaitFrames_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08067166)) {
                        return;
                    };
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
                    // The two stack slots act as extra arguments: offset 0 holds R5 and offset 4
                    // holds the address of the slot at offset 8 filled above. The register
                    // arguments are R0–R2 = 0 and R3 = R5.
                    Memory.Write32(ctx.R13 + 0, ctx.R5);
                    var temp_r0_15 = ctx.R13 + 8;
                    ctx.R0 = temp_r0_15;
                    Memory.Write32(ctx.R13 + 4, temp_r0_15);
                    var temp_r0_1_var_15 = 0u;
                    ctx.R0 = temp_r0_1_var_15;
                    var temp_r1_var_15 = 0u;
                    ctx.R1 = temp_r1_var_15;
                    var temp_r2_var_15 = 0u;
                    ctx.R2 = temp_r2_var_15;
                    var temp_r5_1_var_15 = ctx.R5;
                    var temp_r3_1_var_15 = 0u;
                    var temp_r3_var_15 = temp_r5_1_var_15 + temp_r3_1_var_15;
                    ctx.N = (int)temp_r3_var_15 < 0;
                    ctx.Z = temp_r3_var_15 == 0;
                    ctx.C = (uint)temp_r3_var_15 < (uint)temp_r5_1_var_15;
                    ctx.V = (int)((temp_r5_1_var_15 ^ temp_r3_var_15) & (temp_r3_1_var_15 ^ temp_r3_var_15)) < 0;
                    ctx.R3 = temp_r3_var_15;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08067179;
                    Funcs.sub_80479B8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08067178)) {
                        return;
                    };
                    AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 2, 2);
                    // Reads a pointer from the fixed address, adds 0x3A08, and loads one byte from
                    // there as R1. R0 = R5 is then passed to TriggerMonsterHouse_Async.
                    ctx.R0 = 0x0203B418;
                    var temp_r0_19 = Loads.Word(ctx.R0, 0x18401840);
                    ctx.R0 = temp_r0_19;
                    var temp_r0_11 = temp_r0_19;
                    var temp_r1_var_11 = 0x00003A08u;
                    ctx.R1 = temp_r1_var_11;
                    var temp_r0_19_var_1 = temp_r0_11 + temp_r1_var_11;
                    ctx.R0 = temp_r0_19_var_1;
                    var temp_r1_23 = Memory.Read8(temp_r0_19_var_1, 0xF013F013);
                    ctx.R1 = temp_r1_23;
                    var temp_r0_20 = ctx.R5;
                    var temp_r1_var_20 = 0u;
                    var temp_r0_20_var_1 = temp_r0_20 + temp_r1_var_20;
                    ctx.N = (int)temp_r0_20_var_1 < 0;
                    ctx.Z = temp_r0_20_var_1 == 0;
                    ctx.C = (uint)temp_r0_20_var_1 < (uint)temp_r0_20;
                    ctx.V = (int)((temp_r0_20 ^ temp_r0_20_var_1) & (temp_r1_var_20 ^ temp_r0_20_var_1)) < 0;
                    ctx.R0 = temp_r0_20_var_1;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08067189;
                    Funcs.TriggerMonsterHouse_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08067188)) {
                        return;
                    };
                }
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Releases the 12 bytes of locals so R13 points at the saved R4 again; both paths
                // reach this point.
                ctx.R13 = ctx.R13 + 12;
                var temp_r13_rem = ctx.R13;
                // R4, R5 and R6 are reloaded in the order they were pushed, then R13 moves past
                // them.
                var temp_r4_rem_1 = AGBModern.Memory.Read32(temp_r13_rem, 0x47004700);
                ctx.R4 = temp_r4_rem_1;
                var temp_r5_rem = AGBModern.Memory.Read32(temp_r13_rem + 4, 0x47004700);
                ctx.R5 = temp_r5_rem;
                var temp_r6_rem = AGBModern.Memory.Read32(temp_r13_rem + 8, 0x47004700);
                ctx.R6 = temp_r6_rem;
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_rem, 3);
                var temp_r13_2_rem = temp_r13_rem + 12;
                ctx.R13 = temp_r13_2_rem;
                var temp_r13_rem_1 = temp_r13_2_rem;
                // The saved R14 is popped into R0 rather than the program counter. R13 ends 28
                // bytes above its lowest point, back at its value on entry.
                var temp_r0_rem = AGBModern.Memory.Read32(temp_r13_rem_1, 0xDE58DE58);
                ctx.R0 = temp_r0_rem;
                var temp_r13_rem_2 = temp_r13_2_rem + 4;
                ctx.R13 = temp_r13_rem_2;
                var temp_rip_rem = ctx.R0;
                // The jump cost depends on bit 0 of the target, which selects Thumb or ARM state.
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(temp_rip_rem, (temp_rip_rem & 1) != 0);
                // If the popped address matches the entry return address, the routine is an
                // ordinary return to its caller.
                if ((temp_rip_rem & 0xFFFFFFFE) == temp_rip) return;
                // The unsigned subtraction makes this true only for 0x08067112 to 0x0806719F,
                // addresses inside this routine. 0x08067112 gives 0 and throws, while 0x08067100
                // wraps to a huge value and falls through.
                if ((temp_rip_rem & 0xFFFFFFFE) - 0x08067112 < 142) {
                    throw Recomp.JumpError("sub_8067110", 0x0806718E, temp_rip_rem);
                };
                // Any other target is handed to IndirectJump with ctx as it stands.
                Recomp.IndirectJump(ctx, temp_rip_rem);
            }
        }
	}
}
