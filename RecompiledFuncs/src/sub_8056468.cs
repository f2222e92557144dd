/*
 * Runs a game routine on an emulated CPU context, with arguments in R0–R3 plus two words on the
 * emulated stack, and returns a byte in R0. The R0 argument is tested with ShouldDisplayEntity.
 * When R2 is nonzero, a zero-terminated list of up to 65 words at R3 is also scanned for an entry
 * that passes the same test. A message is then shown, after buffering a name argument if a test
 * passed; the halfword at R1+2 chooses which of two message routines runs. If any test passed,
 * sub_8040BB0 and sub_8040DA0 run and sub_8040BB0's byte result is returned; otherwise sub_806CE68
 * runs and 0 is returned.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8056468(RecompContext ctx) {
            // The return address with its low state bit cleared; the epilogue compares the popped
            // return target against it to choose between a plain return and an indirect jump.
            uint lr = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(11,3,4,0,1);
            // Entry fetch cost is charged first, so pending scheduler events run before any
            // register or stack state changes.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Stores R4–R7 and R14 as five ascending words below the stack pointer; R13 moves only
            // after all stores, and SequentialSaving reduces the cost for the sequential burst.
            uint pushBase = ctx.R13 - 20; // 08056468: push {r4-r7,lr}
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4, ctx.R5);
            Memory.Write32(pushBase + 8, ctx.R6);
            Memory.Write32(pushBase + 12, ctx.R7);
            Memory.Write32(pushBase + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
            ctx.R13 = pushBase;
            // R8–R10 are saved by copying them into R5–R7 and pushing those, so the epilogue pops
            // them back through R3–R5 into R8–R10.
            ctx.R7 = ctx.R10; // 0805646a: mov r7, r10
            ctx.R6 = ctx.R9; // 0805646c: mov r6, r9
            ctx.R5 = ctx.R8; // 0805646e: mov r5, r8
            uint pushHighBase = ctx.R13 - 12; // 08056470: push {r5-r7}
            Memory.Write32(pushHighBase, ctx.R5);
            Memory.Write32(pushHighBase + 4, ctx.R6);
            Memory.Write32(pushHighBase + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushHighBase, 3);
            ctx.R13 = pushHighBase;
            // Reserves one local word at [R13]; the frame is now 4 + 12 + 20 = 36 bytes, so R13+36
            // and R13+40 address the first and second stacked arguments.
            ctx.R13 -= 4;
            // Incoming arguments move to callee-saved registers so they survive the calls below:
            // R6 from R0, R8 from R1, R9 from R2 and the list pointer R4 from R3.
            ctx.R6 = ctx.R0;
            ctx.R8 = ctx.R1;
            ctx.R9 = ctx.R2;
            ctx.R4 = ctx.R3;
            // The shift left then right by 24 keeps only the low byte of the second stacked
            // argument, so 0x1FF becomes 0xFF; the local slot is read back after the message step
            // to pick R2 for sub_8040BB0.
            ctx.R0 = Loads.Word(ctx.R13 + 40,234884608);
            ctx.R0 <<= 24;
            ctx.R0 >>= 24;
            Memory.Write32(ctx.R13,ctx.R0);
            // R10 carries the return value and starts at 0; only the sub_8040BB0 path overwrites
            // it.
            ctx.R0 = 0;
            ctx.R10 = ctx.R0;
            {
                // Copies R6 into R0 with flags set as by an add of zero: N and Z follow R6, and C
                // and V always end up false. The same pattern recurs before later calls.
                uint _left = ctx.R6;
                uint _right = 0;
                uint _result = _left + _right;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _result < _left;
                ctx.V = (int)((_left ^ _result) & (_right ^ _result)) < 0;
                ctx.R0 = _result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            // R14 gets the odd return address; after the call, an active unwind continues here
            // only if TryResumeAt accepts that address minus one, otherwise the method returns at
            // once.
            ctx.R14 = 134571151;
            Funcs.ShouldDisplayEntity(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134571150)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(8,0,0,0,0);
            ctx.R0 <<= 24;
            ctx.R0 >>= 24;
            // R7 becomes 1 for a nonzero byte result and 0 otherwise: for R0 = 5, -5 | 5 has bit
            // 31 set, so R1 >> 31 is 1; for R0 = 0 the OR is 0.
            ctx.R1 = 0u - ctx.R0;
            ctx.R1 |= ctx.R0;
            ctx.R7 = ctx.R1 >> 31;
            // A zero third argument skips the list scan, name buffering and message, going
            // straight to the final step with R7 from the first test alone.
            ctx.R2 = ctx.R9;
            {
                uint _cmp = ctx.R2;
                ctx.Z = _cmp == 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                // R5 counts slots from 0 while R4 advances one word per slot.
                ctx.R5 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                goto L_CheckSlot;

            L_NextSlot:
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                // Each loop pass checks the event deadline, so a long scan still lets scheduled
                // events run.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R4 += 4;
                ctx.R5 += 1;

            L_CheckSlot:
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                {
                    uint _left = ctx.R5;
                    uint _right = 64;
                    uint _result = _left - _right;
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.V = (int)((_left ^ _right) & (_left ^ _result)) < 0;
                }
                // Signed greater-than: the scan ends once R5 exceeds 64, so at most 65 slots (0 to
                // 64) are read.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
                    // A zero word ends the scan early and leaves R7 unchanged.
                    ctx.R0 = Loads.Word(ctx.R4,3490041861);
                    {
                        uint _cmp = ctx.R0;
                        uint _right = 0;
                        uint _result = _cmp - _right;
                        ctx.N = (int)_result < 0;
                        ctx.Z = _result == 0;
                        ctx.C = _cmp >= _right;
                        ctx.V = (int)((_cmp ^ _right) & (_cmp ^ _result)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        ctx.R14 = 134571189;
                        Funcs.ShouldDisplayEntity(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134571188)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                        // Only the low byte of the result counts: after the shift left by 24, Z is
                        // true exactly when that byte is zero, and the scan moves to the next
                        // slot.
                        ctx.R0 <<= 24;
                        {
                            uint _cmp = ctx.R0;
                            ctx.Z = _cmp == 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            goto L_NextSlot;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                        // The first slot that passes stops the scan and sets R7, which enables
                        // name buffering and the sub_8040BB0 path.
                        ctx.R7 = 1;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                {
                    uint _cmp = ctx.R7;
                    uint _right = 0;
                    uint _result = _cmp - _right;
                    ctx.Z = _result == 0;
                    ctx.C = _cmp >= _right;
                    ctx.V = (int)((_cmp ^ _right) & (_cmp ^ _result)) < 0;
                }
                // With R7 zero no message arguments are buffered and control goes straight to the
                // message display.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3,1,1,1,1);
                    ctx.R0 = 33742744;
                    // The word at R6+112 is passed as the argument value, with R2 cleared.
                    ctx.R1 = Loads.Word(ctx.R6 + 112,4028297242);
                    {
                        uint _result = 0;
                        ctx.N = (int)_result < 0;
                        ctx.Z = _result == 0;
                        ctx.R2 = _result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    ctx.R14 = 134571211;
                    Funcs.SetMessageArgument_2(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134571210)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
                    // The first stacked argument picks what is buffered: zero buffers a move name
                    // taken from R8, nonzero buffers an item name from that argument's low byte.
                    ctx.R0 = Loads.Word(ctx.R13 + 36,3507081481);
                    {
                        uint _left = ctx.R0;
                        uint _right = 0;
                        uint _result = _left - _right;
                        ctx.Z = _result == 0;
                        ctx.C = _left >= _right;
                        ctx.V = (int)((_left ^ _right) & (_left ^ _result)) < 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4,1,1,0,1);
                        ctx.R0 = 33742424;
                        ctx.R1 = ctx.R8;
                        {
                            uint _result = 0;
                            ctx.N = (int)_result < 0;
                            ctx.Z = _result == 0;
                            ctx.R2 = _result;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        ctx.R14 = 134571227;
                        Funcs.BufferMoveName(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134571226)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        goto L_ShowMessage;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5,1,1,1,1);
                    ctx.R0 = 33742424;
                    ctx.R2 = Loads.Word(ctx.R13 + 36,235474441);
                    ctx.R1 = ctx.R2 << 24;
                    {
                        uint _shifted = ctx.R1 >> 24;
                        // Carry takes bit 23, the last bit the right shift by 24 pushes out,
                        // matching a flag-setting shift.
                        ctx.C = (ctx.R1 & 0x800000) != 0;
                        ctx.R1 = _shifted;
                    }
                    {
                        uint _result = 0;
                        ctx.N = (int)_result < 0;
                        ctx.Z = _result == 0;
                        ctx.R2 = _result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    ctx.R14 = 134571251;
                    Funcs.BufferItemName(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134571250)) return;
                }

            L_ShowMessage:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3,1,1,1,1);
                ctx.R0 = ctx.R8;
                // The halfword at R8+2 is compared with 355. Equal selects
                // DisplayDungeonLoggableMessageFalse_Async and any other value the True variant;
                // both get R0 = R6 and R1 = R9.
                ctx.R1 = Loads.Halfword(ctx.R0 + 2,1115767425);
                ctx.R0 = 355;
                {
                    uint _result = ctx.R1 - ctx.R0;
                    ctx.Z = _result == 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                    {
                        uint _left = ctx.R6;
                        uint _right = 0;
                        uint _result = _left + _right;
                        ctx.N = (int)_result < 0;
                        ctx.Z = _result == 0;
                        ctx.C = _result < _left;
                        ctx.V = (int)((_left ^ _result) & (_right ^ _result)) < 0;
                        ctx.R0 = _result;
                    }
                    ctx.R1 = ctx.R9;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    ctx.R14 = 134571269;
                    Funcs.DisplayDungeonLoggableMessageTrue_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134571268)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    goto L_AfterMessage;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                {
                    uint _left = ctx.R6;
                    uint _right = 0;
                    uint _result = _left + _right;
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _result < _left;
                    ctx.V = (int)((_left ^ _result) & (_right ^ _result)) < 0;
                    ctx.R0 = _result;
                }
                ctx.R1 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134571289;
                Funcs.DisplayDungeonLoggableMessageFalse_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134571288)) return;
            }

        L_AfterMessage:
            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
            {
                // R7 zero leads to the sub_806CE68 call; nonzero runs sub_8040BB0 and then
                // sub_8040DA0.
                uint _cmp = ctx.R7;
                ctx.Z = _cmp == 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
                // The local slot holds the low byte of the second stacked argument: nonzero passes
                // R2 = 1 to sub_8040BB0, zero passes R2 = 0, with R0 = R6 and R1 = R8 either way.
                ctx.R2 = Loads.Word(ctx.R13,3489910787);
                {
                    uint _cmp = ctx.R2;
                    ctx.Z = _cmp == 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                    {
                        uint _left = ctx.R6;
                        uint _right = 0;
                        uint _result = _left + _right;
                        ctx.C = _result < _left;
                        ctx.V = (int)((_left ^ _result) & (_right ^ _result)) < 0;
                        ctx.R0 = _result;
                    }
                    ctx.R1 = ctx.R8;
                    {
                        uint _result = 1;
                        ctx.N = (int)_result < 0;
                        ctx.Z = _result == 0;
                        ctx.R2 = _result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    goto L_UpdateEntity;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                {
                    uint _left = ctx.R6;
                    uint _right = 0;
                    uint _result = _left + _right;
                    ctx.C = _result < _left;
                    ctx.V = (int)((_left ^ _result) & (_right ^ _result)) < 0;
                    ctx.R0 = _result;
                }
                ctx.R1 = ctx.R8;
                {
                    uint _result = 0;
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.R2 = _result;
                }

            L_UpdateEntity:
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134571317;
                Funcs.sub_8040BB0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134571316)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(7,0,0,0,0);
                // The low byte of sub_8040BB0's result becomes the return value in R10, which is
                // callee-saved and so survives the sub_8040DA0 call.
                ctx.R0 <<= 24;
                ctx.R0 >>= 24;
                ctx.R10 = ctx.R0;
                {
                    uint _left = ctx.R6;
                    uint _right = 0;
                    uint _result = _left + _right;
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _result < _left;
                    ctx.V = (int)((_left ^ _result) & (_right ^ _result)) < 0;
                    ctx.R0 = _result;
                }
                ctx.R1 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134571331;
                Funcs.sub_8040DA0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134571330)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                goto L_Return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2,0,2,0,2);
            // Loads the pointer at R6+112 and reads the byte at offset 70 from it, passing that
            // byte in R1 with R0 = R6.
            ctx.R0 = Loads.Word(ctx.R6 + 112,2013362177);
            ctx.R0 += 70;
            ctx.R1 = Memory.Read8(ctx.R0,4028035094);
            {
                uint _left = ctx.R6;
                uint _right = 0;
                uint _result = _left + _right;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _result < _left;
                ctx.V = (int)((_left ^ _result) & (_right ^ _result)) < 0;
                ctx.R0 = _result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 134571345;
            Funcs.sub_806CE68(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134571344)) return;

        L_Return:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4,0,2,1,2);
            // The return value moves into R0 before R10 is restored from the stack.
            ctx.R0 = ctx.R10;
            // Drops the local word, then pops the three saved high-register values into R3–R5 and
            // copies them to R8–R10, undoing the prologue in reverse.
            ctx.R13 = ctx.R13 + 4;
            {
                uint _hoist_addr = ctx.R13;
                uint _hoist_val = _hoist_addr;
                ctx.R3 = Memory.Read32(_hoist_val, 1184974497);
                ctx.R4 = Memory.Read32(_hoist_val + 4, 1184974497);
                ctx.R5 = Memory.Read32(_hoist_val + 8, 1184974497);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_hoist_val, 3);
                ctx.R13 = _hoist_addr + 12;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                uint _hoist_addr = ctx.R13;
                uint _hoist_val = _hoist_addr;
                // Restores the caller's R4–R7 from the first push.
                ctx.R4 = Memory.Read32(_hoist_val, 1191724808);
                ctx.R5 = Memory.Read32(_hoist_val + 4, 1191724808);
                ctx.R6 = Memory.Read32(_hoist_val + 8, 1191724808);
                ctx.R7 = Memory.Read32(_hoist_val + 12, 1191724808);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_hoist_val, 4);
                ctx.R13 = _hoist_addr + 16;
            }
            {
                uint _hoist_addr = ctx.R13;
                uint _hoist_val = _hoist_addr;
                // The saved R14 is popped into R1 as the return target.
                ctx.R1 = Memory.Read32(_hoist_val, 0);
                ctx.R13 = _hoist_addr + 4;
                uint tgt = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(tgt, (tgt & 1) != 0);
                // A target equal to the entry return address leaves the method as a normal return.
                // A target inside this function's own body past its entry raises Recomp.JumpError,
                // and any other target is handed to Recomp.IndirectJump.
                if ((tgt & ~1U) != lr) {
                    if ((tgt & ~1U) is >= 0x0805646A and < 0x08056562) {
                        throw Recomp.JumpError("sub_8056468", 0x08056560, tgt);
                    }
                    Recomp.IndirectJump(ctx, tgt);
                    return;
                }
            }
        }
    }
}
