/*
 * Runs the routine at 0x0800E52C on the shared register context ctx, charging cycles to Scheduler
 * as it goes and giving pending events a chance to run at entry and at the top of each loop pass.
 * r0 comes in as a pointer that stays in r7 throughout, and the halfword at its offset 0x38 picks
 * one of two paths. For any value other than 82, one 40-byte record is built, copied and passed to
 * sub_800E208, and that call's r0 is returned. For 82, eight records are built and passed to
 * sub_800E208 and sub_800E2C0, then sub_800ECB8, sub_800ECA4 and sub_800F15C are called seven
 * times, and the first sub_800E208 result is returned. After every call, an unwinding check can
 * end the method early.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        // 0x0800E52C
        public static void sub_800E52C(RecompContext ctx)
        {
            // Bit 0 is cleared so the return address popped at the end can be compared with the
            // caller's link value; any other popped target goes through the jump checks at the
            // bottom.
            uint R14 = ctx.R14 & ~1u;   // initial LR
            uint stack;
            uint source;
            uint destination;

            // Charges the entry fetch cost, then lets due scheduler events run before any guest
            // state changes.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // push {r4-r7, lr}
            stack = ctx.R13 - 20u;
            // Saves r4-r7 and the caller's link register as five words at the new stack pointer,
            // 20 bytes below the old one, with lr in the highest word.
            Memory.Write32(stack, ctx.R4);
            Memory.Write32(stack + 4u, ctx.R5);
            Memory.Write32(stack + 8u, ctx.R6);
            Memory.Write32(stack + 12u, ctx.R7);
            Memory.Write32(stack + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 5);
            ctx.R13 = stack;
            // The push that follows takes only low registers, so r8-r10 are first moved into r5-r7
            // and saved as a second three-word group that the epilogue pops back into r8-r10.
            ctx.R7 = ctx.R10;                            //  mov r7, r10
            ctx.R6 = ctx.R9;                             //  mov r6, r9
            ctx.R5 = ctx.R8;                             //  mov r5, r8

            // push {r5-r7}
            stack = ctx.R13 - 12u;
            Memory.Write32(stack, ctx.R5);
            Memory.Write32(stack + 4u, ctx.R6);
            Memory.Write32(stack + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 3);
            ctx.R13 = stack;
            // The 432-byte frame holds, from sp upward: a 32-byte table (offsets 0..31), eight
            // 40-byte records (32..351), a 40-byte copy target (352..391) and a 40-byte staging
            // record (392..431).
            ctx.R13 = ctx.R13 - 432u;                    //  sub sp, #0x1B0
            ctx.R7 = ctx.R0;                             //  mov r7, r0
            // r7 keeps the incoming pointer for the rest of the method; its halfword at offset
            // 0x38 is compared with 82 to choose the path.
            ctx.R0 = Loads.Halfword(ctx.R7 + 56u, 3514028403u); //  ldrh r0, r7, #0x38
            Compare(ctx, ctx.R0, 82u);                   //  cmp r0, #0x52

            // Non-82 path: builds one record at sp+392, copies it to sp+352 and passes the copy to
            // sub_800E208.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                // r6 points at the copy target and r5 at the staging record; both are
                // callee-saved, so they survive the calls below.
                ctx.R6 = ctx.R13 + 352u;
                ctx.R5 = ctx.R13 + 392u;
                ctx.R0 = Loads.Halfword(ctx.R7, 4215536451u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value has bit 0 set as a Thumb return; TryResumeAt is given the same
                // address with bit 0 clear.
                ctx.R14 = 0x0800E633u;
                Funcs.sub_800ECB8(ctx);
                // If a callee started unwinding and execution cannot resume at this return point,
                // the method leaves at once without restoring registers or the stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800E632u))
                {
                    return;
                }

                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(2, 0, 7, 6, 6);
                ctx.R2 = 2u;
                // Offset 2 of the structure returned by sub_800ECB8 is read as a signed halfword
                // and stored as record word 0.
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 2841880931u);
                Memory.Write32(ctx.R5, ctx.R0);
                ctx.R1 = ctx.R13 + 396u;
                // Record words 1 to 4 take the words at r7+16, +12, +4 and +8, in that order.
                ctx.R0 = Loads.Word(ctx.R7 + 16u, 2841946468u);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 = ctx.R13 + 400u;
                ctx.R0 = Loads.Word(ctx.R7 + 12u, 2842012005u);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 = ctx.R13 + 404u;
                ctx.R0 = Loads.Word(ctx.R7 + 4u, 2842077542u);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 = ctx.R13 + 408u;
                ctx.R0 = Loads.Word(ctx.R7 + 8u, 2892475495u);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R4 = ctx.R13 + 412u;
                ctx.R3 = MoveWithFlags(ctx, 2u);
                // sub_800E750 gets the signed halfword at r7+2 in r0 and the unsigned halfword at
                // r7+0 in r1; its result becomes record word 5 at sp+412.
                ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R3, 4026593280u);
                ctx.R1 = Loads.Halfword(ctx.R7, 4168808570u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0800E65Du;
                Funcs.sub_800E750(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800E65Cu))
                {
                    return;
                }

                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 3, 3, 3, 2);
                Memory.Write32(ctx.R4, ctx.R0);
                ctx.R1 = ctx.R13 + 416u;
                // Record word 6 at sp+416 is set to 65535.
                ctx.R0 = 65535u;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 = ctx.R13 + 420u;
                ctx.R0 = 0x080B9C60u;

                //  ldm r0!, r2-r4
                source = ctx.R0;
                // Copies the three words at 0x080B9C60 into record bytes 28..39, completing the
                // 40-byte record at sp+392.
                ctx.R2 = Memory.Read32(source, 472914992u);
                ctx.R3 = Memory.Read32(source + 4u, 472914992u);
                ctx.R4 = Memory.Read32(source + 8u, 472914992u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
                ctx.R0 = source + 12u;

                //  stm r1!, r2-r4
                destination = ctx.R1;
                Memory.Write32(destination, ctx.R2);
                Memory.Write32(destination + 4u, ctx.R3);
                Memory.Write32(destination + 8u, ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(destination, 3);
                ctx.R1 = destination + 12u;

                ctx.R0 = ctx.R6;
                // Sets r1 to the staging record address and updates C and V the way an add of zero
                // does; C and V both end up false.
                uint copySource = ctx.R5;
                uint copySum = copySource + 0u;
                ctx.C = copySum < copySource;
                ctx.V = (int)((copySource ^ copySum) & (0u ^ copySum)) < 0;
                ctx.R1 = copySum;
                ctx.R2 = MoveWithFlags(ctx, 40u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0800E677u;
                // memcpy gets destination r0 = sp+352, source r1 = sp+392 and length r2 = 40, so
                // the whole staging record is duplicated.
                Funcs.memcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800E676u))
                {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 1u;
                ctx.R1 = AddWithFlags(ctx, ctx.R6, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0800E67Fu;
                // sub_800E208 is called with r0 = 1 and r1 = the copied record; its r0 is left
                // untouched and becomes this method's return value through the epilogue.
                Funcs.sub_800E208(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800E67Eu))
                {
                    return;
                }
            }
            else
            {
                // Path for 82: copies 32 bytes from 0x080B9C7C to sp+0 as a table of eight 4-byte
                // entries, each read later as two halfwords.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 1, 1, 6, 1);
                ctx.R1 = ctx.R13;
                ctx.R0 = 0x080B9C7Cu;

                //  ldm r0!, r2-r4
                source = ctx.R0;
                ctx.R2 = Memory.Read32(source, 3358378028u);
                ctx.R3 = Memory.Read32(source + 4u, 3358378028u);
                ctx.R4 = Memory.Read32(source + 8u, 3358378028u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
                ctx.R0 = source + 12u;

                //  stm r1!, r2-r4
                destination = ctx.R1;
                Memory.Write32(destination, ctx.R2);
                Memory.Write32(destination + 4u, ctx.R3);
                Memory.Write32(destination + 8u, ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(destination, 3);
                ctx.R1 = destination + 12u;

                //  ldm r0!, r2, r3, r5
                source = ctx.R0;
                ctx.R2 = Memory.Read32(source, 3358640176u);
                ctx.R3 = Memory.Read32(source + 4u, 3358640176u);
                ctx.R5 = Memory.Read32(source + 8u, 3358640176u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
                ctx.R0 = source + 12u;

                //  stm r1!, r2, r3, r5
                destination = ctx.R1;
                Memory.Write32(destination, ctx.R2);
                Memory.Write32(destination + 4u, ctx.R3);
                Memory.Write32(destination + 8u, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(destination, 3);
                ctx.R1 = destination + 12u;

                //  ldm r0!, r4-r5
                source = ctx.R0;
                ctx.R4 = Memory.Read32(source, 536879104u);
                ctx.R5 = Memory.Read32(source + 4u, 536879104u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 2);
                ctx.R0 = source + 8u;

                //  stm r1!, r4-r5
                destination = ctx.R1;
                Memory.Write32(destination, ctx.R4);
                Memory.Write32(destination + 4u, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(destination, 2);
                ctx.R1 = destination + 8u;

                // Loop state: r9 counts passes from 0, r8 walks the table by 4, r4 and r6 both
                // walk the records from sp+32 by 40, and r10 will hold the returned value.
                ctx.R0 = 0u;                             //  movs r0, #0x0
                ctx.R10 = ctx.R0;                        //  mov r10, r0
                ctx.R9 = ctx.R0;                         //  mov r9, r0
                ctx.R8 = ctx.R13;                        //  mov r8, r13
                ctx.R6 = ctx.R13 + 32u;                  //  add r6, r13, #0x20
                ctx.R4 = AddWithFlags(ctx, ctx.R6, 0u);

                // Builds one record per pass with the same layout as the non-82 path, then offsets
                // its position fields with the current table entry.
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = Loads.Halfword(ctx.R7, 4222352299u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0800E563u;
                    Funcs.sub_800ECB8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800E562u))
                    {
                        return;
                    }

                    Scheduler.Cycles += 12 + CPUTiming.ROMFetch(1, 3, 8, 13, 4);
                    ctx.R1 = 2u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 1765304632u);
                    Memory.Write32(ctx.R4, ctx.R0);
                    ctx.R0 = Loads.Word(ctx.R7 + 16u, 1761110264u);
                    Memory.Write32(ctx.R4 + 4u, ctx.R0);
                    ctx.R0 = Loads.Word(ctx.R7 + 12u, 1752721528u);
                    Memory.Write32(ctx.R4 + 8u, ctx.R0);
                    ctx.R0 = Loads.Word(ctx.R7 + 4u, 2313193952u);
                    Memory.Write32(ctx.R4 + 12u, ctx.R0);
                    // Bytes 14..15 are the upper half of the word copied from r7+4; 64 is added
                    // there and the result is truncated to 16 bits.
                    ctx.R0 = Loads.Halfword(ctx.R4 + 14u, 2178974176u);
                    ctx.R0 = ctx.R0 + 64u;
                    Memory.Write16(ctx.R4 + 14u, (ushort)ctx.R0);
                    ctx.R0 = Loads.Word(ctx.R7 + 8u, 1178748482u);
                    Memory.Write32(ctx.R4 + 16u, ctx.R0);
                    ctx.R2 = ctx.R8;
                    // The table entry's first halfword is added to record bytes 16..17, the lower
                    // half of the word copied from r7+8.
                    ctx.R0 = Loads.Halfword(ctx.R2, 415242432u);
                    ctx.R3 = Loads.Halfword(ctx.R4 + 16u, 2183168544u);
                    ctx.R0 = ctx.R0 + ctx.R3;
                    Memory.Write16(ctx.R4 + 16u, (ushort)ctx.R0);
                    ctx.R0 = Loads.Halfword(ctx.R4 + 18u, 2287306837u);
                    ctx.R0 = ctx.R0 - 64u;
                    ctx.R5 = Loads.Halfword(ctx.R2 + 2u, 2187362912u);
                    uint left = ctx.R0;
                    uint right = ctx.R5;
                    // Bytes 18..19 become their old value minus 64 plus the table entry's second
                    // halfword, stored truncated to 16 bits; C and V are set from that add.
                    uint sum = left + right;
                    ctx.C = sum < left;
                    ctx.V = (int)((left ^ sum) & (right ^ sum)) < 0;
                    ctx.R0 = sum;
                    Memory.Write16(ctx.R4 + 18u, (ushort)ctx.R0);
                    ctx.R1 = MoveWithFlags(ctx, 2u);
                    ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 4026593280u);
                    ctx.R1 = Loads.Halfword(ctx.R7, 4175100122u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0800E59Du;
                    Funcs.sub_800E750(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800E59Cu))
                    {
                        return;
                    }

                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 3, 2, 4, 1);
                    // As in the other path, word 5 is the sub_800E750 result, word 6 is 65535, and
                    // bytes 28..39 come from 0x080B9C60.
                    Memory.Write32(ctx.R4 + 20u, ctx.R0);
                    ctx.R0 = 65535u;
                    Memory.Write32(ctx.R4 + 24u, ctx.R0);
                    ctx.R1 = ctx.R6;
                    ctx.R1 = ctx.R1 + 28u;               //  add r1, #0x1C
                    ctx.R0 = 0x080B9C60u;

                    //  ldm r0!, r2, r3, r5
                    source = ctx.R0;
                    ctx.R2 = Memory.Read32(source, 536944641u);
                    ctx.R3 = Memory.Read32(source + 4u, 536944641u);
                    ctx.R5 = Memory.Read32(source + 8u, 536944641u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
                    ctx.R0 = source + 12u;

                    //  stm r1!, r2, r3, r5
                    destination = ctx.R1;
                    Memory.Write32(destination, ctx.R2);
                    Memory.Write32(destination + 4u, ctx.R3);
                    Memory.Write32(destination + 8u, ctx.R5);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(destination, 3);
                    ctx.R1 = destination + 12u;

                    ctx.R0 = 1u;                         //  movs r0, #0x1
                    ctx.R1 = AddWithFlags(ctx, ctx.R6, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0800E5B5u;
                    // sub_800E208 gets r0 = 1 and r1 = this pass's record.
                    Funcs.sub_800E208(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800E5B4u))
                    {
                        return;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // r5 keeps sub_800E208's result for the r10 update, while the same value in r0
                    // is passed on to sub_800E2C0.
                    ctx.R5 = AddWithFlags(ctx, ctx.R0, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0800E5BBu;
                    Funcs.sub_800E2C0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800E5BAu))
                    {
                        return;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R1 = ctx.R0;
                    ctx.R0 = 1u;
                    // r0 becomes 0xFFFFFFFF, so the subtraction tests whether sub_800E2C0 returned
                    // -1; on -1 no write is made.
                    ctx.R0 = 0u - ctx.R0;
                    uint difference = ctx.R1 - ctx.R0;
                    ctx.Z = difference == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 2);
                        ctx.R2 = 0x0203B0CCu;
                        ctx.R0 = 208u;
                        Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                        // The address is the word stored at 0x0203B0CC plus result*208 plus 204;
                        // for a result of 3 that is base+828, where the halfword 6 is written.
                        ctx.R1 = ctx.R0 * ctx.R1;
                        ctx.R0 = Loads.Word(ctx.R2, 818688204u);
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = ctx.R0 + 204u;
                        ctx.R1 = 6u;
                        Memory.Write16(ctx.R0, (ushort)ctx.R1);
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R9;
                    ctx.Z = ctx.R0 == 0u;
                    // r10 is set only while r9 is still 0, so it keeps the sub_800E208 result of
                    // the first pass.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R10 = ctx.R5;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(9, 0, 0, 0, 0);
                    ctx.R1 = 4u;
                    ctx.R8 = ctx.R8 + ctx.R1;
                    ctx.R4 = ctx.R4 + 40u;               //  add r4, #0x28
                    ctx.R6 = ctx.R6 + 40u;               //  add r6, #0x28
                    ctx.R2 = 1u;
                    ctx.R9 = ctx.R9 + ctx.R2;
                    ctx.R3 = ctx.R9;
                    Compare(ctx, ctx.R3, 7u);
                    // Ends the loop when r9 is greater than 7 as a signed value; r9 goes 1..8
                    // after the increments, so the body runs eight times and uses all eight table
                    // entries and records.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Second loop: r9 starts at 6, and each pass rebuilds its arguments from r7, so
                // every pass makes the same call chain.
                ctx.R4 = MoveWithFlags(ctx, 6u);
                ctx.R9 = ctx.R4;

                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = Loads.Halfword(ctx.R7, 4217437024u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0800E5F9u;
                    Funcs.sub_800ECB8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800E5F8u))
                    {
                        return;
                    }

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                    ctx.R5 = MoveWithFlags(ctx, 2u);
                    // The signed halfword at offset 2 of sub_800ECB8's result goes to sub_800ECA4,
                    // and the word at offset 4 of that result goes to sub_800F15C.
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R5, 4216519506u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0800E601u;
                    Funcs.sub_800ECA4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800E600u))
                    {
                        return;
                    }

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R0 + 4u, 4255907243u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0800E607u;
                    Funcs.sub_800F15C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800E606u))
                    {
                        return;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R0 = 1u;
                    ctx.R0 = 0u - ctx.R0;
                    ctx.R9 = ctx.R9 + ctx.R0;
                    ctx.R1 = ctx.R9;
                    Compare(ctx, ctx.R1, 0u);
                    // Exits once r9 is below 0 as a signed value; r9 goes 5, 4, ..., 0, -1, so the
                    // body runs seven times.
                    if (ctx.N != ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Returns the first-pass sub_800E208 result kept in r10.
                ctx.R0 = ctx.R10;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Frees the 432-byte local area, so the stack pointer again points at the saved
            // high-register group.
            ctx.R13 = ctx.R13 + 432u;                    //  add sp, #0x1B0

            // pop {r3-r5}
            stack = ctx.R13;
            ctx.R3 = Memory.Read32(stack, 1184974497u);
            ctx.R4 = Memory.Read32(stack + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(stack + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 3);
            ctx.R13 = stack + 12u;
            // The three saved words are popped into r3-r5 and moved into r8-r10, restoring them to
            // their entry values.
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;

            // pop {r4-r7}
            stack = ctx.R13;
            ctx.R4 = Memory.Read32(stack, 1191724808u);
            ctx.R5 = Memory.Read32(stack + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(stack + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(stack + 12u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 4);
            ctx.R13 = stack + 16u;

            // pop {r1}; bx r1
            stack = ctx.R13;
            // The saved link word is popped into r1, so r1 does not keep any earlier value on
            // return.
            ctx.R1 = Memory.Read32(stack, 0u);
            ctx.R13 = stack + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A return to the caller's link address needs no more work; only another target goes
            // on to the checks below.
            if ((target & ~1u) != R14)
            {
                // An unsigned subtraction tests for a target inside 0x0800E52E up to 0x0800E697; a
                // jump into this method's own body raises a jump error.
                if ((target & ~1u) - 0x0800E52Eu < 362u)
                {
                    throw Recomp.JumpError("sub_800E52C", 0x0800E68Cu, target);
                }
                // Any other target is handed to the indirect jump dispatcher with the current
                // context.
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
