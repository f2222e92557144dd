/*
 * Models ARM routines on a RecompContext: registers R0–R14 and flags N, Z, C, V live in ctx,
 * memory goes through the Word, Halfword, Read32 and Write helpers, and every step adds its cost
 * to Scheduler.Cycles. Each method charges its entry fetches and runs Recomp.HandleEvents once the
 * cycle count reaches Scheduler.NextEvent. Apart from nullsub_164, each method saves registers in
 * a stack frame at R13. Calls set R14 to a resume value and then check Recomp.IsUnwinding with
 * Recomp.TryResumeAt. On exit these methods pop the saved R14 and either return, throw
 * Recomp.JumpError for a target inside their own reported span, or hand off to
 * Recomp.IndirectJump. sub_8008468 reorders its arguments for sub_80084A4, which rewrites the high
 * four bits of a clipped rectangle of 16-bit entries, while AskToResetToDefault gates
 * InitializeGameOptions and sub_803E13C on the result of DisplayDungeonYesNoMessage_Async.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;


namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Saves R14 and calls DisplayDungeonYesNoMessage_Async with R0 = 0, R1 = the word at
            /// 0x080FEC28 and R2 = 0. Only when that call leaves exactly 1 in R0 does it run
            /// InitializeGameOptions with R0 = 0 and then sub_803E13C; any other R0 skips both.
            /// </summary>
            public static void AskToResetToDefault(RecompContext ctx) {
                // Bit 0 is cleared so the popped target can be matched whether or not its low bit
                // is set; 0x080650AB and 0x080650AA both give 0x080650AA.
                uint returnAddr = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                uint spPush = ctx.R13;
                // Only R14 is saved, because the nested calls overwrite it; this 4-byte slot is
                // popped back into R0 at the end.
                Write32(spPush - 4u, ctx.R14); ctx.R13 = spPush - 4u;
                ctx.R0 = 0x080FEC28u;
                ctx.R1 = Word(ctx.R0, 570434048u);

                // R0 and R2 are zeroed through one value; N and Z reflect that zero result.
                ctx.R0 = 0; ctx.N = ((int)(ctx.R0) < 0); ctx.Z = ((ctx.R0) == 0); ctx.R2 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // R14 holds the resume point with bit 0 set. If Recomp is unwinding and cannot
                // resume at the same address with bit 0 cleared, this method returns at once
                // without popping its frame.
                ctx.R14 = 0x080650ABu;
                Funcs.DisplayDungeonYesNoMessage_Async(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080650AAu)) { return; }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Full subtract-and-flag compare of R0 with 1, but only Z decides the branch: R0 =
                // 1 takes the reset path, while 0, 2 or any other value does not.
                uint cmpLhs = ctx.R0; uint cmpRhs = 1; uint cmpDiff = cmpLhs - cmpRhs;
                ctx.N = ((int)cmpDiff) < 0; ctx.Z = (cmpDiff) == 0;
                ctx.C = cmpLhs >= cmpRhs; ctx.V = (((((cmpLhs) ^ (cmpRhs)) & ((cmpLhs) ^ (cmpDiff))) & (1u << 31)) != 0);
                if (ctx.Z == true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                    ctx.R0 = 0; ctx.N = ((int)(ctx.R0) < 0); ctx.Z = ((ctx.R0) == 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080650B5u;
                    Funcs.InitializeGameOptions(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080650B4u)) { return; }

                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                    // sub_803E13C is called with whatever registers InitializeGameOptions left
                    // behind.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080650B9u;
                    Funcs.sub_803E13C(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080650B8u)) { return; }
                } else {
                    // The skipped path only charges one branch fetch.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // The saved R14 is popped into R0, not R14, so R0 no longer holds the prompt
                // result when this method leaves.
                uint spPop = ctx.R13; uint popAddr = spPop; ctx.R0 = Read32(popAddr, 3962104872u); ctx.R13 = spPop + 4u;
                uint jumpAddr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddr, (jumpAddr & 1u) != 0u);
                // A target equal to the entry return address returns normally. One inside
                // 0x0806509E–0x080650BF, the span reported under this method's name, throws
                // Recomp.JumpError. Any other target goes to Recomp.IndirectJump.
                if ((jumpAddr & ~1u) == returnAddr)
                    { return; }
                else if ((jumpAddr & ~1u) >= 0x0806509Eu && (jumpAddr & ~1u) < 0x080650C0u) { throw Recomp.JumpError("AskToResetToDefault", 0x080650BAu, jumpAddr); }
                else
                    { Recomp.IndirectJump(ctx, jumpAddr); }
            }

            /// <summary>
            /// Shifts its arguments two places and calls sub_80084A4 with 0x02027370 in R0 and
            /// 0x0202B038 in R1. Example: entry R0 = a, R1 = b, R2 = c, R3 = d with stacked words
            /// e, f become callee R2 = a, R3 = b with stacked words c, d, e, f.
            /// </summary>
            public static void sub_8008468(RecompContext ctx) {
                uint returnAddr = ctx.R14 & ~1u;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 4, 3, 7, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // The frame stores R4, R5, R6 and R14 in 16 bytes, then R8 in 4 more, then
                // reserves 16 bytes, so R13 ends 36 bytes below its entry value.
                uint spPush = ctx.R13; uint pushBase = spPush - 16u;
                Write32(pushBase, ctx.R4); Write32(pushBase + 4u, ctx.R5); Write32(pushBase + 8u, ctx.R6); Write32(pushBase + 12u, ctx.R14);
                // SequentialSaving credits back cycles for the consecutive stores, given their
                // base address and word count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 4);
                ctx.R13 = spPush - 16u;
                // R8 is saved by copying it into R6 first, which is why R6 had to be pushed before
                // being overwritten.
                ctx.R6 = ctx.R8;
                uint spPushHigh = ctx.R13; Write32(spPushHigh - 4u, ctx.R6); ctx.R13 = spPushHigh - 4u;
                ctx.R13 = ctx.R13 - 16u;

                ctx.R6 = ctx.R0;

                ctx.R8 = ctx.R1;

                // With the 36-byte frame, R13+36 and R13+40 are the entry stack pointer and the
                // word after it, the first two stacked arguments of this routine.
                ctx.R4 = Word(ctx.R13 + 36u, 1208436743u);

                ctx.R5 = Word(ctx.R13 + 40u, 1225279752u);

                ctx.R0 = 0x02027370u;

                ctx.R1 = 0x0202B038u;

                // These four words become the callee's stacked arguments, since sub_80084A4 reads
                // them 36 to 48 bytes above its own frame.
                Write32(ctx.R13, ctx.R2);

                Write32(ctx.R13 + 4u, ctx.R3);

                Write32(ctx.R13 + 8u, ctx.R4);

                Write32(ctx.R13 + 12u, ctx.R5);

                // Adding zero copies the entry R0 into R2 while setting N and Z from it; C and V
                // always come out clear here.
                uint addLhs = ctx.R6; uint addRhs = 0; uint addSum = addLhs + addRhs;
                ctx.N = ((int)addSum) < 0; ctx.Z = (addSum) == 0; ctx.C = (addSum < addLhs); ctx.V = (((((addLhs) ^ (addSum)) & ((addRhs) ^ (addSum))) & (1u << 31)) != 0);
                ctx.R2 = addSum;

                ctx.R3 = ctx.R8;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // If a TryResumeAt during unwinding fails, this method returns with its frame
                // still on the stack.
                ctx.R14 = 0x0800848Du;
                Funcs.sub_80084A4(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800848Cu)) { return; }

                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                // Unwinds in reverse order: it drops the 16-byte argument area, restores R8
                // through R3, then restores R4–R6, then takes the saved R14 into R0 as the jump
                // target.
                ctx.R13 = ctx.R13 + 16u;
                uint spPopHigh = ctx.R13; uint popHighAddr = spPopHigh;
                ctx.R3 = Read32(popHighAddr, 3161504880u); ctx.R13 = spPopHigh + 4u; ctx.R8 = ctx.R3;
                uint spPop = ctx.R13; uint popAddr = spPop; ctx.R4 = Read32(popAddr, 1191200512u); ctx.R5 = Read32(popAddr + 4u, 1191200512u); ctx.R6 = Read32(popAddr + 8u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddr, 3);
                ctx.R13 = spPop + 12u;
                uint spPc = ctx.R13; uint pcAddr = spPc; ctx.R0 = Read32(pcAddr, 1936749424u); ctx.R13 = spPc + 4u;
                uint jumpAddr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddr, (jumpAddr & 1u) != 0u);
                // Same exit check as in AskToResetToDefault, with 0x0800846A–0x0800849F as the
                // span reported under this method's name.
                if ((jumpAddr & ~1u) == returnAddr)
                    { return; }
                else if ((jumpAddr & ~1u) >= 0x0800846Au && (jumpAddr & ~1u) < 0x080084A0u) { throw Recomp.JumpError("sub_8008468", 0x08008496u, jumpAddr); }
                else
                    { Recomp.IndirectJump(ctx, jumpAddr); }
            }

            /// <summary>
            /// Charges one fetch, handles due events and leaves through R14 without touching other
            /// registers or memory. The target and returnAddr both come from the same R14 value, so
            /// it returns to its caller.
            /// </summary>
            public static void nullsub_164(RecompContext ctx) {
                uint returnAddr = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                uint jumpAddr = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddr, (jumpAddr & 1u) != 0u);
                if ((jumpAddr & ~1u) != returnAddr)
                    { Recomp.IndirectJump(ctx, jumpAddr); }
            }

            /// <summary>
            /// Rewrites the top four bits of 16-bit entries in a rectangle. R0 + R2*72 selects a
            /// 72-byte record whose signed halfwords at offsets 0 and 2 are added to column and
            /// row, while those at 4 and 8 act as column and row limits. R1 is the grid base, with
            /// rows 64 bytes apart. R3 and the first three stacked words (start column, start row,
            /// width, height) are each divided by 8. The fourth stacked word supplies the new bits.
            /// </summary>
            public static void sub_80084A4(RecompContext ctx) {
                uint returnAddr = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 3, 4, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // R4–R7 and R14 take 20 bytes, R8–R10 take 12 more via R5–R7, plus a 4-byte slot:
                // 36 bytes in all, so R13+36..R13+48 are the four stacked arguments.
                uint spPush = ctx.R13; uint pushBase = spPush - 20u;
                Write32(pushBase, ctx.R4); Write32(pushBase + 4u, ctx.R5); Write32(pushBase + 8u, ctx.R6); Write32(pushBase + 12u, ctx.R7); Write32(pushBase + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
                ctx.R13 = spPush - 20u;
                ctx.R7 = ctx.R10;

                ctx.R6 = ctx.R9;

                ctx.R5 = ctx.R8;
                uint spPushHigh = ctx.R13; uint pushHighBase = spPushHigh - 12u;
                Write32(pushHighBase, ctx.R5); Write32(pushHighBase + 4u, ctx.R6); Write32(pushHighBase + 8u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushHighBase, 3);
                ctx.R13 = spPushHigh - 12u;
                ctx.R13 = ctx.R13 - 4u;

                // The grid base is parked in the bottom slot because R1 is reused for the record
                // offset; both write passes reload it from R13.
                Write32(ctx.R13, ctx.R1);

                ctx.R10 = ctx.R3;

                ctx.R6 = Word(ctx.R13 + 36u, 2567674123u);

                ctx.R7 = Word(ctx.R13 + 40u, 1183598220u);

                ctx.R1 = Word(ctx.R13 + 44u, 13697233u);

                ctx.R12 = ctx.R1;

                // R2*72 is built from shifts and an add: R2<<3 gives 8*R2, adding R2 gives 9*R2,
                // and <<3 gives 72*R2. For R2 = 2 this runs 16, 18, 144, so R4 = R0 + 144.
                ctx.R1 = ctx.R2 << 3;

                ctx.R1 = ctx.R1 + ctx.R2;

                ctx.R1 = ctx.R1 << 3;

                ctx.R4 = ctx.R0 + ctx.R1;

                ctx.R0 = ctx.R10;
                // Each of the four values gets a signed divide by 8 rounding toward zero: a
                // negative value has 7 added before the arithmetic shift. For -9, -9 + 7 = -2 and
                // >>3 gives -1, where a plain shift would give -2; 17 becomes 2 with no
                // adjustment. N == V after comparing with zero means signed non-negative.
                uint cmpXLhs = ctx.R0; uint cmpXRhs = 0; uint cmpXDiff = cmpXLhs - cmpXRhs;
                ctx.N = ((int)cmpXDiff) < 0; ctx.V = (((((cmpXLhs) ^ (cmpXRhs)) & ((cmpXLhs) ^ (cmpXDiff))) & (1u << 31)) != 0);
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 + 7u;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);

                ctx.R0 = (uint)((int)ctx.R0 >> 3); ctx.R10 = ctx.R0;

                ctx.R0 = ctx.R6;
                uint cmpYLhs = ctx.R6; uint cmpYRhs = 0; uint cmpYDiff = cmpYLhs - cmpYRhs;
                ctx.N = ((int)cmpYDiff) < 0; ctx.V = (((((cmpYLhs) ^ (cmpYRhs)) & ((cmpYLhs) ^ (cmpYDiff))) & (1u << 31)) != 0);
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R6 + 7u;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

                ctx.R6 = (uint)((int)ctx.R0 >> 3);

                ctx.R0 = ctx.R7;
                uint cmpWLhs = ctx.R7; uint cmpWRhs = 0; uint cmpWDiff = cmpWLhs - cmpWRhs;
                ctx.N = ((int)cmpWDiff) < 0; ctx.V = (((((cmpWLhs) ^ (cmpWRhs)) & ((cmpWLhs) ^ (cmpWDiff))) & (1u << 31)) != 0);
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R7 + 7u;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

                ctx.R7 = (uint)((int)ctx.R0 >> 3);

                ctx.R0 = ctx.R12;
                uint cmpHLhs = ctx.R0; uint cmpHRhs = 0; uint cmpHDiff = cmpHLhs - cmpHRhs;
                ctx.N = ((int)cmpHDiff) < 0; ctx.V = (((((cmpHLhs) ^ (cmpHRhs)) & ((cmpHLhs) ^ (cmpHDiff))) & (1u << 31)) != 0);
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 + 7u;
                }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 3, 0, 2);

                ctx.R0 = (uint)((int)ctx.R0 >> 3); ctx.R12 = ctx.R0;

                ctx.R2 = Word(ctx.R13 + 48u, 2450297356u);

                // The fourth stacked argument is moved into bits 12–15 and stored back, so every
                // write pass reads a ready mask; bits above 15 are dropped by the 16-bit store.
                ctx.R2 = ctx.R2 << 12;

                Write32(ctx.R13 + 48u, ctx.R2);

                ctx.R1 = 8u;

                // Nothing is written when the start row is already at or past the signed row limit
                // at record offset 8, or when the height after division is zero or negative.
                ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 3661158968u);
                uint cmpRowLhs = ctx.R6; uint cmpRowRhs = ctx.R0; uint cmpRowDiff = cmpRowLhs - cmpRowRhs;
                ctx.N = ((int)cmpRowDiff) < 0; ctx.Z = (cmpRowDiff) == 0; ctx.C = cmpRowLhs >= cmpRowRhs; ctx.V = (((((cmpRowLhs) ^ (cmpRowRhs)) & ((cmpRowLhs) ^ (cmpRowDiff))) & (1u << 31)) != 0);
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // R8 counts finished rows against R12.
                    ctx.R2 = 0; ctx.R8 = ctx.R2;
                    uint cmpCountLhs = ctx.R8; uint cmpCountRhs = ctx.R12; uint cmpCountDiff = cmpCountLhs - cmpCountRhs;
                    ctx.N = ((int)cmpCountDiff) < 0; ctx.Z = (cmpCountDiff) == 0; ctx.C = cmpCountLhs >= cmpCountRhs; ctx.V = (((((cmpCountLhs) ^ (cmpCountRhs)) & ((cmpCountLhs) ^ (cmpCountDiff))) & (1u << 31)) != 0);
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }

                            // Each row restarts at the start column. R9 holds the next row number
                            // because R6 must stay the current row through the column loop.
                            ctx.R3 = ctx.R10;

                            ctx.R0 = ctx.R6 + 1u;

                            ctx.R9 = ctx.R0;
                            uint widthLhs = ctx.R7; uint widthRhs = 0; uint widthDiff = widthLhs - widthRhs;
                            ctx.N = ((int)widthDiff) < 0; ctx.Z = (widthDiff) == 0; ctx.V = (((((widthLhs) ^ (widthRhs)) & ((widthLhs) ^ (widthDiff))) & (1u << 31)) != 0);
                            // A width of zero or less (Z set, or N != V) skips the column loop,
                            // but the row still counts toward R12.
                            if (ctx.Z == true || ctx.N != ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R5 = ctx.R7;
                                // HandleEvents runs inside both loops, so long fills let scheduled
                                // events fire between entries.
                                while (true) {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }

                                    ctx.R1 = 4u;

                                    // A column at or past the signed limit at record offset 4 is
                                    // skipped but still advances R3 and uses up one count in R5;
                                    // no lower bound is checked.
                                    ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 3659389469u);
                                    uint colLhs = ctx.R3; uint colRhs = ctx.R0; uint colDiff = colLhs - colRhs;
                                    ctx.N = ((int)colDiff) < 0; ctx.V = (((((colLhs) ^ (colRhs)) & ((colLhs) ^ (colDiff))) & (1u << 31)) != 0);
                                    if (ctx.N == ctx.V) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += 10 + CPUTiming.ROMFetch(10, 3, 9, 2, 8);

                                        ctx.R2 = 2u;

                                        // Entry address = base + (rowOrigin + row)*64 + (colOrigin
                                        // + col)*2. With column origin 1, row origin 2, row 3,
                                        // column 4 and base B, this gives B + 5*64 + 5*2 = B +
                                        // 330.
                                        ctx.R0 = SignedHalfword(ctx.R4 + ctx.R2, 570434048u);

                                        ctx.R0 = ctx.R0 + ctx.R6;

                                        ctx.R2 = 0;

                                        ctx.R1 = SignedHalfword(ctx.R4 + ctx.R2, 4784201u);

                                        ctx.R1 = ctx.R1 + ctx.R3;

                                        ctx.R1 = ctx.R1 << 1;

                                        ctx.R0 = ctx.R0 << 6;

                                        ctx.R2 = Word(ctx.R13, 403249161u);

                                        ctx.R0 = ctx.R0 + ctx.R2;

                                        ctx.R1 = ctx.R1 + ctx.R0;

                                        ctx.R2 = Halfword(ctx.R1, 1074806800u);

                                        // The first pass keeps only bits 0–11 of the entry and
                                        // stores it back.
                                        ctx.R0 = 4095u;

                                        ctx.R0 = ctx.R0 & ctx.R2;

                                        Write16(ctx.R1, (ushort)ctx.R0);

                                        ctx.R1 = 2u;

                                        // The second pass recomputes the same address from scratch
                                        // and ORs in the mask from R13+48. Entry 0x5123 with value
                                        // 3 becomes 0x0123, then 0x3123.
                                        ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 570434048u);

                                        ctx.R0 = ctx.R0 + ctx.R6;

                                        ctx.R2 = 0;

                                        ctx.R1 = SignedHalfword(ctx.R4 + ctx.R2, 4784201u);

                                        ctx.R1 = ctx.R1 + ctx.R3;

                                        ctx.R1 = ctx.R1 << 1;

                                        ctx.R0 = ctx.R0 << 6;

                                        ctx.R2 = Word(ctx.R13, 403249161u);

                                        ctx.R0 = ctx.R0 + ctx.R2;

                                        ctx.R1 = ctx.R1 + ctx.R0;

                                        ctx.R2 = Halfword(ctx.R1, 1125139216u);

                                        ctx.R0 = Word(ctx.R13 + 48u, 2148040712u);
                                        ctx.R0 = ctx.R0 | ctx.R2;

                                        Write16(ctx.R1, (ushort)ctx.R0);
                                    }

                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

                                    ctx.R3 = ctx.R3 + 1u;

                                    // R5 counts the width down, and the loop exits at zero; width
                                    // is at least 1 on entry here.
                                    ctx.R5 = ctx.R5 - 1u;
                                    uint remaining = ctx.R5;
                                    ctx.Z = ((remaining) == 0);
                                    if (ctx.Z) {
                                        break;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }

                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);

                            // Moves to the next row, then stops once that row reaches the limit at
                            // offset 8, or once R8 plus one reaches R12.
                            ctx.R6 = ctx.R9;

                            ctx.R1 = 8u;

                            ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 3657685507u);
                            uint rowLhs = ctx.R6; uint rowRhs = ctx.R0; uint rowDiff = rowLhs - rowRhs;
                            ctx.N = ((int)rowDiff) < 0; ctx.Z = (rowDiff) == 0; ctx.C = rowLhs >= rowRhs; ctx.V = (((((rowLhs) ^ (rowRhs)) & ((rowLhs) ^ (rowDiff))) & (1u << 31)) != 0);
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }

                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

                            ctx.R2 = 1u;

                            ctx.R8 = ctx.R8 + ctx.R2;
                            uint countLhs = ctx.R8; uint countRhs = ctx.R12; uint countDiff = countLhs - countRhs;
                            ctx.N = ((int)countDiff) < 0; ctx.Z = (countDiff) == 0; ctx.C = countLhs >= countRhs; ctx.V = (((((countLhs) ^ (countRhs)) & ((countLhs) ^ (countDiff))) & (1u << 31)) != 0);
                            if (ctx.N == ctx.V) {
                                break;
                            }

                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }

                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // The epilogue drops the 4-byte slot, restores R8–R10 via R3–R5, then R4–R7, and
                // takes the saved R14 into R0 as the jump target.
                ctx.R13 = ctx.R13 + 4u;
                uint spPopHigh = ctx.R13; uint popHighAddr = spPopHigh;
                ctx.R3 = Read32(popHighAddr, 1184974497u); ctx.R4 = Read32(popHighAddr + 4u, 1184974497u); ctx.R5 = Read32(popHighAddr + 8u, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popHighAddr, 3);
                ctx.R13 = spPopHigh + 12u;
                ctx.R8 = ctx.R3; ctx.R9 = ctx.R4; ctx.R10 = ctx.R5;
                uint spPop = ctx.R13; uint popAddr = spPop; ctx.R4 = Read32(popAddr, 1191200512u); ctx.R5 = Read32(popAddr + 4u, 1191200512u); ctx.R6 = Read32(popAddr + 8u, 1191200512u); ctx.R7 = Read32(popAddr + 12u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddr, 4);
                ctx.R13 = spPop + 16u;
                uint spPc = ctx.R13; uint pcAddr = spPc; ctx.R0 = Read32(pcAddr, 268374015u); ctx.R13 = spPc + 4u;
                uint jumpAddr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddr, (jumpAddr & 1u) != 0u);
                // Same exit check, with 0x080084A6–0x08008583 as the span reported under this
                // method's name.
                if ((jumpAddr & ~1u) == returnAddr)
                    { return; }
                else if ((jumpAddr & ~1u) >= 0x080084A6u && (jumpAddr & ~1u) < 0x08008584u) { throw Recomp.JumpError("sub_80084A4", 0x0800857Eu, jumpAddr); }
                else
                    { Recomp.IndirectJump(ctx, jumpAddr); }
            }
        }
    }
}
