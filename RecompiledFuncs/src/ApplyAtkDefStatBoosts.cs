/*
 * Applies scale factors to two 32-bit values held behind pointers, working on the register file
 * and flags in a RecompContext along with the shared Memory and Scheduler. Inputs are a first
 * entity in R0, a second entity in R1, a byte in R2, a pointer in R3, and two caller stack words:
 * a second pointer and a number. IsTypePhysical is called on the byte, and its result sets R10,
 * which later decides which ability checks can apply. A chain of AbilityIsActive checks multiplies
 * a multiplier/divisor pair in R7/R8 and a second pair held in stack locals, and some hits also
 * call SetVisualFlags and log a message. At the end each value is multiplied by its multiplier
 * and, when its divisor is not 1, divided with __divsi3.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>Variables modified: r0, r1, r2, r3, r4, r5, r6, r7, r8, r9, r10, r13(sp), r14(lr)</summary>
        public static void ApplyAtkDefStatBoosts(RecompContext ctx) {
            // The return address on entry, with the Thumb bit cleared. The final pop compares
            // against it to decide between a plain C# return and an indirect jump.
            uint switchJumpTarget = ctx.R14 & ~1u;
            // The entry fetch cost is added first. Pending scheduler events are handled only if
            // the running count has reached NextEvent, and this entry point is the only place the
            // method does so.
            Scheduler.Cycles += CPUTiming.ROMFetch(10, 4, 5, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and LR as five words, from sp-20 up to sp-4 (sp-32+12 = sp-20), lowest
            // register at the lowest address. SequentialSaving is then taken off the cycle count.
            uint temp_r13 = ctx.R13; uint ea = (temp_r13 - 32) + 12; Memory.Write32(ea, ctx.R4); Memory.Write32(ea + 4, ctx.R5); Memory.Write32(ea + 8, ctx.R6); Memory.Write32(ea + 12, ctx.R7); Memory.Write32(ea + 16, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 5); ctx.R13 -= 20;
            // R8–R10 can't be block-stored directly, so they are first copied into R5–R7 and
            // pushed from there on the next line.
            ctx.R5 = ctx.R8;
            ctx.R6 = ctx.R9;
            ctx.R7 = ctx.R10;
            // Saves the old R8, R9 and R10 in the 12 bytes below the first push. The pop near the
            // end brings them back through R3–R5.
            uint temp_r13_2 = ctx.R13; uint ea_2 = temp_r13_2 - 12; Memory.Write32(ea_2, ctx.R5); Memory.Write32(ea_2 + 4, ctx.R6); Memory.Write32(ea_2 + 8, ctx.R7); Scheduler.Cycles -= CPUTiming.SequentialSaving(ea_2, 3); ctx.R13 -= 12;
            // Reserves three local words: sp+0 keeps the R3 pointer, and sp+4 and sp+8 hold the
            // second multiplier/divisor pair. After this, the caller's stack arguments sit at
            // sp+44 and sp+48 (20 + 12 + 12 bytes pushed).
            ctx.R13 -= 12;
            // R6 and R9 hold the first and second entity for the whole routine, so later calls can
            // be given them again after R0/R1 are reused.
            ctx.R6 = ctx.R0;
            ctx.R9 = ctx.R1;
            // A flag-setting register move: R0 receives R2 unchanged, and V is computed the way
            // the emulated add-of-zero would set it.
            uint temp_r0 = ctx.R2;
            uint temp_r1 = (uint)(int)(sbyte)0;
            uint temp_r2 = temp_r0 + temp_r1;
            ctx.V = (int)((temp_r0 ^ temp_r2) & (temp_r1 ^ temp_r2)) < 0;
            ctx.R0 = temp_r2;
            // Stores the R3 pointer at sp+0. The final multiply and divide read and write the word
            // it points to.
            uint ea_3 = (ctx.R13 + 0); Memory.Write32(ea_3, ctx.R3);
            // Shifting left then right by 24 keeps only the low byte of R2. For example, 0x1234
            // becomes 0x34, which is the value passed to IsTypePhysical.
            ctx.R0 <<= 24;
            uint temp_r02 = ctx.R0 >> 24;
            // C receives the last bit shifted out of the left shift, which is bit 23 of the
            // pre-shift value.
            ctx.C = (ctx.R0 & 0x800000) != 0;
            ctx.R0 = temp_r02;
            // Starts the first pair as multiplier R7 = 1 and divisor R8 = 1. Each matching ability
            // below scales them.
            ctx.R7 = (uint)(int)(sbyte)1;
            ctx.R1 = (uint)(int)(sbyte)1;
            ctx.R8 = ctx.R1;
            // R1 and R2 also go into IsTypePhysical as 1. The 1 in R2 and the 1 in R1 are stored
            // at sp+4 and sp+8, starting the second pair at 1/1.
            uint temp_r12 = (uint)(int)(sbyte)1;
            ctx.N = (int)temp_r12 < 0;
            ctx.Z = temp_r12 == 0;
            ctx.R2 = temp_r12;
            uint ea_4 = ((ctx.R13 + 4) + 0); Memory.Write32(ea_4, ctx.R2);
            uint ea_5 = ((ctx.R13 + 8) + 0); Memory.Write32(ea_5, ctx.R1);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 receives the return address with the low (Thumb) bit set. If an unwind is in
            // progress afterwards and TryResumeAt can't resume at that address without the bit,
            // the method returns at once. Saved registers and the stack are then left unrestored.
            // Each later call uses the same pattern.
            ctx.R14 = 134670553u; Funcs.IsTypePhysical(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134670552)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // R10 becomes 0, and is set to 1 below when the low byte of the IsTypePhysical result
            // is zero. Later, abilities 48, 6 and 52 act only when R10 is 0, and abilities 56 and
            // 63 act only when it is 1.
            ctx.R2 = 0;
            ctx.R10 = ctx.R2;
            // Only the low byte of a callee result counts as its boolean. For example, 0x100
            // shifts to 0 and is treated as false.
            ctx.R0 <<= 24;
            uint temp_r03 = ctx.R0;
            ctx.Z = temp_r03 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 1;
                ctx.R10 = ctx.R0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // AbilityIsActive is called with the first entity in R0 and 17 in R1. The add-zero
            // form is a flag-setting move of R6 into R0.
            uint temp_r04 = ctx.R6;
            uint temp_r05 = (uint)(int)(sbyte)0;
            uint temp_r06 = temp_r04 + temp_r05;
            ctx.C = temp_r06 < temp_r04;
            ctx.V = (int)((temp_r04 ^ temp_r06) & (temp_r05 ^ temp_r06)) < 0;
            ctx.R0 = temp_r06;
            uint temp_r12_2 = (uint)(int)(sbyte)17;
            ctx.N = (int)temp_r12_2 < 0;
            ctx.Z = temp_r12_2 == 0;
            ctx.R1 = temp_r12_2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134670575u; Funcs.AbilityIsActive(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134670574)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            uint temp_r04_2 = ctx.R0;
            ctx.Z = temp_r04_2 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // The word at offset 112 of the first entity is loaded into R5 before
                // MonsterHasNegativeStatus runs, so that it can be passed as SetVisualFlags' first
                // argument afterwards.
                ctx.R5 = Loads.Word(ctx.R6 + 112, 4026724354u);
                uint temp_r4 = ctx.R6;
                uint temp_r005 = (uint)(int)(sbyte)0;
                uint temp_r006 = temp_r4 + temp_r005;
                ctx.N = (int)temp_r006 < 0;
                ctx.Z = temp_r006 == 0;
                ctx.C = temp_r006 < temp_r4;
                ctx.V = (int)((temp_r4 ^ temp_r006) & (temp_r005 ^ temp_r006)) < 0;
                ctx.R0 = temp_r006;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134670589u; Funcs.MonsterHasNegativeStatus(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134670588)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                // R4 gets the low byte of MonsterHasNegativeStatus's result. It goes to
                // SetVisualFlags as R2, with R0 = that offset-112 word and R1 = 1, and it also
                // decides whether R7 is set below.
                ctx.R4 = ctx.R0;
                ctx.R4 <<= 24;
                ctx.R4 >>= 24;
                ctx.R0 = ctx.R5;
                ctx.R1 = 1;
                uint temp_r007 = ctx.R4;
                uint temp_r008 = (uint)(int)(sbyte)0;
                uint temp_r009 = temp_r007 + temp_r008;
                ctx.N = (int)temp_r009 < 0;
                ctx.Z = temp_r009 == 0;
                ctx.C = temp_r009 < temp_r007;
                ctx.V = (int)((temp_r007 ^ temp_r009) & (temp_r008 ^ temp_r009)) < 0;
                ctx.R2 = temp_r009;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134670605u; Funcs.SetVisualFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134670604)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // SetVisualFlags' result, cut to its low byte, stays in R0. It is tested after the
                // R4 check to decide whether a message is shown.
                ctx.R0 <<= 24;
                ctx.R0 >>= 24;
                uint temp_r54 = ctx.R4;
                ctx.Z = temp_r54 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // R7 is set to 2 rather than multiplied. It can only be 1 at this point, so
                    // the effect is a doubling of the first multiplier, which later factors
                    // compound.
                    ctx.R7 = 2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp_r010 = ctx.R0;
                ctx.Z = temp_r010 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Message path: sub_80428B0 is called with the first entity.
                    // TryDisplayDungeonLoggableMessage3_Async is then called with R0 = first
                    // entity, R1 = second entity and R2 = the word read from fixed address
                    // 135261700.
                    uint temp_r011 = ctx.R6;
                    uint temp_r012 = (uint)(int)(sbyte)0;
                    uint temp_r013 = temp_r011 + temp_r012;
                    ctx.N = (int)temp_r013 < 0;
                    ctx.Z = temp_r013 == 0;
                    ctx.C = temp_r013 < temp_r011;
                    ctx.V = (int)((temp_r011 ^ temp_r013) & (temp_r012 ^ temp_r013)) < 0;
                    ctx.R0 = temp_r013;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134670625u; Funcs.sub_80428B0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134670624)) { return; }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 135261700u;
                    ctx.R2 = Loads.Word(ctx.R0, 1179207241u);
                    uint temp_r014 = ctx.R6;
                    uint temp_r015 = (uint)(int)(sbyte)0;
                    uint temp_r016 = temp_r014 + temp_r015;
                    ctx.N = (int)temp_r016 < 0;
                    ctx.Z = temp_r016 == 0;
                    ctx.C = temp_r016 < temp_r014;
                    ctx.V = (int)((temp_r014 ^ temp_r016) & (temp_r015 ^ temp_r016)) < 0;
                    ctx.R0 = temp_r016;
                    ctx.R1 = ctx.R9;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134670637u; Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134670636)) { return; }
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Checks the first entity for ability 34. If that is zero it also checks 75, so the
            // block guarded by boostAbilityActive runs when either one is active.
            uint temp_r017 = ctx.R6;
            uint temp_r018 = 0;
            uint temp_r019 = temp_r017 + temp_r018;
            ctx.C = temp_r019 < temp_r017;
            ctx.V = (int)((temp_r017 ^ temp_r019) & (temp_r018 ^ temp_r019)) < 0;
            ctx.R0 = temp_r019;
            uint temp_r12_3 = (uint)34;
            ctx.N = (int)temp_r12_3 < 0;
            ctx.Z = temp_r12_3 == 0;
            ctx.R1 = temp_r12_3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134670645u; Funcs.AbilityIsActive(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134670644)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            uint temp_r04_3 = ctx.R0;
            ctx.Z = temp_r04_3 == 0;
            // Stays true when the check for 34 succeeds. It is cleared only when both 34 and 75
            // come back zero.
            bool boostAbilityActive = true;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                uint temp_r020 = ctx.R6;
                uint temp_r021 = 0;
                uint temp_r022 = temp_r020 + temp_r021;
                ctx.C = temp_r022 < temp_r020;
                ctx.V = (int)((temp_r020 ^ temp_r022) & (temp_r021 ^ temp_r022)) < 0;
                ctx.R0 = temp_r022;
                uint temp_r12_4 = (uint)75;
                ctx.N = (int)temp_r12_4 < 0;
                ctx.Z = temp_r12_4 == 0;
                ctx.R1 = temp_r12_4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134670659u; Funcs.AbilityIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134670658)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                uint temp_r04_4 = ctx.R0;
                ctx.Z = temp_r04_4 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    boostAbilityActive = false;
                }
            }
            if (boostAbilityActive) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                // R2 receives the first entity's offset-112 word for SetVisualFlags, and R4
                // defaults to 0. R0 reads the second stack argument at sp+48.
                ctx.R2 = Loads.Word(ctx.R6 + 112, 2550962188u);
                ctx.R4 = 0;
                ctx.R0 = Loads.Word(ctx.R13 + 48, 3691240451u);
                uint temp_r9 = ctx.R0;
                uint temp_r10 = (uint)(int)(sbyte)32;
                uint temp_r11 = temp_r9 - temp_r10;
                ctx.N = (int)temp_r11 < 0;
                ctx.Z = temp_r11 == 0;
                ctx.V = (int)((temp_r9 ^ temp_r10) & (temp_r9 ^ temp_r11)) < 0;
                // Signed greater-than test against 32. For example, 33 skips the boost while 32, 0
                // or any negative value goes on. R4 becomes 1 only if R10 is also 0.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R1 = ctx.R10;
                    uint temp_r02_2 = ctx.R1;
                    ctx.Z = temp_r02_2 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R4 = 1;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // R1 = 128 << 1 = 256. SetVisualFlags then gets the offset-112 word, 256, and R4
                // as its third argument.
                ctx.R1 = 128;
                ctx.R1 <<= 1;
                ctx.R0 = ctx.R2;
                uint temp_r012_2 = ctx.R4;
                uint temp_r013_2 = (uint)(int)(sbyte)0;
                uint temp_r014_2 = temp_r012_2 + temp_r013_2;
                ctx.N = (int)temp_r014_2 < 0;
                ctx.Z = temp_r014_2 == 0;
                ctx.C = temp_r014_2 < temp_r012_2;
                ctx.V = (int)((temp_r012_2 ^ temp_r014_2) & (temp_r013_2 ^ temp_r014_2)) < 0;
                ctx.R2 = temp_r014_2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134670695u; Funcs.SetVisualFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134670694)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                // R1 keeps the low byte of SetVisualFlags' result. Nothing between here and the
                // message test changes it.
                ctx.R1 = ctx.R0 >> 24;
                uint temp_r23 = ctx.R4;
                ctx.Z = temp_r23 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // R7 = (R7 << 1) + R7 triples the multiplier and R8 doubles the divisor, a net
                    // ×1.5. For example, R7 = 2, R8 = 1 becomes 6 and 2.
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R7;
                    ctx.R0 <<= 1;
                    ctx.R7 = ctx.R0 + ctx.R7;
                    ctx.R2 = ctx.R8;
                    ctx.R2 <<= 1;
                    ctx.R8 = ctx.R2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp_r015 = ctx.R1;
                ctx.Z = temp_r015 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Same message path as above, but with sub_80428C4 and the word read from
                    // fixed address 135261740.
                    uint temp_r016_2 = ctx.R6;
                    uint temp_r017_2 = (uint)(int)(sbyte)0;
                    uint temp_r018_2 = temp_r016_2 + temp_r017_2;
                    ctx.N = (int)temp_r018_2 < 0;
                    ctx.Z = temp_r018_2 == 0;
                    ctx.C = temp_r018_2 < temp_r016_2;
                    ctx.V = (int)((temp_r016_2 ^ temp_r018_2) & (temp_r017_2 ^ temp_r018_2)) < 0;
                    ctx.R0 = temp_r018_2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134670723u; Funcs.sub_80428C4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134670722)) { return; }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 135261740u;
                    ctx.R2 = Loads.Word(ctx.R0, 1179207241u);
                    uint temp_r019_2 = ctx.R6;
                    uint temp_r020_2 = (uint)(int)(sbyte)0;
                    uint temp_r021_2 = temp_r019_2 + temp_r020_2;
                    ctx.N = (int)temp_r021_2 < 0;
                    ctx.Z = temp_r021_2 == 0;
                    ctx.C = temp_r021_2 < temp_r019_2;
                    ctx.V = (int)((temp_r019_2 ^ temp_r021_2) & (temp_r020_2 ^ temp_r021_2)) < 0;
                    ctx.R0 = temp_r021_2;
                    ctx.R1 = ctx.R9;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134670735u; Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134670734)) { return; }
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Checks the first entity for ability 48. When it is active and R10 is 0, R7 is
            // tripled and R8 doubled, the same ×3/÷2 step as the 34/75 block.
            uint temp_r022_2 = ctx.R6;
            uint temp_r023 = 0;
            uint temp_r024 = temp_r022_2 + temp_r023;
            ctx.C = temp_r024 < temp_r022_2;
            ctx.V = (int)((temp_r022_2 ^ temp_r024) & (temp_r023 ^ temp_r024)) < 0;
            ctx.R0 = temp_r024;
            uint temp_r12_5 = (uint)48;
            ctx.N = (int)temp_r12_5 < 0;
            ctx.Z = temp_r12_5 == 0;
            ctx.R1 = temp_r12_5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134670743u; Funcs.AbilityIsActive(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134670742)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            uint temp_r04_5 = ctx.R0;
            ctx.Z = temp_r04_5 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R10;
                uint temp_r015_2 = ctx.R0;
                ctx.Z = temp_r015_2 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R7;
                    ctx.R0 <<= 1;
                    ctx.R7 = ctx.R0 + ctx.R7;
                    ctx.R1 = ctx.R8;
                    ctx.R1 <<= 1;
                    ctx.R8 = ctx.R1;
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // Reads the byte at offset 6 of the structure the first entity's offset-112 word
            // points to. R4 becomes 1 if that byte is zero and 0 otherwise, and it selects between
            // two adjacent bytes in the checks for 56 and 63.
            ctx.R0 = Loads.Word(ctx.R6 + 112, 604054529u);
            ctx.R0 = Memory.Read8(ctx.R0 + 6, 671098880u);
            ctx.R4 = 1;
            uint temp_r215 = ctx.R0;
            ctx.Z = temp_r215 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint temp_r025 = ctx.R6;
            uint temp_r026 = (uint)(int)(sbyte)0;
            uint temp_r027 = temp_r025 + temp_r026;
            ctx.C = temp_r027 < temp_r025;
            ctx.V = (int)((temp_r025 ^ temp_r027) & (temp_r026 ^ temp_r027)) < 0;
            ctx.R0 = temp_r027;
            uint temp_r12_6 = (uint)56;
            ctx.N = (int)temp_r12_6 < 0;
            ctx.Z = temp_r12_6 == 0;
            ctx.R1 = temp_r12_6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Checks the first entity for ability 56. This boost applies only when R10 is exactly
            // 1, which the R10 - 1 == 0 test below enforces.
            ctx.R14 = 134670785u; Funcs.AbilityIsActive(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134670784)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            uint temp_r04_6 = ctx.R0;
            ctx.Z = temp_r04_6 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R2 = ctx.R10;
                uint temp_r028 = ctx.R2 - 1;
                ctx.Z = temp_r028 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 2, 2);
                    // A base pointer is read from fixed address 33797144. The byte at base + 14330
                    // + R4 (R4 being 0 or 1) must be nonzero for the boost.
                    ctx.R0 = 33797144u;
                    ctx.R0 = Loads.Word(ctx.R0, 406853696u);
                    ctx.R1 = 14330;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 + ctx.R4;
                    ctx.R0 = Memory.Read8(ctx.R0, 3490107398u);
                    uint temp_r216 = ctx.R0;
                    ctx.Z = temp_r216 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                        // R7 = (R7 << 4) - R7 = 15×R7. R8 = ((R8 << 2) + R8) << 1 = 10×R8. For
                        // example, 1/1 becomes 15/10, a ×1.5 step.
                        ctx.R0 = ctx.R7;
                        ctx.R0 <<= 4;
                        ctx.R7 = ctx.R0 - ctx.R7;
                        ctx.R2 = ctx.R8;
                        ctx.R0 = ctx.R2;
                        ctx.R0 <<= 2;
                        ctx.R0 = ctx.R0 + ctx.R8;
                        ctx.R0 <<= 1;
                        ctx.R8 = ctx.R0;
                    }
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint temp_r033 = ctx.R6;
            uint temp_r034 = (uint)(int)(sbyte)0;
            uint temp_r035 = temp_r033 + temp_r034;
            ctx.C = temp_r035 < temp_r033;
            ctx.V = (int)((temp_r033 ^ temp_r035) & (temp_r034 ^ temp_r035)) < 0;
            ctx.R0 = temp_r035;
            uint temp_r12_8 = (uint)63;
            ctx.N = (int)temp_r12_8 < 0;
            ctx.Z = temp_r12_8 == 0;
            ctx.R1 = temp_r12_8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Checks the first entity for ability 63, which works like the check for 56 but reads
            // the byte at base + 14328 + R4. Both can apply together and compound, for example
            // 15/10 becoming 225/100.
            ctx.R14 = 134670835u; Funcs.AbilityIsActive(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134670834)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            uint temp_r04_7 = ctx.R0;
            uint temp_r036 = 0;
            uint temp_r037 = temp_r04_7 - temp_r036;
            ctx.Z = temp_r037 == 0;
            ctx.C = temp_r04_7 >= temp_r036;
            ctx.V = (int)((temp_r04_7 ^ temp_r036) & (temp_r04_7 ^ temp_r037)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R10;
                uint temp_r038 = ctx.R0;
                uint temp_r12_9 = (uint)1;
                uint temp_r13_3 = temp_r038 - temp_r12_9;
                ctx.Z = temp_r13_3 == 0;
                ctx.C = temp_r038 >= temp_r12_9;
                ctx.V = (int)((temp_r038 ^ temp_r12_9) & (temp_r038 ^ temp_r13_3)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 2, 2);
                    ctx.R0 = 33797144u;
                    ctx.R0 = Loads.Word(ctx.R0, 406853696u);
                    ctx.R1 = 14328;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 + ctx.R4;
                    ctx.R0 = Memory.Read8(ctx.R0, 3490107398u);
                    uint temp_r219 = ctx.R0;
                    uint temp_r044 = (uint)(int)(sbyte)0;
                    uint temp_r45 = temp_r219 - temp_r044;
                    ctx.Z = temp_r45 == 0;
                    ctx.C = temp_r219 >= temp_r044;
                    ctx.V = (int)((temp_r219 ^ temp_r044) & (temp_r219 ^ temp_r45)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                        // The same ×15 and ×10 arithmetic as above. The extra V and C values copy
                        // what the emulated subtract and shift would set.
                        ctx.R0 = ctx.R7;
                        ctx.R0 <<= 4;
                        uint temp_r03_ = ctx.R0;
                        uint temp_r46 = ctx.R7;
                        uint temp_r47 = temp_r03_ - temp_r46;
                        ctx.V = (int)((temp_r03_ ^ temp_r46) & (temp_r03_ ^ temp_r47)) < 0;
                        ctx.R7 = temp_r47;
                        ctx.R2 = ctx.R8;
                        ctx.R0 = ctx.R2;
                        ctx.R0 <<= 2;
                        ctx.R0 = ctx.R0 + ctx.R8;
                        uint temp_r04_8 = ctx.R0;
                        uint temp_r220 = (uint)(temp_r04_8 << 1);
                        ctx.C = (temp_r04_8 & 0x80000000) != 0;
                        ctx.R0 = temp_r220;
                        ctx.R8 = ctx.R0;
                    }
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Checks the second entity, not the first, for ability 6. When it is active and R10 is
            // 0, R7 is multiplied by 4 and R8 by 5.
            ctx.R0 = ctx.R9;
            uint temp_r048 = 6;
            ctx.N = (int)temp_r048 < 0;
            ctx.Z = temp_r048 == 0;
            ctx.R1 = temp_r048;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134670885u; Funcs.AbilityIsActive(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134670884)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            uint temp_r049 = ctx.R0;
            uint temp_r050 = 0;
            uint temp_r051 = temp_r049 - temp_r050;
            ctx.Z = temp_r051 == 0;
            ctx.C = temp_r049 >= temp_r050;
            ctx.V = (int)((temp_r049 ^ temp_r050) & (temp_r049 ^ temp_r051)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R10;
                uint temp_r052 = ctx.R0;
                uint temp_r053 = 0;
                uint temp_r054 = temp_r052 - temp_r053;
                ctx.Z = temp_r054 == 0;
                ctx.C = temp_r052 >= temp_r053;
                ctx.V = (int)((temp_r052 ^ temp_r053) & (temp_r052 ^ temp_r054)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // For example, 6/2 (after a ×3/÷2 step) becomes 24/10, so a value of 100 would
                    // end up as 240.
                    ctx.R7 <<= 2;
                    ctx.R1 = ctx.R8;
                    uint temp_r055 = ctx.R1;
                    uint temp_r056 = temp_r055 << 2;
                    ctx.C = (temp_r055 & 0x40000000) != 0;
                    ctx.R0 = temp_r056;
                    ctx.R8 = ctx.R8 + ctx.R0;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Checks the second entity for ability 52. When it is active and R10 is 0, this
            // changes the second pair at sp+4/sp+8 rather than R7/R8.
            ctx.R0 = ctx.R9;
            uint temp_r057 = 52;
            ctx.N = (int)temp_r057 < 0;
            ctx.Z = temp_r057 == 0;
            ctx.R1 = temp_r057;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134670913u; Funcs.AbilityIsActive(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134670912)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            uint temp_r058 = ctx.R0;
            ctx.Z = temp_r058 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R2 = ctx.R10;
                uint temp_r059 = ctx.R2;
                uint temp_r060 = (uint)(int)(sbyte)0;
                uint temp_r12_10 = temp_r059 - temp_r060;
                ctx.N = (int)temp_r12_10 < 0;
                ctx.Z = temp_r12_10 == 0;
                ctx.C = temp_r059 >= temp_r060;
                ctx.V = (int)((temp_r059 ^ temp_r060) & (temp_r059 ^ temp_r12_10)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                    // R5 receives the second entity's offset-112 word, and
                    // MonsterHasNegativeStatus runs on the second entity. Its low byte in R4 then
                    // goes to SetVisualFlags with R1 = 8.
                    ctx.R0 = ctx.R9;
                    ctx.R5 = Loads.Word(ctx.R0 + 112, 4160944130u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134670933u; Funcs.MonsterHasNegativeStatus(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134670932)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                    ctx.R4 = ctx.R0;
                    ctx.R4 <<= 24;
                    ctx.R4 >>= 24;
                    ctx.R0 = ctx.R5;
                    ctx.R1 = 8;
                    uint temp_r036_2 = ctx.R4;
                    uint temp_r037_2 = (uint)(int)(sbyte)0;
                    uint temp_r038_2 = temp_r036_2 + temp_r037_2;
                    ctx.N = (int)temp_r038_2 < 0;
                    ctx.Z = temp_r038_2 == 0;
                    ctx.C = temp_r038_2 < temp_r036_2;
                    ctx.V = (int)((temp_r036_2 ^ temp_r038_2) & (temp_r037_2 ^ temp_r038_2)) < 0;
                    ctx.R2 = temp_r038_2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134670949u; Funcs.SetVisualFlags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134670948)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    ctx.R1 = ctx.R0 >> 24;
                    uint temp_r221 = ctx.R4;
                    ctx.Z = temp_r221 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // The second pair lives in stack memory, so it is read, scaled and written
                        // back. The multiplier at sp+4 is tripled and the divisor at sp+8 doubled.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
                        ctx.R2 = Loads.Word(ctx.R13 + 4, 411179138u);
                        ctx.R0 = ctx.R2;
                        ctx.R0 <<= 1;
                        ctx.R2 = ctx.R0 + ctx.R2;
                        Memory.Write32(ctx.R13 + 4, ctx.R2);
                        ctx.R0 = Loads.Word(ctx.R13 + 8, 2416087042u);
                        ctx.R0 <<= 1;
                        Memory.Write32(ctx.R13 + 8, ctx.R0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint temp_r039 = ctx.R1;
                    uint temp_r040_2 = (uint)(int)(sbyte)0;
                    uint temp_r41 = temp_r039 - temp_r040_2;
                    ctx.N = (int)temp_r41 < 0;
                    ctx.Z = temp_r41 == 0;
                    ctx.C = temp_r039 >= temp_r040_2;
                    ctx.V = (int)((temp_r039 ^ temp_r040_2) & (temp_r039 ^ temp_r41)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // sub_8042940 is called with the second entity. The message call still
                        // passes R0 = first entity and R1 = second entity, with R2 read from fixed
                        // address 135261780.
                        ctx.R0 = ctx.R9;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134670981u; Funcs.sub_8042940(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134670980)) { return; }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 135261780u;
                        ctx.R2 = Loads.Word(ctx.R0, 1179207241u);
                        uint temp_r042_2 = ctx.R6;
                        uint temp_r043_2 = (uint)(int)(sbyte)0;
                        uint temp_r044_2 = temp_r042_2 + temp_r043_2;
                        ctx.N = (int)temp_r044_2 < 0;
                        ctx.Z = temp_r044_2 == 0;
                        ctx.C = temp_r044_2 < temp_r042_2;
                        ctx.V = (int)((temp_r042_2 ^ temp_r044_2) & (temp_r043_2 ^ temp_r044_2)) < 0;
                        ctx.R0 = temp_r044_2;
                        ctx.R1 = ctx.R9;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134670993u; Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134670992)) { return; }
                    }
                }
            }
            // The word behind the R3 pointer saved at sp+0 is multiplied by R7 and stored back,
            // keeping the low 32 bits of the product.
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 0, 1, 8, 1);
            ctx.R1 = Loads.Word(ctx.R13, 1131955064u);
            ctx.R0 = Loads.Word(ctx.R1, 1611161608u);
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            uint temp_r045_2 = ctx.R7;
            uint temp_r046_2 = ctx.R0;
            uint temp_r047_2 = temp_r045_2 * temp_r046_2;
            ctx.R0 = temp_r047_2;
            Memory.Write32(ctx.R1, ctx.R0);
            // The word behind the first stack argument at sp+44 is multiplied by the second-pair
            // multiplier at sp+4 and stored back.
            ctx.R2 = Loads.Word(ctx.R13 + 44, 2567018753u);
            ctx.R0 = Loads.Word(ctx.R2, 1128809288u);
            ctx.R1 = Loads.Word(ctx.R13 + 4, 1611685904u);
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            uint temp_r048_2 = ctx.R1;
            uint temp_r049_2 = ctx.R0;
            uint temp_r050_2 = temp_r048_2 * temp_r049_2;
            ctx.R0 = temp_r050_2;
            Memory.Write32(ctx.R2, ctx.R0);
            // The first value is divided by R8 only when R8 is not 1. __divsi3 takes R0 = value
            // and R1 = divisor and does signed division. For example, 100 × 24 = 2400, divided by
            // 10, gives 240.
            ctx.R2 = ctx.R8;
            uint temp_r051_2 = ctx.R2;
            uint temp_r052_2 = (uint)(int)(sbyte)1;
            uint temp_r053_2 = temp_r051_2 - temp_r052_2;
            ctx.N = (int)temp_r053_2 < 0;
            ctx.Z = temp_r053_2 == 0;
            ctx.C = temp_r051_2 >= temp_r052_2;
            ctx.V = (int)((temp_r051_2 ^ temp_r052_2) & (temp_r051_2 ^ temp_r053_2)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                ctx.R1 = Loads.Word(ctx.R13, 1178682945u);
                ctx.R0 = Loads.Word(ctx.R1, 4030918722u);
                ctx.R1 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134671027u; Funcs.__divsi3(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134671026)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                // The pointer is reloaded from sp+0 because R2 isn't kept across the __divsi3
                // call. The quotient returned in R0 is stored through it.
                ctx.R2 = Loads.Word(ctx.R13, 2550306818u);
                Memory.Write32(ctx.R2, ctx.R0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Same step for the second value: when the divisor at sp+8 is not 1, the word behind
            // the sp+44 pointer is replaced by its signed quotient.
            ctx.R0 = Loads.Word(ctx.R13 + 8, 3490107398u);
            uint temp_r054_2 = ctx.R0;
            uint temp_r055_2 = (uint)(int)(sbyte)1;
            uint temp_r056_2 = temp_r054_2 - temp_r055_2;
            ctx.N = (int)temp_r056_2 < 0;
            ctx.Z = temp_r056_2 == 0;
            ctx.C = temp_r054_2 >= temp_r055_2;
            ctx.V = (int)((temp_r054_2 ^ temp_r055_2) & (temp_r054_2 ^ temp_r056_2)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 2, 1);
                ctx.R1 = Loads.Word(ctx.R13 + 44, 2567084290u);
                ctx.R0 = Loads.Word(ctx.R1, 4030918722u);
                ctx.R1 = Loads.Word(ctx.R13 + 8, 4177393917u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134671047u; Funcs.__divsi3(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134671046)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                ctx.R2 = Loads.Word(ctx.R13 + 44, 2953031683u);
                Memory.Write32(ctx.R2, ctx.R0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Drops the three locals, then pops the saved R8–R10 values into R3–R5 and copies them
            // back. R3 is left holding the restored R8 value.
            ctx.R13 += 12;
            uint temp_r13_5 = ctx.R13; uint ea_6 = ((temp_r13_5 + 0) + 0); ctx.R3 = Memory.Read32(ea_6, 1184974497u); ctx.R4 = Memory.Read32(ea_6 + 4, 1184974497u); ctx.R5 = Memory.Read32(ea_6 + 8, 1184974497u); Scheduler.Cycles -= CPUTiming.SequentialSaving(ea_6, 3); ctx.R13 += 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            // Restores R4–R7 from the first push. Only the saved return address is left on the
            // stack.
            uint temp_r13_6 = ctx.R13; uint ea_7 = ((temp_r13_6 + 0) + 0); ctx.R4 = Memory.Read32(ea_7, 1191200512u); ctx.R5 = Memory.Read32(ea_7 + 4, 1191200512u); ctx.R6 = Memory.Read32(ea_7 + 8, 1191200512u); ctx.R7 = Memory.Read32(ea_7 + 12, 1191200512u); Scheduler.Cycles -= CPUTiming.SequentialSaving(ea_7, 4); ctx.R13 += 16;
            // Pops the return address into R0, so R0 carries no result. A match with the entry
            // return address simply returns. An address inside this routine's own range (134670514
            // to 134671092) throws JumpError. Any other address is handed to IndirectJump.
            uint temp_r13_7 = ctx.R13; uint ea_8 = temp_r13_7 + 0; ctx.R0 = Memory.Read32(ea_8, 0u); ctx.R13 += 4; uint target = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0); if ((target & ~1u) != switchJumpTarget) { if ((target & ~1u) >= 134670514u && (target & ~1u) < 134671092u) { throw Recomp.JumpError("ApplyAtkDefStatBoosts", 134671064, target); } Recomp.IndirectJump(ctx, target); return; }
        }
    }
}
