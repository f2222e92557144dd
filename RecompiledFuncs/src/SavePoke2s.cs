/*
 * Serializes four records, spaced 100 bytes apart, into a bit stream by replaying a Thumb routine
 * over the emulated registers, stack and cycle counter. It saves R4–R7 and the return address,
 * reserves a 20-byte frame whose start holds bit-writer state, and sets up that writer through
 * InitBitWriter using the caller's R0 and R1. Each loop pass finds one record from a pointer
 * stored at 0x0203B45C, then emits its fields in a fixed order through WriteBits and several
 * field-specific writers, all sharing the writer state at SP. FinishBitSerializer then closes the
 * stream, the word at SP+8 becomes the result in R0, and the saved registers are restored before
 * returning or jumping. Cycles are charged to Scheduler throughout, and pending events are handled
 * at entry and once per loop pass.
 */
namespace RecompiledFuncs;

using System;
using System.Runtime.CompilerServices;
using System.Numerics;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using AGBModern;
using LibRecomp;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Receives two values in R0 and R1, which reach InitBitWriter as R1 and R2 with R0
        /// pointing at the local frame; returns in R0 the word found at SP+8 after
        /// FinishBitSerializer.
        /// </summary>
        public static unsafe void SavePoke2s(RecompContext ctx)
        {
            {
                // Entry return address with the Thumb bit cleared, captured before any call
                // overwrites R14, so the final jump can tell a plain return to the caller from any
                // other target.
                var r14 = ctx.R14 & ~(uint)(1);
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                // Events are handled once the entry fetch cost pushes Cycles to NextEvent, before
                // any register or memory is changed.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                {
                    // Emulates push {r4-r7, lr}: the five words go below the incoming SP, lowest
                    // register at the lowest address, and SP itself is only lowered afterwards.
                    // SequentialSaving then takes back cycles for the sequential stores.
                    uint __sp = ctx.R13 - 20;
                    Memory.Write32(__sp + 0, ctx.R4);
                    Memory.Write32(__sp + 4, ctx.R5);
                    Memory.Write32(__sp + 8, ctx.R6);
                    Memory.Write32(__sp + 12, ctx.R7);
                    Memory.Write32(__sp + 16, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp, 5);
                }
                ctx.R13 -= 20;
                // Second 20-byte drop is the local frame: writer state from SP+0 (its word at SP+8
                // is the final result), a 0xFF byte at SP+16 and a 0 byte at SP+17.
                ctx.R13 -= 20;
                // Argument shuffle for InitBitWriter: the caller's R0 goes to R3 and then R1, the
                // caller's R1 goes to R2, and R0 becomes the frame address.
                ctx.R3 = ctx.R0;
                ctx.R2 = ctx.R1;
                ctx.R0 = ctx.R13;
                {
                // Flag-setting copy of R3 into R1; adding zero can never carry or overflow, so C
                // and V come out false and only N and Z depend on the value.
                uint __v0 = ctx.R3;
                uint __v1 = 0;
                uint __v2 = __v0 + __v1;
                    ctx.N = ((int)(__v2)) < 0;
                    ctx.Z = (__v2) == 0;
                    ctx.C = (__v2) < (__v0);
                    ctx.V = (((int)((__v0 ^ (__v2)) & (__v1 ^ (__v2)))) < 0);
                    ctx.R1 = (__v2);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Return address for the call, with bit 0 set for Thumb. After the call, during an
                // unwind, TryResumeAt with the even address decides whether execution continues
                // here; if it fails the method returns at once. Every call below follows this
                // pattern.
                ctx.R14 = 0x0808F165;
                Funcs.InitBitWriter(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F164U))
                {
                    return;
                }
                // R5 is the record index. Index, record pointer and the two constant-byte pointers
                // are kept in R4–R7, which callees preserve under the ARM procedure call standard,
                // just as this routine saved them at entry.
                ctx.R5 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
                ctx.R2 = ctx.R13 + 16;
                ctx.R0 = 255;
                // The 0xFF byte at SP+16 (address kept in R6) and the 0 byte at SP+17 (address
                // kept in R7) serve as sources for the 1-bit write in each pass.
                Memory.Write8(ctx.R2, (byte)ctx.R0);
                ctx.R1 = ctx.R13;
                ctx.R1 += 17;
                ctx.R0 = 0;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R6 = ctx.R2;
                ctx.R7 = ctx.R1;
                do
                {
                    // Each pass first charges its loop cost and handles events if the cycle budget
                    // has been reached.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 2, 3, 1, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    // Record address = word loaded from 0x0203B45C plus 36344 + index*100. For
                    // index 2: 2*100 = 200, 200 + 36344 = 36544 bytes past the loaded base. R4
                    // keeps this address for the whole pass.
                    ctx.R1 = 0x0203B45C;
                    ctx.R0 = 100;
                    // Multiply cost is charged from the multiplier operand in R0 before the
                    // product replaces it.
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                        ctx.R0 = ctx.R5 * ctx.R0;
                    ctx.R0 = ctx.R0;
                    ctx.R2 = 36344;
                    ctx.R0 += ctx.R2;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 0x46684668);
                    ctx.R4 = ctx.R1 + ctx.R0;
                    ctx.R0 = ctx.R13;
                    {
                // Flag-setting copy of the record address into R1; as with any add of zero, C and
                // V end up false.
                uint __v0 = ctx.R4;
                uint __v1 = 0;
                uint __v2 = __v0 + __v1;
                        ctx.C = (__v2) < (__v0);
                        ctx.V = (((int)((__v0 ^ (__v2)) & (__v1 ^ (__v2)))) < 0);
                        ctx.R1 = (__v2);
                    }
                    {
                // Bit count goes in R2. Every WriteBits call here gets SP in R0 and a source
                // address in R1; this first one writes 2 bits taken from the record start.
                uint __v0 = 2;
                        ctx.N = ((int)(__v0)) < 0;
                        ctx.Z = (__v0) == 0;
                        ctx.R2 = (__v0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F191;
                    Funcs.WriteBits(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F190U))
                    {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // The byte at record offset 2 picks which constant byte feeds the next 1-bit
                    // write. Zero leaves R1 = R7 (the 0 byte); any nonzero value switches R1 to R6
                    // (the 0xFF byte). The stream therefore records only whether that byte is
                    // zero, not its value.
                    ctx.R0 = Memory.Read8(ctx.R4 + 2, 0x28002800);
                    ctx.R1 = ctx.R7;
                    {
                uint __v0 = ctx.R0;
                uint __v1 = 0;
                uint __v2 = __v0 - __v1;
                        ctx.Z = (__v2) == 0;
                        ctx.C = (__v0) >= (__v1);
                        ctx.V = (((int)((__v0 ^ __v1) & (__v0 ^ (__v2)))) < 0);
                    }
                    // Taken and untaken paths charge different fetch costs, matching the branch
                    // outcome.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        {
                // Nonzero case: flag-setting copy of R6, the 0xFF byte's address, into R1.
                uint __v0 = ctx.R6;
                uint __v1 = 0;
                uint __v2 = __v0 + __v1;
                            ctx.C = (__v2) < (__v0);
                            ctx.V = (((int)((__v0 ^ (__v2)) & (__v1 ^ (__v2)))) < 0);
                            ctx.R1 = (__v2);
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R13;
                    {
                // Width of 1 bit for the flag chosen above.
                uint __v0 = 1;
                        ctx.N = ((int)(__v0)) < 0;
                        ctx.Z = (__v0) == 0;
                        ctx.R2 = (__v0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F1A3;
                    Funcs.WriteBits(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F1A2U))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    {
                // Remaining fields go out in ascending record offset, and this call order is the
                // stream layout. Widths for WriteBits are offset 3 (7 bits), 8 (10), 10 (16), 12
                // (16), 14 (9), 16 (10), 18 (10), 20–23 (8 each), 24 (24), 76 (24), 80 (4) and 88
                // (80). Offsets 4, 28, 64, 68, 72 and 84 use dedicated writers.
                uint __v0 = ctx.R4;
                uint __v1 = 3;
                uint __v2 = __v0 + __v1;
                        ctx.C = (__v2) < (__v0);
                        ctx.V = (((int)((__v0 ^ (__v2)) & (__v1 ^ (__v2)))) < 0);
                        ctx.R1 = (__v2);
                    }
                    ctx.R0 = ctx.R13;
                    {
                uint __v0 = 7;
                        ctx.N = ((int)(__v0)) < 0;
                        ctx.Z = (__v0) == 0;
                        ctx.R2 = (__v0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F1AD;
                    Funcs.WriteBits(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F1ACU))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    {
                // Source for WriteDungeonLocationBits is record offset 4; only R0 and R1 are set
                // for this call, and the next field starts at offset 8.
                uint __v0 = ctx.R4;
                uint __v1 = 4;
                uint __v2 = __v0 + __v1;
                        ctx.N = ((int)(__v2)) < 0;
                        ctx.Z = (__v2) == 0;
                        ctx.C = (__v2) < (__v0);
                        ctx.V = (((int)((__v0 ^ (__v2)) & (__v1 ^ (__v2)))) < 0);
                        ctx.R1 = (__v2);
                    }
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F1B5;
                    // Swapping or dropping any call from here to the end of the pass would shift
                    // every later field in the stream.
                    Funcs.WriteDungeonLocationBits(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F1B4U))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R1 = ctx.R4;
                    {
                uint __v0 = ctx.R1;
                uint __v1 = 8;
                uint __v2 = __v0 + __v1;
                        ctx.C = (__v2) < (__v0);
                        ctx.V = (((int)((__v0 ^ (__v2)) & (__v1 ^ (__v2)))) < 0);
                        ctx.R1 = (__v2);
                    }
                    ctx.R0 = ctx.R13;
                    {
                uint __v0 = 10;
                        ctx.N = ((int)(__v0)) < 0;
                        ctx.Z = (__v0) == 0;
                        ctx.R2 = (__v0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F1C1;
                    Funcs.WriteBits(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F1C0U))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R1 = ctx.R4;
                    {
                uint __v0 = ctx.R1;
                uint __v1 = 10;
                uint __v2 = __v0 + __v1;
                        ctx.C = (__v2) < (__v0);
                        ctx.V = (((int)((__v0 ^ (__v2)) & (__v1 ^ (__v2)))) < 0);
                        ctx.R1 = (__v2);
                    }
                    ctx.R0 = ctx.R13;
                    {
                uint __v0 = 16;
                        ctx.N = ((int)(__v0)) < 0;
                        ctx.Z = (__v0) == 0;
                        ctx.R2 = (__v0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F1CD;
                    Funcs.WriteBits(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F1CCU))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R1 = ctx.R4;
                    {
                uint __v0 = ctx.R1;
                uint __v1 = 12;
                uint __v2 = __v0 + __v1;
                        ctx.C = (__v2) < (__v0);
                        ctx.V = (((int)((__v0 ^ (__v2)) & (__v1 ^ (__v2)))) < 0);
                        ctx.R1 = (__v2);
                    }
                    ctx.R0 = ctx.R13;
                    {
                uint __v0 = 16;
                        ctx.N = ((int)(__v0)) < 0;
                        ctx.Z = (__v0) == 0;
                        ctx.R2 = (__v0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F1D9;
                    Funcs.WriteBits(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F1D8U))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R1 = ctx.R4;
                    {
                uint __v0 = ctx.R1;
                uint __v1 = 14;
                uint __v2 = __v0 + __v1;
                        ctx.C = (__v2) < (__v0);
                        ctx.V = (((int)((__v0 ^ (__v2)) & (__v1 ^ (__v2)))) < 0);
                        ctx.R1 = (__v2);
                    }
                    ctx.R0 = ctx.R13;
                    {
                uint __v0 = 9;
                        ctx.N = ((int)(__v0)) < 0;
                        ctx.Z = (__v0) == 0;
                        ctx.R2 = (__v0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F1E5;
                    Funcs.WriteBits(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F1E4U))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R1 = ctx.R4;
                    {
                uint __v0 = ctx.R1;
                uint __v1 = 16;
                uint __v2 = __v0 + __v1;
                        ctx.C = (__v2) < (__v0);
                        ctx.V = (((int)((__v0 ^ (__v2)) & (__v1 ^ (__v2)))) < 0);
                        ctx.R1 = (__v2);
                    }
                    ctx.R0 = ctx.R13;
                    {
                uint __v0 = 10;
                        ctx.N = ((int)(__v0)) < 0;
                        ctx.Z = (__v0) == 0;
                        ctx.R2 = (__v0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F1F1;
                    Funcs.WriteBits(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F1F0U))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R1 = ctx.R4;
                    {
                uint __v0 = ctx.R1;
                uint __v1 = 18;
                uint __v2 = __v0 + __v1;
                        ctx.C = (__v2) < (__v0);
                        ctx.V = (((int)((__v0 ^ (__v2)) & (__v1 ^ (__v2)))) < 0);
                        ctx.R1 = (__v2);
                    }
                    ctx.R0 = ctx.R13;
                    {
                uint __v0 = 10;
                        ctx.N = ((int)(__v0)) < 0;
                        ctx.Z = (__v0) == 0;
                        ctx.R2 = (__v0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F1FD;
                    Funcs.WriteBits(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F1FCU))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R1 = ctx.R4;
                    {
                uint __v0 = ctx.R1;
                uint __v1 = 20;
                uint __v2 = __v0 + __v1;
                        ctx.C = (__v2) < (__v0);
                        ctx.V = (((int)((__v0 ^ (__v2)) & (__v1 ^ (__v2)))) < 0);
                        ctx.R1 = (__v2);
                    }
                    ctx.R0 = ctx.R13;
                    {
                uint __v0 = 8;
                        ctx.N = ((int)(__v0)) < 0;
                        ctx.Z = (__v0) == 0;
                        ctx.R2 = (__v0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F209;
                    Funcs.WriteBits(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F208U))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R1 = ctx.R4;
                    {
                uint __v0 = ctx.R1;
                uint __v1 = 21;
                uint __v2 = __v0 + __v1;
                        ctx.C = (__v2) < (__v0);
                        ctx.V = (((int)((__v0 ^ (__v2)) & (__v1 ^ (__v2)))) < 0);
                        ctx.R1 = (__v2);
                    }
                    ctx.R0 = ctx.R13;
                    {
                uint __v0 = 8;
                        ctx.N = ((int)(__v0)) < 0;
                        ctx.Z = (__v0) == 0;
                        ctx.R2 = (__v0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F215;
                    Funcs.WriteBits(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F214U))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R1 = ctx.R4;
                    {
                uint __v0 = ctx.R1;
                uint __v1 = 22;
                uint __v2 = __v0 + __v1;
                        ctx.C = (__v2) < (__v0);
                        ctx.V = (((int)((__v0 ^ (__v2)) & (__v1 ^ (__v2)))) < 0);
                        ctx.R1 = (__v2);
                    }
                    ctx.R0 = ctx.R13;
                    {
                uint __v0 = 8;
                        ctx.N = ((int)(__v0)) < 0;
                        ctx.Z = (__v0) == 0;
                        ctx.R2 = (__v0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F221;
                    Funcs.WriteBits(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F220U))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R1 = ctx.R4;
                    {
                uint __v0 = ctx.R1;
                uint __v1 = 23;
                uint __v2 = __v0 + __v1;
                        ctx.C = (__v2) < (__v0);
                        ctx.V = (((int)((__v0 ^ (__v2)) & (__v1 ^ (__v2)))) < 0);
                        ctx.R1 = (__v2);
                    }
                    ctx.R0 = ctx.R13;
                    {
                uint __v0 = 8;
                        ctx.N = ((int)(__v0)) < 0;
                        ctx.Z = (__v0) == 0;
                        ctx.R2 = (__v0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F22D;
                    Funcs.WriteBits(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F22CU))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R1 = ctx.R4;
                    {
                uint __v0 = ctx.R1;
                uint __v1 = 24;
                uint __v2 = __v0 + __v1;
                        ctx.C = (__v2) < (__v0);
                        ctx.V = (((int)((__v0 ^ (__v2)) & (__v1 ^ (__v2)))) < 0);
                        ctx.R1 = (__v2);
                    }
                    ctx.R0 = ctx.R13;
                    {
                // 24-bit field at offset 24; the next source address is offset 28, so it spans at
                // most four bytes.
                uint __v0 = 24;
                        ctx.N = ((int)(__v0)) < 0;
                        ctx.Z = (__v0) == 0;
                        ctx.R2 = (__v0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F239;
                    Funcs.WriteBits(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F238U))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R1 = ctx.R4;
                    {
                uint __v0 = ctx.R1;
                uint __v1 = 28;
                uint __v2 = __v0 + __v1;
                        ctx.N = ((int)(__v2)) < 0;
                        ctx.Z = (__v2) == 0;
                        ctx.C = (__v2) < (__v0);
                        ctx.V = (((int)((__v0 ^ (__v2)) & (__v1 ^ (__v2)))) < 0);
                        ctx.R1 = (__v2);
                    }
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F243;
                    Funcs.WritePoke2MovesBits(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F242U))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R1 = ctx.R4;
                    {
                // Source for WritePoke2MovesBits is offset 28; the next field starts at 64,
                // leaving 36 bytes for this writer.
                uint __v0 = ctx.R1;
                uint __v1 = 64;
                uint __v2 = __v0 + __v1;
                        ctx.N = ((int)(__v2)) < 0;
                        ctx.Z = (__v2) == 0;
                        ctx.C = (__v2) < (__v0);
                        ctx.V = (((int)((__v0 ^ (__v2)) & (__v1 ^ (__v2)))) < 0);
                        ctx.R1 = (__v2);
                    }
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F24D;
                    Funcs.WriteItemSlotBits(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F24CU))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R1 = ctx.R4;
                    {
                // Source for WriteItemSlotBits is offset 64.
                uint __v0 = ctx.R1;
                uint __v1 = 68;
                uint __v2 = __v0 + __v1;
                        ctx.N = ((int)(__v2)) < 0;
                        ctx.Z = (__v2) == 0;
                        ctx.C = (__v2) < (__v0);
                        ctx.V = (((int)((__v0 ^ (__v2)) & (__v1 ^ (__v2)))) < 0);
                        ctx.R1 = (__v2);
                    }
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F257;
                    Funcs.WriteBellyBits(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F256U))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R1 = ctx.R4;
                    {
                // WriteBellyBits is called twice, first at offset 68 and then here at 72, each
                // time with SP in R0.
                uint __v0 = ctx.R1;
                uint __v1 = 72;
                uint __v2 = __v0 + __v1;
                        ctx.N = ((int)(__v2)) < 0;
                        ctx.Z = (__v2) == 0;
                        ctx.C = (__v2) < (__v0);
                        ctx.V = (((int)((__v0 ^ (__v2)) & (__v1 ^ (__v2)))) < 0);
                        ctx.R1 = (__v2);
                    }
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F261;
                    Funcs.WriteBellyBits(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F260U))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R1 = ctx.R4;
                    {
                uint __v0 = ctx.R1;
                uint __v1 = 76;
                uint __v2 = __v0 + __v1;
                        ctx.C = (__v2) < (__v0);
                        ctx.V = (((int)((__v0 ^ (__v2)) & (__v1 ^ (__v2)))) < 0);
                        ctx.R1 = (__v2);
                    }
                    ctx.R0 = ctx.R13;
                    {
                uint __v0 = 24;
                        ctx.N = ((int)(__v0)) < 0;
                        ctx.Z = (__v0) == 0;
                        ctx.R2 = (__v0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F26D;
                    Funcs.WriteBits(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F26CU))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R1 = ctx.R4;
                    {
                uint __v0 = ctx.R1;
                uint __v1 = 80;
                uint __v2 = __v0 + __v1;
                        ctx.C = (__v2) < (__v0);
                        ctx.V = (((int)((__v0 ^ (__v2)) & (__v1 ^ (__v2)))) < 0);
                        ctx.R1 = (__v2);
                    }
                    ctx.R0 = ctx.R13;
                    {
                uint __v0 = 4;
                        ctx.N = ((int)(__v0)) < 0;
                        ctx.Z = (__v0) == 0;
                        ctx.R2 = (__v0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F279;
                    Funcs.WriteBits(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F278U))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R1 = ctx.R4;
                    {
                // Source for WriteHiddenPowerBits is offset 84.
                uint __v0 = ctx.R1;
                uint __v1 = 84;
                uint __v2 = __v0 + __v1;
                        ctx.N = ((int)(__v2)) < 0;
                        ctx.Z = (__v2) == 0;
                        ctx.C = (__v2) < (__v0);
                        ctx.V = (((int)((__v0 ^ (__v2)) & (__v1 ^ (__v2)))) < 0);
                        ctx.R1 = (__v2);
                    }
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F283;
                    Funcs.WriteHiddenPowerBits(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F282U))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R1 = ctx.R4;
                    {
                uint __v0 = ctx.R1;
                uint __v1 = 88;
                uint __v2 = __v0 + __v1;
                        ctx.C = (__v2) < (__v0);
                        ctx.V = (((int)((__v0 ^ (__v2)) & (__v1 ^ (__v2)))) < 0);
                        ctx.R1 = (__v2);
                    }
                    ctx.R0 = ctx.R13;
                    {
                // Widest field: 80 bits starting at offset 88, i.e. ten bytes ending at offset 97,
                // just inside the 100-byte stride.
                uint __v0 = 80;
                        ctx.N = ((int)(__v0)) < 0;
                        ctx.Z = (__v0) == 0;
                        ctx.R2 = (__v0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F28F;
                    Funcs.WriteBits(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F28EU))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Loop exits on signed greater-than (Z clear and N equal to V) after the index
                    // passes 3. After pass 3, R5 = 4: 4 − 3 = 1 gives Z = 0, N = 0, V = 0, so it
                    // exits. After pass 2, R5 = 3 sets Z, so it loops again. Indices 0–3 run, four
                    // records in all.
                    ctx.R5 += 1;
                    {
                uint __v0 = ctx.R5;
                uint __v1 = 3;
                uint __v2 = __v0 - __v1;
                        ctx.N = ((int)(__v2)) < 0;
                        ctx.Z = (__v2) == 0;
                        ctx.C = (__v0) >= (__v1);
                        ctx.V = (((int)((__v0 ^ __v1) & (__v0 ^ (__v2)))) < 0);
                    }
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // Untaken exit branch plus the branch back to the loop top.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                while (true);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // All four records have been written when FinishBitSerializer gets the shared
                // writer at SP.
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808F29D;
                Funcs.FinishBitSerializer(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F29CU))
                {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
                // Result word is read from the writer state before the frame is released, since
                // after that the stack area no longer belongs to this routine.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 8, 0xBCF0BCF0);
                // Frees the 20-byte local frame, so SP points at the saved R4–R7 words in push
                // order.
                ctx.R13 += 20;
                {
                    uint __sp = ctx.R13;
                    ctx.R4 = Memory.Read32(__sp + 0, 0x47084708);
                    ctx.R5 = Memory.Read32(__sp + 4, 0x47084708);
                    ctx.R6 = Memory.Read32(__sp + 8, 0x47084708);
                    ctx.R7 = Memory.Read32(__sp + 12, 0x47084708);
                    // Four sequential loads are credited here; the return address is read
                    // separately below.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp, 4);
                }
                ctx.R13 += 16;
                // Saved return address is popped into R1 instead of the PC, so the exit becomes an
                // indirect jump through R1.
                ctx.R1 = Memory.Read32(ctx.R13 + 0, 0);
                ctx.R13 += 4;
                {
                    var r15 = ctx.R1;
                    // Jump cost depends on whether bit 0 of the target is set, which selects Thumb
                    // state.
                    Scheduler.Cycles += CPUTiming.JumpCycles(r15, (r15 & 1) != 0);
                    // If the target equals the return address captured at entry, the method simply
                    // returns to its C# caller.
                    if ((r15 & ~(uint)(1)) != r14)
                    {
                        // Unsigned subtraction: targets below 0x0808F156 wrap to huge values and
                        // fail the test, so only addresses in the 346 bytes starting there throw.
                        // For example, 0x0808F200 gives 170, which is below 346 and throws. All
                        // other targets go through IndirectJump.
                        if ((r15 & ~(uint)(1)) - 0x0808F156 < 346)
                        {
                            throw LibRecomp.Recomp.JumpError("SavePoke2s", 0x0808F2A4, r15);
                        }
                        LibRecomp.Recomp.IndirectJump(ctx, r15);
                    }
                }
            }
        }
    }
}
