/*
 * Runs a recompiled routine that saves R4, R5 and R14 on the emulated stack, stores R2 into a word
 * table at 33790792 indexed by the sign-extended low half of R1, and then takes one of two paths
 * depending on whether that index is zero. A nonzero index marks halfword R5+70 and two byte
 * tables and ends by returning 1 in R0. A zero index calls IsTextboxOpen_809A750: a nonzero low
 * result byte leads to the same return of 1, and a zero byte returns 0. The epilogue restores the
 * registers and returns through the popped address.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void GroundScriptLockCond(RecompContext ctx) {
                // Bit 0 is cleared so the epilogue can compare the popped return address with the
                // entry address.
                uint r14 = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(5, 3, 3, 0, 1));
                // Pending scheduler events are handled once the cycle count reaches NextEvent.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint tmp;
                uint r13 = ctx.R13;
                // Pushes three words, with R4 at the lowest address and R14 at the highest.
                r13 -= 12;
                tmp = r13;
                Memory.Write32(tmp + 0, ctx.R4);
                Memory.Write32(tmp + 4, ctx.R5);
                Memory.Write32(tmp + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 3);
                ctx.R13 = r13;
                ctx.R5 = ctx.R0;
                // Sign-extends the low 16 bits of R1. For example, 0x0001FFFF becomes 0xFFFF0000
                // after the shift and then 0xFFFFFFFF (-1) in R4.
                ctx.R1 <<= 16;
                ctx.R4 = (uint)((int)ctx.R1 >> 16);
                ctx.R1 = 33790792;
                // The index is scaled by 4 because the table holds 32-bit entries.
                ctx.R0 = ctx.R4 << 2;
                ctx.R0 += ctx.R1;
                Memory.Write32(ctx.R0, ctx.R2);
                // Compares the index with zero, and the Z flag picks the branch below.
                uint tmpsub = ctx.R4; // needed for carry/overflow calculation
                uint op2sub = 0;
                uint opsub = tmpsub - op2sub;
                ctx.N = (int)opsub < 0;
                ctx.Z = opsub == 0;
                ctx.C = tmpsub >= op2sub;
                ctx.V = ((int)((tmpsub ^ op2sub) & (tmpsub ^ opsub)) < 0);
                // This stays true unless the textbox check yields zero, and it gates the shared
                // tail that returns 1.
                bool locked = true;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += (2 + CPUTiming.ROMFetch(8, 5, 2, 2, 0));
                    ctx.R1 = 128;
                    ctx.R2 = ctx.R5;
                    ctx.R2 += 70;
                    ctx.R0 = ctx.R4;
                    // Sets bit 7 on the index, so an index of 3 stores 131.
                    ctx.R0 |= ctx.R1;
                    Memory.Write16(ctx.R2, (ushort)ctx.R0);
                    ctx.R0 = 33790520;
                    ctx.R0 = ctx.R4 + ctx.R0;
                    ctx.R1 = 1;
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    ctx.R0 = 33790656;
                    uint tmpadc = ctx.R4;
                    uint op2adc = ctx.R0;
                    // R0 becomes the index plus 33790656, the address of a second byte flag.
                    uint opadc = tmpadc + op2adc;
                    ctx.C = opadc < tmpadc;
                    ctx.V = ((int)((tmpadc ^ opadc) & (op2adc ^ opadc)) < 0);
                    ctx.R0 = opadc;
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The return address is odd, so bit 0 is set.
                    ctx.R14 = 0x809DA21;
                    Funcs.IsTextboxOpen_809A750(ctx);
                    // While unwinding, the code returns at once and skips the epilogue, unless
                    // execution can resume at 0x809DA20.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809DA20)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the result counts. For example, 0x100 shifts to 0,
                    // which selects the return-0 path.
                    ctx.R0 <<= 24;
                    tmpsub = ctx.R0; // needed for carry/overflow calculation
                    op2sub = 0;
                    opsub = tmpsub - op2sub;
                    ctx.Z = opsub == 0;
                    ctx.C = tmpsub >= op2sub;
                    ctx.V = ((int)((tmpsub ^ op2sub) & (tmpsub ^ opsub)) < 0);
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                        uint tmpstore;
                        ctx.R0 = ctx.R5;
                        op2sub = 70;
                        tmpstore = ctx.R0 + op2sub;
                        ctx.C = tmpstore < ctx.R0;
                        ctx.V = ((int)((ctx.R0 ^ tmpstore) & (op2sub ^ tmpstore)) < 0);
                        ctx.R0 = tmpstore;
                        // R4 is zero on this path, so the halfword at R5+70 is cleared.
                        Memory.Write16(ctx.R0, (ushort)ctx.R4);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // The Z flag is left unset, so this path returns 0 in R0 without running
                        // the locked tail.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        op2sub = 0;
                        opsub = op2sub;
                        ctx.N = (int)opsub < 0;
                        ctx.Z = opsub == 0;
                        ctx.R0 = opsub;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        locked = false;
                    }
                }
                if (locked) {
                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(2, 3, 2, 1, 0));
                    ctx.R0 = 2;
                    // Stores 2 at R5+38 and sets the byte at 33790518, and R0 ends as 1.
                    Memory.Write16(ctx.R5 + 38, (ushort)ctx.R0);
                    ctx.R1 = 33790518;
                    ctx.R0 = 1;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    op2sub = 1;
                    opsub = op2sub;
                    ctx.N = (int)opsub < 0;
                    ctx.Z = opsub == 0;
                    ctx.R0 = opsub;
                }
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1));
                tmp = ctx.R13;
                // Pops R4 and R5 from the words saved at entry, and the third word becomes the
                // return target in R1.
                ctx.R4 = Memory.Read32(tmp + 0, 0x47084708);
                ctx.R5 = Memory.Read32(tmp + 4, 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 2);
                ctx.R13 += 8;
                tmp = ctx.R13;
                ctx.R1 = Memory.Read32(tmp, 0x9A389A38);
                // R13 ends 12 above its post-push value, which restores its entry value.
                ctx.R13 = tmp + 4;
                Scheduler.Cycles += (CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0));
                // No jump is needed when the popped address matches the entry R14.
                if ((ctx.R1 & 0xFFFFFFFE) != r14) {
                    // The unsigned subtraction wraps lower addresses to large values, so only
                    // targets from 0x809DA0A through 0x809DA6F throw.
                    if ((ctx.R1 & ~1U) - 0x809DA0A < 102) {
                        throw Recomp.JumpError("GroundScriptLockCond", 0x809DA62, ctx.R1);
                    }
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
        }
    }
}
