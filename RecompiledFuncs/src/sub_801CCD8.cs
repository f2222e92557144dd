/*
 * Draws a menu-like list into a text window by emulating one guest routine for the AGB CPU,
 * keeping all state in the shared RecompContext registers and flags, guest memory and
 * Scheduler.Cycles. It saves R4-R7, R14, R8 and R9 on the guest stack, reserves 88 bytes of locals
 * and reads a base pointer from the word at 33796676. It then prepares a textbox and prints one
 * header string and one number. It then loops once per list entry, printing a buffered name, a
 * value and an optional extra element per row. It finishes with one more call, restores the saved
 * registers and returns through the popped address.
 */
using AGBModern;
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Intrinsics.X86;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_801CCD8(RecompContext ctx) {
            // The return address with the Thumb bit cleared, kept so the final jump can tell a
            // plain return from any other target.
            uint reference_0 = (ctx.R14 & 0xFFFFFFFE);
            // Each straight-line block adds its fixed cost plus ROM fetch cost before running, so
            // the cycle count tracks the guest timing of this routine.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 5, 1, 2);
            // Pending scheduler events run only when the budget is used up; the same check is
            // repeated at the top of every loop iteration.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4-R7 and R14 as one 20-byte block with the lowest register at the lowest
            // address, matching the pops at the end in reverse order.
            uint r13_0 = ctx.R13;
            uint address_0 = r13_0 - 20;
            Memory.Write32(address_0, ctx.R4);
            Memory.Write32(address_0 + 4, ctx.R5);
            Memory.Write32(address_0 + 8, ctx.R6);
            Memory.Write32(address_0 + 12, ctx.R7);
            Memory.Write32(address_0 + 16, ctx.R14);
            // A multi-word store is charged per word above, so the sequential-access discount for
            // the five consecutive words is taken back here.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address_0, 5);
            ctx.R13 = r13_0 - 20;
            // R8 and R9 are high registers, so they are first moved to R6/R7 and pushed as a
            // second 8-byte block; the epilogue undoes this through R3/R4.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            uint r13_1 = ctx.R13;
            uint address_1 = r13_1 - 8;
            Memory.Write32(address_1, ctx.R6);
            Memory.Write32(address_1 + 4, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address_1, 2);
            ctx.R13 = r13_1 - 8;
            // 88 bytes of locals: sp+0 and sp+4 hold stacked arguments for calls with more than
            // four parameters, and sp+8 is a scratch buffer for entry names.
            ctx.R13 -= 88;
            // R4 keeps this address until the loop, where R6 takes its place; every base-pointer
            // read below loads the word stored there.
            ctx.R4 = 33796676;
            ctx.R0 = Loads.Word(ctx.R4, 15532269);
            ctx.R5 = 157;
            // 157 << 3 = 1256, the offset of the word passed as the window argument to most calls;
            // the loop keeps it in R8.
            ctx.R5 <<= 3;
            
            uint op1_0 = ctx.R0;
            
            uint op2_0 = ctx.R5;
            
            uint result_0 = op1_0 + op2_0;
            // Flags are written exactly as the guest add would leave them, because later guest
            // code reads them from ctx instead of from locals.
            ctx.N = (int)result_0 < 0;
            ctx.Z = result_0 == 0;
            ctx.C = result_0 < op1_0;
            ctx.V = (int)((op1_0 ^ result_0) & (op2_0 ^ result_0)) < 0;
            ctx.R0 = result_0;
            // R0 = the word at base+1256, the only argument handed to the textbox preparation
            // call.
            ctx.R0 = Loads.Word(ctx.R0, 4289855409);
            
            
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is the resume address with bit 0 set, the Thumb marker that the
            // epilogue masks off.
            ctx.R14 = 134335731;
            Funcs.CallPrepareTextbox_8008C54(ctx);
            // If the callee started an unwind and this frame is not the resume point, the method
            // returns at once and skips its own epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134335730)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 3, 0, 2);
            // The base pointer is reloaded after each call, since the callee may have changed the
            // stored word.
            ctx.R0 = Loads.Word(ctx.R4, 1744857088);
            
            uint op1_1 = ctx.R0;
            
            uint op2_1 = ctx.R5;
            
            uint result_1 = op1_1 + op2_1;
            ctx.N = (int)result_1 < 0;
            ctx.Z = result_1 == 0;
            ctx.C = result_1 < op1_1;
            ctx.V = (int)((op1_1 ^ result_1) & (op2_1 ^ result_1)) < 0;
            ctx.R0 = result_1;
            ctx.R0 = Loads.Word(ctx.R0, 4217305950);
            
            
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134335741;
            Funcs.sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134335740)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 3, 1, 2);
            // R2 holds the string address for the header print; R3 gets the window word at
            // base+1256.
            ctx.R2 = 135118444;
            ctx.R0 = Loads.Word(ctx.R4, 1745053699);
            
            uint op1_2 = ctx.R0;
            
            uint op2_2 = ctx.R5;
            
            uint result_2 = op1_2 + op2_2;
            
            ctx.C = result_2 < op1_2;
            ctx.V = (int)((op1_2 ^ result_2) & (op2_2 ^ result_2)) < 0;
            ctx.R0 = result_2;
            ctx.R3 = Loads.Word(ctx.R0, 2415955968);
            
            ctx.R0 = 0;
            // The fifth argument, 0, goes to sp+0 before the call.
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = 10;
            
            // Moving the constant 0 into R1 also sets N and Z as a flag-setting move would.
            uint result_3 = 0;
            ctx.N = (int)result_3 < 0;
            ctx.Z = result_3 == 0;
            ctx.R1 = result_3;
            
            
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134335761;
            // Header string: R0=10, R1=0, R2=135118444, R3=window, stack[0]=0.
            Funcs.PrintStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134335760)) return;
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(8, 3, 6, 2, 5);
            ctx.R3 = Loads.Word(ctx.R4, 408426584);
            ctx.R1 = 1362;
            ctx.R0 = ctx.R3 + ctx.R1;
            // The byte at base+1362 becomes an x-position: a value of 3 gives 3*8+4 = 28 in R0.
            ctx.R0 = Memory.Read8(ctx.R0, 805580804);
            
            ctx.R0 <<= 3;
            ctx.R0 += 4;
            ctx.R2 = 1234;
            ctx.R1 = ctx.R3 + ctx.R2;
            ctx.R6 = 0;
            // Signed halfword at base+1234 plus 1 is the number printed; R6 is cleared so it adds
            // nothing to the address.
            ctx.R2 = Loads.SignedHalfword(ctx.R1 + ctx.R6, 554115335);
            
            ctx.R2 += 1;
            ctx.R1 = 7;
            // Two stacked arguments: stack[0]=7, then stack[1]=the window word from base+1256.
            Memory.Write32(ctx.R13, ctx.R1);
            
            uint op1_3 = ctx.R3;
            
            uint op2_3 = ctx.R5;
            
            uint result_4 = op1_3 + op2_3;
            
            ctx.C = result_4 < op1_3;
            ctx.V = (int)((op1_3 ^ result_4) & (op2_3 ^ result_4)) < 0;
            ctx.R3 = result_4;
            ctx.R1 = Loads.Word(ctx.R3, 553656576);
            
            Memory.Write32(ctx.R13 + 4, ctx.R1);
            ctx.R1 = 0;
            
            // R3=2 with N and Z set from it; R1=0 is the y-position of the header number.
            uint result_5 = 2;
            ctx.N = (int)result_5 < 0;
            ctx.Z = result_5 == 0;
            ctx.R3 = result_5;
            
            
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134335801;
            Funcs.PrintNumOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134335800)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
            // R7 is the entry index, starting at 0 and kept across all calls in the loop.
            ctx.R7 = 0;
            ctx.R0 = Loads.Word(ctx.R4, 406853696);
            ctx.R1 = 1230;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R2 = 0;
            // The entry count is the signed halfword at base+1230.
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3664304744);
            
            uint op1_4 = ctx.R7;
            
            uint op2_4 = ctx.R0;
            
            // Signed compare R7 - count; only N and V are needed because the branch tests N==V.
            // Example: R7=0, count=5 gives -5, N=1, V=0, so the loop runs; count=0 or negative
            // gives N==V and the loop is skipped.
            ctx.N = (int)(op1_4 - op2_4) < 0;
            ctx.V = (int)((op1_4 ^ op2_4) & (op1_4 ^ (op1_4 - op2_4))) < 0;
            // The loop is a do-while guarded by this entry test, so its body never runs for a zero
            // or negative count.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                // R6 takes over the base-pointer address, R9 holds offset 1204 and R8 holds 1256
                // for the whole loop, because the calls overwrite R0-R5.
                ctx.R6 = ctx.R4;
                ctx.R3 = 1204;
                ctx.R9 = ctx.R3;
                ctx.R8 = ctx.R5;
                while (true) {
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(10, 1, 4, 2, 4);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Each iteration reloads the base pointer before computing the entry's table
                // index.
                ctx.R1 = Loads.Word(ctx.R6, 419961096);
                ctx.R4 = 1234;
                ctx.R0 = ctx.R1 + ctx.R4;
                ctx.R3 = 0;
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 419961096);
                
                ctx.R4 -= 2;
                ctx.R0 = ctx.R1 + ctx.R4;
                ctx.R3 = 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 432019904);
                
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                // Index = halfword(base+1234) * halfword(base+1232) + R7, then +4 below. Example:
                // 6, 2 and R7=3 give 6*2+3+4 = 19, so byte 19 after the base is read.
                uint reference_1 = ctx.R2 * ctx.R0;
                ctx.R0 = reference_1;
                ctx.R0 += ctx.R7;
                ctx.R1 += 4;
                ctx.R1 += ctx.R0;
                // R5 holds this entry id for the rest of the iteration; it selects the name, the
                // value table slot and the check in sub_801CFE0.
                ctx.R5 = Memory.Read8(ctx.R1, 472456233);
                
                // The name is written into the 80 bytes above sp+8, which the next print reads
                // back.
                ctx.R0 = ctx.R13 + 8;
                
                uint op1_5 = ctx.R5;
                
                uint op2_5 = 0;
                
                uint result_6 = op1_5 + op2_5;
                
                ctx.C = result_6 < op1_5;
                ctx.V = (int)((op1_5 ^ result_6) & (op2_5 ^ result_6)) < 0;
                ctx.R1 = result_6;
                
                uint result_7 = 0;
                ctx.N = (int)result_7 < 0;
                ctx.Z = result_7 == 0;
                ctx.R2 = result_7;
                
                
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134335863;
                // BufferItemName gets R0=sp+8, R1=entry id, R2=0.
                Funcs.BufferItemName(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134335862)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R6, 473504825);
                
                ctx.R0 += ctx.R9;
                
                uint op1_6 = ctx.R7;
                
                uint op2_6 = 0;
                
                uint result_8 = op1_6 + op2_6;
                ctx.N = (int)result_8 < 0;
                ctx.Z = result_8 == 0;
                ctx.C = result_8 < op1_6;
                ctx.V = (int)((op1_6 ^ result_8) & (op2_6 ^ result_8)) < 0;
                ctx.R1 = result_8;
                
                
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134335873;
                // GetMenuEntryYCoord gets R0=base+1204 and R1=the index, and returns the row
                // position in R0.
                Funcs.GetMenuEntryYCoord(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134335872)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 3, 0, 2);
                
                uint op1_7 = ctx.R0;
                
                uint op2_7 = 0;
                
                uint result_9 = op1_7 + op2_7;
                ctx.C = result_9 < op1_7;
                ctx.V = (int)((op1_7 ^ result_9) & (op2_7 ^ result_9)) < 0;
                ctx.R1 = result_9;
                ctx.R0 = Loads.Word(ctx.R6, 1745053699);
                
                ctx.R0 += ctx.R8;
                ctx.R3 = Loads.Word(ctx.R0, 2415955968);
                
                // stack[0]=0 for the name print, stored before R0 is reused for the x-position 8.
                ctx.R0 = 0;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 8;
                
                uint result_10 = 8;
                ctx.N = (int)result_10 < 0;
                ctx.Z = result_10 == 0;
                ctx.R0 = result_10;
                // R2 points at the name buffered by BufferItemName.
                ctx.R2 = ctx.R13 + 8;
                
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134335893;
                // Name print: R0=8, R1=row position, R2=buffer, R3=window word.
                Funcs.PrintStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134335892)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R6, 473504825);
                
                ctx.R0 += ctx.R9;
                
                uint op1_8 = ctx.R7;
                
                uint op2_8 = 0;
                
                uint result_11 = op1_8 + op2_8;
                ctx.N = (int)result_11 < 0;
                ctx.Z = result_11 == 0;
                ctx.C = result_11 < op1_8;
                ctx.V = (int)((op1_8 ^ result_11) & (op2_8 ^ result_11)) < 0;
                ctx.R1 = result_11;
                
                
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134335903;
                Funcs.GetMenuEntryYCoord(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134335902)) return;
                // The row position is fetched again because the print call may have changed R0-R3.
                Scheduler.Cycles += 8 + CPUTiming.ROMFetch(8, 3, 7, 3, 6);
                ctx.R1 = ctx.R0;
                ctx.R4 = Loads.Word(ctx.R6, 413145248);
                ctx.R2 = 1260;
                ctx.R0 = ctx.R4 + ctx.R2;
                ctx.R0 = Loads.Word(ctx.R0, 1589665472);
                ctx.R3 = 12;
                // x-position = halfword at offset 12 of the object whose pointer is stored at
                // base+1260, times 8, minus 2.
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 939669506);
                
                ctx.R0 <<= 3;
                ctx.R0 -= 2;
                // The printed value is a halfword at offset 80 + 2*entry id from the pointer
                // stored at 33797216.
                ctx.R2 = 33797216;
                ctx.R2 = Loads.Word(ctx.R2, 844116560);
                ctx.R3 = ctx.R5 << 1;
                ctx.R2 += 80;
                
                uint op1_9 = ctx.R2;
                
                uint op2_9 = ctx.R3;
                
                uint result_12 = op1_9 + op2_9;
                ctx.C = result_12 < op1_9;
                ctx.V = (int)((op1_9 ^ result_12) & (op2_9 ^ result_12)) < 0;
                ctx.R2 = result_12;
                ctx.R2 = Loads.Halfword(ctx.R2, 2466288384);
                
                ctx.R3 = 5;
                // stack[0]=5 and stack[1]=the window word; R4 is reused as base+1256 to read that
                // word.
                Memory.Write32(ctx.R13, ctx.R3);
                
                ctx.R4 += ctx.R8;
                ctx.R3 = Loads.Word(ctx.R4, 587408131);
                
                Memory.Write32(ctx.R13 + 4, ctx.R3);
                ctx.R3 = 3;
                
                // R3=3 with N and Z set from it, as a flag-setting move leaves them.
                uint result_13 = 3;
                ctx.N = (int)result_13 < 0;
                ctx.Z = result_13 == 0;
                ctx.R3 = result_13;
                
                
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134335949;
                // PrintNumOnWindow gets R0=x-position, R1=row position, R2=value, R3=3 and the two
                // stacked words.
                Funcs.PrintNumOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134335948)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                
                // The entry id is copied into R0 with a flag-setting add of 0, so the flags
                // reflect the id.
                uint op1_10 = ctx.R5;
                
                uint op2_10 = 0;
                
                uint result_14 = op1_10 + op2_10;
                ctx.N = (int)result_14 < 0;
                ctx.Z = result_14 == 0;
                ctx.C = result_14 < op1_10;
                ctx.V = (int)((op1_10 ^ result_14) & (op2_10 ^ result_14)) < 0;
                ctx.R0 = result_14;
                
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134335955;
                // Only bit 0 of the returned R0 is tested; when it is set, one extra element is
                // drawn for this row.
                Funcs.sub_801CFE0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134335954)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = 1;
                ctx.R1 &= ctx.R0;
                uint reference_2 = ctx.R1;
                ctx.Z = reference_2 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // R0 = base+1204, the same first argument as the earlier row-position calls,
                    // for the same index.
                    ctx.R0 = Loads.Word(ctx.R6, 419436800);
                    ctx.R4 = 1204;
                    ctx.R0 = ctx.R0 + ctx.R4;
                    
                    uint op1_11 = ctx.R7;
                    
                    uint op2_11 = 0;
                    
                    uint result_15 = op1_11 + op2_11;
                    ctx.N = (int)result_15 < 0;
                    ctx.Z = result_15 == 0;
                    ctx.C = result_15 < op1_11;
                    ctx.V = (int)((op1_11 ^ result_15) & (op2_11 ^ result_15)) < 0;
                    ctx.R1 = result_15;
                    
                    
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134335975;
                    Funcs.GetMenuEntryYCoord(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134335974)) return;
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 1, 5, 0, 4);
                    ctx.R2 = ctx.R0;
                    ctx.R1 = Loads.Word(ctx.R6, 14352603);
                    ctx.R3 = 157;
                    ctx.R3 <<= 3;
                    // R0 = the window word at base+1256; R4 goes from 1204 to 1260 to read the
                    // object pointer again.
                    ctx.R0 = ctx.R1 + ctx.R3;
                    ctx.R0 = Loads.Word(ctx.R0, 420026633);
                    ctx.R4 += 56;
                    ctx.R1 = ctx.R1 + ctx.R4;
                    ctx.R1 = Loads.Word(ctx.R1, 1594580747);
                    ctx.R4 = 12;
                    ctx.R3 = Loads.SignedHalfword(ctx.R1 + ctx.R4, 14352603);
                    
                    uint op1_12 = ctx.R3;
                    
                    uint op2_12 = 1;
                    
                    // Halfword at offset 12 minus 1, times 8 below: a halfword of 4 gives (4-1)*8
                    // = 24 in R3.
                    uint result_16 = op1_12 - op2_12;
                    ctx.V = (int)((op1_12 ^ op2_12) & (op1_12 ^ result_16)) < 0;
                    ctx.R3 = result_16;
                    uint shifted_0 = ctx.R3 << 3;
                    // Carry is the last bit shifted out by the shift of 3, which is bit 29 of the
                    // value before shifting.
                    ctx.C = (ctx.R3 & 0x20000000) != 0;
                    ctx.R3 = shifted_0;
                    
                    
                    
                    // stack[0]=10, then R1=8 with flags set; sub_8007B7C gets R0=window, R1=8,
                    // R2=row position, R3=the shifted value.
                    ctx.R1 = 10;
                    Memory.Write32(ctx.R13, ctx.R1);
                    ctx.R1 = 8;
                    
                    uint result_17 = 8;
                    ctx.N = (int)result_17 < 0;
                    ctx.Z = result_17 == 0;
                    ctx.R1 = result_17;
                    
                    
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134336011;
                    Funcs.sub_8007B7C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134336010)) return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                // The index is advanced before the count is reloaded, so a callee that changes
                // base+1230 changes how many rows are drawn.
                ctx.R7 += 1;
                ctx.R0 = Loads.Word(ctx.R6, 406853696);
                ctx.R1 = 1230;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R2 = 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3684359066);
                
                op1_4 = ctx.R7;
                
                op2_4 = ctx.R0;
                
                ctx.N = (int)(op1_4 - op2_4) < 0;
                ctx.V = (int)((op1_4 ^ op2_4) & (op1_4 ^ (op1_4 - op2_4))) < 0;
                // Leaves the loop once index >= count in signed terms, using the same N==V test as
                // the entry check.
                if (ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 3, 1, 2);
            // After the list, the window word at base+1256 is passed to sub_80073E0.
            ctx.R0 = 33796676;
            ctx.R0 = Loads.Word(ctx.R0, 14352603);
            ctx.R3 = 157;
            ctx.R3 <<= 3;
            
            uint op1_13 = ctx.R0;
            
            uint op2_13 = ctx.R3;
            
            uint result_18 = op1_13 + op2_13;
            ctx.N = (int)result_18 < 0;
            ctx.Z = result_18 == 0;
            ctx.C = result_18 < op1_13;
            ctx.V = (int)((op1_13 ^ result_18) & (op2_13 ^ result_18)) < 0;
            ctx.R0 = result_18;
            ctx.R0 = Loads.Word(ctx.R0, 4208720603);
            
            
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134336043;
            Funcs.sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134336042)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // Frees the 88 local bytes; the pops below must follow the pushes in reverse order.
            ctx.R13 += 88;
            uint r13_2 = ctx.R13;
            uint address_2 = r13_2;
            ctx.R3 = Memory.Read32(address_2, 1184974497);
            ctx.R4 = Memory.Read32(address_2 + 4, 1184974497);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address_2, 2);
            ctx.R13 = r13_2 + 8;
            // The saved R8/R9 values come back through R3/R4, mirroring how they were pushed
            // through R6/R7.
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint r13_3 = ctx.R13;
            uint address_3 = r13_3;
            // R4-R7 are restored from the first block, which also undoes the earlier use of R4-R7
            // as scratch.
            ctx.R4 = Memory.Read32(address_3, 1191200512);
            ctx.R5 = Memory.Read32(address_3 + 4, 1191200512);
            ctx.R6 = Memory.Read32(address_3 + 8, 1191200512);
            ctx.R7 = Memory.Read32(address_3 + 12, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address_3, 4);
            ctx.R13 = r13_3 + 16;
            uint r13_4 = ctx.R13;
            uint address_4 = r13_4;
            // The saved R14 is popped into R0 and used as the return target.
            ctx.R0 = Memory.Read32(address_4, 2990846532);
            ctx.R13 = r13_4 + 4;
            uint targ = ctx.R0;
            // Jump cost depends on the target and on whether bit 0 selects Thumb state.
            Scheduler.Cycles += CPUTiming.JumpCycles(targ, (targ & 1) != 0);
            // A target equal to the saved return address ends the method by returning to its C#
            // caller.
            if ((targ & ~(uint)1) != reference_0) {
                // Any other target inside 134335706 up to, but not including, 134336088 raises
                // Recomp.JumpError. Targets outside that range go through Recomp.IndirectJump.
                if ((targ & ~(uint)1) >= 134335706 && (targ & ~(uint)1) < 134336088) {
                    throw Recomp.JumpError("sub_801CCD8", 134336054, targ);
                }
                Recomp.IndirectJump(ctx, targ);
            }
        }
    }
}
