/*
 * Raises two signed 16-bit counters in the block that the word at offset 0x70 of the entity in R1
 * points to, then updates status flags, posts log messages and may pass the change on to
 * sub_803ED30. The context ctx holds arguments in R0–R3, with a fifth on the stack at R13. The
 * code saves R4–R10 and the return address there, keeps the entity in R5, the block in R4 and the
 * first argument in R9, and restores them all before leaving. Both counters grow by R3 when R2 is
 * zero, or when the counters already match and R3 is positive. Otherwise only the counter at +0xe
 * grows, by R2, and it is capped by the one at +0x10. The two differences are stored at fixed
 * addresses and decide which messages are shown. Each call sets R14 first and checks
 * Recomp.IsUnwinding afterwards, and Scheduler.Cycles is charged for every step.
 */
using AGBModern;
using LibRecomp;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

/// <summary>
/// Container class for the recompiled functions.
/// </summary>
public static partial class Funcs
{
    // ----<ORIGINAL STARTS HERE>----
    public static partial class Original
    {
        /// <summary>
        /// Takes R0 (kept in R9 and passed on to the message calls), R1 (the entity), R2 (the
        /// amount added to +0xe alone), R3 (the amount added to both counters) and a fifth word on
        /// the stack whose low byte allows messages when nothing changed.
        /// </summary>
        public static void HealTargetHP(RecompContext ctx)
        {
            // The caller's return address with bit 0 masked off. At exit, the popped address is
            // compared with it to tell a plain return from a jump elsewhere.
            uint origR14 = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 3, 4, 0, 1);
            // Pending scheduler events are handled before any register or memory is touched, so
            // events see the state from before the call.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint _sp = ctx.R13;

            // Pushes R4–R7 and R14 as five words below R13, lowest register at the lowest address.
            // R13 is lowered only after the stores, as the stack pointer would be after a
            // multi-register push.
            uint target_d0 = (_sp - 20);
            Memory.Write32(target_d0, ctx.R4);
            Memory.Write32(target_d0 + 0x4, ctx.R5);
            Memory.Write32(target_d0 + 0x8, ctx.R6);
            Memory.Write32(target_d0 + 0xc, ctx.R7);
            Memory.Write32(target_d0 + 0x10, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(target_d0, 5);
            ctx.R13 = _sp - 20;
            // R8–R10 are copied into R5–R7 so that they can be pushed with the same store pattern.
            // The exit path reverses this through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint _sp0 = ctx.R13;

            uint target_f4 = (_sp0 - 12);
            Memory.Write32(target_f4, ctx.R5);
            Memory.Write32(target_f4 + 0x4, ctx.R6);
            Memory.Write32(target_f4 + 0x8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(target_f4, 3);
            ctx.R13 = _sp0 - 12;
            ctx.R13 = ctx.R13 - 4;
            // Arguments are moved into callee-saved registers because R0–R3 get overwritten by
            // every call below: R9 = first, R5 = entity, R10 = third, R8 = fourth argument.
            ctx.R9 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R10 = ctx.R2;
            ctx.R8 = ctx.R3;
            // R13 is now 36 bytes below its value at entry, so R13 + 0x24 is the first word the
            // caller left on the stack, which is the fifth argument.
            ctx.R0 = Loads.Word(ctx.R13 + 0x24, 0x0e000e00);
            // Shifting left and then logically right by 24 keeps only the low byte, zero-extended:
            // 0x12345601 becomes 0x01.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            Memory.Write32(ctx.R13, ctx.R0);
            {
                // Adding zero copies R5 into R0 and sets the flags from it. The entity becomes the
                // first argument of EntityIsValid.
                uint _a = ctx.R5, _b = 0, _r = _a + _b;
                ctx.N = (int)_r < 0;
                ctx.Z = (_r == 0);
                ctx.C = (_r < _a);
                ctx.V = (((_a ^ _r) & (_b ^ _r) & 0x80000000) != 0);
                ctx.R0 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134708327;
            // R14 is set to the resume point just before the call, as a branch-with-link would set
            // it. The callee returns its answer in R0.
            Funcs.EntityIsValid(ctx);
            // If the callee left an unwind in progress, execution continues here only when
            // TryResumeAt accepts the address after the call. Otherwise this method returns at
            // once and lets the unwind go on up.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134708326)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the boolean result counts. If it is zero, the entity is
            // rejected and control jumps to the exit path with nothing changed.
            ctx.R0 = ctx.R0 << 24;
            {
                uint _a = ctx.R0, _b = 0, _r = _a - _b;
                ctx.N = (int)_r < 0;
                ctx.Z = (_r == 0);
                ctx.C = (_a >= _b);
                ctx.V = (((_a ^ _b) & (_a ^ _r) & 0x80000000) != 0);
            }
            if ((!ctx.Z)) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8043b1a;
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 0, 4, 1, 4);
            // R4 now holds the block pointer taken from entity + 0x70, and every counter access
            // below goes through it. R7 and R6 keep the signed starting values of +0x10 and +0xe
            // so the deltas can be worked out later.
            ctx.R4 = Loads.Word(ctx.R5 + 0x70, 0x5e275e27);
            ctx.R0 = 0x10;
            ctx.R7 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 0x5e665e66);
            ctx.R1 = 0xe;
            ctx.R6 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0x1c301c30);
            ctx.R2 = Loads.Halfword(ctx.R4 + 0xe, 0x8a218a21);
            ctx.R0 = ctx.R6;
            ctx.R1 = Loads.Halfword(ctx.R4 + 0x10, 0x1c391c39);
            // R12 keeps the unsigned +0x10 value and R2 the unsigned +0xe value. The branch at
            // L_8041c94 uses both, so they must survive the compare that follows.
            ctx.R12 = ctx.R1;
            ctx.R1 = ctx.R7;
            {
                // The two counters are compared. If they are equal and the fourth argument is
                // signed-greater than zero, both counters are raised at once.
                uint _a = ctx.R0, _b = ctx.R1, _r = _a - _b;
                ctx.Z = (_r == 0);
                if ((!ctx.Z)) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    uint _a1 = ctx.R0, _b1 = 0, _r1 = _a1 - _b1;
                    ctx.N = (int)_r1 < 0;
                    ctx.Z = (_r1 == 0);
                    ctx.V = (((_a1 ^ _b1) & (_a1 ^ _r1) & 0x80000000) != 0);
                    // Signed greater-than: not zero, and N equal to V.
                    if ((!ctx.Z && ctx.N == ctx.V)) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_8041c7c;
                    }
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // When the third argument is nonzero, only +0xe is raised, at L_8041c94. When it is
            // zero, control falls through and both counters grow by the fourth argument.
            ctx.R3 = ctx.R10;
            {
                uint _r2 = ctx.R3;
                ctx.Z = (_r2 == 0);
            }
            if ((!ctx.Z)) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8041c94;
            }
        L_8041c7c:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 4, 1, 2);
            // Adds R8 to +0x10 and then to +0xe, storing each as 16 bits, so a sum above 0xFFFF
            // wraps.
            ctx.R1 = Loads.Halfword(ctx.R4 + 0x10, 0x82218221);
            ctx.R1 = ctx.R1 + ctx.R8;
            Memory.Write16(ctx.R4 + 0x10, (ushort)ctx.R1);
            ctx.R0 = Loads.Halfword(ctx.R4 + 0xe, 0x81e081e0);
            ctx.R0 = ctx.R0 + ctx.R8;
            Memory.Write16(ctx.R4 + 0xe, (ushort)ctx.R0);
            // The new +0x10 value is sign-extended from 16 bits for the signed compare against
            // 0x3e7.
            ctx.R1 = ctx.R1 << 16;
            ctx.R1 = (uint)((int)ctx.R1 >> 16);
            ctx.R0 = 0x3e7;
            {
                uint _a2 = ctx.R1, _b2 = ctx.R0, _r3 = _a2 - _b2;
                ctx.N = (int)_r3 < 0;
                ctx.Z = (_r3 == 0);
                ctx.V = (((_a2 ^ _b2) & (_a2 ^ _r3) & 0x80000000) != 0);
                // If the new value is signed-greater than 0x3e7, +0x10 is rewritten as 0x3e7. For
                // example, 995 + 10 = 1005 is stored as 999.
                if ((ctx.Z || ctx.N != ctx.V)) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write16(ctx.R4 + 0x10, (ushort)ctx.R0);
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            ctx.R1 = 0xe;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0x5ee25ee2);
            ctx.R3 = 0x10;
            ctx.R2 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 0x42904290);
            ctx.R1 = Loads.Halfword(ctx.R4 + 0x10, 0xdd00dd00);
            {
                uint _a3 = ctx.R0, _b3 = ctx.R2, _r4 = _a3 - _b3;
                ctx.N = (int)_r4 < 0;
                ctx.Z = (_r4 == 0);
                ctx.V = (((_a3 ^ _b3) & (_a3 ^ _r4) & 0x80000000) != 0);
                // If +0xe is now signed-greater than +0x10, it is lowered to the unsigned +0x10
                // value in R1, so +0xe never ends above +0x10.
                if ((ctx.Z || ctx.N != ctx.V)) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write16(ctx.R4 + 0xe, (ushort)ctx.R1);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = 0xe;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0xd100d100);
            {
                uint _a4 = ctx.R0, _b4 = ctx.R2, _r5 = _a4 - _b4;
                // When +0xe ends equal to +0x10, R6 takes that value, so the +0xe delta computed
                // at L_8041cde becomes zero. For example, with 30/30 and R3 = 5, both end at 35,
                // the +0x10 delta is 5 and the +0xe delta is 0.
                ctx.Z = (_r5 == 0);
                if ((!ctx.Z)) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R6 = ctx.R0;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint _a5 = ctx.R5, _b5 = 0, _r6 = _a5 + _b5;
                ctx.N = (int)_r6 < 0;
                ctx.Z = (_r6 == 0);
                ctx.C = (_r6 < _a5);
                ctx.V = (((_a5 ^ _r6) & (_b5 ^ _r6) & 0x80000000) != 0);
                ctx.R0 = _r6;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134708427;
            // The entity is passed in R0. On return, the separate +0xe-only path is skipped.
            Funcs.sub_8041C94(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134708426)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_8041cde;
        L_8041c94:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            ctx.R3 = ctx.R10;
            ctx.R0 = ctx.R2 + ctx.R3;
            Memory.Write16(ctx.R4 + 0xe, (ushort)ctx.R0);
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            {
                uint _a6 = ctx.R0, _b6 = ctx.R1, _r7 = _a6 - _b6;
                ctx.N = (int)_r7 < 0;
                ctx.Z = (_r7 == 0);
                ctx.V = (((_a6 ^ _b6) & (_a6 ^ _r7) & 0x80000000) != 0);
                // If the sum is greater, +0xe is clamped to the +0x10 value saved in R12. For
                // example, 20 + 15 with a cap of 30 stores 30.
                if ((ctx.Z || ctx.N != ctx.V)) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = ctx.R12;
                    Memory.Write16(ctx.R4 + 0xe, (ushort)ctx.R0);
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint _a7 = ctx.R5, _b7 = 0, _r8 = _a7 + _b7;
                ctx.N = (int)_r8 < 0;
                ctx.Z = (_r8 == 0);
                ctx.C = (_r8 < _a7);
                ctx.V = (((_a7 ^ _r8) & (_b7 ^ _r8) & 0x80000000) != 0);
                ctx.R0 = _r8;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134708457;
            Funcs.sub_8041CA8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134708456)) return;
        L_8041cde:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
            ctx.R1 = 0x10;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0x220e220e);
            ctx.R7 = ctx.R0 - ctx.R7;
            ctx.R2 = 0xe;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0x1c281c28);
            ctx.R6 = ctx.R0 - ctx.R6;
            {
                uint _a13 = ctx.R5, _b13 = 0, _r24 = _a13 + _b13;
                ctx.N = (int)_r24 < 0;
                ctx.Z = (_r24 == 0);
                ctx.C = (_r24 < _a13);
                ctx.V = (((_a13 ^ _r24) & (_b13 ^ _r24) & 0x80000000) != 0);
                ctx.R0 = _r24;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134708475;
            // Called with the entity in R0, after both counters have their final values.
            Funcs.UpdateStatusIconFlags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134708474)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 3, 1);
            // The +0xe delta is stored at the first fixed word and the +0x10 delta at the word
            // after it, before the message calls that follow read memory.
            ctx.R0 = 0x202de30;
            Memory.Write32(ctx.R0, ctx.R6);
            Memory.Write32(ctx.R0 + 0x4, ctx.R7);
            // Arguments are R0 = a fixed buffer address, R1 = the entity and R2 = 0. The flags are
            // set from R2 as a flag-setting move would set them.
            ctx.R0 = 0x202df98;
            {
                uint _a14 = ctx.R5, _b14 = 0, _r25 = _a14 + _b14;
                ctx.C = (_r25 < _a14);
                ctx.V = (((_a14 ^ _r25) & (_b14 ^ _r25) & 0x80000000) != 0);
                ctx.R1 = _r25;
            }
            ctx.R2 = 0;
            {
                uint _r26 = ctx.R2;
                ctx.N = (int)_r26 < 0;
                ctx.Z = (_r26 == 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134708491;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134708490)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // When neither counter changed, the message depends only on the stored low byte of
                // the fifth argument: zero leaves with no message, nonzero shows the message word
                // at 0x80fb204.
                uint _r9 = ctx.R6;
                ctx.Z = (_r9 == 0);
            }
            if ((!ctx.Z)) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint _r10 = ctx.R7;
                    ctx.Z = (_r10 == 0);
                }
                if ((!ctx.Z)) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R3 = Loads.Word(ctx.R13, 0xd057d057);
                    {
                        uint _a8 = ctx.R3, _b8 = 0, _r11 = _a8 - _b8;
                        ctx.N = (int)_r11 < 0;
                        ctx.Z = (_r11 == 0);
                        ctx.C = (_a8 >= _b8);
                        ctx.V = (((_a8 ^ _b8) & (_a8 ^ _r11) & 0x80000000) != 0);
                    }
                    if ((ctx.Z)) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_8043b1a;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 0x80fb204;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_8041d12;
                }
            }
            // A nonzero fourth argument, or a nonzero +0xe delta, leads to the per-counter
            // messages at L_8041d18.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            {
                uint _r12 = ctx.R0;
                ctx.Z = (_r12 == 0);
            }
            if ((!ctx.Z)) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8041d18;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint _r13 = ctx.R6;
                ctx.Z = (_r13 == 0);
            }
            if ((!ctx.Z)) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8041d18;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // This case is reached only with R8 and R6 both zero and R7 nonzero. The stored low
            // byte again decides between leaving and showing the word at 0x80fb21c.
            ctx.R1 = Loads.Word(ctx.R13, 0xd047d047);
            {
                uint _a9 = ctx.R1, _b9 = 0, _r14 = _a9 - _b9;
                ctx.N = (int)_r14 < 0;
                ctx.Z = (_r14 == 0);
                ctx.C = (_a9 >= _b9);
                ctx.V = (((_a9 ^ _b9) & (_a9 ^ _r14) & 0x80000000) != 0);
                if ((ctx.Z)) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_8043b1a;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = 0x80fb21c;
        L_8041d12:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R2 = Loads.Word(ctx.R0, 0x1c291c29);
            ctx.R0 = ctx.R9;
            {
                uint _a15 = ctx.R5, _b15 = 0, _r27 = _a15 + _b15;
                ctx.N = (int)_r27 < 0;
                ctx.Z = (_r27 == 0);
                ctx.C = (_r27 < _a15);
                ctx.V = (((_a15 ^ _r27) & (_b15 ^ _r27) & 0x80000000) != 0);
                ctx.R1 = _r27;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134708549;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134708548)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_8043b1a;
        // R8 is reused from here on as the value later passed to sub_803ED30, starting at zero.
        L_8041d18:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R2 = 0;
            ctx.R8 = ctx.R2;
            {
                uint _r15 = ctx.R7;
                ctx.Z = (_r15 == 0);
            }
            // When +0x10 changed, R8 takes that delta if ShouldDisplayEntity returns a nonzero low
            // byte. The message from 0x80fb240 is shown either way.
            if ((ctx.Z)) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _a16 = ctx.R5, _b16 = 0, _r28 = _a16 + _b16;
                    ctx.N = (int)_r28 < 0;
                    ctx.Z = (_r28 == 0);
                    ctx.C = (_r28 < _a16);
                    ctx.V = (((_a16 ^ _r28) & (_b16 ^ _r28) & 0x80000000) != 0);
                    ctx.R0 = _r28;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134708571;
                Funcs.ShouldDisplayEntity(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134708570)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                {
                    uint _r16 = ctx.R0;
                    ctx.Z = (_r16 == 0);
                }
                if ((ctx.Z)) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R8 = ctx.R7;
                }
                // R0 is not yet set here; the message-word address is loaded into it first.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80fb240;
                ctx.R2 = Loads.Word(ctx.R0, 0x1c291c29);
                ctx.R0 = ctx.R9;
                {
                    uint _a17 = ctx.R5, _b17 = 0, _r29 = _a17 + _b17;
                    ctx.N = (int)_r29 < 0;
                    ctx.Z = (_r29 == 0);
                    ctx.C = (_r29 < _a17);
                    ctx.V = (((_a17 ^ _r29) & (_b17 ^ _r29) & 0x80000000) != 0);
                    ctx.R1 = _r29;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134708591;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134708590)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint _r17 = ctx.R6;
                ctx.Z = (_r17 == 0);
            }
            // When +0xe changed, the same display check runs, and a nonzero result overwrites R8
            // with the +0xe delta. That delta wins over the +0x10 delta.
            if ((ctx.Z)) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _a18 = ctx.R5, _b18 = 0, _r30 = _a18 + _b18;
                    ctx.N = (int)_r30 < 0;
                    ctx.Z = (_r30 == 0);
                    ctx.C = (_r30 < _a18);
                    ctx.V = (((_a18 ^ _r30) & (_b18 ^ _r30) & 0x80000000) != 0);
                    ctx.R0 = _r30;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134708601;
                Funcs.ShouldDisplayEntity(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134708600)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                {
                    uint _r18 = ctx.R0;
                    ctx.Z = (_r18 == 0);
                }
                if ((ctx.Z)) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R8 = ctx.R6;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Messages about +0xe are shown only when the third argument was nonzero.
                ctx.R3 = ctx.R10;
                {
                    uint _r19 = ctx.R3;
                    ctx.Z = (_r19 == 0);
                }
                if ((ctx.Z)) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    ctx.R0 = 0x10;
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 0x5ea05ea0);
                    ctx.R2 = 0xe;
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0xd10ad10a);
                    {
                        // After the change, equal counters select the message word at 0x80fb1e0,
                        // and unequal ones select the word at 0x80fb1c4.
                        uint _a10 = ctx.R1, _b10 = ctx.R0, _r20 = _a10 - _b10;
                        ctx.Z = (_r20 == 0);
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_8041d86;
                        }
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x80fb1e0;
                    ctx.R2 = Loads.Word(ctx.R0, 0x1c291c29);
                    ctx.R0 = ctx.R9;
                    {
                        uint _a19 = ctx.R5, _b19 = 0, _r31 = _a19 + _b19;
                        ctx.N = (int)_r31 < 0;
                        ctx.Z = (_r31 == 0);
                        ctx.C = (_r31 < _a19);
                        ctx.V = (((_a19 ^ _r31) & (_b19 ^ _r31) & 0x80000000) != 0);
                        ctx.R1 = _r31;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134708639;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134708638)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_8041d94;
                L_8041d86:
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x80fb1c4;
                    ctx.R2 = Loads.Word(ctx.R0, 0x1c291c29);
                    ctx.R0 = ctx.R9;
                    {
                        uint _a20 = ctx.R5, _b20 = 0, _r32 = _a20 + _b20;
                        ctx.N = (int)_r32 < 0;
                        ctx.Z = (_r32 == 0);
                        ctx.C = (_r32 < _a20);
                        ctx.V = (((_a20 ^ _r32) & (_b20 ^ _r32) & 0x80000000) != 0);
                        ctx.R1 = _r32;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134708661;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134708660)) return;
                }
            }
        // Both message branches and the R10-zero case join here.
        L_8041d94:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R3 = ctx.R8;
            {
                uint _a11 = ctx.R3, _b11 = 0, _r21 = _a11 - _b11;
                ctx.N = (int)_r21 < 0;
                ctx.Z = (_r21 == 0);
                ctx.C = (_a11 >= _b11);
                ctx.V = (((_a11 ^ _b11) & (_a11 ^ _r21) & 0x80000000) != 0);
            }
            // A zero R8 skips the call. That happens when nothing changed, or when every display
            // check returned zero.
            if ((ctx.Z)) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                // The arguments are R0 = the chosen delta, R1 = the entity, R2 = 1 and R3 = 0 - 1
                // = 0xFFFFFFFF.
                ctx.R3 = 1;
                ctx.R3 = 0 - ctx.R3;
                ctx.R0 = ctx.R8;
                {
                    uint _a12 = ctx.R5, _b12 = 0, _r22 = _a12 + _b12;
                    ctx.C = (_r22 < _a12);
                    ctx.V = (((_a12 ^ _r22) & (_b12 ^ _r22) & 0x80000000) != 0);
                    ctx.R1 = _r22;
                }
                ctx.R2 = 1;
                {
                    uint _r23 = ctx.R2;
                    ctx.N = (int)_r23 < 0;
                    ctx.Z = (_r23 == 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134708681;
                Funcs.sub_803ED30(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134708680)) return;
            }
        // Every exit path comes here, including the early ones with nothing changed. The stack is
        // unwound in the reverse order of the pushes at entry.
        L_8043b1a:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 4;
            uint _sp1 = ctx.R13;
            // The three words pushed from R5–R7 are popped into R3–R5 and copied back, which
            // restores the caller's R8–R10.
            ctx.R3 = Memory.Read32(_sp1, 0x46a146a1);
            ctx.R4 = Memory.Read32(_sp1 + 0x4, 0x46a146a1);
            ctx.R5 = Memory.Read32(_sp1 + 0x8, 0x46a146a1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp1, 3);
            ctx.R13 = _sp1 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint _sp2 = ctx.R13;
            // R4–R7 are restored next. Then the saved return address is popped into R0, as a
            // Thumb-style return through a register would do.
            ctx.R4 = Memory.Read32(_sp2, 0x47004700);
            ctx.R5 = Memory.Read32(_sp2 + 0x4, 0x47004700);
            ctx.R6 = Memory.Read32(_sp2 + 0x8, 0x47004700);
            ctx.R7 = Memory.Read32(_sp2 + 0xc, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp2, 4);
            ctx.R13 = _sp2 + 16;
            uint _sp3 = ctx.R13;
            ctx.R0 = Memory.Read32(_sp3, 0xb1c4b1c4);
            ctx.R13 = _sp3 + 4;
            uint gotoTarget_0x8043b1e = ctx.R0;
            // Jump cost depends on the target and its low bit, which the cycle model treats as the
            // instruction-set mode.
            Scheduler.Cycles += CPUTiming.JumpCycles(gotoTarget_0x8043b1e, (gotoTarget_0x8043b1e & 1) != 0);
            // A popped address equal to the entry R14 means a plain return, and the method simply
            // ends. Any other address is handled as a jump away.
            if ((gotoTarget_0x8043b1e & ~1u) != origR14) {
                // A target inside this fixed range raises JumpError naming HealTargetHP instead of
                // being dispatched.
                if ((gotoTarget_0x8043b1e & ~1u) >= 0x08077c46 && (gotoTarget_0x8043b1e & ~1u) < 0x08077c46 + 406u) {
                    throw Recomp.JumpError("HealTargetHP", 0x08077c46 + 400u, gotoTarget_0x8043b1e);
                }
                // Any other target is handed to IndirectJump with the current context, and this
                // method returns without running anything more.
                Recomp.IndirectJump(ctx, gotoTarget_0x8043b1e);
                return;
            }
        }
    }
}
