/*
 * Two routines that run on a simulated ARM Thumb register context (ctx). They charge bus cycles to
 * the shared Cycles counter and service scheduled events once it reaches NextEvent. sub_805EF60
 * looks up an entity through sub_80696A8 using R0 and R1. If that entity has type 1, passes
 * sub_8070BC0 and meets one of three byte checks on the block at its offset 112, the routine calls
 * SetMonsterActionFields with action 19 and returns 1 in R0; otherwise it returns 0. sub_805EFB4
 * takes R0 and a byte in R1 and rewrites the byte at +70 of GetLeaderInfo's record to a value 0–7,
 * either by adding 4 or by searching from a DungeonRandInt(8) start for a value CanMoveInDirection
 * accepts.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        public static void sub_805EF60(RecompContext ctx) {
            // Incoming return address with the low bit cleared; the epilogue compares the popped
            // address against it to choose between a plain return and IndirectJump.
            uint r14 = ctx.R14 & ~1U;
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            // Cycles may already have passed NextEvent after the fetch charge, so pending events
            // run before any work.
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            uint addr_0 = sp - 16;
            // Pushes R4, R5, R6 and R14 as one block of four words below SP. SequentialSaving
            // credits back cycles for the sequential stores, and SP is lowered only after the
            // writes.
            Write32(addr_0 + 0, ctx.R4);
            Write32(addr_0 + 4, ctx.R5);
            Write32(addr_0 + 8, ctx.R6);
            Write32(addr_0 + 12, ctx.R14);
            Cycles -= SequentialSaving(addr_0, 4);
            ctx.R13 = sp - 16;
            // R5 keeps the first argument across the calls below and R6 the second. The
            // flag-setting add of zero into R6 updates N, Z, C and V, but they are rewritten
            // before any branch reads them.
            ctx.R5 = ctx.R0;
            uint r1_b = ctx.R1;
            uint r3_b = 0u;
            uint r_b = r1_b + r3_b;
            ctx.N = (int)r_b < 0;
            ctx.Z = r_b == 0;
            ctx.C = (r_b) < r1_b;
            ctx.V = (((int)r1_b ^ (int)r_b) & ((int)r3_b ^ (int)r_b)) < 0;
            ctx.R6 = r_b;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 gets a return address inside this routine with its low bit set, and TryResumeAt
            // is given the same address with the bit cleared. If an unwind is in progress and
            // TryResumeAt declines, the routine returns at once, leaving its saved words on the
            // stack and SP lowered.
            ctx.R14 = 134606699;
            Funcs.sub_80696A8(ctx);
            if (IsUnwinding && !TryResumeAt(134606698)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // R4 holds the result of sub_80696A8; zero takes the beq and ends on the path that
            // returns 0.
            ctx.R4 = ctx.R0;
            uint r0_e = ctx.R4;
            uint r2_e = 0u;
            uint r_e = r0_e - r2_e;
            ctx.Z = r_e == 0;
            ctx.C = r0_e >= r2_e;
            ctx.V = (((int)r0_e ^ (int)r2_e) & ((int)r0_e ^ (int)r_e)) < 0;
            if (ctx.Z) { // beq
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint r0_16 = ctx.R4;
                uint r1_16 = 0u;
                uint r_16 = r0_16 + r1_16;
                ctx.N = (int)r_16 < 0;
                ctx.Z = r_16 == 0;
                ctx.C = r_16 < r0_16;
                ctx.V = (((int)r0_16 ^ (int)r_16) & ((int)r1_16 ^ (int)r_16)) < 0;
                ctx.R0 = r_16;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134606711;
                // GetEntityType receives R4, copied into R0 by an add of zero. Only a result of 1
                // continues; any other value returns 0.
                Funcs.GetEntityType(ctx);
                if (IsUnwinding && !TryResumeAt(134606710)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint r0_28 = ctx.R0;
                uint r1_28 = 1u;
                uint r_28 = r0_28 - r1_28;
                ctx.Z = r_28 == 0;
                ctx.C = r0_28 >= r1_28;
                ctx.V = (((int)r0_28 ^ (int)r1_28) & ((int)r0_28 ^ (int)r_28)) < 0;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint r0_42 = ctx.R5;
                uint r1_42 = 0u;
                uint r_42 = r0_42 + r1_42;
                ctx.N = (int)r_42 < 0;
                ctx.Z = r_42 == 0;
                ctx.C = r_42 < r0_42;
                ctx.V = (((int)r0_42 ^ (int)r_42) & ((int)r1_42 ^ (int)r_42)) < 0;
                ctx.R0 = r_42;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134606721;
                // sub_8070BC0 gets the first argument saved in R5. Only the low byte of its result
                // counts, because the shift left by 24 drops the upper bits before the zero test,
                // so a result of 256 counts as zero.
                Funcs.sub_8070BC0(ctx);
                if (IsUnwinding && !TryResumeAt(134606720)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint r0_54 = ctx.R0;
                uint r2_54 = 0u;
                uint r_54 = r0_54 - r2_54;
                ctx.Z = r_54 == 0;
                ctx.C = r0_54 >= r2_54;
                ctx.V = (((int)r0_54 ^ (int)r2_54) & ((int)r0_54 ^ (int)r_54)) < 0;
                if (ctx.Z) { // beq
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                // R1 is the word at R4+112, and the three byte tests on the block it points to are
                // alternatives. Byte +6 equal to 0, byte +164 equal to 1 or byte +8 equal to 1
                // each jump to L_805F066; if none holds, control falls to the return-0 path.
                ctx.R1 = Loads.Word(ctx.R4 + 112, 671098880u);
                ctx.R0 = Read8(ctx.R1 + 6, 3490304009u);
                uint r0_79 = ctx.R0;
                uint r2_79 = 0u;
                uint r_79 = r0_79 - r2_79;
                ctx.Z = r_79 == 0;
                if (ctx.Z) { // beq
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_805F066;
                }
                Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R1;
                ctx.R0 = ctx.R0 + 164;
                ctx.R0 = Read8(ctx.R0, 3489976324u);
                uint r0_86 = ctx.R0;
                uint r1_86 = 1u;
                uint r_86 = r0_86 - r1_86;
                ctx.Z = r_86 == 0;
                if (ctx.Z) { // beq
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_805F066;
                }
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Read8(ctx.R1 + 8, 3489779713u);
                uint r0_91 = ctx.R0;
                uint r1_91 = 1u;
                uint r_91 = r0_91 - r1_91;
                ctx.Z = r_91 == 0;
                ctx.C = r0_91 >= r1_91;
                ctx.V = (((int)r0_91 ^ (int)r1_91) & ((int)r0_91 ^ (int)r_91)) < 0;
                if (ctx.Z) { // beq
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_805F066;
                }
                }
                }
            }
            // Failure path: R0 = 0, then skip the action setup and go to the shared epilogue.
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint r0_106 = 0u;
            ctx.N = (int)r0_106 < 0;
            ctx.Z = r0_106 == 0;
            ctx.R0 = r0_106;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_805F070;
            L_805F066:
            Cycles += ROMFetch(5, 0, 0, 0, 0);
            // Success path: SetMonsterActionFields gets R0 = second argument + 68 and R1 = 19,
            // e.g. R6 = 1000 gives R0 = 1068. Afterwards R0 is set to 1 as the result.
            ctx.R0 = ctx.R6;
            uint r1_109 = ctx.R0;
            uint r2_109 = 68u;
            uint r_109 = r1_109 + r2_109;
            ctx.C = r_109 < r1_109;
            ctx.V = (((int)r1_109 ^ (int)r_109) & ((int)r2_109 ^ (int)r_109)) < 0;
            ctx.R0 = r_109;
            uint r1_114 = 19u;
            ctx.N = (int)r1_114 < 0;
            ctx.Z = r1_114 == 0;
            ctx.R1 = r1_114;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134606765;
            Funcs.SetMonsterActionFields(ctx);
            if (IsUnwinding && !TryResumeAt(134606764)) return;
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            uint r0_121 = 1u;
            ctx.N = (int)r0_121 < 0;
            ctx.Z = r0_121 == 0;
            ctx.R0 = r0_121;
            L_805F070:
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint addr_122 = ctx.R13;
            ctx.R4 = Read32(addr_122 + 0, 1191724808u);
            ctx.R5 = Read32(addr_122 + 4, 1191724808u);
            ctx.R6 = Read32(addr_122 + 8, 1191724808u);
            Cycles -= SequentialSaving(addr_122, 3);
            ctx.R13 = ctx.R13 + 12;
            uint addr_131 = ctx.R13;
            ctx.R1 = Read32(addr_131, 3052451312u);
            ctx.R13 = ctx.R13 + 4;
            uint b_addr_136 = ctx.R1;
            Cycles += JumpCycles(b_addr_136, (b_addr_136 & 1) != 0);
            // A popped address equal to the incoming R14 is an ordinary return. Any other target
            // inside this routine's own address range raises JumpError, and one outside it is
            // dispatched through IndirectJump.
            if ((b_addr_136 & ~1U) != r14) {
                if ((b_addr_136 & ~1U) >= 134606690 && (b_addr_136 & ~1U) < 134606772) throw JumpError("sub_805EF60", 134606770, b_addr_136);
                IndirectJump(ctx, b_addr_136);
            }
        }
        public static void sub_805EFB4(RecompContext ctx) {
            uint r14 = ctx.R14 & ~1U;
            Cycles += ROMFetch(4, 2, 2, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            // Pushes R4–R7 and R14 as five words, then R8 as a sixth word routed through R7. The
            // epilogue must pop them in the reverse order.
            uint addr_140 = sp - 20;
            Write32(addr_140 + 0, ctx.R4);
            Write32(addr_140 + 4, ctx.R5);
            Write32(addr_140 + 8, ctx.R6);
            Write32(addr_140 + 12, ctx.R7);
            Write32(addr_140 + 16, ctx.R14);
            Cycles -= SequentialSaving(addr_140, 5);
            ctx.R13 = sp - 20;
            ctx.R7 = ctx.R8;
            uint sp_149 = ctx.R13;
            uint addr_149 = sp_149 - 4;
            Write32(addr_149, ctx.R7);
            ctx.R13 = sp_149 - 4;
            // R8 keeps the first argument for CanMoveInDirection. R7 becomes the low byte of R1
            // (shift left then right by 24, so 0x1FF gives 0xFF) and acts as a mode flag for the
            // rest of the routine. C takes bit 23 of the shifted value, the last bit shifted out.
            ctx.R8 = ctx.R0;
            ctx.R1 = ctx.R1 << 24;
            uint r1_160 = ctx.R1 >> 24;
            ctx.N = (int)r1_160 < 0;
            ctx.Z = r1_160 == 0;
            ctx.C = (ctx.R1 & 8388608) > 0;
            ctx.R7 = r1_160;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134606789;
            // GetLeaderInfo is called with R0 still holding the first argument and R1 holding the
            // left-shifted value. Its result, kept in R6, is the record whose bytes at +188 and
            // +70 are read and written below.
            Funcs.GetLeaderInfo(ctx);
            if (IsUnwinding && !TryResumeAt(134606788)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R6 = ctx.R0;
            uint r0_173 = ctx.R7;
            uint r2_173 = 0u;
            uint r_173 = r0_173 - r2_173;
            ctx.Z = r_173 == 0;
            // With R7 nonzero and byte +188 equal to 4, byte +70 becomes (old + 4) & 7, e.g. 6
            // gives 10 & 7 = 2, and the routine returns. Every other case falls through to the
            // test of +188 against 2.
            if (ctx.Z) { // beq
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = ctx.R0 + 188;
            ctx.R0 = Read8(ctx.R0, 3506950407u);
            uint r0_179 = ctx.R0;
            uint r2_179 = 4u;
            uint r_179 = r0_179 - r2_179;
            ctx.Z = r_179 == 0;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + ROMFetch(4, 1, 2, 0, 1);
                ctx.R0 = ctx.R6;
                ctx.R0 = ctx.R0 + 70;
                ctx.R1 = Read8(ctx.R0, 570892807u);
                uint r0_190 = ctx.R1;
                uint r1_190 = 4u;
                uint r_190 = r0_190 + r1_190;
                ctx.C = r_190 < r0_190;
                ctx.V = (((int)r0_190 ^ (int)r_190) & ((int)r1_190 ^ (int)r_190)) < 0;
                ctx.R1 = r_190;
                ctx.R2 = 7u;
                uint r0_191 = ctx.R1;
                uint r2_191 = ctx.R2;
                uint r_191 = r0_191 & r2_191;
                ctx.N = (int)r_191 < 0;
                ctx.Z = r_191 == 0;
                ctx.R1 = r_191;
                Write8(ctx.R0, (byte)ctx.R1);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_805F09E;
                }
            }
            // Byte +188 is re-read; any value but 2 returns with +70 unchanged.
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 188;
            ctx.R0 = Read8(ctx.R0, 3508130073u);
            uint r0_202 = ctx.R0;
            uint r1_202 = 2u;
            uint r_202 = r0_202 - r1_202;
            ctx.N = (int)r_202 < 0;
            ctx.Z = r_202 == 0;
            ctx.C = r0_202 >= r1_202;
            ctx.V = (((int)r0_202 ^ (int)r1_202) & ((int)r0_202 ^ (int)r_202)) < 0;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            uint r0_211 = 8u;
            ctx.N = (int)r0_211 < 0;
            ctx.Z = r0_211 == 0;
            ctx.R0 = r0_211;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134606835;
            // DungeonRandInt is called with R0 = 8. R4 takes its result as the first candidate,
            // and R5 counts attempts from 0.
            Funcs.DungeonRandInt(ctx);
            if (IsUnwinding && !TryResumeAt(134606834)) return;
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.R4 = ctx.R0;
            ctx.R5 = 0u;
            L_805F0B0:
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // Events are checked on each pass, so the scheduler still runs during the search.
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint r0_219 = ctx.R7;
            uint r2_219 = 0u;
            uint r_219 = r0_219 - r2_219;
            ctx.Z = r_219 == 0;
            // A nonzero R7 skips CanMoveInDirection, so the first candidate is stored without
            // being tested.
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
                uint r0_226 = ctx.R4;
                uint r1_226 = 0u;
                uint r_226 = r0_226 + r1_226;
                ctx.N = (int)r_226 < 0;
                ctx.Z = r_226 == 0;
                ctx.C = r_226 < r0_226;
                ctx.V = (((int)r0_226 ^ (int)r_226) & ((int)r1_226 ^ (int)r_226)) < 0;
                ctx.R1 = r_226;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134606851;
                // CanMoveInDirection gets R0 = first argument and R1 = candidate; a zero low byte
                // in its result rejects the candidate.
                Funcs.CanMoveInDirection(ctx);
                if (IsUnwinding && !TryResumeAt(134606850)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint r0_236 = ctx.R0;
                uint r2_236 = 0u;
                uint r_236 = r0_236 - r2_236;
                ctx.Z = r_236 == 0;
                if (ctx.Z) { // beq
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_805F0D2;
                }
            }
            // Accepted candidate: masked to 0–7 and stored as the byte at R6+70.
            Cycles += ROMFetch(4, 1, 1, 0, 0);
            ctx.R0 = 7u;
            ctx.R4 = ctx.R4 & ctx.R0;
            ctx.R0 = ctx.R6;
            uint r1_247 = ctx.R0;
            uint r2_247 = 70u;
            uint r_247 = r1_247 + r2_247;
            ctx.N = (int)r_247 < 0;
            ctx.Z = r_247 == 0;
            ctx.C = (r_247) < r1_247;
            ctx.V = (((int)r1_247 ^ (int)r_247) & ((int)r2_247 ^ (int)r_247)) < 0;
            ctx.R0 = r_247;
            Write8(ctx.R0, (byte)ctx.R4);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_805F09E;
            L_805F0D2:
            Cycles += ROMFetch(6, 0, 0, 0, 0);
            // Rejected: advance to the next value modulo 8 and count the attempt. The exit test is
            // signed greater-than on R5 − 7, so attempts 0 through 7 run and cover all eight
            // values once. For example, a start of 5 tries 5, 6, 7, 0, 1, 2, 3, 4; if all fail,
            // the routine returns with +70 unchanged.
            ctx.R4 = ctx.R4 + 1u;
            ctx.R0 = 7u;
            ctx.R4 = ctx.R4 & ctx.R0;
            ctx.R5 = ctx.R5 + 1u;
            uint r0_265 = ctx.R5;
            uint r1_265 = 7u;
            uint r_265 = r0_265 - r1_265;
            ctx.N = (int)r_265 < 0;
            ctx.Z = r_265 == 0;
            ctx.C = r0_265 >= r1_265;
            ctx.V = (((int)r0_265 ^ (int)r1_265) & ((int)r0_265 ^ (int)r_265)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                goto L_805F09E;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_805F0B0;
            }
            L_805F09E:
            Cycles += 3 + ROMFetch(0, 0, 2, 1, 2);
            uint addr_270 = ctx.R13;
            ctx.R3 = Read32(addr_270 + 0, 3169893616u);
            ctx.R13 = ctx.R13 + 4;
            ctx.R8 = ctx.R3;
            uint addr_271 = ctx.R13;
            ctx.R4 = Read32(addr_271 + 0, 1191200512u);
            ctx.R5 = Read32(addr_271 + 4, 1191200512u);
            ctx.R6 = Read32(addr_271 + 8, 1191200512u);
            ctx.R7 = Read32(addr_271 + 12, 1191200512u);
            Cycles -= SequentialSaving(addr_271, 4);
            ctx.R13 = ctx.R13 + 16;
            uint addr_278 = ctx.R13;
            ctx.R0 = Read32(addr_278, 0u);
            ctx.R13 = ctx.R13 + 4;
            uint b_addr_283 = ctx.R0;
            Cycles += JumpCycles(b_addr_283, (b_addr_283 & 1) != 0);
            // Same return check as the first routine: a match with the incoming R14 returns
            // normally, and a target inside this routine's range raises JumpError.
            if ((b_addr_283 & ~1U) != r14) {
                if ((b_addr_283 & ~1U) >= 134606774 && (b_addr_283 & ~1U) < 134606890) throw JumpError("sub_805EFB4", 134606888, b_addr_283);
                IndirectJump(ctx, b_addr_283);
            }
        }
    }
}
