/*
 * Runs three ARM Thumb routines against a RecompContext register file, using Memory as the game's
 * address space. Scheduler.Cycles is charged for each block so that due events run between blocks.
 * ConvertMoneyItemToMoney walks 20 four-byte slots reached through the pointer stored at
 * 0x0203B460. It converts each occupied slot whose byte at +2 is 105 into money through
 * GetMoneyValue and AddToTeamMoney, clears that slot, calls FillInventoryGaps, selection-sorts the
 * slots by GetItemOrder, and calls FillInventoryGaps again. AddToTeamMoney adds R0 to a total in
 * the same block and clamps it to 0..99999, while GetItemMoveID reads a halfword from a 32-byte
 * record chosen by the low byte of R0.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes no argument registers. R4–R10 and the link value are saved on the emulated
            /// stack at entry and restored before return, while R0–R3 end up holding scratch values
            /// and the popped return address.
            /// </summary>
            public static void ConvertMoneyItemToMoney(RecompContext ctx)
            {
                // Masks off bit 0, the Thumb state bit, so that the address popped at the end can
                // be compared with the caller's link value whatever that bit is.
                var returnAddress = (ctx.R14 & ~1u);
                // Charges the entry block's fetch cost, then lets the scheduler run any due event
                // before the routine changes any state.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Pushes R4–R7 and the link register as one descending block of five words. R13 is
                // lowered by 20 only after the stores, as with a full-descending stack.
                var t0 = ctx.R13;
                var t1 = (t0 - 20);
                Memory.Write32(t1, ctx.R4);
                Memory.Write32(t1 + 4, ctx.R5);
                Memory.Write32(t1 + 8, ctx.R6);
                Memory.Write32(t1 + 12, ctx.R7);
                Memory.Write32(t1 + 16, ctx.R14);
                // The cycle adjustment for the five-word burst is subtracted from the running
                // count rather than added.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t1, 5);
                ctx.R13 = t0 - 20;
                // R8–R10 are staged through R5–R7 and stored as a second three-word block below
                // the first. The epilogue undoes the two blocks in reverse order.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                var t5 = ctx.R13;
                var t6 = (t5 - 12);
                Memory.Write32(t6, ctx.R5);
                Memory.Write32(t6 + 4, ctx.R6);
                Memory.Write32(t6 + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t6, 3);
                ctx.R13 = t5 - 12;
                // R5 is the slot index for the first pass, and R6 holds the zero that is later
                // written into converted slots. Neither is reset inside the loop, so R6 must still
                // be zero after the two calls.
                ctx.R5 = 0u;
                ctx.R6 = 0u;
                // The first pass visits slots 0 through 19 inclusive, because the exit test comes
                // after the increment and leaves only once R5 is greater than 19 as a signed
                // value.
                while (true)
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 0, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // Slot address is the word stored at 0x0203B460 plus index × 4, so index 3
                    // gives base + 12. The pointer is re-read on every iteration rather than kept
                    // in a register.
                    ctx.R0 = 0x0203B460u;
                    ctx.R1 = (ctx.R5 << 2);
                    ctx.R0 = Loads.Word(ctx.R0, 2015459361u);
                    ctx.R4 = (ctx.R0 + ctx.R1);
                    // Bit 0 of the slot's first byte marks it occupied. An empty slot falls
                    // straight through to the increment.
                    ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);
                    ctx.R0 = 1u;
                    ctx.R0 = (ctx.R0 & ctx.R1);
                    var t10 = (ctx.R0);
                    ctx.Z = t10 == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // Only a slot whose byte at +2 is exactly 105 is converted. Any other
                        // value skips to the increment.
                        ctx.R0 = Memory.Read8(ctx.R4 + 2, 3506950407u);
                        var t11 = (ctx.R0 - 105);
                        ctx.Z = t11 == 0u;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Adding zero to R4 is a flag-setting move that hands the slot address
                            // to GetMoneyValue in R0.
                            var t30 = ctx.R4;
                            var t31 = 0u;
                            var t32 = (t30 + t31);
                            ctx.N = (int)t32 < 0;
                            ctx.Z = t32 == 0u;
                            ctx.C = t32 < t30;
                            // V is the signed-overflow bit: bit 31 of (a^r)&(b^r), reached through
                            // >>16 and the 0x8000 mask.
                            ctx.V = (((((((t30 ^ t32) & (t31 ^ t32)) >> 16) & 0x8000) != 0)) ? (1u) : (0u)) != 0;
                            ctx.R0 = t32;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // R14 gets the resume point with bit 0 set. If the call unwinds and
                            // TryResumeAt rejects the even address, this routine returns at once
                            // without clearing the slot.
                            ctx.R14 = 0x080912F5;
                            Funcs.GetMoneyValue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080912F4u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080912F9;
                            // Whatever GetMoneyValue leaves in R0 becomes the amount that
                            // AddToTeamMoney adds.
                            Funcs.AddToTeamMoney(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080912F8u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 2, 0);
                            // Writes R6 (zero) to bytes +2, +1 and +0, so the slot loses both its
                            // occupied bit and its id. Byte +3 keeps its old value.
                            Memory.Write8(ctx.R4 + 2, (byte)(ctx.R6));
                            Memory.Write8(ctx.R4 + 1, (byte)(ctx.R6));
                            Memory.Write8(ctx.R4, (byte)(ctx.R6));
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // This is a compare with 19 followed by a branch if greater, so the loop ends
                    // after index 19 has been handled.
                    ctx.R5 = (ctx.R5 + 1);
                    var t88 = ctx.R5;
                    var t89 = 19u;
                    var t90 = (t88 - t89);
                    ctx.N = (int)t90 < 0;
                    ctx.Z = t90 == 0u;
                    ctx.C = t88 >= t89;
                    ctx.V = (((((((t88 ^ t89) & (t88 ^ t90)) >> 16) & 0x8000) != 0)) ? (1u) : (0u)) != 0;
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08091309;
                // Called between the conversion pass and the sorting pass, so the sort works on
                // whatever slot layout this call leaves behind.
                Funcs.FillInventoryGaps(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08091308u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // The second pass is a selection sort over the same 20 slots. The outer index i is
                // kept in R5, i + 1 in R7, i × 4 in R10, the best key so far in R6, and that key's
                // slot index in R9.
                ctx.R5 = 0u;
                while (true)
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(10, 1, 3, 0, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // R9 starts each outer step at −1 (0xFFFFFFFF), meaning no smaller key has
                    // been found yet. R8 keeps the address 0x0203B460 for the inner loop.
                    ctx.R0 = 1u;
                    ctx.R0 = 0u - ctx.R0;
                    ctx.R9 = ctx.R0;
                    ctx.R2 = (ctx.R5 << 2);
                    ctx.R1 = 0x0203B460u;
                    ctx.R8 = ctx.R1;
                    ctx.R0 = Loads.Word(ctx.R1, 2014935065u);
                    ctx.R3 = (ctx.R2 + ctx.R0);
                    ctx.R1 = Memory.Read8(ctx.R3, 1074282504u);
                    ctx.R0 = 1u;
                    ctx.R0 = (ctx.R0 & ctx.R1);
                    ctx.R10 = (ctx.R2);
                    ctx.R7 = (ctx.R5 + 1);
                    var t114 = (ctx.R0);
                    var t115 = 0u;
                    var t116 = (t114 - t115);
                    ctx.N = (int)t116 < 0;
                    ctx.Z = t116 == 0u;
                    ctx.C = t114 >= t115;
                    ctx.V = (((((((t114 ^ t115) & (t114 ^ t116)) >> 16) & 0x8000) != 0)) ? (1u) : (0u)) != 0;
                    // When slot i is empty, R9 stays at −1, so nothing is swapped into that slot
                    // on this step.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                        // The id byte at +2 is passed to GetItemOrder, and the result becomes the
                        // key that later slots must beat.
                        ctx.R0 = Memory.Read8(ctx.R3 + 2, 4245421323u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0809132F;
                        Funcs.GetItemOrder(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809132Eu)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R6 = ctx.R0;
                        // The inner index j starts at i + 1. When i is 19, j is 20, the signed
                        // greater-than test succeeds and the inner scan is skipped.
                        ctx.R4 = ctx.R7;
                        var t140 = ctx.R7;
                        var t141 = 19u;
                        var t142 = (t140 - t141);
                        ctx.N = (int)t142 < 0;
                        ctx.Z = t142 == 0u;
                        ctx.V = (((((((t140 ^ t141) & (t140 ^ t142)) >> 16) & 0x8000) != 0)) ? (1u) : (0u)) != 0;
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // Scans j from i + 1 to 19. R5 is reused here to hold j × 4, which is
                            // why the outer step restores R5 from R7 afterwards.
                            while (true)
                            {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                ctx.R5 = (ctx.R4 << 2);
                                ctx.R1 = ctx.R8;
                                ctx.R0 = Loads.Word(ctx.R1, 2014410769u);
                                ctx.R2 = (ctx.R5 + ctx.R0);
                                ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                                ctx.R0 = 1u;
                                ctx.R0 = (ctx.R0 & ctx.R1);
                                var t164 = (ctx.R0);
                                var t165 = 0u;
                                var t166 = (t164 - t165);
                                ctx.N = (int)t166 < 0;
                                ctx.Z = t166 == 0u;
                                ctx.C = t164 >= t165;
                                ctx.V = (((((((t164 ^ t165) & (t164 ^ t166)) >> 16) & 0x8000) != 0)) ? (1u) : (0u)) != 0;
                                // Empty slots never become candidates.
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                                    ctx.R0 = Memory.Read8(ctx.R2 + 2, 4244372731u);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x0809134F;
                                    Funcs.GetItemOrder(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809134Eu)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    // A signed compare of the best key with slot j's key takes
                                    // slot j only when its key is strictly smaller, so ties keep
                                    // the earlier slot. For example, with a best key of 7, a key
                                    // of 4 sets R9 to j and R6 to 4, while a second 7 changes
                                    // nothing.
                                    var t181 = ctx.R6;
                                    var t182 = ctx.R0;
                                    var t183 = (t181 - t182);
                                    ctx.N = (int)t183 < 0;
                                    ctx.Z = t183 == 0u;
                                    ctx.V = (((((((t181 ^ t182) & (t181 ^ t183)) >> 16) & 0x8000) != 0)) ? (1u) : (0u)) != 0;
                                    if (ctx.Z || ctx.N != ctx.V)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 3, 0, 2);
                                        ctx.R9 = ctx.R4;
                                        ctx.R1 = ctx.R8;
                                        // Re-reads the slot's id and calls GetItemOrder a second
                                        // time to set R6, instead of reusing the key already
                                        // returned in R0.
                                        ctx.R0 = Loads.Word(ctx.R1, 2021685376u);
                                        var t190 = (ctx.R0);
                                        var t191 = ctx.R5;
                                        var t192 = (t190 + t191);
                                        ctx.N = (int)t192 < 0;
                                        ctx.Z = t192 == 0u;
                                        ctx.C = t192 < t190;
                                        ctx.V = (((((((t190 ^ t192) & (t191 ^ t192)) >> 16) & 0x8000) != 0)) ? (1u) : (0u)) != 0;
                                        ctx.R0 = t192;
                                        ctx.R0 = Memory.Read8(ctx.R0 + 2, 4243782898u);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x08091361;
                                        Funcs.GetItemOrder(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08091360u)) return;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        ctx.R6 = ctx.R0;
                                    }
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R4 = (ctx.R4 + 1);
                                var t206 = ctx.R4;
                                var t207 = 19u;
                                var t208 = (t206 - t207);
                                ctx.N = (int)t208 < 0;
                                ctx.Z = t208 == 0u;
                                ctx.V = (((((((t206 ^ t207) & (t206 ^ t208)) >> 16) & 0x8000) != 0)) ? (1u) : (0u)) != 0;
                                if (!ctx.Z && ctx.N == ctx.V)
                                {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // A negative R9, still −1, means no later slot has a smaller key, so no
                        // swap takes place.
                        ctx.R4 = ctx.R9;
                        var t219 = ctx.R4;
                        var t220 = 0u;
                        var t221 = (t219 - t220);
                        ctx.N = (int)t221 < 0;
                        ctx.V = (((((((t219 ^ t220) & (t219 ^ t221)) >> 16) & 0x8000) != 0)) ? (1u) : (0u)) != 0;
                        if (ctx.N != ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 2, 3, 3);
                            // Swaps the full words at slot i (address built from R10) and slot R9,
                            // so all four bytes of both entries move together. For example, i = 2
                            // and R9 = 5 exchange base+8 and base+20.
                            ctx.R0 = 0x0203B460u;
                            ctx.R1 = Loads.Word(ctx.R0, 403314698u);
                            ctx.R0 = ctx.R10;
                            ctx.R2 = (ctx.R1 + ctx.R0);
                            ctx.R3 = Loads.Word(ctx.R2, 403249161u);
                            ctx.R0 = (ctx.R4 << 2);
                            ctx.R1 = (ctx.R1 + ctx.R0);
                            ctx.R0 = Loads.Word(ctx.R1, 1611358219u);
                            Memory.Write32(ctx.R2, ctx.R0);
                            Memory.Write32(ctx.R1, ctx.R3);
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R5 is restored from R7 because the inner loop overwrote it. The outer loop
                    // likewise ends after i = 19.
                    ctx.R5 = ctx.R7;
                    var t256 = ctx.R5;
                    var t257 = 19u;
                    var t258 = (t256 - t257);
                    ctx.N = (int)t258 < 0;
                    ctx.Z = t258 == 0u;
                    ctx.C = t256 >= t257;
                    ctx.V = (((((((t256 ^ t257) & (t256 ^ t258)) >> 16) & 0x8000) != 0)) ? (1u) : (0u)) != 0;
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0809138D;
                // Called again after the sort, before the saved registers are restored.
                Funcs.FillInventoryGaps(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809138Cu)) return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                // The epilogue pops in the reverse of the prologue's order. The three words
                // holding R8–R10 come back through R3–R5 first, then R4–R7, and finally the saved
                // link value into R0.
                var t276 = ctx.R13;
                var t277 = t276;
                ctx.R3 = Memory.Read32(t277, 1184974497u);
                ctx.R4 = Memory.Read32(t277 + 4, 1184974497u);
                ctx.R5 = Memory.Read32(t277 + 8, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t277, 3);
                ctx.R13 = t276 + 12;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                var t283 = ctx.R13;
                var t284 = t283;
                ctx.R4 = Memory.Read32(t284, 1191200512u);
                ctx.R5 = Memory.Read32(t284 + 4, 1191200512u);
                ctx.R6 = Memory.Read32(t284 + 8, 1191200512u);
                ctx.R7 = Memory.Read32(t284 + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t284, 4);
                ctx.R13 = t283 + 16;
                var t286 = ctx.R13;
                var t287 = t286;
                ctx.R0 = Memory.Read32(t287, 0u);
                ctx.R13 = t286 + 4;
                var t288 = ctx.R0;
                // When the popped address equals the caller's return point, this is an ordinary
                // return. A target inside 0x080912CA..+0xD6 raises a jump error; a target below
                // that range wraps to a large unsigned difference and fails the test. Any target
                // outside the range is dispatched through IndirectJump.
                Scheduler.Cycles += CPUTiming.JumpCycles(t288, (t288 & 1u) != 0);
                if ((t288 & ~1u) != returnAddress)
                {
                    if (((t288 & ~1u) - 0x080912CAu) < 0xD6)
                        throw Recomp.JumpError("ConvertMoneyItemToMoney", 0x08091398u, t288);
                    Recomp.IndirectJump(ctx, t288);
                }
                return;
            }

            /// <summary>
            /// Adds R0 to the 32-bit total at base + 608 (152 × 4), where base is the word stored
            /// at 0x0203B460. The stored total is then clamped to 0..99999 using signed compares.
            /// </summary>
            public static void AddToTeamMoney(RecompContext ctx)
            {
                var returnAddress = (ctx.R14 & ~1u);
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 4, 3, 3, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                var t0 = ctx.R13;
                var t1 = (t0 - 4);
                // Only the link register is pushed. R1–R3 are used as scratch, and R0 serves as
                // both the input and the register the return address is popped into.
                Memory.Write32(t1, ctx.R14);
                ctx.R13 = t0 - 4;
                ctx.R1 = 0x0203B460u;
                ctx.R1 = Loads.Word(ctx.R1, 10158235u);
                ctx.R3 = 152u;
                ctx.R3 = (ctx.R3 << 2);
                ctx.R2 = (ctx.R1 + ctx.R3);
                ctx.R1 = Loads.Word(ctx.R2, 1611751441u);
                ctx.R1 = (ctx.R1 + ctx.R0);
                // The unclamped sum is written first, and a clamped value, if there is one,
                // overwrites it below.
                Memory.Write32(ctx.R2, ctx.R1);
                ctx.R0 = 99999u;
                var t30 = (ctx.R1);
                var t31 = ctx.R0;
                var t32 = (t30 - t31);
                ctx.N = (int)t32 < 0;
                ctx.Z = t32 == 0u;
                ctx.C = t30 >= t31;
                ctx.V = (((((((t30 ^ t31) & (t30 ^ t32)) >> 16) & 0x8000) != 0)) ? (1u) : (0u)) != 0;
                // storeClamped defaults to true for the above-99999 branch, where R0 already holds
                // 99999. For example, 99990 + 50 = 100040 stores 99999.
                var storeClamped = true;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                  Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                  Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                  var t44 = ctx.R1;
                  var t45 = 0u;
                  var t46 = (t44 - t45);
                  ctx.N = (int)t46 < 0;
                  ctx.Z = t46 == 0u;
                  ctx.C = t44 >= t45;
                  ctx.V = (((((((t44 ^ t45) & (t44 ^ t46)) >> 16) & 0x8000) != 0)) ? (1u) : (0u)) != 0;
                  // Totals from 0 through 99999 need no second store. A negative signed total goes
                  // to the else branch and stores 0; for example, 100 plus an R0 of −300 gives
                  // −200.
                  if (ctx.N == ctx.V)
                  {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    storeClamped = false;
                  }
                  else
                  {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0u;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                  }
                }
                if (storeClamped)
                {
                  Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                  Memory.Write32(ctx.R2, ctx.R0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                var t67 = ctx.R13;
                var t68 = t67;
                // The new total is not returned, because R0 is overwritten by the popped return
                // address.
                ctx.R0 = Memory.Read32(t68, 3026236512u);
                ctx.R13 = t67 + 4;
                var t69 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(t69, (t69 & 1u) != 0);
                if ((t69 & ~1u) != returnAddress)
                {
                    if (((t69 & ~1u) - 0x080913A2u) < 0x2A)
                        throw Recomp.JumpError("AddToTeamMoney", 0x080913C2u, t69);
                    Recomp.IndirectJump(ctx, t69);
                }
                return;
            }

            /// <summary>
            /// Returns in R0 the halfword at offset 24 of a 32-byte record. The record is chosen by
            /// the low byte of R0 within the table whose address is stored at 0x020389A4. Nothing
            /// is pushed, and the routine returns directly through R14.
            /// </summary>
            public static void GetItemMoveID(RecompContext ctx)
            {
                var returnAddress = (ctx.R14 & ~1u);
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Shifting left by 24 and then right by 19 keeps only bits 0–7 and multiplies them
                // by 32. For example, R0 = 0x1234 keeps 0x34 (52) and gives an offset of 1664.
                ctx.R0 = (ctx.R0 << 24);
                ctx.R1 = 0x020389A4u;
                ctx.R1 = Loads.Word(ctx.R1, 406853696u);
                ctx.R0 = (ctx.R0 >> 19);
                var t63 = ctx.R0;
                var t64 = ctx.R1;
                var t65 = (t63 + t64);
                ctx.N = (int)t65 < 0;
                ctx.Z = t65 == 0u;
                ctx.C = t65 < t63;
                ctx.V = (((((((t63 ^ t65) & (t64 ^ t65)) >> 16) & 0x8000) != 0)) ? (1u) : (0u)) != 0;
                ctx.R0 = t65;
                ctx.R0 = Loads.Halfword(ctx.R0 + 24, 0u);
                // As a leaf routine it returns through R14 itself. A target inside
                // 0x080913CE..+0x12 is rejected with a jump error.
                var t67 = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(t67, (t67 & 1u) != 0);
                if ((t67 & ~1u) != returnAddress)
                {
                    if (((t67 & ~1u) - 0x080913CEu) < 0x12)
                        throw Recomp.JumpError("GetItemMoveID", 0x080913D8u, t67);
                    Recomp.IndirectJump(ctx, t67);
                }
                return;
            }

        }
    }
}
