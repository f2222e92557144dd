/*
 * Keeps bit flags and a few fields in memory reached through a pointer word loaded via the fixed
 * value 33797272, using ARM-style registers in RecompContext: R0 carries the argument, R13 is the
 * stack pointer, and R14 is the return address. SetCutsceneFlag writes to a word array at +60 and
 * SetTempCutsceneFlag to one at +72. FlushTempCutsceneFlags ORs the +72 bits into +60 and then
 * calls ClearTempCutsceneFlags to zero +72, so the order is merge first, then clear.
 * InitializeExclusivePokemon clears 100 bytes and fills 12 of them from a table, sub_80980A4
 * stores 1 into a byte, and SetMonSeenFlag sets a bit in an array at +4. Each method charges
 * cycles to Scheduler, runs pending events once NextEvent is reached, and checks on exit that it
 * returns to the address R14 held on entry.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void InitializeExclusivePokemon(LibRecomp.RecompContext ctx) {
            // The Thumb bit is masked off so this can be compared with the popped return address
            // on exit.
            uint targetLR = ctx.R14 & ~1u;
            uint _flag_tmp0, _flag_tmp1, _flag_tmp2;
            // Each block adds its own instruction and ROM fetch cycles before running; events are
            // serviced as soon as the total reaches NextEvent, before any guest memory is touched.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4 and the return address, lowest address first, the same order the exit code
            // pops them back in.
            uint _sp_at_entry = ctx.R13;
            uint _sp = _sp_at_entry;
            _sp -= 8;
            Memory.Write32(_sp, (uint)(ctx.R4));
            Memory.Write32(_sp + 4, (uint)(ctx.R14));
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 2);
            ctx.R13 = _sp_at_entry - 8;
            // R4 keeps the fixed base across the memset call because R4 is saved and restored
            // around this function.
            ctx.R4 = 33797272;
            ctx.R0 = Loads.Word(ctx.R4, 576987748);
            // memset is called with R0 = the loaded pointer, R1 = 0 and R2 = 100. The flag updates
            // on N and Z only model the move instruction.
            ctx.R1 = 0;
            _flag_tmp0 = 100;
            ctx.N = ((int)_flag_tmp0 < 0);
            ctx.Z = (_flag_tmp0 == 0);
            ctx.R2 = _flag_tmp0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address carries the Thumb bit (…195). TryResumeAt takes the same address
            // without it (…194), so an unwinding call can resume here.
            ctx.R14 = 134840195;
            Funcs.memset(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134840194)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 0, 0, 1);
            // R2 is the byte index 0..11 and R3 walks a table in 4-byte steps, reading byte 2 of
            // each entry. Byte R2 goes to offset 88 + R2, so offsets 88..99 stay inside the 100
            // bytes just cleared.
            ctx.R2 = 0;
            ctx.R3 = 135310604;
            do {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // The pointer is reloaded on every pass instead of being kept in a register.
                ctx.R0 = Loads.Word(ctx.R4, 411048064);
                ctx.R0 = ctx.R0 + 88;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R1 = Memory.Read8(ctx.R3 + 2, 855913220);
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R3 = ctx.R3 + 4;
                ctx.R2 = ctx.R2 + 1;
                _flag_tmp0 = ctx.R2;
                _flag_tmp1 = 11;
                _flag_tmp2 = _flag_tmp0 - _flag_tmp1;
                ctx.N = ((int)_flag_tmp2 < 0);
                ctx.Z = (_flag_tmp2 == 0);
                ctx.C = ((uint)_flag_tmp0 >= (uint)_flag_tmp1);
                ctx.V = ((int)((_flag_tmp0 ^ _flag_tmp1) & (_flag_tmp0 ^ _flag_tmp2)) < 0);
                // This is a signed "greater than" test against 11 after the increment. The write
                // with R2 = 11 still happens, R2 becomes 12 and the loop stops, giving 12 writes
                // in all.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint _sp_at_exit = ctx.R13;
            uint exit_sp = _sp_at_exit;
            // Pops R4 and then the saved return address into R0, leaving R13 back at its entry
            // value.
            ctx.R4 = Memory.Read32(exit_sp, 1191200512);
            ctx.R13 = _sp_at_exit + 4;
            exit_sp = ctx.R13;
            ctx.R0 = Memory.Read32(exit_sp, 0);
            ctx.R13 = _sp_at_exit + 8;
            uint popped_pc = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(popped_pc, (popped_pc & 1u) != 0u);
            // If the popped address is not the caller's, the unsigned subtraction tests base <= pc
            // < base + 50; lower addresses wrap to huge values and fail it. A jump back inside
            // this function's own range is an error, and any other target is taken as an indirect
            // jump.
            if ((popped_pc & ~1u) != targetLR) {
                if (((popped_pc & ~1u) - 134840182u) < 50u) {
                    throw Recomp.JumpError("InitializeExclusivePokemon", 134840220u, popped_pc);
                }
                Recomp.IndirectJump(ctx, popped_pc);
            }
        }

        /// <summary>
        /// Sets one bit in the word array at +72, with the flag number taken from the low byte of
        /// R0 and no stack frame.
        /// </summary>
        public static void SetTempCutsceneFlag(LibRecomp.RecompContext ctx) {
            uint targetLR = ctx.R14 & ~1u;
            uint _flag_tmp0, _flag_tmp1, _flag_tmp2;
            uint _shifter_tmp0;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(10, 2, 3, 2, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Shifting left by 24 keeps only the low byte of the argument, so flag numbers are
            // read modulo 256.
            ctx.R0 = ctx.R0 << 24;
            ctx.R1 = 33797272;
            ctx.R3 = Loads.Word(ctx.R1, 8978569);
            // The top 3 bits of that byte select one of 8 words, scaled to a byte offset. For
            // example, flag 37 gives word 1 at offset 4.
            ctx.R1 = ctx.R0 >> 29;
            ctx.R1 = ctx.R1 << 2;
            ctx.R3 = ctx.R3 + 72;
            _flag_tmp0 = ctx.R3;
            _flag_tmp1 = ctx.R1;
            _flag_tmp2 = _flag_tmp0 + _flag_tmp1;
            ctx.V = ((int)((_flag_tmp0 ^ _flag_tmp2) & (_flag_tmp1 ^ _flag_tmp2)) < 0);
            ctx.R3 = _flag_tmp2;
            // 248 << 21 is the mask for bits 24..28, so the low 5 bits of the flag become the bit
            // number. Flag 37 gives bit 5 and mask 32.
            ctx.R1 = 248;
            ctx.R1 = ctx.R1 << 21;
            ctx.R1 = ctx.R1 & ctx.R0;
            _shifter_tmp0 = ctx.R1 >> 24;
            // Bit 23 is the last bit shifted out by the right shift of 24, so it becomes the
            // carry.
            ctx.C = (ctx.R1 & 8388608) != 0;
            ctx.R1 = _shifter_tmp0;
            ctx.R2 = 1;
            _shifter_tmp0 = ctx.R2;
            ctx.R2 = Shifter.LSL(_shifter_tmp0, ctx.R1 & 255);
            ctx.C = Shifter.LSLCarry(_shifter_tmp0, ctx.R1 & 255, ctx.C);
            // Read-modify-write: the bit is ORed in, so setting a flag that is already set changes
            // nothing.
            ctx.R0 = Loads.Word(ctx.R3, 1612210200);
            _flag_tmp2 = ctx.R0 | ctx.R2;
            ctx.N = ((int)_flag_tmp2 < 0);
            ctx.Z = (_flag_tmp2 == 0);
            ctx.R0 = _flag_tmp2;
            Memory.Write32(ctx.R3, ctx.R0);
            // There is no stack frame, so the return target is R14 itself and normally equals
            // targetLR.
            uint popped_pc = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(popped_pc, (popped_pc & 1u) != 0u);
            if ((popped_pc & ~1u) != targetLR) {
                if (((popped_pc & ~1u) - 134840234u) < 38u) {
                    throw Recomp.JumpError("SetTempCutsceneFlag", 134840264u, popped_pc);
                }
                Recomp.IndirectJump(ctx, popped_pc);
            }
        }

        /// <summary>
        /// Same bit arithmetic as SetTempCutsceneFlag, but it sets the bit in the array at +60.
        /// </summary>
        public static void SetCutsceneFlag(LibRecomp.RecompContext ctx) {
            uint targetLR = ctx.R14 & ~1u;
            uint _flag_tmp0, _flag_tmp1, _flag_tmp2;
            uint _shifter_tmp0;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(10, 2, 3, 2, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = ctx.R0 << 24;
            ctx.R1 = 33797272;
            ctx.R3 = Loads.Word(ctx.R1, 8978569);
            ctx.R1 = ctx.R0 >> 29;
            ctx.R1 = ctx.R1 << 2;
            // Offset 60 is the only difference from SetTempCutsceneFlag. The 8 words reached
            // through the 3-bit index overlap into +72 onward for word indices 3 and above.
            ctx.R3 = ctx.R3 + 60;
            _flag_tmp0 = ctx.R3;
            _flag_tmp1 = ctx.R1;
            _flag_tmp2 = _flag_tmp0 + _flag_tmp1;
            ctx.V = ((int)((_flag_tmp0 ^ _flag_tmp2) & (_flag_tmp1 ^ _flag_tmp2)) < 0);
            ctx.R3 = _flag_tmp2;
            ctx.R1 = 248;
            ctx.R1 = ctx.R1 << 21;
            ctx.R1 = ctx.R1 & ctx.R0;
            _shifter_tmp0 = ctx.R1 >> 24;
            ctx.C = (ctx.R1 & 8388608) != 0;
            ctx.R1 = _shifter_tmp0;
            ctx.R2 = 1;
            _shifter_tmp0 = ctx.R2;
            ctx.R2 = Shifter.LSL(_shifter_tmp0, ctx.R1 & 255);
            ctx.C = Shifter.LSLCarry(_shifter_tmp0, ctx.R1 & 255, ctx.C);
            ctx.R0 = Loads.Word(ctx.R3, 1612210200);
            _flag_tmp2 = ctx.R0 | ctx.R2;
            ctx.N = ((int)_flag_tmp2 < 0);
            ctx.Z = (_flag_tmp2 == 0);
            ctx.R0 = _flag_tmp2;
            Memory.Write32(ctx.R3, ctx.R0);
            uint popped_pc = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(popped_pc, (popped_pc & 1u) != 0u);
            if ((popped_pc & ~1u) != targetLR) {
                if (((popped_pc & ~1u) - 134840274u) < 38u) {
                    throw Recomp.JumpError("SetCutsceneFlag", 134840304u, popped_pc);
                }
                Recomp.IndirectJump(ctx, popped_pc);
            }
        }

        /// <summary>
        /// Copies every flag 0..63 that is set in the +72 array into the +60 array, then calls
        /// ClearTempCutsceneFlags. Bits already set at +60 are never cleared here.
        /// </summary>
        public static void FlushTempCutsceneFlags(LibRecomp.RecompContext ctx) {
            uint targetLR = ctx.R14 & ~1u;
            uint _flag_tmp0, _flag_tmp1, _flag_tmp2;
            uint _shifter_tmp0;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint _sp_at_entry = ctx.R13;
            uint _sp = _sp_at_entry;
            // Pushes R4 to R7 and the return address, because R4 to R7 hold loop state that must
            // survive across iterations.
            _sp -= 20;
            Memory.Write32(_sp, (uint)(ctx.R4));
            Memory.Write32(_sp + 4, (uint)(ctx.R5));
            Memory.Write32(_sp + 8, (uint)(ctx.R6));
            Memory.Write32(_sp + 12, (uint)(ctx.R7));
            Memory.Write32(_sp + 16, (uint)(ctx.R14));
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 5);
            ctx.R13 = _sp_at_entry - 20;
            // R4 is the flag number, R6 the fixed base and R7 the constant 1 used to build each
            // mask.
            ctx.R4 = 0;
            ctx.R6 = 33797272;
            ctx.R7 = 1;
            do {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // R5 is reloaded with the pointer every pass, so the pointer word is read again
                // for each flag.
                ctx.R5 = Loads.Word(ctx.R6, 738208768);
                ctx.R0 = ctx.R4;
                _flag_tmp0 = ctx.R4;
                _flag_tmp1 = 0;
                _flag_tmp2 = _flag_tmp0 - _flag_tmp1;
                ctx.N = ((int)_flag_tmp2 < 0);
                ctx.V = ((int)((_flag_tmp0 ^ _flag_tmp1) & (_flag_tmp0 ^ _flag_tmp2)) < 0);
                // Divides by 32 with rounding toward zero: negative values get +31 before the
                // arithmetic shift. R4 runs from 0 to 63, so the +31 path is never taken.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 + 31;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(10, 0, 1, 1, 1);
                ctx.R0 = (uint)((int)ctx.R0 >> 5);
                // R3 is the word offset and R0 becomes R4 modulo 32. For example, R4 = 40 gives
                // word 1 (offset 4), bit 8 and mask 256.
                ctx.R3 = ctx.R0 << 2;
                ctx.R1 = ctx.R5;
                ctx.R1 = ctx.R1 + 72;
                ctx.R1 = ctx.R1 + ctx.R3;
                ctx.R0 = ctx.R0 << 5;
                ctx.R0 = ctx.R4 - ctx.R0;
                // Adding 0 to R7 just copies 1 into R2 as the mask base; the flag update models
                // the instruction.
                _flag_tmp0 = ctx.R7;
                _flag_tmp1 = 0;
                _flag_tmp2 = _flag_tmp0 + _flag_tmp1;
                ctx.C = (_flag_tmp2 < (uint)_flag_tmp0);
                ctx.R2 = _flag_tmp2;
                _shifter_tmp0 = ctx.R2;
                ctx.R2 = Shifter.LSL(_shifter_tmp0, ctx.R0 & 255);
                ctx.R0 = Loads.Word(ctx.R1, 671098880);
                ctx.R0 = ctx.R0 & ctx.R2;
                ctx.Z = (ctx.R0 == 0);
                // Only a set temp bit leads to a write; a clear one leaves the +60 word untouched.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    ctx.R1 = ctx.R5;
                    // The same word offset R3 and mask R2 are reused, so bit n at +72 maps to bit
                    // n at +60.
                    ctx.R1 = ctx.R1 + 60;
                    ctx.R1 = ctx.R1 + ctx.R3;
                    ctx.R0 = Loads.Word(ctx.R1, 1611161608);
                    ctx.R0 = ctx.R0 | ctx.R2;
                    Memory.Write32(ctx.R1, ctx.R0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 1;
                _flag_tmp0 = ctx.R4;
                _flag_tmp1 = 63;
                _flag_tmp2 = _flag_tmp0 - _flag_tmp1;
                ctx.N = ((int)_flag_tmp2 < 0);
                ctx.Z = (_flag_tmp2 == 0);
                ctx.C = ((uint)_flag_tmp0 >= (uint)_flag_tmp1);
                ctx.V = ((int)((_flag_tmp0 ^ _flag_tmp1) & (_flag_tmp0 ^ _flag_tmp2)) < 0);
                // This is a signed "greater than 63" test after the increment, so flags 0..63 are
                // all handled and the loop stops at 64.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address carries the Thumb bit, and the resume address is the same one
            // without it.
            ctx.R14 = 134840379;
            Funcs.ClearTempCutsceneFlags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134840378)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint _sp_at_exit = ctx.R13;
            uint exit_sp = _sp_at_exit;
            // Restores R4 to R7, then pops the saved return address into R0 and jumps there.
            ctx.R4 = Memory.Read32(exit_sp, 1191200512);
            exit_sp = _sp_at_exit + 4;
            ctx.R5 = Memory.Read32(exit_sp, 1191200512);
            exit_sp = _sp_at_exit + 8;
            ctx.R6 = Memory.Read32(exit_sp, 1191200512);
            exit_sp = _sp_at_exit + 12;
            ctx.R7 = Memory.Read32(exit_sp, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp_at_exit, 4);
            ctx.R13 = _sp_at_exit + 16;
            exit_sp = ctx.R13;
            ctx.R0 = Memory.Read32(exit_sp, 3029906584);
            ctx.R13 = _sp_at_exit + 20;
            uint popped_pc = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(popped_pc, (popped_pc & 1u) != 0u);
            if ((popped_pc & ~1u) != targetLR) {
                if (((popped_pc & ~1u) - 134840314u) < 74u) {
                    throw Recomp.JumpError("FlushTempCutsceneFlags", 134840382u, popped_pc);
                }
                Recomp.IndirectJump(ctx, popped_pc);
            }
        }

        /// <summary>
        /// Clears one flag bit in both the +60 and +72 arrays, using one word offset and one
        /// inverted mask.
        /// </summary>
        public static void UnsetCutsceneFlag(LibRecomp.RecompContext ctx) {
            uint targetLR = ctx.R14 & ~1u;
            uint _flag_tmp0, _flag_tmp1, _flag_tmp2;
            uint _shifter_tmp0;
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(11, 4, 7, 3, 4);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint _sp_at_entry = ctx.R13;
            uint _sp = _sp_at_entry;
            _sp -= 12;
            Memory.Write32(_sp, (uint)(ctx.R4));
            Memory.Write32(_sp + 4, (uint)(ctx.R5));
            Memory.Write32(_sp + 8, (uint)(ctx.R14));
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 3);
            ctx.R13 = _sp_at_entry - 12;
            // Flag-to-bit arithmetic is the same as in SetCutsceneFlag: low byte, top 3 bits for
            // the word, low 5 for the bit.
            ctx.R0 = ctx.R0 << 24;
            ctx.R1 = 33797272;
            ctx.R3 = Loads.Word(ctx.R1, 11337901);
            // R5 keeps the word offset so the second write to +72 can reuse it after R4 is spent
            // on +60.
            ctx.R5 = ctx.R0 >> 29;
            ctx.R5 = ctx.R5 << 2;
            ctx.R4 = ctx.R3;
            ctx.R4 = ctx.R4 + 60;
            ctx.R4 = ctx.R4 + ctx.R5;
            ctx.R1 = 248;
            ctx.R1 = ctx.R1 << 21;
            ctx.R1 = ctx.R1 & ctx.R0;
            _shifter_tmp0 = ctx.R1 >> 24;
            ctx.C = (ctx.R1 & 8388608) != 0;
            ctx.R1 = _shifter_tmp0;
            ctx.R2 = 1;
            _shifter_tmp0 = ctx.R2;
            ctx.R2 = Shifter.LSL(_shifter_tmp0, ctx.R1 & 255);
            // Inverting the mask clears only the chosen bit. For flag 10: word 0, mask ~0x400.
            ctx.R2 = ~ctx.R2;
            ctx.R0 = Loads.Word(ctx.R4, 1612734496);
            ctx.R0 = ctx.R0 & ctx.R2;
            Memory.Write32(ctx.R4, ctx.R0);
            // The pointer in R3 was loaded once, before the first write, and is reused here for
            // the +72 array.
            ctx.R3 = ctx.R3 + 72;
            _flag_tmp0 = ctx.R3;
            _flag_tmp1 = ctx.R5;
            _flag_tmp2 = _flag_tmp0 + _flag_tmp1;
            ctx.C = (_flag_tmp2 < (uint)_flag_tmp0);
            ctx.V = ((int)((_flag_tmp0 ^ _flag_tmp2) & (_flag_tmp1 ^ _flag_tmp2)) < 0);
            ctx.R3 = _flag_tmp2;
            ctx.R0 = Loads.Word(ctx.R3, 1612210200);
            _flag_tmp2 = ctx.R0 & ctx.R2;
            ctx.N = ((int)_flag_tmp2 < 0);
            ctx.Z = (_flag_tmp2 == 0);
            ctx.R0 = _flag_tmp2;
            Memory.Write32(ctx.R3, ctx.R0);
            // Pops R4 and R5, then the return address into R0, undoing the 12-byte push.
            _sp_at_entry = ctx.R13;
            uint exit_sp = _sp_at_entry;
            ctx.R4 = Memory.Read32(exit_sp, 1191200512);
            exit_sp = _sp_at_entry + 4;
            ctx.R5 = Memory.Read32(exit_sp, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp_at_entry, 2);
            ctx.R13 = _sp_at_entry + 8;
            exit_sp = ctx.R13;
            ctx.R0 = Memory.Read32(exit_sp, 0);
            ctx.R13 = _sp_at_entry + 12;
            uint popped_pc = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(popped_pc, (popped_pc & 1u) != 0u);
            if ((popped_pc & ~1u) != targetLR) {
                if (((popped_pc & ~1u) - 134840390u) < 58u) {
                    throw Recomp.JumpError("UnsetCutsceneFlag", 134840440u, popped_pc);
                }
                Recomp.IndirectJump(ctx, popped_pc);
            }
        }

        /// <summary>
        /// Zeroes three consecutive words at +72, +76 and +80 with the constant 0 held in R3.
        /// </summary>
        public static void ClearTempCutsceneFlags(LibRecomp.RecompContext ctx) {
            uint targetLR = ctx.R14 & ~1u;
            uint _flag_tmp0, _flag_tmp1, _flag_tmp2;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint _sp_at_entry = ctx.R13;
            uint _sp = _sp_at_entry;
            _sp -= 8;
            Memory.Write32(_sp, (uint)(ctx.R4));
            Memory.Write32(_sp + 4, (uint)(ctx.R14));
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 2);
            ctx.R13 = _sp_at_entry - 8;
            // R2 is the word index, R4 holds the fixed base and R3 is the zero to store.
            ctx.R2 = 0;
            ctx.R4 = 33797272;
            ctx.R3 = 0;
            do {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // The pointer is reloaded every pass.
                ctx.R0 = Loads.Word(ctx.R4, 810037320);
                ctx.R1 = ctx.R2 << 2;
                ctx.R0 = ctx.R0 + 72;
                ctx.R0 = ctx.R0 + ctx.R1;
                Memory.Write32(ctx.R0, (uint)(ctx.R3));
                ctx.R2 = ctx.R2 + 1;
                _flag_tmp0 = ctx.R2;
                _flag_tmp1 = 2;
                _flag_tmp2 = _flag_tmp0 - _flag_tmp1;
                ctx.N = ((int)_flag_tmp2 < 0);
                ctx.Z = (_flag_tmp2 == 0);
                ctx.C = ((uint)_flag_tmp0 >= (uint)_flag_tmp1);
                ctx.V = ((int)((_flag_tmp0 ^ _flag_tmp1) & (_flag_tmp0 ^ _flag_tmp2)) < 0);
                // This is a signed "greater than 2" test after the increment, so indices 0, 1 and
                // 2 are written and the loop stops at 3.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint _sp_at_exit = ctx.R13;
            uint exit_sp = _sp_at_exit;
            // Pops R4 and then the return address into R0.
            ctx.R4 = Memory.Read32(exit_sp, 1191200512);
            ctx.R13 = _sp_at_exit + 4;
            exit_sp = ctx.R13;
            ctx.R0 = Memory.Read32(exit_sp, 0);
            ctx.R13 = _sp_at_exit + 8;
            uint popped_pc = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(popped_pc, (popped_pc & 1u) != 0u);
            if ((popped_pc & ~1u) != targetLR) {
                if (((popped_pc & ~1u) - 134840450u) < 34u) {
                    throw Recomp.JumpError("ClearTempCutsceneFlags", 134840476u, popped_pc);
                }
                Recomp.IndirectJump(ctx, popped_pc);
            }
        }

        /// <summary>
        /// Reads the byte the pointer word points to, then stores 1 there. The old byte stays in R0
        /// on return.
        /// </summary>
        public static void sub_80980A4(LibRecomp.RecompContext ctx) {
            uint targetLR = ctx.R14 & ~1u;
            uint _flag_tmp0;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = 33797272;
            ctx.R2 = Loads.Word(ctx.R0, 553722113);
            // This load only puts the previous value in R0; it does not affect the store.
            ctx.R0 = Memory.Read8(ctx.R2, 1880190993);
            _flag_tmp0 = 1;
            ctx.N = ((int)_flag_tmp0 < 0);
            ctx.Z = (_flag_tmp0 == 0);
            ctx.R1 = _flag_tmp0;
            Memory.Write8(ctx.R2, (byte)ctx.R1);
            uint popped_pc = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(popped_pc, (popped_pc & 1u) != 0u);
            if ((popped_pc & ~1u) != targetLR) {
                if (((popped_pc & ~1u) - 134840486u) < 14u) {
                    throw Recomp.JumpError("sub_80980A4", 134840494u, popped_pc);
                }
                Recomp.IndirectJump(ctx, popped_pc);
            }
        }

        /// <summary>
        /// Sets one bit in the word array at +4 for a signed 16-bit number from R0, except for 421,
        /// 422 and 423, which leave memory unchanged.
        /// </summary>
        public static void SetMonSeenFlag(LibRecomp.RecompContext ctx) {
            uint targetLR = ctx.R14 & ~1u;
            uint _flag_tmp0, _flag_tmp1, _flag_tmp2;
            uint _shifter_tmp0;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint _sp_at_entry = ctx.R13;
            uint _sp = _sp_at_entry;
            _sp -= 4;
            Memory.Write32(_sp, (uint)(ctx.R14));
            ctx.R13 = _sp_at_entry - 4;
            // The shift pair sign-extends the low halfword. R3 keeps a copy for the bit-number
            // step below.
            ctx.R0 = ctx.R0 << 16;
            ctx.R1 = (uint)((int)ctx.R0 >> 16);
            ctx.R3 = ctx.R1;
            // The three equality tests compare against 421, then 422, then 423 by incrementing R0;
            // any match skips straight to the exit.
            ctx.R0 = 421;
            _flag_tmp0 = ctx.R1;
            _flag_tmp1 = ctx.R0;
            _flag_tmp2 = _flag_tmp0 - _flag_tmp1;
            ctx.N = ((int)_flag_tmp2 < 0);
            ctx.Z = (_flag_tmp2 == 0);
            ctx.C = ((uint)_flag_tmp0 >= (uint)_flag_tmp1);
            ctx.V = ((int)((_flag_tmp0 ^ _flag_tmp1) & (_flag_tmp0 ^ _flag_tmp2)) < 0);
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 1;
                _flag_tmp0 = ctx.R1;
                _flag_tmp1 = ctx.R0;
                _flag_tmp2 = _flag_tmp0 - _flag_tmp1;
                ctx.N = ((int)_flag_tmp2 < 0);
                ctx.Z = (_flag_tmp2 == 0);
                ctx.C = ((uint)_flag_tmp0 >= (uint)_flag_tmp1);
                ctx.V = ((int)((_flag_tmp0 ^ _flag_tmp1) & (_flag_tmp0 ^ _flag_tmp2)) < 0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 + 1;
                    _flag_tmp0 = ctx.R1;
                    _flag_tmp1 = ctx.R0;
                    _flag_tmp2 = _flag_tmp0 - _flag_tmp1;
                    ctx.N = ((int)_flag_tmp2 < 0);
                    ctx.Z = (_flag_tmp2 == 0);
                    ctx.C = ((uint)_flag_tmp0 >= (uint)_flag_tmp1);
                    ctx.V = ((int)((_flag_tmp0 ^ _flag_tmp1) & (_flag_tmp0 ^ _flag_tmp2)) < 0);
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                        ctx.R0 = 33797272;
                        ctx.R2 = Loads.Word(ctx.R0, 687876352);
                        ctx.R0 = ctx.R1;
                        _flag_tmp0 = ctx.R1;
                        _flag_tmp1 = 0;
                        _flag_tmp2 = _flag_tmp0 - _flag_tmp1;
                        ctx.N = ((int)_flag_tmp2 < 0);
                        ctx.V = ((int)((_flag_tmp0 ^ _flag_tmp1) & (_flag_tmp0 ^ _flag_tmp2)) < 0);
                        // Signed divide by 32 rounding toward zero: negative numbers get +31
                        // before the arithmetic shift.
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 + 31;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(9, 1, 1, 1, 1);
                        // For example, 100 gives word 3 (offset 12), so the target is +4 + 12 =
                        // +16.
                        ctx.R0 = (uint)((int)ctx.R0 >> 5);
                        ctx.R1 = ctx.R0 << 2;
                        ctx.R2 = ctx.R2 + 4;
                        ctx.R2 = ctx.R2 + ctx.R1;
                        ctx.R0 = ctx.R0 << 5;
                        // The bit number is the number minus word * 32, sign-extended again as a
                        // halfword. For 100 that is 100 - 96 = 4, giving mask 16.
                        _flag_tmp0 = ctx.R3;
                        _flag_tmp1 = ctx.R0;
                        _flag_tmp2 = _flag_tmp0 - _flag_tmp1;
                        ctx.V = ((int)((_flag_tmp0 ^ _flag_tmp1) & (_flag_tmp0 ^ _flag_tmp2)) < 0);
                        ctx.R0 = _flag_tmp2;
                        ctx.R0 = ctx.R0 << 16;
                        _shifter_tmp0 = (uint)((int)ctx.R0 >> 16);
                        // Bit 15 is the last bit shifted out by the arithmetic shift of 16, so it
                        // becomes the carry.
                        ctx.C = (ctx.R0 & 32768) != 0;
                        ctx.R0 = _shifter_tmp0;
                        ctx.R1 = 1;
                        _shifter_tmp0 = ctx.R1;
                        ctx.R1 = Shifter.LSL(_shifter_tmp0, ctx.R0 & 255);
                        ctx.C = Shifter.LSLCarry(_shifter_tmp0, ctx.R0 & 255, ctx.C);
                        // The bit is ORed in, so marking a number twice has no further effect.
                        ctx.R0 = Loads.Word(ctx.R2, 1611685904);
                        _flag_tmp2 = ctx.R0 | ctx.R1;
                        ctx.N = ((int)_flag_tmp2 < 0);
                        ctx.Z = (_flag_tmp2 == 0);
                        ctx.R0 = _flag_tmp2;
                        Memory.Write32(ctx.R2, ctx.R0);
                    }
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint _sp_at_exit = ctx.R13;
            uint exit_sp = _sp_at_exit;
            // Only the return address was pushed, so popping it undoes the 4-byte frame on every
            // path, including the three skipped numbers.
            ctx.R0 = Memory.Read32(exit_sp, 27591077);
            ctx.R13 = _sp_at_exit + 4;
            uint popped_pc = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(popped_pc, (popped_pc & 1u) != 0u);
            if ((popped_pc & ~1u) != targetLR) {
                if (((popped_pc & ~1u) - 134840502u) < 74u) {
                    throw Recomp.JumpError("SetMonSeenFlag", 134840566u, popped_pc);
                }
                Recomp.IndirectJump(ctx, popped_pc);
            }
        }
    }
}
