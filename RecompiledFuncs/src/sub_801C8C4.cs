/*
 * Runs a guest routine on the shared register context. It saves R4–R7, R8–R10 and the link value
 * on the guest stack, keeps the four incoming arguments in R4, R6, R9 and R10, and calls
 * sub_801CF14. When the low byte of that call's result is nonzero, it returns 0 in R0. Otherwise
 * it makes sure a block pointer stored at a fixed guest address is set, fills parts of that block,
 * and runs a chain of window and menu calls on it before returning 1. Every step adds estimated
 * cycles to the scheduler, and each call is followed by an unwind check.
 */
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Arguments arrive in R0–R3 and the result leaves in R0. R14 must hold the caller's
            /// return value, because the epilogue compares the popped value against it. R13 must
            /// point at writable guest stack with room for 32 bytes of saved registers.
            /// </summary>
            public static void sub_801C8C4(LibRecomp.RecompContext ctx) {
                // The low bit is cleared so that the check at the end matches the popped return
                // value whether or not that value has its low bit set.
                uint returnAddress = ctx.R14 & 4294967294u;
                // Pending scheduler events are serviced only here at entry; the later cycle
                // additions in this method never call HandleEvents themselves.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // First push: R4, R5, R6, R7 and R14 go to the five words just below the old stack
                // pointer, lowest register at the lowest address, and R13 drops by 20. The cycle
                // total is then reduced by SequentialSaving for the five-word burst.
                uint spBeforePush = ctx.R13;
                uint pushBase = spBeforePush - 20;
                AGBModern.Memory.Write32(pushBase, ctx.R4);
                AGBModern.Memory.Write32(pushBase + 4, ctx.R5);
                AGBModern.Memory.Write32(pushBase + 8, ctx.R6);
                AGBModern.Memory.Write32(pushBase + 12, ctx.R7);
                AGBModern.Memory.Write32(pushBase + 16, ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
                ctx.R13 = spBeforePush - 20;
                // R8–R10 are staged through R5–R7, whose old values are already saved, and pushed
                // as a second 12-byte block below the first.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                uint spBeforeHighPush = ctx.R13;
                uint highPushBase = spBeforeHighPush - 12;
                AGBModern.Memory.Write32(highPushBase, ctx.R5);
                AGBModern.Memory.Write32(highPushBase + 4, ctx.R6);
                AGBModern.Memory.Write32(highPushBase + 8, ctx.R7);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(highPushBase, 3);
                ctx.R13 = spBeforeHighPush - 12;
                // The arguments are parked in the registers this routine reads back after its
                // calls: R4 keeps the first argument, R6 the second, R9 the third and R10 the
                // fourth.
                ctx.R4 = ctx.R0;
                // Adding zero mirrors a flag-setting move. N and Z follow the value, while C and V
                // always end false, because a sum with 0 can neither wrap nor overflow.
                uint argValue = ctx.R1;
                uint argAddend = 0;
                uint argSum = argValue + argAddend;
                ctx.N = ((int)(argSum) < 0);
                ctx.Z = (argSum == 0);
                ctx.C = (argSum < argValue);
                ctx.V = ((int)((argValue ^ argSum) & (argAddend ^ argSum)) < 0);
                ctx.R6 = argSum;
                ctx.R9 = ctx.R2;
                ctx.R10 = ctx.R3;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Each call sets R14 to an odd link value. The matching TryResumeAt address is
                // that value minus one, which is the same address with the low bit cleared:
                // 134334683 pairs with 134334682.
                ctx.R14 = 134334683;
                Funcs.sub_801CF14(ctx);
                // If an unwind is in progress and TryResumeAt declines this point, the method
                // returns at once. It skips every later step, including the stack restore at the
                // end.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134334682)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the callee's result, so Z becomes
                // true exactly when that byte is 0. For example, 256 << 24 wraps to 0 and takes
                // the long path.
                ctx.R0 = ctx.R0 << 24;
                uint resultByte = ctx.R0;
                uint resultZero = 0;
                uint resultDiff = resultByte - resultZero;
                ctx.Z = (resultDiff == 0);
                ctx.C = (resultByte >= resultZero);
                ctx.V = ((int)((resultByte ^ resultZero) & (resultByte ^ resultDiff)) < 0);
                uint failResult;
                // A zero low byte takes the long path ending in R0 = 1. Any other value goes to
                // the else branch and returns R0 = 0.
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    // R5 holds a fixed guest address whose word is the block pointer. R5 is reread
                    // throughout this branch, so every later Loads.Word(ctx.R5, …) fetches the
                    // current block base.
                    ctx.R5 = 33796676;
                    ctx.R0 = Loads.Word(ctx.R5, 3506753796);
                    uint bufferPtr = ctx.R0;
                    uint bufferZero = 0;
                    uint bufferDiff = bufferPtr - bufferZero;
                    ctx.N = ((int)(bufferDiff) < 0);
                    ctx.Z = (bufferDiff == 0);
                    ctx.C = (bufferPtr >= bufferZero);
                    ctx.V = ((int)((bufferPtr ^ bufferZero) & (bufferPtr ^ bufferDiff)) < 0);
                    uint allocFlags;
                    // A nonzero stored pointer is reused as it is; only a zero word leads to the
                    // allocation.
                    if (ctx.Z != true) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                        // MemoryAlloc is called with R0 = 1364 and R1 = 8. Whatever it returns in
                        // R0 is written back to the fixed address, where the reads below pick it
                        // up.
                        ctx.R0 = 1364;
                        allocFlags = 8;
                        ctx.N = ((int)(allocFlags) < 0);
                        ctx.Z = (allocFlags == 0);
                        ctx.R1 = allocFlags;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134334709;
                        Funcs.MemoryAlloc(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134334708)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                        AGBModern.Memory.Write32(ctx.R5, ctx.R0);
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                    // The first word of the block receives the first argument, kept in R4, before
                    // sub_801CF94 runs.
                    ctx.R0 = Loads.Word(ctx.R5, 4026593280);
                    AGBModern.Memory.Write32(ctx.R0, ctx.R4);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134334719;
                    Funcs.sub_801CF94(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134334718)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(13, 3, 3, 1, 1);
                    // Because 157 << 3 = 1256 and 158 << 3 = 1264, the layout used here is: a
                    // count word at base + 1256 set to the second argument, a pointer word at base
                    // + 1260, and 24-byte records starting at base + 1264. R8 is left holding 1260
                    // for reuse below.
                    ctx.R0 = Loads.Word(ctx.R5, 14942436);
                    ctx.R4 = 157;
                    ctx.R4 = ctx.R4 << 3;
                    ctx.R1 = ctx.R0 + ctx.R4;
                    AGBModern.Memory.Write32(ctx.R1, ctx.R6);
                    ctx.R1 = 1260;
                    ctx.R8 = ctx.R1;
                    ctx.R2 = ctx.R0 + ctx.R1;
                    // (R6 << 1) + R6 followed by << 3 multiplies by 24, so the pointer stored at
                    // base + 1260 names record number R6. For example, R6 = 2 gives 48 + 1264,
                    // which is base + 1312.
                    ctx.R1 = ctx.R6 << 1;
                    ctx.R1 = ctx.R1 + ctx.R6;
                    ctx.R1 = ctx.R1 << 3;
                    ctx.R7 = 158;
                    ctx.R7 = ctx.R7 << 3;
                    ctx.R1 = ctx.R1 + ctx.R7;
                    ctx.R1 = ctx.R0 + ctx.R1;
                    AGBModern.Memory.Write32(ctx.R2, ctx.R1);
                    // RestoreSavedWindows receives base + 1264 in R0, the start of the record
                    // area. R7 stays at 1264 for the later ShowWindows call.
                    uint windowsBase = ctx.R0;
                    uint windowsOffset = ctx.R7;
                    uint windowsAddr = windowsBase + windowsOffset;
                    ctx.N = ((int)(windowsAddr) < 0);
                    ctx.Z = (windowsAddr == 0);
                    ctx.C = (windowsAddr < windowsBase);
                    ctx.V = ((int)((windowsBase ^ windowsAddr) & (windowsOffset ^ windowsAddr)) < 0);
                    ctx.R0 = windowsAddr;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134334757;
                    Funcs.RestoreSavedWindows(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134334756)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += 7 + CPUTiming.ROMFetch(10, 2, 5, 5, 4);
                    // The block base is reloaded after the call and R4 becomes base + 1256, so R2
                    // is the count word as it stands after RestoreSavedWindows. The destination R1
                    // is base + 1264 + 24 × count.
                    ctx.R1 = Loads.Word(ctx.R5, 1747085346);
                    ctx.R4 = ctx.R1 + ctx.R4;
                    ctx.R2 = Loads.Word(ctx.R4, 411048064);
                    ctx.R0 = ctx.R2 << 1;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 << 3;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R1 = ctx.R1 + ctx.R7;
                    // The 24 bytes at guest address 135118420 are copied to that record as two
                    // 12-byte groups. Each group is loaded into R2–R4 and stored with the same
                    // sequential cycle saving, and R0 and R1 advance by 12 after each group.
                    ctx.R0 = 135118420;
                    uint templateSrc = ctx.R0;
                    uint templateRead = templateSrc;
                    ctx.R2 = AGBModern.Memory.Read32(templateRead, 3357329436);
                    ctx.R3 = AGBModern.Memory.Read32(templateRead + 4, 3357329436);
                    ctx.R4 = AGBModern.Memory.Read32(templateRead + 8, 3357329436);
                    AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(templateRead, 3);
                    ctx.R0 = templateSrc + 12;
                    uint templateDst = ctx.R1;
                    uint templateWrite = templateDst;
                    AGBModern.Memory.Write32(templateWrite, ctx.R2);
                    AGBModern.Memory.Write32(templateWrite + 4, ctx.R3);
                    AGBModern.Memory.Write32(templateWrite + 8, ctx.R4);
                    AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(templateWrite, 3);
                    ctx.R1 = templateDst + 12;
                    uint templateSrcTail = ctx.R0;
                    uint templateReadTail = templateSrcTail;
                    ctx.R2 = AGBModern.Memory.Read32(templateReadTail, 1747609642);
                    ctx.R3 = AGBModern.Memory.Read32(templateReadTail + 4, 1747609642);
                    ctx.R4 = AGBModern.Memory.Read32(templateReadTail + 8, 1747609642);
                    AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(templateReadTail, 3);
                    ctx.R0 = templateSrcTail + 12;
                    uint templateDstTail = ctx.R1;
                    uint templateWriteTail = templateDstTail;
                    AGBModern.Memory.Write32(templateWriteTail, ctx.R2);
                    AGBModern.Memory.Write32(templateWriteTail + 4, ctx.R3);
                    AGBModern.Memory.Write32(templateWriteTail + 8, ctx.R4);
                    AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(templateWriteTail, 3);
                    ctx.R1 = templateDstTail + 12;
                    // R0 becomes base + 1260 (through R8), so R1 is the record pointer stored
                    // earlier. The word at its offset 20 is set to base + 1360, since 170 << 3 =
                    // 1360. When the count word still equals the second argument, this is the
                    // record just filled from the 24 bytes.
                    ctx.R2 = Loads.Word(ctx.R5, 407902288);
                    ctx.R1 = ctx.R8;
                    ctx.R0 = ctx.R2 + ctx.R1;
                    ctx.R1 = Loads.Word(ctx.R0, 14352603);
                    ctx.R3 = 170;
                    ctx.R3 = ctx.R3 << 3;
                    ctx.R0 = ctx.R2 + ctx.R3;
                    AGBModern.Memory.Write32(ctx.R1 + 20, ctx.R0);
                    // The third argument in R9 may be 0, in which case the store is skipped.
                    // Otherwise its first word is written to offset 8 of the record chosen by the
                    // count word, because 1360 − 88 = 1272 = 1264 + 8. For example, count 1 writes
                    // to base + 1296.
                    ctx.R4 = ctx.R9;
                    uint listPtr = ctx.R4;
                    uint listZero = 0;
                    uint listDiff = listPtr - listZero;
                    ctx.N = ((int)(listDiff) < 0);
                    ctx.Z = (listDiff == 0);
                    ctx.C = (listPtr >= listZero);
                    ctx.V = ((int)((listPtr ^ listZero) & (listPtr ^ listDiff)) < 0);
                    uint entryBase;
                    uint entryOffset;
                    uint entryAddr;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 0, 1, 1, 2);
                        ctx.R1 = 157;
                        ctx.R1 = ctx.R1 << 3;
                        ctx.R0 = ctx.R2 + ctx.R1;
                        ctx.R1 = Loads.Word(ctx.R0, 406853696);
                        ctx.R0 = ctx.R1 << 1;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = ctx.R0 << 3;
                        ctx.R3 = ctx.R3 - 88;
                        ctx.R1 = ctx.R2 + ctx.R3;
                        entryBase = ctx.R1;
                        entryOffset = ctx.R0;
                        entryAddr = entryBase + entryOffset;
                        ctx.N = ((int)(entryAddr) < 0);
                        ctx.Z = (entryAddr == 0);
                        ctx.C = (entryAddr < entryBase);
                        ctx.V = ((int)((entryBase ^ entryAddr) & (entryOffset ^ entryAddr)) < 0);
                        ctx.R1 = entryAddr;
                        ctx.R0 = Loads.Word(ctx.R4, 1747478568);
                        AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                    }
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    // sub_8012D08 gets the record pointer from base + 1260 in R0 and the fourth
                    // argument (R10) in R1. ResetUnusedInputStruct then runs with whatever
                    // registers remain.
                    ctx.R0 = Loads.Word(ctx.R5, 1744857088);
                    ctx.R0 = ctx.R0 + ctx.R8;
                    ctx.R0 = Loads.Word(ctx.R0, 4160157686);
                    ctx.R1 = ctx.R10;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134334841;
                    Funcs.sub_8012D08(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134334840)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134334845;
                    Funcs.ResetUnusedInputStruct(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134334844)) {
                        return;
                    }
                    // ShowWindows is called with R0 = base + 1264 (R7 still holds 1264), R1 = 1
                    // and R2 = 1. Only N and Z follow the constant; C and V keep what the addition
                    // just above produced.
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R5, 553722113);
                    uint showBase = ctx.R0;
                    uint showOffset = ctx.R7;
                    uint showAddr = showBase + showOffset;
                    ctx.C = (showAddr < showBase);
                    ctx.V = ((int)((showBase ^ showAddr) & (showOffset ^ showAddr)) < 0);
                    ctx.R0 = showAddr;
                    ctx.R1 = 1;
                    uint showFlag = 1;
                    ctx.N = ((int)(showFlag) < 0);
                    ctx.Z = (showFlag == 0);
                    ctx.R2 = showFlag;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134334857;
                    Funcs.ShowWindows(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134334856)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    // R4 is set to base + 1204 before sub_801CE58. It is then passed again as R0
                    // to CreateMenuOnWindow, along with sub_801CE58's R0 result in R1, the fourth
                    // argument in R2 and the second argument in R3.
                    ctx.R4 = Loads.Word(ctx.R5, 405018660);
                    ctx.R0 = 1204;
                    uint menuBase = ctx.R4;
                    uint menuOffset = ctx.R0;
                    uint menuAddr = menuBase + menuOffset;
                    ctx.N = ((int)(menuAddr) < 0);
                    ctx.Z = (menuAddr == 0);
                    ctx.C = (menuAddr < menuBase);
                    ctx.V = ((int)((menuBase ^ menuAddr) & (menuOffset ^ menuAddr)) < 0);
                    ctx.R4 = menuAddr;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134334867;
                    Funcs.sub_801CE58(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134334866)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R1 = ctx.R0;
                    ctx.R0 = ctx.R4;
                    ctx.R2 = ctx.R10;
                    uint countValue = ctx.R6;
                    uint countAddend = 0;
                    uint countCopy = countValue + countAddend;
                    ctx.N = ((int)(countCopy) < 0);
                    ctx.Z = (countCopy == 0);
                    ctx.C = (countCopy < countValue);
                    ctx.V = ((int)((countValue ^ countCopy) & (countAddend ^ countCopy)) < 0);
                    ctx.R3 = countCopy;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134334879;
                    Funcs.CreateMenuOnWindow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134334878)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 1, 1, 3, 1);
                    // The word at the fixed address 33796680 is compared with the first block
                    // word, which holds the first argument stored earlier. Here R4 is the block
                    // base again, not base + 1204.
                    ctx.R0 = 33796680;
                    ctx.R4 = Loads.Word(ctx.R5, 1746954272);
                    ctx.R1 = Loads.Word(ctx.R0, 1115767425);
                    ctx.R0 = Loads.Word(ctx.R4, 3507343629);
                    uint savedId = ctx.R1;
                    uint currentId = ctx.R0;
                    uint idDiff = savedId - currentId;
                    ctx.N = ((int)(idDiff) < 0);
                    ctx.Z = (idDiff == 0);
                    ctx.C = (savedId >= currentId);
                    ctx.V = ((int)((savedId ^ currentId) & (savedId ^ idDiff)) < 0);
                    uint pagesBase;
                    uint pagesOffset;
                    uint pagesAddr;
                    if (ctx.Z != true) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Only when the two words are equal are the halfwords at 33796684 and
                        // 33796686 copied to base + 1228 and base + 1234. MenuUpdatePagesData is
                        // then called with base + 1204.
                        AGBModern.Scheduler.Cycles += 7 + CPUTiming.ROMFetch(7, 7, 3, 6, 1);
                        ctx.R0 = 33796684;
                        ctx.R1 = Loads.Halfword(ctx.R0, 413145248);
                        ctx.R2 = 1228;
                        ctx.R0 = ctx.R4 + ctx.R2;
                        AGBModern.Memory.Write16(ctx.R0, (ushort)(ctx.R1));
                        ctx.R0 = 33796686;
                        ctx.R1 = Loads.Halfword(ctx.R0, 417339616);
                        ctx.R3 = 1234;
                        ctx.R0 = ctx.R4 + ctx.R3;
                        AGBModern.Memory.Write16(ctx.R0, (ushort)(ctx.R1));
                        ctx.R1 = 1204;
                        pagesBase = ctx.R4;
                        pagesOffset = ctx.R1;
                        pagesAddr = pagesBase + pagesOffset;
                        ctx.N = ((int)(pagesAddr) < 0);
                        ctx.Z = (pagesAddr == 0);
                        ctx.C = (pagesAddr < pagesBase);
                        ctx.V = ((int)((pagesBase ^ pagesAddr) & (pagesOffset ^ pagesAddr)) < 0);
                        ctx.R0 = pagesAddr;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134334919;
                        Funcs.MenuUpdatePagesData(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134334918)) {
                            return;
                        }
                    }
                    // sub_801CC38 and sub_801CCD8 run on both outcomes of the comparison above,
                    // after which R0 is set to 1 as the result.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134334923;
                    Funcs.sub_801CC38(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134334922)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134334927;
                    Funcs.sub_801CCD8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134334926)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint successResult = 1;
                    ctx.N = ((int)(successResult) < 0);
                    ctx.Z = (successResult == 0);
                    ctx.R0 = successResult;
                } else {
                    // On this path R0 = 0 and the flags are set as for moving the constant 0 (Z
                    // true, N false). No call is made, and the stack still holds only the two
                    // pushed blocks.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    failResult = 0;
                    ctx.N = ((int)(failResult) < 0);
                    ctx.Z = (failResult == 0);
                    ctx.R0 = failResult;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // The epilogue undoes the prologue in reverse. The three high-register words are
                // popped through R3–R5 into R8–R10, then R4–R7, then the saved link value into R1,
                // raising R13 by 32 in total. R3 and R1 are overwritten in the process.
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                uint spBeforeHighPop = ctx.R13;
                uint highPopBase = spBeforeHighPop;
                ctx.R3 = AGBModern.Memory.Read32(highPopBase, 1184974497);
                ctx.R4 = AGBModern.Memory.Read32(highPopBase + 4, 1184974497);
                ctx.R5 = AGBModern.Memory.Read32(highPopBase + 8, 1184974497);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopBase, 3);
                ctx.R13 = spBeforeHighPop + 12;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint spBeforePop = ctx.R13;
                uint popBase = spBeforePop;
                ctx.R4 = AGBModern.Memory.Read32(popBase, 1191724808);
                ctx.R5 = AGBModern.Memory.Read32(popBase + 4, 1191724808);
                ctx.R6 = AGBModern.Memory.Read32(popBase + 8, 1191724808);
                ctx.R7 = AGBModern.Memory.Read32(popBase + 12, 1191724808);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
                ctx.R13 = spBeforePop + 16;
                uint spBeforeReturnPop = ctx.R13;
                uint returnPopBase = spBeforeReturnPop;
                ctx.R1 = AGBModern.Memory.Read32(returnPopBase, 0);
                ctx.R13 = spBeforeReturnPop + 4;
                // JumpCycles is charged with the low bit of the target passed as a flag. When the
                // masked target equals the entry return address, the C# method simply returns to
                // its caller.
                uint jumpTarget = ctx.R1;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
                if ((jumpTarget & 4294967294) != returnAddress) {
                    // The unsigned subtraction makes this a single range test: a lower target
                    // wraps to a huge value and fails it. Targets from 134334662 through
                    // 134334983, the span that holds every resume address used above, raise
                    // JumpError. Any other target goes to IndirectJump.
                    if ((jumpTarget & 4294967294) - 134334662 < 322) {
                        throw Recomp.JumpError("sub_801C8C4", 134334940, jumpTarget);
                    }
                    Recomp.IndirectJump(ctx, jumpTarget);
                }
            }
        }
    }
}
