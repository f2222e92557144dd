/*
 * Runs short Thumb instruction sequences against the RecompContext registers and emulated memory.
 * Each method adds its cost to Scheduler.Cycles, services pending events when Cycles has reached
 * NextEvent, and returns through R14 or a popped address. TryGiveScriptItem picks a table entry by
 * R0 and a word by the count in R1, then calls TryAddItemWithText, and on success stores both
 * arguments in a record reached through the pointer at 0x020399E0. sub_809CD68, sub_809CD7C and
 * sub_809CD8C reset or update a record passed in R0, and sub_809CDB8 reads it back. After each
 * call, the caller returns at once if Recomp is unwinding and cannot resume at the return site.
 */
using System;
using System.Collections.Concurrent;
using LibRecomp;
using AGBModern;
using static LibRecomp.Loads;
using static LibRecomp.Stores;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes an index in R0 and a count in R1 and returns 1 in R0 if TryAddItemWithText
        /// reported success (low byte nonzero), otherwise 2. R4 to R6 keep the arguments across the
        /// call and are restored before returning.
        /// </summary>
        public static void TryGiveScriptItem(RecompContext ctx) {
            // The caller's link address with the Thumb bit cleared; the final bx compares the
            // popped address against it to decide between a plain return and a dispatched jump.
            uint returnAddress = ctx.R14 & ~1u;
            // Cycles for the straight-line prologue are charged up front, so the event check sees
            // them before any memory is touched.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 5, 5, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            /* push {r4-r6,r14} */
            {
                // Stores R4, R5, R6 and R14 in ascending order just below SP, then lowers SP by
                // 16; the pop at the end reads them back at SP, SP+4, SP+8 and SP+12 in the same
                // order.
                uint sp = ctx.R13;
                uint idx0 = sp;
                Memory.Write32(idx0 - 16,  ctx.R4);
                Memory.Write32(idx0 - 12,  ctx.R5);
                Memory.Write32(idx0 - 8,  ctx.R6);
                Memory.Write32(idx0 - 4,  ctx.R14);
                // Multi-word stores are charged per word by the fetch counts, so the
                // sequential-access saving for the 4-word burst is taken back here.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(idx0 - 16, 4);
                ctx.R13 = sp - 16;
            }
            /* adds r6,r0,0 */
            {
                // R6 keeps the index from R0 and R4 keeps the count from R1, since both registers
                // are reused before the call.
                ctx.R6 = ctx.R0;
            }
            /* adds r4,r1,0 */
            {
                ctx.R4 = ctx.R1;
            }
            /* adds r1,r6,0 */
            {
                ctx.R1 = ctx.R6;
            }
            /* ldr r0,=0x081163BC */
            {
                // Base of a table of 4-byte entries; the decimal literal equals the address in the
                // instruction comment.
                ctx.R0 = 135357372;
            }
            /* lsls r1,r1,2 */
            {
                // Scales the index by 4, one word per entry.
                ctx.R1 = ctx.R1 << 2;
            }
            /* adds r5,r1,r0 */
            {
                // R5 is the entry address, base + index*4; for index 3 this is 0x081163BC + 12 =
                // 0x081163C8.
                ctx.R5 = (uint)((uint)((int)ctx.R1 + (int)ctx.R0));
            }
            /* ldr r0,=0x020399E0 */
            {
                // The word at this address is a pointer, loaded next into R1.
                ctx.R0 = 33790432;
            }
            /* ldr r1,[r0,0] */
            {
                ctx.R1 = Loads.Word(ctx.R0, 1111507520);
            }
            /* movs r0,1 */
            {
                ctx.R0 = 1;
            }
            /* negs r0,r0 */
            {
                // 0 - 1 wraps to 0xFFFFFFFF, i.e. -1 as a signed word.
                ctx.R0 = (uint)(0 - ctx.R0);
            }
            /* str r0,[r1,0x4] */
            {
                // Offset 4 of the record is set to -1 and offset 8 to 0 before the call; the
                // success path overwrites both, so a failed attempt leaves this reset state
                // behind.
                Memory.Write32(ctx.R1 + 4,  ctx.R0);
            }
            /* movs r0,0 */
            {
                ctx.R0 = 0;
            }
            /* str r0,[r1,0x8] */
            {
                Memory.Write32(ctx.R1 + 8,  ctx.R0);
            }
            /* movs r0,0x2 */
            {
                // Default selector 2, kept only when the count is above 99.
                ctx.R0 = 2;
            }
            /* cmp r4,0x63 */
            {

                {
                    uint lhs = ctx.R4;
                    uint rhs = 99;
                    // Signed compare: the count is reinterpreted as int, so values with the top
                    // bit set count as negative and fall to the lower selectors.
                    uint result = (uint)((int)lhs - (int)rhs);
                    ctx.N = (int)(result) < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
            }
            /* bgt */
            if (!ctx.Z && ctx.N == ctx.V) {
                // Count > 99 (Z clear and N equal to V): the selector stays 2.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // Count <= 99: the selector becomes 0, or 1 after the next test.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                /* movs r0,0 */
                {
                    ctx.R0 = 0;
                }
                /* cmp r4,0x1 */
                {

                    {
                        uint lhs = ctx.R4;
                        uint rhs = 1;
                        // Same signed subtract, now against 1, to split counts of 1 or less from
                        // larger ones.
                        uint result = (uint)((int)lhs - (int)rhs);
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                }
                /* ble */
                if (ctx.Z || ctx.N != ctx.V) {
                    // Count <= 1, including zero and negatives: the selector stays 0.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // Count from 2 to 99: selector 1. So a count of 150 gives 2, 5 gives 1, and 1
                    // gives 0.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    /* movs r0,0x1 */
                    {
                        ctx.R0 = 1;
                    }
                }
            }
            // Charges the shared block that follows both branches, including the call setup.
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 2, 2, 2);
            /* ldr r1,=0x081163F0 */
            {
                // R1 and R2 are fixed addresses passed unchanged as the second and third
                // arguments.
                ctx.R1 = 135357424;
            }
            /* ldr r2,=0x0811642C */
            {
                ctx.R2 = 135357484;
            }
            /* ldr r3,=0x0203B4A0 */
            {
                ctx.R3 = 33797280;
            }
            /* lsls r0,r0,2 */
            {
                // The selector (0, 1 or 2) is scaled to a word offset into the three-word array at
                // 0x0203B4A0.
                ctx.R0 = ctx.R0 << 2;
            }
            /* adds r0,r0,r3 */
            {
                ctx.R0 = (uint)((int)ctx.R0 + (int)ctx.R3);
            }
            /* ldr r3,[r0,0] */
            {
                // R3 becomes the chosen word; for selector 1 it is read from 0x0203B4A4.
                ctx.R3 = Loads.Word(ctx.R0, 4160747519);
            }
            /* adds r0,r5,0 */
            {
                // Moves the entry address from R5 into R0 as the first argument; flags are set as
                // an add of zero, but the compare after the call replaces the ones it tests.
                uint lhs = ctx.R5;
                uint rhs = 0;
                uint result = (uint)((int)lhs + (int)rhs);
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R0 = result;
            }
            /* bl TryAddItemWithText */
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Return address just past the call with bit 0 set to mark Thumb state;
                // TryResumeAt below uses the same address with that bit cleared.
                ctx.R14 = 134860055;
            }
            Funcs.TryAddItemWithText(ctx);
            // If the callee began an unwind that cannot resume at this return site, stop here
            // without touching registers or memory.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134860054)) return;
            /* lsls r0,r0,24 */
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result, so the zero test
                // below looks at that byte alone.
                ctx.R0 = ctx.R0 << 24;
            }
            /* cmp r0,0 */
            {

                {
                    uint lhs = ctx.R0;
                    uint rhs = 0;
                    uint result = (uint)((int)lhs - (int)rhs);
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
            }
            /* bne */
            if (!ctx.Z) {
                // Success path: the record through the pointer at 0x020399E0 receives the index at
                // offset 4 and the count at offset 8, replacing the -1 and 0 written earlier.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 3, 1);
                /* ldr r0,=0x020399E0 */
                {
                    ctx.R0 = 33790432;
                }
                /* ldr r0,[r0,0] */
                {
                    // The pointer is reloaded because R1 was free for the callee to change.
                    ctx.R0 = Loads.Word(ctx.R0, 1619288196);
                }
                /* str r6,[r0,0x4] */
                {
                    Memory.Write32(ctx.R0 + 4,  ctx.R6);
                }
                /* str r4,[r0,0x8] */
                {
                    Memory.Write32(ctx.R0 + 8,  ctx.R4);
                }
                /* movs r0,0x1 */
                {
                    // Returns 1; N and Z are updated as movs does.
                    ctx.R0 = 1;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                }
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                /* movs r0,0x2 */
                {
                    // Failure returns 2, and the record keeps the -1 and 0 set before the call.
                    ctx.R0 = 2;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Epilogue cycles shared by both outcomes.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            /* pop {r4-r6} */
            {
                uint sp = ctx.R13;
                uint idx0 = sp;
                // Restores R4 to R6 from the three lowest saved words; the fourth, the saved R14,
                // is popped into R1 below.
                ctx.R4 = Memory.Read32(idx0 + 0,  1191724808);
                ctx.R5 = Memory.Read32(idx0 + 4,  1191724808);
                ctx.R6 = Memory.Read32(idx0 + 8,  1191724808);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(idx0 + 0, 3);
                ctx.R13 = sp + 12;
            }
            /* pop {r1} */
            {
                uint sp = ctx.R13;
                uint idx0 = sp;
                // The return address goes into R1 so that R0 keeps the result.
                ctx.R1 = Memory.Read32(idx0 + 0,  2581633504);
                ctx.R13 = sp + 4;
            }
            /* bx r1 */
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            // A popped address that differs from the entry link address is treated as a jump
            // instead of a plain return.
            if ((ctx.R1 & ~1U) != returnAddress) {
                // Unsigned subtraction makes addresses below 134859998 wrap to large values, so
                // only targets within the 106 bytes from that address throw JumpError; any other
                // target is handed to Recomp.IndirectJump.
                if ((ctx.R1 & ~1U) - 134859998u < 106) {
                    throw Recomp.JumpError("TryGiveScriptItem", 134860098u, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
        /// <summary>
        /// Calls IsTextboxOpen_809A750 and returns 0 in R0 when its low byte is nonzero and 3 when
        /// it is zero.
        /// </summary>
        public static void ScriptItemTextboxFunc(RecompContext ctx) {
            // Entry link address without the Thumb bit, compared against the popped address at the
            // end.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            /* push {r14} */
            {
                uint sp = ctx.R13;
                uint idx0 = sp;
                // Only R14 is saved, because the call below overwrites it.
                Memory.Write32(idx0 - 4,  ctx.R14);
                ctx.R13 = sp - 4;
            }
            /* bl IsTextboxOpen_809A750 */
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Thumb-marked return site after the call; the resume check uses it with bit 0
                // cleared.
                ctx.R14 = 134860111;
            }
            Funcs.IsTextboxOpen_809A750(ctx);
            // Returns at once if an unwind cannot resume at this return site.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134860110)) return;
            /* lsls r0,r0,24 */
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Keeps only the low byte of the callee's result for the zero test.
                ctx.R0 = ctx.R0 << 24;
            }
            /* cmp r0,0 */
            {

                {
                    uint lhs = ctx.R0;
                    uint rhs = 0;
                    uint result = (uint)((int)lhs - (int)rhs);
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
            }
            /* bne */
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                /* movs r0,0 */
                {
                    // Nonzero result: return 0.
                    ctx.R0 = 0;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                }
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                /* movs r0,0x3 */
                {
                    // Zero result: return 3.
                    ctx.R0 = 3;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            /* pop {r1} */
            {
                uint sp = ctx.R13;
                uint idx0 = sp;
                // The saved R14 is popped into R1 and used as the return target; R0 keeps the
                // result.
                ctx.R1 = Memory.Read32(idx0 + 0,  0);
                ctx.R13 = sp + 4;
            }
            /* bx r1 */
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            if ((ctx.R1 & ~1U) != returnAddress) {
                // Targets from 134860106 up to 19 bytes after it throw JumpError; any other
                // address differing from the entry link address goes through IndirectJump.
                if ((ctx.R1 & ~1U) - 134860106u < 20) {
                    throw Recomp.JumpError("ScriptItemTextboxFunc", 134860124u, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
        /// <summary>
        /// Does nothing but charge one fetch, service due events, and return through R14.
        /// </summary>
        public static void nullsub_117(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;

            /* bx r14 */
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0);
                if ((ctx.R14 & ~1U) != returnAddress) {
                    Recomp.IndirectJump(ctx, ctx.R14);
                }
            }
        }
        /// <summary>
        /// Same behaviour as nullsub_117: one fetch charge, the event check, and a return through
        /// R14.
        /// </summary>
        public static void nullsub_118(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;

            /* bx r14 */
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0);
                if ((ctx.R14 & ~1U) != returnAddress) {
                    Recomp.IndirectJump(ctx, ctx.R14);
                }
            }
        }
        /// <summary>
        /// Clears the record at R0: words at offsets 0, 4, 8 and 20 become 0, the word at 16
        /// becomes -1, and the byte at 24 becomes 0. R1 returns -1 and R2 returns 0.
        /// </summary>
        public static void sub_809CD68(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 4, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            /* movs r2,0 */
            {
                ctx.R2 = 0;
            }
            /* str r2,[r0,0] */
            {
                // R2 holds zero for every store below except offset 16.
                Memory.Write32(ctx.R0 + 0,  ctx.R2);
            }
            /* str r2,[r0,0x4] */
            {
                Memory.Write32(ctx.R0 + 4,  ctx.R2);
            }
            /* movs r1,0x1 */
            {
                ctx.R1 = 1;
            }
            /* negs r1,r1 */
            {
                // negs sets all four flags from 0 - 1; C ends false because 0 < 1.
                uint lhs = (uint)(0);
                uint rhs = ctx.R1;
                uint result = (uint)((int)lhs - (int)rhs);
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                ctx.R1 = result;
            }
            /* str r1,[r0,0x10] */
            {
                // Offset 16 is the only field set to -1; the stores to 20 and 8 that follow touch
                // other fields, so their order does not matter.
                Memory.Write32(ctx.R0 + 16,  ctx.R1);
            }
            /* str r2,[r0,0x14] */
            {
                Memory.Write32(ctx.R0 + 20,  ctx.R2);
            }
            /* str r2,[r0,0x8] */
            {
                Memory.Write32(ctx.R0 + 8,  ctx.R2);
            }
            /* strb r2,[r0,0x18] */
            {
                // Only the low byte of R2 is written at offset 24, leaving the three bytes after
                // it unchanged.
                Memory.Write8(ctx.R0 + 24,  (byte)ctx.R2);
            }

            /* bx r14 */
            {
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0);
                if ((ctx.R14 & ~1U) != returnAddress) {
                    // Targets within 18 bytes of 134860138 throw JumpError; other addresses that
                    // differ from the link address are dispatched.
                    if ((ctx.R14 & ~1U) - (134860138 & ~1U) < 18) {
                        throw Recomp.JumpError("sub_809CD68", 134860138 + 0x10, ctx.R14);
                    }
                    Recomp.IndirectJump(ctx, ctx.R14);
                }
            }
        }
        /// <summary>
        /// Like sub_809CD68, but resets only offsets 0, 8 and 20 to 0 and offset 16 to -1; the word
        /// at 4 and the byte at 24 keep their values.
        /// </summary>
        public static void sub_809CD7C(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            /* movs r2,0 */
            {
                ctx.R2 = 0;
            }
            /* str r2,[r0,0] */
            {
                Memory.Write32(ctx.R0 + 0,  ctx.R2);
            }
            /* movs r1,0x1 */
            {
                ctx.R1 = 1;
            }
            /* negs r1,r1 */
            {
                uint lhs = (uint)(0);
                uint rhs = ctx.R1;
                uint result = (uint)((int)lhs - (int)rhs);
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                ctx.R1 = result;
            }
            /* str r1,[r0,0x10] */
            {
                Memory.Write32(ctx.R0 + 16,  ctx.R1);
            }
            /* str r2,[r0,0x14] */
            {
                Memory.Write32(ctx.R0 + 20,  ctx.R2);
            }
            /* str r2,[r0,0x8] */
            {
                Memory.Write32(ctx.R0 + 8,  ctx.R2);
            }

            /* bx r14 */
            {
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0);
                if ((ctx.R14 & ~1U) != returnAddress) {
                    // Targets within 14 bytes of 134860158 throw JumpError; other mismatched
                    // targets go to IndirectJump.
                    if ((ctx.R14 & ~1U) - (134860158 & ~1U) < 14) {
                        throw Recomp.JumpError("sub_809CD7C", 134860158 + 0xC, ctx.R14);
                    }
                    Recomp.IndirectJump(ctx, ctx.R14);
                }
            }
        }
        /// <summary>
        /// Updates the record at R0 with the value in R1. A value of 5 resets the whole record
        /// through sub_809CD68 and stores 5 at offset 0. Any other value is stored at offset 4,
        /// with offset 16 set to -1 and offset 20 to 0, unless offset 4 already holds it.
        /// </summary>
        public static void sub_809CD8C(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            /* push {r4-r5,r14} */
            {
                uint sp = ctx.R13;
                uint idx0 = sp;
                // Saves R4, R5 and R14 below SP in ascending order; the pops at the end read them
                // back in the same order.
                Memory.Write32(idx0 - 12,  ctx.R4);
                Memory.Write32(idx0 - 8,  ctx.R5);
                Memory.Write32(idx0 - 4,  ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(idx0 - 12, 3);
                ctx.R13 = sp - 12;
            }
            /* adds r5,r0,0 */
            {
                // R5 keeps the record pointer and R4 the value, so both survive the nested call.
                ctx.R5 = ctx.R0;
            }
            /* adds r4,r1,0 */
            {
                ctx.R4 = ctx.R1;
            }
            /* cmp r4,0x5 */
            {

                {
                    uint lhs = ctx.R4;
                    uint rhs = 5;
                    // Tests only for equality with 5; sign and carry flags are computed but the
                    // branch reads Z alone.
                    uint result = (uint)((int)lhs - (int)rhs);
                    ctx.N = (int)(result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
            }
            /* bne */
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                /* ldr r0,[r5,0x4] */
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // Reads the current value at offset 4 to skip the update when it already
                    // matches.
                    ctx.R0 = Loads.Word(ctx.R5 + 4, 3490041861);
                }
                /* cmp r0,r4 */
                {

                    {
                        uint lhs = ctx.R0;
                        uint rhs = ctx.R4;
                        uint result = (uint)((int)lhs - (int)rhs);
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                }
                /* beq */
                if (ctx.Z) {
                    // Equal: nothing is written, so offsets 16 and 20 keep whatever they held.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    /* str r4,[r5,0x4] */
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 3, 2, 0, 0);
                        // Records the new value at offset 4, then resets offsets 16 and 20 the
                        // same way sub_809CD68 does.
                        Memory.Write32(ctx.R5 + 4,  ctx.R4);
                    }
                    /* movs r0,0x1 */
                    {
                        ctx.R0 = 1;
                    }
                    /* negs r0,r0 */
                    {
                        uint lhs = (uint)(0);
                        uint rhs = ctx.R0;
                        uint result = (uint)((int)lhs - (int)rhs);
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        ctx.R0 = result;
                    }
                    /* str r0,[r5,0x10] */
                    {
                        Memory.Write32(ctx.R5 + 16,  ctx.R0);
                    }
                    /* movs r0,0 */
                    {
                        ctx.R0 = 0;
                        ctx.N = (int)(ctx.R0) < 0;
                        ctx.Z = ctx.R0 == 0;
                    }
                    /* str r0,[r5,0x14] */
                    {
                        Memory.Write32(ctx.R5 + 20,  ctx.R0);
                    }
                }
            }
            else {
                // Value is 5: R0 still holds the record pointer, so it is passed straight to
                // sub_809CD68.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                /* bl sub_809CD68 */
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Thumb-marked return site inside this method; sub_809CD68 returns here
                    // normally because its entry link address matches.
                    ctx.R14 = 134860187;
                    Funcs.sub_809CD68(ctx);
                    // Stops if the nested call started an unwind that cannot resume here.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134860186)) return;
                }
                /* str r4,[r5,0] */
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                    // Written after the reset so that it survives it; afterwards offset 0 holds 5
                    // and offset 4 holds 0.
                    Memory.Write32(ctx.R5 + 0,  ctx.R4);
                }
                /* b */
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            /* pop {r4-r5} */
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint sp = ctx.R13;
                uint idx0 = sp;
                // Restores R4 and R5 from the two lowest saved words.
                ctx.R4 = Memory.Read32(idx0 + 0,  1191200512);
                ctx.R5 = Memory.Read32(idx0 + 4,  1191200512);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(idx0 + 0, 2);
                ctx.R13 = sp + 8;
            }
            /* pop {r0} */
            {
                uint sp = ctx.R13;
                uint idx0 = sp;
                // The saved R14 is popped into R0, so R0 ends holding the return address rather
                // than a result.
                ctx.R0 = Memory.Read32(idx0 + 0,  0);
                ctx.R13 = sp + 4;
            }
            /* bx r0 */
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1U) != returnAddress) {
                // Targets within 40 bytes of 134860174 throw JumpError; other mismatched ones go
                // to IndirectJump.
                if ((ctx.R0 & ~1U) - (134860174 & ~1U) < 40) {
                    throw Recomp.JumpError("sub_809CD8C", 134860174 + 0x26, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        /// <summary>
        /// Returns in R0 the word at offset 4 of the record in R0, or the word at offset 0 when
        /// offset 4 is zero. After sub_809CD8C stores 3 this gives 3, and after it stores 5 (offset
        /// 4 cleared, offset 0 = 5) it gives 5.
        /// </summary>
        public static void sub_809CDB8(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            /* push {r14} */
            {
                uint sp = ctx.R13;
                uint idx0 = sp;
                Memory.Write32(idx0 - 4,  ctx.R14);
                ctx.R13 = sp - 4;
            }
            /* adds r1,r0,0 */
            {
                // The record pointer moves to R1 so that R0 can hold the result.
                ctx.R1 = ctx.R0;
            }
            /* ldr r0,[r1,0x4] */
            {
                ctx.R0 = Loads.Word(ctx.R1 + 4, 3506491648);
            }
            /* cmp r0,0 */
            {

                {
                    uint lhs = ctx.R0;
                    uint rhs = 0;
                    uint result = (uint)((int)lhs - (int)rhs);
                    ctx.N = (int)(result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
            }
            /* bne */
            if (!ctx.Z) {
                // Nonzero value at offset 4: it stays in R0 as the result.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                /* ldr r0,[r1,0x0] */
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
                    // Offset 4 is zero: falls back to the word at offset 0.
                    ctx.R0 = Loads.Word(ctx.R1, 1191724808);
                }
            }

            /* pop {r1} */
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint sp = ctx.R13;
                uint idx0 = sp;
                // The saved R14 is popped into R1, so the result in R0 is kept.
                ctx.R1 = Memory.Read32(idx0 + 0,  3052451312);
                ctx.R13 = sp + 4;
            }
            /* bx r1 */
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            if ((ctx.R1 & ~1U) != returnAddress) {
                // Targets from 134860218 up to 13 bytes after it throw JumpError; any other
                // mismatched address is dispatched through IndirectJump.
                if ((ctx.R1 & ~1U) - 134860218u < 14) {
                    throw Recomp.JumpError("sub_809CDB8", 134860230u, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
