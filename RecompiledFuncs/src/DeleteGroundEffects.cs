/*
 * Clears, frees and filters the slot table reached through gGroundEffects, and adds ground effects
 * from script data, all by running ARM Thumb register code against ctx. Each method pushes
 * callee-saved registers onto the stack in memory, charges cycle costs to Scheduler, and lets
 * pending events run once Cycles reaches NextEvent. DeleteGroundEffects and GroundEffect_Cancel
 * scan the same 16 slots of 0x1C4 bytes and pass each chosen slot index in R0 to
 * GroundEffect_Delete. FreeGroundEffects runs DeleteGroundEffects before freeing the array and
 * zeroing the pointer. GroundEffect_Select finds a record list through GetGroundScript and calls
 * GroundEffect_Add once per record.
 */
namespace RecompiledFuncs;

using System;
using LibRecomp;
using AGBModern;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Deletes every occupied slot. R4 walks the slots, R5 counts in its upper halfword and R6
        /// holds -1, the free-slot marker. All three are callee-saved, so they survive each
        /// GroundEffect_Delete call.
        /// </summary>
        public static void DeleteGroundEffects(RecompContext ctx) {
            // Entry return address with the Thumb bit cleared. The epilogue compares the popped
            // return value with it to choose between a plain C# return and an indirect jump.
            uint temp_r14 = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint temp_sp;
            temp_sp = ctx.R13;
            // Pushes R4–R6 and R14 in ascending address order, as a Thumb push does. The epilogue
            // pops them from the same 16 bytes.
            ctx.R13 = temp_sp - 0x10;
            Memory.Write32(temp_sp - 0x10, ctx.R4);
            Memory.Write32(temp_sp - 0xC, ctx.R5);
            Memory.Write32(temp_sp - 0x8, ctx.R6);
            Memory.Write32(temp_sp - 0x4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_sp - 0x10, 4);
            ctx.R0 = 0x3001B8C; // gGroundEffects
            // R4 = base of the slot array, read from the pointer stored at gGroundEffects.
            ctx.R4 = Loads.Word(ctx.R0, 0x26012601);
            ctx.R1 = 0U;
            ctx.R6 = 1U;
            // 0 - 1 wraps to 0xFFFFFFFF, which is -1 as a signed value. This matches the
            // sign-extended halfword of a free slot.
            ctx.R6 = 0 - ctx.R6;
            ctx.R5 = 0x80U;
            // 0x80 << 9 = 0x10000, so R5's upper halfword holds the index of the next slot while
            // R1 starts at slot 0.
            ctx.R5 <<= 9;
L_080DDFAC:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            ctx.R2 = 6U;
            // Signed halfword at offset 6 of the slot. A value of -1 marks the slot empty and
            // skips the delete.
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0xD002D002);
            {
            uint rDelta = ctx.R0 - ctx.R6;
            ctx.Z = rDelta == 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080DDFCA;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
            uint rDelta = ctx.R1 - 0;
            ctx.Z = rDelta == 0;
            ctx.N = ((int)rDelta < 0);
            ctx.C = rDelta < ctx.R1;
            ctx.V = (int)((ctx.R1 ^ rDelta) & rDelta) < 0;
            }
            // GroundEffect_Delete takes the slot index in R0, not a slot pointer.
            ctx.R0 = ctx.R1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return address for the call, with bit 0 set for Thumb. TryResumeAt below uses the
            // same address with bit 0 cleared.
            ctx.R14 = 0x080ACBF3;
            Funcs.GroundEffect_Delete(ctx);
            // If an unwind is in progress and cannot resume at this return address, the method
            // exits at once without popping its frame.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080ACBF2)) { return; }
L_080DDFCA:
            Scheduler.Cycles += CPUTiming.ROMFetch(10, 0, 0, 0, 0);
            // R1 gets the old upper halfword of R5, which is the next slot index, and R5 moves up
            // another 0x10000. Trace: on the first pass, R5 = 0x10000 gives R1 = 1 and leaves R5 =
            // 0x20000.
            ctx.R0 = ctx.R5;
            ctx.R1 = 0x80U;
            ctx.R1 <<= 9;
            ctx.R5 += ctx.R1;
            ctx.R1 = (uint)((int)ctx.R0 >> 16);
            ctx.R2 = 0xE2U;
            ctx.R2 <<= 1;
            // 0xE2 << 1 = 0x1C4 bytes, the distance from one slot to the next.
            ctx.R4 += ctx.R2;
            {
            uint rDelta = ctx.R1 - 15;
            ctx.Z = rDelta == 0;
            ctx.N = ((int)rDelta < 0);
            ctx.C = ctx.R1 >= 15;
            ctx.V = (int)((ctx.R1 ^ 15) & (ctx.R1 ^ rDelta)) < 0;
            }
            // Loops while R1 <= 15 as a signed compare. Indices 0 through 15 are visited, 16 slots
            // in all, and R1 = 16 ends the loop.
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080DDFAC;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            temp_sp = ctx.R13;
            // Restores R4–R6, then pops the saved R14 into R0 as the return target.
            ctx.R4 = Memory.Read32(temp_sp, 0x47004700);
            ctx.R5 = Memory.Read32(temp_sp + 0x4, 0x47004700);
            ctx.R6 = Memory.Read32(temp_sp + 0x8, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_sp, 3);
            ctx.R13 = temp_sp + 12;
            temp_sp = ctx.R13;
            ctx.R0 = Memory.Read32(temp_sp, 0x1B8C1B8C);
            ctx.R13 = temp_sp + 4;
            uint tmp = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp, (tmp & 1) != 0);
            // A target equal to the entry return address returns normally to the C# caller. A
            // target inside the 58-byte window from 0x080ACBD6 throws a JumpError, and any other
            // address goes through Recomp.IndirectJump.
            if ((tmp & 0xFFFFFFFE) != temp_r14) {
                if ((tmp & 0xFFFFFFFE) - 0x080ACBD6 < 58) {
                    throw Recomp.JumpError("DeleteGroundEffects", 0x080ACC0A, tmp);
                }
                Recomp.IndirectJump(ctx, tmp);
            }
        }
        /// <summary>
        /// Empties every slot, then frees the slot array and clears gGroundEffects. The delete must
        /// run first because DeleteGroundEffects reads the array through the pointer at
        /// gGroundEffects, which would then refer to freed memory.
        /// </summary>
        public static void FreeGroundEffects(RecompContext ctx) {
            uint temp_r14 = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint temp_sp;
            temp_sp = ctx.R13;
            ctx.R13 = temp_sp - 0x8;
            Memory.Write32(temp_sp - 0x8, ctx.R4);
            Memory.Write32(temp_sp - 0x4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_sp - 0x8, 2);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080ACC17;
            Funcs.DeleteGroundEffects(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080ACC16)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
            ctx.R4 = 0x3001B8C; // gGroundEffects
            // R0 = the array pointer, passed to MemoryFree. R4 keeps the address of gGroundEffects
            // across the call because R4 is callee-saved.
            ctx.R0 = Loads.Word(ctx.R4, 0xFBE7FBE7);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080ACC1F;
            Funcs.MemoryFree(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080ACC1E)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 2, 0);
            // Stores zero into gGroundEffects so that it no longer holds the freed pointer.
            ctx.R0 = 0U;
            {
            uint rDelta = ctx.R0 - 0;
            ctx.Z = rDelta == 0;
            ctx.N = ((int)rDelta < 0);
            }
            Memory.Write32(ctx.R4, ctx.R0);
            temp_sp = ctx.R13;
            // Only R4 and the return address were pushed, so the epilogue pops 8 bytes in two
            // steps.
            ctx.R4 = Memory.Read32(temp_sp, 0x47004700);
            ctx.R13 = temp_sp + 4;
            temp_sp = ctx.R13;
            ctx.R0 = Memory.Read32(temp_sp, 0x1B8C1B8C);
            ctx.R13 = temp_sp + 4;
            uint tmp = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp, (tmp & 1) != 0);
            if ((tmp & 0xFFFFFFFE) != temp_r14) {
                // Same return rule as DeleteGroundEffects, here with a 26-byte window starting at
                // 0x080ACC12.
                if ((tmp & 0xFFFFFFFE) - 0x080ACC12 < 26) {
                    throw Recomp.JumpError("FreeGroundEffects", 0x080ACC26, tmp);
                }
                Recomp.IndirectJump(ctx, tmp);
            }
        }
        /// <summary>
        /// Looks up a record list in the script data that GetGroundScript returns, then calls
        /// GroundEffect_Add once per record. Its arguments are narrowed and sign-extended first: R0
        /// and R1 to 16 bits, R2 to 8 bits.
        /// </summary>
        public static void GroundEffect_Select(RecompContext ctx) {
            uint temp_r14 = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(10, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint temp_sp;
            temp_sp = ctx.R13;
            ctx.R13 = temp_sp - 0x14;
            Memory.Write32(temp_sp - 0x14, ctx.R4);
            Memory.Write32(temp_sp - 0x10, ctx.R5);
            Memory.Write32(temp_sp - 0xC, ctx.R6);
            Memory.Write32(temp_sp - 0x8, ctx.R7);
            Memory.Write32(temp_sp - 0x4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_sp - 0x14, 5);
            // Reserves 4 more bytes below the pushed registers as the slot for Log's fifth
            // argument, which is passed on the stack.
            ctx.R13 -= 4;
            ctx.R4 = ctx.R0;
            ctx.R4 <<= 16;
            // A shift left by 16 and then an arithmetic shift right by 16 sign-extends the low
            // halfword. For example, 0x0001FFFF becomes 0xFFFFFFFF (-1).
            ctx.R4 = (uint)((int)ctx.R4 >> 16);
            ctx.R1 <<= 16;
            ctx.R7 = (uint)((int)ctx.R1 >> 16);
            ctx.R2 <<= 24;
            // R6 is R2 sign-extended from its low byte, so 0x80 becomes -128.
            ctx.R6 = (uint)((int)ctx.R2 >> 24);
            ctx.R1 = 0x08118610;
            {
            uint rDelta = ctx.R4 - 0;
            ctx.Z = rDelta == 0;
            ctx.N = ((int)rDelta < 0);
            ctx.C = rDelta < ctx.R4;
            ctx.V = (int)((ctx.R4 ^ rDelta) & rDelta) < 0;
            }
            ctx.R0 = ctx.R4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080ACC47;
            Funcs.GetGroundScript(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080ACC46)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
            // R5 holds the script pointer returned by GetGroundScript, and it survives the Log
            // call.
            ctx.R5 = ctx.R0;
            ctx.R1 = 0x0811861C;
            // Writes Log's fifth argument (R6) to [R13]. The register arguments are R0 = 0, R1 =
            // 0x0811861C, R2 = R4 and R3 = R7.
            Memory.Write32(ctx.R13, ctx.R6);
            ctx.R0 = 0U;
            ctx.R2 = ctx.R4;
            {
            uint rDelta = ctx.R7 - 0;
            ctx.Z = rDelta == 0;
            ctx.N = ((int)rDelta < 0);
            ctx.C = rDelta < ctx.R7;
            ctx.V = (int)((ctx.R7 ^ rDelta) & rDelta) < 0;
            }
            ctx.R3 = ctx.R7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080ACC57;
            Funcs.Log(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080ACC56)) { return; }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 0, 3, 1, 3);
            ctx.R1 = ctx.R7 << 3;
            // Two-level lookup. The word at script+4 plus R7*8 locates an 8-byte element. That
            // element's word at +4, plus R6*40 (R6*4 + R6, times 8), locates a 40-byte entry
            // holding a count at +0x10 and a record pointer at +0x14. Example: with R7 = 2 and R6
            // = 1, the code reads the word at word[script+4] + 16 + 4, then adds 40.
            ctx.R0 = Loads.Word(ctx.R5 + 0x4, 0x00B100B1);
            ctx.R0 += ctx.R1;
            ctx.R1 = ctx.R6 << 2;
            ctx.R1 += ctx.R6;
            ctx.R1 <<= 3;
            ctx.R0 = Loads.Word(ctx.R0 + 0x4, 0x69456945);
            ctx.R0 += ctx.R1;
            ctx.R5 = Loads.Word(ctx.R0 + 0x14, 0x28002800);
            ctx.R0 = Loads.Word(ctx.R0 + 0x10, 0xDD0BDD0B);
            {
            uint rDelta = ctx.R0 - 0;
            ctx.Z = rDelta == 0;
            ctx.N = ((int)rDelta < 0);
            ctx.C = ctx.R0 >= 0;
            ctx.V = (int)(ctx.R0 & (ctx.R0 ^ rDelta)) < 0;
            }
            // A count <= 0 (signed) jumps straight to the epilogue, so GroundEffect_Add is never
            // called.
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0808124E;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R4 counts down the records and the loop stops at zero, so a positive count gives
            // exactly that many calls.
            ctx.R4 = ctx.R0;
L_08081230:
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            ctx.R0 = 1U;
            // GroundEffect_Add receives R0 = -1, R1 = the current record pointer, R2 = R7 and R3 =
            // R6.
            ctx.R0 = 0 - ctx.R0;
            ctx.R1 = ctx.R5;
            ctx.R2 = ctx.R7;
            {
            uint rDelta = ctx.R6 - 0;
            ctx.Z = rDelta == 0;
            ctx.N = ((int)rDelta < 0);
            ctx.C = rDelta < ctx.R6;
            ctx.V = (int)((ctx.R6 ^ rDelta) & rDelta) < 0;
            }
            ctx.R3 = ctx.R6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080ACC7F;
            Funcs.GroundEffect_Add(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080ACC7E)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R4 -= 0x1;
            // Records are 12 bytes apart.
            ctx.R5 += 12;
            {
            uint rDelta = ctx.R4 - 0;
            ctx.Z = rDelta == 0;
            ctx.N = ((int)rDelta < 0);
            ctx.C = ctx.R4 >= 0;
            ctx.V = (int)(ctx.R4 & (ctx.R4 ^ rDelta)) < 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08081230;
            }
L_0808124E:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the 4-byte argument slot before popping R4–R7 and then the return address.
            ctx.R13 += 4;
            temp_sp = ctx.R13;
            ctx.R4 = Memory.Read32(temp_sp, 0x47004700);
            ctx.R5 = Memory.Read32(temp_sp + 0x4, 0x47004700);
            ctx.R6 = Memory.Read32(temp_sp + 0x8, 0x47004700);
            ctx.R7 = Memory.Read32(temp_sp + 0xC, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_sp, 4);
            ctx.R13 = temp_sp + 16;
            temp_sp = ctx.R13;
            ctx.R0 = Memory.Read32(temp_sp, 0x00000000);
            ctx.R13 = temp_sp + 4;
            uint tmp = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp, (tmp & 1) != 0);
            if ((tmp & 0xFFFFFFFE) != temp_r14) {
                // Return check as in the other methods, with a 106-byte window starting at
                // 0x080ACC2E.
                if ((tmp & 0xFFFFFFFE) - 0x080ACC2E < 106) {
                    throw Recomp.JumpError("GroundEffect_Select", 0x080ACC8C, tmp);
                }
                Recomp.IndirectJump(ctx, tmp);
            }
        }
        /// <summary>
        /// Deletes each occupied slot whose signed halfword at offset 8 equals R0 sign-extended
        /// from 16 bits. When R1's sign-extended low byte is zero or positive, the slot's signed
        /// byte at offset 10 must also equal it. A negative value matches any byte.
        /// </summary>
        public static void GroundEffect_Cancel(RecompContext ctx) {
            uint temp_r14 = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 3, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint temp_sp;
            temp_sp = ctx.R13;
            ctx.R13 = temp_sp - 0x14;
            Memory.Write32(temp_sp - 0x14, ctx.R4);
            Memory.Write32(temp_sp - 0x10, ctx.R5);
            Memory.Write32(temp_sp - 0xC, ctx.R6);
            Memory.Write32(temp_sp - 0x8, ctx.R7);
            Memory.Write32(temp_sp - 0x4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_sp - 0x14, 5);
            ctx.R13 = temp_sp - 0x14;
            // Thumb push cannot name R8, so R8 is copied to R7 and pushed on its own. It is popped
            // first in the epilogue.
            ctx.R7 = ctx.R8;
            temp_sp = ctx.R13;
            Memory.Write32(temp_sp - 0x4, ctx.R7);
            ctx.R13 = temp_sp - 0x4;
            ctx.R0 = ctx.R0 << 16;
            ctx.R7 = (uint)((int)ctx.R0 >> 16);
            ctx.R1 = ctx.R1 << 24;
            ctx.R5 = (uint)((int)ctx.R1 >> 24);
            // Log receives R0 = 0, R1 = 0x08118640 and R2 = the narrowed R0.
            ctx.R1 = 0x08118640;
            ctx.R0 = 0U;
            {
            uint rDelta = ctx.R7 - 0;
            ctx.Z = rDelta == 0;
            ctx.N = ((int)rDelta < 0);
            ctx.C = rDelta < ctx.R7;
            ctx.V = (int)((ctx.R7 ^ rDelta) & rDelta) < 0;
            }
            ctx.R2 = ctx.R7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080ACCB1;
            Funcs.Log(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080ACCB0)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
            ctx.R1 = 0U;
            ctx.R0 = 0x3001B8C; // gGroundEffects
            ctx.R4 = Loads.Word(ctx.R0, 0x42404240);
            ctx.R0 = 1U;
            ctx.R0 = 0 - ctx.R0;
            // R8 keeps -1, the free-slot marker, across the GroundEffect_Delete calls.
            ctx.R8 = ctx.R0;
            ctx.R6 = 0x80U;
            // Same slot walk as DeleteGroundEffects. R1 is the slot index, R6's upper halfword
            // holds the next index and R4 points at the slot.
            ctx.R6 <<= 9;
L_080813EE:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            ctx.R2 = 6U;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0xD00CD00C);
            {
            uint rDelta = ctx.R0 - ctx.R8;
            ctx.Z = rDelta == 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08081454;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R2 = 8U;
            // Second filter: the slot's signed halfword at offset 8 must equal R7, or the slot is
            // skipped.
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0xD108D108);
            {
            uint rDelta = ctx.R0 - ctx.R7;
            ctx.Z = rDelta == 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08081454;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
            uint rDelta = ctx.R5 - 0;
            ctx.N = ((int)rDelta < 0);
            ctx.V = (int)((ctx.R5 ^ 0) & (ctx.R5 ^ rDelta)) < 0;
            }
            // Signed test of R5 against 0. A negative R5 skips the offset-10 check, so R5 = -1
            // deletes every slot that matches on offset 8 alone. R5 = 2 also requires byte 10 to
            // be 2.
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = 10U;
                ctx.R0 = (uint)(sbyte)Memory.Read8(ctx.R4 + ctx.R0, 0xD102D102);
                {
                uint rDelta = ctx.R0 - ctx.R5;
                ctx.Z = rDelta == 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_08081454;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
            uint rDelta = ctx.R1 - 0;
            ctx.Z = rDelta == 0;
            ctx.N = ((int)rDelta < 0);
            ctx.C = rDelta < ctx.R1;
            ctx.V = (int)((ctx.R1 ^ rDelta) & rDelta) < 0;
            }
            ctx.R0 = ctx.R1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080ACCE3;
            Funcs.GroundEffect_Delete(ctx);
            // As in the other calls, an unwind that cannot resume here ends the method with its
            // frame still pushed.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080ACCE2)) { return; }
L_08081454:
            Scheduler.Cycles += CPUTiming.ROMFetch(10, 0, 0, 0, 0);
            ctx.R0 = ctx.R6;
            ctx.R1 = 0x80U;
            ctx.R1 <<= 9;
            ctx.R6 += ctx.R1;
            ctx.R1 = (uint)((int)ctx.R0 >> 16);
            ctx.R2 = 0xE2U;
            ctx.R2 <<= 1;
            ctx.R4 += ctx.R2;
            {
            uint rDelta = ctx.R1 - 15;
            ctx.Z = rDelta == 0;
            ctx.N = ((int)rDelta < 0);
            ctx.C = ctx.R1 >= 15;
            ctx.V = (int)((ctx.R1 ^ 15) & (ctx.R1 ^ rDelta)) < 0;
            }
            // Loops while the index is <= 15, covering the same 16 slots as DeleteGroundEffects.
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080813EE;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            temp_sp = ctx.R13;
            // Pops the saved R8 first because it was pushed last, then restores it through R3.
            ctx.R3 = Memory.Read32(temp_sp, 0xBCF0BCF0);
            ctx.R13 = temp_sp + 4;
            ctx.R8 = ctx.R3;
            temp_sp = ctx.R13;
            ctx.R4 = Memory.Read32(temp_sp, 0x47004700);
            ctx.R5 = Memory.Read32(temp_sp + 0x4, 0x47004700);
            ctx.R6 = Memory.Read32(temp_sp + 0x8, 0x47004700);
            ctx.R7 = Memory.Read32(temp_sp + 0xC, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_sp, 4);
            ctx.R13 = temp_sp + 16;
            temp_sp = ctx.R13;
            ctx.R0 = Memory.Read32(temp_sp, 0x86408640);
            ctx.R13 = temp_sp + 4;
            uint tmp = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp, (tmp & 1) != 0);
            if ((tmp & 0xFFFFFFFE) != temp_r14) {
                // A target inside the 110-byte window from 0x080ACC9A throws a JumpError. Other
                // targets, except the entry return address, go through IndirectJump.
                if ((tmp & 0xFFFFFFFE) - 0x080ACC9A < 110) {
                    throw Recomp.JumpError("GroundEffect_Cancel", 0x080ACCFE, tmp);
                }
                Recomp.IndirectJump(ctx, tmp);
            }
        }
        
    }
}
