using LibRecomp;
using AGBModern;
using System.Runtime.Intrinsics;
using static System.Runtime.Intrinsics.X86.Sse;
using static System.Runtime.Intrinsics.X86.Sse2;
using static System.Runtime.Intrinsics.X86.Sse41;
using static System.Runtime.Intrinsics.X86.Ssse3;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_8042520(RecompContext ctx)
        {
            // Bit 0 is cleared so the return address popped at exit can be compared with this
            // value.
            var lr = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(5, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            //push       {r4, r5, r6, r7, lr}
            var tmp_0 = ctx.R13;
            ctx.R13 = ctx.R13 - 20u;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4u, ctx.R5);
            Memory.Write32(ctx.R13 + 8u, ctx.R6);
            Memory.Write32(ctx.R13 + 12u, ctx.R7);
            Memory.Write32(ctx.R13 + 16u, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(tmp_0 - 20u, 5);
            //mov        r7, r10
            ctx.R7 = ctx.R10;
            //mov        r6, r9
            ctx.R6 = ctx.R9;
            //mov        r5, r8
            ctx.R5 = ctx.R8;
            //push       {r5, r6, r7}
            tmp_0 = ctx.R13;
            ctx.R13 = ctx.R13 - 12u;
            Memory.Write32(ctx.R13, ctx.R5);
            Memory.Write32(ctx.R13 + 4u, ctx.R6);
            Memory.Write32(ctx.R13 + 8u, ctx.R7);
            Scheduler.Cycles -= SequentialSaving(tmp_0 - 12u, 3);
            //add        sp, #-0x3c
            ctx.R13 = ctx.R13 - 60u;
            //adds       r4, r0, #0x0
            tmp_0 = ctx.R0;
            var tmp_1 = 0u;
            var tmp_2 = tmp_0 + tmp_1;
            ctx.N = (int)tmp_2 < 0;
            ctx.Z = tmp_2 == 0;
            ctx.C = tmp_2 < tmp_0;
            ctx.V = (int)(((tmp_0 ^ tmp_2) & (tmp_1 ^ tmp_2)) & 0x80000000) != 0;
            ctx.R4 = tmp_2;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            //bl         ShouldDisplayEntity
            ctx.R14 = 134489395u; Funcs.ShouldDisplayEntity(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134489394u)) return;
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            //lsls       r0, r0, #0x18
            ctx.R0 = ctx.R0 << 24;
            // Only the low byte of the result counts. Zero skips all movement and returns -1.
            tmp_0 = ctx.R0;
            ctx.Z = tmp_0 == 0;
            if (!ctx.Z) Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Scheduler.Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);
            //ldr        r0, [r4, #0x70]
            ctx.R0 = Word(ctx.R4 + 112u, 2013624325u);
            //adds       r0, #0x46
            ctx.R0 = ctx.R0 + 70u;
            //ldrb       r5, [r0]
            ctx.R5 = Memory.Read8(ctx.R0, 671098880u);
            //ldr        r0, [r4, #0xc]
            ctx.R0 = Word(ctx.R4 + 12u, 3657488896u);
            //cmp        r0, #0x0
            tmp_0 = ctx.R0;
            var tmp_3 = 0u;
            var tmp_4 = tmp_0 - tmp_3;
            ctx.N = (int)tmp_4 < 0;
            ctx.V = (int)(((tmp_0 ^ tmp_3) & (tmp_0 ^ tmp_4)) & 0x80000000) != 0;
            // A negative value gets 255 added first so the shift pair below rounds toward zero. -1
            // becomes 254 and gives 0 instead of 0xFFFF (-1).
            if (ctx.N == ctx.V)
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                //adds       r0, #0xff
                ctx.R0 = ctx.R0 + 255u;
            }
            // The shift pair keeps bits 8..23, which is the value divided by 256 as a 16-bit
            // number. 0x1280 becomes 0x12 (18).
            Scheduler.Cycles += 3 + ROMFetch(5, 2, 2, 2, 1);
            //lsls       r0, r0, #0x8
            ctx.R0 = ctx.R0 << 8;
            //lsrs       r0, r0, #0x10
            ctx.R0 = ctx.R0 >> 16;
            // This mask keeps the upper halfword of sp+0x2c while X goes into the lower one. Y
            // then fills the upper half the same way.
            ctx.R1 = 4294901760u;
            //ldr        r2, [sp, #0x2c]
            ctx.R2 = Word(ctx.R13 + 44u, 1124221698u);
            //ands       r2, r1
            ctx.R2 = ctx.R2 & ctx.R1;
            //orrs       r2, r0
            ctx.R2 = ctx.R2 | ctx.R0;
            //str        r2, [sp, #0x2c]
            Memory.Write32(ctx.R13 + 44u, ctx.R2);
            //ldr        r0, [r4, #0x10]
            ctx.R0 = Word(ctx.R4 + 16u, 3657488896u);
            //cmp        r0, #0x0
            tmp_0 = ctx.R0;
            var tmp_5 = 0u;
            var tmp_6 = tmp_0 - tmp_5;
            ctx.N = (int)tmp_6 < 0;
            ctx.V = (int)(((tmp_0 ^ tmp_5) & (tmp_0 ^ tmp_6)) & 0x80000000) != 0;
            if (ctx.N == ctx.V)
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                //adds       r0, #0xff
                ctx.R0 = ctx.R0 + 255u;
            }
            Scheduler.Cycles += 8 + ROMFetch(16, 9, 10, 8, 5);
            //lsls       r0, r0, #0x8
            ctx.R0 = ctx.R0 << 8;
            //lsrs       r0, r0, #0x10
            ctx.R0 = ctx.R0 >> 16;
            //lsls       r0, r0, #0x10
            ctx.R0 = ctx.R0 << 16;
            ctx.R1 = 65535u;
            //ands       r1, r2
            ctx.R1 = ctx.R1 & ctx.R2;
            //orrs       r1, r0
            ctx.R1 = ctx.R1 | ctx.R0;
            //str        r1, [sp, #0x2c]
            Memory.Write32(ctx.R13 + 44u, ctx.R1);
            //asrs       r1, r1, #0x10
            tmp_0 = ctx.R1;
            ctx.R1 = (uint)((int)tmp_0 >> 16);
            // Y has a signed halfword subtracted from it, read at 98802 past the pointer stored at
            // this address. The difference is then halved toward zero. Adding the sign bit first
            // turns -5 into -4, so the result is -2 rather than -3.
            ctx.R0 = 33797144u;
            //ldr        r0, [r0]
            ctx.R0 = Word(ctx.R0, 411048064u);
            ctx.R2 = 98802u;
            //adds       r0, r0, r2
            ctx.R0 = ctx.R0 + ctx.R2;
            //movs       r2, #0x0
            ctx.R2 = 0u;
            //ldrsh      r0, [r0, r2]
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R2, 264769480u);
            //subs       r1, r1, r0
            ctx.R1 = ctx.R1 - ctx.R0;
            //lsrs       r0, r1, #0x1f
            ctx.R0 = ctx.R1 >> 31;
            //adds       r1, r1, r0
            ctx.R1 = ctx.R1 + ctx.R0;
            //asrs       r7, r1, #0x1
            ctx.R7 = (uint)((int)ctx.R1 >> 1);
            // The parameter block at sp+4 holds 357 at +0, 0 at +4, the entity byte at +8, and the
            // X and Y halfwords at +0xC and +0xE. It also holds zeros at +0x10 and +0x12, -1 at
            // +0x14 and the halved Y at +0x18. Its address goes to sub_8041764, and that call's
            // result r6 is passed to every sub_800E8AC call.
            ctx.R0 = 357u;
            //str        r0, [sp, #0x4]
            Memory.Write32(ctx.R13 + 4u, ctx.R0);
            //movs       r2, #0x0
            ctx.R2 = 0u;
            //str        r2, [sp, #0x8]
            Memory.Write32(ctx.R13 + 8u, ctx.R2);
            //str        r5, [sp, #0xc]
            Memory.Write32(ctx.R13 + 12u, ctx.R5);
            //add        r1, sp, #0x4
            ctx.R1 = ctx.R13 + 4u;
            //add        r4, sp, #0x2c
            ctx.R4 = ctx.R13 + 44u;
            //ldrh       r0, [r4]
            ctx.R0 = Halfword(ctx.R4, 2550896651u);
            //strh       r0, [r1, #0xc]
            Memory.Write16(ctx.R1 + 12u, (ushort)ctx.R0);
            //ldr        r0, [sp, #0x2c]
            ctx.R0 = Word(ctx.R13 + 44u, 2177401288u);
            //asrs       r0, r0, #0x10
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            //strh       r0, [r1, #0xe]
            Memory.Write16(ctx.R1 + 14u, (ushort)ctx.R0);
            //mov        r0, r1
            ctx.R0 = ctx.R1;
            //strh       r2, [r0, #0x10]
            Memory.Write16(ctx.R0 + 16u, (ushort)ctx.R2);
            //strh       r2, [r0, #0x12]
            Memory.Write16(ctx.R0 + 18u, (ushort)ctx.R2);
            //movs       r0, #0x1
            ctx.R0 = 1u;
            //subs       r0, r2, r0
            var tmp_7 = ctx.R0;
            var tmp_8 = 0u;
            var tmp_9 = tmp_8 - tmp_7;
            ctx.N = (int)tmp_9 < 0;
            ctx.Z = tmp_9 == 0;
            ctx.C = tmp_8 >= tmp_7;
            ctx.V = (int)(((tmp_8 ^ tmp_7) & (tmp_8 ^ tmp_9)) & 0x80000000) != 0;
            ctx.R0 = tmp_9;
            //str        r0, [sp, #0x18]
            Memory.Write32(ctx.R13 + 24u, ctx.R0);
            //str        r7, [sp, #0x1c]
            Memory.Write32(ctx.R13 + 28u, ctx.R7);
            //add        r0, sp, #0x20
            ctx.R0 = ctx.R13 + 32u;
            // sp+0x20 is the word just past the halved-Y field of the block that is handed to
            // sub_8041764 next.
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            //bl         sub_8004E8C
            ctx.R14 = 134489519u; Funcs.sub_8004E8C(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134489518u)) return;
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            //add        r0, sp, #0x4
            ctx.R0 = ctx.R13 + 4u;
            //movs       r1, #0x0
            var tmp_10 = 0u;
            ctx.N = (int)tmp_10 < 0;
            ctx.Z = tmp_10 == 0;
            ctx.R1 = tmp_10;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            //bl         sub_8041764
            ctx.R14 = 134489527u; Funcs.sub_8041764(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134489526u)) return;
            // r10 and r9 both point at the X/Y pair at sp+0x2c. sp+0x38 holds sp+0x30, where the
            // final coordinates are written after the loop.
            Scheduler.Cycles += 1 + ROMFetch(9, 2, 1, 1, 0);
            //adds       r6, r0, #0x0
            ctx.R6 = ctx.R0;
            //mov        r10, r4
            ctx.R10 = ctx.R4;
            //lsls       r1, r5, #0x2
            ctx.R1 = ctx.R5 << 2;
            //mov        r0, sp
            ctx.R0 = ctx.R13;
            //adds       r0, #0x30
            ctx.R0 = ctx.R0 + 48u;
            //str        r0, [sp, #0x38]
            Memory.Write32(ctx.R13 + 56u, ctx.R0);
            // This is a table of 4-byte entries indexed by the byte read from the entity. Each
            // entry holds a signed X step at +0 and a signed Y step at +2.
            ctx.R0 = 135218248u;
            //adds       r5, r1, r0
            ctx.R5 = ctx.R1 + ctx.R0;
            //movs       r1, #0x5
            ctx.R1 = 5u;
            //mov        r8, r1
            ctx.R8 = ctx.R1;
            //mov        r9, r10
            ctx.R9 = ctx.R10;
            // The loop runs six times. r8 starts at 5 and drops by one after each frame. The
            // counts 4, 3, 2, 1 and 0 continue, and only -1 stops the loop.
            while (true)
            {
                Scheduler.Cycles += ROMFetch(6, 1, 1, 0, 0);
                // This check runs every frame so scheduled events are handled while the effect
                // plays.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                //movs       r0, #0x0
                ctx.R0 = 0u;
                //str        r0, [sp, #0x0]
                Memory.Write32(ctx.R13, ctx.R0);
                //adds       r0, r6, #0x0
                ctx.R0 = ctx.R6;
                //adds       r1, r4, #0x0
                ctx.R1 = ctx.R4;
                //movs       r2, #0x0
                ctx.R2 = 0u;
                //adds       r3, r7, #0x0
                var tmp_11 = ctx.R7;
                var tmp_12 = 0u;
                var tmp_13 = tmp_11 + tmp_12;
                ctx.N = (int)tmp_13 < 0;
                ctx.Z = tmp_13 == 0;
                ctx.C = tmp_13 < tmp_11;
                ctx.V = (int)(((tmp_11 ^ tmp_13) & (tmp_12 ^ tmp_13)) & 0x80000000) != 0;
                ctx.R3 = tmp_13;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                //bl         sub_800E8AC
                ctx.R14 = 134489565u; Funcs.sub_800E8AC(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134489564u)) return;
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                //movs       r0, #0x42
                var tmp_14 = 66u;
                ctx.N = (int)tmp_14 < 0;
                ctx.Z = tmp_14 == 0;
                ctx.R0 = tmp_14;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                //bl         DungeonRunFrameActions
                ctx.R14 = 134489571u; Funcs.DungeonRunFrameActions(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134489570u)) return;
                // Each pass adds four times the table's signed X and Y steps to the 16-bit
                // position pair, after the sprite is drawn and a frame is run. With a step of -1,
                // the sprite is drawn at offsets 0, -4 ... -20 and ends at -24. The stores wrap at
                // 16 bits.
                Scheduler.Cycles += 9 + ROMFetch(15, 4, 8, 3, 6);
                //movs       r2, #0x0
                ctx.R2 = 0u;
                //ldrsh      r0, [r5, r2]
                ctx.R0 = SignedHalfword(ctx.R5 + ctx.R2, 1179207241u);
                //lsls       r0, r0, #0x2
                ctx.R0 = ctx.R0 << 2;
                //mov        r1, r9
                ctx.R1 = ctx.R9;
                //ldrh       r1, [r1]
                ctx.R1 = Halfword(ctx.R1, 1179272778u);
                //adds       r0, r0, r1
                ctx.R0 = ctx.R0 + ctx.R1;
                //mov        r2, r9
                ctx.R2 = ctx.R9;
                //strh       r0, [r2]
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                //movs       r0, #0x2
                ctx.R0 = 2u;
                //ldrsh      r1, [r5, r0]
                ctx.R1 = SignedHalfword(ctx.R5 + ctx.R0, 2288027744u);
                //lsls       r1, r1, #0x2
                ctx.R1 = ctx.R1 << 2;
                //ldrh       r0, [r4, #0x2]
                ctx.R0 = Halfword(ctx.R4 + 2u, 2153807968u);
                //adds       r0, r0, r1
                ctx.R0 = ctx.R0 + ctx.R1;
                //strh       r0, [r4, #0x2]
                Memory.Write16(ctx.R4 + 2u, (ushort)ctx.R0);
                //movs       r2, #0x2
                ctx.R2 = 2u;
                //ldrsh      r1, [r4, r2]
                ctx.R1 = SignedHalfword(ctx.R4 + ctx.R2, 1744857088u);
                // This is the same halving as before the loop, redone from the updated Y so the
                // next draw uses the moved position.
                ctx.R0 = 33797144u;
                //ldr        r0, [r0]
                ctx.R0 = Word(ctx.R0, 411048064u);
                ctx.R2 = 98802u;
                //adds       r0, r0, r2
                ctx.R0 = ctx.R0 + ctx.R2;
                //movs       r2, #0x0
                ctx.R2 = 0u;
                //ldrsh      r0, [r0, r2]
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R2, 264769480u);
                //subs       r1, r1, r0
                ctx.R1 = ctx.R1 - ctx.R0;
                //lsrs       r0, r1, #0x1f
                ctx.R0 = ctx.R1 >> 31;
                //adds       r1, r1, r0
                ctx.R1 = ctx.R1 + ctx.R0;
                //asrs       r7, r1, #0x1
                ctx.R7 = (uint)((int)ctx.R1 >> 1);
                //movs       r0, #0x1
                ctx.R0 = 1u;
                //negs       r0, r0
                ctx.R0 = 0u - ctx.R0;
                //add        r8, r0
                ctx.R8 = ctx.R8 + ctx.R0;
                //mov        r1, r8
                ctx.R1 = ctx.R8;
                //cmp        r1, #0x0
                var tmp_15 = ctx.R1;
                var tmp_16 = 0u;
                var tmp_17 = tmp_15 - tmp_16;
                ctx.N = (int)tmp_17 < 0;
                ctx.Z = tmp_17 == 0;
                ctx.C = tmp_15 >= tmp_16;
                ctx.V = (int)(((tmp_15 ^ tmp_16) & (tmp_15 ^ tmp_17)) & 0x80000000) != 0;
                if (ctx.N != ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            //bl         sub_800DBBC
            ctx.R14 = 134489639u; Funcs.sub_800DBBC(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134489638u)) return;
            Scheduler.Cycles += 4 + ROMFetch(6, 1, 5, 1, 4);
            //mov        r2, r10
            ctx.R2 = ctx.R10;
            //movs       r1, #0x0
            ctx.R1 = 0u;
            //ldrsh      r0, [r2, r1]
            ctx.R0 = SignedHalfword(ctx.R2 + ctx.R1, 2416742412u);
            //lsls       r0, r0, #0x8
            ctx.R0 = ctx.R0 << 8;
            //str        r0, [sp, #0x30]
            Memory.Write32(ctx.R13 + 48u, ctx.R0);
            //add        r0, sp, #0x2c
            ctx.R0 = ctx.R13 + 44u;
            //movs       r2, #0x2
            ctx.R2 = 2u;
            //ldrsh      r0, [r0, r2]
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R2, 2567870734u);
            //lsls       r0, r0, #0x8
            ctx.R0 = ctx.R0 << 8;
            //ldr        r1, [sp, #0x38]
            ctx.R1 = Word(ctx.R13 + 56u, 567288272u);
            //str        r0, [r1, #0x4]
            Memory.Write32(ctx.R1 + 4u, ctx.R0);
            //movs       r1, #0xd0
            ctx.R1 = 208u;
            //lsls       r1, r1, #0x1
            tmp_0 = ctx.R1 << 1;
            ctx.C = (ctx.R1 & 0x80000000) != 0;
            ctx.R1 = tmp_0;
            //ldr        r0, [sp, #0x38]
            ctx.R0 = Word(ctx.R13 + 56u, 4160747519u);
            //movs       r2, #0x1
            var tmp_18 = 1u;
            ctx.N = (int)tmp_18 < 0;
            ctx.Z = tmp_18 == 0;
            ctx.R2 = tmp_18;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            //bl         sub_80416E0
            ctx.R14 = 134489673u; Funcs.sub_80416E0(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134489672u)) return;
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            //adds       r6, r0, #0x0
            ctx.R6 = ctx.R0;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L1;
            // This is the result for an entity that is not shown: 0 - 1 = 0xFFFFFFFF, returned in
            // r0.
            L0:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            //movs       r6, #0x1
            ctx.R6 = 1u;
            //negs       r6, r6
            ctx.R6 = 0u - ctx.R6;
            L1:
            Scheduler.Cycles += 3 + ROMFetch(4, 0, 2, 1, 2);
            //adds       r0, r6, #0x0
            tmp_0 = ctx.R6;
            tmp_1 = 0u;
            tmp_2 = tmp_0 + tmp_1;
            ctx.N = (int)tmp_2 < 0;
            ctx.Z = tmp_2 == 0;
            ctx.C = tmp_2 < tmp_0;
            ctx.V = (int)(((tmp_0 ^ tmp_2) & (tmp_1 ^ tmp_2)) & 0x80000000) != 0;
            ctx.R0 = tmp_2;
            //add        sp, #0x3c
            ctx.R13 = ctx.R13 + 60u;
            //pop        {r3, r4, r5}
            ctx.R3 = Memory.Read32(ctx.R13, 1184974497u);
            ctx.R4 = Memory.Read32(ctx.R13 + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(ctx.R13 + 8u, 1184974497u);
            Scheduler.Cycles -= SequentialSaving(ctx.R13, 3);
            ctx.R13 = ctx.R13 + 12u;
            //mov        r8, r3
            ctx.R8 = ctx.R3;
            //mov        r9, r4
            ctx.R9 = ctx.R4;
            //mov        r10, r5
            ctx.R10 = ctx.R5;
            //pop        {r4, r5, r6, r7}
            ctx.R4 = Memory.Read32(ctx.R13, 1191724808u);
            ctx.R5 = Memory.Read32(ctx.R13 + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(ctx.R13 + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(ctx.R13 + 12u, 1191724808u);
            Scheduler.Cycles -= SequentialSaving(ctx.R13, 4);
            ctx.R13 = ctx.R13 + 16u;
            //pop        {r1}
            ctx.R1 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 = ctx.R13 + 4u;
            //bx         r1
            Scheduler.Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0u);
            // A target equal to the saved return address is a plain return. A target inside this
            // routine's own range throws JumpError, and any other target goes through
            // IndirectJump.
            if ((ctx.R1 & ~1u) == lr) return;
            if ((ctx.R1 & ~1u) >= 0x8042522u && (ctx.R1 & ~1u) < 0x804257Au) throw Recomp.JumpError("sub_8042520", 134489720u, ctx.R1);
            Recomp.IndirectJump(ctx, ctx.R1);
        }

        public static void PlayStairsSound(RecompContext ctx)
        {
            var lr = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + ROMFetch(1, 2, 2, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            //push       {r4, lr}
            var tmp_0 = ctx.R13;
            ctx.R13 = ctx.R13 - 8u;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4u, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(tmp_0 - 8u, 2);
            // 997 is played for floor types 1 and 2. Every other type replaces it with 340 or 341,
            // chosen by the stair direction.
            ctx.R4 = 997u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            //bl         GetFloorType
            ctx.R14 = 134489733u; Funcs.GetFloorType(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134489732u)) return;
            // The floor type is reduced to its low byte, 0..255. Types 0 and above 2 go on to the
            // direction check, while 1 and 2 jump straight to playing 997.
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            //lsls       r0, r0, #0x18
            ctx.R0 = ctx.R0 << 24;
            //lsrs       r0, r0, #0x18
            ctx.R0 = ctx.R0 >> 24;
            tmp_0 = ctx.R0;
            ctx.Z = tmp_0 == 0;
            if (ctx.Z) Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            else { Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            var tmp_10 = ctx.R0;
            var tmp_11 = 0u;
            var tmp_12 = tmp_10 - tmp_11;
            ctx.N = (int)tmp_12 < 0;
            ctx.V = (int)(((tmp_10 ^ tmp_11) & (tmp_10 ^ tmp_12)) & 0x80000000) != 0;
            if (ctx.N != ctx.V) Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            else { Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            var tmp_13 = ctx.R0;
            var tmp_14 = 2u;
            var tmp_15 = tmp_13 - tmp_14;
            ctx.N = (int)tmp_15 < 0;
            ctx.Z = tmp_15 == 0;
            ctx.V = (int)(((tmp_13 ^ tmp_14) & (tmp_13 ^ tmp_15)) & 0x80000000) != 0;
            if (ctx.Z || ctx.N != ctx.V) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; } } }
            Scheduler.Cycles += 4 + ROMFetch(2, 2, 3, 2, 2);
            // The byte at offset 1604 from the pointer stored at this address is the argument to
            // IsStairDirectionUp.
            ctx.R0 = 33797144u;
            //ldr        r0, [r0]
            ctx.R0 = Word(ctx.R0, 406853696u);
            ctx.R1 = 1604u;
            //adds       r0, r0, r1
            var tmp_16 = ctx.R0;
            var tmp_17 = ctx.R1;
            var tmp_18 = tmp_16 + tmp_17;
            ctx.N = (int)tmp_18 < 0;
            ctx.Z = tmp_18 == 0;
            ctx.C = tmp_18 < tmp_16;
            ctx.V = (int)(((tmp_16 ^ tmp_18) & (tmp_17 ^ tmp_18)) & 0x80000000) != 0;
            ctx.R0 = tmp_18;
            //ldrb       r0, [r0]
            ctx.R0 = Memory.Read8(ctx.R0, 4245683471u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            //bl         IsStairDirectionUp
            ctx.R14 = 134489763u; Funcs.IsStairDirectionUp(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134489762u)) return;
            Scheduler.Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
            //lsls       r0, r0, #0x18
            ctx.R0 = ctx.R0 << 24;
            // The sound is 341 when the low byte of the IsStairDirectionUp result is zero, and 340
            // otherwise.
            ctx.R4 = 341u;
            tmp_0 = ctx.R0;
            ctx.Z = tmp_0 == 0;
            if (ctx.Z) Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                //subs       r4, #0x1
                ctx.R4 = ctx.R4 - 1u;
            }
            // Every path reaches here with the sound id in r4.
            L0:
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            //adds       r0, r4, #0x0
            var tmp_1 = ctx.R4;
            var tmp_2 = 0u;
            var tmp_3 = tmp_1 + tmp_2;
            ctx.N = (int)tmp_3 < 0;
            ctx.Z = tmp_3 == 0;
            ctx.C = tmp_3 < tmp_1;
            ctx.V = (int)(((tmp_1 ^ tmp_3) & (tmp_2 ^ tmp_3)) & 0x80000000) != 0;
            ctx.R0 = tmp_3;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            //bl         PlaySoundEffect
            ctx.R14 = 134489779u; Funcs.PlaySoundEffect(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134489778u)) return;
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            //pop        {r4}
            var tmp_19 = ctx.R13;
            ctx.R4 = Memory.Read32(tmp_19, 1191200512u);
            ctx.R13 = tmp_19 + 4u;
            //pop        {r0}
            ctx.R0 = Memory.Read32(ctx.R13, 65340389u);
            ctx.R13 = ctx.R13 + 4u;
            //bx         r0
            Scheduler.Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
            // The return follows the same rules as the routine above, with this routine's own
            // address range.
            if ((ctx.R0 & ~1u) == lr) return;
            if ((ctx.R0 & ~1u) >= 0x804257Eu && (ctx.R0 & ~1u) < 0x80425C8u) throw Recomp.JumpError("PlayStairsSound", 134489782u, ctx.R0);
            Recomp.IndirectJump(ctx, ctx.R0);
        }
    }
}
