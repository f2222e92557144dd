/*
 * These four routines share a pointer stored at word 0x203B324 and work on one register context.
 * Each routine charges simulated cycles and pushes its return address onto a stack kept in memory.
 * It calls other routines with R14 set to a resume address, and at the end it pops a target and
 * jumps there unless that target is the incoming return address. sub_8030DA0 passes a field of
 * that structure to a helper and turns the helper's answer into a code in R0. sub_8030DE4 copies a
 * fixed 24-byte record into an entry of the structure, redraws, frees the structure and clears the
 * pointer. sub_8030DD4 calls sub_8030E2C and then sub_8030E48.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static RecompiledFuncs.Funcs.Original;

#pragma warning disable CS8070
#pragma warning disable CS8073

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Loads the pointer into R0 and its field at +0x10 into R1, then calls sub_8012A64. If the
        /// helper returns 1, plays a sound with R0=0 and returns 3. If it returns 2, plays a sound
        /// with R0=1 and returns 2. Any other value returns 0.
        /// </summary>
        public static void sub_8030DA0(RecompContext ctx) {
            // The caller's return address with bit 0 (the Thumb bit) cleared; it is compared with
            // the popped target at exit to tell a plain return from a jump elsewhere.
            uint ra = ctx.R14 & ~1U;
            Cycles += 3 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
            // Pending scheduler events run once the entry cost is charged, before any of the body
            // executes.
            if (Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Save caller's return address.
            uint sp = ctx.R13;
            // The pushed R14 is popped into R1 at exit and becomes the jump target.
            Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;

            ctx.R0 = 0x203B324;
            ctx.R0 = Word(ctx.R0, 0xF7E1F7E1);
            ctx.R1 = Word(ctx.R0 + 0x10, 0xFE5CFE5C);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value carries bit 0 for Thumb, while the TryResumeAt check below uses the
            // same address with that bit clear (0x8030DAD versus 0x8030DAC).
            ctx.R14 = 0x8030DAD;
            Funcs.sub_8012A64(ctx);
            // During an unwind, the method returns at once unless execution can continue at the
            // instruction after this call.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030DAC)) { return; }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Compares the helper's result with 1; Z is set only when R0 == 1, and only Z
                // decides the branch below.
                uint _s = ctx.R0;
                uint _n = 0x00000001U;
                uint _r = _s - _n;
                ctx.Z = _r == 0;
                ctx.C = _s >= _n;
                ctx.V = (int)((_s ^ _n) & (_s ^ _r)) < 0;
            }
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _v = 0x00000000U;
                    ctx.N = (int)_v < 0;
                    ctx.Z = _v == 0;
                    ctx.R0 = _v;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8030DCB;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030DCA)) { return; }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // The return code 3 is written after the sound call, so whatever that call
                    // left in R0 is replaced.
                    uint _v = 0x00000003U;
                    ctx.N = (int)_v < 0;
                    ctx.Z = _v == 0;
                    ctx.R0 = _v;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Second compare, reached only when R0 was not 1: Z is set only when R0 == 2.
                    uint _s = ctx.R0;
                    uint _n = 0x00000002U;
                    uint _r = _s - _n;
                    ctx.Z = _r == 0;
                    ctx.C = _s >= _n;
                    ctx.V = (int)((_s ^ _n) & (_s ^ _r)) < 0;
                }
                // Results other than 1 and 2 (for example 0 or 5) end with R0 = 0 and play no
                // sound.
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    {
                        uint _v = 0x00000000U;
                        ctx.N = (int)_v < 0;
                        ctx.Z = _v == 0;
                        ctx.R0 = _v;
                    }
                } else {
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _v = 0x00000001U;
                        ctx.N = (int)_v < 0;
                        ctx.Z = _v == 0;
                        ctx.R0 = _v;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8030DBB;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030DBA)) { return; }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // The return code 2 is set after the sound call so the callee's R0 does
                        // not leak out.
                        uint _v = 0x00000002U;
                        ctx.N = (int)_v < 0;
                        ctx.Z = _v == 0;
                        ctx.R0 = _v;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            {
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint _b = ctx.R13;
                uint _ea = _b + 0;
                // The saved link value is popped into R1 instead of directly into the program
                // counter, so the exit branches through R1.
                ctx.R1 = Read32(_ea, 0xB500B500);
                ctx.R13 = _b + 4;
            }
            uint target = ctx.R1;
            Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // When the popped target equals the entry return address, returning from this method
            // is enough; any other target is handed to IndirectJump.
            if ((target & ~1U) != ra) {
                // A target inside this routine's own address range cannot be entered partway
                // through, so it raises a jump error instead.
                if ((target & ~1U) >= 0x08030DA2 && (target & ~1U) <= 0x08030DD3) { throw Recomp.JumpError(nameof(sub_8030DA0), 0x08030DD2, target); }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Runs sub_8030E2C and then sub_8030E48 without setting up argument registers, so both see
        /// whatever R0–R3 hold on entry or after the previous call.
        /// </summary>
        public static void sub_8030DD4(RecompContext ctx) {
            uint ra = ctx.R14 & ~1U;
            Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Save caller's return address.
            uint sp = ctx.R13;
            Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;

            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8030DDB;
            Funcs.sub_8030E2C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030DDA)) { return; }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8030DDF;
            Funcs.sub_8030E48(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030DDE)) { return; }
            {
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint _b = ctx.R13;
                uint _ea = _b + 0;
                // The return address is popped into R0, and that value is used as the jump target.
                ctx.R0 = Read32(_ea, 0);
                ctx.R13 = _b + 4;
            }
            uint target = ctx.R0;
            Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1U) != ra) {
                if ((target & ~1U) >= 0x08030DD6 && (target & ~1U) <= 0x08030DE1) { throw Recomp.JumpError(nameof(sub_8030DD4), 0x08030DE0, target); }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// If the stored pointer is zero, only restores registers and returns. Otherwise it copies
        /// 24 bytes from 0x80E0900 into entry number (field +16) of the structure. It then resets
        /// the input struct, shows windows at pointer+24, frees the structure and writes 0 back to
        /// 0x203B324.
        /// </summary>
        public static void sub_8030DE4(RecompContext ctx) {
            uint ra = ctx.R14 & ~1U;
            Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Save caller's return address.
            uint sp = ctx.R13;
            {
                // R4, R5 and R14 are stored in ascending addresses from sp-12, so R4 is lowest and
                // R14 highest; the exit pops them in the same layout.
                uint _b = sp - 12;
                Write32(_b + 0, ctx.R4);
                Write32(_b + 4, ctx.R5);
                Write32(_b + 8, ctx.R14);
                // The charge is reduced by what SequentialSaving returns for three consecutive
                // words.
                Cycles -= CPUTiming.SequentialSaving(_b, 3);
            }
            ctx.R13 = sp - 12;

            ctx.R4 = 0x203B324;
            ctx.R2 = Word(ctx.R4, 0xD017D017);
            {
                // Compares the pointer with zero; Z is set only when no structure is allocated.
                uint _s = ctx.R2;
                uint _n = 0x00000000U;
                uint _r = _s - _n;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.C = _s >= _n;
                ctx.V = (int)((_s ^ _n) & (_s ^ _r)) < 0;
            }
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 4 + CPUTiming.ROMFetch(5, 1, 3, 4, 2);
                ctx.R0 = Word(ctx.R2 + 16, 0x18091809);
                // Computes index*24 as ((index<<1)+index)<<3. For index 2 that is (4+2)<<3 = 48,
                // so after adding the base and 24 below, R1 = pointer+72.
                ctx.R1 = ctx.R0 << 1;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 << 3;
                ctx.R1 = ctx.R2 + ctx.R1;
                {
                    uint _s = ctx.R1;
                    uint _n = 0x00000018U;
                    uint _r = _s + _n;
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0;
                    ctx.C = _r < _s;
                    ctx.V = (int)((_s ^ _r) & (_n ^ _r)) < 0;
                }
                ctx.R1 = ctx.R1 + 0x00000018;
                ctx.R0 = 0x80E0900;
                {
                    // First 12-byte block of the record; R2, R3 and R5 act as a three-word
                    // transfer buffer.
                    uint _b = ctx.R0;
                    uint _ea = _b + 0;
                    ctx.R2 = Read32(_ea, 0xC82CC82C);
                    ctx.R3 = Read32(_ea + 4, 0xC82CC82C);
                    ctx.R5 = Read32(_ea + 8, 0xC82CC82C);
                    Cycles -= CPUTiming.SequentialSaving(_b, 3);
                }
                // Advances the source by 12 so the second load reads the next block.
                ctx.R0 = ctx.R0 + 0x0000000C;
                {
                    uint _b = ctx.R1;
                    uint _ea = _b + 0;
                    Write32(_ea, ctx.R2);
                    Write32(_ea + 4, ctx.R3);
                    Write32(_ea + 8, ctx.R5);
                    Cycles -= CPUTiming.SequentialSaving(_b, 3);
                }
                // Advances the destination by 12 to match the source, so the second store lands
                // directly after the first.
                ctx.R1 = ctx.R1 + 0x0000000C;
                {
                    uint _b = ctx.R0;
                    uint _ea = _b + 0;
                    ctx.R2 = Read32(_ea, 0xF7D3F7D3);
                    ctx.R3 = Read32(_ea + 4, 0xF7D3F7D3);
                    ctx.R5 = Read32(_ea + 8, 0xF7D3F7D3);
                    Cycles -= CPUTiming.SequentialSaving(_b, 3);
                }
                ctx.R0 = ctx.R0 + 0x0000000C;
                {
                    uint _b = ctx.R1;
                    uint _ea = _b + 0;
                    Write32(_ea, ctx.R2);
                    Write32(_ea + 4, ctx.R3);
                    Write32(_ea + 8, ctx.R5);
                    Cycles -= CPUTiming.SequentialSaving(_b, 3);
                }
                ctx.R1 = ctx.R1 + 0x0000000C;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8030E09;
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030E08)) { return; }
                Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // R4 still holds 0x203B324 from before the call, so the pointer is read from
                // memory again. The helper may have changed R0–R3.
                ctx.R0 = Word(ctx.R4, 0x21012101);
                {
                    uint _s = ctx.R0;
                    uint _n = 0x00000018U;
                    uint _r = _s + _n;
                    ctx.C = _r < _s;
                    ctx.V = (int)((_s ^ _r) & (_n ^ _r)) < 0;
                }
                // Arguments for ShowWindows: R0 = pointer+24, R1 = 1, R2 = 1.
                ctx.R0 = ctx.R0 + 0x00000018;
                ctx.R1 = 0x00000001;
                {
                    uint _v = 0x00000001U;
                    ctx.N = (int)_v < 0;
                    ctx.Z = _v == 0;
                    ctx.R2 = _v;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8030E15;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030E14)) { return; }
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // The pointer is read again and passed to MemoryFree in R0.
                ctx.R0 = Word(ctx.R4, 0xFAE9FAE9);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8030E1B;
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030E1A)) { return; }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                {
                    uint _v = 0x00000000U;
                    ctx.N = (int)_v < 0;
                    ctx.Z = _v == 0;
                    ctx.R0 = _v;
                }
                // Storing 0 at 0x203B324 makes any later call take the zero branch at the pointer
                // test.
                Write32(ctx.R4, ctx.R0);
            }
            {
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint _b = ctx.R13;
                uint _ea = _b + 0;
                // Restores the caller's R4 and R5; the popped link value follows in R0.
                ctx.R4 = Read32(_ea, 0x47004700);
                ctx.R5 = Read32(_ea + 4, 0x47004700);
                Cycles -= CPUTiming.SequentialSaving(_b, 2);
                ctx.R13 = _b + 8;
            }
            {
                uint _b = ctx.R13;
                uint _ea = _b + 0;
                ctx.R0 = Read32(_ea, 0xB324B324);
                ctx.R13 = _b + 4;
            }
            uint target = ctx.R0;
            Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1U) != ra) {
                // The range check covers this routine's whole body, so a popped address anywhere
                // inside it is treated as an error.
                if ((target & ~1U) >= 0x08030DE6 && (target & ~1U) <= 0x08030E2B) { throw Recomp.JumpError(nameof(sub_8030DE4), 0x08030E22, target); }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Calls ResetUnusedInputStruct, then ShowWindows with pointer+24, 1 and 1. This matches
        /// the redraw steps in sub_8030DE4, but without checking the pointer, freeing it or
        /// clearing it.
        /// </summary>
        public static void sub_8030E2C(RecompContext ctx) {
            uint ra = ctx.R14 & ~1U;
            Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Save caller's return address.
            uint sp = ctx.R13;
            Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;

            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8030E33;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030E32)) { return; }
            Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            ctx.R0 = 0x203B324;
            // The stored pointer is read after the first call returns, so any change that call
            // makes to 0x203B324 is seen here.
            ctx.R0 = Word(ctx.R0, 0x21012101);
            {
                uint _s = ctx.R0;
                uint _n = 0x00000018U;
                uint _r = _s + _n;
                ctx.C = _r < _s;
                ctx.V = (int)((_s ^ _r) & (_n ^ _r)) < 0;
            }
            ctx.R0 = ctx.R0 + 0x00000018;
            ctx.R1 = 0x00000001;
            {
                uint _v = 0x00000001U;
                ctx.N = (int)_v < 0;
                ctx.Z = _v == 0;
                ctx.R2 = _v;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8030E41;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030E40)) { return; }
            {
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint _b = ctx.R13;
                uint _ea = _b + 0;
                // Pops the saved link value into R0, which is used as the jump target below.
                ctx.R0 = Read32(_ea, 0xB324B324);
                ctx.R13 = _b + 4;
            }
            uint target = ctx.R0;
            Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1U) != ra) {
                if ((target & ~1U) >= 0x08030E2E && (target & ~1U) <= 0x08030E47) { throw Recomp.JumpError(nameof(sub_8030E2C), 0x08030E42, target); }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
