/*
 * Walks a character string while keeping an x/y pen position, and passes each character that is to
 * be drawn to DrawCharOnWindowInternal; three small helpers follow. All state is held in the
 * emulated registers of RecompContext and in words written to emulated memory. DrawStringInternal
 * keeps its pen and scratch slots in its own stack frame and calls HandleCharFormatInternal and
 * GetNextCharFromStr on each pass. sub_800915C reads a run of digit bytes into a halfword,
 * HandleSpecialCharFormat forwards to HandleCharFormatInternal with a fixed address, and
 * sub_80091A8 adds one to r0. Every method charges cycles to Scheduler, runs HandleEvents once
 * NextEvent is reached, and ends by checking its jump target against the r14 captured on entry.
 */
using static LibRecomp.Loads;
using static AGBModern.Memory;
using static LibRecomp.Recomp;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Inputs are r0 (kept in r5 and passed on to each draw call), r1 and r2 (starting x and
        /// y), r3 (the string position, kept in r4), and four words on the caller's stack. The
        /// first stack word is passed on to every draw call. The second is an extra end value. A
        /// nonzero third gives a fixed advance and turns on glyph centring. The fourth is the line
        /// height. Callee-saved r4–r9 are restored before the return.
        /// </summary>
        public static void DrawStringInternal(RecompContext ctx) {
        // The caller's return address with the low bit cleared, so it can be compared with
        // whatever address is popped at the end.
        var toReturn = ctx.R14 & ~1U;
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 4, 6, 2, 2);
        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
        // Pushes r4–r7 and lr as five consecutive words below sp; the cycle refund for sequential
        // stores is taken after all five writes.
        uint t3 = ctx.R13;
        uint t0 = t3 - 20U;
        Memory.Write32(t0, ctx.R4);
        Memory.Write32(t0 + 4U, ctx.R5);
        Memory.Write32(t0 + 8U, ctx.R6);
        Memory.Write32(t0 + 12U, ctx.R7);
        Memory.Write32(t0 + 16U, ctx.R14);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(t0, 5);
        ctx.R13 = t3 - 20U;
        // r8 and r9 are copied into r6 and r7 so that they can be saved by the next push, which
        // only takes the low registers here.
        ctx.R7 = ctx.R9;
        ctx.R6 = ctx.R8;
        // push {r6, r7}
        uint t5 = ctx.R13;
        uint t2 = t5 - 8U;
        Memory.Write32(t2, ctx.R6);
        Memory.Write32(t2 + 4U, ctx.R7);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(t2, 2);
        ctx.R13 = t5 - 8U;
        // sub sp, #0x40
        ctx.R13 = ctx.R13 - 64U;
        // r5 and r4 must be set before r0 and r3 are reused below; they live across every call in
        // the loop.
        ctx.R5 = ctx.R0;
        ctx.R4 = ctx.R3;
        // ldr r0, [sp, #0x5c]
        ctx.R0 = Word(ctx.R13 + 92U, 0x9F199F19);
        ctx.R8 = ctx.R0;
        // ldr r7, [sp, #0x64]
        ctx.R7 = Word(ctx.R13 + 100U, 0x80018001);
        // add r0, sp, #8
        ctx.R0 = ctx.R13 + 8U;
        // The pen is two halfwords: x at sp+8 and y at sp+10. The full starting x is also kept at
        // sp+20 so that a line break can put x back, and sp+24 holds the constant 7 that is later
        // stored as the first outgoing stack argument.
        Memory.Write16(ctx.R0, (ushort)(ctx.R1 & 0xFFFF));
        Memory.Write16(ctx.R0 + 2U, (ushort)(ctx.R2 & 0xFFFF));
        // str r1, [sp, #0x14]
        Memory.Write32(ctx.R13 + 20U, ctx.R1);
        // mov r0, #7
        ctx.R0 = (uint)7;
        // str r0, [sp, #0x18]
        Memory.Write32(ctx.R13 + 24U, ctx.R0);
        // add r2, sp, #0x3c
        ctx.R2 = ctx.R13 + 60U;
        // mov r9, r2
        ctx.R9 = ctx.R2;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // Each pass consumes one character. Every branch either ends the loop with break or falls
        // through to the shared store of x at the bottom.
        while (true) {
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // HandleCharFormatInternal receives r0 = r5, r1 = the current string position and r2 =
            // the address of the pen halfwords. Its r0 result becomes the new position.
            ctx.R0 = ctx.R5;
            uint t47 = ctx.R4;
            uint t48 = (uint)0;
            uint t49 = t47 + t48;
            ctx.N = (int)t49 < 0;
            ctx.Z = t49 == 0U;
            ctx.C = t49 < t47;
            ctx.V = (int)((t47 ^ t49) & (t48 ^ t49)) < 0;
            ctx.R1 = t49;
            // add r2, sp, #8
            ctx.R2 = ctx.R13 + 8U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address is set with the low bit on; the unwind check below uses the same
            // address with that bit cleared.
            ctx.R14 = 0x8009133;
            Funcs.HandleCharFormatInternal(ctx);
            // When IsUnwinding is set and TryResumeAt declines the address just after the call,
            // the method returns at once and skips the rest of its body, including its own stack
            // restore.
            if (IsUnwinding && !TryResumeAt(0x8009132)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // adds r4, r0, #0
            uint t51 = ctx.R0;
            uint t52 = (uint)0;
            uint t53 = t51 + t52;
            ctx.N = (int)t53 < 0;
            ctx.Z = t53 == 0U;
            ctx.C = t53 < t51;
            ctx.V = (int)((t51 ^ t53) & (t52 ^ t53)) < 0;
            ctx.R4 = t53;
            // mov r1, r9
            ctx.R1 = ctx.R9;
            // GetNextCharFromStr is called with r0 still holding the position just returned and r1
            // = r9, the slot at sp+60. The character is read back from that slot and its r0 result
            // becomes the next position.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800913B;
            Funcs.GetNextCharFromStr(ctx);
            if (IsUnwinding && !TryResumeAt(0x800913A)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // adds r4, r0, #0
            ctx.R4 = ctx.R0;
            // r3 = *(&sp, #0x3C)
            ctx.R3 = Word(ctx.R13 + 60U, 0xD003D003);
            // A zero character ends the string.
            uint t55 = ctx.R3;
            uint t56 = (uint)0;
            uint t57 = t55 - t56;
            ctx.N = (int)t57 < 0;
            ctx.Z = t57 == 0U;
            ctx.C = t55 >= t56;
            ctx.V = (int)((t55 ^ t56) & (t55 ^ t57)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                break;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // r2 = *(&sp, #0x60)
            ctx.R2 = Word(ctx.R13 + 96U, 0xD000D000);
            // A character equal to the second stack argument also ends the string, so the caller
            // can pick an extra end value.
            uint t59 = ctx.R3;
            uint t60 = ctx.R2;
            uint t61 = t59 - t60;
            ctx.N = (int)t61 < 0;
            ctx.Z = t61 == 0U;
            ctx.C = t59 >= t60;
            ctx.V = (int)((t59 ^ t60) & (t59 ^ t61)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                break;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            // The event check is repeated once per drawn or handled character, so long strings
            // still give way to pending scheduler events.
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // ldr r0, =0x000082A0
            ctx.R0 = (uint)33440;
            // cmp r3, r0
            uint t10 = ctx.R3 - ctx.R0;
            // This value and the next one are not drawn. Each stores 0 or 1 into a fixed global
            // word and moves on to the next character without touching the pen.
            ctx.Z = t10 == 0U;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
                // ldr r1, =0x020274AC
                ctx.R1 = (uint)33715372;
                // movs r0, #0
                ctx.R0 = (uint)0;
                // str r0, [r1]
                Memory.Write32(ctx.R1, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                continue;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            // ldr r0, =0x000082A2
            ctx.R0 = (uint)33442;
            // cmp r3, r0
            uint t12 = ctx.R3 - ctx.R0;
            ctx.Z = t12 == 0U;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
                // ldr r1, =0x020274AC
                ctx.R1 = (uint)33715372;
                // movs r0, #1
                ctx.R0 = (uint)1;
                // str r0, [r1]
                Memory.Write32(ctx.R1, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                continue;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r3, #0x1b
            uint t14 = ctx.R3;
            // Value 27 ends drawing the same way as the terminators.
            uint t15 = (uint)27;
            uint t16 = t14 - t15;
            ctx.N = (int)t16 < 0;
            ctx.Z = t16 == 0U;
            ctx.C = t14 >= t15;
            ctx.V = (int)((t14 ^ t15) & (t14 ^ t16)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                break;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r3, #0xd
            uint t17 = ctx.R3 - 13U;
            // Values 13 and 10 share one branch: the nested test leaves Z set for either of them,
            // and the outer if reads that Z.
            ctx.Z = t17 == 0U;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r3, #0xa
                uint t19 = ctx.R3 - 10U;
                ctx.Z = t19 == 0U;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Line break: x goes back to the low half of the starting x saved at sp+20, and y
            // grows by the fourth stack argument. For example, start x 4, y 10, height 16 gives a
            // pen of (4, 26).
            if (ctx.Z) {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 3, 2, 2);
                // add r1, sp, #8
                ctx.R1 = ctx.R13 + 8U;
                // ldr r0, [sp, #0x14]
                ctx.R0 = Word(ctx.R13 + 20U, 0x1C081C08);
                // strh r0, [r1]
                Memory.Write16(ctx.R1, (ushort)(ctx.R0 & 0xFFFF));
                // mov r0, r1
                ctx.R0 = ctx.R1;
                // ldrh r0, [r0, #2]
                ctx.R0 = Halfword(ctx.R0 + 2U, 0x18C018C0);
                // ldr r3, [sp, #0x68]
                ctx.R3 = Word(ctx.R13 + 104U, 0x80488048);
                // add r0, r0, r3
                ctx.R0 = ctx.R0 + ctx.R3;
                // strh r0, [r1, #2]
                Memory.Write16(ctx.R1 + 2U, (ushort)(ctx.R0 & 0xFFFF));
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                continue;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r3, #0x1d
            uint t21 = ctx.R3 - 29U;
            // Value 29 resets x the same way but moves y down by a fixed 5 instead of the line
            // height.
            ctx.Z = t21 == 0U;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 3, 1, 2);
                // add r1, sp, #8
                ctx.R1 = ctx.R13 + 8U;
                // ldr r0, [sp, #0x14]
                ctx.R0 = Word(ctx.R13 + 20U, 0x1C081C08);
                // strh r0, [r1]
                Memory.Write16(ctx.R1, (ushort)(ctx.R0 & 0xFFFF));
                // mov r0, r1
                ctx.R0 = ctx.R1;
                // ldrh r0, [r0, #2]
                ctx.R0 = Halfword(ctx.R0 + 2U, 0x80488048);
                // adds r0, #5
                ctx.R0 = ctx.R0 + 5U;
                // strh r0, [r1, #2]
                Memory.Write16(ctx.R1 + 2U, (ushort)(ctx.R0 & 0xFFFF));
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                continue;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r3, #0x60
            uint t23 = ctx.R3 - 96U;
            // Value 96 skips drawing and takes the else branch, which advances x by 6. Every other
            // character goes on to the width test.
            ctx.Z = t23 == 0U;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r7, #0
                uint t25 = ctx.R7;
                // With a zero third stack argument, the character is drawn as is and x advances by
                // whatever DrawCharOnWindowInternal returns in r0.
                ctx.Z = t25 == 0U;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Draw call arguments: r0 = r5, r1 = signed x, r2 = signed y, r3 = the
                    // character still held from the slot read, [sp] = 7 and [sp+4] = the first
                    // stack argument.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 2, 2);
                    // add r0, sp, #8
                    ctx.R0 = ctx.R13 + 8U;
                    // movs r6, #0
                    ctx.R6 = (uint)0;
                    // ldrsh r1, [r0, r6]
                    ctx.R1 = (uint)SignedHalfword(ctx.R0 + ctx.R6, 0x5F825F82);
                    // movs r6, #2
                    ctx.R6 = (uint)2;
                    // ldrsh r2, [r0, r6]
                    ctx.R2 = (uint)SignedHalfword(ctx.R0 + ctx.R6, 0x90009000);
                    // ldr r0, [sp, #0x18]
                    ctx.R0 = Word(ctx.R13 + 24U, 0x46404640);
                    // str r0, [sp]
                    Memory.Write32(ctx.R13, ctx.R0);
                    // mov r0, r8
                    ctx.R0 = ctx.R8;
                    // str r0, [sp, #4]
                    Memory.Write32(ctx.R13 + 4U, ctx.R0);
                    // adds r0, r5, #0
                    uint t36 = ctx.R5;
                    uint t37 = (uint)0;
                    uint t38 = t36 + t37;
                    ctx.N = (int)t38 < 0;
                    ctx.Z = t38 == 0U;
                    ctx.C = t38 < t36;
                    ctx.V = (int)((t36 ^ t38) & (t37 ^ t38)) < 0;
                    ctx.R0 = t38;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80090D5;
                    Funcs.DrawCharOnWindowInternal(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80090D4)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                    // add r2, sp, #8
                    ctx.R2 = ctx.R13 + 8U;
                    // x += returned width. For example, x 20 with a return of 8 stores 28 back at
                    // sp+8.
                    ctx.R1 = ctx.R2;
                    ctx.R1 = Halfword(ctx.R1, 0x80118011);
                    ctx.R1 = ctx.R1 + ctx.R0;
                    Memory.Write16(ctx.R2, (ushort)(ctx.R1 & 0xFFFF));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    continue;
                }
                // With a nonzero third stack argument, GetCharacter is first called with the
                // character in r0.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // adds r0, r3, #0
                uint t27 = ctx.R3;
                uint t28 = (uint)0;
                uint t29 = t27 + t28;
                ctx.N = (int)t29 < 0;
                ctx.Z = t29 == 0U;
                ctx.C = t29 < t27;
                ctx.V = (int)((t27 ^ t29) & (t28 ^ t29)) < 0;
                ctx.R0 = t29;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80090E7;
                Funcs.GetCharacter(ctx);
                if (IsUnwinding && !TryResumeAt(0x80090E6)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // mov r2, r0
                ctx.R2 = ctx.R0;
                uint t31 = ctx.R2;
                ctx.Z = t31 == 0U;
                // A zero result skips the character: nothing is drawn and the pen does not move.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    continue;
                }
                // Centring: x is shifted by (signed global halfword + 10 − signed halfword at
                // result+6) / 2, rounded toward zero by adding the sign bit before the arithmetic
                // shift. For example, 8 + 10 − 5 = 13 gives 6, and −3 gives −1 rather than −2. The
                // character is reloaded from sp+60 because r3 was reused.
                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(12, 2, 5, 4, 4);
                // add r0, sp, #8
                ctx.R0 = ctx.R13 + 8U;
                // movs r3, #0
                ctx.R3 = (uint)0;
                // ldrsh r1, [r0, r3]
                ctx.R1 = (uint)SignedHalfword(ctx.R0 + ctx.R3, 0x26002600);
                // ldr r0, =0x02027498
                ctx.R0 = (uint)33715352;
                // movs r6, #0
                ctx.R6 = (uint)0;
                // ldrsh r0, [r0, r6]
                ctx.R0 = (uint)SignedHalfword(ctx.R0 + ctx.R6, 0x23062306);
                // adds r0, #0xa
                ctx.R0 = ctx.R0 + 10U;
                // movs r3, #6
                ctx.R3 = (uint)6;
                // ldrsh r2, [r2, r3]
                ctx.R2 = (uint)SignedHalfword(ctx.R2 + ctx.R3, 0x0FC20FC2);
                // subs r0, r0, r2
                ctx.R0 = ctx.R0 - ctx.R2;
                // lsrs r2, r0, #0x1f
                ctx.R2 = ctx.R0 >> 31;
                // adds r0, r0, r2
                ctx.R0 = ctx.R0 + ctx.R2;
                // asrs r0, r0, #1
                ctx.R0 = (uint)((int)ctx.R0 >> 1);
                // adds r1, r1, r0
                ctx.R1 = ctx.R1 + ctx.R0;
                // add r0, sp, #8
                ctx.R0 = ctx.R13 + 8U;
                // movs r6, #2
                ctx.R6 = (uint)2;
                // ldrsh r2, [r0, r6]
                ctx.R2 = (uint)SignedHalfword(ctx.R0 + ctx.R6, 0x98069806);
                // ldr r3, [sp, #0x3c]
                ctx.R3 = Word(ctx.R13 + 60U, 0x90009000);
                // ldr r0, [sp, #0x18]
                ctx.R0 = Word(ctx.R13 + 24U, 0x46404640);
                // str r0, [sp]
                Memory.Write32(ctx.R13, ctx.R0);
                // mov r0, r8
                ctx.R0 = ctx.R8;
                // str r0, [sp, #4]
                Memory.Write32(ctx.R13 + 4U, ctx.R0);
                // adds r0, r5, #0
                uint t42 = ctx.R5;
                uint t43 = (uint)0;
                uint t44 = t42 + t43;
                ctx.N = (int)t44 < 0;
                ctx.Z = t44 == 0U;
                ctx.C = t44 < t42;
                ctx.V = (int)((t42 ^ t44) & (t43 ^ t44)) < 0;
                ctx.R0 = t44;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x800911F;
                Funcs.DrawCharOnWindowInternal(ctx);
                if (IsUnwinding && !TryResumeAt(0x800911E)) return;
                // After the centred draw, x advances by the fixed third stack argument, not by the
                // draw call's return value.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // add r1, sp, #8
                ctx.R1 = ctx.R13 + 8U;
                // mov r0, r1
                ctx.R0 = ctx.R1;
                // ldrh r0, [r0]
                ctx.R0 = Halfword(ctx.R0, 0x80088008);
                // adds r0, r0, r7
                ctx.R0 = ctx.R0 + ctx.R7;
            } else {
                // Value 96 only moves x forward by 6.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // add r1, sp, #8
                ctx.R1 = ctx.R13 + 8U;
                // mov r0, r1
                ctx.R0 = ctx.R1;
                // ldrh r0, [r0]
                ctx.R0 = Halfword(ctx.R0, 0xE036E036);
                // adds r0, #6
                ctx.R0 = ctx.R0 + 6U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Shared tail of the width branches: r1 points at x and r0 holds its new value, and
            // only the low 16 bits are kept.
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            // strh r0, [r1]
            Memory.Write16(ctx.R1, (ushort)(ctx.R0 & 0xFFFF));
        }
        // Frees the 64-byte local area. The pops below undo the two pushes in reverse order.
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
        // add sp, #0x40
        ctx.R13 = ctx.R13 + 64U;
        // pop {r3, r4}
        uint t64 = ctx.R13;
        // The first pop returns the saved r8 and r9 values, which are copied back from r3 and r4
        // before r4 itself is reloaded.
        uint t9 = t64;
        ctx.R3 = Read32(t9, 0x46A146A1);
        ctx.R4 = Read32(t9 + 4U, 0x46A146A1);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(t9, 2);
        ctx.R13 = t64 + 8U;
        // mov r8, r3
        ctx.R8 = ctx.R3;
        // mov r9, r4
        ctx.R9 = ctx.R4;
        // pop {r4, r5, r6, r7}
        uint t67 = ctx.R13;
        uint t13 = t67;
        ctx.R4 = Read32(t13, 0x47004700);
        ctx.R5 = Read32(t13 + 4U, 0x47004700);
        ctx.R6 = Read32(t13 + 8U, 0x47004700);
        ctx.R7 = Read32(t13 + 12U, 0x47004700);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(t13, 4);
        ctx.R13 = t67 + 16U;
        // pop {r0}
        uint t70 = ctx.R13;
        uint t18 = t70;
        // The saved lr is popped into r0, so r0 does not carry a result out of this method.
        ctx.R0 = Read32(t18, 0x74987498);
        ctx.R13 = t70 + 4U;
        // bx r0
        uint t73 = ctx.R0;
        Scheduler.Cycles += CPUTiming.JumpCycles(t73, (t73 & 1U) != 0U);
        // A matching target returns normally. A target inside this method's own address range
        // throws JumpError. Any other target goes through IndirectJump.
        if ((t73 & ~1U) != toReturn) {
            if (((t73 & ~1U) - 0x8009026) < 0x136) throw JumpError("DrawStringInternal", 0x8009156, t73);
            IndirectJump(ctx, t73);
        }
        return;
    }
    /// <summary>
    /// Reads decimal digits from the byte pointer in r1 and stores their value as a halfword at the
    /// address in r0. Parsing stops before the first byte that is not a digit, or just after a byte
    /// of value 46, which is consumed. The updated pointer is returned in r0. For example, bytes
    /// 49, 50, 46 store 12 and return the pointer past the 46.
    /// </summary>
    public static void sub_800915C(RecompContext ctx) {
        var toReturn = ctx.R14 & ~1U;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
        uint t3 = ctx.R13;
        uint t0 = t3 - 8U;
        Memory.Write32(t0, ctx.R4);
        Memory.Write32(t0 + 4U, ctx.R14);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(t0, 2);
        ctx.R13 = t3 - 8U;
        // r3 keeps the destination because r0 is reused for each byte, and r2 accumulates the
        // value starting from zero.
        ctx.R3 = ctx.R0;
        ctx.R2 = (uint)0;
        while (true) {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // ldrb r0, [r1]
            ctx.R0 = Read8(ctx.R1, 0xD00DD00D);
            // A byte of 46 ends the number and is stepped over, unlike the non-digit stop below.
            uint t4 = ctx.R0 - (uint)46;
            ctx.Z = t4 == 0U;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // adds r1, r1, #1
                ctx.R1 = ctx.R1 + 1U;
                break;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // subs r0, #0x30
            ctx.R0 = ctx.R0 - 48U;
            // lsls r0, r0, #0x18
            ctx.R0 = ctx.R0 << 24;
            // lsrs r0, r0, #0x18
            ctx.R0 = ctx.R0 >> 24;
            // After subtracting 48 only the low byte is kept, so bytes below 48 wrap to values
            // above 9 and stop the loop without advancing the pointer.
            uint t6 = ctx.R0;
            uint t7 = 9U;
            uint t8 = t6 - t7;
            ctx.Z = t8 == 0U;
            ctx.C = t6 >= t7;
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                break;
            }
            // Computes r2 = r2 × 10 − 48 + byte: r0 = 5·r2, r2 = 10·r2, then the same byte is read
            // again and added. For example, r2 = 1 and byte 50 give 12.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
            // lsls r0, r2, #2
            ctx.R0 = ctx.R2 << 2;
            // adds r0, r0, r2
            ctx.R0 = ctx.R0 + ctx.R2;
            // lsls r2, r0, #1
            ctx.R2 = ctx.R0 << 1;
            // adds r0, r2, #0
            ctx.R0 = ctx.R2;
            // subs r0, #0x30
            ctx.R0 = ctx.R0 - 48U;
            // ldrb r4, [r1, #0x0]
            ctx.R4 = Read8(ctx.R1, 0x31013101);
            // adds r2, r0, r4
            ctx.R2 = ctx.R0 + ctx.R4;
            // adds r1, r1, #1
            ctx.R1 = ctx.R1 + 1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        // Only the low 16 bits of the total are stored, so values above 65535 wrap.
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 2, 1, 1);
        // strh r2, [r3]
        Memory.Write16(ctx.R3, (ushort)(ctx.R2 & 0xFFFF));
        // adds r0, r1, #0
        uint t9 = ctx.R1;
        // The pointer is returned in r0. The flag writes here come from an add of zero, which
        // leaves C and V clear.
        uint t10 = (uint)0;
        uint t11 = t9 + t10;
        ctx.N = (int)t11 < 0;
        ctx.Z = t11 == 0U;
        ctx.C = t11 < t9;
        ctx.V = (int)((t9 ^ t11) & (t10 ^ t11)) < 0;
        ctx.R0 = t11;
        // pop {r4}
        uint t12 = ctx.R13;
        uint t13 = t12;
        ctx.R4 = Read32(t13, 0x47084708);
        ctx.R13 = t12 + 4U;
        // pop {r1}
        uint t15 = ctx.R13;
        uint t16 = t15;
        ctx.R1 = Read32(t16, 0xB500B500);
        ctx.R13 = t15 + 4U;
        // bx r1
        uint t18 = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(t18, (t18 & 1U) != 0U);
        if ((t18 & ~1U) != toReturn) {
            if (((t18 & ~1U) - 0x800915E) < 0x32) throw JumpError("sub_800915C", 0x800918E, t18);
            IndirectJump(ctx, t18);
        }
        return;
    }
    /// <summary>
    /// Calls HandleCharFormatInternal with r0 = a fixed global address, r1 = the incoming r0 and r2
    /// = the incoming r1, and returns its r0 unchanged. Only lr is saved around the call.
    /// </summary>
    public static void HandleSpecialCharFormat(RecompContext ctx) {
        var toReturn = ctx.R14 & ~1U;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 2, 0, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
        uint t8 = ctx.R13;
        Memory.Write32(t8 - 4U, ctx.R14);
        // push {lr}
        ctx.R13 = t8 - 4U;
        // mov r3, r0
        ctx.R3 = ctx.R0;
        // mov r2, r1
        ctx.R2 = ctx.R1;
        // ldr r0, =0x02027370
        ctx.R0 = (uint)33715056;
        // adds r1, r3, #0
        uint t3 = ctx.R3;
        uint t4 = (uint)0;
        uint t5 = t3 + t4;
        ctx.N = (int)t5 < 0;
        ctx.Z = t5 == 0U;
        ctx.C = t5 < t3;
        ctx.V = (int)((t3 ^ t5) & (t4 ^ t5)) < 0;
        // r1 takes the incoming r0 from the copy in r3, because r0 has already been overwritten
        // with the fixed address.
        ctx.R1 = t5;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x800919F;
        Funcs.HandleCharFormatInternal(ctx);
        if (IsUnwinding && !TryResumeAt(0x800919E)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
        // pop {r1}
        uint t10 = ctx.R13;
        uint t11 = t10;
        // The saved lr comes back in r1, which leaves the callee's r0 result in place for the
        // caller.
        ctx.R1 = Read32(t11, 0U);
        ctx.R13 = t10 + 4U;
        // bx r1
        uint t13 = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(t13, (t13 & 1U) != 0U);
        if ((t13 & ~1U) != toReturn) {
            // The same return rule as the other methods: a target inside this method's range
            // throws JumpError, and any other mismatch goes through IndirectJump.
            if (((t13 & ~1U) - 0x8009192) < 0x16) throw JumpError("HandleSpecialCharFormat", 0x80091A0, t13);
            IndirectJump(ctx, t13);
        }
        return;
    }
    /// <summary>
    /// Returns r0 + 1 and sets N, Z, C and V as an add does. For example, 0xFFFFFFFF wraps to 0
    /// with Z and C set. It needs no stack because it returns straight through r14.
    /// </summary>
    public static void sub_80091A8(RecompContext ctx) {
        var toReturn = ctx.R14 & ~1U;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
        // adds r0, r0, #1
        uint t1 = ctx.R0;
        uint t2 = (uint)1;
        uint t3 = t1 + t2;
        ctx.N = (int)t3 < 0;
        ctx.Z = t3 == 0U;
        ctx.C = t3 < t1;
        ctx.V = (int)((t1 ^ t3) & (t2 ^ t3)) < 0;
        ctx.R0 = t3;
        // bx lr
        uint t5 = ctx.R14;
        // The target is r14 itself, so it matches toReturn unless a handled event changed r14 in
        // between.
        Scheduler.Cycles += CPUTiming.JumpCycles(t5, (t5 & 1U) != 0U);
        if ((t5 & ~1U) != toReturn) {
            if (((t5 & ~1U) - 0x80091AA) < 0x2) throw JumpError("sub_80091A8", 0x80091AA, t5);
            IndirectJump(ctx, t5);
        }
        return;
    }
    }
}
