/*
 * Calls sub_80144A4 with the address of a four-byte stack slot. Only when that call returns zero
 * does it use the value left in the slot to pick a target from a word table at 0x8033a60. Most
 * targets load a structure pointer from 0x203b33c and write a code at offsets 0x40 and 0x528. They
 * then query CountMailType or FindOpenMailSlot, or neither, and pass one of several codes to
 * SetFriendRescueMenuState. Registers, flags and the stack live in the shared RecompContext, and
 * each block adds its cost to the scheduler's Cycles. Every path ends in one epilogue that frees
 * the slot, pops the saved return address and checks it against the address the method was entered
 * with.
 */
using LibRecomp;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using System.Runtime.CompilerServices;
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// On entry it reads R13 as the stack pointer and R14 as the return address. On a normal
        /// exit R0 holds the popped return address, not a computed result, because the epilogue
        /// pops into R0.
        /// </summary>
        public static void sub_8033A2C(RecompContext ctx)
        {
            uint r7  = ctx.R14 & 0xfffffffe;
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            // Pending scheduler events are serviced only here at entry; the blocks below add
            // cycles without checking NextEvent again.
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            uint r13 = ctx.R13;
            // Pushes R14 just below the stack pointer. The next step reserves four more bytes, so
            // [R13] is the local slot and [R13+4] is the saved return address until the epilogue.
            AGBModern.Memory.Write32(r13 - 0x4, ctx.R14);
            ctx.R13 = r13 - 0x4;
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the address after the call with bit 0 set, and the resume check uses the
            // same address with bit 0 clear.
            ctx.R14 = 0x8033a37;
            Funcs.sub_80144A4(ctx);
            // If an unwind is in progress and resuming at this address fails, the method returns
            // at once, skipping everything after it, including the epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8033a36)) return;
            // Return to 0x08033A36 from 0x080144A4
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
                // Compares R0 with zero; only the Z flag is used by the branch below.
                uint r0 = ctx.R0;
                uint imm = 0x0;
                uint result = r0 - imm;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = r0 >= imm;
                ctx.V = (int)((r0 ^ imm) & (r0 ^ result)) < 0;
            }
            // A zero result continues to the table dispatch; any nonzero result goes straight to
            // the epilogue with no memory writes.
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_0x08033a3c;
            } else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_0x08033b86;
            }
        L_0x08033a3c:
            Cycles += 3 + ROMFetch(3, 2, 2, 2, 1);
            // R2 keeps 0x203b33c through the dispatch, and each case block reloads the structure
            // pointer through it rather than reusing R1.
            ctx.R2 = 0x203b33c;
            ctx.R1 = Word(ctx.R2, 0x64086408);
            ctx.R0 = 0x8;
            // Offset 0x40 gets 8 before the range check, so this write happens even when the slot
            // value is out of range and the method exits.
            AGBModern.Memory.Write32(ctx.R1 + 0x40, ctx.R0);
            ctx.R0 = Word(ctx.R13, 0x28112811);
            // Rebases the slot value so that 3 becomes index 0.
            ctx.R0 = ctx.R0 - 0x3;
            {
                // Unsigned compare against 0x11. Slot values 3 to 20 give indices 0 to 17. A value
                // of 2 wraps to 0xFFFFFFFF and 21 gives 18; both fail the check.
                uint r0 = ctx.R0;
                uint imm = 0x11;
                uint result = r0 - imm;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = r0 >= imm;
                ctx.V = (int)((r0 ^ imm) & (r0 ^ result)) < 0;
            }
            // Taken when the index is at most 0x11 unsigned (C clear or Z set); larger indices
            // exit through the epilogue.
            if (!ctx.C || ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_0x08033a4e;
            } else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_0x08033b86;
            }
        L_0x08033a4e:
            Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
            // Scales the index to a word offset into the table at 0x8033a60. For example, slot
            // value 5 gives index 2, offset 8, and the entry at 0x8033a68.
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 0x8033a60;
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
            // The word read from the table is the branch target itself, not an index.
            ctx.R0 = Word(ctx.R0, 0xb33cb33c);
            uint target = ctx.R0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // Bit 0 of the target is ignored when matching. Only these eight addresses are
            // accepted, and any other value throws SwitchError naming this method and 0x08033a56.
            switch (target & 0xfffffffe) {
                case 0x8033aa8: goto L_0x08033aa8;
                case 0x8033aca: goto L_0x08033aca;
                case 0x8033aec: goto L_0x08033aec;
                case 0x8033b14: goto L_0x08033b14;
                case 0x8033b3e: goto L_0x08033b3e;
                case 0x8033b68: goto L_0x08033b68;
                case 0x8033b80: goto L_0x08033b80;
                case 0x8033b86: goto L_0x08033b86;
                default: throw Recomp.SwitchError("sub_8033A2C", 0x08033a56, target);
            }
        // Writes code 2 at offset 0x40 and 0x11 at offset 0x528, then calls CountMailType with 1.
        // A zero count leads to menu state 0x22 at L_0x08033b0c; otherwise it leads to 0x31.
        L_0x08033aa8:
            Cycles += 1 + ROMFetch(5, 2, 3, 0, 1);
            ctx.R0 = Word(ctx.R2, 0x64019401);
            ctx.R1 = 0x2;
            AGBModern.Memory.Write32(ctx.R0 + 0x40, ctx.R1);
            ctx.R1 = 0xa5;
            // 0xa5 shifted left by 3 is 0x528, the second offset written in every case block that
            // adds it.
            ctx.R1 = ctx.R1 << 3;
            {
                uint a = ctx.R0;
                uint b = ctx.R1;
                uint result = a + b;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                ctx.R0 = result;
            }
            ctx.R1 = 0x11;
            AGBModern.Memory.Write32(ctx.R0, ctx.R1);
            ctx.R0 = 0x1;
            {
                uint r0 = ctx.R0;
                uint result = r0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8033abf;
            Funcs.CountMailType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8033abe)) return;
            // Return to 0x08033ABE from CountMailType
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
                uint r0 = ctx.R0;
                uint imm = 0x0;
                uint result = r0 - imm;
                ctx.Z = result == 0;
                ctx.C = r0 >= imm;
                ctx.V = (int)((r0 ^ imm) & (r0 ^ result)) < 0;
            }
            // Z here reflects the count returned in R0, since comparing with zero leaves C set and
            // only Z drives the choice.
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_0x08033b0c;
            } else {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0x31;
                {
                    uint r0 = ctx.R0;
                    uint result = r0;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8033ac9;
                Funcs.SetFriendRescueMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8033ac8)) return;
                // Return to 0x08033AC8 from SetFriendRescueMenuState
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_0x08033b86;
            }
        // Writes 3 at both offset 0x40 and offset 0x528, reusing R1 for the second store.
        L_0x08033aca:
            Cycles += 1 + ROMFetch(2, 2, 4, 0, 1);
            ctx.R0 = Word(ctx.R2, 0x64019401);
            ctx.R1 = 0x3;
            AGBModern.Memory.Write32(ctx.R0 + 0x40, ctx.R1);
            ctx.R2 = 0xa5;
            ctx.R2 = ctx.R2 << 3;
            {
                uint a = ctx.R0;
                uint b = ctx.R2;
                uint result = a + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                ctx.R0 = result;
            }
            AGBModern.Memory.Write32(ctx.R0, ctx.R1);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8033add;
            // Nothing reloads R0 before this call, so FindOpenMailSlot receives the structure
            // pointer plus 0x528.
            Funcs.FindOpenMailSlot(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8033adc)) return;
            // Return to 0x08033ADC from FindOpenMailSlot
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R1 = 0x1;
            // R1 becomes 0xFFFFFFFF (0 minus 1), the value the result is compared with.
            ctx.R1 = 0 - ctx.R1;
            {
                uint r0 = ctx.R0;
                uint r1 = ctx.R1;
                uint result = r0 - r1;
                ctx.Z = result == 0;
                ctx.C = r0 >= r1;
                ctx.V = (int)((r0 ^ r1) & (r0 ^ result)) < 0;
            }
            // Any result other than 0xFFFFFFFF goes to L_0x08033b36 for state 0xe. Only 0xFFFFFFFF
            // falls through to state 0xf.
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_0x08033b36;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 0xf;
            {
                uint r0 = ctx.R0;
                uint result = r0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8033aeb;
            Funcs.SetFriendRescueMenuState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8033aea)) return;
            // Return to 0x08033AEA from SetFriendRescueMenuState
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_0x08033b86;
        // Writes 4 at both offsets and calls CountMailType with 4. A zero count shares state 0x22
        // with the first case block; otherwise state 0x1c is set.
        L_0x08033aec:
            Cycles += 1 + ROMFetch(4, 2, 3, 0, 1);
            ctx.R0 = Word(ctx.R2, 0x64019401);
            ctx.R1 = 0x4;
            AGBModern.Memory.Write32(ctx.R0 + 0x40, ctx.R1);
            ctx.R2 = 0xa5;
            ctx.R2 = ctx.R2 << 3;
            {
                uint a = ctx.R0;
                uint b = ctx.R2;
                uint result = a + b;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                ctx.R0 = result;
            }
            AGBModern.Memory.Write32(ctx.R0, ctx.R1);
            ctx.R0 = 0x4;
            {
                uint r0 = ctx.R0;
                uint result = r0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8033b01;
            Funcs.CountMailType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8033b00)) return;
            // Return to 0x08033B00 from CountMailType
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
                uint r0 = ctx.R0;
                uint imm = 0x0;
                uint result = r0 - imm;
                ctx.Z = result == 0;
                ctx.C = r0 >= imm;
                ctx.V = (int)((r0 ^ imm) & (r0 ^ result)) < 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_0x08033b0c;
            } else {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0x1c;
                {
                    uint r0 = ctx.R0;
                    uint result = r0;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8033b0b;
                Funcs.SetFriendRescueMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8033b0a)) return;
                // Return to 0x08033B0A from SetFriendRescueMenuState
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_0x08033b86;
            }
        // Shared tail for a zero count from the blocks at L_0x08033aa8 and L_0x08033aec: sets menu
        // state 0x22, then exits.
        L_0x08033b0c:
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 0x22;
            {
                uint r0 = ctx.R0;
                uint result = r0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8033b13;
            Funcs.SetFriendRescueMenuState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8033b12)) return;
            // Return to 0x08033B12 from SetFriendRescueMenuState
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_0x08033b86;
        // Writes 5 at offset 0x40 and 0x12 at offset 0x528, then calls CountMailType with 5. A
        // zero count goes to the shared state 0xe tail; otherwise state 0x3d is set.
        L_0x08033b14:
            Cycles += 1 + ROMFetch(5, 2, 3, 0, 1);
            ctx.R0 = Word(ctx.R2, 0x64019401);
            ctx.R1 = 0x5;
            AGBModern.Memory.Write32(ctx.R0 + 0x40, ctx.R1);
            ctx.R1 = 0xa5;
            ctx.R1 = ctx.R1 << 3;
            {
                uint a = ctx.R0;
                uint b = ctx.R1;
                uint result = a + b;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                ctx.R0 = result;
            }
            ctx.R1 = 0x12;
            AGBModern.Memory.Write32(ctx.R0, ctx.R1);
            ctx.R0 = 0x5;
            {
                uint r0 = ctx.R0;
                uint result = r0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8033b2b;
            Funcs.CountMailType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8033b2a)) return;
            // Return to 0x08033B2A from CountMailType
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
                uint r0 = ctx.R0;
                uint imm = 0x0;
                uint result = r0 - imm;
                ctx.Z = result == 0;
                ctx.C = r0 >= imm;
                ctx.V = (int)((r0 ^ imm) & (r0 ^ result)) < 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_0x08033b36;
            } else {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0x3d;
                {
                    uint r0 = ctx.R0;
                    uint result = r0;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8033b35;
                Funcs.SetFriendRescueMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8033b34)) return;
                // Return to 0x08033B34 from SetFriendRescueMenuState
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_0x08033b86;
            }
        // Shared tail for state 0xe, reached from the FindOpenMailSlot test and from a zero count
        // in the block at L_0x08033b14.
        L_0x08033b36:
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 0xe;
            {
                uint r0 = ctx.R0;
                uint result = r0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8033b3d;
            Funcs.SetFriendRescueMenuState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8033b3c)) return;
            // Return to 0x08033B3C from SetFriendRescueMenuState
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_0x08033b86;
        // Writes 6 at offset 0x40 and 0x13 at offset 0x528, then calls CountMailType with 5, the
        // same argument as the previous block.
        L_0x08033b3e:
            Cycles += 1 + ROMFetch(5, 2, 3, 0, 1);
            ctx.R0 = Word(ctx.R2, 0x64019401);
            ctx.R1 = 0x6;
            AGBModern.Memory.Write32(ctx.R0 + 0x40, ctx.R1);
            ctx.R2 = 0xa5;
            ctx.R2 = ctx.R2 << 3;
            {
                uint a = ctx.R0;
                uint b = ctx.R2;
                uint result = a + b;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                ctx.R0 = result;
            }
            ctx.R1 = 0x13;
            AGBModern.Memory.Write32(ctx.R0, ctx.R1);
            ctx.R0 = 0x5;
            {
                uint r0 = ctx.R0;
                uint result = r0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8033b55;
            Funcs.CountMailType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8033b54)) return;
            // Return to 0x08033B54 from CountMailType
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
                uint r0 = ctx.R0;
                uint imm = 0x0;
                uint result = r0 - imm;
                ctx.Z = result == 0;
                ctx.C = r0 >= imm;
                ctx.V = (int)((r0 ^ imm) & (r0 ^ result)) < 0;
            }
            // The test is reversed compared with the other count checks: a nonzero count goes to
            // state 0x5b, and a zero count falls through to state 0x51.
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_0x08033b60;
            } else {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0x51;
                {
                    uint r0 = ctx.R0;
                    uint result = r0;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8033b5f;
                Funcs.SetFriendRescueMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8033b5e)) return;
                // Return to 0x08033B5E from SetFriendRescueMenuState
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_0x08033b86;
            }
        L_0x08033b60:
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 0x5b;
            {
                uint r0 = ctx.R0;
                uint result = r0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8033b67;
            Funcs.SetFriendRescueMenuState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8033b66)) return;
            // Return to 0x08033B66 from SetFriendRescueMenuState
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_0x08033b86;
        // Writes 7 at offset 0x40 and 0x14 at offset 0x528, then sets menu state 0x52 with no
        // query.
        L_0x08033b68:
            Cycles += 1 + ROMFetch(5, 2, 3, 0, 1);
            ctx.R0 = Word(ctx.R2, 0x64019401);
            ctx.R1 = 0x7;
            AGBModern.Memory.Write32(ctx.R0 + 0x40, ctx.R1);
            ctx.R1 = 0xa5;
            ctx.R1 = ctx.R1 << 3;
            {
                uint a = ctx.R0;
                uint b = ctx.R1;
                uint result = a + b;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                ctx.R0 = result;
            }
            ctx.R1 = 0x14;
            AGBModern.Memory.Write32(ctx.R0, ctx.R1);
            ctx.R0 = 0x52;
            {
                uint r0 = ctx.R0;
                uint result = r0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8033b7f;
            Funcs.SetFriendRescueMenuState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8033b7e)) return;
            // Return to 0x08033B7E from SetFriendRescueMenuState
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_0x08033b86;
        L_0x08033b80:
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 0x1;
            {
                uint r0 = ctx.R0;
                uint result = r0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8033b87;
            Funcs.SetFriendRescueMenuState(ctx);
            // The unwind check uses 0x8033b86, the epilogue's own address, because the call here
            // is the last step before it.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8033b86)) return;
            // Return to 0x08033B86 from SetFriendRescueMenuState
        L_0x08033b86:
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // Releases the four-byte slot so R13 points at the saved return address.
            ctx.R13 = ctx.R13 + 0x4;
            uint r13_60 = ctx.R13;
            uint r13_61 = r13_60;
            // Pops the return address saved on entry into R0, then restores R13 to its value at
            // entry.
            ctx.R0 = AGBModern.Memory.Read32(r13_61, 0xb500b500);
            ctx.R13 = r13_60 + 0x4;
            uint r15 = ctx.R0;
            // The jump is charged before the target is checked, with bit 0 of the popped value
            // giving the instruction state.
            Cycles += JumpCycles(r15, (r15 & 1) != 0);
            // When the popped address matches the one saved on entry, the method simply returns to
            // its C# caller.
            if ((r15 & 0xfffffffe) != r7) {
                // Unsigned subtraction turns this into a span test: targets from 0x8033a2e up to
                // 0x8033b8b (0x8033a2e plus 0x15e, minus one) throw JumpError. Lower addresses
                // wrap to large values and fall outside the span.
                if ((r15 & 0xfffffffe) - 0x8033a2e < 0x15e)
                    throw Recomp.JumpError("sub_8033A2C", 0x08033b8a, r15);
                // Any other mismatched target is handed to IndirectJump instead of returning
                // normally.
                Recomp.IndirectJump(ctx, r15);
            }
        }
    }
}
