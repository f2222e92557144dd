/*
 * Item-use handlers that work on a RecompContext, which holds registers R0–R14 and the N, Z, C and
 * V flags, with Memory and Loads reading emulated memory and Scheduler.Cycles tracking time.
 * HandleGummiItemAction sums table entries picked by two bytes of a record and a column index,
 * adds the sum to the signed halfword at offset 12 of that record and clamps the result to 1..999.
 * It then shows messages chosen by the size of the change and calls the IQ skill routines. The
 * four stat items each call one Raise*StatTarget routine with R2 = 3, and nullsub_94 only returns.
 * Every method saves its return address on the emulated stack, checks Recomp.IsUnwinding after
 * each call, and returns through the saved address, passing other targets to Recomp.IndirectJump.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Expects R0 and R1 as the two pointers handed on to every callee, a record pointer at R1
        /// + 112, the column index in the low byte of R2 and the return address in R14. The
        /// prologue pushes R4–R7 and LR, then R8–R9, then reserves a 4-byte argument slot, 32 bytes
        /// in all. The epilogue at L0x164 pops them in reverse order, so every path, early exits
        /// included, must reach it with R13 as the prologue left it.
        /// </summary>
        public static void HandleGummiItemAction(RecompContext ctx)
        {
            // ip is the expected return target with the Thumb bit cleared; the epilogue compares
            // the popped address against it.
            uint ip = ctx.R14 & ~1u;
            // Charges the prologue's fetch cost and services any scheduler event that is due
            // before the stack is touched.
            Scheduler.Cycles += 0 + 9 + CPUTiming.ROMFetch(26, 5, 11, 1, 8);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint origSp4 = ctx.R13;
            uint sp4 = ctx.R13;
            sp4 -= 20u;
            // Pushes R4–R7 and LR as five words at R13 − 20, lowest register at the lowest
            // address. SequentialSaving then subtracts a share of the cost for the burst transfer.
            Memory.Write32(sp4 + 0, ctx.R4);
            Memory.Write32(sp4 + 4, ctx.R5);
            Memory.Write32(sp4 + 8, ctx.R6);
            Memory.Write32(sp4 + 12, ctx.R7);
            Memory.Write32(sp4 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(origSp4 - 20, 5);
            ctx.R13 = ctx.R13 - 20u;
            // R8 and R9 are copied into R6 and R7 and pushed as a second pair of words; the
            // epilogue pops them back through R3 and R4.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            uint origSp5 = ctx.R13;
            uint sp5 = ctx.R13;
            sp5 -= 8u;
            Memory.Write32(sp5 + 0, ctx.R6);
            Memory.Write32(sp5 + 4, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(origSp5 - 8, 2);
            ctx.R13 = ctx.R13 - 8u;
            // Reserves one word at the stack top for the fifth argument that sub_8078B5C receives
            // at [R13].
            ctx.R13 = ctx.R13 - 4u;
            // R9 and R8 keep the incoming R0 and R1 for the whole body, because each later call
            // reloads its first two arguments from them.
            ctx.R9 = ctx.R0;
            ctx.R8 = ctx.R1;
            ctx.R3 = ctx.R2;
            // Shifting left by 24 and then logically right by 23 keeps the low byte of R2 and
            // doubles it, giving a halfword offset. For example, R2 = 0x105 gives 5 × 2 = 10.
            ctx.R3 = ctx.R3 << 24;
            // R5 is the record pointer read from R1 + 112. It stays live across all later calls
            // because R5 is callee-saved.
            ctx.R5 = Loads.Word((ctx.R1 + 112u), 0x0DDB0DDBu);
            ctx.R4 = 0x0810A580u;
            ctx.R3 = ctx.R3 >> 23;
            ctx.R0 = ctx.R5;
            ctx.R0 = ctx.R0 + 92u;
            // The byte at R5 + 92 selects a 36-byte row: R0 × 8 + R0 = 9 × R0, then × 4. For row 2
            // and column offset 10, the entry is at 0x0810A580 + 72 + 10 = 0x0810A5D2.
            ctx.R0 = Read8(ctx.R0, 0x18091809u);
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 << 2;
            ctx.R1 = ctx.R3 + ctx.R1;
            ctx.R0 = ctx.R1 + ctx.R4;
            ctx.R2 = 0u;
            // Sign-extended entry from the first row. R1 keeps row offset plus column so that the
            // second table can reuse it.
            ctx.R6 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0x305D305Du);
            ctx.R0 = ctx.R5;
            ctx.R0 = ctx.R0 + 93u;
            // Applies the same 36-byte row step to the byte at R5 + 93. R3 ends up holding that
            // row offset plus the column.
            ctx.R2 = Read8(ctx.R0, 0x18801880u);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 << 3;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = ctx.R0 << 2;
            ctx.R3 = ctx.R3 + ctx.R0;
            ctx.R4 = ctx.R3 + ctx.R4;
            ctx.R2 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0x480E480Eu);
            // R6 is the signed sum of the entries from both rows. It is the amount later added to
            // the halfword at R5 + 12.
            ctx.R6 = ctx.R6 + ctx.R0;
            // A second table at 0x0810A808 is read with the same row and column offsets already
            // held in R1 and R3.
            ctx.R0 = 0x0810A808u;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R4 = 0u;
            ctx.R2 = Loads.SignedHalfword(ctx.R1 + ctx.R4, 0x21002100u);
            ctx.R3 = ctx.R3 + ctx.R0;
            ctx.R1 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R1, 0x20012001u);
            // Adds the two entries from the second table into R2 and sets C and V as an ADDS
            // would; N and Z are set afterwards by the move into R3.
            var cfvar0 = ctx.R2;
            var cfvar1 = ctx.R0;
            var cfvar2 = cfvar0 + cfvar1;
                ctx.C = cfvar2 < cfvar0;
            ctx.V = unchecked((int)((cfvar0 ^ cfvar2) & (cfvar1 ^ cfvar2))) < 0;
            ctx.R2 = cfvar2;
            ctx.R0 = 1u;
            // Puts 1 in the argument slot reserved at [R13].
            Memory.Write32(ctx.R13 + 0, ctx.R0);
            ctx.R0 = ctx.R9;
            ctx.R1 = ctx.R8;
            // Zeroes R3 with the flag update of a MOVS. sub_8078B5C therefore receives R0 and R1
            // as passed in, R2 the second-table sum, R3 = 0 and 1 on the stack.
            uint cfvar3;
            cfvar3 = 0u;
            ctx.N = unchecked((int)(cfvar3)) < 0;
            ctx.Z = cfvar3 == 0u;
            ctx.R3 = cfvar3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the address after the call with bit 0 set; the resume check below uses the
            // same address without that bit.
            ctx.R14 = 0x0804883Fu;
            Funcs.sub_8078B5C(ctx);
            // If unwinding is under way and cannot resume at this call site, the method returns at
            // once and does not run its epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804883Eu))
            {
                return;
            }
            // Each block adds its own fetch cost, and each branch charges once more on whichever
            // arm runs, so Scheduler.Cycles follows the path actually taken.
            Scheduler.Cycles += 0 + 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // A nonzero byte at R5 + 6 jumps straight to the epilogue, with no stat change and no
            // message.
            ctx.R0 = Read8((ctx.R5 + 6), 0xD160D160u);
            var cfvar4 = ctx.R0;
            var cfvar5 = 0u;
            var cfvar6 = cfvar4 - cfvar5;
                ctx.N = unchecked((int)(cfvar6)) < 0;
                ctx.Z = cfvar6 == 0u;
                ctx.C = cfvar4 >= cfvar5;
            ctx.V = unchecked((int)((cfvar4 ^ cfvar5) & (cfvar4 ^ cfvar6))) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0x164;
            }
            Scheduler.Cycles += 0 + 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R5;
            ctx.R0 = ctx.R0 + 64u;
            // The byte at R5 + 64 chooses the next case: 74 or 71 sets R0 = 1, and any other value
            // sets R0 = 0.
            ctx.R0 = Read8(ctx.R0, 0xD001D001u);
            var cfvar7 = ctx.R0;
            var cfvar8 = 74u;
            var cfvar9 = cfvar7 - cfvar8;
                ctx.Z = cfvar9 == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0x30;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Tests the same byte against 71. Only Z is updated here, and only Z is read by the
            // branch.
            var cfvar10 = cfvar7 - 71u;
                ctx.Z = cfvar10 == 0u;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0x20;
            }
        L0x30:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L0x26;
        L0x20:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0u;
        L0x26:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // R0 = 1 (the byte was 74 or 71) exits without a change; R0 = 0 continues to the
            // update.
            var cfvar11 = ctx.R0;
            var cfvar12 = 0u;
            var cfvar13 = cfvar11 - cfvar12;
                ctx.N = unchecked((int)(cfvar13)) < 0;
                ctx.Z = cfvar13 == 0u;
                ctx.C = cfvar11 >= cfvar12;
            ctx.V = unchecked((int)((cfvar11 ^ cfvar12) & (cfvar11 ^ cfvar13))) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0x164;
            }
            Scheduler.Cycles += 0 + 2 + CPUTiming.ROMFetch(4, 1, 2, 1, 1);
            ctx.R2 = 12u;
            // R7 keeps the old, sign-extended value at R5 + 12. It is used later for the
            // difference and is passed to DisplayMsgIfNewIqSkillLearned.
            ctx.R7 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 0x19801980u);
            // The new value is stored truncated to 16 bits, while R2 keeps the untruncated R7 + R6
            // for the bucketing below.
            ctx.R0 = Loads.Halfword((ctx.R5 + 12u), 0x81A881A8u);
            ctx.R0 = ctx.R0 + ctx.R6;
            Memory.Write16(ctx.R5 + 12u, (ushort)(ctx.R0));
            ctx.R2 = ctx.R7 + ctx.R6;
            // Shifting left by 16 moves bit 15 of the stored halfword into the sign bit, so the GT
            // test reads the stored value as signed. Zero or negative is then replaced by 1: for
            // example, old 3 plus R6 = −5 stores −2, which becomes 1.
            ctx.R0 = ctx.R0 << 16;
            var cfvar14 = ctx.R0;
            var cfvar15 = 0u;
            var cfvar16 = cfvar14 - cfvar15;
                ctx.N = unchecked((int)(cfvar16)) < 0;
                ctx.Z = cfvar16 == 0u;
            ctx.V = unchecked((int)((cfvar14 ^ cfvar15) & (cfvar14 ^ cfvar16))) < 0;
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0x70;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R0 = 1u;
            // Overwrites the non-positive result with 1.
            Memory.Write16(ctx.R5 + 12u, (ushort)(ctx.R0));
        L0x70:
            Scheduler.Cycles += 0 + 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R4 = 12u;
            // Reloads the value as signed and caps it at 999. The LE branch skips the store for
            // values up to 999, so the field ends in 1..999.
            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R4, 0x42884288u);
            ctx.R1 = 999u;
            var cfvar17 = ctx.R0;
            var cfvar18 = ctx.R1;
            var cfvar19 = cfvar17 - cfvar18;
                ctx.N = unchecked((int)(cfvar19)) < 0;
                ctx.Z = cfvar19 == 0u;
            ctx.V = unchecked((int)((cfvar17 ^ cfvar18) & (cfvar17 ^ cfvar19))) < 0;
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0x9c;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            // Stores the cap 999, which is still held in R1.
            Memory.Write16(ctx.R5 + 12u, (ushort)(ctx.R1));
        L0x9c:
            Scheduler.Cycles += 0 + 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = 12u;
            // Compares the clamped value with the old one. When nothing changed, for example an
            // old 999 with a positive R6, one message is shown whose pointer is read from
            // 0x080FD644, and the method exits.
            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 0xD10BD10Bu);
            var cfvar20 = ctx.R7;
            var cfvar21 = ctx.R0;
            var cfvar22 = cfvar20 - cfvar21;
                ctx.N = unchecked((int)(cfvar22)) < 0;
                ctx.Z = cfvar22 == 0u;
                ctx.C = cfvar20 >= cfvar21;
            ctx.V = unchecked((int)((cfvar20 ^ cfvar21) & (cfvar20 ^ cfvar22))) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0xc4;
            }
            Scheduler.Cycles += 0 + 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 0x080FD644u;
            ctx.R2 = Loads.Word(ctx.R0, 0x46414641u);
            ctx.R0 = ctx.R9;
            ctx.R1 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804889Du;
            // Called with R0 and R1 as passed in and R2 as the message pointer; on return, control
            // goes straight to the epilogue.
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804889Cu))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L0x164;
        L0xc4:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R2 − R7 equals R6, the intended change before clamping. Signed compares sort it into
            // buckets: above 8 gives 0, 5..8 gives 1, 3..4 gives 2, and 2 or less gives 3.
            ctx.R0 = ctx.R2 - ctx.R7;
            ctx.R2 = 0u;
            var cfvar23 = ctx.R0;
            var cfvar24 = 8u;
            var cfvar25 = cfvar23 - cfvar24;
                ctx.N = unchecked((int)(cfvar25)) < 0;
                ctx.Z = cfvar25 == 0u;
            ctx.V = unchecked((int)((cfvar23 ^ cfvar24) & (cfvar23 ^ cfvar25))) < 0;
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0xec;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R2 = 1u;
            var cfvar26 = ctx.R0;
            var cfvar27 = 4u;
            var cfvar28 = cfvar26 - cfvar27;
                ctx.N = unchecked((int)(cfvar28)) < 0;
                ctx.Z = cfvar28 == 0u;
            ctx.V = unchecked((int)((cfvar26 ^ cfvar27) & (cfvar26 ^ cfvar28))) < 0;
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0xec;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Reaching this point means R0 ≤ 4. The LE branch keeps 3 for values up to 2, and only
            // 3 or 4 falls through to 2.
            ctx.R2 = 3u;
            var cfvar29 = ctx.R0;
            var cfvar30 = 2u;
            var cfvar31 = cfvar29 - cfvar30;
                ctx.N = unchecked((int)(cfvar31)) < 0;
                ctx.Z = cfvar31 == 0u;
            ctx.V = unchecked((int)((cfvar29 ^ cfvar30) & (cfvar29 ^ cfvar31))) < 0;
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0xec;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R2 = 2u;
        L0xec:
            Scheduler.Cycles += 0 + 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R4 = 12u;
            // Applies the same bucketing to the change actually stored after clamping, with the
            // result in R4. For example, old 995 with R6 = 6 gives R2 = 1 from 6, but the stored
            // 999 − 995 = 4 gives R4 = 2.
            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R4, 0x24002400u);
            ctx.R0 = ctx.R0 - ctx.R7;
            ctx.R4 = 0u;
            var cfvar32 = ctx.R0;
            var cfvar33 = 8u;
            var cfvar34 = cfvar32 - cfvar33;
                ctx.N = unchecked((int)(cfvar34)) < 0;
                ctx.Z = cfvar34 == 0u;
            ctx.V = unchecked((int)((cfvar32 ^ cfvar33) & (cfvar32 ^ cfvar34))) < 0;
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0x114;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R4 = 1u;
            var cfvar35 = ctx.R0;
            var cfvar36 = 4u;
            var cfvar37 = cfvar35 - cfvar36;
                ctx.N = unchecked((int)(cfvar37)) < 0;
                ctx.Z = cfvar37 == 0u;
            ctx.V = unchecked((int)((cfvar35 ^ cfvar36) & (cfvar35 ^ cfvar37))) < 0;
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0x114;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R4 = 3u;
            var cfvar38 = ctx.R0;
            var cfvar39 = 2u;
            var cfvar40 = cfvar38 - cfvar39;
                ctx.N = unchecked((int)(cfvar40)) < 0;
                ctx.Z = cfvar40 == 0u;
            ctx.V = unchecked((int)((cfvar38 ^ cfvar39) & (cfvar38 ^ cfvar40))) < 0;
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0x114;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R4 = 2u;
        L0x114:
            Scheduler.Cycles += 0 + 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
            // The bucket in R2 indexes a table of four word pointers at 0x080FD648. Bucket 1 reads
            // 0x080FD64C, and the pointer read becomes the first message.
            ctx.R1 = 0x080FD648u;
            ctx.R0 = ctx.R2 << 2;
            var cfvar41 = ctx.R0;
            var cfvar42 = ctx.R1;
            var cfvar43 = cfvar41 + cfvar42;
                ctx.N = unchecked((int)(cfvar43)) < 0;
                ctx.Z = cfvar43 == 0u;
                ctx.C = cfvar43 < cfvar41;
            ctx.V = unchecked((int)((cfvar41 ^ cfvar43) & (cfvar42 ^ cfvar43))) < 0;
            ctx.R0 = cfvar43;
            ctx.R2 = Loads.Word(ctx.R0, 0x46414641u);
            ctx.R0 = ctx.R9;
            ctx.R1 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080488E9u;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080488E8u))
            {
                return;
            }
            Scheduler.Cycles += 0 + 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
            // The clamped-change bucket in R4, which survives the previous call because R4 is
            // callee-saved, indexes a second four-word pointer table at 0x080FD6E8 for a second
            // message.
            ctx.R1 = 0x080FD6E8u;
            ctx.R0 = ctx.R4 << 2;
            var cfvar44 = ctx.R0;
            var cfvar45 = ctx.R1;
            var cfvar46 = cfvar44 + cfvar45;
                ctx.N = unchecked((int)(cfvar46)) < 0;
                ctx.Z = cfvar46 == 0u;
                ctx.C = cfvar46 < cfvar44;
            ctx.V = unchecked((int)((cfvar44 ^ cfvar46) & (cfvar45 ^ cfvar46))) < 0;
            ctx.R0 = cfvar46;
            ctx.R2 = Loads.Word(ctx.R0, 0x46414641u);
            ctx.R0 = ctx.R9;
            ctx.R1 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080488F9u;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080488F8u))
            {
                return;
            }
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // LoadIQSkills receives the incoming R1, kept in R8, as its only argument, after the
            // stat value has been updated.
            ctx.R0 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080488FFu;
            Funcs.LoadIQSkills(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080488FEu))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // DisplayMsgIfNewIqSkillLearned gets the record pointer in R0 and the pre-update value
            // in R1, copied with an ADDS of zero that also sets the flags.
            ctx.R0 = ctx.R5;
            var cfvar47 = ctx.R7;
            var cfvar48 = 0u;
            var cfvar49 = cfvar47 + cfvar48;
                ctx.N = unchecked((int)(cfvar49)) < 0;
                ctx.Z = cfvar49 == 0u;
                ctx.C = cfvar49 < cfvar47;
            ctx.V = unchecked((int)((cfvar47 ^ cfvar49) & (cfvar48 ^ cfvar49))) < 0;
            ctx.R1 = cfvar49;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048907u;
            Funcs.DisplayMsgIfNewIqSkillLearned(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048906u))
            {
                return;
            }
        L0x164:
            Scheduler.Cycles += 0 + 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // Epilogue shared by every path: it drops the argument slot, pops the saved R8 and R9
            // through R3 and R4 and moves them back, then pops R4–R7.
            ctx.R13 = ctx.R13 + 4u;
            uint origSp6 = ctx.R13;
            uint sp6 = ctx.R13;
            ctx.R3 = Memory.Read32(sp6, 0x46A146A1u);
            ctx.R4 = Memory.Read32(sp6 + 4, 0x46A146A1u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp6, 2);
            ctx.R13 = ctx.R13 + 8u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint origSp7 = ctx.R13;
            uint sp7 = ctx.R13;
            ctx.R4 = Memory.Read32(sp7, 0x47004700u);
            ctx.R5 = Memory.Read32(sp7 + 4, 0x47004700u);
            ctx.R6 = Memory.Read32(sp7 + 8, 0x47004700u);
            ctx.R7 = Memory.Read32(sp7 + 12, 0x47004700u);
            // SequentialSaving is subtracted for each multi-word pop, mirroring the pushes in the
            // prologue.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp7, 4);
            ctx.R13 = ctx.R13 + 16u;
            uint origSp8 = ctx.R13;
            uint sp8 = ctx.R13;
            // The saved LR is popped into R0, not R14, so R0 holds that address when the method
            // returns.
            ctx.R0 = Memory.Read32(sp8, 0xD648D648u);
            ctx.R13 = ctx.R13 + 4u;
            var cfvar50 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(cfvar50, (cfvar50 & 1) != 0);
            // A target equal to ip is an ordinary return. A different target inside
            // 0x080487E2–0x0804891C, the span holding this method's own resume addresses, raises
            // JumpError. Any other target is dispatched through Recomp.IndirectJump, after which
            // the method returns.
            if ((cfvar50 & ~1u) != ip)
            {
                if ((((cfvar50 & ~1u) >= 0x080487E2) && ((cfvar50 & ~1u) < 0x0804891C)))
                {
                    throw Recomp.JumpError("HandleGummiItemAction", 0x08048912u, cfvar50);
                }
                else
                {
                    Recomp.IndirectJump(ctx, cfvar50);
                    return;
                }
            }
            return;
        }

        /// <summary>
        /// Passes R0 and R1 through unchanged and sets R2 = 3 before calling RaiseAtkStatTarget.
        /// Only LR is saved, because no callee-saved register is used.
        /// </summary>
        public static void ProteinItemAction(RecompContext ctx)
        {
            uint ip = ctx.R14 & ~1u;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint origSp9 = ctx.R13;
            uint sp9 = ctx.R13;
            sp9 -= 4u;
            Memory.Write32(sp9 + 0, ctx.R14);
            ctx.R13 = ctx.R13 - 4u;
            ctx.R2 = 3u;
            uint cfvar51;
            // R2 is set to 3 twice, the second time with the N and Z update of a MOVS; either way
            // R2 = 3 at the call.
            cfvar51 = 3u;
            ctx.N = unchecked((int)(cfvar51)) < 0;
            ctx.Z = cfvar51 == 0u;
            ctx.R2 = cfvar51;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048925u;
            Funcs.RaiseAtkStatTarget(ctx);
            // If unwinding cannot resume after this call, the method returns before its saved LR
            // is popped.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048924u))
            {
                return;
            }
            Scheduler.Cycles += 0 + 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint origSp10 = ctx.R13;
            uint sp10 = ctx.R13;
            // Pops the saved LR into R0 and returns through it. A target other than ip inside
            // 0x0804891E–0x08048928 raises JumpError.
            ctx.R0 = Memory.Read32(sp10, 0xB500B500u);
            ctx.R13 = ctx.R13 + 4u;
            var cfvar52 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(cfvar52, (cfvar52 & 1) != 0);
            if ((cfvar52 & ~1u) != ip)
            {
                if ((((cfvar52 & ~1u) >= 0x0804891E) && ((cfvar52 & ~1u) < 0x08048928)))
                {
                    throw Recomp.JumpError("ProteinItemAction", 0x08048926u, cfvar52);
                }
                else
                {
                    Recomp.IndirectJump(ctx, cfvar52);
                    return;
                }
            }
            return;
        }

        /// <summary>
        /// Has the same shape as ProteinItemAction but calls RaiseSpAtkStatTarget, with resume
        /// address 0x08048930 and jump-error range 0x0804892A–0x08048934.
        /// </summary>
        public static void CalciumItemAction(RecompContext ctx)
        {
            uint ip = ctx.R14 & ~1u;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint origSp11 = ctx.R13;
            uint sp11 = ctx.R13;
            sp11 -= 4u;
            Memory.Write32(sp11 + 0, ctx.R14);
            ctx.R13 = ctx.R13 - 4u;
            ctx.R2 = 3u;
            uint cfvar53;
            cfvar53 = 3u;
            ctx.N = unchecked((int)(cfvar53)) < 0;
            ctx.Z = cfvar53 == 0u;
            ctx.R2 = cfvar53;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048931u;
            Funcs.RaiseSpAtkStatTarget(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048930u))
            {
                return;
            }
            Scheduler.Cycles += 0 + 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint origSp12 = ctx.R13;
            uint sp12 = ctx.R13;
            ctx.R0 = Memory.Read32(sp12, 0xB500B500u);
            ctx.R13 = ctx.R13 + 4u;
            var cfvar54 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(cfvar54, (cfvar54 & 1) != 0);
            if ((cfvar54 & ~1u) != ip)
            {
                if ((((cfvar54 & ~1u) >= 0x0804892A) && ((cfvar54 & ~1u) < 0x08048934)))
                {
                    throw Recomp.JumpError("CalciumItemAction", 0x08048932u, cfvar54);
                }
                else
                {
                    Recomp.IndirectJump(ctx, cfvar54);
                    return;
                }
            }
            return;
        }

        /// <summary>
        /// Has the same shape as ProteinItemAction but calls RaiseDefStatTarget, with resume
        /// address 0x0804893C and jump-error range 0x08048936–0x08048940.
        /// </summary>
        public static void IronItemAction(RecompContext ctx)
        {
            uint ip = ctx.R14 & ~1u;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint origSp13 = ctx.R13;
            uint sp13 = ctx.R13;
            sp13 -= 4u;
            Memory.Write32(sp13 + 0, ctx.R14);
            ctx.R13 = ctx.R13 - 4u;
            ctx.R2 = 3u;
            uint cfvar55;
            cfvar55 = 3u;
            ctx.N = unchecked((int)(cfvar55)) < 0;
            ctx.Z = cfvar55 == 0u;
            ctx.R2 = cfvar55;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804893Du;
            Funcs.RaiseDefStatTarget(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804893Cu))
            {
                return;
            }
            Scheduler.Cycles += 0 + 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint origSp14 = ctx.R13;
            uint sp14 = ctx.R13;
            ctx.R0 = Memory.Read32(sp14, 0xB500B500u);
            ctx.R13 = ctx.R13 + 4u;
            var cfvar56 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(cfvar56, (cfvar56 & 1) != 0);
            if ((cfvar56 & ~1u) != ip)
            {
                if ((((cfvar56 & ~1u) >= 0x08048936) && ((cfvar56 & ~1u) < 0x08048940)))
                {
                    throw Recomp.JumpError("IronItemAction", 0x0804893Eu, cfvar56);
                }
                else
                {
                    Recomp.IndirectJump(ctx, cfvar56);
                    return;
                }
            }
            return;
        }

        /// <summary>
        /// Has the same shape as ProteinItemAction but calls RaiseSpDefStatTarget, with resume
        /// address 0x08048948 and jump-error range 0x08048942–0x0804894C.
        /// </summary>
        public static void ZincItemAction(RecompContext ctx)
        {
            uint ip = ctx.R14 & ~1u;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint origSp15 = ctx.R13;
            uint sp15 = ctx.R13;
            sp15 -= 4u;
            Memory.Write32(sp15 + 0, ctx.R14);
            ctx.R13 = ctx.R13 - 4u;
            ctx.R2 = 3u;
            uint cfvar57;
            cfvar57 = 3u;
            ctx.N = unchecked((int)(cfvar57)) < 0;
            ctx.Z = cfvar57 == 0u;
            ctx.R2 = cfvar57;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048949u;
            Funcs.RaiseSpDefStatTarget(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048948u))
            {
                return;
            }
            Scheduler.Cycles += 0 + 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint origSp16 = ctx.R13;
            uint sp16 = ctx.R13;
            ctx.R0 = Memory.Read32(sp16, 0x47704770u);
            ctx.R13 = ctx.R13 + 4u;
            var cfvar58 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(cfvar58, (cfvar58 & 1) != 0);
            if ((cfvar58 & ~1u) != ip)
            {
                if ((((cfvar58 & ~1u) >= 0x08048942) && ((cfvar58 & ~1u) < 0x0804894C)))
                {
                    throw Recomp.JumpError("ZincItemAction", 0x0804894Au, cfvar58);
                }
                else
                {
                    Recomp.IndirectJump(ctx, cfvar58);
                    return;
                }
            }
            return;
        }

        /// <summary>
        /// Only charges one fetch, services due events and returns to R14. It pushes nothing, so no
        /// stack word is read.
        /// </summary>
        public static void nullsub_94(RecompContext ctx)
        {
            uint ip = ctx.R14 & ~1u;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var cfvar59 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(cfvar59, (cfvar59 & 1) != 0);
            // ip comes from the same R14, so IndirectJump runs only if HandleEvents changed R14.
            if ((cfvar59 & ~1u) != ip)
            {
                Recomp.IndirectJump(ctx, cfvar59);
                return;
            }
            return;
        }
    }
}
