/*
 * Two routines run on a shared RecompContext register file, add their cycle costs to
 * Scheduler.Cycles and call Recomp.HandleEvents once the next event is due. InterpolatePixelPos
 * forms a weighted average of two pairs of 32-bit words, dividing through __divsi3, and stores the
 * pair at the pointer passed in R0. TransformDirection1 uses its mode byte to pick an entry from a
 * ROM jump table. That entry either steps the direction byte in R4 by a fixed amount modulo 8 or
 * builds a new value from OtherRandInt results, using three private helpers that read and write
 * ctx directly. Both routines save registers on the emulated stack, restore them on exit and
 * compare the popped return target with the R14 seen on entry.
 */
using LibRecomp;
using System;
using System.Collections.Frozen;
using static RecompiledFuncs.Funcs.Original;
using AGBModern;

namespace RecompiledFuncs
{
    public static partial class Funcs 
    {
        public static partial class Original
        {

            public static void InterpolatePixelPos(RecompContext ctx)
            {
                // Return address with the Thumb bit cleared; the popped target is compared against
                // it at the end to tell a normal return from a jump elsewhere.
                uint returnAddress = ctx.R14 & ~(uint)1;
                // Each multi-register transfer later subtracts a CPUTiming.SequentialSaving amount
                // for its run of consecutive words.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 2, 4, 3, 2);
                // handle events if needed
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // PUSH {R4,R5,R6,LR}
                uint pushBase = ctx.R13 - 0x10;
                Memory.Write32(pushBase, ctx.R4);
                Memory.Write32(pushBase + 0x4, ctx.R5);
                Memory.Write32(pushBase + 0x8, ctx.R6);
                Memory.Write32(pushBase + 0xC, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 4);
                ctx.R13 = pushBase;
                // High registers R8 to R10 cannot be pushed directly in Thumb, so they are copied
                // into the already saved R4 to R6 and pushed as a second block; the pops at the
                // end undo both blocks in reverse order.
                ctx.R6 = ctx.R10;
                ctx.R5 = ctx.R9;
                ctx.R4 = ctx.R8;
                // PUSH {R4,R5,R6}
                uint highPushBase = ctx.R13 - 0xC;
                Memory.Write32(highPushBase, ctx.R4);
                Memory.Write32(highPushBase + 0x4, ctx.R5);
                Memory.Write32(highPushBase + 0x8, ctx.R6);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(highPushBase, 3);
                ctx.R13 = highPushBase;
                // Arguments: R0 is the output pointer kept in R10, R1 and R2 point at the two
                // input pairs (kept in R6 and R8), and R3 is the first weight.
                ctx.R10 = ctx.R0;
                ctx.R6 = ctx.R1;
                ctx.R8 = ctx.R2;
                ctx.R4 = ctx.R3;
                // Seven words (0x1C bytes) have been pushed, so SP+0x1C is the first stack
                // argument, the second weight.
                ctx.R5 = Loads.Word(ctx.R13 + 0x1C, 1182877313u);
                ctx.R0 = ctx.R4 + ctx.R5;
                // R9 keeps the weight sum as the divisor for both components.
                ctx.R9 = ctx.R0;
                ctx.R0 = Loads.Word(ctx.R6, 1745971217u);
                // Multiply timing depends on the multiplier operand, so it is charged from R0
                // before R0 is overwritten.
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                ctx.R0 = ctx.R4 * ctx.R0;
                // R2 still equals R8 here, so this reads the first word of the second pair.
                ctx.R1 = Loads.Word(ctx.R2, 406853696u);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                ctx.R1 = ctx.R5 * ctx.R1;
                {
                    // Numerator a[0]*w1 + b[0]*w2, with ADDS flags and 32-bit wrap; e.g. a[0]=10,
                    // w1=1, b[0]=20, w2=3 gives 70, and dividing by the sum 4 yields 17 because
                    // __divsi3 truncates toward zero.
                    uint _src0 = ctx.R0;
                    uint _src1 = ctx.R1;
                    uint _dst = _src0 + _src1;
                    ctx.N = (int)_dst < 0;
                    ctx.Z = _dst == 0;
                    ctx.C = _dst < _src0;
                    ctx.V = (~(_src0 ^ _src1) & (_src0 ^ _dst) & 0x80000000) != 0;
                    ctx.R0 = _dst;
                }
                ctx.R1 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Return address with the Thumb bit set; TryResumeAt below takes the same address
                // with bit 0 clear.
                ctx.R14 = 0x800295D;
                Funcs.__divsi3(ctx);
                // If an unwind is in progress and cannot resume at this call site, the rest of the
                // function is skipped and the saved registers stay on the stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800295C))
                    return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 3, 1);
                ctx.R1 = ctx.R10;
                // Quotient becomes out[0].
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R0 = Loads.Word(ctx.R6 + 0x4, 1178748482u);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                ctx.R0 = ctx.R4 * ctx.R0;
                // R2 is reloaded from R8 because the division call may have changed it.
                ctx.R2 = ctx.R8;
                ctx.R1 = Loads.Word(ctx.R2 + 0x4, 406853696u);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                ctx.R1 = ctx.R5 * ctx.R1;
                {
                    uint _src0 = ctx.R0;
                    uint _src1 = ctx.R1;
                    uint _dst = _src0 + _src1;
                    ctx.N = (int)_dst < 0;
                    ctx.Z = _dst == 0;
                    ctx.C = _dst < _src0;
                    ctx.V = (~(_src0 ^ _src1) & (_src0 ^ _dst) & 0x80000000) != 0;
                    ctx.R0 = _dst;
                }
                ctx.R1 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8002973;
                Funcs.__divsi3(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8002972))
                    return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 2, 1);
                ctx.R1 = ctx.R10;
                // Second quotient becomes out[1].
                Memory.Write32(ctx.R1 + 0x4, ctx.R0);
                // POP {R3,R4,R5}
                uint highPopBase = ctx.R13;
                ctx.R3 = Memory.Read32(highPopBase, 1184974497u);
                ctx.R4 = Memory.Read32(highPopBase + 0x4, 1184974497u);
                ctx.R5 = Memory.Read32(highPopBase + 0x8, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopBase, 3);
                ctx.R13 = highPopBase + 0xC;
                // Values pushed from R8 to R10 go back to the high registers.
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                // POP {R4,R5,R6}
                uint popBase = ctx.R13;
                ctx.R4 = Memory.Read32(popBase, 1191200512u);
                ctx.R5 = Memory.Read32(popBase + 0x4, 1191200512u);
                ctx.R6 = Memory.Read32(popBase + 0x8, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 3);
                ctx.R13 = popBase + 0xC;
                // POP {R0}
                ctx.R0 = Memory.Read32(ctx.R13, 3037771024u);
                ctx.R13 = ctx.R13 + 0x4;
                // The saved LR is the return target; when it matches the entry R14 the method just
                // returns to its C# caller.
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~(uint)1) != returnAddress)
                {
                    // A target inside this routine's own address range (0x4E bytes from 0x8002936)
                    // throws a JumpError; any other target goes through the indirect-jump
                    // dispatcher.
                    if ((target & ~(uint)1) - 0x8002936 < 0x4E)
                        throw Recomp.JumpError("InterpolatePixelPos", 0x8002982, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }

            public static void TransformDirection1(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~(uint)1;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                // handle events if needed
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // PUSH {R4,LR}
                uint pushBase = ctx.R13 - 0x8;
                Memory.Write32(pushBase, ctx.R4);
                Memory.Write32(pushBase + 0x4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 2);
                ctx.R13 = pushBase;
                // Sign-extends the low byte of R0 into R4, so 0xFF becomes -1.
                ctx.R0 = ctx.R0 << 24;
                ctx.R4 = (uint)((int)ctx.R0 >> 24);
                // R1 keeps only its low byte, zero-extended.
                ctx.R1 = ctx.R1 << 24;
                ctx.R1 = ctx.R1 >> 24;
                // Unsigned compare of mode-1 with 8: modes 1 to 9 reach the table, while mode 0
                // wraps to 0xFFFFFFFF and, like modes above 9, skips it and leaves R4 unchanged.
                ctx.R0 = ctx.R1 - 0x1;
                {
                    uint _src0 = ctx.R0;
                    uint _dst = _src0 - 0x8;
                    ctx.Z = _dst == 0;
                    ctx.C = _src0 >= 0x8;
                }
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // Table entry address is 0x80029A4 + (mode-1)*4; e.g. mode 3 reads the word at
                    // 0x80029AC.
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = 0x80029A4;
                    {
                        uint _src0 = ctx.R0;
                        uint _src1 = ctx.R1;
                        uint _dst = _src0 + _src1;
                        ctx.C = _dst < _src0;
                        ctx.V = (int)((_src0 ^ _dst) & (_src1 ^ _dst)) < 0;
                        ctx.R0 = _dst;
                    }
                    ctx.R0 = Loads.Word(ctx.R0, 0u);
                    uint jump = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Cases that leave their result in R0 keep this true so it is sign-extended
                    // into R4 after the switch; cases that set R4 themselves clear it.
                    bool signExtend = true;
                    // The loaded word is a branch target; each case is the code at one target,
                    // matched with bit 0 ignored.
                    switch (jump & ~(uint)1)
                    {
                        case 0x80029C8:
                            // The offset cases add 7, 1, 6, 2 or 4 modulo 8; adding 7 steps one
                            // back, so 3 becomes 2.
                            OffsetDirection(ctx, 0x7, false);
                            signExtend = false;
                            break;
                        case 0x80029D0:
                            OffsetDirection(ctx, 0x1, false);
                            signExtend = false;
                            break;
                        case 0x80029D8:
                            OffsetDirection(ctx, 0x6, false);
                            signExtend = false;
                            break;
                        case 0x80029E0:
                            OffsetDirection(ctx, 0x2, false);
                            signExtend = false;
                            break;
                        case 0x80029E8:
                            OffsetDirection(ctx, 0x4, true);
                            signExtend = false;
                            break;
                        case 0x80029F4:
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = 0x1;
                            // Bit 0 of the direction picks the branch: an even direction rolls
                            // with range 3, an odd one with range 2.
                            ctx.R0 = ctx.R0 & ctx.R4;
                            ctx.Z = ctx.R0 == 0;
                            ctx.C = true;
                            ctx.V = false;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                if (!RollRandom(ctx, 0x3, 0x8002A1F))
                                    return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                // R1 = direction + 6 + 2*roll, then wrapped; e.g. direction 2 and
                                // a roll of 1 give 10, which wraps to 2.
                                ctx.R1 = ctx.R4 + 0x6;
                                ctx.R0 = ctx.R0 << 1;
                                ctx.R1 = ctx.R1 + ctx.R0;
                                WrapDirection(ctx);
                            }
                            else
                            {
                                if (!RollRandom(ctx, 0x2, 0x8002A03))
                                    return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                // Odd directions use direction + 7 + 2*roll before wrapping.
                                ctx.R1 = ctx.R4 + 0x7;
                                ctx.R0 = ctx.R0 << 1;
                                ctx.R1 = ctx.R1 + ctx.R0;
                                WrapDirection(ctx);
                            }
                            break;
                        case 0x8002A34:
                            if (!RollRandom(ctx, 0x3, 0x8002A3B))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            // R1 = direction + 7 + roll before wrapping.
                            ctx.R1 = ctx.R4 + 0x7;
                            ctx.R1 = ctx.R1 + ctx.R0;
                            WrapDirection(ctx);
                            break;
                        case 0x8002A4E:
                            if (!RollRandom(ctx, 0x8, 0x8002A55))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            // AND with -2 clears bit 0 of the roll, making it even.
                            ctx.R2 = 0x2;
                            ctx.R2 = 0x0 - ctx.R2;
                            ctx.R1 = ctx.R2;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x8002A5E:
                            if (!RollRandom(ctx, 0x8, 0x8002A65))
                                return;
                            // The roll in R0 is used unchanged as the new direction.
                            break;
                        default:
                            // A table word that matches no case throws a SwitchError.
                            throw Recomp.SwitchError("TransformDirection1", 0x800299C, jump);
                    } // switch

                    if (signExtend)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // The low byte of R0 becomes the new signed direction in R4.
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R4 = (uint)((int)ctx.R0 >> 24);
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                {
                    // Adding zero copies R4 into R0 as the return value and sets N and Z from it.
                    uint _src0 = ctx.R4;
                    uint _src1 = 0x0;
                    uint _dst = _src0 + _src1;
                    ctx.N = (int)_dst < 0;
                    ctx.Z = _dst == 0;
                    ctx.C = _dst < _src0;
                    ctx.V = (~(_src0 ^ _src1) & (_src0 ^ _dst) & 0x80000000) != 0;
                    ctx.R0 = _dst;
                }
                // POP {R4,PC}
                ctx.R4 = Memory.Read32(ctx.R13, 1191724808u);
                ctx.R13 = ctx.R13 + 0x4;
                ctx.R1 = Memory.Read32(ctx.R13, 3037771024u);
                ctx.R13 = ctx.R13 + 0x4;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~(uint)1) != returnAddress)
                {
                    // A target inside this routine (0xEA bytes from 0x8002986) throws a JumpError;
                    // any other target goes through IndirectJump.
                    if ((target & ~(uint)1) - 0x8002986 < 0xEA)
                        throw Recomp.JumpError("TransformDirection1", 0x8002A6E, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Applies a fixed step: a negative direction (N != V with V cleared) is left
            /// unchanged, otherwise R4 becomes (R4 + offset) &amp; 7, e.g. 5 + 6 = 11 gives 3.
            /// lastEntry only changes the cycle charges by dropping one fetch and the branch to the
            /// shared tail.
            /// </summary>
            private static void OffsetDirection(RecompContext ctx, uint offset, bool lastEntry)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = (int)ctx.R4 < 0;
                ctx.V = false;
                if (ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(lastEntry ? 1u : 2u, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + offset;
                if (!lastEntry)
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0x7;
                ctx.R4 = ctx.R4 & ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            /// <summary>
            /// Puts range in R0 with MOVS flags and calls OtherRandInt with R14 set to callReturn,
            /// whose bit 0 is cleared for TryResumeAt; callers read the roll from R0 afterwards.
            /// Returns false only when an unwind is under way and cannot resume there, and callers
            /// then return at once.
            /// </summary>
            private static bool RollRandom(RecompContext ctx, uint range, uint callReturn)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = (int)range < 0;
                ctx.Z = range == 0;
                ctx.R0 = range;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = callReturn;
                Funcs.OtherRandInt(ctx);
                return !(Recomp.IsUnwinding && !Recomp.TryResumeAt(callReturn & ~(uint)1));
            }

            /// <summary>
            /// Leaves R1 modulo 8 in R0, with the remainder taking the sign of R1 as in C.
            /// </summary>
            private static void WrapDirection(RecompContext ctx)
            {
                ctx.R0 = ctx.R1;
                ctx.N = (int)ctx.R1 < 0;
                ctx.V = false;
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // A negative R1 gets 7 added so the arithmetic shift below rounds the quotient
                    // toward zero.
                    ctx.R0 = ctx.R1 + 0x7;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Clearing the low three bits gives the multiple of 8 to subtract; e.g. 13 gives
                // 13 - 8 = 5, while -3 gives (-3+7)>>3 = 0, so R0 stays -3.
                ctx.R0 = (uint)((int)ctx.R0 >> 3);
                ctx.R0 = ctx.R0 << 3;
                ctx.R0 = ctx.R1 - ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        }
    }
}
