/*
 * Emulates two guest routines on a RecompContext register set with ARM-style N/Z/C/V flags, adding
 * each step's cost to the scheduler's Cycles counter and running pending events whenever Cycles
 * reaches NextEvent. Both methods load the pointer stored at 33796872, called p below, and work on
 * fields of the block it points to. CreatePelipperBoardMenu fills two 8-byte entries at p+188 and
 * p+196, sets halfword flags at p+252 and p+254 from two query calls, and settles the word at
 * p+100. sub_802EA58 reads the word at p as a state index into a jump table and runs that state's
 * calls, some of which pass p+108, p+188 and the word at p+100 on.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Dispatches on the word at p. Index values from 0 to 8 select an entry in a
            /// nine-entry table, and every entry must match a case label. Larger values, and any
            /// value that is negative as a signed int, do nothing. Each case runs with an 8-byte
            /// scratch area below the saved R4 and R14.
            /// </summary>
            public static void sub_802EA58(RecompContext ctx)
            {
                // Captured before any call overwrites R14. With bit 0 cleared, it is compared at
                // the end with the popped return value to choose between a plain return and
                // IndirectJump.
                uint returnAddress = ctx.R14 & ~1U;
                Cycles += 3 + ROMFetch(3, 2, 2, 2, 1);
                if (Cycles >= NextEvent)
                    HandleEvents(ctx);
                // Pushes R4 and R14 as one 8-byte block. R4 is saved because it is overwritten
                // below, and the epilogue restores it.
                uint sp = ctx.R13 - 8;
                Write32(sp, ctx.R4);
                Write32(sp + 4, ctx.R14);
                // Takes back part of the cost of the two stores, as computed by SequentialSaving
                // for a run of 2 words starting at sp.
                Cycles -= SequentialSaving(sp, 2);
                ctx.R13 = sp;
                // Reserves two words at the new stack top. Cases 134408864 and 134408914 fill them
                // before calling sub_8012D60, and the epilogue drops them with R13 += 8.
                ctx.R13 = ctx.R13 - 8;
                ctx.R1 = 33796872;
                // R0 becomes p and then the word at p, which is the state index. The second Word
                // argument is passed as given.
                ctx.R0 = Word(ctx.R1, 470555660);
                ctx.R0 = Word(ctx.R0, 671623176);
                // R4 keeps 33796872 across every call, so the cases can reload p even after calls
                // change R0 to R3.
                ctx.R4 = ctx.R1;
                uint lhs = ctx.R0;
                uint rhs = 8;
                uint diff = lhs - rhs;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                // C && !Z is the unsigned greater-than test. Index 9, or -1 read as unsigned, sets
                // C and clears Z, so it skips the table and goes straight to the epilogue.
                if (ctx.C && !ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
                    // Table entries are 4 bytes each. Index 3 becomes offset 12, so the entry is
                    // read from 134408828 + 12 = 134408840.
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = 134408828;
                    lhs = ctx.R0;
                    rhs = ctx.R1;
                    uint tableEntry = lhs + rhs;
                    ctx.N = (int)tableEntry < 0;
                    ctx.Z = tableEntry == 0;
                    ctx.C = tableEntry < lhs;
                    ctx.V = (int)((lhs ^ tableEntry) & (rhs ^ tableEntry)) < 0;
                    ctx.R0 = tableEntry;
                    ctx.R0 = Word(ctx.R0, 0);
                    uint target = ctx.R0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // Bit 0 of the entry is cleared before matching, so an odd entry selects the
                    // same case as the even value below it.
                    switch (target & ~1U)
                    {
                        case 134408864:
                        {
                            // Calls sub_8012D60 with R0 = p+108, R1 = p+188, R2 = 0 and R3 =
                            // p+252. It also places the word from p+100 and the constant 2 in the
                            // two reserved stack words.
                            Cycles += 2 + ROMFetch(7, 1, 3, 1, 2);
                            ctx.R2 = Word(ctx.R4, 812396652);
                            ctx.R0 = ctx.R2;
                            ctx.R0 += 108;
                            ctx.R1 = ctx.R2;
                            ctx.R1 += 188;
                            ctx.R3 = ctx.R2;
                            uint addend = ctx.R3;
                            uint imm = 252;
                            uint sum = addend + imm;
                            // Only C and V come from this add. N and Z are set a few lines later
                            // from the zero that goes into R2.
                            ctx.C = sum < addend;
                            ctx.V = (int)((addend ^ sum) & (imm ^ sum)) < 0;
                            ctx.R3 = sum;
                            ctx.R2 = Word(ctx.R2 + 100, 570565122);
                            Write32(ctx.R13, ctx.R2);
                            ctx.R2 = 2;
                            Write32(ctx.R13 + 4, ctx.R2);
                            uint value = 0;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0;
                            ctx.R2 = value;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            // The link value is the resume address with bit 0 set, the same bit
                            // this method clears from its own R14 on entry.
                            ctx.R14 = 134408893;
                            sub_8012D60(ctx);
                            // If an unwind is in progress and cannot resume at this address, the
                            // method returns at once and skips the epilogue, so the pushed words
                            // stay on the guest stack.
                            if (IsUnwinding && !TryResumeAt(134408892)) return;
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 134408894:
                        {
                            // Calls sub_802C10C with R0 = 0, R1 = 0 and R2 = 4.
                            Cycles += ROMFetch(5, 0, 0, 0, 0);
                            ctx.R0 = 0;
                            ctx.R1 = 0;
                            uint value = 4;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0;
                            ctx.R2 = value;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134408905;
                            sub_802C10C(ctx);
                            if (IsUnwinding && !TryResumeAt(134408904)) return;
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 134408906:
                        {
                            // Calls sub_802C28C with R0 = 1.
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            uint value = 1;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0;
                            ctx.R0 = value;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134408913;
                            sub_802C28C(ctx);
                            if (IsUnwinding && !TryResumeAt(134408912)) return;
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 134408914:
                        {
                            // Runs DrawPelipperBoardJobMenu with whatever R0 to R3 hold at this
                            // point, then CreatePelipperAcceptedStatusBox with R0 = 3.
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134408919;
                            DrawPelipperBoardJobMenu(ctx);
                            if (IsUnwinding && !TryResumeAt(134408918)) return;
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            uint value = 3;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0;
                            ctx.R0 = value;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134408925;
                            CreatePelipperAcceptedStatusBox(ctx);
                            if (IsUnwinding && !TryResumeAt(134408924)) return;
                            Cycles += 3 + ROMFetch(7, 2, 3, 2, 2);
                            // Reloads p from 33796872. Then it calls sub_8012D60 with the same
                            // layout as case 134408864, except that R3 is 0 and the first stack
                            // word comes from p+104 instead of p+100.
                            ctx.R0 = 33796872;
                            ctx.R2 = Word(ctx.R0, 812396652);
                            ctx.R0 = ctx.R2;
                            ctx.R0 += 108;
                            ctx.R1 = ctx.R2;
                            uint addend = ctx.R1;
                            uint imm = 188;
                            uint sum = addend + imm;
                            ctx.C = sum < addend;
                            ctx.V = (int)((addend ^ sum) & (imm ^ sum)) < 0;
                            ctx.R1 = sum;
                            ctx.R2 = Word(ctx.R2 + 104, 570565122);
                            Write32(ctx.R13, ctx.R2);
                            ctx.R2 = 2;
                            Write32(ctx.R13 + 4, ctx.R2);
                            ctx.R2 = 0;
                            value = 0;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0;
                            ctx.R3 = value;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134408953;
                            sub_8012D60(ctx);
                            if (IsUnwinding && !TryResumeAt(134408952)) return;
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 134408960:
                        {
                            Cycles += 2 + ROMFetch(0, 0, 2, 1, 1);
                            // Reads the byte at p+8 and passes it to GetPelipperBoardSlotInfo.
                            ctx.R0 = Word(ctx.R4, 4033343591);
                            ctx.R0 = Read8(ctx.R0 + 8, 4248239414);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134408969;
                            GetPelipperBoardSlotInfo(ctx);
                            if (IsUnwinding && !TryResumeAt(134408968)) return;
                            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                            // R0 is left as GetPelipperBoardSlotInfo set it and goes to
                            // sub_803B35C, with R1 = p+12.
                            ctx.R1 = Word(ctx.R4, 4027379724);
                            uint addend = ctx.R1;
                            uint imm = 12;
                            uint sum = addend + imm;
                            ctx.N = (int)sum < 0;
                            ctx.Z = sum == 0;
                            ctx.C = sum < addend;
                            ctx.V = (int)((addend ^ sum) & (imm ^ sum)) < 0;
                            ctx.R1 = sum;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134408977;
                            sub_803B35C(ctx);
                            if (IsUnwinding && !TryResumeAt(134408976)) return;
                            Cycles += 2 + ROMFetch(3, 2, 3, 1, 1);
                            // Reloads p, stores 3 in the word at p+12 and clears the byte at p+80.
                            // It then passes R0 = p+12 to sub_802DE84.
                            ctx.R0 = Word(ctx.R4, 1623285953);
                            ctx.R1 = 3;
                            Write32(ctx.R0 + 12, ctx.R1);
                            ctx.R0 += 80;
                            ctx.R1 = 0;
                            Write8(ctx.R0, (byte)ctx.R1);
                            ctx.R0 = Word(ctx.R4, 4160747519);
                            addend = ctx.R0;
                            imm = 12;
                            sum = addend + imm;
                            ctx.N = (int)sum < 0;
                            ctx.Z = sum == 0;
                            ctx.C = sum < addend;
                            ctx.V = (int)((addend ^ sum) & (imm ^ sum)) < 0;
                            ctx.R0 = sum;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134408997;
                            sub_802DE84(ctx);
                            if (IsUnwinding && !TryResumeAt(134408996)) return;
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 134408998:
                        {
                            // Calls InitializeJobListMenu with R0 = 0. Unlike the other cases, no
                            // cycles are charged after it returns.
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            uint value = 0;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0;
                            ctx.R0 = value;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134409005;
                            InitializeJobListMenu(ctx);
                            if (IsUnwinding && !TryResumeAt(134409004)) return;
                            break;
                        }
                        // A table entry that points here does nothing and falls through to the
                        // epilogue.
                        case 134409004:
                            break;
                        default:
                            // Any other table value throws. The error carries the table jump's
                            // address and the value read.
                            throw SwitchError("sub_802EA58", 134408816, target);
                    }
                }
                Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                // Drops the two reserved words and restores R4. It then pops the saved R14 into
                // R0, so on exit R0 holds the return address and not any value produced by the
                // cases.
                ctx.R13 += 8;
                ctx.R4 = Read32(ctx.R13, 1191200512);
                ctx.R13 += 4;
                ctx.R0 = Read32(ctx.R13, 3052451312);
                ctx.R13 += 4;
                uint jumpTarget = ctx.R0;
                Cycles += JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
                // If the popped value equals the R14 captured on entry (bit 0 ignored), the method
                // simply returns to its caller.
                if ((jumpTarget & ~1U) != returnAddress)
                {
                    // The unsigned subtraction folds both bounds into one test. Targets from
                    // 134408794 up to 134409011 give less than 218 and throw JumpError. Targets
                    // below 134408794 wrap to large values and go to IndirectJump.
                    if ((jumpTarget & ~1U) - 134408794 < 218)
                        throw JumpError("sub_802EA58", 134409010, jumpTarget);

                    IndirectJump(ctx, jumpTarget);
                }
            }

            /// <summary>
            /// Builds a two-entry list under p and picks a current value. Entry i has a word at
            /// p+188+8i, a value at p+192+8i and a halfword flag at p+252+2i. The word at p+100 is
            /// kept if it equals the value of an entry whose flag is zero. Otherwise it takes the
            /// value of the first entry with a zero flag, and it stays unchanged if both flags are
            /// set.
            /// </summary>
            public static void CreatePelipperBoardMenu(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1U;
                Cycles += 2 + ROMFetch(5, 2, 1, 2, 0);
                if (Cycles >= NextEvent)
                    HandleEvents(ctx);
                // Pushes R4 to R7 and R14 as one 20-byte block. All four low registers are
                // overwritten below and restored in the epilogue.
                uint sp = ctx.R13 - 20;
                Write32(sp, ctx.R4);
                Write32(sp + 4, ctx.R5);
                Write32(sp + 8, ctx.R6);
                Write32(sp + 12, ctx.R7);
                Write32(sp + 16, ctx.R14);
                Cycles -= SequentialSaving(sp, 5);
                ctx.R13 = sp;
                ctx.R4 = 33796872;
                // Calls MemoryFill16 with R0 = p+252, R1 = 0 and R2 = 16. This happens before the
                // flag halfwords at p+252 and p+254 are written below.
                ctx.R0 = Word(ctx.R4, 553656576);
                uint lhs = ctx.R0;
                uint rhs = 252;
                uint result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R0 = result;
                ctx.R1 = 0;
                uint value = 16;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R2 = value;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134409029;
                MemoryFill16(ctx);
                if (IsUnwinding && !TryResumeAt(134409028)) return;
                Cycles += 2 + ROMFetch(3, 2, 4, 1, 2);
                // Entry 0: the word 135136144 goes to p+188 and the value 2 goes to p+192.
                ctx.R1 = Word(ctx.R4, 851194556);
                ctx.R2 = ctx.R1;
                ctx.R2 += 188;
                ctx.R0 = 135136144;
                Write32(ctx.R2, ctx.R0);
                lhs = ctx.R1;
                rhs = 192;
                result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R1 = result;
                value = 2;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R0 = value;
                Write32(ctx.R1, ctx.R0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134409049;
                HasNoPelipperBoardJobs(ctx);
                if (IsUnwinding && !TryResumeAt(134409048)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the returned R0 is tested. Shifting left by 24 gives zero
                // exactly when that byte is zero, so a return of 256 counts as false. A nonzero
                // byte sets entry 0's flag at p+252 to 1.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                else
                {
                    Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = Word(ctx.R4, 553722113);
                    ctx.R0 += 252;
                    ctx.R1 = 1;
                    Write16(ctx.R0, (ushort)ctx.R1);
                }

                Cycles += 2 + ROMFetch(4, 2, 4, 1, 2);
                // Entry 1: the word 135136160 goes to p+196 and the value 3 goes to p+200. R5
                // holds the 1 stored as entry 1's flag at p+254 when HasNoAcceptedJobs returns a
                // nonzero low byte.
                ctx.R5 = 1;
                ctx.R1 = Word(ctx.R4, 851718852);
                ctx.R2 = ctx.R1;
                ctx.R2 += 196;
                ctx.R0 = 135136160;
                Write32(ctx.R2, ctx.R0);
                lhs = ctx.R1;
                rhs = 200;
                result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R1 = result;
                value = 3;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R0 = value;
                Write32(ctx.R1, ctx.R0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134409085;
                HasNoAcceptedJobs(ctx);
                if (IsUnwinding && !TryResumeAt(134409084)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                else
                {
                    Cycles += 1 + ROMFetch(0, 1, 1, 0, 1);
                    ctx.R0 = Word(ctx.R4, 2147844101);
                    ctx.R0 += 254;
                    Write16(ctx.R0, (ushort)ctx.R5);
                }

                Cycles += 1 + ROMFetch(9, 2, 3, 0, 1);
                // From here on, R5 is the entry count 2 for both scans below. The words at p+204
                // and p+208 are set to 0 and 1.
                ctx.R5 = 2;
                ctx.R2 = Word(ctx.R4, 835465676);
                ctx.R1 = ctx.R2;
                ctx.R1 += 204;
                ctx.R0 = 0;
                Write32(ctx.R1, ctx.R0);
                ctx.R1 += 4;
                ctx.R0 = 1;
                Write32(ctx.R1, ctx.R0);
                ctx.R3 = 0;
                // Register roles for the first scan: R6 keeps 33796872 and R12 keeps p. R4 walks
                // the flags from p+252 in steps of 2, R2 walks the values from p+192 in steps of
                // 8, and R3 counts up from 0.
                ctx.R6 = ctx.R4;
                ctx.R12 = ctx.R2;
                ctx.R4 = ctx.R12;
                ctx.R4 += 252;
                ctx.R2 += 192;

                // Set when an entry with a zero flag has a value equal to the word at p+100. In
                // that case all later writes are skipped.
                bool matched = false;
                while (true)
                {
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    if (Cycles >= NextEvent)
                        HandleEvents(ctx);
                    ctx.R0 = Halfword(ctx.R4, 3506753796);
                    ctx.Z = ctx.R0 == 0;
                    // A nonzero flag skips the compare for this entry.
                    if (!ctx.Z)
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
                        ctx.R1 = Word(ctx.R2, 1853386360);
                        ctx.R7 = ctx.R12;
                        ctx.R0 = Word(ctx.R7 + 100, 3492401193);
                        lhs = ctx.R1;
                        rhs = ctx.R0;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.Z)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            matched = true;
                            break;
                        }
                    }

                    Cycles += ROMFetch(5, 0, 0, 0, 0);
                    ctx.R4 += 2;
                    ctx.R2 += 8;
                    ctx.R3 += 1;
                    lhs = ctx.R3;
                    rhs = ctx.R5;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    // The signed test R3 >= R5 ends the scan once R3 reaches 2, so entries 0 and 1
                    // are each checked once.
                    if (ctx.N == ctx.V)
                        break;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }

                // No match was found, so the word at p+100 is replaced by the value of the first
                // entry with a zero flag.
                if (!matched)
                {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R3 = 0;
                    lhs = ctx.R3;
                    rhs = ctx.R5;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N == ctx.V)
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
                        // Reloads p through R6 and reads entry 0's flag directly.
                        ctx.R1 = Word(ctx.R6, 821833980);
                        ctx.R0 = ctx.R1;
                        ctx.R0 += 252;
                        ctx.R0 = Halfword(ctx.R0, 3507147018);
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z)
                        {
                            Cycles += 1 + ROMFetch(2, 0, 1, 1, 1);
                            ctx.R0 = ctx.R1;
                            lhs = ctx.R0;
                            rhs = 192;
                            result = lhs + rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = result < lhs;
                            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                            ctx.R0 = result;
                            // Entry 0's flag is zero, so its value at p+192 is copied into the
                            // word at p+100.
                            ctx.R0 = Word(ctx.R0, 3759595542);
                            Write32(ctx.R1 + 100, ctx.R0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            bool slotFound = false;
                            // The search resumes at R3 = 1. If R3 reaches 2 without finding a zero
                            // flag, p+100 keeps its old value. Example: flags 1 and 0 give R3 = 1,
                            // a flag address of p+254 and a copy from p+200.
                            while (true)
                            {
                                Cycles += ROMFetch(3, 0, 0, 0, 0);
                                if (Cycles >= NextEvent)
                                    HandleEvents(ctx);
                                ctx.R3 += 1;
                                lhs = ctx.R3;
                                rhs = ctx.R5;
                                result = lhs - rhs;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.C = lhs >= rhs;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                if (ctx.N == ctx.V)
                                {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                Cycles += 2 + ROMFetch(4, 0, 2, 0, 2);
                                // p is reloaded on every pass, and the flag address is p+252+2*R3.
                                ctx.R2 = Word(ctx.R6, 470883345);
                                ctx.R0 = ctx.R3 << 1;
                                ctx.R1 = ctx.R2;
                                ctx.R1 += 252;
                                ctx.R1 = ctx.R1 + ctx.R0;
                                ctx.R0 = Halfword(ctx.R1, 3522482676);
                                ctx.Z = ctx.R0 == 0;
                                if (ctx.Z)
                                {
                                    slotFound = true;
                                    break;
                                }
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }

                            if (slotFound)
                            {
                                Cycles += 1 + ROMFetch(4, 0, 0, 1, 1);
                                // The value address is p+192+8*R3, so R3 = 1 reads p+200, the word
                                // written there earlier in this method.
                                ctx.R0 = ctx.R3 << 3;
                                ctx.R1 = ctx.R2;
                                ctx.R1 += 192;
                                lhs = ctx.R1;
                                rhs = ctx.R0;
                                result = lhs + rhs;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.C = result < lhs;
                                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                ctx.R1 = result;
                                ctx.R0 = Word(ctx.R1, 3169893616);
                                Write32(ctx.R2 + 100, ctx.R0);
                            }
                        }
                    }
                }

                Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                // Restores R4 to R7, with SequentialSaving taking back part of the cost of the
                // four loads. The saved R14 is then popped into R0.
                uint stack = ctx.R13;
                ctx.R4 = Read32(stack, 1191200512);
                ctx.R5 = Read32(stack + 4, 1191200512);
                ctx.R6 = Read32(stack + 8, 1191200512);
                ctx.R7 = Read32(stack + 12, 1191200512);
                Cycles -= SequentialSaving(stack, 4);
                ctx.R13 = stack + 16;
                ctx.R0 = Read32(ctx.R13, 3052451312);
                ctx.R13 += 4;
                uint jumpTarget = ctx.R0;
                Cycles += JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
                // Same exit rule as sub_802EA58. A match with the entry R14 returns normally,
                // targets from 134409014 up to 134409231 throw JumpError, and all others go to
                // IndirectJump.
                if ((jumpTarget & ~1U) != returnAddress)
                {
                    if ((jumpTarget & ~1U) - 134409014 < 218)
                        throw JumpError("CreatePelipperBoardMenu", 134409230, jumpTarget);

                    IndirectJump(ctx, jumpTarget);
                }
            }
        }
    }
}
