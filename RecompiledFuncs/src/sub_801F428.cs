/*
 * Three routines that act on a LibRecomp.RecompContext, reading and writing guest memory through
 * AGBModern.Memory and charging cycles to AGBModern.Scheduler. sub_801F428 allocates a 1000-byte
 * block, stores its pointer in the guest word at 33796724, fills in window fields and a menu
 * region at block offset 840, and returns 1. sub_801F520 rereads that same pointer word, reads a
 * key press through the offset-840 region and turns it into a result code from 0 to 4, either
 * playing a sound or moving the cursor. sub_801F5B4 follows the same pointer to fetch one halfword
 * from a grid table. Each routine records R14 as its expected return address on entry and compares
 * the popped return target against it on exit.
 */
using System;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Builds the block and menu. The caller passes an index in the low 16 bits of R0 and a
        /// slot number in R1. The routine allocates 1000 bytes and initialises fields at offsets 0,
        /// 4, 892, 896, 900 and 996–999. It then restores and shows windows, creates a four-column
        /// menu and runs two follow-up routines, returning 1 in R0. R4–R6, R8 and R9 are saved on
        /// entry and restored before return, so callers see them unchanged.
        /// </summary>
        public static void sub_801F428(LibRecomp.RecompContext ctx) {
            // The low bit is cleared so that a return value carrying the Thumb bit still compares
            // equal to the target popped on exit.
            uint ReturnAddress = ctx.R14 & ~1U;

            // Entry cycles are charged first, and pending scheduler events are serviced before any
            // register or memory is touched once Cycles reaches NextEvent.
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(9, 3, 3, 0, 1); if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);

            // push {r4,r5,r6,lr}
            uint entryStack = ctx.R13;
            // The four registers go to ascending addresses (R4 lowest, LR highest) so the later
            // pops of r4,r5,r6 and then r1 read them back in the same order.
            uint outerFrame = entryStack - 16u;
            AGBModern.Memory.Write32(outerFrame, ctx.R4);
            AGBModern.Memory.Write32(outerFrame + 4u, ctx.R5);
            AGBModern.Memory.Write32(outerFrame + 8u, ctx.R6);
            AGBModern.Memory.Write32(outerFrame + 12u, ctx.R14);
            // SequentialSaving is subtracted because consecutive words in a burst cost less than
            // separate stores.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(outerFrame, 4);
            ctx.R13 = entryStack - 16u;
            // R8 and R9 can only be pushed by first moving them into low registers. R9 goes to R6
            // and R8 to R5, so R8 lands at the lower address of the inner frame.
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;

            // push {r5,r6}
            uint innerStack = ctx.R13;
            uint innerFrame = innerStack - 8u;
            AGBModern.Memory.Write32(innerFrame, ctx.R5);
            AGBModern.Memory.Write32(innerFrame + 4u, ctx.R6);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(innerFrame, 2);
            ctx.R13 = innerStack - 8u;

            // Adding zero copies R0 into R4 and updates V as a flag-setting move would. N, Z and C
            // are left unchanged here.
            uint indexSource = ctx.R0;
            uint indexImmediate = 0u;
            uint indexCopy = indexSource + indexImmediate;
            ctx.V = (int)((indexSource ^ indexCopy) & (indexImmediate ^ indexCopy)) < 0;
            ctx.R4 = indexCopy;
            // The caller's R1 is parked in R9, which survives every call below because its entry
            // value was saved above.
            ctx.R9 = ctx.R1;
            // The shift pair sign-extends the low 16 bits. For example, 0x0001FFFE becomes
            // 0xFFFFFFFE, which is -2.
            ctx.R4 = ctx.R4 << 16;
            ctx.R4 = (uint)((int)ctx.R4 >> 16);
            // R5 keeps this guest address for the whole routine. The block pointer is stored there
            // and reread after each call, since R0–R3 do not survive calls.
            ctx.R5 = 33796724u;
            ctx.R0 = 250u;
            // 250 << 2 gives 1000, the allocation size in R0. C takes bit 30 of the unshifted
            // value, the last bit shifted out by a two-place left shift.
            uint allocSize = ctx.R0 << 2;
            ctx.C = (ctx.R0 & 0x40000000u) != 0u;
            ctx.R0 = allocSize;
            // R1 = 8 is the second argument to MemoryAlloc. N and Z are set from it as a
            // flag-setting move would set them.
            uint allocArgument = 8u;
            ctx.N = (int)allocArgument < 0;
            ctx.Z = allocArgument == 0u;
            ctx.R1 = allocArgument;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is one more than the resume address passed to TryResumeAt. If unwinding is in
            // progress and resuming here fails, the method returns at once and writes nothing
            // further.
            ctx.R14 = 134345797u;
            Funcs.MemoryAlloc(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134345796u)) {
                return;
            }

            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(19, 6, 6, 2, 1);
            // The new block pointer returned in R0 is published at the address held in R5.
            AGBModern.Memory.Write32(ctx.R5, ctx.R0);
            ctx.R3 = 33797212u;
            ctx.R1 = 88u;
            ctx.R2 = ctx.R4;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.Multiply(ctx.R2);
            // Each entry is 88 bytes. Index 3 gives 264. Index -1 wraps to 0xFFFFFFA8, so adding
            // it steps back 88 bytes.
            uint entryOffset = ctx.R1 * ctx.R2;
            ctx.R2 = entryOffset;
            // block[0] receives the word read from 33797212 plus the entry offset.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R3, 1610702849u);
            ctx.R1 = ctx.R1 + ctx.R2;
            AGBModern.Memory.Write32(ctx.R0, ctx.R1);
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 + 8u;
            // block[4] points at block+8, just past the two header words.
            AGBModern.Memory.Write32(ctx.R0 + 4u, ctx.R1);
            // 223 << 2 = 892. block[892] records the slot number taken from the caller's R1.
            ctx.R4 = 223u;
            ctx.R4 = ctx.R4 << 2;
            ctx.R1 = ctx.R0 + ctx.R4;
            ctx.R2 = ctx.R9;
            AGBModern.Memory.Write32(ctx.R1, ctx.R2);
            // R6 = 224 << 2 = 896 is kept for reuse after RestoreSavedWindows.
            ctx.R6 = 224u;
            ctx.R6 = ctx.R6 << 2;
            ctx.R2 = ctx.R0 + ctx.R6;
            ctx.R3 = ctx.R9;
            // (R9 << 1) + R9, then << 3, gives R9 × 24. Slot 2, for example, gives 48.
            ctx.R1 = ctx.R3 << 1;
            ctx.R1 = ctx.R1 + ctx.R9;
            ctx.R1 = ctx.R1 << 3;
            // R8 = 225 << 2 = 900 survives the calls below and marks the start of the 24-byte slot
            // array.
            ctx.R3 = 225u;
            ctx.R3 = ctx.R3 << 2;
            ctx.R8 = ctx.R3;
            ctx.R1 = ctx.R1 + ctx.R8;
            uint windowBase = ctx.R0;
            uint windowOffset = ctx.R1;
            uint windowAddress = windowBase + windowOffset;
            ctx.N = (int)windowAddress < 0;
            ctx.Z = windowAddress == 0u;
            ctx.C = windowAddress < windowBase;
            ctx.V = (int)((windowBase ^ windowAddress) & (windowOffset ^ windowAddress)) < 0;
            ctx.R1 = windowAddress;
            // block[896] holds the address of slot R9, which is block + 900 + 24 × R9. For slot 2
            // that is block + 948.
            AGBModern.Memory.Write32(ctx.R2, ctx.R1);
            // At the call, R0 = block+900, R1 = the chosen slot address and R2 = block+896.
            ctx.R0 = ctx.R0 + ctx.R8;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134345861u;
            Funcs.RestoreSavedWindows(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134345860u)) {
                return;
            }

            AGBModern.Scheduler.Cycles += 12 + LibRecomp.CPUTiming.ROMFetch(12, 8, 10, 10, 4);
            // The block pointer is reloaded because the call may have changed R0–R3.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R5, 1747085346u);
            // R4 still holds 892, so this adds it to form block+892. The slot number stored there
            // is then read back into R2.
            ctx.R4 = ctx.R1 + ctx.R4;
            ctx.R2 = LibRecomp.Loads.Word(ctx.R4, 411048064u);
            ctx.R0 = ctx.R2 << 1;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = ctx.R0 << 3;
            // This recomputes the same slot address as before, block + 900 + 24 × slot, this time
            // from the stored slot number.
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 + ctx.R8;
            // 24 bytes are copied from this fixed guest address into the slot in two 12-byte
            // bursts. R0 and R1 advance 12 bytes after each burst.
            ctx.R0 = 135119556u;

            // ldmia r0!,{r2,r3,r4}
            uint firstSource = ctx.R0;
            ctx.R2 = AGBModern.Memory.Read32(firstSource, 3357329436u);
            ctx.R3 = AGBModern.Memory.Read32(firstSource + 4u, 3357329436u);
            ctx.R4 = AGBModern.Memory.Read32(firstSource + 8u, 3357329436u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(firstSource, 3);
            ctx.R0 = firstSource + 12u;

            // stmia r1!,{r2,r3,r4}
            uint firstTarget = ctx.R1;
            AGBModern.Memory.Write32(firstTarget, ctx.R2);
            AGBModern.Memory.Write32(firstTarget + 4u, ctx.R3);
            AGBModern.Memory.Write32(firstTarget + 8u, ctx.R4);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(firstTarget, 3);
            ctx.R1 = firstTarget + 12u;

            // ldmia r0!,{r2,r3,r4}
            uint secondSource = ctx.R0;
            ctx.R2 = AGBModern.Memory.Read32(secondSource, 1747544105u);
            ctx.R3 = AGBModern.Memory.Read32(secondSource + 4u, 1747544105u);
            ctx.R4 = AGBModern.Memory.Read32(secondSource + 8u, 1747544105u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(secondSource, 3);
            ctx.R0 = secondSource + 12u;

            // stmia r1!,{r2,r3,r4}
            uint secondTarget = ctx.R1;
            AGBModern.Memory.Write32(secondTarget, ctx.R2);
            AGBModern.Memory.Write32(secondTarget + 4u, ctx.R3);
            AGBModern.Memory.Write32(secondTarget + 8u, ctx.R4);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(secondTarget, 3);
            ctx.R1 = secondTarget + 12u;

            // R6 becomes block+896, and R0 loads the slot pointer saved there.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R5, 1748002864u);
            ctx.R6 = ctx.R1 + ctx.R6;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R6, 10748068u);
            // 249 << 2 = 996. The slot's word at offset 20 is set to point at block+996.
            ctx.R4 = 249u;
            ctx.R4 = ctx.R4 << 2;
            ctx.R1 = ctx.R1 + ctx.R4;
            AGBModern.Memory.Write32(ctx.R0 + 20u, ctx.R1);
            ctx.R2 = 0u;
            ctx.R0 = 1u;
            // Bytes 996–999 of the block are set to 1, 0, 12 and 0 in turn. R2 supplies the zero
            // for both zero bytes.
            AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 406853696u);
            ctx.R1 = 997u;
            ctx.R0 = ctx.R0 + ctx.R1;
            AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R2);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 415242432u);
            ctx.R3 = 998u;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R1 = 12u;
            AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 419436800u);
            // 996 + 3 = 999, the last byte of the 1000-byte block.
            ctx.R4 = ctx.R4 + 3u;
            uint flagBase = ctx.R0;
            uint flagOffset = ctx.R4;
            uint flagAddress = flagBase + flagOffset;
            ctx.N = (int)flagAddress < 0;
            ctx.Z = flagAddress == 0u;
            ctx.C = flagAddress < flagBase;
            ctx.V = (int)((flagBase ^ flagAddress) & (flagOffset ^ flagAddress)) < 0;
            ctx.R0 = flagAddress;
            AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R2);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134345937u;
            // ResetUnusedInputStruct runs after the block fields are in place. Its resume check
            // follows the same pattern as the other calls.
            Funcs.ResetUnusedInputStruct(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134345936u)) {
                return;
            }

            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // ShowWindows receives R0 = block+900, R1 = 1 and R2 = 1.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 553722113u);
            ctx.R0 = ctx.R0 + ctx.R8;
            ctx.R1 = 1u;
            uint showArgument = 1u;
            ctx.N = (int)showArgument < 0;
            ctx.Z = showArgument == 0u;
            ctx.R2 = showArgument;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134345949u;
            Funcs.ShowWindows(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134345948u)) {
                return;
            }

            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R4 = LibRecomp.Loads.Word(ctx.R5, 8388736u);
            // 210 << 2 = 840. R4 becomes block+840 and survives the call, while R0 still holds 840
            // when sub_801F7E4 is entered.
            ctx.R0 = 210u;
            ctx.R0 = ctx.R0 << 2;
            uint menuBase = ctx.R4;
            uint menuOffset = ctx.R0;
            uint menuAddress = menuBase + menuOffset;
            ctx.N = (int)menuAddress < 0;
            ctx.Z = menuAddress == 0u;
            ctx.C = menuAddress < menuBase;
            ctx.V = (int)((menuBase ^ menuAddress) & (menuOffset ^ menuAddress)) < 0;
            ctx.R4 = menuAddress;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134345961u;
            Funcs.sub_801F7E4(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134345960u)) {
                return;
            }

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // The result of sub_801F7E4 becomes R1. R0 = block+840 is copied with V and C
            // recomputed, and R2 = 4 and R3 = the slot number complete the CreateMenuOnWindow
            // arguments.
            ctx.R1 = ctx.R0;
            uint menuSource = ctx.R4;
            uint menuImmediate = 0u;
            uint menuCopy = menuSource + menuImmediate;
            ctx.C = menuCopy < menuSource;
            ctx.V = (int)((menuSource ^ menuCopy) & (menuImmediate ^ menuCopy)) < 0;
            ctx.R0 = menuCopy;
            uint menuColumns = 4u;
            ctx.N = (int)menuColumns < 0;
            ctx.Z = menuColumns == 0u;
            ctx.R2 = menuColumns;
            ctx.R3 = ctx.R9;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134345973u;
            Funcs.CreateMenuOnWindow(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134345972u)) {
                return;
            }

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134345977u;
            // sub_801F690 and then sub_801F700 run with the registers CreateMenuOnWindow leaves.
            // sub_801F520 runs the same pair after a cursor move.
            Funcs.sub_801F690(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134345976u)) {
                return;
            }

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134345981u;
            Funcs.sub_801F700(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134345980u)) {
                return;
            }

            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // The routine reports 1 in R0, with N and Z set from it.
            uint resultValue = 1u;
            ctx.N = (int)resultValue < 0;
            ctx.Z = resultValue == 0u;
            ctx.R0 = resultValue;

            // pop {r3,r4}
            uint savedHighStack = ctx.R13;
            // The inner frame is read back first. It holds R8 and R9, which are restored through
            // R3 and R4 before R4 gets its own value back.
            ctx.R3 = AGBModern.Memory.Read32(savedHighStack, 1184974497u);
            ctx.R4 = AGBModern.Memory.Read32(savedHighStack + 4u, 1184974497u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(savedHighStack, 2);
            ctx.R13 = savedHighStack + 8u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;

            // pop {r4,r5,r6}
            uint savedLowStack = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(savedLowStack, 1191724808u);
            ctx.R5 = AGBModern.Memory.Read32(savedLowStack + 4u, 1191724808u);
            ctx.R6 = AGBModern.Memory.Read32(savedLowStack + 8u, 1191724808u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(savedLowStack, 3);
            ctx.R13 = savedLowStack + 12u;

            // pop {r1}; bx r1
            uint returnStack = ctx.R13;
            // The saved LR is popped into R1 and used as the branch target.
            ctx.R1 = AGBModern.Memory.Read32(returnStack, 0u);
            ctx.R13 = returnStack + 4u;
            uint jumpTarget = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            // A matching target is a plain return. Any other target is checked further before
            // being handed on.
            if ((jumpTarget & ~1U) != ReturnAddress) {
                // The unsigned subtraction makes targets below 134345770 wrap to large values.
                // Only targets from 134345770 up to 134346015 throw JumpError, and every other
                // mismatch goes to IndirectJump.
                if ((jumpTarget & ~1U) - 134345770u < 246u) {
                    throw LibRecomp.Recomp.JumpError("sub_801F428", 134345992u, jumpTarget);
                }
                LibRecomp.Recomp.IndirectJump(ctx, jumpTarget);
            }
        }

        /// <summary>
        /// Maps input and key presses to a code in R0. If the low byte of R0 is zero, it calls
        /// sub_8013660 and returns 0. Otherwise key 2 plays sound 1 and returns 2, key 4 plays
        /// sound 4 and returns 4, and key 1 plays sound 0 and returns 3. Any other key tries a
        /// cursor move, returning 1 if it moved and 0 if not.
        /// </summary>
        public static void sub_801F520(LibRecomp.RecompContext ctx) {
            uint ReturnAddress = ctx.R14 & ~1U;

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0); if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);

            // push {lr}
            uint entryStack = ctx.R13;
            AGBModern.Memory.Write32(entryStack - 4u, ctx.R14);
            ctx.R13 = entryStack - 4u;
            // Shifting left by 24 keeps only the low byte for the zero test, so an input of 0x100
            // takes the first branch.
            ctx.R0 = ctx.R0 << 24;
            uint mode = ctx.R0;
            ctx.Z = mode == 0u;

            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                // The block pointer stored by sub_801F428 is reread, and 210 << 2 = 840 is added
                // to reach the same region passed to CreateMenuOnWindow.
                ctx.R0 = 33796724u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 8978569u);
                ctx.R1 = 210u;
                ctx.R1 = ctx.R1 << 2;
                uint idleBase = ctx.R0;
                uint idleOffset = ctx.R1;
                uint idleAddress = idleBase + idleOffset;
                ctx.N = (int)idleAddress < 0;
                ctx.Z = idleAddress == 0u;
                ctx.C = idleAddress < idleBase;
                ctx.V = (int)((idleBase ^ idleAddress) & (idleOffset ^ idleAddress)) < 0;
                ctx.R0 = idleAddress;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134346039u;
                // sub_8013660 is entered with R0 = block+840 and R1 = 840. Its result is discarded
                // and replaced by 0.
                Funcs.sub_8013660(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134346038u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint idleResult = 0u;
                ctx.N = (int)idleResult < 0;
                ctx.Z = idleResult == 0u;
                ctx.R0 = idleResult;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                ctx.R0 = 33796724u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 8978569u);
                ctx.R1 = 210u;
                ctx.R1 = ctx.R1 << 2;
                uint keyBase = ctx.R0;
                uint keyOffset = ctx.R1;
                uint keyAddress = keyBase + keyOffset;
                ctx.N = (int)keyAddress < 0;
                ctx.Z = keyAddress == 0u;
                ctx.C = keyAddress < keyBase;
                ctx.V = (int)((keyBase ^ keyAddress) & (keyOffset ^ keyAddress)) < 0;
                ctx.R0 = keyAddress;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134346063u;
                // GetKeyPress gets the same block+840 address. Its result in R0 drives all the
                // comparisons below.
                Funcs.GetKeyPress(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134346062u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                // cmp r0,#2
                uint key = ctx.R0;
                // Only equality is taken from this unsigned compare. Key 2 matches here.
                uint keyTwo = 2u;
                uint keyDiff = key - keyTwo;
                ctx.Z = keyDiff == 0u;
                ctx.C = key >= keyTwo;
                ctx.V = (int)((key ^ keyTwo) & (key ^ keyDiff)) < 0;

                // These locals carry the outcome of the nested tests. soundReturn holds the
                // per-branch return address so the single PlayMenuSoundEffect call can resume at
                // soundReturn - 1.
                bool moveCursor = false;
                uint sound = 0u;
                uint result = 0u;
                uint soundReturn = 0u;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    sound = 1u;
                    result = 2u;
                    soundReturn = 134346093u;
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Signed greater-than uses !Z && N == V. Because of this, 0xFFFFFFFF counts as
                    // -1 and falls into the lower branch rather than the upper one.
                    uint signedKey = ctx.R0;
                    uint signedTwo = 2u;
                    uint signedDiff = signedKey - signedTwo;
                    ctx.N = (int)signedDiff < 0;
                    ctx.Z = signedDiff == 0u;
                    ctx.V = (int)((signedKey ^ signedTwo) & (signedKey ^ signedDiff)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint upperKey = ctx.R0;
                        uint keyFour = 4u;
                        uint upperDiff = upperKey - keyFour;
                        ctx.Z = upperDiff == 0u;
                        ctx.C = upperKey >= keyFour;
                        ctx.V = (int)((upperKey ^ keyFour) & (upperKey ^ upperDiff)) < 0;
                        // Of the keys above 2, only 4 plays a sound. 3 and anything above 4 fall
                        // through to the cursor update.
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            sound = 4u;
                            result = 4u;
                            soundReturn = 134346113u;
                        } else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            moveCursor = true;
                        }
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint lowerKey = ctx.R0;
                        uint keyOne = 1u;
                        uint lowerDiff = lowerKey - keyOne;
                        ctx.Z = lowerDiff == 0u;
                        ctx.C = lowerKey >= keyOne;
                        ctx.V = (int)((lowerKey ^ keyOne) & (lowerKey ^ lowerDiff)) < 0;
                        // Of the keys below 2, only 1 plays a sound. 0 and negative values fall
                        // through to the cursor update.
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            sound = 0u;
                            result = 3u;
                            soundReturn = 134346103u;
                        } else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            moveCursor = true;
                        }
                    }
                }

                // MenuCursorUpdate gets R0 = block+840 and R1 = 1. A zero low byte in its result
                // means nothing moved.
                if (moveCursor) {
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(6, 1, 1, 1, 1);
                    ctx.R0 = 33796724u;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 8978569u);
                    ctx.R1 = 210u;
                    ctx.R1 = ctx.R1 << 2;
                    uint cursorBase = ctx.R0;
                    uint cursorOffset = ctx.R1;
                    uint cursorAddress = cursorBase + cursorOffset;
                    ctx.C = cursorAddress < cursorBase;
                    ctx.V = (int)((cursorBase ^ cursorAddress) & (cursorOffset ^ cursorAddress)) < 0;
                    ctx.R0 = cursorAddress;
                    uint cursorArgument = 1u;
                    ctx.N = (int)cursorArgument < 0;
                    ctx.Z = cursorArgument == 0u;
                    ctx.R1 = cursorArgument;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134346133u;
                    Funcs.MenuCursorUpdate(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134346132u)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    uint moved = ctx.R0;
                    uint movedZero = 0u;
                    uint movedDiff = moved - movedZero;
                    ctx.N = (int)movedDiff < 0;
                    ctx.Z = movedDiff == 0u;
                    ctx.C = moved >= movedZero;
                    ctx.V = (int)((moved ^ movedZero) & (moved ^ movedDiff)) < 0;
                    // When nothing moved, the result is 0 and no refresh runs.
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint unchanged = 0u;
                        ctx.N = (int)unchanged < 0;
                        ctx.Z = unchanged == 0u;
                        ctx.R0 = unchanged;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134346153u;
                        // After a move, the same sub_801F690 and sub_801F700 pair that sub_801F428
                        // runs refreshes the display before 1 is returned.
                        Funcs.sub_801F690(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134346152u)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134346157u;
                        Funcs.sub_801F700(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134346156u)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        uint changed = 1u;
                        ctx.N = (int)changed < 0;
                        ctx.Z = changed == 0u;
                        ctx.R0 = changed;
                    }
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The chosen sound id goes in R0 for PlayMenuSoundEffect. The result code
                    // replaces it after the call.
                    ctx.N = (int)sound < 0;
                    ctx.Z = sound == 0u;
                    ctx.R0 = sound;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = soundReturn;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(soundReturn - 1u)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.R0 = result;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            // pop {r1}; bx r1
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // All branches meet here with the result in R0. R1 is free to carry the popped return
            // target.
            uint returnStack = ctx.R13;
            ctx.R1 = AGBModern.Memory.Read32(returnStack, 0u);
            ctx.R13 = returnStack + 4u;
            uint jumpTarget = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            if ((jumpTarget & ~1U) != ReturnAddress) {
                // Mismatched targets from 134346018 up to 134346161 throw. Others, including
                // wrapped values below 134346018, go to IndirectJump.
                if ((jumpTarget & ~1U) - 134346018u < 144u) {
                    throw LibRecomp.Recomp.JumpError("sub_801F520", 134346160u, jumpTarget);
                }
                LibRecomp.Recomp.IndirectJump(ctx, jumpTarget);
            }
        }

        /// <summary>
        /// Returns in R0 one zero-extended halfword from a grid table. The table base is the word
        /// at block+4, where block is the pointer stored at 33796724. The entry index is (signed
        /// halfword at block+870) × (signed halfword at block+868) + (signed halfword at
        /// block+864). R4 is used as a zero index register and is saved and restored.
        /// </summary>
        public static void sub_801F5B4(LibRecomp.RecompContext ctx) {
            uint ReturnAddress = ctx.R14 & ~1U;

            AGBModern.Scheduler.Cycles += 10 + LibRecomp.CPUTiming.ROMFetch(11, 3, 5, 7, 4); if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);

            // push {r4,lr}
            uint entryStack = ctx.R13;
            uint frame = entryStack - 8u;
            AGBModern.Memory.Write32(frame, ctx.R4);
            AGBModern.Memory.Write32(frame + 4u, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = entryStack - 8u;

            ctx.R0 = 33796724u;
            // R1 keeps the block pointer for the three halfword reads. R2 takes the table base
            // from block+4.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 1259031307u);
            ctx.R2 = LibRecomp.Loads.Word(ctx.R1 + 4u, 415766728u);
            ctx.R3 = 870u;
            ctx.R0 = ctx.R1 + ctx.R3;
            ctx.R4 = 0u;
            // A signed read, so a stored 0xFFFF counts as -1 in the product.
            ctx.R3 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R4, 10748068u);
            // 217 << 2 = 868. Here R4 briefly holds an offset before being zeroed again for the
            // next register-offset read.
            ctx.R4 = 217u;
            ctx.R4 = ctx.R4 << 2;
            ctx.R0 = ctx.R1 + ctx.R4;
            ctx.R4 = 0u;
            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R4, 601367512u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.Multiply(ctx.R0);
            // With 2 at +870, 5 at +868 and 3 at +864, the index is 2 × 5 + 3 = 13.
            uint rowOffset = ctx.R3 * ctx.R0;
            ctx.R0 = rowOffset;
            ctx.R3 = 216u;
            ctx.R3 = ctx.R3 << 2;
            ctx.R1 = ctx.R1 + ctx.R3;
            ctx.R4 = 0u;
            ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R4, 4194368u);
            ctx.R0 = ctx.R0 + ctx.R1;
            // The index is doubled because entries are halfwords, so index 13 becomes byte offset
            // 26.
            ctx.R0 = ctx.R0 << 1;
            uint tableBase = ctx.R2;
            uint tableOffset = ctx.R0;
            uint tableAddress = tableBase + tableOffset;
            ctx.N = (int)tableAddress < 0;
            ctx.Z = tableAddress == 0u;
            ctx.C = tableAddress < tableBase;
            ctx.V = (int)((tableBase ^ tableAddress) & (tableOffset ^ tableAddress)) < 0;
            ctx.R2 = tableAddress;
            // The unsigned halfword read leaves the upper 16 bits of R0 at zero.
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R2, 3154295810u);

            // pop {r4}
            uint savedStack = ctx.R13;
            // Single-register pops charge no SequentialSaving adjustment, unlike the multi-word
            // transfers.
            ctx.R4 = AGBModern.Memory.Read32(savedStack, 1191724808u);
            ctx.R13 = savedStack + 4u;

            // pop {r1}; bx r1
            uint returnStack = ctx.R13;
            ctx.R1 = AGBModern.Memory.Read32(returnStack, 2993992308u);
            ctx.R13 = returnStack + 4u;
            uint jumpTarget = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            if ((jumpTarget & ~1U) != ReturnAddress) {
                // Mismatched targets from 134346166 up to 134346223 throw. Every other mismatch
                // goes to IndirectJump.
                if ((jumpTarget & ~1U) - 134346166u < 58u) {
                    throw LibRecomp.Recomp.JumpError("sub_801F5B4", 134346214u, jumpTarget);
                }
                LibRecomp.Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
