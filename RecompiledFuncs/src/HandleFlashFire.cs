/*
 * Walks a table of twenty entity pointers. For each entity that EntityIsValid accepts and whose
 * linked record has a nonzero byte at offset 338, it clears that byte and calls ActivateFlashFire
 * with the entity. R4, R5 and the return address are pushed on the emulated stack at entry, so R5
 * (the loop index) and R4 (the current entity) survive the calls. Cycle costs are added to
 * Scheduler.Cycles throughout, and pending events are handled whenever the count reaches
 * NextEvent. On exit the saved registers are popped and control goes to the popped return address.
 */
namespace RecompiledFuncs {
    using AGBModern;
    using LibRecomp;
    using System;

    public static partial class Funcs {
        public static partial class Original {
            public static void HandleFlashFire(RecompContext ctx) {
                // Caller's return address with bit 0 cleared, kept so the exit can tell whether
                // the popped address is a plain return to the caller.
                uint r14_4 = ctx.R14 & 4294967294U;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4, R5 and R14 into a 12-byte frame below SP, lowest address first;
                // SequentialSaving then takes cycles back off for the three consecutive writes.
                uint r12_232 = ctx.R13;
                uint v_10627 = (r12_232 - 12);
                Memory.Write32(v_10627, ctx.R4);
                Memory.Write32((v_10627 + 4), ctx.R5);
                Memory.Write32((v_10627 + 8), ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(v_10627, 3);
                ctx.R13 = (r12_232 - 12);
                ctx.R5 = 0U;
                while (true) {
                    Scheduler.Cycles += (4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3));
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // Table base is read from a fixed address; entry address = base + 79308 +
                    // R5*4, so R5 = 3 reads base + 79320.
                    ctx.R0 = 33797144U;
                    ctx.R0 = Loads.Word(ctx.R0, 1242515983U);
                    ctx.R1 = (ctx.R5 << 2);
                    ctx.R2 = 79308U;
                    ctx.R0 = (ctx.R0 + ctx.R2);
                    ctx.R0 = (ctx.R0 + ctx.R1);
                    ctx.R4 = Loads.Word(ctx.R0, 4157732817U);
                    // Adding zero is a flag-setting move of R4 into R0: N and Z follow the
                    // pointer, while C and V always end up false.
                    uint r0_107 = ctx.R4;
                    uint r1_137 = 0U;
                    uint r0_108 = (r0_107 + r1_137);
                    ctx.N = ((int)(r0_108) < 0);
                    ctx.Z = (r0_108 == 0U);
                    ctx.C = (r0_108 < r0_107);
                    ctx.V = (((int)(((r0_107 ^ r0_108) & (r1_137 ^ r0_108))) < 0));
                    ctx.R0 = r0_108;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Return address for EntityIsValid. If an unwind is in progress and resuming
                    // at the same address with bit 0 cleared fails, the function returns at once
                    // without popping its frame.
                    ctx.R14 = 134690341U;
                    Funcs.EntityIsValid(ctx);
                    if ((Recomp.IsUnwinding && !Recomp.TryResumeAt(134690340U))) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting by 24 keeps only the low byte of the result, so 0x100 counts as
                    // false and 0x101 as true.
                    ctx.R0 = (ctx.R0 << 24);
                    uint r0_111 = ctx.R0;
                    ctx.Z = (r0_111 == 0U);
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += (2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2));
                        // Word at R4 + 112 points to a record; 169 << 1 gives offset 338 for the
                        // flag byte.
                        ctx.R0 = Loads.Word((ctx.R4 + 112U), 5374034U);
                        ctx.R2 = 169U;
                        ctx.R2 = (ctx.R2 << 1);
                        ctx.R1 = (ctx.R0 + ctx.R2);
                        ctx.R0 = Memory.Read8(ctx.R1, 3490041861U);
                        uint r0_118 = ctx.R0;
                        ctx.Z = (r0_118 == 0U);
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                            // Byte is zeroed before ActivateFlashFire runs, and R0 and R1 both
                            // hold the entity pointer for that call.
                            ctx.R0 = 0U;
                            Memory.Write8(ctx.R1, ((byte)(ctx.R0)));
                            ctx.R0 = ctx.R4;
                            uint r0_123 = ctx.R4;
                            uint r1_138 = 0U;
                            uint r0_124 = (r0_123 + r1_138);
                            ctx.N = ((int)(r0_124) < 0);
                            ctx.Z = (r0_124 == 0U);
                            ctx.C = (r0_124 < r0_123);
                            ctx.V = (((int)(((r0_123 ^ r0_124) & (r1_138 ^ r0_124))) < 0));
                            ctx.R1 = r0_124;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134690373U;
                            Funcs.ActivateFlashFire(ctx);
                            if ((Recomp.IsUnwinding && !Recomp.TryResumeAt(134690372U))) {
                                return;
                            }
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Loop repeats while R5 <= 19 signed (Z or N != V), so the body runs for R5 =
                    // 0 through 19 and exits when R5 reaches 20.
                    ctx.R5 = (ctx.R5 + 1);
                    uint r1_145 = ctx.R5;
                    uint r0_140 = 19U;
                    uint r0_141 = (r1_145 - r0_140);
                    ctx.N = ((int)(r0_141) < 0);
                    ctx.Z = (r0_141 == 0U);
                    ctx.C = (r1_145 >= r0_140);
                    ctx.V = (((int)(((r1_145 ^ r0_140) & (r1_145 ^ r0_141))) < 0));
                    if ((ctx.Z || (ctx.N != ctx.V))) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        continue;
                    }
                    break;
                }
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1));
                // Pops R4 and R5, then pops the saved return address into R0, leaving SP 12 bytes
                // higher, back at its entry value.
                uint r13_234 = ctx.R13;
                uint r1_149 = r13_234;
                ctx.R4 = Memory.Read32(r1_149, 1191200512U);
                ctx.R5 = Memory.Read32((r1_149 + 4U), 1191200512U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r1_149, 2);
                ctx.R13 = (r13_234 + 8U);
                uint r13_236 = ctx.R13;
                uint r2_141 = r13_236;
                ctx.R0 = Memory.Read32(r2_141, 3021517848U);
                ctx.R13 = (r13_236 + 4U);
                uint r0_210 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(r0_210, ((r0_210 & 0x1U) != 0U));
                // Matching the entry return address ignoring bit 0 means a normal return. A target
                // within 74 bytes of 134690318 throws the error from JumpError; any other target
                // goes through IndirectJump.
                if (((r0_210 & 4294967294U) != r14_4)) {
                    if ((((r0_210 & 4294967294U) - 134690318U) < 74U)) {
                        throw Recomp.JumpError("HandleFlashFire", 134690382U, r0_210);
                    }
                    Recomp.IndirectJump(ctx, r0_210);
                }
            }
        }
    }
}
