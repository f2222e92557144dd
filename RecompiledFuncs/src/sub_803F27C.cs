/*
 * Three routines work on a record at offset 98792 inside a block whose address is stored in the
 * word at 33797144. They run on the emulated registers and flags in RecompContext and add their
 * costs to Scheduler.Cycles as they go. sub_803F27C takes a byte argument in R0, clears and seeds
 * fields of that record, and calls sub_803F38C. For a zero argument it also copies the two low
 * bits of another byte of the block into the record. sub_803F38C sets six halfwords to 0xFFFF and
 * passes three addresses derived from 33738860 to SetBGPaletteBufferColorArray and then to
 * nullsub_5. sub_803F428 compares a caller's pair of signed halfwords with the record's first pair
 * and reads the word and flag bytes that sub_803F27C clears or sets.
 */
namespace RecompiledFuncs;

using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static LibRecomp.Loads;

/// <summary>
/// Recompiled function implementations for the target binary.
/// </summary>
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes a byte in R0 and reinitialises the record at base+98792. R4 (base), R5 (the
        /// constant 1) and R6 (the mask 3) are read again after the call to sub_803F38C, so the
        /// code depends on them surviving it. Nothing is returned in R0, because the epilogue pops
        /// the return address into R0.
        /// </summary>
        public static void sub_803F27C(RecompContext ctx) {
            // Return address with its low bit cleared. It is used at the end to tell an ordinary
            // return from an indirect jump.
            uint lr = ctx.R14 & ~1U;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(12, 11, 9, 13, 2);
            // Lets pending scheduler events run once the accumulated cycle count reaches the next
            // event time, before any memory is touched.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint addr_3f282 = ctx.R13;
            // Pushes R4–R7 and R14 as five words below R13, with R4 at the lowest address, then
            // lowers R13 by 20. The epilogue pops them in the same order.
            uint new_sp = addr_3f282 - 20;
            Write32(new_sp + 0, ctx.R4);
            Write32(new_sp + 4, ctx.R5);
            Write32(new_sp + 8, ctx.R6);
            Write32(new_sp + 12, ctx.R7);
            Write32(new_sp + 16, ctx.R14);
            // The five-word burst is made cheaper by whatever SequentialSaving returns for
            // consecutive accesses from new_sp.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(new_sp, 5);
            ctx.R13 = addr_3f282 - 20;
            // R8 is pushed separately through R7 so it can be reused here and restored before
            // leaving.
            ctx.R7 = ctx.R8;
            uint addr_3f28a = ctx.R13;
            Write32(addr_3f28a - 4, ctx.R7);
            ctx.R13 = addr_3f28a - 4;
            // Shifting left and then right by 24 keeps only the low byte, so 0x1234 becomes 0x34.
            // That byte stays in R7 for both zero tests below.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            ctx.R7 = ctx.R0;
            // R8 keeps the address 33797144 for a later reload of the base pointer, and R4
            // receives the base pointer stored there. All later offsets are relative to R4.
            ctx.R0 = 33797144;
            ctx.R8 = ctx.R0;
            ctx.R4 = Word(ctx.R0, 413210785u);
            ctx.R2 = 98792;
            // R1 addresses the record at base+98792, while R2 and R3 hold 0 for the stores that
            // follow.
            ctx.R1 = ctx.R4 + ctx.R2;
            ctx.R2 = 0;
            ctx.R3 = 0;
            // Clears the eight halfwords at record offsets 0–14 and the word at offset 20.
            // sub_803F428 later reads the signed halfwords at offsets 0 and 2.
            Write16(ctx.R1 + 8, (ushort)ctx.R3);
            Write16(ctx.R1 + 10, (ushort)ctx.R3);
            Write16(ctx.R1 + 0, (ushort)ctx.R3);
            Write16(ctx.R1 + 2, (ushort)ctx.R3);
            Write16(ctx.R1 + 12, (ushort)ctx.R3);
            Write16(ctx.R1 + 14, (ushort)ctx.R3);
            Write16(ctx.R1 + 4, (ushort)ctx.R3);
            Write16(ctx.R1 + 6, (ushort)ctx.R3);
            Write32(ctx.R1 + 20, ctx.R3);
            // Writes bytes base+98838 to base+98841 as 0, 1, 1, 0, stepping R6 up from 98839 so
            // that R6 ends at 98841.
            ctx.R5 = 98838;
            ctx.R0 = ctx.R4 + ctx.R5;
            Write8(ctx.R0, (byte)ctx.R2);
            ctx.R6 = 98839;
            ctx.R0 = ctx.R4 + ctx.R6;
            ctx.R5 = 1;
            Write8(ctx.R0, (byte)ctx.R5);
            ctx.R6 = ctx.R6 + 1;
            ctx.R0 = ctx.R4 + ctx.R6;
            Write8(ctx.R0, (byte)ctx.R5);
            ctx.R6 = ctx.R6 + 1;
            ctx.R0 = ctx.R4 + ctx.R6;
            Write8(ctx.R0, (byte)ctx.R2);
            Write32(ctx.R1 + 24, ctx.R3);
            Write32(ctx.R1 + 28, ctx.R3);
            uint r0 = ctx.R7;
            // For a zero argument byte, eight more bytes are cleared; otherwise those bytes keep
            // their previous values.
            ctx.Z = r0 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(9, 8, 7, 0, 0);
                // R6 starts at 98841, so the offsets visited are 98826, 98832, 98831, 98829,
                // 98833, 98830, 98827 and 98828. Every byte from 98826 to 98833 is zeroed exactly
                // once, including the two flags that sub_803F428 tests.
                ctx.R6 = ctx.R6 - 15;
                ctx.R0 = ctx.R4 + ctx.R6;
                Write8(ctx.R0, (byte)ctx.R2);
                ctx.R6 = ctx.R6 + 6;
                ctx.R0 = ctx.R4 + ctx.R6;
                Write8(ctx.R0, (byte)ctx.R2);
                ctx.R6 = ctx.R6 - 1;
                ctx.R0 = ctx.R4 + ctx.R6;
                Write8(ctx.R0, (byte)ctx.R2);
                ctx.R6 = ctx.R6 - 2;
                ctx.R0 = ctx.R4 + ctx.R6;
                Write8(ctx.R0, (byte)ctx.R2);
                ctx.R6 = ctx.R6 + 4;
                ctx.R0 = ctx.R4 + ctx.R6;
                Write8(ctx.R0, (byte)ctx.R2);
                ctx.R6 = ctx.R6 - 3;
                ctx.R0 = ctx.R4 + ctx.R6;
                Write8(ctx.R0, (byte)ctx.R2);
                ctx.R6 = ctx.R6 - 3;
                ctx.R0 = ctx.R4 + ctx.R6;
                Write8(ctx.R0, (byte)ctx.R2);
                ctx.R6 = ctx.R6 + 1;
                ctx.R0 = ctx.R4 + ctx.R6;
                Write8(ctx.R0, (byte)ctx.R2);
            }
            // Both branches rejoin here. Clearing the word at record offset 16 (base+98808) makes
            // sub_803F428 skip its sight call until that word becomes nonzero.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 10, 9, 2, 0);
            Write32(ctx.R1 + 16, ctx.R3);
            // Stores 3 at base+98824, then zeroes base+98842, 98834, 98843, 98844 and 98836 by
            // stepping R1 by +18, −8, +9, +1 and −8.
            ctx.R1 = 98824;
            ctx.R0 = ctx.R4 + ctx.R1;
            ctx.R6 = 3;
            Write8(ctx.R0, (byte)ctx.R6);
            ctx.R1 = ctx.R1 + 18;
            ctx.R0 = ctx.R4 + ctx.R1;
            Write8(ctx.R0, (byte)ctx.R2);
            ctx.R1 = ctx.R1 - 8;
            ctx.R0 = ctx.R4 + ctx.R1;
            Write8(ctx.R0, (byte)ctx.R2);
            ctx.R1 = ctx.R1 + 9;
            ctx.R0 = ctx.R4 + ctx.R1;
            Write8(ctx.R0, (byte)ctx.R2);
            ctx.R1 = ctx.R1 + 1;
            ctx.R0 = ctx.R4 + ctx.R1;
            Write8(ctx.R0, (byte)ctx.R2);
            ctx.R1 = ctx.R1 - 8;
            ctx.R0 = ctx.R4 + ctx.R1;
            Write8(ctx.R0, (byte)ctx.R2);
            // Sets base+98837 to 1. The add also updates N, Z, C and V, but this method recomputes
            // them before its next test.
            ctx.R2 = 98837;
            uint r4_1 = ctx.R4;
            uint r2_1 = ctx.R2;
            uint tmp_3f36a = r4_1 + r2_1;
            ctx.N = (int)tmp_3f36a < 0;
            ctx.Z = tmp_3f36a == 0;
            ctx.C = tmp_3f36a < r4_1;
            ctx.V = (int)((r4_1 ^ tmp_3f36a) & (r2_1 ^ tmp_3f36a)) < 0;
            ctx.R0 = tmp_3f36a;
            Write8(ctx.R0, (byte)ctx.R5);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets a return address with the low bit set. After the call, an unwinding state
            // goes on only if Recomp.TryResumeAt accepts the same address with the bit cleared;
            // otherwise this method returns immediately.
            ctx.R14 = 134476589;
            Funcs.sub_803F38C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134476588)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 1);
            ctx.R1 = 33746428;
            // Stores 0xFFFF as a full 32-bit word at the fixed address 33746428.
            ctx.R0 = 65535; // 0xFFFF (IMM)
            Write32(ctx.R1, ctx.R0);
            uint r0_2 = ctx.R7;
            uint r1_3 = 0;
            uint tmp_3f398 = r0_2 - r1_3;
            ctx.N = (int)tmp_3f398 < 0;
            ctx.Z = tmp_3f398 == 0;
            ctx.C = r0_2 >= r1_3;
            ctx.V = (int)((r0_2 ^ r1_3) & (r0_2 ^ tmp_3f398)) < 0;
            // Only for a zero argument byte: the base pointer is reloaded through R8 and the byte
            // at base+116106 is read.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 3, 4, 1, 3);
                ctx.R1 = ctx.R8;
                ctx.R0 = Word(ctx.R1, 411048064u);
                ctx.R2 = 116106;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R1 = Read8(ctx.R0, 1074282504u);
                // R6 still holds 3, so the stored value is that byte's two low bits. For example,
                // 0x06 gives 2 and 0x04 gives 0. The result goes to base+98825.
                ctx.R0 = ctx.R6;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R6 = 98825;
                ctx.R1 = ctx.R4 + ctx.R6;
                Write8(ctx.R1, (byte)ctx.R0);
                uint r0_4 = ctx.R0;
                uint r1_5 = 0;
                uint tmp_3f3c4 = r0_4 - r1_5;
                ctx.N = (int)tmp_3f3c4 < 0;
                ctx.Z = tmp_3f3c4 == 0;
                ctx.C = r0_4 >= r1_5;
                ctx.V = (int)((r0_4 ^ r1_5) & (r0_4 ^ tmp_3f3c4)) < 0;
                // When those two bits are 0, base+98828 is set to 1 from R5. A nonzero result
                // leaves the byte as it was cleared above.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 1, 0, 1);
                    ctx.R1 = 98828;
                    uint r0_6 = ctx.R4;
                    uint r1_7 = ctx.R1;
                    uint tmp_3f2f0 = r0_6 + r1_7;
                    ctx.N = (int)tmp_3f2f0 < 0;
                    ctx.Z = tmp_3f2f0 == 0;
                    ctx.C = tmp_3f2f0 < r0_6;
                    ctx.V = (int)((r0_6 ^ tmp_3f2f0) & (r1_7 ^ tmp_3f2f0)) < 0;
                    ctx.R0 = tmp_3f2f0;
                    Write8(ctx.R0, (byte)ctx.R5);
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            // Epilogue: pops the saved R8 first, since it was pushed last, then R4–R7, then the
            // saved R14 into R0.
            uint addr_3f308 = ctx.R13;
            uint addr_3f30a = addr_3f308;
            ctx.R3 = Read32(addr_3f30a, 3169893616u);
            ctx.R13 = addr_3f308 + 4;
            ctx.R8 = ctx.R3;
            uint addr_3f30c = ctx.R13;
            uint addr_3f30e = addr_3f30c;
            ctx.R4 = Read32(addr_3f30e, 1191200512u);
            ctx.R5 = Read32(addr_3f30e + 4, 1191200512u);
            ctx.R6 = Read32(addr_3f30e + 8, 1191200512u);
            ctx.R7 = Read32(addr_3f30e + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_3f30e, 4);
            ctx.R13 = addr_3f30c + 16;
            uint addr_3f310 = ctx.R13;
            uint addr_3f312 = addr_3f310;
            ctx.R0 = Read32(addr_3f312, 0u);
            ctx.R13 = addr_3f310 + 4;
            // A target equal to the entry return address is a normal return. A target inside the
            // 270-byte window starting at 134476414 raises Recomp.JumpError. Anything else goes
            // through Recomp.IndirectJump. Targets below the window wrap to large unsigned values
            // and fail the range test.
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1U) == lr) return;
            if ((target & ~1U) - 134476414U < 270U) throw Recomp.JumpError("sub_803F27C", 134476636, target);
            Recomp.IndirectJump(ctx, target);
        }

        /// <summary>
        /// Takes no arguments from R0–R3. It resets six halfwords of the record, then calls
        /// SetBGPaletteBufferColorArray three times and nullsub_5 three times, with R0 = 253, 254
        /// and 255 paired with matching addresses in R1.
        /// </summary>
        public static void sub_803F38C(RecompContext ctx) {
            uint lr = ctx.R14 & ~1U;
            Scheduler.Cycles += 9 + CPUTiming.ROMFetch(19, 10, 6, 11, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint addr_3f43a = ctx.R13;
            // Pushes R4–R6 and R14 (16 bytes), then R8 through R6, in the same pattern as
            // sub_803F27C.
            uint new_sp_2 = addr_3f43a - 16;
            Write32(new_sp_2 + 0, ctx.R4);
            Write32(new_sp_2 + 4, ctx.R5);
            Write32(new_sp_2 + 8, ctx.R6);
            Write32(new_sp_2 + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(new_sp_2, 4);
            ctx.R13 = addr_3f43a - 16;
            ctx.R6 = ctx.R8;
            uint addr_3f42a = ctx.R13;
            Write32(addr_3f42a - 4, ctx.R6);
            ctx.R13 = addr_3f42a - 4;
            // Loads the same base pointer from 33797144; R2 points at the record at base+98792.
            ctx.R0 = 33797144;
            ctx.R1 = Word(ctx.R0, 403314698u);
            ctx.R0 = 98792;
            ctx.R2 = ctx.R1 + ctx.R0;
            // Writes 0xFFFF to the halfwords at base+98846, 98848, 98850, 98852, 98854 and 98856,
            // a contiguous 12-byte run. 0 − 1 gives 0xFFFFFFFF, which truncates to the same
            // 0xFFFF.
            ctx.R0 = 65535; // 0xFFFF (IMM)
            Write16(ctx.R2 + 58, (ushort)ctx.R0);
            ctx.R0 = 1;
            ctx.R0 = 0 - ctx.R0;
            Write16(ctx.R2 + 60, (ushort)ctx.R0);
            Write16(ctx.R2 + 62, (ushort)ctx.R0);
            ctx.R0 = 98856;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R0 = 1;
            ctx.R0 = 0 - ctx.R0;
            Write16(ctx.R1, (ushort)ctx.R0);
            Write16(ctx.R2 + 54, (ushort)ctx.R0);
            Write16(ctx.R2 + 56, (ushort)ctx.R0);
            // Reads byte 11 of the block whose address is stored in the word at 33797228.
            ctx.R0 = 33797228;
            ctx.R0 = Word(ctx.R0, 1111769668u);
            ctx.R0 = Read8(ctx.R0 + 11, 1124352772u);
            // (−b | b) has its sign bit set for every nonzero byte b, so the arithmetic shift
            // yields all ones, or 0 when b is 0. Masking with 256 then leaves R4 = 256 for a
            // nonzero byte and 0 for a zero byte.
            ctx.R4 = 0 - ctx.R0;
            ctx.R4 = ctx.R4 | ctx.R0;
            ctx.R4 = (uint)((int)ctx.R4 >> 31);
            ctx.R0 = 128; // 0x80 (IMM)
            ctx.R0 = ctx.R0 << 1;
            ctx.R4 = ctx.R4 & ctx.R0;
            // R8 = 33738860 + R4, which is 33738860 for a zero byte or 33739116 for a nonzero one.
            // It is the R1 argument of the first call, with R0 = 253.
            ctx.R5 = 33738860;
            uint r0_3 = ctx.R4;
            uint r1_5 = ctx.R5;
            uint tmp_3f46e = r0_3 + r1_5;
            ctx.C = tmp_3f46e < r0_3;
            ctx.V = (int)((r0_3 ^ tmp_3f46e) & (r1_5 ^ tmp_3f46e)) < 0;
            ctx.R0 = tmp_3f46e;
            ctx.R8 = ctx.R0;
            ctx.R0 = 253; // 0xFD (IMM)
            uint tmp_3f472 = ctx.R0;
            ctx.N = (int)tmp_3f472 < 0;
            ctx.Z = tmp_3f472 == 0;
            ctx.R0 = tmp_3f472;
            ctx.R1 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134476757;
            Funcs.SetBGPaletteBufferColorArray(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134476756)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // R6 = 33738864 + R4, passed with R0 = 254. The add of 0 only copies the value and
            // sets the flags.
            ctx.R6 = ctx.R5 + 4;
            ctx.R6 = ctx.R4 + ctx.R6;
            ctx.R0 = 254; // 0xFE (IMM)
            uint r0_7 = ctx.R6;
            uint r1_8 = 0U;
            uint tmp_3f478 = r0_7 + r1_8;
            ctx.N = (int)tmp_3f478 < 0;
            ctx.Z = tmp_3f478 == 0;
            ctx.C = tmp_3f478 < r0_7;
            ctx.V = (int)((r0_7 ^ tmp_3f478) & (r1_8 ^ tmp_3f478)) < 0;
            ctx.R1 = tmp_3f478;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134476769;
            Funcs.SetBGPaletteBufferColorArray(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134476768)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // R4 becomes 33738868 plus its own offset and is passed with R0 = 255. From here on,
            // R4, R6 and R8 must keep these addresses across the calls.
            ctx.R5 = ctx.R5 + 8;
            ctx.R4 = ctx.R4 + ctx.R5;
            ctx.R0 = 255; // 0xFF (IMM)
            uint r0_9 = ctx.R4;
            uint r1_10 = 0U;
            uint tmp_3f47e = r0_9 + r1_10;
            ctx.N = (int)tmp_3f47e < 0;
            ctx.Z = tmp_3f47e == 0;
            ctx.C = tmp_3f47e < r0_9;
            ctx.V = (int)((r0_9 ^ tmp_3f47e) & (r1_10 ^ tmp_3f47e)) < 0;
            ctx.R1 = tmp_3f47e;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134476781;
            Funcs.SetBGPaletteBufferColorArray(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134476780)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Repeats the same three R0/R1 pairs, in the same order, as calls to nullsub_5.
            ctx.R0 = 253; // 0xFD (IMM)
            uint tmp_3f484 = ctx.R0;
            ctx.N = (int)tmp_3f484 < 0;
            ctx.Z = tmp_3f484 == 0;
            ctx.R0 = tmp_3f484;
            ctx.R1 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134476789;
            Funcs.nullsub_5(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134476788)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 254; // 0xFE (IMM)
            uint r0_11 = ctx.R6;
            uint r1_12 = 0U;
            uint tmp_3f494 = r0_11 + r1_12;
            ctx.N = (int)tmp_3f494 < 0;
            ctx.Z = tmp_3f494 == 0;
            ctx.C = tmp_3f494 < r0_11;
            ctx.V = (int)((r0_11 ^ tmp_3f494) & (r1_12 ^ tmp_3f494)) < 0;
            ctx.R1 = tmp_3f494;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134476797;
            Funcs.nullsub_5(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134476796)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 255; // 0xFF (IMM)
            uint r0_13 = ctx.R4;
            uint r1_14 = 0U;
            uint tmp_3f4a0 = r0_13 + r1_14;
            ctx.N = (int)tmp_3f4a0 < 0;
            ctx.Z = tmp_3f4a0 == 0;
            ctx.C = tmp_3f4a0 < r0_13;
            ctx.V = (int)((r0_13 ^ tmp_3f4a0) & (r1_14 ^ tmp_3f4a0)) < 0;
            ctx.R1 = tmp_3f4a0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134476805;
            Funcs.nullsub_5(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134476804)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            // Epilogue: restores R8, then R4–R6, and pops the saved return address into R0. The
            // window that raises JumpError is the 154 bytes starting at 134476686.
            uint addr_3f49c = ctx.R13;
            uint addr_3f49e = addr_3f49c;
            ctx.R3 = Read32(addr_3f49e, 3161504880u);
            ctx.R13 = addr_3f49c + 4;
            ctx.R8 = ctx.R3;
            uint addr_3f4a0 = ctx.R13;
            uint addr_3f4a2 = addr_3f4a0;
            ctx.R4 = Read32(addr_3f4a2, 1191200512u);
            ctx.R5 = Read32(addr_3f4a2 + 4, 1191200512u);
            ctx.R6 = Read32(addr_3f4a2 + 8, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_3f4a2, 3);
            ctx.R13 = addr_3f4a0 + 12;
            uint addr_3f4a4 = ctx.R13;
            uint addr_3f4a6 = addr_3f4a4;
            ctx.R0 = Read32(addr_3f4a6, 0u);
            ctx.R13 = addr_3f4a4 + 4;
            uint target_2 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target_2, (target_2 & 1) != 0);
            if ((target_2 & ~1U) == lr) return;
            if ((target_2 & ~1U) - 134476686U < 154U) throw Recomp.JumpError("sub_803F38C", 134476812, target_2);
            Recomp.IndirectJump(ctx, target_2);
        }

        /// <summary>
        /// Takes in R0 the address of two signed halfwords and checks them against the pair at the
        /// start of the record. Returns in R0 either 0 when a distance is too large, 1 when both
        /// are in range and no sight call is needed, or the low byte of IsPositionActuallyInSight's
        /// result.
        /// </summary>
        public static void sub_803F428(RecompContext ctx) {
            uint lr = ctx.R14 & ~1U;
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(4, 3, 5, 2, 4);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Saves only R4–R6 and R14, since this method does not use R8.
            uint addr_3f428 = ctx.R13;
            uint new_sp_3 = addr_3f428 - 16;
            Write32(new_sp_3 + 0, ctx.R4);
            Write32(new_sp_3 + 4, ctx.R5);
            Write32(new_sp_3 + 8, ctx.R6);
            Write32(new_sp_3 + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(new_sp_3, 4);
            ctx.R13 = addr_3f428 - 16;
            // For the whole method, R4 keeps the argument pointer, R3 the base pointer and R2 the
            // record address.
            ctx.R4 = ctx.R0;
            ctx.R0 = 33797144;
            ctx.R3 = Word(ctx.R0, 404363290u);
            ctx.R0 = 98792;
            ctx.R2 = ctx.R3 + ctx.R0;
            // R5 is the word at base+98808 that sub_803F27C clears. It decides below whether the
            // sight call is made.
            ctx.R5 = Word(ctx.R2 + 16, 1603362705u);
            ctx.R6 = 0;
            // Difference of the first halfwords, stored value minus argument, with both
            // sign-extended.
            ctx.R1 = SignedHalfword(ctx.R2 + ctx.R6, 1604345760u);
            ctx.R6 = 0;
            ctx.R0 = SignedHalfword(ctx.R4 + ctx.R6, 687876352u);
            ctx.R1 = ctx.R1 - ctx.R0;
            uint r0_1 = ctx.R1;
            uint r1_1 = 0;
            uint tmp_3f440 = r0_1 - r1_1;
            ctx.N = (int)tmp_3f440 < 0;
            ctx.V = (int)((r0_1 ^ r1_1) & (r0_1 ^ tmp_3f440)) < 0;
            // N != V means the difference is negative, so it is negated to get its absolute value.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 0 - ctx.R1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint r0_2 = ctx.R1;
            uint r1_2 = 6;
            uint tmp_3f448 = r0_2 - r1_2;
            ctx.N = (int)tmp_3f448 < 0;
            ctx.Z = tmp_3f448 == 0;
            ctx.C = r0_2 >= r1_2;
            ctx.V = (int)((r0_2 ^ r1_2) & (r0_2 ^ tmp_3f448)) < 0;
            bool inRange = false;
            bool sightChecked = false;
            // This branch is taken when the distance is greater than 6 (signed greater-than: Z
            // clear and N == V), and the result is then 0. A distance of exactly 6 goes on. For
            // example, stored 10 against argument 3 gives 7 and returns 0.
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                ctx.R0 = 2;
                // Same absolute difference for the halfwords at offset 2, with a limit of 5. For
                // example, stored 20 against argument 24 gives 4 and passes.
                ctx.R1 = SignedHalfword(ctx.R2 + ctx.R0, 1604345760u);
                ctx.R6 = 2;
                ctx.R0 = SignedHalfword(ctx.R4 + ctx.R6, 687876352u);
                ctx.R1 = ctx.R1 - ctx.R0;
                uint r0_3 = ctx.R1;
                uint r1_3 = 0;
                uint tmp_3f456 = r0_3 - r1_3;
                ctx.N = (int)tmp_3f456 < 0;
                ctx.V = (int)((r0_3 ^ r1_3) & (r0_3 ^ tmp_3f456)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 0 - ctx.R1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint r0_4 = ctx.R1;
                uint r1_4 = 5;
                uint tmp_3f45e = r0_4 - r1_4;
                ctx.N = (int)tmp_3f45e < 0;
                ctx.Z = tmp_3f45e == 0;
                ctx.C = r0_4 >= r1_4;
                ctx.V = (int)((r0_4 ^ r1_4) & (r0_4 ^ tmp_3f45e)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Both distances are within their limits, so the result is 1 unless the sight
                    // call runs.
                    inRange = true;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    ctx.R1 = 98827;
                    ctx.R0 = ctx.R3 + ctx.R1;
                    // A nonzero byte at base+98827 ends the checks with 1.
                    ctx.R0 = Read8(ctx.R0, 3507867925u);
                    uint r0_5 = ctx.R0;
                    uint r1_5 = 0;
                    uint tmp_3f466 = r0_5 - r1_5;
                    ctx.Z = tmp_3f466 == 0;
                    ctx.C = r0_5 >= r1_5;
                    ctx.V = (int)((r0_5 ^ r1_5) & (r0_5 ^ tmp_3f466)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        ctx.R6 = 98828;
                        ctx.R0 = ctx.R3 + ctx.R6;
                        // Likewise, a nonzero byte at base+98828 gives 1 without the sight call.
                        ctx.R0 = Read8(ctx.R0, 3507540240u);
                        uint r0_6 = ctx.R0;
                        uint r1_6 = 0;
                        uint tmp_3f46e = r0_6 - r1_6;
                        ctx.Z = tmp_3f46e == 0;
                        ctx.C = r0_6 >= r1_6;
                        ctx.V = (int)((r0_6 ^ r1_6) & (r0_6 ^ tmp_3f46e)) < 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint r0_7 = ctx.R5;
                            uint r1_7 = 0;
                            uint tmp_3f472 = r0_7 - r1_7;
                            ctx.Z = tmp_3f472 == 0;
                            ctx.C = r0_7 >= r1_7;
                            ctx.V = (int)((r0_7 ^ r1_7) & (r0_7 ^ tmp_3f472)) < 0;
                            // A zero word at base+98808 also gives 1; only a nonzero word leads to
                            // the call.
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                // Calls IsPositionActuallyInSight with the record address in R0
                                // and the argument pointer in R1.
                                ctx.R0 = ctx.R2;
                                uint r0_8 = ctx.R4;
                                uint r1_8 = 0;
                                uint tmp_3f478 = r0_8 + r1_8;
                                ctx.N = (int)tmp_3f478 < 0;
                                ctx.Z = tmp_3f478 == 0;
                                ctx.C = tmp_3f478 < r0_8;
                                ctx.V = (int)((r0_8 ^ tmp_3f478) & (r1_8 ^ tmp_3f478)) < 0;
                                ctx.R1 = tmp_3f478;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134476927;
                                Funcs.IsPositionActuallyInSight(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134476926)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // The call's result is cut to its low byte and becomes the return
                                // value. Setting sightChecked skips the fallback assignments
                                // below.
                                ctx.R0 = ctx.R0 << 24;
                                uint tmp_3f482 = ctx.R0 >> 24;
                                ctx.N = (int)tmp_3f482 < 0;
                                ctx.Z = tmp_3f482 == 0;
                                ctx.C = (ctx.R0 & 8388608u) != 0;
                                ctx.R0 = tmp_3f482;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                sightChecked = true;
                            }
                        }
                    }
                }
            }
            // Paths that never made the sight call set R0 here: 1 when both distances passed, 0
            // otherwise.
            if (!sightChecked) {
                if (inRange) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint tmp_3f488 = 1;
                    ctx.N = (int)tmp_3f488 < 0;
                    ctx.Z = tmp_3f488 == 0;
                    ctx.R0 = tmp_3f488;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint tmp_3f48c = 0;
                    ctx.N = (int)tmp_3f48c < 0;
                    ctx.Z = tmp_3f48c == 0;
                    ctx.R0 = tmp_3f48c;
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Restores R4–R6 and pops the return address into R1 rather than R0, so the result in
            // R0 survives. The rejected window is the 118 bytes starting at 134476842.
            uint addr_3f48e = ctx.R13;
            uint addr_3f490 = addr_3f48e;
            ctx.R4 = Read32(addr_3f490, 1191724808u);
            ctx.R5 = Read32(addr_3f490 + 4, 1191724808u);
            ctx.R6 = Read32(addr_3f490 + 8, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_3f490, 3);
            ctx.R13 = addr_3f48e + 12;
            uint addr_3f492 = ctx.R13;
            uint addr_3f494 = addr_3f492;
            ctx.R1 = Read32(addr_3f494, 3036722432u);
            ctx.R13 = addr_3f492 + 4;
            uint target_3 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target_3, (target_3 & 1) != 0);
            if ((target_3 & ~1U) == lr) return;
            if ((target_3 & ~1U) - 134476842U < 118U) throw Recomp.JumpError("sub_803F428", 134476958, target_3);
            Recomp.IndirectJump(ctx, target_3);
        }
    }
}
