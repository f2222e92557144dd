/*
 * Four comparison routines run ARM Thumb code against the emulated register file in ctx and the
 * emulated memory, and all of them take the same path. Each charges its fetch cost to the shared
 * scheduler cycle counter, pushes r4 and the link register, and reserves a 0x28-byte frame. It
 * stores its two 32-bit inputs from r0 and r1 in that frame and calls __unpack_f once per input,
 * filling two areas at sp+0 and sp+16. If the first word of either area is 0 or 1, the routine
 * skips the deeper comparison and returns a fixed value: 1 from __eqsf2 and __nesf2, and -1 from
 * __gtsf2 and __gesf2. Otherwise it calls __fpcmp_parts_f with pointers to both areas and returns
 * whatever that call leaves in r0; the epilogue then pops r4 and the return address and either
 * returns to the C# caller or goes through Recomp.IndirectJump.
 */
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes its two inputs in R0 and R1 and leaves the result in R0. R4 and R13 are put back
        /// as they were on entry; R1 and the flags are changed here. Traced frame for an entry sp
        /// of S: r4 is at S-8, the return address at S-4, sp drops to S-0x30, the first input sits
        /// at S-0x10, the second at S-0xC, and the two unpacked areas start at S-0x30 and S-0x20.
        /// </summary>
        public static void __eqsf2(RecompContext ctx) {
            // This is the entry return address with the Thumb bit cleared. The epilogue compares
            // the popped return address against it to choose between a plain C# return and an
            // indirect jump.
            uint temp_lr_0 = ctx.R14 & ~(uint)1;
            // The prologue's fetch cost is added before the event check, so any event that comes
            // due by this count is handled before the routine touches memory or registers.
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x3, 0x2, 0x2, 1, 0));
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Push {r4, lr}: r4 goes to the lower word and lr to the higher one, the order the
            // epilogue reads them back in. sp itself is lowered only after both writes.
            uint temp_sp = ctx.R13 - 0x8;
            Write32(temp_sp + 0, ctx.R4);
            Write32(temp_sp + 4, ctx.R14);
            // The two-word store is accounted for by subtracting SequentialSaving for this address
            // and a count of 2.
            AGBModern.Scheduler.Cycles -= (CPUTiming.SequentialSaving(temp_sp, 0x2));
            ctx.R13 -= 0x8;
            // Reserves 0x28 bytes: areas at sp+0 and sp+16 for __unpack_f output, then the inputs
            // at sp+0x20 and sp+0x24.
            ctx.R13 -= 0x28;
            // The inputs are stored to memory because __unpack_f is handed their addresses, not
            // their values.
            Write32(ctx.R13 + 0x20, ctx.R0);
            Write32(ctx.R13 + 0x24, ctx.R1);
            // First __unpack_f call: r0 points at the first input (sp+32), and r1 points at the
            // output area at sp+0.
            ctx.R0 = ctx.R13 + 32;
            ctx.R1 = ctx.R13;
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
            // The return address 0x080B1599 has bit 0 set to mark a Thumb return. The resume check
            // after the call uses the even address 0x080B1598.
            ctx.R14 = 0x080B1599;
            // Call rom func
            Funcs.__unpack_f(ctx);
            // If an unwind is in progress and cannot resume at this address, the routine returns
            // at once, with sp still 0x30 below its entry value and r4 not reloaded.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B1598)) return;
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x5, 0, 0, 0, 0));
            // Second call: r0 points at the second input (sp+36). r4 holds sp+16 so the path at
            // L0x080B15C2 can pass the same area again without recomputing it.
            ctx.R0 = ctx.R13 + 36;
            ctx.R4 = ctx.R13 + 16;
            // Original rom code: add r1, r4, #0 (thumb)
            {
                // A Thumb add with immediate 0 copies r4 into r1 and still sets flags: N and Z
                // come from the value, and C and V always end up false because adding zero can
                // neither carry nor overflow.
                uint temp_rn = ctx.R4;
                uint temp_imm = (uint)0x0;
                uint temp_rd = temp_rn + temp_imm;
                ctx.N = ((int)(temp_rd) < 0);
                ctx.Z = temp_rd == 0;
                ctx.C = temp_rd < temp_rn;
                ctx.V = (int)((temp_rn ^ temp_rd) & (temp_imm ^ temp_rd)) < 0;
                ctx.R1 = temp_rd;
            }
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
            ctx.R14 = 0x080B15A3;
            // Call rom func
            Funcs.__unpack_f(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B15A2)) return;
            AGBModern.Scheduler.Cycles += 1+(CPUTiming.ROMFetch(0x2, 0, 1, 0, 1));
            // Original rom code: mov r1, #0 (thumb)
            ctx.R1 = (uint)0x0;
            // Original rom code: ldr r0, [r13] (thumb)
            ctx.R0 = Loads.Word(ctx.R13, 0xD800D800);
            // Original rom code: cmp r0, #1 (thumb)
            {
                // This cmp updates only Z and C, the two flags the next branch reads. Worked
                // values: a word of 0 gives 0-1 = 0xFFFFFFFF with C false; a word of 1 gives Z
                // true; a word of 2 gives C true and Z false.
                uint temp_rn = ctx.R0;
                uint temp_imm = (uint)0x1;
                uint temp_rd = temp_rn - temp_imm;
                ctx.Z = temp_rd == 0;
                ctx.C = temp_rn >= temp_imm;
            }
            // C set with Z clear means the word is unsigned-greater than 1, so r1 stays 0. Words 0
            // and 1 take the else branch and set r1 to 1. Each branch charges its own fetch cost.
            if (ctx.C && !ctx.Z) {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
            } else {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0, 0, 0, 0));
                // Original rom code: mov r1, #1 (thumb)
                ctx.R1 = (uint)0x1;
            }
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x2, 0, 0, 0, 0));
            // Original rom code: cmp r1, #0 (thumb)
            {
                // r1 is nonzero exactly when the first word was 0 or 1. In that case the result is
                // 1, and the second area is never examined.
                uint temp_rn = ctx.R1;
                uint temp_imm = (uint)0x0;
                uint temp_rd = temp_rn - temp_imm;
                ctx.Z = temp_rd == 0;
                ctx.C = temp_rn >= temp_imm;
                ctx.V = (int)((temp_rn ^ temp_imm) & (temp_rn ^ temp_rd)) < 0;
            }
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
                goto L0x080B15BE;
            }
            // Runs the same test on the first word of the second area, at sp+16.
            AGBModern.Scheduler.Cycles += 1+(CPUTiming.ROMFetch(0x2, 0, 1, 0, 1));
            ctx.R1 = (uint)0x0;
            // Original rom code: ldr r0, [r13, #16] (thumb)
            ctx.R0 = Loads.Word(ctx.R13 + 0x10, 0xD800D800);
            // Original rom code: cmp r0, #1 (thumb)
            {
                uint temp_rn = ctx.R0;
                uint temp_imm = (uint)0x1;
                uint temp_rd = temp_rn - temp_imm;
                ctx.Z = temp_rd == 0;
                ctx.C = temp_rn >= temp_imm;
            }
            if (ctx.C && !ctx.Z) {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
            } else {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0, 0, 0, 0));
                // Original rom code: mov r1, #1 (thumb)
                ctx.R1 = (uint)0x1;
            }
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x2, 0, 0, 0, 0));
            // Original rom code: cmp r1, #0 (thumb)
            {
                uint temp_rn = ctx.R1;
                uint temp_imm = (uint)0x0;
                uint temp_rd = temp_rn - temp_imm;
                ctx.Z = temp_rd == 0;
                ctx.C = temp_rn >= temp_imm;
                ctx.V = (int)((temp_rn ^ temp_imm) & (temp_rn ^ temp_rd)) < 0;
            }
            // If both first words are above 1, control goes to the full comparison at L0x080B15C2.
            // Otherwise it falls through to return 1.
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
                goto L0x080B15C2;
            }
            // Shared early exit when either word is 0 or 1. mov r0,#1 sets N and Z false and
            // leaves C and V as they were.
            L0x080B15BE:
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x2, 0, 0, 0, 0));
            // Original rom code: mov r0, #1 (thumb)
            ctx.N = (((0x1 >> 31) & 1) != 0);
            ctx.Z = (0x1) == 0;
            ctx.R0 = (uint)0x1;
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
            // Skips the __fpcmp_parts_f call and goes straight to the epilogue.
            goto L0x080B15CA;
            // Full comparison: r0 = sp (the first area) and r1 = r4 (the second area). The r0 left
            // by __fpcmp_parts_f is returned unchanged.
            L0x080B15C2:
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x4, 0, 0, 0, 0));
            ctx.R0 = ctx.R13;
            // Original rom code: add r1, r4, #0 (thumb)
            {
                uint temp_rn = ctx.R4;
                uint temp_imm = (uint)0x0;
                uint temp_rd = temp_rn + temp_imm;
                ctx.N = ((int)(temp_rd) < 0);
                ctx.Z = temp_rd == 0;
                ctx.C = temp_rd < temp_rn;
                ctx.V = (int)((temp_rn ^ temp_rd) & (temp_imm ^ temp_rd)) < 0;
                ctx.R1 = temp_rd;
            }
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
            // The even resume address 0x080B15CA is the same as the epilogue label that the early
            // exit jumps to.
            ctx.R14 = 0x080B15CB;
            // Call rom func
            Funcs.__fpcmp_parts_f(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B15CA)) return;
            L0x080B15CA:
            AGBModern.Scheduler.Cycles += 1+(CPUTiming.ROMFetch(0x2, 0, 0, 0, 0));
            // Drops the 0x28-byte frame, pops r4 and the return address from the two words pushed
            // in the prologue, and raises sp by 8 more, back to its entry value.
            ctx.R13 = ctx.R13 + 0x28;
            var temp_r13_2 = ctx.R13;
            ctx.R4 = Read32(temp_r13_2, 0xB510B510);
            var temp_lr = Read32(temp_r13_2 + 4, 0xB510B510);
            AGBModern.Scheduler.Cycles -= (CPUTiming.SequentialSaving(temp_r13_2, 0x2));
            ctx.R13 = temp_r13_2 + 8;
            // The return branch is charged from the popped address.
            AGBModern.Scheduler.Cycles += (CPUTiming.JumpCycles(temp_lr, true));
            // Returning to the saved link register
            if ((temp_lr & ~(uint)1) != temp_lr_0) {
                // Function returned to a range outside of the function that called it, treat it as a jump instead
                if ((temp_lr & ~(uint)1) >= 0x080B158A && (temp_lr & ~(uint)1) < 0x080B15CE) {
                    // A mismatched return address between 0x080B158A and 0x080B15CD points inside
                    // this routine's own code, which holds the return points 0x080B1598,
                    // 0x080B15A2 and 0x080B15CA. Such an address is reported through
                    // Recomp.JumpError with 0x080B15CC as the source instead of being jumped to.
                    throw Recomp.JumpError("__eqsf2", 0x080B15CC, temp_lr);
                }
                // Any other mismatched address is dispatched through Recomp.IndirectJump with its
                // full value, Thumb bit included. A matching address simply returns to the C#
                // caller.
                Recomp.IndirectJump(ctx, temp_lr);
            }
        }
        /// <summary>
        /// Same steps, frame and outcomes as __eqsf2, at ROM addresses 0x080B15D2 to 0x080B1615. It
        /// returns 1 when either unpacked first word is 0 or 1, and otherwise the r0 left by
        /// __fpcmp_parts_f. Only the return addresses, resume points, labels and the self-range
        /// checked at exit differ.
        /// </summary>
        public static void __nesf2(RecompContext ctx) {
            // Thumb bit cleared, so this value matches the popped return address only when that
            // address points back to the same caller.
            uint temp_lr_0 = ctx.R14 & ~(uint)1;
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x3, 0x2, 0x2, 1, 0));
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint temp_sp = ctx.R13 - 0x8;
            Write32(temp_sp + 0, ctx.R4);
            Write32(temp_sp + 4, ctx.R14);
            AGBModern.Scheduler.Cycles -= (CPUTiming.SequentialSaving(temp_sp, 0x2));
            ctx.R13 -= 0x8;
            ctx.R13 -= 0x28;
            Write32(ctx.R13 + 0x20, ctx.R0);
            Write32(ctx.R13 + 0x24, ctx.R1);
            ctx.R0 = ctx.R13 + 32;
            ctx.R1 = ctx.R13;
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
            // Odd return address for the Thumb state; the resume check below uses 0x080B15E0.
            ctx.R14 = 0x080B15E1;
            // Call rom func
            Funcs.__unpack_f(ctx);
            // An unwind that cannot resume here leaves the frame allocated and r4 not restored.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B15E0)) return;
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x5, 0, 0, 0, 0));
            ctx.R0 = ctx.R13 + 36;
            ctx.R4 = ctx.R13 + 16;
            // Original rom code: add r1, r4, #0 (thumb)
            {
                uint temp_rn = ctx.R4;
                uint temp_imm = (uint)0x0;
                uint temp_rd = temp_rn + temp_imm;
                ctx.N = ((int)(temp_rd) < 0);
                ctx.Z = temp_rd == 0;
                ctx.C = temp_rd < temp_rn;
                ctx.V = (int)((temp_rn ^ temp_rd) & (temp_imm ^ temp_rd)) < 0;
                ctx.R1 = temp_rd;
            }
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
            ctx.R14 = 0x080B15EB;
            // Call rom func
            Funcs.__unpack_f(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B15EA)) return;
            AGBModern.Scheduler.Cycles += 1+(CPUTiming.ROMFetch(0x2, 0, 1, 0, 1));
            // Original rom code: mov r1, #0 (thumb)
            ctx.R1 = (uint)0x0;
            // Original rom code: ldr r0, [r13] (thumb)
            ctx.R0 = Loads.Word(ctx.R13, 0xD800D800);
            // Original rom code: cmp r0, #1 (thumb)
            {
                uint temp_rn = ctx.R0;
                uint temp_imm = (uint)0x1;
                uint temp_rd = temp_rn - temp_imm;
                ctx.Z = temp_rd == 0;
                ctx.C = temp_rn >= temp_imm;
            }
            // The else branch covers words 0 and 1. Example: a word of 1 gives Z true, and a word
            // of 0 gives C false, so both set r1 to 1.
            if (ctx.C && !ctx.Z) {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
            } else {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0, 0, 0, 0));
                // Original rom code: mov r1, #1 (thumb)
                ctx.R1 = (uint)0x1;
            }
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x2, 0, 0, 0, 0));
            // Original rom code: cmp r1, #0 (thumb)
            {
                uint temp_rn = ctx.R1;
                uint temp_imm = (uint)0x0;
                uint temp_rd = temp_rn - temp_imm;
                ctx.Z = temp_rd == 0;
                ctx.C = temp_rn >= temp_imm;
                ctx.V = (int)((temp_rn ^ temp_imm) & (temp_rn ^ temp_rd)) < 0;
            }
            // A nonzero r1 returns 1 through L0x080B1606 without checking the second input.
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
                goto L0x080B1606;
            }
            AGBModern.Scheduler.Cycles += 1+(CPUTiming.ROMFetch(0x2, 0, 1, 0, 1));
            ctx.R1 = (uint)0x0;
            // Original rom code: ldr r0, [r13, #16] (thumb)
            ctx.R0 = Loads.Word(ctx.R13 + 0x10, 0xD800D800);
            // Original rom code: cmp r0, #1 (thumb)
            {
                uint temp_rn = ctx.R0;
                uint temp_imm = (uint)0x1;
                uint temp_rd = temp_rn - temp_imm;
                ctx.Z = temp_rd == 0;
                ctx.C = temp_rn >= temp_imm;
            }
            if (ctx.C && !ctx.Z) {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
            } else {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0, 0, 0, 0));
                // Original rom code: mov r1, #1 (thumb)
                ctx.R1 = (uint)0x1;
            }
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x2, 0, 0, 0, 0));
            // Original rom code: cmp r1, #0 (thumb)
            {
                uint temp_rn = ctx.R1;
                uint temp_imm = (uint)0x0;
                uint temp_rd = temp_rn - temp_imm;
                ctx.Z = temp_rd == 0;
                ctx.C = temp_rn >= temp_imm;
                ctx.V = (int)((temp_rn ^ temp_imm) & (temp_rn ^ temp_rd)) < 0;
            }
            // Both first words are above 1, so the full comparison follows.
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
                goto L0x080B160A;
            }
            // Early-exit result 1; the flags left here are N false and Z false.
            L0x080B1606:
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x2, 0, 0, 0, 0));
            // Original rom code: mov r0, #1 (thumb)
            ctx.N = (((0x1 >> 31) & 1) != 0);
            ctx.Z = (0x1) == 0;
            ctx.R0 = (uint)0x1;
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
            goto L0x080B1612;
            // The areas at sp and sp+16 are passed in the same order as in __eqsf2.
            L0x080B160A:
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x4, 0, 0, 0, 0));
            ctx.R0 = ctx.R13;
            // Original rom code: add r1, r4, #0 (thumb)
            {
                uint temp_rn = ctx.R4;
                uint temp_imm = (uint)0x0;
                uint temp_rd = temp_rn + temp_imm;
                ctx.N = ((int)(temp_rd) < 0);
                ctx.Z = temp_rd == 0;
                ctx.C = temp_rd < temp_rn;
                ctx.V = (int)((temp_rn ^ temp_rd) & (temp_imm ^ temp_rd)) < 0;
                ctx.R1 = temp_rd;
            }
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
            ctx.R14 = 0x080B1613;
            // Call rom func
            Funcs.__fpcmp_parts_f(ctx);
            // Both the resume point and the early exit end at L0x080B1612.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B1612)) return;
            L0x080B1612:
            AGBModern.Scheduler.Cycles += 1+(CPUTiming.ROMFetch(0x2, 0, 0, 0, 0));
            // Pops r4 and the return address and restores sp to its entry value.
            ctx.R13 = ctx.R13 + 0x28;
            var temp_r13_2 = ctx.R13;
            ctx.R4 = Read32(temp_r13_2, 0xB510B510);
            var temp_lr = Read32(temp_r13_2 + 4, 0xB510B510);
            AGBModern.Scheduler.Cycles -= (CPUTiming.SequentialSaving(temp_r13_2, 0x2));
            ctx.R13 = temp_r13_2 + 8;
            AGBModern.Scheduler.Cycles += (CPUTiming.JumpCycles(temp_lr, true));
            // Returning to the saved link register
            if ((temp_lr & ~(uint)1) != temp_lr_0) {
                // Function returned to a range outside of the function that called it, treat it as a jump instead
                if ((temp_lr & ~(uint)1) >= 0x080B15D2 && (temp_lr & ~(uint)1) < 0x080B1616) {
                    // Self-range for this routine is 0x080B15D2 to 0x080B1615; an address in it is
                    // reported with 0x080B1614 as the source.
                    throw Recomp.JumpError("__nesf2", 0x080B1614, temp_lr);
                }
                // Any other unexpected return address is handed on as an indirect jump.
                Recomp.IndirectJump(ctx, temp_lr);
            }
        }
        /// <summary>
        /// Same path as __eqsf2, except that the early exit returns -1 (0xFFFFFFFF) instead of 1,
        /// and the zero tests on r1 update only Z. Its return points are 0x080B1628, 0x080B1632 and
        /// 0x080B165C.
        /// </summary>
        public static void __gtsf2(RecompContext ctx) {
            uint temp_lr_0 = ctx.R14 & ~(uint)1;
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x3, 0x2, 0x2, 1, 0));
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint temp_sp = ctx.R13 - 0x8;
            Write32(temp_sp + 0, ctx.R4);
            Write32(temp_sp + 4, ctx.R14);
            AGBModern.Scheduler.Cycles -= (CPUTiming.SequentialSaving(temp_sp, 0x2));
            ctx.R13 -= 0x8;
            ctx.R13 -= 0x28;
            Write32(ctx.R13 + 0x20, ctx.R0);
            Write32(ctx.R13 + 0x24, ctx.R1);
            ctx.R0 = ctx.R13 + 32;
            ctx.R1 = ctx.R13;
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
            // Thumb-marked return address; the resume check below uses 0x080B1628.
            ctx.R14 = 0x080B1629;
            // Call rom func
            Funcs.__unpack_f(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B1628)) return;
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x5, 0, 0, 0, 0));
            ctx.R0 = ctx.R13 + 36;
            // r4 keeps the second area's address for the later __fpcmp_parts_f call.
            ctx.R4 = ctx.R13 + 16;
            // Original rom code: add r1, r4, #0 (thumb)
            {
                uint temp_rn = ctx.R4;
                uint temp_imm = (uint)0x0;
                uint temp_rd = temp_rn + temp_imm;
                ctx.N = ((int)(temp_rd) < 0);
                ctx.Z = temp_rd == 0;
                ctx.C = temp_rd < temp_rn;
                ctx.V = (int)((temp_rn ^ temp_rd) & (temp_imm ^ temp_rd)) < 0;
                ctx.R1 = temp_rd;
            }
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
            ctx.R14 = 0x080B1633;
            // Call rom func
            Funcs.__unpack_f(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B1632)) return;
            AGBModern.Scheduler.Cycles += 1+(CPUTiming.ROMFetch(0x2, 0, 1, 0, 1));
            // Original rom code: mov r1, #0 (thumb)
            ctx.R1 = (uint)0x0;
            // Original rom code: ldr r0, [r13] (thumb)
            ctx.R0 = Loads.Word(ctx.R13, 0xD800D800);
            // Original rom code: cmp r0, #1 (thumb)
            {
                uint temp_rn = ctx.R0;
                uint temp_imm = (uint)0x1;
                uint temp_rd = temp_rn - temp_imm;
                ctx.Z = temp_rd == 0;
                // Z and C are enough to tell a word of 0 or 1 from anything larger.
                ctx.C = temp_rn >= temp_imm;
            }
            if (ctx.C && !ctx.Z) {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
            } else {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0, 0, 0, 0));
                // Original rom code: mov r1, #1 (thumb)
                ctx.R1 = (uint)0x1;
            }
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x2, 0, 0, 0, 0));
            // Original rom code: cmp r1, #0 (thumb)
            {
                uint temp_rn = ctx.R1;
                // Only Z is computed for this cmp, since the branch that follows reads nothing
                // else. N, C and V keep the values from the add above.
                ctx.Z = temp_rn == 0;
            }
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
                // A first word of 0 or 1 in the first area returns -1 at once.
                goto L0x080B164E;
            }
            AGBModern.Scheduler.Cycles += 1+(CPUTiming.ROMFetch(0x2, 0, 1, 0, 1));
            ctx.R1 = (uint)0x0;
            // Original rom code: ldr r0, [r13, #16] (thumb)
            ctx.R0 = Loads.Word(ctx.R13 + 0x10, 0xD800D800);
            // Original rom code: cmp r0, #1 (thumb)
            {
                uint temp_rn = ctx.R0;
                uint temp_imm = (uint)0x1;
                uint temp_rd = temp_rn - temp_imm;
                ctx.Z = temp_rd == 0;
                ctx.C = temp_rn >= temp_imm;
            }
            if (ctx.C && !ctx.Z) {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
            } else {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0, 0, 0, 0));
                // Original rom code: mov r1, #1 (thumb)
                ctx.R1 = (uint)0x1;
            }
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x2, 0, 0, 0, 0));
            // Original rom code: cmp r1, #0 (thumb)
            {
                uint temp_rn = ctx.R1;
                ctx.Z = temp_rn == 0;
            }
            // If both first words are above 1, control goes to the full comparison at L0x080B1654.
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
                goto L0x080B1654;
            }
            // Early exit when either first word is 0 or 1: the result is -1.
            L0x080B164E:
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x3, 0, 0, 0, 0));
            // Original rom code: mov r0, #1 (thumb)
            ctx.R0 = (uint)0x1;
            // Original rom code: neg r0, r0 (thumb)
            {
                // neg computes 0 - 1 = 0xFFFFFFFF. N is true, Z false, and C false because 0 < 1.
                // V is false because (0^1)&(0^0xFFFFFFFF) is 1, which is not negative as a signed
                // int.
                uint temp_rn = (uint)0x0;
                uint temp_rm = ctx.R0;
                uint temp_rd = temp_rn - temp_rm;
                ctx.N = ((int)(temp_rd) < 0);
                ctx.Z = temp_rd == 0;
                ctx.C = temp_rn >= temp_rm;
                ctx.V = (int)((temp_rn ^ temp_rm) & (temp_rn ^ temp_rd)) < 0;
                ctx.R0 = temp_rd;
            }
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
            goto L0x080B165C;
            L0x080B1654:
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x4, 0, 0, 0, 0));
            // r0 = sp and r1 = r4 = sp+16, the two unpacked areas in input order.
            ctx.R0 = ctx.R13;
            // Original rom code: add r1, r4, #0 (thumb)
            {
                uint temp_rn = ctx.R4;
                uint temp_imm = (uint)0x0;
                uint temp_rd = temp_rn + temp_imm;
                ctx.N = ((int)(temp_rd) < 0);
                ctx.Z = temp_rd == 0;
                ctx.C = temp_rd < temp_rn;
                ctx.V = (int)((temp_rn ^ temp_rd) & (temp_imm ^ temp_rd)) < 0;
                ctx.R1 = temp_rd;
            }
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
            ctx.R14 = 0x080B165D;
            // Call rom func
            Funcs.__fpcmp_parts_f(ctx);
            // The resume point 0x080B165C is also the epilogue label.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B165C)) return;
            L0x080B165C:
            AGBModern.Scheduler.Cycles += 1+(CPUTiming.ROMFetch(0x2, 0, 0, 0, 0));
            // The epilogue matches __eqsf2's, except for the fallback argument given to Read32.
            ctx.R13 = ctx.R13 + 0x28;
            var temp_r13_3 = ctx.R13;
            ctx.R4 = Read32(temp_r13_3, 0xB08AB08A);
            var temp_lr = Read32(temp_r13_3 + 4, 0xB08AB08A);
            AGBModern.Scheduler.Cycles -= (CPUTiming.SequentialSaving(temp_r13_3, 0x2));
            ctx.R13 = temp_r13_3 + 8;
            AGBModern.Scheduler.Cycles += (CPUTiming.JumpCycles(temp_lr, true));
            // Returning to the saved link register
            if ((temp_lr & ~(uint)1) != temp_lr_0) {
                // Function returned to a range outside of the function that called it, treat it as a jump instead
                if ((temp_lr & ~(uint)1) >= 0x080B161A && (temp_lr & ~(uint)1) < 0x080B1660) {
                    // Self-range 0x080B161A to 0x080B165F; an address in it is reported with
                    // 0x080B165E as the source.
                    throw Recomp.JumpError("__gtsf2", 0x080B165E, temp_lr);
                }
                // Any other unexpected return address continues through the indirect-jump
                // dispatcher.
                Recomp.IndirectJump(ctx, temp_lr);
            }
        }
        /// <summary>
        /// Same as __gtsf2 step for step: -1 when either unpacked first word is 0 or 1, otherwise
        /// the r0 left by __fpcmp_parts_f. It differs only in its addresses, which run from
        /// 0x080B1662 up to 0x080B16A7.
        /// </summary>
        public static void __gesf2(RecompContext ctx) {
            // Kept for the return-address comparison in the epilogue.
            uint temp_lr_0 = ctx.R14 & ~(uint)1;
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x3, 0x2, 0x2, 1, 0));
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint temp_sp = ctx.R13 - 0x8;
            Write32(temp_sp + 0, ctx.R4);
            Write32(temp_sp + 4, ctx.R14);
            AGBModern.Scheduler.Cycles -= (CPUTiming.SequentialSaving(temp_sp, 0x2));
            ctx.R13 -= 0x8;
            ctx.R13 -= 0x28;
            Write32(ctx.R13 + 0x20, ctx.R0);
            Write32(ctx.R13 + 0x24, ctx.R1);
            ctx.R0 = ctx.R13 + 32;
            ctx.R1 = ctx.R13;
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
            // Thumb-marked return address; the resume check below uses 0x080B1670.
            ctx.R14 = 0x080B1671;
            // Call rom func
            Funcs.__unpack_f(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B1670)) return;
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x5, 0, 0, 0, 0));
            ctx.R0 = ctx.R13 + 36;
            ctx.R4 = ctx.R13 + 16;
            // Original rom code: add r1, r4, #0 (thumb)
            {
                uint temp_rn = ctx.R4;
                uint temp_imm = (uint)0x0;
                uint temp_rd = temp_rn + temp_imm;
                ctx.N = ((int)(temp_rd) < 0);
                ctx.Z = temp_rd == 0;
                ctx.C = temp_rd < temp_rn;
                ctx.V = (int)((temp_rn ^ temp_rd) & (temp_imm ^ temp_rd)) < 0;
                ctx.R1 = temp_rd;
            }
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
            ctx.R14 = 0x080B167B;
            // Call rom func
            Funcs.__unpack_f(ctx);
            // Leaves early during an unwind that cannot resume here, with the frame still
            // allocated.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B167A)) return;
            AGBModern.Scheduler.Cycles += 1+(CPUTiming.ROMFetch(0x2, 0, 1, 0, 1));
            // Original rom code: mov r1, #0 (thumb)
            ctx.R1 = (uint)0x0;
            // Original rom code: ldr r0, [r13] (thumb)
            ctx.R0 = Loads.Word(ctx.R13, 0xD800D800);
            // Original rom code: cmp r0, #1 (thumb)
            {
                uint temp_rn = ctx.R0;
                uint temp_imm = (uint)0x1;
                uint temp_rd = temp_rn - temp_imm;
                ctx.Z = temp_rd == 0;
                ctx.C = temp_rn >= temp_imm;
            }
            // Words 0 and 1 set r1 to 1; larger unsigned words leave it at 0.
            if (ctx.C && !ctx.Z) {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
            } else {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0, 0, 0, 0));
                // Original rom code: mov r1, #1 (thumb)
                ctx.R1 = (uint)0x1;
            }
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x2, 0, 0, 0, 0));
            // Original rom code: cmp r1, #0 (thumb)
            {
                uint temp_rn = ctx.R1;
                ctx.Z = temp_rn == 0;
            }
            // A nonzero r1 sends the first input's 0 or 1 case to the -1 exit.
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
                goto L0x080B1696;
            }
            AGBModern.Scheduler.Cycles += 1+(CPUTiming.ROMFetch(0x2, 0, 1, 0, 1));
            ctx.R1 = (uint)0x0;
            // Original rom code: ldr r0, [r13, #16] (thumb)
            ctx.R0 = Loads.Word(ctx.R13 + 0x10, 0xD800D800);
            // Original rom code: cmp r0, #1 (thumb)
            {
                uint temp_rn = ctx.R0;
                uint temp_imm = (uint)0x1;
                uint temp_rd = temp_rn - temp_imm;
                ctx.Z = temp_rd == 0;
                ctx.C = temp_rn >= temp_imm;
            }
            if (ctx.C && !ctx.Z) {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
            } else {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0, 0, 0, 0));
                // Original rom code: mov r1, #1 (thumb)
                ctx.R1 = (uint)0x1;
            }
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x2, 0, 0, 0, 0));
            // Original rom code: cmp r1, #0 (thumb)
            {
                uint temp_rn = ctx.R1;
                ctx.Z = temp_rn == 0;
            }
            // Both first words above 1 lead to __fpcmp_parts_f at L0x080B169C.
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
                goto L0x080B169C;
            }
            // Early exit: mov then neg turn 1 into 0xFFFFFFFF.
            L0x080B1696:
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x3, 0, 0, 0, 0));
            // Original rom code: mov r0, #1 (thumb)
            ctx.R0 = (uint)0x1;
            // Original rom code: neg r0, r0 (thumb)
            {
                // Same neg as in __gtsf2: the result is 0xFFFFFFFF, with N true and Z, C and V
                // false.
                uint temp_rn = (uint)0x0;
                uint temp_rm = ctx.R0;
                uint temp_rd = temp_rn - temp_rm;
                ctx.N = ((int)(temp_rd) < 0);
                ctx.Z = temp_rd == 0;
                ctx.C = temp_rn >= temp_rm;
                ctx.V = (int)((temp_rn ^ temp_rm) & (temp_rn ^ temp_rd)) < 0;
                ctx.R0 = temp_rd;
            }
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
            goto L0x080B16A4;
            L0x080B169C:
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x4, 0, 0, 0, 0));
            // Passes the first area in r0 and the second in r1.
            ctx.R0 = ctx.R13;
            // Original rom code: add r1, r4, #0 (thumb)
            {
                uint temp_rn = ctx.R4;
                uint temp_imm = (uint)0x0;
                uint temp_rd = temp_rn + temp_imm;
                ctx.N = ((int)(temp_rd) < 0);
                ctx.Z = temp_rd == 0;
                ctx.C = temp_rd < temp_rn;
                ctx.V = (int)((temp_rn ^ temp_rd) & (temp_imm ^ temp_rd)) < 0;
                ctx.R1 = temp_rd;
            }
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(0x1, 0x1, 0, 0, 0));
            ctx.R14 = 0x080B16A5;
            // Call rom func
            Funcs.__fpcmp_parts_f(ctx);
            // The resume address is also the epilogue label L0x080B16A4.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B16A4)) return;
            L0x080B16A4:
            AGBModern.Scheduler.Cycles += 1+(CPUTiming.ROMFetch(0x2, 0, 0, 0, 0));
            // Frees the frame, reloads r4 and the return address, and returns sp to its entry
            // value.
            ctx.R13 = ctx.R13 + 0x28;
            var temp_r13_3 = ctx.R13;
            ctx.R4 = Read32(temp_r13_3, 0xB08AB08A);
            var temp_lr = Read32(temp_r13_3 + 4, 0xB08AB08A);
            AGBModern.Scheduler.Cycles -= (CPUTiming.SequentialSaving(temp_r13_3, 0x2));
            ctx.R13 = temp_r13_3 + 8;
            AGBModern.Scheduler.Cycles += (CPUTiming.JumpCycles(temp_lr, true));
            // Returning to the saved link register
            if ((temp_lr & ~(uint)1) != temp_lr_0) {
                // Function returned to a range outside of the function that called it, treat it as a jump instead
                if ((temp_lr & ~(uint)1) >= 0x080B1662 && (temp_lr & ~(uint)1) < 0x080B16A8) {
                    // Self-range 0x080B1662 to 0x080B16A7; an address in it is reported with
                    // 0x080B16A6 as the source.
                    throw Recomp.JumpError("__gesf2", 0x080B16A6, temp_lr);
                }
                // Any other unexpected return address is dispatched by its full value.
                Recomp.IndirectJump(ctx, temp_lr);
            }
        }
    }
}
