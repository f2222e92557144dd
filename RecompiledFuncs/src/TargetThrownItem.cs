/*
 * Three guest routines run as C# over a shared RecompContext register file, charging each step's
 * cost to Scheduler.Cycles and servicing events at entry once the count reaches
 * Scheduler.NextEvent. TargetThrownItem compares the halfword fields at offsets 4 and 6 of the
 * records addressed by R0 and R1, and turns their signed differences into a value from 0 to 7, or
 * -1 for none. If that value's byte in the table at 0x202F350 is clear and IsTargetInRange agrees,
 * it sets the byte and appends the value and a second word to two word lists indexed by the
 * counter at 0x203B440. The two AI action handlers save R14, call one helper with R0-R3 as the
 * caller left them, and return. Every method ends by popping its saved R14 and comparing it with
 * the R14 seen on entry: a match returns to the C# caller, and a mismatch leaves through
 * Recomp.IndirectJump.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void TargetThrownItem(RecompContext ctx) {
                // Entry R14 with bit 0 cleared; the epilogue compares the popped return word
                // against it to choose between a plain C# return and an indirect jump.
                var savedReturn = ctx.R14 & ~1u;
                // Charges the entry instructions, then runs HandleEvents before any register or
                // memory is touched if the scheduler's next event is already due.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(10, 2, 5, 0, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    LibRecomp.Recomp.HandleEvents(ctx);
                uint ip;
                ip = ctx.R13;
                // Pushes R4-R7 and R14 as five words below R13, lowest register at the lowest
                // address, so the saved R14 sits 16 bytes above the new R13.
                ip -= 4 * 5;
                Memory.Write32(ip + 0, ctx.R4);
                Memory.Write32(ip + 4, ctx.R5);
                Memory.Write32(ip + 8, ctx.R6);
                Memory.Write32(ip + 12, ctx.R7);
                Memory.Write32(ip + 16, ctx.R14);
                // Credits back CPUTiming.SequentialSaving for the five consecutive stores,
                // matching how the multi-word loads in the epilogue are costed.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ip, 5);
                ctx.R13 -= 4 * 5;
                // R8-R10 are staged through R5-R7, whose own values are already saved, and pushed
                // as a second block of three words; the method has now saved 32 bytes.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                ip = ctx.R13;
                ip -= 4 * 3;
                Memory.Write32(ip + 0, ctx.R5);
                Memory.Write32(ip + 4, ctx.R6);
                Memory.Write32(ip + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ip, 3);
                ctx.R13 -= 4 * 3;
                // The register arguments move into registers that survive the calls below: R4 and
                // R5 keep the two record base addresses, and R9 and R10 keep the third and fourth
                // arguments for GetAIUseItemProbability.
                ctx.R4 = ctx.R0;
                ctx.R5 = ctx.R1;
                ctx.R9 = ctx.R2;
                ctx.R10 = ctx.R3;
                // The word at R13+32 lies just above the 32 saved bytes, so it is the first
                // argument the caller passed on the stack.
                ctx.R0 = Loads.Word(ctx.R13 + 32, 0x0E000E00);
                // Shifting left and then right by 24 keeps only the low byte, zero-extended: 0x1FF
                // becomes 0xFF. R8 keeps this byte to choose how the second list word is produced.
                ctx.R0 = (uint)(((int)ctx.R0) << 24);
                ctx.R0 = ctx.R0 >> 24;
                ctx.R8 = ctx.R0;
                ctx.R0 = 0x4;
                // Sign-extended fields at offset 4 of both records; R2 becomes their difference
                // and then its absolute value through the sign test below, so 3 - 10 = -7 becomes
                // 7.
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 0x5EA85EA8);
                ctx.R2 = 0x4;
                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 0x2A002A00);
                ctx.R2 = ctx.R1 - ctx.R0;
                {
                    uint a = ctx.R2;
                    uint b = 0;
                    uint result = a - b;
                    // Subtracting zero cannot overflow, so V is false and N != V reduces to the
                    // difference being negative.
                    ctx.N = ((int)result) < 0;
                    ctx.V = ((((a ^ b) & (a ^ result)) >> 31) & 1) != 0;
                }
                if (ctx.N == ctx.V)
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // The difference of two sign-extended halfwords lies within ±65535, so this
                    // negation always yields the true magnitude.
                    ctx.R2 = (uint)-(int)ctx.R2;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                ctx.R3 = 0x6;
                // The same absolute difference for the fields at offset 6 is left in R1; below, R2
                // and R1 serve as the two distances.
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 0x5FA85FA8);
                ctx.R6 = 0x6;
                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R6, 0x29002900);
                ctx.R1 = ctx.R1 - ctx.R0;
                {
                    uint a = ctx.R1;
                    uint b = 0;
                    uint result = a - b;
                    ctx.N = ((int)result) < 0;
                    ctx.V = ((((a ^ b) & (a ^ result)) >> 31) & 1) != 0;
                }
                if (ctx.N == ctx.V)
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = (uint)-(int)ctx.R1;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                // Follows the pointer at R4+112 and reads the byte 224 past it. The distance limit
                // below is applied only when that byte is zero.
                ctx.R0 = Loads.Word(ctx.R4 + 112, 0x78007800);
                ctx.R0 = ctx.R0 + 224;
                ctx.R0 = Memory.Read8(ctx.R0, 0xD106D106);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                else
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                if (ctx.Z) {
                    // R0 becomes the signed maximum of the two distances: with R1 = 4 and R2 = 12,
                    // R1 < R2, so R0 is 12.
                    ctx.R0 = ctx.R1;
                    {
                        uint a = ctx.R1;
                        uint b = ctx.R2;
                        uint result = a - b;
                        ctx.N = ((int)result) < 0;
                        ctx.V = ((((a ^ b) & (a ^ result)) >> 31) & 1) != 0;
                    }
                    if (ctx.N == ctx.V)
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = ctx.R2;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // A signed greater-than test (Z clear and N equal to V): a larger distance
                        // above 10 exits through L3 without touching any table, while exactly 10
                        // passes.
                        uint a = ctx.R0;
                        uint b = 0xA;
                        uint result = a - b;
                        ctx.N = ((int)result) < 0;
                        ctx.Z = result == 0;
                        ctx.C = a >= b;
                        ctx.V = ((((a ^ b) & (a ^ result)) >> 31) & 1) != 0;
                    }
                    if (ctx.Z || ctx.N != ctx.V)
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L3;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R6 starts at -1, meaning no value. Each branch below either writes 0-7 or leaves
                // -1 for the check at L0.
                ctx.R6 = 1;
                ctx.R6 = (uint)-(int)ctx.R6;
                // Equal distances on both axes, including both zero, take the diagonal cases here;
                // unequal distances go to the straight cases further down.
                ctx.Z = ctx.R2 == ctx.R1;
                if (ctx.Z) {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 0, 2, 2, 2);
                    ctx.R7 = 0x4;
                    // The offset-4 fields are loaded twice: sign-extended for the first compare,
                    // and raw into R2 and R3 so they can later be shifted up by 16 and compared
                    // again.
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R7, 0x5EA85EA8);
                    ctx.R2 = 0x4;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 0x88AB88AB);
                    ctx.R2 = Loads.Halfword(ctx.R4 + 4, 0x42814281);
                    ctx.R3 = Loads.Halfword(ctx.R5 + 4, 0xDA0BDA0B);
                    {
                        uint a = ctx.R1;
                        uint b = ctx.R0;
                        uint result = a - b;
                        ctx.N = ((int)result) < 0;
                        ctx.V = ((((a ^ b) & (a ^ result)) >> 31) & 1) != 0;
                    }
                    // If R4's +4 field is smaller, the +6 fields pick 1 when R4's is also smaller
                    // and 3 when it is larger; equal +6 fields fall through to the path that gives
                    // 7.
                    if (ctx.N == ctx.V)
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        ctx.R6 = 0x6;
                        ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R6, 0x5FE85FE8);
                        ctx.R7 = 0x6;
                        ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R7, 0xDA01DA01);
                        {
                            uint a = ctx.R1;
                            uint b = ctx.R0;
                            uint result = a - b;
                            ctx.N = ((int)result) < 0;
                            ctx.V = ((((a ^ b) & (a ^ result)) >> 31) & 1) != 0;
                        }
                        if (ctx.N == ctx.V)
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R6 = 0x1;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L1;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint a = ctx.R1;
                            uint b = ctx.R0;
                            uint result = a - b;
                            ctx.N = ((int)result) < 0;
                            ctx.Z = result == 0;
                            ctx.V = ((((a ^ b) & (a ^ result)) >> 31) & 1) != 0;
                        }
                        if (ctx.Z || ctx.N != ctx.V)
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R6 = 0x3;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L1;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // Moving the raw halfwords into the top 16 bits makes the signed 32-bit
                    // compare act as a signed 16-bit compare. R6 is preset to 7 and kept whenever
                    // R4's +4 field is not larger.
                    ctx.R1 = ctx.R2 << 16;
                    ctx.R0 = ctx.R3 << 16;
                    ctx.R6 = 0x7;
                    {
                        uint a = ctx.R1;
                        uint b = ctx.R0;
                        uint result = a - b;
                        ctx.N = ((int)result) < 0;
                        ctx.Z = result == 0;
                        ctx.V = ((((a ^ b) & (a ^ result)) >> 31) & 1) != 0;
                    }
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L0;
                    }
                    // If R4's +4 field is larger, the value is 5 when its +6 field is also larger;
                    // otherwise 7 is kept. For example, (8,8) against (5,5) gives 5 and (8,2)
                    // against (5,5) gives 7.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    ctx.R0 = 0x6;
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 0x5EA85EA8);
                    ctx.R2 = 0x6;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 0xDD34DD34);
                    {
                        uint a = ctx.R1;
                        uint b = ctx.R0;
                        uint result = a - b;
                        ctx.N = ((int)result) < 0;
                        ctx.Z = result == 0;
                        ctx.V = ((((a ^ b) & (a ^ result)) >> 31) & 1) != 0;
                    }
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R6 = 0x5;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
                // With unequal distances, only pairs that share one field get a value: 0 or 4 when
                // the +4 fields match, and 2 or 6 when the +6 fields match. Every other pair keeps
                // -1.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 0, 2, 2, 2);
                ctx.R3 = 0x4;
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 0x5FE85FE8);
                ctx.R7 = 0x4;
                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R7, 0x88AB88AB);
                ctx.R2 = Loads.Halfword(ctx.R4 + 4, 0x42814281);
                ctx.R3 = Loads.Halfword(ctx.R5 + 4, 0xD107D107);
                // Equal sign-extended +4 fields, with R4's +6 field smaller, give 0.
                ctx.Z = ctx.R1 == ctx.R0;
                if (!ctx.Z)
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    ctx.R0 = 0x6;
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 0x5FE85FE8);
                    ctx.R7 = 0x6;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R7, 0xDA01DA01);
                    {
                        uint a = ctx.R1;
                        uint b = ctx.R0;
                        uint result = a - b;
                        ctx.N = ((int)result) < 0;
                        ctx.V = ((((a ^ b) & (a ^ result)) >> 31) & 1) != 0;
                    }
                    if (ctx.N == ctx.V)
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R6 = 0x0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L1;
                    }
                }
                // R4's +4 field smaller, with equal +6 fields, gives 2.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = ctx.R2 << 16;
                ctx.R0 = ctx.R3 << 16;
                {
                    uint a = ctx.R1;
                    uint b = ctx.R0;
                    uint result = a - b;
                    ctx.N = ((int)result) < 0;
                    ctx.V = ((((a ^ b) & (a ^ result)) >> 31) & 1) != 0;
                }
                if (ctx.N == ctx.V)
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    ctx.R0 = 0x6;
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 0x5FE85FE8);
                    ctx.R7 = 0x6;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R7, 0xD101D101);
                    ctx.Z = ctx.R1 == ctx.R0;
                    if (!ctx.Z)
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R6 = 0x2;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L1;
                    }
                }
                // Equal +4 fields, with R4's +6 field larger, give 4.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = ctx.R2 << 16;
                ctx.R0 = ctx.R3 << 16;
                ctx.Z = ctx.R1 == ctx.R0;
                if (!ctx.Z)
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    ctx.R0 = 0x6;
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 0x5FE85FE8);
                    ctx.R7 = 0x6;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R7, 0xDD01DD01);
                    {
                        uint a = ctx.R1;
                        uint b = ctx.R0;
                        uint result = a - b;
                        ctx.N = ((int)result) < 0;
                        ctx.Z = result == 0;
                        ctx.V = ((((a ^ b) & (a ^ result)) >> 31) & 1) != 0;
                    }
                    if (ctx.Z || ctx.N != ctx.V)
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R6 = 0x4;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L1;
                    }
                }
                // R4's +4 field larger, with equal +6 fields, gives 6. Any other case reaches L0
                // with R6 still -1.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = ctx.R2 << 16;
                ctx.R0 = ctx.R3 << 16;
                {
                    uint a = ctx.R1;
                    uint b = ctx.R0;
                    uint result = a - b;
                    ctx.N = ((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.V = ((((a ^ b) & (a ^ result)) >> 31) & 1) != 0;
                }
                if (ctx.Z || ctx.N != ctx.V)
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    ctx.R0 = 0x6;
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 0x5EA85EA8);
                    ctx.R2 = 0x6;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 0xD100D100);
                    ctx.Z = ctx.R1 == ctx.R0;
                    if (!ctx.Z)
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R6 = 0x6;
                    }
                }
                // A negative R6 means no value was found, so the method goes straight to the
                // epilogue.
                L0: ;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint a = ctx.R6;
                    uint b = 0;
                    uint result = a - b;
                    ctx.N = ((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = a >= b;
                    ctx.V = ((((a ^ b) & (a ^ result)) >> 31) & 1) != 0;
                }
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                }
                // Every branch that found a value lands here. R7 addresses that value's byte in
                // the table at 0x202F350, and a nonzero byte marks the value as already taken,
                // which leads to the epilogue.
                L1: ;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                ctx.R0 = 0x202F350;
                ctx.R7 = ctx.R6 + ctx.R0;
                ctx.R0 = Memory.Read8(ctx.R7, 0xD129D129);
                {
                    uint a = ctx.R0;
                    uint b = 0;
                    uint result = a - b;
                    ctx.N = ((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = a >= b;
                    ctx.V = ((((a ^ b) & (a ^ result)) >> 31) & 1) != 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    // IsTargetInRange receives both base addresses, the value in R2 and 10 in R3.
                    // If an unwind is in progress afterwards, work resumes only when
                    // Recomp.TryResumeAt accepts the return address with bit 0 cleared; otherwise
                    // the method returns at once so the unwind carries on.
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ctx.R5;
                    ctx.R2 = ctx.R6 + 0;
                    ctx.C = ctx.R2 < ctx.R6;
                    ctx.V = ((((ctx.R6 ^ ctx.R2) & (0 ^ ctx.R2)) >> 31) & 1) != 0;
                    ctx.R3 = 0xA;
                    ctx.N = ((int)ctx.R3) < 0;
                    ctx.Z = ctx.R3 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8073C95;
                    IsTargetInRange(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073C94))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the result counts: after the shift by 24 it is zero
                    // exactly when that byte is zero, so 0x100 counts as false.
                    ctx.R0 = (uint)(((int)ctx.R0) << 24);
                    {
                        uint a = ctx.R0;
                        uint b = 0;
                        uint result = a - b;
                        ctx.N = ((int)result) < 0;
                        ctx.Z = result == 0;
                        ctx.C = a >= b;
                        ctx.V = ((((a ^ b) & (a ^ result)) >> 31) & 1) != 0;
                    }
                    if (ctx.Z)
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 5, 2, 4, 0);
                        // Marks the value's byte, so a later call that reaches the same value
                        // finds it taken and stops.
                        ctx.R0 = 0x1;
                        Memory.Write8(ctx.R7, (byte)ctx.R0);
                        // The counter n at 0x203B440, times 4, indexes two word lists: the value
                        // goes to 0x202F330 + 4n, and R4 becomes the slot at 0x202F358 + 4n. With
                        // n = 2 these are 0x202F338 and 0x202F360.
                        ctx.R1 = 0x202F330;
                        ctx.R0 = 0x203B440;
                        ctx.R0 = Loads.Word(ctx.R0, 0x18411841);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R1 = ctx.R0 + ctx.R1;
                        Memory.Write32(ctx.R1, ctx.R6);
                        ctx.R1 = 0x202F358;
                        ctx.R4 = ctx.R0 + ctx.R1;
                        // When the stack-argument byte is zero, GetAIUseItemProbability is called
                        // with R5's base and the saved third and fourth arguments, and its R0 is
                        // stored. Any nonzero byte stores 100 instead.
                        ctx.R3 = ctx.R8;
                        ctx.Z = ctx.R3 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            ctx.R0 = ctx.R5 + 0;
                            ctx.N = ((int)ctx.R0) < 0;
                            ctx.Z = ctx.R0 == 0;
                            ctx.C = ctx.R0 < ctx.R5;
                            ctx.V = ((((ctx.R5 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31) & 1) != 0;
                            ctx.R1 = ctx.R9;
                            ctx.R2 = ctx.R10;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8073CBF;
                            GetAIUseItemProbability(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073CBE))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L2;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = 0x64;
                        L2: ;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 3, 1, 2, 0);
                        // Stores the chosen word, then increments the counter so the next entry
                        // lands in the following slot of both lists.
                        Memory.Write32(ctx.R4, ctx.R0);
                        ctx.R1 = 0x203B440;
                        ctx.R0 = Loads.Word(ctx.R1, 0x60086008);
                        {
                            uint a = ctx.R0;
                            uint result = a + 1;
                            ctx.N = ((int)result) < 0;
                            ctx.Z = result == 0;
                            ctx.C = result < a;
                            ctx.V = ((((a ^ result) & (1 ^ result)) >> 31) & 1) != 0;
                        }
                        ctx.R0 = ctx.R0 + 1;
                        Memory.Write32(ctx.R1, ctx.R0);
                    }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // The epilogue is also reached from the distance limit, the -1 check and the taken
                // check. It pops the three staged words back into R8-R10 through R3-R5, then
                // restores R4-R7.
                L3: ;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                ip = ctx.R13;
                ctx.R3 = Memory.Read32(ip + 0, 0x46A146A1);
                ctx.R4 = Memory.Read32(ip + 4, 0x46A146A1);
                ctx.R5 = Memory.Read32(ip + 8, 0x46A146A1);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ip, 3);
                ctx.R13 += 4 * 3;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                ip = ctx.R13;
                ctx.R4 = Memory.Read32(ip + 0, 0x47004700);
                ctx.R5 = Memory.Read32(ip + 4, 0x47004700);
                ctx.R6 = Memory.Read32(ip + 8, 0x47004700);
                ctx.R7 = Memory.Read32(ip + 12, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ip, 4);
                ctx.R13 += 4 * 4;
                ip = ctx.R13;
                {
                    // The last stacked word is the R14 saved at entry, loaded into R0. JumpCycles
                    // charges the branch, with bit 0 of the target passed as the second argument.
                    ctx.R0 = Memory.Read32(ip, 0);
                    ctx.R13 += 4;
                    uint goTo = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(goTo, (goTo & 1) != 0);
                    // A target that differs from savedReturn and falls in the range that also
                    // holds this method's resume addresses raises Recomp.JumpError; any other
                    // differing target goes to Recomp.IndirectJump.
                    if ((goTo & ~1u) != savedReturn) {
                        if ((goTo & ~1u) >= 0x8073B7A && (goTo & ~1u) <= 0x8073CEF)
                            throw Recomp.JumpError("TargetThrownItem", 0x8073CE8, goTo);
                        Recomp.IndirectJump(ctx, goTo);
                    }
                }
            }

            /// <summary>
            /// Pushes only R14, calls sub_8067110 with R0-R3 as the caller left them, and returns
            /// through the same popped-word check used by TargetThrownItem.
            /// </summary>
            public static void HandleEatAIAction(RecompContext ctx) {
                var savedReturn = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    LibRecomp.Recomp.HandleEvents(ctx);
                ctx.R13 -= 4;
                uint ip = ctx.R13;
                Memory.Write32(ip + 0, ctx.R14);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Return address for the helper; with bit 0 cleared it is the resume address given
                // to Recomp.TryResumeAt after an unwind.
                ctx.R14 = 0x8073CF7;
                sub_8067110(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073CF6))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                ip = ctx.R13;
                {
                    ctx.R0 = Memory.Read32(ip, 0);
                    ctx.R13 += 4;
                    uint goTo = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(goTo, (goTo & 1) != 0);
                    // A popped word that differs from the entry R14 and falls in this method's own
                    // short range raises Recomp.JumpError with the method's name; others jump
                    // indirectly.
                    if ((goTo & ~1u) != savedReturn) {
                        if ((goTo & ~1u) >= 0x8073CF2 && (goTo & ~1u) <= 0x8073CF9)
                            throw Recomp.JumpError("HandleEatAIAction", 0x8073CF8, goTo);
                        Recomp.IndirectJump(ctx, goTo);
                    }
                }
            }

            /// <summary>
            /// Same shape as HandleEatAIAction, but the helper called is sub_80671A0, with R0-R3
            /// passed through unchanged.
            /// </summary>
            public static void HandleThrowItemAIAction(RecompContext ctx) {
                var savedReturn = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    LibRecomp.Recomp.HandleEvents(ctx);
                ctx.R13 -= 4;
                uint ip = ctx.R13;
                Memory.Write32(ip + 0, ctx.R14);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // With bit 0 cleared, this is the address Recomp.TryResumeAt must accept for work
                // to continue after an unwinding call.
                ctx.R14 = 0x8073D03;
                sub_80671A0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073D02))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                ip = ctx.R13;
                {
                    ctx.R0 = Memory.Read32(ip, 0);
                    ctx.R13 += 4;
                    uint goTo = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(goTo, (goTo & 1) != 0);
                    // The saved R14 is compared with the entry value, and a mismatch inside this
                    // method's short range raises Recomp.JumpError.
                    if ((goTo & ~1u) != savedReturn) {
                        if ((goTo & ~1u) >= 0x8073CFE && (goTo & ~1u) <= 0x8073D05)
                            throw Recomp.JumpError("HandleThrowItemAIAction", 0x8073D04, goTo);
                        Recomp.IndirectJump(ctx, goTo);
                    }
                }
            }
        }
    }
}
