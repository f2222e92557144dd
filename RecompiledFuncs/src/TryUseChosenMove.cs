/*
 * Carries out a chosen move for the entity in R0, working on the emulated CPU state in ctx. It
 * returns 1 in R0 when the move went ahead or was cut short, and 0 when it was refused with
 * messages. Two move ids first swap the chosen move for one read from a ROM table.
 * GetMoveTargetAndRangeForPokemon then sets a mode word, and a Bide-status or usability check
 * decides whether the move may be used. An accepted move clears globals at 0x202F20C–0x202F220 and
 * loops up to the count from sub_8057070, setting targets and applying the move on each pass.
 * Guest memory, the R13 frame and Scheduler.Cycles are shared state, and every call is followed by
 * an unwind check that can end the method early.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            // TryUseChosenMove
            public static void TryUseChosenMove(RecompContext ctx)
            {
                // _return keeps the caller's return address with bit 0 cleared. The epilogue
                // compares the popped return address with it to tell a plain return from a jump
                // somewhere else.
                uint _return = ctx.R14 & ~1u;
                // Each straight-line block adds its fetch cost to Scheduler.Cycles. When the count
                // has reached NextEvent, pending events are handled before the body runs, and the
                // loop heads further down repeat the same check.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 4, 4, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Prologue: R4–R7 and R14 are stored as five words below R13, the lowest register
                // at the lowest address, matching the order in which the epilogue reads them back.
                uint temp_r13 = ctx.R13;
                temp_r13 -= 5 * 4;
                Memory.Write32(temp_r13 + 0 * 4, ctx.R4);
                Memory.Write32(temp_r13 + 1 * 4, ctx.R5);
                Memory.Write32(temp_r13 + 2 * 4, ctx.R6);
                Memory.Write32(temp_r13 + 3 * 4, ctx.R7);
                Memory.Write32(temp_r13 + 4 * 4, ctx.R14);
                // Takes back the saving CPUTiming.SequentialSaving reports for a five-word
                // sequential store, so the burst is not charged at the full per-access cost.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13, 5);
                ctx.R13 = temp_r13;
                // The entry values of R8, R9 and R10 are copied through R5–R7 so they can be
                // stored as a second group. The epilogue loads them into R3–R5 and moves them
                // back.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                // Second group of three words below the first, holding the saved R8, R9 and R10.
                uint temp_r13_1 = ctx.R13;
                temp_r13_1 -= 3 * 4;
                Memory.Write32(temp_r13_1 + 0 * 4, ctx.R5);
                Memory.Write32(temp_r13_1 + 1 * 4, ctx.R6);
                Memory.Write32(temp_r13_1 + 2 * 4, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_1, 3);
                ctx.R13 = temp_r13_1;
                // Reserves a 0x130-byte frame. [sp+0..8] are outgoing stack arguments and [sp+0xC]
                // is the buffer given to SetTargetsForMove, SortTargets, sub_8056468 and
                // UseMoveAgainstTargets. [sp+0x110] and [sp+0x118] receive replacement move
                // records, and [sp+0x120] to [sp+0x12C] hold the incoming R3, the pass count, the
                // mode word and a per-pass flag.
                ctx.R13 -= 0x130;
                // Arguments are kept in registers for the whole body: R0 (the entity, whose word
                // at +0x70 is loaded as a data pointer throughout) goes to R5, R1 to R6 and R2 to
                // R10.
                ctx.R5 = ctx.R0;
                // Adding zero copies R1 into R6 while setting flags. With a zero addend, C and V
                // always come out false, and the same holds for every such plus-zero copy below.
                uint temp_r1 = ctx.R1;
                uint temp_r0 = 0x0;
                uint temp_r2 = temp_r1 + temp_r0;
                ctx.C = temp_r2 < temp_r1;
                ctx.V = (int)((temp_r1 ^ temp_r2) & (temp_r0 ^ temp_r2)) < 0;
                ctx.R6 = temp_r2;
                ctx.R10 = ctx.R2;
                // The fourth argument R3 is kept at [sp+0x120]. Inside the loop a nonzero value
                // sends every pass down the IsMonsterSleeping route.
                Memory.Write32(ctx.R13 + 0x120, ctx.R3);
                // Offset 0x154 is 0x10 past the caller's stack pointer (0x130 frame + 12 + 20
                // pushed bytes = 0x144), so this reads a stack-passed argument. It is the move
                // record: its halfword at +2 is the move id tested throughout, and its first two
                // bytes are copied into any replacement record.
                ctx.R7 = Loads.Word(ctx.R13 + 0x154, 0x46804680);
                // R8 starts at 0 and is passed as the third stack word in the replacement
                // branches. The first word of the buffer at sp+0xC is zeroed here as well.
                ctx.R0 = 0x0;
                ctx.R8 = ctx.R0;
                Memory.Write32(ctx.R13 + 0xC, ctx.R0);
                uint temp_r0_1 = 0x1;
                ctx.N = (int)temp_r0_1 < 0; ctx.Z = temp_r0_1 == 0;
                ctx.R0 = temp_r0_1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Before every call, R14 is set to the return point with bit 0 set. The matching
                // TryResumeAt address is the same value with bit 0 clear.
                ctx.R14 = 0x8055FC3;
                Funcs.sub_804178C_Async(ctx);
                // This check follows every call. If an unwind is in progress and TryResumeAt does
                // not accept this resume point, the method returns at once, skipping its epilogue
                // and leaving R13 as the call left it.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8055FC2)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // The move id is the halfword at R7+2. 0xA5 << 1 = 0x14A is the first id that
                // triggers a replacement.
                ctx.R1 = Loads.Halfword(ctx.R7 + 0x2, 0x400040);
                ctx.R0 = 0xA5;
                ctx.R0 = ctx.R0 << 1;
                uint temp_r1_1 = ctx.R1;
                uint temp_r0_2 = ctx.R0;
                uint temp_r2_1 = temp_r1_1 - temp_r0_2;
                ctx.Z = temp_r2_1 == 0; ctx.C = temp_r1_1 >= temp_r0_2; ctx.V = (int)((temp_r1_1 ^ temp_r0_2) & (temp_r1_1 ^ temp_r2_1)) < 0;
                // Any other id jumps to the second check. That check still finds the id in R1,
                // because this path does not write R1 before the jump.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_0x8056B8C;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Id 0x14A: DungeonRandInt is given 0x69 in R0. Its result is stored at 0x202F228
                // and also shifted into a table offset.
                uint temp_r0_3 = 0x69;
                ctx.N = (int)temp_r0_3 < 0; ctx.Z = temp_r0_3 == 0;
                ctx.R0 = temp_r0_3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8055FD3;
                Funcs.DungeonRandInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8055FD2)) return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                ctx.R1 = 0x202F228;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R4 = ctx.R13 + 0x110;
                ctx.R1 = 0x80F59C8;
                // Entries in the table at 0x80F59C8 are 8 bytes apart, and the halfword at the
                // start of an entry is the replacement move id. For a result of 5 the entry is at
                // 0x80F59C8 + 0x28 = 0x80F59F0.
                ctx.R0 = ctx.R0 << 3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = Loads.Halfword(ctx.R0, 0xF03CF03C);
                // R0 = R4 = sp+0x110 is the record InitPokemonMove fills using the id in R1. R4
                // keeps pointing at it so it can become the current move later.
                uint temp_r4 = ctx.R4;
                uint temp_r1_2 = temp_r4;
                uint temp_r0_4 = 0x0;
                uint temp_r2_2 = temp_r1_2 + temp_r0_4;
                ctx.N = (int)temp_r2_2 < 0; ctx.Z = temp_r2_2 == 0; ctx.C = temp_r2_2 < temp_r1_2; ctx.V = (int)((temp_r1_2 ^ temp_r2_2) & (temp_r0_4 ^ temp_r2_2)) < 0;
                ctx.R0 = temp_r2_2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8055FE7;
                Funcs.InitPokemonMove(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8055FE6)) return;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 5, 5, 4, 1);
                // Bytes 0 and 1 of the caller's record are copied into the new record after
                // InitPokemonMove has run, so these copies are the last writes to those two
                // offsets.
                ctx.R1 = Memory.Read8(ctx.R7, 0x70017001);
                ctx.R0 = ctx.R13 + 0x110;
                Memory.Write8(ctx.R0 + 0, (byte)ctx.R1);
                ctx.R0 = Memory.Read8(ctx.R7 + 0x1, 0x48064806);
                Memory.Write8(ctx.R4 + 0x1, (byte)ctx.R0);
                ctx.R0 = 0x80FECBC;
                // R2 gets the word stored at 0x80FECBC. The three outgoing stack words become R10,
                // 1 and R8 (still 0) for the sub_8056468 call at label_0x8056BF1.
                ctx.R2 = Loads.Word(ctx.R0, 0x91009100);
                ctx.R1 = ctx.R10;
                Memory.Write32(ctx.R13, ctx.R1);
                ctx.R0 = 0x1;
                Memory.Write32(ctx.R13 + 0x4, ctx.R0);
                ctx.R0 = ctx.R8;
                Memory.Write32(ctx.R13 + 0x8, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_0x8056BF1;
label_0x8056B8C:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Second replacement check, for move id 0x77. Any other id skips straight to the
                // mode selection at label_0x8056BC0.
                uint temp_r2_4 = ctx.R1 - 0x77;
                ctx.Z = temp_r2_4 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_0x8056BC0;
                }
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 2, 2);
                // Reads a signed halfword at offset 0x3A0E from the pointer stored at 0x203B418.
                // The value is clamped to 0..0x4A before it indexes a second table.
                ctx.R0 = 0x203B418;
                ctx.R0 = Loads.Word(ctx.R0, 0x18401840);
                ctx.R1 = 0x3A0E;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R2 = 0x0;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0xDA00DA00);
                uint temp_r0_7 = ctx.R0;
                uint temp_r1_5 = 0x0;
                uint temp_r2_5 = temp_r0_7 - temp_r1_5;
                ctx.N = (int)temp_r2_5 < 0; ctx.V = (int)((temp_r0_7 ^ temp_r1_5) & (temp_r0_7 ^ temp_r2_5)) < 0;
                // After subtracting 0, N == V means the value is zero or positive, so it is kept.
                // A negative value is replaced by 0.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0x0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp_r0_8 = ctx.R0;
                uint temp_r1_6 = 0x4A;
                uint temp_r2_6 = temp_r0_8 - temp_r1_6;
                ctx.N = (int)temp_r2_6 < 0; ctx.Z = temp_r2_6 == 0; ctx.V = (int)((temp_r0_8 ^ temp_r1_6) & (temp_r0_8 ^ temp_r2_6)) < 0;
                // Signed less-or-equal test against 0x4A: values up to 0x4A pass through and
                // larger ones become 0x4A. Example: -5 becomes 0, 30 stays 30 (entry offset 30 × 8
                // = 0xF0), and 100 becomes 0x4A.
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_0x8056B84;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0x4A;
label_0x8056B84:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                // Same steps as the 0x14A branch, but using the table at 0x80F5D10, the record at
                // sp+0x118, and R2 from the word at 0x80FECE0.
                ctx.R4 = ctx.R13 + 0x118;
                ctx.R1 = 0x80F5D10;
                ctx.R0 = ctx.R0 << 3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = Loads.Halfword(ctx.R0, 0xF03CF03C);
                uint temp_r4_1 = ctx.R4;
                uint temp_r1_7 = temp_r4_1;
                uint temp_r0_9 = 0x0;
                uint temp_r2_7 = temp_r1_7 + temp_r0_9;
                ctx.N = (int)temp_r2_7 < 0; ctx.Z = temp_r2_7 == 0; ctx.C = temp_r2_7 < temp_r1_7; ctx.V = (int)((temp_r1_7 ^ temp_r2_7) & (temp_r0_9 ^ temp_r2_7)) < 0;
                ctx.R0 = temp_r2_7;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805603D;
                // Same InitPokemonMove call as the first branch, with R0 pointing at sp+0x118 this
                // time.
                Funcs.InitPokemonMove(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805603C)) return;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 5, 4, 4, 1);
                ctx.R1 = Memory.Read8(ctx.R7, 0x70017001);
                ctx.R0 = ctx.R13 + 0x118;
                Memory.Write8(ctx.R0 + 0, (byte)ctx.R1);
                ctx.R0 = Memory.Read8(ctx.R7 + 0x1, 0x48334833);
                Memory.Write8(ctx.R4 + 0x1, (byte)ctx.R0);
                ctx.R0 = 0x80FECE0;
                ctx.R2 = Loads.Word(ctx.R0, 0x90009000);
                ctx.R0 = ctx.R10;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 0x1;
                Memory.Write32(ctx.R13 + 0x4, ctx.R0);
                ctx.R1 = ctx.R8;
                Memory.Write32(ctx.R13 + 0x8, ctx.R1);
// Shared tail of both replacement branches. sub_8056468 gets the entity, the move record in R7, R2
// and the buffer at sp+0xC, plus the three stack words set above.
label_0x8056BF1:
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                uint temp_r1_8 = ctx.R7;
                uint temp_r0_10 = 0x0;
                uint temp_r2_8 = temp_r1_8 + temp_r0_10;
                ctx.N = (int)temp_r2_8 < 0; ctx.Z = temp_r2_8 == 0; ctx.C = temp_r2_8 < temp_r1_8; ctx.V = (int)((temp_r1_8 ^ temp_r2_8) & (temp_r0_10 ^ temp_r2_8)) < 0;
                ctx.R1 = temp_r2_8;
                ctx.R3 = ctx.R13 + 0xC;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8056061;
                // sub_8056468 runs while R7 still points at the caller's record, before R7 is
                // switched to the replacement.
                Funcs.sub_8056468(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8056060)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint temp_r0_11 = 0x1;
                ctx.N = (int)temp_r0_11 < 0; ctx.Z = temp_r0_11 == 0;
                ctx.R0 = temp_r0_11;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8056067;
                // sub_804178C_Async is called with R0 = 1 again, now after the replacement has
                // been set up.
                Funcs.sub_804178C_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8056066)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // From here on R7 points at the replacement record in the frame. Every later
                // move-id read, and every call that takes the move, sees the new move rather than
                // the caller's record.
                ctx.R7 = ctx.R4;
label_0x8056BC0:
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                // Mode selection: [sp+0x128] starts at 0. It becomes 0xA when bits 4–7 of the
                // first GetMoveTargetAndRangeForPokemon result equal 5. It becomes 1 when those
                // bits of the second result equal 8, which overwrites 0xA.
                ctx.R2 = 0x0;
                Memory.Write32(ctx.R13 + 0x128, ctx.R2);
                ctx.R0 = ctx.R5;
                uint temp_r1_9 = ctx.R7;
                uint temp_r0_12 = 0x0;
                uint temp_r2_9 = temp_r1_9 + temp_r0_12;
                ctx.C = temp_r2_9 < temp_r1_9; ctx.V = (int)((temp_r1_9 ^ temp_r2_9) & (temp_r0_12 ^ temp_r2_9)) < 0;
                ctx.R1 = temp_r2_9;
                uint temp_r0_13 = 0x1;
                ctx.N = (int)temp_r0_13 < 0; ctx.Z = temp_r0_13 == 0;
                ctx.R2 = temp_r0_13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8056077;
                // GetMoveTargetAndRangeForPokemon gets the entity, the current move and 1.
                Funcs.GetMoveTargetAndRangeForPokemon(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8056076)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // R4 holds the mask 0xF0 and is reused after the second call. Example: a result of
                // 0x53 masks to 0x50, which sets the mode to 0xA.
                ctx.R4 = 0xF0;
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 & ctx.R0;
                uint temp_r2_10 = ctx.R1 - 0x50;
                ctx.Z = temp_r2_10 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = 0xA;
                    Memory.Write32(ctx.R13 + 0x128, ctx.R0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                uint temp_r1_11 = ctx.R7;
                uint temp_r0_15 = 0x0;
                uint temp_r2_11 = temp_r1_11 + temp_r0_15;
                ctx.C = temp_r2_11 < temp_r1_11; ctx.V = (int)((temp_r1_11 ^ temp_r2_11) & (temp_r0_15 ^ temp_r2_11)) < 0;
                ctx.R1 = temp_r2_11;
                uint temp_r0_16 = 0x1;
                ctx.N = (int)temp_r0_16 < 0; ctx.Z = temp_r0_16 == 0;
                ctx.R2 = temp_r0_16;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805608F;
                // Second call with the same three arguments. Its result is masked with R4, the
                // 0xF0 set before the first call.
                Funcs.GetMoveTargetAndRangeForPokemon(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805608E)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 & ctx.R0;
                uint temp_r0_17 = ctx.R1;
                uint temp_r1_12 = 0x80;
                uint temp_r2_12 = temp_r0_17 - temp_r1_12;
                ctx.Z = temp_r2_12 == 0; ctx.C = temp_r0_17 >= temp_r1_12; ctx.V = (int)((temp_r0_17 ^ temp_r1_12) & (temp_r0_17 ^ temp_r2_12)) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // In mode 1, move id 0x97 together with a GetApparentWeather result whose low
                    // byte is 1 keeps the mode and skips the charge check.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 1, 0);
                    ctx.R1 = 0x1;
                    Memory.Write32(ctx.R13 + 0x128, ctx.R1);
                    ctx.R0 = Loads.Halfword(ctx.R7 + 0x2, 0xD106D106);
                    uint temp_r0_18 = ctx.R0;
                    uint temp_r1_13 = 0x97;
                    uint temp_r2_13 = temp_r0_18 - temp_r1_13;
                    ctx.N = (int)temp_r2_13 < 0; ctx.Z = temp_r2_13 == 0; ctx.C = temp_r0_18 >= temp_r1_13; ctx.V = (int)((temp_r0_18 ^ temp_r1_13) & (temp_r0_18 ^ temp_r2_13)) < 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint temp_r1_14 = ctx.R5;
                        uint temp_r0_19 = 0x0;
                        uint temp_r2_14 = temp_r1_14 + temp_r0_19;
                        ctx.N = (int)temp_r2_14 < 0; ctx.Z = temp_r2_14 == 0; ctx.C = temp_r2_14 < temp_r1_14; ctx.V = (int)((temp_r1_14 ^ temp_r2_14) & (temp_r0_19 ^ temp_r2_14)) < 0;
                        ctx.R0 = temp_r2_14;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80560A7;
                        // GetApparentWeather gets the entity in R0.
                        Funcs.GetApparentWeather(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80560A6)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // The shift pair keeps only the low byte: 0x101 becomes 0x01 and passes
                        // the test.
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R0 = ctx.R0 >> 24;
                        uint temp_r0_20 = ctx.R0;
                        uint temp_r1_15 = 0x1;
                        uint temp_r2_15 = temp_r0_20 - temp_r1_15;
                        ctx.N = (int)temp_r2_15 < 0; ctx.Z = temp_r2_15 == 0; ctx.C = temp_r0_20 >= temp_r1_15; ctx.V = (int)((temp_r0_20 ^ temp_r1_15) & (temp_r0_20 ^ temp_r2_15)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto label_0x8056CBC;
                        }
                    }
                    // Otherwise, a move for which DoesMoveCharge is nonzero keeps mode 1 only if
                    // MoveMatchesBideClassStatus is also nonzero, and is put back to 0 if not. A
                    // move for which DoesMoveCharge is zero keeps mode 1.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    ctx.R0 = Loads.Halfword(ctx.R7 + 0x2, 0xF8BCF8BC);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80560B5;
                    Funcs.DoesMoveCharge(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80560B4)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 tests only the low byte of the returned value for zero.
                    // The other boolean results below are tested the same way.
                    ctx.R0 = ctx.R0 << 24;
                    uint temp_r0_21 = ctx.R0;
                    uint temp_r1_16 = 0x0;
                    uint temp_r2_16 = temp_r0_21 - temp_r1_16;
                    ctx.Z = temp_r2_16 == 0; ctx.C = temp_r0_21 >= temp_r1_16; ctx.V = (int)((temp_r0_21 ^ temp_r1_16) & (temp_r0_21 ^ temp_r2_16)) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R5;
                        uint temp_r1_17 = ctx.R7;
                        uint temp_r0_22 = 0x0;
                        uint temp_r2_17 = temp_r1_17 + temp_r0_22;
                        ctx.N = (int)temp_r2_17 < 0; ctx.Z = temp_r2_17 == 0; ctx.C = temp_r2_17 < temp_r1_17; ctx.V = (int)((temp_r1_17 ^ temp_r2_17) & (temp_r0_22 ^ temp_r2_17)) < 0;
                        ctx.R1 = temp_r2_17;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80560C3;
                        Funcs.MoveMatchesBideClassStatus(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80560C2)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        uint temp_r0_23 = ctx.R0;
                        uint temp_r1_18 = 0x0;
                        uint temp_r2_18 = temp_r0_23 - temp_r1_18;
                        ctx.Z = temp_r2_18 == 0; ctx.C = temp_r0_23 >= temp_r1_18; ctx.V = (int)((temp_r0_23 ^ temp_r1_18) & (temp_r0_23 ^ temp_r2_18)) < 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R2 = 0x0;
                            Memory.Write32(ctx.R13 + 0x128, ctx.R2);
                        }
                    }
                }
// Message setup: SetMessageArgument_2 gets 0x202DF98, the entity's data pointer and 0.
// BufferMoveName then gets 0x202DE58, the current move and 0.
label_0x8056CBC:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                ctx.R0 = 0x202DF98;
                // R1 is the word at +0x70 of the entity, the same data pointer used for the reads
                // at +0xEC, +0xFF, +0x153, +0x14A and others below.
                ctx.R1 = Loads.Word(ctx.R5 + 0x70, 0xF01AF01A);
                uint temp_r0_24 = 0x0;
                ctx.N = (int)temp_r0_24 < 0; ctx.Z = temp_r0_24 == 0;
                ctx.R2 = temp_r0_24;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80560D7;
                Funcs.SetMessageArgument_2(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80560D6)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R0 = 0x202DE58;
                uint temp_r1_19 = ctx.R7;
                uint temp_r0_25 = 0x0;
                uint temp_r2_19 = temp_r1_19 + temp_r0_25;
                ctx.C = temp_r2_19 < temp_r1_19; ctx.V = (int)((temp_r1_19 ^ temp_r2_19) & (temp_r0_25 ^ temp_r2_19)) < 0;
                ctx.R1 = temp_r2_19;
                uint temp_r0_26 = 0x0;
                ctx.N = (int)temp_r0_26 < 0; ctx.Z = temp_r0_26 == 0;
                ctx.R2 = temp_r0_26;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80560E1;
                Funcs.BufferMoveName(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80560E0)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                uint temp_r1_20 = ctx.R7;
                uint temp_r0_27 = 0x0;
                uint temp_r2_20 = temp_r1_20 + temp_r0_27;
                ctx.N = (int)temp_r2_20 < 0; ctx.Z = temp_r2_20 == 0; ctx.C = temp_r2_20 < temp_r1_20; ctx.V = (int)((temp_r1_20 ^ temp_r2_20) & (temp_r0_27 ^ temp_r2_20)) < 0;
                ctx.R1 = temp_r2_20;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80560E9;
                // Decides whether the move can go ahead. If MoveMatchesBideClassStatus is nonzero,
                // sub_805744C's result decides; otherwise CanMonsterUseMove's does. Both paths
                // first put the value later logged on refusal into R8.
                Funcs.MoveMatchesBideClassStatus(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80560E8)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint temp_r0_28 = ctx.R0;
                ctx.Z = temp_r0_28 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // R8 gets the word stored at 0x80FC72C, and the byte at +0xFF of the entity's
                    // data is cleared before sub_805744C runs.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 2, 3, 1, 2);
                    ctx.R0 = 0x80FC72C;
                    ctx.R0 = Loads.Word(ctx.R0, 0x6F286F28);
                    ctx.R8 = ctx.R0;
                    ctx.R0 = Loads.Word(ctx.R5 + 0x70, 0x21002100);
                    ctx.R0 = ctx.R0 + 0xFF;
                    ctx.R1 = 0x0;
                    Memory.Write8(ctx.R0 + 0, (byte)ctx.R1);
                    ctx.R0 = ctx.R5;
                    uint temp_r1_21 = ctx.R7;
                    uint temp_r0_29 = 0x0;
                    uint temp_r2_21 = temp_r1_21 + temp_r0_29;
                    ctx.C = temp_r2_21 < temp_r1_21; ctx.V = (int)((temp_r1_21 ^ temp_r2_21) & (temp_r0_29 ^ temp_r2_21)) < 0;
                    ctx.R1 = temp_r2_21;
                    uint temp_r0_30 = 0x1;
                    ctx.N = (int)temp_r0_30 < 0; ctx.Z = temp_r0_30 == 0;
                    ctx.R2 = temp_r0_30;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8056107;
                    // sub_805744C is called with the entity, the move and 1. Its result stands in
                    // for CanMonsterUseMove's and joins it at label_0x8056D7A.
                    Funcs.sub_805744C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8056106)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_0x8056D7A;
                }
                // When R10 is zero, the value comes from GetMoveUseText for the move id. When R10
                // is nonzero, it is the word stored at 0x80F9158.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R10;
                uint temp_r0_31 = ctx.R0;
                uint temp_r1_22 = 0x0;
                uint temp_r2_22 = temp_r0_31 - temp_r1_22;
                ctx.N = (int)temp_r2_22 < 0; ctx.Z = temp_r2_22 == 0; ctx.C = temp_r0_31 >= temp_r1_22; ctx.V = (int)((temp_r0_31 ^ temp_r1_22) & (temp_r0_31 ^ temp_r2_22)) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    // GetMoveUseText takes the move id in R0, and its R0 result goes to R8 at
                    // label_0x8056D6E.
                    ctx.R0 = Loads.Halfword(ctx.R7 + 0x2, 0xFDBCFDBC);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8056131;
                    Funcs.GetMoveUseText(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8056130)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_0x8056D6E;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                ctx.R0 = 0x80F9158;
                ctx.R0 = Loads.Word(ctx.R0, 0x1C281C28);
label_0x8056D6E:
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // Both sources meet here and stay in R8 until a refusal message or the first loop
                // pass uses them.
                ctx.R8 = ctx.R0;
                ctx.R0 = ctx.R5;
                uint temp_r1_23 = ctx.R7;
                uint temp_r0_32 = 0x0;
                uint temp_r2_23 = temp_r1_23 + temp_r0_32;
                ctx.C = temp_r2_23 < temp_r1_23; ctx.V = (int)((temp_r1_23 ^ temp_r2_23) & (temp_r0_32 ^ temp_r2_23)) < 0;
                ctx.R1 = temp_r2_23;
                uint temp_r0_33 = 0x1;
                ctx.N = (int)temp_r0_33 < 0; ctx.Z = temp_r0_33 == 0;
                ctx.R2 = temp_r0_33;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8056143;
                // CanMonsterUseMove gets R0 = entity, R1 = move and R2 = 1.
                Funcs.CanMonsterUseMove(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8056142)) return;
label_0x8056D7A:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                // R4 is the low byte of the usability result. It decides between the refusal path
                // at label_0x8056E10 and the move loop.
                ctx.R4 = ctx.R0 >> 24;
                uint temp_r1_24 = ctx.R4;
                ctx.Z = temp_r1_24 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Only a usable move with a nonzero second argument (R6) leads to
                    // MarkLastUsedMonMove, which gets the entity and the move.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint temp_r1_25 = ctx.R6;
                    ctx.Z = temp_r1_25 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R5;
                        uint temp_r1_26 = ctx.R7;
                        uint temp_r0_34 = 0x0;
                        uint temp_r2_24 = temp_r1_26 + temp_r0_34;
                        ctx.N = (int)temp_r2_24 < 0; ctx.Z = temp_r2_24 == 0; ctx.C = temp_r2_24 < temp_r1_26; ctx.V = (int)((temp_r1_26 ^ temp_r2_24) & (temp_r0_34 ^ temp_r2_24)) < 0;
                        ctx.R1 = temp_r2_24;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8056157;
                        Funcs.MarkLastUsedMonMove(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8056156)) return;
                    }
                }
                // If the byte at +0xEC of the entity's data equals 1 and FailsWhileMuzzled is
                // nonzero for the move id, the move fails with two messages and the method returns
                // 0. This happens whatever R4 holds.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                ctx.R0 = Loads.Word(ctx.R5 + 0x70, 0x78007800);
                ctx.R0 = ctx.R0 + 0xEC;
                ctx.R0 = Memory.Read8(ctx.R0, 0xD11FD11F);
                uint temp_r0_35 = ctx.R0;
                uint temp_r1_27 = 0x1;
                uint temp_r2_25 = temp_r0_35 - temp_r1_27;
                ctx.N = (int)temp_r2_25 < 0; ctx.Z = temp_r2_25 == 0; ctx.C = temp_r0_35 >= temp_r1_27; ctx.V = (int)((temp_r0_35 ^ temp_r1_27) & (temp_r0_35 ^ temp_r2_25)) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_0x8056E10;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                ctx.R0 = Loads.Halfword(ctx.R7 + 0x2, 0xFDC5FDC5);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8056167;
                Funcs.FailsWhileMuzzled(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8056166)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint temp_r1_28 = ctx.R0;
                ctx.Z = temp_r1_28 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_0x8056E10;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R0 = 0x202DF98;
                uint temp_r1_29 = ctx.R5;
                uint temp_r0_36 = 0x0;
                uint temp_r2_26 = temp_r1_29 + temp_r0_36;
                ctx.C = temp_r2_26 < temp_r1_29; ctx.V = (int)((temp_r1_29 ^ temp_r2_26) & (temp_r0_36 ^ temp_r2_26)) < 0;
                ctx.R1 = temp_r2_26;
                uint temp_r0_37 = 0x0;
                ctx.N = (int)temp_r0_37 < 0; ctx.Z = temp_r0_37 == 0;
                ctx.R2 = temp_r0_37;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8056177;
                // SubstitutePlaceholderStringTags gets 0x202DF98, the entity and 0 before the R8
                // value is logged.
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8056176)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                uint temp_r1_30 = ctx.R5;
                uint temp_r0_38 = 0x0;
                uint temp_r2_27 = temp_r1_30 + temp_r0_38;
                ctx.N = (int)temp_r2_27 < 0; ctx.Z = temp_r2_27 == 0; ctx.C = temp_r2_27 < temp_r1_30; ctx.V = (int)((temp_r1_30 ^ temp_r2_27) & (temp_r0_38 ^ temp_r2_27)) < 0;
                ctx.R0 = temp_r2_27;
                ctx.R1 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805617F;
                // LogMessageByIdWithPopupCheckUser_Async takes the entity in R0 and the value in
                // R1.
                Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805617E)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0xA;
                uint temp_r0_39 = 0x3F;
                ctx.N = (int)temp_r0_39 < 0; ctx.Z = temp_r0_39 == 0;
                ctx.R1 = temp_r0_39;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8056187;
                // DungeonWaitFrames_Async gets R0 = 0xA and R1 = 0x3F; the same pair comes before
                // every second message in this method.
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8056186)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                // The address of the word holding the second message; label_0x8056DE2 loads and
                // logs it.
                ctx.R0 = 0x80FC710;
// Shared by this path and the refusal with R10 zero: R0 holds the address of a word, which is read
// and logged for the entity.
label_0x8056DE2:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R1 = Loads.Word(ctx.R0, 0xF7FCF7FC);
                uint temp_r1_31 = ctx.R5;
                uint temp_r0_40 = 0x0;
                uint temp_r2_28 = temp_r1_31 + temp_r0_40;
                ctx.N = (int)temp_r2_28 < 0; ctx.Z = temp_r2_28 == 0; ctx.C = temp_r2_28 < temp_r1_31; ctx.V = (int)((temp_r1_31 ^ temp_r2_28) & (temp_r0_40 ^ temp_r2_28)) < 0;
                ctx.R0 = temp_r2_28;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8056191;
                Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8056190)) return;
label_0x8056DE8:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint temp_r0_41 = 0x0;
                ctx.N = (int)temp_r0_41 < 0; ctx.Z = temp_r0_41 == 0;
                ctx.R0 = temp_r0_41;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_0x8056FF4;
label_0x8056E10:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp_r1_32 = ctx.R4;
                uint temp_r0_42 = 0x0;
                uint temp_r2_29 = temp_r1_32 - temp_r0_42;
                ctx.Z = temp_r2_29 == 0; ctx.C = temp_r1_32 >= temp_r0_42; ctx.V = (int)((temp_r1_32 ^ temp_r0_42) & (temp_r1_32 ^ temp_r2_29)) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    ctx.R0 = 0x202DF98;
                    // Same SetMessageArgument_2 call as at label_0x8056CBC, repeated so the
                    // refusal messages get the argument.
                    ctx.R1 = Loads.Word(ctx.R5 + 0x70, 0xF01AF01A);
                    uint temp_r0_43 = 0x0;
                    ctx.N = (int)temp_r0_43 < 0; ctx.Z = temp_r0_43 == 0;
                    ctx.R2 = temp_r0_43;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80561AF;
                    Funcs.SetMessageArgument_2(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80561AE)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R1 = ctx.R10;
                    uint temp_r1_33 = ctx.R1;
                    uint temp_r0_44 = 0x0;
                    uint temp_r2_30 = temp_r1_33 - temp_r0_44;
                    ctx.Z = temp_r2_30 == 0; ctx.V = (int)((temp_r1_33 ^ temp_r0_44) & (temp_r1_33 ^ temp_r2_30)) < 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                        ctx.R0 = 0x202DE58;
                        uint temp_r1_34 = ctx.R7;
                        uint temp_r0_45 = 0x0;
                        uint temp_r2_31 = temp_r1_34 + temp_r0_45;
                        ctx.C = temp_r2_31 < temp_r1_34; ctx.V = (int)((temp_r1_34 ^ temp_r2_31) & (temp_r0_45 ^ temp_r2_31)) < 0;
                        ctx.R1 = temp_r2_31;
                        uint temp_r0_46 = 0x0;
                        ctx.N = (int)temp_r0_46 < 0; ctx.Z = temp_r0_46 == 0;
                        ctx.R2 = temp_r0_46;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80561BF;
                        Funcs.BufferMoveName(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80561BE)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        uint temp_r1_35 = ctx.R5;
                        uint temp_r0_47 = 0x0;
                        uint temp_r2_32 = temp_r1_35 + temp_r0_47;
                        ctx.N = (int)temp_r2_32 < 0; ctx.Z = temp_r2_32 == 0; ctx.C = temp_r2_32 < temp_r1_35; ctx.V = (int)((temp_r1_35 ^ temp_r2_32) & (temp_r0_47 ^ temp_r2_32)) < 0;
                        ctx.R0 = temp_r2_32;
                        ctx.R1 = ctx.R8;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80561C7;
                        Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80561C6)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 0xA;
                        uint temp_r0_48 = 0x3F;
                        ctx.N = (int)temp_r0_48 < 0; ctx.Z = temp_r0_48 == 0;
                        ctx.R1 = temp_r0_48;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80561CF;
                        Funcs.DungeonWaitFrames_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80561CE)) return;
                        // R0 is loaded with 0x80FC6D0, and label_0x8056DE2 reads and logs the word
                        // stored there.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 0x80FC6D0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label_0x8056DE2;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 0, 1);
                    ctx.R0 = 0x202DE58;
                    ctx.R2 = ctx.R10;
                    // Keeps bits 0–7 of R10, so 0x1234 becomes 0x34. C gets bit 23 of the shifted
                    // value, which is always 0 because the shift cleared the low 24 bits.
                    ctx.R1 = ctx.R2 << 24;
                    uint temp_r1_36 = ctx.R1 >> 24;
                    ctx.C = (ctx.R1 & 0x800000) != 0;
                    ctx.R1 = temp_r1_36;
                    uint temp_r0_49 = 0x0;
                    ctx.N = (int)temp_r0_49 < 0; ctx.Z = temp_r0_49 == 0;
                    ctx.R2 = temp_r0_49;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80561EF;
                    Funcs.BufferItemName(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80561EE)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    uint temp_r1_37 = ctx.R5;
                    uint temp_r0_50 = 0x0;
                    uint temp_r2_33 = temp_r1_37 + temp_r0_50;
                    ctx.N = (int)temp_r2_33 < 0; ctx.Z = temp_r2_33 == 0; ctx.C = temp_r2_33 < temp_r1_37; ctx.V = (int)((temp_r1_37 ^ temp_r2_33) & (temp_r0_50 ^ temp_r2_33)) < 0;
                    ctx.R0 = temp_r2_33;
                    ctx.R1 = ctx.R8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80561F7;
                    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80561F6)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0xA;
                    uint temp_r0_51 = 0x3F;
                    ctx.N = (int)temp_r0_51 < 0; ctx.Z = temp_r0_51 == 0;
                    ctx.R1 = temp_r0_51;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80561FF;
                    Funcs.DungeonWaitFrames_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80561FE)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    ctx.R0 = 0x80FC6FC;
                    // The third message here is the word stored at 0x80FC6FC. It is logged
                    // directly, and control then goes to the return-0 exit.
                    ctx.R1 = Loads.Word(ctx.R0, 0xF7FCF7FC);
                    uint temp_r1_38 = ctx.R5;
                    uint temp_r0_52 = 0x0;
                    uint temp_r2_34 = temp_r1_38 + temp_r0_52;
                    ctx.N = (int)temp_r2_34 < 0; ctx.Z = temp_r2_34 == 0; ctx.C = temp_r2_34 < temp_r1_38; ctx.V = (int)((temp_r1_38 ^ temp_r2_34) & (temp_r0_52 ^ temp_r2_34)) < 0;
                    ctx.R0 = temp_r2_34;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8056209;
                    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8056208)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_0x8056DE8;
                }
                // Move accepted: the words and bytes at 0x202F20C–0x202F220 are zeroed. The later
                // tests of 0x202F219, 0x202F21A and 0x202F220 therefore read 0 unless something
                // run in between writes them. 0x202F214 is also incremented once per pass.
                Scheduler.Cycles += 9 + CPUTiming.ROMFetch(9, 9, 2, 15, 1);
                ctx.R0 = 0x202F214;
                ctx.R1 = 0x0;
                Memory.Write32(ctx.R0, ctx.R1);
                ctx.R0 = 0x202F20C;
                Memory.Write32(ctx.R0, ctx.R1);
                ctx.R0 = 0x202F210;
                Memory.Write32(ctx.R0, ctx.R1);
                ctx.R0 = 0x202F218;
                // 0x202F218, 0x202F219, 0x202F21A and 0x202F220 are single bytes; the others are
                // whole words.
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = 0x202F219;
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = 0x202F21A;
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = 0x202F21C;
                Memory.Write32(ctx.R0, ctx.R1);
                ctx.R0 = 0x202F220;
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                // If the stack argument at caller offset 0xC ([sp+0x150]) is nonzero, the byte at
                // +0x153 of the entity's data goes up by one. This only happens while it is 3 or
                // below, so it tops out at 4: 3 becomes 4 and 4 stays 4.
                ctx.R0 = Loads.Word(ctx.R13 + 0x150, 0xD007D007);
                uint temp_r0_53 = ctx.R0;
                ctx.Z = temp_r0_53 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
                    ctx.R0 = Loads.Word(ctx.R5 + 0x70, 0x18811881);
                    ctx.R2 = 0x153;
                    ctx.R1 = ctx.R0 + ctx.R2;
                    ctx.R0 = Memory.Read8(ctx.R1, 0xD801D801);
                    uint temp_r0_54 = ctx.R0;
                    uint temp_r1_39 = 0x3;
                    uint temp_r2_35 = temp_r0_54 - temp_r1_39;
                    ctx.Z = temp_r2_35 == 0; ctx.C = temp_r0_54 >= temp_r1_39;
                    // C && !Z after subtracting 3 is an unsigned greater-than-3 test, and a true
                    // result skips the increment.
                    if (ctx.C && !ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R0 = ctx.R0 + 0x1;
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                    }
                }
                // sub_8057070 gets the current move record, which may be the replacement in the
                // frame. Its result is the pass count.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint temp_r1_40 = ctx.R7;
                uint temp_r0_55 = 0x0;
                uint temp_r2_36 = temp_r1_40 + temp_r0_55;
                ctx.N = (int)temp_r2_36 < 0; ctx.Z = temp_r2_36 == 0; ctx.C = temp_r2_36 < temp_r1_40; ctx.V = (int)((temp_r1_40 ^ temp_r2_36) & (temp_r0_55 ^ temp_r2_36)) < 0;
                ctx.R0 = temp_r2_36;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8056253;
                Funcs.sub_8057070(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8056252)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                // The count is stored at [sp+0x124] so it survives the calls in each pass. R9
                // counts passes from 0, and control enters at the loop test, so a count of 0 or
                // below runs no pass.
                Memory.Write32(ctx.R13 + 0x124, ctx.R0);
                ctx.R0 = 0x0;
                ctx.R9 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_0x8056FF0;
label_0x8056E25:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint temp_r1_41 = ctx.R5;
                uint temp_r0_56 = 0x0;
                uint temp_r2_37 = temp_r1_41 + temp_r0_56;
                ctx.N = (int)temp_r2_37 < 0; ctx.Z = temp_r2_37 == 0; ctx.C = temp_r2_37 < temp_r1_41; ctx.V = (int)((temp_r1_41 ^ temp_r2_37) & (temp_r0_56 ^ temp_r2_37)) < 0;
                ctx.R0 = temp_r2_37;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8056287;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8056286)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint temp_r0_57 = ctx.R0;
                uint temp_r1_42 = 0x0;
                uint temp_r2_38 = temp_r0_57 - temp_r1_42;
                ctx.N = (int)temp_r2_38 < 0; ctx.Z = temp_r2_38 == 0; ctx.C = temp_r0_57 >= temp_r1_42; ctx.V = (int)((temp_r0_57 ^ temp_r1_42) & (temp_r0_57 ^ temp_r2_38)) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_0x8057034;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8056293;
                Funcs.IsFloorOver(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8056292)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint temp_r0_58 = ctx.R0;
                uint temp_r1_43 = 0x0;
                uint temp_r2_39 = temp_r0_58 - temp_r1_43;
                ctx.Z = temp_r2_39 == 0; ctx.C = temp_r0_58 >= temp_r1_43; ctx.V = (int)((temp_r0_58 ^ temp_r1_43) & (temp_r0_58 ^ temp_r2_39)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_0x8057034;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // R4 takes the entity's data pointer for the +0x14A write below. The
                // IsMonsterSleeping route is taken when [sp+0x120] is nonzero or the move id is
                // 0x19 or 0xE3. Any other case calls CannotAttack with R1 = 0.
                ctx.R4 = Loads.Word(ctx.R5 + 0x70, 0x28002800);
                ctx.R0 = Loads.Word(ctx.R13 + 0x120, 0xD104D104);
                uint temp_r0_59 = ctx.R0;
                ctx.Z = temp_r0_59 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The move id is re-read from R7+2 on each pass.
                    ctx.R0 = Loads.Halfword(ctx.R7 + 0x2, 0xD001D001);
                    uint temp_r0_60 = ctx.R0 - 0x19;
                    ctx.Z = temp_r0_60 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint temp_r0_61 = ctx.R0 - 0xE3;
                        ctx.Z = temp_r0_61 == 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto label_0x8056E9D;
                        }
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint temp_r1_44 = ctx.R5;
                uint temp_r0_62 = 0x0;
                uint temp_r2_40 = temp_r1_44 + temp_r0_62;
                ctx.N = (int)temp_r2_40 < 0; ctx.Z = temp_r2_40 == 0; ctx.C = temp_r2_40 < temp_r1_44; ctx.V = (int)((temp_r1_44 ^ temp_r2_40) & (temp_r0_62 ^ temp_r2_40)) < 0;
                ctx.R0 = temp_r2_40;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80562B3;
                // IsMonsterSleeping gets the entity in R0.
                Funcs.IsMonsterSleeping(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80562B2)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint temp_r0_63 = ctx.R0;
                ctx.Z = temp_r0_63 == 0;
                // A sleeping entity skips CannotAttack altogether; otherwise CannotAttack is
                // called with R1 = 1.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_0x8056EB5;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint temp_r1_45 = ctx.R5;
                uint temp_r0_64 = 0x0;
                uint temp_r2_41 = temp_r1_45 + temp_r0_64;
                ctx.C = temp_r2_41 < temp_r1_45; ctx.V = (int)((temp_r1_45 ^ temp_r2_41) & (temp_r0_64 ^ temp_r2_41)) < 0;
                ctx.R0 = temp_r2_41;
                uint temp_r0_65 = 0x1;
                ctx.N = (int)temp_r0_65 < 0; ctx.Z = temp_r0_65 == 0;
                ctx.R1 = temp_r0_65;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_0x8056EA9;
label_0x8056E9D:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp_r1_46 = ctx.R5;
                uint temp_r0_66 = 0x0;
                uint temp_r2_42 = temp_r1_46 + temp_r0_66;
                ctx.C = temp_r2_42 < temp_r1_46; ctx.V = (int)((temp_r1_46 ^ temp_r2_42) & (temp_r0_66 ^ temp_r2_42)) < 0;
                ctx.R0 = temp_r2_42;
                uint temp_r0_67 = 0x0;
                ctx.N = (int)temp_r0_67 < 0; ctx.Z = temp_r0_67 == 0;
                ctx.R1 = temp_r0_67;
label_0x8056EA9:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80562C7;
                // CannotAttack gets the entity and R1, which is 1 on the IsMonsterSleeping route
                // and 0 otherwise.
                Funcs.CannotAttack(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80562C6)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint temp_r0_68 = ctx.R0;
                ctx.Z = temp_r0_68 == 0;
                // A nonzero CannotAttack result ends the loop, going to the status cleanup and
                // returning 1.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_0x8056F9A;
                }
label_0x8056EB5:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 1, 0);
                ctx.R1 = 0xA5;
                ctx.R1 = ctx.R1 << 1;
                ctx.R0 = ctx.R4 + ctx.R1;
                ctx.R6 = 0x0;
                Memory.Write8(ctx.R0 + 0, (byte)ctx.R6);
                ctx.R0 = Loads.Halfword(ctx.R7 + 0x2, 0xD10AD10A);
                uint temp_r0_69 = ctx.R0;
                uint temp_r1_47 = 0x9;
                uint temp_r2_43 = temp_r0_69 - temp_r1_47;
                ctx.Z = temp_r2_43 == 0; ctx.C = temp_r0_69 >= temp_r1_47; ctx.V = (int)((temp_r0_69 ^ temp_r1_47) & (temp_r0_69 ^ temp_r2_43)) < 0;
                // Move id 9: a DungeonRandInt(8) result is stored at byte +0x46 of the entity's
                // data, and TargetTileInFront is called. [sp+0x12C] is then cleared, so the
                // empty-buffer stop below cannot fire on this pass.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // R4 is reloaded with the data pointer so the byte from DungeonRandInt lands
                    // at its +0x46 after the call returns.
                    ctx.R4 = Loads.Word(ctx.R5 + 0x70, 0xF02DF02D);
                    uint temp_r0_70 = 0x8;
                    ctx.N = (int)temp_r0_70 < 0; ctx.Z = temp_r0_70 == 0;
                    ctx.R0 = temp_r0_70;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80562E7;
                    Funcs.DungeonRandInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80562E6)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    ctx.R4 = ctx.R4 + 0x46;
                    Memory.Write8(ctx.R4 + 0, (byte)ctx.R0);
                    uint temp_r1_48 = ctx.R5;
                    uint temp_r0_71 = 0x0;
                    uint temp_r2_44 = temp_r1_48 + temp_r0_71;
                    ctx.N = (int)temp_r2_44 < 0; ctx.Z = temp_r2_44 == 0; ctx.C = temp_r2_44 < temp_r1_48; ctx.V = (int)((temp_r1_48 ^ temp_r2_44) & (temp_r0_71 ^ temp_r2_44)) < 0;
                    ctx.R0 = temp_r2_44;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80562F1;
                    // TargetTileInFront gets the entity in R0.
                    Funcs.TargetTileInFront(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80562F0)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R2 = 0x0;
                    Memory.Write32(ctx.R13 + 0x12C, ctx.R2);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 3, 1);
                ctx.R0 = 0x203B438;
                // 0x203B438 is zeroed before targets are set, so the test after sub_8056468 sees
                // only a value written during this pass.
                Memory.Write32(ctx.R0, ctx.R6);
                Memory.Write32(ctx.R13 + 0xC, ctx.R6);
                // Modes 0 and 1 (unsigned ≤ 1) rebuild the buffer at sp+0xC. Mode 0xA leaves it
                // with its first word zeroed just above.
                ctx.R0 = Loads.Word(ctx.R13 + 0x128, 0xD811D811);
                uint temp_r0_72 = ctx.R0;
                uint temp_r1_49 = 0x1;
                uint temp_r2_45 = temp_r0_72 - temp_r1_49;
                ctx.Z = temp_r2_45 == 0; ctx.C = temp_r0_72 >= temp_r1_49;
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R13 + 0xC;
                    ctx.R1 = ctx.R5;
                    uint temp_r1_50 = ctx.R7;
                    uint temp_r0_73 = 0x0;
                    uint temp_r2_46 = temp_r1_50 + temp_r0_73;
                    ctx.N = (int)temp_r2_46 < 0; ctx.Z = temp_r2_46 == 0; ctx.C = temp_r2_46 < temp_r1_50; ctx.V = (int)((temp_r1_50 ^ temp_r2_46) & (temp_r0_73 ^ temp_r2_46)) < 0;
                    ctx.R2 = temp_r2_46;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805630B;
                    // SetTargetsForMove gets the buffer, the entity and the move. SortTargets then
                    // gets the buffer and the entity.
                    Funcs.SetTargetsForMove(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805630A)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R13 + 0xC;
                    uint temp_r1_51 = ctx.R5;
                    uint temp_r0_74 = 0x0;
                    uint temp_r2_47 = temp_r1_51 + temp_r0_74;
                    ctx.N = (int)temp_r2_47 < 0; ctx.Z = temp_r2_47 == 0; ctx.C = temp_r2_47 < temp_r1_51; ctx.V = (int)((temp_r1_51 ^ temp_r2_47) & (temp_r0_74 ^ temp_r2_47)) < 0;
                    ctx.R1 = temp_r2_47;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8056313;
                    Funcs.SortTargets(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8056312)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // From the second pass on, if [sp+0x12C] is nonzero and the buffer's first
                    // word is still 0, the loop ends without using the move. The loop test sets
                    // [sp+0x12C] to 1, so only a move-9 pass clears it.
                    ctx.R1 = ctx.R9;
                    uint temp_r0_75 = ctx.R1;
                    ctx.Z = temp_r0_75 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R2 = Loads.Word(ctx.R13 + 0x12C, 0xD002D002);
                        uint temp_r1_52 = ctx.R2;
                        ctx.Z = temp_r1_52 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R13 + 0xC, 0xD06DD06D);
                            uint temp_r0_76 = ctx.R0;
                            ctx.Z = temp_r0_76 == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto label_0x8056F9A;
                            }
                        }
                    }
                }
                // Stack words for sub_8056468: R10, then 1 on the first pass and 0 on later ones,
                // then the mode. The register arguments are the entity, the move, R8 and the
                // buffer.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                ctx.R0 = ctx.R10;
                Memory.Write32(ctx.R13 + 0x0, ctx.R0);
                ctx.R0 = 0x0;
                ctx.R1 = ctx.R9;
                uint temp_r1_53 = ctx.R1;
                ctx.Z = temp_r1_53 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0x1;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 2, 0);
                Memory.Write32(ctx.R13 + 0x4, ctx.R0);
                ctx.R2 = Loads.Word(ctx.R13 + 0x128, 0x1C281C28);
                Memory.Write32(ctx.R13 + 0x8, ctx.R2);
                ctx.R0 = ctx.R5;
                uint temp_r1_54 = ctx.R7;
                uint temp_r0_77 = 0x0;
                uint temp_r2_48 = temp_r1_54 + temp_r0_77;
                ctx.N = (int)temp_r2_48 < 0; ctx.Z = temp_r2_48 == 0; ctx.C = temp_r2_48 < temp_r1_54; ctx.V = (int)((temp_r1_54 ^ temp_r2_48) & (temp_r0_77 ^ temp_r2_48)) < 0;
                ctx.R1 = temp_r2_48;
                ctx.R2 = ctx.R8;
                ctx.R3 = ctx.R13 + 0xC;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8056345;
                Funcs.sub_8056468(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8056344)) return;
                // The low byte of sub_8056468's result is kept in R4 for sub_80566F8. R8 is zeroed
                // right after, so the value chosen before the loop reaches only the first pass.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
                ctx.R0 = ctx.R0 << 24;
                ctx.R4 = ctx.R0 >> 24;
                ctx.R0 = 0x0;
                ctx.R8 = ctx.R0;
                // If the word at 0x203B438 has become nonzero since it was zeroed above,
                // sub_806A1E8 is called with that word in R0.
                ctx.R0 = 0x203B438;
                ctx.R0 = Loads.Word(ctx.R0, 0xD001D001);
                uint temp_r0_78 = ctx.R0;
                uint temp_r1_55 = 0x0;
                uint temp_r2_49 = temp_r0_78 - temp_r1_55;
                ctx.N = (int)temp_r2_49 < 0; ctx.Z = temp_r2_49 == 0; ctx.C = temp_r0_78 >= temp_r1_55; ctx.V = (int)((temp_r0_78 ^ temp_r1_55) & (temp_r0_78 ^ temp_r2_49)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8056359;
                    Funcs.sub_806A1E8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8056358)) return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                // Unless the byte at +0xBC of the entity's data is 2 or 4, the halfwords at +0x16C
                // (0xB6 << 1) and +0x16E (0xB7 << 1) are set to R8, which is 0 at this point.
                ctx.R1 = Loads.Word(ctx.R5 + 0x70, 0x30BC30BC);
                ctx.R0 = ctx.R1;
                ctx.R0 = ctx.R0 + 0xBC;
                ctx.R0 = Memory.Read8(ctx.R0, 0xD00BD00B);
                uint temp_r0_79 = ctx.R0 - 0x2;
                ctx.Z = temp_r0_79 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint temp_r0_80 = ctx.R0 - 0x4;
                    ctx.Z = temp_r0_80 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 1, 0, 0);
                        ctx.R2 = 0xB6;
                        ctx.R2 = ctx.R2 << 1;
                        ctx.R0 = ctx.R1 + ctx.R2;
                        ctx.R2 = ctx.R8;
                        Memory.Write16(ctx.R0 + 0, (ushort)ctx.R2);
                        ctx.R2 = 0xB7;
                        ctx.R2 = ctx.R2 << 1;
                        ctx.R0 = ctx.R1 + ctx.R2;
                        ctx.R1 = ctx.R8;
                        Memory.Write16(ctx.R0, (ushort)ctx.R1);
                    }
                }
                // The pass counter at 0x202F214, zeroed before the loop, goes up by one.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
                ctx.R1 = 0x202F214;
                ctx.R0 = Loads.Word(ctx.R1, 0x60086008);
                ctx.R0 = ctx.R0 + 0x1;
                Memory.Write32(ctx.R1, ctx.R0);
                // A nonzero mode goes to sub_80566F8 with the entity, the move, the mode in R2 and
                // the sub_8056468 byte in R3, plus stack words R10 and the [sp+0x150] argument.
                ctx.R2 = Loads.Word(ctx.R13 + 0x128, 0xD00ED00E);
                uint temp_r0_81 = ctx.R2;
                ctx.Z = temp_r0_81 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 2, 0);
                    ctx.R0 = ctx.R10;
                    Memory.Write32(ctx.R13 + 0x0, ctx.R0);
                    ctx.R1 = Loads.Word(ctx.R13 + 0x150, 0x1C281C28);
                    Memory.Write32(ctx.R13 + 0x4, ctx.R1);
                    ctx.R0 = ctx.R5;
                    ctx.R1 = ctx.R7;
                    uint temp_r0_82 = ctx.R4;
                    uint temp_r1_56 = 0x0;
                    uint temp_r2_50 = temp_r0_82 + temp_r1_56;
                    ctx.N = (int)temp_r2_50 < 0; ctx.Z = temp_r2_50 == 0; ctx.C = temp_r2_50 < temp_r0_82; ctx.V = (int)((temp_r0_82 ^ temp_r2_50) & (temp_r1_56 ^ temp_r2_50)) < 0;
                    ctx.R3 = temp_r2_50;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805639D;
                    Funcs.sub_80566F8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805639C)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_0x8056FBC;
                }
                // Mode 0 goes to UseMoveAgainstTargets with the buffer, the entity, the move and
                // R10 in registers, and the [sp+0x150] argument as its one stack word.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
                ctx.R2 = Loads.Word(ctx.R13 + 0x150, 0xA803A803);
                Memory.Write32(ctx.R13 + 0x0, ctx.R2);
                ctx.R0 = ctx.R13 + 0xC;
                ctx.R1 = ctx.R5;
                uint temp_r0_83 = ctx.R7;
                uint temp_r1_57 = 0x0;
                uint temp_r2_51 = temp_r0_83 + temp_r1_57;
                ctx.N = (int)temp_r2_51 < 0; ctx.Z = temp_r2_51 == 0; ctx.C = temp_r2_51 < temp_r0_83; ctx.V = (int)((temp_r0_83 ^ temp_r2_51) & (temp_r1_57 ^ temp_r2_51)) < 0;
                ctx.R2 = temp_r2_51;
                ctx.R3 = ctx.R10;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80563B9;
                Funcs.UseMoveAgainstTargets(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80563B8)) return;
label_0x8056FBC:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint temp_r1_58 = ctx.R5;
                uint temp_r0_84 = 0x0;
                uint temp_r2_52 = temp_r1_58 + temp_r0_84;
                ctx.N = (int)temp_r2_52 < 0; ctx.Z = temp_r2_52 == 0; ctx.C = temp_r2_52 < temp_r1_58; ctx.V = (int)((temp_r1_58 ^ temp_r2_52) & (temp_r0_84 ^ temp_r2_52)) < 0;
                ctx.R0 = temp_r2_52;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80563BF;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80563BE)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint temp_r0_85 = ctx.R0;
                ctx.Z = temp_r0_85 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_0x8056F9A;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint temp_r1_59 = ctx.R5;
                uint temp_r0_86 = 0x0;
                uint temp_r2_53 = temp_r1_59 + temp_r0_86;
                ctx.N = (int)temp_r2_53 < 0; ctx.Z = temp_r2_53 == 0; ctx.C = temp_r2_53 < temp_r1_59; ctx.V = (int)((temp_r1_59 ^ temp_r2_53) & (temp_r0_86 ^ temp_r2_53)) < 0;
                ctx.R0 = temp_r2_53;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80563CB;
                Funcs.sub_806CF18(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80563CA)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                // If the byte at +0x14A of the entity's data is 0 (it was cleared at the top of
                // the pass), sub_8079764 is called with the entity.
                ctx.R0 = Loads.Word(ctx.R5 + 0x70, 0x520052);
                ctx.R2 = 0xA5;
                ctx.R2 = ctx.R2 << 1;
                ctx.R1 = ctx.R0 + ctx.R2;
                ctx.R0 = Memory.Read8(ctx.R1, 0xD103D103);
                uint temp_r0_87 = ctx.R0;
                ctx.Z = temp_r0_87 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    uint temp_r1_60 = ctx.R5;
                    uint temp_r0_88 = 0x0;
                    uint temp_r2_54 = temp_r1_60 + temp_r0_88;
                    ctx.N = (int)temp_r2_54 < 0; ctx.Z = temp_r2_54 == 0; ctx.C = temp_r2_54 < temp_r1_60; ctx.V = (int)((temp_r1_60 ^ temp_r2_54) & (temp_r0_88 ^ temp_r2_54)) < 0;
                    ctx.R0 = temp_r2_54;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80563E1;
                    Funcs.sub_8079764(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80563E0)) return;
                }
                // R9 counts completed passes.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0x1;
                ctx.R9 = ctx.R9 + ctx.R0;
label_0x8056FF0:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R1 = Loads.Word(ctx.R13 + 0x124, 0xDA0ADA0A);
                uint temp_r0_89 = ctx.R9;
                uint temp_r1_61 = ctx.R1;
                uint temp_r2_55 = temp_r0_89 - temp_r1_61;
                ctx.N = (int)temp_r2_55 < 0;
                ctx.V = (int)((temp_r0_89 ^ temp_r1_61) & (temp_r0_89 ^ temp_r2_55)) < 0;
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Before another pass, [sp+0x12C] is set to 1, which arms the empty-buffer
                    // stop. A nonzero byte at 0x202F220 or 0x202F221 also ends the loop.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 0);
                    ctx.R2 = 0x1;
                    Memory.Write32(ctx.R13 + 0x12C, ctx.R2);
                    ctx.R0 = 0x202F220;
                    ctx.R0 = Memory.Read8(ctx.R0, 0xD104D104);
                    uint temp_r0_90 = ctx.R0;
                    ctx.Z = temp_r0_90 == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                        ctx.R0 = 0x202F221;
                        ctx.R0 = Memory.Read8(ctx.R0, 0xD100D100);
                        uint temp_r0_91 = ctx.R0;
                        ctx.Z = temp_r0_91 == 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto label_0x8056E25;
                        }
                    }
                }
label_0x8056F9A:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                ctx.R0 = 0x202F21A;
                ctx.R0 = Memory.Read8(ctx.R0, 0xD007D007);
                uint temp_r0_92 = ctx.R0;
                ctx.Z = temp_r0_92 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    uint temp_r1_62 = ctx.R5;
                    uint temp_r0_93 = 0x0;
                    uint temp_r2_56 = temp_r1_62 + temp_r0_93;
                    ctx.N = (int)temp_r2_56 < 0; ctx.Z = temp_r2_56 == 0; ctx.C = temp_r2_56 < temp_r1_62; ctx.V = (int)((temp_r1_62 ^ temp_r2_56) & (temp_r0_93 ^ temp_r2_56)) < 0;
                    ctx.R1 = temp_r2_56;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8056411;
                    Funcs.EndFrozenClassStatus(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8056410)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    uint temp_r1_63 = ctx.R5;
                    uint temp_r0_94 = 0x0;
                    uint temp_r2_57 = temp_r1_63 + temp_r0_94;
                    ctx.N = (int)temp_r2_57 < 0; ctx.Z = temp_r2_57 == 0; ctx.C = temp_r2_57 < temp_r1_63; ctx.V = (int)((temp_r1_63 ^ temp_r2_57) & (temp_r0_94 ^ temp_r2_57)) < 0;
                    ctx.R1 = temp_r2_57;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8056419;
                    Funcs.EndLeechSeedClassStatus(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8056418)) return;
                }
                // A nonzero byte at 0x202F219 with a still-valid entity leads to
                // ConfuseStatusTarget(entity, entity, 0). Afterwards the byte at +0xFB of the
                // entity's data is set to 1 if it was 0.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                ctx.R0 = 0x202F219;
                ctx.R0 = Memory.Read8(ctx.R0, 0xD011D011);
                uint temp_r0_95 = ctx.R0;
                uint temp_r1_64 = 0x0;
                uint temp_r2_58 = temp_r0_95 - temp_r1_64;
                ctx.Z = temp_r2_58 == 0; ctx.C = temp_r0_95 >= temp_r1_64; ctx.V = (int)((temp_r0_95 ^ temp_r1_64) & (temp_r0_95 ^ temp_r2_58)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint temp_r1_65 = ctx.R5;
                    uint temp_r0_96 = 0x0;
                    uint temp_r2_59 = temp_r1_65 + temp_r0_96;
                    ctx.N = (int)temp_r2_59 < 0; ctx.Z = temp_r2_59 == 0; ctx.C = temp_r2_59 < temp_r1_65; ctx.V = (int)((temp_r1_65 ^ temp_r2_59) & (temp_r0_96 ^ temp_r2_59)) < 0;
                    ctx.R0 = temp_r2_59;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8056427;
                    Funcs.EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8056426)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    uint temp_r0_97 = ctx.R0;
                    uint temp_r1_66 = 0x0;
                    uint temp_r2_60 = temp_r0_97 - temp_r1_66;
                    ctx.Z = temp_r2_60 == 0; ctx.C = temp_r0_97 >= temp_r1_66; ctx.V = (int)((temp_r0_97 ^ temp_r1_66) & (temp_r0_97 ^ temp_r2_60)) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        // R4 takes the data pointer before ConfuseStatusTarget runs, so the +0xFB
                        // byte is reached through the pointer as it was before the call.
                        ctx.R4 = Loads.Word(ctx.R5 + 0x70, 0x1C291C29);
                        ctx.R0 = ctx.R5;
                        uint temp_r1_67 = ctx.R5;
                        uint temp_r0_98 = 0x0;
                        uint temp_r2_61 = temp_r1_67 + temp_r0_98;
                        ctx.C = temp_r2_61 < temp_r1_67; ctx.V = (int)((temp_r1_67 ^ temp_r2_61) & (temp_r0_98 ^ temp_r2_61)) < 0;
                        ctx.R1 = temp_r2_61;
                        uint temp_r0_99 = 0x0;
                        ctx.N = (int)temp_r0_99 < 0; ctx.Z = temp_r0_99 == 0;
                        ctx.R2 = temp_r0_99;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8056439;
                        Funcs.ConfuseStatusTarget(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8056438)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R4 = ctx.R4 + 0xFB;
                        ctx.R0 = Memory.Read8(ctx.R4, 0xD101D101);
                        uint temp_r0_100 = ctx.R0;
                        uint temp_r1_68 = 0x0;
                        uint temp_r2_62 = temp_r0_100 - temp_r1_68;
                        ctx.Z = temp_r2_62 == 0; ctx.C = temp_r0_100 >= temp_r1_68; ctx.V = (int)((temp_r0_100 ^ temp_r1_68) & (temp_r0_100 ^ temp_r2_62)) < 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R0 = 0x1;
                            Memory.Write8(ctx.R4, (byte)ctx.R0);
                        }
                    }
                }
label_0x8057034:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint temp_r0_101 = 0x1;
                ctx.N = (int)temp_r0_101 < 0; ctx.Z = temp_r0_101 == 0;
                ctx.R0 = temp_r0_101;
label_0x8056FF4:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                ctx.R13 = ctx.R13 + 0x130;
                uint temp_r1_69 = ctx.R13;
                uint temp_r2_63 = temp_r1_69;
                ctx.R3 = Memory.Read32(temp_r2_63 + 0 * 4, 0x46A146A1);
                ctx.R4 = Memory.Read32(temp_r2_63 + 1 * 4, 0x46A146A1);
                ctx.R5 = Memory.Read32(temp_r2_63 + 2 * 4, 0x46A146A1);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r2_63, 3);
                // R13 moves past each restored group in turn: 12 bytes, then 16, then 4, which
                // puts it back where the caller had it.
                ctx.R13 = temp_r1_69 + 12;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint temp_r2_64 = ctx.R13;
                uint temp_r1_70 = temp_r2_64;
                ctx.R4 = Memory.Read32(temp_r1_70 + 0 * 4, 0x47084708);
                ctx.R5 = Memory.Read32(temp_r1_70 + 1 * 4, 0x47084708);
                ctx.R6 = Memory.Read32(temp_r1_70 + 2 * 4, 0x47084708);
                ctx.R7 = Memory.Read32(temp_r1_70 + 3 * 4, 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r1_70, 4);
                ctx.R13 = temp_r2_64 + 0x10;
                uint temp_r2_65 = ctx.R13;
                uint temp_r1_71 = temp_r2_65;
                // The return address is read into R1, which leaves the result in R0 untouched.
                ctx.R1 = Memory.Read32(temp_r1_71 + 0 * 4, 0x0);
                ctx.R13 = temp_r2_65 + 4;
                uint temp_r0_102 = ctx.R1;
                // Charges the branch cost, passing bit 0 of the target along to JumpCycles.
                Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_102, (temp_r0_102 & 1) != 0);
                // A popped address equal to the one saved on entry means an ordinary return to the
                // calling method, so nothing more is done.
                if ((temp_r0_102 & ~1u) != _return)
                {
                    // One unsigned compare checks a range, because subtracting 0x8055FA2 wraps
                    // anything below it to a huge value. Only [0x8055FA2, 0x8056468), which holds
                    // every resume address in this method, raises JumpError. For example,
                    // 0x8056000 gives 0x5E < 0x4C6 and throws, while 0x8000000 wraps to 0xFFFAA05E
                    // and goes to IndirectJump.
                    if ((temp_r0_102 & ~1u) - 0x8055FA2 < 0x4C6) throw Recomp.JumpError("TryUseChosenMove", 0x8056454, temp_r0_102);
                    Recomp.IndirectJump(ctx, temp_r0_102);
                }
            }
        }
    }
}
