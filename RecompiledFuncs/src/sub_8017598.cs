/*
 * Two routines are written as register-level steps over a RecompContext, which holds R0 to R14 and
 * the N, Z, C and V flags. Cycle costs are added to Scheduler.Cycles, and HandleEvents runs
 * whenever the count reaches Scheduler.NextEvent. Both routines put the pointer stored at
 * 0x203B208 in R4 and work on fields at fixed offsets from it. sub_8017598 feeds words and
 * addresses from that block into a fixed sequence of eight calls. BuildKangaskhanMainMenu writes
 * word/value pairs into the block and then decides what goes into block+24. Each routine pushes
 * its registers and return link at R13 first, pops them at the end and leaves through the popped
 * link.
 */
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Calls eight routines in a fixed order, each fed from the block whose address is the
            /// word stored at 0x203B208. Most calls get the word at block+188 in R0, but
            /// sub_8013C68 gets the address block+168 and sub_8012EA4 gets the address block+88
            /// with R1 = 0. After every call it checks IsUnwinding and returns early if TryResumeAt
            /// fails.
            /// </summary>
            public static void sub_8017598(RecompContext ctx) {
                // The caller's return address with the low bit cleared; the epilogue compares the
                // popped link against it to choose between a plain return and IndirectJump.
                var returnAddress = ctx.R14 & ~1U;
                Scheduler.Cycles += 3 + ROMFetch(1, 2, 4, 1, 2);
                // Lets pending scheduler events run before the body starts, once the accumulated
                // cycles have reached NextEvent.
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                var frame = ctx.R13;
                // R4 and R14 are pushed as one 8-byte block, with R4 at the lower address and the
                // link above it; the epilogue pops them in that same order.
                var saveBase = frame - 8U;
                Write32(saveBase, ctx.R4);
                Write32(saveBase + 4U, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(saveBase, 2);
                ctx.R13 = frame - 8U;
                // Reserves one more word below the saved pair; it is filled with 0 before
                // PrintStringOnWindow and released before the pops.
                ctx.R13 -= 4U;
                // R4 holds 0x203B208 across all the calls below, so the block pointer can be
                // reloaded after each one; the caller's R4 is restored at the end.
                ctx.R4 = 0x203B208U;
                ctx.R0 = Loads.Word(ctx.R4, 1744857088U);
                {
                    var baseAddr = ctx.R0;
                    var offset = 188U;
                    // Same as an ADDS: N and Z come from the result, C is set when the unsigned
                    // add wraps, and V when both inputs share a sign the result lacks. For
                    // example, a base of 0xFFFFFF50 plus 188 gives 0x0000000C with C set and V
                    // clear.
                    var sum = baseAddr + offset;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0U;
                    ctx.C = sum < baseAddr;
                    ctx.V = (int)((baseAddr ^ sum) & (offset ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                ctx.R0 = Loads.Word(ctx.R0, 4216781654U);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // The link value is the resume address plus one, so its low bit is set;
                // TryResumeAt below is given the even address 0x80175A8.
                ctx.R14 = 0x80175A9U;
                /* sub_8008C54 */ CallPrepareTextbox_8008C54(ctx);
                // If an unwind is in progress and cannot resume here, the rest of the method is
                // skipped, including the stack pops.
                if (IsUnwinding && !TryResumeAt(0x80175A8U)) return;
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 3, 0, 2);
                ctx.R0 = Loads.Word(ctx.R4, 1744857088U);
                {
                    var baseAddr = ctx.R0;
                    var offset = 188U;
                    var sum = baseAddr + offset;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0U;
                    ctx.C = sum < baseAddr;
                    ctx.V = (int)((baseAddr ^ sum) & (offset ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                ctx.R0 = Loads.Word(ctx.R0, 4278451971U);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80175B3U;
                /* sub_80073B8 */ sub_80073B8(ctx);
                if (IsUnwinding && !TryResumeAt(0x80175B2U)) return;
                Scheduler.Cycles += 3 + ROMFetch(4, 2, 3, 1, 2);
                // R2 gets the constant 0x80DB7A8 and R3 the word at block+188; both are left in
                // place for PrintStringOnWindow.
                ctx.R2 = 0x80DB7A8U;
                ctx.R0 = Loads.Word(ctx.R4, 1745053699U);
                {
                    var baseAddr = ctx.R0;
                    var offset = 188U;
                    var sum = baseAddr + offset;
                    // Only C and V are updated here; N and Z are assigned directly a few steps
                    // below, before the call.
                    ctx.C = sum < baseAddr;
                    ctx.V = (int)((baseAddr ^ sum) & (offset ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                ctx.R3 = Loads.Word(ctx.R0, 2415955968U);
                ctx.R0 = 0U;
                // Stores 0 into the reserved stack word; together with R0 = 4, R1 = 0 and the R2
                // and R3 set above, these are the values placed for PrintStringOnWindow.
                Write32(ctx.R13, ctx.R0);
                ctx.R0 = 4U;
                // Flags are left as a MOVS of 0 would leave them: Z set, N clear, C and V
                // unchanged.
                ctx.N = false;
                ctx.Z = true;
                ctx.R1 = 0U;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80175C7U;
                /* PrintStringOnWindow */ PrintStringOnWindow(ctx);
                if (IsUnwinding && !TryResumeAt(0x80175C6U)) return;
                Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                // Here the sum itself, block+168, is passed in R0 rather than a word loaded from
                // it.
                ctx.R0 = Loads.Word(ctx.R4, 4160550908U);
                {
                    var baseAddr = ctx.R0;
                    var offset = 168U;
                    var sum = baseAddr + offset;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0U;
                    ctx.C = sum < baseAddr;
                    ctx.V = (int)((baseAddr ^ sum) & (offset ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80175CFU;
                sub_8013C68(ctx);
                if (IsUnwinding && !TryResumeAt(0x80175CEU)) return;
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 3, 0, 2);
                ctx.R0 = Loads.Word(ctx.R4, 1744857088U);
                {
                    var baseAddr = ctx.R0;
                    var offset = 188U;
                    var sum = baseAddr + offset;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0U;
                    ctx.C = sum < baseAddr;
                    ctx.V = (int)((baseAddr ^ sum) & (offset ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                ctx.R0 = Loads.Word(ctx.R0, 4278517508U);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80175D9U;
                sub_80073E0(ctx);
                if (IsUnwinding && !TryResumeAt(0x80175D8U)) return;
                // sub_801CCD8 is called with no new arguments set, so R0 to R3 are whatever
                // sub_80073E0 left in them.
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80175DDU;
                sub_801CCD8(ctx);
                if (IsUnwinding && !TryResumeAt(0x80175DCU)) return;
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0U;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80175E3U;
                sub_801AD34(ctx);
                if (IsUnwinding && !TryResumeAt(0x80175E2U)) return;
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                // Passes the address block+88 in R0, with R1 = 0, to sub_8012EA4.
                ctx.R0 = Loads.Word(ctx.R4, 553656576U);
                {
                    var baseAddr = ctx.R0;
                    var offset = 88U;
                    var sum = baseAddr + offset;
                    ctx.C = sum < baseAddr;
                    ctx.V = (int)((baseAddr ^ sum) & (offset ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                ctx.N = false;
                ctx.Z = true;
                ctx.R1 = 0U;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80175EDU;
                sub_8012EA4(ctx);
                if (IsUnwinding && !TryResumeAt(0x80175ECU)) return;
                Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                // Releases the reserved stack word, then pops the saved R4 and the saved link; the
                // link goes into R0 rather than straight into the program counter.
                ctx.R13 += 4U;
                var savedR4Addr = ctx.R13;
                ctx.R4 = Read32(savedR4Addr, 1191200512U);
                ctx.R13 = savedR4Addr + 4U;
                var savedLinkAddr = ctx.R13;
                ctx.R0 = Read32(savedLinkAddr, 2986914312U);
                ctx.R13 = savedLinkAddr + 4U;
                var target = ctx.R0;
                // JumpCycles is charged with the target and whether its low bit is set.
                Scheduler.Cycles += JumpCycles(target, (target & 1U) != 0U);
                // A popped link equal to the entry return address simply returns from this method.
                // Otherwise, a target inside this method's own range throws JumpError; the
                // unsigned subtraction also sends targets below 0x801759A to huge values that fail
                // the test. For example, 0x80175A0 gives 6, which is under 98 and throws. Any
                // other target goes to IndirectJump.
                if ((target & ~1U) != returnAddress) {
                    if ((target & ~1U) - 0x801759AU < 98U) {
                        throw JumpError("sub_8017598", 0x80175F2U, target);
                    }
                    IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Writes word/value pairs into the block at 0x203B208, then chooses what goes into
            /// block+24. Four pairs are scanned: the values at +40, +48, +56 and +64, each with a
            /// halfword flag at +76, +78, +80 and +82. If a pair with a zero flag already holds the
            /// value at block+24, nothing changes. Otherwise block+24 gets the value of the first
            /// pair whose flag is zero, and stays as it is if none is zero.
            /// </summary>
            public static void BuildKangaskhanMainMenu(RecompContext ctx) {
                var returnAddress = ctx.R14 & ~1U;
                Scheduler.Cycles += 2 + ROMFetch(5, 2, 1, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                var frame = ctx.R13;
                // Pushes R4 through R7 and the link as a 20-byte block, with the lowest register
                // at the lowest address.
                var saveBase = frame - 20U;
                Write32(saveBase, ctx.R4);
                Write32(saveBase + 4U, ctx.R5);
                Write32(saveBase + 8U, ctx.R6);
                Write32(saveBase + 12U, ctx.R7);
                Write32(saveBase + 16U, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(saveBase, 5);
                ctx.R13 = frame - 20U;
                ctx.R4 = 0x203B208U;
                // R0 = block+76, R1 = 0 and R2 = 10 are passed to MemoryFill16; the area from +76
                // holds the halfword flags read later, and nothing else in this method writes
                // them.
                ctx.R0 = Loads.Word(ctx.R4, 553656576U);
                {
                    var baseAddr = ctx.R0;
                    var offset = 76U;
                    var sum = baseAddr + offset;
                    ctx.C = sum < baseAddr;
                    ctx.V = (int)((baseAddr ^ sum) & (offset ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                ctx.R1 = 0U;
                // Flags match a MOVS of the nonzero constant 10: N and Z both clear.
                ctx.N = false;
                ctx.Z = false;
                ctx.R2 = 0xAU;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801760DU;
                /* MemoryFill16 */ MemoryFill16(ctx);
                if (IsUnwinding && !TryResumeAt(0x801760CU)) return;
                // The block pointer is reloaded into R3 after the call and used as the base for
                // every store below.
                Scheduler.Cycles += 9 + ROMFetch(8, 8, 7, 12, 3);
                ctx.R3 = Loads.Word(ctx.R4, 1209747483U);
                ctx.R2 = 0U;
                ctx.R0 = 0x80D4958U;
                ctx.R0 = Loads.Word(ctx.R0, 537010178U);
                // The words stored at +36, +44, +52 and +60 are loaded from 0x80D4958, 0x80D4964,
                // 0x80D4970 and 0x80D4934, and the values beside them are 2, 3, 6 and 1. The pair
                // at +68 and +72 gets 0 and 1 and lies beyond the four that are scanned.
                Write32(ctx.R3 + 36U, ctx.R0);
                ctx.R0 = 2U;
                Write32(ctx.R3 + 40U, ctx.R0);
                ctx.R1 = 1U;
                ctx.R0 = 0x80D4964U;
                ctx.R0 = Loads.Word(ctx.R0, 537075715U);
                Write32(ctx.R3 + 44U, ctx.R0);
                ctx.R0 = 3U;
                Write32(ctx.R3 + 48U, ctx.R0);
                ctx.R0 = 0x80D4970U;
                ctx.R0 = Loads.Word(ctx.R0, 537272326U);
                Write32(ctx.R3 + 52U, ctx.R0);
                ctx.R0 = 6U;
                Write32(ctx.R3 + 56U, ctx.R0);
                ctx.R0 = 0x80D4934U;
                ctx.R0 = Loads.Word(ctx.R0, 1679385625U);
                Write32(ctx.R3 + 60U, ctx.R0);
                Write32(ctx.R3 + 64U, ctx.R1);
                // R6 = 4 is the number of pairs the scans visit; R5 is the index, starting at 0.
                ctx.R6 = 4U;
                Write32(ctx.R3 + 68U, ctx.R2);
                Write32(ctx.R3 + 72U, ctx.R1);
                ctx.R5 = 0U;
                // R12 keeps the block base, R3 walks the values from +40 in steps of 8, and R2
                // walks the flags from +76 in steps of 2.
                ctx.R12 = ctx.R3;
                ctx.R3 += 40U;
                ctx.R2 = ctx.R12;
                ctx.R2 += 76U;
                bool matchedCurrent = false;
                while (true)
                {
                    Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                    ctx.R0 = Loads.Halfword(ctx.R2, 3506753796U);
                    ctx.Z = ctx.R0 == 0U;
                    // A nonzero flag skips the comparison for this pair.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
                        ctx.R1 = Loads.Word(ctx.R3, 1773693368U);
                        ctx.R7 = ctx.R12;
                        ctx.R0 = Loads.Word(ctx.R7 + 24U, 3492597804U);
                        var entryValue = ctx.R1;
                        var currentValue = ctx.R0;
                        // Compares the pair value with the current word at block+24, as a CMP
                        // would; equality ends the search with nothing written.
                        var entryDiff = entryValue - currentValue;
                        ctx.N = (int)entryDiff < 0;
                        ctx.Z = entryDiff == 0U;
                        ctx.C = entryValue >= currentValue;
                        ctx.V = (int)((entryValue ^ currentValue) & (entryValue ^ entryDiff)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            matchedCurrent = true;
                            break;
                        }
                    }
                    Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                    ctx.R3 += 8U;
                    ctx.R2 += 2U;
                    ctx.R5 += 1U;
                    var index = ctx.R5;
                    var count = ctx.R6;
                    var indexDiff = index - count;
                    ctx.N = (int)indexDiff < 0;
                    ctx.V = (int)((index ^ count) & (index ^ indexDiff)) < 0;
                    // N equal to V after index minus count is the signed greater-or-equal test, so
                    // the loop stops once R5 reaches 4.
                    if (ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                // No zero-flag pair matched block+24, so a replacement value is chosen.
                if (!matchedCurrent)
                {
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R5 = 0U;
                    {
                        var startIndex = ctx.R5;
                        var entryCount = ctx.R6;
                        // R5 is 0 and R6 is 4, so 0 - 4 = -4 sets N and leaves V clear; N differs
                        // from V, and the else branch below is the one taken.
                        var startDiff = startIndex - entryCount;
                        ctx.N = (int)startDiff < 0;
                        ctx.Z = startDiff == 0U;
                        ctx.C = startIndex >= entryCount;
                        ctx.V = (int)((startIndex ^ entryCount) & (startIndex ^ startDiff)) < 0;
                    }
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
                        ctx.R1 = Loads.Word(ctx.R4, 810299468U);
                        ctx.R0 = ctx.R1;
                        ctx.R0 += 76U;
                        ctx.R0 = Loads.Halfword(ctx.R0, 3507343629U);
                        {
                            var firstFlag = ctx.R0;
                            var firstDiff = firstFlag - 0U;
                            ctx.N = (int)firstDiff < 0;
                            ctx.Z = firstDiff == 0U;
                            ctx.C = firstFlag >= 0U;
                            ctx.V = (int)((firstFlag ^ 0U) & (firstFlag ^ firstDiff)) < 0;
                        }
                        // Pair 0 has a zero flag, so its value at block+40, written as 2 above, is
                        // copied to block+24.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 1, 1);
                            ctx.R0 = Loads.Word(ctx.R1 + 40U, 3759923227U);
                            Write32(ctx.R1 + 24U, ctx.R0);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            bool foundFree = false;
                            // Scans pairs 1 to 3 for the first zero flag; reaching index 4 leaves
                            // block+24 unchanged.
                            while (true)
                            {
                                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                                ctx.R5 += 1U;
                                var searchIndex = ctx.R5;
                                var searchCount = ctx.R6;
                                var searchDiff = searchIndex - searchCount;
                                ctx.N = (int)searchDiff < 0;
                                ctx.Z = searchDiff == 0U;
                                ctx.C = searchIndex >= searchCount;
                                ctx.V = (int)((searchIndex ^ searchCount) & (searchIndex ^ searchDiff)) < 0;
                                if (ctx.N == ctx.V)
                                {
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                Scheduler.Cycles += 2 + ROMFetch(4, 0, 2, 0, 2);
                                // The block pointer is reloaded on each step; the flag address is
                                // block+76 plus twice the index.
                                ctx.R2 = Loads.Word(ctx.R4, 470883345U);
                                ctx.R0 = ctx.R5 << 1;
                                ctx.R1 = ctx.R2;
                                ctx.R1 += 76U;
                                ctx.R1 += ctx.R0;
                                ctx.R0 = Loads.Halfword(ctx.R1, 3522482676U);
                                ctx.Z = ctx.R0 == 0U;
                                if (ctx.Z)
                                {
                                    foundFree = true;
                                    break;
                                }
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            if (foundFree)
                            {
                                Scheduler.Cycles += 1 + ROMFetch(4, 0, 0, 1, 1);
                                // The value address is block+40 plus eight times the index; for
                                // index 2 that is block+56, written as 6 above.
                                ctx.R0 = ctx.R5 << 3;
                                ctx.R1 = ctx.R2;
                                ctx.R1 += 40U;
                                var tableBase = ctx.R1;
                                var entryOffset = ctx.R0;
                                var entryAddr = tableBase + entryOffset;
                                ctx.N = (int)entryAddr < 0;
                                ctx.Z = entryAddr == 0U;
                                ctx.C = entryAddr < tableBase;
                                ctx.V = (int)((tableBase ^ entryAddr) & (entryOffset ^ entryAddr)) < 0;
                                ctx.R1 = entryAddr;
                                ctx.R0 = Loads.Word(ctx.R1, 3169893616U);
                                Write32(ctx.R2 + 24U, ctx.R0);
                            }
                        }
                    }
                }
                // Pops R4 to R7 from the four lowest saved words, then the link into R0.
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                var restoreBase = ctx.R13;
                ctx.R4 = Read32(restoreBase, 1191200512U);
                ctx.R5 = Read32(restoreBase + 4U, 1191200512U);
                ctx.R6 = Read32(restoreBase + 8U, 1191200512U);
                ctx.R7 = Read32(restoreBase + 12U, 1191200512U);
                Scheduler.Cycles -= SequentialSaving(restoreBase, 4);
                ctx.R13 = restoreBase + 16U;
                var savedLinkAddr = ctx.R13;
                ctx.R0 = Read32(savedLinkAddr, 3052451312U);
                ctx.R13 = savedLinkAddr + 4U;
                var target = ctx.R0;
                Scheduler.Cycles += JumpCycles(target, (target & 1U) != 0U);
                // Works as in sub_8017598: a matching link returns, a target from 0x80175FE up to
                // 186 bytes past it throws JumpError, and any other target goes to IndirectJump.
                if ((target & ~1U) != returnAddress) {
                    if ((target & ~1U) - 0x80175FEU < 186U) {
                        throw JumpError("BuildKangaskhanMainMenu", 0x80176B6U, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
        }
    }
}
