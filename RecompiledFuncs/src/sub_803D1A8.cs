/*
 * Two routines run over an emulated ARM register context (RecompContext), adding each instruction
 * block's cost to the shared Cycles counter and handling scheduler events whenever Cycles reaches
 * NextEvent. sub_803D1A8 unpacks count 5-bit values from a packed source into a stack buffer using
 * InitBitReader, ReadBits and FinishBitSerializer. It then maps each value through sub_803D100 and
 * writes the resulting bytes to a destination. sub_803D204 copies 54 input bytes to the stack,
 * reorders them through a byte table in memory and hands them to sub_803D110. It then checks an
 * additive checksum over 33 bytes; only on a match does it decode those bytes with the bit reader
 * and sub_8095774, returning 1 or 0 in R0. Both keep the stack pointer in R13 and leave through a
 * popped return address: they return normally when it matches the caller's R14, and otherwise
 * dispatch through IndirectJump.
 */
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Recomp;

#pragma warning disable CS0109 // Member does not hide an accessible member; new keyword is not required

namespace RecompiledFuncs {
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Inputs: R0 is the destination byte pointer (kept in R7), R1 is the packed source, passed
        /// unchanged to InitBitReader, and R2 is the value count (kept in R5). A count of zero or
        /// less skips both loops, so only the bit reader setup and teardown run.
        /// </summary>
        public static void sub_803D1A8(RecompContext ctx) {
            // ret is the caller's return address with the Thumb bit cleared. The epilogue compares
            // the popped address against it to choose between a plain return and an indirect jump.
            uint ret = ctx.R14 & ~1U;
            // Each instruction block adds its fetch cost to Cycles before it runs. Once Cycles
            // reaches NextEvent, pending scheduler events are handled before execution continues.
            Cycles += ROMFetch(7, 1, 1, 0, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            // Pushes R4-R7 and R14 as five consecutive words below the stack pointer, lowest
            // register at the lowest address, so the epilogue can pop them back in the same order.
            uint _ptr = sp - 20U;
            Write32(_ptr, (uint)ctx.R4);
            Write32(_ptr + 4, (uint)ctx.R5);
            Write32(_ptr + 8, (uint)ctx.R6);
            Write32(_ptr + 12, (uint)ctx.R7);
            Write32(_ptr + 16, (uint)ctx.R14);
            // Cycles is reduced by SequentialSaving for the five-word burst, as with every
            // multi-register transfer in this file.
            Cycles -= SequentialSaving(_ptr, 5);
            ctx.R13 -= 20U;
            // Reserves a 72-byte local frame. The bit reader state is passed at its base (sp), and
            // the unpacked values are stored from sp+16 upward.
            ctx.R13 -= 72U;
            ctx.R7 = ctx.R0;
            ctx.R5 = ctx.R2;
            // R2 becomes 5*count+5, the number of bits to cover; the steps below turn it into a
            // byte count. Example: count 4 gives 25.
            ctx.R0 = ctx.R5 << 2;
            ctx.R0 += ctx.R5;
            ctx.R2 = ctx.R0 + 5U;
            {
                // Signed test of R2 against zero. N==V holds when R2 >= 0, so the +7 bias is added
                // only to negative totals, which makes the shift below a round-toward-zero
                // division by 8.
                uint lhs = unchecked((uint)ctx.R2);
                uint rhs = 0U;
                uint res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.V = (int)(((lhs ^ rhs) & (lhs ^ res))) < 0;
            }
            if (ctx.N == ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                {
                    uint lhs = unchecked((uint)ctx.R2);
                    uint rhs = 7U;
                    uint res = lhs + rhs;
                    ctx.V = (int)(((lhs ^ res) & (rhs ^ res))) < 0;
                    ctx.R2 = res;
                }
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            {
                // The arithmetic shift right by 3 divides by 8: for count 4, 25 >> 3 = 3 bytes. C
                // takes the last bit shifted out, bit 2 of the input.
                uint result = unchecked((uint)((int)ctx.R2 >> 3));
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = (ctx.R2 & (1U << 2)) != 0;
                ctx.R2 = result;
            }
            // InitBitReader receives R0 = the frame base as reader state, R1 = the source pointer
            // untouched since entry, and R2 = the byte length computed above.
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 holds an odd resume address, and TryResumeAt is given that value minus one. If
            // an unwind is in progress and cannot resume here, the method returns at once and
            // skips everything after, including the epilogue.
            ctx.R14 = 134468037U;
            Funcs.InitBitReader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134468036U)) {
                return;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // First loop: R4 counts up from 0 while R4 < count (signed). The entry test skips the
            // loop entirely when count <= 0.
            ctx.R4 = 0U;
            {
                uint lhs = unchecked((uint)ctx.R4);
                uint rhs = unchecked((uint)ctx.R5);
                uint res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)(((lhs ^ rhs) & (lhs ^ res))) < 0;
            }
            if (ctx.N == ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                // R6 is the base of the per-value byte array, so value i is stored at sp+16+i.
                ctx.R6 = ctx.R13 + 16U;
                while (true) {
                    Cycles += ROMFetch(5, 0, 0, 0, 0);
                    if (Cycles >= NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    {
                        uint lhs = unchecked((uint)ctx.R6);
                        uint rhs = unchecked((uint)ctx.R4);
                        uint res = lhs + rhs;
                        ctx.C = res < lhs;
                        ctx.V = (int)(((lhs ^ res) & (rhs ^ res))) < 0;
                        // The ReadBits arguments are R1 = sp+16+i as the output slot, R0 = the
                        // frame base as the reader, and R2 = 5 bits per value.
                        ctx.R1 = res;
                    }
                    ctx.R0 = ctx.R13;
                    {
                        uint result = 5U;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.R2 = result;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134468055U;
                    Funcs.ReadBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134468054U)) {
                        return;
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // The increment comes before the signed compare with count, and N==V (R4 >=
                    // count) exits. For a positive count the body therefore runs exactly count
                    // times.
                    ctx.R4++;
                    {
                        uint lhs = unchecked((uint)ctx.R4);
                        uint rhs = unchecked((uint)ctx.R5);
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)(((lhs ^ rhs) & (lhs ^ res))) < 0;
                    }
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134468067U;
            // FinishBitSerializer is called on the same frame-base reader state once all values
            // have been read.
            Funcs.FinishBitSerializer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134468066U)) {
                return;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // The second loop walks i over 0..count-1 again, this time over the stored values.
            ctx.R4 = 0U;
            {
                uint lhs = unchecked((uint)ctx.R4);
                uint rhs = unchecked((uint)ctx.R5);
                uint res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)(((lhs ^ rhs) & (lhs ^ res))) < 0;
            }
            if (ctx.N == ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R6 = ctx.R13 + 16U;
                while (true) {
                    Cycles += 1 + ROMFetch(1, 0, 2, 0, 1);
                    if (Cycles >= NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    {
                        uint lhs = unchecked((uint)ctx.R6);
                        uint rhs = unchecked((uint)ctx.R4);
                        uint res = lhs + rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = res < lhs;
                        ctx.V = (int)(((lhs ^ res) & (rhs ^ res))) < 0;
                        ctx.R0 = res;
                    }
                    // R0 = byte i of the unpacked values. sub_803D100 maps it, and its R0 result
                    // is stored as one byte at the destination.
                    ctx.R0 = Read8(ctx.R0, 4287102855U);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134468083U;
                    Funcs.sub_803D100(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134468082U)) {
                        return;
                    }
                    Cycles += ROMFetch(3, 1, 1, 0, 0);
                    Write8(ctx.R7, (byte)ctx.R0);
                    // R7 advances in step with R4, so the destination receives count bytes in
                    // order.
                    ctx.R7 = ctx.R7 + 1U;
                    ctx.R4 = ctx.R4 + 1U;
                    {
                        uint lhs = unchecked((uint)ctx.R4);
                        uint rhs = unchecked((uint)ctx.R5);
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)(((lhs ^ rhs) & (lhs ^ res))) < 0;
                    }
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Epilogue: drop the 72-byte frame, pop R4-R7 from the words pushed in the prologue,
            // then pop the saved R14 into R0 and use it as the return target.
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 += 72U;
            sp = ctx.R13;
            _ptr = sp;
            ctx.R4 = Read32(_ptr, 1191200512U);
            ctx.R5 = Read32(_ptr + 4, 1191200512U);
            ctx.R6 = Read32(_ptr + 8, 1191200512U);
            ctx.R7 = Read32(_ptr + 12, 1191200512U);
            Cycles -= SequentialSaving(_ptr, 4);
            ctx.R13 = sp + 16;
            uint _lr = ctx.R13;
            uint _ptr2 = _lr;
            ctx.R0 = Read32(_ptr2, 3052451312U);
            ctx.R13 += 4U;
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1) != 0);
            // When the popped address, with its Thumb bit cleared, equals ret, control simply
            // falls out of the method. Otherwise, a target whose address minus 134468010 is below
            // 90 raises JumpError, and any other target goes through IndirectJump. Because the
            // subtraction is unsigned, targets below 134468010 wrap to large values and are
            // dispatched.
            if ((target & ~1U) != ret) {
                if ((target & ~1U) - 134468010U < 90) {
                    throw Recomp.JumpError("sub_803D1A8", 134468098U, target);
                }
                Recomp.IndirectJump(ctx, target);
                return;
            }
        }
        /// <summary>
        /// Inputs: R0 points to 54 source bytes, and R1 is an output pointer kept in R9 for
        /// sub_8095774. Returns R0 = 1 when the checksum matches and the decode step has run, and 0
        /// otherwise.
        /// </summary>
        public static void sub_803D204(RecompContext ctx) {
            uint ret = ctx.R14 & ~1U;
            Cycles += ROMFetch(11, 2, 2, 0, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            uint _ptr = sp - 20U;
            Write32(_ptr, (uint)ctx.R4);
            Write32(_ptr + 4, (uint)ctx.R5);
            Write32(_ptr + 8, (uint)ctx.R6);
            Write32(_ptr + 12, (uint)ctx.R7);
            Write32(_ptr + 16, (uint)ctx.R14);
            Cycles -= SequentialSaving(_ptr, 5);
            ctx.R13 -= 20U;
            // R8-R10 are saved by copying them into R5-R7 and pushing those three words below the
            // five-word push. The epilogue reverses this through R3-R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            sp = ctx.R13;
            _ptr = sp - 12U;
            Write32(_ptr, ctx.R5);
            Write32(_ptr + 4, ctx.R6);
            Write32(_ptr + 8, ctx.R7);
            Cycles -= SequentialSaving(_ptr, 3);
            ctx.R13 -= 12U;
            // 164-byte frame layout: sp+0 is passed to sub_803D110 as R1 and read afterwards,
            // sp+36 holds the reordered bytes, sp+92 the copied input, and sp+148 the bit reader
            // state.
            ctx.R13 -= 164U;
            ctx.R2 = ctx.R0;
            ctx.R9 = ctx.R1;
            ctx.R6 = 0U;
            // MemoryCopy8 is called with R0 = sp+92, R1 = the incoming source and R2 = 54. The
            // loop below reads the bytes at sp+92 through R8.
            ctx.R4 = ctx.R13 + 92U;
            ctx.R0 = ctx.R4;
            {
                uint lhs = unchecked((uint)ctx.R2);
                uint rhs = 0U;
                uint res = lhs + rhs;
                ctx.C = res < lhs;
                ctx.V = (int)(((lhs ^ res) & (rhs ^ res))) < 0;
                ctx.R1 = res;
            }
            {
                uint result = 54U;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R2 = result;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134468131U;
            Funcs.MemoryCopy8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134468130U)) {
                return;
            }
            Cycles += 1 + ROMFetch(5, 1, 1, 0, 1);
            ctx.R2 = 0U;
            ctx.R8 = ctx.R4;
            ctx.R5 = ctx.R13 + 36U;
            // R4 and R12 hold the fixed address of a byte table in memory. R10 = sp+36 is the
            // reordered output, and R8 = sp+92 is the copied input.
            ctx.R4 = 135218160;
            ctx.R12 = ctx.R4;
            ctx.R10 = ctx.R5;
            while (true) {
                Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // For each i in 0..53, R1 becomes the index to pick. It stays 0 when table[i] is
                // 0; otherwise the inner loop counts R1 up from 1 until it equals table[i],
                // stopping at 54 if no match comes first. Example: table[i] = 7 picks index 7, and
                // table[i] = 60 picks 54.
                ctx.R1 = 0;
                ctx.R3 = ctx.R12;
                ctx.R0 = ctx.R2 + ctx.R3;
                // R3 keeps i+1 so the loop index survives the inner search, which reuses R0, R1
                // and R7.
                ctx.R3 = ctx.R2 + 1;
                ctx.R0 = Read8(ctx.R0, 3490107398U);
                {
                    uint lhs = unchecked((uint)ctx.R1);
                    uint rhs = unchecked((uint)ctx.R0);
                    uint res = lhs - rhs;
                    ctx.Z = res == 0;
                }
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R2 + ctx.R4;
                    while (true) {
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        if (Cycles >= NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R1 = ctx.R1 + 1;
                        {
                            uint lhs = unchecked((uint)ctx.R1);
                            uint rhs = 53U;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0;
                            ctx.V = (int)(((lhs ^ rhs) & (lhs ^ res))) < 0;
                        }
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        // R0 stays at table+i throughout, so the same table byte is re-read on
                        // every inner iteration.
                        ctx.R7 = Read8(ctx.R0, 3522810361U);
                        {
                            uint lhs = unchecked((uint)ctx.R1);
                            uint rhs = unchecked((uint)ctx.R7);
                            uint res = lhs - rhs;
                            ctx.Z = res == 0;
                        }
                        if (ctx.Z) {
                            break;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Cycles += 1 + ROMFetch(5, 0, 1, 1, 1);
                // Writes the byte from sp+92+R1 to sp+36+i, so output i takes the input byte
                // selected by the table.
                ctx.R7 = ctx.R10;
                ctx.R0 = ctx.R7 + ctx.R2;
                ctx.R1 = ctx.R1 + ctx.R8;
                ctx.R1 = Read8(ctx.R1, 471473178U);
                Write8(ctx.R0, unchecked((byte)ctx.R1));
                // Advance i. The outer loop exits once i exceeds 53, so exactly 54 output bytes
                // are produced.
                ctx.R2 = ctx.R3;
                {
                    uint lhs = unchecked((uint)ctx.R2);
                    uint rhs = 53U;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.V = (int)(((lhs ^ rhs) & (lhs ^ res))) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            // sub_803D110 gets R0 = sp+36 (the reordered bytes), R1 = the frame base and R2 = 54.
            Cycles += ROMFetch(5, 0, 0, 0, 0);
            {
                uint lhs = unchecked((uint)ctx.R5);
                uint rhs = 0U;
                uint res = lhs + rhs;
                ctx.C = res < lhs;
                ctx.V = (int)(((lhs ^ res) & (rhs ^ res))) < 0;
                ctx.R0 = res;
            }
            ctx.R1 = ctx.R13;
            {
                uint result = 54U;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R2 = result;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134468197U;
            Funcs.sub_803D110(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134468196U)) {
                return;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result matters: shifting left by 24 leaves zero exactly
            // when that byte is 0, and a zero byte takes the return-0 path.
            ctx.R0 = ctx.R0 << 24;
            {
                uint lhs = unchecked((uint)ctx.R0);
                uint rhs = 0U;
                uint res = lhs - rhs;
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)(((lhs ^ rhs) & (lhs ^ res))) < 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                // Checksum over bytes 1..33 at the frame base: starting from R6 = 0, each step
                // sets R6 = (R6 + byte[k] + k) & 0xFF, with the shift pair keeping it to 8 bits.
                // Example: k=1 with byte 10 gives 11, then k=2 with byte 20 gives 33.
                ctx.R2 = 1U;
                while (true) {
                    Cycles += 1 + ROMFetch(8, 0, 1, 0, 1);
                    if (Cycles >= NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R1 = ctx.R13;
                    ctx.R0 = ctx.R1 + ctx.R2;
                    ctx.R0 = Read8(ctx.R0, 405805104U);
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R6 + ctx.R0;
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R6 = ctx.R0 >> 24;
                    // R2 is tested after the increment, so the last pass uses k = 33 and the loop
                    // leaves with R2 = 34.
                    ctx.R2 = ctx.R2 + 1U;
                    {
                        uint lhs = unchecked((uint)ctx.R2);
                        uint rhs = 33U;
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.V = (int)(((lhs ^ rhs) & (lhs ^ res))) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = ctx.R13;
                // Byte 0 at the frame base is the expected checksum. A mismatch falls through to
                // the return-0 path below.
                ctx.R0 = Read8(ctx.R0, 3507605777U);
                {
                    uint lhs = unchecked((uint)ctx.R0);
                    uint rhs = unchecked((uint)ctx.R6);
                    uint res = lhs - rhs;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)(((lhs ^ rhs) & (lhs ^ res))) < 0;
                }
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(6, 0, 0, 0, 0);
                    // On a match, InitBitReader gets state at sp+148, source sp+1 (R1 still held
                    // the frame base from the loop) and length 33, exactly the bytes covered by
                    // the checksum.
                    ctx.R4 = ctx.R13 + 148U;
                    ctx.R1 = ctx.R1 + 1U;
                    {
                        uint lhs = unchecked((uint)ctx.R4);
                        uint rhs = 0U;
                        uint res = lhs + rhs;
                        ctx.C = res < lhs;
                        ctx.V = (int)(((lhs ^ res) & (rhs ^ res))) < 0;
                        ctx.R0 = res;
                    }
                    {
                        uint result = 33U;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.R2 = result;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134468245U;
                    Funcs.InitBitReader(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134468244U)) {
                        return;
                    }
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    {
                        uint lhs = unchecked((uint)ctx.R4);
                        uint rhs = 0U;
                        uint res = lhs + rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = res < lhs;
                        ctx.V = (int)(((lhs ^ res) & (rhs ^ res))) < 0;
                        ctx.R0 = res;
                    }
                    // sub_8095774 receives the reader state and the output pointer saved in R9 at
                    // entry.
                    ctx.R1 = ctx.R9;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134468253U;
                    Funcs.sub_8095774(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134468252U)) {
                        return;
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint lhs = unchecked((uint)ctx.R4);
                        uint rhs = 0U;
                        uint res = lhs + rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = res < lhs;
                        ctx.V = (int)(((lhs ^ res) & (rhs ^ res))) < 0;
                        ctx.R0 = res;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134468259U;
                    Funcs.FinishBitSerializer(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134468258U)) {
                        return;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        // R0 = 1 marks success. The goto skips the R0 = 0 default that both
                        // failure branches reach.
                        uint result = 1U;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.R0 = result;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
            }
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            {
                uint result = 0U;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
            }
            // Epilogue: release the 164-byte frame, pop three words through R3-R5 back into
            // R8-R10, then pop R4-R7 and load the saved return address into R1, leaving R0 as the
            // 1/0 result.
            L0:
            Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 += 164U;
            sp = ctx.R13;
            _ptr = sp;
            ctx.R3 = Read32(_ptr, 1184974497U);
            ctx.R4 = Read32(_ptr + 4, 1184974497U);
            ctx.R5 = Read32(_ptr + 8, 1184974497U);
            Cycles -= SequentialSaving(_ptr, 3);
            ctx.R13 = sp + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            sp = ctx.R13;
            _ptr = sp;
            ctx.R4 = Read32(_ptr, 1191724808U);
            ctx.R5 = Read32(_ptr + 4, 1191724808U);
            ctx.R6 = Read32(_ptr + 8, 1191724808U);
            ctx.R7 = Read32(_ptr + 12, 1191724808U);
            Cycles -= SequentialSaving(_ptr, 4);
            ctx.R13 = sp + 16;
            uint _lr = ctx.R13;
            uint _ptr2 = _lr;
            ctx.R1 = Read32(_ptr2, 0U);
            ctx.R13 += 4U;
            uint target = ctx.R1;
            Cycles += JumpCycles(target, (target & 1) != 0);
            // Same exit rule as sub_803D1A8, except the JumpError window starts at 134468102 and
            // spans 184 bytes.
            if ((target & ~1U) != ret) {
                if ((target & ~1U) - 134468102U < 184) {
                    throw Recomp.JumpError("sub_803D204", 134468284U, target);
                }
                Recomp.IndirectJump(ctx, target);
                return;
            }
        }
    }
}
}
