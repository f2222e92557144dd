/*
 * Three routines run guest-CPU code for a shop state machine, charging fetch cycles to
 * Scheduler.Cycles, running due events once it reaches Scheduler.NextEvent, and keeping the guest
 * stack in ctx.R13. sub_8022538 dispatches on a sub_8021274 result through a five-entry table in
 * guest memory, and on two paths stores a GetFriendAreaPrice result at offset 12 of the record
 * whose pointer sits at 0x0203B290. sub_80225C8 reads a choice into a stack slot and picks a
 * state, comparing that stored price with a word reached from 0x0203B460. sub_8022668 sets state
 * 10 after menu input results 2 or 3.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            // Address: 0x08022538
            public static void sub_8022538(RecompContext ctx)
            {
                // The caller's return address with bit 0 cleared, kept so the final pop can tell a
                // plain return from a jump elsewhere.
                uint R14_target = ctx.R14 & ~1U;
                // The entry fetch cost is charged first, and if that reaches the next scheduled
                // event, pending events run before the prologue touches the stack.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Prologue pushes R4 and the return address, with R4 at the lower address; the
                // SequentialSaving result for the two consecutive stores is subtracted from the
                // cycle count.
                uint sp = ctx.R13;
                sp -= 8;
                Memory.Write32(sp + 0, ctx.R4);
                Memory.Write32(sp + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
                ctx.R13 = sp;
                // Argument 1 for sub_8021274; N and Z follow the moved value as a flag-setting
                // move does, while C and V are left unchanged.
                uint r0 = 0x00000001U; ctx.N = (int)r0 < 0; ctx.Z = (r0 == 0); ctx.R0 = r0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Return address with bit 0 set; TryResumeAt below uses the same address with bit
                // 0 clear.
                ctx.R14 = 0x08022541;
                Funcs.sub_8021274(ctx);
                // Every call site repeats this check: if an unwind is in progress and cannot
                // resume here, the routine returns at once without its epilogue, so the pushed R4
                // and return address stay on the guest stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08022540)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Compare R0 with 4: C is set when R0 >= 4 unsigned and Z when equal, so C &&
                    // !Z below means R0 > 4 unsigned.
                    uint rn = ctx.R0;
                    uint rm = 0x00000004U;
                    uint r = rn - rm;
                    ctx.Z = (r == 0); ctx.C = (rn >= rm); ctx.V = (int)((rn ^ rm) & (rn ^ r)) < 0;
                }
                // An out-of-range result, for example 5 or 0xFFFFFFFF read as unsigned, skips the
                // table and falls through to L_80225BC, which draws the money box with R0 = 1.
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Only results 0 to 4 reach the table lookup.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    {
                        // Index to byte offset: R0 = 3 gives 12, so the entry at 0x08022554 + 12 =
                        // 0x08022560 is read.
                        uint r = ctx.R0 << 2; ctx.R0 = r;
                    }
                    uint r1 = 0x08022554U; ctx.R1 = r1;
                    {
                        uint rn = ctx.R0;
                        uint rm = ctx.R1;
                        uint r = rn + rm;
                        ctx.N = (int)r < 0; ctx.Z = (r == 0); ctx.C = (r < rn); ctx.V = (int)((rn ^ r) & (rm ^ r)) < 0;
                        ctx.R0 = r;
                    }
                    // Load the jump target for this index from the table in guest memory.
                    ctx.R0 = Loads.Word(ctx.R0, 0x00000000U);
                    uint rn1 = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Only the five listed targets are accepted, with bit 0 ignored; any other
                    // word from the table raises SwitchError naming this routine and the dispatch
                    // address. Which index leads where depends on the table contents.
                    switch (rn1 & ~1U)
                    {
                        case 0x08022568U: goto L_8022568;
                        case 0x0802258CU: goto L_802258C;
                        case 0x080225B0U: goto L_80225B0;
                        case 0x080225BCU: goto L_80225BC;
                        case 0x080225C2U: goto L_80225C2;
                        default: throw Recomp.SwitchError("sub_8022538", 0x0802254C, rn1);
                    }
                // This target and L_802258C follow the same steps, but end in state 11 here and 16
                // there.
                L_8022568:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0802256D;
                    Funcs.sub_802132C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802256C)) return;
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 1, 2, 4, 1);
                    // R4 holds the address of a pointer word; each Loads.Word(ctx.R4, ...)
                    // re-reads that pointer to reach the record it points to.
                    uint r2 = 0x0203B290U; ctx.R4 = r2;
                    ctx.R1 = Loads.Word(ctx.R4, 0x68206820U);
                    // The low byte of the sub_802132C result is stored at offset 16 of the record
                    // and read back zero-extended as the argument to GetFriendAreaPrice, so a
                    // result of 0x1234 becomes 0x34.
                    Memory.Write8(ctx.R1 + 16U, (byte)(ctx.R0));
                    ctx.R0 = Loads.Word(ctx.R4, 0xF06FF06FU);
                    ctx.R0 = Memory.Read8(ctx.R0 + 16U, 0xFFE5FFE5U);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0802257B;
                    Funcs.GetFriendAreaPrice(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802257A)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                    ctx.R1 = Loads.Word(ctx.R4, 0x200B200BU);
                    // The price is kept at offset 12 of the record; sub_80225C8 later reads it
                    // there to compare against another word.
                    Memory.Write32(ctx.R1 + 12U, ctx.R0);
                    // New state 11 for SetWigglytuffState, which takes its argument in R0.
                    uint r5 = 0x0000000BU; ctx.N = (int)r5 < 0; ctx.Z = (r5 == 0); ctx.R0 = r5;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08022585;
                    Funcs.SetWigglytuffState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08022584)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Converge on the shared epilogue at L_80225C2.
                    goto L_80225C2;
                L_802258C:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08022591;
                    Funcs.sub_802132C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08022590)) return;
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 1, 2, 4, 1);
                    // Same pointer setup as the L_8022568 path.
                    uint r6 = 0x0203B290U; ctx.R4 = r6;
                    ctx.R1 = Loads.Word(ctx.R4, 0x68206820U);
                    Memory.Write8(ctx.R1 + 16U, (byte)(ctx.R0));
                    ctx.R0 = Loads.Word(ctx.R4, 0xF06FF06FU);
                    ctx.R0 = Memory.Read8(ctx.R0 + 16U, 0xFFD3FFD3U);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0802259F;
                    Funcs.GetFriendAreaPrice(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802259E)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                    ctx.R1 = Loads.Word(ctx.R4, 0x20102010U);
                    Memory.Write32(ctx.R1 + 12U, ctx.R0);
                    // New state 16.
                    uint r7 = 0x00000010U; ctx.N = (int)r7 < 0; ctx.Z = (r7 == 0); ctx.R0 = r7;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080225A9;
                    Funcs.SetWigglytuffState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080225A8)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_80225C2;
                // This target calls sub_80213A0 and sets state 1 without storing anything in the
                // record.
                L_80225B0:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080225B5;
                    Funcs.sub_80213A0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080225B4)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint r8 = 0x00000001U; ctx.N = (int)r8 < 0; ctx.Z = (r8 == 0); ctx.R0 = r8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080225BB;
                    Funcs.SetWigglytuffState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080225BA)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_80225C2;
                }
            // Reached both as a table target and for results above 4: draws the team money box
            // with R0 = 1 and falls into the epilogue.
            L_80225BC:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint r9 = 0x00000001U; ctx.N = (int)r9 < 0; ctx.Z = (r9 == 0); ctx.R0 = r9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080225C3;
                Funcs.DrawTeamMoneyBox(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080225C2)) return;
            // Epilogue, also a direct table target: pop R4, then pop the saved return address into
            // R0 and leave through it.
            L_80225C2:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint r13 = ctx.R13; uint spt = r13;
                ctx.R4 = Memory.Read32(spt + 0U, 0x47004700U);
                ctx.R13 = r13 + 4;
                uint r13r = ctx.R13; spt = r13r;
                ctx.R0 = Memory.Read32(spt + 0U, 0xB510B510U);
                ctx.R13 = r13r + 4;
                uint rn2 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(rn2, (rn2 & 1) != 0);
                // A popped address equal to the caller's R14 (bit 0 ignored) is a plain return
                // from this method. A target from 0x0802253A up to below 0x080225C8 (0x0802253A +
                // 0x8E) throws JumpError; the entry 0x08022538 itself wraps to a huge unsigned
                // difference and, like any outside target, goes to Recomp.IndirectJump.
                if ((rn2 & ~1U) != R14_target)
                {
                    if ((rn2 & ~1U) - 0x0802253AU < 0x8EU) throw Recomp.JumpError("sub_8022538", 0x080225C6, rn2);
                    Recomp.IndirectJump(ctx, rn2);
                }
            }

            // Address: 0x080225C8
            public static void sub_80225C8(RecompContext ctx)
            {
                // The caller's return address with bit 0 cleared, compared against the popped
                // address at the end.
                uint R14_target = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Prologue pushes R4 and the return address, then reserves one more word at the
                // new stack top as a local slot that is initialised to 0.
                uint sp = ctx.R13;
                sp -= 8;
                Memory.Write32(sp + 0, ctx.R4);
                Memory.Write32(sp + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
                ctx.R13 = sp;
                sp -= 4;
                ctx.R13 = sp;
                // R0 = 0 is both the value stored into the local slot and the argument to
                // sub_8021274.
                uint r0 = 0x00000000U; ctx.N = (int)r0 < 0; ctx.Z = (r0 == 0); ctx.R0 = r0;
                Memory.Write32(sp, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080225D5;
                Funcs.sub_8021274(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080225D4)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                // R4 keeps the address of the pointer word at 0x0203B290; offset 0x6C of the
                // record it points to is passed to sub_8012FD8.
                uint r2 = 0x0203B290U; ctx.R4 = r2;
                ctx.R0 = Loads.Word(ctx.R4, 0xF7F0F7F0U);
                {
                    uint rn = ctx.R0;
                    uint rm = 0x0000006CU;
                    uint r = rn + rm;
                    ctx.N = (int)r < 0; ctx.Z = (r == 0); ctx.C = (r < rn); ctx.V = (int)((rn ^ r) & (rm ^ r)) < 0;
                    ctx.R0 = r;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080225DF;
                Funcs.sub_8012FD8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080225DE)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // Only the low byte of the sub_8012FD8 result is tested: shifting left by 24
                    // sets Z when that byte is 0, so 0x100 counts as zero and 0x01 as nonzero.
                    uint r = ctx.R0 << 24; ctx.R0 = r; ctx.Z = (r == 0);
                }
                // A nonzero low byte skips the sub_8013114 step, leaving the local slot at 0.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R4, 0x46694669U);
                    {
                        uint rn = ctx.R0;
                        uint rm = 0x0000006CU;
                        uint r = rn + rm;
                        ctx.N = (int)r < 0; ctx.Z = (r == 0); ctx.C = (r < rn); ctx.V = (int)((rn ^ r) & (rm ^ r)) < 0;
                        ctx.R0 = r;
                    }
                    // R1 = address of the local slot, so sub_8013114 gets record offset 0x6C in R0
                    // and the slot address in R1; the slot is read back after the call.
                    ctx.R1 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080225EF;
                    Funcs.sub_8013114(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080225EE)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // Read back the local slot; any value other than 1 is also stored at offset 24
                    // of the record, while 1 is not stored.
                    ctx.R1 = Loads.Word(ctx.R13, 0xD001D001U);
                    {
                        uint rn = ctx.R1;
                        uint rm = 0x0000001U;
                        uint r = rn - rm;
                        ctx.Z = (r == 0);
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                        ctx.R0 = Loads.Word(ctx.R4, 0x98009800U);
                        Memory.Write32(ctx.R0 + 24U, ctx.R1);
                    }
                }
                // Dispatch on the local slot: 2 compares a word against the price, values above 2
                // signed set state 16 only for 4, and values below 2 signed set state 10 only for
                // 1; all others, including 0 from the skipped path, set no state.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13, 0xD009D009U);
                {
                    uint rn = ctx.R0;
                    uint rm = 0x0000002U;
                    uint r = rn - rm;
                    ctx.Z = (r == 0);
                }
                // Equal to 2: fall through to the block after this if/else.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint rn = ctx.R0;
                        uint rm = 0x0000002U;
                        uint r = rn - rm;
                        ctx.N = (int)r < 0; ctx.Z = (r == 0); ctx.V = (int)((rn ^ rm) & (rn ^ r)) < 0;
                    }
                    // Signed greater-than (Z clear and N equal to V): 4 passes, while 0xFFFFFFFF
                    // is -1, goes to the else branch and ends in the epilogue since it is not 1.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint rn = ctx.R0;
                            uint rm = 0x0000001U;
                            uint r = rn - rm;
                            ctx.N = (int)r < 0; ctx.Z = (r == 0); ctx.C = (rn >= rm); ctx.V = (int)((rn ^ rm) & (rn ^ r)) < 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_8022658;
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_802265E;
                        }
                    }
                    // Here R0 > 2 signed: only 4 reaches L_8022650 with state 16, while 3, or 5
                    // and above, set no state.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint rn = ctx.R0;
                        uint rm = 0x0000004U;
                        uint r = rn - rm;
                        ctx.N = (int)r < 0; ctx.Z = (r == 0); ctx.C = (rn >= rm); ctx.V = (int)((rn ^ rm) & (rn ^ r)) < 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_8022650;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_802265E;
                    }
                }
                // Local slot was 2: read the pointer at 0x0203B460, then the word at offset 0x98
                // << 2 = 0x260 (608) from it into R1.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                uint r3 = 0x0203B460U; ctx.R0 = r3;
                ctx.R0 = Loads.Word(ctx.R0, 0x00890089U);
                uint r12 = 0x00000098U; ctx.R1 = r12;
                {
                    uint r = ctx.R1 << 2; ctx.R1 = r;
                }
                {
                    uint r = ctx.R0 + ctx.R1; ctx.R0 = r;
                }
                ctx.R1 = Loads.Word(ctx.R0, 0xD106D106U);
                uint rn2 = ctx.R1;
                uint rm2 = 0x00000000U;
                {
                    uint rn = rn2;
                    uint rm = rm2;
                    uint r = rn - rm;
                    ctx.Z = (r == 0); ctx.C = (rn >= rm); ctx.V = (int)((rn ^ rm) & (rn ^ r)) < 0;
                }
                // A zero word sets state 6 and returns; otherwise it is compared against the
                // stored price.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint r = 0x00000006U; ctx.N = (int)r < 0; ctx.Z = (r == 0); ctx.R0 = r;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08022629;
                    Funcs.SetWigglytuffState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08022628)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_802265E;
                }
                // Load the price that sub_8022538 wrote at offset 12 of the record pointed to by
                // the word at 0x0203B290.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                uint r4 = 0x0203B290U; ctx.R0 = r4;
                ctx.R0 = Loads.Word(ctx.R0, 0x42884288U);
                ctx.R0 = Loads.Word(ctx.R0 + 12U, 0xDD06DD06U);
                uint rn3 = ctx.R0;
                uint rm3 = ctx.R1;
                {
                    uint rn = rn3;
                    uint rm = rm3;
                    uint r = rn - rm;
                    ctx.N = (int)r < 0; ctx.Z = (r == 0); ctx.C = (rn >= rm); ctx.V = (int)((rn ^ rm) & (rn ^ r)) < 0;
                }
                // Signed less-or-equal (Z set or N differs from V) means price <= R1 and falls
                // through to state 17; a price above R1, for example 500 against 300, sets state
                // 19.
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint r = 0x00000013U; ctx.N = (int)r < 0; ctx.Z = (r == 0); ctx.R0 = r;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08022641;
                    Funcs.SetWigglytuffState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08022640)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_802265E;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint r = 0x00000011U; ctx.N = (int)r < 0; ctx.Z = (r == 0); ctx.R0 = r;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802264F;
                Funcs.SetWigglytuffState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802264E)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_802265E;
            // Local slot 4 sets state 16.
            L_8022650:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint r = 0x00000010U; ctx.N = (int)r < 0; ctx.Z = (r == 0); ctx.R0 = r;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08022657;
                Funcs.SetWigglytuffState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08022656)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_802265E;
            // Local slot 1 sets state 10.
            L_8022658:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint r = 0x0000000AU; ctx.N = (int)r < 0; ctx.Z = (r == 0); ctx.R0 = r;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802265F;
                Funcs.SetWigglytuffState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802265E)) return;
            // Epilogue: drop the local slot first, then pop R4 and the return address into R0, the
            // reverse of the prologue's pushes.
            L_802265E:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                {
                    uint r = ctx.R13 + 4; ctx.R13 = r;
                }
                uint r13 = ctx.R13; uint spt = r13;
                ctx.R4 = Memory.Read32(spt + 0U, 0x47004700U);
                ctx.R13 = r13 + 4;
                uint r13r = ctx.R13; spt = r13r;
                ctx.R0 = Memory.Read32(spt + 0U, 0x00000000U);
                ctx.R13 = r13r + 4;
                uint rn4 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(rn4, (rn4 & 1) != 0);
                // Same return check as sub_8022538: targets from 0x080225CA up to below 0x08022666
                // (0x080225CA + 0x9C) throw JumpError, and others that differ from the caller's
                // R14 go to IndirectJump.
                if ((rn4 & ~1U) != R14_target)
                {
                    if ((rn4 & ~1U) - 0x080225CAU < 0x9CU) throw Recomp.JumpError("sub_80225C8", 0x08022664, rn4);
                    Recomp.IndirectJump(ctx, rn4);
                }
            }

            // Address: 0x08022668
            public static void sub_8022668(RecompContext ctx)
            {
                uint R14_target = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Only the return address is pushed; R4 is not used here, so there is no saved
                // register or local slot.
                uint sp = ctx.R13;
                Memory.Write32(sp - 4, ctx.R14);
                sp -= 4;
                ctx.R13 = sp;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802266F;
                Funcs.HandleWigglytuffShopFriendAreaMenuInput(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802266E)) return;
                // Compare the menu input result with 1: C && !Z means above 1 unsigned, so 0 and 1
                // skip straight to the epilogue.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint rn = ctx.R0;
                    uint rm = 0x00000001U;
                    uint r = rn - rm;
                    ctx.N = (int)r < 0; ctx.Z = (r == 0); ctx.C = (rn >= rm); ctx.V = (int)((rn ^ rm) & (rn ^ r)) < 0;
                }
                if (!(ctx.C && !ctx.Z))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint rn = ctx.R0;
                        uint rm = 0x00000003U;
                        uint r = rn - rm;
                        ctx.N = (int)r < 0; ctx.Z = (r == 0); ctx.C = (rn >= rm); ctx.V = (int)((rn ^ rm) & (rn ^ r)) < 0;
                    }
                    // Above 3 unsigned also skips, leaving 2 and 3 as the only results that clean
                    // the info menu and set state 10; 0xFFFFFFFF is above 3 and sets nothing.
                    if (ctx.C && !ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0802267B;
                        Funcs.CleanWigglytuffShopFriendAreaInfoMenu(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802267A)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint r = 0x0000000AU; ctx.N = (int)r < 0; ctx.Z = (r == 0); ctx.R0 = r;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08022681;
                        Funcs.SetWigglytuffState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08022680)) return;
                    }
                }
                // Pop the return address into R0 and return or jump as in the other routines; the
                // in-routine range that throws here runs from 0x0802266A up to below 0x08022684
                // (0x0802266A + 0x1A).
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint r13 = ctx.R13; uint spt = r13;
                ctx.R0 = Memory.Read32(spt + 0U, 0xB510B510U);
                ctx.R13 = r13 + 4;
                uint rn2 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(rn2, (rn2 & 1) != 0);
                if ((rn2 & ~1U) != R14_target)
                {
                    if ((rn2 & ~1U) - 0x0802266AU < 0x1AU) throw Recomp.JumpError("sub_8022668", 0x08022682, rn2);
                    Recomp.IndirectJump(ctx, rn2);
                }
            }
        }
    }
}
