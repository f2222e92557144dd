/*
 * Dispatches on the word at offset 0 of the block whose pointer is stored at 0x0203B2B8, using it
 * as an index into a 26-entry table of case addresses at 0x08025F88. Values above 25 go straight
 * to the PartyListMenu_GotoFallbackState case. The first case calls SetPartyListMenuState with 1,
 * and the last calls nothing. The other cases call one handler each, with R0 still holding the
 * loaded table word, or the raw value when it exceeded 25. The method then returns 0 in R0, or 3
 * for the case at 0x08026040, discarding any handler result.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_8025F68(LibRecomp.RecompContext ctx)
        {
            // Kept so the popped return address can be compared with it at the end.
            var __return_address = ctx.R14;
            // Charges the entry cycles and runs pending events through Recomp.HandleEvents once
            // Scheduler.NextEvent is reached, before any guest state is read.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, unchecked(0));
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes only R14; R0 and R1 are used freely as scratch.
                var old_sp = ctx.R13;
                Memory.Write32(unchecked((uint)(old_sp - 4)), ctx.R14);
                ctx.R13 = (uint)(old_sp - 4);
            }
            // Two loads: first the block pointer stored at 0x0203B2B8, then the word at offset 0
            // of that block.
            ctx.R0 = unchecked(0x0203B2B8);
            ctx.R0 = Loads.Word(ctx.R0, 0x28192819);
            ctx.R0 = Loads.Word(ctx.R0, 0xD862D862);
            {
                // Unsigned compare with 25: C set and Z clear means the value is above 25, and
                // this includes values that would be negative as signed integers, such as
                // 0xFFFFFFFF.
                var tmp0 = ctx.R0;
                var tmp1 = 0x19u;
                var tmp2 = unchecked(tmp0 - tmp1);
                ctx.N = unchecked((int)tmp2) < 0;
                ctx.Z = tmp2 == 0;
                ctx.C = tmp0 >= tmp1;
                ctx.V = unchecked((int)((tmp0 ^ tmp1) & (tmp0 ^ tmp2))) < 0;
            }
            uint caseAddress;
            // Out-of-range values skip the table read entirely and take the case at 0x0802603A, so
            // the table is never indexed past entry 25.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                caseAddress = 0x0802603A;
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, unchecked(0), unchecked(2));
                // Scales the index by 4 and adds the table base. Example: a value of 4 gives 16,
                // so the entry is read from 0x08025F88 + 16 = 0x08025F98.
                ctx.R0 = unchecked(ctx.R0 << 2);
                ctx.R1 = 0x08025F88;
                {
                    var tmp0 = ctx.R0;
                    var tmp1 = ctx.R1;
                    ctx.R0 = unchecked(tmp0 + tmp1);
                    ctx.N = unchecked((int)ctx.R0) < 0;
                    ctx.C = ctx.R0 < tmp0;
                    ctx.Z = ctx.R0 == 0;
                    ctx.V = unchecked((int)((tmp0 ^ ctx.R0) & (tmp1 ^ ctx.R0))) < 0;
                }
                // The table word names a code address; bit 0 is cleared so that it can match one
                // of the even case labels below.
                ctx.R0 = Loads.Word(ctx.R0, unchecked(0));
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                caseAddress = ctx.R0 & ~1u;
            }
            // Stays true for every case except 0x08026040, so all other cases end with R0 = 0.
            var clearResult = true;
            switch (caseAddress)
            {
                // Calls SetPartyListMenuState with R0 = 1. Here and in every case below, if Recomp
                // is unwinding and cannot resume at the address after the call, the method returns
                // before its frame is popped.
                case 0x08025FF0:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    ctx.R0 = unchecked(1);
                    ctx.N = unchecked((int)ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    ctx.R14 = 0x08025FF7;
                    Funcs.SetPartyListMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08025FF6))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    break;
                // The cases from here through 0x0802603A differ only in the handler they call.
                // Each sets R14 to the address after its call with bit 0 set, and resumes at that
                // address with bit 0 cleared.
                case 0x08025FF8:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    ctx.R14 = 0x08025FFD;
                    Funcs.PartyListMenu_HandleMenu1(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08025FFC))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    break;
                case 0x08025FFE:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    ctx.R14 = 0x08026003;
                    Funcs.sub_8026A78(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08026002))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    break;
                case 0x08026004:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    ctx.R14 = 0x08026009;
                    Funcs.sub_8026A94(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08026008))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    break;
                case 0x0802600A:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    ctx.R14 = 0x0802600F;
                    Funcs.sub_8026AB0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802600E))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    break;
                case 0x08026010:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    ctx.R14 = 0x08026015;
                    Funcs.sub_8026B10(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08026014))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    break;
                case 0x08026016:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    ctx.R14 = 0x0802601B;
                    Funcs.sub_8026B48(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802601A))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    break;
                case 0x0802601C:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    ctx.R14 = 0x08026021;
                    Funcs.sub_8026B64(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08026020))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    break;
                case 0x08026022:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    ctx.R14 = 0x08026027;
                    Funcs.PartyListMenu_HandleMenu2(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08026026))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    break;
                case 0x08026028:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    ctx.R14 = 0x0802602D;
                    Funcs.sub_8026CF0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802602C))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    break;
                case 0x0802602E:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    ctx.R14 = 0x08026033;
                    Funcs.sub_8026D0C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08026032))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    break;
                case 0x08026034:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    ctx.R14 = 0x08026039;
                    Funcs.sub_8026D6C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08026038))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    break;
                // Reached both through the table and directly for values above 25.
                case 0x0802603A:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    ctx.R14 = 0x0802603F;
                    Funcs.PartyListMenu_GotoFallbackState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802603E))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    break;
                // Calls nothing and sets R0 = 3, which the clearing step below then leaves in
                // place.
                case 0x08026040:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                    ctx.R0 = unchecked(0x03);
                    ctx.N = unchecked((int)ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                    clearResult = false;
                    break;
                // A table word matching none of the labels raises Recomp.SwitchError, which
                // reports the loaded word held in R0.
                default:
                    throw Recomp.SwitchError("sub_8025F68", 0x08025F7C, ctx.R0);
            }
            // Overwrites whatever the called handler left in R0, so callers see 0 for every such
            // case.
            if (clearResult)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, unchecked(0), unchecked(0), unchecked(0), unchecked(0));
                ctx.R0 = unchecked(0);
                ctx.N = unchecked((int)ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, unchecked(0), 1, unchecked(0), unchecked(1));
            {
                // Pops the saved return address into R1; R0 keeps the result.
                var old_sp = ctx.R13;
                ctx.R1 = Memory.Read32(unchecked((uint)old_sp), 0);
                ctx.R13 = (uint)(old_sp + 4);
            }
            var target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A popped target that differs from the entry R14 (bit 0 ignored) raises a JumpError
            // when it lies from 0x08025F6A up to but not including 0x0802604A; the unsigned
            // subtraction wraps lower addresses to large values, so they fail the test. All other
            // targets go through Recomp.IndirectJump.
            if ((target & ~1u) != (__return_address & ~1u))
            {
                if (unchecked((target & ~1u) - 0x08025F6A) < 224)
                {
                    throw Recomp.JumpError("sub_8025F68", 0x08026048, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
