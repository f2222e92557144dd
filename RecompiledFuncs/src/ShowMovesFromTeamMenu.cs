/*
 * Runs a dungeon moves menu for one of four slots and then acts on the leader action id that the
 * menu leaves behind. All work is done as register-level steps over a RecompContext. The caller
 * passes a pointer in r0; the byte at offset 4 of that pointer is the current slot index. Each
 * slot's pointer is read from a table at offset 0x1357C inside the block that the word at
 * 0x203B418 points to. The method counts the usable slots with sub_8071A8C, points the camera at
 * the current slot and shows the menu, then handles ids 6 and 7 (step to the next or previous
 * usable slot with wrap-around) and ids 29, 30, 31, 33 and 51 (pass the leader action container to
 * move-editing calls). It reopens the menu while the action id reads back as zero, and on the way
 * out it points the camera back at the slot that was current on entry.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Entry contract: r0 points to a structure whose byte at +4 holds the slot index, used as
        /// 0..3. The method writes the final index back to that byte. It returns through the return
        /// address that was pushed at entry.
        /// </summary>
        public static void ShowMovesFromTeamMenu(RecompContext ctx) {
            // Used only in the epilogue: a return target whose offset from this value is below
            // 0x202 counts as a jump into this method's own body.
            const uint FUNC_START = 134622606;
            // The incoming r14 with its Thumb bit cleared, kept so that the final bx can be
            // recognised as an ordinary return.
            uint lr = ctx.R14 & ~1U;
            // Every block adds its fetch and execute cost to Scheduler.Cycles. When the total
            // reaches Scheduler.NextEvent, Recomp.HandleEvents runs before any more guest state
            // changes.
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 4, 5, 3, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // push {r4, r5, r6, r7, lr}
            uint _t_1 = ctx.R13;
            // The push lowers the stack by 20 bytes and stores the registers from the lowest
            // address upward, with r4 at addr and r14 at addr+16. The last pop in the epilogue
            // reads this same layout back.
            uint addr = _t_1 - 20;
            Memory.Write32(addr, ctx.R4);
            Memory.Write32(addr + 4, ctx.R5);
            Memory.Write32(addr + 8, ctx.R6);
            Memory.Write32(addr + 12, ctx.R7);
            Memory.Write32(addr + 16, ctx.R14);
            // Five stores to consecutive addresses are charged less than five separate stores, so
            // the SequentialSaving amount is taken back off the running total.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
            ctx.R13 = _t_1 - 20;
            // mov r7, r10
            ctx.R7 = ctx.R10;
            // mov r6, r9
            ctx.R6 = ctx.R9;
            // mov r5, r8
            ctx.R5 = ctx.R8;
            // push {r5, r6, r7}
            uint _t_51 = ctx.R13;
            // r8 to r10 are copied into r5 to r7 first because a Thumb push can only name low
            // registers. The second frame of 12 bytes sits below the first one.
            uint addr_1 = _t_51 - 12;
            Memory.Write32(addr_1, ctx.R5);
            Memory.Write32(addr_1 + 4, ctx.R6);
            Memory.Write32(addr_1 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_1, 3);
            // Next come 8 bytes of locals. [sp] carries the fifth argument for
            // ShowDungeonMovesMenu and [sp+4] keeps the entry slot's pointer. r10 keeps the
            // caller's pointer, r5 the slot index, and r7 the slot pointer read from the table
            // entry at index*4.
            ctx.R13 = _t_51 - 12;
            // sub sp, sp, #8
            ctx.R13 = ctx.R13 - 8;
            // mov r10, r0
            ctx.R10 = ctx.R0;
            // ldrb r5, [r0, #4]
            ctx.R5 = Memory.Read8(ctx.R0 + 4, 0x68006800);
            // ldr r0, =0x203B418
            ctx.R0 = 0x203B418;
            // ldr r0, [r0, #0]
            ctx.R0 = Loads.Word(ctx.R0, 0x4A214A21);
            // lsl r1, r5, #2
            ctx.R1 = ctx.R5 << 2;
            // ldr r2, =0x1357C
            ctx.R2 = 0x1357C;
            // add r0, r0, r2
            ctx.R0 = ctx.R0 + ctx.R2;
            // add r0, r0, r1
            ctx.R0 = ctx.R0 + ctx.R1;
            // ldr r0, [r0, #0]
            ctx.R0 = Loads.Word(ctx.R0, 0x1C071C07);
            // str r0, [sp, #4]
            Memory.Write32(ctx.R13 + 4, ctx.R0);
            // mov r7, r0
            ctx.R7 = ctx.R0;
// Head of the menu loop, which is re-entered each time the menu must be shown again. It resets the
// counters, and r8 is set to r7+4, the address later passed to ChangeDungeonCameraPos.
label_80702A6:
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // Events are checked on every pass so that a menu reopened many times still lets
            // scheduled events run.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // mov r0, #0
            ctx.R0 = 0;
            // mov r9, r0
            ctx.R9 = ctx.R0;
            // mov r6, #0
            ctx.R6 = 0;
            // mov r4, #0
            ctx.R4 = 0;
            // add r2, r7, #4
            ctx.R2 = ctx.R7 + 4;
            // mov r8, r2
            ctx.R8 = ctx.R2;
// Scans slots 0..3 in r4. r6 counts the slots for which sub_8071A8C returns a nonzero low byte. r9
// takes the value r6 had when r4 reaches the current index r5, which gives the position of the
// current slot among the counted ones. Example: r5=1 and slot 2 returns zero, so r9=1 and r6=3.
label_80702B4:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 4, 1, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // ldr r0, =0x203B418
            ctx.R0 = 0x203B418;
            // ldr r0, [r0, #0]
            ctx.R0 = Loads.Word(ctx.R0, 0x4A194A19);
            // lsl r1, r4, #2
            ctx.R1 = ctx.R4 << 2;
            // ldr r2, =0x1357C
            ctx.R2 = 0x1357C;
            // add r0, r0, r2
            ctx.R0 = ctx.R0 + ctx.R2;
            // add r0, r0, r1
            { var _a = ctx.R0; var _b = ctx.R1; ctx.R0 = _a + _b; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < _a; ctx.V = (int)((_a ^ ctx.R0) & (_b ^ ctx.R0)) < 0; }
            // ldr r0, [r0, #0]
            ctx.R0 = Loads.Word(ctx.R0, 0xFE60FE60);
            // Cost of the bl pair, charged before control leaves for the callee.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl sub_8071A8C
            ctx.R14 = 0x8062DCD;
            // r0 holds the slot pointer just loaded. r14 is set to the address after the bl with
            // bit 0 set, so the callee returns in Thumb state.
            Funcs.sub_8071A8C(ctx);
            // If the callee is unwinding, execution resumes here only when TryResumeAt accepts
            // this call site's address. Otherwise the method returns at once and leaves the guest
            // state as it stands.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062DCC)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // lsl r0, r0, #24
            ctx.R0 = ctx.R0 << 24;
            // cmp r0, #0
            ctx.Z = ctx.R0 == 0;
            // Only the low byte of the result is tested: shifting left by 24 discards bits 8 to
            // 31. A zero low byte means the slot is not counted and r6 is unchanged.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r4, r5
                ctx.Z = ctx.R4 - ctx.R5 == 0;
                // Equal only when the scanned slot is the current one; r9 is captured before r6 is
                // incremented.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // mov r9, r6
                    ctx.R9 = ctx.R6;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // add r6, r6, #1
                ctx.R6 = ctx.R6 + 1;
            }
            // The signed less-than-or-equal branch repeats while r4 <= 3, so the scan makes
            // exactly four passes.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // add r4, r4, #1
            ctx.R4 = ctx.R4 + 1;
            // cmp r4, #3
            { var _a = ctx.R4; var _b = 3u; uint _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
            // ble
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_80702B4;
            }
            // The menu setup runs in this order: camera on r7, camera position change, clearing
            // the leader action, and then the menu itself.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // add r0, r7, #0
            { var _a = ctx.R7; var _b = 0u; ctx.R0 = _a + _b; ctx.C = ctx.R0 < _a; ctx.V = (int)((_a ^ ctx.R0) & (_b ^ ctx.R0)) < 0; }
            // mov r1, #0
            ctx.R1 = 0; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl TryPointCameraToMonster
            ctx.R14 = 0x8062DE9;
            // Called with r0 = the current slot pointer and r1 = 0.
            Funcs.TryPointCameraToMonster(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062DE8)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // mov r0, r8
            ctx.R0 = ctx.R8;
            // mov r1, #0
            ctx.R1 = 0;
            // mov r2, #1
            ctx.R2 = 1;
            // mov r3, #1
            ctx.R3 = 1; ctx.N = (int)ctx.R3 < 0; ctx.Z = ctx.R3 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl ChangeDungeonCameraPos
            ctx.R14 = 0x8062DF5;
            // Arguments are r0 = slot pointer + 4, r1 = 0, r2 = 1 and r3 = 1.
            Funcs.ChangeDungeonCameraPos(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062DF4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r0, #1
            ctx.R0 = 1; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl SetLeaderActionToNothing
            ctx.R14 = 0x8062DFB;
            // Called with r0 = 1 before the menu opens. The same call with 1 also runs after each
            // handled action at label_8070404.
            Funcs.SetLeaderActionToNothing(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062DFA)) return;
            // The count r6 goes into [sp], which the calling convention passes as the fifth
            // argument, after r0 to r3.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            // str r6, [sp, #0]
            Memory.Write32(ctx.R13, ctx.R6);
            // add r0, r7, #0
            { var _a = ctx.R7; var _b = 0u; ctx.R0 = _a + _b; ctx.C = ctx.R0 < _a; ctx.V = (int)((_a ^ ctx.R0) & (_b ^ ctx.R0)) < 0; }
            // mov r1, #0
            ctx.R1 = 0;
            // mov r2, #1
            ctx.R2 = 1; ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0;
            // mov r3, r9
            ctx.R3 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl ShowDungeonMovesMenu
            ctx.R14 = 0x8062E09;
            // Arguments are r0 = slot pointer, r1 = 0, r2 = 1, r3 = r9 (position of the current
            // slot among the counted ones) and a stack argument of r6 (the count of counted
            // slots).
            Funcs.ShowDungeonMovesMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062E08)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // lsl r0, r0, #24
            ctx.R0 = ctx.R0 << 24;
            // cmp r0, #0
            { var _a = ctx.R0; var _b = 0u; uint _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _a >= _b; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
            // beq
            if (!ctx.Z) {
                // A nonzero low byte from the menu leaves straight through the epilogue. This
                // skips the camera restore at label_8070412 and leaves the byte at +4 as it was
                // last written.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_epilogue;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl GetLeaderActionId
            ctx.R14 = 0x8062E15;
            // Each action id check reloads the id and zero-extends it to 16 bits with the shift
            // pair before comparing it with a constant.
            Funcs.GetLeaderActionId(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062E14)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // lsl r0, r0, #16
            ctx.R0 = ctx.R0 << 16;
            // lsr r0, r0, #16
            ctx.R0 = ctx.R0 >> 16;
            // cmp r0, #6
            { var _a = ctx.R0; var _b = 6u; uint _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _a >= _b; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
            // bne
            if (!ctx.Z) {
                // Any id other than 6 goes on to the check for 7.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_8070366;
            }
            // Id 6 steps forward. r6 keeps the starting index so that a change can be detected
            // afterwards. r4 counts failed attempts.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r6, r5
            ctx.R6 = ctx.R5;
            // mov r4, #0
            ctx.R4 = 0;
            // b
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_8070324;
// Retry point after a slot whose sub_8071A8C result has a zero low byte; the attempt counter is
// advanced before the bound check.
label_8070318:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // add r4, r4, #1
            ctx.R4 = ctx.R4 + 1;
// At most four attempts are made. After four failures r5 has been advanced four times modulo 4 and
// is back at its starting value, so the later comparison finds no change.
label_8070324:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r4, #3
            { var _a = ctx.R4; var _b = 3u; uint _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
            // bgt
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // r5 is advanced with wrap-around. Example: from 3, r5 becomes 4, which fails the
                // signed test r5 <= 3 and is reset to 0.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // add r5, r5, #1
                ctx.R5 = ctx.R5 + 1;
                // cmp r5, #3
                { var _a = ctx.R5; var _b = 3u; uint _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
                // ble
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // mov r5, #0
                    ctx.R5 = 0;
                }
                // r7 is replaced by the new slot's pointer, so a reopened menu shows the newly
                // chosen slot.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                // ldr r0, =0x203B418
                ctx.R0 = 0x203B418;
                // ldr r0, [r0, #0]
                ctx.R0 = Loads.Word(ctx.R0, 0x4A094A09);
                // lsl r1, r5, #2
                ctx.R1 = ctx.R5 << 2;
                // ldr r2, =0x1357C
                ctx.R2 = 0x1357C;
                // add r0, r0, r2
                ctx.R0 = ctx.R0 + ctx.R2;
                // add r0, r0, r1
                ctx.R0 = ctx.R0 + ctx.R1;
                // ldr r7, [r0, #0]
                ctx.R7 = Loads.Word(ctx.R0, 0xF00EF00E);
                // add r0, r7, #0
                { var _a = ctx.R7; var _b = 0u; ctx.R0 = _a + _b; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < _a; ctx.V = (int)((_a ^ ctx.R0) & (_b ^ ctx.R0)) < 0; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl sub_8071A8C
                ctx.R14 = 0x8062E4F;
                // A nonzero low byte accepts this slot and leaves the search with r5 and r7
                // pointing at it.
                Funcs.sub_8071A8C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062E4E)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsl r0, r0, #24
                ctx.R0 = ctx.R0 << 24;
                // cmp r0, #0
                ctx.Z = ctx.R0 == 0;
                // beq
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_8070318;
                }
            }
            // The chosen index is stored back into the caller's byte at +4 whether or not it
            // changed.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // mov r0, r10
            ctx.R0 = ctx.R10;
            // strb r5, [r0, #4]
            Memory.Write8(ctx.R0 + 4, (byte)ctx.R5);
            // cmp r6, r5
            {
                // Compares the starting index with the final one; equal means the search wrapped
                // back to its start.
                var _a = ctx.R6; var _b = ctx.R5; uint _r = _a - _b; ctx.Z = _r == 0; ctx.C = _a >= _b; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
            }
            // beq
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // No change means no cursor sound, and the common tail still runs.
                goto label_8070404;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r0, #0
            ctx.R0 = 0; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl PlayDungeonCursorSE
            ctx.R14 = 0x8062E63;
            // Called with r0 = 0 only when the selected slot really moved.
            Funcs.PlayDungeonCursorSE(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062E62)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_8070404;
// Id 7 steps backward and otherwise mirrors the id 6 path, including the limit of four attempts
// and the write-back.
label_8070366:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl GetLeaderActionId
            ctx.R14 = 0x8062E71;
            Funcs.GetLeaderActionId(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062E70)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // lsl r0, r0, #16
            ctx.R0 = ctx.R0 << 16;
            // lsr r0, r0, #16
            ctx.R0 = ctx.R0 >> 16;
            // cmp r0, #7
            { var _a = ctx.R0; var _b = 7u; uint _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _a >= _b; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
            // bne
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_80703BA;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r6, r5
            ctx.R6 = ctx.R5;
            // mov r4, #0
            ctx.R4 = 0;
            // b
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_8070378;
label_807036C:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // add r4, r4, #1
            ctx.R4 = ctx.R4 + 1;
label_8070378:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r4, #3
            { var _a = ctx.R4; var _b = 3u; uint _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
            // bgt
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // r5 is decremented and tested as a signed value. Example: 0 becomes 0xFFFFFFFF,
                // which sets N without V, so the greater-or-equal branch fails and r5 wraps to 3.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // sub r5, r5, #1
                ctx.R5 = ctx.R5 - 1;
                // cmp r5, #0
                { var _a = ctx.R5; var _b = 0u; uint _r = _a - _b; ctx.N = (int)_r < 0; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
                // bge
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // mov r5, #3
                    ctx.R5 = 3;
                }
                // Loads the candidate slot's pointer into r7 exactly as the forward search does.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                // ldr r0, =0x203B418
                ctx.R0 = 0x203B418;
                // ldr r0, [r0, #0]
                ctx.R0 = Loads.Word(ctx.R0, 0x4A0A4A0A);
                // lsl r1, r5, #2
                ctx.R1 = ctx.R5 << 2;
                // ldr r2, =0x1357C
                ctx.R2 = 0x1357C;
                // add r0, r0, r2
                ctx.R0 = ctx.R0 + ctx.R2;
                // add r0, r0, r1
                ctx.R0 = ctx.R0 + ctx.R1;
                // ldr r7, [r0, #0]
                ctx.R7 = Loads.Word(ctx.R0, 0xF00EF00E);
                // add r0, r7, #0
                { var _a = ctx.R7; var _b = 0u; ctx.R0 = _a + _b; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < _a; ctx.V = (int)((_a ^ ctx.R0) & (_b ^ ctx.R0)) < 0; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl sub_8071A8C
                ctx.R14 = 0x8062EA1;
                Funcs.sub_8071A8C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062EA0)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsl r0, r0, #24
                ctx.R0 = ctx.R0 << 24;
                // cmp r0, #0
                ctx.Z = ctx.R0 == 0;
                // beq
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_807036C;
                }
            }
            // Stores the final index into the caller's byte at +4, then plays the cursor sound
            // only if it differs from r6.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // mov r0, r10
            ctx.R0 = ctx.R10;
            // strb r5, [r0, #4]
            Memory.Write8(ctx.R0 + 4, (byte)ctx.R5);
            // cmp r6, r5
            {
                var _a = ctx.R6; var _b = ctx.R5; uint _r = _a - _b; ctx.Z = _r == 0; ctx.C = _a >= _b; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
            }
            // beq
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_8070404;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r0, #0
            ctx.R0 = 0; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl PlayDungeonCursorSE
            ctx.R14 = 0x8062EB5;
            Funcs.PlayDungeonCursorSE(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062EB4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_8070404;
// Ids other than 6 and 7 are compared in turn against 29, 30, 51, 31 and 33.
label_80703BA:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl GetLeaderActionId
            ctx.R14 = 0x8062EC5;
            Funcs.GetLeaderActionId(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062EC4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // lsl r0, r0, #16
            ctx.R0 = ctx.R0 << 16;
            // lsr r0, r0, #16
            ctx.R0 = ctx.R0 >> 16;
            // cmp r0, #29
            { var _a = ctx.R0; var _b = 29u; uint _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _a >= _b; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
            // bne
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Id 29 passes the value returned by GetLeaderActionContainer in r0 straight to
                // ActionShowMoveInfo.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl GetLeaderActionContainer
                ctx.R14 = 0x8062ED1;
                Funcs.GetLeaderActionContainer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062ED0)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl ActionShowMoveInfo
                ctx.R14 = 0x8062ED5;
                Funcs.ActionShowMoveInfo(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062ED4)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_8070404;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl GetLeaderActionId
            ctx.R14 = 0x8062EDB;
            Funcs.GetLeaderActionId(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062EDA)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // lsl r0, r0, #16
            ctx.R0 = ctx.R0 << 16;
            // lsr r0, r0, #16
            ctx.R0 = ctx.R0 >> 16;
            // cmp r0, #30
            { var _a = ctx.R0; var _b = 30u; uint _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _a >= _b; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
            // bne
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Id 30 first calls sub_803EAF0 with r0 = r1 = 0. It then passes the container to
                // ActionSetOrUnsetMove with r1 = 1.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // mov r0, #0
                ctx.R0 = 0;
                // mov r1, #0
                ctx.R1 = 0; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl sub_803EAF0
                ctx.R14 = 0x8062EEB;
                Funcs.sub_803EAF0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062EEA)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl GetLeaderActionContainer
                ctx.R14 = 0x8062EEF;
                Funcs.GetLeaderActionContainer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062EEE)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // mov r1, #1
                ctx.R1 = 1; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl ActionSetOrUnsetMove
                ctx.R14 = 0x8062EF5;
                Funcs.ActionSetOrUnsetMove(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062EF4)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_8070404;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl GetLeaderActionId
            ctx.R14 = 0x8062EFB;
            Funcs.GetLeaderActionId(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062EFA)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // lsl r0, r0, #16
            ctx.R0 = ctx.R0 << 16;
            // lsr r0, r0, #16
            ctx.R0 = ctx.R0 >> 16;
            // cmp r0, #51
            { var _a = ctx.R0; var _b = 51u; uint _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _a >= _b; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
            // bne
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Id 51 follows the same sequence as id 30 but calls ActionSetOrUnsetMove with r1
                // = 0.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // mov r0, #0
                ctx.R0 = 0;
                // mov r1, #0
                ctx.R1 = 0; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl sub_803EAF0
                ctx.R14 = 0x8062F0B;
                Funcs.sub_803EAF0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062F0A)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl GetLeaderActionContainer
                ctx.R14 = 0x8062F0F;
                Funcs.GetLeaderActionContainer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062F0E)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // mov r1, #0
                ctx.R1 = 0; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl ActionSetOrUnsetMove
                ctx.R14 = 0x8062F15;
                Funcs.ActionSetOrUnsetMove(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062F14)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_8070404;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl GetLeaderActionId
            ctx.R14 = 0x8062F1B;
            Funcs.GetLeaderActionId(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062F1A)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // lsl r0, r0, #16
            ctx.R0 = ctx.R0 << 16;
            // lsr r0, r0, #16
            ctx.R0 = ctx.R0 >> 16;
            // cmp r0, #31
            { var _a = ctx.R0; var _b = 31u; uint _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _a >= _b; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
            // bne
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_8070392;
            }
            // Id 31 runs sub_803EAF0(0, 0), fetches the container and calls
            // ActionToggleMoveUsableForAi. It then falls into the common tail without a jump.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, #0
            ctx.R0 = 0;
            // mov r1, #0
            ctx.R1 = 0; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl sub_803EAF0
            ctx.R14 = 0x8062F2B;
            Funcs.sub_803EAF0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062F2A)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl GetLeaderActionContainer
            ctx.R14 = 0x8062F2F;
            Funcs.GetLeaderActionContainer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062F2E)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl ActionToggleMoveUsableForAi
            ctx.R14 = 0x8062F33;
            Funcs.ActionToggleMoveUsableForAi(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062F32)) return;
// Common tail for ids 6, 7, 29, 30, 31 and 51: clears the leader action with r0 = 1, then goes to
// the recheck.
label_8070404:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r0, #1
            ctx.R0 = 1; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl SetLeaderActionToNothing
            ctx.R14 = 0x8062F39;
            Funcs.SetLeaderActionToNothing(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062F38)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_80703D6;
// Id 33 runs sub_803EAF0(0, 0) and calls ActionDelinkMoves on the container with r1 = 1, followed
// by its own call to SetLeaderActionToNothing. Any other id reaches the recheck with no call at
// all.
label_8070392:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl GetLeaderActionId
            ctx.R14 = 0x8062F3F;
            Funcs.GetLeaderActionId(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062F3E)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // lsl r0, r0, #16
            ctx.R0 = ctx.R0 << 16;
            // lsr r0, r0, #16
            ctx.R0 = ctx.R0 >> 16;
            // cmp r0, #33
            { var _a = ctx.R0; var _b = 33u; uint _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _a >= _b; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
            // bne
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // mov r0, #0
                ctx.R0 = 0;
                // mov r1, #0
                ctx.R1 = 0; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl sub_803EAF0
                ctx.R14 = 0x8062F4F;
                Funcs.sub_803EAF0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062F4E)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl GetLeaderActionContainer
                ctx.R14 = 0x8062F53;
                Funcs.GetLeaderActionContainer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062F52)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // mov r1, #1
                ctx.R1 = 1; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl ActionDelinkMoves
                ctx.R14 = 0x8062F59;
                Funcs.ActionDelinkMoves(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062F58)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // mov r0, #1
                ctx.R0 = 1; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl SetLeaderActionToNothing
                ctx.R14 = 0x8062F5F;
                Funcs.SetLeaderActionToNothing(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062F5E)) return;
            }
// Only the low 16 bits of the id are tested, because the shift left by 16 discards the rest.
label_80703D6:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl GetLeaderActionId
            ctx.R14 = 0x8062F63;
            Funcs.GetLeaderActionId(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062F62)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // lsl r0, r0, #16
            ctx.R0 = ctx.R0 << 16;
            // cmp r0, #0
            { var _a = ctx.R0; var _b = 0u; uint _r = _a - _b; ctx.Z = _r == 0; ctx.C = _a >= _b; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
            // bne
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // A nonzero id ends the loop and goes to the camera restore.
                goto label_8070412;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // A zero id reopens the menu at label_80702A6, recounting slots for the current r7,
            // which may be a slot chosen by id 6 or 7.
            goto label_80702A6;
// The restore uses the pointer saved in [sp+4] at entry rather than r7, so the camera returns to
// the starting slot even after a switch.
label_8070412:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // ldr r0, [sp, #4]
            ctx.R0 = Loads.Word(ctx.R13 + 4, 0xF007F007);
            // mov r1, #0
            ctx.R1 = 0; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl TryPointCameraToMonster
            ctx.R14 = 0x8062F73;
            Funcs.TryPointCameraToMonster(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062F72)) return;
            // The entry slot pointer is reloaded from [sp+4] because r0 was overwritten by
            // TryPointCameraToMonster, and 4 is added for the camera position argument.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            // ldr r0, [sp, #4]
            ctx.R0 = Loads.Word(ctx.R13 + 4, 0x21002100);
            // add r0, r0, #4
            { var _a = ctx.R0; var _b = 4u; ctx.R0 = _a + _b; ctx.C = ctx.R0 < _a; ctx.V = (int)((_a ^ ctx.R0) & (_b ^ ctx.R0)) < 0; }
            // mov r1, #0
            ctx.R1 = 0;
            // mov r2, #1
            ctx.R2 = 1;
            // mov r3, #1
            ctx.R3 = 1; ctx.N = (int)ctx.R3 < 0; ctx.Z = ctx.R3 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl ChangeDungeonCameraPos
            ctx.R14 = 0x8062F81;
            Funcs.ChangeDungeonCameraPos(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062F80)) return;
// Shared exit for both paths. It first frees the 8 bytes of locals so that the pops line up with
// the two pushes.
label_epilogue:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // add sp, sp, #8
            ctx.R13 = ctx.R13 + 8;
            // pop {r3, r4, r5}
            uint _t_54 = ctx.R13;
            // Undoes the second push: the saved r8, r9 and r10 values come back through r3, r4 and
            // r5, because a Thumb pop can only name low registers.
            uint addr_28 = _t_54;
            ctx.R3 = Memory.Read32(addr_28, 0x46A146A1);
            ctx.R4 = Memory.Read32(addr_28 + 4, 0x46A146A1);
            ctx.R5 = Memory.Read32(addr_28 + 8, 0x46A146A1);
            // The same discount for consecutive transfers as in the prologue, here for three
            // loads.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_28, 3);
            ctx.R13 = _t_54 + 12;
            // mov r8, r3
            ctx.R8 = ctx.R3;
            // mov r9, r4
            ctx.R9 = ctx.R4;
            // mov r10, r5
            ctx.R10 = ctx.R5;
            // pop {r4, r5, r6, r7}
            uint _t_102 = ctx.R13;
            // Restores r4 to r7 from the first frame. The pushed r14 is the last word left in that
            // frame.
            uint addr_29 = _t_102;
            ctx.R4 = Memory.Read32(addr_29, 0x47004700);
            ctx.R5 = Memory.Read32(addr_29 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(addr_29 + 8, 0x47004700);
            ctx.R7 = Memory.Read32(addr_29 + 12, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_29, 4);
            ctx.R13 = _t_102 + 16;
            // pop {r0}
            uint _t_134 = ctx.R13;
            uint addr_30 = _t_134;
            // The saved return address is popped into r0, so r0 holds that address rather than any
            // result when the method finishes.
            ctx.R0 = Memory.Read32(addr_30, 0xB5F0B5F0);
            ctx.R13 = _t_134 + 4;
            // bx r0
            uint _t_136 = ctx.R0;
            // Charges the branch cost, which depends on the target and on whether bit 0 selects
            // Thumb state.
            Scheduler.Cycles += CPUTiming.JumpCycles(_t_136, (_t_136 & 1) != 0);
            {
                // A target equal to the address captured at entry is a normal return, and nothing
                // more is done.
                if ((_t_136 & ~1u) != lr) {
                    // Any other target within 0x202 bytes of FUNC_START would land inside this
                    // method, so it raises Recomp.JumpError; targets outside that range are passed
                    // to Recomp.IndirectJump.
                    if ((_t_136 & ~1u) - FUNC_START < 0x202) throw Recomp.JumpError("ShowMovesFromTeamMenu", 0x8062F8E, _t_136);
                    Recomp.IndirectJump(ctx, _t_136);
                }
            }
        }
    }
}
