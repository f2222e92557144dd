/*
 * Emulates a group of ARM Thumb routines on the register set held in a RecompContext, reading and
 * writing emulated memory through Memory and Loads. Each routine charges fetch costs to the shared
 * Cycles counter and runs HandleEvents if that passes NextEvent. Each then saves registers on the
 * emulated stack, does its work, and returns through a popped or linked address that is checked
 * against the caller's R14. Several routines share one signed halfword at 33791456 as a current
 * value: ResetCurrentScriptFile, sub_80A7744 and sub_80A7754 store -1 there, SetCurrentScriptFile
 * stores a new value, and ChangeScriptFile picks between the two. sub_80A7688 builds an 8-byte
 * stack record from a table entry and passes it on, together with a handle from OpenFile or zero.
 */
using System;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes R0 as a base pointer kept in R4, the low halfword of R2 as a table index, and
            /// R3 kept in R6 for the later call. It builds an 8-byte record at SP: word 0 packs two
            /// entry fields, and word 1 holds a word read from the opened file, or 0. It passes the
            /// record to sub_80A67CC, stores the handle (or 0) at R4+84, and calls sub_80A6EFC only
            /// when the signed halfword at R4+82 is not negative.
            /// </summary>
            public static void sub_80A7688(RecompContext ctx)
            {
                // The link value with its low bit cleared; the epilogue compares the popped return
                // address against this to tell a normal return from any other jump.
                uint returnAddress = ctx.R14 & ~1u;
                // Fetch cost for the prologue is charged before the event check, so pending
                // scheduler events run before this routine touches memory.
                Cycles += 7 + CPUTiming.ROMFetch(13, 6, 7, 3, 4);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                // Emulates push {r4, r5, r6, lr}: four words go below SP at ascending addresses,
                // and the sequential-store saving is taken back from Cycles.
                uint r13_2 = ctx.R13;
                uint address_3 = r13_2 - 16;
                Write32(address_3, ctx.R4);
                Write32(address_3 + 4, ctx.R5);
                Write32(address_3 + 8, ctx.R6);
                Write32(address_3 + 12, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(address_3, 4);
                ctx.R13 = r13_2 - 16;
                // Reserves the 8-byte local record at SP. Word 0 is built below, and word 1 (SP+4)
                // receives either the file word or zero.
                ctx.R13 = ctx.R13 - 8;
                ctx.R4 = ctx.R0;
                ctx.R6 = ctx.R3;
                // Shift left 16, then arithmetic right 13, sign-extends the low halfword and
                // multiplies it by 8, so entries are 8 bytes apart. For example, R2 = 3 gives 24,
                // and a low halfword of 65535 (-1) gives -8.
                ctx.R2 = ctx.R2 << 16;
                ctx.R2 = (uint)((int)(ctx.R2) >> 13);
                ctx.R0 = 135364236u;
                ctx.R2 = ctx.R2 + ctx.R0;
                ctx.R5 = 0;
                ctx.R0 = 0;
                // The entry's first byte is read as signed, then the two shifts keep only its low
                // 16 bits. For example, byte -2 becomes 65534.
                ctx.R0 = (uint)(sbyte)Memory.Read8(ctx.R2 + ctx.R0, 201329664u);
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16;
                // Keeps the upper halfword of the current stack word and puts the byte value in
                // the lower half. The next step then replaces the upper half, so no old bits
                // survive.
                ctx.R3 = 4294901760u;
                uint value_15 = LibRecomp.Loads.Word(ctx.R13, 1124156161u);
                ctx.R1 = value_15;
                ctx.R1 = ctx.R1 & ctx.R3;
                ctx.R1 = ctx.R1 | ctx.R0;
                Write32(ctx.R13, ctx.R1);
                // The halfword at entry+2 becomes the upper half of the record's word 0. For
                // example, byte -2 and halfword 7 give 7<<16 | 65534 = 524286.
                uint value_25 = LibRecomp.Loads.Halfword(ctx.R2 + 2, 1208633354u);
                ctx.R3 = value_25;
                ctx.R3 = ctx.R3 << 16;
                ctx.R0 = 65535u;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R0 = ctx.R0 | ctx.R3;
                Write32(ctx.R13, ctx.R0);
                // The word at entry+4 chooses the path: zero goes to L0, which stores R5 (still 0)
                // into the record, and anything else is passed to OpenFile.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R2 + 4, 3490893842u);
                // cmp r0, #0
                {
                    uint value = ctx.R0;
                    uint imm_35 = 0;
                    uint rd = value - imm_35;
                    ctx.N = (int)(rd) < 0;
                    ctx.Z = rd == 0;
                    ctx.C = value >= imm_35;
                    ctx.V = (int)((value ^ imm_35) & (value ^ rd)) < 0;
                }
                // beq 24
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    goto L0;
                }
                // Non-zero path: R0 still holds the entry's word and R1 gets a second constant
                // argument for OpenFile. R14 is set to the odd link value whose even form is the
                // resume address checked afterwards.
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R1 = 166068224u;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134903493u;
                OpenFile(ctx);
                // If the scheduler is unwinding and cannot resume at this call site, the routine
                // returns at once and leaves the rest of its work undone.
                if (IsUnwinding && !TryResumeAt(134903492u)) return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                uint value_59 = ctx.R0;
                uint imm_60 = 0;
                uint rd_62 = value_59 + imm_60;
                ctx.C = rd_62 < value_59;
                ctx.V = (int)((value_59 ^ rd_62) & (imm_60 ^ rd_62)) < 0;
                // OpenFile's result is kept in R5. It stays in R0 as the first argument to
                // GetFileDataPtr, with R1 = 0 as the second.
                ctx.R5 = rd_62;
                uint imm_65 = 0;
                ctx.N = (int)(imm_65) < 0;
                ctx.Z = imm_65 == 0;
                ctx.R1 = imm_65;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134903501u;
                GetFileDataPtr(ctx);
                if (IsUnwinding && !TryResumeAt(134903500u)) return;
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // The record's word 1 comes from R5+4, the handle returned by OpenFile; the R0
                // that GetFileDataPtr returns is overwritten here.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R5 + 4, 3758743561u);
                Write32(ctx.R13 + 4, ctx.R0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            // Zero path: R5 is still 0 here, so the record's word 1 is 0, and R4+84 later receives
            // 0 as well.
            L0: Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0); Write32(ctx.R13 + 4, ctx.R5);
            L1: Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // sub_80A67CC receives the base pointer in R0, the address of the 8-byte record in
                // R1, and the caller's original R3 in R2.
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R13;
                uint value_106 = ctx.R6;
                uint imm_107 = 0;
                uint rd_109 = value_106 + imm_107;
                ctx.N = (int)(rd_109) < 0;
                ctx.Z = rd_109 == 0;
                ctx.C = rd_109 < value_106;
                ctx.V = (int)((value_106 ^ rd_109) & (imm_107 ^ rd_109)) < 0;
                ctx.R2 = rd_109;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134903537u;
                sub_80A67CC(ctx);
                if (IsUnwinding && !TryResumeAt(134903536u)) return;
                Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                // The handle from OpenFile, or 0 on the zero path, is stored at offset 84 of the
                // base object after sub_80A67CC returns.
                Write32(ctx.R4 + 84, ctx.R5);
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 + 82u;
                ctx.R1 = 0;
                // Reads offset 82 as a signed halfword, so values from 32768 to 65535 count as
                // negative and skip the next call.
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 3674594053u);
                // cmp r0, #0
                {
                    uint value = ctx.R0;
                    uint imm_127 = 0;
                    uint rd = value - imm_127;
                    ctx.N = (int)(rd) < 0;
                    ctx.Z = rd == 0;
                    ctx.C = value >= imm_127;
                    ctx.V = (int)((value ^ imm_127) & (value ^ rd)) < 0;
                }
                // After cmp with 0, N != V is the signed less-than test. For example, -1 branches
                // to L2 and 0 falls through.
                if (ctx.N != ctx.V)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    goto L2;
                }
                Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // 128 shifted left by 4 gives 2048, which sub_80A6EFC receives in R1 with the base
                // pointer in R0 and 0 in R2.
                ctx.R1 = 128u;
                ctx.R1 = ctx.R1 << 4;
                uint value_139 = ctx.R4;
                uint imm_140 = 0;
                uint rd_142 = value_139 + imm_140;
                ctx.C = rd_142 < value_139;
                ctx.V = (int)((value_139 ^ rd_142) & (imm_140 ^ rd_142)) < 0;
                ctx.R0 = rd_142;
                uint imm_145 = 0;
                ctx.N = (int)(imm_145) < 0;
                ctx.Z = imm_145 == 0;
                ctx.R2 = imm_145;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134903563u;
                sub_80A6EFC(ctx);
                if (IsUnwinding && !TryResumeAt(134903562u)) return;
            L2: Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Releases the 8-byte record first, so that SP points at the saved R4 to R6 before
                // they are reloaded.
                ctx.R13 = ctx.R13 + 8;
                uint r13_153 = ctx.R13;
                uint address_154 = r13_153;
                ctx.R4 = Memory.Read32(address_154, 1191200512u);
                ctx.R5 = Memory.Read32(address_154 + 4, 1191200512u);
                ctx.R6 = Memory.Read32(address_154 + 8, 1191200512u);
                Cycles -= CPUTiming.SequentialSaving(address_154, 3);
                ctx.R13 = r13_153 + 12;
                uint r13_161 = ctx.R13;
                uint address_162 = r13_161;
                // The saved link word is popped into R0 and becomes the jump target; its low bit
                // is passed to JumpCycles.
                ctx.R0 = Memory.Read32(address_162);
                ctx.R13 = r13_161 + 4;
                uint poppedPc_166 = ctx.R0;
                Cycles += CPUTiming.JumpCycles(poppedPc_166, (poppedPc_166 & 1) != 0);
                // A popped address other than the caller's is checked against the range of 136
                // bytes starting at 134903434. Inside that range it raises JumpError; outside it,
                // control continues through IndirectJump.
                if ((poppedPc_166 & ~1u) != returnAddress)
                {
                    // Tail-call detected
                    if ((poppedPc_166 & ~1u) - 134903434u < 136)
                        throw Recomp.JumpError("sub_80A7688", 134903568u, poppedPc_166);

                    // Irregular return, attempt to jump anyway
                    Recomp.IndirectJump(ctx, poppedPc_166);
                }
                return;
            }

            /// <summary>
            /// Saves the link register, calls sub_80A68A0 with R0 to R3 exactly as received, then
            /// returns through the popped link word. Only SP and R14 are changed before the call.
            /// </summary>
            public static void sub_80A7714(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                uint r13_1 = ctx.R13;
                Write32(r13_1 - 4, ctx.R14);
                ctx.R13 = r13_1 - 4;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134903579u;
                sub_80A68A0(ctx);
                // An unwinding scheduler that cannot resume at the single call site ends the
                // routine here, with the pushed word still on the stack.
                if (IsUnwinding && !TryResumeAt(134903578u)) return;
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint address_5 = ctx.R13;
                ctx.R0 = Memory.Read32(address_5);
                ctx.R13 = address_5 + 4;
                uint poppedPc_9 = ctx.R0;
                Cycles += CPUTiming.JumpCycles(poppedPc_9, (poppedPc_9 & 1) != 0);
                if ((poppedPc_9 & ~1u) != returnAddress)
                {
                    // Tail-call detected
                    if ((poppedPc_9 & ~1u) - 134903574u < 8)
                        throw Recomp.JumpError("sub_80A7714", 134903580u, poppedPc_9);

                    // Irregular return, attempt to jump anyway
                    Recomp.IndirectJump(ctx, poppedPc_9);
                }
                return;
            }

            /// <summary>
            /// Keeps its three arguments in R4 to R6 so both calls see the same values. The first
            /// call is sub_80A7094(R0, 0, R1, R2) and the second is sub_80A7310(R0, R1, 0, R2). The
            /// order is fixed: the second call runs only after the first returns without unwinding.
            /// </summary>
            public static void sub_80A7720(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                uint r13_2 = ctx.R13;
                uint address_3 = r13_2 - 16;
                Write32(address_3, ctx.R4);
                Write32(address_3 + 4, ctx.R5);
                Write32(address_3 + 8, ctx.R6);
                Write32(address_3 + 12, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(address_3, 4);
                ctx.R13 = r13_2 - 16;
                ctx.R4 = ctx.R0;
                ctx.R5 = ctx.R1;
                ctx.R6 = ctx.R2;
                ctx.R1 = 0;
                // For the first call, the caller's R1 moves to R2 and R2 moves to R3, with R1
                // cleared; R0 is passed through unchanged.
                ctx.R2 = ctx.R5;
                uint value_11 = ctx.R6;
                uint imm_12 = 0;
                uint rd_14 = value_11 + imm_12;
                ctx.N = (int)(rd_14) < 0;
                ctx.Z = rd_14 == 0;
                ctx.C = rd_14 < value_11;
                ctx.V = (int)((value_11 ^ rd_14) & (imm_12 ^ rd_14)) < 0;
                ctx.R3 = rd_14;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134903603u;
                sub_80A7094(ctx);
                if (IsUnwinding && !TryResumeAt(134903602u)) return;
                Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // The saved arguments are reloaded from R4 to R6 because the first call may have
                // changed R0 to R3.
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R5;
                ctx.R2 = 0;
                uint value_28 = ctx.R6;
                uint imm_29 = 0;
                uint rd_31 = value_28 + imm_29;
                ctx.N = (int)(rd_31) < 0;
                ctx.Z = rd_31 == 0;
                ctx.C = rd_31 < value_28;
                ctx.V = (int)((value_28 ^ rd_31) & (imm_29 ^ rd_31)) < 0;
                ctx.R3 = rd_31;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134903615u;
                sub_80A7310(ctx);
                if (IsUnwinding && !TryResumeAt(134903614u)) return;
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint r13_45 = ctx.R13;
                uint address_46 = r13_45;
                // Reloads the callee-saved R4 to R6 in push order, then pops the link word
                // separately.
                ctx.R4 = Memory.Read32(address_46, 1191200512u);
                ctx.R5 = Memory.Read32(address_46 + 4, 1191200512u);
                ctx.R6 = Memory.Read32(address_46 + 8, 1191200512u);
                Cycles -= CPUTiming.SequentialSaving(address_46, 3);
                ctx.R13 = r13_45 + 12;
                uint r13_53 = ctx.R13;
                uint address_54 = r13_53;
                ctx.R0 = Memory.Read32(address_54, 1224886530u);
                ctx.R13 = r13_53 + 4;
                uint poppedPc_58 = ctx.R0;
                Cycles += CPUTiming.JumpCycles(poppedPc_58, (poppedPc_58 & 1) != 0);
                if ((poppedPc_58 & ~1u) != returnAddress)
                {
                    // Tail-call detected
                    if ((poppedPc_58 & ~1u) - 134903586u < 34)
                        throw Recomp.JumpError("sub_80A7720", 134903618u, poppedPc_58);

                    // Irregular return, attempt to jump anyway
                    Recomp.IndirectJump(ctx, poppedPc_58);
                }
                return;
            }

            /// <summary>
            /// Stores -1 as a halfword (65535) at 33791456 with no check of the old value, then
            /// returns through R14. It pushes nothing, so no stack work is needed.
            /// </summary>
            public static void sub_80A7744(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 0, 1);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R1 = 33791456u;
                ctx.R2 = 1;
                // rsbs r2, r2, #0
                ctx.R2 = 0u - ctx.R2;
                {
                    // The add of zero emulates a flag-setting register move. The flags come from
                    // the value -1, so N is set and Z is clear.
                    uint imm_7 = 0;
                    uint value = ctx.R2;
                    uint rd = value;
                    rd = rd + imm_7;
                    ctx.N = (int)(rd) < 0;
                    ctx.Z = rd == 0;
                    ctx.C = rd < value;
                    ctx.V = (int)((value ^ rd) & (imm_7 ^ rd)) < 0;
                    ctx.R0 = rd;
                }
                // strh r0, [r1]
                {
                    uint address = ctx.R1;
                    ushort value = (ushort)ctx.R0;
                    // Only the low 16 bits of R0 are written, so the 32-bit -1 lands as 65535,
                    // which the signed reads elsewhere treat as -1.
                    Memory.Write16(address, value);
                }
                uint poppedPc_9 = ctx.R14;
                Cycles += CPUTiming.JumpCycles(poppedPc_9, (poppedPc_9 & 1) != 0);
                if ((poppedPc_9 & ~1u) != returnAddress)
                {
                    // Tail-call detected
                    if ((poppedPc_9 & ~1u) - 134903622u < 14)
                        throw Recomp.JumpError("sub_80A7744", 134903630u, poppedPc_9);

                    // Irregular return, attempt to jump anyway
                    Recomp.IndirectJump(ctx, poppedPc_9);
                }
                return;
            }

            /// <summary>
            /// Same work as sub_80A7744: it unconditionally writes 65535 to the halfword at
            /// 33791456 and returns through R14. Only the address range used for the jump check
            /// differs.
            /// </summary>
            public static void sub_80A7754(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 0, 1);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R1 = 33791456u;
                ctx.R2 = 1;
                // rsbs r2, r2, #0
                ctx.R2 = 0u - ctx.R2;
                {
                    uint imm_7 = 0;
                    uint value = ctx.R2;
                    uint rd = value;
                    rd = rd + imm_7;
                    ctx.N = (int)(rd) < 0;
                    ctx.Z = rd == 0;
                    ctx.C = rd < value;
                    ctx.V = (int)((value ^ rd) & (imm_7 ^ rd)) < 0;
                    ctx.R0 = rd;
                }
                // strh r0, [r1]
                {
                    uint address = ctx.R1;
                    ushort value = (ushort)ctx.R0;
                    Memory.Write16(address, value);
                }
                uint poppedPc_9 = ctx.R14;
                Cycles += CPUTiming.JumpCycles(poppedPc_9, (poppedPc_9 & 1) != 0);
                if ((poppedPc_9 & ~1u) != returnAddress)
                {
                    // Tail-call detected
                    if ((poppedPc_9 & ~1u) - 134903638u < 14)
                        throw Recomp.JumpError("sub_80A7754", 134903646u, poppedPc_9);

                    // Irregular return, attempt to jump anyway
                    Recomp.IndirectJump(ctx, poppedPc_9);
                }
                return;
            }

            /// <summary>
            /// Sign-extends the low halfword of R0 into R4 and calls ResetCurrentScriptFile. It
            /// then stores R4 at 33791456 unless R4 is -1, so passing -1 only performs the reset.
            /// </summary>
            public static void SetCurrentScriptFile(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                uint r13_2 = ctx.R13;
                uint address_3 = r13_2 - 8;
                Write32(address_3, ctx.R4);
                Write32(address_3 + 4, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(address_3, 2);
                ctx.R13 = r13_2 - 8;
                ctx.R0 = ctx.R0 << 16;
                // The shift pair turns, for example, 65535 into -1 and 74565 into 9029, because
                // only the low 16 bits of the argument count.
                uint sext_r0_6 = (uint)((int)ctx.R0 >> 16);
                ctx.N = (int)(sext_r0_6) < 0;
                ctx.Z = sext_r0_6 == 0;
                ctx.C = (ctx.R0 & 32768u) != 0;
                ctx.R4 = sext_r0_6;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134903663u;
                // The reset runs first, so for any value other than -1 the halfword briefly holds
                // -1 before the new value is written.
                ResetCurrentScriptFile(ctx);
                if (IsUnwinding && !TryResumeAt(134903662u)) return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 1;
                // rsbs r0, r0, #0
                ctx.R0 = 0u - ctx.R0;
                // cmp r4, r0
                {
                    // Compares the saved argument with -1 built by rsbs; equality jumps to L2 and
                    // skips the store.
                    uint value = ctx.R4;
                    uint imm_23 = ctx.R0;
                    uint rd = value - imm_23;
                    ctx.N = (int)(rd) < 0;
                    ctx.Z = rd == 0;
                    ctx.C = value >= imm_23;
                    ctx.V = (int)((value ^ imm_23) & (value ^ rd)) < 0;
                }
                // beq 6
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    goto L2;
                }
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                ctx.R0 = 33791456u;
                // Writes the low 16 bits of the sign-extended argument, so a 16-bit value read
                // back as signed equals R4.
                Memory.Write16(ctx.R0, (ushort)ctx.R4);
            L2: Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint r13_41 = ctx.R13;
                uint address_42 = r13_41;
                ctx.R4 = Memory.Read32(address_42, 1191200512u);
                ctx.R13 = r13_41 + 4;
                uint r13_45 = ctx.R13;
                uint address_46 = r13_45;
                // The link word is popped into R0 after R4 is restored from the slot below it.
                ctx.R0 = Memory.Read32(address_46, 2648743392u);
                ctx.R13 = r13_45 + 4;
                uint poppedPc_50 = ctx.R0;
                Cycles += CPUTiming.JumpCycles(poppedPc_50, (poppedPc_50 & 1) != 0);
                if ((poppedPc_50 & ~1u) != returnAddress)
                {
                    // Tail-call detected
                    if ((poppedPc_50 & ~1u) - 134903654u < 30)
                        throw Recomp.JumpError("SetCurrentScriptFile", 134903678u, poppedPc_50);

                    // Irregular return, attempt to jump anyway
                    Recomp.IndirectJump(ctx, poppedPc_50);
                }
                return;
            }

            /// <summary>
            /// Reads the signed halfword at 33791456 and writes 65535 there only when it is not
            /// already -1. The routine does not call other routines; it saves R14 only to return
            /// through a popped word.
            /// </summary>
            public static void ResetCurrentScriptFile(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                uint r13_2 = ctx.R13;
                Write32(r13_2 - 4, ctx.R14);
                ctx.R13 = r13_2 - 4;
                ctx.R2 = 33791456u;
                ctx.R1 = 0;
                // A signed halfword load, so the stored 65535 compares equal to the -1 built in
                // R1.
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R1, 1112097353u);
                ctx.R1 = 1;
                // rsbs r1, r1, #0
                ctx.R1 = 0u - ctx.R1;
                // cmp r0, r1
                {
                    uint value = ctx.R0;
                    uint imm_17 = ctx.R1;
                    uint rd = value - imm_17;
                    ctx.N = (int)(rd) < 0;
                    ctx.Z = rd == 0;
                    ctx.C = value >= imm_17;
                    ctx.V = (int)((value ^ imm_17) & (value ^ rd)) < 0;
                }
                // beq 2
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    goto L3;
                }
                Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                // R1 holds the 32-bit -1, and its low 16 bits are stored, which makes the halfword
                // read back as -1.
                Memory.Write16(ctx.R2, (ushort)ctx.R1);
            L3: Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint address_29 = ctx.R13;
                ctx.R0 = Memory.Read32(address_29);
                ctx.R13 = address_29 + 4;
                uint poppedPc_33 = ctx.R0;
                Cycles += CPUTiming.JumpCycles(poppedPc_33, (poppedPc_33 & 1) != 0);
                if ((poppedPc_33 & ~1u) != returnAddress)
                {
                    // Tail-call detected
                    if ((poppedPc_33 & ~1u) - 134903686u < 26)
                        throw Recomp.JumpError("ResetCurrentScriptFile", 134903704u, poppedPc_33);

                    // Irregular return, attempt to jump anyway
                    Recomp.IndirectJump(ctx, poppedPc_33);
                }
                return;
            }

            /// <summary>
            /// Compares the sign-extended low halfword of R0 with the current signed halfword at
            /// 33791456. If they are equal it returns R0 = 0 and changes nothing. Otherwise a value
            /// of 0 or more goes to SetCurrentScriptFile and a negative value to
            /// ResetCurrentScriptFile, and R0 = 1 is returned. For example, current 5 and argument
            /// 5 give 0, current 5 and argument -3 reset and give 1, and current -1 and argument 2
            /// set 2 and give 1.
            /// </summary>
            public static void ChangeScriptFile(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 0, 2);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                uint r13_2 = ctx.R13;
                Write32(r13_2 - 4, ctx.R14);
                ctx.R13 = r13_2 - 4;
                ctx.R0 = ctx.R0 << 16;
                // The sign-extended argument is kept in both R1, for the compares, and R2, for the
                // later SetCurrentScriptFile call. No call runs in between, so R2 survives to L5.
                ctx.R1 = (uint)((int)ctx.R0 >> 16);
                ctx.R2 = ctx.R1;
                ctx.R0 = 33791456u;
                ctx.R3 = 0;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R3, 3490435083u);
                // cmp r0, r1
                {
                    uint value = ctx.R0;
                    uint imm_17 = ctx.R1;
                    uint rd = value - imm_17;
                    ctx.Z = rd == 0;
                    ctx.C = value >= imm_17;
                    ctx.V = (int)((value ^ imm_17) & (value ^ rd)) < 0;
                }
                // beq 13
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    goto L4;
                }
                // The value differs from the current one: cmp with 0 and bge (N == V) send values
                // of 0 or more to L5.
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r1, #0
                {
                    uint value = ctx.R1;
                    uint imm_27 = 0;
                    uint rd = value - imm_27;
                    ctx.N = (int)(rd) < 0;
                    ctx.Z = rd == 0;
                    ctx.C = value >= imm_27;
                    ctx.V = (int)((value ^ imm_27) & (value ^ rd)) < 0;
                }
                // bge 9
                if (ctx.N == ctx.V)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    goto L5;
                }
                // Negative arguments, including values other than -1, end in a reset of the shared
                // halfword, never in a store of that value.
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134903739u;
                ResetCurrentScriptFile(ctx);
                if (IsUnwinding && !TryResumeAt(134903738u)) return;
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L6;
            // SetCurrentScriptFile receives the sign-extended argument in R0 from R2, and then
            // does its own reset and store.
            L5: Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R2;
                uint value_47 = 0;
                uint rd_49 = ctx.R0 + value_47;
                ctx.N = (int)(rd_49) < 0;
                ctx.Z = rd_49 == 0;
                ctx.C = rd_49 < ctx.R0;
                ctx.V = (int)((ctx.R0 ^ rd_49) & (value_47 ^ rd_49)) < 0;
                ctx.R0 = rd_49;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134903751u;
                SetCurrentScriptFile(ctx);
                if (IsUnwinding && !TryResumeAt(134903750u)) return;
            // Both change paths join here and return 1 in R0.
            L6: Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint imm_53 = 1;
                ctx.N = (int)(imm_53) < 0;
                ctx.Z = imm_53 == 0;
                ctx.R0 = imm_53;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L7;
            // Equal-value path: returns 0 in R0 without calling anything.
            L4: Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint imm_55 = 0;
                ctx.N = (int)(imm_55) < 0;
                ctx.Z = imm_55 == 0;
                ctx.R0 = imm_55;
            L7: Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint r13_57 = ctx.R13;
                uint address_58 = r13_57;
                // The link word is popped into R1 rather than R0, so the 0 or 1 result in R0
                // reaches the caller.
                ctx.R1 = Memory.Read32(address_58, 3036722432u);
                ctx.R13 = r13_57 + 4;
                uint poppedPc_62 = ctx.R1;
                Cycles += CPUTiming.JumpCycles(poppedPc_62, (poppedPc_62 & 1) != 0);
                if ((poppedPc_62 & ~1u) != returnAddress)
                {
                    // Tail-call detected
                    if ((poppedPc_62 & ~1u) - 134903714u < 46)
                        throw Recomp.JumpError("ChangeScriptFile", 134903758u, poppedPc_62);

                    // Irregular return, attempt to jump anyway
                    Recomp.IndirectJump(ctx, poppedPc_62);
                }
                return;
            }

            /// <summary>
            /// Sign-extends the low halfword of R0. For -1 it returns the constant 135364348 in R0.
            /// For any other value it returns the word at 135389784 + value × 4, so for example 3
            /// reads the word at 135389796.
            /// </summary>
            public static void GetGroundScript(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                uint r13_2 = ctx.R13;
                Write32(r13_2 - 4, ctx.R14);
                ctx.R13 = r13_2 - 4;
                ctx.R0 = ctx.R0 << 16;
                ctx.R1 = (uint)((int)ctx.R0 >> 16);
                ctx.R0 = 1;
                // rsbs r0, r0, #0
                ctx.R0 = 0u - ctx.R0;
                // cmp r1, r0
                {
                    uint value = ctx.R1;
                    uint imm_17 = ctx.R0;
                    uint rd = value - imm_17;
                    ctx.N = (int)(rd) < 0;
                    ctx.Z = rd == 0;
                    ctx.C = value >= imm_17;
                    ctx.V = (int)((value ^ imm_17) & (value ^ rd)) < 0;
                }
                // Values other than -1 branch to L8 for the table lookup. Only -1 falls through to
                // the constant.
                if (!ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    goto L8;
                }
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 135364348u;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L9;
            L8: Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 0, 2);
                ctx.R0 = 135389784u;
                // Shifting left by 2 scales the index to 4-byte words before it is added to the
                // table base in R0.
                ctx.R1 = ctx.R1 << 2;
                uint value_38 = ctx.R1;
                uint imm_39 = ctx.R0;
                uint rd_41 = value_38 + imm_39;
                ctx.N = (int)(rd_41) < 0;
                ctx.Z = rd_41 == 0;
                ctx.C = rd_41 < value_38;
                ctx.V = (int)((value_38 ^ rd_41) & (imm_39 ^ rd_41)) < 0;
                ctx.R1 = rd_41;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 1191724808u);
            L9: Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint r13_50 = ctx.R13;
                uint address_51 = r13_50;
                // Pops the link word into R1 so the result left in R0 is kept for the caller.
                ctx.R1 = Memory.Read32(address_51, 3797475928u);
                ctx.R13 = r13_50 + 4;
                uint poppedPc_55 = ctx.R1;
                Cycles += CPUTiming.JumpCycles(poppedPc_55, (poppedPc_55 & 1) != 0);
                if ((poppedPc_55 & ~1u) != returnAddress)
                {
                    // Tail-call detected
                    if ((poppedPc_55 & ~1u) - 134903762u < 38)
                        throw Recomp.JumpError("GetGroundScript", 134903794u, poppedPc_55);

                    // Irregular return, attempt to jump anyway
                    Recomp.IndirectJump(ctx, poppedPc_55);
                }
                return;
            }
        }
    }
}
