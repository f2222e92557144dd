/*
 * Works on guest state held in a RecompContext: the registers, flags and stack live in ctx, and
 * memory is reached through the Read32/Write32/Word helpers. The call chain runs sub_800EEC8 →
 * sub_800EE5C → sub_800EDF0 → sub_800EDB0. sub_800EEC8 turns a 16-bit id into a signed value and
 * hands it on. sub_800EE5C opens a handle, classifies it, and may build a 36-byte record for it.
 * sub_800EDF0 builds that record on the stack, and sub_800EDB0 copies it into the first free of
 * two slots in a table reached through a pointer at 0x0203B0D0. Every routine adds its cost to the
 * shared Cycles counter and calls Recomp.HandleEvents once Cycles reaches NextEvent. Each one also
 * returns by popping a saved address and comparing it with the caller's R14.
 */
using System;
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes the address of a 36-byte record in R0 and copies it into the first table slot
        /// whose first word is zero. It returns 1 in R0 when it copies, and 0 when both slots are
        /// taken. R4 and R5 are preserved.
        /// </summary>
        public static void sub_800EDB0(RecompContext ctx) {
            // The caller's R14 with the Thumb bit cleared. It is compared with the popped return
            // address at the end, so an ordinary return simply falls out of this C# method.
            var returnAddress = ctx.R14 & ~1u;
            // Charges the entry cost first, so pending scheduler events run before any guest
            // memory is touched.
            Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 0, 1);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var _stackPtr = ctx.R13;
            // Pushes R4, R5 and LR into the 12 bytes below SP, with R4 at the lowest address. The
            // epilogue pops them back in the same order.
            var _base = _stackPtr - 0xc;
            Write32(_base + 0x0, ctx.R4);
            Write32(_base + 0x4, ctx.R5);
            Write32(_base + 0x8, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(_base, 3);
            ctx.R13 -= 0xc;
            // R4 keeps the record address, because R0 is reused as a scratch pointer inside the
            // loop.
            ctx.R4 = ctx.R0;
            ctx.R3 = 0x0U;
            // R5 holds the address of the table pointer, which is loaded fresh on every pass at
            // the top of the loop.
            ctx.R5 = 0x0203B0D0U;
            // R2 is the byte offset of the current slot and R3 its index. Both start at slot 0.
            ctx.R2 = 0x0U;
            var found = false;
            while (true)
            {
                Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Loads the table pointer. Slots start 4 bytes into the table, and a zero first
                // word marks a slot as free.
                ctx.R1 = Word(ctx.R5, 0x18801880U);
                ctx.R0 = ctx.R1 + 0x4;
                ctx.R0 += ctx.R2;
                ctx.R0 = Word(ctx.R0, 0xD10CD10CU);
                ctx.Z = (ctx.R0 == 0x0);
                if (ctx.Z) {
                    Cycles += 3 + CPUTiming.ROMFetch(4, 0, 1, 5, 1);
                    // R1 becomes the destination, table + 4 + offset, which is the same word that
                    // was just tested.
                    ctx.R1 = ctx.R1 + ctx.R2;
                    ctx.R1 = ctx.R1 + 0x4;
                    // Adding zero is a move that also sets flags, so C and V always come out false
                    // here.
                    var temp1 = ctx.R4;
                    var temp2 = 0x0U;
                    var temp3 = temp1 + temp2;
                    ctx.C = temp3 < temp1;
                    ctx.V = (int)((temp1 ^ temp3) & (temp2 ^ temp3)) < 0;
                    ctx.R0 = temp3;
                    // Three rounds, each loading three words and storing three words, copy 9 words
                    // or 36 bytes. This matches the 0x24 slot stride. R0 and R1 each advance by 12
                    // per round.
                    var _base_1 = ctx.R0;
                    var _addr = _base_1;
                    ctx.R2 = Read32(_addr + 0x0, 0xC81CC81CU);
                    ctx.R3 = Read32(_addr + 0x4, 0xC81CC81CU);
                    ctx.R4 = Read32(_addr + 0x8, 0xC81CC81CU);
                    Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                    ctx.R0 = _base_1 + 0xc;
                    var _base_2 = ctx.R1;
                    var _addr_1 = _base_2;
                    Write32(_addr_1 + 0x0, ctx.R2);
                    Write32(_addr_1 + 0x4, ctx.R3);
                    Write32(_addr_1 + 0x8, ctx.R4);
                    Cycles -= CPUTiming.SequentialSaving(_addr_1, 3);
                    ctx.R1 = _base_2 + 0xc;
                    var _base_3 = ctx.R0;
                    var _addr_2 = _base_3;
                    ctx.R2 = Read32(_addr_2 + 0x0, 0xC81CC81CU);
                    ctx.R3 = Read32(_addr_2 + 0x4, 0xC81CC81CU);
                    ctx.R4 = Read32(_addr_2 + 0x8, 0xC81CC81CU);
                    Cycles -= CPUTiming.SequentialSaving(_addr_2, 3);
                    ctx.R0 = _base_3 + 0xc;
                    var _base_4 = ctx.R1;
                    var _addr_3 = _base_4;
                    Write32(_addr_3 + 0x0, ctx.R2);
                    Write32(_addr_3 + 0x4, ctx.R3);
                    Write32(_addr_3 + 0x8, ctx.R4);
                    Cycles -= CPUTiming.SequentialSaving(_addr_3, 3);
                    ctx.R1 = _base_4 + 0xc;
                    var _base_5 = ctx.R0;
                    var _addr_4 = _base_5;
                    ctx.R2 = Read32(_addr_4 + 0x0, 0x20012001U);
                    ctx.R3 = Read32(_addr_4 + 0x4, 0x20012001U);
                    ctx.R4 = Read32(_addr_4 + 0x8, 0x20012001U);
                    Cycles -= CPUTiming.SequentialSaving(_addr_4, 3);
                    ctx.R0 = _base_5 + 0xc;
                    var _base_6 = ctx.R1;
                    var _addr_5 = _base_6;
                    Write32(_addr_5 + 0x0, ctx.R2);
                    Write32(_addr_5 + 0x4, ctx.R3);
                    Write32(_addr_5 + 0x8, ctx.R4);
                    Cycles -= CPUTiming.SequentialSaving(_addr_5, 3);
                    ctx.R1 = _base_6 + 0xc;
                    // Returns 1 to mean the record was stored.
                    var temp7 = 0x1U;
                    ctx.N = (temp7 & 0x80000000) != 0;
                    ctx.Z = (temp7 == 0x0);
                    ctx.R0 = temp7;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // found stops the zero result below from overwriting the 1.
                    found = true;
                    break;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Moves to the next slot, 36 bytes further on.
                ctx.R2 = ctx.R2 + 0x24;
                ctx.R3 = ctx.R3 + 0x1;
                var temp4 = ctx.R3;
                var temp5 = 0x1U;
                var temp6 = temp4 - temp5;
                ctx.N = (temp6 & 0x80000000) != 0;
                ctx.Z = (temp6 == 0x0);
                ctx.C = temp4 >= temp5;
                ctx.V = (int)((temp4 ^ temp5) & (temp4 ^ temp6)) < 0;
                // Leaves the loop when R3 is greater than 1, as a signed compare. After slot 0, R3
                // is 1 and 1 − 1 sets Z, so the loop goes on. After slot 1, R3 is 2 and 2 − 1 = 1,
                // so it exits. Only offsets 0 and 0x24 are ever checked.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Both slots were occupied, so R0 = 0 and memory is left unchanged.
            if (!found) {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                var temp8 = 0x0U;
                ctx.N = (temp8 & 0x80000000) != 0;
                ctx.Z = (temp8 == 0x0);
                ctx.R0 = temp8;
            }
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Restores R4 and R5, then pops the saved LR into R1. SP ends at its value on entry.
            var _stackPtr_1 = ctx.R13;
            var _base_7 = _stackPtr_1;
            ctx.R4 = Read32(_base_7 + 0x0, 0x47084708U);
            ctx.R5 = Read32(_base_7 + 0x4, 0x47084708U);
            Cycles -= CPUTiming.SequentialSaving(_base_7, 2);
            ctx.R13 += 0x8;
            ctx.R1 = Read32(ctx.R13, 0xB510B510U);
            ctx.R13 += 0x4;
            Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            var _pointer = ctx.R1 & ~1u;
            if (_pointer != returnAddress) {
                // The subtraction is unsigned, so only targets from 0x800EDB2 up to 0x800EDEF fall
                // below 0x3e, and these throw. Lower targets wrap to huge values and, like higher
                // ones, go to IndirectJump.
                if (_pointer - 0x800EDB2 < 0x3e) {
                    throw Recomp.JumpError("sub_800EDB0", 0x800EDEEu, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
        /// <summary>
        /// Builds a 36-byte record on the stack from a mode in R0 and a pointer in R1, then passes
        /// the record to sub_800EDB0 to be stored in a table slot.
        /// </summary>
        public static void sub_800EDF0(RecompContext ctx) {
            var returnAddress = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var _stackPtr = ctx.R13;
            // Pushes R4 and LR, then reserves 0x24 bytes for the record. Its address is the new
            // SP.
            var _base = _stackPtr - 0x8;
            Write32(_base + 0x0, ctx.R4);
            Write32(_base + 0x4, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(_base, 2);
            ctx.R13 -= 0x8;
            ctx.R13 -= 0x24;
            // R4 keeps the second argument. It is stored at record +4, and the word at its +4 is
            // copied to record +8.
            ctx.R4 = ctx.R1;
            var temp2 = ctx.R0;
            ctx.Z = (temp2 == 0x0);
            var skipStore = false;
            // Mode 0 record.
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(3, 5, 5, 0, 0);
                // Offset 0 gets the kind, 3 here and 4 in mode 1. Because it is nonzero,
                // sub_800EDB0 will later see the slot holding it as occupied.
                ctx.R0 = 0x3;
                Write32(ctx.R13, ctx.R0);
                ctx.R0 = 0xe;
                Write32(ctx.R13 + 0xc, ctx.R0);
                ctx.R1 = 0x1;
                var temp5 = ctx.R1;
                var temp6 = 0x0U;
                // 0 − 1 gives 0xFFFFFFFF at +0x10. R1 keeps this value, so the shared store below
                // also writes it to +0x14.
                var temp7 = temp6 - temp5;
                ctx.V = (int)((temp6 ^ temp5) & (temp6 ^ temp7)) < 0;
                ctx.R1 = temp7;
                Write32(ctx.R13 + 0x10, ctx.R1);
                ctx.R0 = 0xdc;
                ctx.C = (ctx.R0 & 0x40000000) != 0;
                // 0xdc << 2 = 0x370 is written to +0x18. C takes bit 30 of 0xdc, which is 0.
                ctx.R0 <<= 2;
                Write32(ctx.R13 + 0x18, ctx.R0);
                ctx.R0 = 0x1f;
                Write32(ctx.R13 + 0x1c, ctx.R0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var temp1 = ctx.R0;
                var temp3 = 0x1U;
                // Compares R0 with 1. Any value other than 0 or 1 takes the final else branch.
                var temp4 = temp1 - temp3;
                ctx.Z = (temp4 == 0x0);
                ctx.C = temp1 >= temp3;
                ctx.V = (int)((temp1 ^ temp3) & (temp1 ^ temp4)) < 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(3, 4, 5, 1, 0);
                    ctx.R0 = 0x4;
                    Write32(ctx.R13, ctx.R0);
                    ctx.R0 = 0xe;
                    Write32(ctx.R13 + 0xc, ctx.R0);
                    ctx.R0 = 0xf0;
                    // 0xf0 << 4 = 0xf00 goes to +0x10.
                    ctx.R0 <<= 4;
                    Write32(ctx.R13 + 0x10, ctx.R0);
                    ctx.R0 = 0x1;
                    var temp8 = ctx.R0;
                    var temp9 = 0x0U;
                    var temp10 = temp9 - temp8;
                    ctx.N = (temp10 & 0x80000000) != 0;
                    ctx.Z = (temp10 == 0x0);
                    ctx.C = temp9 >= temp8;
                    ctx.V = (int)((temp9 ^ temp8) & (temp9 ^ temp10)) < 0;
                    // The same −1 fills both +0x18 and +0x1c.
                    ctx.R0 = temp10;
                    Write32(ctx.R13 + 0x18, ctx.R0);
                    Write32(ctx.R13 + 0x1c, ctx.R0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800EE35;
                    // R0 returns GetMainLoopsUnk's result, which the steps below reduce to a value
                    // for +0x14.
                    Funcs.GetMainLoopsUnk(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800EE34)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R2 = 0x2;
                    // Makes R1 = 0 when the result was 2, and 2 otherwise. R0 ^ 2 is zero only for
                    // 2. For any nonzero x, either x or −x has the sign bit set, so (−x | x) >>
                    // 31, an arithmetic shift, gives all ones. Masking that with 2 leaves 2.
                    // Worked example: a result of 5 gives 7, which gives 0xFFFFFFFF, which gives
                    // 2. A result of 2 gives 0 all the way through.
                    ctx.R0 = ctx.R0 ^ ctx.R2;
                    var temp11 = ctx.R0;
                    var temp12 = 0x0U;
                    var temp13 = temp12 - temp11;
                    ctx.V = (int)((temp12 ^ temp11) & (temp12 ^ temp13)) < 0;
                    ctx.R1 = temp13;
                    ctx.R1 = ctx.R1 | ctx.R0;
                    var temp14 = ctx.R1;
                    var temp15 = (uint)((int)ctx.R1 >> 31);
                    ctx.C = (temp14 & 0x40000000) != 0;
                    ctx.R1 = temp15;
                    ctx.R1 = ctx.R1 & ctx.R2;
                } else {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // On this path none of +0x0, +0x4, or +0xc through +0x1c are written. Only
                    // +0x8 and +0x20 get filled below.
                    skipStore = true;
                }
            }
            if (!skipStore) {
                Cycles += CPUTiming.ROMFetch(0, 1, 0, 1, 0);
                // +0x14 gets −1 in mode 0, and 0 or 2 in mode 1.
                Write32(ctx.R13 + 0x14, ctx.R1);
                Write32(ctx.R13 + 0x4, ctx.R4);
            }
            Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 1, 1);
            // Copies the word at the second argument's +4 into the record, then clears +0x20.
            ctx.R0 = Word(ctx.R4 + 0x4, 0x20002000U);
            Write32(ctx.R13 + 0x8, ctx.R0);
            var temp4_1 = 0x0U;
            ctx.N = (temp4_1 & 0x80000000) != 0;
            ctx.Z = (temp4_1 == 0x0);
            ctx.R0 = temp4_1;
            Write32(ctx.R13 + 0x20, ctx.R0);
            // Passes the record's stack address as sub_800EDB0's source.
            ctx.R0 = ctx.R13;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800EE53;
            Funcs.sub_800EDB0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800EE52)) {
                return;
            }
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Releases the record, pops R4, and then pops the return address into R0. So
            // sub_800EDB0's 1/0 result does not reach this routine's caller.
            ctx.R13 += 0x24;
            var _stackPtr_1 = ctx.R13;
            var _base_1 = _stackPtr_1;
            ctx.R4 = Read32(_base_1 + 0x0, 0x47004700U);
            ctx.R13 += 0x4;
            var _stackPtr_2 = ctx.R13;
            var _base_2 = _stackPtr_2;
            ctx.R0 = Read32(_base_2 + 0x0, 0x0U);
            ctx.R13 += 0x4;
            Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            var _pointer = ctx.R0 & ~1u;
            if (_pointer != returnAddress) {
                // Return targets from 0x800EDF2 to 0x800EE59 throw. Any other mismatch is
                // dispatched by IndirectJump.
                if (_pointer - 0x800EDF2 < 0x68) {
                    throw Recomp.JumpError("sub_800EDF0", 0x800EE58u, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        /// <summary>
        /// Uses R0 as a gate. It gets a descriptor from sub_800ECA4, opens a handle from that
        /// descriptor's first two words, and then, depending on sub_800F0F4's result, closes the
        /// handle or records it through sub_800EDF0. Finally it calls sub_800F15C.
        /// </summary>
        public static void sub_800EE5C(RecompContext ctx) {
            var returnAddress = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var _stackPtr = ctx.R13;
            // Pushes R4, R5, R6 and LR.
            var _base = _stackPtr - 0x10;
            Write32(_base + 0x0, ctx.R4);
            Write32(_base + 0x4, ctx.R5);
            Write32(_base + 0x8, ctx.R6);
            Write32(_base + 0xc, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(_base, 4);
            ctx.R13 -= 0x10;
            // Flagged move of the argument into R4. These flags are recomputed after the call
            // below, before they are tested.
            var temp1 = ctx.R0;
            var temp2 = 0x0U;
            var temp3 = temp1 + temp2;
            ctx.N = (temp3 & 0x80000000) != 0;
            ctx.Z = (temp3 == 0x0);
            ctx.C = temp3 < temp1;
            ctx.V = (int)((temp1 ^ temp3) & (temp2 ^ temp3)) < 0;
            ctx.R4 = temp3;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800EE65;
            // R6 takes the pointer returned by sub_800ECA4. Its words at +0 and +4 drive
            // everything that follows.
            Funcs.sub_800ECA4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800EE64)) {
                return;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R6 = ctx.R0;
            var temp1_1 = ctx.R4;
            var temp2_2 = 0x0U;
            var temp3_1 = temp1_1 - temp2_2;
            ctx.N = (temp3_1 & 0x80000000) != 0;
            ctx.Z = (temp3_1 == 0x0);
            ctx.C = temp1_1 >= temp2_2;
            ctx.V = (int)((temp1_1 ^ temp2_2) & (temp1_1 ^ temp3_1)) < 0;
            // A single-pass do/while, so that each break jumps to the shared epilogue.
            do
            {
                // Z comes from testing R4, so a zero argument skips straight to the epilogue.
                if (!ctx.Z) {
                    Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R2 = Word(ctx.R6, 0x28012801U);
                    ctx.R0 = ctx.R2 - 0x1;
                    var temp1_2 = ctx.R0;
                    var temp2_3 = 0x1U;
                    var temp3_2 = temp1_2 - temp2_3;
                    ctx.N = (temp3_2 & 0x80000000) != 0;
                    ctx.Z = (temp3_2 == 0x0);
                    ctx.C = temp1_2 >= temp2_3;
                    ctx.V = (int)((temp1_2 ^ temp2_3) & (temp1_2 ^ temp3_2)) < 0;
                    // The test is unsigned (R2 − 1) > 1, so a first word of 1 or 2 skips all the
                    // work. A value of 0 wraps to 0xFFFFFFFF and proceeds. A value of 3 gives 2,
                    // which also proceeds.
                    if (ctx.C && !ctx.Z) {
                        Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R1 = Word(ctx.R6 + 0x4, 0xF000F000U);
                        var temp1_3 = ctx.R2;
                        var temp2_4 = 0x0U;
                        var temp3_3 = temp1_3 + temp2_4;
                        ctx.N = (temp3_3 & 0x80000000) != 0;
                        ctx.Z = (temp3_3 == 0x0);
                        ctx.C = temp3_3 < temp1_3;
                        ctx.V = (int)((temp1_3 ^ temp3_3) & (temp2_4 ^ temp3_3)) < 0;
                        ctx.R0 = temp3_3;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x800EE7B;
                        // Called with R0 = first word and R1 = second word. Its result is kept in
                        // R5, and zero ends the work without further calls.
                        Funcs.OpenEffectFile(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800EE7A)) {
                            return;
                        }
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R5 = ctx.R0;
                        var temp1_4 = ctx.R5;
                        var temp2_5 = 0x0U;
                        var temp3_4 = temp1_4 - temp2_5;
                        ctx.N = (temp3_4 & 0x80000000) != 0;
                        ctx.Z = (temp3_4 == 0x0);
                        ctx.C = temp1_4 >= temp2_5;
                        ctx.V = (int)((temp1_4 ^ temp2_5) & (temp1_4 ^ temp3_4)) < 0;
                        if (!ctx.Z) {
                            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                            ctx.R0 = Word(ctx.R6, 0xF000F000U);
                            ctx.R1 = Word(ctx.R6 + 0x4, 0xF936F936U);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x800EE89;
                            // Gets a status into R4 from the same two words.
                            Funcs.sub_800F0F4(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800EE88)) {
                                return;
                            }
                            Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            ctx.R4 = ctx.R0;
                            ctx.R0 = 0x1;
                            // −1 is formed as 0 − 1 and compared by subtraction, so that only Z
                            // matters.
                            ctx.R0 = 0x0U - ctx.R0;
                            var temp4 = ctx.R4 - ctx.R0;
                            ctx.Z = (temp4 == 0x0);
                            if (ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                var temp1_5 = ctx.R5;
                                var temp2_6 = 0x0U;
                                var temp3_5 = temp1_5 + temp2_6;
                                ctx.N = (temp3_5 & 0x80000000) != 0;
                                ctx.Z = (temp3_5 == 0x0);
                                ctx.C = temp3_5 < temp1_5;
                                ctx.V = (int)((temp1_5 ^ temp3_5) & (temp2_6 ^ temp3_5)) < 0;
                                ctx.R0 = temp3_5;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x800EE99;
                                // For a status of −1, the handle is closed and the routine returns
                                // without calling sub_800F15C.
                                Funcs.CloseEffectFile(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800EE98)) {
                                    return;
                                }
                                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = 0x2;
                            // −2 is the second special status.
                            ctx.R0 = 0x0U - ctx.R0;
                            var temp4_1 = ctx.R4 - ctx.R0;
                            ctx.Z = (temp4_1 == 0x0);
                            if (!ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = ctx.R4;
                                ctx.R1 = ctx.R5;
                                var temp1_6 = ctx.R6;
                                var temp2_7 = 0x0U;
                                var temp3_6 = temp1_6 + temp2_7;
                                ctx.N = (temp3_6 & 0x80000000) != 0;
                                ctx.Z = (temp3_6 == 0x0);
                                ctx.C = temp3_6 < temp1_6;
                                ctx.V = (int)((temp1_6 ^ temp3_6) & (temp2_7 ^ temp3_6)) < 0;
                                ctx.R2 = temp3_6;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x800EEAD;
                                // Called with R0 = status, R1 = handle and R2 = descriptor.
                                Funcs.sub_800F13C(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800EEAC)) {
                                    return;
                                }
                                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R4;
                                var temp1_7 = ctx.R5;
                                var temp2_8 = 0x0U;
                                var temp3_7 = temp1_7 + temp2_8;
                                ctx.N = (temp3_7 & 0x80000000) != 0;
                                ctx.Z = (temp3_7 == 0x0);
                                ctx.C = temp3_7 < temp1_7;
                                ctx.V = (int)((temp1_7 ^ temp3_7) & (temp2_8 ^ temp3_7)) < 0;
                                ctx.R1 = temp3_7;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x800EEB5;
                                // Passes the status as sub_800EDF0's mode and the handle as its
                                // pointer. Only statuses 0 and 1 give a fully filled record.
                                Funcs.sub_800EDF0(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800EEB4)) {
                                    return;
                                }
                                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                var temp1_8 = ctx.R5;
                                var temp2_9 = 0x0U;
                                var temp3_8 = temp1_8 + temp2_9;
                                ctx.N = (temp3_8 & 0x80000000) != 0;
                                ctx.Z = (temp3_8 == 0x0);
                                ctx.C = temp3_8 < temp1_8;
                                ctx.V = (int)((temp1_8 ^ temp3_8) & (temp2_9 ^ temp3_8)) < 0;
                                ctx.R0 = temp3_8;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x800EEBD;
                                // For a status of −2, the handle is only closed.
                                Funcs.CloseEffectFile(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800EEBC)) {
                                    return;
                                }
                            }
                            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                            // Both paths that did not return −1 finish by passing the descriptor's
                            // second word to sub_800F15C.
                            ctx.R0 = Word(ctx.R6 + 0x4, 0xF94DF94DU);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x800EEC3;
                            Funcs.sub_800F15C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800EEC2)) {
                                return;
                            }
                        } else {
                            // Each failed test only charges branch cycles and falls through to the
                            // epilogue.
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                } else {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } while (false);
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var _stackPtr_1 = ctx.R13;
            var _base_1 = _stackPtr_1;
            // Restores R4 through R6, then pops the return address into R0.
            ctx.R4 = Read32(_base_1 + 0x0, 0x47004700U);
            ctx.R5 = Read32(_base_1 + 0x4, 0x47004700U);
            ctx.R6 = Read32(_base_1 + 0x8, 0x47004700U);
            Cycles -= CPUTiming.SequentialSaving(_base_1, 3);
            ctx.R13 += 0xc;
            var _stackPtr_2 = ctx.R13;
            var _base_2 = _stackPtr_2;
            ctx.R0 = Read32(_base_2, 0xB500B500U);
            ctx.R13 += 0x4;
            Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            var _pointer = ctx.R0 & ~1u;
            if (_pointer != returnAddress) {
                // Targets from 0x800EE1E to 0x800EE87 throw a JumpError. Any other mismatch goes
                // to IndirectJump.
                if (_pointer - 0x800EE1E < 0x6a) {
                    throw Recomp.JumpError("sub_800EE5C", 0x800EEC6u, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        /// <summary>
        /// Turns the low halfword of R0 into an address through sub_800ECB8, reads a signed
        /// halfword there, and passes that value to sub_800EE5C.
        /// </summary>
        public static void sub_800EEC8(RecompContext ctx) {
            var returnAddress = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var _stackPtr = ctx.R13;
            // Only LR is saved, since no callee-saved registers are used.
            var _base = _stackPtr - 0x4;
            Write32(_base + 0x0, ctx.R14);
            ctx.R13 -= 0x4;
            // Shifting left 16 and then right 16 zero-extends the low halfword, so 0x12345 becomes
            // 0x2345. C takes bit 15 of the shifted value, which is always 0.
            ctx.R0 <<= 16;
            var temp1 = ctx.R0 >> 16;
            ctx.N = (temp1 & 0x80000000) != 0;
            ctx.Z = (temp1 == 0x0);
            ctx.C = (ctx.R0 & 0x8000) != 0;
            ctx.R0 = temp1;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800EED3;
            // R0 returns an address, which is used directly for the load below.
            Funcs.sub_800ECB8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800EED2)) {
                return;
            }
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            // R1 becomes 0 through a flagged add, so the load reads at R0 itself.
            var temp1_1 = 0x0U;
            var temp2_1 = 0x0U;
            var temp3_1 = temp1_1 + temp2_1;
            ctx.N = (temp3_1 & 0x80000000) != 0;
            ctx.Z = (temp3_1 == 0x0);
            ctx.R1 = temp3_1;
            // The halfword is sign-extended, so 0xFFFE becomes 0xFFFFFFFE (−2). A zero halfword
            // makes sub_800EE5C skip everything after sub_800ECA4.
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0xFFC1FFC1U);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800EEDB;
            Funcs.sub_800EE5C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800EEDA)) {
                return;
            }
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var _stackPtr_1 = ctx.R13;
            var _base_1 = _stackPtr_1;
            // Pops the saved LR into R0 to compare it with the caller's address.
            ctx.R0 = Read32(_base_1, 0x0U);
            ctx.R13 += 0x4;
            Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            var _pointer = ctx.R0 & ~1u;
            if (_pointer != returnAddress) {
                // Targets from 0x800EECA to 0x800EEDD throw a JumpError. Any other mismatch goes
                // to IndirectJump.
                if (_pointer - 0x800EECA < 0x14) {
                    throw Recomp.JumpError("sub_800EEC8", 0x800EEDCu, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
