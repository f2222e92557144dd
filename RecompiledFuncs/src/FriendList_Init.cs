/*
 * Runs one guest routine on the emulated CPU context. It saves R4–R7, the link register and R8–R10
 * on the guest stack, moves its four arguments into R5 and R8–R10, and calls sub_8024108,
 * returning 0 at once if that result's low byte is nonzero. Otherwise it takes the block pointer
 * held at guest address 0x3001B60, allocating it through MemoryAlloc only when that word is zero,
 * and writes the first argument and a value derived from it into the block. The first argument
 * then selects flag bytes through a five-entry jump table, after which window, menu and header
 * routines are called in a fixed order on offsets inside the block. Each guest call sets R14 first
 * and checks for unwinding afterwards, cycle costs are charged to the scheduler along the way, and
 * a completed setup restores the saved registers and returns 1 in R0.
 */
#pragma warning disable CA1707, IDE1006, IDE0060, IDE0059, IDE0056
using System;
using System.Buffers.Binary;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Expects R0–R3 to hold the four arguments, R13 to have at least 32 bytes of guest stack
        /// free below it and R14 to hold the caller's return address; on the normal path R13 ends
        /// where it started, R4–R10 are restored, and R0 is 0 or 1 while R1–R3 hold whatever the
        /// last steps left.
        /// </summary>
        public static void FriendList_Init(LibRecomp.RecompContext ctx)
        {
            // Kept so the final pop can tell a plain return (popped address equal to this) from a
            // jump elsewhere; bit 0 is cleared because a return address carries the Thumb state
            // bit.
            uint _localLink = ctx.R14 & ~1u;
            // Charges the entry fetch and lets pending scheduler events run before the routine
            // touches guest memory, whenever the cycle count has reached the next event.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(7, 2, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                LibRecomp.Recomp.HandleEvents(ctx);
            uint _oldSP = ctx.R13;
            // First push: five words from SP-20 to SP-4, R4 at the lowest address and the link
            // register at the highest, so the pops at L_Return read them back in the same order.
            uint _base = _oldSP - 20u;
            AGBModern.Memory.Write32(_base, ctx.R4);
            AGBModern.Memory.Write32(_base + 4u, ctx.R5);
            AGBModern.Memory.Write32(_base + 8u, ctx.R6);
            AGBModern.Memory.Write32(_base + 12u, ctx.R7);
            AGBModern.Memory.Write32(_base + 16u, ctx.R14);
            // Takes back the cycles SequentialSaving computes for five consecutive word stores
            // starting at _base, so the burst is not charged as five separate accesses.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_base, 5);
            ctx.R13 = _oldSP - 20u;
            // The second push only stores R5–R7, so R8–R10 are first copied into them and pushed
            // as a three-word group ending at SP-32; L_Return reverses this through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint _oldSP2 = ctx.R13;
            uint _base2 = _oldSP2 - 12u;
            AGBModern.Memory.Write32(_base2, ctx.R5);
            AGBModern.Memory.Write32(_base2 + 4u, ctx.R6);
            AGBModern.Memory.Write32(_base2 + 8u, ctx.R7);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_base2, 3);
            ctx.R13 = _oldSP2 - 12u;
            // Adding zero with flags acts as a flag-setting move: R5 gets the first argument
            // unchanged, N and Z reflect it, and C and V both come out false.
            uint _a1 = ctx.R0;
            uint _b1 = 0u;
            uint _sum1 = _a1 + _b1;
            ctx.N = (int)_sum1 < 0;
            ctx.Z = _sum1 == 0u;
            ctx.C = _sum1 < _a1;
            ctx.V = (int)((_a1 ^ _sum1) & (_b1 ^ _sum1)) < 0;
            ctx.R5 = _sum1;
            // The other arguments are kept in R8–R10 for much later steps: R8 at L_SetupWindows
            // and CreateMenuOnWindow, R9 for the optional word copy, R10 for sub_8012D08 and
            // CreateMenuOnWindow.
            ctx.R8 = ctx.R1;
            ctx.R9 = ctx.R2;
            ctx.R10 = ctx.R3;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is the resume address 0x802387E with bit 0 set for Thumb state; TryResumeAt
            // below gets the same address without that bit.
            ctx.R14 = 0x802387Fu;
            Funcs.sub_8024108(ctx);
            // If the callee left the runtime unwinding and TryResumeAt does not resume here, the
            // method returns at once without popping its saved registers; every call site below
            // follows this pattern.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802387Eu))
                return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result, so bits 8–31 are ignored:
            // a result of 0x100 counts as zero and setup goes on, while 0x01 takes the early exit.
            ctx.R0 = ctx.R0 << 24;
            uint _cmpA1 = ctx.R0;
            uint _cmpB1 = 0u;
            uint _diff1 = _cmpA1 - _cmpB1;
            ctx.Z = _diff1 == 0u;
            ctx.C = _cmpA1 >= _cmpB1;
            ctx.V = (int)((_cmpA1 ^ _cmpB1) & (_cmpA1 ^ _diff1)) < 0;
            // Z set (low byte zero) continues with setup; any other low byte loads R0 = 0 and
            // jumps straight to the register restore, so the caller sees 0.
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint _aluOut1 = 0u;
                ctx.N = (int)_aluOut1 < 0;
                ctx.Z = _aluOut1 == 0u;
                ctx.R0 = _aluOut1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Return;
            }

            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            // The word at guest address 0x3001B60 is the base pointer for all data written below;
            // it is re-read from there at nearly every step rather than kept in a register across
            // calls.
            ctx.R4 = 0x3001B60u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 3506819333u);
            uint _cmpA2 = ctx.R0;
            uint _cmpB2 = 0u;
            uint _diff2 = _cmpA2 - _cmpB2;
            ctx.Z = _diff2 == 0u;
            ctx.V = (int)((_cmpA2 ^ _cmpB2) & (_cmpA2 ^ _diff2)) < 0;
            // A nonzero pointer is reused as it is; only a zero one calls MemoryAlloc, whose R0
            // result is stored back at 0x3001B60, so a later entry finds it set and does not
            // allocate again.
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Builds the arguments: 0xFE << 2 gives R0 = 0x3F8 (1016) and R1 = 8; C takes bit
                // 30 of 0xFE, the last bit shifted out, which is zero here.
                ctx.R0 = 0xFEu;
                uint _shifter_out = ctx.R0 << 2;
                ctx.C = (ctx.R0 & 0x40000000u) != 0u;
                ctx.R0 = _shifter_out;
                uint _aluOut2 = 8u;
                ctx.N = (int)_aluOut2 < 0;
                ctx.Z = _aluOut2 == 0u;
                ctx.R1 = _aluOut2;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802389Bu;
                Funcs.MemoryAlloc(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802389Au))
                    return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                AGBModern.Memory.Write32(ctx.R4, ctx.R0);
            }

            // Offset 0 of the block receives the first argument (R5). Offset 4 receives the word
            // at 0x203B2A4 when the word at 0x203B2A0 equals that argument, and 1 otherwise; for
            // example, argument 2 with 0x203B2A0 holding 2 stores the 0x203B2A4 word.
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 3, 1);
            ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 1208174595u);
            AGBModern.Memory.Write32(ctx.R1, ctx.R5);
            ctx.R0 = 0x203B2A0u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3490041861u);
            uint _diff3 = ctx.R0 - ctx.R5;
            ctx.Z = _diff3 == 0u;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 1u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_StoreMode;
            }

            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 1, 1);
            ctx.R0 = 0x203B2A4u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1242253835u);
        L_StoreMode: ;
            AGBModern.Scheduler.Cycles += 8 + LibRecomp.CPUTiming.ROMFetch(2, 3, 2, 12, 0);
            AGBModern.Memory.Write32(ctx.R1 + 4u, ctx.R0);
            // Clears bytes 20–24 of the block, re-reading the pointer before each byte store; the
            // jump-table cases below set some of them back to 1.
            ctx.R2 = 0x3001B60u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R2, 1963029761u);
            ctx.R1 = 0u;
            AGBModern.Memory.Write8(ctx.R0 + 20u, (byte)ctx.R1);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R2, 1745905680u);
            AGBModern.Memory.Write8(ctx.R0 + 21u, (byte)ctx.R1);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R2, 1745905680u);
            AGBModern.Memory.Write8(ctx.R0 + 22u, (byte)ctx.R1);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R2, 1745905680u);
            AGBModern.Memory.Write8(ctx.R0 + 23u, (byte)ctx.R1);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R2, 1745905680u);
            AGBModern.Memory.Write8(ctx.R0 + 24u, (byte)ctx.R1);
            // Reads the argument back from offset 0 and compares it with 4 unsigned. Values above
            // 4, including negative values read as large unsigned numbers, skip the table and
            // reach the code that zeroes byte 852; values 0–4 index the table.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R2, 671361028u);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3629307986u);
            uint _cmpA4 = ctx.R0;
            uint _cmpB4 = 4u;
            uint _diff4 = _cmpA4 - _cmpB4;
            ctx.Z = _diff4 == 0u;
            ctx.C = _cmpA4 >= _cmpB4;
            if (ctx.C && !ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // The index times 4 is added to 0x80238F0 and the word there is the target, so
                // index 3 reads 0x80238FC. Bit 0 is dropped before matching, and a target outside
                // the five known labels throws SwitchError instead of jumping.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x80238F0u;
                uint _a2 = ctx.R0;
                uint _b2 = ctx.R1;
                uint _sum2 = _a2 + _b2;
                ctx.C = _sum2 < _a2;
                ctx.V = (int)((_a2 ^ _sum2) & (_b2 ^ _sum2)) < 0;
                ctx.R0 = _sum2;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 2997138084u);
                uint _jumpTarget = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                uint _branchTarget = _jumpTarget & ~1u;
                // The split at 0x8023914 only narrows the search to two or three labels; each
                // label is reached by exactly one address.
                if (_branchTarget <= 0x8023914u)
                {
                    switch (_branchTarget)
                    {
                        case 0x8023904u: goto L_Case1;
                        case 0x8023914u: goto L_Case2;
                    }
                }
                else
                {
                    switch (_branchTarget)
                    {
                        case 0x8023924u: goto L_Case3;
                        case 0x802393Cu: goto L_Case4;
                        case 0x8023958u: goto L_CheckArea;
                    }
                }
                throw LibRecomp.Recomp.SwitchError("FriendList_Init", 0x80238E2u, _jumpTarget);
            // Sets flag byte 24 to 1, then joins the common check at L_CheckArea.
            L_Case1: ;
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 2, 2, 1, 1);
                ctx.R0 = 0x3001B60u;
                ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 1980265992u);
                ctx.R0 = 1u;
                AGBModern.Memory.Write8(ctx.R1 + 24u, (byte)ctx.R0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckArea;
            // Sets flag byte 20 to 1, then joins L_CheckArea.
            L_Case2: ;
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 2, 2, 1, 1);
                ctx.R0 = 0x3001B60u;
                ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 1963488520u);
                ctx.R0 = 1u;
                AGBModern.Memory.Write8(ctx.R1 + 20u, (byte)ctx.R0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckArea;
            // Sets bytes 23, 21 and 22 to 1, re-reading the pointer before each store.
            L_Case3: ;
                AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(1, 2, 2, 5, 1);
                ctx.R2 = 0x3001B60u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R2, 1975612865u);
                ctx.R1 = 1u;
                AGBModern.Memory.Write8(ctx.R0 + 23u, (byte)ctx.R1);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R2, 1745905680u);
                AGBModern.Memory.Write8(ctx.R0 + 21u, (byte)ctx.R1);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R2, 3759202320u);
                AGBModern.Memory.Write8(ctx.R0 + 22u, (byte)ctx.R1);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckArea;
            // Sets bytes 24 and 21 to 1, then calls CheckQuest with R0 = 9; the constant 1 and the
            // pointer location are placed in R4 and R5 because both are read again after the call.
            L_Case4: ;
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 2, 2, 3, 1);
                ctx.R5 = 0x3001B60u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 1980003844u);
                ctx.R4 = 1u;
                AGBModern.Memory.Write8(ctx.R0 + 24u, (byte)ctx.R4);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 537468937u);
                AGBModern.Memory.Write8(ctx.R0 + 21u, (byte)ctx.R4);
                uint _aluOut3 = 9u;
                ctx.N = (int)_aluOut3 < 0;
                ctx.Z = _aluOut3 == 0u;
                ctx.R0 = _aluOut3;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802394Fu;
                Funcs.CheckQuest(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802394Eu))
                    return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of CheckQuest's result counts: when it is zero, byte 22 is
                // also set to 1, otherwise byte 22 stays 0.
                ctx.R0 = ctx.R0 << 24;
                uint _shifted = ctx.R0;
                ctx.Z = _shifted == 0u;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 1275612168u);
                    AGBModern.Memory.Write8(ctx.R0 + 22u, (byte)ctx.R4);
                }
            // Reached from every table case. If the value at offset 0 is 4, byte 852 is filled
            // from the current map; otherwise control falls out to the code after the table, which
            // stores 0 there.
            L_CheckArea: ;
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                ctx.R4 = 0x3001B60u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 671361028u);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3507409166u);
                uint _cmpA5 = ctx.R0;
                uint _cmpB5 = 4u;
                uint _diff5 = _cmpA5 - _cmpB5;
                ctx.N = (int)_diff5 < 0;
                ctx.Z = _diff5 == 0u;
                ctx.C = _cmpA5 >= _cmpB5;
                ctx.V = (int)((_cmpA5 ^ _cmpB5) & (_cmpA5 ^ _diff5)) < 0;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8023967u;
                    Funcs.GetGroundMapID(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8023966u))
                        return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // GetGroundMapID's result is sign-extended from 16 bits before
                    // MapIdToFriendAreaId: 0x0000FFFF becomes 0xFFFFFFFF (-1), while 0x00000012
                    // stays 0x12.
                    ctx.R0 = ctx.R0 << 16;
                    uint _aluOut4 = (uint)((int)ctx.R0 >> 16);
                    ctx.N = (int)_aluOut4 < 0;
                    ctx.Z = _aluOut4 == 0u;
                    ctx.C = (ctx.R0 & 0x8000u) != 0u;
                    ctx.R0 = _aluOut4;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802396Fu;
                    Funcs.MapIdToFriendAreaId(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802396Eu))
                        return;
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 9568402u);
                    // 0xD5 << 2 = 852; only the low byte of MapIdToFriendAreaId's result is stored
                    // at base + 852, and the zeroing step below is then skipped.
                    ctx.R2 = 0xD5u;
                    ctx.R2 = ctx.R2 << 2;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_SetupWindows;
                }
            }

            // Reached when the value at offset 0 is above 4, or is not 4 at L_CheckArea; byte 852
            // of the block is set to 0.
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 2, 1, 1, 1);
            ctx.R0 = 0x3001B60u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 10158235u);
            ctx.R3 = 0xD5u;
            ctx.R3 = ctx.R3 << 2;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R1 = 0u;
            AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
        // Base + 908 (0xE3 << 2) gets the second argument R8, and base + 912 gets a pointer to the
        // 24-byte entry that R8 selects, base + 916 + R8 * 24; for example, R8 = 2 gives base +
        // 964. RestoreSavedWindows receives base + 916, where the entries start, in R0.
        L_SetupWindows: ;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(16, 3, 3, 1, 1);
            ctx.R5 = 0x3001B60u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 10748068u);
            ctx.R4 = 0xE3u;
            ctx.R4 = ctx.R4 << 2;
            ctx.R1 = ctx.R0 + ctx.R4;
            ctx.R2 = ctx.R8;
            AGBModern.Memory.Write32(ctx.R1, ctx.R2);
            ctx.R7 = 0xE4u;
            ctx.R7 = ctx.R7 << 2;
            ctx.R2 = ctx.R0 + ctx.R7;
            ctx.R3 = ctx.R8;
            // R8 * 24 is built without a multiply: (R8 * 2 + R8) << 3.
            ctx.R1 = ctx.R3 << 1;
            ctx.R1 = ctx.R1 + ctx.R8;
            ctx.R1 = ctx.R1 << 3;
            ctx.R6 = 0xE5u;
            ctx.R6 = ctx.R6 << 2;
            ctx.R1 = ctx.R1 + ctx.R6;
            ctx.R1 = ctx.R0 + ctx.R1;
            AGBModern.Memory.Write32(ctx.R2, ctx.R1);
            uint _a3 = ctx.R0;
            uint _b3 = ctx.R6;
            uint _sum3 = _a3 + _b3;
            ctx.N = (int)_sum3 < 0;
            ctx.Z = _sum3 == 0u;
            ctx.C = _sum3 < _a3;
            ctx.V = (int)((_a3 ^ _sum3) & (_b3 ^ _sum3)) < 0;
            ctx.R0 = _sum3;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80239BBu;
            Funcs.RestoreSavedWindows(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80239BAu))
                return;
            // After RestoreSavedWindows, the index is re-read from base + 908, and the entry it
            // selects (base + 916 + index * 24) is overwritten with 24 bytes copied from guest
            // address 0x80DC968 in two three-word bursts.
            AGBModern.Scheduler.Cycles += 7 + LibRecomp.CPUTiming.ROMFetch(9, 2, 5, 5, 4);
            ctx.R1 = LibRecomp.Loads.Word(ctx.R5, 1747085346u);
            ctx.R4 = ctx.R1 + ctx.R4;
            ctx.R2 = LibRecomp.Loads.Word(ctx.R4, 411048064u);
            ctx.R0 = ctx.R2 << 1;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = ctx.R0 << 3;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 + ctx.R6;
            ctx.R0 = 0x80DC968u;
            uint _srcBase1 = ctx.R0;
            uint _src1 = _srcBase1;
            ctx.R2 = AGBModern.Memory.Read32(_src1, 3357329436u);
            ctx.R3 = AGBModern.Memory.Read32(_src1 + 4u, 3357329436u);
            ctx.R4 = AGBModern.Memory.Read32(_src1 + 8u, 3357329436u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_src1, 3);
            // Each burst leaves the source and destination pointers 12 bytes further on, as a
            // load-multiple and store-multiple with writeback do, so the second burst continues
            // where the first stopped.
            ctx.R0 = _srcBase1 + 12u;
            uint _dstBase1 = ctx.R1;
            uint _dst1 = _dstBase1;
            AGBModern.Memory.Write32(_dst1, ctx.R2);
            AGBModern.Memory.Write32(_dst1 + 4u, ctx.R3);
            AGBModern.Memory.Write32(_dst1 + 8u, ctx.R4);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_dst1, 3);
            ctx.R1 = _dstBase1 + 12u;
            uint _srcBase2 = ctx.R0;
            uint _src2 = _srcBase2;
            ctx.R2 = AGBModern.Memory.Read32(_src2, 1747609642u);
            ctx.R3 = AGBModern.Memory.Read32(_src2 + 4u, 1747609642u);
            ctx.R4 = AGBModern.Memory.Read32(_src2 + 8u, 1747609642u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_src2, 3);
            ctx.R0 = _srcBase2 + 12u;
            uint _dstBase2 = ctx.R1;
            uint _dst2 = _dstBase2;
            AGBModern.Memory.Write32(_dst2, ctx.R2);
            AGBModern.Memory.Write32(_dst2 + 4u, ctx.R3);
            AGBModern.Memory.Write32(_dst2 + 8u, ctx.R4);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_dst2, 3);
            ctx.R1 = _dstBase2 + 12u;
            // The entry pointer stored at base + 912 gets, at its offset 20, the address base +
            // 1012 (0xFD << 2).
            ctx.R2 = LibRecomp.Loads.Word(ctx.R5, 1744922625u);
            ctx.R0 = ctx.R2 + ctx.R7;
            ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 10748068u);
            ctx.R4 = 0xFDu;
            ctx.R4 = ctx.R4 << 2;
            ctx.R0 = ctx.R2 + ctx.R4;
            AGBModern.Memory.Write32(ctx.R1 + 20u, ctx.R0);
            // When the third argument R9 is nonzero, the word it points to is stored 8 bytes into
            // the selected entry (base + 924 + index * 24); a zero R9 skips the read entirely.
            ctx.R0 = ctx.R9;
            uint _value2 = ctx.R0;
            ctx.Z = _value2 == 0u;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(10, 0, 1, 1, 2);
                ctx.R1 = 0xE3u;
                ctx.R1 = ctx.R1 << 2;
                ctx.R0 = ctx.R2 + ctx.R1;
                ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 406853696u);
                ctx.R0 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 3;
                ctx.R3 = 0xE7u;
                ctx.R3 = ctx.R3 << 2;
                ctx.R1 = ctx.R2 + ctx.R3;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R4 = ctx.R9;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 1747478568u);
                AGBModern.Memory.Write32(ctx.R1, ctx.R0);
            }

            // sub_8012D08 receives in R0 the first word of the selected entry, loaded through the
            // pointer at base + 912, and in R1 the fourth argument R10.
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 1744857088u);
            uint _a4 = ctx.R0;
            uint _b4 = ctx.R7;
            uint _sum4 = _a4 + _b4;
            ctx.N = (int)_sum4 < 0;
            ctx.Z = _sum4 == 0u;
            ctx.C = _sum4 < _a4;
            ctx.V = (int)((_a4 ^ _sum4) & (_b4 ^ _sum4)) < 0;
            ctx.R0 = _sum4;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 4159698927u);
            ctx.R1 = ctx.R10;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8023A11u;
            Funcs.sub_8012D08(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8023A10u))
                return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8023A15u;
            Funcs.ResetUnusedInputStruct(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8023A14u))
                return;
            // ShowWindows gets R0 = base + 916, the start of the entries, with R1 = 1 and R2 = 1.
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 553722113u);
            uint _a5 = ctx.R0;
            uint _b5 = ctx.R6;
            uint _sum5 = _a5 + _b5;
            ctx.C = _sum5 < _a5;
            ctx.V = (int)((_a5 ^ _sum5) & (_b5 ^ _sum5)) < 0;
            ctx.R0 = _sum5;
            ctx.R1 = 1u;
            uint _aluOut5 = 1u;
            ctx.N = (int)_aluOut5 < 0;
            ctx.Z = _aluOut5 == 0u;
            ctx.R2 = _aluOut5;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8023A21u;
            Funcs.ShowWindows(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8023A20u))
                return;
            // R4 = base + 856 (0xD6 << 2) is computed before calling sub_8023F8C so that it is
            // still at hand for CreateMenuOnWindow afterwards.
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R4 = LibRecomp.Loads.Word(ctx.R5, 8388736u);
            ctx.R0 = 0xD6u;
            ctx.R0 = ctx.R0 << 2;
            uint _a6 = ctx.R4;
            uint _b6 = ctx.R0;
            uint _sum6 = _a6 + _b6;
            ctx.N = (int)_sum6 < 0;
            ctx.Z = _sum6 == 0u;
            ctx.C = _sum6 < _a6;
            ctx.V = (int)((_a6 ^ _sum6) & (_b6 ^ _sum6)) < 0;
            ctx.R4 = _sum6;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8023A2Du;
            Funcs.sub_8023F8C(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8023A2Cu))
                return;
            // CreateMenuOnWindow takes R0 = base + 856, R1 = sub_8023F8C's result, R2 = the fourth
            // argument and R3 = the second argument, the selected entry index.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            uint _a7 = ctx.R4;
            uint _b7 = 0u;
            uint _sum7 = _a7 + _b7;
            ctx.N = (int)_sum7 < 0;
            ctx.Z = _sum7 == 0u;
            ctx.C = _sum7 < _a7;
            ctx.V = (int)((_a7 ^ _sum7) & (_b7 ^ _sum7)) < 0;
            ctx.R0 = _sum7;
            ctx.R2 = ctx.R10;
            ctx.R3 = ctx.R8;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8023A39u;
            Funcs.CreateMenuOnWindow(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8023A38u))
                return;
            // If the word at 0x203B2A0 equals the value at offset 0, the halfwords at 0x203B2A8
            // and 0x203B2AA are copied to base + 880 and base + 886, and MenuUpdatePagesData runs
            // on base + 856; otherwise all three steps are skipped.
            AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 3, 1);
            ctx.R0 = 0x203B2A0u;
            ctx.R4 = LibRecomp.Loads.Word(ctx.R5, 1746954272u);
            ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 1115767425u);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 3507474703u);
            uint _cmpA6 = ctx.R1;
            uint _cmpB6 = ctx.R0;
            uint _diff6 = _cmpA6 - _cmpB6;
            ctx.N = (int)_diff6 < 0;
            ctx.Z = _diff6 == 0u;
            ctx.C = _cmpA6 >= _cmpB6;
            ctx.V = (int)((_cmpA6 ^ _cmpB6) & (_cmpA6 ^ _diff6)) < 0;
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(9, 5, 3, 4, 1);
                ctx.R0 = 0x203B2A8u;
                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 9568402u);
                ctx.R2 = 0xDCu;
                ctx.R2 = ctx.R2 << 2;
                ctx.R0 = ctx.R4 + ctx.R2;
                AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
                ctx.R0 = 0x203B2AAu;
                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 417339616u);
                ctx.R3 = 0x376u;
                ctx.R0 = ctx.R4 + ctx.R3;
                AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
                ctx.R1 = 0xD6u;
                ctx.R1 = ctx.R1 << 2;
                uint _a8 = ctx.R4;
                uint _b8 = ctx.R1;
                uint _sum8 = _a8 + _b8;
                ctx.N = (int)_sum8 < 0;
                ctx.Z = _sum8 == 0u;
                ctx.C = _sum8 < _a8;
                ctx.V = (int)((_a8 ^ _sum8) & (_b8 ^ _sum8)) < 0;
                ctx.R0 = _sum8;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8023A65u;
                Funcs.MenuUpdatePagesData(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8023A64u))
                    return;
            }

            // The header and the list window are set up last, in this order, with whatever
            // registers the previous calls left.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8023A69u;
            Funcs.SetUpWindowHeader(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8023A68u))
                return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8023A6Du;
            Funcs.FriendList_ShowWindow(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8023A6Cu))
                return;
            // R0 = 1 is the result of a completed setup; the early-exit path reaches L_Return with
            // R0 = 0 instead.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint _aluOut6 = 1u;
            ctx.N = (int)_aluOut6 < 0;
            ctx.Z = _aluOut6 == 0u;
            ctx.R0 = _aluOut6;
        // Pops in the reverse order of the pushes: the three words saved from R8–R10 come back
        // through R3–R5, then R4–R7, then the saved link word into R1, leaving R13 32 bytes
        // higher, where it started.
        L_Return: ;
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            uint _srcBase3 = ctx.R13;
            uint _src3 = _srcBase3;
            ctx.R3 = AGBModern.Memory.Read32(_src3, 1184974497u);
            ctx.R4 = AGBModern.Memory.Read32(_src3 + 4u, 1184974497u);
            ctx.R5 = AGBModern.Memory.Read32(_src3 + 8u, 1184974497u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_src3, 3);
            ctx.R13 = _srcBase3 + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint _srcBase4 = ctx.R13;
            uint _src4 = _srcBase4;
            ctx.R4 = AGBModern.Memory.Read32(_src4, 1191724808u);
            ctx.R5 = AGBModern.Memory.Read32(_src4 + 4u, 1191724808u);
            ctx.R6 = AGBModern.Memory.Read32(_src4 + 8u, 1191724808u);
            ctx.R7 = AGBModern.Memory.Read32(_src4 + 12u, 1191724808u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_src4, 4);
            ctx.R13 = _srcBase4 + 16u;
            uint _srcBase5 = ctx.R13;
            uint _src5 = _srcBase5;
            ctx.R1 = AGBModern.Memory.Read32(_src5, 459283296u);
            ctx.R13 = _srcBase5 + 4u;
            // A popped address equal to the entry link, ignoring bit 0, simply returns from this
            // method. Any other address goes through IndirectJump, except one inside 0x802386A up
            // to 0x8023A94 (0x802386A + 0x22A, excluded), which throws JumpError.
            uint _returnTarget = ctx.R1;
            // The jump cost is charged on every path, including a plain return to the caller.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_returnTarget, (_returnTarget & 1u) != 0u);
            if ((_returnTarget & ~1u) != _localLink)
            {
                if ((_returnTarget & ~1u) - 0x802386Au < 0x22Au)
                    throw LibRecomp.Recomp.JumpError("FriendList_Init", 0x8023A7Au, _returnTarget);
                LibRecomp.Recomp.IndirectJump(ctx, _returnTarget);
            }
        }
    }
}
