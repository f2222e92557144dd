/*
 * Two small menu handlers. Each saves only R14, calls a helper and uses that helper's R0 result to
 * choose an action, sometimes ending in SetPartyListMenuState, before popping the return address.
 * sub_8026CF0 acts only on results 2 or 3. sub_8026D0C indexes a four-byte-entry table at
 * 0x8026d28 with results 0 to 4 and runs one of three case blocks chosen by the table entry. Both
 * share the epilogue pattern of the previous handler: an unexpected popped address inside the
 * method's own range throws JumpError, and any other unexpected address goes to
 * Recomp.IndirectJump.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.Loads;

namespace RecompiledFuncs {
    public static unsafe partial class Funcs {
        public static partial class Original {
            public static void sub_8026CF0(RecompContext ctx) {
                // Return address without its Thumb bit, used in the epilogue to tell a normal
                // return from an indirect jump.
                uint ra = ctx.R14 & 0xFFFF_FFFE;
                Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint r13 = ctx.R13;
                // Only R14 is pushed; this method keeps nothing else on the stack.
                Write32(r13 - 4, ctx.R14);
                ctx.R13 = r13 - 4;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8026cf7;
                Funcs.sub_801B410(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026cf6)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint lhs = ctx.R0;
                uint rhs = 1;
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                // Unsigned R0 <= 1, for example 0 or 1, skips all work. The nested test below also
                // skips values above 3, so only 2 and 3 reach FreeItemDescriptionWindow.
                if (!ctx.C || ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R0;
                    rhs = 3;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.C && !ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8026d03;
                        Funcs.FreeItemDescriptionWindow(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026d02)) {
                            return;
                        }
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // After the description window is freed, the menu state is set to 0x13.
                        result = 0x13;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.R0 = result;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8026d09;
                        Funcs.SetPartyListMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026d08)) {
                            return;
                        }
                    }
                }
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint sp = ctx.R13;
                // The saved R14 is popped into R0, so R0 holds the return address, not the
                // helper's result.
                ctx.R0 = Read32(sp, 0xb500b500);
                ctx.R13 = sp + 4;
                uint target = ctx.R0;
                Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & 0xFFFF_FFFE) != ra) {
                    // The guard range covers this method's addresses 0x8026cf2..0x8026d0b.
                    if ((target & 0xFFFF_FFFE) - 0x8026cf2 < 0x1a) {
                        throw Recomp.JumpError(nameof(sub_8026CF0), 0x8026d0a, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
            public static void sub_8026D0C(RecompContext ctx) {
                uint ra = ctx.R14 & 0xFFFF_FFFE;
                Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint r13 = ctx.R13;
                Write32(r13 - 4, ctx.R14);
                ctx.R13 = r13 - 4;
                // sub_801EF38 is called with R0 = 1. Its result is the switch index.
                ctx.R0 = 1;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8026d15;
                Funcs.sub_801EF38(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026d14)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint lhs = ctx.R0;
                uint rhs = 4;
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                // Unsigned results above 4 skip the table. Negative values as int are large
                // unsigned numbers, so they also skip it. Results 0 to 4 are looked up.
                if (ctx.C && !ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // Each table entry is four bytes. For example, result 2 reads the word at
                    // 0x8026d28 + 8 = 0x8026d30.
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = 0x8026d28;
                    lhs = ctx.R0;
                    rhs = ctx.R1;
                    result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R0 = result;
                    ctx.R0 = Word(ctx.R0, 0x0);
                    uint entry = ctx.R0;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    uint caseTarget = entry & 0xFFFF_FFFE;
                    // The entry is matched with its Thumb bit cleared against the three known
                    // targets. Any other entry throws SwitchError.
                    switch (caseTarget) {
                        case 0x8026d66:
                            goto L_0;
                        case 0x8026d3c:
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8026d41;
                            Funcs.sub_801F194(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026d40)) {
                                return;
                            }
                            Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 3, 2);
                            ctx.R1 = 0x203b2b8;
                            // Loads the structure pointer stored at 0x203b2b8, the same global the
                            // party-menu handler uses.
                            ctx.R1 = Word(ctx.R1, 0x00c000c0);
                            // The sub_801F194 result is stored at offset 32. It then scales by 8
                            // to pick a halfword at offset 42 in an eight-byte-stride area; for
                            // example, result 3 reads offset 24 + 42 = 66. That halfword is copied
                            // to offset 36.
                            Write32(ctx.R1 + 32, ctx.R0);
                            ctx.R0 = ctx.R0 << 3;
                            lhs = ctx.R1;
                            rhs = ctx.R0;
                            result = lhs + rhs;
                            ctx.C = result < lhs;
                            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                            ctx.R0 = result;
                            ctx.R0 = Halfword(ctx.R0 + 42, 0x20182018);
                            Write16(ctx.R1 + 36, (ushort)ctx.R0);
                            // This case finishes by setting the menu state to 24.
                            result = 24;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.R0 = result;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8026d55;
                            Funcs.SetPartyListMenuState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026d54)) {
                                return;
                            }
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_0;
                        case 0x8026d5c:
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8026d61;
                            Funcs.sub_801F214(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026d60)) {
                                return;
                            }
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // After sub_801F214, the menu state is set to 2.
                            result = 2;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.R0 = result;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8026d67;
                            Funcs.SetPartyListMenuState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026d66)) {
                                return;
                            }
                            goto L_0;
                    }
                    throw Recomp.SwitchError(nameof(sub_8026D0C), 0x8026d20, entry);
                }
            // Shared exit for every case and for results the table skips.
            L_0:;
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint sp = ctx.R13;
                ctx.R0 = Read32(sp, 0x0);
                ctx.R13 = sp + 4;
                uint target = ctx.R0;
                Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & 0xFFFF_FFFE) != ra) {
                    // Popped addresses inside 0x8026d0e..0x8026d69 that differ from the caller's
                    // return throw JumpError; other addresses go to Recomp.IndirectJump.
                    if ((target & 0xFFFF_FFFE) - 0x8026d0e < 0x5c) {
                        throw Recomp.JumpError(nameof(sub_8026D0C), 0x8026d68, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
