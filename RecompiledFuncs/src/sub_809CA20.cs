/*
 * Runs guest CPU routines against a RecompContext register set, charging each step's cost to
 * Scheduler.Cycles and servicing due events on entry. sub_809CA20 reads a record pointer from the
 * word at 50338664 and resets or advances fields of that record. It then uses the halfword at
 * offset 10 as an index into one of two word tables and calls a fixed set of nullsub helpers, each
 * of which only charges a cycle and returns. InitInternalScriptItemsData stores the result of
 * MemoryAlloc in the word at 33790432 and fills offsets 4 and 8 of it, and
 * FreeInternalScriptItemsData reads that same word back, passes it to MemoryFree and then zeroes
 * it. Every routine ends by comparing the popped or current return address with R14 as seen on
 * entry, and calls Recomp.IndirectJump when they differ.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs 
{ 
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void sub_809CA20(RecompContext ctx)
            {
                // The return address with bit 0 cleared. The exit path compares the popped value
                // against it to choose between a plain return and Recomp.IndirectJump.
                uint lr = ctx.R14 & ~1U;
                // The entry cost is charged first so the event check below sees it. Events are
                // serviced at most once here, before the body runs.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // Pushes R14 one word below the incoming stack pointer. The matching pop at L6
                // reads it back and restores R13, and every path that finishes normally ends at
                // L6.
                uint _frame = ctx.R13;
                Memory.Write32(_frame - 4, ctx.R14);
                ctx.R13 = _frame - 4;
                // R1 keeps this fixed address through the first half. The record pointer is loaded
                // from it here and loaded again after the reset block.
                ctx.R1 = 50338664;
                ctx.R2 = Loads.Word(ctx.R1, 671098880u);
                // R2 is the record pointer. A nonzero first word in the record triggers the reset
                // of offsets 0, 4 and 12 below.
                ctx.R0 = Loads.Word(ctx.R2, 3490041861u);
                uint t1 = ctx.R0;
                ctx.Z = t1 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 3, 2, 0, 0);
                    ctx.R0 = 0;
                    // Reset: word 0 becomes 0, word 4 becomes 31 and byte 12 becomes 1.
                    Memory.Write32(ctx.R2 + 0, ctx.R0);
                    ctx.R0 = 31;
                    Memory.Write32(ctx.R2 + 4, ctx.R0);
                    ctx.R0 = 1;
                    Memory.Write8(ctx.R2 + 12, (byte)ctx.R0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Reloads the pointer instead of reusing R2, so R1 holds the record for the rest
                // of this path and at L7.
                ctx.R1 = Loads.Word(ctx.R1, 671098880u);
                // Byte 12 picks the branch. Zero goes to L7, which uses the second table and
                // writes no fields. Non-zero copies the state and dispatches through the first
                // table, then clears the byte at L5.
                ctx.R0 = Memory.Read8(ctx.R1 + 12, 3495153747u);
                uint t3 = ctx.R0;
                ctx.Z = t3 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L7;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                ctx.R0 = Loads.Halfword(ctx.R1 + 8, 67109888u);
                // Copies the halfword at offset 8 into offset 10, which the dispatch at exit reads
                // as its index.
                Memory.Write16(ctx.R1 + 10, (ushort)ctx.R0);
                // A left then right shift by 16 on an unsigned value keeps only the low 16 bits,
                // e.g. 65540 becomes 4.
                ctx.R0 <<= 16;
                ctx.R0 >>= 16;
                // Only a copied value of exactly 4 continues here. Any other value goes straight
                // to the dispatch at exit.
                uint t6 = ctx.R0 - 4;
                ctx.Z = t6 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto exit;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // When the value is 4 and the word at offset 16 is zero, offset 10 is overwritten
                // with 2, the zero in R2 is stored at offset 28, and byte 32 is cleared. A
                // non-zero word skips these writes.
                ctx.R2 = Loads.Word(ctx.R1 + 16, 3506819333u);
                uint t8 = ctx.R2;
                ctx.Z = t8 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto exit;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 1, 1, 0);
                ctx.R0 = 2;
                Memory.Write16(ctx.R1 + 10, (ushort)ctx.R0);
                Memory.Write32(ctx.R1 + 28, ctx.R2);
                // R1 is advanced only for this byte store. The exit block reloads the pointer, so
                // nothing after it depends on R1.
                ctx.R1 += 32;
                ctx.R0 = 0;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
            // Despite its label, this is the first dispatch, not the return. It is reached by
            // falling through and by both early gotos above.
            exit:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                ctx.R0 = 50338664;
                ctx.R0 = Loads.Word(ctx.R0, 671426565u);
                // The index comes from offset 10 after any change above, so a 2 written just
                // before is dispatched as 2.
                ctx.R0 = Loads.Halfword(ctx.R0 + 10, 3627604024u);
                uint t14 = ctx.R0;
                uint t15 = 5;
                // Unsigned compare with 5, where only C and Z decide the branch and values above 5
                // (C set, Z clear) skip to L5. For example, 7 - 5 = 2 gives C=1, Z=0 and skips,
                // while 5 gives Z=1 and 3 gives C=0, and both of those dispatch.
                uint t16 = t14 - t15;
                ctx.Z = t16 == 0;
                ctx.C = t14 >= t15;
                ctx.V = (int)((t14 ^ t15) & (t14 ^ t16)) < 0;
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L5;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each table entry is 4 bytes. Index 3 becomes 12, which added to 134859388 gives
                // 134859400, and the word read there is the target.
                ctx.R0 <<= 2;
                ctx.R1 = 134859388;
                uint t18 = ctx.R0;
                uint t19 = ctx.R1;
                uint t20 = t18 + t19;
                ctx.N = (int)t20 < 0;
                ctx.Z = t20 == 0;
                ctx.C = t20 < t18;
                ctx.V = (int)((t18 ^ t20) & (t19 ^ t20)) < 0;
                ctx.R0 = t20;
                ctx.R0 = Loads.Word(ctx.R0, 0u);
                uint t22 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Bit 0 is cleared before matching, so an entry with the low bit set still selects
                // its label. A target outside the five listed ones throws SwitchError instead of
                // jumping.
                switch (t22 & ~1UL)
                {
                    case 134859412: goto L0;
                    case 134859440: goto L1;
                    case 134859454: goto L2;
                    case 134859464: goto L3;
                    case 134859474: goto L4;
                    default: throw Recomp.SwitchError(nameof(sub_809CA20), 134859376, t22);
                }
            // L0 calls three helpers in order and then sets byte 13 of the record to 1, a write
            // that no other case makes.
            L0:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is set to the resume address with bit 0 set. The callee clears that bit for
                // its own return check.
                ctx.R14 = 134859417;
                Funcs.nullsub_111(ctx);
                // If an unwind is in progress and cannot resume at this call site (the return
                // address with bit 0 cleared, 134859417 → 134859416), the method returns at once.
                // That skips everything after it, including the stack pop.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134859416)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134859421;
                Funcs.nullsub_113(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134859420)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134859425;
                Funcs.nullsub_112(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134859424)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
                ctx.R0 = 50338664;
                // Reloads the record pointer, because R1 held the table base during dispatch.
                ctx.R1 = Loads.Word(ctx.R0, 1934127944u);
                ctx.R0 = 1;
                Memory.Write8(ctx.R1 + 13, (byte)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L5;
            L1:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134859445;
                Funcs.nullsub_114(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134859444)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134859449;
                Funcs.nullsub_115(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134859448)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134859453;
                Funcs.nullsub_116(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134859452)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L5;
            L2:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134859459;
                Funcs.nullsub_109(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134859458)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134859463;
                Funcs.nullsub_110(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134859462)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L5;
            L3:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134859469;
                Funcs.nullsub_107(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134859468)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134859473;
                Funcs.nullsub_108(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134859472)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L5;
            // L4 runs the same two helpers as L3 with its own resume addresses, and falls through
            // into L5 instead of jumping.
            L4:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134859479;
                Funcs.nullsub_107(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134859478)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134859483;
                Funcs.nullsub_108(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134859482)) return;
            // Every first-table case, and an index above 5, ends here. Byte 12 is cleared, so the
            // next call takes L7 unless the reset at the top or other code sets the byte again.
            L5:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
                ctx.R0 = 50338664;
                ctx.R1 = Loads.Word(ctx.R0, 1929933576u);
                // The zero is produced by a flag-setting move, so N and Z end up 0 and 1, as that
                // move would leave them.
                uint t67 = 0;
                ctx.N = (int)t67 < 0;
                ctx.Z = t67 == 0;
                ctx.R0 = t67;
                Memory.Write8(ctx.R1 + 12, (byte)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L6;
            // Reached only when byte 12 is zero. R1 still holds the record pointer loaded after
            // the reset block, and this path writes no fields.
            L7:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Halfword(ctx.R1 + 10, 3625441303u);
                uint t71 = ctx.R0;
                uint t72 = 5;
                // Same unsigned bound as the first dispatch: an index above 5 returns without
                // calling anything.
                uint t73 = t71 - t72;
                ctx.N = (int)t73 < 0;
                ctx.Z = t73 == 0;
                ctx.C = t71 >= t72;
                ctx.V = (int)((t71 ^ t72) & (t71 ^ t73)) < 0;
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L6;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Second table at 134859516 with 4-byte entries; for example, index 1 reads the
                // word at 134859520.
                ctx.R0 <<= 2;
                ctx.R1 = 134859516;
                uint t75 = ctx.R0;
                uint t76 = ctx.R1;
                uint t77 = t75 + t76;
                ctx.N = (int)t77 < 0;
                ctx.Z = t77 == 0;
                ctx.C = t77 < t75;
                ctx.V = (int)((t75 ^ t77) & (t76 ^ t77)) < 0;
                ctx.R0 = t77;
                ctx.R0 = Loads.Word(ctx.R0, 3405564668u);
                uint t79 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Only three targets are valid here, and one of them is L6 itself, so some indexes
                // return with no helper call. Any other target throws SwitchError.
                switch (t79 & ~1UL)
                {
                    case 134859540: goto L8;
                    case 134859546: goto L9;
                    case 134859550: goto L6;
                    default: throw Recomp.SwitchError(nameof(sub_809CA20), 134859510, t79);
                }
            L8:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134859545;
                Funcs.nullsub_113(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134859544)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L6;
            L9:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134859551;
                Funcs.nullsub_116(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134859550)) return;
            // Common epilogue: pops the word stored at entry into R0, overwriting whatever R0
            // carried, and restores R13.
            L6:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint _pop = ctx.R13;
                uint t80 = _pop + 0;
                ctx.R0 = Memory.Read32(t80, 0u);
                ctx.R13 = _pop + 4;
                uint t81 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(t81, (t81 & 1) != 0);
                // A popped address equal to the entry R14 is a normal return. Otherwise, a target
                // among the 256 addresses from 134859298 throws JumpError, and anything else goes
                // to IndirectJump. The unsigned subtraction wraps for lower targets so they fall
                // outside the range, while e.g. 134859300 gives 2 and throws.
                if ((t81 & ~1UL) != lr)
                {
                    if (((t81 & ~1UL) - 134859298) < 256)
                        throw Recomp.JumpError(nameof(sub_809CA20), 134859552, t81);
                    Recomp.IndirectJump(ctx, t81);
                }
            }
            /// <summary>
            /// Does no work besides charging one fetch and servicing due events. Nothing here
            /// writes R14, so the value compared against lr can differ only if HandleEvents changed
            /// it, and only then is IndirectJump called.
            /// </summary>
            public static void nullsub_106(RecompContext ctx)
            {
                uint lr = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint t0 = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(t0, (t0 & 1) != 0);
                if ((t0 & ~1UL) != lr)
                    Recomp.IndirectJump(ctx, t0);
            }
            /// <summary>
            /// Same body as nullsub_106. sub_809CA20 calls it in L3 and L4, each time before
            /// nullsub_108.
            /// </summary>
            public static void nullsub_107(RecompContext ctx)
            {
                uint lr = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint t0 = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(t0, (t0 & 1) != 0);
                if ((t0 & ~1UL) != lr)
                    Recomp.IndirectJump(ctx, t0);
            }
            /// <summary>
            /// Same body as nullsub_106; called after nullsub_107 in L3 and L4.
            /// </summary>
            public static void nullsub_108(RecompContext ctx)
            {
                uint lr = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint t0 = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(t0, (t0 & 1) != 0);
                if ((t0 & ~1UL) != lr)
                    Recomp.IndirectJump(ctx, t0);
            }
            /// <summary>
            /// Same body as nullsub_106; L2 calls it before nullsub_110.
            /// </summary>
            public static void nullsub_109(RecompContext ctx)
            {
                uint lr = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint t0 = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(t0, (t0 & 1) != 0);
                if ((t0 & ~1UL) != lr)
                    Recomp.IndirectJump(ctx, t0);
            }
            /// <summary>
            /// Same body as nullsub_106; the second and last call in L2.
            /// </summary>
            public static void nullsub_110(RecompContext ctx)
            {
                uint lr = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint t0 = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(t0, (t0 & 1) != 0);
                if ((t0 & ~1UL) != lr)
                    Recomp.IndirectJump(ctx, t0);
            }
            /// <summary>
            /// Same body as nullsub_106; the first of the three L0 calls.
            /// </summary>
            public static void nullsub_111(RecompContext ctx)
            {
                uint lr = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint t0 = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(t0, (t0 & 1) != 0);
                if ((t0 & ~1UL) != lr)
                    Recomp.IndirectJump(ctx, t0);
            }
            /// <summary>
            /// Same body as nullsub_106; the last L0 call, after which L0 sets byte 13 of the
            /// record.
            /// </summary>
            public static void nullsub_112(RecompContext ctx)
            {
                uint lr = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint t0 = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(t0, (t0 & 1) != 0);
                if ((t0 & ~1UL) != lr)
                    Recomp.IndirectJump(ctx, t0);
            }
            /// <summary>
            /// Same body as nullsub_106. Called from L0 between nullsub_111 and nullsub_112, and as
            /// the only call in L8.
            /// </summary>
            public static void nullsub_113(RecompContext ctx)
            {
                uint lr = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint t0 = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(t0, (t0 & 1) != 0);
                if ((t0 & ~1UL) != lr)
                    Recomp.IndirectJump(ctx, t0);
            }
            /// <summary>
            /// Same body as nullsub_106; the first L1 call.
            /// </summary>
            public static void nullsub_114(RecompContext ctx)
            {
                uint lr = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint t0 = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(t0, (t0 & 1) != 0);
                if ((t0 & ~1UL) != lr)
                    Recomp.IndirectJump(ctx, t0);
            }
            /// <summary>
            /// Same body as nullsub_106; the second L1 call.
            /// </summary>
            public static void nullsub_115(RecompContext ctx)
            {
                uint lr = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint t0 = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(t0, (t0 & 1) != 0);
                if ((t0 & ~1UL) != lr)
                    Recomp.IndirectJump(ctx, t0);
            }
            /// <summary>
            /// Same body as nullsub_106. It is the last L1 call and the only call in L9.
            /// </summary>
            public static void nullsub_116(RecompContext ctx)
            {
                uint lr = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint t0 = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(t0, (t0 & 1) != 0);
                if ((t0 & ~1UL) != lr)
                    Recomp.IndirectJump(ctx, t0);
            }
            /// <summary>
            /// Calls MemoryAlloc with R0 = 12 and R1 = 6 and stores the returned R0 in the word at
            /// 33790432. It then writes 4294967295 at offset 4 and 0 at offset 8 of that block. R4
            /// is saved and restored around the body because it carries the fixed address across
            /// the call.
            /// </summary>
            public static void InitInternalScriptItemsData(RecompContext ctx)
            {
                uint lr = ctx.R14 & ~1U;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 1, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint _frame = ctx.R13;
                // Pushes R4 and R14 as two adjacent words. The pops at the end read them back in
                // the same order: R4 from the lower slot and the return address from the upper.
                Memory.Write32(_frame - 8, ctx.R4);
                Memory.Write32(_frame - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_frame - 8, 2);
                ctx.R13 = _frame - 8;
                ctx.R4 = 33790432;
                ctx.R0 = 12;
                uint t2 = 6;
                ctx.N = (int)t2 < 0;
                ctx.Z = t2 == 0;
                ctx.R1 = t2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134859613;
                Funcs.MemoryAlloc(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134859612)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 3, 3, 2, 0);
                // Depends on MemoryAlloc leaving its result in R0 and R4 unchanged, since both are
                // used directly after the call.
                Memory.Write32(ctx.R4 + 0, ctx.R0);
                ctx.R1 = 1;
                uint t7 = ctx.R1;
                uint t8 = 0;
                // 0 - 1 wraps to 4294967295 (all bits set). C and V both end clear, as a subtract
                // of 1 from 0 leaves them.
                uint t9 = t8 - t7;
                ctx.C = t8 >= t7;
                ctx.V = (int)((t8 ^ t7) & (t8 ^ t9)) < 0;
                ctx.R1 = t9;
                Memory.Write32(ctx.R0 + 4, ctx.R1);
                uint t10 = 0;
                ctx.N = (int)t10 < 0;
                ctx.Z = t10 == 0;
                ctx.R1 = t10;
                Memory.Write32(ctx.R0 + 8, ctx.R1);
                uint _pop = ctx.R13;
                uint t11 = _pop + 0;
                // R4 is restored before the return address is read, matching the push order.
                ctx.R4 = Memory.Read32(t11, 1191200512u);
                ctx.R13 = _pop + 4;
                uint _pop_1 = ctx.R13;
                uint t12 = _pop_1 + 0;
                ctx.R0 = Memory.Read32(t12, 0u);
                ctx.R13 = _pop_1 + 4;
                uint t13 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(t13, (t13 & 1) != 0);
                // A mismatched return target among the 34 addresses from 134859602 throws
                // JumpError. Any other mismatch goes to IndirectJump.
                if ((t13 & ~1UL) != lr)
                {
                    if (((t13 & ~1UL) - 134859602) < 34)
                        throw Recomp.JumpError(nameof(InitInternalScriptItemsData), 134859628, t13);
                    Recomp.IndirectJump(ctx, t13);
                }
            }
            /// <summary>
            /// Passes the word at 33790432 to MemoryFree in R0, then stores 0 there. R4 keeps the
            /// fixed address across the call so the clear hits the same word that was read.
            /// </summary>
            public static void FreeInternalScriptItemsData(RecompContext ctx)
            {
                uint lr = ctx.R14 & ~1U;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint _frame = ctx.R13;
                Memory.Write32(_frame - 8, ctx.R4);
                Memory.Write32(_frame - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_frame - 8, 2);
                ctx.R13 = _frame - 8;
                ctx.R4 = 33790432;
                ctx.R0 = Loads.Word(ctx.R4, 4231527479u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134859647;
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134859646)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 2, 0);
                uint t2 = 0;
                ctx.N = (int)t2 < 0;
                ctx.Z = t2 == 0;
                ctx.R0 = t2;
                // Clears the stored pointer after the free, so a second call with no init in
                // between passes 0 to MemoryFree.
                Memory.Write32(ctx.R4, ctx.R0);
                uint _pop = ctx.R13;
                uint t3 = _pop + 0;
                ctx.R4 = Memory.Read32(t3, 1191200512u);
                ctx.R13 = _pop + 4;
                uint _pop_1 = ctx.R13;
                uint t4 = _pop_1 + 0;
                ctx.R0 = Memory.Read32(t4, 2581633504u);
                ctx.R13 = _pop_1 + 4;
                uint t5 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(t5, (t5 & 1) != 0);
                // Same return check as the init routine, except that the range guarded by
                // JumpError is the 22 addresses from 134859638.
                if ((t5 & ~1UL) != lr)
                {
                    if (((t5 & ~1UL) - 134859638) < 22)
                        throw Recomp.JumpError(nameof(FreeInternalScriptItemsData), 134859654, t5);
                    Recomp.IndirectJump(ctx, t5);
                }
            }
        }
    } 
}
