/*
 * Writes one record field by field through a chain of Write* routines, using an emulated register
 * context: R0–R14 and the N, Z, C, V flags live in ctx, and memory goes through Memory and Loads.
 * The prologue saves R4–R10 and the link and reserves 660 bytes of locals. It then writes two
 * fixed bytes and asks EntityIsValid about the incoming R1. A valid result points R6 at the word
 * stored at offset 112 of that value; otherwise R6 points at a zeroed 520-byte buffer on the
 * stack, so both paths run the same long sequence of R6-relative field writes. Cycles are charged
 * to Scheduler throughout, and the epilogue restores the registers before returning or jumping
 * through Recomp.
 */
using AGBModern;
using LibRecomp;
using System;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// On entry R0 is the value handed on as the first argument of each Write* call, R1 is the
        /// value EntityIsValid checks, R13 is a stack pointer with 692 usable bytes below it, and
        /// R14 is the return link. On a normal exit R4–R10 and R13 are back at their entry values,
        /// R0 holds the popped link, and R1–R3 are clobbered.
        /// </summary>
        public static void WriteMonster(RecompContext ctx) {
            // Bit 0 of the link is masked off so the comparison with the popped address at the end
            // ignores it.
            uint returnTarget = ctx.R14 & 0xFFFFFFFEu;

            // adds rX, rY, #0
            uint AddsZero(uint value) {
                // Adding zero can neither carry nor overflow, so C and V are cleared. N copies bit
                // 31 and Z tests for zero; for example, 0x80000000 gives N true and Z false. The
                // value itself passes through unchanged.
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                ctx.C = false;
                ctx.V = false;
                return value;
            }

            // movs rX, #imm
            uint MovsImmediate(uint value) {
                // Unlike AddsZero, only N and Z are updated here; C and V keep whatever they held
                // before.
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                return value;
            }

            // Charges the branch fetch, puts the return address in R14 as the link, and runs the
            // target on the same ctx. It returns false only when Recomp is unwinding and
            // TryResumeAt rejects this return point, which is the address minus 1; that clears bit
            // 0 of the odd addresses passed here. Each caller then returns at once, skipping the
            // rest of this method, its epilogue included.
            bool Call(Action<RecompContext> target, uint returnAddress) {
                // The fetch cost is added before the target runs, so the callee sees a cycle count
                // that already includes the branch.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = returnAddress;
                target(ctx);
                return !Recomp.IsUnwinding || Recomp.TryResumeAt(returnAddress - 1u);
            }

            // The entry cost is charged first. If the count has reached NextEvent, pending events
            // run before any register or memory change.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(14, 5, 4, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and the link as five words, lowest address first: R4 goes to sp-20 and
            // R14 to sp-4.
            uint stackPointer = ctx.R13;
            uint frame = stackPointer - 20u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            // The SequentialSaving credit for the five-word burst is subtracted only after all the
            // stores are done.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = stackPointer - 20u;
            // R8–R10 are copied into R5–R7 so they can be pushed as a second three-word block. The
            // epilogue pops this block into R3–R5 and copies it back in the same order.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            stackPointer = ctx.R13;
            frame = stackPointer - 12u;
            Memory.Write32(frame, ctx.R5);
            Memory.Write32(frame + 4u, ctx.R6);
            Memory.Write32(frame + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = stackPointer - 12u;
            // 4294966636 is -660 in 32-bit two's complement, so the wrapping add lowers R13 by 660
            // bytes. Measured from the new R13, bytes 0–519 are a buffer, 520 holds the constant
            // 1, 524 holds the constant 0, and 528–656 hold a table of 33 field addresses.
            ctx.R4 = 4294966636u;
            ctx.R13 = ctx.R13 + ctx.R4;
            // R5 and R4 keep the two arguments across all later calls. R5 goes out as R0 to each
            // Write* call, and R4 is what EntityIsValid checks.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            // Stores a zero word at sp+524 and a one word at sp+520 (130 << 2 = 520). The
            // WriteBytes calls in the two branches copy from these words. R6 still holds 520 when
            // the zero branch passes it to memset as the length.
            ctx.R1 = 0u;
            ctx.R0 = ctx.R13 + 524u;
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R1 = 1u;
            ctx.R6 = 130u;
            ctx.R6 = ctx.R6 << 2;
            ctx.R2 = ctx.R13;
            ctx.R0 = ctx.R2 + ctx.R6;
            Memory.Write32(ctx.R0, ctx.R1);
            // Two fixed bytes, 170 and then 85, go out before anything else this method writes.
            ctx.R0 = AddsZero(ctx.R5);
            ctx.R1 = MovsImmediate(170u);
            if (!Call(Funcs.WriteU8, 134745657u)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = AddsZero(ctx.R5);
            ctx.R1 = MovsImmediate(85u);
            if (!Call(Funcs.WriteU8, 134745665u)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // EntityIsValid gets the incoming R1; the method looks only at its R0 result.
            ctx.R0 = AddsZero(ctx.R4);
            if (!Call(Funcs.EntityIsValid, 134745671u)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result counts. Shifting left by 24 drops bits 8–31, so a
            // result of 0x100 becomes 0 and takes the zero branch, just like a result of 0.
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0u;
            // Zero branch. memset clears 520 bytes at sp (R0 = sp, R1 = 0, R2 = 520), R6 is
            // pointed at that buffer, and five WriteBytes calls of sizes 1, 1, 1, 1 and 2 copy
            // from the zero word at sp+524. Because R6 = sp, every field this method later reads
            // from R6 lies in cleared memory. The highest one is the word at offset 508, which
            // ends at 512, inside the 520 cleared bytes.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R13;
                ctx.R1 = 0u;
                ctx.R2 = AddsZero(ctx.R6);
                if (!Call(Funcs.memset, 134745751u)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                // R4 is reused here as the address sp+524 of the zero word, so the argument it
                // held is no longer needed on this path.
                ctx.R6 = ctx.R13;
                ctx.R4 = ctx.R13 + 524u;
                ctx.R0 = ctx.R5;
                ctx.R1 = AddsZero(ctx.R4);
                ctx.R2 = MovsImmediate(1u);
                // R0 is reloaded from R5 before each WriteBytes call because the callee may change
                // R0; R1 and R2 are set again for the same reason.
                if (!Call(Funcs.WriteBytes, 134745765u)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.R1 = AddsZero(ctx.R4);
                ctx.R2 = MovsImmediate(1u);
                if (!Call(Funcs.WriteBytes, 134745775u)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.R1 = AddsZero(ctx.R4);
                ctx.R2 = MovsImmediate(1u);
                if (!Call(Funcs.WriteBytes, 134745785u)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.R1 = AddsZero(ctx.R4);
                ctx.R2 = MovsImmediate(1u);
                if (!Call(Funcs.WriteBytes, 134745795u)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.R1 = AddsZero(ctx.R4);
                ctx.R2 = MovsImmediate(2u);
                // The 2-byte copy matches the 2-byte copy from R4+38 on the other branch, so both
                // paths hand WriteBytes the same sequence of sizes.
                if (!Call(Funcs.WriteBytes, 134745805u)) return;
            } else {
                // Nonzero branch. R6 becomes the word at offset 112 of the R4 value. Five
                // WriteBytes calls then copy 1 byte from sp+520 (the constant 1), 1 byte each from
                // R4+4, R4+6 and R4+32, and 2 bytes from R4+38.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // From here on, R6 is the base for every field read in the shared code below.
                ctx.R6 = Loads.Word(ctx.R4 + 112u, 472390696u);
                ctx.R1 = ctx.R13 + 520u;
                ctx.R0 = AddsZero(ctx.R5);
                ctx.R2 = MovsImmediate(1u);
                if (!Call(Funcs.WriteBytes, 134745689u)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R1 = ctx.R4 + 4u;
                ctx.R0 = AddsZero(ctx.R5);
                ctx.R2 = MovsImmediate(1u);
                if (!Call(Funcs.WriteBytes, 134745699u)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R1 = ctx.R4 + 6u;
                ctx.R0 = AddsZero(ctx.R5);
                ctx.R2 = MovsImmediate(1u);
                if (!Call(Funcs.WriteBytes, 134745709u)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 32u;
                ctx.R0 = AddsZero(ctx.R5);
                ctx.R2 = MovsImmediate(1u);
                if (!Call(Funcs.WriteBytes, 134745721u)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 38u;
                ctx.R0 = AddsZero(ctx.R5);
                ctx.R2 = MovsImmediate(2u);
                if (!Call(Funcs.WriteBytes, 134745733u)) return;

                // Charges the branch that jumps over the zero path to reach the shared code.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Shared code. From here each field is read relative to R6 and handed to a typed
            // writer in R1, with R5 in R0. The order of these calls fixes the order in which the
            // fields reach the writers.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = Loads.Halfword(ctx.R6, 4026724354u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU16, 134745813u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = 4u;
            // The halfword at +4 goes out before the one at +2. Both are loaded as signed
            // halfwords for WriteMonsterID.
            ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 4026593280u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteMonsterID, 134745823u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R2 = 2u;
            ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 4026593280u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteMonsterID, 134745833u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // The bytes at offsets 6 and 7 go to WriteBool8, and the bytes at 8, 9 and 10 go to
            // WriteU8.
            ctx.R1 = Memory.Read8(ctx.R6 + 6u, 4026724354u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteBool8, 134745841u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = Memory.Read8(ctx.R6 + 7u, 4026724354u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteBool8, 134745849u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = Memory.Read8(ctx.R6 + 8u, 4026724354u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU8, 134745857u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = Memory.Read8(ctx.R6 + 9u, 4026724354u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU8, 134745865u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = Memory.Read8(ctx.R6 + 10u, 4026724354u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU8, 134745873u)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // WriteDungeonLocation receives the address R6+64 itself rather than a value loaded
            // from it.
            ctx.R1 = ctx.R6;
            ctx.R1 = ctx.R1 + 64u;
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteDungeonLocation, 134745883u)) return;

            // Signed halfwords at 12, 14, 16 and 18. The offset register alternates between R0 and
            // R2, and R0 is overwritten with R5 right after each load.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = 12u;
            ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 4026724354u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteS16, 134745893u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R2 = 14u;
            ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 4026724354u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteS16, 134745903u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = 16u;
            ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 4026724354u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteS16, 134745913u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R2 = 18u;
            ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 4026724354u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteS16, 134745923u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // The bytes at 20–23 go to WriteU8, then the word at 24 goes to WriteU32.
            ctx.R1 = Memory.Read8(ctx.R6 + 20u, 4026724354u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU8, 134745931u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = Memory.Read8(ctx.R6 + 21u, 4026724354u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU8, 134745939u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = Memory.Read8(ctx.R6 + 22u, 4026724354u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU8, 134745947u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = Memory.Read8(ctx.R6 + 23u, 4026724354u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU8, 134745955u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R6 + 24u, 4026724354u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU32, 134745963u)) return;

            // Seven signed halfwords at 28 through 40, in steps of 2, each go to WriteS16.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = 28u;
            ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 4026724354u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteS16, 134745973u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R2 = 30u;
            ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 4026724354u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteS16, 134745983u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = 32u;
            ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 4026724354u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteS16, 134745993u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R2 = 34u;
            ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 4026724354u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteS16, 134746003u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = 36u;
            ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 4026724354u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteS16, 134746013u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R2 = 38u;
            ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 4026724354u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteS16, 134746023u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = 40u;
            ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 4026724354u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteS16, 134746033u)) return;

            // The four words at 44, 48, 52 and 56 go to WriteF24_8.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R6 + 44u, 4026724354u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteF24_8, 134746041u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R6 + 48u, 4026724354u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteF24_8, 134746049u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R6 + 52u, 4026724354u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteF24_8, 134746057u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R6 + 56u, 4026724354u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteF24_8, 134746065u)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // WriteActionContainer gets the address R6+68.
            ctx.R1 = ctx.R6;
            ctx.R1 = ctx.R1 + 68u;
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteActionContainer, 134746075u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // The bytes at 92 and 93 go to WriteType, and those at 94 and 95 go to WriteAbility.
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 92u;
            ctx.R1 = Memory.Read8(ctx.R0, 4026593280u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteType, 134746087u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 93u;
            ctx.R1 = Memory.Read8(ctx.R0, 4026593280u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteType, 134746099u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 94u;
            ctx.R1 = Memory.Read8(ctx.R0, 4026593280u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteAbility, 134746111u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 95u;
            ctx.R1 = Memory.Read8(ctx.R0, 4026593280u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteAbility, 134746123u)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // WriteItem gets the address R6+96, and the byte at 100 then goes to
            // WriteMonsterUnk64.
            ctx.R1 = ctx.R6;
            ctx.R1 = ctx.R1 + 96u;
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteItem, 134746133u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 100u;
            ctx.R1 = Memory.Read8(ctx.R0, 4026593280u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteMonsterUnk64, 134746145u)) return;

            // Field pointers kept on the stack frame for the later writes
            Scheduler.Cycles += CPUTiming.ROMFetch(15, 33, 33, 0, 0);
            // R8, R9 and R10 take R6+120, R6+140 and R6+144. They are held until the WriteAITarget
            // and WriteIQSkills calls after the loop.
            ctx.R1 = 120u;
            ctx.R1 = ctx.R1 + ctx.R6;
            ctx.R8 = ctx.R1;
            ctx.R2 = 140u;
            ctx.R2 = ctx.R2 + ctx.R6;
            ctx.R9 = ctx.R2;
            ctx.R0 = 144u;
            ctx.R0 = ctx.R0 + ctx.R6;
            ctx.R10 = ctx.R0;
            // Three running pointers in R1, R2 and R0 step through the record, and each value is
            // stored to a table slot. R1 = R6+148 goes to 532, R2 = R6+60 to 528, and R0 = R6+152
            // to 536. Next, R1 + 8 = R6+156 goes to 540, R2 + 100 = R6+160 to 544, and R0 + 16 =
            // R6+168 to 552. This continues until R2 = R6+255 lands in 656. The slots are not
            // filled in address order: 640 receives R6+251 between the stores to 620 and 624.
            ctx.R1 = ctx.R6;
            ctx.R1 = ctx.R1 + 148u;
            Memory.Write32(ctx.R13 + 532u, ctx.R1);
            ctx.R2 = ctx.R6;
            ctx.R2 = ctx.R2 + 60u;
            Memory.Write32(ctx.R13 + 528u, ctx.R2);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 152u;
            Memory.Write32(ctx.R13 + 536u, ctx.R0);
            ctx.R1 = ctx.R1 + 8u;
            Memory.Write32(ctx.R13 + 540u, ctx.R1);
            ctx.R2 = ctx.R2 + 100u;
            Memory.Write32(ctx.R13 + 544u, ctx.R2);
            ctx.R0 = ctx.R0 + 16u;
            Memory.Write32(ctx.R13 + 552u, ctx.R0);
            ctx.R1 = ctx.R1 + 16u;
            Memory.Write32(ctx.R13 + 556u, ctx.R1);
            ctx.R2 = ctx.R2 + 16u;
            Memory.Write32(ctx.R13 + 560u, ctx.R2);
            ctx.R0 = ctx.R0 + 20u;
            Memory.Write32(ctx.R13 + 564u, ctx.R0);
            ctx.R1 = ctx.R1 + 20u;
            Memory.Write32(ctx.R13 + 568u, ctx.R1);
            ctx.R2 = ctx.R2 + 20u;
            Memory.Write32(ctx.R13 + 572u, ctx.R2);
            ctx.R0 = ctx.R0 + 12u;
            Memory.Write32(ctx.R13 + 576u, ctx.R0);
            ctx.R1 = ctx.R1 + 16u;
            Memory.Write32(ctx.R13 + 580u, ctx.R1);
            ctx.R2 = ctx.R2 + 24u;
            Memory.Write32(ctx.R13 + 584u, ctx.R2);
            ctx.R0 = ctx.R0 + 24u;
            Memory.Write32(ctx.R13 + 588u, ctx.R0);
            ctx.R1 = ctx.R1 + 20u;
            Memory.Write32(ctx.R13 + 592u, ctx.R1);
            ctx.R2 = ctx.R2 + 12u;
            Memory.Write32(ctx.R13 + 596u, ctx.R2);
            ctx.R0 = ctx.R0 + 12u;
            Memory.Write32(ctx.R13 + 600u, ctx.R0);
            ctx.R1 = ctx.R1 + 12u;
            Memory.Write32(ctx.R13 + 604u, ctx.R1);
            ctx.R2 = ctx.R2 + 9u;
            Memory.Write32(ctx.R13 + 608u, ctx.R2);
            ctx.R0 = ctx.R0 + 6u;
            Memory.Write32(ctx.R13 + 612u, ctx.R0);
            ctx.R1 = ctx.R1 + 3u;
            Memory.Write32(ctx.R13 + 616u, ctx.R1);
            ctx.R2 = ctx.R2 + 3u;
            Memory.Write32(ctx.R13 + 620u, ctx.R2);
            ctx.R0 = ctx.R0 + 9u;
            Memory.Write32(ctx.R13 + 640u, ctx.R0);
            ctx.R1 = ctx.R1 + 2u;
            Memory.Write32(ctx.R13 + 624u, ctx.R1);
            ctx.R2 = ctx.R2 + 2u;
            Memory.Write32(ctx.R13 + 628u, ctx.R2);
            ctx.R0 = ctx.R0 - 4u;
            Memory.Write32(ctx.R13 + 632u, ctx.R0);
            ctx.R1 = ctx.R1 + 5u;
            Memory.Write32(ctx.R13 + 636u, ctx.R1);
            ctx.R2 = ctx.R2 + 6u;
            Memory.Write32(ctx.R13 + 644u, ctx.R2);
            ctx.R0 = ctx.R0 + 6u;
            Memory.Write32(ctx.R13 + 648u, ctx.R0);
            ctx.R1 = ctx.R1 + 4u;
            Memory.Write32(ctx.R13 + 652u, ctx.R1);
            ctx.R2 = ctx.R2 + 3u;
            Memory.Write32(ctx.R13 + 656u, ctx.R2);
            // R0 stands at R6+253 here, so subtracting 89 leaves R6+164. That value is stored out
            // of sequence at slot 548, which the WriteMonsterBehavior step near the end reads.
            ctx.R0 = ctx.R0 - 89u;
            Memory.Write32(ctx.R13 + 548u, ctx.R0);
            // Loop setup: R4 walks from R6+104 in steps of 4, and R7 counts down from 3.
            ctx.R4 = ctx.R6;
            ctx.R4 = ctx.R4 + 104u;
            ctx.R7 = 3u;
            // The loop runs four times. After each decrement R7 goes 3→2→1→0→-1, and the loop
            // breaks on the first negative value, so WriteTilePos receives R6+104, 108, 112 and
            // 116. The event check at the top lets pending events run before each pass.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = ctx.R5;
                ctx.R1 = AddsZero(ctx.R4);
                if (!Call(Funcs.WriteTilePos, 134746315u)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 4u;
                ctx.R7 = ctx.R7 - 1u;
                // V is cleared, so N != V reduces to N alone, which is a signed R7 < 0 test.
                ctx.N = (int)ctx.R7 < 0;
                ctx.V = false;
                if (ctx.N != ctx.V) {
                    break;
                }
                // Charges the backward branch taken for the next pass.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // WriteAITarget gets R8 = R6+120, and the two WriteIQSkills calls get R9 = R6+140 and
            // then R10 = R6+144, all as addresses.
            ctx.R0 = AddsZero(ctx.R5);
            ctx.R1 = ctx.R8;
            if (!Call(Funcs.WriteAITarget, 134746331u)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = AddsZero(ctx.R5);
            ctx.R1 = ctx.R9;
            if (!Call(Funcs.WriteIQSkills, 134746339u)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = AddsZero(ctx.R5);
            ctx.R1 = ctx.R10;
            if (!Call(Funcs.WriteIQSkills, 134746347u)) return;

            // From here most steps reload a table slot. Scalar writers get the byte or word found
            // at the slot's address, while WriteHiddenPower and the status writers get the slot's
            // address itself. Slot 532 holds R6+148, so WriteTactic receives the byte at R6+148.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R2 = Loads.Word(ctx.R13 + 532u, 472390696u);
            ctx.R1 = Memory.Read8(ctx.R2, 4026593280u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteTactic, 134746357u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            ctx.R0 = AddsZero(ctx.R5);
            // Slot 528 holds R6+60, and that address, not a value read from it, goes to
            // WriteHiddenPower.
            ctx.R1 = Loads.Word(ctx.R13 + 528u, 4224646094u);
            if (!Call(Funcs.WriteHiddenPower, 134746365u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // Slots 536, 540 and 544 hold R6+152, 156 and 160, and the words at those addresses go
            // to WriteU32.
            ctx.R0 = Loads.Word(ctx.R13 + 536u, 472390696u);
            ctx.R1 = Loads.Word(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU32, 134746375u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R2 = Loads.Word(ctx.R13 + 540u, 472390696u);
            ctx.R1 = Loads.Word(ctx.R2, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU32, 134746385u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R13 + 544u, 472390696u);
            ctx.R1 = Loads.Word(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU32, 134746395u)) return;

            // The status writers get addresses: Sleep R6+168, Burn 172, Frozen 176, Cringe 188,
            // Bide 192, Reflect 196, Curse 200, LeechSeed 208, SureShot 220, LongToss 224,
            // Invisible 228, Blinker 232 and Muzzled 236.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            ctx.R0 = AddsZero(ctx.R5);
            ctx.R1 = Loads.Word(ctx.R13 + 552u, 4227857407u);
            if (!Call(Funcs.WriteSleepClassStatus, 134746403u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            ctx.R0 = AddsZero(ctx.R5);
            ctx.R1 = Loads.Word(ctx.R13 + 556u, 4228512777u);
            if (!Call(Funcs.WriteBurnClassStatus, 134746411u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            ctx.R0 = AddsZero(ctx.R5);
            ctx.R1 = Loads.Word(ctx.R13 + 560u, 4229692443u);
            if (!Call(Funcs.WriteFrozenClassStatus, 134746419u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            ctx.R0 = AddsZero(ctx.R5);
            ctx.R1 = Loads.Word(ctx.R13 + 564u, 4230872109u);
            if (!Call(Funcs.WriteCringeClassStatus, 134746427u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            ctx.R0 = AddsZero(ctx.R5);
            ctx.R1 = Loads.Word(ctx.R13 + 568u, 4231527479u);
            if (!Call(Funcs.WriteBideClassStatus, 134746435u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            ctx.R0 = AddsZero(ctx.R5);
            ctx.R1 = Loads.Word(ctx.R13 + 572u, 4232444997u);
            if (!Call(Funcs.WriteReflectClassStatus, 134746443u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            ctx.R0 = AddsZero(ctx.R5);
            ctx.R1 = Loads.Word(ctx.R13 + 576u, 4233100367u);
            if (!Call(Funcs.WriteCurseClassStatus, 134746451u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            ctx.R0 = AddsZero(ctx.R5);
            ctx.R1 = Loads.Word(ctx.R13 + 580u, 4234542181u);
            if (!Call(Funcs.WriteLeechSeedClassStatus, 134746459u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            ctx.R0 = AddsZero(ctx.R5);
            ctx.R1 = Loads.Word(ctx.R13 + 584u, 4235983995u);
            if (!Call(Funcs.WriteSureShotClassStatus, 134746467u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            ctx.R0 = AddsZero(ctx.R5);
            ctx.R1 = Loads.Word(ctx.R13 + 588u, 4236639365u);
            if (!Call(Funcs.WriteLongTossClassStatus, 134746475u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            ctx.R0 = AddsZero(ctx.R5);
            ctx.R1 = Loads.Word(ctx.R13 + 592u, 4236770439u);
            if (!Call(Funcs.WriteInvisibleClassStatus, 134746483u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            ctx.R0 = AddsZero(ctx.R5);
            ctx.R1 = Loads.Word(ctx.R13 + 596u, 4237425809u);
            if (!Call(Funcs.WriteBlinkerClassStatus, 134746491u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            ctx.R0 = AddsZero(ctx.R5);
            ctx.R1 = Loads.Word(ctx.R13 + 600u, 4238081179u);
            if (!Call(Funcs.WriteMuzzled, 134746499u)) return;

            // Slots 604–620 give the bytes at R6+240 to 244 to WriteBool8. Slot 640 (R6+251) then
            // goes to WriteU8, so the byte at 251 is written before those at 245–247.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R2 = Loads.Word(ctx.R13 + 604u, 472390696u);
            ctx.R1 = Memory.Read8(ctx.R2, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteBool8, 134746509u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R13 + 608u, 472390696u);
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteBool8, 134746519u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R2 = Loads.Word(ctx.R13 + 612u, 472390696u);
            ctx.R1 = Memory.Read8(ctx.R2, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteBool8, 134746529u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R13 + 616u, 472390696u);
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteBool8, 134746539u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R2 = Loads.Word(ctx.R13 + 620u, 472390696u);
            ctx.R1 = Memory.Read8(ctx.R2, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteBool8, 134746549u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R13 + 640u, 472390696u);
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU8, 134746559u)) return;

            // Slots 624–632 give the bytes at R6+245, 246 and 247 to WriteBool8. Slot 636 (R6+250)
            // goes to WriteU8, slot 644 (R6+252) to WriteBool8, slots 648 and 652 (R6+253 and 254)
            // to WriteU8, and slot 656 (R6+255) to WriteMonsterUnkFF.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R2 = Loads.Word(ctx.R13 + 624u, 472390696u);
            ctx.R1 = Memory.Read8(ctx.R2, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteBool8, 134746569u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R13 + 628u, 472390696u);
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteBool8, 134746579u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R2 = Loads.Word(ctx.R13 + 632u, 472390696u);
            ctx.R1 = Memory.Read8(ctx.R2, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteBool8, 134746589u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R13 + 636u, 472390696u);
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU8, 134746599u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R2 = Loads.Word(ctx.R13 + 644u, 472390696u);
            ctx.R1 = Memory.Read8(ctx.R2, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteBool8, 134746609u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R13 + 648u, 472390696u);
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU8, 134746619u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R2 = Loads.Word(ctx.R13 + 652u, 472390696u);
            ctx.R1 = Memory.Read8(ctx.R2, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU8, 134746629u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R13 + 656u, 472390696u);
            ctx.R1 = Memory.Read8(ctx.R0, 4026593280u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteMonsterUnkFF, 134746639u)) return;

            // Offsets above 255 are built by shifting. 128 << 1 = 256 gives the byte for
            // WriteDecoyAITracker, and 130 << 1 = 260 gives the word for WriteSpeedStage.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R1 = 128u;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R1 = Memory.Read8(ctx.R0, 4026593280u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteDecoyAITracker, 134746653u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R2 = 130u;
            ctx.R2 = ctx.R2 << 1;
            ctx.R0 = ctx.R6 + ctx.R2;
            ctx.R1 = Loads.Word(ctx.R0, 4026593280u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteSpeedStage, 134746667u)) return;

            // WriteSpeedCounters is called twice with a count of 5 in R2: first at R6+264 (132 <<
            // 1), then at R6+269, where 269 = 264 + 5.
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
            ctx.R0 = 132u;
            ctx.R0 = ctx.R0 << 1;
            ctx.R1 = ctx.R6 + ctx.R0;
            ctx.R0 = AddsZero(ctx.R5);
            ctx.R2 = MovsImmediate(5u);
            if (!Call(Funcs.WriteSpeedCounters, 134746681u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            ctx.R2 = 269u;
            ctx.R1 = ctx.R6 + ctx.R2;
            ctx.R0 = AddsZero(ctx.R5);
            ctx.R2 = MovsImmediate(5u);
            if (!Call(Funcs.WriteSpeedCounters, 134746693u)) return;

            // The bytes at 274 (137 << 1), 275 and 276 (138 << 1) go to WriteU8.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R1 = 137u;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU8, 134746707u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            ctx.R2 = 275u;
            ctx.R0 = ctx.R6 + ctx.R2;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU8, 134746719u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R1 = 138u;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU8, 134746733u)) return;

            // WriteMoves gets the address R6+280 (140 << 1). WriteBelly is then called on R6+316
            // and on R6+320.
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R2 = 140u;
            ctx.R2 = ctx.R2 << 1;
            ctx.R1 = ctx.R6 + ctx.R2;
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteMoves, 134746745u)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = 158u;
            ctx.R0 = ctx.R0 << 1;
            ctx.R1 = ctx.R6 + ctx.R0;
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteBelly, 134746757u)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R2 = 160u;
            ctx.R2 = ctx.R2 << 1;
            ctx.R1 = ctx.R6 + ctx.R2;
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteBelly, 134746769u)) return;

            // Bool bytes go out in the order 324, 325, 327, 326, 328, 329, 330, 331, 332, so 327
            // is written before 326.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R1 = 162u;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteBool8, 134746783u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            ctx.R2 = 325u;
            ctx.R0 = ctx.R6 + ctx.R2;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteBool8, 134746795u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            ctx.R1 = 327u;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteBool8, 134746807u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R2 = 163u;
            ctx.R2 = ctx.R2 << 1;
            ctx.R0 = ctx.R6 + ctx.R2;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteBool8, 134746821u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R1 = 164u;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteBool8, 134746835u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            ctx.R2 = 329u;
            ctx.R0 = ctx.R6 + ctx.R2;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteBool8, 134746847u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R1 = 165u;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteBool8, 134746861u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            ctx.R2 = 331u;
            ctx.R0 = ctx.R6 + ctx.R2;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteBool8, 134746873u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R1 = 166u;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteBool8, 134746887u)) return;

            // The halfwords at 334 and 336 go to WriteU16. Then 338 goes to WriteBool8, 339 to
            // WriteU8, and 340, 341 and 342 to WriteBool8.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R2 = 167u;
            ctx.R2 = ctx.R2 << 1;
            ctx.R0 = ctx.R6 + ctx.R2;
            ctx.R1 = Loads.Halfword(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU16, 134746901u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R1 = 168u;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R1 = Loads.Halfword(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU16, 134746915u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R2 = 169u;
            ctx.R2 = ctx.R2 << 1;
            ctx.R0 = ctx.R6 + ctx.R2;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteBool8, 134746929u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            ctx.R1 = 339u;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU8, 134746941u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R2 = 170u;
            ctx.R2 = ctx.R2 << 1;
            ctx.R0 = ctx.R6 + ctx.R2;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteBool8, 134746955u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            ctx.R1 = 341u;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteBool8, 134746967u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R2 = 171u;
            ctx.R2 = ctx.R2 << 1;
            ctx.R0 = ctx.R6 + ctx.R2;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteBool8, 134746981u)) return;

            // The bytes at 356 through 361 go to WriteU8 in ascending order; 178 << 1 = 356 and
            // 180 << 1 = 360.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R1 = 178u;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU8, 134746995u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            ctx.R2 = 357u;
            ctx.R0 = ctx.R6 + ctx.R2;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU8, 134747007u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R1 = 179u;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU8, 134747021u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            ctx.R2 = 359u;
            ctx.R0 = ctx.R6 + ctx.R2;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU8, 134747033u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R1 = 180u;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU8, 134747047u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            ctx.R2 = 361u;
            ctx.R0 = ctx.R6 + ctx.R2;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU8, 134747059u)) return;

            // WriteTilePos gets the address R6+364. The word at 372 then goes to WriteF24_8, and
            // the halfword at 376 to WriteU16.
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = 182u;
            ctx.R0 = ctx.R0 << 1;
            ctx.R1 = ctx.R6 + ctx.R0;
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteTilePos, 134747071u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R1 = 186u;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R1 = Loads.Word(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteF24_8, 134747085u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R2 = 188u;
            ctx.R2 = ctx.R2 << 1;
            ctx.R0 = ctx.R6 + ctx.R2;
            ctx.R1 = Loads.Halfword(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU16, 134747099u)) return;

            // 252 << 1 = 504 and 253 << 1 = 506 give signed halfwords for WriteS16; R2 = 0 only
            // fills the register-offset operand of the load. The word at 508 (254 << 1) then goes
            // to WriteU32.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            ctx.R1 = 252u;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R2 = 0u;
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteS16, 134747115u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            ctx.R1 = 253u;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R2 = 0u;
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteS16, 134747131u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R1 = 254u;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R1 = Loads.Word(ctx.R0, 4026658817u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteU32, 134747145u)) return;

            // Slot 548 holds R6+164, so WriteMonsterBehavior receives the byte there, the last
            // field written.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R2 = Loads.Word(ctx.R13 + 548u, 472390696u);
            ctx.R1 = Memory.Read8(ctx.R2, 4026593280u);
            ctx.R0 = AddsZero(ctx.R5);
            if (!Call(Funcs.WriteMonsterBehavior, 134747155u)) return;

            // 165 << 2 = 660 undoes the reservation made at entry. The flags follow a left shift
            // by 2: C takes bit 30 of 165, which is clear, and N and Z are both false for 660.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 0, 2, 1, 2);
            ctx.R3 = 165u;
            uint shifted = ctx.R3 << 2;
            ctx.N = (int)shifted < 0;
            ctx.Z = shifted == 0u;
            ctx.C = (ctx.R3 & 0x40000000u) != 0u;
            ctx.R3 = shifted;
            ctx.R13 = ctx.R13 + ctx.R3;

            // Pops the three words pushed from R5–R7 into R3–R5 and moves them to R8–R10,
            // restoring their entry values.
            stackPointer = ctx.R13;
            ctx.R3 = Memory.Read32(stackPointer, 1184974497u);
            ctx.R4 = Memory.Read32(stackPointer + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(stackPointer + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackPointer, 3);
            ctx.R13 = stackPointer + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;

            // Pops the R4–R7 saved at entry. R13 then sits 4 below its entry value, at the saved
            // link.
            stackPointer = ctx.R13;
            ctx.R4 = Memory.Read32(stackPointer, 1191200512u);
            ctx.R5 = Memory.Read32(stackPointer + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(stackPointer + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(stackPointer + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackPointer, 4);
            ctx.R13 = stackPointer + 16u;

            // The saved link is popped into R0 and used as the jump target, so R0 does not carry a
            // writer result back to the caller.
            stackPointer = ctx.R13;
            ctx.R0 = Memory.Read32(stackPointer, 0u);
            ctx.R13 = stackPointer + 4u;
            uint jumpTarget = ctx.R0;
            // Bit 0 of the target is passed to JumpCycles as a separate flag for timing.
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            // A target equal to the masked entry link means the caller's own C# frame continues,
            // so a plain return is enough.
            if ((jumpTarget & 0xFFFFFFFEu) != returnTarget) {
                // The unsigned subtraction folds both bounds into one test: a target below
                // 134745614 wraps to a huge value and fails. Only targets in [134745614, 134745614
                // + 1606) throw JumpError, which names this method and 134747172.
                if ((jumpTarget & 0xFFFFFFFEu) - 134745614u < 1606u) {
                    throw Recomp.JumpError("WriteMonster", 134747172u, jumpTarget);
                }
                // Any other target goes to Recomp.IndirectJump with the current ctx.
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
