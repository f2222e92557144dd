/*
 * Runs a group of routines that work on the register file and flags held in a RecompContext and on
 * emulated memory. Each routine charges Scheduler.Cycles through CPUTiming and runs
 * Recomp.HandleEvents once the count reaches Scheduler.NextEvent. Each one keeps the incoming R14,
 * treats R13 as a stack pointer into Memory, and before every call loads R14 with a continuation
 * value whose bit 0 is set. After a call, if Recomp.IsUnwinding is set and Recomp.TryResumeAt
 * refuses that continuation, the routine returns at once. The epilogue pops the saved R14 into R0
 * and returns from the C# method when it matches the entry value. A target inside the routine's
 * own address range throws Recomp.JumpError, and any other target goes to Recomp.IndirectJump.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Pushes R14, calls InitPaletteFadeTable and then sub_809965C, and returns through the
            /// popped word. On exit, R0 holds that popped return target, not a computed result.
            /// </summary>
            public static void sub_8099648(RecompContext ctx) {
                // Keeps the caller's R14 with bit 0 cleared. The epilogue compares the popped
                // target with this value to choose between a plain C# return and a hand-off to
                // Recomp.IndirectJump.
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                // The cycle count for the entry fetch is added first, so pending events are
                // serviced before this method changes any register or memory.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                // Pushes R14 one word below R13. R13 is lowered only after the write, and the
                // epilogue reads the word back at the raised R13.
                Memory.Write32(sp - 4u, ctx.R14);
                ctx.R13 = sp - 4u;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The continuation value has bit 0 set. The resume check below passes the same
                // address with bit 0 cleared.
                ctx.R14 = 0x0809964Fu;
                Funcs.InitPaletteFadeTable(ctx);
                // On a failed resume the method returns at once. The pushed word stays in memory
                // and R13 stays lowered.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809964Eu))
                    return;

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08099653u;
                Funcs.sub_809965C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08099652u))
                    return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                sp = ctx.R13;
                // The pushed R14 comes back through R0, which overwrites any value the callees
                // left in R0.
                ctx.R0 = Memory.Read32(sp, 0u);
                ctx.R13 = sp + 4u;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // A matching target ends the method with a plain C# return. Only a different
                // address goes on to the range check.
                if ((target & ~1u) != returnAddress) {
                    // The unsigned subtraction makes one comparison cover the range. Targets
                    // 0x0809964A through 0x08099655 give 0 to 0xB and throw. A target below
                    // 0x0809964A wraps to a huge value and goes to Recomp.IndirectJump instead.
                    if ((target & ~1u) - 0x0809964Au < 0xCu)
                        throw Recomp.JumpError("sub_8099648", 0x08099654u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Charges one fetch, services due events and returns through R14. It touches no stack,
            /// memory or other register.
            /// </summary>
            public static void nullsub_103(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // R14 is read again after Recomp.HandleEvents. Only if that value now differs from
                // the one saved at entry is it passed to Recomp.IndirectJump.
                uint target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress)
                    Recomp.IndirectJump(ctx, target);
            }

            /// <summary>
            /// Calls sub_8099690 with R0 = 0 and opens one file. It passes 0x1F0, the word at
            /// offset 4 of the returned data and 0x10 to sub_800388C, then calls CloseFile on the
            /// same pointer. R4 is saved and restored around this work.
            /// </summary>
            public static void sub_809965C(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                // The two-word frame holds R4 at the new R13 and R14 at R13 + 4. The epilogue pops
                // them in that order.
                uint frame = sp - 8u;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 4u, ctx.R14);
                // The cycle count is reduced by CPUTiming.SequentialSaving for the two consecutive
                // stored words.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
                ctx.R13 = sp - 8u;
                // With R0 = 0, ctx.N ends false and ctx.Z true. Because R0 is 0, sub_8099690
                // matches neither 1 nor 2 and takes its branch that reads a byte.
                uint zero = 0u;
                ctx.N = (int)zero < 0;
                ctx.Z = zero == 0u;
                ctx.R0 = zero;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08099665u;
                Funcs.sub_8099690(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08099664u))
                    return;

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
                // R1 = 0x08300500 is the same second argument that sub_8099690 passes to
                // OpenFileAndGetFileDataPtr.
                ctx.R0 = 0x0811601Cu;
                ctx.R1 = 0x08300500u;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0809966Du;
                Funcs.OpenFileAndGetFileDataPtr(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809966Cu))
                    return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                // R4 takes the pointer returned in R0. Adding zero leaves it unchanged, so ctx.V
                // is always false here.
                uint fileData = ctx.R0;
                uint addend = 0u;
                uint sum = fileData + addend;
                ctx.V = (int)((fileData ^ sum) & (addend ^ sum)) < 0;
                ctx.R4 = sum;
                // 0xF8 shifted left by one gives R0 = 0x1F0. ctx.C takes bit 31 of 0xF8, which is
                // 0.
                ctx.R0 = 0xF8u;
                uint shifted = ctx.R0 << 1;
                ctx.C = (ctx.R0 & 0x80000000u) != 0u;
                ctx.R0 = shifted;
                // Loads the word at offset 4 of the returned data into R1 as the second argument
                // for sub_800388C.
                ctx.R1 = Loads.Word(ctx.R4 + 4u, 0xF76AF76Au);
                // R2 = 0x10. Because the constant is positive and nonzero, ctx.N and ctx.Z both
                // end false.
                uint count = 0x10u;
                ctx.N = (int)count < 0;
                ctx.Z = count == 0u;
                ctx.R2 = count;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0809967Bu;
                Funcs.sub_800388C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809967Au))
                    return;

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R4 is read again after sub_800388C and passed in R0 to CloseFile. Adding zero
                // leaves ctx.C and ctx.V false.
                uint handle = ctx.R4;
                uint handleAddend = 0u;
                uint handleSum = handle + handleAddend;
                ctx.N = (int)handleSum < 0;
                ctx.Z = handleSum == 0u;
                ctx.C = handleSum < handle;
                ctx.V = (int)((handle ^ handleSum) & (handleAddend ^ handleSum)) < 0;
                ctx.R0 = handleSum;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08099681u;
                Funcs.CloseFile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08099680u))
                    return;

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // The first pop restores R4 from the frame. The second pop takes the saved R14,
                // which becomes the jump target.
                sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp, 0x47004700u);
                ctx.R13 = sp + 4u;
                sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 0u);
                ctx.R13 = sp + 4u;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress) {
                    // Targets 0x0809965E through 0x0809968F, that is base plus 0 to 0x31, throw
                    // Recomp.JumpError.
                    if ((target & ~1u) - 0x0809965Eu < 0x32u)
                        throw Recomp.JumpError("sub_809965C", 0x08099684u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Opens a file and uses R0 on entry to pick a base address. It calls sub_800388C with
            /// 0xF0, that base and 0x10, then calls nullsub_5 sixteen times while stepping through
            /// the base by words. Finally it closes the file and restores R4, R5 and R6.
            /// </summary>
            public static void sub_8099690(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 3, 3, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                // The four-word frame holds R4, R5, R6 and R14, in that order upward from the new
                // R13.
                uint frame = sp - 16u;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 4u, ctx.R5);
                Memory.Write32(frame + 8u, ctx.R6);
                Memory.Write32(frame + 12u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
                ctx.R13 = sp - 16u;
                // Keeps the entry value of R0 in R4 as the selector for the branch after the file
                // is opened, because R0 is overwritten by the call's arguments.
                uint mode = ctx.R0;
                uint modeAddend = 0u;
                uint modeSum = mode + modeAddend;
                ctx.N = (int)modeSum < 0;
                ctx.Z = modeSum == 0u;
                ctx.C = modeSum < mode;
                ctx.V = (int)((mode ^ modeSum) & (modeAddend ^ modeSum)) < 0;
                ctx.R4 = modeSum;
                ctx.R0 = 0x08116028u;
                ctx.R1 = 0x08300500u;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0809969Du;
                Funcs.OpenFileAndGetFileDataPtr(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809969Cu))
                    return;

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R6 holds the pointer returned by OpenFileAndGetFileDataPtr until it is passed to
                // CloseFile at the end.
                ctx.R6 = ctx.R0;
                // A selector of 1 gives base 0x0202D1B8 and 2 gives 0x0202D1F8. Any other value, 0
                // included, goes on to the byte test. Only ctx.Z is updated by these comparisons.
                ctx.Z = ctx.R4 - 1u == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R4 = 0x0202D1B8u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R4 - 2u == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                        ctx.R4 = 0x0202D1F8u;
                    }
                    else {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 1, 3, 1);
                        // Reads the word stored at 0x0203B46C, then the byte 11 bytes past the
                        // address that word holds.
                        ctx.R0 = 0x0203B46Cu;
                        ctx.R0 = Loads.Word(ctx.R0, 0x4C064C06u);
                        ctx.R0 = Memory.Read8(ctx.R0 + 11u, 0x28002800u);
                        // A zero byte keeps base 0x0202D078. A nonzero byte adds 0x80 << 1 =
                        // 0x100, which gives 0x0202D178.
                        ctx.R4 = 0x0202D078u;
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = 0x80u;
                            ctx.R0 = ctx.R0 << 1;
                            ctx.R4 = ctx.R4 + ctx.R0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Calls sub_800388C with R0 = 0xF0, R1 = the chosen base and R2 = 0x10.
                ctx.R0 = 0xF0u;
                uint source = ctx.R4;
                uint sourceAddend = 0u;
                uint sourceSum = source + sourceAddend;
                ctx.C = sourceSum < source;
                ctx.V = (int)((source ^ sourceSum) & (sourceAddend ^ sourceSum)) < 0;
                ctx.R1 = sourceSum;
                uint count = 0x10u;
                ctx.N = (int)count < 0;
                ctx.Z = count == 0u;
                ctx.R2 = count;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080996E1u;
                Funcs.sub_800388C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080996E0u))
                    return;

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R5 walks the chosen base address, and R4 counts calls starting from 0.
                ctx.R5 = ctx.R4;
                ctx.R4 = 0u;
                // Each pass calls nullsub_5 with R0 = 0xF0 + index and R1 = base + 4 × index. For
                // example, the third pass passes 0xF2 and base + 8.
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    ctx.R0 = ctx.R4;
                    ctx.R0 = ctx.R0 + 0xF0u;
                    ctx.R1 = ctx.R5;
                    // R1 was copied before R5 advances by 4, so each call sees the address from
                    // before the step.
                    uint pointer = ctx.R5;
                    uint step = 4u;
                    uint next = pointer + step;
                    ctx.N = (int)next < 0;
                    ctx.Z = next == 0u;
                    ctx.C = next < pointer;
                    ctx.V = (int)((pointer ^ next) & (step ^ next)) < 0;
                    ctx.R5 = next;

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080996F1u;
                    Funcs.nullsub_5(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080996F0u))
                        return;

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The loop exits when the counter is greater than 15 as a signed value. After
                    // the call with index 15, R4 becomes 16 and 16 − 15 = 1, so ctx.Z is false and
                    // ctx.N equals ctx.V. That gives exactly 16 calls.
                    ctx.R4 = ctx.R4 + 1u;
                    uint index = ctx.R4;
                    uint limit = 0xFu;
                    uint difference = index - limit;
                    ctx.N = (int)difference < 0;
                    ctx.Z = difference == 0u;
                    ctx.V = (int)((index ^ limit) & (index ^ difference)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Passes the file pointer saved in R6 to CloseFile. Adding zero leaves ctx.C and
                // ctx.V false.
                uint handle = ctx.R6;
                uint handleAddend = 0u;
                uint handleSum = handle + handleAddend;
                ctx.N = (int)handleSum < 0;
                ctx.Z = handleSum == 0u;
                ctx.C = handleSum < handle;
                ctx.V = (int)((handle ^ handleSum) & (handleAddend ^ handleSum)) < 0;
                ctx.R0 = handleSum;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080996FDu;
                Funcs.CloseFile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080996FCu))
                    return;

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                sp = ctx.R13;
                // Restores R4, R5 and R6 from three consecutive words, then pops the saved R14 as
                // the jump target.
                ctx.R4 = Memory.Read32(sp, 0x47004700u);
                ctx.R5 = Memory.Read32(sp + 4u, 0x47004700u);
                ctx.R6 = Memory.Read32(sp + 8u, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
                ctx.R13 = sp + 12u;
                sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 0u);
                ctx.R13 = sp + 4u;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress) {
                    // Targets 0x08099692 through 0x08099707 throw Recomp.JumpError.
                    if ((target & ~1u) - 0x08099692u < 0x76u)
                        throw Recomp.JumpError("sub_8099690", 0x08099700u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Pushes R14 and R1, then calls sub_8003810 with only the low 16 bits of R0 and with
            /// R1 unchanged. It drops the pushed R1 and returns through the popped R14.
            /// </summary>
            public static void sub_8099708(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                Memory.Write32(sp - 4u, ctx.R14);
                ctx.R13 = sp - 4u;
                // R1 is stored below the saved R14. It is never reloaded and is discarded by the
                // R13 increment after the call.
                ctx.R13 = ctx.R13 - 4u;
                Memory.Write32(ctx.R13, ctx.R1);
                // Shifting left then right by 16 clears the upper half, so 0x12345678 becomes
                // 0x5678. The low 16 bits of the left-shifted value are zero, so ctx.C always ends
                // false.
                ctx.R0 = ctx.R0 << 16;
                uint halfword = ctx.R0 >> 16;
                ctx.N = (int)halfword < 0;
                ctx.Z = halfword == 0u;
                ctx.C = (ctx.R0 & 0x00008000u) != 0u;
                ctx.R0 = halfword;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08099717u;
                Funcs.sub_8003810(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08099716u))
                    return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Skips the saved R1 slot so that the next read reaches the saved R14.
                ctx.R13 = ctx.R13 + 4u;
                sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 0xB570B570u);
                ctx.R13 = sp + 4u;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress) {
                    // Targets 0x0809970A through 0x0809971B throw Recomp.JumpError.
                    if ((target & ~1u) - 0x0809970Au < 0x12u)
                        throw Recomp.JumpError("sub_8099708", 0x0809971Au, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Calls sub_8003810 R2 times. R0 is a 16-bit counter starting at the low half of the
            /// entry R0, and R1 takes successive words from the array at the entry R1.
            /// </summary>
            public static void sub_809971C(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                uint frame = sp - 16u;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 4u, ctx.R5);
                Memory.Write32(frame + 8u, ctx.R6);
                Memory.Write32(frame + 12u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
                ctx.R13 = sp - 16u;
                // R6 walks the word array, and R5 holds the starting counter with its upper 16
                // bits cleared.
                ctx.R6 = ctx.R1;
                ctx.R0 = ctx.R0 << 16;
                ctx.R5 = ctx.R0 >> 16;
                // The calls are skipped when R2 is zero or negative as a signed value. For
                // 0xFFFFFFFF, ctx.N is true and ctx.V false, so they differ and the loop is
                // skipped.
                uint count = ctx.R2;
                uint zero = 0u;
                uint difference = count - zero;
                ctx.N = (int)difference < 0;
                ctx.Z = difference == 0u;
                ctx.C = count >= zero;
                ctx.V = (int)((count ^ zero) & (count ^ difference)) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // R4 counts the remaining calls down from the entry R2.
                    ctx.R4 = ctx.R2;
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 2, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                            Recomp.HandleEvents(ctx);
                        // R0 takes the current counter. R5 is then advanced and masked to 16 bits,
                        // so 0xFFFF wraps to 0.
                        ctx.R0 = ctx.R5;
                        uint slot = ctx.R0;
                        uint one = 1u;
                        uint nextSlot = slot + one;
                        ctx.V = (int)((slot ^ nextSlot) & (one ^ nextSlot)) < 0;
                        ctx.R1 = nextSlot;
                        ctx.R1 = ctx.R1 << 16;
                        uint halfword = ctx.R1 >> 16;
                        ctx.N = (int)halfword < 0;
                        ctx.Z = halfword == 0u;
                        ctx.C = (ctx.R1 & 0x00008000u) != 0u;
                        ctx.R5 = halfword;
                        uint pointer = ctx.R6;
                        // R1 takes the next array word, and R6 then moves 4 bytes forward.
                        ctx.R1 = Memory.Read32(pointer, 0xF86CF86Cu);
                        ctx.R6 = pointer + 4u;

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08099739u;
                        Funcs.sub_8003810(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08099738u))
                            return;

                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // The loop stops when R4 reaches zero. With R0 = 0x10, R1 = p and R2 = 3,
                        // the calls are (0x10, [p]), (0x11, [p + 4]) and (0x12, [p + 8]).
                        ctx.R4 = ctx.R4 - 1u;
                        uint remaining = ctx.R4;
                        uint end = 0u;
                        uint left = remaining - end;
                        ctx.N = (int)left < 0;
                        ctx.Z = left == 0u;
                        ctx.C = remaining >= end;
                        ctx.V = (int)((remaining ^ end) & (remaining ^ left)) < 0;
                        if (ctx.Z)
                            break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }

                // Both the skipped and the looping paths reach this shared epilogue, which
                // restores R4, R5 and R6.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp, 0x47004700u);
                ctx.R5 = Memory.Read32(sp + 4u, 0x47004700u);
                ctx.R6 = Memory.Read32(sp + 8u, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
                ctx.R13 = sp + 12u;
                sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 0xB500B500u);
                ctx.R13 = sp + 4u;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress) {
                    // Targets 0x0809971E through 0x08099743 throw Recomp.JumpError.
                    if ((target & ~1u) - 0x0809971Eu < 0x26u)
                        throw Recomp.JumpError("sub_809971C", 0x08099742u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Pushes R14, calls RunPaletteFadeFunctions and returns through the popped word, which
            /// is left in R0.
            /// </summary>
            public static void sub_8099744(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                Memory.Write32(sp - 4u, ctx.R14);
                ctx.R13 = sp - 4u;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0809974Bu;
                Funcs.RunPaletteFadeFunctions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809974Au))
                    return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 0u);
                ctx.R13 = sp + 4u;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress) {
                    if ((target & ~1u) - 0x08099746u < 0x8u)
                        throw Recomp.JumpError("sub_8099744", 0x0809974Cu, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Pushes R14, calls TransferBGPaletteBuffer and returns through the popped word, which
            /// is left in R0.
            /// </summary>
            public static void sub_8099750(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                Memory.Write32(sp - 4u, ctx.R14);
                ctx.R13 = sp - 4u;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08099757u;
                Funcs.TransferBGPaletteBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08099756u))
                    return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 0u);
                ctx.R13 = sp + 4u;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress) {
                    if ((target & ~1u) - 0x08099752u < 0x8u)
                        throw Recomp.JumpError("sub_8099750", 0x08099758u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Pushes R14, calls sub_809977C and returns through the popped word, which is left in
            /// R0.
            /// </summary>
            public static void sub_809975C(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                Memory.Write32(sp - 4u, ctx.R14);
                ctx.R13 = sp - 4u;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08099763u;
                Funcs.sub_809977C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08099762u))
                    return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 0u);
                ctx.R13 = sp + 4u;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress) {
                    if ((target & ~1u) - 0x0809975Eu < 0x8u)
                        throw Recomp.JumpError("sub_809975C", 0x08099764u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Calls sub_809977C, sub_8099744 and sub_8099750 in that order under one saved R14. A
            /// failed resume after any of them skips the calls that remain.
            /// </summary>
            public static void sub_8099768(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                Memory.Write32(sp - 4u, ctx.R14);
                ctx.R13 = sp - 4u;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0809976Fu;
                Funcs.sub_809977C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809976Eu))
                    return;

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08099773u;
                Funcs.sub_8099744(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08099772u))
                    return;

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08099777u;
                Funcs.sub_8099750(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08099776u))
                    return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 0u);
                ctx.R13 = sp + 4u;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress) {
                    // Targets 0x0809976A through 0x08099779 throw Recomp.JumpError.
                    if ((target & ~1u) - 0x0809976Au < 0x10u)
                        throw Recomp.JumpError("sub_8099768", 0x08099778u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
