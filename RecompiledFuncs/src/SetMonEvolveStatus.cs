namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            // Function at 0808f46a
            /// <summary>Whether mon can evolve under current conditions - 0808f46a.</summary>
            public static void SetMonEvolveStatus(LibRecomp.RecompContext ctx)
            {
                // Return address taken from the caller's link register with bit 0 cleared; the
                // epilogue compares the popped return target against it to choose between a plain
                // C# return and an indirect jump.
                uint addrR14 = ctx.R14 & 0xFFFFFFFE;
                // Charges the entry block's fetch cost, then runs pending scheduler events once
                // the cycle count has reached NextEvent, before any register is changed.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 5, 5, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    LibRecomp.Recomp.HandleEvents(ctx);
                // Pushes R4-R7 and LR as five words starting at R13-20, lowest register at the
                // lowest address, so the second pop in the epilogue reads them back in the same
                // order.
                uint pushBase = ctx.R13 - 20;
                AGBModern.Memory.Write32(pushBase + 0, ctx.R4);
                AGBModern.Memory.Write32(pushBase + 4, ctx.R5);
                AGBModern.Memory.Write32(pushBase + 8, ctx.R6);
                AGBModern.Memory.Write32(pushBase + 12, ctx.R7);
                AGBModern.Memory.Write32(pushBase + 16, ctx.R14);
                // The five stores form one sequential burst, so the amount
                // CPUTiming.SequentialSaving reports for that burst is taken back off the cycle
                // count.
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(pushBase, 5);
                ctx.R13 = pushBase;
                // R8-R10 are copied into R5-R7 and pushed from there, placing R8 at the lowest
                // address; the epilogue pops these three words into R3-R5 and moves them back into
                // R8-R10.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                pushBase = ctx.R13 - 12;
                AGBModern.Memory.Write32(pushBase + 0, ctx.R5);
                AGBModern.Memory.Write32(pushBase + 4, ctx.R6);
                AGBModern.Memory.Write32(pushBase + 8, ctx.R7);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(pushBase, 3);
                ctx.R13 = pushBase;
                // Reserves a 32-byte frame: +0 to +4 receive GetFriendAreaCapacity2 output, +12 to
                // +19 is the 8-byte conditions buffer, +20 holds the byte argument, +24 the entry
                // counter and +28 the current entry number.
                ctx.R13 = ctx.R13 - 32;
                // R8 keeps the input record pointer and R4 the other record pointer for the whole
                // method, because R0 and R1 are reloaded as arguments before every call.
                ctx.R8 = ctx.R0;
                ctx.R4 = ctx.R1;
                // Shifting left then logically right by 24 keeps only the low byte, unsigned; for
                // example 0x1FF becomes 0xFF. The byte is stored at frame+20 and tested for zero
                // by codes 3, 4, 8, 9 and 10.
                ctx.R2 = ctx.R2 << 24;
                ctx.R2 = ctx.R2 >> 24;
                AGBModern.Memory.Write32(ctx.R13 + 20, ctx.R2);
                // The halfword at R4+4 starts at zero so that every bit found there on return was
                // set by this call.
                ctx.R0 = 0;
                AGBModern.Memory.Write16(ctx.R4 + 4, (ushort)(ctx.R0));
                // The entry counter at frame+24 starts at 1; both passes run it up to 423.
                ctx.R0 = 1;
                AGBModern.Memory.Write32(ctx.R13 + 24, ctx.R0);
                // R7 points at the 8-byte conditions buffer inside the frame; its halfwords at +0,
                // +2, +4 and +6 and its byte at +4 are read after each GetPokemonEvolveConditions
                // call.
                ctx.R7 = ctx.R13 + 12;
                uint lhs, rhs, result;
                while (true)
                {
                    // Loop head of the first pass: charges the iteration and services due
                    // scheduler events, so events still run during a long search.
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                        LibRecomp.Recomp.HandleEvents(ctx);
                    // Sign-extends the low 16 bits of the counter into R0 as the entry number
                    // argument; counters 1 to 423 pass through unchanged.
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 24, 335549440u);
                    ctx.R0 = ctx.R1 << 16;
                    ctx.R0 = (uint)((int)ctx.R0 >> 16);
                    // Counter 65 takes a separate call site; both sites call
                    // GetPokemonEvolveConditions with the entry number in R0 and the buffer in R1,
                    // and differ only in the cycles charged and the return address used for
                    // resuming.
                    ctx.Z = ctx.R0 - 65 == 0;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 65;
                        // An add of zero with flags copies the buffer pointer R7 into R1 and
                        // recomputes N, Z, C and V the way a flag-setting register move would.
                        lhs = ctx.R7;
                        rhs = 0;
                        result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R1 = result;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Return address with bit 0 set; after the call, if the runtime reports
                        // unwinding and TryResumeAt cannot resume at this address, the method
                        // returns at once without popping its frame or restoring registers.
                        ctx.R14 = 0x0808F49A + 1;
                        Funcs.GetPokemonEvolveConditions(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F49A))
                            return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_CompareSpecies;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    lhs = ctx.R7;
                    rhs = 0;
                    result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R1 = result;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Call site for every counter other than 65, with the same argument setup and
                    // the same unwinding rule.
                    ctx.R14 = 0x0808F4A2 + 1;
                    Funcs.GetPokemonEvolveConditions(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F4A2))
                        return;
                // Reached from both call sites: a zero halfword at buffer+2 means this entry is
                // skipped and the counter advances.
                L_CompareSpecies:
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = LibRecomp.Loads.Halfword(ctx.R7 + 2, 3490107398u);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                        ctx.R2 = ctx.R8;
                        ctx.R3 = 8;
                        // Compares the signed halfword at input+8 with the signed halfword at
                        // buffer+0; equality ends the search with the counter left at the matching
                        // entry number, which is at most 423.
                        ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R3, 1589141176u);
                        ctx.R2 = 0;
                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R7 + ctx.R2, 3490041861u);
                        ctx.Z = ctx.R1 - ctx.R0 == 0;
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                    }
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 2, 2, 1, 1);
                    // The counter lives in the frame rather than in a register, so it is reloaded,
                    // incremented and written back on each step.
                    ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 24, 2466681606u);
                    ctx.R3 = ctx.R3 + 1;
                    AGBModern.Memory.Write32(ctx.R13 + 24, ctx.R3);
                    ctx.R0 = 423;
                    lhs = ctx.R3;
                    rhs = ctx.R0;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    // Signed greater-than test, Z clear and N equal to V; at counter 424,
                    // 424-423=1 gives Z, N and V all clear, so the loop exits, while 423 gives Z
                    // set and the loop continues.
                    if (!ctx.Z && (ctx.N == ctx.V))
                        break;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // 212 shifted left once is 424, the counter value left only when the first pass
                // ran out of entries; a match leaves 423 or less and the second pass runs.
                ctx.R0 = 212;
                ctx.R0 = ctx.R0 << 1;
                ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 24, 3506819333u);
                lhs = ctx.R1;
                rhs = ctx.R0;
                result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    // No entry matched: R4+4 is set to exactly 4 and the method jumps to the
                    // epilogue, skipping the second pass and leaving R4+6 untouched.
                    ctx.R0 = 4;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    AGBModern.Memory.Write16(ctx.R4 + 4, (ushort)(ctx.R0));
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Return;
                }
                // The second pass restarts the counter at 1 and parks the constant 8 in R10, the
                // value ORed into R4+4 by the code 3 checks and by L_SetItemFlag and L_FindItem.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                ctx.R2 = 1;
                AGBModern.Memory.Write32(ctx.R13 + 24, ctx.R2);
                ctx.R3 = 8;
                ctx.R10 = ctx.R3;
                while (true)
                {
                    // Loop head of the second pass, which also services due scheduler events on
                    // every iteration.
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                        LibRecomp.Recomp.HandleEvents(ctx);
                    // R9 is cleared per entry and set to 1 by checks that reject it;
                    // L_CheckCanEvolve marks the entry only when R9 is still zero.
                    ctx.R0 = 0;
                    ctx.R9 = ctx.R0;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 24, 335549440u);
                    ctx.R0 = ctx.R1 << 16;
                    ctx.R0 = (uint)((int)ctx.R0 >> 16);
                    // The sign-extended entry number is saved at frame+28 because R0 is reused; it
                    // becomes the first GetFriendArea argument and, for an accepted entry, the
                    // value written to R4+6.
                    AGBModern.Memory.Write32(ctx.R13 + 28, ctx.R0);
                    lhs = ctx.R7;
                    rhs = 0;
                    result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R1 = result;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F4F2 + 1;
                    Funcs.GetPokemonEvolveConditions(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F4F2))
                        return;
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // An entry with a zero code at buffer+2 is skipped entirely, with no bit
                    // raised.
                    ctx.R0 = LibRecomp.Loads.Halfword(ctx.R7 + 2, 3506491648u);
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_NextEntry;
                    }
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                    ctx.R2 = ctx.R8;
                    ctx.R3 = 8;
                    // Only entries whose signed halfword at buffer+0 equals the signed halfword at
                    // input+8 are examined further; all others go straight to L_NextEntry. N, Z, C
                    // and V are all computed but only Z decides.
                    ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R3, 1589141176u);
                    ctx.R2 = 0;
                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R7 + ctx.R2, 3489714176u);
                    lhs = ctx.R1;
                    rhs = ctx.R0;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_NextEntry;
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    // GetFriendArea is called with the current entry number from frame+28; the low
                    // byte of its result is kept in R5.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 28, 4216126284u);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F510 + 1;
                    Funcs.GetFriendArea(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F510))
                        return;
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 2, 0, 1);
                    ctx.R0 = ctx.R0 << 24;
                    result = ctx.R0 >> 24;
                    ctx.C = (ctx.R0 & 0x00800000) != 0;
                    ctx.R5 = result;
                    ctx.R3 = ctx.R8;
                    ctx.R1 = 8;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0;
                    // GetFriendArea is called a second time with the signed halfword at input+8,
                    // and the low byte of that result goes to R6 so the two results can be
                    // compared.
                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R3 + ctx.R1, 4215667525u);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F51E + 1;
                    Funcs.GetFriendArea(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F51E))
                        return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R6 = ctx.R0 >> 24;
                    // GetFriendAreaCapacity2 receives the first area byte in R0, the frame base in
                    // R1 and zero in R2 and R3; afterwards the halfwords at frame+0 and frame+2
                    // and the byte at frame+4 are read.
                    lhs = ctx.R5;
                    rhs = 0;
                    result = lhs + rhs;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R0 = result;
                    ctx.R1 = ctx.R13;
                    ctx.R2 = 0;
                    ctx.R3 = 0;
                    ctx.N = (int)ctx.R3 < 0;
                    ctx.Z = ctx.R3 == 0;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F52E + 1;
                    Funcs.GetFriendAreaCapacity2(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F52E))
                        return;
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = ctx.R13;
                    // A zero byte at frame+4 ORs 32 into R4+4, sets R9 and jumps to L_CheckMethod,
                    // skipping the capacity comparison below.
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 4, 3506884870u);
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                        ctx.R0 = LibRecomp.Loads.Halfword(ctx.R4 + 4, 1124614920u);
                        ctx.R1 = 32;
                        ctx.R0 = ctx.R0 | ctx.R1;
                        AGBModern.Memory.Write16(ctx.R4 + 4, (ushort)(ctx.R0));
                        ctx.R2 = 1;
                        ctx.R9 = ctx.R2;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_CheckMethod;
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R13;
                    ctx.R3 = 2;
                    // The limit in R1 is the signed halfword at frame+2, lowered by one when both
                    // GetFriendArea bytes in R5 and R6 are equal.
                    ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R3, 3506491648u);
                    ctx.Z = ctx.R5 - ctx.R6 == 0;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = ctx.R1 - 1;
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R13;
                    ctx.R2 = 0;
                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R2, 3691371525u);
                    // Unless the signed halfword at frame+0 is signed-greater than the limit, 64
                    // is ORed into R4+4 and R9 is set; with frame+2 = 10 and equal areas the limit
                    // is 9, so frame+0 = 9 raises 64 and 10 does not, while with different areas
                    // frame+0 = 10 raises 64.
                    lhs = ctx.R0;
                    rhs = ctx.R1;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (!ctx.Z && (ctx.N == ctx.V))
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                        ctx.R0 = LibRecomp.Loads.Halfword(ctx.R4 + 4, 1124614920u);
                        ctx.R1 = 64;
                        ctx.R0 = ctx.R0 | ctx.R1;
                        AGBModern.Memory.Write16(ctx.R4 + 4, (ushort)(ctx.R0));
                        ctx.R3 = 1;
                        ctx.R9 = ctx.R3;
                    }
                // Dispatches on the unsigned halfword at buffer+2: codes 1, 2 and 3 have checks
                // here, and any other code goes straight to L_CheckSecondaryMethod with nothing
                // changed.
                L_CheckMethod:
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = LibRecomp.Loads.Halfword(ctx.R7 + 2, 3507343629u);
                    ctx.Z = ctx.R0 - 1 == 0;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        // Code 1: if 1 is already set in R4+4 by an earlier entry, this entry goes
                        // to L_NextEntry without further checks; R2 keeps the halfword read here
                        // for the OR below.
                        ctx.R2 = LibRecomp.Loads.Halfword(ctx.R4 + 4, 671098880u);
                        ctx.R0 = ctx.R0 & ctx.R2;
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_NextEntry;
                        }
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        ctx.R0 = ctx.R8;
                        // Compares the unsigned byte at input+3 with the signed halfword at
                        // buffer+4 as signed values, N equal to V meaning greater or equal; byte
                        // 16 against 16 passes, while 15 against 16 ORs 2 into the value from R2.
                        ctx.R1 = AGBModern.Memory.Read8(ctx.R0 + 3, 1593335544u);
                        ctx.R3 = 4;
                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R7 + ctx.R3, 3660700209u);
                        lhs = ctx.R1;
                        rhs = ctx.R0;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.N == ctx.V)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_CheckSecondaryMethod;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // The value with 2 added is handed to L_StoreFlags, which writes it to
                        // R4+4 and sets R9.
                        ctx.R0 = 2;
                        ctx.R0 = ctx.R0 | ctx.R2;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_StoreFlags;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R0 - 2 == 0;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                        ctx.R2 = ctx.R8;
                        ctx.R3 = 20;
                        // Code 2: the signed halfword at input+20 must be signed greater or equal
                        // to the signed halfword at buffer+4; if it is lower, 16 is ORed into R4+4
                        // and R9 is set.
                        ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R3, 1589141176u);
                        ctx.R2 = 4;
                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R7 + ctx.R2, 3659913765u);
                        lhs = ctx.R1;
                        rhs = ctx.R0;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.N == ctx.V)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_CheckSecondaryMethod;
                        }
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                        ctx.R0 = LibRecomp.Loads.Halfword(ctx.R4 + 4, 1124614920u);
                        ctx.R1 = 16;
                        ctx.R0 = ctx.R0 | ctx.R1;
                        AGBModern.Memory.Write16(ctx.R4 + 4, (ushort)(ctx.R0));
                        ctx.R3 = 1;
                        ctx.R9 = ctx.R3;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_CheckSecondaryMethod;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Code 3 check; any code other than 1, 2 and 3 arrives at
                    // L_CheckSecondaryMethod unchanged.
                    ctx.Z = ctx.R0 - 3 == 0;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_CheckSecondaryMethod;
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // With a nonzero byte argument, code 3 passes when the byte at R4+0 or R4+1
                    // equals the signed halfword at buffer+4 and otherwise ORs 8 from R10; with a
                    // zero argument it goes to L_CheckHeldItem instead.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 20, 3490631694u);
                    lhs = ctx.R0;
                    rhs = 0;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_CheckHeldItem;
                    }
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R4, 1589206713u);
                    ctx.R2 = 4;
                    ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R7 + ctx.R2, 3491024916u);
                    ctx.Z = ctx.R0 - ctx.R1 == 0;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_CheckSecondaryMethod;
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 1, 3490828305u);
                    ctx.Z = ctx.R0 - ctx.R1 == 0;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_CheckSecondaryMethod;
                    }
                    // Neither byte matched: the current R4+4 value is ORed with R10 (8) and falls
                    // through to L_StoreFlags.
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = LibRecomp.Loads.Halfword(ctx.R4 + 4, 1125663512u);
                    ctx.R3 = ctx.R10;
                    ctx.R0 = ctx.R0 | ctx.R3;
                // Shared store for codes 1 and 3: writes the value built in R0 to R4+4, sets R9 so
                // the entry is not marked at L_CheckCanEvolve, then continues with the secondary
                // code.
                L_StoreFlags:
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    AGBModern.Memory.Write16(ctx.R4 + 4, (ushort)(ctx.R0));
                    ctx.R0 = 1;
                    ctx.R9 = ctx.R0;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_CheckSecondaryMethod;
                L_CheckHeldItem:
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    // Code 3 with a zero byte argument passes the byte at buffer+4 to
                    // FindItemInInventory; a negative result ORs 8 into R4+4 and sets R9, while
                    // zero or above changes nothing.
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R7 + 4, 4256038317u);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F5D6 + 1;
                    Funcs.FindItemInInventory(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F5D6))
                        return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R0;
                    rhs = 0;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N == ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                        ctx.R0 = LibRecomp.Loads.Halfword(ctx.R4 + 4, 1124614920u);
                        ctx.R1 = ctx.R10;
                        ctx.R0 = ctx.R0 | ctx.R1;
                        AGBModern.Memory.Write16(ctx.R4 + 4, (ushort)(ctx.R0));
                        ctx.R2 = 1;
                        ctx.R9 = ctx.R2;
                    }
                // Second dispatch, on the unsigned halfword at buffer+6: codes 5, 6 and 7 compare
                // input bytes, 11 and 12 test an R4 byte, and 4, 8, 9 and 10 test a fixed value;
                // any other code goes straight to L_CheckCanEvolve.
                L_CheckSecondaryMethod:
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = LibRecomp.Loads.Halfword(ctx.R7 + 6, 3507212555u);
                    ctx.Z = ctx.R0 - 4 == 0;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // Code 4: with a nonzero byte argument, 118 at R4+0 or R4+1 passes to
                        // L_CheckCanEvolve and a miss goes to L_SetItemFlag; with a zero argument,
                        // 118 is looked up through L_FindItem.
                        ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 20, 3490107398u);
                        lhs = ctx.R3;
                        rhs = 0;
                        result = lhs - rhs;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R4, 3496530024u);
                            ctx.Z = ctx.R0 - 118 == 0;
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_CheckCanEvolve;
                            }
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 1, 3496333413u);
                            ctx.Z = ctx.R0 - 118 == 0;
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_CheckCanEvolve;
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_SetItemFlag;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 118;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_FindItem;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R0 - 5 == 0;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                        ctx.R3 = ctx.R8;
                        // Code 5 passes only when the byte at input+24 is unsigned-greater than
                        // the byte at input+26, C set and Z clear; 5 against 3 passes, while 3
                        // against 3 goes to L_NextEntry with no bit raised.
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R3 + 24, 1116226184u);
                        ctx.R1 = AGBModern.Memory.Read8(ctx.R3 + 26, 3629897819u);
                        lhs = ctx.R0;
                        rhs = ctx.R1;
                        result = lhs - rhs;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        if (ctx.C && !ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_CheckCanEvolve;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_NextEntry;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R0 - 6 == 0;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                        ctx.R2 = ctx.R8;
                        // Code 6 passes only when the byte at input+24 is unsigned-lower than the
                        // byte at input+26, carry clear; equal bytes fail and go to L_NextEntry.
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 24, 1117274776u);
                        ctx.R3 = AGBModern.Memory.Read8(ctx.R2 + 26, 3545486163u);
                        ctx.C = ctx.R0 >= ctx.R3;
                        if (!ctx.C)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_CheckCanEvolve;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_NextEntry;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R0 - 7 == 0;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                        ctx.R1 = ctx.R8;
                        // Code 7 passes only when the bytes at input+24 and input+26 are equal;
                        // otherwise the entry is dropped with no bit raised.
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R1 + 24, 1116750480u);
                        ctx.R2 = AGBModern.Memory.Read8(ctx.R1 + 26, 3494629451u);
                        ctx.Z = ctx.R0 - ctx.R2 == 0;
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_CheckCanEvolve;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_NextEntry;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R0 - 8 == 0;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // Code 8 follows the same pattern as code 4 with the value 48: a match in
                        // R4+0 or R4+1, else L_SetItemFlag, or an inventory lookup when the byte
                        // argument is zero.
                        ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 20, 3490107398u);
                        lhs = ctx.R3;
                        rhs = 0;
                        result = lhs - rhs;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R4, 3494039618u);
                            ctx.Z = ctx.R0 - 48 == 0;
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_CheckCanEvolve;
                            }
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 1, 3493843007u);
                            ctx.Z = ctx.R0 - 48 == 0;
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_CheckCanEvolve;
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_SetItemFlag;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 48;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_FindItem;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Code 9 check; any code that is not 4 to 9 continues at
                    // L_CheckRemainingMethods.
                    ctx.Z = ctx.R0 - 9 == 0;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_CheckRemainingMethods;
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // Code 9 uses the value 49: a zero byte argument jumps to L_UseItem49 for an
                    // inventory lookup, otherwise a match at R4+0 or R4+1 passes and a miss falls
                    // through into L_SetItemFlag.
                    ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 20, 3490369546u);
                    lhs = ctx.R3;
                    rhs = 0;
                    result = lhs - rhs;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_UseItem49;
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R4, 3493122100u);
                    ctx.Z = ctx.R0 - 49 == 0;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_CheckCanEvolve;
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 1, 3492925489u);
                    ctx.Z = ctx.R0 - 49 == 0;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_CheckCanEvolve;
                    }
                // ORs 8 from R10 into R4+4 and jumps past L_CheckCanEvolve, so the entry is
                // neither marked nor recorded even though R9 is not set on this path.
                L_SetItemFlag:
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    ctx.R0 = LibRecomp.Loads.Halfword(ctx.R4 + 4, 1124614920u);
                    ctx.R1 = ctx.R10;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    AGBModern.Memory.Write16(ctx.R4 + 4, (ushort)(ctx.R0));
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_NextEntry;
                // Loads 49 as the FindItemInInventory argument and falls into L_FindItem, joining
                // codes 4 and 8, which arrive with 118 or 48 already in R0.
                L_UseItem49:
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 49;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                L_FindItem:
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808F676 + 1;
                    Funcs.FindItemInInventory(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F676))
                        return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // A FindItemInInventory result of zero or above passes to L_CheckCanEvolve; a
                    // negative result ORs 8 into R4+4 and skips to L_NextEntry.
                    lhs = ctx.R0;
                    rhs = 0;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N == ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_CheckCanEvolve;
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    ctx.R0 = LibRecomp.Loads.Halfword(ctx.R4 + 4, 1125139216u);
                    ctx.R2 = ctx.R10;
                    ctx.R0 = ctx.R0 | ctx.R2;
                    AGBModern.Memory.Write16(ctx.R4 + 4, (ushort)(ctx.R0));
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_NextEntry;
                L_CheckRemainingMethods:
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Codes 11 and 12 test bit 0 of the byte at R4+2: code 11 passes when it is
                    // clear and code 12 when it is set; a failing test goes to L_NextEntry with no
                    // bit raised.
                    ctx.Z = ctx.R0 - 11 == 0;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = AGBModern.Memory.Read8(ctx.R4 + 2, 1074282504u);
                        ctx.R0 = 1;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_CheckCanEvolve;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_NextEntry;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R0 - 12 == 0;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = AGBModern.Memory.Read8(ctx.R4 + 2, 1074282504u);
                        ctx.R0 = 1;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_CheckCanEvolve;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_NextEntry;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R0 - 10 == 0;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // Code 10 with a nonzero byte argument passes when R4+0 or R4+1 equals 47
                        // and otherwise moves to L_NextEntry with no bit raised.
                        ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 20, 3490107398u);
                        lhs = ctx.R3;
                        rhs = 0;
                        result = lhs - rhs;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R4, 3490369546u);
                            ctx.Z = ctx.R0 - 47 == 0;
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_CheckCanEvolve;
                            }
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 1, 3490172935u);
                            ctx.Z = ctx.R0 - 47 == 0;
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_CheckCanEvolve;
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_NextEntry;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // With a zero byte argument, 47 is looked up through FindItemInInventory;
                        // a negative result sets R9 without raising any bit, so the entry is left
                        // unmarked.
                        ctx.R0 = 47;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0808F6C2 + 1;
                        Funcs.FindItemInInventory(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0808F6C2))
                            return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        lhs = ctx.R0;
                        rhs = 0;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.N == ctx.V)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R0 = 1;
                            ctx.R9 = ctx.R0;
                        }
                    }
                // Reached by entries that passed their checks and by secondary codes with no test;
                // when R9 is zero, 1 is ORed into R4+4 and the entry number is written to R4+6, so
                // a later passing entry can overwrite an earlier one.
                L_CheckCanEvolve:
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R1 = ctx.R9;
                    ctx.Z = ctx.R1 == 0;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 1, 2);
                        ctx.R0 = LibRecomp.Loads.Halfword(ctx.R4 + 4, 1124614920u);
                        ctx.R1 = 1;
                        ctx.R0 = ctx.R0 | ctx.R1;
                        AGBModern.Memory.Write16(ctx.R4 + 4, (ushort)(ctx.R0));
                        ctx.R2 = ctx.R13;
                        // Only the low halfword of frame+28 is read, which equals the entry number
                        // because the stored word came from sign-extending a counter between 1 and
                        // 423.
                        ctx.R2 = LibRecomp.Loads.Halfword(ctx.R2 + 28, 2600901382u);
                        AGBModern.Memory.Write16(ctx.R4 + 6, (ushort)(ctx.R2));
                    }
                L_NextEntry:
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 2, 2, 1, 1);
                    // Advances the counter and repeats until it is signed-greater than 423, so the
                    // second pass visits entries 1 to 423 unless an unwinding return leaves early.
                    ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 24, 2466681606u);
                    ctx.R3 = ctx.R3 + 1;
                    AGBModern.Memory.Write32(ctx.R13 + 24, ctx.R3);
                    ctx.R0 = 423;
                    lhs = ctx.R3;
                    rhs = ctx.R0;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (!ctx.Z && (ctx.N == ctx.V))
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            L_Return:
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // Epilogue: drops the 32-byte frame, pops the three saved words through R3-R5 back
                // into R8-R10, then restores R4-R7 from the first push.
                ctx.R13 = ctx.R13 + 32;
                uint popBase = ctx.R13;
                ctx.R3 = AGBModern.Memory.Read32(popBase + 0, 1184974497u);
                ctx.R4 = AGBModern.Memory.Read32(popBase + 4, 1184974497u);
                ctx.R5 = AGBModern.Memory.Read32(popBase + 8, 1184974497u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(popBase, 3);
                ctx.R13 = popBase + 12;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                popBase = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(popBase + 0, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(popBase + 4, 1191200512u);
                ctx.R6 = AGBModern.Memory.Read32(popBase + 8, 1191200512u);
                ctx.R7 = AGBModern.Memory.Read32(popBase + 12, 1191200512u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(popBase, 4);
                ctx.R13 = popBase + 16;
                popBase = ctx.R13;
                // The saved LR is popped into R0, so on exit R0 holds the return address and the
                // results are only those written at R4+4 and R4+6.
                ctx.R0 = AGBModern.Memory.Read32(popBase + 0, 27722151u);
                ctx.R13 = popBase + 4;
                uint jumpTarget = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(jumpTarget, ((jumpTarget & 1) != 0));
                // A target equal to the LR seen on entry ends with a plain C# return; any other
                // target from 0x0808F46A up to 662 bytes past it throws JumpError naming this
                // method, and targets elsewhere go to Recomp.IndirectJump.
                if ((jumpTarget & 0xFFFFFFFE) != addrR14)
                {
                    if ((jumpTarget & 0xFFFFFFFE) - 0x0808F46Au < 662u)
                        throw LibRecomp.Recomp.JumpError("SetMonEvolveStatus", 0x0808F6FAu, jumpTarget);
                    LibRecomp.Recomp.IndirectJump(ctx, jumpTarget);
                }
            }
        }
    }
}
