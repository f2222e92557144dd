/*
 * Three routines operate on a shared RecompContext register set, simulated Memory and the global
 * Scheduler cycle counter, with each step mirroring an ARM instruction: cycles are charged,
 * registers and flags are updated, and stack frames are pushed and popped through Memory.
 * sub_80A7428 formats a name into a stack buffer with sprintf and opens it with OpenFile. It then
 * builds an 8-byte record from the results of GetBodySize and GetPokemonOverworldPalette and from
 * the opened handle, passes that record to sub_80A67CC, stores the handle in the R0 object and may
 * call sub_80A6EFC. sub_80A74E4 forwards its registers unchanged to sub_80A68A0, and sub_80A74F0
 * may replace a negative R3 before calling sub_80A7040. Each call is followed by an unwinding
 * check, and each return compares the popped target with the R14 captured on entry.
 */
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {

        /// <summary>
        /// Arguments arrive in R0–R3. R0 is the object later written at offset 84 and read at
        /// offset 82, the low halfwords of R1 and R2 are sign-extended, and R3 is parked in R8 for
        /// sub_80A67CC. R4–R8 are saved first because the body keeps state in them across calls.
        /// </summary>
        public static void sub_80A7428(RecompContext ctx) {
            // The caller's return address with bit 0 cleared; the epilogue compares the popped
            // target against it to choose between a plain return and an indirect jump.
            uint returnAddress = ctx.R14 & ~1u;
            // Entry cycles are charged before any work, and pending scheduler events run as soon
            // as the counter reaches NextEvent.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(10, 3, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // push {r4-r7, lr}
            uint frame = ctx.R13 - 20u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            // Because the five words are stored consecutively, the SequentialSaving amount is
            // taken back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = frame;

            // push {r8}
            ctx.R7 = ctx.R8;
            uint savedHigh = ctx.R13 - 4u;
            Memory.Write32(savedHigh, ctx.R7);
            ctx.R13 = savedHigh;
            // Reserves 20 bytes of scratch space: sprintf writes at the new R13, and the record is
            // built at R13+12 and R13+16.
            ctx.R13 = ctx.R13 - 20u;

            ctx.R6 = ctx.R0;
            ctx.R8 = ctx.R3;
            ctx.R1 = ctx.R1 << 16;
            // Shifting left 16 and then arithmetic-right 16 sign-extends the low halfword, so R1 =
            // 0x0001FFFF gives 0xFFFFFFFF (-1); the result stays in R7 for the later compare with
            // 71.
            ctx.R7 = (uint)((int)ctx.R1 >> 16);
            ctx.R2 = ctx.R2 << 16;
            ctx.R2 = (uint)((int)ctx.R2 >> 16);
            // R2 is sign-extended the same way and kept in R4. It is passed to GetBodySize and
            // GetPokemonOverworldPalette and compared with 422.
            uint species = ctx.R2;
            ctx.N = (int)species < 0;
            ctx.Z = species == 0u;
            ctx.C = false;
            ctx.V = false;
            ctx.R4 = species;
            // sprintf receives the stack buffer in R0, this constant in R1 and the sign-extended
            // value still in R2.
            ctx.R1 = 135364316u;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the resume address with bit 0 set, while TryResumeAt receives the same
            // address with that bit cleared. If unwinding is in progress and resuming here fails,
            // the routine returns at once without restoring R13 or the saved registers.
            ctx.R14 = 134902855u;
            Funcs.sprintf(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134902854u)) {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // OpenFile receives the formatted name at R13. Its result is copied to R5 and also
            // passed directly to GetFileDataPtr with R1 = 0.
            ctx.R1 = 139526144u;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134902863u;
            Funcs.OpenFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134902862u)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.C = false;
            ctx.V = false;
            ctx.R5 = ctx.R0;
            ctx.N = false;
            ctx.Z = true;
            ctx.R1 = 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134902871u;
            Funcs.GetFileDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134902870u)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint bodySpecies = ctx.R4;
            ctx.N = (int)bodySpecies < 0;
            ctx.Z = bodySpecies == 0u;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = bodySpecies;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134902877u;
            Funcs.GetBodySize(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134902876u)) {
                return;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 2, 2, 1, 1);
            // Only the low byte of the GetBodySize result is kept and merged into the low halfword
            // of the word at R13+12, leaving the upper halfword as it was. For example, result
            // 0x1234 with stored word 0xAAAABBBB gives 0xAAAA0034.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            ctx.R1 = 4294901760u;
            ctx.R2 = Loads.Word(ctx.R13 + 12u, 1124221698u);
            ctx.R2 = ctx.R2 & ctx.R1;
            ctx.R2 = ctx.R2 | ctx.R0;
            Memory.Write32(ctx.R13 + 12u, ctx.R2);
            ctx.R0 = 211u;
            // 211 << 1 is 422. Z is set when the sign-extended R2 equals 422, and that case takes
            // the else branch.
            ctx.R0 = ctx.R0 << 1;
            ctx.Z = ctx.R4 - ctx.R0 == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = 0u;
                // R1 becomes 1 only when the sign-extended R1 argument held in R7 equals 71, and 0
                // otherwise; it is the second argument to GetPokemonOverworldPalette.
                ctx.Z = ctx.R7 - 71u == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 1u;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint paletteSpecies = ctx.R4;
                ctx.N = (int)paletteSpecies < 0;
                ctx.Z = paletteSpecies == 0u;
                ctx.C = false;
                ctx.V = false;
                ctx.R0 = paletteSpecies;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134902943u;
                Funcs.GetPokemonOverworldPalette(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134902942u)) {
                    return;
                }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 1, 1);
                // Shifting left 24 and then logically right 8 moves the result's low byte into
                // bits 16–23. The 0xFFFF mask clears the whole upper halfword first, so bits 24–31
                // end up zero; result 0x105 with word 0xAAAA0034 gives 0x00050034.
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 8;
                ctx.R2 = 65535u;
                ctx.R1 = Loads.Word(ctx.R13 + 12u, 1124156161u);
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                Memory.Write32(ctx.R13 + 12u, ctx.R1);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 2, 0, 1);
                // For 422 the upper halfword is set directly: 145 << 17 is 0x01220000, ORed with
                // the low halfword of R2, which still holds the word written just above.
                ctx.R0 = 65535u;
                ctx.R0 = ctx.R0 & ctx.R2;
                ctx.R1 = 145u;
                ctx.R1 = ctx.R1 << 17;
                ctx.R0 = ctx.R0 | ctx.R1;
                Memory.Write32(ctx.R13 + 12u, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
            // The word at offset 4 of the OpenFile result is stored at R13+16, completing the
            // 8-byte record at R13+12; R1 keeps pointing at that record for sub_80A67CC.
            ctx.R0 = Loads.Word(ctx.R5 + 4u, 1615355976u);
            ctx.R1 = ctx.R13 + 12u;
            Memory.Write32(ctx.R1 + 4u, ctx.R0);
            uint picture = ctx.R6;
            ctx.N = (int)picture < 0;
            ctx.Z = picture == 0u;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = picture;
            // sub_80A67CC receives the R0 object, the record pointer, and the caller's R3 that was
            // kept in R8.
            ctx.R2 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134902971u;
            Funcs.sub_80A67CC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134902970u)) {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
            // The OpenFile result is stored at offset 84 of the R0 object only after sub_80A67CC
            // returns.
            Memory.Write32(ctx.R6 + 84u, ctx.R5);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 82u;
            ctx.R1 = 0u;
            // Reads the signed halfword at offset 82. With V cleared, the N != V test means the
            // value is negative: -1 skips the call, while 0 or more calls sub_80A6EFC(R6, 768, 0),
            // since 192 << 2 is 768.
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3674594053u);
            uint spriteId = ctx.R0;
            ctx.N = (int)spriteId < 0;
            ctx.Z = spriteId == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = 192u;
                ctx.R1 = ctx.R1 << 2;
                ctx.C = false;
                ctx.V = false;
                ctx.R0 = ctx.R6;
                ctx.N = false;
                ctx.Z = true;
                ctx.R2 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134902997u;
                Funcs.sub_80A6EFC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134902996u)) {
                    return;
                }
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // Releases the 20-byte scratch area so R13 points at the saved R8 again.
            ctx.R13 = ctx.R13 + 20u;

            // pop {r3}; mov r8, r3
            uint highSlot = ctx.R13;
            // Restores R8 through R3, in reverse order of the pushes.
            ctx.R3 = Memory.Read32(highSlot, 3169893616u);
            ctx.R13 = highSlot + 4u;
            ctx.R8 = ctx.R3;

            // pop {r4-r7}
            uint lowSlots = ctx.R13;
            ctx.R4 = Memory.Read32(lowSlots, 1191200512u);
            ctx.R5 = Memory.Read32(lowSlots + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(lowSlots + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(lowSlots + 12u, 1191200512u);
            // The four reloads are consecutive, so their SequentialSaving amount is given back
            // like the push.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(lowSlots, 4);
            ctx.R13 = lowSlots + 16u;

            // pop {r0}; bx r0
            uint returnSlot = ctx.R13;
            ctx.R0 = Memory.Read32(returnSlot, uint.MaxValue);
            ctx.R13 = returnSlot + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A target equal to returnAddress is a normal return. Otherwise the unsigned
            // subtraction tests whether the target lies within 186 bytes above 134902826:
            // 134902900 gives 74 and throws JumpError, while any target below the base wraps to a
            // huge value and goes to IndirectJump.
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) - 134902826u < 186u) {
                    throw Recomp.JumpError("sub_80A7428", 134903006u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Saves only R14 and calls sub_80A68A0 with R0–R3 exactly as received, then returns
        /// through the same popped-target check.
        /// </summary>
        public static void sub_80A74E4(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // push {lr}
            uint frame = ctx.R13 - 4u;
            Memory.Write32(frame, ctx.R14);
            ctx.R13 = frame;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134903019u;
            Funcs.sub_80A68A0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134903018u)) {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);

            // pop {r0}; bx r0
            uint returnSlot = ctx.R13;
            ctx.R0 = Memory.Read32(returnSlot, 0u);
            ctx.R13 = returnSlot + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != returnAddress) {
                // Only targets less than 8 bytes above 134903014 raise JumpError; any other
                // mismatched target goes to IndirectJump.
                if ((target & ~1u) - 134903014u < 8u) {
                    throw Recomp.JumpError("sub_80A74E4", 134903020u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// R0 is kept in R6, the low halfword of R1 is sign-extended into R4, and the low byte of
        /// R2 is sign-extended into R5 (0xFF gives -1). R3 reaches sub_80A7040 unchanged unless it
        /// is negative.
        /// </summary>
        public static void sub_80A74F0(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // push {r4-r6, lr}
            uint frame = ctx.R13 - 16u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
            ctx.R13 = frame;

            ctx.R6 = ctx.R0;
            ctx.R1 = ctx.R1 << 16;
            ctx.R4 = (uint)((int)ctx.R1 >> 16);
            ctx.R2 = ctx.R2 << 24;
            ctx.R5 = (uint)((int)ctx.R2 >> 24);
            // Only the sign of R3 is tested. With V cleared, N == V means R3 is zero or positive,
            // and it is passed on as it is.
            ctx.N = (int)ctx.R3 < 0;
            ctx.V = false;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 224u;
                // 224 << 1 is 448. When R4 equals 448 the negative R3 becomes 0; otherwise it is
                // replaced by the R0 that sub_800E700 returns when called with R4.
                ctx.R0 = ctx.R0 << 1;
                ctx.Z = ctx.R4 - ctx.R0 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R3 = 0u;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint species = ctx.R4;
                    ctx.N = (int)species < 0;
                    ctx.Z = species == 0u;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R0 = species;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134903055u;
                    Funcs.sub_800E700(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134903054u)) {
                        return;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R3 = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // sub_80A7040 receives R6, R4, R5 and whichever R3 was chosen above.
            ctx.R0 = ctx.R6;
            ctx.R1 = ctx.R4;
            uint argument = ctx.R5;
            ctx.N = (int)argument < 0;
            ctx.Z = argument == 0u;
            ctx.C = false;
            ctx.V = false;
            ctx.R2 = argument;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134903071u;
            Funcs.sub_80A7040(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134903070u)) {
                return;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);

            // pop {r4-r6}
            uint savedSlots = ctx.R13;
            ctx.R4 = Memory.Read32(savedSlots, 1191200512u);
            ctx.R5 = Memory.Read32(savedSlots + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(savedSlots + 8u, 1191200512u);
            // The three consecutive reloads get their SequentialSaving amount back, matching the
            // push.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(savedSlots, 3);
            ctx.R13 = savedSlots + 12u;

            // pop {r0}; bx r0
            uint returnSlot = ctx.R13;
            ctx.R0 = Memory.Read32(returnSlot, 3052451312u);
            ctx.R13 = returnSlot + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != returnAddress) {
                // Only targets less than 50 bytes above 134903026 throw JumpError; other
                // mismatched targets are dispatched through IndirectJump.
                if ((target & ~1u) - 134903026u < 50u) {
                    throw Recomp.JumpError("sub_80A74F0", 134903074u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
