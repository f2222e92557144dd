/*
 * Runs a group of routines for the emulated CPU against the shared RecompContext registers, adding
 * each instruction's timing to Scheduler.Cycles and servicing due events on entry. Every routine
 * works through a pointer stored at guest address 0x203B250. One routine dispatches to ten
 * handlers on the word at offset 16 of the block that pointer addresses. Another ranks the bytes
 * at offsets 9, 7 and 8, plus two helper results, into a code. Others return the byte at offset 7,
 * free the block and zero the pointer, or store R0 at offset 16 before calling two routines. Each
 * routine ends by checking its return target against the caller's R14.
 */
using AGBModern;
using LibRecomp;
using System;
using System.Numerics;
using System.Runtime;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_801D0DC(RecompContext ctx)
        {
            // Remembers the caller's return address with bit 0 cleared. At exit the popped address
            // is compared with it, and a match means a plain return to the calling C# method.
            uint r15 = ctx.R14 & ~1U;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3);
            // Pending scheduler events run before any of the body executes, once the cycle count
            // reaches NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            
            uint sp = ctx.R13;
            // Pushes the link register: R14 is stored one word below R13, and then the stack
            // pointer is lowered to cover it.
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            
            ctx.R0 = 0x203B250;
            // R0 becomes the pointer held at 0x203B250. The next load reads the word at offset 16
            // of the block it points to, which is the switch selector.
            ctx.R0 = Loads.Word(ctx.R0, 0x280C280C);
            ctx.R0 = Loads.Word(ctx.R0 + 16, 0xD841D841);
            {
                // Compares the selector with 12 and updates only Z, C and V. N keeps its earlier
                // value.
                uint left = (ctx.R0);
                uint right = 0xC;
                uint result = left - right;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (((left ^ right) & (left ^ result)) >> 31) != 0;
            }
            // Unsigned "higher" (C set and Z clear) sends any selector above 12 to the path that
            // returns 3. For example, 13 gives C true and Z false. A selector of 12 itself falls
            // through to the table.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                goto L_801D0FC;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            
            // Each table entry is a 32-bit word, so the index is scaled by 4. For example,
            // selector 2 becomes 8, and the entry is read from 0x801D104.
            ctx.R0 <<= 2;
            ctx.R1 = 0x801D0FC;
            {
                uint left = (ctx.R0);
                uint right = (ctx.R1);
                uint result = left + right;
                ctx.N = (((result) >> 31) & 1) != 0;
                ctx.Z = result == 0;
                ctx.C = result < left;
                ctx.V = ((~(left ^ right) & (left ^ result)) >> 31) != 0;
                ctx.R0 = result;
            }
            
            // Reads the branch target for this selector from the table that starts at 0x801D0FC.
            ctx.R0 = Loads.Word(ctx.R0, 0x0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            // Bit 0 only marks the instruction set, so it is cleared before the target is matched
            // against the handler addresses.
            uint case_0 = ctx.R0 & ~1U;
            if (case_0 == 0x801D130) goto case_0_0x801d130;
            if (case_0 == 0x801D136) goto case_0_0x801d136;
            if (case_0 == 0x801D13C) goto case_0_0x801d13c;
            if (case_0 == 0x801D142) goto case_0_0x801d142;
            if (case_0 == 0x801D148) goto case_0_0x801d148;
            if (case_0 == 0x801D14E) goto case_0_0x801d14e;
            if (case_0 == 0x801D154) goto case_0_0x801d154;
            if (case_0 == 0x801D15A) goto case_0_0x801d15a;
            if (case_0 == 0x801D160) goto case_0_0x801d160;
            if (case_0 == 0x801D166) goto case_0_0x801d166;
            // A table entry of 0x801D16C leads to the same result-3 path as an out-of-range
            // selector. Any target not listed throws SwitchError, which carries the dispatch site
            // and the raw entry.
            if (case_0 == 0x801D16C) goto L_801D0FC;
            throw Recomp.SwitchError("sub_801D0DC", 0x801D0F0, ctx.R0);
            case_0_0x801d130:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            // R14 is set to the return point with bit 0 set. The callee's exit check then sees a
            // match and simply returns here.
            ctx.R14 = 0x801D135;
            Funcs.sub_801D680(ctx);
            // If an unwind is in progress and TryResumeAt does not claim this resume point, the
            // method returns at once so the unwind continues up the C# stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D134)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            // Every handler case joins at L_801D120, so the routine returns 0 whatever the handler
            // left in R0.
            goto L_801D120;
            case_0_0x801d136:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            ctx.R14 = 0x801D13B;
            Funcs.sub_801D760(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D13A)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            goto L_801D120;
            case_0_0x801d13c:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            ctx.R14 = 0x801D141;
            Funcs.sub_801D77C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D140)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            goto L_801D120;
            case_0_0x801d142:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            ctx.R14 = 0x801D147;
            Funcs.sub_801D798(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D146)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            goto L_801D120;
            case_0_0x801d148:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            ctx.R14 = 0x801D14D;
            Funcs.sub_801D7CC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D14C)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            goto L_801D120;
            case_0_0x801d14e:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            ctx.R14 = 0x801D153;
            Funcs.sub_801D808(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D152)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            goto L_801D120;
            case_0_0x801d154:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            ctx.R14 = 0x801D159;
            Funcs.sub_801D824(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D158)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            goto L_801D120;
            case_0_0x801d15a:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            ctx.R14 = 0x801D15F;
            Funcs.sub_801D840(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D15E)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            goto L_801D120;
            case_0_0x801d160:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            ctx.R14 = 0x801D165;
            Funcs.sub_801D85C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D164)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            goto L_801D120;
            case_0_0x801d166:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            ctx.R14 = 0x801D16B;
            Funcs.sub_801D878(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D16A)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            goto L_801D120;
            L_801D0FC:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
            // The result is 3. N and Z are set from it in the same way a flag-setting move would
            // set them.
            ctx.R0 = 3;
            {
                uint val = (ctx.R0);
                ctx.N = (((val) >> 31) & 1) != 0;
                ctx.Z = val == 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            goto L_801D12E;
            L_801D120:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0);
            // The result is 0, reached only after one of the ten handlers has returned normally.
            ctx.R0 = 0;
            {
                uint val = (ctx.R0);
                ctx.N = (((val) >> 31) & 1) != 0;
                ctx.Z = val == 0;
            }
            L_801D12E:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint sp0 = ctx.R13;
            uint addr = sp0;
            // Pops the saved return address into R1 rather than straight into the program counter,
            // so it can be checked before the jump.
            ctx.R1 = Memory.Read32(addr);
            ctx.R13 = sp0 + 4;
            uint target = ctx.R1;
            // Bit 0 of the target selects which instruction set the jump timing is charged for.
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1U) != r15) {
                // The unsigned subtraction tests whether the target lies in [0x801D0DE,
                // 0x801D0DE+152), inside this routine, where no entry is possible, so it throws.
                // For example, 0x801D120 gives 0x42, which is below 152. A target below the base
                // wraps to a large value and goes to IndirectJump.
                if ((target & ~1U) - 0x801D0DEU < 152) {
                    throw Recomp.JumpError("sub_801D0DC", 0x801D174, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        public static void sub_801D178(RecompContext ctx)
        {
            uint r15 = ctx.R14 & ~1U;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            
            uint sp = ctx.R13;
            // Pushes R4 and the link register as a pair. SequentialSaving then refunds cycles
            // because the two stores are sequential.
            Memory.Write32(sp - 8, ctx.R4);
            Memory.Write32(sp - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 8, 2);
            ctx.R13 = sp - 8;
            
            ctx.R0 = 0x203B250;
            // The block pointer is kept in R4, which this routine saves and restores. Later reads
            // at offsets 7, 8 and 12 after the calls rely on R4 still holding it.
            ctx.R4 = Loads.Word(ctx.R0, 0x28002800);
            // Checks run in a fixed priority. A nonzero byte at offset 9 returns 2, then offset 7
            // returns 3, then offset 8 returns 1. Only when all three are zero are the helper
            // calls made.
            ctx.R0 = Memory.Read8(ctx.R4 + 9, 0xD003D003);
            {
                uint left = (ctx.R0);
                uint right = 0;
                uint result = left - right;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (((left ^ right) & (left ^ result)) >> 31) != 0;
            }
            // Z set means the byte was zero, so that case does not apply and the next check runs.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                goto not_zf_801D1B6;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
            ctx.R0 = 2;
            {
                uint val = (ctx.R0);
                ctx.N = (((val) >> 31) & 1) != 0;
                ctx.Z = val == 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            goto L_801D1AE;
            not_zf_801D1B6:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            
            ctx.R0 = Memory.Read8(ctx.R4 + 7, 0xD001D001);
            {
                uint left = (ctx.R0);
                uint right = 0;
                uint result = left - right;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (((left ^ right) & (left ^ result)) >> 31) != 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                goto not_zf_801D1F6;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
            ctx.R0 = 3;
            {
                uint val = (ctx.R0);
                ctx.N = (((val) >> 31) & 1) != 0;
                ctx.Z = val == 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            goto L_801D1AE;
            not_zf_801D1F6:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            
            ctx.R0 = Memory.Read8(ctx.R4 + 8, 0xD001D001);
            {
                uint left = (ctx.R0);
                uint right = 0;
                uint result = left - right;
                ctx.N = (((result) >> 31) & 1) != 0;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (((left ^ right) & (left ^ result)) >> 31) != 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                goto not_zf_801D22E;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
            ctx.R0 = 1;
            {
                uint val = (ctx.R0);
                ctx.N = (((val) >> 31) & 1) != 0;
                ctx.Z = val == 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            goto L_801D1AE;
            not_zf_801D22E:
            
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            ctx.R14 = 0x801D1A5;
            // GetLeaderMon1 leaves its result in R0. It is compared with the word at offset 12 of
            // the block.
            Funcs.GetLeaderMon1(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D1A4)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4 + 12, 0xD10DD10D);
            {
                uint left = (ctx.R1);
                uint right = (ctx.R0);
                uint result = left - right;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (((left ^ right) & (left ^ result)) >> 31) != 0;
            }
            // If the two words differ, the result is 4 at once.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                goto result_4;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0);
            // The value 7 is the argument passed in R0 to sub_80A7AE8.
            ctx.R0 = 7;
            {
                uint val = (ctx.R0);
                ctx.N = (((val) >> 31) & 1) != 0;
                ctx.Z = val == 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            ctx.R14 = 0x801D1B1;
            Funcs.sub_80A7AE8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D1B0)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0);
            // Shifting left by 16 moves bit 15 of the result into the sign bit. Comparing with 0
            // leaves V clear, so N != V holds exactly when that bit was set. For example, 0xFFFF
            // becomes 0xFFFF0000, N is 1, and the result is 0.
            ctx.R0 <<= 16;
            {
                uint left = (ctx.R0);
                uint right = 0;
                uint result = left - right;
                ctx.N = (((result) >> 31) & 1) != 0;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (((left ^ right) & (left ^ result)) >> 31) != 0;
            }
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                goto neither_zf_801D196;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            ctx.R14 = 0x801D1BB;
            Funcs.GetPartnerMon2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D1BA)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // Loads a halfword from the address GetPartnerMon2 returned, then isolates bit 1 with
            // a shift and a mask. For example, 0x0002 gives 1, so the result is 0. A value of
            // 0x0005 gives 0, so the result is 4.
            ctx.R0 = Loads.Halfword(ctx.R0, 0x21012101);
            ctx.R0 >>= 1;
            ctx.R1 = 1;
            {
                uint tmp = (ctx.R0);
                uint mask = (ctx.R1);
                ctx.R0 = tmp & mask;
            }
            {
                uint left = (ctx.R0);
                uint right = 0;
                uint result = left - right;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (((left ^ right) & (left ^ result)) >> 31) != 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                goto neither_zf_801D196;
            }
            // Reached when the offset-12 word differs from GetLeaderMon1's result, or when bit 1
            // of the halfword is clear.
            result_4:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
            ctx.R0 = 4;
            {
                uint val = (ctx.R0);
                ctx.N = (((val) >> 31) & 1) != 0;
                ctx.Z = val == 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            goto L_801D1AE;
            neither_zf_801D196:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0);
            ctx.R0 = 0;
            {
                uint val = (ctx.R0);
                ctx.N = (((val) >> 31) & 1) != 0;
                ctx.Z = val == 0;
            }
            L_801D1AE:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint sp0 = ctx.R13;
            uint addr = sp0;
            // Restores R4 and then the return address, in the reverse of the push order, moving
            // the stack pointer up one word each time.
            ctx.R4 = Memory.Read32(addr, 0x47084708);
            ctx.R13 = sp0 + 4;
            uint sp1 = ctx.R13;
            uint addr0 = sp1;
            ctx.R1 = Memory.Read32(addr0);
            ctx.R13 = sp1 + 4;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1U) != r15) {
                // Targets inside this routine's 88-byte window starting at 0x801D17A throw.
                // Anything else that differs from the caller's address continues through
                // IndirectJump.
                if ((target & ~1U) - 0x801D17AU < 88) {
                    throw Recomp.JumpError("sub_801D178", 0x801D1D0, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        public static void sub_801D1D4(RecompContext ctx)
        {
            // The routine uses no stack. It returns the byte at offset 7 of the block in R0.
            uint r15 = ctx.R14 & ~1U;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            
            ctx.R0 = 0x203B250;
            ctx.R0 = Loads.Word(ctx.R0, 0x47704770);
            ctx.R0 = Memory.Read8(ctx.R0 + 7, 0xB250B250);
            {
                // Returns through R14 directly, with the same address check as the routines that
                // push, using a 10-byte window.
                uint received = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(received, (received & 1) != 0);
                if ((received & ~1U) != r15) {
                    if ((received & ~1U) - 0x801D1D6U < 10U) throw Recomp.JumpError("sub_801D1D4", 0x801D1DA, ctx.R14);
                    Recomp.IndirectJump(ctx, received);
                }
            }
        }

        public static void sub_801D1E0(RecompContext ctx)
        {
            uint r15 = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            
            uint sp = ctx.R13;
            // R4 is saved because it carries the address of the pointer slot across the MemoryFree
            // call.
            Memory.Write32(sp - 8, ctx.R4);
            Memory.Write32(sp - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 8, 2);
            ctx.R13 = sp - 8;
            
            ctx.R4 = 0x203B250;
            ctx.R2 = Loads.Word(ctx.R4, 0xD007D007);
            {
                uint left = (ctx.R2);
                uint right = 0;
                uint result = left - right;
                ctx.N = (((result) >> 31) & 1) != 0;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (((left ^ right) & (left ^ result)) >> 31) != 0;
            }
            // A zero pointer means there is nothing to free, so the routine goes straight to the
            // epilogue and leaves 0x203B254 unchanged.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                goto neither_zf_801D208;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
            ctx.R0 = 0x203B254;
            // The word at offset 20 of the block is copied to 0x203B254 before the block is
            // released, since the block cannot be read once freed.
            ctx.R1 = Loads.Word(ctx.R2 + 20, 0x1C101C10);
            Memory.Write32(ctx.R0, ctx.R1);
            {
                // Adding 0 moves the block pointer into R0 as MemoryFree's argument and sets flags
                // from it.
                uint left = (ctx.R2);
                uint right = 0;
                uint result = left + right;
                ctx.N = (((result) >> 31) & 1) != 0;
                ctx.Z = result == 0;
                ctx.C = result < left;
                ctx.V = ((~(left ^ right) & (left ^ result)) >> 31) != 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            ctx.R14 = 0x801D1F7;
            Funcs.MemoryFree(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D1F6)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            ctx.R0 = 0;
            {
                uint val = (ctx.R0);
                ctx.N = (((val) >> 31) & 1) != 0;
                ctx.Z = val == 0;
            }
            // Zeroes the pointer at 0x203B250 through the slot address in R4. A later call then
            // takes the early exit instead of freeing the same block again.
            Memory.Write32(ctx.R4, ctx.R0);
            neither_zf_801D208:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint sp0 = ctx.R13;
            uint addr = sp0;
            ctx.R4 = Memory.Read32(addr, 0x47004700);
            ctx.R13 = sp0 + 4;
            uint sp1 = ctx.R13;
            uint addr0 = sp1;
            // The return address is popped into R0 and used as the jump target, so the value in R0
            // at return is that address.
            ctx.R0 = Memory.Read32(addr0, 0xB250B250);
            ctx.R13 = sp1 + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1U) != r15) {
                // Targets in the 38-byte window of this routine starting at 0x801D1E2 throw. Other
                // mismatches continue through IndirectJump.
                if ((target & ~1U) - 0x801D1E2U < 38) {
                    throw Recomp.JumpError("sub_801D1E0", 0x801D1FE, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        public static void sub_801D208(RecompContext ctx)
        {
            uint r15 = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            
            uint sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            
            ctx.R1 = 0x203B250;
            ctx.R1 = Loads.Word(ctx.R1, 0xF000F000);
            // Stores the incoming R0 at offset 16 of the block, the same word sub_801D0DC uses as
            // its selector. The two calls below run after this store, in this order.
            Memory.Write32(ctx.R1 + 16, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            ctx.R14 = 0x801D215;
            Funcs.sub_801D220(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D214)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            ctx.R14 = 0x801D219;
            // sub_801D3A8 starts only after sub_801D220 has returned and no unwind has stopped
            // this routine.
            Funcs.sub_801D3A8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D218)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint sp0 = ctx.R13;
            uint addr = sp0;
            // The saved return address is popped into R0 and becomes the jump target.
            ctx.R0 = Memory.Read32(addr, 0xB250B250);
            ctx.R13 = sp0 + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1U) != r15) {
                // Targets in this routine's 22-byte window starting at 0x801D20A throw. Other
                // mismatches continue through IndirectJump.
                if ((target & ~1U) - 0x801D20AU < 22) {
                    throw Recomp.JumpError("sub_801D208", 0x801D21A, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
