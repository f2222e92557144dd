/*
 * Two routines that work on a RecompContext register set and emulated memory, charging each step's
 * cost to Scheduler.Cycles and servicing pending events on entry. sub_80511F0 returns in R0 one
 * byte from a stream read through a cursor word at 0x202F1DC, using a count byte at 0x202F1E1 and
 * a value byte at 0x202F1E0 that persist between calls. sub_805124C sets bit 8 of the halfword at
 * R0, zeroes the byte at R0+14, then calls PlaceFixedRoomTile with R0-R3 and one stack argument
 * and returns its result as a byte. Both save registers on the emulated stack and pop the return
 * address before deciding how to leave.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// While the count is non-zero it decrements the count and returns the stored value
            /// byte again. At zero it reads a new stream byte, splits it or treats it as an escape,
            /// and returns the value byte.
            /// </summary>
            public static void sub_80511F0(RecompContext ctx) {
                // The entry return address with bit 0 cleared; the popped return address is
                // compared against it at the end to choose a plain C# return.
                uint lr = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }

                {
                    uint sp = ctx.R13;
                    uint addr = sp - 16;
                    // Stores R4, R5, R6 and LR upward from sp-16, so R4 sits at the lowest
                    // address; the exit pops them in that order and then reads LR from the fourth
                    // slot.
                    Memory.Write32(addr + 0, ctx.R4);
                    Memory.Write32(addr + 4, ctx.R5);
                    Memory.Write32(addr + 8, ctx.R6);
                    Memory.Write32(addr + 12, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
                    ctx.R13 = sp - 16;
                }
                // R6 keeps the count address for both paths, because L08051250 also writes the new
                // count through it.
                ctx.R6 = 0x202F1E1;
                ctx.R0 = Read8(ctx.R6, 0xD008D008);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L08051228;
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
                }
                {
                    uint op1 = ctx.R0;
                    uint op2 = 1;
                    uint result = op1 - op2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = op1 >= op2;
                    ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                    ctx.R0 = result;
                }
                // The decremented count is stored back; the value byte is returned unchanged, so a
                // count of 10 gives ten more calls that return the same value.
                Memory.Write8(ctx.R6, (byte)ctx.R0);
                ctx.R0 = 0x202F1E0;
                ctx.R0 = Read8(ctx.R0, 0xF1E1F1E1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0805124C;
            L08051228:
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 3, 2, 4, 1);
                ctx.R1 = 0x202F1E0;
                ctx.R5 = 0x202F1DC;
                // R5 holds the cursor's address and R2 the cursor itself, so the read byte comes
                // from where the cursor points.
                ctx.R2 = Word(ctx.R5, 0x700B700B);
                ctx.R3 = Read8(ctx.R2, 0x1C541C54);
                Memory.Write8(ctx.R1, (byte)ctx.R3);
                ctx.R4 = ctx.R2 + 1;
                // The cursor moves past the byte before the escape test, so both paths consume it.
                Memory.Write32(ctx.R5, ctx.R4);
                ctx.R0 = ctx.R3 << 24;
                ctx.R0 = ctx.R0 >> 24;
                {
                    // Only Z and V are updated here; Z tells whether the byte was exactly 14.
                    uint op1 = ctx.R0;
                    uint op2 = 14;
                    uint result = op1 - op2;
                    ctx.Z = result == 0;
                    ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L08051250;
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 1, 1);
                }
                ctx.R0 = Read8(ctx.R2 + 1, 0x1C601C60);
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                {
                    uint op1 = ctx.R4;
                    uint op2 = 1;
                    uint result = op1 + op2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < op1;
                    ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                    ctx.R0 = result;
                }
                Memory.Write32(ctx.R5, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L08051258;
            L08051250:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 1, 0, 0);
                // For any other byte, the low nibble becomes the count and the high nibble the
                // value; for example 0x3A stores count 10 and value 3, and this call returns 3.
                ctx.R0 = 15;
                ctx.R0 = ctx.R0 & ctx.R3;
                Memory.Write8(ctx.R6, (byte)ctx.R0);
                ctx.R0 = 240;
                ctx.R0 = ctx.R0 & ctx.R3;
                {
                    uint value = ctx.R0;
                    uint result = value >> 4;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    // The carry is the last bit shifted out, which is bit 3 for a shift by 4.
                    ctx.C = (value & 8) != 0;
                    ctx.R0 = result;
                }
                Memory.Write8(ctx.R1, (byte)ctx.R0);
            L08051258:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
                // Every path except the count-decrement one ends here, loading the value byte as
                // the result.
                ctx.R0 = Read8(ctx.R1, 0xBC02BC02);
            L0805124C:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    uint sp = ctx.R13;
                    uint addr = sp;
                    ctx.R4 = Read32(addr + 0, 0x47084708);
                    ctx.R5 = Read32(addr + 4, 0x47084708);
                    ctx.R6 = Read32(addr + 8, 0x47084708);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                    ctx.R13 = sp + 12;
                }
                ctx.R13 = ctx.R13 + 4;
                // Pops the saved LR slot into R1 and releases its 4 bytes of stack.
                ctx.R1 = Read32(ctx.R13 - 4, 0);
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                // A popped address equal to lr returns to the C# caller. One inside
                // 0x80511F2..0x8051249 raises JumpError, and any other is sent to IndirectJump.
                if ((ctx.R1 & ~1u) != lr) {
                    if ((ctx.R1 & ~1u) - 0x80511F2 < 0x58) {
                        throw JumpError("sub_80511F0", 0x8051248, ctx.R1);
                    } else {
                        IndirectJump(ctx, ctx.R1);
                    }
                }
            }

            public static void sub_805124C(RecompContext ctx) {
                uint lr = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 4, 7, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }

                {
                    // Pushes R4-R7 and LR into 20 bytes below sp; R8 is then saved through R7 in a
                    // separate slot.
                    uint sp = ctx.R13;
                    uint addr = sp - 20;
                    Memory.Write32(addr + 0, ctx.R4);
                    Memory.Write32(addr + 4, ctx.R5);
                    Memory.Write32(addr + 8, ctx.R6);
                    Memory.Write32(addr + 12, ctx.R7);
                    Memory.Write32(addr + 16, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
                    ctx.R13 = sp - 20;
                }
                ctx.R7 = ctx.R8;
                {
                    uint sp = ctx.R13;
                    Memory.Write32(sp - 4, ctx.R7);
                    ctx.R13 = sp - 4;
                    ctx.R13 = ctx.R13 - 4;
                }
                // After the 28 bytes pushed here, sp+28 is the first word the caller left on its
                // stack; it is cut to its low byte, as R1 is.
                ctx.R5 = Word(ctx.R13 + 28, 0xE090E09);
                ctx.R1 = ctx.R1 << 24;
                ctx.R1 = ctx.R1 >> 24;
                ctx.R5 = ctx.R5 << 24;
                ctx.R5 = ctx.R5 >> 24;
                ctx.R6 = Halfword(ctx.R0, 0x7F007F);
                ctx.R7 = 128;
                // 128 << 1 gives 256, so the OR sets bit 8 of the halfword at R0 and keeps its
                // other bits.
                ctx.R7 = ctx.R7 << 1;
                {
                    uint op1 = ctx.R7;
                    uint op2 = 0;
                    uint result = op1 + op2;
                    ctx.C = result < op1;
                    ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                    ctx.R4 = result;
                }
                ctx.R7 = 0;
                // R8 is zeroed and used as the source of the 0 byte written to R0+14; its caller
                // value is restored from the stack before return.
                ctx.R8 = ctx.R7;
                {
                    uint result = ctx.R4 | ctx.R6;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R4 = result;
                }
                Memory.Write16(ctx.R0, (ushort)ctx.R4);
                ctx.R4 = ctx.R8;
                Memory.Write8(ctx.R0 + 14, (byte)ctx.R4);
                Memory.Write32(ctx.R13, ctx.R5);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address is set so the callee's exit compares equal and returns
                // normally. When unwinding, execution continues only if TryResumeAt accepts the
                // matching address 0x8051278.
                ctx.R14 = 0x8051279;
                Funcs.PlaceFixedRoomTile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8051278)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // The callee's R0 is cut to its low byte; C receives bit 23, the last bit shifted
                // out.
                ctx.R0 = ctx.R0 << 24;
                {
                    uint result = ctx.R0 >> 24;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = (ctx.R0 & 0x800000) != 0;
                    ctx.R0 = result;
                }
                // Drops the argument slot, then pops the saved R8 value through R3.
                ctx.R13 = ctx.R13 + 4;
                ctx.R3 = Read32(ctx.R13, 0xBCF0BCF0);
                ctx.R13 = ctx.R13 + 4;
                ctx.R8 = ctx.R3;
                {
                    uint sp = ctx.R13;
                    uint addr = sp;
                    ctx.R4 = Read32(addr + 0, 0x47084708);
                    ctx.R5 = Read32(addr + 4, 0x47084708);
                    ctx.R6 = Read32(addr + 8, 0x47084708);
                    ctx.R7 = Read32(addr + 12, 0x47084708);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
                    ctx.R13 = sp + 16;
                }
                ctx.R13 = ctx.R13 + 4;
                ctx.R1 = Read32(ctx.R13 - 4, 0xB5F0B5F0);
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                if ((ctx.R1 & ~1u) != lr) {
                    // Addresses inside 0x805124E..0x8051287 raise JumpError, any other
                    // non-matching address goes to IndirectJump.
                    if ((ctx.R1 & ~1u) - 0x805124E < 0x3A) {
                        throw JumpError("sub_805124C", 0x8051286, ctx.R1);
                    } else {
                        IndirectJump(ctx, ctx.R1);
                    }
                }
            }
        }
    }
}
