/*
 * Stores a target pointer into a shared state block reached through a global pointer. It then sets
 * a flag byte in that block according to whether the target exists and has a nonzero byte in a
 * record it points to, and refreshes dependent state through a fixed series of calls. Both methods
 * run Thumb-style code on RecompContext registers, charge emulated cycles to the Scheduler as they
 * go, and check for an unwind after every call. PointCameraToMonster repeats the sub_803F4A0
 * sequence, but it also preserves R4 and R5, writes the pointer after the flag instead of before,
 * and then calls UpdateTrapsVisibility and UpdateMinimap.
 */
using System;
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_803F4A0(RecompContext ctx) {
                // The caller's return address, with its low bit cleared, is captured now so the
                // value popped at the end can be compared against it.
                uint returnAddress = ctx.R14 & ~1u;
                // Entry cost is charged first, and pending scheduler events run here once Cycles
                // reaches NextEvent, before any register or memory is changed.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 4, 3, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    // Pushes R14 one word below the stack pointer; the final pop reads it back to
                    // decide how to return.
                    uint unsigned_temp = ctx.R13;
                    Write32(unsigned_temp - 4u, ctx.R14);
                    ctx.R13 = unsigned_temp - 4u;
                }
                // The argument moves to R2 because R0 is reused as scratch below.
                ctx.R2 = ctx.R0;
                // R1 becomes the block base read from the fixed global word, and R0 is left
                // holding that global's address; the second Loads.Word argument is passed through
                // as given.
                ctx.R1 = Loads.Word(ctx.R0 = 33797144u, 415766728u);
                ctx.R3 = 98792u;
                ctx.R0 = ctx.R1 + ctx.R3;
                // With R3 = 98792, the argument is stored at base + 98808 (98792 + 16), including
                // when it is zero.
                Write32(ctx.R0 + 16u, ctx.R2);
                bool writeR2;
                // ctx.Z mirrors the Thumb compare. A null argument takes this short path and skips
                // the record lookup.
                if (ctx.Z = (ctx.R2 == 0u)) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // 98792 + 46 = 98838, the flag offset used on every path. R2 is zero here, so
                    // the shared store below clears the flag.
                    ctx.R3 = ctx.R3 + 46u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    writeR2 = true;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    // Non-null path: follows the word at offset 112 of the target to a record and
                    // reads that record's byte at offset 7 into R2.
                    ctx.R0 = Loads.Word(ctx.R2 + 112u, 704653824u);
                    ctx.R2 = Read8(ctx.R0 + 7u, 3506819333u);
                    // A zero byte reuses the clearing store, since R2 is already 0. A nonzero byte
                    // takes the else path, which stores the constant 1 rather than the byte
                    // itself.
                    if (ctx.Z = (ctx.R2 == 0u)) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                        ctx.R3 = 98838u;
                        writeR2 = true;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        writeR2 = false;
                    }
                }
                // writeR2 joins both clearing cases into one store, where R3 is 98838 and R2 is 0,
                // so base + 98838 receives 0.
                if (writeR2) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    {
                        uint unsigned_temp = ctx.R1;
                        uint unsigned_temp_1 = ctx.R3;
                        uint unsigned_temp_2 = unsigned_temp + unsigned_temp_1;
                        ctx.C = unsigned_temp_2 < unsigned_temp;
                        // C and V are set as an ADDS sets them: V is true when both operands share
                        // a sign that the sum lacks.
                        ctx.V = (int)((unsigned_temp ^ unsigned_temp_2) & (unsigned_temp_1 ^ unsigned_temp_2)) < 0;
                        ctx.R0 = unsigned_temp_2;
                    }
                    Write8(ctx.R0, (byte)ctx.R2);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Nonzero-byte case: base + 98838 becomes 1 whatever the byte holds, so a byte
                    // of 5 still stores 1.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 1, 0, 1);
                    ctx.R0 = 98838u;
                    {
                        uint unsigned_temp = ctx.R1;
                        uint unsigned_temp_1 = ctx.R0;
                        uint unsigned_temp_2 = unsigned_temp + unsigned_temp_1;
                        ctx.C = unsigned_temp_2 < unsigned_temp;
                        ctx.V = (int)((unsigned_temp ^ unsigned_temp_2) & (unsigned_temp_1 ^ unsigned_temp_2)) < 0;
                        ctx.R1 = unsigned_temp_2;
                    }
                    ctx.R0 = 1u;
                    Write8(ctx.R1, (byte)ctx.R0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // MOVS R0, #0 sets N and Z, and UpdateCamera is entered with R0 = 0.
                    uint unsigned_temp = 0u;
                    ctx.N = ((int)unsigned_temp < 0);
                    ctx.Z = (unsigned_temp == 0u);
                    ctx.R0 = unsigned_temp;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the address after the call with the low bit set. If the callee
                // unwinds, this method continues only when TryResumeAt accepts the same address
                // with that bit cleared; otherwise it returns at once with its stack word still
                // pushed.
                ctx.R14 = 0x0803f4e3u;
                Funcs.UpdateCamera(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803f4e2u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl 0803f38c
                ctx.R14 = 0x0803f4e7u;
                Funcs.sub_803F38C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803f4e6u)) return;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                // The base pointer is read again from the same global because R0 and R1 may have
                // been changed by the calls. The byte at base + 79212 decides the next step.
                ctx.R0 = Loads.Word(ctx.R0 = 33797144u, 406853696u);
                ctx.R1 = 79212u;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Read8(ctx.R0, 3506557185u);
                {
                    uint unsigned_temp = ctx.R0;
                    uint unsigned_temp_1 = 0u;
                    uint unsigned_temp_2 = unsigned_temp - unsigned_temp_1;
                    ctx.N = ((int)unsigned_temp_2 < 0);
                    ctx.Z = (unsigned_temp_2 == 0u);
                    ctx.C = unsigned_temp >= unsigned_temp_1;
                    // Only Z is used below: sub_806CD90 runs only when that byte is zero.
                    ctx.V = (int)((unsigned_temp ^ unsigned_temp_1) & (unsigned_temp ^ unsigned_temp_2)) < 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl 0806cd90
                    ctx.R14 = 0x0803f4f9u;
                    Funcs.sub_806CD90(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803f4f8u)) return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    // Pops the saved link value into R0, replacing whatever R0 held.
                    uint unsigned_temp = ctx.R13;
                    uint addr_0 = unsigned_temp;
                    ctx.R0 = Read32(addr_0, 2182513174u);
                    ctx.R13 = unsigned_temp + 4u;
                    uint jumpTarget = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
                    // A popped value equal to the entry return address ends in a plain C# return.
                    // A target inside this routine's own range throws a JumpError, and any other
                    // target goes to Recomp.IndirectJump.
                    if ((jumpTarget & ~1u) != returnAddress) {
                        if ((jumpTarget & ~1u) >= 0x803f4a2u && (jumpTarget & ~1u) <= 0x803f507u) throw Recomp.JumpError("sub_803F4A0", 0x0803f4fau, jumpTarget);
                        Recomp.IndirectJump(ctx, jumpTarget);
                    }
                }
            }

            public static void PointCameraToMonster(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 2, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    // Pushes R4, R5 and R14 as three words starting at sp - 12. SequentialSaving
                    // refunds the cycles saved by back-to-back accesses.
                    uint unsigned_temp = ctx.R13;
                    uint addr_0 = unsigned_temp - 12u;
                    Write32(addr_0, ctx.R4);
                    Write32(addr_0 + 4u, ctx.R5);
                    Write32(addr_0 + 8u, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_0, 3);
                    ctx.R13 = unsigned_temp - 12u;
                }
                ctx.R3 = ctx.R0;
                // Same global base pointer as in sub_803F4A0. R4 keeps base + 98792 for the
                // pointer store made after the branches, because R0 and R1 are reused inside them.
                ctx.R1 = Loads.Word(ctx.R0 = 33797144u, 403445772u);
                ctx.R0 = 98792u;
                ctx.R4 = ctx.R1 + ctx.R0;
                // Each branch here writes the flag itself. A null argument stores R3 (zero) at
                // base + 98838.
                if (ctx.Z = (ctx.R3 == 0u)) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
                    ctx.R2 = 98838u;
                    {
                        uint unsigned_temp = ctx.R1;
                        uint unsigned_temp_1 = ctx.R2;
                        uint unsigned_temp_2 = unsigned_temp + unsigned_temp_1;
                        ctx.C = unsigned_temp_2 < unsigned_temp;
                        ctx.V = (int)((unsigned_temp ^ unsigned_temp_2) & (unsigned_temp_1 ^ unsigned_temp_2)) < 0;
                        ctx.R0 = unsigned_temp_2;
                    }
                    Write8(ctx.R0, (byte)ctx.R3);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    // Same lookup as sub_803F4A0: the byte at offset 7 of the record named by the
                    // target's word at offset 112.
                    ctx.R0 = Loads.Word(ctx.R3 + 112u, 704653824u);
                    ctx.R2 = Read8(ctx.R0 + 7u, 3506819333u);
                    if (ctx.Z = (ctx.R2 == 0u)) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
                        // R5 holds the offset 98838 in this branch, which is why R5 is saved on
                        // entry.
                        ctx.R5 = 98838u;
                        {
                            uint unsigned_temp = ctx.R1;
                            uint unsigned_temp_1 = ctx.R5;
                            uint unsigned_temp_2 = unsigned_temp + unsigned_temp_1;
                            ctx.C = unsigned_temp_2 < unsigned_temp;
                            ctx.V = (int)((unsigned_temp ^ unsigned_temp_2) & (unsigned_temp_1 ^ unsigned_temp_2)) < 0;
                            ctx.R0 = unsigned_temp_2;
                        }
                        Write8(ctx.R0, (byte)ctx.R2);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Nonzero byte: stores 1 at base + 98838, leaving R1 pointing at the flag
                        // rather than the base.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 1, 0, 1);
                        ctx.R0 = 98838u;
                        {
                            uint unsigned_temp = ctx.R1;
                            uint unsigned_temp_1 = ctx.R0;
                            uint unsigned_temp_2 = unsigned_temp + unsigned_temp_1;
                            ctx.C = unsigned_temp_2 < unsigned_temp;
                            ctx.V = (int)((unsigned_temp ^ unsigned_temp_2) & (unsigned_temp_1 ^ unsigned_temp_2)) < 0;
                            ctx.R1 = unsigned_temp_2;
                        }
                        ctx.R0 = 1u;
                        Write8(ctx.R1, (byte)ctx.R0);
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                // The target pointer reaches base + 98808 only after the flag is written, the
                // reverse of the order in sub_803F4A0.
                Write32(ctx.R4 + 16u, ctx.R3);
                {
                    uint unsigned_temp = 0u;
                    ctx.N = ((int)unsigned_temp < 0);
                    ctx.Z = (unsigned_temp == 0u);
                    ctx.R0 = unsigned_temp;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803f551u;
                Funcs.UpdateCamera(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803f550u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl 0803f38c
                ctx.R14 = 0x0803f555u;
                Funcs.sub_803F38C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803f554u)) return;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                // After the same UpdateCamera and sub_803F38C pair, the base is reloaded and the
                // byte at base + 79212 is tested for zero as before.
                ctx.R0 = Loads.Word(ctx.R0 = 33797144u, 406853696u);
                ctx.R1 = 79212u;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Read8(ctx.R0, 3506557185u);
                {
                    uint unsigned_temp = ctx.R0;
                    uint unsigned_temp_1 = 0u;
                    uint unsigned_temp_2 = unsigned_temp - unsigned_temp_1;
                    ctx.N = ((int)unsigned_temp_2 < 0);
                    ctx.Z = (unsigned_temp_2 == 0u);
                    ctx.C = unsigned_temp >= unsigned_temp_1;
                    ctx.V = (int)((unsigned_temp ^ unsigned_temp_1) & (unsigned_temp ^ unsigned_temp_2)) < 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl 0806cd90
                    ctx.R14 = 0x0803f567u;
                    Funcs.sub_806CD90(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803f566u)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803f56bu;
                // These calls run after the optional sub_806CD90 call, each followed by the same
                // unwind check.
                Funcs.UpdateTrapsVisibility(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803f56au)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803f56fu;
                Funcs.UpdateMinimap(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803f56eu)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    uint unsigned_temp = ctx.R13;
                    uint addr_0 = unsigned_temp;
                    // Restores R4 and R5 from the first eight bytes, then pops the link value
                    // separately, releasing all twelve bytes that were pushed.
                    ctx.R4 = Read32(addr_0, 1191200512u);
                    ctx.R5 = Read32(addr_0 + 4u, 1191200512u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_0, 2);
                    ctx.R13 = unsigned_temp + 8u;
                    uint unsigned_temp_1 = ctx.R13;
                    uint addr_1 = unsigned_temp_1;
                    ctx.R0 = Read32(addr_1, 2182513174u);
                    ctx.R13 = unsigned_temp_1 + 4u;
                    uint jumpTarget = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
                    // Same return rule as sub_803F4A0, using this routine's own address range for
                    // the JumpError check.
                    if ((jumpTarget & ~1u) != returnAddress) {
                        if ((jumpTarget & ~1u) >= 0x803f50au && (jumpTarget & ~1u) <= 0x803f57fu) throw Recomp.JumpError("PointCameraToMonster", 0x0803f572u, jumpTarget);
                        Recomp.IndirectJump(ctx, jumpTarget);
                    }
                }
            }
        }
    }
}
