/*
 * Three methods run ARM Thumb code against a shared RecompContext register set and emulated
 * memory, and charge cycle costs to AGBModern.Scheduler as they go. sub_8068310 walks R0 entries
 * of a pointer table at R1. It counts how many of the pointed-to halfwords have bit 15 set and
 * stores that count as a word at 0x0202F310. The two arrow methods test bit 3 of the word at
 * 0x0202EDCC. When it is set, they build an 8-byte record in a stack local from two signed
 * halfwords at 0x02027370 and pass it to AddSprite. Each method saves registers on the emulated
 * stack, restores them, and leaves through the popped return address.
 */
namespace RecompiledFuncs;

using System;
using System.Runtime.CompilerServices;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

public static partial class Funcs {
    public static partial class Original {
        // 0x08068310 - 0x08068344
        public static void sub_8068310(LibRecomp.RecompContext ctx) {
            // Prologue
            uint returnAddress = ctx.R14 & ~1u;
            // Charges the entry block's cycles up front, then lets pending scheduler events run
            // once the running count reaches NextEvent, before any register or memory is touched.
            AGBModern.Scheduler.Cycles += 1 + ROMFetch(2, 2, 2, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            {
                /* push {r4-r6, r14} */
                uint t = ctx.R13 - 16;
                // Stores R4-R6 and the link register at ascending addresses below the old stack
                // pointer, so the pops at the end read them back in the same order; R13 is lowered
                // only after all four writes.
                Write32(t, ctx.R4);
                Write32(t + 4, ctx.R5);
                Write32(t + 8, ctx.R6);
                Write32(t + 12, ctx.R14);
                // Takes back from the cycle count what SequentialSaving returns for the four
                // consecutive words starting at t.
                AGBModern.Scheduler.Cycles -= SequentialSaving(t, 4);
                ctx.R13 = t;
            }
            // R4 counts matching entries and R6 holds the address the count is finally stored at.
            ctx.R4 = 0;
            ctx.R6 = 0x0202F310;
            {
                /* cmp r4, r0 */
                uint a = ctx.R4;
                uint b = ctx.R0;
                // Subtracts R0 from zero as cmp does; only N and V are read by the branch below.
                uint result = a - b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = a >= b;
                // V is set when the operands differ in sign and the result's sign differs from
                // a's, which is signed overflow of a - b.
                ctx.V = (((a ^ b) & (a ^ result)) & 0x80000000) != 0;
            }
            // N == V means R4 >= R0 as signed numbers, so with R4 = 0 the loop is skipped for any
            // R0 <= 0. For R0 = 0xFFFFFFFF the result is 1 with N = 0 and V = 0, so it is skipped;
            // for R0 = 3 the result is 0xFFFFFFFD with N = 1 and V = 0, so the loop runs.
            if (ctx.N == ctx.V) {
                // Only the branch cost is charged here, and R4 stays 0 for the store below.
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                // 0x80 shifted left by 8 gives the mask 0x8000, bit 15 of a halfword.
                ctx.R5 = 0x80;
                ctx.R5 = ctx.R5 << 8;
                // R3 walks the table of 32-bit pointers at R1 and R2 counts down the entries still
                // to check; R0 and R1 are reused as scratch inside the loop.
                ctx.R3 = ctx.R1;
                ctx.R2 = ctx.R0;
                while (true) {
                    // Each pass charges its own cycles and checks the scheduler, so events can run
                    // between entries of a long table.
                    AGBModern.Scheduler.Cycles += 2 + ROMFetch(3, 0, 1, 1, 1);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    // Loads the pointer from the current table slot, then the first halfword it
                    // points to.
                    ctx.R0 = Word(ctx.R3, 0x1C281C28);
                    ctx.R1 = Halfword(ctx.R0, 0x40084008);
                    ctx.R0 = ctx.R5;
                    // AND with 0x8000 sets Z when bit 15 is clear: halfword 0x8001 gives 0x8000
                    // and R4 grows, while 0x7FFF gives 0 and R4 stays.
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        // The two paths charge different fetch costs for the branch over the
                        // increment.
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R4 = ctx.R4 + 1;
                    }
                    AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    // Advances to the next 4-byte table entry and decrements the remaining count.
                    ctx.R3 = ctx.R3 + 4;
                    ctx.R2 = ctx.R2 - 1;
                    {
                        /* cmp r2, #0 */
                        uint a = ctx.R2;
                        uint b = 0;
                        uint result = a - b;
                        ctx.N = (int)result < 0;
                        // Only Z is read below; it becomes true after exactly R0 passes because R0
                        // was positive on entry.
                        ctx.Z = result == 0;
                        ctx.C = a >= b;
                        ctx.V = (((a ^ b) & (a ^ result)) & 0x80000000) != 0;
                    }
                    if (ctx.Z) {
                        break;
                    }
                    // Charged only when the loop goes round again.
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // The store happens on both paths, so R0 <= 0 leaves 0 at 0x0202F310.
            AGBModern.Scheduler.Cycles += 2 + ROMFetch(0, 1, 1, 2, 0);
            Write32(ctx.R6, ctx.R4);
            {
                /* pop {r4-r6} */
                uint t = ctx.R13;
                uint t_ = t + 0;
                // Restores R4-R6 from the first three pushed words; the saved link register is now
                // at R13.
                ctx.R4 = Read32(t_, 0x47004700);
                ctx.R5 = Read32(t_ + 4, 0x47004700);
                ctx.R6 = Read32(t_ + 8, 0x47004700);
                AGBModern.Scheduler.Cycles -= SequentialSaving(t_, 3);
                ctx.R13 = t + 12;
            }
            {
                uint t = ctx.R13;
                uint t_ = t + 0;
                // Pops the saved link register into R0, so R0 holds the return target rather than
                // a result when the method ends.
                ctx.R0 = Read32(t_, 0xF310F310);
                ctx.R13 = t + 4;
            }
            {
                // Pop program counter
                 uint t = ctx.R0;
                 // Charges the branch cost; bit 0 of the target tells JumpCycles whether it is
                 // Thumb code.
                 AGBModern.Scheduler.Cycles += JumpCycles(t, (t & 1) != 0);
                 // A target equal to the entry R14 with bit 0 cleared is a normal return, so the
                 // C# method simply ends.
                 if ((t & ~1u) != returnAddress) {
                    // The unsigned subtraction wraps any target below 0x08068312 to a large value.
                    // Only 0x08068312 through 0x08068343, the end of this method, counts as a jump
                    // back into itself and raises JumpError.
                    if ((t & ~1u) - 0x08068312 < 50) {
                        throw LibRecomp.Recomp.JumpError("sub_8068310", 0x0806833E, t);
                    }
                    // Any other target goes to IndirectJump with its full value, bit 0 included.
                    LibRecomp.Recomp.IndirectJump(ctx, t);
                 }
            }
        }
        // 0x08068344 - 0x080684C4
        public static void ShowUpArrowSprite_08068344(LibRecomp.RecompContext ctx) {
            // Prologue
            uint returnAddress = ctx.R14 & ~1u;
            // Charges the entry block and runs due events before the frame is built.
            AGBModern.Scheduler.Cycles += 2 + ROMFetch(5, 3, 3, 1, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            {
                /* push {r4-r6, r14} */
                uint t = ctx.R13 - 16;
                Write32(t, ctx.R4);
                Write32(t + 4, ctx.R5);
                Write32(t + 8, ctx.R6);
                Write32(t + 12, ctx.R14);
                AGBModern.Scheduler.Cycles -= SequentialSaving(t, 4);
                ctx.R13 = t;
            }
            // R8 and R9 are copied through R5 and R6 and pushed, since Thumb push cannot name high
            // registers; the epilogue restores them from the same slots.
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            {
                /* push {r5-r6} */
                uint t = ctx.R13 - 8;
                Write32(t, ctx.R5);
                Write32(t + 4, ctx.R6);
                AGBModern.Scheduler.Cycles -= SequentialSaving(t, 2);
                ctx.R13 = t;
            }
            {
                /* sub sp, #0x8 */
                uint a = ctx.R13;
                // Reserves the 8-byte local whose address is passed to AddSprite.
                uint b = 0x8;
                ctx.R13 = a - b;
            }
            // Bit 3 of the word at 0x0202EDCC decides whether AddSprite is called; when the bit is
            // clear the method goes straight to the epilogue.
            ctx.R0 = 0x0202EDCC;
            ctx.R0 = Word(ctx.R0, 0x40084008);
            ctx.R1 = 0x8;
            ctx.R0 = ctx.R0 & ctx.R1;
            {
                /* cmp r0, #0 */
                uint a = ctx.R0;
                uint b = 0;
                uint result = a - b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = a >= b;
                ctx.V = (((a ^ b) & (a ^ result)) & 0x80000000) != 0;
            }
            // Not Z means the masked value was nonzero, so bit 3 was set.
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // The whole straight-line block up to the call is charged here in one step, before
                // it runs.
                AGBModern.Scheduler.Cycles += 29 + ROMFetch(77, 27, 37, 9, 21);
                ctx.R0 = 0x02027370;
                // R9 holds the base of the two signed halfwords read later; it is one of the high
                // registers saved above.
                ctx.R9 = ctx.R0;
                ctx.R0 = 0;
                ctx.R1 = 0;
                // Zeroes all 8 bytes of the local, so every field below starts from 0.
                Write32(ctx.R13, ctx.R0);
                Write32(ctx.R13 + 4, ctx.R1);
                ctx.R0 = ctx.R13;
                // Each step reads the first halfword, clears bits and writes back a word whose
                // upper halfword is kept through the 0xFFFF0000 mask in R3. The masks clear bit 8,
                // bit 9, bits 10-11, bit 12, bit 13 and bits 14-15 in turn; from a zeroed local
                // these change nothing until bit 14 is ORed in, leaving 0x4000.
                ctx.R0 = Halfword(ctx.R0, 0x40014001);
                ctx.R1 = 0xFEFF;
                ctx.R1 = ctx.R1 & ctx.R0;
                ctx.R3 = 0xFFFF0000;
                ctx.R0 = Word(ctx.R13, 0x43084308);
                ctx.R0 = ctx.R0 & ctx.R3;
                ctx.R0 = ctx.R0 | ctx.R1;
                Write32(ctx.R13, ctx.R0);
                ctx.R1 = ctx.R13;
                ctx.R1 = Halfword(ctx.R1, 0x40024002);
                ctx.R2 = ctx.R3;
                ctx.R2 = ctx.R2 & ctx.R0;
                ctx.R2 = ctx.R2 | ctx.R1;
                Write32(ctx.R13, ctx.R2);
                ctx.R0 = ctx.R13;
                ctx.R1 = Halfword(ctx.R0, 0x40084008);
                ctx.R0 = 0xFDFF;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = ctx.R3;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R13;
                ctx.R0 = Halfword(ctx.R0, 0x400A400A);
                ctx.R2 = ctx.R3;
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                Write32(ctx.R13, ctx.R2);
                ctx.R0 = ctx.R13;
                ctx.R1 = Halfword(ctx.R0, 0x46B046B0);
                ctx.R6 = 0xF3FF;
                // R8 keeps 0xF3FF for reuse as a mask when the third halfword is built.
                ctx.R8 = ctx.R6;
                ctx.R0 = ctx.R8;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = ctx.R3;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R13;
                ctx.R0 = Halfword(ctx.R0, 0x400A400A);
                ctx.R2 = ctx.R3;
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                Write32(ctx.R13, ctx.R2);
                ctx.R0 = ctx.R13;
                ctx.R1 = Halfword(ctx.R0, 0x40084008);
                ctx.R0 = 0xEFFF;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = ctx.R3;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R13;
                ctx.R0 = Halfword(ctx.R0, 0x400A400A);
                ctx.R2 = ctx.R3;
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                Write32(ctx.R13, ctx.R2);
                ctx.R0 = ctx.R13;
                ctx.R1 = Halfword(ctx.R0, 0x40084008);
                ctx.R0 = 0xDFFF;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = ctx.R3;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R13;
                ctx.R0 = Halfword(ctx.R0, 0x400A400A);
                ctx.R2 = ctx.R3;
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                Write32(ctx.R13, ctx.R2);
                ctx.R4 = 0x80;
                // 0x80 shifted left by 7 is 0x4000, the bit set in the first halfword.
                ctx.R4 = ctx.R4 << 7;
                ctx.R0 = ctx.R13;
                ctx.R1 = Halfword(ctx.R0, 0x1C301C30);
                ctx.R6 = 0x3FFF;
                ctx.R0 = ctx.R6;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = ctx.R3;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R13;
                ctx.R0 = Halfword(ctx.R0, 0x400B400B);
                ctx.R4 = ctx.R4 | ctx.R0;
                ctx.R3 = ctx.R3 & ctx.R1;
                ctx.R3 = ctx.R3 | ctx.R4;
                Write32(ctx.R13, ctx.R3);
                ctx.R1 = 0x80;
                // 0x80 shifted left by 6 is 0x2000.
                ctx.R1 = ctx.R1 << 6;
                ctx.R5 = ctx.R13;
                // Second halfword: masking with 0xC1FF clears bits 9-13, then bit 13 is set and
                // 0x3FFF clears bits 14-15; from zero this gives 0x2000, and its low 9 bits are
                // filled in later.
                ctx.R0 = Halfword(ctx.R5 + 2, 0x40024002);
                ctx.R2 = 0xC1FF;
                ctx.R2 = ctx.R2 & ctx.R0;
                ctx.R2 = ctx.R2 | ctx.R1;
                ctx.R2 = ctx.R2 & ctx.R6;
                ctx.R3 = 0xFC;
                // R3 = 0xFC << 2 = 0x3F0.
                ctx.R3 = ctx.R3 << 2;
                ctx.R1 = Halfword(ctx.R5 + 4, 0x02000200);
                ctx.R0 = 0xFC;
                ctx.R0 = ctx.R0 << 8;
                // Third halfword: (old & 0xFC00) | 0x3F0 is then masked with 0xF3FF and 0xFFF,
                // which removes every bit of the old value. 0xF000 is ORed in, so 0xF3F0 is always
                // written.
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R0 = ctx.R0 | ctx.R3;
                ctx.R1 = ctx.R8;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R3 = 0xF;
                ctx.R1 = 0xF0;
                ctx.R1 = ctx.R1 << 8;
                ctx.R4 = 0xFFF;
                ctx.R0 = ctx.R0 & ctx.R4;
                ctx.R0 = ctx.R0 | ctx.R1;
                Write16(ctx.R5 + 4, (ushort)ctx.R0);
                ctx.R6 = ctx.R9;
                ctx.R1 = 0x2;
                // Reads the signed halfword y at base + 2 and forms ((y * 8 + 8) & 0xFFF) << 4 for
                // the upper 12 bits of the fourth halfword, keeping its low 4 bits; for y = 5 this
                // is 48 = 0x30, giving 0x0300.
                ctx.R0 = SignedHalfword(ctx.R6 + ctx.R1, 0x30083008);
                ctx.R0 = ctx.R0 << 3;
                ctx.R0 = ctx.R0 + 0x8;
                ctx.R0 = ctx.R0 & ctx.R4;
                ctx.R0 = ctx.R0 << 4;
                ctx.R1 = Halfword(ctx.R5 + 6, 0x43034303);
                ctx.R3 = ctx.R3 & ctx.R1;
                ctx.R3 = ctx.R3 | ctx.R0;
                // The value fits the ushort because it was cut to 12 bits before the shift by 4.
                Write16(ctx.R5 + 6, (ushort)ctx.R3);
                ctx.R3 = 0x0;
                // Reads the signed halfword x at base + 0 for the low 9 bits of the second
                // halfword, (x * 8 + 64) & 0x1FF. For x = 10 that is 144 = 0x90, written as
                // 0x2090; for x = -10 it is -16, which wraps to 0x1F0.
                ctx.R0 = SignedHalfword(ctx.R6 + ctx.R3, 0x30403040);
                ctx.R0 = ctx.R0 << 3;
                {
                    /* add r0, #0x40 */
                    uint a = ctx.R0;
                    uint b = 0x40;
                    uint result = a + b;
                    // Only V is updated by this add; N, Z and C keep their earlier values.
                    ctx.V = (((a ^ result) & (b ^ result)) & 0x80000000) != 0;
                    ctx.R0 = result;
                }
                ctx.R1 = 0x1FF;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = 0xFE;
                ctx.R1 = ctx.R1 << 8;
                // R2 & 0xFE00 keeps bits 9-15 built above, which from a zeroed local is just bit
                // 13.
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                Write16(ctx.R5 + 2, (ushort)ctx.R2);
                ctx.R1 = 0x80;
                {
                    /* lsl r1, r1, #1 */
                    uint a = ctx.R1;
                    // R1 becomes 0x100, the second argument; C takes bit 31 of 0x80 and so is
                    // cleared.
                    uint result = a << 1;
                    ctx.C = (a & 0x80000000) != 0;
                    ctx.R1 = result;
                }
                // Arguments: R0 points at the 8-byte local, R1 = 0x100, and R2 = R3 = 0.
                ctx.R0 = ctx.R13;
                ctx.R2 = 0x0;
                {
                    /* mov r3, #0x0 */
                    uint t = 0x0;
                    ctx.N = (int)t < 0;
                    ctx.Z = t == 0;
                    ctx.R3 = t;
                }
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the address after the call with bit 0 set, as a Thumb bl would leave
                // it.
                ctx.R14 = 0x08068487;
                AddSprite(ctx);
                // If the runtime is unwinding and cannot resume at 0x08068486, the method returns
                // at once, skipping the epilogue and the stack restore.
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08068486)) return;
            }
            else {
                // The skip path charges only its branch fetches.
                AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            // Epilogue cost; the local is freed first, then the saved R8/R9 slots are read.
            AGBModern.Scheduler.Cycles += 3 + ROMFetch(2, 0, 2, 1, 2);
            {
                /* add sp, #0x8 */
                uint a = ctx.R13;
                uint b = 0x8;
                ctx.R13 = a + b;
            }
            {
                /* pop {r3-r4} */
                uint t = ctx.R13;
                uint t_ = t + 0;
                // Reads the saved R8 and R9 values through R3 and R4 and moves them back, undoing
                // the entry pushes in reverse order.
                ctx.R3 = Read32(t_, 0x46A146A1);
                ctx.R4 = Read32(t_ + 4, 0x46A146A1);
                AGBModern.Scheduler.Cycles -= SequentialSaving(t_, 2);
                ctx.R13 = t + 8;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            {
                /* pop {r4-r6} */
                uint t = ctx.R13;
                uint t_ = t + 0;
                // Restores R4-R6 from the first push; the link register slot follows them.
                ctx.R4 = Read32(t_, 0x47004700);
                ctx.R5 = Read32(t_ + 4, 0x47004700);
                ctx.R6 = Read32(t_ + 8, 0x47004700);
                AGBModern.Scheduler.Cycles -= SequentialSaving(t_, 3);
                ctx.R13 = t + 12;
            }
            {
                uint t = ctx.R13;
                uint t_ = t + 0;
                // R0 receives the saved link register as the return target.
                ctx.R0 = Read32(t_, 0xEDCCEDCC);
                ctx.R13 = t + 4;
            }
            {
                // Pop program counter
                 uint t = ctx.R0;
                 AGBModern.Scheduler.Cycles += JumpCycles(t, (t & 1) != 0);
                 if ((t & ~1u) != returnAddress) {
                    // Targets from 0x08068346 through 0x080684C3 lie inside this method and raise
                    // JumpError; lower ones wrap past 382 and go to IndirectJump.
                    if ((t & ~1u) - 0x08068346 < 382) {
                        throw LibRecomp.Recomp.JumpError("ShowUpArrowSprite", 0x08068492, t);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, t);
                 }
            }
        }
        // 0x080684C4 - 0x08068614
        public static void ShowDownArrowSprite_080684C4(LibRecomp.RecompContext ctx) {
            // Prologue
            uint returnAddress = ctx.R14 & ~1u;
            // Uses the same frame as the up-arrow method, but R8 and R9 are never touched here, so
            // only R4-R6 and the link register are saved.
            AGBModern.Scheduler.Cycles += 2 + ROMFetch(4, 2, 2, 1, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            {
                /* push {r4-r6, r14} */
                uint t = ctx.R13 - 16;
                Write32(t, ctx.R4);
                Write32(t + 4, ctx.R5);
                Write32(t + 8, ctx.R6);
                Write32(t + 12, ctx.R14);
                AGBModern.Scheduler.Cycles -= SequentialSaving(t, 4);
                ctx.R13 = t;
            }
            {
                /* sub sp, #0x8 */
                uint a = ctx.R13;
                uint b = 0x8;
                ctx.R13 = a - b;
            }
            // Same bit 3 test of the word at 0x0202EDCC; AddSprite is called only when the bit is
            // set.
            ctx.R0 = 0x0202EDCC;
            ctx.R0 = Word(ctx.R0, 0x40084008);
            ctx.R1 = 0x8;
            ctx.R0 = ctx.R0 & ctx.R1;
            {
                /* cmp r0, #0 */
                uint a = ctx.R0;
                uint b = 0;
                uint result = a - b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = a >= b;
                ctx.V = (((a ^ b) & (a ^ result)) & 0x80000000) != 0;
            }
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Charges the whole block up to the call in one step.
                AGBModern.Scheduler.Cycles += 27 + ROMFetch(62, 26, 36, 8, 20);
                // R6 holds the base address of the two signed halfwords, in place of R9.
                ctx.R6 = 0x02027370;
                ctx.R0 = 0;
                ctx.R1 = 0;
                // Zeroes the 8-byte local before the fields are built.
                Write32(ctx.R13, ctx.R0);
                Write32(ctx.R13 + 4, ctx.R1);
                ctx.R0 = ctx.R13;
                // The first halfword is built with the same masks as in the up-arrow method and
                // ends at 0x4000 from a zeroed local.
                ctx.R0 = Halfword(ctx.R0, 0x40014001);
                ctx.R1 = 0xFEFF;
                ctx.R1 = ctx.R1 & ctx.R0;
                ctx.R3 = 0xFFFF0000;
                ctx.R0 = Word(ctx.R13, 0x43084308);
                ctx.R0 = ctx.R0 & ctx.R3;
                ctx.R0 = ctx.R0 | ctx.R1;
                Write32(ctx.R13, ctx.R0);
                ctx.R1 = ctx.R13;
                ctx.R1 = Halfword(ctx.R1, 0x40024002);
                ctx.R2 = ctx.R3;
                ctx.R2 = ctx.R2 & ctx.R0;
                ctx.R2 = ctx.R2 | ctx.R1;
                Write32(ctx.R13, ctx.R2);
                ctx.R0 = ctx.R13;
                ctx.R1 = Halfword(ctx.R0, 0x40084008);
                ctx.R0 = 0xFDFF;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = ctx.R3;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R13;
                ctx.R0 = Halfword(ctx.R0, 0x400A400A);
                ctx.R2 = ctx.R3;
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                Write32(ctx.R13, ctx.R2);
                ctx.R0 = ctx.R13;
                ctx.R1 = Halfword(ctx.R0, 0x1C281C28);
                // R5 keeps 0xF3FF for the third halfword.
                ctx.R5 = 0xF3FF;
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = ctx.R3;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R13;
                ctx.R0 = Halfword(ctx.R0, 0x400A400A);
                ctx.R2 = ctx.R3;
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                Write32(ctx.R13, ctx.R2);
                ctx.R0 = ctx.R13;
                ctx.R1 = Halfword(ctx.R0, 0x40084008);
                ctx.R0 = 0xEFFF;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = ctx.R3;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R13;
                ctx.R0 = Halfword(ctx.R0, 0x400A400A);
                ctx.R2 = ctx.R3;
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                Write32(ctx.R13, ctx.R2);
                ctx.R0 = ctx.R13;
                ctx.R1 = Halfword(ctx.R0, 0x40084008);
                ctx.R0 = 0xDFFF;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = ctx.R3;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R13;
                ctx.R0 = Halfword(ctx.R0, 0x400A400A);
                ctx.R2 = ctx.R3;
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                Write32(ctx.R13, ctx.R2);
                ctx.R4 = 0x80;
                ctx.R4 = ctx.R4 << 7;
                ctx.R0 = ctx.R13;
                ctx.R1 = Halfword(ctx.R0, 0x40084008);
                ctx.R0 = 0x3FFF;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = ctx.R3;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R13;
                ctx.R0 = Halfword(ctx.R0, 0x400B400B);
                ctx.R4 = ctx.R4 | ctx.R0;
                ctx.R3 = ctx.R3 & ctx.R1;
                ctx.R3 = ctx.R3 | ctx.R4;
                Write32(ctx.R13, ctx.R3);
                ctx.R3 = ctx.R13;
                ctx.R2 = 0xFC;
                ctx.R2 = ctx.R2 << 2;
                // Third halfword: the old bits all vanish under 0xFC00, 0xF3FF and 0xFFF, so
                // 0xF3F0 is written.
                ctx.R1 = Halfword(ctx.R3 + 4, 0x02000200);
                ctx.R0 = 0xFC;
                ctx.R0 = ctx.R0 << 8;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R0 = ctx.R0 | ctx.R2;
                ctx.R0 = ctx.R0 & ctx.R5;
                ctx.R2 = 0xF;
                ctx.R1 = 0xF0;
                ctx.R1 = ctx.R1 << 8;
                ctx.R4 = 0xFFF;
                ctx.R0 = ctx.R0 & ctx.R4;
                ctx.R0 = ctx.R0 | ctx.R1;
                Write16(ctx.R3 + 4, (ushort)ctx.R0);
                ctx.R1 = 0x2;
                // Upper 12 bits of the fourth halfword are ((y * 8 + 0x70) & 0xFFF) << 4, with y
                // the signed halfword at base + 2, and the low 4 bits are kept; for y = 5 this is
                // 40 + 112 = 152 = 0x98, giving 0x0980.
                ctx.R0 = SignedHalfword(ctx.R6 + ctx.R1, 0x30703070);
                ctx.R0 = ctx.R0 << 3;
                ctx.R0 = ctx.R0 + 0x70;
                ctx.R0 = ctx.R0 & ctx.R4;
                ctx.R0 = ctx.R0 << 4;
                ctx.R1 = Halfword(ctx.R3 + 6, 0x43024302);
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                Write16(ctx.R3 + 6, (ushort)ctx.R2);
                ctx.R1 = 0x0;
                // The second halfword is just (x * 8 + 0x40) & 0x1FF, with x at base + 0. Unlike
                // the up-arrow method, no bit 13 is set, so x = 10 gives 0x0090.
                ctx.R0 = SignedHalfword(ctx.R6 + ctx.R1, 0x30403040);
                ctx.R0 = ctx.R0 << 3;
                ctx.R0 = ctx.R0 + 0x40;
                ctx.R1 = 0x1FF;
                ctx.R0 = ctx.R0 & ctx.R1;
                Write16(ctx.R3 + 2, (ushort)ctx.R0);
                {
                    /* sub r1, #0xff */
                    uint a = ctx.R1;
                    uint b = 0xFF;
                    // R1 still holds 0x1FF, so this yields 0x100, the same second argument as the
                    // up-arrow call; C becomes true and V false.
                    uint result = a - b;
                    ctx.C = a >= b;
                    ctx.V = (((a ^ b) & (a ^ result)) & 0x80000000) != 0;
                    ctx.R1 = result;
                }
                // R0 points at the local and R2 and R3 are 0; the mov also sets Z and clears N.
                ctx.R0 = ctx.R13;
                ctx.R2 = 0x0;
                {
                    /* mov r3, #0x0 */
                    uint t = 0x0;
                    ctx.N = (int)t < 0;
                    ctx.Z = t == 0;
                    ctx.R3 = t;
                }
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Return address after the call, with the Thumb bit set.
                ctx.R14 = 0x080685DF;
                AddSprite(ctx);
                // Returns at once if unwinding is under way and resumption at 0x080685DE fails.
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080685DE)) return;
            }
            else {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            // Epilogue: frees the local, then restores R4-R6.
            AGBModern.Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            {
                /* add sp, #0x8 */
                uint a = ctx.R13;
                uint b = 0x8;
                ctx.R13 = a + b;
            }
            {
                /* pop {r4-r6} */
                uint t = ctx.R13;
                uint t_ = t + 0;
                ctx.R4 = Read32(t_, 0x47004700);
                ctx.R5 = Read32(t_ + 4, 0x47004700);
                ctx.R6 = Read32(t_ + 8, 0x47004700);
                AGBModern.Scheduler.Cycles -= SequentialSaving(t_, 3);
                ctx.R13 = t + 12;
            }
            {
                uint t = ctx.R13;
                uint t_ = t + 0;
                // R0 gets the saved link register as the return target.
                ctx.R0 = Read32(t_, 0x00000000);
                ctx.R13 = t + 4;
            }
            {
                // Pop program counter
                 uint t = ctx.R0;
                 AGBModern.Scheduler.Cycles += JumpCycles(t, (t & 1) != 0);
                 if ((t & ~1u) != returnAddress) {
                    // Targets from 0x080684C6 through 0x08068613 are inside this method and raise
                    // JumpError.
                    if ((t & ~1u) - 0x080684C6 < 334) {
                        throw LibRecomp.Recomp.JumpError("ShowDownArrowSprite", 0x080685E4, t);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, t);
                 }
            }
        }
    }
}
