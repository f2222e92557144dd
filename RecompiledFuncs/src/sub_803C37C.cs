/*
 * Two routines that run on an emulated ARM Thumb register file (ctx), a stack in Memory addressed
 * through R13, and a global cycle counter in Scheduler that is charged per instruction fetch and
 * checked against NextEvent at entry and at each loop head. sub_803C37C asks sub_803C1B4 for a
 * location from its first two arguments. It then keeps drawing items from
 * GetRandomItemForValidDungeonLoc until neither of two script-variable checks calls for another
 * draw, and stores the final item byte at the address given in R2. sub_803C3E0 scans 21 eight-byte
 * table entries and keeps the indices whose two signed halfwords both pass sub_803C110; it picks
 * one at random, copies it into the structure at R0 and returns 1, or returns 0 when none pass.
 * Both save R4–R8 and LR on entry and restore them in reverse order before returning through the
 * popped address.
 */
using LibRecomp;
using AGBModern;
using Memory = AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes R0 (passed unchanged to both helpers), R1 (only its low byte is used) and R2 (the
        /// address that receives one byte).
        /// </summary>
        public static void sub_803C37C(RecompContext ctx) {
            // LR with the Thumb bit cleared; at exit the popped return address is compared with it
            // to choose between a plain return and an indirect jump.
            uint savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
            // Lets pending scheduler events run before the body once the cycle count reaches
            // NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint entrySP = ctx.R13;
            // Five words (R4–R7, then LR at the highest address) go below the incoming SP, and the
            // SequentialSaving amount for that five-word burst is then subtracted from the cycle
            // count.
            uint pushBase = entrySP - 0x14u;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 0x4u, ctx.R5);
            Memory.Write32(pushBase + 0x8u, ctx.R6);
            Memory.Write32(pushBase + 0xCu, ctx.R7);
            Memory.Write32(pushBase + 0x10u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
            ctx.R13 = entrySP - 0x14u;
            // R8 cannot be pushed directly in Thumb, so it is staged through R7, which has already
            // been saved.
            ctx.R7 = ctx.R8;
            uint highPushSP = ctx.R13;
            Memory.Write32(highPushSP - 0x4u, ctx.R7);
            ctx.R13 = highPushSP - 0x4u;
            uint arg0 = ctx.R0;
            uint movedArg0 = arg0 + 0u;
            // Adding zero leaves the value unchanged, so arg0 ^ movedArg0 is 0 and V is always
            // cleared; the same holds for every add-zero move below.
            ctx.V = (int)((arg0 ^ movedArg0) & (0u ^ movedArg0)) < 0;
            ctx.R6 = movedArg0;
            // R8 keeps the output address across the calls, since callee-saved registers survive
            // them.
            ctx.R8 = ctx.R2;
            // Shifting left and then right by 24 keeps only the low byte: R1 = 0x1234 becomes
            // 0x34. N is always false because the result is at most 0xFF, and bit 23 of the
            // left-shifted value is always 0, so C is cleared.
            ctx.R1 = ctx.R1 << 24;
            uint lowByte = ctx.R1 >> 24;
            ctx.N = (int)lowByte < 0;
            ctx.Z = lowByte == 0u;
            ctx.C = (ctx.R1 & 0x800000u) != 0u;
            ctx.R1 = lowByte;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return address with the low bit set to mark Thumb state; the resume check after the
            // call uses the same address with that bit cleared.
            ctx.R14 = 0x803C38Fu;
            Funcs.sub_803C1B4(ctx);
            // If the runtime is unwinding and cannot resume at this call's return point, the
            // routine leaves at once and skips the register and stack restore.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803C38Eu)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // R7 holds the location from sub_803C1B4 for every later draw, while R6 still holds
            // the first argument.
            ctx.R7 = ctx.R0;
            ctx.R0 = ctx.R6;
            uint location = ctx.R7;
            uint movedLocation = location + 0u;
            ctx.N = (int)movedLocation < 0;
            ctx.Z = movedLocation == 0u;
            ctx.C = movedLocation < location;
            ctx.V = (int)((location ^ movedLocation) & (0u ^ movedLocation)) < 0;
            ctx.R1 = movedLocation;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803C399u;
            Funcs.GetRandomItemForValidDungeonLoc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803C398u)) {
                return;
            }
            // Each pass draws an item for (R6, R7) and sets R5 to 1 when a script-variable check
            // rejects it; the loop ends on the first pass that leaves R5 at 0.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R5 = 0u;
                ctx.R0 = ctx.R6;
                uint loopLocation = ctx.R7;
                uint movedLoopLocation = loopLocation + 0u;
                ctx.N = (int)movedLoopLocation < 0;
                ctx.Z = movedLoopLocation == 0u;
                ctx.C = movedLoopLocation < loopLocation;
                ctx.V = (int)((loopLocation ^ movedLoopLocation) & (0u ^ movedLoopLocation)) < 0;
                ctx.R1 = movedLoopLocation;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803C3A3u;
                Funcs.GetRandomItemForValidDungeonLoc(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803C3A2u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Only the low byte of the drawn item is kept, so a return value of 0x1EA compares
                // as 0xEA.
                ctx.R0 = ctx.R0 << 24;
                ctx.R4 = ctx.R0 >> 24;
                uint item = ctx.R4;
                uint firstDiff = item - 0xEAu;
                ctx.Z = firstDiff == 0u;
                ctx.C = item >= 0xEAu;
                ctx.V = (int)((item ^ 0xEAu) & (item ^ firstDiff)) < 0;
                // Items other than 0xEA skip the first check and leave R5 at 0.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // Reads the script variable array with the arguments (0, 0x47, 1).
                    ctx.R0 = 0u;
                    ctx.R1 = 0x47u;
                    uint firstIndex = 1u;
                    ctx.N = (int)firstIndex < 0;
                    ctx.Z = firstIndex == 0u;
                    ctx.R2 = firstIndex;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x803C3B5u;
                    Funcs.GetScriptVarArrayValue(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803C3B4u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // (-x | x) >> 31 turns any nonzero value into 1 and zero into 0: x = 5 gives
                    // 0xFFFFFFFB | 5 = 0xFFFFFFFF, shifted to 1; x = 0 stays 0.
                    ctx.R1 = 0u - ctx.R0;
                    ctx.R1 = ctx.R1 | ctx.R0;
                    ctx.R5 = ctx.R1 >> 31;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint sameItem = ctx.R4;
                uint secondDiff = sameItem - 0xEBu;
                ctx.Z = secondDiff == 0u;
                ctx.C = sameItem >= 0xEBu;
                ctx.V = (int)((sameItem ^ 0xEBu) & (sameItem ^ secondDiff)) < 0;
                // Item 0xEB reads element 0 of the same array instead and asks for a redraw when
                // that value is nonzero.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = 0u;
                    ctx.R1 = 0x47u;
                    uint secondIndex = 0u;
                    ctx.N = (int)secondIndex < 0;
                    ctx.Z = secondIndex == 0u;
                    ctx.R2 = secondIndex;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x803C3C9u;
                    Funcs.GetScriptVarArrayValue(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803C3C8u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint varValue = ctx.R0;
                    ctx.Z = varValue == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = 1u;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint reroll = ctx.R5;
                uint rerollDiff = reroll - 0u;
                ctx.N = (int)rerollDiff < 0;
                ctx.Z = rerollDiff == 0u;
                // Subtracting zero never borrows, so C is always set here; only Z decides the
                // branch.
                ctx.C = reroll >= 0u;
                ctx.V = (int)((reroll ^ 0u) & (reroll ^ rerollDiff)) < 0;
                if (ctx.Z) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // After the loop, R4 holds the accepted item byte, which is written to the address
            // saved from R2.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
            ctx.R0 = ctx.R8;
            Memory.Write8(ctx.R0, (byte)ctx.R4);
            // R8 is popped first through R3 because it was pushed last, and then R4–R7 come back
            // from the four words above it.
            uint highPopSP = ctx.R13;
            ctx.R3 = Memory.Read32(highPopSP, 3169893616u);
            ctx.R13 = highPopSP + 0x4u;
            ctx.R8 = ctx.R3;
            uint popSP = ctx.R13;
            ctx.R4 = Memory.Read32(popSP, 1191200512u);
            ctx.R5 = Memory.Read32(popSP + 0x4u, 1191200512u);
            ctx.R6 = Memory.Read32(popSP + 0x8u, 1191200512u);
            ctx.R7 = Memory.Read32(popSP + 0xCu, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popSP, 4);
            ctx.R13 = popSP + 0x10u;
            uint returnSP = ctx.R13;
            // The saved LR comes off the stack into R0, which then serves as the branch target.
            ctx.R0 = Memory.Read32(returnSP, 3052451312u);
            ctx.R13 = returnSP + 0x4u;
            uint returnAddress = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1u) != 0u);
            // A return to the caller's LR needs no action. Any other target inside this routine's
            // own code, 0x803C37E to 0x803C3DF, throws; the unsigned subtraction wraps lower
            // addresses to large values. Anything else is followed with IndirectJump.
            if ((returnAddress & ~1u) != savedLR) {
                if ((returnAddress & ~1u) - 0x803C37Eu < 0x62u) {
                    throw Recomp.JumpError("sub_803C37C", 0x803C3DEu, returnAddress);
                }
                Recomp.IndirectJump(ctx, returnAddress);
            }
        }
        /// <summary>
        /// Takes R0 as a pointer to a structure that receives the chosen entry, and returns 1 in R0
        /// if some entry qualified, else 0.
        /// </summary>
        public static void sub_803C3E0(RecompContext ctx) {
            uint savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 3, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint entrySP = ctx.R13;
            uint pushBase = entrySP - 0x14u;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 0x4u, ctx.R5);
            Memory.Write32(pushBase + 0x8u, ctx.R6);
            Memory.Write32(pushBase + 0xCu, ctx.R7);
            Memory.Write32(pushBase + 0x10u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
            ctx.R13 = entrySP - 0x14u;
            ctx.R7 = ctx.R8;
            uint highPushSP = ctx.R13;
            Memory.Write32(highPushSP - 0x4u, ctx.R7);
            ctx.R13 = highPushSP - 0x4u;
            // 0x54 bytes (21 words) of stack hold the list of qualifying indices, one word per
            // table entry.
            ctx.R13 = ctx.R13 - 0x54u;
            uint arg0 = ctx.R0;
            uint movedArg0 = arg0 + 0u;
            ctx.C = movedArg0 < arg0;
            ctx.V = (int)((arg0 ^ movedArg0) & (0u ^ movedArg0)) < 0;
            ctx.R7 = movedArg0;
            // Loop state: R6 counts qualifying entries, R5 walks the table at 0x80E9920 in 8-byte
            // steps, R4 is the entry index, and R8 is the next free slot in the stack list,
            // starting at SP.
            ctx.R6 = 0u;
            ctx.R5 = 0x80E9920u;
            ctx.R4 = 0u;
            ctx.R8 = ctx.R13;
            // The body runs for R4 = 0 through 20; after the increment, R4 = 21 makes R4 - 0x14
            // positive with N equal to V, which is the signed greater-than exit.
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint firstOffset = 0u;
                ctx.N = (int)firstOffset < 0;
                ctx.Z = firstOffset == 0u;
                ctx.R1 = firstOffset;
                // The halfword at entry offset 0 is sign-extended before it is passed to
                // sub_803C110.
                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 4270587531u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803C3FBu;
                Funcs.sub_803C110(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803C3FAu)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of sub_803C110's result counts: after the left shift by 24, a
                // result of 0x100 tests as zero.
                ctx.R0 = ctx.R0 << 24;
                uint firstResult = ctx.R0;
                uint firstDiff = firstResult - 0u;
                ctx.Z = firstDiff == 0u;
                ctx.C = firstResult >= 0u;
                ctx.V = (int)((firstResult ^ 0u) & (firstResult ^ firstDiff)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // The second halfword, at offset 2, is tested only when the first one passes.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                    uint secondOffset = 2u;
                    ctx.N = (int)secondOffset < 0;
                    ctx.Z = secondOffset == 0u;
                    ctx.R1 = secondOffset;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 4270128772u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x803C409u;
                    Funcs.sub_803C110(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803C408u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    uint secondResult = ctx.R0;
                    ctx.Z = secondResult == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                        // Stores the index R4 at the current slot and advances R8 by 4, so slots
                        // fill upward from SP in index order.
                        ctx.R0 = ctx.R8;
                        ctx.R0 = ctx.R0 + 0x4u;
                        ctx.R8 = ctx.R0;
                        ctx.R0 = ctx.R0 - 0x4u;
                        uint slot = ctx.R0;
                        Memory.Write32(slot, ctx.R4);
                        ctx.R0 = slot + 0x4u;
                        ctx.R6 = ctx.R6 + 1u;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 0x8u;
                ctx.R4 = ctx.R4 + 1u;
                uint index = ctx.R4;
                uint indexDiff = index - 0x14u;
                ctx.N = (int)indexDiff < 0;
                ctx.Z = indexDiff == 0u;
                ctx.C = index >= 0x14u;
                ctx.V = (int)((index ^ 0x14u) & (index ^ indexDiff)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            // R5 is reset to the table base because the loop left it 21 × 8 bytes past it.
            ctx.R5 = 0x80E9920u;
            uint count = ctx.R6;
            uint countDiff = count - 0u;
            ctx.Z = countDiff == 0u;
            ctx.C = count >= 0u;
            ctx.V = (int)((count ^ 0u) & (count ^ countDiff)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // RandInt is called with the count in R0; its result, scaled by 4 and added to SP,
                // selects a stored index.
                uint limit = ctx.R6;
                uint movedLimit = limit + 0u;
                ctx.N = (int)movedLimit < 0;
                ctx.Z = movedLimit == 0u;
                ctx.C = movedLimit < limit;
                ctx.V = (int)((limit ^ movedLimit) & (0u ^ movedLimit)) < 0;
                ctx.R0 = movedLimit;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803C437u;
                Funcs.RandInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803C436u)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 3, 3, 2);
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 + ctx.R13;
                ctx.R4 = Loads.Word(ctx.R0, 423958853u);
                // The entry address is base + index × 8: index 3 gives 0x80E9920 + 0x18 =
                // 0x80E9938.
                ctx.R0 = ctx.R4 << 3;
                uint entryOffset = ctx.R0;
                uint tableBase = ctx.R5;
                uint entryAddress = entryOffset + tableBase;
                ctx.C = entryAddress < entryOffset;
                ctx.V = (int)((entryOffset ^ entryAddress) & (tableBase ^ entryAddress)) < 0;
                ctx.R5 = entryAddress;
                // These reads are unsigned, unlike the signed ones used for the tests; the two
                // halfwords go to offsets 0xC and 0xE of the structure, and the byte 7 goes to
                // offset 2.
                ctx.R0 = Loads.Halfword(ctx.R5, 2288552040u);
                Memory.Write16(ctx.R7 + 0xCu, (ushort)ctx.R0);
                ctx.R0 = Loads.Halfword(ctx.R5 + 0x2u, 537337863u);
                Memory.Write16(ctx.R7 + 0xEu, (ushort)ctx.R0);
                ctx.R0 = 0x7u;
                Memory.Write8(ctx.R7 + 0x2u, (byte)ctx.R0);
                uint found = 1u;
                ctx.N = (int)found < 0;
                ctx.Z = found == 0u;
                ctx.R0 = found;
            } else {
                // No entry passed both tests, so the routine returns 0 without writing to the
                // structure.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint notFound = 0u;
                ctx.N = (int)notFound < 0;
                ctx.Z = notFound == 0u;
                ctx.R0 = notFound;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // Frees the 21-word list before popping, so the pops find R8, R4–R7 and LR where the
            // prologue put them.
            ctx.R13 = ctx.R13 + 0x54u;
            uint highPopSP = ctx.R13;
            ctx.R3 = Memory.Read32(highPopSP, 3169893616u);
            ctx.R13 = highPopSP + 0x4u;
            ctx.R8 = ctx.R3;
            uint popSP = ctx.R13;
            ctx.R4 = Memory.Read32(popSP, 1191724808u);
            ctx.R5 = Memory.Read32(popSP + 0x4u, 1191724808u);
            ctx.R6 = Memory.Read32(popSP + 0x8u, 1191724808u);
            ctx.R7 = Memory.Read32(popSP + 0xCu, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popSP, 4);
            ctx.R13 = popSP + 0x10u;
            uint returnSP = ctx.R13;
            // The return address is popped into R1, which leaves R0 holding the 1 or 0 result.
            ctx.R1 = Memory.Read32(returnSP, 0u);
            ctx.R13 = returnSP + 0x4u;
            uint returnAddress = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1u) != 0u);
            if ((returnAddress & ~1u) != savedLR) {
                // Same exit rule as the first routine, here guarding 0x803C3E2 through 0x803C459.
                if ((returnAddress & ~1u) - 0x803C3E2u < 0x78u) {
                    throw Recomp.JumpError("sub_803C3E0", 0x803C458u, returnAddress);
                }
                Recomp.IndirectJump(ctx, returnAddress);
            }
        }
    }
}
