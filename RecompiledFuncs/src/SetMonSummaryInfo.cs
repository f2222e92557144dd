/*
 * Recompiled Thumb routines that run on a RecompContext register set, read and write emulated
 * memory through Memory and Loads, and charge their time to Scheduler.Cycles, calling
 * Recomp.HandleEvents whenever the count reaches Scheduler.NextEvent. SetMonSummaryInfo fills a
 * destination record (address in R0) from a source record (address in R1). It calls five other
 * recompiled routines for parts of that record and restores R4–R9 and R13 before it returns. The
 * other six methods are leaf lookups: each uses the low byte of R0 as an index into one of two
 * fixed tables and returns one field of that entry in R0. On exit, every method compares its jump
 * target with the R14 it received. A matching target returns normally, a target inside a fixed
 * range throws Recomp.JumpError, and any other target goes to Recomp.IndirectJump.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Fills the record at R0 from the record at R1, with the low byte of R2 acting as a
            /// flag for byte 76. R0–R3 and R12 are used as scratch. R4–R9 are saved on entry and
            /// reloaded before returning, and R13 drops by 28 bytes during the body and comes back
            /// to its entry value.
            /// </summary>
            public static void SetMonSummaryInfo(RecompContext ctx) {
                // The return address received in R14, with the Thumb bit cleared, is kept so the
                // epilogue can tell a plain return from a jump elsewhere.
                uint restoreAddress = ctx.R14 & ~1u;
                // The prologue's cost is added before the check, so an event already due is
                // handled before any register or memory changes.
                Scheduler.Cycles += CPUTiming.ROMFetch(9, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4–R7 and R14 as five words (20 bytes), with R4 at the lowest address.
                // SequentialSaving's result is subtracted after the stores.
                uint newStackPointer = (ctx.R13 - 20);
                ctx.R13 = newStackPointer;
                Memory.Write32(newStackPointer, ctx.R4);
                Memory.Write32((newStackPointer + 4), ctx.R5);
                Memory.Write32((newStackPointer + 8), ctx.R6);
                Memory.Write32((newStackPointer + 12), ctx.R7);
                Memory.Write32((newStackPointer + 16), ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(newStackPointer, 5);
                // R8 and R9 are pushed by way of R6 and R7 as a second 8-byte frame. The epilogue
                // pops this frame first.
                ctx.R7 = ctx.R9;
                ctx.R6 = ctx.R8;
                newStackPointer = (ctx.R13 - 8);
                ctx.R13 = newStackPointer;
                Memory.Write32(newStackPointer, ctx.R6);
                Memory.Write32((newStackPointer + 4), ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(newStackPointer, 2);
                // From here, R5 is the destination base and R6 the source base. Every field access
                // below is an offset from one of them, and the code uses both again after each
                // call without reloading them.
                ctx.R5 = ctx.R0;
                ctx.R6 = ctx.R1;
                // Shifting left and then right by 24 keeps only the low byte: 0x1234 becomes 0x34.
                // R8 holds it until the branch that sets destination+76.
                ctx.R2 = ctx.R2 << 24;
                ctx.R2 = ctx.R2 >> 24;
                ctx.R8 = ctx.R2;
                uint Ra;
                // Sets up the first call: R0 = destination+2, R1 still holds the incoming source
                // pointer, and R2 = 0. The move of zero also sets N and Z.
                uint addend = 2;
                Ra = ctx.R5;
                uint result = (Ra + addend);
                ctx.C = result < Ra;
                ctx.V = ((int)(~(Ra ^ addend) & (Ra ^ result)) < 0);
                ctx.R0 = result;
                uint Rb;
                Rb = 0;
                ctx.N = ((int)Rb < 0);
                ctx.Z = (Rb == 0);
                ctx.R2 = Rb;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the address just past the call, with bit 0 set for Thumb. The resume
                // check below passes the same address with bit 0 cleared: 134807355 - 1 =
                // 134807354.
                ctx.R14 = 134807355; //0x808ff3b;
                Funcs.PrintColoredPokeNameToBuffer(ctx);
                // If unwinding is in progress and TryResumeAt rejects this return point, the
                // method returns immediately. In that case the rest of the body and the epilogue's
                // stack restore are skipped.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134807354)) return;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(0, 0, 2, 7, 2);
                // Direct field copies. The unsigned halfword at source+8 goes to destination+0.
                // The signed halfword at source+22 is sign-extended and stored as a word at both
                // destination+36 and +40. The byte at source+3 goes to destination+44 and the word
                // at source+28 to destination+48.
                ctx.R0 = Loads.Halfword((ctx.R6 + 8), 555098390);
                Memory.Write16(ctx.R5, ((ushort)ctx.R0));
                ctx.R1 = 22;
                ctx.R0 = Loads.SignedHalfword((ctx.R6 + ctx.R1), 1655202472);
                Memory.Write32((ctx.R5 + 36), ctx.R0);
                Memory.Write32((ctx.R5 + 40), ctx.R0);
                ctx.R0 = Memory.Read8((ctx.R6 + 3), 1777363440);
                Memory.Write32((ctx.R5 + 44), ctx.R0);
                ctx.R0 = Loads.Word((ctx.R6 + 28), 603988992);
                Memory.Write32((ctx.R5 + 48), ctx.R0);
                // R4 is the loop index i, taking values 0 and 1. Each pass copies bytes
                // source+24+i and source+26+i to destination+52+i and +54+i. It then makes two
                // calls with R0 = the signed halfword at source+8 and R1 = i, storing their low
                // bytes at destination+22+i and +24+i.
                ctx.R4 = 0;
                while (true) {
                    // Pending events are handled once per pass, before that pass touches memory.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(13, 0, 3, 2, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R1 = ctx.R5;
                    ctx.R1 = ctx.R1 + 52;
                    ctx.R1 = ctx.R1 + ctx.R4;
                    ctx.R0 = ctx.R6;
                    ctx.R0 = ctx.R0 + 24;
                    ctx.R0 = ctx.R0 + ctx.R4;
                    ctx.R0 = Memory.Read8(ctx.R0, 472456233);
                    Memory.Write8(ctx.R1, ((byte)ctx.R0));
                    ctx.R1 = ctx.R5;
                    ctx.R1 = ctx.R1 + 54;
                    ctx.R1 = ctx.R1 + ctx.R4;
                    ctx.R0 = ctx.R6;
                    ctx.R0 = ctx.R0 + 26;
                    ctx.R0 = ctx.R0 + ctx.R4;
                    ctx.R0 = Memory.Read8(ctx.R0, 654845704);
                    Memory.Write8(ctx.R1, ((byte)ctx.R0));
                    ctx.R7 = 8;
                    // The halfword is reloaded from source+8 before each call, because R0 then
                    // holds the previous call's result.
                    ctx.R0 = Loads.SignedHalfword((ctx.R6 + ctx.R7), 4160616445);
                    uint RdHi, RdLo;
                    // Adding zero copies i into R1 and sets all four flags from it. Only R1 is
                    // used afterwards.
                    RdHi = ctx.R4;
                    RdLo = 0;
                    ulong UTemp = (RdHi + RdLo);
                    ctx.N = ((int)UTemp < 0);
                    ctx.Z = (UTemp == 0);
                    ctx.C = UTemp > uint.MaxValue;
                    ctx.V = ((int)(~(RdHi ^ RdLo) & (RdHi ^ (uint)UTemp)) < 0);
                    ctx.R1 = ((uint)UTemp);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Return point for this call, following the same R14/TryResumeAt pairing as
                    // the first call.
                    ctx.R14 = 134807419; //0x808ff7b;
                    Funcs.GetPokemonType(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134807418)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                    ctx.R1 = ctx.R5;
                    ctx.R1 = ctx.R1 + 22;
                    ctx.R1 = ctx.R1 + ctx.R4;
                    Memory.Write8(ctx.R1, ((byte)ctx.R0));
                    ctx.R1 = 8;
                    ctx.R0 = Loads.SignedHalfword((ctx.R6 + ctx.R1), 4160616445);
                    uint RdHi_2, RdLo_2;
                    RdHi_2 = ctx.R4;
                    RdLo_2 = 0;
                    ulong UTemp_2 = (RdHi_2 + RdLo_2);
                    ctx.N = ((int)UTemp_2 < 0);
                    ctx.Z = (UTemp_2 == 0);
                    ctx.C = UTemp_2 > uint.MaxValue;
                    ctx.V = ((int)(~(RdHi_2 ^ RdLo_2) & (RdHi_2 ^ (uint)UTemp_2)) < 0);
                    ctx.R1 = ((uint)UTemp_2);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Same argument pattern as the call above; its result byte goes to
                    // destination+24+i.
                    ctx.R14 = 134807437; //0x808ff8d;
                    Funcs.GetPokemonAbility(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134807436)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    ctx.R1 = ctx.R5;
                    ctx.R1 = ctx.R1 + 24;
                    ctx.R1 = ctx.R1 + ctx.R4;
                    Memory.Write8(ctx.R1, ((byte)ctx.R0));
                    // Increments i, compares it with 1, and leaves on signed greater-than (Z clear
                    // and N equal to V). After pass 0, i=1 sets Z, so the loop repeats. After pass
                    // 1, i=2 gives 2-1=1, which is positive, so the loop exits.
                    ctx.R4 = ctx.R4 + 1;
                    uint Rn;
                    uint operand2;
                    Rn = ctx.R4;
                    operand2 = 1;
                    uint result_2 = (Rn - operand2);
                    ctx.N = ((int)result_2 < 0);
                    ctx.Z = (result_2 == 0);
                    ctx.V = ((int)((Rn ^ operand2) & (Rn ^ result_2)) < 0);
                    if ((!ctx.Z) && (ctx.N == ctx.V)) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(11, 5, 7, 0, 2);
                // The byte at source+2 goes to destination+56, and destination+57 through +60 are
                // zeroed. R2, R3, R12 and R9 keep the addresses of +57, +58, +59 and +60 for the
                // adjustments below.
                ctx.R2 = Memory.Read8((ctx.R6 + 2), 825766200);
                ctx.R1 = ctx.R5;
                ctx.R1 = ctx.R1 + 56;
                ctx.R0 = 0;
                Memory.Write8(ctx.R1, ((byte)ctx.R2));
                ctx.R2 = ctx.R5;
                ctx.R2 = ctx.R2 + 57;
                Memory.Write8(ctx.R2, ((byte)ctx.R0));
                ctx.R3 = ctx.R5;
                ctx.R3 = ctx.R3 + 58;
                Memory.Write8(ctx.R3, ((byte)ctx.R0));
                ctx.R7 = 59;
                ctx.R7 = ctx.R7 + ctx.R5;
                ctx.R12 = ctx.R7;
                Memory.Write8(ctx.R7, ((byte)ctx.R0));
                ctx.R1 = 60;
                ctx.R1 = ctx.R1 + ctx.R5;
                ctx.R9 = ctx.R1;
                Memory.Write8(ctx.R1, ((byte)ctx.R0));
                ctx.R0 = ctx.R6;
                ctx.R0 = ctx.R0 + 40;
                // R4 now holds source+40 and keeps it until it becomes BulkItemToItem's second
                // argument. The byte at that address selects which destination bytes are
                // increased; zero skips all the tests.
                ctx.R1 = Memory.Read8(ctx.R0, 687876352);
                ctx.R4 = ctx.R0;
                uint Rm;
                Rm = ctx.R1;
                ctx.Z = (Rm == 0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint operand2_2;
                    operand2_2 = 19;
                    // Each increase reads a byte from a fixed address, adds it to the current
                    // destination byte and writes the sum back as a byte, so a sum above 255 wraps
                    // (250 + 10 stores 4). A selector of 19 adds the byte at 135310432 to
                    // destination+57.
                    uint result_4 = (ctx.R1 - operand2_2);
                    ctx.Z = (result_4 == 0);
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 1, 2, 1);
                        ctx.R0 = 135310432;
                        ctx.R0 = Memory.Read8(ctx.R0, 432019904);
                        ctx.R7 = Memory.Read8(ctx.R2, 1880125456);
                        ctx.R0 = ctx.R0 + ctx.R7;
                        Memory.Write8(ctx.R2, ((byte)ctx.R0));
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The selector byte is loaded again from source+40. A value of 33 adds the
                    // byte at 135310434 to destination+58.
                    ctx.R1 = Memory.Read8(ctx.R4, 3506753796);
                    uint operand2_4;
                    operand2_4 = 33;
                    uint result_5 = (ctx.R1 - operand2_4);
                    ctx.Z = (result_5 == 0);
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 1, 2, 1);
                        ctx.R0 = 135310434;
                        ctx.R0 = Memory.Read8(ctx.R0, 432019904);
                        ctx.R7 = Memory.Read8(ctx.R3, 1880649752);
                        ctx.R0 = ctx.R0 + ctx.R7;
                        Memory.Write8(ctx.R3, ((byte)ctx.R0));
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint operand2_3;
                    operand2_3 = 43;
                    // R1 still holds the byte loaded just above. A value of 43 reads one byte at
                    // 135310440 and adds it to both destination+57 and +58, overwriting R1 in the
                    // process.
                    uint result_6 = (ctx.R1 - operand2_3);
                    ctx.Z = (result_6 == 0);
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 3, 2, 3, 1);
                        ctx.R0 = 135310440;
                        ctx.R0 = Memory.Read8(ctx.R0, 432085441);
                        ctx.R7 = Memory.Read8(ctx.R2, 1880190993);
                        ctx.R1 = ctx.R0 + ctx.R7;
                        Memory.Write8(ctx.R2, ((byte)ctx.R1));
                        ctx.R1 = Memory.Read8(ctx.R3, 1880649752);
                        ctx.R0 = ctx.R0 + ctx.R1;
                        Memory.Write8(ctx.R3, ((byte)ctx.R0));
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // Because R1 may have been overwritten, the selector is reloaded, this time
                    // into R0. A value of 30 adds the byte at 135310436 to destination+59, through
                    // the address saved in R12.
                    ctx.R0 = Memory.Read8(ctx.R4, 3506884870);
                    uint operand2_5;
                    operand2_5 = 30;
                    uint result_7 = (ctx.R0 - operand2_5);
                    ctx.Z = (result_7 == 0);
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 1, 2);
                        ctx.R0 = 135310436;
                        ctx.R0 = Memory.Read8(ctx.R0, 2014476306);
                        ctx.R2 = ctx.R12;
                        ctx.R2 = Memory.Read8(ctx.R2, 1181173351);
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R7 = ctx.R12;
                        Memory.Write8(ctx.R7, ((byte)ctx.R0));
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // A value of 34 adds the byte at 135310438 to destination+60, through the
                    // address saved in R9.
                    ctx.R0 = Memory.Read8(ctx.R4, 3506884870);
                    uint operand2_6;
                    operand2_6 = 34;
                    uint result_8 = (ctx.R0 - operand2_6);
                    ctx.Z = (result_8 == 0);
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 1, 2);
                        ctx.R0 = 135310438;
                        ctx.R0 = Memory.Read8(ctx.R0, 2013886473);
                        ctx.R1 = ctx.R9;
                        ctx.R1 = Memory.Read8(ctx.R1, 1179272778);
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R2 = ctx.R9;
                        Memory.Write8(ctx.R2, ((byte)ctx.R0));
                    }
                }
                // The byte at source+36 goes to destination+84. R0 then becomes 84-52 =
                // destination+32, and R1 becomes source+40 (copied from R4 by adding zero); these
                // are BulkItemToItem's arguments.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 0, 1);
                ctx.R0 = ctx.R6;
                ctx.R0 = ctx.R0 + 36;
                ctx.R1 = Memory.Read8(ctx.R0, 810823764);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 + 84;
                Memory.Write8(ctx.R0, ((byte)ctx.R1));
                ctx.R0 = ctx.R0 - 52;
                uint Ra_32, Rb_32, Rd_32;
                Ra_32 = ctx.R4;
                Rb_32 = 0;
                Rd_32 = Ra_32 + Rb_32;
                ctx.N = ((int)Rd_32 < 0);
                ctx.Z = (Rd_32 == 0);
                ctx.C = Rd_32 < Ra_32;
                ctx.V = ((int)(~(Ra_32 ^ Rb_32) & (Ra_32 ^ Rd_32)) < 0);
                ctx.R1 = Rd_32;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134807611; //0x809003b;
                Funcs.BulkItemToItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134807610)) return;
                // More copies after the call: the halfword at source+20 goes to destination+62,
                // and the words at source+4, +12, +16 and +32 go to destination+28, +68, +72 and
                // +80.
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 0, 1, 9, 1);
                ctx.R0 = Loads.Halfword((ctx.R6 + 20), 1752197232);
                Memory.Write16((ctx.R5 + 62), ((ushort)ctx.R0));
                ctx.R0 = Loads.Word((ctx.R6 + 4), 1760585968);
                Memory.Write32((ctx.R5 + 28), ctx.R0);
                ctx.R0 = Loads.Word((ctx.R6 + 12), 1764780336);
                Memory.Write32((ctx.R5 + 68), ctx.R0);
                ctx.R0 = Loads.Word((ctx.R6 + 16), 1781557808);
                Memory.Write32((ctx.R5 + 72), ctx.R0);
                ctx.R0 = Loads.Word((ctx.R6 + 32), 1179076167);
                Memory.Write32((ctx.R5 + 80), ctx.R0);
                // The low byte of R2 kept in R8 decides destination+76. If it is zero, the
                // constant 3 is stored. Otherwise GetMonSummaryScreenEvoStringId is called with
                // the source pointer in R0, and the low byte of its result is stored.
                ctx.R7 = ctx.R8;
                uint Rm_155;
                Rm_155 = ctx.R7;
                ctx.Z = (Rm_155 == 0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R1 = ctx.R5;
                    ctx.R1 = ctx.R1 + 76;
                    // Both paths reach the store below with R1 = destination+76 and the value to
                    // store in R0.
                    ctx.R0 = 3;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint Ra_34, Rb_34, Rd_34;
                    Ra_34 = ctx.R6;
                    Rb_34 = 0;
                    Rd_34 = Ra_34 + Rb_34;
                    ctx.N = ((int)Rd_34 < 0);
                    ctx.Z = (Rd_34 == 0);
                    ctx.C = Rd_34 < Ra_34;
                    ctx.V = ((int)(~(Ra_34 ^ Rb_34) & (Ra_34 ^ Rd_34)) < 0);
                    ctx.R0 = Rd_34;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134807643; //0x809005b;
                    Funcs.GetMonSummaryScreenEvoStringId(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134807642)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R1 = ctx.R5;
                    ctx.R1 = ctx.R1 + 76;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                Memory.Write8(ctx.R1, ((byte)ctx.R0));
                // Zeroes destination+88 through +99 inclusive, working down from +99. The loop
                // writes first and exits once R0 falls below R1 (signed less-than, N != V). After
                // the write at +88, R0 becomes +87 and the loop ends, having cleared 12 bytes.
                ctx.R1 = ctx.R5;
                ctx.R1 = ctx.R1 + 88;
                ctx.R2 = 0;
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 + 99;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    Memory.Write8(ctx.R0, ((byte)ctx.R2));
                    ctx.R0 = ctx.R0 - 1;
                    uint operand2_34;
                    operand2_34 = ctx.R1;
                    uint Rn_34;
                    Rn_34 = ctx.R0;
                    uint result_66 = (Rn_34 - operand2_34);
                    ctx.N = ((int)result_66 < 0);
                    ctx.Z = (result_66 == 0);
                    ctx.C = Rn_34 >= operand2_34;
                    ctx.V = ((int)((Rn_34 ^ operand2_34) & (Rn_34 ^ result_66)) < 0);
                    if (ctx.N != ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Pops in the reverse order of the pushes. The first two words return to R8 and R9
                // by way of R3 and R4, then R4–R7 are reloaded, then the saved R14 is loaded into
                // R0 as the return target. In total 8 + 16 + 4 = 28 bytes are released, bringing
                // R13 back to its entry value.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                uint sp_0;
                sp_0 = ctx.R13;
                ctx.R3 = Memory.Read32(sp_0, 1184974497);
                ctx.R4 = Memory.Read32((sp_0 + 4), 1184974497);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_0, 2);
                ctx.R13 = sp_0 + 8;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                sp_0 = ctx.R13;
                ctx.R4 = Memory.Read32(sp_0, 1191200512);
                ctx.R5 = Memory.Read32((sp_0 + 4), 1191200512);
                ctx.R6 = Memory.Read32((sp_0 + 8), 1191200512);
                ctx.R7 = Memory.Read32((sp_0 + 12), 1191200512);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_0, 4);
                ctx.R13 = sp_0 + 16;
                sp_0 = ctx.R13;
                ctx.R0 = Memory.Read32(sp_0, 0);
                ctx.R13 = sp_0 + 4;
                uint R14;
                R14 = ctx.R0;
                bool Thumb;
                uint target;
                target = R14;
                // Bit 0 of the target selects Thumb state for the JumpCycles charge.
                Thumb = (target & 1) != 0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, Thumb);
                // A target equal to the entry return address simply returns to the C# caller. Any
                // other target inside [134807330, 134807706) throws JumpError. Anything else is
                // passed to IndirectJump before returning.
                if ((target & ~1u) != restoreAddress) {
                    if ((target & ~1u) >= 134807330 && (target & ~1u) < 134807706) throw Recomp.JumpError("SetMonSummaryInfo", 134807704, target);
                    Recomp.IndirectJump(ctx, target);
                }
                return;
            }
            /// <summary>
            /// Returns in R0 the word at 135338536 + 8 × (low byte of R0). Shifting left by 24 and
            /// then right by 21 keeps the low byte and multiplies it by 8, so index 5 reads
            /// 135338576. Entries are 8 bytes apart, and this method reads the first word of each.
            /// </summary>
            public static void GetDungeonName1(RecompContext ctx) {
                uint restoreAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                // Events are handled before any register is changed.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = ctx.R0 << 24;
                ctx.R1 = 135338536; //0x8111a28;
                ctx.R0 = ctx.R0 >> 21;
                uint Ra_35, Rb_35, Rd_35;
                Ra_35 = ctx.R0;
                Rb_35 = ctx.R1;
                Rd_35 = Ra_35 + Rb_35;
                ctx.N = ((int)Rd_35 < 0);
                ctx.Z = (Rd_35 == 0);
                ctx.C = Rd_35 < Ra_35;
                ctx.V = ((int)(~(Ra_35 ^ Rb_35) & (Ra_35 ^ Rd_35)) < 0);
                ctx.R0 = Rd_35;
                ctx.R0 = Loads.Word(ctx.R0, 438835752);
                uint target_1;
                bool Thumb_1;
                // R14 is never changed here, so the target normally matches restoreAddress and the
                // method just returns. The other two paths mirror SetMonSummaryInfo, using this
                // method's own range.
                target_1 = ctx.R14;
                Thumb_1 = (target_1 & 1) != 0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target_1, Thumb_1);
                if ((target_1 & ~1u) != restoreAddress) {
                    if ((target_1 & ~1u) >= 134807710 && (target_1 & ~1u) < 134807724) throw Recomp.JumpError("GetDungeonName1", 134807718, target_1);
                    Recomp.IndirectJump(ctx, target_1);
                }
                return;
            }
            /// <summary>
            /// Same base and 8-byte stride as the method above, but the base is raised by 4 so the
            /// second word of the entry is read: index 5 reads 135338580.
            /// </summary>
            public static void GetDungeonName2(RecompContext ctx) {
                uint restoreAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = ctx.R0 << 24;
                ctx.R1 = 135338536; //0x8111a28;
                ctx.R0 = ctx.R0 >> 21;
                ctx.R1 = ctx.R1 + 4;
                uint Ra_36, Rb_36, Rd_36;
                Ra_36 = ctx.R0;
                Rb_36 = ctx.R1;
                Rd_36 = Ra_36 + Rb_36;
                ctx.N = ((int)Rd_36 < 0);
                ctx.Z = (Rd_36 == 0);
                ctx.C = Rd_36 < Ra_36;
                ctx.V = ((int)(~(Ra_36 ^ Rb_36) & (Ra_36 ^ Rd_36)) < 0);
                ctx.R0 = Rd_36;
                ctx.R0 = Loads.Word(ctx.R0, 0);
                uint target_2;
                bool Thumb_2;
                target_2 = ctx.R14;
                Thumb_2 = (target_2 & 1) != 0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target_2, Thumb_2);
                if ((target_2 & ~1u) != restoreAddress) {
                    if ((target_2 & ~1u) >= 134807726 && (target_2 & ~1u) < 134807744) throw Recomp.JumpError("GetDungeonName2", 134807736, target_2);
                    Recomp.IndirectJump(ctx, target_2);
                }
                return;
            }
            /// <summary>
            /// Indexes a table at 135306544 with a 16-byte stride (left 24, right 20 gives low byte
            /// × 16). It returns the byte at offset 0 of the entry, zero-extended, so index 2 reads
            /// 135306576. The three methods below use the same table at offsets 12, 10 and 9.
            /// </summary>
            public static void IsStairDirectionUp(RecompContext ctx) {
                uint restoreAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = ctx.R0 << 24;
                ctx.R1 = 135306544; //0x8109d30;
                ctx.R0 = ctx.R0 >> 20;
                uint Ra_37, Rb_37, Rd_37;
                Ra_37 = ctx.R0;
                Rb_37 = ctx.R1;
                Rd_37 = Ra_37 + Rb_37;
                ctx.N = ((int)Rd_37 < 0);
                ctx.Z = (Rd_37 == 0);
                ctx.C = Rd_37 < Ra_37;
                ctx.V = ((int)(~(Ra_37 ^ Rb_37) & (Ra_37 ^ Rd_37)) < 0);
                ctx.R0 = Rd_37;
                ctx.R0 = Memory.Read8(ctx.R0, 2637208880);
                uint target_3;
                bool Thumb_3;
                target_3 = ctx.R14;
                Thumb_3 = (target_3 & 1) != 0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target_3, Thumb_3);
                if ((target_3 & ~1u) != restoreAddress) {
                    if ((target_3 & ~1u) >= 134807746 && (target_3 & ~1u) < 134807760) throw Recomp.JumpError("IsStairDirectionUp", 134807754, target_3);
                    Recomp.IndirectJump(ctx, target_3);
                }
                return;
            }
            /// <summary>
            /// Reads the signed halfword at offset 12 of the 16-byte entry, so stored values from
            /// 0x8000 up come back in R0 as negative numbers.
            /// </summary>
            public static void GetTurnLimit(RecompContext ctx) {
                uint restoreAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = ctx.R0 << 24;
                ctx.R1 = 135306544; //0x8109d30;
                ctx.R0 = ctx.R0 >> 20;
                uint Ra_38, Rb_38, Rd_38;
                Ra_38 = ctx.R0;
                Rb_38 = ctx.R1;
                Rd_38 = Ra_38 + Rb_38;
                // Only C and V are set by the add here, because loading 12 into R1 right after
                // sets N and Z.
                ctx.C = Rd_38 < Ra_38;
                ctx.V = ((int)(~(Ra_38 ^ Rb_38) & (Ra_38 ^ Rd_38)) < 0);
                ctx.R0 = Rd_38;
                uint operand2_35;
                operand2_35 = 12;
                ctx.N = ((int)operand2_35 < 0);
                ctx.Z = (operand2_35 == 0);
                ctx.R1 = operand2_35;
                ctx.R0 = Loads.SignedHalfword((ctx.R0 + ctx.R1), 0);
                uint target_4;
                bool Thumb_4;
                target_4 = ctx.R14;
                Thumb_4 = (target_4 & 1) != 0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target_4, Thumb_4);
                if ((target_4 & ~1u) != restoreAddress) {
                    if ((target_4 & ~1u) >= 134807762 && (target_4 & ~1u) < 134807780) throw Recomp.JumpError("GetTurnLimit", 134807772, target_4);
                    Recomp.IndirectJump(ctx, target_4);
                }
                return;
            }
            /// <summary>
            /// Returns the byte at offset 10 of the 16-byte entry, zero-extended into R0.
            /// </summary>
            public static void IsEnterWithoutGameSave(RecompContext ctx) {
                uint restoreAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = ctx.R0 << 24;
                ctx.R1 = 135306544; //0x8109d30;
                ctx.R0 = ctx.R0 >> 20;
                uint Ra_39, Rb_39, Rd_39;
                Ra_39 = ctx.R0;
                Rb_39 = ctx.R1;
                Rd_39 = Ra_39 + Rb_39;
                ctx.N = ((int)Rd_39 < 0);
                ctx.Z = (Rd_39 == 0);
                ctx.C = Rd_39 < Ra_39;
                ctx.V = ((int)(~(Ra_39 ^ Rb_39) & (Ra_39 ^ Rd_39)) < 0);
                ctx.R0 = Rd_39;
                ctx.R0 = Memory.Read8((ctx.R0 + 10), 2637208880);
                uint target_5;
                bool Thumb_5;
                target_5 = ctx.R14;
                Thumb_5 = (target_5 & 1) != 0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target_5, Thumb_5);
                if ((target_5 & ~1u) != restoreAddress) {
                    if ((target_5 & ~1u) >= 134807782 && (target_5 & ~1u) < 134807796) throw Recomp.JumpError("IsEnterWithoutGameSave", 134807790, target_5);
                    Recomp.IndirectJump(ctx, target_5);
                }
                return;
            }
            /// <summary>
            /// Returns the byte at offset 9 of the 16-byte entry, zero-extended into R0.
            /// </summary>
            public static void HasCheckpoint(RecompContext ctx) {
                uint restoreAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = ctx.R0 << 24;
                ctx.R1 = 135306544; //0x8109d30;
                ctx.R0 = ctx.R0 >> 20;
                uint Ra_40, Rb_40, Rd_40;
                Ra_40 = ctx.R0;
                Rb_40 = ctx.R1;
                Rd_40 = Ra_40 + Rb_40;
                ctx.N = ((int)Rd_40 < 0);
                ctx.Z = (Rd_40 == 0);
                ctx.C = Rd_40 < Ra_40;
                ctx.V = ((int)(~(Ra_40 ^ Rb_40) & (Ra_40 ^ Rd_40)) < 0);
                ctx.R0 = Rd_40;
                ctx.R0 = Memory.Read8((ctx.R0 + 9), 2637208880);
                uint target_6;
                bool Thumb_6;
                target_6 = ctx.R14;
                Thumb_6 = (target_6 & 1) != 0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target_6, Thumb_6);
                if ((target_6 & ~1u) != restoreAddress) {
                    if ((target_6 & ~1u) >= 134807798 && (target_6 & ~1u) < 134807812) throw Recomp.JumpError("HasCheckpoint", 134807806, target_6);
                    Recomp.IndirectJump(ctx, target_6);
                }
                return;
            }
        }
    }
}
