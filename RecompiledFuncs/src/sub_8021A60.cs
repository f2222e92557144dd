/*
 * Runs two routines against a register context, adding CPU cycle costs to the scheduler and
 * handling due events at entry and at the top of every loop. sub_8021A60 rebuilds a table reached
 * through the pointer stored at 33796748. It zeroes a 16-entry halfword list at offset 14, a
 * parallel 16-entry word list at offset 48 and the count at offset 112. It then appends indices
 * 0..423 that pass the GetFriendArea and GetBaseSpeciesNoUnown checks, and marks word slots with 1
 * or 2 using positions found by CheckSpeciesinWigglytuffFriendArea. That lookup searches only the
 * first count halfwords, so the list must be built before any marking.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {public static partial class Original {
    /// <summary>
    /// Takes no inputs beyond R13 and R14. It writes only through the table pointer and returns to
    /// the address popped from the stack.
    /// </summary>
    public static void sub_8021A60(RecompContext ctx) {
        // Bit 0 is cleared so that the popped address at the end can be compared with the caller's
        // return address whatever its low bit.
        uint funcReturnAddress = ctx.R14 & 0xFFFFFFFEu;
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 3, 2, 2, 0);
        // Checked before any work so that due events run before this routine touches memory.
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        // Pushes R4-R7 and R14 as one 20-byte frame in ascending order. The epilogue pops them in
        // the same layout, so the two must stay in step.
        uint r13 = ctx.R13;
        const uint stackFrame = 20;
        uint addr = r13 - stackFrame;
        Memory.Write32(addr + 0x0, ctx.R4);
        Memory.Write32(addr + 0x4, ctx.R5);
        Memory.Write32(addr + 0x8, ctx.R6);
        Memory.Write32(addr + 0xC, ctx.R7);
        Memory.Write32(addr + 0x10, ctx.R14);
        // Five sequential stores cost less than five separate ones, so the saving is taken back
        // off the cycle count.
        Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
        ctx.R13 = r13 - stackFrame;
        ctx.R2 = 33796748u;
        // R1 receives the table pointer. The count at offset 112 is reset before the loops, so the
        // append step in the second loop starts at slot 0.
        ctx.R1 = Loads.Word(ctx.R2, 1728603912u);
        ctx.R0 = 0u;
        Memory.Write32(ctx.R1 + 112u, ctx.R0);
        ctx.R6 = 0u;
        // R4 keeps the address of the pointer, so each iteration below reloads the table pointer
        // through it.
        ctx.R4 = ctx.R2;
        ctx.R3 = 0u;
        // Clears slot R6 of both lists, for R6 = 0 through 15.
        do
        {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 2, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R1 = Loads.Word(ctx.R4, 470293512u);
            // Halfword slots are 2 bytes apart from offset 14. For example, R6 = 3 writes at
            // pointer+20.
            ctx.R2 = (ctx.R6) << 1;
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 14u;
            ctx.R0 = ctx.R0 + ctx.R2;
            Memory.Write16(ctx.R0, (ushort)ctx.R3);
            // Word slots are 4 bytes apart from offset 48. For example, R6 = 3 writes at
            // pointer+60. Sixteen word slots end exactly at the count field at offset 112.
            ctx.R0 = (ctx.R6) << 2;
            ctx.R1 = ctx.R1 + 48u;
            ctx.R1 = ctx.R1 + ctx.R0;
            Memory.Write32(ctx.R1, ctx.R3);
            ctx.R6 = ctx.R6 + 1u;
            {
                uint __sub_r1_r2 = ctx.R6 - 0xfu;
                ctx.N = (int)__sub_r1_r2 < 0;
                ctx.Z = __sub_r1_r2 == 0;
                ctx.V = ((int)((ctx.R6 ^ 0xfu) & (ctx.R6 ^ __sub_r1_r2)) < 0);
            }
            // Signed "greater than": the loop exits only when the incremented R6 exceeds 15. For
            // example, R6 = 16 gives 16-15 = 1, which is positive and not zero.
            if (!ctx.Z && ctx.N == ctx.V) {
                break;
            }
            // Loop-back branch cost, charged only when the loop continues.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } while (true);
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 0, 0, 1);
        ctx.R6 = 0u;
        // R7 holds the pointer's address for the second and third passes.
        ctx.R7 = 33796748u;
        // Visits every index 0..423 and appends an index to the halfword list when it passes both
        // checks below.
        do
        {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Shifting left then arithmetic right sign-extends the low 16 bits. It leaves the
            // indices 0..423 unchanged.
            ctx.R0 = (ctx.R6) << 16;
            ctx.R5 = (uint)((int)ctx.R0 >> 16);
            // The table pointer is loaded before the call and kept in R4 for the byte comparison
            // afterwards.
            ctx.R4 = Loads.Word(ctx.R7, 4033671276u);
            {
                uint __sub_r0_r10 = ctx.R5;
                uint __sub_r2_r11 = 0u;
                uint __sub_r0_r2 = __sub_r0_r10 + __sub_r2_r11;
                // Flag-setting move of R5 into R0, the argument register. It is modelled as R5 +
                // 0.
                ctx.N = (int)__sub_r0_r2 < 0;
                ctx.Z = __sub_r0_r2 == 0;
                ctx.C = (__sub_r0_r2) < __sub_r0_r10;
                ctx.V = ((int)((__sub_r0_r10 ^ __sub_r0_r2) & (__sub_r2_r11 ^ __sub_r0_r2)) < 0);
                ctx.R0 = __sub_r0_r2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the resume address with its low bit set. After the call, if an unwind is in
            // progress and TryResumeAt cannot resume at that address with bit 0 cleared, the
            // routine returns at once.
            ctx.R14 = 134355611u;
            Funcs.GetFriendArea(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134355610u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // Compares the low byte of GetFriendArea's R0 result with the byte at offset 12 of the
            // table. Only equal bytes go on to the species check.
            ctx.R1 = Memory.Read8(ctx.R4 + 12u, 234884608u);
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            {
                uint __sub_r1_r0 = ctx.R1 - ctx.R0;
                ctx.Z = __sub_r1_r0 == 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint __sub_r0_r10 = ctx.R5;
                    uint __sub_r2_r11 = 0u;
                    uint __sub_r0_r2 = __sub_r0_r10 + __sub_r2_r11;
                    ctx.N = (int)__sub_r0_r2 < 0;
                    ctx.Z = __sub_r0_r2 == 0;
                    ctx.C = (__sub_r0_r2) < __sub_r0_r10;
                    ctx.V = ((int)((__sub_r0_r10 ^ __sub_r0_r2) & (__sub_r2_r11 ^ __sub_r0_r2)) < 0);
                    ctx.R0 = __sub_r0_r2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134355627u;
                // R0 again holds the index R5, so the call maps the index itself.
                Funcs.GetBaseSpeciesNoUnown(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134355626u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // The result is sign-extended from 16 bits. The index is appended only if the call
                // returns it unchanged.
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                {
                    uint __sub_r0_r4 = ctx.R5 - ctx.R0;
                    ctx.Z = __sub_r0_r4 == 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
                    // Appends R5 at halfword slot count, then increments the stored count. For
                    // example, count = 5 writes at pointer+24 and leaves 6.
                    ctx.R3 = Loads.Word(ctx.R7, 4849738u);
                    ctx.R1 = Loads.Word(ctx.R3 + 112u, 471342104u);
                    ctx.R2 = (ctx.R1) << 1;
                    ctx.R0 = ctx.R3;
                    ctx.R0 = ctx.R0 + 14u;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    Memory.Write16(ctx.R0, (ushort)ctx.R5);
                    ctx.R1 = ctx.R1 + 1u;
                    Memory.Write32(ctx.R3 + 112u, ctx.R1);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            ctx.R6 = ctx.R6 + 1u;
            // Same signed bound for 423: the loop ends after index 423, so it makes 424
            // iterations.
            ctx.R0 = 423u;
            {
                uint __sub_r1_r0 = ctx.R6 - ctx.R0;
                ctx.N = (int)__sub_r1_r0 < 0;
                ctx.Z = __sub_r1_r0 == 0;
                ctx.V = ((int)((ctx.R6 ^ ctx.R0) & (ctx.R6 ^ __sub_r1_r0)) < 0);
            }
            if (!ctx.Z && ctx.N == ctx.V) {
                break;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } while (true);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        ctx.R6 = 0u;
        // Third pass over indices 0..423: sets the word slot to 1 for each index whose
        // GetMonSeenFlag result has a nonzero low byte.
        do
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = (ctx.R6) << 16;
            ctx.R4 = (uint)((int)ctx.R0 >> 16);
            {
                uint __sub_r0_r10 = ctx.R4;
                uint __sub_r2_r11 = 0u;
                uint __sub_r0_r2 = __sub_r0_r10 + __sub_r2_r11;
                ctx.N = (int)__sub_r0_r2 < 0;
                ctx.Z = __sub_r0_r2 == 0;
                ctx.C = (__sub_r0_r2) < __sub_r0_r10;
                ctx.V = ((int)((__sub_r0_r10 ^ __sub_r0_r2) & (__sub_r2_r11 ^ __sub_r0_r2)) < 0);
                ctx.R0 = __sub_r0_r2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134355673u;
            Funcs.GetMonSeenFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134355672u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result is tested, because the left shift by 24 discards the
            // rest.
            ctx.R0 = ctx.R0 << 24;
            {
                uint __sub_r1_r0 = ctx.R0 - 0u;
                ctx.Z = __sub_r1_r0 == 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint __sub_r0_r10 = ctx.R4;
                    uint __sub_r2_r11 = 0u;
                    uint __sub_r0_r2 = __sub_r0_r10 + __sub_r2_r11;
                    ctx.N = (int)__sub_r0_r2 < 0;
                    ctx.Z = __sub_r0_r2 == 0;
                    ctx.C = (__sub_r0_r2) < __sub_r0_r10;
                    ctx.V = ((int)((__sub_r0_r10 ^ __sub_r0_r2) & (__sub_r2_r11 ^ __sub_r0_r2)) < 0);
                    ctx.R0 = __sub_r0_r2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134355685u;
                // Returns the list position for index R4, or -1 when no slot matches.
                Funcs.CheckSpeciesinWigglytuffFriendArea(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134355684u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R2 = ctx.R0;
                ctx.R0 = 1u;
                // 0 - 1 gives 0xFFFFFFFF, the "not found" value returned by
                // CheckSpeciesinWigglytuffFriendArea.
                ctx.R0 = 0u - ctx.R0;
                {
                    uint __sub_r1_r2 = ctx.R2 - ctx.R0;
                    ctx.Z = __sub_r1_r2 == 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 1, 1);
                    ctx.R0 = 33796748u;
                    // Reloads the table pointer because R0 and R1 were reused for the call.
                    // Position 2, for example, writes 1 at pointer+56.
                    ctx.R1 = Loads.Word(ctx.R0, 825241904u);
                    ctx.R0 = (ctx.R2) << 2;
                    ctx.R1 = ctx.R1 + 48u;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R0 = 1u;
                    Memory.Write32(ctx.R1, ctx.R0);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            ctx.R6 = ctx.R6 + 1u;
            ctx.R0 = 423u;
            {
                uint __sub_r1_r0 = ctx.R6 - ctx.R0;
                ctx.N = (int)__sub_r1_r0 < 0;
                ctx.Z = __sub_r1_r0 == 0;
                ctx.V = ((int)((ctx.R6 ^ ctx.R0) & (ctx.R6 ^ __sub_r1_r0)) < 0);
            }
            if (!ctx.Z && ctx.N == ctx.V) {
                break;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } while (true);
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 0, 0, 1);
        ctx.R6 = 0u;
        // R4 holds the address of a second pointer, whose target is an array walked with an
        // 88-byte stride.
        ctx.R4 = 33797212u;
        // Fourth pass, for R6 = 0..412. It runs after the third pass, so its 2 overwrites a 1 in
        // the same word slot.
        do
        {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Entry address = second pointer + 88 * R6. For example, R6 = 3 gives offset 264. The
            // multiply's cycle cost depends on R1.
            ctx.R0 = 88u;
            ctx.R1 = ctx.R6;
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
            ctx.R0 = ctx.R0 * ctx.R1;
            ctx.R1 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R4, 2014410769u);
            ctx.R2 = ctx.R0 + ctx.R1;
            ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
            ctx.R0 = 1u;
            // Only entries whose first byte has bit 0 set are looked up.
            ctx.R0 = ctx.R0 & ctx.R1;
            {
                uint __sub_r1_r2 = ctx.R0 - 0u;
                ctx.Z = __sub_r1_r2 == 0;
                ctx.C = (ctx.R0) >= 0u;
                ctx.V = ((int)((ctx.R0 ^ 0u) & (ctx.R0 ^ __sub_r1_r2)) < 0);
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                // Flag-setting move of 8. The signed halfword at entry+8 becomes the argument of
                // the lookup.
                ctx.R1 = 8u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 4162517018u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134355749u;
                Funcs.CheckSpeciesinWigglytuffFriendArea(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134355748u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R2 = ctx.R0;
                ctx.R0 = 1u;
                ctx.R0 = 0u - ctx.R0;
                {
                    uint __sub_r1_r2 = ctx.R2 - ctx.R0;
                    ctx.Z = __sub_r1_r2 == 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 1, 1);
                    // Same write as the third pass, but storing 2 at word slot R2.
                    ctx.R0 = 33796748u;
                    ctx.R1 = Loads.Word(ctx.R0, 825241904u);
                    ctx.R0 = (ctx.R2) << 2;
                    ctx.R1 = ctx.R1 + 48u;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R0 = 2u;
                    Memory.Write32(ctx.R1, ctx.R0);
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R6 = ctx.R6 + 1u;
            ctx.R0 = 206u;
            // 206 << 1 = 412, so the exit test is R6 > 412 and the loop makes 413 iterations.
            ctx.R0 = ctx.R0 << 1;
            {
                uint __sub_r1_r0 = ctx.R6 - ctx.R0;
                ctx.N = (int)__sub_r1_r0 < 0;
                ctx.Z = __sub_r1_r0 == 0;
                ctx.C = (ctx.R6) >= ctx.R0;
                ctx.V = ((int)((ctx.R6 ^ ctx.R0) & (ctx.R6 ^ __sub_r1_r0)) < 0);
            }
            if (!ctx.Z && ctx.N == ctx.V) {
                break;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } while (true);
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
        // Pops R4-R7 from the frame pushed at entry and gives back their 16 bytes.
        uint r13_79 = ctx.R13;
        uint addr_79 = r13_79;
        ctx.R4 = Memory.Read32(addr_79, 1191200512u);
        ctx.R5 = Memory.Read32(addr_79 + 0x4, 1191200512u);
        ctx.R6 = Memory.Read32(addr_79 + 0x8, 1191200512u);
        ctx.R7 = Memory.Read32(addr_79 + 0xC, 1191200512u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_79, 4);
        ctx.R13 = r13_79 + 16u;
        uint r13_80 = ctx.R13;
        uint addr_80 = r13_80;
        // The saved R14 is popped into R0 and used as the jump target, so R0 carries no return
        // value.
        ctx.R0 = Memory.Read32(addr_80, 2995565196u);
        ctx.R13 = r13_80 + 4u;
        uint jumpAddress = ctx.R0;
        Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1) != 0);
        // If the target differs from the entry return address, a target inside the 246-byte window
        // starting at 134355554 throws JumpError. Any other target goes through
        // Recomp.IndirectJump.
        if ((jumpAddress & 0xFFFFFFFEu) != funcReturnAddress) {
            if ((jumpAddress & 0xFFFFFFFEu) - 134355554u < 246u) {
                throw Recomp.JumpError("sub_8021A60", 134355786u, jumpAddress);
            }
            Recomp.IndirectJump(ctx, jumpAddress);
        }
    }

    /// <summary>
    /// Takes a value in R0 and looks up its GetBaseSpeciesNoUnown result among the first count
    /// entries of the halfword list. It returns the matching position in R0, or -1 if none matches
    /// or the count is zero or negative.
    /// </summary>
    public static void CheckSpeciesinWigglytuffFriendArea(RecompContext ctx) {
        // Saved so that the popped return address can be compared with it at the end.
        uint funcReturnAddress = ctx.R14 & 0xFFFFFFFEu;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        // Pushes R4, R5 and R14 as one 12-byte frame. This routine uses R4 and R5 internally, so
        // callers keep theirs.
        uint r13 = ctx.R13;
        const uint stackFrame = 12;
        uint addr = r13 - stackFrame;
        Memory.Write32(addr + 0x0, ctx.R4);
        Memory.Write32(addr + 0x4, ctx.R5);
        Memory.Write32(addr + 0x8, ctx.R14);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
        ctx.R13 = r13 - stackFrame;
        // Sign-extends the 16-bit argument. C takes bit 15, the last bit shifted out by the
        // arithmetic right shift.
        ctx.R0 = ctx.R0 << 16;
        {
            uint r0 = (uint)((int)ctx.R0 >> 16);
            ctx.N = (int)r0 < 0;
            ctx.Z = r0 == 0;
            ctx.C = (ctx.R0 & 32768u) != 0;
            ctx.R0 = r0;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134355811u;
        Funcs.GetBaseSpeciesNoUnown(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134355810u)) {
            return;
        }
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 1, 2, 1);
        ctx.R0 = ctx.R0 << 16;
        // R4 keeps the sign-extended mapped value as the search key. R2 is the position counter.
        ctx.R4 = (uint)((int)ctx.R0 >> 16);
        ctx.R2 = 0u;
        ctx.R0 = 33796748u;
        ctx.R0 = Loads.Word(ctx.R0, 1116357258u);
        // R1 gets the count from offset 112 of the table.
        ctx.R1 = Loads.Word(ctx.R0 + 112u, 3658406414u);
        {
            uint __sub_r0_r10 = ctx.R2;
            uint __sub_r2_r1 = ctx.R1;
            uint __sub_r1_r2 = __sub_r0_r10 - __sub_r2_r1;
            ctx.N = (int)__sub_r1_r2 < 0;
            ctx.V = ((int)((__sub_r0_r10 ^ __sub_r2_r1) & (__sub_r0_r10 ^ __sub_r1_r2)) < 0);
        }
        bool found = false;
        // Signed test of 0 >= count. When it holds, the loop is skipped and the result is -1.
        if (ctx.N == ctx.V) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R3 keeps the count as the loop limit. R1 walks the halfword slots from offset 14 in
            // 2-byte steps.
            ctx.R3 = ctx.R1;
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 + 14u;
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R5 = 0u;
                // The halfword is loaded as signed, so it compares correctly with the
                // sign-extended key.
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R5, 3506688259u);
                {
                    uint __sub_r0_r10 = ctx.R4;
                    uint __sub_r4_r0 = ctx.R0;
                    uint __sub_r1_r4 = __sub_r0_r10 - __sub_r4_r0;
                    ctx.Z = __sub_r1_r4 == 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // On a match, R0 = R2 and the search stops. For example, a match in the
                        // third slot returns 2.
                        uint __sub_r0_r2 = ctx.R2;
                        uint __sub_r2_r3 = 0u;
                        uint __sub_r0_r3 = __sub_r0_r2 + __sub_r2_r3;
                        ctx.N = (int)__sub_r0_r3 < 0;
                        ctx.Z = __sub_r0_r3 == 0;
                        ctx.C = (__sub_r0_r3) < __sub_r0_r2;
                        ctx.V = ((int)((__sub_r0_r2 ^ __sub_r0_r3) & (__sub_r2_r3 ^ __sub_r0_r3)) < 0);
                        ctx.R0 = __sub_r0_r3;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    found = true;
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Advances to the next slot and exits when the position reaches count. With count
                // = 3, positions 0, 1 and 2 are checked.
                ctx.R1 = ctx.R1 + 2u;
                ctx.R2 = ctx.R2 + 1u;
                {
                    uint __sub_r1_r1 = ctx.R2;
                    uint __sub_r2_r3 = ctx.R3;
                    uint __sub_r3_r1 = __sub_r1_r1 - __sub_r2_r3;
                    ctx.N = (int)__sub_r3_r1 < 0;
                    ctx.V = ((int)((__sub_r1_r1 ^ __sub_r2_r3) & (__sub_r1_r1 ^ __sub_r3_r1)) < 0);
                }
                if (ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        }
        // Set only when no slot matched. 0 - 1 sets R0 to 0xFFFFFFFF along with the flags of that
        // subtraction.
        if (!found) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 1u;
            {
                uint __sub_r1_r1 = 0u;
                uint __sub_r1_r0 = __sub_r1_r1 - ctx.R0;
                ctx.N = (int)__sub_r1_r0 < 0;
                ctx.Z = __sub_r1_r0 == 0;
                ctx.C = (__sub_r1_r1) >= ctx.R0;
                ctx.V = ((int)((__sub_r1_r1 ^ ctx.R0) & (__sub_r1_r1 ^ __sub_r1_r0)) < 0);
                ctx.R0 = __sub_r1_r0;
            }
        }
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
        uint r13_81 = ctx.R13;
        uint addr_81 = r13_81;
        // Restores R4 and R5. The return address is then popped into R1, which leaves the result
        // in R0 untouched.
        ctx.R4 = Memory.Read32(addr_81, 1191724808u);
        ctx.R5 = Memory.Read32(addr_81 + 0x4, 1191724808u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_81, 2);
        ctx.R13 = r13_81 + 8u;
        uint r13_82 = ctx.R13;
        uint addr_82 = r13_82;
        ctx.R1 = Memory.Read32(addr_82, 0u);
        ctx.R13 = r13_82 + 4u;
        uint jumpAddress = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1) != 0);
        // A mismatched target inside the 64-byte window starting at 134355802 throws JumpError.
        // Any other mismatched target is handed to Recomp.IndirectJump.
        if ((jumpAddress & 0xFFFFFFFEu) != funcReturnAddress) {
            if ((jumpAddress & 0xFFFFFFFEu) - 134355802u < 64u) {
                throw Recomp.JumpError("CheckSpeciesinWigglytuffFriendArea", 134355864u, jumpAddress);
            }
            Recomp.IndirectJump(ctx, jumpAddress);
        }
    }
}}
