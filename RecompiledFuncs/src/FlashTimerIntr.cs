using AGBModern;
using LibRecomp;
using System.Numerics;
using static LibRecomp.Loads;
using static LibRecomp.Shifter;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        // Function at 0x80B04F6: FlashTimerIntr
        public static void FlashTimerIntr(RecompContext ctx) {
            // Return address and current function for tail call detection.
            uint ra = ctx.R14 & ~1u;

            // Charges the shortest path up front. Each branch below adds the cycles of the path it
            // takes. Pending events run before any guest state changes.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            /* push {r14} */
            {
                uint sp = ctx.R13;
                Memory.Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;
            }

            /* ldr r1, =0x2039DE6 */
            ctx.R1 = 0x02039DE6u;

            /* ldrh r0, [r1, 0] */
            ctx.R0 = Halfword(ctx.R1, 0xD008D008u);

            /* cmp r0, 0 */
            {
                // Comparing with 0 always gives C set and V clear. Only Z decides the branch.
                uint lhs = ctx.R0;
                uint rhs = 0x00000000u;
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0u;
            }
            // A countdown of 0 at 0x2039DE6 means no timeout is armed, so nothing is written.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);

                /* ldrh r0, [r1, 0] */
                ctx.R0 = Halfword(ctx.R1, 0x80088008u);

                /* sub r0, 0x1 */
                ctx.R0 = ctx.R0 - 0x00000001u;

                /* strh r0, [r1, 0] */
                Memory.Write16(ctx.R1, (ushort)ctx.R0);

                /* lsl r0, r0, 0x10 */
                ctx.R0 = ctx.R0 << 16;

                /* cmp r0, 0 */
                {
                    // Shifting left by 16 tests only the low halfword just stored. The loaded
                    // value is nonzero, so subtracting 1 cannot wrap: 1 becomes 0 and sets Z.
                    uint lhs = ctx.R0;
                    uint rhs = 0x00000000u;
                    uint result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0u;
                }
                // The expiry flag at 0x203B010 is set once, when the count reaches 0. Later calls
                // see 0 at the first compare and leave it alone.
                if (ctx.Z) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 1, 0, 1);

                    /* ldr r1, =0x203B010 */
                    ctx.R1 = 0x0203B010u;

                    /* mov r0, 0x1 */
                    ctx.R0 = 0x00000001u;
                    // The mov of 1 updates N and Z from its result. C and V keep the compare's
                    // values.
                    ctx.N = false;
                    ctx.Z = false;

                    /* strb r0, [r1, 0] */
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);

            /* pop {r0} */
            uint poppedPc;
            {
                uint sp = ctx.R13;
                // The return address is popped into r0, so r0 holds no result when this returns.
                ctx.R0 = Memory.Read32(sp, 0x9DE69DE6u);
                ctx.R13 = sp + 4;
                poppedPc = ctx.R0;
            }
            // bx.
            {
                uint target = poppedPc;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A target equal to the return address saved on entry is an ordinary return, and
                // the C# method just returns. Any other value means the stacked address was
                // changed, and control continues through IndirectJump.
                if ((target & ~1u) != ra) {
                    // Unsigned subtraction makes any address below 0x080B04F6 wrap to a large
                    // value, so this one compare catches only targets inside this function,
                    // 0x080B04F6 through 0x080B051B. Such a target cannot be entered as a separate
                    // function, so it is raised as an error.
                    if ((target & ~1u) - 0x080B04F6u < 38u) {
                        throw Recomp.JumpError("FlashTimerIntr", 0x080B0512u, target);
                    }
                    else {
                        Recomp.IndirectJump(ctx, target);
                    }
                }
            }
        }
        // Function at 0x80B051E: SetFlashTimerIntr
        public static void SetFlashTimerIntr(RecompContext ctx) {
            // Return address and current function for tail call detection.
            uint ra = ctx.R14 & ~1u;

            // Takes the timer number in the low byte of r0 and a destination address in r1.
            // Returns 1 when the number is above 3, otherwise 0 after storing the setup.
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            /* push {r14} */
            {
                uint sp = ctx.R13;
                Memory.Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;
            }

            /* mov r2, r1 */
            ctx.R2 = ctx.R1;

            /* lsl r0, r0, 0x18 */
            ctx.R0 = ctx.R0 << 24;

            /* lsr r1, r0, 0x18 */
            ctx.R1 = ctx.R0 >> 24;

            /* cmp r1, 3 */
            {
                // N is not written here because the branch below reads only C and Z.
                uint lhs = ctx.R1;
                uint rhs = 0x00000003u;
                uint result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0u;
            }
            // C set with Z clear is an unsigned greater-than. Numbers 0–3 take the setup path, and
            // 4–255 return 1 without writing memory.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);

                /* mov r0, 0x1 */
                ctx.R0 = 0x00000001u;
                ctx.N = false;
                ctx.Z = false;
            }
            else {
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 5, 3, 5, 2);

                /* ldr r0, =0x2039DE4 */
                ctx.R0 = 0x02039DE4u;

                /* strb r1, [r0, 0] */
                Memory.Write8(ctx.R0, (byte)ctx.R1);

                /* ldr r1, =0x2039DE8 */
                ctx.R1 = 0x02039DE8u;

                /* ldrb r0, [r0, 0] */
                ctx.R0 = Memory.Read8(ctx.R0, 0x4B054B05u);

                /* lsl r0, r0, 2 */
                ctx.R0 = ctx.R0 << 2;

                /* ldr r3, =0x4000100 */
                ctx.R3 = 0x04000100u;

                /* add r0, r0, r3 */
                {
                    // The timer number times 4 is added to 0x4000100. For example, number 2 stores
                    // 0x4000108 at 0x2039DE8.
                    uint lhs = ctx.R0;
                    uint rhs = ctx.R3;
                    uint result = lhs + rhs;
                    ctx.C = result < lhs;
                    ctx.V = ((~(lhs ^ rhs) & (lhs ^ result)) >> 31) != 0u;
                    ctx.R0 = result;
                }

                /* str r0, [r1, 0] */
                Memory.Write32(ctx.R1, ctx.R0);

                /* ldr r0, =0x80B04F5 */
                ctx.R0 = 0x080B04F5u;

                /* str r0, [r2, 0] */
                Memory.Write32(ctx.R2, ctx.R0);

                /* mov r0, 0 */
                ctx.R0 = 0x00000000u;

                // The mov of 0 leaves N clear and Z set. C and V keep the values from the add
                // above.
                ctx.N = false;
                ctx.Z = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);

            /* pop {r1} */
            uint poppedPc;
            {
                // The return address is popped into r1, not r0, so the 0 or 1 result in r0
                // survives the return.
                uint sp = ctx.R13;
                ctx.R1 = Memory.Read32(sp, 0u);
                ctx.R13 = sp + 4;
                poppedPc = ctx.R1;
            }
            // bx.
            {
                uint target = poppedPc;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != ra) {
                    if ((target & ~1u) - 0x080B051Eu < 56u) {
                        throw Recomp.JumpError("SetFlashTimerIntr", 0x080B0554u, target);
                    }
                    else {
                        Recomp.IndirectJump(ctx, target);
                    }
                }
            }
        }
        // Function at 0x80B055A: StartFlashTimer
        public static void StartFlashTimer(RecompContext ctx) {
            // Return address and current function for tail call detection.
            uint ra = ctx.R14 & ~1u;

            // Cycles for the straight-line body are charged up front. The table at the word in
            // 0x203B030 holds 6-byte entries of three halfwords, and entry n starts at n*6 (n = 2
            // gives offset 12). SetFlashTimerIntr must have stored the timer number at 0x2039DE4
            // and the timer address at 0x2039DE8 before this runs.
            Scheduler.Cycles += 23 + CPUTiming.ROMFetch(20, 15, 17, 20, 11);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            /* push {r4, r5, r6, r14} */
            {
                uint count = 4;
                uint sp = ctx.R13 - 4 * count;
                Memory.Write32(sp, ctx.R4);
                Memory.Write32(sp + 4, ctx.R5);
                Memory.Write32(sp + 8, ctx.R6);
                Memory.Write32(sp + 12, ctx.R14);
                // Takes the amount CPUTiming.SequentialSaving reports for these four consecutive
                // words off the charge made on entry.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
                ctx.R13 = sp;
            }

            /* mov r6, r10 */
            ctx.R6 = ctx.R10;

            /* mov r5, r9 */
            ctx.R5 = ctx.R9;

            /* mov r4, r8 */
            ctx.R4 = ctx.R8;

            /* push {r4, r5, r6} */
            {
                // r8–r10 are saved by way of r4–r6 because a Thumb push can only name r0–r7 and
                // lr. That is why r4–r6 were pushed first.
                uint count = 3;
                uint sp = ctx.R13 - 4 * count;
                Memory.Write32(sp, ctx.R4);
                Memory.Write32(sp + 4, ctx.R5);
                Memory.Write32(sp + 8, ctx.R6);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
                ctx.R13 = sp;
            }

            /* lsl r0, r0, 0x18 */
            ctx.R0 = ctx.R0 << 24;

            /* lsr r0, r0, 0x18 */
            ctx.R0 = ctx.R0 >> 24;

            /* ldr r1, =0x203B030 */
            ctx.R1 = 0x0203B030u;

            /* lsl r2, r0, 1 */
            ctx.R2 = ctx.R0 << 1;

            /* add r2, r2, r0 */
            ctx.R2 = ctx.R2 + ctx.R0;

            /* lsl r2, r2, 1 */
            ctx.R2 = ctx.R2 << 1;

            /* ldr r0, [r1, 0] */
            ctx.R0 = Word(ctx.R1, 0x491B491Bu);

            /* add r2, r2, r0 */
            ctx.R2 = ctx.R2 + ctx.R0;

            /* ldr r1, =0x2039DEC */
            ctx.R1 = 0x02039DECu;

            /* ldr r0, =0x4000208 */
            ctx.R0 = 0x04000208u;

            /* mov r9, r0 */
            ctx.R9 = ctx.R0;

            /* ldrh r0, [r0, 0] */
            ctx.R0 = Halfword(ctx.R0, 0x23002300u);

            /* strh r0, [r1, 0] */
            Memory.Write16(ctx.R1, (ushort)ctx.R0);

            /* mov r3, 0 */
            ctx.R3 = 0x00000000u;

            /* mov r1, r9 */
            ctx.R1 = ctx.R9;

            /* strh r3, [r1, 0] */
            Memory.Write16(ctx.R1, (ushort)ctx.R3);

            /* ldr r0, =0x2039DE8 */
            ctx.R0 = 0x02039DE8u;

            /* mov r8, r0 */
            ctx.R8 = ctx.R0;

            /* ldr r4, [r0, 0] */
            ctx.R4 = Word(ctx.R0, 0x4E184E18u);

            /* strh r3, [r4, 2] */
            Memory.Write16(ctx.R4 + 2, (ushort)ctx.R3);

            /* ldr r6, =0x4000200 */
            ctx.R6 = 0x04000200u;

            /* ldr r1, =0x2039DE4 */
            ctx.R1 = 0x02039DE4u;

            /* mov r10, r1 */
            ctx.R10 = ctx.R1;

            /* ldrb r1, [r1, 0] */
            ctx.R1 = Memory.Read8(ctx.R1, 0x1C281C28u);

            /* mov r5, 0x8 */
            ctx.R5 = 0x00000008u;

            /* add r0, r5, 0 */
            {
                // r0 becomes 8 shifted left by the timer number. For example, number 2 gives 0x20,
                // which is ORed into the halfword at 0x4000200.
                uint lhs = ctx.R5;
                uint rhs = 0x00000000u;
                uint result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.R0 = result;
            }

            /* lsl r0, r1 */
            ctx.R0 = LSL(ctx.R0, ctx.R1 & 0xFFu);

            /* mov r1, r0 */
            ctx.R1 = ctx.R0;

            /* ldrh r0, [r6, 0] */
            ctx.R0 = Halfword(ctx.R6, 0x80308030u);

            /* orr r0, r0, r1 */
            ctx.R0 = ctx.R0 | ctx.R1;

            /* strh r0, [r6, 0] */
            Memory.Write16(ctx.R6, (ushort)ctx.R0);

            /* ldr r0, =0x203B010 */
            ctx.R0 = 0x0203B010u;

            /* strb r3, [r0, 0] */
            Memory.Write8(ctx.R0, (byte)ctx.R3);

            /* ldr r1, =0x2039DE6 */
            ctx.R1 = 0x02039DE6u;

            /* ldrh r0, [r2, 0] */
            ctx.R0 = Halfword(ctx.R2, 0x32023202u);

            /* strh r0, [r1, 0] */
            Memory.Write16(ctx.R1, (ushort)ctx.R0);

            /* add r2, 0x2 */
            ctx.R2 = ctx.R2 + 2;

            /* ldrh r0, [r2, 0] */
            ctx.R0 = Halfword(ctx.R2, 0x1CA01CA0u);

            /* strh r0, [r4, 0] */
            Memory.Write16(ctx.R4, (ushort)ctx.R0);

            /* add r0, r4, 2 */
            {
                // r4+2 is stored at 0x2039DE8 while the third halfword is written there, then r4
                // is stored back. On return, 0x2039DE8 again holds the timer address that
                // StopFlashTimer reads.
                uint lhs = ctx.R4;
                uint rhs = 0x00000002u;
                uint result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = ((~(lhs ^ rhs) & (lhs ^ result)) >> 31) != 0u;
                ctx.R0 = result;
            }

            /* mov r1, r8 */
            ctx.R1 = ctx.R8;

            /* str r0, [r1, 0] */
            Memory.Write32(ctx.R1, ctx.R0);

            /* ldrh r0, [r2, 2] */
            ctx.R0 = Halfword(ctx.R2 + 2, 0x600C600Cu);

            /* strh r0, [r4, 2] */
            Memory.Write16(ctx.R4 + 2, (ushort)ctx.R0);

            /* str r4, [r1, 0] */
            Memory.Write32(ctx.R1, ctx.R4);

            /* ldr r1, =0x4000202 */
            ctx.R1 = 0x04000202u;

            /* mov r2, r10 */
            ctx.R2 = ctx.R10;

            /* ldrb r0, [r2, 0] */
            ctx.R0 = Memory.Read8(ctx.R2, 0x800D800Du);

            /* lsl r5, r0 */
            {
                // This is the same 8 << number mask, written to 0x4000202. r5 can be overwritten
                // because the pops below restore it.
                uint result = LSL(ctx.R5, ctx.R0 & 0xFFu);
                ctx.C = LSLCarry(ctx.R5, ctx.R0 & 0xFFu, ctx.C);
                ctx.R5 = result;
            }

            /* strh r5, [r1, 0] */
            Memory.Write16(ctx.R1, (ushort)ctx.R5);

            /* mov r0, 0x1 */
            ctx.R0 = 0x00000001u;

            // The 0 written to 0x4000208 earlier covers the whole setup, and 1 is written only
            // after it. StopFlashTimer puts back the halfword saved at 0x2039DEC.
            ctx.N = false;
            ctx.Z = false;

            /* mov r3, r9 */
            ctx.R3 = ctx.R9;

            /* strh r0, [r3, 0] */
            Memory.Write16(ctx.R3, (ushort)ctx.R0);

            /* pop {r3, r4, r5} */
            {
                // Restores in the reverse order of the pushes: the last three words pushed go to
                // r8–r10 through r3–r5, then r4–r6, then the return address.
                uint sp = ctx.R13;
                ctx.R3 = Memory.Read32(sp, 0x46A146A1u);
                ctx.R4 = Memory.Read32(sp + 4, 0x46A146A1u);
                ctx.R5 = Memory.Read32(sp + 8, 0x46A146A1u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
                ctx.R13 = sp + 12;
            }

            /* mov r8, r3 */
            ctx.R8 = ctx.R3;

            /* mov r9, r4 */
            ctx.R9 = ctx.R4;

            /* mov r10, r5 */
            ctx.R10 = ctx.R5;

            /* pop {r4, r5, r6} */
            {
                uint sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp, 0x47004700u);
                ctx.R5 = Memory.Read32(sp + 4, 0x47004700u);
                ctx.R6 = Memory.Read32(sp + 8, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
                ctx.R13 = sp + 12;
            }

            /* pop {r0} */
            uint poppedPc;
            {
                uint sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 0u);
                ctx.R13 = sp + 4;
                poppedPc = ctx.R0;
            }
            // bx.
            {
                uint target = poppedPc;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != ra) {
                    if ((target & ~1u) - 0x080B055Au < 166u) {
                        throw Recomp.JumpError("StartFlashTimer", 0x080B05D8u, target);
                    }
                    else {
                        Recomp.IndirectJump(ctx, target);
                    }
                }
            }
        }
        // Function at 0x80B0602: StopFlashTimer
        public static void StopFlashTimer(RecompContext ctx) {
            // Return address and current function for tail call detection.
            uint ra = ctx.R14 & ~1u;

            // Leaf routine, so nothing is pushed and it returns through lr. It writes 0 to
            // 0x4000208 first, clears both timer halfwords and the 8 << number bit at 0x4000200,
            // and only then writes back the halfword StartFlashTimer saved at 0x2039DEC.
            Scheduler.Cycles += 10 + CPUTiming.ROMFetch(5, 9, 6, 11, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            /* ldr r3, =0x4000208 */
            ctx.R3 = 0x04000208u;

            /* mov r1, 0 */
            ctx.R1 = 0x00000000u;

            /* strh r1, [r3, 0] */
            Memory.Write16(ctx.R3, (ushort)ctx.R1);

            /* ldr r2, =0x2039DE8 */
            ctx.R2 = 0x02039DE8u;

            /* ldr r0, [r2, 0] */
            ctx.R0 = Word(ctx.R2, 0x30023002u);

            /* strh r1, [r0, 0] */
            Memory.Write16(ctx.R0, (ushort)ctx.R1);

            /* add r0, 0x2 */
            ctx.R0 = ctx.R0 + 2;

            /* str r0, [r2, 0] */
            Memory.Write32(ctx.R2, ctx.R0);

            /* strh r1, [r0, 0] */
            Memory.Write16(ctx.R0, (ushort)ctx.R1);

            /* sub r0, 0x2 */
            {
                // Moves the pointer at 0x2039DE8 back by 2 after it was advanced to clear the
                // second halfword. Its net value is unchanged.
                uint lhs = ctx.R0;
                uint rhs = 0x00000002u;
                uint result = lhs - rhs;
                ctx.C = lhs >= rhs;
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0u;
                ctx.R0 = result;
            }

            /* str r0, [r2, 0] */
            Memory.Write32(ctx.R2, ctx.R0);

            /* ldr r2, =0x4000200 */
            ctx.R2 = 0x04000200u;

            /* ldr r0, =0x2039DE4 */
            ctx.R0 = 0x02039DE4u;

            /* ldrb r0, [r0, 0] */
            ctx.R0 = Memory.Read8(ctx.R0, 0x40814081u);

            /* mov r1, 0x8 */
            ctx.R1 = 0x00000008u;

            /* lsl r1, r0 */
            {
                // Builds the mask 8 << number. For example, number 1 gives 0x10, which bic removes
                // from 0x4000200.
                uint result = LSL(ctx.R1, ctx.R0 & 0xFFu);
                ctx.C = LSLCarry(ctx.R1, ctx.R0 & 0xFFu, ctx.C);
                ctx.R1 = result;
            }

            /* ldrh r0, [r2, 0] */
            ctx.R0 = Halfword(ctx.R2, 0x80108010u);

            /* bic r0, r1 */
            ctx.R0 = ctx.R0 & ~ctx.R1;

            // bic updates only N and Z. C keeps the value from the shift above.
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;

            /* strh r0, [r2, 0] */
            Memory.Write16(ctx.R2, (ushort)ctx.R0);

            /* ldr r0, =0x2039DEC */
            ctx.R0 = 0x02039DECu;

            /* ldrh r0, [r0, 0] */
            ctx.R0 = Halfword(ctx.R0, 0x47704770u);

            /* strh r0, [r3, 0] */
            Memory.Write16(ctx.R3, (ushort)ctx.R0);

            /* bx lr */
            {
                uint target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != ra) {
                    if ((target & ~1u) - 0x080B0602u < 66u) {
                        throw Recomp.JumpError("StopFlashTimer", 0x080B062Cu, target);
                    }
                    else {
                        Recomp.IndirectJump(ctx, target);
                    }
                }
            }
        }
        // Function at 0x80B0646: ReadFlash1
        public static void ReadFlash1(RecompContext ctx) {
            // Return address and current function for tail call detection.
            uint ra = ctx.R14 & ~1u;

            // Returns in r0 the byte at the address passed in r0. This code is timed as running
            // from its copy in working memory, not from ROM.
            Scheduler.Cycles += 1 + CPUTiming.CopiedToRAMFetch(2, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            /* ldrb r0, [r0, 0] */
            ctx.R0 = Memory.Read8(ctx.R0, Recomp.IsCopyInEWRAM ? 0xB500B500u : 0x4770B500u);

            /* bx lr */
            {
                uint target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != ra) {
                    // This body runs from its copy in working memory, so CopyOffset is subtracted
                    // before the target is compared with the 2-byte range at the ROM address.
                    if ((target & ~1u) - Recomp.CopyOffset - 0x080B0646u < 2u) {
                        throw Recomp.JumpError("ReadFlash1", 0x080B0646u, target);
                    }
                    else {
                        Recomp.IndirectJump(ctx, target);
                    }
                }
            }
        }
        // Function at 0x80B064A: SetReadFlash1
        public static void SetReadFlash1(RecompContext ctx) {
            // Return address and current function for tail call detection.
            uint ra = ctx.R14 & ~1u;

            // Stores the destination plus 1 at 0x203B014, so a later bx through that word enters
            // Thumb state at the copied code. Then copies the code.
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 6, 4, 2, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            /* push {r14} */
            {
                uint sp = ctx.R13;
                Memory.Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;
            }

            /* mov r2, r0 */
            ctx.R2 = ctx.R0;

            /* ldr r1, =0x203B014 */
            ctx.R1 = 0x0203B014u;

            /* add r0, r2, 1 */
            ctx.R0 = ctx.R2 + 1;

            /* str r0, [r1, 0] */
            Memory.Write32(ctx.R1, ctx.R0);

            /* ldr r3, =0x80B0645 */
            ctx.R3 = 0x080B0645u;

            /* mov r0, 0x1 */
            ctx.R0 = 0x00000001u;

            /* bic r3, r0 */
            ctx.R3 = ctx.R3 & ~ctx.R0;

            /* ldr r0, =0x80B0649 */
            ctx.R0 = 0x080B0649u;

            /* ldr r1, =0x80B0645 */
            ctx.R1 = 0x080B0645u;

            /* sub r0, r0, r1 */
            ctx.R0 = ctx.R0 - ctx.R1;

            /* lsl r0, r0, 15 */
            ctx.R0 = ctx.R0 << 15;
            // The byte span 0x080B0649 - 0x080B0645 = 4 is shifted left by 15, so the lsr 16 at
            // the loop head gives 4 / 2 = 2 halfwords. Bit 0 of both constants cancels in the
            // subtraction.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // Copies halfwords from 0x080B0644, which is 0x080B0645 with bit 0 cleared, to the
            // address the caller passed in r0. Keeping the count in the top half of r0 means each
            // lsr 16 trims it to 16 bits, and a count of 0 copies nothing.
            while (true) {
                /* lsr r1, r0, 16 */
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = ctx.R0 >> 16;

                /* cmp r1, 0 */
                {
                    uint lhs = ctx.R1;
                    uint rhs = 0x00000000u;
                    uint result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0u;
                }
                if (ctx.Z) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }

                /* ldrh r0, [r3, 0] */
                ctx.R0 = Halfword(ctx.R3, 0x33023302u);

                /* strh r0, [r2, 0] */
                Memory.Write16(ctx.R2, (ushort)ctx.R0);

                /* add r3, 0x2 */
                ctx.R3 = ctx.R3 + 2;

                /* add r2, 0x2 */
                ctx.R2 = ctx.R2 + 2;

                /* sub r0, r1, 1 */
                ctx.R0 = ctx.R1 - 1;

                /* lsl r0, r0, 16 */
                ctx.R0 = ctx.R0 << 16;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);

            /* pop {r0} */
            uint poppedPc;
            {
                uint sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 0u);
                ctx.R13 = sp + 4;
                poppedPc = ctx.R0;
            }
            // bx.
            {
                uint target = poppedPc;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != ra) {
                    if ((target & ~1u) - 0x080B064Au < 60u) {
                        throw Recomp.JumpError("SetReadFlash1", 0x080B0684u, target);
                    }
                    else {
                        Recomp.IndirectJump(ctx, target);
                    }
                }
            }
        }
        // Function at 0x80B068A: ReadFlash_Core
        public static void ReadFlash_Core(RecompContext ctx) {
            // Return address and current function for tail call detection.
            uint ra = ctx.R14 & ~1u;

            // Copies r2 bytes from r0 to r1 one at a time. r2 = 0 copies nothing.
            Scheduler.Cycles += LibRecomp.CPUTiming.CopiedToRAMFetch(5, 5);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            /* push {r4, r14} */
            {
                uint count = 2;
                uint sp = ctx.R13 - 4 * count;
                Memory.Write32(sp, ctx.R4);
                Memory.Write32(sp + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
                ctx.R13 = sp;
            }

            /* mov r4, r0 */
            ctx.R4 = ctx.R0;

            /* sub r3, r2, 1 */
            ctx.R3 = ctx.R2 - 1;

            /* cmp r2, 0 */
            {
                // The test is on r2, but the loop counts in r3 = r2 - 1. A count of 0 is therefore
                // caught before r3 could hold 0xFFFFFFFF.
                uint lhs = ctx.R2;
                uint rhs = 0x00000000u;
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0u;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
            }
            else {
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);

                /* mov r2, 0x1 */
                ctx.R2 = 0x00000001u;

                /* neg r2, r2 */
                ctx.R2 = 0u - ctx.R2;

                // r3 steps down to -1 in r2. For example, r2 = 3 gives r3 values 2, 1, 0, -1,
                // which is three bytes. Any nonzero count, read as unsigned, copies exactly that
                // many bytes.
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.CopiedToRAMFetch(7, 7);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }

                    /* ldrb r0, [r4, 0] */
                    ctx.R0 = Memory.Read8(ctx.R4, Recomp.IsCopyInEWRAM ? 0x34013401u : 0x34017008u);

                    /* strb r0, [r1, 0] */
                    Memory.Write8(ctx.R1, (byte)ctx.R0);

                    /* add r4, 0x1 */
                    ctx.R4 = ctx.R4 + 1;

                    /* add r1, 0x1 */
                    ctx.R1 = ctx.R1 + 1;

                    /* sub r3, 0x1 */
                    ctx.R3 = ctx.R3 - 1;

                    /* cmp r3, r2 */
                    {
                        // Only the Z result ends the loop, so counts with bit 31 set still run to
                        // completion.
                        uint lhs = ctx.R3;
                        uint rhs = ctx.R2;
                        uint result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0u;
                    }
                    if (ctx.Z) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.CopiedToRAMFetch(3, 3);

            /* pop {r4} */
            {
                uint sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp, Recomp.IsCopyInEWRAM ? 0x47004700u : 0xBC014700u);
                ctx.R13 = sp + 4;
            }

            /* pop {r0} */
            {
                // r4 and the return address come off the stack one at a time. The return address
                // ends up in r0, so no copied value is returned.
                uint sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, Recomp.IsCopyInEWRAM ? 0u : 0x4700u);
                ctx.R13 = sp + 4;
            }

            /* bx r0 */
            {
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != ra) {
                    // As in ReadFlash1, CopyOffset is removed first because the code runs from its
                    // copy, not from ROM.
                    if ((target & ~1u) - Recomp.CopyOffset - 0x080B068Au < 32u) {
                        throw Recomp.JumpError("ReadFlash_Core", 0x080B06A8u, target);
                    }
                    else {
                        Recomp.IndirectJump(ctx, target);
                    }
                }
            }
        }
    }
}
