/*
 * Runs two guest-CPU menu routines, a buy handler and a sell handler, on a shared RecompContext,
 * adding each step's cost to Scheduler.Cycles. Each one saves R4 and the link register and
 * reserves a four-byte stack slot. It passes that slot's address to sub_80144A4, and when the
 * result is zero it reads the slot as a choice code. Code 5 confirms, codes 1 and 6 decline, and
 * any other code only unwinds the stack. Confirming changes team money, updates items, plays a
 * sound and calls SetKecleonBrosState; declining only calls SetKecleonBrosState. Both handlers
 * finish by popping the saved values and branching to the popped return address.
 */
using LibRecomp;
using Memory = AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Reads its inputs from ctx and changes ctx registers, flags and guest memory in
            /// place. ctx.R14 must hold the caller's return address on entry.
            /// </summary>
            public static void HandleKecleonBrosBuyItemYesNoMenu(RecompContext ctx)
            {
                // Clears the low bit, which only marks Thumb state, so the address can be compared
                // with the popped target at the end.
                uint returnAddress = ctx.R14 & 0xFFFFFFFE;
                // Charges the entry fetch cost, then gives pending scheduler events a chance to
                // run before any guest state changes.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                uint sp = ctx.R13;
                // Pushes R4 at sp-8 and the old R14 at sp-4, so the epilogue must pop in that same
                // order. SequentialSaving's result for the two stores is taken off the cycle
                // count.
                uint addr = sp - 0x00000008; Memory.Write32(addr, ctx.R4); Memory.Write32(addr + 4, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                ctx.R13 = sp - 0x00000008;
                // Reserves one more word below the saved pair; this becomes the slot that
                // sub_80144A4 writes through.
                ctx.R13 = ctx.R13 - 0x00000004;
                // Passes the slot's address as the first argument.
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Return address with bit 0 set, marking the return as Thumb state; the resume
                // address below is the same value with that bit cleared.
                ctx.R14 = 0x0801985B;
                Funcs.sub_80144A4(ctx);
                // Every guest call here is followed by this check: while unwinding, the method
                // stops unless execution can resume right after the call.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801985A)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Compares the call result with zero and updates all four flags so ctx matches the
                // guest CPU after the compare; only Z decides the branch.
                uint tmp1 = ctx.R0, tmp2 = 0x00000000;
                uint tmp3 = tmp1 - tmp2;
                ctx.N = (int)tmp3 < 0;
                ctx.Z = tmp3 == 0;
                ctx.C = tmp1 >= tmp2;
                ctx.V = (int)((tmp1 ^ tmp2) & (tmp1 ^ tmp3)) < 0;
                // Starts both outcomes false, so a nonzero result or an unmatched code skips
                // straight to the epilogue.
                bool confirmed = false;
                bool declined = false;
                // A nonzero result means no choice was made; only the branch cost is charged.
                if (ctx.Z == false)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // Loads the code that sub_80144A4 left in the reserved stack slot.
                    ctx.R0 = Loads.Word(ctx.R13, 3490172935u);
                    uint tmp4 = ctx.R0 - 0x00000005;
                    ctx.Z = tmp4 == 0;
                    // A code of exactly 5 confirms the purchase.
                    if (ctx.Z == true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        confirmed = true;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint tmp7 = ctx.R0, tmp8 = 0x00000005;
                        uint tmp9 = tmp7 - tmp8;
                        ctx.N = (int)tmp9 < 0;
                        ctx.Z = tmp9 == 0;
                        ctx.V = (int)((tmp7 ^ tmp8) & (tmp7 ^ tmp9)) < 0;
                        // Z clear with N equal to V is signed greater-than, so codes above 5 go
                        // here; for example 6 gives 6-5=1, so N=0 and V=0 and the branch is taken.
                        // Codes below 5, and negative codes, fall to the check against 1.
                        if (ctx.Z == false && ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint tmp13 = ctx.R0, tmp14 = 0x00000006;
                            uint tmp15 = tmp13 - tmp14;
                            ctx.N = (int)tmp15 < 0;
                            ctx.Z = tmp15 == 0;
                            ctx.C = tmp13 >= tmp14;
                            ctx.V = (int)((tmp13 ^ tmp14) & (tmp13 ^ tmp15)) < 0;
                            // Among codes above 5, only 6 declines; for example 7 charges the skip
                            // cost and leaves both outcomes false.
                            if (ctx.Z == true)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                declined = true;
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint tmp10 = ctx.R0, tmp11 = 0x00000001;
                            uint tmp12 = tmp10 - tmp11;
                            ctx.N = (int)tmp12 < 0;
                            ctx.Z = tmp12 == 0;
                            ctx.C = tmp10 >= tmp11;
                            ctx.V = (int)((tmp10 ^ tmp11) & (tmp10 ^ tmp12)) < 0;
                            // Among codes below 5, only 1 declines.
                            if (ctx.Z == true)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                declined = true;
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                }

                // Confirm path: pays for the item, hands it over, refreshes the stock, plays a
                // sound and sets state 0x11.
                if (confirmed)
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
                    // R4 holds this fixed address for the rest of the path, so later loads go
                    // through the same pointer after each call.
                    ctx.R4 = 0x0203B210;
                    ctx.R0 = Loads.Word(ctx.R4, 1111507520u);
                    // Follows the pointer stored at R4 and loads the word at offset 0x10, the
                    // amount passed to AddToTeamMoney.
                    ctx.R0 = Loads.Word(ctx.R0 + 0x00000010, 4034392183u);
                    uint tmp16 = 0x00000000, tmp17 = ctx.R0;
                    // Computes 0 minus the amount, so money is taken away; for example 150 becomes
                    // 0xFFFFFF6A, which is -150 as a signed value.
                    uint tmp18 = tmp16 - tmp17;
                    ctx.N = (int)tmp18 < 0;
                    ctx.Z = tmp18 == 0;
                    ctx.C = tmp16 >= tmp17;
                    ctx.V = (int)((tmp16 ^ tmp17) & (tmp16 ^ tmp18)) < 0;
                    ctx.R0 = tmp18;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08019881;
                    // R0 carries the negated amount into AddToTeamMoney.
                    Funcs.AddToTeamMoney(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08019880)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    // Reloads the pointer, because the call may have changed R1.
                    ctx.R1 = Loads.Word(ctx.R4, 671098880u);
                    // The byte at offset 4 selects the path: zero uses the Ware functions at
                    // offset 0x21, nonzero uses the Shop functions at offset 0x20.
                    ctx.R0 = Memory.Read8(ctx.R1 + 0x00000004, 3490828305u);
                    uint tmp19 = ctx.R0;
                    ctx.Z = tmp19 == 0;
                    if (ctx.Z == true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                        ctx.R0 = ctx.R1;
                        // R0 becomes the pointer plus 0x21; the add sets flags like the guest
                        // instruction, with C showing unsigned wrap.
                        uint tmp28 = ctx.R0, tmp29 = 0x00000021;
                        uint tmp30 = tmp28 + tmp29;
                        ctx.N = (int)tmp30 < 0;
                        ctx.Z = tmp30 == 0;
                        ctx.C = tmp30 < tmp28;
                        ctx.V = (int)((tmp28 ^ tmp30) & (tmp29 ^ tmp30)) < 0;
                        ctx.R0 = tmp30;
                        // The byte at offset 0x21 is the argument to GetKecleonWareItem.
                        ctx.R0 = Memory.Read8(ctx.R0, 4176345325u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080198B7;
                        Funcs.GetKecleonWareItem(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080198B6)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080198BB;
                        // R0 is not touched between the two calls, so whatever GetKecleonWareItem
                        // leaves in R0 goes straight to AddHeldItemToInventory.
                        Funcs.AddHeldItemToInventory(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080198BA)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 3, 0, 2);
                        // Reloads the pointer through R4, because the earlier calls may have
                        // changed R0 to R3.
                        ctx.R0 = Loads.Word(ctx.R4, 2013296640u);
                        uint tmp31 = ctx.R0, tmp32 = 0x00000021;
                        uint tmp33 = tmp31 + tmp32;
                        ctx.N = (int)tmp33 < 0;
                        ctx.Z = tmp33 == 0;
                        ctx.C = tmp33 < tmp31;
                        ctx.V = (int)((tmp31 ^ tmp33) & (tmp32 ^ tmp33)) < 0;
                        ctx.R0 = tmp33;
                        // Reads the same offset 0x21 byte again, this time for
                        // InitKecleonWareItem.
                        ctx.R0 = Memory.Read8(ctx.R0, 4174969048u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080198C5;
                        Funcs.InitKecleonWareItem(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080198C4)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080198C9;
                        // Takes no argument setup here, so it runs with whatever registers
                        // InitKecleonWareItem left.
                        Funcs.FillKecleonWareGaps(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080198C8)) return;
                    }
                    else
                    {
                        // Mirrors the zero branch, using offset 0x20 and the Shop versions of the
                        // get, init and fill functions.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                        ctx.R0 = ctx.R1;
                        uint tmp22 = ctx.R0, tmp23 = 0x00000020;
                        uint tmp24 = tmp22 + tmp23;
                        ctx.N = (int)tmp24 < 0;
                        ctx.Z = tmp24 == 0;
                        ctx.C = tmp24 < tmp22;
                        ctx.V = (int)((tmp22 ^ tmp24) & (tmp23 ^ tmp24)) < 0;
                        ctx.R0 = tmp24;
                        // The byte at offset 0x20 is the argument to GetKecleonShopItem.
                        ctx.R0 = Memory.Read8(ctx.R0, 4293263333u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08019893;
                        Funcs.GetKecleonShopItem(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08019892)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08019897;
                        Funcs.AddHeldItemToInventory(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08019896)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 3, 0, 2);
                        ctx.R0 = Loads.Word(ctx.R4, 2013296640u);
                        uint tmp25 = ctx.R0, tmp26 = 0x00000020;
                        uint tmp27 = tmp25 + tmp26;
                        ctx.N = (int)tmp27 < 0;
                        ctx.Z = tmp27 == 0;
                        ctx.C = tmp27 < tmp25;
                        ctx.V = (int)((tmp25 ^ tmp27) & (tmp26 ^ tmp27)) < 0;
                        ctx.R0 = tmp27;
                        ctx.R0 = Memory.Read8(ctx.R0, 4291887056u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080198A1;
                        Funcs.InitKecleonShopItem(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080198A0)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080198A5;
                        Funcs.FillKecleonShopGaps(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080198A4)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // Both item branches meet here.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0x000000A6;
                    // The sound ID is 0xA6 shifted left once, so PlaySound gets 0x14C (332). C
                    // takes the old bit 31, which is 0 here.
                    uint tmp34 = ctx.R0 << 1;
                    ctx.N = (int)tmp34 < 0;
                    ctx.Z = tmp34 == 0;
                    ctx.C = (ctx.R0 & 0x80000000) != 0;
                    ctx.R0 = tmp34;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080198D1;
                    Funcs.PlaySound(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080198D0)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Loads the state value 0x11 with the flag updates of a move-immediate, then
                    // passes it to SetKecleonBrosState.
                    uint tmp35 = 0x00000011;
                    ctx.N = (int)tmp35 < 0;
                    ctx.Z = tmp35 == 0;
                    ctx.R0 = tmp35;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080198D7;
                    Funcs.SetKecleonBrosState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080198D6)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else if (declined)
                {
                    // Decline path: sets state 0x10 and leaves money and items untouched.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint tmp36 = 0x00000010;
                    ctx.N = (int)tmp36 < 0;
                    ctx.Z = tmp36 == 0;
                    ctx.R0 = tmp36;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080198DF;
                    Funcs.SetKecleonBrosState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080198DE)) return;
                }

                // Every path, including an unmatched code, ends here.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Drops the reserved slot so the stack pointer points at the saved R4.
                ctx.R13 = ctx.R13 + 0x00000004;
                uint popAddr = ctx.R13;
                // Restores R4 from sp-8 of the entry stack.
                ctx.R4 = Memory.Read32(popAddr, 1191200512u);
                ctx.R13 = popAddr + 0x00000004;
                uint returnSlot = ctx.R13;
                // Pops the saved return address into R0, so R0 no longer holds any result when the
                // method returns.
                ctx.R0 = Memory.Read32(returnSlot, 0u);
                ctx.R13 = returnSlot + 0x00000004;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // When the popped target is the expected caller, the method simply returns and the
                // caller continues in C#.
                if ((target & 0xFFFFFFFE) != returnAddress)
                {
                    // The unsigned subtraction is a range check: any target below 0x08019852 wraps
                    // to a large value, so only 0x08019852 through 0x080198E5 match. A branch into
                    // that range cannot be followed, so it throws.
                    if ((target & 0xFFFFFFFE) - 0x08019852u < 148u)
                    {
                        throw Recomp.JumpError("HandleKecleonBrosBuyItemYesNoMenu", 0x080198E4u, target);
                    }
                    // Any other unexpected target is handed to the indirect-jump dispatcher, which
                    // continues from that address.
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Has the same prologue, choice decoding and epilogue as the buy handler; only the
            /// work on confirm and decline differs. ctx.R14 must hold the caller's return address
            /// on entry.
            /// </summary>
            public static void HandleKecleonBrosSellItemYesNoMenu(RecompContext ctx)
            {
                // Clears the Thumb bit so the address can be compared with the popped target in
                // the epilogue.
                uint returnAddress = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                uint sp = ctx.R13;
                // Pushes R4 and the old R14 in the order the epilogue pops them.
                uint addr = sp - 0x00000008; Memory.Write32(addr, ctx.R4); Memory.Write32(addr + 4, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                ctx.R13 = sp - 0x00000008;
                ctx.R13 = ctx.R13 - 0x00000004;
                // Passes the reserved stack slot's address to sub_80144A4.
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080198F3;
                Funcs.sub_80144A4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080198F2)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp1 = ctx.R0, tmp2 = 0x00000000;
                uint tmp3 = tmp1 - tmp2;
                ctx.N = (int)tmp3 < 0;
                ctx.Z = tmp3 == 0;
                ctx.C = tmp1 >= tmp2;
                ctx.V = (int)((tmp1 ^ tmp2) & (tmp1 ^ tmp3)) < 0;
                bool confirmed = false;
                bool declined = false;
                if (ctx.Z == false)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // Reads the choice code from the stack slot. As before, 5 confirms and 1 or 6
                    // declines.
                    ctx.R0 = Loads.Word(ctx.R13, 3490172935u);
                    uint tmp4 = ctx.R0, tmp5 = 0x00000005;
                    uint tmp6 = tmp4 - tmp5;
                    ctx.N = (int)tmp6 < 0;
                    ctx.Z = tmp6 == 0;
                    ctx.C = tmp4 >= tmp5;
                    ctx.V = (int)((tmp4 ^ tmp5) & (tmp4 ^ tmp6)) < 0;
                    if (ctx.Z == true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        confirmed = true;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint tmp7 = ctx.R0, tmp8 = 0x00000005;
                        uint tmp9 = tmp7 - tmp8;
                        ctx.N = (int)tmp9 < 0;
                        ctx.Z = tmp9 == 0;
                        ctx.V = (int)((tmp7 ^ tmp8) & (tmp7 ^ tmp9)) < 0;
                        // Signed greater-than, true when Z is clear and N equals V; codes above 5
                        // are tested against 6 and the rest against 1.
                        if (ctx.Z == false && ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint tmp13 = ctx.R0, tmp14 = 0x00000006;
                            uint tmp15 = tmp13 - tmp14;
                            ctx.N = (int)tmp15 < 0;
                            ctx.Z = tmp15 == 0;
                            ctx.C = tmp13 >= tmp14;
                            ctx.V = (int)((tmp13 ^ tmp14) & (tmp13 ^ tmp15)) < 0;
                            if (ctx.Z == true)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                declined = true;
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint tmp10 = ctx.R0, tmp11 = 0x00000001;
                            uint tmp12 = tmp10 - tmp11;
                            ctx.N = (int)tmp12 < 0;
                            ctx.Z = tmp12 == 0;
                            ctx.C = tmp10 >= tmp11;
                            ctx.V = (int)((tmp10 ^ tmp11) & (tmp10 ^ tmp12)) < 0;
                            if (ctx.Z == true)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                declined = true;
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                }

                // Confirm path: adds money, removes the sold item, plays a sound and sets state
                // 0x19.
                if (confirmed)
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                    ctx.R4 = 0x0203B210;
                    // Loads the pointer stored at the fixed address held in R4.
                    ctx.R0 = Loads.Word(ctx.R4, 4034392183u);
                    // The word at offset 0x10 goes to AddToTeamMoney unnegated, so money is added,
                    // unlike the buy path.
                    ctx.R0 = Loads.Word(ctx.R0 + 0x00000010, 4249222469u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08019917;
                    // R0 carries the amount being added.
                    Funcs.AddToTeamMoney(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08019916)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                    // Reloads the pointer through R4, because the call may have changed R0.
                    ctx.R0 = Loads.Word(ctx.R4, 4034392183u);
                    ctx.R0 = Loads.Word(ctx.R0 + 0x00000024, 4235066477u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0801991F;
                    // Passes the word at offset 0x24 as the argument to ShiftItemsDownFrom.
                    Funcs.ShiftItemsDownFrom(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801991E)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Passes the same sound ID as the buy path, 0xA6 shifted left once, which is
                    // 0x14C.
                    ctx.R0 = 0x000000A6;
                    uint tmp16 = ctx.R0 << 1;
                    ctx.N = (int)tmp16 < 0;
                    ctx.Z = tmp16 == 0;
                    ctx.C = (ctx.R0 & 0x80000000) != 0;
                    ctx.R0 = tmp16;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08019927;
                    Funcs.PlaySound(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08019926)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Loads the state value 0x19 for SetKecleonBrosState.
                    uint tmp17 = 0x00000019;
                    ctx.N = (int)tmp17 < 0;
                    ctx.Z = tmp17 == 0;
                    ctx.R0 = tmp17;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0801992D;
                    Funcs.SetKecleonBrosState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801992C)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else if (declined)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Decline path: only sets state 0x18.
                    uint tmp18 = 0x00000018;
                    ctx.N = (int)tmp18 < 0;
                    ctx.Z = tmp18 == 0;
                    ctx.R0 = tmp18;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0801993B;
                    Funcs.SetKecleonBrosState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801993A)) return;
                }

                // Releases the slot, pops R4, then pops the return address into R0 and branches to
                // it.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R13 = ctx.R13 + 0x00000004;
                uint popAddr = ctx.R13;
                ctx.R4 = Memory.Read32(popAddr, 1191200512u);
                ctx.R13 = popAddr + 0x00000004;
                uint returnSlot = ctx.R13;
                // R0 receives the saved return address, overwriting any earlier value.
                ctx.R0 = Memory.Read32(returnSlot, 0u);
                ctx.R13 = returnSlot + 0x00000004;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & 0xFFFFFFFE) != returnAddress)
                {
                    // Unsigned range check for targets from 0x080198EA to 0x08019941; a target
                    // inside this range throws instead of being dispatched.
                    if ((target & 0xFFFFFFFE) - 0x080198EAu < 88u)
                    {
                        throw Recomp.JumpError("HandleKecleonBrosSellItemYesNoMenu", 0x08019940u, target);
                    }
                    // Any other target outside the range continues through the indirect-jump
                    // dispatcher.
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
