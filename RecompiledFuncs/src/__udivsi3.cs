/*
 * Runs recompiled routines against one shared register context. Each block adds its fetch cost to
 * the scheduler's cycle count, and pending events are handled once that count reaches the next
 * event. __udivsi3 divides R0 by R1 as unsigned numbers by shifting and subtracting, or calls
 * __div0 and returns 0 when R1 is zero. sub_800DB7C and sub_800DBBC walk 32 records of 208 bytes,
 * reached through a pointer stored at one fixed address, and call sub_800DC14 for each record
 * whose word at offset 4 is not all ones; sub_800DC00 reports whether that pointer is set. Every
 * routine returns by comparing its jump target with the link value saved on entry, and sends any
 * other target to IndirectJump, or to JumpError if it lies inside a fixed window.
 */
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes the dividend in R0 and the divisor in R1 and leaves the unsigned quotient in
            /// R0, with N and Z set from it; R4 is used as scratch and is pushed and restored
            /// around the division.
            /// </summary>
            public static void __udivsi3(LibRecomp.RecompContext ctx) {
                // Bit 0 is cleared so the exit paths can compare their jump target with the
                // caller's return address whatever that bit holds.
                uint _original = ctx.R14 & ~1U;
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); };

    uint tmp;
// Compares the divisor with zero; only Z is used, and a zero divisor skips the whole else block
// and falls through to the __div0 path after it.
tmp = ctx.R1 - 0;
ctx.N = (int)(tmp) < 0;
ctx.Z = tmp == 0;
ctx.C = ctx.R1 >= 0;
ctx.V = (int)((ctx.R1 ^ 0) & (ctx.R1 ^ tmp)) < 0;

    if(ctx.Z) {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
    // R3 is the quotient bit that matches the current left shift of the divisor in R1, and R2
    // collects the quotient bits.
    ctx.R3 = 1; 
    ctx.R2 = 0; 
    AGBModern.Memory.Write32(ctx.R13 - 4, ctx.R4); ctx.R13 -= 4;

    // When the dividend is below the divisor, every loop is skipped and the quotient stays 0.
    ctx.C = ctx.R0 >= ctx.R1;
    if(!ctx.C) {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    ctx.R4 = 1; 
    // R4 becomes 1<<28, and the first loop shifts the divisor and its bit left by 4 while the
    // divisor is below both 1<<28 and the dividend, so a 4-bit shift can never push set bits off
    // the top.
    ctx.R4 = ctx.R4 << 28 ;while(true) { 
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); };
        ctx.C = ctx.R1 >= ctx.R4;
        if(ctx.C) {
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break; }
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        ctx.C = ctx.R1 >= ctx.R0;
        if(ctx.C) {
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break; }
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R1 = ctx.R1 << 4 ;
        ctx.R3 = ctx.R3 << 4 ;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    // R4 becomes 1<<31, and this loop moves one bit at a time, stopping before the divisor's top
    // bit is set so the next shift cannot overflow.
    ctx.R4 = ctx.R4 << 3 ;while(true) { 
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); };
        ctx.C = ctx.R1 >= ctx.R4;
        if(ctx.C) {
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break; }
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        ctx.C = ctx.R1 >= ctx.R0;
        if(ctx.C) {
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break; }
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R1 = ctx.R1 << 1 ;
        ctx.R3 = ctx.R3 << 1 ;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }

// Each pass tries the divisor and its half, quarter and eighth, subtracting each one that fits and
// ORing in the matching quotient bit. Example 100/7: scaling gives R1=112 and R3=16; the first
// pass subtracts 56, 28 and 14 to set bits 8, 4 and 2 (R2=14, R0=2); the next pass has R3=1, so
// its quotient bits are 0 and the loop then stops, returning 14.
while(true) { 
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); };
        ctx.C = ctx.R0 >= ctx.R1;
        if(!ctx.C) {
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 - ctx.R1;
            ctx.R2 = ctx.R2 | ctx.R3; 
        }
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // Once R3 is smaller than the shift used here, the ORed bit is 0 even though R0 is still
        // reduced; R3 is then below 16, so the R3>>4 test ends the loop on that same pass.
        ctx.R4 = ctx.R1 >> 1 ;
    ctx.C = ctx.R0 >= ctx.R4;
        if(!ctx.C) {
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 - ctx.R4;
            ctx.R4 = ctx.R3 >> 1 ;
            ctx.R2 = ctx.R2 | ctx.R4; 
        }
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R4 = ctx.R1 >> 2 ;
    ctx.C = ctx.R0 >= ctx.R4;
        if(!ctx.C) {
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 - ctx.R4;
            ctx.R4 = ctx.R3 >> 2 ;
            ctx.R2 = ctx.R2 | ctx.R4; 
        }
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R4 = ctx.R1 >> 3 ;
    ctx.C = ctx.R0 >= ctx.R4;
        if(!ctx.C) {
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 - ctx.R4;
            ctx.R4 = ctx.R3 >> 3 ;
            ctx.R2 = ctx.R2 | ctx.R4; 
        }
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // With a zero remainder no more quotient bits can be set, so the loop stops early.
        ctx.Z = ctx.R0 == 0;
        if(ctx.Z) {
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break; }
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    uint tmp__tmp2;
    // R3 is a power of two, so it shifts to zero once it is below 16, which means every quotient
    // bit has been tried.
    tmp__tmp2 = ctx.R3 >> 4 ;
ctx.Z = tmp__tmp2 == 0;
        ctx.R3 = tmp__tmp2;
        if(ctx.Z) {
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break; }
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // The divisor steps down 4 bits to stay aligned with the bit that was just shifted.
        ctx.R1 = ctx.R1 >> 4 ;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    }
        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
// Copies the quotient into R0 with flags set as for adding zero, which always leaves C and V
// false.
tmp = ctx.R2 + 0;
ctx.N = (int)(tmp) < 0;
ctx.Z = tmp == 0;
ctx.C = tmp < ctx.R2;
ctx.V = (int)((ctx.R2 ^ tmp) & (0 ^ tmp)) < 0;
ctx.R0 = tmp;
        // Pops the R4 pushed before the division.
        ctx.R4 = AGBModern.Memory.Read32(ctx.R13, 3036722432U); ctx.R13 += 4;
        // This path never overwrote the link register, so the return target is read from R14 and
        // not from the stack.
        uint __newaddr82 = ctx.R14;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(__newaddr82, true);
        if ((__newaddr82 & ~1U) != _original) {
            // The unsigned subtraction wraps for addresses below the base, so one comparison tests
            // the whole window: an address 4 above the base gives 4 < 118, while one below it
            // gives a huge value.
            if ((__newaddr82 & ~1U) - 134965390U < 118U) {
                throw LibRecomp.Recomp.JumpError("__udivsi3", 134965496U, __newaddr82);
            }
        // Any target other than the caller's return address is dispatched through IndirectJump.
        LibRecomp.Recomp.IndirectJump(ctx, __newaddr82);
        }
        return;
    }

        // Divide-by-zero path: it pushes the link value, calls __div0 and then returns 0.
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 0, 0);
    uint __newaddr16 = ctx.R13;
    AGBModern.Memory.Write32(__newaddr16 - 4, ctx.R14);
    ctx.R13 -= 4;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0 , 0, 0);
    // The return address set for the call has its low bit set, while TryResumeAt below is given
    // the same address without it.
    ctx.R14 = 0x080B6900 | 1;
    Funcs.__div0(ctx);
    // If __div0 left the recompiler unwinding and resuming here is not possible, the routine
    // leaves at once without setting a result.
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080B6900)) { return; }
        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
// The result is forced to 0 and only N and Z are updated, so Z ends true.
tmp = 0;
ctx.N = (int)(tmp) < 0;
ctx.Z = tmp == 0;
ctx.R0 = (uint)tmp;

        // R14 was replaced for the __div0 call, so the return target is the link value pushed at
        // the start of this path.
        uint __newaddr133 = AGBModern.Memory.Read32(ctx.R13, 1685283955U);
        ctx.R13 += 4;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(__newaddr133, true);
        if ((__newaddr133 & ~1U) != _original) {
            if ((__newaddr133 & ~1U) - 134965390U < 118U) {
                throw LibRecomp.Recomp.JumpError("__udivsi3", 134965506U, __newaddr133);
            }
        LibRecomp.Recomp.IndirectJump(ctx, __newaddr133);
        }
    }
            // 0x800DB7C
            public static void sub_800DB7C(LibRecomp.RecompContext ctx) {
                // Calls sub_800DC14 with R0 set to each record's word at offset 4 unless that word
                // is 0xFFFFFFFF, then calls sub_800F078 and then sub_800ED64, and finally frees
                // the table pointer stored at the fixed address and clears it.
                uint _original = ctx.R14 & ~1U;
    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 2, 1, 2, 0);
    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); };
    // Pushes R4, R5, R6 and the link value as one block; at exit they are popped in the same
    // order, with the link value going into R0.
    AGBModern.Memory.Write32(ctx.R13 - 16, ctx.R4); AGBModern.Memory.Write32(ctx.R13 - 12, ctx.R5); AGBModern.Memory.Write32(ctx.R13 - 8, ctx.R6); AGBModern.Memory.Write32(ctx.R13 - 4, ctx.R14); AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R13 - 16, 4); ctx.R13 -= 16;
    ctx.R0 = 33796300U;
    // R4 points at the first record and moves through the records one at a time.
    ctx.R4 = LibRecomp.Loads.Word(ctx.R0, 1115046518U);
    ctx.R6 = 1;
    // R6 becomes 0xFFFFFFFF, the value that marks a record to skip.
    ctx.R6 = (uint)-ctx.R6;
    // R5 counts down after each record and the loop continues while it stays at or above zero: 31
    // down to 0 gives 32 passes, and 0 down to -1 exits.
    ctx.R5 = 31;
    while(true) { 
        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); };
        // This word is both the value tested against the marker and the argument that sub_800DC14
        // receives in R0.
        ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 4, 3489779713U);
    int tmp;
tmp = (int)(ctx.R0) - (int)(ctx.R6);
ctx.N = (int)(tmp) < 0;
ctx.Z = tmp == 0;
ctx.C = ctx.R0 >= ctx.R6;
ctx.V = (int)((ctx.R0 ^ ctx.R6) & (ctx.R0 ^ (uint)(tmp))) < 0;

        if(ctx.Z) {
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x0800DB92 | 1;
            // R4, R5 and R6 are used again after this call, so the callee must leave them
            // unchanged.
            Funcs.sub_800DC14(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800DB92)) { return; }
        }
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        ctx.R5 = ctx.R5 - 1;
        // Records are 208 bytes apart.
        ctx.R4 = ctx.R4 + 208;
    int tmp__tmp;
    tmp__tmp = (int)(ctx.R5) - (int)(0);
ctx.N = (int)(tmp__tmp) < 0;
ctx.Z = tmp__tmp == 0;
ctx.C = ctx.R5 >= 0;
ctx.V = (int)((ctx.R5 ^ 0) & (ctx.R5 ^ (uint)(tmp__tmp))) < 0;

        // After a comparison with zero, N equal to V means a signed result greater than or equal
        // to zero.
        if(ctx.N == ctx.V) {
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            continue;
        }
        break; }
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x0800DB9E | 1;
    // These two calls come after every record has been handled, in a fixed order.
    Funcs.sub_800F078(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800DB9E)) { return; }
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x0800DBA2 | 1;
    Funcs.sub_800ED64(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800DBA2)) { return; }
        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 1, 1);
        ctx.R4 = 33796300U;
    // R4 now holds the address of the pointer slot, so the slot can be cleared after the free.
    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 3489910787U);
    int tmp__tmp2;
    tmp__tmp2 = (int)(ctx.R0) - (int)(0);
ctx.N = (int)(tmp__tmp2) < 0;
ctx.Z = tmp__tmp2 == 0;
ctx.C = ctx.R0 >= 0;
ctx.V = (int)((ctx.R0 ^ 0) & (ctx.R0 ^ (uint)(tmp__tmp2))) < 0;

    if(ctx.Z) {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x0800DBAE | 1;
        // R0 still holds the nonzero table pointer, which becomes MemoryFree's argument.
        Funcs.MemoryFree(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800DBAE)) { return; }
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R0 = 0;
    ctx.N = false;
ctx.Z = true;
    // The slot is zeroed, so the nonzero test here and in sub_800DC00 sees no table afterwards.
    AGBModern.Memory.Write32(ctx.R4, ctx.R0);
    }
        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
        ctx.R4 = AGBModern.Memory.Read32(ctx.R13, 1191200512U); ctx.R5 = AGBModern.Memory.Read32(ctx.R13 + 4, 1191200512U); ctx.R6 = AGBModern.Memory.Read32(ctx.R13 + 8, 1191200512U); AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R13, 3); ctx.R13 += 0xC;
        // R0 is overwritten with the return address, so this routine returns no value in it.
        ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 2966204620U); ctx.R13 += 4;
    uint __newaddr62 = ctx.R0;
            // Unlike __udivsi3, the state flag for JumpCycles is taken from bit 0 of the popped
            // target.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(__newaddr62, (__newaddr62 & 1) != 0);
            if ((__newaddr62 & ~1U) != _original) {
                if ((__newaddr62 & ~1U) - 134273918U < 62U) {
                    throw LibRecomp.Recomp.JumpError("sub_800DB7C", 134273974U, __newaddr62);
                }
            LibRecomp.Recomp.IndirectJump(ctx, __newaddr62);
            }
            return;
    }
            // 0x800DBBC
            public static void sub_800DBBC(LibRecomp.RecompContext ctx) {
                // Runs the same per-record sub_800DC14 pass as sub_800DB7C, then sets every
                // record's word at offset 4 to 0xFFFFFFFF, then calls sub_800ED80 and then
                // sub_800F094; the table pointer is left in place.
                uint _original = ctx.R14 & ~1U;
    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 2, 1, 2, 0);
    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); };
    AGBModern.Memory.Write32(ctx.R13 - 16, ctx.R4); AGBModern.Memory.Write32(ctx.R13 - 12, ctx.R5); AGBModern.Memory.Write32(ctx.R13 - 8, ctx.R6); AGBModern.Memory.Write32(ctx.R13 - 4, ctx.R14); AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R13 - 16, 4); ctx.R13 -= 16;
    ctx.R0 = 33796300U;
    ctx.R4 = LibRecomp.Loads.Word(ctx.R0, 1115046518U);
    ctx.R6 = 1;
    ctx.R6 = (uint)-ctx.R6;
    ctx.R5 = 31;
    while(true) { 
        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); };
        ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 4, 3489779713U);
    int tmp;
tmp = (int)(ctx.R0) - (int)(ctx.R6);
ctx.N = (int)(tmp) < 0;
ctx.Z = tmp == 0;
ctx.C = ctx.R0 >= ctx.R6;
ctx.V = (int)((ctx.R0 ^ ctx.R6) & (ctx.R0 ^ (uint)(tmp))) < 0;

        if(ctx.Z) {
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x0800DBD2 | 1;
            Funcs.sub_800DC14(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800DBD2)) { return; }
        }
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        ctx.R5 = ctx.R5 - 1;
        ctx.R4 = ctx.R4 + 208;
    int tmp__tmp;
    tmp__tmp = (int)(ctx.R5) - (int)(0);
ctx.N = (int)(tmp__tmp) < 0;
ctx.V = (int)((ctx.R5 ^ 0) & (ctx.R5 ^ (uint)(tmp__tmp))) < 0;

        if(ctx.N == ctx.V) {
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            continue;
        }
        break; }
        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 1, 1);
        ctx.R0 = 33796300U;
        // The table pointer is read again into R0, because R0 held each record's word during the
        // first loop.
        ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1112687186U);
        ctx.R2 = 1;
        ctx.R2 = (uint)-ctx.R2;
        // R1 counts down exactly as R5 does above, so this loop also covers all 32 records.
        ctx.R1 = 31;
        while(true) { 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); };
            // After this write, both routines' first loops skip the record until something stores
            // another value there.
            AGBModern.Memory.Write32(ctx.R0 + 4, ctx.R2);
            ctx.R1 = ctx.R1 - 1;
            ctx.R0 = ctx.R0 + 208;
        int tmp__tmp2;
        tmp__tmp2 = (int)(ctx.R1) - (int)(0);
    ctx.N = (int)(tmp__tmp2) < 0;
    ctx.Z = tmp__tmp2 == 0;
    ctx.C = ctx.R1 >= 0;
    ctx.V = (int)((ctx.R1 ^ 0) & (ctx.R1 ^ (uint)(tmp__tmp2))) < 0;

            if(ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                continue;
            }
            break; }
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0800DBF2 | 1;
        // R0, R1 and R2 are not needed after the loop, so nothing is kept in them across these
        // calls.
        Funcs.sub_800ED80(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800DBF2)) { return; }
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0800DBF6 | 1;
    Funcs.sub_800F094(ctx);
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800DBF6)) { return; }
        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
        ctx.R4 = AGBModern.Memory.Read32(ctx.R13, 1191200512U); ctx.R5 = AGBModern.Memory.Read32(ctx.R13 + 4, 1191200512U); ctx.R6 = AGBModern.Memory.Read32(ctx.R13 + 8, 1191200512U); AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R13, 3); ctx.R13 += 0xC;
        // The link value pushed on entry is popped into R0 and becomes the jump target.
        ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 2966204620U); ctx.R13 += 4;
    uint __newaddr96 = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(__newaddr96, (__newaddr96 & 1) != 0);
            if ((__newaddr96 & ~1U) != _original) {
                if ((__newaddr96 & ~1U) - 134273982U < 66U) {
                    throw LibRecomp.Recomp.JumpError("sub_800DBBC", 134274042U, __newaddr96);
                }
            LibRecomp.Recomp.IndirectJump(ctx, __newaddr96);
            }
            return;
    }
            // 0x800DC00
            public static void sub_800DC00(LibRecomp.RecompContext ctx) {
                // Returns 1 in R0 when the table pointer at the fixed address is nonzero and 0
                // otherwise; only the link value is pushed.
                uint _original = ctx.R14 & ~1U;
    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 2, 1, 2, 0);
    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); };
    AGBModern.Memory.Write32(ctx.R13 - 4, ctx.R14); ctx.R13 -= 4;
    ctx.R0 = 33796300U;
    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3489714176U);
    int tmp;
tmp = (int)(ctx.R0) - (int)(0);
ctx.N = (int)(tmp) < 0;
ctx.Z = tmp == 0;
ctx.C = ctx.R0 >= 0;
ctx.V = (int)((ctx.R0 ^ 0) & (ctx.R0 ^ (uint)(tmp))) < 0;

    if(ctx.Z) {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        // Any nonzero pointer becomes 1; on the zero branch R0 already holds 0.
        ctx.R0 = 1;
    ctx.N = (int)(0x00000001U) < 0;
ctx.Z = 0x00000001U == 0;
    }
        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
        // The return address is popped into R1 so the result in R0 is kept.
        ctx.R1 = AGBModern.Memory.Read32(ctx.R13, 2966204620U); ctx.R13 += 4;
    uint __newaddr115 = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(__newaddr115, (__newaddr115 & 1) != 0);
            if ((__newaddr115 & ~1U) != _original) {
                // The same wrap-around range test as in the other routines, here over a window of
                // 18 addresses.
                if ((__newaddr115 & ~1U) - 134274050U < 18U) {
                    throw LibRecomp.Recomp.JumpError("sub_800DC00", 134274062U, __newaddr115);
                }
            LibRecomp.Recomp.IndirectJump(ctx, __newaddr115);
            }
            return;
    }
}
}
}
