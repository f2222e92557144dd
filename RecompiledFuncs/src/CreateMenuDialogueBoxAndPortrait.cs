/*
 * Builds a menu dialogue box and can optionally add a portrait. It formats text into a buffer at
 * 0x202E798 with FormatString and records the caller's arguments in fixed RAM words. It then fills
 * a window record at 0x203B198 from one of two 24-byte ROM templates, chosen by bit 0x10 of a
 * 16-bit flags argument, and shows it. If the record pointer passed at stack offset 0x30 leads to
 * a non-null entry, it also loads 16 background palette slots and later draws a portrait sprite,
 * plain or flipped. The emulated registers in ctx carry values between steps, the word at R13
 * records whether the palette was loaded, and Scheduler.Cycles is charged for each block.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using LibRecomp;
using AGBModern;

// Recompiled functions start here

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes arguments in R0–R3 plus words on the caller's stack, and returns through the
            /// popped link value. R0 reaches FormatString unchanged, and R1–R3 are kept in R6, R9
            /// and R8 so that they survive the calls below.
            /// </summary>
            public static void CreateMenuDialogueBoxAndPortrait(RecompContext ctx) {
                // The entry return address, with the mode bit cleared, is compared against the
                // popped return value at the end to choose between a plain return and an indirect
                // jump.
                uint _saved_r14 = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(14, 5, 4, 4, 1);
            // Handles pending scheduler events here, once the charged cycles reach NextEvent, so
            // that event timing sees the cost of entering the function.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // Pushes R4–R7 and R14 as five words below R13 and then lowers R13 by 0x14, in the
                // manner of a full-descending push.
                uint _rn_addr_1 = ctx.R13;
                uint _arg_addr_1 = _rn_addr_1 - 0x14;
                Memory.Write32(_arg_addr_1, ctx.R4);
                Memory.Write32(_arg_addr_1 + 0x4, ctx.R5);
                Memory.Write32(_arg_addr_1 + 0x8, ctx.R6);
                Memory.Write32(_arg_addr_1 + 0xC, ctx.R7);
                Memory.Write32(_arg_addr_1 + 0x10, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_arg_addr_1, 5);
                ctx.R13 = _rn_addr_1 - 0x14;
                // R8–R10 are moved into R5–R7 and pushed as three more words, because the high
                // registers are about to be reused for arguments and must be restored in the
                // epilogue.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                uint _rn_addr_2 = ctx.R13;
                uint _arg_addr_2 = _rn_addr_2 - 0xC;
                Memory.Write32(_arg_addr_2, ctx.R5);
                Memory.Write32(_arg_addr_2 + 0x4, ctx.R6);
                Memory.Write32(_arg_addr_2 + 0x8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_arg_addr_2, 3);
                ctx.R13 = _rn_addr_2 - 0xC;
                // Reserves one local word at R13. With the 4 + 12 + 20 bytes pushed so far, the
                // caller's stack arguments begin at R13+0x24.
                ctx.R13 -= 4;
                // The incoming R1, R2 and R3 are parked in R6, R9 and R8, which the epilogue
                // restores, so the values survive FormatString and are stored to RAM afterwards.
                ctx.R6 = ctx.R1;
                ctx.R9 = ctx.R2;
                ctx.R8 = ctx.R3;
                // R5 takes the stack argument at +0x28, R7 the one at +0x30 (used later as a
                // record pointer), and R1 the one at +0x34 (the flags). The word at +0x2C is not
                // read.
                ctx.R5 = Loads.Word(ctx.R13 + 0x28, 0x990D990D);
                ctx.R7 = Loads.Word(ctx.R13 + 0x30, 0x04090409);
                ctx.R1 = Loads.Word(ctx.R13 + 0x34, 0x0C090C09);
                // The left shift and right shift by 16 zero-extend the flags to 16 bits. For
                // example, 0x12340010 becomes 0x0010, so only bits such as 0x10, 0x20 and 0x400
                // are tested later.
                ctx.R1 = ctx.R1 << 16;
                ctx.R1 = ctx.R1 >> 16;
                ctx.R10 = ctx.R1;
                ctx.R1 = 0x0;
                // Clears the local flag word. It becomes 1 only when the palette loop below runs,
                // and the portrait step near the end is skipped while it stays 0.
                Memory.Write32(ctx.R13, ctx.R1);
                // R2 = 0x202E798 + 0x3E7, which is an end address 999 bytes past the buffer start
                // passed in R1.
                ctx.R4 = 0x202E798;
                ctx.R3 = 0x3E7;
                ctx.R2 = ctx.R4 + ctx.R3;
                // This add of zero, which sets the flags, copies the buffer start into R1. The
                // flag results are not consulted before the call overwrites them.
                uint _left = ctx.R4;
                uint _right = (uint)(0x0 * 2);
                uint _result = _left + _right;
                ctx.N = (int)_result < (int)0;
                ctx.Z = _result == 0;
                ctx.C = _result < _left;
                ctx.V = (int)(((_left ^ _result) & (_right ^ _result)) & 0x80000000) != 0;
                ctx.R1 = (uint)(_result);
                ctx.R3 = ctx.R10;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the return address with bit 0 set. After the call, a pending unwind is
                // resumed at the even address, or the method returns immediately if resumption
                // fails.
                ctx.R14 = 0x8014279;
                Funcs.FormatString(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8014278)) { return; }
                Scheduler.Cycles += 8 + CPUTiming.ROMFetch(7, 9, 4, 11, 1);
                // After formatting, the buffer address and the saved caller arguments go to fixed
                // words. 0x202E794 gets the buffer start, 0x202E748+0x24 the incoming R1,
                // 0x202EC10 the stack word at +0x28, 0x202EC14 the incoming R3, 0x202EC18 the
                // stack word at +0x24, and 0x202EC1C the incoming R2.
                ctx.R0 = 0x202E794;
                Memory.Write32(ctx.R0, ctx.R4);
                ctx.R0 = 0x202E748;
                Memory.Write32(ctx.R0 + 0x24, ctx.R6);
                ctx.R0 = 0x202EC10;
                Memory.Write32(ctx.R0, ctx.R5);
                ctx.R0 = 0x202EC14;
                ctx.R4 = ctx.R8;
                Memory.Write32(ctx.R0, ctx.R4);
                ctx.R0 = 0x202EC18;
                ctx.R5 = Loads.Word(ctx.R13 + 0x24, 0x48104810);
                Memory.Write32(ctx.R0, ctx.R5);
                ctx.R0 = 0x202EC1C;
                ctx.R6 = ctx.R9;
                Memory.Write32(ctx.R0, ctx.R6);
                // 0x202EC28 is passed in R0 to ResetTouchScreenMenuInput.
                ctx.R0 = 0x202EC28;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801429D;
                Funcs.ResetTouchScreenMenuInput(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801429C)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Bit 0x10 of the flags selects the window template. When it is clear, control
                // falls through to the copy from 0x80D48C4, and when it is set, this branch copies
                // from 0x80D48DC.
                ctx.R0 = 0x10;
                ctx.R1 = ctx.R10;
                ctx.R0 &= ctx.R1;
                uint _val_2 = ctx.R0;
                ctx.Z = _val_2 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 2, 4, 2);
                {
                    // Copies 24 bytes as two 3-word blocks from the ROM template at 0x80D48DC to
                    // 0x203B198, then skips the other template through __L0. R2 still holds
                    // 0x203B198 afterwards.
                    ctx.R2 = 0x203B198;
                    ctx.R1 = ctx.R2;
                    ctx.R0 = 0x80D48DC;
                    uint _ptr_7 = ctx.R0;
                    uint _ptr_rel_7 = _ptr_7;
                    ctx.R3 = Memory.Read32(_ptr_rel_7 + 0x0, 0xC858C858);
                    ctx.R4 = Memory.Read32(_ptr_rel_7 + 0x4, 0xC858C858);
                    ctx.R5 = Memory.Read32(_ptr_rel_7 + 0x8, 0xC858C858);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr_rel_7, 3);
                    ctx.R0 = _ptr_7 + 0xC;
                    uint _ptr_8 = ctx.R1;
                    uint _ptr_rel_8 = _ptr_8;
                    Memory.Write32(_ptr_rel_8 + 0x0, ctx.R3);
                    Memory.Write32(_ptr_rel_8 + 0x4, ctx.R4);
                    Memory.Write32(_ptr_rel_8 + 0x8, ctx.R5);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr_rel_8, 3);
                    ctx.R1 = _ptr_8 + 0xC;
                    uint _ptr_9 = ctx.R0;
                    uint _ptr_rel_9 = _ptr_9;
                    ctx.R3 = Memory.Read32(_ptr_rel_9 + 0x0, 0xE01DE01D);
                    ctx.R4 = Memory.Read32(_ptr_rel_9 + 0x4, 0xE01DE01D);
                    ctx.R6 = Memory.Read32(_ptr_rel_9 + 0x8, 0xE01DE01D);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr_rel_9, 3);
                    ctx.R0 = _ptr_9 + 0xC;
                    uint _ptr_10 = ctx.R1;
                    uint _ptr_rel_10 = _ptr_10;
                    Memory.Write32(_ptr_rel_10 + 0x0, ctx.R3);
                    Memory.Write32(_ptr_rel_10 + 0x4, ctx.R4);
                    Memory.Write32(_ptr_rel_10 + 0x8, ctx.R6);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr_rel_10, 3);
                    ctx.R1 = _ptr_10 + 0xC;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto __L0;
                }
                }
                    // Used when flag bit 0x10 is clear. It copies the 24-byte template at
                    // 0x80D48C4 to the same destination, 0x203B198.
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 1, 4, 2);
                    {
                        ctx.R2 = 0x203B198;
                        ctx.R1 = ctx.R2;
                        ctx.R0 = 0x80D48C4;
                        uint _ptr_11 = ctx.R0;
                        uint _ptr_rel_11 = _ptr_11;
                        ctx.R3 = Memory.Read32(_ptr_rel_11 + 0x0, 0xC870C870);
                        ctx.R5 = Memory.Read32(_ptr_rel_11 + 0x4, 0xC870C870);
                        ctx.R6 = Memory.Read32(_ptr_rel_11 + 0x8, 0xC870C870);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr_rel_11, 3);
                        ctx.R0 = _ptr_11 + 0xC;
                        uint _ptr_12 = ctx.R1;
                        uint _ptr_rel_12 = _ptr_12;
                        Memory.Write32(_ptr_rel_12 + 0x0, ctx.R3);
                        Memory.Write32(_ptr_rel_12 + 0x4, ctx.R5);
                        Memory.Write32(_ptr_rel_12 + 0x8, ctx.R6);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr_rel_12, 3);
                        ctx.R1 = _ptr_12 + 0xC;
                        uint _ptr_13 = ctx.R0;
                        uint _ptr_rel_13 = _ptr_13;
                        ctx.R4 = Memory.Read32(_ptr_rel_13 + 0x0, 0x1C141C14);
                        ctx.R5 = Memory.Read32(_ptr_rel_13 + 0x4, 0x1C141C14);
                        ctx.R6 = Memory.Read32(_ptr_rel_13 + 0x8, 0x1C141C14);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr_rel_13, 3);
                        ctx.R0 = _ptr_13 + 0xC;
                        uint _ptr_14 = ctx.R1;
                        uint _ptr_rel_14 = _ptr_14;
                        Memory.Write32(_ptr_rel_14 + 0x0, ctx.R4);
                        Memory.Write32(_ptr_rel_14 + 0x4, ctx.R5);
                        Memory.Write32(_ptr_rel_14 + 0x8, ctx.R6);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr_rel_14, 3);
                        ctx.R1 = _ptr_14 + 0xC;
                    }
__L0:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 2, 0);
                // R4 now points at the window record at 0x203B198 on both paths, and it still
                // holds that address at the template copies below unless the palette path
                // reassigns it to the same value. The halfwords at +0x24, +0x26 and +0x28 default
                // to 0, and the byte at +0x18 is set to 0x40.
                ctx.R4 = ctx.R2;
                ctx.R0 = 0x0;
                Memory.Write16(ctx.R4 + 0x24, (UInt16)ctx.R0);
                Memory.Write16(ctx.R4 + 0x26, (UInt16)ctx.R0);
                Memory.Write16(ctx.R4 + 0x28, (UInt16)ctx.R0);
                ctx.R0 = 0x40;
                Memory.Write8(ctx.R4 + 0x18, (byte)ctx.R0);
                // R7 is the record pointer from stack offset 0x30. A null record, a null word at
                // record+4, or a null second word in the selected entry each skip the palette and
                // portrait setup, leaving the local flag at 0.
                uint _val_3 = ctx.R7;
                ctx.Z = _val_3 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                {
                    ctx.R1 = Loads.Word(ctx.R7 + 0x4, 0xD02ED02E);
                    uint _val_4 = ctx.R1;
                    ctx.Z = _val_4 == 0;
                    if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                    {
                        // The entries at [record+4] are 8 bytes long and indexed by the byte at
                        // record+0xC. This check reads the entry's second word, at offset 4. For
                        // example, index 2 reads [base + 16 + 4] = [base + 20].
                        ctx.R0 = Memory.Read8(ctx.R7 + 0xC, 0x31043104);
                        ctx.R0 <<= 0x3;
                        ctx.R1 = ctx.R1 + 0x4;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R0 = Loads.Word(ctx.R1, 0xD027D027);
                        ctx.R0 = ctx.R0;
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 2, 5, 1);
                        {
                            // Copies the two halfwords at record+8 and record+0xA to window +0x20
                            // and +0x22, and replaces the zero defaults at +0x24, +0x26 and +0x28
                            // with 5.
                            ctx.R0 = Loads.Halfword(ctx.R7 + 0x8, 0x89788978);
                            ctx.R0 = ctx.R0;
                            Memory.Write16(ctx.R4 + 0x20, (UInt16)ctx.R0);
                            ctx.R0 = Loads.Halfword(ctx.R7 + 0xA, 0x20052005);
                            ctx.R0 = ctx.R0;
                            Memory.Write16(ctx.R4 + 0x22, (UInt16)ctx.R0);
                            ctx.R0 = 0x5;
                            Memory.Write16(ctx.R4 + 0x24, (UInt16)ctx.R0);
                            Memory.Write16(ctx.R4 + 0x26, (UInt16)ctx.R0);
                            Memory.Write16(ctx.R4 + 0x28, (UInt16)ctx.R0);
                            // Loops R4 from 0 to 15, making 16 calls to
                            // SetBGPaletteBufferColorArray, and checks for scheduler events on
                            // each pass.
                            ctx.R4 = 0x0;
                            while (true)
                            {
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 1, 2);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                            {
                                // R0 is the palette slot, 0xE0 + i. R1 is the entry's first word
                                // (offset 0, not the +4 word checked earlier) plus 4*i. For
                                // example, when i = 3, the call gets slot 0xE3 and the first word
                                // + 12.
                                ctx.R0 = ctx.R4;
                                ctx.R0 = ctx.R0 + 0xE0;
                                // The entry address is recomputed from R7 on every pass rather
                                // than kept in a register, because the callee is free to change
                                // R0–R3.
                                ctx.R2 = Loads.Word(ctx.R7 + 0x4, 0x00C900C9);
                                ctx.R1 = Memory.Read8(ctx.R7 + 0xC, 0x18521852);
                                ctx.R1 <<= 0x3;
                                ctx.R2 = ctx.R2 + ctx.R1;
                                ctx.R3 = ctx.R4 << 2;
                                ctx.R1 = Loads.Word(ctx.R2, 0xF7F0F7F0);
                                uint _tmp_15 = ctx.R1;
                                uint _right_15 = ctx.R3;
                                uint _result_15 = _tmp_15 + _right_15;
                                ctx.N = (int)_result_15 < (int)0;
                                ctx.Z = _result_15 == 0;
                                ctx.C = _result_15 < _tmp_15;
                                ctx.V = (int)(((_tmp_15 ^ _result_15) & (_right_15 ^ _result_15)) & 0x80000000) != 0;
                                ctx.R1 = _result_15;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8014341;
                                Funcs.SetBGPaletteBufferColorArray(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8014340)) { return; }
                            }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R4 = ctx.R4 + 0x1;
                                // Compares the incremented counter with 15 and exits when the
                                // signed result is greater, meaning the counter has reached 16.
                                // When i = 14, the counter becomes 15 and sets Z, so the loop runs
                                // once more for i = 15.
                                uint _left_19 = ctx.R4;
                                uint _right_19 = 0xF;
                                uint _result_19 = _left_19 - _right_19;
                                ctx.N = (int)_result_19 < (int)0;
                                ctx.Z = _result_19 == 0;
                                ctx.V = (int)(((_left_19 ^ _right_19) & (_left_19 ^ _result_19)) & 0x80000000) != 0;
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    break;
                                }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        // Sets the local flag to 1, which enables the portrait step after the
                        // input and window state is reset.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 1, 0);
                            ctx.R0 = 0x1;
                            Memory.Write32(ctx.R13, ctx.R0);
                            // A nonzero byte at record+0xE stores 7 into window +0x1C, and a zero
                            // byte stores 5.
                            ctx.R0 = Memory.Read8(ctx.R7 + 0xE, 0xD007D007);
                            ctx.R0 = ctx.R0;
                            ctx.Z = ctx.R0 == 0;
                            if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                            {
                                ctx.R1 = 0x203B198;
                                ctx.R0 = 0x7;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto __L1;
                            }
                            }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R1 = 0x203B198;
                            ctx.R0 = 0x5;
__L1:
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                    Memory.Write32(ctx.R1 + 0x1C, ctx.R0);
                    // R4 is reloaded with 0x203B198, the same value it holds on the paths that
                    // skip this block.
                    ctx.R4 = ctx.R1;
                        }
                    }
                    }
                }
                }
                }
                // Copies the 24-byte template at 0x80D48AC to window +0x30 and again to window
                // +0x48. R2 still points at the template start for the second copy, so the two
                // copies are identical and adjacent.
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 1, 4, 6, 3);
                ctx.R2 = 0x80D48AC;
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 0x30;
                ctx.R0 = ctx.R2;
                uint _ptr_22 = ctx.R0;
                uint _ptr_rel_22 = _ptr_22;
                ctx.R3 = Memory.Read32(_ptr_rel_22 + 0x0, 0xC868C868);
                ctx.R5 = Memory.Read32(_ptr_rel_22 + 0x4, 0xC868C868);
                ctx.R6 = Memory.Read32(_ptr_rel_22 + 0x8, 0xC868C868);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr_rel_22, 3);
                ctx.R0 = _ptr_22 + 0xC;
                uint _ptr_23 = ctx.R1;
                uint _ptr_rel_23 = _ptr_23;
                Memory.Write32(_ptr_rel_23 + 0x0, ctx.R3);
                Memory.Write32(_ptr_rel_23 + 0x4, ctx.R5);
                Memory.Write32(_ptr_rel_23 + 0x8, ctx.R6);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr_rel_23, 3);
                ctx.R1 = _ptr_23 + 0xC;
                uint _ptr_24 = ctx.R0;
                uint _ptr_rel_24 = _ptr_24;
                ctx.R3 = Memory.Read32(_ptr_rel_24 + 0x0, 0x1C201C20);
                ctx.R5 = Memory.Read32(_ptr_rel_24 + 0x4, 0x1C201C20);
                ctx.R6 = Memory.Read32(_ptr_rel_24 + 0x8, 0x1C201C20);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr_rel_24, 3);
                ctx.R0 = _ptr_24 + 0xC;
                uint _ptr_25 = ctx.R1;
                uint _ptr_rel_25 = _ptr_25;
                Memory.Write32(_ptr_rel_25 + 0x0, ctx.R3);
                Memory.Write32(_ptr_rel_25 + 0x4, ctx.R5);
                Memory.Write32(_ptr_rel_25 + 0x8, ctx.R6);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr_rel_25, 3);
                ctx.R1 = _ptr_25 + 0xC;
                // 0x24 * 2 = 0x48 is the offset of the second copy. After it, R0 points at window
                // +0x60 when ResetUnusedInputStruct is called.
                ctx.R0 = ctx.R4;
                uint _right_27 = (uint)(0x24 * 2);
                uint _result_26 = ctx.R0 + _right_27;
                ctx.N = (int)_result_26 < (int)0;
                ctx.Z = _result_26 == 0;
                ctx.C = _result_26 < ctx.R0;
                ctx.V = (int)(((ctx.R0 ^ _result_26) & (_right_27 ^ _result_26)) & 0x80000000) != 0;
                ctx.R0 = (uint)(_result_26);
                uint _ptr_28 = ctx.R2;
                uint _ptr_rel_28 = _ptr_28;
                ctx.R1 = Memory.Read32(_ptr_rel_28 + 0x0, 0xCA4ACA4A);
                ctx.R3 = Memory.Read32(_ptr_rel_28 + 0x4, 0xCA4ACA4A);
                ctx.R5 = Memory.Read32(_ptr_rel_28 + 0x8, 0xCA4ACA4A);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr_rel_28, 3);
                ctx.R2 = _ptr_28 + 0xC;
                uint _ptr_29 = ctx.R0;
                uint _ptr_rel_29 = _ptr_29;
                Memory.Write32(_ptr_rel_29 + 0x0, ctx.R1);
                Memory.Write32(_ptr_rel_29 + 0x4, ctx.R3);
                Memory.Write32(_ptr_rel_29 + 0x8, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr_rel_29, 3);
                ctx.R0 = _ptr_29 + 0xC;
                uint _ptr_30 = ctx.R2;
                uint _ptr_rel_30 = _ptr_30;
                ctx.R1 = Memory.Read32(_ptr_rel_30 + 0x0, 0xF7F0F7F0);
                ctx.R3 = Memory.Read32(_ptr_rel_30 + 0x4, 0xF7F0F7F0);
                ctx.R6 = Memory.Read32(_ptr_rel_30 + 0x8, 0xF7F0F7F0);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr_rel_30, 3);
                ctx.R2 = _ptr_30 + 0xC;
                uint _ptr_31 = ctx.R0;
                uint _ptr_rel_31 = _ptr_31;
                Memory.Write32(_ptr_rel_31 + 0x0, ctx.R1);
                Memory.Write32(_ptr_rel_31 + 0x4, ctx.R3);
                Memory.Write32(_ptr_rel_31 + 0x8, ctx.R6);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr_rel_31, 3);
                ctx.R0 = _ptr_31 + 0xC;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8014389;
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8014388)) { return; }
                // ShowWindows receives R0 = 0x203B198 and R1 = R2 = 1. The add of zero with flags
                // only sets the carry and overflow flags.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                ctx.R1 = 0x0;
                uint _right_32 = (uint)(ctx.R1 * 2);
                uint _result_33 = ctx.R0 + _right_32;
                ctx.C = _result_33 < ctx.R0;
                ctx.V = (int)(((ctx.R0 ^ _result_33) & (_right_32 ^ _result_33)) & 0x80000000) != 0;
                ctx.R0 = (uint)(_result_33);
                ctx.R1 = 0x1;
                ctx.R2 = 0x1;
                ctx.N = (int)ctx.R2 < (int)0;
                ctx.Z = ctx.R2 == 0;
                ctx.R2 = ctx.R2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8014393;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8014392)) { return; }
                // Fills the fields of the record at 0x202E748. It stores halfwords 4, 4 and 0x70
                // at +0, +2 and +8, a derived height at +0xA, word 7 at +0x10, word 0 at +0x1C,
                // and byte 0 at +0x20.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(10, 7, 7, 3, 2);
                ctx.R1 = 0x202E748;
                ctx.R4 = 0x0;
                ctx.R2 = 0x0;
                ctx.R0 = 0x4;
                Memory.Write16(ctx.R1 + 0x0, (UInt16)ctx.R0);
                Memory.Write16(ctx.R1 + 0x2, (UInt16)ctx.R0);
                ctx.R0 = 0x70;
                Memory.Write16(ctx.R1 + 0x8, (UInt16)ctx.R0);
                ctx.R0 = 0x2027370;
                ctx.R5 = 0x2;
                // Reads the signed halfword at 0x2027372, multiplies it by 8, and adds 0x22. For
                // example, a value of 3 gives 3*8 + 34 = 58 (0x3A) at +0xA.
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R5, 0x30223022);
                ctx.R0 <<= 0x3;
                ctx.R0 = ctx.R0 + 0x22;
                Memory.Write16(ctx.R1 + 0xA, (UInt16)ctx.R0);
                ctx.R0 = 0x7;
                Memory.Write32(ctx.R1 + 0x10, ctx.R0);
                Memory.Write32(ctx.R1 + 0x1C, ctx.R2);
                ctx.R1 = ctx.R1 + 0x20;
                Memory.Write8(ctx.R1 + 0x0, (byte)ctx.R4);
                // Passes 8 to SetCharacterMask when flag bit 0x10 is set, and 3 when it is clear.
                // The add of zero copies R1 into R0 and sets the flags.
                ctx.R0 = 0x10;
                ctx.R6 = ctx.R10;
                ctx.R0 &= ctx.R6;
                ctx.R1 = 0x3;
                uint _val_36 = ctx.R0;
                ctx.Z = _val_36 == 0;
                if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 0x8;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R1;
                uint _right_37 = 0x0;
                uint _result_38 = ctx.R0 + _right_37;
                ctx.N = (int)_result_38 < (int)0;
                ctx.Z = _result_38 == 0;
                ctx.C = _result_38 < ctx.R0;
                ctx.V = (int)(((ctx.R0 ^ _result_38) & (_right_37 ^ _result_38)) & 0x80000000) != 0;
                ctx.R0 = (uint)(_result_38);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80143CD;
                Funcs.SetCharacterMask(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80143CC)) { return; }
                // Stores 1 to the word at 0x202E744, and stores the full 16-bit flags to
                // 0x202E77C.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 4, 3, 1, 1);
                ctx.R0 = 0x202E744;
                ctx.R1 = 0x1;
                Memory.Write32(ctx.R0, ctx.R1);
                ctx.R0 = 0x202E77C;
                ctx.R2 = ctx.R10;
                Memory.Write16(ctx.R0, (UInt16)ctx.R2);
                // Sets the byte at 0x202E790 to 1 when flag bit 0x20 is set, using R1 = 1, and to
                // 0 otherwise, using R4, which was cleared at the record fill.
                ctx.R0 = 0x20;
                ctx.R3 = ctx.R10;
                ctx.R0 &= ctx.R3;
                uint _val_39 = ctx.R0;
                ctx.Z = _val_39 == 0;
                if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
                    ctx.R0 = 0x202E790;
                    Memory.Write8(ctx.R0 + 0x0, (byte)ctx.R1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto __L2;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                    ctx.R0 = 0x202E790;
                    Memory.Write8(ctx.R0 + 0x0, (byte)ctx.R4);
__L2:
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // 0x80 << 3 = 0x400. SetWindowBGColor is called only when that flag bit is set,
                // and it receives 0x400 in R0.
                ctx.R0 = 0x80;
                ctx.R0 = ctx.R0 << 0x3;
                ctx.R4 = ctx.R10;
                ctx.R0 &= ctx.R4;
                uint _val_41 = ctx.R0;
                uint _tmp_42 = 0x0;
                uint _result_40 = _val_41 - _tmp_42;
                ctx.N = (int)_result_40 < (int)0;
                ctx.Z = _result_40 == 0;
                ctx.C = _val_41 >= _tmp_42;
                ctx.V = (int)(((_val_41 ^ _tmp_42) & (_val_41 ^ _result_40)) & 0x80000000) != 0;
                if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8014419;
                Funcs.SetWindowBGColor(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8014418)) { return; }
            }
                // Stores 1 to the words at 0x202E788 and 0x202E78C before UnpressButtons is
                // called. After that call, the byte at 0x202E791 and the word at 0x202E784 are
                // cleared.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 3, 3, 2, 1);
                ctx.R0 = 0x202E788;
                ctx.R1 = 0x1;
                ctx.N = (int)ctx.R1 < (int)0;
                ctx.Z = ctx.R1 == 0;
                ctx.R1 = ctx.R1;
                Memory.Write32(ctx.R0, ctx.R1);
                ctx.R0 = 0x202E78C;
                Memory.Write32(ctx.R0, ctx.R1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8014427;
                Funcs.UnpressButtons(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8014426)) { return; }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 4, 3, 2, 1);
                ctx.R1 = 0x202E791;
                ctx.R0 = 0x0;
                Memory.Write8(ctx.R1 + 0x0, (byte)ctx.R0);
                ctx.R1 = 0x202E784;
                ctx.R0 = 0x0;
                Memory.Write32(ctx.R1 + 0x0, ctx.R0);
                // Reads the local flag. It is nonzero only if the palette loop ran, and that also
                // guarantees R7 and the entry it selects are non-null.
                ctx.R5 = Loads.Word(ctx.R13 + 0x0, 0xD023D023);
                uint _val_43 = ctx.R5;
                uint _tmp_44 = 0x0;
                uint _result_42 = _val_43 - _tmp_44;
                ctx.N = (int)_result_42 < (int)0;
                ctx.Z = _result_42 == 0;
                ctx.C = _val_43 >= _tmp_44;
                ctx.V = (int)(((_val_43 ^ _tmp_44) & (_val_43 ^ _result_42)) & 0x80000000) != 0;
                if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 0, 2, 1, 2);
                    // Recomputes the entry address, reads its second word (offset 4, the value
                    // checked earlier), and keeps it in R4 as the sprite source for the display
                    // call.
                    ctx.R0 = Loads.Word(ctx.R7 + 0x4, 0x00C900C9);
                    ctx.R1 = Memory.Read8(ctx.R7 + 0xC, 0x30043004);
                    ctx.R1 <<= 0x3;
                    ctx.R0 = ctx.R0 + 0x4;
                    uint _tmp_45 = ctx.R0;
                    uint _tmp_46 = ctx.R1;
                    uint _result_45 = _tmp_45 + _tmp_46;
                    ctx.C = _result_45 < _tmp_45;
                    ctx.V = (int)(((_tmp_45 ^ _result_45) & (_tmp_46 ^ _result_45)) & 0x80000000) != 0;
                    ctx.R0 = (uint)(_result_45);
                    ctx.R4 = Loads.Word(ctx.R0, 0xF7F2F7F2);
                    // Calls sub_80073B8 with R0 = 1 before the sprite is drawn, and sub_80073E0 is
                    // called with R0 = 1 afterwards.
                    uint _val_46 = 0x1;
                    ctx.N = (int)_val_46 < (int)0;
                    ctx.Z = _val_46 == 0;
                    ctx.R0 = _val_46;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x801444B;
                    Funcs.sub_80073B8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801444A)) { return; }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The byte at record+0xD chooses the sprite variant. Zero leads to
                // DisplayMonPortraitSprite and then __L3, while nonzero falls through to
                // DisplayMonPortraitSpriteFlipped.
                ctx.R0 = Memory.Read8(ctx.R7 + 0xD, 0xD10FD10F);
                ctx.R0 = ctx.R0;
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                // Both sprite calls take the same arguments: R0 = 1, R1 = the entry's second word,
                // and R2 = 0xE.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 0x1;
                uint _left_47 = ctx.R4;
                uint _right_47 = 0x0;
                uint _result_46 = _left_47 + _right_47;
                ctx.C = _result_46 < _left_47;
                ctx.V = (int)(((_left_47 ^ _result_46) & (_right_47 ^ _result_46)) & 0x80000000) != 0;
                ctx.R1 = (uint)(_result_46);
                ctx.R2 = 0xE;
                ctx.N = (int)ctx.R2 < (int)0;
                ctx.Z = ctx.R2 == 0;
                ctx.R2 = ctx.R2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801445B;
                Funcs.DisplayMonPortraitSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801445A)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto __L3;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 0x1;
                uint _left_49 = ctx.R4;
                uint _right_49 = 0x0;
                uint _result_48 = _left_49 + _right_49;
                ctx.C = _result_48 < _left_49;
                ctx.V = (int)(((_left_49 ^ _result_48) & (_right_49 ^ _result_48)) & 0x80000000) != 0;
                ctx.R1 = (uint)(_result_48);
                ctx.R2 = 0xE;
                ctx.N = (int)ctx.R2 < (int)0;
                ctx.Z = ctx.R2 == 0;
                ctx.R2 = ctx.R2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801447B;
                Funcs.DisplayMonPortraitSpriteFlipped(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801447A)) { return; }
__L3:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint _val_50 = 0x1;
                ctx.N = (int)_val_50 < (int)0;
                ctx.Z = _val_50 == 0;
                ctx.R0 = _val_50;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8014481;
                Funcs.sub_80073E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8014480)) { return; }
                }
                // Releases the local word, pops three words and moves them back into R8–R10, then
                // pops the saved R4–R7, in the reverse order of the two pushes.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                ctx.R13 = ctx.R13 + 4;
                uint _ptr_51 = ctx.R13;
                uint _ptr_rel_51 = _ptr_51;
                ctx.R3 = Memory.Read32(_ptr_rel_51 + 0x0, 0x46A146A1);
                ctx.R4 = Memory.Read32(_ptr_rel_51 + 0x4, 0x46A146A1);
                ctx.R5 = Memory.Read32(_ptr_rel_51 + 0x8, 0x46A146A1);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr_rel_51, 3);
                ctx.R13 = _ptr_51 + 0xC;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint _ptr_52 = ctx.R13;
                uint _ptr_rel_52 = _ptr_52;
                ctx.R4 = Memory.Read32(_ptr_rel_52 + 0x0, 0x47004700);
                ctx.R5 = Memory.Read32(_ptr_rel_52 + 0x4, 0x47004700);
                ctx.R6 = Memory.Read32(_ptr_rel_52 + 0x8, 0x47004700);
                ctx.R7 = Memory.Read32(_ptr_rel_52 + 0xC, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr_rel_52, 4);
                ctx.R13 = _ptr_52 + 0x10;
                uint _ptr_53 = ctx.R13;
                uint _ptr_rel_53 = _ptr_53;
                // Pops the saved link value into R0 rather than PC, so the return target has to be
                // checked explicitly.
                ctx.R0 = Memory.Read32(_ptr_rel_53 + 0x0, 0x48024802);
                ctx.R13 = _ptr_53 + 0x4;
                ctx.R0 = ctx.R0;
                // Charges the branch cost before the return target is compared.
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                // If the popped address, with bit 0 cleared, matches the saved entry R14, this is
                // an ordinary return. Otherwise, control is handed to Recomp.IndirectJump.
                if ((ctx.R0 & ~1u) != _saved_r14) {
                    // A target within the 582 bytes starting at 0x801424A raises JumpError
                    // instead. That range includes every return address used in this method, from
                    // 0x8014278 to 0x801448E.
                    if ((ctx.R0 & ~1u) - unchecked((uint)0x801424A) < 582) { throw Recomp.JumpError("CreateMenuDialogueBoxAndPortrait", 0x801448E, ctx.R0); }
                    Recomp.IndirectJump(ctx, (uint)ctx.R0);
                }
                return;
            }
        }
    }
}
// Recompiled functions end here
