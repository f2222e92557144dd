/*
 * Zeroes selected 16-bit fields in a block reached through the pointer stored at address 33797212,
 * which LoadMonsterParameters sets to the same value GetRecruitedPokemon returns. It pushes R4 to
 * R7 and R14, runs three clearing loops in order, restores R4 to R7 and returns through the popped
 * address. Each loop reloads the pointer on every pass, charges cycles per pass and handles due
 * events, so an event handler may run between writes.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using Memory = AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;
    
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void InitializeRecruitedPokemon(RecompContext ctx) {
            uint NextFunc = ctx.R14 & 4294967294u;
            Scheduler.Cycles += 2 + ROMFetch(3, 3, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint temp_r13_34 = ctx.R13;
            uint temp_r4 = ctx.R4;
            // Pushes R4 to R7 and R14 as five words ending just below the old R13, and
            // SequentialSaving then takes back cycles for the consecutive stores.
            Memory.Write32(temp_r13_34 - 20u, temp_r4);
            uint temp_r5 = ctx.R5;
            Memory.Write32((temp_r13_34 - 20u) + 4u, temp_r5);
            uint temp_r6 = ctx.R6;
            Memory.Write32((temp_r13_34 - 20u) + 8u, temp_r6);
            uint temp_r7 = ctx.R7;
            Memory.Write32((temp_r13_34 - 20u) + 12u, temp_r7);
            uint temp_r14_11 = ctx.R14;
            Memory.Write32((temp_r13_34 - 20u) + 16u, temp_r14_11);
            Scheduler.Cycles -= SequentialSaving((temp_r13_34 - 20u), 5);
            ctx.R13 = temp_r13_34 - 20u;
            ctx.R4 = 33797212u;
            ctx.R3 = 0u;
            ctx.R1 = 0u;
            ctx.R2 = 413u;

            // Clears one halfword in each of 413 entries spaced 88 bytes apart, at offsets 0, 88,
            // up to 36256 from the loaded pointer. Only Z is tested, so the loop stops once the R2
            // countdown reaches zero.
            while (true) {
                Scheduler.Cycles += 1 + ROMFetch(3, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = Word(ctx.R4, 2147713027u);
                ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                Memory.Write16(ctx.R0, (ushort)ctx.R3);
                ctx.R1 = (uint)(ctx.R1 + 88u);
                ctx.R2 = (uint)(ctx.R2 - 1u);
                uint var_r2 = ctx.R2;
                ctx.Z = var_r2 == 0u;
                if (ctx.Z) {
                    break;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + ROMFetch(4, 2, 1, 1, 1);
            ctx.R5 = 33797212u;
            // 413 × 88 = 36344, so this second region starts exactly where the first loop's
            // entries end.
            ctx.R4 = 36344u;
            ctx.R3 = 0u;
            ctx.R1 = 0u;
            ctx.R2 = 3u;

            while (true) {
                Scheduler.Cycles += 1 + ROMFetch(4, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = Word(ctx.R5, 419436800u);
                ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                ctx.R0 = (uint)(ctx.R0 + ctx.R4);
                Memory.Write16(ctx.R0, (ushort)ctx.R3);
                ctx.R1 = (uint)(ctx.R1 + 100u);
                ctx.R2 = (uint)(ctx.R2 - 1u);
                uint var_r2_2 = ctx.R2;
                uint temp_r3_21 = 0u;
                uint var_r3 = var_r2_2 - temp_r3_21;
                ctx.N = (int)(var_r3) < ((int)0u);
                ctx.V = ((int)((var_r2_2 ^ temp_r3_21) & (var_r2_2 ^ var_r3))) < ((int)0u);
                // N differing from V after comparing R2 with 0 means R2 has gone negative. With R2
                // starting at 3, the loop runs four times and clears offsets 36344, 36444, 36544
                // and 36644.
                if (ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + ROMFetch(4, 3, 2, 1, 2);
            ctx.R7 = 33797212u;
            ctx.R6 = 36752u;
            ctx.R4 = 0u;
            ctx.R3 = 0u;
            // 36744 is 36344 plus the four 100-byte strides above. Each pass here clears two
            // halfwords eight bytes apart, at 36744 + R3 and 36752 + R3.
            ctx.R5 = 36744u;
            ctx.R2 = 3u;

            while (true) {
                Scheduler.Cycles += 1 + ROMFetch(4, 2, 3, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = Word(ctx.R7, 427891073u);
                ctx.R0 = (uint)(ctx.R0 + ctx.R3);
                ctx.R1 = (uint)(ctx.R0 + ctx.R6);
                Memory.Write16(ctx.R1, (ushort)ctx.R4);
                ctx.R0 = (uint)(ctx.R0 + ctx.R5);
                Memory.Write16(ctx.R0, (ushort)ctx.R4);
                ctx.R3 = (uint)(ctx.R3 + 88u);
                ctx.R2 = (uint)(ctx.R2 - 1u);
                uint var_r2_3 = ctx.R2;
                uint temp_r0_21 = 0u;
                uint var_r0 = var_r2_3 - temp_r0_21;
                ctx.N = (int)(var_r0) < ((int)0u);
                ctx.Z = var_r0 == 0u;
                ctx.C = var_r2_3 >= temp_r0_21;
                ctx.V = ((int)((var_r2_3 ^ temp_r0_21) & (var_r2_3 ^ var_r0))) < ((int)0u);
                // This uses the same signed exit test as the second loop, so it makes four passes
                // with R3 at 0, 88, 176 and 264.
                if (ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint temp_r13_35 = ctx.R13;
            // Restores R4 to R7 from the stack, then pops the saved R14 into R0 and jumps to it.
            ctx.R4 = Memory.Read32((temp_r13_35 + 0u), 1191200512u);
            ctx.R5 = Memory.Read32((temp_r13_35 + 0u) + 4u, 1191200512u);
            ctx.R6 = Memory.Read32((temp_r13_35 + 0u) + 8u, 1191200512u);
            ctx.R7 = Memory.Read32((temp_r13_35 + 0u) + 12u, 1191200512u);
            Scheduler.Cycles -= SequentialSaving((temp_r13_35 + 0u), 4);
            ctx.R13 = temp_r13_35 + 16u;
            uint temp_r13_36 = ctx.R13;
            ctx.R0 = Memory.Read32((temp_r13_36 + 0u), 3025974364u);
            ctx.R13 = temp_r13_36 + 4u;
            uint __target = ctx.R0;
            Scheduler.Cycles += JumpCycles(__target, (__target & 1u) != 0);
            if ((__target & ~1u) != NextFunc) {
                if ((__target & ~1u) is >= 134794762u and < 134794868u) {
                    throw Recomp.JumpError("InitializeRecruitedPokemon", 134794846u, __target);
                }
                Recomp.IndirectJump(ctx, __target);
            }

        }
    }
}
