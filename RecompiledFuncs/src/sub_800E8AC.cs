/*
 * Emulates a set of Thumb routines. Most of them work on one table of 32 records, each 208 bytes
 * long, whose base address is read from the word at 0x0203B0CC. A record whose word at +4 is -1
 * counts as empty. sub_800E8AC fills fields of the record whose index sub_800E2C0 returns.
 * sub_800E90C and sub_800E970 walk every record, counting down the word at +16 and calling
 * per-record handlers. sub_800E9A8 reports whether the first record with a given id has a zero
 * byte at +84. Each method keeps ARM registers and flags in the shared RecompContext, charges
 * emulated cycles to Scheduler.Cycles, runs due events through Recomp.HandleEvents, and ends with
 * the same check on the popped return address.
 */
namespace RecompiledFuncs;

using AGBModern;
using LibRecomp;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Passes R0 unchanged to sub_800E2C0 and uses the value it returns as a record index. When
        /// there is a record, it writes into it only the fields whose inputs are present: R1, R2,
        /// R3 and a fourth value taken from the caller's stack.
        /// </summary>
        public static void sub_800E8AC(RecompContext ctx) {
            // This is the caller's return address with the Thumb bit cleared. The final bx
            // compares against it, so an ordinary return just leaves this C# method instead of
            // dispatching a jump.
            uint switchBase800E8AC = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 3, 0, 1);
            // Events that fell due are handled at entry, before the body changes any register or
            // memory.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // push {r4-r7, lr}
            uint sp800E8AC = ctx.R13;
            // Stores r4–r7 and lr below the incoming stack pointer with r4 lowest, which is the
            // layout that the two pops at the end read back.
            Memory.Write32(sp800E8AC - 20, ctx.R4);
            Memory.Write32(sp800E8AC - 16, ctx.R5);
            Memory.Write32(sp800E8AC - 12, ctx.R6);
            Memory.Write32(sp800E8AC - 8, ctx.R7);
            Memory.Write32(sp800E8AC - 4, ctx.R14);
            // Reduces the charge by what CPUTiming.SequentialSaving reports for five consecutive
            // words starting at the new stack top.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp800E8AC - 20, 5);
            ctx.R13 = sp800E8AC - 20;

            // mov r4, r1 @ 0x800E8AE
            ctx.R4 = ctx.R1;

            // mov r5, r2 @ 0x800E8B0
            ctx.R5 = ctx.R2;

            // movs r6, r3 @ 0x800E8B2
            uint movedValue = ctx.R3;
            ctx.N = (int)movedValue < 0;
            ctx.Z = movedValue == 0;
            ctx.C = false;
            ctx.V = false;
            // The push moved SP down 20 bytes, so the following load at SP+0x14 reads the word the
            // caller left at its own stack top. Under the usual ARM calling convention that is the
            // fifth argument, and it is kept in R7.
            ctx.R6 = movedValue;

            // ldr r7, [sp, #0x14]
            ctx.R7 = Loads.Word(ctx.R13 + 20, 4244897027u);

            // bl sub_800E2C0
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address is the instruction after the bl, with bit 0 set to mark Thumb
            // state. TryResumeAt is given the even address.
            ctx.R14 = 0x0800E8BBu;
            Funcs.sub_800E2C0(ctx);
            // If the callee started an unwind that cannot resume at this return point, the rest of
            // the function is abandoned and no more registers or memory are changed here.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800E8BAu)) {
                return;
            }

            // movs r1, r0
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // R1 takes the returned index. R0 is then rebuilt as 0 - 1 = 0xFFFFFFFF, the -1
            // sentinel used in the compare.
            ctx.R1 = ctx.R0;

            // movs r0, #1
            ctx.R0 = 1;

            // rsbs r0, r0, #0
            ctx.R0 = 0U - ctx.R0;

            // cmp r1, r0
            uint slotIndex = ctx.R1;
            uint noSlot = ctx.R0;
            uint slotDiff = slotIndex - noSlot;
            ctx.N = (int)slotDiff < 0;
            ctx.Z = slotDiff == 0;
            ctx.C = slotIndex >= noSlot;
            // This is the signed-overflow rule for subtraction: V is set only when the operands
            // differ in sign and the result's sign differs from the first operand.
            ctx.V = (int)((slotIndex ^ noSlot) & (slotIndex ^ slotDiff)) < 0;

            // A result equal to -1 means there is no record, so the function goes straight to the
            // epilogue without writing anything.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                ctx.R2 = 0x0203B0CCu;
                ctx.R0 = 208;
                // The multiply cost depends on the operand, so it is taken from the index in R1
                // before the product replaces it.
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                // For example, index 3 gives R1 = 3 * 208 = 624. Adding the table base loaded from
                // 0x0203B0CC makes R1 point at record 3.
                ctx.R1 = ctx.R0 * ctx.R1;
                ctx.R0 = Loads.Word(ctx.R2, 738208768u);
                ctx.R1 = ctx.R0 + ctx.R1;

                // R4 is used as a pointer. When it is non-zero, the word it points to is copied
                // into the record at +24. A zero R4 leaves that field unchanged.
                ctx.Z = ctx.R4 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                    ctx.R0 = Loads.Word(ctx.R4, 754986240u);
                    Memory.Write32(ctx.R1 + 24, ctx.R0);
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // The same rule applies to R5 and the record's word at +28.
                ctx.Z = ctx.R5 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                    ctx.R0 = Loads.Word(ctx.R5, 1208436743u);
                    Memory.Write32(ctx.R1 + 28, ctx.R0);
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R0 = 0xFFFF;
                // 0xFFFF marks "no value" for R6. The full 32-bit value must equal it, so 0xFFFF
                // skips the write while 0 or 0x1FFFF is stored at +36.
                ctx.Z = ctx.R6 - ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write32(ctx.R1 + 36, ctx.R6);
                }

                // cmp r7, #0
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R7, the stacked argument, points to 12 bytes. When it is non-zero, those bytes
                // are copied to record offsets +40 through +51.
                uint source = ctx.R7;
                ctx.N = (int)source < 0;
                ctx.Z = source == 0;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 1, 1);
                    // R1 now points at the +40 destination. The copy uses R2–R4 as scratch, which
                    // does no harm because the pop below restores R4.
                    ctx.R1 = ctx.R1 + 40;

                    // adds r0, r7, #0
                    uint copySource = ctx.R7;
                    ctx.N = (int)copySource < 0;
                    ctx.Z = copySource == 0;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R0 = copySource;

                    // ldmia r0!, {r2-r4}
                    uint readBase = ctx.R0;
                    ctx.R2 = Memory.Read32(readBase, 3169893616u);
                    ctx.R3 = Memory.Read32(readBase + 4, 3169893616u);
                    ctx.R4 = Memory.Read32(readBase + 8, 3169893616u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(readBase, 3);
                    ctx.R0 = readBase + 12;

                    // stmia r1!, {r2-r4}
                    uint writeBase = ctx.R1;
                    Memory.Write32(writeBase, ctx.R2);
                    Memory.Write32(writeBase + 4, ctx.R3);
                    Memory.Write32(writeBase + 8, ctx.R4);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(writeBase, 3);
                    ctx.R1 = writeBase + 12;
                }
            }

            // pop {r4-r7}
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint popBase = ctx.R13;
            // Restores the caller's r4–r7 from the words saved at entry. Afterwards SP points at
            // the saved lr.
            ctx.R4 = Memory.Read32(popBase, 1191200512u);
            ctx.R5 = Memory.Read32(popBase + 4, 1191200512u);
            ctx.R6 = Memory.Read32(popBase + 8, 1191200512u);
            ctx.R7 = Memory.Read32(popBase + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
            ctx.R13 = popBase + 16;

            // pop {r0}
            uint returnSp = ctx.R13;
            // The saved lr is popped into R0, so on exit R0 holds the return target rather than a
            // computed result.
            ctx.R0 = Memory.Read32(returnSp, 2966204620u);
            ctx.R13 = returnSp + 4;

            // bx r0
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A target equal to the entry lr is a normal return. A target inside this function's
            // own address range makes JumpError throw. Any other address goes to
            // Recomp.IndirectJump.
            if ((target & ~1u) != switchBase800E8AC) {
                // The unsigned subtraction tests both bounds with one compare. A masked target of
                // 0x0800E8C0 gives 0x12 = 18 < 82 and throws. An address below 0x0800E8AE wraps to
                // a huge value and falls through to IndirectJump.
                if ((target & ~1u) - 0x0800E8AEu < 82u) {
                    throw Recomp.JumpError("sub_800E8AC", 0x0800E8F6u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Calls sub_800ECA4 and returns the word at offset 0x1C from the address it leaves in R0.
        /// Only lr is saved, so R2 and R3 come back as the callee left them, and R1 holds the
        /// return address.
        /// </summary>
        public static void sub_800E900(RecompContext ctx) {
            uint switchBase800E900 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // push {lr}
            uint sp800E900 = ctx.R13;
            // Only lr is pushed, so the stack moves by a single word.
            Memory.Write32(sp800E900 - 4, ctx.R14);
            ctx.R13 = sp800E900 - 4;

            // bl sub_800ECA4
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800E907u;
            Funcs.sub_800ECA4(ctx);
            // As at every call in this document, a failed resume returns at once without finishing
            // the function.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800E906u)) {
                return;
            }

            // ldr r0, [r0, #0x1C]
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // R0 from sub_800ECA4 is used directly as the base, and the loaded word becomes this
            // function's return value.
            ctx.R0 = Loads.Word(ctx.R0 + 28, 1191724808u);

            // pop {r1}
            uint returnSp = ctx.R13;
            // Returning through R1 keeps the loaded value in R0 as the result.
            ctx.R1 = Memory.Read32(returnSp, 3052451312u);
            ctx.R13 = returnSp + 4;

            // bx r1
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != switchBase800E900) {
                // Here the function's own range is 0x0800E902 up to 0x0800E90B, 10 bytes.
                if ((target & ~1u) - 0x0800E902u < 10u) {
                    throw Recomp.JumpError("sub_800E900", 0x0800E90Au, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Walks all 32 records once and passes its R0 argument on to per-record handlers. It
        /// returns 1 in R0 if any in-use record ends its visit with a zero byte at +84, and 0
        /// otherwise.
        /// </summary>
        public static void sub_800E90C(RecompContext ctx) {
            uint switchBase800E90C = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // push {r4-r7, lr}
            uint sp800E90C = ctx.R13;
            Memory.Write32(sp800E90C - 20, ctx.R4);
            Memory.Write32(sp800E90C - 16, ctx.R5);
            Memory.Write32(sp800E90C - 12, ctx.R6);
            Memory.Write32(sp800E90C - 8, ctx.R7);
            Memory.Write32(sp800E90C - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp800E90C - 20, 5);
            ctx.R13 = sp800E90C - 20;

            // R5 keeps the incoming argument for every handler call. R7 is the result flag: it
            // starts at 0 and the loop only ever sets it, never clears it.
            ctx.R5 = ctx.R0;
            ctx.R7 = 0;
            ctx.R0 = 0x0203B0CCu;
            ctx.R4 = Loads.Word(ctx.R0, 1751214177u);
            // R6 counts down from 31, so the body runs for R6 = 31 through 0, which is 32 records.
            // R4 advances 208 bytes each time.
            ctx.R6 = 31;

            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // This check runs on every iteration, so due events get handled between records
                // during the walk.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }

                // ldr r1, [r4, #4]; cmp r1, #-1
                ctx.R1 = Loads.Word(ctx.R4 + 4, 1111507520u);
                ctx.R0 = 1;
                ctx.R0 = 0U - ctx.R0;
                // A word at +4 equal to 0xFFFFFFFF marks an empty record. Such a record is skipped
                // entirely, including the handler calls and the +84 test.
                ctx.Z = ctx.R1 - ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // ldr r0, [r4, #0x10]; cmp r0, #0
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R4 + 16, 3692092432u);
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    ctx.V = false;

                    bool timerRunning;
                    // With V forced false this is bgt against zero, so it tests whether the word
                    // at +16 is signed greater than 0. A positive count is just decremented, and
                    // no +52 handler is called.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        timerRunning = true;
                    }
                    else {
                        // ldr r0, [r4, #0x34]; cmp r0, #4
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R4 + 52, 3506884870u);
                        // When the count is 0 or negative, the word at +52 selects the handler: 4
                        // calls sub_800DE8C and any other value calls sub_800DD0C. Both get R0 =
                        // record address and R1 = the saved argument.
                        ctx.Z = ctx.R0 - 4 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R4;
                            uint argument = ctx.R5;
                            ctx.N = (int)argument < 0;
                            ctx.Z = argument == 0;
                            ctx.C = false;
                            ctx.V = false;
                            ctx.R1 = argument;

                            // bl sub_800DE8C
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0800E937u;
                            Funcs.sub_800DE8C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800E936u)) {
                                return;
                            }
                            // These two extra charges apply only on the +52 == 4 path.
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R4;
                            uint argument = ctx.R5;
                            ctx.N = (int)argument < 0;
                            ctx.Z = argument == 0;
                            ctx.C = false;
                            ctx.V = false;
                            ctx.R1 = argument;

                            // bl sub_800DD0C
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0800E945u;
                            Funcs.sub_800DD0C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800E944u)) {
                                return;
                            }
                        }

                        // ldr r0, [r4, #0x10]; cmp r0, #0
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // +16 is read again after the handler because the handler may have changed
                        // it. If a handler writes 10, then 9 is stored on this same visit.
                        ctx.R0 = Loads.Word(ctx.R4 + 16, 3707886849u);
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        ctx.V = false;
                        // This is the same signed greater-than-zero test as above, kept in one
                        // flag so that both paths share the decrement.
                        timerRunning = !(ctx.Z || ctx.N != ctx.V);
                        if (!timerRunning) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }

                    if (timerRunning) {
                        // subs r0, #1; str r0, [r4, #0x10]
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // R0 still holds the value just read from +16, so for example 5 becomes 4.
                        // A value of 0 or below is never decremented.
                        ctx.R0 = ctx.R0 - 1;
                        Memory.Write32(ctx.R4 + 16, ctx.R0);
                    }

                    // adds r0, r4, #0
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint slot = ctx.R4;
                    ctx.N = (int)slot < 0;
                    ctx.Z = slot == 0;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R0 = slot;

                    // bl sub_800DCD0
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0800E955u;
                    // sub_800DCD0 runs for every in-use record, on all three paths, with R0 =
                    // record address.
                    Funcs.sub_800DCD0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800E954u)) {
                        return;
                    }

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R4;
                    ctx.R0 = ctx.R0 + 84;
                    // The byte at +84 is read after sub_800DCD0 returns. A zero there sets the
                    // result flag to 1.
                    ctx.R0 = Memory.Read8(ctx.R0, 3506491648u);
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R7 = 1;
                    }
                }

                // subs r6, #1; adds r4, #0xd0; cmp r6, #0
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // After the body runs with R6 = 0, the decrement gives -1, N becomes set and the
                // loop ends. Because V is forced false, the test is simply R6 < 0.
                ctx.R6 = ctx.R6 - 1;
                ctx.R4 = ctx.R4 + 208;
                ctx.N = (int)ctx.R6 < 0;
                ctx.V = false;
                if (ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // adds r0, r7, #0
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            uint result = ctx.R7;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = false;
            ctx.V = false;
            // R0 = R7, which is 0 or 1. Returning through R1 below leaves this value in R0.
            ctx.R0 = result;

            // pop {r4-r7}
            uint popBase = ctx.R13;
            ctx.R4 = Memory.Read32(popBase, 1191724808u);
            ctx.R5 = Memory.Read32(popBase + 4, 1191724808u);
            ctx.R6 = Memory.Read32(popBase + 8, 1191724808u);
            ctx.R7 = Memory.Read32(popBase + 12, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
            ctx.R13 = popBase + 16;

            // pop {r1}
            uint returnSp = ctx.R13;
            ctx.R1 = Memory.Read32(returnSp, 3039868208u);
            ctx.R13 = returnSp + 4;

            // bx r1
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != switchBase800E90C) {
                // Here the function's own range is 0x0800E90E up to 0x0800E96F.
                if ((target & ~1u) - 0x0800E90Eu < 98u) {
                    throw Recomp.JumpError("sub_800E90C", 0x0800E96Eu, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Visits the same 32 records and calls sub_800DE38 on each in-use record whose word at +16
        /// is 0 or below and whose word at +52 is not 4. Nothing is decremented and no result is
        /// produced; R0 holds the return address on exit.
        /// </summary>
        public static void sub_800E970(RecompContext ctx) {
            uint switchBase800E970 = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // push {r4-r5, lr}
            uint sp800E970 = ctx.R13;
            Memory.Write32(sp800E970 - 12, ctx.R4);
            Memory.Write32(sp800E970 - 8, ctx.R5);
            Memory.Write32(sp800E970 - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp800E970 - 12, 3);
            ctx.R13 = sp800E970 - 12;

            ctx.R0 = 0x0203B0CCu;
            ctx.R4 = Loads.Word(ctx.R0, 1751214177u);
            // R5 counts from 31 down to 0, giving 32 iterations, with R4 stepping 208 bytes per
            // record as in sub_800E90C.
            ctx.R5 = 31;

            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }

                // ldr r1, [r4, #4]
                ctx.R1 = Loads.Word(ctx.R4 + 4, 1111507520u);

                // movs r0, #1
                ctx.R0 = 1;

                // rsbs r0, r0, #0
                ctx.R0 = 0U - ctx.R0;

                // cmp r1, r0
                ctx.Z = ctx.R1 - ctx.R0 == 0;
                // Empty records, whose +4 word equals -1, are skipped.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // ldr r0, [r4, #0x10]
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R4 + 16, 3691371525u);

                    // cmp r0, #0
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    // With V forced false, the following bgt is a plain signed > 0 test, and
                    // records with a positive count are skipped.
                    ctx.V = false;

                    // bgt
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        // ldr r0, [r4, #0x34]
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R4 + 52, 3489845250u);
                        ctx.Z = ctx.R0 - 4 == 0;
                        // Records whose +52 word equals 4 are also skipped. These are the records
                        // that sub_800E90C passes to sub_800DE8C.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            // adds r0, r4, #0
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            uint slot = ctx.R4;
                            ctx.N = (int)slot < 0;
                            ctx.Z = slot == 0;
                            ctx.C = false;
                            ctx.V = false;
                            ctx.R0 = slot;

                            // bl sub_800DE38
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0800E995u;
                            // Only R0 is set, to the record address. R1 still holds the record's
                            // +4 id loaded at the top of this iteration.
                            Funcs.sub_800DE38(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800E994u)) {
                                return;
                            }
                        }
                    }
                }

                // subs r5, #1
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 - 1;

                // adds r4, #0xd0
                ctx.R4 = ctx.R4 + 208;

                // cmp r5, #0
                ctx.N = (int)ctx.R5 < 0;
                ctx.Z = ctx.R5 == 0;
                ctx.C = true;
                // The loop ends when R5 goes negative after the decrement, since V is forced
                // false.
                ctx.V = false;

                // bge
                if (ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // pop {r4-r5}
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint popBase = ctx.R13;
            ctx.R4 = Memory.Read32(popBase, 1191200512u);
            ctx.R5 = Memory.Read32(popBase + 4, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 2);
            ctx.R13 = popBase + 8;

            // pop {r0}
            uint returnSp = ctx.R13;
            // The return address is popped into R0, so R0 carries it rather than a result on exit.
            ctx.R0 = Memory.Read32(returnSp, 0u);
            ctx.R13 = returnSp + 4;

            // bx r0
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != switchBase800E970) {
                // Here the function's own range is 0x0800E972 up to 0x0800E9A7.
                if ((target & ~1u) - 0x0800E972u < 54u) {
                    throw Recomp.JumpError("sub_800E970", 0x0800E9A0u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Finds the first record whose +4 word equals R0 and returns 1 if that record's byte at
        /// +84 is zero. It returns 0 when R0 is -1, when none of the 32 records match, or when the
        /// match has a non-zero byte.
        /// </summary>
        public static void sub_800E9A8(RecompContext ctx) {
            uint switchBase800E9A8 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // push {lr}
            uint sp800E9A8 = ctx.R13;
            Memory.Write32(sp800E9A8 - 4, ctx.R14);
            ctx.R13 = sp800E9A8 - 4;

            // movs r3, r0
            ctx.R3 = ctx.R0;

            // movs r0, #1
            ctx.R0 = 1;

            // rsbs r0, r0, #0
            ctx.R0 = 0U - ctx.R0;

            // cmp r3, r0
            uint searchedId = ctx.R3;
            uint noId = ctx.R0;
            uint idDiff = searchedId - noId;
            ctx.Z = idDiff == 0;
            ctx.C = searchedId >= noId;
            ctx.V = (int)((searchedId ^ noId) & (searchedId ^ idDiff)) < 0;

            bool found = false;
            // An id of -1 is the empty-record marker, so it is refused before the search instead
            // of matching an empty record.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
                ctx.R0 = 0x0203B0CCu;
                ctx.R1 = Loads.Word(ctx.R0, 1749575752u);
                // R2 is the record index starting at 0, and R1 is the record address, base plus R2
                // * 208.
                ctx.R2 = 0;
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = Loads.Word(ctx.R1 + 4, 3507081481u);
                    // Compares this record's +4 id with the wanted one. The search stops at the
                    // first match, whatever its +84 byte holds.
                    ctx.Z = ctx.R0 - ctx.R3 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = ctx.R1;
                        ctx.R0 = ctx.R0 + 84;
                        ctx.R0 = Memory.Read8(ctx.R0, 3507015944u);
                        ctx.Z = ctx.R0 == 0;
                        ctx.C = true;
                        ctx.V = false;
                        // A non-zero byte at +84 breaks out with found still false, so R0 is set
                        // to 0 below. Later records with the same id are not examined.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 1;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // R0 = 1 is the result, and found skips the zeroing below.
                        found = true;
                        break;
                    }

                    // adds r2, #1; adds r1, #0xd0; cmp r2, #31
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R2 = ctx.R2 + 1;
                    ctx.R1 = ctx.R1 + 208;
                    uint index = ctx.R2;
                    uint lastIndex = 31;
                    uint indexDiff = index - lastIndex;
                    ctx.N = (int)indexDiff < 0;
                    ctx.Z = indexDiff == 0;
                    ctx.C = index >= lastIndex;
                    ctx.V = (int)((index ^ lastIndex) & (index ^ indexDiff)) < 0;
                    // This is bgt, so the loop exits once R2 exceeds 31. After record 31 is
                    // checked, R2 becomes 32 and the search ends, which means indices 0 through 31
                    // are searched.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            // Reached when the id is -1, when there is no match, and when the match has a non-zero
            // +84 byte.
            if (!found) {
                // movs r0, #0
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
            }

            // pop {r1}
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint returnSp = ctx.R13;
            // Returning through R1 keeps the result in R0.
            ctx.R1 = Memory.Read32(returnSp, 0u);
            ctx.R13 = returnSp + 4;

            // bx r1
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != switchBase800E9A8) {
                // Here the function's own range is 0x0800E9AA up to 0x0800E9E1.
                if ((target & ~1u) - 0x0800E9AAu < 56u) {
                    throw Recomp.JumpError("sub_800E9A8", 0x0800E9E0u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
