/*
 * Implements accessors over an object held in emulated memory, run as register code on a
 * RecompContext in which R13 serves as the downward-growing stack pointer and R14 as the return
 * link. R0 carries the object address, and R1 or R2 carry a value or an output address. Each
 * method charges cycles to Scheduler at entry and lets Recomp.HandleEvents run any due events. It
 * then reads or writes fields at fixed offsets from R0, and some methods hand off to sub_ routines
 * after setting a return link in R14. Every exit compares the return target against the caller's
 * R14 and on a mismatch dispatches through Recomp.IndirectJump, unless the target lies in a fixed
 * address window, which throws.
 */
using AGBModern;
using LibRecomp;
using System;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Passes its registers unchanged to sub_80AD3E0, pushing the link register around the call
        /// so the return target survives the nested call. The link is popped into R1, not R0, so R0
        /// keeps whatever sub_80AD3E0 returned.
        /// </summary>
        public static void CallbackEffectMoveReal(RecompContext ctx)
        {
            // ret is the caller's return address with the low bit cleared; the final check
            // compares the popped or link target against it to choose between a plain return and
            // an indirect jump.
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            // Due events run before this method changes any register or memory.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R14: the link word is written at R13-4 and only then is R13 lowered by 4.
            uint v27 = ctx.R13;
            Write32(v27 - 4, ctx.R14);
            ctx.R13 = v27 - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 134927799 is 0x080AD5B7, the resume address 0x080AD5B6 used below with its low bit
            // set; the low bit is the one the return check masks off.
            ctx.R14 = 134927799;
            sub_80AD3E0(ctx);
            // If unwinding is in progress and resuming at 0x080AD5B6 is refused, the method leaves
            // at once without popping its pushed word.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AD5B6))
                return;
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1));
            uint v02 = ctx.R13;
            uint v3 = v02;
            ctx.R1 = Read32(v3);
            ctx.R13 = v02 + 4;
            uint v12 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(v12, (v12 & 1) != 0);
            // When the popped target equals the caller's return address, the C# return is the
            // whole jump.
            if ((v12 & ~1u) != ret)
            {
                // The unsigned subtraction folds both bounds into one compare. 134927794 is
                // 0x080AD5B2, so targets 0x080AD5B2 through 0x080AD5B9 throw. A target below the
                // base wraps to a huge value and goes to IndirectJump instead.
                if (((v12 & ~1u) - 134927794 < 8))
                {
                    throw Recomp.JumpError(nameof(CallbackEffectMoveReal), 0x080AD5B8, v12);
                }
                Recomp.IndirectJump(ctx, v12);
            }
            return;
        }

        /// <summary>
        /// Copies two words to caller-supplied pointers: the word at R0+308 goes to the address in
        /// R1, and the word at R0+312 goes to the address in R2. R4 is saved and restored around
        /// its use as a scratch offset.
        /// </summary>
        public static void CallbackEffectGetPosHeightAndUnk(RecompContext ctx)
        {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += (4 + CPUTiming.ROMFetch(5, 1, 3, 4, 2));
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint v291 = ctx.R13;
            // R4 and R14 are pushed as one 8-byte block with R4 at the lower address, the order in
            // which the pops below read them back.
            uint v33 = v291 - 8;
            Write32(v33, ctx.R4);
            Write32(v33 + 4, ctx.R14);
            // After the full entry charge, the cycle count is reduced by SequentialSaving for the
            // two-word block at v33.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v33, 2);
            ctx.R13 = v291 - 8;
            ctx.R3 = ctx.R0;
            // 154 << 1 = 308 (0x134), the first field's offset.
            ctx.R4 = 154;
            ctx.R4 <<= 1;
            ctx.R0 = ctx.R3 + ctx.R4;
            ctx.R0 = Loads.Word(ctx.R0, 0x219C219C);
            Write32(ctx.R1, ctx.R0);
            // 156 << 1 = 312 (0x138), four bytes past the first field.
            ctx.R1 = 156;
            ctx.R1 <<= 1;
            {
                // The add also sets the flags: C is the unsigned carry, detected as result < R3,
                // and V is signed overflow, meaning both operands differ in sign from the result.
                uint result = ctx.R3 + ctx.R1;
                ctx.N = ((result & 2147483648) != 0);
                ctx.Z = result == 0;
                ctx.C = (result < ctx.R3);
                ctx.V = ((((ctx.R3 ^ result) & (ctx.R1 ^ result)) & 2147483648) != 0);
                ctx.R0 = (uint)result;
            }
            ctx.R0 = Loads.Word(ctx.R0, 0xBC10BC10);
            Write32(ctx.R2, ctx.R0);
            uint v551 = ctx.R13;
            uint v58 = v551;
            // R4 is restored first, then the link is popped into R0, so R0 leaves holding the
            // return target rather than a field value.
            ctx.R4 = Read32(v58, 0x47004700);
            ctx.R13 = v551 + 4;
            uint v60 = ctx.R13;
            uint v62 = v60;
            ctx.R0 = Read32(v62);
            ctx.R13 = v60 + 4;
            uint v64 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(v64, (v64 & 1) != 0);
            if ((v64 & ~1u) != ret)
            {
                // 134927806 is 0x080AD5BE, so targets 0x080AD5BE through 0x080AD5D9 throw.
                if (((v64 & ~1u) - 134927806 < 28))
                {
                    throw Recomp.JumpError(nameof(CallbackEffectGetPosHeightAndUnk), 0x080AD5D8, v64);
                }
                Recomp.IndirectJump(ctx, v64);
            }
            return;
        }

        /// <summary>
        /// Stores the word in R1 at R0+308, the field CallbackEffectGetPosHeightAndUnk reads first.
        /// It calls nothing, so it keeps no stack frame and returns straight through R14.
        /// </summary>
        public static void CallbackEffectSetPosHeight(RecompContext ctx)
        {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            ctx.R2 = 154;
            ctx.R2 <<= 1;
            {
                uint result = ctx.R0 + ctx.R2;
                ctx.N = ((result & 2147483648) != 0);
                ctx.Z = result == 0;
                ctx.C = (result < ctx.R0);
                ctx.V = ((((ctx.R0 ^ result) & (ctx.R2 ^ result)) & 2147483648) != 0);
                ctx.R0 = (uint)result;
            }
            Write32(ctx.R0, ctx.R1);
            uint v7 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(v7, (v7 & 1) != 0);
            if ((v7 & ~1u) != ret)
            {
                // 134927838 is 0x080AD5DE; targets in the next 8 bytes throw.
                if (((v7 & ~1u) - 134927838 < 8))
                {
                    throw Recomp.JumpError(nameof(CallbackEffectSetPosHeight), 0x080AD5E4, v7);
                }
                Recomp.IndirectJump(ctx, v7);
            }
            return;
        }

        /// <summary>
        /// Copies the byte at R0+288 (144 &lt;&lt; 1) to the address in R1. The load zero-extends,
        /// and only the low 8 bits are written back.
        /// </summary>
        public static void CallbackEffectGetDirection(RecompContext ctx)
        {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1));
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            ctx.R2 = 144;
            ctx.R2 <<= 1;
            {
                uint result = ctx.R0 + ctx.R2;
                ctx.N = ((result & 2147483648) != 0);
                ctx.Z = result == 0;
                ctx.C = (result < ctx.R0);
                ctx.V = ((((ctx.R0 ^ result) & (ctx.R2 ^ result)) & 2147483648) != 0);
                ctx.R0 = (uint)result;
            }
            ctx.R0 = Read8(ctx.R0, 0x47704770);
            Write8(ctx.R1, (byte)ctx.R0);
            uint v191 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(v191, (v191 & 1) != 0);
            if ((v191 & ~1u) != ret)
            {
                // 134927850 is 0x080AD5EA; the window is 10 bytes.
                if (((v191 & ~1u) - 134927850 < 10))
                {
                    throw Recomp.JumpError(nameof(CallbackEffectGetDirection), 0x080AD5F2, v191);
                }
                Recomp.IndirectJump(ctx, v191);
            }
            return;
        }

        /// <summary>
        /// Stores the low byte of R1 at R0+288 unless that byte, read as signed, is -1. For
        /// example, R1 = 0x1FF sign-extends to 0xFFFFFFFF and is skipped, while R1 = 0x07 writes 7.
        /// </summary>
        public static void CallbackEffectSetDirection(RecompContext ctx)
        {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint v621 = ctx.R13;
            Write32(v621 - 4, ctx.R14);
            ctx.R13 = v621 - 4;
            // The object address moves to R2 because R0 is reused for the -1 operand.
            ctx.R2 = ctx.R0;
            // Shifting left 24 and then arithmetically right 24 copies bit 7 of R1 across the
            // upper bits.
            ctx.R1 = ctx.R1 << 24;
            ctx.R1 = ((uint)((int)(ctx.R1) >> 24));
            ctx.R0 = 1;
            // 0 - 1 wraps to 0xFFFFFFFF, the -1 being compared against.
            ctx.R0 = 0 - ctx.R0;
            {
                uint v = ctx.R1;
                uint d = ctx.R0;
                // A compare: the flags come from R1 - R0 and no register is written, so Z is set
                // only when R1 is -1.
                int result = (int)((uint)v - (uint)d);
                ctx.N = ((result & 2147483648) != 0);
                ctx.Z = result == 0;
                ctx.C = (v >= d);
                ctx.V = ((((v ^ d) & (v ^ result)) & 2147483648) != 0);
            }
            // On -1 nothing is stored; only fetch time is charged.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                // 144 << 1 = 288, the byte field CallbackEffectGetDirection reads.
                ctx.R3 = 144;
                ctx.R3 <<= 1;
                {
                    uint result = ctx.R2 + ctx.R3;
                    ctx.N = ((result & 2147483648) != 0);
                    ctx.Z = result == 0;
                    ctx.C = (result < ctx.R2);
                    ctx.V = ((((ctx.R2 ^ result) & (ctx.R3 ^ result)) & 2147483648) != 0);
                    ctx.R0 = (uint)result;
                }
                Write8(ctx.R0, (byte)ctx.R1);
            }
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1));
            uint v114 = ctx.R13;
            uint v13 = v114;
            // The link is popped into R0, so R0 carries no result out.
            ctx.R0 = Read32(v13, 0xB530B530);
            ctx.R13 = v114 + 4;
            uint v15 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(v15, (v15 & 1) != 0);
            if ((v15 & ~1u) != ret)
            {
                // 134927862 is 0x080AD5F6; the window is 26 bytes.
                if (((v15 & ~1u) - 134927862 < 26))
                {
                    throw Recomp.JumpError(nameof(CallbackEffectSetDirection), 0x080AD60E, v15);
                }
                Recomp.IndirectJump(ctx, v15);
            }
            return;
        }

        /// <summary>
        /// Picks a signed halfword by index, either from a table or from the object itself, and
        /// stores it into the halfword at R0+318 when it differs. It then sets the byte at R0+316
        /// to 1, either on a change or, when the value is unchanged, if bit 0x1000 of the current
        /// halfword is set. R4 and R5 serve as scratch and are saved and restored.
        /// </summary>
        public static void CallbackEffectSetEventIndex(RecompContext ctx)
        {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint v991 = ctx.R13;
            // Three words are pushed at rising addresses from the new stack pointer, in the order
            // R4, R5, R14.
            uint addr = v991 - 12;
            Write32(addr, ctx.R4);
            Write32(addr + 4, ctx.R5);
            Write32(addr + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
            ctx.R13 = v991 - 12;
            // Only the low 8 bits of R1 survive. R1 << 16 moves them to bits 16-23, the mask 255
            // << 16 = 0xFF0000 keeps them, and >> 16 brings them back. For example, R1 = 0x1234
            // gives index 0x34.
            ctx.R1 = ctx.R1 << 16;
            ctx.R3 = ctx.R0;
            ctx.R0 = 255;
            ctx.R0 <<= 16;
            ctx.R0 &= ctx.R1;
            ctx.R0 = ctx.R0 >> 16;
            uint v1 = ctx.R0;
            ctx.Z = (v1 == 0);
            // Index zero selects the object's own halfword at R3+318, so the compare below finds
            // it equal to itself and only the bit test can set the flag byte.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1));
                // A nonzero index addresses 0x081185F2 + index * 2, one halfword per entry; for
                // example, index 3 reads 0x081185F8.
                ctx.R1 = 0x081185F2;
                ctx.R0 <<= 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // 159 << 1 = 318 (0x13E), the halfword being updated.
            ctx.R5 = 159;
            ctx.R5 <<= 1;
            ctx.R0 = ctx.R3 + ctx.R5;
        // Both paths arrive with R0 addressing the halfword that supplies the candidate value.
        l1:
            Scheduler.Cycles += (3 + CPUTiming.ROMFetch(4, 0, 3, 0, 3));
            ctx.R1 = 0;
            // R2 receives the candidate value, sign-extended.
            ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x006D006D);
            ctx.R5 = 159;
            ctx.R5 <<= 1;
            ctx.R1 = ctx.R3 + ctx.R5;
            // The target halfword is read twice, unsigned into R4 for the bit test and signed into
            // R0 for the compare.
            ctx.R4 = Loads.Halfword(ctx.R1, 0x5F485F48);
            ctx.R5 = 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R5, 0xD004D004);
            {
                uint result = ctx.R0 - ctx.R2;
                ctx.Z = result == 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // The new value is stored, and R1 then becomes R3+316 (158 << 1) before the jump
                // to the code that sets that byte.
                Write16(ctx.R1, (ushort)ctx.R2);
                ctx.R0 = 158;
                ctx.R0 <<= 1;
                {
                    uint result = ctx.R3 + ctx.R0;
                    ctx.C = (result < ctx.R3);
                    ctx.V = ((((ctx.R3 ^ result) & (ctx.R0 ^ result)) & 2147483648) != 0);
                    ctx.R1 = (uint)result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // 128 << 5 = 0x1000, so this tests bit 12 of the halfword read into R4; if it is
            // clear, l3 skips the byte write.
            ctx.R0 = 128;
            ctx.R0 = ctx.R0 << 5;
            ctx.R0 = ctx.R0 & ctx.R4;
            {
                uint v = ctx.R0;
                uint d = 0;
                int result = (int)((uint)v - (uint)d);
                ctx.N = ((result & 2147483648) != 0);
                ctx.Z = result == 0;
                ctx.C = (v >= d);
                ctx.V = ((((v ^ d) & (v ^ result)) & 2147483648) != 0);
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l3;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R5 = 158;
            ctx.R5 <<= 1;
            {
                // Both ways into l2 leave R1 pointing at the byte at R3+316.
                uint result = ctx.R3 + ctx.R5;
                ctx.C = (result < ctx.R3);
                ctx.V = ((((ctx.R3 ^ result) & (ctx.R5 ^ result)) & 2147483648) != 0);
                ctx.R1 = (uint)result;
            }
        l2:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            {
                // Moving the constant 1 updates N and Z (both clear) but leaves C and V as they
                // were.
                uint result = 1;
                ctx.N = ((result & 2147483648) != 0);
                ctx.Z = result == 0;
                ctx.R0 = (uint)result;
            }
            Write8(ctx.R1, (byte)ctx.R0);
        // Reached directly when nothing needs flagging, or after the byte write.
        l3:
            Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1));
            uint v142 = ctx.R13;
            uint v14 = v142;
            // R4 and R5 are restored from the two lowest pushed words before the link word above
            // them is popped into R0.
            ctx.R4 = Read32(v14, 0x47004700);
            ctx.R5 = Read32(v14 + 4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v14, 2);
            ctx.R13 = v142 + 8;
            uint v16 = ctx.R13;
            uint v18 = v16;
            ctx.R0 = Read32(v18);
            ctx.R13 = v16 + 4;
            uint v20 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(v20, (v20 & 1) != 0);
            if ((v20 & ~1u) != ret)
            {
                // 134927890 is 0x080AD612, so targets 0x080AD612 through 0x080AD66D throw.
                if (((v20 & ~1u) - 134927890 < 92))
                {
                    throw Recomp.JumpError(nameof(CallbackEffectSetEventIndex), 0x080AD66C, v20);
                }
                Recomp.IndirectJump(ctx, v20);
            }
            return;
        }

        /// <summary>
        /// Stores R1's low halfword at R0+320 (160 &lt;&lt; 1), replacing a zero with 448 (224
        /// &lt;&lt; 1). For example, R1 = 0x10000 has a low half of 0 and stores 448, while R1 =
        /// 0xFFFF stores 0xFFFF.
        /// </summary>
        public static void CallbackEffectSetUnk_80AD670(RecompContext ctx)
        {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint v1171 = ctx.R13;
            Write32(v1171 - 4, ctx.R14);
            ctx.R13 = v1171 - 4;
            // Sign-extends bits 0-15; R2 holds the value to be stored.
            ctx.R1 = ctx.R1 << 16;
            ctx.R1 = ((uint)((int)(ctx.R1) >> 16));
            ctx.R2 = ctx.R1;
            {
                uint v = ctx.R1;
                ctx.Z = v == 0;
            }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = 224;
                ctx.R1 <<= 1;
                ctx.R2 = ctx.R1;
            }
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(3, 1, 1, 1, 0));
            ctx.R1 = 160;
            ctx.R1 <<= 1;
            {
                uint result = ctx.R0 + ctx.R1;
                ctx.N = ((result & 2147483648) != 0);
                ctx.Z = result == 0;
                ctx.C = (result < ctx.R0);
                ctx.V = ((((ctx.R0 ^ result) & (ctx.R1 ^ result)) & 2147483648) != 0);
                ctx.R0 = (uint)result;
            }
            // Write16 keeps only the low 16 bits of R2.
            Write16(ctx.R0, (ushort)ctx.R2);
            uint v141 = ctx.R13;
            uint v15 = v141;
            ctx.R0 = Read32(v15);
            ctx.R13 = v141 + 4;
            uint v17 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(v17, (v17 & 1) != 0);
            if ((v17 & ~1u) != ret)
            {
                // 134927986 is 0x080AD672; the window is 28 bytes.
                if (((v17 & ~1u) - 134927986 < 28))
                {
                    throw Recomp.JumpError(nameof(CallbackEffectSetUnk_80AD670), 0x080AD68C, v17);
                }
                Recomp.IndirectJump(ctx, v17);
            }
            return;
        }

        /// <summary>
        /// Returns 1 in R0 when the byte at R0+316 is nonzero. Otherwise it calls sub_80A66F8 with
        /// R0 = object+324 and returns the low byte of its R0 result. The link is popped into R1 so
        /// that the result survives.
        /// </summary>
        public static void CallbackEffectSpriteRelatedCheck_80AD690(RecompContext ctx)
        {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1));
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint v1281 = ctx.R13;
            Write32(v1281 - 4, ctx.R14);
            ctx.R13 = v1281 - 4;
            // R1 keeps the object base, freeing R0 for the loaded byte.
            ctx.R1 = ctx.R0;
            ctx.R2 = 158;
            ctx.R2 <<= 1;
            ctx.R0 = ctx.R1 + ctx.R2;
            ctx.R0 = Read8(ctx.R0, 0xD106D106);
            {
                uint v = ctx.R0;
                uint d = 0;
                int result = (int)((uint)v - (uint)d);
                ctx.Z = result == 0;
                ctx.C = (v >= d);
                ctx.V = ((((v ^ d) & (v ^ result)) & 2147483648) != 0);
            }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // 316 + 8 = 324 (0x144); the offset already in R2 is reused.
                ctx.R2 = ctx.R2 + 8;
                {
                    uint result = ctx.R1 + ctx.R2;
                    ctx.N = ((result & 2147483648) != 0);
                    ctx.Z = result == 0;
                    ctx.C = (result < ctx.R1);
                    ctx.V = ((((ctx.R1 ^ result) & (ctx.R2 ^ result)) & 2147483648) != 0);
                    ctx.R0 = (uint)result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 134928041 is 0x080AD6A9, the resume point 0x080AD6A8 with its low bit set.
                ctx.R14 = 134928041;
                sub_80A66F8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AD6A8))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // LSL 24 followed by LSR 24 keeps bits 0-7 of the call result. C receives bit 23
                // of the shifted value (0x800000), the last bit shifted out.
                ctx.R0 = ctx.R0 << 24;
                {
                    uint result = ctx.R0 >> 24;
                    ctx.N = ((result & 2147483648) != 0);
                    ctx.Z = result == 0;
                    ctx.C = ((ctx.R0 & 8388608) != 0);
                    ctx.R0 = (uint)result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l1;
            }
            // The nonzero-byte path skips the call and returns 1.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            {
                uint result = 1;
                ctx.N = ((result & 2147483648) != 0);
                ctx.Z = result == 0;
                ctx.R0 = (uint)result;
            }
        l1:
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1));
            uint v162 = ctx.R13;
            uint v16 = v162;
            ctx.R1 = Read32(v16, 0xB500B500);
            ctx.R13 = v162 + 4;
            uint v18 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(v18, (v18 & 1) != 0);
            if ((v18 & ~1u) != ret)
            {
                // 134928018 is 0x080AD692; the window is 34 bytes.
                if (((v18 & ~1u) - 134928018 < 34))
                {
                    throw Recomp.JumpError(nameof(CallbackEffectSpriteRelatedCheck_80AD690), 0x080AD6B2, v18);
                }
                Recomp.IndirectJump(ctx, v18);
            }
            return;
        }

        /// <summary>
        /// Follows the same pattern on other fields: returns 1 when the signed halfword at R0+320
        /// is nonzero, and otherwise calls sub_80A671C with R0 = object+324 and returns the low
        /// byte of its result.
        /// </summary>
        public static void CallbackEffectSpriteRelated_80AD6B4(RecompContext ctx)
        {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1));
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint v1281 = ctx.R13;
            Write32(v1281 - 4, ctx.R14);
            ctx.R13 = v1281 - 4;
            ctx.R1 = ctx.R0;
            ctx.R2 = 160;
            ctx.R2 <<= 1;
            ctx.R0 = ctx.R1 + ctx.R2;
            ctx.R2 = 0;
            // The whole 16-bit value is tested, so a halfword such as 0x8000 counts as nonzero.
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0xD107D107);
            {
                uint v = ctx.R0;
                uint d = 0;
                int result = (int)((uint)v - (uint)d);
                ctx.Z = result == 0;
                ctx.C = (v >= d);
                ctx.V = ((((v ^ d) & (v ^ result)) & 2147483648) != 0);
            }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // 162 << 1 = 324, the same address that CallbackEffectSpriteRelatedCheck_80AD690
                // passes.
                ctx.R2 = 162;
                ctx.R2 <<= 1;
                {
                    uint result = ctx.R1 + ctx.R2;
                    ctx.N = ((result & 2147483648) != 0);
                    ctx.Z = result == 0;
                    ctx.C = (result < ctx.R1);
                    ctx.V = ((((ctx.R1 ^ result) & (ctx.R2 ^ result)) & 2147483648) != 0);
                    ctx.R0 = (uint)result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 134928081 is 0x080AD6D1, the resume point 0x080AD6D0 with its low bit set.
                ctx.R14 = 134928081;
                sub_80A671C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AD6D0))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                {
                    uint result = ctx.R0 >> 24;
                    ctx.N = ((result & 2147483648) != 0);
                    ctx.Z = result == 0;
                    ctx.C = ((ctx.R0 & 8388608) != 0);
                    ctx.R0 = (uint)result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            {
                uint result = 1;
                ctx.N = ((result & 2147483648) != 0);
                ctx.Z = result == 0;
                ctx.R0 = (uint)result;
            }
        l1:
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1));
            uint v162 = ctx.R13;
            uint v16 = v162;
            ctx.R1 = Read32(v16, 0x228E228E);
            ctx.R13 = v162 + 4;
            uint v18 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(v18, (v18 & 1) != 0);
            if ((v18 & ~1u) != ret)
            {
                // 134928054 is 0x080AD6B6; the window is 38 bytes.
                if (((v18 & ~1u) - 134928054 < 38))
                {
                    throw Recomp.JumpError(nameof(CallbackEffectSpriteRelated_80AD6B4), 0x080AD6DA, v18);
                }
                Recomp.IndirectJump(ctx, v18);
            }
            return;
        }

        /// <summary>
        /// Copies the word at R0+284 (142 &lt;&lt; 1) to the address in R1; it keeps no frame and
        /// returns through R14.
        /// </summary>
        public static void CallbackEffectGetFlags(RecompContext ctx)
        {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1));
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            ctx.R2 = 142;
            ctx.R2 <<= 1;
            {
                uint result = ctx.R0 + ctx.R2;
                ctx.N = ((result & 2147483648) != 0);
                ctx.Z = result == 0;
                ctx.C = (result < ctx.R0);
                ctx.V = ((((ctx.R0 ^ result) & (ctx.R2 ^ result)) & 2147483648) != 0);
                ctx.R0 = (uint)result;
            }
            ctx.R0 = Loads.Word(ctx.R0, 0x47704770);
            Write32(ctx.R1, ctx.R0);
            uint v191 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(v191, (v191 & 1) != 0);
            if ((v191 & ~1u) != ret)
            {
                // 134928094 is 0x080AD6DE; the window is 10 bytes.
                if (((v191 & ~1u) - 134928094 < 10))
                {
                    throw Recomp.JumpError(nameof(CallbackEffectGetFlags), 0x080AD6E6, v191);
                }
                Recomp.IndirectJump(ctx, v191);
            }
            return;
        }

        /// <summary>
        /// Replaces R0 with the signed halfword at R0+4 and calls sub_80AD0C8, leaving R1 as the
        /// caller passed it.
        /// </summary>
        public static void CallbackEffectSetFlags(RecompContext ctx)
        {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 1, 3, 0, 1));
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint v612 = ctx.R13;
            Write32(v612 - 4, ctx.R14);
            ctx.R13 = v612 - 4;
            // The offset 4 reaches R2 through a move that also sets N and Z.
            uint v1 = 4;
            {
                uint result = v1;
                ctx.N = ((result & 2147483648) != 0);
                ctx.Z = result == 0;
                ctx.R2 = (uint)result;
            }
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0xFCEBFCEB);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 134928115 is 0x080AD6F3, the resume point 0x080AD6F2 with its low bit set.
            ctx.R14 = 134928115;
            sub_80AD0C8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AD6F2))
                return;
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1));
            uint v137 = ctx.R13;
            uint v13 = v137;
            // Popping into R0 overwrites any result sub_80AD0C8 left there.
            ctx.R0 = Read32(v13);
            ctx.R13 = v137 + 4;
            uint v15 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(v15, (v15 & 1) != 0);
            if ((v15 & ~1u) != ret)
            {
                // 134928106 is 0x080AD6EA; the window is 12 bytes.
                if (((v15 & ~1u) - 134928106 < 12))
                {
                    throw Recomp.JumpError(nameof(CallbackEffectSetFlags), 0x080AD6F4, v15);
                }
                Recomp.IndirectJump(ctx, v15);
            }
            return;
        }

        /// <summary>
        /// Has the same shape as CallbackEffectSetFlags but calls sub_80AD10C, passing the signed
        /// halfword at R0+4 in R0 and leaving R1 unchanged.
        /// </summary>
        public static void CallbackEffectClearFlags(RecompContext ctx)
        {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 1, 3, 0, 1));
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint v612 = ctx.R13;
            Write32(v612 - 4, ctx.R14);
            ctx.R13 = v612 - 4;
            uint v1 = 4;
            {
                uint result = v1;
                ctx.N = ((result & 2147483648) != 0);
                ctx.Z = result == 0;
                ctx.R2 = (uint)result;
            }
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0xFD05FD05);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 134928131 is 0x080AD703, the resume point 0x080AD702 with its low bit set.
            ctx.R14 = 134928131;
            sub_80AD10C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AD702))
                return;
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1));
            uint v137 = ctx.R13;
            uint v13 = v137;
            ctx.R0 = Read32(v13);
            ctx.R13 = v137 + 4;
            uint v15 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(v15, (v15 & 1) != 0);
            if ((v15 & ~1u) != ret)
            {
                // 134928122 is 0x080AD6FA; the window is 12 bytes.
                if (((v15 & ~1u) - 134928122 < 12))
                {
                    throw Recomp.JumpError(nameof(CallbackEffectClearFlags), 0x080AD704, v15);
                }
                Recomp.IndirectJump(ctx, v15);
            }
            return;
        }
    }
}
