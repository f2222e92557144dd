/*
 * Runs one step of a state machine whose state lives in a structure reached through the word
 * stored at address 33796660, working on an emulated CPU context in ctx. The word at offset 4 of
 * that structure selects a case through a 17-entry address table, and each case calls other Funcs
 * methods with arguments placed in ctx.R0–R3 and, for some calls, in a 20-byte stack area. Some
 * cases open a dialogue or menu box. One case reads script variables and the inventory count and
 * then calls AddToTeamMoney or AddItemToInventory. Many cases write a new value into offset 8 of
 * the same structure. Every path charges Scheduler.Cycles for the work it models and ends at one
 * shared exit that restores R4 and returns through the saved R14.
 */
#pragma warning disable CS8981, IDE1006
#pragma warning disable CS8600, CS8602, CS8603, CS8625
namespace RecompiledFuncs {
    using System;
    using LibRecomp;
    using AGBModern;
    using static LibRecomp.Recomp;
    using static LibRecomp.Loads;
    using static AGBModern.Memory;
    using static AGBModern.Scheduler;

    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Reads its state from emulated memory rather than from ctx arguments: on entry only
            /// R13, the stack pointer, and R14, the return address, are used, and R4 is preserved
            /// for the caller by the push and pop that wrap the body.
            /// </summary>
            public static void sub_801B874(RecompContext ctx) {
                uint tmp_1 = ctx.R14;
                // This is the entry return address with bit 0 cleared. It is kept until the exit,
                // where a popped address equal to it means a plain return to the C# caller, and
                // any other target has to be dispatched explicitly.
                uint v17 = tmp_1 & 0xFFFFFFFE;
                // Charges the prologue's cycles first, then lets pending scheduler events run
                // before any emulated memory is touched, so events already due are handled before
                // this method's work.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                {
                    uint v20 = ctx.R13;
                    uint v1 = v20 - 8;
                    // Pushes R4 at R13-8 and the return address at R13-4, lower register at the
                    // lower address, which is the order the exit pops them in; SequentialSaving is
                    // then subtracted to adjust the cost of the two back-to-back writes.
                    Memory.Write32(v1, ctx.R4);
                    Memory.Write32(v1 + 4, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(v1, 2);
                    ctx.R13 = v20 - 8;
                }
                // Reserves 20 more bytes below the saved pair. Cases that call
                // CreateMenuDialogueBoxAndPortrait or sub_8012D60 place extra values in the words
                // at R13+0 to R13+16 before the call, and the exit releases the area with a
                // matching +20.
                ctx.R13 = ctx.R13 - 20;
                ctx.R1 = 33796660;
                // R0 becomes the structure pointer and then the word at its offset 4, which is the
                // case index. R4 keeps 33796660 so later cases can reload the pointer after calls
                // have replaced R0–R3.
                ctx.R0 = Loads.Word(ctx.R1, 470555660);
                ctx.R0 = Loads.Word(ctx.R0 + 4, 672147472);
                ctx.R4 = ctx.R1;
                {
                    uint v2 = ctx.R0;
                    uint v3 = 16;
                    uint v4 = v2 - v3;
                    ctx.N = (int)(v4) < 0;
                    ctx.Z = v4 == 0;
                    // In an unsigned compare, C means no borrow, so "!C || Z" below is R0 <= 16
                    // and the lookup proceeds. For example, R0 = 17 gives C set and Z clear, so
                    // control goes straight to the exit with nothing done. Values that are
                    // negative as signed ints are large unsigned ones and also exit.
                    ctx.C = v2 >= v3;
                    ctx.V = (((v2) ^ (v3)) & ((v2) ^ (v4))) >> 31 != 0;
                    if (!ctx.C || ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // The branch to the exit charges one fetch more than the fall-through
                        // path.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L24;
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Scales the index by 4 and adds the table base; for example, index 3 reads the
                // word at 134330520 + 12. The flags set by the add are not tested by the lookup.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134330520;
                {
                    uint v21 = ctx.R0;
                    uint v22 = ctx.R1;
                    uint v23 = v21 + v22;
                    ctx.N = (int)(v23) < 0;
                    ctx.Z = v23 == 0;
                    ctx.C = v23 < v21;
                    ctx.V = ((((v21) ^ (v23)) & ((v22) ^ (v23)))) >> 31 != 0;
                    ctx.R0 = v23;
                }
                // This word is the address of the case to run, compared against known case
                // addresses below.
                ctx.R0 = Loads.Word(ctx.R0, 2989797940);
                {
                    uint v15 = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    {
                        uint tmp_2 = v15;
                        // Bit 0 is cleared before matching, so a table word with that bit set
                        // selects the same case as the even value.
                        uint v29 = tmp_2 & 0xFFFFFFFE;
                        // The known targets are split by range into three groups so fewer compares
                        // are needed. Each constant maps to one label, and 134331150 goes straight
                        // to the exit label L24.
                        if (v29 <= 134330932) {
                            if (v29 == 134330588) {
                                goto L0;
                            } else if (v29 == 134330812) {
                                goto L7;
                            } else if (v29 == 134330840) {
                                goto L8;
                            } else if (v29 == 134330848) {
                                goto L9;
                            } else if (v29 == 134330864) {
                                goto L10;
                            } else if (v29 == 134330872) {
                                goto L11;
                            } else if (v29 == 134330888) {
                                goto L12;
                            } else if (v29 == 134330932) {
                                goto L13;
                            }
                        } else if (v29 <= 134331028) {
                            if (v29 == 134330976) {
                                goto L14;
                            } else if (v29 == 134330990) {
                                goto L15;
                            } else if (v29 == 134330998) {
                                goto L16;
                            } else if (v29 == 134331028) {
                                goto L17;
                            }
                        } else {
                            if (v29 == 134331038) {
                                goto L18;
                            } else if (v29 == 134331088) {
                                goto L20;
                            } else if (v29 == 134331104) {
                                goto L21;
                            } else if (v29 == 134331132) {
                                goto L23;
                            } else if (v29 == 134331150) {
                                goto L24;
                            }
                        }
                        // A table word that matches none of the known targets throws instead of
                        // continuing, reporting the raw word with bit 0 intact.
                        throw SwitchError("sub_801B874", 134330510, tmp_2);
                    }
                }
            L0:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Case L0 keeps the structure pointer in R1 and its offset-18 byte in R0. R1 is
                // not changed again before the second compare, so the write at R1+8 in the 235
                // branch still targets the same structure.
                ctx.R1 = Loads.Word(ctx.R4, 686434538);
                ctx.R0 = Memory.Read8(ctx.R1 + 18, 3507278092);
                {
                    uint v9 = ctx.R0;
                    uint v10 = 234;
                    uint v11 = v9 - v10;
                    // Only equality with 234 matters here; N is left as it was.
                    ctx.Z = v11 == 0;
                    ctx.C = v9 >= v10;
                    ctx.V = ((((v9) ^ (v10)) & ((v9) ^ (v11)))) >> 31 != 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                        // For 234, stores 16 at offset 8 of the structure, then calls
                        // GetScriptVarArrayValue with R0 = 0, R1 = 71, R2 = 1 and reads the answer
                        // from R0.
                        ctx.R0 = 16;
                        Memory.Write32(ctx.R1 + 8, ctx.R0);
                        ctx.R0 = 0;
                        ctx.R1 = 71;
                        {
                            uint v24 = 1;
                            ctx.N = (int)(v24) < 0;
                            ctx.Z = v24 == 0;
                            ctx.R2 = v24;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // Before each call, R14 is set to the value later passed to
                            // TryResumeAt plus one. After the call, if an unwind is in progress
                            // and TryResumeAt refuses this point, the method returns at once
                            // without running the exit code below.
                            ctx.R14 = 134330611;
                            Funcs.GetScriptVarArrayValue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330610)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint v8 = ctx.R0;
                                uint v25 = 0;
                                uint v26 = v8 - v25;
                                ctx.Z = v26 == 0;
                                ctx.C = v8 >= v25;
                                ctx.V = (((v8 ^ v25) & (v8 ^ v26))) >> 31 != 0;
                                // A non-zero answer goes to L1, the AddToTeamMoney branch. Zero
                                // falls through and calls SetScriptVarArrayValue at L3 with the
                                // same R0–R2 and R3 = 1, then sub_801B748(3).
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L1;
                                }
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = 0;
                            ctx.R1 = 71;
                            ctx.R2 = 1;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L3;
                        }
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint v6 = ctx.R0;
                    // Any byte other than 234 gets a second compare against 235, and any value
                    // other than that goes to the inventory branch at L4.
                    uint v7 = 235;
                    uint v12 = v6 - v7;
                    ctx.N = (int)(v12) < 0;
                    ctx.Z = v12 == 0;
                    ctx.C = v6 >= v7;
                    ctx.V = (((v6) ^ (v7)) & ((v6) ^ (v12))) >> 31 != 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L4;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                ctx.R0 = 16;
                // For 235, 16 is stored at offset 8 in the same way, using R1 still set by the
                // load above; the GetScriptVarArrayValue lookup then repeats with R2 = 0 instead
                // of 1.
                Memory.Write32(ctx.R1 + 8, ctx.R0);
                ctx.R0 = 0;
                ctx.R1 = 71;
                {
                    uint v13 = 0;
                    ctx.N = (int)(v13) < 0;
                    ctx.Z = v13 == 0;
                    ctx.R2 = v13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134330641;
                    Funcs.GetScriptVarArrayValue(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330640)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint v14 = ctx.R0;
                    uint v16 = 0;
                    uint v27 = v14 - v16;
                    ctx.Z = v27 == 0;
                    ctx.C = v14 >= v16;
                    ctx.V = (((v14 ^ v16) & (v14 ^ v27))) >> 31 != 0;
                    // Zero goes to L2, which leads to SetScriptVarArrayValue(0, 71, 0, 1); a
                    // non-zero answer falls into L1.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L2;
                    }
                }
            L1:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // L1 computes 250 << 2 = 1000 as the AddToTeamMoney argument. C takes bit 30 of
                // the old value, the last bit shifted out, which is 0 for 250.
                ctx.R0 = 250;
                {
                    uint v19 = ctx.R0 << 2;
                    ctx.N = (int)(v19) < 0;
                    ctx.Z = v19 == 0;
                    ctx.C = (ctx.R0 & (1U << 30)) != 0;
                    ctx.R0 = v19;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134330653;
                    Funcs.AddToTeamMoney(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330652)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        // After the money call, sub_801B748 receives 4, while the L3 path passes
                        // 3, so the two outcomes of the script-variable test report different
                        // values.
                        uint v18 = 4;
                        ctx.N = (int)(v18) < 0;
                        ctx.Z = v18 == 0;
                        ctx.R0 = v18;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134330659;
                        Funcs.sub_801B748(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330658)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L24;
                    }
                }
            L2:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // L2 loads R0–R2 for the 235 case and falls into L3. The 234 case jumps to L3 with
                // R2 = 1 already set.
                ctx.R0 = 0;
                ctx.R1 = 71;
                ctx.R2 = 0;
            L3:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // L3 is shared by both cases: it adds R3 = 1 and calls SetScriptVarArrayValue
                    // with whatever R0–R2 the incoming path prepared.
                    uint v20 = 1;
                    ctx.N = (int)(v20) < 0;
                    ctx.Z = v20 == 0;
                    ctx.R3 = v20;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134330673;
                    Funcs.SetScriptVarArrayValue(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330672)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint v21 = 3;
                        ctx.N = (int)(v21) < 0;
                        ctx.Z = v21 == 0;
                        ctx.R0 = v21;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134330679;
                        Funcs.sub_801B748(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330678)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L24;
                    }
                }
            L4:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134330685;
                // L4 gets a count in R0 from GetNumberOfFilledInventorySlots.
                Funcs.GetNumberOfFilledInventorySlots(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330684)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint v4 = ctx.R0;
                    uint v5 = 19;
                    uint v6 = v4 - v5;
                    ctx.N = (int)(v6) < 0;
                    ctx.Z = v6 == 0;
                    ctx.C = v4 >= v5;
                    ctx.V = (((v4) ^ (v5)) & ((v4) ^ (v6))) >> 31 != 0;
                    // In a signed compare with 19, "Z || N != V" means the count is <= 19, which
                    // leaves this block for the AddItemToInventory path; 20 or more takes the else
                    // branch. For example, 19 sets Z, and 20 leaves N and V both clear, so it
                    // takes the else branch.
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                        // Passes the offset-18 byte of the structure to IsNotMoneyOrUsedTMItem.
                        ctx.R0 = Loads.Word(ctx.R4, 4034261109);
                        ctx.R0 = Memory.Read8(ctx.R0 + 18, 4260298222);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134330697;
                        Funcs.IsNotMoneyOrUsedTMItem(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330696)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Shifting left by 24 keeps only the low byte of the result, so Z tests
                        // that byte alone. Zero skips to the path that stores 6.
                        ctx.R0 = ctx.R0 << 24;
                        {
                            uint v0 = ctx.R0;
                            ctx.Z = v0 == 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(5, 2, 3, 4, 3);
                                // Computes R3 = (word at 33797216) + 80 + 2 × the offset-18 byte,
                                // the address of a halfword in a table indexed by that byte; for
                                // example, byte 5 gives base + 80 + 10.
                                ctx.R0 = 33797216;
                                ctx.R1 = Loads.Word(ctx.R0, 2089843856);
                                ctx.R2 = Loads.Word(ctx.R4, 4194368);
                                ctx.R0 = Memory.Read8(ctx.R2 + 18, 827339088);
                                ctx.R0 = ctx.R0 << 1;
                                ctx.R1 = ctx.R1 + 80;
                                ctx.R3 = ctx.R1 + ctx.R0;
                                ctx.R1 = Loads.Halfword(ctx.R3, 403249161);
                                ctx.R0 = Memory.Read8(ctx.R2 + 12, 1208240132);
                                // Adds the offset-12 byte of the structure to that halfword, and
                                // the sum is then compared with 999.
                                ctx.R1 = ctx.R1 + ctx.R0;
                                ctx.R0 = 999;
                                {
                                    uint v1 = ctx.R1;
                                    uint v2 = ctx.R0;
                                    uint v3 = v1 - v2;
                                    ctx.N = (int)(v3) < 0;
                                    ctx.Z = v3 == 0;
                                    ctx.C = v1 >= v2;
                                    ctx.V = (((v1) ^ (v2)) & ((v1) ^ (v3))) >> 31 != 0;
                                    // A signed result <= 999 is stored at L5. For example, 995 + 3
                                    // = 998 is stored and state 5 follows, while 998 + 5 = 1003
                                    // leaves the halfword unchanged and state 6 follows.
                                    if (ctx.Z || ctx.N != ctx.V) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto L5;
                                    }
                                }
                            }
                        }
                        // Reached when the low-byte test was zero or the sum exceeded 999: nothing
                        // is written to the halfword table, and 6 goes to offset 8 through L6.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R1 = Loads.Word(ctx.R4, 3759595542);
                        ctx.R0 = 6;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L6;
                    L5:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                        // L5 writes only the low 16 bits of the sum back into the same halfword,
                        // then plays sound 203 and selects 5 for offset 8.
                        Memory.Write16(ctx.R3, (ushort)ctx.R1);
                        {
                            uint v3 = 203;
                            ctx.N = (int)(v3) < 0;
                            ctx.Z = v3 == 0;
                            ctx.R0 = v3;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134330753;
                            Funcs.PlaySound(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330752)) {
                                return;
                            }
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R1 = Loads.Word(ctx.R4, 3758809098);
                        ctx.R0 = 5;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L6;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // With 19 or fewer filled slots, AddItemToInventory receives the structure pointer
                // plus 16. FillInventoryGaps and PlaySound(203) follow, and 16 is the value for
                // offset 8.
                ctx.R0 = Loads.Word(ctx.R4, 4034261109);
                {
                    uint v1 = ctx.R0;
                    uint v2 = 16;
                    uint v3 = v1 + v2;
                    ctx.N = (int)(v3) < 0;
                    ctx.Z = v3 == 0;
                    ctx.C = v3 < v1;
                    ctx.V = (((v1) ^ (v3)) & ((v2) ^ (v3))) >> 31 != 0;
                    ctx.R0 = v3;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134330767;
                Funcs.AddItemToInventory(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330766)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134330771;
                Funcs.FillInventoryGaps(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330770)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint v4 = 203;
                    ctx.N = (int)(v4) < 0;
                    ctx.Z = v4 == 0;
                    ctx.R0 = v4;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134330777;
                    Funcs.PlaySound(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330776)) {
                        return;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // R1 is the structure pointer again, read through R4, and R0 is the value L6 will
                // store.
                ctx.R1 = Loads.Word(ctx.R4, 1619550344);
                ctx.R0 = 16;
            L6:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
                // L6 stores R0, which is 5, 6 or 16 depending on the path, at offset 8 of the
                // structure.
                Memory.Write32(ctx.R1 + 8, ctx.R0);
                ctx.R0 = 33796660;
                // Reads the word at offset 0 of the structure. Exactly 1 makes this method pass 2
                // to sub_801B748, and any other value makes it pass 1; both paths then exit.
                ctx.R0 = Loads.Word(ctx.R0, 671164417);
                ctx.R0 = Loads.Word(ctx.R0, 3506819333);
                {
                    uint v24 = ctx.R0;
                    uint v25 = 1;
                    uint v26 = v24 - v25;
                    ctx.Z = v26 == 0;
                    ctx.C = v24 >= v25;
                    ctx.V = (((v24 ^ v25) & (v24 ^ v26))) >> 31 != 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint v27 = 2;
                        ctx.N = (int)(v27) < 0;
                        ctx.Z = v27 == 0;
                        ctx.R0 = v27;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134330799;
                        Funcs.sub_801B748(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330798)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L24;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint v26 = 1;
                    ctx.N = (int)(v26) < 0;
                    ctx.Z = v26 == 0;
                    ctx.R0 = v26;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134330811;
                    Funcs.sub_801B748(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330810)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L24;
                }
            L7:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint v23 = 0;
                    ctx.N = (int)(v23) < 0;
                    ctx.Z = v23 == 0;
                    ctx.R0 = v23;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134330819;
                    // L7 calls GetUnitSum_808D544 with R0 = 0 and picks one of two R0 values for
                    // the shared dialogue call at L22.
                    Funcs.GetUnitSum_808D544(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330818)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint v6 = ctx.R0;
                        uint v8 = 1;
                        uint v9 = v6 - v8;
                        ctx.N = (int)(v9) < 0;
                        ctx.Z = v9 == 0;
                        ctx.C = v6 >= v8;
                        ctx.V = (((v6) ^ (v8)) & ((v6) ^ (v9))) >> 31 != 0;
                        // In a signed compare with 1, "!Z && N == V" means the result is > 1,
                        // which selects 135117520; 1 or less, including negative results, selects
                        // 135117472. For example, 2 selects 135117520 and 0 selects 135117472.
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R0 = 135117472;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L22;
                        }
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 135117520;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L22;
            L8:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                // L8 and L10 only choose a fixed R0 and continue at L22.
                ctx.R0 = 135117576;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L22;
            L9:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint v6 = 212;
                    ctx.N = (int)(v6) < 0;
                    ctx.Z = v6 == 0;
                    ctx.R0 = v6;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134330855;
                    // L9 plays sound 212 before the same dialogue call.
                    Funcs.PlaySound(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330854)) {
                        return;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 135117624;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L22;
            L10:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 135117724;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L22;
            L11:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
                ctx.R1 = Loads.Word(ctx.R4, 1619550344);
                ctx.R0 = 16;
                // L11, L20, L21 and L23 each store 16 at offset 8 of the structure before opening
                // their dialogue, as the 234 and 235 branches do.
                Memory.Write32(ctx.R1 + 8, ctx.R0);
                ctx.R0 = 135117864;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L22;
            L12:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134330893;
                // L12 calls sub_801BB20, then prepares CreateMenuDialogueBoxAndPortrait with R0 =
                // 135117920, R1 = 0, R2 = 4 and R3 = structure pointer + 204.
                Funcs.sub_801BB20(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330892)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 4, 3, 5, 1);
                ctx.R0 = 135117920;
                ctx.R1 = 33796660;
                ctx.R3 = Loads.Word(ctx.R1, 570434048);
                {
                    uint v9 = ctx.R3;
                    uint v11 = 204;
                    uint v30 = v9 + v11;
                    // This add updates only C and V; N and Z keep their earlier values.
                    ctx.C = v30 < v9;
                    ctx.V = (((v9) ^ (v30)) & ((v11) ^ (v30))) >> 31 != 0;
                    ctx.R3 = v30;
                }
                ctx.R2 = 0;
                // Fills the five reserved stack words with 0, 4, 0, 0, 0 before the call; R2 is
                // reused as the zero source before it is set to 4.
                Memory.Write32(ctx.R13, ctx.R2);
                ctx.R1 = 4;
                Memory.Write32(ctx.R13 + 4, ctx.R1);
                Memory.Write32(ctx.R13 + 8, ctx.R2);
                Memory.Write32(ctx.R13 + 12, ctx.R2);
                Memory.Write32(ctx.R13 + 16, ctx.R2);
                ctx.R1 = 0;
                {
                    uint v28 = 4;
                    ctx.N = (int)(v28) < 0;
                    ctx.Z = v28 == 0;
                    ctx.R2 = v28;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134330923;
                    Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330922)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L24;
                }
            L13:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134330937;
                // L13 follows the same pattern as L12 but calls sub_801BC24 first and uses R0 =
                // 135117976 and R2 = 3; the five stack words are the same.
                Funcs.sub_801BC24(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330936)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 4, 3, 5, 1);
                ctx.R0 = 135117976;
                ctx.R1 = 33796660;
                ctx.R3 = Loads.Word(ctx.R1, 570434048);
                {
                    uint v28 = ctx.R3;
                    uint v29 = 204;
                    uint v31 = v28 + v29;
                    ctx.C = v31 < v28;
                    ctx.V = (((v28) ^ (v31)) & ((v29) ^ (v31))) >> 31 != 0;
                    ctx.R3 = v31;
                }
                ctx.R2 = 0;
                Memory.Write32(ctx.R13, ctx.R2);
                ctx.R1 = 4;
                Memory.Write32(ctx.R13 + 4, ctx.R1);
                Memory.Write32(ctx.R13 + 8, ctx.R2);
                Memory.Write32(ctx.R13 + 12, ctx.R2);
                Memory.Write32(ctx.R13 + 16, ctx.R2);
                ctx.R1 = 0;
                {
                    uint v30 = 3;
                    ctx.N = (int)(v30) < 0;
                    ctx.Z = v30 == 0;
                    ctx.R2 = v30;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134330967;
                    Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330966)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L24;
                }
            L14:
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R0 = 1;
                ctx.R1 = 3;
                ctx.R2 = 0;
                {
                    uint v32 = 10;
                    ctx.N = (int)(v32) < 0;
                    ctx.Z = v32 == 0;
                    ctx.R3 = v32;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134330989;
                    // L14 calls sub_801A5D8 with R0–R3 = 1, 3, 0, 10 and exits.
                    Funcs.sub_801A5D8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330988)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L24;
                }
            L15:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint v33 = 1;
                    ctx.N = (int)(v33) < 0;
                    ctx.Z = v33 == 0;
                    ctx.R0 = v33;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134330997;
                    // L15 calls sub_801A8D0 with R0 = 1 and exits.
                    Funcs.sub_801A8D0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330996)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L24;
                }
            L16:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134331003;
                Funcs.sub_801A9E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331002)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 2, 2);
                ctx.R0 = 33796660;
                // L16, after sub_801A9E0, passes structure + 40 in R0, structure + 204 in R1 and
                // the word at structure + 200 in the first stack slot. It then joins L19 with R2 =
                // 2 for the second slot.
                ctx.R2 = Loads.Word(ctx.R0, 807940136);
                ctx.R0 = ctx.R2;
                ctx.R0 = ctx.R0 + 40;
                ctx.R1 = ctx.R2;
                ctx.R1 = ctx.R1 + 204;
                {
                    uint v34 = ctx.R2;
                    uint v35 = 200;
                    uint v36 = v34 + v35;
                    ctx.C = v36 < v34;
                    ctx.V = (((v34) ^ (v36)) & ((v35) ^ (v36))) >> 31 != 0;
                    ctx.R2 = v36;
                }
                ctx.R2 = Loads.Word(ctx.R2, 570565122);
                Memory.Write32(ctx.R13, ctx.R2);
                ctx.R2 = 2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L19;
            L17:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // L17 passes structure + 32 to InitItemDescriptionWindow and exits.
                ctx.R0 = Loads.Word(ctx.R4, 4160747519);
                {
                    uint v34 = ctx.R0;
                    uint v35 = 32;
                    uint v36 = v34 + v35;
                    ctx.N = (int)(v36) < 0;
                    ctx.Z = v36 == 0;
                    ctx.C = v36 < v34;
                    ctx.V = (((v34) ^ (v36)) & ((v35) ^ (v36))) >> 31 != 0;
                    ctx.R0 = v36;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134331037;
                Funcs.InitItemDescriptionWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331036)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L24;
            L18:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134331043;
                Funcs.sub_801A9E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331042)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // L18 also starts with sub_801A9E0, then sets R4 to 33796660 again and calls
                // sub_8012EA4 with structure + 40 and R1 = 0.
                ctx.R4 = 33796660;
                ctx.R0 = Loads.Word(ctx.R4, 553656576);
                {
                    uint v37 = ctx.R0;
                    uint v38 = 40;
                    uint v39 = v37 + v38;
                    ctx.C = v39 < v37;
                    ctx.V = (((v37) ^ (v39)) & ((v38) ^ (v39))) >> 31 != 0;
                    ctx.R0 = v39;
                }
                {
                    uint v40 = 0;
                    ctx.N = (int)(v40) < 0;
                    ctx.Z = v40 == 0;
                    ctx.R1 = v40;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134331055;
                    Funcs.sub_8012EA4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331054)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134331059;
                // Next comes sub_801BC24, as in L13, before the structure pointer is read again
                // through R4.
                Funcs.sub_801BC24(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331058)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                // Sets up sub_8012D60 with R0 = structure + 120 and R1 = structure + 204, puts 3
                // in the first stack slot, and uses R2 = 1 for the second slot.
                ctx.R1 = Loads.Word(ctx.R4, 813183096);
                ctx.R0 = ctx.R1;
                ctx.R0 = ctx.R0 + 120;
                {
                    uint v40 = ctx.R1;
                    uint v41 = 204;
                    uint v42 = v40 + v41;
                    ctx.C = v42 < v40;
                    ctx.V = (((v40) ^ (v42)) & ((v41) ^ (v42))) >> 31 != 0;
                    ctx.R1 = v42;
                }
                ctx.R2 = 3;
                Memory.Write32(ctx.R13, ctx.R2);
                ctx.R2 = 1;
            L19:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // L19 is shared by L16 and L18. It stores R2 in the second stack slot, clears R2
                // and R3, and calls sub_8012D60; the incoming path has already written the first
                // slot.
                Memory.Write32(ctx.R13 + 4, ctx.R2);
                ctx.R2 = 0;
                {
                    uint v33 = 0;
                    ctx.N = (int)(v33) < 0;
                    ctx.Z = v33 == 0;
                    ctx.R3 = v33;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134331083;
                    Funcs.sub_8012D60(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331082)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L24;
                }
            L20:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
                ctx.R1 = Loads.Word(ctx.R4, 1619550344);
                ctx.R0 = 16;
                Memory.Write32(ctx.R1 + 8, ctx.R0);
                ctx.R0 = 135118020;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L22;
            L21:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
                ctx.R1 = Loads.Word(ctx.R4, 1619550344);
                ctx.R0 = 16;
                Memory.Write32(ctx.R1 + 8, ctx.R0);
                ctx.R0 = 135118056;
            L22:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // L22 is shared by the simple dialogue cases: R0 holds the case's value, R1 = R2 =
                // 0 and R3 = 257 for CreateDialogueBoxAndPortrait.
                ctx.R3 = 257;
                ctx.R1 = 0;
                {
                    uint v44 = 0;
                    ctx.N = (int)(v44) < 0;
                    ctx.Z = v44 == 0;
                    ctx.R2 = v44;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134331123;
                    Funcs.CreateDialogueBoxAndPortrait(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331122)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L24;
                }
            L23:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 3, 2, 2, 1);
                // L23 repeats the store and the dialogue call itself instead of jumping to L22,
                // then falls straight into the exit.
                ctx.R1 = Loads.Word(ctx.R4, 1619550344);
                ctx.R0 = 16;
                Memory.Write32(ctx.R1 + 8, ctx.R0);
                ctx.R0 = 135118116;
                ctx.R3 = 257;
                ctx.R1 = 0;
                {
                    uint v45 = 0;
                    ctx.N = (int)(v45) < 0;
                    ctx.Z = v45 == 0;
                    ctx.R2 = v45;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134331151;
                    Funcs.CreateDialogueBoxAndPortrait(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331150)) {
                        return;
                    }
                }
            L24:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // L24 is the single exit. It releases the 20-byte area, then pops R4 and the saved
                // return address, leaving R13 at its entry value.
                ctx.R13 = ctx.R13 + 20;
                {
                    uint v46 = ctx.R13;
                    uint v47 = v46;
                    ctx.R4 = Memory.Read32(v47, 1191200512);
                    ctx.R13 = v46 + 4;
                    uint v48 = ctx.R13;
                    uint v49 = v48;
                    // The second word, the pushed R14, is loaded into R0, which then holds the
                    // jump target.
                    ctx.R0 = Memory.Read32(v49, 0);
                    ctx.R13 = v48 + 4;
                    {
                        uint v43 = ctx.R0;
                        // Charges the cost of the return jump, with bit 0 of the target passed as
                        // a flag.
                        Scheduler.Cycles += CPUTiming.JumpCycles(v43, (v43 & 1) != 0);
                        // A target equal to the entry return address needs no work: the method
                        // simply returns to its C# caller.
                        if ((v43 & 0xFFFFFFFE) != v17) {
                            // The unsigned difference catches only targets from 134330486 up to
                            // 682 bytes past it, this method's own range, and those throw. A
                            // target below the base wraps to a large value and goes to
                            // IndirectJump; for example, 134330500 − 134330486 = 14 throws.
                            if (((v43 & 0xFFFFFFFE) - (uint)134330486) < 682) {
                                throw Recomp.JumpError("sub_801B874", 134331156, v43);
                            }
                            Recomp.IndirectJump(ctx, v43);
                        }
                    }
                }
            }
        }
    }
}
#pragma warning restore CS8981, IDE1006
#pragma warning restore CS8600, CS8602, CS8603, CS8625
