/*
 * For each of 20 slots in a word-pointer table 0x135CC bytes past the pointer stored at 0x203B418,
 * takes an entry that EntityIsValid accepts and scans the same 20 slots for another valid entry. A
 * match is one whose halfword at +0x26 equals the halfword at +0x7C of the first entry's record,
 * which is reached through the first entry's word at +0x70. Each match's pointer is stored into
 * that record at +0x80. The outer index is kept in R8 while the inner scan reuses R4, and R9 holds
 * the fixed address throughout. R4 to R9 are saved on the guest stack at entry and restored before
 * the final return.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

// Location: 0x0806AB2C
public static partial class Funcs {
    public static partial class Original {
        
        public static void sub_806AB2C(RecompContext ctx) {
            // Return address with bit 0 cleared, compared with the popped target at the end.
            uint _return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 3, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            
            // Pushes R4-R7 and the link register, then R8 and R9, copied through R6 and R7, into
            // an 8-byte block below them.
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
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            ctx.R13 -= 8;
            {
                uint addr = ctx.R13 + 0;
                Write32(addr, ctx.R6);
            }
            {
                uint addr = ctx.R13 + 4;
                Write32(addr, ctx.R7);
            }
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            // R4 is the outer slot index from 0; R9 keeps the address 0x203B418 for the whole
            // function.
            ctx.R4 = 0x0u;
            ctx.R0 = 0x203B418u;
            ctx.R9 = ctx.R0;
            while (true)
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 3, 0, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R1 = ctx.R9;
                // Outer entry R7 = word at pointer + 0x135CC + index * 4. For index 5 that is
                // pointer + 0x135E0.
                ctx.R0 = Word(ctx.R1, 0x4A194A19u);
                ctx.R1 = ctx.R4 << 2;
                ctx.R2 = 0x135CCu;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R7 = Word(ctx.R0, 0xF7DAF7DAu);
                {
                    var dest = ctx.R7;
                    var source = 0x0u;
                    var result = (uint)(dest + source);
                    ctx.N = ((int)result < 0);
                    ctx.Z = (result == 0);
                    ctx.C = (result < dest);
                    ctx.V = ((int)((dest ^ result) & (source ^ result)) < 0);
                    ctx.R0 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = ((uint)(0x806AB4E+1));
                // If the callee leaves unwinding active and TryResumeAt rejects the address after
                // the call, the function returns at once without restoring its frame.
                Funcs.EntityIsValid(ctx); if (IsUnwinding && !TryResumeAt(0x806AB4E)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                // The index is advanced and parked in R8 before the branch, because the inner scan
                // overwrites R4; the bottom of the outer loop restores it from R8.
                ctx.R4 = ctx.R4 + 0x1u;
                ctx.R8 = ctx.R4;
                ctx.Z = (ctx.R0 == 0);
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                    // R5 is the outer entry's word at +0x70: the record whose +0x7C halfword is
                    // matched and whose +0x80 word receives results. R6 is the inner index from 0.
                    ctx.R5 = Word(ctx.R7 + 0x70u, 0x46494649u);
                    ctx.R6 = 0x0u;
                    // Inner scan over all 20 slots, 0 through 0x13, re-reading the table base on
                    // each pass.
                    while (true)
                    {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 3, 0, 3);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R1 = ctx.R9;
                        ctx.R0 = Word(ctx.R1, 0x4A114A11u);
                        ctx.R1 = ctx.R6 << 2;
                        ctx.R2 = 0x135CCu;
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
                        ctx.R14 = ((uint)(0x806AB70+1));
                        Funcs.EntityIsValid(ctx); if (IsUnwinding && !TryResumeAt(0x806AB70)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = (ctx.R0 == 0);
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // Skips the slot holding the outer entry itself, so an entry never
                            // matches itself.
                            ctx.Z = (ctx.R7 - ctx.R4 == 0);
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                                ctx.R0 = ctx.R5;
                                ctx.R0 = ctx.R0 + 0x7Cu;
                                ctx.R0 = Halfword(ctx.R0, 0x42884288u);
                                ctx.R1 = Halfword(ctx.R4 + 0x26u, 0xD102D102u);
                                // On equal halfwords the inner entry's pointer is written to R5 +
                                // 0x80. A later matching slot overwrites an earlier one, so the
                                // highest-index match is what remains.
                                ctx.Z = (ctx.R0 - ctx.R1 == 0);
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                                    ctx.R0 = ctx.R5;
                                    ctx.R0 = ctx.R0 + 0x80u;
                                    Write32(ctx.R0, ctx.R4);
                                }
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Leaves once the index passes 0x13, giving 20 passes.
                        ctx.R6 = ctx.R6 + 1u;
                        {
                            var sub = ctx.R6 - 0x13u;
                            ctx.N = ((int)sub < 0);
                            ctx.Z = (sub == 0);
                            ctx.V = ((int)((ctx.R6 ^ 0x13u) & (ctx.R6 ^ sub)) < 0);
                            if (!ctx.Z && ctx.N == ctx.V) break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Restores the already incremented outer index from R8 and loops while it is 0x13
                // or less.
                ctx.R4 = ctx.R8;
                {
                    var left = ctx.R4;
                    var right = 0x13u;
                    var result = left - right;
                    ctx.N = ((int)result < 0);
                    ctx.Z = (result == 0);
                    ctx.C = (left >= right);
                    ctx.V = ((int)((left ^ right) & (left ^ result)) < 0);
                    if (!ctx.Z && ctx.N == ctx.V) break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Pops R8 and R9 through R3 and R4, then restores R4-R7 over them.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            {
                uint addr = ctx.R13 + 0;
                ctx.R3 = Read32(addr, 0x46A146A1u);
            }
            {
                uint addr = ctx.R13 + 4;
                ctx.R4 = Read32(addr, 0x46A146A1u);
            }
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 += 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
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
                ctx.R0 = Read32(addr, 0xB418B418u);
            }
            ctx.R13 += 4;
            var jump = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump, (jump & 1) != 0);
            // Ordinary return when the popped target equals the caller's address. A target inside
            // this function's body (0x806AB2E to 0x806ABAB) raises JumpError, and any other target
            // goes to IndirectJump.
            if ((jump & ~1u) != _return_address)
            {
                if ((jump & ~1u) - 0x806AB2Eu < 0x7Eu) throw JumpError("sub_806AB2C", 0x806ABA2u, jump);
                IndirectJump(ctx, jump);
            }
        }
    }
}
