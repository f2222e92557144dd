/*
 * Implements one Thumb routine as C# over the emulated register context. It reads a selector from
 * offset 4 of the block that the global word at 0x0203B26C points to. Values 0 to 4 pick one of
 * five cases through a ROM jump table, and each case calls other recompiled functions. The fifth
 * case also opens a menu dialogue box whose arguments depend on the block's first word and its
 * byte at offset 14. Selectors above 4 skip straight to the epilogue. The prologue and epilogue
 * mirror push and pop of r4, r5 and lr. Cycle counts are added to the scheduler throughout to
 * track emulated timing.
 */
using LibRecomp;

namespace RecompiledFuncs;

    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void sub_801EA28(RecompContext ctx)
            {
    // The caller's return address with the Thumb bit cleared. The epilogue compares the popped
    // target against it to decide between a plain C# return and an indirect jump.
    uint returnAddress = ctx.R14 & ~1U;
    // Charges the entry fetch cycles. If the scheduler has reached its next event, pending events
    // are handled before the body runs.
    AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    {
        uint sp = ctx.R13;
        // Mirrors push {r4, r5, lr}: three words are stored upward from sp-12, so r4 sits lowest
        // and the saved lr highest, matching the pop order in the epilogue.
        uint frame = sp - 12U;
        AGBModern.Memory.Write32(frame, ctx.R4);
        AGBModern.Memory.Write32(frame + 4U, ctx.R5);
        AGBModern.Memory.Write32(frame + 8U, ctx.R14);
        // Takes off a cycle amount that CPUTiming computes for three consecutive writes starting
        // at the frame.
        AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
        ctx.R13 = sp - 12U;
    }
    // Reserves five words of outgoing stack arguments; the cases store to sp+0 through sp+16
    // before their calls.
    ctx.R13 = ctx.R13 - 20U;
    ctx.R1 = 0x0203B26CU;
    // Two dependent loads: the global word gives a block pointer, and the word at offset 4 of that
    // block becomes the selector.
    ctx.R0 = Loads.Word(ctx.R1, 470555660U);
    ctx.R0 = Loads.Word(ctx.R0 + 4U, 671361028U);
    // r4 keeps the global's address, so cases can reload the block pointer from it, including
    // after calls (see the second call in the 0x0801EAB4 case).
    ctx.R4 = ctx.R1;
    {
        uint a = ctx.R0;
        uint b = 0x00000004U;
        uint result = a - b;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = a >= b;
        ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
    }
    // Unsigned lower-or-same, so the table is used only for selectors 0 to 4. Selector 4 gives Z
    // set; selector 3 wraps to a borrow with C clear; selector 5 gives C set and Z clear and skips
    // to the epilogue.
    if (!ctx.C || ctx.Z) /* bls */
    {
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
        // The table entry address is selector*4 + 0x0801EA4C. For example, selector 3 gives 12 +
        // 0x0801EA4C = 0x0801EA58, and the word stored there is the case address.
        ctx.R0 = ctx.R0 << 2;
        ctx.R1 = 0x0801EA4CU;
        {
            uint a = ctx.R0;
            uint b = ctx.R1;
            uint result = a + b;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < a;
            ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
            ctx.R0 = result;
        }
        ctx.R0 = Loads.Word(ctx.R0, 2993468012U);
        uint dispatch = ctx.R0;
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // Bit 0 of the loaded entry is the Thumb flag, so it is cleared before matching against
        // the case addresses.
        switch (dispatch & ~1U)
        {
            case 0x0801EA60U:
            {
                AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 3, 3, 2);
                // Reads the block pointer again and passes the signed halfword at offset 12 and
                // the word at offset 16 in r1 and r2. The two stack words are the fifth and sixth
                // arguments, with r0 = 2 and r3 = 0.
                ctx.R0 = Loads.Word(ctx.R4, 1585536641U);
                ctx.R2 = 0x0000000CU;
                ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 1208240132U);
                ctx.R2 = Loads.Word(ctx.R0 + 16U, 2415955968U);
                ctx.R0 = 0x080DC164U;
                AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 0x00000000U;
                AGBModern.Memory.Write32(ctx.R13 + 4U, ctx.R0);
                ctx.R0 = 0x00000002U;
                {
                    uint result = 0x00000000U;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R3 = result;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link register gets the Thumb-tagged address after the call. If an unwind is
                // in progress and cannot resume at that address, this function returns at once.
                ctx.R14 = 0x0801EA78U | 1;
                Funcs.sub_801EE10(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801EA78U))
                    return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            break;
            case 0x0801EA80U:
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Calls sub_801F1B0 with r0 = 1 and r1 = 0; the block is not read in this case.
                ctx.R0 = 0x00000001U;
                {
                    uint result = 0x00000000U;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R1 = result;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801EA88U | 1;
                Funcs.sub_801F1B0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801EA88U))
                    return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            break;
            case 0x0801EA8AU:
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint result = 0x00000000U;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R0 = result;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801EA90U | 1;
                // First calls sub_801F280 with r0 = 0. Then it reloads the block pointer from the
                // global, because the call leaves r0 to r3 undefined.
                Funcs.sub_801F280(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801EA90U))
                    return;
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 2, 3, 2, 2);
                ctx.R0 = 0x0203B26CU;
                ctx.R2 = Loads.Word(ctx.R0, 813183096U);
                ctx.R0 = ctx.R2;
                // The arguments are pointers into the block: r0 = block+120, r1 = block+40, r3 =
                // block+104. The stack gets the word at block+36 and the value 2, and r2 is set to
                // 0 just before the call.
                ctx.R0 = ctx.R0 + 120U;
                ctx.R1 = ctx.R2;
                ctx.R1 = ctx.R1 + 40U;
                ctx.R3 = ctx.R2;
                {
                    uint a = ctx.R3;
                    uint b = 104U;
                    uint result = a + b;
                    ctx.C = result < a;
                    ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                    ctx.R3 = result;
                }
                ctx.R2 = Loads.Word(ctx.R2 + 36U, 570565122U);
                AGBModern.Memory.Write32(ctx.R13, ctx.R2);
                ctx.R2 = 0x00000002U;
                AGBModern.Memory.Write32(ctx.R13 + 4U, ctx.R2);
                {
                    uint result = 0x00000000U;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R2 = result;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801EAAEU | 1;
                Funcs.sub_8012D60(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801EAAEU))
                    return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            break;
            case 0x0801EAB4U:
            {
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 1, 2, 1);
                // Passes the words at offsets 32 and 16 in r0 and r1 and the address block+20 in
                // r2. After the call, r0 is rebuilt from r4 as block+20 for sub_801F808, since the
                // first call may have changed r0.
                ctx.R2 = Loads.Word(ctx.R4, 1762748689U);
                ctx.R0 = Loads.Word(ctx.R2 + 32U, 840184340U);
                ctx.R1 = Loads.Word(ctx.R2 + 16U, 4034195572U);
                {
                    uint a = ctx.R2;
                    uint b = 20U;
                    uint result = a + b;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < a;
                    ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                    ctx.R2 = result;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801EAC0U | 1;
                Funcs.GetLinkedSequence(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801EAC0U))
                    return;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4, 4026593280U);
                {
                    uint a = ctx.R0;
                    uint b = 20U;
                    uint result = a + b;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < a;
                    ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                    ctx.R0 = result;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801EAC8U | 1;
                Funcs.sub_801F808(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801EAC8U))
                    return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            break;
            case 0x0801EACAU:
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801EACEU | 1;
                // Calls sub_801EC7C with no argument setup, then calls sub_8092C84 twice. The
                // first call gets 0x0202DF98 and the halfword at block offset 28; the second gets
                // 0x0202DF98 + 80 and the halfword at offset 30.
                Funcs.sub_801EC7C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801EACEU))
                    return;
                AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 1, 3, 1);
                ctx.R4 = 0x0202DF98U;
                // r5 holds the global's address for the rest of this case; the prologue saved r5
                // so that it can be reused here.
                ctx.R5 = 0x0203B26CU;
                ctx.R0 = Loads.Word(ctx.R5, 471866400U);
                // Copies r4 into r0 through an add of zero, which also sets flags; the sum is just
                // r4.
                ctx.R1 = Loads.Halfword(ctx.R0 + 28U, 4034195572U);
                {
                    uint a = ctx.R4;
                    uint b = 0U;
                    uint result = a + b;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < a;
                    ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                    ctx.R0 = result;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801EADCU | 1;
                Funcs.sub_8092C84(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801EADCU))
                    return;
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                ctx.R4 = ctx.R4 + 80U;
                // Reloads the block pointer from the global instead of keeping it in a scratch
                // register across the previous call.
                ctx.R0 = Loads.Word(ctx.R5, 471866400U);
                ctx.R1 = Loads.Halfword(ctx.R0 + 30U, 4034195572U);
                {
                    uint a = ctx.R4;
                    uint b = 0U;
                    uint result = a + b;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < a;
                    ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                    ctx.R0 = result;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801EAE8U | 1;
                Funcs.sub_8092C84(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801EAE8U))
                    return;
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // r3 becomes the block's first word and picks the dialogue setup: 0 or 1 take the
                // table path, 2 takes the fixed-address path, and any larger value opens nothing.
                ctx.R2 = Loads.Word(ctx.R5, 721496833U);
                ctx.R3 = Loads.Word(ctx.R2, 3641170183U);
                {
                    uint a = ctx.R3;
                    uint b = 1U;
                    uint result = a - b;
                    ctx.Z = result == 0;
                    ctx.C = a >= b;
                }
                bool openDialogue = false;
                if (!ctx.C || ctx.Z) /* bls */
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The byte at block+14 decides which field of the table entry is used. When it
                    // is zero, it is also stored as the zero stack argument.
                    ctx.R4 = AGBModern.Memory.Read8(ctx.R2 + 14U, 3491287064U);
                    ctx.Z = ctx.R4 == 0;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 3, 6, 2, 4);
                        ctx.R1 = 0x080D8888U;
                        // Entries are 100 bytes long starting at 0x080D8888. This path reads the
                        // word at offset 44, so r3 = 0 reads 0x080D88B4 and r3 = 1 reads
                        // 0x080D8918.
                        ctx.R0 = 0x00000064U; /* 100 */
                        AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                        ctx.R0 = ctx.R3 * ctx.R0;
                        ctx.R1 = ctx.R1 + 44U;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = Loads.Word(ctx.R0, 858272552U);
                        ctx.R3 = ctx.R2;
                        ctx.R3 = ctx.R3 + 40U;
                        ctx.R1 = ctx.R2;
                        ctx.R1 = ctx.R1 + 104U;
                        // The stack arguments are block+104, 4 and 0. r3 = block+40 becomes the
                        // fourth register argument.
                        AGBModern.Memory.Write32(ctx.R13, ctx.R1);
                        ctx.R1 = 0x00000004U;
                        AGBModern.Memory.Write32(ctx.R13 + 4U, ctx.R1);
                        AGBModern.Memory.Write32(ctx.R13 + 8U, ctx.R4);
                        // 148 shifted left once is 296, the offset of the block word stored as the
                        // fourth stack argument.
                        ctx.R4 = 0x00000094U; /* 148 */
                        ctx.R4 = ctx.R4 << 1;
                        {
                            uint a = ctx.R2;
                            uint b = ctx.R4;
                            uint result = a + b;
                            ctx.C = result < a;
                            ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                            ctx.R1 = result;
                        }
                        ctx.R1 = Loads.Word(ctx.R1, 554443020U);
                        AGBModern.Memory.Write32(ctx.R13 + 12U, ctx.R1);
                        // This value reaches the callee as the fifth stack argument: the shared
                        // call below writes r1 to sp+16.
                        ctx.R1 = 0x0000000CU; /* 12 */
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 4, 7, 1, 4);
                        ctx.R1 = 0x080D8888U;
                        ctx.R0 = 0x00000064U; /* 100 */
                        AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                        ctx.R0 = ctx.R3 * ctx.R0;
                        // Same layout as the zero-byte path, except the entry word is read at
                        // offset 48. So r3 = 0 reads 0x080D88B8 and r3 = 1 reads 0x080D891C, and a
                        // plain 0 is stored instead of the byte.
                        ctx.R1 = ctx.R1 + 48U;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = Loads.Word(ctx.R0, 858272552U);
                        ctx.R3 = ctx.R2;
                        ctx.R3 = ctx.R3 + 40U;
                        ctx.R1 = ctx.R2;
                        ctx.R1 = ctx.R1 + 104U;
                        AGBModern.Memory.Write32(ctx.R13, ctx.R1);
                        ctx.R1 = 0x00000004U;
                        AGBModern.Memory.Write32(ctx.R13 + 4U, ctx.R1);
                        ctx.R1 = 0x00000000U;
                        AGBModern.Memory.Write32(ctx.R13 + 8U, ctx.R1);
                        ctx.R4 = 0x00000094U; /* 148 */
                        ctx.R4 = ctx.R4 << 1;
                        {
                            uint a = ctx.R2;
                            uint b = ctx.R4;
                            uint result = a + b;
                            ctx.C = result < a;
                            ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                            ctx.R1 = result;
                        }
                        ctx.R1 = Loads.Word(ctx.R1, 554443020U);
                        AGBModern.Memory.Write32(ctx.R13 + 12U, ctx.R1);
                        ctx.R1 = 0x0000000CU; /* 12 */
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    openDialogue = true;
                }
                else
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint a = ctx.R3;
                        uint b = 2U;
                        uint result = a - b;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = a >= b;
                        ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                    }
                    // Only an exact 2 goes on. Values above 2 fall through with no dialogue, and
                    // the case just ends.
                    if (ctx.Z) /* beq */
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R4 = AGBModern.Memory.Read8(ctx.R2 + 14U, 3491024916U);
                        ctx.Z = ctx.R4 == 0;
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 4, 4, 2, 1);
                            // A zero byte at offset 14 makes this path call
                            // CreateMenuDialogueBoxAndPortrait directly, with its own resume
                            // address. It passes 0x080DC1FC, block+104, 4, 0, 0 and 32, with r1 =
                            // 0 and r2 = 5.
                            ctx.R0 = 0x080DC1FCU;
                            ctx.R3 = ctx.R2;
                            ctx.R3 = ctx.R3 + 40U;
                            ctx.R1 = ctx.R2;
                            {
                                uint a = ctx.R1;
                                uint b = 104U;
                                uint result = a + b;
                                ctx.C = result < a;
                                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                                ctx.R1 = result;
                            }
                            AGBModern.Memory.Write32(ctx.R13, ctx.R1);
                            ctx.R1 = 0x00000004U; /* 4 */
                            AGBModern.Memory.Write32(ctx.R13 + 4U, ctx.R1);
                            AGBModern.Memory.Write32(ctx.R13 + 8U, ctx.R4);
                            AGBModern.Memory.Write32(ctx.R13 + 12U, ctx.R4);
                            ctx.R1 = 0x00000020U; /* 32 */
                            AGBModern.Memory.Write32(ctx.R13 + 16U, ctx.R1);
                            ctx.R1 = 0x00000000U; /* 0 */
                            {
                                uint result = 0x00000005U;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.R2 = result;
                            }
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0801EBB8U | 1;
                            Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801EBB8U))
                                return;
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 4, 4, 1, 1);
                            // A nonzero byte uses 0x080DC1A0 instead. It leaves 32 in r1 so that
                            // the shared call below stores it as the fifth stack argument.
                            ctx.R0 = 0x080DC1A0U;
                            ctx.R3 = ctx.R2;
                            ctx.R3 = ctx.R3 + 40U;
                            ctx.R1 = ctx.R2;
                            {
                                uint a = ctx.R1;
                                uint b = 104U;
                                uint result = a + b;
                                ctx.C = result < a;
                                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                                ctx.R1 = result;
                            }
                            AGBModern.Memory.Write32(ctx.R13, ctx.R1);
                            ctx.R1 = 0x00000004U; /* 4 */
                            AGBModern.Memory.Write32(ctx.R13 + 4U, ctx.R1);
                            ctx.R1 = 0x00000000U; /* 0 */
                            AGBModern.Memory.Write32(ctx.R13 + 8U, ctx.R1);
                            AGBModern.Memory.Write32(ctx.R13 + 12U, ctx.R1);
                            ctx.R1 = 0x00000020U; /* 32 */
                            openDialogue = true;
                        }
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // Shared call tail for the table paths and for the nonzero-byte path of value 2.
                // Each of these leaves the fifth stack argument in r1 and sets openDialogue.
                if (openDialogue)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    AGBModern.Memory.Write32(ctx.R13 + 16U, ctx.R1);
                    ctx.R1 = 0x00000000U; /* 0 */
                    {
                        // r1 = 0 and r2 = 5 are the second and third register arguments for every
                        // dialogue call here.
                        uint result = 0x00000005U;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.R2 = result;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0801EB90U | 1;
                    Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801EB90U))
                        return;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            break;
            default:
            {
                throw Recomp.SwitchError("sub_801EA28", 0x0801EA42U, dispatch);
            }
        }
    }
    else
    {
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
    // Releases the argument area. The two pops that follow restore r4 and r5 and then load the
    // saved lr into r0, mirroring pop {r4, r5} and pop {r0}.
    ctx.R13 = ctx.R13 + 20U;
    {
        uint sp = ctx.R13;
        ctx.R4 = AGBModern.Memory.Read32(sp, 1191200512U);
        ctx.R5 = AGBModern.Memory.Read32(sp + 4U, 1191200512U);
        AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
        ctx.R13 = sp + 8U;
    }
    {
        uint sp = ctx.R13;
        ctx.R0 = AGBModern.Memory.Read32(sp, 3254567420U);
        ctx.R13 = sp + 4U;
    }
    // The branch-and-exchange target is the saved lr. Its bit 0 selects the instruction set, which
    // JumpCycles uses to charge the branch.
    uint jumpTarget = ctx.R0;
    AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
    // Normally the popped value equals the entry return address, and the C# method simply returns.
    if ((jumpTarget & ~1U) != returnAddress)
    {
        // The unsigned subtraction checks for a target inside this routine, 0x0801EA2A up to 410
        // bytes beyond it. Such a target is rejected with a JumpError. Any other target is handed
        // to the indirect jump dispatcher.
        if ((jumpTarget & ~1U) - 0x0801EA2AU < 410)
        {
            throw Recomp.JumpError("sub_801EA28", 0x0801EBBEU, jumpTarget);
        }

        Recomp.IndirectJump(ctx, jumpTarget);
    }
            }
        }
    }
