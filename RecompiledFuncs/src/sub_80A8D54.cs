/*
 * Maps a 16-bit selector passed in R0 to a pointer or 0 returned in R0. It runs a Thumb routine's
 * logic on the emulated registers in RecompContext and the Memory and Loads helpers, charging each
 * step's cost to Scheduler.Cycles. The selector is stored in a 20-byte stack frame, handed by
 * address to sub_80A7B94 and read back: 1, 6 or 33 return GetLeaderMon2's result, 2, 7 or 34
 * GetPartnerMon2's, and 3, 8 or 35 GetLeaderMon1's. Selectors 10 to 13 index a word list at frame
 * offset 4, bounded by the count that sub_808D6A4 or sub_808D654 returns, with CheckQuest(9)
 * choosing which helper runs. Selectors 14 to 29 index a friend-area range described by
 * GetFriendAreaCapacity2 and must pass flag checks; both paths turn the index into the base word
 * at 0x0203B45C plus index × 0x58. Normal exits funnel through one epilogue that restores R4 and
 * R5 and returns or dispatches through the popped return address.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes its selector in R0 and leaves a pointer or 0 in R0; R1 to R3 and the flags are
        /// clobbered, while on a normal exit R4, R5 and R13 come back as they were on entry.
        /// </summary>
        public static void sub_80A8D54(RecompContext ctx) {
            // Keeps the caller's return address with bit 0 cleared so the epilogue can tell
            // whether the popped target is an ordinary return to the caller.
            uint temp_R14_2 = ctx.R14 & 4294967294u;
            // Charges the cost of fetching the prologue instructions before anything else runs.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 0, 0);
            // Once the accumulated cycles reach the next scheduled event, pending events are
            // serviced before the stack is touched.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4, R5 and R14 so that R4 sits at the lowest address and R14 at +8; the
            // epilogue pops them back in exactly this layout.
            ctx.R13 = ctx.R13 - 12u;
            Memory.Write32(ctx.R13 + 0u, ctx.R4);
            Memory.Write32(ctx.R13 + 4u, ctx.R5);
            Memory.Write32(ctx.R13 + 8u, ctx.R14);
            // The three stores are counted as sequential accesses, so part of their cost is taken
            // back from the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            // Reserves a 20-byte frame: the selector halfword lives at offset 0 and offsets 4 to
            // 19 hold the data read by the index paths below; R0 and R1 both point at its base
            // here.
            ctx.R13 = ctx.R13 - 20u;
            ctx.R1 = ctx.R13;
            // Only the low 16 bits of the incoming R0 are kept; every later selector test reads
            // this halfword back from the frame.
            Memory.Write16(ctx.R1, (ushort)(ctx.R0)); // strh r0, [r1, #0x00]
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the address just past the call with bit 0 set, marking a Thumb return; the
            // same pattern repeats before every later call.
            ctx.R14 = 0x80A8D63u;
            Funcs.sub_80A7B94(ctx);
            // If the runtime is unwinding and can't resume at the instruction after this call, the
            // method returns at once without running its epilogue; otherwise execution goes on as
            // after a normal return.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A8D62u)) return; // bl sub_80A7B94
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            ctx.R0 = ctx.R13;
            // R1 gets the halfword zero-extended for the range checks at L_080A8DB4 and later, and
            // R0 gets it sign-extended for the equality tests below; none of those tests changes
            // R1.
            ctx.R1 = Loads.Halfword(ctx.R0, 0x5E805E80u);
            ctx.R2 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0xD003D003u);
            uint temp_R0_26 = ctx.R0;
            uint temp_R1_19 = 1u;
            uint temp_r3_6 = temp_R0_26 - temp_R1_19;
            // Sets N, Z, C and V as a Thumb cmp r0, #1 would; only Z decides the branch here.
            ctx.N = (int)(temp_r3_6) < 0;
            ctx.Z = (temp_r3_6) == 0;
            ctx.C = temp_R0_26 >= temp_R1_19;
            ctx.V = (int)((temp_R0_26 ^ temp_R1_19) & (temp_R0_26 ^ temp_r3_6)) < 0;
            // A match with 1 falls through to the shared GetLeaderMon2 call after this chain;
            // otherwise 6 and then 33 are tried, and only a value matching none of the three jumps
            // to L_080A8D7C.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp_R0_28;
                uint temp_R1_20;
                uint temp_r3_7;
                temp_R0_28 = ctx.R0;
                temp_R1_20 = 6u;
                temp_r3_7 = temp_R0_28 - temp_R1_20;
                ctx.N = (int)(temp_r3_7) < 0;
                ctx.Z = (temp_r3_7) == 0;
                ctx.C = temp_R0_28 >= temp_R1_20;
                ctx.V = (int)((temp_R0_28 ^ temp_R1_20) & (temp_R0_28 ^ temp_r3_7)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint temp_R0_34;
                    uint temp_R1_28;
                    uint temp_r3_9;
                    temp_R0_34 = ctx.R0;
                    temp_R1_28 = 33u;
                    temp_r3_9 = temp_R0_34 - temp_R1_28;
                    ctx.N = (int)(temp_r3_9) < 0;
                    ctx.Z = (temp_r3_9) == 0;
                    ctx.C = temp_R0_34 >= temp_R1_28;
                    ctx.V = (int)((temp_R0_34 ^ temp_R1_28) & (temp_R0_34 ^ temp_r3_9)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_080A8D7C;
                    }
                }
            }
            // Reached for selector 1, 6 or 33; the R0 that GetLeaderMon2 leaves becomes this
            // method's result unchanged.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80A8D7Bu;
            Funcs.GetLeaderMon2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A8D7Au)) return; // bl GetLeaderMon2
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Skips the zeroing at L_080A8E2A so the callee's R0 is returned.
            goto L_080A8DEC_1;
// Second group: 2, 7 and 34 select GetPartnerMon2, with the same fall-through structure as the
// first group.
L_080A8D7C:;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint temp_R0_40;
            uint temp_R1_39;
            uint temp_r3_13;
            temp_R0_40 = ctx.R0;
            temp_R1_39 = 2u;
            temp_r3_13 = temp_R0_40 - temp_R1_39;
            ctx.N = (int)(temp_r3_13) < 0;
            ctx.Z = (temp_r3_13) == 0;
            ctx.C = temp_R0_40 >= temp_R1_39;
            ctx.V = (int)((temp_R0_40 ^ temp_R1_39) & (temp_R0_40 ^ temp_r3_13)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp_R0_46;
                uint temp_R1_40;
                uint temp_r3_15;
                temp_R0_46 = ctx.R0;
                temp_R1_40 = 7u;
                temp_r3_15 = temp_R0_46 - temp_R1_40;
                ctx.N = (int)(temp_r3_15) < 0;
                ctx.Z = (temp_r3_15) == 0;
                ctx.C = temp_R0_46 >= temp_R1_40;
                ctx.V = (int)((temp_R0_46 ^ temp_R1_40) & (temp_R0_46 ^ temp_r3_15)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint temp_R0_52;
                    uint temp_R1_48;
                    uint temp_r3_17;
                    temp_R0_52 = ctx.R0;
                    temp_R1_48 = 34u;
                    temp_r3_17 = temp_R0_52 - temp_R1_48;
                    ctx.N = (int)(temp_r3_17) < 0;
                    ctx.Z = (temp_r3_17) == 0;
                    ctx.C = temp_R0_52 >= temp_R1_48;
                    ctx.V = (int)((temp_R0_52 ^ temp_R1_48) & (temp_R0_52 ^ temp_r3_17)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_080A8D98;
                    }
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80A8D8Du;
            Funcs.GetPartnerMon2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A8D8Cu)) return; // bl GetPartnerMon2
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_080A8DEC_1;
// Third group: 3, 8 and 35 select GetLeaderMon1; any other selector moves on to the range checks.
L_080A8D98:;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint temp_R0_58;
            uint temp_R1_57;
            uint temp_r3_21;
            temp_R0_58 = ctx.R0;
            temp_R1_57 = 3u;
            temp_r3_21 = temp_R0_58 - temp_R1_57;
            ctx.N = (int)(temp_r3_21) < 0;
            ctx.Z = (temp_r3_21) == 0;
            ctx.C = temp_R0_58 >= temp_R1_57;
            ctx.V = (int)((temp_R0_58 ^ temp_R1_57) & (temp_R0_58 ^ temp_r3_21)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp_R0_64;
                uint temp_R1_58;
                uint temp_r3_23;
                temp_R0_64 = ctx.R0;
                temp_R1_58 = 8u;
                temp_r3_23 = temp_R0_64 - temp_R1_58;
                ctx.N = (int)(temp_r3_23) < 0;
                ctx.Z = (temp_r3_23) == 0;
                ctx.C = temp_R0_64 >= temp_R1_58;
                ctx.V = (int)((temp_R0_64 ^ temp_R1_58) & (temp_R0_64 ^ temp_r3_23)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint temp_R0_70;
                    uint temp_R1_66;
                    uint temp_r3_25;
                    temp_R0_70 = ctx.R0;
                    temp_R1_66 = 35u;
                    temp_r3_25 = temp_R0_70 - temp_R1_66;
                    ctx.N = (int)(temp_r3_25) < 0;
                    ctx.Z = (temp_r3_25) == 0;
                    ctx.C = temp_R0_70 >= temp_R1_66;
                    ctx.V = (int)((temp_R0_70 ^ temp_R1_66) & (temp_R0_70 ^ temp_r3_25)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_080A8DB4;
                    }
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80A8D9Fu;
            Funcs.GetLeaderMon1(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A8D9Eu)) return; // bl GetLeaderMon1
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_080A8DEC_1;
L_080A8DB4:;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // Subtracting 10 from the zero-extended selector and keeping the low 16 bits maps
            // 10..13 to 0..3 and wraps anything below 10 to a large value; for example 12 gives 2,
            // while 9 gives 0xFFFF.
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 - 0xAu;
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = ctx.R0 >> 16;
            uint temp_R0_78 = ctx.R0;
            uint temp_R1_74 = 3u;
            uint temp_r3_29 = temp_R0_78 - temp_R1_74;
            ctx.Z = (temp_r3_29) == 0;
            ctx.C = temp_R0_78 >= temp_R1_74;
            // An unsigned "higher than 3" test rejects everything outside 10..13 in one step and
            // sends it to the friend-area range check after this block.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R0 = ctx.R13;
                ctx.R1 = 0u;
                // R5 becomes the list index, selector minus 10; for 10..13 the signed and unsigned
                // readings agree, so the index is always 0..3 here.
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x3D0A3D0Au);
                ctx.R5 = ctx.R0;
                uint temp_R0_86 = ctx.R5;
                uint temp_R1_79 = 10u;
                uint temp_r3_31 = temp_R0_86 - temp_R1_79;
                ctx.N = (int)(temp_r3_31) < 0;
                ctx.Z = (temp_r3_31) == 0;
                ctx.C = temp_R0_86 >= temp_R1_79;
                ctx.V = (int)((temp_R0_86 ^ temp_R1_79) & (temp_R0_86 ^ temp_r3_31)) < 0;
                ctx.R5 = temp_r3_31;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80A8DBBu;
                Funcs.sub_8098F88(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A8DBAu)) return; // bl sub_8098F88
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of sub_8098F88's result counts, because the shift left by 24
                // discards the rest; a nonzero byte makes the method return 0.
                ctx.R0 = ctx.R0 << 24;
                uint temp_R0_94;
                uint temp_R1_88;
                uint temp_r3_33;
                temp_R0_94 = ctx.R0;
                temp_R1_88 = 0u;
                temp_r3_33 = temp_R0_94 - temp_R1_88;
                ctx.Z = (temp_r3_33) == 0;
                ctx.C = temp_R0_94 >= temp_R1_88;
                ctx.V = (int)((temp_R0_94 ^ temp_R1_88) & (temp_R0_94 ^ temp_r3_33)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_080A8E2A;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Passes 9 to CheckQuest; the N and Z updates mirror a movs of the constant.
                ctx.N = (int)(9u) < 0;
                ctx.Z = (9u) == 0;
                ctx.R0 = 9u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80A8DC7u;
                Funcs.CheckQuest(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A8DC6u)) return; // bl CheckQuest
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint temp_R0_102 = ctx.R0;
                ctx.Z = (temp_R0_102) == 0;
                // A zero low byte from CheckQuest selects sub_808D654 and a nonzero one selects
                // sub_808D6A4; both get the address of frame offset 4 in R0, and R4 keeps that
                // address for the lookup after L_080A8DEC.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R4 = ctx.R13 + 4u;
                    uint temp_R0_110;
                    uint temp_r2_98;
                    uint temp_R1_95;
                    temp_R0_110 = ctx.R4;
                    temp_R1_95 = 0u;
                    temp_r2_98 = temp_R0_110 + temp_R1_95;
                    ctx.N = (int)(temp_r2_98) < 0;
                    ctx.Z = (temp_r2_98) == 0;
                    ctx.C = temp_r2_98 < temp_R0_110;
                    ctx.V = (int)((temp_R0_110 ^ temp_r2_98) & (temp_R1_95 ^ temp_r2_98)) < 0;
                    ctx.R0 = temp_r2_98;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80A8DD5u;
                    Funcs.sub_808D6A4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A8DD4u)) return; // bl sub_808D6A4
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Jumps into the shared bound check with the callee's R0 as the entry count.
                    goto L_080A8DEC;
                }
                // This path sets R4 and R0 the same way as the other helper's path, so the bound
                // check sees the same frame layout whichever helper ran.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R4 = ctx.R13 + 4u;
                uint temp_R0_114;
                uint temp_r2_102;
                uint temp_R1_98;
                temp_R0_114 = ctx.R4;
                temp_R1_98 = 0u;
                temp_r2_102 = temp_R0_114 + temp_R1_98;
                ctx.N = (int)(temp_r2_102) < 0;
                ctx.Z = (temp_r2_102) == 0;
                ctx.C = temp_r2_102 < temp_R0_114;
                ctx.V = (int)((temp_R0_114 ^ temp_r2_102) & (temp_R1_98 ^ temp_r2_102)) < 0;
                ctx.R0 = temp_r2_102;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80A8DDFu;
                Funcs.sub_808D654(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A8DDEu)) return; // bl sub_808D654
// Both list helpers meet here with R0 as the number of usable entries; since R5 is 0..3, a count
// of 0 or any negative count always ends in a 0 result.
L_080A8DEC:;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp_R0_118 = ctx.R5;
                uint temp_R1_108 = ctx.R0;
                uint temp_r2_106 = temp_R0_118 - temp_R1_108;
                ctx.N = (int)(temp_r2_106) < 0;
                ctx.C = temp_R0_118 >= temp_R1_108;
                ctx.V = (int)((temp_R0_118 ^ temp_R1_108) & (temp_R0_118 ^ temp_r2_106)) < 0;
                // N equal to V after R5 − R0 means R5 >= R0 as signed numbers, the bge case, so an
                // index at or past the count returns 0.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_080A8E2A;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 3, 1, 3);
                ctx.R2 = 0x0203B45Cu;
                // Reads the word entry at frame offset 4 + index × 4; with the index at most 3 the
                // read stays inside the 20-byte frame.
                ctx.R0 = ctx.R5 << 2;
                ctx.R0 = ctx.R4 + ctx.R0;
                ctx.R1 = Loads.Word(ctx.R0, 0x43414341u);
                ctx.R0 = 0x58u;
                // The multiply's cycle cost depends on the value of the operand in R1.
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                // The entry is scaled by 0x58 with 32-bit wraparound and then added to the base
                // word stored at 0x0203B45C; entry value 2 gives base + 176.
                int temp_r1_82 = (int)(ctx.R0) * (int)(ctx.R1);
                ctx.R1 = (uint)(temp_r1_82);
                ctx.R0 = Loads.Word(ctx.R2, 0xE04FE04Fu);
                uint temp_R0_130 = ctx.R0;
                uint temp_R1_118 = ctx.R1;
                uint temp_r2_114 = temp_R0_130 + temp_R1_118;
                ctx.N = (int)(temp_r2_114) < 0;
                ctx.Z = (temp_r2_114) == 0;
                ctx.C = temp_r2_114 < temp_R0_130;
                ctx.V = (int)((temp_R0_130 ^ temp_r2_114) & (temp_R1_118 ^ temp_r2_114)) < 0;
                ctx.R0 = temp_r2_114;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The computed pointer in R0 is the result, and the flags stay as the add left
                // them.
                goto L_080A8DEC_1;
            }
            // Selectors outside 10..13 and the three groups reach here; subtracting 14 in 16 bits
            // maps 14..29 to 0..15, and 9, for example, wraps to 0xFFFB, which the unsigned check
            // below rejects with a result of 0.
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 - 0xEu;
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = ctx.R0 >> 16;
            uint temp_R0_138 = ctx.R0;
            uint temp_R1_124 = 15u;
            uint temp_r3_37 = temp_R0_138 - temp_R1_124;
            ctx.Z = (temp_r3_37) == 0;
            ctx.C = temp_R0_138 >= temp_R1_124;
            ctx.V = (int)((temp_R0_138 ^ temp_R1_124) & (temp_R0_138 ^ temp_r3_37)) < 0;
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080A8E2A;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Calls GetScriptVarValue with R0 = 0 and R1 = 0x10; its result is reduced to a signed
            // halfword before it goes to MapIdToFriendAreaId.
            ctx.R0 = 0u;
            ctx.N = (int)(16u) < 0;
            ctx.Z = (16u) == 0;
            ctx.R1 = 0x10u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80A8E0Du;
            Funcs.GetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A8E0Cu)) return; // bl GetScriptVarValue
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The shift left and arithmetic shift right by 16 sign-extend the low halfword; bit 15
            // of the shifted value is always 0, so C always ends false.
            ctx.R0 = ctx.R0 << 16;
            ctx.N = (int)((int)(ctx.R0) >> 16) < 0;
            ctx.Z = ((int)(ctx.R0) >> 16) == 0;
            ctx.C = ((int)(ctx.R0) & (1u << 15)) != 0;
            ctx.R0 = (uint)((int)(ctx.R0) >> 16);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80A8E15u;
            Funcs.MapIdToFriendAreaId(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A8E14u)) return; // bl MapIdToFriendAreaId
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Only the low byte of MapIdToFriendAreaId's result is kept, in R1; a zero byte makes
            // the method return 0.
            ctx.R0 = ctx.R0 << 24;
            ctx.R1 = ctx.R0 >> 24;
            uint temp_R1_132 = ctx.R1;
            uint temp_R2_33 = 0u;
            uint temp_r3_41 = temp_R1_132 - temp_R2_33;
            ctx.Z = (temp_r3_41) == 0;
            ctx.C = temp_R1_132 >= temp_R2_33;
            ctx.V = (int)((temp_R1_132 ^ temp_R2_33) & (temp_R1_132 ^ temp_r3_41)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080A8E2A;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(10, 0, 1, 0, 1);
            ctx.R0 = ctx.R13;
            ctx.R2 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0x3D0E3D0Eu);
            ctx.R5 = ctx.R0;
            // R5 becomes the friend-area slot index, selector minus 14, so it is 0..15 here.
            ctx.R5 = ctx.R5 - 0xEu;
            // GetFriendAreaCapacity2 receives the friend-area byte in R0, the address of frame
            // offset 4 in R1, and zero in R2 and R3; R4 keeps the frame address for the reads
            // after the call.
            ctx.R4 = ctx.R13 + 4u;
            ctx.R0 = ctx.R1;
            uint temp_R0_158 = ctx.R4;
            uint temp_R1_142 = 0u;
            uint temp_r2_150 = temp_R0_158 + temp_R1_142;
            ctx.C = temp_r2_150 < temp_R0_158;
            ctx.V = (int)((temp_R0_158 ^ temp_r2_150) & (temp_R1_142 ^ temp_r2_150)) < 0;
            ctx.R1 = temp_r2_150;
            ctx.R2 = 0u;
            ctx.N = (int)(0u) < 0;
            ctx.Z = (0u) == 0;
            ctx.R3 = 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80A8E35u;
            // Only the frame data reachable through R1 is used after this call, since R0 is
            // overwritten at once.
            Funcs.GetFriendAreaCapacity2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A8E34u)) return; // bl GetFriendAreaCapacity2
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = 0u;
            // The signed halfword at frame offset 4 is the bound the slot index must stay below; a
            // bound of 0 or less always gives a 0 result.
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0xDA2ADA2Au);
            uint temp_R0_161 = ctx.R5;
            uint temp_R1_151 = ctx.R0;
            uint temp_r2_157 = temp_R0_161 - temp_R1_151;
            ctx.N = (int)(temp_r2_157) < 0;
            ctx.C = temp_R0_161 >= temp_R1_151;
            ctx.V = (int)((temp_R0_161 ^ temp_R1_151) & (temp_R0_161 ^ temp_r2_157)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080A8E2A;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 2, 2);
            ctx.R2 = 0x0203B45Cu;
            // The word at frame offset 12 is added to the slot index, scaled by 0x58 and added to
            // the base word at 0x0203B45C; a word of 5 with index 3 gives base + 8 × 88 = base +
            // 704. R4 keeps this pointer for the checks below.
            ctx.R0 = Loads.Word(ctx.R4 + 8u, 0x21582158u);
            ctx.R0 = ctx.R0 + ctx.R5;
            ctx.R1 = 0x58u;
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
            int temp_r1_106 = (int)(ctx.R0) * (int)(ctx.R1);
            ctx.R1 = (uint)(temp_r1_106);
            ctx.R0 = Loads.Word(ctx.R2, 0x20092009u);
            uint temp_R0_170 = ctx.R0;
            uint temp_R1_158 = ctx.R1;
            uint temp_r2_166 = temp_R0_170 + temp_R1_158;
            ctx.C = temp_r2_166 < temp_R0_170;
            ctx.V = (int)((temp_R0_170 ^ temp_r2_166) & (temp_R1_158 ^ temp_r2_166)) < 0;
            ctx.R4 = temp_r2_166;
            // Passes 9 to CheckQuest again; its low byte picks which set of checks the pointed-to
            // entry must pass before it is returned.
            ctx.N = (int)(9u) < 0;
            ctx.Z = (9u) == 0;
            ctx.R0 = 9u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80A8E51u;
            Funcs.CheckQuest(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A8E50u)) return; // bl CheckQuest
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint temp_R0_176 = ctx.R0;
            ctx.Z = (temp_R0_176) == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // With a nonzero CheckQuest byte, the entry is returned only if bit 0 of its first
                // byte is set and its byte at offset 2 is zero; any other case returns 0.
                ctx.R1 = Memory.Read8(ctx.R4, 0x40084008u);
                ctx.R0 = 1u;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint temp_R0_182 = ctx.R0;
                uint temp_R1_166 = 0u;
                uint temp_r2_176 = temp_R0_182 - temp_R1_166;
                ctx.Z = (temp_r2_176) == 0;
                ctx.C = temp_R0_182 >= temp_R1_166;
                ctx.V = (int)((temp_R0_182 ^ temp_R1_166) & (temp_R0_182 ^ temp_r2_176)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_080A8E2A;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R4 + 2u, 0xD115D115u);
                uint temp_R0_186 = ctx.R0;
                uint temp_R1_170 = 0u;
                uint temp_r2_180 = temp_R0_186 - temp_R1_170;
                ctx.Z = (temp_r2_180) == 0;
                ctx.C = temp_R0_186 >= temp_R1_170;
                ctx.V = (int)((temp_R0_186 ^ temp_R1_170) & (temp_R0_186 ^ temp_r2_180)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_080A8E2A;
                }
                // Returns the entry pointer in R4 as the result.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp_R0_188 = ctx.R4;
                uint temp_R1_172 = 0u;
                uint temp_r2_182 = temp_R0_188 + temp_R1_172;
                ctx.N = (int)(temp_r2_182) < 0;
                ctx.Z = (temp_r2_182) == 0;
                ctx.C = temp_r2_182 < temp_R0_188;
                ctx.V = (int)((temp_R0_188 ^ temp_r2_182) & (temp_R1_172 ^ temp_r2_182)) < 0;
                ctx.R0 = temp_r2_182;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080A8DEC_1;
            }
            // With a zero CheckQuest byte, the same bit 0 and offset 2 tests apply, and the byte
            // at offset 4 must also differ from 0x41; failing any test returns 0.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = Memory.Read8(ctx.R4, 0x40084008u);
            ctx.R0 = 1u;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint temp_R0_196 = ctx.R0;
            uint temp_R1_180 = 0u;
            uint temp_r2_190 = temp_R0_196 - temp_R1_180;
            ctx.Z = (temp_r2_190) == 0;
            ctx.C = temp_R0_196 >= temp_R1_180;
            ctx.V = (int)((temp_R0_196 ^ temp_R1_180) & (temp_R0_196 ^ temp_r2_190)) < 0;
            // Here a clear bit 0 leaves the nested blocks and falls straight into L_080A8E2A
            // instead of jumping there.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R4 + 2u, 0xD108D108u);
                uint temp_R0_200 = ctx.R0;
                uint temp_R1_184 = 0u;
                uint temp_r2_194 = temp_R0_200 - temp_R1_184;
                ctx.Z = (temp_r2_194) == 0;
                ctx.C = temp_R0_200 >= temp_R1_184;
                ctx.V = (int)((temp_R0_200 ^ temp_R1_184) & (temp_R0_200 ^ temp_r2_194)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = 0u;
                    ctx.R0 = Memory.Read8(ctx.R4 + 4u, 0xD100D100u);
                    // R1 becomes 1 exactly when the byte at offset 4 equals 0x41, and a nonzero R1
                    // leads to the 0 result.
                    uint temp_r0_30 = ctx.R0 - 0x41u;
                    ctx.Z = (temp_r0_30) == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 1u;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint temp_R0_210 = ctx.R1;
                    uint temp_R1_194 = 0u;
                    uint temp_r2_204 = temp_R0_210 - temp_R1_194;
                    ctx.Z = (temp_r2_204) == 0;
                    ctx.C = temp_R0_210 >= temp_R1_194;
                    ctx.V = (int)((temp_R0_210 ^ temp_R1_194) & (temp_R0_210 ^ temp_r2_204)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint temp_R0_216 = ctx.R4;
                        uint temp_R1_200 = 0u;
                        uint temp_r2_210 = temp_R0_216 + temp_R1_200;
                        ctx.N = (int)(temp_r2_210) < 0;
                        ctx.Z = (temp_r2_210) == 0;
                        ctx.C = temp_r2_210 < temp_R0_216;
                        ctx.V = (int)((temp_R0_216 ^ temp_r2_210) & (temp_R1_200 ^ temp_r2_210)) < 0;
                        ctx.R0 = temp_r2_210;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_080A8DEC_1;
                    }
                }
            }
// Shared failure exit: R0 is set to 0 with N and Z updated as movs would, then control runs on
// into the epilogue.
L_080A8E2A:;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint temp_R0_220 = 0u;
            ctx.N = (int)(temp_R0_220) < 0;
            ctx.Z = (temp_R0_220) == 0;
            ctx.R0 = temp_R0_220;
// Every successful path jumps here with its result already in R0; the epilogue changes R1, R4, R5
// and R13 but leaves R0 alone.
L_080A8DEC_1:;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the 20-byte frame and pops R4 and R5 from the slots the prologue filled.
            ctx.R13 = ctx.R13 + 20u;
            ctx.R4 = Memory.Read32(ctx.R13, 0x47084708u);
            ctx.R5 = Memory.Read32(ctx.R13 + 4u, 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 = ctx.R13 + 8u;
            // The saved return address is popped into R1, and the return goes through R1 rather
            // than R14.
            ctx.R1 = Memory.Read32(ctx.R13, 0xB500B500u);
            ctx.R13 = ctx.R13 + 4u;
            uint temp_R1_213 = ctx.R1;
            // Bit 0 of the target is passed along, as bx uses it to choose between Thumb and ARM
            // state.
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_R1_213, (temp_R1_213 & 1u) != 0u);
            // When the popped target matches the address saved on entry, ignoring bit 0, the
            // method simply returns to its C# caller.
            if ((temp_R1_213 & 4294967294u) != temp_R14_2) {
                // A different target that lies in the 0x146 bytes starting at 0x80A8D56 throws;
                // the unsigned subtraction wraps addresses below the start to large values, so
                // 0x80A8D60 gives 0xA and throws, while 0x80A8D50 does not.
                if ((temp_R1_213 & 4294967294u) - (0x80A8D56u) < 0x146u) {
                    throw Recomp.JumpError(nameof(sub_80A8D54), 0x80A8E9Au, temp_R1_213);
                }
                // Any other target is handed to IndirectJump along with the context.
                Recomp.IndirectJump(ctx, temp_R1_213);
            }
        }
    }
}
