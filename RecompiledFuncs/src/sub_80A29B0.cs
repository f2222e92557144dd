/*
 * Two routines that each build a list of slot numbers in the caller's byte buffer, passed in R0,
 * and return how many they wrote in R0. Both zero a 63-byte flag table on the emulated stack, call
 * GetRescueDungeonInfo for indices 0 through 45, use the byte at offset 0xC of each returned
 * record as a slot to flag, and then copy every flagged slot number, in ascending order, into the
 * buffer. They differ in which calls decide whether a record is flagged: the first also depends on
 * CheckQuest and RescueScenarioConquered and clears slots 0x2B to 0x2E, while the second also
 * depends on sub_8097384. Every step adds its cost to Cycles and calls HandleEvents once Cycles
 * reaches NextEvent. Registers are saved to and restored from the emulated stack as the Thumb code
 * did.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {
    
    public static partial class Original {
        
        /// <summary>
        /// Flags a slot only when CheckQuest(1) returns nonzero, the record's byte at +0x11 is
        /// nonzero, and RescueScenarioConquered returns nonzero for that index. Slots 0x2B to 0x2E
        /// are cleared before the list is built, so the list never contains them.
        /// </summary>
        public static void sub_80A29B0(RecompContext ctx)
        {
            // The return address, with the Thumb bit cleared, is kept so the final pop can tell an
            // ordinary return from a jump elsewhere.
            uint returnAddr = (ctx.R14 & 0xFFFFFFFEu);
            
            // push {r4-r7, lr}
            {
                Cycles += ROMFetch(13, 4, 4, 0x0, 0x0);
                
                if (Cycles >= NextEvent)
                    HandleEvents(ctx);
                // Writes the five registers upward from sp-0x14, with R4 at the lowest address and
                // R14 at the highest, as Thumb push does. R13 moves only after all writes, so the
                // pop at the end reads them back in the same layout.
                uint sp = ctx.R13;
                uint addr = sp - 0x14;
                Write32(addr, ctx.R4);
                Write32(addr + 0x4, ctx.R5);
                Write32(addr + 0x8, ctx.R6);
                Write32(addr + 0xC, ctx.R7);
                Write32(addr + 0x10, ctx.R14);
                
                // SequentialSaving is subtracted because the later words of a multi-word transfer
                // cost less than the first one.
                Cycles -= SequentialSaving(addr, 5);
                ctx.R13 = sp - 0x14;
            }
            
            // Thumb push cannot name R8 to R10, so they are copied into R5 to R7 and pushed from
            // there. The first pop at the end reverses this through R3 to R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            
            // push {r5-r7}
            {
                uint sp = ctx.R13;
                uint addr = sp - 0xC;
                Write32(addr, ctx.R5);
                Write32(addr + 0x4, ctx.R6);
                Write32(addr + 0x8, ctx.R7);
                
                Cycles -= SequentialSaving(addr, 3);
                ctx.R13 = sp - 0xC;
            }
            
            // Reserves a 0x48-byte frame: offsets 0 to 0x3E hold the flag table and offsets 0x40
            // and 0x44 hold two saved pointers.
            ctx.R13 -= 0x48;
            // R8 keeps the caller's output buffer for the whole routine, and R7, set to zero next,
            // counts the bytes written to it.
            ctx.R8 = ctx.R0;
            
            ctx.R7 = 0x0;
            // R9 = sp+0x2B, R10 = sp+0x2C, and the words at sp+0x40 and sp+0x44 hold sp+0x2D and
            // sp+0x2E. These four addresses are used after the scan to clear those flags.
            ctx.R0 = 0x2B;
            ctx.R0 += ctx.R13;
            ctx.R9 = ctx.R0;
            
            ctx.R1 = ctx.R13 + 0x2C;
            ctx.R10 = ctx.R1;
            
            ctx.R2 = ctx.R13;
            ctx.R2 += 0x2D;
            Write32(ctx.R13 + 0x40, ctx.R2);
            
            ctx.R0 = ctx.R13;
            ctx.R0 += 0x2E;
            Write32(ctx.R13 + 0x44, ctx.R0);
            
            ctx.R1 = 0x0;
            
            // R0 was sp+0x2E, so it becomes sp+0x3E, the top of the table, and R1 = 0 is the fill
            // value.
            ctx.R0 += 0x10;
            while (true)
            {
                Cycles += ROMFetch(0x2, 1, 1, 0x0, 0x0);
                
                if (Cycles >= NextEvent)
                    HandleEvents(ctx);
                // Fills the table downward from sp+0x3E. After sp+0 is written, R0 becomes sp-1
                // and the loop exits, so exactly 63 bytes are zeroed.
                Write8(ctx.R0, (byte)(ctx.R1));
                ctx.R0 -= 0x1;
                {
                    uint _a = ctx.R0;
                    uint _b = ctx.R13;
                    uint _d = (_a - _b);
                    ctx.N = ((int)(_d) < 0);
                    ctx.C = (_a) >= (_b);
                    ctx.V = (((_a ^ _b) & (_a ^ _d)) >> 31) > 0;
                }
                // N != V after the subtraction means R0 < R13 as signed values, which is the Thumb
                // blt condition.
                if (ctx.N != ctx.V)
                    break;
                Cycles += ROMFetch(0x1, 1, 0, 0x0, 0x0);
            }
            Cycles += ROMFetch(0x3, 0, 0, 0x0, 0x0);
            
            {
                // R0 = 1 is the argument passed to CheckQuest.
                uint _d = 0x1;
                ctx.N = ((int)(_d) < 0);
                ctx.Z = (_d == 0);
                ctx.R0 = _d;
            }
            Cycles += ROMFetch(0x1, 1, 0, 0x0, 0x0);
            // R14 carries the address after the call, with the Thumb bit set, matching the address
            // given to TryResumeAt.
            ctx.R14 = 0x080A29E8 + 1;
            Funcs.CheckQuest(ctx);
            // If an unwind is under way and cannot resume at this address, the method returns at
            // once. The frame and the saved registers are then left unrestored here.
            if (IsUnwinding && !TryResumeAt(0x080A29E8)) return;
            
            Cycles += ROMFetch(0x3, 0, 0x0, 0x0, 0x0);
            // Shifting left by 24 keeps only the low byte, so Z is set when the returned byte is
            // zero.
            ctx.R0 <<= 24;
            {
                uint _d = ctx.R0;
                ctx.Z = (_d == 0x0);
            }
            
            // A zero result skips the whole scan, so every flag stays zero until the list is
            // built.
            if (ctx.Z)
            {
                Cycles += ROMFetch(0x1, 1, 0, 0x0, 0x0);
            }
            else
            {
                Cycles += ROMFetch(0x1, 0, 0x0, 0x0, 0x0);
                // R5 is the index counter. It starts at 0 and the exit test at the bottom ends the
                // loop after index 0x2D.
                ctx.R5 = (0x0);
                
                while (true)
                {
                    Cycles += ROMFetch(0x5, 0, 0x0, 0x0, 0x0);
                    
                    if (Cycles >= NextEvent)
                        HandleEvents(ctx);
                    ctx.R0 = ctx.R5 << 16;
                    // The index is sign-extended from its low 16 bits, as Thumb lsl/asr by 16
                    // does. For 0 to 45 the value is unchanged.
                    ctx.R4 = (uint)((int)ctx.R0 >> 16);
                    
                    {
                        // Adding zero copies R4 into R0 as the call argument and sets flags, as
                        // Thumb adds #0 does.
                        uint _a = ctx.R4;
                        uint _b = 0x0;
                        uint _d = (_a + _b);
                        ctx.N = ((int)(_d) < 0);
                        ctx.Z = (_d == 0);
                        ctx.C = (_d) < (_a);
                        ctx.V = (((_a ^ _d) & (_b ^ _d)) >> 31) > 0;
                        ctx.R0 = _d;
                    }
                    
                    Cycles += ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
                    ctx.R14 = 0x080A29FA + 1;
                    Funcs.GetRescueDungeonInfo(ctx);
                    if (IsUnwinding && !TryResumeAt(0x080A29FA)) return;
                    
                    Cycles += 1 + ROMFetch(0x2, 0, 0x1, 0x0, 0x1);
                    // R6 keeps the record pointer returned in R0, because it is read again after
                    // RescueScenarioConquered.
                    ctx.R6 = ctx.R0;
                    // A zero byte at offset 0x11 of the record skips both the
                    // RescueScenarioConquered call and the flagging for this index.
                    ctx.R0 = Read8(ctx.R6 + 0x11, 3490369546u);
                    {
                        uint _d = ctx.R0;
                        ctx.Z = (_d == 0);
                    }
                    
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
                    }
                    else
                    {
                        Cycles += ROMFetch(0x3, 0, 0x0, 0x0, 0x0);
                        {
                            uint _a = ctx.R4;
                            uint _b = 0x0;
                            uint _d = (_a + _b);
                            ctx.N = ((int)(_d) < 0);
                            ctx.Z = (_d == 0);
                            ctx.C = (_d) < (_a);
                            ctx.V = (((_a ^ _d) & (_b ^ _d)) >> 31) > 0;
                            ctx.R0 = _d;
                        }
                        
                        Cycles += ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
                        ctx.R14 = 0x080A2A08 + 1;
                        // RescueScenarioConquered receives the same index in R0, and only the low
                        // byte of its result is tested.
                        Funcs.RescueScenarioConquered(ctx);
                        if (IsUnwinding && !TryResumeAt(0x080A2A08)) return;
                        
                        Cycles += ROMFetch(0x3, 0, 0x0, 0x0, 0x0);
                        ctx.R0 <<= 24;
                        {
                            uint _d = ctx.R0;
                            ctx.Z = (_d == 0);
                        }
                        
                        if (ctx.Z)
                        {
                            Cycles += ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
                        }
                        else
                        {
                            Cycles += 1 + ROMFetch(0x2, 1, 0x1, 0x0, 0x1);
                            // The byte at offset 0xC of the record is used directly as an offset
                            // from sp, and that flag is set to 1. If two indices share a slot, the
                            // slot is simply set again and still appears once in the list.
                            ctx.R0 = Read8(ctx.R6 + 0xC, 403773457u);
                            ctx.R2 = ctx.R13;
                            ctx.R1 = ctx.R2 + ctx.R0;
                            ctx.R0 = 0x1;
                            Write8(ctx.R1, (byte)(ctx.R0));
                        }
                    }
                    
                    Cycles += ROMFetch(0x3, 0, 0x0, 0x0, 0x0);
                    // Increment, then compare with 0x2D. The loop exits when R5 > 0x2D as a signed
                    // value, so indices 0 to 45 make 46 calls.
                    ctx.R5 = ctx.R5 + 1;
                    {
                        uint _a = ctx.R5;
                        uint _b = 0x2D;
                        uint _d = (_a - _b);
                        ctx.N = ((int)(_d) < 0);
                        ctx.Z = (_d == 0);
                        ctx.V = (((_a ^ _b) & (_a ^ _d)) >> 31) > 0;
                    }
                    
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    Cycles += ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
                }
            }
            
            Cycles += 2 + ROMFetch(0x2, 2, 0x2, 0x4, 0x0);
            // Clears flags 0x2B, 0x2C, 0x2D and 0x2E through the four addresses prepared before
            // the scan. This happens even when the scan was skipped.
            ctx.R0 = (0x0);
            
            ctx.R1 = ctx.R9;
            Write8(ctx.R1, (byte)(ctx.R0));
            
            ctx.R2 = ctx.R10;
            Write8(ctx.R2, (byte)(ctx.R0));
            
            ctx.R1 = Word(ctx.R13 + 0x40, 2584844817u);
            Write8(ctx.R1, (byte)(ctx.R0));
            
            ctx.R2 = Word(ctx.R13 + 0x44, 620766464u);
            Write8(ctx.R2, (byte)(ctx.R0));
            
            // R5 now walks slots 0 to 0x3E, and R7 is still zero.
            ctx.R5 = (0x0);
            
            while (true)
            {
                Cycles += 1 + ROMFetch(0x3, 0, 0x1, 0x0, 0x1);
                
                if (Cycles >= NextEvent)
                    HandleEvents(ctx);
                ctx.R1 = ctx.R13;
                ctx.R0 = ctx.R1 + ctx.R5;
                // Reads the flag for slot R5. Zero skips the slot.
                ctx.R0 = Read8(ctx.R0, 3489910787u);
                {
                    uint _d = ctx.R0;
                    ctx.Z = (_d == 0);
                }
                
                if (ctx.Z)
                {
                    Cycles += ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
                }
                else
                {
                    Cycles += ROMFetch(0x2, 1, 0x1, 0x0, 0x0);
                    ctx.R2 = ctx.R8;
                    ctx.R0 = ctx.R2 + ctx.R7;
                    // Stores the slot number at R8[R7], then increments R7. For example, if only
                    // slots 3 and 7 are flagged, the buffer receives 3 and 7 and R7 ends at 2.
                    Write8(ctx.R0, (byte)(ctx.R5));
                    ctx.R7 = ctx.R7 + 1;
                }
                
                Cycles += ROMFetch(0x3, 0, 0x0, 0x0, 0x0);
                ctx.R5 = ctx.R5 + 1;
                {
                    uint _a = ctx.R5;
                    uint _b = 0x3E;
                    uint _d = (_a - _b);
                    ctx.N = ((int)(_d) < 0);
                    ctx.Z = (_d == 0);
                    ctx.V = (((_a ^ _b) & (_a ^ _d)) >> 31) > 0;
                }
                
                // Exits once R5 reaches 0x3F, after slot 0x3E has been checked.
                if (!ctx.Z && ctx.N == ctx.V)
                    break;
                Cycles += ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
            }
            
            Cycles += 3 + ROMFetch(0x4, 0, 0x2, 0x1, 0x2);
            {
                // The count in R7 becomes the return value in R0, with flags set as by adds #0.
                uint _a = ctx.R7;
                uint _b = 0x0;
                uint _d = (_a + _b);
                ctx.N = ((int)(_d) < 0);
                ctx.Z = (_d == 0);
                ctx.C = (_d) < (_a);
                ctx.V = (((_a ^ _d) & (_b ^ _d)) >> 31) > 0;
                ctx.R0 = _d;
            }
            // Releases the 0x48-byte frame so R13 points at the three saved high registers.
            ctx.R13 += 0x48;
            
            // pop {r3-r5}
            {
                // Reads back the words pushed from R5 to R7 and then moves them into R8 to R10,
                // restoring their values from entry.
                uint _sp = ctx.R13;
                ctx.R3 = Read32(_sp, 1184974497u);
                ctx.R4 = Read32(_sp + 4, 1184974497u);
                ctx.R5 = Read32(_sp + 8, 1184974497u);
                Cycles -= SequentialSaving(_sp, 3);
                ctx.R13 = _sp + 12;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            
            // pop {r4-r7}
            {
                uint _sp = ctx.R13;
                // Restores R4 to R7 from the first push. The saved R14 is left on the stack for
                // the final pop.
                ctx.R4 = Read32(_sp, 1191724808u);
                ctx.R5 = Read32(_sp + 4, 1191724808u);
                ctx.R6 = Read32(_sp + 8, 1191724808u);
                ctx.R7 = Read32(_sp + 12, 1191724808u);
                Cycles -= SequentialSaving(_sp, 4);
                ctx.R13 = _sp + 16;
            }
            
            // pop {r1}; bx r1
            {
                uint _sp = ctx.R13;
                // Pops the saved return address. If it matches returnAddr, the method simply
                // returns to its C# caller.
                ctx.R1 = Read32(_sp, 3052451312u);
                ctx.R13 = _sp + 4;
                
                uint target = ctx.R1;
                Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & 0xFFFFFFFEu) != returnAddr)
                {
                    // A different target inside the span from 0x080A29B2 to 0x080A29B2+0xAA raises
                    // JumpError. Any other target is dispatched through IndirectJump.
                    if ((target & 0xFFFFFFFEu) - 0x080A29B2u < 0xAAu)
                        throw JumpError("sub_80A29B0", 0x080A2A5Au, target);
                    
                    IndirectJump(ctx, target);
                }
            }
        }
        
        /// <summary>
        /// Scans indices 0 to 45 whether or not CheckQuest(1) returns nonzero. A record whose byte
        /// at +0x11 is nonzero is flagged when sub_8097384 returns nonzero, or, only after a
        /// nonzero CheckQuest result, when RescueScenarioConquered does. No slots are cleared
        /// before the list is built.
        /// </summary>
        public static void sub_80A2A5C(RecompContext ctx)
        {
            uint returnAddr = (ctx.R14 & 0xFFFFFFFEu);
            
            // push {r4-r7, lr}
            {
                Cycles += ROMFetch(0x5, 2, 0x2, 0x0, 0x0);
                
                if (Cycles >= NextEvent)
                    HandleEvents(ctx);

                uint sp = ctx.R13;
                uint addr = sp - 20;
                Write32(addr, ctx.R4);
                Write32(addr + 0x4, ctx.R5);
                Write32(addr + 0x8, ctx.R6);
                Write32(addr + 0xC, ctx.R7);
                Write32(addr + 0x10, ctx.R14);
                
                Cycles -= SequentialSaving(addr, 5);
                ctx.R13 = sp - 20;
            }
            
            // Only R8 needs saving among the high registers here, so it goes through R7 as a
            // single-word push.
            ctx.R7 = ctx.R8;
            
            // push {r7}
            {
                uint _a = ctx.R13 - 0x4;
                Write32(_a, ctx.R7);
                ctx.R13 = _a;
            }
            
            // The frame is 0x40 bytes and holds only the 63-byte flag table at offsets 0 to 0x3E.
            ctx.R13 -= 0x40;
            ctx.R8 = ctx.R0;
            ctx.R7 = 0x0;
            ctx.R1 = 0x0;
            ctx.R0 = ctx.R13;
            // R0 = sp+0x3E starts the same downward zero fill, which ends after sp+0 is written.
            ctx.R0 += 0x3E;
            
            while (true)
            {
                Cycles += ROMFetch(0x2, 1, 0x1, 0x0, 0x0);
                
                if (Cycles >= NextEvent)
                    HandleEvents(ctx);
                
                Write8(ctx.R0, (byte)(ctx.R1));
                ctx.R0 -= 0x1;
                {
                    uint _a = ctx.R0;
                    uint _b = ctx.R13;
                    uint _d = (_a - _b);
                    ctx.N = ((int)(_d) < 0);
                    ctx.C = (_a) >= (_b);
                    ctx.V = (((_a ^ _b) & (_a ^ _d)) >> 31) > 0;
                }
                if (ctx.N != ctx.V)
                    break;
                Cycles += ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
            }
            Cycles += ROMFetch(0x3, 0, 0x0, 0x0, 0x0);
            
            {
                // R0 = 1 is the CheckQuest argument, the same as in sub_80A29B0.
                uint _d = 0x1;
                ctx.N = ((int)(_d) < 0);
                ctx.Z = (_d == 0);
                ctx.R0 = _d;
            }
            Cycles += ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
            ctx.R14 = 0x080A2A7C + 1;
            Funcs.CheckQuest(ctx);
            if (IsUnwinding && !TryResumeAt(0x080A2A7C)) return;
            
            Cycles += ROMFetch(0x3, 0, 0x0, 0x0, 0x0);
            ctx.R0 = (uint)(ctx.R0 << 24);
            {
                uint _d = ctx.R0;
                ctx.Z = (_d == 0);
            }
            
            // A zero CheckQuest result takes this path, where sub_8097384 alone decides the flag.
            if (ctx.Z)
            {
                Cycles += ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
                
                Cycles += ROMFetch(0x1, 0, 0x0, 0x0, 0x0);
                // R6 is the index counter here, and R5 holds the record pointer.
                ctx.R6 = (0x0);
                
                while (true)
                {
                    Cycles += ROMFetch(0x5, 0, 0x0, 0x0, 0x0);
                    
                    if (Cycles >= NextEvent)
                        HandleEvents(ctx);
                    ctx.R0 = (uint)(ctx.R6 << 16);
                    ctx.R4 = (uint)((int)ctx.R0 >> 16);
                    
                    {
                        uint _a = ctx.R4;
                        uint _b = 0x0;
                        uint _d = (_a + _b);
                        ctx.N = (int)_d < 0;
                        ctx.Z = (_d == 0);
                        ctx.C = _d < _a;
                        ctx.V = ((_a ^ _d) & (_b ^ _d)) >> 31 > 0;
                        ctx.R0 = _d;
                    }
                    
                    Cycles += ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
                    ctx.R14 = 0x080A2ACC + 1;
                    Funcs.GetRescueDungeonInfo(ctx);
                    if (IsUnwinding && !TryResumeAt(0x080A2ACC)) return;
                    
                    Cycles += 1 + ROMFetch(0x2, 0, 0x1, 0x0, 0x1);
                    ctx.R5 = ctx.R0;
                    ctx.R0 = Read8(ctx.R5 + 0x11, 3490369546u);
                    {
                        uint _d = ctx.R0;
                        ctx.Z = (_d == 0);
                    }
                    
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
                    }
                    else
                    {
                        Cycles += ROMFetch(0x3, 0, 0x0, 0x0, 0x0);
                        {
                            uint _a = ctx.R4;
                            uint _b = 0x0;
                            uint _d = (_a + _b);
                            ctx.N = (int)_d < 0;
                            ctx.Z = (_d == 0);
                            ctx.C = _d < _a;
                            ctx.V = ((_a ^ _d) & (_b ^ _d)) >> 31 > 0;
                            ctx.R0 = _d;
                        }
                        
                        Cycles += ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
                        ctx.R14 = 0x080A2ADA + 1;
                        // sub_8097384 receives the index in R0, and the low byte of its result
                        // decides whether the slot at +0xC is set.
                        Funcs.sub_8097384(ctx);
                        if (IsUnwinding && !TryResumeAt(0x080A2ADA)) return;
                        
                        Cycles += ROMFetch(0x3, 0, 0x0, 0x0, 0x0);
                        ctx.R0 = (uint)(ctx.R0 << 24);
                        {
                            uint _d = ctx.R0;
                            ctx.Z = (_d == 0);
                        }
                        
                        if (ctx.Z)
                        {
                            Cycles += ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
                        }
                        else
                        {
                            Cycles += 1 + ROMFetch(0x2, 1, 0x1, 0x0, 0x1);
                            ctx.R0 = Read8(ctx.R5 + 0xC, 403773457u);
                            ctx.R2 = ctx.R13;
                            ctx.R1 = ctx.R2 + ctx.R0;
                            ctx.R0 = 0x1;
                            Write8(ctx.R1, (byte)(ctx.R0));
                        }
                    }
                    
                    Cycles += ROMFetch(0x3, 0, 0x0, 0x0, 0x0);
                    // The same exit test as the other scans: indices 0 to 45.
                    ctx.R6 = ctx.R6 + 1;
                    {
                        uint _a = ctx.R6;
                        uint _b = 0x2D;
                        uint _d = (_a - _b);
                        ctx.N = (int)_d < 0;
                        ctx.Z = (_d == 0);
                        ctx.V = (((_a ^ _b) & (_a ^ _d)) >> 31) > 0;
                    }
                    
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    Cycles += ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
                }
            }
            else
            {
                // A nonzero CheckQuest result takes this path, where RescueScenarioConquered is
                // consulted only when sub_8097384 returns zero.
                Cycles += ROMFetch(0x1, 0, 0x0, 0x0, 0x0);
                ctx.R6 = (0x0);
                
                while (true)
                {
                    Cycles += ROMFetch(0x5, 0, 0x0, 0x0, 0x0);
                    
                    if (Cycles >= NextEvent)
                        HandleEvents(ctx);
                    ctx.R0 = (uint)(ctx.R6 << 16);
                    ctx.R4 = (uint)((int)ctx.R0 >> 16);
                    
                    {
                        uint _a = ctx.R4;
                        uint _b = 0x0;
                        uint _d = (_a + _b);
                        ctx.N = (int)_d < 0;
                        ctx.Z = (_d == 0);
                        ctx.C = _d < _a;
                        ctx.V = ((_a ^ _d) & (_b ^ _d)) >> 31 > 0;
                        ctx.R0 = _d;
                    }
                    
                    Cycles += ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
                    ctx.R14 = 0x080A2A8E + 1;
                    Funcs.GetRescueDungeonInfo(ctx);
                    if (IsUnwinding && !TryResumeAt(0x080A2A8E)) return;
                    
                    Cycles += 1 + ROMFetch(0x2, 0, 0x1, 0x0, 0x1);
                    ctx.R5 = ctx.R0;
                    ctx.R0 = Read8(ctx.R5 + 0x11, 3490762768u);
                    {
                        uint _d = ctx.R0;
                        ctx.Z = (_d == 0);
                    }
                    
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
                    }
                    else
                    {
                        Cycles += ROMFetch(0x3, 0, 0x0, 0x0, 0x0);
                        {
                            uint _a = ctx.R4;
                            uint _b = 0x0;
                            uint _d = (_a + _b);
                            ctx.N = (int)_d < 0;
                            ctx.Z = (_d == 0);
                            ctx.C = _d < _a;
                            ctx.V = ((_a ^ _d) & (_b ^ _d)) >> 31 > 0;
                            ctx.R0 = _d;
                        }
                        
                        Cycles += ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
                        ctx.R14 = 0x080A2A9C + 1;
                        Funcs.sub_8097384(ctx);
                        if (IsUnwinding && !TryResumeAt(0x080A2A9C)) return;
                        
                        Cycles += ROMFetch(0x3, 0, 0x0, 0x0, 0x0);
                        ctx.R0 = (uint)(ctx.R0 << 24);
                        {
                            uint _d = ctx.R0;
                            ctx.Z = (_d == 0);
                        }
                        
                        // markDungeon starts true, so a nonzero sub_8097384 result flags the slot
                        // without a second call. Only a zero result from both calls clears it.
                        bool markDungeon = true;
                        if (!ctx.Z)
                        {
                            Cycles += ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
                        }
                        else
                        {
                            Cycles += ROMFetch(0x3, 0, 0x0, 0x0, 0x0);
                            {
                                uint _a = ctx.R4;
                                uint _b = 0x0;
                                uint _d = (_a + _b);
                                ctx.N = (int)_d < 0;
                                ctx.Z = (_d == 0);
                                ctx.C = _d < _a;
                                ctx.V = ((_a ^ _d) & (_b ^ _d)) >> 31 > 0;
                                ctx.R0 = _d;
                            }
                            
                            Cycles += ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
                            ctx.R14 = 0x080A2AA8 + 1;
                            Funcs.RescueScenarioConquered(ctx);
                            if (IsUnwinding && !TryResumeAt(0x080A2AA8)) return;
                            
                            Cycles += ROMFetch(0x3, 0, 0x0, 0x0, 0x0);
                            ctx.R0 = (uint)(ctx.R0 << 24);
                            {
                                uint _d = ctx.R0;
                                ctx.Z = (_d == 0);
                            }
                            
                            // A zero low byte from RescueScenarioConquered means neither test
                            // passed, so the slot is not flagged.
                            if (ctx.Z)
                            {
                                Cycles += ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
                                markDungeon = false;
                            }
                        }
                        
                        if (markDungeon)
                        {
                            Cycles += 1 + ROMFetch(0x2, 1, 0x1, 0x0, 0x1);
                            // Uses the byte at +0xC as the slot offset from sp and sets that flag
                            // to 1.
                            ctx.R0 = Read8(ctx.R5 + 0xC, 403773457u);
                            ctx.R2 = ctx.R13;
                            ctx.R1 = ctx.R2 + ctx.R0;
                            ctx.R0 = 0x1;
                            Write8(ctx.R1, (byte)(ctx.R0));
                        }
                    }
                    
                    Cycles += ROMFetch(0x3, 0, 0x0, 0x0, 0x0);
                    ctx.R6 = ctx.R6 + 1;
                    {
                        uint _a = ctx.R6;
                        uint _b = 0x2D;
                        uint _d = (_a - _b);
                        ctx.N = (int)_d < 0;
                        ctx.Z = (_d == 0);
                        ctx.V = (((_a ^ _b) & (_a ^ _d)) >> 31) > 0;
                    }
                    
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    Cycles += ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
                }
                Cycles += ROMFetch(0x1, 0, 0x0, 0x0, 0x0);
                Cycles += ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
            }
            
            Cycles += ROMFetch(0x1, 0, 0x0, 0x0, 0x0);
            // R6 walks slots 0 to 0x3E. Every flagged slot, including 0x2B to 0x2E, is written to
            // R8[R7].
            ctx.R6 = (0x0);
            
            while (true)
            {
                Cycles += 1 + ROMFetch(0x3, 0, 0x1, 0x0, 0x1);
                
                if (Cycles >= NextEvent)
                    HandleEvents(ctx);
                ctx.R1 = ctx.R13;
                ctx.R0 = ctx.R1 + ctx.R6;
                ctx.R0 = Read8(ctx.R0, 3489910787u);
                {
                    uint _d = ctx.R0;
                    ctx.Z = (_d == 0);
                }
                
                if (ctx.Z)
                {
                    Cycles += ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
                }
                else
                {
                    Cycles += ROMFetch(0x2, 1, 0x1, 0x0, 0x0);
                    ctx.R2 = ctx.R8;
                    ctx.R0 = ctx.R2 + ctx.R7;
                    // Appends the slot number and then increments the count in R7.
                    Write8(ctx.R0, (byte)(ctx.R6));
                    ctx.R7 = ctx.R7 + 1;
                }
                
                Cycles += ROMFetch(0x3, 0, 0x0, 0x0, 0x0);
                ctx.R6 = ctx.R6 + 1;
                {
                    uint _a = ctx.R6;
                    uint _b = 0x3E;
                    uint _d = (_a - _b);
                    ctx.N = ((int)(_d) < 0);
                    ctx.Z = (_d == 0);
                    ctx.V = (((_a ^ _b) & (_a ^ _d)) >> 31) > 0;
                }
                
                if (!ctx.Z && ctx.N == ctx.V)
                    break;
                Cycles += ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
            }
            
            Cycles += 3 + ROMFetch(0x2, 0, 0x2, 0x1, 0x2);
            {
                // Returns the count in R0, with flags as set by adds #0.
                uint _a = ctx.R7;
                uint _b = 0x0;
                uint _d = (_a + _b);
                ctx.N = (int)_d < 0;
                ctx.Z = (_d == 0);
                ctx.C = (_d) < (_a);
                ctx.V = (((_a ^ _d) & (_b ^ _d)) >> 31) > 0;
                ctx.R0 = _d;
            }
            // Releases the 0x40-byte frame so R13 points at the saved R8 word.
            ctx.R13 += 0x40;
            
            // pop {r3}
            {
                uint _sp = ctx.R13;
                // Pops the word pushed from R7 into R3 and moves it back to R8.
                ctx.R3 = Read32(_sp, 3169893616u);
                ctx.R13 = _sp + 4;
            }
            ctx.R8 = ctx.R3;
            
            // pop {r4-r7}
            {
                uint _sp = ctx.R13;
                // Restores R4 to R7, leaving the saved return address on the stack.
                ctx.R4 = Read32(_sp, 1191724808u);
                ctx.R5 = Read32(_sp + 4, 1191724808u);
                ctx.R6 = Read32(_sp + 8, 1191724808u);
                ctx.R7 = Read32(_sp + 12, 1191724808u);
                Cycles -= SequentialSaving(_sp, 4);
                ctx.R13 = _sp + 16;
            }
            
            // pop {r1}; bx r1
            {
                uint _sp = ctx.R13;
                // Pops the saved R14. A target equal to returnAddr returns normally.
                ctx.R1 = Read32(_sp, 67109888u);
                ctx.R13 = _sp + 4;
                
                uint _ldr_target = ctx.R1;
                Cycles += JumpCycles(_ldr_target, (_ldr_target & 1) != 0);
                if ((_ldr_target & 0xFFFFFFFEu) != returnAddr)
                {
                    // A different target inside the span from 0x080A2A5E to 0x080A2A5E+0xBA raises
                    // JumpError. Any other target goes through IndirectJump.
                    if ((_ldr_target & 0xFFFFFFFEu) - 0x080A2A5Eu < 0xBAu)
                        throw JumpError("sub_80A2A5C", 0x080A2B16u, _ldr_target);
                    
                    IndirectJump(ctx, _ldr_target);
                }
            }
        }
    }
}
