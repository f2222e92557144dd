/*
 * Keeps a table of 20-byte slots that starts 0x50 bytes past a base pointer, which is read from a
 * fixed address, and treats a slot as empty when its first byte is zero. The single-slot routines
 * take a slot index in the low byte of R0 and find the slot by index * 20 + 0x50. The counting
 * routine calls the emptiness test for indices 0 through 7, and the insert routine scans the same
 * eight slots itself. sub_80964E4 reads a flag byte at offset 0x326 of the same block and falls
 * back to calling sub_8096E80. Each routine keeps the emulated registers in ctx and charges cycles
 * to Scheduler. Each one ends by comparing its popped or held return target with the entry return
 * address before it makes any indirect jump.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Returns 1 in R0 when the byte at offset 0x326 of the pointed-to block is nonzero. When
        /// that byte is zero, it calls sub_8096E80 with R0 = 0x36 and returns 1 if the low byte of
        /// that call's result is nonzero, otherwise 0.
        /// </summary>
        public static void sub_80964E4(RecompContext ctx)
        {
            // The caller's return address with the Thumb bit cleared; the epilogue compares the
            // popped address against it to tell a plain return from a jump elsewhere.
            uint RET_ADDR = ctx.R14 & ~1u;
            // The prologue's cycle cost is charged up front, and pending scheduler events are
            // serviced here once the counter reaches the next event time.
            Scheduler.Cycles = Scheduler.Cycles + 4 + CPUTiming.ROMFetch(3, 3, 2, 3, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp_cx338 = ctx.R13;
            // Pushes LR as a Thumb PUSH would, so the epilogue pops the return address from the
            // stack; R14 itself is overwritten by the call below.
            Memory.Write32(sp_cx338 - 4, ctx.R14);
            ctx.R13 = sp_cx338 - 4;
            ctx.R0 = 0x0203B490;
            // R0 becomes the pointer word stored at the fixed address; the flag byte lies 0x326
            // bytes past where it points.
            ctx.R0 = Word(ctx.R0, 0x18401840);
            ctx.R1 = 0x326;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Memory.Read8(ctx.R0, 0xD10BD10B);
            {
                // Emulates CMP R0, #0: Z is set exactly when the byte is zero, C is always set
                // because any unsigned value is >= 0, V stays clear, and N is left as it was.
                uint NF0_dx177 = ctx.R0;
                uint NF1_dx177 = 0x0;
                uint NF2_dx177 = NF0_dx177 - NF1_dx177;
                ctx.Z = NF2_dx177 == 0;
                ctx.C = NF0_dx177 >= NF1_dx177;
                ctx.V = (((NF0_dx177 ^ NF1_dx177) & (NF0_dx177 ^ NF2_dx177)) & 0x80000000) != 0;
            };
            // Records whether the zero path already produced the result, so the shared tail stores
            // 1 only when it did not.
            bool resultZero = false;
            if (!ctx.Z)
            {
                Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // Loads 0x36 as the argument for sub_8096E80, with N and Z set as MOVS would
                    // leave them.
                    uint NF = 0x36;
                    ctx.N = NF < 0;
                    ctx.Z = NF == 0;
                    ctx.R0 = NF;
                }
                Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the return address with the Thumb bit set, as a BL would, so the
                // callee's epilogue recognises a normal return.
                ctx.R14 = 0x80964fb;
                Funcs.sub_8096E80(ctx);
                // If the callee began an unwind and execution cannot resume at the instruction
                // after the call (R14 without its low bit), this frame is abandoned at once
                // without running its epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80964fa))
                {
                    return;
                }
                Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the callee's low byte: 0x100 becomes 0 and takes
                // the zero path, while 0x01 becomes 0x01000000 and yields 1.
                ctx.R0 = ctx.R0 << 24;
                {
                    uint NF0_dx178 = ctx.R0;
                    uint NF1_dx178 = 0x0;
                    uint NF2_dx178 = NF0_dx178 - NF1_dx178;
                    ctx.Z = NF2_dx178 == 0;
                    ctx.C = NF0_dx178 >= NF1_dx178;
                    ctx.V = (((NF0_dx178 ^ NF1_dx178) & (NF0_dx178 ^ NF2_dx178)) & 0x80000000) != 0;
                };
                if (!ctx.Z)
                {
                    Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint NF = 0x0;
                        ctx.N = NF < 0;
                        ctx.Z = NF == 0;
                        ctx.R0 = NF;
                    }
                    Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R0 already holds 0, so the final store of 1 is skipped.
                    resultZero = true;
                }
            }
            if (!resultZero)
            {
                Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                {
                    // Reached when the flag byte was nonzero or the callee's low byte was nonzero.
                    uint NF = 0x1;
                    ctx.N = NF < 0;
                    ctx.Z = NF == 0;
                    ctx.R0 = NF;
                }
            }
            Scheduler.Cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint sp_cx362 = ctx.R13;
            uint EA_dx360 = sp_cx362;
            // Pops the saved LR into R1, as POP {R1} does, so R0 keeps the result.
            ctx.R1 = Memory.Read32(EA_dx360, 0x0);
            ctx.R13 = sp_cx362 + 4;
            uint NEXT_PC = ctx.R1;
            // The branch cost depends on the target and on whether its low bit is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(NEXT_PC, (NEXT_PC & 0x1) != 0);

            // A popped address equal to the entry return address means a plain return to the
            // calling C# frame, so nothing further happens.
            if ((NEXT_PC & ~1u) != RET_ADDR)
            {
                // The unsigned subtraction folds both bounds into one compare: addresses below the
                // window's start wrap to huge values, so only targets inside the 44-byte window
                // throw. Any other target goes to IndirectJump.
                if ((NEXT_PC & ~1u) - 134833382 < 44)
                {
                    throw Recomp.JumpError("sub_80964E4", 134833424,
                        NEXT_PC);
                }
                Recomp.IndirectJump(ctx, NEXT_PC);
            }
        }
        /// <summary>
        /// Returns in R0 how many of indices 0 through 7 make IsPelipperBoardSlotEmpty return a
        /// zero low byte, meaning slots whose first byte is nonzero. The result ranges from 0 to 8.
        /// </summary>
        public static void CountFilledPelipperBoardSlots(RecompContext ctx)
        {
            uint RET_ADDR = ctx.R14 & ~1u;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp_cx339 = ctx.R13;
            uint EA_dx362 = sp_cx339 - 12;
            // Stores R4, R5 and LR as PUSH {R4, R5, LR} does, with the lowest register at the
            // lowest address.
            Memory.Write32(EA_dx362, ctx.R4);
            Memory.Write32(EA_dx362 + 4, ctx.R5);
            Memory.Write32(EA_dx362 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(EA_dx362, 3);
            ctx.R13 = sp_cx339 - 12;
            // R5 is the running count and R4 the slot index; both live in callee-saved registers,
            // so they survive the call inside the loop.
            ctx.R5 = 0;
            ctx.R4 = 0;
            do
            {
                // Events are serviced at each loop head as well as at entry.
                Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(4, 0, 0, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // LSL then LSR by 24 passes only the index's low byte as the argument; C receives
                // bit 23, the last bit shifted out.
                ctx.R0 = ctx.R4 << 24;
                {
                    uint NF = ctx.R0 >> 24;
                    ctx.N = NF < 0;
                    ctx.Z = NF == 0;
                    ctx.C = (ctx.R0 & 0x00800000) != 0;
                    ctx.R0 = NF;
                }
                Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Return address with the Thumb bit set, mirroring BL, so the callee returns
                // straight back here.
                ctx.R14 = 0x8096523;
                Funcs.IsPelipperBoardSlotEmpty(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8096522))
                {
                    return;
                }
                Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the returned value counts; a zero byte means the slot is in
                // use, and the count goes up.
                ctx.R0 = ctx.R0 << 24;
                {
                    uint NF = ctx.R0;
                    ctx.Z = NF == 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 1;
                }
                else
                {
                    Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The index is incremented before the signed less-or-equal test (Z or N != V)
                // against 7. Indices 0 to 7 are all checked; after index 7 the index becomes 8 and
                // the loop ends.
                ctx.R4 = ctx.R4 + 1;
                {
                    uint NF0_dx179 = ctx.R4;
                    uint NF1_dx179 = 0x7;
                    uint NF2_dx179 = NF0_dx179 - NF1_dx179;
                    ctx.N = (NF2_dx179 & 0x80000000) != 0;
                    ctx.Z = NF2_dx179 == 0;
                    ctx.V = (((NF0_dx179 ^ NF1_dx179) & (NF0_dx179 ^ NF2_dx179)) & 0x80000000) != 0;
                };
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    break;
                }
            }
            while (true)
            ;
            // ADDS R0, R5, #0 moves the count into R0 as the return value; with a zero addend, C
            // and V come out clear.
            Scheduler.Cycles = Scheduler.Cycles + 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            {
                uint NF0_dx180 = ctx.R5;
                uint NF1_dx180 = 0x0;
                uint NF2_dx180 = NF0_dx180 + NF1_dx180;
                ctx.N = (NF2_dx180 & 0x80000000) != 0;
                ctx.Z = NF2_dx180 == 0;
                ctx.C = (NF2_dx180 & ~NF0_dx180) >>> 31 != 0;
                ctx.V = (~(NF0_dx180 ^ NF1_dx180) & (NF0_dx180 ^ NF2_dx180)) >>> 31 != 0;
                ctx.R0 = NF2_dx180;
            };
            uint sp_cx373 = ctx.R13;
            uint EA_dx372 = sp_cx373;
            // Restores R4 and R5 for the caller, then pops the return address into R1, as POP {R4,
            // R5} followed by POP {R1}.
            ctx.R4 = Memory.Read32(EA_dx372, 0x47084708);
            ctx.R5 = Memory.Read32(EA_dx372 + 4, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(EA_dx372, 2);
            ctx.R13 = sp_cx373 + 8;
            uint sp_cx384 = ctx.R13;
            uint EA_dx382 = sp_cx384;
            ctx.R1 = Memory.Read32(EA_dx382, 0xB530B530);
            ctx.R13 = sp_cx384 + 4;
            uint NEXT_PC = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(NEXT_PC, (NEXT_PC & 0x1) != 0);

            if ((NEXT_PC & ~1u) != RET_ADDR)
            {
                // The same single-compare window test as the other epilogues, here over 34 bytes.
                if ((NEXT_PC & ~1u) - 134833430 < 34)
                {
                    throw Recomp.JumpError("CountFilledPelipperBoardSlots", 134833462,
                        NEXT_PC);
                }
                Recomp.IndirectJump(ctx, NEXT_PC);
            }
        }
        /// <summary>
        /// Copies 20 bytes from the address in R0 into the first of slots 0 to 7 whose first byte
        /// is zero and returns 0. If every one of those slots has a nonzero first byte, it writes
        /// nothing and returns 1.
        /// </summary>
        public static void sub_8096538(RecompContext ctx)
        {
            uint RET_ADDR = ctx.R14 & ~1u;
            Scheduler.Cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(2, 2, 2, 0, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp_cx340 = ctx.R13;
            uint EA_dx359 = sp_cx340 - 12;
            Memory.Write32(EA_dx359, ctx.R4);
            Memory.Write32(EA_dx359 + 4, ctx.R5);
            Memory.Write32(EA_dx359 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(EA_dx359, 3);
            ctx.R13 = sp_cx340 - 12;
            // R4 keeps the source pointer, R3 counts slots, R2 is the current slot's byte offset
            // (stepping by 0x14), and R5 holds the fixed address of the base pointer.
            ctx.R4 = ctx.R0;
            ctx.R3 = 0;
            ctx.R5 = 0x0203B490;
            ctx.R2 = 0;
            bool slotFound = false;
            do
            {
                Scheduler.Cycles = Scheduler.Cycles + 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // The base pointer is read again on every pass, so each test uses the pointer
                // stored at that moment.
                ctx.R0 = Word(ctx.R5, 0x1C011C01);
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R1 = ctx.R0;
                // R1 is the current slot's address (base + offset + 0x50) and becomes the copy
                // destination if the slot is empty.
                ctx.R1 = ctx.R1 + 0x50;
                ctx.R0 = Memory.Read8(ctx.R1, 0xD109D109);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles = Scheduler.Cycles + 2 + CPUTiming.ROMFetch(2, 0, 1, 3, 1);
                    {
                        // ADDS R0, R4, #0 makes R0 the source cursor; C and V come out clear.
                        uint NF0_dx182 = ctx.R4;
                        uint NF1_dx182 = 0x0;
                        uint NF2_dx182 = NF0_dx182 + NF1_dx182;
                        ctx.C = (NF2_dx182 & ~NF0_dx182) >>> 31 != 0;
                        ctx.V = (~(NF0_dx182 ^ NF1_dx182) & (NF0_dx182 ^ NF2_dx182)) >>> 31 != 0;
                        ctx.R0 = NF2_dx182;
                    };
                    uint EA_dx389 = ctx.R0;
                    // Two LDMIA/STMIA pairs move 12 and then 8 bytes, 20 in all, advancing both
                    // cursors as write-back would. R2, R3 and R4 serve as scratch, and R4 is
                    // restored from the stack in the epilogue.
                    ctx.R2 = Memory.Read32(EA_dx389, 0xC80CC80C);
                    ctx.R3 = Memory.Read32(EA_dx389 + 4, 0xC80CC80C);
                    ctx.R4 = Memory.Read32(EA_dx389 + 8, 0xC80CC80C);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(EA_dx389, 3);
                    ctx.R0 = ctx.R0 + 12;
                    uint EA_dx400 = ctx.R1;
                    Memory.Write32(EA_dx400, ctx.R2);
                    Memory.Write32(EA_dx400 + 4, ctx.R3);
                    Memory.Write32(EA_dx400 + 8, ctx.R4);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(EA_dx400, 3);
                    ctx.R1 = ctx.R1 + 12;
                    uint EA_dx405 = ctx.R0;
                    ctx.R2 = Memory.Read32(EA_dx405, 0x20002000);
                    ctx.R3 = Memory.Read32(EA_dx405 + 4, 0x20002000);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(EA_dx405, 2);
                    ctx.R0 = ctx.R0 + 8;
                    uint EA_dx414 = ctx.R1;
                    Memory.Write32(EA_dx414, ctx.R2);
                    Memory.Write32(EA_dx414 + 4, ctx.R3);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(EA_dx414, 2);
                    ctx.R1 = ctx.R1 + 8;
                    {
                        // R0 = 0 reports that the entry was placed; the break skips the failure
                        // value below.
                        uint NF = 0x0;
                        ctx.N = NF < 0;
                        ctx.Z = NF == 0;
                        ctx.R0 = NF;
                    }
                    Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    slotFound = true;
                    break;
                }
                else
                {
                    Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Offset and counter advance together: after slot 7 (offset 0x8C) is found
                    // occupied, R3 becomes 8, the less-or-equal test fails, and the loop exits
                    // with slotFound still false.
                    ctx.R2 = ctx.R2 + 0x14;
                    ctx.R3 = ctx.R3 + 1;
                    {
                        uint NF0_dx183 = ctx.R3;
                        uint NF1_dx183 = 0x7;
                        uint NF2_dx183 = NF0_dx183 - NF1_dx183;
                        ctx.N = (NF2_dx183 & 0x80000000) != 0;
                        ctx.Z = NF2_dx183 == 0;
                        ctx.C = NF0_dx183 >= NF1_dx183;
                        ctx.V = (((NF0_dx183 ^ NF1_dx183) & (NF0_dx183 ^ NF2_dx183)) & 0x80000000) != 0;
                    };
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            while (true)
            ;
            // Reached only when all eight slots were occupied; R0 = 1 signals failure.
            if (!slotFound)
            {
                Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                {
                    uint NF = 0x1;
                    ctx.N = NF < 0;
                    ctx.Z = NF == 0;
                    ctx.R0 = NF;
                }
            }
            Scheduler.Cycles = Scheduler.Cycles + 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint sp_cx394 = ctx.R13;
            uint EA_dx392 = sp_cx394;
            // Restores R4 and R5, then pops the return address into R1.
            ctx.R4 = Memory.Read32(EA_dx392, 0x47084708);
            ctx.R5 = Memory.Read32(EA_dx392 + 4, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(EA_dx392, 2);
            ctx.R13 = sp_cx394 + 8;
            uint sp_cx405 = ctx.R13;
            uint EA_dx403 = sp_cx405;
            ctx.R1 = Memory.Read32(EA_dx403, 0x06000600);
            ctx.R13 = sp_cx405 + 4;
            uint NEXT_PC = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(NEXT_PC, (NEXT_PC & 0x1) != 0);

            if ((NEXT_PC & ~1u) != RET_ADDR)
            {
                // The same single-compare window test, here over 58 bytes.
                if ((NEXT_PC & ~1u) - 134833466 < 58)
                {
                    throw Recomp.JumpError("sub_8096538", 134833522,
                        NEXT_PC);
                }
                Recomp.IndirectJump(ctx, NEXT_PC);
            }
        }
        /// <summary>
        /// Returns in R0 the address of the slot whose index is R0's low byte: the base pointer
        /// plus index * 20 plus 0x50. It stores nothing on the stack and returns through R14
        /// directly.
        /// </summary>
        public static void GetPelipperBoardSlotInfo(RecompContext ctx)
        {
            uint RET_ADDR = ctx.R14 & ~1u;
            Scheduler.Cycles = Scheduler.Cycles + 2 + CPUTiming.ROMFetch(7, 1, 2, 0, 2); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            ctx.R2 = 0x0203B490;
            // index * 20 is built as ((index << 2) + index) << 2; for index 2 that is (8 + 2) << 2
            // = 40, and adding 0x50 gives offset 0x78.
            ctx.R1 = ctx.R0 << 2;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 << 2;
            ctx.R1 = ctx.R1 + 0x50;
            ctx.R0 = Word(ctx.R2, 0x47704770);
            {
                // ADDS sets all four flags from base + offset, with C as the unsigned carry out;
                // R0 receives the slot address.
                uint NF0_dx201 = ctx.R0;
                uint NF1_dx201 = ctx.R1;
                uint NF2_dx201 = NF0_dx201 + NF1_dx201;
                ctx.N = (NF2_dx201 & 0x80000000) != 0;
                ctx.Z = NF2_dx201 == 0;
                ctx.C = NF2_dx201 < NF0_dx201;
                ctx.V = (~(NF0_dx201 ^ NF1_dx201) & (NF0_dx201 ^ NF2_dx201)) >>> 31 != 0;
                ctx.R0 = NF2_dx201;
            };
            // The return target is R14 as it stood at entry, since this routine never pops.
            uint NEXT_PC = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(NEXT_PC, (NEXT_PC & 0x1) != 0);

            if ((NEXT_PC & ~1u) != RET_ADDR)
            {
                if ((NEXT_PC & ~1u) - 134833526 < 22)
                {
                    throw Recomp.JumpError("GetPelipperBoardSlotInfo", 134833542,
                        NEXT_PC);
                }
                Recomp.IndirectJump(ctx, NEXT_PC);
            }
        }
        /// <summary>
        /// Returns 1 in R0 when the first byte of the slot indexed by R0's low byte is zero,
        /// otherwise 0. The slot address is computed as in GetPelipperBoardSlotInfo.
        /// </summary>
        public static void IsPelipperBoardSlotEmpty(RecompContext ctx)
        {
            uint RET_ADDR = ctx.R14 & ~1u;
            Scheduler.Cycles = Scheduler.Cycles + 3 + CPUTiming.ROMFetch(7, 2, 3, 1, 2); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp_cx345 = ctx.R13;
            Memory.Write32(sp_cx345 - 4, ctx.R14);
            ctx.R13 = sp_cx345 - 4;
            // Masking to the low byte means an index of 0x107 reads slot 7.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            ctx.R1 = 0x0203B490;
            ctx.R2 = Word(ctx.R1, 0x18091809);
            // Example: index 5 gives ((5 << 2) + 5) << 2 = 100, so the byte read is at base + 100
            // + 0x50, which is base + 0xB4.
            ctx.R1 = ctx.R0 << 2;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 << 2;
            ctx.R2 = ctx.R2 + ctx.R1;
            ctx.R2 = ctx.R2 + 0x50;
            ctx.R0 = Memory.Read8(ctx.R2, 0xD004D004);
            {
                // CMP R0, #0: Z marks a zero first byte, C is always set, and V stays clear.
                uint NF0_dx213 = ctx.R0;
                uint NF1_dx213 = 0x0;
                uint NF2_dx213 = NF0_dx213 - NF1_dx213;
                ctx.Z = NF2_dx213 == 0;
                ctx.C = NF0_dx213 >= NF1_dx213;
                ctx.V = (((NF0_dx213 ^ NF1_dx213) & (NF0_dx213 ^ NF2_dx213)) & 0x80000000) != 0;
            };
            // A zero first byte marks the slot empty and yields 1; ResetPelipperBoardSlot stores
            // exactly that zero.
            if (ctx.Z)
            {
                Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                {
                    uint NF = 0x1;
                    ctx.N = NF < 0;
                    ctx.Z = NF == 0;
                    ctx.R0 = NF;
                }
            }
            else
            {
                // A nonzero first byte yields 0, which CountFilledPelipperBoardSlots counts as a
                // filled slot.
                Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint NF = 0x0;
                    ctx.N = NF < 0;
                    ctx.Z = NF == 0;
                    ctx.R0 = NF;
                }
                Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint sp_cx379 = ctx.R13;
            uint EA_dx377 = sp_cx379;
            ctx.R1 = Memory.Read32(EA_dx377, 0x0);
            ctx.R13 = sp_cx379 + 4;
            uint NEXT_PC = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(NEXT_PC, (NEXT_PC & 0x1) != 0);

            if ((NEXT_PC & ~1u) != RET_ADDR)
            {
                if ((NEXT_PC & ~1u) - 134833550 < 40)
                {
                    throw Recomp.JumpError("IsPelipperBoardSlotEmpty", 134833588,
                        NEXT_PC);
                }
                Recomp.IndirectJump(ctx, NEXT_PC);
            }
        }
        /// <summary>
        /// Writes 0 to bytes 0, 5 and 0x11 of the slot indexed by R0's low byte and 0x63 to byte 4,
        /// leaving the rest of the 20-byte slot unchanged. Afterwards IsPelipperBoardSlotEmpty
        /// reports that slot as empty.
        /// </summary>
        public static void ResetPelipperBoardSlot(RecompContext ctx)
        {
            uint RET_ADDR = ctx.R14 & ~1u;
            Scheduler.Cycles = Scheduler.Cycles + 7 + CPUTiming.ROMFetch(11, 6, 6, 6, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp_cx346 = ctx.R13;
            uint EA_dx371 = sp_cx346 - 8;
            Memory.Write32(EA_dx371, ctx.R4);
            Memory.Write32(EA_dx371 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(EA_dx371, 2);
            ctx.R13 = sp_cx346 - 8;
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            // R4 holds the fixed address, so the base pointer is re-read before each store, and R2
            // keeps index * 20 for all four stores.
            ctx.R4 = 0x0203B490;
            ctx.R1 = Word(ctx.R4, 0x18121812);
            ctx.R2 = ctx.R0 << 2;
            ctx.R2 = ctx.R2 + ctx.R0;
            ctx.R2 = ctx.R2 << 2;
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R1 = ctx.R1 + 0x50;
            // R3 = 0 is the value reused for the three zero stores.
            ctx.R3 = 0;
            Memory.Write8(ctx.R1, (byte)ctx.R3);
            ctx.R0 = Word(ctx.R4, 0x30543054);
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = ctx.R0 + 0x54;
            // Byte 4 of the slot receives 0x63, the only nonzero value stored.
            ctx.R1 = 0x63;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Word(ctx.R4, 0x30553055);
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = ctx.R0 + 0x55;
            Memory.Write8(ctx.R0, (byte)ctx.R3);
            ctx.R0 = Word(ctx.R4, 0x30613061);
            ctx.R0 = ctx.R0 + ctx.R2;
            {
                // ADDS forms the address of slot byte 0x11; the flags it sets are not read
                // afterwards in this routine.
                uint NF0_dx243 = ctx.R0;
                uint NF1_dx243 = 0x61;
                uint NF2_dx243 = NF0_dx243 + NF1_dx243;
                ctx.N = (NF2_dx243 & 0x80000000) != 0;
                ctx.Z = NF2_dx243 == 0;
                ctx.C = NF2_dx243 < NF0_dx243;
                ctx.V = (~(NF0_dx243 ^ NF1_dx243) & (NF0_dx243 ^ NF2_dx243)) >>> 31 != 0;
                ctx.R0 = NF2_dx243;
            };
            Memory.Write8(ctx.R0, (byte)ctx.R3);
            uint sp_cx384 = ctx.R13;
            uint EA_dx382 = sp_cx384;
            // Pops R4 and then the return address into R0, as POP {R4} then POP {R0}, so R0 holds
            // the return address when control leaves.
            ctx.R4 = Memory.Read32(EA_dx382, 0x47004700);
            ctx.R13 = sp_cx384 + 4;
            uint sp_cx390 = ctx.R13;
            uint EA_dx388 = sp_cx390;
            ctx.R0 = Memory.Read32(EA_dx388, 0xB490B490);
            ctx.R13 = sp_cx390 + 4;
            uint NEXT_PC = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(NEXT_PC, (NEXT_PC & 0x1) != 0);

            if ((NEXT_PC & ~1u) != RET_ADDR)
            {
                // The same single-compare window test, here over 58 bytes.
                if ((NEXT_PC & ~1u) - 134833594 < 58)
                {
                    throw Recomp.JumpError("ResetPelipperBoardSlot", 134833646,
                        NEXT_PC);
                }
                Recomp.IndirectJump(ctx, NEXT_PC);
            }
        }
    }
}
