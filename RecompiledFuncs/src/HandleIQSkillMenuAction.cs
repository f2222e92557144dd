/*
 * Handles one action of the IQ skill list menu by emulating a Thumb routine over the shared
 * RecompContext registers and AGB memory, charging CPU cycles to the Scheduler as it goes. It
 * keeps a zeroed stack slot and calls HandleIQSkillListMenuInput. When sub_8012FD8 returns a zero
 * low byte for the object at [0x203B238]+116, it passes the slot's address to sub_8013114 and
 * copies any result other than 1 into word 48 of that object. The slot value then picks the
 * action: 2 plays sound 307, toggles a skill and sets menu state 1; 3 sets state 3; 1 sets state
 * 1; any other value does nothing.
 */
using LibRecomp;
using Scheduler = AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
public static void HandleIQSkillMenuAction(RecompContext ctx)
{
    // The caller's return address with the Thumb bit cleared; the epilogue compares the popped
    // return address with it to choose between returning to the C# caller and jumping elsewhere.
    uint func_원본주소 = unchecked(ctx.R14 & ~1U);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
    // push {r4, r14}
    ctx.R13 = unchecked(ctx.R13 - 8);
    // Saves R4 and the return address in an 8-byte frame; the epilogue pops them back in the same
    // order, R4 first and then R14 into R0.
    Write32(ctx.R13, ctx.R4);
    Write32(ctx.R13 + 4, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
    // sub sp, #4
    ctx.R13 = unchecked(ctx.R13 - 4);
    // movs r0, #0
    ctx.R0 = 0U;
    // The slot at [sp] starts at 0, so if the sub_8013114 branch is skipped the switch below sees
    // 0 and takes no action.
    ctx.N = (int)ctx.R0 < 0;
    ctx.Z = ctx.R0 == 0U;
    // str r0, [sp]
    Write32(ctx.R13, ctx.R0);
    // bl HandleIQSkillListMenuInput
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // R14 holds the address after the call with bit 0 set for Thumb, and TryResumeAt gets the same
    // address with bit 0 clear. While unwinding, this method returns at once unless execution can
    // resume at that point.
    ctx.R14 = 0x801C1ADU;
    HandleIQSkillListMenuInput(ctx);
    if (IsUnwinding && !TryResumeAt(0x801C1ACU)) return;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
    // R4 keeps the address of the pointer, and the pointer is reread after each call rather than
    // cached, so later loads see any change a callee made.
    ctx.R4 = 0x203B238U;
    ctx.R0 = Word(ctx.R4, 0xF7F6F7F6);
    // adds r0, #116
    uint tmp_lhs = ctx.R0;
    // The first argument is the loaded pointer plus 116; a pointer of 0x02001000 gives 0x02001074.
    ctx.R0 = unchecked(tmp_lhs + 116U);
    ctx.N = (int)ctx.R0 < 0;
    ctx.Z = ctx.R0 == 0U;
    ctx.C = ctx.R0 < tmp_lhs;
    ctx.V = (int)((tmp_lhs ^ ctx.R0) & (116U ^ ctx.R0)) < 0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x801C1B7U;
    sub_8012FD8(ctx);
    if (IsUnwinding && !TryResumeAt(0x801C1B6U)) return;
    // lsls r0, r0, #24
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // Shifting left by 24 leaves only the low byte of the return value in Z, so a return of 0x100
    // counts as zero.
    ctx.R0 = ctx.R0 << 24;
    ctx.Z = ctx.R0 == 0U;
    // A nonzero low byte skips the lookup and leaves the stack slot at 0.
    if (!ctx.Z)
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
        ctx.R0 = Word(ctx.R4, 0x46694669);
        // adds r0, #116
        tmp_lhs = ctx.R0;
        ctx.R0 = unchecked(tmp_lhs + 116U);
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0U;
        ctx.C = ctx.R0 < tmp_lhs;
        ctx.V = (int)((tmp_lhs ^ ctx.R0) & (116U ^ ctx.R0)) < 0;
        // mov r1, sp
        ctx.R1 = ctx.R13;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x801C1C7U;
        // R0 is the object pointer plus 116 and R1 is the slot's address; the slot is read back
        // right after the call.
        sub_8013114(ctx);
        if (IsUnwinding && !TryResumeAt(0x801C1C6U)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
        ctx.R1 = Word(ctx.R13, 0xD001D001);
        // cmp r1, #1
        ctx.Z = unchecked(ctx.R1 - 1U) == 0U;
        // A slot value of 1 is not written back; any other value, including 2 or 3, is stored into
        // word 48 of the object that 0x203B238 points to.
        if (ctx.Z)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
            // The pointer is reloaded from 0x203B238 because R0 was replaced by the call.
            ctx.R0 = Word(ctx.R4, 0x98009800);
            // str r1, [r0, #48 ]
            Write32(ctx.R0 + 48, ctx.R1);
        }
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    // The slot is read again whichever branch ran, and its value drives the action switch below.
    ctx.R0 = Word(ctx.R13, 0xD009D009);
    // cmp r0, #2
    uint tmp_cmp = unchecked(ctx.R0 - 2U);
    ctx.N = (int)tmp_cmp < 0;
    ctx.Z = tmp_cmp == 0U;
    ctx.C = ctx.R0 >= 2U;
    ctx.V = (int)((ctx.R0 ^ 2U) & (ctx.R0 ^ tmp_cmp)) < 0;
    if (ctx.Z)
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // movs r0, #307
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
        ctx.R0 = 307U;
        // bl PlaySound
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x801C1F1U;
        PlaySound(ctx);
        if (IsUnwinding && !TryResumeAt(0x801C1F0U)) return;
        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 1, 3, 2, 2);
        ctx.R0 = 0x203B238U;
        // ToggleIQSkill gets R0 = the word at offset 8 of the menu object plus 32, and R1 = the
        // byte at offset 40 of the object.
        ctx.R1 = Word(ctx.R0, 0x30203020);
        ctx.R0 = Word(ctx.R1 + 8, 0x31283128);
        ctx.R0 = ctx.R0 + 32;
        // adds r1, #40
        tmp_lhs = ctx.R1;
        ctx.R1 = unchecked(tmp_lhs + 40U);
        ctx.N = (int)ctx.R1 < 0;
        ctx.Z = ctx.R1 == 0U;
        ctx.C = ctx.R1 < tmp_lhs;
        ctx.V = (int)((tmp_lhs ^ ctx.R1) & (40U ^ ctx.R1)) < 0;
        ctx.R1 = Read8(ctx.R1, 0xFCFAFCFA);
        // bl ToggleIQSkill
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x801C201U;
        ToggleIQSkill(ctx);
        if (IsUnwinding && !TryResumeAt(0x801C200U)) return;
        // movs r0, #1
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = 0x1U;
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0U;
        // bl SetIQSkillMenuState
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x801C207U;
        SetIQSkillMenuState(ctx);
        if (IsUnwinding && !TryResumeAt(0x801C206U)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // cmp r0, #2
        tmp_cmp = unchecked(ctx.R0 - 2U);
        ctx.N = (int)tmp_cmp < 0;
        ctx.Z = tmp_cmp == 0U;
        ctx.V = (int)((ctx.R0 ^ 2U) & (ctx.R0 ^ tmp_cmp)) < 0;
        // Signed greater-than 2 means Z clear and N equal to V. Values below 2, including
        // 0xFFFFFFFF read as -1, take the else branch and are checked against 1.
        if (!ctx.Z && ctx.N == ctx.V)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r0, #3
            tmp_cmp = unchecked(ctx.R0 - 3U);
            ctx.N = (int)tmp_cmp < 0;
            ctx.Z = tmp_cmp == 0U;
            ctx.C = ctx.R0 >= 3U;
            ctx.V = (int)((ctx.R0 ^ 3U) & (ctx.R0 ^ tmp_cmp)) < 0;
            // Only 3 acts here; 4 and above fall through with no state change.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // movs r0, #3
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0x3U;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0U;
                // bl SetIQSkillMenuState
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801C217U;
                SetIQSkillMenuState(ctx);
                if (IsUnwinding && !TryResumeAt(0x801C216U)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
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
            // cmp r0, #1
            tmp_cmp = unchecked(ctx.R0 - 1U);
            ctx.N = (int)tmp_cmp < 0;
            ctx.Z = tmp_cmp == 0U;
            ctx.C = ctx.R0 >= 1U;
            ctx.V = (int)((ctx.R0 ^ 1U) & (ctx.R0 ^ tmp_cmp)) < 0;
            // Only 1 sets state 1; 0 and negative values do nothing.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // movs r0, #1
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0x1U;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0U;
                // bl SetIQSkillMenuState
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801C21FU;
                SetIQSkillMenuState(ctx);
                if (IsUnwinding && !TryResumeAt(0x801C21EU)) return;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        }
    }
    // add sp, #4
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
    ctx.R13 = ctx.R13 + 4;
    // pop {r4}
    ctx.R4 = Read32(ctx.R13, 0x47004700);
    ctx.R13 = ctx.R13 + 4;
    // pop {r0}
    ctx.R0 = Read32(ctx.R13, 0x0U);
    ctx.R13 = ctx.R13 + 4;
    Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
    // When the popped address matches the entry return address, the method simply returns to its
    // C# caller; otherwise control goes to a different address.
    if ((ctx.R0 & ~1U) != func_원본주소)
    {
        // The unsigned subtraction tests 0x801C1A2 up to 0x801C225 (0x801C1A2 + 132, exclusive) in
        // one compare. A target inside this routine throws JumpError, and any other target goes to
        // IndirectJump.
        if (unchecked((ctx.R0 & ~1U) - 0x801C1A2U) < 132)
        {
            throw JumpError("HandleIQSkillMenuAction", 0x801C224, ctx.R0);
        }
        IndirectJump(ctx, ctx.R0);
    }
}

    }
}
