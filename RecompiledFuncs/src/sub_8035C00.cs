/*
 * Routines that work on a shared register context (R0 to R14 and the N, Z, C and V flags). Each
 * one adds fetch costs to Cycles and calls HandleEvents once Cycles reaches NextEvent, then reads
 * and writes memory through Loads, Read32 and Write8/16/32. Several load a pointer from the fixed
 * address 33796936 and touch a field at offset 44, 45, 46, 56 or 60 of the block it points to. The
 * longer routines save registers on the R13 stack, address 24-byte rows and 80-byte entries by
 * index, and make nested calls. After each nested call a set IsUnwinding stops the routine unless
 * TryResumeAt accepts the resume address. Every routine ends by jumping to a return value, with
 * IndirectJump used when that value differs from the entry R14.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Treats R0 as an address and loads the word it points to. That word is stored at
            /// offset 44 of the block whose pointer is held at 33796936. R1 keeps the block pointer
            /// afterwards.
            /// </summary>
            public static void sub_8035C00(RecompContext ctx) { // 0x8035C00
                // Bit 0 is cleared so a link value with or without its low bit compares equal as
                // an address; the bit itself goes to JumpCycles separately when the routine
                // leaves.
                uint returnAddress = ctx.R14 & 0xFFFFFFFE;
                Cycles += 3 + ROMFetch(1, 1, 1, 3, 1);
                // Pending scheduled events run here, before any memory access, whenever the fetch
                // cost has pushed Cycles to or past NextEvent.
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R1 = 33796936;
                ctx.R1 = Loads.Word(ctx.R1, 1657299656);
                ctx.R0 = Loads.Word(ctx.R0, 1198540656);
                Write32(ctx.R1 + 44, ctx.R0);
                uint target = ctx.R14;
                Cycles += JumpCycles(target, (target & 1) == 1);
                // A target equal to the caller's address is a plain return. A target inside this
                // routine's own span throws JumpError, naming 0x8035c08 as the jumping
                // instruction. Any other target goes through IndirectJump.
                if ((target & 0xFFFFFFFE) != returnAddress) {
                    if ((target & 0xFFFFFFFE) >= 0x8035c02 && (target & 0xFFFFFFFE) <= 0x8035c0e) {
                        throw JumpError("sub_8035C00", 0x8035c08, target);
                    }
                    IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Returns in R0 the address of offset 44 inside the block whose pointer is held at
            /// 33796936, with all four flags set by the add.
            /// </summary>
            public static void sub_8035C10(RecompContext ctx) { // 0x8035C10
                uint returnAddress = ctx.R14 & 0xFFFFFFFE;
                Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R0 = 33796936;
                ctx.R0 = Loads.Word(ctx.R0, 1198540656);
                uint left = ctx.R0;
                uint right = 44;
                uint sum = left + right;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                // Carry marks unsigned wraparound: a pointer of 0xFFFFFFF0 plus 44 gives 0x1C,
                // which is below left, so C is set.
                ctx.C = sum < left;
                // V is set only when both operands share a sign and the sum has the other sign.
                // For example, 0x7FFFFFF0 plus 44 gives 0x8000001C, so V is set; right is 44 and
                // positive, so only a pointer at or near 0x7FFFFFD4 and above can trigger it.
                ctx.V = (int)((left ^ sum) & (right ^ sum)) < 0;
                ctx.R0 = sum;
                uint target = ctx.R14;
                Cycles += JumpCycles(target, (target & 1) == 1);
                if ((target & 0xFFFFFFFE) != returnAddress) {
                    if ((target & 0xFFFFFFFE) >= 0x8035c12 && (target & 0xFFFFFFFE) <= 0x8035c1a) {
                        throw JumpError("sub_8035C10", 0x8035c16, target);
                    }
                    IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Sets three bytes of the block whose pointer is held at 33796936: offset 46 to 0,
            /// offset 44 to 1, and offset 45 to 0. The pointer is reloaded from 33796936 before
            /// each store.
            /// </summary>
            public static void sub_8035C1C(RecompContext ctx) { // 0x8035C1C
                uint returnAddress = ctx.R14 & 0xFFFFFFFE;
                Cycles += 4 + ROMFetch(3, 4, 4, 3, 1);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R2 = 33796936;
                // R2 keeps the fixed address through all three loads. R3 is zeroed once and feeds
                // both zero stores.
                ctx.R0 = Loads.Word(ctx.R2, 587211520);
                ctx.R0 = ctx.R0 + 46;
                ctx.R3 = 0;
                Write8(ctx.R0, (byte)ctx.R3);
                ctx.R0 = Loads.Word(ctx.R2, 553722113);
                ctx.R0 = ctx.R0 + 44;
                ctx.R1 = 1;
                Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = Loads.Word(ctx.R2, 1879273475);
                uint left = ctx.R0;
                uint right = 45;
                uint sum = left + right;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < left;
                ctx.V = (int)((left ^ sum) & (right ^ sum)) < 0;
                ctx.R0 = sum;
                // R3 is still 0 from the first store. The routine returns with R0 holding the
                // block pointer plus 45 and R1 holding 1.
                Write8(ctx.R0, (byte)ctx.R3);
                uint target = ctx.R14;
                Cycles += JumpCycles(target, (target & 1) == 1);
                if ((target & 0xFFFFFFFE) != returnAddress) {
                    if ((target & 0xFFFFFFFE) >= 0x8035c1e && (target & 0xFFFFFFFE) <= 0x8035c3a) {
                        throw JumpError("sub_8035C1C", 0x8035c34, target);
                    }
                    IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Takes R0 as the base of 80-byte entries, R1 as the base of 24-byte rows, R2 as an
            /// index and R3 as a 24-byte source. Three more words are read from the caller's stack.
            /// The routine copies the source into row R2, calls ResetUnusedInputStruct and
            /// ShowWindows, then calls one of two routines depending on a byte argument. It ends by
            /// setting the byte at offset 76 of entry R2 to 1.
            /// </summary>
            public static void SetMenuItems(RecompContext ctx) { // 0x8035C3C
                uint returnAddress = ctx.R14 & 0xFFFFFFFE;
                Cycles += 3 + ROMFetch(9, 2, 5, 3, 2);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                uint stackTop = ctx.R13;
                // R4 to R7 and R14 go into five consecutive words below the old stack top, with R4
                // at the lowest address.
                uint pushAddress = stackTop - 20;
                Write32(pushAddress, ctx.R4);
                Write32(pushAddress + 4, ctx.R5);
                Write32(pushAddress + 8, ctx.R6);
                Write32(pushAddress + 12, ctx.R7);
                Write32(pushAddress + 16, ctx.R14);
                // Cycles drops by whatever SequentialSaving returns for five consecutive words
                // starting at pushAddress; the same pattern follows every multi-word transfer
                // below.
                Cycles -= SequentialSaving(pushAddress, 5);
                ctx.R13 = stackTop - 20;
                // R8 cannot be stored directly, so it is moved into R7 and pushed, which is safe
                // because R7 was already saved above.
                ctx.R7 = ctx.R8;
                uint highPushTop = ctx.R13;
                Write32(highPushTop - 4, ctx.R7);
                ctx.R13 = highPushTop - 4;
                // Eight scratch bytes are reserved, leaving R13 at the old top minus 32. The stack
                // arguments therefore sit at R13+32, R13+36 and R13+40.
                ctx.R13 -= 8;
                ctx.R6 = ctx.R0;
                ctx.R4 = ctx.R1;
                ctx.R5 = ctx.R2;
                // The word at the old top plus 4 is the second stack argument. Shifting left then
                // right by 24 keeps only its low byte; 0x1234 becomes 0x34. R8 holds this value
                // across the nested calls.
                ctx.R0 = Loads.Word(ctx.R13 + 36, 234884608);
                ctx.R0 <<= 24;
                ctx.R0 >>= 24;
                ctx.R8 = ctx.R0;
                // R5*2 + R5, shifted left by 3, gives R5*24; index 2 gives a row offset of 48 from
                // R4.
                ctx.R0 = ctx.R5 << 1;
                ctx.R0 = ctx.R0 + ctx.R5;
                ctx.R0 <<= 3;
                uint rowOffset = ctx.R0;
                uint rowBase = ctx.R4;
                uint rowAddress = rowOffset + rowBase;
                ctx.N = (int)rowAddress < 0;
                ctx.Z = rowAddress == 0;
                ctx.C = rowAddress < rowOffset;
                ctx.V = (int)((rowOffset ^ rowAddress) & (rowBase ^ rowAddress)) < 0;
                ctx.R0 = rowAddress;
                // The 24 bytes are moved as two groups of three words. R3 and R0 advance by 12
                // after each group, so the second group reads the next 12 source bytes and fills
                // the second half of the row.
                uint firstSource = ctx.R3;
                ctx.R1 = Read32(firstSource, 3414608774);
                ctx.R2 = Read32(firstSource + 4, 3414608774);
                ctx.R7 = Read32(firstSource + 8, 3414608774);
                Cycles -= SequentialSaving(firstSource, 3);
                ctx.R3 = firstSource + 12;
                uint firstDest = ctx.R0;
                Write32(firstDest, ctx.R1);
                Write32(firstDest + 4, ctx.R2);
                Write32(firstDest + 8, ctx.R7);
                Cycles -= SequentialSaving(firstDest, 3);
                ctx.R0 = firstDest + 12;
                uint secondSource = ctx.R3;
                ctx.R1 = Read32(secondSource, 4157536206);
                ctx.R2 = Read32(secondSource + 4, 4157536206);
                ctx.R7 = Read32(secondSource + 8, 4157536206);
                Cycles -= SequentialSaving(secondSource, 3);
                ctx.R3 = secondSource + 12;
                uint secondDest = ctx.R0;
                Write32(secondDest, ctx.R1);
                Write32(secondDest + 4, ctx.R2);
                Write32(secondDest + 8, ctx.R7);
                Cycles -= SequentialSaving(secondDest, 3);
                ctx.R0 = secondDest + 12;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R14 gets a fixed link value before the call, and the callee treats it as its
                // return address. The registers are left as the copy set them.
                ctx.R14 = 134437991; Funcs.ResetUnusedInputStruct(ctx);
                // If the callee started unwinding and TryResumeAt does not accept 0x8035c66, the
                // routine returns at once without restoring the stack or registers.
                if (Recomp.IsUnwinding && !TryResumeAt(0x8035c66)) {
                    return;
                }
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                // Adding 0 copies R4 into R0 and always clears C and V. The later move of 1 sets N
                // and Z, so ShowWindows receives the row base with R1 and R2 both 1.
                uint itemsBase = ctx.R4;
                uint noOffset = 0;
                uint itemsAddress = itemsBase + noOffset;
                ctx.C = itemsAddress < itemsBase;
                ctx.V = (int)((itemsBase ^ itemsAddress) & (noOffset ^ itemsAddress)) < 0;
                ctx.R0 = itemsAddress;
                ctx.R1 = 1;
                uint windowCount = 1;
                ctx.N = (int)windowCount < 0;
                ctx.Z = windowCount == 0;
                ctx.R2 = windowCount;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134438001; Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !TryResumeAt(0x8035c70)) {
                    return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // A zero low byte in R8 selects sub_8012E04. Any other value selects sub_8012D60.
                ctx.R0 = ctx.R8;
                uint menuMode = ctx.R0;
                ctx.Z = menuMode == 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 1 + ROMFetch(8, 1, 1, 2, 0);
                    // R4 becomes R5*4 and R0 becomes (R4+R5)*16, which is R5*80; index 3 gives R4
                    // 12 and an entry offset of 240 from R6.
                    ctx.R4 = ctx.R5 << 2;
                    ctx.R0 = ctx.R4 + ctx.R5;
                    ctx.R0 <<= 4;
                    uint windowsBase = ctx.R6;
                    uint windowOffset = ctx.R0;
                    uint windowAddress = windowsBase + windowOffset;
                    ctx.C = windowAddress < windowsBase;
                    ctx.V = (int)((windowsBase ^ windowAddress) & (windowOffset ^ windowAddress)) < 0;
                    ctx.R0 = windowAddress;
                    ctx.R1 = ctx.R8;
                    Write32(ctx.R13, ctx.R1);
                    Write32(ctx.R13 + 4, ctx.R5);
                    // The callee gets the entry address in R0, the first stack argument in R1, and
                    // R2 and R3 zeroed. The two outgoing stack words are R8 (zero on this path)
                    // and the index.
                    ctx.R1 = Loads.Word(ctx.R13 + 32, 587211520);
                    ctx.R2 = 0;
                    uint cleared = 0;
                    ctx.N = (int)cleared < 0;
                    ctx.Z = cleared == 0;
                    ctx.R3 = cleared;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134438057; Funcs.sub_8012E04(ctx);
                    if (Recomp.IsUnwinding && !TryResumeAt(0x8035ca8)) {
                        return;
                    }
                } else {
                    Cycles += 2 + ROMFetch(7, 0, 1, 3, 1);
                    ctx.R4 = ctx.R5 << 2;
                    ctx.R0 = ctx.R4 + ctx.R5;
                    ctx.R0 <<= 4;
                    uint windowsBase = ctx.R6;
                    uint windowOffset = ctx.R0;
                    uint windowAddress = windowsBase + windowOffset;
                    ctx.C = windowAddress < windowsBase;
                    ctx.V = (int)((windowsBase ^ windowAddress) & (windowOffset ^ windowAddress)) < 0;
                    ctx.R0 = windowAddress;
                    // The third stack argument takes the place of R8 as the first outgoing stack
                    // word; R1, R2 and R3 are filled the same way as in the zero branch.
                    ctx.R1 = Loads.Word(ctx.R13 + 40, 2499908865);
                    Write32(ctx.R13, ctx.R1);
                    Write32(ctx.R13 + 4, ctx.R5);
                    ctx.R1 = Loads.Word(ctx.R13 + 32, 587211520);
                    ctx.R2 = 0;
                    uint cleared = 0;
                    ctx.N = (int)cleared < 0;
                    ctx.Z = cleared == 0;
                    ctx.R3 = cleared;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134438031; Funcs.sub_8012D60(ctx);
                    if (Recomp.IsUnwinding && !TryResumeAt(0x8035c8e)) {
                        return;
                    }
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                // The entry address is rebuilt from R4 and R5 without reloading them, so the code
                // depends on both still holding R5*4 and the index after either call.
                Cycles += 3 + ROMFetch(5, 1, 3, 1, 2);
                ctx.R0 = ctx.R4 + ctx.R5;
                ctx.R0 <<= 4;
                ctx.R0 = ctx.R0 + ctx.R6;
                uint entryAddress = ctx.R0;
                uint flagOffset = 76;
                uint flagAddress = entryAddress + flagOffset;
                ctx.C = flagAddress < entryAddress;
                ctx.V = (int)((entryAddress ^ flagAddress) & (flagOffset ^ flagAddress)) < 0;
                ctx.R0 = flagAddress;
                uint enabled = 1;
                ctx.N = (int)enabled < 0;
                ctx.Z = enabled == 0;
                ctx.R1 = enabled;
                Write8(ctx.R0, (byte)ctx.R1);
                // The 8 scratch bytes are released first, so the next pop reads the saved R8
                // through R3.
                ctx.R13 = ctx.R13 + 8;
                uint highPopAddress = ctx.R13;
                // The R8 saved at entry is restored by way of R3, mirroring how it was pushed
                // through R7.
                ctx.R3 = Read32(highPopAddress, 3169893616);
                ctx.R13 = highPopAddress + 4;
                ctx.R8 = ctx.R3;
                uint popAddress = ctx.R13;
                ctx.R4 = Read32(popAddress, 1191200512);
                ctx.R5 = Read32(popAddress + 4, 1191200512);
                ctx.R6 = Read32(popAddress + 8, 1191200512);
                ctx.R7 = Read32(popAddress + 12, 1191200512);
                Cycles -= SequentialSaving(popAddress, 4);
                ctx.R13 = popAddress + 16;
                uint returnSlot = ctx.R13;
                // The saved R14 is popped into R0 rather than into R14, so R0 holds the return
                // value at exit instead of any result.
                ctx.R0 = Read32(returnSlot, 3039868208);
                ctx.R13 = returnSlot + 4;
                uint target = ctx.R0;
                Cycles += JumpCycles(target, (target & 1) == 1);
                if ((target & 0xFFFFFFFE) != returnAddress) {
                    if ((target & 0xFFFFFFFE) >= 0x8035c3e && (target & 0xFFFFFFFE) <= 0x8035cbe) {
                        throw JumpError("SetMenuItems", 0x8035cbe, target);
                    }
                    IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Takes R0 as the base of 24-byte rows and R1 as an index, and passes both unchanged
            /// to RestoreSavedWindows. It then copies 24 bytes from the fixed address 135158184
            /// into row R1, calls ResetUnusedInputStruct, and calls ShowWindows on the row base
            /// with R1 and R2 set to 1.
            /// </summary>
            public static void sub_8035CC0(RecompContext ctx) { // 0x8035CC0
                uint returnAddress = ctx.R14 & 0xFFFFFFFE;
                Cycles += ROMFetch(3, 1, 1, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                uint stackTop = ctx.R13;
                uint pushAddress = stackTop - 12;
                Write32(pushAddress, ctx.R4);
                Write32(pushAddress + 4, ctx.R5);
                Write32(pushAddress + 8, ctx.R14);
                Cycles -= SequentialSaving(pushAddress, 3);
                ctx.R13 = stackTop - 12;
                // R5 and R4 keep the row base and index across the nested calls. Adding 0 copies
                // R1 and leaves C and V always clear.
                ctx.R5 = ctx.R0;
                uint index = ctx.R1;
                uint noOffset = 0;
                uint movedIndex = index + noOffset;
                ctx.N = (int)movedIndex < 0;
                ctx.Z = movedIndex == 0;
                ctx.C = movedIndex < index;
                ctx.V = (int)((index ^ movedIndex) & (noOffset ^ movedIndex)) < 0;
                ctx.R4 = movedIndex;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134438091; Funcs.RestoreSavedWindows(ctx);
                if (Recomp.IsUnwinding && !TryResumeAt(0x8035cca)) {
                    return;
                }
                Cycles += 3 + ROMFetch(5, 1, 2, 4, 1);
                // Same row arithmetic as in SetMenuItems: index*3, shifted left by 3, so index 4
                // gives offset 96 from R5.
                ctx.R1 = ctx.R4 << 1;
                ctx.R1 = ctx.R1 + ctx.R4;
                ctx.R1 <<= 3;
                uint rowOffset = ctx.R1;
                uint rowBase = ctx.R5;
                uint rowAddress = rowOffset + rowBase;
                ctx.N = (int)rowAddress < 0;
                ctx.Z = rowAddress == 0;
                ctx.C = rowAddress < rowOffset;
                ctx.V = (int)((rowOffset ^ rowAddress) & (rowBase ^ rowAddress)) < 0;
                ctx.R1 = rowAddress;
                ctx.R0 = 135158184;
                uint firstSource = ctx.R0;
                ctx.R2 = Read32(firstSource, 3357329436);
                ctx.R3 = Read32(firstSource + 4, 3357329436);
                ctx.R4 = Read32(firstSource + 8, 3357329436);
                Cycles -= SequentialSaving(firstSource, 3);
                ctx.R0 = firstSource + 12;
                uint firstDest = ctx.R1;
                Write32(firstDest, ctx.R2);
                Write32(firstDest + 4, ctx.R3);
                Write32(firstDest + 8, ctx.R4);
                Cycles -= SequentialSaving(firstDest, 3);
                ctx.R1 = firstDest + 12;
                uint secondSource = ctx.R0;
                ctx.R2 = Read32(secondSource, 4157536206);
                ctx.R3 = Read32(secondSource + 4, 4157536206);
                ctx.R4 = Read32(secondSource + 8, 4157536206);
                Cycles -= SequentialSaving(secondSource, 3);
                ctx.R0 = secondSource + 12;
                uint secondDest = ctx.R1;
                Write32(secondDest, ctx.R2);
                Write32(secondDest + 4, ctx.R3);
                Write32(secondDest + 8, ctx.R4);
                Cycles -= SequentialSaving(secondDest, 3);
                ctx.R1 = secondDest + 12;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134438113; Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !TryResumeAt(0x8035ce0)) {
                    return;
                }
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                uint itemsBase = ctx.R5;
                uint zeroOffset = 0;
                uint itemsAddress = itemsBase + zeroOffset;
                ctx.C = itemsAddress < itemsBase;
                ctx.V = (int)((itemsBase ^ itemsAddress) & (zeroOffset ^ itemsAddress)) < 0;
                ctx.R0 = itemsAddress;
                ctx.R1 = 1;
                uint windowCount = 1;
                ctx.N = (int)windowCount < 0;
                ctx.Z = windowCount == 0;
                ctx.R2 = windowCount;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134438123; Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !TryResumeAt(0x8035cea)) {
                    return;
                }
                // Only R4 and R5 were saved, so two words are popped before the saved R14.
                Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                uint popAddress = ctx.R13;
                ctx.R4 = Read32(popAddress, 1191200512);
                ctx.R5 = Read32(popAddress + 4, 1191200512);
                Cycles -= SequentialSaving(popAddress, 2);
                ctx.R13 = popAddress + 8;
                uint returnSlot = ctx.R13;
                // The popped return value lands in R0, overwriting whatever ShowWindows left
                // there.
                ctx.R0 = Read32(returnSlot, 1504205224);
                ctx.R13 = returnSlot + 4;
                uint target = ctx.R0;
                Cycles += JumpCycles(target, (target & 1) == 1);
                if ((target & 0xFFFFFFFE) != returnAddress) {
                    if ((target & 0xFFFFFFFE) >= 0x8035cc2 && (target & 0xFFFFFFFE) <= 0x8035cf2) {
                        throw JumpError("sub_8035CC0", 0x8035cee, target);
                    }
                    IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Takes R0 as the base of 80-byte entries, R1 as an index and R2 as a byte value. In
            /// entry R1 it stores R2's low byte at offset 76, 1 at offset 77 and -1 at offset 72,
            /// then calls sub_8012EBC.
            /// </summary>
            public static void sub_8035CF4(RecompContext ctx) { // 0x8035CF4
                uint returnAddress = ctx.R14 & 0xFFFFFFFE;
                Cycles += ROMFetch(8, 4, 5, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                uint stackTop = ctx.R13;
                Write32(stackTop - 4, ctx.R14);
                ctx.R13 = stackTop - 4;
                // The entry offset is (R1*4 + R1)*16, which is R1*80; index 2 and base 0x1000 give
                // an entry at 0x10A0.
                ctx.R3 = ctx.R0;
                ctx.R0 = ctx.R1 << 2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 <<= 4;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R1 = ctx.R0;
                ctx.R1 = ctx.R1 + 76;
                Write8(ctx.R1, (byte)ctx.R2);
                ctx.R2 = ctx.R0;
                ctx.R2 = ctx.R2 + 77;
                ctx.R1 = 1;
                Write8(ctx.R2, (byte)ctx.R1);
                // 1 minus 2 gives 0xFFFFFFFF, so N is set, Z and V are clear, and C is clear
                // because 1 is below 2. That word is stored at offset 72.
                uint minuend = ctx.R1;
                uint subtrahend = 2;
                uint difference = minuend - subtrahend;
                ctx.N = (int)difference < 0;
                ctx.Z = difference == 0;
                ctx.C = minuend >= subtrahend;
                ctx.V = (int)((minuend ^ subtrahend) & (minuend ^ difference)) < 0;
                ctx.R1 = difference;
                Write32(ctx.R0 + 72, ctx.R1);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // sub_8012EBC receives the entry address in R0, 0xFFFFFFFF in R1 and the entry's
                // offset-77 address in R2.
                ctx.R14 = 134438167; Funcs.sub_8012EBC(ctx);
                if (Recomp.IsUnwinding && !TryResumeAt(0x8035d16)) {
                    return;
                }
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                uint returnSlot = ctx.R13;
                ctx.R0 = Read32(returnSlot, 0);
                ctx.R13 = returnSlot + 4;
                uint target = ctx.R0;
                Cycles += JumpCycles(target, (target & 1) == 1);
                if ((target & 0xFFFFFFFE) != returnAddress) {
                    if ((target & 0xFFFFFFFE) >= 0x8035cf6 && (target & 0xFFFFFFFE) <= 0x8035d18) {
                        throw JumpError("sub_8035CF4", 0x8035d18, target);
                    }
                    IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Stores 0xFFFF in the halfword at offset 56 of the block whose pointer is held at
            /// 33796936. sub_8035D3C reads that halfword sign-extended, so it returns 0xFFFFFFFF
            /// afterwards.
            /// </summary>
            public static void sub_8035D1C(RecompContext ctx) { // 0x8035D1C
                uint returnAddress = ctx.R14 & 0xFFFFFFFE;
                Cycles += 3 + ROMFetch(2, 2, 1, 3, 1);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R0 = 33796936;
                ctx.R1 = Loads.Word(ctx.R0, 2265483016);
                // Only the low 16 bits reach memory, and 65535 fills them all.
                ctx.R0 = 65535;
                Write16(ctx.R1 + 56, (ushort)ctx.R0);
                uint target = ctx.R14;
                Cycles += JumpCycles(target, (target & 1) == 1);
                if ((target & 0xFFFFFFFE) != returnAddress) {
                    if ((target & 0xFFFFFFFE) >= 0x8035d1e && (target & 0xFFFFFFFE) <= 0x8035d2e) {
                        throw JumpError("sub_8035D1C", 0x8035d24, target);
                    }
                    IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Stores the low 16 bits of R0 at offset 56 of the same block; higher bits of R0 are
            /// dropped, so 0x12345 is stored as 0x2345.
            /// </summary>
            public static void sub_8035D30(RecompContext ctx) { // 0x8035D30
                uint returnAddress = ctx.R14 & 0xFFFFFFFE;
                Cycles += 2 + ROMFetch(1, 1, 1, 2, 1);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R1 = 33796936;
                ctx.R1 = Loads.Word(ctx.R1, 1198540656);
                Write16(ctx.R1 + 56, (ushort)ctx.R0);
                uint target = ctx.R14;
                Cycles += JumpCycles(target, (target & 1) == 1);
                if ((target & 0xFFFFFFFE) != returnAddress) {
                    if ((target & 0xFFFFFFFE) >= 0x8035d32 && (target & 0xFFFFFFFE) <= 0x8035d3a) {
                        throw JumpError("sub_8035D30", 0x8035d36, target);
                    }
                    IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Returns in R0 the halfword at offset 56 of the block whose pointer is held at
            /// 33796936, sign-extended to 32 bits.
            /// </summary>
            public static void sub_8035D3C(RecompContext ctx) { // 0x8035D3C
                uint returnAddress = ctx.R14 & 0xFFFFFFFE;
                Cycles += 3 + ROMFetch(1, 1, 2, 1, 2);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R0 = 33796936;
                ctx.R0 = Loads.Word(ctx.R0, 1581276736);
                uint fieldOffset = 56;
                ctx.N = (int)fieldOffset < 0;
                ctx.Z = fieldOffset == 0;
                ctx.R1 = fieldOffset;
                // The halfword is sign-extended, so 0x8000 through 0xFFFF come back as negative
                // values, for example 0xFFFE becomes 0xFFFFFFFE. R1 is left at 56, with N and Z
                // clear.
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0);
                uint target = ctx.R14;
                Cycles += JumpCycles(target, (target & 1) == 1);
                if ((target & 0xFFFFFFFE) != returnAddress) {
                    if ((target & 0xFFFFFFFE) >= 0x8035d3e && (target & 0xFFFFFFFE) <= 0x8035d4a) {
                        throw JumpError("sub_8035D3C", 0x8035d44, target);
                    }
                    IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Returns in R0 the word held at the fixed address 33796936, which is the same block
            /// pointer the other routines here dereference.
            /// </summary>
            public static void GetMainMenu(RecompContext ctx) { // 0x8035D54
                uint returnAddress = ctx.R14 & 0xFFFFFFFE;
                Cycles += 2 + ROMFetch(1, 1, 1, 1, 1);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R0 = 33796936;
                ctx.R0 = Loads.Word(ctx.R0, 0);
                uint target = ctx.R14;
                Cycles += JumpCycles(target, (target & 1) == 1);
                if ((target & 0xFFFFFFFE) != returnAddress) {
                    if ((target & 0xFFFFFFFE) >= 0x8035d4e && (target & 0xFFFFFFFE) <= 0x8035d56) {
                        throw JumpError("GetMainMenu", 0x8035d50, target);
                    }
                    IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Stores 0xFFFFFFFF in the word at offset 60 of the block whose pointer is held at
            /// 33796936. R0 keeps that value at return.
            /// </summary>
            public static void sub_8035D58(RecompContext ctx) { // 0x8035D58
                uint returnAddress = ctx.R14 & 0xFFFFFFFE;
                Cycles += 2 + ROMFetch(2, 2, 2, 1, 1);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R0 = 33796936;
                ctx.R1 = Loads.Word(ctx.R0, 1111507520);
                ctx.R0 = 1;
                // The value is formed as 0 minus 1, leaving N set, Z and V clear, and C clear
                // because 0 is below 1.
                uint operand = ctx.R0;
                uint zero = 0;
                uint negated = zero - operand;
                ctx.N = (int)negated < 0;
                ctx.Z = negated == 0;
                ctx.C = zero >= operand;
                ctx.V = (int)((zero ^ operand) & (zero ^ negated)) < 0;
                ctx.R0 = negated;
                Write32(ctx.R1 + 60, ctx.R0);
                uint target = ctx.R14;
                Cycles += JumpCycles(target, (target & 1) == 1);
                if ((target & 0xFFFFFFFE) != returnAddress) {
                    if ((target & 0xFFFFFFFE) >= 0x8035d5a && (target & 0xFFFFFFFE) <= 0x8035d66) {
                        throw JumpError("sub_8035D58", 0x8035d62, target);
                    }
                    IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Stores R0 unchanged in the word at offset 60 of the same block; this is the field
            /// sub_8035D58 fills with -1.
            /// </summary>
            public static void sub_8035D68(RecompContext ctx) { // 0x8035D68
                uint returnAddress = ctx.R14 & 0xFFFFFFFE;
                Cycles += 2 + ROMFetch(1, 1, 1, 2, 1);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R1 = 33796936;
                ctx.R1 = Loads.Word(ctx.R1, 1198540656);
                Write32(ctx.R1 + 60, ctx.R0);
                uint target = ctx.R14;
                Cycles += JumpCycles(target, (target & 1) == 1);
                if ((target & 0xFFFFFFFE) != returnAddress) {
                    if ((target & 0xFFFFFFFE) >= 0x8035d6a && (target & 0xFFFFFFFE) <= 0x8035d72) {
                        throw JumpError("sub_8035D68", 0x8035d6e, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
        }
    }
}
