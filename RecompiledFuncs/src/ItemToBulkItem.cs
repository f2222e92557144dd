/*
 * Six routines work on one shared RecompContext, which holds registers R0–R14 and N/Z/C/V flags.
 * They read and write through Memory and add time to Scheduler.Cycles as they go. Each routine
 * saves its return address from R14 on entry, lets pending events run once the cycle count reaches
 * Scheduler.NextEvent, does its work, then either returns from the C# method or passes the jump
 * target to Recomp.IndirectJump. GetItemCategory and the four price routines index a table with
 * 32-byte entries by an item byte. Nested calls set R14 first and check Recomp.IsUnwinding
 * afterwards.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Builds a two-byte record at the address in R0 from the record at the address in R1, and
        /// bit 0 of the source's first byte picks what is written. Example: source bytes {0x01,
        /// 0x07, 0x2A} give destination bytes {0x2A, 0x07}. A first byte of 0x00 or 0x02 instead
        /// writes one zero byte and leaves the destination's second byte as it was. R0 is not a
        /// result: it ends holding the popped return address.
        /// </summary>
        public static void ItemToBulkItem(RecompContext ctx)
        {
            // This is read before anything writes R14, so the final jump can be compared with the
            // caller's address. Bit 0 is masked off here and at the comparison, so a target with
            // or without that bit still matches.
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            // The entry cost is added before the event check, so a pending event fires as soon as
            // this call pushes the count past Scheduler.NextEvent.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes the caller's R14 one word below the stack pointer. The pop at the end reads
            // this same word back, so R13 must come back to this value before the exit.
            uint stackTop = ctx.R13;
            uint frameBase = stackTop - 4;
            Memory.Write32(frameBase, ctx.R14);
            ctx.R13 = stackTop - 4;
            // R0 is parked in R3 because R0 is reused for every byte loaded below.
            ctx.R3 = ctx.R0;
            ctx.R0 = Memory.Read8(ctx.R1, 1073889282);
            ctx.R2 = 1;
            // R2 becomes bit 0 of the source's first byte, so it is 0 or 1. The compare against
            // zero only sets flags, and Z alone picks the branch.
            ctx.R2 = ctx.R2 & ctx.R0;
            uint operand = ctx.R2;
            uint immediate = 0;
            uint difference = operand - immediate;
            ctx.N = (int)difference < 0;
            ctx.Z = difference == 0;
            ctx.C = operand >= immediate;
            ctx.V = (int)((operand ^ immediate) & (operand ^ difference)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 3, 1);
                // Bit set: source byte 2 is copied to destination byte 0, then source byte 1 to
                // destination byte 1.
                ctx.R0 = Memory.Read8(ctx.R1 + 2, 2018015304);
                Memory.Write8(ctx.R3, (byte)ctx.R0);
                ctx.R0 = Memory.Read8(ctx.R1 + 1, 3758153728);
                Memory.Write8(ctx.R3 + 1, (byte)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                // Bit clear: R2 must be 0 on this path, so this stores a zero byte, and only
                // destination byte 0 is written.
                Memory.Write8(ctx.R3, (byte)ctx.R2);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint popTop = ctx.R13;
            uint popAddress = popTop;
            // Pops the saved R14 into R0, which overwrites R0, and uses it as the jump target.
            ctx.R0 = Memory.Read32(popAddress, 0);
            ctx.R13 = popTop + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A target equal to the entry return address ends the method with a plain C# return.
            // Any other target is a real transfer of control.
            if ((target & 0xFFFFFFFE) != returnAddress)
            {
                // Unsigned subtraction makes one compare test 0x08090BB2 <= target < 0x08090BCE,
                // because targets below the base wrap to huge values. A target in that range
                // raises the exception built by Recomp.JumpError, and any other goes to
                // Recomp.IndirectJump.
                if ((target & 0xFFFFFFFE) - 0x08090BB2 < 28)
                {
                    throw Recomp.JumpError(nameof(ItemToBulkItem), 0x08090BCC, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Returns in R0 the byte at offset 12 of the table entry chosen by the low byte of R0. It
        /// pushes no frame and returns through R14 directly.
        /// </summary>
        public static void GetItemCategory(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Shifting left by 24 and then right by 19 keeps only the low byte of R0 and
            // multiplies it by 32. For R0 = 0x1234, the low byte 0x34 (52) becomes 0x680 (1664).
            ctx.R0 = ctx.R0 << 24;
            ctx.R1 = 33786276;
            // R1 is first loaded with a fixed address, and the word read from there becomes the
            // table base. Every price routine below uses the same two-step load.
            ctx.R1 = Loads.Word(ctx.R1, 406853696);
            ctx.R0 = ctx.R0 >> 19;
            uint offset = ctx.R0;
            uint table = ctx.R1;
            // The flags from this add stay in ctx for whatever runs next; only the sum is used
            // here.
            uint sum = offset + table;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < offset;
            ctx.V = (int)((offset ^ sum) & (table ^ sum)) < 0;
            ctx.R0 = sum;
            // Offset 0xC lies inside the 32-byte entry, and the byte read is zero-extended into R0
            // as the result.
            ctx.R0 = Memory.Read8(ctx.R0 + 0xC, 0);
            // This method never writes R14 itself, so the jump target is the link the caller
            // passed in.
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & 0xFFFFFFFE) != returnAddress)
            {
                // The range is 0x08090BD2 <= target < 0x08090BE4, tested with the same unsigned
                // wrap trick as ItemToBulkItem.
                if ((target & 0xFFFFFFFE) - 0x08090BD2 < 18)
                {
                    throw Recomp.JumpError(nameof(GetItemCategory), 0x08090BDC, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Returns a buy value in R0 for the record whose address comes in R0. If the record's byte
        /// 2 equals 0x69, the result is GetMoneyValue's answer for the same record. Otherwise
        /// IsThrownItem decides: zero gives the plain word at offset 4 of the table entry, and
        /// nonzero gives that word times the record's byte 1.
        /// </summary>
        public static void GetStackBuyValue(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4 and R14 as two words in a row, with R4 at the lower address. It then
            // subtracts a cost from CPUTiming.SequentialSaving for the two back-to-back stores.
            uint stackTop = ctx.R13;
            uint frameBase = stackTop - 8;
            Memory.Write32(frameBase, ctx.R4);
            Memory.Write32(frameBase + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frameBase, 2);
            ctx.R13 = stackTop - 8;
            // R4 holds the record pointer across the nested calls. That is why the caller's R4 is
            // saved first and restored at L_Exit.
            ctx.R4 = ctx.R0;
            ctx.R0 = Memory.Read8(ctx.R4 + 2, 3506688259);
            uint itemId = ctx.R0;
            uint moneyId = 0x69;
            // Only Z from this compare is used: equality with 0x69 takes the GetMoneyValue path.
            uint difference = itemId - moneyId;
            ctx.N = (int)difference < 0;
            ctx.Z = difference == 0;
            ctx.C = itemId >= moneyId;
            ctx.V = (int)((itemId ^ moneyId) & (itemId ^ difference)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint source = ctx.R4;
                uint zero = 0;
                // Adding zero copies R4 into R0 as the argument and sets N and Z from it. C and V
                // always come out cleared.
                uint copy = source + zero;
                ctx.N = (int)copy < 0;
                ctx.Z = copy == 0;
                ctx.C = copy < source;
                ctx.V = (int)((source ^ copy) & (zero ^ copy)) < 0;
                ctx.R0 = copy;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the resume point with bit 0 set, and TryResumeAt gets the same address
                // with bit 0 clear. If an unwind is under way and cannot resume here, the method
                // returns at once and skips the pops, so R13 and R4 stay as the nested code left
                // them.
                ctx.R14 = 0x08090BF5; Funcs.GetMoneyValue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08090BF4))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // GetMoneyValue's R0 is returned unchanged.
                goto L_Exit;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R4 + 2, 4281532210);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // IsThrownItem receives byte 2 of the record in R0 and answers in R0. R4 still holds
            // the record pointer afterwards.
            ctx.R14 = 0x08090BFD; Funcs.IsThrownItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08090BFC))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The shift keeps only the low byte of the answer, so 0x100 counts as zero and 0x01 as
            // nonzero.
            ctx.R0 = ctx.R0 << 24;
            uint thrown = ctx.R0;
            ctx.Z = thrown == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Zero answer: the result is the word at offset 4 of the entry at table base plus
                // byte 2 times 32. For byte 2 = 3, the read is at base + 96 + 4 = base + 100.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 1, 2, 2, 2);
                ctx.R0 = Memory.Read8(ctx.R4 + 2, 1745446921);
                ctx.R1 = 33786276;
                ctx.R1 = Loads.Word(ctx.R1, 406853696);
                ctx.R0 = ctx.R0 << 5;
                uint entryOffset = ctx.R0;
                uint tableBase = ctx.R1;
                uint entryAddress = entryOffset + tableBase;
                ctx.N = (int)entryAddress < 0;
                ctx.Z = entryAddress == 0;
                ctx.C = entryAddress < entryOffset;
                ctx.V = (int)((entryOffset ^ entryAddress) & (tableBase ^ entryAddress)) < 0;
                ctx.R0 = entryAddress;
                ctx.R0 = Loads.Word(ctx.R0 + 4, 2309261732);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Exit;
            }
            // Nonzero answer: the same word is multiplied by the record's byte 1. With byte 1 = 5
            // and a word of 100, the result is 500. The product is taken mod 2^32, so a large word
            // can wrap.
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 1, 1, 4, 2);
            ctx.R0 = Memory.Read8(ctx.R4 + 2, 1745446921);
            ctx.R1 = 33786276;
            ctx.R1 = Loads.Word(ctx.R1, 406853696);
            ctx.R0 = ctx.R0 << 5;
            uint offset = ctx.R0;
            uint table = ctx.R1;
            uint address = offset + table;
            // This add updates only C and V. The multiply below sets N and Z from the product.
            ctx.C = address < offset;
            ctx.V = (int)((offset ^ address) & (table ^ address)) < 0;
            ctx.R0 = address;
            ctx.R1 = Memory.Read8(ctx.R4 + 1, 1128809288);
            ctx.R0 = Loads.Word(ctx.R0 + 4, 3155213328);
            // The multiply cost depends on the value in R0 and is added before the product is
            // formed.
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            uint product = ctx.R1 * ctx.R0;
            ctx.R0 = product;
            ctx.N = (int)product < 0;
            ctx.Z = product == 0;
        // All three paths meet here with the result in R0.
        L_Exit:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint popTop = ctx.R13;
            uint popAddress = popTop;
            // Pops R4 first and then the saved R14 into R1, so R1 is overwritten and is not an
            // output.
            ctx.R4 = Memory.Read32(popAddress, 1191724808);
            ctx.R13 = popTop + 4;
            uint secondPopTop = ctx.R13;
            uint secondPopAddress = secondPopTop;
            ctx.R1 = Memory.Read32(secondPopAddress, 0);
            ctx.R13 = secondPopTop + 4;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & 0xFFFFFFFE) != returnAddress)
            {
                // The range is 0x08090BE6 <= target < 0x08090C30, which is 74 bytes from the base.
                if ((target & 0xFFFFFFFE) - 0x08090BE6 < 74)
                {
                    throw Recomp.JumpError(nameof(GetStackBuyValue), 0x08090C28, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Works like GetStackBuyValue, but takes the table word from offset 8 of the entry instead
        /// of offset 4. It reads the same record bytes 1 and 2, so the two routines pick the same
        /// path for the money, plain and multiplied cases.
        /// </summary>
        public static void GetStackSellValue(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint stackTop = ctx.R13;
            uint frameBase = stackTop - 8;
            Memory.Write32(frameBase, ctx.R4);
            Memory.Write32(frameBase + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frameBase, 2);
            ctx.R13 = stackTop - 8;
            // The record pointer moves to R4 before any call, because R0 is both the argument and
            // the result register of each nested call.
            ctx.R4 = ctx.R0;
            ctx.R0 = Memory.Read8(ctx.R4 + 2, 3506688259);
            uint itemId = ctx.R0;
            uint moneyId = 0x69;
            uint difference = itemId - moneyId;
            ctx.N = (int)difference < 0;
            ctx.Z = difference == 0;
            ctx.C = itemId >= moneyId;
            ctx.V = (int)((itemId ^ moneyId) & (itemId ^ difference)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint source = ctx.R4;
                uint zero = 0;
                uint copy = source + zero;
                ctx.N = (int)copy < 0;
                ctx.Z = copy == 0;
                ctx.C = copy < source;
                ctx.V = (int)((source ^ copy) & (zero ^ copy)) < 0;
                ctx.R0 = copy;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return link and resume address here belong to this method. An unwind that
                // cannot resume at this point returns without popping the frame.
                ctx.R14 = 0x08090C41; Funcs.GetMoneyValue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08090C40))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Exit;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R4 + 2, 4279041804);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08090C49; Funcs.IsThrownItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08090C48))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of IsThrownItem's answer decides the branch.
            ctx.R0 = ctx.R0 << 24;
            uint thrown = ctx.R0;
            ctx.Z = thrown == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 1, 2, 2, 2);
                ctx.R0 = Memory.Read8(ctx.R4 + 2, 1745446921);
                ctx.R1 = 33786276;
                ctx.R1 = Loads.Word(ctx.R1, 406853696);
                ctx.R0 = ctx.R0 << 5;
                uint entryOffset = ctx.R0;
                uint tableBase = ctx.R1;
                uint entryAddress = entryOffset + tableBase;
                ctx.N = (int)entryAddress < 0;
                ctx.Z = entryAddress == 0;
                ctx.C = entryAddress < entryOffset;
                ctx.V = (int)((entryOffset ^ entryAddress) & (tableBase ^ entryAddress)) < 0;
                ctx.R0 = entryAddress;
                // Offset 8 here, so for byte 2 = 3 the read is at table base + 104.
                ctx.R0 = Loads.Word(ctx.R0 + 8, 2309261732);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Exit;
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 1, 1, 4, 2);
            ctx.R0 = Memory.Read8(ctx.R4 + 2, 1745446921);
            ctx.R1 = 33786276;
            ctx.R1 = Loads.Word(ctx.R1, 406853696);
            ctx.R0 = ctx.R0 << 5;
            uint offset = ctx.R0;
            uint table = ctx.R1;
            uint address = offset + table;
            ctx.C = address < offset;
            ctx.V = (int)((offset ^ address) & (table ^ address)) < 0;
            ctx.R0 = address;
            ctx.R1 = Memory.Read8(ctx.R4 + 1, 1128809288);
            // Example: byte 1 = 2 and a word of 40 give 80 in R0.
            ctx.R0 = Loads.Word(ctx.R0 + 8, 3155213328);
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            uint product = ctx.R1 * ctx.R0;
            ctx.R0 = product;
            ctx.N = (int)product < 0;
            ctx.Z = product == 0;
        L_Exit:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint popTop = ctx.R13;
            uint popAddress = popTop;
            // R4 gets the caller's value back, undoing its use as the record pointer.
            ctx.R4 = Memory.Read32(popAddress, 1191724808);
            ctx.R13 = popTop + 4;
            uint secondPopTop = ctx.R13;
            uint secondPopAddress = secondPopTop;
            ctx.R1 = Memory.Read32(secondPopAddress, 0);
            ctx.R13 = secondPopTop + 4;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & 0xFFFFFFFE) != returnAddress)
            {
                // The range is 0x08090C32 <= target < 0x08090C7C.
                if ((target & 0xFFFFFFFE) - 0x08090C32 < 74)
                {
                    throw Recomp.JumpError(nameof(GetStackSellValue), 0x08090C74, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Returns 0 when the low byte of IsShoppableItem's answer for byte 2 is zero. Otherwise it
        /// returns the same plain or multiplied offset-4 value as GetStackBuyValue, but without the
        /// 0x69 check or the GetMoneyValue call.
        /// </summary>
        public static void GetActualBuyPrice(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint stackTop = ctx.R13;
            uint frameBase = stackTop - 8;
            Memory.Write32(frameBase, ctx.R4);
            Memory.Write32(frameBase + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frameBase, 2);
            ctx.R13 = stackTop - 8;
            uint source = ctx.R0;
            uint zero = 0;
            // Adding zero moves the pointer straight into R4 and sets N and Z from it, with C and
            // V cleared.
            uint copy = source + zero;
            ctx.N = (int)copy < 0;
            ctx.Z = copy == 0;
            ctx.C = copy < source;
            ctx.V = (int)((source ^ copy) & (zero ^ copy)) < 0;
            ctx.R4 = copy;
            ctx.R0 = Memory.Read8(ctx.R4 + 2, 4231003183);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // IsShoppableItem gets byte 2 of the record. R4 survives the call, so the pointer is
            // still there afterwards.
            ctx.R14 = 0x08090C87; Funcs.IsShoppableItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08090C86))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The low byte of the answer is moved to the top, so the compare below sees only that
            // byte.
            ctx.R0 = ctx.R0 << 24;
            uint shoppable = ctx.R0;
            uint immediate = 0;
            uint difference = shoppable - immediate;
            ctx.N = (int)difference < 0;
            ctx.Z = difference == 0;
            ctx.C = shoppable >= immediate;
            ctx.V = (int)((shoppable ^ immediate) & (shoppable ^ difference)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // The zero result sets N clear and Z set, while C and V keep the values from the
                // compare above.
                uint noPrice = 0;
                ctx.N = (int)noPrice < 0;
                ctx.Z = noPrice == 0;
                ctx.R0 = noPrice;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Exit;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R4 + 2, 4276485861);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // A second nested call is made only for items that passed the IsShoppableItem test.
            ctx.R14 = 0x08090C97; Funcs.IsThrownItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08090C96))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint thrown = ctx.R0;
            ctx.Z = thrown == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 1, 2, 2, 2);
                // For byte 2 = 0 the word comes from table base + 4, the first entry.
                ctx.R0 = Memory.Read8(ctx.R4 + 2, 1745446921);
                ctx.R1 = 33786276;
                ctx.R1 = Loads.Word(ctx.R1, 406853696);
                ctx.R0 = ctx.R0 << 5;
                uint entryOffset = ctx.R0;
                uint tableBase = ctx.R1;
                uint entryAddress = entryOffset + tableBase;
                ctx.N = (int)entryAddress < 0;
                ctx.Z = entryAddress == 0;
                ctx.C = entryAddress < entryOffset;
                ctx.V = (int)((entryOffset ^ entryAddress) & (tableBase ^ entryAddress)) < 0;
                ctx.R0 = entryAddress;
                ctx.R0 = Loads.Word(ctx.R0 + 4, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Exit;
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 1, 1, 4, 2);
            ctx.R0 = Memory.Read8(ctx.R4 + 2, 1745446921);
            ctx.R1 = 33786276;
            ctx.R1 = Loads.Word(ctx.R1, 406853696);
            ctx.R0 = ctx.R0 << 5;
            uint offset = ctx.R0;
            uint table = ctx.R1;
            uint address = offset + table;
            ctx.C = address < offset;
            ctx.V = (int)((offset ^ address) & (table ^ address)) < 0;
            ctx.R0 = address;
            ctx.R1 = Memory.Read8(ctx.R4 + 1, 1128809288);
            ctx.R0 = Loads.Word(ctx.R0 + 4, 3155213328);
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            // A record with byte 1 = 0 yields 0 here too, just as an unshoppable item does.
            uint product = ctx.R1 * ctx.R0;
            ctx.R0 = product;
            ctx.N = (int)product < 0;
            ctx.Z = product == 0;
        L_Exit:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint popTop = ctx.R13;
            uint popAddress = popTop;
            // The two pops undo the push at entry in the reverse order.
            ctx.R4 = Memory.Read32(popAddress, 1191724808);
            ctx.R13 = popTop + 4;
            uint secondPopTop = ctx.R13;
            uint secondPopAddress = secondPopTop;
            ctx.R1 = Memory.Read32(secondPopAddress, 0);
            ctx.R13 = secondPopTop + 4;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & 0xFFFFFFFE) != returnAddress)
            {
                // The range is 0x08090C7E <= target < 0x08090CCC.
                if ((target & 0xFFFFFFFE) - 0x08090C7E < 78)
                {
                    throw Recomp.JumpError(nameof(GetActualBuyPrice), 0x08090CC4, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Sell counterpart of GetActualBuyPrice: it also returns 0 for an unshoppable item, and
        /// otherwise uses the word at offset 8 of the entry, alone or times the record's byte 1.
        /// </summary>
        public static void GetActualSellPrice(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint stackTop = ctx.R13;
            uint frameBase = stackTop - 8;
            Memory.Write32(frameBase, ctx.R4);
            Memory.Write32(frameBase + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frameBase, 2);
            ctx.R13 = stackTop - 8;
            uint source = ctx.R0;
            uint zero = 0;
            uint copy = source + zero;
            ctx.N = (int)copy < 0;
            ctx.Z = copy == 0;
            ctx.C = copy < source;
            ctx.V = (int)((source ^ copy) & (zero ^ copy)) < 0;
            ctx.R4 = copy;
            ctx.R0 = Memory.Read8(ctx.R4 + 2, 4228381703);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The resume points of this method are distinct from those of GetActualBuyPrice, even
            // though both call the same routines.
            ctx.R14 = 0x08090CD7; Funcs.IsShoppableItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08090CD6))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint shoppable = ctx.R0;
            uint immediate = 0;
            uint difference = shoppable - immediate;
            ctx.N = (int)difference < 0;
            ctx.Z = difference == 0;
            ctx.C = shoppable >= immediate;
            ctx.V = (int)((shoppable ^ immediate) & (shoppable ^ difference)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint noPrice = 0;
                ctx.N = (int)noPrice < 0;
                ctx.Z = noPrice == 0;
                ctx.R0 = noPrice;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Exit;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R4 + 2, 4273864381);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // As in the other routines, R0 must hold byte 2 again, since IsShoppableItem's answer
            // replaced it.
            ctx.R14 = 0x08090CE7; Funcs.IsThrownItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08090CE6))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint thrown = ctx.R0;
            ctx.Z = thrown == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 1, 2, 2, 2);
                ctx.R0 = Memory.Read8(ctx.R4 + 2, 1745446921);
                ctx.R1 = 33786276;
                ctx.R1 = Loads.Word(ctx.R1, 406853696);
                ctx.R0 = ctx.R0 << 5;
                uint entryOffset = ctx.R0;
                uint tableBase = ctx.R1;
                uint entryAddress = entryOffset + tableBase;
                ctx.N = (int)entryAddress < 0;
                ctx.Z = entryAddress == 0;
                ctx.C = entryAddress < entryOffset;
                ctx.V = (int)((entryOffset ^ entryAddress) & (tableBase ^ entryAddress)) < 0;
                ctx.R0 = entryAddress;
                // Offset 8: for byte 2 = 1 the read is at table base + 40.
                ctx.R0 = Loads.Word(ctx.R0 + 8, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Exit;
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 1, 1, 4, 2);
            ctx.R0 = Memory.Read8(ctx.R4 + 2, 1745446921);
            ctx.R1 = 33786276;
            ctx.R1 = Loads.Word(ctx.R1, 406853696);
            ctx.R0 = ctx.R0 << 5;
            uint offset = ctx.R0;
            uint table = ctx.R1;
            uint address = offset + table;
            ctx.C = address < offset;
            ctx.V = (int)((offset ^ address) & (table ^ address)) < 0;
            ctx.R0 = address;
            ctx.R1 = Memory.Read8(ctx.R4 + 1, 1128809288);
            // Example: byte 1 = 10 and a word of 25 give 250.
            ctx.R0 = Loads.Word(ctx.R0 + 8, 3155213328);
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            uint product = ctx.R1 * ctx.R0;
            ctx.R0 = product;
            ctx.N = (int)product < 0;
            ctx.Z = product == 0;
        L_Exit:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint popTop = ctx.R13;
            uint popAddress = popTop;
            // R4 is popped from the lower word, and the return target from the word above it.
            ctx.R4 = Memory.Read32(popAddress, 1191724808);
            ctx.R13 = popTop + 4;
            uint secondPopTop = ctx.R13;
            uint secondPopAddress = secondPopTop;
            ctx.R1 = Memory.Read32(secondPopAddress, 0);
            ctx.R13 = secondPopTop + 4;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & 0xFFFFFFFE) != returnAddress)
            {
                // The range is 0x08090CCE <= target < 0x08090D1C. A target there raises
                // Recomp.JumpError's exception, and any other goes to Recomp.IndirectJump.
                if ((target & 0xFFFFFFFE) - 0x08090CCE < 78)
                {
                    throw Recomp.JumpError(nameof(GetActualSellPrice), 0x08090D14, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
