/*
 * These routines run guest CPU code against a shared RecompContext. Registers R0–R14 and the
 * N/Z/C/V flags live in ctx, and memory is reached through Memory and Loads. Each step adds its
 * cost to Scheduler.Cycles and calls Recomp.HandleEvents once the count reaches
 * Scheduler.NextEvent. Each routine pushes the registers it uses onto the stack at R13 and ends by
 * popping the saved return address and comparing it with the R14 value captured on entry. Before
 * each call to another routine R14 is set, and afterwards the routine stops early if Recomp
 * reports an unwind it cannot resume at that call site.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Scans 413 entries of 0x58 bytes each, starting at the address held in the word at
        /// 0x0203B45C. Entries whose first halfword has bit 0 clear are skipped. The result in R0
        /// is 1 only if every other entry passes the test chosen by the mode in R0 (2, 3 or 4).
        /// With any other mode, the first entry that has bit 0 set returns 0.
        /// </summary>
        public static void sub_8024108(RecompContext ctx) {
            // Bit 0 is cleared so the exit check can compare this with the popped return address,
            // which is masked the same way.
            uint r14_backup = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Lets pending scheduler events run before any work; the loop head repeats this check
            // on every pass so the long scan cannot hold them back.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            {
                uint baseAddr = ctx.R13;
                // Pushes R4–R7 and R14 as five words below R13, lowest register at lowest address;
                // the pops at loop_7_check read them back in the same order, so both sides must
                // stay in step.
                uint addr = baseAddr - 20u;
                Memory.Write32(addr, ctx.R4);
                Memory.Write32(addr + 4u, ctx.R5);
                Memory.Write32(addr + 8u, ctx.R6);
                Memory.Write32(addr + 12u, ctx.R7);
                Memory.Write32(addr + 16u, ctx.R14);
                // SequentialSaving is subtracted once for the whole five-word store, not once per
                // write.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
                ctx.R13 = baseAddr - 20u;
            }
            // For the whole scan, R5 keeps the caller's mode from R0, R7 is the entry index
            // starting at 0, and R6 holds the constant 1 used as a bit mask.
            ctx.R5 = ctx.R0;
            ctx.R7 = 0x00000000u;
            ctx.R6 = 0x00000001u;
        // Loop head, entered once per index.
        loop_0:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 3, 1, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // The table base is read from the word at 0x0203B45C on every pass. R4 becomes base +
            // index × 0x58; for example, index 3 gives base + 0x108.
            ctx.R2 = 0x0203B45Cu;
            ctx.R0 = 0x00000058u;
            ctx.R1 = ctx.R7;
            // The multiply cost depends on the operand in R1, so it is charged before R1 is
            // replaced by the product.
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
            {uint op1 = ctx.R0;
            uint op2 = ctx.R1;
            uint product = op1 * op2;
            ctx.R1 = product;}
            ctx.R0 = Loads.Word(ctx.R2, 0x88218821u);
            ctx.R4 = ctx.R0 + ctx.R1;
            // The entry's first halfword carries the flag bits tested below: bit 0 decides whether
            // the entry is checked at all, and bit 1 is tested in modes 2, 3 and 4.
            ctx.R1 = Loads.Halfword(ctx.R4, 0x40084008u);
            ctx.R0 = ctx.R6;
            {uint tmp = ctx.R0 & ctx.R1;
            ctx.R0 = tmp;
            ctx.Z = tmp == 0;}
            // With bit 0 clear the else block is skipped and control reaches loop_5_check, moving
            // to the next index without testing the entry.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {uint lhs = ctx.R5 - 0x00000002u;
                ctx.Z = lhs == 0;}
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R1 >> 1;
                    ctx.R0 = ctx.R0 & ctx.R6;
                    {uint lhs = ctx.R0;
                    uint rhs = 0x00000000u;
                    uint result = lhs - rhs;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;}
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto loop_5_check;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loop_5_check_block_5;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {uint lhs = ctx.R5 - 0x00000003u;
                ctx.Z = lhs == 0;}
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = ctx.R1 >> 1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_3;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {uint lhs = ctx.R5;
                uint rhs = 0x00000004u;
                uint result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;}
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loop_5_check_block_5;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Mode 4: a nonzero byte at entry offset 2 lets the entry pass outright; only a
                // zero byte leads to the further checks.
                ctx.R0 = Memory.Read8(ctx.R4 + 0x00000002u, 0xD113D113u);
                {uint rhs = 0x00000000u;
                uint lhs = ctx.R0;
                uint result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;}
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loop_5_check;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {uint result = 9u;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;}
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08024151u;
                Funcs.CheckQuest(ctx);
                // If an unwind is in progress and cannot resume here, the routine returns at once,
                // skipping the pops at loop_7_check.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08024150u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of CheckQuest's result counts, because shifting left by 24
                // drops the rest: 0x100 reads as zero and 0x101 as nonzero. A nonzero byte returns
                // 0 from this routine.
                ctx.R0 = ctx.R0 << 24;
                {uint lhs = ctx.R0;
                uint rhs = 0x00000000u;
                uint result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;}
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loop_5_check_block_5;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // R1 becomes 1 only if the byte at entry offset 4 equals 0x41; otherwise it stays
                // 0 and the routine returns 0.
                ctx.R1 = 0x00000000u;
                ctx.R0 = Memory.Read8(ctx.R4 + 0x00000004u, 0xD100D100u);
                {uint lhs = ctx.R0 - 0x00000041u;
                ctx.Z = lhs == 0;}
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 0x00000001u;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {uint rhs = 0x00000000u;
                uint lhs = ctx.R1;
                uint result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;}
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loop_5_check_block_5;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // The flag halfword is read again because R1 now holds the 0/1 result above.
                // Shifting right by 1 brings bit 1 into bit 0 for block_3.
                ctx.R0 = Loads.Halfword(ctx.R4, 0x40304030u);
                ctx.R0 = ctx.R0 >> 1;
            // Shared by modes 3 and 4: bit 1 set continues the scan, and bit 1 clear falls into
            // the return-0 path.
            block_3:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 & ctx.R6;
                {uint rhs = 0x00000000u;
                uint lhs = ctx.R0;
                uint result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;}
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loop_5_check;
                }
            // Common failure exit: sets R0 to 0 and jumps past the success value straight to the
            // epilogue.
            loop_5_check_block_5:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {uint result = 0x00000000u;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;}
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loop_7_check;
            }
        // Advances the index and compares it with 0xCE << 1 = 412.
        loop_5_check:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R7 = ctx.R7 + 0x00000001u;
            ctx.R0 = 0x000000CEu;
            ctx.R0 = ctx.R0 << 1;
            {uint lhs = ctx.R7;
            uint rhs = ctx.R0;
            uint result = lhs - rhs;
            ctx.Z = result == 0;
            ctx.N = (int)result < 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;}
            // The branch is taken while the signed comparison gives index ≤ 412, so indices 0
            // through 412 are all visited. After the pass with index 412, the index becomes 413
            // and the loop ends.
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loop_0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            {uint result = 0x00000001u;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R0 = result;}
        loop_7_check:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {uint baseAddr = ctx.R13;
            uint addr = baseAddr;
            ctx.R4 = Memory.Read32(addr, 0x47084708u);
            ctx.R5 = Memory.Read32(addr + 4u, 0x47084708u);
            ctx.R6 = Memory.Read32(addr + 8u, 0x47084708u);
            ctx.R7 = Memory.Read32(addr + 12u, 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
            ctx.R13 = baseAddr + 16u;}
            {uint baseAddr = ctx.R13;
            uint addr = baseAddr;
            ctx.R1 = Memory.Read32(addr, 0xB510B510u);
            ctx.R13 = baseAddr + 4u;}
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            // If the popped address matches the one saved on entry, control just returns to the
            // caller. Otherwise, an address inside 0x0802410A–0x08024183 raises Recomp.JumpError,
            // and any other address goes to Recomp.IndirectJump.
            if ((ctx.R1 & ~1u) != r14_backup) {
                if ((ctx.R1 & ~1u) >= 0x0802410Au && (ctx.R1 & ~1u) <= 0x08024183u) {
                    throw Recomp.JumpError("sub_8024108", 0x08024182u, ctx.R1);
                }
                else { Recomp.IndirectJump(ctx, ctx.R1); }
            }
        }

        /// <summary>
        /// Calls Funcs.GetFriendArea with the signed halfword at R0 + 8. Returns 1 in R0 if the low
        /// byte of its result equals the low byte of the incoming R1, and 0 if they differ.
        /// </summary>
        public static void MonHasFriendArea(RecompContext ctx) {
            uint r14_backup = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            {
                uint baseAddr = ctx.R13;
                uint addr = baseAddr - 8u;
                Memory.Write32(addr, ctx.R4);
                Memory.Write32(addr + 4u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                ctx.R13 = baseAddr - 8u;
            }
            // Keeps only the low byte of R1, held in R4 so it survives the call; for example, R1 =
            // 0x1234 leaves R4 = 0x34.
            ctx.R4 = ctx.R1 << 24;
            ctx.C = (ctx.R4 & 0x00800000u) != 0;
            ctx.R4 = ctx.R4 >> 24;
            ctx.R1 = 0x00000008u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            // The argument is read sign-extended, so a stored 0xFFFF arrives as 0xFFFFFFFF.
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xFD0BFD0Bu);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08024193u;
            Funcs.GetFriendArea(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08024192u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The result is trimmed to its low byte with the same shift pair, so only bytes are
            // compared: a returned 0x0134 matches R4 = 0x34.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            {uint lhs = ctx.R4;
            uint rhs = ctx.R0;
            uint result = lhs - rhs;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;}
            // Equal bytes skip the else block and fall through to the result 1; unequal bytes set
            // 0 and jump to the epilogue.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {uint result = 0x00000000u;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;}
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loop_1_check;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            {uint result = 0x00000001u;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R0 = result;}
        loop_1_check:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {uint baseAddr = ctx.R13;
            uint addr = baseAddr;
            ctx.R4 = Memory.Read32(addr, 0x47084708u);
            ctx.R13 = baseAddr + 4u;}
            {uint baseAddr = ctx.R13;
            uint addr = baseAddr;
            ctx.R1 = Memory.Read32(addr, 0x00000000u);
            ctx.R13 = baseAddr + 4u;}
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            if ((ctx.R1 & ~1u) != r14_backup) {
                if ((ctx.R1 & ~1u) >= 0x08024186u && (ctx.R1 & ~1u) <= 0x080241A5u) {
                    throw Recomp.JumpError("MonHasFriendArea", 0x080241A4u, ctx.R1);
                }
                else { Recomp.IndirectJump(ctx, ctx.R1); }
            }
        }

        /// <summary>
        /// Reads a pointer from the word at 0x03001B60 and uses the word at offset 4 of the
        /// structure it points to as a mode. Mode 1 calls Funcs.SortbyInternalNo, 2 calls
        /// Funcs.SortbyAlphabetNo, 3 calls Funcs.SortbyName, and any other value makes no call.
        /// </summary>
        public static void SortNames(RecompContext ctx) {
            uint r14_backup = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            {
                uint baseAddr = ctx.R13;
                uint addr = baseAddr - 8u;
                Memory.Write32(addr, ctx.R4);
                Memory.Write32(addr + 4u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                ctx.R13 = baseAddr - 8u;
            }
            // R4 keeps the address of the pointer rather than the pointer itself, so the structure
            // is looked up afresh after each call.
            ctx.R4 = 0x03001B60u;
            ctx.R1 = Loads.Word(ctx.R4, 0x28022802u);
            ctx.R0 = Loads.Word(ctx.R1 + 0x00000004u, 0xD00AD00Au);
            {uint lhs = ctx.R0 - 0x00000002u;
            ctx.Z = lhs == 0;}
            // Mode 2 skips the else block and falls through to the SortbyAlphabetNo path. Above 2,
            // only 3 reaches loop_2_check; below 2, only 1 reaches block_2. Mode 0 and values
            // above 3 go to block_11 and return.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {uint lhs = ctx.R0;
                uint rhs = 0x00000002u;
                uint result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;}
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {uint rhs = 0x00000001u;
                    uint lhs = ctx.R0;
                    uint result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;}
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto block_2;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_11;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {uint rhs = 0x00000003u;
                uint lhs = ctx.R0;
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;}
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loop_2_check;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_11;
            }
            // Each mode makes up to two calls. The first passes the words at offsets 0xC and 0x10
            // as R0 and R1 and is skipped when they are equal. The second passes the words at
            // offsets 0x10 and 8 and is likewise skipped when they are equal.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R1 + 0x0000000Cu, 0x42884288u);
            ctx.R1 = Loads.Word(ctx.R1 + 0x00000010u, 0xD001D001u);
            {uint lhs = ctx.R0;
            uint rhs = ctx.R1;
            uint result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;}
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080241D7u;
                Funcs.SortbyAlphabetNo(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080241D6u)) return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 1, 2, 1);
            // Reloads the structure pointer because R0 and R1 were overwritten before the call.
            ctx.R0 = Loads.Word(ctx.R4, 0x68816881u);
            ctx.R2 = Loads.Word(ctx.R0 + 0x00000010u, 0x428A428Au);
            ctx.R1 = Loads.Word(ctx.R0 + 0x00000008u, 0xD020D020u);
            {uint lhs = ctx.R2;
            uint rhs = ctx.R1;
            uint result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;}
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_11;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {uint lhs = ctx.R2;
            uint rhs = 0x00000000u;
            uint result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;}
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080241E7u;
            Funcs.SortbyAlphabetNo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080241E6u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto block_11;
        loop_2_check:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The same two-call pattern for mode 3. R1 still holds the structure pointer read on
            // entry, since nothing on the way here writes R1.
            ctx.R0 = Loads.Word(ctx.R1 + 0x0000000Cu, 0x42884288u);
            ctx.R1 = Loads.Word(ctx.R1 + 0x00000010u, 0xD001D001u);
            {uint lhs = ctx.R0;
            uint rhs = ctx.R1;
            uint result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;}
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080241F5u;
                Funcs.SortbyName(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080241F4u)) return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 1, 2, 1);
            ctx.R0 = Loads.Word(ctx.R4, 0x68816881u);
            ctx.R2 = Loads.Word(ctx.R0 + 0x00000010u, 0x428A428Au);
            ctx.R1 = Loads.Word(ctx.R0 + 0x00000008u, 0xD011D011u);
            {uint lhs = ctx.R2;
            uint rhs = ctx.R1;
            uint result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;}
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_11;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {uint lhs = ctx.R2;
            uint rhs = 0x00000000u;
            uint result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;}
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08024205u;
            Funcs.SortbyName(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08024204u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto block_11;
        block_2:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The same pattern for mode 1, except that after the second call control falls
            // straight into block_11 instead of jumping there.
            ctx.R0 = Loads.Word(ctx.R1 + 0x0000000Cu, 0x42884288u);
            ctx.R1 = Loads.Word(ctx.R1 + 0x00000010u, 0xD001D001u);
            {uint lhs = ctx.R0;
            uint rhs = ctx.R1;
            uint result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;}
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08024213u;
                Funcs.SortbyInternalNo(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08024212u)) return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 1, 2, 1);
            ctx.R0 = Loads.Word(ctx.R4, 0x68816881u);
            ctx.R2 = Loads.Word(ctx.R0 + 0x00000010u, 0x428A428Au);
            ctx.R1 = Loads.Word(ctx.R0 + 0x00000008u, 0xD002D002u);
            {uint lhs = ctx.R2;
            uint rhs = ctx.R1;
            uint result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;}
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {uint lhs = ctx.R2;
                uint rhs = 0x00000000u;
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R0 = result;}
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08024223u;
                Funcs.SortbyInternalNo(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08024222u)) return;
            }
        // Common exit, reached by every path that does not return early during an unwind.
        block_11:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {uint baseAddr = ctx.R13;
            uint addr = baseAddr;
            ctx.R4 = Memory.Read32(addr, 0x47004700u);
            ctx.R13 = baseAddr + 4u;}
            {uint baseAddr = ctx.R13;
            uint addr = baseAddr;
            // The return address is popped into R0, so R0 ends up holding that address rather than
            // a result. A mismatch inside 0x080241AA–0x08024227 raises Recomp.JumpError, and any
            // other mismatch goes to Recomp.IndirectJump.
            ctx.R0 = Memory.Read32(addr, 0xB5F0B5F0u);
            ctx.R13 = baseAddr + 4u;}
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1u) != r14_backup) {
                if ((ctx.R0 & ~1u) >= 0x080241AAu && (ctx.R0 & ~1u) <= 0x08024227u) {
                    throw Recomp.JumpError("SortNames", 0x08024226u, ctx.R0);
                }
                else { Recomp.IndirectJump(ctx, ctx.R0); }
            }
        }
    }
}
