/*
 * Small routines that read and update one data block, reached through the pointer stored at
 * address 0x0203b494: signed 16-bit counters at offsets 20, 22 and 24, a 32-bit counter at offset
 * 192, a word at offset 12, and two bitmaps of 32-bit words at offsets 28 and 84 indexed by a
 * value from GetBaseSpeciesNoUnown. Each method works on the shared RecompContext registers and
 * the emulated Memory, and adds its cycle cost to Scheduler.Cycles. Recomp.HandleEvents runs when
 * that total reaches Scheduler.NextEvent. Inputs arrive and results leave in R0. The three
 * Increment methods push R14, raise their counter up to a cap, and then call
 * SetAdventureAchievement with a number in R0 before popping the saved return address.
 */
#pragma warning disable CS0109

using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Stores the 32-bit value in R0 at offset 12 of the block whose address is held at
        /// 0x0203b494, then returns through R14; no stack frame is needed because no call is made.
        /// </summary>
        public static void SetAdventureNumEvolved(RecompContext ctx)
        {
            // Captures the return address on entry with the Thumb bit cleared; the final branch
            // compares against it to tell an ordinary return from a jump elsewhere.
            uint r14 = ctx.R14 & ~1u;
            // Cycle cost for the whole straight-line body is charged up front, so the event check
            // below sees it before any memory access runs.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);

            // Pending scheduler events are serviced here, between charging cycles and touching
            // memory, whenever the running cycle count has reached the next event time.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // 0x0203b494 holds a pointer, not the block itself; the following load dereferences it
            // to get the block base.
            ctx.R1 = 0x0203b494u;
            // ldr r1, [r1, #0]
            ctx.R1 = Loads.Word(ctx.R1, 1198540656u);
            // str r0, [r1, #12]
            Memory.Write32(ctx.R1 + 0xCu, ctx.R0);
            // bx r14
            {
                // The branch target is read from R14 at the time of the branch, not from the copy
                // captured on entry, so a changed R14 is caught by the comparison below.
                uint __dest = ctx.R14;
                // Bit 0 of the target selects Thumb or ARM state for the jump cost, which is why
                // it is passed separately before being masked off.
                Scheduler.Cycles += CPUTiming.JumpCycles(__dest, (__dest & 1) != 0);
                // A target equal to the entry return address means a plain return, so the C#
                // method simply exits and its caller continues.
                if ((__dest & ~1u) != r14)
                {
                    // A target that falls inside this routine's own address range cannot be
                    // reached by an indirect jump here, so it raises a JumpError naming the
                    // routine and the branch address instead.
                    if ((__dest & ~1u) >= 0x08097806u && (__dest & ~1u) < 0x08097810u) throw Recomp.JumpError("SetAdventureNumEvolved", 0x0809780au, __dest);
                    Recomp.IndirectJump(ctx, __dest);
                }
            }
        }

        /// <summary>
        /// Adds one to the signed 16-bit counter at offset 20 of the block unless it already
        /// exceeds 9998, then calls SetAdventureAchievement with 11 in R0 and returns to the saved
        /// caller.
        /// </summary>
        public static void IncrementThievingSuccesses(RecompContext ctx)
        {
            uint r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 3, 2, 4, 1);

            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // push {r14}
            {
                // R14 is pushed because the call to SetAdventureAchievement below overwrites it;
                // the matching pop at the end restores it into R0 for the return.
                uint __newSp = ctx.R13 - 4u;
                Memory.Write32(__newSp, ctx.R14);
                ctx.R13 = __newSp;
            }
            // Both R3 (unsigned) and R1 (signed) are loaded from the same halfword at offset 20:
            // R1 drives the signed comparison, and R3 is the value that gets incremented.
            ctx.R0 = 0x0203b494u;
            // ldr r2, [r0, #0]
            ctx.R2 = Loads.Word(ctx.R0, 538189844u);
            // ldrh r3, [r2, #20]
            ctx.R3 = Loads.Halfword(ctx.R2 + 0x14u, 1578196497u);
            // movs r0, #20
            ctx.R0 = 0x00000014u;
            // ldrsh r1, [r2, r0]
            ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 1115767425u);
            // 0x270e is 9998, so the counter can reach at most 9999.
            ctx.R0 = 0x0000270eu;
            // cmp r1, r0
            {
                uint __t1 = ctx.R1;
                uint __t2 = ctx.R0;
                uint __r = unchecked(__t1 - __t2);
                // Flags follow the ARM rules for a subtraction: C means no borrow, and V is set
                // when the operands have different signs and the result's sign differs from the
                // first operand.
                ctx.N = (int)(__r) < 0;
                ctx.Z = __r == 0u;
                ctx.C = __t1 >= __t2;
                ctx.V = (int)((__t1 ^ __t2) & (__t1 ^ __r)) < 0;
            }
            // Not-Z and N equal to V is the signed greater-than test: 9999 is skipped and left as
            // is, while 9998 is stored as 9999. A negative counter such as 0xFFFF, read as -1,
            // passes the test and is incremented: R3 is 0xFFFF, so 0x10000 is truncated to 0 by
            // the ushort store.
            if (!ctx.Z && ctx.N == ctx.V)
            {
                // The skipping path only pays for the taken branch; the incrementing path below
                // pays for the add and store.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // adds r0, r3, #1
                {
                    uint __a = ctx.R3;
                    uint __b = 0x00000001u;
                    uint __r = __a + __b;
                    ctx.C = __r < __a;
                    ctx.V = (int)((__a ^ __r) & (__b ^ __r)) < 0;
                    ctx.R0 = __r;
                }
                // strh r0, [r2, #20]
                Memory.Write16(ctx.R2 + 0x14u, (ushort)ctx.R0);
            }
            // Both paths rejoin here before the argument for the achievement call is set up.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // movs r0, #11
            ctx.R0 = 0x0000000bu;
            {
                // Moving an immediate updates only N and Z; C and V keep the values left by the
                // compare or add.
                int __r0i = (int)ctx.R0; ctx.N = __r0i < 0; ctx.Z = __r0i == 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the address of the instruction after the call with bit 0 set, the Thumb
            // link value that a bl would leave.
            ctx.R14 = 0x0809782du;
            Funcs.SetAdventureAchievement(ctx);
            // If an unwind is in progress and it cannot resume at the instruction after the call
            // (the same address without bit 0), this method returns at once and leaves the pushed
            // word on the stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809782cu)) return;
            // The pop and return cost is charged after the callee, so the callee's own cycles are
            // counted first.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // pop {r0}
            {
                uint __sp = ctx.R13;
                uint __addr = __sp;
                // The word read back is the R14 pushed on entry, and R13 moves up by 4, so the
                // stack pointer ends where it started.
                ctx.R0 = Memory.Read32(__addr, 3029644436u);
                ctx.R13 = __sp + 4u;
            }
            // bx r0
            {
                uint __dest = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__dest, (__dest & 1) != 0);
                // Unless something rewrote the saved stack slot, the popped value masked equals
                // the captured r14 and this is an ordinary return.
                if ((__dest & ~1u) != r14)
                {
                    if ((__dest & ~1u) >= 0x08097812u && (__dest & ~1u) < 0x08097838u) throw Recomp.JumpError("IncrementThievingSuccesses", 0x0809782eu, __dest);
                    Recomp.IndirectJump(ctx, __dest);
                }
            }
        }

        /// <summary>
        /// Returns in R0 the halfword at offset 20 of the block, sign-extended to 32 bits; for
        /// example, a stored 0x8000 comes back as 0xFFFF8000, which is -32768.
        /// </summary>
        public static void GetThievingSuccesses(RecompContext ctx)
        {
            uint r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 1, 2);

            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            ctx.R0 = 0x0203b494u;
            // ldr r0, [r0, #0]
            ctx.R0 = Loads.Word(ctx.R0, 1581276736u);
            // movs r1, #20
            ctx.R1 = 0x00000014u;
            {
                // Only N and Z change, from the constant 20, so both end up clear; the following
                // load does not depend on them.
                int __r0i = (int)ctx.R1; ctx.N = __r0i < 0; ctx.Z = __r0i == 0;
            }
            // ldrsh r0, [r0, r1]
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0u);
            // bx r14
            {
                uint __dest = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(__dest, (__dest & 1) != 0);
                if ((__dest & ~1u) != r14)
                {
                    if ((__dest & ~1u) >= 0x0809783au && (__dest & ~1u) < 0x08097848u) throw Recomp.JumpError("GetThievingSuccesses", 0x08097840u, __dest);
                    Recomp.IndirectJump(ctx, __dest);
                }
            }
        }

        /// <summary>
        /// Same pattern as IncrementThievingSuccesses, but on the signed 16-bit counter at offset
        /// 22, with 10 passed to SetAdventureAchievement.
        /// </summary>
        public static void IncrementAdventureNumJoined(RecompContext ctx)
        {
            uint r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 3, 2, 4, 1);

            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // push {r14}
            {
                uint __newSp = ctx.R13 - 4u;
                Memory.Write32(__newSp, ctx.R14);
                ctx.R13 = __newSp;
            }
            // The base is reloaded through 0x0203b494 each call, so a change to that pointer is
            // picked up on every call.
            ctx.R0 = 0x0203b494u;
            // ldr r2, [r0, #0]
            ctx.R2 = Loads.Word(ctx.R0, 538320918u);
            // ldrh r3, [r2, #22]
            ctx.R3 = Loads.Halfword(ctx.R2 + 0x16u, 1578196497u);
            // movs r0, #22
            ctx.R0 = 0x00000016u;
            // ldrsh r1, [r2, r0]
            ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 1115767425u);
            // Cap check against 9998: a signed value above it is left unchanged, so the stored
            // counter tops out at 9999.
            ctx.R0 = 0x0000270eu;
            // cmp r1, r0
            {
                uint __t1 = ctx.R1;
                uint __t2 = ctx.R0;
                uint __r = unchecked(__t1 - __t2);
                ctx.N = (int)(__r) < 0;
                ctx.Z = __r == 0u;
                ctx.C = __t1 >= __t2;
                ctx.V = (int)((__t1 ^ __t2) & (__t1 ^ __r)) < 0;
            }
            // Signed greater-than, as in the other increment routines; R1 holds the sign-extended
            // value, so halfwords from 0x8000 up compare as negative and are still incremented.
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // adds r0, r3, #1
                {
                    uint __a = ctx.R3;
                    uint __b = 0x00000001u;
                    uint __r = __a + __b;
                    ctx.C = __r < __a;
                    ctx.V = (int)((__a ^ __r) & (__b ^ __r)) < 0;
                    ctx.R0 = __r;
                }
                // strh r0, [r2, #22]
                Memory.Write16(ctx.R2 + 0x16u, (ushort)ctx.R0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // movs r0, #10
            ctx.R0 = 0x0000000au;
            {
                int __r0i = (int)ctx.R0; ctx.N = __r0i < 0; ctx.Z = __r0i == 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return point for the call: the next instruction's address with the Thumb bit set.
            ctx.R14 = 0x08097865u;
            Funcs.SetAdventureAchievement(ctx);
            // If an unwind cannot resume at the instruction after the call, the method returns
            // without popping its saved R14.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08097864u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // pop {r0}
            {
                uint __sp = ctx.R13;
                uint __addr = __sp;
                // Recovers the caller's return address that was pushed on entry.
                ctx.R0 = Memory.Read32(__addr, 3029644436u);
                ctx.R13 = __sp + 4u;
            }
            // bx r0
            {
                uint __dest = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__dest, (__dest & 1) != 0);
                // The popped address, with bit 0 ignored, is checked against the entry return
                // address to decide between a normal return and an indirect jump.
                if ((__dest & ~1u) != r14)
                {
                    if ((__dest & ~1u) >= 0x0809784au && (__dest & ~1u) < 0x08097870u) throw Recomp.JumpError("IncrementAdventureNumJoined", 0x08097866u, __dest);
                    Recomp.IndirectJump(ctx, __dest);
                }
            }
        }

        /// <summary>
        /// Returns in R0 the sign-extended halfword at offset 22 of the block, the counter that
        /// IncrementAdventureNumJoined updates.
        /// </summary>
        public static void GetAdventureNumJoined(RecompContext ctx)
        {
            uint r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 1, 2);

            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            ctx.R0 = 0x0203b494u;
            // ldr r0, [r0, #0]
            ctx.R0 = Loads.Word(ctx.R0, 1581276736u);
            // movs r1, #22
            ctx.R1 = 0x00000016u;
            {
                // Flags come from the offset constant 22, so N and Z are both cleared.
                int __r0i = (int)ctx.R1; ctx.N = __r0i < 0; ctx.Z = __r0i == 0;
            }
            // ldrsh r0, [r0, r1]
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0u);
            // bx r14
            {
                uint __dest = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(__dest, (__dest & 1) != 0);
                if ((__dest & ~1u) != r14)
                {
                    if ((__dest & ~1u) >= 0x08097872u && (__dest & ~1u) < 0x08097880u) throw Recomp.JumpError("GetAdventureNumJoined", 0x08097878u, __dest);
                    Recomp.IndirectJump(ctx, __dest);
                }
            }
        }

        /// <summary>
        /// Returns in R0 the sign-extended halfword at offset 24 of the block; nothing shown here
        /// writes that offset.
        /// </summary>
        public static void GetAdventureMovesLearned(RecompContext ctx)
        {
            uint r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 1, 2);

            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            ctx.R0 = 0x0203b494u;
            // ldr r0, [r0, #0]
            ctx.R0 = Loads.Word(ctx.R0, 1581276736u);
            // movs r1, #24
            ctx.R1 = 0x00000018u;
            {
                // N and Z are cleared by the constant 24; C and V are left as they were on entry.
                int __r0i = (int)ctx.R1; ctx.N = __r0i < 0; ctx.Z = __r0i == 0;
            }
            // ldrsh r0, [r0, r1]
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0u);
            // bx r14
            {
                uint __dest = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(__dest, (__dest & 1) != 0);
                if ((__dest & ~1u) != r14)
                {
                    if ((__dest & ~1u) >= 0x08097882u && (__dest & ~1u) < 0x08097890u) throw Recomp.JumpError("GetAdventureMovesLearned", 0x08097888u, __dest);
                    Recomp.IndirectJump(ctx, __dest);
                }
            }
        }

        /// <summary>
        /// Adds one to the 32-bit counter at offset 192 (0xC0) of the block unless it already
        /// exceeds 99998, then calls SetAdventureAchievement with 12 in R0.
        /// </summary>
        public static void IncrementAdventureFloorsExplored(RecompContext ctx)
        {
            uint r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 3, 2, 3, 1);

            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // push {r14}
            {
                uint __newSp = ctx.R13 - 4u;
                Memory.Write32(__newSp, ctx.R14);
                ctx.R13 = __newSp;
            }
            ctx.R0 = 0x0203b494u;
            // ldr r0, [r0, #0]
            ctx.R0 = Loads.Word(ctx.R0, 851456704u);
            // R2 keeps the counter's address (base + 0xC0) so that the conditional store writes
            // back to the same word that was read.
            ctx.R2 = ctx.R0;
            ctx.R2 = unchecked(ctx.R2 + 0x000000c0u);
            // ldr r1, [r2, #0]
            ctx.R1 = Loads.Word(ctx.R2, 1115767425u);
            // 0x1869e is 99998, so the counter stops at 99999: a stored 99998 becomes 99999, and
            // 99999 is left unchanged.
            ctx.R0 = 0x0001869eu;
            // cmp r1, r0
            {
                uint __t1 = ctx.R1;
                uint __t2 = ctx.R0;
                uint __r = unchecked(__t1 - __t2);
                ctx.N = (int)(__r) < 0;
                ctx.Z = __r == 0u;
                ctx.C = __t1 >= __t2;
                ctx.V = (int)((__t1 ^ __t2) & (__t1 ^ __r)) < 0;
            }
            // Signed greater-than on the full 32-bit word; a value with the top bit set compares
            // as negative and is incremented.
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // adds r0, r1, #1
                {
                    uint __a = ctx.R1;
                    uint __b = 0x00000001u;
                    uint __r = __a + __b;
                    ctx.C = __r < __a;
                    ctx.V = (int)((__a ^ __r) & (__b ^ __r)) < 0;
                    ctx.R0 = __r;
                }
                // str r0, [r2, #0]
                Memory.Write32(ctx.R2, ctx.R0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // movs r0, #12
            ctx.R0 = 0x0000000cu;
            {
                int __r0i = (int)ctx.R0; ctx.N = __r0i < 0; ctx.Z = __r0i == 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Link value for the achievement call: the following instruction's address with bit 0
            // set.
            ctx.R14 = 0x080978adu;
            Funcs.SetAdventureAchievement(ctx);
            // When an unwind cannot resume right after the call, the method leaves without
            // restoring the stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080978acu)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // pop {r0}
            {
                uint __sp = ctx.R13;
                uint __addr = __sp;
                // Reads back the R14 value pushed at entry and pops it off the stack.
                ctx.R0 = Memory.Read32(__addr, 3029644436u);
                ctx.R13 = __sp + 4u;
            }
            // bx r0
            {
                uint __dest = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__dest, (__dest & 1) != 0);
                if ((__dest & ~1u) != r14)
                {
                    if ((__dest & ~1u) >= 0x08097892u && (__dest & ~1u) < 0x080978b8u) throw Recomp.JumpError("IncrementAdventureFloorsExplored", 0x080978aeu, __dest);
                    Recomp.IndirectJump(ctx, __dest);
                }
            }
        }

        /// <summary>
        /// Returns in R0 a sign-extended halfword read at offset 192 of the block, the address
        /// where IncrementAdventureFloorsExplored keeps its 32-bit word, so only 16 bits of that
        /// word are read.
        /// </summary>
        public static void GetAdventureFloorsExplored(RecompContext ctx)
        {
            uint r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);

            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            ctx.R0 = 0x0203b494u;
            // ldr r0, [r0, #0]
            ctx.R0 = Loads.Word(ctx.R0, 553656576u);
            // adds r0, #192
            {
                // The add to the base also sets carry and overflow as an ARM adds would, though
                // only the sum is used afterwards.
                uint __a = ctx.R0;
                uint __b = 0x000000c0u;
                uint __r = __a + __b;
                ctx.C = __r < __a;
                ctx.V = (int)((__a ^ __r) & (__b ^ __r)) < 0;
                ctx.R0 = __r;
            }
            // movs r1, #0
            ctx.R1 = 0x00000000u;
            {
                int __r0i = (int)ctx.R1; ctx.N = __r0i < 0; ctx.Z = __r0i == 0;
            }
            // ldrsh r0, [r0, r1]
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3029644436u);
            // bx r14
            {
                uint __dest = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(__dest, (__dest & 1) != 0);
                if ((__dest & ~1u) != r14)
                {
                    if ((__dest & ~1u) >= 0x080978bau && (__dest & ~1u) < 0x080978c8u) throw Recomp.JumpError("GetAdventureFloorsExplored", 0x080978c2u, __dest);
                    Recomp.IndirectJump(ctx, __dest);
                }
            }
        }

        /// <summary>
        /// Sets one bit in a bitmap of 32-bit words at offset 84 (0x54) of the block. The bit
        /// number is the value GetBaseSpeciesNoUnown returns for the sign-extended 16-bit R0.
        /// </summary>
        public static void sub_80978C8(RecompContext ctx)
        {
            uint r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);

            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // push {r14}
            {
                uint __newSp = ctx.R13 - 4u;
                Memory.Write32(__newSp, ctx.R14);
                ctx.R13 = __newSp;
            }
            // lsls r0, r0, #16
            ctx.R0 = (ctx.R0 << 16);
            // asrs r0, r0, #16
            {
                uint __r = (uint)((int)ctx.R0 >> 16);
                ctx.N = (int)__r < 0;
                ctx.Z = __r == 0u;
                // The carry is the last bit shifted out, which is bit 15 of the value being
                // shifted.
                ctx.C = (ctx.R0 & 0x8000u) != 0u;
                ctx.R0 = __r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return point after the call, with the Thumb bit set.
            ctx.R14 = 0x080978d3u;
            Funcs.GetBaseSpeciesNoUnown(ctx);
            // An unwind that cannot resume after the call ends this method before the bitmap is
            // touched.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080978d2u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            // lsls r0, r0, #16
            ctx.R0 = (ctx.R0 << 16);
            // asrs r3, r0, #16
            ctx.R3 = (uint)((int)ctx.R0 >> 16);
            // The callee's result is sign-extended into R3 again before any use, and R3 is kept as
            // the bit number for the remainder step.
            ctx.R0 = 0x0203b494u;
            // ldr r2, [r0, #0]
            ctx.R2 = Loads.Word(ctx.R0, 721431296u);
            ctx.R0 = ctx.R3;
            // cmp r0, #0
            {
                uint __t1 = ctx.R3;
                uint __t2 = 0x00000000u;
                uint __r = unchecked(__t1 - __t2);
                ctx.N = (int)(__r) < 0;
                ctx.V = (int)((__t1 ^ __t2) & (__t1 ^ __r)) < 0;
            }
            // N equal to V is the signed greater-or-equal test, so only negative values get 31
            // added. This makes the arithmetic shift by 5 round toward zero like signed division
            // by 32; for example, -33 gives (-33 + 31) >> 5 = -1 rather than -2.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // adds r0, #31
                ctx.R0 = (ctx.R0 + 0x0000001fu);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 1, 2, 2, 1);
            // asrs r0, r0, #5
            ctx.R0 = (uint)((int)ctx.R0 >> 5);
            // lsls r1, r0, #2
            ctx.R1 = (ctx.R0 << 2);
            // adds r2, #84
            ctx.R2 = (ctx.R2 + 0x00000054u);
            // adds r2, r2, r1
            ctx.R2 = unchecked(ctx.R2 + ctx.R1);
            // lsls r0, r0, #5
            ctx.R0 = (ctx.R0 << 5);
            // subs r0, r3, r0
            {
                uint __t1 = ctx.R3;
                uint __t2 = ctx.R0;
                uint __r = unchecked(__t1 - __t2);
                ctx.C = __t1 >= __t2;
                ctx.V = (int)((__t1 ^ __t2) & (__t1 ^ __r)) < 0;
                ctx.R0 = __r;
            }
            // movs r1, #1
            ctx.R1 = 0x00000001u;
            // lsls r1, r0
            {
                // The shift amount is the low byte of R0, as with an ARM register-specified shift,
                // and the carry is updated from the same shift.
                uint __r = Shifter.LSL(ctx.R1, ctx.R0 & 0xFFu);
                ctx.C = Shifter.LSLCarry(ctx.R1, ctx.R0 & 0xFFu, ctx.C);
                ctx.R1 = __r;
            }
            // ldr r0, [r2, #0]
            ctx.R0 = Loads.Word(ctx.R2, 1611685904u);
            // orrs r0, r1
            ctx.R0 = ctx.R0 | ctx.R1;
            {
                int __r0i = (int)ctx.R0; ctx.N = __r0i < 0; ctx.Z = __r0i == 0;
            }
            // str r0, [r2, #0]
            Memory.Write32(ctx.R2, ctx.R0);
            // pop {r0}
            {
                uint __sp = ctx.R13;
                uint __addr = __sp;
                // Pops the saved R14 into R0 for the return; R0 carries no result out of this
                // routine.
                ctx.R0 = Memory.Read32(__addr, 3029644436u);
                ctx.R13 = __sp + 4u;
            }
            // bx r0
            {
                uint __dest = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__dest, (__dest & 1) != 0);
                if ((__dest & ~1u) != r14)
                {
                    // A return target inside this routine's own range raises a JumpError instead
                    // of being dispatched.
                    if ((__dest & ~1u) >= 0x080978cau && (__dest & ~1u) < 0x08097900u) throw Recomp.JumpError("sub_80978C8", 0x080978fau, __dest);
                    Recomp.IndirectJump(ctx, __dest);
                }
            }
        }

        /// <summary>
        /// Tests the bit that GetBaseSpeciesNoUnown's result selects in a bitmap of 32-bit words at
        /// offset 28 (0x1C) of the block, and returns 1 in R0 if it is set and 0 otherwise.
        /// </summary>
        public static void sub_8097900(RecompContext ctx)
        {
            uint r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);

            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // push {r14}
            {
                uint __newSp = ctx.R13 - 4u;
                Memory.Write32(__newSp, ctx.R14);
                ctx.R13 = __newSp;
            }
            // lsls r0, r0, #16
            ctx.R0 = (ctx.R0 << 16);
            // asrs r0, r0, #16
            {
                uint __r = (uint)((int)ctx.R0 >> 16);
                ctx.N = (int)__r < 0;
                ctx.Z = __r == 0u;
                ctx.C = (ctx.R0 & 0x8000u) != 0u;
                ctx.R0 = __r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0809790bu;
            Funcs.GetBaseSpeciesNoUnown(ctx);
            // If an unwind cannot resume after the call, the method exits before computing the
            // result.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809790au)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            // lsls r0, r0, #16
            ctx.R0 = (ctx.R0 << 16);
            // asrs r3, r0, #16
            ctx.R3 = (uint)((int)ctx.R0 >> 16);
            ctx.R0 = 0x0203b494u;
            // ldr r2, [r0, #0]
            ctx.R2 = Loads.Word(ctx.R0, 721431296u);
            ctx.R0 = ctx.R3;
            // cmp r0, #0
            {
                uint __t1 = ctx.R3;
                uint __t2 = 0x00000000u;
                uint __r = unchecked(__t1 - __t2);
                ctx.N = (int)(__r) < 0;
                ctx.V = (int)((__t1 ^ __t2) & (__t1 ^ __r)) < 0;
            }
            // Signed greater-or-equal against zero: only negative values get 31 added, so the
            // division by 32 rounds toward zero.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // adds r0, #31
                ctx.R0 = (ctx.R0 + 0x0000001fu);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(9, 0, 1, 1, 1);
            // asrs r0, r0, #5
            ctx.R0 = (uint)((int)ctx.R0 >> 5);
            // lsls r1, r0, #2
            ctx.R1 = (ctx.R0 << 2);
            // adds r2, #28
            ctx.R2 = (ctx.R2 + 0x0000001cu);
            // adds r2, r2, r1
            ctx.R2 = unchecked(ctx.R2 + ctx.R1);
            // lsls r0, r0, #5
            ctx.R0 = (ctx.R0 << 5);
            // subs r0, r3, r0
            {
                uint __t1 = ctx.R3;
                uint __t2 = ctx.R0;
                uint __r = unchecked(__t1 - __t2);
                ctx.C = __t1 >= __t2;
                ctx.R0 = __r;
            }
            // movs r1, #1
            ctx.R1 = 0x00000001u;
            // lsls r1, r0
            ctx.R1 = Shifter.LSL(ctx.R1, ctx.R0 & 0xFFu);
            // ldr r0, [r2, #0]
            ctx.R0 = Loads.Word(ctx.R2, 671098880u);
            // ands r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
            // cmp r0, #0
            {
                uint __t1 = ctx.R0;
                uint __t2 = 0x00000000u;
                uint __r = unchecked(__t1 - __t2);
                ctx.Z = __r == 0u;
                ctx.C = __t1 >= __t2;
                ctx.V = (int)((__t1 ^ __t2) & (__t1 ^ __r)) < 0;
            }
            // Z clear means the masked word was nonzero, so the result is 1.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // movs r0, #1
                ctx.R0 = 0x00000001u;
                {
                    int __r0i = (int)ctx.R0; ctx.N = __r0i < 0; ctx.Z = __r0i == 0;
                }
            }
            else
            {
                // The zero path is charged differently from the one path, one fetch before the
                // move and another after it.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // movs r0, #0
                ctx.R0 = 0x00000000u;
                {
                    int __r0i = (int)ctx.R0; ctx.N = __r0i < 0; ctx.Z = __r0i == 0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // pop {r1}
            {
                uint __sp = ctx.R13;
                uint __addr = __sp;
                // The saved return address is popped into R1 rather than R0, so the 0 or 1 result
                // in R0 survives the return.
                ctx.R1 = Memory.Read32(__addr, 0u);
                ctx.R13 = __sp + 4u;
            }
            // bx r1
            {
                uint __dest = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(__dest, (__dest & 1) != 0);
                // A normal return happens when the popped address, with bit 0 cleared, matches the
                // return address captured on entry.
                if ((__dest & ~1u) != r14)
                {
                    if ((__dest & ~1u) >= 0x08097902u && (__dest & ~1u) < 0x08097942u) throw Recomp.JumpError("sub_8097900", 0x08097940u, __dest);
                    Recomp.IndirectJump(ctx, __dest);
                }
            }
        }
    }
}
