/*
 * Chooses where the entity passed in R0 should head, relative to the closest entity that passes
 * its tests, and writes the choice through the pointer read from offset 112 of that entity. It
 * scans one of three entity pointer lists and keeps the nearest entry that is valid and visible,
 * and, when a global flag byte is set, whose GetTreatmentBetweenMonsters result is 1. Four
 * outcomes follow: Wander when nothing was kept, a point mirrored across the entity's own
 * position, a neighbouring tile found through CanAIMonsterMoveInDirection or picked by
 * DungeonRandInt, or a scored entry from a per-room coordinate array. All state lives in the ctx
 * registers, guest memory reached through AGBModern.Memory and Loads, and a 48-byte stack frame,
 * while cycle costs accumulate in AGBModern.Scheduler.Cycles and events are serviced whenever the
 * count reaches NextEvent. Every path leaves through one epilogue that restores R4 to R10 and
 * returns 1 in R0, except the Wander path, which returns Wander's low byte.
 */
using LibRecomp;
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void AvoidEnemies(RecompContext ctx) {
                // Entry link register with bit 0 cleared. The epilogue compares the popped return
                // address against it to choose between a plain C# return and Recomp.IndirectJump.
                uint _lr = ctx.R14 & ~1u;
                // The entry cost is charged before any register or memory changes, and pending
                // events are handled at once if the count has reached NextEvent.
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x00000006, 0x00000003, 0x00000003, 0x00000003, 0x00000001);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Pushes R4 to R7 and then R14, 20 bytes in total, below the incoming stack
                // pointer. The epilogue pops them in the same order, so the saved R14 is the last
                // word read and becomes the return address.
                uint _sp = ctx.R13;
                uint _fa = _sp + unchecked((uint)(-20));
                AGBModern.Memory.Write32(_fa, ctx.R4);
                AGBModern.Memory.Write32(_fa + 4, ctx.R5);
                AGBModern.Memory.Write32(_fa + 8, ctx.R6);
                AGBModern.Memory.Write32(_fa + 12, ctx.R7);
                AGBModern.Memory.Write32(_fa + 16, ctx.R14);
                // Five words were stored to consecutive addresses, so CPUTiming's
                // sequential-access saving for them is taken back off the cycle count.
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_fa, 5);
                ctx.R13 = _sp + unchecked((uint)(-20));
                // The high registers R8 to R10 are copied into R5 to R7 and pushed as a second
                // 12-byte block. This function reuses R8, R9 and R10 as loop counters, the list
                // length and the own-room value, and the epilogue pops this block into R3 to R5
                // and copies it back.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                _sp = ctx.R13;
                _fa = _sp + unchecked((uint)(-12));
                AGBModern.Memory.Write32(_fa, ctx.R5);
                AGBModern.Memory.Write32(_fa + 4, ctx.R6);
                AGBModern.Memory.Write32(_fa + 8, ctx.R7);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_fa, 3);
                ctx.R13 = _sp + unchecked((uint)(-12));
                // Reserves a 48-byte frame with these slots: +4 room of the chosen entity, +8 best
                // distance, +12 chosen entity pointer, +16 the pointer from offset 112, +20 room
                // entry count, +24 room array pointer, +28 best index, +32 best score, and +36,
                // +40 and +44 holding the addresses of offsets 120, 136 and 138 of the +16
                // structure.
                ctx.R13 = ctx.R13 - 48u;
                // R7 keeps the entity argument for nearly the whole function, so R0 can serve as
                // scratch and as the argument register for each call.
                ctx.R7 = ctx.R0;
                // 999999 seeds the best-distance slot at sp+8. If the value is still there after
                // the scan, no candidate was recorded and the Wander path is taken.
                ctx.R0 = 999999u;
                AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R0);
                // Reads the pointer at offset 112 of the entity and keeps it at sp+16. Every
                // result of this function is written through it, at offsets 120, 136, 138 and 364.
                ctx.R1 = unchecked((uint)Loads.Word(ctx.R7 + 112u, 473439288u));
                AGBModern.Memory.Write32(ctx.R13 + 16, ctx.R1);
                {
                    // Copies R7 into R0 as the GetEntityRoom argument, setting flags the way an
                    // add-zero instruction does. None of the code below reads those flags before
                    // they are set again.
                    uint lhs = ctx.R7;
                    uint rhs = 0u;
                    uint res = lhs + rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.C = res < lhs;
                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                    ctx.R0 = res;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                // Before each call, R14 is set to the return address with bit 0 set. After the
                // call, if an unwind is in progress and TryResumeAt rejects that address with bit
                // 0 cleared, this method returns at once and skips everything after it.
                ctx.R14 = 134723069u; Funcs.GetEntityRoom(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134723068)) return;
                AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(0x00000006, 0x00000002, 0x00000002, 0x00000002, 0x00000002);
                // Shifting left and then right by 24 keeps only the low byte of the returned room.
                // R10 holds it as the entity's own room until the room-array search reuses R10.
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                ctx.R10 = ctx.R0;
                // The word at this fixed address is a base pointer. The byte at base+14332 chooses
                // which entity list is scanned, and it is read again inside the loop to decide
                // whether the treatment test runs.
                ctx.R0 = 33797144u;
                ctx.R1 = unchecked((uint)Loads.Word(ctx.R0, 411572360u));
                ctx.R2 = 14332u;
                ctx.R0 = ctx.R1 + ctx.R2;
                ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3490566157u);
                ctx.Z = ctx.R0 == 0;
                // If the flag byte is set, the scan covers 20 pointers starting at base+79308. If
                // it is clear, the byte at offset 6 of the sp+16 structure chooses between 4
                // pointers at base+79228 and 16 pointers at base+79244.
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x00000004, 0x00000001, 0x00000001, 0x00000000, 0x00000001);
                    ctx.R3 = 79308u;
                    ctx.R0 = ctx.R1 + ctx.R3;
                    ctx.R4 = 20u;
                    ctx.R9 = ctx.R4;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                    goto _L0;
                }
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000001, 0x00000001, 0x00000001);
                // Reached only when the global flag byte is zero. R1 still holds the base pointer
                // for the address sums below.
                ctx.R2 = unchecked((uint)Loads.Word(ctx.R13 + 16, 671098880u));
                ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 6, 3490172935u);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x00000004, 0x00000001, 0x00000001, 0x00000000, 0x00000001);
                    ctx.R3 = 79228u;
                    ctx.R0 = ctx.R1 + ctx.R3;
                    ctx.R4 = 4u;
                    ctx.R9 = ctx.R4;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                    goto _L0;
                }
                // Both tested bytes are zero, so the list is the 16 pointers starting at
                // base+79244.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x00000003, 0x00000001, 0x00000001, 0x00000000, 0x00000001);
                ctx.R2 = 79244u;
                ctx.R0 = ctx.R1 + ctx.R2;
                ctx.R3 = 16u;
                ctx.R9 = ctx.R3;
                // Each of the three branches arrives here with R0 at the first list slot and R9
                // holding the slot count.
                _L0:
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000003, 0x00000002, 0x00000002, 0x00000000, 0x00000000);
                // The chosen-entity slot starts at 0 and the chosen-room slot at 255. Both are
                // written only when a strictly closer candidate appears.
                ctx.R4 = 0u;
                AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R4);
                ctx.R1 = 255u;
                AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R1);
                // R8 is the slot index and runs from 0 up to R9.
                ctx.R8 = ctx.R4;
                {
                    // A signed comparison of R4 - R9: N equal to V means R4 >= R9. With the counts
                    // of 4, 16 or 20 set above, that test fails and the loop runs.
                    uint lhs = ctx.R4;
                    uint rhs = ctx.R9;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                if (ctx.N == ctx.V) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                    // R6 walks the list four bytes at a time, reading one entity pointer per slot.
                    ctx.R6 = ctx.R0;
                    while (true) {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x00000002, 0x00000000, 0x00000001, 0x00000000, 0x00000001);
                        // Events are checked at the top of every iteration, so a long scan
                        // services them as it goes rather than only at the end.
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        // R4 holds the candidate pointer for the rest of the iteration. It is
                        // passed as an argument to each test below and recorded if the candidate
                        // wins.
                        ctx.R4 = unchecked((uint)Loads.Word(ctx.R6, 4157208521u));
                        {
                            uint lhs = ctx.R4;
                            uint rhs = 0u;
                            uint res = lhs + rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0u;
                            ctx.C = res < lhs;
                            ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                            ctx.R0 = res;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                        // EntityIsValid receives the candidate in R0, and only the low byte of its
                        // result is tested, by shifting it left 24. A zero byte skips the
                        // candidate and goes straight to the next slot.
                        ctx.R14 = 134723173u; Funcs.EntityIsValid(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134723172)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000003, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                        } else {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000004, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                            ctx.R0 = ctx.R7;
                            {
                                uint lhs = ctx.R4;
                                uint rhs = 0u;
                                uint res = lhs + rhs;
                                ctx.N = (int)res < 0;
                                ctx.Z = res == 0u;
                                ctx.C = res < lhs;
                                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                                ctx.R1 = res;
                            }
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                            // CanSeeTarget receives the argument entity in R0 and the candidate in
                            // R1. A zero low byte in the result skips the candidate.
                            ctx.R14 = 134723187u; Funcs.CanSeeTarget(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134723186)) return;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000003, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.Z = ctx.R0 == 0;
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                            } else {
                                AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(0x00000003, 0x00000002, 0x00000002, 0x00000002, 0x00000002);
                                // Reads the same global flag byte as before. When it is set, a
                                // candidate is kept only if GetTreatmentBetweenMonsters returns 1.
                                // When it is clear, no treatment test runs and the code goes
                                // straight to the distance test.
                                ctx.R0 = 33797144u;
                                ctx.R0 = unchecked((uint)Loads.Word(ctx.R0, 411048064u));
                                ctx.R2 = 14332u;
                                ctx.R0 = ctx.R0 + ctx.R2;
                                ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3490304009u);
                                ctx.Z = ctx.R0 == 0;
                                if (ctx.Z) {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                                } else {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000006, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                                    ctx.R0 = ctx.R7;
                                    {
                                        uint lhs = ctx.R4;
                                        uint rhs = 0u;
                                        uint res = lhs + rhs;
                                        ctx.C = res < lhs;
                                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                                        ctx.R1 = res;
                                    }
                                    // R2 = 0 and R3 = 1 are the third and fourth arguments, after
                                    // the entity in R0 and the candidate in R1.
                                    ctx.R2 = 0u;
                                    {
                                        uint value = 1u;
                                        ctx.N = (int)value < 0;
                                        ctx.Z = value == 0u;
                                        ctx.R3 = value;
                                    }
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                                    ctx.R14 = 134723219u; Funcs.GetTreatmentBetweenMonsters(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134723218)) return;
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000004, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                                    ctx.R0 = ctx.R0 << 24;
                                    ctx.R0 = ctx.R0 >> 24;
                                    {
                                        // Only the low byte of the treatment result is compared
                                        // with 1. Any other value jumps to _L1, the loop
                                        // increment, and the distance test is skipped.
                                        uint res = ctx.R0 - 1u;
                                        ctx.Z = res == 0u;
                                    }
                                    if (!ctx.Z) {
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                                        goto _L1;
                                    }
                                }
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000004, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                                // GetDistance receives the address of offset 4 in the candidate
                                // (R1) and in the argument entity (R0), the same fields read later
                                // as signed halfword pairs.
                                ctx.R1 = ctx.R4 + 4u;
                                {
                                    uint lhs = ctx.R7;
                                    uint rhs = 4u;
                                    uint res = lhs + rhs;
                                    ctx.N = (int)res < 0;
                                    ctx.Z = res == 0u;
                                    ctx.C = res < lhs;
                                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                                    ctx.R0 = res;
                                }
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                                ctx.R14 = 134723235u; Funcs.GetDistance(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134723234)) return;
                                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000001, 0x00000000, 0x00000001);
                                // Loads the best distance found so far from sp+8 so the returned
                                // distance in R0 can be compared with it as a signed value.
                                ctx.R3 = unchecked((uint)Loads.Word(ctx.R13 + 8, 3709000978u));
                                {
                                    uint lhs = ctx.R3;
                                    uint rhs = ctx.R0;
                                    uint res = lhs - rhs;
                                    ctx.N = (int)res < 0;
                                    ctx.Z = res == 0u;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                }
                                // If best <= distance under the signed test, the earlier candidate
                                // is kept, so on a tie the lower slot wins. For example, a best of
                                // 999999 against a distance of 5 takes the else branch and records
                                // 5.
                                if (ctx.Z || ctx.N != ctx.V) {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                                } else {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000002, 0x00000001, 0x00000001, 0x00000001, 0x00000000);
                                    // Records the new best distance and candidate pointer, then
                                    // calls GetEntityRoom on the candidate and stores the low byte
                                    // of the result at sp+4.
                                    AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R0);
                                    AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R4);
                                    {
                                        uint lhs = ctx.R4;
                                        uint rhs = 0u;
                                        uint res = lhs + rhs;
                                        ctx.N = (int)res < 0;
                                        ctx.Z = res == 0u;
                                        ctx.C = res < lhs;
                                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                                        ctx.R0 = res;
                                    }
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                                    ctx.R14 = 134723251u; Funcs.GetEntityRoom(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134723250)) return;
                                    AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(0x00000004, 0x00000001, 0x00000002, 0x00000005, 0x00000002);
                                    ctx.R0 = ctx.R0 << 24;
                                    ctx.R0 = ctx.R0 >> 24;
                                    AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R0);
                                    // Copies the candidate's word at offset 4 to offset 136 and to
                                    // offset 364 (182 shifted left by 1) of the sp+16 structure.
                                    // This happens every time a closer candidate appears, so after
                                    // the scan both fields hold the word of the closest one.
                                    ctx.R1 = unchecked((uint)Loads.Word(ctx.R13 + 16, 2617482243u));
                                    ctx.R1 = ctx.R1 + 136u;
                                    ctx.R4 = unchecked((uint)Loads.Word(ctx.R13 + 12, 1611161608u));
                                    ctx.R0 = unchecked((uint)Loads.Word(ctx.R4 + 4, 2550437892u));
                                    AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                                    ctx.R0 = unchecked((uint)Loads.Word(ctx.R13 + 16, 5374034u));
                                    ctx.R2 = 182u;
                                    ctx.R2 = ctx.R2 << 1;
                                    ctx.R1 = ctx.R0 + ctx.R2;
                                    ctx.R0 = unchecked((uint)Loads.Word(ctx.R4 + 4, 906245636u));
                                    AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                                }
                            }
                        }
                        // Loop tail. It advances the list pointer and the index, and the loop
                        // exits once R8 >= R9 under a signed comparison.
                        _L1:
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000005, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                        ctx.R6 = ctx.R6 + 4u;
                        ctx.R3 = 1u;
                        ctx.R8 = ctx.R8 + ctx.R3;
                        {
                            uint lhs = ctx.R8;
                            uint rhs = ctx.R9;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (ctx.N == ctx.V) {
                            break;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                    }
                }
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x00000002, 0x00000001, 0x00000001, 0x00000001, 0x00000001);
                // If 999999 is still at sp+8, no candidate was recorded, and control goes to _L3
                // so Wander decides. A candidate at a distance of 999999 or more is never
                // recorded, because an update needs best > distance.
                ctx.R0 = 999999u;
                ctx.R4 = unchecked((uint)Loads.Word(ctx.R13 + 8, 3506491648u));
                {
                    uint res = ctx.R4 - ctx.R0;
                    ctx.Z = res == 0u;
                }
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                    goto _L3;
                }
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0x00000001, 0x00000002, 0x00000003, 0x00000002, 0x00000001);
                // Caches the addresses of offsets 136 and 120 of the sp+16 structure at sp+40 and
                // sp+36. Every remaining path writes its result through them.
                ctx.R0 = unchecked((uint)Loads.Word(ctx.R13 + 16, 2416611338u));
                ctx.R0 = ctx.R0 + 136u;
                AGBModern.Memory.Write32(ctx.R13 + 40, ctx.R0);
                ctx.R1 = unchecked((uint)Loads.Word(ctx.R13 + 16, 2433323273u));
                ctx.R1 = ctx.R1 + 120u;
                AGBModern.Memory.Write32(ctx.R13 + 36, ctx.R1);
                // If the closest entity's room differs from the own room in R10, the
                // mirrored-point path at _L2 is used.
                ctx.R2 = unchecked((uint)Loads.Word(ctx.R13 + 4, 3489714176u));
                {
                    uint res = ctx.R10 - ctx.R2;
                    ctx.Z = res == 0u;
                }
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                    goto _L2;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000003, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                // An own room of 255 also goes to _L2. Because the rooms were just found equal,
                // this means both are 255.
                ctx.R3 = ctx.R10;
                {
                    uint lhs = ctx.R3;
                    uint rhs = 255u;
                    uint res = lhs - rhs;
                    ctx.Z = res == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                    goto _L2;
                }
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000003, 0x00000000, 0x00000002);
                // Calls GetTile with the signed halfwords at offsets 4 and 6 of the entity, called
                // x and y from here on. Bit 3 (value 8) of the tile's first halfword chooses
                // between the neighbour search and the room-array search.
                ctx.R4 = 4u;
                ctx.R0 = unchecked((uint)Loads.SignedHalfword(ctx.R7 + ctx.R4, 1589206713u));
                {
                    uint value = 6u;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    ctx.R2 = value;
                }
                ctx.R1 = unchecked((uint)Loads.SignedHalfword(ctx.R7 + ctx.R2, 4280418081u));
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                ctx.R14 = 134723339u; Funcs.GetTile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134723338)) return;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x00000003, 0x00000000, 0x00000001, 0x00000000, 0x00000001);
                ctx.R1 = unchecked((uint)Loads.Halfword(ctx.R0, 1074282504u));
                ctx.R0 = 8u;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0;
                // If bit 3 is clear, control skips this block and goes to the room-array search
                // that follows it.
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                } else {
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000002, 0x00000000, 0x00000002);
                    // R5 packs y into the high 16 bits and x into the low 16 bits. Each iteration
                    // rebuilds it for the neighbour being tested.
                    ctx.R0 = unchecked((uint)Loads.Halfword(ctx.R7 + 6, 2294122685u));
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R5 = unchecked((uint)Loads.Halfword(ctx.R7 + 4, 603988992u));
                    ctx.R5 = ctx.R5 | ctx.R0;
                    // R4 is the direction index, from 0 to 7.
                    ctx.R4 = 0u;
                    while (true) {
                        AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(0x0000000B, 0x00000001, 0x00000003, 0x00000002, 0x00000003);
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        // A table of eight 4-byte entries sits at this fixed address, indexed by
                        // R4 times 4. Its halfwords at +0 and +2 are added to x and y, wrapped to
                        // 16 bits, and then sign-extended, so stored two's-complement values act
                        // as negatives. For example, x = 10 plus a stored 0xFFFF gives 65545,
                        // whose low 16 bits are 9.
                        ctx.R1 = 135218248u;
                        ctx.R0 = ctx.R4 << 2;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R1 = unchecked((uint)Loads.Halfword(ctx.R0, 415832265u));
                        ctx.R3 = unchecked((uint)Loads.Halfword(ctx.R7 + 4, 67699721u));
                        ctx.R1 = ctx.R1 + ctx.R3;
                        ctx.R1 = ctx.R1 << 16;
                        ctx.R0 = unchecked((uint)Loads.Halfword(ctx.R0 + 2, 411048064u));
                        ctx.R2 = unchecked((uint)Loads.Halfword(ctx.R7 + 6, 67109888u));
                        {
                            uint lhs = ctx.R0;
                            uint rhs = ctx.R2;
                            uint res = lhs + rhs;
                            ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                            ctx.R0 = res;
                        }
                        ctx.R0 = ctx.R0 << 16;
                        // The low half of R5 becomes the neighbour's x and the high half its y. R0
                        // and R1 then receive each half sign-extended as the GetTile arguments.
                        ctx.R5 = ctx.R1 >> 16;
                        ctx.R5 = ctx.R5 | ctx.R0;
                        ctx.R0 = ctx.R5 << 16;
                        ctx.R0 = unchecked((uint)((int)ctx.R0 >> 16));
                        {
                            uint value = unchecked((uint)((int)ctx.R5 >> 16));
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0u;
                            ctx.C = (ctx.R5 & 0x8000u) != 0;
                            ctx.R1 = value;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                        ctx.R14 = 134723395u; Funcs.GetTile(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134723394)) return;
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000001, 0x00000000, 0x00000001);
                        // Compares the byte at offset 9 of the neighbouring tile with the own room
                        // in R10. A tile whose byte equals the own room is skipped without asking
                        // whether the move is possible.
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 9, 3490172935u);
                        {
                            uint res = ctx.R0 - ctx.R10;
                            ctx.Z = res == 0u;
                        }
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                        } else {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000005, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                            ctx.R0 = ctx.R7;
                            {
                                uint lhs = ctx.R4;
                                uint rhs = 0u;
                                uint res = lhs + rhs;
                                ctx.N = (int)res < 0;
                                ctx.Z = res == 0u;
                                ctx.C = res < lhs;
                                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                                ctx.R1 = res;
                            }
                            // The third argument is the frame base address, sp+0.
                            ctx.R2 = ctx.R13;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                            // CanAIMonsterMoveInDirection receives the entity, the direction index
                            // and the frame address.
                            ctx.R14 = 134723411u; Funcs.CanAIMonsterMoveInDirection(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134723410)) return;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000003, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.Z = ctx.R0 == 0;
                            // A nonzero low byte ends the search with R4 at that direction and R5
                            // still holding that neighbour's packed position.
                            if (!ctx.Z) {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                                break;
                            }
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000003, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                        // The loop continues while R4 <= 7 under a signed comparison, so if all
                        // eight directions fail, R4 leaves the loop as 8.
                        ctx.R4 = ctx.R4 + 1u;
                        {
                            uint lhs = ctx.R4;
                            uint rhs = 7u;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0u;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000002, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                    {
                        uint lhs = ctx.R4;
                        uint rhs = 8u;
                        uint res = lhs - rhs;
                        ctx.Z = res == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    // R4 below 8 means a direction was accepted. R4 equal to 8 means none was, and
                    // a random direction is taken instead.
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000003, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                        {
                            uint value = 8u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0u;
                            ctx.R0 = value;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                        // DungeonRandInt receives 8 in R0, and its result is used directly as the
                        // direction index into the same eight-entry table.
                        ctx.R14 = 134723433u; Funcs.DungeonRandInt(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134723432)) return;
                        AGBModern.Scheduler.Cycles += 8 + CPUTiming.ROMFetch(0x00000005, 0x00000002, 0x00000005, 0x00000006, 0x00000004);
                        ctx.R4 = ctx.R0;
                        // Random-direction result: byte 6 goes to offset 120, then offset 136 gets
                        // x plus the first table halfword and offset 138 gets y plus the second,
                        // each truncated to 16 bits by the store.
                        ctx.R0 = 6u;
                        ctx.R3 = unchecked((uint)Loads.Word(ctx.R13 + 36, 1208698891u));
                        AGBModern.Memory.Write8(ctx.R3, (byte)ctx.R0);
                        ctx.R0 = 135218248u;
                        ctx.R1 = ctx.R4 << 2;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R0 = unchecked((uint)Loads.Halfword(ctx.R1, 419436800u));
                        ctx.R4 = unchecked((uint)Loads.Halfword(ctx.R7 + 4, 2584386058u));
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R2 = unchecked((uint)Loads.Word(ctx.R13 + 40, 2286454856u));
                        AGBModern.Memory.Write16(ctx.R2, (ushort)ctx.R0);
                        ctx.R0 = unchecked((uint)Loads.Halfword(ctx.R1 + 2, 432019904u));
                        // After this load R7 no longer points at the entity. Only the epilogue
                        // follows on this path, and it reloads R7 from the stack.
                        ctx.R7 = unchecked((uint)Loads.Halfword(ctx.R7 + 6, 2567215364u));
                        ctx.R0 = ctx.R0 + ctx.R7;
                        ctx.R1 = unchecked((uint)Loads.Word(ctx.R13 + 16, 2148040712u));
                        {
                            uint lhs = ctx.R1;
                            uint rhs = 138u;
                            uint res = lhs + rhs;
                            ctx.C = res < lhs;
                            ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                            ctx.R1 = res;
                        }
                        AGBModern.Memory.Write16(ctx.R1, (ushort)ctx.R0);
                        {
                            uint value = 1u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0u;
                            ctx.R0 = value;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                        goto _L4;
                    }
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x00000002, 0x00000000, 0x00000001, 0x00000003, 0x00000001);
                    // Accepted direction: byte 5 goes to offset 120, and the packed neighbour
                    // position goes to offset 136 as one 32-bit store. That store spans the bytes
                    // the other paths write as two halfwords at 136 and 138. The function then
                    // returns 1.
                    ctx.R0 = 5u;
                    ctx.R3 = unchecked((uint)Loads.Word(ctx.R13 + 36, 2617941002u));
                    AGBModern.Memory.Write8(ctx.R3, (byte)ctx.R0);
                    ctx.R4 = unchecked((uint)Loads.Word(ctx.R13 + 40, 536944641u));
                    AGBModern.Memory.Write32(ctx.R4, ctx.R5);
                    {
                        uint value = 1u;
                        ctx.N = (int)value < 0;
                        ctx.Z = value == 0u;
                        ctx.R0 = value;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                    goto _L4;
                }
                // Room-array search. With base being the word at the fixed address, sp+24 gets
                // base+67716+room*128, the start of this room's 4-byte entries, and sp+20 gets the
                // signed halfword at base+67652+room*2, their count. For example, room 3 gives
                // base+68100 and base+67658.
                AGBModern.Scheduler.Cycles += 9 + CPUTiming.ROMFetch(0x00000009, 0x00000006, 0x00000009, 0x00000004, 0x00000007);
                ctx.R0 = 33797144u;
                ctx.R2 = ctx.R10;
                ctx.R1 = ctx.R2 << 7;
                ctx.R3 = 67716u;
                ctx.R1 = ctx.R1 + ctx.R3;
                ctx.R0 = unchecked((uint)Loads.Word(ctx.R0, 2433126662u));
                ctx.R1 = ctx.R0 + ctx.R1;
                AGBModern.Memory.Write32(ctx.R13 + 24, ctx.R1);
                ctx.R1 = ctx.R2 << 1;
                ctx.R4 = 67652u;
                ctx.R0 = ctx.R0 + ctx.R4;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R2 = 0u;
                ctx.R1 = unchecked((uint)Loads.SignedHalfword(ctx.R0 + ctx.R2, 1262635842u));
                AGBModern.Memory.Write32(ctx.R13 + 20, ctx.R1);
                // 4293967297 is -999999 as a signed word and seeds the best score at sp+32. Any
                // entry that passes the filter replaces it, because a score is a maximum of
                // absolute differences. A score still negative afterwards means no entry passed.
                ctx.R3 = 4293967297u;
                AGBModern.Memory.Write32(ctx.R13 + 32, ctx.R3);
                ctx.R4 = 0u;
                AGBModern.Memory.Write32(ctx.R13 + 28, ctx.R4);
                // R2 = |target x - x|, using the signed halfword at offset 4 of the chosen entity
                // and of this entity. Negation happens only when the signed result is negative,
                // that is, when N differs from V.
                ctx.R0 = unchecked((uint)Loads.Word(ctx.R13 + 12, 1581473347u));
                ctx.R1 = 4u;
                ctx.R3 = unchecked((uint)Loads.SignedHalfword(ctx.R0 + ctx.R1, 1589141176u));
                ctx.R2 = 4u;
                ctx.R0 = unchecked((uint)Loads.SignedHalfword(ctx.R7 + ctx.R2, 704653824u));
                ctx.R2 = ctx.R3 - ctx.R0;
                {
                    uint lhs = ctx.R2;
                    uint rhs = 0u;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                if (ctx.N == ctx.V) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                    ctx.R2 = 0u - ctx.R2;
                }
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0x00000003, 0x00000000, 0x00000003, 0x00000000, 0x00000003);
                ctx.R4 = unchecked((uint)Loads.Word(ctx.R13 + 12, 1579245089u));
                ctx.R0 = 6u;
                ctx.R1 = unchecked((uint)Loads.SignedHalfword(ctx.R4 + ctx.R0, 1597529912u));
                ctx.R4 = 6u;
                ctx.R0 = unchecked((uint)Loads.SignedHalfword(ctx.R7 + ctx.R4, 1183336072u));
                ctx.R1 = ctx.R1 - ctx.R0;
                // R8 = |target y - y|, raised to R2 if it is smaller, which gives the Chebyshev
                // distance max(|dx|, |dy|). For example, self at (10,10) and target at (12,9) give
                // 2.
                ctx.R8 = ctx.R1;
                {
                    uint lhs = ctx.R1;
                    uint rhs = 0u;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                if (ctx.N == ctx.V) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000003, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                    ctx.R0 = ctx.R8;
                    ctx.R0 = 0u - ctx.R0;
                    ctx.R8 = ctx.R0;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000002, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                {
                    uint lhs = ctx.R8;
                    uint rhs = ctx.R2;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                if (ctx.N == ctx.V) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                    ctx.R8 = ctx.R2;
                }
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0x00000003, 0x00000001, 0x00000002, 0x00000002, 0x00000001);
                ctx.R1 = 0u;
                // R9 is the entry index, and sp+44 caches the address of offset 138 for the final
                // write.
                ctx.R9 = ctx.R1;
                ctx.R2 = unchecked((uint)Loads.Word(ctx.R13 + 16, 2450231819u));
                ctx.R2 = ctx.R2 + 138u;
                AGBModern.Memory.Write32(ctx.R13 + 44, ctx.R2);
                ctx.R4 = unchecked((uint)Loads.Word(ctx.R13 + 28, 1115964036u));
                ctx.R0 = unchecked((uint)Loads.Word(ctx.R13 + 20, 3662142023u));
                {
                    uint lhs = ctx.R4;
                    uint rhs = ctx.R0;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                // A count <= 0, tested as signed, skips the loop. The score then stays at -999999,
                // so _L2 is taken.
                if (ctx.N == ctx.V) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000000, 0x00000000, 0x00000001);
                    // R10 now holds target x (R3 from the load above) in place of the own room,
                    // which is no longer needed. The epilogue restores the caller's R10.
                    ctx.R10 = ctx.R3;
                    ctx.R6 = unchecked((uint)Loads.Word(ctx.R13 + 24, 1584619123u));
                    while (true) {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x00000004, 0x00000000, 0x00000001, 0x00000000, 0x00000001);
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R1 = 0u;
                        // Each entry is two signed halfwords, ex and ey. The first step is R0 =
                        // |target x - ex|.
                        ctx.R3 = unchecked((uint)Loads.SignedHalfword(ctx.R6 + ctx.R1, 449845968u));
                        ctx.R2 = ctx.R10;
                        ctx.R0 = ctx.R2 - ctx.R3;
                        {
                            uint lhs = ctx.R0;
                            uint rhs = 0u;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (ctx.N == ctx.V) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                        } else {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                            ctx.R0 = 0u - ctx.R0;
                        }
                        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0x00000004, 0x00000000, 0x00000003, 0x00000000, 0x00000003);
                        ctx.R4 = unchecked((uint)Loads.Word(ctx.R13 + 12, 1583636068u));
                        ctx.R1 = 6u;
                        ctx.R4 = unchecked((uint)Loads.SignedHalfword(ctx.R4 + ctx.R1, 604120066u));
                        // R12 keeps target y for reuse further down in the iteration.
                        ctx.R12 = ctx.R4;
                        ctx.R4 = 2u;
                        ctx.R2 = unchecked((uint)Loads.SignedHalfword(ctx.R6 + ctx.R4, 446765729u));
                        ctx.R4 = ctx.R12;
                        ctx.R1 = ctx.R4 - ctx.R2;
                        {
                            uint lhs = ctx.R1;
                            uint rhs = 0u;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (ctx.N == ctx.V) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                        } else {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                            ctx.R1 = 0u - ctx.R1;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000002, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                        {
                            uint lhs = ctx.R1;
                            uint rhs = ctx.R0;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (ctx.N == ctx.V) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                        } else {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                            // R1 = max(|tx - ex|, |ty - ey|), the entry's Chebyshev distance from
                            // the target, which serves as its score.
                            ctx.R1 = ctx.R0;
                        }
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x00000006, 0x00000000, 0x00000002, 0x00000000, 0x00000002);
                        ctx.R0 = 4u;
                        ctx.R4 = unchecked((uint)Loads.SignedHalfword(ctx.R7 + ctx.R0, 587604742u));
                        // R0 = ex - x and R3 = ey - y, then each is clamped to the range -1 to 1,
                        // giving one step from the entity toward the entry. For example, entity
                        // (10,10) and entry (5,10) give the step (-1,0).
                        ctx.R0 = ctx.R3 - ctx.R4;
                        ctx.R3 = 6u;
                        ctx.R5 = unchecked((uint)Loads.SignedHalfword(ctx.R7 + ctx.R3, 570499585u));
                        ctx.R3 = ctx.R2 - ctx.R5;
                        ctx.R2 = 1u;
                        ctx.R2 = 0u - ctx.R2;
                        {
                            uint lhs = ctx.R0;
                            uint rhs = ctx.R2;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (ctx.N == ctx.V) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                        } else {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                            ctx.R0 = ctx.R2;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000002, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                        {
                            uint lhs = ctx.R3;
                            uint rhs = ctx.R2;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (ctx.N == ctx.V) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                        } else {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                            ctx.R3 = ctx.R2;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000002, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                        {
                            uint lhs = ctx.R0;
                            uint rhs = 1u;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0u;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (ctx.Z || ctx.N != ctx.V) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                        } else {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                            ctx.R0 = 1u;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000002, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                        {
                            uint lhs = ctx.R3;
                            uint rhs = 1u;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0u;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (ctx.Z || ctx.N != ctx.V) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                        } else {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                            ctx.R3 = 1u;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000005, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                        // R2 = |target x - (x + step x)| and R0 = |target y - (y + step y)|,
                        // raised to the larger of the two, is the target's distance after that one
                        // step. Continuing the example with target (12,10), the step to (9,10)
                        // gives 3.
                        ctx.R0 = ctx.R4 + ctx.R0;
                        ctx.R4 = ctx.R10;
                        ctx.R2 = ctx.R4 - ctx.R0;
                        {
                            uint lhs = ctx.R2;
                            uint rhs = 0u;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (ctx.N == ctx.V) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                        } else {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                            ctx.R2 = 0u - ctx.R2;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000005, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                        ctx.R0 = ctx.R5 + ctx.R3;
                        ctx.R3 = ctx.R12;
                        ctx.R0 = ctx.R3 - ctx.R0;
                        {
                            uint lhs = ctx.R0;
                            uint rhs = 0u;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (ctx.N == ctx.V) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                        } else {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                            ctx.R0 = 0u - ctx.R0;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000002, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                        {
                            uint lhs = ctx.R0;
                            uint rhs = ctx.R2;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (ctx.N == ctx.V) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                        } else {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                            ctx.R0 = ctx.R2;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000002, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                        {
                            // Entries whose first step would leave the entity closer to the target
                            // than the current distance R8 are skipped (R0 < R8, signed). In the
                            // example, 3 >= 2, so the entry passes.
                            uint lhs = ctx.R0;
                            uint rhs = ctx.R8;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (ctx.N != ctx.V) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                        } else {
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000001, 0x00000000, 0x00000001);
                            // Among passing entries the largest score wins, and the strict
                            // greater-than test keeps the earlier index on ties. In the example,
                            // score max(7,0) = 7 replaces -999999, and index 0 is stored at sp+28.
                            ctx.R4 = unchecked((uint)Loads.Word(ctx.R13 + 32, 3657619970u));
                            {
                                uint lhs = ctx.R4;
                                uint rhs = ctx.R1;
                                uint res = lhs - rhs;
                                ctx.N = (int)res < 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                            }
                            if (ctx.N == ctx.V) {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                            } else {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000001, 0x00000000);
                                ctx.R0 = ctx.R9;
                                AGBModern.Memory.Write32(ctx.R13 + 28, ctx.R0);
                                AGBModern.Memory.Write32(ctx.R13 + 32, ctx.R1);
                            }
                        }
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x00000004, 0x00000000, 0x00000001, 0x00000000, 0x00000001);
                        // Moves to the next 4-byte entry. The loop runs until R9 reaches the
                        // signed count at sp+20.
                        ctx.R6 = ctx.R6 + 4u;
                        ctx.R1 = 1u;
                        ctx.R9 = ctx.R9 + ctx.R1;
                        ctx.R2 = unchecked((uint)Loads.Word(ctx.R13 + 20, 3686390713u));
                        {
                            uint lhs = ctx.R9;
                            uint rhs = ctx.R2;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (ctx.N == ctx.V) {
                            break;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                    }
                }
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000001, 0x00000000, 0x00000001);
                // A negative best score means no entry passed, so control falls through to _L2.
                ctx.R3 = unchecked((uint)Loads.Word(ctx.R13 + 32, 3675773719u));
                {
                    uint lhs = ctx.R3;
                    uint rhs = 0u;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                if (ctx.N != ctx.V) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                } else {
                    // Chosen entry: byte 5 goes to offset 120, and the entry's two halfwords, at
                    // sp+24 plus index times 4, are copied to offsets 136 and 138. The function
                    // then returns 1.
                    AGBModern.Scheduler.Cycles += 7 + CPUTiming.ROMFetch(0x00000002, 0x00000000, 0x00000003, 0x00000007, 0x00000003);
                    ctx.R0 = 5u;
                    ctx.R4 = unchecked((uint)Loads.Word(ctx.R13 + 36, 2567411975u));
                    AGBModern.Memory.Write8(ctx.R4, (byte)ctx.R0);
                    ctx.R1 = unchecked((uint)Loads.Word(ctx.R13 + 28, 2584123910u));
                    ctx.R0 = ctx.R1 << 2;
                    ctx.R2 = unchecked((uint)Loads.Word(ctx.R13 + 24, 2281801729u));
                    {
                        uint lhs = ctx.R0;
                        uint rhs = ctx.R2;
                        uint res = lhs + rhs;
                        ctx.C = res < lhs;
                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        ctx.R0 = res;
                    }
                    ctx.R1 = unchecked((uint)Loads.Halfword(ctx.R0, 2149154841u));
                    ctx.R3 = unchecked((uint)Loads.Word(ctx.R13 + 40, 2285930560u));
                    AGBModern.Memory.Write16(ctx.R3, (ushort)ctx.R1);
                    ctx.R0 = unchecked((uint)Loads.Halfword(ctx.R0 + 2, 2149613600u));
                    ctx.R4 = unchecked((uint)Loads.Word(ctx.R13 + 44, 536944641u));
                    AGBModern.Memory.Write16(ctx.R4, (ushort)ctx.R0);
                    {
                        uint value = 1u;
                        ctx.N = (int)value < 0;
                        ctx.Z = value == 0u;
                        ctx.R0 = value;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                    goto _L4;
                }
                // Mirrored point, reached when the rooms differ, when the room is 255, or when no
                // room entry passed. Offset 136 gets 2x - target x and offset 138 gets 2y - target
                // y, with byte 5 at offset 120. For example, self (10,10) and target (12,9) give
                // (8,11).
                _L2:
                AGBModern.Scheduler.Cycles += 8 + CPUTiming.ROMFetch(0x00000004, 0x00000001, 0x00000004, 0x00000007, 0x00000003);
                ctx.R0 = 5u;
                ctx.R1 = unchecked((uint)Loads.Word(ctx.R13 + 36, 2583927299u));
                AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R2 = unchecked((uint)Loads.Word(ctx.R13 + 12, 2293795000u));
                ctx.R1 = unchecked((uint)Loads.Halfword(ctx.R2 + 4, 436804105u));
                ctx.R0 = unchecked((uint)Loads.Halfword(ctx.R7 + 4, 440408640u));
                // R1 = target x - x, then R0 = x - R1. Both are computed in 32 bits from unsigned
                // halfwords and truncated by the 16-bit store.
                ctx.R1 = ctx.R1 - ctx.R0;
                ctx.R0 = ctx.R0 - ctx.R1;
                ctx.R3 = unchecked((uint)Loads.Word(ctx.R13 + 40, 2295367888u));
                AGBModern.Memory.Write16(ctx.R3, (ushort)ctx.R0);
                ctx.R0 = unchecked((uint)Loads.Halfword(ctx.R2 + 6, 440408640u));
                ctx.R1 = unchecked((uint)Loads.Halfword(ctx.R7 + 6, 436804105u));
                ctx.R0 = ctx.R0 - ctx.R1;
                ctx.R1 = ctx.R1 - ctx.R0;
                ctx.R0 = unchecked((uint)Loads.Word(ctx.R13 + 16, 2147581953u));
                {
                    uint lhs = ctx.R0;
                    uint rhs = 138u;
                    uint res = lhs + rhs;
                    ctx.C = res < lhs;
                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                    ctx.R0 = res;
                }
                AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
                {
                    uint value = 1u;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    ctx.R0 = value;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                goto _L4;
                // No candidate: Wander is called with the entity, and the low byte of its result
                // becomes the return value, with flags set as a shifted move would set them.
                _L3:
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000003, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                {
                    uint lhs = ctx.R7;
                    uint rhs = 0u;
                    uint res = lhs + rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.C = res < lhs;
                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                    ctx.R0 = res;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                // R7 still holds the entity here, because this path never reaches the assignments
                // that overwrite it.
                ctx.R14 = 134723853u; Funcs.Wander(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134723852)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0x00000002, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                ctx.R0 = ctx.R0 << 24;
                {
                    uint value = ctx.R0 >> 24;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    ctx.C = (ctx.R0 & 0x800000u) != 0;
                    ctx.R0 = value;
                }
                // Shared epilogue. It drops the 48-byte frame, pops the three saved high
                // registers, then R4 to R7, then the return address.
                _L4:
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0x00000003, 0x00000000, 0x00000002, 0x00000001, 0x00000002);
                ctx.R13 = ctx.R13 + 48u;
                _sp = ctx.R13;
                _fa = _sp;
                ctx.R3 = AGBModern.Memory.Read32(_fa, 1184974497u);
                ctx.R4 = AGBModern.Memory.Read32(_fa + 4, 1184974497u);
                ctx.R5 = AGBModern.Memory.Read32(_fa + 8, 1184974497u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_fa, 3);
                ctx.R13 = _sp + 12u;
                // The high registers were popped into R3 to R5 and are moved back to R8 to R10,
                // matching the order in which the prologue copied them out.
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                _sp = ctx.R13;
                _fa = _sp;
                // Restores R4 to R7 from the first pushed block, which also reloads R7 on paths
                // that overwrote it.
                ctx.R4 = AGBModern.Memory.Read32(_fa, 1191724808u);
                ctx.R5 = AGBModern.Memory.Read32(_fa + 4, 1191724808u);
                ctx.R6 = AGBModern.Memory.Read32(_fa + 8, 1191724808u);
                ctx.R7 = AGBModern.Memory.Read32(_fa + 12, 1191724808u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_fa, 4);
                ctx.R13 = _sp + 16u;
                _sp = ctx.R13;
                _fa = _sp;
                // The saved return address is popped into R1 rather than the program counter, so
                // R0 keeps the result.
                ctx.R1 = AGBModern.Memory.Read32(_fa, 3052451312u);
                ctx.R13 = _sp + 4u;
                uint _jmpPc = ctx.R1;
                // The jump cost depends on the target address and on whether bit 0 selects Thumb
                // state.
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(_jmpPc, (_jmpPc & 1u) != 0);
                // If the return address equals the entry link register, the C# method simply
                // returns to its caller. Otherwise, a target inside this function's own range (830
                // bytes from 134723042) throws Recomp.JumpError, and any other target goes through
                // Recomp.IndirectJump.
                if ((_jmpPc & ~1u) != _lr) {
                    if ((_jmpPc & ~1u) - 134723042u < 830u) throw Recomp.JumpError("AvoidEnemies", 134723870, _jmpPc);
                    Recomp.IndirectJump(ctx, _jmpPc);
                }
            }
        }
    }
}
