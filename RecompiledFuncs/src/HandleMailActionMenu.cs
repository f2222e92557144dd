/*
 * Runs two Thumb-code routines against a shared RecompContext register file, adding to
 * Scheduler.Cycles as each instruction group runs and servicing due events on entry.
 * HandleMailActionMenu reads a one-word stack local, which starts at 0 and which sub_8013114 gets
 * a pointer to. It maps local values 1 to 8 through an eight-entry ROM jump table onto mailbox
 * actions built from PlaySound, GetMailboxSlotInfo, job and slot helpers and SetMailboxState.
 * sub_802E73C calls sub_802DEE0 and, only for results 2 or 3, runs sub_802DF24 and sets mailbox
 * state 5. Both end by checking the popped return address against the saved link register.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// The frame is 12 bytes: saved R4 and LR plus one local word. R4 holds 0x203B304 for the
        /// whole body. The caller's R4 comes back only through the pop at the end.
        /// </summary>
        public static void HandleMailActionMenu(RecompContext ctx)
        {
            // lr keeps the caller's return address with the Thumb bit cleared, for the check in
            // the epilogue. Pending events are handled before any work once the cycle counter
            // reaches the next scheduled event.
            uint lr = ctx.R14 & (~1u); Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {uint addr = ctx.R13 - 8u; Memory.Write32(addr, ctx.R4); Memory.Write32(addr + 4u, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2); ctx.R13 = addr;} // push r4, lr
            // Reserves the local word below the saved registers. The epilogue releases it by
            // adding 4 before popping R4.
            ctx.R13 = ctx.R13 - 4u;
            // The local starts at 0. If the sub_8013114 step is skipped, it stays 0, and the range
            // check further down turns 0 into no action at all.
            ctx.R0 = 0x00000000u; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
            Memory.Write32(ctx.R13, ctx.R0);
            // Every call uses this pattern. R14 gets the return point with bit 0 set. If the
            // callee leaves an unwind in progress, execution continues only when TryResumeAt
            // accepts the even return address. Otherwise the method returns at once, leaving its
            // stack frame in place.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E619; Funcs.sub_802BDEC(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E618)) return;
            // 0x203B304 is an address holding a pointer to a working structure. Each later field
            // access loads that pointer again through R4 instead of keeping it in a scratch
            // register.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);ctx.R4 = 0x203B304;
            // R0 becomes the stored pointer plus 0x6C, the only argument set for sub_8012FD8. The
            // flags from the add are not read before the call overwrites them.
            ctx.R0 = Loads.Word(ctx.R4, 4158978020u);
            {uint sum = ctx.R0 + 108u; ctx.N = (int)sum < 0; ctx.Z = sum == 0u; ctx.C = sum < ctx.R0; ctx.V = (int)((ctx.R0 ^ sum) & (108u ^ sum)) < 0; ctx.R0 = sum;}
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E623; Funcs.sub_8012FD8(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E622)) return;
            // Shifting left by 24 keeps only the low byte of the result, so Z is set exactly when
            // that byte is 0. Any nonzero byte skips the sub_8013114 step and leaves the local at
            // 0.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);ctx.R0 = ctx.R0 << 24; ctx.Z = ctx.R0 == 0u;
            if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
            else
            {
                // Builds the same pointer plus 0x6C in R0 again, because the previous call
                // returned its result in R0.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);ctx.R0 = Loads.Word(ctx.R4, 1181304425u);
                {uint sum = ctx.R0 + 108u; ctx.N = (int)sum < 0; ctx.Z = sum == 0u; ctx.C = sum < ctx.R0; ctx.V = (int)((ctx.R0 ^ sum) & (108u ^ sum)) < 0; ctx.R0 = sum;}
                // R1 is the address of the local word, so sub_8013114 gets both the structure
                // field and a place whose value is read back next.
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E633; Funcs.sub_8013114(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E632)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);ctx.R1 = Loads.Word(ctx.R13, 3489779713u);
                // Z is set only when the local equals 1. Any other value, including 0, is stored
                // as a word at offset 0x68 of the structure.
                ctx.Z = ctx.R1 - 1u == 0u;
                if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);ctx.R0 = Loads.Word(ctx.R4, 2550175744u);
                    Memory.Write32(ctx.R0 + 0x68u, ctx.R1);
                }
            }
            // The local minus 1 is compared with 7 as unsigned, so only locals 1 through 8 reach
            // the table. A local of 0 wraps to 0xFFFFFFFF and anything above 8 exceeds 7; both go
            // straight to the epilogue.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);ctx.R0 = Loads.Word(ctx.R13, 671557639u);
            ctx.R0 = ctx.R0 - 1u;
            ctx.N = (int)(ctx.R0 - 7u) < 0;ctx.Z = ctx.R0 == 7u;ctx.C = ctx.R0 >= 7u;ctx.V = (int)((ctx.R0 ^ 7u) & (ctx.R0 ^ (ctx.R0 - 7u))) < 0;
            if (ctx.C && !ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
            else
            {
                // Table entries are 4-byte words starting at 0x802E658. For example, a local of 3
                // gives index 2, then offset 8, so the target word is read from 0x802E660.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);ctx.R0 = ctx.R0 << 2;ctx.R1 = 0x802E658;
                {uint sum = ctx.R0 + ctx.R1; ctx.N = (int)sum < 0; ctx.Z = sum == 0u; ctx.C = sum < ctx.R0; ctx.V = (int)((ctx.R0 ^ sum) & (ctx.R1 ^ sum)) < 0; ctx.R0 = sum;}
                ctx.R0 = Loads.Word(ctx.R0, 0u);
                uint target = ctx.R0; Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // mailboxEmpty stays null for the cases that finish on their own. The cases that
                // end with HasNoMailinMailbox set it, which selects one of two shared tails after
                // the switch.
                bool? mailboxEmpty = null;
                // Bit 0 is masked so that odd (Thumb-marked) and even table entries match the same
                // case. A target not listed throws SwitchError with the table-load site and the
                // bad value.
                switch (target & ~1u)
                {
                    // Plays sound 0x133, then passes the slot byte at offset 8 of the structure to
                    // GetMailboxSlotInfo. Its R0 result goes unchanged into AcceptJob.
                    // ShiftJobSlotsDown and SortJobSlots follow, each receiving whatever R0 the
                    // previous call left.
                    case 0x802E678:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);ctx.R0 = 0x00000133u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E67F; Funcs.PlaySound(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E67E)) return;
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);ctx.R4 = 0x203B304;
                        ctx.R0 = Loads.Word(ctx.R4, 4033343591u);
                        ctx.R0 = Memory.Read8(ctx.R0 + 0x8u, 4239457456u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E689; Funcs.GetMailboxSlotInfo(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E688)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E68D; Funcs.AcceptJob(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E68C)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E691; Funcs.ShiftJobSlotsDown(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E690)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E695; Funcs.SortJobSlots(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E694)) return;
                        // The slot byte at offset 8 is read again after the job calls.
                        // ResetMailboxSlot therefore gets its current value, not the one read
                        // before AcceptJob.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);ctx.R0 = Loads.Word(ctx.R4, 4033343591u);
                        ctx.R0 = Memory.Read8(ctx.R0 + 0x8u, 4241685714u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E69D; Funcs.ResetMailboxSlot(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E69C)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E6A1; Funcs.ShiftMailboxSlotsDown(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E6A0)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E6A5; Funcs.HasNoMailinMailbox(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E6A4)) return;
                        // Only the low byte of the HasNoMailinMailbox result matters. Nonzero sets
                        // mailboxEmpty to true; zero sets it to false.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);ctx.R0 = ctx.R0 << 24; ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0u; ctx.C = true; ctx.V = false;
                        if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); mailboxEmpty = true; }
                        else { Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); mailboxEmpty = false; }
                        break;
                    // Sets mailbox state 7 and goes to the epilogue with no shared tail.
                    case 0x802E6B4:
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);ctx.R0 = 0x00000007u; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E6BB; Funcs.SetMailboxState(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E6BA)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    // Starts like the first case: sound 0x133, then GetMailboxSlotInfo on the slot
                    // byte at offset 8. Instead of the job calls, it hands the byte at offset 5 of
                    // the returned record to ReceivePKMNNews.
                    case 0x802E6BC:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);ctx.R0 = 0x00000133u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E6C3; Funcs.PlaySound(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E6C2)) return;
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);ctx.R4 = 0x203B304;
                        ctx.R0 = Loads.Word(ctx.R4, 4033343591u);
                        ctx.R0 = Memory.Read8(ctx.R0 + 0x8u, 4237229198u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E6CD; Funcs.GetMailboxSlotInfo(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E6CC)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);ctx.R0 = Memory.Read8(ctx.R0 + 0x5u, 4220779411u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E6D3; Funcs.ReceivePKMNNews(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E6D2)) return;
                        // The slot byte is read again here, so ResetMailboxSlot sees the value as
                        // it stands after ReceivePKMNNews.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);ctx.R0 = Loads.Word(ctx.R4, 4033343591u);
                        ctx.R0 = Memory.Read8(ctx.R0 + 0x8u, 4239654067u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E6DB; Funcs.ResetMailboxSlot(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E6DA)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E6DF; Funcs.ShiftMailboxSlotsDown(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E6DE)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E6E3; Funcs.HasNoMailinMailbox(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E6E2)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);ctx.R0 = ctx.R0 << 24; ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0u; ctx.C = true; ctx.V = false;
                        // Same mapping as the first case: a zero low byte gives false, anything
                        // else gives true.
                        if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); mailboxEmpty = false; }
                        else { mailboxEmpty = true; }
                        break;
                    // Plays menu sound 0, then looks up the slot at offset 8 like the other cases.
                    case 0x802E704:
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);ctx.R0 = 0x00000000u; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E70B; Funcs.PlayMenuSoundEffect(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E70A)) return;
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);ctx.R4 = 0x203B304;
                        ctx.R0 = Loads.Word(ctx.R4, 4033343591u);
                        ctx.R0 = Memory.Read8(ctx.R0 + 0x8u, 4234869866u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E715; Funcs.GetMailboxSlotInfo(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E714)) return;
                        // Copies the byte at offset 5 of the slot record into offset 9 of the
                        // structure. It then writes the word 5 at offset 4 and sets mailbox state
                        // 11, with no shared tail.
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 3, 1);ctx.R1 = Loads.Word(ctx.R4, 1917350472u);
                        ctx.R0 = Memory.Read8(ctx.R0 + 0x5u, 1747019809u);
                        Memory.Write8(ctx.R1 + 0x9u, (byte)ctx.R0);
                        ctx.R1 = Loads.Word(ctx.R4, 1615355976u);
                        ctx.R0 = 0x00000005u;
                        Memory.Write32(ctx.R1 + 0x4u, ctx.R0);
                        ctx.R0 = 0x0000000bu; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E727; Funcs.SetMailboxState(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E726)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    // Sets mailbox state 5. Its call returns to 0x802E732, which is also a table
                    // target with an empty case, so both reach the epilogue with nothing further.
                    case 0x802E72C:
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);ctx.R0 = 0x00000005u; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E733; Funcs.SetMailboxState(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E732)) return;
                        break;
                    case 0x802E732:
                        break;
                    default:
                        throw Recomp.SwitchError("HandleMailActionMenu", 0x802E64Cu, target);
                }
                // True tail: calls sub_802BEDC, then sets mailbox state 1.
                if (mailboxEmpty == true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E6ED; Funcs.sub_802BEDC(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E6EC)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);ctx.R0 = 0x00000001u; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E6F3; Funcs.SetMailboxState(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E6F2)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else if (mailboxEmpty == false)
                {
                    // False tail: sets mailbox state 5 directly.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);ctx.R0 = 0x00000005u; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E703; Funcs.SetMailboxState(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E702)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Drops the local and restores R4. The return address popped into R0 is compared with
            // lr, and a match simply returns. A mismatch that lands inside this method, from
            // 0x802E60E up to 0x802E739 (0x802E60E + 0x12C = 0x802E73A), throws JumpError. Any
            // other address goes through IndirectJump.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);ctx.R13 = ctx.R13 + 4u; {uint addr = ctx.R13; ctx.R4 = Memory.Read32(addr, 1191200512u); ctx.R13 = addr + 4u;} // pop r4
            {uint addr = ctx.R13; ctx.R0 = Memory.Read32(addr, 0u); ctx.R13 = addr + 4u;} // pop pc
            {uint returnAddress = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1u) != 0u); if ((returnAddress & ~1u) != lr) { if ((returnAddress & ~1u) - 0x802E60Eu < 0x12Cu) throw Recomp.JumpError("HandleMailActionMenu", 0x802E738u, returnAddress); Recomp.IndirectJump(ctx, returnAddress); }}
        }

        /// <summary>
        /// Acts on the R0 result of sub_802DEE0 with two unsigned range checks. For example, 2
        /// passes both checks. 1 fails the first because Z is set, 0 fails it because C is clear,
        /// and 4 fails the second.
        /// </summary>
        public static void sub_802E73C(RecompContext ctx)
        {
            // Pushes only LR, a 4-byte frame that the single pop at the end releases.
            uint lr = ctx.R14 & (~1u); Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);{Memory.Write32(ctx.R13 - 4u, ctx.R14);ctx.R13 = ctx.R13 - 4u;} // push lr
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E743; Funcs.sub_802DEE0(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E742)) return;
            // Skips to the epilogue when R0 is 0 or 1: C clear means below 1, Z set means equal.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);ctx.N = (int)(ctx.R0 - 1u) < 0;ctx.Z = ctx.R0 == 1u;ctx.C = ctx.R0 >= 1u;ctx.V = (int)((ctx.R0 ^ 1u) & (ctx.R0 ^ (ctx.R0 - 1u))) < 0;
            if (!ctx.C || ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
            else
            {
                // Skips when R0 is above 3, so only 2 and 3 continue.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);ctx.N = (int)(ctx.R0 - 3u) < 0;ctx.Z = ctx.R0 == 3u;ctx.C = ctx.R0 >= 3u;ctx.V = (int)((ctx.R0 ^ 3u) & (ctx.R0 ^ (ctx.R0 - 3u))) < 0;
                if (ctx.C && !ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Calls sub_802DF24, then sets mailbox state 5. Both calls use the same unwind
                    // check as every other call.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E74F; Funcs.sub_802DF24(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E74E)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);ctx.R0 = 0x00000005u; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x802E755; Funcs.SetMailboxState(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E754)) return;
                }
            }
            // Pops the return address into R0 and compares it with lr. A mismatch inside 0x802E73E
            // to 0x802E757 (0x802E73E + 0x1A = 0x802E758) throws JumpError; any other mismatch
            // uses IndirectJump.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);{uint addr = ctx.R13; ctx.R0 = Memory.Read32(addr, 3036722432u); ctx.R13 = addr + 4u;} // pop pc
            {uint returnAddress = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1u) != 0u); if ((returnAddress & ~1u) != lr) { if ((returnAddress & ~1u) - 0x802E73Eu < 0x1Au) throw Recomp.JumpError("sub_802E73C", 0x802E756u, returnAddress); Recomp.IndirectJump(ctx, returnAddress); }}
        }
    }
}
