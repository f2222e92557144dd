/*
 * Runs a routine written against an ARM-style register context (ctx.R0–R14 plus N/Z/C/V flags)
 * over four consecutive 64-byte records, one per index 1 through 4. Each record's status byte
 * drives a small state machine that updates counters and levels inside the record and writes bytes
 * to four fixed addresses per index. CgbModVol and CgbOscOff are called partway through. Memory
 * goes through the Memory read and write helpers, and every step adds its cost to
 * Scheduler.Cycles, with pending events serviced at loop heads. A 28-byte stack frame holds those
 * addresses and two counters across the loop, and the saved registers are restored before
 * returning through the popped return address.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// All input arrives through ctx. R14 is the return address, R13 the stack pointer, and
        /// R4–R10 and R13 are restored on exit. R0–R3 are left holding whatever the last steps put
        /// in them, and R0 ends as the popped return address.
        /// </summary>
        public static void CgbSound(RecompContext ctx) {
            // Holds the caller's return address with bit 0 cleared. The exit code compares the
            // popped address against it to choose between a plain C# return and an indirect jump.
            uint programCounter = ctx.R14 & ~1u;
            // Charges the entry cost, then services scheduled events once the cycle count reaches
            // NextEvent. The same check sits at the head of each loop below, so a long run of
            // iterations still lets events fire.
            Scheduler.Cycles += 3 + ROMFetch(4, 3, 3, 3, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint stackPointer = ctx.R13;
            // Pushes R4–R7 and R14 as five descending words, with R4 lowest at sp-20.
            // SequentialSaving then credits back cycles for the burst of five stores.
            Write32(stackPointer - 20, ctx.R4);
            Write32(stackPointer - 16, ctx.R5);
            Write32(stackPointer - 12, ctx.R6);
            Write32(stackPointer - 8, ctx.R7);
            Write32(stackPointer - 4, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(stackPointer - 20, 5);
            ctx.R13 = stackPointer - 20;
            // R8–R10 are saved by copying them into R5–R7 and pushing those three words below the
            // first five. The epilogue reverses this pairing: it pops three words and moves them
            // back into R8–R10.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            stackPointer = ctx.R13;
            Write32(stackPointer - 12, ctx.R5);
            Write32(stackPointer - 8, ctx.R6);
            Write32(stackPointer - 4, ctx.R7);
            Scheduler.Cycles -= SequentialSaving(stackPointer - 12, 3);
            ctx.R13 = stackPointer - 12;
            // Adding 4294967268 wraps to subtracting 28, which reserves seven local words. sp+0
            // holds a counter copy and sp+4 a base pointer. sp+8, sp+12, sp+16 and sp+20 hold four
            // per-index addresses, and sp+24 is a spill slot for R3 across a call.
            ctx.R13 = ctx.R13 + 4294967268;
            ctx.R0 = 50364400;
            // Reads the pointer word stored at the fixed address and keeps it in sp+4. Later steps
            // reload it from there each time, because R0–R2 are reused constantly.
            ctx.R0 = Loads.Word(ctx.R0, 2055240320);
            Write32(ctx.R13 + 4, ctx.R0);
            // Byte 10 of the base structure is a countdown. If it is nonzero it is decremented (5
            // becomes 4). If it is zero, the path below reloads it with 14. Both paths rejoin at
            // L0.
            ctx.R0 = Read8(ctx.R0 + 10, 3490041861);
            uint zScratch = ctx.R0;
            ctx.Z = zScratch == 0;
            if (ctx.Z) Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            else {
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 1, 1);
                ctx.R0 = ctx.R0 + 4294967295;
                ctx.R1 = Loads.Word(ctx.R13 + 4, 3758415876);
                Write8(ctx.R1 + 10, (byte)(ctx.R0 & 0xFF));
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Scheduler.Cycles += 1 + ROMFetch(1, 0, 0, 1, 1);
            ctx.R0 = 14;
            ctx.R2 = Loads.Word(ctx.R13 + 4, 637609473);
            Write8(ctx.R2 + 10, (byte)(ctx.R0 & 0xFF));
            // R6 is the record index and starts at 1. R4 points at the first record, taken from
            // the word at offset 28 of the base structure.
            L0:
            Scheduler.Cycles += 2 + ROMFetch(1, 0, 0, 1, 1);
            ctx.R6 = 1;
            ctx.R0 = Loads.Word(ctx.R13 + 4, 2015459361);
            ctx.R4 = Loads.Word(ctx.R0 + 28, 549920967);
            uint orig;
            // Each pass handles one record. At L32, R6 advances by one and R4 by 64 bytes, and the
            // loop exits once R6 is above 4, so indexes 1, 2, 3 and 4 are each visited once.
            while (true) {
                Scheduler.Cycles += 1 + ROMFetch(8, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Loads the status byte at record offset 0 and masks it with 199 (bits 0, 1, 2, 6
                // and 7). If none of those bits is set, the record is skipped straight to L32.
                ctx.R1 = Read8(ctx.R4 + 0, 1074282504);
                ctx.R0 = 199;
                uint alu = ctx.R1;
                alu = alu & ctx.R0;
                ctx.R0 = alu;
                // R10 and R9 get the next index and next record pointer before any branch. Every
                // path that reaches L32, including the early skip, therefore finds them ready.
                // Later blocks set them again to the same values.
                ctx.R2 = ctx.R6 + 1;
                ctx.R10 = ctx.R2;
                ctx.R2 = 64;
                ctx.R2 = ctx.R2 + ctx.R4;
                ctx.R9 = ctx.R2;
                uint zScratch1 = ctx.R0;
                ctx.Z = zScratch1 == 0;
                if (!ctx.Z) Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                else {
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L32;
                }
                // Dispatches on the index. Index 2 falls through below the outer else. An index
                // above 2 goes to L2 if it equals 3, otherwise to L3. An index below 2 goes to L1
                // if it equals 1, otherwise to L3. So L3 serves index 4 and any other value.
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint cmpTemp = ctx.R6;
                uint cmpR = 2;
                uint cmpResult = cmpTemp - cmpR;
                ctx.Z = cmpResult == 0;
                if (ctx.Z) Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint cmpTemp1 = ctx.R6;
                    uint cmpR1 = 2;
                    uint cmpResult1 = cmpTemp1 - cmpR1;
                    ctx.N = (int)cmpResult1 < 0;
                    ctx.Z = cmpResult1 == 0;
                    ctx.V = ((int)((cmpTemp1 ^ cmpR1) & (cmpTemp1 ^ cmpResult1)) < 0);
                    if (!ctx.Z && ctx.N == ctx.V) Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    else {
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        uint cmpTemp2 = ctx.R6;
                        uint cmpR2 = 1;
                        uint cmpResult2 = cmpTemp2 - cmpR2;
                        ctx.Z = cmpResult2 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L1;
                        }
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L3;
                    }
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint cmpTemp3 = ctx.R6;
                    uint cmpR3 = 3;
                    uint cmpResult3 = cmpTemp3 - cmpR3;
                    ctx.Z = cmpResult3 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L2;
                    }
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                    // Index 1 addresses: sp+8 gets 67108960, R7 gets 67108962, and sp+12 gets
                    // 67108963. sp+16 gets 67108960 + 4 = 67108964, and R2 becomes 67108963 + 2 =
                    // 67108965 for sp+20 at L5.
                    L1:
                    Scheduler.Cycles += 3 + ROMFetch(4, 4, 2, 4, 1);
                    ctx.R0 = 67108960;
                    Write32(ctx.R13 + 8, ctx.R0);
                    ctx.R7 = 67108962;
                    ctx.R2 = 67108963;
                    Write32(ctx.R13 + 12, ctx.R2);
                    ctx.R0 = ctx.R0 + 4;
                    Write32(ctx.R13 + 16, ctx.R0);
                    ctx.R2 = ctx.R2 + 2;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L5;
                }
                // Index 2 addresses: sp+8 gets 67108961, R7 gets 67108968, and R2 gets 67108969.
                // L4 then derives sp+12 = 67108969, sp+16 = 67108961 + 11 = 67108972 and sp+20 =
                // 67108969 + 4 = 67108973.
                Scheduler.Cycles += 3 + ROMFetch(3, 3, 1, 3, 1);
                ctx.R0 = 67108961;
                Write32(ctx.R13 + 8, ctx.R0);
                ctx.R7 = 67108968;
                ctx.R2 = 67108969;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L4;
                // Index 3 addresses follow the same pattern as index 1, offset by 16. sp+8 =
                // 67108976, R7 = 67108978, sp+12 = 67108979, sp+16 = 67108980 and sp+20 =
                // 67108981.
                L2:
                Scheduler.Cycles += 3 + ROMFetch(4, 4, 2, 4, 1);
                ctx.R0 = 67108976;
                Write32(ctx.R13 + 8, ctx.R0);
                ctx.R7 = 67108978;
                ctx.R2 = 67108979;
                Write32(ctx.R13 + 12, ctx.R2);
                ctx.R0 = ctx.R0 + 4;
                Write32(ctx.R13 + 16, ctx.R0);
                ctx.R2 = ctx.R2 + 2;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L5;
                // Index 4 addresses: sp+8 = 67108977, R7 = 67108984, R2 = 67108985. L4 turns these
                // into sp+12 = 67108985, sp+16 = 67108988 and sp+20 = 67108989.
                L3:
                Scheduler.Cycles += 3 + ROMFetch(3, 3, 0, 3, 1);
                ctx.R0 = 67108977;
                Write32(ctx.R13 + 8, ctx.R0);
                ctx.R7 = 67108984;
                ctx.R2 = 67108985;
                // Shared tail for indexes 2 and 4. The base address in R0 plus 11 becomes the
                // sp+16 address, and R2 plus 4 becomes the sp+20 address.
                L4:
                Scheduler.Cycles += ROMFetch(0, 2, 2, 0, 0);
                Write32(ctx.R13 + 12, ctx.R2);
                ctx.R0 = ctx.R0 + 11;
                Write32(ctx.R13 + 16, ctx.R0);
                ctx.R2 = ctx.R2 + 4;
                // Stores the sp+20 address and copies base byte 10, already updated by the
                // countdown, into sp+0. R8 receives the byte currently stored at the sp+12
                // address; later blocks may replace it before it is used.
                L5:
                Scheduler.Cycles += 4 + ROMFetch(5, 1, 1, 5, 0);
                Write32(ctx.R13 + 20, ctx.R2);
                ctx.R0 = Loads.Word(ctx.R13 + 4, 2415955968);
                ctx.R0 = Read8(ctx.R0 + 10, 2583927299);
                Write32(ctx.R13 + 0, ctx.R0);
                ctx.R2 = Loads.Word(ctx.R13 + 12, 1182811776);
                ctx.R0 = Read8(ctx.R2 + 0, 470424586);
                ctx.R8 = ctx.R0;
                // R2 keeps the status byte so the following bit tests can run against it while R0
                // is reused.
                ctx.R2 = ctx.R1;
                ctx.R0 = 128;
                alu = ctx.R0;
                alu = alu & ctx.R2;
                ctx.R0 = alu;
                uint zScratch2 = ctx.R0;
                ctx.Z = zScratch2 == 0;
                // Bit 7 of the status byte selects the start path handled inside this else block.
                // With bit 7 clear, control continues after the block at the bit 2 test.
                if (ctx.Z) Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                else {
                    Scheduler.Cycles += ROMFetch(12, 0, 0, 0, 0);
                    ctx.R3 = 64;
                    ctx.R0 = ctx.R3;
                    alu = ctx.R0;
                    alu = alu & ctx.R2;
                    ctx.R0 = alu;
                    // The shift left by 24 and back keeps only the low 8 bits, so R5 is status &
                    // 64, which is either 0 or 64.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R5 = ctx.R0 >> 24;
                    ctx.R0 = ctx.R6 + 1;
                    ctx.R10 = ctx.R0;
                    ctx.R1 = 64;
                    ctx.R1 = ctx.R1 + ctx.R4;
                    ctx.R9 = ctx.R1;
                    cmpTemp = ctx.R5;
                    cmpR = 0;
                    cmpResult = cmpTemp - cmpR;
                    ctx.Z = cmpResult == 0;
                    ctx.V = ((int)((cmpTemp ^ cmpR) & (cmpTemp ^ cmpResult)) < 0);
                    // If bits 7 and 6 are both set, control goes straight to L12, which calls
                    // CgbOscOff and zeroes the status byte.
                    if (!ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L12;
                    }
                    Scheduler.Cycles += ROMFetch(1, 2, 3, 1, 0);
                    // Bit 7 set and bit 6 clear: the status byte and byte 29 are both set to 3.
                    // R3, which holds 64, is spilled to sp+24 and reloaded after the call.
                    ctx.R0 = 3;
                    Write8(ctx.R4 + 0, (byte)(ctx.R0 & 0xFF));
                    Write8(ctx.R4 + 29, (byte)(ctx.R0 & 0xFF));
                    // Adding zero to R4 sets the flags and copies the record pointer into R0,
                    // which is the argument CgbModVol receives.
                    orig = ctx.R4;
                    alu = orig + 0;
                    ctx.N = (int)alu < 0;
                    ctx.Z = alu == 0;
                    ctx.C = alu < orig;
                    ctx.V = ((int)((orig ^ alu) & alu) < 0);
                    ctx.R0 = alu;
                    Write32(ctx.R13 + 24, ctx.R3);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // R14 is set to the return address before the call. Afterwards, if an unwind
                    // is in progress and TryResumeAt cannot resume at the address one below R14,
                    // the method returns immediately without restoring the stack frame.
                    ctx.R14 = 134937563;
                    Funcs.CgbModVol(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134937562)) return;
                    // Second index dispatch, with the same shape as the first. Index 1 goes to L6,
                    // index 2 to the code after the inner block, index 3 to L7, and any other
                    // index to L8.
                    Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    ctx.R3 = Loads.Word(ctx.R13 + 24, 3490828305);
                    cmpTemp = ctx.R6;
                    cmpR = 2;
                    cmpResult = cmpTemp - cmpR;
                    ctx.Z = cmpResult == 0;
                    if (ctx.Z) Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    else {
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        uint cmpTemp4 = ctx.R6;
                        uint cmpR4 = 2;
                        uint cmpResult4 = cmpTemp4 - cmpR4;
                        ctx.N = (int)cmpResult4 < 0;
                        ctx.Z = cmpResult4 == 0;
                        ctx.V = ((int)((cmpTemp4 ^ cmpR4) & (cmpTemp4 ^ cmpResult4)) < 0);
                        if (!ctx.Z && ctx.N == ctx.V) Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        else {
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                            uint cmpTemp5 = ctx.R6;
                            uint cmpR5 = 1;
                            uint cmpResult5 = cmpTemp5 - cmpR5;
                            ctx.Z = cmpResult5 == 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                goto L6;
                            }
                            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L8;
                        }
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        uint cmpTemp6 = ctx.R6;
                        uint cmpR6 = 3;
                        uint cmpResult6 = cmpTemp6 - cmpR6;
                        ctx.Z = cmpResult6 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L7;
                        }
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L8;
                        // Index 1 only: copies record byte 31 to the sp+8 address, then continues
                        // into the index 2 code.
                        L6:
                        Scheduler.Cycles += 2 + ROMFetch(0, 0, 0, 2, 1);
                        ctx.R0 = Read8(ctx.R4 + 31, 1880125456);
                        ctx.R2 = Loads.Word(ctx.R13 + 8, 1784703584);
                        Write8(ctx.R2 + 0, (byte)(ctx.R0 & 0xFF));
                    }
                    // Builds (word at record offset 36 << 6) + byte 30 and stores the low byte at
                    // the R7 address. For example, word 1 and byte 5 give 64 + 5 = 69. Control
                    // then jumps to L9.
                    Scheduler.Cycles += 2 + ROMFetch(0, 1, 3, 0, 2);
                    ctx.R0 = Loads.Word(ctx.R4 + 36, 2141290401);
                    ctx.R0 = ctx.R0 << 6;
                    ctx.R1 = Read8(ctx.R4 + 30, 1882746936);
                    ctx.R0 = ctx.R1 + ctx.R0;
                    Write8(ctx.R7 + 0, (byte)(ctx.R0 & 0xFF));
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L9;
                    // Index 3 compares the word at offset 36 with the word at offset 40. The copy
                    // below runs only when they differ.
                    L7:
                    Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                    ctx.R1 = Loads.Word(ctx.R4 + 36, 1115767425);
                    ctx.R0 = Loads.Word(ctx.R4 + 40, 3490697231);
                    uint cmpTemp7 = ctx.R1;
                    uint cmpR7 = ctx.R0;
                    uint cmpResult7 = cmpTemp7 - cmpR7;
                    ctx.Z = cmpResult7 == 0;
                    if (ctx.Z) Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    else {
                        // Writes R3 (64) to the sp+8 address. It then copies four words from the
                        // address held at offset 36 to 67109008, 67109012, 67109016 and 67109020.
                        // Finally it records that source address at offset 40, so a later pass
                        // with the same pointer skips the copy.
                        Scheduler.Cycles += 7 + ROMFetch(1, 1, 3, 9, 4);
                        ctx.R2 = Loads.Word(ctx.R13 + 8, 1225476363);
                        Write8(ctx.R2 + 0, (byte)(ctx.R3 & 0xFF));
                        ctx.R1 = 67109008;
                        ctx.R2 = Loads.Word(ctx.R4 + 36, 1611161608);
                        ctx.R0 = Loads.Word(ctx.R2 + 0, 822358276);
                        Write32(ctx.R1 + 0, ctx.R0);
                        ctx.R1 = ctx.R1 + 4;
                        ctx.R0 = Loads.Word(ctx.R2 + 4, 822358276);
                        Write32(ctx.R1 + 0, ctx.R0);
                        ctx.R1 = ctx.R1 + 4;
                        ctx.R0 = Loads.Word(ctx.R2 + 8, 822358276);
                        Write32(ctx.R1 + 0, ctx.R0);
                        ctx.R1 = ctx.R1 + 4;
                        ctx.R0 = Loads.Word(ctx.R2 + 12, 1654809250);
                        Write32(ctx.R1 + 0, ctx.R0);
                        Write32(ctx.R4 + 40, ctx.R2);
                    }
                    // Writes R5, which is zero on this path, to the sp+8 address, then writes
                    // record byte 30 to the R7 address.
                    Scheduler.Cycles += 3 + ROMFetch(1, 0, 1, 4, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 8, 2141224864);
                    Write8(ctx.R0 + 0, (byte)(ctx.R5 & 0xFF));
                    ctx.R0 = Read8(ctx.R4 + 30, 2141224864);
                    Write8(ctx.R7 + 0, (byte)(ctx.R0 & 0xFF));
                    ctx.R0 = Read8(ctx.R4 + 30, 3489976324);
                    uint zScratch3 = ctx.R0;
                    ctx.Z = zScratch3 == 0;
                    // Index 3 sets byte 26 to 192 when byte 30 is nonzero. Otherwise it stores 0 -
                    // 128, whose low byte is 0x80, and skips L10.
                    if (ctx.Z) Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    else {
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 192;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L10;
                    }
                    Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0);
                    ctx.R1 = 128;
                    ctx.R1 = 0 - ctx.R1;
                    Write8(ctx.R4 + 26, (byte)(ctx.R1 & 0xFF));
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L11;
                    // Index 4 and any other index: copies byte 30 to the R7 address. It then
                    // writes the low byte of (word at offset 36) << 3 to the sp+16 address. For
                    // example, 0x25 << 3 = 0x128, so 0x28 is stored.
                    L8:
                    Scheduler.Cycles += 3 + ROMFetch(0, 0, 1, 3, 2);
                    ctx.R0 = Read8(ctx.R4 + 30, 1784703584);
                    Write8(ctx.R7 + 0, (byte)(ctx.R0 & 0xFF));
                    ctx.R0 = Loads.Word(ctx.R4 + 36, 2583992836);
                    ctx.R0 = ctx.R0 << 3;
                    ctx.R2 = Loads.Word(ctx.R13 + 16, 2032171296);
                    Write8(ctx.R2 + 0, (byte)(ctx.R0 & 0xFF));
                    // R8 becomes record byte 4 + 8. Byte 26 is then set to 64 if byte 30 is
                    // nonzero, or left as the zero just read if byte 30 is zero.
                    L9:
                    Scheduler.Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
                    ctx.R0 = Read8(ctx.R4 + 4, 1182811776);
                    ctx.R0 = ctx.R0 + 8;
                    ctx.R8 = ctx.R0;
                    ctx.R0 = Read8(ctx.R4 + 30, 3489714176);
                    uint zScratch4 = ctx.R0;
                    ctx.Z = zScratch4 == 0;
                    if (ctx.Z) Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    else {
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = 64;
                    }
                    L10:
                    Scheduler.Cycles += ROMFetch(0, 1, 0, 0, 0);
                    Write8(ctx.R4 + 26, (byte)(ctx.R0 & 0xFF));
                    // Byte 11 takes record byte 4. If that value is zero, control goes to L23,
                    // which acts as if the current phase has already ended. Otherwise byte 9 is
                    // cleared and control goes to the countdown at L26.
                    L11:
                    Scheduler.Cycles += 1 + ROMFetch(8, 1, 2, 0, 1);
                    ctx.R1 = Read8(ctx.R4 + 4, 1927377633);
                    ctx.R2 = 0;
                    Write8(ctx.R4 + 11, (byte)(ctx.R1 & 0xFF));
                    ctx.R0 = 255;
                    alu = ctx.R0;
                    alu = alu & ctx.R1;
                    ctx.R0 = alu;
                    ctx.R1 = ctx.R6 + 1;
                    ctx.R10 = ctx.R1;
                    ctx.R1 = 64;
                    ctx.R1 = ctx.R1 + ctx.R4;
                    ctx.R9 = ctx.R1;
                    uint zScratch5 = ctx.R0;
                    ctx.Z = zScratch5 == 0;
                    if (!ctx.Z) Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    else {
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L23;
                    }
                    Scheduler.Cycles += ROMFetch(0, 1, 1, 0, 0);
                    Write8(ctx.R4 + 9, (byte)(ctx.R2 & 0xFF));
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L26;
                }
                // Status bit 7 is clear. Bit 2 of the status byte selects the decrement of byte 13
                // below; otherwise control goes to L13.
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 4;
                alu = ctx.R0;
                alu = alu & ctx.R2;
                ctx.R0 = alu;
                uint zScratch6 = ctx.R0;
                ctx.Z = zScratch6 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L13;
                }
                Scheduler.Cycles += 1 + ROMFetch(9, 1, 2, 0, 1);
                // Decrements byte 13 and tests its low byte as a signed 8-bit value. A positive
                // result goes to L27. Results of 0 or negative reach L12: for example, 1 becomes
                // 0, and 0 wraps to 255, which reads as -1.
                ctx.R0 = Read8(ctx.R4 + 13, 1935700832);
                ctx.R0 = ctx.R0 + 4294967295;
                Write8(ctx.R4 + 13, (byte)(ctx.R0 & 0xFF));
                ctx.R2 = 255;
                alu = ctx.R0;
                alu = alu & ctx.R2;
                ctx.R0 = alu;
                ctx.R0 = ctx.R0 << 24;
                ctx.R1 = ctx.R6 + 1;
                ctx.R10 = ctx.R1;
                ctx.R2 = 64;
                ctx.R2 = ctx.R2 + ctx.R4;
                ctx.R9 = ctx.R2;
                cmpTemp = ctx.R0;
                cmpR = 0;
                cmpResult = cmpTemp - cmpR;
                ctx.N = (int)cmpResult < 0;
                ctx.Z = cmpResult == 0;
                ctx.V = ((int)((cmpTemp ^ cmpR) & (cmpTemp ^ cmpResult)) < 0);
                if (ctx.Z || ctx.N != ctx.V) Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                else {
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L27;
                }
                // Passes the index in R0 (kept to its low 8 bits) to CgbOscOff. Resumption after
                // an unwind follows the same rule as the first call. The status byte is then
                // zeroed, and L31 clears byte 29.
                L12:
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = ctx.R6 << 24;
                uint shifted = ctx.R0 >> 24;
                ctx.N = (int)shifted < 0;
                ctx.Z = shifted == 0;
                ctx.C = (ctx.R0 & 0x800000) != 0;
                ctx.R0 = shifted;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134937791;
                Funcs.CgbOscOff(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134937790)) return;
                Scheduler.Cycles += ROMFetch(1, 1, 1, 0, 0);
                ctx.R0 = 0;
                Write8(ctx.R4 + 0, (byte)(ctx.R0 & 0xFF));
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L31;
                // Requires status bit 6 together with a nonzero value in bits 0–1. If so, it
                // clears those two bits (status & 252) and reloads byte 11 from byte 7. If either
                // condition fails, control falls through to L14.
                L13:
                Scheduler.Cycles += ROMFetch(9, 0, 0, 0, 0);
                ctx.R0 = 64;
                alu = ctx.R0;
                alu = alu & ctx.R1;
                ctx.R0 = alu;
                ctx.R2 = ctx.R6 + 1;
                ctx.R10 = ctx.R2;
                ctx.R2 = 64;
                ctx.R2 = ctx.R2 + ctx.R4;
                ctx.R9 = ctx.R2;
                uint zScratch7 = ctx.R0;
                ctx.Z = zScratch7 == 0;
                if (ctx.Z) Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                else {
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 3;
                    alu = ctx.R0;
                    alu = alu & ctx.R1;
                    ctx.R0 = alu;
                    uint zScratch8 = ctx.R0;
                    ctx.Z = zScratch8 == 0;
                    if (ctx.Z) Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    else {
                        Scheduler.Cycles += 1 + ROMFetch(6, 1, 1, 2, 0);
                        ctx.R0 = 252;
                        alu = ctx.R0;
                        alu = alu & ctx.R1;
                        ctx.R0 = alu;
                        ctx.R2 = 0;
                        Write8(ctx.R4 + 0, (byte)(ctx.R0 & 0xFF));
                        ctx.R1 = Read8(ctx.R4 + 7, 553591039);
                        Write8(ctx.R4 + 11, (byte)(ctx.R1 & 0xFF));
                        ctx.R0 = 255;
                        alu = ctx.R0;
                        alu = alu & ctx.R1;
                        ctx.R0 = alu;
                        uint zScratch9 = ctx.R0;
                        ctx.Z = zScratch9 == 0;
                        // A zero byte 7 goes straight to L15. Otherwise byte 29 gets bit 0 set,
                        // and, except for index 3, R8 takes byte 7 before the countdown at L26.
                        if (ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L15;
                        }
                        Scheduler.Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
                        ctx.R0 = 1;
                        ctx.R1 = Read8(ctx.R4 + 29, 2002810720);
                        alu = ctx.R0;
                        alu = alu | ctx.R1;
                        ctx.R0 = alu;
                        Write8(ctx.R4 + 29, (byte)(ctx.R0 & 0xFF));
                        uint cmpTemp8 = ctx.R6;
                        uint cmpR8 = 3;
                        uint cmpResult8 = cmpTemp8 - cmpR8;
                        ctx.Z = cmpResult8 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L26;
                        }
                        Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        ctx.R2 = Read8(ctx.R4 + 7, 3766083705);
                        ctx.R8 = ctx.R2;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L26;
                    }
                }
                // While byte 11 is nonzero, only the countdown at L26 runs. When it has reached
                // zero, index 3 sets bit 0 of byte 29. CgbModVol is then called, and the low two
                // status bits are read afterwards to choose the next step.
                L14:
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = Read8(ctx.R4 + 11, 3514225014);
                uint zScratch10 = ctx.R0;
                ctx.Z = zScratch10 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L26;
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                cmpTemp = ctx.R6;
                cmpR = 3;
                cmpResult = cmpTemp - cmpR;
                ctx.Z = cmpResult == 0;
                if (!ctx.Z) Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                else {
                    Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 1;
                    ctx.R1 = Read8(ctx.R4 + 29, 2002810720);
                    alu = ctx.R0;
                    alu = alu | ctx.R1;
                    ctx.R0 = alu;
                    Write8(ctx.R4 + 29, (byte)(ctx.R0 & 0xFF));
                }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                orig = ctx.R4;
                alu = orig + 0;
                ctx.N = (int)alu < 0;
                ctx.Z = alu == 0;
                ctx.C = alu < orig;
                ctx.V = ((int)((orig ^ alu) & alu) < 0);
                ctx.R0 = alu;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134937885;
                Funcs.CgbModVol(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134937884)) return;
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = 3;
                ctx.R2 = Read8(ctx.R4 + 0, 671098880);
                alu = ctx.R0;
                alu = alu & ctx.R2;
                ctx.R0 = alu;
                uint zScratch11 = ctx.R0;
                ctx.Z = zScratch11 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L17;
                }
                // Low bits 0: decrements byte 9. A positive signed low byte goes to L16, which
                // reloads byte 11 from byte 7. Zero or negative falls into L15.
                Scheduler.Cycles += 1 + ROMFetch(4, 1, 2, 0, 1);
                ctx.R0 = Read8(ctx.R4 + 9, 1918923360);
                ctx.R0 = ctx.R0 + 4294967295;
                Write8(ctx.R4 + 9, (byte)(ctx.R0 & 0xFF));
                ctx.R1 = 255;
                alu = ctx.R0;
                alu = alu & ctx.R1;
                ctx.R0 = alu;
                ctx.R0 = ctx.R0 << 24;
                cmpTemp = ctx.R0;
                cmpR = 0;
                cmpResult = cmpTemp - cmpR;
                ctx.N = (int)cmpResult < 0;
                ctx.Z = cmpResult == 0;
                ctx.V = ((int)((cmpTemp ^ cmpR) & (cmpTemp ^ cmpResult)) < 0);
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L16;
                }
                // Byte 9 = (byte 10 × byte 12 + 255) >> 8, rounding up. For example, 15 × 128 =
                // 1920; adding 255 gives 2175, and 2175 >> 8 = 8. If byte 10 or byte 12 is zero,
                // the result is 0.
                L15:
                Scheduler.Cycles += 2 + ROMFetch(4, 1, 3, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R2 = Read8(ctx.R4 + 12, 470817808);
                ctx.R1 = Read8(ctx.R4 + 10, 1128809288);
                ctx.R0 = ctx.R2;
                Scheduler.Cycles += Multiply(ctx.R0);
                ctx.R0 = ctx.R1 * ctx.R0;
                ctx.R0 = ctx.R0 + 255;
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                ctx.R1 = 0;
                Write8(ctx.R4 + 9, (byte)(ctx.R0 & 0xFF));
                ctx.R0 = ctx.R0 << 24;
                cmpTemp = ctx.R0;
                cmpR = 0;
                cmpResult = cmpTemp - cmpR;
                ctx.Z = cmpResult == 0;
                ctx.V = ((int)((cmpTemp ^ cmpR) & (cmpTemp ^ cmpResult)) < 0);
                // A zero result goes to L12, which turns the record off. A nonzero result sets
                // status bit 2 and bit 0 of byte 29, sets R8 to 8 except for index 3, and jumps to
                // L27, skipping the countdown.
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L12;
                }
                Scheduler.Cycles += 2 + ROMFetch(2, 2, 4, 0, 2);
                ctx.R0 = 4;
                ctx.R2 = Read8(ctx.R4 + 0, 1881174048);
                alu = ctx.R0;
                alu = alu | ctx.R2;
                ctx.R0 = alu;
                Write8(ctx.R4 + 0, (byte)(ctx.R0 & 0xFF));
                ctx.R0 = 1;
                ctx.R1 = Read8(ctx.R4 + 29, 2002810720);
                alu = ctx.R0;
                alu = alu | ctx.R1;
                ctx.R0 = alu;
                Write8(ctx.R4 + 29, (byte)(ctx.R0 & 0xFF));
                cmpTemp = ctx.R6;
                cmpR = 3;
                cmpResult = cmpTemp - cmpR;
                ctx.Z = cmpResult == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L27;
                }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R2 = 8;
                ctx.R8 = ctx.R2;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L27;
                // Reloads byte 11 from byte 7 through the shared store at L25.
                L16:
                Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                ctx.R0 = Read8(ctx.R4 + 7, 671164417);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L25;
                // Dispatches on the low two status bits: 1 goes to L18, 2 to the block below, and
                // 3 to L22.
                L17:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                cmpTemp = ctx.R0;
                cmpR = 1;
                cmpResult = cmpTemp - cmpR;
                ctx.Z = cmpResult == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L19;
                }
                // Sets byte 9 from byte 25 and byte 11 to 7. L20 also arrives here after moving
                // the low status bits from 2 to 1.
                L18:
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = Read8(ctx.R4 + 25, 537337863);
                Write8(ctx.R4 + 9, (byte)(ctx.R0 & 0xFF));
                ctx.R0 = 7;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L25;
                L19:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                cmpTemp = ctx.R0;
                cmpR = 2;
                cmpResult = cmpTemp - cmpR;
                ctx.Z = cmpResult == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L22;
                }
                // Low bits 2: decrements byte 9 and compares it with byte 25. Both are shifted
                // into the top byte, so the comparison is signed 8-bit. If byte 9 is still
                // greater, L21 reloads byte 11 from byte 5.
                Scheduler.Cycles += 2 + ROMFetch(4, 1, 3, 0, 2);
                ctx.R0 = Read8(ctx.R4 + 9, 1918923360);
                ctx.R0 = ctx.R0 + 4294967295;
                Write8(ctx.R4 + 9, (byte)(ctx.R0 & 0xFF));
                ctx.R1 = 255;
                alu = ctx.R0;
                alu = alu & ctx.R1;
                ctx.R0 = alu;
                ctx.R0 = ctx.R0 << 24;
                ctx.R2 = Read8(ctx.R4 + 25, 1116226184);
                ctx.R1 = ctx.R2 << 24;
                cmpTemp = ctx.R0;
                cmpR = ctx.R1;
                cmpResult = cmpTemp - cmpR;
                ctx.N = (int)cmpResult < 0;
                ctx.Z = cmpResult == 0;
                ctx.V = ((int)((cmpTemp ^ cmpR) & (cmpTemp ^ cmpResult)) < 0);
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L21;
                }
                // If byte 6 is zero, the low status bits are cleared and L15 runs. Otherwise the
                // status byte is decremented, turning low bits 2 into 1. Byte 29 gets bit 0, R8 is
                // set to 8 except for index 3, and control goes to L18.
                L20:
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = Read8(ctx.R4 + 6, 3506753796);
                uint zScratch12 = ctx.R0;
                ctx.Z = zScratch12 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                    ctx.R0 = 252;
                    ctx.R1 = Read8(ctx.R4 + 0, 1881174048);
                    alu = ctx.R0;
                    alu = alu & ctx.R1;
                    ctx.R0 = alu;
                    Write8(ctx.R4 + 0, (byte)(ctx.R0 & 0xFF));
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L15;
                }
                Scheduler.Cycles += 2 + ROMFetch(1, 2, 4, 0, 2);
                ctx.R0 = Read8(ctx.R4 + 0, 1881174048);
                ctx.R0 = ctx.R0 + 4294967295;
                Write8(ctx.R4 + 0, (byte)(ctx.R0 & 0xFF));
                ctx.R0 = 1;
                ctx.R2 = Read8(ctx.R4 + 29, 2002810720);
                alu = ctx.R0;
                alu = alu | ctx.R2;
                ctx.R0 = alu;
                Write8(ctx.R4 + 29, (byte)(ctx.R0 & 0xFF));
                cmpTemp = ctx.R6;
                cmpR = 3;
                cmpResult = cmpTemp - cmpR;
                ctx.Z = cmpResult == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L18;
                }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 8;
                ctx.R8 = ctx.R0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L18;
                L21:
                Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                ctx.R0 = Read8(ctx.R4 + 5, 2053143136);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L25;
                // Low bits 3: increments byte 9 and compares it unsigned with byte 10. If it is
                // still below, L24 reloads byte 11 from byte 4. If it has reached byte 10, control
                // continues into L23.
                L22:
                Scheduler.Cycles += 2 + ROMFetch(2, 1, 3, 0, 2);
                ctx.R0 = Read8(ctx.R4 + 9, 1918923360);
                ctx.R0 = ctx.R0 + 1;
                Write8(ctx.R4 + 9, (byte)(ctx.R0 & 0xFF));
                ctx.R1 = 255;
                alu = ctx.R0;
                alu = alu & ctx.R1;
                ctx.R0 = alu;
                ctx.R2 = Read8(ctx.R4 + 10, 3541357332);
                uint cmpTemp9 = ctx.R0;
                uint cmpR9 = ctx.R2;
                ctx.C = cmpTemp9 >= cmpR9;
                if (!ctx.C) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L24;
                }
                // Decrements the status byte (3 becomes 2) and loads byte 11 from byte 5. If byte
                // 5 is zero, control goes to L20 at once. Otherwise byte 29 gets bit 0, byte 9 is
                // set to byte 10, and R8 takes byte 5 except for index 3.
                L23:
                Scheduler.Cycles += 2 + ROMFetch(4, 1, 2, 2, 1);
                ctx.R0 = Read8(ctx.R4 + 0, 570434048);
                ctx.R0 = ctx.R0 + 4294967295;
                ctx.R2 = 0;
                Write8(ctx.R4 + 0, (byte)(ctx.R0 & 0xFF));
                ctx.R1 = Read8(ctx.R4 + 5, 553591039);
                Write8(ctx.R4 + 11, (byte)(ctx.R1 & 0xFF));
                ctx.R0 = 255;
                alu = ctx.R0;
                alu = alu & ctx.R1;
                ctx.R0 = alu;
                uint zScratch13 = ctx.R0;
                ctx.Z = zScratch13 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L20;
                }
                Scheduler.Cycles += 2 + ROMFetch(2, 1, 2, 2, 1);
                ctx.R0 = 1;
                ctx.R1 = Read8(ctx.R4 + 29, 2002810720);
                alu = ctx.R0;
                alu = alu | ctx.R1;
                ctx.R0 = alu;
                Write8(ctx.R4 + 29, (byte)(ctx.R0 & 0xFF));
                ctx.R0 = Read8(ctx.R4 + 10, 771960323);
                Write8(ctx.R4 + 9, (byte)(ctx.R0 & 0xFF));
                cmpTemp = ctx.R6;
                cmpR = 3;
                cmpResult = cmpTemp - cmpR;
                ctx.Z = cmpResult == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L26;
                }
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                ctx.R2 = Read8(ctx.R4 + 5, 3758219265);
                ctx.R8 = ctx.R2;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L26;
                L24:
                Scheduler.Cycles += 1 + ROMFetch(0, 0, 0, 0, 1);
                ctx.R0 = Read8(ctx.R4 + 4, 2061531872);
                // Shared store of the chosen reload value into byte 11.
                L25:
                Scheduler.Cycles += ROMFetch(0, 1, 0, 0, 0);
                Write8(ctx.R4 + 11, (byte)(ctx.R0 & 0xFF));
                // Decrements byte 11. If the copy in sp+0 is zero, it is decremented to 0xFFFFFFFF
                // and L14 runs once more. On the next arrival sp+0 is nonzero, so control falls
                // through to L27.
                L26:
                Scheduler.Cycles += 2 + ROMFetch(1, 1, 2, 1, 1);
                ctx.R0 = Read8(ctx.R4 + 11, 1927312096);
                ctx.R0 = ctx.R0 + 4294967295;
                Write8(ctx.R4 + 11, (byte)(ctx.R0 & 0xFF));
                ctx.R0 = Loads.Word(ctx.R13 + 0, 3506622722);
                uint zScratch14 = ctx.R0;
                ctx.Z = zScratch14 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(1, 1, 1, 0, 0);
                    ctx.R0 = ctx.R0 + 4294967295;
                    Write32(ctx.R13 + 0, ctx.R0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L14;
                }
                // Bit 1 of byte 29 selects the update of the word at offset 32 and of byte 26.
                // When it is clear, control goes on to the bit 0 test.
                L27:
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = 2;
                ctx.R1 = Read8(ctx.R4 + 29, 671098880);
                alu = ctx.R0;
                alu = alu & ctx.R1;
                ctx.R0 = alu;
                uint zScratch15 = ctx.R0;
                ctx.Z = zScratch15 == 0;
                if (ctx.Z) Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint cmpTemp10 = ctx.R6;
                    uint cmpR10 = 3;
                    uint cmpResult10 = cmpTemp10 - cmpR10;
                    ctx.N = (int)cmpResult10 < 0;
                    ctx.Z = cmpResult10 == 0;
                    ctx.V = ((int)((cmpTemp10 ^ cmpR10) & (cmpTemp10 ^ cmpResult10)) < 0);
                    // Index 4 skips straight to L29. Indexes 1–3 update the word at offset 32 only
                    // when bit 3 of record byte 1 is set.
                    if (!ctx.Z && ctx.N == ctx.V) Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    else {
                        Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = 8;
                        ctx.R2 = Read8(ctx.R4 + 1, 671098880);
                        alu = ctx.R0;
                        alu = alu & ctx.R2;
                        ctx.R0 = alu;
                        uint zScratch16 = ctx.R0;
                        ctx.Z = zScratch16 == 0;
                        if (ctx.Z) Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        else {
                            Scheduler.Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
                            ctx.R0 = 67109001;
                            // Reads the byte at 67109001. If it is at most 63, the word at offset
                            // 32 becomes (word + 2) & 2044; for example, 1001 becomes 1003 & 2044
                            // = 1000. If it is 64–127, the word becomes (word + 1) & 2046. Above
                            // 127, the word is left unchanged.
                            ctx.R0 = Read8(ctx.R0 + 0, 3691568136);
                            uint cmpTemp11 = ctx.R0;
                            uint cmpR11 = 63;
                            uint cmpResult11 = cmpTemp11 - cmpR11;
                            ctx.N = (int)cmpResult11 < 0;
                            ctx.Z = cmpResult11 == 0;
                            ctx.V = ((int)((cmpTemp11 ^ cmpR11) & (cmpTemp11 ^ cmpResult11)) < 0);
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 2 + ROMFetch(1, 1, 2, 0, 2);
                                ctx.R0 = Loads.Word(ctx.R4 + 32, 1224886530);
                                ctx.R0 = ctx.R0 + 2;
                                ctx.R1 = 2044;
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                goto L28;
                            }
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                            uint cmpTemp12 = ctx.R0;
                            uint cmpR12 = 127;
                            uint cmpResult12 = cmpTemp12 - cmpR12;
                            ctx.N = (int)cmpResult12 < 0;
                            ctx.Z = cmpResult12 == 0;
                            ctx.V = ((int)((cmpTemp12 ^ cmpR12) & (cmpTemp12 ^ cmpResult12)) < 0);
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                goto L29;
                            }
                            Scheduler.Cycles += 2 + ROMFetch(1, 1, 1, 0, 2);
                            ctx.R0 = Loads.Word(ctx.R4 + 32, 1225017604);
                            ctx.R0 = ctx.R0 + 1;
                            ctx.R1 = 2046;
                            L28:
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            alu = ctx.R0;
                            alu = alu & ctx.R1;
                            ctx.R0 = alu;
                            Write32(ctx.R4 + 32, ctx.R0);
                        }
                    }
                    // Indexes 1–3 write the low byte of the word at offset 32 to the sp+16
                    // address. Index 4 instead keeps bit 3 of the byte already at that address and
                    // ORs the word into it.
                    L29:
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint cmpTemp13 = ctx.R6;
                    uint cmpR13 = 4;
                    uint cmpResult13 = cmpTemp13 - cmpR13;
                    ctx.Z = cmpResult13 == 0;
                    if (ctx.Z) Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    else {
                        Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 2, 1);
                        ctx.R0 = Loads.Word(ctx.R4 + 32, 1879601160);
                        ctx.R1 = Loads.Word(ctx.R13 + 16, 3758743561);
                        Write8(ctx.R1 + 0, (byte)(ctx.R0 & 0xFF));
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L30;
                    }
                    Scheduler.Cycles += 3 + ROMFetch(1, 1, 2, 1, 2);
                    ctx.R2 = Loads.Word(ctx.R13 + 16, 554180872);
                    ctx.R0 = Read8(ctx.R2 + 0, 1073823745);
                    ctx.R1 = 8;
                    alu = ctx.R1;
                    alu = alu & ctx.R0;
                    ctx.R1 = alu;
                    ctx.R0 = Loads.Word(ctx.R4 + 32, 1880125456);
                    ctx.R0 = ctx.R0 | ctx.R1;
                    Write8(ctx.R2 + 0, (byte)(ctx.R0 & 0xFF));
                    // Byte 26 becomes (byte 26 & 192) + byte 33 and is mirrored to the sp+20
                    // address. For example, 0xC5 with byte 33 = 0x10 gives 0xC0 + 0x10 = 0xD0.
                    L30:
                    Scheduler.Cycles += 3 + ROMFetch(4, 1, 3, 1, 3);
                    ctx.R0 = 192;
                    ctx.R1 = Read8(ctx.R4 + 26, 471931937);
                    alu = ctx.R0;
                    alu = alu & ctx.R1;
                    ctx.R0 = alu;
                    ctx.R1 = ctx.R4;
                    ctx.R1 = ctx.R1 + 33;
                    ctx.R1 = Read8(ctx.R1 + 0, 1990227616);
                    ctx.R0 = ctx.R1 + ctx.R0;
                    Write8(ctx.R4 + 26, (byte)(ctx.R0 & 0xFF));
                    ctx.R2 = 255;
                    alu = ctx.R0;
                    alu = alu & ctx.R2;
                    ctx.R0 = alu;
                    ctx.R1 = Loads.Word(ctx.R13 + 20, 536944641);
                    Write8(ctx.R1 + 0, (byte)(ctx.R0 & 0xFF));
                }
                // Bit 0 of byte 29 triggers a read-modify-write of the byte at 67108993: the bits
                // set in record byte 28 are cleared, then those in byte 27 are set. For example,
                // 0xFF with 0x11 and 0x01 gives 0xEE | 0x01 = 0xEF.
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = 1;
                ctx.R2 = Read8(ctx.R4 + 29, 671098880);
                alu = ctx.R0;
                alu = alu & ctx.R2;
                ctx.R0 = alu;
                uint zScratch17 = ctx.R0;
                ctx.Z = zScratch17 == 0;
                if (ctx.Z) Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                else {
                    Scheduler.Cycles += 4 + ROMFetch(2, 2, 3, 2, 2);
                    ctx.R1 = 67108993;
                    ctx.R0 = Read8(ctx.R1 + 0, 1133527952);
                    ctx.R2 = Read8(ctx.R4 + 28, 2128772834);
                    alu = ctx.R2;
                    alu = ~alu;
                    ctx.R0 = ctx.R0 & alu;
                    ctx.R2 = Read8(ctx.R4 + 27, 1879601160);
                    ctx.R0 = ctx.R0 | ctx.R2;
                    Write8(ctx.R1 + 0, (byte)(ctx.R0 & 0xFF));
                    uint cmpTemp14 = ctx.R6;
                    uint cmpR14 = 3;
                    uint cmpResult14 = cmpTemp14 - cmpR14;
                    ctx.Z = cmpResult14 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Index 3 looks up the byte at 136772592 + byte 9 and writes it to the
                        // sp+12 address. If bit 7 of byte 26 is set, it writes 128 to the sp+8
                        // address, writes byte 26 to the sp+20 address, and then clears that bit.
                        Scheduler.Cycles += 5 + ROMFetch(4, 1, 3, 3, 3);
                        ctx.R0 = 136772592;
                        ctx.R1 = Read8(ctx.R4 + 9, 2013296640);
                        ctx.R0 = ctx.R1 + ctx.R0;
                        ctx.R0 = Read8(ctx.R0 + 0, 1880125456);
                        ctx.R2 = Loads.Word(ctx.R13 + 12, 562045312);
                        Write8(ctx.R2 + 0, (byte)(ctx.R0 & 0xFF));
                        ctx.R1 = 128;
                        ctx.R0 = ctx.R1;
                        ctx.R2 = Read8(ctx.R4 + 26, 671098880);
                        alu = ctx.R0;
                        alu = alu & ctx.R2;
                        ctx.R0 = alu;
                        uint zScratch18 = ctx.R0;
                        ctx.Z = zScratch18 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L31;
                        }
                        Scheduler.Cycles += 4 + ROMFetch(0, 1, 3, 4, 2);
                        ctx.R0 = Loads.Word(ctx.R13 + 8, 2124447392);
                        Write8(ctx.R0 + 0, (byte)(ctx.R1 & 0xFF));
                        ctx.R0 = Read8(ctx.R4 + 26, 1879601160);
                        ctx.R1 = Loads.Word(ctx.R13 + 20, 545202303);
                        Write8(ctx.R1 + 0, (byte)(ctx.R0 & 0xFF));
                        ctx.R0 = 127;
                        ctx.R2 = Read8(ctx.R4 + 26, 1990227616);
                        alu = ctx.R0;
                        alu = alu & ctx.R2;
                        ctx.R0 = alu;
                        Write8(ctx.R4 + 26, (byte)(ctx.R0 & 0xFF));
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L31;
                    }
                    // Other indexes write (byte 9 << 4) + (R8 & 15) to the sp+12 address; for
                    // example, byte 9 = 10 and R8 = 8 give 168. They then write byte 26 | 128 to
                    // the sp+20 address, leaving byte 26 itself unchanged.
                    Scheduler.Cycles += 4 + ROMFetch(6, 0, 4, 2, 4);
                    ctx.R0 = 15;
                    ctx.R1 = ctx.R8;
                    alu = ctx.R1;
                    alu = alu & ctx.R0;
                    ctx.R1 = alu;
                    ctx.R8 = ctx.R1;
                    ctx.R2 = Read8(ctx.R4 + 9, 1145062464);
                    ctx.R0 = ctx.R2 << 4;
                    ctx.R0 = ctx.R0 + ctx.R8;
                    ctx.R1 = Loads.Word(ctx.R13 + 12, 578822784);
                    Write8(ctx.R1 + 0, (byte)(ctx.R0 & 0xFF));
                    ctx.R2 = 128;
                    ctx.R0 = Read8(ctx.R4 + 26, 2567280901);
                    alu = ctx.R0;
                    alu = alu | ctx.R2;
                    ctx.R0 = alu;
                    ctx.R1 = Loads.Word(ctx.R13 + 20, 771829249);
                    Write8(ctx.R1 + 0, (byte)(ctx.R0 & 0xFF));
                    cmpTemp = ctx.R6;
                    cmpR = 1;
                    cmpResult = cmpTemp - cmpR;
                    ctx.Z = cmpResult == 0;
                    // Index 1 only: reads back the byte at the sp+8 address. If its bit 3 is
                    // clear, byte 26 | 128 (R2 still holds 128) is written to the sp+20 address
                    // once more.
                    if (!ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + ROMFetch(3, 0, 1, 1, 1);
                        ctx.R0 = Loads.Word(ctx.R13 + 8, 537403400);
                        ctx.R1 = Read8(ctx.R0 + 0, 1074282504);
                        ctx.R0 = 8;
                        alu = ctx.R0;
                        alu = alu & ctx.R1;
                        ctx.R0 = alu;
                        uint zScratch19 = ctx.R0;
                        ctx.Z = zScratch19 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 2);
                            ctx.R0 = Read8(ctx.R4 + 26, 2567280901);
                            ctx.R0 = ctx.R0 | ctx.R2;
                            ctx.R1 = Loads.Word(ctx.R13 + 20, 536879104);
                            Write8(ctx.R1 + 0, (byte)(ctx.R0 & 0xFF));
                        }
                    }
                }
                // Every path that handled the record clears byte 29 here. Skipped records bypass
                // this and enter at L32.
                L31:
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R0 = 0;
                Write8(ctx.R4 + 29, (byte)(ctx.R0 & 0xFF));
                // Moves to the prepared next index and pointer. The signed compare exits after
                // index 4; for example, R6 = 5 gives 5 - 4 = 1, which is greater than zero.
                L32:
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R6 = ctx.R10;
                ctx.R4 = ctx.R9;
                uint cmpTemp15 = ctx.R6;
                uint cmpR15 = 4;
                uint cmpResult15 = cmpTemp15 - cmpR15;
                ctx.N = (int)cmpResult15 < 0;
                ctx.Z = cmpResult15 == 0;
                ctx.C = cmpTemp15 >= cmpR15;
                ctx.V = ((int)((cmpTemp15 ^ cmpR15) & (cmpTemp15 ^ cmpResult15)) < 0);
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            // Releases the 28 local bytes. It then pops three words into R3–R5 and moves them into
            // R8–R10, then pops R4–R7, mirroring the push order of the prologue.
            Scheduler.Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 28;
            uint popSP = ctx.R13;
            uint popAddr = popSP;
            ctx.R3 = Read32(popAddr + 0, 1184974497);
            ctx.R4 = Read32(popAddr + 4, 1184974497);
            ctx.R5 = Read32(popAddr + 8, 1184974497);
            Scheduler.Cycles -= SequentialSaving(popAddr, 3);
            popSP = popSP + 12;
            ctx.R13 = popSP;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint popSP1 = ctx.R13;
            uint popAddr1 = popSP1;
            ctx.R4 = Read32(popAddr1 + 0, 1191200512);
            ctx.R5 = Read32(popAddr1 + 4, 1191200512);
            ctx.R6 = Read32(popAddr1 + 8, 1191200512);
            ctx.R7 = Read32(popAddr1 + 12, 1191200512);
            Scheduler.Cycles -= SequentialSaving(popAddr1, 4);
            popSP1 = popSP1 + 16;
            ctx.R13 = popSP1;
            uint popSP2 = ctx.R13;
            uint popAddr2 = popSP2;
            // Pops the return address into R0 and charges the jump cost. If it equals the entry
            // address, the C# method simply returns. Otherwise a target inside the 0x448 bytes
            // starting at 134937310 throws JumpError, and any other target is handed to
            // IndirectJump.
            ctx.R0 = Read32(popAddr2 + 0, 0);
            ctx.R13 = popSP2 + 4;
            Scheduler.Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            if ((ctx.R0 & ~1u) != programCounter) {
                if ((ctx.R0 & ~1u) - 134937310u < 0x448u) throw Recomp.JumpError(nameof(CgbSound), 134938404u, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
