/*
 * Runs three Thumb routines on a RecompContext, adding instruction-fetch costs to Scheduler.Cycles
 * as each block runs. HandleEvents is called at entry only when Cycles has reached NextEvent.
 * sub_80295A8 and sub_8029668 reserve a stack word, pass its address to sub_80144A4, and choose
 * whether to call SetFriendRescueCounterState based on the result. sub_80295D8 branches on the
 * result of sub_8030768, and some of its paths write through the pointer stored at 0x203B2C0. Each
 * routine saves lr on the emulated stack and may return early after any call while unwinding, then
 * leaves by popping the saved lr into r0 and treating it as a jump target.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Passes the address of a 4-byte stack slot to sub_80144A4. When that call returns 0, it
        /// reads the slot and picks a SetFriendRescueCounterState argument: a slot value of 8 gives
        /// 8, 9 or 10 gives 1, and any other value makes no call.
        /// </summary>
        public static void sub_80295A8(RecompContext ctx) {
            // Taken before R14 is reused for calls, with bit 0 (the Thumb state bit) cleared. The
            // bx at the end compares the popped lr against it with the same bit cleared.
            uint returnAddress = ctx.R14 & ~1U; // Force align return address
            // In this routine, events are serviced only here. Later blocks add cycles without
            // checking NextEvent again.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // push {lr}
            {
                // The stack grows downward: the new slot address is computed, lr is stored there,
                // and only then is R13 moved.
                uint r13_value = ctx.R13 - 4;
                Write32(r13_value, ctx.R14);
                ctx.R13 = r13_value;
            }
            // sub sp, #4
            ctx.R13 = (ctx.R13 - 4);
            // mov r0, sp
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // lr gets the next instruction address with bit 0 set. r0 holds the address of the
            // 4-byte slot reserved just above.
            ctx.R14 = 0x80295B2 + 1;
            sub_80144A4(ctx);
            // If unwinding is in progress and TryResumeAt rejects this address, the method returns
            // at once without popping its stack words.
            if (IsUnwinding && !TryResumeAt(0x80295B2)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r0, #0
            {
                // Full subtraction flags: with b = 0, C is always set and V is always clear, since
                // (a ^ 0) & (a ^ a) is 0.
                uint a = ctx.R0;
                uint b = 0;
                uint result = a - b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = a >= b;
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
            }
            // bne 0x80295D2
            if (ctx.Z == false)
            {
                // A nonzero result from sub_80144A4 skips every counter update and goes to the
                // epilogue.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80295D2;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            {
                // ldr r0, [sp]
                uint r13_value = ctx.R13;
                // Reads the word in the slot whose address was passed in r0; sp has not moved
                // since then.
                uint temp_r0 = Loads.Word(r13_value, 3506688259);
                ctx.R0 = temp_r0;
            }
            // cmp r0, #8
            {
                // This compare leaves N as it was; bne reads only Z, and the compare at L_80295C4
                // recomputes all flags before blt reads N.
                uint a = ctx.R0;
                uint b = 8;
                uint result = a - b;
                ctx.Z = result == 0;
                ctx.C = a >= b;
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
            }
            // bne 0x80295C4
            if (ctx.Z == false)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Any slot value other than 8 is range-checked at L_80295C4.
                goto L_80295C4;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r0, #8
            {
                // A slot value of exactly 8 sets the counter state to 8.
                uint result = 8;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80295C2 + 1;
            SetFriendRescueCounterState(ctx);
            // Same early return as after the first call, keyed on this call's return address.
            if (IsUnwinding && !TryResumeAt(0x80295C2)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Skips the second call, so the value-8 case makes only one
            // SetFriendRescueCounterState call.
            goto L_80295D2;
            L_80295C4:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r0, #8
            {
                // Signed range test: for r0 = 9, the result is 1 with N = 0 and V = 0, so blt is
                // not taken.
                uint a = ctx.R0;
                uint b = 8;
                uint result = a - b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = a >= b;
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
            }
            // blt 0x80295D2
            if (ctx.N != ctx.V)
            {
                // Taken when N != V, meaning r0 < 8 as a signed value. For example, 0xFFFFFFFF
                // (-1) gives a result of -9 with N = 1 and V = 0.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80295D2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r0, #0xa
            {
                uint a = ctx.R0;
                uint b = 10;
                uint result = a - b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = a >= b;
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
            }
            // bgt 0x80295D2
            if (ctx.Z == false && ctx.N == ctx.V)
            {
                // Taken when r0 > 10 signed: r0 = 11 gives result 1 with Z = 0 and N = V = 0,
                // while r0 = 10 gives Z = 1 and falls through.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80295D2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r0, #1
            {
                // Reached only for 9 or 10 (8 left earlier), so both map to counter state 1.
                uint result = 1;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address equals L_80295D2, so after this call execution flows directly
            // into the epilogue.
            ctx.R14 = 0x80295D2 + 1;
            SetFriendRescueCounterState(ctx);
            if (IsUnwinding && !TryResumeAt(0x80295D2)) {
                return;
            }
            L_80295D2:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            {
                // add sp, sp, #4
                uint r13_value = (ctx.R13 + 4);
                // Releases the 4-byte slot so that R13 points at the lr saved by the prologue.
                ctx.R13 = r13_value;
                r13_value = ctx.R13;
                // pop {r0}
                uint temp_r0 = Read32(r13_value, 3039868208);
                ctx.R13 = r13_value + 4;
                // The saved lr goes into r0, not the pc; the bx block below decides how to leave.
                ctx.R0 = temp_r0;
            }
            // bx r0
            {
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A target equal to the entry return address (bit 0 ignored) falls out of the
                // method, returning to the C# caller.
                if ((target & ~1U) != returnAddress) {
                    // A target inside this routine's own address span raises JumpError. Any other
                    // target is passed to IndirectJump, and this method then returns.
                    if ((target & ~1U) >= 0x80295AA && (target & ~1U) <= 0x80295D7) {
                        throw JumpError("sub_80295A8", 0x80295D6, target);
                    }
                    IndirectJump(ctx, target);
                    return;
                }
            }
        }

    }
    public static partial class Original {
        /// <summary>
        /// Calls sub_8030768 with r0 = 1 and branches on its r0: 3 goes to L_8029600, 4 to
        /// L_802961C, 2 to L_80295F4, and any other value (0, 1, or above 4 unsigned) goes straight
        /// to the epilogue.
        /// </summary>
        public static void sub_80295D8(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1U; // Force align return address
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // push {r4, r5, lr}
            {
                // r4 and r5 are saved with lr because the L_802961C path keeps values in them
                // across calls. Lower registers go to lower addresses, as push requires.
                uint bytecount = (4 * 3);
                uint r13_value = ctx.R13 - bytecount;
                Write32(r13_value + 0 * 4, ctx.R4);
                Write32(r13_value + 1 * 4, ctx.R5);
                Write32(r13_value + 2 * 4, ctx.R14);
                // The three consecutive stores are charged less by subtracting SequentialSaving
                // for this block.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_value, 3);
                ctx.R13 = r13_value;
            }
            // mov r0, #1
            {
                uint result = 1;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80295E0 + 1;
            sub_8030768(ctx);
            if (IsUnwinding && !TryResumeAt(0x80295E0)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r0, #3
            {
                // First test: a result of 3 takes beq to L_8029600.
                uint a = ctx.R0;
                uint b = 3;
                uint result = a - b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = a >= b;
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
            }
            // beq 0x8029600
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8029600;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r0, #3
            {
                // Reached only when r0 != 3, so bhi here means r0 > 3 unsigned. This compare
                // updates only Z and C, the two flags bhi reads.
                uint a = ctx.R0;
                uint b = 3;
                uint result = a - b;
                ctx.Z = result == 0;
                ctx.C = a >= b;
            }
            // bhi 0x80295EE
            if (ctx.C && !ctx.Z)
            {
                // For example, r0 = 4 gives C = 1 and Z = 0, so the branch is taken; 0xFFFFFFFF is
                // also above 3 unsigned and lands here.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80295EE;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r0, #2
            {
                // The remaining values are 0, 1 and 2; only 2 branches.
                uint a = ctx.R0;
                uint b = 2;
                uint result = a - b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = a >= b;
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
            }
            // beq 0x80295F4
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80295F4;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Results 0 and 1 make no calls and exit with r4 and r5 unchanged.
            goto L_802965E;
            L_80295EE:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r0, #4
            {
                // Here r0 > 3 unsigned; only 4 continues, and every larger value exits.
                uint a = ctx.R0;
                uint b = 4;
                uint result = a - b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = a >= b;
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
            }
            // beq 0x802961C
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_802961C;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_802965E;
            L_80295F4:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80295F8 + 1;
            // Path for result 2: r0 still holds 2 when sub_803084C is called, and the counter
            // state is then set to 1.
            sub_803084C(ctx);
            if (IsUnwinding && !TryResumeAt(0x80295F8)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r0, #1
            {
                uint result = 1;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80295FE + 1;
            SetFriendRescueCounterState(ctx);
            if (IsUnwinding && !TryResumeAt(0x80295FE)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_802965E;
            L_8029600:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8029604 + 1;
            // Path for result 3: sub_80307EC is called with r0 still 3, and the low byte of its
            // result is stored below.
            sub_80307EC(ctx);
            if (IsUnwinding && !TryResumeAt(0x8029604)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
            // ldr r1, = 0x203B2C0
            ctx.R1 = 0x203B2C0;
            {
                // ldr r1, [r1]
                uint r1_address = ctx.R1;
                // Loads the pointer held at 0x203B2C0. The byte is written 0x86 << 2 = 0x218 (536)
                // bytes past it.
                uint temp_r1 = Loads.Word(r1_address, 9568402);
                ctx.R1 = temp_r1;
            }
            // ldr r2, = 0x86
            ctx.R2 = 0x86;
            // lsl r2, r2, #2
            ctx.R2 = (ctx.R2 << 2);
            {
                uint a = ctx.R1;
                uint b = ctx.R2;
                // This add updates only C and V; r1 becomes the pointer plus 536.
                uint result = (a + b);
                ctx.C = result < a;
                ctx.V = (int)(~(a ^ b) & (b ^ result)) < 0;
                ctx.R1 = result;
            }
            // strb r0, [r1]
            {
                uint r1_address = ctx.R1;
                // Only the low 8 bits of r0 are stored; for example, 0x1FF writes 0xFF.
                byte value = (byte)ctx.R0;
                Write8(r1_address, value);
            }
            // mov r0, #0x2b
            {
                // After the store, the counter state is set to 43 (0x2B).
                uint result = 43;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8029616 + 1;
            SetFriendRescueCounterState(ctx);
            if (IsUnwinding && !TryResumeAt(0x8029616)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_802965E;
            L_802961C:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 3, 1, 1);
            // ldr r4, = 0x203B2C0
            ctx.R4 = 0x203B2C0;
            {
                // ldr r1, [r4]
                uint r4_address = ctx.R4;
                // r4 keeps 0x203B2C0 because r4 is callee-saved, so the pointer can be reloaded
                // from it after each call.
                uint temp_r1 = Loads.Word(r4_address, 1611161608);
                ctx.R1 = temp_r1;
            }
            // mov r0, #0x2a
            {
                uint result = 42;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
            }
            // Writes the 32-bit value 42 to the first word of the pointed-to block; sub_80307EC is
            // then called with r0 = 42.
            Write32(ctx.R1 + 0, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8029628 + 1;
            sub_80307EC(ctx);
            if (IsUnwinding && !TryResumeAt(0x8029628)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
            {
                // ldr r1, [r4]
                uint r4_address = ctx.R4;
                // The pointer is read again because r1 is not preserved across calls. r5 = 536 is
                // kept for the later read at the same offset.
                uint temp_r1 = Loads.Word(r4_address, 11337901);
                ctx.R1 = temp_r1;
            }
            // ldr r5, = 0x86
            ctx.R5 = 0x86;
            // lsl r5, r5, #2
            ctx.R5 = (ctx.R5 << 2);
            // add r1, r1, r5
            ctx.R1 = ctx.R1 + ctx.R5;
            // strb r0, [r1]
            {
                uint r1_address = ctx.R1;
                byte value = (byte)ctx.R0;
                // Stores the low byte of sub_80307EC's result at pointer + 536, as on the result-3
                // path but with input 42.
                Write8(r1_address, value);
            }
            // ldr r0, [r4]
            {
                uint r4_address = ctx.R4;
                uint temp_r0 = Loads.Word(r4_address, 8978569);
                ctx.R0 = temp_r0;
            }
            // mov r1, #0xef
            ctx.R1 = 239;
            // lsl r1, r1, #2
            ctx.R1 = (ctx.R1 << 2);
            {
                uint a = ctx.R0;
                // 0xEF << 2 = 0x3BC, so r0 becomes the pointer plus 956, the argument passed to
                // RestoreSavedWindows.
                uint b = ctx.R1;
                uint result = (a + b);
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = (int)(~(a ^ b) & (b ^ result)) < 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802963E + 1;
            RestoreSavedWindows(ctx);
            if (IsUnwinding && !TryResumeAt(0x802963E)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8029642 + 1;
            // ResetUnusedInputStruct runs after RestoreSavedWindows and receives whatever r0 that
            // call left.
            ResetUnusedInputStruct(ctx);
            if (IsUnwinding && !TryResumeAt(0x8029642)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // mov r0, #0
            ctx.R0 = 0;
            // mov r1, #1
            ctx.R1 = 1;
            // mov r2, #1
            {
                uint result = 1;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R2 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802964C + 1;
            // ShowWindows is called with r0 = 0, r1 = 1 and r2 = 1.
            ShowWindows(ctx);
            if (IsUnwinding && !TryResumeAt(0x802964C)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            {
                // ldr r0, [r4]
                uint r4_address = ctx.R4;
                // Reloads the pointer and adds r5 (536, preserved across the calls) to read back
                // the byte stored earlier.
                uint temp_r0 = Loads.Word(r4_address, 2013296640);
                ctx.R0 = temp_r0;
            }
            {
                uint a = ctx.R0;
                uint b = ctx.R5;
                uint result = (a + b);
                ctx.C = result < a;
                ctx.V = (int)(~(a ^ b) & (b ^ result)) < 0;
                ctx.R0 = result;
            }
            {
                // ldrb r0, [r0]
                uint r0_address = ctx.R0;
                // The byte is zero-extended into r0 and passed with r1 = 0 to sub_8030D40.
                uint temp_r0 = Read8(r0_address, 4027052039);
                ctx.R0 = temp_r0;
            }
            // mov r1, #0
            {
                uint result = 0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R1 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8029658 + 1;
            sub_8030D40(ctx);
            if (IsUnwinding && !TryResumeAt(0x8029658)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r0, #0x2c
            {
                uint result = 44;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                // The counter state is finally set to 44.
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address equals L_802965E, so this path flows directly into the epilogue.
            ctx.R14 = 0x802965E + 1;
            SetFriendRescueCounterState(ctx);
            if (IsUnwinding && !TryResumeAt(0x802965E)) {
                return;
            }
            L_802965E:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // pop {r4, r5}
                uint r13_value = ctx.R13;
                // r4 and r5 get back the values saved by the prologue. The lr word, third in the
                // block, is popped separately into r0.
                uint temp_r4 = Read32(r13_value, 1191200512);
                ctx.R4 = temp_r4;
                uint temp_r5 = Read32(r13_value + 4, 1191200512);
                ctx.R5 = temp_r5;
                // As with the push, the two consecutive reads are charged less via
                // SequentialSaving.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_value, 2);
                ctx.R13 = r13_value + 8;
                r13_value = ctx.R13;
                // pop {r0}
                uint temp_r0 = Read32(r13_value, 2998973120);
                ctx.R13 = r13_value + 4;
                ctx.R0 = temp_r0;
            }
            // bx r0
            {
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // Same exit rule as the other routines: a matching return address falls out of the
                // method.
                if ((target & ~1U) != returnAddress) {
                    // Targets between 0x80295DA and 0x8029667 lie inside this routine and raise
                    // JumpError; all others go to IndirectJump.
                    if ((target & ~1U) >= 0x80295DA && (target & ~1U) <= 0x8029667) {
                        throw JumpError("sub_80295D8", 0x8029662, target);
                    }
                    IndirectJump(ctx, target);
                    return;
                }
            }
        }

    }
    public static partial class Original {
        /// <summary>
        /// Makes the same stack-slot call to sub_80144A4 as sub_80295A8, but only reacts with
        /// SetFriendRescueCounterState(42) when the call returns 0. The slot's contents are never
        /// read here.
        /// </summary>
        public static void sub_8029668(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1U; // Force align return address
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // push {lr}
            {
                uint r13_value = ctx.R13 - 4;
                Write32(r13_value, ctx.R14);
                ctx.R13 = r13_value;
            }
            // sub sp, #4
            ctx.R13 = (ctx.R13 - 4);
            // mov r0, sp
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8029672 + 1;
            // r0 points at the 4-byte slot just reserved; lr returns to the next instruction in
            // Thumb state.
            sub_80144A4(ctx);
            if (IsUnwinding && !TryResumeAt(0x8029672)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r0, #0
            {
                uint a = ctx.R0;
                uint b = 0;
                uint result = a - b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = a >= b;
                // With b = 0, V is always clear and C always set; only Z matters for bne.
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
            }
            // bne 0x802967C
            if (ctx.Z == false)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // A nonzero result skips the counter update.
                goto L_802967C;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r0, #0x2a
            {
                uint result = 42;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address equals L_802967C, so both paths meet at the epilogue.
            ctx.R14 = 0x802967C + 1;
            SetFriendRescueCounterState(ctx);
            if (IsUnwinding && !TryResumeAt(0x802967C)) {
                return;
            }
            L_802967C:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            {
                // add sp, sp, #4
                uint r13_value = (ctx.R13 + 4);
                // Frees the slot so the next read gets the lr pushed at entry.
                ctx.R13 = r13_value;
                r13_value = ctx.R13;
                // pop {r0}
                uint temp_r0 = Read32(r13_value, 0);
                ctx.R13 = r13_value + 4;
                ctx.R0 = temp_r0;
            }
            // bx r0
            {
                uint target = ctx.R0;
                // JumpCycles charges for the jump with bit 0 of the target as the Thumb state
                // flag.
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1U) != returnAddress) {
                    // The range covers this routine's addresses after its first instruction, so a
                    // popped lr pointing back into it raises JumpError instead of jumping.
                    if ((target & ~1U) >= 0x802966A && (target & ~1U) <= 0x8029681) {
                        throw JumpError("sub_8029668", 0x8029680, target);
                    }
                    IndirectJump(ctx, target);
                    return;
                }
            }
        }

    }
}
