/*
 * Five routines, each of which calls GetScriptVarRef with R0 set to the stack pointer. That call
 * fills an 8-byte scratch area: the word at SP is then read as a record pointer and the word at
 * SP+4 as a data pointer. From those two words the routines store one element chosen by the
 * record's first halfword, hand back the data pointer, read the record's signed halfword at offset
 * 8, sum elements over that count, or copy a zero-terminated byte string out. All of them work on
 * the shared RecompContext registers following the Thumb instructions in the block comments, add
 * costs to Scheduler.Cycles and call Recomp.HandleEvents once the count reaches
 * Scheduler.NextEvent. Each ends by popping its saved link value and comparing it with the R14 it
 * was entered with.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Stores R3 into one element of a variable. The lookup uses R0 and R1, narrowed to a
        /// signed 16-bit value kept in R7. R2, narrowed to an unsigned 16-bit index, is kept in R5,
        /// and the value R3 is kept in R6. R4 to R7 are callee-saved: they are pushed on entry and
        /// restored before the return, and 8 more bytes below them hold GetScriptVarRef's output.
        /// </summary>
        public static void SetScriptVarArrayValue(RecompContext ctx) {
            // Bit 0 of the link register only marks Thumb state, so it is cleared before being
            // compared with the popped return target at the end.
            uint returnAddress = ctx.R14 & ~1u;
            /* PUSH {R4,R5,R6,R7,LR} */
            Scheduler.Cycles += CPUTiming.ROMFetch(11, 1, 1, 0, 0);
            // The cycle budget is checked once at entry; this method has no loop that would check
            // it again.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // _sp is the stack pointer before the push; SP is lowered by 20 only after all five
            // words are stored, lowest register at the lowest address as PUSH lays them out.
            uint _sp = ctx.R13;
            Memory.Write32(_sp - 20, ctx.R4);
            Memory.Write32(_sp - 16, ctx.R5);
            Memory.Write32(_sp - 12, ctx.R6);
            Memory.Write32(_sp - 8, ctx.R7);
            Memory.Write32(_sp - 4, ctx.R14);
            // The cycles returned by SequentialSaving for the five consecutive words are
            // subtracted from the count just charged.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp - 20, 5);
            ctx.R13 = _sp - 20u;
            /* SUB SP, SP, #8 */
            ctx.R13 = ctx.R13 - 8;
            /* MOVS R4, R0 */
            ctx.R4 = ctx.R0;
            /* MOVS R6, R3 */
            ctx.R6 = ctx.R3;
            /* LSLS R1, R1, #16 */
            ctx.R1 = ctx.R1 << 16;
            /* ASRS R7, R1, #16 */
            ctx.R7 = (uint)((int)ctx.R1 >> 16);
            /* LSLS R2, R2, #16 */
            ctx.R2 = ctx.R2 << 16;
            /* LSRS R5, R2, #16 */
            ctx.R5 = ctx.R2 >> 16;
            /* MOV R0, SP */
            ctx.R0 = ctx.R13;
            /* MOVS R1, R4 */
            ctx.R1 = ctx.R4;
            /* MOVS R2, R7 */
            {
                // MOVS sets flags, written here as adding zero; R2 gets the sign-extended second
                // argument and R1 the caller's R0 as GetScriptVarRef's arguments.
                uint _a = ctx.R7;
                uint _b = 0;
                uint _r = _a + _b;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.C = _r < _a;
                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                ctx.R2 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* BL GetScriptVarRef */
            ctx.R14 = 0x080019B7;
            // R14 is set to the address after the call with bit 0 set for Thumb; GetScriptVarRef
            // writes into the 8 bytes at R0, which the code below reads back through SP.
            Funcs.GetScriptVarRef(ctx);
            // If a callee started unwinding and execution cannot resume after the call, the method
            // returns at once, skipping the store and the register restore.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080019B6)) return;
            // [SP] now holds the record pointer, whose halfword at offset 0 chooses the kind of
            // store.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
            /* LDR R0, [SP] */
            ctx.R0 = Loads.Word(ctx.R13, 939603969u);
            /* LDRH R0, [R0] */
            ctx.R0 = Loads.Halfword(ctx.R0, 67109888u);
            // The type halfword at offset 0 becomes a zero-based selector. Values 1..8 give table
            // indexes 0..7. A value of 0 gives -1, which sign-extends to 0xFFFFFFFF, is unsigned
            // above 7, and so stores nothing.
            ctx.R0 = ctx.R0 - 1;
            /* LSLS R0, R0, #16 */
            ctx.R0 = ctx.R0 << 16;
            /* ASRS R0, R0, #16 */
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            /* CMP R0, #7 */
            {
                // CMP with BHI is an unsigned test that skips the table when C is set and Z is
                // clear; for example, a type of 9 gives selector 8 and stores nothing.
                uint _a = ctx.R0;
                uint _b = 7;
                uint _r = _a - _b;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.C = _a >= _b;
                ctx.V = ((_a ^ _b) & (_a ^ _r)) >> 31 != 0;
            }
            /* BHI */
            if (ctx.C && !ctx.Z) {
                // Out-of-range selector: nothing is written and control falls through to the
                // common epilogue.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                /* LSLS R0, R0, #2 */
                ctx.R0 = ctx.R0 << 2;
                // Base of an 8-entry table of word targets; selector 3, for example, reads the
                // word at base + 12.
                ctx.R1 = 0x080019D4;
                /* ADDS R0, R0, R1 */
                ctx.R0 = ctx.R0 + ctx.R1;
                /* LDR R0, [R0] */
                ctx.R0 = Loads.Word(ctx.R0, 0u);
                /* MOV PC, R0 */
                uint jumpTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Set by the cases that finish with the shared 32-bit store of R6 at R0 + R1 after
                // the switch.
                bool storeWord = false;
                // Bit 0 of the loaded target is cleared before matching, so a Thumb-tagged address
                // selects the same case; a target not listed here makes Recomp.SwitchError throw.
                switch (jumpTarget & ~1u) {
                    // Bit-array store. The bit number is the record's halfword at offset 6 plus
                    // the index, truncated to 16 bits. Its top 13 bits give the byte offset into
                    // the data and its low 3 bits the bit. Example: offset 6 holding 0 and index
                    // 11 give byte 1 and mask 1 << 3 = 0x08.
                    case 0x080019F4u: {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(10, 0, 3, 1, 3);
                        /* LDR R0, [SP] */
                        ctx.R0 = Loads.Word(ctx.R13, 405280808u);
                        /* LDRH R0, [R0, #0x6] */
                        ctx.R0 = Loads.Halfword(ctx.R0 + 6, 67109888u);
                        /* ADDS R0, R5, R0 */
                        ctx.R0 = ctx.R5 + ctx.R0;
                        /* LSLS R0, R0, #16 */
                        ctx.R0 = ctx.R0 << 16;
                        /* LSRS R2, R0, #19 */
                        ctx.R2 = ctx.R0 >> 19;
                        /* LDR R1, [SP, #0x4] */
                        ctx.R1 = Loads.Word(ctx.R13 + 4, 568336864u);
                        /* ADDS R3, R1, R2 */
                        ctx.R3 = ctx.R1 + ctx.R2;
                        /* MOVS R1, #0xE0 */
                        ctx.R1 = 224;
                        /* LSLS R1, R1, #11 */
                        ctx.R1 = ctx.R1 << 11;
                        /* ANDS R1, R0 */
                        ctx.R1 = ctx.R1 & ctx.R0;
                        /* LSRS R1, R1, #16 */
                        ctx.R1 = ctx.R1 >> 16;
                        /* MOVS R0, #0x80 */
                        ctx.R0 = 128;
                        /* LSLS R0, R0, #17 */
                        uint _shifted = ctx.R0 << 17;
                        // 0x80 << 17 is 1 << 24; shifting that left by the bit number and then
                        // right by 24 leaves the one-bit mask 1 << bit in R2. C takes bit 15 of
                        // the source, the last bit a shift by 17 moves out.
                        ctx.C = (ctx.R0 & 0x8000u) != 0u;
                        ctx.R0 = _shifted;
                        /* LSLS R0, R1 */
                        ctx.R0 = Shifter.LSL(ctx.R0, ctx.R1 & 0xFF);
                        /* LSRS R2, R0, #24 */
                        ctx.R2 = ctx.R0 >> 24;
                        /* CMP R6, #0 */
                        ctx.Z = ctx.R6 == 0u;
                        // A nonzero value sets the mask bit with OR. A zero value takes the other
                        // branch, which ORs and then XORs with the mask so the bit ends cleared.
                        // Either way the byte's other bits keep their values.
                        if (!ctx.Z) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                            ctx.R1 = Memory.Read8(ctx.R3, 1124614920u);
                            {
                                uint _a = ctx.R2;
                                uint _b = 0;
                                uint _r = _a + _b;
                                ctx.C = _r < _a;
                                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                                ctx.R0 = _r;
                            }
                            /* ORRS R0, R1 */
                            {
                                uint _r = ctx.R0 | ctx.R1;
                                ctx.N = (int)_r < 0;
                                ctx.Z = _r == 0;
                                ctx.R0 = _r;
                            }
                            // Only the one byte holding the target bit is rewritten.
                            Memory.Write8(ctx.R3, (byte)ctx.R0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                            ctx.R1 = Memory.Read8(ctx.R3, 1124614920u);
                            {
                                uint _a = ctx.R2;
                                uint _b = 0;
                                uint _r = _a + _b;
                                ctx.C = _r < _a;
                                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                                ctx.R0 = _r;
                            }
                            /* ORRS R0, R1 */
                            ctx.R0 = ctx.R0 | ctx.R1;
                            /* EORS R0, R2 */
                            {
                                // Example: byte 0x0F with mask 0x08 becomes 0x0F | 0x08 = 0x0F,
                                // then 0x0F ^ 0x08 = 0x07.
                                uint _r = ctx.R0 ^ ctx.R2;
                                ctx.N = (int)_r < 0;
                                ctx.Z = _r == 0;
                                ctx.R0 = _r;
                            }
                            Memory.Write8(ctx.R3, (byte)ctx.R0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        break;
                    }
                    // Byte-array store: the low byte of R6 goes to the data pointer plus the
                    // index, so index 5 writes data + 5.
                    case 0x08001A2Cu: {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R13 + 4, 1879470086u);
                        {
                            uint _a = ctx.R0;
                            uint _b = ctx.R5;
                            uint _r = _a + _b;
                            ctx.N = (int)_r < 0;
                            ctx.Z = _r == 0;
                            ctx.C = _r < _a;
                            ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                            ctx.R0 = _r;
                        }
                        Memory.Write8(ctx.R0, (byte)ctx.R6);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // Halfword-array store: the index is doubled, so index 5 writes the low 16
                    // bits of R6 at data + 10.
                    case 0x08001A34u: {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                        ctx.R1 = Loads.Word(ctx.R13 + 4, 406853696u);
                        ctx.R0 = ctx.R5 << 1;
                        {
                            uint _a = ctx.R0;
                            uint _b = ctx.R1;
                            uint _r = _a + _b;
                            ctx.N = (int)_r < 0;
                            ctx.Z = _r == 0;
                            ctx.C = _r < _a;
                            ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                            ctx.R0 = _r;
                        }
                        Memory.Write16(ctx.R0, (ushort)ctx.R6);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // Word-array store: R1 is the data pointer and R0 the index times 4. The write
                    // itself happens in the shared storeWord step, so index 5 lands at data + 20.
                    case 0x08001A3Eu: {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R1 = Loads.Word(ctx.R13 + 4, 3759136783u);
                        ctx.R0 = ctx.R5 << 2;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        storeWord = true;
                        break;
                    }
                    // This case ignores the data pointer and index and keys only on the
                    // sign-extended second argument in R7. A value of 34 selects offset 152 << 2 =
                    // 608 and 35 selects 153 << 2 = 612, both added to the word read from the
                    // fixed address 33797216. Any other value stores nothing.
                    case 0x08001A44u: {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Only Z feeds the branch here, so the comparison is written as a plain
                        // equality test.
                        ctx.Z = ctx.R7 - 34u == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                            ctx.R0 = 33797216u;
                            ctx.R0 = Loads.Word(ctx.R0, 8978569u);
                            ctx.R1 = 152;
                            ctx.R1 = ctx.R1 << 2;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            storeWord = true;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint _a = ctx.R7;
                                uint _b = 35;
                                uint _r = _a - _b;
                                ctx.N = (int)_r < 0;
                                ctx.Z = _r == 0;
                                ctx.C = _a >= _b;
                                ctx.V = ((_a ^ _b) & (_a ^ _r)) >> 31 != 0;
                            }
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                                ctx.R0 = 33797216u;
                                ctx.R0 = Loads.Word(ctx.R0, 8978569u);
                                ctx.R1 = 153;
                                ctx.R1 = ctx.R1 << 2;
                                storeWord = true;
                            } else {
                                // Neither 34 nor 35: only the cycles of the untaken branches are
                                // counted.
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        break;
                    }
                    default:
                        throw Recomp.SwitchError("SetScriptVarArrayValue", 0x080019CCu, jumpTarget);
                }
                // R0 + R1 forms the destination: index*4 plus the data pointer in the word case,
                // or the loaded base plus 608 or 612 in the fixed case.
                if (storeWord) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    {
                        uint _a = ctx.R0;
                        uint _b = ctx.R1;
                        uint _r = _a + _b;
                        ctx.N = (int)_r < 0;
                        ctx.Z = _r == 0;
                        ctx.C = _r < _a;
                        ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                        ctx.R0 = _r;
                    }
                    // All 32 bits of R6 are written here, while the byte and halfword cases keep
                    // only its low 8 or 16 bits.
                    Memory.Write32(ctx.R0, ctx.R6);
                }
            }

            // Common epilogue reached from every path, including the out-of-range selector: drop
            // the 8-byte scratch area, then reload R4 to R7 from the offsets the entry push used.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            /* ADD SP, SP, #8 */
            ctx.R13 = ctx.R13 + 8;
            uint _sp2 = ctx.R13;
            uint _ea9 = _sp2;
            ctx.R4 = Memory.Read32(_ea9, 1191200512u);
            ctx.R5 = Memory.Read32(_ea9 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(_ea9 + 8, 1191200512u);
            ctx.R7 = Memory.Read32(_ea9 + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_ea9, 4);
            ctx.R13 = _sp2 + 16;
            /* POP {R4,R5,R6,R7,PC} */
            uint _sp3 = ctx.R13;
            // The saved LR is popped into R0, so R0 ends up holding the return address.
            ctx.R0 = Memory.Read32(_sp3, 3026236512u);
            ctx.R13 = _sp3 + 4;
            uint jumpTarget2 = ctx.R0;
            // JumpCycles is charged with the target and whether its Thumb bit is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget2, (jumpTarget2 & 1) != 0);
            // Normally the target equals the caller's R14 and nothing more happens. A different
            // target inside this method's own span, 0x0800199E up to 0x08001A73 (214 bytes),
            // throws JumpError. The unsigned subtraction wraps addresses below the start to large
            // values, so they fail the < 214 test. Any other target goes to Recomp.IndirectJump.
            if ((jumpTarget2 & ~1u) != returnAddress) {
                if ((jumpTarget2 & ~1u) - 0x0800199Eu < 214u) {
                    throw Recomp.JumpError("SetScriptVarArrayValue", 0x08001A6Eu, jumpTarget2);
                }
                Recomp.IndirectJump(ctx, jumpTarget2);
            }
        }

        /// <summary>
        /// Looks up the variable whose id is R0, narrowed to a signed 16-bit value, with 0 as
        /// GetScriptVarRef's second argument. It returns in R0 the word GetScriptVarRef left at
        /// SP+4. Only LR is saved, so R1 and R2 come back changed.
        /// </summary>
        public static void GetScriptVarPointer(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            /* PUSH {LR} */
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint _sp = ctx.R13;
            Memory.Write32(_sp - 4, ctx.R14);
            ctx.R13 = _sp - 4u;
            /* SUB SP, SP, #8 */
            ctx.R13 = ctx.R13 - 8;
            /* ADDS R2, R0, #0 */
            {
                // Only V is written here because the following ASRS sets C and MOVS sets N and Z.
                uint _a = ctx.R0;
                uint _b = 0;
                uint _r = _a + _b;
                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                ctx.R2 = _r;
            }
            /* LSLS R2, R2, #16 */
            ctx.R2 = ctx.R2 << 16;
            /* ASRS R2, R2, #16 */
            {
                // Example: R0 = 0x0001FFFF keeps 0xFFFF, which sign-extends to 0xFFFFFFFF, i.e.
                // -1.
                uint _v = (uint)((int)ctx.R2 >> 16);
                ctx.C = (ctx.R2 & 0x8000u) != 0u;
                ctx.R2 = _v;
            }
            /* MOV R0, SP */
            ctx.R0 = ctx.R13;
            /* MOVS R1, #0 */
            {
                uint _v = 0;
                ctx.N = ((int)_v < 0); ctx.Z = (_v == 0);
                ctx.R1 = _v;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* BL GetScriptVarRef */
            ctx.R14 = 0x08001A87;
            Funcs.GetScriptVarRef(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08001A86)) return;
            /* LDR R0, [SP, #0x4] */
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 0, 2);
            // The result is read from the second scratch word before SP is raised past it.
            ctx.R0 = Loads.Word(ctx.R13 + 4, 3154295810u);
            /* ADD SP, SP, #8 */
            ctx.R13 = ctx.R13 + 8;
            uint _sp2 = ctx.R13;
            uint _ea10 = _sp2;
            // The return address is popped into R1, leaving the result in R0 untouched.
            ctx.R1 = Memory.Read32(_ea10, 0u);
            ctx.R13 = _sp2 + 4;
            /* POP {PC} */
            uint jumpTarget3 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget3, (jumpTarget3 & 1) != 0);
            if ((jumpTarget3 & ~1u) != returnAddress) {
                // Span check for this method: 0x08001A76 plus 24 bytes.
                if ((jumpTarget3 & ~1u) - 0x08001A76u < 24u) {
                    throw Recomp.JumpError("GetScriptVarPointer", 0x08001A8Cu, jumpTarget3);
                }
                Recomp.IndirectJump(ctx, jumpTarget3);
            }
        }

        /// <summary>
        /// Same lookup as GetScriptVarPointer, but returns the halfword at offset 8 of the record
        /// pointed to by [SP], sign-extended, so 0xFFFF comes back as -1 (0xFFFFFFFF).
        /// </summary>
        public static void GetScriptVarArrayLength(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            /* PUSH {LR} */
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint _sp = ctx.R13;
            Memory.Write32(_sp - 4, ctx.R14);
            ctx.R13 = _sp - 4u;
            /* SUB SP, SP, #8 */
            ctx.R13 = ctx.R13 - 8;
            /* ADDS R2, R0, #0 */
            {
                uint _a = ctx.R0;
                uint _b = 0;
                uint _r = _a + _b;
                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                ctx.R2 = _r;
            }
            /* LSLS R2, R2, #16 */
            ctx.R2 = ctx.R2 << 16;
            /* ASRS R2, R2, #16 */
            {
                uint _v = (uint)((int)ctx.R2 >> 16);
                ctx.C = (ctx.R2 & 0x8000u) != 0u;
                ctx.R2 = _v;
            }
            /* MOV R0, SP */
            ctx.R0 = ctx.R13;
            /* MOVS R1, #0 */
            {
                uint _v = 0;
                ctx.N = ((int)_v < 0); ctx.Z = (_v == 0);
                ctx.R1 = _v;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* BL GetScriptVarRef */
            ctx.R14 = 0x08001AA3;
            Funcs.GetScriptVarRef(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08001AA2)) return;
            /* LDR R0, [SP] */
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 3, 0, 3);
            // R0 is the record pointer from the first scratch word; offset 8 is added through R1,
            // as in the register form of LDRSH.
            ctx.R0 = Loads.Word(ctx.R13, 1581276736u);
            /* MOVS R1, #0x8 */
            {
                uint _v = 8;
                ctx.N = ((int)_v < 0); ctx.Z = (_v == 0);
                ctx.R1 = _v;
            }
            /* LDRSH R0, [R0, R1] */
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3154295810u);
            /* ADD SP, SP, #8 */
            ctx.R13 = ctx.R13 + 8;
            uint _sp2 = ctx.R13;
            uint _ea11 = _sp2;
            // The return address goes to R1 so the length in R0 survives.
            ctx.R1 = Memory.Read32(_ea11, 0u);
            ctx.R13 = _sp2 + 4;
            /* POP {PC} */
            uint jumpTarget4 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget4, (jumpTarget4 & 1) != 0);
            if ((jumpTarget4 & ~1u) != returnAddress) {
                // Span check: 0x08001A92 plus 28 bytes.
                if ((jumpTarget4 & ~1u) - 0x08001A92u < 28u) {
                    throw Recomp.JumpError("GetScriptVarArrayLength", 0x08001AACu, jumpTarget4);
                }
                Recomp.IndirectJump(ctx, jumpTarget4);
            }
        }

        /// <summary>
        /// R0 passes through unchanged, kept in R7, to every GetScriptVarArrayValue call. R1,
        /// sign-extended to 16 bits and kept in R5, is both the lookup id and the per-element id.
        /// R6 accumulates the sum and R4 counts indexes from 0. Both sit in callee-saved registers,
        /// so they survive the calls.
        /// </summary>
        public static void GetScriptVarArraySum(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            /* PUSH {R4,R5,R6,R7,LR} */
            Scheduler.Cycles += CPUTiming.ROMFetch(9, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint _sp = ctx.R13;
            Memory.Write32(_sp - 20, ctx.R4);
            Memory.Write32(_sp - 16, ctx.R5);
            Memory.Write32(_sp - 12, ctx.R6);
            Memory.Write32(_sp - 8, ctx.R7);
            Memory.Write32(_sp - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp - 20, 5);
            ctx.R13 = _sp - 20u;
            /* SUB SP, SP, #8 */
            ctx.R13 = ctx.R13 - 8;
            /* MOVS R7, R0 */
            ctx.R7 = ctx.R0;
            /* LSLS R1, R1, #16 */
            ctx.R1 = ctx.R1 << 16;
            /* ASRS R5, R1, #16 */
            ctx.R5 = (uint)((int)ctx.R1 >> 16);
            /* MOVS R6, #0 */
            ctx.R6 = 0;
            /* MOV R0, SP */
            ctx.R0 = ctx.R13;
            /* MOVS R1, #0 */
            ctx.R1 = 0;
            /* MOVS R2, R5 */
            {
                // GetScriptVarRef gets 0 as its second argument here, not the caller's R0.
                uint _a = ctx.R5;
                uint _b = 0;
                uint _r = _a + _b;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.C = _r < _a;
                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                ctx.R2 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* BL GetScriptVarRef */
            ctx.R14 = 0x08001AC7;
            Funcs.GetScriptVarRef(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08001AC6)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            // The index counter starts at 0 before the first length test.
            ctx.R4 = 0;
            /* LDR R0, [SP] */
            ctx.R0 = Loads.Word(ctx.R13, 1581276736u);
            /* LDRSH R0, [R0, R1] */
            ctx.R1 = 8;
            // The length is the signed halfword at record offset 8, the same value
            // GetScriptVarArrayLength returns.
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3658275340u);
            /* CMP R6, R0 */
            {
                // Signed test of 0 >= length: a length of 0 or a negative one skips the loop, and
                // the method returns 0.
                uint _a = ctx.R6;
                uint _b = ctx.R0;
                uint _r = _a - _b;
                ctx.N = (int)_r < 0;
                ctx.V = ((_a ^ _b) & (_a ^ _r)) >> 31 != 0;
            }
            /* BGE */
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Do-while loop, since the first pass is already known to be in range. Example:
                // length 3 calls GetScriptVarArrayValue with indexes 0, 1 and 2 and returns their
                // sum.
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    // Checked on every pass, so due events can run between elements of a long
                    // array.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // The index is passed to the callee zero-extended to 16 bits in R2.
                    ctx.R2 = ctx.R4 << 16;
                    ctx.R2 = ctx.R2 >> 16;
                    ctx.R0 = ctx.R7;
                    {
                        uint _a = ctx.R5;
                        uint _b = 0;
                        uint _r = _a + _b;
                        ctx.N = (int)_r < 0;
                        ctx.Z = _r == 0;
                        ctx.C = _r < _a;
                        ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                        ctx.R1 = _r;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    /* BL GetScriptVarArrayValue */
                    ctx.R14 = 0x08001ADF;
                    Funcs.GetScriptVarArrayValue(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08001ADE)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                    // The sum wraps modulo 2^32 on overflow.
                    ctx.R6 = ctx.R6 + ctx.R0;
                    ctx.R4 = ctx.R4 + 1;
                    /* LDR R0, [SP] */
                    ctx.R0 = Loads.Word(ctx.R13, 1581276736u);
                    /* MOVS R1, #0x8 */
                    ctx.R1 = 8;
                    /* LDRSH R0, [R0, R1] */
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3690126322u);
                    /* CMP R4, R0 */
                    {
                        // The length is read again from the record after each call rather than
                        // cached, so a length changed during a call takes effect at the next test.
                        uint _a = ctx.R4;
                        uint _b = ctx.R0;
                        uint _r = _a - _b;
                        ctx.N = (int)_r < 0;
                        ctx.V = ((_a ^ _b) & (_a ^ _r)) >> 31 != 0;
                    }
                    if (ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            /* MOVS R0, R6 */
            {
                // The sum becomes the result, and R0 keeps it because the return address is popped
                // into R1.
                uint _a = ctx.R6;
                uint _b = 0;
                uint _r = _a + _b;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.C = _r < _a;
                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                ctx.R0 = _r;
            }
            /* ADD SP, SP, #8 */
            ctx.R13 = ctx.R13 + 8;
            uint _sp2 = ctx.R13;
            uint _ea12 = _sp2;
            ctx.R4 = Memory.Read32(_ea12, 1191724808u);
            ctx.R5 = Memory.Read32(_ea12 + 4, 1191724808u);
            ctx.R6 = Memory.Read32(_ea12 + 8, 1191724808u);
            ctx.R7 = Memory.Read32(_ea12 + 12, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_ea12, 4);
            ctx.R13 = _sp2 + 16;
            /* POP {R4,R5,R6,R7,PC} */
            uint _sp3 = ctx.R13;
            ctx.R1 = Memory.Read32(_sp3, 0u);
            ctx.R13 = _sp3 + 4;
            uint jumpTarget5 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget5, (jumpTarget5 & 1) != 0);
            if ((jumpTarget5 & ~1u) != returnAddress) {
                // Span check: 0x08001AB2 plus 68 bytes.
                if ((jumpTarget5 & ~1u) - 0x08001AB2u < 68u) {
                    throw Recomp.JumpError("GetScriptVarArraySum", 0x08001AF4u, jumpTarget5);
                }
                Recomp.IndirectJump(ctx, jumpTarget5);
            }
        }

        /// <summary>
        /// Copies bytes from the variable's data pointer (SP+4 after GetScriptVarRef) to the
        /// destination in R1. It stops at the source's zero byte or after R2 bytes, whichever comes
        /// first, and then writes a terminating zero, so up to R2 + 1 bytes are written. Example:
        /// source "AB" with limit 5 writes 'A', 'B', 0; limit 1 writes 'A', 0; a limit of 0 or
        /// below writes only the 0.
        /// </summary>
        public static void GetScriptVarString(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            /* PUSH {R4,R5,LR} */
            Scheduler.Cycles += CPUTiming.ROMFetch(10, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint _sp = ctx.R13;
            Memory.Write32(_sp - 12, ctx.R4);
            Memory.Write32(_sp - 8, ctx.R5);
            Memory.Write32(_sp - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp - 12, 3);
            ctx.R13 = _sp - 12u;
            /* SUB SP, SP, #8 */
            ctx.R13 = ctx.R13 - 8;
            /* MOVS R3, R0 */
            ctx.R3 = ctx.R0;
            /* MOVS R4, R1 */
            ctx.R4 = ctx.R1;
            /* MOVS R5, R2 */
            ctx.R5 = ctx.R2;
            /* LSLS R3, R3, #16 */
            ctx.R3 = ctx.R3 << 16;
            /* ASRS R3, R3, #16 */
            ctx.R3 = (uint)((int)ctx.R3 >> 16);
            /* MOV R0, SP */
            ctx.R0 = ctx.R13;
            /* MOVS R1, #0 */
            ctx.R1 = 0;
            /* MOVS R2, R3 */
            {
                // R0, narrowed to a signed 16-bit id, becomes GetScriptVarRef's third argument;
                // the second is 0.
                uint _a = ctx.R3;
                uint _b = 0;
                uint _r = _a + _b;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.C = _r < _a;
                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                ctx.R2 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* BL GetScriptVarRef */
            ctx.R14 = 0x08001B11;
            Funcs.GetScriptVarRef(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08001B10)) return;
            /* LDR R1, [SP, #0x4] */
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // R1 is the source cursor, R4 the destination cursor and R2 the count of copied bytes.
            ctx.R1 = Loads.Word(ctx.R13 + 4, 3758284802u);
            /* MOVS R2, #0 */
            ctx.R2 = 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                /* CMP R2, R5 */
                {
                    // Signed compare: the loop ends once the count reaches R5, so a negative limit
                    // copies nothing.
                    uint _a = ctx.R2;
                    uint _b = ctx.R5;
                    uint _r = _a - _b;
                    ctx.N = (int)_r < 0;
                    ctx.C = _a >= _b;
                    ctx.V = ((_a ^ _b) & (_a ^ _r)) >> 31 != 0;
                }
                /* BGE */
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                /* LDRB R0, [R1] */
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R1, 671098880u);
                /* ADDS R1, #0x1 */
                ctx.R1 = ctx.R1 + 1;
                /* CMP R0, #0 */
                {
                    // A zero byte is consumed (R1 has already advanced) but not copied here; the
                    // terminator is written after the loop.
                    uint _a = ctx.R0;
                    uint _b = 0;
                    uint _r = _a - _b;
                    ctx.Z = _r == 0;
                    ctx.C = _a >= _b;
                    ctx.V = ((_a ^ _b) & (_a ^ _r)) >> 31 != 0;
                }
                /* BNE */
                if (ctx.Z) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                // Events are checked once per copied byte.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                /* STRB R0, [R4] */
                Memory.Write8((uint)ctx.R4, (byte)ctx.R0);
                /* ADDS R4, #0x1 */
                ctx.R4 = ctx.R4 + 1;
                /* ADDS R2, #0x1 */
                ctx.R2 = ctx.R2 + 1;
            }

            // Both exits, limit reached or zero found, arrive here with R4 just past the last
            // copied byte, where the terminator goes.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
            /* MOVS R0, #0 */
            {
                uint _v = 0;
                ctx.N = ((int)_v < 0); ctx.Z = (_v == 0);
                ctx.R0 = _v;
            }
            /* STRB R0, [R4] */
            Memory.Write8((uint)ctx.R4, (byte)ctx.R0);

            // Releases the scratch area and restores R4 and R5, so the destination cursor is not
            // handed back.
            ctx.R13 = ctx.R13 + 8;
            uint _sp2 = ctx.R13;
            uint _ea13 = _sp2;
            ctx.R4 = Memory.Read32(_ea13, 1191200512u);
            ctx.R5 = Memory.Read32(_ea13 + 4, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_ea13, 2);
            ctx.R13 = _sp2 + 8;
            /* POP {R4,R5,PC} */
            uint _sp3 = ctx.R13;
            // The popped return address is loaded into R0, replacing the zero written just above.
            ctx.R0 = Memory.Read32(_sp3, 3037771024u);
            ctx.R13 = _sp3 + 4;
            uint jumpTarget6 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget6, (jumpTarget6 & 1) != 0);
            if ((jumpTarget6 & ~1u) != returnAddress) {
                // Span check: 0x08001AFA plus 58 bytes.
                if ((jumpTarget6 & ~1u) - 0x08001AFAu < 58u) {
                    throw Recomp.JumpError("GetScriptVarString", 0x08001B32u, jumpTarget6);
                }
                Recomp.IndirectJump(ctx, jumpTarget6);
            }
        }
    }
}
