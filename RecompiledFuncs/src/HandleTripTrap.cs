/*
 * Four Thumb routines that run on a RecompContext. Each one saves its callee-saved registers and
 * R14 on the emulated stack at R13, adds ROM fetch cycles to Scheduler.Cycles, and passes
 * arguments to other routines in R0–R3. After every call it returns at once if Recomp.IsUnwinding
 * is set and TryResumeAt refuses the resume point. HandleTripTrap runs a chain of calls on the
 * entity in R1 and, when a flag bit is set, builds stack arguments for sub_804687C. SetTrap stores
 * a byte for valid entities of type 2, and SaveDungeonState drives a stack-held writer through a
 * fixed series of Write calls, one of which is WriteDungeonUnk644.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Does nothing when R1 is zero. Otherwise it keeps the incoming R0 in R7 and the entity in
        /// R4, then calls sub_806CDD4, DungeonWaitFrames_Async and sub_806CE68 in turn. A further
        /// branch with more calls runs only if bit 0 of the byte at (word at entity+112)+96 is set.
        /// </summary>
        public static void HandleTripTrap(RecompContext ctx) {
            // Holds the caller's return address with bit 0 cleared. The epilogue compares the
            // popped return address against it to decide whether a plain C# return is enough.
            uint __funcStart = ctx.R14 & ~1u;
            // The entry fetch cost is charged first. Pending scheduler events are handled only
            // here at entry, not after the calls below.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and R14 as five words below sp, lowest address first, which is the
            // order the epilogue pops them back. SequentialSaving then subtracts a
            // sequential-access adjustment for the five-word burst.
            uint sp = (uint)ctx.R13;
            Memory.Write32(sp - 20, (uint)ctx.R4);
            Memory.Write32(sp - 16, (uint)ctx.R5);
            Memory.Write32(sp - 12, (uint)ctx.R6);
            Memory.Write32(sp - 8, (uint)ctx.R7);
            Memory.Write32(sp - 4, (uint)ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving((sp - 20), 5);
            ctx.R13 = (uint)(sp - 20);
            // Reserves 12 more bytes: sp+0 takes a stack argument, sp+4 a packed pair of halfwords
            // and sp+8 a saved word. All three are used only in the flagged branch.
            ctx.R13 = (uint)((uint)ctx.R13 - 12u);
            // R7 and R4 hold the incoming R0 and R1 across the calls, because R0–R3 are reloaded
            // before every call.
            ctx.R7 = (uint)ctx.R0;
            ctx.R4 = (uint)ctx.R1;
            // Compares R4 with zero. C ends up always set and V always clear, since tmp equals R4.
            // Only Z is used: a zero R4 goes straight to the epilogue with no calls made.
            var tmp = (uint)((uint)ctx.R4 - (uint)0u);
            ctx.N = (int)tmp < 0;
            ctx.Z = tmp == 0;
            ctx.C = (uint)ctx.R4 >= (uint)0u;
            ctx.V = (int)(((uint)(ctx.R4 ^ 0u) & (uint)(ctx.R4 ^ tmp)) & 0x80000000u) != 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Copies R4 into R0 as an add of zero, which always clears C and V. N and Z come
                // from the constant 8 loaded after it.
                var tmp0 = (uint)ctx.R4;
                var tmp1 = (uint)0u;
                var tmp2 = (uint)(tmp0 + tmp1);
                ctx.C = tmp2 < tmp0;
                ctx.V = (int)(((uint)(tmp0 ^ tmp2) & (uint)(tmp1 ^ tmp2)) & 0x80000000u) != 0;
                ctx.R0 = (uint)tmp2;
                // sub_806CDD4 receives R0 = entity, R1 = 6, R2 = 8.
                ctx.R1 = (uint)(6u);
                var tmp3 = (uint)(8u);
                ctx.N = (int)tmp3 < 0;
                ctx.Z = tmp3 == 0;
                ctx.R2 = (uint)tmp3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value is odd to mark Thumb state. The resume point given to TryResumeAt
                // is that value minus one.
                ctx.R14 = 134744691;
                sub_806CDD4(ctx);
                // If the callee left the context unwinding and this resume point is not accepted,
                // the method returns without running the epilogue, so R13 and the saved registers
                // are left as they are.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744690)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // DungeonWaitFrames_Async receives R0 = 16 and R1 = 85. The entity stays in R4 for
                // the calls that follow.
                ctx.R0 = (uint)(16u);
                var tmp4 = (uint)(85u);
                ctx.N = (int)tmp4 < 0;
                ctx.Z = tmp4 == 0;
                ctx.R1 = (uint)tmp4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134744699;
                DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744698)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // sub_806CE68 receives the entity in R0 and 8 in R1.
                var tmp5 = (uint)ctx.R4;
                var tmp6 = (uint)0u;
                var tmp7 = (uint)(tmp5 + tmp6);
                ctx.C = tmp7 < tmp5;
                ctx.V = (int)(((uint)(tmp5 ^ tmp7) & (uint)(tmp6 ^ tmp7)) & 0x80000000u) != 0;
                ctx.R0 = (uint)tmp7;
                var tmp8 = (uint)(8u);
                ctx.N = (int)tmp8 < 0;
                ctx.Z = tmp8 == 0;
                ctx.R1 = (uint)tmp8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134744707;
                sub_806CE68(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744706)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                // R5 is the word at entity+112. R2 points at the byte at R5+96, whose bit 0
                // decides the branch. The mask is kept in R6 and used again later as the stack
                // argument 1.
                ctx.R5 = (uint)Word((uint)(ctx.R4 + 112), 0x32603260);
                ctx.R2 = (uint)ctx.R5;
                ctx.R2 = (uint)((uint)ctx.R2 + (uint)96);
                ctx.R1 = (uint)(uint)Memory.Read8(ctx.R2, 0x1C301C30);
                ctx.R6 = (uint)1u;
                ctx.R0 = (uint)ctx.R6;
                ctx.R0 = (uint)((uint)ctx.R0 & (uint)ctx.R1);
                // Zero test of the masked bit. As before, C comes out set and V clear, and only Z
                // picks the path.
                var tmp9 = (uint)((uint)ctx.R0 - (uint)0u);
                ctx.N = (int)tmp9 < 0;
                ctx.Z = tmp9 == 0;
                ctx.C = (uint)ctx.R0 >= (uint)0u;
                ctx.V = (int)(((uint)(ctx.R0 ^ 0u) & (uint)(ctx.R0 ^ tmp9)) & 0x80000000u) != 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 3, 1, 1);
                    // The whole word at R5+96 is copied to sp+8 while bit 0 is still set. Only
                    // then is the byte at R5+96 cleared, so a later run on the same entity skips
                    // this branch unless that bit is set again.
                    ctx.R0 = (uint)Word((uint)(ctx.R5 + 96), 0x20002000);
                    Memory.Write32(ctx.R13 + 8, (uint)ctx.R0);
                    var tmp10 = (uint)(0u);
                    ctx.N = (int)tmp10 < 0;
                    ctx.Z = tmp10 == 0;
                    ctx.R0 = (uint)tmp10;
                    Memory.Write8(ctx.R2, (byte)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134744737;
                    FillInventoryGaps(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744736)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // R1 = 200 << 1 = 400, passed with the entity in R0 to sub_80421C0 once
                    // FillInventoryGaps has run.
                    ctx.R1 = (uint)200u;
                    ctx.R1 = (uint)((uint)ctx.R1 << 1);
                    var tmp11 = (uint)ctx.R4;
                    var tmp12 = (uint)0u;
                    var tmp13 = (uint)(tmp11 + tmp12);
                    ctx.N = (int)tmp13 < 0;
                    ctx.Z = tmp13 == 0;
                    ctx.C = tmp13 < tmp11;
                    ctx.V = (int)(((uint)(tmp11 ^ tmp13) & (uint)(tmp12 ^ tmp13)) & 0x80000000u) != 0;
                    ctx.R0 = (uint)tmp13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134744747;
                    sub_80421C0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744746)) return;
                    // The low three bits of the byte at R5+70 select one of eight 4-byte entries
                    // in the halfword table based at 135218248. For example, a byte of 0x0B gives
                    // 0x0B & 7 = 3, so R2 = 135218248 + 12.
                    Scheduler.Cycles += 9 + CPUTiming.ROMFetch(16, 6, 8, 4, 5);
                    ctx.R0 = (uint)ctx.R5;
                    ctx.R0 = (uint)((uint)ctx.R0 + (uint)70);
                    ctx.R0 = (uint)(ushort)Memory.Read8(ctx.R0, 0x40024002);
                    ctx.R2 = (uint)7u;
                    ctx.R2 = (uint)((uint)ctx.R2 & (uint)ctx.R0);
                    ctx.R0 = (uint)135218248u;
                    ctx.R2 = (uint)((uint)ctx.R2 << 2);
                    ctx.R2 = (uint)((uint)ctx.R2 + (uint)ctx.R0);
                    // The first halfword of the chosen entry is added to the halfword at entity+4.
                    ctx.R0 = (uint)Halfword((uint)ctx.R2, 0x18401840);
                    ctx.R1 = (uint)Halfword((uint)(ctx.R4 + 4), 0x04000400);
                    ctx.R0 = (uint)((uint)ctx.R0 + (uint)ctx.R1);
                    // The shift pair keeps the low 16 bits of the sum. For example, 0xFFFF +
                    // 0x0002 = 0x10001 becomes 0x0001.
                    ctx.R0 = (uint)((uint)ctx.R0 << 16);
                    ctx.R0 = (uint)((uint)ctx.R0 >> 16);
                    // Read-modify-write of sp+4: the upper halfword already there is kept by
                    // masking with 0xFFFF0000, and the new sum becomes the low halfword.
                    ctx.R3 = (uint)4294901760u;
                    ctx.R1 = (uint)Word((uint)(ctx.R13 + 4), 0x43014301);
                    ctx.R1 = (uint)((uint)ctx.R1 & (uint)ctx.R3);
                    ctx.R1 = (uint)((uint)ctx.R1 | (uint)ctx.R0);
                    Memory.Write32(ctx.R13 + 4, (uint)ctx.R1);
                    // The second halfword of the same entry is added to the halfword at entity+6.
                    // Shifting left by 16 drops any carry out of 16 bits and moves the result into
                    // the upper half. Masking with 0xFFFF keeps the low half written just before.
                    ctx.R0 = (uint)Halfword((uint)(ctx.R2 + 2), 0x18801880);
                    ctx.R2 = (uint)Halfword((uint)(ctx.R4 + 6), 0x04000400);
                    ctx.R0 = (uint)((uint)ctx.R0 + (uint)ctx.R2);
                    ctx.R0 = (uint)((uint)ctx.R0 << 16);
                    ctx.R2 = (uint)65535u;
                    ctx.R1 = (uint)((uint)ctx.R1 & (uint)ctx.R2);
                    ctx.R1 = (uint)((uint)ctx.R1 | (uint)ctx.R0);
                    Memory.Write32(ctx.R13 + 4, (uint)ctx.R1);
                    // Arguments for sub_804687C: R0 = incoming R0 (from R7), R1 = entity+4, R2 =
                    // sp+4 (the packed pair), R3 = sp+8 (the saved word), and the fifth argument,
                    // 1, at sp+0.
                    ctx.R1 = (uint)((uint)ctx.R4 + (uint)4);
                    ctx.R3 = (uint)((uint)ctx.R13 + (uint)8);
                    Memory.Write32(ctx.R13 + 0, (uint)ctx.R6);
                    var tmp14 = (uint)ctx.R7;
                    var tmp15 = (uint)0u;
                    var tmp16 = (uint)(tmp14 + tmp15);
                    ctx.N = (int)tmp16 < 0;
                    ctx.Z = tmp16 == 0;
                    ctx.C = tmp16 < tmp14;
                    ctx.V = (int)(((uint)(tmp14 ^ tmp16) & (uint)(tmp15 ^ tmp16)) & 0x80000000u) != 0;
                    ctx.R0 = (uint)tmp16;
                    ctx.R2 = (uint)((uint)ctx.R13 + (uint)4);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134744813;
                    sub_804687C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744812)) return;
                }
            }
            // Epilogue shared by every path: drops the 12-byte frame, pops R4–R7, then pops the
            // saved R14 into R0.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = (uint)((uint)ctx.R13 + (uint)12u);
            var tmp17 = (uint)ctx.R13;
            ctx.R4 = (uint)Memory.Read32((uint)tmp17, 0x47004700);
            ctx.R5 = (uint)Memory.Read32((uint)(tmp17 + 4), 0x47004700);
            ctx.R6 = (uint)Memory.Read32((uint)(tmp17 + 8), 0x47004700);
            ctx.R7 = (uint)Memory.Read32((uint)(tmp17 + 12), 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp17, 4);
            ctx.R13 = (uint)(tmp17 + 16);
            var tmp18 = (uint)ctx.R13;
            ctx.R0 = (uint)Memory.Read32((uint)tmp18, 0x44484448);
            ctx.R13 = (uint)(tmp18 + 4);
            // If the popped address matches the one recorded at entry, the C# return itself
            // reaches the caller. Otherwise a target inside this routine's own address range
            // raises JumpError, and any other target is dispatched through IndirectJump.
            var tmp19 = (uint)((uint)ctx.R0 & 0xFFFFFFFE);
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if (tmp19 != __funcStart) {
                var __target = (uint)((uint)ctx.R0 & ~1u);
                if (__target >= 134744670u && __target < 134744832u) {
                    throw Recomp.JumpError("HandleTripTrap", 134744818u, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Reads the entity pointer from the word at R0+20 and asks EntityIsValid about it. For a
        /// valid entity of type 2, it writes the low byte of R1 through the pointer that
        /// GetTrapInfo returns. Every valid entity then gets UpdateTrapsVisibility, and an invalid
        /// one causes no calls after the check.
        /// </summary>
        public static void SetTrap(RecompContext ctx) {
            uint __funcStart = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5 and R14. The epilogue pops them in the same order.
            uint sp = (uint)ctx.R13;
            Memory.Write32(sp - 12, (uint)ctx.R4);
            Memory.Write32(sp - 8, (uint)ctx.R5);
            Memory.Write32(sp - 4, (uint)ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving((sp - 12), 3);
            ctx.R13 = (uint)(sp - 12);
            // Keeps only the low byte of R1 in R5. For example, 0x00001234 << 24 gives 0x34000000,
            // and >> 24 gives 0x34.
            ctx.R1 = (uint)((uint)ctx.R1 << 24);
            ctx.R5 = (uint)((uint)ctx.R1 >> 24);
            // R4 holds the entity pointer from R0+20 across all three calls that follow.
            ctx.R4 = (uint)Word((uint)(ctx.R0 + 20), 0xF7C4F7C4);
            var tmp0 = (uint)ctx.R4;
            var tmp1 = (uint)0u;
            var tmp2 = (uint)(tmp0 + tmp1);
            ctx.N = (int)tmp2 < 0;
            ctx.Z = tmp2 == 0;
            ctx.C = tmp2 < tmp0;
            ctx.V = (int)(((uint)(tmp0 ^ tmp2) & (uint)(tmp1 ^ tmp2)) & 0x80000000u) != 0;
            ctx.R0 = (uint)tmp2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134744847;
            EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744846)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of EntityIsValid's result is tested, because the shift by 24
            // discards the upper bits. A result of 0x100 therefore counts as zero and skips
            // everything.
            ctx.R0 = (uint)ctx.R0 << 24;
            var tmp3 = (uint)ctx.R0;
            var tmp4 = (uint)0u;
            var tmp5 = (uint)(tmp3 - tmp4);
            ctx.N = (int)tmp5 < 0;
            ctx.Z = tmp5 == 0;
            ctx.C = tmp3 >= tmp4;
            ctx.V = (int)(((uint)(tmp3 ^ tmp4) & (uint)(tmp3 ^ tmp5)) & 0x80000000u) != 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                var tmp6 = (uint)ctx.R4;
                var tmp7 = (uint)0u;
                var tmp8 = (uint)(tmp6 + tmp7);
                ctx.N = (int)tmp8 < 0;
                ctx.Z = tmp8 == 0;
                ctx.C = tmp8 < tmp6;
                ctx.V = (int)(((uint)(tmp6 ^ tmp8) & (uint)(tmp7 ^ tmp8)) & 0x80000000u) != 0;
                ctx.R0 = (uint)tmp8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134744859;
                GetEntityType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744858)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Compares the entity type with 2. Any other type skips the store but still
                // reaches UpdateTrapsVisibility.
                var tmp9 = (uint)ctx.R0;
                var tmp10 = (uint)2u;
                var tmp11 = (uint)(tmp9 - tmp10);
                ctx.N = (int)tmp11 < 0;
                ctx.Z = tmp11 == 0;
                ctx.C = tmp9 >= tmp10;
                ctx.V = (int)(((uint)(tmp9 ^ tmp10) & (uint)(tmp9 ^ tmp11)) & 0x80000000u) != 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    var tmp12 = (uint)ctx.R4;
                    var tmp13 = (uint)0u;
                    var tmp14 = (uint)(tmp12 + tmp13);
                    ctx.N = (int)tmp14 < 0;
                    ctx.Z = tmp14 == 0;
                    ctx.C = tmp14 < tmp12;
                    ctx.V = (int)(((uint)(tmp12 ^ tmp14) & (uint)(tmp13 ^ tmp14)) & 0x80000000u) != 0;
                    ctx.R0 = (uint)tmp14;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134744869;
                    GetTrapInfo(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744868)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    // Writes the byte kept in R5 to the address GetTrapInfo returned in R0.
                    Memory.Write8(ctx.R0, (byte)ctx.R5);
                }
                // No arguments are set up here, so UpdateTrapsVisibility sees whatever R0–R3 the
                // previous call and store left behind.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134744875;
                UpdateTrapsVisibility(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744874)) return;
            }
            // Epilogue: pops R4 and R5, then the saved R14 into R0 for the return check.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var tmp15 = (uint)ctx.R13;
            ctx.R4 = (uint)Memory.Read32((uint)tmp15, 0x47004700);
            ctx.R5 = (uint)Memory.Read32((uint)(tmp15 + 4), 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp15, 2);
            ctx.R13 = (uint)(tmp15 + 8);
            var tmp16 = (uint)ctx.R13;
            ctx.R0 = (uint)Memory.Read32((uint)tmp16, 0xB500B500);
            ctx.R13 = (uint)(tmp16 + 4);
            var tmp17 = (uint)((uint)ctx.R0 & 0xFFFFFFFE);
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // A match with the entry return address means a normal return. A target inside
            // SetTrap's own range throws, and anything else goes through IndirectJump.
            if (tmp17 != __funcStart) {
                var __target = (uint)((uint)ctx.R0 & ~1u);
                if (__target >= 134744834u && __target < 134744880u) {
                    throw Recomp.JumpError("SetTrap", 134744878u, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Uses the 16 bytes just below the saved R14 as writer state. InitWriter receives sp
        /// together with the caller's R0 and R1, then a 4-byte zero field is written. After that,
        /// WriteDungeonUnk644, WriteDungeonFloor, WriteDungeonVisibility, WriteDungeonMusic,
        /// WriteDungeonItems, WriteDungeonTraps, WriteDungeonMonsters and WriteBlame run in this
        /// order, and FinishSerializer comes last.
        /// </summary>
        public static void SaveDungeonState(RecompContext ctx) {
            uint __funcStart = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = (uint)ctx.R13;
            // Only R14 is pushed, then 16 bytes are reserved for the writer area.
            Memory.Write32(sp - 4, (uint)ctx.R14);
            ctx.R13 = (uint)(sp - 4);
            ctx.R13 = (uint)((uint)ctx.R13 - 16u);
            // Rearranges the arguments so that InitWriter sees R0 = writer (sp), R1 = incoming R0
            // and R2 = incoming R1. R3 keeps a further copy of the incoming R0.
            ctx.R3 = ctx.R0;
            ctx.R2 = ctx.R1;
            ctx.R0 = (uint)ctx.R13;
            var tmp0 = (uint)ctx.R3;
            var tmp1 = (uint)0u;
            var tmp2 = (uint)(tmp0 + tmp1);
            ctx.N = (int)tmp2 < 0;
            ctx.Z = tmp2 == 0;
            ctx.C = tmp2 < tmp0;
            ctx.V = (int)(((uint)(tmp0 ^ tmp2) & (uint)(tmp1 ^ tmp2)) & 0x80000000u) != 0;
            ctx.R1 = (uint)tmp2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134744897;
            InitWriter(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744896)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            ctx.R0 = (uint)(0u);
            // The word at sp+12, inside the reserved 16-byte area, is zeroed and used as the
            // source of a 4-byte write, giving four zero bytes.
            Memory.Write32(ctx.R13 + 12, (uint)ctx.R0);
            ctx.R1 = (uint)((uint)ctx.R13 + (uint)12);
            ctx.R0 = (uint)ctx.R13;
            var tmp3 = (uint)(4u);
            ctx.N = (int)tmp3 < 0;
            ctx.Z = tmp3 == 0;
            ctx.R2 = (uint)tmp3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134744911;
            WriteBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744910)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Each writer from here on receives only R0 = sp, so every call works on the same
            // writer state. Their order is the order of the calls on that writer.
            ctx.R0 = (uint)ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134744917;
            WriteDungeonUnk644(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744916)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = (uint)ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134744923;
            WriteDungeonFloor(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744922)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = (uint)ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134744929;
            WriteDungeonVisibility(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744928)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = (uint)ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134744935;
            WriteDungeonMusic(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744934)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = (uint)ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134744941;
            WriteDungeonItems(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744940)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = (uint)ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134744947;
            WriteDungeonTraps(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744946)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = (uint)ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134744953;
            WriteDungeonMonsters(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744952)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // WriteBlame receives the constant address 135295444 in R1, next to the writer in R0.
            ctx.R1 = (uint)(135295444u);
            ctx.R0 = (uint)ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134744961;
            WriteBlame(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744960)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = (uint)ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134744967;
            // FinishSerializer is called last, after every Write call, on the same writer.
            FinishSerializer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744966)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Releases the 16-byte writer area, then pops the saved R14 into R0 for the return
            // check.
            ctx.R13 = (uint)((uint)ctx.R13 + (uint)16u);
            var tmp4 = (uint)ctx.R13;
            ctx.R0 = (uint)Memory.Read32((uint)tmp4, 0x71D471D4);
            ctx.R13 = (uint)(tmp4 + 4);
            var tmp5 = (uint)((uint)ctx.R0 & 0xFFFFFFFE);
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // A match with the entry return address returns normally. A target inside this
            // routine's range throws JumpError, and any other target goes through IndirectJump.
            if (tmp5 != __funcStart) {
                var __target = (uint)((uint)ctx.R0 & ~1u);
                if (__target >= 134744882u && __target < 134744976u) {
                    throw Recomp.JumpError("SaveDungeonState", 134744970u, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Takes a writer in R0. It first calls WriteBlame with the constant 135295456, then writes
        /// 88 bytes that start 1604 bytes past the pointer stored at address 33797144.
        /// </summary>
        public static void WriteDungeonUnk644(RecompContext ctx) {
            uint __funcStart = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = (uint)ctx.R13;
            // Pushes R4 and R14. R4 is needed because the writer must survive the WriteBlame call.
            Memory.Write32(sp - 8, (uint)ctx.R4);
            Memory.Write32(sp - 4, (uint)ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving((sp - 8), 2);
            ctx.R13 = (uint)(sp - 8);
            var tmp0 = (uint)ctx.R0;
            var tmp1 = (uint)0u;
            var tmp2 = (uint)(tmp0 + tmp1);
            ctx.N = (int)tmp2 < 0;
            ctx.Z = tmp2 == 0;
            ctx.C = tmp2 < tmp0;
            ctx.V = (int)(((uint)(tmp0 ^ tmp2) & (uint)(tmp1 ^ tmp2)) & 0x80000000u) != 0;
            // Copies the writer into R4 through an add of zero, which clears C and V.
            ctx.R4 = (uint)tmp2;
            ctx.R1 = (uint)(135295456u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134744987;
            WriteBlame(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134744986)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 2, 1, 2, 1);
            // Loads the pointer word at 33797144 and adds 1604 (0x644). For example, if that word
            // holds P, WriteBytes copies bytes P+1604 through P+1691 into the writer.
            ctx.R0 = (uint)(33797144u);
            ctx.R1 = (uint)Word((uint)ctx.R0, 0x18091809);
            ctx.R0 = (uint)1604u;
            ctx.R1 = (uint)((uint)ctx.R1 + (uint)ctx.R0);
            var tmp3 = (uint)ctx.R4;
            var tmp4 = (uint)0u;
            var tmp5 = (uint)(tmp3 + tmp4);
            ctx.C = tmp5 < tmp3;
            ctx.V = (int)(((uint)(tmp3 ^ tmp5) & (uint)(tmp4 ^ tmp5)) & 0x80000000u) != 0;
            ctx.R0 = (uint)tmp5;
            // R2 = 88 is the byte count for WriteBytes, and R0 takes the writer back from R4.
            var tmp6 = (uint)(88u);
            ctx.N = (int)tmp6 < 0;
            ctx.Z = tmp6 == 0;
            ctx.R2 = (uint)tmp6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134745003;
            WriteBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134745002)) return;
            // Pops R4, then pops the saved R14 into R0 for the same return check used by the other
            // routines.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var tmp7 = (uint)ctx.R13;
            ctx.R4 = (uint)Memory.Read32((uint)tmp7, 0x47004700);
            ctx.R13 = (uint)(tmp7 + 4);
            var tmp8 = (uint)ctx.R13;
            ctx.R0 = (uint)Memory.Read32((uint)tmp8, 0x71E071E0);
            ctx.R13 = (uint)(tmp8 + 4);
            var tmp9 = (uint)((uint)ctx.R0 & 0xFFFFFFFE);
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if (tmp9 != __funcStart) {
                var __target = (uint)((uint)ctx.R0 & ~1u);
                // A target inside WriteDungeonUnk644's own range raises JumpError, and any other
                // mismatched target goes through IndirectJump.
                if (__target >= 134744978u && __target < 134745020u) {
                    throw Recomp.JumpError("WriteDungeonUnk644", 134745006u, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
