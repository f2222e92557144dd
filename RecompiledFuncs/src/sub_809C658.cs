/*
 * Implements small routines that act on a shared CPU register context, charging each step to
 * Scheduler.Cycles and handling pending events once the count reaches Scheduler.NextEvent. Most
 * routines read or write fields of a structure reached through the word stored at 50338664.
 * Routines that call others first push R14 below R13, set R14 to a return value before each call,
 * and check Recomp.IsUnwinding afterwards. They end by popping or reading the return target and
 * comparing it with the R14 value saved at entry. A match returns normally; a mismatch either
 * throws JumpError, if it falls inside a fixed window, or is handed to Recomp.IndirectJump.
 * sub_809C6EC feeds sub_809C6CC a value chosen from sub_8098F88's result, and sub_809C730 narrows
 * sub_809C740's result to a byte.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static unsafe partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Reads the halfword at offset 10 of the structure reached through the word at 50338664.
        /// When that value is 5 or less, it becomes an index into a word table at 134858360, and
        /// the loaded entry selects one of five groups of nullsub calls. Values above 5 skip
        /// straight to the exit.
        /// </summary>
        public static void sub_809C658(RecompContext ctx) {
            // Keeps the entry return target with bit 0 cleared, so the exit can tell a plain
            // return from one that was redirected while this routine ran.
            uint v_809C658_20 = ctx.R14 & ~1u;
            // The cycles are charged before the event check, so any event falling due within this
            // opening step is serviced before the body runs.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint v_809C65C_4 = ctx.R13;
            // Pushes R14 one word below R13. The exit pops this same slot, so any extra push added
            // to the body must be popped before that point.
            Memory.Write32(v_809C65C_4 - 4, ctx.R14);
            ctx.R13 = v_809C65C_4 - 4;
            ctx.R0 = 50338664;
            ctx.R0 = Loads.Word(ctx.R0, 671426565);
            ctx.R0 = Loads.Halfword(ctx.R0 + 10, 3627145265);
            uint v_809C65E_12 = ctx.R0;
            uint v_809C65E_16 = 5;
            // Unsigned compare with 5: C is set when R0 >= 5 and Z when R0 == 5.
            uint v_809C65E_17 = v_809C65E_12 - v_809C65E_16;
            ctx.N = (int)v_809C65E_17 < 0;
            ctx.Z = v_809C65E_17 == 0;
            ctx.C = v_809C65E_12 >= v_809C65E_16;
            ctx.V = (int)((v_809C65E_12 ^ v_809C65E_16) & (v_809C65E_12 ^ v_809C65E_17)) < 0;
            // C && !Z means R0 > 5 unsigned, so 6 and every larger value skip the table; only 0
            // through 5 index it.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Scales the index to a byte offset; for example R0 = 3 gives 12, so the word at
                // 134858372 is loaded.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134858360;
                uint v_809C670_32 = ctx.R0;
                uint v_809C670_35 = ctx.R1;
                uint v_809C670_34 = v_809C670_32 + v_809C670_35;
                ctx.N = (int)v_809C670_34 < 0;
                ctx.Z = v_809C670_34 == 0;
                // In an unsigned add, the sum wraps exactly when it comes out smaller than an
                // operand, which is how C is derived here.
                ctx.C = v_809C670_34 < v_809C670_32;
                ctx.V = (int)((v_809C670_32 ^ v_809C670_34) & (v_809C670_35 ^ v_809C670_34)) < 0;
                ctx.R0 = v_809C670_34;
                ctx.R0 = Loads.Word(ctx.R0, 0);
                uint v_809C674_41 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Bit 0 of the entry is cleared before matching, so entries with bit 0 set still
                // hit their case. Cases match the loaded value rather than the index, so several
                // indices can share a group. Any other value throws SwitchError, which reports the
                // value.
                switch (v_809C674_41 & ~1u) {
                    case 0x809C690: {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // R14 is set one above the resume value given to TryResumeAt after the
                        // call (134858389 versus 134858388), so bit 0 is set while the address
                        // part is the same.
                        ctx.R14 = 134858389u;
                        Funcs.nullsub_111(ctx);
                        // If an unwind is in progress and cannot resume at this point, the routine
                        // returns at once and the R14 pushed at entry is never popped.
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858388u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134858393u;
                        Funcs.nullsub_112(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858392u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134858397u;
                        Funcs.nullsub_113(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858396u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    case 0x809C69E: {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134858403u;
                        Funcs.nullsub_114(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858402u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134858407u;
                        Funcs.nullsub_115(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858406u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134858411u;
                        Funcs.nullsub_116(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858410u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    case 0x809C6AC: {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134858417u;
                        Funcs.nullsub_109(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858416u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134858421u;
                        Funcs.nullsub_110(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858420u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    case 0x809C6B6: {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134858427u;
                        Funcs.nullsub_107(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858426u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134858431u;
                        Funcs.nullsub_108(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858430u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // Unlike the other groups, this case adds no trailing fetch charge before
                    // break.
                    case 0x809C6C0: {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134858437u;
                        Funcs.nullsub_107(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858436u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134858441u;
                        Funcs.nullsub_108(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858440u)) {
                            return;
                        }
                        break;
                    }
                    default:
                        throw Recomp.SwitchError("sub_809C658", 0x809C66Cu, v_809C674_41);
                }
            }
            // Exit: pops the pushed R14 into R0 rather than into R14, then moves R13 back up by 4.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint v_809C6A0_62 = ctx.R13;
            uint v_809C6A0_67 = v_809C6A0_62;
            ctx.R0 = Memory.Read32(v_809C6A0_67, 3036722432);
            ctx.R13 = v_809C6A0_62 + 4;
            uint v_809C6A0_64 = ctx.R0;
            // JumpCycles is charged before the comparison, so every exit path pays it.
            Scheduler.Cycles += CPUTiming.JumpCycles(v_809C6A0_64, (v_809C6A0_64 & 1u) != 0u);
            // When the popped target matches the value saved at entry, the routine simply returns
            // to its C# caller.
            if ((v_809C6A0_64 & ~1u) != v_809C658_20) {
                // Unsigned subtraction wraps for targets below 134858330, so this single compare
                // tests the range 134858330 to 134858443. A target there throws JumpError; any
                // other goes to IndirectJump, and this routine then returns.
                if ((v_809C6A0_64 & ~1u) - 134858330u < 114u) {
                    throw Recomp.JumpError("sub_809C658", 0x809C6CA, v_809C6A0_64);
                }
                Recomp.IndirectJump(ctx, v_809C6A0_64);
                return;
            }
        }

        /// <summary>
        /// Takes a 16-bit value in R0 and compares it with the halfword at offset 8 of the
        /// structure reached through the word at 50338664. Only when they differ does it store the
        /// new value there and write 0 to the byte at offset 14. Example: stored 4 and R0 = 3 gives
        /// halfword 3 and byte 0; stored 3 leaves both fields unchanged.
        /// </summary>
        public static void sub_809C6CC(RecompContext ctx) {
            uint v_809C6CC_20 = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint v_809C6D0_4 = ctx.R13;
            Memory.Write32(v_809C6D0_4 - 4, ctx.R14);
            ctx.R13 = v_809C6D0_4 - 4;
            // Shifting left 16 and then right 16 keeps only the low 16 bits; for example 0x12345
            // becomes 0x2345 in R2.
            ctx.R0 = ctx.R0 << 16;
            ctx.R2 = ctx.R0 >> 16;
            ctx.R0 = 50338664;
            ctx.R1 = Loads.Word(ctx.R0, 1116750480);
            // R1 keeps the structure pointer, so both later stores use the same base as this read.
            ctx.R0 = Loads.Halfword(ctx.R1 + 8, 3489845250);
            uint v_809C6E0_12 = ctx.R0;
            uint v_809C6E0_17 = ctx.R2;
            uint v_809C6E0_18 = v_809C6E0_12 - v_809C6E0_17;
            ctx.N = (int)v_809C6E0_18 < 0;
            ctx.Z = v_809C6E0_18 == 0;
            ctx.C = v_809C6E0_12 >= v_809C6E0_17;
            ctx.V = (int)((v_809C6E0_12 ^ v_809C6E0_17) & (v_809C6E0_12 ^ v_809C6E0_18)) < 0;
            // Z is set only when the stored halfword equals R2 exactly.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 1, 0);
                // The zero placed in R0 is the value stored to offset 14.
                ctx.R0 = 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Memory.Write16(ctx.R1 + 8, (ushort)ctx.R2);
                Memory.Write8(ctx.R1 + 14, (byte)ctx.R0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint v_809C6F0_44 = ctx.R13;
            uint v_809C6F0_49 = v_809C6F0_44;
            // The pop lands in R0, so on return R0 holds the popped return target rather than a
            // computed value.
            ctx.R0 = Memory.Read32(v_809C6F0_49, 0);
            ctx.R13 = v_809C6F0_44 + 4;
            uint v_809C6F0_46 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(v_809C6F0_46, (v_809C6F0_46 & 1u) != 0u);
            if ((v_809C6F0_46 & ~1u) != v_809C6CC_20) {
                // The window starts at 134858446 and is 30 wide; targets inside it throw, and
                // others are redirected.
                if ((v_809C6F0_46 & ~1u) - 134858446u < 30u) {
                    throw Recomp.JumpError("sub_809C6CC", 0x809C6E4, v_809C6F0_46);
                }
                Recomp.IndirectJump(ctx, v_809C6F0_46);
                return;
            }
        }

        /// <summary>
        /// Calls sub_8098F88 and passes sub_809C6CC a value chosen from the result. A nonzero low
        /// byte passes 5. A zero low byte reads the byte at offset 12 of the structure reached
        /// through the word at 33797228, then passes 3 if that byte is nonzero or 4 if it is zero.
        /// </summary>
        public static void sub_809C6EC(RecompContext ctx) {
            uint v_809C6EC_20 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint v_809C6F0_4 = ctx.R13;
            Memory.Write32(v_809C6F0_4 - 4, ctx.R14);
            ctx.R13 = v_809C6F0_4 - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // This R14 value and the resume value below differ only in bit 0, as in every call in
            // this document.
            ctx.R14 = 134858483u;
            Funcs.sub_8098F88(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858482u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left 24 leaves only the low byte, so the compare with zero tests just those
            // 8 bits; for example 0x100 becomes 0 and takes the else path.
            ctx.R0 = ctx.R0 << 24;
            uint v_809C6FC_14 = ctx.R0;
            uint v_809C6FC_16 = 0;
            uint v_809C6FC_17 = v_809C6FC_14 - v_809C6FC_16;
            // N is not updated by this compare, so it keeps whatever the callee left in it.
            ctx.Z = v_809C6FC_17 == 0;
            ctx.C = v_809C6FC_14 >= v_809C6FC_16;
            ctx.V = (int)((v_809C6FC_14 ^ v_809C6FC_16) & (v_809C6FC_14 ^ v_809C6FC_17)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 5;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134858527u;
                Funcs.sub_809C6CC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858526u)) {
                    return;
                }
            } else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                ctx.R0 = 33797228;
                ctx.R0 = Loads.Word(ctx.R0, 671098880);
                // A single byte is read, so only values 0 to 255 reach the compare.
                ctx.R0 = Memory.Read8(ctx.R0 + 12, 3506884870);
                uint v_809C70E_34 = ctx.R0;
                uint v_809C70E_35 = 0;
                uint v_809C70E_36 = v_809C70E_34 - v_809C70E_35;
                ctx.Z = v_809C70E_36 == 0;
                ctx.C = v_809C70E_34 >= v_809C70E_35;
                ctx.V = (int)((v_809C70E_34 ^ v_809C70E_35) & (v_809C70E_34 ^ v_809C70E_36)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 3;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134858519u;
                    Funcs.sub_809C6CC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858518u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 4;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134858505u;
                    Funcs.sub_809C6CC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858504u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint v_809C722_20 = ctx.R13;
            uint v_809C722_25 = v_809C722_20;
            // Pops the pushed R14 into R0, so sub_809C6CC's R0 does not survive the return.
            ctx.R0 = Memory.Read32(v_809C722_25, 0);
            ctx.R13 = v_809C722_20 + 4;
            uint v_809C722_22 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(v_809C722_22, (v_809C722_22 & 1u) != 0u);
            if ((v_809C722_22 & ~1u) != v_809C6EC_20) {
                // The window covers targets 134858478 to 134858529.
                if ((v_809C722_22 & ~1u) - 134858478u < 52u) {
                    throw Recomp.JumpError("sub_809C6EC", 0x809C720, v_809C722_22);
                }
                Recomp.IndirectJump(ctx, v_809C722_22);
                return;
            }
        }

        /// <summary>
        /// Leaf routine with no push. It loads the halfword at offset 8 of the structure reached
        /// through the word at 50338664 into R0, which is the field that sub_809C6CC compares and
        /// writes.
        /// </summary>
        public static void sub_809C724(RecompContext ctx) {
            uint v_809C724_0 = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = 50338664;
            ctx.R0 = Loads.Word(ctx.R0, 1198540656);
            ctx.R0 = Loads.Halfword(ctx.R0 + 8, 459807592);
            // With no stack frame, the exit target is the live R14; it matches the saved entry
            // value unless something changed R14 during the body.
            uint v_809C724_page_exit = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(v_809C724_page_exit, (v_809C724_page_exit & 1u) != 0u);
            if ((v_809C724_page_exit & ~1u) != v_809C724_0) {
                if ((v_809C724_page_exit & ~1u) - 134858534u < 10u) {
                    throw Recomp.JumpError("sub_809C724", 0x809C72A, v_809C724_page_exit);
                }
                Recomp.IndirectJump(ctx, v_809C724_page_exit);
                return;
            }
        }

        /// <summary>
        /// Calls sub_809C740 and returns its R0 reduced to the low 8 bits. The pushed R14 is popped
        /// into R1, so the result in R0 survives the exit.
        /// </summary>
        public static void sub_809C730(RecompContext ctx) {
            uint v_809C730_20 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint v_809C734_4 = ctx.R13;
            Memory.Write32(v_809C734_4 - 4, ctx.R14);
            ctx.R13 = v_809C734_4 - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134858551u;
            Funcs.sub_809C740(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858550u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = ctx.R0 << 24;
            // Shifting left 24 and then right 24 keeps the low byte; for example 0x1FF becomes
            // 0xFF.
            uint v_809C738_15 = ctx.R0 >> 24;
            ctx.N = (int)v_809C738_15 < 0;
            ctx.Z = v_809C738_15 == 0;
            // C takes bit 23 of the shifted value, which is the last bit dropped by the 24-bit
            // right shift.
            ctx.C = (ctx.R0 & 0x800000u) != 0;
            ctx.R0 = v_809C738_15;
            uint v_809C738_18 = ctx.R13;
            uint v_809C738_24 = v_809C738_18;
            ctx.R1 = Memory.Read32(v_809C738_24, 0);
            ctx.R13 = v_809C738_18 + 4;
            uint v_809C738_20 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(v_809C738_20, (v_809C738_20 & 1u) != 0u);
            if ((v_809C738_20 & ~1u) != v_809C730_20) {
                // The window covers 134858546 to 134858557.
                if ((v_809C738_20 & ~1u) - 134858546u < 12u) {
                    throw Recomp.JumpError("sub_809C730", 0x809C73C, v_809C738_20);
                }
                Recomp.IndirectJump(ctx, v_809C738_20);
                return;
            }
        }

        /// <summary>
        /// Returns 1 in R0 when the word at offset 0 of the structure reached through the word at
        /// 50338664 is zero, and 0 otherwise. The pop goes into R1, so R0 carries this result back.
        /// </summary>
        public static void sub_809C740(RecompContext ctx) {
            uint v_809C740_20 = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint v_809C744_4 = ctx.R13;
            Memory.Write32(v_809C744_4 - 4, ctx.R14);
            ctx.R13 = v_809C744_4 - 4;
            ctx.R0 = 50338664;
            ctx.R0 = Loads.Word(ctx.R0, 671098880);
            // The second load reads offset 0 of the pointer fetched just before it.
            ctx.R0 = Loads.Word(ctx.R0, 3489910787);
            uint v_809C750_12 = ctx.R0;
            uint v_809C750_13 = 0;
            uint v_809C750_14 = v_809C750_12 - v_809C750_13;
            ctx.Z = v_809C750_14 == 0;
            ctx.C = v_809C750_12 >= v_809C750_13;
            ctx.V = (int)((v_809C750_12 ^ v_809C750_13) & (v_809C750_12 ^ v_809C750_14)) < 0;
            // Z is set only for an exact zero word, so any nonzero value, including ones with only
            // high bits set, returns 0.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 1;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint v_809C75E_34 = ctx.R13;
            uint v_809C75E_39 = v_809C75E_34;
            ctx.R1 = Memory.Read32(v_809C75E_39, 0);
            ctx.R13 = v_809C75E_34 + 4;
            uint v_809C75E_36 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(v_809C75E_36, (v_809C75E_36 & 1u) != 0u);
            if ((v_809C75E_36 & ~1u) != v_809C740_20) {
                // The window covers 134858562 to 134858585.
                if ((v_809C75E_36 & ~1u) - 134858562u < 24u) {
                    throw Recomp.JumpError("sub_809C740", 0x809C758, v_809C75E_36);
                }
                Recomp.IndirectJump(ctx, v_809C75E_36);
                return;
            }
        }

        /// <summary>
        /// Only charges one fetch, services due events and returns through the live R14. Unlike the
        /// other routines, it has no window check, so any mismatched target goes directly to
        /// IndirectJump.
        /// </summary>
        public static void nullsub_104(RecompContext ctx) {
            uint v_809C75E_0 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint v_809C75E_page_exit = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(v_809C75E_page_exit, (v_809C75E_page_exit & 1u) != 0u);
            if ((v_809C75E_page_exit & ~1u) != v_809C75E_0) {
                Recomp.IndirectJump(ctx, v_809C75E_page_exit);
                return;
            }
        }

        /// <summary>
        /// Writes 1 to the byte at offset 14 of the structure reached through the word at 50338664.
        /// sub_809C6CC writes 0 to the byte at that offset whenever it changes the halfword at
        /// offset 8.
        /// </summary>
        public static void sub_809C760(RecompContext ctx) {
            uint v_809C760_0 = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = 50338664;
            ctx.R1 = Loads.Word(ctx.R0, 1938322312);
            ctx.R0 = 1;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            // Only the low byte of R0 is stored, and R0 itself stays 1 on return.
            Memory.Write8(ctx.R1 + 14, (byte)ctx.R0);
            uint v_809C770_page_exit = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(v_809C770_page_exit, (v_809C770_page_exit & 1u) != 0u);
            if ((v_809C770_page_exit & ~1u) != v_809C760_0) {
                // The window covers 134858594 to 134858607; other targets are redirected through
                // IndirectJump.
                if ((v_809C770_page_exit & ~1u) - 134858594u < 14u) {
                    throw Recomp.JumpError("sub_809C760", 0x809C768, v_809C770_page_exit);
                }
                Recomp.IndirectJump(ctx, v_809C770_page_exit);
                return;
            }
        }
    }
}
