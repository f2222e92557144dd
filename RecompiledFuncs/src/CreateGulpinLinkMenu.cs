/*
 * Three routines run guest code on the register set in a RecompContext, and each fills a table
 * inside a structure whose address is read from the word at 33796732. Table entry i is a word at
 * offset 124 + 8i paired with a number at offset 128 + 8i, and every routine first passes
 * structure + 188, 0 and 16 to MemoryFill16. CreateGulpinLinkMenu writes six entries, choosing
 * entry 0 from IsMoveSet or IsMoveEnabled, then makes the word at offset 120 name an entry whose
 * halfword at 188 + 2i is zero. The two sub_ routines write two entries plus a closing one. All
 * three push registers on the guest stack, add cycles to Scheduler.Cycles while letting Recomp
 * handle due events, and end by popping a return address and checking it against the saved link
 * register.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// R4 to R7 are reloaded from the values pushed on entry before returning, while R0 to R3
        /// and R12 come back holding scratch values; R0 ends as the popped return address.
        /// </summary>
        public static unsafe void CreateGulpinLinkMenu(RecompContext ctx) {
            uint lr = ctx.R14 & ~1U; // Original link register
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
            // Pending events run once accumulated cycles reach NextEvent; the same check is
            // repeated at the top of each search loop below so long scans still let events run.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            // Five registers at four bytes each need 20 bytes; R4 goes to the lowest address and
            // R14 to the highest, the order the epilogue pops them back in.
            uint saved_sp = sp - 20;
            Memory.Write32(saved_sp + 0, (uint)ctx.R4);
            Memory.Write32(saved_sp + 4, (uint)ctx.R5);
            Memory.Write32(saved_sp + 8, (uint)ctx.R6);
            Memory.Write32(saved_sp + 12, (uint)ctx.R7);
            Memory.Write32(saved_sp + 16, (uint)ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(saved_sp, 5);
            ctx.R13 = sp - 20;
            // R7 is the entry index: it stays 0 while entry 0 is written, reaches 5 after the
            // fixed entries, and then bounds both searches.
            ctx.R7 = 0U;
            // R4 keeps the address of the pointer word, not the structure, so each later
            // Loads.Word on R4 rereads the structure address.
            ctx.R4 = 33796732U;
            unsafe {
                ctx.R0 = Loads.Word(ctx.R4, 0x21002100U);
            }
            uint _lhs = ctx.R0;
            uint _rhs = 188U;
            ctx.R0 += 188U;
            // C and V follow an ARM add: carry when the unsigned sum wraps below the old value,
            // overflow when the result's sign differs from both operands; N and Z then come from
            // the constant 16 and are always false.
            ctx.C = ctx.R0 < _lhs;
            ctx.V = ((((int)_lhs ^ (int)(ctx.R0))) & ((_rhs ^ (int)(ctx.R0)))) < 0;
            ctx.R1 = 0U;
            ctx.N = 16U < 0;
            ctx.Z = 16U == 0;
            ctx.R2 = 16U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address handed to the callee is the resume address plus one; TryResumeAt
            // below gets the same address without that bit, 134350686 for 134350687.
            ctx.R14 = 134350687U;
            Funcs.MemoryFill16(ctx);
            // If the callee left Recomp unwinding and this return point is not accepted, the
            // method returns at once, skipping the rest of the body and the epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134350686U)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            unsafe {
                ctx.R1 = Loads.Word(ctx.R4, 0x28002800U);
            }
            unsafe {
                // R1 is the structure; a nonzero byte at offset 22 sends entry 0 through
                // IsMoveSet, a zero byte through IsMoveEnabled.
                ctx.R0 = Memory.Read8(ctx.R1 + 22, 0xd01ad01aU);
            }
            ctx.Z = (ctx.R0 == 0);
            if (!ctx.Z) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                unsafe {
                    // The call receives R0 = word at structure + 24 and R1 = structure + 36; the
                    // flags set by the add mirror the guest's condition codes.
                    ctx.R0 = Loads.Word(ctx.R1 + 24, 0xf072f072U);
                }
                uint base_0 = ctx.R1;
                uint nreg = 36U;
                ctx.R1 += 36U;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = ctx.R1 < base_0;
                ctx.V = (((int)base_0 ^ (int)(ctx.R1)) & ((int)nreg ^ (int)(ctx.R1))) < 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134350703U;
                Funcs.IsMoveSet(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134350702U)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result, so any nonzero low
                // byte counts as true; a result of 0x100 becomes 0 and counts as false.
                ctx.R0 <<= 24;
                ctx.Z = (ctx.R0 == 0);
                if (!ctx.Z) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
                    unsafe {
                        ctx.R0 = Loads.Word(ctx.R4, 0x67c167c1U);
                    }
                    // True gives entry 0 the word 135119872 and number 6, false gives 135119884
                    // and 5; both leave R0 at offset 128 and R1 holding the number for the shared
                    // store.
                    ctx.R1 = 135119872U;
                    Memory.Write32(ctx.R0 + 124, (uint)ctx.R1);
                    ctx.R0 += 128;
                    ctx.R1 = 6U;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                    unsafe {
                        ctx.R0 = Loads.Word(ctx.R4, 0x67c167c1U);
                    }
                    ctx.R1 = 135119884U;
                    Memory.Write32(ctx.R0 + 124, (uint)ctx.R1);
                    ctx.R0 += 128;
                    ctx.R1 = 5U;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                Memory.Write32(ctx.R0, (uint)ctx.R1);
                // R12 carries the pointer word's address into the common code after the branches,
                // which reads the structure through it.
                ctx.R12 = ctx.R4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // In this branch the number for entry 0 is 7 on both outcomes; only its word
                // depends on IsMoveEnabled.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                unsafe {
                    ctx.R0 = Loads.Word(ctx.R1 + 24, 0xf072f072U);
                }
                uint base_0 = ctx.R1;
                uint nreg = 36U;
                ctx.R1 += 36U;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = ctx.R1 < base_0;
                ctx.V = (((int)base_0 ^ (int)(ctx.R1)) & ((int)nreg ^ (int)(ctx.R1))) < 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134350757U;
                Funcs.IsMoveEnabled(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134350756U)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                ctx.Z = (ctx.R0 == 0);
                if (!ctx.Z) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
                    unsafe {
                        // The registers swap roles here compared with the other branch: R1 holds
                        // the structure and R0 the word bound for offset 124.
                        ctx.R1 = Loads.Word(ctx.R4, 0xe003e003U);
                    }
                    ctx.R0 = 135119872U;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                    unsafe {
                        ctx.R1 = Loads.Word(ctx.R4, 0x67c867c8U);
                    }
                    ctx.R0 = 135119884U;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 3, 2, 2, 0);
                Memory.Write32(ctx.R1 + 124, (uint)ctx.R0);
                ctx.R2 = 33796732U;
                unsafe {
                    ctx.R0 = Loads.Word(ctx.R2, 0x30803080U);
                }
                // R7 is still 0, so R7 << 3 adds nothing and the 7 lands at offset 128, entry 0's
                // number.
                ctx.R1 = ctx.R7 << 3;
                ctx.R0 += 128;
                ctx.R0 += ctx.R1;
                ctx.R1 = 7U;
                Memory.Write32(ctx.R0, (uint)ctx.R1);
                ctx.R12 = ctx.R2;
            }
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(27, 10, 11, 5, 5);
            // Entries 1 to 5 follow at 124 + 8·R7 and 128 + 8·R7; with R7 = 1 the word goes to
            // offset 132 and the number 8 to offset 136.
            ctx.R7 += 1;
            ctx.R0 = ctx.R12;
            unsafe {
                ctx.R4 = Loads.Word(ctx.R0, 0x1c231c23U);
            }
            ctx.R1 = ctx.R7 << 3;
            // R3 stays at structure + 124 and R6 at structure + 128 as bases for the word and
            // number columns.
            ctx.R3 = ctx.R4;
            ctx.R3 += 124;
            ctx.R2 = ctx.R3 + ctx.R1;
            ctx.R0 = 135119888U;
            Memory.Write32(ctx.R2, (uint)ctx.R0);
            ctx.R6 = ctx.R4;
            ctx.R6 += 128;
            ctx.R1 = ctx.R6 + ctx.R1;
            ctx.R0 = 8U;
            Memory.Write32(ctx.R1, (uint)ctx.R0);
            ctx.R7 += 1;
            ctx.R1 = ctx.R7 << 3;
            ctx.R2 = ctx.R3 + ctx.R1;
            ctx.R0 = 135119896U;
            Memory.Write32(ctx.R2, (uint)ctx.R0);
            ctx.R1 = ctx.R6 + ctx.R1;
            ctx.R0 = 9U;
            Memory.Write32(ctx.R1, (uint)ctx.R0);
            ctx.R7 += 1;
            ctx.R1 = ctx.R7 << 3;
            ctx.R2 = ctx.R3 + ctx.R1;
            ctx.R0 = 135119904U;
            Memory.Write32(ctx.R2, (uint)ctx.R0);
            ctx.R1 = ctx.R6 + ctx.R1;
            ctx.R0 = 10U;
            Memory.Write32(ctx.R1, (uint)ctx.R0);
            ctx.R7 += 1;
            ctx.R1 = ctx.R7 << 3;
            ctx.R2 = ctx.R3 + ctx.R1;
            // Entry 4's word is read from memory at 135088496 rather than being a constant.
            ctx.R0 = 135088496U;
            unsafe {
                ctx.R0 = Loads.Word(ctx.R0, 0x18711871U);
            }
            Memory.Write32(ctx.R2, (uint)ctx.R0);
            ctx.R1 = ctx.R6 + ctx.R1;
            ctx.R0 = 11U;
            Memory.Write32(ctx.R1, (uint)ctx.R0);
            ctx.R7 += 1;
            ctx.R1 = ctx.R7 << 3;
            // Entry 5 closes the table with word 0 and number 1; R3 is advanced in place because
            // its base is no longer used after this.
            ctx.R3 += ctx.R1;
            ctx.R0 = 0U;
            Memory.Write32(ctx.R3, (uint)ctx.R0);
            ctx.R1 = ctx.R6 + ctx.R1;
            ctx.R0 = 1U;
            Memory.Write32(ctx.R1, (uint)ctx.R0);
            ctx.R3 = 0U;
            uint _lhs_0 = ctx.R3;
            uint _rhs_0 = ctx.R7;
            uint _res_0 = _lhs_0 - _rhs_0;
            // N == V after 0 - R7 is the signed test 0 >= R7; with R7 = 5 the result is -5, N is
            // set and V clear, so the search runs.
            ctx.N = (int)_res_0 < 0;
            ctx.V = ((((int)_lhs_0 ^ (int)_rhs_0)) & ((int)_lhs_0 ^ (int)_res_0)) < 0;
            bool found = false;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R4 walks the halfwords at 188 + 2i, R2 walks the numbers at 128 + 8i, R3 is i,
                // and R5 keeps the structure for reading offset 120.
                ctx.R5 = ctx.R4;
                ctx.R4 += 188;
                ctx.R2 = ctx.R6;
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    unsafe {
                        ctx.R0 = Loads.Halfword(ctx.R4, 0xd103d103U);
                    }
                    ctx.Z = (ctx.R0 == 0);
                    // Only an entry whose halfword is zero is compared; a nonzero halfword goes
                    // straight to the next index.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        unsafe {
                            ctx.R1 = Loads.Word(ctx.R2, 0x42814281U);
                        }
                        unsafe {
                            ctx.R0 = Loads.Word(ctx.R5 + 120, 0xd032d032U);
                        }
                        uint _lhs_1 = ctx.R1;
                        uint _rhs_1 = ctx.R0;
                        uint _res_1 = _lhs_1 - _rhs_1;
                        ctx.N = (int)_res_1 < 0;
                        ctx.Z = _res_1 == 0U;
                        ctx.C = _lhs_1 >= _rhs_1;
                        ctx.V = ((((int)_lhs_1 ^ (int)_rhs_1)) & (((int)_lhs_1 ^ (int)_res_1))) < 0;
                        // A zero-halfword entry whose number equals the word at offset 120 sets
                        // found, which leaves offset 120 unchanged.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            found = true;
                            break;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // Indices run from 0 to R7 - 1; with R7 = 5 the loop stops after entry 4, so
                    // the closing entry 5 is never examined.
                    ctx.R4 += 2;
                    ctx.R2 += 8;
                    ctx.R3 += 1;
                    uint _lhs_2 = ctx.R3;
                    uint _rhs_2 = ctx.R7;
                    uint _res_2 = _lhs_2 - _rhs_2;
                    ctx.N = (int)_res_2 < 0;
                    ctx.V = ((((int)_lhs_2 ^ (int)_rhs_2)) & (((int)_lhs_2 ^ (int)_res_2))) < 0;
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Without a match, offset 120 is replaced by the number of the first entry whose
            // halfword is zero; if there is none it stays as it was.
            if (!found) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R3 = 0U;
                uint _lhs_3 = ctx.R3;
                uint _rhs_3 = ctx.R7;
                uint _res_3 = _lhs_3 - _rhs_3;
                ctx.N = (int)_res_3 < 0;
                ctx.Z = _res_3 == 0U;
                ctx.C = _lhs_3 >= _rhs_3;
                ctx.V = ((((int)_lhs_3 ^ (int)_rhs_3)) & (((int)_lhs_3 ^ (int)_res_3))) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                    ctx.R0 = ctx.R12;
                    unsafe {
                        ctx.R1 = Loads.Word(ctx.R0, 0x30bc30bcU);
                    }
                    ctx.R0 = ctx.R1;
                    ctx.R0 += 188;
                    unsafe {
                        ctx.R0 = Loads.Halfword(ctx.R0, 0xd111d111U);
                    }
                    ctx.Z = (ctx.R0 == 0);
                    // A nonzero halfword at entry 0 starts a scan of later entries; a zero one
                    // takes the else branch and copies entry 0's number.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        bool matched = false;
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            // R3 is incremented before the bound check, so indices 1 to R7 - 1 are
                            // tried, and the loop leaves without writing when none has a zero
                            // halfword.
                            ctx.R3 += 1;
                            uint _lhs_4 = ctx.R3;
                            uint _rhs_4 = ctx.R7;
                            uint _res_4 = _lhs_4 - _rhs_4;
                            ctx.N = (int)_res_4 < 0;
                            ctx.Z = _res_4 == 0U;
                            ctx.C = _lhs_4 >= _rhs_4;
                            ctx.V = ((((int)_lhs_4 ^ (int)_rhs_4)) & (((int)_lhs_4 ^ (int)_res_4))) < 0;
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                            ctx.R0 = ctx.R12;
                            unsafe {
                                // The structure address is reread through R12 on every pass and
                                // stays in R2 for the write after a match.
                                ctx.R2 = Loads.Word(ctx.R0, 0x1c111c11U);
                            }
                            ctx.R0 = ctx.R3 << 1;
                            ctx.R1 = ctx.R2;
                            ctx.R1 += 188;
                            ctx.R1 += ctx.R0;
                            unsafe {
                                ctx.R0 = Loads.Halfword(ctx.R1, 0xd1f3d1f3U);
                            }
                            ctx.Z = (ctx.R0 == 0);
                            if (ctx.Z) {
                                matched = true;
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        if (matched) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 0, 1, 1);
                            // The chosen number is read from 128 + 8·R3 and stored at offset 120;
                            // for R3 = 2 it comes from offset 144.
                            ctx.R0 = ctx.R3 << 3;
                            ctx.R1 = ctx.R2;
                            ctx.R1 += 128;
                            uint _lhs_5 = ctx.R1;
                            uint _rhs_5 = ctx.R0;
                            ctx.R1 += ctx.R0;
                            ctx.N = (int)ctx.R1 < 0;
                            ctx.Z = ctx.R1 == 0;
                            ctx.C = ctx.R1 < _lhs_5;
                            ctx.V = ((((int)_lhs_5 ^ (int)(ctx.R1))) & ((int)_rhs_5 ^ (int)(ctx.R1))) < 0;
                            unsafe {
                                ctx.R0 = Loads.Word(ctx.R1, 0xbcf0bcf0U);
                            }
                            Memory.Write32(ctx.R2 + 120, (uint)ctx.R0);
                        }
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                        // R1 still holds the structure, so entry 0's number at offset 128 is what
                        // gets copied to offset 120.
                        ctx.R0 = ctx.R1;
                        uint base_1 = ctx.R0;
                        uint nreg_0 = 128U;
                        ctx.R0 += 128U;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        ctx.C = ctx.R0 < base_1;
                        ctx.V = (((int)base_1 ^ (int)(ctx.R0)) & ((int)nreg_0 ^ (int)(ctx.R0))) < 0;
                        unsafe {
                            ctx.R0 = Loads.Word(ctx.R0, 0xe01ee01eU);
                        }
                        Memory.Write32(ctx.R1 + 120, (uint)ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint sp_0 = ctx.R13;
            uint addr = sp_0;
            // The four lowest saved words go back to R4 to R7, then the saved R14 is popped into
            // R0 as the return target.
            ctx.R4 = Memory.Read32(addr, 0x47004700U);
            ctx.R5 = Memory.Read32(addr + 4, 0x47004700U);
            ctx.R6 = Memory.Read32(addr + 8, 0x47004700U);
            ctx.R7 = Memory.Read32(addr + 12, 0x47004700U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
            ctx.R13 = sp_0 + 16;
            uint sp_1 = ctx.R13;
            uint addr_0 = sp_1;
            unsafe {
                ctx.R0 = Memory.Read32(addr_0, 0x0);
            }
            ctx.R13 = sp_1 + 4;
            uint _dest = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_dest, (_dest & 1) == 1);
            // Bit 0 is masked on both sides, so the same address with or without the Thumb bit
            // counts as the caller's own return point and needs no jump.
            if ((_dest & ~1U) != lr) {
                // The unsigned subtraction tests both bounds at once: a target below 134350670
                // wraps to a huge value and fails, so only targets from 134350670 to 134351021,
                // which hold this method's resume points, throw.
                if ((_dest & ~1U) - 134350670U < 352U) {
                    throw Recomp.JumpError("CreateGulpinLinkMenu", 134351020U, _dest);
                }
                // Any other target is dispatched through IndirectJump with the full address, bit 0
                // included.
                Recomp.IndirectJump(ctx, _dest);
            }
        }

        /// <summary>
        /// Builds a three-entry table in the same layout: a word loaded from 135088416 with number
        /// 16, a word loaded from 135088424 with number 17, and a closing entry of 0 and 1. Only R4
        /// and R14 are pushed, as eight bytes.
        /// </summary>
        public static unsafe void sub_80208B0(RecompContext ctx) {
            uint lr = ctx.R14 & ~1U; // Original link register
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            uint saved_sp = sp - 8;
            Memory.Write32(saved_sp + 0, (uint)ctx.R4);
            Memory.Write32(saved_sp + 4, (uint)ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(saved_sp, 2);
            ctx.R13 = sp - 8;
            ctx.R4 = 33796732U;
            unsafe {
                // Same setup as CreateGulpinLinkMenu: structure + 188, 0 and 16 are passed to
                // MemoryFill16, with R4 holding the pointer word's address across the call.
                ctx.R0 = Loads.Word(ctx.R4, 0x21002100U);
            }
            uint _lhs = ctx.R0;
            uint _rhs = 188U;
            ctx.R0 += 188U;
            ctx.C = ctx.R0 < _lhs;
            ctx.V = ((((int)_lhs ^ (int)(ctx.R0))) & ((_rhs ^ (int)(ctx.R0)))) < 0;
            ctx.R1 = 0U;
            ctx.N = 16U < 0;
            ctx.Z = 16U == 0;
            ctx.R2 = 16U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134351041U;
            Funcs.MemoryFill16(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134351040U)) { return; }
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(7, 6, 7, 6, 3);
            unsafe {
                // R4 is overwritten with the structure itself; the caller's R4 is restored from
                // the stack at the end.
                ctx.R4 = Loads.Word(ctx.R4, 0x480c480cU);
            }
            // R3 = 0 and R2 = 1 are preloaded as the closing entry's word and number, stored at
            // offsets 140 and 144.
            ctx.R3 = 0U;
            ctx.R0 = 135088416U;
            unsafe {
                ctx.R0 = Loads.Word(ctx.R0, 0x1c211c21U);
            }
            Memory.Write32(ctx.R4 + 124, (uint)ctx.R0);
            ctx.R1 = ctx.R4;
            ctx.R1 += 128;
            ctx.R0 = 16U;
            Memory.Write32(ctx.R1, (uint)ctx.R0);
            ctx.R2 = 1U;
            ctx.R1 += 4;
            ctx.R0 = 135088424U;
            unsafe {
                ctx.R0 = Loads.Word(ctx.R0, 0x31043104U);
            }
            Memory.Write32(ctx.R1, (uint)ctx.R0);
            ctx.R1 += 4;
            ctx.R0 = 17U;
            Memory.Write32(ctx.R1, (uint)ctx.R0);
            ctx.R0 = ctx.R4;
            ctx.R0 += 140;
            Memory.Write32(ctx.R0, (uint)ctx.R3);
            // The flags from adding 4 follow the guest's ARM add, just as for the other
            // flag-setting adds.
            uint base_0 = ctx.R0;
            uint nreg = 4U;
            ctx.R0 += 4U;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = ctx.R0 < base_0;
            ctx.V = (((int)base_0 ^ (int)(ctx.R0)) & ((int)nreg ^ (int)(ctx.R0))) < 0;
            Memory.Write32(ctx.R0, (uint)ctx.R2);
            uint sp_0 = ctx.R13;
            uint addr = sp_0;
            // One saved register is popped before the return address, matching the two-word push.
            ctx.R4 = Memory.Read32(addr, 0x47004700U);
            ctx.R13 = sp_0 + 4;
            uint sp_1 = ctx.R13;
            uint addr_0 = sp_1;
            unsafe {
                ctx.R0 = Memory.Read32(addr_0, 0x0);
            }
            ctx.R13 = sp_1 + 4;
            uint _dest = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_dest, (_dest & 1) == 1);
            if ((_dest & ~1U) != lr) {
                // Targets from 134351026 to 134351103, which hold this method's resume point,
                // throw; anything else besides the caller's address goes through IndirectJump.
                if ((_dest & ~1U) - 134351026U < 78U) {
                    throw Recomp.JumpError("sub_80208B0", 134351088U, _dest);
                }
                Recomp.IndirectJump(ctx, _dest);
            }
        }

        /// <summary>
        /// Same as sub_80208B0 except the closing entry's number is 0 - 1 = 0xFFFFFFFF instead of
        /// 1, with the structure in R3 and the zero word in R2.
        /// </summary>
        public static unsafe void sub_8020900(RecompContext ctx) {
            uint lr = ctx.R14 & ~1U; // Original link register
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            uint saved_sp = sp - 8;
            Memory.Write32(saved_sp + 0, (uint)ctx.R4);
            Memory.Write32(saved_sp + 4, (uint)ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(saved_sp, 2);
            ctx.R13 = sp - 8;
            ctx.R4 = 33796732U;
            unsafe {
                ctx.R0 = Loads.Word(ctx.R4, 0x21002100U);
            }
            uint _lhs = ctx.R0;
            uint _rhs = 188U;
            ctx.R0 += 188U;
            ctx.C = ctx.R0 < _lhs;
            ctx.V = ((((int)_lhs ^ (int)(ctx.R0))) & ((_rhs ^ (int)(ctx.R0)))) < 0;
            ctx.R1 = 0U;
            ctx.N = 16U < 0;
            ctx.Z = 16U == 0;
            ctx.R2 = 16U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134351121U;
            Funcs.MemoryFill16(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134351120U)) { return; }
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(8, 6, 7, 6, 3);
            unsafe {
                ctx.R3 = Loads.Word(ctx.R4, 0x480c480cU);
            }
            ctx.R2 = 0U;
            ctx.R0 = 135088416U;
            unsafe {
                ctx.R0 = Loads.Word(ctx.R0, 0x1c191c19U);
            }
            Memory.Write32(ctx.R3 + 124, (uint)ctx.R0);
            ctx.R1 = ctx.R3;
            ctx.R1 += 128;
            ctx.R0 = 16U;
            Memory.Write32(ctx.R1, (uint)ctx.R0);
            ctx.R1 += 4;
            ctx.R0 = 135088424U;
            unsafe {
                ctx.R0 = Loads.Word(ctx.R0, 0x31043104U);
            }
            Memory.Write32(ctx.R1, (uint)ctx.R0);
            ctx.R1 += 4;
            ctx.R0 = 17U;
            Memory.Write32(ctx.R1, (uint)ctx.R0);
            ctx.R0 = ctx.R3;
            ctx.R0 += 140;
            Memory.Write32(ctx.R0, (uint)ctx.R2);
            // R1 was left at offset 136, so adding 8 points it at offset 144, the closing entry's
            // number.
            ctx.R1 += 8;
            ctx.R0 = 1U;
            uint _lhs_0 = 0U;
            uint _rhs_0 = ctx.R0;
            // The negation is an ARM subtract from 0: the result is 0xFFFFFFFF, N set, Z clear, C
            // clear because 0 < 1, and V clear.
            ctx.R0 = 0U - ctx.R0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0U;
            ctx.C = _lhs_0 >= _rhs_0;
            ctx.V = ((((int)_lhs_0 ^ (int)_rhs_0)) & (((int)_lhs_0 ^ (int)(ctx.R0)))) < 0;
            Memory.Write32(ctx.R1, (uint)ctx.R0);
            uint sp_0 = ctx.R13;
            uint addr = sp_0;
            ctx.R4 = Memory.Read32(addr, 0x47004700U);
            ctx.R13 = sp_0 + 4;
            uint sp_1 = ctx.R13;
            uint addr_0 = sp_1;
            unsafe {
                ctx.R0 = Memory.Read32(addr_0, 0xb27cb27cU);
            }
            ctx.R13 = sp_1 + 4;
            uint _dest = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_dest, (_dest & 1) == 1);
            if ((_dest & ~1U) != lr) {
                // Targets from 134351106 to 134351183, which hold this method's resume point,
                // throw JumpError; other targets go through IndirectJump.
                if ((_dest & ~1U) - 134351106U < 78U) {
                    throw Recomp.JumpError("sub_8020900", 134351170U, _dest);
                }
                Recomp.IndirectJump(ctx, _dest);
            }
        }
    }
}

}
