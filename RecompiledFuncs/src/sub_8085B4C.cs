/*
 * Stores the count from R3 in a fixed global word. When that count is positive, it fills that many
 * 16-byte records starting at the address in R0. Each record gets a flag byte of 1, a word from
 * the array at R2, a pointer from the array at R1, and a signed halfword read through that
 * pointer; both arrays advance one word per record. R4 to R6 and the link register are saved and
 * restored around the loop, and the method returns through the popped link value.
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
        public static void sub_8085B4C(RecompContext ctx)
        {
            var returnAddress = ctx.R14 & ~1U;
            
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
            
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var stack0 = ctx.R13;
            Memory.Write32(stack0 - 16, ctx.R4);
            Memory.Write32(stack0 - 12, ctx.R5);
            Memory.Write32(stack0 - 8, ctx.R6);
            Memory.Write32(stack0 - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack0 - 16, 4);
            ctx.R13 = stack0 - 16;
            ctx.R5 = ctx.R0;
            ctx.R0 = 33747928;
            // The count is written before the test, so a zero or negative count is still stored
            // even though no records are filled.
            Memory.Write32(ctx.R0, ctx.R3);
            var cmp0_op1 = ctx.R3;
            var cmp0_op2 = 0U;
            var cmp0_sub = cmp0_op1 - cmp0_op2;
            ctx.N = (cmp0_sub & (1 << 31)) != 0;
            ctx.Z = cmp0_sub == 0;
            ctx.C = cmp0_op1 >= cmp0_op2;
            ctx.V = ((cmp0_op1 ^ cmp0_op2) & (cmp0_op1 ^ cmp0_sub)) >> 31 != 0;
            
            // Z set or N differing from V is the signed less-or-equal test against 0, which skips
            // the loop for 0 and for any negative count.
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R6 holds the constant 1 written as the first byte of every record. R4 walks the
                // pointer array from R1, and R1 is reused as the record cursor.
                ctx.R6 = 1;
                ctx.R4 = ctx.R1;
                ctx.R1 = ctx.R5;
                while (true)
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 5, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // Within a record, offset 0 gets the byte 1, offset 4 the word from R2, offset
                    // 8 the halfword and offset 12 the pointer; bytes 1 to 3 are left unwritten.
                    Memory.Write8(ctx.R1, (byte)ctx.R6);
                    
                    var load0_address = ctx.R2;
                    ctx.R0 = Memory.Read32(load0_address, 3422669825);
                    ctx.R2 = load0_address + 4;
                    
                    Memory.Write32(ctx.R1 + 4, ctx.R0);
                    
                    var load1_address = ctx.R4;
                    ctx.R0 = Memory.Read32(load1_address, 621028612);
                    ctx.R4 = load1_address + 4;
                    
                    Memory.Write32(ctx.R1 + 12, ctx.R0);
                    ctx.R5 = 4;
                    
                    // The pointer just read is dereferenced at offset 4, and the halfword there is
                    // sign-extended to 32 bits before being stored.
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R5, 823144720);
                    
                    Memory.Write32(ctx.R1 + 8, ctx.R0);
                    // Records are 16 bytes apart, so a count of 3 fills the records at offsets 0,
                    // 16 and 32 and reads three words from each array.
                    ctx.R1 = ctx.R1 + 16;
                    ctx.R3 = ctx.R3 - 1;
                    var cmp1_op1 = ctx.R3;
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
            
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var stack1 = ctx.R13;
            var stack3 = stack1;
            ctx.R4 = Memory.Read32(stack3, 1191200512);
            ctx.R5 = Memory.Read32(stack3 + 4, 1191200512);
            ctx.R6 = Memory.Read32(stack3 + 8, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack3, 3);
            ctx.R13 = stack1 + 12;
            var stack4 = ctx.R13;
            var stack5 = stack4;
            // The popped link value lands in R0, so R0 holds the return target rather than a
            // result when the method exits.
            ctx.R0 = Memory.Read32(stack5, 4091081688);
            ctx.R13 = stack4 + 4;
            
            {
                var _target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1U) != 0);
                var _address = _target & ~1U;
                // Returning to the caller needs no indirect jump.
                if (_address != returnAddress)
                {
                    // A jump back into this function's own body is an error.
                    if (_address >= 134765390 && _address < 134765440)
                    {
                        throw Recomp.JumpError("sub_8085B4C", 134765434, _target);
                    }
                    Recomp.IndirectJump(ctx, _target);
                }
                return;
            }
        }
    }
}
