/*
 * Runs three ARM Thumb routines against the shared RecompContext registers, the AGBModern memory
 * bus and its cycle scheduler. SortbyName bubble-sorts a run of halfword entries reached through
 * the pointer at gSaveBlock2Ptr, asking ComparePokemonNames whether each neighbouring pair must
 * swap. sub_80243E8 uses indexes kept in that same block to pick an 88-byte record, then formats
 * that record's name into a stack buffer. RecruitedMonSummaryMenu_Create allocates and fills a
 * menu state block, publishes its pointer at 0x0203b2ac and hands it to the menu setup calls. Each
 * routine charges fetch cycles before each straight run of instructions and runs scheduler events
 * once Cycles reaches NextEvent. After each bl, the caller stops at once if Recomp reports an
 * unwind that it cannot resume at that return address.
 */
using LibRecomp;
namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Sorts the halfwords at *gSaveBlock2Ptr + 26 + 2*j for j from R0 to R1-1, and restores
        /// the callee-saved R4-R10 before leaving. R7 steps from R0 while R7 &lt; R1-1, signed.
        /// Each pass walks from the top pair down to the pair at index R7, R7+1. Whenever
        /// ComparePokemonNames asks for a swap, the upper entry moves down one place, so after the
        /// pass the slot at R7 is settled. Example: R0=0, R1=4 gives passes at R7=0, 1 and 2, with
        /// 3, 2 and 1 comparisons. R1 of 0 or 1 skips all work.
        /// </summary>
        public static void SortbyName(RecompContext ctx)
        {
            // Clears the Thumb bit so the closing bx can tell a plain return to the caller from a
            // jump anywhere else.
            uint returnAddress = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(9, 3, 3, 1, 1);
            // Events are serviced before any register or memory changes of this routine, so an
            // event handler sees the caller's state.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // push {r4-r7, lr}
            {
                // Stores R4-R7 and LR in the 20 bytes below SP, with the lowest register at the
                // lowest address. SP is moved only after all five writes.
                uint _addr = ctx.R13;
                uint _sp = _addr - 20;
                AGBModern.Memory.Write32(_sp, ctx.R4);
                AGBModern.Memory.Write32(_sp + 4, ctx.R5);
                AGBModern.Memory.Write32(_sp + 8, ctx.R6);
                AGBModern.Memory.Write32(_sp + 12, ctx.R7);
                AGBModern.Memory.Write32(_sp + 16, ctx.R14);
                // Gives back the cycle amount CPUTiming.SequentialSaving reports for a five-word
                // burst, after the block charge already counted it.
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 5);
                ctx.R13 = _addr - 20;
            }
            // mov r7,r10
            ctx.R7 = ctx.R10;
            // mov r6,r9
            ctx.R6 = ctx.R9;
            // mov r5,r8
            ctx.R5 = ctx.R8;
            // push {r5-r7}
            {
                // Stores the caller's R8-R10, copied through R5-R7, in the next 12 bytes, giving a
                // 32-byte frame. The epilogue pops these first and in the reverse order.
                uint _addr = ctx.R13;
                uint _sp = _addr - 12;
                AGBModern.Memory.Write32(_sp, ctx.R5);
                AGBModern.Memory.Write32(_sp + 4, ctx.R6);
                AGBModern.Memory.Write32(_sp + 8, ctx.R7);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 3);
                ctx.R13 = _addr - 12;
            }
            // ldr r3,=gSaveBlock2Ptr
            ctx.R3 = 0x03001b60u;
            // lsl r2,r1,#0x1
            ctx.R2 = ctx.R1 << 1;
            // add r2,#0x18
            ctx.R2 = ctx.R2 + 24;
            // ldr r3,[r3,#0x0]
            ctx.R3 = Loads.Word(ctx.R3 + 0, 0x469a469au);
            // add r3,r3,r2
            ctx.R3 = ctx.R3 + ctx.R2;
            // mov r10,r3
            ctx.R10 = ctx.R3;
            // mov r7,r0
            ctx.R7 = ctx.R0;
            // sub r1,#0x1
            ctx.R1 = ctx.R1 - 1;
            // cmp r7,r1
            {
                // Signed compare of the start index with count-1. bge is taken when N equals V,
                // that is start >= count-1. Example: R0=3, R1=4 compares 3 with 3 and skips the
                // sort.
                ctx.N = (int)(ctx.R7 - ctx.R1) < 0;
                ctx.Z = ctx.R7 - ctx.R1 == 0;
                ctx.C = ctx.R7 >= ctx.R1;
                ctx.V = (int)((ctx.R7 ^ ctx.R1) & (ctx.R7 ^ (ctx.R7 - ctx.R1))) < 0;
            }
            // bge
            if (ctx.N == ctx.V)
            {
                // The taken branch costs one more fetch than the fall-through path.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // mov r9,r1
                ctx.R9 = ctx.R1;
                // Outer loop. R9 keeps count-1 for the whole sort, because R1 is reused as a load
                // offset and is overwritten by the compare call.
                while (true)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // mov r4,r10
                    ctx.R4 = ctx.R10;
                    // mov r6,r1
                    ctx.R6 = ctx.R1;
                    // add r0,r7,#0x1
                    ctx.R0 = ctx.R7 + 1;
                    // mov r8,r0
                    ctx.R8 = ctx.R0;
                    // cmp r6,r7
                    {
                        // Checks whether the pass should run at all. R6 starts at count-1 and must
                        // stay above R7, so a pass makes count-1-R7 comparisons, and none when R7
                        // = count-1.
                        ctx.N = (int)(ctx.R6 - ctx.R7) < 0;
                        ctx.Z = ctx.R6 - ctx.R7 == 0;
                        ctx.V = (int)((ctx.R6 ^ ctx.R7) & (ctx.R6 ^ (ctx.R6 - ctx.R7))) < 0;
                    }
                    // ble
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // Inner pass. R4 starts at R10 = *gSaveBlock2Ptr + 24 + 2*count, the last
                        // entry, and moves down 2 bytes each step. R5 = R4-2 is its lower
                        // neighbour, so the final pair has R5 at *gSaveBlock2Ptr + 26 + 2*R7.
                        while (true)
                        {
                            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 3, 0, 2);
                            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            // sub r5,r4,#0x2
                            {
                                // Besides setting R5, this also updates C and V as a Thumb
                                // sub-immediate does.
                                uint _rn = ctx.R4;
                                uint _result = _rn - 2;
                                ctx.C = _rn >= 2;
                                ctx.V = (int)((_rn ^ 2u) & (_rn ^ _result)) < 0;
                                ctx.R5 = _result;
                            }
                            // mov r1,#0x0
                            ctx.R1 = 0;
                            // ldrsh r0,[r5,r1]
                            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 0x5ea15ea1u);
                            // mov r2,#0x0
                            {
                                // A Thumb mov-immediate also sets N and Z. The zero offset lets
                                // ldrsh address R4 directly.
                                uint _rt = 0;
                                ctx.N = (int)(_rt) < 0;
                                ctx.Z = _rt == 0;
                                ctx.R2 = _rt;
                            }
                            // ldrsh r1,[r4,r2]
                            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0xfa57fa57u);
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // bl ComparePokemonNames
                            ctx.R14 = 0x080243b7u;
                            // Receives the lower entry in R0 and the upper entry in R1, both
                            // sign-extended from 16 bits. R4-R7 are expected to survive the call,
                            // which is why the loop state lives there.
                            Funcs.ComparePokemonNames(ctx);
                            // On an unwind that cannot resume here, the sort stops mid-pass and
                            // leaves the array partly ordered.
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080243b6u)) return;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // lsl r0,r0,#0x18
                            ctx.R0 = ctx.R0 << 24;
                            {
                                // The shift by 24 keeps only the low byte of the result. A result
                                // of 0x100 therefore counts as zero and means no swap.
                                uint _rn = ctx.R0;
                                ctx.Z = _rn == 0;
                            }
                            // bne
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                // Swaps the pair: the upper entry is read sign-extended and the
                                // lower one zero-extended. Write16 keeps only the low 16 bits, so
                                // the extension makes no difference to what is stored.
                                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 0, 3, 1);
                                // mov r0,#0x0
                                ctx.R0 = 0;
                                // ldrsh r1,[r4,r0]
                                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 0x80208020u);
                                // ldrh r0,[r5,#0x0]
                                ctx.R0 = Loads.Halfword(ctx.R5 + 0, 0x80298029u);
                                // strh r0,[r4,#0x0]
                                AGBModern.Memory.Write16(ctx.R4 + 0, (ushort)(ctx.R0));
                                // strh r1,[r5,#0x0]
                                AGBModern.Memory.Write16(ctx.R5 + 0, (ushort)(ctx.R1));
                            }
                            // The cursor moves down one entry and the remaining-pair counter in R6
                            // drops by one.
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // mov r4,r5
                            ctx.R4 = ctx.R5;
                            // sub r6,#0x1
                            ctx.R6 = ctx.R6 - 1;
                            // cmp r6,r7
                            {
                                // Ends the pass once R6 <= R7, signed, so the last pair compared
                                // is the one whose lower slot is R7.
                                ctx.N = (int)(ctx.R6 - ctx.R7) < 0;
                                ctx.Z = ctx.R6 - ctx.R7 == 0;
                                ctx.V = (int)((ctx.R6 ^ ctx.R7) & (ctx.R6 ^ (ctx.R6 - ctx.R7))) < 0;
                            }
                            // ble
                            if (ctx.Z || ctx.N != ctx.V)
                            {
                                break;
                            }
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    // R8 was set to R7+1 before the pass because R0 is overwritten by each compare
                    // call. R1 is then reloaded from R9 for the loop test.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // mov r7,r8
                    ctx.R7 = ctx.R8;
                    // mov r1,r9
                    ctx.R1 = ctx.R9;
                    // cmp r7,r1
                    {
                        // blt repeats the outer loop while R7 < count-1. The C# loop breaks on the
                        // opposite condition, N equals V.
                        ctx.N = (int)(ctx.R7 - ctx.R1) < 0;
                        ctx.Z = ctx.R7 - ctx.R1 == 0;
                        ctx.C = ctx.R7 >= ctx.R1;
                        ctx.V = (int)((ctx.R7 ^ ctx.R1) & (ctx.R7 ^ (ctx.R7 - ctx.R1))) < 0;
                    }
                    // blt
                    if (ctx.N == ctx.V)
                    {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Epilogue: the stack is unwound in the reverse order of the two pushes.
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // pop {r3-r5}
            {
                // These are the caller's R8-R10 saved by the second push. They pass through R3-R5
                // because this pop can only target low registers.
                uint _addr = ctx.R13;
                uint _sp = _addr;
                ctx.R3 = AGBModern.Memory.Read32(_sp, 0x46a146a1u);
                ctx.R4 = AGBModern.Memory.Read32(_sp + 4, 0x46a146a1u);
                ctx.R5 = AGBModern.Memory.Read32(_sp + 8, 0x46a146a1u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 3);
                ctx.R13 = _addr + 12;
            }
            // mov r8,r3
            ctx.R8 = ctx.R3;
            // mov r9,r4
            ctx.R9 = ctx.R4;
            // mov r10,r5
            ctx.R10 = ctx.R5;
            // pop {r4-r7}
            {
                // Restores R4-R7 from the first push. SP then points at the saved LR.
                uint _addr = ctx.R13;
                uint _sp = _addr;
                ctx.R4 = AGBModern.Memory.Read32(_sp, 0x47004700u);
                ctx.R5 = AGBModern.Memory.Read32(_sp + 4, 0x47004700u);
                ctx.R6 = AGBModern.Memory.Read32(_sp + 8, 0x47004700u);
                ctx.R7 = AGBModern.Memory.Read32(_sp + 12, 0x47004700u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 4);
                ctx.R13 = _addr + 16;
            }
            // pop {r0}
            {
                // The saved LR is popped into R0, so SortbyName leaves no meaningful value in R0.
                uint _addr = ctx.R13;
                uint _sp = _addr;
                ctx.R0 = AGBModern.Memory.Read32(_sp, 0x1b601b60u);
                ctx.R13 = _addr + 4;
            }
            // bx r0
                {
                    // A target equal to returnAddress simply ends the C# method. A target inside
                    // this routine's own address range throws JumpError, and any other target is
                    // dispatched through Recomp.IndirectJump.
                    uint jumpTarget = ctx.R0;
                    AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
                    if ((jumpTarget & ~1u) != returnAddress)
                    {
                        if ((jumpTarget & ~1u) >= 0x0802437eu && (jumpTarget & ~1u) <= 0x080243e7u)
                            throw Recomp.JumpError("SortbyName", 0x080243e2u, jumpTarget);
                        Recomp.IndirectJump(ctx, jumpTarget);
                    }
                }
        }

        /// <summary>
        /// Takes no register arguments and returns a record address in R0. With B = *gSaveBlock2Ptr
        /// and h(n) = the signed halfword at B+n, it reads index = h(26 + 2*(h(886)*h(884) +
        /// h(880))). R4 = word at 0x0203b45c + 88*index. It copies 10 bytes from R4+76 into a stack
        /// buffer at sp+40, then calls sprintfStatic with destination sp+0, format 0x080dc9a4 and
        /// that copy. Example: h(886)=2, h(884)=5, h(880)=3 gives offset (10+3)*2 = 26, so it reads
        /// h(52); if that is 7, R4 = table + 616.
        /// </summary>
        public static void sub_80243E8(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 9 + CPUTiming.ROMFetch(21, 4, 7, 5, 6);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // push {r4-r5,lr}
            {
                uint _addr = ctx.R13;
                uint _sp = _addr - 12;
                AGBModern.Memory.Write32(_sp, ctx.R4);
                AGBModern.Memory.Write32(_sp + 4, ctx.R5);
                AGBModern.Memory.Write32(_sp + 8, ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 3);
                ctx.R13 = _addr - 12;
            }
            // sub sp,sp,#0x3c
            ctx.R13 = ctx.R13 - 60;
            // ldr r3,=0x0203b45c
            ctx.R3 = 0x0203b45cu;
            // ldr r0,=gSaveBlock2Ptr
            ctx.R0 = 0x03001b60u;
            // ldr r0,[r0,#0x0]
            ctx.R0 = Loads.Word(ctx.R0 + 0, 0x18811881u);
            // ldr r2,=886
            ctx.R2 = 886u;
            // add r1,r0,r2
            ctx.R1 = ctx.R0 + ctx.R2;
            // mov r4,#0x0
            ctx.R4 = 0;
            // ldrsh r2,[r1,r4]
            ctx.R2 = Loads.SignedHalfword(ctx.R1 + ctx.R4, 0x00a400a4u);
            // mov r4,#0xdd
            ctx.R4 = 0xddu;
            // lsl r4,r4,#0x2
            ctx.R4 = ctx.R4 << 2;
            // add r1,r0,r4
            ctx.R1 = ctx.R0 + ctx.R4;
            // mov r4,#0x0
            ctx.R4 = 0;
            // ldrsh r1,[r1,r4]
            ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R4, 0x24dc24dcu);
            // Multiply cycles are charged from R1's value before the mul overwrites R1.
            AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
            // mul r1,r2
            {
                // Keeps the low 32 bits of the product. Negative halfwords were sign-extended, so
                // they multiply as two's complement values.
                uint _result = ctx.R2 * ctx.R1;
                ctx.R1 = _result;
            }
            // mov r4,#0xdc
            ctx.R4 = 0xdcu;
            // lsl r4,r4,#0x2
            ctx.R4 = ctx.R4 << 2;
            // add r2,r0,r4
            ctx.R2 = ctx.R0 + ctx.R4;
            // mov r4,#0x0
            ctx.R4 = 0;
            // ldrsh r2,[r2,r4]
            ctx.R2 = Loads.SignedHalfword(ctx.R2 + ctx.R4, 0x00490049u);
            // add r1,r1,r2
            ctx.R1 = ctx.R1 + ctx.R2;
            // lsl r1,r1,#0x1
            ctx.R1 = ctx.R1 << 1;
            // add r0,#0x1a
            ctx.R0 = ctx.R0 + 26;
            // add r0,r0,r1
            ctx.R0 = ctx.R0 + ctx.R1;
            // mov r2,#0x0
            ctx.R2 = 0;
            // ldrsh r1,[r0,r2]
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0x43484348u);
            // mov r0,#0x58
            ctx.R0 = 88u;
            // Charges multiply cycles for the 88-byte stride before the index is scaled into a
            // byte offset.
            AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            // mul r0,r1,r0
            {
                uint _result = ctx.R1 * ctx.R0;
                ctx.R0 = _result;
            }
            // ldr r4,[r3,#0x0]
            ctx.R4 = Loads.Word(ctx.R3 + 0, 0xad0aad0au);
            // add r4,r4,r0
            ctx.R4 = ctx.R4 + ctx.R0;
            // add r5,sp,#0x28
            ctx.R5 = ctx.R13 + 40;
            // mov r1,r4
            ctx.R1 = ctx.R4;
            // add r1,#0x4c
            ctx.R1 = ctx.R1 + 76;
            // add r0,r5,#0x0
            {
                // R0 = sp+40 is the copy destination. R5 keeps the same address for the later
                // sprintfStatic argument.
                uint _rn = ctx.R5;
                uint _rm = 0u;
                uint _result = _rn + _rm;
                ctx.C = _result < _rn;
                ctx.V = (int)((_rn ^ _result) & (_rm ^ _result)) < 0;
                ctx.R0 = _result;
            }
            // mov r2,#0xa
            ctx.R2 = 10u;
            {
                // A length of 10 goes in R2; the mov also sets N and Z.
                uint _rn = ctx.R2;
                ctx.N = (int)(_rn) < 0;
                ctx.Z = _rn == 0;
                ctx.R2 = _rn;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl StrncpyCustom
            ctx.R14 = 0x08024433u;
            // Called as StrncpyCustom(sp+40, record+76, 10). The record address stays in R4 across
            // the call.
            Funcs.StrncpyCustom(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08024432u)) return;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // ldr r1,=0x080dc9a4
            ctx.R1 = 0x080dc9a4u;
            // add r0,sp,#0x0
            ctx.R0 = ctx.R13;
            // add r2,r5,#0x0
            {
                // The third argument to sprintfStatic is the 10-byte copy, passed through R5.
                uint _rn = ctx.R5;
                uint _rm = 0u;
                uint result = _rn + _rm;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < _rn;
                ctx.V = (int)((_rn ^ result) & (_rm ^ result)) < 0;
                ctx.R2 = result;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl sprintfStatic
            ctx.R14 = 0x0802443du;
            // Formats into the buffer at sp+0 using the string at 0x080dc9a4.
            Funcs.sprintfStatic(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802443cu)) return;
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // add r0,r4,#0x0
            {
                // The routine's result is the record address, moved into R0 before the frame is
                // torn down.
                uint _rn = ctx.R4;
                uint _rm = 0u;
                uint _result = _rn + _rm;
                ctx.N = (int)(_result) < 0;
                ctx.Z = _result == 0;
                ctx.C = _result < _rn;
                ctx.V = (int)((_rn ^ _result) & (_rm ^ _result)) < 0;
                ctx.R0 = _result;
            }
            // add sp,sp,#0x3c
            ctx.R13 = ctx.R13 + 60;
            // pop {r4-r5}
            {
                // Restores R4 and R5, leaving the saved LR on top.
                uint _addr = ctx.R13;
                uint _sp = _addr;
                ctx.R4 = AGBModern.Memory.Read32(_sp, 0x47084708u);
                ctx.R5 = AGBModern.Memory.Read32(_sp + 4, 0x47084708u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 2);
                ctx.R13 = _addr + 8;
            }
            // pop {r1}
            {
                // The saved LR goes into R1 so that R0 keeps the returned record address.
                uint _addr = ctx.R13;
                uint _sp = _addr;
                ctx.R1 = AGBModern.Memory.Read32(_sp, 0u);
                ctx.R13 = _addr + 4;
            }

            // bx r1
                {
                    // This exit works the same way as in SortbyName, with this routine's own
                    // address range and name.
                    uint jumpTarget = ctx.R1;
                    AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
                    if ((jumpTarget & ~1u) != returnAddress)
                    {
                        if ((jumpTarget & ~1u) >= 0x080243eau && (jumpTarget & ~1u) <= 0x08024457u)
                            throw Recomp.JumpError("sub_80243E8", 0x08024444u, jumpTarget);
                        Recomp.IndirectJump(ctx, jumpTarget);
                    }
                }
        }

        /// <summary>
        /// Takes R0, whose low 16 bits are sign-extended, and R1 as an index into 24-byte entries.
        /// It allocates a 332-byte block and stores its pointer at 0x0203b2ac. The block gets: the
        /// halfword at +72, R1 at +224, a pointer at +228 to the entry at +232 + 24*R1, 24 bytes
        /// from 0x080dc9c8 in that entry, a pointer to +328 at entry+20, and the byte 10 at +330.
        /// It then runs the three menu setup calls and returns 1 in R0.
        /// </summary>
        public static void RecruitedMonSummaryMenu_Create(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 2, 2, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // push {r4,r5,r6,lr}
            {
                // Saves R4-R6 and LR. R4-R6 carry the argument values and the address 0x0203b2ac
                // across the calls below.
                uint _addr = ctx.R13;
                uint _sp = _addr - 16;
                AGBModern.Memory.Write32(_sp, ctx.R4);
                AGBModern.Memory.Write32(_sp + 4, ctx.R5);
                AGBModern.Memory.Write32(_sp + 8, ctx.R6);
                AGBModern.Memory.Write32(_sp + 12, ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 4);
                ctx.R13 = _addr - 16;
            }
            // mov r4,r0
            ctx.R4 = ctx.R0;
            // add r5,r1,#0x0
            {
                uint _rn = ctx.R1;
                uint _rm = 0u;
                uint _result = _rn + _rm;
                ctx.V = (int)((_rn ^ _result) & (_rm ^ _result)) < 0;
                ctx.R5 = _result;
            }
            // lsl r4,r4,#0x10
            ctx.R4 = ctx.R4 << 16;
            // asr r4,r4,#0x10
            ctx.R4 = (uint)((int)ctx.R4 >> 16);
            // ldr r6,=0x0203b2ac
            ctx.R6 = 0x0203b2acu;
            // ldr r0,=0x000000a6
            ctx.R0 = 0x000000a6u;
            // lsl r0,r0,#0x1
            {
                // Size 0xa6 << 1 = 332 bytes. The shift also sets C from the old bit 31, as Thumb
                // lsl does.
                uint _rt = ctx.R0 << 1;
                ctx.C = (ctx.R0 & 0x80000000u) != 0;
                ctx.R0 = _rt;
            }
            // mov r1,#0x8
            ctx.R1 = 8;
            {
                uint _rn = ctx.R1;
                ctx.N = (int)(_rn) < 0;
                ctx.Z = _rn == 0;
                ctx.R1 = _rn;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl MemoryAlloc
            ctx.R14 = 0x0802446fu;
            // Called as MemoryAlloc(332, 8). The returned pointer is stored at 0x0203b2ac straight
            // away; later steps reload it from there through R6.
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802446eu)) return;
            // The stores use offset +72 for R4's low 16 bits and 72+152 = +224 for R5.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(9, 4, 4, 0, 0);
            // str r0,[r6,#0x0]
            AGBModern.Memory.Write32(ctx.R6 + 0, ctx.R0);
            // mov r1,r0
            ctx.R1 = ctx.R0;
            // add r1,#0x48
            ctx.R1 = ctx.R1 + 72;
            // strh r4,[r1,#0x0]
            AGBModern.Memory.Write16(ctx.R1 + 0, (ushort)(ctx.R4));
            // add r1,#0x98
            ctx.R1 = ctx.R1 + 152;
            // str r5,[r1,#0x0]
            AGBModern.Memory.Write32(ctx.R1 + 0, ctx.R5);
            // mov r2,r0
            ctx.R2 = ctx.R0;
            // add r2,#0xe4
            ctx.R2 = ctx.R2 + 228;
            // lsl r1,r5,#0x1
            ctx.R1 = ctx.R5 << 1;
            // add r1,r1,r5
            ctx.R1 = ctx.R1 + ctx.R5;
            // lsl r1,r1,#0x3
            ctx.R1 = ctx.R1 << 3;
            // add r1,#0xe8
            ctx.R1 = ctx.R1 + 232;
            // add r1,r0,r1
            ctx.R1 = ctx.R0 + ctx.R1;
            // str r1,[r2,#0x0]
            AGBModern.Memory.Write32(ctx.R2 + 0, ctx.R1);
            // add r0,#0xe8
            {
                // R0 = base+232 is passed to RestoreSavedWindows. The value stored at +228 is base
                // + 232 + 24*R5, computed as (R5*3)<<3. Example: R5=2 gives 48+232 = base+280. For
                // R5 from 0 to 3 the entry ends at or below offset 328.
                uint _rn = ctx.R0;
                uint _rm = 232u;
                uint _result = _rn + _rm;
                ctx.N = (int)(_result) < 0;
                ctx.Z = _result == 0;
                ctx.C = _result < _rn;
                ctx.V = (int)((_rn ^ _result) & (_rm ^ _result)) < 0;
                ctx.R0 = _result;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl RestoreSavedWindows
            ctx.R14 = 0x08024491u;
            Funcs.RestoreSavedWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08024490u)) return;
            // Reloads the base from 0x0203b2ac and rebuilds the entry address from the word at
            // +224, since the call may change R0-R3.
            AGBModern.Scheduler.Cycles += 7 + CPUTiming.ROMFetch(12, 3, 7, 5, 4);
            // ldr r1,[r6,#0x0]
            ctx.R1 = Loads.Word(ctx.R6 + 0, 0x30e030e0u);
            // mov r0,r1
            ctx.R0 = ctx.R1;
            // add r0,#0xe0
            ctx.R0 = ctx.R0 + 224;
            // ldr r2,[r0,#0x0]
            ctx.R2 = Loads.Word(ctx.R0 + 0, 0x18801880u);
            // lsl r0,r2,#0x1
            ctx.R0 = ctx.R2 << 1;
            // add r0,r0,r2
            ctx.R0 = ctx.R0 + ctx.R2;
            // lsl r0,r0,#0x3
            ctx.R0 = ctx.R0 << 3;
            // add r1,r1,r0
            ctx.R1 = ctx.R1 + ctx.R0;
            // add r1,#0xe8
            ctx.R1 = ctx.R1 + 232;
            // ldr r0,=0x080dc9c8
            ctx.R0 = 0x080dc9c8u;
            // ldmia r0!,{r2-r4}
            {
                // Copies 24 bytes from 0x080dc9c8 into the entry as two 12-byte load/store pairs.
                // The write-back on R0 and R1 makes the second pair continue where the first
                // stopped.
                uint _addr = ctx.R0;
                ctx.R2 = AGBModern.Memory.Read32(_addr, 0xc81cc81cu);
                ctx.R3 = AGBModern.Memory.Read32(_addr + 4, 0xc81cc81cu);
                ctx.R4 = AGBModern.Memory.Read32(_addr + 8, 0xc81cc81cu);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                ctx.R0 = _addr + 12;
            }
            // stmia r1!,{r2-r4}
            {
                uint _addr = ctx.R1;
                AGBModern.Memory.Write32(_addr, ctx.R2);
                AGBModern.Memory.Write32(_addr + 4, ctx.R3);
                AGBModern.Memory.Write32(_addr + 8, ctx.R4);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                ctx.R1 = _addr + 12;
            }
            // ldmia r0!,{r2-r4}
            {
                uint _addr = ctx.R0;
                ctx.R2 = AGBModern.Memory.Read32(_addr, 0x68326832u);
                ctx.R3 = AGBModern.Memory.Read32(_addr + 4, 0x68326832u);
                ctx.R4 = AGBModern.Memory.Read32(_addr + 8, 0x68326832u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                ctx.R0 = _addr + 12;
            }
            // stmia r1!,{r2-r4}
            {
                uint _addr = ctx.R1;
                AGBModern.Memory.Write32(_addr, ctx.R2);
                AGBModern.Memory.Write32(_addr + 4, ctx.R3);
                AGBModern.Memory.Write32(_addr + 8, ctx.R4);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                ctx.R1 = _addr + 12;
            }
            // ldr r2,[r6,#0x0]
            ctx.R2 = Loads.Word(ctx.R6 + 0, 0x30e430e4u);
            // mov r0,r2
            ctx.R0 = ctx.R2;
            // add r0,#0xe4
            ctx.R0 = ctx.R0 + 228;
            // ldr r1,[r0,#0x0]
            ctx.R1 = Loads.Word(ctx.R0 + 0, 5963867u);
            // mov r3,#0xa4
            ctx.R3 = 0xa4u;
            // lsl r3,r3,#0x1
            ctx.R3 = ctx.R3 << 1;
            // add r0,r2,r3
            ctx.R0 = ctx.R2 + ctx.R3;
            // str r0,[r1,#0x14]
            AGBModern.Memory.Write32(ctx.R1 + 20, ctx.R0);
            // mov r4,#0xa5
            ctx.R4 = 0xa5u;
            // lsl r4,r4,#0x1
            ctx.R4 = ctx.R4 << 1;
            // add r1,r2,r4
            {
                // R1 = base + (0xa5<<1) = base+330. Just before this, base + (0xa4<<1) = base+328
                // was written through the +228 pointer to entry+20, replacing the last word copied
                // from the table.
                uint _rn = ctx.R2;
                uint _rm = ctx.R4;
                uint _result = _rn + _rm;
                ctx.C = _result < _rn;
                ctx.V = (int)((_rn ^ _result) & (_rm ^ _result)) < 0;
                ctx.R1 = _result;
            }
            // mov r0,#0xa
            ctx.R0 = 10u;
            {
                // The value 10 is stored as a single byte at +330; the mov also sets N and Z.
                uint _rn = ctx.R0;
                ctx.N = (int)(_rn) < 0;
                ctx.Z = _rn == 0;
                ctx.R0 = _rn;
            }
            // strb r0,[r1,#0x0]
            AGBModern.Memory.Write8(ctx.R1 + 0, (byte)(ctx.R0));
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl RecruitedMonSummaryMenu_InitSummaryMenu
            ctx.R14 = 0x080244cbu;
            // InitSummaryMenu and then SetupAndShowWindows run with no new argument registers set
            // by this routine.
            Funcs.RecruitedMonSummaryMenu_InitSummaryMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080244cau)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl RecruitedMonSummaryMenu_SetupAndShowWindows
            ctx.R14 = 0x080244cfu;
            Funcs.RecruitedMonSummaryMenu_SetupAndShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080244ceu)) return;
            // R0 is reloaded with the block pointer from 0x0203b2ac and passed to
            // MenuUpdatePagesData.
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            // ldr r0,[r6,#0x0]
            ctx.R0 = Loads.Word(ctx.R6 + 0, 0xfa58fa58u);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl MenuUpdatePagesData
            ctx.R14 = 0x080244d5u;
            Funcs.MenuUpdatePagesData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080244d4u)) return;
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // mov r0,#0x1
            {
                // Returns 1; the mov also sets N and Z.
                uint _rn = 1u;
                ctx.N = (int)(_rn) < 0;
                ctx.Z = _rn == 0;
                ctx.R0 = _rn;
            }
            // pop {r4-r6}
            {
                uint _addr = ctx.R13;
                uint _sp = _addr;
                ctx.R4 = AGBModern.Memory.Read32(_sp, 0x47084708u);
                ctx.R5 = AGBModern.Memory.Read32(_sp + 4, 0x47084708u);
                ctx.R6 = AGBModern.Memory.Read32(_sp + 8, 0x47084708u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 3);
                ctx.R13 = _addr + 12;
            }
            // pop {r1}
            {
                // The saved LR is popped into R1 so the return value 1 in R0 survives.
                uint _addr = ctx.R13;
                uint _sp = _addr;
                ctx.R1 = AGBModern.Memory.Read32(_sp, 0xb2acb2acu);
                ctx.R13 = _addr + 4;
            }
            // bx r1
                {
                    // This exit works the same way as in SortbyName, with this routine's own
                    // address range and name.
                    uint jumpTarget = ctx.R1;
                    AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
                    if ((jumpTarget & ~1u) != returnAddress)
                    {
                        if ((jumpTarget & ~1u) >= 0x0802445au && (jumpTarget & ~1u) <= 0x080244e3u)
                            throw Recomp.JumpError("RecruitedMonSummaryMenu_Create", 0x080244dau, jumpTarget);
                        Recomp.IndirectJump(ctx, jumpTarget);
                    }
                }
        }
    }
}
