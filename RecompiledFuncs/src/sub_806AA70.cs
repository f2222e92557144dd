/*
 * Walks four slots of a word-pointer table that sits 0x1357C bytes past the pointer stored at
 * 0x203B418. For each slot whose pointer EntityIsValid accepts, it decides whether to call
 * sub_8042B0C or sub_8042B20 on the entry and then zero the entry's byte at offset 0x20. The
 * decision reads a record reached through the entry's word at +0x70. A nonzero byte at +7 forces a
 * call, and sub_8042B20 is picked when byte 0x11 of the 0x203B418 structure equals 1. Otherwise an
 * index byte at +0xA selects a 100-byte record, and sub_806A564 and sub_806A58C are asked about
 * that record's halfword at +10. All guest state lives in ctx: R4 to R8 are saved on the guest
 * stack at entry and restored at exit, and cycles are charged to Scheduler throughout, with due
 * events handled at entry and on each loop pass.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

// Location: 0x0806AA70
public static partial class Funcs {
    public static partial class Original {
        
        public static void sub_806AA70(RecompContext ctx) {
            // The caller's return address with bit 0 cleared. The epilogue compares the popped
            // target against it to tell an ordinary return from any other jump.
            uint _return_address = ctx.R14 & ~1u;
            // Charges the entry instructions' cycles before anything runs, then lets the scheduler
            // service any event that is already due.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 3, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            
            // Pushes R4-R7 and the link register as a 20-byte frame, lowest register at the lowest
            // address, in the order the epilogue pops them.
            ctx.R13 -= 20;
            {
                uint addr = ctx.R13 + 0;
                Write32(addr, ctx.R4);
            }
            {
                uint addr = ctx.R13 + 4;
                Write32(addr, ctx.R5);
            }
            {
                uint addr = ctx.R13 + 8;
                Write32(addr, ctx.R6);
            }
            {
                uint addr = ctx.R13 + 12;
                Write32(addr, ctx.R7);
            }
            {
                uint addr = ctx.R13 + 16;
                Write32(addr, ctx.R14);
            }
            // Subtracts the saving CPUTiming.SequentialSaving reports for the five consecutive
            // stack writes just made.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            // R8 is not among the registers pushed above, so it is copied through R7 and pushed in
            // its own 4-byte slot. The loop then reuses R8 to hold the fixed address 0x203B418.
            ctx.R7 = ctx.R8;
            ctx.R13 -= 4;
            {
                uint addr = ctx.R13 + 0;
                Write32(addr, ctx.R7);
            }
            // R7 is the slot index, starting at 0.
            ctx.R7 = 0x0u;
            ctx.R0 = 0x203B418u;
            ctx.R8 = ctx.R0;
            // Runs for R7 = 0, 1, 2 and 3; the exit test at the bottom leaves once the incremented
            // index exceeds 3.
            while (true)
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 3, 0, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R1 = ctx.R8;
                // Loads the pointer stored at 0x203B418 and indexes a word table 0x1357C bytes
                // past it, four bytes per slot. For R7 = 2 the slot address is pointer + 0x1357C +
                // 8 = pointer + 0x13584.
                ctx.R0 = Word(ctx.R1, 0x4A0D4A0Du);
                ctx.R1 = ctx.R7 << 2;
                ctx.R2 = 0x1357Cu;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R4 = Word(ctx.R0, 0xF7DAF7DAu);
                {
                    var dest = ctx.R4;
                    var source = 0x0u;
                    var result = (uint)(dest + source);
                    ctx.N = ((int)result < 0);
                    ctx.Z = (result == 0);
                    ctx.C = (result < dest);
                    ctx.V = ((int)((dest ^ result) & (source ^ result)) < 0);
                    ctx.R0 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the address after the call with bit 0 set so the callee returns in
                // Thumb state. If the callee leaves unwinding active and TryResumeAt rejects that
                // address, this function returns at once without running its epilogue.
                ctx.R14 = ((uint)(0x806AA90+1));
                Funcs.EntityIsValid(ctx); if (IsUnwinding && !TryResumeAt(0x806AA90)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result counts: the shift by 24 drops the other bits, so
                // a zero low byte skips the entry.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = (ctx.R0 == 0);
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Set on each path that must zero the entry's byte at +0x20 after sub_8042B0C
                    // or sub_8042B20 has run on it.
                    bool clearEntry = false;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 1, 2, 1);
                    // Follows the entry's pointer at +0x70 to a record. Its byte at +0xA is kept
                    // in R2 as an index for the later path, and its byte at +7 picks the branch.
                    ctx.R0 = Word(ctx.R4 + 0x70u, 0x79C079C0u);
                    ctx.R2 = Read8(ctx.R0 + 0xAu, 0x28002800u);
                    ctx.R0 = Read8(ctx.R0 + 0x7u, 0xD011D011u);
                    ctx.Z = (ctx.R0 == 0);
                    // A zero byte at +7 leads to the index-based checks below; a nonzero one calls
                    // a handler for the entry unconditionally and then clears it.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                        ctx.R1 = ctx.R8;
                        ctx.R0 = Word(ctx.R1, 0x28012801u);
                        ctx.R0 = Read8(ctx.R0 + 0x11u, 0xD108D108u);
                        // Compares byte 0x11 of the structure at 0x203B418 with 1. Equal selects
                        // sub_8042B20 and any other value selects sub_8042B0C, each given the
                        // entry pointer in R0.
                        ctx.Z = (ctx.R0 - 0x1u == 0);
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            {
                                var dest = ctx.R4;
                                var source = 0x0u;
                                var result = (uint)(dest + source);
                                ctx.N = ((int)result < 0);
                                ctx.Z = (result == 0);
                                ctx.C = (result < dest);
                                ctx.V = ((int)((dest ^ result) & (source ^ result)) < 0);
                                ctx.R0 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = ((uint)(0x806AAC2+1));
                            Funcs.sub_8042B0C(ctx); if (IsUnwinding && !TryResumeAt(0x806AAC2)) return;
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            {
                                var dest = ctx.R4;
                                var source = 0x0u;
                                var result = (uint)(dest + source);
                                ctx.N = ((int)result < 0);
                                ctx.Z = (result == 0);
                                ctx.C = (result < dest);
                                ctx.V = ((int)((dest ^ result) & (source ^ result)) < 0);
                                ctx.R0 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = ((uint)(0x806AAB0+1));
                            Funcs.sub_8042B20(ctx); if (IsUnwinding && !TryResumeAt(0x806AAB0)) return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Both handler paths end in clearing the entry, so the index-based checks
                        // are skipped.
                        clearEntry = true;
                    }
                    if (!clearEntry)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            // Signed compare of the +0xA index with 0. When N differs from V the
                            // value is less than zero, and the entry is left untouched.
                            var left = ctx.R2;
                            var right = 0x0u;
                            var result = left - right;
                            ctx.N = ((int)result < 0);
                            ctx.V = ((int)((left ^ right) & (left ^ result)) < 0);
                        }
                        if (ctx.N != ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 2, 4, 2, 4);
                            // R6 records whether sub_806A58C answered nonzero; it starts at 0 for
                            // each entry.
                            ctx.R6 = 0x0u;
                            // Builds the record address R5 = pointer stored at 0x203B45C + index *
                            // 100 + 0x8DF8. For index 3 that is pointer + 300 + 0x8DF8 = pointer +
                            // 0x8F24.
                            ctx.R1 = 0x203B45Cu;
                            ctx.R0 = 0x64u;
                            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                            ctx.R0 = ctx.R2 * ctx.R0;
                            ctx.R2 = 0x8DF8u;
                            ctx.R0 = ctx.R0 + ctx.R2;
                            ctx.R1 = Word(ctx.R1, 0x46414641u);
                            ctx.R5 = ctx.R1 + ctx.R0;
                            ctx.R1 = ctx.R8;
                            ctx.R0 = Word(ctx.R1, 0x28002800u);
                            // Rereads byte 0x11 of the 0x203B418 structure. Any nonzero value goes
                            // straight to the release through sub_8042B0C, skipping both queries.
                            ctx.R0 = Read8(ctx.R0 + 0x11u, 0xD110D110u);
                            {
                                var left = ctx.R0;
                                var right = 0x0u;
                                var result = left - right;
                                ctx.Z = (result == 0);
                                ctx.C = (left >= right);
                                ctx.V = ((int)((left ^ right) & (left ^ result)) < 0);
                            }
                            // Starts true and is cleared only when both queries below answer zero.
                            bool release = true;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                                {
                                    var value = 0xAu;
                                    ctx.N = ((int)value < 0);
                                    ctx.Z = (value == 0);
                                    ctx.R2 = value;
                                }
                                // Passes the sign-extended halfword at offset 10 of the indexed
                                // record to sub_806A564. A nonzero low byte in its result releases
                                // the entry without asking sub_806A58C.
                                ctx.R0 = SignedHalfword(ctx.R5 + ctx.R2, 0xFD3DFD3Du);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = ((uint)(0x806AAEA+1));
                                Funcs.sub_806A564(ctx); if (IsUnwinding && !TryResumeAt(0x806AAEA)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                {
                                    var left = ctx.R0;
                                    var right = 0x0u;
                                    var result = left - right;
                                    ctx.Z = (result == 0);
                                    ctx.C = (left >= right);
                                    ctx.V = ((int)((left ^ right) & (left ^ result)) < 0);
                                }
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                                    {
                                        var value = 0xAu;
                                        ctx.N = ((int)value < 0);
                                        ctx.Z = (value == 0);
                                        ctx.R1 = value;
                                    }
                                    // The halfword is reloaded because R0 now holds the previous
                                    // call's result; sub_806A58C receives the same value.
                                    ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 0xFD4AFD4Au);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = ((uint)(0x806AAF8+1));
                                    Funcs.sub_806A58C(ctx); if (IsUnwinding && !TryResumeAt(0x806AAF8)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 24;
                                    ctx.Z = (ctx.R0 == 0);
                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        ctx.R6 = 0x1u;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    // With R6 still 0, both queries answered zero, so the entry
                                    // keeps its state and is not cleared.
                                    ctx.Z = (ctx.R6 == 0);
                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        release = false;
                                    }
                                }
                            }
                            // Reached when the flag byte is nonzero or either query answered
                            // nonzero. sub_8042B0C gets the entry pointer, then the entry is
                            // cleared.
                            if (release)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                {
                                    var dest = ctx.R4;
                                    var source = 0x0u;
                                    var result = (uint)(dest + source);
                                    ctx.N = ((int)result < 0);
                                    ctx.Z = (result == 0);
                                    ctx.C = (result < dest);
                                    ctx.V = ((int)((dest ^ result) & (source ^ result)) < 0);
                                    ctx.R0 = result;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = ((uint)(0x806AB0A+1));
                                Funcs.sub_8042B0C(ctx); if (IsUnwinding && !TryResumeAt(0x806AB0A)) return;
                                clearEntry = true;
                            }
                        }
                    }
                    if (clearEntry)
                    {
                        // Writes a zero byte at offset 0x20 of the current entry, held in R4.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                        ctx.R1 = ctx.R4;
                        ctx.R1 = ctx.R1 + 0x20u;
                        ctx.R0 = 0x0u;
                        Write8(ctx.R1, (byte)ctx.R0);
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Advances the slot index and exits once it becomes 4, that is, when R7 - 3 is
                // positive as a signed value (Z clear and N equal to V).
                ctx.R7 = ctx.R7 + 1u;
                {
                    var sub = ctx.R7 - 0x3u;
                    ctx.N = ((int)sub < 0);
                    ctx.Z = (sub == 0);
                    ctx.C = (ctx.R7 >= 0x3u);
                    ctx.V = ((int)((ctx.R7 ^ 0x3u) & (ctx.R7 ^ sub)) < 0);
                    if (!ctx.Z && ctx.N == ctx.V) break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Pops the saved R8 through R3, then R4-R7, undoing the prologue's pushes in reverse.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            {
                uint addr = ctx.R13 + 0;
                ctx.R3 = Read32(addr, 0xBCF0BCF0u);
            }
            ctx.R13 += 4;
            ctx.R8 = ctx.R3;
            {
                uint addr = ctx.R13 + 0;
                ctx.R4 = Read32(addr, 0x47004700u);
            }
            {
                uint addr = ctx.R13 + 4;
                ctx.R5 = Read32(addr, 0x47004700u);
            }
            {
                uint addr = ctx.R13 + 8;
                ctx.R6 = Read32(addr, 0x47004700u);
            }
            {
                uint addr = ctx.R13 + 12;
                ctx.R7 = Read32(addr, 0x47004700u);
            }
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 += 16;
            {
                uint addr = ctx.R13 + 0;
                // Pops the saved link register as the jump target.
                ctx.R0 = Read32(addr, 0x0u);
            }
            ctx.R13 += 4;
            var jump = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump, (jump & 1) != 0);
            // A target equal to the caller's return address is an ordinary return. A target inside
            // this function's own body (0x806AA72 up to 0x806AB2B) raises JumpError, and any other
            // target goes through IndirectJump.
            if ((jump & ~1u) != _return_address)
            {
                if ((jump & ~1u) - 0x806AA72u < 0xBAu) throw JumpError("sub_806AA70", 0x806AB20u, jump);
                IndirectJump(ctx, jump);
            }
        }
    }
}
