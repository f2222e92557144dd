/*
 * Runs three routines against an emulated CPU register context, all working on one shared
 * structure found through the word stored at 33796324. The first calls ShowWindows, then zeroes
 * four words and eight spaced halfwords in that structure. The second advances a counter up to 31
 * and, while it was at most 30, feeds two tables through SetBGPaletteBufferColorRGB, returning 1
 * or 0 in R0. The third keeps two halfwords within set distances of two others and then within
 * fixed bounds. Each method saves registers on the stack at R13, charges Scheduler.Cycles per
 * block, runs Recomp.HandleEvents once NextEvent is reached, and ends by popping a return address
 * and either returning, throwing JumpError or calling Recomp.IndirectJump.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Calls ShowWindows with R0=0, R1=1, R2=1. Then zeroes the words at offsets 19932,
            /// 19936, 19940 and 19944 of the shared structure, and the halfwords at offset 18992 +
            /// 60*i for i = 0..7. Returns through the saved R14 with R4 and R5 restored.
            /// </summary>
            public static void FriendAreasMap_HideTextWindowAndArrows(RecompContext ctx)
            {
                // Bit 0 of R14 is cleared so the popped return address can be compared with it at
                // the end whatever bit 0 it carries; a match means a plain return to the caller.
                uint origLR = (uint)((uint)(ctx.R14) & ~1);
                // Charges the cost of this block before any work, and lets pending events run as
                // soon as the running count reaches Scheduler.NextEvent.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Reserves 12 bytes and stores R4, R5 and R14 in ascending order, the layout the
                // epilogue reads back. R4 and R5 are overwritten below, so they must be stored
                // before the first write to them.
                ctx.R13  = (uint)((uint)(ctx.R13) - 12);
                Memory.Write32((uint)(ctx.R13), (uint)(ctx.R4));
                Memory.Write32((uint)(uint)((uint)(ctx.R13) + 4), (uint)(ctx.R5));
                Memory.Write32((uint)(uint)((uint)(ctx.R13) + 8), (uint)(ctx.R14));
                // The three stores are consecutive, so SequentialSaving takes back part of the
                // cost already charged for them.
                Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(ctx.R13), 3);
                ctx.R0 = (uint)(0);
                ctx.R1 = (uint)(1);
                // Only N and Z are updated here, from R1; the copy to R2 leaves the flags alone.
                // R0=0 and R1=R2=1 are the values ShowWindows receives.
                var mathTemp10 = (int)(ctx.R1);
                ctx.N = mathTemp10 < 0;
                ctx.Z = mathTemp10 == 0;
                ctx.R2 = (uint)(ctx.R1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the address after the call with bit 0 set, one more than the 134287732
                // passed to TryResumeAt below.
                ctx.R14 = (uint)(134287733u);
                Funcs.ShowWindows(ctx);
                // If an unwind is under way and execution cannot resume at this call site, the
                // method returns at once so the unwind keeps moving up. Without this check the
                // rest of the body would run after the callee's frame was abandoned.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134287732u)) return;
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(8, 9, 6, 4, 2);
                // R3 keeps the address of the pointer word, and the base it holds is loaded into
                // R1 for all four stores, with R2 = 0 as the value stored. The base is read after
                // ShowWindows returns, so any change the call made to that word is seen.
                ctx.R3 = 33796324u;
                ctx.R1 = Loads.Word(ctx.R3, 411572360u);
                ctx.R2 = 19932;
                ctx.R0 = (uint)((uint)(ctx.R1) + ctx.R2);
                ctx.R2 = 0u;
                Memory.Write32((uint)(ctx.R0), (uint)(ctx.R2));
                // R4 doubles as the offset: 19936 for the second store, then 19940 after adding 4.
                // 19944 is then loaded straight into R0, and R1 becomes the final address.
                ctx.R4 = 19936;
                ctx.R0 = (uint)((uint)(ctx.R1) + ctx.R4);
                Memory.Write32((uint)(ctx.R0), (uint)(ctx.R2));
                ctx.R4 = (uint)((uint)(ctx.R4) + 4);
                ctx.R0 = (uint)((uint)(ctx.R1) + ctx.R4);
                Memory.Write32((uint)(ctx.R0), (uint)(ctx.R2));
                ctx.R0 = 19944;
                ctx.R1 = (uint)((uint)(ctx.R1) + ctx.R0);
                Memory.Write32((uint)(ctx.R1), (uint)(ctx.R2));
                // Loop setup: R5 holds the pointer word's address, R4 the fixed offset 18992, R3
                // the zero to store and R1 the counter 7. R2, still 0 from the stores, is the
                // running stride offset.
                ctx.R5 = (uint)(ctx.R3);
                ctx.R4 = 18992;
                ctx.R3 = 0u;
                ctx.R1 = 7;
                // Runs eight times. Each pass reloads the base, writes a 16-bit zero at base + R2
                // + 18992, adds 60 to R2 and decrements R1. Trace: R1 goes 7, 6, ..., 0, -1, so
                // the writes land at offsets 18992, 19052, ... up to 18992 + 7*60 = 19412.
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                    // Checked once per pass, so events can run between writes of a long loop.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = Loads.Word(ctx.R5, 419436800u);
                    ctx.R0 = (uint)((uint)(ctx.R2) + ctx.R0);
                    ctx.R0 = (uint)((uint)(ctx.R0) + ctx.R4);
                    Memory.Write16((uint)(ctx.R0), (ushort)(ctx.R3));
                    ctx.R2 = (uint)((uint)(ctx.R2) + 60);
                    ctx.R1 = (uint)((uint)(ctx.R1) - 1);
                    // The comparison of R1 with 0 is signed: N != V means R1 < 0, which first
                    // happens after the pass that began with R1 = 1.
                    var mathTemp15 = (uint)(ctx.R1);
                    var mathTemp16 = (uint)(0);
                    var mathTemp17 = (uint)(mathTemp15 - mathTemp16);
                    ctx.N = ((int)(mathTemp17)) < 0;
                    ctx.Z = (uint)(mathTemp17) == 0;
                    ctx.C = (uint)(mathTemp15) >= (uint)(mathTemp16);
                    ctx.V = (((int)((uint)(mathTemp15 ^ mathTemp16) & (uint)(mathTemp15 ^ mathTemp17)) < 0));
                    if (ctx.N != ctx.V) break;
                    // Charged only when the loop goes round again, so the backward branch is not
                    // billed on the final pass.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Restores R4 and R5 from the two lowest slots, then pops the saved R14 into R0 as
                // the jump target, leaving R13 at its entry value.
                var temp31 = (uint)(ctx.R13);
                var temp32 = (uint)(temp31);
                ctx.R4 = Memory.Read32(temp32, 1191200512u);
                ctx.R5 = Memory.Read32((uint)(temp32 + 4), 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp32, 2);
                ctx.R13 = (uint)((uint)(temp31) + 8);
                var temp33 = (uint)(ctx.R13);
                var temp34 = (uint)(temp33);
                ctx.R0 = Memory.Read32(temp34, 2967777508u);
                ctx.R13 = (uint)((uint)(temp33) + 4);
                var jumpAddress26 = ctx.R0;
                // Bit 0 of the target is passed to JumpCycles along with the target.
                var link41 = (jumpAddress26 & 1u) != 0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress26, link41);
                // A target equal to the entry R14, bit 0 ignored, ends the method with a normal C#
                // return.
                if ((uint)(jumpAddress26 & ~1) == origLR) return;
                // The unsigned subtraction tests 134287722 <= target < 134287812 in one compare,
                // since targets below 134287722 wrap to large values. Such a target throws
                // JumpError with this method's name; any other target goes to Recomp.IndirectJump.
                if ((uint)(jumpAddress26 & ~1) - 134287722u < 90u) throw Recomp.JumpError("FriendAreasMap_HideTextWindowAndArrows", 134287790u, jumpAddress26);
                Recomp.IndirectJump(ctx, jumpAddress26);
            }
            /// <summary>
            /// Increments the counter at offset 19916 of the shared structure if it was at most 30.
            /// It then sends 224 entries and 240 entries from two tables through
            /// SetBGPaletteBufferColorRGB, passing the updated counter. Returns 1 in R0 when it did
            /// this and 0 when the counter was already above 30.
            /// </summary>
            public static void FadeScreen_080111C4(RecompContext ctx)
            {
                uint origLR = (uint)((uint)(ctx.R14) & ~1);
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 3, 3, 2, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Saves R4, R5, R6 and R14 in 16 bytes; R4 to R6 carry the loop state across the
                // calls below.
                ctx.R13 = (uint)((uint)(ctx.R13) - 16);
                Memory.Write32((uint)(ctx.R13), (uint)(ctx.R4));
                Memory.Write32((uint)(uint)((uint)(ctx.R13) + 4), (uint)(ctx.R5));
                Memory.Write32((uint)(uint)((uint)(ctx.R13) + 8), (uint)(ctx.R6));
                Memory.Write32((uint)(uint)((uint)(ctx.R13) + 12), (uint)(ctx.R14));
                Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(ctx.R13), 4);
                // R3 holds the result until the epilogue copies it into R0; it stays 0 on the path
                // that skips the work.
                ctx.R3 = 0u;
                ctx.R6 = 33796324u;
                // R1 keeps the counter's address for the stores below, and R2 its current value.
                ctx.R0 = Loads.Word(ctx.R6, 411113601u);
                ctx.R2 = 19916;
                ctx.R1 = (uint)((uint)(ctx.R0) + ctx.R2);
                ctx.R2 = Loads.Word((uint)(ctx.R1), 3693861931u);
                // Signed compare with 30. When the counter is greater than 30 (Z clear and N ==
                // V), only the branch cost is charged and the method returns 0 without touching
                // the counter or the tables.
                var mathTemp12 = (uint)(ctx.R2);
                var mathTemp13 = (uint)(30);
                var mathTemp14 = (uint)(mathTemp12 - mathTemp13);
                ctx.N = ((int)(mathTemp14)) < 0;
                ctx.Z = (uint)(mathTemp14) == 0;
                ctx.V = (((int)((uint)(mathTemp12 ^ mathTemp13) & (uint)(mathTemp12 ^ mathTemp14)) < 0));
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                    // The first table's address is the word 4 bytes into the block pointed to by
                    // the structure's first word. It goes into R5, which advances by 4 after each
                    // call.
                    ctx.R0 = Loads.Word(ctx.R0, 475012176u);
                    ctx.R5 = Loads.Word((uint)((uint)(ctx.R0) + 4), 1611161608u);
                    // The counter is incremented and stored, and a value above 30 after the
                    // increment is stored as 31. Example: 30 becomes 31 and is written as 31; 12
                    // becomes 13.
                    ctx.R0 = (uint)((uint)(ctx.R2) + 1);
                    Memory.Write32((uint)(ctx.R1), (uint)(ctx.R0));
                    var mathTemp15 = (uint)(ctx.R0);
                    var mathTemp16 = (uint)(30);
                    var mathTemp17 = (uint)(mathTemp15 - mathTemp16);
                    ctx.N = ((int)(mathTemp17)) < 0;
                    ctx.Z = (uint)(mathTemp17) == 0;
                    ctx.V = (((int)((uint)(mathTemp15 ^ mathTemp16) & (uint)(mathTemp15 ^ mathTemp17)) < 0));
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R0 = 31;
                        Memory.Write32((uint)(ctx.R1), (uint)(ctx.R0));
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = 0u;
                    // First loop, R4 = 0..223. Each pass calls SetBGPaletteBufferColorRGB with R0
                    // = index, R1 = current table entry, R2 = the counter reread from offset
                    // 19916, and R3 = 0. The index, table pointer and pointer-word address sit in
                    // R4, R5 and R6, and the loop relies on the call leaving them unchanged.
                    while (true)
                    {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 1, 2);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R0 = Loads.Word(ctx.R6, 406853696u);
                        ctx.R1 = 19916;
                        ctx.R0 = (uint)((uint)(ctx.R0) + ctx.R1);
                        ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                        ctx.R0 = ctx.R4;
                        // Adding 0 copies R5 into R1 and sets C and V. N and Z then come from the
                        // 0 placed in R3.
                        var mathTemp27 = (uint)(ctx.R5);
                        var mathTemp28 = (uint)(0);
                        var mathTemp29 = (uint)(mathTemp27 + mathTemp28);
                        ctx.C = (uint)(mathTemp29) < (uint)(mathTemp27);
                        ctx.V = (((int)((uint)(mathTemp27 ^ mathTemp29) & (uint)(mathTemp28 ^ mathTemp29)) < 0));
                        ctx.R1 = (uint)(mathTemp29);
                        var mathTemp30 = (int)(0);
                        ctx.N = mathTemp30 < 0;
                        ctx.Z = mathTemp30 == 0;
                        ctx.R3 = (uint)(mathTemp30);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = (uint)(134287867u);
                        Funcs.SetBGPaletteBufferColorRGB(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134287866u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R5 = (uint)((uint)(ctx.R5) + 4);
                        ctx.R4 = (uint)((uint)(ctx.R4) + 1);
                        // Signed compare with 223: the loop ends once R4 exceeds 223, so 224 calls
                        // are made, each one 4 bytes further into the table.
                        var mathTemp31 = (uint)(ctx.R4);
                        var mathTemp32 = (uint)(223);
                        var mathTemp33 = (uint)(mathTemp31 - mathTemp32);
                        ctx.N = ((int)(mathTemp33)) < 0;
                        ctx.Z = (uint)(mathTemp33) == 0;
                        ctx.V = (((int)((uint)(mathTemp31 ^ mathTemp32) & (uint)(mathTemp31 ^ mathTemp33)) < 0));
                        if (!ctx.Z && ctx.N == ctx.V) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 1, 1, 3, 1);
                    // The second table's address comes from the block pointed to by the
                    // structure's second word (base + 4), again at offset 4 within it.
                    ctx.R0 = 33796324u;
                    ctx.R0 = Loads.Word(ctx.R0, 1749379141u);
                    ctx.R0 = Loads.Word((uint)((uint)(ctx.R0) + 4), 603988992u);
                    ctx.R5 = Loads.Word((uint)((uint)(ctx.R0) + 4), 578822784u);
                    ctx.R4 = 0u;
                    while (true)
                    {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 2, 2, 2, 2);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        // R0 = R4 + 256, with 256 formed as 128 shifted left by one, so this
                        // loop's indices run 256..495 while R5 walks the second table.
                        ctx.R2 = 128u;
                        ctx.R2 = (uint)((uint)(ctx.R2) << 1);
                        ctx.R0 = (uint)((uint)(ctx.R4) + ctx.R2);
                        ctx.R1 = 33796324u;
                        ctx.R1 = Loads.Word(ctx.R1, 411637897u);
                        ctx.R2 = 19916;
                        ctx.R1 = (uint)((uint)(ctx.R1) + ctx.R2);
                        ctx.R2 = Loads.Word(ctx.R1, 587211520u);
                        var mathTemp34 = (uint)(ctx.R5);
                        var mathTemp35 = (uint)(0);
                        var mathTemp36 = (uint)(mathTemp34 + mathTemp35);
                        ctx.C = (uint)(mathTemp36) < (uint)(mathTemp34);
                        ctx.V = (((int)((uint)(mathTemp34 ^ mathTemp36) & (uint)(mathTemp35 ^ mathTemp36)) < 0));
                        ctx.R1 = (uint)(mathTemp36);
                        var mathTemp37 = (int)(0);
                        ctx.N = mathTemp37 < 0;
                        ctx.Z = mathTemp37 == 0;
                        ctx.R3 = (uint)(mathTemp37);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = (uint)(134287909u);
                        Funcs.SetBGPaletteBufferColorRGB(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134287908u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R5 = (uint)((uint)(ctx.R5) + 4);
                        ctx.R4 = (uint)((uint)(ctx.R4) + 1);
                        // Ends when R4 exceeds 239, giving 240 calls.
                        var mathTemp38 = (uint)(ctx.R4);
                        var mathTemp39 = (uint)(239);
                        var mathTemp40 = (uint)(mathTemp38 - mathTemp39);
                        ctx.N = ((int)(mathTemp40)) < 0;
                        ctx.Z = (uint)(mathTemp40) == 0;
                        ctx.V = (((int)((uint)(mathTemp38 ^ mathTemp39) & (uint)(mathTemp38 ^ mathTemp40)) < 0));
                        if (!ctx.Z && ctx.N == ctx.V) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // Records that both tables were sent; this becomes the return value.
                    ctx.R3 = 1u;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Adding 0 moves the result into R0 and sets the flags from it, so Z is set
                // exactly when nothing was done.
                var temp35 = (uint)(ctx.R3);
                var temp36 = (uint)(0);
                var mathTemp41 = (uint)(temp35 + temp36);
                ctx.N = ((int)(mathTemp41)) < 0;
                ctx.Z = (uint)(mathTemp41) == 0;
                ctx.C = (uint)(mathTemp41) < (uint)(temp35);
                ctx.V = (((int)((uint)(temp35 ^ mathTemp41) & (uint)(temp36 ^ mathTemp41)) < 0));
                ctx.R0 = (uint)(mathTemp41);
                var temp37 = (uint)(ctx.R13);
                var temp38 = (uint)(temp37);
                ctx.R4 = Memory.Read32(temp38, 1191724808u);
                ctx.R5 = Memory.Read32((uint)(temp38 + 4), 1191724808u);
                ctx.R6 = Memory.Read32((uint)(temp38 + 8), 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp38, 3);
                ctx.R13 = (uint)((uint)(temp37) + 12);
                var temp39 = (uint)(ctx.R13);
                var temp40 = (uint)(temp39);
                // The return address is popped into R1, because R0 now carries the result.
                ctx.R1 = Memory.Read32(temp40);
                ctx.R13 = (uint)((uint)(temp39) + 4);
                var jumpAddress27 = ctx.R1;
                var link42 = (jumpAddress27 & 1u) != 0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress27, link42);
                if ((uint)(jumpAddress27 & ~1) == origLR) return;
                // A target in 134287814 <= target < 134287936 throws JumpError under the name
                // FadeScreen; other targets go to IndirectJump.
                if ((uint)(jumpAddress27 & ~1) - 134287814u < 122u) throw Recomp.JumpError("FadeScreen", 134287924u, jumpAddress27);
                Recomp.IndirectJump(ctx, jumpAddress27);
            }
            /// <summary>
            /// Keeps the halfword at offset 19924 between 48 and 192 below the one at 19928, and
            /// the halfword at 19926 between 48 and 112 below the one at 19930. It then clamps
            /// 19924 to 0..239 and 19926 to 0..151. The absolute clamps run last, so they take
            /// precedence over the relative limits.
            /// </summary>
            public static void FriendAreasMap_UpdateMonSpritePosition(RecompContext ctx)
            {
                uint origLR = (uint)((uint)(ctx.R14) & ~1);
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(8, 4, 3, 4, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R13 = (uint)((uint)(ctx.R13) - 16);
                Memory.Write32((uint)(ctx.R13), (uint)(ctx.R4));
                Memory.Write32((uint)(uint)((uint)(ctx.R13) + 4), (uint)(ctx.R5));
                Memory.Write32((uint)(uint)((uint)(ctx.R13) + 8), (uint)(ctx.R6));
                Memory.Write32((uint)(uint)((uint)(ctx.R13) + 12), (uint)(ctx.R14));
                Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(ctx.R13), 4);
                // R5 keeps the pointer word's address for later reloads. Both halfwords are read
                // sign-extended, so R1 = [19928] - [19924] is a signed difference.
                ctx.R2 = 33796324u;
                ctx.R0 = Loads.Word(ctx.R2, 407050307u);
                ctx.R1 = 19928;
                ctx.R3 = (uint)((uint)(ctx.R0) + ctx.R1);
                ctx.R4 = 0u;
                ctx.R1 = Loads.SignedHalfword((uint)((uint)(ctx.R3) + ctx.R4), 423893316u);
                ctx.R5 = 19924;
                ctx.R4 = (uint)((uint)(ctx.R0) + ctx.R5);
                ctx.R6 = 0u;
                ctx.R0 = Loads.SignedHalfword((uint)((uint)(ctx.R4) + ctx.R6), 471145493u);
                ctx.R1 = (uint)((uint)(ctx.R1) - ctx.R0);
                ctx.R5 = (uint)(ctx.R2);
                // Signed three-way choice on the difference. At most 47: 19924 is set to [19928] -
                // 48. Above 192: 19924 is set to [19928] - 192. Otherwise nothing is written.
                // Example: [19928] = 100 and [19924] = 80 give 20, so 19924 becomes 52 and the
                // difference becomes 48.
                var mathTemp22 = (uint)(ctx.R1);
                var mathTemp23 = (uint)(47);
                var mathTemp24 = (uint)(mathTemp22 - mathTemp23);
                ctx.N = ((int)(mathTemp24)) < 0;
                ctx.Z = (uint)(mathTemp24) == 0;
                ctx.V = (((int)((uint)(mathTemp22 ^ mathTemp23) & (uint)(mathTemp22 ^ mathTemp24)) < 0));
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var mathTemp25 = (uint)(ctx.R1);
                    var mathTemp26 = (uint)(192);
                    var mathTemp27 = (uint)(mathTemp25 - mathTemp26);
                    ctx.N = ((int)(mathTemp27)) < 0;
                    ctx.Z = (uint)(mathTemp27) == 0;
                    ctx.V = (((int)((uint)(mathTemp25 ^ mathTemp26) & (uint)(mathTemp25 ^ mathTemp27)) < 0));
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                        // An unsigned halfword load followed by a 16-bit store keeps the same low
                        // 16 bits a signed load would, so the subtraction wraps within 16 bits.
                        ctx.R0 = Loads.Halfword((uint)(ctx.R3), 2149613600u);
                        ctx.R0 = (uint)((uint)(ctx.R0) - 192);
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                        Memory.Write16((uint)(ctx.R4), (ushort)(ctx.R0));
                    }
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Halfword((uint)(ctx.R3), 3758743561u);
                    ctx.R0 = (uint)((uint)(ctx.R0) - 48);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write16((uint)(ctx.R4), (ushort)(ctx.R0));
                }
                // Same rule for the second pair, offsets 19930 and 19926, with 112 as the upper
                // distance instead of 192.
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 2, 3, 2, 3);
                ctx.R0 = Loads.Word(ctx.R5, 407050307u);
                ctx.R1 = 19930;
                ctx.R3 = (uint)((uint)(ctx.R0) + ctx.R1);
                ctx.R2 = 0u;
                ctx.R1 = Loads.SignedHalfword((uint)((uint)(ctx.R3) + ctx.R2), 419567874u);
                ctx.R4 = 19926;
                ctx.R2 = (uint)((uint)(ctx.R0) + ctx.R4);
                ctx.R6 = 0u;
                ctx.R0 = Loads.SignedHalfword((uint)((uint)(ctx.R2) + ctx.R6), 690956591u);
                ctx.R1 = (uint)((uint)(ctx.R1) - ctx.R0);
                var mathTemp28 = (uint)(ctx.R1);
                var mathTemp29 = (uint)(47);
                var mathTemp30 = (uint)(mathTemp28 - mathTemp29);
                ctx.N = ((int)(mathTemp30)) < 0;
                ctx.Z = (uint)(mathTemp30) == 0;
                ctx.V = (((int)((uint)(mathTemp28 ^ mathTemp29) & (uint)(mathTemp28 ^ mathTemp30)) < 0));
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var mathTemp31 = (uint)(ctx.R1);
                    // Example: [19930] = 200 and [19926] = 50 give 150, which is above 112, so
                    // 19926 becomes 88.
                    var mathTemp32 = (uint)(112);
                    var mathTemp33 = (uint)(mathTemp31 - mathTemp32);
                    ctx.N = ((int)(mathTemp33)) < 0;
                    ctx.Z = (uint)(mathTemp33) == 0;
                    ctx.V = (((int)((uint)(mathTemp31 ^ mathTemp32) & (uint)(mathTemp31 ^ mathTemp33)) < 0));
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                        ctx.R0 = Loads.Halfword((uint)(ctx.R3), 2148565008u);
                        ctx.R0 = (uint)((uint)(ctx.R0) - 112);
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                        Memory.Write16((uint)(ctx.R2), (ushort)(ctx.R0));
                    }
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Halfword((uint)(ctx.R3), 3758612487u);
                    ctx.R0 = (uint)((uint)(ctx.R0) - 48);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write16((uint)(ctx.R2), (ushort)(ctx.R0));
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                // R3 takes the pointer word's address; the absolute clamps that follow load the
                // base through R3 or R5, both of which hold it.
                ctx.R3 = (uint)(ctx.R5);
                ctx.R0 = Loads.Word(ctx.R3, 419502337u);
                ctx.R4 = 19924;
                ctx.R1 = (uint)((uint)(ctx.R0) + ctx.R4);
                ctx.R2 = 0u;
                ctx.R0 = Loads.SignedHalfword((uint)((uint)(ctx.R1) + ctx.R2), 3657554433u);
                // Compares the signed value at 19924 with 0 using only N and V: a negative value
                // is replaced by 0, while zero and positive values are kept.
                var mathTemp34 = (uint)(ctx.R0);
                var mathTemp35 = (uint)(0);
                var mathTemp36 = (uint)(mathTemp34 - mathTemp35);
                ctx.N = ((int)(mathTemp36)) < 0;
                ctx.V = (((int)((uint)(mathTemp34 ^ mathTemp35) & (uint)(mathTemp34 ^ mathTemp36)) < 0));
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = 0u;
                    Memory.Write16((uint)(ctx.R1), (ushort)(ctx.R0));
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                ctx.R0 = Loads.Word(ctx.R3, 411113601u);
                // R2 keeps 19926 so the last clamp can reuse it.
                ctx.R2 = 19926;
                ctx.R1 = (uint)((uint)(ctx.R0) + ctx.R2);
                ctx.R6 = 0u;
                ctx.R0 = Loads.SignedHalfword((uint)((uint)(ctx.R1) + ctx.R6), 3657554433u);
                var mathTemp37 = (uint)(ctx.R0);
                var mathTemp38 = (uint)(0);
                var mathTemp39 = (uint)(mathTemp37 - mathTemp38);
                ctx.N = ((int)(mathTemp39)) < 0;
                ctx.V = (((int)((uint)(mathTemp37 ^ mathTemp38) & (uint)(mathTemp37 ^ mathTemp39)) < 0));
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = 0u;
                    Memory.Write16((uint)(ctx.R1), (ushort)(ctx.R0));
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                ctx.R0 = Loads.Word(ctx.R3, 587211520u);
                ctx.R1 = (uint)((uint)(ctx.R0) + ctx.R4);
                ctx.R3 = 0u;
                ctx.R0 = Loads.SignedHalfword((uint)((uint)(ctx.R1) + ctx.R3), 3707886849u);
                // Values at 19924 above 239 (signed) are written as 239; R4 still holds 19924 from
                // the earlier step.
                var mathTemp40 = (uint)(ctx.R0);
                var mathTemp41 = (uint)(239);
                var mathTemp42 = (uint)(mathTemp40 - mathTemp41);
                ctx.N = ((int)(mathTemp42)) < 0;
                ctx.Z = (uint)(mathTemp42) == 0;
                ctx.V = (((int)((uint)(mathTemp40 ^ mathTemp41) & (uint)(mathTemp40 ^ mathTemp42)) < 0));
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = 239u;
                    Memory.Write16((uint)(ctx.R1), (ushort)(ctx.R0));
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                ctx.R0 = Loads.Word(ctx.R5, 603988992u);
                ctx.R2 = (uint)((uint)(ctx.R0) + ctx.R2);
                ctx.R4 = 0u;
                ctx.R0 = Loads.SignedHalfword((uint)((uint)(ctx.R2) + ctx.R4), 3707886849u);
                // Values at 19926 above 151 are written as 151, and N and Z are left set from 151.
                var mathTemp43 = (uint)(ctx.R0);
                var mathTemp44 = (uint)(151);
                var mathTemp45 = (uint)(mathTemp43 - mathTemp44);
                ctx.N = ((int)(mathTemp45)) < 0;
                ctx.Z = (uint)(mathTemp45) == 0;
                ctx.C = (uint)(mathTemp43) >= (uint)(mathTemp44);
                ctx.V = (((int)((uint)(mathTemp43 ^ mathTemp44) & (uint)(mathTemp43 ^ mathTemp45)) < 0));
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = 151u;
                    var mathTemp46 = (int)(151);
                    ctx.N = mathTemp46 < 0;
                    ctx.Z = mathTemp46 == 0;
                    Memory.Write16((uint)(ctx.R2), (ushort)(ctx.R0));
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Restores R4 to R6, then pops the saved R14 into R0 as the jump target, returning
                // R13 to its entry value.
                var temp41 = (uint)(ctx.R13);
                var temp42 = (uint)(temp41);
                ctx.R4 = Memory.Read32(temp42, 1191200512u);
                ctx.R5 = Memory.Read32((uint)(temp42 + 4), 1191200512u);
                ctx.R6 = Memory.Read32((uint)(temp42 + 8), 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp42, 3);
                ctx.R13 = (uint)((uint)(temp41) + 12);
                var temp43 = (uint)(ctx.R13);
                var temp44 = (uint)(temp43);
                ctx.R0 = Memory.Read32(temp44);
                ctx.R13 = (uint)((uint)(temp43) + 4);
                var jumpAddress28 = ctx.R0;
                var link43 = (jumpAddress28 & 1u) != 0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress28, link43);
                if ((uint)(jumpAddress28 & ~1) == origLR) return;
                // A target in 134287938 <= target < 134288128 throws JumpError; any other target
                // that is not the entry R14 goes to IndirectJump.
                if ((uint)(jumpAddress28 & ~1) - 134287938u < 190u) throw Recomp.JumpError("FriendAreasMap_UpdateMonSpritePosition", 134288116u, jumpAddress28);
                Recomp.IndirectJump(ctx, jumpAddress28);
            }
        }
    }
}
