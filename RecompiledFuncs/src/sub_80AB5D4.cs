/*
 * Runs one guest routine against the shared CPU context: guest registers live in ctx, memory goes
 * through Memory and Loads, and each block adds its cost to Scheduler.Cycles, with
 * Recomp.HandleEvents run once that count reaches Scheduler.NextEvent. The object pointer arrives
 * in R0 and stays in R9, and the signed halfword at R9+316 selects a 12-byte record (kept in R8)
 * in a table whose base is the word at the fixed address 50338688. If bit 13 of the word at R9+284
 * is set, only a few fields are reset and the record's index word may be replaced. Otherwise a
 * point in the stack frame is walked toward successive table entries, spending a step budget and
 * wrapping the index modulo 64. The routine then adjusts the record's first word in steps of 256
 * and updates several byte and halfword fields of R9 through a chain of calls. Every call can end
 * the routine early when Recomp is unwinding, and the shared epilogue restores R4–R10 before it
 * returns or hands off to Recomp.IndirectJump.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes all input through ctx: R0 is the object pointer, R13 the guest stack pointer
            /// and R14 the return address. R4–R10 and R13 are restored by the epilogue at L13,
            /// while R0–R3 and R12 come back holding scratch values.
            /// </summary>
            public static void sub_80AB5D4(RecompContext ctx)
            {
                // Bit 0 of the entry return address is cleared so that the check after the final
                // pop matches the popped value whatever its low bit is; a match means the C#
                // return is enough to get back to the caller.
                uint r14_orig = ctx.R14 & ~1u;
                // Charges the entry block up front. If the running count has reached NextEvent,
                // pending scheduler work runs before any guest register or memory is changed.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(14, 3, 5, 0, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4–R7 and R14 as five words just below SP, R4 at the lowest address, in
                // the order the second pop at L13 reads them back. The SequentialSaving credit is
                // taken once for the burst of five writes.
                uint SP = ctx.R13;
                uint addr = SP - 20;
                Memory.Write32(addr, ctx.R4);
                Memory.Write32(addr + 4, ctx.R5);
                Memory.Write32(addr + 8, ctx.R6);
                Memory.Write32(addr + 12, ctx.R7);
                Memory.Write32(addr + 16, ctx.R14);
                // The SequentialSaving credit reduces the cycle count rather than adding to it,
                // for the same five-word burst.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
                ctx.R13 = SP - 20;
                // R8–R10 have to pass through R5–R7 before they can be stored, so they are copied
                // there; those registers are already saved by the first push. This 3-word block
                // sits lowest on the stack, so it is the first one popped at exit.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                uint SP_1 = ctx.R13;
                uint addr_1 = SP_1 - 12;
                Memory.Write32(addr_1, ctx.R5);
                Memory.Write32(addr_1 + 4, ctx.R6);
                Memory.Write32(addr_1 + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_1, 3);
                ctx.R13 = SP_1 - 12;
                // Reserves 44 bytes of locals. sp+0..15 are scratch pairs for the
                // SetVecFromDirectionSpeed path, sp+16/20 the moving point, sp+24/28 a difference
                // pair, sp+32/36 the base pair and sp+40 a pointer to sp+16.
                ctx.R13 = ctx.R13 - 44;
                // R9 keeps the object pointer for the whole routine, because R0 is reused as
                // scratch straight away and is also the argument and result register of every
                // call.
                ctx.R9 = ctx.R0;
                ctx.R4 = 50338688u;
                // Field offsets are built by shifting a small constant left: 158<<1 = 316, so R2
                // points at the signed halfword n at R9+316 that selects the record.
                ctx.R2 = 158u;
                ctx.R2 = ctx.R2 << 1;
                ctx.R2 = ctx.R2 + ctx.R9;
                ctx.R0 = 0u;
                // n is loaded sign-extended, so a negative halfword gives a negative multiple of
                // 12 and selects a record that lies before the base.
                ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 406853696u);
                // R8 = base + n*12, computed as ((n<<1)+n)<<2. For n = 3 that is (6+3)*4 = 36
                // bytes past the base. R8 names this record for the rest of the routine: its first
                // word, the word at +4 and the index word at +8 are all read and written below.
                ctx.R0 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 2;
                // R3 keeps the table base from here. The L3 path reads R3+36 from it again without
                // reloading it.
                ctx.R3 = Loads.Word(ctx.R4, 1182811776u);
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R8 = ctx.R0;
                ctx.R0 = ctx.R1;
                ctx.R5 = ctx.R4;
                {
                    // Compares n with zero. Only Z decides the branch; the other flags are stored
                    // in ctx just as a subtraction of zero sets them.
                    uint lhs = ctx.R0;
                    uint rhs = 0u;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                // Each arm of a branch charges its own fetch cost, so the taken and not-taken
                // paths add different cycle counts. A zero n skips all the work and goes straight
                // to the epilogue.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L13;
                }
                // Stores 768 (192<<2) in the halfword at R9+350 and 1 in the halfword at R9+352
                // before the flag test. Both paths below depend on these writes being made.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(14, 2, 3, 0, 1);
                ctx.R1 = 175u;
                ctx.R1 = ctx.R1 << 1;
                ctx.R1 = ctx.R1 + ctx.R9;
                ctx.R0 = 192u;
                ctx.R0 = ctx.R0 << 2;
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R1 = 176u;
                ctx.R1 = ctx.R1 << 1;
                ctx.R1 = ctx.R1 + ctx.R9;
                ctx.R0 = 1u;
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R0 = 142u;
                ctx.R0 = ctx.R0 << 1;
                ctx.R0 = ctx.R0 + ctx.R9;
                // Tests bit 13 (128<<6 = 8192) of the word at R9+284. If it is clear, control goes
                // to L3, the point-walking path, and R2 is left at zero, which L3 relies on. If it
                // is set, the block below runs and the routine then ends without a walk.
                ctx.R2 = Loads.Word(ctx.R0, 25166208u);
                ctx.R0 = 128u;
                ctx.R0 = ctx.R0 << 6;
                ctx.R2 = ctx.R2 & ctx.R0;
                {
                    uint res = ctx.R2;
                    ctx.Z = res == 0u;
                }
                // Only Z is updated by the AND, so the other flags keep the values left by the
                // earlier test of n.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                }
                // Reads the signed byte at R9+322 (161<<1). R2 keeps that address for the write of
                // 4 further down.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R2 = 161u;
                ctx.R2 = ctx.R2 << 1;
                ctx.R2 = ctx.R2 + ctx.R9;
                ctx.R0 = 0u;
                ctx.R0 = (uint)(sbyte)Memory.Read8(ctx.R2 + ctx.R0, 3507015944u);
                {
                    uint res = ctx.R0 - 4u;
                    ctx.Z = res == 0u;
                }
                // The reset block below is skipped through L0 only when that byte is already 4 and
                // the signed halfword at R9+360 already equals 2048 (128<<4). Any other
                // combination of the two rewrites the fields.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                    ctx.R0 = 180u;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R0 = ctx.R0 + ctx.R9;
                    ctx.R3 = 0u;
                    ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 16777472u);
                    ctx.R0 = 128u;
                    ctx.R0 = ctx.R0 << 4;
                    {
                        uint res = ctx.R1 - ctx.R0;
                        ctx.Z = res == 0u;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L0;
                    }
                }
                // Resets state: word R9+356 = 0, halfword R9+360 = 2048, byte R9+322 = 4 and byte
                // R9+348 = 1. The last byte is the flag that L12 tests to force a sub_80A6EFC
                // update on a later pass.
                Scheduler.Cycles += CPUTiming.ROMFetch(11, 4, 3, 0, 0);
                ctx.R1 = 178u;
                ctx.R1 = ctx.R1 << 1;
                ctx.R1 = ctx.R1 + ctx.R9;
                ctx.R0 = 0u;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 = 180u;
                ctx.R1 = ctx.R1 << 1;
                ctx.R1 = ctx.R1 + ctx.R9;
                ctx.R0 = 128u;
                ctx.R0 = ctx.R0 << 4;
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R0 = 4u;
                Memory.Write8(ctx.R2, (byte)ctx.R0);
                ctx.R1 = 174u;
                ctx.R1 = ctx.R1 << 1;
                ctx.R1 = ctx.R1 + ctx.R9;
                ctx.R0 = 1u;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
            // Loads the structure that the fixed address points to and reads its signed byte at
            // +40. A value of -1 (built as 0 - 1) skips both calls below.
            L0:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                ctx.R0 = Loads.Word(ctx.R5, 841495080u);
                ctx.R2 = ctx.R0;
                ctx.R2 = ctx.R2 + 40u;
                ctx.R1 = 0u;
                ctx.R1 = (uint)(sbyte)Memory.Read8(ctx.R2 + ctx.R1, 1111507520u);
                ctx.R0 = 1u;
                ctx.R0 = 0u - ctx.R0;
                {
                    // Only Z and V are computed here; N and C keep their earlier values, and Z
                    // alone chooses the branch.
                    uint lhs = ctx.R1;
                    uint rhs = ctx.R0;
                    uint res = lhs - rhs;
                    ctx.Z = res == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // SetVecFromDirectionSpeed is called with R0 = sp (the scratch pair), R1 = the
                    // signed byte from +40 and R2 = 256 (128<<1).
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R2 = 128u;
                    {
                        // The shift also sets N, Z and C in ctx. C takes bit 31 of 128, which is
                        // clear.
                        uint res = ctx.R2 << 1;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = (ctx.R2 & 0x80000000u) != 0u;
                        ctx.R2 = res;
                    }
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 holds the resume address with bit 0 set, and TryResumeAt is given the
                    // same address with bit 0 clear (134919821 against 134919820). If unwinding is
                    // under way and cannot resume here, the routine returns at once without
                    // running its epilogue.
                    ctx.R14 = 134919821u;
                    Funcs.SetVecFromDirectionSpeed(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134919820u))
                    {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 3, 1);
                    // Copies the two words at sp and sp+4, the area handed to the previous call in
                    // R0, into sp+8 and sp+12. sub_80A9F94 then receives the object in R0 and sp+8
                    // in R1.
                    ctx.R0 = Loads.Word(ctx.R13, 2416087042u);
                    ctx.R1 = Loads.Word(ctx.R13 + 4, 2432930051u);
                    Memory.Write32(ctx.R13 + 8, ctx.R0);
                    Memory.Write32(ctx.R13 + 12, ctx.R1);
                    ctx.R1 = ctx.R13 + 8;
                    ctx.R0 = ctx.R9;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134919837u;
                    Funcs.sub_80A9F94(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134919836u))
                    {
                        return;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // On the bit-13 path only the record's index word at R8+8 can still change. A
                // non-negative index (N == V after comparing with zero) ends the routine here.
                ctx.R4 = ctx.R8;
                ctx.R0 = Loads.Word(ctx.R4 + 8, 3674266368u);
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0u;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                // N != V after subtracting zero means the value is negative in signed terms; this
                // is the test used for every signed comparison with zero in the routine.
                if (ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L13;
                }
                // A negative index is replaced by the word at offset 36 of the structure, but only
                // if that word is non-negative. Otherwise the routine ends with the index left
                // unchanged.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R0 = Loads.Word(ctx.R5, 671098880u);
                ctx.R0 = Loads.Word(ctx.R0 + 36, 3657488896u);
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0u;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L13;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 2, 2, 1, 0);
                // Stores the new index, then writes zero to words R8 and R8+4. Producing that zero
                // also sets N and Z, as the block shows.
                Memory.Write32(ctx.R4 + 8, ctx.R0);
                {
                    uint res = 0u;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.R0 = res;
                }
                Memory.Write32(ctx.R4, ctx.R0);
                Memory.Write32(ctx.R4 + 4, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L13;
            // L1 is reached from the walk when dy is positive and larger than the remaining budget
            // R7. The point's y at sp+20 (the pointer at sp+40 plus 4) moves up by the whole
            // budget and the walk stops. Example: y = 100 with budget 8 gives 108.
            L1:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 2, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R5 = Loads.Word(ctx.R13 + 40, 406329400u);
                ctx.R0 = Loads.Word(ctx.R5 + 4, 1617453160u);
                {
                    uint lhs = ctx.R7;
                    uint rhs = ctx.R0;
                    uint res = lhs + rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.C = res < lhs;
                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                    ctx.R0 = res;
                }
                Memory.Write32(ctx.R5 + 4, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L9;
            // L2 mirrors L1 for a negative dy whose size exceeds the budget: y moves down by R7,
            // so 100 with budget 8 gives 92. The walk then ends at L9.
            L2:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 2, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = Loads.Word(ctx.R13 + 40, 465574848u);
                ctx.R0 = Loads.Word(ctx.R1 + 4, 1615355976u);
                {
                    uint lhs = ctx.R0;
                    uint rhs = ctx.R7;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    ctx.R0 = res;
                }
                Memory.Write32(ctx.R1 + 4, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L9;
            L3:
                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(6, 2, 6, 5, 4);
                ctx.R0 = 162u;
                ctx.R0 = ctx.R0 << 1;
                ctx.R0 = ctx.R0 + ctx.R9;
                ctx.R1 = Loads.Word(ctx.R0, 1768450408u);
                ctx.R5 = ctx.R9;
                ctx.R0 = Loads.Word(ctx.R5 + 20, 2416480264u);
                ctx.R0 = ctx.R1 + ctx.R0;
                Memory.Write32(ctx.R13 + 32, ctx.R0);
                ctx.R0 = 164u;
                ctx.R0 = ctx.R0 << 1;
                ctx.R0 = ctx.R0 + ctx.R9;
                ctx.R1 = Loads.Word(ctx.R0, 403183624u);
                ctx.R0 = Loads.Word(ctx.R5 + 24, 2416545801u);
                ctx.R0 = ctx.R1 + ctx.R0;
                Memory.Write32(ctx.R13 + 36, ctx.R0);
                ctx.R0 = Loads.Word(ctx.R13 + 32, 2416218116u);
                ctx.R1 = Loads.Word(ctx.R13 + 36, 2433061125u);
                Memory.Write32(ctx.R13 + 16, ctx.R0);
                Memory.Write32(ctx.R13 + 20, ctx.R1);
                ctx.R1 = ctx.R8;
                ctx.R0 = Loads.Word(ctx.R1 + 8, 3657882118u);
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0u;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R3 + 36, 3657488896u);
                    {
                        uint lhs = ctx.R0;
                        uint rhs = 0u;
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 2, 0);
                    Memory.Write32(ctx.R1 + 8, ctx.R0);
                    Memory.Write32(ctx.R1, ctx.R2);
                    Memory.Write32(ctx.R1 + 4, ctx.R2);
                }
                // R7 becomes the step budget, taken from the record's first word. R10 = 1 is the
                // keep-going flag, and any partial move clears it. sp+40 stores a pointer to the
                // moving point, which L1, L2, L9 and the sub_80A9F20 call use to reach it.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R2 = ctx.R8;
                ctx.R7 = Loads.Word(ctx.R2, 1184515738u);
                ctx.R3 = 1u;
                ctx.R10 = ctx.R3;
                ctx.R5 = ctx.R13;
                ctx.R5 = ctx.R5 + 16;
                Memory.Write32(ctx.R13 + 40, ctx.R5);
                // Each pass takes entry idx (the word at R8+8), located at base + 44 + idx*12 with
                // x at +4 and y at +8. It moves the point at sp+16/20 toward that entry by at most
                // the budget on each axis and charges the larger distance covered against R7.
                while (true)
                {
                    Scheduler.Cycles += 7 + CPUTiming.ROMFetch(9, 1, 4, 3, 4);
                    // Each loop pass, like L1 and L2, checks for pending events before it touches
                    // guest memory.
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // Computes the entry address as idx*12 + 44 + base; for idx = 2 that is 24 +
                    // 44 = 68 bytes past the base. R12 keeps this address for the y snaps below.
                    ctx.R0 = ctx.R8;
                    ctx.R1 = Loads.Word(ctx.R0 + 8, 406853696u);
                    ctx.R0 = ctx.R1 << 1;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R0 = ctx.R0 + 44;
                    ctx.R2 = 50338688u;
                    ctx.R1 = Loads.Word(ctx.R2, 1183598220u);
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R12 = ctx.R1;
                    ctx.R6 = Loads.Word(ctx.R1 + 4, 460594036u);
                    ctx.R5 = Loads.Word(ctx.R13 + 16, 471997474u);
                    // R4 = R2 = dx = target x - point x, and R3 = dy = target y - point y, both
                    // treated as signed 32-bit values.
                    ctx.R4 = ctx.R6 - ctx.R5;
                    ctx.R2 = ctx.R4;
                    ctx.R1 = Loads.Word(ctx.R1 + 8, 436935179u);
                    ctx.R0 = Loads.Word(ctx.R13 + 20, 738208768u);
                    ctx.R3 = ctx.R1 - ctx.R0;
                    {
                        uint lhs = ctx.R4;
                        uint rhs = 0u;
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    // Z || N != V means dx <= 0 in signed terms, so the else arm handles dx > 0.
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // dx greater than the budget: x advances by R7 only and R10 is cleared, so
                        // the walk ends after this pass. Example: x = 10, target 30, budget 8
                        // gives x = 18. When dx fits within the budget, x snaps to the target
                        // instead.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint lhs = ctx.R2;
                            uint rhs = ctx.R7;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0u;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (ctx.Z || ctx.N != ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                            ctx.R0 = ctx.R7 + ctx.R5;
                            Memory.Write32(ctx.R13 + 16, ctx.R0);
                            ctx.R4 = 0u;
                            ctx.R10 = ctx.R4;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L4;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                        Memory.Write32(ctx.R13 + 16, ctx.R6);
                    // R1 = dx, which is |dx| because dx is positive here. This is the x distance
                    // charged against the budget.
                    L4:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R1 = ctx.R2;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L6;
                    }
                    // When dx <= 0, a zero dx leaves x alone and sets R1 = 0; a negative dx is
                    // handled in the else arm below.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint lhs = ctx.R4;
                        uint rhs = 0u;
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // dx + R7 < 0 means the target lies further left than the budget reaches:
                        // x moves down by R7 and R10 is cleared. Otherwise x snaps to the target.
                        // Example: x = 30, target 20, budget 4 gives dx = -10; -10 + 4 < 0, so x =
                        // 26.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint lhs = ctx.R2;
                            uint rhs = ctx.R7;
                            uint res = lhs + rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        }
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                            ctx.R0 = ctx.R5 - ctx.R7;
                            Memory.Write32(ctx.R13 + 16, ctx.R0);
                            ctx.R5 = 0u;
                            ctx.R10 = ctx.R5;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L5;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                        Memory.Write32(ctx.R13 + 16, ctx.R6);
                    // R1 = -dx, the size of the negative x difference.
                    L5:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R1 = 0u - ctx.R2;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L6;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 0u;
                // y is handled like x, with one difference: an unreachable y target leaves through
                // L1 or L2 straight to L9 instead of clearing R10. When y can be reached, it snaps
                // to the entry's y and R1 becomes max(|dx|, |dy|).
                L6:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint lhs = ctx.R3;
                        uint rhs = 0u;
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint lhs = ctx.R3;
                            uint rhs = ctx.R7;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0u;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        // !Z && N == V means dy > R7, so control goes to L1.
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L1;
                        }
                        // Snaps y to the entry's y, then sets R1 = dy only when dy > |dx|, so R1
                        // holds the larger of the two distances. Example: dx = 3, dy = 5 gives R1
                        // = 5.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                        ctx.R4 = ctx.R12;
                        ctx.R0 = Loads.Word(ctx.R4 + 8, 1116422795u);
                        Memory.Write32(ctx.R13 + 20, ctx.R0);
                        {
                            uint lhs = ctx.R3;
                            uint rhs = ctx.R1;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0u;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (ctx.Z || ctx.N != ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L7;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R1 = ctx.R3;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L7;
                    }
                    // When dy <= 0, a zero dy keeps R1 = |dx|. A negative dy with dy + R7 < 0 goes
                    // to L2.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint lhs = ctx.R3;
                        uint rhs = 0u;
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint lhs = ctx.R3;
                            uint rhs = ctx.R7;
                            uint res = lhs + rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        }
                        if (ctx.N != ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L2;
                        }
                        // Snaps y to the entry's y, and if -dy is larger than R1 (dy + R1 < 0),
                        // uses -dy as R1.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                        ctx.R5 = ctx.R12;
                        ctx.R0 = Loads.Word(ctx.R5 + 8, 1120617163u);
                        Memory.Write32(ctx.R13 + 20, ctx.R0);
                        {
                            uint lhs = ctx.R3;
                            uint rhs = ctx.R1;
                            uint res = lhs + rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        }
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = 0u - ctx.R3;
                        }
                    }
                // A partial x move (R10 == 0) stops the loop here. Otherwise the larger distance
                // is charged to the budget, and the loop also stops once R7 reaches zero or goes
                // below it. Example: budget 12 and distance 5 give R7 = 7, and the walk goes on to
                // the next entry.
                L7:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R10;
                    {
                        uint lhs = ctx.R0;
                        uint rhs = 0u;
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R7 = ctx.R7 - ctx.R1;
                    {
                        uint lhs = ctx.R7;
                        uint rhs = 0u;
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // The walk also stops (R10 = 0) when idx already equals the word at offset 36
                    // of the structure. In every other case idx advances by one.
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 1, 2, 2, 2);
                    ctx.R1 = 50338688u;
                    ctx.R0 = Loads.Word(ctx.R1, 1754949786u);
                    ctx.R3 = ctx.R8;
                    ctx.R2 = Loads.Word(ctx.R3 + 8, 1115832962u);
                    ctx.R0 = Loads.Word(ctx.R0 + 36, 3490566157u);
                    {
                        uint res = ctx.R2 - ctx.R0;
                        ctx.Z = res == 0u;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // idx+1 is reduced modulo 64 with truncation toward zero. Negative values
                        // first get 63 added (R2 + 64), so the arithmetic shift right by 6 and
                        // shift back round toward zero, and v minus that product is the remainder.
                        // Examples: 63+1 = 64 gives 0; 5+1 gives 6; -2+1 = -1 gives 62>>6 = 0, so
                        // -1.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R1 = ctx.R2 + 1;
                        ctx.R0 = ctx.R1;
                        {
                            uint lhs = ctx.R1;
                            uint rhs = 0u;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R0 = ctx.R2;
                            ctx.R0 = ctx.R0 + 64;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                        ctx.R0 = (uint)((int)ctx.R0 >> 6);
                        ctx.R0 = ctx.R0 << 6;
                        ctx.R0 = ctx.R1 - ctx.R0;
                        ctx.R4 = ctx.R8;
                        // The wrapped index is written back before L8, so the next pass and L9
                        // both read the new entry.
                        Memory.Write32(ctx.R4 + 8, ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L8;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R5 = 0u;
                    ctx.R10 = ctx.R5;
                // R10 is still non-zero unless the index check just cleared it, so the loop
                // repeats with the new index.
                L8:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R10;
                    {
                        uint lhs = ctx.R0;
                        uint rhs = 0u;
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (ctx.Z)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            // The walk stops at L9 by whatever route, and L3 is the only way into the walk. R0 =
            // idx is passed to sub_80ABA00, and its R0 result is kept in R6.
            L9:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                ctx.R1 = ctx.R8;
                ctx.R0 = Loads.Word(ctx.R1 + 8, 4178311435u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134920171u;
                Funcs.sub_80ABA00(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134920170u))
                {
                    return;
                }
                // R12 = limit, the word at base + 4 + (n-1)*12 plus the word at 135364688 + n*4,
                // where n is the signed halfword at R9+316 and R10 now points at it. Example: n =
                // 2 reads base + 16 and 135364696.
                Scheduler.Cycles += 12 + CPUTiming.ROMFetch(22, 2, 6, 6, 6);
                ctx.R6 = ctx.R0;
                ctx.R0 = 50338688u;
                ctx.R7 = Loads.Word(ctx.R0, 5374034u);
                ctx.R2 = 158u;
                ctx.R2 = ctx.R2 << 1;
                ctx.R2 = ctx.R2 + ctx.R9;
                ctx.R10 = ctx.R2;
                ctx.R3 = 0u;
                ctx.R2 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 4718664u);
                ctx.R1 = ctx.R2 - 1u;
                ctx.R0 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = ctx.R7 + 4u;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R0 = 135364688u;
                ctx.R2 = ctx.R2 << 2;
                ctx.R2 = ctx.R2 + ctx.R0;
                ctx.R1 = Loads.Word(ctx.R1, 403249161u);
                ctx.R0 = Loads.Word(ctx.R2, 1183598220u);
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R12 = ctx.R1;
                // Recomputes the current entry address (base + 44 + idx*12) and takes entry x -
                // point x and entry y - point y, with the point's y read through the pointer at
                // sp+40.
                ctx.R4 = ctx.R8;
                ctx.R1 = Loads.Word(ctx.R4 + 8, 406853696u);
                ctx.R0 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 + 44u;
                ctx.R0 = ctx.R7 + ctx.R0;
                ctx.R3 = Loads.Word(ctx.R0 + 4, 1753311361u);
                ctx.R2 = Loads.Word(ctx.R13 + 16, 2634718474u);
                ctx.R1 = Loads.Word(ctx.R0 + 8, 1751672936u);
                ctx.R5 = Loads.Word(ctx.R13 + 40, 436804105u);
                ctx.R0 = Loads.Word(ctx.R5 + 4, 446372507u);
                ctx.R1 = ctx.R1 - ctx.R0;
                ctx.R3 = ctx.R3 - ctx.R2;
                {
                    uint lhs = ctx.R3;
                    uint rhs = 0u;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                // Absolute value: a negative x difference is negated, so R3 and R4 both hold |dx|.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R3 = 0u - ctx.R3;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 = ctx.R3;
                {
                    uint lhs = ctx.R1;
                    uint rhs = 0u;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                // The same absolute value is taken for the y difference in R1.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 0u - ctx.R1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint lhs = ctx.R1;
                    uint rhs = ctx.R4;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                // If R1 < R4 in signed terms, R3 (equal to R4) is swapped in, so R1 ends up as
                // max(|dy|, |dx|). Example: |dx| = 7 and |dy| = 4 give 7.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = ctx.R3;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // The larger distance is added to the sub_80ABA00 result, and the sum is stored in
                // the record's word at +4.
                ctx.R6 = ctx.R6 + ctx.R1;
                ctx.R0 = ctx.R8;
                Memory.Write32(ctx.R0 + 4, ctx.R6);
                {
                    uint lhs = ctx.R6;
                    uint rhs = ctx.R12;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                // If the new R6 does not exceed the limit R12, the record's first word is lowered
                // by 256 when it is positive; 4294967040 is -256 in 32-bit arithmetic, so 300
                // becomes 44. A first word of zero or below is left as it is.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R0, 3710770477u);
                    {
                        uint lhs = ctx.R0;
                        uint rhs = 0u;
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L11;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    ctx.R1 = 4294967040u;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R2 = ctx.R8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L10;
                }
                // R6 is above the limit, so it is compared with n*6144 ((n*3)<<11); for n = 2 that
                // bound is 12288. Up to that bound, the first word is raised by 256 if it is at
                // most 255, for example 100 becomes 356.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                ctx.R3 = ctx.R10;
                ctx.R4 = 0u;
                ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R4, 406853696u);
                ctx.R0 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 11;
                {
                    uint lhs = ctx.R6;
                    uint rhs = ctx.R0;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R5 = ctx.R8;
                    ctx.R0 = Loads.Word(ctx.R5, 3692485654u);
                    {
                        uint lhs = ctx.R0;
                        uint rhs = 255u;
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L11;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    ctx.R1 = 128u;
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Memory.Write32(ctx.R5, ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L11;
                }
                // Beyond n*6144, the ceiling is the first word of the record before this one (base
                // + (n-1)*12), raised to 256 if it is 255 or less. The record's first word gets
                // 256 added only while it is below that ceiling. Example: with a ceiling of 600, a
                // word of 500 becomes 756 and a word of 600 stays.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                ctx.R1 = ctx.R1 - 1u;
                ctx.R0 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R7 + ctx.R0;
                ctx.R0 = Loads.Word(ctx.R0, 3691109377u);
                {
                    uint lhs = ctx.R0;
                    uint rhs = 255u;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 128u;
                    ctx.R0 = ctx.R0 << 1;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R2 = ctx.R8;
                ctx.R1 = Loads.Word(ctx.R2, 3657685507u);
                {
                    uint lhs = ctx.R1;
                    uint rhs = ctx.R0;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L11;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R3 = 128u;
                ctx.R3 = ctx.R3 << 1;
                ctx.R0 = ctx.R1 + ctx.R3;
            // Shared store of the adjusted first word. R2 equals R8 on both paths that arrive
            // here.
            L10:
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                Memory.Write32(ctx.R2, ctx.R0);
            // Computes (s - (idx - 64)) mod 64 with truncation, where s is the word at offset 36
            // of the structure. For |s - idx| < 64 this equals (s - idx) mod 64 as a non-negative
            // value. A result above 59 means idx is 1 to 4 entries ahead of s. Example: s = 10 and
            // idx = 12 give 62.
            L11:
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 1, 3, 1, 3);
                ctx.R0 = 50338688u;
                ctx.R3 = Loads.Word(ctx.R0, 1755343008u);
                ctx.R4 = ctx.R8;
                ctx.R0 = Loads.Word(ctx.R4 + 8, 1784310362u);
                ctx.R0 = ctx.R0 - 64u;
                ctx.R2 = Loads.Word(ctx.R3 + 36, 470293512u);
                ctx.R1 = ctx.R2 - ctx.R0;
                ctx.R0 = ctx.R1;
                {
                    uint lhs = ctx.R1;
                    uint rhs = 0u;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 + 63u;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = (uint)((int)ctx.R0 >> 6);
                ctx.R0 = ctx.R0 << 6;
                ctx.R0 = ctx.R1 - ctx.R0;
                {
                    uint lhs = ctx.R0;
                    uint rhs = 59u;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                // When the result is above 59, idx is reset to (s + 5) mod 64 and the point is
                // reloaded from that entry. Example: s = 10 gives idx 15.
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // s + 5 is wrapped the same way; 68 is 5 + 63, the adjustment used for
                    // negative values.
                    ctx.R1 = ctx.R2 + 5u;
                    ctx.R0 = ctx.R1;
                    {
                        uint lhs = ctx.R1;
                        uint rhs = 0u;
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = ctx.R2;
                        ctx.R0 = ctx.R0 + 68u;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(9, 1, 1, 3, 1);
                    ctx.R0 = (uint)((int)ctx.R0 >> 6);
                    ctx.R0 = ctx.R0 << 6;
                    ctx.R0 = ctx.R1 - ctx.R0;
                    ctx.R5 = ctx.R8;
                    // Stores the new index, then reloads the point at sp+16/20 from base + 48 +
                    // idx*12 and base + 52 + idx*12. These are the same x and y fields that the
                    // loop reads at +4 and +8 of the entry.
                    Memory.Write32(ctx.R5 + 8, ctx.R0);
                    ctx.R1 = ctx.R0 << 1;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R1 = ctx.R1 << 2;
                    ctx.R0 = ctx.R3;
                    ctx.R0 = ctx.R0 + 48u;
                    {
                        uint lhs = ctx.R0;
                        uint rhs = ctx.R1;
                        uint res = lhs + rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = res < lhs;
                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        ctx.R0 = res;
                    }
                    ctx.R1 = Loads.Word(ctx.R0 + 4, 2416218116u);
                    ctx.R0 = Loads.Word(ctx.R0, 2433061125u);
                    Memory.Write32(ctx.R13 + 16, ctx.R0);
                    Memory.Write32(ctx.R13 + 20, ctx.R1);
                }
                // sub_80A9F20 receives the object in R0 and the point pointer (sp+16) in R1. A
                // non-zero R0 result ends the routine; a zero result continues with the direction
                // update.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                ctx.R0 = ctx.R9;
                ctx.R1 = Loads.Word(ctx.R13 + 40, 4212062990u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134920453u;
                Funcs.sub_80A9F20(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134920452u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R6 = ctx.R0;
                {
                    uint lhs = ctx.R6;
                    uint rhs = 0u;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L13;
                }
                // sp+24/28 = point minus the base pair saved at L3. L3 is the only path that
                // reaches this code, so sp+32/36 are always set by now.
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(4, 2, 5, 4, 2);
                ctx.R0 = Loads.Word(ctx.R13 + 16, 440408640u);
                ctx.R1 = Loads.Word(ctx.R13 + 32, 2416349190u);
                ctx.R0 = ctx.R0 - ctx.R1;
                Memory.Write32(ctx.R13 + 24, ctx.R0);
                ctx.R2 = Loads.Word(ctx.R13 + 40, 2601097993u);
                ctx.R1 = Loads.Word(ctx.R2 + 4, 449387209u);
                ctx.R3 = Loads.Word(ctx.R13 + 36, 2819008518u);
                {
                    uint lhs = ctx.R1;
                    uint rhs = ctx.R3;
                    uint res = lhs - rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    ctx.R1 = res;
                }
                ctx.R0 = ctx.R13 + 24;
                Memory.Write32(ctx.R0 + 4, ctx.R1);
                // R5 = R9+322 and R4 = the signed byte there. VecDirection8Radial then receives R0
                // = sp+24, the difference pair.
                ctx.R5 = 161u;
                {
                    uint res = ctx.R5 << 1;
                    ctx.C = (ctx.R5 & 0x80000000u) != 0u;
                    ctx.R5 = res;
                }
                ctx.R5 = ctx.R5 + ctx.R9;
                {
                    uint res = 0u;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.R4 = res;
                }
                ctx.R4 = (uint)(sbyte)Memory.Read8(ctx.R5 + ctx.R4, 4187683226u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134920493u;
                Funcs.VecDirection8Radial(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134920492u))
                {
                    return;
                }
                // The call's result is sign-extended from its low byte (shift left 24, then
                // arithmetic shift right 24, so 254 becomes -2) and passed in R1, with the old
                // byte in R0, to sub_8002B04.
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R0;
                ctx.R1 = ctx.R1 << 24;
                ctx.R1 = (uint)((int)ctx.R1 >> 24);
                {
                    // R0 = R4 through an add of zero, which also sets all four flags in ctx.
                    uint lhs = ctx.R4;
                    uint rhs = 0u;
                    uint res = lhs + rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.C = res < lhs;
                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                    ctx.R0 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134920505u;
                Funcs.sub_8002B04(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134920504u))
                {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // The low byte of the sub_8002B04 result is written through R5, which was set to
                // R9+322 before the two calls.
                Memory.Write8(ctx.R5, (byte)ctx.R0);
                ctx.R4 = ctx.R8;
                ctx.R0 = Loads.Word(ctx.R4, 3709263126u);
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0u;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                // If the record's first word is positive, word R9+356 is set to 4 and R4 to 2048,
                // or to 2560 (160<<4) when that word exceeds 512 (128<<2). sub_80AAF68 is then
                // called with R0 = object and R1 = 1.
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 1, 1, 1, 0);
                    ctx.R1 = 178u;
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R1 = ctx.R1 + ctx.R9;
                    ctx.R0 = 4u;
                    Memory.Write32(ctx.R1, ctx.R0);
                    ctx.R1 = Loads.Word(ctx.R4, 8388736u);
                    ctx.R0 = 128u;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R2 = 128u;
                    ctx.R2 = ctx.R2 << 4;
                    {
                        uint lhs = ctx.R1;
                        uint rhs = ctx.R0;
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R2 = 160u;
                        ctx.R2 = ctx.R2 << 4;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    {
                        // R4 = R2 through an add of zero, which updates C and V in ctx.
                        uint lhs = ctx.R2;
                        uint rhs = 0u;
                        uint res = lhs + rhs;
                        ctx.C = res < lhs;
                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        ctx.R4 = res;
                    }
                    ctx.R0 = ctx.R9;
                    {
                        uint res = 1u;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.R1 = res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134920553u;
                    Funcs.sub_80AAF68(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134920552u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L12;
                }
                // Otherwise R4 = 2055 and word R9+356 = R6, which was set from the sub_80A9F20
                // result (zero on this path) and is not reassigned in this routine after that.
                // sub_80AAF68 is called with R1 = 0.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 2, 0, 1);
                ctx.R4 = 2055u;
                ctx.R0 = 178u;
                {
                    uint res = ctx.R0 << 1;
                    ctx.C = (ctx.R0 & 0x80000000u) != 0u;
                    ctx.R0 = res;
                }
                ctx.R0 = ctx.R0 + ctx.R9;
                Memory.Write32(ctx.R0, ctx.R6);
                ctx.R0 = ctx.R9;
                {
                    uint res = 0u;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.R1 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134920579u;
                Funcs.sub_80AAF68(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134920578u))
                {
                    return;
                }
            // Compares the halfword at R9+360 with R4; before the sub_80AAF68 call, R4 was set to
            // 2048, 2560 or 2055. The update below runs if byte R9+348 is non-zero, or that
            // halfword differs from R4, or the signed bytes at R9+349 and R9+322 differ. Only when
            // none of these holds does control skip to L13.
            L12:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = 174u;
                ctx.R0 = ctx.R0 << 1;
                ctx.R0 = ctx.R0 + ctx.R9;
                ctx.R0 = Memory.Read8(ctx.R0, 3507736851u);
                {
                    uint res = ctx.R0;
                    ctx.Z = res == 0u;
                }
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    ctx.R0 = 180u;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R0 = ctx.R0 + ctx.R9;
                    ctx.R5 = 0u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R5, 3507278092u);
                    {
                        uint res = ctx.R4 - ctx.R0;
                        ctx.Z = res == 0u;
                    }
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 1, 3, 0, 3);
                        ctx.R1 = 349u;
                        ctx.R1 = ctx.R1 + ctx.R9;
                        ctx.R0 = 161u;
                        ctx.R0 = ctx.R0 << 1;
                        ctx.R0 = ctx.R0 + ctx.R9;
                        // Both bytes are read unsigned and then sign-extended (shift left 24,
                        // arithmetic shift right 24) before the comparison, so 255 and -1 count as
                        // equal.
                        ctx.R1 = Memory.Read8(ctx.R1, 369694217u);
                        ctx.R1 = ctx.R1 << 24;
                        ctx.R1 = (uint)((int)ctx.R1 >> 24);
                        ctx.R0 = Memory.Read8(ctx.R0, 369104384u);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R0 = (uint)((int)ctx.R0 >> 24);
                        {
                            uint lhs = ctx.R1;
                            uint rhs = ctx.R0;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0u;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L13;
                        }
                    }
                }
                // Clears byte R9+348 and stores R4 into the halfword at R9+360. It then copies
                // byte R9+322 into R9+349, so the next pass can compare the two.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(14, 4, 5, 1, 2);
                ctx.R1 = 174u;
                ctx.R1 = ctx.R1 << 1;
                ctx.R1 = ctx.R1 + ctx.R9;
                ctx.R0 = 0u;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R0 = 184u;
                ctx.R0 = ctx.R0 << 1;
                ctx.R0 = ctx.R0 + ctx.R9;
                ctx.R1 = 180u;
                ctx.R1 = ctx.R1 << 1;
                ctx.R1 = ctx.R1 + ctx.R9;
                Memory.Write16(ctx.R1, (ushort)ctx.R4);
                ctx.R3 = 161u;
                ctx.R3 = ctx.R3 << 1;
                ctx.R3 = ctx.R3 + ctx.R9;
                ctx.R1 = Memory.Read8(ctx.R3, 1145717834u);
                ctx.R2 = 349u;
                ctx.R2 = ctx.R2 + ctx.R9;
                Memory.Write8(ctx.R2, (byte)ctx.R1);
                // sub_80A6EFC receives R0 = R9+368 (184<<1), R1 = R4 and R2 = the signed byte at
                // R9+322.
                ctx.R2 = 0u;
                ctx.R2 = (uint)(sbyte)Memory.Read8(ctx.R3 + ctx.R2, 4160485371u);
                {
                    uint lhs = ctx.R4;
                    uint rhs = 0u;
                    uint res = lhs + rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.C = res < lhs;
                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                    ctx.R1 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134920679u;
                Funcs.sub_80A6EFC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134920678u))
                {
                    return;
                }
            // Epilogue shared by every exit. It frees the 44 local bytes, pops the 3-word block
            // into R3–R5 and moves it back to R8–R10, pops R4–R7, then pops the saved return
            // address into R0, undoing the two pushes in reverse order.
            L13:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                ctx.R13 = ctx.R13 + 44;
                uint popSP = ctx.R13;
                uint popAddr = popSP;
                ctx.R3 = Memory.Read32(popAddr, 1184974497u);
                ctx.R4 = Memory.Read32(popAddr + 4, 1184974497u);
                ctx.R5 = Memory.Read32(popAddr + 8, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddr, 3);
                ctx.R13 = popSP + 12;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint popSP_1 = ctx.R13;
                uint popAddr_1 = popSP_1;
                ctx.R4 = Memory.Read32(popAddr_1, 1191200512u);
                ctx.R5 = Memory.Read32(popAddr_1 + 4, 1191200512u);
                ctx.R6 = Memory.Read32(popAddr_1 + 8, 1191200512u);
                ctx.R7 = Memory.Read32(popAddr_1 + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddr_1, 4);
                ctx.R13 = popSP_1 + 16;
                uint popSP_2 = ctx.R13;
                uint popAddr_2 = popSP_2;
                ctx.R0 = Memory.Read32(popAddr_2, 0u);
                ctx.R13 = popSP_2 + 4;
                // JumpCycles receives the target and its bit 0. A target equal to the entry return
                // address (bit 0 ignored) needs no jump, because the C# return hands control back.
                // Any other target within 134919638–134920703 throws JumpError; a target outside
                // that range continues through Recomp.IndirectJump.
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != r14_orig)
                {
                    if ((target & ~1u) is >= 134919638 and <= 134920703)
                    {
                        throw Recomp.JumpError("sub_80AB5D4", 134920692u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
