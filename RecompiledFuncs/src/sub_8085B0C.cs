/*
 * Copies 25 bytes from a fixed address into a 28-byte buffer on the stack, then treats the buffer
 * as a zero-terminated list of bytes. For each byte before the first zero, it calls
 * SetFacingDirection with the argument received in R0 and that byte. It then calls
 * DungeonWaitFrames_Async with 6 and 70, so every facing change is followed by a wait. R4, R5 and
 * the link register are saved around the work, and the buffer is released before they are
 * restored. Every call site returns at once when an unwind is in progress that cannot resume at
 * that call.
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
        public static void sub_8085B0C(RecompContext ctx)
        {
            var returnAddress = ctx.R14 & ~1U;
            
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
            
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var stack0 = ctx.R13;
            Memory.Write32(stack0 - 12, ctx.R4);
            Memory.Write32(stack0 - 8, ctx.R5);
            Memory.Write32(stack0 - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack0 - 12, 3);
            ctx.R13 = stack0 - 12;
            // The 28 bytes reserved below the saved registers hold the copied list, and R13 points
            // at its first byte until it is released at the end.
            ctx.R13 = ctx.R13 - 28;
            
            var add0_op1 = ctx.R0;
            var add0_op2 = 0U;
            var add0_sum = add0_op1 + add0_op2;
            ctx.C = add0_sum < add0_op1;
            ctx.V = (~(add0_op1 ^ add0_op2) & (add0_op1 ^ add0_sum)) >> 31 != 0;
            // Adding zero moves the incoming argument into R5, which survives the calls and is
            // handed to SetFacingDirection again on each pass.
            ctx.R5 = add0_sum;
            
            // memcpy gets the stack buffer as destination in R0, the fixed source in R1 and a
            // length of 25 in R2.
            ctx.R1 = 135295832;
            ctx.R0 = ctx.R13;
            ctx.R2 = 25;
            ctx.N = (ctx.R2 & (1 << 31)) != 0;
            ctx.Z = ctx.R2 == 0;
            
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134765341;
            Funcs.memcpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134765340))
            {
                return;
            }
            
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = ctx.R13;
            ctx.R0 = Memory.Read8(ctx.R0, 3490500620);
            var cmp0_op1 = ctx.R0;
            var cmp0_op2 = 0U;
            var cmp0_sub = cmp0_op1 - cmp0_op2;
            ctx.N = (cmp0_sub & (1 << 31)) != 0;
            ctx.Z = cmp0_sub == 0;
            ctx.C = cmp0_op1 >= cmp0_op2;
            ctx.V = ((cmp0_op1 ^ cmp0_op2) & (cmp0_op1 ^ cmp0_sub)) >> 31 != 0;
            
            // A list whose first byte is zero skips the loop entirely and goes straight to
            // cleanup.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R4 is the cursor into the buffer and moves one byte per pass.
                ctx.R4 = ctx.R13;
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // The current list byte goes in R1, and the saved argument goes in R0 for
                    // SetFacingDirection.
                    ctx.R1 = Memory.Read8(ctx.R4, 4160747519);
                    
                    var add1_op1 = ctx.R5;
                    var add1_op2 = 0U;
                    var add1_sum = add1_op1 + add1_op2;
                    ctx.N = (add1_sum & (1 << 31)) != 0;
                    ctx.Z = add1_sum == 0;
                    ctx.C = add1_sum < add1_op1;
                    ctx.V = (~(add1_op1 ^ add1_op2) & (add1_op1 ^ add1_sum)) >> 31 != 0;
                    ctx.R0 = add1_sum;
                    
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134765359;
                    Funcs.SetFacingDirection(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134765358))
                    {
                        return;
                    }
                    
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Both arguments to DungeonWaitFrames_Async are fixed: 6 in R0 and 70 in R1.
                    ctx.R0 = 6;
                    ctx.R1 = 70;
                    ctx.N = (ctx.R1 & (1 << 31)) != 0;
                    ctx.Z = ctx.R1 == 0;
                    
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134765367;
                    Funcs.DungeonWaitFrames_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134765366))
                    {
                        return;
                    }
                    
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // The next byte is checked only after the wait. A list of 2, 5, 0 therefore
                    // makes two facing changes, each followed by a wait, and then stops.
                    ctx.R4 = ctx.R4 + 1;
                    ctx.R0 = Memory.Read8(ctx.R4, 3522417139);
                    var cmp1_op1 = ctx.R0;
                    var cmp1_op2 = 0U;
                    var cmp1_sub = cmp1_op1 - cmp1_op2;
                    ctx.N = (cmp1_sub & (1 << 31)) != 0;
                    ctx.Z = cmp1_sub == 0;
                    ctx.C = cmp1_op1 >= cmp1_op2;
                    ctx.V = ((cmp1_op1 ^ cmp1_op2) & (cmp1_op1 ^ cmp1_sub)) >> 31 != 0;
                    if (ctx.Z)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    
                }
            }
            
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Releasing the buffer first puts R13 back on the saved R4, R5 and link register
            // words.
            ctx.R13 = ctx.R13 + 28;
            var stack1 = ctx.R13;
            var stack3 = stack1;
            ctx.R4 = Memory.Read32(stack3, 1191200512);
            ctx.R5 = Memory.Read32(stack3 + 4, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack3, 2);
            ctx.R13 = stack1 + 8;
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
                    if (_address >= 134765326 && _address < 134765388)
                    {
                        throw Recomp.JumpError("sub_8085B0C", 134765380, _target);
                    }
                    Recomp.IndirectJump(ctx, _target);
                }
                return;
            }
        }
    }
}
