/*
 * Reads or writes one script variable through a register context (R0 to R14 plus N, Z, C and V
 * flags), charging the cost of every step to Scheduler.Cycles. Both methods save R4, R5 and R14 on
 * the emulated stack, reserve 8 bytes of locals, and pass that area to GetScriptVarRef. After the
 * call they read a descriptor pointer from the first word and a data address from the second. A
 * selector halfword in the descriptor chooses, through a word table, which read or write path
 * runs. Every path ends at Restore, which pops the saved registers and then returns either to the
 * caller or through Recomp.IndirectJump.
 */
using System;

using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes a reference in R0, a signed 16-bit variable number in R1 and an unsigned 16-bit
        /// element index in R2, and leaves the element's value in R0. Bit and script-mode reads
        /// give 0 or 1, byte and halfword reads are widened to 32 bits, and any selector outside
        /// the accepted ranges yields 0.
        /// </summary>
        public static void GetScriptVarArrayValue(RecompContext ctx) {
            // Bit 0 only marks the instruction set, so it is cleared here to compare this value
            // with the popped return address at Restore.
            uint __savedLR = ctx.R14 & ~1u;
            // Charges the entry fetch first, so that events falling due are handled before any
            // register or memory changes.
            Scheduler.Cycles += CPUTiming.ROMFetch(10, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5 and R14 at SP+0, SP+4 and SP+8. Restore pops them in the same order,
            // so the push and the pop must change together.
            ctx.R13 = ctx.R13 - 12;
            AGBModern.Memory.Write32(ctx.R13 + 0, ctx.R4);
            AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R5);
            AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R14);
            // The three writes go to consecutive words, so the sequential-access saving is
            // refunded after they are charged.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            // These 8 local bytes are the output area. After GetScriptVarRef, [SP] holds the
            // descriptor pointer and [SP+4] holds the data address.
            ctx.R13 = ctx.R13 - 8;
            ctx.R3 = ctx.R0;
            // The shift left then arithmetic right keep only the low 16 bits of R1 and sign-extend
            // them. For example, 0x0001FFFF becomes 0xFFFFFFFF (-1).
            ctx.R1 = ctx.R1 << 16;
            ctx.R5 = (uint)(((int)ctx.R1) >> 16);
            // The logical shift back keeps the low 16 bits of the index with no sign, so
            // 0x0001FFFF becomes 0x0000FFFF.
            ctx.R2 = ctx.R2 << 16;
            ctx.R4 = ctx.R2 >> 16;
            // GetScriptVarRef gets the local area in R0, the caller's reference in R1 and the
            // signed variable number in R2.
            ctx.R0 = ctx.R13;
            ctx.R1 = ctx.R3;
            {
                // Copies R5 into R2 and sets the flags as an add of zero would. C and V always
                // come out false, while N and Z follow the number.
                uint op1 = ctx.R5;
                uint op2 = 0u;
                uint result = op1 + op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R2 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address is put in R14 with bit 0 set. TryResumeAt below gets the same
            // value with bit 0 clear.
            ctx.R14 = 134223773u;
            Funcs.GetScriptVarRef(ctx);
            // If the callee started an unwind and it cannot resume at this point, the method
            // returns at once with the stack still unbalanced.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134223772u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
            // The descriptor pointer is read back from the first local word and its first halfword
            // is the selector.
            ctx.R0 = Loads.Word(ctx.R13, 939603969u);
            ctx.R0 = Loads.Halfword(ctx.R0, 67109888u);
            // Subtracting 1 and sign-extending maps selector 1 to 8 onto indices 0 to 7, and
            // selector 0 onto -1.
            ctx.R0 = ctx.R0 - 1u;
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = (uint)(((int)ctx.R0) >> 16);
            {
                uint op1 = ctx.R0;
                uint op2 = 7u;
                uint result = op1 - op2;
                ctx.Z = result == 0u;
                ctx.C = op1 >= op2;
                ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
            }
            // C set with Z clear is the unsigned "higher" test, so it is taken for any index above
            // 7. Selector 0 gives 0xFFFFFFFF and selector 9 gives 8, and both return 0.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnZero;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // Each table entry is one word, so for selector 3 (index 2) the word is read at
            // 134223804 + 8.
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 134223804u;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Loads.Word(ctx.R0, 0u);
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The loaded word is matched with bit 0 ignored. Any word that is not one of these
            // seven labels throws SwitchError.
            switch (target & ~1u) {
                case 134223836u: goto ReadBit;
                case 134223872u: goto ReadByte;
                case 134223880u: goto ReadSignedByte;
                case 134223892u: goto ReadHalfword;
                case 134223902u: goto ReadSignedHalfword;
                case 134223914u: goto ReadWord;
                case 134223924u: goto ReadSpecial;
                default: throw Recomp.SwitchError("GetScriptVarArrayValue", 134223796u, target);
            }
            // Bit read. The halfword at descriptor+6 is a starting bit offset. The element index
            // is added to it, and only the low 16 bits of the sum are kept.
            ReadBit:
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(9, 0, 4, 1, 4);
            ctx.R0 = Loads.Word(ctx.R13, 409016417u);
            ctx.R1 = Loads.Halfword(ctx.R0 + 6u, 67699721u);
            ctx.R1 = ctx.R4 + ctx.R1;
            ctx.R1 = ctx.R1 << 16;
            // Dividing the 16-bit sum by 8 gives the byte offset from the data address. For offset
            // 5 and index 10, the sum 15 gives byte 1.
            ctx.R0 = ctx.R1 >> 19;
            ctx.R2 = Loads.Word(ctx.R13 + 4u, 551559392u);
            ctx.R2 = ctx.R2 + ctx.R0;
            // 0x70000 masks bits 16 to 18 of the shifted sum, and the shift right by 16 leaves sum
            // & 7 as the bit within the byte. A sum of 15 gives bit 7.
            ctx.R0 = 224u << 11;
            ctx.R0 &= ctx.R1;
            ctx.R0 = ctx.R0 >> 16;
            ctx.R1 = 128u;
            ctx.C = (ctx.R1 & 0x8000u) != 0u;
            // 0x80 << 17 is 0x01000000. Shifting it by the bit number and then right by 24 forms 1
            // << bit, so bit 7 gives 0x80.
            ctx.R1 = ctx.R1 << 17;
            ctx.R1 = Shifter.LSL(ctx.R1, ctx.R0 & 255u);
            ctx.R1 = ctx.R1 >> 24;
            ctx.R0 = AGBModern.Memory.Read8(ctx.R2, 3762741318u);
            // R1 is nonzero only if the chosen bit is set. ToBool then turns it into 0 or 1.
            ctx.R1 &= ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ToBool;
            // Unsigned byte read at the data address plus the element index, with one byte per
            // element.
            ReadByte:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 0, 2);
            ctx.R0 = Loads.Word(ctx.R13 + 4u, 2013296640u);
            {
                uint op1 = ctx.R0;
                uint op2 = ctx.R4;
                uint result = op1 + op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R0 = result;
            }
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 2550241281u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Restore;
            // Signed byte read at the same address as ReadByte.
            ReadSignedByte:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            ctx.R0 = Loads.Word(ctx.R13 + 4u, 2013296640u);
            {
                uint op1 = ctx.R0;
                uint op2 = ctx.R4;
                uint result = op1 + op2;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R0 = result;
            }
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 369104384u);
            // Moving the byte to the top and shifting it back arithmetically sign-extends it, so
            // 0xF0 becomes 0xFFFFFFF0 (-16).
            ctx.R0 = ctx.R0 << 24;
            {
                uint extended = (uint)(((int)ctx.R0) >> 24);
                ctx.N = (int)extended < 0;
                ctx.Z = extended == 0u;
                ctx.C = (ctx.R0 & 0x800000u) != 0u;
                ctx.R0 = extended;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Restore;
            // Unsigned halfword read with 2 bytes per element.
            ReadHalfword:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
            ctx.R0 = Loads.Word(ctx.R13 + 4u, 403249161u);
            // Index 3 gives byte offset 6 from the data address.
            ctx.R1 = ctx.R4 << 1;
            {
                uint op1 = ctx.R1;
                uint op2 = ctx.R0;
                uint result = op1 + op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R1 = result;
            }
            ctx.R0 = Loads.Halfword(ctx.R1, 2550241281u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Restore;
            // Signed halfword read, with the same 2-byte element spacing as ReadHalfword.
            ReadSignedHalfword:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            ctx.R0 = Loads.Word(ctx.R13 + 4u, 403249161u);
            ctx.R1 = ctx.R4 << 1;
            {
                uint op1 = ctx.R1;
                uint op2 = ctx.R0;
                uint result = op1 + op2;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R1 = result;
            }
            // R2 is cleared so the address becomes R1 + 0. N and Z are set as a move of zero would
            // set them.
            ctx.R2 = 0u;
            ctx.N = false;
            ctx.Z = true;
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 2550241281u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Restore;
            // Word read with 4 bytes per element, so index 3 is at data address + 12.
            ReadWord:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
            ctx.R0 = Loads.Word(ctx.R13 + 4u, 403249161u);
            ctx.R1 = ctx.R4 << 2;
            {
                uint op1 = ctx.R1;
                uint op2 = ctx.R0;
                uint result = op1 + op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R1 = result;
            }
            ctx.R0 = Loads.Word(ctx.R1, 472390696u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Restore;
            // Special variables. Numbers 23 to 35 map to table indices 0 to 12, and any other
            // number returns 0.
            ReadSpecial:
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R5;
            // After subtracting 23 and sign-extending, number 22 gives 0xFFFFFFFF and number 36
            // gives 13. Both fail the unsigned test below.
            ctx.R0 = ctx.R0 - 23u;
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = (uint)(((int)ctx.R0) >> 16);
            {
                uint op1 = ctx.R0;
                uint op2 = 12u;
                uint result = op1 - op2;
                ctx.Z = result == 0u;
                ctx.C = op1 >= op2;
                ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
            }
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnZero;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // A second word table at 134223952, indexed by (number - 23) * 4.
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 134223952u;
            {
                uint op1 = ctx.R0;
                uint op2 = ctx.R1;
                uint result = op1 + op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R0 = result;
            }
            ctx.R0 = Loads.Word(ctx.R0, 0u);
            uint specialTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Several numbers can share a target, and one target goes straight to ReturnZero. An
            // unlisted word throws SwitchError.
            switch (specialTarget & ~1u) {
                case 134224004u: goto ReadMode;
                case 134224022u: goto ReadFriendSum;
                case 134224028u: goto ReadUnitSum;
                case 134224036u: goto ReadValueA;
                case 134224056u: goto ReadValueB;
                case 134224076u: goto ReturnZero;
                default: throw Recomp.SwitchError("GetScriptVarArrayValue", 134223944u, specialTarget);
            }
            // Calls GetScriptMode and reduces its result to a truth value.
            ReadMode:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134224009u;
            Funcs.GetScriptMode(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134224008u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low 8 bits of the returned value count, so 0x100 reads as false.
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 << 24;
            ctx.R1 = ctx.R1 >> 24;
            // Gives 1 when R1 is nonzero and 0 when R1 is zero. With R1 = 0x80, 0 - 0x80 is
            // 0xFFFFFF80, and ORing in 0x80 leaves bit 31 set. With R1 = 0, both terms are 0. This
            // holds as long as R1 is below 0x80000000, which holds on both paths that reach here.
            ToBool:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            {
                uint op1 = 0u;
                uint op2 = ctx.R1;
                uint result = op1 - op2;
                ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                ctx.R0 = result;
            }
            ctx.R0 = ctx.R0 | ctx.R1;
            {
                uint bit = ctx.R0 >> 31;
                ctx.N = (int)bit < 0;
                ctx.Z = bit == 0u;
                ctx.C = (ctx.R0 & 0x40000000u) != 0u;
                ctx.R0 = bit;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Restore;
            // Whatever GetFriendSum_808D480 leaves in R0 is returned as it is.
            ReadFriendSum:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134224027u;
            Funcs.GetFriendSum_808D480(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134224026u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Restore;
            // GetUnitSum_808D544 is called with R0 cleared, and its R0 is returned as it is.
            ReadUnitSum:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 0u;
            ctx.N = false;
            ctx.Z = true;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134224035u;
            Funcs.GetUnitSum_808D544(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134224034u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Restore;
            // Reads the word stored at fixed address 33797216, then returns the word found 608
            // bytes (152 * 4) past it.
            ReadValueA:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
            ctx.R0 = 33797216u;
            ctx.R0 = Loads.Word(ctx.R0, 8978569u);
            ctx.R1 = 152u << 2;
            {
                uint op1 = ctx.R0;
                uint op2 = ctx.R1;
                uint result = op1 + op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R0 = result;
            }
            ctx.R0 = Loads.Word(ctx.R0, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Restore;
            // Same lookup as ReadValueA, but 612 bytes (153 * 4) past the loaded pointer.
            ReadValueB:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
            ctx.R0 = 33797216u;
            ctx.R0 = Loads.Word(ctx.R0, 9568402u);
            ctx.R2 = 153u << 2;
            {
                uint op1 = ctx.R0;
                uint op2 = ctx.R2;
                uint result = op1 + op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R0 = result;
            }
            ctx.R0 = Loads.Word(ctx.R0, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Restore;
            // Shared result for out-of-range selectors and numbers. The flags are set as a move of
            // zero would set them.
            ReturnZero:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0u;
            ctx.N = false;
            ctx.Z = true;
            // Releases the 8 local bytes, then restores R4 and R5 from the words pushed on entry.
            Restore:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 8;
            ctx.R4 = AGBModern.Memory.Read32(ctx.R13, 1191724808u);
            ctx.R5 = AGBModern.Memory.Read32(ctx.R13 + 4u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 = ctx.R13 + 8;
            // The saved R14 is popped into R1, so R1 is overwritten on every return path.
            ctx.R1 = AGBModern.Memory.Read32(ctx.R13, 0u);
            ctx.R13 = ctx.R13 + 4;
            uint returnAddress = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1u) != 0u);
            // A return to the entry LR needs no jump, because control simply falls back to the
            // caller.
            if ((returnAddress & ~1u) != __savedLR) {
                // Unsigned subtraction makes addresses below 134223750 wrap to large values, so
                // this single test covers the range 134223750 to 134224085. A return address in
                // that range throws JumpError, and any other address is passed to IndirectJump.
                if ((returnAddress & ~1u) - 134223750u < 336u) {
                    throw Recomp.JumpError("GetScriptVarArrayValue", 134224084u, returnAddress);
                }
                Recomp.IndirectJump(ctx, returnAddress);
            }
        }

        /// <summary>
        /// Takes a reference in R0, a signed 16-bit variable number in R1 and a value in R2, and
        /// writes the value to the variable GetScriptVarRef describes. An out-of-range selector or
        /// an unhandled special number leaves memory as it was.
        /// </summary>
        public static void SetScriptVarValue(RecompContext ctx) {
            uint __savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(9, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 = ctx.R13 - 12;
            AGBModern.Memory.Write32(ctx.R13 + 0, ctx.R4);
            AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R5);
            AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            ctx.R13 = ctx.R13 - 8;
            ctx.R3 = ctx.R0;
            // The value is kept in full 32 bits in R4. Each write path cuts it to its own width.
            ctx.R4 = ctx.R2;
            ctx.R1 = ctx.R1 << 16;
            ctx.R5 = (uint)(((int)ctx.R1) >> 16);
            ctx.R0 = ctx.R13;
            ctx.R1 = ctx.R3;
            {
                uint op1 = ctx.R5;
                uint op2 = 0u;
                uint result = op1 + op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R2 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134224111u;
            Funcs.GetScriptVarRef(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134224110u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R13, 939603969u);
            ctx.R0 = Loads.Halfword(ctx.R0, 67109888u);
            // Same selector decoding as in GetScriptVarArrayValue: selector halfword minus 1,
            // sign-extended, then indices 0 to 7 are accepted.
            ctx.R0 = ctx.R0 - 1u;
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = (uint)(((int)ctx.R0) >> 16);
            {
                uint op1 = ctx.R0;
                uint op2 = 7u;
                uint result = op1 - op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = op1 >= op2;
                ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
            }
            // A selector of 0, or of 9 and above, skips straight to Restore, so no write happens.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Restore;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // Write-path table at 134224140, one word per selector index.
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 134224140u;
            {
                uint op1 = ctx.R0;
                uint op2 = ctx.R1;
                uint result = op1 + op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R0 = result;
            }
            ctx.R0 = Loads.Word(ctx.R0, 0u);
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The word is matched with bit 0 ignored. Any word that is not one of these five
            // labels throws SwitchError.
            switch (target & ~1u) {
                case 134224172u: goto WriteBit;
                case 134224216u: goto WriteByte;
                case 134224222u: goto WriteHalfword;
                case 134224228u: goto WriteWord;
                case 134224232u: goto WriteSpecial;
                default: throw Recomp.SwitchError("SetScriptVarValue", 134224132u, target);
            }
            // Bit write. The byte to change is at the data address itself, and no element index is
            // added.
            WriteBit:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 3, 0, 3);
            ctx.R0 = Loads.Word(ctx.R13, 1585536641u);
            ctx.R2 = 6u;
            // The bit number is the signed halfword at descriptor+6. Only its low byte is used as
            // the shift count.
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 71304256u);
            ctx.R0 = 128u;
            ctx.C = (ctx.R0 & 0x8000u) != 0u;
            ctx.R0 = ctx.R0 << 17;
            // As in ReadBit, (0x01000000 << n) >> 24 gives 1 << n, so n = 3 gives mask 0x08.
            ctx.R0 = Shifter.LSL(ctx.R0, ctx.R1 & 255u);
            ctx.R3 = ctx.R0 >> 24;
            // Any nonzero value sets the bit, and zero clears it.
            ctx.Z = ctx.R4 == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                ctx.R2 = Loads.Word(ctx.R13 + 4u, 471342104u);
                ctx.R1 = AGBModern.Memory.Read8(ctx.R2, 1124614920u);
                {
                    uint op1 = ctx.R3;
                    uint op2 = 0u;
                    uint result = op1 + op2;
                    ctx.C = result < op1;
                    ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                    ctx.R0 = result;
                }
                {
                    // ORing in the mask sets the bit. For byte 0x07 and mask 0x08, the result is
                    // 0x0F.
                    uint merged = ctx.R0 | ctx.R1;
                    ctx.N = (int)merged < 0;
                    ctx.Z = merged == 0u;
                    ctx.R0 = merged;
                }
                AGBModern.Memory.Write8(ctx.R2, (byte)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Restore;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 1, 1);
            ctx.R2 = Loads.Word(ctx.R13 + 4u, 471342104u);
            ctx.R1 = AGBModern.Memory.Read8(ctx.R2, 1124614920u);
            {
                uint op1 = ctx.R3;
                uint op2 = 0u;
                uint result = op1 + op2;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R0 = result;
            }
            // Clears the bit by setting it and then XORing the mask out. For byte 0x0F and mask
            // 0x08, the result is 0x07. For byte 0x07, the OR first gives 0x0F and the XOR returns
            // 0x07, so a clear bit stays clear.
            ctx.R0 = ctx.R0 | ctx.R1;
            {
                uint cleared = ctx.R0 ^ ctx.R3;
                ctx.N = (int)cleared < 0;
                ctx.Z = cleared == 0u;
                ctx.R0 = cleared;
            }
            AGBModern.Memory.Write8(ctx.R2, (byte)ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Restore;
            // Stores the low 8 bits of the value at the data address.
            WriteByte:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R13 + 4u, 3759726616u);
            AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R4);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Restore;
            // Stores the low 16 bits of the value at the data address.
            WriteHalfword:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R13 + 4u, 3759530005u);
            AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R4);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Restore;
            // Loads the data address and shares the 32-bit store at StoreWord.
            WriteWord:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R13 + 4u, 757214498u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto StoreWord;
            // Only special numbers 34 and 35 are writable. Any other number reaches Restore
            // without a write.
            WriteSpecial:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Number 34 writes to the word that ReadValueA reads.
            ctx.Z = ctx.R5 - 34u == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint op1 = ctx.R5;
                    uint op2 = 35u;
                    uint result = op1 - op2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = op1 >= op2;
                    ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                }
                // Number 35 writes to the word that ReadValueB reads.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto StoreValueB;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Restore;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            // Builds the same address as ReadValueA: the word at 33797216 plus 608.
            ctx.R0 = 33797216u;
            ctx.R0 = Loads.Word(ctx.R0, 8978569u);
            ctx.R1 = 152u << 2;
            {
                uint op1 = ctx.R0;
                uint op2 = ctx.R1;
                uint result = op1 + op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto StoreWord;
            // Builds the same address as ReadValueB: the word at 33797216 plus 612.
            StoreValueB:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 33797216u;
            ctx.R0 = Loads.Word(ctx.R0, 9568402u);
            ctx.R2 = 153u << 2;
            {
                uint op1 = ctx.R0;
                uint op2 = ctx.R2;
                uint result = op1 + op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R0 = result;
            }
            // Shared by WriteWord, number 34 and number 35. R0 must hold the target address on
            // arrival.
            StoreWord:
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            AGBModern.Memory.Write32(ctx.R0, ctx.R4);
            // The pop mirrors the push on entry: 8 local bytes are dropped, R4 and R5 are
            // restored, and then the saved R14 is read.
            Restore:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 8;
            ctx.R4 = AGBModern.Memory.Read32(ctx.R13, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(ctx.R13 + 4u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 = ctx.R13 + 8;
            // The return address is popped into R0, so on return R0 holds that address instead of
            // anything the write produced.
            ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 3026236512u);
            ctx.R13 = ctx.R13 + 4;
            uint returnAddress = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1u) != 0u);
            if ((returnAddress & ~1u) != __savedLR) {
                // Unsigned wrap makes this one test cover the range 134224090 to 134224283. A
                // differing return address in that range throws JumpError, and any other differing
                // address goes through IndirectJump.
                if ((returnAddress & ~1u) - 134224090u < 194u) {
                    throw Recomp.JumpError("SetScriptVarValue", 134224278u, returnAddress);
                }
                Recomp.IndirectJump(ctx, returnAddress);
            }
        }
    }
}
