/*
 * Guest routines run against an emulated register context: each method reads its arguments from
 * ctx.R0–R3, saves registers on the emulated stack with Write32, adds instruction timing to
 * Scheduler.Cycles, and runs pending events once at entry. The printing routines build text in a
 * buffer supplied by the caller. They call sprintf, vsprintf and strlen, and fill format arguments
 * from three words of a record pointer. The fatal-error routines format into a 256-byte buffer on
 * the stack. Four small routines set, clear, toggle or read the byte at 0x203b150. Every method
 * ends by reading a link value and either returning in C# when it matches the entry R14 or
 * dispatching through Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
#pragma warning disable CS0164
namespace RecompiledFuncs;
public static partial class Funcs {

    public static partial class Original {
        /// <summary>
        /// Expects R0 = destination buffer and R1 = record pointer. A null record writes the fixed
        /// format at 0x80d41b0 into the buffer. Otherwise the record's words at +8, +0 and +4 are
        /// formatted with the string at 0x80d418c.
        /// </summary>
        public static void PrintFuncFileLineOrNotEntry(RecompContext ctx) {
        // Bit 0 (the Thumb bit) is cleared so the exit check can compare code addresses only.
        uint returnAddress = ctx.R14 & 0xfffffffe;
        // Events are serviced only here at entry; later calls add their own cycles but do not
        // check NextEvent again in this method.
        Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }

        // The pushed frame layout is: S-8 holds R4 and S-4 holds the link register. S is the
        // incoming stack pointer.
        uint sp = ctx.R13;
        uint frame = sp - 8;
        Write32(frame, ctx.R4);
        Write32(frame + 4, ctx.R14);

        // Subtracting SequentialSaving lowers the charge for the two-word store made as one burst.
        Scheduler.Cycles -= SequentialSaving(frame, 2);

        // Four more bytes are reserved at S-12; the non-null branch puts the fifth sprintf
        // argument there.
        ctx.R13 = sp - 8;
        ctx.R13 = ctx.R13 - 4;
        ctx.R4 = ctx.R0;
        ctx.R0 = ctx.R1;
        uint entry = ctx.R0;

        // Z alone decides the branch, so only a zero record pointer takes the fixed-message path.
        ctx.Z = (entry == 0);
        if (ctx.Z) {
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
            ctx.R1 = 0x80d41b0;
            uint buffer = ctx.R4;
            uint bufferAddend = 0;
            // Adding 0 copies the buffer pointer while setting flags; with a zero addend C and V
            // always come out false, and N and Z follow the pointer value.
            uint bufferCopy = buffer + bufferAddend;
            ctx.N = (int)bufferCopy < 0;
            ctx.Z = bufferCopy == 0;
            ctx.C = bufferCopy < buffer;
            ctx.V = (int) ((buffer ^ bufferCopy) & (bufferAddend ^ bufferCopy)) < 0;
            ctx.R0 = bufferCopy;
            // The link value 0x8011a99 has bit 0 set; the matching resume address passed to
            // TryResumeAt below is the same value with bit 0 cleared.
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8011a99; Funcs.sprintf(ctx);
            // During an unwind, a resume point that Recomp does not accept makes this frame return
            // at once, skipping the stack restore.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011a98)) return;
        } else {
            Scheduler.Cycles += 4 + ROMFetch(3, 1, 1, 4, 1);
            // sprintf receives R0 = buffer, R1 = this format, R2 = record word +8, R3 = record
            // word +0, and the word at R13 (record word +4) as the next argument.
            ctx.R1 = 0x80d418c;
            ctx.R2 = Word(ctx.R0 + 8, 0x68406840);
            ctx.R3 = Word(ctx.R0, 0x90009000);
            ctx.R0 = Word(ctx.R0 + 4, 0x1c201c20);
            Write32(ctx.R13, ctx.R0);
            uint value = ctx.R4;
            uint addend = 0;
            uint result = value + addend;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < value;
            ctx.V = (int) ((value ^ result) & (addend ^ result)) < 0;
            ctx.R0 = result;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8011a89; Funcs.sprintf(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011a88)) return;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        }

            // The restore mirrors the push. Adding 4 frees the reserved slot, R4 is reloaded from
            // S-8, and the saved link value from S-4 becomes the jump target in R0.
            Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            sp = ctx.R13 + 4;
            ctx.R13 = sp;
            uint popAddress = sp;
            ctx.R4 = Read32(popAddress, 0x47004700);
            ctx.R13 = sp + 4;
            uint returnSlot = ctx.R13;
            uint returnSlotAddress = returnSlot;
            ctx.R0 = Read32(returnSlotAddress, 0x41b041b0);
            ctx.R13 = returnSlot + 4;
            uint target = ctx.R0;
            // A target equal to the entry return address ends the method normally. Any other
            // target inside this routine's own address range [0x8011a6e, 0x8011aa4) raises
            // JumpError rather than being dispatched.
            Scheduler.Cycles += JumpCycles(target, (target & 1) != 0); if ((target & 0xfffffffe) != returnAddress) {
                    if ((target & 0xfffffffe) is >= 0x8011a6e and < 0x8011aa4) {
                    throw Recomp.JumpError("PrintFuncFileLineOrNotEntry", 0x8011a9e, target);
                }

                // Targets outside this routine are handed to the dispatcher, and this method then
                // returns without further work.
                Recomp.IndirectJump(ctx, target);
                return;
            }
            return;
        }


        /// <summary>
        /// Expects R0 = buffer (passed through to sprintf unchanged), R1 = record pointer, and R2 =
        /// a value the caller chose as the first format argument.
        /// </summary>
        public static void PrintFuncFileLine(RecompContext ctx) {
        uint returnAddress = ctx.R14 & 0xfffffffe;
        Scheduler.Cycles += 4 + ROMFetch(3, 2, 2, 5, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }

        uint sp = ctx.R13;
        uint frame = sp - 0xc;
        Write32(frame, ctx.R4);
        Write32(frame + 4, ctx.R5);
        Write32(frame + 8, ctx.R14);
        Scheduler.Cycles -= SequentialSaving(frame, 3);

        // Eight bytes below the saved R4, R5 and LR hold the two sprintf arguments that do not fit
        // in registers.
        ctx.R13 = sp - 0xc;
        ctx.R13 = ctx.R13 - 8;
        // R5 holds the format address temporarily because R1 is still needed as the record pointer
        // for the loads that follow.
        ctx.R5 = 0x80d41c4;
        // The format arguments come out as: R2 unchanged, R3 = record word +8, then stack slots
        // holding record word +0 and record word +4.
        ctx.R3 = Word(ctx.R1 + 8, 0x94009400);
        ctx.R4 = Word(ctx.R1, 0x68496849);
        Write32(ctx.R13, ctx.R4);
        // The record pointer in R1 is consumed here; after this load R1 is free to take the format
        // address.
        ctx.R1 = Word(ctx.R1 + 4, 0x1c291c29);
        Write32(ctx.R13 + 4, ctx.R1);
        uint value = ctx.R5;
        uint addend = 0;
        uint result = value + addend;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = result < value;
        ctx.V = (int) ((value ^ result) & (addend ^ result)) < 0;
        ctx.R1 = result;
        // sprintf returns into R0, but the pop sequence below replaces R0 with the saved link
        // value.
        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8011abb; Funcs.sprintf(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011aba)) return;
        Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
        // Freeing the 8 argument bytes first puts R13 on the saved R4/R5 pair, so the loads below
        // restore the right registers.
        ctx.R13 = ctx.R13 + 8;
        uint popBase = ctx.R13;
        uint popAddress = popBase;
        ctx.R4 = Read32(popAddress, 0x47004700);
        ctx.R5 = Read32(popAddress + 4, 0x47004700);
        Scheduler.Cycles -= SequentialSaving(popAddress, 2);
        ctx.R13 = popBase + 8;
        uint returnSlot = ctx.R13;
        uint returnSlotAddress = returnSlot;
        // The saved link value comes from the third pushed word, at original S-4, and decides the
        // return path.
        ctx.R0 = Read32(returnSlotAddress, 0x0);
        ctx.R13 = returnSlot + 4;
        uint target = ctx.R0;
        Scheduler.Cycles += JumpCycles(target, (target & 1) != 0); if ((target & 0xfffffffe) != returnAddress) {
                if ((target & 0xfffffffe) is >= 0x8011aa6 and < 0x8011ac8) {
                    throw Recomp.JumpError("PrintFuncFileLine", 0x8011ac0, target);
                }

                Recomp.IndirectJump(ctx, target);
                return;
            }
            return;
        }


        /// <summary>
        /// Expects R0 = buffer, R1 = record pointer, R2 = format string, and R3 plus any caller
        /// stack words as variadic arguments. The message is formatted first, then a location
        /// suffix built from the record is appended after it.
        /// </summary>
        public static void PrintMessageWithFuncFileLine(RecompContext ctx) {
        uint returnAddress = ctx.R14 & 0xfffffffe;
        Scheduler.Cycles += 1 + ROMFetch(4, 1, 2, 1, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }

        uint sp = ctx.R13;
        // R2 and R3 are spilled directly below the caller's stack arguments. This makes R3 and any
        // further arguments one contiguous list that vsprintf can walk.
        uint argsFrame = sp - 8;
        Write32(argsFrame, ctx.R2);
        Write32(argsFrame + 4, ctx.R3);

        Scheduler.Cycles -= SequentialSaving(argsFrame, 2);

        ctx.R13 = sp - 8;
        uint argsTop = ctx.R13;
        // The frame layout from R13 upward is: 4 reserved bytes, R4, R5, LR, then the saved R2 at
        // +0x10 and R3 at +0x14.
        uint frame = argsTop - 0xc;
        Write32(frame, ctx.R4);
        Write32(frame + 4, ctx.R5);
        Write32(frame + 8, ctx.R14);

        Scheduler.Cycles -= SequentialSaving(frame, 3);

        ctx.R13 = argsTop - 0xc;
        ctx.R13 = ctx.R13 - 4;
        // The buffer and record pointers are moved into R4 and R5 so they survive the calls to
        // vsprintf and strlen.
        ctx.R4 = ctx.R0;
        uint location = ctx.R1;
        uint locationAddend = 0;
        ctx.R5 = location + locationAddend;
        ctx.N = (int)ctx.R5 < 0;
        ctx.Z = ctx.R5 == 0;
        ctx.C = ctx.R5 < location;
        ctx.V = (int) ((location ^ ctx.R5) & (locationAddend ^ ctx.R5)) < 0;
        // R1 gets the saved R2, which is the caller's format string.
        ctx.R1 = Word(ctx.R13 + 0x10, 0xf0a2f0a2);
        // R2 points at the saved R3; vsprintf reads its arguments from there upward.
        ctx.R2 = ctx.R13 + 0x14;
        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8011adb; Funcs.vsprintf(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011ada)) return;
        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
        // R0 is reloaded from R4 because vsprintf's result in R0 is not used; the length is
        // measured again with strlen.
        uint buffer = ctx.R4;
        uint bufferAddend = 0;
        uint bufferCopy = buffer + bufferAddend;
        ctx.N = (int)bufferCopy < 0;
        ctx.Z = bufferCopy == 0;
        ctx.C = bufferCopy < buffer;
        ctx.V = (int) ((buffer ^ bufferCopy) & (bufferAddend ^ bufferCopy)) < 0;
        ctx.R0 = bufferCopy;
        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8011ae1; Funcs.strlen(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011ae0)) return;
        Scheduler.Cycles += 4 + ROMFetch(4, 1, 1, 4, 1);
        // The suffix starts at the terminator. For example, if the buffer is at B and the message
        // is 12 characters long, strlen returns 12 and the second sprintf writes from B+12,
        // overwriting the terminator.
        ctx.R4 = ctx.R4 + ctx.R0;
        // The suffix format at 0x80d41ec gets the same argument order as in
        // PrintFuncFileLineOrNotEntry: record words +8 and +0 in R2/R3, and word +4 on the stack.
        ctx.R1 = 0x80d41ec;
        ctx.R2 = Word(ctx.R5 + 8, 0x68686868);
        ctx.R3 = Word(ctx.R5, 0x90009000);
        ctx.R0 = Word(ctx.R5 + 4, 0x1c201c20);
        Write32(ctx.R13, ctx.R0);
        uint messageEnd = ctx.R4;
        uint messageEndAddend = 0;
        uint messageEndCopy = messageEnd + messageEndAddend;
        ctx.N = (int)messageEndCopy < 0;
        ctx.Z = messageEndCopy == 0;
        ctx.C = messageEndCopy < messageEnd;
        ctx.V = (int) ((messageEnd ^ messageEndCopy) & (messageEndAddend ^ messageEndCopy)) < 0;
        ctx.R0 = messageEndCopy;
        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8011af3; Funcs.sprintf(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011af2)) return;
        Scheduler.Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
        ctx.R13 = ctx.R13 + 4;
        uint popBase = ctx.R13;
        uint popAddress = popBase;
        // R4 and R5 are reloaded from the pair above the reserved slot, after R13 has been moved
        // past it.
        ctx.R4 = Read32(popAddress, 0xb002b002);
        ctx.R5 = Read32(popAddress + 4, 0xb002b002);
        Scheduler.Cycles -= SequentialSaving(popAddress, 2);
        ctx.R13 = popBase + 8;
        uint returnSlot = ctx.R13;
        uint returnSlotAddress = returnSlot;
        // The return target is loaded into R3 because the saved R2/R3 spill still sits above it.
        ctx.R3 = Read32(returnSlotAddress, 0x47184718);
        ctx.R13 = returnSlot + 4;
        // These extra 8 bytes drop the spilled R2/R3, so R13 ends equal to the value it had at
        // entry.
        ctx.R13 = ctx.R13 + 8;
        uint target = ctx.R3;
        Scheduler.Cycles += JumpCycles(target, (target & 1) != 0); if ((target & 0xfffffffe) != returnAddress) {
                if ((target & 0xfffffffe) is >= 0x8011aca and < 0x8011b00) {
                    throw Recomp.JumpError("PrintMessageWithFuncFileLine", 0x8011afa, target);
                }

                Recomp.IndirectJump(ctx, target);
                return;
            }
            return;
        }


        public static void nullsub_199(RecompContext ctx) {
        uint returnAddress = ctx.R14 & 0xfffffffe;
        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }

        // Because the target is R14 itself, its address part always equals returnAddress and the
        // method returns directly.
        uint target = ctx.R14;
        Scheduler.Cycles += JumpCycles(target, (target & 1) != 0); if ((target & 0xfffffffe) != returnAddress) {

                Recomp.IndirectJump(ctx, target);
                return;
            }
            return;
        }


        public static void nullsub_27(RecompContext ctx) {
        uint returnAddress = ctx.R14 & 0xfffffffe;
        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }

        uint target = ctx.R14;
        Scheduler.Cycles += JumpCycles(target, (target & 1) != 0); if ((target & 0xfffffffe) != returnAddress) {

                Recomp.IndirectJump(ctx, target);
                return;
            }
            return;
        }


        /// <summary>
        /// Stores 1 into the byte at 0x203b150 and also returns 1 in R0, with N cleared and Z
        /// cleared.
        /// </summary>
        public static void sub_8011B08(RecompContext ctx) {
        uint returnAddress = ctx.R14 & 0xfffffffe;
        Scheduler.Cycles += 1 + ROMFetch(1, 2, 2, 0, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }

        ctx.R1 = 0x203b150;
        uint value = 1;
        ctx.N = (int)value < 0;
        ctx.Z = value == 0;
        ctx.R0 = value;
        // Only the low byte of R0 is written.
        Write8(ctx.R1, (byte)ctx.R0);
        uint target = ctx.R14;
        Scheduler.Cycles += JumpCycles(target, (target & 1) != 0); if ((target & 0xfffffffe) != returnAddress) {
                if ((target & 0xfffffffe) is >= 0x8011b0a and < 0x8011b14) {
                    throw Recomp.JumpError("sub_8011B08", 0x8011b0e, target);
                }

                Recomp.IndirectJump(ctx, target);
                return;
            }
            return;
        }


        /// <summary>
        /// Stores 0 into the byte at 0x203b150 and returns 0 in R0, with Z set.
        /// </summary>
        public static void sub_8011B14(RecompContext ctx) {
        uint returnAddress = ctx.R14 & 0xfffffffe;
        Scheduler.Cycles += 1 + ROMFetch(1, 2, 2, 0, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }

        ctx.R1 = 0x203b150;
        uint value = 0;
        ctx.N = (int)value < 0;
        ctx.Z = value == 0;
        ctx.R0 = value;
        Write8(ctx.R1, (byte)ctx.R0);
        uint target = ctx.R14;
        Scheduler.Cycles += JumpCycles(target, (target & 1) != 0); if ((target & 0xfffffffe) != returnAddress) {
                if ((target & 0xfffffffe) is >= 0x8011b16 and < 0x8011b20) {
                    throw Recomp.JumpError("sub_8011B14", 0x8011b1a, target);
                }

                Recomp.IndirectJump(ctx, target);
                return;
            }
            return;
        }


        /// <summary>
        /// Toggles the byte at 0x203b150 and returns the new value: 0 becomes 1, and any nonzero
        /// value becomes 0.
        /// </summary>
        public static void sub_8011B20(RecompContext ctx) {
        uint returnAddress = ctx.R14 & 0xfffffffe;
        Scheduler.Cycles += 2 + ROMFetch(2, 2, 2, 1, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }

        uint sp = ctx.R13;
        Write32(sp - 4, ctx.R14);

        ctx.R13 = sp - 4;
        ctx.R1 = 0x203b150;
        // R2 defaults to 0 and changes to 1 only when the byte read below is zero.
        ctx.R2 = 0;
        ctx.R0 = Read8(ctx.R1, 0xd100d100);
        uint flag = ctx.R0;
        uint zero = 0;
        // Comparing with zero leaves C always true and V always false; only Z matters for the
        // branch.
        uint difference = flag - zero;
        ctx.N = (int)difference < 0;
        ctx.Z = difference == 0;
        ctx.C = flag >= zero;
        ctx.V = (int) ((flag ^ zero) & (flag ^ difference)) < 0;
        if (!ctx.Z) {
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            ctx.R2 = 1;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
        }

        Scheduler.Cycles += 2 + ROMFetch(0, 1, 1, 2, 0);
        Write8(ctx.R1, (byte)ctx.R2);
        // R0 is read back from memory after the store, so the caller receives the value that was
        // actually written.
        ctx.R0 = Read8(ctx.R1, 0x47084708);
        uint popBase = ctx.R13;
        uint popAddress = popBase;
        // The link value pushed at entry is popped into R1 and used as the jump target; R0 keeps
        // the result.
        ctx.R1 = Read32(popAddress, 0x0);
        ctx.R13 = popBase + 4;
        uint target = ctx.R1;
        Scheduler.Cycles += JumpCycles(target, (target & 1) != 0); if ((target & 0xfffffffe) != returnAddress) {
                if ((target & 0xfffffffe) is >= 0x8011b22 and < 0x8011b3c) {
                    throw Recomp.JumpError("sub_8011B20", 0x8011b34, target);
                }

                Recomp.IndirectJump(ctx, target);
                return;
            }
            return;
        }


        /// <summary>
        /// Returns the byte at 0x203b150 in R0, zero-extended, without changing it.
        /// </summary>
        public static void sub_8011B3C(RecompContext ctx) {
        uint returnAddress = ctx.R14 & 0xfffffffe;
        Scheduler.Cycles += 2 + ROMFetch(1, 1, 1, 1, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }

        ctx.R0 = 0x203b150;
        ctx.R0 = Read8(ctx.R0, 0x0);
        uint target = ctx.R14;
        Scheduler.Cycles += JumpCycles(target, (target & 1) != 0); if ((target & 0xfffffffe) != returnAddress) {
                if ((target & 0xfffffffe) is >= 0x8011b3e and < 0x8011b48) {
                    throw Recomp.JumpError("sub_8011B3C", 0x8011b40, target);
                }

                Recomp.IndirectJump(ctx, target);
                return;
            }
            return;
        }


        public static void nullsub_137(RecompContext ctx) {
        uint returnAddress = ctx.R14 & 0xfffffffe;
        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }

        uint target = ctx.R14;
        Scheduler.Cycles += JumpCycles(target, (target & 1) != 0); if ((target & 0xfffffffe) != returnAddress) {

                Recomp.IndirectJump(ctx, target);
                return;
            }
            return;
        }


        /// <summary>
        /// Expects R0 = name string (may be zero), R1 = record pointer, and formats them through
        /// PrintFuncFileLine into a 256-byte scratch buffer on the stack.
        /// </summary>
        public static void FatalErrorPrintFuncFileLine(RecompContext ctx) {
        uint returnAddress = ctx.R14 & 0xfffffffe;
        Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }


        uint sp = ctx.R13;
        Write32(sp - 4, ctx.R14);

        ctx.R13 = sp - 4;
        // This 256-byte region is the output buffer, and it is released when the method returns.
        ctx.R13 = ctx.R13 - 0x100;
        // The name moves to R2, where PrintFuncFileLine takes its first format argument, before R0
        // is reused for the buffer address.
        ctx.R2 = ctx.R0;
        uint funcName = ctx.R2;
        uint zero = 0;
        uint difference = funcName - zero;
        ctx.N = (int)difference < 0;
        ctx.Z = difference == 0;
        ctx.C = funcName >= zero;
        ctx.V = (int) ((funcName ^ zero) & (funcName ^ difference)) < 0;
        // A zero name is replaced by the fixed string at 0x80d421c. Otherwise the caller's pointer
        // is passed through unchanged.
        if (ctx.Z) {
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
            ctx.R2 = 0x80d421c;
            ctx.R0 = ctx.R13;
            // In both branches R1 still holds the caller's record pointer when PrintFuncFileLine
            // runs.
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8011b67; Funcs.PrintFuncFileLine(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011b66)) return;
        } else {
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8011b5d; Funcs.PrintFuncFileLine(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011b5c)) return;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        }

            Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // Freeing the buffer first leaves R13 on the saved link value, which is then read as
            // the target.
            ctx.R13 = ctx.R13 + 0x100;
            uint returnSlot = ctx.R13;
            uint returnSlotAddress = returnSlot;
            ctx.R0 = Read32(returnSlotAddress, 0x421c421c);
            ctx.R13 = returnSlot + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += JumpCycles(target, (target & 1) != 0); if ((target & 0xfffffffe) != returnAddress) {
                    if ((target & 0xfffffffe) is >= 0x8011b4e and < 0x8011b70) {
                    throw Recomp.JumpError("FatalErrorPrintFuncFileLine", 0x8011b6a, target);
                }

                Recomp.IndirectJump(ctx, target);
                return;
            }
            return;
        }


        /// <summary>
        /// Expects R0 = format string and R1–R3 plus caller stack words as arguments, and formats
        /// them with vsprintf into a 256-byte stack buffer.
        /// </summary>
        public static void FatalErrorFormatMessage(RecompContext ctx) {
        uint returnAddress = ctx.R14 & 0xfffffffe;
        Scheduler.Cycles += 1 + ROMFetch(3, 1, 2, 1, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }

        uint sp = ctx.R13;
        // All four argument registers are spilled directly below the caller's stack, so they form
        // one contiguous argument list.
        uint argsFrame = sp - 0x10;
        Write32(argsFrame, ctx.R0);
        Write32(argsFrame + 4, ctx.R1);
        Write32(argsFrame + 8, ctx.R2);
        Write32(argsFrame + 0xc, ctx.R3);

        Scheduler.Cycles -= SequentialSaving(argsFrame, 4);

        ctx.R13 = sp - 0x10;
        uint argsTop = ctx.R13;
        uint linkSlot = argsTop;
        Write32(linkSlot - 4, ctx.R14);

        ctx.R13 = argsTop - 4;
        // After this, R13+0x100 is the saved link value, R13+0x104 is the saved R0 and R13+0x108
        // is the saved R1.
        ctx.R13 = ctx.R13 - 0x100;
        // The format string is reloaded from the spilled R0.
        ctx.R1 = Word(ctx.R13 + 0x104, 0x46684668);
        // The variadic list starts at the spilled R1 and continues upward through R2, R3 and the
        // caller's stack words.
        ctx.R2 = ctx.R13 + 0x108;
        ctx.R0 = ctx.R13;
        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8011b81; Funcs.vsprintf(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011b80)) return;
        Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
        ctx.R13 = ctx.R13 + 0x100;
        uint returnSlot = ctx.R13;
        uint returnSlotAddress = returnSlot;
        // The saved link value goes into R3 because the 16-byte spill is popped only after this
        // load.
        ctx.R3 = Read32(returnSlotAddress, 0x47184718);
        ctx.R13 = returnSlot + 4;
        // Dropping the 16 spilled bytes leaves R13 equal to its value at entry.
        ctx.R13 = ctx.R13 + 0x10;
        uint target = ctx.R3;
        Scheduler.Cycles += JumpCycles(target, (target & 1) != 0); if ((target & 0xfffffffe) != returnAddress) {
                if ((target & 0xfffffffe) is >= 0x8011b72 and < 0x8011b88) {
                    throw Recomp.JumpError("FatalErrorFormatMessage", 0x8011b86, target);
                }

                Recomp.IndirectJump(ctx, target);
                return;
            }
            return;
        }


        /// <summary>
        /// Same steps as FatalErrorFormatMessage: it spills R0–R3, formats with vsprintf into a
        /// 256-byte stack buffer, then unwinds. Only the resume and jump-check addresses differ.
        /// </summary>
        public static void sub_8011B88(RecompContext ctx) {
        uint returnAddress = ctx.R14 & 0xfffffffe;
        Scheduler.Cycles += 1 + ROMFetch(3, 1, 2, 1, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }

        uint sp = ctx.R13;
        uint argsFrame = sp - 0x10;
        Write32(argsFrame, ctx.R0);
        Write32(argsFrame + 4, ctx.R1);
        Write32(argsFrame + 8, ctx.R2);
        Write32(argsFrame + 0xc, ctx.R3);

        Scheduler.Cycles -= SequentialSaving(argsFrame, 4);

        ctx.R13 = sp - 0x10;
        uint argsTop = ctx.R13;
        uint linkSlot = argsTop;
        Write32(linkSlot - 4, ctx.R14);

        ctx.R13 = argsTop - 4;
        ctx.R13 = ctx.R13 - 0x100;
        ctx.R1 = Word(ctx.R13 + 0x104, 0x46684668);
        ctx.R2 = ctx.R13 + 0x108;
        ctx.R0 = ctx.R13;
        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8011b99; Funcs.vsprintf(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011b98)) return;
        Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
        ctx.R13 = ctx.R13 + 0x100;
        uint returnSlot = ctx.R13;
        uint returnSlotAddress = returnSlot;
        ctx.R3 = Read32(returnSlotAddress, 0x47184718);
        ctx.R13 = returnSlot + 4;
        ctx.R13 = ctx.R13 + 0x10;
        uint target = ctx.R3;
        Scheduler.Cycles += JumpCycles(target, (target & 1) != 0); if ((target & 0xfffffffe) != returnAddress) {
                if ((target & 0xfffffffe) is >= 0x8011b8a and < 0x8011ba0) {
                    throw Recomp.JumpError("sub_8011B88", 0x8011b9e, target);
                }

                Recomp.IndirectJump(ctx, target);
                return;
            }
            return;
        }


        public static void nullsub_28(RecompContext ctx) {
        uint returnAddress = ctx.R14 & 0xfffffffe;
        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }

        uint target = ctx.R14;
        Scheduler.Cycles += JumpCycles(target, (target & 1) != 0); if ((target & 0xfffffffe) != returnAddress) {

                Recomp.IndirectJump(ctx, target);
                return;
            }
            return;
        }


        /// <summary>
        /// Always returns 0 in R0, with Z set and N cleared, so callers testing the result take the
        /// zero path.
        /// </summary>
        public static void ScriptLoggingEnabled(RecompContext ctx) {
        uint returnAddress = ctx.R14 & 0xfffffffe;
        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }

        uint value = 0;
        ctx.N = (int)value < 0;
        ctx.Z = value == 0;
        ctx.R0 = value;
        uint target = ctx.R14;
        Scheduler.Cycles += JumpCycles(target, (target & 1) != 0); if ((target & 0xfffffffe) != returnAddress) {
                if ((target & 0xfffffffe) is >= 0x8011ba6 and < 0x8011ba8) {
                    throw Recomp.JumpError("ScriptLoggingEnabled", 0x8011ba6, target);
                }

                Recomp.IndirectJump(ctx, target);
                return;
            }
            return;
        }

    }
}
