/*
 * Converted Thumb routines for a friend rescue counter menu, all sharing one shape: save the
 * return address, push it on the emulated stack at R13, charge ROM fetch cycles to Cycles, call
 * helpers with arguments in R0–R3, then pop the return address and either return to the C# caller
 * or hand control to IndirectJump. SetFriendRescueCounterState stores R0 four bytes past the
 * pointer held at 0x203B2C0 and then runs two helpers. The other three methods compute a state
 * number and pass it in R0 to SetFriendRescueCounterState. PrintFriendRescueCounterError and
 * sub_8028BF0 choose their case through a word table in ROM, indexed by a small value.
 */
using System;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes the new state in R0 and stores it at offset 4 of the structure whose address
            /// is stored at 0x203B2C0, then calls nullsub_130 and sub_8028348 with whatever
            /// registers remain; sub_8028BF0 and ExitFriendRescueCounterMenu reach it after loading
            /// R0 with a constant.
            /// </summary>
            public static void SetFriendRescueCounterState(RecompContext ctx) {
                // The incoming return address with the Thumb bit cleared; the pop at the end
                // compares against it to decide whether an ordinary C# return is enough.
                var __savedIP = ctx.R14 &~((uint)0x1);
                // Cycles for the entry instructions are charged first, and pending scheduler
                // events run before any memory is touched, so timers and interrupts see the cycle
                // count they would at this point.
                Cycles += 2 + ROMFetch(1, 2, 2, 3, 0);
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }
                // Push of LR: the return address goes into the word just below R13 and R13 moves
                // down by 4, which the pop near the end undoes.
                var temp_R13_0 = ctx.R13;
                Write32(temp_R13_0 + 0xFFFFFFFC, ctx.R14);
                ctx.R13 = temp_R13_0 + 0xFFFFFFFC;
                // R1 becomes the pointer read from 0x203B2C0, and the state in R0 goes four bytes
                // into that block; the store uses R0 before either call can overwrite it.
                ctx.R1 = 0x203B2C0;
                ctx.R1 = Word(ctx.R1, 0xF7FFF7FF);
                Write32(ctx.R1 + 0x4, ctx.R0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the resume address with bit 0 set, marking a Thumb return, while
                // TryResumeAt below takes the same address without that bit.
                ctx.R14 = 0x8028B11;
                Funcs.nullsub_130(ctx);
                // When the callee is unwinding and this address is not the resume point, the
                // method returns at once without the rest of its body or its pop; otherwise
                // execution continues here.
                if (IsUnwinding && !TryResumeAt(0x8028B10U)) {
                    return;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8028B15;
                Funcs.sub_8028348(ctx);
                if (IsUnwinding && !TryResumeAt(0x8028B14U)) {
                    return;
                }
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                // Pop of the saved return address into R0, leaving R13 where it was on entry.
                var temp_R13_1 = ctx.R13;
                var temp_r13_1 = temp_R13_1;
                ctx.R0 = Read32(temp_r13_1, 0xB2C0B2C0);
                ctx.R13 = temp_R13_1 + 0x4;
                var temp_r0 = ctx.R0;
                // The jump cost depends on the target and on bit 0, which chooses Thumb or ARM
                // state.
                Cycles += JumpCycles(temp_r0, (temp_r0 & 0x1) != 0);
                // The common case: the popped address equals the one the caller passed in, so a
                // plain C# return resumes the caller.
                if ((temp_r0 &~((uint)0x1)) == __savedIP) {
                    return;
                }
                // A popped address inside this routine's own range cannot be reached by a C# call,
                // so it raises JumpError; any other address goes to IndirectJump, which continues
                // at that target before this method returns.
                switch (temp_r0 &~((uint)0x1)) {
                    case >= 0x8028B06 and < 0x8028B1C:
                        throw JumpError("SetFriendRescueCounterState", 0x8028B16, temp_r0);
                    default:
                        IndirectJump(ctx, temp_r0);
                        return;
                }
            }
            
            /// <summary>
            /// Shows a dialogue box for the error code in R0: codes 0 to 15 index a ROM jump table,
            /// and most of its targets load a message constant into R0 and call
            /// CreateDialogueBoxAndPortrait; codes above 15 and some table entries go straight to
            /// the exit.
            /// </summary>
            public static void PrintFriendRescueCounterError(RecompContext ctx) {
                var __savedIP = ctx.R14 &~((uint)0x1);
                Cycles += ROMFetch(1, 1, 1, 0, 0);
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }
                // Same LR push as in the other routines; the single pop at L_8028BE0 is the only
                // exit for every branch.
                var temp_R13_0 = ctx.R13;
                Write32(temp_R13_0 + 0xFFFFFFFC, ctx.R14);
                ctx.R13 = temp_R13_0 + 0xFFFFFFFC;
                // Compare R0 with 15 by subtracting and setting all four flags; C && !Z is
                // unsigned "higher", so 16 or any value that is negative as a signed number
                // (0xFFFFFFFF included) skips the table, while 15 itself (C and Z both set) uses
                // it.
                var temp_r0_0 = ctx.R0;
                var temp_r1_0 = 0xFu;
                var temp_r0_1 = temp_r0_0 - temp_r1_0;
                ctx.N = (int)temp_r0_1 < 0;
                ctx.Z = temp_r0_1 == 0;
                ctx.C = temp_r0_0 >= temp_r1_0;
                ctx.V = (int)((temp_r0_0 ^ temp_r1_0) & (temp_r0_0 ^ temp_r0_1)) < 0;
                if (ctx.C && !ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // Index scaled by 4 and added to the table base: code 3 gives 0x8028B30 + 12 =
                    // 0x8028B3C, and the word there is the branch target.
                    Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
                    ctx.R0 <<= 2;
                    ctx.R1 = 0x8028B30;
                    var temp_r0_2 = ctx.R0;
                    var temp_r1_1 = ctx.R1;
                    // The add result is kept in R0 and its flags are set as the Thumb add does,
                    // although no branch below reads them.
                    var temp_r2_0 = temp_r0_2 + temp_r1_1;
                    ctx.N = (int)temp_r2_0 < 0;
                    ctx.Z = temp_r2_0 == 0;
                    ctx.C = temp_r2_0 < temp_r0_2;
                    ctx.V = (int)((temp_r0_2 ^ temp_r2_0) & (temp_r1_1 ^ temp_r2_0)) < 0;
                    ctx.R0 = temp_r2_0;
                    ctx.R0 = Word(ctx.R0, 0x8B308B30);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // Bit 0 of the loaded target is cleared before matching, so an entry with the
                    // Thumb bit set still selects the right label.
                    var temp_r0_3 = ctx.R0 &~((uint)1);
                    /* Switch-case jump table. */
                    switch (temp_r0_3) {
                        case 0x8028B70:
                                goto L_8028B70;
                        case 0x8028B78:
                                goto L_8028B78;
                        case 0x8028B80:
                                goto L_8028B80;
                        case 0x8028B88:
                                goto L_8028B88;
                        case 0x8028B90:
                                goto L_8028B90;
                        case 0x8028B98:
                                goto L_8028B98;
                        case 0x8028BA0:
                                goto L_8028BA0;
                        case 0x8028BA8:
                                goto L_8028BA8;
                        case 0x8028BCC:
                                goto L_8028BCC;
                        case 0x8028BE0:
                                goto L_8028BE0;
                    }
                    // A table word that matches none of the ten labels raises SwitchError with the
                    // raw value read from the table.
                    throw SwitchError("PrintFriendRescueCounterError", 0x8028B2A, ctx.R0);
                    // Each of these seven short cases puts a different constant in R0 as the first
                    // argument and joins the shared call at L_8028BAA; the L_8028B90 and L_8028B98
                    // cases load the same value, so they produce the same call.
                    L_8028B70:
                    Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 0x80DE98C;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_8028BAA;
                    L_8028B78:
                    Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 0x80DE9F0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_8028BAA;
                    L_8028B80:
                    Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 0x80DEA58;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_8028BAA;
                    L_8028B88:
                    Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 0x80DEAB4;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_8028BAA;
                    L_8028B90:
                    Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 0x80DEB18;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_8028BAA;
                    L_8028B98:
                    Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 0x80DEB18;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_8028BAA;
                    L_8028BA0:
                    Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 0x80DEB54;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_8028BAA;
                    // This case is laid out directly before the shared block, so it falls through
                    // to it instead of using a goto.
                    L_8028BA8:
                    Cycles += 1 + ROMFetch(1, 1, 0, 0, 1);
                    ctx.R0 = 0x80DE954;
                    // Shared call: R2 becomes the pointer read from 0x203B2C0 plus 0x84 << 3 =
                    // 0x420, R3 is 0x10D, and R1 is 0; R0 still holds the constant picked by the
                    // case.
                    L_8028BAA:
                    Cycles += 3 + ROMFetch(6, 2, 2, 1, 2);
                    ctx.R1 = 0x203B2C0;
                    ctx.R2 = Word(ctx.R1, 0xC900C9);
                    ctx.R1 = 0x84;
                    ctx.R1 <<= 3;
                    var temp_r2_1 = ctx.R2;
                    var temp_r1_2 = ctx.R1;
                    var temp_r2_2 = temp_r2_1 + temp_r1_2;
                    // Only C and V come from this add; N and Z are set below by the move of 0 into
                    // R1, the same order in which the Thumb instructions run.
                    ctx.C = temp_r2_2 < temp_r2_1;
                    ctx.V = (int)((temp_r2_1 ^ temp_r2_2) & (temp_r1_2 ^ temp_r2_2)) < 0;
                    ctx.R2 = temp_r2_2;
                    ctx.R3 = 0x10D;
                    var temp_r1_3 = 0u;
                    ctx.N = (int)temp_r1_3 < 0;
                    ctx.Z = temp_r1_3 == 0;
                    ctx.R1 = temp_r1_3;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8028BBD;
                    // After the dialogue call the block jumps to the common exit rather than
                    // running into L_8028BCC below it.
                    Funcs.CreateDialogueBoxAndPortrait(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8028BBCU)) {
                        return;
                    }
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_8028BE0;
                    // Its own copy of the shared call with a fixed constant in R0 and the same R1,
                    // R2 and R3 setup, reached directly from the table; after the call it runs
                    // into the exit at L_8028BE0.
                    L_8028BCC:
                    Cycles += 4 + ROMFetch(7, 3, 2, 2, 2);
                    ctx.R0 = 0x80DEC00;
                    ctx.R1 = 0x203B2C0;
                    ctx.R2 = Word(ctx.R1, 0xC900C9);
                    ctx.R1 = 0x84;
                    ctx.R1 <<= 3;
                    var temp_r2_3 = ctx.R2;
                    var temp_r1_4 = ctx.R1;
                    var temp_r2_4 = temp_r2_3 + temp_r1_4;
                    ctx.C = temp_r2_4 < temp_r2_3;
                    ctx.V = (int)((temp_r2_3 ^ temp_r2_4) & (temp_r1_4 ^ temp_r2_4)) < 0;
                    ctx.R2 = temp_r2_4;
                    ctx.R3 = 0x10D;
                    var temp_r1_5 = 0u;
                    ctx.N = (int)temp_r1_5 < 0;
                    ctx.Z = temp_r1_5 == 0;
                    ctx.R1 = temp_r1_5;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8028BE1;
                    Funcs.CreateDialogueBoxAndPortrait(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8028BE0U)) {
                        return;
                    }
                }
                // Common exit: pops the return address pushed at entry; codes above 15, the table
                // entry for L_8028BE0 and both dialogue paths all arrive here.
                L_8028BE0:
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                var temp_R13_2 = ctx.R13;
                var temp_r13_2 = temp_R13_2;
                ctx.R0 = Read32(temp_r13_2, 0xEC00EC00);
                ctx.R13 = temp_R13_2 + 0x4;
                var temp_r0_4 = ctx.R0;
                Cycles += JumpCycles(temp_r0_4, (temp_r0_4 & 0x1) != 0);
                // A popped address equal to the caller's return address needs only a C# return.
                if ((temp_r0_4 &~((uint)0x1)) == __savedIP) {
                    return;
                }
                switch (temp_r0_4 &~((uint)0x1)) {
                    // A popped target inside this method's own range raises JumpError; any other
                    // target goes to IndirectJump.
                    case >= 0x8028B1E and < 0x8028BF0:
                        throw JumpError("PrintFriendRescueCounterError", 0x8028BE2, temp_r0_4);
                    default:
                        IndirectJump(ctx, temp_r0_4);
                        return;
                }
            }
            
            /// <summary>
            /// Asks sub_80144A4 to fill a stack word; when it returns zero, the routine sets two
            /// fields of the structure pointed to from 0x203B2C0, reads the filled word, and if it
            /// is at most 10 picks a case from a ROM table; each case calls
            /// SetFriendRescueCounterState with a state chosen, in most cases, from what
            /// FindOpenMailSlot or CountMailType returns.
            /// </summary>
            public static void sub_8028BF0(RecompContext ctx) {
                var __savedIP = ctx.R14 &~((uint)0x1);
                Cycles += ROMFetch(3, 1, 1, 0, 0);
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }
                var temp_R13_0 = ctx.R13;
                Write32(temp_R13_0 + 0xFFFFFFFC, ctx.R14);
                ctx.R13 = temp_R13_0 + 0xFFFFFFFC;
                // After the LR push, another 4 bytes are reserved and their address is passed in
                // R0, so sub_80144A4 receives a pointer to a local word; the extra slot is
                // released at L_8028CDA before the pop.
                ctx.R13 = ctx.R13 - 0x4;
                ctx.R0 = ctx.R13;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8028BFB;
                Funcs.sub_80144A4(ctx);
                if (IsUnwinding && !TryResumeAt(0x8028BFAU)) {
                    return;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                var temp_r0_0 = ctx.R0;
                var temp_r1_0 = 0x0u;
                var temp_r0_1 = temp_r0_0 - temp_r1_0;
                ctx.N = (int)temp_r0_1 < 0;
                ctx.Z = temp_r0_1 == 0;
                ctx.C = temp_r0_0 >= temp_r1_0;
                ctx.V = (int)((temp_r0_0 ^ temp_r1_0) & (temp_r0_0 ^ temp_r0_1)) < 0;
                // A nonzero result from sub_80144A4 skips everything and goes straight to the exit
                // with the local slot unread.
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // R2 keeps the value 0x203B2C0 through the table dispatch; the L_8028C5C and
                    // L_8028CA2 cases read the structure pointer through R2 again instead of
                    // reloading it.
                    Cycles += 5 + ROMFetch(4, 4, 3, 4, 2);
                    ctx.R2 = 0x203B2C0;
                    // In that structure, 8 goes into the word at offset 0x40 and 0xFFFF into the
                    // halfword at offset 0x54C, both before the local word is checked, so they are
                    // written for every index, even one above 10.
                    ctx.R0 = Word(ctx.R2, 0x64016401);
                    ctx.R1 = 0x8;
                    Write32(ctx.R0 + 0x40, ctx.R1);
                    ctx.R1 = 0x54C;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R1 = 0xFFFF;
                    Write16(ctx.R0, (ushort)ctx.R1);
                    // Reads the local word that sub_80144A4 was given; it is the index compared
                    // and scaled below.
                    ctx.R0 = Word(ctx.R13, 0xD862D862);
                    var temp_r0_2 = ctx.R0;
                    var temp_r1_1 = 0xAu;
                    var temp_r0_3 = temp_r0_2 - temp_r1_1;
                    ctx.N = (int)temp_r0_3 < 0;
                    ctx.Z = temp_r0_3 == 0;
                    ctx.C = temp_r0_2 >= temp_r1_1;
                    ctx.V = (int)((temp_r0_2 ^ temp_r1_1) & (temp_r0_2 ^ temp_r0_3)) < 0;
                    // Unsigned "higher" against 10: indices 0 to 10 use the table, and 11 or
                    // anything larger goes to the exit with no state set.
                    if (ctx.C && !ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
                        // Table lookup like the one in PrintFriendRescueCounterError: index 10
                        // reads the word at 0x8028C30 + 40 = 0x8028C58.
                        ctx.R0 <<= 2;
                        ctx.R1 = 0x8028C30;
                        var temp_r0_4 = ctx.R0;
                        var temp_r1_2 = ctx.R1;
                        var temp_r2_1 = temp_r0_4 + temp_r1_2;
                        ctx.N = (int)temp_r2_1 < 0;
                        ctx.Z = temp_r2_1 == 0;
                        ctx.C = temp_r2_1 < temp_r0_4;
                        ctx.V = (int)((temp_r0_4 ^ temp_r2_1) & (temp_r1_2 ^ temp_r2_1)) < 0;
                        ctx.R0 = temp_r2_1;
                        ctx.R0 = Word(ctx.R0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // Bit 0 of the table word is cleared, and only six targets are valid;
                        // L_8028CDA among them exits with no state set.
                        var temp_r0_5 = ctx.R0 &~((uint)1);
                        /* Switch-case jump table. */
                        switch (temp_r0_5) {
                            case 0x8028C5C:
                                    goto L_8028C5C;
                            case 0x8028C88:
                                    goto L_8028C88;
                            case 0x8028CA2:
                                    goto L_8028CA2;
                            case 0x8028CCC:
                                    goto L_8028CCC;
                            case 0x8028CD4:
                                    goto L_8028CD4;
                            case 0x8028CDA:
                                    goto L_8028CDA;
                        }
                        // A table word that is none of the six targets raises SwitchError carrying
                        // the raw value.
                        throw SwitchError("sub_8028BF0", 0x8028C1C, ctx.R0);
                        L_8028C5C:
                        Cycles += 1 + ROMFetch(3, 2, 4, 0, 1);
                        ctx.R0 = Word(ctx.R2, 0x64016401);
                        ctx.R1 = 0x3;
                        Write32(ctx.R0 + 0x40, ctx.R1);
                        ctx.R1 = 0xA7;
                        ctx.R1 <<= 3;
                        var temp_r0_6 = ctx.R0;
                        var temp_r1_3 = ctx.R1;
                        var temp_r0_7 = temp_r0_6 + temp_r1_3;
                        ctx.C = temp_r0_7 < temp_r0_6;
                        ctx.V = (int)((temp_r0_6 ^ temp_r0_7) & (temp_r1_3 ^ temp_r0_7)) < 0;
                        ctx.R0 = temp_r0_7;
                        var temp_r1_4 = 0u;
                        ctx.N = (int)temp_r1_4 < 0;
                        ctx.Z = temp_r1_4 == 0;
                        ctx.R1 = temp_r1_4;
                        Write32(ctx.R0, ctx.R1);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8028C71;
                        // FindOpenMailSlot's result in R0 is compared with -1, built as 0 - 1 =
                        // 0xFFFFFFFF.
                        Funcs.FindOpenMailSlot(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8028C70U)) {
                            return;
                        }
                        Cycles += ROMFetch(4, 0, 0, 0, 0);
                        ctx.R1 = 0x1;
                        ctx.R1 = 0 - ctx.R1;
                        var temp_r0_8 = ctx.R0;
                        var temp_r1_5 = ctx.R1;
                        var temp_r0_9 = temp_r0_8 - temp_r1_5;
                        ctx.Z = temp_r0_9 == 0;
                        ctx.C = temp_r0_8 >= temp_r1_5;
                        ctx.V = (int)((temp_r0_8 ^ temp_r1_5) & (temp_r0_8 ^ temp_r0_9)) < 0;
                        // A result of -1 leads to state 9; any other value, 0 included, leads to
                        // state 8.
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            // State 8 path; afterwards it jumps over the state 9 call to the exit.
                            var temp_r0_10 = 0x8u;
                            ctx.N = (int)temp_r0_10 < 0;
                            ctx.Z = temp_r0_10 == 0;
                            ctx.R0 = temp_r0_10;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8028C7F;
                            Funcs.SetFriendRescueCounterState(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8028C7EU)) {
                                return;
                            }
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L_8028CDA;
                        }
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // State 9 path for a result of -1.
                        var temp_r0_11 = 0x9u;
                        ctx.N = (int)temp_r0_11 < 0;
                        ctx.Z = temp_r0_11 == 0;
                        ctx.R0 = temp_r0_11;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8028C87;
                        Funcs.SetFriendRescueCounterState(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8028C86U)) {
                            return;
                        }
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L_8028CDA;
                        // Calls CountMailType with 2 in R0, then compares the result with zero.
                        L_8028C88:
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        var temp_r0_12 = 0x2u;
                        ctx.N = (int)temp_r0_12 < 0;
                        ctx.Z = temp_r0_12 == 0;
                        ctx.R0 = temp_r0_12;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8028C8F;
                        Funcs.CountMailType(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8028C8EU)) {
                            return;
                        }
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        var temp_r0_13 = ctx.R0;
                        var temp_r1_6 = 0u;
                        var temp_r0_14 = temp_r0_13 - temp_r1_6;
                        ctx.Z = temp_r0_14 == 0;
                        ctx.C = temp_r0_13 >= temp_r1_6;
                        ctx.V = (int)((temp_r0_13 ^ temp_r1_6) & (temp_r0_13 ^ temp_r0_14)) < 0;
                        // A count of zero leads to state 0x1A; any nonzero count leads to state
                        // 0x1E.
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            // Nonzero count: state 0x1E, then on to the exit.
                            var temp_r0_15 = 0x1Eu;
                            ctx.N = (int)temp_r0_15 < 0;
                            ctx.Z = temp_r0_15 == 0;
                            ctx.R0 = temp_r0_15;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8028C99;
                            Funcs.SetFriendRescueCounterState(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8028C98U)) {
                                return;
                            }
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L_8028CDA;
                        }
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // Zero count: state 0x1A.
                        var temp_r0_16 = 0x1Au;
                        ctx.N = (int)temp_r0_16 < 0;
                        ctx.Z = temp_r0_16 == 0;
                        ctx.R0 = temp_r0_16;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8028CA1;
                        Funcs.SetFriendRescueCounterState(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8028CA0U)) {
                            return;
                        }
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L_8028CDA;
                        // Like L_8028C5C but writes 4 to offset 0x40 and 2 to offset 0x538, then
                        // calls CountMailType with 4.
                        L_8028CA2:
                        Cycles += 1 + ROMFetch(5, 2, 3, 0, 1);
                        ctx.R0 = Word(ctx.R2, 0x64016401);
                        ctx.R1 = 0x4;
                        Write32(ctx.R0 + 0x40, ctx.R1);
                        ctx.R1 = 0xA7;
                        ctx.R1 <<= 3;
                        var temp_r0_17 = ctx.R0;
                        var temp_r1_7 = ctx.R1;
                        var temp_r0_18 = temp_r0_17 + temp_r1_7;
                        ctx.C = temp_r0_18 < temp_r0_17;
                        ctx.V = (int)((temp_r0_17 ^ temp_r0_18) & (temp_r1_7 ^ temp_r0_18)) < 0;
                        ctx.R0 = temp_r0_18;
                        ctx.R1 = 0x2;
                        Write32(ctx.R0, ctx.R1);
                        var temp_r0_19 = 0x4u;
                        ctx.N = (int)temp_r0_19 < 0;
                        ctx.Z = temp_r0_19 == 0;
                        ctx.R0 = temp_r0_19;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8028CB9;
                        Funcs.CountMailType(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8028CB8U)) {
                            return;
                        }
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        var temp_r0_20 = ctx.R0;
                        var temp_r1_8 = 0u;
                        var temp_r0_21 = temp_r0_20 - temp_r1_8;
                        ctx.Z = temp_r0_21 == 0;
                        ctx.C = temp_r0_20 >= temp_r1_8;
                        ctx.V = (int)((temp_r0_20 ^ temp_r1_8) & (temp_r0_20 ^ temp_r0_21)) < 0;
                        // A count of zero leads to state 0x2F; any nonzero count leads to state
                        // 0x29.
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            var temp_r0_22 = 0x29u;
                            ctx.N = (int)temp_r0_22 < 0;
                            ctx.Z = temp_r0_22 == 0;
                            ctx.R0 = temp_r0_22;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8028CC3;
                            Funcs.SetFriendRescueCounterState(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8028CC2U)) {
                                return;
                            }
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L_8028CDA;
                        }
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // Zero count: state 0x2F.
                        var temp_r0_23 = 0x2Fu;
                        ctx.N = (int)temp_r0_23 < 0;
                        ctx.Z = temp_r0_23 == 0;
                        ctx.R0 = temp_r0_23;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8028CCB;
                        Funcs.SetFriendRescueCounterState(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8028CCAU)) {
                            return;
                        }
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L_8028CDA;
                        // Sets state 0xB with no further check.
                        L_8028CCC:
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        var temp_r0_24 = 0xBu;
                        ctx.N = (int)temp_r0_24 < 0;
                        ctx.Z = temp_r0_24 == 0;
                        ctx.R0 = temp_r0_24;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8028CD3;
                        Funcs.SetFriendRescueCounterState(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8028CD2U)) {
                            return;
                        }
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L_8028CDA;
                        // Sets state 2 and runs into the exit below; the resume address 0x8028CDA
                        // is the exit label itself.
                        L_8028CD4:
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        var temp_r0_25 = 0x2u;
                        ctx.N = (int)temp_r0_25 < 0;
                        ctx.Z = temp_r0_25 == 0;
                        ctx.R0 = temp_r0_25;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8028CDB;
                        Funcs.SetFriendRescueCounterState(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8028CDAU)) {
                            return;
                        }
                    }
                }
                // Exit: releases the local word, pops the return address and returns or jumps in
                // the same way as the other methods.
                L_8028CDA:
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                ctx.R13 = ctx.R13 + 0x4;
                var temp_R13_1 = ctx.R13;
                var temp_r13_1 = temp_R13_1;
                ctx.R0 = Read32(temp_r13_1, 0xB500B500);
                ctx.R13 = temp_R13_1 + 0x4;
                var temp_r0_26 = ctx.R0;
                Cycles += JumpCycles(temp_r0_26, (temp_r0_26 & 0x1) != 0);
                if ((temp_r0_26 &~((uint)0x1)) == __savedIP) {
                    return;
                }
                // A popped target inside this routine raises JumpError; any other target goes to
                // IndirectJump.
                switch (temp_r0_26 &~((uint)0x1)) {
                    case >= 0x8028BF2 and < 0x8028CE0:
                        throw JumpError("sub_8028BF0", 0x8028CDE, temp_r0_26);
                    default:
                        IndirectJump(ctx, temp_r0_26);
                        return;
                }
            }
            
            /// <summary>
            /// Same entry as sub_8028BF0, with a local word passed to sub_80144A4, but its only
            /// effect is to set state 3 when that call returns zero; a nonzero result leaves the
            /// state alone.
            /// </summary>
            public static void ExitFriendRescueCounterMenu(RecompContext ctx) {
                var __savedIP = ctx.R14 &~((uint)0x1);
                Cycles += ROMFetch(3, 1, 1, 0, 0);
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }
                var temp_R13_0 = ctx.R13;
                Write32(temp_R13_0 + 0xFFFFFFFC, ctx.R14);
                ctx.R13 = temp_R13_0 + 0xFFFFFFFC;
                // The extra 4 bytes give sub_80144A4 a local word to write; it is never read here
                // and is released before the pop.
                ctx.R13 = ctx.R13 - 0x4;
                ctx.R0 = ctx.R13;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8028CEB;
                Funcs.sub_80144A4(ctx);
                if (IsUnwinding && !TryResumeAt(0x8028CEAU)) {
                    return;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                var temp_r0_0 = ctx.R0;
                var temp_r1_0 = 0x0u;
                var temp_r0_1 = temp_r0_0 - temp_r1_0;
                ctx.N = (int)temp_r0_1 < 0;
                ctx.Z = temp_r0_1 == 0;
                ctx.C = temp_r0_0 >= temp_r1_0;
                ctx.V = (int)((temp_r0_0 ^ temp_r1_0) & (temp_r0_0 ^ temp_r0_1)) < 0;
                // Nonzero result: skip straight to the exit.
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // Zero result: R0 = 3 is passed to SetFriendRescueCounterState.
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    var temp_r0_2 = 0x3u;
                    ctx.N = (int)temp_r0_2 < 0;
                    ctx.Z = temp_r0_2 == 0;
                    ctx.R0 = temp_r0_2;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8028CF5;
                    Funcs.SetFriendRescueCounterState(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8028CF4U)) {
                        return;
                    }
                }
                // Releases the local word, then pops the saved return address into R0.
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                ctx.R13 = ctx.R13 + 0x4;
                var temp_R13_1 = ctx.R13;
                var temp_r13_1 = temp_R13_1;
                ctx.R0 = Read32(temp_r13_1, 0);
                ctx.R13 = temp_R13_1 + 0x4;
                var temp_r0_3 = ctx.R0;
                Cycles += JumpCycles(temp_r0_3, (temp_r0_3 & 0x1) != 0);
                if ((temp_r0_3 &~((uint)0x1)) == __savedIP) {
                    return;
                }
                // A popped address inside this routine raises JumpError; any other address is
                // handed to IndirectJump.
                switch (temp_r0_3 &~((uint)0x1)) {
                    case >= 0x8028CE2 and < 0x8028CFA:
                        throw JumpError("ExitFriendRescueCounterMenu", 0x8028CF8, temp_r0_3);
                    default:
                        IndirectJump(ctx, temp_r0_3);
                        return;
                }
            }
        }
    }
}
