/*
 * Collects up to four 100-byte records and tries to spawn each one at a free position near the
 * leader. The records start 0x8DF8 past the pointer stored at 0x203B45C, and a record is collected
 * when bits 0 and 1 of its flag halfword are set and its halfword at +0xA is 0x55AA. The pointers
 * go into four stack slots, and the word at 0x203B450 is cleared. The leader position comes from
 * GetLeader when EntityIsValid accepts it, and otherwise from halfwords under the pointer at
 * 0x203B418. Each record then gets up to three search passes, and a candidate is taken when
 * sub_807034C returns zero for its tile. All state lives in emulated registers and stack memory,
 * so call order, the R14/TryResumeAt pattern and the stack offsets must stay as they are.
 */
using System;
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.Loads;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Works only through the CPU context. On exit R4–R10 and R13 are restored from the
            /// stack, R0 holds the popped return word and R3 holds the saved R8 value, so callers
            /// get no meaningful result in R0–R3.
            /// </summary>
            public static void sub_806B404(RecompContext ctx) {
                // Caller's return address with the Thumb bit cleared. The epilogue compares the
                // popped return word against it to choose between a plain C# return and an
                // indirect jump.
                uint localSP = (ctx.R14 & 0xFFFFFFFEu);
                // Each block adds its instruction cost to the shared Cycles counter. Once
                // NextEvent is reached, pending scheduler events are serviced before the block
                // continues, which keeps timing in step with the emulated hardware.
                Cycles += 4 + CPUTiming.ROMFetch(7, 5, 5, 1, 3);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                // Pushes R4–R7 and LR as five consecutive words in ascending register order,
                // matching a Thumb push. SequentialSaving then takes back cycles for the burst of
                // consecutive stores.
                uint bl_SP = ctx.R13;
                uint SP = bl_SP - 0x14u;
                Write32(SP, ctx.R4);
                Write32(SP + 0x4, ctx.R5);
                Write32(SP + 0x8, ctx.R6);
                Write32(SP + 0xC, ctx.R7);
                Write32(SP + 0x10, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(SP, 5);
                ctx.R13 = bl_SP - 0x14u;
                // Thumb push cannot store R8–R10 directly, so they are copied into R5–R7 and
                // pushed as a second group. The epilogue reverses this through R3–R5.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                uint push_SP = ctx.R13;
                uint SP_1 = push_SP - 12u;
                Write32(SP_1, ctx.R5);
                Write32(SP_1 + 4, ctx.R6);
                Write32(SP_1 + 8, ctx.R7);
                Cycles -= CPUTiming.SequentialSaving(SP_1, 3);
                ctx.R13 = push_SP - 12u;
                // Reserves 48 bytes of locals. SP+0..8 holds outgoing arguments for
                // SpawnTeamMember, SP+0xC..0x18 four record-pointer slots, SP+28 the current
                // offset or candidate word, SP+32 the leader tile's byte +9, SP+36 the leader x in
                // its top half, SP+40 the next slot index, and SP+44 a saved R2.
                ctx.R13 -= 0x30u;
                // R5 counts collected records and R2 is the record index; both start at zero.
                ctx.R5 = 0u;
                ctx.R2 = 0u;
                // R9 keeps the address 0x203B450 so it can be zeroed after the scan.
                ctx.R0 = 0x203B450u;
                ctx.R9 = ctx.R0;
                ctx.R0 = 0x203B45Cu;
                // R7 holds the base pointer that all four records are indexed from.
                ctx.R7 = Word(ctx.R0, 0x491A491Au);
                ctx.R6 = 1u;
                // R8 holds the marker 0x55AA that a record must carry at +0xA to be collected.
                ctx.R1 = 0x55AAu;
                ctx.R8 = ctx.R1;
                while (true) {
                    // The loop head charges cycles and polls events on every pass.
                    Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);

                    // Record address is base + 0x8DF8 + index*100. For index 2 that is base +
                    // 0x8EC0; the multiply also charges its own cycle cost.
                    ctx.R0 = 100u;
                    Cycles += CPUTiming.Multiply(ctx.R0);
                    uint mul_result = ctx.R2 * ctx.R0;
                    ctx.R0 = mul_result;

                    ctx.R3 = 0x8DF8u;
                    ctx.R0 = ctx.R0 + ctx.R3;
                    ctx.R3 = ctx.R7 + ctx.R0;
                    // Flag halfword at the start of the record. Bit 0 is tested first and bit 1
                    // second, and a clear bit skips straight to the index increment.
                    ctx.R1 = Halfword(ctx.R3, 0x40084008u);
                    ctx.R0 = ctx.R6;
                    ctx.R0 &= ctx.R1;
                    uint and_result = ctx.R0;
                    ctx.Z = (and_result == 0);
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R1 >> 1;
                        ctx.R0 = ctx.R0 & ctx.R6;
                        uint and_result_1 = ctx.R0;
                        ctx.Z = (and_result_1 == 0);
                        if (ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R1 = 0xAu;
                            // Reads the signed halfword at +0xA. Because 0x55AA is below 0x8000,
                            // sign extension leaves it unchanged, so the subtraction from R8 is
                            // zero only for an exact match.
                            ctx.R0 = SignedHalfword(ctx.R3 + ctx.R1, 0xD024D024u);
                            uint marker_diff = ctx.R0 - ctx.R8;
                            ctx.Z = (marker_diff == 0);
                            if (ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                                // Stores the record pointer in slot SP+0xC+count*4 and then
                                // increments the count. For example, the third match lands at
                                // SP+0x14.
                                ctx.R0 = ctx.R5 << 2;
                                ctx.R0 += ctx.R13;
                                ctx.R0 = ctx.R0 + 0xCu;
                                Write32(ctx.R0, ctx.R3);
                                ctx.R5 = ctx.R5 + 1;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R2 = ctx.R2 + 1;
                    uint cmp_left = ctx.R2;
                    uint cmp_right = 3u;
                    uint cmp_result = cmp_left - cmp_right;
                    // N, Z and V are set as a CMP would set them, so the emulated flags match the
                    // CPU after the loop.
                    ctx.N = ((int)(cmp_result) < 0); ctx.Z = (cmp_result == 0);
                    ctx.V = ((((cmp_left ^ cmp_right) & (cmp_left ^ cmp_result)) >> 31) != 0);
                    // Exits on signed greater-than, so indices 0 through 3 are examined: four
                    // records, and at most four slots filled.
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                ClearSlots:
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                // With four records collected, no slots need clearing. Otherwise every slot from
                // the current count through index 3 is zeroed, so the spawn loop reads a null
                // pointer for each unused slot.
                uint count_left = ctx.R5;
                uint count_right = 3u;
                uint count_result = count_left - count_right;
                ctx.N = ((int)(count_result) < 0); ctx.Z = (count_result == 0);
                ctx.C = (count_left >= count_right); ctx.V = ((((count_left ^ count_right) & (count_left ^ count_result)) >> 31) != 0);
                if (!ctx.Z && ctx.N == ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R1 = 0u;
                    ctx.R0 = ctx.R5 << 2;
                    ctx.R0 = ctx.R0 + ctx.R13;
                    ctx.R0 = ctx.R0 + 0xCu;
                    while (true) {
                        Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                        if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                        uint slot_addr = ctx.R0;
                        // Writes zero and steps four bytes to the next slot. With two matches,
                        // this clears SP+0x14 and then SP+0x18.
                        Write32(slot_addr, ctx.R1);
                        ctx.R0 = slot_addr + 4u;
                        ctx.R5 = ctx.R5 + 1;
                        uint clear_left = ctx.R5;
                        uint clear_right = 3u;
                        uint clear_result = clear_left - clear_right;
                        ctx.N = ((int)(clear_result) < 0); ctx.Z = (clear_result == 0);
                        ctx.C = (clear_left >= clear_right); ctx.V = ((((clear_left ^ clear_right) & (clear_left ^ clear_result)) >> 31) != 0);
                        if (!ctx.Z && ctx.N == ctx.V) break;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Cycles += CPUTiming.ROMFetch(2, 1, 2, 0, 0);
                uint zero_result = 0u;
                // A move of zero also sets N clear and Z set, kept in ctx as the CPU would hold
                // them.
                ctx.N = ((int)(zero_result) < 0); ctx.Z = (zero_result == 0);
                ctx.R0 = zero_result;
                ctx.R2 = ctx.R9;
                // Clears the word at 0x203B450 before any position search starts.
                Write32(ctx.R2, ctx.R0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Each call puts the return address with the Thumb bit in R14. If an unwind is in
                // progress and cannot resume at that address, the method leaves immediately,
                // skipping the rest of the work and the epilogue.
                ctx.R14 = 0x806B46Bu;
                Funcs.GetLeader(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806B46Au)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint leader_left = ctx.R0;
                uint leader_right = 0u;
                uint leader_result = leader_left + leader_right;
                ctx.N = ((int)(leader_result) < 0); ctx.Z = (leader_result == 0);
                ctx.C = (leader_result < leader_left); ctx.V = ((((leader_left ^ leader_result) & (leader_right ^ leader_result)) >> 31) != 0);
                // R5 keeps the leader pointer, because EntityIsValid receives it in R0 and its
                // result replaces R0.
                ctx.R5 = leader_result;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806B471u;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806B470u)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result counts: shifting left by 24 drops the rest. A
                // zero low byte selects the fallback position.
                ctx.R0 = ctx.R0 << 24;
                uint valid_result = ctx.R0;
                ctx.Z = (valid_result == 0);
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto LoadLeaderFromGlobal;
                }
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 0, 2);
                // Position from the leader record. The halfword at +6 goes into the top half of R0
                // and the halfword at +4 into R4, to be merged below.
                ctx.R0 = Halfword(ctx.R5 + 6u, 0x88AC88ACu);
                ctx.R0 = ctx.R0 << 16;
                ctx.R4 = Halfword(ctx.R5 + 4u, 0u);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto HaveLeaderPosition;
                LoadLeaderFromGlobal:
                Cycles += 6 + CPUTiming.ROMFetch(3, 3, 3, 2, 4);
                ctx.R0 = 0x203B418u;
                ctx.R0 = Word(ctx.R0, 0x18C118C1u);
                ctx.R3 = 0xE218u;
                ctx.R1 = ctx.R0 + ctx.R3;
                ctx.R2 = 0xE21Au;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = Halfword(ctx.R0, 0x880C880Cu);
                ctx.R0 = ctx.R0 << 16;
                ctx.R4 = Halfword(ctx.R1, 0x04250425u);
                HaveLeaderPosition:
                Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                // Merges the two halfwords, then splits them into signed values, called x and y
                // below. For halfwords 5 and 0xFFFD the word is 0xFFFD0005, R5 becomes 0x00050000,
                // R0 (x) becomes 5 and R4 (y) becomes -3.
                ctx.R4 = ctx.R4 | ctx.R0;
                ctx.R5 = ctx.R4 << 16;
                ctx.R0 = (uint)((int)(ctx.R5) >> 16);
                ctx.R4 = (uint)((int)(ctx.R4) >> 16);
                uint sext_left = ctx.R4;
                uint sext_right = 0;
                uint sext_result = sext_left + sext_right;
                ctx.N = ((int)(sext_result) < 0); ctx.Z = (sext_result == 0);
                ctx.C = ((sext_result < sext_left)); ctx.V = (((((sext_left ^ sext_result) & (sext_right ^ sext_result))) >> 31) != 0);
                ctx.R1 = sext_result;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806B4BDu;
                // Looks up the tile at (x, y). The returned tile's byte +9 is kept at SP+32 as the
                // value the first search pass must match.
                Funcs.GetTile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806B4BCu)) return;
                Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 1, 1);
                ctx.R0 = Read8(ctx.R0 + 9u, 0x22002200u);
                Write32(ctx.R13 + 32u, ctx.R0);
                ctx.R2 = 0u;
                // SP+36 keeps x in its top half so each search loop can recover it with an
                // arithmetic shift by 16. R10 keeps y.
                Write32(ctx.R13 + 36u, ctx.R5);
                ctx.R10 = ctx.R4;
                while (true) {
                    Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                    // Loads the pointer for slot index R2. The incremented index goes to SP+40
                    // because R2 is used as scratch until NextSlot reloads it.
                    ctx.R0 = ctx.R2 << 2;
                    ctx.R0 += ctx.R13;
                    ctx.R0 = ctx.R0 + 0xCu;
                    ctx.R6 = Word(ctx.R0, 0x920A920Au);
                    ctx.R2 = ctx.R2 + 1;
                    Write32(ctx.R13 + 40u, ctx.R2);
                    uint member_ptr = ctx.R6;
                    // A zero pointer marks an unused slot and skips to the next one.
                    ctx.Z = (member_ptr == 0);
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto NextSlot;
                    }
                    Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // Re-checks at spawn time the same conditions used during collection: flag
                    // bits 0 and 1 and the 0x55AA marker at +0xA. Any failure goes to NextSlot.
                    ctx.R1 = Halfword(ctx.R6, 0x1C101C10u);
                    ctx.R2 = 0x1u;
                    ctx.R0 = ctx.R2;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    uint flag_result = ctx.R0;
                    ctx.Z = (flag_result == 0);
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto NextSlot;
                    }
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R1 >> 1;
                    ctx.R0 = ctx.R0 & ctx.R2;
                    uint flag_result_1 = ctx.R0;
                    ctx.Z = (flag_result_1 == 0);
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto NextSlot;
                    }
                    Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    ctx.R3 = 0xAu;
                    ctx.R1 = SignedHalfword(ctx.R6 + ctx.R3, 0x42814281u);
                    ctx.R0 = 0x55AAu;
                    uint marker_result = ctx.R1 - ctx.R0;
                    ctx.Z = (marker_result == 0);
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto NextSlot;
                    }
                    Cycles += 4 + CPUTiming.ROMFetch(6, 2, 3, 3, 3);
                    ctx.R0 = 0x5AA5u;
                    // Replaces the marker with 0x5AA5 before searching, so the record is rewritten
                    // even when no position is found.
                    Write16(ctx.R6 + 0xAu, (ushort)ctx.R0);
                    // R7 indexes the word table at 0x80F4598 and R9 keeps its address. The current
                    // word is copied to SP+28, and R2 points there.
                    ctx.R7 = 0u;
                    ctx.R2 = 0x80F4598u;
                    ctx.R0 = Word(ctx.R2, 0xA807A807u);
                    Write32(ctx.R13 + 28u, ctx.R0);
                    ctx.R0 = ctx.R13 + 28u;
                    ctx.R3 = 0u;
                    // Each table word holds a signed offset in its low halfword and another in its
                    // high halfword. A low halfword of 0x63 ends the table, and it is checked here
                    // before the first word is used.
                    ctx.R1 = SignedHalfword(ctx.R0 + ctx.R3, 0x1C021C02u);
                    ctx.R9 = ctx.R2;
                    ctx.R2 = ctx.R0;
                    uint end_result = ctx.R1 - 0x63u;
                    ctx.Z = (end_result == 0);
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Word(ctx.R13 + 36u, 0x46804680u);
                        // R8 gets x back from the top half of SP+36.
                        ctx.R0 = (uint)((int)(ctx.R0) >> 16);
                        ctx.R8 = ctx.R0;
                        while (true) {
                            Cycles += 2 + CPUTiming.ROMFetch(3, 1, 4, 0, 2);
                            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R1 = 0u;
                            // Candidate is (x plus the low-half offset, y plus the high-half
                            // offset). With the leader at (5,-3), table word 0x0002FFFF gives
                            // (4,-1).
                            ctx.R0 = SignedHalfword(ctx.R2 + ctx.R1, 0x99079907u);
                            ctx.R0 = ctx.R0 + ctx.R8;
                            ctx.R1 = Word(ctx.R13 + 28u, 0x46554655u);
                            ctx.R1 = (uint)((int)(ctx.R1) >> 16);
                            ctx.R5 = ctx.R10;
                            uint add_left = ctx.R1;
                            uint add_right = ctx.R5;
                            uint add_result = add_left + add_right;
                            ctx.N = ((int)(add_result) < 0); ctx.Z = (add_result == 0);
                            ctx.C = ((add_result < add_left)); ctx.V = (((((add_left ^ add_result) & (add_right ^ add_result))) >> 31) != 0);
                            ctx.R1 = add_result;
                            // R2 is kept at SP+44 across the call because the ARM calling
                            // convention does not preserve it. It is reloaded right after.
                            Write32(ctx.R13 + 44u, ctx.R2);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x806B531u;
                            Funcs.GetTile(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806B530u)) return;
                            Cycles += 3 + CPUTiming.ROMFetch(2, 0, 1, 2, 1);
                            ctx.R1 = ctx.R0;
                            // The first pass only accepts tiles whose byte +9 equals the leader
                            // tile's byte saved at SP+32.
                            ctx.R0 = Read8(ctx.R1 + 9u, 0x9B089B08u);
                            ctx.R2 = Word(ctx.R13 + 44u, 0x42984298u);
                            ctx.R3 = Word(ctx.R13 + 32u, 0xD11DD11Du);
                            uint room_left = ctx.R0;
                            uint room_right = ctx.R3;
                            uint room_result = room_left - room_right;
                            ctx.Z = (room_result == 0);
                            ctx.C = ((room_left >= room_right)); ctx.V = ((((room_left ^ room_right) & (room_left ^ room_result)) >> 31) != 0);
                            if (!ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                                uint offset_reg = 0xEu;
                                ctx.N = ((int)(offset_reg) < 0); ctx.Z = (offset_reg == 0);
                                ctx.R3 = offset_reg;
                                // sub_807034C gets the record's signed halfword at +0xE in R0 and
                                // the tile pointer in R1. A zero low byte in its result accepts
                                // the position.
                                ctx.R0 = SignedHalfword(ctx.R6 + ctx.R3, 0xFF04FF04u);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x806B545u;
                                Funcs.sub_807034C(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806B544u)) return;
                                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R0 = ctx.R0 << 24;
                                ctx.R4 = ctx.R0 >> 24;
                                ctx.R2 = Word(ctx.R13 + 44u, 0xD114D114u);
                                // On acceptance, R0 is set to the record's +0xE halfword and R1/R2
                                // to the candidate coordinates, recomputed from the word at SP+28.
                                // R4 is zero here, and Spawn writes it as two stack arguments.
                                uint occupied = ctx.R4;
                                ctx.Z = (occupied == 0);
                                if (!ctx.Z) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += 3 + CPUTiming.ROMFetch(3, 0, 3, 0, 3);
                                    ctx.R1 = 0xEu;
                                    ctx.R0 = SignedHalfword(ctx.R6 + ctx.R1, 0x5ED15ED1u);
                                    ctx.R3 = 0u;
                                    ctx.R1 = SignedHalfword(ctx.R2 + ctx.R3, 0x9A079A07u);
                                    ctx.R1 = ctx.R1 + ctx.R8;
                                    ctx.R2 = Word(ctx.R13 + 28u, 0x19521952u);
                                    ctx.R2 = (uint)((int)(ctx.R2) >> 16);
                                    ctx.R2 = ctx.R2 + ctx.R5;
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto Spawn;
                                }
                            }
                            Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 1, 3);
                            // Advances to the next table word; R7 = 3 reads 0x80F45A4. The loop
                            // ends when the new word's low halfword is 0x63.
                            ctx.R7 = ctx.R7 + 1;
                            ctx.R1 = 0x80F4598u;
                            ctx.R0 = ctx.R7 << 2;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R0 = Word(ctx.R0, 0x21002100u);
                            Write32(ctx.R13 + 28u, ctx.R0);
                            ctx.R1 = 0u;
                            ctx.R0 = SignedHalfword(ctx.R2 + ctx.R1, 0xD1C7D1C7u);
                            uint end_result_1 = ctx.R0 - 0x63u;
                            ctx.Z = (end_result_1 == 0);
                            if (ctx.Z) break;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R3 = 0u;
                    uint found = ctx.R3;
                    ctx.Z = (found == 0);
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto NextSlot;
                    }
                    // Second pass: restarts the offset table from its first word without the byte
                    // +9 room check. Any tile for which sub_807034C returns zero is accepted.
                    Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                    ctx.R7 = 0u;
                    ctx.R1 = ctx.R9;
                    ctx.R0 = Word(ctx.R1, 0x23002300u);
                    Write32(ctx.R13 + 28u, ctx.R0);
                    ctx.R3 = 0u;
                    ctx.R0 = SignedHalfword(ctx.R2 + ctx.R3, 0xD02CD02Cu);
                    uint end_result_2 = ctx.R0 - 0x63u;
                    ctx.Z = (end_result_2 == 0);
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Word(ctx.R13 + 36u, 0x46804680u);
                        ctx.R0 = (uint)((int)(ctx.R0) >> 16);
                        ctx.R8 = ctx.R0;
                        while (true) {
                            Cycles += 2 + CPUTiming.ROMFetch(3, 1, 4, 0, 2);
                            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R1 = 0u;
                            ctx.R0 = SignedHalfword(ctx.R2 + ctx.R1, 0x99079907u);
                            ctx.R0 = ctx.R0 + ctx.R8;
                            ctx.R1 = Word(ctx.R13 + 28u, 0x46554655u);
                            ctx.R1 = (uint)((int)(ctx.R1) >> 16);
                            ctx.R5 = ctx.R10;
                            uint add_left_1 = ctx.R1;
                            uint add_right_1 = ctx.R5;
                            uint add_result_1 = add_left_1 + add_right_1;
                            ctx.N = ((int)(add_result_1) < 0); ctx.Z = (add_result_1 == 0);
                            ctx.C = ((add_result_1 < add_left_1)); ctx.V = (((((add_left_1 ^ add_result_1) & (add_right_1 ^ add_result_1))) >> 31) != 0);
                            ctx.R1 = add_result_1;
                            Write32(ctx.R13 + 44u, ctx.R2);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x806B5BDu;
                            Funcs.GetTile(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806B5BCu)) return;
                            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                            // The tile pointer goes directly into R1 for sub_807034C, with no
                            // comparison against SP+32.
                            uint tile_left = ctx.R0;
                            uint tile_right = 0u;
                            uint tile_result = tile_left + tile_right;
                            ctx.C = ((tile_result < tile_left)); ctx.V = (((((tile_left ^ tile_result) & (tile_right ^ tile_result))) >> 31) != 0);
                            ctx.R1 = tile_result;
                            uint offset_reg_1 = 0xEu;
                            ctx.N = ((int)(offset_reg_1) < 0); ctx.Z = (offset_reg_1 == 0);
                            ctx.R3 = offset_reg_1;
                            ctx.R0 = SignedHalfword(ctx.R6 + ctx.R3, 0xFEC3FEC3u);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x806B5C7u;
                            Funcs.sub_807034C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806B5C6u)) return;
                            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.R4 = ctx.R0 >> 24;
                            ctx.R2 = Word(ctx.R13 + 44u, 0xD10BD10Bu);
                            uint occupied_1 = ctx.R4;
                            ctx.Z = (occupied_1 == 0);
                            if (!ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += 3 + CPUTiming.ROMFetch(3, 0, 3, 0, 3);
                                ctx.R1 = 0xEu;
                                ctx.R0 = SignedHalfword(ctx.R6 + ctx.R1, 0x5ED15ED1u);
                                ctx.R3 = 0u;
                                ctx.R1 = SignedHalfword(ctx.R2 + ctx.R3, 0x9A079A07u);
                                ctx.R1 = ctx.R1 + ctx.R8;
                                ctx.R2 = Word(ctx.R13 + 28u, 0x19521952u);
                                ctx.R2 = (uint)((int)(ctx.R2) >> 16);
                                ctx.R2 = ctx.R2 + ctx.R5;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto Spawn;
                            }
                            Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 1, 3);
                            // Same table advance and 0x63 end test as in the first pass.
                            ctx.R7 = ctx.R7 + 1;
                            ctx.R1 = 0x80F4598u;
                            ctx.R0 = ctx.R7 << 2;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R0 = Word(ctx.R0, 0x21002100u);
                            Write32(ctx.R13 + 28u, ctx.R0);
                            ctx.R1 = 0u;
                            ctx.R0 = SignedHalfword(ctx.R2 + ctx.R1, 0xD1D5D1D5u);
                            uint end_result_3 = ctx.R0 - 0x63u;
                            ctx.Z = (end_result_3 == 0);
                            if (ctx.Z) break;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R3 = 0u;
                    uint found_1 = ctx.R3;
                    ctx.Z = (found_1 == 0);
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto NextSlot;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Third pass: R7 counts attempts from 0, and each attempt passes sub_8083660
                    // the address of the SP+28 word, held in R5.
                    ctx.R7 = 0u;
                    ctx.R5 = ctx.R2;
                    TryNextOffset:
                    Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 0);
                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                    uint ptr_left = ctx.R5;
                    uint ptr_right = 0u;
                    uint ptr_result = ptr_left + ptr_right;
                    ctx.N = ((int)(ptr_result) < 0); ctx.Z = (ptr_result == 0);
                    ctx.C = ((ptr_result < ptr_left)); ctx.V = (((((ptr_left ^ ptr_result) & (ptr_right ^ ptr_result))) >> 31) != 0);
                    ctx.R0 = ptr_result;
                    Write32(ctx.R13 + 44u, ctx.R2);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806B60Fu;
                    Funcs.sub_8083660(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806B60Eu)) return;
                    Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // A zero low byte from sub_8083660 rejects the attempt without looking up a
                    // tile.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R2 = Word(ctx.R13 + 44u, 0xD020D020u);
                    uint test_left = ctx.R0;
                    uint test_right = 0u;
                    uint test_result = test_left - test_right;
                    ctx.Z = (test_result == 0);
                    ctx.C = ((test_left >= test_right)); ctx.V = ((((test_left ^ test_right) & (test_left ^ test_result)) >> 31) != 0);
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto NextCandidate;
                    }
                    Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
                    ctx.R1 = 0u;
                    // Unlike the table passes, the two halfwords at SP+28 are used as absolute
                    // coordinates, with no leader position added.
                    ctx.R0 = SignedHalfword(ctx.R2 + ctx.R1, 0x5EE95EE9u);
                    uint offset_reg_2 = 2u;
                    ctx.N = ((int)(offset_reg_2) < 0); ctx.Z = (offset_reg_2 == 0);
                    ctx.R3 = offset_reg_2;
                    ctx.R1 = SignedHalfword(ctx.R5 + ctx.R3, 0xFF95FF95u);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806B623u;
                    Funcs.GetTile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806B622u)) return;
                    Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                    uint tile_left_1 = ctx.R0;
                    uint tile_right_1 = 0u;
                    uint tile_result_1 = tile_left_1 + tile_right_1;
                    ctx.C = ((tile_result_1 < tile_left_1)); ctx.V = (((((tile_left_1 ^ tile_result_1) & (tile_right_1 ^ tile_result_1))) >> 31) != 0);
                    ctx.R1 = tile_result_1;
                    uint offset_reg_3 = 0xEu;
                    ctx.N = ((int)(offset_reg_3) < 0); ctx.Z = (offset_reg_3 == 0);
                    ctx.R3 = offset_reg_3;
                    ctx.R0 = SignedHalfword(ctx.R6 + ctx.R3, 0xFE90FE90u);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806B62Du;
                    Funcs.sub_807034C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806B62Cu)) return;
                    Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R4 = ctx.R0 >> 24;
                    ctx.R2 = Word(ctx.R13 + 44u, 0xD110D110u);
                    uint occupied_2 = ctx.R4;
                    ctx.Z = (occupied_2 == 0);
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto NextCandidate;
                    }
                    Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 0, 3);
                    ctx.R1 = 0xEu;
                    ctx.R0 = SignedHalfword(ctx.R6 + ctx.R1, 0x5ED15ED1u);
                    ctx.R3 = 0u;
                    // Spawn coordinates for this pass come directly from the low and high
                    // halfwords at SP+28.
                    ctx.R1 = SignedHalfword(ctx.R2 + ctx.R3, 0x5EEA5EEAu);
                    ctx.R3 = 2u;
                    ctx.R2 = SignedHalfword(ctx.R5 + ctx.R3, 0x23012301u);
                    Spawn:
                    Cycles += CPUTiming.ROMFetch(2, 2, 2, 1, 0);
                    // SpawnTeamMember receives the +0xE halfword in R0, coordinates in R1 and R2,
                    // and the record pointer in R3. Its stack arguments are R4, 1 and R4, and R4
                    // is zero on every path into Spawn.
                    Write32(ctx.R13, ctx.R4);
                    ctx.R3 = 1u;
                    Write32(ctx.R13 + 4u, ctx.R3);
                    Write32(ctx.R13 + 8u, ctx.R4);
                    uint spawn_left = ctx.R6;
                    uint spawn_right = 0u;
                    uint spawn_result = spawn_left + spawn_right;
                    ctx.N = ((int)(spawn_result) < 0); ctx.Z = (spawn_result == 0);
                    ctx.C = ((spawn_result < spawn_left)); ctx.V = (((((spawn_left ^ spawn_result) & (spawn_right ^ spawn_result))) >> 31) != 0);
                    ctx.R3 = spawn_result;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806B651u;
                    Funcs.SpawnTeamMember(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806B650u)) return;
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto NextSlot;
                    NextCandidate:
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // A signed less-or-equal test against 0x63 loops back, so R7 runs 0 through
                    // 99: 100 attempts when none succeeds.
                    ctx.R7 = ctx.R7 + 1;
                    uint cand_left = ctx.R7;
                    uint cand_right = 0x63u;
                    uint cand_result = cand_left - cand_right;
                    ctx.N = ((int)(cand_result) < 0); ctx.Z = (cand_result == 0);
                    ctx.V = ((((cand_left ^ cand_right) & (cand_left ^ cand_result)) >> 31) != 0);
                    if (ctx.Z || (ctx.N != ctx.V)) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto TryNextOffset;
                    }
                    NextSlot:
                    Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // Reloads the incremented slot index. Once it passes 3 the loop exits, so each
                    // of the four slots is visited once.
                    ctx.R2 = Word(ctx.R13 + 40u, 0xDC00DC00u);
                    uint slot_left = ctx.R2;
                    uint slot_right = 0x3u;
                    uint slot_result = slot_left - slot_right;
                    ctx.N = ((int)(slot_result) < 0); ctx.Z = (slot_result == 0);
                    ctx.C = ((slot_left >= slot_right)); ctx.V = (((((slot_left ^ slot_right) & (slot_left ^ slot_result))) >> 31) != 0);
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // Frees the 48-byte frame, pops the saved R8–R10 through R3–R5 and copies them
                // back, then restores R4–R7.
                ctx.R13 = ctx.R13 + 48;
                uint pop_SP = ctx.R13;
                uint pop_read_SP = pop_SP; ctx.R3 = Read32(pop_read_SP, 0x46A146A1u); ctx.R4 = Read32(pop_read_SP + 4, 0x46A146A1u); ctx.R5 = Read32(pop_read_SP + 8, 0x46A146A1u);
                Cycles -= CPUTiming.SequentialSaving(pop_read_SP, 3);
                ctx.R13 = pop_SP + 12;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint pop_SP_1_SP = ctx.R13;
                uint pop_SP_1_read_SP = pop_SP_1_SP; ctx.R4 = Read32(pop_SP_1_read_SP, 0x47004700u); ctx.R5 = Read32(pop_SP_1_read_SP + 4, 0x47004700u); ctx.R6 = Read32(pop_SP_1_read_SP + 8, 0x47004700u); ctx.R7 = Read32(pop_SP_1_read_SP + 12, 0x47004700u);
                Cycles -= CPUTiming.SequentialSaving(pop_SP_1_read_SP, 4);
                ctx.R13 = pop_SP_1_SP + 16;
                uint pop_SP_2_SP = ctx.R13;
                // Pops the saved LR into R0 as the return word, leaving R13 at its value on entry.
                uint pop_SP_2_read_SP = pop_SP_2_SP; ctx.R0 = Read32(pop_SP_2_read_SP + 0, 0u);
                ctx.R13 = pop_SP_2_SP + 4;
                uint loc_ret = ctx.R0;
                Cycles += CPUTiming.JumpCycles(loc_ret, (loc_ret & 1u) != 0);
                // A return word equal to the entry LR means a normal return to the C# caller. Any
                // other value is dispatched as an indirect jump, except a target inside this
                // method's own range, which raises JumpError.
                if ((loc_ret & ~1u) != localSP) {
                    if ((loc_ret & ~1u) >= 0x806B406u && (loc_ret & ~1u) < 0x806B676u) throw Recomp.JumpError("sub_806B404", 0x806B674u, loc_ret);
                    Recomp.IndirectJump(ctx, loc_ret);
                }
            }
        }
    }
}
