/*
 * Runs one guest routine against the register context ctx, taking a pointer in r1 and returning 1
 * or 0 in r0. It checks the pointer with EntityIsValid, then loads the record whose address sits
 * at offset 112 of it. Unless the check fails or that record's byte at offset 64 is 74 or 71, it
 * scans a level table through GetLvlUpEntry for the first level whose table word reaches the
 * record's word at offset 24, and walks the level byte at offset 9 down to that level. Each level
 * stepped down takes back that level's gains from the halfwords at offsets 14 and 16 and the bytes
 * at offsets 20 to 23, keeping each at least 1, and calls LoadIQSkills and sub_8079764. Afterwards
 * it shows one of two messages depending on whether the level byte changed. Cycles is charged per
 * instruction group, pending events run once it reaches NextEvent, and after every call the
 * routine returns at once if an unwind is in progress and cannot resume here.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static unsafe partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Frame layout after the prologue: sp+0 receives each GetLvlUpEntry result (word at 0,
        /// halfword at 4, bytes at 6 to 9), sp+12 and sp+16 keep the incoming r0 and r1, sp+20 the
        /// lower bound of the descending loop, sp+24 the halfword from record offset 2, sp+28 the
        /// original word at record offset 24 and sp+32 the original level byte.
        /// </summary>
        public static void sub_80725A4(LibRecomp.RecompContext ctx) {
            // tmp, operand and result hold the inputs and output of each emulated ALU step so that
            // N, Z, C and V can be derived from them afterwards.
            uint tmp;
            uint operand;
            uint result;
            uint rm;
            // The caller's return address with the Thumb bit cleared, compared at the end against
            // the popped lr to tell a normal return from an indirect jump.
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            // Charges the fetch of the first instruction group, then lets any due event run before
            // guest state changes.
            Cycles += CPUTiming.ROMFetch(4, 3, 3, 1, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // push {r4, r5, r6, r7, lr}
            tmp = ctx.R13 - 20;
            // Registers are stored lowest first at ascending addresses, so r4 lands at the new sp
            // and lr at sp+16, the order the final pops expect.
            Write32(tmp, ctx.R4);
            Write32(tmp + 4, ctx.R5);
            Write32(tmp + 8, ctx.R6);
            Write32(tmp + 12, ctx.R7);
            Write32(tmp + 16, ctx.R14);
            // Cycles is reduced by SequentialSaving for the five-word burst of stores.
            Cycles -= CPUTiming.SequentialSaving(tmp, 5);
            ctx.R13 = tmp;
            // mov r7, r10
            ctx.R7 = ctx.R10;
            // mov r6, r9
            ctx.R6 = ctx.R9;
            // mov r5, r8
            ctx.R5 = ctx.R8;
            // push {r5, r6, r7}
            tmp = ctx.R13 - 12;
            // r8, r9 and r10 are saved through r5 to r7 because a Thumb push only takes low
            // registers and lr; the epilogue reverses this through r3 to r5.
            Write32(tmp, ctx.R5);
            Write32(tmp + 4, ctx.R6);
            Write32(tmp + 8, ctx.R7);
            Cycles -= CPUTiming.SequentialSaving(tmp, 3);
            ctx.R13 = tmp;
            // sub sp, #0x24
            ctx.R13 = ctx.R13 - 36;
            // str r0, [sp, #0xc]
            Write32(ctx.R13 + 12, ctx.R0);
            // str r1, [sp, #0x10]
            Write32(ctx.R13 + 16, ctx.R1);
            // adds r0, r1, #0 copies the pointer into r0 as the EntityIsValid argument while
            // setting flags as an add of zero would.
            tmp = ctx.R1;
            operand = 0;
            result = tmp + operand;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < tmp;
            // For an add, V is set when both inputs share a sign the result lacks; with a zero
            // operand neither C nor V can end up set.
            ctx.V = (int)((tmp ^ result) & (operand ^ result)) < 0;
            ctx.R0 = result;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // lr gets the return point with the Thumb bit set, and TryResumeAt gets the same
            // address without it, so an unwind can resume right after the call.
            ctx.R14 = 0x80725BB;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80725BA)) {
                return;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result counts: shifting left by 24 leaves zero whenever
            // that byte is zero, so 0x100 is treated as false.
            ctx.R0 = ctx.R0 << 24;
            tmp = ctx.R0;
            operand = 0;
            result = tmp - operand;
            ctx.Z = result == 0;
            ctx.C = tmp >= operand;
            // For a subtract, V is set when the inputs differ in sign and the result's sign
            // differs from the first input; compares below read N equal to V as signed greater or
            // equal.
            ctx.V = (int)((tmp ^ operand) & (tmp ^ result)) < 0;
            // Set only when the level byte at record offset 9 ends different from its value on
            // entry; it picks the message and the return value at the end.
            bool levelChanged = false;
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Cycles += 6 + CPUTiming.ROMFetch(2, 0, 3, 6, 3);
                // The entity pointer is reloaded from sp+16, and the record pointer at its offset
                // 112 goes into r5, where it stays for the rest of the routine.
                ctx.R0 = Loads.Word(ctx.R13 + 16, 570565122);
                ctx.R5 = Loads.Word(ctx.R0 + 112, 1588158121);
                ctx.R2 = 2;
                // Signed halfword at record offset 2, kept at sp+24 and passed as r1 to every
                // GetLvlUpEntry call.
                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 1772841387);
                Write32(ctx.R13 + 24, ctx.R1);
                // The word at record offset 24 is saved at sp+28; the scan compares table words
                // against it, and it is written back unchanged for levels above 99.
                ctx.R3 = Loads.Word(ctx.R5 + 24, 2053667432);
                Write32(ctx.R13 + 28, ctx.R3);
                // The level byte is saved at sp+32; later code uses it to skip the first
                // descending pass and to decide whether the level changed.
                ctx.R0 = Read8(ctx.R5 + 9, 472390696);
                Write32(ctx.R13 + 32, ctx.R0);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 + 64;
                // Byte at record offset 64: a value of 74 or 71 sets isExcluded, which sends the
                // routine straight to returning 0 with nothing changed.
                ctx.R0 = Read8(ctx.R0, 3489779713);
                tmp = ctx.R0 - 74;
                ctx.Z = tmp == 0;
                bool isExcluded = true;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    tmp = ctx.R0 - 71;
                    ctx.Z = tmp == 0;
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        isExcluded = false;
                    }
                }
                if (isExcluded) {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 1;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // isExcluded has been turned into 1 or 0 in r0, and this compare with zero tests
                // it, so zero means the main path runs.
                tmp = ctx.R0;
                operand = 0;
                result = tmp - operand;
                ctx.Z = result == 0;
                ctx.C = tmp >= operand;
                ctx.V = (int)((tmp ^ operand) & (tmp ^ result)) < 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // r8 counts levels upward from 1 in the scan below.
                    ctx.R1 = 1;
                    ctx.R8 = ctx.R1;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Finds the first level r8, starting at 1, whose table word at sp is at least
                    // the word saved at sp+28; the loop also stops when r8 reaches the level byte,
                    // which is reread each pass, and with a level byte of 0 or 1 it stops at r8 =
                    // 1 without a lookup.
                    while (true) {
                        Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R3 = Read8(ctx.R5 + 9, 3658013192);
                        tmp = ctx.R8;
                        operand = ctx.R3;
                        result = tmp - operand;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = tmp >= operand;
                        ctx.V = (int)((tmp ^ operand) & (tmp ^ result)) < 0;
                        // Signed test: N equal to V means r8 is at or above the level byte, so no
                        // lookup is made for that level.
                        if (ctx.N == ctx.V) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // GetLvlUpEntry gets the buffer at sp in r0, the halfword from sp+24 in r1
                        // and the level in r2; the code then reads its result from sp.
                        ctx.R0 = ctx.R13;
                        ctx.R1 = Loads.Word(ctx.R13 + 24, 4028362779);
                        ctx.R2 = ctx.R8;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8072609;
                        Funcs.GetLvlUpEntry(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8072608)) {
                            return;
                        }
                        Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        // Signed compare of the entry word with the saved word; example: entry
                        // words 0, 50 and 120 for levels 1 to 3 and a saved word of 100 stop the
                        // scan at r8 = 3, provided the level byte is above 3.
                        ctx.R0 = Loads.Word(ctx.R13, 1116226184);
                        ctx.R1 = Loads.Word(ctx.R13 + 28, 3690060785);
                        tmp = ctx.R0;
                        operand = ctx.R1;
                        result = tmp - operand;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((tmp ^ operand) & (tmp ^ result)) < 0;
                        if (ctx.N == ctx.V) {
                            break;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Events are also serviced on the loop's back edge, so a long scan still
                        // lets scheduled events run.
                        if (Cycles >= NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R2 = 1;
                        ctx.R8 = ctx.R8 + ctx.R2;
                    }
                    Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 1, 0);
                    // sp+20 gets the found level minus one; the descending loop runs r8 from the
                    // current level down to one above this bound, so the level byte ends at the
                    // found level.
                    ctx.R2 = ctx.R8;
                    ctx.R2 = ctx.R2 - 1;
                    Write32(ctx.R13 + 20, ctx.R2);
                    ctx.R3 = Read8(ctx.R5 + 9, 1167082896);
                    // r8 restarts at the current level byte for the descending walk.
                    ctx.R8 = ctx.R3;
                    tmp = ctx.R8;
                    operand = ctx.R2;
                    result = tmp - operand;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((tmp ^ operand) & (tmp ^ result)) < 0;
                    // Signed: if the level byte is at or below the bound at sp+20, as with a level
                    // byte of 0 and a bound of 0, the walk is skipped entirely.
                    if (ctx.Z || ctx.N != ctx.V) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // r9 points at the entry buffer and r10 holds 1, the floor used by every
                        // clamp in the loop.
                        ctx.R9 = ctx.R13;
                        ctx.R0 = 1;
                        ctx.R10 = ctx.R0;
                        // Walks r8 downward; example: level 10 with a bound of 5 runs r8 = 10, 9,
                        // 8, 7, 6; the pass at 10 only resets the word at offset 24, and the
                        // passes at 9 to 6 each remove the gains of level r8+1 and set the level
                        // byte to r8, leaving it at 6.
                        while (true) {
                            Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            if (Cycles >= NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            // r4 = r8 + 1 is the level whose table entry every lookup in this pass
                            // uses.
                            ctx.R4 = ctx.R8;
                            ctx.R4 = ctx.R4 + 1;
                            ctx.R1 = ctx.R8;
                            tmp = ctx.R1;
                            operand = 99;
                            result = tmp - operand;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.V = (int)((tmp ^ operand) & (tmp ^ result)) < 0;
                            // Above 99 no lookup is made and the word at record offset 24 gets
                            // back its value saved at sp+28.
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                                ctx.R2 = Loads.Word(ctx.R13 + 28, 2601032456);
                                Write32(ctx.R5 + 24, ctx.R2);
                            } else {
                                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R0 = ctx.R13;
                                ctx.R1 = Loads.Word(ctx.R13 + 24, 4028362779);
                                tmp = ctx.R4;
                                operand = 0;
                                result = tmp + operand;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.C = result < tmp;
                                ctx.V = (int)((tmp ^ result) & (operand ^ result)) < 0;
                                ctx.R2 = result;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8072639;
                                Funcs.GetLvlUpEntry(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8072638)) {
                                    return;
                                }
                                Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
                                // Otherwise the word at offset 24 becomes one less than the word
                                // of entry r8+1, just short of it; an entry word of 500 stores
                                // 499.
                                ctx.R0 = Loads.Word(ctx.R13, 1638425000);
                                ctx.R0 = ctx.R0 - 1;
                                Write32(ctx.R5 + 24, ctx.R0);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            // Gains are only taken back when the level saved at sp+32 is above r8,
                            // which never holds on the first pass because r8 starts at that level.
                            ctx.R3 = Loads.Word(ctx.R13 + 32, 3713850716);
                            tmp = ctx.R3;
                            operand = ctx.R8;
                            result = tmp - operand;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.V = (int)((tmp ^ operand) & (tmp ^ result)) < 0;
                            if (ctx.Z || ctx.N != ctx.V) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                // Fetches entry r8+1 into sp; when r8 is above 99 the branch
                                // before it made no lookup, so this call is what fills the buffer
                                // in that case.
                                ctx.R0 = ctx.R13;
                                ctx.R1 = Loads.Word(ctx.R13 + 24, 4028362779);
                                tmp = ctx.R4;
                                operand = 0;
                                result = tmp + operand;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.C = result < tmp;
                                ctx.V = (int)((tmp ^ result) & (operand ^ result)) < 0;
                                ctx.R2 = result;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8072655;
                                Funcs.GetLvlUpEntry(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8072654)) {
                                    return;
                                }
                                Cycles += 4 + CPUTiming.ROMFetch(4, 3, 4, 3, 1);
                                ctx.R0 = ctx.R8;
                                // The level byte drops to r8, one level per pass.
                                Write8(ctx.R5 + 9, (byte)(ctx.R0));
                                // The entry halfword at sp+4 is subtracted from both record
                                // halfwords at offsets 16 and 14, each stored truncated to 16
                                // bits.
                                ctx.R0 = Loads.Halfword(ctx.R5 + 16, 2291239057);
                                ctx.R2 = ctx.R9;
                                ctx.R1 = Loads.Halfword(ctx.R2 + 4, 2183692840);
                                ctx.R0 = ctx.R0 - ctx.R1;
                                Write16(ctx.R5 + 16, (ushort)(ctx.R0));
                                ctx.R0 = Loads.Halfword(ctx.R5 + 14, 440408640);
                                ctx.R1 = Loads.Halfword(ctx.R2 + 4, 2179498472);
                                ctx.R0 = ctx.R0 - ctx.R1;
                                Write16(ctx.R5 + 14, (ushort)(ctx.R0));
                                // Offset 14 is sign-extended and any value of 1 or below,
                                // negatives from the subtraction included, is replaced with 1; 3
                                // minus 5 gives -2 and is stored as 1.
                                ctx.R0 = ctx.R0 << 16;
                                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                                tmp = ctx.R0;
                                operand = 1;
                                result = tmp - operand;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.V = (int)((tmp ^ operand) & (tmp ^ result)) < 0;
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R3 = ctx.R10;
                                    Write16(ctx.R5 + 14, (ushort)(ctx.R3));
                                }
                                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R1 = 16;
                                // The same floor of 1 is applied to the signed halfword at offset
                                // 16.
                                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 3691109377);
                                tmp = ctx.R0;
                                operand = 1;
                                result = tmp - operand;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.V = (int)((tmp ^ operand) & (tmp ^ result)) < 0;
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R2 = ctx.R10;
                                    Write16(ctx.R5 + 16, (ushort)(ctx.R2));
                                }
                                Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                                ctx.R3 = 14;
                                // Offset 14 is then capped by offset 16: when its signed value is
                                // at least that of offset 16 it takes offset 16's value, so 40
                                // against 35 becomes 35, and equal values are rewritten unchanged.
                                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 588260112);
                                ctx.R2 = Loads.Halfword(ctx.R5 + 16, 1592286952);
                                ctx.R3 = 16;
                                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 3674266368);
                                tmp = ctx.R1;
                                operand = ctx.R0;
                                result = tmp - operand;
                                ctx.N = (int)result < 0;
                                ctx.V = (int)((tmp ^ operand) & (tmp ^ result)) < 0;
                                if (ctx.N != ctx.V) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                    Write16(ctx.R5 + 14, (ushort)(ctx.R2));
                                }
                                Cycles += 10 + CPUTiming.ROMFetch(5, 6, 6, 11, 2);
                                // r7 and r6 are fixed addresses eight bytes apart, giving four
                                // consecutive word slots that hold the record bytes at offsets 20
                                // to 23 as full words, so the subtractions can go below zero
                                // before being clamped.
                                ctx.R7 = 33747740;
                                ctx.R4 = Read8(ctx.R5 + 20, 2104065385);
                                Write32(ctx.R7, ctx.R4);
                                ctx.R1 = Read8(ctx.R5 + 21, 1311133222);
                                Write32(ctx.R7 + 4, ctx.R1);
                                ctx.R6 = 33747748;
                                ctx.R2 = Read8(ctx.R5 + 22, 2112388584);
                                Write32(ctx.R6, ctx.R2);
                                ctx.R0 = Read8(ctx.R5 + 23, 1179338315);
                                ctx.R12 = ctx.R0;
                                ctx.R3 = ctx.R9;
                                ctx.R0 = Read8(ctx.R3 + 6, 1614569532);
                                // Each of the four values has the matching entry byte at sp+6 to
                                // sp+9 subtracted as a 32-bit value and the result stored in its
                                // slot.
                                ctx.R4 = ctx.R4 - ctx.R0;
                                Write32(ctx.R7, ctx.R4);
                                ctx.R0 = Read8(ctx.R3 + 7, 1618567289);
                                ctx.R1 = ctx.R1 - ctx.R0;
                                Write32(ctx.R7 + 4, ctx.R1);
                                ctx.R0 = Read8(ctx.R3 + 8, 1613914162);
                                ctx.R2 = ctx.R2 - ctx.R0;
                                Write32(ctx.R6, ctx.R2);
                                ctx.R0 = Read8(ctx.R3 + 9, 436935179);
                                ctx.R1 = ctx.R12;
                                ctx.R3 = ctx.R1 - ctx.R0;
                                Write32(ctx.R6 + 4, ctx.R3);
                                // Each of the four words is floored at 1 with a signed compare;
                                // this first test uses r4 directly, while the other three reload
                                // their word from memory.
                                tmp = ctx.R4;
                                operand = 1;
                                result = tmp - operand;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.V = (int)((tmp ^ operand) & (tmp ^ result)) < 0;
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R2 = ctx.R10;
                                    Write32(ctx.R7, ctx.R2);
                                }
                                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R0 = Loads.Word(ctx.R7 + 4, 3691109377);
                                tmp = ctx.R0;
                                operand = 1;
                                result = tmp - operand;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.V = (int)((tmp ^ operand) & (tmp ^ result)) < 0;
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R3 = ctx.R10;
                                    Write32(ctx.R7 + 4, ctx.R3);
                                }
                                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R0 = Loads.Word(ctx.R6, 3691109377);
                                tmp = ctx.R0;
                                operand = 1;
                                result = tmp - operand;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.V = (int)((tmp ^ operand) & (tmp ^ result)) < 0;
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R0 = ctx.R10;
                                    Write32(ctx.R6, ctx.R0);
                                }
                                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R0 = Loads.Word(ctx.R6 + 4, 3691109377);
                                tmp = ctx.R0;
                                operand = 1;
                                result = tmp - operand;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.C = tmp >= operand;
                                ctx.V = (int)((tmp ^ operand) & (tmp ^ result)) < 0;
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R1 = ctx.R10;
                                    Write32(ctx.R6 + 4, ctx.R1);
                                }
                                // ldr r0, [sp, #0x10]
                                // bl LoadIQSkills
                                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                                // LoadIQSkills and then sub_8079764 are each passed the entity
                                // pointer from sp+16, with the four clamped words still in their
                                // fixed slots.
                                ctx.R0 = Loads.Word(ctx.R13 + 16, 4179097879);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x80726EF;
                                Funcs.LoadIQSkills(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80726EE)) {
                                    return;
                                }
                                // ldr r0, [sp, #0x10]
                                // bl sub_8079764
                                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                                ctx.R0 = Loads.Word(ctx.R13 + 16, 4164483128);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x80726F5;
                                Funcs.sub_8079764(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80726F4)) {
                                    return;
                                }
                                Cycles += 4 + CPUTiming.ROMFetch(0, 0, 0, 7, 1);
                                // The four words are read back from the slots only after those
                                // calls and stored into offsets 20 to 23 as their low bytes.
                                ctx.R0 = Loads.Word(ctx.R7, 1752721528);
                                Write8(ctx.R5 + 20, (byte)(ctx.R0));
                                ctx.R0 = Loads.Word(ctx.R7 + 4, 1748002864);
                                Write8(ctx.R5 + 21, (byte)(ctx.R0));
                                ctx.R0 = Loads.Word(ctx.R6, 1752197232);
                                Write8(ctx.R5 + 22, (byte)(ctx.R0));
                                ctx.R0 = Loads.Word(ctx.R6 + 4, 570499585);
                                Write8(ctx.R5 + 23, (byte)(ctx.R0));
                            }
                            // r8 is decremented by adding -1, and the loop ends once it is at or
                            // below the bound at sp+20 under a signed compare.
                            Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            ctx.R2 = 1;
                            ctx.R2 = 0 - ctx.R2;
                            ctx.R8 = ctx.R8 + ctx.R2;
                            ctx.R3 = Loads.Word(ctx.R13 + 20, 3700022409);
                            tmp = ctx.R8;
                            operand = ctx.R3;
                            result = tmp - operand;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.V = (int)((tmp ^ operand) & (tmp ^ result)) < 0;
                            if (ctx.Z || ctx.N != ctx.V) {
                                break;
                            }
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    // SetMessageArgument_2 gets a fixed address in r0, the record pointer in r1
                    // and 0 in r2; the flags follow a mov of r5 and a movs of 0, so C, V and N end
                    // false and Z true.
                    ctx.R0 = 33742744;
                    tmp = ctx.R5;
                    operand = 0;
                    result = tmp + operand;
                    ctx.C = result < tmp;
                    ctx.V = (int)((tmp ^ result) & (operand ^ result)) < 0;
                    ctx.R1 = result;
                    result = 0;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R2 = result;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x807271B;
                    Funcs.SetMessageArgument_2(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807271A)) {
                        return;
                    }
                    Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    // The current level byte is compared with its value saved at sp+32 to choose
                    // the outcome.
                    ctx.R1 = Read8(ctx.R5 + 9, 1115767425);
                    ctx.R0 = Loads.Word(ctx.R13 + 32, 3507540240);
                    tmp = ctx.R1;
                    operand = ctx.R0;
                    result = tmp - operand;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = tmp >= operand;
                    ctx.V = (int)((tmp ^ operand) & (tmp ^ result)) < 0;
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        levelChanged = true;
                    } else {
                        Cycles += 4 + CPUTiming.ROMFetch(1, 1, 2, 3, 1);
                        // Unchanged level: a word loaded from a fixed address goes in r2, with the
                        // saved r0 and r1 arguments, to TryDisplayDungeonLoggableMessage3_Async,
                        // and the routine then returns 0.
                        ctx.R0 = 135241452;
                        ctx.R2 = Loads.Word(ctx.R0, 2567215364);
                        ctx.R0 = Loads.Word(ctx.R13 + 12, 4158650335);
                        ctx.R1 = Loads.Word(ctx.R13 + 16, 4259577315);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807272F;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807272E)) {
                            return;
                        }
                    }
                } else {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Reached on an invalid entity, an excluded byte or an unchanged level (all returning
            // 0), or on a changed level (returning 1).
            if (!levelChanged) {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                result = 0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 2 + CPUTiming.ROMFetch(2, 1, 3, 1, 2);
                // The new level byte, still in r1 from the compare, is stored at a fixed address.
                ctx.R0 = 33742384;
                Write32(ctx.R0, ctx.R1);
                // r1 = 211 << 1 = 422 is passed with the entity pointer from sp+16 to sub_80421C0.
                ctx.R1 = 211;
                result = ctx.R1 << 1;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = (ctx.R1 & 0x80000000) != 0;
                ctx.R1 = result;
                ctx.R0 = Loads.Word(ctx.R13 + 16, 4248304951);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8072753;
                Funcs.sub_80421C0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8072752)) {
                    return;
                }
                Cycles += 4 + CPUTiming.ROMFetch(1, 1, 2, 3, 1);
                // A word from a different fixed address than in the unchanged case is passed to
                // the same message call with the saved arguments.
                ctx.R0 = 135241416;
                ctx.R2 = Loads.Word(ctx.R0, 2567215364);
                ctx.R0 = Loads.Word(ctx.R13 + 12, 4158650335);
                ctx.R1 = Loads.Word(ctx.R13 + 16, 4258004427);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807275F;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807275E)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // r0 = 1 reports to the caller that the level byte changed.
                result = 1;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
            }
            // add sp, #0x24
            Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Releases the 36-byte frame; it must match the sub at entry so the pops find the
            // saved registers.
            ctx.R13 = ctx.R13 + 36;
            // pop {r3, r4, r5}
            tmp = ctx.R13;
            // r8 to r10 come back through r3 to r5, the reverse of how they were saved.
            ctx.R3 = Read32(tmp, 1184974497);
            ctx.R4 = Read32(tmp + 4, 1184974497);
            ctx.R5 = Read32(tmp + 8, 1184974497);
            Cycles -= CPUTiming.SequentialSaving(tmp, 3);
            ctx.R13 = tmp + 12;
            // mov r8, r3
            // mov r9, r4
            // mov r10, r5
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            // pop {r4, r5, r6, r7}
            tmp = ctx.R13;
            // Restores r4 to r7 from the first push.
            ctx.R4 = Read32(tmp, 1191724808);
            ctx.R5 = Read32(tmp + 4, 1191724808);
            ctx.R6 = Read32(tmp + 8, 1191724808);
            ctx.R7 = Read32(tmp + 12, 1191724808);
            Cycles -= CPUTiming.SequentialSaving(tmp, 4);
            ctx.R13 = tmp + 16;
            // pop {r1}
            // bx r1
            tmp = ctx.R13;
            // The saved lr is popped into r1 and used as the return target.
            ctx.R1 = Read32(tmp, 3727744560);
            ctx.R13 = tmp + 4;
            rm = ctx.R1;
            // JumpCycles charges the branch from the target address and its Thumb bit.
            Cycles += CPUTiming.JumpCycles(rm, (rm & 1) != 0);
            // A popped address equal to the caller's return address is a plain return; a target
            // inside this routine's own address range raises a jump error, and any other target
            // goes through IndirectJump.
            if ((rm & 0xFFFFFFFE) != returnAddress) {
                if ((rm & 0xFFFFFFFE) - 0x80725A6 < 466) throw Recomp.JumpError("sub_80725A4", 0x807276E, rm);
                Recomp.IndirectJump(ctx, rm);
            }
        }
    }
}
