/*
 * Runs a guest Thumb routine on the shared register context that gives whole 4096-byte pages back
 * through _sbrk_r. R1 is a byte count to keep, and R0 is passed on to each lock, break and unlock
 * call. The pages come from the block whose pointer is at 0x203b7c0 + 8, and only when that block
 * ends exactly at the current break. Each path that finishes normally goes through __malloc_unlock
 * and returns 1 in R0 if memory was released, 0 otherwise. Cycles are charged to Scheduler
 * throughout, and R4 to R8 plus the link value are saved at entry and restored at EXIT.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void _malloc_trim_r(RecompContext ctx) {
                // The caller's return address with the Thumb bit cleared; EXIT compares the popped
                // link value against it to choose between a plain return and an indirect jump.
                uint return_addr = ctx.R14 & ~1u;
                // The entry fetch cost is charged first, so pending scheduler events run before
                // any guest state changes.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint sp_1 = ctx.R13;
                uint sp_2 = sp_1 - 20;
                Memory.Write32(sp_2 + 0, ctx.R4);
                Memory.Write32(sp_2 + 4, ctx.R5);
                Memory.Write32(sp_2 + 8, ctx.R6);
                Memory.Write32(sp_2 + 12, ctx.R7);
                Memory.Write32(sp_2 + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_2, 5);
                ctx.R13 = sp_1 - 20;
                // R8 has no direct push here, so it goes through R7 into a sixth slot below the
                // first five. EXIT pops it first for the same reason.
                ctx.R7 = ctx.R8;
                uint sp_0 = ctx.R13;
                Memory.Write32(sp_0 - 4, ctx.R7);
                ctx.R13 = sp_0 - 4;
                // R7 keeps the incoming R0 for the whole routine, because every later call needs
                // it again in R0.
                ctx.R7 = ctx.R0;
                uint r1_1 = ctx.R1;
                
                // Copying R1 into R4 with an add of zero also sets the flags, as the guest
                // instruction does. C and V always come out clear because the result equals the
                // input.
                uint temp_r0 = r1_1 + 0;
                ctx.N = (temp_r0 & 0x80000000U) != 0;
                ctx.Z = temp_r0 == 0;
                ctx.C = temp_r0 < r1_1;
                ctx.V = (((r1_1 ^ temp_r0) & (0 ^ temp_r0)) & 0x80000000U) != 0;
                ctx.R4 = temp_r0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value is the resume address with bit 0 set for Thumb state. The unwind
                // check below uses the same address with that bit clear.
                ctx.R14 = 0x80b4df3;
                Funcs.__malloc_lock(ctx);
                // If the callee left an unwind in progress, execution goes on only when
                // TryResumeAt accepts this return point. Otherwise the routine returns at once,
                // leaving the saved registers on the stack. The same pattern follows every call.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80b4df2)) {
                    return;
                }
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(11, 2, 3, 1, 3);
                // R8 holds this base for the rest of the routine, so later loads of the block
                // pointer at offset 8 can reuse it.
                ctx.R0 = 0x203b7c0;
                ctx.R8 = ctx.R0;
                ctx.R0 = Loads.Word(ctx.R0 + 8, 0x20042004);
                // The size word at offset 4 of the block is masked with 0xFFFFFFFC (R0 = -4) to
                // drop its two low bits. R6 keeps the masked size.
                ctx.R6 = Loads.Word(ctx.R0 + 4, 0x42404240);
                ctx.R0 = 4;
                ctx.R0 = 0 - ctx.R0;
                ctx.R6 = ctx.R6 & ctx.R0;
                // The releasable amount is ((size - keep + 4079) / 4096 - 1) * 4096. For example,
                // size 0x3010 and keep 0x10 give 0x3FEF / 4096 = 3, then 3 - 1 = 2 pages, so
                // 0x2000 bytes.
                ctx.R4 = ctx.R6 - ctx.R4;
                // 128 << 5 = 4096, the page unit used for both the division and the threshold
                // check.
                ctx.R5 = 128;
                ctx.R5 = ctx.R5 << 5;
                ctx.R1 = 4079;
                ctx.R4 = ctx.R4 + ctx.R1;
                ctx.R0 = ctx.R4;
                
                uint r1_2 = ctx.R5;
                
                uint temp_r02 = r1_2 + 0;
                ctx.N = (temp_r02 & 0x80000000U) != 0;
                ctx.Z = temp_r02 == 0;
                ctx.C = temp_r02 < r1_2;
                ctx.V = (((r1_2 ^ temp_r02) & (0 ^ temp_r02)) & 0x80000000U) != 0;
                ctx.R1 = temp_r02;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80b4e13;
                Funcs.__udivsi3(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80b4e12)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Converts the quotient to whole pages minus one, in bytes. The shift by 12
                // multiplies by 4096.
                ctx.R0 = ctx.R0 - 1;
                ctx.R4 = ctx.R0 << 12;
                
                uint r0_4 = ctx.R4;
                
                uint r1_0 = ctx.R5;
                
                uint r0_2 = r0_4;
                
                uint temp_r03 = r0_2 - r1_0;
                ctx.N = (temp_r03 & 0x80000000U) != 0;
                ctx.V = (((r0_2 ^ r1_0) & (r0_2 ^ temp_r03)) & 0x80000000U) != 0;
                // A signed less-than: if fewer than 4096 bytes would be released, nothing is
                // trimmed and the routine returns 0 through L40.
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L40;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                
                uint r0_3 = ctx.R7;
                
                uint r1_3 = 0;
                
                uint r0_1 = r0_3;
                
                uint temp_r04 = r0_1 + r1_3;
                ctx.C = temp_r04 < r0_1;
                ctx.V = (((r0_1 ^ temp_r04) & (r1_3 ^ temp_r04)) & 0x80000000U) != 0;
                ctx.R0 = temp_r04;
                
                // An increment of 0 asks _sbrk_r for the current break without moving it.
                uint r1_5 = 0;
                ctx.N = (r1_5 & 0x80000000U) != 0;
                ctx.Z = r1_5 == 0;
                ctx.R1 = r1_5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80b4e23;
                Funcs._sbrk_r(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80b4e22)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R2 = ctx.R0;
                ctx.R1 = ctx.R8;
                // Block start plus its masked size gives the block's end address. It is compared
                // with the current break.
                ctx.R0 = Loads.Word(ctx.R1 + 8, 0x42824282);
                ctx.R0 = ctx.R0 + ctx.R6;
                
                uint r2_0 = ctx.R2;
                
                uint r0_6 = ctx.R0;
                
                uint r2_3 = r2_0;
                
                uint r0_5 = r0_6;
                
                uint temp_r05 = r2_3 - r0_5;
                ctx.Z = temp_r05 == 0;
                // If something else has moved the break past the block, giving memory back would
                // cut into that other memory, so the routine skips the trim.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L40;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Passes the negated page total, so _sbrk_r is asked to lower the break by that
                // many bytes.
                ctx.R1 = 0 - ctx.R4;
                
                uint r0_7 = ctx.R7;
                
                uint r0_8 = r0_7;
                
                uint temp_r06 = r0_8 + 0;
                ctx.N = (temp_r06 & 0x80000000U) != 0;
                ctx.Z = temp_r06 == 0;
                ctx.C = temp_r06 < r0_8;
                ctx.V = ((~(r0_8 ^ 0) & (r0_8 ^ temp_r06)) & 0x80000000U) != 0;
                ctx.R0 = temp_r06;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80b4e37;
                Funcs._sbrk_r(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80b4e36)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R1 = 0xFFFFFFFF, the failure value checked for on the shrink call. Any other
                // result counts as success and goes to L39.
                ctx.R1 = 1;
                ctx.R1 = 0 - ctx.R1;
                
                uint r0_9 = ctx.R0;
                
                uint r1_8 = ctx.R1;
                
                uint r0_10 = r0_9;
                
                uint r1_9 = r1_8;
                
                uint temp_r07 = r0_10 - r1_9;
                ctx.Z = temp_r07 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L39;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                
                // After a failed shrink, the break is read again so the block's recorded size can
                // match wherever the break now stands.
                uint r0_11 = ctx.R7;
                
                uint r1_6 = 0;
                
                uint r0_12 = r0_11;
                
                uint temp_r08 = r0_12 + r1_6;
                ctx.C = temp_r08 < r0_12;
                ctx.V = ((~(r0_12 ^ r1_6) & (r0_12 ^ temp_r08)) & 0x80000000U) != 0;
                ctx.R0 = temp_r08;
                
                uint r1_10 = 0;
                ctx.N = (r1_10 & 0x80000000U) != 0;
                ctx.Z = r1_10 == 0;
                ctx.R1 = r1_10;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80b4e47;
                Funcs._sbrk_r(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80b4e46)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R2 = ctx.R0;
                ctx.R0 = ctx.R8;
                ctx.R3 = Loads.Word(ctx.R0 + 8, 0x2e0f2e0f);
                // R6 becomes the distance from the block start to the current break, which is the
                // block's real size now.
                ctx.R6 = ctx.R2 - ctx.R3;
                
                uint r6_3 = ctx.R6;
                
                uint r1_12 = 15;
                
                uint r6_4 = r6_3;
                
                uint r1_13 = r1_12;
                
                uint temp_r09 = r6_4 - r1_13;
                ctx.N = (temp_r09 & 0x80000000U) != 0;
                ctx.Z = temp_r09 == 0;
                ctx.V = (((r6_4 ^ r1_13) & (r6_4 ^ temp_r09)) & 0x80000000U) != 0;
                // Signed check: if that size is 15 or less, nothing is written and the routine
                // returns 0.
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L40;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 4, 2, 2, 1);
                ctx.R1 = 0x203bbdc;
                ctx.R0 = 0x203bbd0;
                // Stores the current break minus the word at 0x203bbd0 into 0x203bbdc, then stores
                // the new size with bit 0 set back into the block.
                ctx.R0 = Loads.Word(ctx.R0, 0x60086008);
                ctx.R0 = ctx.R2 - ctx.R0;
                Memory.Write32(ctx.R1 + 0, ctx.R0);
                ctx.R0 = 1;
                ctx.R6 = ctx.R6 | ctx.R0;
                Memory.Write32(ctx.R3 + 4, ctx.R6);
                // Shared failure exit: unlocks with the saved R0 and returns 0.
                L40:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                
                uint r0_13 = ctx.R7;
                
                uint r1_14 = 0;
                
                uint r0_14 = r0_13;
                
                uint temp_r010 = r0_14 + r1_14;
                ctx.N = (temp_r010 & 0x80000000U) != 0;
                ctx.Z = temp_r010 == 0;
                ctx.C = temp_r010 < r0_14;
                ctx.V = (((r0_14 ^ temp_r010) & (r1_14 ^ temp_r010)) & 0x80000000U) != 0;
                ctx.R0 = temp_r010;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80b4e69;
                Funcs.__malloc_unlock(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80b4e68)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                
                // The mov of 0 sets N and Z as the guest instruction does before the branch to
                // EXIT.
                uint r0_15 = 0  ;
                ctx.N = (r0_15 & 0x80000000U) != 0;
                ctx.Z = r0_15 == 0;
                ctx.R0 = r0_15;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto EXIT;
                // Success path after the break was lowered. The block size becomes (old size -
                // released) | 1, and 0x203bbdc drops by the same released amount.
                L39:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 3, 3, 2, 1);
                ctx.R1 = ctx.R8;
                ctx.R2 = Loads.Word(ctx.R1 + 8, 0x21012101);
                ctx.R0 = ctx.R6 - ctx.R4;
                ctx.R1 = 1;
                ctx.R0 = ctx.R0 | ctx.R1;
                Memory.Write32(ctx.R2 + 4, ctx.R0);
                ctx.R1 = 0x203bbdc;
                ctx.R0 = Loads.Word(ctx.R1, 0x60086008);
                ctx.R0 = ctx.R0 - ctx.R4;
                Memory.Write32(ctx.R1 + 0, ctx.R0);
                
                uint r0_16 = ctx.R7;
                
                uint r1_15 = 0;
                
                uint r0_17 = r0_16;
                
                uint temp_r011 = r0_17 + r1_15;
                ctx.N = (temp_r011 & 0x80000000U) != 0;
                ctx.Z = temp_r011 == 0;
                ctx.C = temp_r011 < r0_17;
                ctx.V = (((r0_17 ^ temp_r011) & (r1_15 ^ temp_r011)) & 0x80000000U) != 0;
                ctx.R0 = temp_r011;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80b4e97;
                Funcs.__malloc_unlock(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80b4e96)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                
                // Returns 1 to report that memory was released.
                uint r0_18 = 1;
                ctx.N = (r0_18 & 0x80000000U) != 0;
                ctx.Z = r0_18 == 0;
                ctx.R0 = r0_18;
                EXIT:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Pops in the reverse order of entry: first the slot holding R8 (through R3), then
                // R4 to R7 and the saved link value from the five-word block.
                uint r13_1 = ctx.R13;
                uint sp_3 = r13_1;
                ctx.R3 = Memory.Read32(sp_3 + 0x0, 0xbdf0bdf0);
                ctx.R13 = r13_1 + 4;
                ctx.R8 = ctx.R3;
                uint sp_4 = ctx.R13;
                ctx.R4 = Memory.Read32(sp_4 + 0x0, 0xbbdcbbdc);
                ctx.R5 = Memory.Read32(sp_4 + 0x4, 0xbbdcbbdc);
                ctx.R6 = Memory.Read32(sp_4 + 0x8, 0xbbdcbbdc);
                ctx.R7 = Memory.Read32(sp_4 + 0xc, 0xbbdcbbdc);
                uint lr_1 = Memory.Read32(sp_4 + 0x10, 0xbbdcbbdc);
                // The five sequential loads earn the same saving that was deducted at entry.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_4, 5);
                ctx.R13 = sp_4 + 20;
                Scheduler.Cycles += CPUTiming.JumpCycles(lr_1, true);
                // A popped address equal to the entry return address means a normal return to the
                // caller. Any other value becomes a jump.
                if ((uint)(lr_1 & ~1) != return_addr) {
                    // A target inside this routine's own span, 0x80b4de6 up to 190 bytes past it,
                    // raises JumpError instead of jumping. Targets outside it go through
                    // IndirectJump.
                    if ((uint)(lr_1 & ~1) - 0x80b4de6 < 190) {
                        throw Recomp.JumpError("_malloc_trim_r", 0x80b4e9c, lr_1);
                    }
                    Recomp.IndirectJump(ctx, lr_1);
                }
            }
        }
    }
}
