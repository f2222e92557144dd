/*
 * Breaks a zero-terminated text into lines and adds each line to a log through the register
 * context ctx and emulated memory, charging every step to Scheduler.Cycles. The method saves its
 * registers and records the incoming message pointer. It then loops, handling one line per pass.
 * If the next slot of a ten-slot index equals a second stored index, it calls
 * DungeonRunFrameActions and tries again. Otherwise it formats a line into a 64-byte stack buffer
 * with FormatString, passes the line to CopyStringToMessageLog and, when the third argument's low
 * byte is nonzero, also copies it into a 64-byte entry with strncpy. If any entry was copied, it
 * updates two fields and calls sub_805E804, then restores its registers and returns through the
 * saved R14.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Inputs: R0 is a message pointer, R1 points to the text, and the low byte of R2 turns
            /// entry copying on or off. Every callee is entered by setting R14 and then checking
            /// the unwinding state.
            /// </summary>
            public static void DisplayMessageAddToLog_Async(RecompContext ctx) {
                // The return address with bit 0 cleared is kept here. At exit it is compared with
                // the popped target to decide whether an indirect jump is needed.
                uint r12 = ctx.R14 & 4294967294u;
                // Each block adds its cost to Cycles. Once Cycles reaches NextEvent, HandleEvents
                // runs before execution continues.
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(10, 3, 3, 1, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    LibRecomp.Recomp.HandleEvents(ctx);
                // Pushes R4–R7 and R14 as 20 bytes with R4 at the lowest address. The epilogue
                // pops them in this same layout.
                ctx.R13 -= 20u;
                Write32(ctx.R13 + 0u, ctx.R4);
                Write32(ctx.R13 + 4u, ctx.R5);
                Write32(ctx.R13 + 8u, ctx.R6);
                Write32(ctx.R13 + 12u, ctx.R7);
                Write32(ctx.R13 + 16u, ctx.R14);
                // After a multi-word store, SequentialSaving(address, count) is subtracted from
                // the cycles already charged.
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
                // R8–R10 are moved into R5–R7 and pushed as a second 12-byte block. The epilogue
                // pops this block through R3–R5 and moves it back.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                ctx.R13 -= 12u;
                Write32(ctx.R13 + 0u, ctx.R5);
                Write32(ctx.R13 + 4u, ctx.R6);
                Write32(ctx.R13 + 8u, ctx.R7);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
                // Reserves a 64-byte buffer at R13. It is the FormatString output and the source
                // for both CopyStringToMessageLog and strncpy.
                ctx.R13 -= 64u;
                // R3 keeps the message pointer for the comparison and store below. R4 becomes the
                // text cursor that advances past each formatted line.
                ctx.R3 = ctx.R0;
                ctx.R4 = ctx.R1;
                // The shift left and then right by 24 keeps only the low 8 bits, so 0x1FF becomes
                // 0xFF. R10 holds the result as the switch for copying entries.
                ctx.R2 = ctx.R2 << 24;
                ctx.R2 = ctx.R2 >> 24;
                ctx.R10 = ctx.R2;
                // Compares the word stored at 33747432 with the incoming pointer. If they are
                // equal, R7 takes the byte at 33797172; otherwise R7 is 1. Both paths leave R1 =
                // 33797172 and R2 = 33747432.
                ctx.R0 = 33747432u;
                ctx.R1 = Loads.Word(ctx.R0, 1117340313u);
                ctx.R2 = ctx.R0;
                uint messageDiff = ctx.R1 - ctx.R3;
                ctx.Z = messageDiff == 0u;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
                    ctx.R0 = 33797172u;
                    ctx.R7 = Read8(ctx.R0, 536944641u);
                    ctx.R1 = ctx.R0;
                } else {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                    ctx.R7 = 1u;
                    ctx.R1 = 33797172u;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Stores the new pointer at 33747432, so the next call with the same pointer takes
                // the equal branch, and clears the byte at 33797172. R8 = 1 applies to the first
                // line only. R9 = 0 records that no entry has been copied yet.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
                ctx.R0 = 1u;
                ctx.R8 = ctx.R0;
                Write32(ctx.R2, ctx.R3);
                ctx.R0 = 0u;
                Write8(ctx.R1, (byte)ctx.R0);
                ctx.R1 = 0u;
                ctx.R9 = ctx.R1;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Each pass handles at most one line. The loop ends only at a zero byte or when a
                // call leaves unwinding that cannot resume.
                while (true) {
                    AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 2, 2, 2);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                    // The base word at 33797144 is read again on every pass. All the table offsets
                    // below are relative to it.
                    ctx.R6 = 33797144u;
                    ctx.R2 = Loads.Word(ctx.R6, 416291024u);
                    ctx.R3 = 114784u;
                    ctx.R0 = ctx.R2 + ctx.R3;
                    ctx.R3 = 0u;
                    // Adds one to the signed halfword at base+114784 and wraps at 10, so 9 becomes
                    // 10 and then 0, keeping the value in 0..9. This advanced value is only
                    // compared here and is not stored.
                    ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 688531722u);
                    ctx.R1 = ctx.R1 + 1u;
                    uint wrapDiff = ctx.R1 - 10u;
                    ctx.Z = wrapDiff == 0u;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 0u;
                    }
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                    ctx.R3 = 114786u;
                    ctx.R0 = ctx.R2 + ctx.R3;
                    ctx.R3 = 0u;
                    // Reads the signed halfword at base+114786. Only Z decides the branch: if the
                    // two values are equal, the pass waits instead of consuming text.
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 3505180908u);
                    uint nextIndex = ctx.R1;
                    uint readIndex = ctx.R0;
                    uint indexDiff = nextIndex - readIndex;
                    ctx.Z = indexDiff == 0u;
                    ctx.C = nextIndex >= readIndex;
                    ctx.V = (int)((nextIndex ^ readIndex) & (nextIndex ^ indexDiff)) < 0;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                        // Calls DungeonRunFrameActions with R0 = 0. The continue then repeats the
                        // full check with freshly read indices, so this can loop for many frames.
                        uint frameArg = 0u;
                        ctx.N = (int)frameArg < 0;
                        ctx.Z = frameArg == 0u;
                        ctx.R0 = frameArg;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134554619u;
                        Funcs.DungeonRunFrameActions(ctx);
                        // If the callee left unwinding active and execution cannot resume here,
                        // the method returns at once without popping its stack frame.
                        if (IsUnwinding && !TryResumeAt(134554618u)) {
                            return;
                        }
                        continue;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // A zero byte at the cursor ends the text. For empty text no line is written
                    // and R9 stays 0, which skips the post-loop work.
                    ctx.R0 = Read8(ctx.R4, 3494367303u);
                    uint currentChar = ctx.R0;
                    ctx.Z = currentChar == 0u;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(10, 3, 3, 1, 2);
                    // R5 keeps 114784 for the entry branch below. R7's low byte is written to the
                    // byte table at base+114772, indexed by the current (not advanced) value at
                    // base+114784.
                    ctx.R5 = 114784u;
                    ctx.R0 = ctx.R2 + ctx.R5;
                    ctx.R3 = 0u;
                    ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 416291024u);
                    ctx.R3 = 114772u;
                    ctx.R0 = ctx.R2 + ctx.R3;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Write8(ctx.R0, (byte)ctx.R7);
                    // Arguments to FormatString: R0 is the cursor, R1 is the buffer start, R2 is
                    // 62 bytes past the start, and R3 is 128. The R0 it returns becomes the new
                    // cursor.
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ctx.R13;
                    ctx.R2 = ctx.R13;
                    uint bufferStart = ctx.R2;
                    uint bufferOffset = 62u;
                    uint bufferEnd = bufferStart + bufferOffset;
                    ctx.C = bufferEnd < bufferStart;
                    ctx.V = (int)((bufferStart ^ bufferEnd) & (bufferOffset ^ bufferEnd)) < 0;
                    ctx.R2 = bufferEnd;
                    uint formatFlags = 128u;
                    ctx.N = (int)formatFlags < 0;
                    ctx.Z = formatFlags == 0u;
                    ctx.R3 = formatFlags;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134554687u;
                    Funcs.FormatString(ctx);
                    if (IsUnwinding && !TryResumeAt(134554686u)) {
                        return;
                    }
                    // Skips one optional CR (13) and then one optional LF (10). "\r\n" advances
                    // the cursor by 2, while a lone "\n" or "\r" advances it by 1.
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R4 = ctx.R0;
                    ctx.R0 = Read8(ctx.R4, 3506491648u);
                    uint carriageDiff = ctx.R0 - 13u;
                    ctx.Z = carriageDiff == 0u;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R4 = ctx.R4 + 1u;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Read8(ctx.R4, 3506491648u);
                    uint newlineDiff = ctx.R0 - 10u;
                    ctx.Z = newlineDiff == 0u;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R4 = ctx.R4 + 1u;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // Calls CopyStringToMessageLog with the buffer in R0, R7 in R1 (unchanged by
                    // the add of zero) and R8 in R2.
                    ctx.R0 = ctx.R13;
                    uint colorValue = ctx.R7;
                    uint zeroAddend = 0u;
                    uint colorSum = colorValue + zeroAddend;
                    ctx.N = (int)colorSum < 0;
                    ctx.Z = colorSum == 0u;
                    ctx.C = colorSum < colorValue;
                    ctx.V = (int)((colorValue ^ colorSum) & (zeroAddend ^ colorSum)) < 0;
                    ctx.R1 = colorSum;
                    ctx.R2 = ctx.R8;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134554715u;
                    Funcs.CopyStringToMessageLog(ctx);
                    if (IsUnwinding && !TryResumeAt(134554714u)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    // Clearing R7 and R8 after the first line means every later line passes 0 for
                    // both and stores 0 in the byte table.
                    ctx.R7 = 0u;
                    ctx.R0 = 0u;
                    ctx.R8 = ctx.R0;
                    // When the low byte of the third argument was zero, R10 is zero and the entry
                    // copy is skipped.
                    ctx.R1 = ctx.R10;
                    uint speakerFlag = ctx.R1;
                    ctx.Z = speakerFlag == 0u;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 1, 3, 0, 3);
                        // R9 = 1 marks that the post-loop work is needed. The destination is base
                        // + 114132 + index*64, so index 3 gives base + 114324. strncpy copies up
                        // to 64 bytes from the buffer.
                        ctx.R2 = 1u;
                        ctx.R9 = ctx.R2;
                        ctx.R1 = Loads.Word(ctx.R6, 587211520u);
                        ctx.R0 = ctx.R1 + ctx.R5;
                        ctx.R3 = 0u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 406853696u);
                        ctx.R0 = ctx.R0 << 6;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R1 = 114132u;
                        uint entryBase = ctx.R0;
                        uint entryOffset = ctx.R1;
                        uint entryAddress = entryBase + entryOffset;
                        ctx.C = entryAddress < entryBase;
                        ctx.V = (int)((entryBase ^ entryAddress) & (entryOffset ^ entryAddress)) < 0;
                        ctx.R0 = entryAddress;
                        ctx.R1 = ctx.R13;
                        uint copyLength = 64u;
                        ctx.N = (int)copyLength < 0;
                        ctx.Z = copyLength == 0u;
                        ctx.R2 = copyLength;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134554755u;
                        Funcs.strncpy(ctx);
                        if (IsUnwinding && !TryResumeAt(134554754u)) {
                            return;
                        }
                        // Re-reads the base and increments the halfword at base+114784, using R5,
                        // storing the result. The sign-extended value is compared with 10, and on
                        // a match R8 (zero here) is stored so the index wraps to 0.
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 3, 0, 2);
                        ctx.R0 = Loads.Word(ctx.R6, 2282260488u);
                        ctx.R1 = ctx.R0 + ctx.R5;
                        ctx.R0 = Loads.Halfword(ctx.R1, 2148040712u);
                        ctx.R0 = ctx.R0 + 1u;
                        Write16(ctx.R1, (ushort)ctx.R0);
                        ctx.R0 = ctx.R0 << 16;
                        ctx.R0 = (uint)((int)ctx.R0 >> 16);
                        uint countDiff = ctx.R0 - 10u;
                        ctx.Z = countDiff == 0u;
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                            ctx.R2 = ctx.R8;
                            Write16(ctx.R1, (ushort)ctx.R2);
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                // The post-loop work runs only if R9 was set. It writes 240 to the halfword at
                // base+114788, sets the word at base+114796 to 1 if it is zero, and calls
                // sub_805E804.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R3 = ctx.R9;
                uint refreshFlag = ctx.R3;
                uint refreshZero = 0u;
                uint refreshDiff = refreshFlag - refreshZero;
                ctx.N = (int)refreshDiff < 0;
                ctx.Z = refreshDiff == 0u;
                ctx.C = refreshFlag >= refreshZero;
                ctx.V = (int)((refreshFlag ^ refreshZero) & (refreshFlag ^ refreshDiff)) < 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 4, 3, 3, 2);
                    ctx.R0 = 33797144u;
                    ctx.R2 = Loads.Word(ctx.R0, 416356561u);
                    ctx.R3 = 114788u;
                    ctx.R1 = ctx.R2 + ctx.R3;
                    ctx.R0 = 240u;
                    Write16(ctx.R1, (ushort)ctx.R0);
                    ctx.R0 = 114796u;
                    ctx.R2 = ctx.R2 + ctx.R0;
                    ctx.R0 = Loads.Word(ctx.R2, 3506557185u);
                    uint dirtyFlag = ctx.R0;
                    uint dirtyZero = 0u;
                    uint dirtyDiff = dirtyFlag - dirtyZero;
                    ctx.N = (int)dirtyDiff < 0;
                    ctx.Z = dirtyDiff == 0u;
                    ctx.C = dirtyFlag >= dirtyZero;
                    ctx.V = (int)((dirtyFlag ^ dirtyZero) & (dirtyFlag ^ dirtyDiff)) < 0;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        uint dirtyValue = 1u;
                        ctx.N = (int)dirtyValue < 0;
                        ctx.Z = dirtyValue == 0u;
                        ctx.R0 = dirtyValue;
                        Write32(ctx.R2, ctx.R0);
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134554837u;
                    Funcs.sub_805E804(ctx);
                    if (IsUnwinding && !TryResumeAt(134554836u)) {
                        return;
                    }
                }
                // Releases the 64-byte buffer. It pops R8–R10 through R3–R5, pops R4–R7, and then
                // pops the saved R14 into R0 as the return target, mirroring the order of the
                // prologue.
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                ctx.R13 = ctx.R13 + 64u;
                uint stack = ctx.R13;
                ctx.R3 = Read32(stack + 0u, 1184974497u);
                ctx.R4 = Read32(stack + 4u, 1184974497u);
                ctx.R5 = Read32(stack + 8u, 1184974497u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 3);
                ctx.R13 = stack + 12u;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                stack = ctx.R13;
                ctx.R4 = Read32(stack + 0u, 1191200512u);
                ctx.R5 = Read32(stack + 4u, 1191200512u);
                ctx.R6 = Read32(stack + 8u, 1191200512u);
                ctx.R7 = Read32(stack + 12u, 1191200512u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 4);
                ctx.R13 = stack + 16u;
                stack = ctx.R13;
                ctx.R0 = Read32(stack + 0u, 3021517848u);
                ctx.R13 = stack + 4u;
                uint target = ctx.R0;
                // The jump cost depends on bit 0 of the target.
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // A target equal to r12 returns normally. Any other target whose offset from
                // 134554538 is below 326 throws JumpError, and every remaining target goes through
                // IndirectJump.
                if ((target & 4294967294u) != r12) {
                    if ((target & 4294967294u) - 134554538u < 326u) throw LibRecomp.Recomp.JumpError("DisplayMessageAddToLog_Async", 134554850u, target);
                    IndirectJump(ctx, target);
                }
            }
        }
    }
}
