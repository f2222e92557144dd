/*
 * Reads records from a bit stream on a guest register context (ctx.R0 to R14 plus the N, Z, C and
 * V flags), charging guest cycle costs to Scheduler as it goes. RestorePoke2s saves R4 to R6 and
 * the return address, sets up reader state in a 20-byte stack area via InitBitReader, and then
 * fills four consecutive 100-byte records. It finds each record from a word stored at 0x203B45C
 * plus 0x8DF8, zeroes it with memset, and fills fixed offsets inside it with ReadBits and several
 * field-specific readers. It then calls FinishBitSerializer, returns the word at offset 8 of the
 * reader area in R0, restores registers and stack, and returns to its caller or hands an
 * unexpected return address to Recomp.IndirectJump. ReadPoke1LevelBits forwards its R0 and R1 to
 * ReadBits with 7 in R2. After every call, both routines return at once during an unwind unless
 * TryResumeAt accepts the resume point.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes the caller's R0 and R1 as the two inputs passed on to InitBitReader and R14 as the
        /// return address. It needs 36 bytes of stack below R13. R4, R5, R6 and R13 come back with
        /// their entry values, and R0 returns the word read from offset 8 of the reader area.
        /// </summary>
        public static void RestorePoke2s(RecompContext ctx) {
            unsafe {
                // Bit 0 of R14 only marks the target's instruction state, so it is cleared here,
                // and the popped return address is compared with bit 0 cleared in the same way at
                // the end.
                uint lr = ctx.R14 & ~1U;

                // The entry block's fetch cost is charged first, and any scheduler events that
                // have fallen due run before the first memory write.
                Scheduler.Cycles += CPUTiming.ROMFetch( 6, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // The entry R13 is captured so the four stores form one descending push: R4 at
                // -16, R5 at -12, R6 at -8 and R14 at -4. The pops at the end read this layout
                // back in the same order.
                uint startR13 = ctx.R13;
                Memory.Write32(startR13 - 16, (uint)(ctx.R4));
                Memory.Write32(startR13 - 12, (uint)(ctx.R5));
                Memory.Write32(startR13 - 8, (uint)(ctx.R6));
                Memory.Write32(startR13 - 4, (uint)(ctx.R14));
                // Four sequential word stores cost less than four separate ones, so the saving for
                // a run of 4 is taken back from the cycles already charged.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(startR13 - 16, 4);
                // R13 drops 16 for the saved registers and then 20 more for the local area. With
                // entry R13 = S, the saved words sit at S-16 to S-1 and the locals at S-36 to
                // S-17, and every later call in this method sees R13 = S-36.
                ctx.R13 = ctx.R13 - 16;
                ctx.R13 = ctx.R13 - 20;
                // R0 and R1 are about to be reused, so the caller's first argument moves to R3 and
                // the second to R2, where InitBitReader receives it.
                ctx.R3 = ctx.R0;
                ctx.R2 = ctx.R1;
                // R0 points InitBitReader at the local area, and that same area is passed in R0 to
                // every reader call that follows.
                ctx.R0 = ctx.R13;
                {
                    // R3 is copied into R1 through an add of zero, so the flags follow the copied
                    // value: N mirrors bit 31, Z is set for a zero argument, and C and V always
                    // come out false. No code in this method reads these flags before they are set
                    // again.
                    uint __op1 = (uint)(ctx.R3);
                    uint __op2 = (uint)(0);
                    uint __result = (uint)(__op1 + __op2);
                    ctx.N = (int)__result < 0;
                    ctx.Z = __result == 0;
                    // C is the unsigned carry, because the 32-bit sum wraps below op1 only when a
                    // carry occurs. V is signed overflow: it is set when both operands differ in
                    // sign from the result.
                    ctx.C = __result < __op1;
                    ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                }
                ctx.R1 = (uint)(ctx.R3);
                // The cost of the call instruction is charged before the callee runs, so the
                // callee's own cycles accumulate on top of it.
                Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                // R14 carries the return point with bit 0 set, and the resume address checked
                // after the call is the same value with bit 0 clear. Every call below repeats this
                // pattern.
                ctx.R14 = 0x808F2C1;
                Funcs.InitBitReader(ctx);
                // During an unwind that TryResumeAt does not accept here, the method returns at
                // once and none of its later steps or its epilogue run.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F2C0)) {
                    return;
                }
                // R5 is the record index and starts at 0. R6 points at the word at offset 16 of
                // the local area, which is a scratch slot for the one-bit field read on each pass.
                Scheduler.Cycles += CPUTiming.ROMFetch( 2, 0, 0, 0, 0);
                (ctx.R5) = 0;
                (ctx.R6) = (uint)(ctx.R13 + (16));
                // Runs once each for R5 = 0, 1, 2 and 3. The exit test after the increment leaves
                // only when R5 exceeds 3, so exactly four records are filled.
                while (true) {
                    // The loop head's fixed cost is charged and due events are handled at the top
                    // of every pass, as well as at entry.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch( 7, 2, 3, 1, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    (ctx.R1) = (uint)(0x203B45C);
                    (ctx.R0) = (uint)(100);
                    // The multiply cost depends on the operand value, so it is charged from R0 =
                    // 100 before the product overwrites R0.
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                    // The record offset is index times 100 plus 0x8DF8. For example, R5 = 2 gives
                    // 200 + 0x8DF8 = 0x8EC0.
                    ctx.R0 = (uint)(ctx.R5 * ctx.R0);
                    (ctx.R2) = (uint)(0x8DF8);
                    ctx.R0 = (uint)(ctx.R0 + ctx.R2);
                    // The base is the 32-bit word stored at guest address 0x203B45C, not that
                    // address itself.
                    ctx.R1 = (uint)Loads.Word(ctx.R1, 0x1C201C20);
                    {
                        // R4 = base + offset is the start of the current record. It stays fixed
                        // for the whole pass while R1 is rebuilt from it for each field. This add
                        // sets no flags.
                        uint __op1 = (uint)(ctx.R1);
                        uint __op2 = (uint)(ctx.R0);
                        uint __result = (uint)(__op1 + __op2);
                        ctx.R4 = __result;
                    }
                    {
                        // R0 becomes a copy of the record address for memset. Only C and V are
                        // updated, and both come out false because zero is added.
                        uint __op1 = (uint)(ctx.R4);
                        uint __op2 = (uint)(0);
                        uint __result = (uint)(__op1 + __op2);
                        ctx.C = __result < __op1;
                        ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                        (ctx.R0) = (uint)(__result);
                    }
                    // With destination, fill value and length in R0, R1 and R2, memset zeroes the
                    // whole record before any field is read, so bytes that no later call writes
                    // stay zero. The length of 100 equals the stride used for R4, so consecutive
                    // records do not overlap.
                    ctx.R1 = 0;
                    {
                        // Loading R2 also refreshes N and Z from the constant, which leaves both
                        // false.
                        uint __result = (uint)(100);
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        (ctx.R2) = (uint)(__result);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                    ctx.R14 = 0x808F2DD;
                    // The memset call follows the same R14, call and unwind-check shape as every
                    // reader call.
                    Funcs.memset(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F2DC)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 5, 0, 0, 0, 0);
                    (ctx.R0) = (uint)(ctx.R13);
                    {
                        // Each reader call below has the same setup: R0 is the local area at R13,
                        // R1 is a destination, and R2 is a constant where one is loaded. This
                        // first one stores at record offset 0 with R2 = 2.
                        uint __op1 = (uint)(ctx.R4);
                        uint __op2 = (uint)(0);
                        uint __result = (uint)(__op1 + __op2);
                        ctx.C = __result < __op1;
                        ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                        (ctx.R1) = (uint)(__result);
                    }
                    (ctx.R2) = (uint)(2);
                    {
                        // R2 is assigned 2 twice, once plainly and once with N and Z updated. The
                        // value is the same after both writes.
                        uint __result = (uint)(2);
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        (ctx.R2) = (uint)(__result);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                    ctx.R14 = 0x808F2E7;
                    // R0 is reloaded from R13 before every reader call, because each call may
                    // leave its own value in R0.
                    Funcs.ReadBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F2E6)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 5, 0, 0, 0, 0);
                    (ctx.R0) = (uint)(ctx.R13);
                    {
                        // This field goes to the scratch word at R6 rather than into the record,
                        // with R2 = 1.
                        uint __op1 = (uint)(ctx.R6);
                        uint __op2 = (uint)(0);
                        uint __result = (uint)(__op1 + __op2);
                        ctx.C = __result < __op1;
                        ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                        (ctx.R1) = (uint)(__result);
                    }
                    (ctx.R2) = (uint)(1);
                    {
                        uint __result = (uint)(1);
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        (ctx.R2) = (uint)(__result);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                    ctx.R14 = 0x808F2F1;
                    Funcs.ReadBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F2F0)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch( 4, 0, 1, 0, 1);
                    // Only bit 0 of the scratch byte is kept: R1 = byte AND 1, and Z records
                    // whether that bit is clear.
                    ctx.R0 = (uint)(Memory.Read8(((ctx.R6)), 0x1C111C11));
                    (ctx.R2) = (uint)(1);
                    (ctx.R1) = (uint)(ctx.R2);
                    ctx.R1 = (uint)(ctx.R1 & ctx.R0);
                    {
                        uint __op1 = (uint)(ctx.R1);
                        uint __op2 = (uint)(0);
                        uint __result = (uint)(__op1 + __op2);
                        ctx.Z = __result == 0;
                    }
                    // Both arms store one byte at record offset 2: either R1, which is 0 on this
                    // path, or R2, which holds 1. That byte is therefore always 0 or 1, whatever
                    // the other bits of the scratch byte are. The arms charge different fetch
                    // costs to match the branch taken.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch( 0, 1, 0, 0, 0);
                        Memory.Write8((((ctx.R4)) + ((2))), (byte)((ctx.R1)));
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch( 0, 1, 1, 0, 0);
                        Memory.Write8((((ctx.R4)) + ((2))), (byte)((ctx.R2)));
                        Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 5, 0, 0, 0, 0);
                    (ctx.R1) = (uint)(ctx.R4);
                    {
                        // The record field at offset 3 is filled next, with R2 = 7.
                        uint __op1 = (uint)(ctx.R1);
                        uint __op2 = (uint)(3);
                        uint __result = (uint)(__op1 + __op2);
                        ctx.C = __result < __op1;
                        ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                        (ctx.R1) = (uint)(__result);
                    }
                    ctx.R0 = (uint)(ctx.R13);
                    (ctx.R2) = (uint)(7);
                    {
                        uint __result = (uint)(7);
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        (ctx.R2) = (uint)(__result);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                    ctx.R14 = 0x808F315;
                    Funcs.ReadBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F314)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 4, 0, 0, 0, 0);
                    (ctx.R1) = (uint)(ctx.R4);
                    {
                        // Offset 4 goes to ReadDungeonLocationBits. No new R2 is loaded for that
                        // call, and this add also updates N and Z from the address.
                        uint __op1 = (uint)(ctx.R1);
                        uint __op2 = (uint)(4);
                        uint __result = (uint)(__op1 + __op2);
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.C = __result < __op1;
                        ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                        (ctx.R1) = (uint)(__result);
                    }
                    ctx.R0 = (uint)(ctx.R13);
                    Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                    ctx.R14 = 0x808F31D;
                    // Like the other field-specific readers below, this call receives only the
                    // reader area in R0 and a record address in R1 from this method.
                    Funcs.ReadDungeonLocationBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F31C)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 6, 0, 0, 0, 0);
                    (ctx.R1) = (uint)(ctx.R4);
                    {
                        // The remaining ReadBits fields, by record offset and R2, are: 8 with 10,
                        // 10 with 16, 12 with 16, 14 with 9, 16 with 10, 18 with 10, 20 to 23 each
                        // with 8, 24 with 24, 76 with 24, 80 with 4 and 88 with 80.
                        uint __op1 = (uint)(ctx.R1);
                        uint __op2 = (uint)(8);
                        uint __result = (uint)(__op1 + __op2);
                        ctx.C = __result < __op1;
                        ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                        (ctx.R1) = (uint)(__result);
                    }
                    ctx.R0 = (uint)(ctx.R13);
                    {
                        uint __result = (uint)(10);
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        (ctx.R2) = (uint)(__result);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                    ctx.R14 = 0x808F329;
                    Funcs.ReadBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F328)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 6, 0, 0, 0, 0);
                    (ctx.R1) = (uint)(ctx.R4);
                    {
                        uint __op1 = (uint)(ctx.R1);
                        uint __op2 = (uint)(10);
                        uint __result = (uint)(__op1 + __op2);
                        ctx.C = __result < __op1;
                        ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                        (ctx.R1) = (uint)(__result);
                    }
                    ctx.R0 = (uint)(ctx.R13);
                    {
                        uint __result = (uint)(16);
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        (ctx.R2) = (uint)(__result);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                    ctx.R14 = 0x808F335;
                    Funcs.ReadBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F334)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 6, 0, 0, 0, 0);
                    (ctx.R1) = (uint)(ctx.R4);
                    {
                        uint __op1 = (uint)(ctx.R1);
                        uint __op2 = (uint)(12);
                        uint __result = (uint)(__op1 + __op2);
                        ctx.C = __result < __op1;
                        ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                        (ctx.R1) = (uint)(__result);
                    }
                    ctx.R0 = (uint)(ctx.R13);
                    {
                        uint __result = (uint)(16);
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        (ctx.R2) = (uint)(__result);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                    ctx.R14 = 0x808F341;
                    Funcs.ReadBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F340)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 6, 0, 0, 0, 0);
                    (ctx.R1) = (uint)(ctx.R4);
                    {
                        uint __op1 = (uint)(ctx.R1);
                        uint __op2 = (uint)(14);
                        uint __result = (uint)(__op1 + __op2);
                        ctx.C = __result < __op1;
                        ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                        (ctx.R1) = (uint)(__result);
                    }
                    ctx.R0 = (uint)(ctx.R13);
                    (ctx.R2) = (uint)(9);
                    {
                        uint __result = (uint)(9);
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        (ctx.R2) = (uint)(__result);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                    ctx.R14 = 0x808F34D;
                    Funcs.ReadBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F34C)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 6, 0, 0, 0, 0);
                    (ctx.R1) = (uint)(ctx.R4);
                    {
                        uint __op1 = (uint)(ctx.R1);
                        uint __op2 = (uint)(16);
                        uint __result = (uint)(__op1 + __op2);
                        ctx.C = __result < __op1;
                        ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                        (ctx.R1) = (uint)(__result);
                    }
                    ctx.R0 = (uint)(ctx.R13);
                    {
                        uint __result = (uint)(10);
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        (ctx.R2) = (uint)(__result);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                    ctx.R14 = 0x808F359;
                    Funcs.ReadBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F358)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 6, 0, 0, 0, 0);
                    (ctx.R1) = (uint)(ctx.R4);
                    {
                        uint __op1 = (uint)(ctx.R1);
                        uint __op2 = (uint)(18);
                        uint __result = (uint)(__op1 + __op2);
                        ctx.C = __result < __op1;
                        ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                        (ctx.R1) = (uint)(__result);
                    }
                    ctx.R0 = (uint)(ctx.R13);
                    {
                        uint __result = (uint)(10);
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        (ctx.R2) = (uint)(__result);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                    ctx.R14 = 0x808F365;
                    Funcs.ReadBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F364)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 6, 0, 0, 0, 0);
                    (ctx.R1) = (uint)(ctx.R4);
                    {
                        uint __op1 = (uint)(ctx.R1);
                        uint __op2 = (uint)(20);
                        uint __result = (uint)(__op1 + __op2);
                        ctx.C = __result < __op1;
                        ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                        (ctx.R1) = (uint)(__result);
                    }
                    ctx.R0 = (uint)(ctx.R13);
                    {
                        uint __result = (uint)(8);
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        (ctx.R2) = (uint)(__result);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                    ctx.R14 = 0x808F371;
                    Funcs.ReadBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F370)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 6, 0, 0, 0, 0);
                    (ctx.R1) = (uint)(ctx.R4);
                    {
                        uint __op1 = (uint)(ctx.R1);
                        uint __op2 = (uint)(21);
                        uint __result = (uint)(__op1 + __op2);
                        ctx.C = __result < __op1;
                        ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                        (ctx.R1) = (uint)(__result);
                    }
                    ctx.R0 = (uint)(ctx.R13);
                    {
                        uint __result = (uint)(8);
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        (ctx.R2) = (uint)(__result);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                    ctx.R14 = 0x808F37D;
                    Funcs.ReadBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F37C)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 6, 0, 0, 0, 0);
                    (ctx.R1) = (uint)(ctx.R4);
                    {
                        uint __op1 = (uint)(ctx.R1);
                        uint __op2 = (uint)(22);
                        uint __result = (uint)(__op1 + __op2);
                        ctx.C = __result < __op1;
                        ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                        (ctx.R1) = (uint)(__result);
                    }
                    ctx.R0 = (uint)(ctx.R13);
                    {
                        uint __result = (uint)(8);
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        (ctx.R2) = (uint)(__result);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                    ctx.R14 = 0x808F389;
                    Funcs.ReadBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F388)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 6, 0, 0, 0, 0);
                    (ctx.R1) = (uint)(ctx.R4);
                    {
                        uint __op1 = (uint)(ctx.R1);
                        uint __op2 = (uint)(23);
                        uint __result = (uint)(__op1 + __op2);
                        ctx.C = __result < __op1;
                        ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                        (ctx.R1) = (uint)(__result);
                    }
                    ctx.R0 = (uint)(ctx.R13);
                    {
                        uint __result = (uint)(8);
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        (ctx.R2) = (uint)(__result);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                    ctx.R14 = 0x808F395;
                    Funcs.ReadBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F394)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 6, 0, 0, 0, 0);
                    (ctx.R1) = (uint)(ctx.R4);
                    {
                        uint __op1 = (uint)(ctx.R1);
                        uint __op2 = (uint)(24);
                        uint __result = (uint)(__op1 + __op2);
                        ctx.C = __result < __op1;
                        ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                        (ctx.R1) = (uint)(__result);
                    }
                    ctx.R0 = (uint)(ctx.R13);
                    {
                        uint __result = (uint)(24);
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        (ctx.R2) = (uint)(__result);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                    ctx.R14 = 0x808F3A1;
                    Funcs.ReadBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F3A0)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 5, 0, 0, 0, 0);
                    (ctx.R1) = (uint)(ctx.R4);
                    {
                        // Offset 28 is filled by ReadPoke2MovesBits, again with no R2 loaded here.
                        uint __op1 = (uint)(ctx.R1);
                        uint __op2 = (uint)(28);
                        uint __result = (uint)(__op1 + __op2);
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.C = __result < __op1;
                        ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                        (ctx.R1) = (uint)(__result);
                    }
                    ctx.R0 = (uint)(ctx.R13);
                    Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                    ctx.R14 = 0x808F3AB;
                    // The next ReadBits destination after this call is offset 64, so offsets 28 to
                    // 63 are left to this call or stay zero from memset.
                    Funcs.ReadPoke2MovesBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F3AA)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 5, 0, 0, 0, 0);
                    (ctx.R1) = (uint)(ctx.R4);
                    {
                        uint __op1 = (uint)(ctx.R1);
                        uint __op2 = (uint)(64);
                        uint __result = (uint)(__op1 + __op2);
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.C = __result < __op1;
                        ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                        (ctx.R1) = (uint)(__result);
                    }
                    ctx.R0 = (uint)(ctx.R13);
                    Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                    ctx.R14 = 0x808F3B5;
                    // Offset 64 is filled by ReadItemSlotBits.
                    Funcs.ReadItemSlotBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F3B4)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 5, 0, 0, 0, 0);
                    (ctx.R1) = (uint)(ctx.R4);
                    {
                        uint __op1 = (uint)(ctx.R1);
                        uint __op2 = (uint)(68);
                        uint __result = (uint)(__op1 + __op2);
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.C = __result < __op1;
                        ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                        (ctx.R1) = (uint)(__result);
                    }
                    ctx.R0 = (uint)(ctx.R13);
                    Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                    ctx.R14 = 0x808F3BF;
                    // Offsets 68 and 72 are both filled by ReadBellyBits, one call for each
                    // address.
                    Funcs.ReadBellyBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F3BE)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 5, 0, 0, 0, 0);
                    (ctx.R1) = (uint)(ctx.R4);
                    {
                        uint __op1 = (uint)(ctx.R1);
                        uint __op2 = (uint)(72);
                        uint __result = (uint)(__op1 + __op2);
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.C = __result < __op1;
                        ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                        (ctx.R1) = (uint)(__result);
                    }
                    ctx.R0 = (uint)(ctx.R13);
                    Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                    ctx.R14 = 0x808F3C9;
                    Funcs.ReadBellyBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F3C8)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 6, 0, 0, 0, 0);
                    (ctx.R1) = (uint)(ctx.R4);
                    {
                        uint __op1 = (uint)(ctx.R1);
                        uint __op2 = (uint)(76);
                        uint __result = (uint)(__op1 + __op2);
                        ctx.C = __result < __op1;
                        ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                        (ctx.R1) = (uint)(__result);
                    }
                    ctx.R0 = (uint)(ctx.R13);
                    {
                        uint __result = (uint)(24);
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        (ctx.R2) = (uint)(__result);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                    ctx.R14 = 0x808F3D5;
                    Funcs.ReadBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F3D4)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 6, 0, 0, 0, 0);
                    (ctx.R1) = (uint)(ctx.R4);
                    {
                        uint __op1 = (uint)(ctx.R1);
                        uint __op2 = (uint)(80);
                        uint __result = (uint)(__op1 + __op2);
                        ctx.C = __result < __op1;
                        ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                        (ctx.R1) = (uint)(__result);
                    }
                    ctx.R0 = (uint)(ctx.R13);
                    {
                        uint __result = (uint)(4);
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        (ctx.R2) = (uint)(__result);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                    ctx.R14 = 0x808F3E1;
                    Funcs.ReadBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F3E0)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 5, 0, 0, 0, 0);
                    (ctx.R1) = (uint)(ctx.R4);
                    {
                        uint __op1 = (uint)(ctx.R1);
                        uint __op2 = (uint)(84);
                        uint __result = (uint)(__op1 + __op2);
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.C = __result < __op1;
                        ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                        (ctx.R1) = (uint)(__result);
                    }
                    ctx.R0 = (uint)(ctx.R13);
                    Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                    ctx.R14 = 0x808F3EB;
                    // Offset 84 is filled by ReadHiddenPowerBits, followed by the last plain field
                    // at 88.
                    Funcs.ReadHiddenPowerBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F3EA)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 6, 0, 0, 0, 0);
                    (ctx.R1) = (uint)(ctx.R4);
                    {
                        uint __op1 = (uint)(ctx.R1);
                        uint __op2 = (uint)(88);
                        uint __result = (uint)(__op1 + __op2);
                        ctx.C = __result < __op1;
                        ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                        (ctx.R1) = (uint)(__result);
                    }
                    ctx.R0 = (uint)(ctx.R13);
                    {
                        // R2 = 80 is the largest constant passed in the loop, for the field at
                        // offset 88 near the end of the 100-byte record.
                        uint __result = (uint)(80);
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        (ctx.R2) = (uint)(__result);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                    ctx.R14 = 0x808F3F7;
                    Funcs.ReadBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F3F6)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch( 3, 0, 0, 0, 0);
                    (ctx.R5) = (uint)(ctx.R5 + 1);
                    {
                        // This is a signed compare of the new index with 3, and the break runs on
                        // greater-than (Z clear and N equal to V). After the pass with R5 = 3 the
                        // index is 4, and 4 - 3 = 1 gives Z, N and V all false, so the loop ends.
                        // After R5 = 2 the index is 3, the difference is 0, Z is set and the loop
                        // continues.
                        uint __op1 = (uint)(ctx.R5);
                        uint __op2 = (uint)(3);
                        uint __result = (uint)(__op1 - __op2);
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.C = __op1 >= __op2;
                        ctx.V = (int)((__op1 ^ __op2) & (__op1 ^ __result)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            // The exit branch is charged here, only on the pass that leaves the
                            // loop.
                            Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                            break;
                        }
                    }
                    // These two fetch charges stand for the backward branch and are paid on every
                    // pass that repeats.
                    Scheduler.Cycles += CPUTiming.ROMFetch( 1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                }
                // After the fourth record, the same reader area in R0 is passed to
                // FinishBitSerializer.
                Scheduler.Cycles += CPUTiming.ROMFetch( 3, 0, 0, 0, 0);
                (ctx.R0) = (uint)(ctx.R13);
                Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                ctx.R14 = 0x808F405;
                Funcs.FinishBitSerializer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F404)) {
                    return;
                }
                // The return value in R0 is the word at offset 8 of the local area. It is read
                // after FinishBitSerializer has run, so it reflects that call's effects.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch( 0, 0, 2, 1, 2);
                (ctx.R0) = (uint)(Loads.Word((uint)(((ctx.R13)) + ((8))), 0xBC70BC70));
                // Releasing the 20-byte locals leaves R13 at the saved R4, so the three loads pick
                // up R4, R5 and R6 in push order.
                ctx.R13 = ctx.R13 + 20;
                {
                    uint __addr = (uint)(ctx.R13);
                    (ctx.R4) = (uint)Memory.Read32((__addr), 0x47084708);
                    (ctx.R5) = (uint)Memory.Read32(((__addr) + (4)), 0x47084708);
                    (ctx.R6) = (uint)Memory.Read32(((__addr) + (8)), 0x47084708);
                    ctx.R13 = (uint)(ctx.R13 + 12);
                    // As with the push, the saving for the run of three sequential loads is taken
                    // back.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((__addr), 3);
                }
                {
                    // The saved R14 is popped into R1 rather than R14. R13 ends equal to its entry
                    // value: S - 36 + 20 + 12 + 4 = S.
                    uint __addr = (uint)(ctx.R13);
                    ctx.R1 = (uint)Memory.Read32((__addr), 0);
                    ctx.R13 = (uint)(ctx.R13 + 4);
                }
                // The jump cost depends on the target and on whether its bit 0 is set.
                Scheduler.Cycles += CPUTiming.JumpCycles((ctx.R1), ((ctx.R1) & 1) != 0);
                // When the popped address equals the entry R14, the method simply returns to its
                // C# caller. Otherwise the target is checked against this method's own address
                // range before any jump is made.
                if ((ctx.R1 & ~1U) != lr) {
                    // Check for indirect function call
                    if ((ctx.R1 & ~1U) - 0x808F2B2 < 0x15C) {
                        // A return into the middle of this method cannot be entered from outside,
                        // so it is raised as an error naming this method and the pop's address.
                        throw Recomp.JumpError("RestorePoke2s", 0x808F40C, ctx.R1);
                    }
                    // Any other target continues through IndirectJump, with R0 still holding the
                    // return value from offset 8.
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
        }

        /// <summary>
        /// Passes the caller's R0 and R1 unchanged to ReadBits with R2 = 7. The call is wrapped in
        /// a push and pop of the return address, so R13 comes back to its entry value.
        /// </summary>
        public static void ReadPoke1LevelBits(RecompContext ctx) {
            unsafe {
                uint lr = ctx.R14 & ~1U;

                // As in the larger routine, the entry fetch cost is charged and due events run
                // before the push.
                Scheduler.Cycles += CPUTiming.ROMFetch( 2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Only R14 is pushed, one word below R13, because setting up the ReadBits call
                // overwrites it.
                Memory.Write32(ctx.R13 - 4, (uint)(ctx.R14));
                ctx.R13 = ctx.R13 - 4;
                (ctx.R2) = (uint)(7);
                {
                    // Loading R2 leaves N and Z false. R0 and R1 are not touched, so they reach
                    // ReadBits exactly as the caller left them.
                    uint __result = (uint)(7);
                    ctx.N = (int)__result < 0;
                    ctx.Z = __result == 0;
                    (ctx.R2) = (uint)(__result);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch( 1, 1, 0, 0, 0);
                // The resume point 0x808F418 is this return address, 0x808F419, with bit 0 clear.
                ctx.R14 = 0x808F419;
                Funcs.ReadBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F418)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch( 0, 0, 1, 0, 1);
                {
                    // The saved return address is popped into R0, so after a normal return R0
                    // holds that address rather than anything ReadBits left there.
                    uint __addr = (uint)(ctx.R13);
                    ctx.R0 = (uint)Memory.Read32((__addr), 0xB500B500);
                    ctx.R13 = (uint)(ctx.R13 + 4);
                }
                // The jump cost is charged from the popped target and its bit 0, as in the larger
                // routine.
                Scheduler.Cycles += CPUTiming.JumpCycles((ctx.R0), ((ctx.R0) & 1) != 0);
                if ((ctx.R0 & ~1U) != lr) {
                    // Check for indirect function call
                    if ((ctx.R0 & ~1U) - 0x808F412 < 0xA) {
                        throw Recomp.JumpError("ReadPoke1LevelBits", 0x808F41A, ctx.R0);
                    }
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
        }
    }
}
