/*
 * Three Thumb routines run against the shared RecompContext registers and flags, the Memory bus
 * and Scheduler's cycle counter. Each step first adds its cycle cost and calls HandleEvents once
 * Cycles reaches NextEvent. call_r3 jumps to the address in R3. TrackStop, when bit 0x80 of a flag
 * byte is set, walks a linked list of records, calls a routine through call_r3 for some of them,
 * clears fields, and zeroes the list head. ChnVolSetAsm scales two bytes of the R4 record into two
 * clamped 0–255 values. Each routine returns by comparing its exit target with the return address
 * it captured on entry.
 */
namespace RecompiledFuncs;


using System;
using System.Numerics;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using System.Runtime.Intrinsics.Arm;
using AGBModern;
using static LibRecomp.Recomp;
using LibRecomp;

public static partial class Funcs {


    // Statically recompiled functions
    public static partial class Original {
    
    // Function: call_r3
    // .thumb_func
    // thumb_func_start call_r3
    // 	bx r3
    public static void call_r3(RecompContext ctx) {
        // Bit 0 marks a Thumb address, so it is masked off here and on the target before the two
        // are compared.
        uint jr_return = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            HandleEvents(ctx);
        }
        uint jr_target = ctx.R3;
        Scheduler.Cycles += CPUTiming.JumpCycles(jr_target, (jr_target & 1u) != 0);
        // A target equal to the caller's return address needs no dispatch; the C# return already
        // resumes the caller.
        if ((jr_target & ~1u) != jr_return) {
            // Unsigned subtraction wraps low addresses to huge values, so one compare covers both
            // bounds: 0x080AEB70 gives 2 < 14 and throws, while 0x080AEB60 wraps to 0xFFFFFFF2 and
            // passes on to IndirectJump.
            if ((jr_target & ~1u) - 0x080AEB6Eu < 14u) throw JumpError("call_r3", 0x080AEB6Cu, jr_target);
            IndirectJump(ctx, jr_target);
        }
        return;
    }
    
    // Function: TrackStop
    // .thumb_func
    // thumb_func_start TrackStop
    // 	push {r4, r5, r6, lr}
    public static void TrackStop(RecompContext ctx) {
        uint jr_return = ctx.R14 & ~1u;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2,1,2,0,1);
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            HandleEvents(ctx);
        }
        { // PUSH
            // Stores R4, R5, R6 and R14 upward from sp-16, so the saved R14 sits highest and is
            // popped last.
            uint sp = ctx.R13;
            uint addr = sp - 4*4;
            Memory.Write32(addr, ctx.R4);
            addr += 4;
            Memory.Write32(addr, ctx.R5);
            addr += 4;
            Memory.Write32(addr, ctx.R6);
            addr += 4;
            Memory.Write32(addr, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 4*4, 4);
            ctx.R13 = sp - 4*4;
        } // END PUSH
        { 
            // Adding zero copies R1 into R5, the record base used for the rest of the routine;
            // only C and V are updated, and both come out false.
            uint a = ctx.R1;
            uint b = 0x00000000u;
            uint result = a + b;
            ctx.C = result < a;
            ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
            ctx.R5 = result;
        }
        ctx.R1 = Memory.Read8(ctx.R5 + 0x00000000u, 0x42084208u);
        ctx.R0 = 0x00000080u;
        { // TST
            uint result = ctx.R0 & ctx.R1;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
        } // END TST
        // When bit 0x80 of the record's first byte is clear, nothing is written and the routine
        // goes straight to restoring registers.
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            goto L_Exit;
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
        // The word at R5+0x20 is the head of a list whose next link sits at offset 0x34 of each
        // node.
        ctx.R4 = Loads.Word(ctx.R5 + 0x00000020u, 0xD011D011u);
        { // CMP
            uint a = ctx.R4;
            uint b = 0x00000000u;
            uint result = a - b;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = a >= b;
            ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
        } // END CMP
        // An empty list skips the loop but still stores the zero head back at L_StoreHead.
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            goto L_StoreHead;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
        // R6 stays zero throughout and supplies the value for every clearing store below.
        ctx.R6 = 0x00000000u;
    L_Loop:
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
        // Events are checked once per node, so a long list cannot hold back scheduled events.
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            HandleEvents(ctx);
        }
        ctx.R0 = Memory.Read8(ctx.R4 + 0x00000000u, 0xD009D009u);
        { // CMP
            uint a = ctx.R0;
            uint b = 0x00000000u;
            uint result = a - b;
            ctx.Z = result == 0;
            ctx.C = a >= b;
            ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
        } // END CMP
        // A node whose first byte is already zero skips both the call and the byte clear, but
        // still gets its +0x2C word zeroed.
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            goto L_Next;
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2,0,1,0,1);
        ctx.R0 = Memory.Read8(ctx.R4 + 0x00000001u, 0x40184018u);
        ctx.R3 = 0x00000007u;
        { // AND
            uint result = ctx.R0 & ctx.R3;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R0 = result;
        } // END AND
        // If the low three bits of byte 1 are zero, the call is skipped but the first byte is
        // still cleared; otherwise R0 carries those bits, 1 to 7, into the call.
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            goto L_Clear;
        }
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1,1,2,2,1);
        // The routine address comes from two loads: a pointer stored at 0x03007FF0, then the word
        // at offset 0x2C of what it points to.
        ctx.R3 = 0x03007FF0u;
        ctx.R3 = Loads.Word(ctx.R3 + 0x00000000u, 0xF7FFF7FFu);
        ctx.R3 = Loads.Word(ctx.R3 + 0x0000002Cu, 0xFFE2FFE2u);
        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
        // R14 is set with bit 0 so that, once masked, it matches the resume address passed to
        // TryResumeAt below.
        ctx.R14 = 0x080AEBA9u;
        Funcs.call_r3(ctx);
        // If the call unwound and execution cannot resume here, TrackStop returns at once without
        // finishing the list.
        if (IsUnwinding && !TryResumeAt(0x080AEBA8u)) {
            return;
        }
    L_Clear:
        Scheduler.Cycles += CPUTiming.ROMFetch(0,1,0,0,0);
        Memory.Write8(ctx.R4 + 0x00000000u, (byte)ctx.R6);
    L_Next:
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,1,1,1,0);
        Memory.Write32(ctx.R4 + 0x0000002Cu, ctx.R6);
        // Follows the link at +0x34; the loop stops when it reads zero.
        ctx.R4 = Loads.Word(ctx.R4 + 0x00000034u, 0xD1EED1EEu);
        { // CMP
            uint a = ctx.R4;
            uint b = 0x00000000u;
            uint result = a - b;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = a >= b;
            ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
        } // END CMP
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            goto L_Loop;
        }
    L_StoreHead:
        Scheduler.Cycles += CPUTiming.ROMFetch(0,1,0,0,0);
        // Both paths that reach here have R4 equal to zero, so this clears the head field.
        Memory.Write32(ctx.R5 + 0x00000020u, ctx.R4);
    L_Exit:
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0,0,1,1,1);
        { // POP
            uint sp = ctx.R13;
            uint addr = sp;
            // R4–R6 are restored in the order they were pushed.
            ctx.R4 = Memory.Read32(addr, 0x47004700u);
            addr += 4;
            ctx.R5 = Memory.Read32(addr, 0x47004700u);
            addr += 4;
            ctx.R6 = Memory.Read32(addr, 0x47004700u);
            addr += 4;
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = sp + 3*4;
        } // END POP
        { // POP
            uint sp = ctx.R13;
            uint addr = sp;
            // The saved R14 is popped into R0 rather than into the program counter, and then used
            // as the return target.
            ctx.R0 = Memory.Read32(addr, 0u);
            addr += 4;
            ctx.R13 = sp + 1*4;
        } // END POP
        { 
            uint jr_target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jr_target, (jr_target & 1u) != 0);
            if ((jr_target & ~1u) != jr_return) {
                // Targets whose even address lies in [0x080AEB7E, 0x080AEBC0) raise JumpError
                // instead of being dispatched.
                if ((jr_target & ~1u) - 0x080AEB7Eu < 66u) throw JumpError("TrackStop", 0x080AEBB8u, jr_target);
                IndirectJump(ctx, jr_target);
            }
            return;
        }
    }
    
    // Function: ChnVolSetAsm
    // .thumb_func
    // thumb_func_start ChnVolSetAsm
    public static void ChnVolSetAsm(RecompContext ctx) {
        // Expects R4 to point at the record being written and R5 at a record holding two
        // multiplier bytes at +0x10 and +0x11; R0–R3 are overwritten and no registers are saved.
        uint jr_return = ctx.R14 & ~1u;
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3,0,3,2,3);
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            HandleEvents(ctx);
        }
        ctx.R1 = Memory.Read8(ctx.R4 + 0x00000012u, 0x56225622u);
        ctx.R0 = 0x00000014u;
        // Sign extension matters here: a byte of 0xC0 reads as -64, so the left factor 0x80+R2
        // becomes 64 and the right factor 0x7F-R2 becomes 191.
        ctx.R2 = (uint)(sbyte)Memory.Read8(ctx.R4 + ctx.R0, 0x189B189Bu);
        ctx.R3 = 0x00000080u;
        { 
            uint a = ctx.R3;
            uint b = ctx.R2;
            uint result = a + b;
            ctx.R3 = result;
        }
        { 
            uint a = ctx.R3;
            uint b = ctx.R1;
            // Multiply cost depends on the operand passed in, which is why the two products charge
            // a and b respectively.
            Scheduler.Cycles += CPUTiming.Multiply(a);
            uint result = a * b;
            ctx.R3 = result;
        }
        ctx.R0 = Memory.Read8(ctx.R5 + 0x00000010u, 0x13801380u);
        { 
            uint a = ctx.R3;
            uint b = ctx.R0;
            Scheduler.Cycles += CPUTiming.Multiply(b);
            uint result = a * b;
            ctx.R0 = result;
        }
        // Example: R2=0, byte 0x12=127, byte 0x10=127 gives 128*127*127 = 2064512, and shifting
        // right by 14 gives 126.
        ctx.R0 = (uint)((int)ctx.R0 >> 14);
        { // CMP
            uint a = ctx.R0;
            uint b = 0x000000FFu;
            uint result = a - b;
            ctx.Z = result == 0;
            ctx.C = a >= b;
        } // END CMP
        // Both factors are non-negative, so the unsigned compare keeps results up to 255 and
        // replaces anything larger with 255.
        if (!ctx.C || ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            goto L_LeftStore;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
        ctx.R0 = 0x000000FFu;
        goto L_LeftStore;
    L_LeftStore:
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3,1,2,2,1);
        Memory.Write8(ctx.R4 + 0x00000002u, (byte)ctx.R0);
        // Uses the mirror of the left factor, 0x7F-R2, so a positive R2 raises the left value and
        // lowers the right one.
        ctx.R3 = 0x0000007Fu;
        { 
            uint a = ctx.R3;
            uint b = ctx.R2;
            uint result = a - b;
            ctx.R3 = result;
        }
        { 
            uint a = ctx.R3;
            uint b = ctx.R1;
            Scheduler.Cycles += CPUTiming.Multiply(a);
            uint result = a * b;
            ctx.R3 = result;
        }
        ctx.R0 = Memory.Read8(ctx.R5 + 0x00000011u, 0x13801380u);
        { 
            uint a = ctx.R3;
            uint b = ctx.R0;
            Scheduler.Cycles += CPUTiming.Multiply(b);
            uint result = a * b;
            ctx.R0 = result;
        }
        ctx.R0 = (uint)((int)ctx.R0 >> 14);
        { // CMP
            uint a = ctx.R0;
            uint b = 0x000000FFu;
            uint result = a - b;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = a >= b;
            ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
        } // END CMP
        if (!ctx.C || ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            goto L_RightStore;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
        { // MOVS
            uint result = 0x000000FFu;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R0 = result;
        } // END MOVS
    L_RightStore:
        Scheduler.Cycles += CPUTiming.ROMFetch(0,1,1,0,0);
        Memory.Write8(ctx.R4 + 0x00000003u, (byte)ctx.R0);
        { 
            // With no push, the entry R14 is the exit target, so it always equals jr_return unless
            // R14 changed mid-routine.
            uint jr_target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(jr_target, (jr_target & 1u) != 0);
            if ((jr_target & ~1u) != jr_return) {
                // The guarded range here is [0x080AEBC2, 0x080AEBF0).
                if ((jr_target & ~1u) - 0x080AEBC2u < 46u) throw JumpError("ChnVolSetAsm", 0x080AEBEEu, jr_target);
                IndirectJump(ctx, jr_target);
            }
            return;
        }
    }
    
    } // Original
}
