/*
 * Carries out one ARM Thumb routine on the register context ctx, charging every fetch and memory
 * access to Scheduler.Cycles as it goes. It keeps its three arguments in r6, r5 and r7 and sets
 * aside an 80-byte buffer at the stack pointer. It fills that buffer through one of four paths
 * chosen from GetItemCategory's result, a byte of r5 and a flag taken from r7. Bits of the byte at
 * r5 then decide whether the buffer is run through sprintfStatic and strncpy again. Finally it
 * either passes the buffer and r6 to strncpy or calls sub_8090F58, and returns through the address
 * saved at entry.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Inputs are ctx.R0, ctx.R1 and ctx.R2; R2 may be zero, and every read through it sits
        /// behind a zero test. After each call, if the context is unwinding and TryResumeAt refuses
        /// the return point, the method leaves at once. In that case the pushed registers and the
        /// 100 bytes of stack are not restored here.
        /// </summary>
        public static void sub_8090E14(RecompContext ctx)
        {
            {
                // Address: 0x8090E14
                uint returnAddress = ctx.R14 & ~1u;
                // push {r4,r5,r6,r7,r14}
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                // Pending scheduler events are handled only at this point, once the cycle count
                // from the push reaches NextEvent; later charges in the routine are not checked
                // against it.
                if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
                // The push stores r4-r7 and the return link in ascending order below the old stack
                // pointer, 20 bytes in all, so the pop at the end reads them back in the same
                // order.
                uint temp_r13 = ctx.R13;
                uint temp_r13_2 = temp_r13 - 20;
                Memory.Write32(temp_r13_2 + 0 /* r13 */, ctx.R4);
                Memory.Write32(temp_r13_2 + 4 /* r13+0x4 */, ctx.R5);
                Memory.Write32(temp_r13_2 + 8 /* r13+0x8 */, ctx.R6);
                Memory.Write32(temp_r13_2 + 12 /* r13+0xc */, ctx.R7);
                Memory.Write32(temp_r13_2 + 16 /* r13+0x10 */, ctx.R14);
                // SequentialSaving is subtracted to credit the five stores as one sequential burst
                // to consecutive addresses.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_2, 5);
                // The stack pointer moves down by 80 more just below, giving a 0x50-byte local
                // buffer at r13 that every later sprintfStatic and strncpy call uses; the 0x50
                // counts passed to strncpy match its size.
                ctx.R13 = temp_r13 - 20;
                // sub r13, r13, #0x50
                ctx.R13 = ctx.R13 - 80;
                // mov r6, r0
                ctx.R6 = ctx.R0;
                // mov r5, r1
                ctx.R5 = ctx.R1;
                // mov r7, r2
                ctx.R7 = ctx.R2;
                // mov r4, #0
                ctx.R4 = 0x0u;
                // cmp r7, #0
                uint cmp_val_0 = ctx.R7;
                // r4 starts at 0, so when r7 is zero the flag below stays 0 and both category
                // paths take their r4-is-zero branch.
                uint cmp_operand_0 = 0x0u;
                uint cmp_sub_0 = cmp_val_0 - cmp_operand_0;
                ctx.N = (int)cmp_sub_0 < 0;
                ctx.Z = cmp_sub_0 == 0;
                ctx.C = cmp_val_0 >= cmp_operand_0;
                // V is the signed-overflow rule for subtraction: it is set when the operands
                // differ in sign and the result's sign differs from the first operand. With an
                // operand of 0 it is always clear.
                ctx.V = (int)((cmp_val_0 ^ cmp_operand_0) & (cmp_val_0 ^ cmp_sub_0)) < 0;
                // beq 0x8090e2c
                if (ctx.Z)
                {
                    // A taken branch is charged more than a fall-through, which is why both arms
                    // of each branch add their own ROMFetch cost.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // ldrb r1, [r7, #8]
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // The byte at r7+8 is read only when r7 is nonzero.
                    ctx.R1 = Memory.Read8(ctx.R7 + 0x8u, 0x43084308u /* op=ldrb Rd=r1 addrmode="[r7, #8]" */);
                    // neg r0, r1
                    uint neg_operand_1 = ctx.R1;
                    // Negating, then ORing with the original value, sets bit 31 exactly when the
                    // byte is nonzero. For example, 5 gives 0xFFFFFFFB | 5 = 0xFFFFFFFB, while 0
                    // gives 0.
                    ctx.R0 = 0x0u - neg_operand_1;
                    ctx.V = (int)((0x0u ^ neg_operand_1) & (0x0u ^ ctx.R0)) < 0;
                    // orr r0, r1
                    ctx.R0 = ctx.R0 | ctx.R1;
                    // lsr r4, r0, #0x1f
                    uint shift_r4 = ctx.R0 >> 31;
                    // r4 becomes the top bit, so it is 1 when the byte at r7+8 is nonzero and 0
                    // otherwise.
                    ctx.N = (int)shift_r4 < 0;
                    ctx.Z = shift_r4 == 0;
                    // For a logical right shift by 31, the carry out is the last bit shifted away,
                    // which is bit 30 (mask 0x40000000).
                    ctx.C = (ctx.R0 & 1073741824u) != 0;
                    ctx.R4 = shift_r4;
                }
                // ldrb r0, [r5, #2]
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // The byte at r5+2 is the key for the first GetItemCategory call, and it is reused
                // below as the table index and as the value compared with 0x69.
                ctx.R0 = Memory.Read8(ctx.R5 + 0x2u, 0xFECFFECFu /* op=ldrb Rd=r0 addrmode="[r5, #2]" */);
                // bl GetItemCategory
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the address after the call with bit 0 set, marking Thumb state.
                // TryResumeAt below takes the same address with bit 0 clear.
                ctx.R14 = 0x8090E33u;
                Funcs.GetItemCategory(ctx);
                // If the call left the context unwinding and resuming here is refused, this method
                // returns without running the epilogue.
                if (IsUnwinding && !TryResumeAt(0x8090E32u))
                {
                    return;
                }
                // lsl r0, r0, #0x18
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result in the top bits, so
                // the zero test that follows looks at that byte alone.
                ctx.R0 = ctx.R0 << 24;
                // cmp r0, #0
                uint cmp_val_1 = ctx.R0;
                uint cmp_operand_1 = 0x0u;
                uint cmp_sub_1 = cmp_val_1 - cmp_operand_1;
                ctx.N = (int)cmp_sub_1 < 0;
                ctx.Z = cmp_sub_1 == 0;
                ctx.C = cmp_val_1 >= cmp_operand_1;
                ctx.V = (int)((cmp_val_1 ^ cmp_operand_1) & (cmp_val_1 ^ cmp_sub_1)) < 0;
                // bne 0x8090e3e
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // When the category byte is 0, r4 alone picks the path: 1 goes to the
                    // two-argument format at 0x8090E50, and 0 goes to the one-argument format at
                    // 0x8090E70.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // cmp r4, #0
                    uint cmp_val_2 = ctx.R4;
                    ctx.Z = cmp_val_2 == 0u;
                    // bne 0x8090e50
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // r4 is nonzero, so the format at 0x8090E50 is used.
                        goto l_0x8090E50;
                    }
                    // b 0x8090e70
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // r4 is zero, so the format at 0x8090E70 is used.
                    goto l_0x8090E70;
                }
                // ldrb r0, [r5, #2]
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // The category is fetched a second time with the same byte from r5+2, because r0
                // was overwritten by the shift above.
                ctx.R0 = Memory.Read8(ctx.R5 + 0x2u, 0xFEC6FEC6u /* op=ldrb Rd=r0 addrmode="[r5, #2]" */);
                // bl GetItemCategory
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8090E45u;
                Funcs.GetItemCategory(ctx);
                if (IsUnwinding && !TryResumeAt(0x8090E44u))
                {
                    return;
                }
                // lsl r0, r0, #0x18
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // The left shift followed by a right shift by 24 keeps the low byte as an unsigned
                // value; for example, 0x12340501 becomes 0x01.
                ctx.R0 = ctx.R0 << 24;
                // lsr r0, r0, #0x18
                ctx.R0 = ctx.R0 >> 24;
                // cmp r0, #1
                uint cmp_sub_3 = ctx.R0 - 0x1u;
                // Only a category byte of exactly 1 goes on to the r4 test; any other nonzero
                // value goes to 0x8090E90.
                ctx.Z = cmp_sub_3 == 0;
                // bne 0x8090e90
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l_0x8090E90;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r4, #0
                uint cmp_val_4 = ctx.R4;
                // This is the same r4 choice as for category 0, applied here to category 1.
                ctx.Z = cmp_val_4 == 0u;
                // beq 0x8090e70
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l_0x8090E70;
                }
                // Reached when r4 is 1 and the category byte is 0 or 1. It calls sprintfStatic
                // with the stack buffer, the ROM address 0x8109770, the first word of the table
                // entry for r5[2], and the byte at r5+1.
                l_0x8090E50:
                // ldr r1, =0x8109770
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(5, 2, 2, 4, 2);
                // The word stored at 0x20389A4 is the base of a table whose entries are 32 bytes
                // apart.
                ctx.R1 = 0x8109770u;
                // ldrb r0, [r5, #2]
                ctx.R0 = Memory.Read8(ctx.R5 + 0x2u, 0x68126812u /* op=ldrb Rd=r0 addrmode="[r5, #2]" */);
                // ldr r2, =0x20389a4
                ctx.R2 = 0x20389A4u;
                // ldr r2, [r2]
                ctx.R2 = Loads.Word(ctx.R2, 0x18801880u /* op=ldr Rd=r2 addrmode="[r2]" */);
                // lsl r0, r0, #5
                ctx.R0 = ctx.R0 << 5;
                // add r0, r2
                uint add_r0_r2 = ctx.R0;
                uint add_operand_4 = ctx.R2;
                // The index is the byte at r5+2 times 32; for example, byte 3 gives base + 0x60,
                // and the word at that address becomes the third argument.
                ctx.R0 = add_r0_r2 + add_operand_4;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = ctx.R0 < add_r0_r2;
                // C is set when the unsigned sum wrapped below its first operand, and V when both
                // operands have the same sign and the sum's sign differs.
                ctx.V = (int)((add_r0_r2 ^ ctx.R0) & (add_operand_4 ^ ctx.R0)) < 0;
                // ldr r2, [r0]
                ctx.R2 = Loads.Word(ctx.R0, 0x46684668u /* op=ldr Rd=r2 addrmode="[r0]" */);
                // ldrb r3, [r5, #1]
                ctx.R3 = Memory.Read8(ctx.R5 + 0x1u, 0xF77CF77Cu /* op=ldrb Rd=r3 addrmode="[r5, #1]" */);
                // mov r0, r13
                ctx.R0 = ctx.R13;
                // bl sprintfStatic
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8090E67u;
                // r0 is the stack buffer at r13, so this call's output target is the 80-byte local
                // area.
                Funcs.sprintfStatic(ctx);
                if (IsUnwinding && !TryResumeAt(0x8090E66u))
                {
                    return;
                }
                // b 0x8090ec4
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // All the first-stage paths join again at 0x8090EC4.
                goto l_0x8090EC4;
                // Reached when r4 is 0 and the category byte is 0 or 1. It uses the same table
                // word as above but the ROM address 0x8109778 and no fourth argument; r3 is left
                // as it was.
                l_0x8090E70:
                // ldr r1, =0x8109778
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 2, 2, 3, 2);
                ctx.R1 = 0x8109778u;
                // ldrb r0, [r5, #2]
                ctx.R0 = Memory.Read8(ctx.R5 + 0x2u, 0x68126812u /* op=ldrb Rd=r0 addrmode="[r5, #2]" */);
                // ldr r2, =0x20389a4
                ctx.R2 = 0x20389A4u;
                // ldr r2, [r2]
                ctx.R2 = Loads.Word(ctx.R2, 0x18801880u /* op=ldr Rd=r2 addrmode="[r2]" */);
                // lsl r0, r0, #5
                ctx.R0 = ctx.R0 << 5;
                // add r0, r2
                uint add_r0_r2_5 = ctx.R0;
                uint add_operand_5 = ctx.R2;
                ctx.R0 = add_r0_r2_5 + add_operand_5;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = ctx.R0 < add_r0_r2_5;
                ctx.V = (int)((add_r0_r2_5 ^ ctx.R0) & (add_operand_5 ^ ctx.R0)) < 0;
                // ldr r2, [r0]
                ctx.R2 = Loads.Word(ctx.R0, 0xF77CF77Cu /* op=ldr Rd=r2 addrmode="[r0]" */);
                // mov r0, r13
                ctx.R0 = ctx.R13;
                // bl sprintfStatic
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8090E85u;
                // The arguments are the stack buffer, 0x8109778, and the first word of the 32-byte
                // entry for r5[2].
                Funcs.sprintfStatic(ctx);
                if (IsUnwinding && !TryResumeAt(0x8090E84u))
                {
                    return;
                }
                // b 0x8090ec4
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_0x8090EC4;
                // Reached when the category byte is neither 0 nor 1; the byte at r5+2 is read
                // again here because r0 now holds the category.
                l_0x8090E90:
                // ldrb r0, [r5, #2]
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R5 + 0x2u, 0xD10CD10Cu /* op=ldrb Rd=r0 addrmode="[r5, #2]" */);
                // cmp r0, #0x69
                uint cmp_sub_6 = ctx.R0 - 0x69u;
                // Only the exact value 0x69 takes the GetMoneyValue path; every other value takes
                // the table copy at 0x8090EB2 further down.
                ctx.Z = cmp_sub_6 == 0;
                // bne 0x8090eb2
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // r4 is reused here to hold the ROM address 0x810977C across the GetMoneyValue
                    // call; its earlier flag value is no longer needed on this path.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    // ldr r4, =0x810977c
                    ctx.R4 = 0x810977Cu;
                    // mov r0, r5
                    uint mov_r0_r5 = ctx.R5;
                    uint mov_operand_0 = 0x0u;
                    // A register move is carried out as an add of zero that updates the flags: N
                    // and Z follow the value, while C and V always end clear.
                    uint mov_result_0 = mov_r0_r5 + mov_operand_0;
                    ctx.N = (int)mov_result_0 < 0;
                    ctx.Z = mov_result_0 == 0;
                    ctx.C = mov_result_0 < mov_r0_r5;
                    ctx.V = (int)((mov_r0_r5 ^ mov_result_0) & (mov_operand_0 ^ mov_result_0)) < 0;
                    ctx.R0 = mov_result_0;
                    // bl GetMoneyValue
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8090E9Fu;
                    // GetMoneyValue receives r5 itself, not a byte from it, as its only argument.
                    Funcs.GetMoneyValue(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8090E9Eu))
                    {
                        return;
                    }
                    // mov r2, r0
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // The value returned in r0 becomes the third argument to sprintfStatic.
                    ctx.R2 = ctx.R0;
                    // mov r0, r13
                    ctx.R0 = ctx.R13;
                    // mov r1, r4
                    uint mov_r1_r4 = ctx.R4;
                    uint mov_operand_1 = 0x0u;
                    uint mov_result_1 = mov_r1_r4 + mov_operand_1;
                    ctx.N = (int)mov_result_1 < 0;
                    ctx.Z = mov_result_1 == 0;
                    ctx.C = mov_result_1 < mov_r1_r4;
                    ctx.V = (int)((mov_r1_r4 ^ mov_result_1) & (mov_operand_1 ^ mov_result_1)) < 0;
                    ctx.R1 = mov_result_1;
                    // bl sprintfStatic
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8090EA9u;
                    // The arguments are the stack buffer, 0x810977C from r4, and the value from
                    // GetMoneyValue.
                    Funcs.sprintfStatic(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8090EA8u))
                    {
                        return;
                    }
                    // b 0x8090ec4
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // This path also joins the common code at 0x8090EC4.
                    goto l_0x8090EC4;
                }
                // ldrb r0, [r5, #2]
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 2, 2, 2);
                // This default path takes the same 32-byte table entry as the format paths, but
                // passes its first word straight to strncpy with the stack buffer and a count of
                // 0x50.
                ctx.R0 = Memory.Read8(ctx.R5 + 0x2u, 0x68096809u /* op=ldrb Rd=r0 addrmode="[r5, #2]" */);
                // ldr r1, =0x20389a4
                ctx.R1 = 0x20389A4u;
                // ldr r1, [r1]
                ctx.R1 = Loads.Word(ctx.R1, 0x18401840u /* op=ldr Rd=r1 addrmode="[r1]" */);
                // lsl r0, r0, #5
                ctx.R0 = ctx.R0 << 5;
                // add r0, r1
                uint add_r0_r1 = ctx.R0;
                uint add_operand_6 = ctx.R1;
                ctx.R0 = add_r0_r1 + add_operand_6;
                // Only C and V are recomputed for this add; N and Z keep their earlier values
                // until the mov of 0x50 below sets them.
                ctx.C = ctx.R0 < add_r0_r1;
                ctx.V = (int)((add_r0_r1 ^ ctx.R0) & (add_operand_6 ^ ctx.R0)) < 0;
                // ldr r1, [r0]
                ctx.R1 = Loads.Word(ctx.R0, 0x22502250u /* op=ldr Rd=r1 addrmode="[r0]" */);
                // mov r0, r13
                ctx.R0 = ctx.R13;
                // mov r2, #0x50
                uint mov_imm_0 = 0x50u;
                ctx.N = (int)mov_imm_0 < 0;
                ctx.Z = mov_imm_0 == 0;
                ctx.R2 = mov_imm_0;
                // bl strncpy
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8090EC5u;
                // The arguments are the stack buffer as r0, the table word as r1, and 0x50 as r2,
                // which equals the buffer's size.
                Funcs.strncpy(ctx);
                if (IsUnwinding && !TryResumeAt(0x8090EC4u))
                {
                    return;
                }
                // All four first-stage paths meet here with the buffer at r13 filled and r5, r6
                // and r7 unchanged.
                l_0x8090EC4:
                // ldrb r1, [r5]
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // Bit 3 (mask 8) of the byte at r5 decides whether the buffer goes through the ROM
                // address 0x8109784 step.
                ctx.R1 = Memory.Read8(ctx.R5, 0x40084008u /* op=ldrb Rd=r1 addrmode="[r5]" */);
                // mov r0, #8
                ctx.R0 = 0x8u;
                // and r0, r1
                ctx.R0 = ctx.R0 & ctx.R1;
                // cmp r0, #0
                uint cmp_val_7 = ctx.R0;
                ctx.Z = cmp_val_7 == 0u;
                // beq 0x8090ee2
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // When the bit is set, sprintfStatic gets r6 as its first argument, the ROM
                    // address 0x8109784, and the stack buffer as its third argument.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    // ldr r1, =0x8109784
                    ctx.R1 = 0x8109784u;
                    // mov r0, r6
                    uint mov_r0_r6 = ctx.R6;
                    uint mov_operand_2 = 0x0u;
                    uint mov_result_2 = mov_r0_r6 + mov_operand_2;
                    ctx.N = (int)mov_result_2 < 0;
                    ctx.Z = mov_result_2 == 0;
                    ctx.C = mov_result_2 < mov_r0_r6;
                    ctx.V = (int)((mov_r0_r6 ^ mov_result_2) & (mov_operand_2 ^ mov_result_2)) < 0;
                    ctx.R0 = mov_result_2;
                    // mov r2, r13
                    ctx.R2 = ctx.R13;
                    // bl sprintfStatic
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8090ED9u;
                    Funcs.sprintfStatic(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8090ED8u))
                    {
                        return;
                    }
                    // mov r0, r13
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // strncpy then gets the stack buffer as its first argument, r6 as its second
                    // and 0x50 as its count. This order is the reverse of the final copy at
                    // 0x8090F38.
                    ctx.R0 = ctx.R13;
                    // mov r1, r6
                    uint mov_r1_r6 = ctx.R6;
                    uint mov_operand_3 = 0x0u;
                    uint mov_result_3 = mov_r1_r6 + mov_operand_3;
                    ctx.C = mov_result_3 < mov_r1_r6;
                    ctx.V = (int)((mov_r1_r6 ^ mov_result_3) & (mov_operand_3 ^ mov_result_3)) < 0;
                    ctx.R1 = mov_result_3;
                    // mov r2, #0x50
                    uint mov_imm_1 = 0x50u;
                    ctx.N = (int)mov_imm_1 < 0;
                    ctx.Z = mov_imm_1 == 0;
                    ctx.R2 = mov_imm_1;
                    // bl strncpy
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8090EE3u;
                    Funcs.strncpy(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8090EE2u))
                    {
                        return;
                    }
                }
                // cmp r7, #0
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint cmp_val_8 = ctx.R7;
                // When r7 is zero, all the r7-dependent steps are skipped and control goes
                // straight to the final strncpy at 0x8090F38.
                ctx.Z = cmp_val_8 == 0u;
                // beq 0x8090f38
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // ldrb r0, [r7, #4]
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The step with the ROM address 0x810978C runs only when both the byte at r7+4
                    // is nonzero and bit 4 of the byte at r5 is set.
                    ctx.R0 = Memory.Read8(ctx.R7 + 0x4u, 0xD00ED00Eu /* op=ldrb Rd=r0 addrmode="[r7, #4]" */);
                    // cmp r0, #0
                    uint cmp_val_9 = ctx.R0;
                    ctx.Z = cmp_val_9 == 0u;
                    // beq 0x8090f0a
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // ldrb r1, [r5]
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // Here the mask is 0x10, which is bit 4 of the same byte at r5 that was
                        // tested with mask 8 above.
                        ctx.R1 = Memory.Read8(ctx.R5, 0x40084008u /* op=ldrb Rd=r1 addrmode="[r5]" */);
                        // mov r0, #0x10
                        ctx.R0 = 0x10u;
                        // and r0, r1
                        ctx.R0 = ctx.R0 & ctx.R1;
                        // cmp r0, #0
                        uint cmp_val_10 = ctx.R0;
                        ctx.Z = cmp_val_10 == 0u;
                        // beq 0x8090f0a
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // This repeats the sprintfStatic and strncpy pair from the bit-3 step,
                            // but with the ROM address 0x810978C.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                            // ldr r1, =0x810978c
                            ctx.R1 = 0x810978Cu;
                            // mov r0, r6
                            uint mov_r0_r6_4 = ctx.R6;
                            uint mov_operand_4 = 0x0u;
                            uint mov_result_4 = mov_r0_r6_4 + mov_operand_4;
                            ctx.N = (int)mov_result_4 < 0;
                            ctx.Z = mov_result_4 == 0;
                            ctx.C = mov_result_4 < mov_r0_r6_4;
                            ctx.V = (int)((mov_r0_r6_4 ^ mov_result_4) & (mov_operand_4 ^ mov_result_4)) < 0;
                            ctx.R0 = mov_result_4;
                            // mov r2, r13
                            ctx.R2 = ctx.R13;
                            // bl sprintfStatic
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8090F01u;
                            Funcs.sprintfStatic(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8090F00u))
                            {
                                return;
                            }
                            // mov r0, r13
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            ctx.R0 = ctx.R13;
                            // mov r1, r6
                            uint mov_r1_r6_5 = ctx.R6;
                            uint mov_operand_5 = 0x0u;
                            uint mov_result_5 = mov_r1_r6_5 + mov_operand_5;
                            ctx.C = mov_result_5 < mov_r1_r6_5;
                            ctx.V = (int)((mov_r1_r6_5 ^ mov_result_5) & (mov_operand_5 ^ mov_result_5)) < 0;
                            ctx.R1 = mov_result_5;
                            // mov r2, #0x50
                            uint mov_imm_2 = 0x50u;
                            ctx.N = (int)mov_imm_2 < 0;
                            ctx.Z = mov_imm_2 == 0;
                            ctx.R2 = mov_imm_2;
                            // bl strncpy
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8090F0Bu;
                            Funcs.strncpy(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8090F0Au))
                            {
                                return;
                            }
                        }
                    }
                    // ldr r0, [r7]
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The full word at r7 picks the final step: values 1 and 3 go on to the bit-1
                    // test, and any other value calls sub_8090F58 at 0x8090F44.
                    ctx.R0 = Loads.Word(ctx.R7, 0xD001D001u /* op=ldr Rd=r0 addrmode="[r7]" */);
                    // cmp r0, #1
                    uint cmp_sub_11 = ctx.R0 - 0x1u;
                    ctx.Z = cmp_sub_11 == 0;
                    // beq 0x8090f14
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // cmp r0, #3
                        uint cmp_sub_12 = ctx.R0 - 0x3u;
                        // Reached only when the word is not 1; a value of 3 falls through to the
                        // same bit test as 1.
                        ctx.Z = cmp_sub_12 == 0;
                        // bne 0x8090f44
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto l_0x8090F44;
                        }
                    }
                    // ldrb r1, [r5]
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // Bit 1 (mask 2) of the byte at r5 chooses between sub_8090F58 when it is set
                    // and the plain strncpy at 0x8090F38 when it is clear.
                    ctx.R1 = Memory.Read8(ctx.R5, 0x40084008u /* op=ldrb Rd=r1 addrmode="[r5]" */);
                    // mov r0, #2
                    ctx.R0 = 0x2u;
                    // and r0, r1
                    ctx.R0 = ctx.R0 & ctx.R1;
                    // cmp r0, #0
                    uint cmp_val_13 = ctx.R0;
                    ctx.Z = cmp_val_13 == 0u;
                    // beq 0x8090f38
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // sub_8090F58 receives r6, the stack buffer, r5 and r7 as its four
                        // arguments.
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        // mov r0, r6
                        ctx.R0 = ctx.R6;
                        // mov r1, r13
                        ctx.R1 = ctx.R13;
                        // mov r2, r5
                        ctx.R2 = ctx.R5;
                        // mov r3, r7
                        uint mov_r3_r7 = ctx.R7;
                        uint mov_operand_6 = 0x0u;
                        uint mov_result_6 = mov_r3_r7 + mov_operand_6;
                        ctx.N = (int)mov_result_6 < 0;
                        ctx.Z = mov_result_6 == 0;
                        ctx.C = mov_result_6 < mov_r3_r7;
                        ctx.V = (int)((mov_r3_r7 ^ mov_result_6) & (mov_operand_6 ^ mov_result_6)) < 0;
                        ctx.R3 = mov_result_6;
                        // bl sub_8090F58
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8090F2Bu;
                        Funcs.sub_8090F58(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8090F2Au))
                        {
                            return;
                        }
                        // b 0x8090f50
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // After sub_8090F58, the final strncpy is skipped and control goes to the
                        // epilogue.
                        goto l_0x8090F50;
                    }
                }
                // mov r0, r6
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // This is the target 0x8090F38, reached when r7 is zero or when the word at r7 is
                // 1 or 3 and bit 1 of r5's byte is clear.
                uint mov_r0_r6_7 = ctx.R6;
                uint mov_operand_7 = 0x0u;
                uint mov_result_7 = mov_r0_r6_7 + mov_operand_7;
                ctx.C = mov_result_7 < mov_r0_r6_7;
                ctx.V = (int)((mov_r0_r6_7 ^ mov_result_7) & (mov_operand_7 ^ mov_result_7)) < 0;
                ctx.R0 = mov_result_7;
                // mov r1, r13
                ctx.R1 = ctx.R13;
                // mov r2, #0x50
                uint mov_imm_3 = 0x50u;
                ctx.N = (int)mov_imm_3 < 0;
                ctx.Z = mov_imm_3 == 0;
                ctx.R2 = mov_imm_3;
                // bl strncpy
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8090F43u;
                // strncpy gets r6 as its first argument, the stack buffer as its second and 0x50
                // as its count.
                Funcs.strncpy(ctx);
                if (IsUnwinding && !TryResumeAt(0x8090F42u))
                {
                    return;
                }
                // b 0x8090f50
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_0x8090F50;
                // Reached when the word at r7 is neither 1 nor 3. The arguments are set up the
                // same way as in the bit-1 case above.
                l_0x8090F44:
                // mov r0, r6
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R0 = ctx.R6;
                // mov r1, r13
                ctx.R1 = ctx.R13;
                // mov r2, r5
                ctx.R2 = ctx.R5;
                // mov r3, r7
                uint mov_r3_r7_8 = ctx.R7;
                uint mov_operand_8 = 0x0u;
                uint mov_result_8 = mov_r3_r7_8 + mov_operand_8;
                ctx.N = (int)mov_result_8 < 0;
                ctx.Z = mov_result_8 == 0;
                ctx.C = mov_result_8 < mov_r3_r7_8;
                ctx.V = (int)((mov_r3_r7_8 ^ mov_result_8) & (mov_operand_8 ^ mov_result_8)) < 0;
                ctx.R3 = mov_result_8;
                // bl sub_8090F58
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8090F51u;
                Funcs.sub_8090F58(ctx);
                if (IsUnwinding && !TryResumeAt(0x8090F50u))
                {
                    return;
                }
                // Every completed path ends here, including the path through r7 that never called
                // sub_8090F58.
                l_0x8090F50:
                // add r13, r13, #0x50
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Releasing the 80-byte buffer first brings r13 back to the five words saved by
                // the push.
                ctx.R13 = ctx.R13 + 80;
                // pop {r4,r5,r6,r7}
                uint temp_r13_3 = ctx.R13;
                uint temp_r13_4 = temp_r13_3;
                ctx.R4 = Memory.Read32(temp_r13_4 + 0 /* r13 */, 0x47004700u /* op=pop Rd=r4 addrmode="[r13]" */);
                ctx.R5 = Memory.Read32(temp_r13_4 + 4 /* r13+0x4 */, 0x47004700u /* op=pop Rd=r5 addrmode="[r13+0x4]" */);
                ctx.R6 = Memory.Read32(temp_r13_4 + 8 /* r13+0x8 */, 0x47004700u /* op=pop Rd=r6 addrmode="[r13+0x8]" */);
                ctx.R7 = Memory.Read32(temp_r13_4 + 12 /* r13+0xc */, 0x47004700u /* op=pop Rd=r7 addrmode="[r13+0xc]" */);
                // As in the prologue, the sequential-access discount is credited for the four
                // consecutive loads.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_4, 4);
                ctx.R13 = temp_r13_3 + 16;
                // pop {r0}
                uint temp_r13_5 = ctx.R13;
                // The fifth saved word, the entry value of R14, is read into r0 rather than into
                // the program counter.
                ctx.R0 = Memory.Read32(temp_r13_5, 0xB570B570u /* op=pop Rd=r0 addrmode="[r13]" */);
                ctx.R13 = temp_r13_5 + 4;
                // bx r0
                uint temp_r15 = ctx.R0;
                // Bit 0 of the target selects Thumb or ARM state, and JumpCycles is given that bit
                // along with the address.
                Scheduler.Cycles += CPUTiming.JumpCycles(temp_r15, (temp_r15 & 1) != 0);
                // If the popped address, with bit 0 cleared, equals the entry return address, the
                // method simply returns to its caller.
                if ((temp_r15 & ~1u) != returnAddress)
                {
                    // This range covers the routine from just after its first instruction to its
                    // end. A return address inside it cannot be reached by a normal return, so the
                    // method throws.
                    if ((temp_r15 & ~1u) >= 0x8090E16 && (temp_r15 & ~1u) <= 0x8090F57)
                    {
                        throw JumpError("sub_8090E14", 0x8090F56u, temp_r15);
                    }
                    // Any other target is handed to IndirectJump with the full value, including
                    // its state bit.
                    IndirectJump(ctx, temp_r15);
                }
            }
        }
    }
}
