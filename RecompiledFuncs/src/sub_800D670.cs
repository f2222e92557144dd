/*
 * Routines that work on two areas: the 264-byte slots starting at 0x202D910 (the layout
 * sub_800D600 checks) and a block at 0x202DCF8. sub_800D670 hands CpuCopy an address 4 bytes into
 * a chosen slot. sub_800D68C passes a whole slot to MemoryFill8 with zero and length 264.
 * sub_800D7B8 sets the byte at 0x202DD00 when 0x202DCF8 is nonzero, and sub_800D7D0 clears that
 * byte after several writes in the 0x4000000 range. sub_800D6AC calls CpuSet three times and then
 * builds a table of pointers into the 0x202DCF8 block. Each routine charges cycles, runs due
 * events, and ends by popping a target that is either returned to directly or sent to
 * Recomp.IndirectJump. Each one that calls a helper first sets R14 to the address after the call
 * and afterwards checks Recomp.IsUnwinding.
 */
using System;
using LibRecomp;
using AGBModern;

#pragma warning disable CS0162

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_800D670(RecompContext ctx) {
                // The caller's return address has bit 0 cleared; the popped target is compared
                // with it at the end.
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 2, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint sp183 = ctx.R13;
                // Only R14 is pushed, because nothing else here needs saving.
                Memory.Write32(sp183 - 4, ctx.R14);
                ctx.R13 = sp183 - 4;
                ctx.R3 = ctx.R1;
                // (R0 << 5) + R0 = 33 * R0, and << 3 makes that 264 * R0, the slot stride. For R0
                // = 2 this gives 0x202D914 + 0x210 = 0x202DB24, 4 bytes into slot 2.
                ctx.R1 = ctx.R0 << 5;
                ctx.R1 += ctx.R0;
                ctx.R1 <<= 3;
                ctx.R0 = 0x202D914;
                ctx.R1 += ctx.R0;
                uint temp_r12 = ctx.R3;
                uint temp_r00 = 0x0;
                // An add of 0 moves the caller's R1 into R0 and sets flags: C and V end up clear.
                // R2 reaches CpuCopy unchanged.
                uint temp_r1 = temp_r12 + temp_r00;
                ctx.N = (int)(temp_r1) < 0;
                ctx.Z = (temp_r1 == 0);
                ctx.C = (temp_r1 < temp_r12);
                ctx.V = (int)((temp_r12 ^ temp_r1) & (temp_r00 ^ temp_r1)) < 0;
                ctx.R0 = temp_r1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the address just past the call with bit 0 set. Afterwards, if the
                // stack is unwinding and TryResumeAt cannot resume here, the method leaves without
                // popping its saved word.
                ctx.R14 = 0x0800D685;
                CpuCopy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800D684)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint temp_r52 = ctx.R13;
                // The target is popped into R0, so on exit R0 holds that address and no value from
                // CpuCopy.
                ctx.R0 = Memory.Read32(temp_r52, 0xD914D914);
                ctx.R13 = temp_r52 + 4;
                uint targetAddress = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1) != 0);
                if ((targetAddress & ~1u) != returnAddress) {
                    if ((targetAddress & ~1u) >= 0x0800d672 && (targetAddress & ~1u) < 0x0800d68c) {
                        throw Recomp.JumpError("sub_800D670", 0x0800d686, targetAddress);
                    }
                    Recomp.IndirectJump(ctx, targetAddress);
                }
                return;
            }

            public static void sub_800D7B8(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint sp180 = ctx.R13;
                Memory.Write32(sp180 - 4, ctx.R14);
                ctx.R13 = sp180 - 4;
                ctx.R1 = 0x202DCF8;
                // Reads the byte at 0x202DCF8. Only when it is nonzero does the other branch write
                // 1 to the byte 8 further on, 0x202DD00, which sub_800D7D0 clears.
                ctx.R0 = Memory.Read8(ctx.R1, 0xD001D001);
                uint temp_r03 = ctx.R0;
                uint temp_r8 = 0x0;
                uint temp_r00 = temp_r03 - temp_r8;
                ctx.N = (int)(temp_r00) < 0;
                ctx.Z = (temp_r00 == 0);
                ctx.C = (temp_r03 >= temp_r8);
                ctx.V = (int)((temp_r03 ^ temp_r8) & (temp_r03 ^ temp_r00)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    uint temp_r02 = 0x1;
                    ctx.N = (int)(temp_r02) < 0;
                    ctx.Z = (temp_r02 == 0);
                    ctx.R0 = temp_r02;
                    Memory.Write8(ctx.R1 + 8, (byte)ctx.R0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                    uint temp_r02_2 = ctx.R13;
                    // Both exits pop into R0, so the byte that was read is not handed back.
                    ctx.R0 = Memory.Read32(temp_r02_2, 0);
                    ctx.R13 = temp_r02_2 + 4;
                    uint targetAddress = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1) != 0);
                    if ((targetAddress & ~1u) != returnAddress) {
                        if ((targetAddress & ~1u) >= 0x0800d7ba && (targetAddress & ~1u) < 0x0800d7d0) {
                            throw Recomp.JumpError("sub_800D7B8", 0x0800d7c8, targetAddress);
                        }
                        Recomp.IndirectJump(ctx, targetAddress);
                    }
                    return;
                }
                // The zero case writes nothing. It returns through the same pop and range check as
                // the other branch.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint temp_r52 = ctx.R13;
                ctx.R0 = Memory.Read32(temp_r52, 0);
                ctx.R13 = temp_r52 + 4;
                uint targetAddress_2 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress_2, (targetAddress_2 & 1) != 0);
                if ((targetAddress_2 & ~1u) != returnAddress) {
                    if ((targetAddress_2 & ~1u) >= 0x0800d7ba && (targetAddress_2 & ~1u) < 0x0800d7d0) {
                        throw Recomp.JumpError("sub_800D7B8", 0x0800d7c8, targetAddress_2);
                    }
                    Recomp.IndirectJump(ctx, targetAddress_2);
                }
                return;
            }

            public static void sub_800D7D0(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 10 + CPUTiming.ROMFetch(8, 13, 7, 11, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint sp185 = ctx.R13;
                uint sp181 = sp185 - 8;
                Memory.Write32(sp181, ctx.R4);
                Memory.Write32(sp181 + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp181, 2);
                ctx.R13 = sp185 - 8;
                ctx.R3 = 0x4000208;
                ctx.R4 = 0x0;
                // The halfword at 0x4000200 is changed while 0x4000208 holds 0. Afterwards
                // 0x4000208 is set to 1 without looking at its earlier value.
                Memory.Write16(ctx.R3, (ushort)ctx.R4);
                ctx.R2 = 0x4000200;
                ctx.R1 = Loads.Halfword(ctx.R2, 0x40084008);
                ctx.R0 = 0xFF3F;
                // The mask 0xFF3F clears bits 6 and 7 of the value read back and keeps every other
                // bit.
                ctx.R0 &= ctx.R1;
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                ctx.R0 = 0x1;
                Memory.Write16(ctx.R3, (ushort)ctx.R0);
                ctx.R1 = 0x4000128;
                // One base register reaches three addresses. It writes halfword 0x2003 at
                // 0x4000128, steps back 0x1C to 0x400010C for word 0xB1FC, then steps forward 0xF6
                // to 0x4000202 for halfword 0xC0. 0xC0 covers the same two bits the mask above
                // clears.
                ctx.R2 = 0x2003;
                ctx.R0 = ctx.R2;
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R1 -= 0x1C;
                ctx.R0 = 0xB1FC;
                Memory.Write32(ctx.R1, ctx.R0);
                uint temp_r10 = ctx.R1;
                uint temp_r20 = 0xF6;
                uint temp_r11 = temp_r10 + temp_r20;
                ctx.C = (temp_r11 < temp_r10);
                ctx.V = (int)((temp_r10 ^ temp_r11) & (temp_r20 ^ temp_r11)) < 0;
                ctx.R1 = temp_r11;
                uint temp_r01 = 0xC0;
                ctx.N = (int)(temp_r01) < 0;
                ctx.Z = (temp_r01 == 0);
                ctx.R0 = temp_r01;
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R0 = 0x202DCF8;
                // R4 is still 0 from the start, so this clears the byte at 0x202DD00 that
                // sub_800D7B8 sets.
                Memory.Write8(ctx.R0 + 8, (byte)ctx.R4);
                uint sp1AC = ctx.R13;
                // R4 is popped before the target, the reverse of the push order.
                ctx.R4 = Memory.Read32(sp1AC, 0x47004700);
                ctx.R13 = sp1AC + 4;
                uint sp1B0 = ctx.R13;
                ctx.R0 = Memory.Read32(sp1B0, 0x02080208);
                ctx.R13 = sp1B0 + 4;
                uint targetAddress = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1) != 0);
                if ((targetAddress & ~1u) != returnAddress) {
                    if ((targetAddress & ~1u) >= 0x0800d7d2 && (targetAddress & ~1u) < 0x0800d820) {
                        throw Recomp.JumpError("sub_800D7D0", 0x0800d802, targetAddress);
                    }
                    Recomp.IndirectJump(ctx, targetAddress);
                }
                return;
            }

            public static void sub_800D68C(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 2, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint sp183 = ctx.R13;
                Memory.Write32(sp183 - 4, ctx.R14);
                ctx.R13 = sp183 - 4;
                // R0 = 264 * index + 0x202D910, built the same way as in sub_800D670 but from the
                // slot's first byte. For example, index 1 gives 0x202DA18.
                ctx.R1 = ctx.R0;
                ctx.R0 = ctx.R1 << 5;
                ctx.R0 += ctx.R1;
                ctx.R0 <<= 3;
                ctx.R1 = 0x202D910;
                uint temp_r1_2 = ctx.R0;
                uint temp_r00 = ctx.R1;
                uint temp_r0 = temp_r1_2 + temp_r00;
                ctx.V = (int)((temp_r1_2 ^ temp_r0) & (temp_r00 ^ temp_r0)) < 0;
                ctx.R0 = temp_r0;
                // R2 = 0x84 << 1 = 264, one whole slot. Bit 31 of 0x84 is 0, so the C flag taken
                // from the shift is clear.
                ctx.R2 = 0x84;
                uint temp_r2 = ctx.R2 << 1;
                ctx.C = (ctx.R2 & 0x8000_0000) != 0;
                ctx.R2 = temp_r2;
                uint temp_r01 = 0x0;
                ctx.N = (int)(temp_r01) < 0;
                ctx.Z = (temp_r01 == 0);
                ctx.R1 = temp_r01;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // MemoryFill8 receives R0 = slot start, R1 = 0 and R2 = 264. After it returns, the
                // same unwinding check applies as for the other helper calls.
                ctx.R14 = 0x0800D6A5;
                MemoryFill8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800D6A4)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint temp_r52 = ctx.R13;
                ctx.R0 = Memory.Read32(temp_r52, 0xD910D910);
                ctx.R13 = temp_r52 + 4;
                uint targetAddress = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1) != 0);
                if ((targetAddress & ~1u) != returnAddress) {
                    if ((targetAddress & ~1u) >= 0x0800d68e && (targetAddress & ~1u) < 0x0800d6ac) {
                        throw Recomp.JumpError("sub_800D68C", 0x0800d6a6, targetAddress);
                    }
                    Recomp.IndirectJump(ctx, targetAddress);
                }
                return;
            }

            public static void sub_800D6AC(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 9 + CPUTiming.ROMFetch(14, 15, 9, 9, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Saves R4–R7 and R14, then R8 and R9 through R6 and R7, then moves R13 down 4
                // more for a scratch word: 32 bytes in all, released in the reverse order.
                uint sp185 = ctx.R13;
                uint sp181 = sp185 - 20;
                Memory.Write32(sp181, ctx.R4);
                Memory.Write32(sp181 + 4, ctx.R5);
                Memory.Write32(sp181 + 8, ctx.R6);
                Memory.Write32(sp181 + 12, ctx.R7);
                Memory.Write32(sp181 + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp181, 5);
                ctx.R13 = sp185 - 20;
                ctx.R7 = ctx.R9;
                ctx.R6 = ctx.R8;
                uint sp173 = ctx.R13;
                uint sp168 = sp173 - 8;
                Memory.Write32(sp168, ctx.R6);
                Memory.Write32(sp168 + 4, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp168, 2);
                ctx.R13 = sp173 - 8;
                ctx.R13 -= 4;
                // The same bracket as in sub_800D7D0: 0 goes to 0x4000208, bits 6 and 7 of
                // 0x4000200 are cleared, then 1 is written back.
                ctx.R3 = 0x4000208;
                ctx.R4 = 0x0;
                Memory.Write16(ctx.R3, (ushort)ctx.R4);
                ctx.R2 = 0x4000200;
                ctx.R1 = Loads.Halfword(ctx.R2, 0x40084008);
                ctx.R0 = 0xFF3F;
                ctx.R0 &= ctx.R1;
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                ctx.R0 = 0x1;
                Memory.Write16(ctx.R3, (ushort)ctx.R0);
                ctx.R0 = 0x4000134;
                // Writes halfword 0 at 0x4000134. R2 = 0x4000200 - 0xD8 = 0x4000128 then gets word
                // 0x2000 (0x80 << 6).
                Memory.Write16(ctx.R0, (ushort)ctx.R4);
                ctx.R2 = ctx.R2 - 0x00D8;
                ctx.R0 = 0x80;
                ctx.R0 <<= 6;
                Memory.Write32(ctx.R2, ctx.R0);
                // The halfword is read back and ORed with 0x4003 rather than written outright, so
                // any bits the read returns are kept.
                ctx.R0 = Loads.Halfword(ctx.R2, 0x1C191C19);
                ctx.R3 = 0x4003;
                ctx.R1 = ctx.R3;
                ctx.R0 |= ctx.R1;
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                ctx.R0 = 0x0;
                // The scratch word is set to 0, and R0 carries its address into the first CpuSet,
                // with R1 = 0x202DCF8 and R2 = 0x5000048.
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R4 = 0x202DCF8;
                ctx.R2 = 0x5000048;
                ctx.R0 = ctx.R13;
                uint temp_r42 = ctx.R4;
                uint temp_r30 = 0x0;
                uint temp_r1_2 = temp_r42 + temp_r30;
                ctx.N = (int)(temp_r1_2) < 0;
                ctx.Z = (temp_r1_2 == 0);
                ctx.C = (temp_r1_2 < temp_r42);
                ctx.V = (int)((temp_r42 ^ temp_r1_2) & (temp_r30 ^ temp_r1_2)) < 0;
                ctx.R1 = temp_r1_2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0800D6F1;
                CpuSet(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800D6F0)) return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 2, 2, 1);
                // The next two calls pass 0x80001E8 and 0x8000228 in R0, 0x202DB78 and 0x202DBB8
                // in R1, and 0x4000010 and 0x4000050 in R2.
                ctx.R0 = 0x80001E8;
                ctx.R1 = 0x202DB78;
                ctx.R2 = 0x4000010;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0800D6FB;
                CpuSet(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800D6FA)) return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 2, 2, 1);
                ctx.R0 = 0x8000228;
                ctx.R1 = 0x202DBB8;
                ctx.R2 = 0x4000050;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0800D705;
                CpuSet(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800D704)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(17, 3, 3, 0, 0);
                ctx.R0 = 0x1;
                ctx.R0 = 0 - ctx.R0;
                // 0 - 1 stores 0xFFFFFFFF at 0x202DD0C. The words at R4+40 and R4+44 then get
                // R4+0x60 and R4+0x78, addresses inside the same block.
                Memory.Write32(ctx.R4 + 20, ctx.R0);
                ctx.R0 = ctx.R4;
                ctx.R0 += 0x60;
                Memory.Write32(ctx.R4 + 40, ctx.R0);
                ctx.R0 += 0x18;
                Memory.Write32(ctx.R4 + 44, ctx.R0);
                ctx.R3 = 0x0;
                // Loop state: R3 is the index and R2 a byte offset stepping by 0x48. R8 and R9 are
                // write cursors starting at R4+0x30 and R4+0x40. R12 and R6 are bases at R4+0x90
                // and R4+0xA8, and R5 starts at R4+0xC0.
                ctx.R5 = ctx.R4;
                ctx.R5 += 0xC0;
                ctx.R2 = 0x0;
                ctx.R7 = 0x30;
                ctx.R7 += ctx.R4;
                ctx.R8 = ctx.R7;
                ctx.R0 = 0x90;
                ctx.R0 += ctx.R4;
                ctx.R12 = ctx.R0;
                ctx.R6 = ctx.R4;
                ctx.R6 += 0xA8;
                ctx.R7 = 0x40;
                ctx.R7 += ctx.R4;
                ctx.R9 = ctx.R7;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(17, 3, 3, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // R7 is only a temporary for the high registers. Each store goes through R8 or
                    // R9, which advance by 4 afterwards.
                    ctx.R1 = ctx.R3 << 2;
                    ctx.R7 = ctx.R12;
                    ctx.R0 = ctx.R2 + ctx.R7;
                    ctx.R7 = ctx.R8;
                    ctx.R7 += 0x04;
                    ctx.R8 = ctx.R7;
                    ctx.R7 -= 0x04;
                    uint temp_r83 = ctx.R7;
                    Memory.Write32(temp_r83, ctx.R0);
                    ctx.R7 = temp_r83 + 4;
                    ctx.R0 = ctx.R2 + ctx.R6;
                    ctx.R7 = ctx.R9;
                    ctx.R7 += 0x04;
                    ctx.R9 = ctx.R7;
                    ctx.R7 -= 0x04;
                    uint temp_r93 = ctx.R7;
                    Memory.Write32(temp_r93, ctx.R0);
                    ctx.R7 = temp_r93 + 4;
                    ctx.R0 = ctx.R4;
                    ctx.R0 += 0x50;
                    ctx.R1 += ctx.R0;
                    // The third table is indexed by R3 * 4 from R4+0x50 and takes R5 before it
                    // steps by 0x48.
                    Memory.Write32(ctx.R1, ctx.R5);
                    ctx.R5 += 0x48;
                    ctx.R2 += 0x48;
                    ctx.R3 += 0x1;
                    uint temp_r31 = ctx.R3;
                    uint temp_r4 = 0x1;
                    uint temp_r03 = temp_r31 - temp_r4;
                    ctx.N = (int)(temp_r03) < 0;
                    ctx.Z = (temp_r03 == 0);
                    ctx.C = (temp_r31 >= temp_r4);
                    ctx.V = (int)((temp_r31 ^ temp_r4) & (temp_r31 ^ temp_r03)) < 0;
                    // The loop continues while R3 <= 1 as a signed value, so it makes exactly two
                    // passes. Pass 0 writes R4+0x90, R4+0xA8 and R4+0xC0 to R4+0x30, R4+0x40 and
                    // R4+0x50. Pass 1 writes R4+0xD8, R4+0xF0 and R4+0x108 to R4+0x34, R4+0x44 and
                    // R4+0x54.
                    if (!(!ctx.Z && ((ctx.N ? 1 : 0) ^ (ctx.V ? 1 : 0)) == 0)) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        break;
                    }
                }
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(5, 4, 5, 4, 3);
                ctx.R0 = 0x0;
                ctx.R3 = 0x4000208;
                Memory.Write16(ctx.R3, (ushort)ctx.R0);
                ctx.R2 = 0x4000200;
                // This time bit 7 is ORed into 0x4000200 inside the same 0/1 bracket. Bit 6,
                // cleared on entry, stays clear.
                ctx.R0 = Loads.Halfword(ctx.R2, 0x43084308);
                ctx.R1 = 0x80;
                ctx.R0 |= ctx.R1;
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                uint temp_r01 = 0x1;
                ctx.N = (int)(temp_r01) < 0;
                ctx.Z = (temp_r01 == 0);
                ctx.R0 = temp_r01;
                Memory.Write16(ctx.R3, (ushort)ctx.R0);
                // Drops the scratch word and restores R8 and R9 through R3 and R4, then restores
                // R4–R7. The target is popped into R0 last.
                ctx.R13 = ctx.R13 + 4;
                uint sp334 = ctx.R13;
                ctx.R3 = Memory.Read32(sp334, 0x46A146A1);
                ctx.R4 = Memory.Read32(sp334 + 4, 0x46A146A1);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp334, 2);
                ctx.R13 = sp334 + 8;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                uint sp338 = ctx.R13;
                ctx.R4 = Memory.Read32(sp338, 0x47004700);
                ctx.R5 = Memory.Read32(sp338 + 4, 0x47004700);
                ctx.R6 = Memory.Read32(sp338 + 8, 0x47004700);
                ctx.R7 = Memory.Read32(sp338 + 12, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp338, 4);
                ctx.R13 = sp338 + 16;
                uint sp346 = ctx.R13;
                uint sp342 = sp346 + 4;
                ctx.R0 = Memory.Read32(sp346, 0);
                ctx.R13 = sp342;
                uint targetAddress = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1) != 0);
                // A target inside this routine's own range that is not the caller's return address
                // raises JumpError; any other target goes to Recomp.IndirectJump.
                if ((targetAddress & ~1u) != returnAddress) {
                    if ((targetAddress & ~1u) >= 0x0800d6ae && (targetAddress & ~1u) < 0x0800d7b8) {
                        throw Recomp.JumpError("sub_800D6AC", 0x0800d780, targetAddress);
                    }
                    Recomp.IndirectJump(ctx, targetAddress);
                }
                return;
            }
        }
    }
}
