/*
 * Four routines that run Thumb code against a RecompContext register file. Each works on a table
 * of three 16-byte records: the table base is the word loaded from 33797144, the first record is
 * 1476 bytes past it, and each next record is 16 bytes further on. One routine resets every
 * record, one reports whether any in-use record passes sub_800E9A8, one frees records whose
 * sub_800E9A8 result has a zero low byte, and one calls sub_800EB24 for each record whose word at
 * +12 matches a pointer passed in R0. Every routine adds its cycles to Scheduler.Cycles and calls
 * HandleEvents once the count reaches Scheduler.NextEvent. Registers are saved on the stack in
 * Memory at entry and restored at exit, and the popped return address decides between a plain C#
 * return and IndirectJump.
 */
using System;
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Scans the three records and sets R0 to 1 as soon as one whose first word isn't -1
            /// gets a result from sub_800E9A8 with a nonzero low byte. If none does, R0 is 0. R4,
            /// R5 and R6 are restored on exit, and R1 ends up holding the popped return address.
            /// </summary>
            public static void sub_8042E1C(RecompContext ctx) {
                // The caller's return address with the Thumb bit cleared. The epilogue compares
                // the popped target against it to decide whether this is an ordinary return to the
                // C# caller.
                uint localFunctionAddress = ctx.R14 & ~(1u);
                // Charges the entry cycles, then lets pending scheduler events run before any
                // guest state changes.
                Scheduler.Cycles += 2 + ROMFetch(2, 3, 1, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    HandleEvents(ctx);
                // push { r4, r5, r6, lr }
                uint temp_sp = ctx.R13;
                // The saved words go to R13-16 through R13-4 in ascending order, with R4 lowest
                // and the return address highest. The epilogue reads them back in this layout.
                uint addr1 = (uint)(temp_sp - 16);
                Memory.Write32(addr1, (uint)ctx.R4);
                uint addr2 = (uint)(addr1 + 4);
                Memory.Write32(addr2, (uint)ctx.R5);
                uint addr3 = (uint)(addr2 + 4);
                Memory.Write32(addr3, (uint)ctx.R6);
                uint addr4 = (uint)(addr3 + 4);
                Memory.Write32(addr4, (uint)ctx.R14);
                
                // The four stores are contiguous, so the burst discount from SequentialSaving is
                // taken off the cycles already charged.
                Scheduler.Cycles -= SequentialSaving(addr1, 4);
                ctx.R13 -= 16;
                // R5 counts records from 0. R6 is the address whose word gives the table base, and
                // R4 is the current record's offset, starting at 1476 and stepping by 16.
                ctx.R5 = 0u;
                ctx.R6 = 33797144u;
                ctx.R4 = 1476u;
                bool stopped = false;
                
                // Runs once per record. The base pointer is re-read through R6 on every pass, so
                // the current word at that address is used for each record.
                while (true) {
                    Scheduler.Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        HandleEvents(ctx);
                    ctx.R0 = (uint)Word(ctx.R6, 1744922625u);
                    // add r0, r4
                    ctx.R0 = (uint)(ctx.R0 + ctx.R4);
                    // ldr r1, [r0]
                    ctx.R1 = (uint)Word(ctx.R0, 1111507520u);
                    // movs r0, #1
                    ctx.R0 = (uint)1;
                    // rsbs r0, r0, #0
                    ctx.R0 = (uint)(0 - ctx.R0);
                    // cmp r1, r0
                    uint difference = ctx.R1 - ctx.R0;
                    // Only Z is updated by this compare, because it is all the branch tests. A
                    // first word of -1 (0xFFFFFFFF) skips the record without calling sub_800E9A8.
                    ctx.Z = difference == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // Copies the record's first word into R0 as the argument for sub_800E9A8.
                        // Adding zero leaves the value unchanged and only sets flags, so C and V
                        // always come out clear.
                        uint operand = ctx.R1;
                        uint addend = 0u;
                        uint sum = operand + addend;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0u;
                        ctx.C = sum < operand;
                        ctx.V = (int)((operand ^ sum) & (addend ^ sum)) < 0;
                        ctx.R0 = sum;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // The link value is odd to mark a Thumb return. TryResumeAt below receives
                        // the same address with that bit cleared (134491705 - 1).
                        ctx.R14 = 134491705u;
                        sub_800E9A8(ctx);
                        // If the callee left the runtime unwinding and execution can't resume at
                        // this call site, the method exits at once and skips the loop and the
                        // register restore.
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134491704u))
                            return;
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // lsls r0, r0, #24
                        ctx.R0 = (uint)(ctx.R0 << 24);
                        // cmp r0, #0
                        uint shifted = ctx.R0;
                        // Shifting left by 24 keeps only the low byte of the result, so this tests
                        // whether that byte is nonzero. For example, 0x100 becomes 0 and counts as
                        // a miss, while 0x01 becomes 0x01000000 and counts as a hit.
                        uint zero = 0u;
                        uint compared = shifted - zero;
                        ctx.Z = compared == 0u;
                        ctx.C = shifted >= zero;
                        ctx.V = (int)((shifted ^ zero) & (shifted ^ compared)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                            // A hit sets R0 to 1 and leaves the loop with stopped set, so the zero
                            // result after the loop is not applied.
                            uint result = 1u;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0u;
                            ctx.R0 = result;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            stopped = true;
                            break;
                        }
                    }
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);  // code access waitstates 0
                    // adds r4, #16
                    ctx.R4 = (uint)(ctx.R4 + 16);
                    // R5 counts up, and the loop leaves once it is greater than 2 as a signed
                    // compare. The body therefore runs with R5 = 0, 1 and 2, visiting offsets
                    // 1476, 1492 and 1508.
                    ctx.R5 = (uint)(ctx.R5 + 1);
                    uint count = ctx.R5;
                    uint limit = 2u;
                    uint remaining = count - limit;
                    ctx.N = (int)remaining < 0;
                    ctx.Z = remaining == 0u;
                    ctx.C = count >= limit;
                    ctx.V = (int)((count ^ limit) & (count ^ remaining)) < 0;
                    // !Z && N == V is the signed greater-than condition taken from count - 2.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                // Reached only when every record was skipped or missed, so R0 = 0 reports that
                // nothing matched.
                if (!stopped) {
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    uint result = 0u;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.R0 = result;
                }
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                // pop { r4, r5, r6 }
                uint temp_sp2 = ctx.R13;
                // Restores R4-R6 from the three slots the prologue filled, then applies the same
                // burst discount as the pushes.
                ctx.R4 = (uint)Memory.Read32(temp_sp2, 1191724808u); // pop r4
                ctx.R5 = (uint)Memory.Read32(temp_sp2 + 4u, 1191724808u); // pop r5
                ctx.R6 = (uint)Memory.Read32(temp_sp2 + 8u, 1191724808u); // pop r6
                Scheduler.Cycles -= SequentialSaving(temp_sp2, 3);
                ctx.R13 = temp_sp2 + 12;
                // pop { r1 }
                uint temp_sp3 = ctx.R13;
                // The saved return address is popped into R1 rather than R14, which keeps the
                // result in R0 intact.
                ctx.R1 = (uint)Memory.Read32(temp_sp3, 3052451312u); // pop lr
                ctx.R13 = temp_sp3 + 4;
                uint target = ctx.R1;
                Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0u);
                // A target equal to the caller's return address ends the C# method normally. Any
                // other target inside the 62-byte window starting at 134491678 raises JumpError.
                // Anything else goes to IndirectJump with the full target, Thumb bit included.
                if ((target & ~1u) != localFunctionAddress) {
                    if ((target & ~1u) >= 134491678 && (target & ~1u) - 134491678 < 62) {
                        throw JumpError("sub_8042E1C", 134491738u, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
            /// <summary>
            /// For each record whose first word isn't negative, calls sub_800E9A8 with that word in
            /// R0. When the low byte of the result is zero, it writes -1 to the record's first word
            /// and 0 to its word at +12. R4-R7 are restored on exit, and R0 is left holding the
            /// popped return address.
            /// </summary>
            public static void sub_8042E5C(RecompContext ctx) {
                uint localFunctionAddress = ctx.R14 & ~(1u);
                Scheduler.Cycles += 2 + ROMFetch(2, 3, 1, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    HandleEvents(ctx);
                // push { r4, r5, r6, r7, lr }
                uint temp_sp2 = ctx.R13;
                uint addr5 = (uint)(temp_sp2 - 20);
                Memory.Write32(addr5, (uint)ctx.R4);
                uint addr6 = (uint)(addr5 + 4);
                Memory.Write32(addr6, (uint)ctx.R5);
                uint addr7 = (uint)(addr6 + 4);
                Memory.Write32(addr7, (uint)ctx.R6);
                uint addr8 = (uint)(addr7 + 4);
                Memory.Write32(addr8, (uint)ctx.R7);
                uint addr9 = (uint)(addr8 + 4);
                Memory.Write32(addr9, (uint)ctx.R14);
                
                Scheduler.Cycles -= SequentialSaving(addr5, 5);
                ctx.R13 -= 20;
                // R7 is the address whose word gives the table base, R6 is the current record's
                // offset, and R5 counts down from 2.
                ctx.R7 = 33797144u;
                ctx.R6 = 1476u;
                // movs r5, #2
                ctx.R5 = (uint)2;
                
                while (true) {
                    Scheduler.Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        HandleEvents(ctx);
                    ctx.R0 = (uint)Word(ctx.R7, 1746954272u);
                    // R4 keeps the record's address across the call, so the later stores reach the
                    // record that was tested.
                    ctx.R4 = (uint)(ctx.R0 + ctx.R6);
                    // ldr r0, [r4]
                    ctx.R0 = (uint)Word(ctx.R4, 3674856201u);
                    // cmp r0, #0
                    uint value = ctx.R0;
                    uint zero = 0u;
                    uint compared = value - zero;
                    ctx.N = (int)compared < 0;
                    ctx.Z = compared == 0u;
                    ctx.C = value >= zero;
                    ctx.V = (int)((value ^ zero) & (value ^ compared)) < 0;
                    // N != V after comparing with zero is the signed less-than-zero test. Unlike
                    // the scan in sub_8042E1C, any negative first word skips the record, not only
                    // -1.
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // R0 still holds the record's first word here, so that is the value
                        // sub_800E9A8 receives.
                        ctx.R14 = 134491763u;
                        sub_800E9A8(ctx);
                        // On an unwind that can't resume here, the method returns at once without
                        // restoring R4-R7.
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134491762u))
                            return;
                        Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                        // lsls r0, r0, #24
                        ctx.R0 = (uint)(ctx.R0 << 24);
                        // lsrs r1, r0, #24
                        ctx.R1 = (uint)(ctx.R0 >> 24);
                        // cmp r1, #0
                        uint status = ctx.R1;
                        // lsls then lsrs by 24 leaves R1 equal to the low byte of the result. A
                        // nonzero byte leaves the record untouched.
                        ctx.Z = status == 0u;
                        if (ctx.Z == false) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += ROMFetch(2, 1, 0, 1, 0);
                            // movs r0, #1
                            ctx.R0 = (uint)1;
                            // rsbs r0, r0, #0
                            ctx.R0 = (uint)(0 - ctx.R0);
                            // str r0, [r4]
                            Memory.Write32(ctx.R4 + 0, (uint)ctx.R0);
                            // R1 is zero on this path, so the word at +12 is cleared while the
                            // first word becomes -1. These are the same values sub_8042E98 writes
                            // to those two words, and the words at +4 and +8 are left as they
                            // were.
                            Memory.Write32(ctx.R4 + 12, (uint)ctx.R1);
                        }
                    }
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);  // code access waitstates 0
                    // adds r6, #16
                    ctx.R6 = (uint)(ctx.R6 + 16);
                    // subs r5, #1
                    ctx.R5 = (uint)(ctx.R5 - 1);
                    // R5 counts down, and the loop leaves once it drops below zero. The body runs
                    // for R5 = 2, 1 and 0, which covers three records.
                    uint counter = ctx.R5;
                    uint floor = 0u;
                    uint remaining = counter - floor;
                    ctx.N = (int)remaining < 0;
                    ctx.Z = remaining == 0u;
                    ctx.C = counter >= floor;
                    ctx.V = (int)((counter ^ floor) & (counter ^ remaining)) < 0;
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                // pop { r4, r5, r6, r7 }
                uint temp_sp3 = ctx.R13;
                // Restores R4-R7 from the four slots filled at entry, in the same ascending order.
                ctx.R4 = (uint)Memory.Read32(temp_sp3, 1191200512u); // pop r4
                ctx.R5 = (uint)Memory.Read32(temp_sp3 + 4u, 1191200512u); // pop r5
                ctx.R6 = (uint)Memory.Read32(temp_sp3 + 8u, 1191200512u); // pop r6
                ctx.R7 = (uint)Memory.Read32(temp_sp3 + 12u, 1191200512u); // pop r7
                Scheduler.Cycles -= SequentialSaving(temp_sp3, 4);
                ctx.R13 = temp_sp3 + 16;
                // pop { r0 }
                uint temp_sp4 = ctx.R13;
                // Popping the return address into R0 means R0 carries the return target on exit,
                // not a computed value.
                ctx.R0 = (uint)Memory.Read32(temp_sp4, 3021517848u); // pop lr
                ctx.R13 = temp_sp4 + 4;
                uint target = ctx.R0;
                Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != localFunctionAddress) {
                    // Same return check as sub_8042E1C, here with a 58-byte window starting at
                    // 134491742.
                    if ((target & ~1u) >= 134491742 && (target & ~1u) - 134491742 < 58) {
                        throw JumpError("sub_8042E5C", 134491790u, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
            /// <summary>
            /// Resets all three records: the first word becomes -1 and the words at +4 and +12
            /// become zero, while the word at +8 keeps its value. It makes no calls, so nothing
            /// here can unwind.
            /// </summary>
            public static void sub_8042E98(RecompContext ctx) {
                uint localFunctionAddress = ctx.R14 & ~(1u);
                Scheduler.Cycles += 2 + ROMFetch(4, 3, 2, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    HandleEvents(ctx);
                // push { r4, r5, lr }
                uint temp_sp3 = ctx.R13;
                uint addr10 = (uint)(temp_sp3 - 12);
                Memory.Write32(addr10, (uint)ctx.R4);
                uint addr11 = (uint)(addr10 + 4);
                Memory.Write32(addr11, (uint)ctx.R5);
                uint addr12 = (uint)(addr11 + 4);
                Memory.Write32(addr12, (uint)ctx.R14);
                
                Scheduler.Cycles -= SequentialSaving(addr10, 3);
                ctx.R13 -= 12;
                // R4 and R3 hold the -1 and 0 written to every record. R2 is the record offset
                // starting at 1476, and R1 counts down from 2.
                ctx.R5 = 33797144u;
                // movs r4, #1
                ctx.R4 = (uint)1;
                // rsbs r4, r4, #0
                ctx.R4 = (uint)(0 - ctx.R4);
                // movs r3, #0
                ctx.R3 = (uint)0;
                ctx.R2 = 1476u;
                // movs r1, #2
                ctx.R1 = (uint)2;
                
                while (true) {
                    Scheduler.Cycles += 1 + ROMFetch(3, 1, 2, 2, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        HandleEvents(ctx);
                    // The base is re-read from 33797144 on every pass, the same source the other
                    // routines use.
                    ctx.R0 = (uint)Word(ctx.R5, 1610899460u);
                    // adds r0, r0, r2
                    ctx.R0 = (uint)(ctx.R0 + ctx.R2);
                    // str r4, [r0]
                    Memory.Write32(ctx.R0 + 0, (uint)ctx.R4);
                    // The +4 store is the one write here that sub_8042E5C's free path does not
                    // make.
                    Memory.Write32(ctx.R0 + 4, (uint)ctx.R3);
                    // str r3, [r0, #12]
                    Memory.Write32(ctx.R0 + 12, (uint)ctx.R3);
                    ctx.R2 = (uint)(ctx.R2 + 16);
                    // subs r1, #1
                    ctx.R1 = (uint)(ctx.R1 - 1);
                    // Same countdown as sub_8042E5C: the body runs for R1 = 2, 1 and 0, and the
                    // loop exits once R1 is -1.
                    uint counter = ctx.R1;
                    uint floor = 0u;
                    uint remaining = counter - floor;
                    ctx.N = (int)remaining < 0;
                    ctx.Z = remaining == 0u;
                    ctx.C = counter >= floor;
                    ctx.V = (int)((counter ^ floor) & (counter ^ remaining)) < 0;
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                // pop { r4, r5 }
                uint temp_sp4 = ctx.R13;
                // R4 is read at the stack pointer and R5 four bytes above it, the reverse of the
                // prologue's layout.
                uint addr13 = (uint)(temp_sp4 + 0);
                uint addr14 = (uint)(addr13 + 4);
                ctx.R4 = (uint)Memory.Read32(addr13, 1191200512u); // pop r4
                ctx.R5 = (uint)Memory.Read32(addr14, 1191200512u); // pop r5

                Scheduler.Cycles -= SequentialSaving(addr13, 2);
                ctx.R13 = temp_sp4 + 8;
                // pop { r0 }
                uint temp_sp5 = ctx.R13;
                uint addr16 = (uint)(temp_sp5 + 0);
                // The return target lands in R0, so R0 is not preserved by this routine.
                ctx.R0 = (uint)Memory.Read32(addr16, 0u); // pop lr
                ctx.R13 = temp_sp5 + 4;
                uint target = ctx.R0;
                Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != localFunctionAddress) {
                    // Only targets in the 46-byte window starting at 134491802 raise JumpError.
                    if ((target & ~1u) >= 134491802 && (target & ~1u) - 134491802 < 46) {
                        throw JumpError("sub_8042E98", 134491836u, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
            /// <summary>
            /// Takes a pointer in R0 and a value in R1. For each in-use record whose word at +12
            /// equals that pointer, it builds values on a 12-byte stack scratch area and calls
            /// sub_800EB24. It first calls sub_800569C when the record's word at +8 isn't -1.
            /// </summary>
            public static void sub_8042EC8(RecompContext ctx) {
                uint localFunctionAddress = ctx.R14 & ~(1u);
                Scheduler.Cycles += ROMFetch(3, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    HandleEvents(ctx);
                // push { r4, r5, r6, r7, lr }
                uint temp_sp6 = ctx.R13;
                uint addr17 = (uint)(temp_sp6 - 20);
                Memory.Write32(addr17, (uint)ctx.R4);
                uint addr18 = (uint)(addr17 + 4);
                Memory.Write32(addr18, (uint)ctx.R5);
                uint addr19 = (uint)(addr18 + 4);
                Memory.Write32(addr19, (uint)ctx.R6);
                uint addr20 = (uint)(addr19 + 4);
                Memory.Write32(addr20, (uint)ctx.R7);
                uint addr21 = (uint)(addr20 + 4);
                Memory.Write32(addr21, (uint)ctx.R14);
                
                Scheduler.Cycles -= SequentialSaving(addr17, 5);
                ctx.R13 -= 20;
                // mov r7, r8
                ctx.R7 = (uint)ctx.R8;
                // push { r7 }
                uint temp_sp7 = ctx.R13;
                // Thumb push only takes low registers and LR, so R8 is copied to R7 and pushed
                // into its own slot below the five saved earlier. The epilogue brings it back
                // through R3.
                uint addr22 = (uint)(temp_sp7 - 4);
                Memory.Write32(addr22, (uint)ctx.R7);
                // After this, 12 more bytes are reserved. [sp] takes a byte value, [sp+4] a word
                // passed by address, and [sp+8] two packed 16-bit values, also passed by address.
                // R6 and R8 then keep the two incoming arguments for the whole loop.
                ctx.R13 = temp_sp7 - 4;
                // sub sp, #12
                ctx.R13 = (uint)(ctx.R13 - 12);
                // mov r6, r0
                ctx.R6 = (uint)ctx.R0;
                // mov r8, r1
                ctx.R8 = (uint)ctx.R1;
                // movs r7, #0
                ctx.R7 = (uint)0;
                
                // One pass per record. R7 is the record index, which must survive the calls below
                // for the loop to count correctly.
                while (true) {
                    Scheduler.Cycles += 4 + ROMFetch(3, 2, 4, 0, 4);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        HandleEvents(ctx);
                    // The record address is recomputed each pass as base + 1476 + R7*16. For R7 =
                    // 2 the offset is 1508.
                    ctx.R1 = 33797144u;
                    ctx.R0 = (uint)(ctx.R7 << 4);
                    ctx.R2 = (uint)1476;
                    // adds r0, r0, r2
                    ctx.R0 = (uint)(ctx.R0 + ctx.R2);
                    ctx.R1 = (uint)Word(ctx.R1, 1746954272u);
                    // adds r4, r1, r0
                    ctx.R4 = (uint)(ctx.R1 + ctx.R0);
                    // ldr r0, [r4]
                    ctx.R0 = (uint)Word(ctx.R4, 3677412144u);
                    // cmp r0, #0
                    uint trackState = ctx.R0;
                    uint zero = 0u;
                    uint stateCompared = trackState - zero;
                    ctx.N = (int)stateCompared < 0;
                    ctx.V = (int)((trackState ^ zero) & (trackState ^ stateCompared)) < 0;
                    // A negative first word marks an unused record. Only N and V are set because
                    // nothing else is tested.
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = (uint)Word(ctx.R4 + 12u, 3509440813u);
                        // cmp r0, r6
                        uint ownerDifference = ctx.R0 - ctx.R6;
                        // Only records whose word at +12 equals R6 go on. That is the same word
                        // sub_8042E5C clears when it frees a record.
                        ctx.Z = ownerDifference == 0u;
                        if (ctx.Z == false) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                            // ldr r0, [r6, #12]
                            ctx.R0 = (uint)Word(ctx.R6 + 12u, 3657488896u);
                            // cmp r0, #0
                            uint first = ctx.R0;
                            // The word at R6+12 is treated as signed, and a negative value gets
                            // 255 added so the shifts below truncate toward zero. lsls 8 then lsrs
                            // 16 keeps bits 8-23, the low 16 bits of the value divided by 256. For
                            // example, -1 becomes 254 and then 0, while 512 becomes 2.
                            uint firstZero = 0u;
                            uint firstCompared = first - firstZero;
                            ctx.N = (int)firstCompared < 0;
                            ctx.V = (int)((first ^ firstZero) & (first ^ firstCompared)) < 0;
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            { Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);  // code access waitstates 0
                                ctx.R0 = (uint)(ctx.R0 + 255);
                            }
                            // The 16-bit result replaces the low half of the scratch word at sp+8,
                            // and the high half is kept for now.
                            Scheduler.Cycles += 3 + ROMFetch(5, 2, 2, 2, 1);
                            // lsls r0, r0, #8
                            ctx.R0 = (uint)(ctx.R0 << 8);
                            // lsrs r0, r0, #16
                            ctx.R0 = (uint)(ctx.R0 >> 16);
                            // ldr r1, =0xffff0000
                            ctx.R1 = 0xFFFF0000u;
                            // ldr r2, [sp, #8]
                            ctx.R2 = (uint)Word(ctx.R13 + 8u, 1124221698u);
                            // ands r2, r1
                            ctx.R2 = (uint)(ctx.R2 & ctx.R1);
                            // orrs r2, r0
                            ctx.R2 = (uint)(ctx.R2 | ctx.R0);
                            // str r2, [sp, #8]
                            Memory.Write32(ctx.R13 + 8, (uint)ctx.R2);
                            // The word at R6+16 goes through the same divide by 256, and the extra
                            // lsls 16 moves it into the high half. The word at sp+8 then holds the
                            // R6+12 result in bits 0-15 and the R6+16 result in bits 16-31, so
                            // nothing stale from that slot survives.
                            ctx.R1 = (uint)Word(ctx.R6 + 16u, 3657488896u);
                            // cmp r1, #0
                            uint second = ctx.R1;
                            uint secondZero = 0u;
                            uint secondCompared = second - secondZero;
                            ctx.N = (int)secondCompared < 0;
                            ctx.V = (int)((second ^ secondZero) & (second ^ secondCompared)) < 0;
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            { Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);  // code access waitstates 0
                                ctx.R1 = (uint)(ctx.R1 + 255);
                            }
                            Scheduler.Cycles += 3 + ROMFetch(7, 3, 3, 2, 1);
                            // lsls r1, r1, #8
                            ctx.R1 = (uint)(ctx.R1 << 8);
                            // lsrs r1, r1, #16
                            ctx.R1 = (uint)(ctx.R1 >> 16);
                            // lsls r1, r1, #16
                            ctx.R1 = (uint)(ctx.R1 << 16);
                            // ldr r0, =0x0000ffff
                            ctx.R0 = (uint)65535;
                            // ands r2, r0
                            ctx.R2 = (uint)(ctx.R2 & ctx.R0);
                            // orrs r2, r1
                            ctx.R2 = (uint)(ctx.R2 | ctx.R1);
                            // str r2, [sp, #8]
                            Memory.Write32(ctx.R13 + 8, (uint)ctx.R2);
                            // movs r0, #0
                            ctx.R0 = (uint)0;
                            // str r0, [sp, #4]
                            Memory.Write32(ctx.R13 + 4, (uint)ctx.R0);
                            // R5 gets the pointer stored at R6+112, used later for the byte at
                            // +70. R2 gets the record's word at +8, and R0 becomes -1 for the
                            // compare.
                            ctx.R5 = (uint)Word(ctx.R6 + 112u, 939603969u);
                            ctx.R2 = (uint)Word(ctx.R4 + 8u, 1115832962u);
                            // subs r0, #1
                            ctx.R0 = (uint)(ctx.R0 - 1);
                            uint volumeDifference = ctx.R2 - ctx.R0;
                            ctx.Z = volumeDifference == 0u;
                            // When the word at +8 is -1, sub_800569C is skipped and the word at
                            // sp+4 stays 0.
                            if (ctx.Z) {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                // Otherwise sub_800569C gets the sp+4 address in R0, R6+40 in R1
                                // and the low byte of the +8 word in R2. The flags set by the add
                                // are not tested.
                                Scheduler.Cycles += ROMFetch(7, 0, 0, 0, 0);
                                // lsls r2, r2, #24
                                ctx.R2 = (uint)(ctx.R2 << 24);
                                // lsrs r2, r2, #24
                                ctx.R2 = (uint)(ctx.R2 >> 24);
                                // add r0, sp, #4
                                ctx.R0 = (uint)ctx.R13 + 4;
                                // mov r1, r6
                                ctx.R1 = (uint)ctx.R6;
                                // adds r1, #40
                                uint baseAddress = ctx.R1;
                                uint offset = 40u;
                                uint fieldAddress = baseAddress + offset;
                                ctx.N = (int)fieldAddress < 0;
                                ctx.Z = fieldAddress == 0u;
                                ctx.C = fieldAddress < baseAddress;
                                ctx.V = (int)((baseAddress ^ fieldAddress) & (offset ^ fieldAddress)) < 0;
                                ctx.R1 = fieldAddress;
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                // Same odd-link and resume pattern as the other calls: it resumes
                                // at 134491958, one less than the link value.
                                ctx.R14 = 134491959u;
                                sub_800569C(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134491958u))
                                    return;
                            }
                            // Sets up five values for sub_800EB24 in the usual ARM calling layout.
                            // R0 gets the record's first word, R1 the packed halves at sp+8, R2
                            // the sp+4 word, and R3 the caller's R1 kept in R8. The byte at R5+70
                            // goes on the stack at [sp].
                            Scheduler.Cycles += 2 + ROMFetch(5, 0, 2, 1, 2);
                            // ldr r0, [r4]
                            ctx.R0 = (uint)Word(ctx.R4, 826683718u);
                            // mov r1, r5
                            ctx.R1 = (uint)ctx.R5;
                            uint trackBase = ctx.R1;
                            uint trackOffset = 70u;
                            uint trackAddress = trackBase + trackOffset;
                            ctx.N = (int)trackAddress < 0;
                            ctx.Z = trackAddress == 0u;
                            ctx.C = trackAddress < trackBase;
                            ctx.V = (int)((trackBase ^ trackAddress) & (trackOffset ^ trackAddress)) < 0;
                            ctx.R1 = trackAddress;
                            // ldrb r1, [r1]
                            ctx.R1 = (uint)Memory.Read8(ctx.R1, 2835523842u);
                            // str r1, [sp]
                            Memory.Write32(ctx.R13 + 0, (uint)ctx.R1);
                            // add r1, sp, #8
                            ctx.R1 = (uint)ctx.R13 + 8;
                            // add r2, sp, #4
                            ctx.R2 = (uint)ctx.R13 + 4;
                            // mov r3, r8
                            ctx.R3 = (uint)ctx.R8;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134491979u;
                            sub_800EB24(ctx);
                            // If an unwind can't resume here, the method returns with the scratch
                            // area and saved registers still on the stack.
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134491978u))
                                return;
                        }
                    }
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // R7 counts up, and the loop leaves once it exceeds 2 (signed), so records 0,
                    // 1 and 2 are each checked once.
                    ctx.R7 = (uint)(ctx.R7 + 1);
                    uint slot = ctx.R7;
                    uint lastSlot = 2u;
                    uint slotDifference = slot - lastSlot;
                    ctx.N = (int)slotDifference < 0;
                    ctx.Z = slotDifference == 0u;
                    ctx.C = slot >= lastSlot;
                    ctx.V = (int)((slot ^ lastSlot) & (slot ^ slotDifference)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                // The 12-byte scratch area is dropped first, so the next slot popped is the saved
                // R8.
                Scheduler.Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);
                // add sp, #12
                ctx.R13 = (uint)(ctx.R13 + 12);
                // pop { r3 }
                uint temp_sp8 = ctx.R13;
                uint addr23 = (uint)(temp_sp8 + 0);
                // The saved R8 comes back through R3 and is then copied into R8, so R3 is
                // overwritten on exit.
                ctx.R3 = (uint)Memory.Read32(addr23, 3169893616u); // pop r3
                ctx.R13 = temp_sp8 + 4;
                // mov r8, r3
                ctx.R8 = (uint)ctx.R3;
                // pop { r4, r5, r6, r7 }
                uint temp_sp9 = ctx.R13;
                uint addr24 = (uint)(temp_sp9 + 0);
                uint addr25 = (uint)(addr24 + 4);
                uint addr26 = (uint)(addr25 + 4);
                uint addr27 = (uint)(addr26 + 4);
                // Restores R4-R7 from the five-register block pushed at entry, lowest address
                // first.
                ctx.R4 = (uint)Memory.Read32(addr24, 1191200512u); // pop r4
                ctx.R5 = (uint)Memory.Read32(addr25, 1191200512u); // pop r5
                ctx.R6 = (uint)Memory.Read32(addr26, 1191200512u); // pop r6
                ctx.R7 = (uint)Memory.Read32(addr27, 1191200512u); // pop r7

                uint addr28 = (uint)temp_sp9;
                Scheduler.Cycles -= SequentialSaving(addr28, 4);
                ctx.R13 = temp_sp9 + 16;
                // pop { r0 }
                uint temp_sp10 = ctx.R13;
                uint addr29 = (uint)(temp_sp10 + 0);
                // As in the other routines, the return target is popped into R0.
                ctx.R0 = (uint)Memory.Read32(addr29, 3021517848u); // pop lr
                ctx.R13 = temp_sp10 + 4;
                uint target2 = ctx.R0;
                Scheduler.Cycles += JumpCycles(target2, (target2 & 1u) != 0u);
                if ((target2 & ~1u) != localFunctionAddress) {
                    // Targets inside the 162-byte window starting at 134491850 raise JumpError,
                    // and the rest go to IndirectJump.
                    if ((target2 & ~1u) >= 134491850 && (target2 & ~1u) - 134491850 < 162) {
                        throw JumpError("sub_8042EC8", 134491994u, target2);
                    }
                    IndirectJump(ctx, target2);
                }
            }
        }
    }
}
