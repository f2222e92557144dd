/*
 * Two routines run ARM-style code on the shared register context ctx: registers R0–R14 and the N,
 * Z, C and V flags. Each charges cycle costs to Scheduler.Cycles and services events once the
 * count reaches Scheduler.NextEvent. Each ends by popping a saved link word into R0 and jumping to
 * it. sub_802591C fills a structure reached through a pointer word at a fixed address, then picks
 * the value kept at pointer + 116 from two 8-byte records whose halfword flags are zero.
 * sub_80259F0 acts on the result of FriendList_HandleInput and reads that same pointer word. After
 * every nested call, each routine returns at once if an unwind is in progress and cannot resume at
 * that call's return point.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes its inputs from ctx. R4–R7 are pushed on entry and popped on the normal exit,
            /// so they come back with their entry values.
            /// </summary>
            public static void sub_802591C(LibRecomp.RecompContext ctx)
            {
                // The link value is kept with bit 0 cleared. Bit 0 only selects the instruction
                // set, so the exit compares return addresses with that bit ignored on both sides.
                uint __origReturnAddress = ctx.R14 & 0xFFFFFFFEu;
                // Entry cost is charged first, so events that have come due run before the
                // routine's first memory access.
                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 2, 1, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                // Pushes R4, R5, R6, R7 and R14 as five words, lowest register at the lowest
                // address, which is the order the exit pops them. R13 is lowered only after all
                // five stores. The SequentialSaving amount for five words is then subtracted from
                // the cycle count.
                uint tmp = sp - 20;
                Memory.Write32(tmp + 0, ctx.R4);
                Memory.Write32(tmp + 4, ctx.R5);
                Memory.Write32(tmp + 8, ctx.R6);
                Memory.Write32(tmp + 12, ctx.R7);
                Memory.Write32(tmp + 16, ctx.R14);
                Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(tmp, 5);
                ctx.R13 = sp - 20;
                // R5 holds the fixed address of the pointer word for the whole routine. The
                // pointer is re-read through it after each call, not kept in R0–R3.
                ctx.R5 = 33796788u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 8323199u);
                // 132 << 1 = 264, the offset of the halfword flags that the scans below test. R7
                // keeps this value until the first scan overwrites it.
                ctx.R7 = 132u;
                ctx.R7 <<= 1;
                // Add with flags: C is the unsigned carry (the sum wrapped below the first
                // operand), and V is set when both operands share a sign that the result lacks. N
                // and Z are left as they were.
                uint aluOp1 = ctx.R0;
                uint aluOp2 = ctx.R7;
                uint result = aluOp1 + aluOp2;
                ctx.C = result < aluOp1;
                ctx.V = ((((aluOp1 ^ result) & (aluOp2 ^ result)) & 0x80000000u) != 0);
                ctx.R0 = result;
                // Arguments for MemoryFill16: R0 = pointer + 264, R1 = 0, R2 = 16.
                ctx.R1 = 0u;
                // A constant move sets only N and Z. For 16 both come out false, and C and V keep
                // their values from the add.
                uint mcOperand = 16u;
                ctx.N = ((int)mcOperand) < 0;
                ctx.Z = mcOperand == 0;
                ctx.R2 = mcOperand;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the return point with bit 0 set, as a branch-with-link would.
                // TryResumeAt below uses the same value with bit 0 cleared.
                ctx.R14 = 134371633u;
                Funcs.MemoryFill16(ctx);
                // If an unwind cannot resume here, the method returns at once, skipping the rest
                // of the body and the register restore.
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134371632u)) return;
                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 2, 4, 1, 2);
                // Reloads the pointer. The value 10 written at pointer + 204 is the first word of
                // record 0, because the scans read record values from offset 204 in 8-byte steps.
                ctx.R1 = LibRecomp.Loads.Word(ctx.R5, 851981000u);
                ctx.R2 = ctx.R1;
                ctx.R2 = ctx.R2 + 200;
                ctx.R0 = 135123632u;
                Memory.Write32(ctx.R2, ctx.R0);
                uint aluOp1_5 = ctx.R1;
                uint aluOp2_5 = 204u;
                uint result_5 = aluOp1_5 + aluOp2_5;
                ctx.C = result_5 < aluOp1_5;
                ctx.V = ((((aluOp1_5 ^ result_5) & (aluOp2_5 ^ result_5)) & 0x80000000u) != 0);
                ctx.R1 = result_5;
                uint mcOperand_9 = 10u;
                ctx.N = ((int)mcOperand_9) < 0;
                ctx.Z = mcOperand_9 == 0;
                ctx.R0 = mcOperand_9;
                Memory.Write32(ctx.R1, ctx.R0);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134371653u;
                // Only whether the returned count is zero matters: R0 is tested for zero and then
                // overwritten.
                Funcs.GetNumberOfFilledInventorySlots(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134371652u)) return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint mcOperand_12 = ctx.R0;
                ctx.Z = mcOperand_12 == 0;
                // A non-zero count leaves flag 0 untouched. A zero count sets the halfword at
                // pointer + 264 to 1, and that makes both scans pass over record 0.
                if (!(ctx.Z))
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                    // R7 still holds 264 here, so the write lands on flag 0.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 406853696u);
                    ctx.R1 = ctx.R7;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R1 = 1u;
                    Memory.Write16(ctx.R0, (ushort)(ctx.R1));
                }
                Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(11, 4, 5, 2, 2);
                // R4 takes the pointer. The word at pointer + 208 (record 0's second word) is
                // copied from the word at a fixed address. Record 1 at pointer + 212 gets 4 and 0,
                // and R2's 1 goes to pointer + 220.
                ctx.R4 = LibRecomp.Loads.Word(ctx.R5, 471931937u);
                ctx.R2 = 1u;
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 208;
                ctx.R0 = 135088496u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 822358276u);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 = ctx.R1 + 4;
                ctx.R0 = 4u;
                Memory.Write32(ctx.R1, ctx.R0);
                // R6 = 2 is the record count that bounds both scans.
                ctx.R6 = 2u;
                ctx.R1 = ctx.R1 + 4;
                ctx.R0 = 0u;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 + 220;
                Memory.Write32(ctx.R0, ctx.R2);
                // Scan setup: R3 is the index and R12 keeps the base pointer. R4 walks the flags
                // from base + 264 in 2-byte steps, and R2 walks record values from base + 204 in
                // 8-byte steps.
                ctx.R3 = 0u;
                ctx.R12 = ctx.R4;
                ctx.R4 = ctx.R4 + ctx.R7;
                ctx.R2 = ctx.R12;
                ctx.R2 = ctx.R2 + 204;

                // First scan: if a record with a zero flag already has its value equal to the word
                // at base + 116, the routine exits with that field unchanged. Events are polled on
                // every pass, so a long run cannot hold them off.
                while (true)
                {
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                    ctx.R0 = LibRecomp.Loads.Halfword(ctx.R4, 3506753796u);
                    uint mcOperand_46 = ctx.R0;
                    ctx.Z = mcOperand_46 == 0;
                    if (!(ctx.Z))
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R2, 1870163832u);
                        // R7 is overwritten with the base here. Later code rebuilds 264 from 132
                        // << 1 and does not read R7.
                        ctx.R7 = ctx.R12;
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R7 + 116u, 3492597804u);
                        // Compare of the record value with the base + 116 word. Only Z, set on
                        // equality, decides the branch.
                        uint cmpTmp52 = ctx.R1 - ctx.R0;
                        ctx.N = (cmpTmp52 & 0x80000000u) != 0;
                        ctx.Z = cmpTmp52 == 0;
                        ctx.C = ctx.R1 >= ctx.R0;
                        ctx.V = (((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ cmpTmp52)) & 0x80000000u) != 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_sub_802591C_625;
                        }
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 2;
                    ctx.R2 = ctx.R2 + 8;
                    ctx.R3 = ctx.R3 + 1;
                    // Signed compare of the index with 2, where N == V means index >= 2. Index 1
                    // gives 1 - 2 = 0xFFFFFFFF, with N set and V clear, so the loop continues.
                    // Index 2 gives 0, with N and V both clear, so the loop ends.
                    uint cmpTmp53 = ctx.R3 - ctx.R6;
                    ctx.N = (cmpTmp53 & 0x80000000u) != 0;
                    ctx.V = (((ctx.R3 ^ ctx.R6) & (ctx.R3 ^ cmpTmp53)) & 0x80000000u) != 0;
                    if (ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The index is reset to 0 and compared with 2. 0 - 2 is negative with no overflow,
                // so N != V and control takes the else branch.
                ctx.R3 = 0u;
                uint cmpTmp60 = ctx.R3 - ctx.R6;
                ctx.N = (cmpTmp60 & 0x80000000u) != 0;
                ctx.Z = cmpTmp60 == 0;
                ctx.C = ctx.R3 >= ctx.R6;
                ctx.V = (((ctx.R3 ^ ctx.R6) & (ctx.R3 ^ cmpTmp60)) & 0x80000000u) != 0;
                if ((ctx.N == ctx.V))
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                    // Second scan, record 0 first: if flag 0 at base + 264 is zero, the value at
                    // base + 204 is copied into base + 116 and the routine exits.
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R5, 5374034u);
                    ctx.R2 = 132u;
                    ctx.R2 <<= 1;
                    ctx.R0 = ctx.R1 + ctx.R2;
                    ctx.R0 = LibRecomp.Loads.Halfword(ctx.R0, 3507212555u);
                    uint mcOperand_109 = ctx.R0;
                    ctx.Z = mcOperand_109 == 0;
                    if (!(ctx.Z))
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                        ctx.R0 = ctx.R1;
                        uint aluOp1_113 = ctx.R0;
                        uint aluOp2_113 = 204u;
                        uint result_113 = aluOp1_113 + aluOp2_113;
                        ctx.N = (result_113 & 0x80000000u) != 0;
                        ctx.Z = result_113 == 0;
                        ctx.C = result_113 < aluOp1_113;
                        ctx.V = ((((aluOp1_113 ^ result_113) & (aluOp2_113 ^ result_113)) & 0x80000000u) != 0);
                        ctx.R0 = result_113;
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3759726616u);
                        Memory.Write32(ctx.R1 + 116u, ctx.R0);
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_sub_802591C_625;
                    }

                    // Otherwise records from index 1 upward are tried. The index is incremented
                    // before each test, and reaching 2 exits with base + 116 unchanged. So when
                    // every flag is non-zero, the field keeps whatever it held.
                    while (true)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                        ctx.R3 = ctx.R3 + 1;
                        uint cmpTmp118 = ctx.R3 - ctx.R6;
                        ctx.N = (cmpTmp118 & 0x80000000u) != 0;
                        ctx.Z = cmpTmp118 == 0;
                        ctx.C = ctx.R3 >= ctx.R6;
                        ctx.V = (((ctx.R3 ^ ctx.R6) & (ctx.R3 ^ cmpTmp118)) & 0x80000000u) != 0;
                        if ((ctx.N == ctx.V))
                        {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_sub_802591C_625;
                        }
                        Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                        ctx.R2 = LibRecomp.Loads.Word(ctx.R5, 612639876u);
                        // Flag address = base + 264 + 2 × index. Index 1 gives base + 266.
                        ctx.R0 = ctx.R3 << 1;
                        ctx.R4 = 132u;
                        ctx.R4 <<= 1;
                        ctx.R1 = ctx.R2 + ctx.R4;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R0 = LibRecomp.Loads.Halfword(ctx.R1, 3522417139u);
                        uint mcOperand_185 = ctx.R0;
                        ctx.Z = mcOperand_185 == 0;
                        if (ctx.Z)
                        {
                            break;
                        }
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }

                    // The first record whose flag is zero supplies base + 116. Its value address
                    // is base + 204 + 8 × index; index 1 gives base + 212, which holds the 4
                    // stored earlier.
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 1, 1);
                    ctx.R0 = ctx.R3 << 3;
                    ctx.R1 = ctx.R2;
                    ctx.R1 = ctx.R1 + 204;
                    uint aluOp1_187 = ctx.R1;
                    uint aluOp2_187 = ctx.R0;
                    uint result_187 = aluOp1_187 + aluOp2_187;
                    ctx.N = (result_187 & 0x80000000u) != 0;
                    ctx.Z = result_187 == 0;
                    ctx.C = result_187 < aluOp1_187;
                    ctx.V = ((((aluOp1_187 ^ result_187) & (aluOp2_187 ^ result_187)) & 0x80000000u) != 0);
                    ctx.R1 = result_187;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 3169893616u);
                    Memory.Write32(ctx.R2 + 116u, ctx.R0);
                }

            // Shared exit for every path. It pops R4–R7 and subtracts the SequentialSaving amount
            // for four words.
            L_sub_802591C_625:
                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint spp = ctx.R13;
                uint msp = spp;
                ctx.R4 = Memory.Read32(msp + 0, 1191200512u);
                ctx.R5 = Memory.Read32(msp + 4, 1191200512u);
                ctx.R6 = Memory.Read32(msp + 8, 1191200512u);
                ctx.R7 = Memory.Read32(msp + 12, 1191200512u);
                Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(msp, 4);
                ctx.R13 = spp + 16;
                uint spohl = ctx.R13;
                uint mspohl = spohl;
                // The saved link word is popped into R0, so R0 holds the return address rather
                // than any result.
                ctx.R0 = Memory.Read32(mspohl, 0u);
                ctx.R13 = spohl + 4;
                // JumpCycles charges the branch using bit 0 of the target. If the target matches
                // the address captured on entry, the C# method just returns to its caller.
                Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                if ((((ctx.R0) & 0xFFFFFFFE) != (__origReturnAddress & 0xFFFFFFFE)))
                {
                    uint tmp783 = (ctx.R0) & 0xFFFFFFFE;
                    // The range check uses one unsigned compare: target - 134371614 < 208 holds
                    // only for targets from 134371614 up to 134371822, and lower targets wrap to
                    // huge values. Targets in that window raise JumpError; all others go to
                    // IndirectJump.
                    if (((tmp783 - 134371614u) < 208u))
                        throw LibRecomp.Recomp.JumpError("sub_802591C", 134371820u, ctx.R0);
                    LibRecomp.Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
            /// <summary>
            /// Passes 1 in R0 to FriendList_HandleInput and lets the returned value choose between
            /// three actions or a plain return.
            /// </summary>
            public static void sub_80259F0(LibRecomp.RecompContext ctx)
            {
                uint __origReturnAddress = ctx.R14 & 0xFFFFFFFEu;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                // Pushes only the link word. Every path ends at the exit that pops it.
                Memory.Write32(ctx.R13 - 4, ctx.R14);
                ctx.R13 = ctx.R13 - 4;
                uint mcOperand_2 = 1u;
                ctx.N = ((int)mcOperand_2) < 0;
                ctx.Z = mcOperand_2 == 0;
                ctx.R0 = mcOperand_2;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134371833u;
                Funcs.FriendList_HandleInput(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134371832u)) return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Dispatch on the result: 3 goes to the state-3 path, 4 to the state-4 path, and 2
                // to FriendList_Free followed by state 19. Any other value, such as 0, 1 or 5,
                // goes straight to the exit.
                uint cmpTmp10 = ctx.R0 - 3;
                ctx.N = (cmpTmp10 & 0x80000000u) != 0;
                ctx.Z = cmpTmp10 == 0;
                ctx.C = ctx.R0 >= 3;
                ctx.V = (((ctx.R0 ^ 3) & (ctx.R0 ^ cmpTmp10)) & 0x80000000u) != 0;
                if ((ctx.Z))
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Unsigned "higher" test (C set and Z clear). Results above 3, including those
                    // with the top bit set, go on to the check for 4.
                    uint cmpTmp14 = ctx.R0 - 3;
                    ctx.Z = cmpTmp14 == 0;
                    ctx.C = ctx.R0 >= 3;
                    if ((ctx.C) && (!ctx.Z))
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Here R0 is below 3 unsigned, and only 2 has an action.
                        uint cmpTmp17 = ctx.R0 - 2;
                        ctx.N = (cmpTmp17 & 0x80000000u) != 0;
                        ctx.Z = cmpTmp17 == 0;
                        ctx.C = ctx.R0 >= 2;
                        ctx.V = (((ctx.R0 ^ 2) & (ctx.R0 ^ cmpTmp17)) & 0x80000000u) != 0;
                        if ((ctx.Z))
                        {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_sub_80259F0_661;
                        }
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_sub_80259F0_200;
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint cmpTmp21 = ctx.R0 - 4;
                    ctx.N = (cmpTmp21 & 0x80000000u) != 0;
                    ctx.Z = cmpTmp21 == 0;
                    ctx.C = ctx.R0 >= 4;
                    ctx.V = (((ctx.R0 ^ 4) & (ctx.R0 ^ cmpTmp21)) & 0x80000000u) != 0;
                    if ((ctx.Z))
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_sub_80259F0_396;
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_sub_80259F0_200;
                }

                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134371857u;
                // FriendList_GetCurrId returns the current id in R0.
                Funcs.FriendList_GetCurrId(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134371856u)) return;
                Scheduler.Cycles += 6 + LibRecomp.CPUTiming.ROMFetch(4, 3, 5, 4, 4);
                // Reads the pointer from the same fixed address that sub_802591C reads through R5.
                // The id is stored as a halfword at pointer + 14 and reread with SignedHalfword.
                ctx.R1 = 33796788u;
                ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 1258900233u);
                Memory.Write16(ctx.R1 + 14u, (ushort)ctx.R0);
                ctx.R3 = 33797212u;
                ctx.R0 = 14u;
                ctx.R2 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R0, 1128416066u);
                // Entry address = word at 33797212 + 88 × id, stored at pointer + 28. For id 2
                // that is the base word + 176. Multiply adds cycles based on the id operand.
                ctx.R0 = 88u;
                Scheduler.Cycles += LibRecomp.CPUTiming.Multiply(ctx.R2);
                uint tmpMul23 = ctx.R0 * ctx.R2;
                ctx.R2 = tmpMul23;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R3, 1640522184u);
                ctx.R0 = ctx.R0 + ctx.R2;
                Memory.Write32(ctx.R1 + 28u, ctx.R0);
                ctx.R2 = 14u;
                // The next call gets the id reread from pointer + 14 in R0 and pointer + 24 in R1.
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R2, 4033343591u);
                uint aluOp1_85 = ctx.R1;
                uint aluOp2_85 = 24u;
                uint result_85 = aluOp1_85 + aluOp2_85;
                ctx.N = (result_85 & 0x80000000u) != 0;
                ctx.Z = result_85 == 0;
                ctx.C = result_85 < aluOp1_85;
                ctx.V = ((((aluOp1_85 ^ result_85) & (aluOp2_85 ^ result_85)) & 0x80000000u) != 0);
                ctx.R1 = result_85;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134371889u;
                Funcs.PeekPokemonItem(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134371888u)) return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Menu state 3 is set, then control goes to the exit.
                uint mcOperand_120 = 3u;
                ctx.N = ((int)mcOperand_120) < 0;
                ctx.Z = mcOperand_120 == 0;
                ctx.R0 = mcOperand_120;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134371895u;
                Funcs.SetFriendListMenuState(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134371894u)) return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80259F0_200;

            // Result 4: the same steps as the result-3 path, except that the final
            // SetFriendListMenuState call receives 4.
            L_sub_80259F0_396:
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134371909u;
                Funcs.FriendList_GetCurrId(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134371908u)) return;
                Scheduler.Cycles += 6 + LibRecomp.CPUTiming.ROMFetch(4, 3, 5, 4, 4);
                ctx.R1 = 33796788u;
                ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 1258900233u);
                Memory.Write16(ctx.R1 + 14u, (ushort)ctx.R0);
                ctx.R3 = 33797212u;
                ctx.R0 = 14u;
                ctx.R2 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R0, 1128416066u);
                ctx.R0 = 88u;
                Scheduler.Cycles += LibRecomp.CPUTiming.Multiply(ctx.R2);
                uint tmpMul33 = ctx.R0 * ctx.R2;
                ctx.R2 = tmpMul33;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R3, 1640522184u);
                ctx.R0 = ctx.R0 + ctx.R2;
                Memory.Write32(ctx.R1 + 28u, ctx.R0);
                ctx.R2 = 14u;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R2, 4033343591u);
                uint aluOp1_156 = ctx.R1;
                uint aluOp2_156 = 24u;
                uint result_156 = aluOp1_156 + aluOp2_156;
                ctx.N = (result_156 & 0x80000000u) != 0;
                ctx.Z = result_156 == 0;
                ctx.C = result_156 < aluOp1_156;
                ctx.V = ((((aluOp1_156 ^ result_156) & (aluOp2_156 ^ result_156)) & 0x80000000u) != 0);
                ctx.R1 = result_156;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134371941u;
                Funcs.PeekPokemonItem(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134371940u)) return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint mcOperand_191 = 4u;
                ctx.N = ((int)mcOperand_191) < 0;
                ctx.Z = mcOperand_191 == 0;
                ctx.R0 = mcOperand_191;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134371947u;
                Funcs.SetFriendListMenuState(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134371946u)) return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80259F0_200;

            // Result 2: FriendList_Free runs, then SetFriendListMenuState gets 19, and control
            // falls through to the exit.
            L_sub_80259F0_661:
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134371961u;
                Funcs.FriendList_Free(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134371960u)) return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint mcOperand_221 = 19u;
                ctx.N = ((int)mcOperand_221) < 0;
                ctx.Z = mcOperand_221 == 0;
                ctx.R0 = mcOperand_221;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134371967u;
                Funcs.SetFriendListMenuState(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134371966u)) return;
            // Pops the link word into R0 and returns or jumps as sub_802591C's exit does. Here the
            // JumpError window is 144 bytes, from 134371826 up to 134371970.
            L_sub_80259F0_200:
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint spoh = ctx.R13;
                uint mspoh = spoh;
                ctx.R0 = Memory.Read32(mspoh, 0u);
                ctx.R13 = spoh + 4;
                Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                if ((((ctx.R0) & 0xFFFFFFFE) != (__origReturnAddress & 0xFFFFFFFE)))
                {
                    uint tmp260 = (ctx.R0) & 0xFFFFFFFE;
                    if (((tmp260 - 134371826u) < 144u))
                        throw LibRecomp.Recomp.JumpError("sub_80259F0", 134371968u, ctx.R0);
                    LibRecomp.Recomp.IndirectJump(ctx, ctx.R0);
                }
            }

        }
    }
}
