/*
 * Checks a square or rectangle of positions around the entity passed in R0 with ExposeTrap, then
 * logs one of two messages depending on whether any trap was newly exposed. A byte read through
 * the word at 33797144 gives the half-width of the square, with zero replaced by 2. If
 * GetEntityRoom returns 255, the square is centred on the entity's halfwords at offsets 6 and 4.
 * Otherwise the bounds come from a 28-byte room record, widened by one on every side. ExposeTrap
 * returns 1 only when it sets a trap's flag byte from 0 to 1. Those results are ORed into R2,
 * which lives in a stack slot across calls.
 */
using System;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            // 0x0807D3CC
            public static void sub_807D3CC(RecompContext ctx) {
                // Bit 0 (the Thumb bit) is cleared so the exit jump can be matched against the
                // caller's address.
                uint __return_address = ctx.R14 & ~1u;
                // Cycles is charged per instruction fetch, and pending scheduler events run as
                // soon as the count reaches NextEvent.
                Cycles += 4 + CPUTiming.ROMFetch(5, 4, 4, 2, 2); if (Cycles >= NextEvent) HandleEvents(ctx);
                // PROLOG   r4 r5 r6 r7 r14
                {
                    var addr = ctx.R13 - 20;
                    // R4–R7 and the link register go into 20 bytes below SP in ascending order, so
                    // the epilogue can pop them in the same order.
                    Write32(addr, ctx.R4); Write32(addr + 4, ctx.R5); Write32(addr + 8, ctx.R6); Write32(addr + 12, ctx.R7); Write32(addr + 16, ctx.R14);
                    // The five stores are consecutive, so the sequential-access saving is refunded
                    // from the charge.
                    Cycles -= CPUTiming.SequentialSaving(addr, 5);
                    ctx.R13 -= 20;
                }
                // R8 is copied to R7 and pushed from there because the caller's R8 must be
                // preserved before R8 is reused.
                ctx.R7 = ctx.R8;
                // PUSH     r7
                {
                    var sp = ctx.R13;
                    Write32(sp - 4, ctx.R7);
                    ctx.R13 = sp - 4;
                }
                // The 4-byte slot now at [sp] holds the R2 accumulator while ExposeTrap and
                // GetEntityRoom run.
                ctx.R13 -= 4;
                // R8 keeps the entity pointer across every call, since R0 is overwritten by each
                // call's result.
                ctx.R8 = ctx.R0;
                // R2 starts at 0 and becomes nonzero only if some ExposeTrap call returns 1.
                ctx.R2 = 0;
                ctx.R4 = 33797144;
                ctx.R0 = Loads.Word(ctx.R4, 406853696u);
                ctx.R1 = 98825;
                ctx.R0 = ctx.R0 + ctx.R1;
                // R6 is an unsigned byte, so the half-width is 0–255 and can never be negative.
                ctx.R6 = Read8(ctx.R0, 3506491648u);
                {uint __val1 = ctx.R6, __val2 = 0, __res = __val1 - __val2; ctx.N = (int)__res < 0; ctx.Z = __res == 0; ctx.C = __val1 >= __val2; ctx.V = (int)((__val1 ^ __val2) & (__val1 ^ __res)) < 0;}
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // A half-width of 0 becomes 2, so the square is at least 5 by 5.
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    {uint res = ctx.R6 = 2; ctx.N = (int)res < 0; ctx.Z = res == 0; }
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 0);
                ctx.R0 = ctx.R8;
                Write32(ctx.R13, ctx.R2);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // On return, if unwinding is active and execution cannot resume at the return
                // address, the function exits at once.
                ctx.R14 = 0x807d3f0 | 1; Funcs.GetEntityRoom(ctx); if (IsUnwinding && !TryResumeAt(0x807d3f0)) return;
                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // Shifting left and then right by 24 keeps only the low byte of the room result;
                // for example, 0x1FF becomes 255.
                ctx.R0 = ctx.R0 << 24;
                ctx.R1 = ctx.R0 >> 24;
                // R2 is reloaded from [sp] because the call may have changed the register.
                ctx.R2 = Loads.Word(ctx.R13, 3509244202u);
                ctx.Z = ctx.R1 - 255 == 0;
                if (ctx.Z) {
                    Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    ctx.R3 = ctx.R8;
                    ctx.R1 = 6;
                    // R5 = offset6 − R6 is the first row, and R0 = offset6 + R6 is the last. For
                    // example, 10 with half-width 2 gives rows 8 to 12.
                    ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R1, 427825536u);
                    ctx.R5 = ctx.R0 - ctx.R6;
                    ctx.R0 = ctx.R0 + ctx.R6;
                    {uint __val1 = ctx.R5, __val2 = ctx.R0, __res = __val1 - __val2; ctx.N = (int)__res < 0; ctx.Z = __res == 0; ctx.V = (int)((__val1 ^ __val2) & (__val1 ^ __res)) < 0;}
                    // The signed greater-than test skips the loop only when the start exceeds the
                    // end.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        while (true) {
                            Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1); if (Cycles >= NextEvent) HandleEvents(ctx);
                            ctx.R3 = ctx.R8;
                            ctx.R1 = 4;
                            ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R1, 427825536u);
                            ctx.R4 = ctx.R0 - ctx.R6;
                            ctx.R0 = ctx.R0 + ctx.R6;
                            // The next row is computed before the inner loop and held in R7, a
                            // register the calls preserve.
                            ctx.R7 = ctx.R5 + 1;
                            {uint __val1 = ctx.R4, __val2 = ctx.R0, __res = __val1 - __val2; ctx.N = (int)__res < 0; ctx.Z = __res == 0; ctx.V = (int)((__val1 ^ __val2) & (__val1 ^ __res)) < 0;}
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                while (true) {
                                    Cycles += CPUTiming.ROMFetch(2, 1, 2, 0, 0); if (Cycles >= NextEvent) HandleEvents(ctx);
                                    ctx.R0 = ctx.R4;
                                    {uint __val1 = ctx.R5, __val2 = 0, __res = __val1 + __val2; ctx.N = (int)__res < 0; ctx.Z = __res == 0; ctx.C = __res < __val1; ctx.V = (int)((__val1 ^ __res) & (__val2 ^ __res)) < 0; ctx.R1 = __res;}
                                    // R2 is stored before each call and reloaded afterwards.
                                    Write32(ctx.R13, ctx.R2);
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x807d422 | 1; Funcs.ExposeTrap(ctx); if (IsUnwinding && !TryResumeAt(0x807d422)) return;
                                    Cycles += 2 + CPUTiming.ROMFetch(7, 0, 2, 0, 2);
                                    ctx.R2 = Loads.Word(ctx.R13, 101713424u);
                                    // The result is ORed in and truncated to a byte, so R2 only
                                    // ever holds a nonzero value once any call has returned 1.
                                    ctx.R2 = ctx.R2 | ctx.R0;
                                    ctx.R0 = ctx.R2 << 24;
                                    ctx.R2 = ctx.R0 >> 24;
                                    ctx.R4 = ctx.R4 + 1;
                                    ctx.R3 = ctx.R8;
                                    ctx.R1 = 4;
                                    // The end column is read again on every pass, so each test
                                    // uses the current memory value.
                                    ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R1, 1115964036u);
                                    ctx.R0 = ctx.R0 + ctx.R6;
                                    {uint __val1 = ctx.R4, __val2 = ctx.R0, __res = __val1 - __val2; ctx.N = (int)__res < 0; ctx.Z = __res == 0; ctx.V = (int)((__val1 ^ __val2) & (__val1 ^ __res)) < 0;}
                                    // The loop stops once R4 passes offset4 + R6, so both ends of
                                    // the range are included.
                                    if (!ctx.Z && ctx.N == ctx.V) break;
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                            Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                            ctx.R5 = ctx.R7;
                            ctx.R3 = ctx.R8;
                            ctx.R1 = 6;
                            ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R1, 1116029573u);
                            ctx.R0 = ctx.R0 + ctx.R6;
                            {uint __val1 = ctx.R5, __val2 = ctx.R0, __res = __val1 - __val2; ctx.N = (int)__res < 0; ctx.Z = __res == 0; ctx.V = (int)((__val1 ^ __val2) & (__val1 ^ __res)) < 0;}
                            // The outer loop stops after the row offset6 + R6 has been processed.
                            if (!ctx.Z && ctx.N == ctx.V) break;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                } else {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 3 + CPUTiming.ROMFetch(6, 1, 3, 0, 3);
                    // These three steps compute R1 × 28. For room 3, (3<<3 − 3)<<2 = 84, plus
                    // 66756 gives 66840.
                    ctx.R0 = ctx.R1 << 3;
                    ctx.R0 = ctx.R0 - ctx.R1;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R3 = 66756;
                    ctx.R0 = ctx.R0 + ctx.R3;
                    ctx.R1 = Loads.Word(ctx.R4, 553918724u);
                    // R6 now points at the room's record inside the block whose address is stored
                    // at 33797144.
                    ctx.R6 = ctx.R1 + ctx.R0;
                    ctx.R1 = 4;
                    ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 3759923227u);
                    // Rows run from record halfword 4 minus 1 up to halfword 8 plus 1, so a
                    // one-tile border around the room is included.
                    ctx.R5 = ctx.R0 - 1;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    while (true) {
                        Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R3 = 8;
                        ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R3, 1116029573u);
                        ctx.R0 = ctx.R0 + 1;
                        {uint __val1 = ctx.R5, __val2 = ctx.R0, __res = __val1 - __val2; ctx.N = (int)__res < 0; ctx.Z = __res == 0; ctx.V = (int)((__val1 ^ __val2) & (__val1 ^ __res)) < 0;}
                        // Exit when the row exceeds halfword 8 + 1. The check sits at the top, so
                        // an empty range never calls ExposeTrap.
                        if (!ctx.Z && ctx.N == ctx.V) break;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2); if (Cycles >= NextEvent) HandleEvents(ctx);
                        ctx.R1 = 2;
                        ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 587604742u);
                        // Columns run from halfword 2 minus 1 up to halfword 6 plus 1.
                        ctx.R4 = ctx.R0 - 1;
                        ctx.R3 = 6;
                        ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R3, 477043823u);
                        ctx.R0 = ctx.R0 + 1;
                        ctx.R7 = ctx.R5 + 1;
                        {uint __val1 = ctx.R4, __val2 = ctx.R0, __res = __val1 - __val2; ctx.N = (int)__res < 0; ctx.Z = __res == 0; ctx.V = (int)((__val1 ^ __val2) & (__val1 ^ __res)) < 0;}
                        // A column range whose start exceeds its end skips the row without any
                        // calls.
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            while (true) {
                                Cycles += CPUTiming.ROMFetch(2, 1, 2, 0, 0); if (Cycles >= NextEvent) HandleEvents(ctx);
                                ctx.R0 = ctx.R4;
                                {uint __val1 = ctx.R5, __val2 = 0, __res = __val1 + __val2; ctx.N = (int)__res < 0; ctx.Z = __res == 0; ctx.C = __res < __val1; ctx.V = (int)((__val1 ^ __res) & (__val2 ^ __res)) < 0; ctx.R1 = __res;}
                                Write32(ctx.R13, ctx.R2);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x807d488 | 1; Funcs.ExposeTrap(ctx); if (IsUnwinding && !TryResumeAt(0x807d488)) return;
                                Cycles += 2 + CPUTiming.ROMFetch(6, 0, 2, 0, 2);
                                ctx.R2 = Loads.Word(ctx.R13, 101713424u);
                                // Each result is accumulated into the byte-wide R2 the same way as
                                // in the square path.
                                ctx.R2 = ctx.R2 | ctx.R0;
                                ctx.R0 = ctx.R2 << 24;
                                ctx.R2 = ctx.R0 >> 24;
                                ctx.R4 = ctx.R4 + 1;
                                ctx.R1 = 6;
                                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 1115964036u);
                                ctx.R0 = ctx.R0 + 1;
                                {uint __val1 = ctx.R4, __val2 = ctx.R0, __res = __val1 - __val2; ctx.N = (int)__res < 0; ctx.Z = __res == 0; ctx.V = (int)((__val1 ^ __val2) & (__val1 ^ __res)) < 0;}
                                if (!ctx.Z && ctx.N == ctx.V) break;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = ctx.R7;
                    }
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {uint __val1 = ctx.R2, __val2 = 0, __res = __val1 - __val2; ctx.N = (int)__res < 0; ctx.Z = __res == 0; ctx.C = __val1 >= __val2; ctx.V = (int)((__val1 ^ __val2) & (__val1 ^ __res)) < 0;}
                if (!ctx.Z) {
                    Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    ctx.R0 = 135254776;
                    // The message argument in R1 is a word read from a fixed address, and R0 is
                    // the entity.
                    ctx.R1 = Loads.Word(ctx.R0, 4157929428u);
                    ctx.R0 = ctx.R8;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x807d4b6 | 1; Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx); if (IsUnwinding && !TryResumeAt(0x807d4b6)) return;
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The minimap and trap visibility are updated only when something was exposed,
                    // after the message call.
                    ctx.R14 = 0x807d4ba | 1; Funcs.UpdateMinimap(ctx); if (IsUnwinding && !TryResumeAt(0x807d4ba)) return;
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x807d4be | 1; Funcs.UpdateTrapsVisibility(ctx); if (IsUnwinding && !TryResumeAt(0x807d4be)) return;
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    ctx.R0 = 135254816;
                    // This uses a different fixed address for the message when nothing was
                    // exposed, with no display updates.
                    ctx.R1 = Loads.Word(ctx.R0, 4157929428u);
                    ctx.R0 = ctx.R8;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x807d4ce | 1; Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx); if (IsUnwinding && !TryResumeAt(0x807d4ce)) return;
                }
                Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                // This drops the [sp] slot used for R2.
                ctx.R13 += 4;
                // POP r3
                ctx.R3 = Read32(ctx.R13, 3169893616u);
                ctx.R13 += 4;
                // The caller's R8 is restored from the value pushed after the prologue.
                ctx.R8 = ctx.R3;
                // POP {r4-r7}
                {
                    var addr = ctx.R13;
                    ctx.R4 = Read32(addr, 1191200512u);
                    ctx.R5 = Read32(addr + 4, 1191200512u);
                    ctx.R6 = Read32(addr + 8, 1191200512u);
                    ctx.R7 = Read32(addr + 12, 1191200512u);
                    // As with the prologue, the four sequential loads are refunded their
                    // sequential saving.
                    Cycles -= CPUTiming.SequentialSaving(addr, 4);
                    ctx.R13 = addr + 16;
                }
                // POP {r0}
                ctx.R0 = Read32(ctx.R13, 0u);
                // R0 takes the saved link register; after these pops SP is back to its value at
                // entry.
                ctx.R13 += 4;
                // BX r0
                uint __target = ctx.R0; Cycles += CPUTiming.JumpCycles(__target, (__target & 1u) != 0u); if ((__target & ~1u) != __return_address) { if ((__target & ~1u) - 0x807d3ce < 0x112U) throw JumpError("sub_807D3CC", 0x807d4d8, __target); IndirectJump(ctx, __target); }
            }

            // 0x0807D4E0
            public static void ExposeTrap(RecompContext ctx) {
                // Like the function above, this keeps the caller's address with the Thumb bit
                // cleared for the exit check.
                uint __return_address = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0); if (Cycles >= NextEvent) HandleEvents(ctx);
                // PROLOG   r4 r14
                {
                    var addr = ctx.R13 - 8;
                    // Only R4 and the link register are saved, because R4 is the one callee-saved
                    // register used here.
                    Write32(addr, ctx.R4); Write32(addr + 4, ctx.R14);
                    Cycles -= CPUTiming.SequentialSaving(addr, 2);
                    ctx.R13 -= 8;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R0 and R1 are passed through to GetTile unchanged, so the caller's column and
                // row pick the tile.
                ctx.R14 = 0x807d4e6 | 1; Funcs.GetTile(ctx); if (IsUnwinding && !TryResumeAt(0x807d4e6)) return;
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // R4 takes the word at offset 20 of the returned tile, which is zero when the tile
                // holds no object.
                ctx.R4 = Loads.Word(ctx.R0 + 20, 3490500620u);
                {uint __val1 = ctx.R4, __val2 = 0, __res = __val1 - __val2; ctx.Z = __res == 0; ctx.C = __val1 >= __val2; ctx.V = (int)((__val1 ^ __val2) & (__val1 ^ __res)) < 0;}
                bool exposed = false;
                // A zero pointer goes straight to the return-0 path without calling GetEntityType.
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {uint __val1 = ctx.R4, __val2 = 0, __res = __val1 + __val2; ctx.N = (int)__res < 0; ctx.Z = __res == 0; ctx.C = __res < __val1; ctx.V = (int)((__val1 ^ __res) & (__val2 ^ __res)) < 0; ctx.R0 = __res;}
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Adding 0 moves the pointer into R0 as GetEntityType's argument, and R4 keeps
                    // it for the flag access below.
                    ctx.R14 = 0x807d4f2 | 1; Funcs.GetEntityType(ctx); if (IsUnwinding && !TryResumeAt(0x807d4f2)) return;
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {uint __val1 = ctx.R0, __val2 = 2, __res = __val1 - __val2; ctx.Z = __res == 0; ctx.C = __val1 >= __val2; ctx.V = (int)((__val1 ^ __val2) & (__val1 ^ __res)) < 0;}
                    // Only type 2 continues; every other type returns 0.
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = ctx.R4;
                        ctx.R1 = ctx.R1 + 32;
                        // The byte at offset 32 of the object is the flag being tested.
                        ctx.R0 = Read8(ctx.R1, 3506622722u);
                        {uint __val1 = ctx.R0, __val2 = 0, __res = __val1 - __val2; ctx.Z = __res == 0; ctx.C = __val1 >= __val2; ctx.V = (int)((__val1 ^ __val2) & (__val1 ^ __res)) < 0;}
                        // A flag that is already nonzero returns 0, so repeat calls on the same
                        // trap report nothing new.
                        if (!ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                            {uint res = ctx.R0 = 1; ctx.N = (int)res < 0; ctx.Z = res == 0; }
                            // Setting the flag to 1 leaves R0 = 1, which becomes the return value.
                            Write8(ctx.R1, (byte)ctx.R0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            exposed = true;
                        }
                    }
                }
                // Every path other than the flag write returns R0 = 0.
                if (!exposed) {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    {uint res = ctx.R0 = 0; ctx.N = (int)res < 0; ctx.Z = res == 0; }
                }
                // EPILOG   r4 r15
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                ctx.R4 = Read32(ctx.R13, 1191724808u); ctx.R13 += 4;
                // The saved link register is popped into R1, so R0 keeps the return value.
                ctx.R1 = Read32(ctx.R13, 0u); ctx.R13 += 4;
                // A return to the caller passes through. A target within ExposeTrap's own body
                // raises JumpError, and any other target goes to IndirectJump.
                uint __target = ctx.R1; Cycles += CPUTiming.JumpCycles(__target, (__target & 1u) != 0u); if ((__target & ~1u) != __return_address) { if ((__target & ~1u) - 0x807d4e2 < 0x2cU) throw JumpError("ExposeTrap", 0x807d50c, __target); IndirectJump(ctx, __target); }
            }
        }
    }
}
