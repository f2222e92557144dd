/*
 * Runs two ARM Thumb routines against a shared RecompContext register file, guest memory and a
 * global cycle counter. Each method first keeps the caller's return address from R14, charges
 * fetch cycles and runs any scheduler events that are due. It then pushes registers onto the guest
 * stack at R13, leaves its result in R0, and pops the saved return address. If that address
 * matches the one kept at entry, the method simply returns to its C# caller; otherwise the address
 * goes to Recomp.IndirectJump. IsFriendAreaShownOnMap answers yes or no from a byte table reached
 * through a pointer. GetChosenDirection turns bits of a halfword into an index into one of two
 * 16-byte tables and returns that entry only after it has repeated over several calls, tracked in
 * two global bytes.
 */
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            // IsFriendAreaShownOnMap
            // Parameters: r0 = area ID
            // Returns: r0 = 1 if the area is shown, 0 otherwise
            public static void IsFriendAreaShownOnMap(RecompContext ctx)
            {
                // Bit 0 of a Thumb address marks the mode, so it is cleared here; at exit the
                // popped return address is compared against this value.
                uint thumb_address = ctx.R14 & ~1u;

                Cycles += ROMFetch(4, 1, 1, 0, 0);

                // Pending scheduler events are serviced before the body runs, after the entry
                // fetch cost has been charged.
                if (Cycles >= NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // Function prologue: push {lr}
                uint sp = ctx.R13;
                Write32(sp - 4u, ctx.R14);
                ctx.R13 = sp - 4u;
                ctx.R0 = ctx.R0 << 24;  // Truncate to byte - area ID
                ctx.R0 = ctx.R0 >> 24;
                // R1 keeps the byte-sized ID because R0 is later reused for the table pointer.
                ctx.R1 = ctx.R0;
                uint r32var4 = ctx.R0;
                uint r32var5 = 57u;
                uint r32var6 = r32var4 - r32var5;
                ctx.Z = r32var6 == 0u;
                ctx.C = r32var4 >= r32var5;
                ctx.V = (int)((r32var4 ^ r32var5) & (r32var4 ^ r32var6)) < 0;
                bool shown;
                // C set with Z clear means the unsigned ID is above 57: 58 gives C=1, Z=0 and a
                // result of 0, while 57 gives Z=1 and goes on to the next checks.
                if (ctx.C && !ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    shown = false;
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint r32var10 = ctx.R0;
                    uint r32var11 = 0u;
                    uint r32var12 = r32var10 - r32var11;
                    ctx.Z = r32var12 == 0u;
                    ctx.C = r32var10 >= r32var11;
                    ctx.V = (int)((r32var10 ^ r32var11) & (r32var10 ^ r32var12)) < 0;
                    // ID 0 yields 1 without reading memory.
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        shown = true;
                    }
                    else
                    {
                        Cycles += 3 + ROMFetch(2, 1, 2, 1, 2);
                        ctx.R0 = 33797224u;
                        // Word loads a 32-bit pointer from the fixed address, and adding the ID in
                        // R1 indexes one byte per area, so ID 5 reads the byte five past that
                        // pointer.
                        ctx.R0 = Word(ctx.R0, (uint)0x78007800);
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = Read8(ctx.R0, (uint)0xD103D103);  // Read visibility flags for this area
                        uint r32var16 = ctx.R0;
                        uint r32var17 = 0u;
                        uint r32var18 = r32var16 - r32var17;
                        ctx.Z = r32var18 == 0u;
                        ctx.C = r32var16 >= r32var17;
                        ctx.V = (int)((r32var16 ^ r32var17) & (r32var16 ^ r32var18)) < 0;
                        // Any nonzero byte counts as shown.
                        if (!ctx.Z)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            shown = true;
                        }
                        else
                        {
                            shown = false;
                        }
                    }
                }
                // Both paths put 0 or 1 in R0 and set N and Z as a move of that constant would.
                if (!shown)
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint r32var22 = 0u;
                    ctx.N = (int)r32var22 < 0;
                    ctx.Z = r32var22 == 0u;
                    ctx.R0 = r32var22;  // Return false
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    uint r32var25 = 1u;
                    ctx.N = (int)r32var25 < 0;
                    ctx.Z = r32var25 == 0u;
                    ctx.R0 = r32var25;  // Return true
                }
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                // The word popped here is the R14 saved in the prologue; it goes through R1 so
                // that R0 keeps the result.
                uint pop276 = ctx.R13;
                uint pop278 = pop276;
                ctx.R1 = Read32(pop278, 0u);
                ctx.R13 = pop276 + 4u;
                uint arg27 = ctx.R1;
                Cycles += JumpCycles(arg27, (arg27 & 1u) != 0u);
                if ((arg27 & ~1u) != thumb_address)
                {
                    // Unsigned subtraction wraps addresses below 0x0800FFEA to huge values, so one
                    // compare tests the whole 40-byte window. For example, 0x08010000 gives 22,
                    // which is below 40, so JumpError is thrown instead of jumping.
                    if ((arg27 & ~1u) - 0x0800FFEAu < 40u)
                    {
                        throw Recomp.JumpError("IsFriendAreaShownOnMap", 0x08010010u, arg27);
                    }
                    Recomp.IndirectJump(ctx, arg27);
                }
            }

            // GetChosenDirection
            // Builds a direction index from the pressed keys and looks it up in one of two tables
            public static void GetChosenDirection(RecompContext ctx)
            {
                uint thumb_address = ctx.R14 & ~1u;

                Cycles += 1 + ROMFetch(4, 2, 2, 0, 1);

                if (Cycles >= NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // Function prologue: push {r4-r5,lr}
                uint sp = ctx.R13;
                // R4, R5 and then R14 are stored from the lowest address up, giving the layout of
                // a push of r4, r5, lr.
                uint pushBase = sp - 12u;
                Write32(pushBase, ctx.R4);
                Write32(pushBase + 4u, ctx.R5);
                Write32(pushBase + 8u, ctx.R14);
                // The three stores hit consecutive words, and the amount SequentialSaving returns
                // is taken off the cycle count.
                Cycles -= SequentialSaving(pushBase, 3);
                ctx.R13 = sp - 12u;
                // Reserves 32 bytes for two 16-byte tables, the first at SP and the second at
                // SP+16.
                ctx.R13 = ctx.R13 - 32u;
                // memcpy takes its destination in R0, its source in R1 and its size in R2; this
                // copies 16 bytes from the fixed address into the lower table.
                ctx.R1 = 135085788u;
                ctx.R0 = ctx.R13;
                uint r32var4 = 16u;
                ctx.N = (int)r32var4 < 0;
                ctx.Z = r32var4 == 0u;
                ctx.R2 = r32var4;  // Copy size
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // 134283299 is 0x08010023, the resume address below with the Thumb bit set, so
                // memcpy's exit check finds its own caller and returns here.
                ctx.R14 = 134283299u;  // return address
                Funcs.memcpy(ctx);
                // If an unwind is in progress and cannot resume here, the method returns at once
                // with R13 still lowered and R4 and R5 not restored.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08010022u))
                {
                    return;
                }
                Cycles += 1 + ROMFetch(5, 1, 1, 0, 1);
                // R4 is callee-saved under the ARM calling convention, so it holds the second
                // table's address across memcpy and the selection below.
                ctx.R4 = ctx.R13 + 16u;
                // This source is 16 bytes past the first, so the two tables are contiguous both in
                // the source and on the stack.
                ctx.R1 = 135085804u;
                uint r32var11 = ctx.R4;
                uint r32var12 = 0u;
                uint r32var13 = r32var11 + r32var12;
                ctx.C = r32var13 < r32var11;
                ctx.V = (int)((r32var11 ^ r32var13) & (r32var12 ^ r32var13)) < 0;
                ctx.R0 = r32var13;
                uint r32var14 = 16u;
                ctx.N = (int)r32var14 < 0;
                ctx.Z = r32var14 == 0u;
                ctx.R2 = r32var14;  // Copy size
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134283311u;  // return address
                Funcs.memcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801002Eu))
                {
                    return;
                }
                Cycles += 2 + ROMFetch(7, 1, 1, 1, 1);
                ctx.R2 = 0u;
                ctx.R0 = 33707504u;
                // R3 keeps this halfword, and every bit test below reads it, either directly or
                // through its copy in R1.
                ctx.R3 = Halfword(ctx.R0, (uint)0x400040);
                ctx.R0 = 128u;
                // 128<<1 is 256 (bit 8); when that bit is set, R5 switches from the table at SP to
                // the one at R4 (SP+16).
                ctx.R0 = ctx.R0 << 1;
                ctx.R0 = ctx.R0 & ctx.R3;
                ctx.R5 = ctx.R13;
                uint r32var19 = ctx.R0;
                ctx.Z = r32var19 == 0u;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R5 = ctx.R4;
                }
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                // Bits 7, 4, 6 and 5 of the halfword set bits 0, 1, 2 and 3 of R2. With bits 7 and
                // 5 set, R2 = 1|8 = 9, so the index always stays in 0..15, inside the 16-byte
                // table.
                ctx.R1 = ctx.R3;
                ctx.R0 = 128u;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint r32var20 = ctx.R0;
                ctx.Z = r32var20 == 0u;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R2 = 1u;
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 16u;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint r32var21 = ctx.R0;
                ctx.Z = r32var21 == 0u;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 2u;
                    ctx.R2 = ctx.R2 | ctx.R0;
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 64u;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint r32var22 = ctx.R0;
                ctx.Z = r32var22 == 0u;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 4u;
                    ctx.R2 = ctx.R2 | ctx.R0;
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 32u;
                ctx.R0 = ctx.R0 & ctx.R3;
                uint r32var23 = ctx.R0;
                ctx.Z = r32var23 == 0u;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 8u;
                    ctx.R2 = ctx.R2 | ctx.R0;
                }
                Cycles += 3 + ROMFetch(2, 1, 2, 1, 2);
                ctx.R3 = 33742360u;  // last direction choice
                // R2 now holds the address of the chosen entry and is kept so the entry can be
                // read again later.
                ctx.R2 = ctx.R5 + ctx.R2;
                ctx.R1 = Read8(ctx.R2, (uint)0x42884288);  // Read direction from table
                // The last choice is one byte, and the repeat counter is the byte after it.
                ctx.R0 = Read8(ctx.R3, (uint)0xD114D114);  // Read last direction choice
                uint r32var27 = ctx.R0;
                uint r32var28 = ctx.R1;
                uint r32var29 = r32var27 - r32var28;
                ctx.Z = r32var29 == 0u;
                ctx.C = r32var27 >= r32var28;
                ctx.V = (int)((r32var27 ^ r32var28) & (r32var27 ^ r32var29)) < 0;
                bool returnDirection = false;
                // A different entry becomes the new last choice, its count is reset to 0 and the
                // call returns 255.
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);

                    // Direction differs from last choice - reset counter and update
                    Cycles += 1 + ROMFetch(1, 3, 1, 1, 0);
                    Write8(ctx.R3, (byte)ctx.R1);  // Update last direction choice
                    ctx.R1 = 33742361u;  // consecutive counter
                    ctx.R0 = 0u;
                    Write8(ctx.R1, (byte)ctx.R0);  // Reset consecutive counter
                }
                else
                {
                    // Direction matched last choice - increment counter
                    Cycles += 2 + ROMFetch(4, 2, 2, 1, 1);
                    ctx.R1 = 33742361u;  // consecutive direction counter
                    ctx.R0 = Read8(ctx.R1, (uint)0x70087008);  // Read consecutive count
                    // While the same entry keeps coming, the count goes 1, 2, 3 across calls; only
                    // from the fourth matching call, when the count passes 2, is the entry
                    // returned.
                    ctx.R0 = ctx.R0 + 1u;
                    Write8(ctx.R1, (byte)ctx.R0);  // Write incremented count
                    // Truncating to a byte means a stored 255 plus 1 writes 0 and compares as 0,
                    // so that call returns 255 and counting starts again.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R0 = ctx.R0 >> 24;
                    uint r32var31 = ctx.R0;
                    uint r32var32 = 2u;
                    uint r32var33 = r32var31 - r32var32;
                    ctx.N = (int)r32var33 < 0;
                    ctx.Z = r32var33 == 0u;
                    ctx.C = r32var31 >= r32var32;
                    ctx.V = (int)((r32var31 ^ r32var32) & (r32var31 ^ r32var33)) < 0;
                    // !C || Z is the unsigned lower-or-same test, so it holds while the count is 2
                    // or less.
                    if (!ctx.C || ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                        // The entry is read again through R2 because R1 now holds the counter
                        // address.
                        ctx.R0 = Read8(ctx.R2, (uint)0x0);  // Read direction again
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        returnDirection = true;
                    }
                }

                // 255 is returned whenever no direction is reported.
                if (!returnDirection)
                {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    uint r32var34 = 255u;
                    ctx.N = (int)r32var34 < 0;
                    ctx.Z = r32var34 == 0u;
                    ctx.R0 = r32var34;
                }
                Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                // Frees the table space before R4 and R5 are restored from the pushed words.
                ctx.R13 = ctx.R13 + 32u;
                uint pop291 = ctx.R13;
                uint pop293 = pop291;
                ctx.R4 = Read32(pop293, (uint)0x47084708);
                ctx.R5 = Read32(pop293 + 4u, (uint)0x47084708);
                Cycles -= SequentialSaving(pop293, 2);
                ctx.R13 = pop291 + 8u;
                uint pop297 = ctx.R13;
                uint pop299 = pop297;
                // The saved R14 is popped into R1 on its own, so R0 keeps the result.
                ctx.R1 = Read32(pop299, 0u);
                ctx.R13 = pop297 + 4u;
                uint arg30 = ctx.R1;
                Cycles += JumpCycles(arg30, (arg30 & 1u) != 0u);
                if ((arg30 & ~1u) != thumb_address)
                {
                    // This uses the same wrap-around test as the other method, here over a
                    // 170-byte window starting at 0x08010016.
                    if ((arg30 & ~1u) - 0x08010016u < 170u)
                    {
                        throw Recomp.JumpError("GetChosenDirection", 0x080100B8u, arg30);
                    }
                    Recomp.IndirectJump(ctx, arg30);
                }
            }
        }
    }
}
