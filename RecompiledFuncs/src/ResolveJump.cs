/*
 * Scans a table of 16-byte entries and stops at the first entry whose condition holds, or at the
 * first entry whose tag byte is not 204, 205 or 206. The table is found through the word at offset
 * 40 of the structure passed in R0. Each entry is copied into a 16-byte buffer on the emulated
 * stack, and its tag byte decides how FlagJudge is called, with R8 (the incoming R1) as its first
 * argument. For tag 206, GetScriptVarValue first computes the value to judge from the structure
 * plus 116. When FlagJudge returns a nonzero low byte, FindLabel gets the structure and the
 * entry's signed halfword at offset 2, and the loop ends.
 */
using System.Runtime;

using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void ResolveJump(RecompContext ctx)
        {
            // startPc is the caller's return address with its low bit cleared. The epilogue
            // compares the popped return address against it to choose between a plain C# return
            // and an indirect jump.
            ulong startPc = ctx.R14 & ~1UL;
            Scheduler.Cycles += (1 + ROMFetch(2, 2, 3, 0, 1));
            // Pending scheduler events are serviced before the body runs once the cycle count
            // reaches the next event time. The loop repeats this check at the top of every pass.
            if(Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint stackTop = ctx.R13;
            // Five words are pushed: R4 to R7 at the lowest addresses and R14 at frame+16. The
            // epilogue pops them back in the same layout.
            uint frame = stackTop - 20;
            Write32(frame, ctx.R4);
            Write32(frame + 4, ctx.R5);
            Write32(frame + 8, ctx.R6);
            Write32(frame + 12, ctx.R7);
            Write32(frame + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = stackTop - 20;
            // R8 is moved through R7 and pushed on its own, since R7 has already been saved. After
            // this push and the 16-byte reservation below, R13 sits 40 bytes under its entry
            // value.
            ctx.R7 = ctx.R8;
            uint highTop = ctx.R13;
            Write32(highTop - 4, ctx.R7);
            ctx.R13 = highTop - 4;
            // These 16 bytes hold the copy of the current table entry, and R4 points at them for
            // the whole loop.
            ctx.R13 -= 16;
            ctx.R5 = ctx.R0;
            ctx.R8 = ctx.R1;
            // R5 keeps the structure pointer and R8 the second argument across every call. R6
            // starts at the table address loaded from offset 40 of the structure and moves on by
            // 16 for each entry that does not end the scan.
            ctx.R6 = Word(ctx.R5 + 40, 1181238888u);
            ctx.R4 = ctx.R13;
            uint left, right, result;
while(true){
            Scheduler.Cycles += (3 + ROMFetch(3, 0, 1, 4, 1));
            if(Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Copies one 16-byte entry from R6 into the stack buffer. Three words go through R2,
            // R3 and R7 with sequential-access savings, and the fourth word is copied separately
            // through R1.
            ctx.R0 = ctx.R13;
            ctx.R1 = ctx.R6;
            uint source = ctx.R1;
            ctx.R2 = Read32(source, 1745446921u);
            ctx.R3 = Read32(source + 4, 1745446921u);
            ctx.R7 = Read32(source + 8, 1745446921u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
            ctx.R1 = source + 12;
            uint destination = ctx.R0;
            Write32(destination, ctx.R2);
            Write32(destination + 4, ctx.R3);
            Write32(destination + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(destination, 3);
            ctx.R0 = destination + 12;
            ctx.R1 = Word(ctx.R1, 2015393824u);
            Write32(ctx.R0, ctx.R1);
            // The first byte of the copy is the entry's tag. It is read unsigned, so it ranges
            // from 0 to 255, and it is compared with 204, 205 and 206 in turn.
            ctx.R0 = Read8(ctx.R4, 3507343629u);
            left = ctx.R0;
            right = 204;
            result = left - right;
            ctx.Z = result == 0;
            ctx.C = left >= right;
            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            if(ctx.Z)
            {
                Scheduler.Cycles += (1 + ROMFetch(3, 0, 1, 0, 1));
                // Tag 204: FlagJudge receives R8 in R0, the entry's word at offset 4 in R1, and
                // the constant 2 in R2.
                ctx.R1 = Word(ctx.R13 + 4, 570565122u);
                ctx.R0 = ctx.R8;
                result = 2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R2 = result;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134882445;
                // R14 gets the value following the call site. If the callee leaves IsUnwinding set
                // and TryResumeAt rejects the value one below it, this method returns at once and
                // skips its epilogue.
                Funcs.FlagJudge(ctx);
                if (IsUnwinding)
                {
                    if (!TryResumeAt(134882444)) return;
                }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of FlagJudge's R0 counts, because shifting left by 24 discards
                // the rest. A result of 256 tests as zero, while 1 tests as nonzero.
                ctx.R0 <<= 24;
                ctx.Z = ctx.R0 == 0;
                if(!ctx.Z)
                {
                    Scheduler.Cycles += (1 + ROMFetch(3, 0, 1, 0, 1));
                    ctx.R0 = 2;
                    // The signed halfword at buffer offset 2 goes to FindLabel in R1, with the
                    // structure in R0. After this call the loop exits, and R0 is left as FindLabel
                    // set it.
                    ctx.R1 = SignedHalfword(ctx.R4 + ctx.R0, 4160747519u);
                    left = ctx.R5;
                    right = 0;
                    // Adding zero copies R5 into R0 while setting N and Z from it. C and V come
                    // out false for a zero addend.
                    result = left + right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < left;
                    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                    ctx.R0 = result;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134882461;
                    Funcs.FindLabel(ctx);
                    if (IsUnwinding)
                    {
                        if (!TryResumeAt(134882460)) return;
                    }
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                // A zero judgment leaves this branch for the bottom of the loop, where R6 advances
                // to the next entry.
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                left = ctx.R0;
                right = 205;
                result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                if(ctx.Z)
                {
                    // Tag 205 works like 204, except that R2 is the entry's byte at offset 1
                    // instead of the constant 2.
                    Scheduler.Cycles += (2 + ROMFetch(2, 0, 1, 1, 1));
                    ctx.R1 = Word(ctx.R13 + 4, 1178617408u);
                    ctx.R2 = Read8(ctx.R4 + 1, 4150261599u);
                    ctx.R0 = ctx.R8;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134882477;
                    Funcs.FlagJudge(ctx);
                    if (IsUnwinding)
                    {
                        if (!TryResumeAt(134882476)) return;
                    }
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    ctx.Z = ctx.R0 == 0;
                    if(!ctx.Z)
                    {
                        Scheduler.Cycles += (1 + ROMFetch(3, 0, 1, 0, 1));
                        ctx.R2 = 2;
                        ctx.R1 = SignedHalfword(ctx.R4 + ctx.R2, 4160747519u);
                        left = ctx.R5;
                        right = 0;
                        result = left + right;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < left;
                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                        ctx.R0 = result;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134882493;
                        Funcs.FindLabel(ctx);
                        if (IsUnwinding)
                        {
                            if (!TryResumeAt(134882492)) return;
                        }
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    result = ctx.R0 - 206;
                    ctx.Z = result == 0;
                    if(ctx.Z)
                    {
                        Scheduler.Cycles += (1 + ROMFetch(5, 0, 1, 0, 1));
                        // Tag 206: the word at offset 4 is cut to its low 16 bits and
                        // sign-extended, so 65535 becomes -1. That value and the structure plus
                        // 116 are passed to GetScriptVarValue.
                        ctx.R1 = Word(ctx.R13 + 4, 336139273u);
                        ctx.R1 <<= 16;
                        ctx.R1 = (uint)((int)ctx.R1 >> 16);
                        ctx.R0 = ctx.R5;
                        left = ctx.R0;
                        right = 116;
                        result = left + right;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < left;
                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                        ctx.R0 = result;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134882513;
                        Funcs.GetScriptVarValue(ctx);
                        if (IsUnwinding)
                        {
                            if (!TryResumeAt(134882512)) return;
                        }
                        Scheduler.Cycles += (1 + ROMFetch(3, 0, 1, 0, 1));
                        // The returned value becomes R1 for FlagJudge, with the entry's offset-1
                        // byte in R2. The judgment therefore uses the computed value instead of a
                        // word stored in the entry.
                        left = ctx.R0;
                        right = 0;
                        result = left + right;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < left;
                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                        ctx.R1 = result;
                        ctx.R2 = Read8(ctx.R4 + 1, 4150261599u);
                        ctx.R0 = ctx.R8;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134882523;
                        Funcs.FlagJudge(ctx);
                        if (IsUnwinding)
                        {
                            if (!TryResumeAt(134882522)) return;
                        }
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 <<= 24;
                        ctx.Z = ctx.R0 == 0;
                        if(!ctx.Z)
                        {
                            Scheduler.Cycles += (1 + ROMFetch(3, 0, 1, 0, 1));
                            ctx.R3 = 2;
                            ctx.R1 = SignedHalfword(ctx.R4 + ctx.R3, 4160747519u);
                            left = ctx.R5;
                            right = 0;
                            result = left + right;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = result < left;
                            ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                            ctx.R0 = result;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134882539;
                            Funcs.FindLabel(ctx);
                            if (IsUnwinding)
                            {
                                if (!TryResumeAt(134882538)) return;
                            }
                            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        // Any other tag ends the scan with R0 holding the address of that entry in
                        // the table, not the address of its stack copy.
                        left = ctx.R6;
                        right = 0;
                        result = left + right;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < left;
                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                        ctx.R0 = result;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                }
            }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            // The loop has no count, so it ends only through one of its four break paths.
            ctx.R6 += 16;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
} //end of while(true)...
            Scheduler.Cycles += (3 + ROMFetch(1, 0, 2, 1, 2));
            // Releases the 16-byte buffer, then pops the saved R8 through R3 and the saved R4 to
            // R7, undoing the prologue in reverse order.
            ctx.R13 += 16;
            uint highSlot = ctx.R13;
            ctx.R3 = Read32(highSlot, 3169893616u);
            ctx.R13 = highSlot + 4;
            ctx.R8 = ctx.R3;
            uint restoreBase = ctx.R13;
            ctx.R4 = Read32(restoreBase, 1191724808u);
            ctx.R5 = Read32(restoreBase + 4, 1191724808u);
            ctx.R6 = Read32(restoreBase + 8, 1191724808u);
            ctx.R7 = Read32(restoreBase + 12, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(restoreBase, 4);
            ctx.R13 = restoreBase + 16;
            uint returnSlot = ctx.R13;
            // The saved R14 is popped into R1, so R1 does not keep its value across the return.
            // The epilogue leaves R0 untouched.
            ctx.R1 = Read32(returnSlot, 3037771024u);
            ctx.R13 = returnSlot + 4;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            uint aligned = target & ~1u;
            // A return address equal to startPc means a normal return to the C# caller. Any other
            // target inside this method's 158-byte range starting at 134882402 throws a JumpError,
            // and targets elsewhere go through Recomp.IndirectJump.
            if (aligned != startPc)
            {
                if (aligned >= 134882402 && aligned < 134882402 + 158)
                {
                    throw Recomp.JumpError("ResolveJump", 134882558u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        } /* end ResolveJump(...) */
    } /* end class Original */
} /* end class Funcs */
