/*
 * These three routines run as emulated guest code on a RecompContext. Each one adds its cycle cost
 * to Scheduler, services pending events once Cycles reaches NextEvent, and pushes the link
 * register onto the guest stack. On exit it pops that value and compares it with the caller's link
 * to decide how to return. All three work through a pointer stored at guest address 0x0203B27C.
 * sub_801FDA8 writes R0 into the word at offset 4 of the pointed-to block, sub_801FC40 dispatches
 * on that same word, and sub_801FD7C tears the block down and zeroes the pointer. When a callee
 * leaves Recomp unwinding and resuming fails, the routine returns at once without popping its
 * stack frame.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Returns 0 in R0 after a handler runs, or 3 when the table entry selects the in-line
            /// case at 0x0801FD50.
            /// </summary>
            public static void sub_801FC40(RecompContext ctx) {
                // The caller's link value is captured before R14 is overwritten by calls. The
                // epilogue compares the popped address with it to choose between a plain C# return
                // and an indirect jump.
                uint funcEnd = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 3, 0);
                // Events are serviced only at entry, after the prologue's cycles are charged.
                // Cycles charged later in the body are checked by the next routine that runs.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint stackPointer = ctx.R13;
                Memory.Write32(stackPointer - 4, ctx.R14);
                ctx.R13 = stackPointer - 4;
                ctx.R1 = 0x0203B27C;
                // This load follows the pointer stored at 0x0203B27C, and the next load reads the
                // word at offset 4 of the block it points to.
                ctx.R0 = Loads.Word(ctx.R1, 0x1C0A1C0A);
                ctx.R0 = Loads.Word(ctx.R0 + 4, 0x28222822);
                ctx.R2 = ctx.R1;
                uint state = ctx.R0;
                // This is a compare against 0x22. C means no borrow, and V is set when the
                // operands differ in sign and the result's sign differs from state's sign.
                uint difference = state - 0x22;
                ctx.N = (difference & 0x80000000) != 0;
                ctx.Z = difference == 0;
                ctx.C = state >= 0x22;
                ctx.V = ((state ^ 0x22u) & (state ^ difference) & 0x80000000) != 0;
                uint target;
                Action<RecompContext> handler = null;
                // !C || Z is an unsigned "state <= 0x22" test. For example, 0x22 takes the table
                // path and 0x23 goes to the else branch, and so does any value with the top bit
                // set.
                if (!ctx.C || ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // Each table slot is 4 bytes. For example, state 2 gives 8, so the entry is
                    // read from 0x0801FC6C.
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = 0x0801FC64;
                    uint offset = ctx.R0;
                    uint tableBase = ctx.R1;
                    uint entryAddress = offset + tableBase;
                    ctx.N = (entryAddress & 0x80000000) != 0;
                    ctx.Z = entryAddress == 0;
                    // C is set only if the addition wrapped past 32 bits.
                    ctx.C = entryAddress < offset;
                    ctx.V = ((offset ^ entryAddress) & (tableBase ^ entryAddress) & 0x80000000) != 0;
                    ctx.R0 = entryAddress;
                    ctx.R0 = Loads.Word(ctx.R0, 0);
                    uint entry = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Bit 0 is cleared so that entries with the low bit set still match the even
                    // case addresses.
                    target = entry & ~1u;
                    switch (target) {
                        case 0x0801FCF0: handler = Funcs.sub_8021154; break;
                        case 0x0801FCF6: handler = Funcs.sub_80209AC; break;
                        case 0x0801FCFC: handler = Funcs.sub_80209FC; break;
                        case 0x0801FD02: handler = Funcs.sub_8020A34; break;
                        case 0x0801FD08: handler = Funcs.sub_8020A80; break;
                        case 0x0801FD0E: handler = Funcs.sub_8020B38; break;
                        case 0x0801FD14: handler = Funcs.sub_8020C2C; break;
                        case 0x0801FD1A: handler = Funcs.sub_8020C48; break;
                        case 0x0801FD20: handler = Funcs.sub_8020C64; break;
                        case 0x0801FD26: handler = Funcs.sub_8020CC0; break;
                        case 0x0801FD2C: handler = Funcs.sub_8020D74; break;
                        case 0x0801FD32: handler = Funcs.sub_8020D90; break;
                        case 0x0801FD38: handler = Funcs.sub_8020DCC; break;
                        case 0x0801FD3E: handler = Funcs.sub_8020EB4; break;
                        case 0x0801FD44: handler = Funcs.sub_80210C8; break;
                        case 0x0801FD4A: handler = Funcs.sub_80210E4; break;
                        // No handler is assigned here. A null handler sends control to the in-line
                        // block below instead of a call.
                        case 0x0801FD50: break;
                        case 0x0801FD70: handler = Funcs.sub_8021130; break;
                        default:
                            // Any table entry not listed above throws rather than jumping
                            // somewhere unmodelled.
                            throw Recomp.SwitchError("sub_801FC40", 0x0801FC58, entry);
                    }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // States above 0x22 reuse the handler for the 0x0801FD70 case.
                    target = 0x0801FD70;
                    handler = Funcs.sub_8021130;
                }
                if (handler == null) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    // R2 was copied from R1 before R1 was reused as the table base, so it still
                    // holds 0x0203B27C, and this reloads the same block pointer.
                    ctx.R0 = Loads.Word(ctx.R2, 0x28012801);
                    ctx.R0 = Memory.Read8(ctx.R0 + 21, 0xD1070107);
                    uint mode = ctx.R0;
                    uint modeDifference = mode - 1;
                    ctx.Z = modeDifference == 0;
                    ctx.C = mode >= 1;
                    ctx.V = ((mode ^ 1u) & (mode ^ modeDifference) & 0x80000000) != 0;
                    // The adjustment runs only when the byte at offset 21 of that block equals 1.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 1, 2);
                        ctx.R0 = 0x0203B460;
                        ctx.R1 = Loads.Word(ctx.R0, 0x00800080);
                        ctx.R0 = 152;
                        // 152 << 2 = 608, so the word at offset 608 of the block pointed to by
                        // 0x0203B460 is read.
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R0 = Loads.Word(ctx.R1, 0x60086008);
                        uint value = ctx.R0;
                        // A value below 150 wraps around: 100 becomes 0xFFFFFFCE with C cleared.
                        uint reduced = value - 150;
                        ctx.C = value >= 150;
                        ctx.V = ((value ^ 150u) & (value ^ reduced) & 0x80000000) != 0;
                        ctx.R0 = reduced;
                        Memory.Write32(ctx.R1, ctx.R0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R0 = 3;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The link is set to target + 5, which is target + 4 with bit 0 set.
                    // Resumption after unwinding is attempted at target + 4.
                    ctx.R14 = target + 5;
                    handler(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(target + 4)) {
                        return;
                    }
                    // The extra fetch cycles are charged for every table handler except the
                    // 0x0801FD70 one.
                    if (target != 0x0801FD70) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R0 = 0;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                stackPointer = ctx.R13;
                // The saved return address is popped into R1, so R0 keeps the result set above.
                ctx.R1 = Memory.Read32(stackPointer, 0);
                ctx.R13 = stackPointer + 4;
                uint returnAddress = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1) != 0);
                if ((returnAddress & ~1u) != funcEnd) {
                    // The unsigned subtraction turns this into a range test for 0x0801FC42 through
                    // 0x0801FD79. Lower addresses wrap to large values and fail it. An address
                    // inside this routine throws, and any other goes to IndirectJump.
                    if ((returnAddress & ~1u) - 0x0801FC42 < 0x138) {
                        throw Recomp.JumpError("sub_801FC40", 0x0801FD78, returnAddress);
                    }
                    Recomp.IndirectJump(ctx, returnAddress);
                }
            }
            /// <summary>
            /// Does nothing when the pointer at 0x0203B27C is zero. Otherwise it passes the word at
            /// offset 364 of the block to CloseFile, frees the block with MemoryFree, and zeroes
            /// the pointer.
            /// </summary>
            public static void sub_801FD7C(RecompContext ctx) {
                uint funcEnd = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint stackPointer = ctx.R13;
                uint frame = stackPointer - 8;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 4, ctx.R14);
                // After the two-word push, SequentialSaving gives back part of the cycles already
                // charged.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
                ctx.R13 = stackPointer - 8;
                ctx.R4 = 0x0203B27C;
                ctx.R0 = Loads.Word(ctx.R4, 0xD00AD00A);
                ctx.N = (ctx.R0 & 0x80000000) != 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = true;
                ctx.V = false;
                // A zero pointer skips the whole teardown, so repeated calls are harmless once the
                // slot is cleared.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
                    ctx.R1 = 182;
                    // 182 << 1 = 364 is the field offset.
                    ctx.R1 = ctx.R1 << 1;
                    uint baseAddress = ctx.R0;
                    uint offset = ctx.R1;
                    uint fieldAddress = baseAddress + offset;
                    ctx.N = (fieldAddress & 0x80000000) != 0;
                    ctx.Z = fieldAddress == 0;
                    ctx.C = fieldAddress < baseAddress;
                    ctx.V = ((baseAddress ^ fieldAddress) & (offset ^ fieldAddress) & 0x80000000) != 0;
                    ctx.R0 = fieldAddress;
                    ctx.R0 = Loads.Word(ctx.R0, 0xFE41FE41);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0801FD93;
                    Funcs.CloseFile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801FD92)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    // The block pointer is reread through R4, which still holds 0x0203B27C,
                    // because R0 was used for CloseFile's argument.
                    ctx.R0 = Loads.Word(ctx.R4, 0xFB2AFB2A);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0801FD99;
                    Funcs.MemoryFree(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801FD98)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R0 = 0;
                    // Zeroing the slot makes later callers, including a second call here, see no
                    // block.
                    Memory.Write32(ctx.R4, ctx.R0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                stackPointer = ctx.R13;
                // R4 is restored first, then the return address is popped into R0, so R0 holds
                // that address on return.
                ctx.R4 = Memory.Read32(stackPointer, 0x47004700);
                ctx.R13 = stackPointer + 4;
                stackPointer = ctx.R13;
                ctx.R0 = Memory.Read32(stackPointer, 0);
                ctx.R13 = stackPointer + 4;
                uint returnAddress = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1) != 0);
                if ((returnAddress & ~1u) != funcEnd) {
                    // This matches only addresses from 0x0801FD7E through 0x0801FDA7.
                    if ((returnAddress & ~1u) - 0x0801FD7E < 0x2A) {
                        throw Recomp.JumpError("sub_801FD7C", 0x0801FDA0, returnAddress);
                    }
                    Recomp.IndirectJump(ctx, returnAddress);
                }
            }
            /// <summary>
            /// Stores R0 as the state word that sub_801FC40 dispatches on, then calls sub_801FDC0
            /// and sub_801FF28 in that order.
            /// </summary>
            public static void sub_801FDA8(RecompContext ctx) {
                uint funcEnd = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint stackPointer = ctx.R13;
                Memory.Write32(stackPointer - 4, ctx.R14);
                ctx.R13 = stackPointer - 4;
                ctx.R1 = 0x0203B27C;
                ctx.R1 = Loads.Word(ctx.R1, 0xF000F000);
                // Offset 4 is the same word sub_801FC40 loads and compares with 0x22.
                Memory.Write32(ctx.R1 + 4, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801FDB5;
                Funcs.sub_801FDC0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801FDB4)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The second call runs only if the first returned normally or resumed at
                // 0x0801FDB4.
                ctx.R14 = 0x0801FDB9;
                Funcs.sub_801FF28(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801FDB8)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                stackPointer = ctx.R13;
                ctx.R0 = Memory.Read32(stackPointer, 0xB27CB27C);
                ctx.R13 = stackPointer + 4;
                uint returnAddress = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1) != 0);
                if ((returnAddress & ~1u) != funcEnd) {
                    // This matches only addresses from 0x0801FDAA through 0x0801FDBF, which throw.
                    // Anything else outside funcEnd goes to IndirectJump.
                    if ((returnAddress & ~1u) - 0x0801FDAA < 0x16) {
                        throw Recomp.JumpError("sub_801FDA8", 0x0801FDBA, returnAddress);
                    }
                    Recomp.IndirectJump(ctx, returnAddress);
                }
            }
        }
    }
}
