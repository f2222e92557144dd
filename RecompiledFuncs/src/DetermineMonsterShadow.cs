/*
 * Computes and records a shadow value for the entity whose pointer arrives in R0, running a Thumb
 * routine against the emulated CPU context. It finds the tile under the entity and uses the tile
 * halfword's low two bits as a class. It gets a size from GetShadowSize, then either returns 6
 * (class 3) or may remap the size through a byte table before storing it at offset 516 of the
 * structure the entity points to. R4–R7 and LR are saved on the emulated stack first and restored
 * at the end, and cycles are charged throughout.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using System.Runtime.Intrinsics.Arm;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static RecompiledFuncs.Funcs.Original;
#nullable enable
#pragma warning disable CS0164, CS0219, CS0649
namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        public static void DetermineMonsterShadow(RecompContext ctx) {
            // The entry return address with the Thumb bit cleared; the epilogue compares the
            // popped address against it to decide whether a plain return is possible.
            uint reg_lr = ctx.R14 & ~1u;
            Cycles += ROMFetch(2, 1, 1, 0, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint reg_sp = ctx.R13;
            // Pushes R4–R7 and LR as five consecutive words, lowest register lowest, so the
            // epilogue pops them in the same order; SequentialSaving's result is subtracted from
            // the cycles charged for the sequential stores.
            uint reg_sp_0x14 = reg_sp - 0x00000014;
            Write32(reg_sp_0x14, ctx.R4);
            Write32(reg_sp_0x14 + 0x00000004, ctx.R5);
            Write32(reg_sp_0x14 + 0x00000008, ctx.R6);
            Write32(reg_sp_0x14 + 0x0000000C, ctx.R7);
            Write32(reg_sp_0x14 + 0x00000010, ctx.R14);
            Cycles -= SequentialSaving(reg_sp_0x14, 5);
            ctx.R13 = reg_sp - 0x00000014;
            uint reg_r0 = ctx.R0;
            uint reg_r1 = 0u;
            // Adding zero copies R0 into R4 and sets the flags as a Thumb add would; R4 keeps the
            // entity pointer because the call overwrites R0.
            uint reg_r0_0 = reg_r0 + reg_r1;
            ctx.N = (int)(reg_r0_0) < 0;
            ctx.Z = reg_r0_0 == 0;
            ctx.C = reg_r0_0 < reg_r0;
            ctx.V = (int)((reg_r0 ^ reg_r0_0) & (reg_r1 ^ reg_r0_0)) < 0;
            ctx.R4 = reg_r0_0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // The return address has bit 0 set for Thumb state. If the callee is unwinding and
            // TryResumeAt rejects the even address, this function returns at once.
            ctx.R14 = 134664097u; // GetTileAtEntitySafe
            Funcs.GetTileAtEntitySafe(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664096)) {
                return;
            }
            Cycles += 3 + ROMFetch(2, 0, 4, 0, 3);
            ctx.R0 = Halfword(ctx.R0, 1074085893u);
            ctx.R5 = 3;
            // R5 keeps only the two low bits of the tile halfword, a class 0–3 that picks the
            // branch below; R6 holds a copy for the class-2 test.
            ctx.R5 &= ctx.R0;
            uint reg_r5 = ctx.R5;
            uint reg_r2 = 0u;
            uint reg_r5_0 = reg_r5 + reg_r2;
            ctx.C = reg_r5_0 < reg_r5;
            ctx.V = (int)((reg_r5 ^ reg_r5_0) & (reg_r2 ^ reg_r5_0)) < 0;
            ctx.R6 = reg_r5_0;
            // R7 is the word at entity+112. The signed halfword at R7+4 is GetShadowSize's
            // argument, and R7 is also the base for the final store.
            ctx.R7 = Word(ctx.R4 + 112u, 1584946808u);
            uint reg_r1_0 = 4u;
            ctx.N = (int)(reg_r1_0) < 0;
            ctx.Z = reg_r1_0 == 0;
            ctx.R1 = reg_r1_0;
            ctx.R0 = SignedHalfword(ctx.R7 + ctx.R1, 4254727577u);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134664115u; // GetShadowSize
            Funcs.GetShadowSize(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664114)) {
                return;
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // Shifting left then right by 24 keeps the low byte of the size, so 0x1234 becomes
            // 0x34.
            ctx.R0 = ctx.R0 << 24;
            ctx.R4 = ctx.R0 >> 24;
            uint reg_r5_1 = ctx.R5;
            uint reg_r1_1 = 3u;
            uint reg_r5_2 = reg_r5_1 - reg_r1_1;
            ctx.Z = reg_r5_2 == 0;
            ctx.C = reg_r5_1 >= reg_r1_1;
            ctx.V = (int)((reg_r5_1 ^ reg_r1_1) & (reg_r5_1 ^ reg_r5_2)) < 0;
            // Class 3 skips the table and the store and returns 6 in R0.
            if (ctx.Z) {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint reg_r0_3 = 6u;
                ctx.N = (int)(reg_r0_3) < 0;
                ctx.Z = reg_r0_3 == 0;
                ctx.R0 = reg_r0_3;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint reg_r5_3 = ctx.R5;
                uint reg_r1_2 = 1u;
                uint reg_r5_4 = reg_r5_3 - reg_r1_2;
                ctx.N = (int)(reg_r5_4) < 0;
                ctx.Z = reg_r5_4 == 0;
                ctx.C = reg_r5_3 >= reg_r1_2;
                ctx.V = (int)((reg_r5_3 ^ reg_r1_2) & (reg_r5_3 ^ reg_r5_4)) < 0;
                bool useShadowTable;
                // Class 1 uses the table only when IsWaterTileset returns a nonzero low byte,
                // which the shift by 24 isolates.
                if (ctx.Z) {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134664135u; // IsWaterTileset
                    Funcs.IsWaterTileset(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664134)) {
                        return;
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    uint reg_r0_1 = ctx.R0;
                    ctx.Z = reg_r0_1 == 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        useShadowTable = false;
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        useShadowTable = true;
                    }
                } else {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // Class 0 never uses the table. Class 2 reads a byte and uses the table unless
                    // that byte equals 1.
                    uint reg_r7 = ctx.R6 - 2;
                    ctx.Z = reg_r7 == 0;
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        useShadowTable = false;
                    } else {
                        Cycles += 6 + ROMFetch(5, 3, 3, 3, 3);
                        // The byte is found by reading a pointer word from a fixed address, adding
                        // 14862, and reading a signed halfword there. That halfword is then used
                        // as an offset from the base in R1.
                        ctx.R1 = 135310528u;
                        ctx.R0 = 33797144u;
                        ctx.R0 = Word(ctx.R0, 411048064u);
                        ctx.R2 = 14862u;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R2 = 0u;
                        ctx.R0 = SignedHalfword(ctx.R0 + ctx.R2, 2013296640u);
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = Memory.Read8(ctx.R0, 3489845250u);
                        uint reg_r7_1 = ctx.R0 - 1;
                        ctx.Z = reg_r7_1 == 0;
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            useShadowTable = false;
                        } else {
                            useShadowTable = true;
                        }
                    }
                }
                // The size byte indexes the byte table, so size 5 reads the byte at 135294708, and
                // that byte replaces R4.
                if (useShadowTable) {
                    Cycles += 2 + ROMFetch(1, 1, 1, 0, 2);
                    ctx.R0 = 135294703u;
                    ctx.R0 = ctx.R4 + ctx.R0;
                    ctx.R4 = Memory.Read8(ctx.R0, 8978569u);
                }
                Cycles += ROMFetch(3, 1, 1, 0, 0);
                // 129 shifted left by 2 gives offset 516 from R7, where the byte is written; R0
                // then returns the same value.
                ctx.R1 = 129u;
                ctx.R1 = ctx.R1 << 2;
                ctx.R0 = ctx.R7 + ctx.R1;
                Memory.Write8(ctx.R0, (byte)ctx.R4);
                uint reg_r4 = ctx.R4;
                uint reg_r1_3 = 0u;
                uint reg_r0_2 = reg_r4 + reg_r1_3;
                ctx.N = (int)(reg_r0_2) < 0;
                ctx.Z = reg_r0_2 == 0;
                ctx.C = reg_r0_2 < reg_r4;
                ctx.V = (int)((reg_r4 ^ reg_r0_2) & (reg_r1_3 ^ reg_r0_2)) < 0;
                ctx.R0 = reg_r0_2;
            }
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint reg_sp_1 = ctx.R13;
            uint reg_r13 = reg_sp_1;
            // Restores R4–R7, then pops the saved LR into R1 as the jump target.
            ctx.R4 = Memory.Read32(reg_r13, 1191724808u);
            ctx.R5 = Memory.Read32(reg_r13 + 0x00000004, 1191724808u);
            ctx.R6 = Memory.Read32(reg_r13 + 0x00000008, 1191724808u);
            ctx.R7 = Memory.Read32(reg_r13 + 0x0000000C, 1191724808u);
            Cycles -= SequentialSaving(reg_r13, 4);
            ctx.R13 = reg_sp_1 + 0x00000010;
            uint reg_sp_2 = ctx.R13;
            ctx.R1 = Memory.Read32(reg_sp_2, 0u);
            ctx.R13 = reg_sp_2 + 0x00000004;
            uint reg_r1_4 = ctx.R1;
            Cycles += JumpCycles(reg_r1_4, (reg_r1_4 & 1) != 0);
            // A popped address equal to the entry LR is a normal return. Any other target lying
            // within 118 bytes from 134664090 throws; unsigned subtraction makes lower addresses
            // fail that test. All remaining targets go through IndirectJump.
            if ((reg_r1_4 & ~1u) != reg_lr) {
                if ((reg_r1_4 & ~1u) - 134664090u < 118) {
                    throw Recomp.JumpError("DetermineMonsterShadow", 134664188u, reg_r1_4);
                }
                Recomp.IndirectJump(ctx, reg_r1_4);
            }
        }
    }
}
