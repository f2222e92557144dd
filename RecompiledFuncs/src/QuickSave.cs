/*
 * Recompiled Thumb routines that manage a small heap block reached through a global pointer in
 * emulated memory. ReadQuickSave advances a state word at offset 0 of the block pointed to by the
 * word at 0x203B190 by at most one step per call, and returns 0 in R0 only when that state is 3.
 * IsQuickSaveValid returns that block's byte at offset 0xC, and FinishQuickSaveRead frees the
 * block and zeroes the pointer. PrepareQuickSaveWrite allocates a new block, stores its pointer at
 * 0x203B194, fills it from its arguments and opens a dialogue box. Every routine adds emulated
 * cycles to Scheduler.Cycles and runs pending events on entry. Each also keeps the guest stack in
 * R13 balanced and checks the return address it jumps to against the link register it was entered
 * with.
 */
using AGBModern;
using LibRecomp;
using System;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Each call runs one case of a switch on the state word S at [block+0]. S = 0 becomes 1. S
        /// = 1 calls sub_8011F9C and becomes 2 if it returns nonzero, or 3 if it returns zero. S =
        /// 2 calls sub_80144A4 and becomes 3 once it returns zero. S = 3 returns 0. Any other value
        /// changes nothing. Every case except 3 returns 1.
        /// </summary>
        public static void ReadQuickSave(RecompContext ctx) {
            // Return address from entry with the Thumb bit cleared. The epilogue compares it with
            // the address actually popped.
            uint reg_lr = ctx.R14 & ~(uint)1;
            
            // The block's fetch cost is charged first. If the total reaches the next scheduled
            // event, pending events run before any guest state is touched.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                // bl Recomp_HandleEvents;
                Recomp.HandleEvents(ctx);
            }
            // push {r4, r5, lr};
            uint var_r13 = ctx.R13;
            // Frame layout: 12 bytes hold R4, R5 and the link register, then 8 bytes of locals.
            // The local words [sp] and [sp+4] are used as scratch by cases 1 and 2.
            uint var_r13_2 = var_r13 - 12;
            
            Memory.Write32(var_r13_2 + 0, ctx.R4);
            Memory.Write32(var_r13_2 + 4, ctx.R5);
            Memory.Write32(var_r13_2 + 8, ctx.R14);
            // The three stores form one sequential burst, so the timing saving for that burst is
            // subtracted from the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13_2, 3);
            ctx.R13 -= (12); // Part of push
            // sub sp, #8;
            ctx.R13 = ctx.R13 - 8;
            // R5 keeps the address of the global pointer for the whole routine. Later steps reload
            // the block pointer through it after calls that may change R0–R3.
            ctx.R5 = /* 33796496 */ 0x203B190u;
            ctx.R2 = (Loads.Word(ctx.R5, 0x2C012C01u));
            // R4 holds the state word. It survives the calls and, in case 1, is also written to
            // offset 0xC.
            ctx.R4 = (Loads.Word(ctx.R2, 0xD00ED00Eu));
            // cmp r4, #1;
            {
                uint op1 = ctx.R4;
                uint op2 = /* 0x00000001 */ 0x1u;
                uint result = op1 - op2;
                ctx.Z = result == 0u;
                ctx.C = op1 >= op2;
                // V is set when the operands differ in sign and the result's sign differs from
                // op1's. For example, 0x80000000 - 1 gives 0x7FFFFFFF and sets V.
                ctx.V = (((int)op1 ^ (int)op2) & (int)(op1 ^ result) & (1 << 31)) != 0;
            }
            // These flags select what the shared tail does. storeReadFailure makes the tail write
            // 3 to the state word, and returnZero skips loading 1 into R0.
            bool storeReadFailure = false;
            bool returnZero = false;
            // State 1. sub_8011F9C receives R0 = sp, which points at a stack word holding 0x10,
            // plus R1 and R2 set to the block's words at offsets 4 and 8.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // case 0x1:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 2, 0);
                // movs r0, #0x10;
                {
                    uint value = /* 0x00000010 */ 0x10u;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    ctx.R0 = value;
                }
                // [sp] is set to 0x10 before R0 is pointed at it, so the callee sees it as the
                // first word of its argument.
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R1 = (Loads.Word(ctx.R2 + /* 0x4 */ 0x4u, 0x46684668u));
                ctx.R2 = (Loads.Word(ctx.R2 + /* 0x8 */ 0x8u, 0xF7FFF7FFu));
                // mov r0, sp;
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Return address with the Thumb bit set. If the callee unwinds, execution
                // continues here only when TryResumeAt accepts the even address one below it;
                // otherwise this routine returns immediately. Every later call follows the same
                // pattern.
                ctx.R14 = 134293475u;
                Funcs.sub_8011F9C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134293474u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r0, #0;
                {
                    uint op1 = ctx.R0;
                    uint op2 = /* 0x00000000 */ 0x0u;
                    uint result = op1 - op2;
                    ctx.Z = result == 0u;
                    ctx.C = op1 >= op2;
                    ctx.V = (((int)op1 ^ (int)op2) & (int)(op1 ^ result) & (1 << 31)) != 0;
                }
                // Nonzero result: a dialogue box opens with R0 = 0x80D44C8, R1 = 0, R2 = 0, R3 =
                // 0x301, and the state becomes 2, so the next call runs case 2.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 1, 1);
                    ctx.R0 = /* 135087304 */ 0x80D44C8u;
                    ctx.R3 = /* 769 */ 0x301u;
                    ctx.R1 = /* 0x00000000 */ 0x0u;
                    // movs r2, #0;
                    {
                        uint value = /* 0x00000000 */ 0x0u;
                        ctx.N = (int)value < 0;
                        ctx.Z = value == 0u;
                        ctx.R2 = value;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134293497u;
                    Funcs.CreateDialogueBoxAndPortrait(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134293496u)) { return; }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
                    // The block pointer is reloaded through R5 because the dialogue call may have
                    // changed R0–R3. The value 2 is then written at offset 0.
                    ctx.R1 = (Loads.Word(ctx.R5, 0x60086008u));
                    ctx.R0 = /* 0x00000002 */ 0x2u;
                    Memory.Write32(ctx.R1, ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                    // Zero result: the byte at offset 0xC is set from R4, which is 1 on this path.
                    // The shared tail then writes 3 to the state word.
                    ctx.R0 = (Loads.Word(ctx.R5, 0xE012E012u));
                    Memory.Write8(ctx.R0 + /* 0xC */ 0xCu, (byte)(ctx.R4));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    storeReadFailure = true;
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r4, #1;
                {
                    uint op1 = ctx.R4;
                    uint op2 = /* 0x00000001 */ 0x1u;
                    uint result = op1 - op2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.V = (((int)op1 ^ (int)op2) & (int)(op1 ^ result) & (1 << 31)) != 0;
                }
                // Signed test against 1. States greater than 1 go on to test 2 and 3. States below
                // 1 test for 0; this includes words such as 0xFFFFFFFF, which read as negative.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // cmp r4, #2;
                    {
                        uint op1 = ctx.R4;
                        uint op2 = /* 0x00000002 */ 0x2u;
                        uint result = op1 - op2;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.C = op1 >= op2;
                        ctx.V = (((int)op1 ^ (int)op2) & (int)(op1 ^ result) & (1 << 31)) != 0;
                    }
                    // State 2. sub_80144A4 receives the scratch word at sp+4. While it returns
                    // nonzero, the state stays 2 and the call returns 1. A zero result moves the
                    // state to 3.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // case 0x2:
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R13 + /* 0x4 */ 0x4u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134293519u;
                        Funcs.sub_80144A4(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134293518u)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // cmp r0, #0;
                        {
                            uint op1 = ctx.R0;
                            uint op2 = /* 0x00000000 */ 0x0u;
                            uint result = op1 - op2;
                            ctx.Z = result == 0u;
                            ctx.C = op1 >= op2;
                            ctx.V = (((int)op1 ^ (int)op2) & (int)(op1 ^ result) & (1 << 31)) != 0;
                        }
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            storeReadFailure = true;
                        }
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // cmp r4, #3;
                        {
                            uint op1 = ctx.R4;
                            uint op2 = /* 0x00000003 */ 0x3u;
                            uint result = op1 - op2;
                            ctx.Z = result == 0u;
                            ctx.C = op1 >= op2;
                            ctx.V = (((int)op1 ^ (int)op2) & (int)(op1 ^ result) & (1 << 31)) != 0;
                        }
                        // State 3. R0 becomes 0 and returnZero skips the shared load of 1, so this
                        // is the only path that returns 0.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // case 0x3:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // movs r0, #0;
                            {
                                uint value = /* 0x00000000 */ 0x0u;
                                ctx.N = (int)value < 0;
                                ctx.Z = value == 0u;
                                ctx.R0 = value;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            returnZero = true;
                        } else {
                            // default:
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            // Any state above 3 leaves memory untouched and returns 1.
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // cmp r4, #0;
                    {
                        uint op1 = ctx.R4;
                        uint op2 = /* 0x00000000 */ 0x0u;
                        uint result = op1 - op2;
                        ctx.Z = result == 0u;
                        ctx.C = op1 >= op2;
                        ctx.V = (((int)op1 ^ (int)op2) & (int)(op1 ^ result) & (1 << 31)) != 0;
                    }
                    // State 0 becomes state 1. R2 still holds the block pointer on this path, so 1
                    // is written directly to offset 0.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // case 0x0:
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                        // movs r0, #1;
                        ctx.R0 = /* 0x00000001 */ 0x1u;
                        // str r0, [r2, #0];
                        Memory.Write32(ctx.R2 + /* 0x0 */ 0x0u, ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // default:
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // Negative states leave memory untouched and return 1.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // Shared tail for both zero-result cases (from case 1 and case 2). The block pointer
            // is reloaded through R5 after the call, and 3 is written to its state word.
            if (storeReadFailure) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
                ctx.R1 = (Loads.Word(ctx.R5, 0x60086008u));
                ctx.R0 = /* 0x00000003 */ 0x3u;
                Memory.Write32(ctx.R1, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Every path except state 3 ends with R0 = 1.
            if (!returnZero) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // movs r0, #1;
                {
                    uint value = /* 0x00000001 */ 0x1u;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    ctx.R0 = value;
                }
            }
            // The 8 local bytes are released before the pops, so R13 points at the saved R4 again.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // add sp, #8;
            ctx.R13 = ctx.R13 + 8;
            // pop {r4, r5};
            uint var_r13_3 = ctx.R13;
            ctx.R4 = Memory.Read32(var_r13_3 + 0, 0x47084708u);
            ctx.R5 = Memory.Read32(var_r13_3 + 4, 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13_3, 2);
            ctx.R13 = var_r13_3 + 8; // Part of pop
            // pop {r1};
            uint var_r13_4 = ctx.R13;
            // The saved link register is popped into R1 rather than into PC, which leaves the
            // result in R0 untouched.
            ctx.R1 = Memory.Read32(var_r13_4 + 0, 0x48014801u);
            ctx.R13 = var_r13_4 + 4; // Part of pop
            // bx r1;
            uint ret_addr = ctx.R1;
            // JumpCycles receives the target and its bit 0, which selects Thumb state on bx.
            Scheduler.Cycles += CPUTiming.JumpCycles(ret_addr, (ret_addr & 1) != 0);
            // If the popped address differs from the entry link register, there are two outcomes.
            // A target inside this routine's own address range cannot be resumed and raises
            // JumpError. Any other target is passed to Recomp.IndirectJump, and this routine
            // returns.
            if ((ret_addr & ~(uint)1) != reg_lr) {
                if ((ret_addr & ~(uint)1) >= 134293418u && (ret_addr & ~(uint)1) < 134293544u) {
                    throw Recomp.JumpError("ReadQuickSave", 134293542u, ret_addr);
                } else {
                    Recomp.IndirectJump(ctx, ret_addr);
                    return;
                }
            }
            return;
        }
        
        /// <summary>
        /// Leaf routine with no saved registers. R0 ends as the byte at offset 0xC of the block
        /// pointed to by the word at 0x203B190. That byte is 1 after case 1 of ReadQuickSave took
        /// its zero-result path.
        /// </summary>
        public static void IsQuickSaveValid(RecompContext ctx) {
            uint reg_lr = ctx.R14 & ~(uint)1;
            
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                // bl Recomp_HandleEvents;
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = /* 33796496 */ 0x203B190u;
            // ldr r0, [r0];
            ctx.R0 = (Loads.Word(ctx.R0, 0x47704770u));
            // ldrb r0, [r0, #0xC];
            ctx.R0 = (Memory.Read8(ctx.R0 + /* 0xC */ 0xCu, 0xB190B190u));
            // bx lr;
            uint ret_addr = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(ret_addr, (ret_addr & 1) != 0);
            // Same return-address check as in ReadQuickSave, using this routine's own address
            // bounds.
            if ((ret_addr & ~(uint)1) != reg_lr) {
                if ((ret_addr & ~(uint)1) >= 134293546u && (ret_addr & ~(uint)1) < 134293556u) {
                    throw Recomp.JumpError("IsQuickSaveValid", 134293550u, ret_addr);
                } else {
                    Recomp.IndirectJump(ctx, ret_addr);
                    return;
                }
            }
            return;
        }
        
        /// <summary>
        /// If the word at 0x203B190 is nonzero, it is passed to MemoryFree and then overwritten
        /// with 0. A second call therefore finds 0 and does nothing. R4 keeps the global's address
        /// across the call.
        /// </summary>
        public static void FinishQuickSaveRead(RecompContext ctx) {
            uint reg_lr = ctx.R14 & ~(uint)1;
            
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                // bl Recomp_HandleEvents;
                Recomp.HandleEvents(ctx);
            }
            // push {r4, lr};
            uint var_r13 = ctx.R13;
            uint var_r13_2 = var_r13 - 8;
            
            Memory.Write32(var_r13_2 + 0, ctx.R4);
            Memory.Write32(var_r13_2 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13_2, 2);
            ctx.R13 -= (8); // Part of push
            ctx.R4 = /* 33796496 */ 0x203B190u;
            // ldr r0, [r4];
            ctx.R0 = (Loads.Word(ctx.R4, 0xD003D003u));
            // cmp r0, #0;
            {
                uint op1 = ctx.R0;
                uint op2 = /* 0x0000000000000000 */ 0x0u;
                uint result = op1 - op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = op1 >= op2;
                ctx.V = (((int)op1 ^ (int)op2) & (int)(op1 ^ result) & (1 << 31)) != 0;
            }
            // A zero pointer skips both the free and the store, so only the frame setup and
            // teardown run.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134293571u;
                // bl MemoryFree;
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134293570u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // movs r0, #0;
                {
                    uint value = /* 0x0000000000000000 */ 0x0u;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    ctx.R0 = value;
                }
                // str r0, [r4];
                Memory.Write32(ctx.R4, ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // pop {r4};
            uint var_r13_3 = ctx.R13;
            ctx.R4 = Memory.Read32(var_r13_3 + 0, 0x47004700u);
            ctx.R13 = var_r13_3 + 4; // Part of pop
            // pop {r0};
            uint var_r13_4 = ctx.R13;
            // The saved link register is popped into R0 for bx, so on return R0 holds that address
            // rather than a result.
            ctx.R0 = Memory.Read32(var_r13_4 + 0, 0xB190B190u);
            ctx.R13 = var_r13_4 + 4; // Part of pop
            // bx r0;
            uint ret_addr = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(ret_addr, (ret_addr & 1) != 0);
            // Same return-address check as in ReadQuickSave, using this routine's bounds.
            if ((ret_addr & ~(uint)1) != reg_lr) {
                if ((ret_addr & ~(uint)1) >= 134293558u && (ret_addr & ~(uint)1) < 134293584u) {
                    throw Recomp.JumpError("FinishQuickSaveRead", 134293578u, ret_addr);
                } else {
                    Recomp.IndirectJump(ctx, ret_addr);
                    return;
                }
            }
            return;
        }
        
        /// <summary>
        /// Takes R0, R1 and the low byte of R2 and allocates a 0x14-byte block. Its pointer is
        /// stored at 0x203B194. The arguments go to offsets 4, 8 and 0xC, offset 0 is zeroed, and a
        /// dialogue box opens.
        /// </summary>
        public static void PrepareQuickSaveWrite(RecompContext ctx) {
            uint reg_lr = ctx.R14 & ~(uint)1;
            
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 3, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                // bl Recomp_HandleEvents;
                Recomp.HandleEvents(ctx);
            }
            // push {r4, r5, r6, lr};
            uint var_r13 = ctx.R13;
            // R8 cannot go in a Thumb push list, so after the low registers are pushed it is
            // copied to R6 and pushed as a separate word. The epilogue restores it through R3.
            uint var_r13_2 = var_r13 - 16;
            
            Memory.Write32(var_r13_2 + 0, ctx.R4);
            Memory.Write32(var_r13_2 + 4, ctx.R5);
            Memory.Write32(var_r13_2 + 8, ctx.R6);
            Memory.Write32(var_r13_2 + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13_2, 4);
            ctx.R13 -= (16); // Part of push
            // mov r6, r8;
            ctx.R6 = ctx.R8;
            // push {r6};
            uint var_r13_3 = ctx.R13;
            uint var_r13_4 = var_r13_3 - 4;
            Memory.Write32(var_r13_4 + 0, ctx.R6);
            ctx.R13 -= (4); // Part of push
            // adds r6, r0, #0;
            {
                // Adding 0 copies the first argument into R6. With a zero addend, V is always
                // cleared.
                uint op1 = ctx.R0;
                uint op2 = /* 0x00000000 */ 0x0u;
                uint result = op1 + op2;
                ctx.V = (((int)op1 ^ (int)result) & ((int)op2 ^ (int)result) & (1 << 31)) != 0;
                ctx.R6 = result;
            }
            // mov r8, r1;
            ctx.R8 = ctx.R1;
            // lsls r4, r2, #0x18;
            ctx.R4 = ctx.R2 << 24;
            // lsrs r4, r4, #0x18;
            uint shifted = ctx.R4 >> 24;
            // The shift left then right by 24 keeps only the low byte of R2; for example, 0x1234
            // becomes 0x34. The carry is bit 23 of R2 << 24, which is always 0.
            ctx.C = (ctx.R4 & 0x800000u) != 0u;
            ctx.R4 = shifted;
            // Address of this routine's block pointer, 4 bytes above the global used by the other
            // three routines.
            ctx.R5 = /* 33796500 */ 0x203B194u;
            // MemoryAlloc receives R0 = 0x14 as the size and R1 = 5. It returns the new block in
            // R0.
            ctx.R0 = /* 0x0000000000000014 */ 0x14u;
            // movs r1, #5;
            {
                uint value = /* 0x0000000000000005 */ 0x5u;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                ctx.R1 = value;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134293609u;
            // bl MemoryAlloc;
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134293608u)) { return; }
            // The pointer is stored in the global first. Offsets 4 and 8 then receive the first
            // two arguments and offset 0xC the low byte of the third. Offset 0 is zeroed only
            // after the pointer is reloaded from the global.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 3, 3, 4, 0);
            // str r0, [r5];
            Memory.Write32(ctx.R5, ctx.R0);
            // str r6, [r0, #4];
            Memory.Write32(ctx.R0 + /* 0x4 */ 0x4u, ctx.R6);
            ctx.R1 = ctx.R8;
            // str r1, [r0, #8];
            Memory.Write32(ctx.R0 + /* 0x8 */ 0x8u, ctx.R1);
            // movs r1, #0;
            ctx.R1 = /* 0x0000000000000000 */ 0x0u;
            // strb r4, [r0, #0xC];
            Memory.Write8(ctx.R0 + /* 0xC */ 0xCu, (byte)(ctx.R4));
            // ldr r0, [r5];
            ctx.R0 = (Loads.Word(ctx.R5, 0x7B007B00u));
            // str r1, [r0];
            Memory.Write32(ctx.R0, ctx.R1);
            // ldrb r0, [r0, #0xC];
            ctx.R0 = (Memory.Read8(ctx.R0 + /* 0xC */ 0xCu, 0xD00AD00Au));
            // cmp r0, #0;
            {
                // The test reads back the byte just stored at offset 0xC, that is, the low byte of
                // the third argument.
                uint op1 = ctx.R0;
                uint op2 = /* 0x0000000000000000 */ 0x0u;
                uint result = op1 - op2;
                ctx.Z = result == 0u;
                ctx.C = op1 >= op2;
                ctx.V = (((int)op1 ^ (int)op2) & (int)(op1 ^ result) & (1 << 31)) != 0;
            }
            // Both branches end up calling CreateDialogueBoxAndPortrait with R0 = 0x80D45AC, R1 =
            // 0, R2 = 0, R3 = 0x20.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                ctx.R0 = /* 135087532 */ 0x80D45ACu;
                ctx.R1 = /* 0x0000000000000000 */ 0x0u;
                ctx.R2 = /* 0x0000000000000000 */ 0x0u;
                // movs r3, #0x20;
                {
                    uint value = /* 0x0000000000000020 */ 0x20u;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    ctx.R3 = value;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134293665u;
                // bl Dialogue_CreateDialogueBoxAndPortrait;
                Funcs.CreateDialogueBoxAndPortrait(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134293664u)) { return; }
            } else {
                // R1 is not set on this branch. It still holds 0 from the store to offset 0, so
                // the arguments match the other branch.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R0 = /* 135087532 */ 0x80D45ACu;
                ctx.R2 = /* 0x0000000000000000 */ 0x0u;
                // movs r3, #0x20;
                {
                    uint value = /* 0x0000000000000020 */ 0x20u;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    ctx.R3 = value;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134293641u;
                // bl Dialogue_CreateDialogueBoxAndPortrait;
                Funcs.CreateDialogueBoxAndPortrait(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134293640u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // The epilogue pops in reverse order of the prologue. The extra word restores R8
            // through R3, then R4–R6 are restored, then the saved link register is popped into R0
            // for bx.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            // pop {r3};
            uint var_r13_5 = ctx.R13;
            ctx.R3 = Memory.Read32(var_r13_5 + 0, 0xBC70BC70u);
            ctx.R13 = var_r13_5 + 4; // Part of pop
            // mov r8, r3;
            ctx.R8 = ctx.R3;
            // pop {r4, r5, r6};
            uint var_r13_6 = ctx.R13;
            ctx.R4 = Memory.Read32(var_r13_6 + 0, 0x47004700u);
            ctx.R5 = Memory.Read32(var_r13_6 + 4, 0x47004700u);
            ctx.R6 = Memory.Read32(var_r13_6 + 8, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13_6, 3);
            ctx.R13 = var_r13_6 + 12; // Part of pop
            // pop {r0};
            uint var_r13_7 = ctx.R13;
            // R0 on return is the popped return address, not a result.
            ctx.R0 = Memory.Read32(var_r13_7 + 0, 0x0u);
            ctx.R13 = var_r13_7 + 4; // Part of pop
            // bx r0;
            uint ret_addr = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(ret_addr, (ret_addr & 1) != 0);
            // Same return-address check as in ReadQuickSave, using this routine's bounds.
            if ((ret_addr & ~(uint)1) != reg_lr) {
                if ((ret_addr & ~(uint)1) >= 134293586u && (ret_addr & ~(uint)1) < 134293680u) {
                    throw Recomp.JumpError("PrepareQuickSaveWrite", 134293672u, ret_addr);
                } else {
                    Recomp.IndirectJump(ctx, ret_addr);
                    return;
                }
            }
            return;
        }
    }
}
