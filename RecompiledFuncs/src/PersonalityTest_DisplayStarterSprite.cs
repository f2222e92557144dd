/*
 * Two ARM Thumb routines run against a shared register context (`ctx`), memory and cycle counter.
 * Each pushes R4-R7 and R14, runs its body as a chain of calls to routines in this class, then
 * pops R4-R7 and returns through the saved link word. Each block adds its cost to
 * `Scheduler.Cycles`. At entry and at each loop head, `Recomp.HandleEvents` runs once the count
 * reaches `NextEvent`. Before each call R14 is set to the resume address with bit 0 set. After
 * each call, if `Recomp` is unwinding and `TryResumeAt` refuses that address, the method returns
 * at once without running its epilogue.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original {
    /// <summary>
    /// Needs R13 to be a stack pointer with 116 free bytes below it: 20 for the pushed registers
    /// and 96 for locals. R14 must hold the caller's return address. No argument register is read;
    /// R0 is overwritten before use.
    /// </summary>
    public static void PersonalityTest_DisplayStarterSprite(RecompContext ctx) {
        // Bit 0 of R14 only marks Thumb state, so it is cleared here to match the popped target
        // against it at the end.
        uint returnAddress = ctx.R14 & ~1u;
        // The entry block is charged before the push, so due events are handled before any stack
        // write happens.
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 3, 1, 2);
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        uint sp24 = ctx.R13;
        // Stores R4, R5, R6, R7 and R14 at ascending addresses from the new stack pointer. The
        // epilogue pops them in the same order, and the fifth word becomes the return target.
        uint sp20 = sp24 - 20;
        Memory.Write32(sp20 + 0, ctx.R4);
        Memory.Write32(sp20 + 4, ctx.R5);
        Memory.Write32(sp20 + 8, ctx.R6);
        Memory.Write32(sp20 + 12, ctx.R7);
        Memory.Write32(sp20 + 16, ctx.R14);
        // Lowers the cycle count by an amount `CPUTiming` derives from the base address and the
        // five consecutive words.
        Scheduler.Cycles -= CPUTiming.SequentialSaving(sp20, 5);
        ctx.R13 = sp24 - 20;
        // Reserves 96 bytes of locals, so R13 now sits 116 bytes below its entry value. The same
        // 96 is released just before the pops.
        ctx.R13 -= 96;
        ctx.R0 = 0x0203B400;
        // R0 becomes a pointer read from a fixed address. The signed halfword at offset 8 of its
        // target is kept in R4, which survives the next calls because callees preserve R4-R7.
        ctx.R0 = Loads.Word(ctx.R0, 1581538884u);
        uint r1_3 = 8u;
        ctx.N = (((int)(r1_3)) < 0); ctx.Z = (r1_3 == 0);
        ctx.R1 = r1_3;
        ctx.R4 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 4157208521u);
        // `RestoreSavedWindows` receives the base of the 96-byte local area in R0.
        ctx.R0 = ctx.R13;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // The link value is the next instruction's address plus 1. The even form is what
        // `TryResumeAt` is given if unwinding reaches this point.
        ctx.R14 = 0x0803CC93;
        RestoreSavedWindows(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CC92u)) return;
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 4, 1);
        ctx.R1 = ctx.R13;
        // R1 becomes stack offset 24, the destination of a 24-byte copy from a fixed table. The
        // copy runs as two 12-byte load/store bursts, and R0 and R1 each advance by 12 after every
        // burst, as write-back does.
        ctx.R1 += 24;
        ctx.R0 = 0x080F4244;
        uint r0_10 = ctx.R0;
        uint r2_17 = r0_10;
        // R5 is only scratch here; its caller value is already saved on the stack and it is
        // reloaded after `GetDialogueSpriteDataPtr`.
        ctx.R2 = Memory.Read32(r2_17 + 0, 3358378028u);
        ctx.R3 = Memory.Read32(r2_17 + 4, 3358378028u);
        ctx.R5 = Memory.Read32(r2_17 + 8, 3358378028u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(r2_17, 3);
        ctx.R0 = r0_10 + 12;
        uint r1_19 = ctx.R1;
        uint r2_21 = r1_19;
        Memory.Write32(r2_21 + 0, ctx.R2);
        Memory.Write32(r2_21 + 4, ctx.R3);
        Memory.Write32(r2_21 + 8, ctx.R5);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(r2_21, 3);
        ctx.R1 = r1_19 + 12;
        uint r0_16 = ctx.R0;
        uint r2_25 = r0_16;
        ctx.R2 = Memory.Read32(r2_25 + 0, 4157077447u);
        ctx.R3 = Memory.Read32(r2_25 + 4, 4157077447u);
        ctx.R5 = Memory.Read32(r2_25 + 8, 4157077447u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(r2_25, 3);
        ctx.R0 = r0_16 + 12;
        uint r1_28 = ctx.R1;
        uint r2_31 = r1_28;
        Memory.Write32(r2_31 + 0, ctx.R2);
        Memory.Write32(r2_31 + 4, ctx.R3);
        Memory.Write32(r2_31 + 8, ctx.R5);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(r2_31, 3);
        ctx.R1 = r1_28 + 12;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0803CCA3;
        // At this call R0 is 24 bytes past the table start and R1 is stack offset 48, because both
        // pointers were left advanced by the copy.
        ResetUnusedInputStruct(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CCA2u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        ctx.R0 = ctx.R13;
        // `ShowWindows` gets R0 = base of the local area, R1 = 1 and R2 = 0. Setting N and Z from
        // the zero mirrors a flag-setting MOVS.
        ctx.R1 = 1;
        uint r0_23 = 0u;
        ctx.N = (((int)(r0_23)) < 0); ctx.Z = (r0_23 == 0);
        ctx.R2 = r0_23;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0803CCAD;
        ShowWindows(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CCACu)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        uint r0_27 = 1u;
        ctx.N = (((int)(r0_27)) < 0); ctx.Z = (r0_27 == 0);
        // R0 = 1 is the only argument set for `CallPrepareTextbox_8008C54`; the next block passes
        // 1 again to `sub_80073B8`.
        ctx.R0 = r0_27;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0803CCB3;
        CallPrepareTextbox_8008C54(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CCB2u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        uint r0_29 = 1u;
        ctx.N = (((int)(r0_29)) < 0); ctx.Z = (r0_29 == 0);
        ctx.R0 = r0_29;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0803CCB9;
        sub_80073B8(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CCB8u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        uint r1_35 = ctx.R4;
        uint r0_31 = 0u;
        uint r0_32 = r1_35 + r0_31;
        // Copies R4, the signed halfword read at entry, into R0 through an add of zero. This
        // updates N, Z, C and V as a flag-setting move would.
        ctx.N = (((int)(r0_32)) < 0); ctx.Z = (r0_32 == 0); ctx.C = r0_32 < r1_35; ctx.V = (((int)(~(r1_35 ^ r0_31) & (r1_35 ^ r0_32)))) < 0;
        ctx.R0 = r0_32;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0803CCBF;
        GetDialogueSpriteDataPtr(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CCBEu)) return;
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
        // R5 keeps the pointer returned by `GetDialogueSpriteDataPtr`; it is callee-saved and is
        // later passed to `CloseFile`.
        ctx.R5 = ctx.R0;
        ctx.R0 = Loads.Word(ctx.R5 + 4, 603988992u);
        // The word at R5+4 points to a structure whose word at offset 12 is held in R6 until the
        // portrait call after the loop.
        ctx.R6 = Loads.Word(ctx.R0 + 12, 654845704u);
        // R4 counts passes from 0. R7 = 8 is the offset, within the structure at R5+4, of the word
        // pointing to the colour data.
        ctx.R4 = 0;
        ctx.R7 = 8;
        // Each pass calls `SetBGPaletteBufferColorArray` with R0 = 224 + R4 and R1 = colour base +
        // 4*R4. For example, the third pass (R4 = 2) passes R0 = 226 and base + 8. There are 16
        // passes in all, covering 224 through 239.
        while (true) {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
            // Events are checked at every loop head, so a scheduled event waits at most one pass.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = ctx.R4;
            ctx.R0 += 224;
            // R1 is rebuilt from memory on each pass because R0-R3 are not preserved across the
            // call.
            ctx.R1 = Loads.Word(ctx.R5 + 4, 10616994u);
            ctx.R1 += ctx.R7;
            ctx.R2 = ctx.R4 << 2;
            ctx.R1 = Loads.Word(ctx.R1, 4157077447u); // LDR R1, [R1]
            uint r1_54 = ctx.R1;
            uint r2_39 = ctx.R2;
            uint r1_55 = r1_54 + r2_39;
            ctx.N = (((int)(r1_55)) < 0); ctx.Z = (r1_55 == 0); ctx.C = r1_55 < r1_54; ctx.V = (((int)(~(r1_54 ^ r2_39) & (r1_54 ^ r1_55)))) < 0;
            ctx.R1 = r1_55;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803CCDB;
            SetBGPaletteBufferColorArray(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CCDAu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R4 += 1;
            uint r0_38 = ctx.R4;
            uint r1_57 = 15u;
            uint r0_39 = r0_38 - r1_57;
            ctx.N = (((int)(r0_39)) < 0); ctx.Z = (r0_39 == 0); ctx.V = (((int)((r0_38 ^ r1_57) & (r0_38 ^ r0_39))) < 0);
            // Signed greater-than exit. After the 16th pass R4 = 16, and 16 - 15 = 1 gives Z false
            // and N = V = false, so the loop breaks. For R4 = 1 through 15 the result is zero or
            // negative and the loop continues.
            if (!ctx.Z && (ctx.N == ctx.V)) {
                break;
            }
            // Charges the backward branch cost only when another pass follows.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        ctx.R0 = 1;
        uint r4_14 = ctx.R6;
        uint r2_48 = 0u;
        uint r1_59 = r4_14 + r2_48;
        ctx.C = r1_59 < r4_14; ctx.V = (((int)(~(r4_14 ^ r2_48) & (r4_14 ^ r1_59)))) < 0;
        ctx.R1 = r1_59;
        uint r0_41 = 14u;
        ctx.N = (((int)(r0_41)) < 0); ctx.Z = (r0_41 == 0);
        // `DisplayMonPortraitSpriteFlipped` gets R0 = 1, R1 = the word kept in R6 and R2 = 14. The
        // add of zero that moves R6 into R1 sets only C and V; the MOVS of 14 sets N and Z.
        ctx.R2 = r0_41;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0803CCEB;
        DisplayMonPortraitSpriteFlipped(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CCEAu)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        uint r4_15 = ctx.R5;
        uint r0_42 = 0u;
        uint r0_43 = r4_15 + r0_42;
        ctx.N = (((int)(r0_43)) < 0); ctx.Z = (r0_43 == 0); ctx.C = r0_43 < r4_15; ctx.V = (((int)(~(r4_15 ^ r0_42) & (r4_15 ^ r0_43)))) < 0;
        // `CloseFile` receives the pointer from `GetDialogueSpriteDataPtr`, still held in
        // callee-saved R5.
        ctx.R0 = r0_43;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0803CCF1;
        CloseFile(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CCF0u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        uint r0_36 = 1u;
        ctx.N = (((int)(r0_36)) < 0); ctx.Z = (r0_36 == 0);
        // R0 = 1 is the argument for `sub_80073E0`, the last call before the epilogue.
        ctx.R0 = r0_36;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0803CCF7;
        sub_80073E0(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CCF6u)) return;
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
        // Releasing the 96 bytes first puts R13 back on the saved R4. The pops must follow the
        // push layout exactly, or the wrong word becomes the return target.
        ctx.R13 = ctx.R13 + 96;
        uint spRestore = ctx.R13;
        ctx.R4 = Memory.Read32(spRestore + 0, 1191200512u);
        ctx.R5 = Memory.Read32(spRestore + 4, 1191200512u);
        ctx.R6 = Memory.Read32(spRestore + 8, 1191200512u);
        ctx.R7 = Memory.Read32(spRestore + 12, 1191200512u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(spRestore, 4);
        ctx.R13 = spRestore + 16;
        uint spReturn = ctx.R13;
        // The fifth pushed word, the caller's R14, is popped into R0 and used as the branch
        // target. Bit 0 selects the state passed to `JumpCycles`.
        ctx.R0 = Memory.Read32(spReturn, 0u);
        ctx.R13 = spReturn + 4;
        uint target = ctx.R0;
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
        // Normally the target matches the caller's return address and the method simply returns. A
        // target inside this routine's own 134 bytes throws. The unsigned subtraction makes
        // targets below the start wrap to huge values: start + 16 gives 16 and throws, while start
        // - 2 gives 0xFFFFFFFE and goes to `IndirectJump`.
        if ((target & ~1u) != returnAddress) {
            if ((target & ~1u) - 0x0803CC82u < 134u) {
                throw Recomp.JumpError("PersonalityTest_DisplayStarterSprite", 0x0803CCFCu, target);
            }
            Recomp.IndirectJump(ctx, target);
        }
    }

    /// <summary>
    /// Takes an argument in R0 whose low halfword, sign-extended, ends up as the first field of a
    /// structure reached through a pointer variable. Pushes R4-R7 and R14 but reserves no local
    /// stack space.
    /// </summary>
    public static void CreatePartnerSelectionMenu(RecompContext ctx) {
        uint returnAddress = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        uint sp24 = ctx.R13;
        uint sp20 = sp24 - 20;
        Memory.Write32(sp20 + 0, ctx.R4);
        Memory.Write32(sp20 + 4, ctx.R5);
        Memory.Write32(sp20 + 8, ctx.R6);
        Memory.Write32(sp20 + 12, ctx.R7);
        Memory.Write32(sp20 + 16, ctx.R14);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(sp20, 5);
        ctx.R13 = sp24 - 20;
        uint r0_2 = ctx.R0;
        uint r0_3 = 0u;
        // The add of zero records only V here, because the shifts below set N, Z and C.
        uint r0_4 = r0_2 + r0_3;
        ctx.V = (((int)(~(r0_2 ^ r0_3) & (r0_2 ^ r0_4)))) < 0;
        ctx.R4 = r0_4;
        ctx.R4 = ctx.R4 << 16;
        // Shifting left then arithmetic right by 16 sign-extends the low halfword. R0 = 0x0001FFFF
        // gives R4 = 0xFFFFFFFF (-1), and R0 = 0x00001234 gives 0x1234.
        uint r4_8 = (uint)((int)ctx.R4 >> 16);
        ctx.N = (((int)(r4_8)) < 0); ctx.Z = (r4_8 == 0); ctx.C = ((ctx.R4 & 0x8000u) != 0);
        ctx.R4 = r4_8;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0803CD15;
        // `sub_803CEAC` sees R0 exactly as the caller passed it; only R4 holds the extended copy.
        sub_803CEAC(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CD14u)) return;
        Scheduler.Cycles += 21 + CPUTiming.ROMFetch(8, 11, 12, 26, 4);
        // R5 holds the address of a pointer variable. Every later field access reloads the pointer
        // through R5, so a new value stored there by a callee would be used.
        ctx.R5 = 0x0203B404;
        ctx.R0 = Loads.Word(ctx.R5, 553656576u);
        ctx.R3 = 0;
        ctx.R1 = 0;
        // Starts filling the structure: halfword 0 gets the extended argument, word 76 gets 0, and
        // word 80 gets the address of the structure's own offset 84. Offset 84 is where the first
        // 24-byte template lands next.
        Memory.Write16(ctx.R0 + 0, (ushort)ctx.R4);
        Memory.Write32(ctx.R0 + 76, ctx.R1);
        ctx.R1 = ctx.R0;
        ctx.R1 += 84;
        Memory.Write32(ctx.R0 + 80, ctx.R1);
        // Copies a 24-byte table to structure offset 84 in two 12-byte bursts. The next two blocks
        // do the same into offsets 108 and 132, reloading R1 from the pointer variable each time.
        ctx.R0 = 0x080F4290;
        uint r0_12 = ctx.R0;
        uint r2_7 = r0_12;
        ctx.R2 = Memory.Read32(r2_7 + 0, 3365193876u);
        ctx.R4 = Memory.Read32(r2_7 + 4, 3365193876u);
        ctx.R6 = Memory.Read32(r2_7 + 8, 3365193876u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(r2_7, 3);
        ctx.R0 = r0_12 + 12;
        uint r1_12 = ctx.R1;
        uint r2_9 = r1_12;
        Memory.Write32(r2_9 + 0, ctx.R2);
        Memory.Write32(r2_9 + 4, ctx.R4);
        Memory.Write32(r2_9 + 8, ctx.R6);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(r2_9, 3);
        ctx.R1 = r1_12 + 12;
        uint r0_8 = ctx.R0;
        uint r2_12 = r0_8;
        ctx.R2 = Memory.Read32(r2_12 + 0, 1747544105u);
        ctx.R4 = Memory.Read32(r2_12 + 4, 1747544105u);
        ctx.R7 = Memory.Read32(r2_12 + 8, 1747544105u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(r2_12, 3);
        ctx.R0 = r0_8 + 12;
        uint r1_15 = ctx.R1;
        uint r2_14 = r1_15;
        Memory.Write32(r2_14 + 0, ctx.R2);
        Memory.Write32(r2_14 + 4, ctx.R4);
        Memory.Write32(r2_14 + 8, ctx.R7);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(r2_14, 3);
        ctx.R1 = r1_15 + 12;
        ctx.R1 = Loads.Word(ctx.R5, 1210075168u);
        ctx.R1 += 108;
        ctx.R0 = 0x080F42A8;
        uint r0_16 = ctx.R0;
        uint r2_19 = r0_16;
        ctx.R2 = Memory.Read32(r2_19 + 0, 3369126096u);
        ctx.R6 = Memory.Read32(r2_19 + 4, 3369126096u);
        ctx.R7 = Memory.Read32(r2_19 + 8, 3369126096u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(r2_19, 3);
        ctx.R0 = r0_16 + 12;
        uint r1_19 = ctx.R1;
        uint r2_21 = r1_19;
        Memory.Write32(r2_21 + 0, ctx.R2);
        Memory.Write32(r2_21 + 4, ctx.R6);
        Memory.Write32(r2_21 + 8, ctx.R7);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(r2_21, 3);
        ctx.R1 = r1_19 + 12;
        uint r0_20 = ctx.R0;
        uint r2_23 = r0_20;
        ctx.R4 = Memory.Read32(r2_23 + 0, 1747544105u);
        ctx.R6 = Memory.Read32(r2_23 + 4, 1747544105u);
        ctx.R7 = Memory.Read32(r2_23 + 8, 1747544105u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(r2_23, 3);
        ctx.R0 = r0_20 + 12;
        uint r1_22 = ctx.R1;
        uint r2_25 = r1_22;
        Memory.Write32(r2_25 + 0, ctx.R4);
        Memory.Write32(r2_25 + 4, ctx.R6);
        Memory.Write32(r2_25 + 8, ctx.R7);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(r2_25, 3);
        ctx.R1 = r1_22 + 12;
        ctx.R1 = Loads.Word(ctx.R5, 830747012u);
        // R2 keeps this table's start while R0 walks it for the copy to offset 132. R2 then walks
        // the same 24 bytes again for the copy to offset 156, so both offsets receive identical
        // data.
        ctx.R2 = 0x080F4278;
        ctx.R1 += 132;
        ctx.R0 = ctx.R2;
        uint r0_24 = ctx.R0;
        uint r2_27 = r0_24;
        ctx.R4 = Memory.Read32(r2_27 + 0, 3369126096u);
        ctx.R6 = Memory.Read32(r2_27 + 4, 3369126096u);
        ctx.R7 = Memory.Read32(r2_27 + 8, 3369126096u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(r2_27, 3);
        ctx.R0 = r0_24 + 12;
        uint r1_25 = ctx.R1;
        uint r2_29 = r1_25;
        Memory.Write32(r2_29 + 0, ctx.R4);
        Memory.Write32(r2_29 + 4, ctx.R6);
        Memory.Write32(r2_29 + 8, ctx.R7);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(r2_29, 3);
        ctx.R1 = r1_25 + 12;
        uint r0_28 = ctx.R0;
        uint r2_32 = r0_28;
        ctx.R4 = Memory.Read32(r2_32 + 0, 1747478568u);
        ctx.R6 = Memory.Read32(r2_32 + 4, 1747478568u);
        ctx.R7 = Memory.Read32(r2_32 + 8, 1747478568u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(r2_32, 3);
        ctx.R0 = r0_28 + 12;
        uint r1_28 = ctx.R1;
        uint r2_34 = r1_28;
        Memory.Write32(r2_34 + 0, ctx.R4);
        Memory.Write32(r2_34 + 4, ctx.R6);
        Memory.Write32(r2_34 + 8, ctx.R7);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(r2_34, 3);
        ctx.R1 = r1_28 + 12;
        // The destination is now in R0 and the source in R2, the reverse of the earlier copies. R3
        // is not touched by any burst and still holds the 0 set before them.
        ctx.R0 = Loads.Word(ctx.R5, 3394423378u);
        ctx.R0 += 156;
        uint r2_38 = ctx.R2;
        uint r2_39 = r2_38;
        ctx.R1 = Memory.Read32(r2_39 + 0, 3398617746u);
        ctx.R4 = Memory.Read32(r2_39 + 4, 3398617746u);
        ctx.R6 = Memory.Read32(r2_39 + 8, 3398617746u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(r2_39, 3);
        ctx.R2 = r2_38 + 12;
        uint r1_32 = ctx.R0;
        uint r2_41 = r1_32;
        Memory.Write32(r2_41 + 0, ctx.R1);
        Memory.Write32(r2_41 + 4, ctx.R4);
        Memory.Write32(r2_41 + 8, ctx.R6);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(r2_41, 3);
        ctx.R0 = r1_32 + 12;
        uint r0_34 = ctx.R2;
        uint r2_43 = r0_34;
        ctx.R1 = Memory.Read32(r2_43 + 0, 1747478568u);
        ctx.R4 = Memory.Read32(r2_43 + 4, 1747478568u);
        ctx.R7 = Memory.Read32(r2_43 + 8, 1747478568u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(r2_43, 3);
        ctx.R2 = r0_34 + 12;
        uint r1_35 = ctx.R0;
        uint r2_45 = r1_35;
        Memory.Write32(r2_45 + 0, ctx.R1);
        Memory.Write32(r2_45 + 4, ctx.R4);
        Memory.Write32(r2_45 + 8, ctx.R7);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(r2_45, 3);
        ctx.R0 = r1_35 + 12;
        ctx.R0 = Loads.Word(ctx.R5, 817115316u);
        // The word at offset 80 was set to structure+84, so this store lands at structure+104,
        // inside the first template. It records structure+180, the address of the four bytes
        // written next.
        ctx.R1 = Loads.Word(ctx.R0 + 80, 1632133448u);
        ctx.R0 += 180;
        Memory.Write32(ctx.R1 + 20, ctx.R0);
        ctx.R1 = 1; // MOVS R1, #1 /* movs r1, #1 */
        // Bytes 180 to 183 become 1, 0, 6 and 0; both zeros come from R3.
        Memory.Write8(ctx.R0 + 0, (byte)ctx.R1);
        ctx.R0 = Loads.Word(ctx.R5, 1879273475u);
        ctx.R0 += 181;
        Memory.Write8(ctx.R0 + 0, (byte)ctx.R3);
        ctx.R0 = Loads.Word(ctx.R5, 554049798u);
        ctx.R0 += 182;
        ctx.R1 = 6; // MOVS R1, #6 /* movs r1, #6 */
        Memory.Write8(ctx.R0 + 0, (byte)ctx.R1);
        ctx.R0 = Loads.Word(ctx.R5, 1879273475u);
        uint r0_39 = ctx.R0;
        uint r1_40 = 183u;
        uint r0_40 = r0_39 + r1_40;
        // The flag updates here mirror a flag-setting add; the following byte store uses only R0.
        ctx.N = (((int)(r0_40)) < 0); ctx.Z = (r0_40 == 0); ctx.C = r0_40 < r0_39; ctx.V = (((int)(~(r0_39 ^ r1_40) & (r0_39 ^ r0_40)))) < 0;
        ctx.R0 = r0_40;
        Memory.Write8(ctx.R0 + 0, (byte)ctx.R3);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0803CD7F;
        // `ResetUnusedInputStruct` is entered with R0 = structure+183 and R1 = 6, as left by the
        // stores above.
        ResetUnusedInputStruct(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CD7Eu)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
        ctx.R0 = Loads.Word(ctx.R5, 553722113u);
        uint r0_42 = ctx.R0;
        uint r1_42 = 84u;
        uint r0_43 = r0_42 + r1_42;
        ctx.C = r0_43 < r0_42; ctx.V = (((int)(~(r0_42 ^ r1_42) & (r0_42 ^ r0_43)))) < 0;
        // `ShowWindows` gets R0 = structure+84 (the first copied template), R1 = 1 and R2 = 1.
        ctx.R0 = r0_43;
        ctx.R1 = 1; // MOVS R1, #1 /* movs r1, #1 */
        uint r0_47 = 1u;
        ctx.N = (((int)(r0_47)) < 0); ctx.Z = (r0_47 == 0);
        ctx.R2 = r0_47;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0803CD8B;
        ShowWindows(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CD8Au)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
        ctx.R4 = Loads.Word(ctx.R5, 4026593280u);
        uint r4_28 = ctx.R4;
        uint r1_57 = 24u;
        uint r0_50 = r4_28 + r1_57;
        ctx.N = (((int)(r0_50)) < 0); ctx.Z = (r0_50 == 0); ctx.C = r0_50 < r4_28; ctx.V = (((int)(~(r4_28 ^ r1_57) & (r4_28 ^ r0_50)))) < 0;
        // R4 = structure+24 is callee-saved, so it survives `GetValidPartners` and becomes R0 for
        // `CreateMenuOnWindow`.
        ctx.R4 = r0_50;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0803CD93;
        GetValidPartners(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CD92u)) return;
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
        // `CreateMenuOnWindow` gets R0 = structure+24, R1 = the result of `GetValidPartners`, R2 =
        // 10 and R3 = the word at offset 76. That word was stored as 0 earlier in this routine.
        ctx.R1 = ctx.R0;
        ctx.R0 = Loads.Word(ctx.R5, 471866400u);
        ctx.R3 = Loads.Word(ctx.R0 + 76, 571089418u);
        uint r4_31 = ctx.R4;
        uint r0_52 = 0u;
        uint r0_53 = r4_31 + r0_52;
        ctx.C = r0_53 < r4_31; ctx.V = (((int)(~(r4_31 ^ r0_52) & (r4_31 ^ r0_53)))) < 0;
        ctx.R0 = r0_53;
        uint r0_55 = 10u;
        ctx.N = (((int)(r0_55)) < 0); ctx.Z = (r0_55 == 0);
        ctx.R2 = r0_55;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0803CDA1;
        CreateMenuOnWindow(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CDA0u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0803CDA5;
        // `RedrawPartnerSelectionMenu` and `PersonalityTest_DisplayPartnerSprite` get no new
        // arguments; they see whatever registers the previous call left.
        RedrawPartnerSelectionMenu(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CDA4u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0803CDA9;
        PersonalityTest_DisplayPartnerSprite(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CDA8u)) return;
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
        // No local area was reserved, so the pops read directly from the entry push: R4-R7 first,
        // then the saved R14 into R0.
        uint spRestore = ctx.R13;
        ctx.R4 = Memory.Read32(spRestore + 0, 1191200512u);
        ctx.R5 = Memory.Read32(spRestore + 4, 1191200512u);
        ctx.R6 = Memory.Read32(spRestore + 8, 1191200512u);
        ctx.R7 = Memory.Read32(spRestore + 12, 1191200512u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(spRestore, 4);
        ctx.R13 = spRestore + 16;
        uint spReturn = ctx.R13;
        ctx.R0 = Memory.Read32(spReturn, 0u);
        ctx.R13 = spReturn + 4;
        uint target = ctx.R0;
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
        // Uses the same return rule as the first routine, but over this routine's 182 bytes. A
        // target equal to the caller's address returns; one inside the routine throws; any other
        // goes through `IndirectJump`.
        if ((target & ~1u) != returnAddress) {
            if ((target & ~1u) - 0x0803CD0Au < 182u) {
                throw Recomp.JumpError("CreatePartnerSelectionMenu", 0x0803CDACu, target);
            }
            Recomp.IndirectJump(ctx, target);
        }
    }
}
    }
}
