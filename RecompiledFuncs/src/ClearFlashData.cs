/*
 * ClearFlashData and ReadFlashData run guest code as C# against a shared RecompContext. That
 * context holds the guest registers and flags, a guest stack in emulated memory, and a running
 * cycle count kept by the scheduler. Both routines first read the byte at 0x203B0B4 and do their
 * work only when it is nonzero; InitFlash in VBlank_CB.cs writes 1 to that byte once its checks
 * pass. ClearFlashData then calls through a word loaded from 0x0203B028. ReadFlashData splits the
 * length in R2 into 4096-byte chunks, calls ReadFlash once per chunk and once more for any
 * remainder, and returns 0, or 3 when the byte is zero. Each routine ends by popping the saved
 * link value and either ending normally or passing control to IndirectJump.
 */
using static LibRecomp.Recomp;
using static RecompiledFuncs.Funcs;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

using AGBModern;
using LibRecomp;

public static partial class Funcs {
    public static partial class Original {
        public static void ClearFlashData(RecompContext ctx) {
            // The link value has bit 0 cleared, so the popped value at the end can be compared
            // with it to tell an ordinary return from a jump elsewhere.
            uint _return = ctx.R14 & ~1u;
            
            // The entry cost is charged first, and pending scheduler events run as soon as Cycles
            // reaches NextEvent, which keeps event timing in step with guest time.
            Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            
            // The link value is pushed onto the guest stack; the epilogue pops it into R0 and
            // treats it as the jump target.
            uint stack = ctx.R13;
            Memory.Write32(stack - 4, ctx.R14);
            ctx.R13 = stack - 4;
            
            ctx.R0 = 0x203B0B4;
            ctx.R0 = Memory.Read8(ctx.R0, 0xD003D003);
            
            // The comparison is done on 16 bits, but only Z is read afterward, so any nonzero byte
            // leads to the call.
            ushort num = (ushort)ctx.R0; ushort num2 = 0; ushort diff_1 = (ushort)(num - num2);
            ctx.N = (int)diff_1 < 0; ctx.Z = (int)diff_1 == 0; ctx.C = num >= num2;
            ctx.V = ((num ^ num2) & (num ^ diff_1)) >> 15 != 0;
            
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                ctx.R0 = 0x0203B028;
                ctx.R0 = Loads.Word(ctx.R0, 0xFE9BFE9B);
                
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the resume address plus one. If IsUnwinding is set after the call and
                // TryResumeAt rejects the even resume address, the routine returns at once and
                // skips its epilogue.
                ctx.R14 = 134270799u; _call_via_r0(ctx); 
                if (IsUnwinding && !TryResumeAt(134270798u)) return;
            }
            
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            stack = ctx.R13;
            // The saved link value is popped into R0 rather than taken as a direct return, then
            // handled as an indirect jump target.
            ctx.R0 = Memory.Read32(stack, 0);
            ctx.R13 = stack + 4;
            
            uint jrValue = (uint)ctx.R0;
            Cycles += CPUTiming.JumpCycles(jrValue, (jrValue & 1) != 0);
            // A target equal to the caller's return address is a plain return, so the C# method
            // just ends.
            if ((jrValue & ~1u) != _return) {
                // A target inside this range, which holds this routine's own call-site addresses,
                // is reported as a JumpError; any other target goes to IndirectJump.
                if ((jrValue & ~1u) >= 134270782u && (jrValue & ~1u) < 134270812u) throw JumpError("ClearFlashData", 134270800u, jrValue);
                IndirectJump(ctx, jrValue);
            }
        }
        
        public static void ReadFlashData(RecompContext ctx) {
            uint _return = ctx.R14 & ~1u;
            
            Cycles += 2 + CPUTiming.ROMFetch(3, 3, 3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            
            uint stack = ctx.R13;
            
            // R4 through R7 and the link value are stored as one 20-byte block with the lowest
            // register at the lowest address; SequentialSaving then takes cycles back off because
            // the stores are sequential.
            Memory.Write32(stack - 20, ctx.R4);
            Memory.Write32(stack - 20 + 4, ctx.R5);
            Memory.Write32(stack - 20 + 8, ctx.R6);
            Memory.Write32(stack - 20 + 12, ctx.R7);
            Memory.Write32(stack - 20 + 16, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(stack - 20, 5);
            ctx.R13 = stack - 20;
            
            // R8 is saved by a second push made through R7, and the epilogue restores it through
            // R3 before popping the 20-byte block.
            ctx.R7 = ctx.R8;
            
            stack = ctx.R13;
            Memory.Write32(stack - 4, ctx.R7);
            ctx.R13 = stack - 4;
            
            // Arguments move into registers that are preserved across the ReadFlash calls: R6
            // holds the running index from R0, R5 the remaining length from R2, and later R4 the
            // position from R1.
            ctx.R6 = ctx.R0;
            ctx.R5 = ctx.R2;
            
            ctx.R0 = 0x203B0B4;
            ctx.R0 = Memory.Read8(ctx.R0, 0xD022D022);
            
            uint num = ctx.R0; uint num2 = 0u;
            uint diff_1 = num - num2;
            
            ctx.Z = diff_1 == 0;
            ctx.C = num >= num2;
            ctx.V = ((num ^ num2) & (num ^ diff_1)) >> 31 != 0;
            
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // While the byte at 0x203B0B4 is zero, no read is made and the routine returns 3.
                ctx.R0 = 3;
                ctx.N = false; ctx.Z = false;
            } else {
                Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                ctx.R4 = ctx.R1;
                // Lengths of 4095 or less, compared as signed values, skip the loop and go
                // straight to the remainder check, where zero or negative lengths make no call.
                ctx.R0 = 4095u;
                
                uint num3 = ctx.R5; uint num4 = ctx.R0;
                uint diff_2 = num3 - num4;
                
                ctx.N = (int)diff_2 < 0;
                ctx.Z = diff_2 == 0;
                ctx.V = ((num3 ^ num4) & (num3 ^ diff_2)) >> 31 != 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // 128 << 5 is 4096, the chunk size kept in R7, and R8 keeps 4095 as the loop
                    // bound.
                    ctx.R7 = 128u << 5;
                    ctx.R8 = ctx.R0;
                    
                    do {
                        Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                        
                        // Shifting an unsigned value left and then right by 16 keeps only the
                        // index's low 16 bits, so 0x12345 becomes 0x2345.
                        ctx.R0 = ctx.R6 << 16;
                        ctx.R0 = ctx.R0 >> 16;
                        ctx.R1 = 0u;
                        ctx.R2 = ctx.R4;
                        
                        // Adding zero only copies the 4096 chunk length into R3 while setting
                        // flags.
                        uint num5 = ctx.R7; uint num6 = 0u;
                        uint sum_1 = num5 + num6;
                        
                        ctx.N = (int)sum_1 < 0; ctx.Z = sum_1 == 0; ctx.C = sum_1 < num5;
                        ctx.V = ((num5 ^ sum_1) & (num6 ^ sum_1)) >> 31 != 0;
                        ctx.R3 = sum_1;
                        
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134270859u; ReadFlash(ctx);
                        if (IsUnwinding && !TryResumeAt(134270858u)) return;
                        
                        Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        
                        // After each chunk, the index goes up by one, the position moves by 4096
                        // and the remaining length drops by 4096; the loop repeats while more than
                        // 4095 remains. For a length of 10000, two full chunks are read and 1808
                        // is left.
                        ctx.R6 = ctx.R6 + 1;
                        ctx.R4 = ctx.R4 + ctx.R7;
                        ctx.R5 = ctx.R5 - ctx.R7;
                        
                        uint num9 = ctx.R5; uint num10 = ctx.R8;
                        uint diff_4 = num9 - num10;
                        
                        ctx.N = (int)diff_4 < 0; ctx.Z = diff_4 == 0;
                        ctx.V = ((num9 ^ num10) & (num9 ^ diff_4)) >> 31 != 0;
                        if (ctx.Z || ctx.N != ctx.V) {
                            break;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        
                    } while (true);
                }
                
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // A positive remainder, such as the 1808 from the example, is read with one more
                // ReadFlash call using the next index and position.
                uint num7 = ctx.R5; uint num8 = 0;
                uint diff_3 = num7 - num8;
                
                ctx.N = (int)diff_3 < 0; ctx.Z = (int)diff_3 == 0; ctx.C = num7 >= num8;
                ctx.V = ((num7 ^ num8) & (num7 ^ diff_3)) >> 31 != 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                    ctx.R0 = ctx.R6 << 16;
                    ctx.R0 = ctx.R0 >> 16;
                    ctx.R1 = 0;
                    ctx.R2 = ctx.R4;
                    uint edx = ctx.R5;
                    edx = 0 + edx;
                    ctx.N = (int)edx < 0; ctx.Z = edx == 0; ctx.C = edx < ctx.R5;
                    ctx.V = ((ctx.R5 ^ edx) & (0 ^ edx)) >> 31 != 0;
                    ctx.R3 = edx;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134270887u; ReadFlash(ctx);
                    if (IsUnwinding && !TryResumeAt(134270886u)) return;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                
                // Zero in R0 is the result once the reads are done.
                ctx.R0 = 0;
                ctx.N = false; ctx.Z = true;
                
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            
            Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            
            uint sp = ctx.R13;
            // The pops run in reverse of the prologue: first the saved R8 copy, then R4 through R7
            // from the 20-byte block, then the link value into R1.
            ctx.R3 = Memory.Read32(sp, 0xBCF0BCF0);
            ctx.R13 = sp + 4;
            ctx.R8 = ctx.R3;
            
            sp = ctx.R13;
            ctx.R4 = Memory.Read32(sp, 0x47084708);
            ctx.R5 = Memory.Read32(sp + 4, 0x47084708);
            ctx.R6 = Memory.Read32(sp + 8, 0x47084708);
            ctx.R7 = Memory.Read32(sp + 12, 0x47084708);
            Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp + 16;
            
            sp = ctx.R13;
            ctx.R1 = Memory.Read32(sp, 0xB570B570);
            ctx.R13 = sp + 4;

            uint r1_for_ctr = ctx.R1;
            Cycles += CPUTiming.JumpCycles(r1_for_ctr, (r1_for_ctr & 1) != 0);
            if ((r1_for_ctr & ~1u) != _return) {
                // The return check matches ClearFlashData's, using this routine's own address
                // range.
                if ((r1_for_ctr & ~1u) >= 134270814u && (r1_for_ctr & ~1u) < 134270912u) throw JumpError("ReadFlashData", 134270910, ctx.R1);
                IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
