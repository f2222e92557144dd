/*
 * Reads one byte from a structure reached through the word at offset 112 of the pointer passed in
 * R0, and returns 1 or 0 in R0 depending on that byte. Values above 36 go straight to 0. Values 0
 * through 36 index a word table whose entry must match one of two case addresses: one gives 1, the
 * other gives 0, and any other entry raises a switch error. Cycle costs are added to the scheduler
 * as the method runs, and pending events are handled on entry. The link register is pushed and
 * later popped into R1, so the result in R0 survives the return.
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
        public static void ShouldRunMonsterAI(RecompContext ctx)
        {
            // The caller's return address with its low bit cleared, compared against the popped
            // target at the end to decide whether a plain return is enough.
            var returnAddress = ctx.R14 & ~1U;
            
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
            
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var stack0 = ctx.R13;
            Memory.Write32(stack0 - 4, ctx.R14);
            ctx.R13 = stack0 - 4;
            
            // R0 comes in as a pointer; the word at its offset 112 is itself a pointer, and the
            // byte read sits 164 bytes past it.
            ctx.R0 = Loads.Word(ctx.R0 + 112, 2013296640);
            ctx.R0 = ctx.R0 + 164;
            
            ctx.R0 = Memory.Read8(ctx.R0, 3629373523);
            var cmp1_op1 = ctx.R0;
            var cmp1_op2 = 36U;
            var cmp1_sub = cmp1_op1 - cmp1_op2;
            ctx.Z = cmp1_sub == 0;
            ctx.C = cmp1_op1 >= cmp1_op2;
            ctx.V = ((cmp1_op1 ^ cmp1_op2) & (cmp1_op1 ^ cmp1_sub)) >> 31 != 0;
            var returnsTrue = false;
            // C set with Z clear is an unsigned higher-than test: a byte of 40 gives C=1 and Z=0
            // and leads to a result of 0, while 36 gives Z=1 and falls through to the table.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each table entry is four bytes, so the byte is scaled by 4 and added to the
                // fixed table base; a byte of 3 reads the word 12 bytes past that base.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134765164;
                
                
                var add2_op1 = ctx.R0;
                var add2_op2 = ctx.R1;
                var add2_sum = add2_op1 + add2_op2;
                ctx.C = add2_sum < add2_op1;
                ctx.V = (~(add2_op1 ^ add2_op2) & (add2_op1 ^ add2_sum)) >> 31 != 0;
                ctx.R0 = add2_sum;
                
                
                ctx.R0 = Loads.Word(ctx.R0, 0);
                
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The low bit is masked off before matching, so an entry with that bit set still
                // selects the same case.
                var switch_variable7 = ctx.R0 & ~1U;
                switch (switch_variable7)
                {
                    // Begin jump table
                    case 134765316:
                        // This case leaves returnsTrue false, so the shared code below sets R0 to
                        // 0.
                        break;
                    case 134765312:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 1;
                        ctx.N = (ctx.R0 & (1 << 31)) != 0;
                        ctx.Z = ctx.R0 == 0;
                        
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        returnsTrue = true;
                        break;
                    // End jump table
                    default:
                        throw Recomp.SwitchError("ShouldRunMonsterAI", 134765156, ctx.R0);
                }
            }
            // Reached both from the above-36 path and from the first table case.
            if (!returnsTrue)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                var mov_op2 = 0U;
                ctx.N = (mov_op2 & (1 << 31)) != 0;
                ctx.Z = mov_op2 == 0;
                ctx.R0 = mov_op2;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var stack8 = ctx.R13;
            // The saved link value is popped into R1, not R0, so the 0 or 1 result stays in R0 for
            // the caller.
            ctx.R1 = Memory.Read32(stack8, 0);
            ctx.R13 = stack8 + 4;
            
            {
                var _target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1U) != 0);
                var _address = _target & ~1U;
                // Returning to the caller needs no indirect jump.
                if (_address != returnAddress)
                {
                    // A jump back into this function's own body is an error.
                    if (_address >= 134765138 && _address < 134765322)
                    {
                        throw Recomp.JumpError("ShouldRunMonsterAI", 134765320, _target);
                    }
                    Recomp.IndirectJump(ctx, _target);
                }
                return;
            }
        }
    }
}
