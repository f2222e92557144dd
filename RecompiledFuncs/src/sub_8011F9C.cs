/*
 * Three routines that run on emulated CPU state in RecompContext. Each one adds cycles to the
 * Scheduler, services pending events on entry, and saves and restores registers on the emulated
 * stack at R13. sub_8011F9C wraps ReadSaveSector with a push and pop of the return address.
 * sub_8011FA8 and IsSaveCorrupted follow one shared pattern: get a buffer from MemoryAlloc, have
 * ReadSaveSector fill it, test the read result and the word at offset 20, free the buffer, and
 * hand back a value in R0. Every call sets R14 to a return address and then checks
 * Recomp.IsUnwinding, so an unwind that cannot resume at that point ends the routine at once.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Pushes the incoming R14 and calls ReadSaveSector with R0 to R3 as they arrived. It then
        /// pops the saved word into R1 and returns through it, so ReadSaveSector's R0 result goes
        /// straight back to the caller.
        /// </summary>
        public static void sub_8011F9C(RecompContext ctx) {
            // Entry return address with the Thumb bit cleared. An epilogue that pops this same
            // address returns from the C# method instead of dispatching a jump.
            uint r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            // Pending scheduler events run before any register or memory is touched.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint v1 = ctx.R13;
            Memory.Write32(v1 - 4, ctx.R14);
            ctx.R13 = v1 - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Bit 0 set marks a Thumb-state return. The matching TryResumeAt address below is the
            // same value with that bit cleared.
            ctx.R14 = (uint)0x8011fa3;
            ReadSaveSector(ctx);
            // If an unwind is in progress and cannot resume at this return point, the rest of the
            // routine is skipped and the stack is not popped.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011fa2)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint v2 = ctx.R13;
            ctx.R1 = Memory.Read32(v2, 0u);
            ctx.R13 = v2 + 4;
            uint v3 = ctx.R1;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(v3, (v3 & 1) != 0);
            // A popped target other than the entry R14 is handled in one of two ways. If it falls
            // inside this routine's 8 bytes from 0x8011F9E, JumpError is raised; otherwise it goes
            // to IndirectJump. The subtraction is unsigned, so addresses below the start wrap to
            // large values and fail the < 8 test.
            if ((v3 & ~1u) != r14) {
                if (((v3 & ~1u) - (uint)0x8011f9e) < 8) {
                    throw Recomp.JumpError("sub_8011F9C", 0x8011fa4, v3);
                } else {
                    Recomp.IndirectJump(ctx, v3);
                }
            }
        }
        /// <summary>
        /// Returns in R0 the word at offset 24 of a freshly read buffer when ReadSaveSector
        /// returned zero and the word at offset 20 equals 84349970. In every other case it returns
        /// 987657.
        /// </summary>
        public static void sub_8011FA8(RecompContext ctx) {
            uint r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint v1 = ctx.R13;
            // Pushes R4, R5 and R14 as three consecutive words, then reserves one more word below
            // them for a local.
            uint v13 = v1 - 12;
            Memory.Write32(v13, ctx.R4);
            Memory.Write32(v13 + 4, ctx.R5);
            Memory.Write32(v13 + 8, ctx.R14);
            // The three stores are one sequential burst, so the saving CPUTiming reports for three
            // words is taken back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v13, 3);
            ctx.R13 = v1 - 12;
            ctx.R13 -= 4;
            ctx.R4 = 0x80;
            // 0x80 << 4 gives 0x800 (2048). R4 keeps it, so the same value serves as MemoryAlloc's
            // R0 and later as ReadSaveSector's R2.
            ctx.R4 <<= 4;
            uint v2 = ctx.R4;
            uint v3 = 0;
            uint v4 = v2 + v3;
            // Adding zero reproduces a flag-setting register move, so C and V always come out
            // false. N and Z are then set by the move of 5 into R1.
            ctx.C = v4 < v2;
            ctx.V = (int)((v2 ^ v4) & (v3 ^ v4)) < 0;
            ctx.R0 = v4;
            uint v5 = 5;
            ctx.N = (int)v5 < 0;
            ctx.Z = v5 == 0;
            ctx.R1 = v5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)0x8011fb9;
            MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011fb8)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            // R5 keeps the buffer pointer from MemoryAlloc for the read, the checks and the final
            // MemoryFree.
            ctx.R5 = ctx.R0;
            ctx.R0 = 31;
            // The value 31 goes into the reserved stack slot, and R0 is passed as a pointer to it,
            // with R1 as the buffer and R2 as 0x800.
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = ctx.R13;
            ctx.R1 = ctx.R5;
            uint v6 = ctx.R4;
            uint v7 = 0;
            uint v8 = v6 + v7;
            ctx.N = (int)v8 < 0;
            ctx.Z = v8 == 0;
            ctx.C = v8 < v6;
            ctx.V = (int)((v6 ^ v8) & (v7 ^ v8)) < 0;
            ctx.R2 = v8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)0x8011fc9;
            ReadSaveSector(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011fc8)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // ReadSaveSector's result moves to R2, and only a zero result goes on to inspect the
            // buffer.
            ctx.R2 = ctx.R0;
            uint v9 = ctx.R2;
            ctx.Z = v9 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                ctx.R1 = Loads.Word(ctx.R5 + 20, 1115767425u);
                ctx.R0 = 84349970;
                uint v10 = ctx.R1 - ctx.R0;
                ctx.Z = v10 == 0;
                // A matching word leaves R2 at 0. Any other value sets R2 to 4, which the next
                // test treats like a failed read.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R2 = 4;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            // 987657 is the default result and is replaced by the word at offset 24 only while R2
            // is still 0. Example: the read returns 0 and offset 20 holds 84349970, so R2 = 0 and
            // R0 ends as the word at offset 24. If offset 20 differs, R2 = 4 and R0 = 987657.
            ctx.R4 = 987657;
            uint v11 = ctx.R2;
            ctx.Z = v11 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
                ctx.R4 = Loads.Word(ctx.R5 + 24, 4159830001u);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint v12 = ctx.R5;
            uint v14 = 0;
            uint v15 = v12 + v14;
            ctx.N = (int)v15 < 0;
            ctx.Z = v15 == 0;
            ctx.C = v15 < v12;
            ctx.V = (int)((v12 ^ v15) & (v14 ^ v15)) < 0;
            ctx.R0 = v15;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)0x8011fe7;
            // The buffer is freed on every path before returning, and R4 carries the result across
            // this call.
            MemoryFree(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011fe6)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            uint v16 = ctx.R4;
            uint v17 = 0;
            uint v18 = v16 + v17;
            ctx.N = (int)v18 < 0;
            ctx.Z = v18 == 0;
            ctx.C = v18 < v16;
            ctx.V = (int)((v16 ^ v18) & (v17 ^ v18)) < 0;
            ctx.R0 = v18;
            // Drops the local slot and restores R4 and R5, then pops the saved R14 into R1 as the
            // jump target.
            ctx.R13 += 4;
            uint v19 = ctx.R13;
            ctx.R4 = Memory.Read32(v19, 1191724808u);
            ctx.R5 = Memory.Read32(v19 + 4, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v19, 2);
            ctx.R13 = v19 + 8;
            uint v20 = ctx.R13;
            ctx.R1 = Memory.Read32(v20, 336729106u);
            ctx.R13 = v20 + 4;
            uint v21 = ctx.R1;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(v21, (v21 & 1) != 0);
            if ((v21 & ~1u) != r14) {
                // Same return-target check as sub_8011F9C, here over this routine's 78 bytes from
                // 0x8011FAA.
                if (((v21 & ~1u) - (uint)0x8011faa) < 78) {
                    throw Recomp.JumpError("sub_8011FA8", 0x8011fee, v21);
                } else {
                    Recomp.IndirectJump(ctx, v21);
                }
            }
        }
        /// <summary>
        /// Uses the same buffer and read sequence as sub_8011FA8, but the answer is a flag kept in
        /// R6. It is 1 only when ReadSaveSector returned zero and the word at offset 20 equals
        /// 84349970; otherwise it is 0.
        /// </summary>
        public static void IsSaveCorrupted(RecompContext ctx) {
            uint r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint v1 = ctx.R13;
            // R6 is pushed as well because it carries the flag across the MemoryFree call.
            uint v20 = v1 - 16;
            Memory.Write32(v20, ctx.R4);
            Memory.Write32(v20 + 4, ctx.R5);
            Memory.Write32(v20 + 8, ctx.R6);
            Memory.Write32(v20 + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v20, 4);
            ctx.R13 = v1 - 16;
            ctx.R13 -= 4;
            ctx.R4 = 0x80;
            ctx.R4 <<= 4;
            uint v2 = ctx.R4;
            uint v3 = 0;
            uint v4 = v2 + v3;
            ctx.C = v4 < v2;
            ctx.V = (int)((v2 ^ v4) & (v3 ^ v4)) < 0;
            ctx.R0 = v4;
            uint v5 = 5;
            ctx.N = (int)v5 < 0;
            ctx.Z = v5 == 0;
            ctx.R1 = v5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)0x8012009;
            MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8012008)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
            ctx.R5 = ctx.R0;
            ctx.R0 = 31;
            Memory.Write32(ctx.R13, ctx.R0);
            // R6 starts at 0, so a nonzero read result or a mismatching word both leave the
            // returned value at 0.
            ctx.R6 = 0;
            ctx.R0 = ctx.R13;
            ctx.R1 = ctx.R5;
            uint v6 = ctx.R4;
            uint v7 = 0;
            uint v8 = v6 + v7;
            ctx.N = (int)v8 < 0;
            ctx.Z = v8 == 0;
            ctx.C = v8 < v6;
            ctx.V = (int)((v6 ^ v8) & (v7 ^ v8)) < 0;
            ctx.R2 = v8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)0x801201b;
            ReadSaveSector(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801201a)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint v9 = ctx.R0;
            ctx.Z = v9 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                ctx.R1 = Loads.Word(ctx.R5 + 20, 1115767425u);
                ctx.R0 = 84349970;
                uint v10 = ctx.R1 - ctx.R0;
                ctx.Z = v10 == 0;
                // Example: the read returns 0 and offset 20 holds 84349970, so v10 is 0, Z is set
                // and R6 becomes 1.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R6 = 1;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint v11 = ctx.R5;
            uint v12 = 0;
            uint v13 = v11 + v12;
            ctx.N = (int)v13 < 0;
            ctx.Z = v13 == 0;
            ctx.C = v13 < v11;
            ctx.V = (int)((v11 ^ v13) & (v12 ^ v13)) < 0;
            ctx.R0 = v13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)0x801202f;
            MemoryFree(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801202e)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            uint v14 = ctx.R6;
            uint v15 = 0;
            uint v16 = v14 + v15;
            ctx.N = (int)v16 < 0;
            ctx.Z = v16 == 0;
            ctx.C = v16 < v14;
            ctx.V = (int)((v14 ^ v16) & (v15 ^ v16)) < 0;
            ctx.R0 = v16;
            // Restores R4, R5 and R6 from the three pushed words, so the caller gets its own R6
            // back while R0 holds the flag.
            ctx.R13 += 4;
            uint v17 = ctx.R13;
            ctx.R4 = Memory.Read32(v17, 1191724808u);
            ctx.R5 = Memory.Read32(v17 + 4, 1191724808u);
            ctx.R6 = Memory.Read32(v17 + 8, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v17, 3);
            ctx.R13 = v17 + 12;
            uint v18 = ctx.R13;
            ctx.R1 = Memory.Read32(v18, 336729106u);
            ctx.R13 = v18 + 4;
            uint v19 = ctx.R1;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(v19, (v19 & 1) != 0);
            if ((v19 & ~1u) != r14) {
                // This jump check covers the 66 bytes from 0x8011FFA.
                if (((v19 & ~1u) - (uint)0x8011ffa) < 66) {
                    throw Recomp.JumpError("IsSaveCorrupted", 0x8012036, v19);
                } else {
                    Recomp.IndirectJump(ctx, v19);
                }
            }
        }
    }
}
