/*
 * Two recompiled routines that update emulated CPU registers, flags and stack memory in the order
 * of the instructions they mirror, and charge ROM fetch costs to the shared Cycles counter as they
 * go. sub_8087848 saves registers and looks up the leader and an entity. It starts music, runs a
 * level-up path or a faint path depending on one byte, repositions with camera coordinates and
 * copies a monster name. HandleMoltresBossFaint checks two byte-sized arguments and, on one exact
 * combination, sets a cutscene flag and writes a byte. Both return by popping a saved address and
 * comparing it to the caller's.
 */
using System;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Register use follows the callees: R0–R3 carry arguments and results, R5 holds the
            /// leader result and R4 the entity or camera X. R13 is the emulated stack pointer, and
            /// every call sets R14 to the resume address plus one before invoking.
            /// </summary>
            public static void sub_8087848(RecompContext ctx) {
                // Caller's return address with bit 0 cleared, kept so the popped address can later
                // be checked against it.
                ulong _return = ctx.R14 & ~(ulong)(1U);
                // Entry fetch cost is charged first; if that pushes Cycles to or past NextEvent,
                // pending events are serviced before any register work.
                Cycles += ROMFetch(2, 1, 1, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4, R5, R6 and R14 as four words at the new stack top, 16 bytes in all,
                // lowest address first.
                ctx.R13 -= 16;
                Write32(ctx.R13 + (uint)(0), ctx.R4);
                Write32(ctx.R13 + (uint)(4), ctx.R5);
                Write32(ctx.R13 + (uint)(8), ctx.R6);
                Write32(ctx.R13 + (uint)(12), ctx.R14);
                Cycles -= SequentialSaving(ctx.R13, 4);
                // An extra 4-byte slot below the saved registers; the level-up path stores a stack
                // argument there.
                ctx.R13 = ctx.R13 - 4;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Each call site stores the resume address with bit 0 set, while TryResumeAt is
                // given the same address with bit 0 clear (134772817 here, 134772816 below).
                ctx.R14 = 134772817;
                Funcs.CutsceneGetLeader(ctx);
                // If the runtime is unwinding and cannot resume at this point, the routine returns
                // immediately and the remaining steps never run; every later call site repeats
                // this check.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772816)) {
                    return;
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                uint op_0 = ctx.R0;
                uint op_1 = (uint)(0);
                uint op_R = op_0 + op_1;
                ctx.C = op_R < op_0;
                ctx.V = (Int32)((op_0 ^ op_R) & (op_1 ^ op_R)) < 0;
                // Moving through an add of zero leaves R5 equal to the leader result; the carry
                // and overflow computed this way always come out clear.
                ctx.R5 = op_R;
                // The argument 9 is passed to GetEntityFromMonsterBehavior, whose result is kept
                // in R4 for the later calls.
                uint op_2 = (uint)(9);
                ctx.N = (Int32)((op_2)) < 0;
                ctx.Z = (op_2) == 0;
                ctx.R0 = op_2;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134772825;
                Funcs.GetEntityFromMonsterBehavior(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772824)) {
                    return;
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                uint op_3 = ctx.R0;
                uint op_4 = (uint)(0);
                uint op_R0 = op_3 + op_4;
                ctx.C = op_R0 < op_3;
                ctx.V = (Int32)((op_3 ^ op_R0) & (op_4 ^ op_R0)) < 0;
                ctx.R4 = op_R0;
                // 38 is the argument for DungeonStartNewBGM.
                uint op_5 = (uint)(38);
                ctx.N = (Int32)((op_5)) < 0;
                ctx.Z = (op_5) == 0;
                ctx.R0 = op_5;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134772833;
                Funcs.DungeonStartNewBGM(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772832)) {
                    return;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134772837;
                Funcs.sub_80854D4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772836)) {
                    return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint op_6 = (uint)(6);
                ctx.N = (Int32)((op_6)) < 0;
                ctx.Z = (op_6) == 0;
                ctx.R0 = op_6;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134772843;
                Funcs.sub_8085930(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772842)) {
                    return;
                }
                Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
                // R6 receives a code address here; the same R6 value is what _call_via_r6 is
                // reached through on the level-up path.
                ctx.R6 = 134769213;
                uint op_7 = ctx.R6;
                uint op_8 = (uint)(0);
                uint op_R1 = op_7 + op_8;
                ctx.N = (Int32)((op_R1)) < 0;
                ctx.Z = (op_R1) == 0;
                ctx.C = op_R1 < op_7;
                ctx.V = (Int32)((op_7 ^ op_R1) & (op_8 ^ op_R1)) < 0;
                ctx.R0 = op_R1;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134772851;
                Funcs.sub_80855E4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772850)) {
                    return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // 146 is passed to sub_8086AE4, and only the low byte of its result is tested
                // afterwards.
                uint op_9 = (uint)(146);
                ctx.N = (Int32)((op_9)) < 0;
                ctx.Z = (op_9) == 0;
                ctx.R0 = op_9;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134772857;
                Funcs.sub_8086AE4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772856)) {
                    return;
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // The left shift by 24 followed by a logical right shift by 24 keeps only the low
                // byte, zero-extended. For example, 0x1234 becomes 0x34, and 0x100 becomes 0,
                // which takes the first branch.
                ctx.R0 = ctx.R0 << 24;
                ctx.R1 = ctx.R0 >> 24;
                uint op_10 = ctx.R1;
                ctx.Z = (op_10) == 0;
                // A zero low byte selects the LevelUpTarget path; any other value selects
                // HandleFaint_Async.
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 2 + ROMFetch(5, 1, 2, 1, 2);
                    ctx.R0 = 135223246;
                    ctx.R3 = 0;
                    // R2 is a sign-extended halfword loaded from the fixed address in R0, with R3
                    // as a zero offset.
                    ctx.R2 = SignedHalfword(ctx.R0 + ctx.R3, 471866400);
                    // R1 is known to be zero here, so the stack argument slot receives 0.
                    Write32(ctx.R13 + (uint)(0), ctx.R1);
                    // LevelUpTarget gets the entity in both R0 and R1, the loaded halfword in R2
                    // and 0 in R3.
                    ctx.R0 = ctx.R4;
                    uint op_11 = ctx.R4;
                    uint op_12 = (uint)(0);
                    uint op_R2 = op_11 + op_12;
                    ctx.C = op_R2 < op_11;
                    ctx.V = (Int32)((op_11 ^ op_R2) & (op_12 ^ op_R2)) < 0;
                    ctx.R1 = op_R2;
                    uint op_13 = (uint)(0);
                    ctx.N = (Int32)((op_13)) < 0;
                    ctx.Z = (op_13) == 0;
                    ctx.R3 = op_13;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134772903;
                    Funcs.LevelUpTarget(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772902)) {
                        return;
                    }
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    // SetFacingDirection is then called with the entity and direction 0.
                    uint op_14 = ctx.R4;
                    uint op_15 = (uint)(0);
                    uint op_R3 = op_14 + op_15;
                    ctx.C = op_R3 < op_14;
                    ctx.V = (Int32)((op_14 ^ op_R3) & (op_15 ^ op_R3)) < 0;
                    ctx.R0 = op_R3;
                    uint op_16 = (uint)(0);
                    ctx.N = (Int32)((op_16)) < 0;
                    ctx.Z = (op_16) == 0;
                    ctx.R1 = op_16;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134772911;
                    Funcs.SetFacingDirection(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772910)) {
                        return;
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // The entity goes in R0 for the call made through R6.
                    uint op_17 = ctx.R4;
                    uint op_18 = (uint)(0);
                    uint op_R4 = op_17 + op_18;
                    ctx.N = (Int32)((op_R4)) < 0;
                    ctx.Z = (op_R4) == 0;
                    ctx.C = op_R4 < op_17;
                    ctx.V = (Int32)((op_17 ^ op_R4) & (op_18 ^ op_R4)) < 0;
                    ctx.R0 = op_R4;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134772917;
                    Funcs._call_via_r6(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772916)) {
                        return;
                    }
                } else {
                    Cycles += ROMFetch(6, 0, 0, 0, 0);
                    // 135 shifted left by 2 gives 540, the second argument to HandleFaint_Async;
                    // R2 is 0.
                    ctx.R1 = 135;
                    ctx.R1 = ctx.R1 << 2;
                    uint op_40 = ctx.R4;
                    uint op_41 = (uint)(0);
                    uint op_R10 = op_40 + op_41;
                    ctx.C = op_R10 < op_40;
                    ctx.V = (Int32)((op_40 ^ op_R10) & (op_41 ^ op_R10)) < 0;
                    ctx.R0 = op_R10;
                    uint op_42 = (uint)(0);
                    ctx.N = (Int32)((op_42)) < 0;
                    ctx.Z = (op_42) == 0;
                    ctx.R2 = op_42;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134772877;
                    Funcs.HandleFaint_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772876)) {
                        return;
                    }
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += 2 + ROMFetch(2, 0, 3, 0, 2);
                ctx.R1 = 4;
                // Both paths join here. R0 becomes the sign-extended halfword at the leader result
                // plus 4.
                ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 570827270);
                uint op_19 = ctx.R0;
                uint op_20 = (uint)(5);
                // Subtracts 5. The loaded value is sign-extended but compared unsigned, so the
                // carry follows unsigned order; R0 then holds the difference.
                uint op_R5 = op_19 - op_20;
                ctx.C = op_19 >= op_20;
                ctx.V = (Int32)((op_19 ^ op_20) & (op_19 ^ op_R5)) < 0;
                ctx.R0 = op_R5;
                uint op_21 = (uint)(6);
                ctx.N = (Int32)((op_21)) < 0;
                ctx.Z = (op_21) == 0;
                ctx.R2 = op_21;
                // R1 is the sign-extended halfword at the leader result plus 6, so sub_8085860
                // receives those two halfwords, the first reduced by 5.
                ctx.R1 = SignedHalfword(ctx.R5 + ctx.R2, 4291821519);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134772931;
                Funcs.sub_8085860(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772930)) {
                    return;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134772935;
                Funcs.GetCameraXPos(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772934)) {
                    return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Camera X is saved in R4 because the GetCameraYPos call overwrites R0.
                uint op_22 = ctx.R0;
                uint op_23 = (uint)(0);
                uint op_R6 = op_22 + op_23;
                ctx.N = (Int32)((op_R6)) < 0;
                ctx.Z = (op_R6) == 0;
                ctx.C = op_R6 < op_22;
                ctx.V = (Int32)((op_22 ^ op_R6) & (op_23 ^ op_R6)) < 0;
                ctx.R4 = op_R6;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134772941;
                Funcs.GetCameraYPos(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772940)) {
                    return;
                }
                Cycles += 1 + ROMFetch(5, 1, 1, 0, 1);
                ctx.R1 = ctx.R0;
                // Adding 4294963200 wraps around in 32 bits, so R1 becomes camera Y minus 4096.
                // For example, Y = 10000 gives 5904.
                ctx.R3 = 4294963200;
                ctx.R1 = ctx.R1 + ctx.R3;
                uint op_24 = ctx.R4;
                uint op_25 = (uint)(0);
                uint op_R7 = op_24 + op_25;
                ctx.N = (Int32)((op_R7)) < 0;
                ctx.Z = (op_R7) == 0;
                ctx.C = op_R7 < op_24;
                ctx.V = (Int32)((op_24 ^ op_R7) & (op_25 ^ op_R7)) < 0;
                ctx.R0 = op_R7;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134772953;
                // sub_803F878 receives camera X in R0 and the adjusted camera Y in R1.
                Funcs.sub_803F878(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772952)) {
                    return;
                }
                Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
                ctx.R0 = 33742904;
                uint op_26 = (uint)(146);
                ctx.N = (Int32)((op_26)) < 0;
                ctx.Z = (op_26) == 0;
                ctx.R1 = op_26;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134772961;
                // CopyMonsterNameToBuffer receives a fixed buffer address in R0 and 146 in R1.
                Funcs.CopyMonsterNameToBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772960)) {
                    return;
                }
                Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                // Releases the 4-byte argument slot before restoring registers, which mirrors the
                // prologue order.
                ctx.R13 = ctx.R13 + 4;
                uint op_27 = ctx.R13;
                // Restores R4, R5 and R6 from the pushed block.
                ctx.R4 = Read32(op_27 + 0, 1191200512);
                ctx.R5 = Read32(op_27 + 4, 1191200512);
                ctx.R6 = Read32(op_27 + 8, 1191200512);
                Cycles -= SequentialSaving(op_27, 3);
                ctx.R13 = op_27 + 12;
                uint op_28 = ctx.R13;
                // The saved R14 is popped into R0 and used as the return target, so R0 does not
                // keep the last call's result.
                ctx.R0 = Read32(op_28, 1473140686);
                ctx.R13 = op_28 + 4;
                uint op_29 = ctx.R0;
                Cycles += JumpCycles(op_29, (op_29 & 1U) != 0);
                // A normal return matches _return and simply falls out of the method. Any other
                // target is dispatched indirectly.
                if ((op_29 & ~(uint)(1U)) != _return) {
                    // The unsigned subtraction wraps for addresses below the start, so one
                    // comparison checks both bounds of this routine's range, which is 170 bytes
                    // wide. A target there cannot be entered as a separate function, so it raises
                    // JumpError.
                    if ((op_29 & ~(uint)(1U)) - 134772810 < (134772980 - 134772810)) {
                        throw Recomp.JumpError("sub_8087848", 134772966, op_29);
                    }
                    Recomp.IndirectJump(ctx, op_29);
                }
            }
            
            /// <summary>
            /// Arguments arrive in R0 and R1, and only their low bytes count. Only R14 is saved,
            /// and no value is returned in R0.
            /// </summary>
            public static void HandleMoltresBossFaint(RecompContext ctx) {
                ulong _return = ctx.R14 & ~(ulong)(1U);
                Cycles += ROMFetch(8, 1, 1, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint op_30 = ctx.R13;
                Write32(op_30 - 4, ctx.R14);
                ctx.R13 = op_30 - 4;
                // Zero-extends R0 to its low byte.
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                // Together with the next lines this computes (R1 + 246) mod 256. Doing the add in
                // the top byte discards the carry out of bit 31, and the right shift brings the
                // byte back down.
                ctx.R1 = ctx.R1 << 24;
                ctx.R2 = 246;
                ctx.R2 = ctx.R2 << 24;
                ctx.R1 = ctx.R1 + ctx.R2;
                ctx.R1 = ctx.R1 >> 24;
                uint op_31 = ctx.R1;
                uint op_32 = (uint)(2);
                uint op_R8 = op_31 - op_32;
                ctx.N = (Int32)((op_R8)) < 0;
                ctx.Z = (op_R8) == 0;
                ctx.C = op_31 >= op_32;
                ctx.V = (Int32)((op_31 ^ op_32) & (op_31 ^ op_R8)) < 0;
                // The unsigned test "greater than 2" skips all work. Only R1 low bytes 10, 11 and
                // 12 pass: 10 + 246 = 256 gives 0, 11 gives 1 and 12 gives 2. Any other byte, for
                // example 9 (which gives 255), exits.
                if (ctx.C && !ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint op_33 = ctx.R0;
                    uint op_34 = (uint)(9);
                    uint op_R9 = op_33 - op_34;
                    ctx.N = (Int32)((op_R9)) < 0;
                    ctx.Z = (op_R9) == 0;
                    ctx.C = op_33 >= op_34;
                    ctx.V = (Int32)((op_33 ^ op_34) & (op_33 ^ op_R9)) < 0;
                    // The second condition is an R0 low byte of exactly 9; otherwise nothing is
                    // done.
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // SetTempCutsceneFlag is called with 7.
                        uint op_35 = (uint)(7);
                        ctx.N = (Int32)((op_35)) < 0;
                        ctx.Z = (op_35) == 0;
                        ctx.R0 = op_35;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134773011;
                        Funcs.SetTempCutsceneFlag(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773010)) {
                            return;
                        }
                        Cycles += 2 + ROMFetch(1, 2, 1, 1, 1);
                        // R1 is the word loaded from a fixed address, and the byte 1 is then
                        // stored at that word plus 2.
                        ctx.R0 = 33797144;
                        ctx.R1 = Word(ctx.R0, 1887989896);
                        uint op_36 = (uint)(1);
                        ctx.N = (Int32)((op_36)) < 0;
                        ctx.Z = (op_36) == 0;
                        ctx.R0 = op_36;
                        Write8(ctx.R1 + (uint)(2), (byte)ctx.R0);
                    }
                }
                // Pops the saved return address into R0 and returns through it, the same way
                // sub_8087848 does.
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                uint op_37 = ctx.R13;
                ctx.R0 = Read32(op_37, 0);
                ctx.R13 = op_37 + 4;
                uint op_38 = ctx.R0;
                Cycles += JumpCycles(op_38, (op_38 & 1U) != 0);
                if ((op_38 & ~(uint)(1U)) != _return) {
                    // Targets inside this routine's own 46-byte range raise JumpError. Other
                    // mismatching targets go through IndirectJump.
                    if ((op_38 & ~(uint)(1U)) - 134772982 < (134773028 - 134772982)) {
                        throw Recomp.JumpError("HandleMoltresBossFaint", 134773020, op_38);
                    }
                    Recomp.IndirectJump(ctx, op_38);
                }
            }
        }
    }
}
