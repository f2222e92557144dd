/*
 * Reads a sequence of values through dozens of Read* helpers into a 672-byte stack frame, then, if
 * one byte read early on is non-zero, gets an object and copies the first 520 bytes of that frame
 * into it. The code works on an ARM-style register file held in ctx. R0..R15 are the registers,
 * R13 is the stack pointer, R14 is the return address, and N, Z, C and V are the flags. The
 * incoming R0 is kept in R5 and passed back in R0 to every reader. The destination is either the
 * value returned in R0, stored at a fixed frame offset, or a frame pointer passed in R1, so the
 * order of the calls fixes where each value lands. The reader calls are linked only through R5,
 * the frame and a table of frame pointers built partway through. Cycle costs are added to
 * Scheduler.Cycles all the way through, and HandleEvents runs whenever they reach
 * Scheduler.NextEvent: once on entry and once on each pass of the tile-position loop.
 */
namespace RecompiledFuncs;

using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Inputs are R0 (kept in R5 and passed to every reader), R1 (only its low byte is kept, at
        /// frame+524), R2 (kept at frame+528) and R14 (the return address, popped and jumped to at
        /// the end). Results come back only through memory: the frame copy, fields of the object,
        /// and two fixed addresses. R4-R10 are saved on entry and restored before the jump, so
        /// callers see them unchanged.
        /// </summary>
        public static void ReadMonster(RecompContext ctx) {
            // The incoming return address with its low (Thumb) bit cleared. The exit code compares
            // the popped return target against this value. A match means control simply goes back
            // to the caller, and the method ends instead of making an indirect jump.
            uint r15_value = ctx.R14 & ~1u;
            // Charges the entry cost first, so that any event due at or before this point is
            // serviced before any register or memory is touched.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(10, 5, 4, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            {
                // Saves R4, R5, R6, R7 and R14 as five words below the old stack pointer, lowest
                // register at the lowest address. The exit code pops them in that same layout. The
                // SequentialSaving subtraction credits back the saving for five consecutive word
                // stores.
                uint r13_old = ctx.R13;
                uint r13_new = r13_old - 20;
                Write32(r13_new + 0, ctx.R4);
                Write32(r13_new + 4, ctx.R5);
                Write32(r13_new + 8, ctx.R6);
                Write32(r13_new + 12, ctx.R7);
                Write32(r13_new + 16, ctx.R14);
                // Credits the sequential-access saving for the five stores. It is computed from
                // the new base address, so it must run after that address is known.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_new, 5);
                // The stack pointer moves only after all five stores. The next step copies R8, R9
                // and R10 into R7, R6 and R5 so the following block can push them as ordinary low
                // registers.
                ctx.R13 = r13_old - 20;
                (ctx.R7, ctx.R6, ctx.R5) = (ctx.R10, ctx.R9, ctx.R8);
            }
            {
                // Pushes the copies of R10, R9 and R8 (now in R7, R6, R5) as three more words,
                // bringing the saved area to 32 bytes. On exit the first pop brings these back
                // into R3-R5 and then into R8-R10.
                uint r13_old = ctx.R13;
                uint r13_new = r13_old - 12;
                Write32(r13_new + 0, ctx.R5);
                Write32(r13_new + 4, ctx.R6);
                Write32(r13_new + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_new, 3);
                ctx.R13 = r13_old - 12;
            }
            // 0xFFFFFD60 is -672 in 32-bit two's complement, so adding it to R13 reserves a
            // 672-byte frame. Every "frame+N" in these comments means R13+N after this step. The
            // exit code gives the same 672 back as 168 << 2.
            ctx.R4 = (uint)(0xFFFFFD60 + 0);
            ctx.R13 += ctx.R4;
            {
                // Copies the incoming R0 into R5 and sets flags the way an add of zero does, so V
                // is always false here. R5 keeps this value through every reader call below, so
                // the code depends on each callee leaving R5 as it found it.
                uint lhs = ctx.R0;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R5 = result;
            }
            // Parks the incoming R2 at frame+528. It is read again only as the third argument to
            // sub_8082A08 or sub_80828E0.
            Write32(ctx.R13 + 528, ctx.R2);
            // A left shift by 24 followed by a logical right shift by 24 on a uint keeps only the
            // low byte, zero-extended. For example, 0x000001FF becomes 0xFF. That byte is stored
            // at frame+524 and later picks which of the two object-producing calls runs.
            ctx.R1 <<= 24;
            ctx.R1 >>= 24;
            Write32(ctx.R13 + 524, ctx.R1);
            ctx.R2 = 130;
            {
                // 130 << 2 gives R2 = 520, the byte count used with memset here and later with
                // memcpy. C takes bit 30 of the input, the last bit shifted out, which is clear
                // for 130.
                uint r2 = 130;
                uint result = r2 << 2;
                ctx.C = ((r2 & 0x40000000) >= 0x40000000);
                ctx.R2 = result;
            }
            // Sets up memset with R0 = frame base, R1 = 0 (next block) and R2 = 520. The 520 bytes
            // starting at frame+0 are exactly the range later copied into the object. Any field of
            // that range that no reader writes therefore holds whatever this call leaves there.
            ctx.R0 = ctx.R13;
            {
                // Loading the immediate 0 sets N false and Z true, just as a flag-setting move of
                // zero would.
                uint imm = 0x0;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0;
                ctx.R1 = imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            // R14 is set to the call's return address with the low bit set, 0x80822A4 + 1 =
            // 0x80822A5. This follows the Thumb convention that every call site here uses.
            ctx.R14 = (uint)(0x80822A4 + 1);
            memset(ctx);
            // If the runtime is unwinding and TryResumeAt does not accept the even return address
            // (0x80822A3 + 1 = 0x80822A4), the method returns at once. In that case the 672-byte
            // frame and the 32 saved bytes stay on the emulated stack, because the exit code is
            // skipped. Every later call is followed by the same check with its own address.
            if (IsUnwinding && !TryResumeAt(0x80822A3 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0,  0,  0, 0);
            {
                // Reloads R0 from R5 before each reader. Readers return their value in R0, so the
                // first argument has to be put back every time.
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80822AA + 1);
            // This value in R0 is not stored. R0 is overwritten from R5 right after the call, so
            // only the call's side effects carry forward. The same holds for the next ReadU8.
            ReadU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80822A9 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0,  0,  0, 0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80822B0 + 1);
            ReadU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80822AF + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0,  0,  0, 0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80822B6 + 1);
            // The third ReadU8 in a row is the one whose result is kept.
            ReadU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80822B5 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1,  1,  0, 0);
            // The result is masked to its low byte and stored as a word at frame+532. At the end
            // of reading, a zero there skips the whole object-placement part and goes straight to
            // the exit code.
            ctx.R0 <<= 24;
            ctx.R0 >>= 24;
            Write32(ctx.R13 + 532, ctx.R0);
            // R4 = frame+520 is passed as R1, so ReadTilePos writes into frame+520..523 itself.
            // Later code reads that spot as two signed halfwords (520 and 522) for GetTileMut, and
            // as one word copied into the object at offsets 8 and 4.
            ctx.R4 = ctx.R13 + 520;
            ctx.R0 = ctx.R5;
            {
                uint lhs = ctx.R4;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R1 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80822C6 + 1);
            ReadTilePos(ctx);
            if (IsUnwinding && !TryResumeAt(0x80822C5 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0,  0,  0, 0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80822CC + 1);
            // Its low byte is stored as a word at frame+536. Only that byte is read back, and it
            // is written to object offset 32.
            ReadBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80822CB + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1,  1,  0, 0);
            ctx.R0 <<= 24;
            ctx.R0 >>= 24;
            Write32(ctx.R13 + 536, ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80822D8 + 1);
            // The result is masked to 16 bits and kept at frame+540. It is copied into object
            // offset 38 during placement.
            ReadU16(ctx);
            if (IsUnwinding && !TryResumeAt(0x80822D7 + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 3,  2,  1, 0);
            ctx.R0 <<= 16;
            ctx.R0 >>= 16;
            Write32(ctx.R13 + 540, ctx.R0);
            // Writes a zero word to the fixed address 33797200. The same address gets a zero again
            // after the behavior read and once more after the memcpy.
            ctx.R1 = 33797200;
            ctx.R0 = 0x0;
            Write32(ctx.R1, ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80822EA + 1);
            // The low 16 bits go to frame+0, the first field of the 520-byte block that is later
            // copied out. The (ushort) cast drops the upper half of R0.
            ReadU16(ctx);
            if (IsUnwinding && !TryResumeAt(0x80822E9 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            Write16(ctx.R1, (ushort)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80822F4 + 1);
            // The first ReadMonsterID result goes to frame+4 and the second to frame+2. The
            // object-producing call later receives frame+2 as R0 and frame+4 as R1, so the second
            // ID read becomes that call's first argument.
            ReadMonsterID(ctx);
            if (IsUnwinding && !TryResumeAt(0x80822F3 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            Write16(ctx.R1 + 4, (ushort)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80822FE + 1);
            ReadMonsterID(ctx);
            if (IsUnwinding && !TryResumeAt(0x80822FD + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            Write16(ctx.R1 + 2, (ushort)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082308 + 1);
            // Two ReadBool8 results go to frame+6 and frame+7. Byte 7 is read back from the copied
            // block at the end. If it is non-zero, the object's position halves are written to the
            // fixed address 33797136.
            ReadBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082307 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            Write8(ctx.R1 + 6, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082312 + 1);
            ReadBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082311 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            Write8(ctx.R1 + 7, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808231C + 1);
            // Three ReadU8 results fill frame+8, frame+9 and frame+10, one byte each.
            ReadU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x808231B + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            Write8(ctx.R1 + 8, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082326 + 1);
            ReadU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082325 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            Write8(ctx.R1 + 9, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082330 + 1);
            ReadU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x808232F + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            Write8(ctx.R1 + 10, (byte)ctx.R0);
            // R1 = frame+64 before ReadDungeonLocation. That reader writes through the pointer
            // instead of returning a value to store, so nothing is written after it returns.
            ctx.R1 = ctx.R13 + 64;
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808233C + 1);
            ReadDungeonLocation(ctx);
            if (IsUnwinding && !TryResumeAt(0x808233B + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0,  0,  0, 0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082342 + 1);
            // Four ReadS16 results go to frame+12, 14, 16 and 18. Storing the low 16 bits keeps
            // the two's-complement pattern, so a later signed halfword read gets the original
            // negative values back, for example 0xFFFF reads as -1.
            ReadS16(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082341 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            Write16(ctx.R1 + 12, (ushort)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808234C + 1);
            ReadS16(ctx);
            if (IsUnwinding && !TryResumeAt(0x808234B + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            Write16(ctx.R1 + 14, (ushort)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082356 + 1);
            ReadS16(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082355 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            Write16(ctx.R1 + 16, (ushort)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082360 + 1);
            ReadS16(ctx);
            if (IsUnwinding && !TryResumeAt(0x808235F + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            Write16(ctx.R1 + 18, (ushort)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808236A + 1);
            // Four ReadU8 results fill frame+20 through frame+23. That leaves frame+24
            // word-aligned for the ReadU32 that follows.
            ReadU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082369 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            Write8(ctx.R1 + 20, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082374 + 1);
            ReadU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082373 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            Write8(ctx.R1 + 21, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808237E + 1);
            ReadU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x808237D + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            Write8(ctx.R1 + 22, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082388 + 1);
            ReadU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082387 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            Write8(ctx.R1 + 23, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082392 + 1);
            // The 32-bit result is stored whole at frame+24. The 16-bit fields that follow start
            // at frame+28.
            ReadU32(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082391 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1,  1,  0, 0);
            Write32(ctx.R13 + 24, ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808239A + 1);
            // Seven ReadS16 results go to frame+28, 30, 32, 34, 36, 38 and 40, two bytes apart.
            ReadS16(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082399 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            Write16(ctx.R1 + 28, (ushort)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80823A4 + 1);
            ReadS16(ctx);
            if (IsUnwinding && !TryResumeAt(0x80823A3 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            Write16(ctx.R1 + 30, (ushort)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80823AE + 1);
            ReadS16(ctx);
            if (IsUnwinding && !TryResumeAt(0x80823AD + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            Write16(ctx.R1 + 32, (ushort)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80823B8 + 1);
            ReadS16(ctx);
            if (IsUnwinding && !TryResumeAt(0x80823B7 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            Write16(ctx.R1 + 34, (ushort)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80823C2 + 1);
            ReadS16(ctx);
            if (IsUnwinding && !TryResumeAt(0x80823C1 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            Write16(ctx.R1 + 36, (ushort)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80823CC + 1);
            ReadS16(ctx);
            if (IsUnwinding && !TryResumeAt(0x80823CB + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            Write16(ctx.R1 + 38, (ushort)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80823D6 + 1);
            ReadS16(ctx);
            if (IsUnwinding && !TryResumeAt(0x80823D5 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            Write16(ctx.R1 + 40, (ushort)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80823E0 + 1);
            // Four ReadF24_8 results are stored as full words at frame+44, 48, 52 and 56.
            ReadF24_8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80823DF + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1,  1,  0, 0);
            Write32(ctx.R13 + 44, ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80823E8 + 1);
            ReadF24_8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80823E7 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1,  1,  0, 0);
            Write32(ctx.R13 + 48, ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80823F0 + 1);
            ReadF24_8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80823EF + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1,  1,  0, 0);
            Write32(ctx.R13 + 52, ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80823F8 + 1);
            ReadF24_8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80823F7 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            Write32(ctx.R13 + 56, ctx.R0);
            // R1 = frame+68 is the destination ReadActionContainer writes into. Like
            // ReadDungeonLocation, its return value is not stored.
            ctx.R1 = ctx.R13 + 68;
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082402 + 1);
            ReadActionContainer(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082401 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0,  0,  0, 0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082408 + 1);
            // The two ReadType results go to frame+92 and frame+93. Each of the next two is formed
            // as R13 plus an offset in two steps.
            ReadType(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082407 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13 + 92;
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082412 + 1);
            ReadType(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082411 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            ctx.R1 = ctx.R1 + 93;
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808241E + 1);
            // The two ReadAbility results go to frame+94 and frame+95, one byte each.
            ReadAbility(ctx);
            if (IsUnwinding && !TryResumeAt(0x808241D + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            ctx.R1 = ctx.R1 + 94;
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808242A + 1);
            ReadAbility(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082429 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            ctx.R1 = ctx.R1 + 95;
            Write8(ctx.R1, (byte)ctx.R0);
            // R1 = frame+96 is the destination for ReadItem. The R0 it returns is replaced from R5
            // right away.
            ctx.R1 = ctx.R13 + 96;
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082438 + 1);
            ReadItem(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082437 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0,  0,  0, 0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808243E + 1);
            // The ReadMonsterUnk64 result goes to frame+100 as a byte. The large cycle charge that
            // follows covers the long straight run of address setup that comes next.
            ReadMonsterUnk64(ctx);
            if (IsUnwinding && !TryResumeAt(0x808243D + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(13, 33, 33,  0, 0);
            ctx.R1 = ctx.R13 + 100;
            Write8(ctx.R1, (byte)ctx.R0);
            // R7 = frame+120 is kept for ReadAITarget after the loop. R8, R9 and R10 get
            // frame+140, +144 and +148, which are used as destinations for the two ReadIQSkills
            // calls and the ReadTactic byte. These high registers were saved at entry, so changing
            // them here is undone on exit.
            ctx.R7 = ctx.R13 + 120;
            ctx.R0 = ctx.R13 + 140;
            ctx.R8 = ctx.R0;
            ctx.R1 = ctx.R13 + 144;
            ctx.R9 = ctx.R1;
            ctx.R2 = ctx.R13 + 148;
            ctx.R10 = ctx.R2;
            ctx.R3 = ctx.R13;
            ctx.R3 = ctx.R3 + 60;
            // Builds a table of destination pointers in frame+544..668. Each pointer is made by a
            // chain of adds on R0-R3, so each later store can fetch its target with one Word load.
            // For R3: frame+60 is stored at slot 624, then +108 gives frame+168 (slot 644), +24
            // gives frame+192 (slot 660) and +28 gives frame+220 (slot 548).
            Write32(ctx.R13 + 624, ctx.R3);
            ctx.R0 = ctx.R13;
            ctx.R0 = ctx.R0 + 152;
            // R0 runs frame+152 (slot 628), then +20 to 172 (648), +24 to 196 (664), +28 to 224
            // (552) and +16 to 240 (568). R1 runs frame+156 (632), 176 (652), 200 (668), 228
            // (556), then +13 to 241 (572).
            Write32(ctx.R13 + 628, ctx.R0);
            ctx.R1 = ctx.R13;
            ctx.R1 = ctx.R1 + 156;
            Write32(ctx.R13 + 632, ctx.R1);
            ctx.R2 = ctx.R13;
            ctx.R2 = ctx.R2 + 160;
            // R2 runs frame+160 (slot 636), then +28 to 188 (656), +20 to 208 (544), +24 to 232
            // (560) and +10 to 242 (576). The final -88 near the end brings it from 252 back to
            // frame+164 for slot 640.
            Write32(ctx.R13 + 636, ctx.R2);
            ctx.R3 = ctx.R3 + 108;
            Write32(ctx.R13 + 644, ctx.R3);
            ctx.R0 = ctx.R0 + 20;
            Write32(ctx.R13 + 648, ctx.R0);
            ctx.R1 = ctx.R1 + 20;
            Write32(ctx.R13 + 652, ctx.R1);
            ctx.R2 = ctx.R2 + 28;
            Write32(ctx.R13 + 656, ctx.R2);
            ctx.R3 = ctx.R3 + 24;
            Write32(ctx.R13 + 660, ctx.R3);
            ctx.R0 = ctx.R0 + 24;
            Write32(ctx.R13 + 664, ctx.R0);
            ctx.R1 = ctx.R1 + 24;
            Write32(ctx.R13 + 668, ctx.R1);
            ctx.R2 = ctx.R2 + 20;
            Write32(ctx.R13 + 544, ctx.R2);
            ctx.R3 = ctx.R3 + 28;
            Write32(ctx.R13 + 548, ctx.R3);
            ctx.R0 = ctx.R0 + 28;
            Write32(ctx.R13 + 552, ctx.R0);
            ctx.R1 = ctx.R1 + 28;
            Write32(ctx.R13 + 556, ctx.R1);
            ctx.R2 = ctx.R2 + 24;
            Write32(ctx.R13 + 560, ctx.R2);
            ctx.R3 = ctx.R3 + 16;
            Write32(ctx.R13 + 564, ctx.R3);
            ctx.R0 = ctx.R0 + 16;
            Write32(ctx.R13 + 568, ctx.R0);
            // From here on the steps are small because the targets are single bytes in
            // frame+240..255. The 13, 10 and 7 step from 228, 232 and 236 to 241, 242 and 243.
            ctx.R1 = ctx.R1 + 13;
            Write32(ctx.R13 + 572, ctx.R1);
            ctx.R2 = ctx.R2 + 10;
            Write32(ctx.R13 + 576, ctx.R2);
            ctx.R3 = ctx.R3 + 7;
            Write32(ctx.R13 + 580, ctx.R3);
            ctx.R0 = ctx.R0 + 4;
            Write32(ctx.R13 + 584, ctx.R0);
            // R1 jumps ahead to frame+251 (slot 604) and then back to 250 (slot 600). The byte
            // slots are filled in a different order from their addresses.
            ctx.R1 = ctx.R1 + 10;
            Write32(ctx.R13 + 604, ctx.R1);
            // R2 and R3 move to frame+245 and 246 (slots 588, 592) and R0 to 247 (slot 596). The
            // +7 steps then give 252, 253 and 254 (slots 608, 612, 616), and R1 + 5 gives 255
            // (slot 620).
            ctx.R2 = ctx.R2 + 3;
            Write32(ctx.R13 + 588, ctx.R2);
            ctx.R3 = ctx.R3 + 3;
            Write32(ctx.R13 + 592, ctx.R3);
            ctx.R0 = ctx.R0 + 3;
            Write32(ctx.R13 + 596, ctx.R0);
            ctx.R1 = ctx.R1 - 1;
            Write32(ctx.R13 + 600, ctx.R1);
            ctx.R2 = ctx.R2 + 7;
            Write32(ctx.R13 + 608, ctx.R2);
            ctx.R3 = ctx.R3 + 7;
            Write32(ctx.R13 + 612, ctx.R3);
            ctx.R0 = ctx.R0 + 7;
            Write32(ctx.R13 + 616, ctx.R0);
            ctx.R1 = ctx.R1 + 5;
            Write32(ctx.R13 + 620, ctx.R1);
            // 252 - 88 = 164, so slot 640 holds frame+164. That is where the ReadMonsterBehavior
            // byte is stored.
            ctx.R2 = ctx.R2 - 88;
            Write32(ctx.R13 + 640, ctx.R2);
            // Loop setup: R4 is the destination cursor, starting at frame+104, and R6 is the
            // counter, starting at 3.
            ctx.R4 = ctx.R13 + 104;
            ctx.R6 = 3;
            // Calls ReadTilePos with R1 = R4 and advances R4 by 4 each pass. It runs four times,
            // filling frame+104, 108, 112 and 116 and leaving R4 at frame+120.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0,  0,  0, 0);
                // Checks for due events once per pass, so a long run of reads cannot hold off a
                // scheduled event past one iteration.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                ctx.R0 = ctx.R5;
                {
                    uint lhs = ctx.R4;
                    uint rhs = (uint)(0x0 + 0);
                    uint result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                    ctx.R1 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
                ctx.R14 = (uint)(0x80824E4 + 1);
                ReadTilePos(ctx);
                if (IsUnwinding && !TryResumeAt(0x80824E3 + 1)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0,  0,  0, 0);
                // Moves the cursor 4 bytes on, the size one ReadTilePos call writes here, then
                // counts down.
                ctx.R4 += 4;
                ctx.R6 -= 1;
                {
                    // Comparing R6 with 0 always leaves V false, so N != V means R6 has gone
                    // negative. Trace: R6 goes 3→2, 2→1, 1→0 and the loop continues, then 0→-1 and
                    // it breaks. That gives four passes.
                    uint lhs = ctx.R6;
                    uint rhs = (uint)(0x1 - 0x1);
                    uint result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = ((lhs ^ rhs) & (lhs ^ result)) >= 0x80000000;
                    if (ctx.N != ctx.V) {
                        break;
                    }
                }
                // Charges the taken branch back to the top of the loop. The exit path charges its
                // own cost after the loop.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0,  0,  0, 0);
            ctx.R0 = ctx.R5;
            {
                // R1 = R7 = frame+120, the first byte after the four tile positions, is where
                // ReadAITarget writes.
                uint lhs = ctx.R7;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R1 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80824F4 + 1);
            ReadAITarget(ctx);
            if (IsUnwinding && !TryResumeAt(0x80824F3 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0,  0,  0, 0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            // The first ReadIQSkills writes through R8 = frame+140, and the second through R9 =
            // frame+144.
            ctx.R1 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80824FC + 1);
            ReadIQSkills(ctx);
            if (IsUnwinding && !TryResumeAt(0x80824FB + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0,  0,  0, 0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            ctx.R1 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082504 + 1);
            ReadIQSkills(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082503 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0,  0,  0, 0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808250A + 1);
            ReadTactic(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082509 + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1,  3,  0, 1);
            // R4 is set to 0 here and not assigned again until it is stored to the fixed address
            // after the behavior read. That store therefore writes zero, as long as no callee
            // changes R4.
            ctx.R4 = 0;
            ctx.R3 = ctx.R10;
            // The ReadTactic result goes as a byte to R10 = frame+148.
            Write8(ctx.R3, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            // Loads frame+60 from table slot 624 as the destination for ReadHiddenPower.
            ctx.R1 = Word(ctx.R13 + 624, 0xFD34FD34);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082518 + 1);
            ReadHiddenPower(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082517 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0,  0,  0, 0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808251E + 1);
            ReadU32(ctx);
            if (IsUnwinding && !TryResumeAt(0x808251D + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0,  1,  1, 1);
            // Three ReadU32 results are stored as words through table slots 628, 632 and 636,
            // which point to frame+152, 156 and 160.
            ctx.R1 = Word(ctx.R13 + 628, 0x1C281C28);
            Write32(ctx.R1, ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082528 + 1);
            ReadU32(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082527 + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0,  1,  1, 1);
            ctx.R2 = Word(ctx.R13 + 632, 0x1C281C28);
            Write32(ctx.R2, ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082532 + 1);
            ReadU32(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082531 + 1)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0,  3,  1, 2);
            ctx.R3 = Word(ctx.R13 + 636, 0x1C281C28);
            Write32(ctx.R3, ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            // ReadSleepClassStatus writes through frame+168, taken from slot 644.
            ctx.R1 = Word(ctx.R13 + 644, 0xFBFBFBFB);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808253E + 1);
            ReadSleepClassStatus(ctx);
            if (IsUnwinding && !TryResumeAt(0x808253D + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0,  2,  0, 1);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            // ReadBurnClassStatus gets frame+172, from slot 648.
            ctx.R1 = Word(ctx.R13 + 648, 0xFC05FC05);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082546 + 1);
            ReadBurnClassStatus(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082545 + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0,  2,  0, 1);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            // ReadFrozenClassStatus gets frame+176, from slot 652.
            ctx.R1 = Word(ctx.R13 + 652, 0xFC17FC17);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808254E + 1);
            ReadFrozenClassStatus(ctx);
            if (IsUnwinding && !TryResumeAt(0x808254D + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0,  2,  0, 1);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            // ReadCringeClassStatus gets frame+188, from slot 656. That is 12 bytes past the
            // frozen destination.
            ctx.R1 = Word(ctx.R13 + 656, 0xFC29FC29);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082556 + 1);
            ReadCringeClassStatus(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082555 + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0,  2,  0, 1);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            // ReadBideClassStatus gets frame+192, from slot 660.
            ctx.R1 = Word(ctx.R13 + 660, 0xFC33FC33);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808255E + 1);
            ReadBideClassStatus(ctx);
            if (IsUnwinding && !TryResumeAt(0x808255D + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0,  2,  0, 1);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            // ReadReflectClassStatus gets frame+196, from slot 664.
            ctx.R1 = Word(ctx.R13 + 664, 0xFC41FC41);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082566 + 1);
            ReadReflectClassStatus(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082565 + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0,  2,  0, 1);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            // ReadCurseClassStatus gets frame+200, from slot 668, the last slot of the upper half
            // of the table.
            ctx.R1 = Word(ctx.R13 + 668, 0xFC4BFC4B);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808256E + 1);
            ReadCurseClassStatus(ctx);
            if (IsUnwinding && !TryResumeAt(0x808256D + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0,  2,  0, 1);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            // ReadLeechSeedClassStatus gets frame+208, from slot 544, the first slot of the lower
            // half of the table.
            ctx.R1 = Word(ctx.R13 + 544, 0xFC61FC61);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082576 + 1);
            ReadLeechSeedClassStatus(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082575 + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0,  2,  0, 1);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            // ReadSureShotClassStatus gets frame+220, from slot 548.
            ctx.R1 = Word(ctx.R13 + 548, 0xFC77FC77);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808257E + 1);
            ReadSureShotClassStatus(ctx);
            if (IsUnwinding && !TryResumeAt(0x808257D + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0,  2,  0, 1);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            // ReadLongTossClassStatus gets frame+224, from slot 552.
            ctx.R1 = Word(ctx.R13 + 552, 0xFC81FC81);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082586 + 1);
            ReadLongTossClassStatus(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082585 + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0,  2,  0, 1);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            // ReadInvisibleClassStatus gets frame+228, from slot 556.
            ctx.R1 = Word(ctx.R13 + 556, 0xFC83FC83);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808258E + 1);
            ReadInvisibleClassStatus(ctx);
            if (IsUnwinding && !TryResumeAt(0x808258D + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0,  2,  0, 1);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            // ReadBlinkerClassStatus gets frame+232, from slot 560.
            ctx.R1 = Word(ctx.R13 + 560, 0xFC8DFC8D);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082596 + 1);
            ReadBlinkerClassStatus(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082595 + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0,  2,  0, 1);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            // ReadMuzzled gets frame+236, from slot 564. After this, every destination is a single
            // byte.
            ctx.R1 = Word(ctx.R13 + 564, 0xFC97FC97);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808259E + 1);
            ReadMuzzled(ctx);
            if (IsUnwinding && !TryResumeAt(0x808259D + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0,  0,  0, 0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80825A4 + 1);
            ReadBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80825A3 + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0,  1,  1, 1);
            // Five ReadBool8 results are stored through slots 568 to 584, into the consecutive
            // bytes frame+240 to frame+244.
            ctx.R1 = Word(ctx.R13 + 568, 0x1C281C28);
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80825AE + 1);
            ReadBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80825AD + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0,  1,  1, 1);
            ctx.R2 = Word(ctx.R13 + 572, 0x1C281C28);
            Write8(ctx.R2, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80825B8 + 1);
            ReadBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80825B7 + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0,  1,  1, 1);
            ctx.R3 = Word(ctx.R13 + 576, 0x1C281C28);
            Write8(ctx.R3, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80825C2 + 1);
            ReadBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80825C1 + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0,  1,  1, 1);
            ctx.R1 = Word(ctx.R13 + 580, 0x1C281C28);
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80825CC + 1);
            ReadBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80825CB + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0,  1,  1, 1);
            ctx.R2 = Word(ctx.R13 + 584, 0x1C281C28);
            Write8(ctx.R2, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80825D6 + 1);
            ReadU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80825D5 + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0,  1,  1, 1);
            // This ReadU8 byte goes to frame+251 (slot 604), ahead of the bytes at 245 to 247 that
            // come next.
            ctx.R3 = Word(ctx.R13 + 604, 0x1C281C28);
            Write8(ctx.R3, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80825E0 + 1);
            ReadBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80825DF + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0,  1,  1, 1);
            // Three ReadBool8 bytes go to frame+245, 246 and 247 through slots 588, 592 and 596.
            ctx.R1 = Word(ctx.R13 + 588, 0x1C281C28);
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80825EA + 1);
            ReadBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80825E9 + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0,  1,  1, 1);
            ctx.R2 = Word(ctx.R13 + 592, 0x1C281C28);
            Write8(ctx.R2, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80825F4 + 1);
            ReadBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80825F3 + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0,  1,  1, 1);
            ctx.R3 = Word(ctx.R13 + 596, 0x1C281C28);
            Write8(ctx.R3, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80825FE + 1);
            ReadU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80825FD + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0,  1,  1, 1);
            // The ReadU8 byte goes to frame+250 (slot 600). No store in this stretch touches
            // frame+248 or 249.
            ctx.R1 = Word(ctx.R13 + 600, 0x1C281C28);
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082608 + 1);
            ReadBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082607 + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0,  1,  1, 1);
            // A ReadBool8 byte goes to frame+252, then two ReadU8 bytes go to 253 and 254 (slots
            // 608, 612, 616).
            ctx.R2 = Word(ctx.R13 + 608, 0x1C281C28);
            Write8(ctx.R2, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082612 + 1);
            ReadU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082611 + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0,  1,  1, 1);
            ctx.R3 = Word(ctx.R13 + 612, 0x1C281C28);
            Write8(ctx.R3, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808261C + 1);
            ReadU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x808261B + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0,  1,  1, 1);
            ctx.R1 = Word(ctx.R13 + 616, 0x1C281C28);
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082626 + 1);
            ReadMonsterUnkFF(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082625 + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0,  1,  1, 1);
            // The ReadMonsterUnkFF byte goes to frame+255 through slot 620, completing
            // frame+240..255 apart from 248 and 249.
            ctx.R2 = Word(ctx.R13 + 620, 0x1C281C28);
            Write8(ctx.R2, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082630 + 1);
            ReadDecoyAITracker(ctx);
            if (IsUnwinding && !TryResumeAt(0x808262F + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13 + 256;
            // The ReadDecoyAITracker result goes as a byte to frame+256.
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808263A + 1);
            ReadSpeedStage(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082639 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1,  1,  0, 0);
            ctx.R1 = ctx.R13 + 260;
            // The ReadSpeedStage result is stored as a full word at frame+260.
            Write32(ctx.R1, ctx.R0);
            ctx.R1 = ctx.R13 + 264;
            {
                // Sets up ReadSpeedCounters with R1 = frame+264 and R2 = 5. The merged block takes
                // C and V from the zero add and N and Z from loading 5.
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
                uint imm = 0x5;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0;
                ctx.R2 = imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082648 + 1);
            ReadSpeedCounters(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082647 + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1,  1,  0, 1);
            // The second ReadSpeedCounters starts at frame+269 = 264 + 5, right after the first
            // run of 5. Both runs end at frame+274.
            ctx.R1 = 269;
            ctx.R1 = ctx.R1 + ctx.R13;
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
                uint imm = 0x5;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0;
                ctx.R2 = imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082654 + 1);
            ReadSpeedCounters(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082653 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0,  0,  0, 0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808265A + 1);
            ReadU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082659 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1,  1,  0, 0);
            // 137 << 1 = 274, so this ReadU8 byte lands directly after the two speed-counter runs.
            ctx.R1 = 137;
            ctx.R1 <<= 1;
            ctx.R1 = ctx.R1 + ctx.R13;
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082668 + 1);
            ReadU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082667 + 1)) {
                return;
            }
            // Three cycle charges in a row cover the instructions before this store. None of them
            // checks for events.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0,  0,  0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2,  2,  0, 1);
            // This ReadU8 byte goes to frame+275.
            ctx.R1 = 275;
            ctx.R1 = ctx.R1 + ctx.R13;
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082684 + 1);
            ReadU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082683 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            ctx.R1 = ctx.R1 + 276;
            // The next byte is masked and stored as a whole word at frame+276. That fills
            // 276..279, and R1 then points to frame+280 for ReadMoves.
            ctx.R0 <<= 24;
            ctx.R0 >>= 24;
            Write32(ctx.R1, ctx.R0);
            ctx.R1 = ctx.R13 + 280;
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082694 + 1);
            ReadMoves(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082693 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0,  0,  0, 0);
            // The two ReadBelly calls write through frame+316 and frame+320. Their return values
            // are not stored.
            ctx.R1 = ctx.R13 + 316;
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808269C + 1);
            ReadBelly(ctx);
            if (IsUnwinding && !TryResumeAt(0x808269B + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0,  0,  0, 0);
            ctx.R1 = ctx.R13 + 320;
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80826A4 + 1);
            ReadBelly(ctx);
            if (IsUnwinding && !TryResumeAt(0x80826A3 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0,  0,  0, 0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80826AA + 1);
            ReadBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80826A9 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            // ReadBool8 bytes go to frame+324 and 325, then 327. The next store, at 163 << 1 =
            // 326, fills the gap out of address order.
            ctx.R1 = ctx.R13 + 324;
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80826B4 + 1);
            ReadBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80826B3 + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2,  2,  0, 1);
            ctx.R1 = ctx.R13;
            ctx.R1 = ctx.R1 + 325;
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80826C0 + 1);
            ReadBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80826BF + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2,  2,  0, 1);
            ctx.R1 = ctx.R13;
            ctx.R1 = ctx.R1 + 327;
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80826CC + 1);
            ReadBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80826CB + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1,  1,  0, 0);
            ctx.R1 = 163;
            ctx.R1 <<= 1;
            ctx.R1 = ctx.R1 + ctx.R13;
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80826DA + 1);
            ReadBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80826D9 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            // Bytes go to frame+328 and 329. Then 165 << 1 = 330 is followed by 331 and 332.
            ctx.R1 = ctx.R13 + 328;
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80826E4 + 1);
            ReadBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80826E3 + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2,  2,  0, 1);
            ctx.R1 = ctx.R13;
            ctx.R1 = ctx.R1 + 329;
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80826F0 + 1);
            ReadBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80826EF + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1,  1,  0, 0);
            ctx.R1 = 165;
            ctx.R1 <<= 1;
            ctx.R1 = ctx.R1 + ctx.R13;
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80826FE + 1);
            ReadBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80826FD + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2,  2,  0, 1);
            ctx.R1 = 331;
            ctx.R1 = ctx.R1 + ctx.R13;
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808270A + 1);
            ReadBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082709 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13 + 332;
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082714 + 1);
            ReadU16(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082713 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1,  1,  0, 0);
            // 167 << 1 = 334 takes a 16-bit ReadU16 result. The next ReadU16 goes to frame+336.
            ctx.R1 = 167;
            ctx.R1 <<= 1;
            ctx.R1 = ctx.R1 + ctx.R13;
            Write16(ctx.R1, (ushort)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082722 + 1);
            ReadU16(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082721 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13 + 336;
            Write16(ctx.R1, (ushort)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808272C + 1);
            ReadBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x808272B + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1,  1,  0, 0);
            // 169 << 1 = 338 takes a ReadBool8 byte. Then a ReadU8 goes to 339, ReadBool8 bytes to
            // 340 and 341, and 171 << 1 = 342 takes one more.
            ctx.R1 = 169;
            ctx.R1 <<= 1;
            ctx.R1 = ctx.R1 + ctx.R13;
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808273A + 1);
            ReadU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082739 + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2,  2,  0, 1);
            ctx.R1 = 339;
            ctx.R1 = ctx.R1 + ctx.R13;
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082746 + 1);
            ReadBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082745 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13 + 340;
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082750 + 1);
            ReadBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x808274F + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2,  2,  0, 1);
            ctx.R1 = 341;
            ctx.R1 = ctx.R1 + ctx.R13;
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808275C + 1);
            ReadBool8(ctx);
            if (IsUnwinding && !TryResumeAt(0x808275B + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1,  1,  0, 0);
            ctx.R1 = 171;
            ctx.R1 <<= 1;
            ctx.R1 = ctx.R1 + ctx.R13;
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808276A + 1);
            ReadU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082769 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            // ReadU8 bytes go to frame+356 and 357, then 179 << 1 = 358, then 359, 360 and 361.
            // That is six consecutive bytes.
            ctx.R1 = ctx.R13 + 356;
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082774 + 1);
            ReadU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082773 + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2,  2,  0, 1);
            ctx.R1 = 357;
            ctx.R1 = ctx.R1 + ctx.R13;
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x8082780 + 1);
            ReadU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x808277F + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1,  1,  0, 0);
            ctx.R1 = 179;
            ctx.R1 <<= 1;
            ctx.R1 = ctx.R1 + ctx.R13;
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808278E + 1);
            ReadU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x808278D + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2,  2,  0, 1);
            ctx.R1 = 359;
            ctx.R1 = ctx.R1 + ctx.R13;
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x808279A + 1);
            ReadU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x8082799 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13;
            ctx.R1 = ctx.R1 + 360;
            Write8(ctx.R1, (byte)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80827A4 + 1);
            ReadU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80827A3 + 1)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2,  2,  0, 1);
            ctx.R1 = 361;
            ctx.R1 = ctx.R1 + ctx.R13;
            Write8(ctx.R1, (byte)ctx.R0);
            // R1 = frame+364 is the destination for a third ReadTilePos. This one sits outside the
            // four-pass loop.
            ctx.R1 = ctx.R13 + 364;
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80827B2 + 1);
            ReadTilePos(ctx);
            if (IsUnwinding && !TryResumeAt(0x80827B1 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0,  0,  0, 0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80827B8 + 1);
            ReadF24_8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80827B7 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            // The ReadF24_8 word goes to frame+372 and a ReadU16 halfword to frame+376.
            ctx.R1 = ctx.R13 + 372;
            Write32(ctx.R1, ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80827C2 + 1);
            ReadU16(ctx);
            if (IsUnwinding && !TryResumeAt(0x80827C1 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13 + 376;
            Write16(ctx.R1, (ushort)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80827CC + 1);
            ReadS16(ctx);
            if (IsUnwinding && !TryResumeAt(0x80827CB + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            // The ReadS16 halfwords go to frame+504 and 253 << 1 = 506. Then a ReadU32 word goes
            // to frame+508.
            ctx.R1 = ctx.R13 + 504;
            Write16(ctx.R1, (ushort)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80827D6 + 1);
            ReadS16(ctx);
            if (IsUnwinding && !TryResumeAt(0x80827D5 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1,  1,  0, 0);
            ctx.R1 = 253;
            ctx.R1 <<= 1;
            ctx.R1 = ctx.R1 + ctx.R13;
            Write16(ctx.R1, (ushort)ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80827E4 + 1);
            ReadU32(ctx);
            if (IsUnwinding && !TryResumeAt(0x80827E3 + 1)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1,  1,  0, 0);
            ctx.R1 = ctx.R13 + 508;
            Write32(ctx.R1, ctx.R0);
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            ctx.R14 = (uint)(0x80827EE + 1);
            // The last reader. Its byte is stored through slot 640, into frame+164.
            ReadMonsterBehavior(ctx);
            if (IsUnwinding && !TryResumeAt(0x80827ED + 1)) {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1,  1,  4, 1);
            ctx.R3 = Word(ctx.R13 + 640, 0x48134813);
            Write8(ctx.R3, (byte)ctx.R0);
            ctx.R0 = 33797200;
            // Writes R4, which is still 0, to the fixed address 33797200 a second time.
            Write32(ctx.R0, ctx.R4);
            // Tests the byte saved at frame+532, the third of the three early ReadU8 calls. If it
            // is zero, the code goes straight to the exit code and the frame is never copied
            // anywhere.
            ctx.R0 = Word(ctx.R13 + 532, 0xD060D060);
            {
                uint lhs = ctx.R0;
                uint rhs = (uint)(0x0 + 0);
                uint result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.V = ((lhs ^ rhs) & (lhs ^ result)) >= 0x80000000;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0,  1,  0, 1);
                // Reloads the low byte of the entry R1 from frame+524. Comparing with 0 leaves C
                // always set and Z true only for zero. Z chooses between sub_8082A08 (zero) and
                // sub_80828E0 (non-zero).
                ctx.R1 = Word(ctx.R13 + 524, 0xD020D020);
                {
                    uint lhs = ctx.R1;
                    uint rhs = (uint)(0x0 - 0x0);
                    uint result = lhs - rhs;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = ((lhs ^ rhs) & (lhs ^ result)) >= 0x80000000;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0,  3,  1, 2);
                    // Both branches pass the same arguments: R0 = sign-extended halfword at
                    // frame+2 (the second ReadMonsterID), R1 = the one at frame+4 (the first), R2
                    // = the entry R2 saved at frame+528. Only the callee differs.
                    ctx.R0 = ctx.R13;
                    ctx.R1 = 2;
                    ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0x22042204);
                    ctx.R1 = ctx.R13;
                    {
                        uint imm = 0x4;
                        ctx.N = (int)imm < 0;
                        ctx.Z = imm == 0;
                        ctx.R2 = imm;
                    }
                    ctx.R1 = SignedHalfword(ctx.R1 + ctx.R2, 0xF000F000);
                    ctx.R2 = Word(ctx.R13 + 528, 0xF8D9F8D9);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
                    ctx.R14 = (uint)(0x8082856 + 1);
                    sub_8082A08(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8082855 + 1)) {
                        return;
                    }
                } else {
                    // Same arguments as the other branch, built with R2 and R3 as the scratch
                    // offset registers instead of R1 and R2.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0,  3,  1, 2);
                    ctx.R0 = ctx.R13;
                    ctx.R2 = 2;
                    ctx.R0 = SignedHalfword(ctx.R0 + ctx.R2, 0x23042304);
                    ctx.R1 = ctx.R13;
                    {
                        uint imm = 0x4;
                        ctx.N = (int)imm < 0;
                        ctx.Z = imm == 0;
                        ctx.R3 = imm;
                    }
                    ctx.R1 = SignedHalfword(ctx.R1 + ctx.R3, 0xF000F000);
                    ctx.R2 = Word(ctx.R13 + 528, 0xF866F866);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
                    ctx.R14 = (uint)(0x8082814 + 1);
                    sub_80828E0(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8082813 + 1)) {
                        return;
                    }
                    // Both branches join here with the callee's result in R0. The object-placement
                    // part depends on that result.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0,  0,  0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0,  0,  0, 0);
                // R7 holds the returned object pointer. If it is zero, everything below is skipped
                // and only the frame is released.
                ctx.R7 = ctx.R0;
                {
                    uint lhs = ctx.R7;
                    uint rhs = (uint)(0x0 - 0x0);
                    uint result = lhs - rhs;
                    ctx.Z = result == 0;
                    ctx.V = ((lhs ^ rhs) & (lhs ^ result)) >= 0x80000000;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
                } else {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 1,  4,  1, 3);
                    // R6 = the word at object offset 112. It becomes the memcpy destination, and
                    // the byte at offset 7 of that copy is tested afterwards.
                    ctx.R6 = Word(ctx.R7 + 112, 0x00AD00AD);
                    // All reads are finished, so R5 no longer has to hold the first argument. It
                    // is set to 130 << 2 = 520, the copy length passed to memcpy.
                    ctx.R5 = 130;
                    ctx.R5 <<= 2;
                    ctx.R3 = ctx.R13;
                    {
                        // R4 = frame + 520, the tile position that ReadTilePos wrote in the first
                        // part. The add takes its second operand from R5, which now holds 520.
                        uint lhs = ctx.R3;
                        uint rhs = ctx.R5;
                        uint result = lhs + rhs;
                        ctx.C = result < lhs;
                        ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                        ctx.R4 = result;
                    }
                    ctx.R1 = 0;
                    // R0 and R1 are the sign-extended halfwords at frame+520 and frame+522, the
                    // two halves of that tile position, passed as GetTileMut's arguments.
                    ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 0x446B446B);
                    ctx.R3 = 522;
                    ctx.R3 = ctx.R3 + ctx.R13;
                    {
                        uint imm = 0x0;
                        ctx.N = (int)imm < 0;
                        ctx.Z = imm == 0;
                        ctx.R2 = imm;
                    }
                    ctx.R1 = SignedHalfword(ctx.R3 + ctx.R2, 0xFE8DFE8D);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
                    ctx.R14 = (uint)(0x8082876 + 1);
                    GetTileMut(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8082875 + 1)) {
                        return;
                    }
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 0,  3,  6, 3);
                    // The whole tile-position word is copied into object offsets 8 and 4. Then the
                    // object pointer in R7 is stored at offset 16 of the tile GetTileMut returned
                    // in R0.
                    ctx.R1 = Word(ctx.R4, 0x68216821);
                    Write32(ctx.R7 + 8, ctx.R1);
                    ctx.R1 = Word(ctx.R4, 0x61076107);
                    Write32(ctx.R7 + 4, ctx.R1);
                    Write32(ctx.R0 + 16, ctx.R7);
                    ctx.R0 = ctx.R7;
                    // Copies the byte kept at frame+536 to object offset 32 and the halfword from
                    // frame+540 to object offset 38. R4 is reset to 0 for the next fixed-address
                    // store.
                    ctx.R0 = ctx.R0 + 32;
                    ctx.R4 = 0;
                    ctx.R1 = ctx.R13 + 536;
                    ctx.R1 = Read8(ctx.R1, 0xAA87AA87);
                    Write8(ctx.R0, (byte)ctx.R1);
                    ctx.R2 = ctx.R13 + 540;
                    ctx.R2 = Halfword(ctx.R2, 0x1C301C30);
                    Write16(ctx.R7 + 38, (ushort)ctx.R2);
                    // memcpy receives R0 = R6 (destination), R1 = frame base (source) and R2 = R5
                    // = 520. The frame block filled by the readers, offsets 0..519, is what gets
                    // copied.
                    ctx.R0 = ctx.R6;
                    ctx.R1 = ctx.R13;
                    {
                        uint lhs = ctx.R5;
                        uint rhs = (uint)(0x0 + 0);
                        uint result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                        ctx.R2 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
                    ctx.R14 = (uint)(0x808289C + 1);
                    memcpy(ctx);
                    if (IsUnwinding && !TryResumeAt(0x808289B + 1)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1,  1,  2, 1);
                    ctx.R0 = 33797200;
                    // A third zero write to 33797200. It uses R4, which was reset to 0 before the
                    // copy.
                    Write32(ctx.R0, ctx.R4);
                    // Byte 7 of the copied block is the second ReadBool8 result kept at frame+7.
                    // If it is non-zero, the halfwords at object offsets 4 and 6 go to the fixed
                    // address 33797136 and the one after it. Those halfwords are the two halves of
                    // the tile position copied in earlier.
                    ctx.R0 = Read8(ctx.R6 + 7, 0xD004D004);
                    {
                        uint lhs = ctx.R0;
                        uint rhs = (uint)(0x0 - 0x0);
                        uint result = lhs - rhs;
                        ctx.Z = result == 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
                    } else {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1,  0,  4, 1);
                        ctx.R0 = 33797136;
                        ctx.R1 = Halfword(ctx.R7 + 4, 0x88F988F9);
                        Write16(ctx.R0, (ushort)ctx.R1);
                        ctx.R1 = Halfword(ctx.R7 + 6, 0x1C381C38);
                        Write16(ctx.R0 + 2, (ushort)ctx.R1);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0,  0,  0, 0);
                    {
                        uint lhs = ctx.R7;
                        uint rhs = (uint)(0x0 + 0);
                        uint result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                        ctx.R0 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
                    ctx.R14 = (uint)(0x80828B6 + 1);
                    // LoadIQSkills gets the object pointer in R0. It runs after the memcpy, so it
                    // sees the copied block at R6.
                    LoadIQSkills(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80828B5 + 1)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0,  0,  0, 0);
                    {
                        // Sets up UpdateEntityPixelPos with R0 = object and R1 = 0. N and Z come
                        // from loading the immediate.
                        uint lhs = ctx.R7;
                        uint rhs = (uint)(0x0 + 0);
                        uint result = lhs + rhs;
                        ctx.C = result < lhs;
                        ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000;
                        ctx.R0 = result;
                        uint imm = 0x0;
                        ctx.N = (int)imm < 0;
                        ctx.Z = imm == 0;
                        ctx.R1 = imm;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,  0,  0, 0);
                    ctx.R14 = (uint)(0x80828BE + 1);
                    UpdateEntityPixelPos(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80828BD + 1)) {
                        return;
                    }
                }
            }
            // Exit path, reached from every branch: R3 = 168 << 2 = 672, the same size reserved at
            // entry, and adding it to R13 releases the frame.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 0,  2,  1, 2);
            ctx.R3 = 168u;
            {
                uint result = ctx.R3 << 2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = ((ctx.R3 & 0x40000000) >= 0x40000000);
                ctx.R3 = result;
            }
            ctx.R13 = ctx.R13 + ctx.R3;
            {
                // Pops the three words pushed second (the copies of R8, R9, R10) into R3, R4 and
                // R5. The step that follows moves them back into R8, R9 and R10.
                uint addr = ctx.R13;
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                ctx.R3 = Read32(addr + 0, 0x46A146A1);
                ctx.R4 = Read32(addr + 4, 0x46A146A1);
                ctx.R5 = Read32(addr + 8, 0x46A146A1);
                ctx.R13 = addr + 12;
            }
            (ctx.R8, ctx.R9, ctx.R10) = (ctx.R3, ctx.R4, ctx.R5);
            {
                // Pops the first pushed group back into R4-R7. That leaves R13 pointing at the
                // saved R14.
                uint addr = ctx.R13;
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
                ctx.R4 = Read32(addr + 0, 0x47004700);
                ctx.R5 = Read32(addr + 4, 0x47004700);
                ctx.R6 = Read32(addr + 8, 0x47004700);
                ctx.R7 = Read32(addr + 12, 0x47004700);
                ctx.R13 = addr + 16;
            }
            {
                // Pops the saved return address into R0, leaving R13 exactly where it was on
                // entry.
                uint addr = ctx.R13;
                ctx.R0 = Read32(addr, 0x0);
                ctx.R13 = addr + 4;
            }
            {
                // If the target, with its low bit cleared, equals r15_value, the C# method simply
                // returns to its caller. Otherwise a target inside the address range checked on
                // the next line throws JumpError, and any other target goes to IndirectJump.
                // JumpCycles is told whether the low (Thumb) bit is set.
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != r15_value) {
                    if ((target & ~1u) >= 0x8082282 && (target & ~1u) < 0x80828DF + 1) { throw JumpError("ReadMonster", 0x80828D0, target); }
                    IndirectJump(ctx, target);
                }
            }
        }
    }
}
