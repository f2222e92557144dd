/*
 * Two routines add a caller-given amount to one signed 16-bit slot in a block that an entity
 * points to, cap the sum at 20, log a message, and refresh status icons. Both work on the shared
 * RecompContext registers and the global Cycles counter. Arguments arrive in R0–R3 and are moved
 * into R8 and R4–R6. The caller's R4–R8 and R14 are saved on the emulated stack and restored
 * before the return jump. If EntityIsValid yields a zero low byte, the work is skipped; every call
 * site sets R14 and, during an unwind, either resumes there or returns at once.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Arguments: R0 is kept in R8 and later passed to the message call, R1 is the entity given
        /// to every callee, R2 picks a halfword slot at offset 28 of the entity's block, and R3 is
        /// the amount added. On exit R4–R8 hold the caller's values, R0 holds the return target and
        /// R3 a copy of the restored R8.
        /// </summary>
        public static void BoostOffensiveStat(RecompContext ctx)
        {
            // Bit 0 is cleared so this can be compared with the popped return target at the end,
            // which is masked the same way.
            uint _returnAddress = ctx.R14 & ~1U;
            // Entry fetch cost is charged first, then due scheduler events run before this routine
            // changes any register or memory.
            Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
            if (NextEvent <= Cycles)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // R4–R7 and R14 are pushed as one 20-byte block, lowest register at the lowest
            // address, in the order the epilogue reads them back.
            uint _stackAddress = ctx.R13 - 20;
            Write32(_stackAddress, ctx.R4);
            Write32(_stackAddress + 4U, ctx.R5);
            Write32(_stackAddress + 8U, ctx.R6);
            Write32(_stackAddress + 12U, ctx.R7);
            Write32(_stackAddress + 16U, ctx.R14);
            // The five stores count as one sequential burst, so the saving for that burst is taken
            // off Cycles.
            Cycles -= CPUTiming.SequentialSaving(_stackAddress, 5);
            // SP is lowered only after the writes, so the block starts exactly at the new SP.
            ctx.R13 -= 20U;
            // R8 goes through R7 into its own 4-byte slot below the block because R8 is
            // overwritten next; the epilogue pops this slot first, so the whole frame is 24 bytes.
            ctx.R7 = ctx.R8;
            Write32(ctx.R13 - 4U, ctx.R7);
            ctx.R13 -= 4U;
            // Arguments move into registers this routine preserves across its calls: R8 keeps R0,
            // R4 the entity, R5 the slot index, R6 the amount.
            ctx.R8 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R5 = ctx.R2;
            ctx.R6 = ctx.R3;
            {
                // Adding zero with flags copies the entity into R0 as EntityIsValid's argument; C
                // and V always come out false because nothing is added.
                uint op1 = ctx.R4;
                uint op2 = 0;
                uint res = op1 + op2;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < op1;
                ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
                ctx.R0 = res;
            }
            // Calling function EntityIsValid
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets this call site's return address with bit 0 set; the resume check below uses
            // the same address with bit 0 clear.
            ctx.R14 = 134705305U;
            Funcs.EntityIsValid(ctx);
            // During an unwind, TryResumeAt decides whether it stops at this call site; if not,
            // the routine returns at once without its epilogue, so its saved registers stay on the
            // emulated stack.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134705304U))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result counts: shifting left by 24 drops the rest, so a
            // return of 256 tests as zero and 511 as non-zero.
            ctx.R0 <<= 24;
            {
                uint op1 = ctx.R0;
                uint op2 = 0;
                uint res = op1 - op2;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = op1 >= op2;
                ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
            }
            // Z set means the entity check failed; only a fetch cost is charged and control falls
            // straight to the epilogue.
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // R7 gets the word at entity+112, the base of the block whose halfword slots are
                // updated below; it is read only after four more calls, relying on R7 keeping its
                // value through them.
                ctx.R7 = Word(ctx.R4 + 112U, 471931937U);
                // Arguments for SubstitutePlaceholderStringTags: R0 a fixed buffer address, R1 the
                // entity, R2 zero.
                ctx.R0 = 33742744U;
                {
                    uint op1 = ctx.R4;
                    uint op2 = 0;
                    uint res = op1 + op2;
                    ctx.C = res < op1;
                    ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
                    ctx.R1 = res;
                }
                {
                    // R2 is zeroed as a flag-setting move: Z always ends set and N always clear.
                    uint res = 0;
                    ctx.N = (int)(res) < 0;
                    ctx.Z = res == 0;
                    ctx.R2 = res;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Calling function SubstitutePlaceholderStringTags
                ctx.R14 = 134705323U;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134705322U))
                {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // PlayOffensiveStatUpEffect gets the entity in R0 and the slot index in R1.
                ctx.R0 = ctx.R4;
                {
                    uint op1 = ctx.R5;
                    uint op2 = 0;
                    uint res = op1 + op2;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < op1;
                    ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
                    ctx.R1 = res;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Calling function PlayOffensiveStatUpEffect
                ctx.R14 = 134705331U;
                Funcs.PlayOffensiveStatUpEffect(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134705330U))
                {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Index zero copies the string from the pointer at 135250104, and any other
                    // index the one from 135250120, into the same buffer at 33742424.
                    uint op1 = ctx.R5;
                    uint op2 = 0;
                    uint res = op1 - op2;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = op1 >= op2;
                    ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
                }
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
                    ctx.R0 = 33742424U;
                    // R1 is read from a pointer slot, so strcpy receives the address stored there,
                    // not 135250104 itself.
                    ctx.R1 = 135250104U;
                    ctx.R1 = Word(ctx.R1, 4225629149U);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Calling function strcpy
                    ctx.R14 = 134705371U;
                    Funcs.strcpy(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134705370U))
                    {
                        return;
                    }
                }
                else
                {
                    Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
                    ctx.R0 = 33742424U;
                    ctx.R1 = 135250120U;
                    ctx.R1 = Word(ctx.R1, 4226481130U);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Calling function strcpy
                    ctx.R14 = 134705345U;
                    Funcs.strcpy(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134705344U))
                    {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // An amount of exactly 1 takes the pointer at 135250148, and any other amount
                    // the one at 135250132; both copies land in the buffer at 33742504.
                    uint op1 = ctx.R6;
                    uint op2 = 1;
                    uint res = op1 - op2;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = op1 >= op2;
                    ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
                }
                // Not-equal after subtracting 1 means R6 != 1; note that zero and negative amounts
                // also take this arm.
                if (!ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
                    ctx.R0 = 33742504U;
                    ctx.R1 = 135250132U;
                    ctx.R1 = Word(ctx.R1, 4224187335U);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Calling function strcpy
                    ctx.R14 = 134705415U;
                    Funcs.strcpy(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134705414U))
                    {
                        return;
                    }
                }
                else
                {
                    Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
                    ctx.R0 = 33742504U;
                    ctx.R1 = 135250148U;
                    ctx.R1 = Word(ctx.R1, 4225170390U);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Calling function strcpy
                    ctx.R14 = 134705385U;
                    Funcs.strcpy(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134705384U))
                    {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                // Slot address = R7 + 28 + 2 × index; for example, index 1 with R7 at 4096 gives
                // 4126. R1 keeps this address for the re-read and the store below.
                ctx.R1 = ctx.R5 << 1;
                ctx.R0 = ctx.R7;
                ctx.R0 += 28U;
                ctx.R1 = ctx.R0 + ctx.R1;
                ctx.R0 = 0;
                // The slot is read sign-extended, so a negative stored value plus the amount still
                // gives the right signed sum; R0 is zero only to form the register offset.
                ctx.R3 = SignedHalfword(ctx.R1 + ctx.R0, 722676499U);
                // The amount is added as a 32-bit value with no check; only the cap below limits
                // it.
                ctx.R3 += ctx.R6;
                {
                    // Only N, Z and V are set, which is all the signed less-or-equal test below
                    // reads.
                    uint op1 = ctx.R3;
                    uint op2 = 19;
                    uint res = op1 - op2;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
                }
                // Signed less-or-equal: sums up to 19 are kept, larger ones become 20. Slot 18
                // plus 3 gives 21, capped to 20. Slot 15 plus 2 gives 17, kept. Negative sums also
                // pass unchanged.
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R3 = 20U;
                }
                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R2 = 0U;
                // Re-reads the same slot so the old value in R0 can be compared with the capped
                // new value in R3.
                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 3490631694U);
                {
                    uint op1 = ctx.R0;
                    uint op2 = ctx.R3;
                    uint res = op1 - op2;
                    // Only Z is produced. Equal means nothing changes, for example an old 20 with
                    // any positive amount, or any value with an amount of zero; an old value above
                    // 20 differs from the capped 20 and is rewritten as 20.
                    ctx.Z = res == 0;
                }
                // Equal branch: no store, and the message pointer comes from 135250544 instead of
                // 135250236.
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 135250544U;
                    // Message call arguments: R2 the text pointer read from a fixed slot, R0 the
                    // routine's first argument, R1 the entity.
                    ctx.R2 = Word(ctx.R0, 471931937U);
                    ctx.R0 = ctx.R8;
                    {
                        uint op1 = ctx.R4;
                        uint op2 = 0;
                        uint res = op1 + op2;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = res < op1;
                        ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
                        ctx.R1 = res;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Calling function TryDisplayDungeonLoggableMessage3_Async
                    ctx.R14 = 134705485U;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134705484U))
                    {
                        return;
                    }
                }
                else
                {
                    // Changed branch: the new value is stored before the message call, not after.
                    Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 2, 0);
                    // Only the low 16 bits of R3 are written; any capped result from 20 down to
                    // -32768 fits.
                    Write16(ctx.R1, (ushort)ctx.R3);
                    ctx.R0 = 135250236U;
                    ctx.R2 = Word(ctx.R0, 471931937U);
                    ctx.R0 = ctx.R8;
                    {
                        uint op1 = ctx.R4;
                        uint op2 = 0;
                        uint res = op1 + op2;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = res < op1;
                        ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
                        ctx.R1 = res;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Calling function TryDisplayDungeonLoggableMessage3_Async
                    ctx.R14 = 134705457U;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134705456U))
                    {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Both message arms rejoin here, so UpdateStatusIconFlags runs with the entity in
                // R0 whether or not the slot changed.
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint op1 = ctx.R4;
                    uint op2 = 0;
                    uint res = op1 + op2;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < op1;
                    ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
                    ctx.R0 = res;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Calling function UpdateStatusIconFlags
                ctx.R14 = 134705491U;
                Funcs.UpdateStatusIconFlags(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134705490U))
                {
                    return;
                }
            }
            // Epilogue, reached both from the failed entity check and after the full update; pops
            // in reverse order of the prologue.
            Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            uint _stackAddress2 = ctx.R13;
            // The R8 slot pushed last is popped through R3, so R3 ends with the same value as the
            // restored R8.
            ctx.R3 = Read32(_stackAddress2, 3169893616U);
            ctx.R13 = ctx.R13 + 4U;
            ctx.R8 = ctx.R3;
            uint _stackAddress3 = ctx.R13;
            // R4–R7 come back from the 20-byte block in push order.
            ctx.R4 = Read32(_stackAddress3, 1191200512U);
            ctx.R5 = Read32(_stackAddress3 + 4U, 1191200512U);
            ctx.R6 = Read32(_stackAddress3 + 8U, 1191200512U);
            ctx.R7 = Read32(_stackAddress3 + 12U, 1191200512U);
            // The four loads count as one sequential burst, mirroring the saving taken in the
            // prologue.
            Cycles -= CPUTiming.SequentialSaving(_stackAddress3, 4);
            ctx.R13 = ctx.R13 + 16U;
            uint _stackAddress4 = ctx.R13;
            // The saved R14 is popped into R0 and used as the jump target, so R0 no longer holds
            // any callee result on exit.
            ctx.R0 = Read32(_stackAddress4, 3262169712U);
            ctx.R13 = ctx.R13 + 4U;
            uint _target = ctx.R0;
            Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0);
            // Usual case: the popped target matches the entry return address and the method simply
            // returns to its C# caller.
            if ((_target & ~1U) != _returnAddress)
            {
                // Unsigned subtraction folds both bounds into one test: targets from 134705286
                // through 134705503 raise JumpError; targets below 134705286 wrap to large values
                // and go to IndirectJump instead.
                if (((_target & ~1U) - 134705286U) < 218U)
                {
                    throw LibRecomp.Recomp.JumpError("BoostOffensiveStat", 134705498U, _target);
                }
                // Any other target, bit 0 included, is handed to IndirectJump together with the
                // current context.
                LibRecomp.Recomp.IndirectJump(ctx, _target);
            }
        }
        /// <summary>
        /// Follows the same steps as BoostOffensiveStat, but with its own effect call, string and
        /// message pointers. Its slot array starts at offset 32 of the entity's block instead of
        /// 28, and its jump-error range starts at 134705506.
        /// </summary>
        public static void BoostDefensiveStat(RecompContext ctx)
        {
            // Masked entry return address, compared with the popped target in the epilogue.
            uint _returnAddress = ctx.R14 & ~1U;
            Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
            if (NextEvent <= Cycles)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // Same 24-byte frame: a 20-byte block for R4–R7 and R14, then a separate R8 slot below
            // it, which the epilogue reads in reverse.
            uint _stackAddress = ctx.R13 - 20;
            Write32(_stackAddress, ctx.R4);
            Write32(_stackAddress + 4U, ctx.R5);
            Write32(_stackAddress + 8U, ctx.R6);
            Write32(_stackAddress + 12U, ctx.R7);
            Write32(_stackAddress + 16U, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(_stackAddress, 5);
            ctx.R13 -= 20U;
            // R8 is saved through R7 before R8 takes the first argument.
            ctx.R7 = ctx.R8;
            Write32(ctx.R13 - 4U, ctx.R7);
            ctx.R13 -= 4U;
            // Same argument mapping: R8 first argument, R4 entity, R5 slot index, R6 amount.
            ctx.R8 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R5 = ctx.R2;
            ctx.R6 = ctx.R3;
            {
                uint op1 = ctx.R4;
                uint op2 = 0;
                uint res = op1 + op2;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < op1;
                ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
                ctx.R0 = res;
            }
            // Calling function EntityIsValid
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return address with bit 0 set; TryResumeAt below checks the same address with bit 0
            // clear.
            ctx.R14 = 134705525U;
            Funcs.EntityIsValid(ctx);
            // An unwind that does not stop here leaves the routine immediately, skipping the
            // epilogue.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134705524U))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of EntityIsValid's result decides whether the update runs.
            ctx.R0 <<= 24;
            {
                uint op1 = ctx.R0;
                uint op2 = 0;
                uint res = op1 - op2;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = op1 >= op2;
                ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
            }
            // Failed check: only the fetch cost is charged and control falls to the epilogue.
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // Same block pointer at entity+112 as the offensive variant; the two routines
                // index it at different offsets.
                ctx.R7 = Word(ctx.R4 + 112U, 471931937U);
                ctx.R0 = 33742744U;
                {
                    uint op1 = ctx.R4;
                    uint op2 = 0;
                    uint res = op1 + op2;
                    ctx.C = res < op1;
                    ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
                    ctx.R1 = res;
                }
                {
                    uint res = 0;
                    ctx.N = (int)(res) < 0;
                    ctx.Z = res == 0;
                    ctx.R2 = res;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Calling function SubstitutePlaceholderStringTags
                ctx.R14 = 134705543U;
                // Placeholder tags are filled with R0 set to the same buffer address, R1 the
                // entity and R2 zero, as in the offensive routine.
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134705542U))
                {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                {
                    uint op1 = ctx.R5;
                    uint op2 = 0;
                    uint res = op1 + op2;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < op1;
                    ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
                    ctx.R1 = res;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Calling function PlayDefensiveStatUpEffect
                ctx.R14 = 134705551U;
                // PlayDefensiveStatUpEffect gets the entity and slot index, like its offensive
                // counterpart.
                Funcs.PlayDefensiveStatUpEffect(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134705550U))
                {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint op1 = ctx.R5;
                    uint op2 = 0;
                    uint res = op1 - op2;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = op1 >= op2;
                    ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
                }
                // Index zero picks the pointer at 135250076, and any other index the one at
                // 135250092, copied into the buffer at 33742424.
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
                    ctx.R0 = 33742424U;
                    ctx.R1 = 135250076U;
                    ctx.R1 = Word(ctx.R1, 4218420079U);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Calling function strcpy
                    ctx.R14 = 134705591U;
                    Funcs.strcpy(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134705590U))
                    {
                        return;
                    }
                }
                else
                {
                    Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
                    ctx.R0 = 33742424U;
                    ctx.R1 = 135250092U;
                    ctx.R1 = Word(ctx.R1, 4219272060U);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Calling function strcpy
                    ctx.R14 = 134705565U;
                    Funcs.strcpy(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134705564U))
                    {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint op1 = ctx.R6;
                    uint op2 = 1;
                    uint res = op1 - op2;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = op1 >= op2;
                    ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
                }
                // An amount other than 1 uses the pointer at 135250132, the same slot the
                // offensive routine uses; an amount of exactly 1 uses 135250148.
                if (!ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
                    ctx.R0 = 33742504U;
                    ctx.R1 = 135250132U;
                    ctx.R1 = Word(ctx.R1, 4216978265U);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Calling function strcpy
                    ctx.R14 = 134705635U;
                    Funcs.strcpy(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134705634U))
                    {
                        return;
                    }
                }
                else
                {
                    Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
                    ctx.R0 = 33742504U;
                    ctx.R1 = 135250148U;
                    ctx.R1 = Word(ctx.R1, 4217961320U);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Calling function strcpy
                    ctx.R14 = 134705605U;
                    Funcs.strcpy(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134705604U))
                    {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                // Slot address = R7 + 32 + 2 × index; for example, index 2 with R7 at 4096 gives
                // 4132.
                ctx.R1 = ctx.R5 << 1;
                ctx.R0 = ctx.R7;
                ctx.R0 += 32U;
                ctx.R1 = ctx.R0 + ctx.R1;
                ctx.R0 = 0;
                // Signed 16-bit read of the old value, then the amount is added in 32 bits.
                ctx.R3 = SignedHalfword(ctx.R1 + ctx.R0, 722676499U);
                ctx.R3 += ctx.R6;
                {
                    uint op1 = ctx.R3;
                    uint op2 = 19;
                    uint res = op1 - op2;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
                }
                // Same cap as the offensive routine: 19 plus 1 gives 20 and is kept, while 19 plus
                // 2 gives 21 and becomes 20.
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R3 = 20U;
                }
                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R2 = 0U;
                // Re-reads the old value; only Z is set by the compare that follows.
                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 3490631694U);
                {
                    uint op1 = ctx.R0;
                    uint op2 = ctx.R3;
                    uint res = op1 - op2;
                    ctx.Z = res == 0;
                }
                // Unchanged value: no store, and the message pointer comes from 135250460; a
                // changed value uses 135250232.
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 135250460U;
                    ctx.R2 = Word(ctx.R0, 471931937U);
                    ctx.R0 = ctx.R8;
                    {
                        uint op1 = ctx.R4;
                        uint op2 = 0;
                        uint res = op1 + op2;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = res < op1;
                        ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
                        ctx.R1 = res;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Calling function TryDisplayDungeonLoggableMessage3_Async
                    ctx.R14 = 134705705U;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134705704U))
                    {
                        return;
                    }
                }
                else
                {
                    Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 2, 0);
                    // Writes the low 16 bits of the capped result into the slot before logging.
                    Write16(ctx.R1, (ushort)ctx.R3);
                    ctx.R0 = 135250232U;
                    ctx.R2 = Word(ctx.R0, 471931937U);
                    ctx.R0 = ctx.R8;
                    {
                        uint op1 = ctx.R4;
                        uint op2 = 0;
                        uint res = op1 + op2;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = res < op1;
                        ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
                        ctx.R1 = res;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Calling function TryDisplayDungeonLoggableMessage3_Async
                    ctx.R14 = 134705677U;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134705676U))
                    {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint op1 = ctx.R4;
                    uint op2 = 0;
                    uint res = op1 + op2;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < op1;
                    ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
                    ctx.R0 = res;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Calling function UpdateStatusIconFlags
                ctx.R14 = 134705711U;
                // Icon flags are refreshed for the entity on both message paths.
                Funcs.UpdateStatusIconFlags(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134705710U))
                {
                    return;
                }
            }
            // Epilogue shared by the failed-check path and the full update.
            Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            uint _stackAddress2 = ctx.R13;
            ctx.R3 = Read32(_stackAddress2, 3169893616U);
            ctx.R13 = ctx.R13 + 4U;
            ctx.R8 = ctx.R3;
            uint _stackAddress3 = ctx.R13;
            ctx.R4 = Read32(_stackAddress3, 1191200512U);
            ctx.R5 = Read32(_stackAddress3 + 4U, 1191200512U);
            ctx.R6 = Read32(_stackAddress3 + 8U, 1191200512U);
            ctx.R7 = Read32(_stackAddress3 + 12U, 1191200512U);
            Cycles -= CPUTiming.SequentialSaving(_stackAddress3, 4);
            ctx.R13 = ctx.R13 + 16U;
            uint _stackAddress4 = ctx.R13;
            // The saved R14 becomes R0 and the jump target.
            ctx.R0 = Read32(_stackAddress4, 3256664604U);
            ctx.R13 = ctx.R13 + 4U;
            uint _target = ctx.R0;
            Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0);
            if ((_target & ~1U) != _returnAddress)
            {
                // Targets from 134705506 through 134705723 raise JumpError under this routine's
                // name; other mismatches go to IndirectJump.
                if (((_target & ~1U) - 134705506U) < 218U)
                {
                    throw LibRecomp.Recomp.JumpError("BoostDefensiveStat", 134705718U, _target);
                }
                // Dispatches any target outside that range through IndirectJump instead of
                // returning.
                LibRecomp.Recomp.IndirectJump(ctx, _target);
            }
        }
    }

}
