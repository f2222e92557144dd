namespace RecompiledFuncs;

using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes R0 as a pointer to a zero-terminated byte string and R1 as a word array for at
        /// most 4 entry addresses, and returns the number written in R0. The 504-byte frame holds
        /// the length table at SP+0..SP+395, a 100-byte copy buffer at SP+396, the output pointer
        /// at SP+496 and a spill slot for R3 at SP+500.
        /// </summary>
        public static void PrepareStatusStringArrays(RecompContext ctx) {
            // Kept so the epilogue can tell an ordinary return to the caller's LR from any other
            // popped target.
            uint entryLr = ctx.R14 & ~1u;

            // push {r4-r7,lr}
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 4, 4, 1, 1);
            // Events are serviced only at these checks, so pending events run between instruction
            // groups and never in the middle of one.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            uint spPushT0 = ctx.R13;
            Memory.Write32(spPushT0 - 20u, ctx.R4);
            Memory.Write32(spPushT0 - 16u, ctx.R5);
            Memory.Write32(spPushT0 - 12u, ctx.R6);
            Memory.Write32(spPushT0 - 8u, ctx.R7);
            Memory.Write32(spPushT0 - 4u, ctx.R14);
            // The five stores hit consecutive words, so the cycle amount from
            // CPUTiming.SequentialSaving is taken back off the cost charged above.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(spPushT0 - 20u, 5);
            ctx.R13 = spPushT0 - 20u;

            // mov r7, r10; mov r6, r9; mov r5, r8
            ctx.R7 = ctx.R10;
            // Thumb push accepts only low registers, so R8–R10 are staged through R5–R7 and saved
            // in a second push.
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            // push {r5,r6,r7}
            uint spPushT1 = ctx.R13;
            Memory.Write32(spPushT1 - 12u, ctx.R5);
            Memory.Write32(spPushT1 - 8u, ctx.R6);
            Memory.Write32(spPushT1 - 4u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(spPushT1 - 12u, 3);
            ctx.R13 = spPushT1 - 12u;
            // Reserves the 0x1F8 = 504-byte frame described above; the epilogue adds the same
            // amount back.
            ctx.R13 = (uint)((int)ctx.R13 - 0x1F8);

            ctx.R8 = ctx.R0;
            // The output pointer lives at SP+0x1F0 because R1 is reused at once; it is reloaded at
            // each use in the second pass.
            Memory.Write32((uint)((int)ctx.R13 + 0x1F0), ctx.R1);
            ctx.R0 = 0u;
            // R9 counts the entries written to the output array and becomes the return value.
            ctx.R9 = ctx.R0;
            ctx.R7 = 0u;
            ctx.R1 = 135323764u;
            // A zero first word in entry 0 marks an empty table, so the first pass is skipped
            // entirely.
            ctx.R0 = Word(ctx.R1, 3492794415u);

            uint t0 = ctx.R0; ctx.Z = (t0 == (0u));
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 1, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R4 = 0u;
                    // R5 = i*8 addresses entry i in the table, R10 = i*4 addresses its slot in the
                    // length table, and R6 = i+1 is the next index.
                    ctx.R5 = ctx.R7 << 3;
                    ctx.R1 = ctx.R7 << 2;
                    ctx.R10 = ctx.R1;
                    ctx.R6 = ctx.R7 + 1u;
                    ctx.R2 = 135323764u;
                    ctx.R3 = ctx.R5 + ctx.R2;
                    // R1 is the write cursor into the stack copy buffer; it restarts at SP+396 for
                    // every entry.
                    ctx.R1 = (ctx.R13 + 396u);

                    while (true) {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        // The entry's string pointer is reloaded for every byte, and R4 is the
                        // byte offset into it.
                        ctx.R0 = Word(ctx.R3, 2013427714u);
                        ctx.R0 = (uint)(ctx.R0 + ctx.R4);
                        ctx.R2 = Memory.Read8(ctx.R0, 3507212555u);

                        // cmp r2, #0x23 ('#')
                        uint t1 = ctx.R2 - 35u; ctx.Z = (t1 == (0u));
                        // A '#' directly followed by 'r' ends the copy: both bytes and then a zero
                        // are written, so strlen counts the "#r". For example, "ab#rX" yields
                        // "ab#r" and a length of 4.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Memory.Read8(ctx.R0 + 1u, 3507015944u);
                            // cmp r0, #0x72 ('r')
                            uint t2 = ctx.R0 - 114u; ctx.Z = (t2 == (0u));
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 3, 3, 0, 0);
                                Memory.Write8(ctx.R1, (byte)ctx.R2);
                                ctx.R1 = (uint)(ctx.R1 + 1u);
                                Memory.Write8(ctx.R1, (byte)ctx.R0);
                                uint t4 = ctx.R1;
                                uint t5 = 1u;
                                uint t6 = t4 + t5; ctx.C = (t6 < t4); ctx.V = (int)((t4 ^ t6) & (t5 ^ t6)) < 0;
                                ctx.R1 = t6;
                                uint t7 = 0u; ctx.N = ((int)t7 < 0); ctx.Z = (t7 == (0u));
                                ctx.R0 = t7;
                                Memory.Write8(ctx.R1, (byte)ctx.R0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                        }

                        // Any other byte, including a zero, is copied unchanged, so the copy stops
                        // only at "#r" or at the byte limit; a copied zero makes strlen stop
                        // there.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                        ctx.R0 = Word(ctx.R3, 2013296640u);
                        ctx.R0 = (uint)(ctx.R0 + ctx.R4);
                        ctx.R0 = Memory.Read8(ctx.R0, 822161665u);
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                        ctx.R1 = (uint)(ctx.R1 + 1u);
                        ctx.R4 = (uint)(ctx.R4 + 1u);
                        uint t8 = ctx.R4;
                        uint t9 = 99u;
                        uint t10 = t8 - t9; ctx.N = ((int)t10 < 0); ctx.Z = (t10 == (0u)); ctx.C = (t8 >= t9); ctx.V = (int)((t8 ^ t9) & (t8 ^ t10)) < 0;
                        // Signed "R4 > 99" test: the loop ends after the 100th byte, when R4
                        // reaches 100, which matches the 100-byte buffer.
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R14 is set to the return address before the call, and the measured prefix
                    // length comes back in R0.
                    ctx.R0 = ctx.R13 + 396u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134839895u;
                    Funcs.strlen(ctx);
                    // If an unwind is in progress and cannot resume at this call site, the method
                    // returns at once so the unwind keeps travelling up.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839894u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                    ctx.R1 = ctx.R13;
                    ctx.R1 = (uint)(ctx.R1 + ctx.R10);
                    // Stores the length of entry i as a word at SP + i*4; the second pass reads it
                    // back at the same offset.
                    Memory.Write32(ctx.R1, ctx.R0);
                    ctx.R7 = ctx.R6;
                    uint t11 = ctx.R6;
                    uint t12 = 98u;
                    uint t13 = t11 - t12; ctx.N = ((int)t13 < 0); ctx.Z = (t13 == (0u)); ctx.V = (int)((t11 ^ t12) & (t11 ^ t13)) < 0;
                    // Stops when the next index exceeds 98, so at most 99 entries (0..98) are
                    // measured. For example, after i = 98, R6 is 99 and the loop exits.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                    ctx.R0 = ctx.R6 << 3;
                    ctx.R1 = 135323764u;
                    ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                    // A zero first word in the next entry also ends the table.
                    ctx.R0 = Word(ctx.R0, 3520057807u);
                    uint t14 = ctx.R0; ctx.Z = (t14 == (0u));
                    if (ctx.Z) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R2 = ctx.R8;
            // An empty input string skips the second pass, so the method returns 0.
            ctx.R0 = Memory.Read8(ctx.R2, 3495612506u);
            uint t15 = ctx.R0;
            uint t16 = 0u;
            uint t17 = t15 - t16; ctx.N = ((int)t17 < 0); ctx.Z = (t17 == (0u)); ctx.C = (t15 >= t16); ctx.V = (int)((t15 ^ t16) & (t15 ^ t17)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                // R3 holds the table base for the whole scan; because calls may overwrite R0–R3,
                // it is saved to SP+500 around each call.
                ctx.R3 = 135323764u;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // cmp r0, #0x23 ('#')
                    uint t18 = ctx.R0 - 35u; ctx.Z = (t18 == (0u));
                    // Bytes other than '#' are checked for a lead value that makes the scan skip
                    // the next byte as well.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                        ctx.R0 = ctx.R8;
                        ctx.R1 = Memory.Read8(ctx.R0, 813641855u);
                        ctx.R0 = ctx.R1;
                        // Adding 127 and keeping the low 8 bits maps bytes 129..132 onto 0..3. For
                        // example, 130 becomes 257, which is 1 after masking.
                        ctx.R0 = ctx.R0 + 127u;
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R0 = ctx.R0 >> 24;
                        uint t40 = ctx.R0;
                        uint t41 = 3u;
                        uint t42 = t40 - t41; ctx.Z = (t42 == (0u)); ctx.C = (t40 >= t41);
                        bool twoByteChar = true;
                        // Unsigned "≤ 3" test (carry clear or zero). Bytes 129..132, and byte 135
                        // through the second test, add 1 to R8 here, so together with the later
                        // step the scan moves on by 2.
                        if (!ctx.C || ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint t43 = ctx.R1 - 135u; ctx.Z = (t43 == (0u));
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                twoByteChar = false;
                            }
                        }
                        if (twoByteChar) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R1 = 1u;
                            ctx.R8 = (uint)(ctx.R8 + ctx.R1);
                        }
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // At a '#', every table entry is tried in order from index 0.
                        ctx.R7 = 0u;
                        ctx.R1 = ctx.R3;
                        ctx.R0 = Word(ctx.R1, 3494694988u);
                        uint t19 = ctx.R0; ctx.Z = (t19 == (0u));
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R2 = ctx.R9;
                            ctx.R0 = ctx.R2 << 2;
                            ctx.R2 = Word(ctx.R13 + 496u, 1182942850u);
                            ctx.R0 = (uint)(ctx.R0 + ctx.R2);
                            // R10 = output pointer + R9*4, the next free output slot.
                            ctx.R10 = ctx.R0;

                            while (true) {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 4, 0, 2);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                    Recomp.HandleEvents(ctx);
                                }
                                // For entry j, R0 gets its string pointer, R2 its prefix length
                                // from the first pass, and R1 the current input position at the
                                // '#'.
                                ctx.R4 = ctx.R7 << 3;
                                uint t20 = ctx.R4; uint t21 = ctx.R1; uint t22 = t20 + t21; ctx.V = (int)((t20 ^ t22) & (t21 ^ t22)) < 0;
                                ctx.R0 = t22;
                                ctx.R0 = Word(ctx.R0, 1147749481u);
                                uint t23 = ctx.R7 << 2; ctx.N = ((int)t23 < 0); ctx.Z = (t23 == (0u));
                                ctx.C = (ctx.R7 & 0x40000000u) != 0u;
                                ctx.R1 = t23;
                                ctx.R1 = (uint)(ctx.R1 + ctx.R13);
                                ctx.R2 = Word(ctx.R1, 2474480509u);
                                ctx.R1 = ctx.R8;
                                Memory.Write32(ctx.R13 + 500u, ctx.R3);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134839973u;
                                // Only the low byte of the result is tested (shifted left by 24 on
                                // the next step); zero means the text at the '#' matched this
                                // entry's prefix.
                                Funcs.StrsDifferent_IgnoreCase(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839972u)) {
                                    return;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                                ctx.R0 = ctx.R0 << 24;
                                // R5 keeps j*8 so that the entry address can be rebuilt as R5 + R3
                                // after the calls.
                                ctx.R5 = ctx.R4;
                                ctx.R6 = (uint)(ctx.R7 + 1u);
                                ctx.R3 = Word(ctx.R13 + 500u, 3508523295u);
                                uint t24 = ctx.R0; ctx.Z = (t24 == (0u));
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    ctx.R4 = 0u;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    // Checks the R9 entries already stored; the signed test leaves
                                    // when R4 >= R9, so with an empty list the loop exits at once.
                                    while (true) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        uint t25 = ctx.R4;
                                        uint t26 = ctx.R9;
                                        uint t27 = t25 - t26; ctx.N = ((int)t27 < 0); ctx.V = (int)((t25 ^ t26) & (t25 ^ t27)) < 0;
                                        if (ctx.N == ctx.V) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            break;
                                        }
                                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 3, 1, 2);
                                        // Passes the entry address (table base + j*8), not its
                                        // string pointer, together with output[k], to
                                        // AreStatusesTheSame.
                                        ctx.R0 = (uint)(ctx.R5 + ctx.R3);
                                        ctx.R1 = ctx.R4 << 2;
                                        ctx.R2 = Word(ctx.R13 + 496u, 1745446921u);
                                        uint t28 = ctx.R1; uint t29 = ctx.R2; uint t30 = t28 + t29; ctx.N = ((int)t30 < 0); ctx.Z = (t30 == (0u)); ctx.C = (t30 < t28); ctx.V = (int)((t28 ^ t30) & (t29 ^ t30)) < 0;
                                        ctx.R1 = t30;
                                        ctx.R1 = Word(ctx.R1, 4160747519u);
                                        Memory.Write32(ctx.R13 + 500u, ctx.R3);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134840015u;
                                        Funcs.AreStatusesTheSame(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134840014u)) {
                                            return;
                                        }
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                        ctx.R0 = ctx.R0 << 24;
                                        ctx.R3 = Word(ctx.R13 + 500u, 3505443056u);
                                        uint t31 = ctx.R0; ctx.Z = (t31 == (0u));
                                        // A nonzero low byte means the entry is already listed,
                                        // and the scan stops with R4 < R9.
                                        if (!ctx.Z) {
                                            break;
                                        }
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                            Recomp.HandleEvents(ctx);
                                        }
                                        ctx.R4 = (uint)(ctx.R4 + 1u);
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    // R4 equal to R9 means no listed entry matched, so the new
                                    // entry may be appended.
                                    uint t32 = ctx.R4 - ctx.R9; ctx.Z = (t32 == (0u));
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        ctx.R0 = ctx.R9;
                                        uint t33 = ctx.R0;
                                        uint t34 = 3u;
                                        uint t35 = t33 - t34; ctx.N = ((int)t35 < 0); ctx.Z = (t35 == (0u)); ctx.V = (int)((t33 ^ t34) & (t33 ^ t35)) < 0;
                                        // Appends only while R9 <= 3, so at most 4 addresses are
                                        // written: R9 = 3 still appends and becomes 4, while R9 =
                                        // 4 skips.
                                        if (!ctx.Z && ctx.N == ctx.V) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                                            // Stores the entry address at the old R10 and advances
                                            // R10 by 4, as a post-incrementing store does.
                                            ctx.R0 = (uint)(ctx.R5 + ctx.R3);
                                            ctx.R1 = ctx.R10;
                                            ctx.R1 = ctx.R1 + 4u;
                                            ctx.R10 = ctx.R1;
                                            ctx.R1 = ctx.R1 - 4u;
                                            uint stmAddr = ctx.R1;
                                            Memory.Write32(stmAddr, ctx.R0);
                                            ctx.R1 = stmAddr + 4u;
                                            ctx.R2 = 1u;
                                            ctx.R9 = (uint)(ctx.R9 + ctx.R2);
                                        }
                                    }
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R7 = ctx.R6;
                                uint t36 = ctx.R6;
                                uint t37 = 98u;
                                uint t38 = t36 - t37; ctx.N = ((int)t38 < 0); ctx.Z = (t38 == (0u)); ctx.V = (int)((t36 ^ t37) & (t36 ^ t38)) < 0;
                                // Same end-of-table rules as the first pass: stop after index 98
                                // or at an entry whose first word is zero.
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                                ctx.R1 = 135323764u;
                                ctx.R0 = ctx.R6 << 3;
                                ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                                ctx.R0 = Word(ctx.R0, 3519467974u);
                                uint t39 = ctx.R0; ctx.Z = (t39 == (0u));
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R2 = 1u;
                    // The input advances by one byte after every examined byte, including '#', so
                    // the text following a matched '#' is scanned as well.
                    ctx.R8 = (uint)(ctx.R8 + ctx.R2);
                    ctx.R1 = ctx.R8;
                    ctx.R0 = Memory.Read8(ctx.R1, 3517305253u);
                    uint t44 = ctx.R0;
                    uint t45 = 0u;
                    uint t46 = t44 - t45; ctx.N = ((int)t46 < 0); ctx.Z = (t46 == (0u)); ctx.C = (t44 >= t45); ctx.V = (int)((t44 ^ t45) & (t44 ^ t46)) < 0;
                    if (ctx.Z) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 0, 2, 1, 2);
            // The number of addresses written is the return value.
            ctx.R0 = ctx.R9;
            ctx.R13 = (uint)(ctx.R13 + 504u);
            uint spPopT0 = ctx.R13;
            ctx.R3 = Memory.Read32(spPopT0, 1184974497u);
            ctx.R4 = Memory.Read32(spPopT0 + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(spPopT0 + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(spPopT0, 3);
            ctx.R13 = spPopT0 + 12u;
            // The first pop loads the saved R8–R10 into R3–R5, which are then moved back to the
            // high registers.
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint spPopT1 = ctx.R13;
            ctx.R4 = Memory.Read32(spPopT1, 1191724808u);
            ctx.R5 = Memory.Read32(spPopT1 + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(spPopT1 + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(spPopT1 + 12u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(spPopT1, 4);
            ctx.R13 = spPopT1 + 16u;
            uint spPopT2 = ctx.R13;
            // The return address is popped into R1, which leaves R0's result untouched.
            ctx.R1 = Memory.Read32(spPopT2, 0u);
            ctx.R13 = spPopT2 + 4u;
            uint returnTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1u) != 0u);
            // A popped target other than the entry LR falls back to an indirect jump, and a target
            // inside the window tested here is raised as a JumpError naming this method.
            if ((returnTarget & ~1u) != entryLr) {
                if ((returnTarget & ~1u) - 134839794u < 332u) {
                    throw Recomp.JumpError("PrepareStatusStringArrays", 134840124u, returnTarget);
                }
                Recomp.IndirectJump(ctx, returnTarget);
            }
        }

        /// <summary>
        /// Adds R0 as an index to a fixed table address and returns 1 in R0 if that byte equals 2,
        /// otherwise 0.
        /// </summary>
        public static void IsWaterDungeon(RecompContext ctx) {
            uint entryLr = ctx.R14 & ~1u;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 3, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint spPushT0 = ctx.R13;
            Memory.Write32(spPushT0 - 4u, ctx.R14);
            ctx.R13 = spPushT0 - 4u;
            ctx.R2 = 0u;
            ctx.R1 = 135310528u;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Memory.Read8(ctx.R0, 3506491648u);
            // Compares the byte with 2; only the Z flag is needed to choose the result.
            uint t0 = ctx.R0 - (uint)(2u);
            ctx.Z = (t0 == 0u);
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R2 = 1u;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Moving R2 into R0 with an add of 0 also sets N, Z, C and V from the result, just as
            // the instruction does.
            uint t1 = ctx.R2; uint t2 = 0u; uint t3 = t1 + t2; ctx.N = ((int)t3 < 0); ctx.Z = (t3 == (0u)); ctx.C = (t3 < t1); ctx.V = (int)((t1 ^ t3) & (t2 ^ t3)) < 0;
            ctx.R0 = t3;
            uint spPopT4 = ctx.R13;
            ctx.R1 = Memory.Read32(spPopT4, 0u);
            ctx.R13 = spPopT4 + 4u;
            uint returnTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1u) != 0u);
            if ((returnTarget & ~1u) != entryLr) {
                // As in the other methods, a mismatched target inside this window raises a
                // JumpError, and any other mismatched target is passed to IndirectJump.
                if ((returnTarget & ~1u) - 134840130u < 26u) {
                    throw Recomp.JumpError("IsWaterDungeon", 134840148u, returnTarget);
                }
                Recomp.IndirectJump(ctx, returnTarget);
            }
        }

        /// <summary>
        /// Writes a fixed word to a fixed address and touches no stack; GetExclusivePokemon returns
        /// the same word.
        /// </summary>
        public static void LoadExclusivePokemon(RecompContext ctx) {
            uint entryLr = ctx.R14 & ~1u;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R1 = 33797272u;
            ctx.R0 = 33790016u;
            Memory.Write32(ctx.R1, ctx.R0);
            // Being a leaf routine, it returns straight through R14 without pushing anything.
            uint returnTarget = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1u) != 0u);
            if ((returnTarget & ~1u) != entryLr) {
                if ((returnTarget & ~1u) - 134840158u < 14u) {
                    throw Recomp.JumpError("LoadExclusivePokemon", 134840162u, returnTarget);
                }
                Recomp.IndirectJump(ctx, returnTarget);
            }
        }

        /// <summary>
        /// Sets only R0, to the same constant that LoadExclusivePokemon stores, and leaves memory
        /// unchanged.
        /// </summary>
        public static void GetExclusivePokemon(RecompContext ctx) {
            uint entryLr = ctx.R14 & ~1u;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = 33790016u;
            uint returnTarget = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1u) != 0u);
            if ((returnTarget & ~1u) != entryLr) {
                if ((returnTarget & ~1u) - 134840174u < 6u) {
                    throw Recomp.JumpError("GetExclusivePokemon", 134840174u, returnTarget);
                }
                Recomp.IndirectJump(ctx, returnTarget);
            }
        }
    }
}
