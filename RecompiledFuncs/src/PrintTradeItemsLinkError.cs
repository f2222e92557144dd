/*
 * Thumb routines are modelled as C# methods over a RecompContext that holds the registers and
 * flags, with a stack kept in emulated Memory. Each method charges its instruction timing to the
 * global Cycles counter and services scheduler events once Cycles reaches NextEvent. It saves
 * registers with a push, does the register and flag arithmetic shown in each instruction comment,
 * and calls other Funcs with R14 set to an odd return address. After every call it returns at once
 * if an unwind is active and cannot resume here. Several routines read a base pointer from the
 * word at 0x0203B358, and sub_8036F74 calls sub_8036ECC before sub_8036F30, which reads the field
 * at offset 40 that sub_8036ECC writes.
 */
using LibRecomp;
using AGBModern;
using static AGBModern.Scheduler;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// R0 selects a case: values above 15 take the fallback call, and 0 to 15 index a
            /// four-byte table at 0x08036E2C whose entries are branch targets. Most targets load an
            /// address into R0 and call CreateDialogueBoxAndPortrait; one target takes the fallback
            /// call instead, and one skips both calls.
            /// </summary>
            public static void PrintTradeItemsLinkError(RecompContext ctx)
            {
                // The entry return address with the Thumb bit cleared is kept so the epilogue can
                // tell a plain return to this caller from a jump elsewhere.
                uint RecompBase_LR = ctx.R14 & 0xFFFFFFFE;

                // The first block's fetch cost is charged before the scheduler check, so pending
                // events run before any of this routine's effects.
                Cycles += ROMFetch(1, 1, 1, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);

                {
                    // push {lr}
                    uint sp = ctx.R13;
                    // LR is stored below the current stack pointer before R13 is lowered, which
                    // gives a full-descending stack one word deeper.
                    Memory.Write32(sp - 4, ctx.R14);
                    ctx.R13 = sp - 4;
                }
                // cmp r0, #15
                {
                    // The compare subtracts 15 and sets Z, C and V only; C is true when there is
                    // no borrow (value >= 15), and V is the signed overflow of value minus 15.
                    uint value = ctx.R0;
                    uint diff = value - 15;
                    ctx.Z = diff == 0;
                    ctx.C = value >= 15;
                    ctx.V = (int)((value ^ 15u) & (value ^ diff)) < 0;
                }
                // This records whether the epilogue must first run the fallback dialogue call; it
                // is set either by the range check or by one jump-table target.
                bool showFallback;
                // C set with Z clear means R0 is above 15 unsigned. For example, R0 = 20 gives
                // diff 5, C true and Z false, so it takes the fallback; R0 = 15 gives Z true and
                // uses table entry 15.
                if (ctx.C && !ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    showFallback = true;
                }
                else
                {
                    // The table path: the index is scaled by 4 and added to the table base, and
                    // the word loaded from there picks the case below.
                    Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
                    // lsls r0, r0, #2
                    ctx.R0 = ctx.R0 << 2;
                    // jump table
                    ctx.R1 = 0x08036E2C;
                    {
                        // For example, R0 = 3 is shifted to 12, and 12 + 0x08036E2C gives
                        // 0x08036E38, the address of entry 3. The flags are set as adds sets them,
                        // even though only R0 is used afterwards.
                        uint index = ctx.R0;
                        uint table = ctx.R1;
                        uint sum = index + table;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0;
                        ctx.C = sum < index;
                        ctx.V = (int)((index ^ sum) & (table ^ sum)) < 0;
                        ctx.R0 = sum;
                    }
                    // The loaded word is a code address and may carry bit 0 set as a Thumb marker.
                    ctx.R0 = Loads.Word(ctx.R0, 1848405548u);
                    uint jumpValue = ctx.R0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);

                    showFallback = false;
                    bool showSelected = true;
                    // Bit 0 is cleared before matching, so a target with or without the Thumb bit
                    // selects the same case.
                    switch (jumpValue & 0xFFFFFFFE)
                    {
                        // The first seven cases only pick the address handed to
                        // CreateDialogueBoxAndPortrait in R0. The value 0x080E6378 appears in
                        // three of them and again in the fallback.
                        case 0x08036E6C:
                            Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                            ctx.R0 = 0x080E6378;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x08036E74:
                            Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                            ctx.R0 = 0x080E639C;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x08036E7C:
                            Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                            ctx.R0 = 0x080E63F8;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x08036E84:
                            Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                            ctx.R0 = 0x080E6448;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x08036E8C:
                            Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                            ctx.R0 = 0x080E6378;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x08036E94:
                            Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                            ctx.R0 = 0x080E6378;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x08036E9C:
                            // This case has a smaller fetch cost and no trailing ROMFetch, unlike
                            // the six cases above it.
                            Cycles += 1 + ROMFetch(1, 1, 0, 0, 1);
                            ctx.R0 = 0x080E64AC;
                            break;
                        case 0x08036EB4:
                            // This target skips the selected call and sends control to the
                            // fallback call with its fixed R0.
                            showSelected = false;
                            showFallback = true;
                            break;
                        case 0x08036EC0:
                            // This target skips both dialogue calls and goes straight to the
                            // epilogue.
                            showSelected = false;
                            break;
                        default:
                            // A table word that matches no known target cannot be followed, so the
                            // routine stops with a SwitchError that carries the routine name, an
                            // address and the value that was read.
                            throw SwitchError("PrintTradeItemsLinkError", 0x08036E26, jumpValue);
                    }

                    // CreateDialogueBoxAndPortrait gets R0 from the chosen case, R1 = 0, R2 = 0
                    // and R3 = 0x101. The movs r2, #0 clears N and sets Z but leaves C and V as
                    // they were.
                    if (showSelected)
                    {
                        Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                        ctx.R3 = 0x101;
                        ctx.R1 = (uint)0;
                        // movs r2, #0
                        ctx.N = false;
                        ctx.Z = true;
                        ctx.R2 = (uint)0;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // R14 is set to the odd return address in Thumb form. When an unwind is in
                        // progress and TryResumeAt cannot resume at the even address, the method
                        // returns at once, leaving its pushed LR on the stack.
                        ctx.R14 = 0x08036EA9;
                        Funcs.CreateDialogueBoxAndPortrait(ctx);
                        if (IsUnwinding && !TryResumeAt(0x08036EA8)) return;
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }

                // Reached when R0 was above 15 or the table gave the 0x08036EB4 target. It makes
                // the same call with the fixed address 0x080E6378.
                if (showFallback)
                {
                    Cycles += 2 + ROMFetch(5, 2, 1, 1, 1);
                    ctx.R0 = 0x080E6378;
                    ctx.R3 = 0x101;
                    ctx.R1 = (uint)0;
                    // movs r2, #0
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R2 = (uint)0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08036EC1;
                    Funcs.CreateDialogueBoxAndPortrait(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08036EC0)) return;
                }

                // Every path joins here: the saved LR is popped into R0 and branched to, so R0
                // holds the return address rather than any result from a callee.
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                // pop {r0}
                uint popSP = ctx.R13;
                ctx.R0 = Memory.Read32(popSP, 1668834168u);
                ctx.R13 = popSP + 4;
                // bx r0
                uint lr = ctx.R0;
                // The jump cost depends on the target and on whether bit 0 asks for Thumb state.
                Cycles += JumpCycles(lr, (lr & 1) != 0);
                // When the popped address matches the entry LR, the method simply returns to its
                // C# caller. Otherwise the target is checked against this routine's own span
                // before IndirectJump dispatches it.
                if ((lr & 0xFFFFFFFE) != RecompBase_LR)
                {
                    // The unsigned subtraction makes addresses below 0x08036E1A wrap to large
                    // values, so only targets from 0x08036E1A up to 178 bytes past it throw. For
                    // example, 0x08036E20 gives 6 and throws, while 0x08000001 wraps and is
                    // dispatched.
                    if ((lr & 0xFFFFFFFE) - 0x08036E1A < 178)
                        throw JumpError("PrintTradeItemsLinkError", 0x08036EC2, lr);

                    IndirectJump(ctx, lr);
                }
            }

            /// <summary>
            /// Takes an index in R0 and a value in R1 and fills fields of the block P pointed to by
            /// the word at 0x0203B358: offset 36 = 3, offsets 24 and 28 = 1, offset 32 = R1, offset
            /// 48 = 44, offset 52 = 18, offset 40 = R0, and offset 44 = P + R0*24 + 388. It then
            /// calls sub_8013AA0 on P+20, copies 24 bytes from 0x080E6174 to that computed slot,
            /// calls ResetUnusedInputStruct, and shows windows at P+388.
            /// </summary>
            public static void sub_8036ECC(RecompContext ctx)
            {
                uint RecompBase_LR = ctx.R14 & 0xFFFFFFFE;

                Cycles += 2 + ROMFetch(9, 7, 7, 4, 1);
                if (Cycles >= NextEvent) HandleEvents(ctx);

                {
                    // push {r4-r6, lr}
                    uint sp = ctx.R13;
                    // R4, R5, R6 and LR are written at ascending addresses from the new stack top,
                    // matching the order the epilogue pops them. SequentialSaving credits back the
                    // cost of the burst access.
                    uint start = sp - 16;
                    Memory.Write32(start, ctx.R4);
                    Memory.Write32(start + 4, ctx.R5);
                    Memory.Write32(start + 8, ctx.R6);
                    Memory.Write32(start + 12, ctx.R14);
                    Cycles -= SequentialSaving(start, 4);
                    ctx.R13 = sp - 16;
                }
                // adds r3, r0, #0
                ctx.R3 = ctx.R0;
                // R6 keeps the address of the pointer word, and R4 and R5 keep the computed
                // offsets, so all three are reused after each call; this is why they are saved on
                // entry.
                ctx.R6 = 0x0203B358;
                // ldr r0, [r6]
                ctx.R0 = Loads.Word(ctx.R6, 1648517698u);
                // movs r2, #3
                ctx.R2 = (uint)3;
                // str r2, [r0, #36]
                Memory.Write32(ctx.R0 + 36, ctx.R2);
                // movs r2, #1
                ctx.R2 = (uint)1;
                // str r2, [r0, #24]
                Memory.Write32(ctx.R0 + 24, ctx.R2);
                // str r2, [r0, #28]
                Memory.Write32(ctx.R0 + 28, ctx.R2);
                // str r1, [r0, #32]
                Memory.Write32(ctx.R0 + 32, ctx.R1);
                // movs r1, #44
                ctx.R1 = (uint)44;
                // str r1, [r0, #48]
                Memory.Write32(ctx.R0 + 48, ctx.R1);
                // movs r1, #18
                ctx.R1 = (uint)18;
                // str r1, [r0, #52]
                Memory.Write32(ctx.R0 + 52, ctx.R1);
                // str r3, [r0, #40]
                Memory.Write32(ctx.R0 + 40, ctx.R3);
                // lsls r4, r3, #1
                ctx.R4 = ctx.R3 << 1;
                // adds r4, r4, r3
                ctx.R4 = ctx.R4 + ctx.R3;
                // lsls r4, r4, #3
                ctx.R4 = ctx.R4 << 3;
                // movs r5, #194
                ctx.R5 = (uint)194;
                // lsls r5, r5, #1
                ctx.R5 = ctx.R5 << 1;
                // adds r1, r4, r5
                ctx.R1 = ctx.R4 + ctx.R5;
                // adds r1, r0, r1
                ctx.R1 = ctx.R0 + ctx.R1;
                // str r1, [r0, #44]
                Memory.Write32(ctx.R0 + 44, ctx.R1);
                // adds r0, #20
                {
                    // The adds form sets all four flags; R0 = P + 20 is the argument passed to
                    // sub_8013AA0.
                    uint value = ctx.R0;
                    uint sum = value + 20;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0;
                    ctx.C = sum < value;
                    ctx.V = (int)((value ^ sum) & (20u ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                // bl sub_8013AA0
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08036F01;
                Funcs.sub_8013AA0(ctx);
                if (IsUnwinding && !TryResumeAt(0x08036F00)) return;
                // P is reloaded through R6 after the call, since R0 to R3 do not survive it. R1 =
                // P + R4 + R5 is the same slot that was stored at offset 44 if the pointer word
                // did not change.
                Cycles += 4 + ROMFetch(2, 1, 3, 4, 2);
                // ldr r1, [r6]
                ctx.R1 = Loads.Word(ctx.R6, 424221001u);
                // adds r1, r1, r4
                ctx.R1 = ctx.R1 + ctx.R4;
                // adds r1, r1, r5
                {
                    uint value = ctx.R1;
                    uint addend = ctx.R5;
                    uint sum = value + addend;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0;
                    ctx.C = sum < value;
                    ctx.V = (int)((value ^ sum) & (addend ^ sum)) < 0;
                    ctx.R1 = sum;
                }
                // 0x080E6174 is the source of a 24-byte copy, made as two rounds of a three-word
                // ldm and stm. The 24 bytes match the R0*24 stride, so one call fills exactly one
                // slot.
                ctx.R0 = 0x080E6174;
                {
                    // ldm r0!, {r2, r3, r4}
                    uint source = ctx.R0;
                    // The three words are read from consecutive addresses. Writeback then advances
                    // R0 by 12 so the next ldm continues where this one stopped.
                    ctx.R2 = Memory.Read32(source, 3357329436u);
                    ctx.R3 = Memory.Read32(source + 4, 3357329436u);
                    ctx.R4 = Memory.Read32(source + 8, 3357329436u);
                    Cycles -= SequentialSaving(source, 3);
                    ctx.R0 = source + 12;
                }
                {
                    // stm r1!, {r2, r3, r4}
                    uint target = ctx.R1;
                    // The stores mirror the loads. R1 advances by 12, so the second stm writes
                    // bytes 12 to 23 of the slot.
                    Memory.Write32(target, ctx.R2);
                    Memory.Write32(target + 4, ctx.R3);
                    Memory.Write32(target + 8, ctx.R4);
                    Cycles -= SequentialSaving(target, 3);
                    ctx.R1 = target + 12;
                }
                {
                    // ldm r0!, {r2, r3, r4}
                    uint source = ctx.R0;
                    ctx.R2 = Memory.Read32(source, 4157470669u);
                    ctx.R3 = Memory.Read32(source + 4, 4157470669u);
                    ctx.R4 = Memory.Read32(source + 8, 4157470669u);
                    Cycles -= SequentialSaving(source, 3);
                    ctx.R0 = source + 12;
                }
                {
                    // stm r1!, {r2, r3, r4}
                    uint target = ctx.R1;
                    Memory.Write32(target, ctx.R2);
                    Memory.Write32(target + 4, ctx.R3);
                    Memory.Write32(target + 8, ctx.R4);
                    Cycles -= SequentialSaving(target, 3);
                    ctx.R1 = target + 12;
                }
                // bl ResetUnusedInputStruct
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08036F15;
                Funcs.ResetUnusedInputStruct(ctx);
                if (IsUnwinding && !TryResumeAt(0x08036F14)) return;
                Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                // ldr r0, [r6]
                ctx.R0 = Loads.Word(ctx.R6, 553722113u);
                // add r0, r5
                {
                    // This add form updates only C and V here; R0 becomes P + 388, the first
                    // argument to ShowWindows.
                    uint value = ctx.R0;
                    uint addend = ctx.R5;
                    uint sum = value + addend;
                    ctx.C = sum < value;
                    ctx.V = (int)((value ^ sum) & (addend ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                // movs r1, #1
                ctx.R1 = (uint)1;
                // movs r2, #1
                ctx.N = false;
                ctx.Z = false;
                ctx.R2 = (uint)1;
                // bl ShowWindows
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08036F21;
                Funcs.ShowWindows(ctx);
                if (IsUnwinding && !TryResumeAt(0x08036F20)) return;
                Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                {
                    // pop {r4-r6}
                    uint sp = ctx.R13;
                    // The caller's R4 to R6 are restored from the three words at the stack top
                    // before the saved LR word is popped.
                    ctx.R4 = Memory.Read32(sp, 1191200512u);
                    ctx.R5 = Memory.Read32(sp + 4, 1191200512u);
                    ctx.R6 = Memory.Read32(sp + 8, 1191200512u);
                    Cycles -= SequentialSaving(sp, 3);
                    ctx.R13 = sp + 12;
                }
                // pop {r0}
                uint popSP = ctx.R13;
                ctx.R0 = Memory.Read32(popSP, 0u);
                ctx.R13 = popSP + 4;
                // bx r0
                uint lr = ctx.R0;
                Cycles += JumpCycles(lr, (lr & 1) != 0);
                if ((lr & 0xFFFFFFFE) != RecompBase_LR)
                {
                    // A return address that differs from the entry LR but falls within 98 bytes
                    // from 0x08036ECE is rejected as a jump back into this routine.
                    if ((lr & 0xFFFFFFFE) - 0x08036ECE < 98)
                        throw JumpError("sub_8036ECC", 0x08036F24, lr);

                    IndirectJump(ctx, lr);
                }
            }

            /// <summary>
            /// Reads the field at P+40 into R4 and passes it as R0 to CallPrepareTextbox_8008C54,
            /// sub_80073B8 and sub_80073E0, and as R3 to PrintStringOnWindow. It also calls
            /// sub_8013C68 on P+20 before sub_80073E0.
            /// </summary>
            public static void sub_8036F30(RecompContext ctx)
            {
                uint RecompBase_LR = ctx.R14 & 0xFFFFFFFE;

                Cycles += 3 + ROMFetch(3, 2, 2, 2, 1);
                if (Cycles >= NextEvent) HandleEvents(ctx);

                {
                    // push {r4, r5, lr}
                    uint sp = ctx.R13;
                    uint start = sp - 12;
                    Memory.Write32(start, ctx.R4);
                    Memory.Write32(start + 4, ctx.R5);
                    Memory.Write32(start + 8, ctx.R14);
                    Cycles -= SequentialSaving(start, 3);
                    ctx.R13 = sp - 12;
                }
                // sub sp, #4
                ctx.R13 = ctx.R13 - 4;
                ctx.R5 = 0x0203B358;
                // ldr r0, [r5]
                ctx.R0 = Loads.Word(ctx.R5, 471866400u);
                // ldr r4, [r0, #40]
                ctx.R4 = Loads.Word(ctx.R0 + 40, 4157732817u);
                // adds r0, r4, #0
                ctx.R0 = ctx.R4;
                // Adding zero cannot carry or overflow, so C and V are cleared and N and Z reflect
                // the copied value.
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = false;
                ctx.V = false;
                // bl CallPrepareTextbox_8008C54
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08036F41;
                Funcs.CallPrepareTextbox_8008C54(ctx);
                if (IsUnwinding && !TryResumeAt(0x08036F40)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // adds r0, r4, #0
                ctx.R0 = ctx.R4;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = false;
                ctx.V = false;
                // bl sub_80073B8
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08036F47;
                Funcs.sub_80073B8(ctx);
                if (IsUnwinding && !TryResumeAt(0x08036F46)) return;
                Cycles += 1 + ROMFetch(5, 2, 2, 0, 1);
                // PrintStringOnWindow gets R0 = 2, R1 = 0, R2 = 0x080E6528, R3 = the field from
                // P+40, and the word at [sp] set to 0.
                ctx.R2 = 0x080E6528;
                // movs r0, #0
                ctx.R0 = (uint)0;
                // str r0, [sp]
                Memory.Write32(ctx.R13, ctx.R0);
                // movs r0, #2
                ctx.R0 = (uint)2;
                // movs r1, #0
                ctx.R1 = (uint)0;
                // adds r3, r4, #0
                ctx.R3 = ctx.R4;
                ctx.N = (int)ctx.R3 < 0;
                ctx.Z = ctx.R3 == 0;
                ctx.C = false;
                ctx.V = false;
                // bl PrintStringOnWindow
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08036F57;
                Funcs.PrintStringOnWindow(ctx);
                if (IsUnwinding && !TryResumeAt(0x08036F56)) return;
                // P is reloaded after the calls, and R0 = P + 20 is passed to sub_8013C68.
                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                // ldr r0, [r5]
                ctx.R0 = Loads.Word(ctx.R5, 4158453724u);
                // adds r0, #20
                {
                    uint value = ctx.R0;
                    uint sum = value + 20;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0;
                    ctx.C = sum < value;
                    ctx.V = (int)((value ^ sum) & (20u ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                // bl sub_8013C68
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08036F5F;
                Funcs.sub_8013C68(ctx);
                if (IsUnwinding && !TryResumeAt(0x08036F5E)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // adds r0, r4, #0
                ctx.R0 = ctx.R4;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = false;
                ctx.V = false;
                // bl sub_80073E0
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08036F65;
                Funcs.sub_80073E0(ctx);
                if (IsUnwinding && !TryResumeAt(0x08036F64)) return;
                Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                // add sp, #4
                ctx.R13 = ctx.R13 + 4;
                {
                    // pop {r4, r5}
                    uint sp = ctx.R13;
                    ctx.R4 = Memory.Read32(sp, 1191200512u);
                    ctx.R5 = Memory.Read32(sp + 4, 1191200512u);
                    Cycles -= SequentialSaving(sp, 2);
                    ctx.R13 = sp + 8;
                }
                // pop {r0}
                uint popSP = ctx.R13;
                ctx.R0 = Memory.Read32(popSP, 3008934744u);
                ctx.R13 = popSP + 4;
                // bx r0
                uint lr = ctx.R0;
                Cycles += JumpCycles(lr, (lr & 1) != 0);
                if ((lr & 0xFFFFFFFE) != RecompBase_LR)
                {
                    // Returns that differ from the entry LR and land within 66 bytes from
                    // 0x08036F32 are treated as errors instead of being dispatched.
                    if ((lr & 0xFFFFFFFE) - 0x08036F32 < 66)
                        throw JumpError("sub_8036F30", 0x08036F6A, lr);

                    IndirectJump(ctx, lr);
                }
            }

            /// <summary>
            /// Restores the saved windows at P+388, then reads a halfword from a table based on the
            /// word at 0x0203B460 and passes it with index 2 to sub_8036ECC. It then calls
            /// sub_801CCD8, then sub_8035CF4 on P+68 with 3 and 0, and finally sub_8036F30, which
            /// reads back the 2 that sub_8036ECC stored at P+40.
            /// </summary>
            public static void sub_8036F74(RecompContext ctx)
            {
                uint RecompBase_LR = ctx.R14 & 0xFFFFFFFE;

                Cycles += 2 + ROMFetch(5, 2, 1, 2, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);

                {
                    // push {r4, lr}
                    uint sp = ctx.R13;
                    uint start = sp - 8;
                    Memory.Write32(start, ctx.R4);
                    Memory.Write32(start + 4, ctx.R14);
                    Cycles -= SequentialSaving(start, 2);
                    ctx.R13 = sp - 8;
                }
                // R4 holds the address of the pointer word across all five calls, so P is reloaded
                // after each one.
                ctx.R4 = 0x0203B358;
                // ldr r0, [r4]
                ctx.R0 = Loads.Word(ctx.R4, 4784201u);
                // movs r1, #194
                ctx.R1 = (uint)194;
                // lsls r1, r1, #1
                ctx.R1 = ctx.R1 << 1;
                // adds r0, r0, r1
                {
                    uint value = ctx.R0;
                    uint addend = ctx.R1;
                    uint sum = value + addend;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0;
                    ctx.C = sum < value;
                    ctx.V = (int)((value ^ sum) & (addend ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                // bl RestoreSavedWindows
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08036F85;
                Funcs.RestoreSavedWindows(ctx);
                if (IsUnwinding && !TryResumeAt(0x08036F84)) return;
                Cycles += 6 + ROMFetch(6, 2, 3, 3, 3);
                // The halfword address is W + 80 + 2*b, where W is the word at 0x0203B460 and b is
                // the byte at P+606. For example, b = 3 gives W + 86.
                ctx.R0 = 0x0203B460;
                // ldr r1, [r0]
                ctx.R1 = Loads.Word(ctx.R0, 1242384909u);
                // ldr r0, [r4]
                ctx.R0 = Loads.Word(ctx.R4, 411048064u);
                // ldr r2, =0x0000025e
                ctx.R2 = (uint)606;
                // adds r0, r0, r2
                ctx.R0 = ctx.R0 + ctx.R2;
                // ldrb r0, [r0]
                ctx.R0 = Memory.Read8(ctx.R0, 827339088u);
                // lsls r0, r0, #1
                ctx.R0 = ctx.R0 << 1;
                // adds r1, #80
                ctx.R1 = ctx.R1 + 80;
                // add r1, r0
                {
                    uint value = ctx.R1;
                    uint addend = ctx.R0;
                    uint sum = value + addend;
                    ctx.C = sum < value;
                    ctx.V = (int)((value ^ sum) & (addend ^ sum)) < 0;
                    ctx.R1 = sum;
                }
                // ldrh r1, [r1]
                ctx.R1 = Loads.Halfword(ctx.R1, 4160747519u);
                // movs r0, #2
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = (uint)2;
                // bl sub_8036ECC
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08036F9F;
                Funcs.sub_8036ECC(ctx);
                if (IsUnwinding && !TryResumeAt(0x08036F9E)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // bl sub_801CCD8
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08036FA3;
                Funcs.sub_801CCD8(ctx);
                if (IsUnwinding && !TryResumeAt(0x08036FA2)) return;
                Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                // ldr r0, [r4]
                ctx.R0 = Loads.Word(ctx.R4, 553853187u);
                // add r0, #68
                {
                    uint value = ctx.R0;
                    uint sum = value + 68;
                    ctx.C = sum < value;
                    ctx.V = (int)((value ^ sum) & (68u ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                // movs r1, #3
                ctx.R1 = (uint)3;
                // movs r2, #0
                ctx.N = false;
                ctx.Z = true;
                ctx.R2 = (uint)0;
                // bl sub_8035CF4
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08036FAF;
                Funcs.sub_8035CF4(ctx);
                if (IsUnwinding && !TryResumeAt(0x08036FAE)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // bl sub_8036F30
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08036FB3;
                Funcs.sub_8036F30(ctx);
                if (IsUnwinding && !TryResumeAt(0x08036FB2)) return;
                Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                {
                    // pop {r4}
                    uint sp = ctx.R13;
                    ctx.R4 = Memory.Read32(sp, 1191200512u);
                    ctx.R13 = sp + 4;
                }
                // pop {r0}
                uint popSP = ctx.R13;
                ctx.R0 = Memory.Read32(popSP, 3008934744u);
                ctx.R13 = popSP + 4;
                // bx r0
                uint lr = ctx.R0;
                Cycles += JumpCycles(lr, (lr & 1) != 0);
                if ((lr & 0xFFFFFFFE) != RecompBase_LR)
                {
                    // Returns within 78 bytes from 0x08036F76 that differ from the entry LR raise
                    // a JumpError.
                    if ((lr & 0xFFFFFFFE) - 0x08036F76 < 78)
                        throw JumpError("sub_8036F74", 0x08036FB6, lr);

                    IndirectJump(ctx, lr);
                }
            }

            /// <summary>
            /// Stores R0 into the first word of P, then calls nullsub_52 and sub_8036B28 in that
            /// order. nullsub_52 therefore starts with R0 still equal to the stored value and R1
            /// equal to P.
            /// </summary>
            public static void SetTradeItemMenu(RecompContext ctx)
            {
                uint RecompBase_LR = ctx.R14 & 0xFFFFFFFE;

                Cycles += 2 + ROMFetch(1, 2, 2, 3, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);

                {
                    // push {lr}
                    uint sp = ctx.R13;
                    Memory.Write32(sp - 4, ctx.R14);
                    ctx.R13 = sp - 4;
                }
                ctx.R1 = 0x0203B358;
                // ldr r1, [r1]
                ctx.R1 = Loads.Word(ctx.R1, 4160747519u);
                // str r0, [r1]
                Memory.Write32(ctx.R1, ctx.R0);
                // bl nullsub_52
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08036FD1;
                Funcs.nullsub_52(ctx);
                if (IsUnwinding && !TryResumeAt(0x08036FD0)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // bl sub_8036B28
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08036FD5;
                Funcs.sub_8036B28(ctx);
                if (IsUnwinding && !TryResumeAt(0x08036FD4)) return;
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                // pop {r0}
                uint popSP = ctx.R13;
                ctx.R0 = Memory.Read32(popSP, 3008934744u);
                ctx.R13 = popSP + 4;
                // bx r0
                uint lr = ctx.R0;
                Cycles += JumpCycles(lr, (lr & 1) != 0);
                if ((lr & 0xFFFFFFFE) != RecompBase_LR)
                {
                    // Only the 22 bytes from 0x08036FC6 are treated as an invalid return target;
                    // other differing addresses go to IndirectJump.
                    if ((lr & 0xFFFFFFFE) - 0x08036FC6 < 22)
                        throw JumpError("SetTradeItemMenu", 0x08036FD6, lr);

                    IndirectJump(ctx, lr);
                }
            }
        }
    }
}
