/*
 * Runs one routine against the emulated CPU state in ctx. Registers and flags live in ctx, memory
 * goes through Memory and Loads, and each block adds its cost to Scheduler.Cycles, calling
 * Recomp.HandleEvents once the count reaches Scheduler.NextEvent. The routine walks four 100-byte
 * slots reached through the pointer stored at 0x203B45C. It settles money sub-records, then marks
 * in a 58-byte stack table the indices that GetFriendArea returns for slots passing sub_806A58C.
 * For each marked index it builds a pointer array, appends copies of matching slots, may run a
 * menu and yes/no loop, and hands flagged entries to TryAddPokemonToRecruited. All phases share
 * state only through fixed offsets in a 552-byte stack frame.
 */
using AGBModern;
using LibRecomp;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// On entry the low byte of R0 is a flag, R13 is the stack and R14 the return address. R4
        /// to R10 are saved on entry and restored before returning. Frame layout after the 552-byte
        /// reservation: sp+0 is the 58-byte mark table, sp+60 the entry pointer array, sp+144 four
        /// 88-byte copy buffers, sp+496 the halfword list, sp+532 the limit halfword, sp+544 the
        /// flag and sp+548 the outer loop counter.
        /// </summary>
        public static void sub_8068BDC(RecompContext ctx)
        {
            // The link value carries the Thumb state bit in bit 0, so it is cleared for the
            // comparison with the popped return target at the end. For example, 0x8001235 becomes
            // 0x8001234.
            uint ReturnAddress = ctx.R14 & ~1u;
            // Each block charges its cycle cost before doing its work. When the running count
            // reaches Scheduler.NextEvent, pending events are handled here, before any register or
            // memory change of the block.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 4, 3, 1, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Five words go below the current stack pointer, lowest register at the lowest
            // address. R13 is only lowered after all five stores, matching a full-descending push.
            uint stackPointer = ctx.R13 - 20u;                       /* push {r4, r5, r6, r7, lr} */
            Memory.Write32(stackPointer, ctx.R4);
            Memory.Write32(stackPointer + 4u, ctx.R5);
            Memory.Write32(stackPointer + 8u, ctx.R6);
            Memory.Write32(stackPointer + 12u, ctx.R7);
            Memory.Write32(stackPointer + 16u, ctx.R14);
            // The five stores are charged once as a burst, so
            // CPUTiming.SequentialSaving(stackPointer, 5) is taken back off the count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackPointer, 5);
            ctx.R13 = stackPointer;
            // A Thumb push cannot name R8 to R10 directly. They are first copied into R5 to R7,
            // which were already saved above, and those copies are pushed as a second group.
            ctx.R7 = ctx.R10;                                        /* mov r7, r10 */
            ctx.R6 = ctx.R9;                                         /* mov r6, r9 */
            ctx.R5 = ctx.R8;                                         /* mov r5, r8 */
            stackPointer = ctx.R13 - 12u;                            /* push {r5, r6, r7} */
            Memory.Write32(stackPointer, ctx.R5);
            Memory.Write32(stackPointer + 4u, ctx.R6);
            Memory.Write32(stackPointer + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackPointer, 3);
            ctx.R13 = stackPointer;
            // ~0x227 is 0xFFFFFDD8, which is -552 as a signed value. Adding it to R13 reserves the
            // 552-byte frame. The epilogue gives back exactly 552 bytes (138 << 2), so the two
            // values must change together.
            ctx.R4 = ~0x227u;                                        /* ldr r4, =-552 */
            ctx.R13 = ctx.R13 + ctx.R4;                              /* add sp, r4 */
            // The shift pair keeps only the low byte of the argument. For example, 0x1FF becomes
            // 0xFF. The result is kept at sp+544 and later decides whether slots are marked in the
            // table and whether slot copies are appended.
            ctx.R0 = ctx.R0 << 24;                                   /* lsl r0, r0, #24 */
            ctx.R0 = ctx.R0 >> 24;                                   /* lsr r0, r0, #24 */
            Memory.Write32(ctx.R13 + 544u, ctx.R0);                  /* str r0, [sp, #544] */
            // R1 is the zero byte to store and R0 starts at the last byte of the 58-byte mark
            // table, so the next loop clears it from the top down.
            ctx.R1 = 0;                                              /* mov r1, #0 */
            ctx.R0 = ctx.R13;                                        /* mov r0, sp */
            ctx.R0 = ctx.R0 + 57u;                                   /* add r0, #57 */
            uint difference;
            // The loop writes sp+57 first and sp+0 last. After the write at sp+0, R0 becomes sp-1,
            // the signed compare with sp goes negative, and the loop exits. Every index 0 to 57
            // therefore starts unmarked.
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                Memory.Write8(ctx.R0, (byte)ctx.R1);                 /* strb r1, [r0] */
                ctx.R0 = ctx.R0 - 1;                                 /* sub r0, #1 */
                difference = ctx.R0 - ctx.R13;                       /* cmp r0, sp */
                // N differing from V after a subtraction means "signed less than". This is the
                // condition the blt on the next lines tests.
                ctx.N = (int)difference < 0;
                ctx.V = Overflows(ctx.R0, ctx.R13, difference);
                if (ctx.N != ctx.V)                                  /* blt */
                    break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // R6 is the slot index, R8 holds the address of the base pointer, and R7 is the bit-0
            // mask. The base pointer itself is reloaded on every pass rather than kept in a
            // register.
            ctx.R6 = 0;                                              /* mov r6, #0 */
            ctx.R0 = 0x203B45C;                                      /* ldr r0, =0x203B45C */
            ctx.R8 = ctx.R0;                                         /* mov r8, r0 */
            ctx.R7 = 1;                                              /* mov r7, #1 */
            // Visits slots 0, 1, 2 and 3. The exit test further down stops once R6 exceeds 3.
            while (true)
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 3, 1, 3); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = 100;                                        /* mov r0, #100 */
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                // The slot address is base + 0x8DF8 + 100 * index. For index 2 that is base +
                // 0x8DF8 + 200 = base + 0x8EC0. The same formula appears in the other two slot
                // loops.
                ctx.R0 = ctx.R6 * ctx.R0;                            /* mul r0, r6 */
                ctx.R1 = 0x8DF8;                                     /* ldr r1, =0x8DF8 */
                ctx.R0 = ctx.R0 + ctx.R1;                            /* add r0, r1 */
                ctx.R2 = ctx.R8;                                     /* mov r2, r8 */
                // The word at 0x203B45C is read on every pass, so the slot address follows
                // whatever that pointer holds at the time.
                ctx.R1 = Loads.Word(ctx.R2, 2015459361u);            /* ldr r1, [r2] */
                ctx.R4 = ctx.R1 + ctx.R0;                            /* add r4, r1, r0 */
                ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);          /* ldrb r1, [r4] */
                ctx.R0 = ctx.R7;                                     /* mov r0, r7 */
                // Only slots whose first byte has bit 0 set go further. All other slots fall
                // through to the loop increment.
                ctx.R0 = ctx.R0 & ctx.R1;                            /* and r0, r1 */
                // A compare with zero never borrows, so C is set and V cleared, as the flag
                // semantics of cmp require.
                ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;    /* cmp r0, #0 */
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                    ctx.R3 = 10; ctx.N = false; ctx.Z = false;       /* mov r3, #10 */
                    // The signed halfword at slot+10 is the only argument passed to sub_806A564.
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 4238343327u); /* ldsh r0, [r4, r3] */
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 gets the address after the call with bit 0 set for Thumb state. The
                    // resume check uses the same address without that bit.
                    ctx.R14 = 0x8068C27;                             /* bl sub_806A564 */
                    Funcs.sub_806A564(ctx);
                    // If the callee left Recomp.IsUnwinding set and Recomp.TryResumeAt refuses
                    // 0x8068C26, this routine returns at once. Its frame and the pushed registers
                    // stay on the emulated stack. Every call below is followed by the same
                    // pattern.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8068C26)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;                           /* lsl r0, r0, #24 */
                    // Only the low byte of the result counts. Work on the money sub-record
                    // continues only when it is zero, so R5 is known to be 0 whenever the stores
                    // at the end of this branch run.
                    ctx.R5 = ctx.R0 >> 24;                           /* lsr r5, r0, #24 */
                    ctx.Z = ctx.R5 == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        // R4 now points at the sub-record at slot+64. Its first byte must also
                        // have bit 0 set before anything else is done.
                        ctx.R4 = ctx.R4 + 64u;                       /* add r4, #64 */
                        ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);  /* ldrb r1, [r4] */
                        ctx.R0 = ctx.R7;                             /* mov r0, r7 */
                        ctx.R0 = ctx.R0 & ctx.R1;                    /* and r0, r1 */
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Memory.Read8(ctx.R4 + 2u, 3506950407u); /* ldrb r0, [r4, #2] */
                            // The byte at slot+66 must equal exactly 105, or the sub-record is
                            // left untouched.
                            ctx.Z = ctx.R0 == 105;                   /* cmp r0, #105 */
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // R0 = slot+64 is passed to GetMoneyValue. Its R0 result goes
                                // straight into AddToTeamMoney, since no register is changed
                                // between the two calls.
                                ctx.R0 = ctx.R4;                     /* add r0, r4, #0 */
                                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8068C47;                 /* bl GetMoneyValue */
                                Funcs.GetMoneyValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8068C46)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8068C4B;                 /* bl AddToTeamMoney */
                                Funcs.AddToTeamMoney(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8068C4A)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 2, 0);
                                Memory.Write8(ctx.R4 + 2u, (byte)ctx.R5); /* strb r5, [r4, #2] */
                                Memory.Write8(ctx.R4 + 1u, (byte)ctx.R5); /* strb r5, [r4, #1] */
                                Memory.Write8(ctx.R4, (byte)ctx.R5);      /* strb r5, [r4] */
                            }
                        }
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R6 = ctx.R6 + 1;                                 /* add r6, #1 */
                // The loop exits when R6 is greater than 3. For example, after slot 3 R6 becomes
                // 4, 4 - 3 is positive and not zero, and the branch leaves the loop.
                difference = ctx.R6 - 3u;                            /* cmp r6, #3 */
                ctx.N = (int)difference < 0; ctx.Z = difference == 0; ctx.V = Overflows(ctx.R6, 3u, difference);
                if (!ctx.Z && ctx.N == ctx.V)                        /* ble */
                    break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // The second pass visits the same four slots. R5 = 1 serves both as the bit-0 mask and
            // as the byte written into the mark table.
            ctx.R6 = 0;                                              /* mov r6, #0 */
            ctx.R5 = 1;                                              /* mov r5, #1 */
            while (true)
            {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 4, 1, 4); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // The literal is reloaded here because R1 is overwritten on every pass.
                ctx.R1 = 0x203B45C;                                  /* ldr r1, =0x203B45C */
                ctx.R0 = 100;                                        /* mov r0, #100 */
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                ctx.R0 = ctx.R6 * ctx.R0;                            /* mul r0, r6 */
                ctx.R2 = 0x8DF8;                                     /* ldr r2, =0x8DF8 */
                ctx.R0 = ctx.R0 + ctx.R2;                            /* add r0, r2 */
                ctx.R1 = Loads.Word(ctx.R1, 2015459361u);            /* ldr r1, [r1] */
                ctx.R4 = ctx.R1 + ctx.R0;                            /* add r4, r1, r0 */
                ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);          /* ldrb r1, [r4] */
                ctx.R0 = ctx.R5;                                     /* mov r0, r5 */
                ctx.R0 = ctx.R0 & ctx.R1;                            /* and r0, r1 */
                ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;    /* cmp r0, #0 */
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                    ctx.R3 = 10; ctx.N = false; ctx.Z = false;       /* mov r3, #10 */
                    // The signed halfword at slot+10 again goes to sub_806A564. Only a zero low
                    // byte of its result moves the slot on to the adjustment and sub_806A58C.
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 4235590773u); /* ldsh r0, [r4, r3] */
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8068C7B;                             /* bl sub_806A564 */
                    Funcs.sub_806A564(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8068C7A)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;                           /* lsl r0, r0, #24 */
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                        // ~0x178 is -377. After adding the unsigned halfword at slot+14 and
                        // masking to 16 bits, the value is that halfword minus 377. For example,
                        // 378 gives 1, while 376 gives 0xFFFF.
                        ctx.R1 = ~0x178u;                            /* ldr r1, =-377 */
                        ctx.R0 = ctx.R1;                             /* mov r0, r1 */
                        ctx.R2 = Loads.Halfword(ctx.R4 + 14u, 67109888u); /* ldrh r2, [r4, #14] */
                        ctx.R0 = ctx.R0 + ctx.R2;                    /* add r0, r2 */
                        ctx.R0 = ctx.R0 << 16;                       /* lsl r0, r0, #16 */
                        ctx.R0 = ctx.R0 >> 16;                       /* lsr r0, r0, #16 */
                        difference = ctx.R0 - 2u;                    /* cmp r0, #2 */
                        ctx.Z = difference == 0; ctx.C = ctx.R0 >= 2u; ctx.V = Overflows(ctx.R0, 2u, difference);
                        // This is an unsigned "higher than 2" test, so only halfwords 377, 378 and
                        // 379 (giving 0, 1 or 2) reach the store. Every other value, including
                        // those below 377 that wrap to large numbers, is left as it is.
                        if (ctx.C && !ctx.Z)                         /* bhi */
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                            // 188 shifted left by one is 376, so a matching halfword at slot+14 is
                            // rewritten to 376. C takes the bit shifted out, which is bit 31 of
                            // 188 and therefore clear.
                            ctx.R0 = 188;                            /* mov r0, #188 */
                            ctx.C = (ctx.R0 & 0x80000000u) != 0;
                            ctx.R0 = ctx.R0 << 1;                    /* lsl r0, r0, #1 */
                            Memory.Write16(ctx.R4 + 14u, (ushort)ctx.R0); /* strh r0, [r4, #14] */
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                        ctx.R3 = 10; ctx.N = false; ctx.Z = false;   /* mov r3, #10 */
                        // R0 was overwritten by the adjustment, so the signed halfword at slot+10
                        // is reloaded for sub_806A58C.
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 4235721847u); /* ldsh r0, [r4, r3] */
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8068C9F;                         /* bl sub_806A58C */
                        Funcs.sub_806A58C(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8068C9E)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;                       /* lsl r0, r0, #24 */
                        ctx.Z = ctx.R0 == 0;
                        // A zero low byte from sub_806A58C leads to marking the table. Any nonzero
                        // value leads to the IsLevelResetDungeon branch instead.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R13 + 544u, 3490172935u); /* ldr r0, [sp, #544] */
                            ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false; /* cmp r0, #0 */
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                                ctx.R1 = 14; ctx.N = false; ctx.Z = false; /* mov r1, #14 */
                                // GetFriendArea receives the signed halfword at slot+14. This can
                                // be the value just rewritten to 376 above.
                                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 4284088153u); /* ldsh r0, [r4, r1] */
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8068CF7;                 /* bl GetFriendArea */
                                Funcs.GetFriendArea(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8068CF6)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;               /* lsl r0, r0, #24 */
                                ctx.R0 = ctx.R0 >> 24;               /* lsr r0, r0, #24 */
                                // The low byte of the GetFriendArea result is used as an offset
                                // from sp into the mark table. R5 still holds 1, so that index is
                                // marked. Two slots giving the same index simply mark it twice.
                                ctx.R0 = ctx.R0 + ctx.R13;           /* add r0, sp */
                                Memory.Write8(ctx.R0, (byte)ctx.R5); /* strb r5, [r0] */
                            }
                        }
                        else
                        {
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 3, 2, 2);
                            // The word at 0x203B418 is a pointer. The byte 1604 bytes past it is
                            // the only argument passed to IsLevelResetDungeon. The add sets NZCV
                            // the way a Thumb add does.
                            ctx.R0 = 0x203B418;                      /* ldr r0, =0x203B418 */
                            ctx.R0 = Loads.Word(ctx.R0, 406853696u); /* ldr r0, [r0] */
                            ctx.R1 = 1604;                           /* ldr r1, =1604 */
                            uint sum = ctx.R0 + ctx.R1;              /* add r0, r1 */
                            ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.C = sum < ctx.R0;
                            ctx.V = (int)((ctx.R0 ^ sum) & (ctx.R1 ^ sum)) < 0;
                            ctx.R0 = sum;
                            ctx.R0 = Memory.Read8(ctx.R0, 4197055017u); /* ldrb r0, [r0] */
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8068CB3;                     /* bl IsLevelResetDungeon */
                            Funcs.IsLevelResetDungeon(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8068CB2)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;                   /* lsl r0, r0, #24 */
                            ctx.Z = ctx.R0 == 0;
                            // Both outcomes call a function with R0 = the signed halfword at
                            // slot+10 and R1 = the slot address. A zero low byte selects
                            // DungeonMonToRecruitedPokemon, and anything else selects sub_808DFDC.
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R3 = 10;                         /* mov r3, #10 */
                                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 4029018149u); /* ldsh r0, [r4, r3] */
                                ctx.R1 = ctx.R4;                     /* add r1, r4, #0 */
                                ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = false; ctx.V = false;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8068CE7;                 /* bl DungeonMonToRecruitedPokemon */
                                Funcs.DungeonMonToRecruitedPokemon(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8068CE6)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R2 = 10;                         /* mov r2, #10 */
                                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4029018149u); /* ldsh r0, [r4, r2] */
                                ctx.R1 = ctx.R4;                     /* add r1, r4, #0 */
                                ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = false; ctx.V = false;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8068CC3;                 /* bl sub_808DFDC */
                                Funcs.sub_808DFDC(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8068CC2)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R6 = ctx.R6 + 1;                                 /* add r6, #1 */
                // This is the same "exit when R6 exceeds 3" test as the first slot loop, so four
                // slots are visited.
                difference = ctx.R6 - 3u;                            /* cmp r6, #3 */
                ctx.N = (int)difference < 0; ctx.Z = difference == 0; ctx.V = Overflows(ctx.R6, 3u, difference);
                if (!ctx.Z && ctx.N == ctx.V)                        /* ble */
                    break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R1 starts the per-index pass at index 0. It is the only register carrying the
            // counter into the first iteration.
            ctx.R1 = 0;                                              /* mov r1, #0 */
            // Visits indices 0 to 57, matching the 58-byte mark table. Calls inside the body
            // overwrite R1, so the next index is kept in memory at sp+548 and reloaded at the
            // bottom.
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 0, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = ctx.R1 << 24;                               /* lsl r0, r1, #24 */
                ctx.R0 = ctx.R0 >> 24;                               /* lsr r0, r0, #24 */
                // R8 holds the current index as a byte for the whole body. It is passed to
                // sub_8092404, GetFriendAreaCapacity2, compared with GetFriendArea results, and
                // passed to WriteFriendAreaName and ShowRecruitReleaseMenu.
                ctx.R8 = ctx.R0;                                     /* mov r8, r0 */
                ctx.R0 = ctx.R13;                                    /* mov r0, sp */
                ctx.R0 = ctx.R0 + ctx.R8;                            /* add r0, r8 */
                ctx.R0 = Memory.Read8(ctx.R0, 2441712009u);          /* ldrb r0, [r0] */
                ctx.R1 = ctx.R1 + 1;                                 /* add r1, #1 */
                // The incremented index is stored before any call, so the exit test at the bottom
                // sees index + 1 whether or not this index was marked.
                Memory.Write32(ctx.R13 + 548u, ctx.R1);              /* str r1, [sp, #548] */
                ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;    /* cmp r0, #0 */
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;                                 /* mov r0, r8 */
                    // R1 points at sp+496, the buffer the halfword list is read from right after
                    // these calls. R2 and R3 are both 1 for this call.
                    ctx.R1 = ctx.R13 + 496u;                         /* add r1, sp, #496 */
                    ctx.R2 = 1;                                      /* mov r2, #1 */
                    ctx.R3 = 1; ctx.N = false; ctx.Z = false;        /* mov r3, #1 */
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8068D29;                             /* bl sub_8092404 */
                    Funcs.sub_8092404(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8068D28)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;                                 /* mov r0, r8 */
                    // R1 points at sp+532, the halfword later read as the limit for the entry
                    // count. R2 and R3 are both 0.
                    ctx.R1 = ctx.R13 + 532u;                         /* add r1, sp, #532 */
                    ctx.R2 = 0;                                      /* mov r2, #0 */
                    ctx.R3 = 0; ctx.N = false; ctx.Z = true;         /* mov r3, #0 */
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8068D35;                             /* bl GetFriendAreaCapacity2 */
                    Funcs.GetFriendAreaCapacity2(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8068D34)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // R7 counts the pointers stored at sp+60. The slot pass and every later loop
                    // over the array use it as the array length.
                    ctx.R7 = 0;                                      /* mov r7, #0 */
                    ctx.R1 = ctx.R13 + 496u;                         /* add r1, sp, #496 */
                    ctx.R0 = Loads.Halfword(ctx.R1, 1116750480u);    /* ldrh r0, [r1] */
                    ctx.R2 = 0xFFFF;                                 /* ldr r2, =0xFFFF */
                    // If the first halfword is 0xFFFF, the list is empty and the pointer array
                    // starts with R7 = 0.
                    ctx.Z = ctx.R0 == ctx.R2;                        /* cmp r0, r2 */
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                        ctx.R0 = 0x203B45C;                          /* ldr r0, =0x203B45C */
                        ctx.R3 = Loads.Word(ctx.R0, 2853153295u);    /* ldr r3, [r0] */
                        ctx.R5 = ctx.R2;                             /* mov r5, r2 */
                        ctx.R2 = ctx.R13 + 60u;                      /* add r2, sp, #60 */
                        // Each list entry becomes a pointer to an 88-byte record: the word at
                        // 0x203B45C plus 88 times the halfword. For example, halfword 3 gives base
                        // + 264.
                        ctx.R4 = 88;                                 /* mov r4, #88 */
                        while (true)
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 1, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R0 = Loads.Halfword(ctx.R1, 404232216u); /* ldrh r0, [r1] */
                            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                            ctx.R0 = ctx.R4 * ctx.R0;                /* mul r0, r4 */
                            ctx.R0 = ctx.R3 + ctx.R0;                /* add r0, r3, r0 */
                            // stmia with writeback stores the pointer and advances R2 by one word.
                            // That line is followed by the explicit + 4.
                            Memory.Write32(ctx.R2, ctx.R0);          /* stmia r2!, {r0} */
                            ctx.R2 = ctx.R2 + 4u;
                            ctx.R1 = ctx.R1 + 2u;                    /* add r1, #2 */
                            ctx.R7 = ctx.R7 + 1;                     /* add r7, #1 */
                            difference = ctx.R7 - 20u;               /* cmp r7, #20 */
                            ctx.N = (int)difference < 0; ctx.Z = difference == 0; ctx.V = Overflows(ctx.R7, 20u, difference);
                            if (!ctx.Z && ctx.N == ctx.V)            /* bgt */
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Loads.Halfword(ctx.R1, 3522482676u); /* ldrh r0, [r1] */
                            // R5 holds 0xFFFF, copied from R2 before R2 became the array cursor.
                            // That is why the terminator test compares against R5.
                            ctx.Z = ctx.R0 == ctx.R5;                /* cmp r0, r5 */
                            if (ctx.Z)
                                break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    // The third slot pass uses R10 for the address of the base pointer and R9 = 0
                    // as the byte later written into each copied record.
                    ctx.R6 = 0;                                      /* mov r6, #0 */
                    ctx.R2 = 0x203B45C;                              /* ldr r2, =0x203B45C */
                    ctx.R10 = ctx.R2;                                /* mov r10, r2 */
                    ctx.R3 = 0;                                      /* mov r3, #0 */
                    ctx.R9 = ctx.R3;                                 /* mov r9, r3 */
                    while (true)
                    {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 3, 1, 3); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R0 = 100;                                /* mov r0, #100 */
                        Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                        ctx.R0 = ctx.R6 * ctx.R0;                    /* mul r0, r6 */
                        ctx.R1 = 0x8DF8;                             /* ldr r1, =0x8DF8 */
                        ctx.R0 = ctx.R0 + ctx.R1;                    /* add r0, r1 */
                        ctx.R2 = ctx.R10;                            /* mov r2, r10 */
                        ctx.R1 = Loads.Word(ctx.R2, 2015983657u);    /* ldr r1, [r2] */
                        ctx.R5 = ctx.R1 + ctx.R0;                    /* add r5, r1, r0 */
                        ctx.R1 = Memory.Read8(ctx.R5, 1074282504u);  /* ldrb r1, [r5] */
                        ctx.R0 = 1;                                  /* mov r0, #1 */
                        ctx.R0 = ctx.R0 & ctx.R1;                    /* and r0, r1 */
                        ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false; /* cmp r0, #0 */
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                            ctx.R3 = 10; ctx.N = false; ctx.Z = false; /* mov r3, #10 */
                            // Here the signed halfword at slot+10 goes to sub_806A5A4. A nonzero
                            // low byte continues, which is the opposite sense of the sub_806A564
                            // checks above.
                            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 4228774925u); /* ldsh r0, [r5, r3] */
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8068D8B;                     /* bl sub_806A5A4 */
                            Funcs.sub_806A5A4(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8068D8A)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;                   /* lsl r0, r0, #24 */
                            ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false; /* cmp r0, #0 */
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                                ctx.R1 = 14; ctx.N = false; ctx.Z = false; /* mov r1, #14 */
                                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 4278779656u); /* ldsh r0, [r5, r1] */
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8068D99;                 /* bl GetFriendArea */
                                Funcs.GetFriendArea(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8068D98)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;               /* lsl r0, r0, #24 */
                                ctx.R0 = ctx.R0 >> 24;               /* lsr r0, r0, #24 */
                                // Only slots whose GetFriendArea result, reduced to a byte, equals
                                // the current index in R8 are appended to this index's array.
                                ctx.Z = ctx.R0 == ctx.R8;            /* cmp r0, r8 */
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                    // The caller's flag at sp+544 gates appending. With a zero
                                    // flag the array holds only the list-derived pointers.
                                    ctx.R2 = Loads.Word(ctx.R13 + 544u, 3491221527u); /* ldr r2, [sp, #544] */
                                    ctx.Z = ctx.R2 == 0;
                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 2, 0, 1);
                                        // R4 = sp+60 + 4 * R7 is the next free array entry. For
                                        // example, R7 = 2 gives sp+68. Each slot has its own copy
                                        // buffer at sp+144 + 88 * slot; slot 3 gives sp+408. The
                                        // four buffers fill sp+144 to sp+495.
                                        ctx.R4 = ctx.R13 + 60u;      /* add r4, sp, #60 */
                                        ctx.R0 = ctx.R7 << 2;        /* lsl r0, r7, #2 */
                                        ctx.R4 = ctx.R4 + ctx.R0;    /* add r4, r0 */
                                        ctx.R0 = ctx.R13 + 144u;     /* add r0, sp, #144 */
                                        ctx.R1 = 88;                 /* mov r1, #88 */
                                        Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                                        ctx.R1 = ctx.R6 * ctx.R1;    /* mul r1, r6 */
                                        ctx.R0 = ctx.R0 + ctx.R1;    /* add r0, r1 */
                                        Memory.Write32(ctx.R4, ctx.R0); /* str r0, [r4] */
                                        // DungeonMonToPokemon gets R0 = the copy buffer and R1 =
                                        // the slot address.
                                        ctx.R1 = ctx.R5;             /* add r1, r5, #0 */
                                        ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = false; ctx.V = false;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x8068DBD;         /* bl DungeonMonToPokemon */
                                        Funcs.DungeonMonToPokemon(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8068DBC)) return;
                                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 3, 4, 1);
                                        // R2 was overwritten by the call, so the entry pointer is
                                        // read back from R4. Bit 0x4000 (128 << 7) is then set in
                                        // the copy's first halfword. The commit loops test this
                                        // bit.
                                        ctx.R2 = Loads.Word(ctx.R4, 595600256u);      /* ldr r2, [r4] */
                                        ctx.R0 = Loads.Halfword(ctx.R2, 31130075u);   /* ldrh r0, [r2] */
                                        ctx.R3 = 128;                /* mov r3, #128 */
                                        ctx.R3 = ctx.R3 << 7;        /* lsl r3, r3, #7 */
                                        ctx.R1 = ctx.R3;             /* mov r1, r3 */
                                        ctx.R0 = ctx.R0 | ctx.R1;    /* orr r0, r1 */
                                        Memory.Write16(ctx.R2, (ushort)ctx.R0);       /* strh r0, [r2] */
                                        ctx.R0 = Loads.Word(ctx.R4, 1929474817u);     /* ldr r0, [r4] */
                                        ctx.R1 = ctx.R9;             /* mov r1, r9 */
                                        // R9 is 0, so bytes +12 and +16 of the copy are cleared.
                                        // The pointer is reloaded from R4 before each store.
                                        Memory.Write8(ctx.R0 + 12u, (byte)ctx.R1);    /* strb r1, [r0, #12] */
                                        ctx.R0 = Loads.Word(ctx.R4, 922826497u);      /* ldr r0, [r4] */
                                        Memory.Write8(ctx.R0 + 16u, (byte)ctx.R1);    /* strb r1, [r0, #16] */
                                        // The appended entry now counts toward R7, so later loops
                                        // and the limit comparison include it.
                                        ctx.R7 = ctx.R7 + 1;         /* add r7, #1 */
                                    }
                                }
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R6 = ctx.R6 + 1;                         /* add r6, #1 */
                        difference = ctx.R6 - 3u;                    /* cmp r6, #3 */
                        ctx.N = (int)difference < 0; ctx.Z = difference == 0; ctx.V = Overflows(ctx.R6, 3u, difference);
                        if (!ctx.Z && ctx.N == ctx.V)                /* ble */
                            break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R13 + 532u;                         /* add r0, sp, #532 */
                    ctx.R2 = 0;                                      /* mov r2, #0 */
                    // The signed halfword at sp+532 is the limit. The bgt below takes the overflow
                    // branch only when R7 is strictly greater. For example, a limit of 4 and 6
                    // entries enters it, while 4 and 4 does not.
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3692747802u); /* ldsh r0, [r0, r2] */
                    difference = ctx.R7 - ctx.R0;                    /* cmp r7, r0 */
                    ctx.N = (int)difference < 0; ctx.Z = difference == 0; ctx.C = ctx.R7 >= ctx.R0;
                    ctx.V = Overflows(ctx.R7, ctx.R0, difference);
                    if (!ctx.Z && ctx.N == ctx.V)                    /* bgt */
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                        // WriteFriendAreaName gets R0 = 0x202DE58, R1 = the current index and R2 =
                        // 0.
                        ctx.R0 = 0x202DE58;                          /* ldr r0, =0x202DE58 */
                        ctx.R1 = ctx.R8;                             /* mov r1, r8 */
                        ctx.R2 = 0; ctx.N = false; ctx.Z = true;     /* mov r2, #0 */
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8068E27;                         /* bl WriteFriendAreaName */
                        Funcs.WriteFriendAreaName(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8068E26)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        // The message passed to DisplayDungeonMessage_Async is the word stored at
                        // 0x80FE1A4, with R0 = 0 and R2 = 1.
                        ctx.R0 = 0x80FE1A4;                          /* ldr r0, =0x80FE1A4 */
                        ctx.R1 = Loads.Word(ctx.R0, 570499585u);     /* ldr r1, [r0] */
                        ctx.R0 = 0;                                  /* mov r0, #0 */
                        ctx.R2 = 1; ctx.N = false; ctx.Z = false;    /* mov r2, #1 */
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8068E33;                         /* bl DisplayDungeonMessage_Async */
                        Funcs.DisplayDungeonMessage_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8068E32)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // R4 stays at the start of the pointer array for the menu loop and the
                        // next pass. Only the final commit loop advances it.
                        ctx.R4 = ctx.R13 + 60u;                      /* add r4, sp, #60 */
                        // Repeats until either no entry meets the test below, or the yes/no prompt
                        // returns 1. Any other answer shows the menu again.
                        while (true)
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R0 = ctx.R13 + 532u;                 /* add r0, sp, #532 */
                            ctx.R2 = 0;                              /* mov r2, #0 */
                            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 1178617408u); /* ldsh r1, [r0, r2] */
                            // R1 = R7 minus the signed limit. With 6 entries and a limit of 4 it
                            // is 2. R2 is the full count and R3 the pointer array.
                            ctx.R1 = ctx.R7 - ctx.R1;                /* sub r1, r7, r1 */
                            ctx.R0 = ctx.R8;                         /* mov r0, r8 */
                            ctx.R2 = ctx.R7;                         /* mov r2, r7 */
                            ctx.R3 = ctx.R4;                         /* add r3, r4, #0 */
                            ctx.N = (int)ctx.R3 < 0; ctx.Z = ctx.R3 == 0; ctx.C = false; ctx.V = false;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8068E47;                     /* bl ShowRecruitReleaseMenu */
                            Funcs.ShowRecruitReleaseMenu(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8068E46)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R6 = 0;                              /* mov r6, #0 */
                            // If R7 is not above zero, the scan is skipped. R6 stays 0, which
                            // equals R7 only when R7 is 0.
                            difference = ctx.R6 - ctx.R7;            /* cmp r6, r7 */
                            ctx.N = (int)difference < 0; ctx.V = Overflows(ctx.R6, ctx.R7, difference);
                            if (ctx.N == ctx.V)                      /* bge */
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // R5 = 128 << 8 = 0x8000 is the second bit an entry must carry
                                // before its byte at +4 is checked.
                                ctx.R5 = 128;                        /* mov r5, #128 */
                                ctx.R5 = ctx.R5 << 8;                /* lsl r5, r5, #8 */
                                ctx.R3 = ctx.R4;                     /* mov r3, r4 */
                                // Scans entries in order. It stops early at the first one whose
                                // halfword has bits 0x0001 and 0x8000 set and whose byte at +4 is
                                // 68 or 69. Otherwise it ends with R6 = R7.
                                while (true)
                                {
                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                    ctx.R2 = Loads.Word(ctx.R3, 536944641u);      /* ldr r2, [r3] */
                                    ctx.R1 = Loads.Halfword(ctx.R2, 1074282504u); /* ldrh r1, [r2] */
                                    ctx.R0 = 1;                      /* mov r0, #1 */
                                    ctx.R0 = ctx.R0 & ctx.R1;        /* and r0, r1 */
                                    ctx.Z = ctx.R0 == 0;
                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                        ctx.R0 = ctx.R5;             /* mov r0, r5 */
                                        ctx.R0 = ctx.R0 & ctx.R1;    /* and r0, r1 */
                                        ctx.Z = ctx.R0 == 0;
                                        if (ctx.Z)
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                                            ctx.R0 = Memory.Read8(ctx.R2 + 4u, 100664832u); /* ldrb r0, [r2, #4] */
                                            // Subtracting 68 and keeping the low byte turns the
                                            // check into one unsigned "at most 1" test. For
                                            // example, 68 gives 0 and 69 gives 1, both matches. 70
                                            // gives 2, and 67 wraps to 0xFF, so neither matches.
                                            ctx.R0 = ctx.R0 - 68u;   /* sub r0, #68 */
                                            ctx.R0 = ctx.R0 << 24;   /* lsl r0, r0, #24 */
                                            ctx.R0 = ctx.R0 >> 24;   /* lsr r0, r0, #24 */
                                            ctx.Z = ctx.R0 == 1u; ctx.C = ctx.R0 >= 1u; /* cmp r0, #1 */
                                            if (ctx.C && !ctx.Z)     /* bhi */
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                ctx.R0 = 0;          /* mov r0, #0 */
                                            }
                                            else
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                ctx.R0 = 1;          /* mov r0, #1 */
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            ctx.Z = ctx.R0 == 0;
                                            // R0 = 1 means the entry matched, so the scan breaks
                                            // with R6 still below R7.
                                            if (!ctx.Z)
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                break;
                                            }
                                        }
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    ctx.R3 = ctx.R3 + 4u;            /* add r3, #4 */
                                    ctx.R6 = ctx.R6 + 1;             /* add r6, #1 */
                                    difference = ctx.R6 - ctx.R7;    /* cmp r6, r7 */
                                    ctx.N = (int)difference < 0; ctx.V = Overflows(ctx.R6, ctx.R7, difference);
                                    if (ctx.N == ctx.V)              /* blt */
                                        break;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // R6 equal to R7 means the scan found no match. The menu loop then
                            // ends without showing the yes/no prompt.
                            difference = ctx.R6 - ctx.R7;            /* cmp r6, r7 */
                            ctx.Z = difference == 0; ctx.C = ctx.R6 >= ctx.R7; ctx.V = Overflows(ctx.R6, ctx.R7, difference);
                            if (ctx.Z)                               /* beq */
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                            // The prompt text is the word at 0x80FE20C, with R0 = 0 and R2 = 1.
                            // Only a return value of exactly 1 ends the loop.
                            ctx.R0 = 0x80FE20C;                      /* ldr r0, =0x80FE20C */
                            ctx.R1 = Loads.Word(ctx.R0, 570499585u); /* ldr r1, [r0] */
                            ctx.R0 = 0;                              /* mov r0, #0 */
                            ctx.R2 = 1; ctx.N = false; ctx.Z = false; /* mov r2, #1 */
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8068E9F;                     /* bl DisplayDungeonYesNoMessage_Async */
                            Funcs.DisplayDungeonYesNoMessage_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8068E9E)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = ctx.R0 == 1u;                    /* cmp r0, #1 */
                            if (ctx.Z)
                                break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Both commit loops count R6 down to zero and test only after
                        // decrementing. They are entered only for R7 > 0, because starting at 0
                        // would wrap around.
                        difference = ctx.R7;                         /* cmp r7, #0 */
                        ctx.N = (int)difference < 0; ctx.Z = difference == 0; ctx.V = false;
                        if (ctx.Z || ctx.N != ctx.V)                 /* ble */
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                            // R9 = 0x8000 and R8 = 1 are the two masks. This overwrites the index
                            // in R8, which is not needed again before the next outer iteration
                            // sets it from sp+548.
                            ctx.R3 = 128;                            /* mov r3, #128 */
                            ctx.R3 = ctx.R3 << 8;                    /* lsl r3, r3, #8 */
                            ctx.R9 = ctx.R3;                         /* mov r9, r3 */
                            ctx.R3 = ctx.R4;                         /* mov r3, r4 */
                            ctx.R0 = 1;                              /* mov r0, #1 */
                            ctx.R8 = ctx.R0;                         /* mov r8, r0 */
                            ctx.R5 = 0;                              /* mov r5, #0 */
                            ctx.R6 = ctx.R7;                         /* mov r6, r7 */
                            // Clears the first halfword of every entry that has bits 0x0001 and
                            // 0x8000 set. With bit 0 gone, the commit loop below, which also
                            // requires bit 0, skips those entries.
                            while (true)
                            {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                ctx.R2 = Loads.Word(ctx.R3, 1178617408u);     /* ldr r2, [r3] */
                                ctx.R1 = Loads.Halfword(ctx.R2, 1074282504u); /* ldrh r1, [r2] */
                                ctx.R0 = ctx.R8;                     /* mov r0, r8 */
                                ctx.R0 = ctx.R0 & ctx.R1;            /* and r0, r1 */
                                ctx.Z = ctx.R0 == 0;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R9;                 /* mov r0, r9 */
                                    ctx.R0 = ctx.R0 & ctx.R1;        /* and r0, r1 */
                                    ctx.Z = ctx.R0 == 0;
                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                        // R5 was set to 0 before the loop, so the whole halfword
                                        // is zeroed.
                                        Memory.Write16(ctx.R2, (ushort)ctx.R5); /* strh r5, [r2] */
                                    }
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R3 = ctx.R3 + 4u;                /* add r3, #4 */
                                ctx.R6 = ctx.R6 - 1;                 /* sub r6, #1 */
                                ctx.Z = ctx.R6 == 0;
                                if (ctx.Z)
                                    break;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        difference = ctx.R7;                         /* cmp r7, #0 */
                        ctx.N = (int)difference < 0; ctx.Z = difference == 0; ctx.V = false;
                        if (ctx.Z || ctx.N != ctx.V)                 /* ble */
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R1 = 128;                            /* mov r1, #128 */
                            ctx.R1 = ctx.R1 << 7;                    /* lsl r1, r1, #7 */
                            ctx.R5 = ctx.R1;                         /* mov r5, r1 */
                            ctx.R6 = ctx.R7;                         /* mov r6, r7 */
                            // Each entry whose halfword has bits 0x0001 and 0x4000 set goes to
                            // TryAddPokemonToRecruited and then has its halfword zeroed. R4
                            // advances through the array as it goes.
                            while (true)
                            {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                ctx.R2 = Loads.Word(ctx.R4, 536944641u);      /* ldr r2, [r4] */
                                ctx.R1 = Loads.Halfword(ctx.R2, 1074282504u); /* ldrh r1, [r2] */
                                ctx.R0 = 1;                          /* mov r0, #1 */
                                ctx.R0 = ctx.R0 & ctx.R1;            /* and r0, r1 */
                                ctx.Z = ctx.R0 == 0;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R1;                 /* mov r0, r1 */
                                    ctx.R0 = ctx.R0 & ctx.R5;        /* and r0, r5 */
                                    ctx.Z = ctx.R0 == 0;
                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        // TryAddPokemonToRecruited gets the record pointer itself
                                        // in R0.
                                        ctx.R0 = ctx.R2;             /* add r0, r2, #0 */
                                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x8068EFB;         /* bl TryAddPokemonToRecruited */
                                        Funcs.TryAddPokemonToRecruited(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8068EFA)) return;
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                                        // The pointer is reread from R4 after the call before its
                                        // halfword is zeroed.
                                        ctx.R1 = Loads.Word(ctx.R4, 2148040712u); /* ldr r1, [r4] */
                                        ctx.R0 = 0;                  /* mov r0, #0 */
                                        Memory.Write16(ctx.R1, (ushort)ctx.R0);   /* strh r0, [r1] */
                                    }
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R4 = ctx.R4 + 4u;                /* add r4, #4 */
                                ctx.R6 = ctx.R6 - 1;                 /* sub r6, #1 */
                                ctx.Z = ctx.R6 == 0;
                                if (ctx.Z)
                                    break;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // In this branch the entry count is within the limit, so no menu is shown.
                        // Every entry is considered for adding when there is at least one.
                        difference = ctx.R7;                         /* cmp r7, #0 */
                        ctx.N = (int)difference < 0; ctx.Z = difference == 0; ctx.V = false;
                        if (!ctx.Z && ctx.N == ctx.V)                /* bgt */
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            // Unlike the overflow branch, this loop tests only bit 0x4000 and does
                            // not zero the halfword after TryAddPokemonToRecruited. Entries built
                            // from the list at sp+496 take part only if they already carry that
                            // bit.
                            ctx.R5 = ctx.R13 + 60u;                  /* add r5, sp, #60 */
                            ctx.R3 = 128;                            /* mov r3, #128 */
                            ctx.R3 = ctx.R3 << 7;                    /* lsl r3, r3, #7 */
                            ctx.R6 = ctx.R3;                         /* mov r6, r3 */
                            ctx.R4 = ctx.R7;                         /* mov r4, r7 */
                            while (true)
                            {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                ctx.R1 = Loads.Word(ctx.R5, 1076903984u);     /* ldr r1, [r5] */
                                ctx.R0 = Loads.Halfword(ctx.R1, 671098880u);  /* ldrh r0, [r1] */
                                ctx.R0 = ctx.R0 & ctx.R6;            /* and r0, r6 */
                                ctx.Z = ctx.R0 == 0;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R1;                 /* add r0, r1, #0 */
                                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x8068E07;             /* bl TryAddPokemonToRecruited */
                                    Funcs.TryAddPokemonToRecruited(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8068E06)) return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R5 = ctx.R5 + 4u;                /* add r5, #4 */
                                ctx.R4 = ctx.R4 - 1;                 /* sub r4, #1 */
                                ctx.Z = ctx.R4 == 0;
                                if (ctx.Z)
                                    break;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                else
                {
                    // An unmarked index skips all the calls above and goes straight to the counter
                    // test.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The next index is read back from sp+548. The loop ends once it exceeds 57; for
                // example, after index 57 the stored value is 58.
                ctx.R1 = Loads.Word(ctx.R13 + 548u, 3691043840u);    /* ldr r1, [sp, #548] */
                difference = ctx.R1 - 57u;                           /* cmp r1, #57 */
                ctx.N = (int)difference < 0; ctx.Z = difference == 0; ctx.V = Overflows(ctx.R1, 57u, difference);
                if (!ctx.Z && ctx.N == ctx.V)                        /* ble */
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // The epilogue undoes the prologue in reverse order: first the 552-byte frame, then
            // the copies of R8 to R10, then R4 to R7 and the saved link value.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 0, 2, 1, 2);
            ctx.R3 = 138;                                            /* mov r3, #138 */
            // 138 shifted left by two is 552, which exactly cancels the -552 added at entry. C
            // takes bit 30 of 138, the last bit shifted out.
            uint shifted = ctx.R3 << 2;                              /* lsl r3, r3, #2 */
            ctx.N = (int)shifted < 0; ctx.Z = shifted == 0; ctx.C = (ctx.R3 & 0x40000000u) != 0;
            ctx.R3 = shifted;
            ctx.R13 = ctx.R13 + ctx.R3;                              /* add sp, r3 */
            // Popping R3, R4, R5 and moving them into R8, R9, R10 restores the values pushed from
            // R5, R6, R7 at entry, in the same order.
            stackPointer = ctx.R13;                                  /* pop {r3, r4, r5} */
            ctx.R3 = Memory.Read32(stackPointer, 1184974497u);
            ctx.R4 = Memory.Read32(stackPointer + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(stackPointer + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackPointer, 3);
            ctx.R13 = stackPointer + 12u;
            ctx.R8 = ctx.R3;                                         /* mov r8, r3 */
            ctx.R9 = ctx.R4;                                         /* mov r9, r4 */
            ctx.R10 = ctx.R5;                                        /* mov r10, r5 */
            // R4 to R7 come back from the first push group, which sits just above the
            // high-register group.
            stackPointer = ctx.R13;                                  /* pop {r4, r5, r6, r7} */
            ctx.R4 = Memory.Read32(stackPointer, 1191200512u);
            ctx.R5 = Memory.Read32(stackPointer + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(stackPointer + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(stackPointer + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackPointer, 4);
            ctx.R13 = stackPointer + 16u;
            // The saved link value is popped into R0, so R0 does not hold a result on return. The
            // stack ends 20 + 12 bytes above the frame, back where it was on entry.
            stackPointer = ctx.R13;                                  /* pop {r0} */
            ctx.R0 = Memory.Read32(stackPointer, 3792495116u);
            ctx.R13 = stackPointer + 4u;
            uint pc = ctx.R0;                                        /* bx r0 */
            Scheduler.Cycles += CPUTiming.JumpCycles(pc, (pc & 1u) != 0);
            // A target equal to ReturnAddress just returns. Any other target inside 0x8068BDE up
            // to but not including 0x8068F28 throws Recomp.JumpError. Targets outside that range,
            // including lower ones that wrap under the unsigned subtraction, go to
            // Recomp.IndirectJump.
            if ((pc & ~1u) != ReturnAddress) { if ((pc & ~1u) - 0x8068BDEu < 842u) throw Recomp.JumpError("sub_8068BDC", 0x8068F22u, pc); Recomp.IndirectJump(ctx, pc); }

            // Signed overflow of left - right: the operands differ in sign and the result's sign
            // differs from left. For example, 0x80000000 - 1 gives 0x7FFFFFFF. Then (0x80000001 &
            // 0xFFFFFFFF) is negative, so it reports overflow.
            static bool Overflows(uint left, uint right, uint result) => (int)((left ^ right) & (left ^ result)) < 0;
        }
    }
}
