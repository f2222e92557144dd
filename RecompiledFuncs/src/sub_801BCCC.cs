/*
 * Two routines that run guest CPU code against a shared register context, keeping the stack,
 * flags, link value and scheduler cycle count in step with the emulated machine while calling
 * other routines in Funcs. sub_801BCCC gets a value from sub_801A6E8 and, for values 0 to 4, picks
 * one of several call sequences through a table of code addresses read from emulated memory.
 * sub_801BD80 keeps one stack word as a local, may fill it through sub_8013114, and then branches
 * on it, with value 6 leading to a chain of inventory and sound calls. Both end by popping a
 * return address and comparing it with the link value captured on entry, and redirect through
 * Recomp.IndirectJump when the two differ.
 */
using System.Runtime.CompilerServices;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Calls sub_801A6E8 with 1, then uses its result as an index into a word table at
        /// 134331624 to choose a case, then returns through the pushed link value.
        /// </summary>
        public static void sub_801BCCC(RecompContext ctx)
        {
            // The entry link value is kept with bit 0 cleared, so the check at the end ignores
            // that bit on both sides.
            var R14 = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Pending scheduler events are handled once on entry, before any guest work is
            // charged.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // Pushes the link value so the later calls can overwrite R14; the epilogue pops it
            // into R0, not back into R14.
            var tmp4 = ctx.R13;
            AGBModern.Memory.Write32(tmp4 - 4, ctx.R14);
            ctx.R13 = tmp4 - 4;
            // The argument for sub_801A6E8; N and Z are set as a move of an immediate would set
            // them.
            ctx.R0 = 1u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is the resume address 134331604 plus one; every call below follows
            // this pattern of resume address plus one.
            ctx.R14 = 134331605;
            Funcs.sub_801A6E8(ctx);
            // If an unwind is in progress and cannot resume at this point, the rest of the routine
            // is skipped; the same check follows every call in both routines.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331604)) return;

            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Unsigned compare of the returned value with 4, setting all four flags.
            uint cmpLeft = ctx.R0;
            uint cmpRight = 4;
            uint cmpResult = cmpLeft - cmpRight;
            ctx.N = (int)cmpResult < 0;
            ctx.Z = cmpResult == 0;
            ctx.C = cmpLeft >= cmpRight;
            ctx.V = (((cmpLeft ^ cmpRight) & (cmpLeft ^ cmpResult)) >> 31) != 0;
            // C set and Z clear means R0 is above 4 unsigned. For example, 5, or 0xFFFFFFFF from a
            // negative result, skips the table and goes straight to the epilogue.
            if (ctx.C && !ctx.Z)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Scales the index by 4 bytes per entry. For example, R0 = 3 gives 12, so the word
                // read is at 134331624 + 12 = 134331636.
                ctx.R0 <<= 2;
                ctx.R1 = 134331624;
                uint addLeft = ctx.R0;
                uint addRight = ctx.R1;
                uint addResult = addLeft + addRight;
                ctx.N = (int)addResult < 0;
                ctx.Z = addResult == 0;
                ctx.C = addResult < addLeft;
                ctx.V = (((addLeft ^ addResult) & (addRight ^ addResult)) >> 31) != 0;
                ctx.R0 = addResult;
                ctx.R0 = Loads.Word(ctx.R0, 0);
                uint jumpTarget = ctx.R0;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Bit 0 is cleared before matching, so a table word with or without that bit
                // selects the same case.
                switch (jumpTarget & ~1u)
                {
                    // Passes the result of sub_801A8AC on to sub_8090E14, then calls sub_801B748
                    // with 10.
                    case 134331644:
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134331649;
                        Funcs.sub_801A8AC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331648)) return;

                        AGBModern.Scheduler.Cycles += 6 + CPUTiming.ROMFetch(8, 3, 2, 6, 2);
                        // R2 receives the pointer stored at 33796660 and keeps it for the stores
                        // and address sums that follow.
                        ctx.R1 = 33796660;
                        ctx.R2 = Loads.Word(ctx.R1, 1225345289);
                        // The value returned by sub_801A8AC is kept at offset 36 of that block.
                        AGBModern.Memory.Write32(ctx.R2 + 36, ctx.R0);
                        ctx.R1 = 33797216;
                        // The word at 33797216 is the base of a word table indexed by the same
                        // returned value times 4. For example, a value of 2 reads the word at base
                        // + 8, which is then stored at offset 32.
                        ctx.R1 = Loads.Word(ctx.R1, 403249161);
                        ctx.R0 <<= 2;
                        ctx.R1 += ctx.R0;
                        ctx.R0 = Loads.Word(ctx.R1, 1208436743);
                        AGBModern.Memory.Write32(ctx.R2 + 32, ctx.R0);
                        // Arguments for sub_8090E14: R0 is a fixed address, R1 points at offset 32
                        // of the block and R2 at offset 20. Only the R2 sum sets flags.
                        ctx.R0 = 33742504;
                        ctx.R1 = ctx.R2;
                        ctx.R1 += 32;
                        uint baseValue = ctx.R2;
                        uint offset = 20;
                        uint sum = baseValue + offset;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0;
                        ctx.C = sum < baseValue;
                        ctx.V = (((baseValue ^ sum) & (offset ^ sum)) >> 31) != 0;
                        ctx.R2 = sum;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134331679;
                        Funcs.sub_8090E14(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331678)) return;

                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // The argument to sub_801B748 differs per case: 10 here, 11 in the second
                        // case and 6 in the third.
                        ctx.R0 = 10u;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134331685;
                        Funcs.sub_801B748(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331684)) return;

                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // Same steps as the first case, except for the extra arguments to the two
                    // Loads.Word calls and a call to sub_8099690 with 0 before sub_801B748 is
                    // given 11.
                    case 134331700:
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134331705;
                        Funcs.sub_801A8AC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331704)) return;

                        AGBModern.Scheduler.Cycles += 6 + CPUTiming.ROMFetch(8, 3, 2, 6, 2);
                        ctx.R1 = 33796660;
                        ctx.R2 = Loads.Word(ctx.R1, 1225410826);
                        AGBModern.Memory.Write32(ctx.R2 + 36, ctx.R0);
                        ctx.R1 = 33797216;
                        ctx.R1 = Loads.Word(ctx.R1, 403249161);
                        ctx.R0 <<= 2;
                        ctx.R1 += ctx.R0;
                        ctx.R0 = Loads.Word(ctx.R1, 1208502280);
                        AGBModern.Memory.Write32(ctx.R2 + 32, ctx.R0);
                        ctx.R0 = 33742504;
                        ctx.R1 = ctx.R2;
                        ctx.R1 += 32;
                        uint baseValue = ctx.R2;
                        uint offset = 20;
                        uint sum = baseValue + offset;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0;
                        ctx.C = sum < baseValue;
                        ctx.V = (((baseValue ^ sum) & (offset ^ sum)) >> 31) != 0;
                        ctx.R2 = sum;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134331735;
                        Funcs.sub_8090E14(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331734)) return;

                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 0u;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134331741;
                        Funcs.sub_8099690(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331740)) return;

                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 11u;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134331747;
                        Funcs.sub_801B748(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331746)) return;

                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // Stores nothing: calls sub_801A928, then sub_801B748 with 6.
                    case 134331760:
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134331765;
                        Funcs.sub_801A928(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331764)) return;

                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 6u;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134331771;
                        Funcs.sub_801B748(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331770)) return;
                        break;
                    }
                    // This target is the resume point after the last call of the case above, so a
                    // table entry pointing here does nothing more and falls through to the
                    // epilogue.
                    case 134331770:
                        break;
                    default:
                        // Any other table word throws, reporting the routine name, the dispatch
                        // address and the target found.
                        throw Recomp.SwitchError("sub_801BCCC", 134331616, jumpTarget);
                }
            }

            // Popping the pushed word into R0 returns R13 to its value on entry.
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var tmp5 = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(tmp5, 0);
            ctx.R13 = tmp5 + 4;
            uint returnAddress = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1) != 0);
            // A popped address equal to the entry link value is a plain return to the caller.
            if ((returnAddress & ~1u) != R14)
            {
                // Unsigned subtraction makes this a single range test: masked addresses from
                // 134331598 up to 134331773 throw. For example, 134331700 gives 102, which is
                // below 176. Addresses below the start wrap to large values and go on to
                // IndirectJump.
                if ((returnAddress & ~1u) - 134331598u < 176u)
                    throw Recomp.JumpError("sub_801BCCC", 134331772, returnAddress);
                // Any other address continues at that address through IndirectJump.
                Recomp.IndirectJump(ctx, returnAddress);
            }
        }

        /// <summary>
        /// Calls sub_801A6E8 with 0, may fill a stack local through sub_8013114, then dispatches on
        /// that local. Value 6 runs the inventory chain, 7, 8 and 1 each run a shorter call
        /// sequence, and other values do nothing.
        /// </summary>
        public static void sub_801BD80(RecompContext ctx)
        {
            var R14 = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // Pushes R4 at the lower address and R14 above it. SequentialSaving takes off the
            // cycles saved by storing the two words back to back.
            var sp = ctx.R13;
            var tmp1 = sp - 8;
            AGBModern.Memory.Write32(tmp1 + 0, ctx.R4);
            AGBModern.Memory.Write32(tmp1 + 4, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp1, 2);
            ctx.R13 = sp - 8;
            // Reserves one more word at the new stack top and zeroes it. This local is read twice
            // below, at offset 0 of R13.
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = 0u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            AGBModern.Memory.Write32(ctx.R13, ctx.R0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134331789;
            Funcs.sub_801A6E8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331788)) return;

            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // R4 holds the address 33796660, and the word there is read again after the next call.
            // R4's caller value was saved on entry and is restored at the end.
            ctx.R4 = 33796660;
            // Passes offset 40 of the block held at 33796660 to sub_8012FD8.
            ctx.R0 = Loads.Word(ctx.R4, 4160223223);
            uint tmp_0_bd88 = ctx.R0;
            uint tmp_1_bd88 = 40;
            uint tmp_2_bd88 = tmp_0_bd88 + tmp_1_bd88;
            ctx.N = (int)tmp_2_bd88 < 0;
            ctx.Z = tmp_2_bd88 == 0;
            ctx.C = tmp_2_bd88 < tmp_0_bd88;
            ctx.V = (((tmp_0_bd88 ^ tmp_2_bd88) & (tmp_1_bd88 ^ tmp_2_bd88)) >> 31) != 0;
            ctx.R0 = tmp_2_bd88;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134331799;
            Funcs.sub_8012FD8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331798)) return;

            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result. For example, 0x100
            // becomes 0, sets Z and enters the else block.
            ctx.R0 <<= 24;
            ctx.Z = ctx.R0 == 0;
            // A nonzero low byte skips the block, so sub_8013114 is not called and the local is
            // left as it stands.
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4, 1181304425);
                uint tmp_7_bd94 = ctx.R0;
                uint tmp_8_bd94 = 40;
                uint tmp_9_bd94 = tmp_7_bd94 + tmp_8_bd94;
                ctx.N = (int)tmp_9_bd94 < 0;
                ctx.Z = tmp_9_bd94 == 0;
                ctx.C = tmp_9_bd94 < tmp_7_bd94;
                ctx.V = (((tmp_7_bd94 ^ tmp_9_bd94) & (tmp_8_bd94 ^ tmp_9_bd94)) >> 31) != 0;
                ctx.R0 = tmp_9_bd94;
                // R1 gets the address of the local, so sub_8013114 can write its result there.
                ctx.R1 = ctx.R13;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134331815;
                Funcs.sub_8013114(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331814)) return;

                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Compares the local with 1; only Z is updated here.
                ctx.R1 = Loads.Word(ctx.R13, 3489845250);
                ctx.Z = ctx.R1 - 1 == 0;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // When the local isn't 1, its value is also written to offset 200 of the block
                    // at 33796660. For example, 6 is stored there and then takes the inventory
                    // path below.
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R4, 1610702849);
                    ctx.R0 += 200;
                    AGBModern.Memory.Write32(ctx.R0, ctx.R1);
                }
            }

            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Reloads the local; a value equal to 6 selects the first path.
            ctx.R0 = Loads.Word(ctx.R13, 3490500620);
            ctx.Z = ctx.R0 - 6 == 0;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                // Reloads R4 with the same address before the chain of calls that follows.
                ctx.R4 = 33796660;
                ctx.R0 = Loads.Word(ctx.R4, 4034261109);
                uint tmp_20_bd80 = ctx.R0;
                uint tmp_21_bd80 = 32;
                uint tmp_22_bd80 = tmp_20_bd80 + tmp_21_bd80;
                ctx.N = (int)tmp_22_bd80 < 0;
                ctx.Z = tmp_22_bd80 == 0;
                ctx.C = tmp_22_bd80 < tmp_20_bd80;
                ctx.V = (((tmp_20_bd80 ^ tmp_22_bd80) & (tmp_21_bd80 ^ tmp_22_bd80)) >> 31) != 0;
                ctx.R0 = tmp_22_bd80;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134331869;
                // MoveToStorage receives offset 32 of the block.
                Funcs.MoveToStorage(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331868)) return;

                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                // ShiftItemsDownFrom receives the word stored at offset 36 of the block, the same
                // field sub_801BCCC writes, rather than its address.
                ctx.R0 = Loads.Word(ctx.R4, 4034261109);
                ctx.R0 = Loads.Word(ctx.R0 + 36, 4195023370);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134331877;
                Funcs.ShiftItemsDownFrom(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331876)) return;

                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // AddItemToInventory receives offset 16 of the block; FillInventoryGaps then runs
                // with whatever R0 that call leaves.
                ctx.R0 = Loads.Word(ctx.R4, 4034261109);
                uint tmp_24_bd94 = ctx.R0;
                uint tmp_25_bd94 = 16;
                uint tmp_26_bd94 = tmp_24_bd94 + tmp_25_bd94;
                ctx.N = (int)tmp_26_bd94 < 0;
                ctx.Z = tmp_26_bd94 == 0;
                ctx.C = tmp_26_bd94 < tmp_24_bd94;
                ctx.V = (((tmp_24_bd94 ^ tmp_26_bd94) & (tmp_25_bd94 ^ tmp_26_bd94)) >> 31) != 0;
                ctx.R0 = tmp_26_bd94;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134331885;
                Funcs.AddItemToInventory(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331884)) return;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134331889;
                Funcs.FillInventoryGaps(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331888)) return;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The value handed to PlaySound.
                ctx.R0 = 203u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134331895;
                Funcs.PlaySound(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331894)) return;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134331901;
                Funcs.sub_8099690(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331900)) return;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134331905;
                Funcs.sub_801A928(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331904)) return;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // After sub_8099690 with 0 and sub_801A928, this path ends with sub_801B748 given
                // 14.
                ctx.R0 = 14u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134331911;
                Funcs.sub_801B748(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331910)) return;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Signed compare with 6; C is not updated because nothing below reads it.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp_25_bd40 = ctx.R0;
                uint tmp_26_bd40 = 6;
                uint tmp_24_bd40 = tmp_25_bd40 - tmp_26_bd40;
                ctx.N = (int)tmp_24_bd40 < 0;
                ctx.Z = tmp_24_bd40 == 0;
                ctx.V = (((tmp_25_bd40 ^ tmp_26_bd40) & (tmp_25_bd40 ^ tmp_24_bd40)) >> 31) != 0;
                // Z clear and N equal to V means R0 is greater than 6 as a signed value. For
                // example, 7 gives 1 with N and V both clear, so the branch is taken, while
                // 0xFFFFFFFF gives -7 with N set and goes to the else path.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint tmp_28_bd44 = ctx.R0;
                    uint tmp_29_bd44 = 7;
                    uint tmp_27_bd44 = tmp_28_bd44 - tmp_29_bd44;
                    ctx.Z = tmp_27_bd44 == 0;
                    ctx.C = tmp_28_bd44 >= tmp_29_bd44;
                    ctx.V = (((tmp_28_bd44 ^ tmp_29_bd44) & (tmp_28_bd44 ^ tmp_27_bd44)) >> 31) != 0;
                    // A value of exactly 7 calls sub_801B748 with 12.
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 12u;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134331923;
                        Funcs.sub_801B748(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331922)) return;

                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint tmp_33_bd46 = ctx.R0;
                        uint tmp_34_bd46 = 8;
                        uint tmp_35_bd46 = tmp_33_bd46 - tmp_34_bd46;
                        ctx.N = (int)tmp_35_bd46 < 0;
                        ctx.Z = tmp_35_bd46 == 0;
                        ctx.C = tmp_33_bd46 >= tmp_34_bd46;
                        ctx.V = (((tmp_33_bd46 ^ tmp_34_bd46) & (tmp_33_bd46 ^ tmp_35_bd46)) >> 31) != 0;
                        // A value of exactly 8 calls sub_8099690 with 0, then sub_801B748 with 11.
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 0u;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134331931;
                            Funcs.sub_8099690(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331930)) return;

                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 11u;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134331937;
                            Funcs.sub_801B748(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331936)) return;

                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // Values above 8 make no call.
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                else
                {
                    // Values below 6, including negative ones, reach here; only a value of 1 does
                    // anything.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint tmp_43_bd50 = ctx.R0;
                    uint tmp_44_bd50 = 1;
                    uint tmp_42_bd50 = tmp_43_bd50 - tmp_44_bd50;
                    ctx.N = (int)tmp_42_bd50 < 0;
                    ctx.Z = tmp_42_bd50 == 0;
                    ctx.C = tmp_43_bd50 >= tmp_44_bd50;
                    ctx.V = (((tmp_43_bd50 ^ tmp_44_bd50) & (tmp_43_bd50 ^ tmp_42_bd50)) >> 31) != 0;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // A value of 1 calls sub_801B748 with 9.
                        ctx.R0 = 9u;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134331945;
                        Funcs.sub_801B748(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331944)) return;
                    }
                    else
                    {
                        // Any other value below 6 makes no call.
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }

            // Drops the local first, then pops R4 and the return address, in the reverse order of
            // the pushes on entry.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 4;
            var tmp18 = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(tmp18, 1191200512);
            ctx.R13 = tmp18 + 4;
            var tmp19 = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(tmp19, 3037771024);
            ctx.R13 = tmp19 + 4;
            uint returnAddress = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1) != 0);
            // Same return check as in sub_801BCCC.
            if ((returnAddress & ~1u) != R14)
            {
                // Masked addresses from 134331778 up to 134331951 throw. For example, 134331800
                // gives 22, which is below 174. Anything else that differs from the entry link
                // value goes to IndirectJump.
                if ((returnAddress & ~1u) - 134331778u < 174u)
                    throw Recomp.JumpError("sub_801BD80", 134331950, returnAddress);
                Recomp.IndirectJump(ctx, returnAddress);
            }
        }
    }
}
