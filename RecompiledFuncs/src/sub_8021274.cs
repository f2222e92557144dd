/*
 * Runs one step of input handling and returns a result code in R0. When the low byte of the
 * incoming R0 is zero, it calls sub_8013660 on the word stored at 33796736 plus 0x40 and returns
 * 0. Otherwise it reads a code from GetKeyPress and branches on it: 2 plays sound 1 and returns 2,
 * 4 plays sound 4 and returns 4, and 1 runs a check that always returns 3. Any other code goes
 * through MenuCursorUpdate and returns 0 or 1. Every path pushes R4 and the return address on
 * entry and meets at L4, which restores R4 and returns; cycles are charged to Scheduler along the
 * way.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using Loads = LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes its argument in R0 and returns the code in R0. R4 and R13 come back as they were
        /// on entry, while R1 is left holding the popped return address.
        /// </summary>
        public static void sub_8021274(RecompContext ctx)
        {
            // Kept so the exit can tell a plain return to the caller from a jump somewhere else.
            uint targetFunction = ctx.R14 & ~1u; // Strip the thumb bit. This gets set when the game uses a branch instruction.

            // Charges the opening fetches first, then lets pending scheduler events run once the
            // count has reached NextEvent, so they are not delayed past their time.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // R4 goes to the lower word and R14 4 bytes above it, and SP drops by 8 only after
            // both writes; L4 pops them back in that same order.
            uint stackPointer = ctx.R13;
            uint stackAddress = stackPointer - 8;
            Memory.Write32(stackAddress, ctx.R4);
            Memory.Write32(stackAddress + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackAddress, 2);
            ctx.R13 = stackPointer - 8;

            // The shift keeps only the low byte of the argument, in the top bits, so the zero test
            // sees that byte alone: 0x100 becomes 0 and takes the zero path, while 0x01 becomes
            // 0x01000000.
            ctx.R0 = ctx.R0 << 24;
            uint _value2 = ctx.R0;
            ctx.Z = _value2 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                // The word stored at this fixed address is used as a base pointer; the call
                // receives that base plus 0x40.
                ctx.R0 = 33796736;
                ctx.R0 = Loads.Word(ctx.R0, 4159895538);
                uint _value = ctx.R0;
                uint _value5 = (uint)0x40;
                uint value = _value + _value5;

                // Flags follow a Thumb ADDS: C is set when the unsigned sum wraps, and V is set
                // when both operands share a sign the result lacks; 0x7FFFFFF0 + 0x40 gives
                // 0x80000030 with V set and C clear.
                ctx.N = ((int)value) < 0;
                ctx.Z = value == 0;
                ctx.C = value < _value;
                ctx.V = (int)(((_value ^ value) & (_value5 ^ value)) & 0x80000000) != 0;

                ctx.R0 = value;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the return address with bit 0 set for Thumb state. If the callee
                // started an unwind, execution carries on here only when TryResumeAt accepts this
                // address with bit 0 cleared; otherwise the method returns at once so the unwind
                // continues upward.
                ctx.R14 = 0x8021287;
                Funcs.sub_8013660(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021286)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // The zero-byte path always returns 0.
                uint _value3 = (uint)0x0;
                value = _value3;

                ctx.N = ((int)value) < 0;
                ctx.Z = value == 0;

                ctx.R0 = value;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L4;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // R4 keeps the fixed address across GetKeyPress because R4 is callee-saved under the
            // ARM calling convention, which lets L0 reload the base through it.
            ctx.R4 = 33796736;
            ctx.R0 = Loads.Word(ctx.R4, 4159830001);
            uint _value4 = ctx.R0;
            uint _value6 = (uint)0x40;
            uint value2 = _value4 + _value6;

            ctx.N = ((int)value2) < 0;
            ctx.Z = value2 == 0;
            ctx.C = value2 < _value4;
            ctx.V = (int)(((_value4 ^ value2) & (_value6 ^ value2)) & 0x80000000) != 0;

            ctx.R0 = value2;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802129B;
            Funcs.GetKeyPress(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802129A)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // The code from GetKeyPress is compared with 2 as a Thumb CMP would; if equal, control
            // skips the else block and reaches the sound-1 path.
            uint _value7 = ctx.R0;
            uint _value8 = (uint)0x2;
            uint value3 = _value7 - _value8;

            ctx.Z = value3 == 0;
            ctx.C = _value7 >= _value8;
            ctx.V = (int)(((_value7 ^ _value8) & (_value7 ^ value3)) & 0x80000000) != 0;

            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint _value9 = ctx.R0;
                uint _value10 = (uint)0x2;
                uint value4 = _value9 - _value10;

                ctx.N = ((int)value4) < 0;
                ctx.Z = value4 == 0;
                ctx.V = (int)(((_value9 ^ _value10) & (_value9 ^ value4)) & 0x80000000) != 0;

                // Not Z with N equal to V is the signed greater-than test: code 3 gives 3-2=1 with
                // N and V clear, so it moves on to the compare with 4, while 1, 0 or a negative
                // code takes the else branch.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Among codes below 2, only 1 reaches L0; the rest go to L3.
                    uint value5 = ctx.R0 - 1u;

                    ctx.Z = value5 == 0;

                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint _value17 = ctx.R0;
                uint _value18 = (uint)0x4;
                // Above 2, only code 4 reaches L2; 3 and larger codes go to L3.
                uint value6 = _value17 - _value18;

                ctx.Z = value6 == 0;
                ctx.C = _value17 >= _value18;
                ctx.V = (int)(((_value17 ^ _value18) & (_value17 ^ value6)) & 0x80000000) != 0;

                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            }
            // Code 2 plays sound 1 and returns 2.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint _value19 = (uint)0x1;
            uint value7 = _value19;

            ctx.N = ((int)value7) < 0;
            ctx.Z = value7 == 0;

            ctx.R0 = value7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80212B9;
            Funcs.PlayMenuSoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80212B8)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint _value20 = (uint)0x2;
            uint value8 = _value20;

            ctx.N = ((int)value8) < 0;
            ctx.Z = value8 == 0;

            ctx.R0 = value8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L4;
        L0:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // L0 handles code 1: it reloads the base through R4 and reads the word at base+0x3C.
            // Unless that word equals 2, control falls to the sound-0 path and returns 3.
            ctx.R0 = Loads.Word(ctx.R4, 671229954);
            ctx.R0 = Loads.Word(ctx.R0 + (uint)(0x3c), 3507736851);
            uint _value15 = ctx.R0;
            uint _value16 = (uint)0x2;
            uint value9 = _value15 - _value16;

            ctx.N = ((int)value9) < 0;
            ctx.Z = value9 == 0;
            ctx.C = _value15 >= _value16;
            ctx.V = (int)(((_value15 ^ _value16) & (_value15 ^ value9)) & 0x80000000) != 0;

            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80212C9;
                Funcs.sub_802132C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80212C8)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // The shift pair cuts sub_802132C's result to 8 bits (0x1234 becomes 0x34) before
                // it is passed to GetFriendAreaPrice.
                ctx.R0 = ctx.R0 << 24;
                uint _value30 = (uint)ctx.R0 >> 24;
                uint value10 = _value30;

                ctx.N = ((int)value10) < 0;
                ctx.Z = value10 == 0;
                ctx.C = ((ctx.R0 & (1u << 23)) != 0);

                ctx.R0 = value10;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80212D1;
                Funcs.GetFriendAreaPrice(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80212D0)) return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                // The price returned in R0 is compared with the word at offset 0x98 << 2 = 0x260
                // from the pointer stored at 33797216.
                ctx.R1 = 33797216;
                ctx.R1 = Loads.Word(ctx.R1, 9568402);
                ctx.R2 = (uint)(0x98);
                ctx.R2 = ctx.R2 << 2;
                ctx.R1 = ctx.R1 + ctx.R2;
                ctx.R1 = Loads.Word(ctx.R1, 3708148997);
                uint _value21 = ctx.R0;
                uint _value22 = ctx.R1;
                uint value11 = _value21 - _value22;

                ctx.N = ((int)value11) < 0;
                ctx.Z = value11 == 0;
                ctx.C = _value21 >= _value22;
                ctx.V = (int)(((_value21 ^ _value22) & (_value21 ^ value11)) & 0x80000000) != 0;

                // Z or N not equal to V is signed less-or-equal: a price not above that word falls
                // to the sound-0 path, and a larger price plays sound 2 instead. Both return 3
                // through L1.
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint _value23 = (uint)0x2;
                    uint value12 = _value23;

                    ctx.N = ((int)value12) < 0;
                    ctx.Z = value12 == 0;

                    ctx.R0 = value12;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80212E7;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80212E6)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
            }
            // Sound 0 is played here, then control falls into L1.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint _value25 = (uint)0x0;
            uint value13 = _value25;

            ctx.N = ((int)value13) < 0;
            ctx.Z = value13 == 0;

            ctx.R0 = value13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80212F3;
            Funcs.PlayMenuSoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80212F2)) return;
        // L1 sets return code 3 for both outcomes of the code-1 check.
        L1:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint _value26 = (uint)0x3;
            uint value14 = _value26;

            ctx.N = ((int)value14) < 0;
            ctx.Z = value14 == 0;

            ctx.R0 = value14;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L4;
        L2:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint _value27 = (uint)0x4;
            uint value15 = _value27;

            ctx.N = ((int)value15) < 0;
            ctx.Z = value15 == 0;

            ctx.R0 = value15;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80212FD;
            Funcs.PlayMenuSoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80212FC)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint _value28 = (uint)0x4;
            uint value16 = _value28;

            ctx.N = ((int)value16) < 0;
            ctx.Z = value16 == 0;

            ctx.R0 = value16;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L4;
        L3:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 33796736;
            ctx.R0 = Loads.Word(ctx.R0, 553722113);
            uint _value24 = ctx.R0;
            uint _value29 = (uint)0x40;
            uint value17 = _value24 + _value29;

            ctx.C = value17 < _value24;
            ctx.V = (int)(((_value24 ^ value17) & (_value29 ^ value17)) & 0x80000000) != 0;

            ctx.R0 = value17;
            uint _value31 = (uint)0x1;
            uint value18 = _value31;

            ctx.N = ((int)value18) < 0;
            ctx.Z = value18 == 0;

            ctx.R1 = value18;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802130D;
            Funcs.MenuCursorUpdate(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802130C)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of MenuCursorUpdate's result is tested. If that byte is zero the
            // method returns 0; otherwise it calls sub_8021410, then sub_8021494, and returns 1.
            ctx.R0 = (uint)ctx.R0 << 24;
            uint _value32 = ctx.R0;
            uint _value33 = (uint)0x0;
            uint value19 = _value32 - _value33;

            ctx.N = ((int)value19) < 0;
            ctx.Z = value19 == 0;
            ctx.C = _value32 >= _value33;
            ctx.V = (int)(((_value32 ^ _value33) & (_value32 ^ value19)) & 0x80000000) != 0;

            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint _value34 = (uint)0x0;
                uint value20 = _value34;

                ctx.N = ((int)value20) < 0;
                ctx.Z = value20 == 0;

                ctx.R0 = value20;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L4;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8021321;
            Funcs.sub_8021410(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021320)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8021325;
            Funcs.sub_8021494(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021324)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint _value35 = (uint)0x1;
            uint value21 = _value35;

            ctx.N = ((int)value21) < 0;
            ctx.Z = value21 == 0;

            ctx.R0 = value21;
        // L4 is the single exit, and every path arrives here with its return code already in R0.
        L4:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // R4 is popped first and the return address second, into R1, so R0 keeps the return
            // code; SP ends back at its entry value.
            uint _stackPointer4 = ctx.R13;
            uint _stackAddress4 = _stackPointer4;
            ctx.R4 = Memory.Read32(_stackAddress4, 1191724808);
            ctx.R13 = _stackPointer4 + 4;
            uint _stackPointer5 = ctx.R13;
            uint _stackAddress5 = _stackPointer5;
            ctx.R1 = Memory.Read32(_stackAddress5, 1208502280);
            ctx.R13 = _stackPointer5 + 4;
            uint returnAddress = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1) != 0);
            // When the popped address matches the one seen at entry, the C# call simply returns.
            // Any other address is treated as a jump: one inside this method's body after its
            // entry point raises JumpError, and anything else is handed to IndirectJump.
            if ((returnAddress & ~1u) != targetFunction)
            {
                if ((returnAddress & ~1u) is >= 0x8021276 and < 0x802132C) // Native function
                {
                    throw Recomp.JumpError("sub_8021274", 0x802132A, returnAddress);
                }
                Recomp.IndirectJump(ctx, returnAddress);
            }
        }
    }
}
