/*
 * VBlank_CB writes a fixed series of halfwords on each call. It updates the halfword at 0x040000BA
 * and stores constants and two values copied from memory at addresses starting at 0x4000048. It
 * then fills the four halfwords from 0x04000040 to 0x04000046, from a table reached through the
 * word at 0x2026E38's neighbour 0x2026E3C when the byte at 0x2026E38 is nonzero, and with zeros
 * otherwise. InitFlash calls IdentifyFlash, GetInterruptHandler and SetFlashTimerIntr in turn. It
 * writes 1 to the byte at 0x203B0B4, which ClearFlashData and ReadFlashData test, only when
 * IdentifyFlash and SetFlashTimerIntr both return zero in their low 16 bits.
 */
using static LibRecomp.Recomp;
using static RecompiledFuncs.Funcs;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

using AGBModern;
using LibRecomp;

public static partial class Funcs {
    public static partial class Original {
        
        public static void VBlank_CB(RecompContext ctx) {
            uint _return = ctx.R14 & ~1u;
            
            Cycles += 12 + CPUTiming.ROMFetch(16, 13, 9, 10, 4);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            
            uint stack = ctx.R13;
            Memory.Write32(stack - 4, ctx.R14);
            ctx.R13 = stack - 4;
            
            ctx.R2 = 0x040000BA;
            // The halfword is written twice: first with bit 15 set and bits 9, 12 and 13 cleared,
            // then again with bit 15 cleared. A read of 0xB600 becomes 0x8400 and then 0x0400.
            ctx.R0 = Loads.Halfword(ctx.R2, 0x021B021B);
            
            ctx.R3 = 0x80;
            ctx.R3 <<= 8;
            ctx.R1 = ctx.R3;
            ctx.R0 |= ctx.R1;
            
            ctx.R1 = 0xCDFF;
            ctx.R0 &= ctx.R1;
            Memory.Write16(ctx.R2, (ushort)ctx.R0);
            
            ctx.R1 = 0x7FFF;
            ctx.R0 &= ctx.R1;
            Memory.Write16(ctx.R2, (ushort)ctx.R0);
            
            // R1 advances by 2, 6 and 2 to reach 0x400004A, 0x4000050 and 0x4000052; the last two
            // receive halfwords read from 0x202D7FC and 0x202D7FA.
            ctx.R1 = 0x4000048;
            ctx.R2 = 0x3F3F;
            ctx.R0 = ctx.R2;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            
            ctx.R1 += 2;
            ctx.R0 = 0x3D;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            
            ctx.R1 += 6;
            ctx.R0 = 0x202D7FC;
            ctx.R0 = Loads.Halfword(ctx.R0, 0x31023102);
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            
            ctx.R1 += 2;
            ctx.R0 = 0x202D7FA;
            ctx.R0 = Loads.Halfword(ctx.R0, 0x48114811);
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            
            ctx.R0 = 0x2026E38;
            ctx.R1 = Memory.Read8(ctx.R0, 0xD02BD02B);
            
            // A nonzero byte selects the table path, while a zero byte leaves R1 at 0 so the other
            // path stores zeros.
            uint t = ctx.R1;
            ctx.Z = t == 0u;
            if (!ctx.Z) {
                Cycles += 9 + CPUTiming.ROMFetch(6, 6, 3, 11, 2);
            
                ctx.R1 = 0x040000B0;
                ctx.R0 = 0x2026E3C;
                ctx.R2 = Loads.Word(ctx.R0, 0x60086008);
            
                // Three words go to 0x040000B0, 0x040000B4 and 0x040000B8: the table address plus
                // 4, 0x04000040 and a constant. The word read back from 0x040000B8 is discarded
                // because R0 is overwritten next.
                ctx.R0 = ctx.R2 + 4;
                Memory.Write32(ctx.R1, ctx.R0);
                
                ctx.R3 = 0x04000040;
                Memory.Write32(ctx.R1 + 4, ctx.R3);
                
                ctx.R0 = 0xa2600002;
                Memory.Write32(ctx.R1 + 8, ctx.R0);
                
                ctx.R0 = Loads.Word(ctx.R1 + 8, 0x80188018);
                
                ctx.R0 = Loads.Halfword(ctx.R2, 0x396E396E);
                Memory.Write16(ctx.R3, (ushort)ctx.R0);
                
                // 0x040000B0 minus 110 is 0x04000042, which receives the second table halfword.
                ctx.R1 = ctx.R1 - 110;
                ctx.R0 = Loads.Halfword(ctx.R2 + 2, 0x480D480D);
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                
                // These values let the shared code after the branch store 0xA0 at 0x04000044 and
                // 0x04000046.
                ctx.R0 = 0x04000044;
                ctx.R1 = 0xA0;
                
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
                // R1 is 0 here, so zeros go to 0x04000040 and 0x04000042, and the shared code
                // below writes zeros to the next two halfwords as well.
                ctx.R0 = 0x04000040;
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
            
                ctx.R0 = ctx.R0 + 2;
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                
                ctx.R0 = ctx.R0 + 2;
            }
            
            Cycles += 1 + CPUTiming.ROMFetch(0, 2, 2, 1, 0);
            // Both paths meet with R0 at 0x04000044 and store R1 there and at the following
            // halfword; the flags set by the add are never read.
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            
            uint r0 = ctx.R0;
            uint num = 2u; uint sum = r0 + num;
            ctx.N = (int)sum < 0; ctx.Z = (int)sum == 0; ctx.C = sum < r0;
            ctx.V = ((r0 ^ sum) & (num ^ sum)) >> 31 != 0;
            
            ctx.R0 = sum;
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            
            stack = ctx.R13;
            // The saved link value is popped and handled with the same return-or-jump check as the
            // other routines.
            ctx.R0 = Memory.Read32(stack, 0x00400040);
            
            ctx.R13 = stack + 4;
            
            uint target = ctx.R0;
            
            Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != _return) {
                if ((target & ~1u) >= 134270550u && (target & ~1u) < 134270732u) throw JumpError("VBlank_CB", 134270726u, target);
                IndirectJump(ctx, target);
            }
        }
        
        public static void InitFlash(RecompContext ctx) {
            uint _return = ctx.R14 & ~1u;
            
            Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            
            uint stack = ctx.R13;
            Memory.Write32(stack - 4, ctx.R14);
            ctx.R13 = stack - 4;
            
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            
            // IdentifyFlash is called first, and its result is shifted left by 16 so only its low
            // halfword decides the branch; 0x10000, for example, counts as zero.
            ctx.R14 = 134270739u; IdentifyFlash(ctx); if (IsUnwinding && !TryResumeAt(134270738u)) return;
            
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 16;
            
            uint num = ctx.R0; uint num2 = 0u; uint diff_1 = num - num2;
            ctx.N = (int)diff_1 < 0; ctx.Z = diff_1 == 0; ctx.C = num >= num2;
            ctx.V = ((num ^ num2) & ((uint)num ^ diff_1)) >> 31 != 0;
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // On a zero result, GetInterruptHandler is called with R0 = 3, and its result is
                // passed to SetFlashTimerIntr as R1 with R0 = 2.
                ctx.R0 = 3;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
                
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134270751u; GetInterruptHandler(ctx); if (IsUnwinding && !TryResumeAt(134270750u)) return;
                
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                var value = ctx.R0;
                var num3 = 0u;
                var sum_2 = value + num3;
                ctx.C = sum_2 < value; ctx.V = (int)(((value ^ sum_2) & (num3 ^ sum_2))) < 0;
                ctx.R1 = sum_2;

                ctx.R0 = 2;
                
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
                
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134270759u; SetFlashTimerIntr(ctx); if (IsUnwinding && !TryResumeAt(134270758u)) return;
                
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 16;
                
                uint num4 = ctx.R0;
                uint num5 = 0u;
                uint diff_2 = num4 - num5;
                ctx.N = (int)diff_2 < 0; ctx.Z = diff_2== 0; ctx.C = num4 >= num5;
                ctx.V = ((num4 ^ num5) & ((uint)num4 ^ diff_2)) >> 31 != 0;
                // A nonzero low halfword from SetFlashTimerIntr leaves the byte at 0x203B0B4
                // unchanged.
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    ctx.R1 = 0x203B0B4;
                    ctx.R0 = 1;
                    ctx.N = false;
                    ctx.Z = false;
                    
                    Cycles += 1 + CPUTiming.ROMFetch(1, 2, 1, 0, 1);
                    // Writing 1 here lets ClearFlashData and ReadFlashData go past their zero
                    // check.
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                }
            } else {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            stack = ctx.R13;
            ctx.R0 = Memory.Read32(stack, 0);
            ctx.R13 = stack + 4;
            
            uint intr_start = ctx.R0;
            Cycles += CPUTiming.JumpCycles(intr_start, (intr_start & 1) != 0);
            if ((intr_start & ~1u) != _return) {
                // The range holds InitFlash's own call-site addresses, so a popped target inside
                // it other than the return address is reported as a JumpError.
                if ((intr_start & ~1u) >= 134270734u && (intr_start & ~1u) < 134270780u) throw JumpError("InitFlash", 134270772u, intr_start);
                IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
