/*
 * Fills, relative to a base pointer read from a fixed word, 32 halfword counters and 32 lists of
 * up to 32 index pairs, grouped by a byte read from tiles. First all 32 counters are zeroed. Then
 * R5 runs from 0 to 55 and R4 from 0 to 31, and GetTile is called for each pair. When the returned
 * halfword has the bit of value 8 set and the byte at offset 9 is at most 31, (R5, R4) is appended
 * to that byte's list. Cycles are charged to Scheduler throughout, and pending events are handled
 * whenever Cycles reaches NextEvent.
 */
using AGBModern;
using LibRecomp;
using System;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_804EB30(RecompContext ctx) {
            // The caller's return address with bit 0 cleared, kept so the exit can tell a plain
            // return from a jump elsewhere.
            uint var_r14 = ctx.R14 & ~1U;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            // Pushes R4–R7 and R14 as a 20-byte block below the old stack pointer, lowest register
            // at the lowest address; the pops at the end read them back in the same order.
            Memory.Write32(sp - 20, ctx.R4);
            Memory.Write32(sp - 20 + 4, ctx.R5);
            Memory.Write32(sp - 20 + 8, ctx.R6);
            Memory.Write32(sp - 20 + 12, ctx.R7);
            Memory.Write32(sp - 20 + 16, ctx.R14);
            // Refunds cycles because the five stores are sequential.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 20, 5);
            ctx.R13 = sp - 20;
            ctx.R0 = unchecked((uint)(33797144));
            // R6 stays the base pointer for every table access below and is not changed until the
            // pops at the end.
            ctx.R6 = Loads.Word(ctx.R0, unchecked((uint)(555688223)));
            ctx.R2 = unchecked((uint)(0));
            ctx.R1 = unchecked((uint)(31));
            ctx.R3 = unchecked((uint)(67714));
            // R0 starts at the last of 32 halfword counters and moves down 2 bytes each pass.
            ctx.R0 = ctx.R6 + ctx.R3;
            do {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                Memory.Write16(ctx.R0, (ushort)(ctx.R2));
                ctx.R0 = ctx.R0 - 2;
                // R1 counts down from 31, so 32 halfwords are zeroed; the last is at R6+67652
                // (67714 − 31×2), which is the counter table base used later.
                ctx.R1 = ctx.R1 - 1;
                { uint op1 = ctx.R1; uint op2 = unchecked((uint)(0)); uint res = op1 - op2; ctx.N = (int)res < 0; ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0; }

                // N != V after subtracting 0 means R1 has gone negative as a signed value.
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R7 holds R5+1 so the next outer index survives the GetTile calls.
            ctx.R5 = unchecked((uint)(0));
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R4 = unchecked((uint)(0));
                ctx.R7 = ctx.R5 + 1;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = ctx.R5;
                    { uint res = ctx.R4 + unchecked((uint)(0)); uint op1 = ctx.R4; uint op2 = unchecked((uint)(0)); ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = res < op1; ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0; ctx.R1 = res; }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = unchecked(134540119);
                    Funcs.GetTile(ctx);
                    // If the call began an unwind that cannot resume here, the function returns at
                    // once without popping its saved registers.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134540118U)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // GetTile's R0 is used as an address, and only the halfword there, masked with
                    // 8, decides whether the pair is recorded.
                    ctx.R1 = Loads.Halfword(ctx.R0, unchecked((uint)(1074282504)));
                    ctx.R0 = unchecked((uint)(8));
                    ctx.R0 = ctx.R0 & ctx.R1;
                    { uint res = ctx.R0; ctx.Z = res == 0; }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R5;
                        { uint res = ctx.R4 + unchecked((uint)(0)); uint op1 = ctx.R4; uint op2 = unchecked((uint)(0)); ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = res < op1; ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0; ctx.R1 = res; }

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = unchecked(134540137);
                        // GetTile is called again with the same indices because R0 was overwritten
                        // by the mask.
                        Funcs.GetTile(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134540136U)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // R3 is the byte at offset 9; values above 31 are skipped by the unsigned
                        // compare, since only 32 counters exist.
                        ctx.R3 = Memory.Read8(ctx.R0 + 9, unchecked((uint)(3625572377)));
                        { uint res = ctx.R3 - unchecked((uint)(31)); uint op1 = ctx.R3; uint op2 = unchecked((uint)(31)); ctx.Z = res == 0; ctx.C = op1 >= op2; }
                        if (ctx.C && !ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                            ctx.R0 = ctx.R3 << 1;
                            ctx.R2 = unchecked((uint)(67652));
                            // R2 = R6 + 67652 + R3×2, the address of counter R3.
                            ctx.R1 = ctx.R6 + ctx.R2;
                            ctx.R2 = ctx.R1 + ctx.R0;
                            ctx.R1 = unchecked((uint)(0));
                            // A signed count above 31 means list R3 is full, and nothing is
                            // written.
                            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, unchecked((uint)(3692157969)));
                            { uint res = ctx.R0 - unchecked((uint)(31)); uint op1 = ctx.R0; uint op2 = unchecked((uint)(31)); ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0; }

                            if (!ctx.Z && ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 5, 5, 1, 3);
                                ctx.R0 = ctx.R0 << 2;
                                // Each list takes 128 bytes (R3 << 7) of 4-byte entries (count <<
                                // 2) from R6+67716, with R5 in the first halfword and R4 at +2.
                                // Example: R3 = 5 and count = 2 give R6+68364 for R5 and R6+68366
                                // for R4.
                                ctx.R1 = ctx.R3 << 7;
                                ctx.R0 = ctx.R0 + ctx.R1;
                                ctx.R0 = ctx.R6 + ctx.R0;
                                ctx.R3 = unchecked((uint)(67716));
                                ctx.R0 = ctx.R0 + ctx.R3;
                                Memory.Write16(ctx.R0, (ushort)(ctx.R5));
                                ctx.R3 = unchecked((uint)(0));
                                // Rereads the unchanged count to address the second halfword; R1
                                // still holds R3 << 7.
                                ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3, unchecked((uint)(406853696)));
                                ctx.R0 = ctx.R0 << 2;
                                ctx.R0 = ctx.R0 + ctx.R1;
                                ctx.R0 = ctx.R6 + ctx.R0;
                                ctx.R1 = unchecked((uint)(67718));
                                ctx.R0 = ctx.R0 + ctx.R1;
                                Memory.Write16(ctx.R0, (ushort)(ctx.R4));
                                // The counter is bumped only after both halfwords are stored, so
                                // it equals the number of complete entries.
                                ctx.R0 = Loads.Halfword(ctx.R2, unchecked((uint)(2148565008)));
                                ctx.R0 = ctx.R0 + unchecked((uint)(1));
                                Memory.Write16(ctx.R2, (ushort)(ctx.R0));
                            }
                        }
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 1;
                    { uint res = ctx.R4 - unchecked((uint)(31)); uint op1 = ctx.R4; uint op2 = unchecked((uint)(31)); ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0; }

                    // Leaves the inner loop once R4 exceeds 31 (signed), so it runs 32 times.
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R7;
                { uint res = ctx.R5 - unchecked((uint)(55)); uint op1 = ctx.R5; uint op2 = unchecked((uint)(55)); ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = op1 >= op2; ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0; }

                // Leaves the outer loop once R5 exceeds 55, giving 56 outer passes.
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint sp_0 = ctx.R13;
            // Restores R4–R7 from the block pushed at entry; the fifth word, the saved R14, is
            // popped into R0 next.
            ctx.R4 = Memory.Read32(sp_0, unchecked((uint)(1191200512)));
            ctx.R5 = Memory.Read32(sp_0 + 4, unchecked((uint)(1191200512)));
            ctx.R6 = Memory.Read32(sp_0 + 8, unchecked((uint)(1191200512)));
            ctx.R7 = Memory.Read32(sp_0 + 12, unchecked((uint)(1191200512)));
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_0, 4);
            ctx.R13 = sp_0 + 16;
            uint sp_1 = ctx.R13;
            ctx.R0 = Memory.Read32(sp_1, unchecked((uint)(3021517848)));
            ctx.R13 = sp_1 + 4;
            uint var_r0_0 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(var_r0_0, (var_r0_0 & 1U) != 0);
            // A popped address equal to the entry R14 is a plain return. Otherwise, one within 150
            // above 134540082 raises a jump error, and any other goes through IndirectJump.
            if ((var_r0_0 & ~1U) != var_r14) {
                if ((var_r0_0 & ~1U) - 134540082U < 150U) {
                    throw Recomp.JumpError("sub_804EB30", 134540210U, var_r0_0);
                }
                Recomp.IndirectJump(ctx, var_r0_0);
            }
        }
    }
}
