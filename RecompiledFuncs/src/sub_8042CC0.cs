using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original //Original Code
    {
        // 0x08042CC0(Func)
        public static void sub_8042CC0(RecompContext ctx)
        {
            // The entry R14 with bit 0 cleared is kept as the expected return target; the value
            // popped at the end is compared with it to choose between a plain return and an
            // indirect jump.
            uint LR = ctx.R14 & ~1u;
            
            // 0x08042CC0
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 3, 2, 1);
            // Once the cycle count reaches the next event time, pending scheduler events run
            // before the body. Each loop head repeats this check so that long runs still service
            // events.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            
            // 0x08042CC0
            uint sp = ctx.R13;
            // Saves R4–R7 and R14 as five words below R13, with the lowest register at the lowest
            // address, so that the pops at the end restore them in the same order. R13 is moved
            // down only after all five writes.
            Memory.Write32(sp - 20 + 0, ctx.R4);
            Memory.Write32(sp - 20 + 4, ctx.R5);
            Memory.Write32(sp - 20 + 8, ctx.R6);
            Memory.Write32(sp - 20 + 12, ctx.R7);
            Memory.Write32(sp - 20 + 16, ctx.R14);
            // The cycle count is reduced by what CPUTiming.SequentialSaving returns for these five
            // consecutive stores.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 20, 5);
            ctx.R13 = sp - 20;
            
            // 0x08042CC2
            ctx.R7 = ctx.R9;
            
            // 0x08042CC4
            ctx.R6 = ctx.R8;
            
            // 0x08042CC6
            uint sp_2 = ctx.R13;
            // R8 and R9 are first copied into R6 and R7 and saved as two more words. The exit code
            // pops them into R3/R4 and copies them back, which is why R4–R7 are saved first and
            // restored last.
            Memory.Write32(sp_2 - 8 + 0, ctx.R6);
            Memory.Write32(sp_2 - 8 + 4, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_2 - 8, 2);
            ctx.R13 = sp_2 - 8;
            
            // 0x08042CC8
            ctx.R13 -= 4;
            
            // 0x08042CCA
            ctx.R7 = 0;
            
            // 0x08042CCC
            ctx.R2 = 33797140;
            
            // 0x08042CCE
            ctx.R1 = Loads.Word(ctx.R2 + 0, 671098880);
            
            // 0x08042CD0
            ctx.R0 = Loads.Word(ctx.R1 + 4, 3489845250);
            
            // 0x08042CD2
            uint result = ctx.R0;
            // R7 becomes the routine's result and starts at 0. If the word at offset 4 of the
            // structure is nonzero, R7 is set to 1 and the word is decremented and written back:
            // for example, 3 becomes 2 with R7 = 1, while 0 is left alone.
            ctx.Z = result == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else /*block_1*/
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                // 0x08042CD6
                ctx.R7 = 1;
                
                // 0x08042CD8
                ctx.R0 -= 1;
                
                // 0x08042CDA
                Memory.Write32(ctx.R1 + 4, ctx.R0);
            }
            
            // 0x08042CDC
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // R5 counts entries from 0 against the word at offset 8 of the structure. The
            // comparison is signed, so a count of 0 or a negative count skips the loop entirely.
            ctx.R5 = 0;
            
            // 0x08042CE2
            ctx.R0 = Loads.Word(ctx.R2 + 0, 1116029573);
            
            // 0x08042CE4
            ctx.R0 = Loads.Word(ctx.R0 + 8, 3661093431);
            
            // 0x08042CE6
            uint tmp = ctx.R5;
            uint result_3 = (uint)((int)tmp - (int)(ctx.R0));
            
            // 0x08042CE8
            ctx.N = (int)result_3 < 0;
            
            // 0x08042CE8
            ctx.V = (int)((tmp ^ (ctx.R0)) & (tmp ^ result_3)) < 0;
            // N == V after R5 - count means R5 >= count in signed terms; this branch only charges
            // cycles and falls through to block_15.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else /*block_3*/
            {
                // Loop set-up. R6 keeps the cell address 33797140 so that the structure pointer is
                // reloaded on every pass. R4 is the byte offset of the entry (4 per entry), R9
                // holds -152 as the lower limit, and R8 holds 65384, which is -152 as a 16-bit
                // value (65536 - 152).
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 0, 1);
                // 0x08042CEA
                ctx.R6 = ctx.R2;
                
                // 0x08042CEC
                ctx.R0 = 152;
                
                // 0x08042CEE
                ctx.R0 = (uint)(0 - (int)ctx.R0);
                
                // 0x08042CF0
                ctx.R9 = ctx.R0;
                
                // 0x08042CF2
                ctx.R4 = 0;
                
                // 0x08042CF4
                ctx.R1 = 65384;
                
                // 0x08042CF6
                ctx.R8 = ctx.R1;
                
                // One pass per entry: adjust and limit its halfword, possibly mark the result as
                // 1, call sub_800E8AC for it, then advance.
                while (true) // loop_start_4
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 1, 3, 1, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    
                    // 0x08042CF8
                    ctx.R3 = Loads.Word(ctx.R6 + 0, 469900290);
                    
                    // 0x08042CFA
                    ctx.R0 = ctx.R3 + ctx.R4;
                    // R2 addresses the halfword at structure + 140 + R4, and R1 (read below) is
                    // the word at structure + 76 + R4. The halfword is reduced by that word and
                    // stored back, keeping only the low 16 bits.
                    ctx.R2 = ctx.R0;
                    
                    // 0x08042CFC
                    ctx.R2 = ctx.R2 + 140;
                    
                    // 0x08042D00
                    ctx.R0 = ctx.R3;
                    
                    // 0x08042D02
                    ctx.R0 = ctx.R0 + 76;
                    
                    // 0x08042D04
                    ctx.R0 = ctx.R0 + ctx.R4;
                    
                    // 0x08042D06
                    ctx.R1 = Loads.Word(ctx.R0 + 0, 440408640);
                    
                    // 0x08042D08
                    ctx.R0 = Loads.Halfword(ctx.R2 + 0, 2148565008);
                    
                    // 0x08042D0A
                    ctx.R0 -= ctx.R1;
                    
                    // 0x08042D0C
                    Memory.Write16(ctx.R2 + 0, (ushort)ctx.R0);
                    
                    // 0x08042D0E
                    ctx.R0 <<= 16;
                    
                    // 0x08042D10
                    ctx.R0 = (uint)((int)ctx.R0 >> 16);
                    
                    // 0x08042D12
                    uint tmp_3 = ctx.R0;
                    // The stored value is sign-extended from 16 bits before it is compared with
                    // -152. For example, halfword 100 minus word 300 stores 0xFF38, which reads
                    // back as -200.
                    uint result_5 = (uint)((int)tmp_3 - (int)(ctx.R9));
                    
                    // 0x08042D14
                    ctx.N = (int)result_5 < 0;
                    
                    // 0x08042D16
                    ctx.Z = result_5 == 0;
                    
                    // 0x08042D16
                    ctx.V = (int)((tmp_3 ^ (ctx.R9)) & (tmp_3 ^ result_5)) < 0;
                    // This is a signed greater-than test. A value above -152 takes this path,
                    // reaches the R7 = 1 step after the else block, and then block_13; for
                    // example, -100 makes the routine's result 1.
                    if ((!ctx.Z && ctx.N == ctx.V))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else /*block_8*/
                    {
                        // At or below -152, the entry is reset according to the word at offset 4
                        // of the structure (the counter decremented at entry). If that word is
                        // greater than zero the halfword becomes 152; if it is zero or negative,
                        // it becomes 65384 (-152). Neither path sets R7.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // 0x08042D18
                        ctx.R0 = Loads.Word(ctx.R3 + 4, 3708280071);
                        uint tmp_5 = ctx.R0;
                        uint result_6 = (uint)((int)tmp_5 - (int)(uint)(int)0);
                        
                        // 0x08042D1A
                        ctx.N = (int)result_6 < 0;
                        
                        // 0x08042D1A
                        ctx.Z = result_6 == 0;
                        
                        // 0x08042D1A
                        ctx.V = (int)((tmp_5 ^ (uint)(int)0) & (tmp_5 ^ result_6)) < 0;
                        // Z or N != V after word - 0 means the word is zero or negative in signed
                        // terms; that case takes the clamp to R8 below.
                        if ((ctx.Z || ctx.N != ctx.V))
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else /*block_11*/
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                            // 0x08042D1E
                            ctx.R0 = 152;
                            
                            // 0x08042D20
                            Memory.Write16(ctx.R2 + 0, (ushort)ctx.R0);
                            
                            // 0x08042D22
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // Jumping to block_13 skips the R7 = 1 step, so an entry reset to 152
                            // does not by itself make the result 1.
                            goto block_13;
                        }
                        
                        // 0x08042D24
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                        // R8 still holds 65384 from the set-up, so the halfword is pinned at -152.
                        ctx.R0 = ctx.R8;
                        
                        // 0x08042D28
                        Memory.Write16(ctx.R2 + 0, (ushort)ctx.R0);
                        
                        // 0x08042D2A
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto block_13;
                    }
                    
                    // 0x08042D2C
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // This step is reached only when the entry's value stayed above -152.
                    ctx.R7 = 1;
                    
                    // All paths join here. The structure pointer is reloaded, R0 gets the word at
                    // structure + 12 + R4, and R2 is pointed again at the entry's halfword at
                    // structure + 140 + R4.
                    block_13: // loop_footer
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 3, 0, 2);
                    
                    // 0x08042D2E
                    ctx.R2 = Loads.Word(ctx.R6 + 0, 806105100);
                    
                    // 0x08042D30
                    ctx.R0 = ctx.R2;
                    
                    // 0x08042D32
                    ctx.R0 = ctx.R0 + 12;
                    
                    // 0x08042D34
                    ctx.R0 = ctx.R0 + ctx.R4;
                    
                    // 0x08042D36
                    ctx.R0 = Loads.Word(ctx.R0 + 0, 831271308);
                    
                    // 0x08042D38
                    ctx.R1 = ctx.R4;
                    
                    // 0x08042D3A
                    ctx.R1 = ctx.R1 + 140;
                    uint tmp_7 = ctx.R2;
                    uint tmp2_7 = ctx.R1;
                    uint res_7 = (uint)((int)(uint)(int)tmp_7 + (int)(uint)(int)tmp2_7);
                    // This addition updates only C and V; N and Z are set a few steps later from
                    // the zero that is moved into R3.
                    ctx.C = res_7 < tmp_7;
                    ctx.V = (int)((tmp_7 ^ res_7) & (tmp2_7 ^ res_7)) < 0;
                    ctx.R2 = res_7;
                    
                    // 0x08042D3C
                    ctx.R1 = 0;
                    
                    // 0x08042D3E
                    Memory.Write32(ctx.R13 + 0, ctx.R1);
                    
                    // 0x08042D40
                    uint result_13 = 0;
                    ctx.N = (int)result_13 < 0;
                    ctx.Z = result_13 == 0;
                    
                    // 0x08042D42
                    ctx.R3 = result_13;
                    
                    // 0x08042D44
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    
                    // 0x08042D46
                    ctx.R14 = 134491467;
                    // sub_800E8AC receives R0 = the word at +12, R1 = 0, R2 = a pointer to the
                    // entry's halfword, R3 = 0, and a zero word in the stack slot at R13. R14 is
                    // set to the next step with bit 0 set, and the resume check below uses the
                    // same value with bit 0 cleared.
                    Funcs.sub_800E8AC(ctx);
                    // If the call left an unwind in progress that cannot resume at this point, the
                    // routine returns at once, skipping the remaining steps and its register
                    // restore.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134491466))
                        return;
                    
                    // 0x08042D48
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                    // Advances to the next entry: 4 more bytes of offset and one more in the
                    // count.
                    ctx.R4 = ctx.R4 + 4;
                    ctx.R5 = ctx.R5 + 1;
                    
                    // 0x08042D52
                    ctx.R0 = Loads.Word(ctx.R6 + 0, 1116029573);
                    
                    // 0x08042D54
                    ctx.R0 = Loads.Word(ctx.R0 + 8, 3687766990);
                    
                    // 0x08042D56
                    uint tmp_9 = ctx.R5;
                    // The count is reloaded through R6 on every pass, so a change made to it
                    // during the call is seen. The loop continues while R5 < count, compared
                    // signed.
                    uint result_9 = (uint)((int)tmp_9 - (int)(ctx.R0));
                    
                    // 0x08042D58
                    ctx.N = (int)result_9 < 0;
                    
                    // 0x08042D58
                    ctx.V = (int)((tmp_9 ^ (ctx.R0)) & (tmp_9 ^ result_9)) < 0;
                    if (ctx.N == ctx.V)
                    {
                        break; /* block_15 */
                    }
                    else /*block_14*/
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        continue; /* loop_start_4 */
                    }
                }
            }
            
            // block_15 runs whether or not the loop ran. It passes R0 = the word at 33797144 plus
            // 98800 to sub_800E90C.
            block_15: // block_15
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 1, 2, 1);
            
            // 0x08042D5A
            ctx.R0 = 33797144;
            
            // 0x08042D5E
            ctx.R0 = Loads.Word(ctx.R0 + 0, 406853696);
            
            // 0x08042D60
            ctx.R1 = 98800;
            uint tmp_14 = ctx.R0;
            uint result_15 = (uint)((int)tmp_14 + (int)(ctx.R1));
            uint tmp_16 = result_15;
            
            // 0x08042D62
            ctx.N = (int)tmp_16 < 0;
            ctx.Z = tmp_16 == 0;
            
            // 0x08042D62
            ctx.C = tmp_16 < tmp_14;
            ctx.V = (int)((tmp_14 ^ tmp_16) & (ctx.R1 ^ tmp_16)) < 0;
            
            // 0x08042D64
            ctx.R0 = tmp_16;
            
            // 0x08042D66
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            
            // 0x08042D68
            ctx.R14 = 134491491;
            Funcs.sub_800E90C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134491490))
                return;
            
            // 0x08042D6A
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Adding 0 to R7 copies it into R0 and sets the flags from it, so R0 holds the 0 or 1
            // decided above.
            uint tmp_18 = ctx.R7;
            uint result_18 = (uint)((int)tmp_18 + (int)(uint)(int)0);
            uint tmp_19 = result_18;
            
            // 0x08042D6C
            ctx.N = (int)tmp_19 < 0;
            ctx.Z = tmp_19 == 0;
            
            // 0x08042D6C
            ctx.C = tmp_19 < tmp_18;
            ctx.V = (int)((tmp_18 ^ tmp_19) & ((uint)(int)0 ^ tmp_19)) < 0;
            
            // 0x08042D6E
            ctx.R0 = tmp_19;
            // Drops the stack-argument slot before the pops, which must mirror the pushes: R8/R9
            // via R3/R4, then R4–R7, then the saved R14 into R1. Using R1 for the return target
            // leaves the result in R0 intact.
            ctx.R13 = ctx.R13 + 4;
            
            // 0x08042D72
            var tmp3_18 = ctx.R13;
            var tmp4_22 = tmp3_18;
            ctx.R3 = Memory.Read32(tmp4_22, 1184974497);
            ctx.R4 = Memory.Read32(tmp4_22 + 4, 1184974497);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp4_22, 2);
            ctx.R13 = tmp3_18 + 8;
            
            // 0x08042D76
            ctx.R8 = ctx.R3;
            
            // 0x08042D78
            ctx.R9 = ctx.R4;
            
            // 0x08042D7A
            var tmp3_23 = ctx.R13;
            var tmp4_27 = tmp3_23;
            ctx.R4 = Memory.Read32(tmp4_27, 1191724808);
            ctx.R5 = Memory.Read32(tmp4_27 + 4, 1191724808);
            ctx.R6 = Memory.Read32(tmp4_27 + 8, 1191724808);
            ctx.R7 = Memory.Read32(tmp4_27 + 12, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp4_27, 4);
            ctx.R13 = tmp3_23 + 16;
            
            // 0x08042D7C
            var tmp3_28 = ctx.R13;
            var tmp4_32 = tmp3_28;
            ctx.R1 = Memory.Read32(tmp4_32, 0);
            ctx.R13 = tmp3_28 + 4;
            uint target_30 = ctx.R1;
            // The jump cost depends on the target and on whether its bit 0 is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(target_30, (target_30 & 1u) != 0);
            
            // A target equal to the entry R14 is a normal return and needs nothing more.
            if ((target_30 & ~1u) != LR)
            {
                // The unsigned subtraction makes this a single range check, because targets below
                // 0x08042CC2 wrap to large values. Only targets from 0x08042CC2 through 0x08042D7B
                // (0x08042CC2 + 0xBA - 1), which lie inside this routine's own body, throw.
                if ((target_30 & ~1u) - 0x08042CC2u < 0xBAu)
                    throw Recomp.JumpError("sub_8042CC0", 0x08042D70, target_30);
                
                // Any other target is handed to Recomp.IndirectJump.
                Recomp.IndirectJump(ctx, target_30);
            }
        }
        // 0x08042D7C(Func)
        public static void sub_8042D7C(RecompContext ctx)
        {
            // Captures the return target in the same way as sub_8042CC0, to be checked against the
            // popped value at the end.
            uint LR = ctx.R14 & ~1u;
            
            // 0x08042D7C
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            
            // 0x08042D7C
            uint sp_34 = ctx.R13;
            // Saves R4, R5, R6 and R14 as four words below R13; block_23 pops the first three, and
            // the fourth becomes the return target.
            Memory.Write32(sp_34 - 16 + 0, ctx.R4);
            Memory.Write32(sp_34 - 16 + 4, ctx.R5);
            Memory.Write32(sp_34 - 16 + 8, ctx.R6);
            Memory.Write32(sp_34 - 16 + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_34 - 16, 4);
            ctx.R13 = sp_34 - 16;
            
            // 0x08042D7E
            ctx.R1 = 33797140;
            
            // 0x08042D80
            ctx.R0 = Loads.Word(ctx.R1 + 0, 3491876897);
            uint tmp_0 = ctx.R0;
            uint result_2 = (uint)((int)tmp_0 - (int)0);
            uint tmp_2 = result_2;
            
            // 0x08042D82
            ctx.N = (int)tmp_2 < 0;
            ctx.Z = tmp_2 == 0;
            
            // 0x08042D82
            ctx.C = tmp_0 >= 0;
            ctx.V = (int)((tmp_0 ^ ((uint)(int)0)) & (tmp_0 ^ tmp_2)) < 0;
            // A zero structure pointer goes straight to block_23, which only restores registers
            // and returns. Because this routine stores zero there at the end, a second call does
            // nothing further.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_23;
            }
            else /*block_17*/
            {
                // R5 counts entries against the word at offset 8 of the structure. A count of 0 or
                // less jumps to block_21 without running the loop.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // 0x08042D84
                ctx.R5 = 0;
                
                // 0x08042D86
                ctx.R0 = Loads.Word(ctx.R0 + 8, 3658865173);
                
                // 0x08042D88
                uint tmp_4 = ctx.R5;
                uint result_6 = (uint)((int)tmp_4 - (int)(ctx.R0));
                uint tmp_6 = result_6;
                
                // 0x08042D8A
                ctx.N = (int)tmp_6 < 0;
                ctx.Z = tmp_6 == 0;
                
                // 0x08042D8A
                ctx.C = tmp_4 >= ctx.R0;
                ctx.V = (int)((tmp_4 ^ (ctx.R0)) & (tmp_4 ^ tmp_6)) < 0;
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_21;
                }
                else /*block_18*/
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // 0x08042D8C
                    ctx.R6 = ctx.R1;
                    
                    // Each pass reloads the structure pointer through R6, reads the word at
                    // structure + 12 + R5*4, and passes it to sub_800E9A8.
                    while (true) // loop_start_19
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 3, 0, 2);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        
                        // 0x08042D8E
                        ctx.R0 = Loads.Word(ctx.R6 + 0, 806105100);
                        
                        // 0x08042D90
                        ctx.R4 = ctx.R5 << 2;
                        
                        // 0x08042D92
                        ctx.R0 = ctx.R0 + 12;
                        // R4 = R5 * 4 is the entry offset; the code uses it again after the call
                        // to reread the same entry.
                        uint tmp_11 = ctx.R0;
                        uint tmp2_11 = ctx.R4;
                        uint res_11 = (uint)((int)(uint)(int)tmp_11 + (int)(uint)(int)tmp2_11);
                        ctx.N = (int)res_11 < 0;
                        ctx.Z = res_11 == 0;
                        ctx.C = res_11 < tmp_11;
                        ctx.V = (int)((tmp_11 ^ res_11) & (tmp2_11 ^ res_11)) < 0;
                        ctx.R0 = res_11;
                        
                        // 0x08042D94
                        ctx.R0 = Loads.Word(ctx.R0 + 0, 4261805573);
                        
                        // 0x08042D96
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        
                        // 0x08042D98
                        ctx.R14 = 134491551;
                        Funcs.sub_800E9A8(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134491550))
                            return;
                        
                        // 0x08042D9A
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Only the low byte of sub_800E9A8's R0 matters, because shifting left by
                        // 24 keeps just bits 0–7. For example, a result of 0x100 counts as zero,
                        // and sub_800DC14 is not called.
                        ctx.R0 <<= 24;
                        
                        // 0x08042D9C
                        uint result_15 = ctx.R0 & 0xff000000;
                        ctx.Z = result_15 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else /*block_22*/
                        {
                            // For a nonzero low byte, the same entry word is read again after the
                            // call and passed to sub_800DC14.
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
                            // 0x08042D9E
                            ctx.R0 = Loads.Word(ctx.R6 + 0, 419436800);
                            
                            // 0x08042DA0
                            ctx.R0 = ctx.R0 + 12;
                            uint tmp_16 = ctx.R0;
                            uint tmp2_16 = ctx.R4;
                            uint res_16 = (uint)((int)(uint)(int)tmp_16 + (int)(uint)(int)tmp2_16);
                            ctx.N = (int)res_16 < 0;
                            ctx.Z = res_16 == 0;
                            ctx.C = res_16 < tmp_16;
                            ctx.V = (int)((tmp_16 ^ res_16) & (tmp2_16 ^ res_16)) < 0;
                            ctx.R0 = res_16;
                            
                            // 0x08042DA2
                            ctx.R0 = Loads.Word(ctx.R0 + 0, 4281532210);
                            
                            // 0x08042DA4
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            
                            // 0x08042DA6
                            ctx.R14 = 134491569;
                            Funcs.sub_800DC14(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134491568))
                                return;
                        }
                        
                        // 0x08042DA8
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                        // Moves to the next entry. The count is reread on every pass, and the loop
                        // runs while R5 < count, compared signed.
                        ctx.R5 = ctx.R5 + 1;
                        
                        // 0x08042DB0
                        ctx.R0 = Loads.Word(ctx.R6 + 0, 1116029573);
                        
                        // 0x08042DB2
                        ctx.R0 = Loads.Word(ctx.R0 + 8, 3689602026);
                        
                        // 0x08042DB4
                        uint tmp_18 = ctx.R5;
                        uint result_18 = (uint)((int)tmp_18 - (int)(ctx.R0));
                        uint tmp_19 = result_18;
                        
                        // 0x08042DB6
                        ctx.N = (int)tmp_19 < 0;
                        ctx.Z = tmp_19 == 0;
                        
                        // 0x08042DB6
                        ctx.C = tmp_18 >= ctx.R0;
                        ctx.V = (int)((tmp_18 ^ (ctx.R0)) & (tmp_18 ^ tmp_19)) < 0;
                        if (ctx.N == ctx.V)
                        {
                            break; /* block_20 */
                        }
                        else /*block_19*/
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            continue; /* loop_start_19 */
                        }
                    }
                }
            }
            
            // Reached after the loop or when the count is not positive. In both cases R0 holds the
            // count last read from offset 8 when sub_800DBBC is called.
            block_21: // block_21
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            
            // 0x08042DB8
            ctx.R14 = 134491583;
            Funcs.sub_800DBBC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134491582))
                return;
            
            // 0x08042DBA
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
            // The structure is then released: the pointer at 33797140 is passed to MemoryFree in
            // R0, and the cell address is reloaded into R4 for the store that follows.
            ctx.R4 = 33797140;
            
            // 0x08042DBC
            ctx.R0 = Loads.Word(ctx.R4 + 0, 4212390675);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            
            // 0x08042DBE
            ctx.R14 = 134491591;
            Funcs.MemoryFree(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134491590))
                return;
            
            // 0x08042DC0
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The cell is set to zero after the free, which the check at the start of this routine
            // treats as nothing to release.
            uint result_37 = 0;
            ctx.N = (int)result_37 < 0;
            ctx.Z = result_37 == 0;
            
            // 0x08042DC2
            ctx.R0 = result_37;
            
            // 0x08042DC4
            Memory.Write32(ctx.R4 + 0, ctx.R0);
            
            // Restores R4–R6 from the first three words saved at entry.
            block_23: // block_23
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            
            // 0x08042DC6
            var tmp3_38 = ctx.R13;
            var tmp4_42 = tmp3_38;
            ctx.R4 = Memory.Read32(tmp4_42, 1191200512);
            ctx.R5 = Memory.Read32(tmp4_42 + 4, 1191200512);
            ctx.R6 = Memory.Read32(tmp4_42 + 8, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp4_42, 3);
            ctx.R13 = tmp3_38 + 12;
            
            // 0x08042DC8
            var tmp3_43 = ctx.R13;
            var tmp4_47 = tmp3_43;
            // The saved R14 is popped into R0, so R0 carries no result from this routine on
            // return.
            ctx.R0 = Memory.Read32(tmp4_47, 3021255700);
            ctx.R13 = tmp3_43 + 4;
            uint target_45 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target_45, (target_45 & 1u) != 0);
            
            if ((target_45 & ~1u) != LR)
            {
                // Uses the same wrap-around range check as above; targets from 0x08042D7E through
                // 0x08042DD3 (0x08042D7E + 0x56 - 1) throw.
                if ((target_45 & ~1u) - 0x08042D7Eu < 0x56u)
                    throw Recomp.JumpError("sub_8042D7C", 0x08042DCE, target_45);
                
                Recomp.IndirectJump(ctx, target_45);
            }
        }
        // 0x08042DD4(Func)
        public static void sub_8042DD4(RecompContext ctx)
        {
            // Captures the return target in the same way as the other two routines.
            uint LR = ctx.R14 & ~1u;
            
            // 0x08042DD4
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 3, 2, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            
            // 0x08042DD4
            uint sp_49 = ctx.R13;
            // Saves R4–R7 and R14. The three arguments in R0–R2 are then moved to R5–R7, because
            // R0–R2 are reused as scratch registers in the loop.
            Memory.Write32(sp_49 - 20 + 0, ctx.R4);
            Memory.Write32(sp_49 - 20 + 4, ctx.R5);
            Memory.Write32(sp_49 - 20 + 8, ctx.R6);
            Memory.Write32(sp_49 - 20 + 12, ctx.R7);
            Memory.Write32(sp_49 - 20 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_49 - 20, 5);
            ctx.R13 = sp_49 - 20;
            
            // 0x08042DD6
            ctx.R5 = ctx.R0;
            
            // 0x08042DD8
            ctx.R6 = ctx.R1;
            
            // 0x08042DDA
            ctx.R7 = ctx.R2;
            
            // 0x08042DDC
            ctx.R2 = 0;
            
            // 0x08042DDE
            ctx.R0 = 33797144;
            
            // 0x08042DE0
            ctx.R12 = ctx.R0;
            
            // 0x08042DE2
            ctx.R3 = 1476;
            
            // Scans up to three 16-byte slots starting at offset 1476 of the block whose pointer
            // is the word at 33797144. R2 is the slot number and R3 the byte offset, so the slots
            // sit at 1476, 1492 and 1508; the block pointer is reloaded through R12 on every pass.
            while (true) // loop_start_50
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                
                // 0x08042DE4
                ctx.R1 = ctx.R12;
                
                // 0x08042DE6
                ctx.R0 = Loads.Word(ctx.R1 + 0, 1747019809);
                
                // 0x08042DE8
                ctx.R4 = ctx.R0 + ctx.R3;
                
                // 0x08042DEA
                ctx.R1 = Loads.Word(ctx.R4 + 0, 1111507520);
                
                // 0x08042DEC
                ctx.R0 = 1;
                
                // 0x08042DEE
                ctx.R0 = (uint)(0 - (int)ctx.R0);
                
                // 0x08042DF0
                uint result_52 = (uint)((int)ctx.R1 - (int)(ctx.R0));
                ctx.Z = result_52 == 0;
                // A slot is free when its first word equals -1 (0xFFFFFFFF, computed as 0 - 1);
                // any other value moves on to the next slot.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else /*block_1*/
                {
                    // The first free slot is filled: +0 gets the first argument, +12 the second,
                    // +4 the third, and +8 the R0 that sub_800E6D8 returns when given the first
                    // argument. The scan then stops, so only one slot is claimed per call.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 2, 0);
                    // 0x08042DF4
                    Memory.Write32(ctx.R4 + 0, ctx.R5);
                    
                    // 0x08042DF6
                    Memory.Write32(ctx.R4 + 12, ctx.R6);
                    
                    // 0x08042DF8
                    Memory.Write32(ctx.R4 + 4, ctx.R7);
                    
                    // 0x08042DFA
                    uint tmp_7 = ctx.R5;
                    uint tmp2_7 = 0;
                    uint res_7 = (uint)((int)(uint)(int)tmp_7 + (int)(uint)(int)tmp2_7);
                    ctx.N = (int)res_7 < 0;
                    ctx.Z = res_7 == 0;
                    ctx.C = res_7 < tmp_7;
                    ctx.V = (int)((tmp_7 ^ res_7) & (tmp2_7 ^ res_7)) < 0;
                    ctx.R0 = res_7;
                    
                    // 0x08042DFC
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    
                    // 0x08042DFE
                    ctx.R14 = 134491649;
                    Funcs.sub_800E6D8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134491648))
                        return;
                    
                    // 0x08042E00
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                    Memory.Write32(ctx.R4 + 8, ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break; /* block_5 */
                }
                
                // 0x08042E04
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Moves to the next slot: 16 bytes further on, with the slot number increased by
                // one.
                ctx.R3 = ctx.R3 + 16;
                ctx.R2 = ctx.R2 + 1;
                
                // 0x08042E0A
                uint tmp_13 = ctx.R2;
                uint result_14 = (uint)((int)tmp_13 - (int)(uint)(int)2);
                
                // 0x08042E0C
                ctx.N = (int)result_14 < 0;
                ctx.Z = result_14 == 0;
                
                // 0x08042E0C
                ctx.C = tmp_13 >= 2;
                ctx.V = (int)((tmp_13 ^ (uint)(int)2) & (tmp_13 ^ result_14)) < 0;
                // Stops when R2 - 2 is positive in signed terms, that is, after the third slot: R2
                // = 3 breaks, while R2 = 1 or 2 continues. If no slot is free, nothing is written.
                if ((!ctx.Z && ctx.N == ctx.V))
                {
                    break; /* block_7 */
                }
                else /*block_6*/
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    continue; /* loop_start_50 */
                }
            }
            
            // Both exits of the loop join here to restore R4–R7.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            
            // 0x08042E16
            var tmp3_16 = ctx.R13;
            var tmp4_20 = tmp3_16;
            ctx.R4 = Memory.Read32(tmp4_20, 1191200512);
            ctx.R5 = Memory.Read32(tmp4_20 + 4, 1191200512);
            ctx.R6 = Memory.Read32(tmp4_20 + 8, 1191200512);
            ctx.R7 = Memory.Read32(tmp4_20 + 12, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp4_20, 4);
            ctx.R13 = tmp3_16 + 16;
            
            // 0x08042E18
            var tmp3_21 = ctx.R13;
            var tmp4_25 = tmp3_21;
            // The saved R14 is popped into R0, so on return R0 holds that target rather than
            // sub_800E6D8's result.
            ctx.R0 = Memory.Read32(tmp4_25, 0);
            ctx.R13 = tmp3_21 + 4;
            uint target_26 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target_26, (target_26 & 1u) != 0);
            
            if ((target_26 & ~1u) != LR)
            {
                // Targets from 0x08042DD6 through 0x08042E19 (0x08042DD6 + 0x44 - 1) lie inside
                // this routine and throw; any other mismatched target goes to Recomp.IndirectJump.
                if ((target_26 & ~1u) - 0x08042DD6u < 0x44u)
                    throw Recomp.JumpError("sub_8042DD4", 0x08042E18, target_26);
                
                Recomp.IndirectJump(ctx, target_26);
            }
        }
    }
}
