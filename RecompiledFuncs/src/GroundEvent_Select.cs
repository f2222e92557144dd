/*
 * Runs two ARM Thumb routines step by step against the registers in RecompContext and the emulated
 * Memory. Each block of steps is charged to Scheduler.Cycles, and Recomp.HandleEvents runs
 * whenever the count reaches Scheduler.NextEvent. GroundEvent_Select takes the pointer returned by
 * GetGroundScript, follows two levels of tables to a count and an array of 12-byte entries, and
 * calls GroundEvent_Add once per entry. GroundEvent_Cancel scans 32 slots of 32 bytes, starting at
 * the word stored at 0x03001b90, and calls GroundEvent_Delete for each matching slot. Both save
 * r4–r7 and the link word on the emulated stack, and return to the C# caller only when the popped
 * target equals the link address captured on entry.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes R0 and R1 as signed 16-bit values and R2 as a signed 8-bit value; only their low
        /// bits are used, because the shifts below sign-extend them.
        /// </summary>
        public static void GroundEvent_Select(RecompContext ctx)
        {
            // Bit 0 of R14 is the Thumb flag, so it is cleared here; the address is compared at
            // the end against the popped return target.
            uint returnAddress = ctx.R14 & ~1U;
            // push {r4-r7,r14}
            Scheduler.Cycles += 1 + (CPUTiming.ROMFetch(10, 2, 2, 0, 1));
            // Events fall due when the running cycle count reaches Scheduler.NextEvent, so they
            // are serviced before the stack is touched.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            uint addr20 = sp - 20;
            // The lowest register goes at the lowest address: R4 at sp-20 up to R14 at sp-4. The
            // pop at the end reads the frame back in this same order.
            Memory.Write32(addr20, ctx.R4);
            Memory.Write32(addr20 + 4, ctx.R5);
            Memory.Write32(addr20 + 8, ctx.R6);
            Memory.Write32(addr20 + 12, ctx.R7);
            Memory.Write32(addr20 + 16, ctx.R14);
            // Reduces the charge for the five consecutive stores, as computed by
            // CPUTiming.SequentialSaving for that address and count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr20, 5);
            
            ctx.R13 = sp - 20;
            // The extra 4 bytes below the saved frame hold the fifth argument word written before
            // the call to Log.
            ctx.R13 = (uint)(ctx.R13 - 4); // sub sp,#0x4
            // mov r4,r0
            ctx.R4 = ctx.R0;
            // lsl r4,r4,#0x10
            ctx.R4 = ctx.R4 << (int)0x10;
            // asr r4,r4,#0x10
            ctx.R4 = (uint)((int)(ctx.R4) >> (int)0x10);
            // lsl r1,r1,#0x10
            ctx.R1 = ctx.R1 << (int)0x10;
            // asr r7,r1,#0x10
            ctx.R7 = (uint)((int)(ctx.R1) >> (int)0x10);
            // lsl r2,r2,#0x18
            ctx.R2 = ctx.R2 << (int)0x18;
            // asr r6,r2,#0x18
            ctx.R6 = (uint)((int)(ctx.R2) >> (int)0x18);
            // ldr r1,=0x081187dc
            ctx.R1 = 135366620U;
            // add r0,r4,#0x0
            {
                // At this point R4 and R7 hold the low 16 bits of R0 and R1 sign-extended, so
                // 0x0001FFFF becomes 0xFFFFFFFF (-1), and R6 holds the low 8 bits of R2
                // sign-extended. Adding zero copies R4 into R0, sets N and Z from it and clears C
                // and V.
                uint op0 = ctx.R4;
                uint op1 = 0U;
                uint res = (uint)(op0 + op1);
                ctx.N = (int)(res) < 0;
                ctx.Z = res == 0U;
                ctx.C = res < op0;
                ctx.V = (((op0 ^ res) & (op1 ^ res)) & 0x80000000U) != 0U;
                ctx.R0 = res;
            }

            // bl      GetGroundScript
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value 134928959 is the resume address 134928958 with bit 0 set to mark
            // Thumb state.
            ctx.R14 = 134928959U;
            Funcs.GetGroundScript(ctx);
            // If an unwind is in progress and cannot resume at the instruction after this call,
            // the rest of the routine is abandoned.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134928958U)) return;
            // mov r5,r0
            Scheduler.Cycles += 1 + (CPUTiming.ROMFetch(6, 1, 1, 1, 1));
            // R5 keeps the pointer returned by GetGroundScript for the table walk after Log.
            ctx.R5 = ctx.R0;
            // bl      Log
            ctx.R1 = 135366632U;
            // Log receives R0 = 0, R1 = the constant loaded above, R2 = R4 and R3 = R7, with R6
            // stored at the stack top as its fifth argument word.
            Memory.Write32(ctx.R13, ctx.R6);
            ctx.R0 = 0U;
            ctx.R2 = ctx.R4;
            // add r3,r7,#0x0
            {
                uint op0 = ctx.R7;
                uint op1 = 0U;
                uint res = (uint)(op0 + op1);
                ctx.N = (int)(res) < 0;
                ctx.Z = res == 0U;
                ctx.C = res < op0;
                ctx.V = (((op0 ^ res) & (op1 ^ res)) & 0x80000000U) != 0U;
                ctx.R3 = res;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134928975U;
            Funcs.Log(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134928974U)) return;
            // ldr r0,[r5,#0x4]
            Scheduler.Cycles += 4 + (CPUTiming.ROMFetch(5, 0, 3, 1, 3));
            // R1 = R7 * 8 selects an 8-byte record in the table pointed to from result+4; for
            // example, R7 = 1 adds 8.
            ctx.R1 = ctx.R7 << (int)0x3;
            // The second lookup adds R6 * 40, built as (R6*4 + R6) << 3, so R6 = 2 adds 80. The
            // chosen 40-byte record then gives the entry pointer at +28 and the count at +24.
            ctx.R0 = Loads.Word(ctx.R5 + 4, 0xb100b1U);
            // add r0,r0,r1
            ctx.R0 = ctx.R0 + ctx.R1;

            // lsl r1,r6,#0x2
            ctx.R1 = ctx.R6 << (int)0x2;
            // add r1,r1,r6
            ctx.R1 = ctx.R1 + ctx.R6;

            // lsl r1,r1,#0x3
            ctx.R1 = ctx.R1 << (int)0x3;
            // ldr r0,[r0,#0x4]
            ctx.R0 = Loads.Word(ctx.R0 + 4, 0x69c569c5U);
            // add r0,r0,r1
            ctx.R0 = ctx.R0 + ctx.R1;

            // ldr r5,[r0,#0x1c]
            ctx.R5 = Loads.Word(ctx.R0 + 28, 0x28002800U);
            // ldr r0,[r0,#0x18]
            ctx.R0 = Loads.Word(ctx.R0 + 24, 0xdd0bdd0bU);
            // cmp r0,#0x0
            {
                // The count is compared signed. Zero or a value with the top bit set, such as
                // 0xFFFFFFFF, skips the loop, so GroundEvent_Add is never called.
                uint op0 = ctx.R0;
                uint op1 = 0U;
                uint res = (uint)(op0 - op1);
                ctx.N = (int)(res) < 0;
                ctx.Z = res == 0U;
                ctx.C = op0 >= op1;
                ctx.V = (((op0 ^ op1) & (op0 ^ res)) & 0x80000000U) != 0U;
            }

            // ble
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // mov r4,r0
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R4 counts down the remaining entries and R5 walks the entry array.
                ctx.R4 = ctx.R0;
                while (true)
                {
                    // bl      GroundEvent_Add
                    Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                    // This check sits at the top of every pass, so events are serviced even during
                    // a long loop.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // mov r0,#0x1
                    ctx.R0 = 1U;
                    // neg r0,r0
                    ctx.R0 = (uint)((uint)0x0-ctx.R0);
                    // mov r1,r5
                    ctx.R1 = ctx.R5;
                    // mov r2,r7
                    ctx.R2 = ctx.R7;
                    // add r3,r6,#0x0
                    {
                        // GroundEvent_Add receives R0 = 0xFFFFFFFF (-1), R1 = the current entry
                        // pointer, R2 = R7 and R3 = R6.
                        uint op0 = ctx.R6;
                        uint op1 = 0U;
                        uint res = (uint)(op0 + op1);
                        ctx.N = (int)(res) < 0;
                        ctx.Z = res == 0U;
                        ctx.C = res < op0;
                        ctx.V = (((op0 ^ res) & (op1 ^ res)) & 0x80000000U) != 0U;
                        ctx.R3 = res;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134929015U;
                    Funcs.GroundEvent_Add(ctx);
                    // Same unwind rule as after the earlier calls, resuming at 134929014.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134929014U)) return;
                    // sub r4,#0x1
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Entries are 12 bytes apart. A count of 3 visits p, p+12 and p+24, then the
                    // counter reaches zero and the loop stops.
                    ctx.R4 = ctx.R4 - 1U;
                    // add r5,r5,#0xc
                    ctx.R5 = ctx.R5 + 12U;
                    // cmp r4,#0x0
                    {
                        uint op0 = ctx.R4;
                        uint op1 = 0U;
                        uint res = (uint)(op0 - op1);
                        ctx.N = (int)(res) < 0;
                        ctx.Z = res == 0U;
                        ctx.C = op0 >= op1;
                        ctx.V = (((op0 ^ op1) & (op0 ^ res)) & 0x80000000U) != 0U;
                    }

                    // bne
                    if (ctx.Z)
                    {
                        break;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // add sp,#0x4
            Scheduler.Cycles += 2 + (CPUTiming.ROMFetch(1, 0, 1, 1, 1));
            // Dropping the 4-byte argument slot leaves sp at the saved R4, the start of the frame.
            ctx.R13 = ctx.R13 + 4U;
            // pop {r4-r7,r15} (ldm sp!,{r4,r5,r6,r7,r15})
            uint sp2 = ctx.R13;
            uint spRead = sp2;
            ctx.R4 = Memory.Read32(spRead, 0x47004700U);
            ctx.R5 = Memory.Read32(spRead + 4, 0x47004700U);
            ctx.R6 = Memory.Read32(spRead + 8, 0x47004700U);
            ctx.R7 = Memory.Read32(spRead + 12, 0x47004700U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(spRead, 4);
            ctx.R13 = sp2 + 16;
            uint spAfterPop5 = ctx.R13;
            uint addr30 = spAfterPop5;
            // The fifth saved word, the R14 pushed on entry, becomes the jump target.
            ctx.R0 = Memory.Read32(addr30, 0U);
            ctx.R13 = spAfterPop5 + 4;
            uint jumpTarget5 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget5, (jumpTarget5 & 1) != 0);
            // A target equal to the entry link address means a normal return, so the method simply
            // ends.
            if (((uint)jumpTarget5 & ~1U) != returnAddress)
            {
                // A mismatched target within 0x080ada26–0x080ada8f raises Recomp.JumpError, naming
                // 0x080ada84. Any other target goes to Recomp.IndirectJump.
                if (((uint)jumpTarget5 & ~1U) >= 0x080ada26U && ((uint)jumpTarget5 & ~1U) < 0x080ada90U) throw Recomp.JumpError("GroundEvent_Select", 0x080ada84U, jumpTarget5);
                Recomp.IndirectJump(ctx, jumpTarget5);
                return;
            }
        }


        /// <summary>
        /// Uses R0 as a signed 16-bit id and R1 as a signed 8-bit value, and restores R8 before
        /// returning.
        /// </summary>
        public static void GroundEvent_Cancel(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1U;
            // push {r4-r7,r14}
            Scheduler.Cycles += 1 + (CPUTiming.ROMFetch(8, 3, 3, 0, 1));
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp3 = ctx.R13;
            uint addr40 = sp3 - 20;
            Memory.Write32(addr40, ctx.R4);
            Memory.Write32(addr40 + 4, ctx.R5);
            Memory.Write32(addr40 + 8, ctx.R6);
            Memory.Write32(addr40 + 12, ctx.R7);
            Memory.Write32(addr40 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr40, 5);
            
            ctx.R13 = sp3 - 20;
            // R8 is moved through R7 because a Thumb push takes only low registers. The value
            // lands just below the five-word frame and is popped back into R8 at the end.
            ctx.R7 = ctx.R8;
            // push    {r7}
            uint spPush = ctx.R13;
            Memory.Write32(spPush - 4, ctx.R7);
            ctx.R13 = spPush - 4;
            // lsl r0,r0,#0x10
            ctx.R0 = ctx.R0 << (int)0x10;
            // asr r7,r0,#0x10
            ctx.R7 = (uint)((int)(ctx.R0) >> (int)0x10);
            // lsl r1,r1,#0x18
            ctx.R1 = ctx.R1 << (int)0x18;
            // asr r5,r1,#0x18
            ctx.R5 = (uint)((int)(ctx.R1) >> (int)0x18);
            // ldr r1,=0x08118800
            ctx.R1 = 135366656U;
            // mov r0,#0x0
            ctx.R0 = 0U;
            // mov r2,r7
            ctx.R2 = ctx.R7;
            // add r3,r5,#0x0
            {
                // R7 is the sign-extended 16-bit id and R5 the sign-extended 8-bit value. Log is
                // called with R0 = 0, R1 = the constant, R2 = R7 and R3 = R5.
                uint op0 = ctx.R5;
                uint op1 = 0U;
                uint res = (uint)(op0 + op1);
                ctx.N = (int)(res) < 0;
                ctx.Z = res == 0U;
                ctx.C = res < op0;
                ctx.V = (((op0 ^ res) & (op1 ^ res)) & 0x80000000U) != 0U;
                ctx.R3 = res;
            }

            // bl      Log
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134929067U;
            Funcs.Log(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134929066U)) return;
            // mov r1,#0x0
            Scheduler.Cycles += 2 + (CPUTiming.ROMFetch(6, 1, 1, 1, 1));
            // R1 is the slot index, starting at 0.
            ctx.R1 = 0U;
            // ldr r0,=0x03001b90
            ctx.R0 = 50338704U;
            // ldr r4,[r0]
            ctx.R4 = Loads.Word(ctx.R0, 0x42404280U);
            // mov r0,#0x1
            ctx.R0 = 1U;
            // neg r0,r0
            ctx.R0 = (uint)((uint)0x0-ctx.R0);
            // mov r8,r0
            ctx.R8 = ctx.R0;
            // mov r6,#0x80
            ctx.R6 = 128U;
            // lsl r6,r6,#0x9
            ctx.R6 = ctx.R6 << (int)0x9;
            // Loop state: R4 points at the current 32-byte slot, R8 holds -1, and R6 holds
            // (index+1) << 16, starting at 0x80 << 9 = 0x10000.
            while (true)
            {
                Scheduler.Cycles += 1 + (CPUTiming.ROMFetch(2, 0, 1, 0, 1));
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // mov r2,#0x2
                ctx.R2 = 2U;
                // ldsh r0,[r4,r2]
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0xd00cd00cU);
                // cmp r0,r8
                {
                    // The halfword at +2 is sign-extended, so 0xFFFF equals R8 (-1) and the slot
                    // is skipped as unused.
                    uint op0 = ctx.R0;
                    uint op1 = ctx.R8;
                    uint res = (uint)(op0 - op1);
                    ctx.Z = res == 0U;
                }

                // beq
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + (CPUTiming.ROMFetch(2, 0, 1, 0, 1));
                    // mov r2,#0x4
                    ctx.R2 = 4U;
                    // ldsh r0,[r4,r2]
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0xd108d108U);
                    // cmp r0,r7
                    {
                        // The halfword at +4 must equal the id in R7, compared as full
                        // sign-extended words.
                        uint op0 = ctx.R0;
                        uint op1 = ctx.R7;
                        uint res = (uint)(op0 - op1);
                        ctx.Z = res == 0U;
                    }

                    // bne
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // cmp r5,#0x0
                        {
                            // A negative R5 acts as a wildcard and skips the byte test at +6.
                            uint op0 = ctx.R5;
                            uint op1 = 0U;
                            uint res = (uint)(op0 - op1);
                            ctx.N = (int)(res) < 0;
                            ctx.V = (((op0 ^ op1) & (op0 ^ res)) & 0x80000000U) != 0U;
                        }

                        // blt
                        if (ctx.N != ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + (CPUTiming.ROMFetch(2, 0, 1, 0, 1));
                            // mov r0,#0x6
                            ctx.R0 = 6U;
                            // ldsb r0,[r4,r0]
                            ctx.R0 = (uint)(sbyte)Memory.Read8(ctx.R4 + ctx.R0, 0xd102d102U);
                            // cmp r0,r5
                            {
                                // With R5 at zero or above, the signed byte at +6 must equal R5.
                                uint op0 = ctx.R0;
                                uint op1 = ctx.R5;
                                uint res = (uint)(op0 - op1);
                                ctx.Z = res == 0U;
                            }

                            // bne
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }

                        // Z is true here on two paths. If R5 was negative, it still holds the
                        // result of the equal id comparison; otherwise it holds the result of the
                        // byte comparison at +6.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // add r0,r1,#0x0
                            {
                                // The slot index in R1 is passed to GroundEvent_Delete in R0.
                                uint op0 = ctx.R1;
                                uint op1 = 0U;
                                uint res = (uint)(op0 + op1);
                                ctx.N = (int)(res) < 0;
                                ctx.Z = res == 0U;
                                ctx.C = res < op0;
                                ctx.V = (((op0 ^ res) & (op1 ^ res)) & 0x80000000U) != 0U;
                                ctx.R0 = res;
                            }

                            // bl      GroundEvent_Delete
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134929117U;
                            Funcs.GroundEvent_Delete(ctx);
                            // Same unwind rule as after Log, resuming at 134929116.
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134929116U)) return;
                        }
                    }
                }

                // mov r0,r6
                Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                // The index is rebuilt from R6, not from R1, so a call that changes R1 does not
                // disturb the count. On the first pass R1 becomes 1 and R6 becomes 0x20000.
                ctx.R0 = ctx.R6;
                // mov r1,#0x80
                ctx.R1 = 128U;
                // lsl r1,r1,#0x9
                ctx.R1 = ctx.R1 << (int)0x9;
                // add r6,r6,r1
                ctx.R6 = ctx.R6 + ctx.R1;

                // asr r1,r0,#0x10
                ctx.R1 = (uint)((int)(ctx.R0) >> (int)0x10);
                // add r4,#0x20
                ctx.R4 = ctx.R4 + 32U;
                // cmp r1,#0x1f
                {
                    // The loop continues while the index is at most 31, so it covers 32 slots and
                    // R4 advances 1024 bytes in all.
                    uint op0 = ctx.R1;
                    uint op1 = 31U;
                    uint res = (uint)(op0 - op1);
                    ctx.N = (int)(res) < 0;
                    ctx.Z = res == 0U;
                    ctx.C = op0 >= op1;
                    ctx.V = (((op0 ^ op1) & (op0 ^ res)) & 0x80000000U) != 0U;
                }

                // ble
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // pop {r3}
            Scheduler.Cycles += 3 + (CPUTiming.ROMFetch(0, 0, 2, 1, 2));
            uint spPop7 = ctx.R13;
            uint addr60 = spPop7;
            // Pops the word saved from R8 at entry, and the next step restores R8 from it.
            ctx.R3 = Memory.Read32(addr60, 0xbcf0bcf0U);
            ctx.R13 = spPop7 + 4;
            // mov r8,r3
            ctx.R8 = ctx.R3;
            // pop {r4-r7,r15} (ldm sp!,{r4,r5,r6,r7,r15})
            uint sp2 = ctx.R13;
            uint spRead = sp2;
            ctx.R4 = Memory.Read32(spRead, 0x47004700U);
            ctx.R5 = Memory.Read32(spRead + 4, 0x47004700U);
            ctx.R6 = Memory.Read32(spRead + 8, 0x47004700U);
            ctx.R7 = Memory.Read32(spRead + 12, 0x47004700U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(spRead, 4);
            ctx.R13 = sp2 + 16;
            uint spAfterPop5 = ctx.R13;
            uint addr70 = spAfterPop5;
            // As in GroundEvent_Select, the saved link word becomes the jump target.
            ctx.R0 = Memory.Read32(addr70, 0U);
            ctx.R13 = spAfterPop5 + 4;
            uint jumpTarget5 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget5, (jumpTarget5 & 1) != 0);
            // A match with the entry link address ends the method normally.
            if (((uint)jumpTarget5 & ~1U) != returnAddress)
            {
                // A mismatched target within 0x080ada92–0x080adaff raises Recomp.JumpError, naming
                // 0x080adaf4. Any other target goes to Recomp.IndirectJump.
                if (((uint)jumpTarget5 & ~1U) >= 0x080ada92U && ((uint)jumpTarget5 & ~1U) < 0x080adb00U) throw Recomp.JumpError("GroundEvent_Cancel", 0x080adaf4U, jumpTarget5);
                Recomp.IndirectJump(ctx, jumpTarget5);
                return;
            }
        }

    }

}
