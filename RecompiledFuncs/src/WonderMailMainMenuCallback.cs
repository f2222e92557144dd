/*
 * Runs one step of a menu whose current state is a byte. It reads a pointer from a fixed global
 * word, reads a byte through it, and uses that byte (0–19) to pick a code address from a word
 * table, then runs the matching block. The blocks open dialogue boxes or windows, copy or clear
 * fixed-size regions of the structure that pointer leads to (called p below), and stop or start
 * music, all by setting the emulated R0–R3 and stack words and then calling other routines in
 * Funcs. Paths that finish normally end at L22, which tears down the emulated stack frame built at
 * entry and returns or jumps through the saved R14. The Scheduler cycle counter is advanced block
 * by block, and any call can end the method early when Recomp reports unwinding.
 */
using System;
using AGBModern;
using LibRecomp;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Works only on ctx (registers R0–R14 and the N, Z, C, V flags) and emulated memory, with
        /// no C# parameters or return value, so what a caller sees is whatever registers and memory
        /// hold when the method returns.
        /// </summary>
        public static void WonderMailMainMenuCallback(RecompContext ctx)
        {
            // Bit 0 of R14 is a mode bit, not part of the address, so it is cleared here; the
            // epilogue compares the popped return target against this value to tell a normal
            // return from a redirected one.
            uint returnAddress = (ctx.R14 & 4294967294U);
            Cycles += 3 + CPUTiming.ROMFetch(3, 3, 3, 2, (uint)(1));
            // Pending scheduler events are serviced before any guest state changes whenever the
            // accumulated cycle count has reached the next event time.
            if (Cycles >= NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint stackPointer = ctx.R13;
            // The frame saves five words: R4, R5, R6, R7 and R14, at ascending addresses starting
            // 20 bytes below the incoming stack pointer, in the same order the epilogue reads them
            // back.
            uint pushBase = stackPointer - (uint)(20);
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + (uint)(4), ctx.R5);
            Memory.Write32(pushBase + (uint)(8), ctx.R6);
            Memory.Write32(pushBase + (uint)(12), ctx.R7);
            Memory.Write32(pushBase + (uint)(16), ctx.R14);
            // Multi-word transfers are charged per word and then refunded by SequentialSaving for
            // the consecutive accesses; the same pattern follows every block transfer in this
            // method.
            Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
            ctx.R13 = stackPointer - (uint)(20);
            // R8 is moved through R7, which is already saved, and pushed as a sixth word just
            // below the first five; the epilogue pops this word first and moves it back into R8.
            ctx.R7 = ctx.R8;
            uint stackTop = ctx.R13;
            Memory.Write32(stackTop - (uint)(4), ctx.R7);
            ctx.R13 = stackTop - (uint)(4);
            // Reserves 20 bytes (five words) of local space at the new stack top; the menu
            // dialogue calls below store their extra arguments in these words at SP+0 through
            // SP+16.
            ctx.R13 -= (uint)(20);
            ctx.R1 = (uint)(33797096);
            // R0 receives the pointer held in the global word, and the state byte is then read
            // from offset 0 of the structure it points to.
            ctx.R0 = Loads.Word(ctx.R1, (uint)(470686734));
            ctx.R0 = Memory.Read8(ctx.R0, (uint)(672344083));
            // R6 keeps the global address for the rest of the method; each block reloads p from it
            // with Loads.Word and relies on R6 still holding it after its calls.
            ctx.R6 = ctx.R1;
            {
                // Unsigned compare of the state byte with 19, setting flags as a subtraction
                // would: N and Z from the difference, C when no borrow occurs (left >= right), and
                // V when the operands differ in sign and the result's sign differs from the left
                // operand.
                uint left = ctx.R0;
                uint right = (uint)(19);
                uint result = left - right;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            }
            // Continues to the table dispatch when the state is unsigned lower than or equal to 19
            // (carry clear or zero set). For example, state 19 gives C=1, Z=1 and is dispatched,
            // while state 20 gives C=1, Z=0 and jumps straight to the epilogue, so out-of-range
            // states do nothing.
            if (!ctx.C || ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // The out-of-range branch still charges its taken-branch cycles before jumping to
                // the epilogue, so a skipped step still advances the cycle count.
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L22;
            }
            Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // Scales the state to a word offset and adds the table base. For example, state 3
            // becomes offset 12, so the word at base+12 is loaded as the handler address.
            ctx.R0 <<= (int)(2);
            ctx.R1 = (uint)(134454848);
            {
                uint left = ctx.R0;
                uint right = ctx.R1;
                uint result = left + right;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R0 = result;
            }
            // The loaded word is used as a code address; bit 0 is cleared below only for matching,
            // while SwitchError reports the word as loaded.
            ctx.R0 = Loads.Word(ctx.R0, (uint)(3018372072));
            uint jumpTarget = ctx.R0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            uint jumpAddress = jumpTarget & 4294967294U;
            // The address is matched against the 15 handler addresses this method knows, split
            // into four ranges so each switch stays small. An address not in the list throws
            // SwitchError with this method's name, the dispatch address and the raw target.
            if (jumpAddress <= 134455204U)
            {
                switch (jumpAddress)
                {
                    case 134454928:
                        goto L0;
                    case 134454968:
                        goto L1;
                    case 134454984:
                        goto L2;
                    case 134455004:
                        goto L3;
                    case 134455044:
                        goto L5;
                    case 134455144:
                        goto L7;
                    case 134455204:
                        goto L9;
                }
            }
            else if (jumpAddress <= 134455308U)
            {
                switch (jumpAddress)
                {
                    case 134455212:
                        goto L10;
                    case 134455244:
                        goto L11;
                    case 134455284:
                        goto L12;
                    case 134455308:
                        goto L13;
                }
            }
            else if (jumpAddress <= 134455656U)
            {
                switch (jumpAddress)
                {
                    case 134455634:
                        goto L18;
                    case 134455656:
                        goto L20;
                }
            }
            else
            {
                switch (jumpAddress)
                {
                    case 134455694:
                        goto L21;
                    case 134455722:
                        // This target is the epilogue itself, the same address L21 resumes at
                        // after its call.
                        goto L22;
                }
            }
            throw Recomp.SwitchError("WonderMailMainMenuCallback", 134454838U, jumpTarget);
        // Sets up a menu dialogue. R0 and R3 take fixed addresses, the five stack words become 0,
        // 4, 0, 0 and 257 (4 + 253), R1 is 0 and R2 is 1. L4, L11 and L21 build the same stack
        // layout with different R0, R3 or R2.
        L0:
            Cycles += 2 + CPUTiming.ROMFetch(5, 5, 4, 3, (uint)(1));
            ctx.R0 = (uint)(135166660);
            ctx.R3 = (uint)(135166060);
            ctx.R2 = (uint)(0);
            Memory.Write32(ctx.R13, ctx.R2);
            ctx.R1 = (uint)(4);
            Memory.Write32(ctx.R13 + (uint)(4), ctx.R1);
            Memory.Write32(ctx.R13 + (uint)(8), ctx.R2);
            Memory.Write32(ctx.R13 + (uint)(12), ctx.R2);
            {
                // Only C and V are updated here, and N and Z keep their earlier values; R1 ends as
                // 257 before it is stored as the fifth stack word.
                uint left = ctx.R1;
                uint right = (uint)(253);
                uint result = left + right;
                ctx.C = (result) < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R1 = result;
            }
            Memory.Write32(ctx.R13 + (uint)(16), ctx.R1);
            ctx.R1 = (uint)(0);
            {
                uint value = 1;
                ctx.N = (int)(value) < 0;
                ctx.Z = value == 0;
                ctx.R2 = value;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the return point with bit 0 set; the resume check below uses the same
            // address with bit 0 cleared.
            ctx.R14 = (uint)(134454957);
            Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
            // If the callee leaves the unwinding flag set, this method continues only when
            // Recomp.TryResumeAt accepts this return point. Otherwise it returns at once without
            // running the epilogue, so the frame words stay on the emulated stack and R4–R8 are
            // not restored here. Every call below repeats this check with its own return point.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134454956U))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L22;
        // Loads this state's R0/R3 pair and shares the rest of the menu setup with L3 through L4.
        L1:
            Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 1, 1);
            ctx.R0 = (uint)(135166688);
            ctx.R3 = (uint)(135166100);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L4;
        // Resets input, shows windows with R0=0, R1=1, R2=1, then calls sub_802EF48, in that
        // order, before leaving through the epilogue.
        L2:
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134454989);
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134454988U))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = (uint)(0);
            ctx.R1 = (uint)(1);
            {
                uint value = 1;
                ctx.N = (int)(value) < 0;
                ctx.Z = value == 0;
                ctx.R2 = value;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134454999);
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134454998U))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134455003);
            Funcs.sub_802EF48(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134455002U))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L22;
        L3:
            Cycles += 2 + CPUTiming.ROMFetch(2, 2, 0, 1, 1);
            ctx.R0 = (uint)(135166740);
            ctx.R3 = (uint)(135166168);
        // Shared tail for L1 and L3. It writes the same stack words as L0 (0, 4, 0, 0, 257) and
        // sets R1=0 and R2=3, using whichever R0 and R3 the entry block loaded.
        L4:
            Cycles += CPUTiming.ROMFetch(4, 3, 3, 2, 0);
            ctx.R2 = (uint)(0);
            Memory.Write32(ctx.R13, ctx.R2);
            ctx.R1 = (uint)(4);
            Memory.Write32(ctx.R13 + (uint)(4), ctx.R1);
            Memory.Write32(ctx.R13 + (uint)(8), ctx.R2);
            Memory.Write32(ctx.R13 + (uint)(12), ctx.R2);
            {
                uint left = ctx.R1;
                uint right = (uint)(253);
                uint result = left + right;
                ctx.C = (result) < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R1 = result;
            }
            Memory.Write32(ctx.R13 + (uint)(16), ctx.R1);
            ctx.R1 = (uint)(0);
            {
                uint value = 3;
                ctx.N = (int)(value) < 0;
                ctx.Z = value == 0;
                ctx.R2 = value;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134455033);
            Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134455032U))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L22;
        // Copies 20 bytes from p+960 (240<<2) to p+1140 as a 12-byte group and then an 8-byte
        // group of words. R0 and R1 are advanced past each group, as a load/store-multiple with
        // writeback would leave them.
        L5:
            Cycles += 7 + CPUTiming.ROMFetch(6, 2, 3, 6, 3);
            ctx.R0 = Loads.Word(ctx.R6, (uint)(411113601));
            ctx.R2 = (uint)(1140);
            ctx.R1 = ctx.R0 + ctx.R2;
            ctx.R3 = (uint)(240);
            ctx.R3 <<= (int)(2);
            ctx.R0 += ctx.R3;
            uint copySource = ctx.R0;
            uint readBase = copySource;
            ctx.R2 = Memory.Read32(readBase, (uint)(3356805140));
            ctx.R3 = Memory.Read32(readBase + (uint)(4), (uint)(3356805140));
            ctx.R4 = Memory.Read32(readBase + (uint)(8), (uint)(3356805140));
            Cycles -= CPUTiming.SequentialSaving(readBase, 3);
            ctx.R0 = copySource + (uint)(12);
            uint copyDest = ctx.R1;
            uint writeBase = copyDest;
            Memory.Write32(writeBase, ctx.R2);
            Memory.Write32(writeBase + (uint)(4), ctx.R3);
            Memory.Write32(writeBase + (uint)(8), ctx.R4);
            Cycles -= CPUTiming.SequentialSaving(writeBase, 3);
            ctx.R1 = copyDest + (uint)(12);
            uint copySource2 = ctx.R0;
            uint readBase2 = copySource2;
            ctx.R2 = Memory.Read32(readBase2, (uint)(1748133938));
            ctx.R4 = Memory.Read32(readBase2 + (uint)(4), (uint)(1748133938));
            Cycles -= CPUTiming.SequentialSaving(readBase2, 2);
            ctx.R0 = copySource2 + (uint)(8);
            uint copyDest2 = ctx.R1;
            uint writeBase2 = copyDest2;
            Memory.Write32(writeBase2, ctx.R2);
            Memory.Write32(writeBase2 + (uint)(4), ctx.R4);
            Cycles -= CPUTiming.SequentialSaving(writeBase2, 2);
            ctx.R1 = copyDest2 + (uint)(8);
            // The byte at p+1142 lies inside the block just written (offset 2 from p+1140), so it
            // equals the byte that was at p+962 before the copy.
            ctx.R2 = Loads.Word(ctx.R6, (uint)(416291024));
            ctx.R3 = (uint)(1142);
            ctx.R0 = ctx.R2 + ctx.R3;
            ctx.R0 = Memory.Read8(ctx.R0, (uint)(3507474703));
            {
                uint result = ctx.R0 - (uint)(4);
                ctx.Z = (result) == 0;
            }
            // When that byte equals 4, p+1160 (145<<3) receives the address p+980 (1142−162) and
            // p+1164 receives p+1020 (980+40). For any other value, both words are set to 0
            // instead.
            if (!ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += CPUTiming.ROMFetch(8, 2, 2, 0, 0);
                ctx.R4 = (uint)(145);
                ctx.R4 <<= (int)(3);
                ctx.R1 = ctx.R2 + ctx.R4;
                ctx.R3 -= (uint)(162);
                ctx.R0 = ctx.R2 + ctx.R3;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R4 += (uint)(4);
                ctx.R1 = ctx.R2 + ctx.R4;
                ctx.R3 += (uint)(40);
                ctx.R0 = ctx.R2 + ctx.R3;
                Memory.Write32(ctx.R1, ctx.R0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L6;
            }
            Cycles += 1 + CPUTiming.ROMFetch(5, 3, 1, 1, 0);
            ctx.R4 = (uint)(145);
            ctx.R4 <<= (int)(3);
            ctx.R0 = ctx.R2 + ctx.R4;
            ctx.R1 = (uint)(0);
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R3 = (uint)(1164);
            ctx.R0 = ctx.R2 + ctx.R3;
            Memory.Write32(ctx.R0, ctx.R1);
        // Both branches join here, and sub_802D098 is called with R0 = p+1140, the start of the
        // copied block.
        L6:
            Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R6, (uint)(419436800));
            ctx.R4 = (uint)(1140);
            {
                uint left = ctx.R0;
                uint right = ctx.R4;
                uint result = left + right;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = (result) < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R0 = result;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134455135);
            Funcs.sub_802D098(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134455134U))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L22;
        // Reads the byte at p+1176 (147<<3). If it is zero, the block falls through to the message
        // load that follows it. Otherwise the word at p+1168 (146<<3) decides: 4 does nothing, 3
        // and 5 load the same message address through L8, and any other value goes to the
        // epilogue.
        L7:
            Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            ctx.R1 = Loads.Word(ctx.R6, (uint)(13762770));
            ctx.R2 = (uint)(147);
            ctx.R2 <<= (int)(3);
            ctx.R0 = ctx.R1 + ctx.R2;
            ctx.R0 = Memory.Read8(ctx.R0, (uint)(3490893842));
            {
                uint left = ctx.R0;
                uint right = 0;
                uint result = left - right;
                ctx.Z = (result) == 0;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            }
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R3 = (uint)(146);
                ctx.R3 <<= (int)(3);
                ctx.R0 = ctx.R1 + ctx.R3;
                {
                    // The word at p+1168 is the value compared against 4, 3 and 5 below.
                    ctx.R0 = Loads.Word(ctx.R0, (uint)(3506491648));
                    uint state = ctx.R0;
                    uint stateLimit = 4;
                    uint stateDifference = state - stateLimit;
                    ctx.N = (int)(stateDifference) < 0;
                    ctx.Z = stateDifference == 0;
                    ctx.C = state >= stateLimit;
                    ctx.V = (int)((state ^ stateLimit) & (state ^ stateDifference)) < 0;
                    // Z set means the word equals 4, which goes directly to the epilogue.
                    if (!ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L22;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint left = ctx.R0;
                        uint right = 4;
                        uint result = left - right;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0;
                        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    }
                    // !Z && N==V is the signed greater-than test. Values above 4 skip ahead to the
                    // check against 5, while values below 4, including any with the top bit set,
                    // are checked against 3.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint left = ctx.R0;
                            uint right = 3;
                            uint result = left - right;
                            ctx.N = (int)(result) < 0;
                            ctx.Z = result == 0;
                            ctx.C = left >= right;
                            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                        }
                        // Only 3 reaches L8 from this side; 0, 1, 2 and negative values go to the
                        // epilogue.
                        if (ctx.Z)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L8;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L22;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint left = ctx.R0;
                        uint right = 5;
                        uint result = left - right;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0;
                        ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    }
                    // Only 5 falls through to L8; 6 and above go to the epilogue.
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L22;
                    }
                }
        // L8 and the zero-byte path after it load the same address into R0 before joining L19.
        L8:
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = (uint)(135166792);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L19;
            }
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            ctx.R0 = (uint)(135166792);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L19;
        // Loads a fixed message address into R0 for the shared dialogue call at L19.
        L9:
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            ctx.R0 = (uint)(135166824);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L19;
        // Chooses between two fixed message addresses by the byte at p+1176: nonzero selects the
        // first and zero the second, and both continue at L19.
        L10:
            Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            ctx.R0 = Loads.Word(ctx.R6, (uint)(14942436));
            ctx.R4 = (uint)(147);
            ctx.R4 <<= (int)(3);
            ctx.R0 += ctx.R4;
            ctx.R0 = Memory.Read8(ctx.R0, (uint)(3489976324));
            {
                uint left = ctx.R0;
                uint right = 0;
                uint result = left - right;
                ctx.Z = (result) == 0;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            }
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = (uint)(135166856);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L19;
            }
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            ctx.R0 = (uint)(135166920);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L19;
        // Uses the same stack layout as L0 (0, 4, 0, 0, 257), with R2=6 and its own R0 and R3.
        L11:
            Cycles += 2 + CPUTiming.ROMFetch(5, 5, 4, 3, 1);
            ctx.R0 = (uint)(135166956);
            ctx.R3 = (uint)(135166200);
            ctx.R2 = (uint)(0);
            Memory.Write32(ctx.R13, ctx.R2);
            ctx.R1 = (uint)(4);
            Memory.Write32(ctx.R13 + (uint)(4), ctx.R1);
            Memory.Write32(ctx.R13 + (uint)(8), ctx.R2);
            Memory.Write32(ctx.R13 + (uint)(12), ctx.R2);
            {
                uint left = ctx.R1;
                uint right = (uint)(253);
                uint result = left + right;
                ctx.C = (result) < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R1 = result;
            }
            Memory.Write32(ctx.R13 + (uint)(16), ctx.R1);
            ctx.R1 = (uint)(0);
            {
                uint value = 6;
                ctx.N = (int)(value) < 0;
                ctx.Z = value == 0;
                ctx.R2 = value;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134455273);
            Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134455272U))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L22;
        // Calls nullsub_23 with R0=0, then opens a dialogue box with a fixed R0 and with R1, R2
        // and R3 all 0. Unlike L19, R3 is 0 here rather than 257.
        L12:
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint value = 0;
                ctx.N = (int)(value) < 0;
                ctx.Z = value == 0;
                ctx.R0 = value;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134455291);
            Funcs.nullsub_23(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134455290U))
            {
                return;
            }
            Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            ctx.R0 = (uint)(135167048);
            ctx.R1 = (uint)(0);
            ctx.R2 = (uint)(0);
            {
                uint value = 0;
                ctx.N = (int)(value) < 0;
                ctx.Z = value == 0;
                ctx.R3 = value;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134455303);
            Funcs.CreateDialogueBoxAndPortrait(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134455302U))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L22;
        // Clears the word at p+592 (148<<2). R8 keeps 592 so the results of later calls can be
        // stored back to the same word.
        L13:
            Cycles += 1 + CPUTiming.ROMFetch(4, 1, 3, 0, 1);
            ctx.R0 = Loads.Word(ctx.R6, (uint)(8978569));
            ctx.R1 = (uint)(148);
            {
                // Models a logical left shift that sets C from the last bit shifted out, which is
                // bit 30 of the original value; 148 has that bit clear, so C becomes 0.
                uint shifted = ctx.R1 << 2;
                ctx.C = (ctx.R1 & 1073741824U) != 0;
                ctx.R1 = shifted;
            }
            ctx.R8 = ctx.R1;
            ctx.R0 += ctx.R8;
            {
                uint value = 0;
                ctx.N = (int)(value) < 0;
                ctx.Z = value == 0;
                ctx.R1 = value;
            }
            Memory.Write32(ctx.R0, ctx.R1);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134455327);
            // Music is stopped before sub_8037B28 runs. The word at p+588 (147<<2) is passed in
            // R0, and R7 keeps 588 for later blocks.
            Funcs.StopBGMResetSoundEffectCounters(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134455326U))
            {
                return;
            }
            Cycles += 2 + CPUTiming.ROMFetch(2, 0, 3, 0, 2);
            ctx.R0 = Loads.Word(ctx.R6, (uint)(12517567));
            ctx.R7 = (uint)(147);
            ctx.R7 <<= (int)(2);
            {
                uint left = ctx.R0;
                uint right = ctx.R7;
                uint result = left + right;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = (result) < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R0 = result;
            }
            ctx.R0 = Loads.Word(ctx.R0, (uint)(4252958078));
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134455341);
            Funcs.sub_8037B28(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134455340U))
            {
                return;
            }
            Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
            // The result of sub_8037B28 is stored at p+592. A nonzero result goes straight to
            // StartBGMusic at L17, and a zero result falls through to the checks on the word at
            // p+588.
            ctx.R2 = Loads.Word(ctx.R6, (uint)(416356561));
            ctx.R3 = ctx.R8;
            ctx.R1 = ctx.R2 + ctx.R3;
            Memory.Write32(ctx.R1, ctx.R0);
            {
                uint left = ctx.R0;
                uint right = 0;
                uint result = left - right;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            }
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L17;
            }
            // Examines the word at p+588: 9 takes the path below, 10 goes to L14, and anything
            // else goes to L16.
            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R4 = ctx.R7;
            ctx.R0 = ctx.R2 + ctx.R4;
            {
                // Only Z is computed for the compares against 9 and 10, because the branches test
                // only equality.
                ctx.R0 = Loads.Word(ctx.R0, (uint)(3489845250));
                uint result = ctx.R0 - (uint)(9);
                ctx.Z = (result) == 0;
            }
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint result = ctx.R0 - (uint)(10);
                    ctx.Z = (result) == 0;
                }
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L14;
                }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L16;
            }
            // Value 9 path. R5 = 596 (149<<2), and MemoryFill8 is called with R0 = p+596, R1 = 0,
            // R2 = 180. The copies that follow write within that same span: 40 bytes at 616 and
            // 120 at 656 when the word at q+20 is nonzero, and 20 bytes at 596 always, for
            // 20+40+120 = 180 in all.
            Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
            ctx.R5 = (uint)(149);
            ctx.R5 <<= (int)(2);
            {
                uint left = ctx.R2;
                uint right = ctx.R5;
                uint result = left + right;
                ctx.C = (result) < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R0 = result;
            }
            ctx.R1 = (uint)(0);
            {
                uint value = 180;
                ctx.N = (int)(value) < 0;
                ctx.Z = value == 0;
                ctx.R2 = value;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134455385);
            Funcs.MemoryFill8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134455384U))
            {
                return;
            }
            // Passes the byte at p+956 (239<<2) to sub_803B344. Its R0 result, kept in R4 and
            // called q here, is then read as the address of a record.
            Cycles += 2 + CPUTiming.ROMFetch(2, 0, 3, 0, 2);
            ctx.R0 = Loads.Word(ctx.R6, (uint)(8978569));
            ctx.R1 = (uint)(239);
            ctx.R1 <<= (int)(2);
            {
                uint left = ctx.R0;
                uint right = ctx.R1;
                uint result = left + right;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = (result) < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R0 = result;
            }
            ctx.R0 = Memory.Read8(ctx.R0, (uint)(4184865135));
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134455399);
            Funcs.sub_803B344(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134455398U))
            {
                return;
            }
            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // The word at q+20 gates the next two copies. When it is zero, both are skipped and
            // only the 20-byte copy from q follows.
            ctx.R4 = ctx.R0;
            ctx.R1 = Loads.Word(ctx.R4 + (uint)(20), (uint)(3490631694));
            {
                uint value = ctx.R1;
                ctx.Z = (value) == 0;
            }
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Calls MemoryCopy8 with R0 = p+616 (154<<2), R1 = the word read from q+20, and R2
                // = 40.
                Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R6, (uint)(9568402));
                ctx.R2 = (uint)(154);
                ctx.R2 <<= (int)(2);
                {
                    uint left = ctx.R0;
                    uint right = ctx.R2;
                    uint result = left + right;
                    ctx.C = (result) < left;
                    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                    ctx.R0 = result;
                }
                {
                    uint value = 40;
                    ctx.N = (int)(value) < 0;
                    ctx.Z = value == 0;
                    ctx.R2 = value;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)(134455421);
                Funcs.MemoryCopy8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134455420U))
                {
                    return;
                }
                // Second copy, with R0 = p+656 (164<<2), R1 = the word at q+24, and R2 = 120. It
                // reads through R4, which this code expects to still hold q after the first
                // MemoryCopy8.
                Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                ctx.R0 = Loads.Word(ctx.R6, (uint)(10158235));
                ctx.R3 = (uint)(164);
                ctx.R3 <<= (int)(2);
                {
                    uint left = ctx.R0;
                    uint right = ctx.R3;
                    uint result = left + right;
                    ctx.C = (result) < left;
                    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                    ctx.R0 = result;
                }
                ctx.R1 = Loads.Word(ctx.R4 + (uint)(24), (uint)(4157142984));
                {
                    uint value = 120;
                    ctx.N = (int)(value) < 0;
                    ctx.Z = value == 0;
                    ctx.R2 = value;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)(134455437);
                Funcs.MemoryCopy8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134455436U))
                {
                    return;
                }
            }
            // Copies 20 bytes from q to p+596 in two word groups (12 bytes, then 8). It then sets
            // R0 = the word at p+588 (through R7), R1 = p+596 and R2 = p+776 (194<<2) as the
            // arguments for sub_8037D64 at L15. This relies on R5 (596) and R7 (588) keeping their
            // values across the calls made since they were set.
            Cycles += 5 + CPUTiming.ROMFetch(5, 0, 3, 4, 3);
            ctx.R1 = Loads.Word(ctx.R6, (uint)(471866400));
            ctx.R1 += ctx.R5;
            ctx.R0 = ctx.R4;
            uint entrySource = ctx.R0;
            uint entryReadBase = entrySource;
            ctx.R2 = Memory.Read32(entryReadBase, (uint)(3356805140));
            ctx.R3 = Memory.Read32(entryReadBase + (uint)(4), (uint)(3356805140));
            ctx.R4 = Memory.Read32(entryReadBase + (uint)(8), (uint)(3356805140));
            Cycles -= CPUTiming.SequentialSaving(entryReadBase, 3);
            ctx.R0 = entrySource + (uint)(12);
            uint entryDest = ctx.R1;
            uint entryWriteBase = entryDest;
            Memory.Write32(entryWriteBase, ctx.R2);
            Memory.Write32(entryWriteBase + (uint)(4), ctx.R3);
            Memory.Write32(entryWriteBase + (uint)(8), ctx.R4);
            Cycles -= CPUTiming.SequentialSaving(entryWriteBase, 3);
            ctx.R1 = entryDest + (uint)(12);
            uint entrySource2 = ctx.R0;
            uint entryReadBase2 = entrySource2;
            ctx.R2 = Memory.Read32(entryReadBase2, (uint)(1748133938));
            ctx.R4 = Memory.Read32(entryReadBase2 + (uint)(4), (uint)(1748133938));
            Cycles -= CPUTiming.SequentialSaving(entryReadBase2, 2);
            ctx.R0 = entrySource2 + (uint)(8);
            uint entryDest2 = ctx.R1;
            uint entryWriteBase2 = entryDest2;
            Memory.Write32(entryWriteBase2, ctx.R2);
            Memory.Write32(entryWriteBase2 + (uint)(4), ctx.R4);
            Cycles -= CPUTiming.SequentialSaving(entryWriteBase2, 2);
            ctx.R1 = entryDest2 + (uint)(8);
            ctx.R2 = Loads.Word(ctx.R6, (uint)(1744857088));
            ctx.R0 = ctx.R2 + ctx.R7;
            ctx.R0 = Loads.Word(ctx.R0, (uint)(599925698));
            ctx.R1 = ctx.R2 + ctx.R5;
            ctx.R3 = (uint)(194);
            ctx.R3 <<= (int)(2);
            {
                uint left = ctx.R2;
                uint right = ctx.R3;
                uint result = left + right;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = (result) < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R2 = result;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L15;
        // Value 10 path. It clears both 180-byte areas, p+596 (R4 = 596) and p+776 (R5 = 776),
        // with MemoryFill8, then loads the same three arguments as the value-9 path: R0 = the word
        // at p+588, R1 = p+596, R2 = p+776.
        L14:
            Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
            ctx.R4 = (uint)(149);
            ctx.R4 <<= (int)(2);
            {
                uint left = ctx.R2;
                uint right = ctx.R4;
                uint result = left + right;
                ctx.C = (result) < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R0 = result;
            }
            ctx.R1 = (uint)(0);
            {
                uint value = 180;
                ctx.N = (int)(value) < 0;
                ctx.Z = value == 0;
                ctx.R2 = value;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134455481);
            Funcs.MemoryFill8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134455480U))
            {
                return;
            }
            Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R6, (uint)(11337901));
            ctx.R5 = (uint)(194);
            ctx.R5 <<= (int)(2);
            {
                uint left = ctx.R0;
                uint right = ctx.R5;
                uint result = left + right;
                ctx.C = (result) < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R0 = result;
            }
            ctx.R1 = (uint)(0);
            {
                uint value = 180;
                ctx.N = (int)(value) < 0;
                ctx.Z = value == 0;
                ctx.R2 = value;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134455497);
            Funcs.MemoryFill8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134455496U))
            {
                return;
            }
            Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            ctx.R2 = Loads.Word(ctx.R6, (uint)(1744857088));
            ctx.R0 = ctx.R2 + ctx.R7;
            ctx.R0 = Loads.Word(ctx.R0, (uint)(424810834));
            ctx.R4 = ctx.R2 + ctx.R4;
            ctx.R2 = ctx.R2 + ctx.R5;
            // Adding 0 copies R4 into R1 while setting all four flags.
            uint sumLeft = ctx.R4;
            uint sumRight = 0;
            uint sumResult = sumLeft + sumRight;
            ctx.N = (int)(sumResult) < 0;
            ctx.Z = sumResult == 0;
            ctx.C = (sumResult) < sumLeft;
            ctx.V = (int)((sumLeft ^ sumResult) & (sumRight ^ sumResult)) < 0;
            ctx.R1 = sumResult;
        // The 9 and 10 paths both call sub_8037D64 here and store its R0 result at p+592 (offset
        // in R8), replacing the result stored after sub_8037B28.
        L15:
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134455513);
            Funcs.sub_8037D64(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134455512U))
            {
                return;
            }
            Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R6, (uint)(1611161608));
            ctx.R1 += ctx.R8;
            Memory.Write32(ctx.R1, ctx.R0);
        // Reached after L15, and directly from L13 when the word at p+588 is neither 9 nor 10. R4
        // takes the same global address as R6. If the word at p+592 is nonzero the block goes to
        // L17; otherwise it continues only when the word at p+588 is 9 or 10.
        L16:
            Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
            ctx.R4 = (uint)(33797096);
            ctx.R2 = Loads.Word(ctx.R4, (uint)(11337901));
            ctx.R5 = (uint)(148);
            ctx.R5 <<= (int)(2);
            ctx.R0 = ctx.R2 + ctx.R5;
            // Reads the word at p+592 (148<<2), which holds the most recently stored result.
            ctx.R0 = Loads.Word(ctx.R0, (uint)(3509506350));
            {
                uint left = ctx.R0;
                uint right = 0;
                uint result = left - right;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            }
            if (!ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R1 = (uint)(147);
                ctx.R1 <<= (int)(2);
                ctx.R0 = ctx.R2 + ctx.R1;
                {
                    ctx.R0 = Loads.Word(ctx.R0, (uint)(3626555432));
                    uint state = ctx.R0;
                    uint stateLimit = 10;
                    uint stateDifference = state - stateLimit;
                    ctx.N = (int)(stateDifference) < 0;
                    ctx.Z = stateDifference == 0;
                    ctx.C = state >= stateLimit;
                    ctx.V = (int)((state ^ stateLimit) & (state ^ stateDifference)) < 0;
                    // C && !Z means unsigned greater than 10, and !C below means unsigned less
                    // than 9, so only 9 and 10 reach the call.
                    if (ctx.C && !ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L17;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint left = ctx.R0;
                        uint right = 9;
                        uint result = left - right;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0;
                        ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    }
                    if (!ctx.C)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L17;
                    }
                    // Calls sub_80381F4 with R0 = the 9-or-10 value, R1 = p+596 and R2 = p+776
                    // (596+180), then stores its result at p+592 using R5 = 592.
                    Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                    ctx.R3 = (uint)(149);
                    ctx.R3 <<= (int)(2);
                    ctx.R1 = ctx.R2 + ctx.R3;
                    ctx.R3 += (uint)(180);
                    {
                        uint left = ctx.R2;
                        uint right = ctx.R3;
                        uint result = left + right;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0;
                        ctx.C = (result) < left;
                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                        ctx.R2 = result;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(134455565);
                    Funcs.sub_80381F4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134455564U))
                    {
                        return;
                    }
                    Cycles += 1 + CPUTiming.ROMFetch(0, 1, 3, 0, 1);
                    // R4 still holds the global address loaded at L16, so this load yields p
                    // again.
                    ctx.R1 = Loads.Word(ctx.R4, (uint)(1611161608));
                    {
                        uint left = ctx.R1;
                        uint right = ctx.R5;
                        uint result = left + right;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0;
                        ctx.C = (result) < left;
                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                        ctx.R1 = result;
                    }
                    Memory.Write32(ctx.R1, ctx.R0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(134455575);
                    // sub_800D588 receives in R0 whatever R0 holds after the store, which is the
                    // sub_80381F4 result.
                    Funcs.sub_800D588(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134455574U))
                    {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of the result, so the branch
                    // tests that byte for zero. Nonzero copies from p+776, and zero copies from
                    // p+596; both call memcpy with R0 = p+960 and R2 = 180.
                    ctx.R0 <<= (int)(24);
                    {
                        uint shifted = ctx.R0;
                        ctx.Z = shifted == 0;
                    }
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 1 + CPUTiming.ROMFetch(8, 0, 1, 0, 1);
                        // Nonzero byte: memcpy gets R0 = p+960 (240<<2), R1 = p+776 (194<<2) and
                        // R2 = 180, then goes on to L17.
                        ctx.R1 = Loads.Word(ctx.R4, (uint)(10748068));
                        ctx.R4 = (uint)(240);
                        ctx.R4 <<= (int)(2);
                        ctx.R0 = ctx.R1 + ctx.R4;
                        ctx.R2 = (uint)(194);
                        ctx.R2 <<= (int)(2);
                        {
                            uint left = ctx.R1;
                            uint right = ctx.R2;
                            uint result = left + right;
                            ctx.C = (result) < left;
                            ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                            ctx.R1 = result;
                        }
                        {
                            uint value = 180;
                            ctx.N = (int)(value) < 0;
                            ctx.Z = value == 0;
                            ctx.R2 = value;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = (uint)(134455601);
                        Funcs.memcpy(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134455600U))
                        {
                            return;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L17;
                    }
                    // Zero byte: memcpy gets R0 = p+960, R1 = p+596 (149<<2) and R2 = 180, and the
                    // block then falls out to L17.
                    Cycles += 1 + CPUTiming.ROMFetch(8, 0, 1, 0, 1);
                    ctx.R1 = Loads.Word(ctx.R4, (uint)(10158235));
                    ctx.R3 = (uint)(240);
                    ctx.R3 <<= (int)(2);
                    ctx.R0 = ctx.R1 + ctx.R3;
                    ctx.R4 = (uint)(149);
                    ctx.R4 <<= (int)(2);
                    {
                        uint left = ctx.R1;
                        uint right = ctx.R4;
                        uint result = left + right;
                        ctx.C = (result) < left;
                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                        ctx.R1 = result;
                    }
                    {
                        uint value = 180;
                        ctx.N = (int)(value) < 0;
                        ctx.Z = value == 0;
                        ctx.R2 = value;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(134455629);
                    Funcs.memcpy(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134455628U))
                    {
                        return;
                    }
                }
            }
        // Every path through L13 that does not return early reaches this call to StartBGMusic
        // before the epilogue.
        L17:
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134455633);
            Funcs.StartBGMusic(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134455632U))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L22;
        // Loads a fixed message address into R0 and falls into L19.
        L18:
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = (uint)(135167128);
        // Shared dialogue call for L7 through L10 and for L18. R0 is the message address chosen by
        // the entry block, and R1=0, R2=0, R3=257.
        L19:
            Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            ctx.R3 = (uint)(257);
            ctx.R1 = (uint)(0);
            {
                uint value = 0;
                ctx.N = (int)(value) < 0;
                ctx.Z = value == 0;
                ctx.R2 = value;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134455647);
            Funcs.CreateDialogueBoxAndPortrait(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134455646U))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L22;
        // Calls RestoreSavedWindows with R0 = p+492 (246<<1), resets input, and shows windows with
        // R0=0, R1=1, R2=1, in that order.
        L20:
            Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R6, (uint)(4784201));
            ctx.R1 = (uint)(246);
            ctx.R1 <<= (int)(1);
            {
                uint left = ctx.R0;
                uint right = ctx.R1;
                uint result = left + right;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = (result) < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R0 = result;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134455669);
            Funcs.RestoreSavedWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134455668U))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134455673);
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134455672U))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = (uint)(0);
            ctx.R1 = (uint)(1);
            {
                uint value = 1;
                ctx.N = (int)(value) < 0;
                ctx.Z = value == 0;
                ctx.R2 = value;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134455683);
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134455682U))
            {
                return;
            }
            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // R1 becomes p+1 (p reloaded through R6, plus 1) and R0 becomes 5 for the
            // NamingScreen_Init call.
            ctx.R1 = Loads.Word(ctx.R6, (uint)(537206789));
            {
                uint left = ctx.R1;
                uint right = 1;
                uint result = left + right;
                ctx.C = (result) < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R1 = result;
            }
            {
                uint value = 5;
                ctx.N = (int)(value) < 0;
                ctx.Z = value == 0;
                ctx.R0 = value;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134455693);
            Funcs.NamingScreen_Init(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134455692U))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L22;
        // Same setup as L11 (R2=6 and the same R3) with a different R0. After the call it falls
        // straight into the epilogue.
        L21:
            Cycles += 2 + CPUTiming.ROMFetch(5, 5, 4, 3, 1);
            ctx.R0 = (uint)(135167172);
            ctx.R3 = (uint)(135166200);
            ctx.R2 = (uint)(0);
            Memory.Write32(ctx.R13, ctx.R2);
            ctx.R1 = (uint)(4);
            Memory.Write32(ctx.R13 + (uint)(4), ctx.R1);
            Memory.Write32(ctx.R13 + (uint)(8), ctx.R2);
            Memory.Write32(ctx.R13 + (uint)(12), ctx.R2);
            {
                uint left = ctx.R1;
                uint right = (uint)(253);
                uint result = left + right;
                ctx.C = (result) < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R1 = result;
            }
            Memory.Write32(ctx.R13 + (uint)(16), ctx.R1);
            ctx.R1 = (uint)(0);
            {
                uint value = 6;
                ctx.N = (int)(value) < 0;
                ctx.Z = value == 0;
                ctx.R2 = value;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134455723);
            Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134455722U))
            {
                return;
            }
        // Epilogue. It discards the 20-byte local area, pops the saved R8 word back into R8
        // through R3, then R4–R7, then the saved R14 into R0. R3 and R0 therefore do not keep
        // their earlier values on return.
        L22:
            Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            ctx.R13 += (uint)(20);
            uint popBase = ctx.R13;
            uint popAddress = popBase;
            ctx.R3 = Memory.Read32(popAddress, (uint)(3169893616));
            ctx.R13 = popBase + (uint)(4);
            ctx.R8 = ctx.R3;
            uint popBase2 = ctx.R13;
            uint popAddress2 = popBase2;
            ctx.R4 = Memory.Read32(popAddress2, (uint)(1191200512));
            ctx.R5 = Memory.Read32(popAddress2 + (uint)(4), (uint)(1191200512));
            ctx.R6 = Memory.Read32(popAddress2 + (uint)(8), (uint)(1191200512));
            ctx.R7 = Memory.Read32(popAddress2 + (uint)(12), (uint)(1191200512));
            Cycles -= CPUTiming.SequentialSaving(popAddress2, 4);
            ctx.R13 = popBase2 + (uint)(16);
            uint popBase3 = ctx.R13;
            uint popAddress3 = popBase3;
            // The word saved from R14 at entry is popped into R0 and becomes the return target.
            ctx.R0 = Memory.Read32(popAddress3, (uint)(0));
            ctx.R13 = popBase3 + (uint)(4);
            uint returnTarget = ctx.R0;
            // The return target is charged through JumpCycles, with its bit 0 passed as the mode
            // flag, before it is checked.
            Cycles += CPUTiming.JumpCycles(returnTarget, (((returnTarget) & 1) != 0));
            // A target equal to the entry R14 with bit 0 cleared is an ordinary return. Any other
            // target is tested by unsigned subtraction: if it lies less than 934 bytes above
            // 134454810, JumpError is thrown. A target below 134454810 wraps to a huge value,
            // fails the < 934 test, and like every other outside target is handed to
            // Recomp.IndirectJump.
            if ((returnTarget & 4294967294U) != returnAddress)
            {
                if ((returnTarget & 4294967294U) - 134454810U < 934U)
                {
                    throw Recomp.JumpError("WonderMailMainMenuCallback", 134455732U, returnTarget);
                }
                Recomp.IndirectJump(ctx, returnTarget);
            }
        }
    }
}
