/*
 * Emulates two guest routines on a shared RecompContext, keeping ARM register and flag behaviour
 * and adding every step's cost to Scheduler.Cycles so pending events run once the count reaches
 * Scheduler.NextEvent. HandleWonderMail6DeleteMailMenu saves R4, R5 and the return address on the
 * guest stack. It then calls helpers on fields of a pointer loaded from a fixed address and reads
 * a status word from a stack slot that is zeroed first and may be filled by sub_8013114. Depending
 * on that status and its entry R0, it deletes one mail, clears a 32-entry table, or passes a code
 * to sub_80310E4. sub_8031498 calls sub_8030DA0 and, only for results 2 or 3, calls sub_8030DE4
 * and then sub_80310E4 with 0. After every call, both routines return at once if
 * Recomp.IsUnwinding is set and TryResumeAt rejects the resume address.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using AGBModern;
namespace RecompiledFuncs;
using static Funcs;
public static partial class Funcs
{

    public static partial class Original {
    /// <summary>
    /// The entry R0 is kept in R5 for the whole routine as the mode. When the status read later is
    /// 2, a mode of 2 deletes a mail, a mode of 3 clears the table at L1, and any other mode does
    /// neither. R0 on exit holds the popped return address, not a result.
    /// </summary>
    public static  void HandleWonderMail6DeleteMailMenu(RecompContext ctx) { 
        // Bit 0 is masked off so the exit check compares addresses whatever Thumb bit the caller
        // set in R14.
        var ra = ctx.R14 & ~1u; // Return address.
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 3, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent)
            Recomp.HandleEvents(ctx);
        {
            // This acts as push {r4, r5, lr}: R4 goes to the lowest address, so the epilogue reads
            // R4, then R5, then the return address going upward.
            var tmp_addr = ctx.R13;
            Memory.Write32(tmp_addr - 12, ctx.R4);
            Memory.Write32(tmp_addr - 8, ctx.R5);
            Memory.Write32(tmp_addr - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 12, 3); // Optional optimization for saving cycles on ARM7TDMI and other CPUs where sequential memory accesses are faster.
            ctx.R13 = tmp_addr - 12;
        }
        // Reserves one word below the saved registers; the epilogue adds these 4 bytes back before
        // popping.
        ctx.R13 = ctx.R13 - 4;
        { uint tmp_a = ctx.R0; uint tmp_b = 0; uint tmp = tmp_a + tmp_b; ctx.C = tmp < tmp_a; ctx.V = (int)((tmp_a ^ tmp) & (tmp_b ^ tmp)) < 0; ctx.R5 = tmp; }
        { uint tmp_a = 0; uint tmp_b = 0; var tmp_r = tmp_a - tmp_b; ctx.N = ((int)tmp_r < 0); ctx.Z = (tmp_r == 0); ctx.R0 = tmp_r; }
        // The slot is zeroed first so that, when sub_8013114 is skipped, the status read back is
        // 0, which matches no handled case and exits through L3.
        Memory.Write32(ctx.R13, ctx.R0);
        // Each call sets R14 to the address after it with bit 0 set. If unwinding is in progress,
        // TryResumeAt gets that address without bit 0, and the routine returns at once if it is
        // refused.
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x80313e7;
        Funcs.sub_8030768(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80313e6u))
            return;
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);

        // R4 holds a fixed address whose word is reloaded before each use, so a callee that
        // replaces the stored pointer is seen by the next load.
        ctx.R4 = 33796904u;
        { var value = Loads.Word(ctx.R4, 4158781409u); ctx.R0 = value; }
        { uint tmp_a = ctx.R0; uint tmp_b = 8; uint tmp = tmp_a + tmp_b; ctx.N = ((int)tmp < 0); ctx.Z = (tmp == 0); ctx.C = tmp < tmp_a; ctx.V = (int)((tmp_a ^ tmp) & (tmp_b ^ tmp)) < 0; ctx.R0 = tmp; }
        // sub_8012FD8 is called with the base pointer plus 8 and then plus 88; the first result is
        // dropped because R0 is reloaded straight away.
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x80313f1;
        Funcs.sub_8012FD8(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80313f0u))
            return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);

        { var value = Loads.Word(ctx.R4, 4158781409u); ctx.R0 = value; }
        { uint tmp_a = ctx.R0; uint tmp_b = 88; uint tmp = tmp_a + tmp_b; ctx.N = ((int)tmp < 0); ctx.Z = (tmp == 0); ctx.C = tmp < tmp_a; ctx.V = (int)((tmp_a ^ tmp) & (tmp_b ^ tmp)) < 0; ctx.R0 = tmp; }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x80313f9;
        Funcs.sub_8012FD8(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80313f8u))
            return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

        // Only the low byte of the result counts: shifting left by 24 gives zero for 0 or 0x100
        // and nonzero for 0x01.
        ctx.R0 = ctx.R0 << 24;
        { var tmp_a = ctx.R0; ctx.Z = (tmp_a == 0); }
        // A nonzero low byte skips sub_8013114; a zero byte calls it with R0 = base pointer + 88
        // and R1 = the address of the reserved stack slot.
        if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else { Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
        { var value = Loads.Word(ctx.R4, 1181304425u); ctx.R0 = value; }
        { uint tmp_a = ctx.R0; uint tmp_b = 88; uint tmp = tmp_a + tmp_b; ctx.N = ((int)tmp < 0); ctx.Z = (tmp == 0); ctx.C = tmp < tmp_a; ctx.V = (int)((tmp_a ^ tmp) & (tmp_b ^ tmp)) < 0; ctx.R0 = tmp; }
        ctx.R1 = ctx.R13;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8031409;
        Funcs.sub_8013114(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8031408u))
            return; }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);

        { uint tmp_a = Loads.Word(ctx.R13, 3490500620u); ctx.R0 = tmp_a; var tmp_r = ctx.R0 - 2; ctx.Z = (tmp_r == 0); }
        // Status dispatch: 1 and 3 reach L0 and call sub_80310E4 with 0, and 2 falls to the mode
        // checks after this block. Any other value, including the 0 left by a skipped call, jumps
        // to L3.
        if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else { Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        { var tmp_a = ctx.R0; var tmp_b = 2u; var tmp = tmp_a - tmp_b; ctx.N = ((int)tmp < 0); ctx.Z = (tmp == 0); ctx.V = ((int)tmp_a < 0) != ((int)tmp_b < 0) && ((int)tmp_a < 0) != ((int)tmp < 0); }
        // N == V with Z clear is a signed greater-than test, so 0xFFFFFFFF (-1) takes the lower
        // branch and ends at L3.
        if (!ctx.Z && ctx.N == ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else { Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        { var tmp_a = ctx.R0; var tmp_b = 1u; var tmp = tmp_a - tmp_b; ctx.N = ((int)tmp < 0); ctx.Z = (tmp == 0); ctx.C = tmp_a >= tmp_b; ctx.V = ((int)tmp_a < 0) != ((int)tmp_b < 0) && ((int)tmp_a < 0) != ((int)tmp < 0); }
        if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L0; }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L3; }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        { var tmp_a = ctx.R0; var tmp_b = 3u; var tmp = tmp_a - tmp_b; ctx.N = ((int)tmp < 0); ctx.Z = (tmp == 0); ctx.C = tmp_a >= tmp_b; ctx.V = ((int)tmp_a < 0) != ((int)tmp_b < 0) && ((int)tmp_a < 0) != ((int)tmp < 0); }
        if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L3; }
        L0: ; Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        { uint tmp = 0u; ctx.N = ((int)tmp < 0); ctx.Z = (tmp == 0); ctx.R0 = tmp; }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8031427;
        Funcs.sub_80310E4(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8031426u))
            return;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L3; }
        // The status was 2, so R5 now picks the action: 2 deletes a mail, 3 jumps to L1, and any
        // other mode goes straight to L2.
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        { var tmp_a = ctx.R5; var tmp_b = 2u; var tmp = tmp_a - tmp_b; ctx.N = ((int)tmp < 0); ctx.Z = (tmp == 0); ctx.C = tmp_a >= tmp_b; ctx.V = ((int)tmp_a < 0) != ((int)tmp_b < 0) && ((int)tmp_a < 0) != ((int)tmp < 0); }
        if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else { Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        { var tmp_a = ctx.R5 - 3; ctx.Z = (tmp_a == 0); }
        if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L1; }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L2; }
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
        { var value = Loads.Word(ctx.R4, 4033081443u); ctx.R0 = value; }
        { var value = Memory.Read8(ctx.R0 + 4, 4278451971u); ctx.R0 = value; }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x803143b;
        Funcs.DeleteMailAtIndex(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803143au))
            return;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

        goto L2;
        L1: ; Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);

        // R4 now holds a second fixed address whose word is the table base. R1 is the byte offset,
        // R2 the countdown, and R3 the zero that gets written.
        ctx.R4 = 33797248u;
        ctx.R3 = 0u;
        ctx.R1 = 0u;
        ctx.R2 = 31u;
        while (true) { Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 1, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent)
            Recomp.HandleEvents(ctx);
        { var value = Loads.Word(ctx.R4, 1879273475u); ctx.R0 = value; }
        { var tmp_a = ctx.R0; var tmp_b = ctx.R1; var tmp = tmp_a + tmp_b; ctx.R0 = tmp; }
        Memory.Write8(ctx.R0, (byte)ctx.R3);
        { var value = Loads.Word(ctx.R4, 807546914u); ctx.R0 = value; }
        { var tmp_a = ctx.R0; var tmp_b = ctx.R1; var tmp = tmp_a + tmp_b; ctx.R0 = tmp; }
        { var tmp_a = ctx.R0; var tmp_b = 34u; var tmp = tmp_a + tmp_b; ctx.R0 = tmp; }
        Memory.Write8(ctx.R0, (byte)ctx.R3);
        { var tmp_a = ctx.R1; var tmp_b = 48u; var tmp = tmp_a + tmp_b; ctx.R1 = tmp; }
        ctx.R2 = ctx.R2 - 1u;
        { var tmp_a = ctx.R2; var tmp_b = 0u; var tmp = tmp_a - tmp_b; ctx.N = ((int)tmp < 0); ctx.V = ((int)tmp_a < 0) != ((int)tmp_b < 0) && ((int)tmp_a < 0) != ((int)tmp < 0); }
        // N != V after comparing with 0 is a signed less-than test, so the loop ends only once R2
        // goes negative.
        if (ctx.N != ctx.V) break;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
        L2: ;

        // L2 follows every status-2 path. It reads the word at offset 280 (140 << 1) of the base
        // pointer's target; only 2 or 4 go on to the checks below, and any other value jumps to
        // L3.
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
        ctx.R0 = 33796904u;
        { var value = Loads.Word(ctx.R0, 4784201u); ctx.R0 = value; }
        ctx.R1 = 140u;
        ctx.R1 = ctx.R1 << 1;
        { var tmp_a = ctx.R0; var tmp_b = ctx.R1; var tmp = tmp_a + tmp_b; ctx.R0 = tmp; }
        { var value = Loads.Word(ctx.R0, 3489779713u); ctx.R0 = value; }
        { uint tmp_a = ctx.R0; uint tmp_b = 2; uint tmp = tmp_a - tmp_b; ctx.N = ((int)tmp < 0); ctx.Z = (tmp == 0); ctx.C = tmp_a >= tmp_b; ctx.V = ((int)tmp_a < 0) != ((int)tmp_b < 0) && ((int)tmp_a < 0) != ((int)tmp < 0); }
        if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else { Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        { uint tmp_a = ctx.R0; uint tmp_b = 4; uint tmp = tmp_a - tmp_b; ctx.N = ((int)tmp < 0); ctx.Z = (tmp == 0); ctx.C = tmp_a >= tmp_b; ctx.V = ((int)tmp_a < 0) != ((int)tmp_b < 0) && ((int)tmp_a < 0) != ((int)tmp < 0); }
        if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L3; } }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

        // HasNoWonderMailType picks the code sent to sub_80310E4: a nonzero low byte sends 5, a
        // zero low byte sends 0, and both paths end at L3.
        ctx.R14 = 0x8031473; Funcs.HasNoWonderMailType(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8031472u))
            return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

        ctx.R0 = ctx.R0 << 24;
        { uint tmp_a = ctx.R0; uint tmp_b = 0; uint tmp = tmp_a - tmp_b; ctx.Z = (tmp == 0); ctx.C = tmp_a >= tmp_b; ctx.V = ((int)tmp_a < 0) != ((int)tmp_b < 0) && ((int)tmp_a < 0) != ((int)tmp < 0); }
        if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else { Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        { uint tmp = 5u; ctx.N = ((int)tmp < 0); ctx.Z = (tmp == 0); ctx.R0 = tmp; }

        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x803147f;

        Funcs.sub_80310E4(ctx);

        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803147eu))
            return;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

        goto L3; } Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        { uint tmp = 0u; ctx.N = ((int)tmp < 0); ctx.Z = (tmp == 0); ctx.R0 = tmp; }

        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x803148f;

        Funcs.sub_80310E4(ctx);

        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803148eu))
            return;
        L3: ; Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);

        // Releases the reserved slot, then pops R4 and R5 in the order the prologue stored them.
        // The return address comes back through R0, so R0 is not kept for the caller.
        ctx.R13 = ctx.R13 + 4;
        {
            var tmp_sp = ctx.R13;
            ctx.R4 = Memory.Read32(tmp_sp, 1191200512u);
            ctx.R5 = Memory.Read32(tmp_sp + 4, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_sp, 2); // Optional optimization for saving cycles on ARM7TDMI and other CPUs where sequential memory accesses are faster.
            ctx.R13 = tmp_sp + 8;
        }
        {
            var tmp_sp = ctx.R13;
            ctx.R0 = Memory.Read32(tmp_sp, 0u);
            ctx.R13 = tmp_sp + 4;
        }
        var target = ctx.R0;
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
        // A normal return needs the popped address to equal ra, ignoring bit 0. Otherwise, a
        // target in 0x80313DA..0x8031495 raises JumpError with site 0x8031494, and any other
        // target goes to Recomp.IndirectJump.
        if ((target & ~1u) != ra) {
            if ((target & ~1u) >= 0x80313dau && (target & ~1u) < 0x8031496u) throw Recomp.JumpError("HandleWonderMail6DeleteMailMenu", 0x8031494u, target);
            Recomp.IndirectJump(ctx, target);
        }
    }

    /// <summary>
    /// Saves only R14, calls sub_8030DA0, and treats its R0 as unsigned: 0, 1 and anything above 3
    /// exit at once.
    /// </summary>
    public static  void sub_8031498(RecompContext ctx) { 
        var ra = ctx.R14 & ~1u; // Return address.
        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent)
            Recomp.HandleEvents(ctx);
        {
            var tmp_addr = ctx.R13;
            Memory.Write32(tmp_addr - 4, ctx.R14);
            ctx.R13 = tmp_addr - 4;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x803149f;
        Funcs.sub_8030DA0(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803149eu))
            return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        { uint tmp_a = ctx.R0; uint tmp_b = 1; var tmp = tmp_a - tmp_b; ctx.N = ((int)tmp < 0); ctx.Z = (tmp == 0); ctx.C = tmp_a >= tmp_b; ctx.V = ((int)tmp_a < 0) != ((int)tmp_b < 0) && ((int)tmp_a < 0) != ((int)tmp < 0); }
        // !C || Z after subtracting 1 is an unsigned lower-or-same test, so 0 and 1 exit, while
        // 0xFFFFFFFF leaves C set and Z clear and goes on.
        if (!ctx.C || ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else { Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

        { uint tmp_a = ctx.R0; uint tmp_b = 3; var tmp = tmp_a - tmp_b; ctx.N = ((int)tmp < 0); ctx.Z = (tmp == 0); ctx.C = tmp_a >= tmp_b; ctx.V = ((int)tmp_a < 0) != ((int)tmp_b < 0) && ((int)tmp_a < 0) != ((int)tmp < 0); }
        // C && !Z after subtracting 3 is an unsigned higher test, so 4 or more exits and only 2
        // and 3 reach the two calls.
        if (ctx.C && !ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else
        { Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

        ctx.R14 = 0x80314ab; Funcs.sub_8030DE4(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80314aau))
        return; Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

        { uint tmp = 0u; ctx.N = ((int)tmp < 0); ctx.Z = (tmp == 0); ctx.R0 = tmp; }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x80314b1;

        Funcs.sub_80310E4(ctx);

        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80314b0u))

        return; } }
        // The exit pops the saved R14 into R0 and checks it against ra as the first routine does,
        // using the range 0x803149A..0x80314B3 and site 0x80314B2.
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
        {
            var tmp_sp = ctx.R13;
            ctx.R0 = Memory.Read32(tmp_sp, 3044062576u);
            ctx.R13 = tmp_sp + 4;
        }
        var target = ctx.R0;
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
        if ((target & ~1u) != ra) {
            if ((target & ~1u) >= 0x803149au && (target & ~1u) < 0x80314b4u) throw Recomp.JumpError("sub_8031498", 0x80314b2u, target);
            Recomp.IndirectJump(ctx, target);
        }
    }
    }
}
