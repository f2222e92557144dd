/*
 * Two routines that drive guest code through the shared register context, guest memory and the
 * cycle scheduler. Each one saves R4 and the link register, reserves one stack word set to 0, and
 * calls sub_802C598. It then uses the pointer stored at 0x203B2F0 to call sub_8012FD8. When the
 * low byte of that result is zero, it also calls sub_8013114 with R1 holding the address of the
 * stack word. The value left in that word decides which SetJobListState sequence runs, if any.
 * Each routine ends by popping its saved link and either returning normally or passing the target
 * to IndirectJump.
 */
namespace RecompiledFuncs;

using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Uses the local word in two ways. If sub_8013114 ran and the word is not 1, the word is
        /// stored at offset 0x68 of the object pointed to by 0x203B2F0. The word is also used as a
        /// 1-based index into a seven-entry branch table at 0x802CCBC, which picks the follow-up
        /// sequence.
        /// </summary>
        public static void sub_802CC70(RecompContext ctx) {
            // Bit 0 of the link register only marks Thumb state, so it is cleared here before
            // being compared with the popped return address at the end.
            uint returnAddr = ctx.R14 & ~1U;
            // Charges the entry fetch cycles. Once the counter reaches Scheduler.NextEvent,
            // pending events are handled before any guest state changes.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            {
                uint sp = ctx.R13;
                {
                    // R4 is stored at SP-8 and R14 at SP-4, which is the order the epilogue reads
                    // them back.
                    uint ea = sp - 8;
                    Memory.Write32(ea, ctx.R4);
                    Memory.Write32(ea + 4, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 2);
                }
                ctx.R13 = sp - 8;
            }
            // Reserves one local word at the new SP and zeroes it. If nothing later writes to it,
            // the dispatch below sees 0. N and Z are set as for a flag-setting move of 0.
            ctx.R13 -= 4;
            ctx.R0 = 0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Memory.Write32(ctx.R13, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the guest return address with bit 0 set. After the call, if unwinding is
            // in progress and TryResumeAt refuses the matching even address, the method returns at
            // once without running the code below.
            ctx.R14 = 0x802CC7D;
            Funcs.sub_802C598(ctx);
            if (IsUnwinding && !TryResumeAt(0x802CC7C)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // R4 keeps 0x203B2F0 until the epilogue, so each later Loads.Word(ctx.R4, ...) reads
            // the pointer stored there again rather than reusing an earlier copy.
            ctx.R4 = 0x203B2F0;
            ctx.R0 = Loads.Word(ctx.R4, 0xF7E6F7E6);
            {
                uint Rn = ctx.R0;
                // Passes the loaded pointer plus 0x6C as the argument. The flags follow ARM ADD
                // rules: C is set on unsigned carry, and V is set when both operands share a sign
                // that the result lacks.
                uint Rd = Rn + 0x6C;
                ctx.N = (int)Rd < 0;
                ctx.Z = Rd == 0;
                ctx.C = Rd < Rn;
                ctx.V = (int)((Rn ^ Rd) & (0x6CU ^ Rd)) < 0;
                ctx.R0 = Rd;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802CC87;
            Funcs.sub_8012FD8(ctx);
            if (IsUnwinding && !TryResumeAt(0x802CC86)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of sub_8012FD8's result, so Z means that
            // byte is 0. For example, a result of 0x100 becomes 0 and takes the else branch, which
            // calls sub_8013114.
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // Rebuilds the same pointer + 0x6C argument in R0 and puts the local word's
                // address in R1 for sub_8013114.
                ctx.R0 = Loads.Word(ctx.R4, 0x46694669);
                {
                    uint Rn = ctx.R0;
                    uint Rd = Rn + 0x6C;
                    ctx.N = (int)Rd < 0;
                    ctx.Z = Rd == 0;
                    ctx.C = Rd < Rn;
                    ctx.V = (int)((Rn ^ Rd) & (0x6CU ^ Rd)) < 0;
                    ctx.R0 = Rd;
                }
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802CC97;
                Funcs.sub_8013114(ctx);
                if (IsUnwinding && !TryResumeAt(0x802CC96)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Reads the local word back. A value of 1 skips the store. Any other value,
                // including an untouched 0, is written to offset 0x68 of the object that 0x203B2F0
                // points to.
                ctx.R1 = Loads.Word(ctx.R13, 0xD001D001);
                {
                    uint Rm = ctx.R1 - 1;
                    ctx.Z = Rm == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                        ctx.R0 = Loads.Word(ctx.R4, 0x98009800);
                        Memory.Write32(ctx.R0 + 0x68, ctx.R1);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Subtracts 1 and then does an unsigned compare with 6, so the table is used only for
            // a local word of 1 to 7 (index 0 to 6). A word of 0 wraps to 0xFFFFFFFF, which is
            // above 6, so no case runs.
            ctx.R0 = Loads.Word(ctx.R13, 0x28062806);
            ctx.R0 -= 1;
            {
                uint Rn = ctx.R0;
                uint res = Rn - 6;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = Rn >= 6;
                ctx.V = (int)((Rn ^ 6U) & (Rn ^ res)) < 0;
            }
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Table entries are four bytes each, so index 2 reads the word at 0x802CCBC + 8.
                // The word loaded is a code address, and bit 0 is cleared before it is matched
                // against the cases.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x802CCBC;
                {
                    uint Rn = ctx.R0;
                    uint Rm = ctx.R1;
                    uint Rd = Rn + Rm;
                    ctx.N = (int)Rd < 0;
                    ctx.Z = Rd == 0;
                    ctx.C = Rd < Rn;
                    ctx.V = (int)((Rn ^ Rd) & (Rm ^ Rd)) < 0;
                    ctx.R0 = Rd;
                }
                ctx.R0 = Loads.Word(ctx.R0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                uint caseAddr = ctx.R0 & ~1U;
                // Only the targets listed here are handled. Any other loaded address raises
                // SwitchError with the dispatch location and the raw value in R0.
                switch (caseAddr) {
                    case 0x802CCD8:
                    case 0x802CCF4:
                    {
                        // Both targets run the same calls. They differ only in the byte later
                        // stored (6 or 5) and in their resume addresses.
                        if (caseAddr == 0x802CCD8) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                            ctx.R0 = 0x133;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x802CCDF;
                            Funcs.PlaySound(ctx);
                            if (IsUnwinding && !TryResumeAt(0x802CCDE)) return;
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                            // Reloads the pointer from 0x203B2F0 and passes the byte at its offset
                            // 12 to GetJobSlotInfo in R0.
                            ctx.R0 = 0x203B2F0;
                            ctx.R0 = Loads.Word(ctx.R0, 0xF069F069);
                            ctx.R0 = Memory.Read8(ctx.R0 + 12, 0xFEE6FEE6);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x802CCE9;
                            Funcs.GetJobSlotInfo(ctx);
                            if (IsUnwinding && !TryResumeAt(0x802CCE8)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R1 = 6;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                            ctx.R0 = 0x133;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x802CCFB;
                            Funcs.PlaySound(ctx);
                            if (IsUnwinding && !TryResumeAt(0x802CCFA)) return;
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                            ctx.R0 = 0x203B2F0;
                            ctx.R0 = Loads.Word(ctx.R0, 0xF069F069);
                            ctx.R0 = Memory.Read8(ctx.R0 + 12, 0xFED8FED8);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x802CD05;
                            Funcs.GetJobSlotInfo(ctx);
                            if (IsUnwinding && !TryResumeAt(0x802CD04)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = 5;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                        // GetJobSlotInfo's result in R0 is used as a byte address, and the 6 or 5
                        // chosen above is stored there. After that, SetJobListState is called with
                        // 1.
                        Memory.Write8(ctx.R0, (byte)ctx.R1);
                        ctx.R0 = 1;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802CD0F;
                        Funcs.SetJobListState(ctx);
                        if (IsUnwinding && !TryResumeAt(0x802CD0E)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // This target and the next two only call SetJobListState, with 3, 4 and 1
                    // respectively.
                    case 0x802CD18:
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 3;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802CD1F;
                        Funcs.SetJobListState(ctx);
                        if (IsUnwinding && !TryResumeAt(0x802CD1E)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    case 0x802CD20:
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 4;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802CD27;
                        Funcs.SetJobListState(ctx);
                        if (IsUnwinding && !TryResumeAt(0x802CD26)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    case 0x802CD28:
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 1;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802CD2F;
                        Funcs.SetJobListState(ctx);
                        if (IsUnwinding && !TryResumeAt(0x802CD2E)) return;
                        break;
                    }
                    // This target makes no call and goes straight to the epilogue.
                    case 0x802CD2E:
                        break;
                    default:
                        throw SwitchError("sub_802CC70", 0x802CCB0, ctx.R0);
                }
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the local word, restores R4, then pops the saved link into R0 and treats it as
            // the return target.
            ctx.R13 += 4;
            ctx.R4 = Memory.Read32(ctx.R13, 0x47004700);
            ctx.R13 += 4;
            ctx.R0 = Memory.Read32(ctx.R13, 0);
            ctx.R13 += 4;
            uint ret = ctx.R0;
            // Charges cycles for the jump based on the target address and whether its bit 0 is
            // set.
            Scheduler.Cycles += CPUTiming.JumpCycles(ret, (ret & 1U) != 0U);
            // If the popped target does not match the caller's link, a target inside this method
            // raises JumpError and any other target goes through IndirectJump. The unsigned
            // subtraction makes the range check one-sided: 0x802CC74 gives 2 and throws, while
            // 0x802CC70 wraps to a huge value and is passed on.
            if ((ret & ~1U) != returnAddr) {
                if ((ret & ~1U) - 0x802CC72 < 0xC4) {
                    throw JumpError("sub_802CC70", 0x802CD34, ret);
                }
                IndirectJump(ctx, ret);
            }
        }
        /// <summary>
        /// Setup matches sub_802CC70, except that sub_8012FD8 is called for both pointer + 0x6C and
        /// pointer + 0xBC, and sub_8013114 gets pointer + 0xBC. A local word of 5 runs the
        /// ResetJobSlot, ShiftJobSlotsDown and HasNoAcceptedJobs sequence. A value of 1 or 6 calls
        /// SetJobListState with 1, and any other value does nothing.
        /// </summary>
        public static void sub_802CD38(RecompContext ctx) {
            uint returnAddr = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            {
                uint sp = ctx.R13;
                {
                    uint ea = sp - 8;
                    Memory.Write32(ea, ctx.R4);
                    Memory.Write32(ea + 4, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 2);
                }
                ctx.R13 = sp - 8;
            }
            ctx.R13 -= 4;
            ctx.R0 = 0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Memory.Write32(ctx.R13, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802CD45;
            Funcs.sub_802C598(ctx);
            if (IsUnwinding && !TryResumeAt(0x802CD44)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R4 = 0x203B2F0;
            ctx.R0 = Loads.Word(ctx.R4, 0xF7E6F7E6);
            {
                uint Rn = ctx.R0;
                uint Rd = Rn + 0x6C;
                ctx.N = (int)Rd < 0;
                ctx.Z = Rd == 0;
                ctx.C = Rd < Rn;
                ctx.V = (int)((Rn ^ Rd) & (0x6CU ^ Rd)) < 0;
                ctx.R0 = Rd;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802CD4F;
            Funcs.sub_8012FD8(ctx);
            if (IsUnwinding && !TryResumeAt(0x802CD4E)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // R0 is rebuilt from the pointer at 0x203B2F0 plus 0xBC for the second call. Only this
            // second result is tested below.
            ctx.R0 = Loads.Word(ctx.R4, 0xF7E6F7E6);
            {
                uint Rn = ctx.R0;
                uint Rd = Rn + 0xBC;
                ctx.N = (int)Rd < 0;
                ctx.Z = Rd == 0;
                ctx.C = Rd < Rn;
                ctx.V = (int)((Rn ^ Rd) & (0xBCU ^ Rd)) < 0;
                ctx.R0 = Rd;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802CD57;
            Funcs.sub_8012FD8(ctx);
            if (IsUnwinding && !TryResumeAt(0x802CD56)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4, 0x46694669);
                {
                    uint Rn = ctx.R0;
                    uint Rd = Rn + 0xBC;
                    ctx.N = (int)Rd < 0;
                    ctx.Z = Rd == 0;
                    ctx.C = Rd < Rn;
                    ctx.V = (int)((Rn ^ Rd) & (0xBCU ^ Rd)) < 0;
                    ctx.R0 = Rd;
                }
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802CD67;
                Funcs.sub_8013114(ctx);
                if (IsUnwinding && !TryResumeAt(0x802CD66)) return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Loads the local word. A value of exactly 5 takes the first branch.
            ctx.R0 = Loads.Word(ctx.R13, 0xD00DD00D);
            {
                uint Rm = ctx.R0;
                uint res = Rm - 5;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = Rm >= 5;
                ctx.V = (int)((Rm ^ 5U) & (Rm ^ res)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                // The byte at offset 12 of the object pointed to by 0x203B2F0 goes to
                // ResetJobSlot. ShiftJobSlotsDown and HasNoAcceptedJobs follow with whatever R0
                // the previous call left.
                ctx.R0 = Loads.Word(ctx.R4, 0xF069F069);
                ctx.R0 = Memory.Read8(ctx.R0 + 12, 0xFF56FF56);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802CD91;
                Funcs.ResetJobSlot(ctx);
                if (IsUnwinding && !TryResumeAt(0x802CD90)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802CD95;
                Funcs.ShiftJobSlotsDown(ctx);
                if (IsUnwinding && !TryResumeAt(0x802CD94)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802CD99;
                Funcs.HasNoAcceptedJobs(ctx);
                if (IsUnwinding && !TryResumeAt(0x802CD98)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of HasNoAcceptedJobs' result counts. Zero leads to
                // SetJobListState(1); nonzero leads to sub_802C688 followed by SetJobListState(5).
                ctx.R0 = ctx.R0 << 24;
                {
                    uint Rn = ctx.R0;
                    uint res = Rn - 0;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = Rn >= 0;
                    ctx.V = (int)((Rn ^ 0U) & (Rn ^ res)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 1;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802CDB1;
                    Funcs.SetJobListState(ctx);
                    if (IsUnwinding && !TryResumeAt(0x802CDB0)) return;
                } else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802CDA3;
                    Funcs.sub_802C688(ctx);
                    if (IsUnwinding && !TryResumeAt(0x802CDA2)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 5;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802CDA9;
                    Funcs.SetJobListState(ctx);
                    if (IsUnwinding && !TryResumeAt(0x802CDA8)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Recomputes the flags for value − 5 without C. The test !Z && N == V is a
                    // signed greater-than, so values above 5 are checked against 6 and the rest
                    // against 1. For example, 6 − 5 = 1 leaves N = V = false, and then 6 − 6 sets
                    // Z. For 0, 0 − 5 is negative with V clear, so it goes to the 1 check, which
                    // leaves Z clear.
                    uint Rm = ctx.R0;
                    uint res = Rm - 5;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.V = (int)((Rm ^ 5U) & (Rm ^ res)) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint Rm = ctx.R0;
                        uint res = Rm - 6;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = Rm >= 6;
                        ctx.V = (int)((Rm ^ 6U) & (Rm ^ res)) < 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                } else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint Rm = ctx.R0;
                        uint res = Rm - 1;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = Rm >= 1;
                        ctx.V = (int)((Rm ^ 1U) & (Rm ^ res)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // Z here comes from whichever comparison ran, so it is set only for a local word
                // of 6 or 1. Both of these call SetJobListState with 1.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 1;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802CD87;
                    Funcs.SetJobListState(ctx);
                    if (IsUnwinding && !TryResumeAt(0x802CD86)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Same epilogue as sub_802CC70, except the self-range check here covers 0x802CD3A up
            // to, but not including, 0x802CDB8.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 += 4;
            ctx.R4 = Memory.Read32(ctx.R13, 0x47004700);
            ctx.R13 += 4;
            ctx.R0 = Memory.Read32(ctx.R13, 0xB500B500);
            ctx.R13 += 4;
            uint ret = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(ret, (ret & 1U) != 0U);
            if ((ret & ~1U) != returnAddr) {
                if ((ret & ~1U) - 0x802CD3A < 0x7E) {
                    throw JumpError("sub_802CD38", 0x802CDB6, ret);
                }
                IndirectJump(ctx, ret);
            }
        }
    }
}
