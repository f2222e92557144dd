/*
 * Claims and sets up one 496-byte record in an array reached through a global pointer, working
 * directly on emulated ARM registers in ctx, emulated memory and the shared Cycles counter. The
 * slot index comes from the caller, from a value forced by sub_80A7DDC's result, from sub_80A7AE8,
 * or from a scan of slots 3 to 23. The routine then logs, fills the record from the caller's
 * descriptor and a per-type table, and sets its position and bounds. It then sets up its action
 * and scripts through further translated routines, passing arguments in R0 to R3 and on the
 * emulated stack. The slot index, or -1 on failure, is returned in R0, and after every call an
 * unwinding check may end the method early.
 */
using System;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Inputs are R0 (requested slot, sign-extended from 16 bits), R1 (pointer to a descriptor
        /// record), R2 (a 16-bit value) and R3 (an 8-bit value); the result is returned in R0, and
        /// R4 to R10 and SP come back restored by the epilogue at L41.
        /// </summary>
        public static void GroundLives_Add(RecompContext ctx) {
            // Entry return address with its low bit cleared; the final jump compares the popped
            // address against it to decide whether this is an ordinary return to the calling
            // method.
            uint R14 = ctx.R14 & unchecked((uint)~1);
            // Charges the cycles for the first straight-line block and lets pending scheduler
            // events run before any guest state changes.
            Cycles += 1 + CPUTiming.ROMFetch(13, 6, 6, 1, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4 to R7 and LR in ascending order just below SP; the pop sequence at the end
            // reads them back in the same order, so both must change together.
            Write32(unchecked(ctx.R13 - 20), ctx.R4);
            Write32(unchecked(ctx.R13 - 16), ctx.R5);
            Write32(unchecked(ctx.R13 - 12), ctx.R6);
            Write32(unchecked(ctx.R13 - 8), ctx.R7);
            Write32(unchecked(ctx.R13 - 4), ctx.R14);
            // The five stores form one sequential burst, so SequentialSaving credits back the
            // cycles a burst saves.
            Cycles -= CPUTiming.SequentialSaving(unchecked(ctx.R13 - 20), 5);
            ctx.R13 = unchecked(ctx.R13 - 20);
            // R8 to R10 are copied into R5 to R7 so they can be pushed, because only R4 to R7 and
            // LR can be stored directly; the epilogue reverses this through R3 to R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            Write32(unchecked(ctx.R13 - 12), ctx.R5);
            Write32(unchecked(ctx.R13 - 8), ctx.R6);
            Write32(unchecked(ctx.R13 - 4), ctx.R7);
            Cycles -= CPUTiming.SequentialSaving(unchecked(ctx.R13 - 12), 3);
            ctx.R13 = unchecked(ctx.R13 - 12);
            // Reserves 36 bytes of locals: SP+0 to SP+8 hold stacked call arguments, SP+12 and
            // SP+14 two halfwords, SP+16 the descriptor pointer, SP+20 and SP+24 the widened R2
            // and R3, SP+28 the type-table entry pointer and SP+32 the slot-was-free flag.
            ctx.R13 = unchecked(ctx.R13 - 36);
            Write32(unchecked(ctx.R13 + 16), ctx.R1);
            // Shifting left 16 then arithmetic right 16 sign-extends the low halfword, so
            // 0x0000FFFF becomes -1 and a slot request of 0xFFFF is treated as negative.
            ctx.R0 = unchecked(ctx.R0 << 16);   ctx.R6 = unchecked((uint)((int)ctx.R0 >> 16));
            ctx.R2 = unchecked(ctx.R2 << 16);   ctx.R2 = unchecked((uint)((int)ctx.R2 >> 16));
            Write32(unchecked(ctx.R13 + 20), ctx.R2);
            // Same widening for a byte: shifting by 24 both ways turns 0x80 into -128.
            ctx.R3 = unchecked(ctx.R3 << 24);   ctx.R3 = unchecked((uint)((int)ctx.R3 >> 24));
            Write32(unchecked(ctx.R13 + 24), ctx.R3);
            // The descriptor's first byte becomes the record's id; it is kept as a halfword at
            // SP+12 so later code can load it as a signed 16-bit value.
            ctx.R1 = Read8(ctx.R1, 2147581953);
            ctx.R0 = unchecked(ctx.R13 + 12);
            Write16(ctx.R0, unchecked((ushort)ctx.R1));
            // R8 starts at zero and becomes nonzero only on the occupied-slot path that saves and
            // restores the slot+128 and slot+130 fields, which later branches test.
            ctx.R0 = 0;
            ctx.R8 = ctx.R0;
            // R4 is set to SP+14 so that address can be passed as the second argument and kept for
            // later.
            ctx.R4 = ctx.R13;
            ctx.R4 = unchecked(ctx.R4 + 14);
            ctx.R0 = unchecked(ctx.R13 + 12);
            {
                // Adding zero is a register move that also sets N, Z, C and V; this same pattern
                // appears throughout for moves into argument registers.
                uint lhs = ctx.R4;
                uint rhs = 0;
                uint res = unchecked(lhs + rhs);
                ctx.N = ((int)(res) < 0);
                ctx.Z = (res == 0);
                ctx.C = (res < lhs);
                ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ res)) < 0;
                ctx.R1 = res;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 receives the odd return address and TryResumeAt is given the same address minus
            // one; every call in this method uses this pairing.
            ctx.R14 = 134906073;
            Funcs.sub_80A7DDC(ctx);
            // If a callee started unwinding and execution cannot resume at this return point, the
            // method returns at once so the unwind carries on into the caller.
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134906072)) {
                return;
            }
            Cycles += 1 + CPUTiming.ROMFetch(8, 0, 1, 0, 1);
            // The lookup result is narrowed to a signed 16-bit value in R7, which later picks the
            // slot and is stored in the record at slot+316.
            ctx.R0 = unchecked(ctx.R0 << 16);
            ctx.R7 = unchecked((uint)((int)ctx.R0 >> 16));
            ctx.R0 = unchecked(ctx.R13 + 12);
            ctx.R2 = 0;
            // SP+12 is reloaded because its address was passed to the call, which may have changed
            // it; if it now reads as -1, the method gives up through L6.
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 1111507520);
            ctx.R0 = 1;
            ctx.R0 = unchecked(0U - ctx.R0);
            // R9 keeps the SP+14 address across the calls that follow, so its halfword can be
            // copied into the record at slot+8.
            ctx.R9 = ctx.R4;
            {
                uint res = unchecked(ctx.R1 - ctx.R0);
                ctx.Z = (res == 0);
            }
            if(ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L6;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // R7 picks the slot: 1 forces slot 1 (L39), 2 goes to L1, 0 forces slot 0 (L0),
                // other positive values and negative values keep the caller's index in R6.
                uint res = unchecked(ctx.R7 - 1);
                ctx.Z = (res == 0);
            }
            if(ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L39;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint lhs = ctx.R7;
                uint rhs = 1;
                uint res = unchecked(lhs - rhs);
                ctx.N = ((int)(res) < 0);
                ctx.Z = (res == 0);
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            // Not-zero with N equal to V is a signed greater-than test, so R7 values of 2 or more
            // branch to L38.
            if(!ctx.Z && ctx.N == ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L38;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R7 == 0;
            if(ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            // Reached only when R7 is negative, so R6 keeps the caller's requested index.
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L2;
            L38: ;
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Within L38, R7 is already above 1, so only exactly 2 goes to L1 and larger
                // values keep the caller's index.
                uint lhs = ctx.R7;
                uint rhs = 2;
                uint res = unchecked(lhs - rhs);
                ctx.Z = (res == 0);
                ctx.C = (lhs >= rhs);
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            if(ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L2;
            // Result 0 claims slot 0.
            L0: ;
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R6 = 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L2;
            // Result 1 claims slot 1.
            L39: ;
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R6 = 1;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L2;
            // Result 2 claims slot 2, and script variable 29 (read with R0 = 0) decides whether R7
            // stays 2 or drops to 1.
            L1: ;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0;
            {
                uint res = 29;
                ctx.N = ((int)(res) < 0);
                ctx.Z = (res == 0);
                ctx.R1 = res;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134906129;
            Funcs.GetScriptVarValue(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134906128)) {
                return;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R0 == 0;
            // A zero variable value rewrites R7 to 1, which changes the value stored at slot+316
            // and the 12-byte entry indexed by R7 later on.
            if(!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else{
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R7 = 1;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R6 = 2;
            L2: ;
            // L2 computes the type-table entry as id*12 plus a fixed base: R2*2 plus R2 gives
            // 3*id, then shifting left by 2 makes 12*id, so id 33 gives base+396.
            Cycles += 2 + CPUTiming.ROMFetch(6, 2, 3, 0, 2);
            ctx.R0 = unchecked(ctx.R13 + 12);
            ctx.R3 = 0;
            ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 411048064);
            ctx.R0 = unchecked(ctx.R2 << 1);
            ctx.R0 = unchecked(ctx.R0 + ctx.R2);
            ctx.R0 = unchecked(ctx.R0 << 2);
            ctx.R1 = 135390780;
            ctx.R0 = unchecked(ctx.R0 + ctx.R1);
            // The entry pointer is kept at SP+28 because R0 to R3 are overwritten by the calls
            // before it is needed again.
            Write32(unchecked(ctx.R13 + 28), ctx.R0);
            {
                // N equal to V after subtracting zero means R6 is zero or positive, so an explicit
                // or forced index skips allocation and goes straight to L7.
                uint lhs = ctx.R6;
                uint rhs = 0;
                uint res = unchecked(lhs - rhs);
                ctx.N = ((int)(res) < 0);
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            if(ctx.N == ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L7;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Ids 33 and 35 are checked against a global state value before allocation; any
                // other id is passed to sub_80A7AE8 unchanged.
                uint lhs = ctx.R2;
                uint rhs = 33;
                uint res = unchecked(lhs - rhs);
                ctx.Z = (res == 0);
            }
            if(ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint lhs = ctx.R2;
                uint rhs = 35;
                uint res = unchecked(lhs - rhs);
                ctx.Z = (res == 0);
            }
            if(ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L40;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint lhs = ctx.R2;
                uint rhs = 0;
                uint res = unchecked(lhs + rhs);
                ctx.N = ((int)(res) < 0);
                ctx.Z = (res == 0);
                ctx.C = (res < lhs);
                ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ res)) < 0;
                ctx.R0 = res;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L4;
            L3: ;
            // For id 33, the signed halfword at offset 2 of the record behind the global pointer
            // is compared with 1; equality aborts with -1, otherwise 33 is passed on.
            Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
            ctx.R0 = 50338692;
            ctx.R0 = Loads.Word(ctx.R0, 1593859840);
            ctx.R4 = 2;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 3492859952);
            {
                uint lhs = ctx.R0;
                uint rhs = 1;
                uint res = unchecked(lhs - rhs);
                ctx.Z = (res == 0);
                ctx.C = (lhs >= rhs);
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            if(ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L6;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint res = 33;
                ctx.N = ((int)(res) < 0);
                ctx.Z = (res == 0);
                ctx.R0 = res;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L4;
            L40: ;
            // For id 35 the same halfword is compared with 3 instead; equality aborts with -1.
            Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
            ctx.R0 = 50338692;
            ctx.R0 = Loads.Word(ctx.R0, 1581276736);
            ctx.R1 = 2;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3492204582);
            {
                uint lhs = ctx.R0;
                uint rhs = 3;
                uint res = unchecked(lhs - rhs);
                ctx.Z = (res == 0);
                ctx.C = (lhs >= rhs);
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            if(ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L6;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            {
                uint res = 35;
                ctx.N = ((int)(res) < 0);
                ctx.Z = (res == 0);
                ctx.R0 = res;
            }
            // sub_80A7AE8 receives the id in R0 and its result becomes the slot index; a zero or
            // positive result is used directly.
            L4: ;
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134906215;
            Funcs.sub_80A7AE8(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134906214)) {
                return;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R6 = ctx.R0;
            {
                uint lhs = ctx.R6;
                uint rhs = 0;
                uint res = unchecked(lhs - rhs);
                ctx.N = ((int)(res) < 0);
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            if(ctx.N == ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L7;
            }
            // A negative result starts a scan for a free slot: 186<<3 is 1488, which is 3*496, so
            // R5 points at slot 3 and R2 starts at 3.
            Cycles += 3 + CPUTiming.ROMFetch(8, 1, 2, 1, 2);
            ctx.R2 = 3;
            ctx.R0 = 50338692;
            ctx.R0 = Loads.Word(ctx.R0, 14352603);
            ctx.R3 = 186;
            ctx.R3 = unchecked(ctx.R3 << 3);
            ctx.R5 = unchecked(ctx.R0 + ctx.R3);
            ctx.R4 = 2;
            // A slot counts as free when its signed halfword at offset 2 reads -1; slot 3 is
            // tested here before the loop so a hit takes slot 3 at once.
            ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R4, 1111507520);
            ctx.R0 = 1;
            ctx.R0 = unchecked(0U - ctx.R0);
            {
                uint lhs = ctx.R1;
                uint rhs = ctx.R0;
                uint res = unchecked(lhs - rhs);
                ctx.Z = (res == 0);
            }
            if(ctx.Z) {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R6 = 3;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L7;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Each pass moves to the next slot, 496 bytes further on, and stops either on a free
            // slot or after index 23, so slots 3 to 23 are searched.
            while(true) {
                Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                // The loop can run many times, so it checks for scheduler events on every pass.
                if(Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                {
                    uint lhs = ctx.R2;
                    uint rhs = 1;
                    uint res = unchecked(lhs + rhs);
                    ctx.R0 = res;
                }
                // The index is kept as a signed 16-bit value, matching how indexes are handled
                // elsewhere in the method.
                ctx.R0 = unchecked(ctx.R0 << 16);
                ctx.R2 = unchecked((uint)((int)ctx.R0 >> 16));
                // 248<<1 is 496, the record stride, the same size used at L7 to locate a slot by
                // index.
                ctx.R0 = 248;
                ctx.R0 = unchecked(ctx.R0 << 1);
                ctx.R5 = unchecked(ctx.R5 + ctx.R0);
                {
                    uint lhs = ctx.R2;
                    uint rhs = 23;
                    uint res = unchecked(lhs - rhs);
                    ctx.N = ((int)(res) < 0);
                    ctx.Z = (res == 0);
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                // Once the index passes 23 the loop leaves with R6 still holding sub_80A7AE8's
                // negative result, so L5 falls into L6 and the method returns -1.
                if(!ctx.Z && ctx.N == ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L5;
                }
                Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R3 = 2;
                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 1111507520);
                ctx.R0 = 1;
                ctx.R0 = unchecked(0U - ctx.R0);
                ctx.Z = unchecked(ctx.R1 - ctx.R0) == 0;
                if(ctx.Z) {
                    break;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // A free slot was found at index R2, which is at least 3, so L5 passes it on to L7.
            ctx.R6 = ctx.R2;
            L5: ;
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint lhs = ctx.R6;
                uint rhs = 0;
                uint res = unchecked(lhs - rhs);
                ctx.N = ((int)(res) < 0);
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            if(ctx.N == ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L7;
            }
            // L6 builds -1 as 0 minus 1 and returns it without touching any record.
            L6: ;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 1;
            {
                uint lhs = 0;
                uint rhs = ctx.R0;
                uint res = unchecked(lhs - rhs);
                ctx.N = ((int)(res) < 0);
                ctx.Z = (res == 0);
                ctx.C = (lhs >= rhs);
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                ctx.R0 = res;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L41;
            // L7 locates the record: (R6<<5) minus R6 is 31*R6, shifted left by 4 gives 496*R6, so
            // slot 2 lies 992 bytes past the array base read from the global pointer.
            L7: ;
            Cycles += 8 + CPUTiming.ROMFetch(8, 2, 5, 6, 5);
            ctx.R1 = 50338692;
            ctx.R0 = unchecked(ctx.R6 << 5);   ctx.R0 = unchecked(ctx.R0 - ctx.R6);   ctx.R0 = unchecked(ctx.R0 << 4);
            ctx.R1 = Loads.Word(ctx.R1, 1226656029);
            ctx.R5 = unchecked(ctx.R1 + ctx.R0);
            // Log receives R0 = 0, R1 = a fixed address and R2 = the slot index, with R3 and three
            // stack words carrying the id, the entry's first halfword and the caller's R2 and R3.
            ctx.R1 = 135364892;
            ctx.R0 = unchecked(ctx.R13 + 12);
            ctx.R4 = 0;
            ctx.R3 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 603988992);
            ctx.R2 = Loads.Word(ctx.R13 + 28, 1594908432);
            ctx.R4 = 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R4, 2550503429);
            Write32(unchecked(ctx.R13 + 0), ctx.R0);
            ctx.R0 = Loads.Word(ctx.R13 + 20, 2584123910);
            Write32(unchecked(ctx.R13 + 4), ctx.R0);
            ctx.R2 = Loads.Word(ctx.R13 + 24, 536879104);
            Write32(unchecked(ctx.R13 + 8), ctx.R2);
            ctx.R0 = 0;
            {
                uint lhs = ctx.R6;
                uint rhs = 0;
                uint res = unchecked(lhs + rhs);
                ctx.N = ((int)(res) < 0);
                ctx.Z = (res == 0);
                ctx.C = (res < lhs);
                ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ res)) < 0;
                ctx.R2 = res;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134906337;
            Funcs.Log(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134906336)) {
                return;
            }
            // R2 becomes 1 only when the slot's offset-2 halfword is still -1, meaning it was free
            // before this call; this flag is saved at SP+32 and decides most of the later setup.
            Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R2 = 0;
            ctx.R3 = 2;
            ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 1111507520);
            ctx.R0 = 1;
            ctx.R0 = unchecked(0U - ctx.R0);
            ctx.Z = unchecked(ctx.R1 - ctx.R0) == 0;
            if(!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else{
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R2 = 1;
            }
            Cycles += 4 + CPUTiming.ROMFetch(5, 1, 5, 5, 4);
            Write32(unchecked(ctx.R13 + 32), ctx.R2);
            // The record header is filled in order: the index at +0, the id at +2, the caller's
            // 16-bit value at +4, its byte at +6, and at +8 the halfword sub_80A7DDC left at
            // SP+14.
            Write16(ctx.R5, unchecked((ushort)ctx.R6));
            ctx.R0 = unchecked(ctx.R13 + 12);
            ctx.R0 = Loads.Halfword(ctx.R0, 1181501036);
            Write16(unchecked(ctx.R5 + 2), unchecked((ushort)ctx.R0));
            ctx.R4 = ctx.R13;
            ctx.R4 = Loads.Halfword(ctx.R4 + 20, 1181238888);
            Write16(unchecked(ctx.R5 + 4), unchecked((ushort)ctx.R4));
            ctx.R0 = ctx.R13;
            ctx.R0 = Read8(ctx.R0 + 24, 1179207241);
            Write8(unchecked(ctx.R5 + 6), unchecked((byte)ctx.R0));
            ctx.R1 = ctx.R9;
            ctx.R0 = Loads.Halfword(ctx.R1, 579871376);
            Write16(unchecked(ctx.R5 + 8), unchecked((ushort)ctx.R0));
            // 144<<1 is 288; R4 = slot+288 is passed to sub_809CD68 and still holds that address
            // afterwards, since R4 is preserved across calls under the ARM calling convention.
            ctx.R2 = 144;
            ctx.R2 = unchecked(ctx.R2 << 1);
            ctx.R4 = unchecked(ctx.R5 + ctx.R2);
            {
                uint lhs = ctx.R4;
                uint rhs = 0;
                uint res = unchecked(lhs + rhs);
                ctx.N = ((int)(res) < 0);
                ctx.Z = (res == 0);
                ctx.C = (res < lhs);
                ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ res)) < 0;
                ctx.R0 = res;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134906393;
            Funcs.sub_809CD68(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134906392)) {
                return;
            }
            Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 2, 0);
            ctx.R0 = 9;
            // The word at slot+288 is set to 9 after sub_809CD68 returns; case L8 below later
            // replaces it with 1.
            Write32(ctx.R4, ctx.R0);
            // The type-table entry's first halfword minus one, sign-extended, selects a case; the
            // unsigned compare with 9 sends both 0 (which becomes 0xFFFFFFFF) and values above 10
            // to L16.
            ctx.R3 = Loads.Word(ctx.R13 + 28, 939603969);
            ctx.R0 = Loads.Halfword(ctx.R3, 67109888);
            ctx.R0 = unchecked(ctx.R0 - 1);
            ctx.R0 = unchecked(ctx.R0 << 16);   ctx.R0 = unchecked((uint)((int)ctx.R0 >> 16));
            {
                uint lhs = ctx.R0;
                uint rhs = 9;
                uint res = unchecked(lhs - rhs);
                ctx.Z = (res == 0);
                ctx.C = (lhs >= rhs);
            }
            if(ctx.C && !ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L16;
            }
            Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // Each 4-byte table slot holds a guest address; its low bit is cleared and matched
            // against known labels, and an address matching none throws a SwitchError.
            ctx.R0 = unchecked(ctx.R0 << 2);
            ctx.R1 = 134906432;
            ctx.R0 = unchecked(ctx.R0 + ctx.R1);
            ctx.R0 = Loads.Word(ctx.R0, 461642628);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            switch(unchecked(ctx.R0 & ~1U)) {
                case 134906472: goto L8;
                case 134906496: goto L9;
                case 134906512: goto L10;
                case 134906520: goto L11;
                case 134906536: goto L12;
                case 134906548: goto L13;
                case 134906558: goto L14;
                case 134906570: goto L15;
                case 134906584: goto L16;
                default: throw Recomp.SwitchError("GroundLives_Add", 134906418, ctx.R0);
            }
            // Each case stores a flag word at slot+284 (142<<1); L8 also sets R1 to slot+288 and
            // R0 to 1, so the store at L18 overwrites the 9 written earlier.
            L8: ;
            Cycles += 1 + CPUTiming.ROMFetch(8, 1, 1, 1, 1);
            ctx.R4 = 142;
            ctx.R4 = unchecked(ctx.R4 << 1);
            ctx.R1 = unchecked(ctx.R5 + ctx.R4);
            ctx.R0 = 587208733;
            Write32(ctx.R1, ctx.R0);
            ctx.R0 = 144;
            ctx.R0 = unchecked(ctx.R0 << 1);
            ctx.R1 = unchecked(ctx.R5 + ctx.R0);
            ctx.R0 = 1;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L18;
            L9: ;
            Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            ctx.R2 = 142;
            ctx.R2 = unchecked(ctx.R2 << 1);
            ctx.R1 = unchecked(ctx.R5 + ctx.R2);
            ctx.R0 = 587206656;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L18;
            L10: ;
            // L10 joins L17 and so writes the same constant as the default case L16.
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R3 = 142;
            ctx.R3 = unchecked(ctx.R3 << 1);
            ctx.R1 = unchecked(ctx.R5 + ctx.R3);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L17;
            L11: ;
            Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            ctx.R4 = 142;
            ctx.R4 = unchecked(ctx.R4 << 1);
            ctx.R1 = unchecked(ctx.R5 + ctx.R4);
            ctx.R0 = 536870925;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L18;
            L12: ;
            Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = 142;
            ctx.R0 = unchecked(ctx.R0 << 1);
            ctx.R1 = unchecked(ctx.R5 + ctx.R0);
            // 128<<10 is 131072, the flag word for this case.
            ctx.R0 = 128;
            ctx.R0 = unchecked(ctx.R0 << 10);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L18;
            L13: ;
            Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R2 = 142;
            ctx.R2 = unchecked(ctx.R2 << 1);
            ctx.R1 = unchecked(ctx.R5 + ctx.R2);
            ctx.R0 = 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L18;
            L14: ;
            Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R3 = 142;
            ctx.R3 = unchecked(ctx.R3 << 1);
            ctx.R1 = unchecked(ctx.R5 + ctx.R3);
            // 192<<12 is 786432, the flag word for this case.
            ctx.R0 = 192;
            ctx.R0 = unchecked(ctx.R0 << 12);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L18;
            L15: ;
            Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            ctx.R4 = 142;
            ctx.R4 = unchecked(ctx.R4 << 1);
            ctx.R1 = unchecked(ctx.R5 + ctx.R4);
            ctx.R0 = 536936448;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L18;
            L16: ;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 142;
            ctx.R0 = unchecked(ctx.R0 << 1);
            ctx.R1 = unchecked(ctx.R5 + ctx.R0);
            L17: ;
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = 587204237;
            L18: ;
            // The pending flag word is stored first, then the entry's size bytes at +8 and +9 are
            // scaled by 2048 (<<11) into slot+12 and slot+16; a size byte of 3 gives 6144.
            Cycles += 6 + CPUTiming.ROMFetch(6, 5, 6, 6, 1);
            Write32(ctx.R1, ctx.R0);
            ctx.R2 = Loads.Word(ctx.R13 + 28, 46727881);
            ctx.R1 = Read8(ctx.R2 + 8, 1625907433);
            ctx.R1 = unchecked(ctx.R1 << 11);
            Write32(unchecked(ctx.R5 + 12), ctx.R1);
            ctx.R0 = Read8(ctx.R2 + 9, 1630036264);
            ctx.R0 = unchecked(ctx.R0 << 11);
            Write32(unchecked(ctx.R5 + 16), ctx.R0);
            // Half of each scaled size goes to slot+20 and slot+24, so 6144 yields 3072; the
            // bounding box at L20 uses these half-extents.
            ctx.R1 = unchecked(ctx.R1 >> 1);
            Write32(unchecked(ctx.R5 + 20), ctx.R1);
            ctx.R0 = unchecked(ctx.R0 >> 1);
            Write32(unchecked(ctx.R5 + 24), ctx.R0);
            // The descriptor's byte at +1 is copied to slot+28, and R2 = descriptor+4 is the base
            // for the position bytes and the option bytes that follow.
            ctx.R3 = Loads.Word(ctx.R13 + 16, 1999140648);
            ctx.R0 = Read8(ctx.R3 + 1, 471473178);
            Write8(unchecked(ctx.R5 + 28), unchecked((byte)ctx.R0));
            ctx.R2 = ctx.R3;
            ctx.R2 = unchecked(ctx.R2 + 4);
            ctx.R4 = ctx.R5;
            ctx.R4 = unchecked(ctx.R4 + 32);
            // Option byte descriptor+6 controls the X position: bit value 4 leaves slot+32
            // unchanged, otherwise slot+32 = byte at descriptor+4 times 2048, plus 1024 when bit
            // value 2 is set, so 5 with bit 2 set gives 11264.
            ctx.R1 = Read8(ctx.R2 + 2, 1074282504);
            ctx.R0 = 4;
            ctx.R0 = unchecked(ctx.R0 & ctx.R1);
            ctx.Z = ctx.R0 == 0;
            if(!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L19;
            }
            Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 1, 1);
            ctx.R0 = Read8(ctx.R3 + 4, 1647010347);
            ctx.R3 = unchecked(ctx.R0 << 11);
            Write32(unchecked(ctx.R5 + 32), ctx.R3);
            ctx.R1 = Read8(ctx.R2 + 2, 1074282504);
            ctx.R0 = 2;
            ctx.R0 = unchecked(ctx.R0 & ctx.R1);
            ctx.Z = ctx.R0 == 0;
            if(ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L19;
            }
            Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
            ctx.R1 = 128;
            ctx.R1 = unchecked(ctx.R1 << 3);
            ctx.R0 = unchecked(ctx.R3 + ctx.R1);
            Write32(unchecked(ctx.R5 + 32), ctx.R0);
            L19: ;
            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // The Y position follows the same rules, using option byte descriptor+7 and coordinate
            // byte descriptor+5, and is written to slot+36.
            ctx.R1 = Read8(ctx.R2 + 3, 1074282504);
            ctx.R0 = 4;
            ctx.R0 = unchecked(ctx.R0 & ctx.R1);
            ctx.Z = ctx.R0 == 0;
            if(!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L20;
            }
            Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 1, 1);
            ctx.R0 = Read8(ctx.R2 + 1, 1617125475);
            ctx.R3 = unchecked(ctx.R0 << 11);
            Write32(unchecked(ctx.R4 + 4), ctx.R3);
            ctx.R1 = Read8(ctx.R2 + 3, 1074282504);
            ctx.R0 = 2;
            ctx.R0 = unchecked(ctx.R0 & ctx.R1);
            ctx.Z = ctx.R0 == 0;
            if(ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L20;
            }
            Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
            ctx.R2 = 128;
            ctx.R2 = unchecked(ctx.R2 << 3);
            ctx.R0 = unchecked(ctx.R3 + ctx.R2);
            Write32(unchecked(ctx.R4 + 4), ctx.R0);
            L20: ;
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The following initialization runs only when the slot was free before this call; an
            // occupied slot keeps its existing box, counters and random value.
            ctx.R3 = Loads.Word(ctx.R13 + 32, 3494760525);
            ctx.Z = ctx.R3 == 0;
            if(ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L22;
            }
            Cycles += 12 + CPUTiming.ROMFetch(25, 9, 14, 9, 6);
            // The byte from slot+28 is copied to slot+322.
            ctx.R0 = Read8(ctx.R5 + 28, 6553700);
            ctx.R4 = 161;
            ctx.R4 = unchecked(ctx.R4 << 1);
            ctx.R1 = unchecked(ctx.R5 + ctx.R4);
            ctx.R3 = 0;
            Write8(ctx.R1, unchecked((byte)ctx.R0));
            ctx.R0 = 162;
            ctx.R0 = unchecked(ctx.R0 << 1);
            ctx.R2 = unchecked(ctx.R5 + ctx.R0);
            // The bounding box is the position minus and plus the half-extents: X edges at
            // slot+324 and slot+332, Y edges at slot+328 and slot+336; X 11264 with half-width
            // 3072 gives 8192 and 14336.
            ctx.R0 = Loads.Word(ctx.R5 + 32, 440408640);
            ctx.R1 = Loads.Word(ctx.R5 + 20, 1611685904);
            ctx.R0 = unchecked(ctx.R0 - ctx.R1);
            Write32(ctx.R2, ctx.R0);
            ctx.R1 = 166;
            ctx.R1 = unchecked(ctx.R1 << 1);
            ctx.R2 = unchecked(ctx.R5 + ctx.R1);
            ctx.R0 = Loads.Word(ctx.R5 + 32, 406853696);
            ctx.R1 = Loads.Word(ctx.R5 + 20, 1611685904);
            ctx.R0 = unchecked(ctx.R0 + ctx.R1);
            Write32(ctx.R2, ctx.R0);
            ctx.R4 = unchecked(ctx.R4 + 6);
            ctx.R2 = unchecked(ctx.R5 + ctx.R4);
            ctx.R0 = Loads.Word(ctx.R5 + 36, 440408640);
            ctx.R1 = Loads.Word(ctx.R5 + 24, 1611685904);
            ctx.R0 = unchecked(ctx.R0 - ctx.R1);
            Write32(ctx.R2, ctx.R0);
            ctx.R0 = 168;
            ctx.R0 = unchecked(ctx.R0 << 1);
            ctx.R2 = unchecked(ctx.R5 + ctx.R0);
            ctx.R0 = Loads.Word(ctx.R5 + 36, 406853696);
            ctx.R1 = Loads.Word(ctx.R5 + 24, 1611685904);
            ctx.R0 = unchecked(ctx.R0 + ctx.R1);
            Write32(ctx.R2, ctx.R0);
            ctx.R2 = 170;
            ctx.R2 = unchecked(ctx.R2 << 1);
            ctx.R1 = unchecked(ctx.R5 + ctx.R2);
            // R3 is zero from above, so these two stores clear the words at slot+344 and slot+340.
            ctx.R4 = unchecked(ctx.R4 + 16);
            ctx.R0 = unchecked(ctx.R5 + ctx.R4);
            Write32(ctx.R0, ctx.R3);
            Write32(ctx.R1, ctx.R3);
            ctx.R1 = 158;
            ctx.R1 = unchecked(ctx.R1 << 1);
            ctx.R0 = unchecked(ctx.R5 + ctx.R1);
            // R7, the lookup result possibly lowered to 1 at L1, is stored at slot+316 and also
            // indexes a 12-byte entry (R7*3*4) behind a second global pointer, whose words at +0
            // and +4 become 0 and +8 becomes -1.
            Write16(ctx.R0, unchecked((ushort)ctx.R7));
            ctx.R1 = 50338688;
            ctx.R0 = unchecked(ctx.R7 << 1);
            ctx.R0 = unchecked(ctx.R0 + ctx.R7);
            ctx.R0 = unchecked(ctx.R0 << 2);
            ctx.R1 = Loads.Word(ctx.R1, 536944641);
            ctx.R1 = unchecked(ctx.R1 + ctx.R0);
            ctx.R0 = 1;
            ctx.R0 = unchecked(0U - ctx.R0);
            Write32(unchecked(ctx.R1 + 8), ctx.R0);
            Write32(ctx.R1, ctx.R3);
            Write32(unchecked(ctx.R1 + 4), ctx.R3);
            // The id minus 14, truncated to 16 bits unsigned, is compared with 15, so only ids 14
            // to 29 take the random branch; id 10 becomes 0xFFFC and does not.
            ctx.R0 = Loads.Halfword(ctx.R5 + 2, 67109888);
            ctx.R0 = unchecked(ctx.R0 - 14);
            ctx.R0 = unchecked(ctx.R0 << 16);   ctx.R0 = ctx.R0 >> 16;
            {
                uint lhs = ctx.R0;
                uint rhs = 15;
                uint res = unchecked(lhs - rhs);
                ctx.Z = (res == 0);
                ctx.C = (lhs >= rhs);
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            // Not-carry or zero after the compare is an unsigned lower-or-same test.
            if(!ctx.C || ctx.Z) {
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint res = 18;
                    ctx.N = ((int)(res) < 0);
                    ctx.Z = (res == 0);
                    ctx.R0 = res;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134906833;
                // OtherRandInt receives 18 in R0, and its result is stored as a halfword at
                // slot+320.
                Funcs.OtherRandInt(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134906832)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                ctx.R2 = 160;
                ctx.R2 = unchecked(ctx.R2 << 1);
                ctx.R1 = unchecked(ctx.R5 + ctx.R2);
                Write16(ctx.R1, unchecked((ushort)ctx.R0));
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L22;
            }
            // Ids outside 14 to 29 get 0 at slot+320.
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
            ctx.R4 = 160;
            ctx.R4 = unchecked(ctx.R4 << 1);
            ctx.R0 = unchecked(ctx.R5 + ctx.R4);
            Write16(ctx.R0, unchecked((ushort)ctx.R3));
            // If bit value 2048 (128<<4) of the flag word at slot+284 is set, FindGroundEvent
            // receives 32 and the addresses of the two X box edges, and its result is stored at
            // slot+318; otherwise slot+318 gets 0xFFFF.
            L22: ;
            Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
            ctx.R1 = 142;
            ctx.R1 = unchecked(ctx.R1 << 1);
            ctx.R0 = unchecked(ctx.R5 + ctx.R1);
            ctx.R0 = Loads.Word(ctx.R0, 17367305);
            ctx.R1 = 128;
            ctx.R1 = unchecked(ctx.R1 << 4);
            ctx.R0 = unchecked(ctx.R0 & ctx.R1);
            ctx.Z = ctx.R0 == 0;
            if(ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L23;
            }
            Cycles += CPUTiming.ROMFetch(9, 0, 0, 0, 0);
            ctx.R2 = 162;
            ctx.R2 = unchecked(ctx.R2 << 1);
            ctx.R1 = unchecked(ctx.R5 + ctx.R2);
            ctx.R3 = 166;
            ctx.R3 = unchecked(ctx.R3 << 1);
            {
                uint lhs = ctx.R5;
                uint rhs = ctx.R3;
                uint res = unchecked(lhs + rhs);
                ctx.C = (res < lhs);
                ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ res)) < 0;
                ctx.R2 = res;
            }
            {
                uint res = 32;
                ctx.N = ((int)(res) < 0);
                ctx.Z = (res == 0);
                ctx.R0 = res;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134906897;
            Funcs.FindGroundEvent(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134906896)) {
                return;
            }
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R4 = 159;
            ctx.R4 = unchecked(ctx.R4 << 1);
            ctx.R1 = unchecked(ctx.R5 + ctx.R4);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L24;
            L23: ;
            Cycles += 1 + CPUTiming.ROMFetch(4, 1, 0, 0, 1);
            ctx.R0 = 159;
            ctx.R0 = unchecked(ctx.R0 << 1);
            ctx.R1 = unchecked(ctx.R5 + ctx.R0);
            ctx.R0 = 65535;
            // GetCurrentDungeonBounds receives slot+40 and slot+48; this runs for every record,
            // free or not.
            L24: ;
            Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            Write16(ctx.R1, unchecked((ushort)ctx.R0));
            ctx.R0 = ctx.R5;
            ctx.R0 = unchecked(ctx.R0 + 40);
            ctx.R1 = ctx.R5;
            {
                uint lhs = ctx.R1;
                uint rhs = 48;
                uint res = unchecked(lhs + rhs);
                ctx.N = ((int)(res) < 0);
                ctx.Z = (res == 0);
                ctx.C = (res < lhs);
                ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ res)) < 0;
                ctx.R1 = res;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134906927;
            Funcs.GetCurrentDungeonBounds(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134906926)) {
                return;
            }
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The free-slot flag chooses the setup path: L25 when the slot was occupied, otherwise
            // the fresh initialization that follows.
            ctx.R1 = Loads.Word(ctx.R13 + 32, 3493580859);
            ctx.Z = ctx.R1 == 0;
            if(ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L25;
            }
            Cycles += 5 + CPUTiming.ROMFetch(24, 8, 12, 1, 5);
            // The fresh setup writes 255 to byte slot+349, 768 to slot+350, 1 to slot+352, 0 to
            // word slot+356, 2055 to slot+360, 1 to byte slot+348 and 0 to slot+362.
            ctx.R2 = 349;
            ctx.R1 = unchecked(ctx.R5 + ctx.R2);
            ctx.R0 = 255;
            Write8(ctx.R1, unchecked((byte)ctx.R0));
            ctx.R3 = 175;
            ctx.R3 = unchecked(ctx.R3 << 1);
            ctx.R1 = unchecked(ctx.R5 + ctx.R3);
            ctx.R3 = 0;
            ctx.R0 = 192;
            ctx.R0 = unchecked(ctx.R0 << 2);
            Write16(ctx.R1, unchecked((ushort)ctx.R0));
            ctx.R4 = 176;
            ctx.R4 = unchecked(ctx.R4 << 1);
            ctx.R1 = unchecked(ctx.R5 + ctx.R4);
            ctx.R2 = 1;
            ctx.R0 = 1;
            Write16(ctx.R1, unchecked((ushort)ctx.R0));
            ctx.R1 = 178;
            ctx.R1 = unchecked(ctx.R1 << 1);
            ctx.R0 = unchecked(ctx.R5 + ctx.R1);
            Write32(ctx.R0, ctx.R3);
            ctx.R4 = unchecked(ctx.R4 + 8);
            ctx.R1 = unchecked(ctx.R5 + ctx.R4);
            ctx.R0 = 2055;
            Write16(ctx.R1, unchecked((ushort)ctx.R0));
            ctx.R1 = 174;
            ctx.R1 = unchecked(ctx.R1 << 1);
            ctx.R0 = unchecked(ctx.R5 + ctx.R1);
            Write8(ctx.R0, unchecked((byte)ctx.R2));
            ctx.R2 = 181;
            ctx.R2 = unchecked(ctx.R2 << 1);
            ctx.R0 = unchecked(ctx.R5 + ctx.R2);
            Write16(ctx.R0, unchecked((ushort)ctx.R3));
            ctx.R3 = 184;
            ctx.R3 = unchecked(ctx.R3 << 1);
            ctx.R0 = unchecked(ctx.R5 + ctx.R3);
            // sub_80A7428 receives slot+368, the signed id, the signed halfword at slot+8 and the
            // flag word at slot+284.
            ctx.R4 = 2;
            ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R4, 1592418026);
            ctx.R3 = 8;
            ctx.R2 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 6553700);
            ctx.R4 = 142;
            ctx.R4 = unchecked(ctx.R4 << 1);
            ctx.R3 = ctx.R5;
            {
                uint lhs = ctx.R3;
                uint rhs = ctx.R4;
                uint res = unchecked(lhs + rhs);
                ctx.N = ((int)(res) < 0);
                ctx.Z = (res == 0);
                ctx.C = (res < lhs);
                ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ res)) < 0;
                ctx.R3 = res;
            }
            ctx.R3 = Loads.Word(ctx.R3, 4291624908);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134907025;
            Funcs.sub_80A7428(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134907024)) {
                return;
            }
            Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
            // R4 = slot+56 is the action block that all later action and script calls receive in
            // R0; the caller's byte at SP+24 becomes the stacked argument for InitActionWithParams
            // at L29.
            ctx.R4 = ctx.R5;
            ctx.R4 = unchecked(ctx.R4 + 56);
            ctx.R1 = 135364368;
            ctx.R0 = Loads.Word(ctx.R13 + 24, 3764379743);
            Write32(unchecked(ctx.R13 + 0), ctx.R0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L29;
            // For an occupied slot, sub_809D684 receives the action block at slot+56 and an
            // address 812 bytes (203<<2) past the second global pointer; a zero low byte in its
            // result selects the plain reinitialization at L26.
            L25: ;
            Cycles += 2 + CPUTiming.ROMFetch(8, 1, 1, 1, 1);
            ctx.R4 = ctx.R5;
            ctx.R4 = unchecked(ctx.R4 + 56);
            ctx.R0 = 50338688;
            ctx.R1 = Loads.Word(ctx.R0, 9568402);
            ctx.R2 = 203;
            ctx.R2 = unchecked(ctx.R2 << 2);
            ctx.R1 = unchecked(ctx.R1 + ctx.R2);
            {
                uint lhs = ctx.R4;
                uint rhs = 0;
                uint res = unchecked(lhs + rhs);
                ctx.N = ((int)(res) < 0);
                ctx.Z = (res == 0);
                ctx.C = (res < lhs);
                ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ res)) < 0;
                ctx.R0 = res;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134907073;
            Funcs.sub_809D684(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134907072)) {
                return;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = unchecked(ctx.R0 << 24);
            ctx.Z = ctx.R0 == 0;
            if(ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L26;
            }
            Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = ctx.R5;
            ctx.R0 = unchecked(ctx.R0 + 190);
            ctx.R3 = 0;
            // A nonzero signed halfword at slot+190 means the values to keep come from slot+224
            // and slot+226; otherwise L27 takes them from slot+128 and slot+130.
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 3490762768);
            ctx.Z = ctx.R0 == 0;
            if(ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L27;
            }
            Cycles += 2 + CPUTiming.ROMFetch(11, 0, 2, 0, 2);
            ctx.R0 = ctx.R5;
            ctx.R0 = unchecked(ctx.R0 + 224);
            ctx.R0 = Loads.Halfword(ctx.R0, 472390696);
            ctx.R10 = ctx.R0;
            ctx.R0 = ctx.R5;
            ctx.R0 = unchecked(ctx.R0 + 226);
            ctx.R0 = Read8(ctx.R0, 369104384);
            ctx.R0 = unchecked(ctx.R0 << 24);   ctx.R0 = unchecked((uint)((int)ctx.R0 >> 24));
            ctx.R9 = ctx.R0;
            // Whichever pair is chosen, R7 and R0 point at slot+128 and slot+130, so the kept
            // values are written back there after the action is rebuilt.
            ctx.R7 = ctx.R5;
            ctx.R7 = unchecked(ctx.R7 + 128);
            ctx.R0 = unchecked(130U + ctx.R5);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L28;
            L27: ;
            Cycles += 2 + CPUTiming.ROMFetch(6, 0, 2, 0, 2);
            ctx.R1 = ctx.R5;
            ctx.R1 = unchecked(ctx.R1 + 128);
            ctx.R2 = Loads.Halfword(ctx.R1, 472390696);
            ctx.R10 = ctx.R2;
            ctx.R0 = ctx.R5;
            ctx.R0 = unchecked(ctx.R0 + 130);
            ctx.R3 = 0;
            ctx.R3 = unchecked((uint)unchecked((int)((sbyte)Read8(ctx.R0 + ctx.R3, 470752271))));
            ctx.R9 = ctx.R3;
            ctx.R7 = ctx.R1;
            // R8 takes the nonzero slot+130 address, and it is later set to 1, so R8 reads nonzero
            // on this path and zero on the L26 path.
            L28: ;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R8 = ctx.R0;
            ctx.R0 = ctx.R4;
            {
                uint lhs = ctx.R0;
                uint rhs = 0;
                uint res = unchecked(lhs + rhs);
                ctx.N = ((int)(res) < 0);
                ctx.Z = (res == 0);
                ctx.C = (res < lhs);
                ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ res)) < 0;
                ctx.R0 = res;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134907153;
            // InitAction2 and InitActionWithParams rebuild the action at slot+56, and the latter
            // receives the record, the caller's 16-bit value and, on the stack, its byte.
            Funcs.InitAction2(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134907152)) {
                return;
            }
            Cycles += 3 + CPUTiming.ROMFetch(2, 1, 3, 2, 2);
            ctx.R1 = 135364368;
            ctx.R0 = Loads.Word(ctx.R13 + 24, 471866400);
            Write32(unchecked(ctx.R13 + 0), ctx.R0);
            ctx.R0 = ctx.R4;
            {
                uint lhs = ctx.R5;
                uint rhs = 0;
                uint res = unchecked(lhs + rhs);
                ctx.N = ((int)(res) < 0);
                ctx.Z = (res == 0);
                ctx.C = (res < lhs);
                ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ res)) < 0;
                ctx.R2 = res;
            }
            ctx.R3 = Loads.Word(ctx.R13 + 20, 4168153200);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134907169;
            Funcs.InitActionWithParams(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134907168)) {
                return;
            }
            // GroundScript_ExecutePP receives the action block, 0, the address 812 bytes past the
            // second global pointer and a fixed script address.
            Cycles += 3 + CPUTiming.ROMFetch(7, 2, 2, 1, 2);
            ctx.R0 = 50338688;
            ctx.R2 = Loads.Word(ctx.R0, 8978569);
            ctx.R1 = 203;
            ctx.R1 = unchecked(ctx.R1 << 2);
            ctx.R2 = unchecked(ctx.R2 + ctx.R1);
            ctx.R3 = 135364976;
            {
                uint lhs = ctx.R4;
                uint rhs = 0;
                uint res = unchecked(lhs + rhs);
                ctx.C = (res < lhs);
                ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ res)) < 0;
                ctx.R0 = res;
            }
            {
                uint res = 0;
                ctx.N = ((int)(res) < 0);
                ctx.Z = (res == 0);
                ctx.R1 = res;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134907189;
            Funcs.GroundScript_ExecutePP(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134907188)) {
                return;
            }
            // The halfword and byte kept in R10 and R9 are written back to slot+128 and slot+130,
            // undoing any change the calls above made to them.
            Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            ctx.R2 = ctx.R10;
            Write16(ctx.R7, unchecked((ushort)ctx.R2));
            ctx.R0 = ctx.R9;
            ctx.R3 = ctx.R8;
            Write8(ctx.R3, unchecked((byte)ctx.R0));
            ctx.R1 = 1;
            ctx.R8 = ctx.R1;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L30;
            // L26 rebuilds the action without keeping anything and then shares the
            // InitActionWithParams call at L29 with the fresh-slot path.
            L26: ;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R4;
            {
                uint lhs = ctx.R0;
                uint rhs = 0;
                uint res = unchecked(lhs + rhs);
                ctx.N = ((int)(res) < 0);
                ctx.Z = (res == 0);
                ctx.C = (res < lhs);
                ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ res)) < 0;
                ctx.R0 = res;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134907223;
            Funcs.InitAction2(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134907222)) {
                return;
            }
            Cycles += 2 + CPUTiming.ROMFetch(1, 1, 0, 2, 1);
            ctx.R1 = 135364368;
            ctx.R2 = Loads.Word(ctx.R13 + 24, 471866400);
            Write32(unchecked(ctx.R13 + 0), ctx.R2);
            L29: ;
            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
            ctx.R0 = ctx.R4;
            ctx.R2 = ctx.R5;
            {
                uint lhs = ctx.R2;
                uint rhs = 0;
                uint res = unchecked(lhs + rhs);
                ctx.N = ((int)(res) < 0);
                ctx.Z = (res == 0);
                ctx.C = (res < lhs);
                ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ res)) < 0;
                ctx.R2 = res;
            }
            ctx.R3 = Loads.Word(ctx.R13 + 20, 4165859405);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134907239;
            Funcs.InitActionWithParams(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134907238)) {
                return;
            }
            // Script slots 1, 2 and 3 take words +12, +16 and +20 from the descriptor; a zero word
            // falls back to the word at offset 236, 56 or 80 of a fixed default table.
            L30: ;
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R3 = Loads.Word(ctx.R13 + 16, 704653824);
            ctx.R2 = Loads.Word(ctx.R3 + 12, 3506622722);
            ctx.Z = ctx.R2 == 0;
            if(!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L31;
            }
            Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 0, 2);
            ctx.R0 = 135459320;
            ctx.R0 = unchecked(ctx.R0 + 236);
            ctx.R2 = Loads.Word(ctx.R0, 553722113);
            L31: ;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4;
            {
                uint lhs = ctx.R0;
                uint rhs = 0;
                uint res = unchecked(lhs + rhs);
                ctx.C = (res < lhs);
                ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ res)) < 0;
                ctx.R0 = res;
            }
            {
                uint res = 1;
                ctx.N = ((int)(res) < 0);
                ctx.Z = (res == 0);
                ctx.R1 = res;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134907261;
            Funcs.SetPredefinedScript(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134907260)) {
                return;
            }
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R13 + 16, 704653824);
            ctx.R2 = Loads.Word(ctx.R0 + 16, 3506557185);
            ctx.Z = ctx.R2 == 0;
            if(!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L32;
            }
            Cycles += 2 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
            ctx.R0 = 135459320;
            ctx.R2 = Loads.Word(ctx.R0 + 56, 553787650);
            L32: ;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4;
            {
                uint lhs = ctx.R0;
                uint rhs = 0;
                uint res = unchecked(lhs + rhs);
                ctx.C = (res < lhs);
                ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ res)) < 0;
                ctx.R0 = res;
            }
            {
                uint res = 2;
                ctx.N = ((int)(res) < 0);
                ctx.Z = (res == 0);
                ctx.R1 = res;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134907281;
            Funcs.SetPredefinedScript(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134907280)) {
                return;
            }
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R1 = Loads.Word(ctx.R13 + 16, 704653824);
            ctx.R2 = Loads.Word(ctx.R1 + 20, 3506557185);
            ctx.Z = ctx.R2 == 0;
            if(!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L33;
            }
            Cycles += 2 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
            ctx.R0 = 135459320;
            ctx.R2 = Loads.Word(ctx.R0 + 80, 553853187);
            L33: ;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4;
            {
                uint lhs = ctx.R0;
                uint rhs = 0;
                uint res = unchecked(lhs + rhs);
                ctx.C = (res < lhs);
                ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ res)) < 0;
                ctx.R0 = res;
            }
            {
                uint res = 3;
                ctx.N = ((int)(res) < 0);
                ctx.Z = (res == 0);
                ctx.R1 = res;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134907301;
            Funcs.SetPredefinedScript(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134907300)) {
                return;
            }
            // Script slot 0 comes only from descriptor+8 and has no default; when it is zero the
            // method goes to L34 instead.
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R3 = Loads.Word(ctx.R13 + 16, 704653824);
            ctx.R2 = Loads.Word(ctx.R3 + 8, 3493974081);
            ctx.Z = ctx.R2 == 0;
            if(ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L34;
            }
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4;
            {
                uint lhs = ctx.R0;
                uint rhs = 0;
                uint res = unchecked(lhs + rhs);
                ctx.C = (res < lhs);
                ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ res)) < 0;
                ctx.R0 = res;
            }
            {
                uint res = 0;
                ctx.N = ((int)(res) < 0);
                ctx.Z = (res == 0);
                ctx.R1 = res;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134907317;
            Funcs.SetPredefinedScript(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134907316)) {
                return;
            }
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The extra script runs only when the slot was occupied, R8 is zero and the flag word
            // has neither bit value 2048 nor 4096 set (mask 6144, which is 192<<5).
            ctx.R0 = Loads.Word(ctx.R13 + 32, 3509113128);
            ctx.Z = ctx.R0 == 0;
            if(!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L36;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R1 = ctx.R8;
            ctx.Z = ctx.R1 == 0;
            if(!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L36;
            }
            Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
            ctx.R2 = 142;
            ctx.R2 = unchecked(ctx.R2 << 1);
            ctx.R0 = unchecked(ctx.R5 + ctx.R2);
            ctx.R0 = Loads.Word(ctx.R0, 21561673);
            ctx.R1 = 192;
            ctx.R1 = unchecked(ctx.R1 << 5);
            ctx.R0 = unchecked(ctx.R0 & ctx.R1);
            ctx.Z = ctx.R0 == 0;
            if(!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L36;
            }
            Cycles += 3 + CPUTiming.ROMFetch(7, 2, 2, 1, 2);
            ctx.R0 = 50338688;
            ctx.R2 = Loads.Word(ctx.R0, 10158235);
            ctx.R3 = 203;
            ctx.R3 = unchecked(ctx.R3 << 2);
            ctx.R2 = unchecked(ctx.R2 + ctx.R3);
            ctx.R3 = 135364988;
            {
                uint lhs = ctx.R4;
                uint rhs = 0;
                uint res = unchecked(lhs + rhs);
                ctx.C = (res < lhs);
                ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ res)) < 0;
                ctx.R0 = res;
            }
            {
                uint res = 0;
                ctx.N = ((int)(res) < 0);
                ctx.Z = (res == 0);
                ctx.R1 = res;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134907367;
            Funcs.GroundScript_ExecutePP(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134907366)) {
                return;
            }
            // After that script, slot+128 becomes the OR of the halfwords at slot+352 and
            // slot+350, and byte slot+322 is copied to slot+130.
            Cycles += 3 + CPUTiming.ROMFetch(11, 2, 3, 1, 2);
            ctx.R1 = 176;
            ctx.R1 = unchecked(ctx.R1 << 1);
            ctx.R0 = unchecked(ctx.R5 + ctx.R1);
            ctx.R2 = 175;
            ctx.R2 = unchecked(ctx.R2 << 1);
            ctx.R1 = unchecked(ctx.R5 + ctx.R2);
            ctx.R0 = Loads.Halfword(ctx.R0, 1124614920);
            ctx.R1 = Loads.Halfword(ctx.R1, 472456233);
            ctx.R0 = unchecked(ctx.R0 | ctx.R1);
            ctx.R1 = ctx.R5;
            ctx.R1 = unchecked(ctx.R1 + 128);
            Write16(ctx.R1, unchecked((ushort)ctx.R0));
            ctx.R3 = 161;
            ctx.R3 = unchecked(ctx.R3 << 1);
            ctx.R0 = unchecked(ctx.R5 + ctx.R3);
            ctx.R1 = Read8(ctx.R0, 813838466);
            ctx.R0 = ctx.R5;
            ctx.R0 = unchecked(ctx.R0 + 130);
            Write8(ctx.R0, unchecked((byte)ctx.R1));
            // ExecutePredefinedScript receives the action block, 0, 0 and a fixed address, and
            // runs whenever script slot 0 was set.
            L36: ;
            Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            ctx.R3 = 135365000;
            ctx.R0 = ctx.R4;
            {
                uint lhs = ctx.R0;
                uint rhs = 0;
                uint res = unchecked(lhs + rhs);
                ctx.C = (res < lhs);
                ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ res)) < 0;
                ctx.R0 = res;
            }
            ctx.R1 = 0;
            {
                uint res = 0;
                ctx.N = ((int)(res) < 0);
                ctx.Z = (res == 0);
                ctx.R2 = res;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134907417;
            Funcs.ExecutePredefinedScript(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134907416)) {
                return;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L35;
            // L34: with no slot-0 script, only the occupied path with R8 set does more work,
            // setting byte slot+348 to 1, copying slot+130 to slot+322 and calling sub_80A9750
            // with the record and the halfword at slot+128.
            L34: ;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R4 = ctx.R8;
            ctx.Z = ctx.R4 == 0;
            if(ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L35;
            }
            Cycles += 2 + CPUTiming.ROMFetch(10, 2, 4, 0, 2);
            ctx.R0 = 174;
            ctx.R0 = unchecked(ctx.R0 << 1);
            ctx.R1 = unchecked(ctx.R5 + ctx.R0);
            ctx.R0 = 1;
            Write8(ctx.R1, unchecked((byte)ctx.R0));
            ctx.R0 = unchecked(ctx.R5 + 130);
            ctx.R0 = Read8(ctx.R0, 5374034);
            ctx.R2 = 161;
            ctx.R2 = unchecked(ctx.R2 << 1);
            ctx.R1 = unchecked(ctx.R5 + ctx.R2);
            Write8(ctx.R1, unchecked((byte)ctx.R0));
            ctx.R0 = unchecked(ctx.R5 + 128);
            ctx.R1 = Loads.Halfword(ctx.R0, 4026658817);
            ctx.R0 = ctx.R5;
            {
                uint lhs = ctx.R0;
                uint rhs = 0;
                uint res = unchecked(lhs + rhs);
                ctx.N = ((int)(res) < 0);
                ctx.Z = (res == 0);
                ctx.C = (res < lhs);
                ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ res)) < 0;
                ctx.R0 = res;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134907483;
            Funcs.sub_80A9750(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134907482)) {
                return;
            }
            // When the type entry's first halfword is 1 and the slot was free, sub_809D170
            // receives 1 and the slot index.
            L35: ;
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
            ctx.R3 = Loads.Word(ctx.R13 + 28, 1595432728);
            ctx.R4 = 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R4, 3506884870);
            {
                uint res = unchecked(ctx.R0 - 1);
                ctx.Z = (res == 0);
            }
            if(!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L37;
            }
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R13 + 32, 3489910787);
            ctx.Z = ctx.R0 == 0;
            if(ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L37;
            }
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 1;
            {
                uint lhs = ctx.R6;
                uint rhs = 0;
                uint res = unchecked(lhs + rhs);
                ctx.N = ((int)(res) < 0);
                ctx.Z = (res == 0);
                ctx.C = (res < lhs);
                ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ res)) < 0;
                ctx.R1 = res;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134907507;
            Funcs.sub_809D170(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134907506)) {
                return;
            }
            // The claimed slot index is the return value in R0.
            L37: ;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = ctx.R6;
            {
                uint lhs = ctx.R0;
                uint rhs = 0;
                uint res = unchecked(lhs + rhs);
                ctx.N = ((int)(res) < 0);
                ctx.Z = (res == 0);
                ctx.C = (res < lhs);
                ctx.V = (int)(~(lhs ^ rhs) & (lhs ^ res)) < 0;
                ctx.R0 = res;
            }
            // L41 releases the 36-byte frame, then pops R8 to R10 through R3 to R5, then R4 to R7,
            // exactly reversing the prologue's pushes.
            L41: ;
            Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 36;
            {
                var temp_addr = ctx.R13;
                ctx.R3 = Read32(temp_addr, 1184974497);
                ctx.R4 = Read32(temp_addr + 4, 1184974497);
                ctx.R5 = Read32(temp_addr + 8, 1184974497);
                Cycles -= CPUTiming.SequentialSaving(temp_addr, 3);
            }
            ctx.R13 += 12;
            {
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
            }
            {
                var temp_addr = ctx.R13;
                ctx.R4 = Read32(temp_addr, 1191724808);
                ctx.R5 = Read32(temp_addr + 4, 1191724808);
                ctx.R6 = Read32(temp_addr + 8, 1191724808);
                ctx.R7 = Read32(temp_addr + 12, 1191724808);
                Cycles -= CPUTiming.SequentialSaving(temp_addr, 4);
            }
            ctx.R13 += 16;
            {
                // The saved LR is popped into R1 instead of PC, so the return target is checked
                // before control leaves.
                var temp_addr = ctx.R13;
                ctx.R1 = Read32(temp_addr, 3037771024);
                ctx.R13 += 4;
            }
            {
                // A target equal to the entry return address ends the method normally; a target
                // inside the address range given here, which covers every resume point above,
                // throws, and any other target is dispatched as an indirect jump.
                uint pc = ctx.R1;
                Cycles += CPUTiming.JumpCycles(pc, (pc & 1) != 0);
                if((pc & ~1U) != R14) {
                    if((pc & ~1U) >= 134906022 && (pc & ~1U) < 134907524) {
                        throw Recomp.JumpError("GroundLives_Add", 134907522, pc);
                    }
                    Recomp.IndirectJump(ctx, pc);
                }
            }
        }
    }
}
