/*
 * Runs one input step of a menu handler on the emulated CPU context. It saves R4 and the return
 * address on the emulated stack and reserves one extra word slot, which it sets to zero. It then
 * calls FriendList_HandleInput and sub_8012FD8, and only when the latter's low result byte is zero
 * it hands the slot's address to sub_8013114. The slot value then picks, through a twelve-word
 * table at 0x8027900, one of eleven targets, and every target except the exit at 0x8027A36 ends in
 * SetFriendAreaActionMenuState. Each step adds to Scheduler.Cycles, each call is followed by an
 * unwind check that may leave the method early, and the exit returns normally only when the popped
 * return address matches R14 at entry.
 */
using System;
using LibRecomp;
using AGBModern;
using static LibRecomp.Loads;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Expects R13 to hold the emulated stack pointer and R14 the caller's return address.
            /// On a normal return, R13 and R4 are restored to their entry values and R0 holds the
            /// popped return address.
            /// </summary>
            public static void sub_80278B4(RecompContext ctx) {
                // Keeps the entry return address with bit 0 cleared, so the exit can tell an
                // ordinary return from a jump elsewhere.
                uint switch_select = ctx.R14 & 0xFFFFFFFE;
                // Cycle cost is charged before work is done, and pending scheduler events are
                // checked only here at entry, not after later charges.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // Pushes R4 at [sp-8] and the return address at [sp-4], a layout the pops at the
                // exit read back in the same order.
                uint tmp_0 = ctx.R13;
                uint tmp_1 = tmp_0 - 8;
                Memory.Write32(tmp_1, ctx.R4);
                Memory.Write32(tmp_1 + 4, ctx.R14);
                // The charge for the sequential stores is subtracted, unlike the additive fetch
                // charges elsewhere.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_1, 2);
                ctx.R13 = tmp_0 - 8;
                // Reserves a one-word slot at the new R13 that serves as the selector for the
                // dispatch below.
                ctx.R13 = ctx.R13 - 4;
                uint tmp_2;
                tmp_2 = (uint)(0);
                ctx.N = (int)(tmp_2) < 0;
                ctx.Z = tmp_2 == 0;
                ctx.R0 = tmp_2;
                // Zeroing the slot matters: if sub_8013114 is skipped, the slot stays 0, and 0 - 1
                // wraps to 0xFFFFFFFF, which sends the dispatch straight to the exit.
                Memory.Write32(ctx.R13, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the resume address with bit 0 set, while TryResumeAt below is given the
                // same address with bit 0 clear.
                ctx.R14 = 0x80278C1;
                Funcs.FriendList_HandleInput(ctx);
                // While an unwind is in progress, execution continues here only if this call site
                // is accepted as the resume point; otherwise the method returns at once, leaving
                // the stack slots unpopped.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80278C0))
                    return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                // R4 holds this fixed address across the following calls, and later blocks reload
                // the pointer stored there through R4 rather than keeping the pointer itself.
                ctx.R4 = 0x203B2BC;
                ctx.R0 = Word(ctx.R4, 0xF7EBF7EB);
                uint tmp_3;
                // The argument is the pointer stored at 0x203B2BC plus 0x7C, not the fixed address
                // itself.
                tmp_3 = ctx.R0 + 0x7C;
                ctx.N = (int)(tmp_3) < 0;
                ctx.Z = tmp_3 == 0;
                ctx.C = (uint)tmp_3 < (uint)ctx.R0;
                ctx.V = ((int)(( ctx.R0 ^ tmp_3) & ( 0x7Cu ^ tmp_3))) < 0;
                ctx.R0 = tmp_3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80278CB;
                Funcs.sub_8012FD8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80278CA))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result for the zero test, so
                // a result of 0x100 counts as zero and leads to the sub_8013114 call.
                ctx.R0 <<= 24;
                uint tmp_4 = ctx.R0;
                ctx.Z = tmp_4 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // The pointer is reloaded because R0 was overwritten by the call's result.
                    ctx.R0 = Word(ctx.R4, 0x46694669);
                    uint tmp_5;
                    tmp_5 = ctx.R0 + 0x7C;
                    ctx.N = (int)(tmp_5) < 0;
                    ctx.Z = tmp_5 == 0;
                    ctx.C = (uint)tmp_5 < (uint)ctx.R0;
                    ctx.V = ((int)(( ctx.R0 ^ tmp_5) & ( 0x7Cu ^ tmp_5))) < 0;
                    ctx.R0 = tmp_5;
                    // Passes the address of the reserved stack slot in R1, so sub_8013114 may
                    // store the selector there.
                    ctx.R1 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80278DB;
                    Funcs.sub_8013114(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80278DA))
                        return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // A slot value of exactly 1 leaves memory untouched; any other value,
                    // including 0, is stored as a word at the pointer plus 0x70.
                    ctx.R1 = Word(ctx.R13, 0xD001D001);
                    uint tmp_6;
                    tmp_6 = ctx.R1 - 1;
                    ctx.Z = tmp_6 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                        ctx.R0 = Word(ctx.R4, 0x98009800);
                        Memory.Write32(ctx.R0 + 0x70, ctx.R1);
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // Reached on both paths; the slot holds either what sub_8013114 left there or the
                // 0 stored at entry.
                ctx.R0 = Word(ctx.R13, 0x280B280B);
                // Turns the slot value into a zero-based index, so valid slot values 1 to 12 give
                // indices 0 to 11.
                ctx.R0 = ctx.R0 - 1;
                uint tmp_7;
                tmp_7 = ctx.R0;
                uint tmp_8;
                tmp_8 = ctx.R0 - 0xB;
                ctx.N = (int)(tmp_8) < 0;
                ctx.Z = tmp_8 == 0;
                ctx.C = tmp_7 >= 0xB;
                ctx.V = ((int)(( tmp_7 ^ 0xB) &  (tmp_7 ^ tmp_8))) < 0;
                // The branch into the table is taken when the index is at most 11 as an unsigned
                // number; for example, slot 13 gives index 12 and slot 0 gives 0xFFFFFFFF, and
                // both go to the exit.
                if (!ctx.C || ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_08027A36;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each table entry is a word: slot 3 gives index 2, offset 8, and so the entry is
                // read from 0x8027908.
                ctx.R0 <<= 2;
                ctx.R1 = 0x8027900;
                uint tmp_9 = ctx.R0;
                uint tmp_10 = ctx.R1;
                uint tmp_11;
                tmp_11 = tmp_9 + tmp_10;
                ctx.N = (int)(tmp_11) < 0;
                ctx.Z = tmp_11 == 0;
                ctx.C = tmp_11 < tmp_9;
                ctx.V = ((int)(( tmp_9 ^ tmp_11) & ( tmp_10 ^ tmp_11))) < 0;
                ctx.R0 = tmp_11;
                // The loaded table word is the target address; bit 0 is masked off before
                // matching, and tmp_12 keeps the raw value for the error report.
                ctx.R0 = Word(ctx.R0, 0xB2BCB2BC);
                uint tmp_12;
                tmp_12 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                uint switch_0 = ctx.R0 & 0xFFFFFFFE;
                // The targets are split into three address ranges before matching, and a value
                // that matches none of them falls through to the throw.
                if (switch_0 <= 0x80279C8) {
                    switch (switch_0) {
                        case 0x8027930: goto L_08027930;
                        case 0x802796C: goto L_0802796C;
                        case 0x802798C: goto L_0802798C;
                        case 0x80279C0: goto L_080279C0;
                        case 0x80279C8: goto L_080279C8;
                    }
                } else if (switch_0 <= 0x8027A20) {
                    switch (switch_0) {
                        case 0x80279D0: goto L_080279D0;
                        case 0x80279D8: goto L_080279D8;
                        case 0x8027A20: goto L_08027A20;
                    }
                } else {
                    switch (switch_0) {
                        case 0x8027A28: goto L_08027A28;
                        case 0x8027A30: goto L_08027A30;
                        case 0x8027A36: goto L_08027A36;
                    }
                }
                // Raised when a table word is not one of the eleven known targets, reporting the
                // dispatch site and the raw word.
                throw Recomp.SwitchError("sub_80278B4", 0x80278F6, tmp_12);
L_08027930:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 3, 1, 2);
                ctx.R4 = 0x203B2BC;
                // Loads the signed halfword at offset 8 of the pointer stored at 0x203B2BC as the
                // argument to sub_808D750.
                ctx.R0 = Word(ctx.R4, 0x5E405E40);
                uint tmp_13;
                tmp_13 = (uint)(8);
                ctx.N = (int)(tmp_13) < 0;
                ctx.Z = tmp_13 == 0;
                ctx.R1 = tmp_13;
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0xFF0AFF0A);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802793D;
                Funcs.sub_808D750(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802793C))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // As before, only the low byte of the result decides; a zero byte skips the flag
                // update but still reaches sub_808ED00.
                ctx.R0 <<= 24;
                uint tmp_14;
                tmp_14 = ctx.R0;
                uint tmp_15;
                tmp_15 = (uint)(0);
                uint tmp_16;
                tmp_16 = tmp_14 - tmp_15;
                ctx.N = (int)(tmp_16) < 0;
                ctx.Z = tmp_16 == 0;
                ctx.C = tmp_14 >= tmp_15;
                ctx.V = ((int)(( tmp_14 ^ tmp_15) &  (tmp_14 ^ tmp_16))) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 2, 6, 2, 4);
                    ctx.R0 = Word(ctx.R4, 0x5E815E81);
                    ctx.R2 = (uint)(8);
                    // The same signed halfword at offset 8 is reloaded and used as an index with a
                    // stride of 0x58 bytes: a value of 3 gives offset 0x108 from the base word
                    // read at 0x203B45C.
                    ctx.R1 = SignedHalfword(ctx.R0 + ctx.R2, 0x43414341);
                    ctx.R0 = (uint)(0x58);
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                    ctx.R0 *= ctx.R1;
                    ctx.R1 = ctx.R0;
                    ctx.R0 = 0x203B45C;
                    ctx.R0 = Word(ctx.R0, 0x880A880A);
                    uint tmp_17;
                    uint tmp_18;
                    uint tmp_19;
                    tmp_17 = ctx.R1;
                    tmp_18 = ctx.R0;
                    tmp_19 = tmp_17 + tmp_18;
                    ctx.C = (uint)tmp_19 < (uint)tmp_17;
                    ctx.V = ((int)(( tmp_17 ^ tmp_19) &  (tmp_18 ^ tmp_19))) < 0;
                    ctx.R1 = tmp_19;
                    // A read-modify-write that sets bit 1 of the halfword at the computed address
                    // and keeps its other bits.
                    ctx.R2 = Halfword(ctx.R1, 0x43104310);
                    ctx.R0 = (uint)(2);
                    uint tmp_20;
                    tmp_20 = ctx.R0 | ctx.R2;
                    ctx.N = (int)(tmp_20) < 0;
                    ctx.Z = tmp_20 == 0;
                    ctx.R0 = tmp_20;
                    Memory.Write16(ctx.R1, (ushort)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802795F;
                    Funcs.nullsub_104(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802795E))
                        return;
                }
                // Reached from both branches; after sub_808ED00 this block joins the shared tail
                // that sets menu state 2.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8027963;
                Funcs.sub_808ED00(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027962))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08027A0E;
L_0802796C:
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 3, 3, 4, 1);
                // Follows the pointer stored at 0x203B2BC, then the word at its offset 0x18, and
                // clears bit 1 of the halfword found there; the mask 0xFFFD keeps the upper
                // halfword bits at zero before the 16-bit store.
                ctx.R0 = 0x203B2BC;
                ctx.R0 = Word(ctx.R0, 0x88118811);
                ctx.R2 = Word(ctx.R0 + 0x18, 0x48044804);
                ctx.R1 = Halfword(ctx.R2, 0x40084008);
                ctx.R0 = (uint)(0xFFFD);
                uint tmp_21;
                tmp_21 = ctx.R0 & ctx.R1;
                ctx.N = (int)(tmp_21) < 0;
                ctx.Z = tmp_21 == 0;
                ctx.R0 = tmp_21;
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802797F;
                Funcs.nullsub_104(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802797E))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8027983;
                Funcs.sub_808ED00(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027982))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08027A0E;
L_0802798C:
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 2, 3, 3, 3);
                // Computes the same address as the 0x8027930 block, base word at 0x203B45C plus
                // 0x58 times the signed halfword at offset 8, but keeps it in R4 so it survives
                // the GetLeaderMon1 call.
                ctx.R2 = 0x203B45C;
                ctx.R0 = 0x203B2BC;
                ctx.R0 = Word(ctx.R0, 0x5EC15EC1);
                ctx.R3 = (uint)(8);
                ctx.R1 = SignedHalfword(ctx.R0 + ctx.R3, 0x43414341);
                ctx.R0 = (uint)(0x58);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                ctx.R0 *= ctx.R1;
                ctx.R1 = ctx.R0;
                ctx.R0 = Word(ctx.R2, 0xF065F065);
                uint tmp_22;
                uint tmp_23;
                uint tmp_24;
                tmp_22 = ctx.R0;
                tmp_23 = ctx.R1;
                tmp_24 = tmp_22 + tmp_23;
                ctx.N = (int)(tmp_24) < 0;
                ctx.Z = tmp_24 == 0;
                ctx.C = tmp_24 < tmp_22;
                ctx.V = ((int)(( tmp_22 ^ tmp_24) &  (tmp_23 ^ tmp_24))) < 0;
                ctx.R4 = tmp_24;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80279A3;
                Funcs.GetLeaderMon1(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80279A2))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Only when the byte at offset 2 of that entry is zero does the code store that
                // zero byte at offset 2 of the address GetLeaderMon1 returned in R0 and then set
                // the entry's byte to 1. When the byte is nonzero, neither byte is written.
                ctx.R1 = Memory.Read8(ctx.R4 + 2, 0xD104D104);
                uint tmp_26;
                tmp_26 = ctx.R1;
                uint tmp_27;
                tmp_27 = (uint)(0);
                uint tmp_28;
                tmp_28 = tmp_26 - tmp_27;
                ctx.N = (int)(tmp_28) < 0;
                ctx.Z = tmp_28 == 0;
                ctx.C = tmp_26 >= tmp_27;
                ctx.V = ((int)(( tmp_26 ^ tmp_27) &  (tmp_26 ^ tmp_28))) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 2, 3, 0, 0);
                    Memory.Write8(ctx.R0 + 2, (byte)ctx.R1);
                    uint tmp_29;
                    tmp_29 = (uint)(1);
                    ctx.N = (int)(tmp_29) < 0;
                    ctx.Z = tmp_29 == 0;
                    ctx.R0 = tmp_29;
                    Memory.Write8(ctx.R4 + 2, (byte)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80279B3;
                    Funcs.nullsub_104(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80279B2))
                        return;
                }
                // Both branches meet here, call sub_808ED00 and go on to the shared tail that sets
                // menu state 2.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80279B7;
                Funcs.sub_808ED00(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80279B6))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08027A0E;
// The blocks at 0x80279C0, 0x80279C8, 0x80279D0, 0x8027A20, 0x8027A28 and 0x8027A30 differ only in
// the value passed to SetFriendAreaActionMenuState: 8, 0xE, 0xA, 4, 5 and 2 in turn. All of them
// then go to the exit.
L_080279C0:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint tmp_30;
                tmp_30 = (uint)(8);
                ctx.N = (int)(tmp_30) < 0;
                ctx.Z = tmp_30 == 0;
                ctx.R0 = tmp_30;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80279C7;
                Funcs.SetFriendAreaActionMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80279C6))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08027A36;
L_080279C8:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint tmp_31;
                tmp_31 = (uint)(0xE);
                ctx.N = (int)(tmp_31) < 0;
                ctx.Z = tmp_31 == 0;
                ctx.R0 = tmp_31;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80279CF;
                Funcs.SetFriendAreaActionMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80279CE))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08027A36;
L_080279D0:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint tmp_32;
                tmp_32 = (uint)(0xA);
                ctx.N = (int)(tmp_32) < 0;
                ctx.Z = tmp_32 == 0;
                ctx.R0 = tmp_32;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80279D7;
                Funcs.SetFriendAreaActionMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80279D6))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08027A36;
L_080279D8:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // Plays sound 0x14D before any inventory work in this block.
                ctx.R0 = (uint)(0x14D);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80279DF;
                Funcs.PlaySound(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80279DE))
                    return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                ctx.R4 = 0x203B2BC;
                ctx.R1 = Word(ctx.R4, 0x28002800);
                // The byte at offset 0x14 of the pointer stored at 0x203B2BC decides whether
                // AddHeldItemToInventory runs; a zero byte skips it, but FillInventoryGaps runs
                // either way.
                ctx.R0 = Memory.Read8(ctx.R1 + 0x14, 0xD003D003);
                uint tmp_33;
                tmp_33 = ctx.R0;
                uint tmp_34;
                tmp_34 = (uint)(0);
                uint tmp_35;
                tmp_35 = tmp_33 - tmp_34;
                ctx.N = (int)(tmp_35) < 0;
                ctx.Z = tmp_35 == 0;
                ctx.C = tmp_33 >= tmp_34;
                ctx.V = ((int)(( tmp_33 ^ tmp_34) &  (tmp_33 ^ tmp_35))) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Passes the address of that byte, pointer plus 0x14, rather than its value.
                    ctx.R0 = ctx.R1;
                    uint tmp_36;
                    uint tmp_37;
                    uint tmp_38;
                    tmp_36 = ctx.R0;
                    tmp_37 = (uint)(0x14);
                    tmp_38 = tmp_36 + tmp_37;
                    ctx.N = (int)(tmp_38) < 0;
                    ctx.Z = tmp_38 == 0;
                    ctx.C = tmp_38 < tmp_36;
                    ctx.V = ((int)(( tmp_36 ^ tmp_38) &  (tmp_37 ^ tmp_38))) < 0;
                    ctx.R0 = tmp_38;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80279F1;
                    Funcs.AddHeldItemToInventory(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80279F0))
                        return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80279F5;
                Funcs.FillInventoryGaps(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80279F4))
                    return;
                // The pointer is reloaded through R4 after each call, which relies on R4 keeping
                // 0x203B2BC across the calls.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 1, 3, 3, 2);
                ctx.R0 = Word(ctx.R4, 0x75017501);
                ctx.R1 = (uint)(0);
                // Both bytes at offsets 0x14 and 0x15 are cleared before GivePokemonItem is called
                // with R1 pointing at offset 0x14.
                Memory.Write8(ctx.R0 + 0x14, (byte)ctx.R1);
                ctx.R0 = Word(ctx.R4, 0x68216821);
                Memory.Write8(ctx.R0 + 0x15, (byte)ctx.R1);
                ctx.R1 = Word(ctx.R4, 0x5E885E88);
                ctx.R2 = (uint)(8);
                // GivePokemonItem receives the signed halfword at offset 8 in R0 and the pointer
                // plus 0x14 in R1.
                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 0xF065F065);
                uint tmp_39;
                uint tmp_40;
                uint tmp_41;
                tmp_39 = ctx.R1;
                tmp_40 = (uint)(0x14);
                tmp_41 = tmp_39 + tmp_40;
                ctx.N = (int)(tmp_41) < 0;
                ctx.Z = tmp_41 == 0;
                ctx.C = tmp_41 < tmp_39;
                ctx.V = ((int)(( tmp_39 ^ tmp_41) &  (tmp_40 ^ tmp_41))) < 0;
                ctx.R1 = tmp_41;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8027A0B;
                Funcs.GivePokemonItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027A0A))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8027A0F;
                // Its resume address equals the shared tail label below, so an accepted resume and
                // normal flow both continue into it.
                Funcs.nullsub_104(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027A0E))
                    return;
// Shared tail for the 0x8027930, 0x802796C, 0x802798C and 0x80279D8 blocks, which sets menu state
// 2.
L_08027A0E:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint tmp_42;
                tmp_42 = (uint)(2);
                ctx.N = (int)(tmp_42) < 0;
                ctx.Z = tmp_42 == 0;
                ctx.R0 = tmp_42;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8027A15;
                Funcs.SetFriendAreaActionMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027A14))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08027A36;
L_08027A20:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint tmp_43;
                tmp_43 = (uint)(4);
                ctx.N = (int)(tmp_43) < 0;
                ctx.Z = tmp_43 == 0;
                ctx.R0 = tmp_43;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8027A27;
                Funcs.SetFriendAreaActionMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027A26))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08027A36;
L_08027A28:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint tmp_44;
                tmp_44 = (uint)(5);
                ctx.N = (int)(tmp_44) < 0;
                ctx.Z = tmp_44 == 0;
                ctx.R0 = tmp_44;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8027A2F;
                Funcs.SetFriendAreaActionMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027A2E))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08027A36;
L_08027A30:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint tmp_45;
                tmp_45 = (uint)(2);
                ctx.N = (int)(tmp_45) < 0;
                ctx.Z = tmp_45 == 0;
                ctx.R0 = tmp_45;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8027A37;
                Funcs.SetFriendAreaActionMenuState(ctx);
                // This block falls into the exit without a jump, because its resume address is the
                // exit label itself.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027A36))
                    return;
// The exit for every path, including out-of-range selectors: it drops the 4-byte slot, pops R4,
// and then pops the saved return address into R0. Together these undo the 12 bytes taken at entry.
L_08027A36:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R13 = ctx.R13 + 4;
                uint tmp_46;
                tmp_46 = ctx.R13;
                uint tmp_47;
                tmp_47 = tmp_46;
                ctx.R4 = Memory.Read32(tmp_47, 0x47004700);
                ctx.R13 = tmp_46 + 4;
                uint tmp_48;
                tmp_48 = ctx.R13;
                uint tmp_49;
                tmp_49 = tmp_48;
                ctx.R0 = Memory.Read32(tmp_49, 0x00000000);
                ctx.R13 = tmp_48 + 4;
                uint tmp_50;
                tmp_50 = ctx.R0;
                // Charges the jump by the target address, with bit 0 passed as a separate flag.
                Scheduler.Cycles += CPUTiming.JumpCycles(tmp_50, (tmp_50 & 0x00000001) != 0);
                // A popped address that equals the entry R14 with bit 0 ignored means a plain
                // return from the C# method.
                if ((tmp_50 & 0xFFFFFFFE) != switch_select) {
                    // Any other address inside this routine's span, 0x80278B6 up to but not
                    // including 0x8027A3E, raises an error. Addresses below that span wrap to
                    // large unsigned values and fail the test, so they and addresses above it go
                    // to IndirectJump instead.
                    if ((tmp_50 & 0xFFFFFFFE) - 0x80278B6 < 0x188)
                        throw Recomp.JumpError("sub_80278B4", 0x8027A3C, tmp_50);
                    Recomp.IndirectJump(ctx, tmp_50);
                }
            }
        }
    }
}
