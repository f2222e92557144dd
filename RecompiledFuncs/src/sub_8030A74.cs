/*
 * Counts and lists the entries that fit the current category. It reads a category word at offset
 * 0x20 of the structure pointed to by 0x203b320. For categories 0 to 7 it picks a case through a
 * four-byte table at 0x8030a80 and scans 32 entries, spaced 0x30 bytes apart, in the array pointed
 * to by 0x203b480. Each matching entry's index is stored as a byte at the start of the first
 * structure. The count, kept in R2 across both methods, is returned in R0, and cycle costs go to
 * the scheduler, which runs pending events once Cycles reaches NextEvent.
 */
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8030A74(RecompContext ctx) {
            // Entry link with the Thumb bit cleared; the epilogue compares the popped link against
            // it to tell a plain return from a jump elsewhere.
            uint returnAddress = ctx.R14 & ~1u;
            global::AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
            if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // Pushes R4, R5 and R14 as a descending 12-byte frame with R4 lowest, the same order
            // the epilogue pops them in.
            uint savedSp = ctx.R13;
            uint frame = savedSp - 12u;
            global::AGBModern.Memory.Write32(frame, ctx.R4);
            global::AGBModern.Memory.Write32(frame + 4u, ctx.R5);
            global::AGBModern.Memory.Write32(frame + 8u, ctx.R14);
            global::AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = savedSp - 12u;

            // R2 is the running count; it starts at zero so a category out of range returns 0.
            ctx.R2 = 0x0u;
            ctx.R0 = 0x203b320u;
            ctx.R0 = Loads.Word(ctx.R0, 671557639u);
            ctx.R0 = Loads.Word(ctx.R0 + 0x20u, 3640711424u);

            uint category = ctx.R0;
            uint maxCategory = 7u;
            // Unsigned compare: any category above 7, such as 8 (C set, Z clear), skips the table
            // and leaves the count at 0.
            uint categoryDiff = category - maxCategory;
            ctx.Z = categoryDiff == 0u;
            ctx.C = category >= maxCategory;
            if (ctx.C && !ctx.Z) {
                global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                global::AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Category times four indexes the word table, so category 3 reads 0x8030a8c.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x8030a80u;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Loads.Word(ctx.R0, 0u);
                uint tableTarget = ctx.R0;
                global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The table word, with its Thumb bit masked, picks the byte value to match; the
                // first case counts any non-zero byte instead, and an unknown target throws.
                switch (tableTarget & ~1u) {
                    case 0x8030aa0u: sub_8030A74_CollectSlots(ctx, 0u, true, true); break;
                    case 0x8030accu: sub_8030A74_CollectSlots(ctx, 6u, false, true); break;
                    case 0x8030af8u: sub_8030A74_CollectSlots(ctx, 1u, false, true); break;
                    case 0x8030b24u: sub_8030A74_CollectSlots(ctx, 2u, false, true); break;
                    case 0x8030b50u: sub_8030A74_CollectSlots(ctx, 4u, false, true); break;
                    case 0x8030b7cu: sub_8030A74_CollectSlots(ctx, 3u, false, true); break;
                    case 0x8030ba8u: sub_8030A74_CollectSlots(ctx, 5u, false, true); break;
                    case 0x8030bd4u: sub_8030A74_CollectSlots(ctx, 7u, false, false); break;
                    default: throw Recomp.SwitchError("sub_8030A74", 0x8030a74u, tableTarget);
                }
            }

            global::AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Adding zero copies the count into R0 and sets N and Z from it, while C and V always
            // come out clear.
            uint count = ctx.R2;
            uint addend = 0x0u;
            uint sum = count + addend;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0u;
            ctx.C = sum < count;
            ctx.V = (int)((count ^ sum) & (addend ^ sum)) < 0;
            ctx.R0 = sum;

            // R4 and R5 come back from the two lowest frame words, then the saved link is popped
            // into R1 rather than straight into the program counter.
            uint popBase = ctx.R13;
            ctx.R4 = global::AGBModern.Memory.Read32(popBase, 1191724808u);
            ctx.R5 = global::AGBModern.Memory.Read32(popBase + 4u, 1191724808u);
            global::AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 2);
            ctx.R13 = popBase + 8u;
            uint linkSlot = ctx.R13;
            ctx.R1 = global::AGBModern.Memory.Read32(linkSlot, 0u);
            ctx.R13 = linkSlot + 4u;

            uint jumpTarget = ctx.R1;
            global::AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            // A link equal to the entry address needs no action, because returning from this
            // method is the return.
            if ((jumpTarget & ~1u) != returnAddress) {
                // The wrapping subtraction tests whether the target lies in 0x8030a5e up to
                // 0x8030c08; such a target throws, and any other target goes through IndirectJump.
                if ((jumpTarget & ~1u) - 0x8030a5eu < 0x1aau) {
                    throw Recomp.JumpError("sub_8030A74", 0x8030bfcu, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }

        /// <summary>
        /// Needs the count in R2 on entry. kind is read only when matchAnyNonZero is false, and
        /// addExitCycles charges the exit branch for all cases but the last.
        /// </summary>
        private static void sub_8030A74_CollectSlots(RecompContext ctx, uint kind, bool matchAnyNonZero, bool addExitCycles) {
            global::AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 1, 1);
            ctx.R1 = 0x0u;
            ctx.R5 = 0x203b480u;
            ctx.R4 = 0x203b320u;
            ctx.R3 = 0x0u;
            while (true) {
                global::AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // The array base is re-read on every pass; R3 holds the byte offset, so entry i is
                // read at base + i * 0x30.
                ctx.R0 = Loads.Word(ctx.R5, 2013296640u);
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R0 = global::AGBModern.Memory.Read8(ctx.R0, matchAnyNonZero ? 3489910787u : 3506688259u);

                bool matches;
                if (matchAnyNonZero) {
                    ctx.Z = ctx.R0 == 0x0u;
                    matches = !ctx.Z;
                } else {
                    ctx.Z = ctx.R0 - kind == 0u;
                    matches = ctx.Z;
                }

                if (!matches) {
                    global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    global::AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R4, 1879142401u);
                    ctx.R0 = ctx.R0 + ctx.R2;
                    // Stores the low byte of the index R1 at the list start plus the current
                    // count, then the count grows by one.
                    global::AGBModern.Memory.Write8(ctx.R0, (byte)(ctx.R1));
                    ctx.R2 = ctx.R2 + 0x1u;
                }

                global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R3 = ctx.R3 + 0x30u;
                ctx.R1 = ctx.R1 + 0x1u;
                uint index = ctx.R1;
                uint limit = 0x1fu;
                // Signed compare with 31 breaks once R1 reaches 32, so indices 0 to 31 are scanned
                // and the last offset read is 0x5d0.
                uint diff = index - limit;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0u;
                ctx.V = (int)((index ^ limit) & (index ^ diff)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            if (addExitCycles) {
                global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        }
    }
}
