/*
 * Emulates four Thumb routines of the guest program on a shared RecompContext. Each one charges
 * its fetches and memory accesses to the global Cycles counter and lets the scheduler run pending
 * events at entry. Each saves registers on the emulated stack, calls other Funcs routines through
 * the same context, and checks after every call whether an unwind is in progress. All four read a
 * structure whose address is stored at the fixed word 33796752, and all four can pass a new value
 * to SetWigglytuffState. Each ends by popping its saved return word and either returning normally
 * or handing that address to Recomp.IndirectJump.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;

#pragma warning disable CS8981
#pragma warning disable CS0162

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Calls sub_8023278 with R0 = 1 and branches on the R0 it returns. A result of 2 runs
        /// sub_80233A0 and then sets state 1. A result of 3 runs sub_802331C, stores its result and
        /// a GetFriendArea lookup into the shared structure, and sets state 24. Results 0, 1 and
        /// anything above 3 return with no further work.
        /// </summary>
        public static void sub_8022684(RecompContext ctx) {
            // The Thumb bit is cleared so the popped return word can be compared with it at the
            // end.
            uint lr = ctx.R14 & ~1U;
            Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Pending scheduler events run before the body once the cycle count has reached
            // NextEvent.
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            uint memAddr = sp - 8U;
            // After the push, saved R4 sits at the new SP and saved R14 at SP + 4; the epilogue
            // pops them in that order.
            Write32(memAddr, ctx.R4); // push {r4,lr}
            Write32(memAddr + 4U, ctx.R14); // push {r4,lr}
            // Cycles is reduced by the amount SequentialSaving reports for the two consecutive
            // word stores at memAddr.
            Cycles -= CPUTiming.SequentialSaving(memAddr, 2);
            ctx.R13 = sp - 8U; // push {r4,lr}
            ctx.R0 = 1U; // movs r0,#1
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address is stored with bit 0 set, the Thumb marker; TryResumeAt below
            // receives the same address with that bit clear.
            ctx.R14 = 134358669U; // bl sub_8023278
            Funcs.sub_8023278(ctx);
            // If the callee left an unwind in progress, this routine carries on only if the unwind
            // can resume at this call site; otherwise it returns at once so the unwind keeps
            // propagating to its callers.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134358668U)) {
                return;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Compares the result with 2. For R0 = 1 the difference is 0xFFFFFFFF, so N is set, Z
            // is clear and C is clear (borrow).
            uint result = ctx.R0 - 2U;
            {
                ctx.N = (int)result < 0;
                ctx.Z = result == 0U;
                ctx.C = ctx.R0 >= 2U;
                // V is set only when the operands have different signs and the result's sign
                // differs from R0's, which is the signed-overflow rule for subtraction.
                ctx.V = (int)((ctx.R0 ^ 2U) & (ctx.R0 ^ result)) < 0;
            }
            // A result equal to 2 skips the else block and takes the sub_80233A0 path after it.
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // The same comparison is repeated. R0 is known not to be 2 here, so a clear C
                // means R0 is 0 or 1, and those values return immediately.
                uint result1 = ctx.R0 - 2U;
                {
                    ctx.N = (int)result1 < 0;
                    ctx.Z = result1 == 0U;
                    ctx.C = ctx.R0 >= 2U;
                    ctx.V = (int)((ctx.R0 ^ 2U) & (ctx.R0 ^ result1)) < 0;
                }
                if (!ctx.C) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_1;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint result2 = ctx.R0 - 3U;
                {
                    ctx.N = (int)result2 < 0;
                    ctx.Z = result2 == 0U;
                    ctx.C = ctx.R0 >= 3U;
                    ctx.V = (int)((ctx.R0 ^ 3U) & (ctx.R0 ^ result2)) < 0;
                }
                // Only a result of exactly 3 reaches the sub_802331C sequence; 4 and above exit
                // through label_1.
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_1;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134358685U; // bl sub_802331C
                Funcs.sub_802331C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134358684U)) {
                    return;
                }
                Cycles += 3 + CPUTiming.ROMFetch(1, 1, 3, 2, 2);
                // R4 keeps the fixed address across the next two calls so the structure pointer
                // can be reloaded after each one.
                ctx.R4 = 33796752U; // ldr r4,[pc + 4]
                // R1 is the structure pointer stored at the fixed address; the low 16 bits of
                // sub_802331C's result go to offset 18.
                ctx.R1 = Word(ctx.R4, 0x22122212);
                Write16(ctx.R1 + 18U, (ushort)ctx.R0);
                ctx.R2 = 18U; // movs.n r2,#0x12
                {
                    ctx.N = (int)ctx.R2 < 0;
                    ctx.Z = ctx.R2 == 0;
                }
                // SignedHalfword reads the value back sign-extended, so a stored 0xFFFF reaches
                // GetFriendArea as 0xFFFFFFFF.
                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 0xFA7FFA7F);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134358699U; // bl GetFriendArea
                Funcs.GetFriendArea(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134358698U)) {
                    return;
                }
                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                // The pointer is reloaded from the fixed address rather than reused from R1 across
                // the call, and only the low byte of GetFriendArea's result is kept, at offset 16.
                ctx.R1 = Word(ctx.R4, 0x20182018);
                Write8(ctx.R1 + 16U, (byte)ctx.R0);
                // R0 = 24 is the new state passed to SetWigglytuffState.
                ctx.R0 = 24U; // movs.n r0,#0x18
                {
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134358709U; // bl SetWigglytuffState
                Funcs.SetWigglytuffState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134358708U)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Skips the result-2 block below and goes straight to the common exit.
                goto label_1;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Only a sub_8023278 result of 2 reaches this call.
            ctx.R14 = 134358721U; // bl sub_80233A0
            Funcs.sub_80233A0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134358720U)) {
                return;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // After sub_80233A0, state 1 is requested.
            ctx.R0 = 1U; // movs r0,#1
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134358727U; // bl SetWigglytuffState
            Funcs.SetWigglytuffState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134358726U)) {
                return;
            }
        // Common exit for every path: restores R4 and takes the saved return word into R0 as the
        // jump target.
        label_1:
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint sp1 = ctx.R13; // pop {r4}
            uint addr1 = sp1;
            ctx.R4 = Read32(addr1, 0x47004700); // pop {r4}
            ctx.R13 = sp1 + 4U; // pop {r4}
            uint sp2 = ctx.R13; // pop {r0}
            uint addr2 = sp2;
            ctx.R0 = Read32(addr2, 0xB500B500); // pop {r0}
            ctx.R13 = sp2 + 4U; // pop {r0}
            uint dest = ctx.R0;
            Cycles += CPUTiming.JumpCycles(dest, (dest & 1U) != 0);
            // A normal return matches lr and needs nothing more; any other address is treated as a
            // jump.
            if ((dest & ~1U) != lr) {
                // The unsigned subtraction turns this into a range test. Only targets from
                // 134358662 through 134358731 fall inside this routine and raise JumpError. A
                // lower target wraps to a huge value and goes to IndirectJump.
                if ((dest & ~1U) - 134358662U < 70U) {
                    throw Recomp.JumpError("sub_8022684", 134358730U, dest);
                }
                Recomp.IndirectJump(ctx, dest);
            }
        }

        /// <summary>
        /// Reserves a 4-byte stack slot and passes its address in R0 to sub_80144A4. When that call
        /// returns 0, sets the state taken from offset 8 of the shared structure; a nonzero result
        /// leaves the state unchanged.
        /// </summary>
        public static void WigglytuffShop_GoToFallbackState(RecompContext ctx) {
            uint lr = ctx.R14 & ~1U;
            Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp1 = ctx.R13;
            Write32(sp1 - 4U, ctx.R14); // push {lr}
            ctx.R13 = sp1 - 4U; // push {lr}
            // The slot is reserved without writing to it; sub_80144A4 receives its address, and
            // the slot is dropped on return.
            ctx.R13 = ctx.R13 - 4U; // push {r0}
            ctx.R0 = ctx.R13; // mov r0,sp
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134358743U; // bl sub_80144A4
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134358742U)) {
                return;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint result = ctx.R0 - 0U;
            {
                ctx.N = (int)result < 0;
                ctx.Z = result == 0U;
                // Comparing with zero always sets C and clears V, so only Z decides the branch
                // below.
                ctx.C = ctx.R0 >= 0U;
                ctx.V = (int)((ctx.R0 ^ 0U) & (ctx.R0 ^ result)) < 0;
            }
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                ctx.R0 = 33796752U; // ldr r0,[pc + 4]
                // Two loads: first the structure pointer from the fixed address, then the word at
                // its offset 8, which becomes SetWigglytuffState's argument.
                ctx.R0 = Word(ctx.R0, 0xF7FFF7FF);
                ctx.R0 = Word(ctx.R0 + 8U, 0xFB30FB30);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134358757U; // bl SetWigglytuffState
                Funcs.SetWigglytuffState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134358756U)) {
                    return;
                }
            }
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Drops the scratch slot before the saved return word is read.
            ctx.R13 = ctx.R13 + 4U; // pop {r0}
            uint sp2 = ctx.R13; // pop {r0}
            uint addr = sp2;
            ctx.R0 = Read32(addr, 0x00000000); // pop {r0}
            ctx.R13 = sp2 + 4U; // pop {r0}
            uint dest = ctx.R0;
            Cycles += CPUTiming.JumpCycles(dest, (dest & 1U) != 0);
            if ((dest & ~1U) != lr) {
                // Same range test as before: only targets from 134358734 through 134358767 raise
                // JumpError.
                if ((dest & ~1U) - 134358734U < 34U) {
                    throw Recomp.JumpError("WigglytuffShop_GoToFallbackState", 134358760U, dest);
                }
                Recomp.IndirectJump(ctx, dest);
            }
        }

        /// <summary>
        /// Builds a 4-byte scratch record on the stack and calls sub_8099B94 with R0 = 16, R1 = the
        /// record's address and R2 = 0. It continues only when the low byte of the result is 0. It
        /// then dispatches on the counter at offset 0x130 of the shared structure: values above 4
        /// go to the reset path, and values 0 to 4 pick a target from the table at 134358832. The
        /// reset path and both call cases all end by incrementing that counter.
        /// </summary>
        public static void sub_80226F0(RecompContext ctx) {
            uint lr = ctx.R14 & ~1U;
            Cycles += CPUTiming.ROMFetch(3, 3, 4, 2, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            uint memAddr = sp - 8U;
            Write32(memAddr, ctx.R4); // push {r4,lr}
            Write32(memAddr + 4U, ctx.R14); // push {r4,lr}
            Cycles -= CPUTiming.SequentialSaving(memAddr, 2);
            ctx.R13 = sp - 8U; // push {r4,lr}
            ctx.R13 = ctx.R13 - 4U; // push {r0}
            // R1 points at the new slot, whose four bytes become 0x80, 0x80, 0x10 and 0 in
            // ascending address order.
            ctx.R1 = ctx.R13; // mov r1,sp
            ctx.R2 = 0U; // movs.n r2,#0
            ctx.R0 = 128U; // movs.n r0,#0x80
            Write8(ctx.R1, (byte)ctx.R0); // strb r0,[r1,#0]
            Write8(ctx.R1 + 1U, (byte)ctx.R0); // strb r0,[r1,#1]
            ctx.R0 = 16U; // movs.n r0,#0x10
            {
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
            }
            Write8(ctx.R1 + 2U, (byte)ctx.R0); // strb r0,[r1,#2]
            Write8(ctx.R1 + 3U, (byte)ctx.R2); // strb r2,[r1,#3]
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134358793U; // bl sub_8099B94
            Funcs.sub_8099B94(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134358792U)) {
                return;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the result's low byte, so the zero test ignores the
            // upper bits; for example, a result of 0x100 counts as zero.
            ctx.R0 = ctx.R0 << 24;
            uint result1 = ctx.R0 - 0U;
            {
                ctx.N = (int)result1 < 0;
                ctx.Z = result1 == 0U;
                ctx.C = ctx.R0 >= 0U;
                ctx.V = (int)((ctx.R0 ^ 0U) & (ctx.R0 ^ result1)) < 0;
            }
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                ctx.R0 = 33796752U; // ldr r0,[pc + 4]
                ctx.R0 = Word(ctx.R0, 0x00490049);
                ctx.R1 = 152U; // movs.n r1,#0x98
                // 0x98 shifted left once is 0x130, the counter's offset in the structure.
                ctx.R1 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Word(ctx.R0, 0xD81ED81E);
                uint result2 = ctx.R0 - 4U;
                {
                    ctx.N = (int)result2 < 0;
                    ctx.Z = result2 == 0U;
                    ctx.C = ctx.R0 >= 4U;
                    ctx.V = (int)((ctx.R0 ^ 4U) & (ctx.R0 ^ result2)) < 0;
                }
                // This branch means unsigned higher than 4 (C set, Z clear). A counter of 5 gives
                // 5 - 4 = 1 with C set and goes to label_2; a counter of 4 sets Z and uses the
                // table.
                if (ctx.C && !ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_2;
                }
                Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // The table entry is read at counter times 4 plus the table base, so a counter of
                // 4 reads the word at 134358848.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134358832U;
                {
                    uint _op0 = ctx.R0;
                    uint _op1 = ctx.R1;
                    uint result3 = _op0 + _op1;
                    ctx.N = (int)result3 < 0;
                    ctx.Z = result3 == 0U;
                    ctx.C = result3 < _op0;
                    ctx.V = (int)((_op0 ^ result3) & (_op1 ^ result3)) < 0;
                    ctx.R0 = result3;
                }
                ctx.R0 = Word(ctx.R0, 0xB290B290);
                {
                    // The table entry is a code address. Bit 0 is masked off before matching it
                    // against the three known targets, and any other entry throws SwitchError.
                    uint __target = ctx.R0;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    uint __labelName = __target & ~1U;
                    switch (__labelName) {
                        case 134358876U:
                            goto label_2;
                        case 134358852U:
                            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                            ctx.R0 = 5U; // movs.n r0,#5
                            ctx.R1 = 2U; // movs.n r1,#2
                            {
                                ctx.N = (int)ctx.R1 < 0;
                                ctx.Z = ctx.R1 == 0;
                            }
                            // Both call cases pass R0 = 5, R1 = 2 and, in R2, the word the scratch
                            // slot holds at SP.
                            ctx.R2 = Word(ctx.R13, 0xF9D7F9D7);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134358863U; // bl sub_8099AFC
                            Funcs.sub_8099AFC(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134358862U)) {
                                return;
                            }
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // After the call, the counter increment at label_1 still runs.
                            goto label_1;
                        case 134358864U:
                            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                            ctx.R0 = 5U; // movs.n r0,#5
                            ctx.R1 = 2U; // movs.n r1,#2
                            {
                                ctx.N = (int)ctx.R1 < 0;
                                ctx.Z = ctx.R1 == 0;
                            }
                            ctx.R2 = Word(ctx.R13, 0xF981F981);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134358875U; // bl sub_8099A5C
                            Funcs.sub_8099A5C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134358874U)) {
                                return;
                            }
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto label_1;
                        default:
                            throw Recomp.SwitchError("sub_80226F0", 134358822U, __target);
                    }
                }
            // Reached for counters above 4 or through the table. Sets the state from offset 8,
            // then zeroes the counter, which label_1 immediately raises to 1.
            label_2:
                Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                ctx.R4 = 33796752U; // ldr r4,[pc + 4]
                ctx.R0 = Word(ctx.R4, 0xF7FFF7FF);
                ctx.R0 = Word(ctx.R0 + 8U, 0xFAEFFAEF);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134358887U; // bl SetWigglytuffState
                Funcs.SetWigglytuffState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134358886U)) {
                    return;
                }
                Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                ctx.R0 = Word(ctx.R4, 0x00490049);
                ctx.R1 = 152U; // movs.n r1,#0x98
                ctx.R1 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = 0U; // movs.n r1,#0
                Write32(ctx.R0, ctx.R1); // str r1,[r0,#0]
            // Reloads the structure pointer and adds 1 to the word at offset 0x130; the add wraps,
            // so 0xFFFFFFFF becomes 0 with C set.
            label_1:
                Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 1, 2);
                ctx.R0 = 33796752U; // ldr r0,[pc + 4]
                ctx.R1 = Word(ctx.R0, 0x00400040);
                ctx.R0 = 152U; // movs.n r0,#0x98
                ctx.R0 = ctx.R0 << 1;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R0 = Word(ctx.R1, 0x60086008);
                uint result4 = ctx.R0 + 1U;
                {
                    ctx.N = (int)result4 < 0;
                    ctx.Z = result4 == 0U;
                    ctx.C = result4 < ctx.R0;
                    ctx.V = (int)((ctx.R0 ^ result4) & (1U ^ result4)) < 0;
                }
                ctx.R0 = result4;
                Write32(ctx.R1, ctx.R0); // str r0,[r1,#0]
            }
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Releases the scratch slot, then restores R4 and reads the return word.
            ctx.R13 = ctx.R13 + 4U; // pop {r0}
            uint sp1 = ctx.R13; // pop {r4}
            uint addr1 = sp1;
            ctx.R4 = Read32(addr1, 0x47004700); // pop {r4}
            ctx.R13 = sp1 + 4U; // pop {r4}
            uint sp2 = ctx.R13; // pop {r0}
            uint addr2 = sp2;
            ctx.R0 = Read32(addr2, 0x00000000); // pop {r0}
            ctx.R13 = sp2 + 4U; // pop {r0}
            uint dest = ctx.R0;
            Cycles += CPUTiming.JumpCycles(dest, (dest & 1U) != 0);
            if ((dest & ~1U) != lr) {
                // JumpError is raised only for targets from 134358770 through 134358927.
                if ((dest & ~1U) - 134358770U < 158U) {
                    throw Recomp.JumpError("sub_80226F0", 134358920U, dest);
                }
                Recomp.IndirectJump(ctx, dest);
            }
        }

        /// <summary>
        /// Counts down the word at offset 0x134 of the shared structure on each call. A nonzero
        /// value is decremented and stored back; once it reaches 0, the routine instead sets the
        /// state taken from offset 8 and leaves the counter at 0. For example, a counter of 2
        /// becomes 1, then 0, and the third call changes the state.
        /// </summary>
        public static void sub_8022790(RecompContext ctx) {
            uint lr = ctx.R14 & ~1U;
            Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            Write32(sp - 4U, ctx.R14); // push {lr}
            ctx.R13 = sp - 4U; // push {lr}
            ctx.R0 = 33796752U; // ldr r0,[pc + 4]
            ctx.R2 = Word(ctx.R0, 0x00400040);
            ctx.R0 = 154U; // movs.n r0,#0x9A
            // 0x9A shifted left once is 0x134. R1 keeps that counter's address for the store
            // below, and R2 keeps the structure pointer for the offset-8 load.
            ctx.R0 = ctx.R0 << 1;
            ctx.R1 = ctx.R2 + ctx.R0;
            ctx.R0 = Word(ctx.R1, 0xD004D004);
            uint result = ctx.R0 - 0U;
            {
                ctx.N = (int)result < 0;
                ctx.Z = result == 0U;
                ctx.C = ctx.R0 >= 0U;
                ctx.V = (int)((ctx.R0 ^ 0U) & (ctx.R0 ^ result)) < 0;
            }
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // R2 still holds the structure pointer, so offset 8 is read without reloading the
                // fixed address.
                ctx.R0 = Word(ctx.R2 + 8U, 0xFAC9FAC9);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134358963U; // bl SetWigglytuffState
                Funcs.SetWigglytuffState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134358962U)) {
                    return;
                }
            }
            else {
                Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                uint result1 = ctx.R0 - 1U;
                {
                    ctx.N = (int)result1 < 0;
                    ctx.Z = result1 == 0U;
                    ctx.C = ctx.R0 >= 1U;
                    ctx.V = (int)((ctx.R0 ^ 1U) & (ctx.R0 ^ result1)) < 0;
                    ctx.R0 = result1;
                }
                // Writes back the decremented value; because 0 takes the other branch, the counter
                // never wraps below zero.
                Write32(ctx.R1, ctx.R0); // str r0,[r1,#0]
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint sp1 = ctx.R13; // pop {r0}
            uint addr = sp1;
            ctx.R0 = Read32(addr, 0x00000000); // pop {r0}
            ctx.R13 = sp1 + 4U; // pop {r0}
            uint dest = ctx.R0;
            Cycles += CPUTiming.JumpCycles(dest, (dest & 1U) != 0);
            if ((dest & ~1U) != lr) {
                // JumpError is raised only for targets from 134358930 through 134358965.
                if ((dest & ~1U) - 134358930U < 36U) {
                    throw Recomp.JumpError("sub_8022790", 134358964U, dest);
                }
                Recomp.IndirectJump(ctx, dest);
            }
        }
    }
}
