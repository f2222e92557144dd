/*
 * Two routines run fixed instruction sequences against the emulated register context (ctx),
 * emulated memory and the cycle scheduler. HasNoMailinMailbox calls IsMailSlotEmpty for slots 0 to
 * 3. It returns 1 in R0 only if every call leaves a nonzero low byte, and 0 as soon as one does
 * not. sub_802C10C returns 0 when HasNoPelipperBoardJobs leaves a nonzero low byte. Otherwise it
 * reuses or allocates a 168-byte block whose pointer lives at 0x203B2E0, fills a 24-byte entry in
 * it, runs a fixed chain of window and menu calls, and returns 1. Both routines pass arguments and
 * results in R0–R3, call through R14, charge cycles to Scheduler and check NextEvent at entry.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Leaves 0 or 1 in R0; R4 serves as the slot counter and is saved on the emulated stack,
        /// so the caller's R4 comes back unchanged.
        /// </summary>
        public static void HasNoMailinMailbox(RecompContext ctx)
        {
            // Entry R14 with its low bit cleared; the epilogue compares the popped return target
            // against it to choose between a plain return and IndirectJump.
            var return_reg = ctx.R14 & ~1u;
            // Charge the entry block's fetch cost, then let HandleEvents run any event whose time
            // has come before memory is touched.
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Push R4 and R14: SP drops by 8, with R4 at the lower word and R14 above it, and the
            // epilogue reads them back in that order.
            var sp = ctx.R13;
            ctx.R13 = sp - 8;
            Memory.Write32(sp - 8, ctx.R4);
            Memory.Write32(sp - 4, ctx.R14);
            // The two stores are consecutive words, so the amount SequentialSaving returns is
            // taken back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 8, 2);
            ctx.R4 = 0;
            // One pass per slot; the loop exits by break once a slot answers zero or after slot 3.
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // R4 << 24 then >> 24 keeps only the low byte as the slot argument; R4 = 2 gives
                // R0 = 0x02000000, then slot 2.
                ctx.R0 = ctx.R4 << 24;
                var slot = ctx.R0 >> 24;
                ctx.N = (int)slot < 0;
                ctx.Z = slot == 0;
                // C takes bit 23 of the shifted value, the last bit dropped by the right shift; N
                // is false because the value is below 256.
                ctx.C = (ctx.R0 & 0x800000) != 0;
                ctx.R0 = slot;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the address after the call with its low bit set; TryResumeAt below
                // receives the same address with that bit cleared.
                ctx.R14 = 0x802C0F5;
                Funcs.IsMailSlotEmpty(ctx);
                // When unwinding is in progress and resuming after the call fails, the routine
                // returns at once, skipping its epilogue.
                if (IsUnwinding && !TryResumeAt(0x802C0F4))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the callee's R0 survives the shift, so Z below means that
                // byte was zero.
                ctx.R0 = ctx.R0 << 24;
                var isEmpty = ctx.R0;
                var zero = 0u;
                var result = isEmpty - zero;
                ctx.Z = result == 0;
                ctx.C = isEmpty >= zero;
                ctx.V = (int)((isEmpty ^ zero) & (isEmpty ^ result)) < 0;
                // A zero byte from IsMailSlotEmpty ends the search with result 0.
                if (ctx.Z == true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Advance to the next slot and compare against 3; Z false with N equal to V is a
                // signed greater-than. After slot 3, R4 = 4 and 4 - 3 = 1, so Z is false and N = V
                // = 0, giving result 1 only after slots 0, 1, 2 and 3 all answered nonzero.
                ctx.R4 = ctx.R4 + 1;
                var index = ctx.R4;
                var limit = 3u;
                var result_2 = index - limit;
                ctx.N = (int)result_2 < 0;
                ctx.Z = result_2 == 0;
                ctx.C = index >= limit;
                ctx.V = (int)((index ^ limit) & (index ^ result_2)) < 0;
                if (ctx.Z == false && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 1;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    break;
                }
                // Cost of the branch back to the loop top.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Pop R4, then load the saved R14 into R1 as the return target.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var popSp = ctx.R13;
            var popAddr = popSp;
            ctx.R4 = Memory.Read32(popAddr, 0x47084708);
            ctx.R13 = popSp + 4;
            var returnSp = ctx.R13;
            var returnAddr = returnSp;
            ctx.R1 = Memory.Read32(returnAddr, 0xB5F0B5F0);
            ctx.R13 = returnSp + 4;
            var target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A target equal to the entry return address is a normal return. Any other target
            // throws JumpError if it lies in the 34 bytes starting at 0x802C0EA, and is otherwise
            // handed to IndirectJump.
            if ((target & ~1u) != return_reg)
            {
                if ((target & ~1u) - 0x802C0EAu < 34u)
                    throw JumpError("HasNoMailinMailbox", 0x802C10A, target);
                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Takes R0 (kept in R6), R1 (kept in R4, may be 0) and R2 (kept in R8). Returns 0 when
        /// HasNoPelipperBoardJobs leaves a nonzero low byte; otherwise it builds the menu and
        /// returns 1.
        /// </summary>
        public static void sub_802C10C(RecompContext ctx)
        {
            var return_reg = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Push R4–R7 and R14 (20 bytes), then R8 by way of R7 into its own word below them;
            // the epilogue undoes this in reverse and restores R8 through R3.
            var sp = ctx.R13;
            ctx.R13 = sp - 20;
            Memory.Write32(sp - 20, ctx.R4);
            Memory.Write32(sp - 16, ctx.R5);
            Memory.Write32(sp - 12, ctx.R6);
            Memory.Write32(sp - 8, ctx.R7);
            Memory.Write32(sp - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 20, 5);
            ctx.R7 = ctx.R8;
            var sp_2 = ctx.R13;
            ctx.R13 = sp_2 - 4;
            Memory.Write32(sp_2 - 4, ctx.R7);
            // Arguments are copied into registers this routine saved, so they survive the calls
            // below; the add of 0 is a flag-setting copy of R1 into R4.
            ctx.R6 = ctx.R0;
            var source = ctx.R1;
            var addend = 0u;
            var sum = source + addend;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < source;
            ctx.V = (int)((source ^ sum) & (addend ^ sum)) < 0;
            ctx.R4 = sum;
            ctx.R8 = ctx.R2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802C11D;
            Funcs.HasNoPelipperBoardJobs(ctx);
            if (IsUnwinding && !TryResumeAt(0x802C11C))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            var noJobs = ctx.R0;
            var zero = 0u;
            var result = noJobs - zero;
            ctx.Z = result == 0;
            ctx.C = noJobs >= zero;
            ctx.V = (int)((noJobs ^ zero) & (noJobs ^ result)) < 0;
            // A nonzero low byte from HasNoPelipperBoardJobs skips all setup and goes straight to
            // the epilogue with R0 = 0.
            if (ctx.Z == false)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                // 0x203B2E0 holds the block pointer; R5 keeps that address across calls, and the
                // pointer itself is reloaded from it after each call.
                ctx.R5 = 0x203B2E0;
                ctx.R0 = Loads.Word(ctx.R5, 0xD104D104);
                var menuPtr = ctx.R0;
                var zero_2 = 0u;
                var result_2 = menuPtr - zero_2;
                ctx.Z = result_2 == 0;
                ctx.C = menuPtr >= zero_2;
                ctx.V = (int)((menuPtr ^ zero_2) & (menuPtr ^ result_2)) < 0;
                // Allocation happens only when the stored pointer is null, so a block left from an
                // earlier call is reused. MemoryAlloc gets 168 in R0 and 8 in R1, and its R0
                // result is stored back at 0x203B2E0.
                if (ctx.Z == false)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 168;
                    ctx.R1 = 8;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802C137;
                    Funcs.MemoryAlloc(ctx);
                    if (IsUnwinding && !TryResumeAt(0x802C136))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write32(ctx.R5, ctx.R0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
                ctx.R0 = Loads.Word(ctx.R5, 0x00710071);
                // block+60 holds the R6 index and block+64 holds the address of its 24-byte entry,
                // computed as R6 * 3 << 3 = R6 * 24, plus 68. For R6 = 2 this gives block + 48 +
                // 68 = block + 116.
                Memory.Write32(ctx.R0 + 60, ctx.R6);
                ctx.R1 = ctx.R6 << 1;
                ctx.R1 = ctx.R1 + ctx.R6;
                ctx.R1 = ctx.R1 << 3;
                ctx.R1 = ctx.R1 + 68;
                ctx.R1 = ctx.R0 + ctx.R1;
                Memory.Write32(ctx.R0 + 64, ctx.R1);
                // RestoreSavedWindows receives the start of the entry array at block+68.
                var windowsBase = ctx.R0;
                var windowsOffset = 68u;
                var windows = windowsBase + windowsOffset;
                ctx.N = (int)windows < 0;
                ctx.Z = windows == 0;
                ctx.C = windows < windowsBase;
                ctx.V = (int)((windowsBase ^ windows) & (windowsOffset ^ windows)) < 0;
                ctx.R0 = windows;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802C14F;
                Funcs.RestoreSavedWindows(ctx);
                if (IsUnwinding && !TryResumeAt(0x802C14E))
                    return;
                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(7, 2, 3, 7, 2);
                // The entry address is recomputed from the stored index at block+60 with the same
                // 24-times formula, since the call may have changed registers.
                ctx.R1 = Loads.Word(ctx.R5, 0x00500050);
                ctx.R2 = Loads.Word(ctx.R1 + 60, 0x18801880);
                ctx.R0 = ctx.R2 << 1;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 << 3;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 + 68;
                // Copies 24 bytes from 0x80DFCB4 into the entry as two groups of three words
                // through R2, R3 and R7; R0 and R1 advance 12 bytes after each group.
                ctx.R0 = 0x80DFCB4;
                var srcBase = ctx.R0;
                var srcAddr = srcBase;
                ctx.R2 = Memory.Read32(srcAddr, 0xC88CC88C);
                ctx.R3 = Memory.Read32(srcAddr + 4, 0xC88CC88C);
                ctx.R7 = Memory.Read32(srcAddr + 8, 0xC88CC88C);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(srcAddr, 3);
                ctx.R0 = srcBase + 12;
                var dstBase = ctx.R1;
                var dstAddr = dstBase;
                Memory.Write32(dstAddr, ctx.R2);
                Memory.Write32(dstAddr + 4, ctx.R3);
                Memory.Write32(dstAddr + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(dstAddr, 3);
                ctx.R1 = dstBase + 12;
                var srcBase_2 = ctx.R0;
                var srcAddr_2 = srcBase_2;
                ctx.R2 = Memory.Read32(srcAddr_2, 0x682A682A);
                ctx.R3 = Memory.Read32(srcAddr_2 + 4, 0x682A682A);
                ctx.R7 = Memory.Read32(srcAddr_2 + 8, 0x682A682A);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(srcAddr_2, 3);
                ctx.R0 = srcBase_2 + 12;
                var dstBase_2 = ctx.R1;
                var dstAddr_2 = dstBase_2;
                Memory.Write32(dstAddr_2, ctx.R2);
                Memory.Write32(dstAddr_2 + 4, ctx.R3);
                Memory.Write32(dstAddr_2 + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(dstAddr_2, 3);
                ctx.R1 = dstBase_2 + 12;
                // The word at offset 20 of the entry that block+64 points to is set to block+164.
                ctx.R2 = Loads.Word(ctx.R5, 0x1C101C10);
                ctx.R1 = Loads.Word(ctx.R2 + 64, 0x30A430A4);
                ctx.R0 = ctx.R2;
                ctx.R0 = ctx.R0 + 164;
                Memory.Write32(ctx.R1 + 20, ctx.R0);
                // When the R1 argument (in R4) is nonzero, the word it points to is copied to
                // block + 76 + 24 * index, which is offset 8 of the entry just filled. When it is
                // zero, the pointer is never read.
                var header = ctx.R4;
                var zero_3 = 0u;
                var result_3 = header - zero_3;
                ctx.N = (int)result_3 < 0;
                ctx.Z = result_3 == 0;
                ctx.C = header >= zero_3;
                ctx.V = (int)((header ^ zero_3) & (header ^ result_3)) < 0;
                if (ctx.Z == true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 1, 1, 2);
                    ctx.R1 = Loads.Word(ctx.R2 + 60, 0x18401840);
                    ctx.R0 = ctx.R1 << 1;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 << 3;
                    ctx.R1 = ctx.R2;
                    ctx.R1 = ctx.R1 + 76;
                    var entryBase = ctx.R1;
                    var entryOffset = ctx.R0;
                    var entry = entryBase + entryOffset;
                    ctx.N = (int)entry < 0;
                    ctx.Z = entry == 0;
                    ctx.C = entry < entryBase;
                    ctx.V = (int)((entryBase ^ entry) & (entryOffset ^ entry)) < 0;
                    ctx.R1 = entry;
                    ctx.R0 = Loads.Word(ctx.R4, 0x68286828);
                    Memory.Write32(ctx.R1, ctx.R0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                // sub_8012D34 receives the entry address from block+64 in R0 and the original R2
                // argument (R8) in R1.
                ctx.R0 = Loads.Word(ctx.R5, 0x46414641);
                ctx.R0 = Loads.Word(ctx.R0 + 64, 0xF7E6F7E6);
                ctx.R1 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802C191;
                Funcs.sub_8012D34(ctx);
                if (IsUnwinding && !TryResumeAt(0x802C190))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802C195;
                Funcs.ResetUnusedInputStruct(ctx);
                if (IsUnwinding && !TryResumeAt(0x802C194))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R5, 0x21012101);
                // ShowWindows is called with block+68, 1 and 1.
                var showBase = ctx.R0;
                var showOffset = 68u;
                var showWindows = showBase + showOffset;
                ctx.C = showWindows < showBase;
                ctx.V = (int)((showBase ^ showWindows) & (showOffset ^ showWindows)) < 0;
                ctx.R0 = showWindows;
                ctx.R1 = 1;
                ctx.R2 = 1;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802C1A1;
                Funcs.ShowWindows(ctx);
                if (IsUnwinding && !TryResumeAt(0x802C1A0))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // From here R4 holds block+8 instead of the R1 argument. It is passed in R0 to
                // CreateMenuOnWindowTwoLinesEntry, together with the CountPelipperBoardSlots
                // result in R1, R8 in R2 and the index in R3.
                ctx.R4 = Loads.Word(ctx.R5, 0xF000F000);
                var menuBase = ctx.R4;
                var menuOffset = 8u;
                var menu = menuBase + menuOffset;
                ctx.N = (int)menu < 0;
                ctx.Z = menu == 0;
                ctx.C = menu < menuBase;
                ctx.V = (int)((menuBase ^ menu) & (menuOffset ^ menu)) < 0;
                ctx.R4 = menu;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802C1A9;
                Funcs.CountPelipperBoardSlots(ctx);
                if (IsUnwinding && !TryResumeAt(0x802C1A8))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R0;
                ctx.R0 = ctx.R4;
                ctx.R2 = ctx.R8;
                var windowId = ctx.R6;
                var windowAddend = 0u;
                var windowSum = windowId + windowAddend;
                ctx.N = (int)windowSum < 0;
                ctx.Z = windowSum == 0;
                ctx.C = windowSum < windowId;
                ctx.V = (int)((windowId ^ windowSum) & (windowAddend ^ windowSum)) < 0;
                ctx.R3 = windowSum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802C1B5;
                Funcs.CreateMenuOnWindowTwoLinesEntry(ctx);
                if (IsUnwinding && !TryResumeAt(0x802C1B4))
                    return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 3, 1);
                // The halfword at 0x203B2E4 is stored at block+32, which is offset 24 from the
                // block+8 address then passed to MenuUpdatePagesData.
                ctx.R0 = Loads.Word(ctx.R5, 0x88098809);
                ctx.R1 = 0x203B2E4;
                ctx.R1 = Loads.Halfword(ctx.R1, 0x30083008);
                Memory.Write16(ctx.R0 + 32, (ushort)ctx.R1);
                var pagesBase = ctx.R0;
                var pagesOffset = 8u;
                var pages = pagesBase + pagesOffset;
                ctx.N = (int)pages < 0;
                ctx.Z = pages == 0;
                ctx.C = pages < pagesBase;
                ctx.V = (int)((pagesBase ^ pages) & (pagesOffset ^ pages)) < 0;
                ctx.R0 = pages;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802C1C3;
                Funcs.MenuUpdatePagesData(ctx);
                if (IsUnwinding && !TryResumeAt(0x802C1C2))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802C1C7;
                // No argument registers are set before this call or the DrawPelipperBoardJobMenu
                // call.
                Funcs.sub_802C328(ctx);
                if (IsUnwinding && !TryResumeAt(0x802C1C6))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802C1CB;
                Funcs.DrawPelipperBoardJobMenu(ctx);
                if (IsUnwinding && !TryResumeAt(0x802C1CA))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 1;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
            }
            // Both outcomes share this epilogue: the first pop restores R8 through R3, the next
            // restores R4–R7, and the saved R14 goes to R1 as the return target.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            var popSp = ctx.R13;
            var popAddr = popSp;
            ctx.R3 = Memory.Read32(popAddr, 0xBCF0BCF0);
            ctx.R13 = popSp + 4;
            ctx.R8 = ctx.R3;
            var popSp_2 = ctx.R13;
            var popAddr_2 = popSp_2;
            ctx.R4 = Memory.Read32(popAddr_2, 0x47084708);
            ctx.R5 = Memory.Read32(popAddr_2 + 4, 0x47084708);
            ctx.R6 = Memory.Read32(popAddr_2 + 8, 0x47084708);
            ctx.R7 = Memory.Read32(popAddr_2 + 12, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddr_2, 4);
            ctx.R13 = popSp_2 + 16;
            var returnSp = ctx.R13;
            var returnAddr = returnSp;
            ctx.R1 = Memory.Read32(returnAddr, 0);
            ctx.R13 = returnSp + 4;
            var target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // Same return check as in HasNoMailinMailbox: a target other than the entry R14 throws
            // JumpError if it lies in the 214 bytes from 0x802C10E, and is otherwise passed to
            // IndirectJump.
            if ((target & ~1u) != return_reg)
            {
                if ((target & ~1u) - 0x802C10Eu < 214u)
                    throw JumpError("sub_802C10C", 0x802C1D4, target);
                IndirectJump(ctx, target);
            }
        }
    }
}
