/*
 * Searches the first two 8-byte entries of the table at the pointer stored in 0x203B0D4 for one
 * whose word at offset 0 equals R0. It adds 1 to the word at offset 4 of the first match and
 * stops. If neither entry matches, nothing is written. R4 and R5 are saved and restored because
 * they hold the key and the address 0x203B0D4 for the whole loop, while R3 counts the index.
 */
using LibRecomp;
using AGBModern;
using static RecompiledFuncs.Funcs.Original;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_800F15C(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            sp = sp - 12;
            Memory.Write32(sp, ctx.R4);
            Memory.Write32(sp + 4, ctx.R5);
            Memory.Write32(sp + 8, ctx.R14);
            // The three stores go to consecutive addresses, so CPUTiming.SequentialSaving for them
            // is subtracted from the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = sp; // Push {r4, r5, lr}
            ctx.R4 = ctx.R0;
            ctx.R3 = 0;
            ctx.R5 = 0x203B0D4;
            do {
                // Cycles are charged and due events are handled on every pass, as at entry.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // The table pointer is reloaded from 0x203B0D4 on each pass instead of being kept
                // in a register.
                ctx.R1 = Loads.Word(ctx.R5, 0x18881888);
                ctx.R2 = ctx.R3 << 3;
                ctx.R0 = ctx.R1 + ctx.R2;
                ctx.R0 = Loads.Word(ctx.R0, 0xD107D107);
                uint r0 = ctx.R0 - ctx.R4;
                ctx.Z = r0 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                    ctx.R1 = ctx.R1 + 4;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    ctx.R0 = Loads.Word(ctx.R1, 0x60086008);
                    uint count = ctx.R0;
                    uint r1 = 1;
                    // The count wraps from 0xFFFFFFFF to 0, setting C and Z.
                    r0 = count + r1;
                    ctx.N = (int)r0 < 0;
                    ctx.Z = r0 == 0;
                    ctx.C = r0 < count;
                    ctx.V = (int)((count ^ r0) & (r1 ^ r0)) < 0;
                    ctx.R0 = r0;
                    Memory.Write32(ctx.R1, ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R3++;
                uint r3 = ctx.R3;
                uint limit = 1;
                uint diff = r3 - limit;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0;
                ctx.C = r3 >= limit;
                ctx.V = (int)((r3 ^ limit) & (r3 ^ diff)) < 0;
                // Z clear with N equal to V means R3 > 1 as a signed compare, so the search ends
                // after index 1. Trace: a miss at index 0 makes R3 = 1, then 1 - 1 sets Z and the
                // loop goes on. A miss at index 1 makes R3 = 2, and the loop exits.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            sp = ctx.R13;
            ctx.R4 = Memory.Read32(sp, 0x47004700);
            ctx.R5 = Memory.Read32(sp + 4, 0x47004700);
            // The two pops read consecutive words, so the sequential saving is taken back here
            // too.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
            ctx.R13 = sp + 8; // Pop {r4, r5}
            sp = ctx.R13;
            // The popped return address lands in R0, so R0 does not carry the new count back to
            // the caller.
            ctx.R0 = Memory.Read32(sp, 0x49024902);
            ctx.R13 = sp + 4;
            uint address = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(address, (address & 1) != 0);
            if ((address & ~1u) != returnAddress) {
                if ((address & ~1u) - 0x800F15E < (0x800F18C - 0x800F15E)) {
                    throw Recomp.JumpError("sub_800F15C", 0x800F18A, address);
                }
                Recomp.IndirectJump(ctx, address);
            }
        }
    }
}
