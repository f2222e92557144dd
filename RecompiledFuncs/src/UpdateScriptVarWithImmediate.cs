/*
 * Emulates a group of guest routines that read, combine, store and test script variables, each as
 * a static method working directly on a RecompContext register file, the shared Scheduler cycle
 * counter and emulated Memory. Each method charges fetch cycles, services due events, pushes
 * callee-saved registers and the link value onto the emulated stack, and moves arguments into the
 * registers its callee expects. The first four then call GetScriptVarValue, _FlagCalc,
 * SetScriptVarValue or _FlagJudge with R14 set to a return address, and the last two index a table
 * of eight-byte entries for inputs up to 0x3A. Results travel in R0, and values that must outlive
 * a call are kept in the saved registers R4 to R9. After each call a pending unwind either resumes
 * at the listed address or makes the method return at once.
 */
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using System.Runtime.CompilerServices;
using AGBModern;
using System;
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Reads the script variable chosen by the sign-extended second argument, passes its value
        /// with the third and fourth arguments to _FlagCalc, and stores the result back into the
        /// same variable through SetScriptVarValue; the first argument reaches both variable calls
        /// unchanged in R0.
        /// </summary>
        public static void UpdateScriptVarWithImmediate(RecompContext ctx)
        {
            // EXIT is the caller's return address with the Thumb bit cleared; the final pop
            // compares against it to decide whether control simply returns to the caller.
            uint EXIT = ctx.R14 & ~1u;
            // Charges the fetch cost of the code before the first call; if that reaches
            // Scheduler.NextEvent, pending events run before any register or memory is changed.
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R4, R5, R6 and the link value as one block from sp-16 upward, lowest register
            // at the lowest address, then lowers R13; the epilogue pops them back in the same
            // order.
            uint sp = ctx.R13;
            uint tmp = sp - 0x10;
            Memory.Write32(tmp + 0x0, ctx.R4);
            Memory.Write32(tmp + 0x4, ctx.R5);
            Memory.Write32(tmp + 0x8, ctx.R6);
            Memory.Write32(tmp + 0xC, ctx.R14);
            // The saving computed for the four-word run from tmp is taken off the cycle count,
            // rather than charging four separate stores.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 4);
            ctx.R13 = sp - 0x10;
            // R8 is copied through R6 and stored in its own word below the block; R6 can be
            // overwritten because its value is already on the stack.
            ctx.R6 = ctx.R8;
            uint sp1 = ctx.R13;
            Memory.Write32(sp1 - 4, ctx.R6);
            ctx.R13 = sp1 - 4;
            // Arguments are parked in saved registers so they survive the calls: R8 keeps the
            // first, R4 the second, R5 the third and R6 the fourth.
            ctx.R8 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R5 = ctx.R2;
            ctx.R6 = ctx.R3;
            // Sign-extends the low halfword of the second argument: 0x0000FFFF becomes 0xFFFFFFFF
            // and 0x00018000 becomes 0xFFFF8000, so only bits 0 to 15 of R1 matter.
            ctx.R4 = ctx.R4 << 16;
            ctx.R4 = (uint)((int)(ctx.R4) >> 16);
            // Adding zero copies R4 into R1 while setting flags; because the sum equals the input,
            // C and V always end up false and only N and Z depend on the value.
            var tmp1 = ctx.R4;
            var tmp2 = 0x0u;
            var tmp3 = tmp1 + tmp2;
            ctx.N = unchecked((int)(tmp3)) < 0;
            ctx.Z = (tmp3) == 0;
            ctx.C = ((tmp3) < (tmp1));
            ctx.V = (((int)(tmp1) ^ (int)(tmp3)) & ((int)(tmp2) ^ (int)(tmp3))) < 0;
            ctx.R1 = tmp3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the address after the call with bit 0 set; GetScriptVarValue receives the
            // untouched first argument in R0 and the sign-extended index in R1, and leaves its
            // result in R0.
            ctx.R14 = 0x8002285u;
            Funcs.GetScriptVarValue(ctx);
            // During an unwind, execution continues only if TryResumeAt accepts this address, the
            // return address with bit 0 cleared; otherwise the method returns and nothing after
            // the call runs.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8002284u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Sets up _FlagCalc with the fetched value still in R0, the third argument in R1 and
            // the fourth in R2.
            ctx.R1 = ctx.R5;
            var tmp4 = ctx.R6;
            var tmp5 = 0x0u;
            var tmp6 = tmp4 + tmp5;
            ctx.N = unchecked((int)(tmp6)) < 0;
            ctx.Z = (tmp6) == 0;
            ctx.C = ((tmp6) < (tmp4));
            ctx.V = (((int)(tmp4) ^ (int)(tmp6)) & ((int)(tmp5) ^ (int)(tmp6))) < 0;
            ctx.R2 = tmp6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800228Du;
            Funcs._FlagCalc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800228Cu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // The result of _FlagCalc becomes the value in R2 for SetScriptVarValue, with the
            // first argument restored to R0 and the sign-extended index to R1.
            ctx.R2 = ctx.R0;
            ctx.R0 = ctx.R8;
            var tmp7 = ctx.R4;
            var tmp8 = 0x0u;
            var tmp9 = tmp7 + tmp8;
            ctx.N = unchecked((int)(tmp9)) < 0;
            ctx.Z = (tmp9) == 0;
            ctx.C = ((tmp9) < (tmp7));
            ctx.V = (((int)(tmp7) ^ (int)(tmp9)) & ((int)(tmp8) ^ (int)(tmp9))) < 0;
            ctx.R1 = tmp9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8002297u;
            Funcs.SetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8002296u)) return;
            // Pops run in reverse push order: first the separate word holding R8 (through R3),
            // then R4 to R6, then the saved link value into R0.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            uint sp2 = ctx.R13;
            ctx.R3 = Memory.Read32(sp2 + 0x0, 0xBC70BC70u);
            ctx.R13 = sp2 + 4;
            ctx.R8 = ctx.R3;
            uint sp3 = ctx.R13;
            ctx.R4 = Memory.Read32(sp3 + 0x0, 0x47004700u);
            ctx.R5 = Memory.Read32(sp3 + 0x4, 0x47004700u);
            ctx.R6 = Memory.Read32(sp3 + 0x8, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp3, 3);
            ctx.R13 = sp3 + 12;
            uint sp4 = ctx.R13;
            ctx.R0 = Memory.Read32(sp4 + 0x0, 0xB570B570u);
            ctx.R13 = sp4 + 4;
            uint _target = ctx.R0;
            // The branch cost depends on the target and on its bit 0, which selects the
            // instruction state at the target.
            Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0);
            // A popped value equal to EXIT means a plain return. Any other target inside this
            // routine's own address range is rejected with JumpError, and every remaining target
            // is handed to Recomp.IndirectJump.
            if ((_target & ~1u) != EXIT)
            {
                // Unsigned wraparound lets one comparison test both bounds: a target below
                // 0x0800226E wraps to a huge value, so only 0x0800226E to 0x0800229F inclusive
                // throws.
                if ((_target & ~1u) - 0x0800226Eu < 0x032u)
                {
                    throw Recomp.JumpError(
                        "UpdateScriptVarWithImmediate",
                        0x8002296u + 8,
                        _target);
                }
                Recomp.IndirectJump(ctx, _target);
            }
        }

        /// <summary>
        /// Reads two script variables through GetScriptVarValue, both with the first argument in
        /// R0, passes both values and the fourth argument to _FlagCalc, and stores its result into
        /// the variable chosen by the second argument.
        /// </summary>
        public static void UpdateScriptVarWithVar(RecompContext ctx)
        {
            uint EXIT = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(11, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            uint tmp = sp - 0x10;
            Memory.Write32(tmp + 0x0, ctx.R4);
            Memory.Write32(tmp + 0x4, ctx.R5);
            Memory.Write32(tmp + 0x8, ctx.R6);
            Memory.Write32(tmp + 0xC, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 4);
            ctx.R13 = sp - 0x10;
            // R9 and R8 go through R6 and R5 into a two-word block below the first, R8 at the
            // lower address; the epilogue reads them back in that order into R3 and R4.
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint sp1 = ctx.R13;
            uint tmp1 = sp1 - 0x8;
            Memory.Write32(tmp1 + 0x0, ctx.R5);
            Memory.Write32(tmp1 + 0x4, ctx.R6);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp1, 2);
            ctx.R13 = sp1 - 8;
            // R8 keeps the first argument for all three variable calls, R5 and R4 hold the two
            // indices after sign extension, and R9 keeps the fourth argument for _FlagCalc.
            ctx.R8 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R4 = ctx.R2;
            ctx.R9 = ctx.R3;
            ctx.R5 = ctx.R5 << 16;
            ctx.R5 = (uint)((int)(ctx.R5) >> 16);
            ctx.R4 = ctx.R4 << 16;
            ctx.R4 = (uint)((int)(ctx.R4) >> 16);
            var tmp2 = ctx.R5;
            var tmp3 = 0x0u;
            var tmp4 = tmp2 + tmp3;
            ctx.N = unchecked((int)(tmp4)) < 0;
            ctx.Z = (tmp4) == 0;
            ctx.C = ((tmp4) < (tmp2));
            ctx.V = (((int)(tmp2) ^ (int)(tmp4)) & ((int)(tmp3) ^ (int)(tmp4))) < 0;
            ctx.R1 = tmp4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80022BFu;
            Funcs.GetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80022BEu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // The first fetched value moves to R6 so the second GetScriptVarValue call can reuse
            // R0 for the first argument and R1 for the second index.
            ctx.R6 = ctx.R0;
            ctx.R0 = ctx.R8;
            var tmp5 = ctx.R4;
            var tmp6 = 0x0u;
            var tmp7 = tmp5 + tmp6;
            ctx.N = unchecked((int)(tmp7)) < 0;
            ctx.Z = (tmp7) == 0;
            ctx.C = ((tmp7) < (tmp5));
            ctx.V = (((int)(tmp5) ^ (int)(tmp7)) & ((int)(tmp6) ^ (int)(tmp7))) < 0;
            ctx.R1 = tmp7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80022C9u;
            Funcs.GetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80022C8u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // Argument order for _FlagCalc: first value in R0, second value in R1, fourth argument
            // from R9 in R2.
            ctx.R1 = ctx.R0;
            var tmp8 = ctx.R6;
            var tmp9 = 0x0u;
            var tmp10 = tmp8 + tmp9;
            ctx.N = unchecked((int)(tmp10)) < 0;
            ctx.Z = (tmp10) == 0;
            ctx.C = ((tmp10) < (tmp8));
            ctx.V = (((int)(tmp8) ^ (int)(tmp10)) & ((int)(tmp9) ^ (int)(tmp10))) < 0;
            ctx.R0 = tmp10;
            ctx.R2 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80022D3u;
            Funcs._FlagCalc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80022D2u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R2 = ctx.R0;
            ctx.R0 = ctx.R8;
            var tmp11 = ctx.R5;
            var tmp12 = 0x0u;
            var tmp13 = tmp11 + tmp12;
            ctx.N = unchecked((int)(tmp13)) < 0;
            ctx.Z = (tmp13) == 0;
            ctx.C = ((tmp13) < (tmp11));
            ctx.V = (((int)(tmp11) ^ (int)(tmp13)) & ((int)(tmp12) ^ (int)(tmp13))) < 0;
            // Writes to the variable chosen by the second argument (R5), not the third, so the
            // third argument is only ever read.
            ctx.R1 = tmp13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80022DDu;
            Funcs.SetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80022DCu)) return;
            // The two-word block is popped first and its values return to R8 and R9 through R3 and
            // R4 before R4 to R6 are restored from the outer block.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            uint sp2 = ctx.R13;
            ctx.R3 = Memory.Read32(sp2 + 0x0, 0x46A146A1u);
            ctx.R4 = Memory.Read32(sp2 + 0x4, 0x46A146A1u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp2, 2);
            ctx.R13 = sp2 + 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint sp3 = ctx.R13;
            ctx.R4 = Memory.Read32(sp3 + 0x0, 0x47004700u);
            ctx.R5 = Memory.Read32(sp3 + 0x4, 0x47004700u);
            ctx.R6 = Memory.Read32(sp3 + 0x8, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp3, 3);
            ctx.R13 = sp3 + 12;
            uint sp4 = ctx.R13;
            ctx.R0 = Memory.Read32(sp4 + 0x0, 0xB500B500u);
            ctx.R13 = sp4 + 4;
            uint _target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0);
            if ((_target & ~1u) != EXIT)
            {
                // Same self-range check, covering 0x080022A2 to 0x080022E7 inclusive.
                if ((_target & ~1u) - 0x080022A2u < 0x046u)
                {
                    throw Recomp.JumpError(
                        "UpdateScriptVarWithVar",
                        0x80022DEu + 8,
                        _target);
                }
                Recomp.IndirectJump(ctx, _target);
            }
        }

        /// <summary>
        /// Passes R0 to R2 straight through to _FlagJudge and returns its result cut to the low
        /// byte; only the link value is saved because no other register must survive the call.
        /// </summary>
        public static void FlagJudge(RecompContext ctx)
        {
            uint EXIT = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            Memory.Write32(sp - 0x4, ctx.R14);
            ctx.R13 = sp - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80022EFu;
            Funcs._FlagJudge(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80022EEu)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Zero-extends the low byte: 0x00000134 becomes 0x34. Since the shifted value has its
            // low 24 bits clear, the bit-23 test always gives C false, and N is always false; only
            // Z varies.
            ctx.R0 = ctx.R0 << 24;
            var tmp1 = ctx.R0 >> 24;
            ctx.N = unchecked((int)(tmp1)) < 0;
            ctx.Z = (tmp1) == 0;
            ctx.C = (ctx.R0 & 0x800000) != 0;
            ctx.R0 = tmp1;
            uint sp1 = ctx.R13;
            // The saved link value is popped into R1 so that R0 keeps the byte result.
            ctx.R1 = Memory.Read32(sp1 + 0x0, 0x0u);
            ctx.R13 = sp1 + 4;
            uint _target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0);
            if ((_target & ~1u) != EXIT)
            {
                // Rejects targets from 0x080022EA to 0x080022F5 inclusive.
                if ((_target & ~1u) - 0x080022EAu < 0x00Cu)
                {
                    throw Recomp.JumpError(
                        "FlagJudge",
                        0x80022ECu + 8,
                        _target);
                }
                Recomp.IndirectJump(ctx, _target);
            }
        }

        /// <summary>
        /// Fetches the script variable chosen by the sign-extended second argument and hands its
        /// value, with the third and fourth arguments, to _FlagJudge, returning the low byte of
        /// that result.
        /// </summary>
        public static void JudgeVarWithImmediate(RecompContext ctx)
        {
            uint EXIT = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            uint tmp = sp - 0xC;
            Memory.Write32(tmp + 0x0, ctx.R4);
            Memory.Write32(tmp + 0x4, ctx.R5);
            Memory.Write32(tmp + 0x8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 3);
            ctx.R13 = sp - 12;
            // The third and fourth arguments move to R4 and R5 to survive GetScriptVarValue; the
            // add of zero sets only V, which is always false here.
            ctx.R4 = ctx.R2;
            var tmp2 = ctx.R3;
            var tmp3 = 0x0u;
            var tmp4 = tmp2 + tmp3;
            ctx.V = (((int)(tmp2) ^ (int)(tmp4)) & ((int)(tmp3) ^ (int)(tmp4))) < 0;
            ctx.R5 = tmp4;
            // Sign-extends the index in place; the bit-15 test reads a bit the left shift already
            // cleared, so C is always false.
            ctx.R1 = ctx.R1 << 16;
            var tmp5 = (uint)((int)(ctx.R1) >> 16);
            ctx.N = unchecked((int)(tmp5)) < 0;
            ctx.Z = (tmp5) == 0;
            ctx.C = (ctx.R1 & 0x8000) != 0;
            ctx.R1 = tmp5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8002307u;
            Funcs.GetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8002306u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R1 = ctx.R4;
            var tmp6 = ctx.R5;
            var tmp7 = 0x0u;
            var tmp8 = tmp6 + tmp7;
            ctx.N = unchecked((int)(tmp8)) < 0;
            ctx.Z = (tmp8) == 0;
            ctx.C = ((tmp8) < (tmp6));
            ctx.V = (((int)(tmp6) ^ (int)(tmp8)) & ((int)(tmp7) ^ (int)(tmp8))) < 0;
            ctx.R2 = tmp8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800230Fu;
            Funcs._FlagJudge(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800230Eu)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // Same byte reduction as in FlagJudge, leaving N and C false.
            ctx.R0 = ctx.R0 << 24;
            var tmp9 = ctx.R0 >> 24;
            ctx.N = unchecked((int)(tmp9)) < 0;
            ctx.Z = (tmp9) == 0;
            ctx.C = (ctx.R0 & 0x800000) != 0;
            ctx.R0 = tmp9;
            uint sp1 = ctx.R13;
            // Restores R4 and R5, then pops the link value into R1, keeping R0 for the byte
            // result.
            ctx.R4 = Memory.Read32(sp1 + 0x0, 0x47084708u);
            ctx.R5 = Memory.Read32(sp1 + 0x4, 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp1, 2);
            ctx.R13 = sp1 + 8;
            uint sp2 = ctx.R13;
            ctx.R1 = Memory.Read32(sp2 + 0x0, 0xB570B570u);
            ctx.R13 = sp2 + 4;
            uint _target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0);
            if ((_target & ~1u) != EXIT)
            {
                // Rejects targets from 0x080022FA to 0x08002317 inclusive.
                if ((_target & ~1u) - 0x080022FAu < 0x01Eu)
                {
                    throw Recomp.JumpError(
                        "JudgeVarWithImmediate",
                        0x800230Eu + 8,
                        _target);
                }
                Recomp.IndirectJump(ctx, _target);
            }
        }

        /// <summary>
        /// Fetches two script variables, both with the first argument in R0, one indexed by the
        /// sign-extended second argument and one by the sign-extended third, and passes both values
        /// with the fourth argument to _FlagJudge, returning the low byte of its result.
        /// </summary>
        public static void JudgeVarWithVar(RecompContext ctx)
        {
            uint EXIT = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            uint tmp = sp - 0x10;
            Memory.Write32(tmp + 0x0, ctx.R4);
            Memory.Write32(tmp + 0x4, ctx.R5);
            Memory.Write32(tmp + 0x8, ctx.R6);
            Memory.Write32(tmp + 0xC, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 4);
            ctx.R13 = sp - 0x10;
            // R8 is saved through R6 into its own stack word, as in UpdateScriptVarWithImmediate.
            ctx.R6 = ctx.R8;
            uint sp1 = ctx.R13;
            Memory.Write32(sp1 - 4, ctx.R6);
            ctx.R13 = sp1 - 4;
            // R6 keeps the first argument, R4 the third (sign-extended below) and R8 the fourth;
            // the second is sign-extended in place in R1 for the first call.
            ctx.R6 = ctx.R0;
            var tmp1 = ctx.R2;
            var tmp2 = 0x0u;
            var tmp3 = tmp1 + tmp2;
            ctx.V = (((int)(tmp1) ^ (int)(tmp3)) & ((int)(tmp2) ^ (int)(tmp3))) < 0;
            ctx.R4 = tmp3;
            ctx.R8 = ctx.R3;
            ctx.R1 = ctx.R1 << 16;
            ctx.R1 = (uint)((int)(ctx.R1) >> 16);
            ctx.R4 = ctx.R4 << 16;
            var tmp4 = (uint)((int)(ctx.R4) >> 16);
            ctx.N = unchecked((int)(tmp4)) < 0;
            ctx.Z = (tmp4) == 0;
            ctx.C = (ctx.R4 & 0x8000) != 0;
            ctx.R4 = tmp4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8002331u;
            Funcs.GetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8002330u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // The first value is kept in R5 while R0 is reloaded with the first argument for the
            // second fetch.
            ctx.R5 = ctx.R0;
            ctx.R0 = ctx.R6;
            var tmp5 = ctx.R4;
            var tmp6 = 0x0u;
            var tmp7 = tmp5 + tmp6;
            ctx.N = unchecked((int)(tmp7)) < 0;
            ctx.Z = (tmp7) == 0;
            ctx.C = ((tmp7) < (tmp5));
            ctx.V = (((int)(tmp5) ^ (int)(tmp7)) & ((int)(tmp6) ^ (int)(tmp7))) < 0;
            ctx.R1 = tmp7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800233Bu;
            Funcs.GetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800233Au)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // _FlagJudge gets the first value in R0, the second in R1 and the fourth argument from
            // R8 in R2.
            ctx.R1 = ctx.R0;
            var tmp8 = ctx.R5;
            var tmp9 = 0x0u;
            var tmp10 = tmp8 + tmp9;
            ctx.N = unchecked((int)(tmp10)) < 0;
            ctx.Z = (tmp10) == 0;
            ctx.C = ((tmp10) < (tmp8));
            ctx.V = (((int)(tmp8) ^ (int)(tmp10)) & ((int)(tmp9) ^ (int)(tmp10))) < 0;
            ctx.R0 = tmp10;
            ctx.R2 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8002345u;
            Funcs._FlagJudge(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8002344u)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            ctx.R0 = ctx.R0 << 24;
            var tmp11 = ctx.R0 >> 24;
            ctx.N = unchecked((int)(tmp11)) < 0;
            ctx.Z = (tmp11) == 0;
            ctx.C = (ctx.R0 & 0x800000) != 0;
            ctx.R0 = tmp11;
            uint sp2 = ctx.R13;
            // Pops the R8 word through R3, then R4 to R6, then the link value into R1.
            ctx.R3 = Memory.Read32(sp2 + 0x0, 0xBC70BC70u);
            ctx.R13 = sp2 + 4;
            ctx.R8 = ctx.R3;
            uint sp3 = ctx.R13;
            ctx.R4 = Memory.Read32(sp3 + 0x0, 0x47084708u);
            ctx.R5 = Memory.Read32(sp3 + 0x4, 0x47084708u);
            ctx.R6 = Memory.Read32(sp3 + 0x8, 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp3, 3);
            ctx.R13 = sp3 + 12;
            uint sp4 = ctx.R13;
            ctx.R1 = Memory.Read32(sp4 + 0x0, 0x0u);
            ctx.R13 = sp4 + 4;
            uint _target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0);
            if ((_target & ~1u) != EXIT)
            {
                // Rejects targets from 0x0800231A to 0x08002351 inclusive.
                if ((_target & ~1u) - 0x0800231Au < 0x038u)
                {
                    throw Recomp.JumpError(
                        "JudgeVarWithVar",
                        0x8002348u + 8,
                        _target);
                }
                Recomp.IndirectJump(ctx, _target);
            }
        }

        /// <summary>
        /// Returns the second word of the eight-byte entry at 0x080B6D90 selected by R0 for inputs
        /// 0 to 0x3A, and 0xFFFFFFFF for any larger unsigned input.
        /// </summary>
        public static void sub_8002354(RecompContext ctx)
        {
            uint EXIT = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            Memory.Write32(sp - 0x4, ctx.R14);
            ctx.R13 = sp - 4;
            ctx.R1 = ctx.R0;
            var tmp1 = ctx.R1;
            var tmp2 = 0x3Au;
            var tmp3 = tmp1 - tmp2;
            ctx.Z = (tmp3) == 0;
            ctx.C = (tmp1 >= tmp2);
            // Taken when C is clear or Z is set, meaning R1 is at most 0x3A unsigned; 0x3A itself
            // still indexes the table, and negative inputs, being huge unsigned values, take the
            // else branch.
            if (!ctx.C || ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 0, 2);
                ctx.R0 = 0x080B6D90u;
                // Entries are eight bytes apart and the added 4 selects the second word: input 2
                // gives 0x10 + 0x080B6D94 = 0x080B6DA4.
                ctx.R1 = ctx.R1 << 3;
                ctx.R0 = ctx.R0 + 0x4u;
                var tmp7 = ctx.R1;
                var tmp8 = ctx.R0;
                var tmp9 = tmp7 + tmp8;
                ctx.N = unchecked((int)(tmp9)) < 0;
                ctx.Z = (tmp9) == 0;
                ctx.C = ((tmp9) < (tmp7));
                ctx.V = (((int)(tmp7) ^ (int)(tmp9)) & ((int)(tmp8) ^ (int)(tmp9))) < 0;
                ctx.R1 = tmp9;
                ctx.R0 = Loads.Word(ctx.R1, 0x47084708u);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // 0 - 1 wraps to 0xFFFFFFFF, leaving N set and Z, C and V clear.
                ctx.R0 = 0x1u;
                var tmp4 = ctx.R0;
                var tmp5 = 0x0u;
                var tmp6 = tmp5 - tmp4;
                ctx.N = unchecked((int)(tmp6)) < 0;
                ctx.Z = (tmp6) == 0;
                ctx.C = (tmp5 >= tmp4);
                ctx.V = (((int)(tmp5) ^ (int)(tmp4)) & ((int)(tmp5) ^ (int)(tmp6))) < 0;
                ctx.R0 = tmp6;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Pops the link value into R1; R0 already holds the result from whichever branch ran.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint sp1 = ctx.R13;
            ctx.R1 = Memory.Read32(sp1 + 0x0, 0x6D906D90u);
            ctx.R13 = sp1 + 4;
            uint _target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0);
            if ((_target & ~1u) != EXIT)
            {
                // Rejects targets from 0x08002356 to 0x08002373 inclusive.
                if ((_target & ~1u) - 0x08002356u < 0x01Eu)
                {
                    throw Recomp.JumpError(
                        "sub_8002354",
                        0x8002366u + 8,
                        _target);
                }
                Recomp.IndirectJump(ctx, _target);
            }
        }

        /// <summary>
        /// Uses the same bound as sub_8002354 but reads the first word of the selected eight-byte
        /// entry, and for inputs above 0x3A returns the fixed value 0x080B7378 without touching
        /// memory.
        /// </summary>
        public static void sub_8002374(RecompContext ctx)
        {
            uint EXIT = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            Memory.Write32(sp - 0x4, ctx.R14);
            ctx.R13 = sp - 4;
            ctx.R1 = ctx.R0;
            var tmp1 = ctx.R1;
            var tmp2 = 0x3Au;
            var tmp3 = tmp1 - tmp2;
            ctx.N = unchecked((int)(tmp3)) < 0;
            ctx.Z = (tmp3) == 0;
            ctx.C = (tmp1 >= tmp2);
            ctx.V = (((int)(tmp1) ^ (int)(tmp2)) & ((int)(tmp1) ^ (int)(tmp3))) < 0;
            if (!ctx.C || ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 0, 2);
                ctx.R0 = 0x080B6D90u;
                // No offset is added here, so input 2 reads from 0x10 + 0x080B6D90 = 0x080B6DA0.
                ctx.R1 = ctx.R1 << 3;
                var tmp7 = ctx.R1;
                var tmp8 = ctx.R0;
                var tmp9 = tmp7 + tmp8;
                ctx.N = unchecked((int)(tmp9)) < 0;
                ctx.Z = (tmp9) == 0;
                ctx.C = ((tmp9) < (tmp7));
                ctx.V = (((int)(tmp7) ^ (int)(tmp9)) & ((int)(tmp8) ^ (int)(tmp9))) < 0;
                ctx.R1 = tmp9;
                ctx.R0 = Loads.Word(ctx.R1, 0x47084708u);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x080B7378u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint sp1 = ctx.R13;
            ctx.R1 = Memory.Read32(sp1 + 0x0, 0x6D906D90u);
            ctx.R13 = sp1 + 4;
            uint _target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0);
            if ((_target & ~1u) != EXIT)
            {
                // Rejects targets from 0x08002376 to 0x08002393 inclusive.
                if ((_target & ~1u) - 0x08002376u < 0x01Eu)
                {
                    throw Recomp.JumpError(
                        "sub_8002374",
                        0x8002386u + 8,
                        _target);
                }
                Recomp.IndirectJump(ctx, _target);
            }
        }
    }
}
