/*
 * Three routines emulate guest code on a RecompContext whose registers, flags and stack live in
 * emulated memory; each charges cycles to Scheduler and runs pending events whenever Cycles
 * reaches NextEvent. sub_80A68F8 searches a 22-slot table of 12-byte entries, whose base is read
 * from the word at 0x3001B7C, for a run of free slots (first word zero). On success it claims the
 * run and records it in the object at R0: the first slot gets 1 and the object pointer, the rest
 * get 2. sub_80A69FC releases that run again. Both keep the word at 33791444 in step with the
 * slots they claim or free. sub_80A68E8 only burns cycles in a countdown loop.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static LibRecomp.Loads;

namespace RecompiledFuncs 
{
    public static partial class Funcs 
    {
        public static partial class Original 
        {
            /// <summary>
            /// Pushes R14, counts R0 down from 21, then pops the saved word into R0 and returns
            /// through it. R0 therefore ends holding the return address, not a result.
            /// </summary>
            public static void sub_80A68E8(RecompContext ctx) 
            {
                // Return address with bit 0 cleared. The epilogue compares the popped target with
                // it to tell a plain return from a jump elsewhere.
                uint R14_store = ctx.R14 & ~(uint)0x1;

                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                { uint sp = ctx.R13; uint addr = sp - 4u; Write32(addr, ctx.R14); ctx.R13 = addr; }
                ctx.R0 = 21u;
                while (true) 
                {
                    // Each pass charges three fetches and gives the scheduler a chance to run
                    // events, so the loop's length decides how much emulated time passes.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = ctx.R0 - 1u;
                    var res48 = ctx.R0 - 0u;
                    ctx.N = ((int)res48 < 0); ctx.Z = (ctx.R0 == 0u); ctx.C = (ctx.R0 >= 0u); ctx.V = ((int)((ctx.R0 ^ 0u) & (ctx.R0 ^ res48)) < 0);
                    // The compare is against 0, so V is always false and this exits once R0 goes
                    // negative. Starting from 21, R0 runs 20, 19, …, 0, -1: 22 passes.
                    if (ctx.N != ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Exit cost of the loop plus the pop and return fetches.
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1));
                { uint sp = ctx.R13; ctx.R0 = Read32(sp, 0u); ctx.R13 = sp + 4u; }
                { uint target = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0); if ((target & ~(uint)0x1) != R14_store) { if ((target & ~(uint)0x1) - 134899946u < 12u) throw Recomp.JumpError("sub_80A68E8", 134899956u, target); Recomp.IndirectJump(ctx, target); } }
            }

            /// <summary>
            /// Claims a run of table slots for the object in R0. R1 points to a signed count
            /// halfword followed by a halfword that is passed on to GroundSprite_ExtendPaletteAdd,
            /// and R2 is a requested count. R0 returns 1 on success and 0 on failure.
            /// </summary>
            public static void sub_80A68F8(RecompContext ctx) 
            {
                uint R14_store = ctx.R14 & ~(uint)0x1;

                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(3, 2, 3, 1, 2));
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                { uint sp = ctx.R13; uint addr = sp - (uint)20; Write32(addr, ctx.R4); Write32((uint)(addr + 4), ctx.R5); Write32((uint)(addr + 8), ctx.R6); Write32((uint)(addr + 12), ctx.R7); Write32((uint)(addr + 16), ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5); ctx.R13 = addr; }
                // R12 keeps the object pointer for the whole routine. R5 holds the number of slots
                // needed.
                ctx.R12 = ctx.R0;
                ctx.R5 = ctx.R2;
                ctx.R0 = 0x3001B7Cu;
                // R4 becomes the table base. Slot n starts at base + 12*n, and its first word is
                // zero when the slot is free.
                ctx.R4 = Word(ctx.R0, 1585995400u);
                ctx.R2 = 0u;
                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 3676691237u);
                var res50 = ctx.R0 - ctx.R5;
                ctx.N = ((int)res50 < 0); ctx.V = ((int)((ctx.R0 ^ ctx.R5) & (ctx.R0 ^ res50)) < 0);
                if (ctx.N != ctx.V) 
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else 
                {
                    // Upward scan setup: R3 is the slot index, R6 and R7 are the object fields at
                    // +82 and +100 that receive the result.
                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1));
                    ctx.R5 = ctx.R0;
                    ctx.R3 = 0u;
                    ctx.R0 = Word(ctx.R4, 911357522u);
                    ctx.R6 = ctx.R12;
                    ctx.R6 = ctx.R6 + 82;
                    ctx.R7 = ctx.R12;
                    ctx.R7 = ctx.R7 + 100;
                    ctx.Z = (ctx.R0 == 0u);
                    // A nonzero slot 0 falls through to L0, which resets the run length before the
                    // loop. A free slot 0 starts a run of 1.
                    if (!ctx.Z) 
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else 
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R2 = 1u;
                        var res105 = ctx.R2 - ctx.R5;
                        ctx.N = ((int)res105 < 0); ctx.V = ((int)((ctx.R2 ^ ctx.R5) & (ctx.R2 ^ res105)) < 0);
                        if (ctx.N != ctx.V) 
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto sub_80A68F8_L1;
                        }
                        // A count of 1 or less is already met by slot 0, so control jumps straight
                        // to the result check with R2=1, R3=0.
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 0, 0, 0, 0) + CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                        goto sub_80A68F8_L5;
                    }
// L0: the slot just seen is used, so the run of free slots restarts at zero.
sub_80A68F8_L0:
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R2 = 0u;
sub_80A68F8_L1:
                    while (true) 
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        // Advance to the next slot. Shifting left and arithmetic-shifting right by
                        // 16 keeps R3 a signed 16-bit index.
                        ctx.R0 = ctx.R3 + 1u;
                        ctx.R0 <<= 16;
                        ctx.R3 = (uint)((int)ctx.R0 >> 16);
                        ctx.R4 = ctx.R4 + 12;
                        var res216 = ctx.R3 - 21u;
                        ctx.N = ((int)res216 < 0); ctx.Z = (ctx.R3 == 21u); ctx.V = ((int)((ctx.R3 ^ 21u) & (ctx.R3 ^ res216)) < 0);
                        // Taken when R3 > 21. No run was completed, so L5 sees R2 < R5 and fails.
                        if (!ctx.Z && ctx.N == ctx.V) 
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto sub_80A68F8_L5;
                        }
                        Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                        ctx.R0 = Word(ctx.R4, 3522548213u);
                        ctx.Z = (ctx.R0 == 0u);
                        if (!ctx.Z) 
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto sub_80A68F8_L0;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R2 = ctx.R2 + 1u;
                        var res152 = ctx.R2 - ctx.R5;
                        ctx.N = ((int)res152 < 0); ctx.V = ((int)((ctx.R2 ^ ctx.R5) & (ctx.R2 ^ res152)) < 0);
                        // The run has reached the needed length. R3 and R4 now point at its last
                        // slot.
                        if (ctx.N == ctx.V) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(10, 0, 0, 0, 0);
                    // Rewind R4 to the run's first slot: R4 -= 12*(R2-1). Example: need 3, slot 0
                    // used, slots 1–3 free. The loop stops at R3=3 with R2=3, so R4 drops by 24 to
                    // slot 1, and R3 = 3+1-3 = 1.
                    ctx.R0 = ctx.R2 << 1;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 <<= 2;
                    ctx.R0 = ctx.R0 - 12;
                    ctx.R4 = ctx.R4 - ctx.R0;
                    ctx.R0 = ctx.R3 + 1u;
                    ctx.R0 = ctx.R0 - ctx.R2;
                    ctx.R0 <<= 16;
                    ctx.R3 = (uint)((int)ctx.R0 >> 16);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto sub_80A68F8_L5;
                }
                // Downward scan setup: start at slot 21 (21*12 = 252 bytes in). Scanning downward,
                // the last slot reached is already the run's lowest, so no rewind is needed.
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1));
                ctx.R3 = 21u;
                ctx.R4 = ctx.R4 + 252;
                ctx.R0 = Word(ctx.R4, 911357522u);
                ctx.R6 = ctx.R12;
                ctx.R6 = ctx.R6 + 82;
                ctx.R7 = ctx.R12;
                ctx.R7 = ctx.R7 + 100;
                ctx.Z = (ctx.R0 == 0u);
                if (!ctx.Z) 
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else 
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R2 = 1u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto sub_80A68F8_L4;
                }
// L2: a used slot resets the downward run.
sub_80A68F8_L2:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R2 = 0u;
sub_80A68F8_L3:
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Step down one slot with a signed 16-bit index. Below slot 0, R3 turns negative
                // and control goes to L5 with the run short.
                ctx.R0 = ctx.R3 - 1u;
                ctx.R0 <<= 16;
                ctx.R3 = (uint)((int)ctx.R0 >> 16);
                ctx.R4 = ctx.R4 - 12;
                var res230 = ctx.R3 - 0u;
                ctx.N = ((int)res230 < 0); ctx.V = ((int)((ctx.R3 ^ 0u) & (ctx.R3 ^ res230)) < 0);
                if (ctx.N != ctx.V) 
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto sub_80A68F8_L5;
                }
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                ctx.R0 = Word(ctx.R4, 3522548213u);
                ctx.Z = (ctx.R0 == 0u);
                if (!ctx.Z) 
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto sub_80A68F8_L2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R2 = ctx.R2 + 1u;
// L4: loop back to L3 while the run is shorter than the count in R5.
sub_80A68F8_L4:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var res174 = ctx.R2 - ctx.R5;
                ctx.N = ((int)res174 < 0); ctx.V = ((int)((ctx.R2 ^ ctx.R5) & (ctx.R2 ^ res174)) < 0);
                if (ctx.N != ctx.V) 
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto sub_80A68F8_L3;
                }
// L5: the common result check for both scans. A signed R2 < R5 means no long enough run was found.
sub_80A68F8_L5:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var res126 = ctx.R2 - ctx.R5;
                ctx.N = ((int)res126 < 0); ctx.C = (ctx.R2 >= ctx.R5); ctx.V = ((int)((ctx.R2 ^ ctx.R5) & (ctx.R2 ^ res126)) < 0);
                if (ctx.N != ctx.V) 
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else 
                {
                    // Success: store the start index at +82 and the count at +100. The first slot
                    // gets word 1 and the object pointer at +8, and R0 keeps the object pointer as
                    // the callee's first argument.
                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 3, 4, 2, 0));
                    Write16(ctx.R6, (ushort)(ctx.R3));
                    Write16(ctx.R7, (ushort)(ctx.R5));
                    { uint value = 1u; ctx.N = ((int)value < 0); ctx.Z = (value == 0); ctx.R0 = value; Write32(ctx.R4, ctx.R0); ctx.R0 = ctx.R12; Write32((uint)(ctx.R4 + 8), ctx.R0); }
                    // The second halfword at R1 is the callee's second argument.
                    ctx.R1 = Halfword(ctx.R1 + 2u, 4168808570u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Bl
                    // R14 holds the point to resume at. If an unwind is in progress and resuming
                    // there fails, this routine returns at once and skips its epilogue.
                    ctx.R14 = 134900125u;
                    GroundSprite_ExtendPaletteAdd(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134900124u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var res217 = ctx.R5 - 1u;
                    ctx.N = ((int)res217 < 0); ctx.Z = (ctx.R5 == 1u); ctx.V = ((int)((ctx.R5 ^ 1u) & (ctx.R5 ^ res217)) < 0);
                    // Only runs longer than one slot have follow-on slots to mark.
                    if (ctx.Z || ctx.N != ctx.V) 
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else 
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Marks each of the R5-1 slots after the first with word 2. R1 counts down
                        // to zero, and since R5 > 1 here, it starts at 1 or more.
                        ctx.R2 = 2u;
                        ctx.R0 = ctx.R4;
                        ctx.R0 = ctx.R0 + 12;
                        ctx.R1 = ctx.R5 - 1u;
                        while (true) 
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            Write32(ctx.R0, ctx.R2);
                            ctx.R0 = ctx.R0 + 12;
                            ctx.R1 = ctx.R1 - 1u;
                            ctx.Z = (ctx.R1 == 0u);
                            if (ctx.Z) break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Scheduler.Cycles += (2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1));
                    // Subtract the claimed count from the word at 33791444. sub_80A69FC adds one
                    // back for each slot it clears.
                    ctx.R1 = 33791444u;
                    ctx.R0 = Word(ctx.R1, 1611161608u);
                    var res207 = ctx.R0 - ctx.R5;
                    ctx.C = (ctx.R0 >= ctx.R5);
                    ctx.V = ((int)((ctx.R0 ^ ctx.R5) & (ctx.R0 ^ res207)) < 0);
                    ctx.R0 = res207;
                    Write32(ctx.R1, ctx.R0);
                    { uint value = 1u; ctx.N = ((int)value < 0); ctx.Z = (value == 0); ctx.R0 = value; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto sub_80A68F8_L6;
                }
                // Failure: clears the byte at 33791440 and resets the object fields: -1 at +124,
                // byte 0 at +112, 0xFFFF at +82, 0 at +100, +108 and +110. R0 returns 0.
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(7, 7, 6, 3, 1));
                ctx.R1 = 33791440u;
                ctx.R0 = 0u;
                Write8(ctx.R1, (byte)(ctx.R0));
                ctx.R0 = 1u;
                // 0 - 1 gives 0xFFFFFFFF, the -1 stored at +124.
                ctx.R0 = 0u - ctx.R0;
                ctx.R1 = ctx.R12;
                Write32((uint)(ctx.R1 + 124), ctx.R0);
                ctx.R0 = ctx.R12;
                ctx.R0 = ctx.R0 + 112;
                ctx.R1 = 0u;
                Write8(ctx.R0, (byte)(ctx.R1));
                ctx.R0 = 65535u;
                Write16(ctx.R6, (ushort)(ctx.R0));
                Write16(ctx.R7, (ushort)(ctx.R1));
                ctx.R0 = ctx.R12;
                ctx.R0 = ctx.R0 + 108;
                Write16(ctx.R0, (ushort)(ctx.R1));
                { uint sum = ctx.R0; uint addend = 2u; sum += (uint)addend; ctx.C = (sum < ctx.R0); ctx.V = ((int)((ctx.R0 ^ sum) & (addend ^ sum)) < 0); ctx.R0 = sum; Write16(ctx.R0, (ushort)(ctx.R1)); }
                { uint value = 0u; ctx.N = ((int)value < 0); ctx.Z = (value == 0); ctx.R0 = value; }
// L6: restores R4–R7 and pops the return address into R1, so the 1 or 0 in R0 survives as the
// result. A target other than the entry R14 is a jump error inside a fixed window, and anywhere
// else an indirect jump.
sub_80A68F8_L6:
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1));
                { uint sp = ctx.R13; ctx.R4 = Read32(sp, 1191724808u); ctx.R5 = Read32((uint)(sp + 4), 1191724808u); ctx.R6 = Read32((uint)(sp + 8), 1191724808u); ctx.R7 = Read32((uint)(sp + 12), 1191724808u); Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4); ctx.R13 = sp + 16; }
                { uint sp = ctx.R13; ctx.R1 = Read32(sp, 0u); ctx.R13 = sp + 4u; }
                { uint target = ctx.R1; Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0); if ((target & ~(uint)0x1) != R14_store) { if ((target & ~(uint)0x1) - 134899962u < 258u) throw Recomp.JumpError("sub_80A68F8", 134900208u, target); Recomp.IndirectJump(ctx, target); } }
            }

            /// <summary>
            /// Releases the slots recorded in the object at R0 by sub_80A68F8, then marks the
            /// object as holding none. A negative start index at +82 means nothing is held, and the
            /// routine only returns. R0 ends holding the popped return address.
            /// </summary>
            public static void sub_80A69FC(RecompContext ctx) 
            {
                uint R14_store = ctx.R14 & ~(uint)0x1;

                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(8, 2, 3, 1, 2));
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                { uint sp = ctx.R13; uint addr = sp - (uint)20; Write32(addr, ctx.R4); Write32((uint)(addr + 4), ctx.R5); Write32((uint)(addr + 8), ctx.R6); Write32((uint)(addr + 12), ctx.R7); Write32((uint)(addr + 16), ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5); ctx.R13 = addr; }
                ctx.R6 = ctx.R0;
                ctx.R7 = ctx.R6;
                ctx.R7 = ctx.R7 + 82;
                ctx.R0 = 0u;
                // R4 is the start index, R5 its slot address (base + 12*R4), and R7 the address of
                // the +82 field.
                ctx.R4 = SignedHalfword(ctx.R7 + ctx.R0, 6357089u);
                ctx.R0 = 0x3001B7Cu;
                ctx.R1 = ctx.R4 << 1;
                ctx.R1 = ctx.R1 + ctx.R4;
                ctx.R1 <<= 2;
                ctx.R0 = Word(ctx.R0, 738208768u);
                ctx.R5 = ctx.R0 + ctx.R1;
                { uint value = ctx.R4; ctx.N = ((int)value < 0); ctx.Z = (value == 0); ctx.C = (value >= 0u); ctx.V = (int)((value ^ 0u) & (value ^ value)) < 0; }
                if (ctx.N != ctx.V) 
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else 
                {
                    // Pass the object pointer in R0 to GroundSprite_ExtendPaletteDelete.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    { uint sum = ctx.R6 + 0u; ctx.N = ((int)sum < 0); ctx.Z = (sum == 0); ctx.C = (sum < ctx.R6); ctx.V = ((int)((ctx.R6 ^ sum) & (0u ^ sum)) < 0); ctx.R0 = sum; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Bl
                    ctx.R14 = 134900255u;
                    GroundSprite_ExtendPaletteDelete(ctx); 
                    // If an unwind is in progress and resuming fails, return at once without
                    // freeing the slots.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134900254u)) return;
                    Scheduler.Cycles += (2 + CPUTiming.ROMFetch(8, 3, 3, 2, 1));
                    // Clear the first slot's owner word at +8 and its status word, then add one to
                    // the word at 33791444 for it.
                    ctx.R0 = 0u;
                    Write32((uint)(ctx.R5 + 8), ctx.R0);
                    Write32(ctx.R5, ctx.R0);
                    ctx.R5 = ctx.R5 + 12;
                    ctx.R1 = 33791444u;
                    ctx.R0 = Word(ctx.R1, 1611161608u);
                    ctx.R0 = ctx.R0 + 1u;
                    Write32(ctx.R1, ctx.R0);
                    // Next index as a signed 16-bit value. R12 keeps the address of the count
                    // field at +100 for the final reset.
                    ctx.R0 = ctx.R4 + 1u;
                    ctx.R0 <<= 16;
                    ctx.R4 = (uint)((int)ctx.R0 >> 16);
                    ctx.R6 = ctx.R6 + 100;
                    ctx.R12 = ctx.R6;
                    var res8 = ctx.R4 - 21u;
                    ctx.N = ((int)res8 < 0); ctx.Z = (ctx.R4 == 21u); ctx.C = (ctx.R4 >= 21u); ctx.V = ((int)((ctx.R4 ^ 21u) & (ctx.R4 ^ res8)) < 0);
                    // Stop if the next index passes 21. Otherwise keep freeing only while the next
                    // slot's word is 2, the follow-on mark.
                    if (!ctx.Z && ctx.N == ctx.V) 
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else 
                    {
                        Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                        ctx.R0 = Word(ctx.R5, 3507736851u);
                        var res12 = ctx.R0 - 2u;
                        ctx.Z = (ctx.R0 == 2u); ctx.C = (ctx.R0 >= 2u); ctx.V = ((int)((ctx.R0 ^ 2u) & (ctx.R0 ^ res12)) < 0);
                        if (!ctx.Z) 
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else 
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                            // R2 takes the counter address still in R1. R1 becomes (R4+1)<<16 and
                            // R3 becomes 0x10000, so each pass moves the fixed-point index up one
                            // slot.
                            ctx.R6 = 0u;
                            ctx.R2 = ctx.R1;
                            ctx.R1 = ctx.R4 << 16;
                            ctx.R0 = 128u;
                            ctx.R0 <<= 9;
                            ctx.R1 = ctx.R1 + ctx.R0;
                            ctx.R3 = ctx.R0;
                            // Each pass clears one follow-on slot and adds one to the counter.
                            // Example: start 5, slots 6 and 7 hold 2, slot 8 does not. Slots 6 and
                            // 7 are cleared, the loop stops at index 8, and the counter grows by 3
                            // in all.
                            while (true) 
                            {
                                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(4, 2, 3, 0, 1));
                                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                Write32(ctx.R5, ctx.R6);
                                ctx.R5 = ctx.R5 + 12;
                                ctx.R0 = Word(ctx.R2, 1611685904u);
                                ctx.R0 = ctx.R0 + 1u;
                                Write32(ctx.R2, ctx.R0);
                                ctx.R0 = ctx.R1;
                                ctx.R1 = ctx.R1 + ctx.R3;
                                ctx.R4 = (uint)((int)ctx.R0 >> 16);
                                var res14 = ctx.R4 - 21u;
                                ctx.N = ((int)res14 < 0); ctx.Z = (ctx.R4 == 21u); ctx.C = (ctx.R4 >= 21u); ctx.V = ((int)((ctx.R4 ^ 21u) & (ctx.R4 ^ res14)) < 0);
                                if (!ctx.Z && ctx.N == ctx.V) 
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                                ctx.R0 = Word(ctx.R5, 3505574130u);
                                var res25 = ctx.R0 - 2u;
                                ctx.Z = (ctx.R0 == 2u); ctx.C = (ctx.R0 >= 2u); ctx.V = ((int)((ctx.R0 ^ 2u) & (ctx.R0 ^ res25)) < 0);
                                if (!ctx.Z) break;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                    // Mark the object empty: 0xFFFF at +82 and 0 at +100. Set the byte at 33791440
                    // to 1, where sub_80A68F8's failure path sets it to 0.
                    Scheduler.Cycles += (2 + CPUTiming.ROMFetch(3, 4, 2, 2, 1));
                    ctx.R0 = 65535u;
                    Write16(ctx.R7, (ushort)(ctx.R0));
                    ctx.R0 = 0u;
                    ctx.R1 = ctx.R12;
                    Write16(ctx.R1, (ushort)(ctx.R0));
                    ctx.R1 = 33791440u;
                    { uint value = 1u; ctx.N = ((int)value < 0); ctx.Z = (value == 0); ctx.R0 = value; Write8(ctx.R1, (byte)(ctx.R0)); }
                }
                // Restore R4–R7 and pop the return address into R0. A target other than the entry
                // R14 is a jump error inside a fixed window, and anywhere else an indirect jump.
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1));
                { uint sp = ctx.R13; ctx.R4 = Read32(sp, 1191200512u); ctx.R5 = Read32((uint)(sp + 4), 1191200512u); ctx.R6 = Read32((uint)(sp + 8), 1191200512u); ctx.R7 = Read32((uint)(sp + 12), 1191200512u); Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4); ctx.R13 = sp + 16; }
                { uint sp = ctx.R13; ctx.R0 = Read32(sp, 461118332u); ctx.R13 = sp + 4u; }
                { uint target = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0); if ((target & ~(uint)0x1) != R14_store) { if ((target & ~(uint)0x1) - 134900222u < 146u) throw Recomp.JumpError("sub_80A69FC", 134900350u, target); Recomp.IndirectJump(ctx, target); } }
            }
        }
    }
}
