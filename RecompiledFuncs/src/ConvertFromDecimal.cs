/*
 * Emulates four Thumb routines statement by statement on a shared RecompContext. Registers R0 to
 * R14 and flags N, Z, C, V stand in for the CPU, Memory holds the stack and data, and blocks add
 * their fetch and multiply costs to Scheduler.Cycles, servicing events once Cycles reaches
 * Scheduler.NextEvent. Three routines convert numbers: a word array of decimal digits to an
 * integer with optional negation, a nibble-per-digit value to an integer, and an integer back to
 * that packed form using __modsi3 and __divsi3. The fourth zeroes 1024 bytes and fills the 32
 * bytes below them with 1. Each routine pushes R14 and the registers it reuses, restores them, and
 * returns by comparing the popped target with the incoming R14.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Builds an integer from R2 words at address R0 and leaves it in R0. The first word is the
        /// ones digit, and each later word is weighted by the next power of ten. The result is
        /// negated when R1 is negative as a signed value. For words 3, 2, 1 and R2 = 3 the sum is 3
        /// + 2*10 + 1*100 = 123. The first word is read even when R2 is 0 or 1, and those counts
        /// return it unchanged.
        /// </summary>
        public static void ConvertFromDecimal(RecompContext ctx) {
            // Bit 0 is cleared so that the popped target, also masked, can be compared with it
            // whatever its state bit.
            uint retAddr = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // Emulates a push of R4, R5 and R14 below the stack pointer, with R4 at the lowest
                // address. R13 moves down 12 bytes only after the stores, and SequentialSaving
                // reduces the charge for the consecutive accesses.
                uint _sp = ctx.R13;
                Memory.Write32(_sp - 12, ctx.R4);
                Memory.Write32(_sp - 8, ctx.R5);
                Memory.Write32(_sp - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp - 12, 3);
                ctx.R13 = _sp - 12;
            }
            // R4 becomes the walking pointer and R5 keeps the sign selector, because R0 and R1 are
            // reused below.
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            // R1 starts as the first word, the ones digit, and R3 starts as the weight 10 for the
            // next word.
            ctx.R1 = Memory.Read32(ctx.R4, 0x2a012a01);
            ctx.R4 += 4;
            ctx.R3 = 10;
            // This is a signed compare of the count with 1. The loop is skipped when R2 <= 1 (Z
            // set, or N differs from V), which also covers counts that are negative as signed
            // values.
            uint _aluOp0 = ctx.R2;
            uint _aluOp1 = 1;
            uint _aluRes = _aluOp0 - _aluOp1;
            ctx.N = (int)_aluRes < 0;
            ctx.Z = _aluRes == 0;
            ctx.V = (int)((_aluOp0 ^ _aluOp1) & (_aluOp0 ^ _aluRes)) < 0;
            if (ctx.Z != false || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // The loop runs R2 - 1 times, one pass per word after the first, and ends when the
                // decremented count reaches zero.
                ctx.R2 -= 1;
                do {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 1, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = Memory.Read32(ctx.R4, 0x18091809);
                    ctx.R4 += 4;
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                    ctx.R0 = ctx.R3 * ctx.R0;
                    ctx.R1 += ctx.R0;
                    ctx.R2 -= 1;
                    // R3 becomes (R3 << 2) + R3 = 5*R3, then shifted left once, so the weight
                    // grows 10, 100, 1000 without a multiply.
                    ctx.R0 = ctx.R3 << 2;
                    ctx.R0 += ctx.R3;
                    ctx.R3 = ctx.R0 << 1;
                    ctx.Z = ctx.R2 == 0;
                    if (ctx.Z) {
                        break;
                    }
                    // This extra fetch is charged only when the backward branch is taken.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R1;
            // This compares R5 with 0. When N == V, R5 >= 0 as signed and the sum is kept.
            // Otherwise it becomes 0 - sum, so 123 turns into 0xFFFFFF85 (-123).
            uint _aluOp2 = ctx.R5;
            uint _aluOp3 = 0;
            uint _aluRes1 = _aluOp2 - _aluOp3;
            ctx.N = (int)_aluRes1 < 0;
            ctx.Z = _aluRes1 == 0;
            ctx.C = _aluOp2 >= _aluOp3;
            ctx.V = (int)((_aluOp2 ^ _aluOp3) & (_aluOp2 ^ _aluRes1)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint _aluOp4 = ctx.R0;
                uint _aluOp5 = 0;
                uint _aluRes2 = _aluOp5 - _aluOp4;
                ctx.N = (int)_aluRes2 < 0;
                ctx.Z = _aluRes2 == 0;
                ctx.C = _aluOp5 >= _aluOp4;
                ctx.V = (int)((_aluOp5 ^ _aluOp4) & (_aluOp5 ^ _aluRes2)) < 0;
                ctx.R0 = _aluRes2;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // Restores the caller's R4 and R5 from the two lowest pushed words.
                uint _sp1 = ctx.R13;
                ctx.R4 = Memory.Read32(_sp1, 0x47084708);
                ctx.R5 = Memory.Read32(_sp1 + 4, 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp1, 2);
                ctx.R13 = _sp1 + 8;
            }
            // Pops the saved R14 into R1 and jumps to it, leaving the result in R0 untouched.
            ctx.R1 = Memory.Read32(ctx.R13, 0xb510b510);
            ctx.R13 += 4;
            {
                uint _tgt = ctx.R1;
                bool _thumb = (_tgt & 1) != 0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_tgt, _thumb);
                // A target equal to the incoming return address ends the method as a plain return.
                // A target inside this routine's own range raises the Recomp.JumpError exception,
                // and any other target goes to Recomp.IndirectJump.
                if ((_tgt & ~1u) != retAddr) {
                    if ((_tgt & ~1u) >= 0x80045aa && (_tgt & ~1u) <= 0x80045d7) {
                        throw Recomp.JumpError("ConvertFromDecimal", 0x80045d6, _tgt);
                    }
                    Recomp.IndirectJump(ctx, _tgt);
                }
            }
        }

        /// <summary>
        /// Reads R0 as packed decimal, four bits per digit with the low nibble as the ones digit,
        /// and returns its value in R0. Each pass masks the low nibble, adds it times the weight 1,
        /// 10, 100 and so on to R3, and shifts R1 right by 4. For 0x123 this gives 3, then 23, then
        /// 123. Nibbles are not range-checked, so 0x1A gives 10 + 10 = 20. Zero or a negative
        /// signed input returns 0.
        /// </summary>
        public static void ConvertFromBCD(RecompContext ctx) {
            uint retAddr = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // Only R4 and R14 are pushed, since R4 is the only saved register this routine
                // reuses.
                uint _sp = ctx.R13;
                Memory.Write32(_sp - 8, ctx.R4);
                Memory.Write32(_sp - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp - 8, 2);
                ctx.R13 = _sp - 8;
            }
            ctx.R1 = ctx.R0;
            ctx.R2 = 1;
            ctx.R3 = 0;
            uint _aluOp0 = ctx.R1;
            uint _aluOp1 = 0;
            uint _aluRes = _aluOp0 - _aluOp1;
            ctx.N = (int)_aluRes < 0;
            ctx.Z = _aluRes == 0;
            ctx.V = (int)((_aluOp0 ^ _aluOp1) & (_aluOp0 ^ _aluRes)) < 0;
            // When R1 <= 0 as signed, the loop is skipped and R3 stays 0.
            if (ctx.Z != false || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = 15;
                do {
                    Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = ctx.R1;
                    ctx.R0 = ctx.R0 & ctx.R4;
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                    ctx.R0 = ctx.R2 * ctx.R0;
                    ctx.R3 += ctx.R0;
                    ctx.R0 = ctx.R2 << 2;
                    ctx.R0 += ctx.R2;
                    ctx.R2 = ctx.R0 << 1;
                    // An arithmetic shift is used, but R1 is positive here, so it acts as a plain
                    // shift. The loop ends once no digits remain and R1 is 0.
                    ctx.R1 = (uint)((int)ctx.R1 >> 4);
                    uint _aluOp3 = ctx.R1;
                    uint _aluOp4 = 0;
                    uint _aluRes1 = _aluOp3 - _aluOp4;
                    ctx.N = (int)_aluRes1 < 0;
                    ctx.Z = _aluRes1 == 0;
                    ctx.V = (int)((_aluOp3 ^ _aluOp4) & (_aluOp3 ^ _aluRes1)) < 0;
                    if (ctx.Z != false || ctx.N != ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // R0 = R3 + 0 sets the flags as the emulated add does, and only R0 carries the result
            // out.
            uint _aluOp2 = ctx.R3;
            uint _aluOp5 = 0;
            uint _aluRes2 = _aluOp2 + _aluOp5;
            ctx.N = (int)_aluRes2 < 0;
            ctx.Z = _aluRes2 == 0;
            ctx.C = _aluRes2 < _aluOp2;
            ctx.V = (int)((_aluOp2 ^ _aluRes2) & (_aluOp5 ^ _aluRes2)) < 0;
            ctx.R0 = _aluRes2;
            {
                // Pops R4, then the next word, the saved R14, goes to R1 as the return target.
                uint _sp1 = ctx.R13;
                ctx.R4 = Memory.Read32(_sp1, 0x47084708);
                ctx.R13 = _sp1 + 4;
            }
            ctx.R1 = Memory.Read32(ctx.R13, 0);
            ctx.R13 += 4;
            {
                uint _tgt = ctx.R1;
                bool _thumb = (_tgt & 1) != 0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_tgt, _thumb);
                if ((_tgt & ~1u) != retAddr) {
                    if ((_tgt & ~1u) >= 0x80045da && (_tgt & ~1u) <= 0x8004601) {
                        throw Recomp.JumpError("ConvertFromBCD", 0x8004600, _tgt);
                    }
                    Recomp.IndirectJump(ctx, _tgt);
                }
            }
        }

        /// <summary>
        /// Splits the value in R0 into decimal digits using the signed remainder and quotient by
        /// 10. It packs them into R6, with the ones digit in bits 0-3 and each next digit four bits
        /// higher, and returns that in R0. For 123, the first pass gives 3 and R4 = 12, the second
        /// 0x23 and R4 = 1, and the third 0x123 and R4 = 0. Zero or a negative signed value returns
        /// 0.
        /// </summary>
        public static void ConvertToBCD(RecompContext ctx) {
            uint retAddr = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4, R5, R6 and R14, because all three registers are reused and the helper
                // calls overwrite R14.
                uint _sp = ctx.R13;
                Memory.Write32(_sp - 16, ctx.R4);
                Memory.Write32(_sp - 12, ctx.R5);
                Memory.Write32(_sp - 8, ctx.R6);
                Memory.Write32(_sp - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp - 16, 4);
                ctx.R13 = _sp - 16;
            }
            // R4 holds the remaining value, R5 the shift for the next digit, and R6 the packed
            // result.
            ctx.R4 = ctx.R0;
            ctx.R5 = 0;
            ctx.R6 = 0;
            uint _aluOp0 = ctx.R4;
            uint _aluOp1 = 0;
            uint _aluRes = _aluOp0 - _aluOp1;
            ctx.N = (int)_aluRes < 0;
            ctx.Z = _aluRes == 0;
            ctx.V = (int)((_aluOp0 ^ _aluOp1) & (_aluOp0 ^ _aluRes)) < 0;
            if (ctx.Z != false || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                do {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // R0 = R4 + 0 places the dividend and sets C and V. N and Z then come from
                    // loading the constant 10 into R1 as the divisor.
                    uint _aluOp2 = ctx.R4;
                    uint _aluOp3 = 0;
                    uint _aluRes1 = _aluOp2 + _aluOp3;
                    ctx.C = _aluRes1 < _aluOp2;
                    ctx.V = (int)((_aluOp2 ^ _aluRes1) & (_aluOp3 ^ _aluRes1)) < 0;
                    ctx.R0 = _aluRes1;
                    ctx.N = (int)10 < 0;
                    ctx.Z = 10 == 0;
                    ctx.R1 = 10;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 is set to the address after the call with bit 0 set, so the helper sees
                    // a Thumb return address for this call site.
                    ctx.R14 = 0x8004619;
                    __modsi3(ctx);
                    // If an unwind is in progress and Recomp.TryResumeAt rejects the address after
                    // the call, the method returns at once and changes no more registers or
                    // cycles.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8004618)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    // Shifter.LSL takes the shift amount from the low byte of R5. R5 steps 0, 4,
                    // 8, so each remainder lands one nibble above the last.
                    ctx.R0 = Shifter.LSL(ctx.R0, ctx.R5 & 0xff);
                    ctx.R6 += ctx.R0;
                    ctx.R5 += 4;
                    uint _aluOp4 = ctx.R4;
                    uint _aluOp5 = 0;
                    uint _aluRes2 = _aluOp4 + _aluOp5;
                    ctx.C = _aluRes2 < _aluOp4;
                    ctx.V = (int)((_aluOp4 ^ _aluRes2) & (_aluOp5 ^ _aluRes2)) < 0;
                    ctx.R0 = _aluRes2;
                    ctx.N = (int)10 < 0;
                    ctx.Z = 10 == 0;
                    ctx.R1 = 10;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The same call pattern runs for __divsi3, whose quotient R4 / 10 becomes the
                    // new R4.
                    ctx.R14 = 0x8004627;
                    __divsi3(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8004626)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R0;
                    // The loop continues only while the quotient stays positive as a signed value.
                    uint _aluOp6 = ctx.R4;
                    uint _aluOp7 = 0;
                    uint _aluRes3 = _aluOp6 - _aluOp7;
                    ctx.N = (int)_aluRes3 < 0;
                    ctx.Z = _aluRes3 == 0;
                    ctx.V = (int)((_aluOp6 ^ _aluOp7) & (_aluOp6 ^ _aluRes3)) < 0;
                    if (ctx.Z != false || ctx.N != ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            uint _aluOp8 = ctx.R6;
            uint _aluOp9 = 0;
            uint _aluRes4 = _aluOp8 + _aluOp9;
            ctx.N = (int)_aluRes4 < 0;
            ctx.Z = _aluRes4 == 0;
            ctx.C = _aluRes4 < _aluOp8;
            ctx.V = (int)((_aluOp8 ^ _aluRes4) & (_aluOp9 ^ _aluRes4)) < 0;
            ctx.R0 = _aluRes4;
            {
                // Restores R4, R5 and R6, and the word after them is the saved R14 popped next.
                uint _sp1 = ctx.R13;
                ctx.R4 = Memory.Read32(_sp1, 0x47084708);
                ctx.R5 = Memory.Read32(_sp1 + 4, 0x47084708);
                ctx.R6 = Memory.Read32(_sp1 + 8, 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp1, 3);
                ctx.R13 = _sp1 + 12;
            }
            ctx.R1 = Memory.Read32(ctx.R13, 0xb500b500);
            ctx.R13 += 4;
            {
                uint _tgt = ctx.R1;
                bool _thumb = (_tgt & 1) != 0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_tgt, _thumb);
                if ((_tgt & ~1u) != retAddr) {
                    if ((_tgt & ~1u) >= 0x8004606 && (_tgt & ~1u) <= 0x8004633) {
                        throw Recomp.JumpError("ConvertToBCD", 0x8004632, _tgt);
                    }
                    Recomp.IndirectJump(ctx, _tgt);
                }
            }
        }

        /// <summary>
        /// Writes 512 zero halfwords upward from 0x20251f0, covering 1024 bytes through 0x20255ef.
        /// It then writes the byte 1 from 0x20251ef down to 0x20251d0, 32 bytes in all. Only R14 is
        /// pushed because just R0 to R2 are used, and the return goes through R0.
        /// </summary>
        public static void InitBGPaletteBuffer(RecompContext ctx) {
            uint retAddr = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                uint _sp = ctx.R13;
                Memory.Write32(_sp - 4, ctx.R14);
                ctx.R13 = _sp - 4;
            }
            ctx.R2 = 0;
            ctx.R1 = 0x20251f0;
            ctx.R0 = 128;
            // 128 << 2 = 512 is the store count, and R0 counts it down until it reaches 0.
            ctx.R0 = ctx.R0 << 2;
            do {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                Memory.Write16(ctx.R1, (ushort)ctx.R2);
                ctx.R1 += 2;
                ctx.R0 -= 1;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            ctx.R1 = 0x20251d0;
            ctx.R2 = 1;
            ctx.R0 = ctx.R1;
            // R0 starts at the top byte of the 32-byte run, 0x20251d0 + 31 = 0x20251ef.
            ctx.R0 += 31;
            do {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                ctx.R0 -= 1;
                // In this signed compare, N != V means R0 < R1. That first happens after the byte
                // at 0x20251d0 is written, so the base address is included.
                uint _aluOp0 = ctx.R0;
                uint _aluOp1 = ctx.R1;
                uint _aluRes = _aluOp0 - _aluOp1;
                ctx.N = (int)_aluRes < 0;
                ctx.Z = _aluRes == 0;
                ctx.C = _aluOp0 >= _aluOp1;
                ctx.V = (int)((_aluOp0 ^ _aluOp1) & (_aluOp0 ^ _aluRes)) < 0;
                if (ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                uint _sp1 = ctx.R13;
                // Pops the saved R14 into R0, which then serves as the jump target.
                ctx.R0 = Memory.Read32(_sp1, 0x51f051f0);
                ctx.R13 = _sp1 + 4;
            }
            {
                uint _tgt = ctx.R0;
                bool _thumb = (_tgt & 1) != 0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_tgt, _thumb);
                // The return follows the same rules: a plain return on a match, the
                // Recomp.JumpError exception inside this routine's range, and Recomp.IndirectJump
                // otherwise.
                if ((_tgt & ~1u) != retAddr) {
                    if ((_tgt & ~1u) >= 0x8004636 && (_tgt & ~1u) <= 0x8004663) {
                        throw Recomp.JumpError("InitBGPaletteBuffer", 0x800465a, _tgt);
                    }
                    Recomp.IndirectJump(ctx, _tgt);
                }
            }
        }
    }
}
