/*
 * Four methods that work on the register context (RecompContext) and emulated memory, keep
 * Scheduler.Cycles up to date, and finish by branching to the return address saved on the emulated
 * stack. sub_801AD34 keeps its incoming R0 in R4 and passes it, with fixed coordinates and two
 * constant addresses, to a fixed series of calls, including the value returned by
 * GetNumberOfFilledInventorySlots. sub_801ADA0 reads one word from the array whose pointer is
 * stored at 0x0203B460 and takes byte fields from it. It returns 1 or 0 depending on whether a
 * total built with sub_801AE24 stays at or under a limit. sub_801AE24 walks that array alongside
 * the one whose pointer is stored at 0x0203B224 and totals matching entries, while sub_801AE84
 * zeroes 20 words of the 0x0203B224 array. Every outgoing call sets R14 first and checks
 * Recomp.IsUnwinding afterwards, so that order must be kept.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes the value to pass along in R0 and saves and restores R4–R6; R0 leaves holding
            /// the popped return address, not a computed result.
            /// </summary>
            public static void sub_801AD34(RecompContext ctx) {
                // Entry return address with its low mode bit cleared; the exit compares the popped
                // target with it to choose between a plain return and Recomp.IndirectJump.
                uint temp_lr = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); // 3S + 1N + 1I
                // Charges the entry fetch cost, then lets pending scheduler events run before any
                // register or memory state changes.
                if(Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // R13 is read once so the four stores use fixed offsets from the entry stack
                // pointer; R13 itself is lowered only after all of them.
                uint temp_rsp = ctx.R13;
                // R4 goes to the lowest address and the return address to the highest, matching
                // the order of the pops at the end.
                Memory.Write32(temp_rsp - 16, ctx.R4);
                Memory.Write32(temp_rsp - 12, ctx.R5);
                Memory.Write32(temp_rsp - 8, ctx.R6);
                Memory.Write32(temp_rsp - 4, ctx.R14);
                // The four stores are consecutive, so the sequential-access saving is taken back
                // off the cycle charge.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_rsp - 16, 4);
                ctx.R13 = temp_rsp - 16; // PUSH {r4, r5, r6, lr}
                // Reserves 8 more bytes for the two stack arguments written at [R13] and [R13+4]
                // before the print calls; they are released before the pop.
                ctx.R13 = ctx.R13 - 8;
                // Copies R0 into R4 by adding zero: N and Z follow the value, and C and V always
                // come out false. R4 keeps the value across every call below and is passed again
                // as an argument several times.
                uint temp_r12_1 = ctx.R0;
                uint temp_r12_2 = 0u;
                uint temp_r12_3 = temp_r12_1 + temp_r12_2;
                ctx.N = (int)(temp_r12_3) < 0;
                ctx.Z = temp_r12_3 == 0;
                ctx.C = temp_r12_3 < temp_r12_1;
                ctx.V = (int)((temp_r12_1 ^ temp_r12_3) & (temp_r12_2 ^ temp_r12_3)) < 0;
                ctx.R4 = temp_r12_3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1S + 1N
                // Odd return address with the low bit set; TryResumeAt below receives the same
                // value with that bit cleared. R0 still holds the incoming value as the argument.
                ctx.R14 = 134327615; // Return address
                CallPrepareTextbox_8008C54(ctx);
                // If an unwind is in progress and TryResumeAt rejects this call site, the method
                // returns at once and skips all remaining steps.
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134327614u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 3S
                uint temp_r12_4 = ctx.R4;
                uint temp_r12_5 = 0u;
                uint temp_r12_6 = temp_r12_4 + temp_r12_5;
                ctx.N = (int)(temp_r12_6) < 0;
                ctx.Z = temp_r12_6 == 0;
                ctx.C = temp_r12_6 < temp_r12_4;
                ctx.V = (int)((temp_r12_4 ^ temp_r12_6) & (temp_r12_5 ^ temp_r12_6)) < 0;
                // R0 is loaded from R4 again as the argument, so nothing depends on R0 surviving
                // the previous call.
                ctx.R0 = temp_r12_6;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1S + 1N
                ctx.R14 = 134327621; // Return address
                sub_80073B8(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134327620u))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1); // S2 + 5S + 2N + 2I
                // Arguments for the first PrintStringOnWindow call: R0=6, R1=0, R2 a constant
                // address, R3 the saved value, and a zero stored at [R13] as the fifth argument.
                // R6 keeps that zero for the second string call.
                ctx.R2 = 135117224;
                ctx.R6 = 0x00000000;
                Memory.Write32(ctx.R13 + 0x00000000, ctx.R6);
                ctx.R0 = 0x00000006;
                ctx.R1 = 0x00000000;
                uint temp_r12_7 = ctx.R4;
                uint temp_r12_8 = 0u;
                uint temp_r12_9 = temp_r12_7 + temp_r12_8;
                ctx.N = (int)(temp_r12_9) < 0;
                ctx.Z = temp_r12_9 == 0;
                ctx.C = temp_r12_9 < temp_r12_7;
                ctx.V = (int)((temp_r12_7 ^ temp_r12_9) & (temp_r12_8 ^ temp_r12_9)) < 0;
                ctx.R3 = temp_r12_9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1S + 1N
                ctx.R14 = 134327637; // Return address
                PrintStringOnWindow(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134327636u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 2S
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1S + 1N
                // No argument registers are set before this call; R0 is whatever the previous call
                // left there.
                ctx.R14 = 134327641; // Return address
                GetNumberOfFilledInventorySlots(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134327640u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 1, 0); // 6S + 1N + 1I
                // The returned value moves into R2 for the next call. Only C and V are written
                // here, because the N and Z set for R3 below replace them anyway.
                uint temp_r12_10 = ctx.R0;
                uint temp_r12_11 = 0u;
                uint temp_r12_12 = temp_r12_10 + temp_r12_11;
                ctx.C = temp_r12_12 < temp_r12_10;
                ctx.V = (int)((temp_r12_10 ^ temp_r12_12) & (temp_r12_11 ^ temp_r12_12)) < 0;
                ctx.R2 = temp_r12_12;
                // R5 = 7 is the fifth argument at [R13] and stays in R5 for the second number
                // call. The saved value is the sixth argument at [R13+4], with R0=0x12, R1=0xD and
                // R3=2.
                ctx.R5 = 7;
                Memory.Write32(ctx.R13 + 0x00000000, ctx.R5);
                Memory.Write32(ctx.R13 + 0x00000004, ctx.R4);
                ctx.R0 = 0x00000012;
                ctx.R1 = 0x0000000D;
                uint temp_r12_13 = 0x00000002;
                ctx.N = (int)(temp_r12_13) < 0;
                ctx.Z = temp_r12_13 == 0;
                ctx.R3 = temp_r12_13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1S + 1N
                ctx.R14 = 134327659; // Return address
                PrintNumOnWindow(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134327658u))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 1, 1); // S2 + 5S + 1N + 1I
                // The second string call reuses the zero kept in R6 for [R13], with R0=0x16,
                // R1=0xD, R2 a second constant address and R3 the saved value.
                ctx.R2 = 135117232;
                Memory.Write32(ctx.R13 + 0x00000000, ctx.R6);
                ctx.R0 = 0x00000016;
                ctx.R1 = 0x0000000D;
                uint temp_r12_14 = ctx.R4;
                uint temp_r12_15 = 0u;
                uint temp_r12_16 = temp_r12_14 + temp_r12_15;
                ctx.N = (int)(temp_r12_16) < 0;
                ctx.Z = temp_r12_16 == 0;
                ctx.C = temp_r12_16 < temp_r12_14;
                ctx.V = (int)((temp_r12_14 ^ temp_r12_16) & (temp_r12_15 ^ temp_r12_16)) < 0;
                ctx.R3 = temp_r12_16;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1S + 1N
                ctx.R14 = 134327673; // Return address
                PrintStringOnWindow(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134327672u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 1, 0); // 5S + 1N + 1I
                // Relies on R5 still holding 7 after the calls in between. The fixed value 0x14
                // goes in R2, with R0=0x2B, R1=0xD and R3=2.
                Memory.Write32(ctx.R13 + 0x00000000, ctx.R5);
                Memory.Write32(ctx.R13 + 0x00000004, ctx.R4);
                ctx.R0 = 0x0000002B;
                ctx.R1 = 0x0000000D;
                ctx.R2 = 0x00000014;
                uint temp_r12_17 = 0x00000002;
                ctx.N = (int)(temp_r12_17) < 0;
                ctx.Z = temp_r12_17 == 0;
                ctx.R3 = temp_r12_17;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1S + 1N
                ctx.R14 = 134327689; // Return address
                PrintNumOnWindow(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134327688u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 3S
                uint temp_r12_18 = ctx.R4;
                uint temp_r12_19 = 0u;
                uint temp_r12_20 = temp_r12_18 + temp_r12_19;
                ctx.N = (int)(temp_r12_20) < 0;
                ctx.Z = temp_r12_20 == 0;
                ctx.C = temp_r12_20 < temp_r12_18;
                ctx.V = (int)((temp_r12_18 ^ temp_r12_20) & (temp_r12_19 ^ temp_r12_20)) < 0;
                // The saved value is the only register argument set for sub_80073E0.
                ctx.R0 = temp_r12_20;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1S + 1N
                ctx.R14 = 134327695; // Return address
                sub_80073E0(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134327694u))
                    return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1); // S2 + 1S + 1N + 1I
                // Drops the 8-byte argument area first so R13 points at the saved R4 before the
                // three-register pop.
                ctx.R13 = ctx.R13 + 8;
                uint temp_rsp_12 = ctx.R13; // POP {r4-r6}
                ctx.R4 = Memory.Read32(temp_rsp_12 + 0, 0x47004700);
                ctx.R5 = Memory.Read32(temp_rsp_12 + 4, 0x47004700);
                ctx.R6 = Memory.Read32(temp_rsp_12 + 8, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_rsp_12, 3);
                ctx.R13 = temp_rsp_12 + 12;
                // POP {r0}
                uint temp_lr_0 = ctx.R13;
                // The saved return address is popped into R0, so on exit R0 holds that address.
                ctx.R0 = Memory.Read32(temp_lr_0,0x00000000);
                ctx.R13 = ctx.R13 + 4;
                uint jump_temp = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jump_temp, (jump_temp & 1) != 0);
                // A target equal to the entry return address just ends the C# method. A target
                // from 0x0801AD36 to 0x0801AD9F raises the exception built by Recomp.JumpError,
                // and any other target is dispatched through Recomp.IndirectJump.
                if((jump_temp & ~1u) != temp_lr) {
                    if((jump_temp & ~1u) >= 0x0801AD36 && (jump_temp & ~1u) <= 0x0801AD9F) throw Recomp.JumpError("sub_801AD34", 0x0801AD94, jump_temp);
                    Recomp.IndirectJump(ctx, jump_temp);
                }
            }
            /// <summary>
            /// Takes an index in R0 and returns 1 in R0 when a computed total is at most 998 or
            /// 999, depending on the path taken, and 0 otherwise. The first failing check goes
            /// straight to returning 0.
            /// </summary>
            public static void sub_801ADA0(RecompContext ctx) {
                uint temp_lr = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1); // S2 + 5S + 2N + 2I
                if(Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint temp_rsp = ctx.R13;
                Memory.Write32(temp_rsp - 16, ctx.R4);
                Memory.Write32(temp_rsp - 12, ctx.R5);
                Memory.Write32(temp_rsp - 8, ctx.R6);
                Memory.Write32(temp_rsp - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_rsp - 16, 4);
                ctx.R13 = temp_rsp - 16; // PUSH {r4, r5, r6, lr}
                // R1 becomes the pointer stored at 0x0203B460, and the index times 4 selects a
                // word in the array it points to. Example: index 3 reads the word at pointer + 12.
                ctx.R5 = 0x0203B460;
                ctx.R1 = Loads.Word(ctx.R5, 0x18091809);
                uint temp_cpsr_shift = 0x00000002u;
                ctx.R0 = ctx.R0 << (int)temp_cpsr_shift;
                uint temp_r0_1 = ctx.R1;
                uint temp_r0_2 = ctx.R0;
                uint temp_r0_3 = temp_r0_1 + temp_r0_2;
                ctx.V = (int)((temp_r0_1 ^ temp_r0_3) & (temp_r0_2 ^ temp_r0_3)) < 0;
                ctx.R1 = temp_r0_3;
                // R6 keeps the whole entry word, because both bits 16–23 and bits 8–15 are used
                // later.
                ctx.R6 = Loads.Word(ctx.R1, 0x0E200E20);
                uint temp_cpsr_shift_0 = 0x00000008u;
                // Shifting left 8 and then right 24 isolates bits 16–23. Example: entry 0x00AB1234
                // gives R4 = 0xAB123400 and R0 = 0xAB. C takes bit 23 of R4, the last bit shifted
                // out, and R4 >> 24 later yields the same byte again.
                ctx.R4 = ctx.R6 << (int)temp_cpsr_shift_0;
                uint temp_r12 = ctx.R4;
                uint temp_r12_1 = 0x00000018u;
                ctx.R0 = temp_r12 >> (int)temp_r12_1;
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = (ctx.R4 & (1u << 23)) != 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1S + 1N
                ctx.R14 = 134327733; // Return address
                IsNotMoneyOrUsedTMItem(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134327732u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 3S
                // Only the low 8 bits of the result count: shifting left 24 gives zero exactly
                // when that byte is zero, and a zero byte leads to returning 0.
                ctx.R0 = ctx.R0 << 24;
                uint temp_r0 = ctx.R0;
                uint temp_r0_4 = 0u;
                uint temp_r0_5 = temp_r0 - temp_r0_4;
                ctx.Z = temp_r0_5 == 0;
                ctx.C = temp_r0 >= temp_r0_4;
                ctx.V = (int)((temp_r0 ^ temp_r0_4) & (temp_r0 ^ temp_r0_5)) < 0;
                // Becomes true only when the total passes the limit comparison; it stays false on
                // the early exit.
                bool fits = false;
                
                if(ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1S + 1N
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 3S
                    uint temp_r12_2 = ctx.R4;
                    uint temp_r12_3 = 0x00000018u;
                    // Re-extracts bits 16–23 from R4 because R0 now holds the previous call's
                    // result.
                    ctx.R0 = temp_r12_2 >> (int)temp_r12_3;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = (ctx.R4 & (1u << 23)) != 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1S + 1N
                    ctx.R14 = 134327745; // Return address
                    IsThrownItem(ctx);
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134327744u))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 3S
                    ctx.R0 = ctx.R0 << 24;
                    uint temp_r0_6 = ctx.R0;
                    uint temp_r0_7 = 0u;
                    uint temp_r0_8 = temp_r0_6 - temp_r0_7;
                    ctx.Z = temp_r0_8 == 0;
                    ctx.V = (int)((temp_r0_6 ^ temp_r0_7) & (temp_r0_6 ^ temp_r0_8)) < 0;
                    
                    // A zero low byte from IsThrownItem selects the path with limit 998 and no
                    // extra term. A nonzero byte selects limit 999 and also adds bits 8–15 of the
                    // entry.
                    if(ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1S + 1N
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 3S
                        uint temp_r12_6 = ctx.R4;
                        uint temp_r12_7 = 0x00000018u;
                        ctx.R0 = temp_r12_6 >> (int)temp_r12_7;
                        ctx.N = (int)(ctx.R0) < 0;
                        ctx.Z = ctx.R0 == 0;
                        ctx.C = (ctx.R4 & (1u << 23)) != 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1S + 1N
                        ctx.R14 = 134327803; // Return address
                        // sub_801AE24 receives the same byte, and only the low 16 bits of its
                        // result are kept below.
                        sub_801AE24(ctx);
                        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134327802u))
                            return;
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 0, 3); // S3 + 6S + 1N + 2I
                        // Reads the halfword at pointer + 0x50 + byte*2, with the pointer reloaded
                        // from 0x0203B460. Example: byte 0x0A reads offset 0x50 + 0x14 = 0x64.
                        ctx.R2 = Loads.Word(ctx.R5, 0x00490049);
                        ctx.R1 = ctx.R4 >> 24;
                        ctx.R1 = ctx.R1 << 1;
                        ctx.R2 = ctx.R2 + 0x00000050;
                        ctx.R2 = ctx.R2 + ctx.R1;
                        ctx.R0 = ctx.R0 << 16;
                        ctx.R0 = ctx.R0 >> 16;
                        ctx.R2 = Loads.Halfword(ctx.R2, 0x49024902);
                        // Total = low 16 bits of the sub_801AE24 result plus that halfword; the
                        // limit on this path is 0x3E6 (998).
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R1 = 0x000003E6;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 3S
                        uint temp_r12_4 = ctx.R4;
                        uint temp_r12_5 = 0x00000018u;
                        ctx.R0 = temp_r12_4 >> (int)temp_r12_5;
                        ctx.N = (int)(ctx.R0) < 0;
                        ctx.Z = ctx.R0 == 0;
                        ctx.C = (ctx.R4 & (1u << 23)) != 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1S + 1N
                        ctx.R14 = 134327757; // Return address
                        sub_801AE24(ctx);
                        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134327756u))
                            return;
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(10, 1, 3, 0, 3); // S3 + 10S + 1N + 3I
                        ctx.R2 = Loads.Word(ctx.R5, 0x00490049);
                        ctx.R1 = ctx.R4 >> 24;
                        ctx.R1 = ctx.R1 << 1;
                        ctx.R2 = ctx.R2 + 0x00000050;
                        ctx.R2 = ctx.R2 + ctx.R1;
                        ctx.R0 = ctx.R0 << 16;
                        ctx.R0 = ctx.R0 >> 16;
                        ctx.R2 = Loads.Halfword(ctx.R2, 0x0A310A31);
                        ctx.R0 = ctx.R0 + ctx.R2;
                        // Adds bits 8–15 of the entry word kept in R6, then sets the limit 0x3E7
                        // (999). Example: 500 + halfword 400 + byte 99 = 999, which still passes.
                        ctx.R1 = ctx.R6 >> 8;
                        ctx.R1 = ctx.R1 << 24;
                        ctx.R1 = ctx.R1 >> 24;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R1 = 0x000003E7;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1S + 1N
                    }
                    
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 2S
                    // Signed comparison of total against limit: Z set, or N different from V,
                    // means total <= limit. Example: 999 against 998 gives 1, which is neither
                    // zero nor negative, so fits stays false and 0 is returned.
                    uint temp_r0_17 = ctx.R0;
                    uint temp_r0_18 = ctx.R1;
                    uint temp_r0_19 = temp_r0_17 - temp_r0_18;
                    ctx.N = (int)(temp_r0_19) < 0;
                    ctx.Z = temp_r0_19 == 0;
                    ctx.C = temp_r0_17 >= temp_r0_18;
                    ctx.V = (int)((temp_r0_17 ^ temp_r0_18) & (temp_r0_17 ^ temp_r0_19)) < 0;
                    
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1S + 1N
                        fits = true;
                    }
                }
                
                if(fits) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // 1S
                    // The result in R0 is 1 when the total fit and 0 after any failed check.
                    ctx.R0 = 0x00000001;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 2S
                    ctx.R0 = 0x00000000;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1S + 1N
                }
                
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1); // S2 + 1N + 2I
                // Restores R4–R6. R13 has not moved since the push, because this method reserves
                // no argument area.
                uint temp_rsp_1 = ctx.R13; // POP {r4-r6}
                ctx.R4 = Memory.Read32(temp_rsp_1 + 0, 0x47084708);
                ctx.R5 = Memory.Read32(temp_rsp_1 + 4, 0x47084708);
                ctx.R6 = Memory.Read32(temp_rsp_1 + 8, 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_rsp_1, 3);
                ctx.R13 = temp_rsp_1 + 12;
                // POP {r1}
                uint temp_lr_1 = ctx.R13;
                // The return address is popped into R1, so R1 is overwritten on exit while R0
                // keeps the 0/1 result.
                ctx.R1 = Memory.Read32(temp_lr_1,0xB5F0B5F0);
                uint temp_arm_reg = ctx.R1;
                ctx.R13 = temp_lr_1 + 4;
                uint jump_temp_0 = temp_arm_reg;
                Scheduler.Cycles += CPUTiming.JumpCycles(jump_temp_0, (jump_temp_0 & 1) != 0);
                // Same exit dispatch as the other methods; the range that raises an exception here
                // is 0x0801ADA2–0x0801AE23.
                if((jump_temp_0 & ~1u) != temp_lr) {
                    if((jump_temp_0 & ~1u) >= 0x0801ADA2 && (jump_temp_0 & ~1u) <= 0x0801AE23) throw Recomp.JumpError("sub_801ADA0", 0x0801AE22, jump_temp_0);
                    Recomp.IndirectJump(ctx, jump_temp_0);
                }
            }
            /// <summary>
            /// Loops over each slot index below the value GetNumberOfFilledInventorySlots returns.
            /// For entries whose bits 16–23 equal the byte in R0, it adds a per-entry amount, and
            /// it returns the total truncated to 16 bits in R0.
            /// </summary>
            public static void sub_801AE24(RecompContext ctx) {
                uint temp_lr = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); // 3S + 1N + 1I
                if(Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // Five registers are saved, R4–R7 and the return address, in the 20 bytes below
                // the entry stack pointer.
                uint temp_rsp = ctx.R13;
                Memory.Write32(temp_rsp - 20, ctx.R4);
                Memory.Write32(temp_rsp - 16, ctx.R5);
                Memory.Write32(temp_rsp - 12, ctx.R6);
                Memory.Write32(temp_rsp - 8, ctx.R7);
                Memory.Write32(temp_rsp - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_rsp - 20, 5);
                ctx.R13 = temp_rsp - 20; // PUSH {r4-r7, lr}
                // R7 holds the byte to match, R5 the running total and R6 the slot index; they
                // start as the incoming R0, 0 and 0.
                uint temp_r12 = ctx.R0;
                uint temp_r12_1 = 0u;
                uint temp_r12_2 = temp_r12 + temp_r12_1;
                ctx.C = temp_r12_2 < temp_r12;
                ctx.V = (int)((temp_r12 ^ temp_r12_2) & (temp_r12_1 ^ temp_r12_2)) < 0;
                ctx.R7 = temp_r12_2;
                ctx.R5 = 0x00000000;
                uint temp_r12_3 = 0x00000000;
                ctx.N = (int)(temp_r12_3) < 0;
                ctx.Z = temp_r12_3 == 0;
                ctx.R6 = temp_r12_3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1S + 1N
                
                while(true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 2S
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1S + 1N
                    ctx.R14 = 134327929; // Return address
                    // The bound is fetched again on every pass, so the loop follows any change to
                    // it. A bound of 0 or below returns a total of 0 at once.
                    GetNumberOfFilledInventorySlots(ctx);
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134327928u))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 2S
                    uint temp_r12_12 = ctx.R6;
                    uint temp_r0_0 = ctx.R0;
                    uint temp_r0_11 = temp_r12_12 - temp_r0_0;
                    ctx.N = (int)(temp_r0_11) < 0;
                    ctx.V = (int)((temp_r12_12 ^ temp_r0_0) & (temp_r12_12 ^ temp_r0_11)) < 0;
                    
                    // After R6 minus the bound, N equal to V means R6 >= bound as signed numbers,
                    // which ends the loop.
                    if (ctx.N == ctx.V)
                        break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1S + 1N
                    
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2); // S3 + 4S + 1N + 2I
                    // Events are checked on every pass, so long loops still let the scheduler run.
                    if(Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    // Slot i of the 0x0203B224 array is read at pointer + 4 + i*4, the same words
                    // sub_801AE84 clears. A zero word skips the slot entirely.
                    ctx.R0 = 0x0203B224;
                    ctx.R0 = Loads.Word(ctx.R0, 0x30043004);
                    uint temp_cpsr_shift = 0x00000002u;
                    ctx.R1 = ctx.R6 << (int)temp_cpsr_shift;
                    ctx.R0 = ctx.R0 + 0x00000004;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = Loads.Word(ctx.R0, 0xD019D019);
                    uint temp_r0 = ctx.R0;
                    ctx.Z = temp_r0 == 0;
                    
                    if(ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1S + 1N
                    } else {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2); // S3 + 4S + 1N + 2I
                        // The matching entry in the 0x0203B460 array sits at pointer + i*4 with no
                        // +4 offset, reusing R1 = i*4. Its bits 16–23 are compared with R7.
                        ctx.R0 = 0x0203B460;
                        ctx.R0 = Loads.Word(ctx.R0, 0x68046804);
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R4 = Loads.Word(ctx.R0, 0x0E080E08);
                        uint temp_r12_4 = ctx.R4;
                        uint temp_r12_5 = 0x00000008u;
                        ctx.R1 = temp_r12_4 << (int)temp_r12_5;
                        uint temp_r12_6 = ctx.R1;
                        uint temp_r12_7 = 0x00000018u;
                        ctx.R0 = temp_r12_6 >> (int)temp_r12_7;
                        uint temp_r0_1 = ctx.R0;
                        uint temp_r0_2 = ctx.R7;
                        uint temp_r0_3 = temp_r0_1 - temp_r0_2;
                        ctx.N = (int)(temp_r0_3) < 0;
                        ctx.Z = temp_r0_3 == 0;
                        ctx.C = temp_r0_1 >= temp_r0_2;
                        ctx.V = (int)((temp_r0_1 ^ temp_r0_2) & (temp_r0_1 ^ temp_r0_3)) < 0;
                        
                        // A nonzero difference means the bytes differ, and the slot is skipped.
                        if(!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1S + 1N
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 2S
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1S + 1N
                            ctx.R14 = 134327891; // Return address
                            // IsThrownItem receives the matched byte in R0, which equals R7 here.
                            IsThrownItem(ctx);
                            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134327890u))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 3S
                            ctx.R0 = ctx.R0 << 24;
                            uint temp_r0_4 = ctx.R0;
                            ctx.Z = temp_r0_4 == 0;
                            
                            // A zero low byte from IsThrownItem adds 1 to the total; otherwise
                            // bits 8–15 of the entry word are added. Example: one entry adding 1
                            // and one adding 5 give a total of 6.
                            if(ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1S + 1N
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // 1S
                                ctx.R0 = ctx.R5 + 1;
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0); // 5S
                                uint temp_r12_8 = ctx.R4;
                                uint temp_r12_9 = 0x00000008u;
                                ctx.R0 = temp_r12_8 >> (int)temp_r12_9;
                                uint temp_r0_5 = 0x00000018u;
                                ctx.R0 = ctx.R0 << (int)temp_r0_5;
                                uint temp_r0_6 = 0x00000018u;
                                ctx.R0 = ctx.R0 >> (int)temp_r0_6;
                                ctx.R0 = ctx.R5 + ctx.R0;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1S + 1N
                            }
                            
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 2S
                            uint temp_cpsr_shift_0 = 0x00000010u;
                            // Shifting left and then right by 16 keeps only the low 16 bits, so
                            // the total wraps: 0xFFFF plus 1 becomes 0.
                            ctx.R0 = ctx.R0 << (int)temp_cpsr_shift_0;
                            uint temp_r0_10 = 0x00000010u;
                            ctx.R5 = ctx.R0 >> (int)temp_r0_10;
                        }
                    }
                    
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // 1S
                    // The slot index advances on every pass, whether or not the slot matched.
                    uint temp_r12_10 = ctx.R6;
                    uint temp_r12_11 = 0x00000001u;
                    uint temp_r12_13 = temp_r12_10 + temp_r12_11;
                    ctx.N = (int)(temp_r12_13) < 0;
                    ctx.Z = temp_r12_13 == 0;
                    ctx.C = temp_r12_13 < temp_r12_10;
                    ctx.V = (int)((temp_r12_10 ^ temp_r12_13) & (temp_r12_11 ^ temp_r12_13)) < 0;
                    ctx.R6 = temp_r12_13;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1); // S2 + 1S + 1N + 1I
                // The 16-bit total is copied to R0 as the return value before R4–R7 are restored.
                uint temp_r0_12 = ctx.R5;
                uint temp_r0_13 = 0u;
                uint temp_r0_14 = temp_r0_12 + temp_r0_13;
                ctx.N = (int)(temp_r0_14) < 0;
                ctx.Z = temp_r0_14 == 0;
                ctx.C = temp_r0_14 < temp_r0_12;
                ctx.V = (int)((temp_r0_12 ^ temp_r0_14) & (temp_r0_13 ^ temp_r0_14)) < 0;
                ctx.R0 = temp_r0_14;
                uint temp_rsp_2 = ctx.R13; // POP {r4-r7}
                ctx.R4 = Memory.Read32(temp_rsp_2 + 0, 0x47084708);
                ctx.R5 = Memory.Read32(temp_rsp_2 + 4, 0x47084708);
                ctx.R6 = Memory.Read32(temp_rsp_2 + 8, 0x47084708);
                ctx.R7 = Memory.Read32(temp_rsp_2 + 12, 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_rsp_2, 4);
                ctx.R13 = temp_rsp_2 + 16;
                // POP {r1}
                uint temp_lr_2 = ctx.R13;
                // Popping the return address into R1 leaves the total in R0.
                ctx.R1 = Memory.Read32(temp_lr_2,0xB510B510);
                uint temp_arm_reg_0 = ctx.R1;
                ctx.R13 = temp_lr_2 + 4;
                uint jump_temp_1 = temp_arm_reg_0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jump_temp_1, (jump_temp_1 & 1) != 0);
                if((jump_temp_1 & ~1u) != temp_lr) {
                    if((jump_temp_1 & ~1u) >= 0x0801AE26 && (jump_temp_1 & ~1u) <= 0x0801AE83) throw Recomp.JumpError("sub_801AE24", 0x0801AE82, jump_temp_1);
                    Recomp.IndirectJump(ctx, jump_temp_1);
                }
            }
            /// <summary>
            /// Writes zero to the 20 words from pointer + 4 through pointer + 80, where the pointer
            /// is the word stored at 0x0203B224. No argument registers are read.
            /// </summary>
            public static void sub_801AE84(RecompContext ctx) {
                uint temp_lr = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1); // S2 + 1S + 2N + 1I
                if(Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // Only R4 and the return address are saved; R0–R3 are used as scratch without
                // saving.
                uint temp_rsp = ctx.R13;
                Memory.Write32(temp_rsp - 8, ctx.R4);
                Memory.Write32(temp_rsp - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_rsp - 8, 2);
                ctx.R13 = temp_rsp - 8; // PUSH {r4, lr}
                ctx.R2 = 0x00000000;
                // R2 is the index, R4 the address holding the pointer, and R3 the zero to store.
                ctx.R4 = 0x0203B224;
                ctx.R3 = 0x00000000;
                
                while(true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1); // S1 + 4S + 1N + 2I
                    if(Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    // The pointer is reloaded on every pass rather than kept in a register.
                    ctx.R0 = Loads.Word(ctx.R4, 0x30043004);
                    uint temp_r12 = ctx.R2;
                    uint temp_r0 = 0x00000002u;
                    ctx.R1 = temp_r12 << (int)temp_r0;
                    ctx.R0 = ctx.R0 + 0x00000004;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // Stores zero at pointer + 4 + i*4, then increments i.
                    Memory.Write32(ctx.R0 + 0x00000000, ctx.R3);
                    ctx.R2 = ctx.R2 + 1;
                    uint temp_r2_3 = ctx.R2;
                    uint temp_r2_4 = 0x00000013u;
                    uint temp_r2_5 = temp_r2_3 - temp_r2_4;
                    ctx.N = (int)(temp_r2_5) < 0;
                    ctx.Z = temp_r2_5 == 0;
                    ctx.C = temp_r2_3 >= temp_r2_4;
                    ctx.V = (int)((temp_r2_3 ^ temp_r2_4) & (temp_r2_3 ^ temp_r2_5)) < 0;
                    
                    // Exits once i is signed-greater than 19. At i = 19 the difference is zero, so
                    // one more store runs, giving 20 stores for indices 0 through 19.
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1S + 1N
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1); // S2 + 1N + 2I
                uint temp_rsp_3 = ctx.R13; // POP {r4}
                // Restores R4; the return address is then popped into R0, so R0 holds it on exit.
                ctx.R4 = Memory.Read32(temp_rsp_3,0x47004700);
                ctx.R13 = temp_rsp_3 + 4;
                // POP {r0}
                uint temp_lr_3 = ctx.R13;
                ctx.R0 = Memory.Read32(temp_lr_3,0x00000000);
                uint temp_arm_reg_1 = ctx.R0;
                ctx.R13 = temp_lr_3 + 4;
                uint jump_temp_2 = temp_arm_reg_1;
                Scheduler.Cycles += CPUTiming.JumpCycles(jump_temp_2, (jump_temp_2 & 1) != 0);
                // Same exit dispatch as the other methods; the range that raises an exception here
                // is 0x0801AE86–0x0801AEA7.
                if((jump_temp_2 & ~1u) != temp_lr) {
                    if((jump_temp_2 & ~1u) >= 0x0801AE86 && (jump_temp_2 & ~1u) <= 0x0801AEA7) throw Recomp.JumpError("sub_801AE84", 0x0801AEA0, jump_temp_2);
                    Recomp.IndirectJump(ctx, jump_temp_2);
                }
            }
        }
    }
}
