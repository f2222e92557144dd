/*
 * Builds 15-bit colors from a 20-byte record and a table of 4-byte color entries, and hands each
 * color, with its index, to SetBGPaletteBufferColor, all on an emulated register context.
 * BlendSinglePalette does this for one color; BlendRowPalette does it for 16 consecutive colors.
 * Both read a strength halfword from the record. Above 255 the entry color passes through
 * unchanged, zero selects the record's target color, and any other value mixes the two in 256ths.
 * Both keep their stack traffic in AGBModern.Memory and charge cycles to AGBModern.Scheduler,
 * handling due events when Cycles reaches NextEvent. Each ends by reloading the saved link value
 * and either returning or dispatching elsewhere.
 */
using LibRecomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    /// <summary>
    ///     The original recompiled functions.
    /// </summary>
    public static partial class Original {
        /// <summary>
        /// R0 selects the record and R1 the color index, and both are cut to 16 bits. R4-R7, R8 and
        /// the link value are kept on the emulated stack, so a normal return leaves them as the
        /// caller had them.
        /// </summary>
        public static void BlendSinglePalette(RecompContext ctx) {
            // Bit 0 of the link value is the instruction-set mode flag, so it is cleared here to
            // match the address popped at the end.
            uint returnAddress = ctx.R14 & ~1U;
            AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(13, 4, 6, 1, 4);
            // Events that are due are handled before any stack or table access in the body.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // R4-R7 and R14 are pushed as a 20-byte block, with the lowest register at the lowest
            // address. The epilogue reads them back at the same offsets.
            uint stackPointer = ctx.R13;
            uint frame = stackPointer - 20;
            AGBModern.Memory.Write32(frame, ctx.R4);
            AGBModern.Memory.Write32(frame + 4, ctx.R5);
            AGBModern.Memory.Write32(frame + 8, ctx.R6);
            AGBModern.Memory.Write32(frame + 12, ctx.R7);
            AGBModern.Memory.Write32(frame + 16, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = stackPointer - 20;
            // R8 is saved by copying it through R7, which is already on the stack, and pushing it
            // as its own word. The epilogue pops it into R3 and moves it back.
            ctx.R7 = ctx.R8;
            uint pushAddress = ctx.R13;
            AGBModern.Memory.Write32(pushAddress - 4, ctx.R7);
            ctx.R13 = pushAddress - 4;
            // These 8 bytes of locals hold two values: [sp] gets the target color word from the
            // record, and [sp+4] gets the packed result halfword.
            ctx.R13 -= 8;
            // A left shift then a right shift by 16 keeps only the low 16 bits, so 0x12345 becomes
            // 0x2345.
            ctx.R0 <<= 16;
            ctx.R0 >>= 16;
            ctx.R1 <<= 16;
            ctx.R1 >>= 16;
            // R8 holds the color index for the rest of the body and is passed back in R0 for the
            // call.
            ctx.R8 = ctx.R1;
            // The record address is base + 20 * R0, computed as (R0 * 4 + R0) * 4. Record 3, for
            // example, starts 60 bytes past the base.
            ctx.R1 = ctx.R0 << 2;
            ctx.R1 += ctx.R0;
            ctx.R1 <<= 2;
            ctx.R0 = 50334720u;
            ctx.R1 += ctx.R0;
            // The strength halfword at record+2 goes to R2 for the comparison and is also kept in
            // R12 for the last multiply.
            ctx.R2 = Halfword(ctx.R1 + 2, 1749575752u);
            ctx.R12 = ctx.R2;
            // The word at record+4 is copied to [sp], so its bytes 0, 1 and 2 can be read back as
            // the target channels.
            ctx.R0 = Word(ctx.R1 + 4, 1178617408u);
            AGBModern.Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = ctx.R8;
            // Color entries are 4 bytes each, so R4 = base + 4 * index. Bytes 0, 1 and 2 of an
            // entry are its three channels.
            ctx.R1 = ctx.R0 << 2;
            ctx.R0 = 50332672u;
            ctx.R4 = ctx.R1 + ctx.R0;
            // This is an unsigned compare with 255, where C set and Z clear means strength > 255.
            // Exactly 255 falls through to the mixing path with weights 255 and 1.
            uint strength = ctx.R2;
            ctx.Z = strength == 255;
            ctx.C = strength >= 255;
            // When strength is above 255, the entry bytes are packed without mixing. Each channel
            // keeps its top five bits: byte 2 goes to bits 10-14, byte 1 to bits 5-9 and byte 0 to
            // bits 0-4. For example, bytes 0xFF, 0x80 and 0x10 give 0x1F | 0x200 | 0x800 = 0xA1F.
            if (ctx.C && !ctx.Z) {
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 0, 3, 0, 3);
                ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 2, 470424586u);
                ctx.R1 = 0xF8;
                ctx.R2 = ctx.R1;
                ctx.R2 &= ctx.R0;
                ctx.R2 <<= 7;
                ctx.R3 = AGBModern.Memory.Read8(ctx.R4 + 1, 1075331096u);
                ctx.R0 = ctx.R1;
                ctx.R0 &= ctx.R3;
                ctx.R0 <<= 2;
                ctx.R2 |= ctx.R0;
                ctx.R0 = AGBModern.Memory.Read8(ctx.R4, 147392713u);
                ctx.R1 &= ctx.R0;
                ctx.R1 >>= 3;
                ctx.R1 |= ctx.R2;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R2 == 0;
                // When strength is zero, the same packing is applied to the target bytes saved at
                // [sp], and the table entry is not read.
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(12, 0, 3, 0, 3);
                    ctx.R0 = ctx.R13;
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 2, 470424586u);
                    ctx.R1 = 0xF8;
                    ctx.R2 = ctx.R1;
                    ctx.R2 &= ctx.R0;
                    ctx.R2 <<= 7;
                    ctx.R0 = ctx.R13;
                    ctx.R3 = AGBModern.Memory.Read8(ctx.R0 + 1, 1075331096u);
                    ctx.R0 = ctx.R1;
                    ctx.R0 &= ctx.R3;
                    ctx.R0 <<= 2;
                    ctx.R2 |= ctx.R0;
                    ctx.R0 = ctx.R13;
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 147392713u);
                    ctx.R1 &= ctx.R0;
                    ctx.R1 >>= 3;
                    ctx.R1 |= ctx.R2;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Each channel becomes ((256 - s) * target + s * source) >> 8, masked with
                    // 0xF8. With s = 128, source 0xF8 and target 0: 128 * 248 = 31744, >> 8 = 124,
                    // & 0xF8 = 0x78.
                    AGBModern.Scheduler.Cycles += 6 + CPUTiming.ROMFetch(20, 0, 8, 4, 8);
                    ctx.R1 = 128;
                    ctx.R1 <<= 1;
                    ctx.R0 = ctx.R1;
                    // Here s is between 1 and 255, so 256 - s is between 1 and 255, and the 16-bit
                    // trim leaves it unchanged.
                    ctx.R0 -= ctx.R2;
                    ctx.R0 <<= 16;
                    ctx.R0 >>= 16;
                    ctx.R1 = ctx.R13;
                    ctx.R1 = AGBModern.Memory.Read8(ctx.R1, 1128743751u);
                    // The target-weighted products are staged in R7 (byte 0), R6 (byte 1) and R1
                    // (byte 2) before any entry byte is read.
                    ctx.R7 = ctx.R1;
                    AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R7);
                    ctx.R7 = ctx.R0 * ctx.R7;
                    ctx.R1 = ctx.R13;
                    ctx.R1 = AGBModern.Memory.Read8(ctx.R1 + 1, 1128678214u);
                    ctx.R6 = ctx.R1;
                    AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R6);
                    ctx.R6 = ctx.R0 * ctx.R6;
                    ctx.R1 = ctx.R13;
                    ctx.R1 = AGBModern.Memory.Read8(ctx.R1 + 2, 2023782560u);
                    AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                    ctx.R1 = ctx.R0 * ctx.R1;
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 2, 406853696u);
                    AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                    ctx.R0 = ctx.R2 * ctx.R0;
                    ctx.R0 += ctx.R1;
                    // Each sum is at most 255 * 256 = 65280, so the signed shift acts like an
                    // unsigned one and the result fits in 8 bits.
                    ctx.R0 = (uint)((int)ctx.R0 >> 8);
                    ctx.R3 = 0xF8;
                    ctx.R0 &= ctx.R3;
                    ctx.R5 = ctx.R0 << 7;
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 1, 427825536u);
                    AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                    ctx.R0 = ctx.R2 * ctx.R0;
                    ctx.R0 += ctx.R6;
                    ctx.R0 = (uint)((int)ctx.R0 >> 8);
                    ctx.R0 &= ctx.R3;
                    ctx.R1 = ctx.R0 << 2;
                    ctx.R1 |= ctx.R5;
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R4, 1128416066u);
                    ctx.R2 = ctx.R12;
                    AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R2);
                    ctx.R2 = ctx.R0 * ctx.R2;
                    ctx.R0 = ctx.R2;
                    ctx.R0 += ctx.R7;
                    ctx.R0 = (uint)((int)ctx.R0 >> 8);
                    ctx.R0 &= ctx.R3;
                    ctx.R0 >>= 3;
                    ctx.R1 |= ctx.R0;
                }
            }
            // The packed color is stored at [sp+4], and its address, not the value, goes in R1. R0
            // gets the color index from R8.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            ctx.R0 = ctx.R13 + 4;
            AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
            ctx.R1 = ctx.R0 + 0;
            // These flag writes match what a flag-setting copy of R0 into R1 produces.
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            ctx.C = ctx.R1 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ ctx.R1) & ctx.R1) < 0;
            ctx.R0 = ctx.R8;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to this routine's return point before the call. If the call is unwinding
            // and TryResumeAt refuses this point, the method returns at once without running the
            // epilogue.
            ctx.R14 = 134233333;
            Funcs.SetBGPaletteBufferColor(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134233332)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // The epilogue undoes the prologue in reverse order. It drops the 8 bytes of locals,
            // pops saved R8 through R3, restores R4-R7, and then pops the saved link value into
            // R0.
            ctx.R13 += 8;
            uint popAddress = ctx.R13;
            ctx.R3 = AGBModern.Memory.Read32(popAddress, 3169893616u);
            ctx.R13 = popAddress + 4;
            ctx.R8 = ctx.R3;
            uint restoreAddress = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(restoreAddress, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(restoreAddress + 4, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(restoreAddress + 8, 1191200512u);
            ctx.R7 = AGBModern.Memory.Read32(restoreAddress + 12, 1191200512u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(restoreAddress, 4);
            ctx.R13 = restoreAddress + 16;
            uint returnSlot = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(returnSlot, 3052451312u);
            ctx.R13 = returnSlot + 4;
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
            // If the popped target equals the caller's return address, the method just returns to
            // its C# caller. The unsigned subtraction lets one compare cover addresses 134233114
            // to 134233343, since lower targets wrap to huge values. A target in that range raises
            // a jump error, and any other target goes through IndirectJump.
            if ((target & ~1U) != returnAddress) {
                if ((target & ~1U) - 134233114 <= 229) {
                    throw Recomp.JumpError("BlendSinglePalette", 134233342, target);
                }
                Recomp.IndirectJump(ctx, target);
                return;
            }
        }

        /// <summary>
        /// This takes a single argument in R0, which picks both the record and the row of 16 color
        /// indices. R8-R10 are saved as well as R4-R7 and the link value, because the body uses
        /// them as scratch.
        /// </summary>
        public static void BlendRowPalette(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1U;
            AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(14, 4, 5, 2, 3);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint stackPointer = ctx.R13;
            uint frame = stackPointer - 20;
            AGBModern.Memory.Write32(frame, ctx.R4);
            AGBModern.Memory.Write32(frame + 4, ctx.R5);
            AGBModern.Memory.Write32(frame + 8, ctx.R6);
            AGBModern.Memory.Write32(frame + 12, ctx.R7);
            AGBModern.Memory.Write32(frame + 16, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = stackPointer - 20;
            // R8-R10 are copied through R5-R7, which are already saved, and pushed as a 12-byte
            // block. The epilogue reverses this through R3-R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint highStack = ctx.R13;
            uint highFrame = highStack - 12;
            AGBModern.Memory.Write32(highFrame, ctx.R5);
            AGBModern.Memory.Write32(highFrame + 4, ctx.R6);
            AGBModern.Memory.Write32(highFrame + 8, ctx.R7);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(highFrame, 3);
            ctx.R13 = highStack - 12;
            // These 12 bytes of locals hold three values: [sp] is the target color word, [sp+4]
            // the result halfword, and [sp+8] the precomputed byte-0 product for the mixing path.
            ctx.R13 -= 12;
            ctx.R0 <<= 16;
            ctx.R0 >>= 16;
            ctx.R1 = ctx.R0 << 2;
            ctx.R1 += ctx.R0;
            ctx.R1 <<= 2;
            ctx.R2 = 50334720u;
            ctx.R1 += ctx.R2;
            // The strength stays in R6, and each branch below reads it from there.
            ctx.R6 = Halfword(ctx.R1 + 2, 2432733440u);
            ctx.R1 = Word(ctx.R1 + 4, 83887360u);
            AGBModern.Memory.Write32(ctx.R13, ctx.R1);
            // R8 = (R0 << 20) >> 16, which is 16 times the low 12 bits of R0. So row 3 starts at
            // index 48 and its entries start 192 bytes past the table base. Row 0x1003 also gives
            // 48, because bits above 11 are shifted out.
            ctx.R0 = ctx.R0 << 20;
            ctx.R0 >>= 16;
            ctx.R8 = ctx.R0;
            ctx.R1 = ctx.R0 << 2;
            ctx.R0 = 50332672u;
            ctx.R4 = ctx.R1 + ctx.R0;
            uint strength = ctx.R6;
            ctx.Z = strength == 255;
            ctx.C = strength >= 255;
            uint index;
            uint difference;
            // When strength is above 255, each of the 16 entries is packed unmixed and sent on its
            // own.
            if (ctx.C && !ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = 0;
                ctx.R7 = 0xF8;
                // R6 no longer needs the strength in this branch, so it now points at the result
                // halfword at [sp+4]. R7 holds the 0xF8 mask for every pass.
                ctx.R6 = ctx.R13 + 4;
                while (true) {
                    AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(12, 1, 4, 0, 3);
                    // Events are checked on every pass, so events that come due partway through a
                    // row run between colors.
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 2, 1073823745u);
                    ctx.R1 = ctx.R7;
                    ctx.R1 &= ctx.R0;
                    ctx.R1 <<= 7;
                    ctx.R2 = AGBModern.Memory.Read8(ctx.R4 + 1, 1074806800u);
                    ctx.R0 = ctx.R7;
                    ctx.R0 &= ctx.R2;
                    ctx.R0 <<= 2;
                    ctx.R1 |= ctx.R0;
                    ctx.R2 = AGBModern.Memory.Read8(ctx.R4, 1074806800u);
                    ctx.R0 = ctx.R7;
                    ctx.R0 &= ctx.R2;
                    ctx.R0 >>= 3;
                    ctx.R0 |= ctx.R1;
                    AGBModern.Memory.Write16(ctx.R6, (ushort)ctx.R0);
                    ctx.R1 = ctx.R8;
                    // R0 = row start + R5 is the index of the color handled in this pass.
                    ctx.R0 = ctx.R1 + ctx.R5;
                    ctx.R1 = ctx.R6 + 0;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0;
                    ctx.C = ctx.R1 < ctx.R6;
                    ctx.V = (int)((ctx.R6 ^ ctx.R1) & ctx.R1) < 0;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134233439;
                    Funcs.SetBGPaletteBufferColor(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134233438)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // R4 advances to the next 4-byte entry, in step with R5.
                    ctx.R4 += 4;
                    ctx.R5 += 1;
                    index = ctx.R5;
                    difference = index - 15;
                    ctx.N = (int)difference < 0;
                    ctx.Z = difference == 0;
                    ctx.C = index >= 15;
                    ctx.V = (int)((index ^ 15) & (index ^ difference)) < 0;
                    // The break uses signed greater-than. R5 reads 1 to 16 after the increment,
                    // and the loop stops only at 16, so indices R8 + 0 through R8 + 15 are each
                    // handled once.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R6 == 0;
                // When strength is zero, the target color is packed once into [sp+4] and the entry
                // table is not read at all.
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(12, 1, 4, 0, 3);
                    ctx.R4 = ctx.R13 + 4;
                    ctx.R0 = ctx.R13;
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 2, 470424586u);
                    ctx.R1 = 0xF8;
                    ctx.R2 = ctx.R1;
                    ctx.R2 &= ctx.R0;
                    ctx.R2 <<= 7;
                    ctx.R0 = ctx.R13;
                    ctx.R3 = AGBModern.Memory.Read8(ctx.R0 + 1, 1075331096u);
                    ctx.R0 = ctx.R1;
                    ctx.R0 &= ctx.R3;
                    ctx.R0 <<= 2;
                    ctx.R2 |= ctx.R0;
                    ctx.R0 = ctx.R13;
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 147392713u);
                    ctx.R1 &= ctx.R0;
                    ctx.R1 >>= 3;
                    ctx.R1 |= ctx.R2;
                    AGBModern.Memory.Write16(ctx.R4, (ushort)ctx.R1);
                    ctx.R5 = 0;
                    // In this loop only the index changes. The halfword at [sp+4] is not
                    // rewritten, and R4 points at it rather than at the entry table.
                    while (true) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R2 = ctx.R8;
                        ctx.R0 = ctx.R2 + ctx.R5;
                        ctx.R1 = ctx.R4 + 0;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0;
                        ctx.C = ctx.R1 < ctx.R4;
                        ctx.V = (int)((ctx.R4 ^ ctx.R1) & ctx.R1) < 0;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134233511;
                        Funcs.SetBGPaletteBufferColor(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134233510)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R5 += 1;
                        index = ctx.R5;
                        difference = index - 15;
                        ctx.N = (int)difference < 0;
                        ctx.Z = difference == 0;
                        ctx.C = index >= 15;
                        ctx.V = (int)((index ^ 15) & (index ^ difference)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // For mixing, (256 - s) times each target byte is computed once per row. The
                    // byte-0 product goes to [sp+8], byte 1 to R10 and byte 2 to R9. Each pass
                    // then only multiplies entry bytes by s in R6 and adds these products.
                    AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(10, 0, 6, 1, 6);
                    ctx.R1 = 128;
                    ctx.R1 <<= 1;
                    ctx.R0 = ctx.R1;
                    ctx.R0 -= ctx.R6;
                    ctx.R0 <<= 16;
                    ctx.R0 >>= 16;
                    ctx.R1 = ctx.R13;
                    ctx.R1 = AGBModern.Memory.Read8(ctx.R1, 1128416066u);
                    ctx.R2 = ctx.R1;
                    AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R2);
                    ctx.R2 = ctx.R0 * ctx.R2;
                    AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R2);
                    ctx.R1 = ctx.R13;
                    ctx.R1 = AGBModern.Memory.Read8(ctx.R1 + 1, 1128416066u);
                    ctx.R2 = ctx.R1;
                    AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R2);
                    ctx.R2 = ctx.R0 * ctx.R2;
                    ctx.R10 = ctx.R2;
                    ctx.R1 = ctx.R13;
                    ctx.R1 = AGBModern.Memory.Read8(ctx.R1 + 2, 1128416066u);
                    ctx.R2 = ctx.R1;
                    AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R2);
                    ctx.R2 = ctx.R0 * ctx.R2;
                    ctx.R9 = ctx.R2;
                    ctx.R5 = 0;
                    ctx.R7 = ctx.R13 + 4;
                    while (true) {
                        AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(16, 1, 4, 4, 3);
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        // This follows the same channel formula and packing as the single-color
                        // version. With s = 64, source 0xF8 and target 0x08: 64 * 248 + 192 * 8 =
                        // 17408, >> 8 = 68, & 0xF8 = 0x40.
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 2, 1145586760u);
                        AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                        ctx.R0 = ctx.R6 * ctx.R0;
                        ctx.R0 += ctx.R9;
                        ctx.R0 = (uint)((int)ctx.R0 >> 8);
                        ctx.R3 = 0xF8;
                        ctx.R0 &= ctx.R3;
                        ctx.R2 = ctx.R0 << 7;
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 1, 1146111056u);
                        AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                        ctx.R0 = ctx.R6 * ctx.R0;
                        ctx.R0 += ctx.R10;
                        ctx.R0 = (uint)((int)ctx.R0 >> 8);
                        ctx.R0 &= ctx.R3;
                        ctx.R1 = ctx.R0 << 2;
                        ctx.R1 |= ctx.R2;
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R4, 2583861762u);
                        AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                        ctx.R0 = ctx.R6 * ctx.R0;
                        // The byte-0 product is read back from [sp+8], because R9 and R10 already
                        // hold the other two.
                        ctx.R2 = Word(ctx.R13 + 8, 301994496u);
                        ctx.R0 += ctx.R2;
                        ctx.R0 = (uint)((int)ctx.R0 >> 8);
                        ctx.R0 &= ctx.R3;
                        ctx.R0 >>= 3;
                        ctx.R1 |= ctx.R0;
                        AGBModern.Memory.Write16(ctx.R7, (ushort)ctx.R1);
                        ctx.R1 = ctx.R8;
                        ctx.R0 = ctx.R1 + ctx.R5;
                        ctx.R1 = ctx.R7 + 0;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0;
                        ctx.C = ctx.R1 < ctx.R7;
                        ctx.V = (int)((ctx.R7 ^ ctx.R1) & ctx.R1) < 0;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134233621;
                        Funcs.SetBGPaletteBufferColor(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134233620)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R4 += 4;
                        ctx.R5 += 1;
                        index = ctx.R5;
                        difference = index - 15;
                        ctx.N = (int)difference < 0;
                        ctx.Z = difference == 0;
                        ctx.C = index >= 15;
                        ctx.V = (int)((index ^ 15) & (index ^ difference)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // The epilogue drops the 12 bytes of locals, pops the saved R8-R10 into R3-R5 and
            // moves them back, then restores R4-R7 and pops the link value into R0.
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 += 12;
            uint highRestore = ctx.R13;
            ctx.R3 = AGBModern.Memory.Read32(highRestore, 1184974497u);
            ctx.R4 = AGBModern.Memory.Read32(highRestore + 4, 1184974497u);
            ctx.R5 = AGBModern.Memory.Read32(highRestore + 8, 1184974497u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(highRestore, 3);
            ctx.R13 = highRestore + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint restoreAddress = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(restoreAddress, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(restoreAddress + 4, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(restoreAddress + 8, 1191200512u);
            ctx.R7 = AGBModern.Memory.Read32(restoreAddress + 12, 1191200512u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(restoreAddress, 4);
            ctx.R13 = restoreAddress + 16;
            uint returnSlot = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(returnSlot, 3044062576u);
            ctx.R13 = returnSlot + 4;
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
            if ((target & ~1U) != returnAddress) {
                // The same dispatch as the single-color version applies here. The unsigned
                // subtraction makes one compare cover 134233346 to 134233643, and targets in that
                // range raise a jump error.
                if ((target & ~1U) - 134233346 <= 297) {
                    throw Recomp.JumpError("BlendRowPalette", 134233642, target);
                }
                Recomp.IndirectJump(ctx, target);
                return;
            }
        }
    }
}
