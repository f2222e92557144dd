/*
 * Emulates two ARM Thumb routines against the shared register context, memory and cycle counter.
 * UpdateHelperPelipperState stores the low byte of R0 into the structure whose pointer is kept at
 * 0x203B32C, calls nullsub_39, then calls UpdateHelperPelipperText. UpdateHelperPelipperText reads
 * that byte back and, for some states, also the word at offset 4 of the same structure. From these
 * it picks a fixed address and hands it to CreateDialogueBoxAndPortrait or
 * CreateMenuDialogueBoxAndPortrait. Both routines keep the emulated stack balanced, charge Cycles
 * for each step, service pending events on entry, and leave through the popped return address.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void UpdateHelperPelipperText(RecompContext ctx) {
                // The caller's return address with the Thumb bit cleared; at exit, the popped
                // address is compared with this to decide whether a plain C# return is enough.
                uint _a = ctx.R14 & ~1u;
                
                // Charges the entry cost, then services any scheduled event whose time has arrived
                // before the body runs, so event handling never lags by more than one entry.
                Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                
                // Pushes R4, R5 and R14 as one descending block, lowest register at the lowest
                // address, so the exit code can pop R4 and R5 first and the return address last.
                uint _b = ctx.R13;
                uint addr = _b - 12;
                Write32(addr + 0, ctx.R4);
                Write32(addr + 4, ctx.R5);
                Write32(addr + 8, ctx.R14);
                // The three consecutive stores earn a sequential-access discount, which is taken
                // back off the cycle count.
                Cycles -= CPUTiming.SequentialSaving(addr, 3);
                ctx.R13 = _b - 12;
                // Reserves 20 more bytes, enough for the five outgoing stack words written before
                // the menu call; the exit path adds the same 20 back.
                ctx.R13 = ctx.R13 - 20;
                // R5 stays 0 unless the word at offset 8 of the structure is non-zero, in which
                // case it becomes the address of that word; it is later passed either as R2 or as
                // the fourth stack word.
                ctx.R5 = 0;
                ctx.R0 = 0x203B32C;
                // R2 is the structure pointer stored at 0x203B32C; R3 keeps the address 0x203B32C
                // itself so later branches can reload the pointer through it.
                ctx.R2 = Loads.Word(ctx.R0, 0x1C031C03);
                ctx.R1 = Loads.Word(ctx.R2 + 8, 0x29002900);
                ctx.R3 = ctx.R0;
                uint tmp_2 = ctx.R1;
                ctx.Z = tmp_2 == 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R5 = ctx.R2;
                    ctx.R5 = ctx.R5 + 8;
                }
                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // The state byte at offset 0 of the structure, minus 1, becomes a table index; a
                // byte of 0 wraps to 0xFFFFFFFF.
                ctx.R0 = Read8(ctx.R2, 0x28082808);
                ctx.R0 = ctx.R0 - 1;
                uint tmp_4 = ctx.R0;
                uint tmp_5 = 8;
                uint tmp_6 = tmp_4 - tmp_5;
                ctx.N = (int)tmp_6 < 0;
                ctx.Z = tmp_6 == 0;
                ctx.C = tmp_4 >= tmp_5;
                ctx.V = (int)((tmp_4 ^ tmp_5) & (tmp_4 ^ tmp_6)) < 0;
                // Unsigned "lower or same" against 8: states 1 to 9 (index 0 to 8) continue, and
                // anything else, including the wrapped 0, goes straight to the exit.
                if (!ctx.C || ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L22;
                }
                Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Index times 4 plus table base 0x8031620 gives the table entry; for example state
                // 3 gives index 2, offset 8, entry at 0x8031628.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x8031620;
                uint tmp_11 = ctx.R0;
                uint tmp_12 = ctx.R1;
                uint tmp_13 = tmp_11 + tmp_12;
                ctx.C = tmp_13 < tmp_11;
                ctx.V = (int)((tmp_11 ^ tmp_13) & (tmp_12 ^ tmp_13)) < 0;
                ctx.R0 = tmp_13;
                ctx.R0 = Loads.Word(ctx.R0, 0x0);
                uint tmp_15 = ctx.R0;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The table word, with its Thumb bit cleared, is matched against the nine known
                // targets, one per index; the range split only narrows each switch.
                uint tmp_16 = tmp_15 & ~1u;
                if (tmp_16 <= 0x80316A8) {
                    switch (tmp_16) {
                    case 0x8031644:
                        goto L0;
                    case 0x8031658:
                        goto L1;
                    case 0x8031694:
                        goto L5;
                    case 0x80316A8:
                        goto L6;
                    }
                } else if (tmp_16 <= 0x8031714) {
                    switch (tmp_16) {
                    case 0x8031700:
                        goto L12;
                    case 0x8031714:
                        goto L13;
                    }
                } else {
                    switch (tmp_16) {
                    case 0x8031728:
                        goto L14;
                    case 0x8031758:
                        goto L17;
                    case 0x8031780:
                        goto L19;
                    }
                }
                // A table word that matches no known target cannot be followed, so this is
                // reported with the table-jump address and the raw word.
                throw Recomp.SwitchError("UpdateHelperPelipperText", 0x8031614, tmp_15);
            L0:
                ;
                // Menu path: R0 and R3 get fixed addresses, and R2 gets the word at offset 4 of
                // the structure, reloaded through R3; the shared call setup at L18 follows.
                Cycles += 4 + CPUTiming.ROMFetch(2, 2, 1, 3, 1);
                ctx.R0 = 0x80E0C4C;
                ctx.R1 = Loads.Word(ctx.R3, 0x4B024B02);
                ctx.R2 = Loads.Word(ctx.R1 + 4, 0xE088E088);
                ctx.R3 = 0x80E0BD4;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L18;
            L1:
                ;
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Reads the word at offset 4 of the structure and dispatches on it: 15 goes to L2,
                // 16 falls to the block after this one, 17 goes to L3, 18 goes to L4, and any
                // other value exits without a call.
                ctx.R0 = Loads.Word(ctx.R3, 0x28102810);
                ctx.R0 = Loads.Word(ctx.R0 + 4, 0xD00DD00D);
                uint tmp_18 = ctx.R0 - 16;
                ctx.Z = tmp_18 == 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint tmp_19 = ctx.R0;
                    uint tmp_20 = 16;
                    uint tmp_21 = tmp_19 - tmp_20;
                    ctx.N = (int)tmp_21 < 0;
                    ctx.Z = tmp_21 == 0;
                    ctx.V = (int)((tmp_19 ^ tmp_20) & (tmp_19 ^ tmp_21)) < 0;
                    // Signed "greater than 16" leads to the 17 and 18 checks; smaller values are
                    // checked only against 15.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint tmp_22 = ctx.R0;
                        uint tmp_23 = 15;
                        uint tmp_24 = tmp_22 - tmp_23;
                        ctx.N = (int)tmp_24 < 0;
                        ctx.Z = tmp_24 == 0;
                        ctx.C = tmp_22 >= tmp_23;
                        ctx.V = (int)((tmp_22 ^ tmp_23) & (tmp_22 ^ tmp_24)) < 0;
                        if (ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L2;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L22;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint tmp_25 = ctx.R0 - 17;
                    ctx.Z = tmp_25 == 0;
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L3;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint tmp_26 = ctx.R0;
                    uint tmp_27 = 18;
                    uint tmp_28 = tmp_26 - tmp_27;
                    ctx.N = (int)tmp_28 < 0;
                    ctx.Z = tmp_28 == 0;
                    ctx.C = tmp_26 >= tmp_27;
                    ctx.V = (int)((tmp_26 ^ tmp_27) & (tmp_26 ^ tmp_28)) < 0;
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L4;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L22;
                // Each of these small blocks only loads R0 with its fixed address and joins the
                // common CreateDialogueBoxAndPortrait call at L20.
                L2:
                    ;
                    Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 0x80E0C70;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L20;
                }
                // Reached when the offset-4 word equals 16.
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x80E0DD0;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L20;
            L3:
                ;
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x80E0ED8;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L20;
            L4:
                ;
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x80E10C8;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L20;
            L5:
                ;
                // Same menu setup as L0 with a different R3 address; R2 again comes from offset 4
                // of the structure.
                Cycles += 4 + CPUTiming.ROMFetch(2, 2, 1, 3, 1);
                ctx.R0 = 0x80E0C4C;
                ctx.R1 = Loads.Word(ctx.R3, 0x4B024B02);
                ctx.R2 = Loads.Word(ctx.R1 + 4, 0xE060E060);
                ctx.R3 = 0x80E0B3C;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L18;
            L6:
                ;
                Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                // Second-level table: the offset-4 word minus 10 must be 0 to 4 unsigned, so
                // values 10 to 14 are accepted and everything else exits; values below 10 wrap and
                // also exit.
                ctx.R0 = Loads.Word(ctx.R3, 0x380A380A);
                ctx.R0 = Loads.Word(ctx.R0 + 4, 0x28042804);
                ctx.R0 = ctx.R0 - 10;
                uint tmp_30 = ctx.R0;
                uint tmp_31 = 4;
                uint tmp_32 = tmp_30 - tmp_31;
                ctx.N = (int)tmp_32 < 0;
                ctx.Z = tmp_32 == 0;
                ctx.C = tmp_30 >= tmp_31;
                ctx.V = (int)((tmp_30 ^ tmp_31) & (tmp_30 ^ tmp_32)) < 0;
                if (!ctx.C || ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L22;
                }
                Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Indexes the five-entry table at 0x80316C4; for example a value of 12 gives index
                // 2 and the entry at 0x80316CC.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x80316C4;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Loads.Word(ctx.R0, 0x0);
                uint tmp_36 = ctx.R0;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                tmp_16 = tmp_36 & ~1u;
                if (tmp_16 <= 0x80316E0) {
                    switch (tmp_16) {
                    case 0x80316D8:
                        goto L7;
                    case 0x80316E0:
                        goto L8;
                    }
                } else {
                    switch (tmp_16) {
                    case 0x80316E8:
                        goto L9;
                    case 0x80316F0:
                        goto L10;
                    case 0x80316F8:
                        goto L11;
                    }
                }
                // As with the first table, a word outside the five known targets is reported
                // rather than followed.
                throw Recomp.SwitchError("UpdateHelperPelipperText", 0x80316BC, tmp_36);
            L7:
                ;
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x80E120C;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L20;
            L8:
                ;
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x80E136C;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L20;
            L9:
                ;
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x80E1420;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L20;
            L10:
                ;
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x80E157C;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L20;
            L11:
                ;
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x80E169C;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L20;
            L12:
                ;
                // L12 and L13 share R3 and differ only in R0 and the timing seed; both go through
                // the menu setup at L18.
                Cycles += 4 + CPUTiming.ROMFetch(2, 2, 1, 3, 1);
                ctx.R0 = 0x80E17C8;
                ctx.R1 = Loads.Word(ctx.R3, 0x4B024B02);
                ctx.R2 = Loads.Word(ctx.R1 + 4, 0xE02AE02A);
                ctx.R3 = 0x80E0A48;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L18;
            L13:
                ;
                Cycles += 4 + CPUTiming.ROMFetch(2, 2, 1, 3, 1);
                ctx.R0 = 0x80E183C;
                ctx.R1 = Loads.Word(ctx.R3, 0x4B024B02);
                ctx.R2 = Loads.Word(ctx.R1 + 4, 0xE020E020);
                ctx.R3 = 0x80E0A48;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L18;
            L14:
                ;
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Dispatch on the offset-4 word: 0 goes to L15, 1 falls to the block after this
                // one, 2 goes to L16, and any other value exits.
                ctx.R0 = Loads.Word(ctx.R3, 0x28012801);
                ctx.R0 = Loads.Word(ctx.R0 + 4, 0xD00BD00B);
                uint tmp_40 = ctx.R0 - 1;
                ctx.Z = tmp_40 == 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint tmp_41 = ctx.R0;
                    uint tmp_42 = 1;
                    uint tmp_43 = tmp_41 - tmp_42;
                    ctx.N = (int)tmp_43 < 0;
                    ctx.Z = tmp_43 == 0;
                    ctx.V = (int)((tmp_41 ^ tmp_42) & (tmp_41 ^ tmp_43)) < 0;
                    // Signed "greater than 1" leads to the check for 2; smaller values are checked
                    // only against 0, so negatives exit.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint tmp_44 = ctx.R0;
                        uint tmp_45 = 0;
                        uint tmp_46 = tmp_44 - tmp_45;
                        ctx.N = (int)tmp_46 < 0;
                        ctx.Z = tmp_46 == 0;
                        ctx.C = tmp_44 >= tmp_45;
                        ctx.V = (int)((tmp_44 ^ tmp_45) & (tmp_44 ^ tmp_46)) < 0;
                        if (ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L15;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L22;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint tmp_47 = ctx.R0;
                    uint tmp_48 = 2;
                    uint tmp_49 = tmp_47 - tmp_48;
                    ctx.N = (int)tmp_49 < 0;
                    ctx.Z = tmp_49 == 0;
                    ctx.C = tmp_47 >= tmp_48;
                    ctx.V = (int)((tmp_47 ^ tmp_48) & (tmp_47 ^ tmp_49)) < 0;
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L16;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L22;
                L15:
                    ;
                    Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 0x80E1868;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L20;
                }
                // Reached when the offset-4 word equals 1.
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x80E1A30;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L20;
            L16:
                ;
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x80E1AD8;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L20;
            L17:
                ;
                // Unlike the other menu cases, this one falls straight into L18 without a branch.
                Cycles += 4 + CPUTiming.ROMFetch(2, 2, 0, 3, 1);
                ctx.R0 = 0x80E0C4C;
                ctx.R1 = Loads.Word(ctx.R3, 0x4B074B07);
                ctx.R2 = Loads.Word(ctx.R1 + 4, 0x24002400);
                ctx.R3 = 0x80E0ABC;
            L18:
                ;
                // Fills the five reserved stack words as the callee's extra arguments: 0, 4, 0, R5
                // (the optional offset-8 address, or 0) and 12.
                Cycles += CPUTiming.ROMFetch(3, 3, 3, 2, 0);
                ctx.R4 = 0;
                Write32(ctx.R13 + 0, ctx.R4);
                ctx.R1 = 4;
                Write32(ctx.R13 + 4, ctx.R1);
                Write32(ctx.R13 + 8, ctx.R4);
                Write32(ctx.R13 + 12, ctx.R5);
                ctx.R1 = 12;
                Write32(ctx.R13 + 16, ctx.R1);
                // R1 is set to 0 with flag-setting semantics, so N and Z change as a side effect.
                uint tmp_50 = 0;
                ctx.N = (int)tmp_50 < 0;
                ctx.Z = tmp_50 == 0;
                ctx.R1 = tmp_50;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the odd, Thumb-marked address after the call; if the callee is
                // unwinding and resuming at that point fails, this function returns at once, with
                // its stack frame and R4/R5 not restored.
                ctx.R14 = 0x8031777;
                Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8031776)) return;

                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L22;
            L19:
                ;
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Dispatch on the offset-4 word: 6 loads its address and falls into L20, 9 goes to
                // L21, and any other value exits.
                ctx.R0 = Loads.Word(ctx.R3, 0x28062806);
                ctx.R0 = Loads.Word(ctx.R0 + 4, 0xD002D002);
                uint tmp_52 = ctx.R0 - 6;
                ctx.Z = tmp_52 == 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint tmp_55 = ctx.R0;
                    uint tmp_56 = 9;
                    uint tmp_57 = tmp_55 - tmp_56;
                    ctx.N = (int)tmp_57 < 0;
                    ctx.Z = tmp_57 == 0;
                    ctx.C = tmp_55 >= tmp_56;
                    ctx.V = (int)((tmp_55 ^ tmp_56) & (tmp_55 ^ tmp_57)) < 0;
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L21;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L22;
                }
                // Reached when the offset-4 word equals 6.
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                ctx.R0 = 0x80E1B88;
            L20:
                ;
                // Common call for the single-address cases: R0 was chosen by the branch, R1 is 0,
                // R3 is a fixed constant, and R2 is a flag-setting copy of R5.
                Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R3 = 0x10D;
                ctx.R1 = 0x0;
                uint tmp_60 = ctx.R5;
                uint tmp_61 = 0x0;
                uint tmp_62 = tmp_60 + tmp_61;
                ctx.N = (int)tmp_62 < 0;
                ctx.Z = tmp_62 == 0;
                ctx.C = tmp_62 < tmp_60;
                ctx.V = (int)((tmp_60 ^ tmp_62) & (tmp_61 ^ tmp_62)) < 0;
                ctx.R2 = tmp_62;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803179B;
                Funcs.CreateDialogueBoxAndPortrait(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803179A)) return;

                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L22;
            L21:
                ;
                // Same argument setup as L20 with its own R0, written out here so that the code
                // after the call falls straight into the exit.
                Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 1, 1);
                ctx.R0 = 0x80E1D84;
                ctx.R3 = 0x10D;
                ctx.R1 = 0x0;
                uint tmp_65 = ctx.R5;
                uint tmp_66 = 0x0;
                uint tmp_67 = tmp_65 + tmp_66;
                ctx.N = (int)tmp_67 < 0;
                ctx.Z = tmp_67 == 0;
                ctx.C = tmp_67 < tmp_65;
                ctx.V = (int)((tmp_65 ^ tmp_67) & (tmp_66 ^ tmp_67)) < 0;
                ctx.R2 = tmp_67;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80317B1;
                Funcs.CreateDialogueBoxAndPortrait(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80317B0)) return;
            L22:
                ;
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Releases the 20-byte outgoing area, then pops R4 and R5 with the same sequential
                // discount as the entry push.
                ctx.R13 = ctx.R13 + 20;
                uint _d = ctx.R13;
                uint addr_2 = _d;
                ctx.R4 = Read32(addr_2 + 0, 0x47004700); ctx.R5 = Read32(addr_2 + 4, 0x47004700);
                Cycles -= CPUTiming.SequentialSaving(addr_2, 2);
                ctx.R13 = _d + 8;
                uint _e = ctx.R13;
                uint addr_3 = _e;
                // The saved R14 is popped into R0, so whatever the called dialogue routine left in
                // R0 does not survive the return.
                ctx.R0 = Read32(addr_3 + 0, 0x1D841D84);
                ctx.R13 = _e + 4;
                uint tmp_75 = ctx.R0;
                Cycles += CPUTiming.JumpCycles(tmp_75, (tmp_75 & 1) != 0);
                // When the popped target equals the entry return address, a C# return is the jump.
                // Otherwise a target within 0x80315EE to 0x80317BF is rejected, because unsigned
                // wraparound turns lower addresses into huge values. Any other target is
                // dispatched indirectly.
                if ((tmp_75 & ~1u) != _a) {
                    if ((tmp_75 & ~1u) - 0x80315EE < 0x1D2) {
                        throw Recomp.JumpError("UpdateHelperPelipperText", 0x80317B6, tmp_75);
                    }
                    Recomp.IndirectJump(ctx, tmp_75);
                }
            }

            /// <summary>
            /// Stores R0's low byte as the structure's state byte, then runs nullsub_39 and
            /// UpdateHelperPelipperText in that order, so the text chosen reflects the new state;
            /// only R14 is saved on the stack.
            /// </summary>
            public static void UpdateHelperPelipperState(RecompContext ctx) {
                uint _a = ctx.R14 & ~1u;

                Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);

                uint _b = ctx.R13;
                // Pushes only the return address, because the routine keeps no registers of its
                // own across the calls.
                Write32(_b - 4, ctx.R14);
                ctx.R13 = _b - 4;
                ctx.R1 = 0x203B32C;
                // R1 becomes the structure pointer held at 0x203B32C, and the byte write targets
                // offset 0, the byte UpdateHelperPelipperText uses to select a table entry.
                ctx.R1 = Loads.Word(ctx.R1, 0xF7FFF7FF);
                Write8(ctx.R1, (byte)ctx.R0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80317CD;
                Funcs.nullsub_39(ctx);
                // As with each call here, an unfinished unwind that cannot resume at the return
                // address aborts the rest of the routine, leaving the pushed word on the emulated
                // stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80317CC)) return;
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = 0x80317D1;
                Funcs.UpdateHelperPelipperText(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80317D0)) return;
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint _c = ctx.R13;
                uint addr = _c;
                // Pops the saved return address into R0, which overwrites R0.
                ctx.R0 = Read32(addr + 0, 0xB32CB32C);
                ctx.R13 = _c + 4;
                uint tmp_1 = ctx.R0;
                Cycles += CPUTiming.JumpCycles(tmp_1, (tmp_1 & 1) != 0);
                // Same exit rule as the text routine: a match with the entry return address ends
                // in a C# return, a target inside 0x80317C2 to 0x80317D7 is an error, and any
                // other target goes through IndirectJump.
                if ((tmp_1 & ~1u) != _a) {
                    if ((tmp_1 & ~1u) - 0x80317C2 < 0x16) {
                        throw Recomp.JumpError("UpdateHelperPelipperState", 0x80317D2, tmp_1);
                    }
                    Recomp.IndirectJump(ctx, tmp_1);
                }
            }
        }
    }
}
