/*
 * These methods model guest CPU routines that keep a progress record reached through the pointer
 * word stored at 0x203b494. There is also one routine that returns a fixed address and one that
 * reads a ROM word table. Each routine takes its argument in ctx.R0 and leaves its result there,
 * and charges cycles to Scheduler.Cycles. It runs HandleEvents whenever the next scheduled event
 * is due, and ends by comparing its exit address with the link register it was entered with. The
 * three counters at offsets 4, 8 and 12 are incremented with a cap. Two of the increment routines
 * then call SetAdventureAchievement to set a bit in the bitmask word at offset 0.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Shifter;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes no argument and returns the fixed value 0x2039778 in R0; no memory is touched.
            /// </summary>
            public static void sub_8097680(RecompContext ctx) {
                // start_ra is the entry link register with the Thumb bit cleared; the exit check
                // compares the final jump target against it to tell a plain return from a
                // redirected one.
                uint start_ra = ctx.R14 & ~1u;
                // The whole block's cost is charged before any guest state changes, so pending
                // events are handled first.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                ctx.R0 = 0x2039778;
                // If the target equals start_ra, the C# method simply returns to its caller. A
                // target inside this routine's own address range raises JumpError. Any other
                // target goes to IndirectJump.
                uint jump_tgt = ctx.R14 & ~1u; Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0); if (jump_tgt != start_ra) { if (jump_tgt > 0x8097681u && jump_tgt <= 0x8097687u) { throw JumpError("sub_8097680", 0x8097682, ctx.R14); } else { IndirectJump(ctx, ctx.R14); } }
            }
            /// <summary>
            /// Copies two bytes from the buffer at R0 into offsets 16 and 17 of the record. R0 must
            /// point at readable memory with at least two bytes.
            /// </summary>
            public static void SetDungeonLocationInfo(RecompContext ctx) {
                uint start_ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(1, 1, 1, 6, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                ctx.R3 = 0x203b494;
                // The record pointer is read from 0x203b494 before each store, and R3 keeps that
                // address so the second read can reuse it.
                ctx.R2 = Loads.Word(ctx.R3, 0x74117411);
                // Source byte 0 goes to record offset 16; the byte at R0 + 1 goes to offset 17 a
                // few lines below.
                ctx.R1 = Memory.Read8(ctx.R0, 0x68196819);
                Memory.Write8(ctx.R2 + 16, (byte)(ctx.R1));
                ctx.R1 = Loads.Word(ctx.R3, 0x74487448);
                // R0 is overwritten with the second byte, so the source pointer is gone after
                // this; callers must not expect R0 to survive.
                ctx.R0 = Memory.Read8(ctx.R0 + 1, 0x47704770);
                Memory.Write8(ctx.R1 + 17, (byte)(ctx.R0));
                uint jump_tgt = ctx.R14 & ~1u; Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0); if (jump_tgt != start_ra) { if (jump_tgt > 0x8097689u && jump_tgt <= 0x809769bu) { throw JumpError("SetDungeonLocationInfo", 0x8097696, ctx.R14); } else { IndirectJump(ctx, ctx.R14); } }
            }
            /// <summary>
            /// Returns the address of the two location bytes, that is, the record pointer plus 16,
            /// not their contents.
            /// </summary>
            public static void GetDungeonLocationInfo(RecompContext ctx) {
                uint start_ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                ctx.R0 = 0x203b494;
                ctx.R0 = Loads.Word(ctx.R0, 0x47704770);
                {
                    // Modelled as a flag-setting add, so N, Z, C and V reflect pointer + 16. For a
                    // record at 0x2000000 the result is 0x2000010 with all four flags clear.
                    uint Rm = 0x10u;
                    uint Rn = ctx.R0;
                    uint res = Rn + Rm;
                    ctx.N = ((int)res < 0);
                    ctx.Z = (res == 0);
                    ctx.C = (res < Rn);
                    ctx.V = (int)(((Rn ^ res) & (Rm ^ res)) & 0x80000000) != 0;
                    ctx.R0 = res;
                }
                uint jump_tgt = ctx.R14 & ~1u; Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0); if (jump_tgt != start_ra) { if (jump_tgt > 0x809769du && jump_tgt <= 0x80976a7u) { throw JumpError("GetDungeonLocationInfo", 0x80976a2, ctx.R14); } else { IndirectJump(ctx, ctx.R14); } }
            }
            /// <summary>
            /// Zeroes the record's header words and halfwords and two word arrays. R4 is saved
            /// because the loops use it as the address holding the record pointer.
            /// </summary>
            public static void ResetAdventureInfo(RecompContext ctx) {
                uint start_ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 4, 3, 7, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                // R4 and the return address are pushed as a pair, R4 at the lower address. The
                // pops at the end read them back in the same order.
                Memory.Write32(ctx.R13 - 8u, ctx.R4);
                Memory.Write32(ctx.R13 - 8u + 4u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 8u, 0x2);
                ctx.R13 = ctx.R13 - 8u;
                // R3 holds 0x203b494 here so that R4 can take it over before R3 is reused as the
                // zero source for the loops.
                ctx.R3 = 0x203b494;
                ctx.R1 = Loads.Word(ctx.R3, 0x60086008);
                ctx.R0 = 0x0;
                // Clears the 32-bit word at offset 0, the halfwords at 20, 22 and 24, and further
                // down the words at 192, 8 and 12. Offsets 4 and 16 to 19 are not written.
                Memory.Write32(ctx.R1, ctx.R0);
                Memory.Write16(ctx.R1 + 20, (ushort)(ctx.R0));
                Memory.Write16(ctx.R1 + 22, (ushort)(ctx.R0));
                Memory.Write16(ctx.R1 + 24, (ushort)(ctx.R0));
                ctx.R2 = ctx.R1;
                // R2 is only an address here (record + 192); it is reset to 0 below to serve as
                // the loop index.
                ctx.R2 = ctx.R2 + 192;
                Memory.Write32(ctx.R2, ctx.R0);
                Memory.Write32(ctx.R1 + 8, ctx.R0);
                Memory.Write32(ctx.R1 + 12, ctx.R0);
                ctx.R2 = 0x0;
                ctx.R4 = ctx.R3;
                ctx.R3 = 0x0;
                // The first loop clears record words at offsets 28 + 4 * i. It re-reads the record
                // pointer through R4 on every pass.
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        HandleEvents(ctx);
                    }
                    ctx.R0 = Loads.Word(ctx.R4, 0x301c301c);
                    // Index times four gives the byte offset: i = 5 writes at record + 28 + 20 =
                    // record + 48.
                    ctx.R1 = ctx.R2 << 2;
                    ctx.R0 = ctx.R0 + 28;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Memory.Write32(ctx.R0, ctx.R3);
                    ctx.R2 = ctx.R2 + 1;
                    {
                        uint Rm = 0xD;
                        uint Rn = ctx.R2;
                        uint res = Rn - Rm;
                        ctx.N = ((int)res < 0);
                        ctx.Z = (res == 0);
                        ctx.V = (int)(((Rn ^ Rm) & (Rn ^ res)) & 0x80000000) != 0;
                    }
                    // Signed greater-than test on R2 - 13. The index is checked after
                    // incrementing, so i runs 0 to 13 and 14 words are cleared, the last at offset
                    // 80.
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    // This fetch cost is charged only when the loop goes round again.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                // R4 and R3 are set again although they already hold these values, so the second
                // loop does not depend on the first leaving them intact.
                ctx.R2 = 0x0;
                ctx.R4 = 0x203b494;
                ctx.R3 = 0x0;
                // The second loop clears words at offsets 140 + 4 * i, reading the record pointer
                // the same way.
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        HandleEvents(ctx);
                    }
                    ctx.R0 = Loads.Word(ctx.R4, 0x308c308c);
                    ctx.R1 = ctx.R2 << 2;
                    ctx.R0 = ctx.R0 + 140;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Memory.Write32(ctx.R0, ctx.R3);
                    ctx.R2 = ctx.R2 + 1;
                    {
                        uint Rm = 0xC;
                        uint Rn = ctx.R2;
                        uint res = Rn - Rm;
                        ctx.N = ((int)res < 0);
                        ctx.Z = (res == 0);
                        ctx.C = (Rn >= Rm);
                        ctx.V = (int)(((Rn ^ Rm) & (Rn ^ res)) & 0x80000000) != 0;
                    }
                    // Same signed test against 12, so i runs 0 to 12. That clears 13 words at
                    // offsets 140 through 188, ending just before the word at 192 cleared earlier.
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // R4 is restored first, then the saved return address is popped into R0. The
                // routine therefore returns with R0 holding that address, not zero.
                ctx.R4 = Memory.Read32(ctx.R13, 0x47004700);
                ctx.R13 = ctx.R13 + 4;
                ctx.R0 = Memory.Read32(ctx.R13, 0xb494b494);
                ctx.R13 = ctx.R13 + 4;
                // The exit check uses R0 because the return address was popped there rather than
                // into the link register.
                uint jump_tgt = ctx.R0 & ~1u; Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0); if (jump_tgt != start_ra) { if (jump_tgt > 0x80976a9u && jump_tgt <= 0x80976f7u) { throw JumpError("ResetAdventureInfo", 0x80976f2, ctx.R0); } else { IndirectJump(ctx, ctx.R0); } }
            }
            /// <summary>
            /// Sets one bit in the word at record offset 0. The bit number is the low byte of R0:
            /// with R0 = 8 the mask is 1 &lt;&lt; 8 = 0x100, and it is ORed into the existing word.
            /// </summary>
            public static void SetAdventureAchievement(RecompContext ctx) {
                uint start_ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 3, 2, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                // Shifting left then right by 24 keeps only the low byte of the argument. For
                // example, 0x1234 becomes 0x34.
                ctx.R0 = ctx.R0 << 24;
                // C takes bit 23 of the shifted value, the last bit that the right shift by 24
                // pushes out.
                ctx.C = (ctx.R0 & 0x800000u) != 0;
                ctx.R0 = ctx.R0 >> 24;
                ctx.R1 = 0x203b494;
                ctx.R2 = Loads.Word(ctx.R1, 0x40814081);
                ctx.R1 = 1;
                {
                    // The mask is built from the byte index; LSLCarry updates C from the same
                    // shift.
                    uint shifted = LSL(ctx.R1, ctx.R0 & 0xFF);
                    ctx.C = LSLCarry(ctx.R1, ctx.R0 & 0xFF, ctx.C);
                    ctx.R1 = shifted;
                }
                // R2 holds the record pointer, so this reads the bitmask word at offset 0 itself.
                ctx.R0 = Loads.Word(ctx.R2, 0x60106010);
                {
                    uint Rd = ctx.R0;
                    uint Rn = ctx.R1;
                    uint res = Rd | Rn;
                    ctx.N = ((int)res < 0);
                    ctx.Z = (res == 0);
                    ctx.R0 = res;
                }
                // The updated mask is written back in place; no other bits are cleared.
                Memory.Write32(ctx.R2, ctx.R0);
                uint jump_tgt = ctx.R14 & ~1u; Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0); if (jump_tgt != start_ra) { if (jump_tgt > 0x80976f9u && jump_tgt <= 0x809770fu) { throw JumpError("SetAdventureAchievement", 0x809770a, ctx.R14); } else { IndirectJump(ctx, ctx.R14); } }
            }
            /// <summary>
            /// Tests the same bit that SetAdventureAchievement sets and returns 1 if it is set, 0
            /// otherwise.
            /// </summary>
            public static void GetAdventureAchievement(RecompContext ctx) {
                uint start_ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 3, 2, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                // The return address is pushed even though no call is made, and is popped into R1
                // for the exit jump.
                Memory.Write32(ctx.R13 - 4u, ctx.R14);
                ctx.R13 = ctx.R13 - 4u;
                ctx.R0 = ctx.R0 << 24;
                ctx.C = (ctx.R0 & 0x800000u) != 0;
                ctx.R0 = ctx.R0 >> 24;
                ctx.R1 = 0x203b494;
                ctx.R2 = Loads.Word(ctx.R1, 0x40814081);
                ctx.R1 = 1;
                // For R0 = 9 the mask is 0x200; ANDing with the bitmask word leaves 0x200 or 0.
                ctx.R1 = LSL(ctx.R1, ctx.R0 & 0xFF);
                ctx.R0 = Loads.Word(ctx.R2, 0x28002800);
                ctx.R0 = ctx.R0 & ctx.R1;
                {
                    uint Rn = 0x0;
                    uint Rm = ctx.R0;
                    uint res = Rm - Rn;
                    ctx.Z = (res == 0);
                    ctx.C = (Rm >= Rn);
                    ctx.V = (int)(((Rm ^ Rn) & (Rm ^ res)) & 0x80000000) != 0;
                }
                // Z comes from comparing the masked word with zero, so any set bit selects the
                // else branch and returns 1.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0x0;
                    ctx.N = ((int)ctx.R0 < 0);
                    ctx.Z = (ctx.R0 == 0);
                    // On the zero path both fetch charges are added after the move, while the set
                    // path charges them before.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0x1;
                    ctx.N = ((int)ctx.R0 < 0);
                    ctx.Z = (ctx.R0 == 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // The popped return address goes to R1, so R0 keeps the 0 or 1 result.
                ctx.R1 = Memory.Read32(ctx.R13, 0x0);
                ctx.R13 = ctx.R13 + 4;
                uint jump_tgt = ctx.R1 & ~1u; Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0); if (jump_tgt != start_ra) { if (jump_tgt > 0x8097711u && jump_tgt <= 0x8097735u) { throw JumpError("GetAdventureAchievement", 0x8097734, ctx.R1); } else { IndirectJump(ctx, ctx.R1); } }
            }
            /// <summary>
            /// Returns a word from a table of 4-byte entries starting at 0x810b04c, indexed by the
            /// low byte of R0.
            /// </summary>
            public static void GetAdventureLogLine(RecompContext ctx) {
                uint start_ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                // Shifting left by 24 and right by 22 keeps the low byte and multiplies it by four
                // in one step. R0 = 3 gives 12, so the word at 0x810b058 is read.
                ctx.R0 = ctx.R0 << 24;
                ctx.R1 = 0x810b04c;
                // R0 is assumed to be an unsigned byte index; any bits above the low byte are
                // dropped by the shift pair.
                ctx.R0 = ctx.R0 >> 22;
                {
                    uint Rn = ctx.R1;
                    uint Rm = ctx.R0;
                    uint res = Rm + Rn;
                    ctx.N = ((int)res < 0);
                    ctx.Z = (res == 0);
                    ctx.C = (res < Rm);
                    // Flags are set as for an add; no caller-visible use of them is made here, but
                    // they stay in ctx after return.
                    ctx.V = (int)(((Rm ^ res) & (Rn ^ res)) & 0x80000000) != 0;
                    ctx.R0 = res;
                }
                ctx.R0 = Loads.Word(ctx.R0, 0xb04cb04c);
                uint jump_tgt = ctx.R14 & ~1u; Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0); if (jump_tgt != start_ra) { if (jump_tgt > 0x8097739u && jump_tgt <= 0x8097747u) { throw JumpError("GetAdventureLogLine", 0x8097742, ctx.R14); } else { IndirectJump(ctx, ctx.R14); } }
            }
            /// <summary>
            /// Sets the counter word at record offset 4 to zero and leaves N clear and Z set.
            /// </summary>
            public static void ResetNumAdventures(RecompContext ctx) {
                uint start_ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                ctx.R0 = 0x203b494;
                ctx.R1 = Loads.Word(ctx.R0, 0x60486048);
                ctx.R0 = 0x0;
                ctx.N = ((int)ctx.R0 < 0);
                ctx.Z = (ctx.R0 == 0);
                Memory.Write32(ctx.R1 + 4, ctx.R0);
                uint jump_tgt = ctx.R14 & ~1u; Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0); if (jump_tgt != start_ra) { if (jump_tgt > 0x8097749u && jump_tgt <= 0x8097757u) { throw JumpError("ResetNumAdventures", 0x8097750, ctx.R14); } else { IndirectJump(ctx, ctx.R14); } }
            }
            /// <summary>
            /// Adds one to the counter at record offset 4 and caps it at 0x1869f, which is 99999.
            /// </summary>
            public static void IncrementNumAdventures(RecompContext ctx) {
                uint start_ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 4, 2, 4, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                Memory.Write32(ctx.R13 - 4u, ctx.R14);
                ctx.R13 = ctx.R13 - 4u;
                ctx.R0 = 0x203b494;
                ctx.R1 = Loads.Word(ctx.R0, 0x30013001);
                // The pointer is kept in R1 so that both the incremented value and the cap can be
                // written to the same field.
                ctx.R0 = Loads.Word(ctx.R1 + 4, 0x60486048);
                ctx.R0 = ctx.R0 + 1;
                // The incremented value is stored before the cap test, so when the cap applies,
                // the field is written twice.
                Memory.Write32(ctx.R1 + 4, ctx.R0);
                ctx.R2 = 0x1869f;
                {
                    uint Rn = ctx.R2;
                    uint Rm = ctx.R0;
                    uint res = Rm - Rn;
                    ctx.N = ((int)res < 0);
                    ctx.Z = (res == 0);
                    ctx.C = (Rm >= Rn);
                    ctx.V = (int)(((Rm ^ Rn) & (Rm ^ res)) & 0x80000000) != 0;
                }
                // The comparison is signed: only a new value greater than 99999 takes the else
                // branch. A counter at 99999 becomes 100000 and is then rewritten as 99999.
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write32(ctx.R1 + 4, ctx.R2);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // The pushed return address is popped into R0. This overwrites the incremented
                // count, so R0 does not return the new counter value.
                ctx.R0 = Memory.Read32(ctx.R13, 0xb494b494);
                ctx.R13 = ctx.R13 + 4;
                uint jump_tgt = ctx.R0 & ~1u; Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0); if (jump_tgt != start_ra) { if (jump_tgt > 0x8097759u && jump_tgt <= 0x8097777u) { throw JumpError("IncrementNumAdventures", 0x809776e, ctx.R0); } else { IndirectJump(ctx, ctx.R0); } }
            }
            /// <summary>
            /// Returns the counter word at record offset 4 in R0.
            /// </summary>
            public static void GetNumAdventures(RecompContext ctx) {
                uint start_ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                ctx.R0 = 0x203b494;
                ctx.R0 = Loads.Word(ctx.R0, 0x47704770);
                ctx.R0 = Loads.Word(ctx.R0 + 4, 0xb494b494);
                uint jump_tgt = ctx.R14 & ~1u; Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0); if (jump_tgt != start_ra) { if (jump_tgt > 0x8097779u && jump_tgt <= 0x8097783u) { throw JumpError("GetNumAdventures", 0x809777e, ctx.R14); } else { IndirectJump(ctx, ctx.R14); } }
            }
            /// <summary>
            /// Stores R0 unchanged into the counter at offset 4, with no cap.
            /// </summary>
            public static void SetNumAdventures(RecompContext ctx) {
                uint start_ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                ctx.R1 = 0x203b494;
                ctx.R1 = Loads.Word(ctx.R1, 0x47704770);
                // Unlike the increment path, a value above 99999 is written as given.
                Memory.Write32(ctx.R1 + 4, ctx.R0);
                uint jump_tgt = ctx.R14 & ~1u; Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0); if (jump_tgt != start_ra) { if (jump_tgt > 0x8097785u && jump_tgt <= 0x809778fu) { throw JumpError("SetNumAdventures", 0x809778a, ctx.R14); } else { IndirectJump(ctx, ctx.R14); } }
            }
            /// <summary>
            /// Increments the counter at record offset 8 with the same 99999 cap. It then sets
            /// achievement bit 8 through SetAdventureAchievement.
            /// </summary>
            public static void IncrementFriendRescueSuccesses(RecompContext ctx) {
                uint start_ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 4, 2, 4, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                Memory.Write32(ctx.R13 - 4u, ctx.R14);
                ctx.R13 = ctx.R13 - 4u;
                ctx.R0 = 0x203b494;
                ctx.R1 = Loads.Word(ctx.R0, 0x30013001);
                // The read-add-store and the clamp follow IncrementNumAdventures exactly, only at
                // offset 8.
                ctx.R0 = Loads.Word(ctx.R1 + 8, 0x60886088);
                ctx.R0 = ctx.R0 + 1;
                Memory.Write32(ctx.R1 + 8, ctx.R0);
                ctx.R2 = 0x1869f;
                {
                    uint Rn = ctx.R2;
                    uint Rm = ctx.R0;
                    uint res = Rm - Rn;
                    ctx.N = ((int)res < 0);
                    ctx.Z = (res == 0);
                    ctx.C = (Rm >= Rn);
                    ctx.V = (int)(((Rm ^ Rn) & (Rm ^ res)) & 0x80000000) != 0;
                }
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write32(ctx.R1 + 8, ctx.R2);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R0 = 8 is the bit index handed to SetAdventureAchievement, which ORs 0x100 into
                // the word at offset 0.
                ctx.R0 = 0x8;
                ctx.N = ((int)ctx.R0 < 0);
                ctx.Z = (ctx.R0 == 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link register is set to the guest address just after the call site, with the
                // Thumb bit set. This lets SetAdventureAchievement's exit check see a plain
                // return.
                ctx.R14 = 0x80977ab;
                Funcs.SetAdventureAchievement(ctx);
                // If an unwind is in progress and cannot resume at the call site, this routine
                // stops here without popping its saved return address.
                if (IsUnwinding && !TryResumeAt(0x80977aa)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // The popped return address lands in R0, so R0 no longer holds the bit index on
                // exit.
                ctx.R0 = Memory.Read32(ctx.R13, 0x0);
                ctx.R13 = ctx.R13 + 4;
                uint jump_tgt = ctx.R0 & ~1u; Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0); if (jump_tgt != start_ra) { if (jump_tgt > 0x8097791u && jump_tgt <= 0x80977b7u) { throw JumpError("IncrementFriendRescueSuccesses", 0x80977ac, ctx.R0); } else { IndirectJump(ctx, ctx.R0); } }
            }
            /// <summary>
            /// Returns the counter word at record offset 8 in R0.
            /// </summary>
            public static void GetFriendRescueSuccesses(RecompContext ctx) {
                uint start_ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                ctx.R0 = 0x203b494;
                ctx.R0 = Loads.Word(ctx.R0, 0x47704770);
                ctx.R0 = Loads.Word(ctx.R0 + 8, 0xb494b494);
                uint jump_tgt = ctx.R14 & ~1u; Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0); if (jump_tgt != start_ra) { if (jump_tgt > 0x80977b9u && jump_tgt <= 0x80977c3u) { throw JumpError("GetFriendRescueSuccesses", 0x80977be, ctx.R14); } else { IndirectJump(ctx, ctx.R14); } }
            }
            /// <summary>
            /// Stores R0 unchanged into the counter at offset 8, with no cap and without touching
            /// the achievement bits.
            /// </summary>
            public static void SetFriendRescueSuccess(RecompContext ctx) {
                uint start_ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                ctx.R1 = 0x203b494;
                ctx.R1 = Loads.Word(ctx.R1, 0x47704770);
                Memory.Write32(ctx.R1 + 8, ctx.R0);
                uint jump_tgt = ctx.R14 & ~1u; Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0); if (jump_tgt != start_ra) { if (jump_tgt > 0x80977c5u && jump_tgt <= 0x80977cfu) { throw JumpError("SetFriendRescueSuccess", 0x80977ca, ctx.R14); } else { IndirectJump(ctx, ctx.R14); } }
            }
            /// <summary>
            /// Increments the counter at record offset 12 with the same 99999 cap. It then sets
            /// achievement bit 9 through SetAdventureAchievement.
            /// </summary>
            public static void IncrementNumEvolved(RecompContext ctx) {
                uint start_ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 4, 2, 4, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                Memory.Write32(ctx.R13 - 4u, ctx.R14);
                ctx.R13 = ctx.R13 - 4u;
                ctx.R0 = 0x203b494;
                ctx.R1 = Loads.Word(ctx.R0, 0x30013001);
                // The steps match IncrementFriendRescueSuccesses except for offset 12 and the bit
                // index.
                ctx.R0 = Loads.Word(ctx.R1 + 12, 0x60c860c8);
                ctx.R0 = ctx.R0 + 1;
                Memory.Write32(ctx.R1 + 12, ctx.R0);
                ctx.R2 = 0x1869f;
                {
                    uint Rn = ctx.R2;
                    uint Rm = ctx.R0;
                    uint res = Rm - Rn;
                    ctx.N = ((int)res < 0);
                    ctx.Z = (res == 0);
                    ctx.C = (Rm >= Rn);
                    ctx.V = (int)(((Rm ^ Rn) & (Rm ^ res)) & 0x80000000) != 0;
                }
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write32(ctx.R1 + 12, ctx.R2);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R0 = 9 makes SetAdventureAchievement OR 0x200 into the word at offset 0.
                ctx.R0 = 0x9;
                ctx.N = ((int)ctx.R0 < 0);
                ctx.Z = (ctx.R0 == 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80977eb;
                Funcs.SetAdventureAchievement(ctx);
                // This is the same unwind check as in IncrementFriendRescueSuccesses. An unwind
                // that cannot resume at the call site leaves the saved return address on the guest
                // stack.
                if (IsUnwinding && !TryResumeAt(0x80977ea)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                ctx.R0 = Memory.Read32(ctx.R13, 0x0);
                ctx.R13 = ctx.R13 + 4;
                uint jump_tgt = ctx.R0 & ~1u; Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0); if (jump_tgt != start_ra) { if (jump_tgt > 0x80977d1u && jump_tgt <= 0x80977f7u) { throw JumpError("IncrementNumEvolved", 0x80977ec, ctx.R0); } else { IndirectJump(ctx, ctx.R0); } }
            }
            /// <summary>
            /// Returns the counter word at record offset 12 in R0.
            /// </summary>
            public static void GetAdventureNumEvolved(RecompContext ctx) {
                uint start_ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                ctx.R0 = 0x203b494;
                ctx.R0 = Loads.Word(ctx.R0, 0x47704770);
                ctx.R0 = Loads.Word(ctx.R0 + 12, 0xb494b494);
                uint jump_tgt = ctx.R14 & ~1u; Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0); if (jump_tgt != start_ra) { if (jump_tgt > 0x80977f9u && jump_tgt <= 0x8097803u) { throw JumpError("GetAdventureNumEvolved", 0x80977fe, ctx.R14); } else { IndirectJump(ctx, ctx.R14); } }
            }
        }
    }
}
