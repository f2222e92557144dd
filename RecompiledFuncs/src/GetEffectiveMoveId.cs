/*
 * Maps a 16-bit move id to a substitute id and passes that result on to two follow-up lookups,
 * running ARM routines against a shared register context, a stack in Memory and a cycle counter in
 * Scheduler. GetEffectiveMoveId takes the move in R0, a byte in R1 and a flag in R2, and returns
 * in R0 either a replacement id or the original move. sub_8041400 and MoveHasSineWobble each
 * narrow their arguments, call GetEffectiveMoveId, narrow its result to 16 bits and hand it to
 * sub_800ED20 or EffectiveMoveHasSineWobble. Each routine charges fetch cycles per block and
 * services pending events once on entry. Each then returns through the link value it saved,
 * checking that value against the address it was called with.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Returns in R0 the effective id for the move in R0's low 16 bits. For move 31, R1's low
        /// byte picks 414 to 417 or the move itself when the byte is at most 7. When R2 is nonzero,
        /// twelve other moves are swapped for ids 418 to 429. Everything else is returned
        /// unchanged. R4 is used as scratch and restored from the stack before returning.
        /// </summary>
        public static void GetEffectiveMoveId(RecompContext ctx) {
            // Expected return target with the Thumb bit cleared; at exit it is compared with the
            // popped link value to choose between a plain return and an indirect jump.
            uint return_address = ctx.R14 & ~1U;
            // The entry block's fetch cost is charged before the event check, so those cycles
            // count toward reaching NextEvent; no later block checks for events again.
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            // Builds a two-word frame with R4 at the lower address and the link register above it,
            // so the exit pops restore R4 first and then load the return address into R1.
            Memory.Write32(sp - 8, ctx.R4);
            Memory.Write32(sp - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 8, 2);
            ctx.R13 = sp - 8;
            // A signed left shift followed by an unsigned right shift zero-extends: R0 = 0x12345
            // becomes 0x23450000, then 0x2345. R4 keeps this 16-bit move for the KeepMove path.
            ctx.R0 = (uint)((int)ctx.R0 << 16);
            ctx.R4 = ctx.R0 >> 16;
            // The same pair of shifts keeps only R1's low byte, which selects the move-31 table
            // entry.
            ctx.R1 = (uint)((int)ctx.R1 << 24);
            ctx.R0 = ctx.R1 >> 24;
            ctx.R3 = ctx.R4;
            // Only move 31 takes the table path; every other move continues at the R2 check after
            // this block.
            ctx.Z = ((ctx.R3 - 31) & 0xFFFFFFFF) == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp_0 = (ctx.R0 - 7) & 0xFFFFFFFF;
                ctx.Z = tmp_0 == 0;
                ctx.C = ctx.R0 >= 7;
                // Unsigned test: byte values 0 through 7 use the table, while anything above 7
                // returns 31 unchanged and skips the R2 check as well.
                if (!ctx.C || ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto Done;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each table entry is a 4-byte code address, so byte 3 reads the word at 0x8041304
                // + 12 = 0x8041310.
                ctx.R0 = (uint)(ctx.R0 << 2);
                ctx.R1 = 0x8041304;
                ctx.R0 += ctx.R1;
                ctx.R0 = Loads.Word(ctx.R0, 0x13041304);
                uint tmp_1 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // mov pc, r0
                uint tmp_2 = tmp_1 & ~1U;
                // The loaded word is treated as a jump target; only these five addresses are
                // mapped, and any other value raises SwitchError.
                switch (tmp_2) {
                case 0x8041324: goto UseMove414;
                case 0x804132A: goto UseMove417;
                case 0x8041334: goto UseMove416;
                case 0x804133A: goto UseMove415;
                case 0x80413F4: goto KeepMove;
                default: throw Recomp.SwitchError("GetEffectiveMoveId", 0x80412FE, tmp_1);
                }

            UseMove414:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // 414 is built as 207 doubled; the other even ids below (416, 418, 420 and so on)
                // use the same doubling, while odd ids are loaded directly.
                ctx.R3 = 207;
                ctx.R3 = (uint)(ctx.R3 << 1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Done;

            UseMove417:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R3 = 417;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Done;

            UseMove416:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R3 = 208;
                ctx.R3 = (uint)(ctx.R3 << 1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Done;

            UseMove415:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R3 = 415;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Done;
            }
            // Reached for any move other than 31: when R2 is zero the move is returned as is, so
            // the substitutions below apply only with a nonzero R2.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint r2 = ctx.R2;
            ctx.Z = r2 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Done;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // The comparisons form a binary search with 151 as the first pivot. An exact match
            // maps to 422 at the end of this block, larger moves branch to the 205 pivot and
            // smaller ones to the 60 pivot.
            uint tmp_3 = (ctx.R3 - 151) & 0xFFFFFFFF;
            ctx.Z = tmp_3 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp_4 = ctx.R3;
                uint tmp_5 = 151;
                uint tmp_6 = (tmp_4 - tmp_5) & 0xFFFFFFFF;
                ctx.N = (int)tmp_6 < 0;
                ctx.Z = tmp_6 == 0;
                ctx.V = (int)((tmp_4 ^ tmp_5) & (tmp_4 ^ tmp_6)) < 0;
                // Z clear with N equal to V means signed greater-than; because R3 is at most
                // 0xFFFF, this matches the unsigned order.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint tmp_7 = (ctx.R3 - 60) & 0xFFFFFFFF;
                    ctx.Z = tmp_7 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto UseMove419;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint tmp_8 = ctx.R3;
                    uint tmp_9 = 60;
                    uint tmp_10 = (tmp_8 - tmp_9) & 0xFFFFFFFF;
                    ctx.N = (int)tmp_10 < 0;
                    ctx.Z = tmp_10 == 0;
                    ctx.V = (int)((tmp_8 ^ tmp_9) & (tmp_8 ^ tmp_10)) < 0;
                    // Moves between 60 and 151 are tested against 75 and 100, giving 420 and 421.
                    // Moves below 60 take the else branch and are tested against 8 and 25, giving
                    // 418 and 428.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint tmp_11 = (ctx.R3 - 8) & 0xFFFFFFFF;
                        ctx.Z = tmp_11 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto UseMove418;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint tmp_12 = (ctx.R3 - 25) & 0xFFFFFFFF;
                        ctx.Z = tmp_12 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto UseMove428;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Below 60 and neither 8 nor 25, so the original move is kept.
                        goto KeepMove;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint tmp_13 = (ctx.R3 - 75) & 0xFFFFFFFF;
                    ctx.Z = tmp_13 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto UseMove420;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint tmp_14 = (ctx.R3 - 100) & 0xFFFFFFFF;
                    ctx.Z = tmp_14 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto UseMove421;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto KeepMove;
                }
                // For moves above 151, 205 maps to 425. Smaller moves are tested against 153 and
                // 156, giving 423 and 424, while larger ones go on to the 237 pivot.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp_15 = (ctx.R3 - 205) & 0xFFFFFFFF;
                ctx.Z = tmp_15 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto UseMove425;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp_16 = ctx.R3;
                uint tmp_17 = 205;
                uint tmp_18 = (tmp_16 - tmp_17) & 0xFFFFFFFF;
                ctx.N = (int)tmp_18 < 0;
                ctx.Z = tmp_18 == 0;
                ctx.V = (int)((tmp_16 ^ tmp_17) & (tmp_16 ^ tmp_18)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint tmp_19 = (ctx.R3 - 153) & 0xFFFFFFFF;
                    ctx.Z = tmp_19 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto UseMove423;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint tmp_20 = (ctx.R3 - 156) & 0xFFFFFFFF;
                    ctx.Z = tmp_20 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto UseMove424;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto KeepMove;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp_21 = (ctx.R3 - 237) & 0xFFFFFFFF;
                ctx.Z = tmp_21 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto UseMove427;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp_22 = ctx.R3;
                uint tmp_23 = 237;
                uint tmp_24 = (tmp_22 - tmp_23) & 0xFFFFFFFF;
                ctx.N = (int)tmp_24 < 0;
                ctx.Z = tmp_24 == 0;
                ctx.V = (int)((tmp_22 ^ tmp_23) & (tmp_22 ^ tmp_24)) < 0;
                // Between 205 and 237 only 227 is substituted, giving 429; above 237 only 348 is.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint tmp_25 = (ctx.R3 - 227) & 0xFFFFFFFF;
                    ctx.Z = tmp_25 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto UseMove429;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto KeepMove;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R0 is set to 348 (174 doubled) for the compare; overwriting the selector byte
                // does no harm because Done rewrites R0.
                ctx.R0 = 174;
                ctx.R0 = (uint)(ctx.R0 << 1);
                uint tmp_26 = ctx.R3 - ctx.R0;
                ctx.Z = tmp_26 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto UseMove426;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto KeepMove;

            UseMove418:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R3 = 209;
                ctx.R3 = (uint)(ctx.R3 << 1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Done;

            UseMove419:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R3 = 419;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Done;

            UseMove420:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R3 = 210;
                ctx.R3 = (uint)(ctx.R3 << 1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Done;

            UseMove421:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R3 = 421;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Done;
            }
            // The R3 == 151 case lands here once the nested branches are skipped: 211 doubled
            // gives 422.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R3 = 211;
            ctx.R3 = (uint)(ctx.R3 << 1);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Done;

        UseMove423:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            ctx.R3 = 423;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Done;

        UseMove424:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R3 = 212;
            ctx.R3 = (uint)(ctx.R3 << 1);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Done;

        UseMove425:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            ctx.R3 = 425;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Done;

        UseMove426:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R3 = 213;
            ctx.R3 = (uint)(ctx.R3 << 1);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Done;

        UseMove427:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            ctx.R3 = 427;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Done;

        UseMove428:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R3 = 214;
            ctx.R3 = (uint)(ctx.R3 << 1);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Done;

        UseMove429:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            ctx.R3 = 429;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Done;

        KeepMove:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Restores the 16-bit move saved in R4; every unmatched case funnels through here.
            ctx.R3 = ctx.R4;

        Done:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            uint r3 = ctx.R3;
            // Adding zero copies R3 into R0 and sets N and Z from it; C and V always come out
            // clear for this add.
            uint tmp_27 = r3 + 0;
            ctx.N = ((int)tmp_27) < 0;
            ctx.Z = tmp_27 == 0;
            ctx.C = tmp_27 < r3;
            ctx.V = ((int)((r3 ^ tmp_27) & (0 ^ tmp_27))) < 0;
            ctx.R0 = tmp_27;
            // pop {r4}
            uint sp_28 = ctx.R13;
            uint addr_28 = sp_28;
            // Pops happen in push order: R4 from the lower word, then the saved link value into
            // R1.
            ctx.R4 = Memory.Read32(addr_28, 0x47084708);
            ctx.R13 = sp_28 + 4;
            // pop {r1}
            uint sp_29 = ctx.R13;
            uint addr_29 = sp_29;
            ctx.R1 = Memory.Read32(addr_29, 0);
            ctx.R13 = sp_29 + 4;
            uint lr_30 = ctx.R1;
            // The jump cost depends on the target and on whether its low bit selects Thumb state.
            Scheduler.Cycles += CPUTiming.JumpCycles(lr_30, (lr_30 & 1) != 0);
            // bx r1
            if ((lr_30 & ~1U) != return_address) {
                // Targets inside the 0x11C-byte range from 0x80412E2, which covers the addresses
                // this routine reports in its own errors, raise JumpError; any other target goes
                // through IndirectJump.
                if (((lr_30 & ~1U) - 0x80412E2) < 0x11C) throw Recomp.JumpError("GetEffectiveMoveId", 0x80413FC, lr_30);
                Recomp.IndirectJump(ctx, lr_30);
            }
        }

        /// <summary>
        /// Narrows R0 to 16 bits and R1 to 8 bits and resolves the effective move, passing R2
        /// through untouched. It then hands the 16-bit result to sub_800ED20 and returns whatever
        /// R0 holds afterwards. Only the link register is saved, so the frame is a single word.
        /// </summary>
        public static void sub_8041400(RecompContext ctx) {
            uint return_address = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            ctx.R0 = (uint)((int)ctx.R0 << 16);
            ctx.R0 = ctx.R0 >> 16;
            ctx.R1 = (uint)((int)ctx.R1 << 24);
            uint tmp_0 = ctx.R1 >> 24;
            ctx.N = (int)tmp_0 < 0;
            ctx.Z = tmp_0 == 0;
            ctx.C = (ctx.R1 & 0x80_0000) != 0;
            ctx.R1 = tmp_0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is the resume address with the Thumb bit set; GetEffectiveMoveId
            // compares its own return target against this address.
            ctx.R14 = 0X0804140E | 1;
            Funcs.GetEffectiveMoveId(ctx);
            // If a callee has started unwinding, execution continues past the call only when
            // TryResumeAt accepts this address; otherwise this routine returns at once without
            // popping its frame.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804140E)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The result of GetEffectiveMoveId is zero-extended to 16 bits again before it is
            // passed on in R0.
            ctx.R0 = (uint)((int)ctx.R0 << 16);
            uint tmp_1 = ctx.R0 >> 16;
            ctx.N = (int)tmp_1 < 0;
            ctx.Z = tmp_1 == 0;
            ctx.C = (ctx.R0 & 0x8000) != 0;
            ctx.R0 = tmp_1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0X08041416 | 1;
            Funcs.sub_800ED20(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8041416)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // pop {r1}
            uint sp_2 = ctx.R13;
            uint addr_2 = sp_2;
            ctx.R1 = Memory.Read32(addr_2, 0);
            ctx.R13 = sp_2 + 4;
            uint lr_2 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(lr_2, (lr_2 & 1) != 0);
            // bx r1
            if ((lr_2 & ~1U) != return_address) {
                // Return targets from 0x8041402 through 0x8041419, which cover the addresses this
                // routine reports, raise JumpError; other mismatches jump indirectly.
                if (((lr_2 & ~1U) - 0x8041402) < 0x18) throw Recomp.JumpError("sub_8041400", 0x8041418, lr_2);
                Recomp.IndirectJump(ctx, lr_2);
            }
        }

        /// <summary>
        /// Has the same shape as sub_8041400, but the effective move goes to
        /// EffectiveMoveHasSineWobble and only the low byte of that call's R0 is returned.
        /// </summary>
        public static void MoveHasSineWobble(RecompContext ctx) {
            uint return_address = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            ctx.R0 = (uint)((int)ctx.R0 << 16);
            ctx.R0 = ctx.R0 >> 16;
            ctx.R1 = (uint)((int)ctx.R1 << 24);
            uint tmp_0 = ctx.R1 >> 24;
            ctx.N = (int)tmp_0 < 0;
            ctx.Z = tmp_0 == 0;
            ctx.C = (ctx.R1 & 0x80_0000) != 0;
            ctx.R1 = tmp_0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0X0804142A | 1;
            Funcs.GetEffectiveMoveId(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804142A)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = (uint)((int)ctx.R0 << 16);
            uint tmp_1 = ctx.R0 >> 16;
            ctx.N = (int)tmp_1 < 0;
            ctx.Z = tmp_1 == 0;
            ctx.C = (ctx.R0 & 0x8000) != 0;
            ctx.R0 = tmp_1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0X08041432 | 1;
            Funcs.EffectiveMoveHasSineWobble(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8041432)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Zero-extends the callee's result to 8 bits: 0x1FF becomes 0xFF and 0x100 becomes 0.
            ctx.R0 = (uint)((int)ctx.R0 << 24);
            uint tmp_2 = ctx.R0 >> 24;
            ctx.N = (int)tmp_2 < 0;
            ctx.Z = tmp_2 == 0;
            ctx.C = (ctx.R0 & 0x80_0000) != 0;
            ctx.R0 = tmp_2;
            // pop {r1}
            uint sp_4 = ctx.R13;
            uint addr_4 = sp_4;
            ctx.R1 = Memory.Read32(addr_4, 0);
            ctx.R13 = sp_4 + 4;
            uint lr_4 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(lr_4, (lr_4 & 1) != 0);
            // bx r1
            if ((lr_4 & ~1U) != return_address) {
                // Return targets within 0x1C bytes of 0x804141E raise JumpError; other mismatched
                // targets are dispatched through IndirectJump.
                if (((lr_4 & ~1U) - 0x804141E) < 0x1C) throw Recomp.JumpError("MoveHasSineWobble", 0x8041438, lr_4);
                Recomp.IndirectJump(ctx, lr_4);
            }
        }
    }
}
