/*
 * Converts between several dungeon id forms and reads values from fixed ROM addresses. It does
 * this by running register-level code against a RecompContext, whose R0–R14 and N/Z/C/V fields
 * model the CPU. Each method charges cycles to Scheduler.Cycles, lets Recomp.HandleEvents run once
 * the count reaches Scheduler.NextEvent, and takes its argument in R0. Methods that call others
 * push R14 at R13 before overwriting it with a return address, and pop it back at the end; leaf
 * methods jump straight back through R14. GetRescueDungeonInfo and
 * ScriptDungeonIDToRescueDungeonID build on RescueDungeonToScriptDungeonId and
 * GetScriptDungeonInfo, while sub_80A2668 and sub_80A26CC shift ids by 55 in opposite directions.
 * Every method ends by comparing its jump target with the caller's R14 and returns normally on a
 * match.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Sign-extends the low halfwords of R0 and R1 and passes them to sub_809AC18, keeping R14
        /// on the stack across the call.
        /// </summary>
        public static void sub_80A2598(RecompContext ctx) {
            // The caller's return address with bit 0 cleared. The final jump is compared against
            // it, so a normal return ends the C# method instead of dispatching elsewhere.
            uint targetReturn = ctx.R14 & ~1u;
            // Entry fetch cycles are charged first, then pending scheduler events are handled
            // before any register changes.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R14 one word below R13 so the call below can overwrite R14; the matching pop
            // follows the call.
            uint ptr_0086 = ctx.R13;
            Memory.Write32(ptr_0086 - 4, ctx.R14);
            ctx.R13 = ptr_0086 - 4;
            // A shift left by 16 followed by an arithmetic shift right by 16 sign-extends the low
            // halfword, e.g. 0x0001FFFE becomes 0xFFFFFFFE (-2).
            ctx.R1 = ctx.R1 << 16;
            ctx.R1 = (uint)((int)(ctx.R1) >> 16);
            ctx.R0 = ctx.R0 << 16;
            uint tmp_0087 = (uint)((int)(ctx.R0) >> 16);
            ctx.N = (int)(tmp_0087) < (int)(0);
            ctx.Z = (uint)(tmp_0087) == (uint)(0);
            // C takes bit 15 of the shifted value, the last bit an arithmetic shift by 16 pushes
            // out. The shift left by 16 cleared those bits, so C is always false here.
            ctx.C = (ctx.R0 & (1U << (32 - 17))) != 0;
            ctx.R0 = tmp_0087;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The callee's return address carries bit 0 set, as the BX convention expects for
            // Thumb state; TryResumeAt is given the same address without that bit.
            ctx.R14 = 0x80A25A7;
            Funcs.sub_809AC18(ctx);
            // If an unwind is in progress and execution cannot resume at this call's return point,
            // the method leaves at once without popping the stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A25A6)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint ptr_0088 = ctx.R13;
            // Pops the saved R14 into R0 and restores R13; this popped word becomes the jump
            // target below.
            ctx.R0 = Memory.Read32(ptr_0088, 0x00000000);
            ctx.R13 = ptr_0088 + 4;
            uint destination = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(destination, (destination & 1) != 0);
            // A matching target is the normal return. A target inside this method's own address
            // range cannot be handled and throws, and anything else goes through IndirectJump.
            if ((destination & ~1u) != targetReturn) {
                if ((destination & ~1u) >= 0x80A259A && (destination & ~1u) < 0x80A25AA) {
                    throw Recomp.JumpError("sub_80A2598", 0x80A25A8, destination);
                } else {
                    Recomp.IndirectJump(ctx, destination);
                }
            }
        }

        /// <summary>
        /// Returns the 16-bit value in R0 unchanged when sub_8098F88 gives a nonzero low byte.
        /// Otherwise, the checks against 0x32, the two CheckQuest calls and the test against 1 can
        /// replace it.
        /// </summary>
        public static void GroundScriptModifyBGM(RecompContext ctx) {
            uint targetReturn = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5 and R14 as three words, R4 at the lowest address, so R4 and R5 keep
            // the input across the calls. SequentialSaving is subtracted for the three consecutive
            // stores.
            uint ptr_2450 = ctx.R13;
            uint ptr_2451 = ptr_2450 - 12;
            Memory.Write32(ptr_2451, ctx.R4);
            Memory.Write32(ptr_2451 + 4, ctx.R5);
            Memory.Write32(ptr_2451 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr_2451, 3);
            ctx.R13 = ptr_2450 - 12;
            // R4 gets the zero-extended low halfword, e.g. 0x00010032 gives 0x32. R0 still holds
            // the value shifted left by 16 when sub_8098F88 is called.
            ctx.R0 = ctx.R0 << 16;
            ctx.R4 = ctx.R0 >> 16;
            uint tmp_2452 = ctx.R4;
            uint tmp_2453 = 0;
            // Adding zero copies R4 into R5 and sets the flags; R5 is what the fall-through path
            // returns at the end.
            uint tmp_2454 = tmp_2452 + tmp_2453;
            ctx.N = (int)(tmp_2454) < (int)(0);
            ctx.Z = (uint)(tmp_2454) == (uint)(0);
            ctx.C = (uint)(tmp_2454) < (uint)(tmp_2452);
            ctx.V = ((int)(((tmp_2452 ^ tmp_2454) & (tmp_2453 ^ tmp_2454))) < 0);
            ctx.R5 = tmp_2454;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80A25B9;
            Funcs.sub_8098F88(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A25B8)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the callee's result counts: after a shift left by 24 the value
            // is zero exactly when bits 0–7 are zero.
            ctx.R0 = ctx.R0 << 24;
            uint tmp_2456 = ctx.R0;
            ctx.Z = tmp_2456 == 0;
            // A zero low byte continues to the checks below; a nonzero one returns the input from
            // R4.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp_2458 = ctx.R4;
                uint tmp_2459 = 0;
                uint tmp_2460 = tmp_2458 + tmp_2459;
                ctx.N = (int)(tmp_2460) < (int)(0);
                ctx.Z = (uint)(tmp_2460) == (uint)(0);
                ctx.C = (uint)(tmp_2460) < (uint)(tmp_2458);
                ctx.V = ((int)(((tmp_2458 ^ tmp_2460) & (tmp_2459 ^ tmp_2460))) < 0);
                ctx.R0 = tmp_2460;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_6;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint tmp_2462 = ctx.R4;
            uint tmp_2463 = 0x32;
            // An input of 0x32 returns 0x32 directly and skips both quest checks.
            uint tmp_2464 = tmp_2462 - tmp_2463;
            ctx.Z = tmp_2464 == 0;
            ctx.C = (uint)(tmp_2462) >= (uint)(tmp_2463);
            ctx.V = ((int)(((tmp_2462 ^ tmp_2463) & (tmp_2462 ^ tmp_2464))) < 0);
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp_2461 = 0x32;
                ctx.N = (int)(tmp_2461) < (int)(0);
                ctx.Z = (uint)(tmp_2461) == (uint)(0);
                ctx.R0 = tmp_2461;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_6;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // CheckQuest is called with 0xC; a zero low byte in its result makes the method return
            // 999.
            uint tmp_2465 = 0xC;
            ctx.N = (int)(tmp_2465) < (int)(0);
            ctx.Z = (uint)(tmp_2465) == (uint)(0);
            ctx.R0 = tmp_2465;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80A25D1;
            Funcs.CheckQuest(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A25D0)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint tmp_2466 = ctx.R0;
            uint tmp_2467 = 0;
            uint tmp_2468 = tmp_2466 - tmp_2467;
            ctx.N = (int)(tmp_2468) < (int)(0);
            ctx.Z = (uint)(tmp_2468) == (uint)(0);
            ctx.C = (uint)(tmp_2466) >= (uint)(tmp_2467);
            ctx.V = ((int)(((tmp_2466 ^ tmp_2467) & (tmp_2466 ^ tmp_2468))) < 0);
            if (ctx.Z) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 999;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_6;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The second check uses 0xD: a nonzero low byte returns 0x13, and a zero one falls on
            // to the test against 1.
            uint tmp_2469 = 0xD;
            ctx.N = (int)(tmp_2469) < (int)(0);
            ctx.Z = (uint)(tmp_2469) == (uint)(0);
            ctx.R0 = tmp_2469;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80A25E7;
            Funcs.CheckQuest(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A25E6)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint tmp_2470 = ctx.R0;
            uint tmp_2471 = 0;
            uint tmp_2472 = tmp_2470 - tmp_2471;
            ctx.Z = (uint)(tmp_2472) == (uint)(0);
            ctx.C = (uint)(tmp_2470) >= (uint)(tmp_2471);
            ctx.V = ((int)(((tmp_2470 ^ tmp_2471) & (tmp_2470 ^ tmp_2472))) < 0);
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp_2447 = 0x13;
                ctx.N = (int)(tmp_2447) < (int)(0);
                ctx.Z = (uint)(tmp_2447) == (uint)(0);
                ctx.R0 = tmp_2447;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_6;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // An input of 1 calls GetScriptVarValue with R0 = 0 and R1 = 0x28, discards its result
            // and returns 1.
            uint tmp_2473 = ctx.R4;
            uint tmp_2474 = 1;
            uint tmp_2475 = tmp_2473 - tmp_2474;
            ctx.Z = tmp_2475 == 0;
            ctx.C = (uint)(tmp_2473) >= (uint)(tmp_2474);
            ctx.V = ((int)(((tmp_2473 ^ tmp_2474) & (tmp_2473 ^ tmp_2475))) < 0);
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0;
                uint tmp_2448 = 0x28;
                ctx.N = (int)(tmp_2448) < (int)(0);
                ctx.Z = (uint)(tmp_2448) == (uint)(0);
                ctx.R1 = tmp_2448;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80A25FD;
                Funcs.GetScriptVarValue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A25FC)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp_2449 = 1;
                ctx.N = (int)(tmp_2449) < (int)(0);
                ctx.Z = (uint)(tmp_2449) == (uint)(0);
                ctx.R0 = tmp_2449;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_6;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Any other input returns the copy kept in R5, which equals R4.
                uint tmp_2476 = ctx.R5;
                uint tmp_2477 = 0;
                uint tmp_2478 = tmp_2476 + tmp_2477;
                ctx.N = (int)(tmp_2478) < (int)(0);
                ctx.Z = (uint)(tmp_2478) == (uint)(0);
                ctx.C = (uint)(tmp_2478) < (uint)(tmp_2476);
                ctx.V = ((int)(((tmp_2476 ^ tmp_2478) & (tmp_2477 ^ tmp_2478))) < 0);
                ctx.R0 = tmp_2478;
            }
        // Common exit: pops R4 and R5, then pops the saved R14 into R1 as the jump target, leaving
        // the chosen result in R0.
        block_6:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint ptr_2479 = ctx.R13;
            ctx.R4 = Memory.Read32(ptr_2479, 0x47084708);
            ctx.R5 = Memory.Read32(ptr_2479 + 4, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr_2479, 2);
            ctx.R13 = ptr_2479 + 8;
            uint ptr_2480 = ctx.R13;
            ctx.R1 = Memory.Read32(ptr_2480, 0x1C011C01);
            ctx.R13 = ptr_2480 + 4;
            uint destination = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(destination, (destination & 1) != 0);
            if ((destination & ~1u) != targetReturn) {
                if ((destination & ~1u) >= 0x80A25AE && (destination & ~1u) < 0x80A2608) {
                    throw Recomp.JumpError("GroundScriptModifyBGM", 0x80A2606, destination);
                } else {
                    Recomp.IndirectJump(ctx, destination);
                }
            }
        }

        /// <summary>
        /// Leaf that returns 0x81168A8 plus 20 times the sign-extended low halfword of R0.
        /// </summary>
        public static void GetScriptDungeonInfo(RecompContext ctx) {
            uint targetReturn = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 1, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 << 16;
            ctx.R1 = (uint)((int)(ctx.R1) >> 16);
            // (R1 << 2) + R1 is 5 × id, and the next shift by 2 makes 20 × id. For example, id 3
            // gives 60 and R0 = 0x81168E4, while id -1 gives 0x8116894.
            ctx.R0 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 0x81168A8;
            uint tmp_3919 = ctx.R0;
            uint tmp_3918 = ctx.R1;
            uint tmp_3921 = tmp_3919 + tmp_3918;
            ctx.N = (int)(tmp_3921) < (int)(0);
            ctx.Z = (uint)(tmp_3921) == (uint)(0);
            ctx.C = (uint)(tmp_3921) < (uint)(tmp_3919);
            ctx.V = ((int)(((tmp_3919 ^ tmp_3921) & (tmp_3918 ^ tmp_3921))) < 0);
            ctx.R0 = tmp_3921;
            // No stack was used, so the return target is R14 itself.
            uint destination = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(destination, (destination & 1) != 0);
            if ((destination & ~1u) != targetReturn) {
                if ((destination & ~1u) >= 0x80A260A && (destination & ~1u) < 0x80A2620) {
                    throw Recomp.JumpError("GetScriptDungeonInfo", 0x80A2618, destination);
                } else {
                    Recomp.IndirectJump(ctx, destination);
                }
            }
        }

        /// <summary>
        /// Maps the sign-extended input through RescueDungeonToScriptDungeonId, then builds the
        /// same 0x81168A8 + 20 × id address as GetScriptDungeonInfo from the mapped id.
        /// </summary>
        public static void GetRescueDungeonInfo(RecompContext ctx) {
            uint targetReturn = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint ptr_0110 = ctx.R13;
            Memory.Write32(ptr_0110 - 4, ctx.R14);
            ctx.R13 = ptr_0110 - 4;
            ctx.R0 = ctx.R0 << 16;
            uint tmp_0111 = (uint)((int)(ctx.R0) >> 16);
            ctx.N = (int)(tmp_0111) < (int)(0);
            ctx.Z = (uint)(tmp_0111) == (uint)(0);
            ctx.C = (ctx.R0 & (1U << (32 - 17))) != 0;
            ctx.R0 = tmp_0111;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80A262B;
            Funcs.RescueDungeonToScriptDungeonId(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A262A)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 2, 0, 2);
            // This repeats GetScriptDungeonInfo's arithmetic inline on the callee's result: its
            // low halfword is sign-extended and multiplied by 20 before the base is added.
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 << 16;
            ctx.R1 = (uint)((int)(ctx.R1) >> 16);
            ctx.R0 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 0x81168A8;
            uint tmp_3919 = ctx.R0;
            uint tmp_3918 = ctx.R1;
            uint tmp_3921 = tmp_3919 + tmp_3918;
            ctx.N = (int)(tmp_3921) < (int)(0);
            ctx.Z = (uint)(tmp_3921) == (uint)(0);
            ctx.C = (uint)(tmp_3921) < (uint)(tmp_3919);
            ctx.V = ((int)(((tmp_3919 ^ tmp_3921) & (tmp_3918 ^ tmp_3921))) < 0);
            ctx.R0 = tmp_3921;
            uint ptr_0112 = ctx.R13;
            // Pops the saved R14 into R1 so the computed address stays in R0 as the result.
            ctx.R1 = Memory.Read32(ptr_0112, 0x00000000);
            ctx.R13 = ptr_0112 + 4;
            uint destination = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(destination, (destination & 1) != 0);
            if ((destination & ~1u) != targetReturn) {
                if ((destination & ~1u) >= 0x80A2622 && (destination & ~1u) < 0x80A2644) {
                    throw Recomp.JumpError("GetRescueDungeonInfo", 0x80A263C, destination);
                } else {
                    Recomp.IndirectJump(ctx, destination);
                }
            }
        }

        /// <summary>
        /// Leaf that reads the signed halfword at 0x8116F24 + 2 × R0. The full 32-bit R0 is used
        /// without masking, e.g. R0 = 5 reads from 0x8116F2E.
        /// </summary>
        public static void sub_80A2644(RecompContext ctx) {
            uint targetReturn = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R1 = 0x8116F24;
            ctx.R0 = ctx.R0 << 1;
            uint tmp_0896 = ctx.R0;
            uint tmp_0895 = ctx.R1;
            uint tmp_0897 = tmp_0896 + tmp_0895;
            ctx.C = (uint)(tmp_0897) < (uint)(tmp_0896);
            ctx.V = ((int)(((tmp_0896 ^ tmp_0897) & (tmp_0895 ^ tmp_0897))) < 0);
            ctx.R0 = tmp_0897;
            // R1 is zeroed so the load address is R0 alone; this move also sets N and Z.
            uint tmp_0898 = 0;
            ctx.N = (int)(tmp_0898) < (int)(0);
            ctx.Z = (uint)(tmp_0898) == (uint)(0);
            ctx.R1 = tmp_0898;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x6F246F24);
            uint destination = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(destination, (destination & 1) != 0);
            if ((destination & ~1u) != targetReturn) {
                if ((destination & ~1u) >= 0x80A2646 && (destination & ~1u) < 0x80A2654) {
                    throw Recomp.JumpError("sub_80A2644", 0x80A264E, destination);
                } else {
                    Recomp.IndirectJump(ctx, destination);
                }
            }
        }

        /// <summary>
        /// Gets GetScriptDungeonInfo's address for the sign-extended id and returns the signed
        /// halfword 14 bytes past it. For example, id 2 gives 0x81168D0 and reads from 0x81168DE.
        /// </summary>
        public static void ScriptDungeonIDToRescueDungeonID(RecompContext ctx) {
            uint targetReturn = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint ptr_3923 = ctx.R13;
            Memory.Write32(ptr_3923 - 4, ctx.R14);
            ctx.R13 = ptr_3923 - 4;
            ctx.R0 = ctx.R0 << 16;
            uint tmp_3924 = (uint)((int)(ctx.R0) >> 16);
            ctx.N = (int)(tmp_3924) < (int)(0);
            ctx.Z = (uint)(tmp_3924) == (uint)(0);
            ctx.C = (ctx.R0 & (1U << (32 - 17))) != 0;
            ctx.R0 = tmp_3924;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80A265F;
            Funcs.GetScriptDungeonInfo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A265E)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            uint tmp_3925 = 14;
            ctx.N = (int)(tmp_3925) < (int)(0);
            ctx.Z = (uint)(tmp_3925) == (uint)(0);
            ctx.R1 = tmp_3925;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x47084708);
            // Pops the saved R14 into R1 so the loaded halfword stays in R0.
            uint ptr_3926 = ctx.R13;
            ctx.R1 = Memory.Read32(ptr_3926, 0x00000000);
            ctx.R13 = ptr_3926 + 4;
            uint destination = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(destination, (destination & 1) != 0);
            if ((destination & ~1u) != targetReturn) {
                if ((destination & ~1u) >= 0x80A2656 && (destination & ~1u) < 0x80A2666) {
                    throw Recomp.JumpError("ScriptDungeonIDToRescueDungeonID", 0x80A2664, destination);
                } else {
                    Recomp.IndirectJump(ctx, destination);
                }
            }
        }

        /// <summary>
        /// Subtracts 55 from the low 16 bits of R0 and returns the difference if it lies in 0..24,
        /// otherwise -1. For example, 60 returns 5 and 79 returns 24, while 80 and 40 both return
        /// -1.
        /// </summary>
        public static void sub_80A2668(RecompContext ctx) {
            uint targetReturn = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint ptr_0930 = ctx.R13;
            Memory.Write32(ptr_0930 - 4, ctx.R14);
            ctx.R13 = ptr_0930 - 4;
            // The work is done in the upper halfword: adding 0xFFC90000 subtracts 0x37 (55) from
            // the value shifted left by 16, so the difference wraps within 16 bits; 40 gives
            // 0xFFF10000.
            ctx.R0 = ctx.R0 << 16;
            ctx.R2 = 0xFFC90000;
            ctx.R1 = ctx.R0 + ctx.R2;
            // The logical shift gives the unsigned 16-bit difference. Inputs below 55 therefore
            // become large values such as 0xFFF1 and fail the unsigned comparison with 24, just
            // like inputs above 79.
            ctx.R0 = ctx.R1 >> 16;
            uint tmp_0931 = ctx.R0;
            uint tmp_0932 = 24;
            uint tmp_0933 = tmp_0931 - tmp_0932;
            ctx.Z = tmp_0933 == 0;
            ctx.C = (uint)(tmp_0931) >= (uint)(tmp_0932);
            ctx.V = ((int)(((tmp_0931 ^ tmp_0932) & (tmp_0931 ^ tmp_0933))) < 0);
            // This is an unsigned lower-or-same test: differences 0..24 go on to the
            // sign-extending path below, and all others get -1.
            if (ctx.C == false || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 1;
                uint tmp_0934 = ctx.R0;
                uint tmp_0935 = 0;
                // 0 - 1 gives 0xFFFFFFFF, which is -1.
                uint tmp_0936 = tmp_0935 - tmp_0934;
                ctx.N = (int)(tmp_0936) < (int)(0);
                ctx.Z = (uint)(tmp_0936) == (uint)(0);
                ctx.C = (uint)(tmp_0935) >= (uint)(tmp_0934);
                ctx.V = ((int)(((tmp_0935 ^ tmp_0934) & (tmp_0935 ^ tmp_0936))) < 0);
                ctx.R0 = tmp_0936;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_4;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // An arithmetic shift of the same difference gives its sign-extended form, which for
            // the values reaching here equals the unsigned 0..24.
            uint tmp_0937 = (uint)((int)(ctx.R1) >> 16);
            ctx.N = (int)(tmp_0937) < (int)(0);
            ctx.Z = (uint)(tmp_0937) == (uint)(0);
            ctx.C = (ctx.R1 & (1U << (32 - 17))) != 0;
            ctx.R0 = tmp_0937;
        block_4:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint ptr_0938 = ctx.R13;
            ctx.R1 = Memory.Read32(ptr_0938, 0x00000000);
            ctx.R13 = ptr_0938 + 4;
            uint destination = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(destination, (destination & 1) != 0);
            if ((destination & ~1u) != targetReturn) {
                if ((destination & ~1u) >= 0x80A266A && (destination & ~1u) < 0x80A2686) {
                    throw Recomp.JumpError("sub_80A2668", 0x80A2684, destination);
                } else {
                    Recomp.IndirectJump(ctx, destination);
                }
            }
        }

        /// <summary>
        /// Maps the low byte of R0 to a small index: 75..97 become 0..22, 47 becomes 23, 48 becomes
        /// 24, and every other byte gives -1.
        /// </summary>
        public static void sub_80A2688(RecompContext ctx) {
            uint targetReturn = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint ptr_0101 = ctx.R13;
            Memory.Write32(ptr_0101 - 4, ctx.R14);
            ctx.R13 = ptr_0101 - 4;
            // R1 and R3 both hold the input's low byte, and R2 holds that byte minus 75 as a full
            // 32-bit value.
            ctx.R0 = ctx.R0 << 24;
            ctx.R1 = ctx.R0 >> 24;
            ctx.R3 = ctx.R1;
            ctx.R2 = ctx.R1;
            ctx.R2 = ctx.R2 - 75;
            // The low byte of the difference is compared unsigned with 22. Inputs below 75 wrap to
            // 181..255 and fail along with inputs above 97; e.g. 80 gives 5 and passes, while 10
            // gives 191.
            ctx.R0 = ctx.R2 << 24;
            ctx.R0 = ctx.R0 >> 24;
            uint tmp_3903 = ctx.R0;
            uint tmp_3904 = 22;
            uint tmp_3905 = tmp_3903 - tmp_3904;
            ctx.Z = tmp_3905 == 0;
            ctx.C = (uint)(tmp_3903) >= (uint)(tmp_3904);
            // Taken when the byte is above 22; otherwise R2 itself, which is 0..22 for these
            // inputs, is returned.
            if (ctx.C && ctx.Z == false) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp_3906 = ctx.R2;
                uint tmp_3907 = 0;
                uint tmp_3908 = tmp_3906 + tmp_3907;
                ctx.N = (int)(tmp_3908) < (int)(0);
                ctx.Z = (uint)(tmp_3908) == (uint)(0);
                ctx.C = (uint)(tmp_3908) < (uint)(tmp_3906);
                ctx.V = ((int)(((tmp_3906 ^ tmp_3908) & (tmp_3907 ^ tmp_3908))) < 0);
                ctx.R0 = tmp_3908;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_6;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Bytes outside 75..97 are tested against 47 and then against 48.
            uint tmp_3909 = ctx.R1;
            uint tmp_3910 = 47;
            uint tmp_3911 = tmp_3909 - tmp_3910;
            ctx.Z = tmp_3911 == 0;
            ctx.C = (uint)(tmp_3909) >= (uint)(tmp_3910);
            ctx.V = ((int)(((tmp_3909 ^ tmp_3910) & (tmp_3909 ^ tmp_3911))) < 0);
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp_3900 = 23;
                ctx.N = (int)(tmp_3900) < (int)(0);
                ctx.Z = (uint)(tmp_3900) == (uint)(0);
                ctx.R0 = tmp_3900;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_6;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint tmp_3912 = ctx.R3;
            uint tmp_3913 = 48;
            uint tmp_3914 = tmp_3912 - tmp_3913;
            ctx.Z = tmp_3914 == 0;
            ctx.C = (uint)(tmp_3912) >= (uint)(tmp_3913);
            ctx.V = ((int)(((tmp_3912 ^ tmp_3913) & (tmp_3912 ^ tmp_3914))) < 0);
            // R3 still equals R1, so this tests the input byte against 48: a mismatch returns -1,
            // and a match falls through to return 24.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 1;
                uint tmp_3895 = ctx.R0;
                uint tmp_3896 = 0;
                uint tmp_3897 = tmp_3896 - tmp_3895;
                ctx.N = (int)(tmp_3897) < (int)(0);
                ctx.Z = (uint)(tmp_3897) == (uint)(0);
                ctx.C = (uint)(tmp_3896) >= (uint)(tmp_3895);
                ctx.V = ((int)(((tmp_3896 ^ tmp_3895) & (tmp_3896 ^ tmp_3897))) < 0);
                ctx.R0 = tmp_3897;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_6;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint tmp_3899 = 24;
            ctx.N = (int)(tmp_3899) < (int)(0);
            ctx.Z = (uint)(tmp_3899) == (uint)(0);
            ctx.R0 = tmp_3899;
        // Shared exit: pops the saved R14 into R1 and returns with R0 as set by the chosen branch.
        block_6:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint ptr_3915 = ctx.R13;
            ctx.R1 = Memory.Read32(ptr_3915, 0x4000400);
            ctx.R13 = ptr_3915 + 4;
            uint destination = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(destination, (destination & 1) != 0);
            if ((destination & ~1u) != targetReturn) {
                if ((destination & ~1u) >= 0x80A268A && (destination & ~1u) < 0x80A26B8) {
                    throw Recomp.JumpError("sub_80A2688", 0x80A26B6, destination);
                } else {
                    Recomp.IndirectJump(ctx, destination);
                }
            }
        }

        /// <summary>
        /// Leaf that reads the signed halfword at 0x8116F9A plus 2 × the sign-extended low halfword
        /// of R0. For example, 3 reads 0x8116FA0 and -1 reads 0x8116F98.
        /// </summary>
        public static void RescueDungeonToScriptDungeonId(RecompContext ctx) {
            uint targetReturn = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = ctx.R0 << 16;
            ctx.R1 = 0x8116F9A;
            // After the shift left by 16, an arithmetic shift right by 15 sign-extends and doubles
            // the index in one step.
            ctx.R0 = (uint)((int)(ctx.R0) >> 15);
            uint tmp_0916 = ctx.R0;
            uint tmp_0915 = ctx.R1;
            uint tmp_0917 = tmp_0916 + tmp_0915;
            ctx.C = (uint)(tmp_0917) < (uint)(tmp_0916);
            ctx.V = ((int)(((tmp_0916 ^ tmp_0917) & (tmp_0915 ^ tmp_0917))) < 0);
            ctx.R0 = tmp_0917;
            uint tmp_0918 = 0;
            ctx.N = (int)(tmp_0918) < (int)(0);
            ctx.Z = (uint)(tmp_0918) == (uint)(0);
            ctx.R1 = tmp_0918;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x00000000);
            uint destination = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(destination, (destination & 1) != 0);
            if ((destination & ~1u) != targetReturn) {
                if ((destination & ~1u) >= 0x80A26BA && (destination & ~1u) < 0x80A26CC) {
                    throw Recomp.JumpError("RescueDungeonToScriptDungeonId", 0x80A26C4, destination);
                } else {
                    Recomp.IndirectJump(ctx, destination);
                }
            }
        }

        /// <summary>
        /// Leaf that adds 55 to the low 16 bits of R0 and returns the sign-extended 16-bit sum. For
        /// example, 5 returns 60, which sub_80A2668 maps back to 5.
        /// </summary>
        public static void sub_80A26CC(RecompContext ctx) {
            uint targetReturn = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = ctx.R0 << 16;
            // 0xDC shifted left by 14 is 0x370000, which is 55 placed in the upper halfword.
            ctx.R1 = 0xDC;
            ctx.R1 = ctx.R1 << 14;
            uint tmp_0919 = ctx.R0;
            uint tmp_0908 = ctx.R1;
            uint tmp_0920 = tmp_0919 + tmp_0908;
            ctx.V = ((int)(((tmp_0919 ^ tmp_0920) & (tmp_0908 ^ tmp_0920))) < 0);
            ctx.R0 = tmp_0920;
            // Any carry past bit 31 is lost, so the sum wraps at 16 bits before the arithmetic
            // shift: 0x7FD0 + 55 gives 0x8007, which is returned as -32761.
            uint tmp_0921 = (uint)((int)(ctx.R0) >> 16);
            ctx.N = (int)(tmp_0921) < (int)(0);
            ctx.Z = (uint)(tmp_0921) == (uint)(0);
            ctx.C = (ctx.R0 & (1U << (32 - 17))) != 0;
            ctx.R0 = tmp_0921;
            uint destination = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(destination, (destination & 1) != 0);
            if ((destination & ~1u) != targetReturn) {
                if ((destination & ~1u) >= 0x80A26CE && (destination & ~1u) < 0x80A26D8) {
                    throw Recomp.JumpError("sub_80A26CC", 0x80A26D6, destination);
                } else {
                    Recomp.IndirectJump(ctx, destination);
                }
            }
        }
    }
}
