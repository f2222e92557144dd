/*
 * Fills an 88-byte record, whose address arrives in R1, from a bit source handed over in R0,
 * working on the emulated ARM register state in ctx. First it pushes R4–R6 and the link address,
 * then clears the record with memset. A fixed sequence of calls to ReadBits and the specialised
 * Read*Bits helpers then fills one field each at rising offsets, with R0 set back to the saved
 * source before every fill call. Each step adds its fetch cost to Scheduler.Cycles, and after each
 * call an unwind that cannot resume here ends the method early. Finally the saved registers are
 * popped and control leaves through the saved link address.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes all inputs and returns all results through ctx registers and memory, and returns
        /// early only when an unwind cannot resume after one of its calls.
        /// </summary>
        public static void ReadPoke1Bits(RecompContext ctx) {
            // Entry link address with its low (Thumb) bit cleared, kept to compare at the end
            // against the popped return address.
            uint r14 = ctx.R14 & ~1u;
            // Prologue fetch cost; scheduler events are serviced once the count reaches NextEvent,
            // before any memory is touched.
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // Pushes R4, R5, R6 and LR as four consecutive words below SP, lowest register at the
            // lowest address, which is the order the pops at the end read them back in.
            uint sp = ctx.R13;
            Memory.Write32(sp - 16, ctx.R4);
            Memory.Write32(sp - 12, ctx.R5);
            Memory.Write32(sp - 8, ctx.R6);
            Memory.Write32(sp - 4, ctx.R14);
            // Four sequential stores cost less than four separate ones, and SequentialSaving
            // returns that discount.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 16, 4);
            ctx.R13 = sp - 16;
            // R5 keeps the source and R4 the record address across all later calls, because R0–R3
            // are free for callees to change.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            // Sets up memset(record, 0, 88) so that every byte the readers below do not write ends
            // up zero.
            ctx.R0 = ctx.R4;
            // These flag updates mirror the flag-setting moves being emulated: C and V are
            // cleared, and N and Z come from the loaded constant (88 gives N=0, Z=0).
            ctx.C = false; ctx.V = false;
            ctx.R1 = 0u;
            ctx.R2 = 88u;
            ctx.N = (ctx.R2 & 0x80000000u) != 0u; ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return address with its low bit set. TryResumeAt gets it with that bit cleared, e.g.
            // 134803577 becomes 134803576, so an unwind can resume after this call, and if it
            // cannot, this method returns at once.
            ctx.R14 = 134803577u;
        { Funcs.memset(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134803576u)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 1, 0);
            ctx.R6 = 0u;
            ctx.R0 = 0u;
            // Writes zero again to the halfword at offset 0 and the byte at offset 2 after memset.
            // Bit 0 of that halfword is set below from the field read into offset 3.
            Memory.Write16(ctx.R4 + 0, (ushort)(ctx.R0 & 0xFFFF));
            Memory.Write8(ctx.R4 + 2, (byte)(ctx.R6 & 0xFF));
            // First field: destination offset 3, count 7.
            ctx.R1 = ctx.R4 + 3;
            ctx.R0 = ctx.R5;
            ctx.C = false; ctx.V = false;
            ctx.R2 = 7u;
            ctx.N = (ctx.R2 & 0x80000000u) != 0u; ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134803595u;
        { Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134803594u)) return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // If the byte at offset 3 is nonzero, bit 0 of the halfword at offset 0 is set, e.g. a
            // byte of 5 turns halfword 0 into 1. A zero byte takes the cheaper path with no store.
            ctx.R0 = Memory.Read8(ctx.R4 + 3, 3489910787u);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = Loads.Halfword(ctx.R4 + 0, 1124614920u);
                ctx.R1 = 1u;
                ctx.R0 = ctx.R0 | ctx.R1;
                Memory.Write16(ctx.R4 + 0, (ushort)(ctx.R0 & 0xFFFF));
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // Offset 8 with count 9. Each later block repeats the same pattern: R1 = record +
            // offset, R0 = source, and R2 = count where ReadBits is the callee.
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 8;
            ctx.R0 = ctx.R5;
            ctx.C = false; ctx.V = false;
            ctx.R2 = 9u;
            ctx.N = (ctx.R2 & 0x80000000u) != 0u; ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134803621u;
        { Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134803620u)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Offset 4 is filled by ReadDungeonLocationBits, which gets no R2 count. Here N and Z
            // follow R0, as the emulated move of the source register sets them.
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 4;
            ctx.R0 = ctx.R5;
            ctx.C = false; ctx.V = false;
            ctx.N = (ctx.R0 & 0x80000000u) != 0u; ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134803629u;
        { Funcs.ReadDungeonLocationBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134803628u)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // Offsets 12 and 16 are both filled by ReadPoke1LevelBits.
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 12;
            ctx.R0 = ctx.R5;
            ctx.C = false; ctx.V = false;
            ctx.N = (ctx.R0 & 0x80000000u) != 0u; ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134803639u;
        { Funcs.ReadPoke1LevelBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134803638u)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 16;
            ctx.R0 = ctx.R5;
            ctx.C = false; ctx.V = false;
            ctx.N = (ctx.R0 & 0x80000000u) != 0u; ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134803649u;
        { Funcs.ReadPoke1LevelBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134803648u)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // Offsets 20 and 22 take count 10 each, then offsets 24 to 27 take count 8 each, one
            // byte apart.
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 20;
            ctx.R0 = ctx.R5;
            ctx.C = false; ctx.V = false;
            ctx.R2 = 10u;
            ctx.N = (ctx.R2 & 0x80000000u) != 0u; ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134803661u;
        { Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134803660u)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 22;
            ctx.R0 = ctx.R5;
            ctx.C = false; ctx.V = false;
            ctx.R2 = 10u;
            ctx.N = (ctx.R2 & 0x80000000u) != 0u; ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134803673u;
        { Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134803672u)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 24;
            ctx.R0 = ctx.R5;
            ctx.C = false; ctx.V = false;
            ctx.R2 = 8u;
            ctx.N = (ctx.R2 & 0x80000000u) != 0u; ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134803685u;
        { Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134803684u)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 25;
            ctx.R0 = ctx.R5;
            ctx.C = false; ctx.V = false;
            ctx.R2 = 8u;
            ctx.N = (ctx.R2 & 0x80000000u) != 0u; ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134803697u;
        { Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134803696u)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 26;
            ctx.R0 = ctx.R5;
            ctx.C = false; ctx.V = false;
            ctx.R2 = 8u;
            ctx.N = (ctx.R2 & 0x80000000u) != 0u; ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134803709u;
        { Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134803708u)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 27;
            ctx.R0 = ctx.R5;
            ctx.C = false; ctx.V = false;
            ctx.R2 = 8u;
            ctx.N = (ctx.R2 & 0x80000000u) != 0u; ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134803721u;
        { Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134803720u)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // Offsets 28 and 32 take count 24, and offset 36 takes count 4.
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 28;
            ctx.R0 = ctx.R5;
            ctx.C = false; ctx.V = false;
            ctx.R2 = 24u;
            ctx.N = (ctx.R2 & 0x80000000u) != 0u; ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134803733u;
        { Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134803732u)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 32;
            ctx.R0 = ctx.R5;
            ctx.C = false; ctx.V = false;
            ctx.R2 = 24u;
            ctx.N = (ctx.R2 & 0x80000000u) != 0u; ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134803745u;
        { Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134803744u)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 36;
            ctx.R0 = ctx.R5;
            ctx.C = false; ctx.V = false;
            ctx.R2 = 4u;
            ctx.N = (ctx.R2 & 0x80000000u) != 0u; ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134803757u;
        { Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134803756u)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // Offset 40 is filled by ReadHeldItemBits and offset 44 by ReadPoke1MovesBits. Offset
            // 76 with count 80 is the last field before the 88-byte end.
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 40;
            ctx.R0 = ctx.R5;
            ctx.C = false; ctx.V = false;
            ctx.N = (ctx.R0 & 0x80000000u) != 0u; ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134803767u;
        { Funcs.ReadHeldItemBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134803766u)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 44;
            ctx.R0 = ctx.R5;
            ctx.C = false; ctx.V = false;
            ctx.N = (ctx.R0 & 0x80000000u) != 0u; ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134803777u;
        { Funcs.ReadPoke1MovesBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134803776u)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 76;
            ctx.R0 = ctx.R5;
            ctx.C = false; ctx.V = false;
            ctx.R2 = 80u;
            ctx.N = (ctx.R2 & 0x80000000u) != 0u; ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134803789u;
        { Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134803788u)) return; }
            // Epilogue: pops R4–R6, then the saved link address into R0, raising SP by 16 in total
            // back to its entry value.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint popSp = ctx.R13;
            ctx.R4 = Memory.Read32(popSp + 0, 1191200512u);
            ctx.R5 = Memory.Read32(popSp + 4, 1191200512u);
            ctx.R6 = Memory.Read32(popSp + 8, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popSp, 3);
            ctx.R13 = popSp + 12;
            ctx.R0 = Memory.Read32(ctx.R13 + 0, 0u);
            ctx.R13 = ctx.R13 + 4;
            // Branch cost, which depends on the target address and its Thumb bit.
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
            // A target equal to the entry LR is a normal return. Otherwise, a target inside this
            // method's 232-byte span raises JumpError. The unsigned subtraction wraps for targets
            // below the start, e.g. start minus 2 gives 4294967294 and fails the check. Such
            // targets, and all targets past the end, go to IndirectJump.
            if ((ctx.R0 & ~1u) != (r14 & ~1u)) {
                if ((ctx.R0 & ~1u) - 134803562u < 232u) throw Recomp.JumpError(nameof(ReadPoke1Bits), 134803792u, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
            return;
        }
    }
}
