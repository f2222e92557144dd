/*
 * Formats text into a memory buffer. It spills R2 and R3 next to the stack, then builds an 88-byte
 * stack record. R1 is stored at offsets 0 and 16, int.MaxValue at offsets 8 and 20, 520 as a
 * halfword at offset 12, and R0 at offset 84. It then calls vfprintf with that record, the format
 * word and a pointer to the spilled arguments. Afterwards it writes a zero byte at the address
 * held in the record's first word. Whatever vfprintf leaves in R0 is returned unchanged.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void _sprintf_r(RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + ROMFetch(8, 3, 3, 7, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // R2 and R3 are pushed first so that, once R4, R5, R14 and the 88-byte frame are
                // below them, they sit at sp+100 and sp+104.
                uint temp_r13_1 = ctx.R13; uint temp_r13_2 = temp_r13_1 + unchecked ((uint)-8);
                Memory.Write32(temp_r13_2, ctx.R2);
                Memory.Write32(temp_r13_2 + 4, ctx.R3);
                Scheduler.Cycles -= SequentialSaving(temp_r13_2, 2);
                ctx.R13 = temp_r13_1 - 8;
                temp_r13_1 = ctx.R13; temp_r13_2 = temp_r13_1 + unchecked ((uint)-12);
                Memory.Write32(temp_r13_2, ctx.R4);
                Memory.Write32(temp_r13_2 + 4, ctx.R5);
                Memory.Write32(temp_r13_2 + 8, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(temp_r13_2, 3);
                ctx.R13 = temp_r13_1 - 12;
                ctx.R13 = ctx.R13 - 88;
                // The frame is 88 bytes and the three saved registers take sp+88..sp+99, so sp+100
                // is the spilled R2, which becomes the format argument.
                ctx.R4 = Word(ctx.R13 + 100, 620766464);
                ctx.R3 = ctx.R13;
                ctx.R5 = 0;
                ctx.R2 = 130;
                // 130 << 2 = 520; only the low 16 bits reach offset 12 of the record.
                ctx.R2 = ctx.R2 << 2;
                Memory.Write16(ctx.R3 + 12, (ushort)ctx.R2);
                Memory.Write32(ctx.R13, ctx.R1);
                Memory.Write32(ctx.R13 + 16, ctx.R1);
                ctx.R1 = 2147483647;
                Memory.Write32(ctx.R13 + 8, ctx.R1);
                Memory.Write32(ctx.R13 + 20, ctx.R1);
                Memory.Write32(ctx.R13 + 84, ctx.R0);
                // sp+104 is the spilled R3, the first argument after the format; vfprintf receives
                // this as its argument pointer in R2.
                ctx.R2 = ctx.R13 + 104;
                ctx.R0 = ctx.R13;
                {
                    uint lhs = ctx.R4; uint rhs = 0; uint c = lhs + rhs;
                    ctx.N = (int)c < 0; ctx.Z = c == 0; ctx.C = c < lhs; ctx.V = (int)((lhs ^ c) & (rhs ^ c)) < 0;
                    ctx.R1 = c;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the resume address with bit 0 set, the Thumb return convention. If an
                // unwind is in progress and cannot resume here, the method returns at once.
                ctx.R14 = 0x080B279D; Funcs.vfprintf(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B279C)) { return; }
                Scheduler.Cycles += 3 + ROMFetch(1, 0, 2, 2, 2);
                // The word at sp+0 is re-read after the call rather than reusing R1, so the zero
                // byte lands at whatever address the record holds once vfprintf returns.
                ctx.R1 = Word(ctx.R13, 2954276886);
                Memory.Write8(ctx.R1, (byte)ctx.R5);
                ctx.R13 = ctx.R13 + 88;
                temp_r13_2 = ctx.R13;
                ctx.R4 = Memory.Read32(temp_r13_2, 0xB002B002);
                ctx.R5 = Memory.Read32(temp_r13_2 + 4, 0xB002B002);
                Scheduler.Cycles -= SequentialSaving(temp_r13_2, 2);
                ctx.R13 = temp_r13_2 + 8;
                temp_r13_1 = ctx.R13;
                // The saved R14 is popped into R3 to serve as the jump target, and the extra 8
                // bytes discard the spilled R2 and R3.
                ctx.R3 = Memory.Read32(temp_r13_1, 0x47184718);
                ctx.R13 = temp_r13_1 + 4;
                ctx.R13 = ctx.R13 + 8;
                uint target = ctx.R3;
                Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0); if (unchecked ((target & ~1u) != ra)) {
                    // Any target other than the caller's return address falls through to here. The
                    // subtraction is unsigned, so addresses below 134948726 wrap to huge values
                    // and pass. Only a target inside this method's own 58-byte window throws;
                    // every other target goes to IndirectJump.
                    if (unchecked ((target & ~1u) - 134948726u < 58u)) { throw Recomp.JumpError ("_sprintf_r", 134948776u, target); }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
