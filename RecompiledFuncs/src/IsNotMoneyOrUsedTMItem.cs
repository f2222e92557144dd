/*
 * Runs a set of small guest-CPU routines against a shared RecompContext, which holds registers
 * R0–R14 and the N/Z/C/V flags. Each step's cost is added to Scheduler.Cycles, and pending events
 * are serviced once the count reaches Scheduler.NextEvent. Four routines reduce R0 to its low byte
 * and set R0 to 1 or 0 depending on whether that byte falls in a fixed set of values; one of them
 * first passes the byte through Funcs.GetItemCategory. Two routines read a byte from the record R0
 * points to and return a 32-bit word from a table indexed by that byte. Every routine ends by
 * jumping to its return address: it returns directly when that address equals the entry R14,
 * throws when the address lands inside its own span, and calls Recomp.IndirectJump otherwise.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
public static partial class Funcs {
public static partial class Original {
    /// <summary>
    /// Sets R0 to 0 when the low byte of the incoming R0 is 0, 105 or 124, and to 1 for any other
    /// byte. R1 is overwritten, and R14 is consumed as the return address.
    /// </summary>
    public static void IsNotMoneyOrUsedTMItem(RecompContext ctx) {
        // The return address is kept with bit 0 cleared, so the final comparison matches whether
        // or not the popped target has its low bit set.
        var ra = ctx.R14 & ~1u;
        // The entry cost is charged before the event check, so a pending event is handled before
        // this routine changes any register or memory.
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        var temp_r13 = ctx.R13;
        // Saves R14 one word below the stack pointer and then lowers R13, which acts as a push.
        // The epilogue pops this same slot into R1, so the write and the later read must stay
        // paired.
        Memory.Write32(temp_r13 - 4, ctx.R14);
        ctx.R13 = temp_r13 - 4;
        // Shifting left and then right by 24 keeps only the low 8 bits, zero-filled because R0 is
        // unsigned. For example, 0x1234017C becomes 0x7C, which is 124.
        ctx.R0 = ctx.R0 << 24;
        ctx.R0 = ctx.R0 >> 24;
        // R1 holds a copy of the byte. The last comparison reads R1 instead of R0, and both hold
        // the same value at that point.
        ctx.R1 = ctx.R0;
        // Records whether any comparison hit. Once it is set, every later comparison is skipped
        // along with its cycle charge, so the cycles charged follow the path taken.
        bool matched = false;
        {
            // Compares by subtraction: Z is set on equality, C when lhs >= rhs unsigned, and V on
            // signed overflow. This block leaves N unchanged.
            uint lhs = ctx.R0;
            uint rhs = 0;
            uint sum = lhs - rhs;
            ctx.Z = sum == 0;
            ctx.C = lhs >= rhs;
            ctx.V = ((int)(lhs ^ rhs) < 0) && ((int)(lhs ^ sum) < 0);
        }
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            matched = true;
        }
        if (!matched) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint lhs = ctx.R0;
                uint rhs = 105;
                uint sum = lhs - rhs;
                ctx.Z = sum == 0;
                ctx.C = lhs >= rhs;
                ctx.V = ((int)(lhs ^ rhs) < 0) && ((int)(lhs ^ sum) < 0);
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                matched = true;
            }
        }
        if (!matched) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint lhs = ctx.R1;
                uint rhs = 124;
                uint sum = lhs - rhs;
                ctx.Z = sum == 0;
                ctx.C = lhs >= rhs;
                ctx.V = ((int)(lhs ^ rhs) < 0) && ((int)(lhs ^ sum) < 0);
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                matched = true;
            }
        }
        // If nothing matched, R0 becomes 1 and Z ends false; if something matched, the else branch
        // sets R0 to 0 and Z to true. N is false on both paths.
        if (!matched) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint loadResult = 1;
                ctx.N = (int)loadResult < 0;
                ctx.Z = loadResult == 0;
                ctx.R0 = loadResult;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            {
                uint loadResult = 0;
                ctx.N = (int)loadResult < 0;
                ctx.Z = loadResult == 0;
                ctx.R0 = loadResult;
            }
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
        // Pop {r1}
        {
            uint sp = ctx.R13;
            uint address = sp + 0;
            // Reads back the word saved at entry, so R1 receives the R14 value the routine was
            // called with, unless that stack slot was written in between.
            ctx.R1 = Memory.Read32(address, 0x00000000);
            ctx.R13 = sp + 4;
        }
        {
            uint targetAddress = ctx.R1;
            // JumpCycles is charged whether the jump then returns, throws or is followed, and it
            // is told whether bit 0 of the target is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1) != 0);
            // A normal return happens when the popped address equals the entry return address,
            // ignoring bit 0.
            if ((targetAddress & ~1u) == ra) {
                return;
            }
            // The unsigned subtraction turns this into a range test that is true only for
            // 0x08091526 through 0x08091541 (28 bytes), because lower addresses wrap around to
            // huge values. A return into this span raises a jump error instead of being followed.
            if ((targetAddress & ~1u) - 0x08091526u < 28) {
                throw Recomp.JumpError(nameof(IsNotMoneyOrUsedTMItem), 0x08091540, targetAddress);
            }
            // Any other target goes to Recomp.IndirectJump with the registers as they stand, with
            // R0 holding the result.
            Recomp.IndirectJump(ctx, targetAddress);
        }
    }
    /// <summary>
    /// Sets R0 to 0 when the low byte of R0 is 0, 105, 121, 119, 120 or 122, and to 1 otherwise.
    /// The stack use and return handling match IsNotMoneyOrUsedTMItem, with a longer comparison
    /// chain.
    /// </summary>
    public static void IsNotSpecialItem(RecompContext ctx) {
        var ra = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        var temp_r13 = ctx.R13;
        Memory.Write32(temp_r13 - 4, ctx.R14);
        ctx.R13 = temp_r13 - 4;
        ctx.R0 = ctx.R0 << 24;
        ctx.R0 = ctx.R0 >> 24;
        ctx.R1 = ctx.R0;
        bool matched = false;
        {
            uint lhs = ctx.R0;
            uint rhs = 0;
            uint sum = lhs - rhs;
            ctx.Z = sum == 0;
            ctx.C = lhs >= rhs;
            ctx.V = ((int)(lhs ^ rhs) < 0) && ((int)(lhs ^ sum) < 0);
        }
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            matched = true;
        }
        if (!matched) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint lhs = ctx.R0;
                uint rhs = 105;
                uint sum = lhs - rhs;
                ctx.Z = sum == 0;
                ctx.C = lhs >= rhs;
                ctx.V = ((int)(lhs ^ rhs) < 0) && ((int)(lhs ^ sum) < 0);
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                matched = true;
            }
        }
        if (!matched) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint lhs = ctx.R0;
                uint rhs = 121;
                uint sum = lhs - rhs;
                ctx.Z = sum == 0;
                ctx.C = lhs >= rhs;
                ctx.V = ((int)(lhs ^ rhs) < 0) && ((int)(lhs ^ sum) < 0);
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                matched = true;
            }
        }
        // Every match leads to the same result, so the order of the tests only changes how many
        // cycles are charged, not what R0 ends up as.
        if (!matched) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint lhs = ctx.R0;
                uint rhs = 119;
                uint sum = lhs - rhs;
                ctx.Z = sum == 0;
                ctx.C = lhs >= rhs;
                ctx.V = ((int)(lhs ^ rhs) < 0) && ((int)(lhs ^ sum) < 0);
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                matched = true;
            }
        }
        if (!matched) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint lhs = ctx.R0;
                uint rhs = 120;
                uint sum = lhs - rhs;
                ctx.Z = sum == 0;
                ctx.C = lhs >= rhs;
                ctx.V = ((int)(lhs ^ rhs) < 0) && ((int)(lhs ^ sum) < 0);
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                matched = true;
            }
        }
        if (!matched) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // As in the first routine, the final test reads the copy in R1, which equals R0
                // here.
                uint lhs = ctx.R1;
                uint rhs = 122;
                uint sum = lhs - rhs;
                ctx.Z = sum == 0;
                ctx.C = lhs >= rhs;
                ctx.V = ((int)(lhs ^ rhs) < 0) && ((int)(lhs ^ sum) < 0);
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                matched = true;
            }
        }
        // No listed value matched, so R0 is 1; the else branch gives 0 for any listed value.
        if (!matched) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint loadResult = 1;
                ctx.N = (int)loadResult < 0;
                ctx.Z = loadResult == 0;
                ctx.R0 = loadResult;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            {
                uint loadResult = 0;
                ctx.N = (int)loadResult < 0;
                ctx.Z = loadResult == 0;
                ctx.R0 = loadResult;
            }
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
        // Pop {r1}
        {
            uint sp = ctx.R13;
            uint address = sp + 0;
            ctx.R1 = Memory.Read32(address, 0x00000000);
            ctx.R13 = sp + 4;
        }
        {
            uint targetAddress = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1) != 0);
            if ((targetAddress & ~1u) == ra) {
                return;
            }
            // True only for targets 0x08091546 through 0x0809156D (40 bytes). Addresses below the
            // base wrap to large unsigned values and fail the test.
            if ((targetAddress & ~1u) - 0x08091546u < 40) {
                throw Recomp.JumpError(nameof(IsNotSpecialItem), 0x0809156c, targetAddress);
            }
            Recomp.IndirectJump(ctx, targetAddress);
        }
    }
    /// <summary>
    /// Sets R0 to 1 when the low byte of GetItemCategory's result is 2 or 3 for the low byte of the
    /// incoming R0, and to 0 otherwise. R4 is saved on entry and reloaded from the stack on exit.
    /// </summary>
    public static void IsEdibleItem(RecompContext ctx) {
        var ra = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        var temp_r13 = ctx.R13;
        {
            // Stores R4 at the lower address and R14 just above it, matching the pop order at the
            // end, where R4 is read first and R1 second.
            uint address = temp_r13 - 8;
            Memory.Write32(address + 0, ctx.R4);
            Memory.Write32(address + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address + 0, 2);
        }
        ctx.R13 = temp_r13 - 8;
        ctx.R0 = ctx.R0 << 24;
        // The byte is kept in R4 rather than R0 because each GetItemCategory call replaces R0, and
        // the code reads R4 again to set up the second call.
        ctx.R4 = ctx.R0 >> 24;
        {
            // Adding 0 copies R4 into R0 as the call argument. It sets N and Z from the value and
            // always clears C and V.
            uint lhs = ctx.R4;
            uint rhs = 0;
            uint sum = lhs + rhs;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < lhs;
            ctx.V = ((int)(lhs ^ sum) < 0) && ((int)(rhs ^ sum) < 0);
            ctx.R0 = sum;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // R14 is set to the resume address 0x0809157c with bit 0 set. The even address is what
        // TryResumeAt receives afterwards.
        ctx.R14 = 0x0809157d;
        Funcs.GetItemCategory(ctx);
        // If the context is unwinding and execution cannot resume at 0x0809157c, this routine
        // returns at once, without setting a result or popping its two stack words.
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809157c)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        // The call's result is cut to its low byte before the comparison with 2; for example,
        // 0x00000102 becomes 2.
        ctx.R0 = ctx.R0 << 24;
        ctx.R0 = ctx.R0 >> 24;
        {
            uint lhs = ctx.R0;
            uint rhs = 2;
            uint sum = lhs - rhs;
            ctx.Z = sum == 0;
            ctx.C = lhs >= rhs;
            ctx.V = ((int)(lhs ^ rhs) < 0) && ((int)(lhs ^ sum) < 0);
        }
        // A result of 2 skips the second call. Otherwise GetItemCategory runs again on the same
        // byte and its result is compared with 3.
        bool matched = ctx.Z;
        if (matched) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint lhs = ctx.R4;
                uint rhs = 0;
                uint sum = lhs + rhs;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < lhs;
                ctx.V = ((int)(lhs ^ sum) < 0) && ((int)(rhs ^ sum) < 0);
                ctx.R0 = sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The second call uses its own resume address, 0x0809158a, which is passed with bit 0
            // set in R14 and checked even below.
            ctx.R14 = 0x0809158b;
            Funcs.GetItemCategory(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809158a)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            {
                uint lhs = ctx.R0;
                uint rhs = 3;
                uint sum = lhs - rhs;
                ctx.Z = sum == 0;
                ctx.C = lhs >= rhs;
                ctx.V = ((int)(lhs ^ rhs) < 0) && ((int)(lhs ^ sum) < 0);
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                matched = true;
            }
        }
        // The mapping is reversed from the routines above: no match gives 0 and a match gives 1.
        if (!matched) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint loadResult = 0;
                ctx.N = (int)loadResult < 0;
                ctx.Z = loadResult == 0;
                ctx.R0 = loadResult;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            {
                uint loadResult = 1;
                ctx.N = (int)loadResult < 0;
                ctx.Z = loadResult == 0;
                ctx.R0 = loadResult;
            }
        }
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
        // Pop {r4, r1}
        {
            uint sp = ctx.R13;
            uint address = sp + 0;
            // Restores R4 from the lower saved slot. The slot above it, read next into R1, holds
            // the entry R14 and becomes the jump target.
            ctx.R4 = Memory.Read32(address, 0x47084708);
            ctx.R13 = sp + 4;
        }
        {
            uint sp = ctx.R13;
            uint address = sp + 0;
            ctx.R1 = Memory.Read32(address, 0x00000000);
            ctx.R13 = sp + 4;
        }
        {
            uint targetAddress = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1) != 0);
            if ((targetAddress & ~1u) == ra) {
                return;
            }
            // True only for targets 0x08091572 through 0x0809159D (44 bytes), the span this
            // routine checks against.
            if ((targetAddress & ~1u) - 0x08091572u < 44) {
                throw Recomp.JumpError(nameof(IsEdibleItem), 0x0809159c, targetAddress);
            }
            Recomp.IndirectJump(ctx, targetAddress);
        }
    }
    /// <summary>
    /// Sets R0 to 1 when the low byte of R0 is one of the eight values 224 through 231, and to 0
    /// otherwise, testing them one at a time in ascending order. For example, 0x1E5 becomes 0xE5,
    /// which is 229, and yields 1.
    /// </summary>
    public static void IsHMItem(RecompContext ctx) {
        var ra = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        var temp_r13 = ctx.R13;
        Memory.Write32(temp_r13 - 4, ctx.R14);
        ctx.R13 = temp_r13 - 4;
        ctx.R0 = ctx.R0 << 24;
        ctx.R0 = ctx.R0 >> 24;
        ctx.R1 = ctx.R0;
        bool matched = false;
        {
            uint lhs = ctx.R0;
            uint rhs = 224;
            uint sum = lhs - rhs;
            ctx.Z = sum == 0;
            ctx.C = lhs >= rhs;
            ctx.V = ((int)(lhs ^ rhs) < 0) && ((int)(lhs ^ sum) < 0);
        }
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            matched = true;
        }
        if (!matched) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint lhs = ctx.R0;
                uint rhs = 225;
                uint sum = lhs - rhs;
                ctx.Z = sum == 0;
                ctx.C = lhs >= rhs;
                ctx.V = ((int)(lhs ^ rhs) < 0) && ((int)(lhs ^ sum) < 0);
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                matched = true;
            }
        }
        if (!matched) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint lhs = ctx.R0;
                uint rhs = 226;
                uint sum = lhs - rhs;
                ctx.Z = sum == 0;
                ctx.C = lhs >= rhs;
                ctx.V = ((int)(lhs ^ rhs) < 0) && ((int)(lhs ^ sum) < 0);
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                matched = true;
            }
        }
        if (!matched) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint lhs = ctx.R0;
                uint rhs = 227;
                uint sum = lhs - rhs;
                ctx.Z = sum == 0;
                ctx.C = lhs >= rhs;
                ctx.V = ((int)(lhs ^ rhs) < 0) && ((int)(lhs ^ sum) < 0);
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                matched = true;
            }
        }
        if (!matched) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint lhs = ctx.R0;
                uint rhs = 228;
                uint sum = lhs - rhs;
                ctx.Z = sum == 0;
                ctx.C = lhs >= rhs;
                ctx.V = ((int)(lhs ^ rhs) < 0) && ((int)(lhs ^ sum) < 0);
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                matched = true;
            }
        }
        if (!matched) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint lhs = ctx.R0;
                uint rhs = 229;
                uint sum = lhs - rhs;
                ctx.Z = sum == 0;
                ctx.C = lhs >= rhs;
                ctx.V = ((int)(lhs ^ rhs) < 0) && ((int)(lhs ^ sum) < 0);
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                matched = true;
            }
        }
        if (!matched) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint lhs = ctx.R0;
                uint rhs = 230;
                uint sum = lhs - rhs;
                ctx.Z = sum == 0;
                ctx.C = lhs >= rhs;
                ctx.V = ((int)(lhs ^ rhs) < 0) && ((int)(lhs ^ sum) < 0);
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                matched = true;
            }
        }
        if (!matched) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // The last of the eight tests reads the copy in R1, which holds the same byte as
                // R0.
                uint lhs = ctx.R1;
                uint rhs = 231;
                uint sum = lhs - rhs;
                ctx.Z = sum == 0;
                ctx.C = lhs >= rhs;
                ctx.V = ((int)(lhs ^ rhs) < 0) && ((int)(lhs ^ sum) < 0);
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                matched = true;
            }
        }
        if (!matched) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint loadResult = 0;
                ctx.N = (int)loadResult < 0;
                ctx.Z = loadResult == 0;
                ctx.R0 = loadResult;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            {
                uint loadResult = 1;
                ctx.N = (int)loadResult < 0;
                ctx.Z = loadResult == 0;
                ctx.R0 = loadResult;
            }
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
        // Pop {r1}
        {
            uint sp = ctx.R13;
            uint address = sp + 0;
            ctx.R1 = Memory.Read32(address, 0x00000000);
            ctx.R13 = sp + 4;
        }
        {
            uint targetAddress = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1) != 0);
            if ((targetAddress & ~1u) == ra) {
                return;
            }
            // True only for targets 0x080915A2 through 0x080915D1 (48 bytes).
            if ((targetAddress & ~1u) - 0x080915a2u < 48) {
                throw Recomp.JumpError(nameof(IsHMItem), 0x080915d0, targetAddress);
            }
            Recomp.IndirectJump(ctx, targetAddress);
        }
    }
    /// <summary>
    /// Treats R0 as an address, reads the byte at R0 + 1, and returns in R0 the 32-bit word at
    /// 0x0810a3f0 plus four times that byte. R1 is left holding 0x0810a3f0. Nothing is pushed, and
    /// the routine returns straight through R14.
    /// </summary>
    public static void GetMoneyValue(RecompContext ctx) {
        var ra = ctx.R14 & ~1u;
        // The cost of the whole routine is charged at entry, so the event check runs before any
        // memory read.
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        ctx.R1 = 0x0810a3f0;
        // Only the byte at offset 1 is used. Because it ranges from 0 to 255, the word offset
        // computed below ranges from 0 to 1020.
        ctx.R0 = Memory.Read8(ctx.R0 + 1, 0x18401840);
        // Shifting left by 2 multiplies by 4 to step over word-sized entries. A byte of 3 gives
        // 12, so the word at 0x0810a3fc is loaded.
        ctx.R0 = ctx.R0 << 2;
        {
            // The add also sets N, Z, C and V from the address sum, and this routine does not read
            // them again.
            uint lhs = ctx.R0;
            uint rhs = ctx.R1;
            uint sum = lhs + rhs;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < lhs;
            ctx.V = ((int)(lhs ^ sum) < 0) && ((int)(rhs ^ sum) < 0);
            ctx.R0 = sum;
        }
        ctx.R0 = Loads.Word(ctx.R0, 0xa3f0a3f0);
        {
            // Returns through R14 as it stands, with no stack traffic, so R14 must still hold the
            // caller's return address at this point.
            uint targetAddress = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1) != 0);
            if ((targetAddress & ~1u) == ra) {
                return;
            }
            // True only for targets 0x080915D6 through 0x080915E3 (14 bytes).
            if ((targetAddress & ~1u) - 0x080915d6u < 14) {
                throw Recomp.JumpError(nameof(GetMoneyValue), 0x080915de, targetAddress);
            }
            Recomp.IndirectJump(ctx, targetAddress);
        }
    }
    /// <summary>
    /// Does the same lookup as GetMoneyValue, with the same table base and byte offset, so both
    /// return the same word for the same R0. Only the address span checked on return differs.
    /// </summary>
    public static void GetMoneyValueHeld(RecompContext ctx) {
        var ra = ctx.R14 & ~1u;
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        ctx.R1 = 0x0810a3f0;
        ctx.R0 = Memory.Read8(ctx.R0 + 1, 0x18401840);
        ctx.R0 = ctx.R0 << 2;
        {
            uint lhs = ctx.R0;
            uint rhs = ctx.R1;
            uint sum = lhs + rhs;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < lhs;
            ctx.V = ((int)(lhs ^ sum) < 0) && ((int)(rhs ^ sum) < 0);
            ctx.R0 = sum;
        }
        ctx.R0 = Loads.Word(ctx.R0, 0xa3f0a3f0);
        {
            uint targetAddress = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1) != 0);
            if ((targetAddress & ~1u) == ra) {
                return;
            }
            // True only for targets 0x080915E6 through 0x080915F3 (14 bytes), the span checked by
            // this routine.
            if ((targetAddress & ~1u) - 0x080915e6u < 14) {
                throw Recomp.JumpError(nameof(GetMoneyValueHeld), 0x080915ee, targetAddress);
            }
            Recomp.IndirectJump(ctx, targetAddress);
        }
    }
}
}
}
