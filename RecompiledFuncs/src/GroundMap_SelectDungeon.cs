/*
 * Runs an emulated Thumb routine that replaces a heap work buffer and prepares it from a 16-bit
 * id. It logs the sign-extended id from R0, clears two script variable arrays, frees any previous
 * buffer whose pointer sits at 0x3001B70, allocates a 0x55C-byte replacement and writes the id
 * into the structure pointed to by 0x3001B6C. An id of -1, or a first byte of 0x63 at the R1
 * pointer, takes a short path that ends in sub_80A2FBC. Any other id indexes 12-byte entries at
 * 0x811BAF4, whose first halfword must be 10 or 11. State flows only through RecompContext
 * registers, emulated memory and the Scheduler cycle counter, and any callee may start an unwind
 * that ends this method early.
 */
using System;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes its arguments in R0 (only the low 16 bits are used), R1 (a pointer, kept in
            /// R8) and R2 (kept in R10). Control returns to the caller by a normal C# return when
            /// the popped LR matches the entry LR.
            /// </summary>
            public static void GroundMap_SelectDungeon(RecompContext ctx) {
                // The Thumb bit is cleared so the return address popped at the end can be compared
                // whatever its low bit is.
                uint returnAddress = ctx.R14 & ~1u;
                // Charges the entry fetch cost and lets pending scheduler events run before any
                // guest state changes.
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0x9, 0x3, 0x3, 0x0, 0x1));
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                // Pushes R4-R7 and LR as one 20-byte block. The epilogue pops them in the same
                // order, so the two layouts must stay in step.
                uint sp = ctx.R13 - 0x14;
                Memory.Write32(sp, ctx.R4);
                Memory.Write32(sp + 0x4, ctx.R5);
                Memory.Write32(sp + 0x8, ctx.R6);
                Memory.Write32(sp + 0xC, ctx.R7);
                Memory.Write32(sp + 0x10, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 0x5);
                ctx.R13 = sp;
                // Thumb cannot push R8-R10 directly, so they are copied into R5-R7 and pushed as a
                // second 12-byte block. The epilogue undoes this through R3-R5.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                sp = ctx.R13 - 0xC;
                Memory.Write32(sp, ctx.R5);
                Memory.Write32(sp + 0x4, ctx.R6);
                Memory.Write32(sp + 0x8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 0x3);
                ctx.R13 = sp;
                // R8 and R10 keep the incoming R1 and R2 across every call below. R8 is later read
                // as a byte pointer, and both are passed on to sub_80A3440.
                ctx.R8 = ctx.R1;
                ctx.R10 = ctx.R2;
                // Shifting left and then arithmetically right by 16 sign-extends the low halfword:
                // 0x0001FFFF becomes 0xFFFFFFFF (-1), and 0x00000005 stays 5.
                ctx.R0 = (ctx.R0 << 16);
                ctx.R5 = (uint)((int)ctx.R0 >> 16);
                ctx.R1 = 0x8117700;
                ctx.R0 = 0x0;
                ctx.R2 = ctx.R5;
                
                // Adding zero mirrors a flag-setting register move. The result equals R5, and only
                // the flags differ from a plain copy.
                uint result = ctx.R5 + 0x0;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < ctx.R5;
                ctx.V = ((ctx.R5 ^ result) & (0x0 ^ result)) >> 31 != 0;
                ctx.R2 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                // LR is set to the return point with bit 0 set for Thumb. The resume point given
                // to TryResumeAt is the same address with that bit cleared.
                ctx.R14 = 0x80A50E5;
                Funcs.Log(ctx);
                // If the callee is unwinding, this method continues only when TryResumeAt accepts
                // this point. Otherwise it returns at once, and both pushed blocks stay on the
                // emulated stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A50E4)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0x4, 0x0, 0x0, 0x0, 0x0);
                // Clears script variable array 0x37 here and 0x38 next, each with R0 = 0.
                ctx.R0 = 0x0;
                ctx.R1 = 0x37;
                
                result = ctx.R1;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.R1 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                ctx.R14 = 0x80A50ED;
                Funcs.ClearScriptVarArray(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A50EC)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0x4, 0x0, 0x0, 0x0, 0x0);
                ctx.R0 = 0x0;
                ctx.R1 = 0x38;
                
                result = ctx.R1;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.R1 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                ctx.R14 = 0x80A50F5;
                Funcs.ClearScriptVarArray(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A50F4)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                
                result = 0x0;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                ctx.R14 = 0x80A50FB;
                Funcs.sub_80A5EDC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A50FA)) {
                    return;
                }
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0x2, 0x1, 0x1, 0x1, 0x1));
                // 0x3001B70 holds the current buffer pointer, and R7 keeps that address for the
                // rest of the method.
                ctx.R7 = 0x3001B70;
                ctx.R0 = Word(ctx.R7, 0xD006D006);
                
                result = ctx.R0 - 0x0;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = ctx.R0 >= 0x0;
                ctx.V = (((ctx.R0 ^ 0x0) & (ctx.R0 ^ result)) >> 31) != 0;
                // A zero pointer means there is no previous buffer, so the free step is skipped.
                // The taken and untaken branches charge different cycle costs.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    ctx.R14 = 0x80A5107;
                    Funcs.GroundBg_FreeAll(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A5106)) {
                        return;
                    }
                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0x0, 0x0, 0x2, 0x0, 0x1));
                    // The pointer is reloaded from memory because the call may have changed R0. It
                    // is then freed and the slot zeroed, so no stale pointer remains before the
                    // new allocation.
                    ctx.R0 = Word(ctx.R7, 0xF970F970);
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    ctx.R14 = 0x80A510D;
                    Funcs.MemoryFree(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A510C)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    ctx.R0 = 0x0;
                    Memory.Write32(ctx.R7, ctx.R0);
                }
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0x3, 0x1, 0x1, 0x0, 0x1));
                // Requests 0x55C bytes with 6 in R1. The returned pointer is stored at 0x3001B70
                // and kept in R2 as the first argument to GroundBg_Init on either path.
                ctx.R0 = 0x55C;
                ctx.R1 = 0x6;
                
                result = ctx.R1;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.R1 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                ctx.R14 = 0x80A5119;
                Funcs.MemoryAlloc(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A5118)) {
                    return;
                }
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0x6, 0x3, 0x3, 0x1, 0x1));
                ctx.R2 = ctx.R0;
                Memory.Write32(ctx.R7, ctx.R2);
                // R9 keeps the address 0x3001B6C for later use. The id is written as a halfword at
                // offset 0xE4 of the structure it points to, which truncates R5 to 16 bits.
                ctx.R0 = 0x3001B6C;
                ctx.R9 = ctx.R0;
                ctx.R0 = Word(ctx.R0, 0x24002400);
                ctx.R0 = (ctx.R0 + 0xE4);
                // R4 is zeroed here and later serves as the value for ten word stores. It is
                // callee-saved under the ARM calling convention, so the calls in between leave it
                // intact.
                ctx.R4 = 0x0;
                Memory.Write16(ctx.R0, (ushort)(ctx.R5));
                // Negating 1 makes R6 equal to 0xFFFFFFFF (-1).
                ctx.R6 = 0x1;
                ctx.R6 = 0x0 - ctx.R6;
                
                // An id of -1 selects the short path. Otherwise the first byte at the R1 pointer
                // decides: 0x63 also takes the short path, and anything else jumps to the table
                // lookup.
                result = ctx.R5 - ctx.R6;
                ctx.Z = result == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                } else {
                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0x2, 0x0, 0x1, 0x0, 0x1));
                    ctx.R1 = ctx.R8;
                    ctx.R0 = Memory.Read8(ctx.R1, 0xD113D113);
                    
                    result = ctx.R0 - 0x63;
                    ctx.Z = result == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                        goto loc_80A514A;
                    }
                }
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0x3, 0x1, 0x1, 0x0, 0x1));
                // Short path: GroundBg_Init gets the new buffer in R0 and 0x8117324 in R1.
                ctx.R1 = 0x8117324;
                ctx.R0 = ctx.R2;
                
                result = ctx.R0 + 0x0;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < ctx.R0;
                ctx.V = ((ctx.R0 ^ result) & (0x0 ^ result)) >> 31 != 0;
                ctx.R0 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                ctx.R14 = 0x80A5141;
                Funcs.GroundBg_Init(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A5140)) {
                    return;
                }
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0x2, 0x0, 0x1, 0x0, 0x1));
                // sub_80A2FBC receives the freshly stored buffer pointer and -1 from R6.
                ctx.R0 = Word(ctx.R7, 0xF7FDF7FD);
                ctx.R1 = ctx.R6;
                
                result = ctx.R1 + 0x0;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < ctx.R1;
                ctx.V = ((ctx.R1 ^ result) & (0x0 ^ result)) >> 31 != 0;
                ctx.R1 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                ctx.R14 = 0x80A5149;
                Funcs.sub_80A2FBC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A5148)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                // Skips the table path and goes straight to the epilogue.
                goto loc_80A51EC;
                loc_80A514A:
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0x8, 0x1, 0x2, 0x0, 0x2));
                // Computes R6 = id * 12 + 0x811BAF4 as ((id << 1) + id) << 2. For id 3 this is
                // 3*12 = 0x24, so R6 = 0x811BB18.
                ctx.R0 = ctx.R5 << 1;
                ctx.R0 = ctx.R0 + ctx.R5;
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x811BAF4;
                ctx.R6 = ctx.R0 + ctx.R1;
                ctx.R0 = Halfword(ctx.R6, 0x4000400);
                
                // Subtracting 10 and truncating to 16 bits makes the unsigned compare accept only
                // 10 and 11. Here 10 gives 0 and 11 gives 1, while 12 gives 2 and 9 wraps to
                // 0xFFFF, both greater than 1.
                ctx.R0 = ctx.R0 - 0xA;
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16;
                
                result = ctx.R0 - 0x1;
                ctx.Z = result == 0;
                ctx.C = ctx.R0 >= 0x1;
                // C set with Z clear means the value was above 1. FatalError is then called with
                // two addresses and the id, and the method returns without the epilogue, so the
                // pushed registers are not restored.
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0x4, 0x2, 0x1, 0x1, 0x1));
                    ctx.R0 = 0x8117734;
                    ctx.R1 = 0x8117740;
                    ctx.R2 = ctx.R5;
                    
                    result = ctx.R5 + 0x0;
                    ctx.N = (int)(result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < ctx.R5;
                    ctx.V = ((ctx.R5 ^ result) & (0x0 ^ result)) >> 31 != 0;
                    ctx.R2 = result;
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    ctx.R14 = 0x80A5181;
                    Funcs.FatalError(ctx);
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0x3, 0x1, 0x1, 0x0, 0x1));
                // Table path: GroundBg_Init gets 0x8117354 instead of the short path's 0x8117324,
                // and sub_80A5EDC is called next with 1 rather than 0.
                ctx.R1 = 0x8117354;
                ctx.R0 = ctx.R2;
                
                result = ctx.R0 + 0x0;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < ctx.R0;
                ctx.V = ((ctx.R0 ^ result) & (0x0 ^ result)) >> 31 != 0;
                ctx.R0 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                ctx.R14 = 0x80A5195;
                Funcs.GroundBg_Init(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A5194)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                
                result = 0x1;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                ctx.R14 = 0x80A519B;
                Funcs.sub_80A5EDC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A519A)) {
                    return;
                }
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0x3, 0x0, 0x2, 0x0, 0x2));
                ctx.R0 = Word(ctx.R7, 0x5EB15EB1);
                ctx.R1 = 0x4;
                
                result = ctx.R1;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.R2 = result;
                // R1 is the sign-extended halfword at entry offset 4. It goes to sub_80A3440
                // together with the buffer pointer and the saved R1 and R2 arguments.
                ctx.R1 = SignedHalfword(ctx.R6 + ctx.R2, 0x46534653);
                ctx.R2 = ctx.R8;
                ctx.R3 = ctx.R10;
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                ctx.R14 = 0x80A51A9;
                Funcs.sub_80A3440(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A51A8)) {
                    return;
                }
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0xE, 0x8, 0x9, 0x4, 0x1));
                ctx.R0 = ctx.R9;
                // R12 holds the structure pointer read through R9 from 0x3001B6C. Six consecutive
                // words from offset 0xE8 to 0xFC are zeroed through R0.
                ctx.R0 = Word(ctx.R0, 0x30E830E8);
                ctx.R12 = ctx.R0;
                ctx.R0 = (ctx.R0 + 0xE8);
                Memory.Write32(ctx.R0, ctx.R4);
                ctx.R0 = (ctx.R0 + 0x4);
                Memory.Write32(ctx.R0, ctx.R4);
                ctx.R0 = (ctx.R0 + 0x4);
                Memory.Write32(ctx.R0, ctx.R4);
                ctx.R0 = (ctx.R0 + 0x4);
                Memory.Write32(ctx.R0, ctx.R4);
                ctx.R0 = (ctx.R0 + 0x4);
                Memory.Write32(ctx.R0, ctx.R4);
                
                result = ctx.R0 + 0x4;
                ctx.V = ((ctx.R0 ^ result) & (0x4 ^ result)) >> 31 != 0;
                ctx.R0 = result;
                Memory.Write32(ctx.R0, ctx.R4);
                // The remaining offsets are small constants shifted left by one, from 0x80<<1 =
                // 0x100 to 0x86<<1 = 0x10C. Four more words are zeroed there, completing a cleared
                // range from 0xE8 to 0x10C.
                ctx.R3 = 0x80;
                ctx.R3 = ctx.R3 << 1;
                ctx.R3 = (ctx.R3 + ctx.R12);
                ctx.R2 = 0x82;
                ctx.R2 = ctx.R2 << 1;
                ctx.R2 = (ctx.R2 + ctx.R12);
                ctx.R1 = 0x84;
                ctx.R1 = ctx.R1 << 1;
                ctx.R1 = (ctx.R1 + ctx.R12);
                ctx.R0 = 0x86;
                
                result = ctx.R0 << 1;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = (ctx.R0 & 0x80000000) != 0;
                ctx.R0 = result;
                ctx.R0 = (ctx.R0 + ctx.R12);
                Memory.Write32(ctx.R0, ctx.R4);
                Memory.Write32(ctx.R1, ctx.R4);
                Memory.Write32(ctx.R2, ctx.R4);
                Memory.Write32(ctx.R3, ctx.R4);
                // sub_80A56D8 is called with 0x8117754. Its return point is the epilogue label,
                // which is why its resume address is 0x80A51EC.
                ctx.R0 = 0x8117754;
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                ctx.R14 = 0x80A51ED;
                Funcs.sub_80A56D8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A51EC)) {
                    return;
                }
                loc_80A51EC: 
                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(0x2, 0x0, 0x2, 0x1, 0x2));
                // Pops the second block into R3-R5 and moves the values back into R8-R10, then
                // pops R4-R7, reversing the prologue.
                sp = ctx.R13;
                ctx.R3 = Memory.Read32(sp, 0x46A146A1);
                ctx.R4 = Memory.Read32(sp + 0x4, 0x46A146A1); 
                ctx.R5 = Memory.Read32(sp + 0x8, 0x46A146A1);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 0x3);
                ctx.R13 = sp + 0xC;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp, 0x47004700);
                ctx.R5 = Memory.Read32(sp + 0x4, 0x47004700); 
                ctx.R6 = Memory.Read32(sp + 0x8, 0x47004700);
                ctx.R7 = Memory.Read32(sp + 0xC, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 0x4);
                ctx.R13 = sp + 0x10;
                sp = ctx.R13;
                // The saved LR is popped into R0 and used as the jump target.
                ctx.R0 = Memory.Read32(sp, 0x0);
                ctx.R13 = (sp + 0x4);
                {
                    var jumpTarget = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1U) != 0);
                    // A target that matches the entry return address ends with a normal C# return.
                    // A target inside this function's own address range throws JumpError, and any
                    // other target goes through IndirectJump.
                    if ((jumpTarget & ~1u) != returnAddress) {
                        if ((jumpTarget & ~1u) >= 0x80A50CA && (jumpTarget & ~1u) <= 0x80A5203) {
                            throw JumpError("GroundMap_SelectDungeon", 0x80A51F8, jumpTarget);
                        } else {
                            IndirectJump(ctx, jumpTarget);
                        }
                    }
                }
            }
        }
    }
}
