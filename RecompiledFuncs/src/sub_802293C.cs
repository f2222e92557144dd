/*
 * Emulates a Thumb routine on the shared RecompContext registers, charging its cycle cost to
 * Scheduler.Cycles and servicing events when that count reaches NextEvent. It saves R4–R8 and LR
 * on the emulated stack, loads a state pointer from a fixed slot and restores windows from
 * state+328. It then branches on the first word of the object that the state's first field points
 * to. Each branch either copies 24-byte tables from ROM into the state, calls two helpers and
 * stores a halfword, or skips straight to the shared tail. The tail resets input, shows windows
 * from state+328, pops the saved registers and returns to LR or jumps indirectly.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;

using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            // sub_802293C @ 0x0802293C
            public static void sub_802293C(RecompContext ctx)
            {
                // Bit 0 (the Thumb bit) is cleared so this value can be compared with the popped
                // return address, which is masked the same way before the comparison at the end.
                uint saved_lr = ctx.R14 & 0xFFFFFFFEu;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 3, 2, 2, 0);
                // Pending scheduler events are serviced here at entry and again at the top of
                // every pass of the copy loop, each time the cycle count has reached NextEvent.
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // 0802293C: push LR,R7,R6,R5,R4
                // push: Rlist=0xF0, LR=1 (SP=R13)
                {
                    // The push stores R4, R5, R6, R7 and R14 at ascending addresses from SP-20 to
                    // SP-4. The pops at the end read them back in the same order, so this layout
                    // and those reads must change together.
                    var __sp = ctx.R13;
                    var __a = __sp - 20;
                    Memory.Write32(__a, ctx.R4);
                    Memory.Write32(__a + 4, ctx.R5);
                    Memory.Write32(__a + 8, ctx.R6);
                    Memory.Write32(__a + 12, ctx.R7);
                    Memory.Write32(__a + 16, ctx.R14);
                    // Five consecutive word stores are charged less than five separate ones: the
                    // amount CPUTiming.SequentialSaving gives for a burst of 5 words at __a is
                    // taken off the count.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__a, 5);
                    ctx.R13 = __sp - 20;
                }

                // 0802293E: mov   r7, r8
                ctx.R7 = ctx.R8;

                // 08022940: push  {r7}
                {
                    // Thumb push can only list the low registers and LR, so R8 is first copied
                    // into R7 and pushed on its own. This puts it in the lowest stack slot, and
                    // the first pop of the epilogue reads it back.
                    var _sp = ctx.R13;
                    Memory.Write32(_sp - 4, ctx.R7);
                    ctx.R13 = _sp - 4;
                }

                // R4 holds the address of the fixed slot, not the pointer itself. The calls and
                // copies below reread the slot through R4 whenever they need the current state
                // pointer.
                ctx.R4 = 0x0203B294u;

                // R0 becomes the state pointer stored in the slot. Adding 0xA4<<1 = 328 to it
                // forms the single argument passed in R0 to RestoreSavedWindows.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x00490049u);

                // 08022946: movs  r1, #0xa4
                ctx.R1 = 0xa4;

                // 08022948: lsls  r1, r1, #1
                ctx.R1 = ((uint)164 << (int)(1 & 31));

                {
                    // This adds with full flags: C is the unsigned carry (the result wrapped below
                    // a), and V is set when both operands share a sign that the result does not.
                    uint a = ctx.R0;
                    uint b = ctx.R1;
                    uint r = a + b;
                    ctx.N = (int)r < 0;
                    ctx.Z = r == 0;
                    ctx.C = r < a;
                    ctx.V = (((a ^ r) & (b ^ r)) >> 31) != 0;
                    ctx.R0 = r;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // 0802294C: bl    RestoreSavedWindows
                ctx.R14 = 0x08022950u | 1u;
                Funcs.RestoreSavedWindows(ctx);
                // Each call is followed by this check. If the callee started an unwind and
                // execution cannot resume at this return address, the function returns at once
                // without popping its stack frame.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08022950u)) { return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);

                // R1 is the state pointer reread through R4, and R0 is the first word it points
                // to. That word picks the path: 3 goes to lbl_080229A6, signed values above 3 go
                // to lbl_08022966, 2 goes to lbl_0802295A, and anything else (0, 1, negatives)
                // goes to the copy loop at lbl_080229B4.
                ctx.R1 = Loads.Word(ctx.R4, 0x28032803u);
                ctx.R0 = Loads.Word(ctx.R1, 0xD025D025u);

                // cmp   r0, #3
                ctx.Z = ctx.R0 - 0x3 == 0;

                // Only Z is needed for this equality test, because the next block recomputes N, Z
                // and V from the same comparison.
                if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto lbl_080229A6; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                { uint a = ctx.R0; uint b = 3; ctx.N = (((a - b) >> 31) & 1) != 0; ctx.Z = unchecked(a - b) == 0; ctx.V = ((((a ^ b) & (a ^ unchecked(a - b))) >> 31) & 1) != 0; if (!ctx.Z && ctx.N == ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto lbl_08022966; } }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                // cmp   r0, #2
                { uint a = ctx.R0; uint b = 2; ctx.N = (((a - b) >> 31) & 1) != 0; ctx.Z = unchecked(a - b) == 0; ctx.C = a >= b; ctx.V = ((((a ^ b) & (a ^ unchecked(a - b))) >> 31) & 1) != 0; }

                // beq   lbl_0802295A
                if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto lbl_0802295A; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Values of 0, 1 and all negative values reach here and fall into the default copy
                // loop.
                goto lbl_080229B4;

            // Only values above 3 arrive here. Values 10 through 16 skip straight to the tail; 4
            // to 9 and anything above 16 run the copy loop. For example, 12 is neither above 16
            // nor below 10, so it skips; 20 goes to the loop.
            lbl_08022966:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                // cmp   r0, #0x10
                { uint a = ctx.R0; uint b = 16; ctx.N = (((a - b) >> 31) & 1) != 0; ctx.Z = unchecked(a - b) == 0; ctx.V = ((((a ^ b) & (a ^ unchecked(a - b))) >> 31) & 1) != 0; }

                // bgt   lbl_080229B4
                if (!ctx.Z && ctx.N == ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto lbl_080229B4; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                // cmp   r0, #0xa
                { uint a = ctx.R0; uint b = 10; ctx.N = (((a - b) >> 31) & 1) != 0; ctx.Z = unchecked(a - b) == 0; ctx.C = a >= b; ctx.V = ((((a ^ b) & (a ^ unchecked(a - b))) >> 31) & 1) != 0; }

                // blt   lbl_080229B4
                if (ctx.N != ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto lbl_080229B4; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto lbl_08022A10;

            // This is the path for a value of 2: call sub_8022D2C, copy one table into the state,
            // call sub_8012CAC, then store a halfword.
            lbl_0802295A:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // bl    sub_8022D2C
                ctx.R14 = 0x08022976u | 1u;
                Funcs.sub_8022D2C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08022976u)) { return; }
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 1, 2, 5, 2);

                // R2 becomes state + (0xBC<<1 = 376). R0 keeps 376 so that the same offset can be
                // reused after the table copy.
                ctx.R2 = Loads.Word(ctx.R4, 0x00400040u);

                // movs  r0, #0xbc
                ctx.R0 = 0xBC;

                // lsls  r0, r0, #1
                ctx.R0 = ((uint)188 << (int)(1 & 31));

                // adds  r2, r2, r0
                ctx.R2 = ctx.R2 + ctx.R0;

                // ldr   r1, =0x080DC5BC
                ctx.R1 = 0x080DC5BCu;

                {
                    // This is a load-multiple with writeback. R1 advances by 12, so the second
                    // load continues where the first stopped. Together the two load/store pairs
                    // move 24 bytes from the table at 0x080DC5BC to state+376 through state+399.
                    uint _s = ctx.R1;
                    uint _d = _s;
                    ctx.R3 = Memory.Read32(_d, 0xC9A8C9A8u);
                    ctx.R5 = Memory.Read32(_d + 4, 0xC9A8C9A8u);
                    ctx.R6 = Memory.Read32(_d + 8, 0xC9A8C9A8u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_d, 3);
                    ctx.R1 = _s + 12;
                }

                {
                    uint _s = ctx.R2;
                    uint _d = _s;
                    Memory.Write32(_d, ctx.R3);
                    Memory.Write32(_d + 4, ctx.R5);
                    Memory.Write32(_d + 8, ctx.R6);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_d, 3);
                    ctx.R2 = _s + 12;
                }

                {
                    uint _s = ctx.R1;
                    uint _d = _s;
                    // R7 is used as scratch here; the value it held is already saved on the stack.
                    ctx.R3 = Memory.Read32(_d, 0x68216821u);
                    ctx.R5 = Memory.Read32(_d + 4, 0x68216821u);
                    ctx.R7 = Memory.Read32(_d + 8, 0x68216821u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_d, 3);
                    ctx.R1 = _s + 12;
                }

                {
                    uint _s = ctx.R2;
                    uint _d = _s;
                    Memory.Write32(_d, ctx.R3);
                    Memory.Write32(_d + 4, ctx.R5);
                    Memory.Write32(_d + 8, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_d, 3);
                    ctx.R2 = _s + 12;
                }

                // The state pointer is reread. R0 becomes state+376, since R0 still holds 376, and
                // R1 becomes state+248 (0xF8). These are the two arguments passed to sub_8012CAC.
                ctx.R1 = Loads.Word(ctx.R4, 0x31F831F8u);

                // adds  r0, r1, r0
                ctx.R0 = ctx.R1 + ctx.R0;

                {
                    uint a = ctx.R1;
                    uint b = 0x0F8u;
                    uint r = a + b;
                    ctx.N = (int)r < 0;
                    ctx.Z = r == 0;
                    ctx.C = r < a;
                    ctx.V = (((a ^ r) & (b ^ r)) >> 31) != 0;
                    ctx.R1 = (uint)r;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // bl    sub_8012CAC
                ctx.R14 = 0x08022992u | 1u;
                Funcs.sub_8012CAC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08022992u)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);

                // After the call, R0 = state + (0xC2<<1 = 388), and the constant 6 is stored there
                // as a halfword.
                ctx.R0 = Loads.Word(ctx.R4, 0x00760076u);

                // movs  r6, #0xc2
                ctx.R6 = 0xC2;

                // lsls  r6, r6, #1
                ctx.R6 = ((uint)194 << (int)(1 & 31));

                {
                    uint a = ctx.R0;
                    uint b = ctx.R6;
                    uint r = a + b;
                    ctx.C = r < a;
                    ctx.V = (((a ^ r) & (b ^ r)) >> 31) != 0;
                    ctx.R0 = (uint)r;
                }
                // These are the flags of movs r1, #6: N and Z both come out false because the
                // constant is positive and non-zero.
                ctx.N = (int)6 < 0; ctx.Z = 6 == 0; ctx.R1 = (uint)6u;
                Memory.Write16((uint)ctx.R0, (ushort)ctx.R1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto lbl_08022A10;

            // This is the path for a value of 3. R1 still holds the state pointer loaded before
            // the branch. Adding 0xB0<<1 = 352 places the 24 bytes from the table at 0x080DC5D4 at
            // state+352 through state+375.
            lbl_080229A6:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 1, 4, 1);
                // movs  r7, #0xb0
                ctx.R7 = 0xB0;

                // lsls  r7, r7, #1
                ctx.R7 = ((uint)176 << (int)(1 & 31));

                {
                    uint a = ctx.R1;
                    uint b = ctx.R7;
                    uint r = a + b;
                    ctx.N = (int)r < 0; ctx.Z = r == 0;
                    ctx.C = r < a;
                    ctx.V = (((a ^ r) & (b ^ r)) >> 31) != 0;
                    ctx.R1 = (uint)r;
                }

                // ldr   r0, =0x080DC5D4
                ctx.R0 = 0x080DC5D4u;

                {
                    uint _s = ctx.R0, _d = _s;
                    ctx.R2 = Memory.Read32(_d, 0xC8E0C8E0u);
                    ctx.R3 = Memory.Read32(_d + 4, 0xC8E0C8E0u);
                    // R4 is overwritten here. The tail does not depend on it, because it reloads
                    // the slot from a constant instead of through R4.
                    ctx.R4 = Memory.Read32(_d + 8, 0xC8E0C8E0u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_d, 3);
                    ctx.R0 = _s + 12;
                }

                {
                    uint _s = ctx.R1, _d = _s;
                    Memory.Write32(_d, ctx.R2); Memory.Write32(_d + 4, ctx.R3); Memory.Write32(_d + 8, ctx.R4);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_d, 3);
                    ctx.R1 = _s + 12;
                }

                {
                    uint _s = ctx.R0, _d = _s;
                    ctx.R5 = Memory.Read32(_d, 0xE017E017u);
                    ctx.R6 = Memory.Read32(_d + 4, 0xE017E017u);
                    ctx.R7 = Memory.Read32(_d + 8, 0xE017E017u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_d, 3);
                    ctx.R0 = _s + 12;
                }

                {
                    uint _s = ctx.R1, _d = _s;
                    Memory.Write32(_d, ctx.R5); Memory.Write32(_d + 4, ctx.R6); Memory.Write32(_d + 8, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_d, 3);
                    ctx.R1 = _s + 12;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // b       lbl_08022A10
                goto lbl_08022A10;

            // This sets up the default loop. R12 holds the slot address, R8 the base offset 328,
            // and R4 the source table. R3 is a byte offset that grows by 24 each pass, and R2
            // counts down from 3.
            lbl_080229B4:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 2, 0, 2);

                ctx.R0 = 0x0203B294u;

                // mov     r12, r0
                ctx.R12 = ctx.R0;

                // movs    r1, #0xa4
                ctx.R1 = 0xA4;

                // lsls    r1, r1, #1
                ctx.R1 = ((uint)164 << (int)(1 & 0x1F));

                // mov     r8, r1
                ctx.R8 = ctx.R1;

                // ldr     r4, =0x080DC5A4
                ctx.R4 = 0x080DC5A4u;

                // movs    r3, #0x0
                ctx.R3 = 0x0;

                // movs    r2, #0x3
                ctx.R2 = 0x3;

                // Traced: R2 goes 3→2→1→0→-1, and bge keeps looping while the result is not
                // negative, so the body runs four times. R3 takes the values 0, 24, 48 and 72, so
                // the writes land at state+328, +352, +376 and +400. R0 is reset from R4 on each
                // pass, so every slot gets the same 24 bytes.
                while (true)
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 3, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    // mov     r5, r12
                    ctx.R5 = ctx.R12;

                    // The state pointer is reread from the slot on every pass rather than kept in
                    // a register.
                    ctx.R1 = Loads.Word(ctx.R5, 0x44414441u);

                    // adds    r1, r1, r3
                    ctx.R1 = ctx.R1 + ctx.R3;

                    // add     r1, r8
                    ctx.R1 = ctx.R1 + ctx.R8;

                    // mov     r0, r4
                    ctx.R0 = ctx.R4;

                    {
                        uint _s = ctx.R0;
                        uint _d = _s;
                        ctx.R5 = Memory.Read32(_d, 0xC8E0C8E0u);
                        ctx.R6 = Memory.Read32(_d + 4, 0xC8E0C8E0u);
                        ctx.R7 = Memory.Read32(_d + 8, 0xC8E0C8E0u);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_d, 3);
                        ctx.R0 = _s + 12;
                    }

                    {
                        uint _s = ctx.R1;
                        uint _d = _s;
                        Memory.Write32(_d, ctx.R5);
                        Memory.Write32(_d + 4, ctx.R6);
                        Memory.Write32(_d + 8, ctx.R7);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_d, 3);
                        ctx.R1 = _s + 12;
                    }

                    {
                        uint _s = ctx.R0;
                        uint _d = _s;
                        ctx.R5 = Memory.Read32(_d, 0x33183318u);
                        ctx.R6 = Memory.Read32(_d + 4, 0x33183318u);
                        ctx.R7 = Memory.Read32(_d + 8, 0x33183318u);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_d, 3);
                        ctx.R0 = _s + 12;
                    }

                    {
                        uint _s = ctx.R1;
                        uint _d = _s;
                        Memory.Write32(_d, ctx.R5);
                        Memory.Write32(_d + 4, ctx.R6);
                        Memory.Write32(_d + 8, ctx.R7);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_d, 3);
                        ctx.R1 = _s + 12;
                    }

                    // adds    r3, #0x18
                    ctx.R3 = ctx.R3 + 24;

                    // subs    r2, #0x1
                    {
                        // Subtracting 1 from 0 wraps to 0xFFFFFFFF, which sets N. That negative
                        // result is what ends the loop.
                        uint a = ctx.R2;
                        uint b = (uint)1;
                        uint r = a - b;
                        ctx.N = (r >> 31) != 0;
                        ctx.Z = r == 0;
                        ctx.C = a >= b;
                        ctx.V = (((a ^ b) & (a ^ r)) >> 31) != 0;
                        ctx.R2 = (uint)r;
                    }

                    // cmp     r2, #0x0
                    {
                        uint a = ctx.R2;
                        uint b = 0;
                        ctx.N = ((a - b) >> 31) != 0;
                        ctx.Z = unchecked(a - b) == 0;
                        ctx.C = a >= b;
                        ctx.V = ((((a ^ b) & (a ^ unchecked(a - b))) >> 31) & 1) != 0;
                    }

                    // bge
                    if (ctx.N == ctx.V)
                    {
                        // Loop iteration goes back to the top, where the cycle charge and event
                        // check run again.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        continue;
                    }

                    break;
                }

            // All paths meet here: the value-2 and value-3 paths, the skip for values 10 through
            // 16, and the exit of the loop.
            lbl_08022A10:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // bl      ResetUnusedInputStruct
                ctx.R14 = 0x080229EAu | 1u;
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080229EAu)) { return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);

                // The slot is reloaded from a constant because R4 may have been overwritten on the
                // value-3 path. ShowWindows then receives R0 = state+328, R1 = 1 and R2 = 1.
                ctx.R0 = 0x0203B294u;

                ctx.R0 = Loads.Word(ctx.R0, 0x00760076u);

                // movs    r6, #0xa4
                ctx.R6 = 0xA4;

                // lsls    r6, r6, #1
                ctx.R6 = ((uint)164 << (int)(1 & 0x1F));

                {
                    uint a = ctx.R0;
                    uint b = ctx.R6;
                    uint r = a + b;
                    ctx.C = r < a;
                    ctx.V = (((a ^ r) & (b ^ r)) >> 31) != 0;
                    ctx.R0 = (uint)r;
                }

                // movs    r1, #0x1
                ctx.R1 = 0x1;

                {
                    uint _r = 0x1;
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0;
                    ctx.R2 = (uint)_r;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // bl      ShowWindows
                ctx.R14 = 0x080229FCu | 1u;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080229FCu)) { return; }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);

                // pop	{r3}
                {
                    // Pops run in the reverse order of the pushes, so the first word is the R8
                    // value saved by the second push, passed through R3.
                    uint _s = ctx.R13, _d = _s;
                    ctx.R3 = Memory.Read32(_d, 0xBCF0BCF0u);
                    ctx.R13 = _s + 4;
                }
                ctx.R8 = ctx.R3;

                {
                    // The next four words restore R4 to R7 from the first push, leaving only the
                    // saved LR word on the stack.
                    uint _s = ctx.R13, _d = _s;
                    ctx.R4 = Memory.Read32(_d, 0x47004700u);
                    ctx.R5 = Memory.Read32(_d + 4, 0x47004700u);
                    ctx.R6 = Memory.Read32(_d + 8, 0x47004700u);
                    ctx.R7 = Memory.Read32(_d + 12, 0x47004700u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_d, 4);
                    ctx.R13 = _s + (uint)(4 + 4 + 4 + 4);
                }

                {
                    // The saved LR word is loaded into R0 and the cycles for the jump are charged.
                    // If its masked value equals saved_lr, the function simply returns.
                    uint _sp2 = ctx.R13, _da2 = _sp2;
                    ctx.R0 = Memory.Read32(_da2, 0u);
                    ctx.R13 = _sp2 + 4;
                    uint _lr_val = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_lr_val, (_lr_val & 1) != 0);
                    uint _rb = _lr_val & ~1u;
                    if (_rb != saved_lr)
                    {
                        // The unsigned subtraction wraps addresses below 0x0802293E to large
                        // numbers, so this one compare tests the range of 210 bytes starting
                        // there. A target in that range throws JumpError. Any other target that
                        // differs from saved_lr goes through IndirectJump.
                        if (_rb - 0x0802293Eu < 210u)
                            throw Recomp.JumpError(nameof(sub_802293C), 0x08022A04u, _lr_val);
                        Recomp.IndirectJump(ctx, _lr_val);
                    }
                }
            }
        }
    }
}
