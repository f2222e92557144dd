/*
 * Three routines run on the emulated CPU state in RecompContext. Each takes arguments from R0–R3
 * and from the emulated stack at R13, pushes the higher registers it changes together with the
 * entry R14, calls other Funcs routines, and then restores those registers. Time is tracked by
 * adding fetch costs to Scheduler.Cycles block by block, and Recomp.HandleEvents runs once the
 * count reaches Scheduler.NextEvent. Before every call, R14 is loaded with a resume address; after
 * the call, an active unwind that cannot resume there makes the method return at once. On exit the
 * popped return address either matches the entry R14, lies inside the method's own span and throws
 * Recomp.JumpError, or goes to Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Clamps R3 to 1..999 and writes the low byte of R2 into a destination record taken from
        /// the stack. It then runs sub_806E100 and the FP48_16 helpers on the clamped value, stores
        /// the resulting word at the destination's offset 0, and stores R8's value at offset 4.
        /// </summary>
        public static void sub_806F2BC(RecompContext ctx) {
            uint temp_LR = ctx.R14;
            // Bit 0 is cleared so the final comparison with the popped return address ignores the
            // low bit.
            uint temp_lr_to_return = temp_LR & ~1U;
            // Cycles for the first block are charged before any register changes, so a due event
            // is handled with the entry state intact.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var temp_sp = ctx.R13;
            // The 20-byte push stores R4–R7 from the lowest address upward and the entry R14 last,
            // at offset 16; the epilogue pops in the same order.
            var temp_sp_2 = temp_sp - 20U;
            Memory.Write32(temp_sp_2, ctx.R4);
            Memory.Write32((temp_sp_2 + 4U), ctx.R5);
            Memory.Write32((temp_sp_2 + 8U), ctx.R6);
            Memory.Write32((temp_sp_2 + 12U), ctx.R7);
            Memory.Write32((temp_sp_2 + 16U), temp_LR);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_sp_2, 5);
            ctx.R13 = ctx.R13 - 20U;
            // R8 is saved through R7 into its own 4-byte slot below the first block, and it is
            // restored through R3 at exit.
            ctx.R7 = ctx.R8;
            ctx.R13 = ctx.R13 - 4U;
            Memory.Write32(ctx.R13 + 0U, ctx.R7);
            // The 20 reserved bytes hold the outgoing stack word at SP+0, a buffer at SP+4 that
            // sub_806E100 receives, and the slot at SP+12 used by the fixed-point calls.
            ctx.R13 = ctx.R13 - 20U;
            ctx.R5 = ctx.R0;
            ctx.R12 = ctx.R1;
            // 20 + 4 + 20 = 44 bytes were pushed or reserved, so SP+44 is the word the caller left
            // at its own stack pointer; R7 uses it as the destination address.
            ctx.R7 = Loads.Word(ctx.R13 + 44U, 236195348U);
            // Shifting left and then right by 24 keeps only the low byte: 0x1234 becomes 0x34.
            ctx.R2 = ctx.R2 << 24;
            ctx.R4 = ctx.R2 >> 24;
            ctx.R6 = ctx.R3;
            // Comparing with zero sets up a signed test: the branch keeps R6 only when Z is clear
            // and N equals V, meaning R6 > 0. So 7 stays 7, while 0 or -5 become 1.
            uint temp_result = ctx.R6 - 0U;
            ctx.N = ((int)(temp_result) < 0);
            ctx.Z = (temp_result == 0);
            ctx.V = (int)(((ctx.R6 ^ 0U) & (ctx.R6 ^ temp_result)) & 0x80000000) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R6 = 1;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            ctx.R0 = 999;
            temp_result = ctx.R6 - ctx.R0;
            ctx.N = ((int)(temp_result) < 0);
            ctx.Z = (temp_result == 0);
            ctx.V = (int)(((ctx.R6 ^ ctx.R0) & (ctx.R6 ^ temp_result)) & 0x80000000) < 0;
            // Z set or N differing from V means R6 <= 999 as a signed value, so R6 is kept;
            // otherwise it becomes 999, and 1500 turns into 999. With the earlier test, R6 now
            // lies in 1..999.
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R6 = ctx.R0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 1, 0);
            ctx.R0 = 0;
            // R8 is cleared here, and its value is what ends up at the destination's offset 4.
            ctx.R8 = ctx.R0;
            // The byte is stored into the destination at offset 12 before sub_806E100 runs.
            Memory.Write8((ctx.R7 + 12U), (byte)(ctx.R4));
            // sub_806E100 receives the destination as its stack argument, the SP+4 buffer in R0,
            // the entry R0 and R1 in R1 and R2, and the byte in R3.
            Memory.Write32((ctx.R13 + 0U), ctx.R7);
            ctx.R0 = ctx.R13 + 4U;
            ctx.R1 = ctx.R5;
            ctx.R2 = ctx.R12;
            temp_result = ctx.R4 + 0U;
            ctx.N = ((int)(temp_result) < 0);
            ctx.Z = (temp_result == 0);
            ctx.C = (temp_result < ctx.R4);
            ctx.V = (int)(((ctx.R4 ^ 0U) & (ctx.R4 ^ temp_result)) & 0x80000000) < 0;
            ctx.R3 = temp_result;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The resume address tried after the call is this value with bit 0 cleared: 134673139
            // gives 134673138.
            ctx.R14 = 134673139;
            Funcs.sub_806E100(ctx);
            // During an unwind that cannot resume here, the method returns without restoring
            // registers or popping its frame, so the unwind keeps going up.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134673138)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // SP+12 is filled by FP48_16_FromS32 from the clamped R6. The same address is passed
            // again through R4 to the next two calls.
            ctx.R4 = ctx.R13 + 12U;
            ctx.R0 = ctx.R4;
            temp_result = ctx.R6 + 0U;
            ctx.N = ((int)(temp_result) < 0);
            ctx.Z = (temp_result == 0);
            ctx.C = (temp_result < ctx.R6);
            ctx.V = (int)(((ctx.R6 ^ 0U) & (ctx.R6 ^ temp_result)) & 0x80000000) < 0;
            ctx.R1 = temp_result;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134673149;
            Funcs.FP48_16_FromS32(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134673148)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // F48_16_SMul gets SP+12 in both R0 and R1, and the SP+4 buffer filled by sub_806E100
            // in R2.
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R4 + 0U;
            ctx.N = ((int)(ctx.R0) < 0);
            ctx.Z = (ctx.R0 == 0);
            ctx.C = (ctx.R0 < ctx.R4);
            ctx.V = (int)(((ctx.R4 ^ 0U) & (ctx.R4 ^ ctx.R0)) & 0x80000000) < 0;
            ctx.R1 = ctx.R0;
            ctx.R2 = ctx.R13 + 4U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134673159;
            Funcs.F48_16_SMul(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134673158)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R4 + 0U;
            ctx.N = ((int)(ctx.R0) < 0);
            ctx.Z = (ctx.R0 == 0);
            ctx.C = (ctx.R0 < ctx.R4);
            ctx.V = (int)(((ctx.R4 ^ 0U) & (ctx.R4 ^ ctx.R0)) & 0x80000000) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134673165;
            // FP48_16_ToS32 receives only SP+12, and the word it leaves in R0 is what gets stored
            // at the destination.
            Funcs.FP48_16_ToS32(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134673164)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 2, 4, 1, 2);
            Memory.Write32(ctx.R7, ctx.R0);
            ctx.R0 = ctx.R8;
            Memory.Write32((ctx.R7 + 4U), ctx.R0);
            // The frame is released in the reverse order of setup: the 20 reserved bytes, then the
            // R8 slot read through R3, then R4–R7, then the return address popped into R0.
            ctx.R13 = ctx.R13 + 20U;
            ctx.R3 = Memory.Read32(ctx.R13 + 0U, 3169893616U);
            ctx.R13 = ctx.R13 + 4U;
            ctx.R8 = ctx.R3;
            ctx.R4 = Memory.Read32(ctx.R13 + 0U, 1191200512U);
            ctx.R5 = Memory.Read32(ctx.R13 + 4U, 1191200512U);
            ctx.R6 = Memory.Read32(ctx.R13 + 8U, 1191200512U);
            ctx.R7 = Memory.Read32(ctx.R13 + 12U, 1191200512U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 = ctx.R13 + 16U;
            ctx.R0 = Memory.Read32(ctx.R13 + 0U, 0U);
            ctx.R13 = ctx.R13 + 4U;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, ((ctx.R0 & 1U) != 0));
            // The usual case is a popped address equal to the entry R14, apart from bit 0, which
            // ends in a plain return.
            if((ctx.R0 & ~1U) == temp_lr_to_return) return;
            // A target inside the 102-byte span that starts at the given base raises JumpError and
            // is not dispatched; any other target goes to IndirectJump.
            if((ctx.R0 & ~1U) >= (134673086 & ~1U) && (ctx.R0 & ~1U) < ((134673086 & ~1U) + 102)) throw Recomp.JumpError("sub_806F2BC", 134673180U, ctx.R0);
            Recomp.IndirectJump(ctx, ctx.R0);
        }

        /// <summary>
        /// Sign-extends the low halfword of R3 and prepares a 116-byte buffer at SP+16 with
        /// sub_80457DC. It then builds a 16-byte block and calls HandleDealingDamage_Async with the
        /// buffer, the entry R0, the block and zero.
        /// </summary>
        public static void DealDamageToEntity_Async(RecompContext ctx) {
            uint temp_LR = ctx.R14;
            uint temp_lr_to_return = temp_LR & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var temp_sp = ctx.R13;
            var temp_sp_2 = temp_sp - 16U;
            Memory.Write32(temp_sp_2, ctx.R4);
            Memory.Write32((temp_sp_2 + 4U), ctx.R5);
            Memory.Write32((temp_sp_2 + 8U), ctx.R6);
            Memory.Write32((temp_sp_2 + 12U), temp_LR);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_sp_2, 4);
            ctx.R13 = ctx.R13 - 16U;
            ctx.R6 = ctx.R8;
            ctx.R13 = ctx.R13 - 4U;
            Memory.Write32(ctx.R13 + 0U, ctx.R6);
            // The 148-byte frame holds four outgoing stack words at SP+0..12, the buffer from
            // SP+16 up to SP+132, and the 16-byte block at SP+132.
            ctx.R13 = ctx.R13 - 148U;
            ctx.R8 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R0 = ctx.R2 + 0U;
            ctx.V = (int)(((ctx.R2 ^ ctx.R0) & (0U ^ ctx.R0)) & 0x80000000) < 0;
            ctx.R6 = ctx.R0;
            // Shifting left 16 and then arithmetic right 16 sign-extends the low halfword:
            // 0x0001FFFF becomes 0xFFFFFFFF (-1), while 0x7FFF stays 32767.
            ctx.R4 = ctx.R3 << 16;
            ctx.R0 = (uint)((int)ctx.R4 >> 16);
            ctx.N = ((int)(ctx.R0) < 0);
            ctx.Z = (ctx.R0 == 0);
            ctx.C = (ctx.R4 & 0x8000) != 0;
            ctx.R4 = ctx.R0;
            ctx.R0 = ctx.R13 + 16U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134673213;
            Funcs.sub_80457DC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134673212)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 3, 3, 8, 0);
            // Block layout: offset 0 is the entry R1, offset 4 the entry R2, offset 8 the word 2,
            // and offsets 12–15 zero bytes. sub_806F370_Async builds a block with the same shape.
            ctx.R2 = ctx.R13 + 132U;
            Memory.Write32((ctx.R13 + 132U), ctx.R5);
            ctx.R0 = 2;
            Memory.Write32((ctx.R2 + 8U), ctx.R0);
            ctx.R0 = 0;
            Memory.Write8((ctx.R2 + 12U), (byte)(ctx.R0));
            Memory.Write32((ctx.R2 + 4U), ctx.R6);
            Memory.Write8((ctx.R2 + 13U), (byte)(ctx.R0));
            Memory.Write8((ctx.R2 + 14U), (byte)(ctx.R0));
            Memory.Write8((ctx.R2 + 15U), (byte)(ctx.R0));
            // The outgoing stack words are 0, the sign-extended halfword, 0 and 0.
            Memory.Write32((ctx.R13 + 0U), ctx.R0);
            Memory.Write32((ctx.R13 + 4U), ctx.R4);
            Memory.Write32((ctx.R13 + 8U), ctx.R0);
            Memory.Write32((ctx.R13 + 12U), ctx.R0);
            // R2 still holds the block address set before the block was filled, so the callee gets
            // buffer, entry R0, block and R3 = 0.
            ctx.R0 = ctx.R13 + 16U;
            ctx.R1 = ctx.R8;
            uint temp_result = 0U;
            ctx.N = ((int)(temp_result) < 0);
            ctx.Z = (temp_result == 0);
            ctx.R3 = temp_result;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134673251;
            Funcs.HandleDealingDamage_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134673250)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // The epilogue has the same shape as in sub_806F2BC, but only R4–R6 are restored after
            // R8.
            ctx.R13 = ctx.R13 + 148U;
            ctx.R3 = Memory.Read32(ctx.R13 + 0U, 3161504880U);
            ctx.R13 = ctx.R13 + 4U;
            ctx.R8 = ctx.R3;
            ctx.R4 = Memory.Read32(ctx.R13 + 0U, 1191200512U);
            ctx.R5 = Memory.Read32(ctx.R13 + 4U, 1191200512U);
            ctx.R6 = Memory.Read32(ctx.R13 + 8U, 1191200512U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            ctx.R13 = ctx.R13 + 12U;
            ctx.R0 = Memory.Read32(ctx.R13 + 0U, 0U);
            ctx.R13 = ctx.R13 + 4U;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, ((ctx.R0 & 1U) != 0));
            if((ctx.R0 & ~1U) == temp_lr_to_return) return;
            // The method's own span here is 72 bytes from the base.
            if((ctx.R0 & ~1U) >= (134673190 & ~1U) && (ctx.R0 & ~1U) < ((134673190 & ~1U) + 72)) throw Recomp.JumpError("DealDamageToEntity_Async", 134673260U, ctx.R0);
            Recomp.IndirectJump(ctx, ctx.R0);
        }

        /// <summary>
        /// Builds a 16-byte block at SP+16 and calls HandleDealingDamage_Async with it. Offset 0
        /// can be cleared through a two-step table lookup and AbilityIsActive, and byte 15 is set
        /// to 1 exactly when offset 0 is zero. After the call, byte 15 is copied out through a
        /// caller-supplied pointer.
        /// </summary>
        public static void sub_806F370_Async(RecompContext ctx) {
            uint temp_LR = ctx.R14;
            uint temp_lr_to_return = temp_LR & ~1U;
            uint temp_result;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(13, 4, 5, 5, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var temp_sp = ctx.R13;
            var temp_sp_2 = temp_sp - 20U;
            Memory.Write32(temp_sp_2, ctx.R4);
            Memory.Write32((temp_sp_2 + 4U), ctx.R5);
            Memory.Write32((temp_sp_2 + 8U), ctx.R6);
            Memory.Write32((temp_sp_2 + 12U), ctx.R7);
            Memory.Write32((temp_sp_2 + 16U), temp_LR);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_sp_2, 5);
            ctx.R13 = ctx.R13 - 20U;
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            ctx.R13 = ctx.R13 - 12U;
            Memory.Write32((ctx.R13 + 0U), ctx.R5);
            Memory.Write32((ctx.R13 + 4U), ctx.R6);
            Memory.Write32((ctx.R13 + 8U), ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            // 20 + 12 + 44 = 76 bytes lie below the caller's stack words. SP+76 holds the output
            // pointer, +80 a byte, +84 a halfword, and +88 the word for the block's offset 4; the
            // words at +92 and +96 are forwarded.
            ctx.R13 = ctx.R13 - 44U;
            ctx.R10 = ctx.R0;
            ctx.R7 = ctx.R1;
            ctx.R9 = ctx.R3;
            ctx.R0 = Loads.Word(ctx.R13 + 80U, 2601949974U);
            ctx.R1 = Loads.Word(ctx.R13 + 84U, 100664832U);
            ctx.R3 = Loads.Word(ctx.R13 + 88U, 235146756U);
            // R4 keeps the low byte of the +80 word, and R8 the sign-extended low halfword of the
            // +84 word.
            ctx.R0 = ctx.R0 << 24;
            ctx.R4 = ctx.R0 >> 24;
            ctx.R1 = ctx.R1 << 16;
            ctx.R1 = (uint)((int)ctx.R1 >> 16);
            ctx.R8 = ctx.R1;
            ctx.R5 = ctx.R2;
            ctx.R0 = 2;
            // Block offset 8 gets 2 and offset 4 the caller's +88 word; offset 12 gets the byte,
            // 13 and 14 get zero, and 0 and 15 are filled later.
            Memory.Write32(ctx.R13 + 24U, ctx.R0);
            Memory.Write32(ctx.R13 + 20U, ctx.R3);
            ctx.R0 = ctx.R13 + 16U;
            ctx.R1 = 0;
            Memory.Write8((ctx.R0 + 12U), (byte)(ctx.R4));
            Memory.Write8((ctx.R0 + 13U), (byte)(ctx.R1));
            Memory.Write8((ctx.R0 + 14U), (byte)(ctx.R1));
            // A zero byte skips both lookups and the ability check, so R5 keeps the entry R2.
            ctx.Z = (ctx.R4 == 0);
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 2, 2, 1, 2);
                // R1 becomes the word at R7+112 plus 92, the base of two byte indices. R3 = R4 × 9
                // × 4 = R4 × 36, so a byte of 3 gives 108.
                ctx.R1 = Loads.Word(ctx.R7 + 112U, 14680288U);
                ctx.R2 = 0;
                ctx.R0 = ctx.R4 << 3;
                ctx.R3 = ctx.R13;
                ctx.R3 = ctx.R3 + 32U;
                // SP+40 holds a pointer to SP+32, a two-word array the loop fills and the later
                // lookup reads back.
                Memory.Write32(ctx.R13 + 40U, ctx.R3);
                ctx.R6 = 135221804;
                ctx.R12 = ctx.R6;
                ctx.R1 = ctx.R1 + 92U;
                ctx.R0 = ctx.R0 + ctx.R4;
                ctx.R3 = ctx.R0 << 2;
                ctx.R4 = Loads.Word(ctx.R13 + 40U, 2013296640U);
                // The loop runs exactly twice. After the first pass R2 is 1 and 1 − 1 = 0 fails
                // the signed greater-than exit; after the second, 2 − 1 = 1 exits. Each pass loads
                // the signed halfword at table + R3 + 2 × index byte into SP+32, then SP+36.
                while (true) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 0, 2, 1, 2);
                    // Events are checked on every pass as well as at entry.
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = ctx.R1 + ctx.R2;
                    ctx.R0 = Memory.Read8(ctx.R0, 415242432U);
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R0 = ctx.R0 + ctx.R3;
                    ctx.R0 = ctx.R0 + ctx.R12;
                    ctx.R6 = 0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R6, 838939137U);
                    Memory.Write32(ctx.R4, ctx.R0);
                    ctx.R4 = ctx.R4 + 4U;
                    ctx.R2 = ctx.R2 + 1U;
                    temp_result = ctx.R2 - 1U;
                    ctx.N = ((int)(temp_result) < 0);
                    ctx.Z = (temp_result == 0);
                    ctx.V = (int)(((ctx.R2 ^ 1U) & (ctx.R2 ^ temp_result)) & 0x80000000) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R7 + 0U;
                ctx.C = (ctx.R0 < ctx.R7);
                ctx.V = (int)(((ctx.R7 ^ 0U) & (ctx.R7 ^ ctx.R0)) & 0x80000000) < 0;
                // AbilityIsActive is called with the entry R1 in R0 and 53 in R1.
                ctx.R1 = 53;
                ctx.N = ((int)(ctx.R1) < 0);
                ctx.Z = (ctx.R1 == 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134673375;
                Funcs.AbilityIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134673374)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result counts: after the shift by 24, zero means the
                // second lookup is skipped.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = (ctx.R0 == 0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 1, 3, 2, 3);
                    ctx.R2 = 135222452;
                    // The second lookup reads the word at the second table + first × 16 + second ×
                    // 4, so values 2 and 1 give offset 36. Any word other than 3 clears R5.
                    ctx.R1 = Loads.Word(ctx.R13 + 40U, 8388736U);
                    ctx.R0 = Loads.Word(ctx.R1 + 4U, 2567477512U);
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = Loads.Word(ctx.R13 + 32U, 406853696U);
                    ctx.R1 = ctx.R1 << 4;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = Loads.Word(ctx.R0, 3489714176U);
                    temp_result = ctx.R0 - 3U;
                    ctx.Z = (temp_result == 0);
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = 0;
                    }
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            // Offset 0 takes R5, and byte 15 becomes 0 when R5 is nonzero or 1 when it is zero.
            Memory.Write32((ctx.R13 + 16U), ctx.R5);
            ctx.Z = (ctx.R5 == 0);
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R1 = ctx.R13 + 16U;
                ctx.R0 = 0;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = ctx.R13 + 16U;
                ctx.R0 = 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 3, 3, 4, 0);
            Memory.Write8((ctx.R1 + 15U), (byte)(ctx.R0));
            // The outgoing stack words are the entry R3, the sign-extended halfword, and the
            // caller's +92 and +96 words.
            ctx.R3 = ctx.R9;
            Memory.Write32((ctx.R13 + 0U), ctx.R3);
            ctx.R6 = ctx.R8;
            Memory.Write32((ctx.R13 + 4U), ctx.R6);
            ctx.R0 = Loads.Word(ctx.R13 + 92U, 2551748632U);
            Memory.Write32((ctx.R13 + 8U), ctx.R0);
            ctx.R0 = Loads.Word(ctx.R13 + 96U, 1179666000U);
            Memory.Write32((ctx.R13 + 12U), ctx.R0);
            // HandleDealingDamage_Async gets the entry R0 and R1, the block in R2, and zero in R3.
            ctx.R0 = ctx.R10;
            temp_result = ctx.R7 + 0U;
            ctx.C = (temp_result < ctx.R7);
            ctx.V = (int)(((ctx.R7 ^ 0U) & (ctx.R7 ^ temp_result)) & 0x80000000) < 0;
            ctx.R1 = temp_result;
            ctx.R2 = ctx.R13 + 16U;
            temp_result = 0U;
            ctx.N = ((int)(temp_result) < 0);
            ctx.Z = (temp_result == 0);
            ctx.R3 = temp_result;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134673459;
            Funcs.HandleDealingDamage_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134673458)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // A zero word at SP+76 skips the copy. Otherwise byte 15 is read again after the call
            // and stored at that address, so it reflects the block as it stood after
            // HandleDealingDamage_Async.
            ctx.R0 = Loads.Word(ctx.R13 + 76U, 3489910787U);
            temp_result = ctx.R0 - 0U;
            ctx.N = ((int)(temp_result) < 0);
            ctx.Z = (temp_result == 0);
            ctx.C = (ctx.R0 >= 0U);
            ctx.V = (int)(((ctx.R0 ^ 0U) & (ctx.R0 ^ temp_result)) & 0x80000000) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 0, 2, 1);
                ctx.R0 = ctx.R13 + 16U;
                ctx.R0 = Memory.Read8((ctx.R0 + 15U), 1879601160U);
                ctx.R1 = Loads.Word(ctx.R13 + 76U, 2953555979U);
                Memory.Write8(ctx.R1, (byte)(ctx.R0));
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // R8–R10 come back through R3–R5 before R4–R7 are popped, because the reverse order
            // would overwrite them.
            ctx.R13 = ctx.R13 + 44U;
            ctx.R3 = Memory.Read32(ctx.R13 + 0U, 1184974497U);
            ctx.R4 = Memory.Read32(ctx.R13 + 4U, 1184974497U);
            ctx.R5 = Memory.Read32(ctx.R13 + 8U, 1184974497U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            ctx.R13 = ctx.R13 + 12U;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            ctx.R4 = Memory.Read32(ctx.R13 + 0U, 1191200512U);
            ctx.R5 = Memory.Read32(ctx.R13 + 4U, 1191200512U);
            ctx.R6 = Memory.Read32(ctx.R13 + 8U, 1191200512U);
            ctx.R7 = Memory.Read32(ctx.R13 + 12U, 1191200512U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 = ctx.R13 + 16U;
            ctx.R0 = Memory.Read32(ctx.R13 + 0U, 3044062576U);
            ctx.R13 = ctx.R13 + 4U;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, ((ctx.R0 & 1U) != 0));
            if((ctx.R0 & ~1U) == temp_lr_to_return) return;
            // The method's own span here is 222 bytes from the base.
            if((ctx.R0 & ~1U) >= (134673266 & ~1U) && (ctx.R0 & ~1U) < ((134673266 & ~1U) + 222)) throw Recomp.JumpError("sub_806F370_Async", 134673486U, ctx.R0);
            Recomp.IndirectJump(ctx, ctx.R0);
        }
    }
}
