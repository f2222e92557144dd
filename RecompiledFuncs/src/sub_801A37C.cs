namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Returns in R0 the low byte of (halfword +0x1E × halfword +0x1C + byte +0x18), read from
        /// the struct whose address is stored at 0x203B21C. Both halfwords are signed. For example,
        /// 2 × 10 + 3 gives 23, 20 × 15 gives 300 and returns 44, and -1 × 1 gives 0xFFFFFFFF and
        /// returns 255.
        /// </summary>
        public static void sub_801A37C(LibRecomp.RecompContext ctx) {
            uint asmAddress = ctx.R14 & 0xFFFFFFFE;
            AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(4, 1, 3, 3, 3);
            // Pending scheduler events are serviced once here, after the block's fetch cost is
            // added and before any of its instructions run.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // 0x0801A37C: ldr r0, =0x0203B21C
            ctx.R0 = 0x203B21C;
            // 0x0801A37E: ldr r1, [r0]
            ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 0x5E0A5E0AU);
            // 0x0801A380: movs r0, #0x1e
            ctx.R0 = 0x1E;
            // 0x0801A382: ldrsh r2, [r1, r0]
            ctx.R2 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R0, 0x5EC85EC8U);
            // 0x0801A384: movs r3, #0x1c
            ctx.R3 = 0x1C;
            // 0x0801A386: ldrsh r0, [r1, r3]
            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R3, 0x7E097E09U);
            // The multiply cost is computed from R0 while it still holds the halfword loaded from
            // +0x1C. It must stay ahead of the multiply, which overwrites R0.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.Multiply(ctx.R0);
            // 0x0801A388: muls r0, r2, r0
            ctx.R0 *= ctx.R2;
            // 0x0801A38A: ldrb r1, [r1, #0x18]
            ctx.R1 = AGBModern.Memory.Read8(ctx.R1 + 0x18U, 0x06000600U);
            // 0x0801A38C: adds r0, r0, r1
            {
                uint t1 = ctx.R0;
                uint t2 = ctx.R1;
                uint result = t1 + t2;
                // Only V is computed here. N, Z and C come from the lsrs below, and V reaches the
                // return unchanged because neither shift touches it.
                ctx.V = (int)(((t1 ^ result) & (t2 ^ result)) & 0x80000000) != 0;
                ctx.R0 = result;
            }
            // 0x0801A38E: lsls r0, r0, #0x18
            ctx.R0 <<= 0x18;
            // 0x0801A390: lsrs r0, r0, #0x18
            {
                // Keeps the low byte of the sum. C is bit 23 of the shifted value, the last bit
                // shifted out. N is never set because the result is below 0x100.
                uint result = ctx.R0 >> 0x18;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = (ctx.R0 & 0x800000U) != 0;
                ctx.R0 = result;
            }
            // 0x0801A392: bx lr
            uint target = ctx.R14;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1) != 0);
            // asmAddress is the caller's return address with bit 0 cleared. A match is an ordinary
            // return and simply falls out of the method.
            if ((target & ~1U) != asmAddress) {
                // Targets from 0x0801A37E through 0x0801A397 lie inside this function's body past
                // its first instruction, so they raise JumpError. The unsigned subtraction wraps
                // any lower address to a large value, so only that span fails the check. Every
                // other target goes through IndirectJump.
                if (((target & ~1U) - 0x0801A37EU) < 0x1AU) throw LibRecomp.Recomp.JumpError("sub_801A37C", 0x0801A392, target);
            LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Calls ShowWindows with the struct address plus 0x3C and 0, 0, then stores the item count
        /// at +0x22. It then calls MenuUpdatePagesData, sub_801A430 and sub_801A4A4 in that order.
        /// AddMenuCursorSprite is called only when the argument's low byte is nonzero.
        /// </summary>
        public static void sub_801A398(LibRecomp.RecompContext ctx) {
            uint asmAddress = ctx.R14 & 0xFFFFFFFE;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // 0x0801A398: push {r4, r5, lr}
            {
                // The lowest register goes at the lowest address and the return address on top,
                // matching the pops at the end. Three words make 12 bytes.
                uint addr = ctx.R13 - 12;
                AGBModern.Memory.Write32(addr, ctx.R4);
                AGBModern.Memory.Write32(addr + 4, ctx.R5);
                AGBModern.Memory.Write32(addr + 8, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addr, 3);
                ctx.R13 -= 12;
            }
            // 0x0801A39A: adds r4, r0, #0x0
            {
                // Copies the argument into R4. Adding zero cannot overflow, so V always ends
                // false.
                uint t1 = ctx.R0;
                uint t2 = 0x0;
                uint result = t1 + t2;
                ctx.V = (int)(((t1 ^ result) & (t2 ^ result)) & 0x80000000) != 0;
                ctx.R4 = result;
            }
            // 0x0801A39C: lsls r4, r4, #0x18
            ctx.R4 <<= 0x18;
            // 0x0801A39E: lsrs r4, r4, #0x18
            {
                // Keeps the argument's low byte, so 0x1234 becomes 0x34. An argument whose low
                // byte is zero therefore counts as zero at the check below.
                uint result = ctx.R4 >> 0x18;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = (ctx.R4 & 0x800000U) != 0;
                ctx.R4 = result;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0801A3A0: bl ResetUnusedInputStruct
            ctx.R14 = 0x0801A3A4 | 0x00000001U;
            // The return address set above carries bit 0 to mark Thumb state. The functions here
            // clear that bit to tell a plain return from a jump elsewhere.
            Funcs.ResetUnusedInputStruct(ctx);
            // If the callee left the runtime unwinding and TryResumeAt refuses this return
            // address, the frame returns at once and nothing after the call runs. The same check
            // follows every call.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801A3A4U)) {
                return;
            }
            // The address 0x203B21C lives in R5 because callees preserve R4 and R5 but not R0 to
            // R3. This lets the struct pointer be reloaded after each call.
            AGBModern.Scheduler.Cycles += (2) + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            // 0x0801A3A4: ldr r5, =0x0203B21C
            ctx.R5 = 0x203B21C;
            // 0x0801A3A6: ldr r0, [r5]
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 0x21002100U);
            // 0x0801A3A8: adds r0, #0x3c
            {
                uint t1 = ctx.R0;
                uint t2 = 0x3C;
                uint result = t1 + t2;
                ctx.C = result < t1;
                ctx.V = (int)(((t1 ^ result) & (t2 ^ result)) & 0x80000000) != 0;
                ctx.R0 = result;
            }
            // 0x0801A3AA: movs r1, #0x0
            ctx.R1 = 0x0;
            // 0x0801A3AC: movs r2, #0x0
            ctx.R2 = 0x0;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0801A3AE: bl ShowWindows
            ctx.R14 = 0x0801A3B2 | 0x00000001U;
            Funcs.ShowWindows(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801A3B2U)) {
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0801A3B2: bl CountKecleonWareItems
            ctx.R14 = 0x0801A3B6 | 0x00000001U;
            Funcs.CountKecleonWareItems(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801A3B6U)) {
                return;
            }
            AGBModern.Scheduler.Cycles += (1) + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 1, 1);
            // 0x0801A3B6: adds r1, r0, #0x0
            {
                // The count from CountKecleonWareItems is written as a halfword at +0x22, so only
                // its low 16 bits are kept. R0 is then reused to reload the pointer.
                uint t1 = ctx.R0;
                uint t2 = 0x0;
                uint result = t1 + t2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < t1;
                ctx.V = (int)(((t1 ^ result) & (t2 ^ result)) & 0x80000000) != 0;
                ctx.R1 = result;
            }
            // 0x0801A3B8: ldr r0, [r5]
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 0xF7F9F7F9U);
            // 0x0801A3BA: strh r1, [r0, #0x22]
            AGBModern.Memory.Write16(ctx.R0 + 0x22U, (ushort)(ushort)(ctx.R1));
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0801A3BC: bl MenuUpdatePagesData
            ctx.R14 = 0x0801A3C0 | 0x00000001U;
            Funcs.MenuUpdatePagesData(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801A3C0U)) {
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0801A3C0: bl sub_801A430
            ctx.R14 = 0x0801A3C4 | 0x00000001U;
            Funcs.sub_801A430(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801A3C4U)) {
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0801A3C4: bl sub_801A4A4
            ctx.R14 = 0x0801A3C8 | 0x00000001U;
            Funcs.sub_801A4A4(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801A3C8U)) {
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // 0x0801A3C8: cmp r4, #0x0
            {
                // R4 holds the argument's low byte, carried across every call above. Zero skips
                // AddMenuCursorSprite; any other value calls it with the struct pointer in R0.
                uint t1 = ctx.R4;
                uint t2 = 0x0;
                uint result = t1 - t2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = t1 >= t2;
                ctx.V = (int)(((t1 ^ t2) & (t1 ^ result)) & 0x80000000) != 0;
            }
            // 0x0801A3CA: beq 0x0801A3D2
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += (1) + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // 0x0801A3CC: ldr r0, [r5]
                ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 0xFEEBFEEBU);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 0x0801A3CE: bl AddMenuCursorSprite
                ctx.R14 = 0x0801A3D2 | 0x00000001U;
                Funcs.AddMenuCursorSprite(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801A3D2U)) {
                    return;
                }
            }
            AGBModern.Scheduler.Cycles += (2) + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // 0x0801A3D2: pop {r4-r5}
            {
                // Restores R4 and R5 from the slots written at entry. The saved return address is
                // then popped into R0 rather than PC, so on exit R0 holds that address, not a
                // result.
                uint addr = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(addr, 0x47004700U);
                ctx.R5 = AGBModern.Memory.Read32(addr + 4, 0x47004700U);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addr, 2);
                ctx.R13 += 8;
            }
            // 0x0801A3D4: pop {r0}
            ctx.R0 = AGBModern.Memory.Read32(ctx.R13 + 0, 0xB21CB21CU);
            ctx.R13 += 4;
            // 0x0801A3D6: bx r0
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1U) != asmAddress) {
                // Targets from 0x0801A39A through 0x0801A3DB fall inside this body and raise
                // JumpError.
                if (((target & ~1U) - 0x0801A39AU) < 0x42U) throw LibRecomp.Recomp.JumpError("sub_801A398", 0x0801A3D6, target);
            LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Runs only when a struct is present at 0x203B21C. It copies halfword +0x18 to 0x203B220,
        /// fills the current 24-byte entry from a table, calls ShowWindows with 1, 1, frees the
        /// block and zeroes the pointer.
        /// </summary>
        public static void sub_801A3DC(LibRecomp.RecompContext ctx) {
            uint asmAddress = ctx.R14 & 0xFFFFFFFE;
            AGBModern.Scheduler.Cycles += (2) + LibRecomp.CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // 0x0801A3DC: push {r4-r5, lr}
            {
                uint addr = ctx.R13 - 12;
                AGBModern.Memory.Write32(addr, ctx.R4);
                AGBModern.Memory.Write32(addr + 4, ctx.R5);
                AGBModern.Memory.Write32(addr + 8, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addr, 3);
                ctx.R13 -= 12;
            }
            // 0x0801A3DE: ldr r4, =0x0203B21C
            ctx.R4 = 0x203B21C;
            // 0x0801A3E0: ldr r2, [r4]
            ctx.R2 = LibRecomp.Loads.Word(ctx.R4, 0xD01AD01AU);
            // 0x0801A3E2: cmp r2, #0x0
            {
                uint t1 = ctx.R2;
                uint t2 = 0x0;
                uint result = t1 - t2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = t1 >= t2;
                ctx.V = (int)(((t1 ^ t2) & (t1 ^ result)) & 0x80000000) != 0;
            }
            // 0x0801A3E4: beq 0x0801A41C
            if (ctx.Z) {
                // A null pointer at 0x203B21C skips the whole teardown. Calling this with nothing
                // allocated only saves and restores registers.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += (6) + LibRecomp.CPUTiming.ROMFetch(6, 2, 3, 7, 2);
                // 0x0801A3E6: ldr r1, =0x0203B220
                ctx.R1 = 0x203B220;
                // 0x0801A3E8: ldrh r0, [r2, #0x18]
                ctx.R0 = LibRecomp.Loads.Halfword(ctx.R2 + 0x18U, 0x6B506B50U);
                // 0x0801A3EA: strh r0, [r1]
                AGBModern.Memory.Write16(ctx.R1, (ushort)(ushort)(ctx.R0));
                // 0x0801A3EC: ldr r0, [r2, #0x34]
                ctx.R0 = LibRecomp.Loads.Word(ctx.R2 + 0x34U, 0x18091809U);
                // 0x0801A3EE: lsls r1, r0, #0x1
                ctx.R1 = ctx.R0 << 0x1;
                // 0x0801A3F0: adds r1, r1, r0
                ctx.R1 = (uint)((uint)ctx.R1 + (uint)(ctx.R0));
                // 0x0801A3F2: lsls r1, r1, #0x3
                ctx.R1 <<= 0x3;
                // 0x0801A3F4: adds r1, r2, r1
                ctx.R1 = (uint)((uint)ctx.R2 + (uint)(ctx.R1));
                // 0x0801A3F6: adds r1, #0x3c
                {
                    // R1 holds the struct address plus 24 times the word at +0x34, built as (i <<
                    // 1) + i and then << 3. Adding 0x3C gives that entry. Index 2 gives offset 48
                    // + 0x3C = 0x6C.
                    uint t1 = ctx.R1;
                    uint t2 = 0x3C;
                    uint result = t1 + t2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < t1;
                    ctx.V = (int)(((t1 ^ result) & (t2 ^ result)) & 0x80000000) != 0;
                    ctx.R1 = result;
                }
                // 0x0801A3F8: ldr r0, =0x080DB8FC
                ctx.R0 = 0x80DB8FC;
                // 0x0801A3FA: ldmia r0!, {r2-r3, r5}
                {
                    // Copies 24 bytes from the table at 0x080DB8FC into the entry as two 12-byte
                    // runs. R0 and R1 each advance 12 so the second run continues where the first
                    // stopped. R5 serves as scratch, which is why it is saved at entry.
                    uint addr = ctx.R0;
                    ctx.R2 = AGBModern.Memory.Read32(addr, 0xC82CC82CU);
                    ctx.R3 = AGBModern.Memory.Read32(addr + 4, 0xC82CC82CU);
                    ctx.R5 = AGBModern.Memory.Read32(addr + 8, 0xC82CC82CU);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addr, 3);
                    ctx.R0 += 12;
                }
                // 0x0801A3FC: stmia r1!, {r2-r3, r5}
                {
                    uint addr = ctx.R1;
                    AGBModern.Memory.Write32(addr, ctx.R2);
                    AGBModern.Memory.Write32(addr + 4, ctx.R3);
                    AGBModern.Memory.Write32(addr + 8, ctx.R5);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addr, 3);
                    ctx.R1 += 12;
                }
                // 0x0801A3FE: ldmia r0!, {r2-r3, r5}
                {
                    uint addr = ctx.R0;
                    ctx.R2 = AGBModern.Memory.Read32(addr, 0xF7EAF7EAU);
                    ctx.R3 = AGBModern.Memory.Read32(addr + 4, 0xF7EAF7EAU);
                    ctx.R5 = AGBModern.Memory.Read32(addr + 8, 0xF7EAF7EAU);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addr, 3);
                    ctx.R0 += 12;
                }
                // 0x0801A400: stmia r1!, {r2-r3, r5}
                {
                    uint addr = ctx.R1;
                    AGBModern.Memory.Write32(addr, ctx.R2);
                    AGBModern.Memory.Write32(addr + 4, ctx.R3);
                    AGBModern.Memory.Write32(addr + 8, ctx.R5);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addr, 3);
                    ctx.R1 += 12;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 0x0801A402: bl ResetUnusedInputStruct
                ctx.R14 = 0x0801A406 | 0x00000001U;
                Funcs.ResetUnusedInputStruct(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801A406U)) {
                    return;
                }
                // ShowWindows gets the struct address plus 0x3C with flags 1, 1. It has to run
                // while the block is still allocated.
                AGBModern.Scheduler.Cycles += (1) + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // 0x0801A406: ldr r0, [r4]
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x21012101U);
                // 0x0801A408: adds r0, #0x3c
                {
                    uint t1 = ctx.R0;
                    uint t2 = 0x3C;
                    uint result = t1 + t2;
                    ctx.C = result < t1;
                    ctx.V = (int)(((t1 ^ result) & (t2 ^ result)) & 0x80000000) != 0;
                    ctx.R0 = result;
                }
                // 0x0801A40A: movs r1, #0x1
                ctx.R1 = 0x1;
                // 0x0801A40C: movs r2, #0x1
                ctx.R2 = 0x1;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 0x0801A40E: bl ShowWindows
                ctx.R14 = 0x0801A412 | 0x00000001U;
                Funcs.ShowWindows(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801A412U)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += (1) + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // 0x0801A412: ldr r0, [r4]
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0xFFEAFFEAU);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 0x0801A414: bl MemoryFree
                ctx.R14 = 0x0801A418 | 0x00000001U;
                Funcs.MemoryFree(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801A418U)) {
                    return;
                }
                // The pointer word at 0x203B21C is zeroed only after MemoryFree, because
                // ShowWindows and the free above both take their addresses from it. Once it is
                // zero, a repeat call takes the null branch and skips the free.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 0x0801A418: movs r0, #0x0
                ctx.R0 = 0x0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                // 0x0801A41A: str r0, [r4]
                AGBModern.Memory.Write32(ctx.R4, ctx.R0);
            }
            AGBModern.Scheduler.Cycles += (2) + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // 0x0801A41C: pop {r4-r5}
            {
                uint addr = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(addr, 0x47004700U);
                ctx.R5 = AGBModern.Memory.Read32(addr + 4, 0x47004700U);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addr, 2);
                ctx.R13 += 8;
            }
            // 0x0801A41E: pop {r0}
            ctx.R0 = AGBModern.Memory.Read32(ctx.R13 + 0, 0U);
            ctx.R13 += 4;
            // 0x0801A420: bx r0
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1U) != asmAddress) {
                // Targets from 0x0801A3DE through 0x0801A42F fall inside this body and raise
                // JumpError.
                if (((target & ~1U) - 0x0801A3DEU) < 0x52U) throw LibRecomp.Recomp.JumpError("sub_801A3DC", 0x0801A420, target);
            LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Writes four bytes at +0x9C to +0x9F, stores two values derived from
        /// CalcEntriesTotalHeight in the current 24-byte entry, then calls ShowWindows with 1, 1.
        /// </summary>
        public static void sub_801A430(LibRecomp.RecompContext ctx) {
            uint asmAddress = ctx.R14 & 0xFFFFFFFE;
            AGBModern.Scheduler.Cycles += (9) + LibRecomp.CPUTiming.ROMFetch(5, 6, 6, 8, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // 0x0801A430: push {r4, lr}
            {
                uint addr = ctx.R13 - 8;
                AGBModern.Memory.Write32(addr, ctx.R4);
                AGBModern.Memory.Write32(addr + 4, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addr, 2);
                ctx.R13 -= 8;
            }
            // 0x0801A432: ldr r4, =0x0203B21C
            ctx.R4 = 0x203B21C;
            // 0x0801A434: ldr r0, [r4]
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x309C309CU);
            // 0x0801A436: ldrh r1, [r0, #0x20]
            ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0 + 0x20U, 0x22002200U);
            // 0x0801A438: adds r0, #0x9c
            ctx.R0 += 0x9C;
            // 0x0801A43A: movs r2, #0x0
            ctx.R2 = 0x0;
            // 0x0801A43C: strb r1, [r0]
            AGBModern.Memory.Write8(ctx.R0, (byte)(byte)(ctx.R1));
            // 0x0801A43E: ldr r0, [r4]
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x309D309DU);
            // 0x0801A440: ldrh r1, [r0, #0x1e]
            ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0 + 0x1EU, 0x70017001U);
            // 0x0801A442: adds r0, #0x9d
            ctx.R0 += 0x9D;
            // 0x0801A444: strb r1, [r0]
            AGBModern.Memory.Write8(ctx.R0, (byte)(byte)(ctx.R1));
            // 0x0801A446: ldr r0, [r4]
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x210A210AU);
            // 0x0801A448: adds r0, #0x9e
            ctx.R0 += 0x9E;
            // 0x0801A44A: movs r1, #0xa
            ctx.R1 = 0xA;
            // 0x0801A44C: strb r1, [r0]
            AGBModern.Memory.Write8(ctx.R0, (byte)(byte)(ctx.R1));
            // 0x0801A44E: ldr r0, [r4]
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x70027002U);
            // 0x0801A450: adds r0, #0x9f
            {
                // Bytes +0x9C to +0x9F receive, in order, the low byte of halfword +0x20, the low
                // byte of halfword +0x1E, 10, and the 0 placed in R2 earlier.
                uint t1 = ctx.R0;
                uint t2 = 0x9F;
                uint result = t1 + t2;
                ctx.C = result < t1;
                ctx.V = (int)(((t1 ^ result) & (t2 ^ result)) & 0x80000000) != 0;
                ctx.R0 = result;
            }
            // 0x0801A452: strb r2, [r0]
            AGBModern.Memory.Write8(ctx.R0, (byte)(byte)(ctx.R2));
            // 0x0801A454: ldr r0, [r4]
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x5E405E40U);
            // 0x0801A456: movs r1, #0x1a
            ctx.R1 = 0x1A;
            // 0x0801A458: ldrsh r0, [r0, r1]
            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xF7EFF7EFU);
            // 0x0801A45A: movs r1, #0xc
            ctx.R1 = 0xC;
            // CalcEntriesTotalHeight receives the signed halfword at +0x1A in R0 and 12 in R1.
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0801A45C: bl CalcEntriesTotalHeight
            ctx.R14 = 0x0801A460 | 0x00000001U;
            Funcs.CalcEntriesTotalHeight(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801A460U)) {
                return;
            }
            // R0 is the value returned by CalcEntriesTotalHeight. After adding 2, the shift pair
            // leaves R0 holding the sum's low 16 bits zero-extended and R3 holding the same bits
            // sign-extended. A height of 30 stores 32 at +0x4A and 34 at +0x4C. Both stores keep
            // only 16 bits.
            AGBModern.Scheduler.Cycles += (3) + LibRecomp.CPUTiming.ROMFetch(13, 2, 4, 2, 1);
            // 0x0801A460: adds r0, #0x2
            ctx.R0 += 0x2;
            // 0x0801A462: lsls r0, r0, #0x10
            ctx.R0 = ctx.R0 << 16;
            // 0x0801A464: ldr r2, [r4]
            ctx.R2 = LibRecomp.Loads.Word(ctx.R4, 0x00590059U);
            // 0x0801A466: ldr r3, [r2, #0x34]
            ctx.R3 = LibRecomp.Loads.Word(ctx.R2 + 0x34U, 0x18C918C9U);
            // 0x0801A468: lsls r1, r3, #0x1
            ctx.R1 = ctx.R3 << 0x1;
            // 0x0801A46A: adds r1, r1, r3
            ctx.R1 = (uint)((uint)ctx.R1 + (uint)(ctx.R3));
            // 0x0801A46C: lsls r1, r1, #0x3
            ctx.R1 <<= 0x3;
            // 0x0801A46E: adds r1, r2, r1
            ctx.R1 = (uint)((uint)ctx.R2 + (uint)(ctx.R1));
            // 0x0801A470: adds r1, #0x4a
            ctx.R1 += 0x4A;
            // 0x0801A472: asrs r3, r0, #0x10
            ctx.R3 = (uint)((int)ctx.R0 >> 16);
            // 0x0801A474: lsrs r0, r0, #0x10
            ctx.R0 = ctx.R0 >> 16;
            // 0x0801A476: strh r0, [r1]
            AGBModern.Memory.Write16(ctx.R1, (ushort)(ushort)(ctx.R0));
            // 0x0801A478: ldr r1, [r2, #0x34]
            ctx.R1 = LibRecomp.Loads.Word(ctx.R2 + 0x34U, 0x18401840U);
            // 0x0801A47A: lsls r0, r1, #0x1
            ctx.R0 = ctx.R1 << 0x1;
            // 0x0801A47C: adds r0, r0, r1
            ctx.R0 = (uint)((uint)ctx.R0 + (uint)(ctx.R1));
            // 0x0801A47E: lsls r0, r0, #0x3
            ctx.R0 <<= 0x3;
            // 0x0801A480: adds r2, r2, r0
            ctx.R2 = (uint)((uint)ctx.R2 + (uint)(ctx.R0));
            // 0x0801A482: adds r3, #0x2
            ctx.R3 += 0x2;
            // 0x0801A484: adds r2, #0x4c
            {
                // This is the same 24-byte entry that sub_801A3DC fills. Offsets +0x4A and +0x4C
                // are its fields at 0x0E and 0x10, and they receive the height plus 2 and the
                // height plus 4.
                uint t1 = ctx.R2;
                uint t2 = 0x4C;
                uint result = t1 + t2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < t1;
                ctx.V = (int)(((t1 ^ result) & (t2 ^ result)) & 0x80000000) != 0;
                ctx.R2 = result;
            }
            // 0x0801A486: strh r3, [r2]
            AGBModern.Memory.Write16(ctx.R2, (ushort)(ushort)(ctx.R3));
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0801A488: bl ResetUnusedInputStruct
            ctx.R14 = 0x0801A48C | 0x00000001U;
            Funcs.ResetUnusedInputStruct(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801A48CU)) {
                return;
            }
            AGBModern.Scheduler.Cycles += (1) + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // 0x0801A48C: ldr r0, [r4]
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x21012101U);
            // 0x0801A48E: adds r0, #0x3c
            {
                uint t1 = ctx.R0;
                uint t2 = 0x3C;
                uint result = t1 + t2;
                ctx.C = result < t1;
                ctx.V = (int)(((t1 ^ result) & (t2 ^ result)) & 0x80000000) != 0;
                ctx.R0 = result;
            }
            // 0x0801A490: movs r1, #0x1
            ctx.R1 = 0x1;
            // 0x0801A492: movs r2, #0x1
            ctx.R2 = 0x1;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0801A494: bl ShowWindows
            ctx.R14 = 0x0801A498 | 0x00000001U;
            Funcs.ShowWindows(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801A498U)) {
                return;
            }
            AGBModern.Scheduler.Cycles += (2) + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // 0x0801A498: pop {r4}
            ctx.R4 = AGBModern.Memory.Read32(ctx.R13 + 0, 0x47004700U);
            ctx.R13 += 4;
            // 0x0801A49A: pop {r0}
            ctx.R0 = AGBModern.Memory.Read32(ctx.R13 + 0, 0U);
            ctx.R13 += 4;
            // 0x0801A49C: bx r0
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1U) != asmAddress) {
                // Targets from 0x0801A432 through 0x0801A4A3 fall inside this body and raise
                // JumpError.
                if (((target & ~1U) - 0x0801A432U) < 0x72U) throw LibRecomp.Recomp.JumpError("sub_801A430", 0x0801A49C, target);
            LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
