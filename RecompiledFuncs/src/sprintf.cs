/*
 * Formats into the buffer given in R0. It spills R1 to R3 and builds the same 88-byte stack record
 * as _sprintf_r, but with R0 as the buffer, and stores the word read from fixed address 33798056
 * at record offset 84. It then calls vfprintf and writes a zero byte at the address held in the
 * record's first word. vfprintf's R0 is returned unchanged.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sprintf(RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 4 + ROMFetch(8, 4, 3, 9, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // R1 to R3 are pushed together so the format and any further arguments lie
                // contiguously above the frame.
                uint temp_r13_1 = ctx.R13; uint temp_r13_2 = temp_r13_1 + unchecked ((uint)-12);
                Memory.Write32(temp_r13_2, ctx.R1);
                Memory.Write32(temp_r13_2 + 4, ctx.R2);
                Memory.Write32(temp_r13_2 + 8, ctx.R3);
                Scheduler.Cycles -= SequentialSaving(temp_r13_2, 3);
                ctx.R13 = temp_r13_1 - 12;
                temp_r13_1 = ctx.R13; temp_r13_2 = temp_r13_1 + unchecked ((uint)-8);
                Memory.Write32(temp_r13_2, ctx.R4);
                Memory.Write32(temp_r13_2 + 4, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(temp_r13_2, 2);
                ctx.R13 = temp_r13_1 - 8;
                ctx.R13 = ctx.R13 - 88;
                // Above the 88-byte frame are the saved R4 and R14 (sp+88, sp+92), so sp+96 is the
                // spilled R1, used as the format.
                ctx.R1 = Word(ctx.R13 + 96, 603988992);
                ctx.R3 = ctx.R13;
                ctx.R4 = 0;
                ctx.R2 = 130;
                {
                    // The carry comes from bit 30 of 130, which is clear. The shifted value 520 is
                    // stored as a halfword at record offset 12.
                    uint c = ctx.R2 << 2;
                    ctx.N = (int)c < 0; ctx.Z = c == 0; ctx.C = (ctx.R2 & 0x40000000u) != 0;
                    ctx.R2 = c;
                }
                Memory.Write16(ctx.R3 + 12, (ushort)ctx.R2);
                Memory.Write32(ctx.R13, ctx.R0);
                Memory.Write32(ctx.R13 + 16, ctx.R0);
                ctx.R0 = 2147483647;
                Memory.Write32(ctx.R13 + 8, ctx.R0);
                Memory.Write32(ctx.R13 + 20, ctx.R0);
                ctx.R0 = 33798056;
                ctx.R0 = Word(ctx.R0, 2853808665);
                Memory.Write32(ctx.R13 + 84, ctx.R0);
                // sp+100 is the spilled R2, the first argument after the format; vfprintf takes it
                // as the argument pointer.
                ctx.R2 = ctx.R13 + 100;
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080B27DB; Funcs.vfprintf(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B27DA)) { return; }
                Scheduler.Cycles += 3 + ROMFetch(1, 0, 2, 2, 2);
                // The record's first word is re-read after vfprintf, and R4 (still zero) is stored
                // there as a single byte.
                ctx.R1 = Word(ctx.R13, 2954276886);
                Memory.Write8(ctx.R1, (byte)ctx.R4);
                ctx.R13 = ctx.R13 + 88;
                temp_r13_1 = ctx.R13;
                ctx.R4 = Memory.Read32(temp_r13_1, 0xB003B003);
                ctx.R13 = temp_r13_1 + 4;
                temp_r13_1 = ctx.R13;
                ctx.R3 = Memory.Read32(temp_r13_1, 0x47184718);
                ctx.R13 = temp_r13_1 + 4;
                // After popping R4 and the saved R14 into R3, the extra 12 bytes discard the
                // spilled R1 to R3.
                ctx.R13 = ctx.R13 + 12;
                uint target = ctx.R3;
                Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0); if (unchecked ((target & ~1u) != ra)) {
                    // Only a return target inside this method's 62-byte window from 134948786
                    // throws; unsigned wrap makes lower addresses pass, and other mismatches go to
                    // IndirectJump.
                    if (unchecked ((target & ~1u) - 134948786u < 62u)) { throw Recomp.JumpError ("sprintf", 134948838u, target); }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
