/*
 * Draws a text list held in a record whose address comes in R0, and then possibly a cursor for it.
 * Each block carries out the Thumb instruction named in the comment above it, working on the
 * registers and flags in ctx and on emulated memory, and charges its cost to
 * AGBModern.Scheduler.Cycles. sub_8012EA4 stores R1 as a byte at record+0x4C, sets the byte at
 * record+0x4D to 1, and then calls sub_8012EBC on the same record. sub_8012EBC redraws only while
 * record+0x4D is nonzero, and it clears that byte when the redraw is done. After that, record+0x4E
 * decides whether a cursor routine runs, and record+0x4C picks which of the two routines it is.
 */
namespace RecompiledFuncs {
    using System;
    using System.Numerics;
    using AGBModern;
    using LibRecomp;
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes the record pointer in R0 and a byte value in R1, and forwards the record to
            /// sub_8012EBC with its redraw flag at +0x4D already set to 1. For example, with R0 =
            /// 0x03001000 and R1 = 2, it writes 2 to 0x0300104C and 1 to 0x0300104D.
            /// </summary>
            public static void sub_8012EA4(RecompContext ctx) {
                // The caller's LR with the Thumb bit cleared. At exit it is compared with the
                // popped return address to tell a plain return from a jump elsewhere.
                uint returnTarget = ctx.R14 & ~1u; // return target
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(2, 3, 4, 0, 0));
                // Once the accumulated cycles reach NextEvent, pending events run before any of
                // this function's work. The same test is made at the entry of sub_8012EBC and at
                // the top of its loop.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // 0x8012EA4: PUSH {LR}
                Memory.Write32(ctx.R13 - 4, ctx.R14);
                // LR is written below SP before SP moves, so the slot sits at the new SP. The POP
                // at the end reads it back into R0.
                ctx.R13 -= 4;

                // 0x8012EA6: MOV R2, R0
                ctx.R2 = ctx.R0;

                // 0x8012EA8: ADDS R2, #0x4C
                ctx.R2 = (((uint)((ctx.R2 + 0x4C) & 0xFFFFFFFF)));

                // 0x8012EAA: STRB R1, [R2]
                Memory.Write8(ctx.R2, (byte)ctx.R1);

                // 0x8012EAC: ADDS R2, #0x1
                {
                    // This ADDS updates only C and V and leaves N and Z as they were. R2 goes from
                    // record+0x4C to record+0x4D, the byte that sub_8012EBC tests first.
                    uint lhs = ctx.R2;
                uint imm = 0x1;
                uint res = (lhs + imm);
                ctx.C = res < lhs;
                ctx.V = ((int)(((lhs ^ res) & (imm ^ res))) < 0);
                ctx.R2 = (res);
                }

                // 0x8012EAE: MOVS R1, #0x1
                {
                    // Loading 1 always clears N and Z. The 1 is then stored as the redraw flag.
                    uint res = 0x1U;
                ctx.N = ((int)(res) < 0);
                ctx.Z = ((uint)(res) == 0);
                ctx.R1 = (res);
                }

                // 0x8012EB0: STRB R1, [R2]
                Memory.Write8(ctx.R2, (byte)ctx.R1);
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));

                // 0x8012EB2: BL 0x8012ebc
                ctx.R14 = (uint)(0x8012EB6 | 1);
                // R0 still holds the record pointer here, because earlier steps only copied it
                // into R2. R14 was set to 0x8012EB7, which is the return address with the Thumb
                // bit set.
                Funcs.sub_8012EBC(ctx);
                // 134295222 is 0x8012EB6, the return address of this call. If TryResumeAt returns
                // false, this function returns at once with its pushed LR still on the stack.
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134295222u)) return;
                }
                AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1));

                // 0x8012EB6: POP {R0}
                {
                    // The saved LR is popped into R0, not into PC. As a result, R0 holds that
                    // address on exit and not a value computed by the callee.
                    uint addr = ctx.R13;
                    uint result = Memory.Read32(addr, 0u);
                    ctx.R13 = (addr + 4);
                    ctx.R0 = result;
                }
                // The jump cost depends on the target and on its Thumb bit.
                AGBModern.Scheduler.Cycles += (CPUTiming.JumpCycles(ctx.R0, (((uint)(ctx.R0)) & 0x1) != 0));
                // A match means a normal return to the caller, which here is simply the end of the
                // C# method.
                if ((uint)(ctx.R0 & ~1u) != (returnTarget)) {
                    // The unsigned subtraction makes this one test cover 0x8012EA6 through
                    // 0x8012EB9. Targets below 0x8012EA6 wrap to large values and fail it. A
                    // target inside this function's own body throws JumpError; any other target is
                    // handed to IndirectJump.
                    if (((uint)(ctx.R0 & ~1u) - 0x8012EA6u) < 0x14u) {
                        throw Recomp.JumpError("sub_8012EA4", 0x8012EB8u, ctx.R0);
                    }
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
            /// <summary>
            /// Expects the record pointer in R0. It uses the words at +0x0, +0x4, +0x8, +0xC and
            /// +0x10 and the bytes at +0x4D and +0x4E. It passes record+0x14 to the menu routines
            /// it calls, and it reserves a 0x164-byte stack frame for buffers.
            /// </summary>
            public static void sub_8012EBC(RecompContext ctx) {
                uint returnTarget = ctx.R14 & ~1u; // return target
                // The entry cost is charged before the event check, so that the check already
                // counts this function's first instructions.
                AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(7, 2, 3, 0, 1));
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // 0x8012EBC: PUSH {R4-R7, LR}
                {
                    // R4 lands at the lowest address and LR at the highest, which is the order the
                    // POPs at the end read them back.
                    uint addr = ctx.R13 - 20;
                    Memory.Write32(addr, ctx.R4);
                    Memory.Write32(addr + 4, ctx.R5);
                    Memory.Write32(addr + 8, ctx.R6);
                    Memory.Write32(addr + 12, ctx.R7);
                    Memory.Write32(addr + 16, ctx.R14);
                    // SequentialSaving is subtracted from the cycle count after a multi-register
                    // store. The same is done for the later PUSH and both POPs.
                    AGBModern.Scheduler.Cycles -= (CPUTiming.SequentialSaving(addr, 5));
                    ctx.R13 = (addr);
                }

                // 0x8012EBE: MOV R7, R10
                ctx.R7 = ctx.R10;

                // 0x8012EC0: MOV R6, R9
                ctx.R6 = ctx.R9;

                // 0x8012EC2: MOV R5, R8
                ctx.R5 = ctx.R8;

                // 0x8012EC4: PUSH {R5-R7}
                {
                    // Thumb PUSH cannot name R8 to R10 directly, so their copies in R5 to R7 are
                    // stored. R8 ends up at the lowest of the three addresses.
                    uint addr = ctx.R13 - 12;
                    Memory.Write32(addr, ctx.R5);
                    Memory.Write32(addr + 4, ctx.R6);
                    Memory.Write32(addr + 8, ctx.R7);
                    AGBModern.Scheduler.Cycles -= (CPUTiming.SequentialSaving(addr, 3));
                    ctx.R13 = (addr);
                }

                // 0x8012EC6: SUB SP, #0x164
                {
                    // Adding the two's complement of 0x164 takes 356 bytes off SP. In this frame,
                    // [SP] holds the fifth argument for PrintFormattedStringOnWindow. SP+4 up to
                    // SP+0x64 (96 bytes, room for four 24-byte records) is filled by
                    // RestoreSavedWindows, and SP+0x64 onward is the text buffer for
                    // sprintfStatic.
                    uint lhs = ctx.R13;
                uint imm = (uint)(-0x164 & 0xFFFFFFFF);
                uint res = (lhs + imm);
                ctx.R13 = (res);
                }

                // 0x8012EC8: MOV R5, R0
                ctx.R5 = ctx.R0;

                // 0x8012ECA: MOV R0, #0x4d
                ctx.R0 = (0x4DU);
                {
                    // R0 becomes record+0x4D. R8 keeps this address until the loop needs R8, at
                    // which point R10 takes it over.
                    uint lhs = ctx.R0;
                uint rhs = ctx.R5;
                uint res = (lhs + rhs);
                ctx.R0 = (res);
                }

                // 0x8012ECE: MOV R8, R0
                ctx.R8 = ctx.R0;

                // 0x8012ED0: LDRB R0, [R0]
                ctx.R0 = Memory.Read8(ctx.R0, 3496202339u);
                {
                    // The byte at record+0x4D is compared with zero. Zero skips the whole redraw
                    // and goes straight to the cursor step at 0x8012F9E.
                    uint a = ctx.R0;
                uint imm = 0x0;
                uint res = (a - imm);
                ctx.N = ((int)(res) < 0);
                ctx.Z = ((uint)(res) == 0);
                ctx.C = (uint)imm <= (uint)a;
                ctx.V = ((int)(((a ^ imm) & (a ^ res))) < 0);
                }

                // 0x8012ED4: BEQ 0x8012f9e
                if (ctx.Z == true) {
                    // This path runs when the flag is zero. Nothing is drawn and the flag is left
                    // untouched.
                    AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                } else {
                    AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1));

                    // 0x8012ED6: LDR R0, [R5, #0x10]
                    ctx.R0 = Loads.Word(ctx.R5 + 0x10, 4201577070u);
                    // The word at record+0x10 is used as an index or id for every call in the
                    // redraw: sub_80073B8, both print calls and sub_80073E0.
                    AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));

                    // 0x8012ED8: BL 0x80073b8
                    ctx.R14 = (uint)(0x8012EDC | 1);
                    Funcs.sub_80073B8(ctx);
                    if (Recomp.IsUnwinding) {
                        // 134295260 is 0x8012EDC, the return address of this call.
                        if (!Recomp.TryResumeAt(134295260u)) return;
                    }
                    AGBModern.Scheduler.Cycles += (3 + CPUTiming.ROMFetch(4, 1, 3, 0, 3));

                    // 0x8012EDC: LDR R2, [R5, #0x10]
                    ctx.R2 = Loads.Word(ctx.R5 + 0x10, 411048064u);

                    // 0x8012EDE: LSLS R0, R2, #0x3
                    ctx.R0 = ((((uint)(ctx.R2 << 3)) & 0xFFFFFFFF));
                    {
                        // R0 = R2*8 + R2 = 9*R2, and the following shift makes it 72*R2. For
                        // example, R2 = 2 gives 144, so the word read is at 0x02027370 + 144 + 0xC
                        // = 0x0202740C.
                        uint lhs = ctx.R0;
                uint rhs = ctx.R2;
                uint res = (lhs + rhs);
                ctx.R0 = (res);
                    }

                    // 0x8012EE2: LSLS R0, R0, #0x3
                    ctx.R0 = ((((uint)(ctx.R0 << 3)) & 0xFFFFFFFF));

                    // 0x8012EE4: LDR R1, =0x02027370
                    ctx.R1 = 0x2027370U;
                    {
                        // Adding the base 0x02027370 picks the 72-byte entry for index R2. Its
                        // word at offset 0xC decides whether the centred first line is printed.
                        uint lhs = ctx.R0;
                uint rhs = ctx.R1;
                uint res = (lhs + rhs);
                ctx.R0 = (res);
                    }

                    // 0x8012EE8: LDR R0, [R0, #0xc]
                    ctx.R0 = Loads.Word(ctx.R0 + 0xC, 3508195610u);

                    // 0x8012EEA: CMP R0, #0x6
                    {
                        // Only Z is computed, which is all the following BNE reads. Any value
                        // other than 6 skips straight to the list at 0x8012F24.
                        uint a = ctx.R0;
                uint imm = 0x6;
                uint res = (a - imm);
                ctx.Z = ((uint)(res) == 0);
                    }

                    // 0x8012EEC: BNE 0x8012f24
                    if (ctx.Z == false) {
                        AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    } else {
                        AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(9, 0, 0, 0, 0));

                        // 0x8012EEE: LSLS R0, R2, #0x1
                        ctx.R0 = ((((uint)(ctx.R2 << 1)) & 0xFFFFFFFF));
                        {
                            // R0 = R2*2 + R2 = 3*R2, and the next shift makes it 24*R2, the stride
                            // of the records at SP+4.
                            uint lhs = ctx.R0;
                uint rhs = ctx.R2;
                uint res = (lhs + rhs);
                ctx.R0 = (res);
                        }

                        // 0x8012EF2: LSLS R0, R0, #0x3
                        ctx.R0 = ((((uint)(ctx.R0 << 3)) & 0xFFFFFFFF));

                        // 0x8012EF4: MOV R4, SP
                        ctx.R4 = ctx.R13;

                        // 0x8012EF6: ADDS R4, R4, R0
                        {
                            // R4 = SP + 24*R2 + 4, which points at record R2 inside the buffer at
                            // SP+4. For example, R2 = 1 gives SP+28. R4 is read only after
                            // RestoreSavedWindows has filled that buffer.
                            uint lhs = ctx.R4;
                uint rhs = ctx.R0;
                uint res = (lhs + rhs);
                ctx.R4 = (res);
                        }

                        // 0x8012EF8: ADDS R4, #0x4
                        {
                            uint lhs = ctx.R4;
                uint imm = 0x4;
                uint res = (lhs + imm);
                ctx.N = ((int)(res) < 0);
                ctx.Z = ((uint)(res) == 0);
                ctx.C = res < lhs;
                ctx.V = ((int)(((lhs ^ res) & (imm ^ res))) < 0);
                ctx.R4 = (res);
                        }

                        // 0x8012EFA: ADD R0, SP, #0x4
                        {
                            // R0 = SP+4 is the buffer address passed to RestoreSavedWindows.
                            uint lhs = ctx.R13;
                uint imm = 0x4;
                uint res = (lhs + imm);
                ctx.R0 = (res);
                        }
                        AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));

                        // 0x8012EFC: BL 0x8012dd8
                        ctx.R14 = (uint)(0x8012F00 | 1);
                        Funcs.RestoreSavedWindows(ctx);
                        if (Recomp.IsUnwinding) {
                            if (!Recomp.TryResumeAt(134295296u)) return;
                        }
                        AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1));

                        // 0x8012F00: LDR R0, [R5]
                        ctx.R0 = Loads.Word(ctx.R5, 4293263333u);
                        // The word at record+0x0 is passed in R0 to GetStringLineWidth, and its
                        // result comes back in R0.
                        AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));

                        // 0x8012F02: BL 0x80020bc
                        ctx.R14 = (uint)(0x8012F06 | 1);
                        Funcs.GetStringLineWidth(ctx);
                        if (Recomp.IsUnwinding) {
                            if (!Recomp.TryResumeAt(134295302u)) return;
                        }
                        // R1 takes the result of GetStringLineWidth before R0 is reused.
                        AGBModern.Scheduler.Cycles += (4 + CPUTiming.ROMFetch(6, 1, 4, 2, 2));

                        // 0x8012F06: MOV R1, R0
                        ctx.R1 = ctx.R0;

                        // 0x8012F08: LDR R0, [R4, #0x14]
                        ctx.R0 = Loads.Word(ctx.R4 + 0x14, 12583104u);

                        // 0x8012F0A: LDRB R0, [R0, #0x2]
                        ctx.R0 = Memory.Read8(ctx.R0 + 0x2, 440408640u);

                        // 0x8012F0C: LSLS R0, R0, #0x3
                        ctx.R0 = ((((uint)(ctx.R0 << 3)) & 0xFFFFFFFF));

                        // 0x8012F0E: SUBS R0, R0, R1
                        {
                            // R0 = (byte at offset 2 of the pointer stored at R4+0x14) * 8 minus
                            // the result of GetStringLineWidth. It can be negative.
                            uint lhs = ctx.R0;
                uint rhs = ctx.R1;
                uint res = (lhs - rhs);
                ctx.R0 = (res);
                        }

                        // 0x8012F10: LSRS R1, R0, #0x1f
                        ctx.R1 = ctx.R0 >> 0x1F;

                        // 0x8012F12: ADDS R0, R0, R1
                        {
                            // Adding the sign bit before the arithmetic shift makes the halving
                            // round toward zero. For example, 80 - 40 = 40 gives 20, while 16 - 21
                            // = -5 becomes -4 and then -2.
                            uint lhs = ctx.R0;
                uint rhs = ctx.R1;
                uint res = (lhs + rhs);
                ctx.R0 = (res);
                        }

                        // 0x8012F14: ASRS R0, R0, #0x1
                        ctx.R0 = (uint)((int)ctx.R0 >> 1);
                        {
                            // 8 is added to the halved difference, so the two examples give x
                            // values of 28 and 6.
                            uint lhs = ctx.R0;
                uint imm = 0x8;
                uint res = (lhs + imm);
                ctx.C = res < lhs;
                ctx.V = ((int)(((lhs ^ res) & (imm ^ res))) < 0);
                ctx.R0 = (res);
                        }

                        // 0x8012F18: LDR R2, [R5]
                        ctx.R2 = Loads.Word(ctx.R5, 553656576u);

                        // 0x8012F1A: LDR R3, [R5, #0x10]
                        ctx.R3 = Loads.Word(ctx.R5 + 0x10, 2432733440u);

                        // 0x8012F1C: MOVS R1, #0x0
                        ctx.R1 = (0x0U);
                        {
                            // R1 = 0 and a zero stored at [SP] become the second and the fifth
                            // argument of the print call.
                            uint res = ctx.R1;
                ctx.N = ((int)(res) < 0);
                ctx.Z = ((uint)(res) == 0);
                        }

                        // 0x8012F1E: STR R1, [SP]
                        Memory.Write32(ctx.R13, ctx.R1);
                        AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));

                        // 0x8012F20: BL 0x8002874
                        ctx.R14 = (uint)(0x8012F24 | 1);
                        // This prints the word at record+0x0 with R0 = the x value computed above,
                        // R1 = 0, R2 = that word, R3 = the word at record+0x10, and [SP] = 0.
                        Funcs.PrintFormattedStringOnWindow(ctx);
                        if (Recomp.IsUnwinding) {
                            if (!Recomp.TryResumeAt(134295332u)) return;
                        }
                    }
                // Both results of the compare with 6 rejoin here before the entry list is set up.
                AGBModern.Scheduler.Cycles += (4 + CPUTiming.ROMFetch(3, 0, 2, 2, 2));

                // 0x8012F24: LDR R7, [R5, #0x8]
                ctx.R7 = Loads.Word(ctx.R5 + 0x8, 1760454894u);

                // 0x8012F26: LDR R4, [R5, #0x4]
                ctx.R4 = Loads.Word(ctx.R5 + 0x4, 553656576u);

                // 0x8012F28: LDR R6, [R5, #0xc]
                ctx.R6 = Loads.Word(ctx.R5 + 0xC, 1183401609u);

                // 0x8012F2A: MOVS R1, #0x0
                ctx.R1 = (0x0U);

                // 0x8012F2C: MOV R9, R1
                ctx.R9 = ctx.R1;

                // 0x8012F2E: LDR R0, [R4]
                ctx.R0 = Loads.Word(ctx.R4, 671098880u);

                // 0x8012F30: MOV R10, R8
                ctx.R10 = ctx.R8;
                {
                    // The setup has loaded R7 = the value table at record+0x8, R4 = the entry list
                    // at record+0x4, R6 = an optional halfword list at record+0xC, and R9 = row 0,
                    // and it has moved the flag pointer to R10. A zero first word in the entry
                    // list means there are no rows.
                    uint lhs = ctx.R0;
                uint imm = 0x0;
                uint res = (lhs - imm);
                ctx.N = ((int)(res) < 0);
                ctx.Z = ((uint)(res) == 0);
                ctx.C = (uint)imm <= (uint)lhs;
                ctx.V = ((int)(((lhs ^ imm) & (lhs ^ res))) < 0);
                }

                // 0x8012F34: BEQ 0x8012f92
                if (ctx.Z == true) {
                    // An empty list skips the loop but still reaches the call to sub_80073E0 and
                    // the clearing of the flag.
                    AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                } else {
                    AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(2, 0, 0, 0, 0));

                    // 0x8012F36: ADD R0, SP, #0x64
                    ctx.R0 = (((uint)((ctx.R13 + 0x64) & 0xFFFFFFFF)));
                    // R8 now holds the text buffer at SP+0x64. The earlier value in R8 was copied
                    // to R10 on the line above, so it is not lost.
                    ctx.R8 = ctx.R0;
                    // Each pass handles one 8-byte entry. The loop stops when the first word of
                    // the next entry is zero, and the first entry has already passed that test
                    // above.
                    while (true) {
                        // Pending events get a chance to run on every row, so a long list does not
                        // delay them.
                        AGBModern.Scheduler.Cycles += (2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1));
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }

                        // 0x8012F3A: LDR R3, [R4]
                        ctx.R3 = Loads.Word(ctx.R4, 673851434u);

                        // 0x8012F3C: LDRB R0, [R3]
                        ctx.R0 = Memory.Read8(ctx.R3, 3506491648u);
                        {
                            // If the entry's string starts with byte 0x2A, R3 is moved one byte
                            // past it. That pointer is later passed to sprintfStatic in R3.
                            uint a = ctx.R0;
                uint imm = 0x2A;
                uint res = (a - imm);
                ctx.Z = ((uint)(res) == 0);
                        }

                        // 0x8012F40: BNE 0x8012f44
                        if (ctx.Z == false) {
                            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                        } else {
                            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 0, 0, 0, 0));

                            // 0x8012F42: ADDS R3, #0x1
                            {
                                uint lhs = ctx.R3;
                uint imm = 0x1;
                uint res = (lhs + imm);
                ctx.R3 = (res);
                            }
                        }
                        AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(2, 0, 0, 0, 0));

                        // 0x8012F44: CMP R6, #0x0
                        {
                            // When R6 is zero there is no halfword list, and the value is picked
                            // by the sign of the entry's second word.
                            uint a = ctx.R6;
                uint imm = 0x0;
                uint res = (a - imm);
                ctx.Z = ((uint)(res) == 0);
                        }

                        // 0x8012F46: BEQ 0x8012f58
                        if (ctx.Z == true) {
                            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                            AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1));

                            // 0x8012F58: LDR R0, [R4, #0x4]
                            ctx.R0 = Loads.Word(ctx.R4 + 0x4, 3657554433u);
                            {
                                // The entry's second word is tested as a signed number. BGE is
                                // taken when N equals V.
                                uint a = ctx.R0;
                uint imm = 0x0;
                uint res = (a - imm);
                ctx.N = ((int)(res) < 0);
                ctx.Z = ((uint)(res) == 0);
                ctx.C = (uint)imm <= (uint)a;
                ctx.V = ((int)(((a ^ imm) & (a ^ res))) < 0);
                            }

                            // 0x8012F5C: BGE 0x8012f62
                            if (ctx.N == ctx.V) {
                                // If the second word is zero or positive, R2 = the first word of
                                // the R7 table.
                                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                                AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1));

                                // 0x8012F62: LDR R2, [R7]
                                ctx.R2 = Loads.Word(ctx.R7, 1226131733u);
                            } else {
                                // If the second word is negative, R2 = the second word of the R7
                                // table.
                                AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1));

                                // 0x8012F5E: LDR R2, [R7, #0x4]
                                ctx.R2 = Loads.Word(ctx.R7 + 0x4, 1748658234u);
                                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                            }
                        } else {
                            // With a halfword list, R2 = the word at R7 + halfword*4. For example,
                            // a halfword of 3 reads R7+12. R6 then moves on by one halfword for
                            // the next row.
                            AGBModern.Scheduler.Cycles += (2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2));

                            // 0x8012F48: LDRH R0, [R6]
                            ctx.R0 = Loads.Halfword(ctx.R6, 432019904u);

                            // 0x8012F4A: LSLS R0, R0, #0x2
                            ctx.R0 = ((((uint)(ctx.R0 << 2)) & 0xFFFFFFFF));

                            // 0x8012F4C: ADDS R0, R0, R7
                            {
                                uint lhs = ctx.R0;
                uint rhs = ctx.R7;
                uint res = (lhs + rhs);
                ctx.R0 = (res);
                            }

                            // 0x8012F4E: LDR R2, [R0]
                            ctx.R2 = Loads.Word(ctx.R0, 3758612487u);

                            // 0x8012F50: ADDS R6, #0x2
                            {
                                uint lhs = ctx.R6;
                uint imm = 0x2;
                uint res = (lhs + imm);
                ctx.N = ((int)(res) < 0);
                ctx.Z = ((uint)(res) == 0);
                ctx.C = res < lhs;
                ctx.V = ((int)(((lhs ^ res) & (imm ^ res))) < 0);
                ctx.R6 = (res);
                            }
                            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                        }
                        // sprintfStatic gets R0 = the buffer at SP+0x64, R1 = the format at
                        // 0x080D4828, R2 = the chosen value, and R3 = the entry string.
                        AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1));

                        // 0x8012F64: MOV R0, R8
                        ctx.R0 = ctx.R8;

                        // 0x8012F66: LDR R1, =0x080d4828
                        ctx.R1 = 0x80D4828U;
                        AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));

                        // 0x8012F68: BL 0x8002768
                        ctx.R14 = (uint)(0x8012F6C | 1);
                        Funcs.sprintfStatic(ctx);
                        if (Recomp.IsUnwinding) {
                            // 134295404 is 0x8012F6C, the return address of the sprintfStatic
                            // call.
                            if (!Recomp.TryResumeAt(134295404u)) return;
                        }
                        AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(5, 0, 0, 0, 0));

                        // 0x8012F6C: MOV R0, R5
                        ctx.R0 = ctx.R5;

                        // 0x8012F6E: ADDS R0, #0x14
                        {
                            // GetMenuEntryYCoord is passed record+0x14 in R0 and the row index R9
                            // in R1.
                            uint lhs = ctx.R0;
                uint imm = 0x14;
                uint res = (lhs + imm);
                ctx.N = ((int)(res) < 0);
                ctx.Z = ((uint)(res) == 0);
                ctx.C = res < lhs;
                ctx.V = ((int)(((lhs ^ res) & (imm ^ res))) < 0);
                ctx.R0 = (res);
                        }

                        // 0x8012F70: MOV R1, R9
                        ctx.R1 = ctx.R9;
                        AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));

                        // 0x8012F72: BL 0x801367c
                        ctx.R14 = (uint)(0x8012F76 | 1);
                        Funcs.GetMenuEntryYCoord(ctx);
                        if (Recomp.IsUnwinding) {
                            if (!Recomp.TryResumeAt(134295414u)) return;
                        }
                        AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1));

                        // 0x8012F76: ADDS R1, R0, #0x0
                        {
                            // ADDS #0 copies the result of GetMenuEntryYCoord into R1, where the
                            // print call takes its second argument.
                            uint lhs = ctx.R0;
                uint imm = 0x0;
                uint res = (lhs + imm);
                ctx.C = res < lhs;
                ctx.V = ((int)(((lhs ^ res) & (imm ^ res))) < 0);
                ctx.R1 = (res);
                        }

                        // 0x8012F78: LDR R3, [R5, #0x10]
                        ctx.R3 = Loads.Word(ctx.R5 + 0x10, 2415955968u);

                        // 0x8012F7A: MOVS R0, #0x0
                        ctx.R0 = (0x0U);

                        // 0x8012F7C: STR R0, [SP]
                        Memory.Write32(ctx.R13, ctx.R0);

                        // 0x8012F7E: MOVS R0, #0x8
                        {
                            // The print call gets R0 = 8, R1 = the value from GetMenuEntryYCoord,
                            // R2 = the formatted buffer, R3 = the word at record+0x10, and [SP] =
                            // 0. Every row is therefore printed with R0 = 8.
                            uint res = 0x8U;
                ctx.N = ((int)(res) < 0);
                ctx.Z = ((uint)(res) == 0);
                ctx.R0 = (res);
                        }

                        // 0x8012F80: MOV R2, R8
                        ctx.R2 = ctx.R8;
                        AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));

                        // 0x8012F82: BL 0x8002874
                        ctx.R14 = (uint)(0x8012F86 | 1);
                        Funcs.PrintFormattedStringOnWindow(ctx);
                        if (Recomp.IsUnwinding) {
                            if (!Recomp.TryResumeAt(134295430u)) return;
                        }
                        AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1));

                        // 0x8012F86: ADDS R4, #0x8
                        {
                            // R4 steps to the next 8-byte entry, and R9 counts the rows printed so
                            // far.
                            uint lhs = ctx.R4;
                uint imm = 0x8;
                uint res = (lhs + imm);
                ctx.R4 = (res);
                        }

                        // 0x8012F88: MOVS R1, #0x1
                        ctx.R1 = (0x1U);
                        {
                            uint lhs = ctx.R9;
                uint rhs = ctx.R1;
                uint res = (lhs + rhs);
                ctx.R9 = (res);
                        }

                        // 0x8012F8C: LDR R0, [R4]
                        ctx.R0 = Loads.Word(ctx.R4, 3520319955u);
                        {
                            // The first word of the new entry is tested. A nonzero word means
                            // another row.
                            uint a = ctx.R0;
                uint imm = 0x0;
                uint res = (a - imm);
                ctx.N = ((int)(res) < 0);
                ctx.Z = ((uint)(res) == 0);
                ctx.C = (uint)imm <= (uint)a;
                ctx.V = ((int)(((a ^ imm) & (a ^ res))) < 0);
                        }

                        // 0x8012F90: BNE 0x8012f3a
                        if (ctx.Z == false) {
                            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                            // A nonzero first word loops back to 0x8012F3A.
                            continue;
                        }
                        // A zero first word ends the list.
                        break;
                    }
                }
                AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1));

                // 0x8012F92: LDR R0, [R5, #0x10]
                ctx.R0 = Loads.Word(ctx.R5 + 0x10, 4196727332u);
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));

                // 0x8012F94: BL 0x80073e0
                ctx.R14 = (uint)(0x8012F98 | 1);
                // sub_80073E0 is called with the same word from record+0x10 that sub_80073B8
                // received before drawing.
                Funcs.sub_80073E0(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134295448u)) return;
                }
                // A zero byte is written to record+0x4D through R10, which clears the flag. The
                // redraw then runs again only after something sets the flag, as sub_8012EA4 does.
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(2, 1, 0, 0, 0));

                // 0x8012F98: MOVS R0, #0x0
                ctx.R0 = (0x0U);

                // 0x8012F9A: MOV R1, R10
                ctx.R1 = ctx.R10;

                // 0x8012F9C: STRB R0, [R1]
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                }
                // Both the redraw path and the flag-zero path continue from here to the cursor
                // step.
                AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1));

                // 0x8012F9E: MOV R0, R5
                ctx.R0 = ctx.R5;

                // 0x8012FA0: ADDS R0, #0x4e
                {
                    uint lhs = ctx.R0;
                uint imm = 0x4E;
                uint res = (lhs + imm);
                ctx.R0 = (res);
                }

                // 0x8012FA2: LDRB R0, [R0]
                ctx.R0 = Memory.Read8(ctx.R0, 3490697231u);
                {
                    // If the byte at record+0x4E is zero, no cursor routine is called.
                    uint a = ctx.R0;
                uint imm = 0x0;
                uint res = (a - imm);
                ctx.N = ((int)(res) < 0);
                ctx.Z = ((uint)(res) == 0);
                ctx.C = (uint)imm <= (uint)a;
                ctx.V = ((int)(((a ^ imm) & (a ^ res))) < 0);
                }

                // 0x8012FA6: BEQ 0x8012fc8
                if (ctx.Z == true) {
                    AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                } else {
                    AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1));

                    // 0x8012FA8: MOV R0, R5
                    ctx.R0 = ctx.R5;

                    // 0x8012FAA: ADDS R0, #0x4c
                    {
                        // The byte at record+0x4C, which sub_8012EA4 fills from its R1, decides
                        // which routine is given record+0x14.
                        uint lhs = ctx.R0;
                uint imm = 0x4C;
                uint res = (lhs + imm);
                ctx.R0 = (res);
                    }

                    // 0x8012FAC: LDRB R0, [R0]
                    ctx.R0 = Memory.Read8(ctx.R0, 3490107398u);
                    {
                        uint a = ctx.R0;
                uint imm = 0x0;
                uint res = (a - imm);
                ctx.Z = ((uint)(res) == 0);
                    }

                    // 0x8012FB0: BEQ 0x8012fc0
                    if (ctx.Z == true) {
                        // When the byte at record+0x4C is zero, sub_8013660 is called with
                        // record+0x14.
                        AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                        AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(4, 0, 0, 0, 0));

                        // 0x8012FC0: MOV R0, R5
                        ctx.R0 = ctx.R5;

                        // 0x8012FC2: ADDS R0, #0x14
                        {
                            uint lhs = ctx.R0;
                uint imm = 0x14;
                uint res = (lhs + imm);
                ctx.N = ((int)(res) < 0);
                ctx.Z = ((uint)(res) == 0);
                ctx.C = res < lhs;
                ctx.V = ((int)(((lhs ^ res) & (imm ^ res))) < 0);
                ctx.R0 = (res);
                        }
                        AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));

                        // 0x8012FC4: BL 0x8013660
                        ctx.R14 = (uint)(0x8012FC8 | 1);
                        Funcs.sub_8013660(ctx);
                        if (Recomp.IsUnwinding) {
                            // 134295496 is 0x8012FC8, the return address of the sub_8013660 call.
                            if (!Recomp.TryResumeAt(134295496u)) return;
                        }
                    } else {
                        // When the byte at record+0x4C is nonzero, AddMenuCursorSprite is called
                        // with record+0x14.
                        AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(4, 0, 0, 0, 0));

                        // 0x8012FB2: MOV R0, R5
                        ctx.R0 = ctx.R5;

                        // 0x8012FB4: ADDS R0, #0x14
                        {
                            uint lhs = ctx.R0;
                uint imm = 0x14;
                uint res = (lhs + imm);
                ctx.N = ((int)(res) < 0);
                ctx.Z = ((uint)(res) == 0);
                ctx.C = res < lhs;
                ctx.V = ((int)(((lhs ^ res) & (imm ^ res))) < 0);
                ctx.R0 = (res);
                        }
                        AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));

                        // 0x8012FB6: BL 0x8009164
                        ctx.R14 = (uint)(0x8012FBA | 1);
                        Funcs.AddMenuCursorSprite(ctx);
                        if (Recomp.IsUnwinding) {
                            if (!Recomp.TryResumeAt(134295482u)) return;
                        }
                        AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 0, 0, 0, 0));
                        AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    }
                }
                // All paths meet here, and the exit unwinds the frame in the reverse order of
                // entry.
                AGBModern.Scheduler.Cycles += (3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2));
            
            // 0x8012FC8: ADD SP, #0x164
            {
                // This releases the 356 bytes reserved at entry. It must come first so that SP
                // points at the saved R8 to R10.
                uint lhs = ctx.R13;
                uint imm = (uint)0x164;
                uint res = (lhs + imm);
                ctx.R13 = (res);
            }

            // 0x8012FCA: POP {R3-R5}
            {
                // The saved R8 to R10 are read into R3 to R5, in the order they were pushed, and
                // then moved back into the high registers.
                uint addr = ctx.R13;
                ctx.R3 = Memory.Read32(addr, 1184974497u);
                ctx.R4 = Memory.Read32(addr + 4, 1184974497u);
                ctx.R5 = Memory.Read32(addr + 8, 1184974497u);
                AGBModern.Scheduler.Cycles -= (CPUTiming.SequentialSaving(addr, 3));
                ctx.R13 = (addr + 12);
            }

            // 0x8012FCC: MOV R8, R3
            ctx.R8 = ctx.R3;

            // 0x8012FCE: MOV R9, R4
            ctx.R9 = ctx.R4;

            // 0x8012FD0: MOV R10, R5
            ctx.R10 = ctx.R5;

            // 0x8012FD2: POP {R4-R7}
            {
                // This restores the caller's R4 to R7, which were pushed first and so sit above R8
                // to R10.
                uint addr = ctx.R13;
                ctx.R4 = Memory.Read32(addr, 1191200512u);
                ctx.R5 = Memory.Read32(addr + 4, 1191200512u);
                ctx.R6 = Memory.Read32(addr + 8, 1191200512u);
                ctx.R7 = Memory.Read32(addr + 12, 1191200512u);
                AGBModern.Scheduler.Cycles -= (CPUTiming.SequentialSaving(addr, 4));
                ctx.R13 = (addr + 16);
            }

            // 0x8012FD4: POP {R0}
            {
                // As in sub_8012EA4, the saved LR goes into R0 and is then checked against
                // returnTarget.
                uint addr = ctx.R13;
                uint result = Memory.Read32(addr, 3052451312u);
                ctx.R13 = (addr + 4);
                ctx.R0 = result;
            }
            AGBModern.Scheduler.Cycles += (CPUTiming.JumpCycles(ctx.R0, (((uint)(ctx.R0)) & 0x1) != 0));
            if ((uint)(ctx.R0 & ~1u) != (returnTarget)) {
                // The unsigned test covers 0x8012EBE through 0x8012FD7, which is this function's
                // own body. A target in that range throws JumpError; any other target goes to
                // IndirectJump.
                if (((uint)(ctx.R0 & ~1u) - 0x8012EBEu) < 0x11Au) {
                    throw Recomp.JumpError("sub_8012EBC", 0x8012FD6u, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
            }
        }
    }
}
