/*
 * Emulates a guest ARM Thumb routine on the shared RecompContext registers and flags, adding ROM
 * fetch costs to Scheduler.Cycles as it runs. It saves R4–R8 and the return address on the
 * emulated stack, then calls EntityIsValid with the R1 argument and stops early when the low byte
 * of the result is zero. Otherwise it reads a record pointer from R1+112 and checks a byte at
 * record+64. It may then derive a clamped value from the byte at record+9 and R2, call
 * GetLvlUpEntry and sub_80725A4, and write record+24. It always clears record+508 and record+329,
 * and shows a message only when the byte kept from sub_80725A4 is zero.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static System.Runtime.CompilerServices.RuntimeHelpers;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void LevelDownTarget(RecompContext ctx) {
            // The return address is captured with its low bit cleared so the epilogue can tell a
            // plain return from a jump elsewhere.
            uint entryReturnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += ROMFetch(6, 2, 2, 0, 0);
            // Pending scheduler events are serviced before any guest state changes, once the entry
            // fetch cost reaches NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and R14 as five consecutive words below SP, with R4 lowest. SP moves
            // down only after all five stores.
            uint SP = ctx.R13;
            uint stackBase = SP - 20;
            Memory.Write32(stackBase, ctx.R4);
            Memory.Write32(stackBase + 4, ctx.R5);
            Memory.Write32(stackBase + 8, ctx.R6);
            Memory.Write32(stackBase + 12, ctx.R7);
            Memory.Write32(stackBase + 16, ctx.R14);
            // The five consecutive stores are adjusted by SequentialSaving, so the cost is reduced
            // rather than added.
            Scheduler.Cycles -= SequentialSaving(stackBase, 5);
            ctx.R13 -= 20;
            // R8 cannot be pushed directly, so it is copied into R7 and stored in the next slot
            // down. The epilogue pops it through R3.
            ctx.R7 = ctx.R8;
            uint stackBaseR7 = ctx.R13;
            Memory.Write32(stackBaseR7 - 4, ctx.R7);
            ctx.R13 -= 4;
            // Reserves 12 bytes of scratch space. Its base, the current SP, is later passed to
            // GetLvlUpEntry in R0.
            ctx.R13 -= 12;
            // Keeps the three arguments across calls: R8 from R0, R5 from R1 and R7 from R2.
            ctx.R8 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R7 = ctx.R2;
            uint Rn = ctx.R5;
            uint Rm = 0u;
            // Adding zero copies R5 into R0 and sets N and Z from it; C and V always come out
            // false.
            uint result = unchecked(Rn + Rm);
            ctx.N = (int)(result) < 0;
            ctx.Z = result == 0;
            ctx.C = result < Rn;
            ctx.V = ((int)(Rn) ^ (int)(result)) < 0 && ((int)(Rm) ^ (int)(result)) < 0;
            ctx.R0 = result;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // The link value is one above the address given to TryResumeAt. This matches the
            // low-bit masking used for returns. The same pairing is used at every call below.
            ctx.R14 = 134685505u;
            Funcs.EntityIsValid(ctx);
            // While unwinding, the routine stops here unless resumption is accepted at the address
            // after this call.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685504)) {
                return;
            }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of EntityIsValid's result, so Z tests
            // that byte alone.
            ctx.R0 = ctx.R0 << 24;
            uint Rn_1 = ctx.R0;
            uint Rm_1 = 0u;
            uint result_1 = unchecked(Rn_1 - Rm_1);
            ctx.N = (int)(result_1) < 0;
            ctx.Z = result_1 == 0;
            ctx.C = Rn_1 >= Rm_1;
            ctx.V = ((int)(Rn_1) ^ (int)(Rm_1)) < 0 && ((int)(Rn_1) ^ (int)(result_1)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
                // R6 collects the result of sub_80725A4 and stays 0 on every path that skips it.
                ctx.R6 = 0;
                ctx.R4 = Word(ctx.R5 + 112, 809513024u);
                ctx.R0 = ctx.R4;
                ctx.R0 += 64;
                // Loads the byte at record+64, where R4 holds the record pointer taken from
                // R5+112.
                ctx.R0 = Memory.Read8(ctx.R0, 3489779713u);
                uint Rn_2 = ctx.R0;
                uint Rm_2 = 74u;
                uint result_2 = unchecked(Rn_2 - Rm_2);
                ctx.Z = result_2 == 0;
                bool isMatch;
                // isMatch is true when that byte is 74 or 71. The second compare runs only when
                // the first fails.
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    isMatch = true;
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint Rn_3 = ctx.R0;
                    uint Rm_3 = 71u;
                    uint result_3 = unchecked(Rn_3 - Rm_3);
                    ctx.Z = result_3 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    isMatch = ctx.Z;
                }
                if (isMatch) {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 1;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0;
                }
                // A match leaves R0 = 1, which skips all level work and goes straight to the field
                // clearing with R6 still 0.
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint Rn_4 = ctx.R0;
                uint Rm_4 = 0u;
                uint result_4 = unchecked(Rn_4 - Rm_4);
                ctx.Z = result_4 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R4 + 9, 704653824u);
                    // R2 = byte at record+9 minus the R2 argument kept in R7. The branch below
                    // keeps it only when it is signed greater than zero, otherwise it becomes 1.
                    // Example: a byte of 5 with R7 = 2 gives 3; with R7 = 10 it gives −5, which is
                    // clamped to 1.
                    ctx.R2 = unchecked(ctx.R0 - ctx.R7);
                    uint Rn_5 = ctx.R2;
                    uint Rm_5 = 0u;
                    uint result_5 = unchecked(Rn_5 - Rm_5);
                    ctx.N = (int)(result_5) < 0;
                    ctx.Z = result_5 == 0;
                    ctx.V = ((int)(Rn_5) ^ (int)(Rm_5)) < 0 && ((int)(Rn_5) ^ (int)(result_5)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R2 = 1;
                    }
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint Rn_6 = ctx.R2;
                    uint Rm_6 = ctx.R0;
                    uint result_6 = unchecked(Rn_6 - Rm_6);
                    ctx.Z = result_6 == 0;
                    ctx.C = Rn_6 >= Rm_6;
                    ctx.V = ((int)(Rn_6) ^ (int)(Rm_6)) < 0 && ((int)(Rn_6) ^ (int)(result_6)) < 0;
                    // When the clamped value equals the byte at record+9, the calls are skipped.
                    // For example, a byte of 1 yields 1 whatever R7 holds.
                    if (ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = 2;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        // R1 = sign-extended halfword at record+2, and R0 = the scratch area
                        // reserved on the stack.
                        ctx.R1 = SignedHalfword(ctx.R4 + ctx.R0, 4028362779u);
                        ctx.R0 = ctx.R13;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134685563u;
                        Funcs.GetLvlUpEntry(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685562)) {
                            return;
                        }
                        Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 1, 1);
                        // The first scratch word is read back after GetLvlUpEntry and stored at
                        // record+24.
                        ctx.R0 = Word(ctx.R13, 1178617408u);
                        Memory.Write32(ctx.R4 + 24, ctx.R0);
                        // sub_80725A4 receives the saved first argument in R0 and R5 in R1.
                        ctx.R0 = ctx.R8;
                        uint Rn_7 = ctx.R5;
                        uint Rm_7 = 0u;
                        uint result_7 = unchecked(Rn_7 + Rm_7);
                        ctx.N = (int)(result_7) < 0;
                        ctx.Z = result_7 == 0;
                        ctx.C = result_7 < Rn_7;
                        ctx.V = ((int)(Rn_7) ^ (int)(result_7)) < 0 && ((int)(Rm_7) ^ (int)(result_7)) < 0;
                        ctx.R1 = result_7;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134685575u;
                        Funcs.sub_80725A4(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685574)) {
                            return;
                        }
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // Because R6 is still 0, the OR and shift pair leave R6 holding just the
                        // low byte of sub_80725A4's R0.
                        ctx.R6 = ctx.R6 | ctx.R0;
                        ctx.R0 = ctx.R6 << 24;
                        ctx.R6 = ctx.R0 >> 24;
                    }
                }
                Scheduler.Cycles += 1 + ROMFetch(6, 3, 2, 1, 0);
                // 254 shifted left once gives 508, so a zero word is stored at record+508 and a
                // zero byte at record+329.
                ctx.R1 = 254;
                ctx.R1 = ctx.R1 << 1;
                ctx.R0 = ctx.R4 + ctx.R1;
                ctx.R1 = 0;
                Memory.Write32(ctx.R0, ctx.R1);
                ctx.R2 = 329u;
                ctx.R0 = ctx.R4 + ctx.R2;
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                uint Rn_8 = ctx.R6;
                uint Rm_8 = 0u;
                uint result_8 = unchecked(Rn_8 - Rm_8);
                ctx.N = (int)(result_8) < 0;
                ctx.Z = result_8 == 0;
                ctx.C = Rn_8 >= Rm_8;
                ctx.V = ((int)(Rn_8) ^ (int)(Rm_8)) < 0 && ((int)(Rn_8) ^ (int)(result_8)) < 0;
                // A nonzero R6 skips the message. Every path that reaches here without calling
                // sub_80725A4 shows it.
                if (!ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                    ctx.R0 = 33742744u;
                    uint Rn_9 = ctx.R5;
                    uint Rm_9 = 0u;
                    uint result_9 = unchecked(Rn_9 + Rm_9);
                    ctx.C = result_9 < Rn_9;
                    ctx.V = ((int)(Rn_9) ^ (int)(result_9)) < 0 && ((int)(Rm_9) ^ (int)(result_9)) < 0;
                    ctx.R1 = result_9;
                    ctx.R2 = 0;
                    // N and Z reflect moving 0 into R2; C and V come from adding zero to R5.
                    ctx.N = false;
                    ctx.Z = true;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134685611u;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685610)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 135240596u;
                    // The third argument for the message call is the word loaded from address
                    // 135240596.
                    ctx.R2 = Word(ctx.R0, 472456233u);
                    ctx.R0 = ctx.R8;
                    uint Rn_10 = ctx.R5;
                    uint Rm_10 = 0u;
                    uint result_10 = unchecked(Rn_10 + Rm_10);
                    ctx.N = (int)(result_10) < 0;
                    ctx.Z = result_10 == 0;
                    ctx.C = result_10 < Rn_10;
                    ctx.V = ((int)(Rn_10) ^ (int)(result_10)) < 0 && ((int)(Rm_10) ^ (int)(result_10)) < 0;
                    ctx.R1 = result_10;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134685623u;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685622)) {
                        return;
                    }
                }
            }
            // Unwinds the frame in reverse. It drops the scratch space, pops the saved R8 through
            // R3, then R4–R7, and finally the saved R14 into R0.
            Scheduler.Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);
            ctx.R13 += 12;
            uint spPlus12 = ctx.R13;
            ctx.R3 = Memory.Read32(spPlus12, 3169893616u);
            ctx.R13 = spPlus12 + 4;
            ctx.R8 = ctx.R3;
            uint regBase = ctx.R13;
            ctx.R4 = Memory.Read32(regBase, 1191200512u);
            ctx.R5 = Memory.Read32(regBase + 4, 1191200512u);
            ctx.R6 = Memory.Read32(regBase + 8, 1191200512u);
            ctx.R7 = Memory.Read32(regBase + 12, 1191200512u);
            // The four consecutive loads are adjusted the same way as the entry stores.
            Scheduler.Cycles -= SequentialSaving(regBase, 4);
            ctx.R13 = regBase + 16;
            uint returnBase = ctx.R13;
            ctx.R0 = Memory.Read32(returnBase, 0u);
            ctx.R13 = returnBase + 4;
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            // Matching the masked entry return address means returning normally. Any other target
            // is followed by an indirect jump.
            if ((jumpTarget & 0xFFFFFFFE) != entryReturnAddress) {
                // Unsigned wraparound makes this a single range check for [134685486, 134685648).
                // Targets there, which include the address reported in the error, throw instead of
                // jumping.
                if ((jumpTarget & 0xFFFFFFFE) - 134685486u < 162u) {
                    throw Recomp.JumpError("LevelDownTarget", 134685632u, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
