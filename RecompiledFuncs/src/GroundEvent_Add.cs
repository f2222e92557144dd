/*
 * Manages a table of 32-byte slots whose base pointer is read as a word from a fixed address.
 * GroundEvent_Add fills either a given slot or the first free one it finds by scanning.
 * GroundEvent_Delete frees a slot, and sub_80ADC64 copies a used slot's fields into a caller
 * buffer. A slot counts as free when its signed halfword at offset 2 reads -1: Delete writes that
 * value, and both Add's scan and sub_80ADC64 test for it. All three work on emulated registers and
 * flags in ctx, charge costs to Scheduler.Cycles, and return by popping a target and comparing it
 * with the caller's R14.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes a slot index in R0 (16-bit signed, negative means pick a free slot), a descriptor
        /// pointer in R1, a 16-bit value in R2 and an 8-bit value in R3. It returns the slot index
        /// in R0, or -1 when the scan finds no free slot.
        /// </summary>
        public static void GroundEvent_Add(RecompContext ctx) {
            // The epilogue compares the popped target with this masked return address to choose
            // between a plain return and an indirect jump.
            uint __call = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(10, 2, 3, 0, 1);
            // Pending scheduler events run before any memory is touched, once the added fetch cost
            // reaches NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4-R7 and R14 as five words (0x14 bytes); the pops at L3 must undo this in
            // reverse order.
            uint var_r13 = ctx.R13;
            uint var_r13_1 = var_r13 - 0x14u;
            Memory.Write32(var_r13_1, ctx.R4);
            Memory.Write32((var_r13_1 + 0x4u), ctx.R5);
            Memory.Write32((var_r13_1 + 0x8u), ctx.R6);
            Memory.Write32((var_r13_1 + 0xCu), ctx.R7);
            Memory.Write32((var_r13_1 + 0x10u), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13_1, 5);
            ctx.R13 = var_r13 - 0x14u;
            // R8 and R9 are saved by copying them through R6 and R7, because only these low
            // registers go into this push.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            uint var_r13_2 = ctx.R13;
            uint var_r13_3 = var_r13_2 - 0x8u;
            Memory.Write32(var_r13_3, ctx.R6);
            Memory.Write32((var_r13_3 + 0x4u), ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13_3, 2);
            ctx.R13 = var_r13_2 - 0x8u;
            // Reserves 0x14 bytes of scratch: sp+0 to sp+8 carry extra values for Log, and sp+0xC
            // and sp+0x10 hold two computed offsets.
            ctx.R13 = ctx.R13 - 0x14u;
            ctx.R8 = ctx.R1;
            // The shift-left-16 then arithmetic-shift-right-16 pair sign-extends a halfword, so
            // 0x0000FFFF becomes 0xFFFFFFFF (-1) and makes the index negative.
            ctx.R0 = ctx.R0 << 0x10;
            ctx.R7 = (uint)(((int)ctx.R0) >> 0x10);
            ctx.R2 = ctx.R2 << 0x10;
            ctx.R6 = (uint)(((int)ctx.R2) >> 0x10);
            // Same trick on 8 bits: 0x80 becomes 0xFFFFFF80 (-128).
            ctx.R3 = ctx.R3 << 0x18;
            ctx.R3 = (uint)(((int)ctx.R3) >> 0x18);
            ctx.R9 = ctx.R3;
            ctx.R5 = Loads.Word((ctx.R1 + 0x8u), 3659520543);
            // Subtracting zero only sets N and V; N equal to V means R7 is signed non-negative, so
            // a given index is used directly.
            uint __sub = ctx.R7 - 0x0u;
            ctx.N = ((int)__sub) < 0;
            ctx.V = (int)((ctx.R7 ^ 0x0u) & (ctx.R7 ^ __sub)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 1, 2);
                ctx.R0 = 50338704u;
                // The scan path starts at slot 0 of the table.
                ctx.R4 = Loads.Word(ctx.R0, 537010178u);
                ctx.R2 = 0x0u;
                ctx.R0 = 0x2u;
                ctx.R1 = Loads.SignedHalfword((ctx.R4 + ctx.R0), 1111507520);

                ctx.R0 = 0x1u;
                ctx.R0 = 0x0u - ctx.R0;
                uint __sub_1 = ctx.R1 - ctx.R0;
                ctx.Z = __sub_1 == 0x0u;
                // If slot 0's marker is -1, index 0 is taken at once and the loop is skipped.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R7 = 0x0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
                // Walks slots 1 to 31 in 0x20-byte steps, with an event check on every pass.
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = ctx.R2 + 0x1u;
                    ctx.R0 = ctx.R0 << 0x10;
                    // The incremented counter is re-sign-extended to 16 bits so it matches the
                    // halfword index stored later.
                    ctx.R2 = (uint)(((int)ctx.R0) >> 0x10);
                    ctx.R4 = ctx.R4 + 0x20u;
                    uint __sub_2 = ctx.R2 - 0x1Fu;
                    ctx.N = ((int)__sub_2) < 0;
                    ctx.Z = __sub_2 == 0x0u;
                    ctx.V = (int)((ctx.R2 ^ 0x1Fu) & (ctx.R2 ^ __sub_2)) < 0;
                    // The scan stops when the counter exceeds 31. For example, after slot 31
                    // fails, R2 becomes 32 and 32-31=1, so it jumps to L0 with R7 still negative.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L0;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R3 = 0x2u;
                    ctx.R1 = Loads.SignedHalfword((ctx.R4 + ctx.R3), 1111507520);

                    ctx.R0 = 0x1u;
                    ctx.R0 = 0x0u - ctx.R0;
                    uint __sub_3 = ctx.R1 - ctx.R0;
                    ctx.Z = __sub_3 == 0x0u;
                    // A marker of -1 means this slot is free; the loop exits with R4 pointing at
                    // it.
                    if (ctx.Z) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Storing the found index makes R7 non-negative, so the test at L0 jumps to L1.
                ctx.R7 = ctx.R2;
                L0:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint __sub_4 = ctx.R7 - 0x0u;
                ctx.N = ((int)__sub_4) < 0;
                ctx.V = (int)((ctx.R7 ^ 0x0u) & (ctx.R7 ^ __sub_4)) < 0;
                // A negative R7 here can only come from a full table.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R0 becomes 0-1 = 0xFFFFFFFF (-1), and the jump to L3 skips all slot writes and
                // both calls.
                ctx.R0 = 0x1u;
                uint __sub_5 = 0x0u - ctx.R0;
                ctx.N = ((int)__sub_5) < 0;
                ctx.Z = __sub_5 == 0x0u;
                ctx.C = 0x0u >= ctx.R0;
                ctx.V = (int)((0x0u ^ ctx.R0) & (0x0u ^ __sub_5)) < 0;
                ctx.R0 = __sub_5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 0, 2);
            ctx.R0 = 50338704u;
            // For a direct index the slot address is the base plus index*32; index 5 gives offset
            // 0xA0.
            ctx.R1 = ctx.R7 << 0x5;
            ctx.R0 = Loads.Word(ctx.R0, 1225672974u);
            ctx.R4 = ctx.R0 + ctx.R1;
            L1:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 4, 3, 3);
            ctx.R1 = 135366696u;
            ctx.R0 = 0x0u;
            // Loads arguments for Log: a constant in R1, 0 in R0, the halfword at R5 in R3 and,
            // below, the slot index in R2.
            ctx.R3 = Loads.SignedHalfword((ctx.R5 + ctx.R0), 1179272778);

            // Stack words for Log: sp+0 gets the 16-bit argument, sp+4 the 8-bit one, and sp+8 the
            // word read through two +8 offsets from the descriptor.
            Memory.Write32(ctx.R13, ctx.R6);
            ctx.R2 = ctx.R9;
            Memory.Write32((ctx.R13 + 0x4u), ctx.R2);
            ctx.R2 = ctx.R8;
            ctx.R0 = Loads.Word((ctx.R2 + 0x8u), 2416087042);
            ctx.R0 = Loads.Word((ctx.R0 + 0x8u), 536879104);
            Memory.Write32((ctx.R13 + 0x8u), ctx.R0);

            ctx.R0 = 0x0u;
            uint __add = ctx.R7 + 0x0u;
            ctx.N = ((int)__add) < 0;
            ctx.Z = __add == 0x0u;
            ctx.C = __add < ctx.R7;
            ctx.V = (int)((ctx.R7 ^ __add) & (0x0u ^ __add)) < 0;
            ctx.R2 = __add;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the resume point plus one, and the low bit is masked off when targets
            // are compared.
            ctx.R14 = 134929285;
            Funcs.Log(ctx);
            // If unwinding is active, execution continues here only when TryResumeAt accepts the
            // address after the call; otherwise it returns immediately.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134929284u)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 3, 3, 1);
            // Slot layout: +0 index, +2 the halfword at R5 (replacing the -1 free marker), +4 the
            // 16-bit argument, +6 the 8-bit argument.
            Memory.Write16(ctx.R4, (ushort)(ctx.R7));

            ctx.R0 = Loads.Halfword(ctx.R5, 2158395558);
            Memory.Write16((ctx.R4 + 0x2u), (ushort)(ctx.R0));
            Memory.Write16((ctx.R4 + 0x4u), (ushort)(ctx.R6));
            ctx.R3 = ctx.R9;
            Memory.Write8((ctx.R4 + 0x6u), (byte)(ctx.R3));
            ctx.R6 = 0x2u;
            // The signed halfword at R5+2 selects the word stored at slot+8.
            ctx.R0 = Loads.SignedHalfword((ctx.R5 + ctx.R6), 3674725127);

            uint __sub_6 = ctx.R0 - 0x1u;
            ctx.N = ((int)__sub_6) < 0;
            ctx.V = (int)((ctx.R0 ^ 0x1u) & (ctx.R0 ^ __sub_6)) < 0;
            // Values below 1 fall through to 0x20.
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint __sub_7 = ctx.R0 - 0x2u;
                ctx.N = ((int)__sub_7) < 0;
                ctx.Z = __sub_7 == 0x0u;
                ctx.V = (int)((ctx.R0 ^ 0x2u) & (ctx.R0 ^ __sub_7)) < 0;
                // Values above 2 also get 0x20, while 1 or 2 get 0x60. For example, 2 gives 2-1=1
                // (not less) and 2-2=0 (Z set), so the result is 0x60.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0x60u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L2;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0x20u;
            L2:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 1, 4, 0, 3);
            Memory.Write32((ctx.R4 + 0x8u), ctx.R0);
            ctx.R3 = ctx.R8;
            // Descriptor bytes 0 and 1 are scaled by 2048; a byte of 3 gives 3<<11 = 6144. They
            // stay in R1 and R2 until offsets +0x14 and +0x18.
            ctx.R0 = Memory.Read8(ctx.R3, 2019063896);
            ctx.R1 = ctx.R0 << 0xB;
            ctx.R0 = Memory.Read8((ctx.R3 + 0x1u), 1178945093);
            ctx.R2 = ctx.R0 << 0xB;
            ctx.R5 = ctx.R8;
            ctx.R5 = ctx.R5 + 0x4u;
            // R12 keeps the address of scratch word sp+0xC for the second block's store to
            // sp+0x10.
            ctx.R6 = ctx.R13 + 0xCu;
            ctx.R12 = ctx.R6;
            // Flag byte at descriptor+6: bit 0x4 set skips writing sp+0xC, and bit 0x2 adds 0x400.
            ctx.R6 = Memory.Read8((ctx.R5 + 0x2u), 1076903984);
            ctx.R0 = 0x4u;
            ctx.R0 = ctx.R0 & ctx.R6;
            uint __ands = ctx.R0;
            ctx.Z = __ands == 0x0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                ctx.R0 = Memory.Read8((ctx.R3 + 0x4u), 2466484995);
                // Descriptor byte 4 is scaled by 2048 into sp+0xC.
                ctx.R3 = ctx.R0 << 0xB;

                Memory.Write32(ctx.R13 + 0xCu, ctx.R3);

                ctx.R0 = 0x2u;
                ctx.R0 = ctx.R0 & ctx.R6;
                uint __ands_1 = ctx.R0;
                ctx.Z = __ands_1 == 0x0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                    ctx.R6 = 0x80u;
                    // 0x80<<3 = 0x400, so a byte of 3 with bit 0x2 set gives 6144+1024 = 7168.
                    ctx.R6 = ctx.R6 << 0x3;
                    ctx.R0 = ctx.R3 + ctx.R6;
                    Memory.Write32((ctx.R13 + 0xCu), ctx.R0);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // Repeats the pattern with flag byte descriptor+7 and value byte descriptor+5, writing
            // sp+0x10.
            ctx.R6 = Memory.Read8((ctx.R5 + 0x3u), 1076903984);
            ctx.R0 = 0x4u;
            ctx.R0 = ctx.R0 & ctx.R6;
            uint __ands_2 = ctx.R0;
            ctx.Z = __ands_2 == 0x0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                ctx.R0 = Memory.Read8((ctx.R5 + 0x1u), 1180714592);
                ctx.R3 = ctx.R0 << 0xB;
                ctx.R0 = ctx.R12;

                Memory.Write32((ctx.R0 + 0x4u), ctx.R3);

                ctx.R0 = 0x2u;
                ctx.R0 = ctx.R0 & ctx.R6;
                uint __ands_3 = ctx.R0;
                ctx.Z = __ands_3 == 0x0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 0, 0, 0);

                    ctx.R5 = 0x80u;
                    ctx.R5 = ctx.R5 << 0x3;
                    ctx.R0 = ctx.R3 + ctx.R5;
                    ctx.R6 = ctx.R12;

                    Memory.Write32((ctx.R6 + 0x4u), ctx.R0);
                }
            }
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(0, 2, 5, 7, 2);
            // Slot+0xC gets the first offset and slot+0x14 gets that offset plus the scaled byte
            // 0.
            ctx.R0 = Loads.Word((ctx.R13 + 0xCu), 2550372355);
            Memory.Write32((ctx.R4 + 0xCu), ctx.R0);

            ctx.R0 = Loads.Word((ctx.R13 + 0xCu), 1633706336);
            ctx.R0 = ctx.R0 + ctx.R1;
            Memory.Write32((ctx.R4 + 0x14u), ctx.R0);
            // Slot+0x10 gets the second offset and slot+0x18 gets that offset plus the scaled byte
            // 1; the flags set here are not read again.
            ctx.R0 = Loads.Word((ctx.R13 + 0x10u), 2550437892);
            Memory.Write32((ctx.R4 + 0x10u), ctx.R0);

            ctx.R0 = Loads.Word((ctx.R13 + 0x10u), 1637900704);
            uint __add_1 = ctx.R0 + ctx.R2;
            ctx.N = ((int)__add_1) < 0;
            ctx.Z = __add_1 == 0x0u;
            ctx.C = __add_1 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ __add_1) & (ctx.R2 ^ __add_1)) < 0;
            ctx.R0 = __add_1;
            Memory.Write32((ctx.R4 + 0x18u), ctx.R0);

            ctx.R1 = ctx.R8;
            ctx.R0 = Loads.Word((ctx.R1 + 0x8u), 1642095072);
            ctx.R0 = Loads.Word((ctx.R0 + 0x8u), 4160354297);
            // Slot+0x1C receives the same double-indirected descriptor word passed to Log on the
            // stack.
            Memory.Write32((ctx.R4 + 0x1Cu), ctx.R0);

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134929443;
            Funcs.GroundLives_CancelBlank_2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134929442u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // The return value is the slot index R7, whether it was passed in or found by the
            // scan.
            uint __add_2 = ctx.R7 + 0x0u;
            ctx.N = ((int)__add_2) < 0;
            ctx.Z = __add_2 == 0x0u;
            ctx.C = __add_2 < ctx.R7;
            ctx.V = (int)((ctx.R7 ^ __add_2) & (0x0u ^ __add_2)) < 0;
            ctx.R0 = __add_2;

            L3:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // Drops the 0x14 scratch bytes, then restores R8 and R9 through R3 and R4 before
            // popping the saved R4-R7.
            ctx.R13 = ctx.R13 + 20u;
            uint var_r13_4 = ctx.R13;
            uint var_r13_5 = var_r13_4;
            ctx.R3 = Memory.Read32(var_r13_5, 1184974497);
            ctx.R4 = Memory.Read32((var_r13_5 + 0x4u), 1184974497);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13_5, 2);
            ctx.R13 = var_r13_4 + 0x8u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint var_r13_6 = ctx.R13;
            uint var_r13_7 = var_r13_6;
            ctx.R4 = Memory.Read32(var_r13_7, 1191724808);
            ctx.R5 = Memory.Read32((var_r13_7 + 0x4u), 1191724808);
            ctx.R6 = Memory.Read32((var_r13_7 + 0x8u), 1191724808);
            ctx.R7 = Memory.Read32((var_r13_7 + 0xCu), 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13_7, 4);
            ctx.R13 = var_r13_6 + 0x10u;
            uint var_r13_8 = ctx.R13;
            uint var_r13_9 = var_r13_8;
            // The saved R14 is popped into R1, leaving R0 as the return value.
            ctx.R1 = Memory.Read32(var_r13_9, 0);
            ctx.R13 = var_r13_8 + 0x4u;
            uint __bx_target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(__bx_target, (__bx_target & 1) != 0u);
            // A target other than the caller's return point is an indirect jump. Unsigned
            // subtraction makes one test cover this function's 304-byte range, because addresses
            // below it wrap to large values.
            if ((__bx_target & ~1u) != __call) {
                if ((__bx_target & ~1u) - 134929154u < 304u) {
                    throw Recomp.JumpError("GroundEvent_Add", 134929456u, __bx_target);
                }
                Recomp.IndirectJump(ctx, __bx_target);
            }
        }

        /// <summary>
        /// Frees the slot whose index is in R0 by writing 0xFFFF to its marker. No range check is
        /// made on the index.
        /// </summary>
        public static void GroundEvent_Delete(RecompContext ctx) {
            uint __call = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 3, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint var_r13 = ctx.R13;
            uint var_r13_1 = var_r13 - 0x8u;
            Memory.Write32(var_r13_1, ctx.R4);
            Memory.Write32((var_r13_1 + 0x4u), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13_1, 2);
            ctx.R13 = var_r13 - 0x8u;
            ctx.R2 = ctx.R0;
            ctx.R2 = ctx.R2 << 0x10;
            // Sign-extends the 16-bit index; the later shift by 5 turns it into a byte offset of
            // index*32.
            ctx.R2 = (uint)(((int)ctx.R2) >> 0x10);

            ctx.R0 = 50338704u;
            ctx.R1 = ctx.R2 << 5;
            ctx.R4 = Loads.Word(ctx.R0, 1225083141);
            uint __add = ctx.R4 + ctx.R1;
            ctx.C = __add < ctx.R4;
            ctx.V = (int)((ctx.R4 ^ __add) & (ctx.R1 ^ __add)) < 0;
            ctx.R4 = __add;
            // Log receives the constant in R1, 0 in R0 and the index in R2; R4 keeps the slot
            // address across the call.
            ctx.R1 = 135366764;
            ctx.R0 = 0x0u;
            ctx.N = ((int)ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0x0u;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134929485;
            Funcs.Log(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134929484u)) {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 1, 3, 1);
            ctx.R0 = 65535u;

            // Add's scan and sub_80ADC64 read this 0xFFFF marker as signed -1, meaning free.
            Memory.Write16((ctx.R4 + 0x2u), (ushort)(ctx.R0));

            uint var_r13_2 = ctx.R13;
            uint var_r13_3 = var_r13_2;
            ctx.R4 = Memory.Read32(var_r13_3, 1191200512);
            ctx.R13 = var_r13_2 + 0x4u;
            uint var_r13_4 = ctx.R13;
            uint var_r13_5 = var_r13_4;
            // The return target is popped into R0, so no result value survives in R0.
            ctx.R0 = Memory.Read32(var_r13_5, 0);
            ctx.R13 = var_r13_4 + 0x4u;
            uint __bx_target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(__bx_target, (__bx_target & 1) != 0u);
            if ((__bx_target & ~1u) != __call) {
                // Targets within this function's 46-byte range are rejected; all other mismatches
                // go through IndirectJump.
                if ((__bx_target & ~1u) - 134929462u < 46u) {
                    throw Recomp.JumpError("GroundEvent_Delete", 134929492u, __bx_target);
                }
                Recomp.IndirectJump(ctx, __bx_target);
            }
        }

        /// <summary>
        /// Takes a slot index in R0 and an output pointer in R1. For a used slot it fills the
        /// buffer and returns 1; for a free slot it returns 0 and leaves the buffer untouched.
        /// </summary>
        public static void sub_80ADC64(RecompContext ctx) {
            uint __call = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 2, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint var_r13 = ctx.R13;

            // Only R14 is pushed, so the epilogue pops just one word.
            Memory.Write32(var_r13 - 0x4u, ctx.R14);

            ctx.R13 = var_r13 - 0x4u;
            ctx.R3 = ctx.R1;

            ctx.R0 = ctx.R0 << 0x10;
            ctx.R1 = 50338704u;
            // Shifting left 16 and arithmetically right 11 sign-extends the index and multiplies
            // it by 32 in one step; index 3 gives 0x30000>>11 = 96.
            ctx.R0 = (uint)(((int)ctx.R0) >> 0xB);

            ctx.R1 = Loads.Word(ctx.R1, 537010178);

            ctx.R2 = ctx.R1 + ctx.R0;
            ctx.R0 = 0x2u;
            ctx.R1 = Loads.SignedHalfword((ctx.R2 + ctx.R0), 1111507520);

            ctx.R0 = 0x1u;
            ctx.R0 = 0x0u - ctx.R0;
            uint __sub = ctx.R1 - ctx.R0;
            ctx.Z = __sub == 0x0u;
            ctx.C = ctx.R1 >= ctx.R0;
            ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ __sub)) < 0;
            // Any marker other than -1 means the slot is in use.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 1, 2, 5, 1);

                // Output layout: +0 the slot's +0x1C word, +4 the constant 2, +6 the slot's +4
                // halfword, +8 the slot's +6 byte.
                ctx.R0 = Loads.Word((ctx.R2 + 0x1Cu), 537010178);

                Memory.Write32(ctx.R3, ctx.R0);

                ctx.R0 = 0x2u;

                Memory.Write16((ctx.R3 + 0x4u), (ushort)(ctx.R0));

                ctx.R0 = Loads.Halfword((ctx.R2 + 0x4u), 2039511440);

                Memory.Write16((ctx.R3 + 0x6u), (ushort)(ctx.R0));

                ctx.R0 = Memory.Read8((ctx.R2 + 0x6u), 536944641);

                Memory.Write8((ctx.R3 + 0x8u), (byte)(ctx.R0));

                // Sets N and Z from the result as a flag-setting move would, and returns 1.
                ctx.R0 = 0x1u;
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0x0u;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // The free-slot path returns 0 without writing the output buffer.
                ctx.R0 = 0x0u;
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0x0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint var_r13_1 = ctx.R13;
            uint var_r13_2 = var_r13_1;
            ctx.R1 = Memory.Read32(var_r13_2, 0);
            ctx.R13 = var_r13_1 + 0x4u;
            uint __bx_target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(__bx_target, (__bx_target & 1) != 0u);
            if ((__bx_target & ~1u) != __call) {
                // A popped target inside this 56-byte function raises JumpError instead of
                // jumping.
                if ((__bx_target & ~1u) - 134929510u < 56u) {
                    throw Recomp.JumpError("sub_80ADC64", 134929564u, __bx_target);
                }
                Recomp.IndirectJump(ctx, __bx_target);
            }
        }
    }
}
