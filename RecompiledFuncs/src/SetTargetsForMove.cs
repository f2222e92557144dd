/*
 * Builds a zero-terminated list of 32-bit target pointers for the entity in R1, using the move at
 * R2, and writes the entries to the buffer whose address arrives in R0. Guest registers, condition
 * flags, stack memory and cycle cost are all modelled on ctx. The code first derives two flag
 * values from bytes in the structure that the entity's word at offset 112 points to, and clears
 * both when IqSkillIsEnabled returns nonzero for id 7. A 16-bit code from
 * GetMoveTargetAndRangeForPokemon then selects, through bits 4 to 7, how candidates are gathered:
 * adjacent tiles, a 20-slot entity table, or single helper results. Every candidate is appended
 * through SetNewTarget, whose returned count is kept in R9, and every path ends at
 * TerminateTargets, which writes the zero terminator and restores the saved registers.
 */
using System;
using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;

using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static unsafe partial class Funcs {

    public static partial class Original {

        /// <summary>
        /// Inputs are R0 = output list pointer, R1 = entity pointer and R2 = move pointer. The
        /// method hands back nothing in R0, because the epilogue pops the return address into R0,
        /// so callers see results only through the list it writes.
        /// </summary>
        public static void SetTargetsForMove(LibRecomp.RecompContext ctx) {
            // Bit 0 of the link register only marks the Thumb state, so it is cleared to leave a
            // plain address. The return check at the end compares against this value.
            uint _return = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 3, 5, 0, 2);

            // Pending scheduler events are serviced once the accumulated cycle count reaches the
            // next event time. The same check is repeated inside each loop below.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            
            // This pushes R4-R7 and LR as five words at descending addresses below SP. It is the
            // first half of the prologue, and the epilogue pops them in the reverse order.
            uint t0 = ctx.R13;
            uint t1 = t0 - 0x14;
            Memory.Write32(t1, ctx.R4);
            Memory.Write32(t1 + 4, ctx.R5);
            Memory.Write32(t1 + 8, ctx.R6);
            Memory.Write32(t1 + 0xC, ctx.R7);
            Memory.Write32(t1 + 0x10, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t1, 5);
            // Thumb can only push low registers, so R8-R10 are copied into R5-R7 and pushed as a
            // second three-word block. This frees R8-R10 to hold values that must survive the
            // calls below.
            ctx.R13 = t0 - 0x14;
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            t0 = ctx.R13;
            t1 = t0 - 0xC;
            Memory.Write32(t1, ctx.R5);
            Memory.Write32(t1 + 4, ctx.R6);
            Memory.Write32(t1 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t1, 3);
            ctx.R13 = t0 - 0xC;
            // This reserves a 24-byte frame. SP+0/4/8 carry the three stacked arguments for
            // SetNewTarget, SP+12 holds a packed position word, SP+16 holds the output list
            // pointer and SP+20 holds the second flag.
            ctx.R13 = ctx.R13 - 0x18;
            // The output list pointer is kept in the frame because R0 is reused for every call
            // result. Each SetNewTarget call and the final terminator write reread it from SP+16.
            Memory.Write32(ctx.R13 + 16, ctx.R0);
            // R5 holds the entity and R8 the move for the rest of the method. R9 starts at zero as
            // the running target count that SetNewTarget keeps updating.
            ctx.R5 = ctx.R1;
            ctx.R8 = ctx.R2;
            ctx.R0 = 0x00000000;
            ctx.R9 = ctx.R0;
            // R3 is the first flag and defaults to 0. It becomes 1 in three cases: the byte at
            // info+188 equals 2, the byte at info+232 equals 1, or the byte at info+188 equals 4.
            ctx.R3 = 0x00000000;
            // The word at entity+112 is treated as a pointer to a second structure, read here as
            // the base for the byte tests. Nothing checks it against zero.
            ctx.R1 = Loads.Word(ctx.R5 + 112, 817639612);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 188;
            ctx.R2 = Memory.Read8(ctx.R0, 3490041861);
            ctx.Z = ctx.R2 - 2 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // R0 already equals info+188, so adding 44 reads the byte at info+232. R2 still
                // holds the byte from info+188 for the later comparison with 4.
                ctx.R0 = ctx.R0 + 44;
                ctx.R0 = Memory.Read8(ctx.R0, 3489779713);
                ctx.Z = ctx.R0 - 1 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R2 - 4 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // This path is taken when none of the three conditions held, so the first
                        // flag stays 0.
                        goto StoreFirstFlag;
                    }
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R3 = 0x00000001;
        StoreFirstFlag:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            // R10 holds the first flag through every call below. It is the third stacked argument
            // for most SetNewTarget calls.
            ctx.R10 = ctx.R3;
            ctx.R1 = 0x00000000;
            // The pointer at entity+112 is read again. The second flag is 1 only when the byte at
            // info+188 equals 2 or 4, which is a subset of the first flag's conditions.
            ctx.R0 = Loads.Word(ctx.R5 + 112, 2013296640);
            ctx.R0 = ctx.R0 + 188;
            ctx.R0 = Memory.Read8(ctx.R0, 3489779713);
            ctx.Z = ctx.R0 - 2 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R0 - 4 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto StoreSecondFlag;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R1 = 0x00000001;
        StoreSecondFlag:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // The second flag lives at SP+20 rather than in a register. Only the path in the
            // all-entities scan where the candidate is the entity itself reads it back.
            Memory.Write32(ctx.R13 + 20, ctx.R1);
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R5;
            ctx.N = false;
            ctx.Z = false;
            // IqSkillIsEnabled is called with R0 = entity and R1 = 7. Only the low byte of its
            // result is tested, through the shift left by 24.
            ctx.R1 = 0x00000007;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08056D39;
            Funcs.IqSkillIsEnabled(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056D38)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                // A nonzero result clears both flags: the stored second flag and R10. Every later
                // SetNewTarget call then receives 0 in that stacked slot.
                ctx.R1 = 0x00000000;
                Memory.Write32(ctx.R13 + 20, ctx.R1);
                ctx.R10 = ctx.R1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R5;
            ctx.R1 = ctx.R8;
            ctx.N = false;
            ctx.Z = true;
            // GetMoveTargetAndRangeForPokemon is called with R0 = entity, R1 = move and R2 = 0.
            // The flag assignments before the call only mirror guest state.
            ctx.R2 = 0x00000000;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08056D4F;
            Funcs.GetMoveTargetAndRangeForPokemon(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056D4E)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 <<= 16;
            // The result is sign-extended from 16 bits into R7, and R7 is later passed to
            // SetNewTarget in R2. For example, 0x0000FFF4 becomes 0xFFFFFFF4.
            ctx.R7 = (uint)(((int)ctx.R0) >> 16);
            ctx.R0 = 0x0000000F;
            ctx.R0 = ctx.R0 & ctx.R7;
            // When the low nibble of the code is 4, the code is replaced below. R7 becomes 0x73,
            // which selects the self-target branch, or 0, which selects the sub_80696A8 branch.
            ctx.Z = ctx.R0 - 4 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.N = ((int)ctx.R5) < 0;
                ctx.Z = ctx.R5 == 0;
                ctx.C = false;
                ctx.V = false;
                ctx.R0 = ctx.R5;
                ctx.R1 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08056D63;
                Funcs.MoveMatchesBideClassStatus(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056D62)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 <<= 24;
                // R4 is the low byte returned by MoveMatchesBideClassStatus, which is called with
                // R0 = entity and R1 = move.
                ctx.R4 = ctx.R0 >> 24;
                ctx.R2 = ctx.R8;
                // The halfword at move+2 is compared with 0x97. Only on a match is
                // GetApparentWeather consulted, and a low-byte result of 1 forces R4 to 1.
                ctx.R0 = Loads.Halfword(ctx.R2 + 2, 3506950407);
                ctx.Z = ctx.R0 - 0x97 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = ((int)ctx.R5) < 0;
                    ctx.Z = ctx.R5 == 0;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R0 = ctx.R5;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08056D75;
                    Funcs.GetApparentWeather(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056D74)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    ctx.R0 >>= 24;
                    ctx.Z = ctx.R0 - 0x00000001 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R4 = 0x00000001;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The replacement is 0x73 when R4 is zero and 0 otherwise. 0x73 & 0xF0 = 0x70
                // takes the self branch further down, while 0 takes the zero branch.
                ctx.R7 = 0x00000073;
                ctx.Z = ctx.R4 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R7 = 0x00000000;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R1 = 0x000000F0;
            // Bits 4 to 7 of R7 select a branch. 0x00 calls sub_80696A8, 0x10 and 0x20 scan
            // adjacent tiles, 0x30 and 0x60 scan the entity table, and 0x40 and 0x80 call
            // sub_80696FC. 0x50 yields an empty list, 0x70 targets the entity itself, and any
            // other value also yields an empty list.
            ctx.R1 = ctx.R1 & ctx.R7;
            ctx.Z = ctx.R1 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = ((int)ctx.R5) < 0;
                ctx.Z = ctx.R5 == 0;
                ctx.C = false;
                ctx.V = false;
                ctx.R0 = ctx.R5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08056D95;
                // sub_80696A8 is called with the entity. A zero result ends with an empty list,
                // and a nonzero result is used as the one target.
                Funcs.sub_80696A8(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056D94)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto TerminateTargets;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 3, 3, 0, 0);
                // This stores the three stacked arguments: target, move and first flag. AddTarget
                // then loads the register arguments and calls SetNewTarget.
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = ctx.R8;
                Memory.Write32(ctx.R13 + 4, ctx.R0);
                ctx.R1 = ctx.R10;
                Memory.Write32(ctx.R13 + 8, ctx.R1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto AddTarget;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Both tile-scan codes share the setup. 0x10 checks 3 tiles and 0x20 checks 8.
            ctx.Z = ctx.R1 - 0x10 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R1 - 0x20 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto CheckAllMonsters;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R5 + 112, 3506688259);
            ctx.Z = ctx.R1 - 0x20 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = ctx.R0 + 70;
                // For 0x20 the scan starts at the byte at info+70, masked to 3 bits inside the
                // loop, and covers all 8 table entries once. For example, a start of 5 checks
                // indices 5,6,7,0,1,2,3,4.
                ctx.R4 = Memory.Read8(ctx.R0, 3758546950);
                ctx.R0 = 0x00000008;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ScanSurroundingTiles;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = ctx.R0 + 70;
            ctx.R0 = Memory.Read8(ctx.R0, 537075715);
            // For 0x10 the scan starts one below the byte at info+70 and covers 3 entries. A byte
            // of 0 gives 0xFFFFFFFF, which the &7 in the loop turns into index 7, so the indices
            // checked are 7, 0 and 1.
            ctx.R4 = ctx.R0 - 1;
            ctx.R0 = 0x00000003;
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto TerminateTargets;
            }
        ScanSurroundingTiles:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R6 is the remaining tile count and R4 the current table index. Both are kept in
            // registers that survive the calls in the loop.
            ctx.R6 = ctx.R0;
            while (true) {
                Scheduler.Cycles += 8 + CPUTiming.ROMFetch(13, 5, 6, 4, 4);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = 0x00000007;
                // Masking R4 to 0-7 wraps the index. Each entry of the table at 0x080F4448 is two
                // halfwords, 4 bytes, so the entry address is base + R4*4.
                ctx.R4 = ctx.R4 & ctx.R0;
                ctx.R0 = 0x080F4448;
                ctx.R3 = ctx.R4 << 2;
                ctx.R3 = ctx.R3 + ctx.R0;
                // The first halfword of the entry is added to the halfword at entity+4. The sum is
                // truncated to 16 bits and merged into the low half of the word at SP+12, keeping
                // its high half.
                ctx.R0 = Loads.Halfword(ctx.R3, 411048064);
                ctx.R2 = Loads.Halfword(ctx.R5 + 4, 67109888);
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 <<= 16;
                ctx.R0 >>= 16;
                ctx.R2 = 0xFFFF0000;
                ctx.R1 = Loads.Word(ctx.R13 + 12, 1124156161);
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                Memory.Write32(ctx.R13 + 12, ctx.R1);
                ctx.R2 = Loads.Halfword(ctx.R3 + 2, 403838994);
                // The second halfword is added to the halfword at entity+6 and placed in the high
                // half of SP+12. The result is a packed pair with the first sum low and the second
                // sum high.
                ctx.R0 = Loads.Halfword(ctx.R5 + 6, 68289554);
                uint sum = ctx.R2 + ctx.R0;
                ctx.V = ((int)((ctx.R2 ^ sum) & (ctx.R0 ^ sum))) < 0;
                ctx.R2 = sum;
                ctx.C = (ctx.R2 & 0x00010000) != 0;
                ctx.R2 <<= 16;
                ctx.R0 = 0x0000FFFF;
                ctx.R1 = ctx.R1 & ctx.R0;
                ctx.R1 = ctx.R1 | ctx.R2;
                ctx.N = ((int)ctx.R1) < 0;
                ctx.Z = ctx.R1 == 0;
                Memory.Write32(ctx.R13 + 12, ctx.R1);
                // GetMonsterAtPos receives the address of the packed pair, not its value. A zero
                // result means no target on that tile.
                ctx.R0 = ctx.R13 + 12;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08056E01;
                Funcs.GetMonsterAtPos(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056E00)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 3, 4, 0, 1);
                    // A found monster becomes a target with the move and the first flag as stacked
                    // arguments. The register arguments are R0 = current count, R1 = list pointer,
                    // R2 = the code in R7 and R3 = the entity.
                    Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R1 = ctx.R8;
                    Memory.Write32(ctx.R13 + 4, ctx.R1);
                    ctx.R2 = ctx.R10;
                    Memory.Write32(ctx.R13 + 8, ctx.R2);
                    ctx.R0 = ctx.R9;
                    ctx.R1 = Loads.Word(ctx.R13 + 16, 472587307);
                    ctx.R2 = ctx.R7;
                    ctx.N = ((int)ctx.R5) < 0;
                    ctx.Z = ctx.R5 == 0;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R3 = ctx.R5;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08056E1B;
                    Funcs.SetNewTarget(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056E1A)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // SetNewTarget returns the new count. Storing it in R9 is what advances the
                    // list position for later additions and for the terminator.
                    ctx.R9 = ctx.R0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // After the last index the loop ends when R6 reaches zero, and R4 advances to the
                // next table index, which the next &7 wraps.
                ctx.R6 = ctx.R6 - 1;
                ctx.R4 = ctx.R4 + 1;
                ctx.Z = ctx.R6 == 0;
                if (ctx.Z) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto TerminateTargets;
        CheckAllMonsters:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R1 - 0x30 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R6 indexes the entity table, and the loop processes R6 = 0 through 19, 20 slots
                // in all.
                ctx.R6 = 0x00000000;
                while (true) {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = 0x0203B418;
                    // Each slot is read as the word at (pointer stored at 0x0203B418) + 0x135CC +
                    // R6*4. A null or invalid slot is left to EntityIsValid to reject.
                    ctx.R0 = Loads.Word(ctx.R0, 1242384909);
                    ctx.R1 = ctx.R6 << 2;
                    ctx.R2 = 0x000135CC;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R4 = Loads.Word(ctx.R0, 4159633390);
                    ctx.N = ((int)ctx.R4) < 0;
                    ctx.Z = ctx.R4 == 0;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R0 = ctx.R4;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08056E4F;
                    Funcs.EntityIsValid(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056E4E)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R5;
                        ctx.N = ((int)ctx.R4) < 0;
                        ctx.Z = ctx.R4 == 0;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R1 = ctx.R4;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08056E5D;
                        // sub_8045A70 is called with R0 = entity and R1 = candidate. Only a
                        // nonzero low byte lets the candidate be added.
                        Funcs.sub_8045A70(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056E5C)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 <<= 24;
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // When the candidate is the entity itself, the stored second flag
                            // replaces R10 as the third stacked argument. Every other candidate
                            // gets the first flag.
                            ctx.Z = ctx.R4 - ctx.R5 == 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 2, 2, 2, 0);
                                Memory.Write32(ctx.R13, ctx.R5);
                                ctx.R0 = ctx.R8;
                                Memory.Write32(ctx.R13 + 4, ctx.R0);
                                ctx.R1 = Loads.Word(ctx.R13 + 20, 3758743561);
                                Memory.Write32(ctx.R13 + 8, ctx.R1);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto AddMonsterTarget;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 3, 2, 0, 0);
                            Memory.Write32(ctx.R13, ctx.R4);
                            ctx.R2 = ctx.R8;
                            Memory.Write32(ctx.R13 + 4, ctx.R2);
                            ctx.R0 = ctx.R10;
                            Memory.Write32(ctx.R13 + 8, ctx.R0);
                        AddMonsterTarget:
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            ctx.R0 = ctx.R9;
                            ctx.R1 = Loads.Word(ctx.R13 + 16, 472587307);
                            ctx.R2 = ctx.R7;
                            ctx.N = ((int)ctx.R5) < 0;
                            ctx.Z = ctx.R5 == 0;
                            ctx.C = false;
                            ctx.V = false;
                            ctx.R3 = ctx.R5;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08056E93;
                            // This addition is shared by both cases above. It reads the stacked
                            // arguments the two paths wrote and updates R9 with the returned
                            // count.
                            Funcs.SetNewTarget(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056E92)) { return; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R9 = ctx.R0;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R6 = ctx.R6 + 1;
                    // The loop breaks when R6 is greater than 0x13 as a signed value, so after the
                    // increment from 19 to 20. The flag arithmetic reproduces a signed
                    // greater-than test.
                    uint diff = ctx.R6 - 0x13;
                    ctx.N = ((int)diff) < 0;
                    ctx.Z = diff == 0;
                    ctx.V = ((int)((ctx.R6 ^ 0x13) & (ctx.R6 ^ diff))) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto TerminateTargets;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R1 - 0x40 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R4 is cleared first so that a zero result from sub_80696FC falls through to the
                // sub_806977C fallback.
                ctx.R4 = 0x00000000;
                ctx.N = ((int)ctx.R5) < 0;
                ctx.Z = ctx.R5 == 0;
                ctx.C = false;
                ctx.V = false;
                ctx.R0 = ctx.R5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08056EA9;
                Funcs.sub_80696FC(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056EA8)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 3, 4, 0, 1);
                    // The count before the call is kept in R4 so that the code can tell afterward
                    // whether SetNewTarget actually added an entry.
                    ctx.R4 = ctx.R9;
                    Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R1 = ctx.R8;
                    Memory.Write32(ctx.R13 + 4, ctx.R1);
                    ctx.R2 = ctx.R10;
                    Memory.Write32(ctx.R13 + 8, ctx.R2);
                    ctx.R0 = ctx.R4;
                    ctx.R1 = Loads.Word(ctx.R13 + 16, 472587307);
                    ctx.R2 = ctx.R7;
                    ctx.N = ((int)ctx.R5) < 0;
                    ctx.Z = ctx.R5 == 0;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R3 = ctx.R5;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08056EC5;
                    Funcs.SetNewTarget(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056EC4)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R9 = ctx.R0;
                    // x = new ^ old, then (x | -x) >> 31 gives 1 when the counts differ and 0 when
                    // they are equal. For example, 3 ^ 2 = 1, and 1 | 0xFFFFFFFF has its top bit
                    // set, giving 1.
                    ctx.R1 = ctx.R9;
                    ctx.R1 = ctx.R1 ^ ctx.R4;
                    ctx.R0 = 0 - ctx.R1;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    ctx.R4 = ctx.R0 >> 31;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R4 == 0;
                // If an entry was added the list is finished. Otherwise sub_806977C is asked for
                // an alternative target.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto TerminateTargets;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = ((int)ctx.R5) < 0;
                ctx.Z = ctx.R5 == 0;
                ctx.C = false;
                ctx.V = false;
                ctx.R0 = ctx.R5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08056EDB;
                Funcs.sub_806977C(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056EDA)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto TerminateTargets;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 3, 3, 0, 0);
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = ctx.R8;
                Memory.Write32(ctx.R13 + 4, ctx.R0);
                ctx.R1 = ctx.R10;
                Memory.Write32(ctx.R13 + 8, ctx.R1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto AddTarget;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // The 0x50 code adds nothing, so the list holds only the terminator.
            ctx.Z = ctx.R1 - 0x50 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto TerminateTargets;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R1 - 0x80 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = ((int)ctx.R5) < 0;
                ctx.Z = ctx.R5 == 0;
                ctx.C = false;
                ctx.V = false;
                ctx.R0 = ctx.R5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08056EF9;
                // The 0x80 code adds the result of sub_80696FC alone. It has no fallback, and the
                // empty list is the outcome when that result is zero.
                Funcs.sub_80696FC(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056EF8)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto TerminateTargets;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                Memory.Write32(ctx.R13, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto StoreTargetArguments;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // The 0x60 code walks the same 20-slot table as 0x30. It adds every valid entity, with
            // no sub_8045A70 test and no special flag for the entity itself.
            ctx.Z = ctx.R1 - 0x60 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R6 = 0x00000000;
                while (true) {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = 0x0203B418;
                    ctx.R0 = Loads.Word(ctx.R0, 1242384909);
                    ctx.R1 = ctx.R6 << 2;
                    ctx.R2 = 0x000135CC;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R4 = Loads.Word(ctx.R0, 4159633390);
                    ctx.N = ((int)ctx.R4) < 0;
                    ctx.Z = ctx.R4 == 0;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R0 = ctx.R4;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08056F1B;
                    Funcs.EntityIsValid(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056F1A)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 3, 4, 0, 1);
                        Memory.Write32(ctx.R13, ctx.R4);
                        ctx.R0 = ctx.R8;
                        Memory.Write32(ctx.R13 + 4, ctx.R0);
                        ctx.R1 = ctx.R10;
                        Memory.Write32(ctx.R13 + 8, ctx.R1);
                        ctx.R0 = ctx.R9;
                        ctx.R1 = Loads.Word(ctx.R13 + 16, 472587307);
                        ctx.R2 = ctx.R7;
                        ctx.N = ((int)ctx.R5) < 0;
                        ctx.Z = ctx.R5 == 0;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R3 = ctx.R5;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08056F37;
                        Funcs.SetNewTarget(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056F36)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R9 = ctx.R0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R6 = ctx.R6 + 1;
                    uint diff = ctx.R6 - 0x13;
                    ctx.N = ((int)diff) < 0;
                    ctx.Z = diff == 0;
                    ctx.V = ((int)((ctx.R6 ^ 0x13) & (ctx.R6 ^ diff))) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto TerminateTargets;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Any code outside the branches matched above also ends with an empty list.
            ctx.Z = ctx.R1 - 0x70 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto TerminateTargets;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            // The 0x70 code, including the 0x73 produced by the status override, makes the entity
            // its own single target.
            Memory.Write32(ctx.R13, ctx.R5);
        StoreTargetArguments:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 1, 0, 0);
            // This completes the stacked move and first flag arguments for the single-target paths
            // that stored only the target.
            ctx.R2 = ctx.R8;
            Memory.Write32(ctx.R13 + 4, ctx.R2);
            ctx.R0 = ctx.R10;
            Memory.Write32(ctx.R13 + 8, ctx.R0);
        // This is the shared single-target call. It expects SP+0/4/8 to be filled already, and it
        // passes the count, the list pointer from SP+16, the code and the entity in R0-R3.
        AddTarget:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = ctx.R9;
            ctx.R1 = Loads.Word(ctx.R13 + 16, 472587307);
            ctx.R2 = ctx.R7;
            ctx.N = ((int)ctx.R5) < 0;
            ctx.Z = ctx.R5 == 0;
            ctx.C = false;
            ctx.V = false;
            ctx.R3 = ctx.R5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08056F63;
            Funcs.SetNewTarget(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056F62)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R9 = ctx.R0;
        TerminateTargets:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 4, 1, 3);
            ctx.R1 = ctx.R9;
            ctx.R0 = ctx.R1 << 2;
            ctx.R2 = Loads.Word(ctx.R13 + 16, 553656576);
            uint entry = ctx.R0 + ctx.R2;
            ctx.C = entry < ctx.R0;
            ctx.V = ((int)((ctx.R0 ^ entry) & (ctx.R2 ^ entry))) < 0;
            ctx.R0 = entry;
            ctx.N = false;
            ctx.Z = true;
            ctx.R1 = 0x00000000;
            Memory.Write32(ctx.R0, ctx.R1);
            // Releasing the 24-byte frame puts SP on the block that held R8-R10. That block is
            // popped into R3-R5 and then copied into the high registers.
            ctx.R13 = ctx.R13 + 24;
            t0 = ctx.R13;
            t1 = t0;
            ctx.R3 = Memory.Read32(t1, 1184974497);
            ctx.R4 = Memory.Read32(t1 + 4, 1184974497);
            ctx.R5 = Memory.Read32(t1 + 8, 1184974497);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t1, 3);
            ctx.R13 = t0 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            t0 = ctx.R13;
            t1 = t0;
            // R4-R7 are restored from the first pushed block, and the saved return address is
            // popped into R0, not LR.
            ctx.R4 = Memory.Read32(t1, 1191200512);
            ctx.R5 = Memory.Read32(t1 + 4, 1191200512);
            ctx.R6 = Memory.Read32(t1 + 8, 1191200512);
            ctx.R7 = Memory.Read32(t1 + 12, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t1, 4);
            ctx.R13 = t0 + 16;
            t0 = ctx.R13;
            t1 = t0;
            ctx.R0 = Memory.Read32(t1, 3052451312);
            ctx.R13 = t0 + 4;
            t0 = ctx.R0;

            Scheduler.Cycles += CPUTiming.JumpCycles(t0, (t0 & 0x1) != 0x0);
            // A return to the expected caller just ends the method. Any other address is treated
            // as a computed jump.
            if ((t0 & ~1U) != _return) {
                // A target inside this method's own address range cannot be resumed from C# code,
                // so it raises a jump error instead of dispatching.
                if ((t0 & ~1U) - 0x08056CEA < 0x296) {
                    throw Recomp.JumpError(nameof(SetTargetsForMove), 0x08056F7E, t0);
                }
                // Targets outside the method are handed to the runtime's indirect-jump dispatcher,
                // and the method then returns.
                Recomp.IndirectJump(ctx, t0);
                return;
            }
            return;
        }
    }
}
