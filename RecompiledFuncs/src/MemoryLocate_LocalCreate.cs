/*
 * Recompiled Thumb routines that run on a shared RecompContext register file, the global Cycles
 * and NextEvent counters, and emulated memory accessed through Write32, Read32 and Loads.Word.
 * MemoryLocate_LocalCreate picks a base (0x02000EB0 when R0 is zero), searches with
 * MemorySearchFromBack, claims with _LocateSetBack, then hands a two-word block to
 * DoCreateSubHeap, which moves its bounds inward by 0x1C before calling InitSubHeap.
 * xxx_unused_memory_free removes a pointer from a word table at 0x02000E88, whose count is kept at
 * 0x02000EA8, and may call DoFree. DoAlloc sets bit 0x100 in R2 and forwards to _LocateSet. Each
 * method charges cycles, services due events, saves registers to the emulated stack, and returns
 * by comparing the popped address with the caller's R14.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        #region Memory.o
        /// <summary>
        /// Inputs: R0 is the base (zero selects 0x02000EB0), R1 goes to both the search and
        /// _LocateSetBack, R2 becomes DoCreateSubHeap's R1, and R3 is passed on the stack to
        /// _LocateSetBack. On a normal return R0 holds the value DoCreateSubHeap returned.
        /// </summary>
        public static unsafe void MemoryLocate_LocalCreate(RecompContext ctx) {
            // _dst and _end bound this routine's own code addresses. _ra is the caller's return
            // address with the Thumb bit cleared, and it is checked at exit.
            const uint _dst = 0x08003402;
            const uint _end = 0x0800345E;
            uint _ra = ctx.R14 & ~1u;

            // Entry fetch cycles are charged, and pending events are serviced before any register
            // or stack state changes.
            Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            
            // Pushes R4–R7 and R14 as five words at sp-0x14, with the lowest register at the
            // lowest address, matching a Thumb PUSH.
            uint sp = ctx.R13;
            uint sp_tmp = sp - 0x14;
            Write32(sp_tmp + 0x00, ctx.R4);
            Write32(sp_tmp + 0x04, ctx.R5);
            Write32(sp_tmp + 0x08, ctx.R6);
            Write32(sp_tmp + 0x0C, ctx.R7);
            Write32(sp_tmp + 0x10, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(sp_tmp, 5);
            ctx.R13 = sp - 0x14;
            // Reserves 0x0C more bytes. [sp] holds the fifth argument for _LocateSetBack, and
            // [sp+4] and [sp+8] hold the two-word block for DoCreateSubHeap.
            ctx.R13 -= 0x0C;
            
            // The arguments move into callee-saved registers so they survive the calls below. Note
            // that R2 lands in R7 and R3 lands in R6.
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R7 = ctx.R2;
            ctx.R6 = ctx.R3;
            uint op1 = ctx.R4;
            uint op2 = 0;
            // Only a zero base is replaced. Any non-zero R0 is used as given.
            ctx.Z = (op1 - op2) == 0;
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                ctx.R4 = 0x02000EB0;
            }
            Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            
            ctx.R0 = ctx.R4;
            ctx.R1 = 9;
            op1 = ctx.R5;
            op2 = 0;
            // Adding zero models a flag-setting register move. N and Z follow the value, while C
            // and V always come out false because res equals op1.
            uint res = op1 + op2;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.C = res < op1;
            ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
            ctx.R2 = res;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the resume address with bit 0 set for Thumb. If the call is unwinding and
            // TryResumeAt cannot match that address with bit 0 cleared, this method stops at once.
            ctx.R14 = 0x0800341D;
            Funcs.MemorySearchFromBack(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800341C)) { return; }

            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            op1 = ctx.R1;
            op2 = 0;
            // Signed test of the search result: N==V means the result is zero or more and
            // execution continues. A negative result such as 0xFFFFFFFF (-1) takes the FatalError
            // branch.
            ctx.N = ((int)op1 - (int)op2) < 0;
            ctx.V = (int)((op1 ^ op2) & (op1 ^ (op1 - op2))) < 0;
            if (ctx.N == ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 1, 1);
                // FatalError receives two ROM addresses in R0 and R1 and the original R1 in R2.
                // The method then returns without running its epilogue, so R4–R7 and the stack
                // pointer keep their current values.
                ctx.R0 = 0x080B7F88;
                ctx.R1 = 0x080B7F94;
                op1 = ctx.R5;
                op2 = 0;
                res = op1 + op2;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < op1;
                ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
                ctx.R2 = res;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0800342D;
                Funcs.FatalError(ctx);
                return;
            }
            Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            
            // The original R3 becomes the stack argument. The register arguments are R0 = base, R1
            // = search result, R2 = 9 and R3 = original R1.
            Write32(ctx.R13, ctx.R6);
            ctx.R0 = ctx.R4;
            ctx.R2 = 9;
            op1 = ctx.R5;
            op2 = 0;
            res = op1 + op2;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.C = res < op1;
            ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
            ctx.R3 = res;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08003445;
            Funcs._LocateSetBack(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08003444)) { return; }

            Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 3, 1);
            
            // The words at +0x0C and +0x10 of the block returned by _LocateSetBack are copied into
            // the stack pair. R0 then points at that pair, and R1 takes the original R2.
            ctx.R1 = Loads.Word(ctx.R0 + 0x0C, 1761634560u);
            Write32(ctx.R13 + 0x04, ctx.R1);
            ctx.R0 = Loads.Word(ctx.R0 + 0x10, 2818680833u);
            Write32(ctx.R13 + 0x08, ctx.R0);
            ctx.R0 = ctx.R13 + 0x04;
            op1 = ctx.R7;
            op2 = 0;
            res = op1 + op2;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.C = res < op1;
            ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
            ctx.R1 = res;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08003455;
            Funcs.DoCreateSubHeap(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08003454)) { return; }

            Cycles += 2 + CPUTiming.ROMFetch(0, 1, 2, 1, 1);
            
            // Stores the base at offset 4 of the value DoCreateSubHeap returned, which is the
            // first word of the copied pair. R0 keeps that value for the caller.
            Write32(ctx.R0 + 0x04, ctx.R4);
            // Releases the 0x0C local bytes and pops R4–R7. The saved R14 is then popped into R1,
            // like POP {R1}; BX R1.
            ctx.R13 += 0x0C;
            sp = ctx.R13;
            sp_tmp = sp;
            ctx.R4 = Read32(sp_tmp + 0x00, 1191724808u);
            ctx.R5 = Read32(sp_tmp + 0x04, 1191724808u);
            ctx.R6 = Read32(sp_tmp + 0x08, 1191724808u);
            ctx.R7 = Read32(sp_tmp + 0x0C, 1191724808u);
            Cycles -= CPUTiming.SequentialSaving(sp_tmp, 4);
            ctx.R13 = sp + 0x10;
            sp = ctx.R13;
            sp_tmp = sp;
            ctx.R1 = Read32(sp_tmp + 0x00, 0);
            ctx.R13 = sp + 0x04;
            
            // If the popped address equals the caller's R14, the method simply returns to the C#
            // caller. A target inside this routine's own range throws, and any other target is
            // dispatched through IndirectJump. The unsigned subtraction wraps for addresses below
            // _dst, so one comparison checks both bounds. For example, 0x08003410 - 0x08003402 =
            // 0x0E, which is less than 0x5C, so it throws.
            Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            if ((ctx.R1 & ~1u) != _ra) {
                if ((ctx.R1 & ~1u) - _dst < (_end - _dst)) {
                    throw Recomp.JumpError(nameof(MemoryLocate_LocalCreate), 0x0800345C, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }

        /// <summary>
        /// R0 points to two words {A, B}, and R1 is passed through. Builds {A+0x1C, B-0x1C} in its
        /// frame, calls InitSubHeap(A, address of that pair, original R1) and returns A in R0. For
        /// example, {0x02001000, 0x400} becomes {0x0200101C, 0x3E4}. If B is below 0x1C, the
        /// subtraction wraps.
        /// </summary>
        public static unsafe void DoCreateSubHeap(RecompContext ctx) {
            const uint _dst = 0x08003462;
            const uint _end = 0x08003486;
            uint _ra = ctx.R14 & ~1u;

            Cycles += 2 + CPUTiming.ROMFetch(5, 3, 4, 1, 1);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            
            uint sp = ctx.R13;
            // Pushes R4 and R14, then reserves 8 bytes for the adjusted pair.
            uint sp_tmp = sp - 0x8;
            Write32(sp_tmp + 0x00, ctx.R4);
            Write32(sp_tmp + 0x04, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(sp_tmp, 2);
            ctx.R13 = sp - 0x8;
            ctx.R13 -= 0x08;
            
            // R1 is copied to R2 first because R1 is reused as a scratch register before the call.
            ctx.R2 = ctx.R1;
            ctx.R4 = Loads.Word(ctx.R0 + 0, 823931164u);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 0x1C;
            Write32(ctx.R13, ctx.R1);
            // The second word is read through the original R0 after the first word is already in
            // R4. R0 is overwritten only after this load.
            ctx.R0 = Loads.Word(ctx.R0 + 0x04, 2416021505u);
            ctx.R0 = ctx.R0 - 0x1C;
            Write32(ctx.R13 + 0x04, ctx.R0);
            uint op1 = ctx.R4;
            uint op2 = 0;
            uint res = op1 + op2;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.C = res < op1;
            ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
            ctx.R0 = res;
            // R1 is set to the stack pair's address, so InitSubHeap reads the adjusted bounds from
            // this frame. The frame must stay reserved until the call returns.
            ctx.R1 = ctx.R13;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800347D;
            Funcs.InitSubHeap(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800347C)) { return; }

            Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // A is kept in callee-saved R4 across InitSubHeap and becomes the return value,
            // replacing whatever InitSubHeap left in R0.
            op1 = ctx.R4;
            op2 = 0;
            res = op1 + op2;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.C = res < op1;
            ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
            ctx.R0 = res;
            ctx.R13 += 0x08;
            sp = ctx.R13;
            sp_tmp = sp;
            // Pops R4. The saved R14 then goes into R1 for the return check, leaving R0 intact.
            ctx.R4 = Read32(sp_tmp + 0x00, 1191724808u);
            ctx.R13 = sp + 0x04;
            sp = ctx.R13;
            sp_tmp = sp;
            ctx.R1 = Read32(sp_tmp + 0x00, 0);
            ctx.R13 = sp + 0x04;
            
            Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            if ((ctx.R1 & ~1u) != _ra) {
                if ((ctx.R1 & ~1u) - _dst < (_end - _dst)) {
                    throw Recomp.JumpError(nameof(DoCreateSubHeap), 0x08003484, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }

        /// <summary>
        /// R0 is a record pointer, and zero makes the method return at once. The table is only
        /// scanned when the word at +0x0C equals 1 and the word at offset 4 of the record pointed
        /// to by +0x08 is zero. If the record is found and removed and its +0x04 word is non-zero,
        /// DoFree is called.
        /// </summary>
        public static unsafe void xxx_unused_memory_free(RecompContext ctx) {
            const uint _dst = 0x0800348A;
            const uint _end = 0x0800350A;
            uint _ra = ctx.R14 & ~1u;

            Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            
            uint sp = ctx.R13;
            uint sp_tmp = sp - 0x14;
            Write32(sp_tmp + 0x00, ctx.R4);
            Write32(sp_tmp + 0x04, ctx.R5);
            Write32(sp_tmp + 0x08, ctx.R6);
            Write32(sp_tmp + 0x0C, ctx.R7);
            Write32(sp_tmp + 0x10, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(sp_tmp, 5);
            ctx.R13 = sp - 0x14;
            
            ctx.R4 = ctx.R0;
            uint op1 = ctx.R4;
            uint op2 = 0;
            uint res;
            ctx.N = ((int)op1 - (int)op2) < 0;
            ctx.Z = (op1 - op2) == 0;
            ctx.C = op1 >= op2;
            ctx.V = (int)((op1 ^ op2) & (op1 ^ (op1 - op2))) < 0;
            // A null record pointer goes straight to the epilogue.
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // R1 acts as a yes/no flag. It becomes 1 only when both record conditions hold,
                // and otherwise stays 0.
                ctx.R1 = 0;
                ctx.R0 = Loads.Word(ctx.R4 + 0x0C, 3506753796u);
                ctx.Z = (ctx.R0 - 1) == 0;
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    ctx.R0 = Loads.Word(ctx.R4 + 0x08, 671098880u);
                    ctx.R0 = Loads.Word(ctx.R0 + 0x04, 3506491648u);
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 1;
                    }
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                op1 = ctx.R1;
                op2 = 0;
                ctx.N = ((int)op1 - (int)op2) < 0;
                ctx.Z = (op1 - op2) == 0;
                ctx.C = op1 >= op2;
                ctx.V = (int)((op1 ^ op2) & (op1 ^ (op1 - op2))) < 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                    // R3 is the scan index, and R6 holds the address of the count word at
                    // 0x02000EA8.
                    ctx.R0 = 0;
                    ctx.R12 = ctx.R0;
                    ctx.R3 = 0;
                    ctx.R6 = 0x02000EA8;
                    ctx.R0 = Loads.Word(ctx.R6, 3659455006u);
                    op1 = ctx.R12;
                    op2 = ctx.R0;
                    ctx.N = ((int)op1 - (int)op2) < 0;
                    ctx.V = (int)((op1 ^ op2) & (op1 ^ (op1 - op2))) < 0;
                    bool release = false;
                    // A count of zero or below (signed) skips the scan, so release stays false.
                    if (ctx.N == ctx.V) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                        // R5 and R7 both hold the table base 0x02000E88. R2 is the byte offset
                        // (index × 4), and R1 keeps the count address for the decrement below.
                        ctx.R5 = 0x02000E88;
                        ctx.R1 = ctx.R6;
                        ctx.R7 = ctx.R5;
                        ctx.R2 = 0;
                        while (true) {
                            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            if (Cycles >= NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }

                            // Compares the table entry at byte offset R2 with the record pointer
                            // in R4.
                            ctx.R0 = ctx.R2 + ctx.R5;
                            ctx.R0 = Loads.Word(ctx.R0, 3507605777u);
                            ctx.Z = (ctx.R0 - ctx.R4) == 0;
                            if (!ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                                // The count is decremented before shifting, so the shift loop
                                // stops at the new count.
                                ctx.R0 = Loads.Word(ctx.R1, 1611161608u);
                                ctx.R0 = ctx.R0 - 1;
                                Write32(ctx.R1, ctx.R0);
                                op1 = ctx.R3;
                                op2 = ctx.R0;
                                ctx.N = ((int)op1 - (int)op2) < 0;
                                ctx.V = (int)((op1 ^ op2) & (op1 ^ (op1 - op2))) < 0;
                                if (ctx.N == ctx.V) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                    ctx.R1 = 0x02000EA8;
                                    ctx.R2 = ctx.R2 + ctx.R7;
                                    // Moves every later entry down one slot. For example, with
                                    // count 3 and entries [A, B, C], removing B gives count 2 and
                                    // R3=1. Entry 1 becomes C, R3 becomes 2 and the loop stops,
                                    // leaving [A, C, C]. When the match is the last entry, no
                                    // shift happens.
                                    while (true) {
                                        Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                                        if (Cycles >= NextEvent) {
                                            Recomp.HandleEvents(ctx);
                                        }

                                        ctx.R0 = Loads.Word(ctx.R2 + 0x04, 855716609u);
                                        uint _a = ctx.R2;
                                        Write32(_a, ctx.R0);
                                        ctx.R2 = _a + 0x04;
                                        ctx.R3 = ctx.R3 + 0x01;
                                        ctx.R0 = Loads.Word(ctx.R1, 3690585081u);
                                        op1 = ctx.R3;
                                        op2 = ctx.R0;
                                        ctx.N = ((int)op1 - (int)op2) < 0;
                                        ctx.V = (int)((op1 ^ op2) & (op1 ^ (op1 - op2))) < 0;
                                        if (ctx.N == ctx.V) {
                                            break;
                                        }
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                // A match ends the scan and marks the record for release, whether
                                // or not any entries were shifted.
                                release = true;
                                break;
                            }
                            // No match: advance the offset by 4 and the index by 1, and stop once
                            // the index reaches the current count. A pointer not in the table
                            // leaves release false.
                            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R2 = ctx.R2 + 0x04;
                            ctx.R3 = ctx.R3 + 0x01;
                            ctx.R0 = Loads.Word(ctx.R6, 3689208804u);
                            op1 = ctx.R3;
                            op2 = ctx.R0;
                            ctx.N = ((int)op1 - (int)op2) < 0;
                            ctx.V = (int)((op1 ^ op2) & (op1 ^ (op1 - op2))) < 0;
                            if (ctx.N == ctx.V) {
                                break;
                            }
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    if (!release) {
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R12;
                        op1 = ctx.R0;
                        op2 = 0;
                        ctx.N = ((int)op1 - (int)op2) < 0;
                        ctx.Z = (op1 - op2) == 0;
                        ctx.C = op1 >= op2;
                        ctx.V = (int)((op1 ^ op2) & (op1 ^ (op1 - op2))) < 0;
                        if (ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            release = true;
                        }
                    }
                    if (release) {
                        Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // DoFree is only called when the record's word at +0x04 is non-zero. It
                        // receives that word in R0 and the record pointer in R1.
                        ctx.R0 = Loads.Word(ctx.R4 + 0x04, 3489845250u);
                        op1 = ctx.R0;
                        op2 = 0;
                        ctx.N = ((int)op1 - (int)op2) < 0;
                        ctx.Z = (op1 - op2) == 0;
                        ctx.C = op1 >= op2;
                        ctx.V = (int)((op1 ^ op2) & (op1 ^ (op1 - op2))) < 0;
                        if (ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            op1 = ctx.R4;
                            op2 = 0;
                            res = op1 + op2;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0;
                            ctx.C = res < op1;
                            ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
                            ctx.R1 = res;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08003505;
                            Funcs.DoFree(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08003504)) { return; }
                        }
                    }
                }
            }

            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            sp = ctx.R13;
            sp_tmp = sp;
            // Pops R4–R7. The return address then goes into R0, so R0 holds that address on exit
            // rather than a result.
            ctx.R4 = Read32(sp_tmp + 0x00, 1191200512u);
            ctx.R5 = Read32(sp_tmp + 0x04, 1191200512u);
            ctx.R6 = Read32(sp_tmp + 0x08, 1191200512u);
            ctx.R7 = Read32(sp_tmp + 0x0C, 1191200512u);
            Cycles -= CPUTiming.SequentialSaving(sp_tmp, 4);
            ctx.R13 = sp + 0x10;
            sp = ctx.R13;
            sp_tmp = sp;
            ctx.R0 = Read32(sp_tmp + 0x00, 0);
            ctx.R13 = sp + 0x04;

            // The exit follows the same rule as the other methods: a plain return when the address
            // matches the caller's R14, a JumpError for an address inside this routine, and
            // IndirectJump otherwise.
            Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1u) != _ra) {
                if ((ctx.R0 & ~1u) - _dst < (_end - _dst)) {
                    throw Recomp.JumpError(nameof(xxx_unused_memory_free), 0x08003508, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// 0x80 shifted left once is 0x100, which is ORed into R2 before R0, R1 and R2 go to
        /// _LocateSet. For example, R2 = 9 becomes 0x109, and an R2 that already has bit 0x100 is
        /// unchanged. R0 from _LocateSet is passed back untouched.
        /// </summary>
        public static unsafe void DoAlloc(RecompContext ctx) {
            const uint _dst = 0x0800350E;
            const uint _end = 0x0800351E;
            uint _ra = ctx.R14 & ~1u;

            Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            
            uint sp = ctx.R13;
            // Only R14 is saved because this method uses no callee-saved registers.
            Write32(sp - 0x4, ctx.R14);
            ctx.R13 = sp - 0x04;
            
            ctx.R3 = 0x80;
            ctx.R3 = ctx.R3 << 1;
            ctx.R3 = ctx.R3 | ctx.R2;
            uint op1 = ctx.R3;
            uint op2 = 0;
            uint res = op1 + op2;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.C = res < op1;
            ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
            ctx.R2 = res;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800351B;
            Funcs._LocateSet(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800351A)) { return; }

            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            
            sp = ctx.R13;
            // The return address is popped into R1, so the R0 result from _LocateSet reaches the
            // caller.
            ctx.R1 = Read32(sp + 0x00, 0);
            ctx.R13 = sp + 0x04;
            
            // The exit check matches MemoryLocate_LocalCreate's, using this routine's own
            // 0x0800350E to 0x0800351E range.
            Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            if ((ctx.R1 & ~1u) != _ra) {
                if ((ctx.R1 & ~1u) - _dst < (_end - _dst)) {
                    throw Recomp.JumpError(nameof(DoAlloc), 0x0800351C, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
        #endregion
    }
}
