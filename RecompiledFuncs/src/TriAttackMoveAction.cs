/*
 * Runs a Thumb routine on the RecompContext registers. It passes r0–r2 unchanged to
 * HandleDamagingMove, with 0x100 in r3 and the caller's r3 in the stack slot. Only if that call
 * returns nonzero does it call sub_805727C with the first two arguments and a signed halfword read
 * from 0x080F4DFC. When that result's low byte is nonzero, DungeonRandInt(3) picks the follow-up:
 * 1 leads to BurnedStatusTarget, 2 to FrozenStatusTarget, and any other value to
 * TryInflictParalysisStatus. The routine returns 1 in r0 when the damage call reported nonzero and
 * 0 otherwise, whatever the later calls did.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using RegT = uint;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void TriAttackMoveAction(RecompContext ctx)
        {
            // The caller's return address is kept with the Thumb bit cleared; the closing bx
            // compares the popped address against it to choose between a plain return and an
            // indirect jump.
            uint retAddr = ctx.R14 & ~1u;
            
            // push       { r4, r5, r6, r7, r14 }
            Cycles += ROMFetch(0x7, 2, 2, 0, 0);
            // Pending scheduler events are handled once at entry, after the cost of the first
            // fetches is added to Cycles.
            if (Cycles >= NextEvent)
            {
                HandleEvents(ctx);
            }
            {
                // This is push {r4-r7,lr}: sp drops by 20 and the words go out in ascending order,
                // r4 at the new sp and the return address at sp+16. The epilogue pops them back in
                // the same layout.
                uint _addr = ctx.R13;
                uint _value = ctx.R14;
                ctx.R13 = _addr - 20;
                Cycles -= SequentialSaving(ctx.R13, 5);
                Write32(ctx.R13 +  0, ctx.R4);
                Write32(ctx.R13 +  4, ctx.R5);
                Write32(ctx.R13 +  8, ctx.R6);
                Write32(ctx.R13 + 12, ctx.R7);
                Write32(ctx.R13 + 16, _value);
            }
            
            // sub        sp,#0x4
            ctx.R13 = ctx.R13 - 4u;
            
            // mov        r5,r0
            ctx.R5 = ctx.R0;
            
            // mov        r6,r1
            ctx.R6 = ctx.R1;
            
            // mov        r7,#0x0
            ctx.R7 = 0x0;
            
            // mov        r4,#0x80
            ctx.R4 = 0x80;
            
            // lsl        r4,r4,#0x1
            ctx.R4 = ctx.R4 << 1;
            
            // str        r3,[sp, #0x0]
            Write32(ctx.R13, ctx.R3);
            
            // add        r3,r4,#0x0
            // r3 = r4 + 0x0;
            {
                // r4 now holds 0x80 << 1 = 0x100, which becomes the fourth argument in r3. The
                // caller's r3 was just stored at sp+0, the stack-argument slot of the ARM calling
                // convention. Adding zero sets N and Z from the value and leaves C and V clear;
                // for 0x100, N=0 and Z=0. r5 and r6 keep copies of r0 and r1 for the later calls.
                RegT _op1 = ctx.R4;
                RegT _op2 = 0x0;
                RegT _sum = unchecked(_op1 + _op2);
                ctx.N = unchecked((int)_sum) < 0;
                ctx.Z = _sum == 0x0;
                ctx.C = _sum < _op1;
                ctx.V = unchecked((int)((_op1 ^ _sum) & (_op2 ^ _sum))) < 0;
                ctx.R3 = _sum;
            }
            
            Cycles += ROMFetch(0x1, 1, 0, 0, 0);
            ctx.R14 = 0x0805A0BFu;
            // r14 holds the Thumb return address, with bit 0 set, that the callee returns through.
            HandleDamagingMove(ctx);
            // While the runtime is unwinding, execution goes on only if TryResumeAt accepts the
            // address after the call; otherwise the routine returns at once without running its
            // epilogue.
            if (IsUnwinding && !TryResumeAt(0x0805A0BEu))
                return;
            
            Cycles += ROMFetch(0x2, 0, 0, 0, 0);
            // cmp        r0,#0x0
            ctx.Z = ctx.R0 == 0x0;
            
            // A zero result skips every later call and leaves r7 = 0, so the routine returns 0.
            // Only Z is computed because nothing after this reads the other flags.
            if (ctx.Z)
            {
                Cycles += ROMFetch(0x1, 1, 0, 0, 0);
            }
            else
            {
                // From here on r7 = 1, and the epilogue copies it into r0 as the return value.
                Cycles += 0x2 + ROMFetch(0x5, 1, 2, 0, 2);
                // mov        r7,#0x1
                ctx.R7 = 0x1;
                
                ctx.R0 = 0x080F4DFCu;
                ctx.R1 = 0x0;
                // r1 is zero, so the halfword comes from 0x080F4DFC itself. It is sign-extended
                // into r2 as the third argument to sub_805727C.
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x1C311C31);
                
                // mov        r0,r5
                ctx.R0 = ctx.R5;
                
                // r1 = r6 + 0x0;
                {
                    // r0 and r1 get back the first two arguments saved in r5 and r6.
                    RegT _op1 = ctx.R6;
                    RegT _op2 = 0x0;
                    RegT _sum = unchecked(_op1 + _op2);
                    ctx.N = unchecked((int)_sum) < 0;
                    ctx.Z = _sum == 0x0;
                    ctx.C = _sum < _op1;
                    ctx.V = unchecked((int)((_op1 ^ _sum) & (_op2 ^ _sum))) < 0;
                    ctx.R1 = _sum;
                }
                
                Cycles += ROMFetch(0x1, 1, 0, 0, 0);
                ctx.R14 = 0x0805A0D3u;
                sub_805727C(ctx);
                if (IsUnwinding && !TryResumeAt(0x0805A0D2u))
                    return;
                
                Cycles += ROMFetch(0x3, 0, 0, 0, 0);
                // lsl        r0,r0,#0x18
                ctx.R0 = ctx.R0 << 24;
                
                // cmp        r0,#0x0
                {
                    // The shift by 24 keeps only the low byte of the result, so Z is set exactly
                    // when that byte is zero. For example, 0x100 becomes 0 and counts as false,
                    // while 0x01 becomes 0x01000000 and counts as true.
                    RegT _op1 = ctx.R0;
                    RegT _op2 = 0x0;
                    RegT _diff = unchecked(_op1 - _op2);
                    ctx.Z = _diff == 0x0;
                    ctx.C = _op1 >= _op2;
                    ctx.V = unchecked((int)((_op1 ^ _op2) & (_op1 ^ _diff))) < 0;
                }
                
                // A zero low byte ends the work here; the routine still returns 1 through r7.
                if (ctx.Z)
                {
                    Cycles += ROMFetch(0x1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(0x3, 0, 0, 0, 0);
                    // mov        r0,#0x3
                    // r0 = 0x3;
                    {
                        // r0 = 3 is the argument passed to DungeonRandInt.
                        RegT _newValue = 0x3;
                        ctx.N = unchecked((int)_newValue) < 0;
                        ctx.Z = _newValue == 0x0;
                        ctx.R0 = _newValue;
                    }
                    
                    Cycles += ROMFetch(0x1, 1, 0, 0, 0);
                    ctx.R14 = 0x0805A0DFu;
                    DungeonRandInt(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0805A0DEu))
                        return;
                    
                    Cycles += ROMFetch(0x2, 0, 0, 0, 0);
                    // A result of exactly 1 selects the burn path.
                    ctx.Z = unchecked(ctx.R0 - 1u) == 0x0;
                    
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(0x1, 1, 0, 0, 0);
                        
                        // BurnedStatusTarget receives the two saved arguments, with 0 in r2 and
                        // r3.
                        Cycles += ROMFetch(0x6, 0, 0, 0, 0);
                        // mov        r0,r5
                        ctx.R0 = ctx.R5;
                        
                        // r1 = r6 + 0x0;
                        {
                            RegT _op1 = ctx.R6;
                            RegT _op2 = 0x0;
                            RegT _sum = unchecked(_op1 + _op2);
                            ctx.C = _sum < _op1;
                            ctx.V = unchecked((int)((_op1 ^ _sum) & (_op2 ^ _sum))) < 0;
                            ctx.R1 = _sum;
                        }
                        
                        // mov        r2,#0x0
                        ctx.R2 = 0x0;
                        
                        // mov        r3,#0x0
                        // r3 = 0x0;
                        {
                            RegT _newValue = 0x0;
                            ctx.N = unchecked((int)_newValue) < 0;
                            ctx.Z = _newValue == 0x0;
                            ctx.R3 = _newValue;
                        }
                        
                        Cycles += ROMFetch(0x1, 1, 0, 0, 0);
                        ctx.R14 = 0x0805A109u;
                        BurnedStatusTarget(ctx);
                        if (IsUnwinding && !TryResumeAt(0x0805A108u))
                            return;
                        Cycles += ROMFetch(0x1, 0, 0, 0, 0);
                        Cycles += ROMFetch(0x1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // freeze marks the path that reaches FrozenStatusTarget; if it stays
                        // false, control reaches TryInflictParalysisStatus.
                        bool freeze = false;
                        
                        Cycles += ROMFetch(0x2, 0, 0, 0, 0);
                        // cmp        r0,#0x1
                        {
                            RegT _op1 = ctx.R0;
                            RegT _op2 = 0x1;
                            RegT _diff = unchecked(_op1 - _op2);
                            ctx.N = unchecked((int)_diff) < 0;
                            ctx.Z = _diff == 0x0;
                            ctx.V = unchecked((int)((_op1 ^ _op2) & (_op1 ^ _diff))) < 0;
                        }
                        
                        // Z set or N≠V means r0 ≤ 1 as a signed number. Since 1 was handled above,
                        // this catches 0 and values negative as signed, such as 0x80000000, and
                        // sends them to the paralysis call.
                        if (ctx.Z || ctx.N != ctx.V)
                        {
                            Cycles += ROMFetch(0x1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += ROMFetch(0x2, 0, 0, 0, 0);
                            // cmp        r0,#0x2
                            ctx.Z = unchecked(ctx.R0 - 2u) == 0x0;
                            // Only 2 sets freeze; 3 and larger fall through to paralysis as well.
                            if (ctx.Z)
                            {
                                Cycles += ROMFetch(0x1, 1, 0, 0, 0);
                                freeze = true;
                            }
                        }
                        
                        if (freeze)
                        {
                            // FrozenStatusTarget gets r5, r6 and 0; r3 is not reset on this path.
                            Cycles += ROMFetch(0x5, 0, 0, 0, 0);
                            // mov        r0,r5
                            ctx.R0 = ctx.R5;
                            
                            // r1 = r6 + 0x0;
                            {
                                RegT _op1 = ctx.R6;
                                RegT _op2 = 0x0;
                                RegT _sum = unchecked(_op1 + _op2);
                                ctx.C = _sum < _op1;
                                ctx.V = unchecked((int)((_op1 ^ _sum) & (_op2 ^ _sum))) < 0;
                                ctx.R1 = _sum;
                            }
                            
                            // mov        r2,#0x0
                            // r2 = 0x0;
                            {
                                RegT _newValue = 0x0;
                                ctx.N = unchecked((int)_newValue) < 0;
                                ctx.Z = _newValue == 0x0;
                                ctx.R2 = _newValue;
                            }
                            
                            Cycles += ROMFetch(0x1, 1, 0, 0, 0);
                            ctx.R14 = 0x0805A115u;
                            FrozenStatusTarget(ctx);
                            if (IsUnwinding && !TryResumeAt(0x0805A114u))
                                return;
                        }
                        else
                        {
                            // TryInflictParalysisStatus gets r5, r6 and 0.
                            Cycles += ROMFetch(0x5, 0, 0, 0, 0);
                            // mov        r0,r5
                            ctx.R0 = ctx.R5;
                            
                            // r1 = r6 + 0x0;
                            {
                                RegT _op1 = ctx.R6;
                                RegT _op2 = 0x0;
                                RegT _sum = unchecked(_op1 + _op2);
                                ctx.C = _sum < _op1;
                                ctx.V = unchecked((int)((_op1 ^ _sum) & (_op2 ^ _sum))) < 0;
                                ctx.R1 = _sum;
                            }
                            
                            // mov        r2,#0x0
                            // r2 = 0x0;
                            {
                                RegT _newValue = 0x0;
                                ctx.N = unchecked((int)_newValue) < 0;
                                ctx.Z = _newValue == 0x0;
                                ctx.R2 = _newValue;
                            }
                            
                            Cycles += ROMFetch(0x1, 1, 0, 0, 0);
                            ctx.R14 = 0x0805A0F5u;
                            TryInflictParalysisStatus(ctx);
                            if (IsUnwinding && !TryResumeAt(0x0805A0F4u))
                                return;
                            Cycles += ROMFetch(0x1, 0, 0, 0, 0);
                            Cycles += ROMFetch(0x1, 1, 0, 0, 0);
                        }
                    }
                }
            }
            
            // r0 takes r7, which is 0 or 1, as the return value; adding zero sets N and Z from it
            // and clears C and V.
            Cycles += 0x2 + ROMFetch(0x2, 0, 1, 1, 1);
            // r0 = r7 + 0x0;
            {
                RegT _op1 = ctx.R7;
                RegT _op2 = 0x0;
                RegT _sum = unchecked(_op1 + _op2);
                ctx.N = unchecked((int)_sum) < 0;
                ctx.Z = _sum == 0x0;
                ctx.C = _sum < _op1;
                ctx.V = unchecked((int)((_op1 ^ _sum) & (_op2 ^ _sum))) < 0;
                ctx.R0 = _sum;
            }
            
            // add        sp,#0x4
            ctx.R13 = ctx.R13 + 4u;
            
            // pop        { r4, r5, r6, r7 }
            {
                // Dropping the 4-byte slot first lines sp up with the saved r4–r7, which are
                // restored from the prologue's layout.
                uint _addr = ctx.R13;
                ctx.R4 = Read32(_addr +  0, 0x47084708);
                ctx.R5 = Read32(_addr +  4, 0x47084708);
                ctx.R6 = Read32(_addr +  8, 0x47084708);
                ctx.R7 = Read32(_addr + 12, 0x47084708);
                Cycles -= SequentialSaving(_addr, 4);
                ctx.R13 = _addr + 16;
            }
            
            // pop        { r1 }
            {
                // The saved return address is popped into r1, and JumpCycles charges the branch,
                // with bit 0 marking a Thumb target.
                uint _addr = ctx.R13;
                ctx.R1 = Read32(_addr +  0, 0x0);
                ctx.R13 = _addr + 4;
                Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            }
            // bx         r1
            if ((ctx.R1 & ~1u) != retAddr)
            {
                // A different target is tested against this routine's own address range,
                // 0x0805A0AA up to 0x0805A11D. Addresses below the start wrap to large unsigned
                // values and fail the test. A target inside the range raises JumpError with the bx
                // address; any other target goes to IndirectJump.
                if (unchecked((ctx.R1 & ~1u) - 0x0805A0AAu) < 0x74)
                    throw JumpError("TriAttackMoveAction", 0x0805A11Cu, ctx.R1);
                LibRecomp.Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
