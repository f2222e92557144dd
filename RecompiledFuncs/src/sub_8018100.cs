/*
 * Emulates the Thumb routine at 0x08018100 on the register state in ctx. It saves R4 and the
 * return address, reads the pointer word at 33796620 (kept in R4 for every case), loads the state
 * word it points to, and dispatches on that state through a table of branch targets. States above
 * 14 skip straight to the exit at block_13, and the rest call one or more helpers. Some cases
 * share block_7, which calls sub_801AD34 with R0 = 0, or block_11, which makes a list call with
 * two stack arguments. Each path that completes ends at block_13, which drops the scratch area,
 * restores R4 and returns through the saved R14, or jumps indirectly when it differs from the
 * entry return address.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        // Entry 0x08018100 (Thumb | 1).
        public static void sub_8018100(RecompContext ctx)
        {
            // Captured before any call overwrites ctx.R14, because the exit compares the popped
            // return address against it to choose between a plain return and an indirect jump. The
            // Thumb bit is cleared so both sides compare as even addresses.
            uint r14Set = ctx.R14 & ~1u;
            // The entry cost is charged first, and pending scheduler events run before the body
            // once the count reaches NextEvent.
            Scheduler.Cycles += 3 + ROMFetch(3, 2, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint target;
            uint r13;
            uint mem;
            r13 = ctx.R13;
            target = r13 - 8u;
            mem = target;
            Memory.Write32(mem, ctx.R4);
            mem = target + 4u;
            Memory.Write32(mem, ctx.R14);
            // Adjusts the charge for the two-word store that starts at target.
            Scheduler.Cycles -= SequentialSaving(target, 2);
            ctx.R13 = r13 - 8u;
            // Reserves 8 more bytes below the saved registers: block_11 fills [R13] and [R13+4] as
            // stack arguments, and block_13 releases them before popping.
            ctx.R13 = ctx.R13 - 8u;
            ctx.R1 = 33796620u;
            ctx.R0 = Loads.Word(ctx.R1, 470555660u);
            ctx.R0 = Loads.Word(ctx.R0, 672016398u);
            // R4 keeps 33796620 across calls because callees need not preserve R0–R3, so the case
            // blocks reload the structure pointer through R4.
            ctx.R4 = ctx.R1;
            uint stateValue = ctx.R0;
            // Flags of CMP R0, 14. C set with Z clear means unsigned greater than 14, so state 15,
            // or a value that reads as negative when signed, exits at once, while states 0 to 14
            // index the table.
            uint stateDiff = stateValue - 14u;
            ctx.N = (int)stateDiff < 0;
            ctx.Z = stateDiff == 0u;
            ctx.C = stateValue >= 14u;
            ctx.V = (int)((stateValue ^ 14u) & (stateValue ^ stateDiff)) < 0;
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto block_13;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
            // Each table entry is 4 bytes: state 3 gives offset 12, so the entry is read from
            // 134316324 + 12 = 134316336.
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 134316324u;
            uint tableOffset = ctx.R0;
            uint tableBase = ctx.R1;
            uint tableEntry = tableOffset + tableBase;
            ctx.N = (int)tableEntry < 0;
            ctx.Z = tableEntry == 0u;
            ctx.C = tableEntry < tableOffset;
            ctx.V = (int)((tableOffset ^ tableEntry) & (tableBase ^ tableEntry)) < 0;
            ctx.R0 = tableEntry;
            ctx.R0 = Loads.Word(ctx.R0, 2987176460u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // The loaded word is treated as a Thumb target, so its low bit is cleared before
            // matching. The last case leads straight to the exit, and any word not listed throws
            // SwitchError.
            switch (ctx.R0 & ~1u)
            {
                case 134316384u: goto label134316384;
                case 134316402u: goto label134316402;
                case 134316416u: goto label134316416;
                case 134316424u: goto label134316424;
                case 134316456u: goto label134316456;
                case 134316466u: goto label134316466;
                case 134316480u: goto label134316480;
                case 134316494u: goto label134316494;
                case 134316604u: goto label134316604;
                case 134316656u: goto label134316656;
                case 134316664u: goto block_13;
                default: throw Recomp.SwitchError("sub_8018100", 134316314u, ctx.R0);
            }

        label134316384:
            Scheduler.Cycles += 2 + ROMFetch(5, 0, 2, 0, 2);
            // With base = word at 33796620, this sets R0 = base+112, R1 = base+32, R3 = base+96
            // and R2 = word at base+20; block_11 supplies the stack arguments and makes the call.
            ctx.R2 = Loads.Word(ctx.R4, 812658800u);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 112u;
            ctx.R1 = ctx.R2;
            ctx.R1 = ctx.R1 + 32u;
            ctx.R3 = ctx.R2;
            uint listBase1 = ctx.R3;
            uint listAddr1 = listBase1 + 96u;
            ctx.C = listAddr1 < listBase1;
            ctx.V = (int)((listBase1 ^ listAddr1) & (96u ^ listAddr1)) < 0;
            ctx.R3 = listAddr1;
            ctx.R2 = Loads.Word(ctx.R2 + 20u, 537075715u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto block_11;
        label134316402:
            Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = 3u;
            ctx.R1 = 3u;
            ctx.R2 = 0u;
            ctx.N = false;
            ctx.Z = false;
            ctx.R3 = 10u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with the Thumb bit set, and TryResumeAt gets the same
            // address with that bit cleared (134316415 against 134316414). If an unwind is
            // underway and cannot resume here, the method returns at once and skips its epilogue.
            ctx.R14 = 134316415u;
            Funcs.sub_801A5D8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134316414u)) return;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto block_13;
        label134316416:
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = false;
            ctx.R0 = 1u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134316423u;
            Funcs.sub_801A8D0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134316422u)) return;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto block_13;
        label134316424:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134316429u;
            Funcs.sub_801A9E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134316428u)) return;
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134316433u;
            Funcs.BuildKangaskhanStorage2StoreMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134316432u)) return;
            Scheduler.Cycles += 3 + ROMFetch(6, 1, 2, 1, 2);
            ctx.R0 = 33796620u;
            ctx.R2 = Loads.Word(ctx.R0, 812658800u);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 112u;
            ctx.R1 = ctx.R2;
            ctx.R1 = ctx.R1 + 32u;
            ctx.R3 = ctx.R2;
            uint listBase2 = ctx.R3;
            uint listAddr2 = listBase2 + 96u;
            ctx.C = listAddr2 < listBase2;
            ctx.V = (int)((listBase2 ^ listAddr2) & (96u ^ listAddr2)) < 0;
            ctx.R3 = listAddr2;
            ctx.R2 = Loads.Word(ctx.R2 + 24u, 2987176460u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto block_11;
        label134316456:
            Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            // R0 = (word at 33796620) + 8 is passed to InitItemDescriptionWindow; the flags are
            // those of the ADD and are not read before the call.
            ctx.R0 = Loads.Word(ctx.R4, 4026789891u);
            uint descBase1 = ctx.R0;
            uint descAddr1 = descBase1 + 8u;
            ctx.N = (int)descAddr1 < 0;
            ctx.Z = descAddr1 == 0u;
            ctx.C = descAddr1 < descBase1;
            ctx.V = (int)((descBase1 ^ descAddr1) & (8u ^ descAddr1)) < 0;
            ctx.R0 = descAddr1;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134316465u;
            Funcs.InitItemDescriptionWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134316464u)) return;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto block_13;
        label134316466:
            Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = 1u;
            ctx.R1 = 3u;
            ctx.R2 = 0u;
            ctx.N = false;
            ctx.Z = false;
            ctx.R3 = 10u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134316479u;
            Funcs.sub_801C8C4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134316478u)) return;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // Joins block_7, which the next case reaches by falling through after sub_801CB5C
            // returns.
            goto block_7;
        label134316480:
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = false;
            ctx.R0 = 1u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134316487u;
            Funcs.sub_801CB5C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134316486u)) return;
        // Shared tail for two cases: sub_801AD34 with R0 = 0, then the exit.
        block_7:
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = true;
            ctx.R0 = 0u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134316493u;
            Funcs.sub_801AD34(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134316492u)) return;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto block_13;
        label134316494:
            Scheduler.Cycles += 5 + ROMFetch(7, 3, 4, 3, 2);
            // base = word at 33796620; 2 is written to base+208 and 1 to base+200.
            ctx.R2 = Loads.Word(ctx.R4, 835727824u);
            ctx.R1 = ctx.R2;
            ctx.R1 = ctx.R1 + 208u;
            ctx.R0 = 2u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = ctx.R1 - 8u;
            ctx.R0 = 1u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = 33797216u;
            // R3 becomes the address of a halfword element: (word at 33797216) + 80 + 2 × (byte at
            // base+10). For example, byte 5 gives offset 80 + 10 = 90.
            ctx.R1 = Loads.Word(ctx.R0, 4194368u);
            ctx.R0 = Memory.Read8(ctx.R2 + 10u, 827339088u);
            ctx.R0 = ctx.R0 << 1;
            ctx.R1 = ctx.R1 + 80u;
            ctx.R3 = ctx.R1 + ctx.R0;
            ctx.R0 = Loads.Halfword(ctx.R3, 3641039109u);
            uint itemCount = ctx.R0;
            // Clamps the halfword to 99 before it is stored at base+204. A value of 120 falls
            // through below and stores 99, while 99 or 50 branches to block_9, which reloads the
            // halfword and stores it unchanged.
            ctx.Z = itemCount == 99u;
            ctx.C = itemCount >= 99u;
            if (!ctx.C || ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto block_9;
            }
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R1 = ctx.R2;
            ctx.R1 = ctx.R1 + 204u;
            ctx.R0 = 99u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto block_10;
        block_9:
            Scheduler.Cycles += 1 + ROMFetch(2, 0, 0, 0, 1);
            ctx.R1 = ctx.R2;
            ctx.R1 = ctx.R1 + 204u;
            ctx.R0 = Loads.Halfword(ctx.R3, 1747085346u);
        block_10:
            Scheduler.Cycles += 2 + ROMFetch(12, 5, 6, 2, 1);
            Memory.Write32(ctx.R1, ctx.R0);
            // The base is reloaded from 33796620 before the remaining stores.
            ctx.R2 = Loads.Word(ctx.R4, 834941380u);
            ctx.R1 = ctx.R2;
            ctx.R1 = ctx.R1 + 196u;
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 204u;
            ctx.R0 = Loads.Word(ctx.R0, 823144720u);
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = ctx.R1 + 16u;
            ctx.R0 = 1u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = ctx.R1 + 4u;
            // 132 << 1 = 264, so base+216 receives the address base+264. Then base+220 gets 40 and
            // base+224 gets 18, after base+212 got 1 above.
            ctx.R3 = 132u;
            ctx.R3 = ctx.R3 << 1;
            ctx.R0 = ctx.R2 + ctx.R3;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = ctx.R1 + 4u;
            ctx.R0 = 40u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = ctx.R1 + 4u;
            ctx.R0 = 18u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = ctx.R2;
            uint promptBase = ctx.R0;
            // R0 = base+192, just below the fields written above, is passed to sub_8013AA0.
            // sub_8018280 then runs its own call sequence on the same structure.
            uint promptAddr = promptBase + 192u;
            ctx.N = (int)promptAddr < 0;
            ctx.Z = promptAddr == 0u;
            ctx.C = promptAddr < promptBase;
            ctx.V = (int)((promptBase ^ promptAddr) & (192u ^ promptAddr)) < 0;
            ctx.R0 = promptAddr;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134316599u;
            Funcs.sub_8013AA0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134316598u)) return;
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134316603u;
            Funcs.sub_8018280(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134316602u)) return;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto block_13;
        label134316604:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            // Runs sub_801CCD8, sub_801AD34 with R0 = 0 and BuildKangaskhanStorage2TakeMenu. It
            // then builds the list call with R2 = word at base+28 and falls into block_11.
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134316609u;
            Funcs.sub_801CCD8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134316608u)) return;
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = true;
            ctx.R0 = 0u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134316615u;
            Funcs.sub_801AD34(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134316614u)) return;
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134316619u;
            Funcs.BuildKangaskhanStorage2TakeMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134316618u)) return;
            Scheduler.Cycles += 3 + ROMFetch(6, 1, 1, 1, 2);
            ctx.R0 = 33796620u;
            ctx.R2 = Loads.Word(ctx.R0, 812658800u);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 112u;
            ctx.R1 = ctx.R2;
            ctx.R1 = ctx.R1 + 32u;
            ctx.R3 = ctx.R2;
            uint listBase3 = ctx.R3;
            uint listAddr3 = listBase3 + 96u;
            ctx.C = listAddr3 < listBase3;
            ctx.V = (int)((listBase3 ^ listAddr3) & (96u ^ listAddr3)) < 0;
            ctx.R3 = listAddr3;
            ctx.R2 = Loads.Word(ctx.R2 + 28u, 570565122u);
        block_11:
            Scheduler.Cycles += ROMFetch(2, 2, 2, 0, 0);
            // Stores the word chosen by the case as the first stack argument and 2 as the second.
            // R0, R1 and R3 come from the case that led here, and R2 is cleared for the call to
            // sub_8012D60.
            Memory.Write32(ctx.R13, ctx.R2);
            ctx.R2 = 2u;
            Memory.Write32(ctx.R13 + 4u, ctx.R2);
            ctx.N = false;
            ctx.Z = true;
            ctx.R2 = 0u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134316649u;
            Funcs.sub_8012D60(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134316648u)) return;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto block_13;
        label134316656:
            Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            // Same as the earlier description-window case, but this one falls through into
            // block_13 instead of jumping.
            ctx.R0 = Loads.Word(ctx.R4, 4026789891u);
            uint descBase2 = ctx.R0;
            uint descAddr2 = descBase2 + 8u;
            ctx.N = (int)descAddr2 < 0;
            ctx.Z = descAddr2 == 0u;
            ctx.C = descAddr2 < descBase2;
            ctx.V = (int)((descBase2 ^ descAddr2) & (8u ^ descAddr2)) < 0;
            ctx.R0 = descAddr2;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134316665u;
            Funcs.InitItemDescriptionWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134316664u)) return;
        block_13:
            Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            // Releases the 8-byte argument area, then pops R4 and the saved return address into
            // R0, matching the push order at entry.
            ctx.R13 = ctx.R13 + 8u;
            uint mem_1;
            uint r13_1;
            r13_1 = ctx.R13;
            mem_1 = r13_1;
            ctx.R4 = Memory.Read32(mem_1, 1191200512u);
            ctx.R13 = r13_1 + 4u;
            r13_1 = ctx.R13;
            mem_1 = r13_1;
            ctx.R0 = Memory.Read32(mem_1, 3037771024u);
            ctx.R13 = r13_1 + 4u;
            Scheduler.Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // A target equal to the entry return address means an ordinary return to the calling
            // C# frame; any other target continues through IndirectJump.
            if ((ctx.R0 & ~1u) != r14Set)
            {
                // The unsigned subtraction folds both bounds into one test: targets from 134316290
                // to 134316671 throw JumpError, while a lower target wraps to a large value and
                // goes to IndirectJump.
                if ((ctx.R0 & ~1u) - 134316290u < 382u) // Misaligned jump
                    throw Recomp.JumpError("sub_8018100", 134316670u, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
