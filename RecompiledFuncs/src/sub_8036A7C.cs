/*
 * Three of these routines share one pattern: they call sub_80144A4 with a stack slot's address,
 * call WriteSavePak only if that returned zero, call FinishWriteSavePak only if the low byte of
 * that result is zero, and then pass a constant to SetTradeItemMenu. sub_8036AA4 also calls
 * PrintTradeItemsLinkError just before SetTradeItemMenu. CleanTradeItemsMenu frees the block whose
 * pointer is stored at 0x203B358 and clears that pointer, and nullsub_52 only returns. Every
 * routine adds emulated fetch costs to Scheduler.Cycles and runs due events once, on entry. On
 * exit, each compares the return address with the LR value saved at entry and hands any mismatch
 * to Recomp.IndirectJump.
 */
using System;
using LibRecomp;
using static LibRecomp.Loads;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// The save sequence in its first form. R0 = 8 reaches SetTradeItemMenu only when both zero
        /// checks pass; any other outcome goes straight to the epilogue.
        /// </summary>
        public static void sub_8036A7C(RecompContext ctx) {
            // This is captured before anything else because every nested call overwrites R14. Bit
            // 0, the Thumb bit, is masked off so the value can be compared with the popped address
            // at the end.
            var temp_lr_32 = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Due events are handled only here; none of the later cycle additions in this routine
            // check NextEvent again.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var temp_sp_ptr_32 = ctx.R13;
            // The caller's return address is written at SP-4 before SP moves down, so the slot
            // holds the entry R14 before any nested call replaces it.
            Memory.Write32(temp_sp_ptr_32 - (0x4), ctx.R14);
            ctx.R13 = temp_sp_ptr_32 - (0x4);
            // This reserves one more 4-byte slot and passes its address in R0 as the argument to
            // sub_80144A4. The epilogue releases the slot without this routine reading it.
            ctx.R13 = (ctx.R13 - 0x4) + 0;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The odd value marks a Thumb return address. TryResumeAt below uses the same address
            // with bit 0 cleared.
            ctx.R14 = 0x8036a87U;
            Funcs.sub_80144A4(ctx);
            // If the call ended by unwinding, execution continues only when the unwind can resume
            // at this return point. Otherwise the routine returns at once and skips everything
            // after, including its own epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8036a86)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var temp_r0_752 = ctx.R0;
            var temp_r0_752_2 = (uint)(0x0);
            // This compares R0 with zero. C always ends up set because every uint is >= 0. V
            // always ends up clear because (r0 ^ 0) & (r0 ^ r0) is 0. Only N and Z depend on R0.
            var temp_r0_752_diff = (uint)(temp_r0_752 - temp_r0_752_2);
            ctx.N = ((int)(temp_r0_752_diff) < 0);
            ctx.Z = (temp_r0_752_diff == 0);
            ctx.C = (temp_r0_752 >= temp_r0_752_2);
            ctx.V = ((int)((temp_r0_752 ^ temp_r0_752_2) & (temp_r0_752 ^ temp_r0_752_diff)) < 0);
            // A nonzero result from sub_80144A4 skips both save calls and goes straight to the
            // epilogue.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8036a8fU;
                Funcs.WriteSavePak(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8036a8e)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting by 24 keeps only the low byte, so the test below sees a byte-sized
                // result. For example, 0x100 becomes 0 and counts as zero, while 0x101 becomes
                // 0x01000000 and counts as nonzero.
                ctx.R0 = ctx.R0 << 24;
                var temp_r0_764 = ctx.R0;
                var temp_r0_764_2 = (uint)(0x0);
                var temp_r0_764_diff = (uint)(temp_r0_764 - temp_r0_764_2);
                ctx.N = ((int)(temp_r0_764_diff) < 0);
                ctx.Z = (temp_r0_764_diff == 0);
                ctx.C = (temp_r0_764 >= temp_r0_764_2);
                ctx.V = ((int)((temp_r0_764 ^ temp_r0_764_2) & (temp_r0_764 ^ temp_r0_764_diff)) < 0);
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8036a99U;
                    Funcs.FinishWriteSavePak(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8036a98)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Moving an immediate sets only N and Z; C and V keep the values from the
                    // earlier compare.
                    var l0_mov_imm = (uint)(0x8);
                    ctx.N = ((int)l0_mov_imm < 0);
                    ctx.Z = l0_mov_imm == 0;
                    ctx.R0 = l0_mov_imm;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8036a9fU;
                    Funcs.SetTradeItemMenu(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8036a9e)) return;
                }
            }
            Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // This drops the scratch slot reserved at entry, so SP points at the pushed return
            // address.
            ctx.R13 = ctx.R13 + 0x4;
            var temp_sp_184 = ctx.R13;
            var temp_sp_184_2 = temp_sp_184;
            // The return address is popped into R0 rather than R14, so R0 holds it when the
            // routine ends.
            ctx.R0 = Memory.Read32(temp_sp_184_2, 3036722432u);
            ctx.R13 = temp_sp_184 + 4;
            var temp_r0_775 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_775, (temp_r0_775 & 1) != 0);
            // When the popped address matches the entry LR, returning from this C# method is the
            // emulated return.
            if ((temp_r0_775 & ~1U) != temp_lr_32) {
                // Unsigned subtraction turns this into a range test: only 0x8036A7E through
                // 0x8036AA3 pass, because lower addresses wrap to huge values. A jump back into
                // this routine's own code cannot be followed and throws.
                if (((temp_r0_775 & ~1U) - 0x8036a7e) < 0x26) {
                    throw Recomp.JumpError("sub_8036A7C", 0x8036aa2, temp_r0_775);
                }
                // Any other mismatching target is dispatched as an indirect jump.
                Recomp.IndirectJump(ctx, temp_r0_775);
            }
        }

        /// <summary>
        /// The same sequence as sub_8036A7C, except that after FinishWriteSavePak succeeds it first
        /// calls PrintTradeItemsLinkError and then passes 0xC to SetTradeItemMenu.
        /// </summary>
        public static void sub_8036AA4(RecompContext ctx) {
            var temp_lr_32 = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var temp_sp_ptr_32 = ctx.R13;
            Memory.Write32(temp_sp_ptr_32 - (0x4), ctx.R14);
            ctx.R13 = temp_sp_ptr_32 - (0x4);
            ctx.R13 = (ctx.R13 - 0x4) + 0;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8036aafU;
            // R0 again holds the scratch slot's address, set just above.
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8036aae)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var temp_r0_873 = ctx.R0;
            var temp_r0_873_2 = (uint)(0x0);
            var temp_r0_873_diff = (uint)(temp_r0_873 - temp_r0_873_2);
            ctx.N = ((int)(temp_r0_873_diff) < 0);
            ctx.Z = (temp_r0_873_diff == 0);
            ctx.C = (temp_r0_873 >= temp_r0_873_2);
            ctx.V = ((int)((temp_r0_873 ^ temp_r0_873_2) & (temp_r0_873 ^ temp_r0_873_diff)) < 0);
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8036ab7U;
                Funcs.WriteSavePak(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8036ab6)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                var temp_r0_885 = ctx.R0;
                var temp_r0_885_2 = (uint)(0x0);
                var temp_r0_885_diff = (uint)(temp_r0_885 - temp_r0_885_2);
                ctx.N = ((int)(temp_r0_885_diff) < 0);
                ctx.Z = (temp_r0_885_diff == 0);
                ctx.C = (temp_r0_885 >= temp_r0_885_2);
                ctx.V = ((int)((temp_r0_885 ^ temp_r0_885_2) & (temp_r0_885 ^ temp_r0_885_diff)) < 0);
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8036ac1U;
                    Funcs.FinishWriteSavePak(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8036ac0)) return;
                    // This single charge covers the three instructions that follow: the literal
                    // load and the two memory loads.
                    Scheduler.Cycles += 0x3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                    // R0 becomes the pointer stored at 0x203B358, then the word 0xC bytes past
                    // that pointer. That word is the argument for PrintTradeItemsLinkError, so the
                    // pointer must be valid here.
                    ctx.R0 = 0x203b358;
                    ctx.R0 = Word(ctx.R0, 4026593280u);
                    ctx.R0 = Word(ctx.R0 + 0xC, 4188535207u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8036acbU;
                    Funcs.PrintTradeItemsLinkError(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8036aca)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Like the other variants, it loads a fixed menu value, 0xC here, as the only
                    // argument to SetTradeItemMenu.
                    var l0_mov_imm = (uint)(0xC);
                    ctx.N = ((int)l0_mov_imm < 0);
                    ctx.Z = l0_mov_imm == 0;
                    ctx.R0 = l0_mov_imm;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8036ad1U;
                    Funcs.SetTradeItemMenu(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8036ad0)) return;
                }
            }
            Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 0x4;
            var temp_sp_229 = ctx.R13;
            var temp_sp_229_2 = temp_sp_229;
            // Pops the return address after the scratch slot has been released, as in the first
            // routine.
            ctx.R0 = Memory.Read32(temp_sp_229_2, 0u);
            ctx.R13 = temp_sp_229 + 4;
            var temp_r0_903 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_903, (temp_r0_903 & 1) != 0);
            if ((temp_r0_903 & ~1U) != temp_lr_32) {
                // The allowed range here is 0x8036AA6 through 0x8036ADB, 0x36 bytes, matching this
                // routine's longer body.
                if (((temp_r0_903 & ~1U) - 0x8036aa6) < 0x36) {
                    throw Recomp.JumpError("sub_8036AA4", 0x8036ad4, temp_r0_903);
                }
                Recomp.IndirectJump(ctx, temp_r0_903);
            }
        }

        /// <summary>
        /// The same sequence again, this time passing 0x12 to SetTradeItemMenu when both zero
        /// checks pass.
        /// </summary>
        public static void WriteandExitTradeItemsMenu(RecompContext ctx) {
            var temp_lr_32 = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var temp_sp_ptr_32 = ctx.R13;
            Memory.Write32(temp_sp_ptr_32 - (0x4), ctx.R14);
            ctx.R13 = temp_sp_ptr_32 - (0x4);
            ctx.R13 = (ctx.R13 - 0x4) + 0;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8036ae7U;
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8036ae6)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var temp_r0_982 = ctx.R0;
            var temp_r0_982_2 = (uint)(0x0);
            var temp_r0_982_diff = (uint)(temp_r0_982 - temp_r0_982_2);
            ctx.N = ((int)(temp_r0_982_diff) < 0);
            ctx.Z = (temp_r0_982_diff == 0);
            ctx.C = (temp_r0_982 >= temp_r0_982_2);
            ctx.V = ((int)((temp_r0_982 ^ temp_r0_982_2) & (temp_r0_982 ^ temp_r0_982_diff)) < 0);
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8036aefU;
                Funcs.WriteSavePak(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8036aee)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // As in the other two variants, only the low byte of WriteSavePak's result decides
                // whether FinishWriteSavePak runs.
                ctx.R0 = ctx.R0 << 24;
                var temp_r0_994 = ctx.R0;
                var temp_r0_994_2 = (uint)(0x0);
                var temp_r0_994_diff = (uint)(temp_r0_994 - temp_r0_994_2);
                ctx.N = ((int)(temp_r0_994_diff) < 0);
                ctx.Z = (temp_r0_994_diff == 0);
                ctx.C = (temp_r0_994 >= temp_r0_994_2);
                ctx.V = ((int)((temp_r0_994 ^ temp_r0_994_2) & (temp_r0_994 ^ temp_r0_994_diff)) < 0);
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8036af9U;
                    Funcs.FinishWriteSavePak(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8036af8)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    var l0_mov_imm = (uint)(0x12);
                    ctx.N = ((int)l0_mov_imm < 0);
                    ctx.Z = l0_mov_imm == 0;
                    ctx.R0 = l0_mov_imm;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8036affU;
                    Funcs.SetTradeItemMenu(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8036afe)) return;
                }
            }
            Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 0x4;
            var temp_sp_306 = ctx.R13;
            var temp_sp_306_2 = temp_sp_306;
            ctx.R0 = Memory.Read32(temp_sp_306_2, 3037771024u);
            ctx.R13 = temp_sp_306 + 4;
            var temp_r0_1015 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_1015, (temp_r0_1015 & 1) != 0);
            if ((temp_r0_1015 & ~1U) != temp_lr_32) {
                // The allowed range is 0x8036ADE through 0x8036B03; addresses outside it go to
                // IndirectJump.
                if (((temp_r0_1015 & ~1U) - 0x8036ade) < 0x26) {
                    throw Recomp.JumpError("WriteandExitTradeItemsMenu", 0x8036b02, temp_r0_1015);
                }
                Recomp.IndirectJump(ctx, temp_r0_1015);
            }
        }

        /// <summary>
        /// If the word at 0x203B358 is nonzero, this frees the block it points to, zeroes the word
        /// and calls sub_801CBB8. A repeated call then takes the skip path unless the word is set
        /// again. With a zero word, it only returns.
        /// </summary>
        public static void CleanTradeItemsMenu(RecompContext ctx) {
            var temp_lr_32 = ctx.R14 & ~1U;
            Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var temp_sp_ptr_32 = ctx.R13;
            var temp_sp_ptr_60 = temp_sp_ptr_32 - 8;
            // R4 and R14 are pushed as a pair, with R4 at the lower address. Cycles are reduced by
            // CPUTiming.SequentialSaving for these two consecutive stores.
            Memory.Write32(temp_sp_ptr_60, ctx.R4);
            Memory.Write32(temp_sp_ptr_60 + (0x4), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_sp_ptr_60, 2);
            ctx.R13 = temp_sp_ptr_32 - 8;
            // R4 keeps this address across MemoryFree and is used as the store target afterwards,
            // which relies on the callee leaving R4 unchanged.
            ctx.R4 = 0x203b358;
            ctx.R0 = Word(ctx.R4, 3490041861u);
            var temp_r0_1039 = ctx.R0;
            var temp_r0_1039_2 = (uint)(0x0);
            var temp_r0_1039_diff = (uint)(temp_r0_1039 - temp_r0_1039_2);
            ctx.N = ((int)(temp_r0_1039_diff) < 0);
            ctx.Z = (temp_r0_1039_diff == 0);
            ctx.C = (temp_r0_1039 >= temp_r0_1039_2);
            ctx.V = ((int)((temp_r0_1039 ^ temp_r0_1039_2) & (temp_r0_1039 ^ temp_r0_1039_diff)) < 0);
            // Unlike the other routines, this one proceeds on a nonzero value: a zero pointer
            // means nothing to free.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8036b13U;
                // The pointer loaded above is still in R0, so it is the argument to MemoryFree.
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8036b12)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 0);
                var l1_mov_imm = (uint)(0x0);
                ctx.N = ((int)l1_mov_imm < 0);
                ctx.Z = l1_mov_imm == 0U;
                ctx.R0 = l1_mov_imm;
                // Clearing the stored pointer after the free stops the same block from being freed
                // again through this routine.
                Memory.Write32(ctx.R4, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8036b1bU;
                Funcs.sub_801CBB8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8036b1a)) return;
            }
            Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var temp_sp_282 = ctx.R13;
            var temp_sp_282_2 = temp_sp_282;
            // The pops follow the push order: R4 comes from the lower slot and restores the
            // caller's value, then the return address is read into R0.
            ctx.R4 = Memory.Read32(temp_sp_282_2, 1191200512u);
            ctx.R13 = temp_sp_282 + 4;
            var temp_sp_296 = ctx.R13;
            var temp_sp_296_2 = temp_sp_296;
            ctx.R0 = Memory.Read32(temp_sp_296_2, 3008934744u);
            ctx.R13 = temp_sp_296 + 4;
            var temp_r0_1057 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_1057, (temp_r0_1057 & 1) != 0);
            if ((temp_r0_1057 & ~1U) != temp_lr_32) {
                // The allowed range is 0x8036B06 through 0x8036B23, 0x1E bytes.
                if (((temp_r0_1057 & ~1U) - 0x8036b06) < 0x1E) {
                    throw Recomp.JumpError("CleanTradeItemsMenu", 0x8036b1e, temp_r0_1057);
                }
                Recomp.IndirectJump(ctx, temp_r0_1057);
            }
        }

        /// <summary>
        /// This returns to the caller without touching any register or memory; it only charges one
        /// fetch and runs any due events.
        /// </summary>
        public static void nullsub_52(RecompContext ctx) {
            uint temp_lr_32 = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint temp_lr = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_lr, (temp_lr & 1) != 0);
            if ((temp_lr & ~1U) != temp_lr_32) {
                Recomp.IndirectJump(ctx, temp_lr);
            }
        }
    }
}
