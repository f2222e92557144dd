/*
 * Runs a Thumb routine that takes two pointers in r0 and r1 and, through the word at offset 0x70
 * of each, reaches two further structures whose words at offset 0x60 it may exchange. It first
 * calls SubstitutePlaceholderStringTags with 0x0202DF98 and the first pointer, then with
 * 0x0202DF98+0x50 and the second. It refuses the exchange if AbilityIsActive(r1, 0x2C) or
 * HasHeldItem(r1, 0x24) returns a nonzero low byte, or if bit 0 of the first byte of either 0x60
 * word is clear. Each refusal loads its own message pointer and returns 0. Otherwise it swaps the
 * words, calls sub_806A6E8 on both arguments, sets byte 0xFB of the first structure to 1 if it was
 * zero, shows the message at 0x080FC790 and returns 1.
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
        public static void TrickMoveAction(RecompContext ctx)
        {
            // The caller's return address is kept with the Thumb bit cleared; the closing bx
            // compares against it to decide between a plain return and an indirect jump.
            uint retAddr = ctx.R14 & ~1u;
            
            // push       { r4, r5, r6, r7, r14 }
            Cycles += 0x3 + ROMFetch(0xd, 4, 5, 1, 2);
            // Pending scheduler events run once at entry, after the entry cost is added to Cycles.
            if (Cycles >= NextEvent)
            {
                HandleEvents(ctx);
            }
            {
                // This is push {r4-r7,lr}: sp drops by 20, with r4 lowest and the return address
                // at the top.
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
            
            // mov        r7,r10
            ctx.R7 = ctx.R10;
            
            // mov        r6,r9
            ctx.R6 = ctx.R9;
            
            // mov        r5,r8
            ctx.R5 = ctx.R8;
            
            // push       { r5, r6, r7 }
            {
                // r8, r9 and r10 are saved through r5–r7, because Thumb push takes only low
                // registers and lr. With the slot reserved next, the frame is: sp+0 the slot,
                // sp+4..12 r8–r10, sp+16..28 r4–r7, sp+32 the return address.
                uint _addr = ctx.R13;
                uint _value0 = ctx.R5;
                uint _value1 = ctx.R6;
                uint _value2 = ctx.R7;
                ctx.R13 = _addr - 12;
                Cycles -= SequentialSaving(ctx.R13, 3);
                Write32(ctx.R13 + 0, _value0);
                Write32(ctx.R13 + 4, _value1);
                Write32(ctx.R13 + 8, _value2);
            }
            
            // sub        sp,#0x4
            ctx.R13 = ctx.R13 - 4u;
            
            // mov        r6,r0
            ctx.R6 = ctx.R0;
            
            // mov        r5,r1
            ctx.R5 = ctx.R1;
            
            // mov        r0,#0x0
            ctx.R0 = 0x0;
            
            // mov        r10,r0
            ctx.R10 = ctx.R0;
            
            // ldr        r1,[r6, #0x70]
            ctx.R1 = Loads.Word(ctx.R6 + 0x70, 0x464F464F);
            
            // mov        r9,r1
            ctx.R9 = ctx.R1;
            
            // mov        r7,r9
            ctx.R7 = ctx.R9;
            
            // ldr        r2,[r5, #0x70]
            ctx.R2 = Loads.Word(ctx.R5 + 0x70, 0x46404640);
            
            // mov        r8,r2
            ctx.R8 = ctx.R2;
            
            // mov        r0,r8
            ctx.R0 = ctx.R8;
            
            // str        r0,[sp, #0x0]
            Write32(ctx.R13, ctx.R0);
            
            // At this point r6 holds the first argument, r5 the second, and r10 = 0 is the refusal
            // flag. r9 and r7 hold the word at first+0x70; r8 and the stack slot hold the word at
            // second+0x70.
            ctx.R4 = 0x0202DF98u;
            
            // mov        r0,r4
            ctx.R0 = ctx.R4;
            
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
            
            // The first call gets 0x0202DF98, the first argument and 0. r4 is callee-saved under
            // the ARM calling convention, so it still holds the base afterwards.
            Cycles += ROMFetch(0x1, 1, 0, 0, 0);
            ctx.R14 = 0x0805A14Fu;
            SubstitutePlaceholderStringTags(ctx);
            if (IsUnwinding && !TryResumeAt(0x0805A14Eu))
                return;
            
            // The second call gets 0x0202DF98 + 0x50 = 0x0202DFE8, the second argument and 0.
            Cycles += ROMFetch(0x6, 0, 0, 0, 0);
            // add        r4,#0x50
            ctx.R4 = ctx.R4 + 0x50;
            
            // mov        r0,r4
            ctx.R0 = ctx.R4;
            
            // r1 = r5 + 0x0;
            {
                RegT _op1 = ctx.R5;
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
            ctx.R14 = 0x0805A15Bu;
            SubstitutePlaceholderStringTags(ctx);
            if (IsUnwinding && !TryResumeAt(0x0805A15Au))
                return;
            
            Cycles += ROMFetch(0x4, 0, 0, 0, 0);
            // r0 = r5 + 0x0;
            {
                RegT _op1 = ctx.R5;
                RegT _op2 = 0x0;
                RegT _sum = unchecked(_op1 + _op2);
                ctx.C = _sum < _op1;
                ctx.V = unchecked((int)((_op1 ^ _sum) & (_op2 ^ _sum))) < 0;
                ctx.R0 = _sum;
            }
            
            // mov        r1,#0x2c
            // r1 = 0x2c;
            {
                RegT _newValue = 0x2c;
                ctx.N = unchecked((int)_newValue) < 0;
                ctx.Z = _newValue == 0x0;
                ctx.R1 = _newValue;
            }
            
            // AbilityIsActive is called with the second argument and 0x2C.
            Cycles += ROMFetch(0x1, 1, 0, 0, 0);
            ctx.R14 = 0x0805A163u;
            AbilityIsActive(ctx);
            if (IsUnwinding && !TryResumeAt(0x0805A162u))
                return;
            
            // Only the low byte of the result counts: the shift by 24 drops everything above it
            // before the zero test.
            Cycles += ROMFetch(0x3, 0, 0, 0, 0);
            // lsl        r0,r0,#0x18
            ctx.R0 = ctx.R0 << 24;
            
            // cmp        r0,#0x0
            ctx.Z = ctx.R0 == 0x0;
            
            // swapItems stands for the branch to the exchange code. It stays false on each refusal
            // path, and each of those leaves a message-table address in r0.
            bool swapItems = false;
            
            if (!ctx.Z)
            {
                // An active ability selects 0x080FCCE4 and skips the held-item and bit checks.
                Cycles += 0x1 + ROMFetch(0x1, 1, 1, 0, 1);
                ctx.R0 = 0x080FCCE4u;
                Cycles += ROMFetch(0x1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(0x1, 1, 0, 0, 0);
                
                Cycles += ROMFetch(0x4, 0, 0, 0, 0);
                // r0 = r5 + 0x0;
                {
                    RegT _op1 = ctx.R5;
                    RegT _op2 = 0x0;
                    RegT _sum = unchecked(_op1 + _op2);
                    ctx.C = _sum < _op1;
                    ctx.V = unchecked((int)((_op1 ^ _sum) & (_op2 ^ _sum))) < 0;
                    ctx.R0 = _sum;
                }
                
                // mov        r1,#0x24
                // r1 = 0x24;
                {
                    RegT _newValue = 0x24;
                    ctx.N = unchecked((int)_newValue) < 0;
                    ctx.Z = _newValue == 0x0;
                    ctx.R1 = _newValue;
                }
                
                // HasHeldItem is called with the second argument and 0x24; a nonzero low byte
                // selects 0x080FD578.
                Cycles += ROMFetch(0x1, 1, 0, 0, 0);
                ctx.R14 = 0x0805A17Du;
                HasHeldItem(ctx);
                if (IsUnwinding && !TryResumeAt(0x0805A17Cu))
                    return;
                
                Cycles += ROMFetch(0x3, 0, 0, 0, 0);
                // lsl        r0,r0,#0x18
                ctx.R0 = ctx.R0 << 24;
                
                // cmp        r0,#0x0
                ctx.Z = ctx.R0 == 0x0;
                
                if (!ctx.Z)
                {
                    Cycles += 0x1 + ROMFetch(0x1, 1, 1, 0, 1);
                    ctx.R0 = 0x080FD578u;
                    Cycles += ROMFetch(0x1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(0x1, 1, 0, 0, 0);
                    
                    // r0 and r2 point at offset 96 (0x60) of the two structures, which is the
                    // first byte of the words that may be exchanged. r4 = 1 serves as the bit mask
                    // here and later as the byte written at 0xFB.
                    Cycles += 0x1 + ROMFetch(0x8, 0, 1, 0, 1);
                    ctx.R0 = ctx.R9;
                    ctx.R0 = ctx.R0 + 96;
                    ctx.R2 = ctx.R8;
                    ctx.R2 = ctx.R2 + 96;
                    
                    // ldrb       r1,[r0, #0x0]
                    ctx.R1 = Read8(ctx.R0, 0x1C201C20);
                    
                    // mov        r4,#0x1
                    ctx.R4 = 0x1;
                    
                    // mov        r0,r4
                    ctx.R0 = ctx.R4;
                    
                    // and        r0,r1
                    ctx.R0 = ctx.R0 & ctx.R1;
                    
                    // cmp        r0,#0x0
                    ctx.Z = ctx.R0 == 0x0;
                    
                    // If bit 0 of the first structure's byte is set, r10 is left as it is; if it
                    // is clear, r10 becomes 1.
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(0x1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(0x1, 0, 0, 0, 0);
                        // mov        r10,r4
                        ctx.R10 = ctx.R4;
                    }
                    
                    Cycles += 0x1 + ROMFetch(0x3, 0, 1, 0, 1);
                    // ldrb       r1,[r2, #0x0]
                    ctx.R1 = Read8(ctx.R2, 0x40084008);
                    
                    // mov        r0,r4
                    ctx.R0 = ctx.R4;
                    
                    // and        r0,r1
                    ctx.R0 = ctx.R0 & ctx.R1;
                    
                    // cmp        r0,#0x0
                    ctx.Z = ctx.R0 == 0x0;
                    
                    // The second structure's byte gets the same test, so either clear bit makes
                    // r10 nonzero.
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(0x1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(0x2, 0, 0, 0, 0);
                        // mov        r1,#0x1
                        ctx.R1 = 0x1;
                        
                        // mov        r10,r1
                        ctx.R10 = ctx.R1;
                    }
                    
                    Cycles += ROMFetch(0x3, 0, 0, 0, 0);
                    // mov        r2,r10
                    ctx.R2 = ctx.R10;
                    
                    // cmp        r2,#0x0
                    ctx.Z = ctx.R2 == 0x0;
                    
                    // The exchange happens only when both bits are set. For example, bytes 0x01
                    // and 0x05 leave r10 = 0 and take the swap path. Bytes 0x01 and 0x04 set r10 =
                    // 1 and select 0x080FC7AC instead.
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(0x1, 1, 0, 0, 0);
                        swapItems = true;
                    }
                    else
                    {
                        Cycles += 0x1 + ROMFetch(0x1, 1, 0, 0, 1);
                        ctx.R0 = 0x080FC7ACu;
                    }
                }
            }
            
            if (!swapItems)
            {
                // Every refusal reads the message word stored at the address left in r0 and passes
                // it in r2, with both arguments, to TryDisplayDungeonLoggableMessage3_Async. The
                // routine then returns 0.
                Cycles += 0x1 + ROMFetch(0x3, 0, 1, 0, 1);
                // ldr        r2,[r0, #0x0]
                ctx.R2 = Loads.Word(ctx.R0, 0x1C291841);
                
                // mov        r0,r6
                ctx.R0 = ctx.R6;
                
                // r1 = r5 + 0x0;
                {
                    RegT _op1 = ctx.R5;
                    RegT _op2 = 0x0;
                    RegT _sum = unchecked(_op1 + _op2);
                    ctx.N = unchecked((int)_sum) < 0;
                    ctx.Z = _sum == 0x0;
                    ctx.C = _sum < _op1;
                    ctx.V = unchecked((int)((_op1 ^ _sum) & (_op2 ^ _sum))) < 0;
                    ctx.R1 = _sum;
                }
                
                Cycles += ROMFetch(0x1, 1, 0, 0, 0);
                ctx.R14 = 0x0805A1C3u;
                TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x0805A1C2u))
                    return;
                
                Cycles += ROMFetch(0x2, 0, 0, 0, 0);
                // mov        r0,#0x0
                // r0 = 0x0;
                {
                    RegT _newValue = 0x0;
                    ctx.N = unchecked((int)_newValue) < 0;
                    ctx.Z = _newValue == 0x0;
                    ctx.R0 = _newValue;
                }
                
                Cycles += ROMFetch(0x1, 1, 0, 0, 0);
            }
            else
            {
                // Both 0x60 words are loaded before either store, so neither value is overwritten
                // before it is moved. r7 is the first structure, and the stack slot gives back the
                // second.
                Cycles += 0x3 + ROMFetch(0x2, 0, 1, 4, 1);
                // ldr        r0,[r7, #0x60]
                ctx.R0 = Loads.Word(ctx.R7 + 0x60, 0x6E116E11);
                
                // ldr        r2,[sp, #0x0]
                ctx.R2 = Loads.Word(ctx.R13, 0x66396639);
                
                // ldr        r1,[r2, #0x60]
                ctx.R1 = Loads.Word(ctx.R2 + 0x60, 0x66106610);
                
                // str        r1,[r7, #0x60]
                Write32(ctx.R7 + 0x60, ctx.R1);
                
                // str        r0,[r2, #0x60]
                Write32(ctx.R2 + 0x60, ctx.R0);
                
                // r0 = r6 + 0x0;
                {
                    RegT _op1 = ctx.R6;
                    RegT _op2 = 0x0;
                    RegT _sum = unchecked(_op1 + _op2);
                    ctx.N = unchecked((int)_sum) < 0;
                    ctx.Z = _sum == 0x0;
                    ctx.C = _sum < _op1;
                    ctx.V = unchecked((int)((_op1 ^ _sum) & (_op2 ^ _sum))) < 0;
                    ctx.R0 = _sum;
                }
                
                // sub_806A6E8 runs on the first argument and then on the second.
                Cycles += ROMFetch(0x1, 1, 0, 0, 0);
                ctx.R14 = 0x0805A1DDu;
                sub_806A6E8(ctx);
                if (IsUnwinding && !TryResumeAt(0x0805A1DCu))
                    return;
                
                Cycles += ROMFetch(0x3, 0, 0, 0, 0);
                // r0 = r5 + 0x0;
                {
                    RegT _op1 = ctx.R5;
                    RegT _op2 = 0x0;
                    RegT _sum = unchecked(_op1 + _op2);
                    ctx.N = unchecked((int)_sum) < 0;
                    ctx.Z = _sum == 0x0;
                    ctx.C = _sum < _op1;
                    ctx.V = unchecked((int)((_op1 ^ _sum) & (_op2 ^ _sum))) < 0;
                    ctx.R0 = _sum;
                }
                
                Cycles += ROMFetch(0x1, 1, 0, 0, 0);
                ctx.R14 = 0x0805A1E3u;
                sub_806A6E8(ctx);
                if (IsUnwinding && !TryResumeAt(0x0805A1E2u))
                    return;
                
                // r1 points at offset 0xFB of the first structure.
                Cycles += 0x1 + ROMFetch(0x3, 0, 1, 0, 1);
                // mov        r1,r7
                ctx.R1 = ctx.R7;
                
                // add        r1,#0xfb
                ctx.R1 = ctx.R1 + 0xfb;
                
                // ldrb       r0,[r1, #0x0]
                ctx.R0 = Read8(ctx.R1, 0xD100D100);
                
                // cmp        r0,#0x0
                ctx.Z = ctx.R0 == 0x0;
                
                // A nonzero byte is left unchanged. A zero byte receives the low byte of r4, which
                // is callee-saved and still holds 1 from the mask setup.
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(0x1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(0x0, 1, 0, 0, 0);
                    // strb       r4,[r1, #0x0]
                    Write8(ctx.R1, (byte)ctx.R4);
                }
                
                // The success message is the word stored at 0x080FC790. It is shown with both
                // arguments, and the routine returns 1.
                Cycles += 0x2 + ROMFetch(0x4, 1, 1, 1, 1);
                ctx.R0 = 0x080FC790u;
                
                // ldr        r2,[r0, #0x0]
                ctx.R2 = Loads.Word(ctx.R0, 0x1C291841);
                
                // mov        r0,r6
                ctx.R0 = ctx.R6;
                
                // r1 = r5 + 0x0;
                {
                    RegT _op1 = ctx.R5;
                    RegT _op2 = 0x0;
                    RegT _sum = unchecked(_op1 + _op2);
                    ctx.N = unchecked((int)_sum) < 0;
                    ctx.Z = _sum == 0x0;
                    ctx.C = _sum < _op1;
                    ctx.V = unchecked((int)((_op1 ^ _sum) & (_op2 ^ _sum))) < 0;
                    ctx.R1 = _sum;
                }
                
                Cycles += ROMFetch(0x1, 1, 0, 0, 0);
                ctx.R14 = 0x0805A1FBu;
                TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x0805A1FAu))
                    return;
                
                Cycles += ROMFetch(0x1, 0, 0, 0, 0);
                // mov        r0,#0x1
                // r0 = 0x1;
                {
                    RegT _newValue = 0x1;
                    ctx.N = unchecked((int)_newValue) < 0;
                    ctx.Z = _newValue == 0x0;
                    ctx.R0 = _newValue;
                }
            }
            
            // Dropping the 4-byte slot brings sp to the saved r8–r10. They are popped into r3–r5
            // and moved back, because Thumb pop takes only low registers.
            Cycles += 0x3 + ROMFetch(0x3, 0, 2, 1, 2);
            // add        sp,#0x4
            ctx.R13 = ctx.R13 + 4u;
            
            // pop        { r3, r4, r5 }
            {
                uint _addr = ctx.R13;
                ctx.R3 = Read32(_addr +  0, 0x46A146A1);
                ctx.R4 = Read32(_addr +  4, 0x46A146A1);
                ctx.R5 = Read32(_addr +  8, 0x46A146A1);
                Cycles -= SequentialSaving(_addr, 3);
                ctx.R13 = _addr + 12;
            }
            
            // mov        r8,r3
            ctx.R8 = ctx.R3;
            
            // mov        r9,r4
            ctx.R9 = ctx.R4;
            
            // mov        r10,r5
            ctx.R10 = ctx.R5;
            
            // pop        { r4, r5, r6, r7 }
            {
                // r4–r7 are restored from the first push.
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
                // The saved return address is popped into r1, and JumpCycles charges the branch
                // according to its Thumb bit.
                uint _addr = ctx.R13;
                ctx.R1 = Read32(_addr +  0, 0xC790C790);
                ctx.R13 = _addr + 4;
                Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            }
            // bx         r1
            if ((ctx.R1 & ~1u) != retAddr)
            {
                // A target that differs from the caller's address is checked against this
                // routine's range, 0x0805A122 up to 0x0805A20F. Inside the range it raises
                // JumpError with the bx address; anywhere else it is handed to IndirectJump.
                if (unchecked((ctx.R1 & ~1u) - 0x0805A122u) < 0xee)
                    throw JumpError("TrickMoveAction", 0x0805A20Au, ctx.R1);
                LibRecomp.Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
