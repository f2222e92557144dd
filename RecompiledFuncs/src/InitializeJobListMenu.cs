/*
 * These routines carry out ARM Thumb instruction sequences against the RecompContext register
 * file, emulated memory and the Scheduler cycle counter, adding each step's fetch cost as they go.
 * They share one word at address 33796848 that holds a pointer to a heap block.
 * InitializeJobListMenu fills that word from MemoryAlloc. SetJobListState writes a state value at
 * offset 4 of the block, sub_802C898 reads that value to pick a handler, and sub_802C8F4 releases
 * the block and zeroes the word. The allocation must come before SetJobListState or sub_802C898
 * runs, because both read through the stored pointer as is. Each routine ends by popping its saved
 * return address and then either returning to its C# caller or passing control to
 * Recomp.IndirectJump.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Keeps the R0 argument in R6 across the HasNoAcceptedJobs call. If that call leaves a
        /// nonzero low byte, the routine returns 0 and touches nothing. Otherwise it allocates and
        /// sets up the block, with the argument ending at offset 0, and returns 1.
        /// </summary>
        public static void InitializeJobListMenu(RecompContext ctx)
        {
            // The caller's return address with the Thumb bit cleared. The epilogue compares the
            // popped address against it to tell a plain return from a jump elsewhere.
            uint ctx_entry_pc = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);

            // Pending scheduler events are handled on entry, before any register or memory work,
            // once the cycle count reaches NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // push {r4, r5, r6, lr}
            uint addr_1 = (uint)(ctx.R13);
            // The unchecked wrap keeps the stack arithmetic modulo 2^32, matching the 32-bit
            // register.
            uint addr_2 = unchecked(addr_1 - 16u);
            Memory.Write32(addr_2, ctx.R4);
            Memory.Write32(addr_2 + 4u, ctx.R5);
            Memory.Write32(addr_2 + 8u, ctx.R6);
            Memory.Write32(addr_2 + 12u, ctx.R14);
            // Gives back the saving that SequentialSaving computes for four consecutive stores.
            // R13 drops by 16 only after all four saves, and the pop at the end reads the same
            // slots back.
            Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(addr_2), 4);
            ctx.R13 = unchecked((uint)(addr_1 - 16u));

            // adds r6, r0, #0x0
            uint op_1 = ctx.R0;
            uint op_2 = 0u;
            // Adding zero only copies R0 into R6 and sets the flags. N and Z follow the value,
            // while C and V always come out false because the sum equals op_1.
            uint sum_1 = unchecked(op_1 + op_2);
            ctx.N = unchecked((int)(sum_1)) < 0;
            ctx.Z = sum_1 == 0;
            ctx.C = sum_1 < op_1;
            ctx.V = unchecked(((int)((op_1 ^ sum_1) & (op_2 ^ sum_1))) < 0);
            ctx.R6 = sum_1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // R14 gets the address after the call plus 1 for the Thumb bit. The callee's epilogue
            // then matches it against its own entry value and returns here normally.
            ctx.R14 = 0x802C869u;
            Funcs.HasNoAcceptedJobs(ctx);

            // If an unwind is in progress and TryResumeAt does not accept the address after the
            // call, the method returns at once. It skips its own epilogue and leaves stack and
            // registers as the unwind left them.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C868u))
            {
                return;
            }

            // The shift pair keeps only the low byte of the result. For example, 0x100 becomes 0
            // and 0x1FF becomes 0xFF, so R5 lies in 0..255.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

            // lsls r0, r0, #24
            ctx.R0 = ctx.R0 << 24;
            // lsrs r5, r0, #24
            ctx.R5 = ctx.R0 >> 24;

            // cmp r5, #0x0
            uint op_3 = ctx.R5;
            uint op_4 = 0u;
            ctx.R2 = unchecked(op_3 - op_4);
            ctx.Z = ctx.R2 == 0;
            // C is always true here, since every unsigned value is >= 0.
            ctx.C = op_3 >= op_4;
            ctx.V = unchecked(((int)((op_3 ^ op_4) & (op_3 ^ ctx.R2))) < 0);

            // A nonzero byte returns 0 straight away. Only the zero case allocates and initializes
            // the block.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // movs r0, #0x0
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.N = unchecked((int)(ctx.R0)) < 0;
                ctx.Z = (uint)(ctx.R0) == 0;
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);

                // R4 holds the address of the shared pointer word across MemoryAlloc so the result
                // can be stored there afterwards. The epilogue restores the caller's R4.
                ctx.R4 = 33796848u;
                ctx.R0 = 254u;
                // lsls r0, r0, #1
                uint shifted = ctx.R0 << 1;
                // 254 shifted left once gives 508, and C takes the old bit 31, which is 0.
                // MemoryAlloc is called with R0 = 508 and R1 = 8.
                ctx.C = (ctx.R0 & 0x80000000u) != 0u;
                ctx.R0 = shifted;
                // movs r1, #0x8
                ctx.R1 = 8u;
                ctx.N = unchecked((int)(ctx.R1)) < 0;
                ctx.Z = (uint)(ctx.R1) == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = 0x802C87Du;
                Funcs.MemoryAlloc(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C87Cu))
                {
                    return;
                }

                // The pointer returned in R0 goes into the shared word first. The block then gets
                // R5 at offset 0x68, which is always 0 on this path because only a zero byte
                // reaches it, and the original argument from R6 at offset 0.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 2, 0);
                // str r0, [r4, #0x0]
                Memory.Write32((uint)(ctx.R4), ctx.R0);
                // str r5, [r0, #0x68]
                Memory.Write32(unchecked(ctx.R0 + 104u), ctx.R5);
                // str r6, [r0, #0x0]
                Memory.Write32((uint)(ctx.R0), ctx.R6);
                // movs r0, #0x0
                ctx.R0 = 0u;
                ctx.N = unchecked((int)(ctx.R0)) < 0;
                ctx.Z = (uint)(ctx.R0) == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // SetJobListState is called with R0 = 0 only after the pointer is stored, because
                // it writes through the shared word.
                ctx.R14 = 0x802C889u;
                Funcs.SetJobListState(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C888u))
                {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // movs r0, #0x1
                ctx.R0 = 1u;
                // Marks the allocated path's result as 1. Both paths join at the shared epilogue
                // below.
                ctx.N = unchecked((int)(ctx.R0)) < 0;
                ctx.Z = (uint)(ctx.R0) == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);

            // pop {r4, r5, r6}
            uint addr_3 = (uint)(ctx.R13);
            // R4 to R6 come back from the three lowest saved slots in push order. The saved R14
            // slot is then popped into R1 as the jump target.
            ctx.R4 = Memory.Read32(addr_3, 0x47084708u);
            ctx.R5 = Memory.Read32(unchecked(addr_3 + 4u), 0x47084708u);
            ctx.R6 = Memory.Read32(unchecked(addr_3 + 8u), 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_3, 3);
            ctx.R13 = unchecked(addr_3 + 12u);
            // pop {r1}
            uint addr_4 = (uint)(ctx.R13);
            // The return address lands in R1, so R1 changes on return while R0 keeps the 0 or 1
            // result.
            ctx.R1 = Memory.Read32(addr_4, 0xB500B500u);
            ctx.R13 = unchecked(addr_4 + 4u);
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);

            // A popped address equal to the entry return address means a plain return, so the
            // method simply ends. Any other address must go through IndirectJump.
            if ((target & ~1u) != ctx_entry_pc)
            {
                // The unsigned subtraction tests whether the target lies in 0x802C862 up to, but
                // not including, 0x802C898. A return into that range is reported with JumpError
                // rather than dispatched.
                if (unchecked((target & ~1u) - 0x802C862u) < 0x36u)
                {
                    throw Recomp.JumpError("InitializeJobListMenu", 0x802C896u, target);
                }

                // Any other target continues through IndirectJump with the current context.
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Reads the state at offset 4 of the shared block. For values 0..5 it loads a handler
        /// address from a table at 0x802C8B8. Four table targets call a routine and return 0, and
        /// one returns 3 directly, as do values above 5.
        /// </summary>
        public static void sub_802C898(RecompContext ctx)
        {
            uint ctx_entry_pc = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);

            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // push {lr}
            uint addr_10 = (uint)(ctx.R13);
            Memory.Write32(unchecked(addr_10 - 4u), ctx.R14);
            ctx.R13 = unchecked((uint)(addr_10 - 4u));
            // Loads the shared pointer, then the word at offset 4 of the block it points to, so
            // the block must already exist.
            ctx.R0 = 33796848u;
            ctx.R0 = Loads.Word(ctx.R0, 0x28052805u);
            // ldr r0, [r0, #0x4]
            ctx.R0 = Loads.Word(unchecked(ctx.R0 + 4u), 0xD821D821u);
            // cmp r0, #0x5
            uint op_1 = ctx.R0;
            // The test C && !Z means unsigned greater than 5. For example, 7 - 5 leaves C set and
            // Z clear, so 7 takes the return-3 path.
            uint op_2 = 5u;
            ctx.R2 = unchecked(op_1 - op_2);
            ctx.Z = ctx.R2 == 0;
            ctx.C = op_1 >= op_2;
            ctx.V = unchecked(((int)((op_1 ^ op_2) & (op_1 ^ ctx.R2))) < 0);

            bool returnThree = false;

            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                returnThree = true;
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);

                // lsls r0, r0, #2
                ctx.R0 = ctx.R0 << 2;
                // Table entries are 4 bytes each, so state 2 reads the word at 0x802C8B8 + 8 =
                // 0x802C8C0.
                ctx.R1 = 0x802C8B8u;
                // ldr r0, [r0, r1]
                uint op_3 = ctx.R0;
                uint op_4 = ctx.R1;
                // The add also sets flags, but only the sum is used, as the table slot address.
                uint sum_1 = unchecked(op_3 + op_4);
                ctx.N = unchecked((int)(sum_1)) < 0;
                ctx.Z = sum_1 == 0;
                ctx.C = sum_1 < op_3;
                ctx.V = unchecked(((int)((op_3 ^ sum_1) & (op_4 ^ sum_1))) < 0);
                ctx.R0 = sum_1;
                ctx.R0 = Loads.Word(ctx.R0, 0u);
                uint jump_target = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // The loaded word is matched with its Thumb bit cleared. Any value outside the
                // five listed targets raises SwitchError.
                switch (jump_target & ~1u)
                {
                    // Each calling case sets R14 just past its call so the handler returns here,
                    // then breaks out to set R0 = 0.
                    case 0x802C8D0u:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        ctx.R14 = 0x802C8D5u;
                        Funcs.sub_802CC00(ctx);

                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C8D4u))
                        {
                            return;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;

                    case 0x802C8D6u:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        ctx.R14 = 0x802C8DBu;
                        Funcs.sub_802CC70(ctx);

                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C8DAu))
                        {
                            return;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;

                    case 0x802C8DCu:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        ctx.R14 = 0x802C8E1u;
                        Funcs.sub_802CD38(ctx);

                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C8E0u))
                        {
                            return;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;

                    case 0x802C8E2u:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        ctx.R14 = 0x802C8E7u;
                        Funcs.sub_802CDB8(ctx);

                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C8E6u))
                        {
                            return;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;

                    // This table target goes straight to the return-3 path without calling
                    // anything.
                    case 0x802C8E8u:
                        returnThree = true;
                        break;

                    default:
                        throw Recomp.SwitchError("sub_802C898", 0x802C8ACu, jump_target);
                }
            }

            // R0 is the result: 3 for states above 5 or the 0x802C8E8 target, and 0 after any
            // handler call.
            if (returnThree)
            {
                // movs r0, #0x3
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 3u;
                ctx.N = unchecked((int)(ctx.R0)) < 0;
                ctx.Z = (uint)(ctx.R0) == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // movs r0, #0x0
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.N = unchecked((int)(ctx.R0)) < 0;
                ctx.Z = (uint)(ctx.R0) == 0;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);

            // pop {r1}
            uint addr_12 = (uint)(ctx.R13);
            ctx.R1 = Memory.Read32(addr_12, 0u);
            ctx.R13 = unchecked(addr_12 + 4u);
            // The same return check as before, with a body range of 0x802C89A up to 0x802C8F2.
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);

            if ((target & ~1u) != ctx_entry_pc)
            {
                if (unchecked((target & ~1u) - 0x802C89Au) < 0x58u)
                {
                    throw Recomp.JumpError("sub_802C898", 0x802C8F0u, target);
                }

                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Frees the shared block when the pointer word is nonzero, passing the pointer to
        /// MemoryFree in R0, then stores 0 into the word. A later call therefore finds 0 and does
        /// nothing. R4 holds the word's address across the call.
        /// </summary>
        public static void sub_802C8F4(RecompContext ctx)
        {
            uint ctx_entry_pc = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);

            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // push {r4, lr}
            uint addr_13 = (uint)(ctx.R13);
            uint addr_14 = unchecked(addr_13 - 8u);
            Memory.Write32(addr_14, ctx.R4);
            Memory.Write32(addr_14 + 4u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(addr_14), 2);
            ctx.R13 = unchecked((uint)(addr_13 - 8u));
            ctx.R4 = 33796848u;
            ctx.R0 = Loads.Word(ctx.R4, 0xD003D003u);
            // cmp r0, #0x0
            uint op_1 = ctx.R0;
            uint op_2 = 0u;
            ctx.R2 = unchecked(op_1 - op_2);
            ctx.N = unchecked((int)(ctx.R2)) < 0;
            ctx.Z = ctx.R2 == 0;
            ctx.C = op_1 >= op_2;
            ctx.V = unchecked(((int)((op_1 ^ op_2) & (op_1 ^ ctx.R2))) < 0);

            // A zero pointer skips both the free and the store.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = 0x802C903u;
                Funcs.MemoryFree(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C902u))
                {
                    return;
                }

                // After MemoryFree returns, the word is cleared so it no longer holds the released
                // block's address.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // movs r0, #0x0
                ctx.R0 = 0u;
                ctx.N = unchecked((int)(ctx.R0)) < 0;
                ctx.Z = (uint)(ctx.R0) == 0;
                // str r0, [r4, #0x0]
                Memory.Write32((uint)(ctx.R4), ctx.R0);
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);

            // pop {r4}
            uint addr_16 = (uint)(ctx.R13);
            ctx.R4 = Memory.Read32(addr_16, 0x47004700u);
            ctx.R13 = unchecked(addr_16 + 4u);
            // pop {r0}
            uint addr_17 = (uint)(ctx.R13);
            // The return address is popped into R0, so on return R0 holds that address rather than
            // a computed result.
            ctx.R0 = Memory.Read32(addr_17, 0xB2F0B2F0u);
            ctx.R13 = unchecked(addr_17 + 4u);
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);

            if ((target & ~1u) != ctx_entry_pc)
            {
                // Return range check for this body, from 0x802C8F6 up to 0x802C910.
                if (unchecked((target & ~1u) - 0x802C8F6u) < 0x1Au)
                {
                    throw Recomp.JumpError("sub_802C8F4", 0x802C90Au, target);
                }

                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Stores R0 as the new state at offset 4 of the shared block, then calls sub_802C928 and
        /// sub_802C9D8 in that order. The block pointer must already be set.
        /// </summary>
        public static void SetJobListState(RecompContext ctx)
        {
            uint ctx_entry_pc = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);

            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // push {lr}
            uint addr_21 = (uint)(ctx.R13);
            Memory.Write32(unchecked(addr_21 - 4u), ctx.R14);
            ctx.R13 = unchecked((uint)(addr_21 - 4u));
            ctx.R1 = 33796848u;
            ctx.R1 = Loads.Word(ctx.R1, 0xF000F000u);
            // R0 is left unchanged, so sub_802C928 still receives the state value in R0.
            Memory.Write32(unchecked((uint)(ctx.R1 + 4u)), ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x802C91Du;
            Funcs.sub_802C928(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C91Cu))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x802C921u;
            Funcs.sub_802C9D8(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C920u))
            {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);

            // pop {r0}
            uint addr_24 = (uint)(ctx.R13);
            // The return address is popped into R0, replacing whatever sub_802C9D8 left there.
            ctx.R0 = Memory.Read32(addr_24, 0xB2F0B2F0u);
            ctx.R13 = unchecked(addr_24 + 4u);
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);

            if ((target & ~1u) != ctx_entry_pc)
            {
                // Return range check for this body, from 0x802C912 up to 0x802C928.
                if (unchecked((target & ~1u) - 0x802C912u) < 0x16u)
                {
                    throw Recomp.JumpError("SetJobListState", 0x802C922u, target);
                }

                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
