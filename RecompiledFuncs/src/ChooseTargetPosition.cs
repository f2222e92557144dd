/*
 * Chooses where the entity whose pointer arrives in R0 should head, working through emulated Thumb
 * registers in the shared RecompContext, the emulated Memory and the Scheduler cycle counter. It
 * first calls TargetLeader. If that returns zero, it scans one of three entity pointer lists,
 * filters each candidate through several checks and keeps the nearest by GetDistance. It records
 * the winner in the block pointed to by the word at entity+0x70 (kept in R7). When TargetLeader
 * says yes, or no candidate survives, it tries in turn the visible leader, a tile scan for entity
 * type 3 and four stored positions checked by CanTargetPosition, and ends with Wander if none of
 * these records a target. Every helper gets its arguments in R0–R3 and a return address in R14.
 * After each call the method returns at once if unwinding is under way and TryResumeAt refuses the
 * resume point. On a normal exit it returns 1 in R0 and restores R4–R10.
 */
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Entry contract: R0 holds the entity pointer and R14 the return address with the Thumb
        /// bit set. R13 is the emulated stack pointer, and this method moves it down by 0x2c bytes
        /// in total before restoring it. Results are not returned in registers, apart from the
        /// constant 1 in R0. They are written into the fields at R7+0x78 through R7+0x114, and the
        /// other routines read them there.
        /// </summary>
        public static void ChooseTargetPosition(LibRecomp.RecompContext ctx) {
            // Keep the entry return address with bit 0 cleared. The epilogue compares the popped
            // return address against it to decide between a plain return and IndirectJump.
            var pop = ctx.R14 & 0xfffffffe;
            // Charge the cycles for the entry instructions before doing any work. Let the
            // scheduler run pending events once the counter passes NextEvent, so that timed events
            // fire before this method changes any emulated state.
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 2, 4, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // Push R4–R7 and LR as five consecutive words, lowest address first. The word at ea
            // holds R4 and the word at ea+0x10 holds LR. The epilogue pops them back in exactly
            // this layout.
            uint r13_1 = ctx.R13;
            uint ea = r13_1 - 0x14;
            AGBModern.Memory.Write32(ea, ctx.R4);
            AGBModern.Memory.Write32(ea + 0x4, ctx.R5);
            AGBModern.Memory.Write32(ea + 0x8, ctx.R6);
            AGBModern.Memory.Write32(ea + 0xc, ctx.R7);
            AGBModern.Memory.Write32(ea + 0x10, ctx.R14);
            // A run of stores to sequential addresses costs less than the same number of separate
            // stores, so the saving for this five-word burst is subtracted from the counter.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ea, 5 /* count */);
            ctx.R13 = r13_1 - 0x14;
            // Thumb PUSH accepts only R0–R7 and LR, so R8–R10 are first copied into R5–R7 and then
            // pushed as a second three-word block. The epilogue undoes this by popping into R3–R5
            // and copying those back up.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint r13_2 = ctx.R13;
            uint ea_1 = r13_2 - 0xc;
            AGBModern.Memory.Write32(ea_1, ctx.R5);
            AGBModern.Memory.Write32(ea_1 + 0x4, ctx.R6);
            AGBModern.Memory.Write32(ea_1 + 0x8, ctx.R7);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ea_1, 3 /* count */);
            ctx.R13 = r13_2 - 0xc;
            // Reserve three local words. [sp] holds the index of the best candidate so far. [sp+4]
            // holds the low byte returned by CanCrossWalls. [sp+8] holds the address R7+0x78,
            // where the kind of chosen target is recorded.
            ctx.R13 -= 0xc;
            // R8 holds the entity pointer for the rest of the method, because R0 is overwritten by
            // every call. R7 is the pointer stored at entity+0x70, and every result field is
            // reached through it.
            ctx.R8 = ctx.R0;
            ctx.R7 = LibRecomp.Loads.Word(ctx.R0 + 0x70, 4270784142u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The value placed in R14 is the resume address with bit 0 set to mark Thumb state.
            // TryResumeAt is given the same address with that bit clear.
            ctx.R14 = 0x807af6d;
            RecompiledFuncs.Funcs.TargetLeader(ctx);
            // If an unwind is in progress and this resume point cannot be taken, leave
            // immediately. The emulated registers stay exactly as the callee left them, and the
            // stack frame is not popped.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807af6c)) {
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the boolean result. A value such as
            // 0x100 therefore counts as false here.
            ctx.R0 = ctx.R0 << 24;
            uint temp0_1 = ctx.R0;
            uint temp1_1 = 0x0;
            uint temp2_1 = temp0_1 - temp1_1;
            ctx.Z = temp2_1 == 0;
            ctx.C = temp0_1 >= temp1_1;
            ctx.V = (int)((temp0_1 ^ temp1_1) & (temp0_1 ^ temp2_1)) < 0;
            // A nonzero TargetLeader result skips the candidate scan entirely and goes to
            // label_8003e62, where the leader and other fallbacks are tried.
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_8003e62;
            }
            AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(3, 2, 2, 2, 2);
            // R1 becomes the base pointer loaded from 0x203b418. The byte at base+0x37fc, and then
            // the byte at R7+6, pick which pointer list to scan and how many entries it has.
            ctx.R0 = 0x203b418;
            ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 411572360u);
            ctx.R2 = 0x37fc;
            ctx.R0 = ctx.R1 + ctx.R2;
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3490369546u);
            uint temp0_2 = ctx.R0;
            uint temp1_2 = 0x0;
            ctx.Z = temp0_2 == temp1_2;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // First case, when the byte at base+0x37fc is nonzero: the list starts at
                // base+0x135cc and R10 holds the entry count 0x14, which is 20. The flag updates
                // on these lines leave Z clear, which does not change the branch taken.
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R3 = 0x135cc;
                uint temp0_3 = ctx.R1;
                uint temp1_3 = ctx.R3;
                uint temp2_3 = temp0_3 + temp1_3;
                ctx.C = temp2_3 < temp0_3;
                ctx.V = (int)((temp0_3 ^ temp2_3) & (temp1_3 ^ temp2_3)) < 0;
                ctx.R6 = temp2_3;
                uint temp0_4 = 0x14;
                ctx.N = (int)temp0_4 < 0;
                ctx.Z = temp0_4 == 0;
                ctx.R4 = temp0_4;
                ctx.R10 = ctx.R4;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_8003e8c;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = AGBModern.Memory.Read8(ctx.R7 + 0x6, 3490107398u);
            uint temp0_5 = ctx.R0;
            uint temp1_5 = 0x0;
            ctx.Z = temp0_5 == temp1_5;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // Second case, when the byte at R7+6 is nonzero: the list starts at base+0x1357c
                // with 4 entries.
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R0 = 0x1357c;
                uint temp0_6 = ctx.R1;
                uint temp1_6 = ctx.R0;
                uint temp2_6 = temp0_6 + temp1_6;
                ctx.C = temp2_6 < temp0_6;
                ctx.V = (int)((temp0_6 ^ temp2_6) & (temp1_6 ^ temp2_6)) < 0;
                ctx.R6 = temp2_6;
                uint temp0_7 = 0x4;
                ctx.N = (int)temp0_7 < 0;
                ctx.Z = temp0_7 == 0;
                ctx.R1 = temp0_7;
                ctx.R10 = ctx.R1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_8003e8c;
            }
            // Third case, when both bytes are zero: the list starts at base+0x1358c with 0x10,
            // which is 16 entries. All three cases join at label_8003e8c with R6 as the list start
            // and R10 as the count.
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            ctx.R2 = 0x1358c;
            uint temp0_8 = ctx.R1;
            uint temp1_8 = ctx.R2;
            uint temp2_8 = temp0_8 + temp1_8;
            ctx.C = temp2_8 < temp0_8;
            ctx.V = (int)((temp0_8 ^ temp2_8) & (temp1_8 ^ temp2_8)) < 0;
            ctx.R6 = temp2_8;
            uint temp0_9 = 0x10;
            ctx.N = (int)temp0_9 < 0;
            ctx.Z = temp0_9 == 0;
            ctx.R3 = temp0_9;
            ctx.R10 = ctx.R3;
        label_8003e8c:
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // CanCrossWalls is asked about the entity itself. Its answer is saved at [sp+4] and
            // read inside the candidate loop.
            ctx.R0 = ctx.R8;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807afbb;
            RecompiledFuncs.Funcs.CanCrossWalls(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807afba)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(8, 4, 3, 1, 0);
            // On a uint, the shift pair left 24 then right 24 keeps the low byte and zero-extends
            // it. For example, a result of 0x1FF is stored as 0xFF.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R0);
            // 0 minus 1 wraps to 0xFFFFFFFF. As a signed value this is -1, which marks "no
            // candidate chosen" at [sp]. R9 starts at 0x3e7, which is 999, and acts as the running
            // minimum distance.
            ctx.R4 = 0x1;
            ctx.R4 = 0x0 - ctx.R4;
            AGBModern.Memory.Write32(ctx.R13, ctx.R4);
            ctx.R0 = 0x3e7;
            ctx.R9 = ctx.R0;
            ctx.R5 = 0x0;
            ctx.R1 = ctx.R7;
            // The address R7+0x78 is stored at [sp+8], so every later path can write the target
            // kind byte through one stack slot.
            ctx.R1 = ctx.R1 + 0x78;
            AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R1);
            // The loop is entered only when 0 < count as a signed value. With the counts 20, 4 or
            // 16 set above, it always runs.
            uint temp0_12 = ctx.R5;
            uint temp1_10 = ctx.R10;
            uint temp2_10 = temp0_12 - temp1_10;
            ctx.N = (int)temp2_10 < 0;
            ctx.V = (int)((temp0_12 ^ temp1_10) & (temp0_12 ^ temp2_10)) < 0;
            if (ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                while (true) {
                    // Each pass starts by charging cycles and servicing due events, so a long scan
                    // cannot run past NextEvent without events firing.
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    // Entries are 4-byte pointers, so entry R5 sits at R6 + R5*4. For example, R5
                    // = 3 reads the word at R6+12. R4 keeps that candidate pointer for the rest of
                    // the pass.
                    ctx.R0 = ctx.R5 << 0x2;
                    ctx.R0 = ctx.R0 + ctx.R6;
                    ctx.R4 = LibRecomp.Loads.Word(ctx.R0, 4157274058u);
                    uint temp0_13 = ctx.R4;
                    uint temp1_11 = 0x0;
                    uint temp2_11 = temp0_13 + temp1_11;
                    ctx.N = (int)temp2_11 < 0;
                    ctx.Z = temp2_11 == 0;
                    ctx.C = temp2_11 < temp0_13;
                    ctx.V = (int)((temp0_13 ^ temp2_11) & (temp1_11 ^ temp2_11)) < 0;
                    ctx.R0 = temp2_11;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x807afe3;
                    // EntityIsValid receives the candidate in R0. A zero low byte sends control
                    // straight to label_8004064 to try the next index.
                    RecompiledFuncs.Funcs.EntityIsValid(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807afe2)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    uint temp0_14 = ctx.R0;
                    ctx.Z = temp0_14 == 0;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                        // R2 is set to the candidate's own block, the word at candidate+0x70. A
                        // nonzero byte at that block+0xa4 rejects the candidate.
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 0x70, 832844196u);
                        ctx.R1 = ctx.R0;
                        ctx.R1 = ctx.R1 + 0xa4;
                        ctx.R1 = AGBModern.Memory.Read8(ctx.R1, 687876352u);
                        ctx.R2 = ctx.R0;
                        uint temp0_15 = ctx.R1;
                        ctx.Z = temp0_15 == 0;
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            // The selector byte at base+0x37fc is read again, because R1 no longer
                            // holds the base pointer at this point.
                            AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                            ctx.R0 = 0x203b418;
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 415242432u);
                            ctx.R3 = 0x37fc;
                            ctx.R0 = ctx.R0 + ctx.R3;
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3490959379u);
                            uint temp0_16 = ctx.R0;
                            uint temp1_12 = 0x0;
                            ctx.Z = temp0_16 == temp1_12;
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                // GetTreatmentBetweenMonsters gets R0 as the entity, R1 as the
                                // candidate, R2 as 0 and R3 as 1. Only a low-byte result of
                                // exactly 1 lets the candidate continue; any other value skips it.
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                ctx.R0 = ctx.R8;
                                uint temp0_17 = ctx.R4;
                                uint temp1_13 = 0x0;
                                uint temp2_13 = temp0_17 + temp1_13;
                                ctx.C = temp2_13 < temp0_17;
                                ctx.V = (int)((temp0_17 ^ temp2_13) & (temp1_13 ^ temp2_13)) < 0;
                                ctx.R1 = temp2_13;
                                ctx.R2 = 0x0;
                                uint temp0_18 = 0x1;
                                ctx.N = (int)temp0_18 < 0;
                                ctx.Z = temp0_18 == 0;
                                ctx.R3 = temp0_18;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x807b011;
                                RecompiledFuncs.Funcs.GetTreatmentBetweenMonsters(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807b010)) {
                                    return;
                                }
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                ctx.R0 = ctx.R0 >> 24;
                                uint temp2_14 = ctx.R0 - 0x1;
                                ctx.Z = temp2_14 == 0;
                                if (!ctx.Z) {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto label_8004064;
                                }
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                                ctx.R2 = LibRecomp.Loads.Word(ctx.R4 + 0x70, 898381196u);
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto label_80ef098;
                            }
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            // When the selector byte is zero, a nonzero byte at R7+6 sends the
                            // candidate straight to label_80ef098. When that byte is zero, a byte
                            // of 6 at candidate block+0xb0 rejects the candidate.
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R7 + 0x6, 3506753796u);
                            uint temp0_20 = ctx.R0;
                            ctx.Z = temp0_20 == 0;
                            if (!ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R0 = ctx.R2;
                                ctx.R0 = ctx.R0 + 0xb0;
                                ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3492663341u);
                                uint temp2_17 = ctx.R0 - 0x6;
                                ctx.Z = temp2_17 == 0;
                                if (ctx.Z) {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto label_8004064;
                                }
                            }
                        // This check is shared by all filter routes. A byte of 1 at candidate
                        // block+8 goes straight to the CanTargetEntity check. Otherwise the saved
                        // CanCrossWalls result decides whether the nearby-candidate shortcut can
                        // apply.
                        label_80ef098:
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 0x8, 3492466730u);
                            uint temp2_18 = ctx.R0 - 0x1;
                            ctx.Z = temp2_18 == 0;
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 0x4, 3491090453u);
                                uint temp0_23 = ctx.R0;
                                ctx.Z = temp0_23 == 0;
                                if (ctx.Z) {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                                    ctx.R2 = ctx.R8;
                                    ctx.R3 = 0x4;
                                    // Compute the absolute x difference from the signed halfwords
                                    // at +4 of the entity and the candidate. For example, 10 minus
                                    // 13 is -3. N differs from V, so the value is negated to 3.
                                    ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R3, 1587568288u);
                                    ctx.R2 = 0x4;
                                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R2, 687876352u);
                                    ctx.R1 = ctx.R1 - ctx.R0;
                                    uint temp0_24 = ctx.R1;
                                    uint temp1_19 = 0x0;
                                    uint temp2_19 = temp0_24 - temp1_19;
                                    ctx.N = (int)temp2_19 < 0;
                                    ctx.V = (int)((temp0_24 ^ temp1_19) & (temp0_24 ^ temp2_19)) < 0;
                                    if (ctx.N == ctx.V) {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        uint neg_temp1_20 = 0 - ctx.R1;
                                        ctx.R1 = neg_temp1_20;
                                    }
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    uint temp0_25 = ctx.R1;
                                    uint temp1_21 = 0x5;
                                    uint temp2_21 = temp0_25 - temp1_21;
                                    ctx.N = (int)temp2_21 < 0;
                                    ctx.Z = temp2_21 == 0;
                                    ctx.V = (int)((temp0_25 ^ temp1_21) & (temp0_25 ^ temp2_21)) < 0;
                                    // A difference greater than 5 rules out the shortcut. Because
                                    // the comparison is signed, 5 itself passes on to the y check.
                                    if (!ctx.Z && ctx.N == ctx.V) {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else {
                                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                                        ctx.R3 = ctx.R8;
                                        ctx.R0 = 0x6;
                                        // Same absolute difference for y, from the signed
                                        // halfwords at +6 of the entity and the candidate.
                                        ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R3 + ctx.R0, 1587568288u);
                                        ctx.R2 = 0x6;
                                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R2, 687876352u);
                                        ctx.R1 = ctx.R1 - ctx.R0;
                                        uint temp0_26 = ctx.R1;
                                        uint temp1_22 = 0x0;
                                        uint temp2_22 = temp0_26 - temp1_22;
                                        ctx.N = (int)temp2_22 < 0;
                                        ctx.V = (int)((temp0_26 ^ temp1_22) & (temp0_26 ^ temp2_22)) < 0;
                                        if (ctx.N == ctx.V) {
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else {
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            uint neg_temp1_23 = 0 - ctx.R1;
                                            ctx.R1 = neg_temp1_23;
                                        }
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        uint temp0_27 = ctx.R1;
                                        uint temp1_24 = 0x5;
                                        uint temp2_24 = temp0_27 - temp1_24;
                                        ctx.N = (int)temp2_24 < 0;
                                        ctx.Z = temp2_24 == 0;
                                        ctx.V = (int)((temp0_27 ^ temp1_24) & (temp0_27 ^ temp2_24)) < 0;
                                        // When both differences are at most 5, jump to
                                        // label_80ef09c and skip CanTargetEntity. A candidate that
                                        // close is then judged only by distance.
                                        if (ctx.Z || ctx.N != ctx.V) {
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            goto label_80ef09c;
                                        }
                                    }
                                }
                                // CanTargetEntity(R0 = entity, R1 = candidate). A zero low byte
                                // drops the candidate.
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R8;
                                uint temp0_28 = ctx.R4;
                                uint temp1_25 = 0x0;
                                uint temp2_25 = temp0_28 + temp1_25;
                                ctx.N = (int)temp2_25 < 0;
                                ctx.Z = temp2_25 == 0;
                                ctx.C = temp2_25 < temp0_28;
                                ctx.V = (int)((temp0_28 ^ temp2_25) & (temp1_25 ^ temp2_25)) < 0;
                                ctx.R1 = temp2_25;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x807b07d;
                                RecompiledFuncs.Funcs.CanTargetEntity(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807b07c)) {
                                    return;
                                }
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                uint temp0_29 = ctx.R0;
                                ctx.Z = temp0_29 == 0;
                                if (ctx.Z) {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto label_8004064;
                                }
                            label_80ef09c:
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                // GetDistance receives pointers to the +4 field of the candidate
                                // (R1) and of the entity (R0), not the entity pointers themselves.
                                ctx.R1 = ctx.R4 + 0x4;
                                ctx.R0 = ctx.R8;
                                uint temp0_30 = ctx.R0;
                                uint temp1_26 = 0x4;
                                uint temp2_26 = temp0_30 + temp1_26;
                                ctx.N = (int)temp2_26 < 0;
                                ctx.Z = temp2_26 == 0;
                                ctx.C = temp2_26 < temp0_30;
                                ctx.V = (int)((temp0_30 ^ temp2_26) & (temp1_26 ^ temp2_26)) < 0;
                                ctx.R0 = temp2_26;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x807b08d;
                                RecompiledFuncs.Funcs.GetDistance(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807b08c)) {
                                    return;
                                }
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                uint temp0_31 = ctx.R9;
                                uint temp1_27 = ctx.R0;
                                uint temp2_27 = temp0_31 - temp1_27;
                                ctx.N = (int)temp2_27 < 0;
                                ctx.Z = temp2_27 == 0;
                                ctx.V = (int)((temp0_31 ^ temp1_27) & (temp0_31 ^ temp2_27)) < 0;
                                // Only a strictly smaller distance replaces the best one, so on a
                                // tie the earlier list index is kept. For example, if R9 is 4 and
                                // the result is 4, nothing changes.
                                if (ctx.Z || ctx.N != ctx.V) {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                                    ctx.R9 = ctx.R0;
                                    AGBModern.Memory.Write32(ctx.R13, ctx.R5);
                                    uint temp0_32 = ctx.R0;
                                    uint temp1_28 = 0x1;
                                    uint temp2_28 = temp0_32 - temp1_28;
                                    ctx.N = (int)temp2_28 < 0;
                                    ctx.Z = temp2_28 == 0;
                                    ctx.V = (int)((temp0_32 ^ temp1_28) & (temp0_32 ^ temp2_28)) < 0;
                                    if (ctx.Z || ctx.N != ctx.V) {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                label_8004064:
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Advance to the next index and stop once R5 reaches the count. For example,
                    // with a count of 4 the indices 0 to 3 are visited.
                    ctx.R5 = ctx.R5 + 0x1;
                    uint temp0_33 = ctx.R5;
                    uint temp1_29 = ctx.R10;
                    uint temp2_29 = temp0_33 - temp1_29;
                    ctx.N = (int)temp2_29 < 0;
                    ctx.V = (int)((temp0_33 ^ temp1_29) & (temp0_33 ^ temp2_29)) < 0;
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The best index is read back from [sp]. If it is still -1, the test N != V holds, and
            // control goes on to label_8003e62 as if TargetLeader had returned nonzero.
            ctx.R3 = LibRecomp.Loads.Word(ctx.R13, 3678657347u);
            uint temp0_34 = ctx.R3;
            uint temp1_30 = 0x0;
            uint temp2_30 = temp0_34 - temp1_30;
            ctx.N = (int)temp2_30 < 0;
            ctx.C = temp0_34 >= temp1_30;
            ctx.V = (int)((temp0_34 ^ temp1_30) & (temp0_34 ^ temp2_30)) < 0;
            if (ctx.N != ctx.V) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // A candidate was chosen. Set the target kind byte at R7+0x78 to 1. R4 becomes the
                // address of the chosen list slot, best index * 4 + list start, so its pointer can
                // be read twice below.
                AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(11, 3, 6, 5, 3);
                ctx.R2 = 0x0;
                ctx.R5 = 0x1;
                ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 0x8, 473504825u);
                AGBModern.Memory.Write8(ctx.R4, (byte)ctx.R5);
                ctx.R1 = ctx.R7;
                ctx.R1 = ctx.R1 + 0x88;
                ctx.R0 = ctx.R3 << 2;
                ctx.R4 = ctx.R0 + ctx.R6;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 1611161608u);
                // Copy the word at chosen entity+4 into R7+0x88. This is the same +4 field whose
                // signed halfwords were compared above.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 0x4, 956840200u);
                AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                // R1 now points at R7+0x80, which receives the chosen entity pointer itself.
                ctx.R1 -= 0x8;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 2361494721u);
                AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0 + 0x26, 813445244u);
                ctx.R0 = ctx.R7;
                ctx.R0 = ctx.R0 + 0x7c;
                AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
                ctx.R0 -= 0x2;
                AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R5);
                // 0x8a shifted left by 1 is 0x114, so the word at R7+0x114 is cleared.
                ctx.R1 = 0x8a;
                ctx.R1 = ctx.R1 << 0x1;
                uint temp0_35 = ctx.R7;
                uint temp1_31 = ctx.R1;
                uint temp2_31 = temp0_35 + temp1_31;
                ctx.C = temp2_31 < temp0_35;
                ctx.V = (int)((temp0_35 ^ temp2_31) & (temp1_31 ^ temp2_31)) < 0;
                ctx.R0 = temp2_31;
                AGBModern.Memory.Write32(ctx.R0, ctx.R2);
                // IsTacticSet(R0 = entity, R1 = 8). A zero result returns at once with the target
                // recorded above.
                ctx.R0 = ctx.R8;
                uint temp0_36 = 0x8;
                ctx.N = (int)temp0_36 < 0;
                ctx.Z = temp0_36 == 0;
                ctx.R1 = temp0_36;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807b0dd;
                RecompiledFuncs.Funcs.IsTacticSet(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807b0dc)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint temp0_37 = ctx.R0;
                uint temp1_32 = 0x0;
                uint temp2_32 = temp0_37 - temp1_32;
                ctx.N = (int)temp2_32 < 0;
                ctx.Z = temp2_32 == 0;
                ctx.C = temp0_37 >= temp1_32;
                ctx.V = (int)((temp0_37 ^ temp1_32) & (temp0_37 ^ temp2_32)) < 0;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807b0eb;
                // If CanSeeTeammate returns nonzero, return without the extra flag.
                RecompiledFuncs.Funcs.CanSeeTeammate(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807b0ea)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint temp0_38 = ctx.R0;
                uint temp1_33 = 0x0;
                uint temp2_33 = temp0_38 - temp1_33;
                ctx.Z = temp2_33 == 0;
                ctx.C = temp0_38 >= temp1_33;
                ctx.V = (int)((temp0_38 ^ temp1_33) & (temp0_38 ^ temp2_33)) < 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_return;
                }
                // R2 is reloaded with the chosen entity pointer from its list slot. Return if the
                // absolute x difference to the entity is greater than 1.
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 0, 2, 1, 2);
                ctx.R2 = ctx.R8;
                ctx.R3 = 0x4;
                ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R3, 604251140u);
                ctx.R2 = LibRecomp.Loads.Word(ctx.R4, 1594908432u);
                ctx.R4 = 0x4;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R4, 687876352u);
                ctx.R1 = ctx.R1 - ctx.R0;
                uint temp0_39 = ctx.R1;
                uint temp1_34 = 0x0;
                uint temp2_34 = temp0_39 - temp1_34;
                ctx.N = (int)temp2_34 < 0;
                ctx.V = (int)((temp0_39 ^ temp1_34) & (temp0_39 ^ temp2_34)) < 0;
                if (ctx.N == ctx.V) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint neg_temp1_35 = 0 - ctx.R1;
                    ctx.R1 = neg_temp1_35;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp0_40 = ctx.R1;
                uint temp1_36 = 0x1;
                uint temp2_35 = temp0_40 - temp1_36;
                ctx.N = (int)temp2_35 < 0;
                ctx.Z = temp2_35 == 0;
                ctx.C = temp0_40 >= temp1_36;
                ctx.V = (int)((temp0_40 ^ temp1_36) & (temp0_40 ^ temp2_35)) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_return;
                }
                // Same absolute-difference test on the y halfwords at +6. Return if it is greater
                // than 1.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                ctx.R0 = ctx.R8;
                ctx.R3 = 0x6;
                ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R3, 1594908432u);
                ctx.R4 = 0x6;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R4, 671098880u);
                ctx.R0 = ctx.R1 - ctx.R0;
                uint temp0_41 = ctx.R0;
                uint temp1_37 = 0x0;
                uint temp2_36 = temp0_41 - temp1_37;
                ctx.N = (int)temp2_36 < 0;
                ctx.V = (int)((temp0_41 ^ temp1_37) & (temp0_41 ^ temp2_36)) < 0;
                if (ctx.N == ctx.V) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint neg_temp1_38 = 0 - ctx.R0;
                    ctx.R0 = neg_temp1_38;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp0_42 = ctx.R0;
                uint temp1_38 = 0x1;
                uint temp2_37 = temp0_42 - temp1_38;
                ctx.N = (int)temp2_37 < 0;
                ctx.Z = temp2_37 == 0;
                ctx.C = temp0_42 >= temp1_38;
                ctx.V = (int)((temp0_42 ^ temp1_38) & (temp0_42 ^ temp2_37)) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                ctx.R0 = ctx.R7;
                uint temp0_43 = ctx.R0;
                uint temp1_39 = 0x7b;
                uint temp2_38 = temp0_43 + temp1_39;
                ctx.C = temp2_38 < temp0_43;
                ctx.V = (int)((temp0_43 ^ temp2_38) & (temp1_39 ^ temp2_38)) < 0;
                ctx.R0 = temp2_38;
                AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R5);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_return;
            }
        label_8003e62:
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            uint temp0_44 = 0x1;
            ctx.N = (int)temp0_44 < 0;
            ctx.Z = temp0_44 == 0;
            ctx.R1 = temp0_44;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807b135;
            RecompiledFuncs.Funcs.IsTacticSet(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807b134)) {
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint temp0_45 = ctx.R0;
            ctx.Z = temp0_45 == 0;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                // R5 takes the byte at R7+6. When it is nonzero, the leader is not tried and
                // control goes straight to label_8003f86. [sp+8] is set first, because that label
                // reads it.
                ctx.R5 = AGBModern.Memory.Read8(ctx.R7 + 0x6, 813183096u);
                ctx.R0 = ctx.R7;
                ctx.R0 = ctx.R0 + 0x78;
                AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R0);
                uint temp0_46 = ctx.R5;
                uint temp1_40 = 0x0;
                uint temp2_39 = temp0_46 - temp1_40;
                ctx.N = (int)temp2_39 < 0;
                ctx.Z = temp2_39 == 0;
                ctx.C = temp0_46 >= temp1_40;
                ctx.V = (int)((temp0_46 ^ temp1_40) & (temp0_46 ^ temp2_39)) < 0;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_8003f86;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807b14d;
                // The pointer returned by GetLeaderIfVisible is kept in R4 and also passed
                // unchanged to EntityIsValid. An invalid or absent result falls back to
                // label_8003f86.
                RecompiledFuncs.Funcs.GetLeaderIfVisible(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807b14c)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint temp0_47 = ctx.R0;
                uint temp1_41 = 0x0;
                uint temp2_40 = temp0_47 + temp1_41;
                ctx.N = (int)temp2_40 < 0;
                ctx.Z = temp2_40 == 0;
                ctx.C = temp2_40 < temp0_47;
                ctx.V = (int)((temp0_47 ^ temp2_40) & (temp1_41 ^ temp2_40)) < 0;
                ctx.R4 = temp2_40;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807b153;
                RecompiledFuncs.Funcs.EntityIsValid(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807b152)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint temp0_48 = ctx.R0;
                ctx.Z = temp0_48 == 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_8003f86;
                }
                // Record the leader with the same field layout as the list path: kind byte 1 at
                // R7+0x78, position word at R7+0x88, pointer at R7+0x80 and halfword 0x26 at
                // R7+0x7c. R5 is zero on this path, so the word at R7+0x114 is cleared.
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(5, 3, 5, 3, 2);
                ctx.R0 = 0x1;
                ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 8, 473504825u);
                AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R1 = ctx.R7;
                ctx.R1 = ctx.R1 + 0x88;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 0x4, 473439288u);
                AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                ctx.R0 = ctx.R7;
                ctx.R0 = ctx.R0 + 0x80;
                AGBModern.Memory.Write32(ctx.R0, ctx.R4);
                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R4 + 0x26, 2147581953u);
                ctx.R0 = ctx.R0 - 0x4;
                AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
                ctx.R2 = 0x8a;
                ctx.R2 = ctx.R2 << 0x1;
                uint temp0_49 = ctx.R7;
                uint temp1_42 = ctx.R2;
                uint temp2_41 = temp0_49 + temp1_42;
                ctx.C = temp2_41 < temp0_49;
                ctx.V = (int)((temp0_49 ^ temp2_41) & (temp1_42 ^ temp2_41)) < 0;
                ctx.R0 = temp2_41;
                AGBModern.Memory.Write32(ctx.R0, ctx.R5);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_return;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 1);
            // A zero byte at R7+7 skips the tile scan and goes to label_8003f86.
            ctx.R0 = AGBModern.Memory.Read8(ctx.R7 + 0x7, 863515512u);
            ctx.R3 = ctx.R7;
            ctx.R3 = ctx.R3 + 0x78;
            AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R3);
            uint temp0_50 = ctx.R0;
            ctx.Z = temp0_50 == 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                AGBModern.Scheduler.Cycles += 6 + LibRecomp.CPUTiming.ROMFetch(3, 2, 5, 2, 4);
                ctx.R4 = 0x203b418;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 406853696u);
                ctx.R1 = 0x18209;
                uint temp0_51 = ctx.R0;
                uint temp1_44 = ctx.R1;
                uint temp2_43 = temp0_51 + temp1_44;
                ctx.C = temp2_43 < temp0_51;
                ctx.V = (int)((temp0_51 ^ temp2_43) & (temp1_44 ^ temp2_43)) < 0;
                ctx.R0 = temp2_43;
                ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 587473668u);
                ctx.R2 = ctx.R8;
                ctx.R3 = 0x4;
                // GetTile is called with the entity's x in R0 and y in R1, both taken from the
                // signed halfwords at +4 and +6.
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R3, 1590779601u);
                uint temp0_52 = 0x6;
                ctx.N = (int)temp0_52 < 0;
                ctx.Z = temp0_52 == 0;
                ctx.R3 = temp0_52;
                ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R3, 4191615446u);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807b1a1;
                RecompiledFuncs.Funcs.GetTile(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807b1a0)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // R0 now points at the tile, and R1 takes the byte at tile+9. When that byte is
                // 0xFF, a 5x5 window around the entity is scanned. Otherwise the window comes from
                // a table record.
                ctx.R1 = AGBModern.Memory.Read8(ctx.R0 + 0x9, 3507409166u);
                uint temp2_44 = ctx.R1 - 0xff;
                ctx.Z = temp2_44 == 0;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 0, 2, 0, 2);
                    // Window bounds are x-2..x+2 and y-2..y+2, held in R10, R6, R2 and R0. For
                    // example, an entity at (10, 7) scans x from 8 to 12 and y from 5 to 9.
                    ctx.R4 = ctx.R8;
                    ctx.R0 = 0x4;
                    ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R0, 1183991442u);
                    ctx.R2 = ctx.R1 - 0x2;
                    ctx.R10 = ctx.R2;
                    ctx.R3 = 0x6;
                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R3, 479075470u);
                    ctx.R2 = ctx.R0 - 0x2;
                    ctx.R6 = ctx.R1 + 0x2;
                    ctx.R0 = ctx.R0 + 0x2;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_804461;
                }
                // R0 = ((R1 << 3) - R1) << 2 = R1 * 28, the record stride. For a byte of 3, the
                // record sits at base + 0x104c4 + 84, which is base + 0x10518.
                AGBModern.Scheduler.Cycles += 6 + LibRecomp.CPUTiming.ROMFetch(9, 1, 6, 0, 6);
                ctx.R0 = ctx.R1 << 0x3;
                ctx.R0 = ctx.R0 - ctx.R1;
                ctx.R0 = ctx.R0 << 0x2;
                ctx.R1 = 0x104c4;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 570565122u);
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R2 = 0x2;
                // The window is read from the record's signed halfwords at +2, +4, +6 and +8, and
                // widened by one on each side: xMin-1, yMin-1, xMax+1 and yMax+1.
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R2, 1182942850u);
                ctx.R0 = ctx.R0 - 0x1;
                ctx.R10 = ctx.R0;
                ctx.R3 = 0x4;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R3, 604382214u);
                ctx.R2 = ctx.R0 - 0x1;
                ctx.R4 = 0x6;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R4, 587735816u);
                ctx.R6 = ctx.R0 + 0x1;
                ctx.R3 = 0x8;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R3, 1182877313u);
                ctx.R0 = ctx.R0 + 0x1;
            label_804461:
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                // Both routes arrive with R9 as the last row, R5 as the first row, R10 as the
                // first column and R6 as the last column. [sp+8] is rewritten with the same
                // R7+0x78 address.
                ctx.R9 = ctx.R0;
                ctx.R5 = ctx.R2;
                ctx.R4 = ctx.R7;
                ctx.R4 = ctx.R4 + 0x78;
                AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R4);
                uint temp0_54 = ctx.R5;
                uint temp1_46 = ctx.R9;
                uint temp2_45 = temp0_54 - temp1_46;
                ctx.N = (int)temp2_45 < 0;
                ctx.Z = temp2_45 == 0;
                ctx.V = (int)((temp0_54 ^ temp1_46) & (temp0_54 ^ temp2_45)) < 0;
                // Skip the scan when the first row is greater than the last. The bounds are
                // inclusive, so equal values still scan one row.
                if (!ctx.Z && ctx.N == ctx.V) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    while (true) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                            LibRecomp.Recomp.HandleEvents(ctx);
                        }
                        // The column counter R4 restarts at R10 for every row. If the first column
                        // exceeds the last, the row is skipped.
                        ctx.R4 = ctx.R10;
                        uint temp0_55 = ctx.R4;
                        uint temp1_47 = ctx.R6;
                        uint temp2_46 = temp0_55 - temp1_47;
                        ctx.N = (int)temp2_46 < 0;
                        ctx.Z = temp2_46 == 0;
                        ctx.V = (int)((temp0_55 ^ temp1_47) & (temp0_55 ^ temp2_46)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            while (true) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                                    LibRecomp.Recomp.HandleEvents(ctx);
                                }
                                // GetTileMut gets the column in R0 and the row in R1.
                                ctx.R0 = ctx.R4;
                                uint temp0_56 = ctx.R5;
                                uint temp1_48 = 0x0;
                                uint temp2_47 = temp0_56 + temp1_48;
                                ctx.N = (int)temp2_47 < 0;
                                ctx.Z = temp2_47 == 0;
                                ctx.C = temp2_47 < temp0_56;
                                ctx.V = (int)((temp0_56 ^ temp2_47) & (temp1_48 ^ temp2_47)) < 0;
                                ctx.R1 = temp2_47;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x807b209;
                                RecompiledFuncs.Funcs.GetTileMut(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807b208)) {
                                    return;
                                }
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                // A nonzero word at tile+0x14 is passed to GetEntityType. A type
                                // of 3 ends the whole scan at label_804409, with R4 and R5 still
                                // holding the hit's column and row.
                                ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 0x14, 3489910787u);
                                uint temp0_57 = ctx.R0;
                                uint temp1_49 = 0x0;
                                uint temp2_48 = temp0_57 - temp1_49;
                                ctx.N = (int)temp2_48 < 0;
                                ctx.Z = temp2_48 == 0;
                                ctx.C = temp0_57 >= temp1_49;
                                ctx.V = (int)((temp0_57 ^ temp1_49) & (temp0_57 ^ temp2_48)) < 0;
                                if (ctx.Z) {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x807b213;
                                    RecompiledFuncs.Funcs.GetEntityType(ctx);
                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807b212)) {
                                        return;
                                    }
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    uint temp2_49 = ctx.R0 - 0x3;
                                    ctx.Z = temp2_49 == 0;
                                    if (ctx.Z) {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto label_804409;
                                    }
                                }
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // Next column. Stop after the last column, because the signed test
                                // exits only once R4 > R6.
                                ctx.R4 = ctx.R4 + 0x1;
                                uint temp0_59 = ctx.R4;
                                uint temp1_51 = ctx.R6;
                                uint temp2_50 = temp0_59 - temp1_51;
                                ctx.N = (int)temp2_50 < 0;
                                ctx.Z = temp2_50 == 0;
                                ctx.V = (int)((temp0_59 ^ temp1_51) & (temp0_59 ^ temp2_50)) < 0;
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    break;
                                }
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Next row, inclusive of R9. When the loops finish without a hit, control
                        // falls through to label_8003f86.
                        ctx.R5 = ctx.R5 + 0x1;
                        uint temp0_60 = ctx.R5;
                        uint temp1_52 = ctx.R9;
                        uint temp2_51 = temp0_60 - temp1_52;
                        ctx.N = (int)temp2_51 < 0;
                        ctx.Z = temp2_51 == 0;
                        ctx.V = (int)((temp0_60 ^ temp1_52) & (temp0_60 ^ temp2_51)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
        label_8003f86:
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 1, 1);
            ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 0x8, 939603969u);
            ctx.R0 = AGBModern.Memory.Read8(ctx.R1, 100664832u);
            ctx.R0 = ctx.R0 - 0x1;
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            uint temp0_61 = ctx.R0;
            uint temp1_53 = 0x1;
            uint temp2_52 = temp0_61 - temp1_53;
            ctx.N = (int)temp2_52 < 0;
            ctx.Z = temp2_52 == 0;
            ctx.C = temp0_61 >= temp1_53;
            ctx.V = (int)((temp0_61 ^ temp1_53) & (temp0_61 ^ temp2_52)) < 0;
            if (ctx.C && !ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_8004450;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R3 = ctx.R7;
            ctx.R3 = ctx.R3 + 0x80;
            // R3 holds the address R7+0x80 and R1 the pointer stored there. A null pointer goes
            // straight to Wander.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R3, 3494039618u);
            uint temp0_62 = ctx.R1;
            uint temp1_54 = 0x0;
            uint temp2_53 = temp0_62 - temp1_54;
            ctx.N = (int)temp2_53 < 0;
            ctx.Z = temp2_53 == 0;
            ctx.C = temp0_62 >= temp1_54;
            ctx.V = (int)((temp0_62 ^ temp1_54) & (temp0_62 ^ temp2_53)) < 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_8004450;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 1, 1);
            ctx.R2 = ctx.R7;
            ctx.R2 = ctx.R2 + 0x7c;
            // The halfword at pointer+0x26 is compared with the copy saved at R7+0x7c, which R2
            // addresses. On a mismatch, label_804441 clears both fields, using the R3 and R2
            // addresses kept from here.
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R1 + 0x26, 1117799072u);
            ctx.R4 = LibRecomp.Loads.Halfword(ctx.R2, 3510030646u);
            uint temp0_63 = ctx.R0;
            uint temp1_55 = ctx.R4;
            uint temp2_54 = temp0_63 - temp1_55;
            ctx.Z = temp2_54 == 0;
            ctx.C = temp0_63 >= temp1_55;
            ctx.V = (int)((temp0_63 ^ temp1_55) & (temp0_63 ^ temp2_54)) < 0;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_804441;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // R9 is the pointed-to entity's block, the word at +0x70. Its four words at +0x68,
            // +0x6c, +0x70 and +0x74 are tried in order, with R4 stepping by 4.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R1 + 0x70, 620766464u);
            ctx.R9 = ctx.R1;
            ctx.R5 = 0x0;
            ctx.R4 = ctx.R9;
            ctx.R4 = ctx.R4 + 0x68;
            while (true) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // R6 keeps R5 * 4 so label_804420 can reload the word that passed. For example, a
                // hit on the third pass (R5 = 2) reads R9+0x70.
                ctx.R6 = ctx.R5 << 0x2;
                ctx.R0 = ctx.R8;
                uint temp0_64 = ctx.R4;
                uint temp1_56 = 0x0;
                uint temp2_55 = temp0_64 + temp1_56;
                ctx.N = (int)temp2_55 < 0;
                ctx.Z = temp2_55 == 0;
                ctx.C = temp2_55 < temp0_64;
                ctx.V = (int)((temp0_64 ^ temp2_55) & (temp1_56 ^ temp2_55)) < 0;
                ctx.R1 = temp2_55;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807b25b;
                // CanTargetPosition gets the entity in R0 and the address of the stored word in
                // R1. The first nonzero answer wins.
                RecompiledFuncs.Funcs.CanTargetPosition(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807b25a)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint temp0_65 = ctx.R0;
                ctx.Z = temp0_65 == 0;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_804420;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 0x4;
                ctx.R5 = ctx.R5 + 0x1;
                uint temp0_66 = ctx.R5;
                uint temp1_57 = 0x3;
                uint temp2_56 = temp0_66 - temp1_57;
                ctx.N = (int)temp2_56 < 0;
                ctx.Z = temp2_56 == 0;
                ctx.C = temp0_66 >= temp1_57;
                ctx.V = (int)((temp0_66 ^ temp1_57) & (temp0_66 ^ temp2_56)) < 0;
                // The loop exits only when R5 > 3, so exactly four words are tried before falling
                // back to Wander.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_8004450;
        label_804409:
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 5, 6, 1, 1);
            ctx.R1 = 0x0;
            ctx.R0 = 0x7;
            ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 0x8, 473439288u);
            AGBModern.Memory.Write8(ctx.R2, (byte)ctx.R0);
            ctx.R0 = ctx.R7;
            ctx.R0 = ctx.R0 + 0x88;
            AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R4);
            ctx.R0 = ctx.R0 + 2;
            AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R5);
            // From R7+0x8a, subtracting 10 reaches R7+0x80, where the pointer is cleared.
            // Subtracting 4 more reaches R7+0x7c, where the halfword is cleared. The word at
            // R7+0x114 is cleared as well.
            ctx.R0 -= 10;
            AGBModern.Memory.Write32(ctx.R0, ctx.R1);
            ctx.R0 -= 4;
            AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
            ctx.R3 = 0x8a;
            ctx.R3 = ctx.R3 << 0x1;
            uint temp0_67 = ctx.R7;
            uint temp1_58 = ctx.R3;
            uint temp2_57 = temp0_67 + temp1_58;
            ctx.C = temp2_57 < temp0_67;
            ctx.V = (int)((temp0_67 ^ temp2_57) & (temp1_58 ^ temp2_57)) < 0;
            ctx.R0 = temp2_57;
            AGBModern.Memory.Write32(ctx.R0, ctx.R1);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_return;
        label_804420:
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(8, 1, 3, 2, 2);
            ctx.R2 = 0x0;
            ctx.R0 = 0x2;
            ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 0x8, 473504825u);
            AGBModern.Memory.Write8(ctx.R4, (byte)ctx.R0);
            ctx.R1 = ctx.R7;
            ctx.R1 = ctx.R1 + 0x88;
            ctx.R0 = ctx.R9;
            ctx.R0 = ctx.R0 + 0x68;
            ctx.R0 = ctx.R0 + ctx.R6;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 562700682u);
            AGBModern.Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = 0x8a;
            ctx.R1 = ctx.R1 << 0x1;
            uint temp0_68 = ctx.R7;
            uint temp1_59 = ctx.R1;
            uint temp2_58 = temp0_68 + temp1_59;
            ctx.C = temp2_58 < temp0_68;
            ctx.V = (int)((temp0_68 ^ temp2_58) & (temp1_59 ^ temp2_58)) < 0;
            ctx.R0 = temp2_58;
            AGBModern.Memory.Write32(ctx.R0, ctx.R2);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_return;
        label_804441:
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 3, 1);
            ctx.R1 = 0x0;
            uint temp0_69 = 0x6;
            ctx.N = (int)temp0_69 < 0;
            ctx.Z = temp0_69 == 0;
            ctx.R0 = temp0_69;
            ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 0x8, 1612275737u);
            AGBModern.Memory.Write8(ctx.R4, (byte)ctx.R0);
            AGBModern.Memory.Write32(ctx.R3, ctx.R1);
            AGBModern.Memory.Write16(ctx.R2, (ushort)ctx.R1);
        label_8004450:
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807b2c7;
            RecompiledFuncs.Funcs.Wander(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807b2c6)) {
                return;
            }
        label_return:
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 0, 2, 1, 2);
            uint temp0_70 = 0x1;
            ctx.N = (int)temp0_70 < 0;
            ctx.Z = temp0_70 == 0;
            ctx.R0 = temp0_70;
            ctx.R13 = ctx.R13 + 0xc;
            uint r13_3 = ctx.R13;
            ctx.R3 = AGBModern.Memory.Read32(r13_3, 1184974497u);
            ctx.R4 = AGBModern.Memory.Read32(r13_3 + 0x4, 1184974497u);
            ctx.R5 = AGBModern.Memory.Read32(r13_3 + 0x8, 1184974497u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(r13_3, 3);
            ctx.R13 = r13_3 + 0xc;
            // Copy the popped values back into the high registers, mirroring the prologue's copy
            // of R8–R10 into R5–R7.
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint r13_4 = ctx.R13;
            // Restore R4–R7 from the first pushed block, then pop the saved LR into R1. R0 is not
            // touched, so the caller still receives 1.
            ctx.R4 = AGBModern.Memory.Read32(r13_4, 1191724808u);
            ctx.R5 = AGBModern.Memory.Read32(r13_4 + 0x4, 1191724808u);
            ctx.R6 = AGBModern.Memory.Read32(r13_4 + 0x8, 1191724808u);
            ctx.R7 = AGBModern.Memory.Read32(r13_4 + 0xc, 1191724808u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(r13_4, 4);
            ctx.R13 = r13_4 + 0x10;
            uint r13_5 = ctx.R13;
            ctx.R1 = AGBModern.Memory.Read32(r13_5, 3052451312u);
            ctx.R13 = r13_5 + 0x4;
            var return_thumb_0 = ctx.R1;
            // Charge the branch cost for the popped address. Bit 0 of the address tells JumpCycles
            // whether the target is Thumb code.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(return_thumb_0, ((return_thumb_0 & 1) != 0));
            // When the popped address matches the entry R14, the method simply returns to its host
            // caller. A different address inside the 0x37e bytes starting at 0x807af5a throws
            // JumpError. That range covers every resume address used above. Any other address is
            // handed to IndirectJump.
            if ((return_thumb_0 & ~0x1u) != pop) {
                if ((return_thumb_0 & ~0x1u) - 0x807af5a < 0x37e) {
                    throw LibRecomp.Recomp.JumpError("ChooseTargetPosition", 0x807b2d6, return_thumb_0);
                }
                LibRecomp.Recomp.IndirectJump(ctx, return_thumb_0);
            }
        }
    }
}
