/*
 * Four Thumb routines run on a shared RecompContext: each one stacks registers at ctx.R13, adds
 * estimated cycles to Scheduler.Cycles and calls Recomp.HandleEvents once the total reaches
 * Scheduler.NextEvent, then works on registers and flags held in ctx and on memory reached through
 * Memory and Loads. sub_803E668 bumps a word, makes a fixed chain of calls and then decrements
 * that word again. DungeonWaitFrames_Async repeats DungeonRunFrameActions a given number of times,
 * and sub_803E724 repeats it while a polled halfword has bits set. sub_803E748 runs a 44-pass loop
 * that steps a value passed to sub_803E874. Every call sets ctx.R14 first and checks
 * Recomp.IsUnwinding afterwards, and each normal exit pops the saved return address and compares
 * it with the one seen on entry.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {

    public static partial class Funcs {
        public static partial class Original {

            /// <summary>
            /// Increments the word at 0x202EDD4 and loads into r0 the byte at offset 0xA of the
            /// structure whose address is stored at 0x203B46C. It then makes 19 calls in fixed
            /// order, setting r0 and r1 only where the Thumb code does. Along the way it increments
            /// the word at 0x202EDCC, passes the word at 0x203B47C to IncrementPlayTime, and clears
            /// a byte reached through the pointer at 0x203B418. At the end it reads the word at
            /// 0x202EDD4 again and decrements it.
            /// </summary>
            public static void sub_803E668(RecompContext ctx) {
                // This is the caller's return address with bit 0, the Thumb state bit, cleared.
                // The final bx compares the popped address with it to choose between a plain C#
                // return and an indirect jump. Example: R14 = 0x0803E67D gives _ret = 0x0803E67C.
                uint _ret = ctx.R14 & ~1u;
                
                // Charges the cycles for the entry instructions, then runs Recomp.HandleEvents as
                // soon as the running count has reached Scheduler.NextEvent, before any memory is
                // touched.
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 4, 3, 5, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint _spAddr = ctx.R13;
                
                // push {r4, lr}: r4 goes to SP-8 and r14 to SP-4, the order in which the two pops
                // at the end read them back. R13 itself is lowered only after both writes.
                _spAddr = _spAddr - 8;
                
                Memory.Write32(_spAddr, ctx.R4);
                Memory.Write32(_spAddr + 4, ctx.R14);

                // Takes back a cycle amount that CPUTiming.SequentialSaving computes from the
                // stack address and the two-word count of this block store.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_spAddr, 2);
                ctx.R13 = ctx.R13 - 8;
// 0x0803E66A: ldr r4, =0x0202edd4
                ctx.R4 = 0x202EDD4;
// 0x0803E66C: ldr r0, [r4]
                ctx.R0 = Loads.Word(ctx.R4, 0x60206020);
// 0x0803E66E: adds r0, #0x1
                {
                    // Flag rules for adds. N is bit 31 of the sum and Z is set when the sum is
                    // zero. C is set when the unsigned add wrapped: 0xFFFFFFFF + 1 gives 0, so _d
                    // < _x and both C and Z are set. V is set when both inputs share a sign that
                    // the sum lacks: 0x7FFFFFFF + 1 gives 0x80000000, so V is set.
                    uint _x = ctx.R0;
                    uint _y = 1;
                    uint _d = _x + _y;
                    ctx.N = (int)_d < 0;
                    ctx.Z = _d == 0;
                    ctx.C = _d < _x;
                    ctx.V = (int)((_x ^ _d) & (_y ^ _d)) < 0;
                    ctx.R0 = _d;
                }
// 0x0803E670: str r0, [r4]
                Memory.Write32(ctx.R4, ctx.R0);
// 0x0803E672: ldr r0, =0x0203b46c
                ctx.R0 = 0x203B46C;
// 0x0803E674: ldr r0, [r0]
                ctx.R0 = Loads.Word(ctx.R0, 0xF7C7FF97);
// 0x0803E676: ldrb r0, [r0, #0xa]
                ctx.R0 = Memory.Read8(ctx.R0 + 0x0000000A, 0xF894F894);
// 0x0803E678: bl nullsub_8
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address for the call is the next instruction, 0x803E67C, with bit 0
                // set to mark Thumb state, so a callee that returns by popping this value lands
                // back here. The same pattern comes before every call below.
                ctx.R14 = 0x0803E67D /* in sub_803E668 */;
                Funcs.nullsub_8(ctx);
                // After the call, if Recomp.IsUnwinding is set and TryResumeAt refuses the address
                // of the next instruction, this method returns at once. It skips its epilogue and
                // leaves r4 and the stack as they are. Otherwise execution goes on to the next
                // instruction. Each later call is followed by the same check with its own resume
                // address.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803E67C /* sub_803E668 + 20 */)) return;
// 0x0803E67C: bl sub_8005180
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803E681 /* in sub_803E668 */;
                Funcs.sub_8005180(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803E680 /* sub_803E668 + 24 */)) return;
// 0x0803E680: bl nullsub_12
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803E685 /* in sub_803E668 */;
                Funcs.nullsub_12(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803E684 /* sub_803E668 + 28 */)) return;
// 0x0803E684: movs r0, #0
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // r0 = 0 and r1 = 0 are the two arguments for CopyWindowBgBuffer. The movs into r0
                // needs no flag update because the movs into r1 just after writes N and Z with the
                // same values for zero.
                ctx.R0 = 0x0;
// 0x0803E686: movs r1, #0
                {
                    uint _d = 0x0;
                    ctx.N = (int)_d < 0;
                    ctx.Z = _d == 0;
                    ctx.R1 = _d;
                }
// 0x0803E688: bl CopyWindowBgBuffer
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803E68D /* in sub_803E668 */;
                Funcs.CopyWindowBgBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803E68C /* sub_803E668 + 36 */)) return;
// 0x0803E68C: bl ToggleWindowBgBuffer
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803E691 /* in sub_803E668 */;
                Funcs.ToggleWindowBgBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803E690 /* sub_803E668 + 40 */)) return;
// 0x0803E690: ldr r1, =0x0202edcc
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 3, 3, 3, 1);
                // Second counter: the word at 0x202EDCC is read, incremented and stored back.
                // Unlike the word at 0x202EDD4, it is not decremented before this routine returns.
                ctx.R1 = 0x202EDCC;
// 0x0803E692: ldr r0, [r1]
                ctx.R0 = Loads.Word(ctx.R1, 0x60086008);
// 0x0803E694: adds r0, #1
                {
                    uint _x = ctx.R0;
                    uint _y = 1;
                    uint _d = _x + _y;
                    ctx.N = (int)_d < 0;
                    ctx.Z = _d == 0;
                    ctx.C = _d < _x;
                    ctx.V = (int)((_x ^ _d) & (_y ^ _d)) < 0;
                    ctx.R0 = _d;
                }
// 0x0803E696: str r0, [r1]
                Memory.Write32(ctx.R1, ctx.R0);
// 0x0803E698: ldr r0, =0x0203b47c
                ctx.R0 = 0x203B47C;
// 0x0803E69A: ldr r0, [r0]
                ctx.R0 = Loads.Word(ctx.R0, 0xFC8AFC8A);
// 0x0803E69C: bl IncrementPlayTime
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // r0 carries the word just loaded from 0x203B47C as the argument for
                // IncrementPlayTime.
                ctx.R14 = 0x0803E6A1 /* in sub_803E668 */;
                Funcs.IncrementPlayTime(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803E6A0 /* sub_803E668 + 56 */)) return;
// 0x0803E6A0: bl WaitForNextFrameAndAdvanceRNG
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803E6A5 /* in sub_803E668 */;
                Funcs.WaitForNextFrameAndAdvanceRNG(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803E6A4 /* sub_803E668 + 60 */)) return;
// 0x0803E6A4: bl LoadBufferedInputs
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803E6A9 /* in sub_803E668 */;
                Funcs.LoadBufferedInputs(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803E6A8 /* sub_803E668 + 64 */)) return;
// 0x0803E6A8: bl CopySpritesToOam
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803E6AD /* in sub_803E668 */;
                Funcs.CopySpritesToOam(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803E6AC /* sub_803E668 + 68 */)) return;
// 0x0803E6AC: bl nullsub_13
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803E6B1 /* in sub_803E668 */;
                Funcs.nullsub_13(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803E6B0 /* sub_803E668 + 72 */)) return;
// 0x0803E6B0: bl sub_8005304
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803E6B5 /* in sub_803E668 */;
                Funcs.sub_8005304(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803E6B4 /* sub_803E668 + 76 */)) return;
// 0x0803E6B4: bl nullsub_14
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803E6B9 /* in sub_803E668 */;
                Funcs.nullsub_14(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803E6B8 /* sub_803E668 + 80 */)) return;
// 0x0803E6B8: bl TransferBGPaletteBuffer
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803E6BD /* in sub_803E668 */;
                Funcs.TransferBGPaletteBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803E6BC /* sub_803E668 + 84 */)) return;
// 0x0803E6BC: bl DoScheduledMemCopies
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803E6C1 /* in sub_803E668 */;
                Funcs.DoScheduledMemCopies(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803E6C0 /* sub_803E668 + 88 */)) return;
// 0x0803E6C0: bl xxx_call_update_bg_vram
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803E6C5 /* in sub_803E668 */;
                Funcs.xxx_call_update_bg_vram(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803E6C4 /* sub_803E668 + 92 */)) return;
// 0x0803E6C4: bl xxx_call_update_bg_sound_input
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803E6C9 /* in sub_803E668 */;
                Funcs.xxx_call_update_bg_sound_input(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803E6C8 /* sub_803E668 + 96 */)) return;
// 0x0803E6C8: ldr r0, =0x0203b418
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 3, 2, 1);
                // Clears one byte at offset 0x18213 from the pointer stored at 0x203B418: the
                // pointer is loaded, 0x18213 is added, and a zero byte is written there. Example:
                // a stored pointer of 0x02000000 makes the target 0x02018213.
                ctx.R0 = 0x203B418;
// 0x0803E6CA: ldr r0, [r0]
                ctx.R0 = Loads.Word(ctx.R0, 0x18401840);
// 0x0803E6CC: ldr r1, =0x00018213
                ctx.R1 = 0x18213;
// 0x0803E6CE: adds r0, r0, r1
                {
                    // Only C and V are written for this adds, because the movs r1, #0 that follows
                    // sets N and Z before anything tests them.
                    uint _x = ctx.R0;
                    uint _y = ctx.R1;
                    uint _d = _x + _y;
                    ctx.C = _d < _x;
                    ctx.V = (int)((_x ^ _d) & (_y ^ _d)) < 0;
                    ctx.R0 = _d;
                }
// 0x0803E6D0: movs r1, #0
                {
                    uint _d = 0x0;
                    ctx.N = (int)_d < 0;
                    ctx.Z = _d == 0;
                    ctx.R1 = _d;
                }
// 0x0803E6D2: strb r1, [r0]
                Memory.Write8(ctx.R0, (byte)(ctx.R1));
// 0x0803E6D4: bl UpdateSoundEffectCounters
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803E6D9 /* in sub_803E668 */;
                Funcs.UpdateSoundEffectCounters(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803E6D8 /* sub_803E668 + 112 */)) return;
// 0x0803E6D8: movs r0, #0
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // r0 = 0 is the argument for ResetSprites. The same zero is loaded again
                    // before nullsub_10, because r0 is caller-saved and the call may change it.
                    uint _d = 0x0;
                    ctx.N = (int)_d < 0;
                    ctx.Z = _d == 0;
                    ctx.R0 = _d;
                }
// 0x0803E6DA: bl ResetSprites
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803E6DF /* in sub_803E668 */;
                Funcs.ResetSprites(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803E6DE /* sub_803E668 + 118 */)) return;
// 0x0803E6DE: movs r0, #0
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _d = 0x0;
                    ctx.N = (int)_d < 0;
                    ctx.Z = _d == 0;
                    ctx.R0 = _d;
                }
// 0x0803E6E0: bl nullsub_10
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803E6E5 /* in sub_803E668 */;
                Funcs.nullsub_10(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803E6E4 /* sub_803E668 + 124 */)) return;
// 0x0803E6E4: ldr r0, [r4]
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 1, 2, 2, 1);
                // r4 still holds 0x202EDD4 because r4 is callee-saved under the ARM procedure call
                // standard. This reads the counter incremented at entry and subtracts one, so if
                // no call in between changed that word, it ends at its entry value.
                ctx.R0 = Loads.Word(ctx.R4, 0x60206020);
// 0x0803E6E6: subs r0, #0x1
                {
                    // For subtraction, C means no borrow: 5 - 1 sets C, while 0 - 1 gives
                    // 0xFFFFFFFF and clears C.
                    uint _x = ctx.R0;
                    uint _y = 1;
                    uint _d = _x - _y;
                    ctx.N = (int)_d < 0;
                    ctx.Z = _d == 0;
                    ctx.C = _x >= _y;
                    ctx.V = (int)((_x ^ _y) & (_x ^ _d)) < 0;
                    ctx.R0 = _d;
                }
// 0x0803E6E8: str r0, [r4]
                Memory.Write32(ctx.R4, ctx.R0);
// 0x0803E6EA: pop {r4}
                ctx.R4 = Memory.Read32(ctx.R13, 0x47004700);
                // pop {r4} restores the caller's r4 from the lower stacked word.
                ctx.R13 = ctx.R13 + 4;
// 0x0803E6EC: pop {r0}
                ctx.R0 = Memory.Read32(ctx.R13, 0xEDD4EDD4);
                // pop {r0} loads the stacked r14 into r0, which bx then uses as its target. As a
                // result, r0 keeps no value from the calls above.
                ctx.R13 = ctx.R13 + 4;
// 0x0803E6EE: bx r0
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
                // A plain C# return is used when the popped target matches the entry return
                // address. Otherwise, a target inside this routine's own code range throws
                // Recomp.JumpError, and any other target goes to Recomp.IndirectJump.
                if ((ctx.R0 & ~1u) != _ret) {
                    // One unsigned compare covers both bounds, because addresses below 0x803E66A
                    // wrap to huge values. Example: 0x803E700 - 0x803E66A = 0x96 = 150 < 158, so
                    // it throws; 0x803E708 gives 158 and goes to IndirectJump.
                    if ((ctx.R0 & ~1u) - 0x803E66Au < 158u) {
                        throw Recomp.JumpError(nameof(sub_803E668), 0x803E6EE, ctx.R0);
                    }
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }

            /// <summary>
            /// Calls DungeonRunFrameActions r0 times, passing r1 as its r0 argument on every call.
            /// r4 holds the remaining count and r5 the argument; both are callee-saved, so they
            /// survive each call, and both are stacked with lr on entry and restored on exit. A
            /// count of 0 skips the loop entirely. A count of 3 gives three calls, with r4 going 3,
            /// 2, 1, 0.
            /// </summary>
            public static void DungeonWaitFrames_Async(RecompContext ctx) {
                uint _ret = ctx.R14 & ~1u;
                
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint _spAddr = ctx.R13;
                
                // push {r4, r5, lr}: three words at SP-12, SP-8 and SP-4, with r14 in the highest,
                // matching the two-register pop and the separate pop into r0 at the end.
                _spAddr = _spAddr - 12;
                
                Memory.Write32(_spAddr, ctx.R4);
                Memory.Write32(_spAddr + 4, ctx.R5);
                Memory.Write32(_spAddr + 8, ctx.R14);

                Scheduler.Cycles -= CPUTiming.SequentialSaving(_spAddr, 3);
                ctx.R13 = ctx.R13 - 12;
// 0x0803E70A: mov r4, r0
                ctx.R4 = ctx.R0;
// 0x0803E70C: mov r5, r1
                ctx.R5 = ctx.R1;
// 0x0803E70E: cmp r4, #0x0
                {
                    // The beq below needs only Z from cmp r4, #0. When zero is subtracted, C
                    // always comes out set and V always clear.
                    uint _x = ctx.R4;
                    uint _y = 0;
                    uint _d = _x - _y;
                    ctx.N = (int)_d < 0;
                    ctx.Z = _d == 0;
                    ctx.C = _x >= _y;
                    ctx.V = (int)((_x ^ _y) & (_x ^ _d)) < 0;
                }
// 0x0803E710: beq .L0803E71E
                if (ctx.Z) {
                    // Zero count: only the fetch for the taken branch is charged, and control goes
                    // straight to the epilogue.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // The loop body runs before its test, which is why the zero case is handled by
                    // the beq above.
                    while (true) {
// .L0803E712:
// 0x0803E712: adds r0, r5, #0
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Checking for events at the loop head lets due events run on every pass,
                        // not just once on entry.
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        {
                            // r0 is rebuilt from r5 on every pass because DungeonRunFrameActions
                            // may overwrite the caller-saved r0.
                            uint _x = ctx.R5;
                            uint _y = 0;
                            uint _d = _x + _y;
                            ctx.N = (int)_d < 0;
                            ctx.Z = _d == 0;
                            ctx.C = _d < _x;
                            ctx.V = (int)((_x ^ _d) & (_y ^ _d)) < 0;
                            ctx.R0 = _d;
                        }
// 0x0803E714: bl DungeonRunFrameActions
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0803E719 /* in DungeonWaitFrames_Async */;
                        Funcs.DungeonRunFrameActions(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803E718 /* DungeonWaitFrames_Async + 16 */)) return;
// 0x0803E718: subs r4, #0x1
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // subs r4, #1 is written without flags because the cmp r4, #0 just after
                        // it overwrites every flag.
                        ctx.R4 = ctx.R4 - 1;
// 0x0803E71A: cmp r4, #0x0
                        {
                            uint _x = ctx.R4;
                            uint _y = 0;
                            uint _d = _x - _y;
                            ctx.N = (int)_d < 0;
                            ctx.Z = _d == 0;
                            ctx.C = _x >= _y;
                            ctx.V = (int)((_x ^ _y) & (_x ^ _d)) < 0;
                        }
// 0x0803E71C: bne .L0803E712
                        if (ctx.Z) {
                            // The loop ends when r4 reaches zero. Otherwise the fetch for the
                            // taken bne is charged and the next pass begins.
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
// .L0803E71E:
// 0x0803E71E: pop {r4, r5}
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // pop {r4, r5} reads the two lower stacked words. The third, the saved r14, is
                // popped into r0 next.
                _spAddr = ctx.R13;
                ctx.R4 = Memory.Read32(_spAddr, 0x47004700);
                ctx.R5 = Memory.Read32(_spAddr + 4, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_spAddr, 2);
                ctx.R13 = ctx.R13 + 8;
                
// 0x0803E720: pop {r0}
                ctx.R0 = Memory.Read32(ctx.R13, 0xB570B570);
                ctx.R13 = ctx.R13 + 4;
// 0x0803E722: bx r0
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
                if ((ctx.R0 & ~1u) != _ret) {
                    // Same return check as above, using this routine's range of 26 bytes from
                    // 0x803E70A.
                    if ((ctx.R0 & ~1u) - 0x803E70Au < 26u) {
                        throw Recomp.JumpError(nameof(DungeonWaitFrames_Async), 0x803E722, ctx.R0);
                    }
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }

            /// <summary>
            /// Calls DungeonRunFrameActions with the entry r0, kept in r4, at least once, and keeps
            /// calling it while any of bits 4 to 7 of the halfword at 0x20255F0 are set. r5 holds
            /// that address and r6 the mask 0xF0; both are callee-saved, so they stay valid across
            /// calls. Example: a halfword of 0x0013 masks to 0x10 and gives another pass, while
            /// 0x000F masks to 0 and ends the loop.
            /// </summary>
            public static void sub_803E724(RecompContext ctx) {
                uint _ret = ctx.R14 & ~1u;
                
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint _spAddr = ctx.R13;
                
                _spAddr = _spAddr - 16;
                
                Memory.Write32(_spAddr, ctx.R4);
                Memory.Write32(_spAddr + 4, ctx.R5);
                Memory.Write32(_spAddr + 8, ctx.R6);
                Memory.Write32(_spAddr + 12, ctx.R14);

                Scheduler.Cycles -= CPUTiming.SequentialSaving(_spAddr, 4);
                // push {r4, r5, r6, lr}: four words from SP-16 up to SP-4, with r14 in the
                // highest.
                ctx.R13 = ctx.R13 - 16;
// 0x0803E726: mov r4, r0
                ctx.R4 = ctx.R0;
// 0x0803E728: ldr r5, =0x020255f0
                ctx.R5 = 0x20255F0;
// 0x0803E72A: movs r6, #0xf0
                ctx.R6 = 0xF0;
                // The halfword is read after each call rather than before, so the loop body always
                // runs at least once.
                while (true) {
// .L0803E72C:
// 0x0803E72C: adds r0, r4, #0
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    {
                        uint _x = ctx.R4;
                        uint _y = 0;
                        uint _d = _x + _y;
                        ctx.N = (int)_d < 0;
                        ctx.Z = _d == 0;
                        ctx.C = _d < _x;
                        ctx.V = (int)((_x ^ _d) & (_y ^ _d)) < 0;
                        ctx.R0 = _d;
                    }
// 0x0803E72E: bl DungeonRunFrameActions
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0803E733 /* in sub_803E724 */;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803E732 /* sub_803E724 + 14 */)) return;
// 0x0803E732: ldrh r1, [r5]
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // The masking step that follows keeps only the bits that r6 = 0xF0 selects
                    // from this halfword.
                    ctx.R1 = Loads.Halfword(ctx.R5, 0x40084008);
// 0x0803E734: mov r0, r6
                    ctx.R0 = ctx.R6;
// 0x0803E736: ands r0, r1
                    ctx.R0 = ctx.R0 & ctx.R1;
// 0x0803E738: cmp r0, #0
                    {
                        // cmp r0, #0 supplies the flags for bne, because the ands above is written
                        // without a flag update.
                        uint _x = ctx.R0;
                        uint _y = 0;
                        uint _d = _x - _y;
                        ctx.N = (int)_d < 0;
                        ctx.Z = _d == 0;
                        ctx.C = _x >= _y;
                        ctx.V = (int)((_x ^ _y) & (_x ^ _d)) < 0;
                    }
// 0x0803E73A: bne .L0803E72C
                    if (ctx.Z) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
// 0x0803E73C: pop {r4, r5, r6}
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                _spAddr = ctx.R13;
                ctx.R4 = Memory.Read32(_spAddr, 0x47004700);
                ctx.R5 = Memory.Read32(_spAddr + 4, 0x47004700);
                ctx.R6 = Memory.Read32(_spAddr + 8, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_spAddr, 3);
                ctx.R13 = ctx.R13 + 12;
                
// 0x0803E73E: pop {r0}
                ctx.R0 = Memory.Read32(ctx.R13, 0x0);
                ctx.R13 = ctx.R13 + 4;
// 0x0803E740: bx r0
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
                if ((ctx.R0 & ~1u) != _ret) {
                    // Same return check, using this routine's range of 34 bytes from 0x803E726.
                    if ((ctx.R0 & ~1u) - 0x803E726u < 34u) {
                        throw Recomp.JumpError(nameof(sub_803E724), 0x803E740, ctx.R0);
                    }
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }

            /// <summary>
            /// Runs 44 passes with r4 counting from 0 to 43, each pass ending with sub_803E874(1,
            /// r5) and DungeonRunFrameActions(5). Before the loop it writes byte 1 to 0x203B40D and
            /// word 0 to 0x202EDC8, then calls sub_803E874(1, 0x1F). After the loop it writes byte
            /// 0 and word 0x1F to those same addresses. r5 starts at 31 and drops by 2 in passes 0
            /// to 31, so the second argument runs 29, 27, ... 1 and then 0; in passes 32 to 43 it
            /// stays 0.
            /// </summary>
            public static void sub_803E748(RecompContext ctx) {
                uint _ret = ctx.R14 & ~1u;
                
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 5, 4, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint _spAddr = ctx.R13;
                
                _spAddr = _spAddr - 12;
                
                Memory.Write32(_spAddr, ctx.R4);
                Memory.Write32(_spAddr + 4, ctx.R5);
                Memory.Write32(_spAddr + 8, ctx.R14);

                Scheduler.Cycles -= CPUTiming.SequentialSaving(_spAddr, 3);
                ctx.R13 = ctx.R13 - 12;
// 0x0803E74A: movs r5, #0x1f
                ctx.R5 = 0x1F;
// 0x0803E74C: ldr r1, =0x0203b40d
                ctx.R1 = 0x203B40D;
// 0x0803E74E: movs r0, #0x1
                ctx.R0 = 0x1;
// 0x0803E750: strb r0, [r1]
                Memory.Write8(ctx.R1, (byte)(ctx.R0));
// 0x0803E752: ldr r1, =0x0202edc8
                ctx.R1 = 0x202EDC8;
// 0x0803E754: movs r0, #0
                ctx.R0 = 0x0;
// 0x0803E756: str r0, [r1]
                Memory.Write32(ctx.R1, ctx.R0);
// 0x0803E758: movs r0, #0x1
                ctx.R0 = 0x1;
// 0x0803E75A: movs r1, #0x1f
                {
                    // r0 = 1 and r1 = 0x1F are the arguments for the first sub_803E874 call; 0x1F
                    // equals the starting value of r5.
                    uint _d = 0x1F;
                    ctx.N = (int)_d < 0;
                    ctx.Z = _d == 0;
                    ctx.R1 = _d;
                }
// 0x0803E75C: bl sub_803E874
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803E761 /* in sub_803E748 */;
                Funcs.sub_803E874(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803E760 /* sub_803E748 + 24 */)) return;
// 0x0803E760: movs r4, #0x0
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // r4 is the pass index, and r5, starting at 31, carries the value passed to
                // sub_803E874.
                ctx.R4 = 0x0;
                while (true) {
// .L0803E762:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
// 0x0803E762: cmp r4, #0x1f
                    {
                        // This is a signed compare for bgt, so only Z, N and V are computed. For
                        // r4 = 31 the result is 0 and Z is set, so the r5 block still runs; from
                        // r4 = 32 on, the block is skipped.
                        uint _x = ctx.R4;
                        uint _y = 0x1F;
                        uint _d = _x - _y;
                        ctx.N = (int)_d < 0;
                        ctx.Z = _d == 0;
                        ctx.V = (int)((_x ^ _y) & (_x ^ _d)) < 0;
                    }
// 0x0803E764: bgt .L0803E780
                    if (!ctx.Z && ctx.N == ctx.V) {
                        // r4 above 31: r5 stays as it is, 0 by then, and only the fetch for the
                        // taken branch is charged.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
// 0x0803E766: subs r5, #0x2
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // When r5 is already 0, r5 -= 2 wraps to 0xFFFFFFFE. The signed test below
                        // reads that as -2 and clamps it.
                        ctx.R5 = ctx.R5 - 2;
// 0x0803E768: cmp r5, #0x0
                        {
                            uint _x = ctx.R5;
                            uint _y = 0;
                            uint _d = _x - _y;
                            ctx.N = (int)_d < 0;
                            ctx.Z = _d == 0;
                            ctx.C = _x >= _y;
                            ctx.V = (int)((_x ^ _y) & (_x ^ _d)) < 0;
                        }
// 0x0803E76A: bgt .L0803E780
                        if (!ctx.Z && ctx.N == ctx.V) {
                            // r5 is still positive, so nothing more happens in this block.
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
// 0x0803E76C: movs r5, #0x0
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            // r5 has reached zero or below. It is clamped to 0, sub_803EAF0 is
                            // called with r0 = 1 and r1 = 0, and a zero byte is written at offset
                            // 0x18217 from the pointer stored at 0x203B418. With r5 starting at
                            // 31, this path first runs at r4 = 15, where 31 - 32 gives -1, and
                            // then on every pass up to r4 = 31: 17 times in all.
                            ctx.R5 = 0x0;
// 0x0803E76E: movs r0, #0x1
                            ctx.R0 = 0x1;
// 0x0803E770: movs r1, #0x0
                            {
                                uint _d = 0x0;
                                ctx.N = (int)_d < 0;
                                ctx.Z = _d == 0;
                                ctx.R1 = _d;
                            }
// 0x0803E772: bl sub_803EAF0
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0803E777 /* in sub_803E748 */;
                            Funcs.sub_803EAF0(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803E776 /* sub_803E748 + 46 */)) return;
// 0x0803E776: ldr r0, =0x0203b418
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 3, 1, 2, 1);
                            ctx.R0 = 0x203B418;
// 0x0803E778: ldr r0, [r0]
                            ctx.R0 = Loads.Word(ctx.R0, 0x18401840);
// 0x0803E77A: ldr r1, =0x00018217
                            ctx.R1 = 0x18217;
// 0x0803E77C: adds r0, r0, r1
                            {
                                // This is a plain add with no flags; the cmp r4, #0xb after this
                                // block sets the flags that ble reads.
                                ctx.R0 = ctx.R0 + ctx.R1;
                            }
// 0x0803E77E: strb r5, [r0]
                            Memory.Write8(ctx.R0, (byte)(ctx.R5));
                        }
                    }
// .L0803E780:
// 0x0803E780: cmp r4, #0xb
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // In passes 12 to 43, the word at 0x202EDC8 is raised by one while it is
                        // at most 30, compared as signed.
                        uint _x = ctx.R4;
                        uint _y = 0xB;
                        uint _d = _x - _y;
                        ctx.N = (int)_d < 0;
                        ctx.Z = _d == 0;
                        ctx.V = (int)((_x ^ _y) & (_x ^ _d)) < 0;
                    }
// 0x0803E782: ble .L0803E790
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
// 0x0803E784: ldr r1, =0x0202edc8
                        ctx.R1 = 0x202EDC8;
// 0x0803E786: ldr r0, [r1]
                        ctx.R0 = Loads.Word(ctx.R1, 0xDC01DC01);
// 0x0803E788: cmp r0, #0x1e
                        {
                            // Starting from 0, passes 12 to 42 raise the word to 31, and at pass
                            // 43 the test 31 > 30 skips the increment. This holds only if no
                            // called function writes that word; the 0x1F stored after the loop
                            // gives the same end value either way.
                            uint _x = ctx.R0;
                            uint _y = 0x1E;
                            uint _d = _x - _y;
                            ctx.N = (int)_d < 0;
                            ctx.Z = _d == 0;
                            ctx.V = (int)((_x ^ _y) & (_x ^ _d)) < 0;
                        }
// 0x0803E78A: bgt .L0803E790
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// 0x0803E78C: adds r0, #0x1
                            ctx.R0 = ctx.R0 + 1;
// 0x0803E78E: str r0, [r1]
                            Memory.Write32(ctx.R1, ctx.R0);
                        }
                    }
// .L0803E790:
// 0x0803E790: movs r0, #0x1
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Every pass calls sub_803E874(1, r5); adds r1, r5, #0 copies r5 and sets the
                    // flags from it.
                    ctx.R0 = 0x1;
// 0x0803E792: adds r1, r5, #0
                    {
                        uint _x = ctx.R5;
                        uint _y = 0;
                        uint _d = _x + _y;
                        ctx.N = (int)_d < 0;
                        ctx.Z = _d == 0;
                        ctx.C = _d < _x;
                        ctx.V = (int)((_x ^ _d) & (_y ^ _d)) < 0;
                        ctx.R1 = _d;
                    }
// 0x0803E794: bl sub_803E874
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0803E799 /* in sub_803E748 */;
                    Funcs.sub_803E874(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803E798 /* sub_803E748 + 80 */)) return;
// 0x0803E798: movs r0, #0x5
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _d = 0x5;
                        ctx.N = (int)_d < 0;
                        ctx.Z = _d == 0;
                        ctx.R0 = _d;
                    }
// 0x0803E79A: bl DungeonRunFrameActions
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0803E79F /* in sub_803E748 */;
                    // r0 = 5 is loaded just before this call as its argument.
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803E79E /* sub_803E748 + 86 */)) return;
// 0x0803E79E: adds r4, #0x1
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // r4 is incremented and then compared, signed, with 0x2B. The loop breaks once
                    // r4 is 44, after passes 0 to 43.
                    ctx.R4 = ctx.R4 + 1;
// 0x0803E7A0: cmp r4, #0x2b
                    {
                        uint _x = ctx.R4;
                        uint _y = 0x2B;
                        uint _d = _x - _y;
                        ctx.N = (int)_d < 0;
                        ctx.Z = _d == 0;
                        ctx.C = _x >= _y;
                        ctx.V = (int)((_x ^ _y) & (_x ^ _d)) < 0;
                    }
// 0x0803E7A2: ble .L0803E762
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
// 0x0803E7A4: ldr r1, =0x0203b40d
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 4, 3, 3, 1);
                // Undoes the setup done on entry: byte 0 goes to 0x203B40D and word 0x1F to
                // 0x202EDC8.
                ctx.R1 = 0x203B40D;
// 0x0803E7A6: movs r0, #0
                ctx.R0 = 0x0;
// 0x0803E7A8: strb r0, [r1]
                Memory.Write8(ctx.R1, (byte)(ctx.R0));
// 0x0803E7AA: ldr r1, =0x0202edc8
                ctx.R1 = 0x202EDC8;
// 0x0803E7AC: movs r0, #0x1f
                {
                    uint _d = 0x1F;
                    ctx.N = (int)_d < 0;
                    ctx.Z = _d == 0;
                    ctx.R0 = _d;
                }
// 0x0803E7AE: str r0, [r1]
                Memory.Write32(ctx.R1, ctx.R0);
// 0x0803E7B0: pop {r4, r5}
                _spAddr = ctx.R13;
                // Restores the caller's r4 and r5; the stacked r14 is then popped into r0 for the
                // bx return.
                ctx.R4 = Memory.Read32(_spAddr, 0x47004700);
                ctx.R5 = Memory.Read32(_spAddr + 4, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_spAddr, 2);
                ctx.R13 = ctx.R13 + 8;
                
// 0x0803E7B2: pop {r0}
                ctx.R0 = Memory.Read32(ctx.R13, 0x0);
                ctx.R13 = ctx.R13 + 4;
// 0x0803E7B4: bx r0
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
                if ((ctx.R0 & ~1u) != _ret) {
                    // Same return check, using this routine's range of 126 bytes from 0x803E74A.
                    if ((ctx.R0 & ~1u) - 0x803E74Au < 126u) {
                        throw Recomp.JumpError(nameof(sub_803E748), 0x803E7B4, ctx.R0);
                    }
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }

        }
    }
}
