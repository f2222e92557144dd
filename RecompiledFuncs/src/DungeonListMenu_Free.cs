/*
 * Two recompiled Thumb routines that work on a heap block whose pointer is kept at the fixed
 * address 0x0203B314. DungeonListMenu_Free runs only when that pointer is nonzero. It overwrites
 * the block's currently indexed 24-byte record with a ROM template, calls ResetUnusedInputStruct
 * and ShowWindows on the record array at block+248, frees the block through MemoryFree and clears
 * the pointer. ShowWindowWithHeader sets four byte fields, stores heights derived from
 * CalcEntriesTotalHeight into the indexed record, then makes the same two calls. Both keep guest
 * registers, flags and stack in the shared RecompContext, charge cycles to Scheduler, and share
 * the same exit check.
 */
using System;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Saves r4, r5 and the return address on the guest stack and restores them at exit, so
            /// the callee-saved registers survive the three calls made in the nonzero branch.
            /// </summary>
            public static void DungeonListMenu_Free(RecompContext ctx)
            {
                // Entry return address with the Thumb bit cleared. The exit compares the popped
                // target against it to choose between a plain C# return and an indirect jump.
                uint sreturnaddr = ctx.R14 & ~1U;
                // The cost of the first instructions is charged up front. Pending scheduler events
                // run as soon as the cycle count reaches NextEvent, before any guest memory is
                // touched.
                Scheduler.Cycles += 2 + ROMFetch(0x00000002, 2, 1, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    HandleEvents(ctx);
                }
                uint sprogbase = ctx.R13;
                // push {r4, r5, lr} stores three words in ascending order just below SP.
                // SequentialSaving then refunds the cycles saved because the accesses are
                // sequential.
                uint spushsp = sprogbase - 12;
                Write32(spushsp, ctx.R4);
                Write32(spushsp + 4, ctx.R5);
                Write32(spushsp + 8, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(spushsp, 3);
                ctx.R13 = sprogbase - 12;
                ctx.R4 = 0x0203B314;
                // Reads the pointer stored at 0x0203B314. r4 keeps the slot's address across the
                // calls, so the pointer can be reloaded after each call and cleared at the end.
                ctx.R2 = Word(ctx.R4, 0xD019D019);
                /* cmp r2, #0 */
                uint work0 = ctx.R2;
                uint work1 = 0x00000000;
                uint work2 = work0 - work1;
                ctx.N = (int)work2 < (int)0;
                ctx.Z = work2 == 0u;
                ctx.C = work0 >= work1;
                ctx.V = (int)((work0 ^ work1) & (work0 ^ work2)) < (int)0;
                // Z set means the stored pointer is zero. In that case nothing is copied, shown or
                // freed, and only the skipped-branch fetch is charged before the common exit.
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 4 + ROMFetch(7, 1, 3, 4, 2);
                    ctx.R0 = ctx.R2;
                    ctx.R0 = ctx.R0 + 0x000000F0;
                    // The word at block+0xF0 is a record index. The shifts and adds below compute
                    // index*24 as (i*2+i)*8. For example, index 2 gives 48, so r1 ends as
                    // block+248+48 = block+296.
                    ctx.R0 = Word(ctx.R0, 0x18091809);
                    /* lsl r1, r0, #1 */
                    ctx.R1 = ctx.R0 << (int)(0x00000001 & 31);
                    /* add r1, r1, r0 */
                    ctx.R1 = ctx.R1 + ctx.R0;
                    /* lsl r1, r1, #3 */
                    ctx.R1 = ctx.R1 << (int)(0x00000003 & 31);
                    /* add r1, r1, r2 */
                    ctx.R1 = ctx.R2 + ctx.R1;
                    /* add r1, #248 */
                    uint hwork0 = ctx.R1;
                    uint hwork1 = 0x000000F8;
                    // Flags are written because the Thumb immediate add always sets NZCV.
                    uint hwork2 = hwork0 + hwork1;
                    ctx.N = (int)hwork2 < (int)0;
                    ctx.Z = hwork2 == 0u;
                    ctx.C = hwork2 < hwork0;
                    ctx.V = (int)((hwork0 ^ hwork2) & (hwork1 ^ hwork2)) < (int)0;
                    ctx.R1 = hwork2;
                    // Copies a 24-byte template from ROM 0x080E06FC into the selected record. This
                    // is done as two ldmia/stmia pairs of three words each, with r0 and r1
                    // advanced by 12 after every transfer to match writeback.
                    ctx.R0 = 0x080E06FC;
                    uint ldmbase0 = ctx.R0;
                    uint ldmsp0 = ldmbase0;
                    ctx.R2 = Read32(ldmsp0, 0xC82CC82C);
                    ctx.R3 = Read32(ldmsp0 + 4, 0xC82CC82C);
                    ctx.R5 = Read32(ldmsp0 + 8, 0xC82CC82C);
                    Scheduler.Cycles -= SequentialSaving(ldmsp0, 3);
                    ctx.R0 = ldmbase0 + 12;
                    uint stmbase0 = ctx.R1;
                    uint stmsp0 = stmbase0;
                    Write32(stmsp0, ctx.R2);
                    Write32(stmsp0 + 4, ctx.R3);
                    Write32(stmsp0 + 8, ctx.R5);
                    Scheduler.Cycles -= SequentialSaving(stmsp0, 3);
                    ctx.R1 = stmbase0 + 12;
                    uint ldmbase1 = ctx.R0;
                    uint ldmsp1 = ldmbase1;
                    ctx.R2 = Read32(ldmsp1, 0xF7D4F7D4);
                    ctx.R3 = Read32(ldmsp1 + 4, 0xF7D4F7D4);
                    ctx.R5 = Read32(ldmsp1 + 8, 0xF7D4F7D4);
                    Scheduler.Cycles -= SequentialSaving(ldmsp1, 3);
                    ctx.R0 = ldmbase1 + 12;
                    uint stmbase1 = ctx.R1;
                    uint stmsp1 = stmbase1;
                    Write32(stmsp1, ctx.R2);
                    Write32(stmsp1 + 4, ctx.R3);
                    Write32(stmsp1 + 8, ctx.R5);
                    Scheduler.Cycles -= SequentialSaving(stmsp1, 3);
                    ctx.R1 = stmbase1 + 12;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // R14 receives the odd Thumb return address before the call. Afterward, if an
                    // unwind is in progress and execution cannot resume at that address, the
                    // function returns at once so the unwind can continue.
                    ctx.R14 = (uint)0x0802F99D;
                    ResetUnusedInputStruct(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0802F99CU))
                    {
                        return;
                    }
                    Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                    // The pointer is reloaded from r4 because the call may change r0–r3.
                    // ShowWindows receives block+248 in r0, with r1 = 1 and r2 = 1.
                    ctx.R0 = Word(ctx.R4, 0x21012101);
                    /* add r0, #248 */
                    uint kwork0 = ctx.R0;
                    uint kwork1 = 0x000000F8;
                    uint kwork2 = kwork0 + kwork1;
                    ctx.C = kwork2 < kwork0;
                    ctx.V = (int)((kwork0 ^ kwork2) & (kwork1 ^ kwork2)) < (int)0;
                    ctx.R0 = kwork2;
                    /* mov r1, #1 */
                    ctx.R1 = 0x00000001;
                    /* mov r2, #1 */
                    uint mwork0 = 0x00000001;
                    ctx.N = (int)mwork0 < (int)0;
                    ctx.Z = mwork0 == 0u;
                    ctx.R2 = mwork0;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)0x0802F9A9;
                    ShowWindows(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0802F9A8U))
                    {
                        return;
                    }
                    Scheduler.Cycles += 1 + ROMFetch(0, 0, 2, 0, 1);
                    // MemoryFree takes the block pointer in r0. After this call the block must not
                    // be read again.
                    ctx.R0 = Word(ctx.R4, 0xFD1FFD1F);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)0x0802F9AF;
                    MemoryFree(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0802F9AEU))
                    {
                        return;
                    }
                    /* mov r0, #0 */
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    uint iwork0 = 0x00000000;
                    ctx.N = (int)iwork0 < (int)0;
                    ctx.Z = iwork0 == 0u;
                    // Storing 0 into the slot after freeing means any later call takes the zero
                    // branch and leaves the freed block alone.
                    ctx.R0 = iwork0;
                    /* str r0, [r4] */
                    Write32(ctx.R4, ctx.R0);
                }
                // Common exit for both branches.
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                /* pop {r4, r5} */
                uint sloadsp = ctx.R13;
                uint spopsp = sloadsp;
                // pop {r4, r5} restores the callee-saved registers. The saved LR is then popped
                // into r0 and used as the branch target.
                ctx.R4 = Read32(spopsp, 0x47004700);
                ctx.R5 = Read32(spopsp + 4, 0x47004700);
                Scheduler.Cycles -= SequentialSaving(spopsp, 2);
                ctx.R13 = sloadsp + 8;
                /* pop {r0} */
                uint sloadsp0 = ctx.R13;
                uint spopsp0 = sloadsp0;
                ctx.R0 = Read32(spopsp0, 0xB314B314);
                ctx.R13 = sloadsp0 + 4;
                /* bx r0 */
                uint retpc = ctx.R0;
                Scheduler.Cycles += JumpCycles(retpc, (retpc & 1U) != 0U);
                // A target equal to the entry return address ends with a normal C# return. Any
                // other target inside this function's own range, 0x0802F976 up to 0x0802F9C0,
                // throws JumpError. Targets elsewhere are dispatched through IndirectJump.
                if ((retpc & ~1U) != sreturnaddr)
                {
                    if ((retpc & ~1U) >= 0x0802F976U && (retpc & ~1U) < 0x0802F9C0U)
                    {
                        throw JumpError("DungeonListMenu_Free", (uint)0x0802F9B6, retpc);
                    }
                    IndirectJump(ctx, retpc);
                }
            }

            /// <summary>
            /// Marks four byte fields in the block and records two heights for the currently
            /// indexed record, then refreshes input state and the windows. Unlike the free routine,
            /// it has no zero-pointer branch.
            /// </summary>
            public static void ShowWindowWithHeader(RecompContext ctx)
            {
                uint sreturnaddr = ctx.R14 & ~1U;
                Scheduler.Cycles += 9 + ROMFetch(0x0000000C, 8, 6, 8, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    HandleEvents(ctx);
                }
                uint sprogbase = ctx.R13;
                uint spushsp = sprogbase - 12;
                Write32(spushsp, ctx.R4);
                Write32(spushsp + 4, ctx.R5);
                Write32(spushsp + 8, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(spushsp, 3);
                ctx.R13 = sprogbase - 12;
                ctx.R4 = 0x0203B314;
                // Offset 172<<1 = 344 gets 1, then 0x159 (345) gets 0, 0x15A (346) gets 8 and
                // 0x15B (347) gets 0. The pointer is reloaded from the slot before each store, as
                // the guest code does.
                ctx.R0 = Word(ctx.R4, 0x00490049);
                /* mov r1, #172 */
                ctx.R1 = 0x000000AC;
                /* lsl r1, r1, #1 */
                ctx.R1 = ctx.R1 << (int)(0x00000001 & 31);
                /* add r0, r0, r1 */
                ctx.R0 = ctx.R0 + ctx.R1;
                /* mov r2, #0 */
                ctx.R2 = 0x00000000;
                /* mov r1, #1 */
                ctx.R1 = 0x00000001;
                /* strb r1, [r0] */
                Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = Word(ctx.R4, 0x18C018C0);
                // r3 starts at 0x159 and is incremented to 0x15A for the following store, which
                // keeps the immediate small.
                ctx.R3 = 0x00000159;
                /* add r0, r0, r3 */
                ctx.R0 = ctx.R0 + ctx.R3;
                /* strb r2, [r0] */
                Write8(ctx.R0, (byte)ctx.R2);
                ctx.R0 = Word(ctx.R4, 0x18C118C1);
                /* add r3, #1 */
                ctx.R3 = ctx.R3 + 0x00000001;
                /* add r1, r0, r3 */
                ctx.R1 = ctx.R0 + ctx.R3;
                /* mov r0, #8 */
                ctx.R0 = 0x00000008;
                /* strb r0, [r1] */
                Write8(ctx.R1, (byte)ctx.R0);
                ctx.R0 = Word(ctx.R4, 0x18401840);
                ctx.R1 = 0x0000015B;
                /* add r0, r0, r1 */
                ctx.R0 = ctx.R0 + ctx.R1;
                /* strb r2, [r0] */
                Write8(ctx.R0, (byte)ctx.R2);
                ctx.R0 = Word(ctx.R4, 0x22002200);
                /* add r0, #214 */
                uint hwork0 = ctx.R0;
                uint hwork1 = 0x000000D6;
                uint hwork2 = hwork0 + hwork1;
                ctx.C = hwork2 < hwork0;
                ctx.V = (int)((hwork0 ^ hwork2) & (hwork1 ^ hwork2)) < (int)0;
                ctx.R0 = hwork2;
                ctx.R2 = 0x00000000;
                // ldrsh with a zero register offset loads the sign-extended halfword at block+214.
                // That value goes to CalcEntriesTotalHeight along with r1 = 12.
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R2, 0xF7D9F7D9);
                /* mov r1, #12 */
                uint bwork0 = 0x0000000C;
                ctx.N = (int)bwork0 < (int)0;
                ctx.Z = bwork0 == 0u;
                ctx.R1 = bwork0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)0x0802F9FB;
                CalcEntriesTotalHeight(ctx);
                if (IsUnwinding && !TryResumeAt(0x0802F9FAU))
                {
                    return;
                }
                /* add r0, #2 */
                Scheduler.Cycles += 3 + ROMFetch(0x00000012, 2, 5, 1, 2);
                // Adds 2 to the returned height and shifts the sum into the top half. The
                // following asr and lsr then yield its signed and unsigned 16-bit forms. For
                // example, a result of 40 gives 42 in both.
                ctx.R0 = ctx.R0 + 0x00000002;
                /* lsl r0, r0, #16 */
                ctx.R0 = ctx.R0 << (int)(0x00000010 & 31);
                ctx.R3 = Word(ctx.R4, 0x35F035F0);
                ctx.R5 = ctx.R3;
                ctx.R5 = ctx.R5 + 0x000000F0;
                // The index word at block+0xF0 selects the record again. r1 = block + index*24 +
                // 262, which is field offset 14 of the record array that starts at block+248.
                ctx.R2 = Word(ctx.R5, 0x18891889);
                /* lsl r1, r2, #1 */
                ctx.R1 = ctx.R2 << (int)(0x00000001 & 31);
                /* add r1, r1, r2 */
                ctx.R1 = ctx.R1 + ctx.R2;
                /* lsl r1, r1, #3 */
                ctx.R1 = ctx.R1 << (int)(0x00000003 & 31);
                /* add r1, r3, r1 */
                ctx.R1 = ctx.R3 + ctx.R1;
                /* mov r2, #131 */
                ctx.R2 = 0x00000083;
                /* lsl r2, r2, #1 */
                ctx.R2 = ctx.R2 << (int)(0x00000001 & 31);
                /* add r1, r1, r2 */
                ctx.R1 = ctx.R1 + ctx.R2;
                /* asr r2, r0, #16 */
                ctx.R2 = (uint)((int)ctx.R0 >> (int)(0x00000010 & 31));
                /* lsr r0, r0, #16 */
                ctx.R0 = ctx.R0 >> (int)(0x00000010 & 31);
                /* strh r0, [r1] */
                Write16(ctx.R1, (ushort)ctx.R0);
                // The index is reloaded into r1, and r3 becomes block + index*24 + 264, field
                // offset 16 of the same record. That field gets the signed value plus 2, so a 40
                // result stores 44 here and 42 at offset 14.
                ctx.R1 = Word(ctx.R5, 0x18401840);
                /* lsl r0, r1, #1 */
                ctx.R0 = ctx.R1 << (int)(0x00000001 & 31);
                /* add r0, r0, r1 */
                ctx.R0 = ctx.R0 + ctx.R1;
                /* lsl r0, r0, #3 */
                ctx.R0 = ctx.R0 << (int)(0x00000003 & 31);
                /* add r3, r3, r0 */
                ctx.R3 = ctx.R3 + ctx.R0;
                /* add r2, #2 */
                ctx.R2 = ctx.R2 + 0x00000002;
                /* mov r0, #132 */
                ctx.R0 = 0x00000084;
                /* lsl r0, r0, #1 */
                ctx.R0 = ctx.R0 << (int)(0x00000001 & 31);
                /* add r3, r3, r0 */
                uint fwork0 = ctx.R3;
                uint fwork1 = ctx.R0;
                uint fwork2 = fwork0 + fwork1;
                ctx.N = (int)fwork2 < (int)0;
                ctx.Z = fwork2 == 0u;
                ctx.C = fwork2 < fwork0;
                ctx.V = (int)((fwork0 ^ fwork2) & (fwork1 ^ fwork2)) < (int)0;
                ctx.R3 = fwork2;
                /* strh r2, [r3] */
                Write16(ctx.R3, (ushort)ctx.R2);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)0x0802FA33;
                // Same call sequence as the free routine: first ResetUnusedInputStruct, then
                // ShowWindows on block+248 with r1 = 1 and r2 = 1.
                ResetUnusedInputStruct(ctx);
                if (IsUnwinding && !TryResumeAt(0x0802FA32U))
                {
                    return;
                }
                Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = Word(ctx.R4, 0x21012101);
                /* add r0, #248 */
                uint jwork0 = ctx.R0;
                uint jwork1 = 0x000000F8;
                uint jwork2 = jwork0 + jwork1;
                ctx.C = jwork2 < jwork0;
                ctx.V = (int)((jwork0 ^ jwork2) & (jwork1 ^ jwork2)) < (int)0;
                ctx.R0 = jwork2;
                /* mov r1, #1 */
                ctx.R1 = 0x00000001;
                /* mov r2, #1 */
                uint mwork0 = 0x00000001;
                ctx.N = (int)mwork0 < (int)0;
                ctx.Z = mwork0 == 0u;
                ctx.R2 = mwork0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)0x0802FA3F;
                ShowWindows(ctx);
                if (IsUnwinding && !TryResumeAt(0x0802FA3EU))
                {
                    return;
                }
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                /* pop {r4, r5} */
                uint sloadsp = ctx.R13;
                uint spopsp = sloadsp;
                ctx.R4 = Read32(spopsp, 0x47004700);
                ctx.R5 = Read32(spopsp + 4, 0x47004700);
                Scheduler.Cycles -= SequentialSaving(spopsp, 2);
                ctx.R13 = sloadsp + 8;
                /* pop {r0} */
                uint sloadsp0 = ctx.R13;
                uint spopsp0 = sloadsp0;
                ctx.R0 = Read32(spopsp0, 0xB314B314);
                ctx.R13 = sloadsp0 + 4;
                /* bx r0 */
                uint retpc = ctx.R0;
                Scheduler.Cycles += JumpCycles(retpc, (retpc & 1U) != 0U);
                // Same exit rule as DungeonListMenu_Free. The only difference is that the range
                // that throws JumpError is this function's own, 0x0802F9C2 up to 0x0802FA50.
                if ((retpc & ~1U) != sreturnaddr)
                {
                    if ((retpc & ~1U) >= 0x0802F9C2U && (retpc & ~1U) < 0x0802FA50U)
                    {
                        throw JumpError("ShowWindowWithHeader", (uint)0x0802FA42, retpc);
                    }
                    IndirectJump(ctx, retpc);
                }
            }
        }
    }
}
