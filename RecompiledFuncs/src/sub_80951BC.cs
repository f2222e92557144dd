/*
 * Emulates a group of routines over two shared memory structures, charging each step's cost to
 * Scheduler.Cycles and servicing pending events once Cycles reaches NextEvent. Four routines work
 * on 48-byte entries in a table whose base pointer is read from address 33797248. One copies a
 * 48-byte block into the entry chosen by FindOpenMailSlot, one copies into the entry at offset 48
 * and reports whether its first byte was nonzero, and two compute or clear the entry for a byte
 * index. The other three share a block whose pointer is read from address 33797260: a position
 * word followed by 32 word slots, which one routine resets, one fills in ring order and one
 * searches. Each routine that calls another or uses R4 and R5 saves them on the emulated stack at
 * R13, restores them before returning, and compares the popped return address with the caller's
 * R14 to choose between a plain return and Recomp.IndirectJump.
 */
using System;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using AGBModern;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Gets a slot index from FindOpenMailSlot. When that index is -1, it copies nothing
            /// and returns 0 in R0. Otherwise it copies the 48 bytes at the address passed in R0
            /// into that table entry and returns 1.
            /// </summary>
            public static void sub_80951BC(LibRecomp.RecompContext ctx) //sub_80951BC
            {
                // Caller's return address with the Thumb bit cleared; at exit, a popped address
                // equal to this means a normal return to the caller.
                uint returnFunction = ctx.R14 & ~(uint)1;
                Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0);
                // Services scheduled events before any work once the accumulated cycle count
                // reaches the next event time.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Pushes R4 and the return address below R13, because R4 is reused to hold the
                // source pointer across the call and must be given back unchanged.
                AGBModern.Memory.Write32(ctx.R13 - 8U, ctx.R4);
                AGBModern.Memory.Write32(ctx.R13 - 4U, ctx.R14);
                // Subtracts the saving for a two-word sequential store at the new stack top.
                Scheduler.Cycles -= SequentialSaving(ctx.R13 - 8U, (2));
                ctx.R13 = ctx.R13 - 8U;
                // The source address moves to R4 because R0 is overwritten by the called routine's
                // result.
                ctx.R4 = ctx.R0 + 0U;
                // Flags follow a move with flag update: N and Z come from the value, and C and V
                // are cleared.
                ctx.N = (ctx.R4 & 0x80000000) != 0;
                ctx.Z = ctx.R4 == 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Return address for the call: 0x80951C4 with the Thumb bit set, the same address
                // passed to TryResumeAt below.
                ctx.R14 = 134828485U;
                Funcs.FindOpenMailSlot(ctx);
                // If unwinding is under way and execution cannot resume at the return address,
                // this method exits at once and leaves the register and stack state as they are.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80951C4U)) return;
                Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                // R2 keeps the returned index, and R0 is rebuilt as 0 - 1 = 0xFFFFFFFF so the
                // comparison below tests for a -1 result.
                ctx.R2 = ctx.R0;
                ctx.R0 = 1U;
                ctx.R0 = 0U - ctx.R0;
                // Flags follow a CMP of R2 with R0: C is set when no borrow occurs, and V is set
                // when the signed subtraction overflows.
                ctx.Z = ctx.R2 == ctx.R0;
                ctx.C = ctx.R2 >= ctx.R0;
                ctx.V = (((ctx.R2 ^ ctx.R0) & (ctx.R2 ^ (ctx.R2 - ctx.R0))) & 0x80000000) != 0;
                // An index of -1 skips the copy and yields 0.
                if (ctx.R2 == ctx.R0) //beq
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0U;
                    ctx.N = (ctx.R0 & 0x80000000) != 0;
                    ctx.Z = ctx.R0 == 0;
                }
                else
                {
                    // Charges the whole copy path up front, including the literal load and the
                    // twelve word loads and stores.
                    Scheduler.Cycles += 6 + ROMFetch(6, 1, 2, 8, 2);
                    ctx.R0 = 33797248U;
                    // R1 is the table base, read from the word at address 33797248.
                    ctx.R1 = Loads.Word(ctx.R0, 411048064U);
                    // Entry offset is index * 48, built from shifts and an add: (index << 1) +
                    // index = 3 * index, then << 4 multiplies by 16. For index 2 this gives 6,
                    // then 96.
                    ctx.R0 = ctx.R2 << 1;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 << 4;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    // The copy source is the address saved in R4; R4 is then reused as a data
                    // register during the copy.
                    ctx.R0 = ctx.R4 + 0U;
                    ctx.C = false;
                    ctx.V = false;
                    // Four rounds each load three words from R0 and store them at R1, then advance
                    // both by 12, so 48 bytes are copied in total with R2, R3 and R4 as scratch.
                    ctx.R2 = AGBModern.Memory.Read32(ctx.R0, 3357329436U);
                    ctx.R3 = AGBModern.Memory.Read32(ctx.R0 + 4U, 3357329436U);
                    ctx.R4 = AGBModern.Memory.Read32(ctx.R0 + 8U, 3357329436U);
                    // Each three-word burst subtracts the sequential-access saving for its start
                    // address.
                    Scheduler.Cycles -= SequentialSaving(ctx.R0 + 0U, (3));
                    ctx.R0 = ctx.R0 + 12U;
                    AGBModern.Memory.Write32(ctx.R1 + 0U, ctx.R2);
                    AGBModern.Memory.Write32(ctx.R1 + 4U, ctx.R3);
                    AGBModern.Memory.Write32(ctx.R1 + 8U, ctx.R4);
                    Scheduler.Cycles -= SequentialSaving(ctx.R1 + 0U, (3));
                    ctx.R1 = ctx.R1 + 12U;
                    ctx.R2 = AGBModern.Memory.Read32(ctx.R0, 3357329436U);
                    ctx.R3 = AGBModern.Memory.Read32(ctx.R0 + 4U, 3357329436U);
                    ctx.R4 = AGBModern.Memory.Read32(ctx.R0 + 8U, 3357329436U);
                    Scheduler.Cycles -= SequentialSaving(ctx.R0 + 0U, (3));
                    ctx.R0 = ctx.R0 + 12U;
                    AGBModern.Memory.Write32(ctx.R1 + 0U, ctx.R2);
                    AGBModern.Memory.Write32(ctx.R1 + 4U, ctx.R3);
                    AGBModern.Memory.Write32(ctx.R1 + 8U, ctx.R4);
                    Scheduler.Cycles -= SequentialSaving(ctx.R1 + 0U, (3));
                    ctx.R1 = ctx.R1 + 12U;
                    ctx.R2 = AGBModern.Memory.Read32(ctx.R0, 3357329436U);
                    ctx.R3 = AGBModern.Memory.Read32(ctx.R0 + 4U, 3357329436U);
                    ctx.R4 = AGBModern.Memory.Read32(ctx.R0 + 8U, 3357329436U);
                    Scheduler.Cycles -= SequentialSaving(ctx.R0 + 0U, (3));
                    ctx.R0 = ctx.R0 + 12U;
                    AGBModern.Memory.Write32(ctx.R1 + 0U, ctx.R2);
                    AGBModern.Memory.Write32(ctx.R1 + 4U, ctx.R3);
                    AGBModern.Memory.Write32(ctx.R1 + 8U, ctx.R4);
                    Scheduler.Cycles -= SequentialSaving(ctx.R1 + 0U, (3));
                    ctx.R1 = ctx.R1 + 12U;
                    // This is the last 12-byte round; afterwards R0 and R1 point 48 bytes past
                    // their starts.
                    ctx.R2 = AGBModern.Memory.Read32(ctx.R0, 536944641U);
                    ctx.R3 = AGBModern.Memory.Read32(ctx.R0 + 4U, 536944641U);
                    ctx.R4 = AGBModern.Memory.Read32(ctx.R0 + 8U, 536944641U);
                    Scheduler.Cycles -= SequentialSaving(ctx.R0 + 0U, (3));
                    ctx.R0 = ctx.R0 + 12U;
                    AGBModern.Memory.Write32(ctx.R1 + 0U, ctx.R2);
                    AGBModern.Memory.Write32(ctx.R1 + 4U, ctx.R3);
                    AGBModern.Memory.Write32(ctx.R1 + 8U, ctx.R4);
                    Scheduler.Cycles -= SequentialSaving(ctx.R1 + 0U, (3));
                    ctx.R1 = ctx.R1 + 12U;
                    // Success result of 1 in R0.
                    ctx.R0 = 1U;
                    ctx.N = (ctx.R0 & 0x80000000) != 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                // Pops R4, then pops the return address into R1, one word at a time, which leaves
                // R13 as it was on entry.
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                ctx.R4 = AGBModern.Memory.Read32(ctx.R13 + 0U, 1191724808U);
                ctx.R13 = ctx.R13 + 4U;
                ctx.R1 = AGBModern.Memory.Read32(ctx.R13 + 0U, 3039868208U);
                ctx.R13 = ctx.R13 + 4U;
                // Adds the branch cost, passing whether the target's low Thumb bit is set.
                Scheduler.Cycles += JumpCycles(ctx.R1, ((ctx.R1 & 1) != 0));
                // Only a target other than the caller's return address needs handling. Because of
                // the unsigned subtraction, only targets from 0x80951BE up to 62 bytes later,
                // inside this routine's body, raise a jump error; lower addresses wrap to large
                // values. Any other target goes through IndirectJump.
                if ((ctx.R1 & ~(uint)1) != returnFunction)
                {
                if ((ctx.R1 & ~(uint)1) - 0x80951BEU < 62U)
                    throw Recomp.JumpError("sub_80951BC", 134828538U, ctx.R1);
                Recomp.IndirectJump(ctx, ctx.R1);
                }
                return;
            }
            /// <summary>
            /// Returns 1 in R0 if the byte at table base + 48 was nonzero before the call, or 0 if
            /// it was zero. It then overwrites the 48 bytes at table base + 48 with the 48 bytes at
            /// the address passed in R0.
            /// </summary>
            public static void sub_80951FC(LibRecomp.RecompContext ctx) //sub_80951FC
            {
                uint returnFunction = ctx.R14 & ~(uint)1;
                Scheduler.Cycles += 9 + ROMFetch(3, 2, 4, 10, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Saves R4, R5 and the return address, since R4 and R5 serve as scratch registers
                // for the copy.
                AGBModern.Memory.Write32(ctx.R13 - 12U, ctx.R4);
                AGBModern.Memory.Write32(ctx.R13 - 8U, ctx.R5);
                AGBModern.Memory.Write32(ctx.R13 - 4U, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(ctx.R13 - 12U, (3));
                ctx.R13 = ctx.R13 - 12U;
                // R1 is the table base read from address 33797248, plus 48, which is the entry
                // GetMailatIndex gives for index 1.
                ctx.R1 = 33797248U;
                ctx.R1 = Loads.Word(ctx.R1, 2013952010U);
                ctx.R1 = ctx.R1 + 48U;
                // Reads the entry's first byte before the copy overwrites it.
                ctx.R2 = AGBModern.Memory.Read8(ctx.R1, 1125335827U);
                // Branch-free nonzero test: for a nonzero byte b, (0 - b) | b has bit 31 set, so
                // shifting right by 31 gives 1, while b = 0 gives 0. With b = 5, 0xFFFFFFFB | 5 =
                // 0xFFFFFFFF, which gives 1.
                ctx.R3 = 0U - ctx.R2;
                ctx.R3 = ctx.R3 | ctx.R2;
                ctx.R3 = ctx.R3 >> 31;
                // Four rounds of three-word load and store copy 48 bytes from R0 to R1, leaving R3
                // out of the scratch set so the test result survives.
                ctx.R2 = AGBModern.Memory.Read32(ctx.R0, 3358902324U);
                ctx.R4 = AGBModern.Memory.Read32(ctx.R0 + 4U, 3358902324U);
                ctx.R5 = AGBModern.Memory.Read32(ctx.R0 + 8U, 3358902324U);
                Scheduler.Cycles -= SequentialSaving(ctx.R0 + 0U, (3));
                ctx.R0 = ctx.R0 + 12U;
                AGBModern.Memory.Write32(ctx.R1 + 0U, ctx.R2);
                AGBModern.Memory.Write32(ctx.R1 + 4U, ctx.R4);
                AGBModern.Memory.Write32(ctx.R1 + 8U, ctx.R5);
                Scheduler.Cycles -= SequentialSaving(ctx.R1 + 0U, (3));
                ctx.R1 = ctx.R1 + 12U;
                ctx.R2 = AGBModern.Memory.Read32(ctx.R0, 3358902324U);
                ctx.R4 = AGBModern.Memory.Read32(ctx.R0 + 4U, 3358902324U);
                ctx.R5 = AGBModern.Memory.Read32(ctx.R0 + 8U, 3358902324U);
                Scheduler.Cycles -= SequentialSaving(ctx.R0 + 0U, (3));
                ctx.R0 = ctx.R0 + 12U;
                AGBModern.Memory.Write32(ctx.R1 + 0U, ctx.R2);
                AGBModern.Memory.Write32(ctx.R1 + 4U, ctx.R4);
                AGBModern.Memory.Write32(ctx.R1 + 8U, ctx.R5);
                Scheduler.Cycles -= SequentialSaving(ctx.R1 + 0U, (3));
                ctx.R1 = ctx.R1 + 12U;
                ctx.R2 = AGBModern.Memory.Read32(ctx.R0, 3358902324U);
                ctx.R4 = AGBModern.Memory.Read32(ctx.R0 + 4U, 3358902324U);
                ctx.R5 = AGBModern.Memory.Read32(ctx.R0 + 8U, 3358902324U);
                Scheduler.Cycles -= SequentialSaving(ctx.R0 + 0U, (3));
                ctx.R0 = ctx.R0 + 12U;
                AGBModern.Memory.Write32(ctx.R1 + 0U, ctx.R2);
                AGBModern.Memory.Write32(ctx.R1 + 4U, ctx.R4);
                AGBModern.Memory.Write32(ctx.R1 + 8U, ctx.R5);
                Scheduler.Cycles -= SequentialSaving(ctx.R1 + 0U, (3));
                ctx.R1 = ctx.R1 + 12U;
                ctx.R2 = AGBModern.Memory.Read32(ctx.R0, 471342104U);
                ctx.R4 = AGBModern.Memory.Read32(ctx.R0 + 4U, 471342104U);
                ctx.R5 = AGBModern.Memory.Read32(ctx.R0 + 8U, 471342104U);
                Scheduler.Cycles -= SequentialSaving(ctx.R0 + 0U, (3));
                ctx.R0 = ctx.R0 + 12U;
                AGBModern.Memory.Write32(ctx.R1 + 0U, ctx.R2);
                AGBModern.Memory.Write32(ctx.R1 + 4U, ctx.R4);
                AGBModern.Memory.Write32(ctx.R1 + 8U, ctx.R5);
                Scheduler.Cycles -= SequentialSaving(ctx.R1 + 0U, (3));
                ctx.R1 = ctx.R1 + 12U;
                // The result moves from R3 to R0 with flag update.
                ctx.R0 = ctx.R3 + 0U;
                ctx.N = (ctx.R0 & 0x80000000) != 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = false;
                ctx.V = false;
                // Restores R4 and R5 together, then pops the return address into R1.
                ctx.R4 = AGBModern.Memory.Read32(ctx.R13 + 0U, 1191724808U);
                ctx.R5 = AGBModern.Memory.Read32(ctx.R13 + 4U, 1191724808U);
                Scheduler.Cycles -= SequentialSaving(ctx.R13 + 0U, (2));
                ctx.R13 = ctx.R13 + 8U;
                ctx.R1 = AGBModern.Memory.Read32(ctx.R13 + 0U, 3028333696U);
                ctx.R13 = ctx.R13 + 4U;
                Scheduler.Cycles += JumpCycles(ctx.R1, ((ctx.R1 & 1) != 0));
                // Same return check as above, with a self-range starting at 0x80951FE and spanning
                // 42 bytes.
                if ((ctx.R1 & ~(uint)1) != returnFunction)
                {
                if ((ctx.R1 & ~(uint)1) - 0x80951FEU < 42U)
                    throw Recomp.JumpError("sub_80951FC", 134828578U, ctx.R1);
                Recomp.IndirectJump(ctx, ctx.R1);
                }
                return;
            }
            /// <summary>
            /// Leaf routine that returns in R0 the address of the 48-byte table entry for the index
            /// in the low byte of R0, without touching the stack.
            /// </summary>
            public static void GetMailatIndex(LibRecomp.RecompContext ctx) //GetMailatIndex
            {
                uint returnFunction = ctx.R14 & ~(uint)1;
                Scheduler.Cycles += 2 + ROMFetch(6, 1, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Shifting left and then right by 24 keeps only the low 8 bits, so indices wrap at
                // 256; for example, 0x105 becomes 5.
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                ctx.R2 = 33797248U;
                // Offset is index * 48, computed as ((index << 1) + index) << 4; index 3 gives 9
                // << 4 = 144.
                ctx.R1 = ctx.R0 << 1;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 << 4;
                ctx.R0 = Loads.Word(ctx.R2, 1198540656U);
                // C and V are set as for an ADDS, computed from the operands before R0 is
                // overwritten.
                ctx.C = ctx.R0 + ctx.R1 < ctx.R0;
                ctx.V = (((ctx.R0 ^ (ctx.R0 + ctx.R1)) & (ctx.R1 ^ (ctx.R0 + ctx.R1))) & 0x80000000) != 0;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.N = (ctx.R0 & 0x80000000) != 0;
                ctx.Z = ctx.R0 == 0;
                // Returns through R14, which this routine never changes.
                Scheduler.Cycles += JumpCycles(ctx.R14, ((ctx.R14 & 1) != 0));
                if ((ctx.R14 & ~(uint)1) != returnFunction)
                {
                if ((ctx.R14 & ~(uint)1) - 0x809522AU < 22U)
                    throw Recomp.JumpError("GetMailatIndex", 134828600U, ctx.R14);
                Recomp.IndirectJump(ctx, ctx.R14);
                }
                return;
            }
            /// <summary>
            /// Fills the 48-byte table entry for the index in the low byte of R0 through
            /// MemoryFill8. It then stores a zero byte at the entry's offset 0 and offset 34.
            /// </summary>
            public static void DeleteMailAtIndex(LibRecomp.RecompContext ctx) //DeleteMailAtIndex
            {
                uint returnFunction = ctx.R14 & ~(uint)1;
                Scheduler.Cycles += 2 + ROMFetch(8, 2, 3, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Saves R4 and R5, which carry the table literal address and the entry offset
                // across the call.
                AGBModern.Memory.Write32(ctx.R13 - 12U, ctx.R4);
                AGBModern.Memory.Write32(ctx.R13 - 8U, ctx.R5);
                AGBModern.Memory.Write32(ctx.R13 - 4U, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(ctx.R13 - 12U, (3));
                ctx.R13 = ctx.R13 - 12U;
                // The index is cut to its low byte, as in GetMailatIndex.
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                ctx.R5 = 33797248U;
                // R4 = index * 48, kept for reuse after the call; index 1 gives 48.
                ctx.R4 = ctx.R0 << 1;
                ctx.R4 = ctx.R4 + ctx.R0;
                ctx.R4 = ctx.R4 << 4;
                // R0 is the entry address, with C and V set as by ADDS before R0 is updated.
                ctx.R0 = Loads.Word(ctx.R5, 553656576U);
                ctx.C = ctx.R0 + ctx.R4 < ctx.R0;
                ctx.V = (((ctx.R0 ^ (ctx.R0 + ctx.R4)) & (ctx.R4 ^ (ctx.R0 + ctx.R4))) & 0x80000000) != 0;
                ctx.R0 = ctx.R0 + ctx.R4;
                // Arguments for MemoryFill8: R0 is the entry address, R1 the byte value 0 and R2
                // the count 48.
                ctx.R1 = 0U;
                ctx.R2 = 48U;
                ctx.N = (ctx.R2 & 0x80000000) != 0;
                ctx.Z = ctx.R2 == 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Return address 0x809525A with the Thumb bit set, matching the TryResumeAt
                // address below.
                ctx.R14 = 134828635U;
                Funcs.MemoryFill8(ctx);
                // Exits early when unwinding cannot resume at the return address.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809525AU)) return;
                Scheduler.Cycles += 4 + ROMFetch(2, 2, 3, 3, 1);
                // The table base is reread through R5 instead of being taken from R0, because R0
                // through R3 are not kept across a call.
                ctx.R0 = Loads.Word(ctx.R5, 553656576U);
                ctx.R0 = ctx.R0 + ctx.R4;
                ctx.R1 = 0U;
                // Stores a zero byte at offset 0 of the entry.
                AGBModern.Memory.Write8(ctx.R0 + 0U, (byte)ctx.R1);
                // Rebuilds the entry address a second time, adds 34 and stores the same zero byte
                // there; the flags follow that add.
                ctx.R0 = Loads.Word(ctx.R5, 807546914U);
                ctx.R0 = ctx.R0 + ctx.R4;
                ctx.C = ctx.R0 + 34U < ctx.R0;
                ctx.V = (((ctx.R0 ^ (ctx.R0 + 34U)) & (34U ^ (ctx.R0 + 34U))) & 0x80000000) != 0;
                ctx.R0 = ctx.R0 + 34U;
                ctx.N = (ctx.R0 & 0x80000000) != 0;
                ctx.Z = ctx.R0 == 0;
                AGBModern.Memory.Write8(ctx.R0 + 0U, (byte)ctx.R1);
                // Restores R4 and R5, then pops the return address into R0 and returns through it.
                ctx.R4 = AGBModern.Memory.Read32(ctx.R13 + 0U, 1191200512U);
                ctx.R5 = AGBModern.Memory.Read32(ctx.R13 + 4U, 1191200512U);
                Scheduler.Cycles -= SequentialSaving(ctx.R13 + 0U, (2));
                ctx.R13 = ctx.R13 + 8U;
                ctx.R0 = AGBModern.Memory.Read32(ctx.R13 + 0U, 3028333696U);
                ctx.R13 = ctx.R13 + 4U;
                Scheduler.Cycles += JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
                if ((ctx.R0 & ~(uint)1) != returnFunction)
                {
                if ((ctx.R0 & ~(uint)1) - 0x8095242U < 50U)
                    throw Recomp.JumpError("DeleteMailAtIndex", 134828654U, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
                }
                return;
            }
            /// <summary>
            /// Stores the value in R0 into the slot selected by the ring block's position word,
            /// then advances the position and wraps from 31 back to 0.
            /// </summary>
            public static void sub_8095274(LibRecomp.RecompContext ctx) //sub_8095274
            {
                uint returnFunction = ctx.R14 & ~(uint)1;
                Scheduler.Cycles += 4 + ROMFetch(4, 3, 3, 3, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                AGBModern.Memory.Write32(ctx.R13 - 4U, ctx.R14);
                ctx.R13 = ctx.R13 - 4U;
                // R3 is the block pointer read from 33797260; the word at R3 is the position, and
                // the 32 slots start at R3 + 4.
                ctx.R1 = 33797260U;
                ctx.R3 = Loads.Word(ctx.R1, 3389180418U);
                ctx.R2 = ctx.R3 + 0U;
                // Slot address = R3 + 4 + position * 4; position 5 gives R3 + 24.
                ctx.R1 = AGBModern.Memory.Read32(ctx.R2, 408033362U);
                ctx.R2 = ctx.R2 + 4U;
                ctx.R1 = ctx.R1 << 2;
                ctx.R2 = ctx.R2 + ctx.R1;
                AGBModern.Memory.Write32(ctx.R2 + 0U, ctx.R0);
                // Reloads the position from the block for the advance step.
                ctx.R0 = Loads.Word(ctx.R3, 673064990U);
                // R1 starts as 0, the wrapped value that is kept when the position is greater than
                // 30.
                ctx.R1 = 0U;
                ctx.N = ((ctx.R0 - 30U) & 0x80000000) != 0;
                ctx.Z = ctx.R0 == 30U;
                ctx.C = ctx.R0 >= 30U;
                ctx.V = (((ctx.R0 ^ 30U) & (ctx.R0 ^ (ctx.R0 - 30U))) & 0x80000000) != 0;
                // Signed greater-than test on CMP R0, 30. Position 31 leaves R1 at 0, while 30
                // becomes 31 and 0 becomes 1, so valid positions cycle from 0 to 31.
                if ((ctx.N == ctx.V) && !ctx.Z) //bgt
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 1U;
                    ctx.C = ctx.R0 + ctx.R1 < ctx.R0;
                    ctx.V = (((ctx.R0 ^ (ctx.R0 + ctx.R1)) & (ctx.R1 ^ (ctx.R0 + ctx.R1))) & 0x80000000) != 0;
                    ctx.R1 = ctx.R0 + ctx.R1;
                    ctx.N = (ctx.R1 & 0x80000000) != 0;
                    ctx.Z = ctx.R1 == 0;
                }
                Scheduler.Cycles += 1 + ROMFetch(0, 1, 1, 1, 0);
                // Writes the new position back to the block.
                AGBModern.Memory.Write32(ctx.R3 + 0U, ctx.R1);
                // Pops the return address into R0; only R14 was saved on entry.
                ctx.R0 = AGBModern.Memory.Read32(ctx.R13 + 0U, 3029120140U);
                ctx.R13 = ctx.R13 + 4U;
                Scheduler.Cycles += JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
                if ((ctx.R0 & ~(uint)1) != returnFunction)
                {
                if ((ctx.R0 & ~(uint)1) - 0x8095276U < 34U)
                    throw Recomp.JumpError("sub_8095274", 134828690U, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
                }
                return;
            }
            /// <summary>
            /// Searches the 32 slots of the ring block for the value in R0, returning 1 in R0 on
            /// the first match and 0 when no slot matches.
            /// </summary>
            public static void sub_8095298(LibRecomp.RecompContext ctx) //sub_8095298
            {
                uint returnFunction = ctx.R14 & ~(uint)1;
                Scheduler.Cycles += 2 + ROMFetch(2, 2, 2, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                AGBModern.Memory.Write32(ctx.R13 - 4U, ctx.R14);
                ctx.R13 = ctx.R13 - 4U;
                // R3 holds the value sought, R2 is the slot counter, and R1 points at slot 0,
                // located at block pointer + 4.
                ctx.R3 = ctx.R0 + 0U;
                ctx.R2 = 0U;
                ctx.R0 = 33797260U;
                ctx.R0 = Loads.Word(ctx.R0, 1745381384U);
                ctx.R1 = ctx.R0 + 4U;
                bool found = false;
                // Each pass checks event timing, compares one slot, then steps R1 by 4.
                while (true)
                {
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = Loads.Word(ctx.R1, 3506753796U);
                ctx.Z = ctx.R0 == ctx.R3;
                ctx.C = ctx.R0 >= ctx.R3;
                ctx.V = (((ctx.R0 ^ ctx.R3) & (ctx.R0 ^ (ctx.R0 - ctx.R3))) & 0x80000000) != 0;
                // A mismatch falls through to the counter step, while a match sets R0 to 1 and
                // leaves the loop with found set.
                if (ctx.R0 != ctx.R3) //bne
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 1U;
                    ctx.N = (ctx.R0 & 0x80000000) != 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    found = true;
                    break;
                }
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = ctx.R1 + 4U;
                // The counter increments after each compare and the loop ends once it exceeds 31,
                // that is after 32 compares covering slots 0 to 31.
                ctx.R2 = ctx.R2 + 1U;
                ctx.N = ((ctx.R2 - 31U) & 0x80000000) != 0;
                ctx.Z = ctx.R2 == 31U;
                ctx.C = ctx.R2 >= 31U;
                ctx.V = (((ctx.R2 ^ 31U) & (ctx.R2 ^ (ctx.R2 - 31U))) & 0x80000000) != 0;
                if ((ctx.N == ctx.V) && !ctx.Z) //bgt
                {
                    break;
                }
                else
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                }
                // found separates a match exit from the counter exit, which returns 0.
                if (!found)
                {
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0U;
                    ctx.N = (ctx.R0 & 0x80000000) != 0;
                    ctx.Z = ctx.R0 == 0;
                }
                // Pops the return address into R1, since R0 already holds the result.
                Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                ctx.R1 = AGBModern.Memory.Read32(ctx.R13 + 0U, 0U);
                ctx.R13 = ctx.R13 + 4U;
                Scheduler.Cycles += JumpCycles(ctx.R1, ((ctx.R1 & 1) != 0));
                if ((ctx.R1 & ~(uint)1) != returnFunction)
                {
                if ((ctx.R1 & ~(uint)1) - 0x809529AU < 40U)
                    throw Recomp.JumpError("sub_8095298", 134828736U, ctx.R1);
                Recomp.IndirectJump(ctx, ctx.R1);
                }
                return;
            }
            /// <summary>
            /// Resets the ring block by setting its position word to 0 and each of its 32 slots to
            /// 0xFFFFFFFF.
            /// </summary>
            public static void sub_80952C4(LibRecomp.RecompContext ctx) //sub_80952C4
            {
                uint returnFunction = ctx.R14 & ~(uint)1;
                Scheduler.Cycles += 2 + ROMFetch(4, 3, 2, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                AGBModern.Memory.Write32(ctx.R13 - 8U, ctx.R4);
                AGBModern.Memory.Write32(ctx.R13 - 4U, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(ctx.R13 - 8U, (2));
                ctx.R13 = ctx.R13 - 8U;
                // R1 is the block pointer read from 33797260; the position word at its start is
                // cleared first.
                ctx.R2 = 33797260U;
                ctx.R1 = Loads.Word(ctx.R2, 1611161608U);
                ctx.R0 = 0U;
                AGBModern.Memory.Write32(ctx.R1 + 0U, ctx.R0);
                // R3 counts slots, R4 keeps the literal address 33797260 so the block pointer is
                // reread on each pass, and R2 = 0 - 1 = 0xFFFFFFFF is the fill value.
                ctx.R3 = 0U;
                ctx.R4 = ctx.R2 + 0U;
                ctx.R2 = 1U;
                ctx.R2 = 0U - ctx.R2;
                while (true)
                {
                Scheduler.Cycles += 1 + ROMFetch(4, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Slot address = block pointer + 4 + R3 * 4; R3 = 31 gives pointer + 128, the last
                // slot.
                ctx.R0 = Loads.Word(ctx.R4, 805580804U);
                ctx.R1 = ctx.R3 << 2;
                ctx.R0 = ctx.R0 + 4U;
                ctx.R0 = ctx.R0 + ctx.R1;
                AGBModern.Memory.Write32(ctx.R0 + 0U, ctx.R2);
                ctx.R3 = ctx.R3 + 1U;
                // The loop stops when R3 exceeds 31, after writing slots 0 through 31.
                ctx.N = ((ctx.R3 - 31U) & 0x80000000) != 0;
                ctx.Z = ctx.R3 == 31U;
                ctx.C = ctx.R3 >= 31U;
                ctx.V = (((ctx.R3 ^ 31U) & (ctx.R3 ^ (ctx.R3 - 31U))) & 0x80000000) != 0;
                if ((ctx.N == ctx.V) && !ctx.Z) //bgt
                {
                    break;
                }
                else
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                }
                // Pops R4, then pops the return address into R0.
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                ctx.R4 = AGBModern.Memory.Read32(ctx.R13 + 0U, 1191200512U);
                ctx.R13 = ctx.R13 + 4U;
                ctx.R0 = AGBModern.Memory.Read32(ctx.R13 + 0U, 3029120140U);
                ctx.R13 = ctx.R13 + 4U;
                Scheduler.Cycles += JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
                // Same return check as the other routines, with a self-range starting at 0x80952C6
                // and spanning 42 bytes.
                if ((ctx.R0 & ~(uint)1) != returnFunction)
                {
                if ((ctx.R0 & ~(uint)1) - 0x80952C6U < 42U)
                    throw Recomp.JumpError("sub_80952C4", 134828778U, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
                }
                return;
            }
        }
    }
}
