using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using System;

using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        // Function placed in section '.text'
        // Address: 0x8019b08
        // Size: 0xb4
        public static void sub_8019B08(RecompContext ctx)
        {
            // Bit 0 of the link register marks a Thumb caller; it is cleared so the return check
            // at the end compares plain addresses.
            uint __savedLR = ctx.R14 & ~1u;
            // Pending scheduler events are serviced only here at entry, once the cycle count has
            // reached the next event.
            Scheduler.Cycles += ROMFetch(0x2, 0x1, 0x1, 0x0, 0x0); if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
	// push	{r4, r14}
	uint cpu_addr_1 = ctx.R13;
	// r4 is saved because it holds 0x203b210 across the calls below, and r14 because each nested
	// call overwrites it.
	uint cpu_addr_2 = cpu_addr_1 - 8;
	Write32(cpu_addr_2, ctx.R4);
	Write32(cpu_addr_2 + 4, ctx.R14);
	Scheduler.Cycles -= SequentialSaving(cpu_addr_2, 2);
	ctx.R13 = cpu_addr_1 - 0x8;
	// mov	r0, #0x1
	ctx.R0 = 0x1;
	ctx.N = (((int)ctx.R0)) < 0; ctx.Z = ctx.R0 == 0;
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	// bl	0x801a6e8
	ctx.R14 = 0x8019b11;
	Funcs.sub_801A6E8(ctx);
		// If the callee started an unwind that does not resume at this return address, this frame
		// returns at once and skips the rest.
		if (IsUnwinding && !TryResumeAt(0x8019b10)) return;
	Scheduler.Cycles += ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
	// cmp	r0, #0x4
	uint a_1 = ctx.R0;
	uint b_1 = 0x4;
	uint c_1 = a_1 - b_1;
	ctx.Z = c_1 == 0;
	ctx.C = a_1 >= b_1;
	ctx.V = ((int)((a_1 ^ b_1) & (a_1 ^ c_1))) < 0;
	// bhi	0x8019bb0
	if (ctx.C && !ctx.Z)
	{
		// bhi is unsigned, so any result above 4, including values negative as signed, skips the
		// table and goes to the money box draw.
		Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	}
	else
	{
	// Results 0 to 4 index a five-entry word table at 0x8019b24; result 3 reads the word at
	// 0x8019b24 + 12 = 0x8019b30.
	Scheduler.Cycles += 2 + ROMFetch(0x2, 0x1, 0x2, 0x0, 0x2);
	// lsl	r0, r0, #0x2
	ctx.R0 = ctx.R0 << 2;
	// ldr	r1, =0x8019b24
	ctx.R1 = 134322980;
	// add	r0, r1
	uint a_2 = ctx.R0;
	uint b_2 = ctx.R1;
	uint c_2 = a_2 + b_2;
	ctx.N = ((int)c_2) < 0; ctx.Z = c_2 == 0; ctx.C = (c_2) < a_2; ctx.V = (int)((a_2 ^ c_2) & (b_2 ^ c_2)) < 0;
	ctx.R0 = c_2;
	// ldr	r0, [r0, #0x0]
	ctx.R0 = Word(ctx.R0, 0x0);
	uint target_register_1 = ctx.R0;
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	// Bit 0 of each entry marks a Thumb target and is cleared before matching; 134323000 is
	// 0x8019b38, and the other cases map to their labels the same way.
	uint aligned_val_3 = target_register_1 & ~1u;
	if (aligned_val_3 <= 134323052)
	{
		// Using a jump table for this switch statement.
		switch (aligned_val_3)
		{
		case 134323000:
			goto L_0x8019b38;
		case 134323052:
			goto L_0x8019b6c;
		}
	}
	else
	{
		switch (aligned_val_3)
		{
		case 134323108:
			goto L_0x8019ba4;
		case 134323120:
			goto L_0x8019bb0;
		case 134323126:
			goto L_0x8019bb6;
		}
	}
	// A table word that matches none of the five labels throws rather than jumping to an unknown
	// address.
	throw SwitchError("sub_8019B08", 0x8019b1c, target_register_1);
	L_0x8019b38:
	Scheduler.Cycles += ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	// bl	0x801a8ac
	ctx.R14 = 0x8019b3d;
	Funcs.sub_801A8AC(ctx);
		if (IsUnwinding && !TryResumeAt(0x8019b3c)) return;
	// The index returned by sub_801A8AC is stored at +0x24 and scaled by 4 into the table whose
	// pointer sits at 0x203b460; index 5 reads offset 20.
	Scheduler.Cycles += 5 + ROMFetch(0x6, 0x2, 0x2, 0x5, 0x2);
	// ldr	r4, =0x203b210
	ctx.R4 = 33796624;
	// ldr	r2, [r4, #0x0]
	ctx.R2 = Word(ctx.R4, 1225345289);
	// str	r0, [r2, #0x24]
	Write32(ctx.R2 + 0x24, ctx.R0);
	// ldr	r1, =0x203b460
	ctx.R1 = 33797216;
	// ldr	r1, [r1, #0x0]
	ctx.R1 = Word(ctx.R1, 403249161);
	// lsl	r0, r0, #0x2
	ctx.R0 = ctx.R0 << 2;
	// add	r1, r0
	ctx.R1 = ctx.R1 + ctx.R0;
	// ldr	r0, [r1, #0x0]
	ctx.R0 = Word(ctx.R1, 840708636);
	// str	r0, [r2, #0x1c]
	Write32(ctx.R2 + 0x1c, ctx.R0);
	// add	r2, #0x1c
	ctx.R2 = ctx.R2 + 0x1c;
	// add	r0, r2, #0x0
	uint a_5 = ctx.R2;
	// Adding zero just moves the +0x1c field address into r0, but it still updates all four flags
	// as the Thumb instruction does.
	uint b_5 = 0x0;
	uint c_5 = a_5 + b_5;
	ctx.N = ((int)c_5) < 0; ctx.Z = c_5 == 0; ctx.C = (c_5) < a_5; ctx.V = (int)((a_5 ^ c_5) & (b_5 ^ c_5)) < 0;
	ctx.R0 = c_5;
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	// bl	0x80ac18c
	ctx.R14 = 0x8019b57;
	// GetActualSellPrice receives a pointer to the +0x1c field just filled from the table, not the
	// word itself.
	Funcs.GetActualSellPrice(ctx);
		if (IsUnwinding && !TryResumeAt(0x8019b56)) return;
	// The block pointer is reloaded through r4 because r2 is not preserved across the call, while
	// r4 is.
	Scheduler.Cycles += 1 + ROMFetch(0x2, 0x0, 0x1, 0x1, 0x1);
	// ldr	r1, [r4, #0x0]
	ctx.R1 = Word(ctx.R4, 538714140);
	// str	r0, [r1, #0x10]
	Write32(ctx.R1 + 0x10, ctx.R0);
	// mov	r0, #0x1c
	ctx.R0 = 0x1c;
	ctx.N = (((int)ctx.R0)) < 0; ctx.Z = ctx.R0 == 0;
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	// bl	0x809aae4
	ctx.R14 = 0x8019b61;
	// This item case moves to state 0x1c; the other one uses 0x1d.
	Funcs.SetKecleonBrosState(ctx);
		if (IsUnwinding && !TryResumeAt(0x8019b60)) return;
	Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
	// b	0x8019bb6
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	goto L_0x8019bb6;
	L_0x8019b6c:
	Scheduler.Cycles += ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	// bl	0x801a8ac
	ctx.R14 = 0x8019b71;
	Funcs.sub_801A8AC(ctx);
		if (IsUnwinding && !TryResumeAt(0x8019b70)) return;
	// Same item and price setup as the case above.
	Scheduler.Cycles += 5 + ROMFetch(0x6, 0x2, 0x2, 0x5, 0x2);
	// ldr	r4, =0x203b210
	ctx.R4 = 33796624;
	// ldr	r2, [r4, #0x0]
	ctx.R2 = Word(ctx.R4, 1225410826);
	// str	r0, [r2, #0x24]
	Write32(ctx.R2 + 0x24, ctx.R0);
	// ldr	r1, =0x203b460
	ctx.R1 = 33797216;
	// ldr	r1, [r1, #0x0]
	ctx.R1 = Word(ctx.R1, 403249161);
	// lsl	r0, r0, #0x2
	ctx.R0 = ctx.R0 << 2;
	// add	r1, r0
	ctx.R1 = ctx.R1 + ctx.R0;
	// ldr	r0, [r1, #0x0]
	ctx.R0 = Word(ctx.R1, 840708636);
	// str	r0, [r2, #0x1c]
	Write32(ctx.R2 + 0x1c, ctx.R0);
	// add	r2, #0x1c
	ctx.R2 = ctx.R2 + 0x1c;
	// add	r0, r2, #0x0
	uint a_6 = ctx.R2;
	uint b_6 = 0x0;
	uint c_6 = a_6 + b_6;
	ctx.N = ((int)c_6) < 0; ctx.Z = c_6 == 0; ctx.C = (c_6) < a_6; ctx.V = (int)((a_6 ^ c_6) & (b_6 ^ c_6)) < 0;
	ctx.R0 = c_6;
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	// bl	0x80ac18c
	ctx.R14 = 0x8019b8b;
	Funcs.GetActualSellPrice(ctx);
		if (IsUnwinding && !TryResumeAt(0x8019b8a)) return;
	Scheduler.Cycles += 1 + ROMFetch(0x2, 0x0, 0x1, 0x1, 0x1);
	// ldr	r1, [r4, #0x0]
	ctx.R1 = Word(ctx.R4, 536879104);
	// str	r0, [r1, #0x10]
	Write32(ctx.R1 + 0x10, ctx.R0);
	// mov	r0, #0x0
	ctx.R0 = 0x0;
	ctx.N = (((int)ctx.R0)) < 0; ctx.Z = ctx.R0 == 0;
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	// bl	0x8099690
	ctx.R14 = 0x8019b95;
	// Only this item case calls sub_8099690 with 0 before changing state.
	Funcs.sub_8099690(ctx);
		if (IsUnwinding && !TryResumeAt(0x8019b94)) return;
	Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
	// mov	r0, #0x1d
	ctx.R0 = 0x1d;
	ctx.N = (((int)ctx.R0)) < 0; ctx.Z = ctx.R0 == 0;
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	// bl	0x809aae4
	ctx.R14 = 0x8019b9b;
	Funcs.SetKecleonBrosState(ctx);
		if (IsUnwinding && !TryResumeAt(0x8019b9a)) return;
	Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
	// b	0x8019bb6
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	goto L_0x8019bb6;
	L_0x8019ba4:
	Scheduler.Cycles += ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	// bl	0x801a928
	ctx.R14 = 0x8019ba9;
	Funcs.sub_801A928(ctx);
		if (IsUnwinding && !TryResumeAt(0x8019ba8)) return;
	Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
	// mov	r0, #0x1
	ctx.R0 = 0x1;
	ctx.N = (((int)ctx.R0)) < 0; ctx.Z = ctx.R0 == 0;
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	// bl	0x809aae4
	ctx.R14 = 0x8019baf;
	Funcs.SetKecleonBrosState(ctx);
		if (IsUnwinding && !TryResumeAt(0x8019bae)) return;
	Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
	// b	0x8019bb6
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	goto L_0x8019bb6;
	}
	// Results above 4 arrive here directly, and a table entry can also select this label.
	L_0x8019bb0:
	Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
	// mov	r0, #0x1
	ctx.R0 = 0x1;
	ctx.N = (((int)ctx.R0)) < 0; ctx.Z = ctx.R0 == 0;
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	// bl	0x801081c
	ctx.R14 = 0x8019bb7;
	// This path draws the money box with argument 1 and changes no state.
	Funcs.DrawTeamMoneyBox(ctx);
		if (IsUnwinding && !TryResumeAt(0x8019bb6)) return;
	L_0x8019bb6:
	Scheduler.Cycles += 2 + ROMFetch(0x0, 0x0, 0x1, 0x1, 0x1);
	// pop	{r4}
	uint cpu_addr_3 = ctx.R13;
	// The return address is popped into r0 and taken with bx so its bit 0 can pick the caller's
	// instruction set.
	ctx.R4 = Read32(cpu_addr_3, 1191200512);
	ctx.R13 = cpu_addr_3 + 4;
	// pop	{r0}
	uint cpu_addr_4 = ctx.R13;
	ctx.R0 = Read32(cpu_addr_4, 3037771024);
	ctx.R13 = cpu_addr_4 + 4;
	// bx	r0
	uint target_register_2 = ctx.R0;
	Scheduler.Cycles += JumpCycles(target_register_2, (target_register_2 & 1u) != 0);
	// A return to the caller's saved address leaves normally; any other target is treated as an
	// indirect jump.
	if ((target_register_2 & ~1u) != __savedLR)
	{
		// A target inside this function's own code, from 0x8019b0a to its end, throws instead of
		// jumping.
		if ((target_register_2 & ~1u) - 134322954u < 178u)
		{
			throw JumpError("sub_8019B08", 0x8019bba, target_register_2);
		}
		IndirectJump(ctx, target_register_2);
	}
}
}
}
