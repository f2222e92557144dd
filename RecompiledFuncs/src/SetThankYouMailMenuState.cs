/*
 * Each method carries out one register-level routine on a shared RecompContext. Registers and
 * flags live in ctx, memory goes through Memory and Loads, and each step adds its cost to
 * Scheduler.Cycles, with Recomp.HandleEvents running once the total reaches Scheduler.NextEvent.
 * Calls to other routines set R14 to the following address plus one, then check IsUnwinding and
 * TryResumeAt so an unwind can stop or resume at that point. WM2_Create allocates a block and
 * stores its pointer at the global word 0x203B2C4+4, WM2_Update dispatches on the block's first
 * byte, and WM2_Destroy frees it and zeroes the pointer, so Create must run before the other two.
 */
using LibRecomp;
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using static LibRecomp.Recomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Pushes R14, writes the low byte of R0 through the pointer held at 0x203B2C4, calls
            /// nullsub_131 and then UpdateThankYouMailText, and pops the return address into R0.
            /// </summary>
            public static void SetThankYouMailMenuState(RecompContext ctx) {
                // The caller's return address with bit 0 cleared; the epilogue compares the popped
                // address against it to tell a plain return from a redirected one.
                uint returnFrom = ctx.R14 & ~1U;
                // Entry cost is charged before any other work, so if it pushes Cycles to or past
                // NextEvent, pending events run before the first register or memory change.
                if (unchecked((Scheduler.Cycles += (2) + CPUTiming.ROMFetch(1, 2, 2, 3, 0)) >= Scheduler.NextEvent)) { Recomp.HandleEvents(ctx); }
                {
                    uint var_r13 = ctx.R13;
                    // Full-descending push: the word goes to SP-4, and SP is lowered only
                    // afterwards, so the slot and the new R13 agree.
                    Memory.Write32(var_r13 - (4 + 0U), ctx.R14);
                    ctx.R13 = var_r13 -= 4 + 0U;
                }
                ctx.R1 = 0x203B2C4;
                // R1 becomes the pointer stored in the global word, and the next line writes the
                // caller's R0 byte to the first byte it points at.
                ctx.R1 = Loads.Word(ctx.R1, 4160747519u);
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address has bit 0 set, so the callee's masked returnFrom equals
                // 0x802B2C8 exactly and its own epilogue treats a pop of this value as a normal
                // return.
                ctx.R14 = 0x802B2C8 + 1U;
                Funcs.nullsub_131(ctx);
                // During an unwind that cannot resume at this address, the routine returns at once
                // and skips every later step, including the stack pop.
                if (IsUnwinding && !TryResumeAt(0x802B2C8)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802B2CC + 1U;
                Funcs.UpdateThankYouMailText(ctx);
                if (IsUnwinding && !TryResumeAt(0x802B2CC)) return;
                Scheduler.Cycles += (1) + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    uint var_r13 = ctx.R13;
                    {
                        uint temp_1 = var_r13;
                        // The saved R14 is popped into R0, so whatever UpdateThankYouMailText left
                        // in R0 is replaced by that address on return.
                        ctx.R0 = Memory.Read32(temp_1, 2999235268u);
                        ctx.R13 = var_r13 += 4;
                    }
                    {
                        uint target = ctx.R0;
                        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
                        // In the usual case the popped address equals returnFrom and the method
                        // simply returns to its C# caller.
                        if ((uint)(target & ~(uint)(1)) != returnFrom) {
                            // One unsigned compare checks both bounds: subtracting 0x802B2BE wraps
                            // lower addresses to huge values. For example, target 0x802B2C9 masks
                            // to 0x802B2C8, gives 10, which is below 22, and throws JumpError.
                            if ((uint)(target & ~(uint)(1)) - 0x802B2BEu < 22u) throw Recomp.JumpError("SetThankYouMailMenuState", 0x802B2CE, target);
                            Recomp.IndirectJump(ctx, target);
                        }
                    }
                }
            }

            /// <summary>
            /// Saves R4, R5 and R14, and builds the window state block. It returns 1 in R0 when
            /// sub_8099394's low byte is 1, after calling WM2_SetState(0), and returns 0 otherwise.
            /// </summary>
            public static void WM2_Create(RecompContext ctx) {
                uint returnFrom = ctx.R14 & ~1U;
                if (unchecked((Scheduler.Cycles += (0) + CPUTiming.ROMFetch(0, 1, 2, 0, 0)) >= Scheduler.NextEvent)) { Recomp.HandleEvents(ctx); }
                {
                    // The three registers are stored at ascending addresses below SP, R4 lowest
                    // and R14 highest, which matches the pop order in the epilogue.
                    uint addr = ctx.R13 - (12 + 0U);
                    Memory.Write32(addr, ctx.R4);
                    Memory.Write32(addr + 4, ctx.R5);
                    Memory.Write32(addr + 8, ctx.R14);
                        // Cycles are subtracted afterwards, because three consecutive stores cost
                        // less than three separate writes.
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                    ctx.R13 = addr;
                }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802B2DA + 1U;
                Funcs.ResetUnusedInputStruct(ctx);
                if (IsUnwinding && !TryResumeAt(0x802B2DA)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // ShowWindows receives R0=0, R1=1 and R2=1; N and Z follow R1's value, so both end
                // up false.
                ctx.R0 = 0;
                unchecked { ctx.R1 = (uint)(0 + 1); }
                ctx.N = (int)(ctx.R1) < 0; ctx.Z = ctx.R1 == 0;
                ctx.R2 = ctx.R1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802B2E4 + 1U;
                Funcs.ShowWindows(ctx);
                if (IsUnwinding && !TryResumeAt(0x802B2E4)) return;
                Scheduler.Cycles += (1) + CPUTiming.ROMFetch(6, 1, 1, 0, 1);
                ctx.R5 = 0x203B2C8;
                ctx.R4 = 160;
                // R4 = 160 << 1 = 320. It is the allocation size, the fill length, and, after
                // subtracting 16, the 304 passed to the next two calls.
                ctx.R4 <<= 1;
                { uint operand = ctx.R4; uint sum = unchecked(operand + 0); ctx.C = sum < operand; ctx.V = (int)((operand ^ sum) & (0 ^ sum)) < 0; ctx.R0 = sum; }
                ctx.R1 = 8;
                ctx.N = (int)(ctx.R1) < 0; ctx.Z = ctx.R1 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802B2F2 + 1U;
                Funcs.MemoryAlloc(ctx);
                if (IsUnwinding && !TryResumeAt(0x802B2F2)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // MemoryAlloc's result is saved at 0x203B2C8, the word WM2_Update and WM2_Destroy
                // read. R5 keeps that address across the later calls, so the block can be reloaded
                // each time.
                Memory.Write32(ctx.R5, ctx.R0);
                ctx.R1 = 0;
                { uint operand = ctx.R4; uint sum = unchecked(operand + 0); ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.C = sum < operand; ctx.V = (int)((operand ^ sum) & (0 ^ sum)) < 0; ctx.R2 = sum; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802B2FC + 1U;
                Funcs.MemoryFill8(ctx);
                if (IsUnwinding && !TryResumeAt(0x802B2FC)) return;
                Scheduler.Cycles += (2) + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
                // R1 no longer holds the block pointer after the call, so it is reloaded from the
                // global before 0xFF is written to offset 1.
                ctx.R1 = Loads.Word(ctx.R5, 1883795528u);
                ctx.R0 = 0xFF;
                Memory.Write8(ctx.R1 + 1, (byte)ctx.R0);
                ctx.R0 = 0x202E5D8;
                // R4 becomes 304 and stays that way. It is passed in R1 to
                // CopyYellowMonsterNametoBuffer with R0 = 0x202E5D8, and then in R0 to
                // GetDialogueSpriteDataPtr.
                unchecked { ctx.R4 = (uint)(ctx.R4 - 16); }
                { uint operand = ctx.R4; uint sum = unchecked(operand + 0); ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.C = sum < operand; ctx.V = (int)((operand ^ sum) & (0 ^ sum)) < 0; ctx.R1 = sum; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802B30C + 1U;
                Funcs.CopyYellowMonsterNametoBuffer(ctx);
                if (IsUnwinding && !TryResumeAt(0x802B30C)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                { uint operand = ctx.R4; uint sum = unchecked(operand + 0); ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.C = sum < operand; ctx.V = (int)((operand ^ sum) & (0 ^ sum)) < 0; ctx.R0 = sum; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802B312 + 1U;
                Funcs.GetDialogueSpriteDataPtr(ctx);
                if (IsUnwinding && !TryResumeAt(0x802B312)) return;
                Scheduler.Cycles += (5) + CPUTiming.ROMFetch(2, 3, 4, 8, 1);
                ctx.R1 = Loads.Word(ctx.R5, 1749051456u);
                // The pointer returned by GetDialogueSpriteDataPtr is kept at block+4. The word at
                // offset 4 of the data it points to is copied to block+8.
                Memory.Write32(ctx.R1 + 4, ctx.R0);
                ctx.R0 = Loads.Word(ctx.R0 + 4, 570434048u);
                Memory.Write32(ctx.R1 + 8, ctx.R0);
                ctx.R2 = 0;
                // Offsets 16, 17 and 18 are written with zero again. R0 is reused, so the block
                // pointer is reloaded before each write.
                Memory.Write8(ctx.R1 + 16, (byte)ctx.R2);
                ctx.R0 = Loads.Word(ctx.R5, 1747478568u);
                Memory.Write8(ctx.R0 + 17, (byte)ctx.R2);
                ctx.R0 = Loads.Word(ctx.R5, 1747478568u);
                Memory.Write8(ctx.R0 + 18, (byte)ctx.R2);
                ctx.R0 = Loads.Word(ctx.R5, 2172748161u);
                ctx.R1 = 2;
                // Halfwords at offsets 12 and 14 become 2 and 8; R0 stays the block pointer for
                // the increment below.
                Memory.Write16(ctx.R0 + 12, (ushort)ctx.R1);
                ctx.R1 = 8;
                Memory.Write16(ctx.R0 + 14, (ushort)ctx.R1);
                { uint operand = ctx.R0; uint sum = unchecked(operand + 1); ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.C = sum < operand; ctx.V = (int)((operand ^ sum) & (1 ^ sum)) < 0; ctx.R0 = sum; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802B336 + 1U;
                Funcs.sub_8099394(ctx);
                if (IsUnwinding && !TryResumeAt(0x802B336)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // A shift left then right by 24 keeps only the low byte; for example, 0x00000301
                // becomes 1.
                ctx.R0 <<= 24;
                ctx.R0 >>= 24;
                { uint operand = ctx.R0; uint diff = unchecked(operand - 1); ctx.Z = diff == 0; ctx.C = operand >= 1; ctx.V = (int)((operand ^ 1) & (operand ^ diff)) < 0; }
                // Any byte other than 1 returns 0 and does not call WM2_SetState.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802B344 + 1U;
                    // WM2_SetState is called with R0 = 0, and the routine then returns 1.
                    Funcs.WM2_SetState(ctx);
                    if (IsUnwinding && !TryResumeAt(0x802B344)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    unchecked { ctx.R0 = (uint)(0 + 1); }
                    ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                    Scheduler.Cycles += (2) + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    uint var_r13 = ctx.R13;
                    {
                        uint addr = var_r13;
                        // R4 and R5 get back the caller's values. The saved R14 slot is popped
                        // into R1, so the result in R0 is kept.
                        ctx.R4 = Memory.Read32(addr, 1191724808u);
                        ctx.R5 = Memory.Read32(addr + 4, 1191724808u);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                        ctx.R13 = var_r13 += 8;
                    }
                    {
                        uint temp_4 = var_r13;
                        ctx.R1 = Memory.Read32(temp_4, 3036722432u);
                        ctx.R13 = var_r13 += 4;
                    }
                    {
                        uint target = ctx.R1;
                            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
                        if ((uint)(target & ~(uint)(1)) != returnFrom) {
                            // The guarded range is 0x802B2D6 up to, but not including, 0x802B358,
                            // which covers this routine's own addresses.
                            if ((uint)(target & ~(uint)(1)) - 0x802B2D6u < 130u) throw Recomp.JumpError("WM2_Create", 0x802B356, target);
                            Recomp.IndirectJump(ctx, target);
                        }
                    }
                }
            }

            /// <summary>
            /// Runs one step of the window's state machine: it reads the state byte from the block,
            /// calls the matching handler through an address table, and returns 3 for one table
            /// entry and 0 for all others.
            /// </summary>
            public static void WM2_Update(RecompContext ctx) {
                uint returnFrom = ctx.R14 & ~1U;
                if (unchecked((Scheduler.Cycles += (3) + CPUTiming.ROMFetch(2, 2, 1, 3, 0)) >= Scheduler.NextEvent)) { Recomp.HandleEvents(ctx); }
                {
                    uint var_r13 = ctx.R13;
                    Memory.Write32(var_r13 - (4 + 0U), ctx.R14);
                    ctx.R13 = var_r13 -= 4 + 0U;
                }
                // The block pointer must already be stored by WM2_Create; byte 0 of the block is
                // the state read below.
                ctx.R0 = 0x203B2C8;
                ctx.R0 = Loads.Word(ctx.R0, 671426565u);
                ctx.R0 = Memory.Read8(ctx.R0, 3626424358u);
                { uint carry = ctx.R0; uint diff = unchecked(carry - 5); ctx.Z = diff == 0; ctx.C = carry >= 5; ctx.V = (int)((carry ^ 5) & (carry ^ diff)) < 0; }
                bool clearResult = true;
                // A state above 5 reads no table entry and returns 0.
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += (2) + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // The table entry is at 0x802B378 + state*4; for example, state 2 reads the
                    // word at 0x802B380.
                    ctx.R0 <<= 2;
                    ctx.R1 = 0x802B378;
                    { uint operand = ctx.R0; uint sum = unchecked(operand + ctx.R1); ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.C = sum < operand; ctx.V = (int)((operand ^ sum) & (ctx.R1 ^ sum)) < 0; ctx.R0 = sum; }
                    ctx.R0 = Loads.Word(ctx.R0, 0u);
                    var jump_target = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The loaded word, with bit 0 masked, must match one of six fixed entry
                    // addresses. Any other value throws SwitchError, so the table and these cases
                    // have to change together.
                    switch ((uint)(jump_target & ~(uint)(1))) {
                        case 0x802B390:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x802B394 + 1U;
                            // Each handler case calls one routine and then falls through to the
                            // shared zeroing of R0, so handler results are not passed back.
                            Funcs.WM2_Update_WelcomeBack(ctx);
                            if (IsUnwinding && !TryResumeAt(0x802B394)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x802B396:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x802B39A + 1U;
                            Funcs.WM2_Update_Reward(ctx);
                            if (IsUnwinding && !TryResumeAt(0x802B39A)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x802B39C:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x802B3A0 + 1U;
                            Funcs.WM2_Update_MustSave(ctx);
                            if (IsUnwinding && !TryResumeAt(0x802B3A0)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x802B3A2:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x802B3A6 + 1U;
                            Funcs.WM2_Update_Saving(ctx);
                            if (IsUnwinding && !TryResumeAt(0x802B3A6)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x802B3A8:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x802B3AC + 1U;
                            Funcs.WM2_Update_Seeya(ctx);
                            if (IsUnwinding && !TryResumeAt(0x802B3AC)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x802B3AE:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // Only this entry returns a non-zero value, 3; clearResult = false
                            // keeps the zeroing below from overwriting it.
                            ctx.R0 = 3;
                            ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            clearResult = false;
                            break;
                        default:
                            throw Recomp.SwitchError("WM2_Update", 0x802B36C, jump_target);
                    }
                }
                // Reached by states above 5 and by the five handler cases.
                if (clearResult) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
                }
                    Scheduler.Cycles += (1) + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    uint var_r13 = ctx.R13;
                    {
                        uint temp_4 = var_r13;
                        // The return address is popped into R1, so the result in R0 reaches the
                        // caller unchanged.
                        ctx.R1 = Memory.Read32(temp_4, 3037771024u);
                        ctx.R13 = var_r13 += 4;
                    }
                    {
                        uint target = ctx.R1;
                            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
                        if ((uint)(target & ~(uint)(1)) != returnFrom) {
                            if ((uint)(target & ~(uint)(1)) - 0x802B35Au < 94u) throw Recomp.JumpError("WM2_Update", 0x802B3B6, target);
                            Recomp.IndirectJump(ctx, target);
                        }
                    }
                }
            }

            /// <summary>
            /// Releases the block: if the global pointer is non-zero, it closes the value stored at
            /// block+4, frees the block, and clears the pointer.
            /// </summary>
            public static void WM2_Destroy(RecompContext ctx) {
                uint returnFrom = ctx.R14 & ~1U;
                if (unchecked((Scheduler.Cycles += (2) + CPUTiming.ROMFetch(2, 2, 1, 2, 0)) >= Scheduler.NextEvent)) { Recomp.HandleEvents(ctx); }
                {
                    uint addr = ctx.R13 - (8 + 0U);
                    Memory.Write32(addr, ctx.R4);
                    Memory.Write32(addr + 4, ctx.R14);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                    ctx.R13 = addr;
                }
                ctx.R4 = 0x203B2C8;
                // Loads the block pointer from the global. A zero here means there is nothing to
                // free, and the routine goes straight to the epilogue.
                ctx.R0 = Loads.Word(ctx.R4, 3490172935u);
                { uint carry = ctx.R0; uint diff = unchecked(carry - 0); ctx.N = (int)diff < 0; ctx.Z = diff == 0; ctx.C = carry >= 0; ctx.V = (int)((carry ^ 0) & (carry ^ diff)) < 0; }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                        Scheduler.Cycles += (1) + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    // CloseFile receives the word WM2_Create stored at offset 4, the pointer
                    // returned by GetDialogueSpriteDataPtr.
                    ctx.R0 = Loads.Word(ctx.R0 + 4, 4213635878u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802B3C8 + 1U;
                    Funcs.CloseFile(ctx);
                    if (IsUnwinding && !TryResumeAt(0x802B3C8)) return;
                        Scheduler.Cycles += (1) + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    // R4 still holds the global's address, so the pointer is reloaded, since R0
                    // was overwritten by CloseFile.
                    ctx.R0 = Loads.Word(ctx.R4, 4161796111u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802B3CE + 1U;
                    Funcs.MemoryFree(ctx);
                    if (IsUnwinding && !TryResumeAt(0x802B3CE)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = 0;
                    ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
                    // Zeroing the global makes a second WM2_Destroy return without acting and
                    // leaves WM2_Update with a null pointer.
                    Memory.Write32(ctx.R4, ctx.R0);
                }
                    Scheduler.Cycles += (2) + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    uint var_r13 = ctx.R13;
                    {
                        uint temp_4 = var_r13;
                        ctx.R4 = Memory.Read32(temp_4, 1191200512u);
                        ctx.R13 = var_r13 += 4;
                    }
                    {
                        uint temp_5 = var_r13;
                        // The return address is popped into R0, so R0 holds that address on return
                        // rather than the 0 set above.
                        ctx.R0 = Memory.Read32(temp_5, 2999497416u);
                        ctx.R13 = var_r13 += 4;
                    }
                    {
                        uint target = ctx.R0;
                            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
                        if ((uint)(target & ~(uint)(1)) != returnFrom) {
                            // Guards this routine's own range, 0x802B3BA up to but not including
                            // 0x802B3DC.
                            if ((uint)(target & ~(uint)(1)) - 0x802B3BAu < 34u) throw Recomp.JumpError("WM2_Destroy", 0x802B3D6, target);
                            Recomp.IndirectJump(ctx, target);
                        }
                    }
                }
            }

            /// <summary>
            /// Does no work and only returns to the caller.
            /// </summary>
            public static void WM2_InitStateWindows(RecompContext ctx) {
                uint returnFrom = ctx.R14 & ~1U;
                if (unchecked((Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0)) >= Scheduler.NextEvent)) { Recomp.HandleEvents(ctx); }
                {
                    uint target = ctx.R14;
                        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
                    // The target is R14 and returnFrom is R14 with bit 0 cleared, so the masked
                    // values always match and this check always takes the plain return.
                    if ((uint)(target & ~(uint)(1)) != returnFrom) {
                        Recomp.IndirectJump(ctx, target);
                    }
                }
            }
        }
    }
}
