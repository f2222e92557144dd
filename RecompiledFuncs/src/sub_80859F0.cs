/*
 * Walks 16 word-sized entries of a table that begins 79244 bytes into the structure pointed to by
 * a fixed global word. For each entry that EntityIsValid accepts, it calls sub_806CE68 with that
 * entry in R0 and a value in R1. The argument from R0 is kept in R6 for the whole loop. When it is
 * 7 or less as a signed number it is passed straight through, and its low three bits are also
 * stored as a byte in a block reached through the entry; otherwise RandInt is called with 8 and
 * its result is passed instead. R4 to R7 and the link register are saved on entry and restored
 * before the return.
 */
#pragma warning disable CS0164 // Unreferenced label
#pragma warning disable CS0649 // Field never assigned
#pragma warning disable CS0162
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_80859F0(RecompContext ctx)
        {
            var returnAddress = ctx.R14 & ~1U;
            
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            
            // Pending events are handled here and again at the top of every loop pass, whenever
            // the accumulated cycle count reaches the next scheduled event.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var stack0 = ctx.R13;
            Memory.Write32(stack0 - 20, ctx.R4);
            Memory.Write32(stack0 - 16, ctx.R5);
            Memory.Write32(stack0 - 12, ctx.R6);
            Memory.Write32(stack0 - 8, ctx.R7);
            Memory.Write32(stack0 - 4, ctx.R14);
            // Storing several registers in a row costs less than separate stores, so the saving
            // reported for the five words is taken back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack0 - 20, 5);
            ctx.R13 = stack0 - 20;
            ctx.R6 = ctx.R0;
            // R5 is the loop index, starting at entry 0.
            ctx.R5 = 0;
            ctx.R0 = 7;
            ctx.R7 = ctx.R6;
            // R7 keeps only the low three bits of the argument, so 5 stays 5 and 13 becomes 5; it
            // is the byte stored in the small-argument path.
            ctx.R7 = ctx.R7 & ctx.R0;
            {
                while (true)
                {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // The global word is read again on every pass, so a change made to it by a
                    // callee is seen by the later entries.
                    ctx.R0 = 33797144;
                    ctx.R0 = Loads.Word(ctx.R0, 1242253835);
                    // Entry addresses step by 4, so index 3 reads from base + 79244 + 12.
                    ctx.R1 = ctx.R5 << 2;
                    ctx.R2 = 79244;
                    
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    
                    ctx.R4 = Loads.Word(ctx.R0, 4156553151);
                    
                    // Adding zero copies the entry into R0 as the argument to EntityIsValid, while
                    // R4 keeps it for the later calls.
                    var cmn0_op1 = ctx.R4;
                    var cmn0_op2 = 0U;
                    var cmn0_sum = cmn0_op1 + cmn0_op2;
                    ctx.N = (cmn0_sum & (1 << 31)) != 0;
                    ctx.Z = cmn0_sum == 0;
                    ctx.C = cmn0_sum < cmn0_op1;
                    ctx.V = (~(cmn0_op1 ^ cmn0_op2) & (cmn0_op1 ^ cmn0_sum)) >> 31 != 0;
                    ctx.R0 = cmn0_sum;
                    
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 holds the address after this call with its low bit set, and TryResumeAt
                    // gets the same address with that bit cleared. If an unwind is in progress and
                    // cannot resume there, the method returns without restoring the saved
                    // registers.
                    ctx.R14 = 134765073;
                    Funcs.EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134765072))
                    {
                        return;
                    }
                    
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of the result, so only that byte
                    // decides validity; an entry whose low byte is zero is skipped.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0;
                    
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        
                        var cmp0_op1 = ctx.R6;
                        var cmp0_op2 = 7U;
                        var cmp0_sub = cmp0_op1 - cmp0_op2;
                        ctx.N = (cmp0_sub & (1 << 31)) != 0;
                        ctx.Z = cmp0_sub == 0;
                        ctx.C = cmp0_op1 >= cmp0_op2;
                        ctx.V = ((cmp0_op1 ^ cmp0_op2) & (cmp0_op1 ^ cmp0_sub)) >> 31 != 0;
                        // Z set or N differing from V is the signed less-or-equal test, so
                        // arguments 0 to 7 and all negative values take this branch, and anything
                        // from 8 up takes the RandInt branch.
                        if (ctx.Z || ctx.N != ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                            // The entry is used as a pointer: the word at its offset 112 points to
                            // another block, and the byte at offset 70 of that block receives R7.
                            ctx.R0 = Loads.Word(ctx.R4 + 112, 1879535623);
                            ctx.R0 = ctx.R0 + 70;
                            
                            Memory.Write8(ctx.R0, (byte)ctx.R7);
                            ctx.R0 = ctx.R4;
                            
                            // Adding zero copies the original argument into R1, so sub_806CE68
                            // receives the entry in R0 and the argument in R1.
                            var add2_op1 = ctx.R6;
                            var add2_op2 = 0U;
                            var add2_sum = add2_op1 + add2_op2;
                            ctx.N = (add2_sum & (1 << 31)) != 0;
                            ctx.Z = add2_sum == 0;
                            ctx.C = add2_sum < add2_op1;
                            ctx.V = (~(add2_op1 ^ add2_op2) & (add2_op1 ^ add2_sum)) >> 31 != 0;
                            ctx.R1 = add2_sum;
                            
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134765123;
                            Funcs.sub_806CE68(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134765122))
                            {
                                return;
                            }
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // 8 is the only argument RandInt receives here, and whatever it
                            // returns becomes R1 for sub_806CE68.
                            ctx.R0 = 8;
                            ctx.N = (ctx.R0 & (1 << 31)) != 0;
                            ctx.Z = ctx.R0 == 0;
                            
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134765089;
                            Funcs.RandInt(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134765088))
                            {
                                return;
                            }
                            
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R1 = ctx.R0;
                            
                            var add3_op1 = ctx.R4;
                            var add3_op2 = 0U;
                            var add3_sum = add3_op1 + add3_op2;
                            ctx.N = (add3_sum & (1 << 31)) != 0;
                            ctx.Z = add3_sum == 0;
                            ctx.C = add3_sum < add3_op1;
                            ctx.V = (~(add3_op1 ^ add3_op2) & (add3_op1 ^ add3_sum)) >> 31 != 0;
                            ctx.R0 = add3_sum;
                            
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134765097;
                            Funcs.sub_806CE68(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134765096))
                            {
                                return;
                            }
                            
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The loop exits once the incremented index is greater than 15 as a signed
                    // number, so indexes 0 through 15 are visited, 16 entries in all.
                    ctx.R5 = ctx.R5 + 1;
                    
                    var cmp1_op1 = ctx.R5;
                    var cmp1_op2 = 15U;
                    var cmp1_sub = cmp1_op1 - cmp1_op2;
                    ctx.N = (cmp1_sub & (1 << 31)) != 0;
                    ctx.Z = cmp1_sub == 0;
                    ctx.C = cmp1_op1 >= cmp1_op2;
                    ctx.V = ((cmp1_op1 ^ cmp1_op2) & (cmp1_op1 ^ cmp1_sub)) >> 31 != 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    
                }
            }
            
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var stack1 = ctx.R13;
            var stack3 = stack1;
            // The four saved registers are read back in the order they were stored. The saved link
            // value is then popped into R0, so R0 carries no result out of this method.
            ctx.R4 = Memory.Read32(stack3, 1191200512);
            ctx.R5 = Memory.Read32(stack3 + 4, 1191200512);
            ctx.R6 = Memory.Read32(stack3 + 8, 1191200512);
            ctx.R7 = Memory.Read32(stack3 + 12, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack3, 4);
            ctx.R13 = stack1 + 16;
            var stack4 = ctx.R13;
            var stack5 = stack4;
            ctx.R0 = Memory.Read32(stack5, 0);
            ctx.R13 = stack4 + 4;
            
            {
                var _target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1U) != 0);
                var _address = _target & ~1U;
                // Returning to the caller needs no indirect jump.
                if (_address != returnAddress)
                {
                    // A jump back into this function's own body is an error.
                    if (_address >= 134765042 && _address < 134765134)
                    {
                        throw Recomp.JumpError("sub_80859F0", 134765132, _target);
                    }
                    Recomp.IndirectJump(ctx, _target);
                }
                return;
            }
        }
    }
}
